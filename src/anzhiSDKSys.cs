/*
 * Forwards login, logout, role info, payment, exit and push-tag requests to static methods of an
 * Android Java class, with one CallStatic per method and the arguments in parameter order.
 */
using UnityEngine;

public class anzhiSDKSys
{
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
	
	/// <summary>
	///  安智提供的接口
	/// </summary>
	public static void anzhiLogin()
	{
		m_ajc.CallStatic ("anzhiLogin");
	}

	public static void anzhiLogout()
	{
		m_ajc.CallStatic ("anzhiLogout");
	}
	
	public static void anzhiExtInfo(string ZoneID, string RoleLevel, string CallBackInfo,string RoleID)
	{
		m_ajc.CallStatic ("anzhiExtInfo",ZoneID,RoleLevel,CallBackInfo,RoleID);
	}

	/// <summary>
	/// The order id goes first and the price as a Java int, so the Java method's parameters must
	/// follow this order and these types.
	/// </summary>
	public static void anzhiPay(string payOrder,int price , string ProduceName)
	{
		m_ajc.CallStatic ("anzhiPay",payOrder,price,ProduceName);
	}

	public static void anzhiExitGame()
	{
		m_ajc.CallStatic ("anzhiExitGame");
	}

	public static void anzhiXgPush(string account)
	{
		m_ajc.CallStatic ("anzhiXgPush" , account);
	}

	public static void anzhiSetTag(string tag)
	{
		m_ajc.CallStatic ("anzhiSetTag" , tag);
	}
	
	public static void anzhiDelTag(string tag)
	{
		m_ajc.CallStatic ("anzhiDelTag" , tag);
	}
}
