/*
 * Forwards login, logout, payment, role info, exit and push-tag calls to static methods of one
 * fixed Android Java class, passing arguments in the order received.
 */
using UnityEngine;

public class OppoSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.welrotra.sdk.MainActivity");

	public static void oppoLogin()
	{

		m_ajc.CallStatic ("OppoLogin");
	}

	public static void oppoLogout()
	{
		//Logout - 登出 - 不是解绑，登出后，玩家可以重新登录进入游戏
		m_ajc.CallStatic ("OppoLogout");

	}

	public static void oppoPay(int price, int diamonNum, string CallBackInfo, string CallBackUrl = "http://203.0.113.10:9005/pay/oppo")
	{
        // The URL handed to Java is read from CSvrConfigSys.Instance.CallBackUrl at each call.
        string cbUrl = CSvrConfigSys.Instance.CallBackUrl; 
		// Text entry 400502 fills two consecutive string arguments of OppoPay, between the diamond
		// count and CallBackInfo.
		m_ajc.CallStatic("OppoPay", price, diamonNum, TextData.GetText(400502), TextData.GetText(400502), CallBackInfo, cbUrl);
	}


	public static void oppoExtInfo(string ZoneName, string RoleID, string RoleLev)
	{
		m_ajc.CallStatic("OppoExtInfo", ZoneName, RoleID, RoleLev);
	}

	public static void oppoExitGame()
	{
		m_ajc.CallStatic("OppoExitGame");
	}

	public static void oppoXgPush(string account)
	{
		m_ajc.CallStatic("oppoXgPush", account);
	}
	public static void oppoXgSetTag(string tag)
	{
		m_ajc.CallStatic("oppoXgSetTag", tag);
	}
	public static void oppoXgDelTag(string tag)
	{
		m_ajc.CallStatic("oppoXgDelTag", tag);
	}

	
}
