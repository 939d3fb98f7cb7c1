using System;

/// <summary>
/// PPTV SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class pptvSDKData
{
    public string session;
    public string BindUsrName;

    public pptvSDKData() { }
    public pptvSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        session = strSplit[0];
        BindUsrName = strSplit[1];
    }
}
