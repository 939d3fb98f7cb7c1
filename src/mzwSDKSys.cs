/*
 * Forwards login, logout, payment, Xg push registration and tag calls to static methods of the
 * same names on one Android Java class, through a single handle created by the static field
 * initializer. Payment sends the price as an int ahead of the four product strings.
 */
using UnityEngine;

public class mzwSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");   

    public static void mzwLogin()
    {
        m_ajc.CallStatic("mzwLogin");
    }

    public static void mzwLogout()
    {
        m_ajc.CallStatic("mzwLogout");
    }

    public static void mzwPay(int price, string ProduceId, string ProduceDesc, string ProduceName, string extinfo)
    {
        m_ajc.CallStatic("mzwPay", price, ProduceId, ProduceDesc, ProduceName, extinfo);
    }

    public static void mzwRegisterXgPush(string account)
    {
        m_ajc.CallStatic("mzwRegisterXgPush", account);
    }
    public static void mzwXgSetTag(string tag)
    {
        m_ajc.CallStatic("mzwXgSetTag", tag);
    }
    public static void mzwXgDelTag(string tag)
    {
        m_ajc.CallStatic("mzwXgDelTag", tag);
    }
}
