/*
 * Forwards login, account switching, exit, payment and Xg push tag calls to static methods of the
 * same names on one Android Java class, through a handle created once by the static field
 * initializer.
 */
using UnityEngine;

public class sogouSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");   
    public static void sogouLogin()
    {
        m_ajc.CallStatic("sogouLogin");
    }

    public static void sogouSwitchAccount()
    {
        m_ajc.CallStatic("sogouSwitchAccount");
    }

    public static void sogouExit()
    {
        m_ajc.CallStatic("sogouExit");
    }

    public static void sogouPay(string DiamonName, int nRate, string ProduceName, int nPrice, string extInfo)
    {
        // nRate and nPrice go over as Java ints between the strings, in this order.
        m_ajc.CallStatic("sogouPay", DiamonName, nRate, ProduceName, nPrice, extInfo);
    }

    public static void sogouXgPush(string strAccount)
    {
        m_ajc.CallStatic("sogouXgPush", strAccount);
    }
    public static void sogouXgSetTag(string tag)
    {
        m_ajc.CallStatic("sogouXgSetTag", tag);
    }
    public static void sogouXgDelTag(string tag)
    {
        m_ajc.CallStatic("sogouXgDelTag", tag);
    }
}
