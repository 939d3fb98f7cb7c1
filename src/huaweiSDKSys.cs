/*
 * Forwards login, logout, role info, payment and push-tag requests to static methods of an Android
 * Java class, and the tag-delete call uses a Java method name that differs from its C# one. When a
 * payment omits the callback address, an empty string is sent in its place, so the Java method
 * always receives six strings.
 */
using UnityEngine;

public class huaweiSDKSys {
	static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
	
	/// <summary>
	///  华为提供的登陆接口
	/// </summary>
	public static void huaweiLogin()
	{
		m_ajc.CallStatic ("huaweiLogin");
	}
	
	public static void huaweiLogout()
	{
		m_ajc.CallStatic ("huaweiLogout");
	}
	
	/// <summary>
	/// The four values cross as strings in the order level, role name, zone name, party.
	/// </summary>
	public static void huaweiExtInfo(string rolrLev , string roleName , string ZoneName , string party)
	{
		m_ajc.CallStatic ("huaweiExtInfo" ,rolrLev , roleName , ZoneName , party);
	}
	
	public static void huaweiXgPush(string strAccount)
	{
		m_ajc.CallStatic ("huaweiXgPush" , strAccount);
	}
	
	public static void huaweiXgSetTag(string tag)
	{
		m_ajc.CallStatic ("huaweiXgSetTag" , tag);
	}
	
	public static void huaweiXgSetDelTag(string tag)
	{
		m_ajc.CallStatic ("huaweiXgDelTag" , tag);
	}
	
	/// <summary>
	///  unity3d游戏过程中调用支付接口提示用户购买
	/// </summary>
	/// <param name='price'>
	///  product的价格.!!重要：原来int类型，现改为String类型！联系华为支付人员
	/// </param>
	/// <param name='productName'>
	///  product的名称
	/// </param>
	/// <param name='productDesc'>
	///  product的描述
	/// </param>
	/// <param name='requestId'>
	///  interface返回的商户订单号
	/// </param>
	/// <param name='extReserved'>
	///  customer自己透传的订单号
	/// </param>
	public static void huaweiPay(string price,string productName,string productDesc,string requestId,string CallBackInfo , string CallBackUrl = "")
	{
		// 调用支付
		m_ajc.CallStatic ("huaweiPay" , price , productName , productDesc , requestId , CallBackInfo , CallBackUrl);
	}
}
