/*
 * Keeps the first semicolon field as the user id beside a preset version string, and splits
 * purchase callbacks on commas, so "1,..." means success.
 */
using System;

public class PelteVoSDKData
{
    public string m_sdkVersion = "1.1";
    public string m_userID;

    public PelteVoSDKData() { }
    public PelteVoSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(';');

        m_userID = strSplit[0];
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
