using System;

/// <summary>
/// 韩国SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class KoreanSDKData
{
    public string strToken;

    public KoreanSDKData() { }
    public KoreanSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strToken = strSplit[0];
    }
}
