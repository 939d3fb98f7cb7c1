using System;

/// <summary>
/// 当乐SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class dangleSDKData
{
    public string strUID;
    public string strToken;

    public dangleSDKData() { }
    public dangleSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strUID = strSplit[0];
        strToken = strSplit[1];
    }
}
