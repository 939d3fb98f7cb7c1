/*
 * Forwards login, logout, account switch, payment, exit, role data and push-tag requests to static
 * methods of an Android Java class. A type string chooses which of two Java role-data methods is
 * called.
 */
using System;

using UnityEngine;

public class guopanSDKSys {

	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");

	public static void Login() {
		m_ajc.CallStatic ("Login");
	}
	
	public static void Logout() {
		m_ajc.CallStatic ("Logout");
	}

	/// <summary>
	/// Sw this instance.
	/// 果盘切换账号功能接口
	/// </summary>
	public static void Switch() {
		m_ajc.CallStatic ("Switch");
	}

	public static void pay(string orderID, string itemID, string itemName, string itemDes, string mItemPrice, string mItemOrigPrice 
	                       ,string roleID, string roleName, string serverID, string serverName, string ratio) {

		// All eleven payment values, including the prices and the ratio, cross as strings in the
		// same order as the parameters.
		m_ajc.CallStatic ("pay", orderID, itemID, itemName, itemDes, mItemPrice, mItemOrigPrice, roleID, roleName, serverID, serverName, ratio);
	}

	public static void Exit() {
		m_ajc.CallStatic ("Exit");
	}

	public static void SendExtraData(string type , string roleID ,string roleName ,string roleLevel ,string serverID ,string serverName , int balance , string vip , string partyName)
	{
		// "createRole" sends creation info and "enterServer" sends entry info, both with the same
		// eight values. Any other type, including different casing, sends nothing, and a null type
		// throws.
		if (type.Equals ("createRole")) {
			m_ajc.CallStatic ("SendCreateRoleInfo" , roleID , roleName , roleLevel , serverID , serverName , balance , vip , partyName);
		} else if (type.Equals("enterServer")) {
			m_ajc.CallStatic ("SendRoleInfo" , roleID , roleName , roleLevel , serverID , serverName , balance , vip , partyName);
		}
	}

	public static void XgSetTag(string tag)
	{
		m_ajc.CallStatic ("XgSetTag" , tag);
	}
	
	public static void XgSetDelTag(string tag)
	{
		m_ajc.CallStatic ("XgDelTag" , tag);
	}
	
	public static void XgPush(string tag)
	{
		m_ajc.CallStatic ("XgRegister" , tag);
	}
}
