using System;

/// <summary>
/// PPS SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class ppsSDKData
{
    public string strUserID;
    public string strTime;
    public string strsign;

    public ppsSDKData() { }
    public ppsSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strUserID = strSplit[0];
        strTime = strSplit[1];
        strsign = strSplit[2];
    }
}
