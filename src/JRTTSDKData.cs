using System;

/// <summary>
/// 今日头条SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class JRTTSDKData
{
    public string m_JRTTUid;
    public string m_accessToken;

    public JRTTSDKData() { }
    public JRTTSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_JRTTUid = strSplit[0];
        m_accessToken = strSplit[1];
    }
}
