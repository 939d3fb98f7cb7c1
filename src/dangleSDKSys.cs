/*
 * Forwards login, logout, payment, exit and push-tag requests to static methods of an Android Java
 * class, each through one CallStatic with the arguments in parameter order.
 */
using UnityEngine;

public class dangleSDKSys {
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.downjoy.MainActivity");
	
	/// <summary>
	///  当乐提供的登陆接口
	/// </summary>
	public static void dangleLogin()
	{
		m_ajc.CallStatic ("dangleLogin");
	}
	
	public static void dangleLogout()
	{
		m_ajc.CallStatic ("dangleLogout");
	}
	
	public static void danglePay(int price , string ProduceName , string ProduceDesc , string callBackInfo,
	                              string serverName , string RoleName)
	{
		// Price crosses as a Java int while every other argument is a string, and the server and
		// role names come last.
		m_ajc.CallStatic ("danglePay",price,ProduceName,ProduceDesc,callBackInfo , serverName , RoleName);
	}
	
	public static void dangleExit()
	{
		m_ajc.CallStatic ("dangleExit");
	}
	
	public static void dangleXgPush(string account)
	{
		m_ajc.CallStatic ("dangleXgPush" , account);
	}
	
	public static void dangleSetTag(string tag)
	{
		m_ajc.CallStatic ("dangleSetTag" , tag);
	}
	
	public static void dangleDelTag(string tag)
	{
		m_ajc.CallStatic ("dangleDelTag" , tag);
	}
}
