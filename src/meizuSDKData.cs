using System;

/// <summary>
/// 魅族SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class meizuSDKData
{
    public string strUID;
    public string strSession;

    public meizuSDKData() { }
    public meizuSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strUID = strSplit[0];
        strSession = strSplit[1];
    }
}
