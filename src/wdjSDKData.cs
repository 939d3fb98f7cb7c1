using System;

/// <summary>
/// 豌豆荚SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class wdjSDKData
{
    public string strSid;

    public wdjSDKData() { }
    public wdjSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strSid = strSplit[0];
    }
}
