using System;

/// <summary>
/// 新浪SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class sinaSDKData
{
    public string sUID;
    public string sDeviceID;
    public string sToken;

    public sinaSDKData() { }
    public sinaSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        sUID = strSplit[0];
        sDeviceID = strSplit[1];
        sToken = strSplit[2];
    }
}
