using System;

/// <summary>
/// 星趣SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class SJoySDKData
{
    public string m_token;
    public string m_cchId;

    public SJoySDKData() { }
    public SJoySDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_token = strSplit[0];
        m_cchId = strSplit[1];
    }
}
