/*
 * Keeps only the first semicolon field as the user id, and treats a purchase as successful when
 * the callback's first semicolon field is "1".
 */
using System;

public class Ju8868SDKData
{
    public string m_userId;
    
    public Ju8868SDKData() { }
    public Ju8868SDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_userId = strSplit[0];        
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
