/*
 * Provides login, logout, exit, role-data, payment, account-switch and push-tag entry points with
 * empty bodies. Each call returns at once without using its arguments, and no Java class is
 * loaded.
 */
using UnityEngine;

public class PelteVoSDKSys
{
	
	public static void Login()
	{
		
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
	public static void Exit()
	{
		
	}
	
	public static void SendData(string serverName, string roleName, int roleLevel, int Diamond)
	{	
	}
	
	/// <summary>
	/// 充值
	/// </summary>
	public static void Pay(string goodsName, int goodsPrice, string orderID, string userID, string userName, string attach, string productID)
	{
		
	} 
	
	/// <summary>
	/// 切换帐号 后的监听
	/// </summary>
	public static void SwitchAccount()
	{
		
	}
	
	public static void XgSetTag(string tag)
	{
		
	}
	
	public static void XgSetDelTag(string tag)
	{
		
	}
	public static void XgPush(string tag)
	{
		
	}
}
