/*
 * Splits a semicolon-separated string into a user id and a token, and reports purchase success
 * when the callback's first semicolon field equals "1".
 */
using System;

public class GuoPanSDKData
{
	public string m_guopanUID;
    public string m_guopanToken;

	public GuoPanSDKData(){}
	public GuoPanSDKData(string strInfo)
	{
        string[] strSplit = strInfo.Split(';');
		
		m_guopanUID = strSplit[0];
        m_guopanToken = strSplit[1];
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
