/*
 * Forwards login, payment and push-tag requests to static methods of an Android Java class; both
 * payment overloads target one Java method name, which is resolved by argument count and types.
 */
using UnityEngine;

public class coolpadSDKSys
{
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
	
	/// <summary>
	///  cool pad提供的登陆接口
	/// </summary>
	public static void CoolPadLogin()
	{
		m_ajc.CallStatic ("CoolPadLogin");
	}
	
	public static void CoolPadPay(string token,string openID , int produceID , string produeName , int price , string callbackInfo)
	{
		// Adds empty strings in the second and fourth slots and sends produceID plus one and price
		// times one hundred; for produceID 4 and price 6 the call gets 5 and 600. A price above
		// about 21 million overflows the int product.
		m_ajc.CallStatic("CoolPadPay" , token , "" , openID , "" , produceID + 1 , produeName , price*100 , callbackInfo);
	}


	public static void CoolPadPay(string strGenUrl, string strToken , string openID)
	{
		m_ajc.CallStatic("CoolPadPay" , strGenUrl , strToken , openID);
	}

	public static void CoolPadXgPush(string account)
	{
		m_ajc.CallStatic ("CoolPadXgPush" , account);
	}

	public static void CoolPadSetTag(string tag)
	{
		m_ajc.CallStatic ("CoolPadSetTag" , tag);
	}
	
	public static void CoolPadDelTag(string tag)
	{
		m_ajc.CallStatic ("CoolPadDelTag" , tag);
	}
}
