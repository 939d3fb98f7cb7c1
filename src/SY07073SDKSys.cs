/*
 * Forwards login, payment, quit and push-tag calls to static methods of one fixed Android Java
 * class. Pay passes order ID, server ID and price as strings, in that order.
 */
using UnityEngine;

public class SY07073SDKSys
{

    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.welrotra.sdk.MainActivity");

    public static void Login()
    {
        m_ajc.CallStatic("Login");
    }

    public static void Pay(string orderID, string serverid, string price)
    {
        m_ajc.CallStatic("Pay", orderID, serverid, price );
    }

    public static void QuitGame()
    {
        m_ajc.CallStatic("QuitGame");
    }


    public static void XgPush(string account)
    {
        m_ajc.CallStatic("XgPush", account);
    }
    public static void SetTag(string tag)
    {
        m_ajc.CallStatic("SetTag", tag);
    }
    public static void DelTag(string tag)
    {
        m_ajc.CallStatic("DelTag", tag);
    }

   

}
