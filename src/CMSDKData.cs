using System;

/// <summary>
/// 应用宝MSDK (QQ / 微信): the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class CMSDKData
{
    public string m_openID;
    public string m_openKey;
    public int m_subPlatfrom;
    public string m_payToken;
    public string m_pf;
    public string m_pfKey;
    public string m_PayChannelName;

    public CMSDKData() { }
    public CMSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_openID = strSplit[0];
        m_openKey = strSplit[1];
        int.TryParse(strSplit[2], out m_subPlatfrom);
        m_payToken = strSplit[3];
        m_pf = strSplit[4];
        m_pfKey = strSplit[5];
        m_PayChannelName = strSplit[6];
    }
}
