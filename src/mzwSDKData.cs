using System;

/// <summary>
/// 拇指玩SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class mzwSDKData
{
    public string strToken;

    public mzwSDKData() { }
    public mzwSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strToken = strSplit[0];
    }
}
