/*
 * Forwards login, payment and push-tag calls to static methods of the Java class named by
 * Version.Instance.getMSDKPlatformName(), which is read when the type first initializes. Logout
 * and ExitGame make no call.
 */
using UnityEngine;
using System;

public class SamsungSDKSys
{
	
	static AndroidJavaClass m_aj = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());

	public static void Login()
	{
		m_aj.CallStatic("Login");
	}
	
	/// <summary>
	/// 切换帐号
	/// </summary>
	public static void Logout()
	{

	}
	
	
	/// <summary>
	/// 退出
	/// </summary>
	public static void ExitGame()
	{
	}
	
	
	public static void Pay(string payParams)
	{
		m_aj.CallStatic("Pay", payParams);
	}
	
	
	public static void SamsungXgPush(string tag)
	{
		// The Java method names used here begin with lowercase "samsung".
		m_aj.CallStatic("samsungXgPush", tag);
	}
	
	public static void SamsungXgSetTag(string tag)
	{
		m_aj.CallStatic("samsungXgSetTag", tag);
	}
	
	public static void SamsungXgSetDelTag(string tag)
	{
		m_aj.CallStatic("samsungXgDelTag", tag);
	}
	
}
