/*
 * Passes login, logout, role data, payment and push-tag requests to static methods of an Android
 * Java class; the push-register and tag-delete calls go to Java methods whose names differ from
 * the C# ones.
 */
using UnityEngine;

public class YeShenSDKSys {

	static AndroidJavaClass m_ajo = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");

	public static void Login() {
		m_ajo.CallStatic ("Login");
	}

	public static void Logout() {
		m_ajo.CallStatic ("Logout");
	}

	public static void SendData(string roleID , string roleName , string roleLevel , string serverID , string serverName)
	{
		m_ajo.CallStatic ("SendData",roleID,roleName,roleLevel,serverID,serverName);
	}

	public static void Pay(int price , string order , string produeName) {
		m_ajo.CallStatic ("Pay",price,order,produeName);
	}

	public static void XgSetTag(string tag)
	{
		m_ajo.CallStatic ("XgSetTag" , tag);
	}
	
	public static void XgSetDelTag(string tag)
	{
		m_ajo.CallStatic ("XgDelTag" , tag);
	}
	
	public static void XgPush(string tag)
	{
		m_ajo.CallStatic ("XgRegister" , tag);
	}
}
