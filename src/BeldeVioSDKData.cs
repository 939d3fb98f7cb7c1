/*
 * Parses four login values from a semicolon-separated string and treats a purchase callback as
 * successful only when its first semicolon field is "1".
 */
using System;

public class BeldeVioSDKData
{
    public string m_appid;
    public string m_channelId;
    public string m_channelUserId;
    public string m_token;
    public BeldeVioSDKData() { }
    public BeldeVioSDKData(string strInfo)
    {
        // Fewer than four fields throws IndexOutOfRangeException, and any extra fields are
        // ignored.
        string[] strSplit = strInfo.Split(';');

        m_appid = strSplit[0];
        m_channelId = strSplit[1];
        m_channelUserId = strSplit[2];
        m_token = strSplit[3];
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
