using System;

/// <summary>
/// 1767 SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class p1767SDKData
{
    public string userid;
    public string code;
    public string authCode;
    public string platformOrderID;
    public string OrderID;

    public p1767SDKData() { }
    public p1767SDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        userid = strSplit[0];
        code = strSplit[1];
        authCode = strSplit[2];
        platformOrderID = strSplit[3];
        OrderID = strSplit[4];
    }
}
