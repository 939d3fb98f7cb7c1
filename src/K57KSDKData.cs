/*
 * Reads a member id and a token from a semicolon-separated string, and a purchase callback
 * succeeds only when its first semicolon field is "1".
 */
using System;

public class K57KSDKData
{
    public string mem_id;
    public string user_token;

    public K57KSDKData() { }
    public K57KSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        mem_id = strSplit[0];
        user_token = strSplit[1];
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
