/*
 * Stores three login values split from a semicolon-separated string and checks a purchase callback
 * for a leading "1" field.
 */
using System;

public class EWanSDKData
{
    public string m_openId;
    public string m_token;
    public string m_sign;

    public EWanSDKData(){}
    public EWanSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_openId = strSplit[0];
        m_token = strSplit[1];
        m_sign = strSplit[2];
    }

    public bool HandlePurchase(string cbstr)
    {
        // For example, "1;x" returns true, while an empty string splits to one empty field and
        // returns false.
        string[] strSplit = cbstr.Split(';');
        if (strSplit[0] == "1")
        {
            return true;
        }

        return false;
    }
}
