/*
 * Forwards login, logout, exit, payment and push tag calls to static methods of a fixed native
 * Android class. Arguments are passed unchanged, in the order the C# method lists them.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Ju8868SDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.ju.MainActivity");

    public static void Login()
    {
        m_ajc.CallStatic("Login");
    }

    public static void Logout()
    {
        m_ajc.CallStatic("Logout");
    }

    public static void ExitGame()
    {
        m_ajc.CallStatic("ExitGame");
    }

    public static void Pay(string produeName, int price, string callbackInfo, int serverID, string roleID)
    {
        // The price and serverID values go to native as boxed ints and the rest as strings, so the
        // native Pay signature must take int in the second and fourth places.
        m_ajc.CallStatic("Pay", new object[] {produeName, price,callbackInfo,serverID,roleID});
    }

    public static void XgPush(string account)
    {
        m_ajc.CallStatic("XgPush", new object[] { account });
    }

    public static void SetTag(string tag)
    {
        m_ajc.CallStatic("SetTag", new object[] { tag });
    }
    public static void DelTag(string tag)
    {
        m_ajc.CallStatic("DelTag", new object[] { tag });
    }
}
