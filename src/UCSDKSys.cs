/*
 * Forwards login, logout, exit, payment, push-tag and role-data requests to static methods of one
 * Android Java class through a single shared AndroidJavaClass handle. Each method first recreates
 * that handle if it is null, then makes one CallStatic with its arguments in the order the Java
 * method expects.
 */
using tortador;

using System.Security.Cryptography;

using UnityEngine;

public class UCSDKSys
{
	/// <summary>
	/// Created once when the type is first used; the null checks in each method recreate it from
	/// the same class name if it has been cleared.
	/// </summary>
	private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");

	/// <summary>
	/// UC提供的登陆接口
	/// </summary>
	public static void UCLogin()
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
		m_ajc.CallStatic ("UCLogin");
	}
	/// <summary>
	/// UC调用SDK支付
	/// </summary>
	public static void UCPay(string serverID, string RoleID, string RoleName, string RoleLevel,
		string money, string orderID, string AccountID, string sign, string callbackInfo)
	{
        // The callback address comes from the server config and is passed to Java as the tenth and
        // last argument, after the nine caller-supplied values.
        string strCallBack = CSvrConfigSys.Instance.CallBackUrl;

		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
        m_ajc.CallStatic("UCPay", new object[] { serverID, RoleID, RoleName, RoleLevel, money, orderID, AccountID, sign, callbackInfo, strCallBack });
	}
	public static void UCPay(int nPrice, string RoleID, string RoleName, string RoleLev,
        string CallbackInfo = "", string CallbackUrl = "http://203.0.113.10:9005/pay/uc")
	{
        // Sends the price as a Java int, then the role fields, the callback info and the config's
        // callback address.
        string strCallBack = CSvrConfigSys.Instance.CallBackUrl;

		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
        m_ajc.CallStatic("UCPay", nPrice, RoleID, RoleName, RoleLev, CallbackInfo, strCallBack);
	}

	public static void UCPush(string account) 
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
		// Each push and tag call wraps its single string in an object array, which CallStatic
		// passes as the one Java argument.
		m_ajc.CallStatic("UCXgPush", new object[1] {account});
	}

	public static void UCSetTag(string tag)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
		m_ajc.CallStatic("UCXgSetTag", new object[1] {tag});
	}
	public static void UCDelTag(string tag)
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
		m_ajc.CallStatic("UCXgDelTag", new object[1] {tag});
	}

	/// <summary>
	/// UC提供的登出接口
	/// </summary>
	public static void UCLogout()
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
		m_ajc.CallStatic ("UCLogout");
	}

	/// <summary>
	/// UC提供的退出接口
	/// </summary>
	public static void UCExit()
	{
		if (m_ajc == null) 
		{
			m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
		}
		m_ajc.CallStatic ("UCExit");
	}

	/// <summary>
	/// UC提供的提交玩家信息接口
	/// </summary>
	public static void UCSetExtData(string roleId, string roleName, string roleLev, string ZoneName, int ZoneID, long roleCTime)
	{
        if (m_ajc == null)
        {
            m_ajc = new AndroidJavaClass("com.cyrirelgame.ldyx.uc.MainActivity");
        }
        // ZoneID crosses as a Java int and roleCTime as a Java long, so the Java method must
        // declare those types for the call to resolve.
        m_ajc.CallStatic("UCSetSubmitExtendData", roleId, roleName, roleLev, ZoneName, ZoneID, roleCTime);
	}
}
