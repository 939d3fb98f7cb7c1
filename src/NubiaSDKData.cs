/*
 * Parses three semicolon-separated login values and checks a purchase callback for a first
 * semicolon field of "1".
 */
using System;

public class NubiaSDKData
{
    /// <summary>
    /// 游戏ID
    /// </summary>
    public string m_gameId;
    public string m_userId;
    public string m_seeeionId;

    public NubiaSDKData() { }
    public NubiaSDKData(string strInfo)
    {
        // Needs at least three fields, and extra fields are ignored; fewer than three throws
        // IndexOutOfRangeException.
        string[] strSplit = strInfo.Split(';');

        m_gameId = strSplit[0];
        m_userId = strSplit[1];
        m_seeeionId = strSplit[2];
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
