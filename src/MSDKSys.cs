/*
 * Sends login, logout, push-tag and payment requests to static methods of an Android Java class.
 * The class name is read once from Version.Instance.getMSDKPlatformName() when the type first
 * initializes. Payment runs in two steps. GetUserInfo stores the price and asks Java for user
 * data. CheckUserInfo then receives the reply and pays only when it matches the stored login.
 */
using UnityEngine;
using System;

public class MSDKSys
{
    static AndroidJavaClass m_ajo = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
    public static void AutoLogin()
    {
        m_ajo.CallStatic("AutoLogin");
    }
    public static void MSDKLogout()
    {
        m_ajo.CallStatic("MSDKLogout");
    }
    public static void MSDKPush(string account)
    {
        m_ajo.CallStatic("MSDKXgRegisterPush", account);
    }
    public static void MSDKSetTag(string tag)
    {
        m_ajo.CallStatic("MSDKXgSetTag", tag);
    }
    public static void MSDKDelTag(string tag)
    {
        m_ajo.CallStatic("MSDKXgDeleteTag", tag);
    }

    public static void ReLogin()
    {
        Debug.LogError("relogin");
        // CSDKData decides the login route, and any login that is not QQ is repeated through the
        // Java method LoginWX.
        if (CSDKData.IsQQLogin())
        {
            LoginByQQ();
        }
        else
        {
            LoginByWecat();
        }        
    }

	public static void LoginByQQ()
    {
        m_ajo.CallStatic("LoginQQ");
    }


    public static void LoginByWecat()
    {
        m_ajo.CallStatic("LoginWX");
    }


    public static void SetSandBox(bool isSandBox)
    {

    }

    public static void Pay(string sid, string price)
    {
        m_ajo.CallStatic("MSDKPay", sid, price);
    }
	
	/// <summary>
	/// Holds the price between GetUserInfo and CheckUserInfo; a second GetUserInfo before the reply
	/// arrives overwrites it.
	/// </summary>
	static  string money=string.Empty;
    public static void GetUserInfo(string price)
    {
        money = price;
        m_ajo.CallStatic("GetUserInfo");
    }

    public static void CheckUserInfo(string userInfo)
    {
        // Expects at least "openid;subId", for example "abc;2"; fewer than two fields throws
        // IndexOutOfRangeException.
        string[] data = userInfo.Split(';');
        string openid = data[0];
        string subId = data[1];
        if (openid == CSDKData.m_MSDKData.m_openID && subId == CSDKData.m_MSDKData.m_subPlatfrom.ToString())
        {
            Pay("1", money);
        }
    }

    public static void GetUserLoginInfo()
    { 
        m_ajo.CallStatic("GetUserLoginInfo");
    }
}
