/*
 * Forwards login, logout, exit, payment and Xg push tag calls to static methods of the same names
 * on one Android Java class, reusing a handle created once by the static field initializer.
 * Payment sends the price as an int followed by three strings.
 */
using UnityEngine;

public class xinlangSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");   

    public static void sinaLogin()
    {
        m_ajc.CallStatic("sinaLogin");
    }

    public static void sinaLogout()
    {
        m_ajc.CallStatic("sinaLogout");
    }
 
	public static void sinaExit()
	{
		m_ajc.CallStatic("sinaExit");
	}

    public static void sinaPay(int price, string ProductSubject, string ProductDesc, string callBackInfo)
    {
        m_ajc.CallStatic("sinaPay", price, ProductSubject, ProductDesc, callBackInfo);
    }

    public static void sinaXgPush(string account)
    {
        m_ajc.CallStatic("sinaXgPush", account);
    }

    public static void sinaXgSetTag(string tag)
    {
        m_ajc.CallStatic("sinaXgSetTag", tag);
    }

    public static void sinaXgDelTag(string tag)
    {
        m_ajc.CallStatic("sinaXgDelTag", tag);
    }
}
