/*
 * Forwards login, account switch, payment, quit and push requests to static methods of an Android
 * Java class, and changes the login and quit calls for low packages as reported by Version.
 */
using System;

using UnityEngine;

public class jinliSDKSys {
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
	
	/// <summary>
	///  金立提供的登陆接口
	/// </summary>
	public static void jinliLogin(bool isAutoLogin)
	{
		// Low packages call the Java login with no arguments, so the auto-login flag is dropped;
		// other packages pass it as a Java boolean.
		if (Version.Instance.CheckIsLowPackage ()) {
			m_ajc.CallStatic("jinliLogin");
		} else {
			m_ajc.CallStatic("jinliLogin",isAutoLogin);
		}
	}
	public static void jinliSwitchAccount()
	{
		m_ajc.CallStatic ("jinliSwitchAccount");
	}
	
	public static void jinliPay(string orderID,string SubTime)
	{
		m_ajc.CallStatic ("jinliPay", orderID,SubTime);
	}

	public static void jinliXgRegister(string account)
	{
		m_ajc.CallStatic ("jinliXgRegister" , account);
	}
	
	public static void jinliXgSetTag(string tag)
	{
		m_ajc.CallStatic ("jinliXgSetTag" , tag);
	}
	
	public static void jinliXgDelTag(string tag)
	{
		m_ajc.CallStatic ("jinliXgDelTag" , tag);
	}
	
	public static void jinliQuitGame()
	{
		// For low packages quitting is a no-op, and the Java quit method is never called.
		if (Version.Instance.CheckIsLowPackage ()) {
			return;
		}	
		m_ajc.CallStatic ("jinliQuitGame");
	}
}
