using System;

/// <summary>
/// vivo SDK: the login data the SDK hands back, ";"-separated in the order of the fields.
/// </summary>
public class vivoSDKData
{
    public string strAuthToken;

    public vivoSDKData() { }
    public vivoSDKData(string strlogin)
    {
        string[] strSplit = strlogin.Split(';');

        strAuthToken = strSplit[0];
    }
}
