/*
 * Splits a semicolon-separated string into a user id and a token, and treats a purchase callback
 * as successful when its first semicolon field is "1".
 */
using System;

public class TorraRexSDKData
{
    public string m_UserID;
    public string m_token;

    public TorraRexSDKData(){}
    public TorraRexSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_UserID = strSplit[0];
        m_token = strSplit[1];
    }

    public bool HandlePurchase(string cbstr)
    {
        string[] strSplit = cbstr.Split(';');
        if (strSplit[0] == "1")
        {
            return true;
        }

        return false;
    }
}
