using System;

/// <summary>
/// 靠谱SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class KaopuSDKData
{
    public string m_openID;
    public string m_verifyurl;

    public KaopuSDKData() { }
    public KaopuSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_openID = strSplit[0];
        m_verifyurl = strSplit[1];
    }
}
