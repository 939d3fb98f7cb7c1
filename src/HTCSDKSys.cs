/*
 * Forwards login, account switching, payment and push registration and tags to static methods of
 * one fixed native Android class. Each call sends its arguments to the native method of the same
 * name.
 */
using UnityEngine;
using System.Security.Cryptography;

public class HTCSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.htc.MainActivity");

	public static void HTCLogin()
	{
		m_ajc.CallStatic("HTCLogin");
	}

	public static void HTCSwitchAccount()
	{
		m_ajc.CallStatic("HTCSwitchAccount");
	}

    public static void HTCPay(string price, string orderID, string CallBackUrl, string ProduecID, string CPPrivateKey)
	{
        // The callback URL sent to native is read from CSvrConfigSys.Instance.CallBackUrl when the
        // call is made, and goes third in the argument array.
        string callBack = CSvrConfigSys.Instance.CallBackUrl;
        m_ajc.CallStatic("HTCPay", new object[]{price,orderID,callBack,ProduecID,CPPrivateKey});
	}

	public static void HTCXgPush(string account)
	{
		m_ajc.CallStatic ("HTCXgPush", new object[]{account});
	}

	public static void HTCXgSetTag(string tag)
	{
		m_ajc.CallStatic ("HTCXgSetTag", new object[]{tag});
	}
	
	public static void HTCXgDelTag(string tag)
	{
		m_ajc.CallStatic ("HTCXgDelTag", new object[]{tag});
	}
}
