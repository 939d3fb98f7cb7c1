using System;

/// <summary>
/// UC SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class UCSDKData
{
    public string strSid;

    public UCSDKData() { }
    public UCSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strSid = strSplit[0];
    }
}
