/*
 * Forwards login, payment, exit and push tag calls to the same native class name used by
 * JinRiTouTiaoSDKSys and K57KSDKSys, passing arguments unchanged.
 */
using UnityEngine;
using System.Security.Cryptography;

public class LeTVSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");

    public static void Login(bool isSwitch)
    {
        // The flag goes to native as a Java boolean, so the native Login must take one boolean.
        m_ajc.CallStatic("Login", new object[] { isSwitch });
    }

    public static void pay(string order, string price, string productName, string productDesc, string productID, string notify_url)
    {
        // All six values are sent as strings, with the notify URL last.
        m_ajc.CallStatic("pay", new object[] { order, price, productName, productDesc, productID, notify_url });
    }

    public static void exit()
    {
        m_ajc.CallStatic("exit");
    }

    public static void XgPush(string account)
    {
        m_ajc.CallStatic("XgPush", new object[] { account });
    }

    public static void XgSetTag(string tag)
    {
        m_ajc.CallStatic("XgSetTag", new object[] { tag });
    }

    public static void XgDelTag(string tag)
    {
        m_ajc.CallStatic("XgDelTag", new object[] { tag });
    }
}
