using System;

/// <summary>
/// 电信SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class dianxinSDKData
{
    public string strcode;

    public dianxinSDKData() { }
    public dianxinSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strcode = strSplit[0];
    }
}
