/*
 * Forwards login, logout, payment and push tag calls to static methods of a native Android class,
 * with arguments passed unchanged and in order. LeTVSDKSys and K57KSDKSys target the same Java
 * class name.
 */
using UnityEngine;
using System.Security.Cryptography;

public class JinRiTouTiaoSDKSys 
{
     static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
     
     public static void Login()
     {
         m_ajc.CallStatic("Login");
     }

     public static void Logout()
     {
         m_ajc.CallStatic("Logout");
     }

     public static void pay(string orderNumber, string GoodsName, string money)
     {
         // The order number, goods name and money all go to native as strings, in that order.
         m_ajc.CallStatic("pay", new object[] { orderNumber, GoodsName, money });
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
