/*
 * Forwards login, account change, payment and push-tag calls to static methods of the Java class
 * named by Version.Instance.getMSDKPlatformName(); ExitGame makes no call.
 */
using UnityEngine;
using System;

public class NubiaSDKSys
{
	static AndroidJavaClass m_aj = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());

	public static void Login()
	{
		m_aj.CallStatic("doLogin");
	}
	
	/// <summary>
	/// 切换帐号
	/// </summary>
	public static void Logout()
	{
		// Logout calls the Java method changeAccount, which matches its switch-account summary.
		m_aj.CallStatic("changeAccount");

	}
	
	
	/// <summary>
	/// 退出
	/// </summary>
	public static void ExitGame()
	{
	}
	
	
	public static void Pay(string payParams)
	{
		m_aj.CallStatic("doPay", payParams);
	}
	
	
	public static void XgPush(string tag)
	{
		m_aj.CallStatic("XgPush", tag);
	}
	
	public static void XgSetTag(string tag)
	{
		m_aj.CallStatic("XgSetTag", tag);
	}
	
	public static void XgSetDelTag(string tag)
	{
		m_aj.CallStatic("XgDelTag", tag);
	}
	
}
