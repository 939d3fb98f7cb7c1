/*
 * The user id is the text before the first colon, or the whole string if there is none, and a
 * purchase callback succeeds when its first semicolon field is "1".
 */
using System;

/// <summary>
/// 三星SDK
/// </summary>
public class SamsungSDKData
{
    public string m_userId;

    public SamsungSDKData() { }
    public SamsungSDKData(string strInfo)
    {
        string[] strSplit = strInfo.Split(':');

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
