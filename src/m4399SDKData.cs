using System;

/// <summary>
/// 4399 SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class m4399SDKData
{
    public string strUID;
    public string strState;

    public m4399SDKData() { }
    public m4399SDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strUID = strSplit[0];
        strState = strSplit[1];
    }
}
