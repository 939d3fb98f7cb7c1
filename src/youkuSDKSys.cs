/*
 * Forwards login, logout, exit, payment and Xg push tag calls to static methods of the same names
 * on one Android Java class, through a handle created by the static field initializer.
 */
using UnityEngine;

public class youkuSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.youku.MainActivity");   
    //优酷登录
    public static void youkuLogin()
    {
        m_ajc.CallStatic("youkuLogin");
    }

    //优酷登出
    public static void youkuLogout()
    {
        m_ajc.CallStatic("youkuLogout");
    }

    //游戏退出
    public static void youkuExitGame()
    {
        m_ajc.CallStatic("youkuExitGame");
    }

    public static void youkuPay(string price, string order, string produceID, string produeName, string callbackInfo, string callbackUrl)
    {
        // The last argument sent is the callback URL read from CSvrConfigSys.Instance when this
        // method runs, and price goes as a string, so the Java method must take six strings.
        string paycallbackurl = CSvrConfigSys.Instance.CallBackUrl;
        m_ajc.CallStatic("youkuPay", price, order, produceID, produeName, callbackInfo, paycallbackurl);
    }

    //xg
    public static void youkuXgPush(string account)
    {
        m_ajc.CallStatic("youkuXgPush", account);
    }
    public static void youkuSetTag(string tag)
    {
        m_ajc.CallStatic("youkuSetTag", tag);
    }
    public static void youkuDelTag(string tag)
    {
        m_ajc.CallStatic("youkuDelTag", tag);
    }
}
