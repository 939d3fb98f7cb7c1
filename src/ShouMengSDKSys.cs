/*
 * Forwards login, logout, exit, payment, role creation, game-gold reports and push-tag calls to
 * static methods of one fixed Android Java class, passing arguments in the order received.
 */
using UnityEngine;

public class ShouMengSDKSys
{

    static AndroidJavaClass m_ajo = new AndroidJavaClass("com.welrotra.sdk.MainActivity");
    public static void Login()
    {
        m_ajo.CallStatic("Login");
    }

    /// <summary>
    /// 切换帐号
    /// </summary>
    public static void Logout()
    {
        m_ajo.CallStatic("Logout");
    }

    public static void Exit()
    {
        m_ajo.CallStatic("Exit");
    }

    /// <summary>
    /// 支付
    /// </summary>
    public static void pay(string orderID, int money, string roleID, string roleName, string callBackUrl, string productName, int rate, string gameGold, string extStr)
    {
       // Mixes types: money and rate go to Java as int and every other value as a string, so the
       // Java signature must match this exact order.
       m_ajo.CallStatic("pay", orderID, money, roleID, roleName, callBackUrl, productName, rate, gameGold, extStr);
    }
	
	public static void XgSetTag(string tag)
	{
	 m_ajo.CallStatic("XgSetTag", tag);
	}
	
	public static void XgSetDelTag(string tag)
	{
	 m_ajo.CallStatic("XgDelTag", tag);
	}

	public static void XgPush(string tag)
	{
	 // Push registration uses the Java method XgRegister.
	 m_ajo.CallStatic("XgRegister", tag);
	}

    public static void CreateRole(string ZoneId, string roleName)
    {
        m_ajo.CallStatic("CreateRole", ZoneId, roleName);
    }

    /// <summary>
    /// GainGameGold and CsptGameGold share one argument layout: zone, role name, level as int,
    /// amount as int.
    /// </summary>
    public static void GainGameGold(string ZoneId, string roleName, int level, int num)
    {
        m_ajo.CallStatic("GainGameGold", ZoneId, roleName, level, num);
    }

    public static void CsptGameGold(string ZoneId, string roleName, int level, int num)
    {
        m_ajo.CallStatic("CsptGameGold", ZoneId, roleName, level, num);
    }
}
