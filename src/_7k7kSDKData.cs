/*
 * Reads two semicolon-separated login values but splits purchase callbacks on commas, so "1,abc"
 * returns true and "1;abc" returns false.
 */
using System;

public class _7k7kSDKData
{
    public string m_uid;
    public string m_key;

    public _7k7kSDKData() { }
    public _7k7kSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_uid = strSplit[0];
        m_key = strSplit[1];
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
