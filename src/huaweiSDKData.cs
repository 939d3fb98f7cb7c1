using System;

/// <summary>
/// 华为SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class huaweiSDKData
{
    public string strPlayerID;
    public string strGameAuthSign;
    public string strTs;

    public huaweiSDKData() { }
    public huaweiSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strPlayerID = strSplit[0];
        strGameAuthSign = strSplit[1];
        strTs = strSplit[2];
    }
}
