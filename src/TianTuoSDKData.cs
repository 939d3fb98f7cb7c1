using System;

/// <summary>
/// 天拓SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class TianTuoSDKData
{
    public string m_uid;
    public string m_sign_up;
    public string m_serialNumber;
    public string m_reqStr;

    public TianTuoSDKData() { }
    public TianTuoSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        m_uid = strSplit[0];
        m_sign_up = strSplit[1];
        m_serialNumber = strSplit[2];
        m_reqStr = strSplit[3];
    }
}
