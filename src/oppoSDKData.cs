using System;

/// <summary>
/// OPPO SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class oppoSDKData
{
    public string strToken;
    public string StrSoid;

    public oppoSDKData() { }
    public oppoSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strToken = strSplit[0];
        StrSoid = strSplit[1];
    }
}
