using System;

/// <summary>
/// 越南VTC SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class VTCSDKData
{
    public string UserID;

    public VTCSDKData() { }
    public VTCSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        UserID = strSplit[0];
    }
}
