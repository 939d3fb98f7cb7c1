/*
 * Forwards login, a more-games page, payment, exit and push-tag requests to static methods of an
 * Android Java class through one shared handle.
 */
using UnityEngine;

public class dianxinSDKSys
{
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.jalvolia.MainActivity");
	
	/// <summary>
	/// jalvoliaLogin
	///  电信提供的接口
	/// </summary>
	public static void dianxinLogin()
	{
		m_ajc.CallStatic ("dianxinLogin");
	}

	public static void dianxinMoreGame()
	{
		m_ajc.CallStatic ("dianxinMoreGame");
	}

	public static void dianxinPay(string Price, string order)
	{
		// Price is passed as a string ahead of the order id, so no numeric conversion happens on
		// this side.
		m_ajc.CallStatic ("dianxinPay" , Price , order);
	}

	public static void dianxinExitGame()
	{
		m_ajc.CallStatic ("dianxinExitGame");
	}

	public static void dianxinXgPush(string account)
	{
		m_ajc.CallStatic ("dianxinXgPush" , account);
	}

	public static void dianxinSetTag(string tag)
	{
		m_ajc.CallStatic ("dianxinSetTag" , tag);
	}
	
	public static void dianxinDelTag(string tag)
	{
		m_ajc.CallStatic ("dianxinDelTag" , tag);
	}

}
