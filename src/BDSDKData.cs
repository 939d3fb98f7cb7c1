using System;

/// <summary>
/// 百度SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class BDSDKData
{
    public string m_StrAccToken;

    public BDSDKData() { }
    public BDSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_StrAccToken = strSplit[0];
    }
}
