using System;

/// <summary>
/// 小米SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class MiSdkData
{
    public string m_strUID;
    public string m_strSession;

    public MiSdkData() { }
    public MiSdkData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_strUID = strSplit[0];
        m_strSession = strSplit[1];
    }
}
