/*
 * Takes a user id and an access token from a semicolon-separated string, and a purchase callback
 * succeeds only if its first semicolon field equals "1".
 */
using System;

public class YeShenSDKData
{
    public string m_UserID;
    public string m_AccessToken;

    public YeShenSDKData() { }
    public YeShenSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_UserID = strSplit[0];
        m_AccessToken = strSplit[1];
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
