using System;

/// <summary>
/// 酷狗SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class kugouSDKData
{
    public string strUseName;
    public string strToken;

    public kugouSDKData() { }
    public kugouSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strUseName = strSplit[0];
        strToken = strSplit[1];
    }
}
