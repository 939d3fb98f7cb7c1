/*
 * Forwards login, logout, payment, friend and forum calls to the native class named by Version,
 * with each method passing its arguments to the native method it names.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

/// <summary>
/// 韩国老虎SDK
/// </summary>
public class KoreanSDKSys
{
    /// <summary>
    /// Resolved from Version at static initialisation, with no null re-check like the one in
    /// RalviLorSDKSys.
    /// </summary>
    static AndroidJavaClass m_ajo = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());

    public static void LaohuLogin()
    {
        m_ajo.CallStatic("LaohuLogin");
    }

    public static void LaohuLogout()
    {
        m_ajo.CallStatic("LaohuLogout");
    }

    /// <summary>
    /// This method calls laohuLogoutAccount, a different native method from LaohuLogout above.
    /// </summary>
    public static void laohuLogoutAccount()
	{
		m_ajo.CallStatic("laohuLogoutAccount");
	}

    public static void laohuPay(string orderID,int zoneID,string markID,string callBackInfo,string Desc, int nPlatform)
    {
        // The product ID is the fixed string below only when nPlatform is 13001, and an empty
        // string otherwise. It goes third, followed by callBackInfo and Desc.
        string strProductID = "";
        if (nPlatform == 13001)
        {
            strProductID = "testdiamond30";
        }
		m_ajo.CallStatic("laohuPay", new object[] { orderID, zoneID, strProductID, callBackInfo, Desc });
    }

	public static void laohuSendFriend(string strUID)
	{
		m_ajo.CallStatic("laohuSendFriend", new object[] { strUID });
	}

	public static void laohustartGameInfoForum()
	{
		m_ajo.CallStatic("laohustartGameInfoForum");
	}

	public static void laohustartAccountForum()
	{
		m_ajo.CallStatic("laohustartAccountForum");
	}
	public static void laohustartAccountHome()
	{
		m_ajo.CallStatic("laohustartAccountHome");
	}
}
