/*
 * Splits a semicolon-separated string into a user id and a token, and treats a purchase callback
 * as successful when its first semicolon field is "1".
 */
using System;

public class MaHuaSDKData
{
    public string m_userId;    
    public string m_token;
    public MaHuaSDKData() { }
    public MaHuaSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_userId = strSplit[0];        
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
