using System;

/// <summary>
/// 棱镜SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class LJSDKData
{
    public string m_uid;
    public string m_channel;
    public string m_token;

    public LJSDKData() { }
    public LJSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_uid = strSplit[0];
        m_channel = strSplit[1];
        m_token = strSplit[2];
    }
}
