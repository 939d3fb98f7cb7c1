using System;

/// <summary>
/// 360 SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class qihooSDKData
{
    public string strToken;

    public qihooSDKData() { }
    public qihooSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strToken = strSplit[0];
    }
}
