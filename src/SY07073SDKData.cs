/*
 * Splits a semicolon-separated string into a username, a token and a uid, and treats a purchase
 * callback as successful when its first semicolon field is "1".
 */
using System;

public class SY07073SDKData
{
    public string username;
    public string token;
    public string uid;

    public SY07073SDKData() { }
    public SY07073SDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');
        username = strSplit[0];
        token = strSplit[1];
        uid = strSplit[2];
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
