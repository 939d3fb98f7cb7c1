using System;

/// <summary>
/// 乐视SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class LeTVSDKData
{
    public string m_accessToker;

    public LeTVSDKData() { }
    public LeTVSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_accessToker = strSplit[0];
    }
}
