/*
 * Forwards login, logout, exit, role data, payment, account switching and push-tag requests to
 * static methods of an Android Java class; the register and tag-delete calls use Java method names
 * that differ from the C# ones.
 */
using System;

using UnityEngine;

public class ewanSDKSys {

	static AndroidJavaClass m_ajo = new AndroidJavaClass("com.ezfungame.ewan.MainActivity");

	public static void Login() {
		m_ajo.CallStatic ("Login");
	}

	public static void Logout() {
		m_ajo.CallStatic ("Logout");
	}

	public static void Exit() {
		m_ajo.CallStatic ("Exit");
	}

	public static void SendExtraData(string dataType , string serverID , string serverName , string roleID , string roleName , int roleLevel)
	{
		//type 1为创建 2为选择
		int type=1;
		// Only the exact, case-sensitive string "createRole" gives type 1; any other value, such
		// as "enterServer", sends type 2, and a null dataType throws at Equals.
		if (dataType.Equals ("createRole")) {
			type = 1;
			m_ajo.CallStatic ("SendExtraData" , type , serverID , serverName , roleID , roleName , roleLevel);
		} else {
			type=2;
			m_ajo.CallStatic ("SendExtraData" , type , serverID , serverName , roleID , roleName , roleLevel);
		}
	}

	public static void Pay(int price , string ProduceName , string serverID ,string custominfo) {
		m_ajo.CallStatic ("Pay",price,ProduceName,serverID,custominfo);
	}

	public static void SwitchAccount() {
		m_ajo.CallStatic ("SwitchAccount");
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
