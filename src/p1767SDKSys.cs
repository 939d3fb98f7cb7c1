/*
 * Routes setup, server selection, purchase, action reports, Xg push tags, account switching and
 * the payment screen to static methods of an Android Java class whose name is supplied at runtime.
 * Several wrappers call Java methods under other names: purchase calls Pay, SwitchAccount calls
 * Switch, and p1767FreeMyCard calls p1767ConnectFreeMyCard.
 */
using UnityEngine;

public class p1767SDKSys
{
    public static bool m_isInSDk = false;
    /// <summary>
    /// The Java class name is read from Version.Instance once, when this static field is
    /// initialized, so a later change to that value does not affect the handle.
    /// </summary>
    static AndroidJavaClass m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
    public static void InitSDK(string lan)
    {
        m_ajc.CallStatic("InitSDK");
    }

    public static void p1767SetServerID(string serverid)
    {
        m_ajc.CallStatic("SetServerID", serverid);
    }

    public static void purchase(string purchaseId)
    {
        m_ajc.CallStatic("Pay", purchaseId);
    }

    //加乐币统计
    public static void p1767ActionReport(string actionId)
    {
        m_ajc.CallStatic("ActionReport", actionId);
    }

    public static void p1767XgPush(string account)
    {
        m_ajc.CallStatic("XgPush", account);
    }

    public static void p1767XgSetTag(string tag)
    {
        m_ajc.CallStatic("XgSetTag", tag);
    }

    public static void p1767XgDelTag(string tag)
    {
        m_ajc.CallStatic("XgDelTag", tag);
    }
    //免流量接口
    public static void p1767FreeMyCard()
    {
        m_ajc.CallStatic("p1767ConnectFreeMyCard");
    }
    //切换账户
    public static void SwitchAccount()
    {
        m_ajc.CallStatic("Switch");
    }
    //打开充值界面
    public static void ShowPayWeb()
    {
        m_ajc.CallStatic("ShowPayWeb");
    }
}
