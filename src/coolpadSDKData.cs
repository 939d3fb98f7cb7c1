using System;

/// <summary>
/// 酷派SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class coolpadSDKData
{
    public string strAuthCode;

    public coolpadSDKData() { }
    public coolpadSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strAuthCode = strSplit[0];
    }
}
