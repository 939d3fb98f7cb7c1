using System;

/// <summary>
/// 安智SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class anzhiSDKData
{
    public string strSID;
    public string cptoken;
    public string deviceId;

    public anzhiSDKData() { }
    public anzhiSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strSID = strSplit[0];
        cptoken = strSplit[1];
        deviceId = strSplit[2];
    }
}
