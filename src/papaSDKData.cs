using System;

/// <summary>
/// 啪啪SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class papaSDKData
{
    public string strOpenID;
    public string strToken;

    public papaSDKData() { }
    public papaSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strOpenID = strSplit[0];
        strToken = strSplit[1];
    }
}
