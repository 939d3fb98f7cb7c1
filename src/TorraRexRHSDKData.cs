/*
 * Reads three semicolon-separated login values and checks a purchase callback for a first
 * semicolon field of "1".
 */
using System;

public class TorraRexRHSDKData
{
    public string m_UserID;
    public string m_Suid;
    public string m_token;
    public TorraRexRHSDKData(){}
    public TorraRexRHSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_UserID = strSplit[0];
        m_Suid = strSplit[1];
        m_token = strSplit[2];
    }

    public bool HandlePurchase(string cbstr)
    {
        // A null callback throws NullReferenceException, while "1" on its own, with no separator,
        // still returns true.
        string[] strSplit = cbstr.Split(';');
        if (strSplit[0] == "1")
        {
            return true;
        }


        return false;
    }
}
