/*
 * Forwards login, account registration, role reporting, payment, account and game center screens,
 * exit and Xg push tag requests to static methods of one Android Java class. Each wrapper calls
 * the Java method with its own name. One class handle is built by the static field initializer and
 * shared by every call, and nothing here returns or checks a result.
 */
using UnityEngine;

public class kugouSDKSys 
{
    //fields
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.kugou.MainActivity");   

    //酷狗登录
    public static void kugouLogin()
    {
        m_ajc.CallStatic("kugouLogin");
    }

    //酷狗注册账号
    public static void kugouRegisterAccount()
    {
        m_ajc.CallStatic("kugouRegisterAccount");
    }

    //注册扩展接口
    public static void kugouExtInfo(string roleName, int roleLev, int nZoneID)
    {
        // Unity picks the Java method from the argument types, so roleLev and nZoneID must stay
        // ints to match a (String, int, int) signature in this order.
        m_ajc.CallStatic("kugouExtInfo", roleName, roleLev, nZoneID);
    }

    //调用支付接口
    public static void kugouPay(int price, string order, string CallBackInfo1, string CallBackInfo2)
    {
        m_ajc.CallStatic("kugouPay", price, order, CallBackInfo1, CallBackInfo2);
    }

    //游戏后台
    public static void kugouCenterAccout()
    {
        m_ajc.CallStatic("kugouCenterAccout");
    }

    //调用游戏中台
    public static void kugouGameCenter()
    {
        m_ajc.CallStatic("kugouGameCenter");
    }
    
    //退出游戏
    public static void kugouExitGame(string roleName, int roleLevel)
    {
        m_ajc.CallStatic("kugouExitGame",roleName, roleLevel);
    }

    public static void kugouXgPush(string account)
    {
        m_ajc.CallStatic("kugouXgPush", account);
    }

    public static void kugouXgSetTag(string tag)
    {
        m_ajc.CallStatic("kugouXgSetTag", tag);
    }

    public static void kugouXgDelTag(string tag)
    {
        m_ajc.CallStatic("kugouXgDelTag", tag);
    }
}
