using System;

/// <summary>
/// 优酷SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class youkuSDKData
{
    public string strSession;

    public youkuSDKData() { }
    public youkuSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strSession = strSplit[0];
    }
}
