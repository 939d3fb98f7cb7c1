/*
 * Holds a login profile parsed from a semicolon-separated string, and reads purchase callback
 * strings.
 */
using UnityEngine;
using System;

public class KoreanSDK
{
    public string strUseID;
    public string strToken;

    public string strNick;
    public string strUserName;
    public string strAvatar;
    public string strEmail;
    public string strPhone;
    public string strGames;
    public string strPlatform;


    public  KoreanSDK()
    {

    }

    public  KoreanSDK(string  strLogin)
    {
        // The nine fields are taken by position: "a;b;c;d;e;f;g;h;i" gives strUseID "a" and
        // strPlatform "i". Extra fields are ignored, fewer than nine throws
        // IndexOutOfRangeException, and a null string throws NullReferenceException.
        string[] strs = strLogin.Split(';');
        strUseID = strs[0];
        strToken = strs[1];
        strNick = strs[2];
        strUserName = strs[3];
        strAvatar = strs[4];
        strEmail = strs[5];
        strPhone = strs[6];
        strGames = strs[7];
        strPlatform = strs[8];
    }

    public bool HandlePurchase(string cbstr)
    {
        // Only the first field counts: "1;x" returns true, while "0;x" or an empty string (which
        // splits to one empty field) returns false.
        string[] arr = cbstr.Split(';');
        if (arr[0] == "1")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
