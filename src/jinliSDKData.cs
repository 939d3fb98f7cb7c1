using System;

/// <summary>
/// 金立SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class jinliSDKData
{
    public string strPlayerID;
    public string strToken;

    public jinliSDKData() { }
    public jinliSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strPlayerID = strSplit[0];
        strToken = strSplit[1];
    }
}
