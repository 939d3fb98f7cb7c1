using System;

/// <summary>
/// 联想SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class lenovoSDKData
{
    public string strToken;

    public lenovoSDKData() { }
    public lenovoSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strToken = strSplit[0];
    }
}
