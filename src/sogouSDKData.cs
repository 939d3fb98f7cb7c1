using System;

/// <summary>
/// 搜狗SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class sogouSDKData
{
    public string strUseID;
    public string strSession;

    public sogouSDKData() { }
    public sogouSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strUseID = strSplit[0];
        strSession = strSplit[1];
    }
}
