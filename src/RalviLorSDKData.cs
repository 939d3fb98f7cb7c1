/*
 * Parses five semicolon-separated login values and reads a purchase callback, split on commas, as
 * successful when its first field is "1".
 */
using System;

public class RalviLorSDKData
{
    public string m_userId;
    public string m_sign;
    public string m_timestamp;
    public string m_thirdId;
    public string m_loginType;

    public RalviLorSDKData(){}
    public RalviLorSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');
		
		m_userId = strSplit[0];
        m_sign = strSplit[1];
        m_timestamp = strSplit[2];
        m_thirdId = strSplit[3];
        m_loginType = strSplit[4];

    }

    

    public bool HandlePurchase(string cbstr)
    {
        // A semicolon-separated callback such as "1;x" stays one field here, so it returns false.
        string[] strSplit = cbstr.Split(',');
        if (strSplit[0] == "1")
        {
            return true;
        }

        return false;
    }
}
