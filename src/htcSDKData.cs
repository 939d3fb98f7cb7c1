using System;

/// <summary>
/// HTC SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class htcSDKData
{
    public string strUserID;
    public string strAccount;
    public string strAccountSign;

    public htcSDKData() { }
    public htcSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strUserID = strSplit[0];
        strAccount = strSplit[1];
        strAccountSign = strSplit[2];
    }
}
