/*
 * Forwards login, logout, payment and push-tag calls to static Java methods of the same name,
 * passing the arguments in order.
 */
using UnityEngine;


/// <summary>
/// yyh SDK模块
/// </summary>

public class yyhSDKSys
{
    /// <summary>
    /// Created when the type is first used and shared by every method below.
    /// </summary>
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.tmgp.dszn.yyh.MainActivity");

    public static void yyhLogin()
    {
        m_ajc.CallStatic("yyhLogin");
    }

    public static void yyhLogout()
    {
        m_ajc.CallStatic("yyhLogout");
    }

    public static void yyhPay(int nPrice, string itemName, string order,string extinfo)
    {
        m_ajc.CallStatic("yyhPay", nPrice, itemName, order,extinfo);
    }

    public static void yyhXgPush(string account)
    {
        m_ajc.CallStatic("yyhXgPush", account);
    }

    public static void yyhXgSetTag(string tag)
    {
        m_ajc.CallStatic("yyhXgSetTag", tag);
    }

    public static void yyhXgDelTag(string tag)
    {
        m_ajc.CallStatic("yyhXgDelTag", tag);
    }
}
