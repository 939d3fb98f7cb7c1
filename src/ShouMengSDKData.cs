/*
 * Parses an account, a user id and a token from a semicolon-separated string, and treats a
 * purchase callback as successful when its first semicolon field is "1".
 */
using System;

public class ShouMengSDKData
{
    public string m_smAccount; 
    public string m_smUserID; 
    public string m_smToken; 

	public ShouMengSDKData(){}
	public ShouMengSDKData(string strInfo)
	{
		string[] strSplit = strInfo.Split(';');
		
		m_smAccount = strSplit[0];
		m_smUserID = strSplit[1];
		m_smToken = strSplit[2];
		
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
