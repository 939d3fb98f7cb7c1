/*
 * Takes a user id and a token from a semicolon-separated string, but splits purchase callbacks on
 * commas, so "1,abc" counts as success.
 */
using System;

public class JalraNixSDKData
{
    public string m_UserID;
    public string m_token;

    public JalraNixSDKData(){}
    public JalraNixSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_UserID = strSplit[0];
        m_token = strSplit[1];
    }

    public bool HandlePurchase(string cbstr)
    {
        string[] strSplit = cbstr.Split(',');
        if (strSplit[0] == "1")
        {
            return true;
        }

        return false;
    }
}
