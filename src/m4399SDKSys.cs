/*
 * Passes login, account switching, logout, server selection, payment, exit and Xg push tag calls
 * to static methods of the same names on one Android Java class. Its handle is created once by the
 * static field initializer and shared by every wrapper.
 */
using UnityEngine;

public class m4399SDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tmgp.dszn.m4399.MainActivity");   
    public static void m4399Login()
    {
        m_ajc.CallStatic("m4399Login");
    }

    public static void m4399SwitchAccount()
    {
        m_ajc.CallStatic("m4399SwitchAccount");
    }

    public static void m4399Logout()
    {
        m_ajc.CallStatic("m4399Logout");
    }

    public static void m4399SetServer(string serverID)
    {
        m_ajc.CallStatic("m4399SetServer", serverID);
    }

    public static void m4399Pay(int nPrice, string order)
    {
        m_ajc.CallStatic("m4399Pay", nPrice, order);
    }

    public static void m4399ExitGame()
    {
        m_ajc.CallStatic("m4399ExitGame");
    }

    public static void m4399XgPush(string account)
    {
        m_ajc.CallStatic("m4399XgPush", account);
    }
    public static void m4399SetTag(string tag)
    {
        m_ajc.CallStatic("m4399SetTag", tag);
    }
    public static void m4399DelTag(string tag)
    {
        m_ajc.CallStatic("m4399DelTag", tag);
    }
}
