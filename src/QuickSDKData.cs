using System;

/// <summary>
/// Quick平台统一SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class QuickSDKData
{
    public string m_quickUID;
    public string m_token;

    public QuickSDKData() { }
    public QuickSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_quickUID = strSplit[0];
        m_token = strSplit[1];
    }
}
