using System;

/// <summary>
/// 应用汇SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class yyhSDKData
{
    public string strTicket;

    public yyhSDKData() { }
    public yyhSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strTicket = strSplit[0];
    }
}
