/*
 * Wraps login, Xg push tags, exit and payment as static calls on one Android Java class, through a
 * single handle created by the static field initializer.
 */
using UnityEngine;

public class lenovoSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");   

    public static void lenovoLogin()
    {
        m_ajc.CallStatic("lenovoLogin");
    }

    public static void lenovoXgPush(string account)
    {
        m_ajc.CallStatic("lenovoXgPush", account);
    }
    public static void lenovoXgSetTag(string tag)
    {
        m_ajc.CallStatic("lenovoXgSetTag", tag);
    }

    public static void lenovoXgDelTag(string tag)
    {
        // The Java name ends in DeleteTag, not DelTag, so renaming either side must keep the two
        // paired.
        m_ajc.CallStatic("lenovoXgDeleteTag", tag);
    }

    public static void lenovoExit()
    {
        m_ajc.CallStatic("lenovoExit");
    }

    /// <summary>
    /// When callbackUrl is omitted, an empty string is sent, not null.
    /// </summary>
    public static void lenovoPay(int price, int nProduceID, string order, string callBackInfo, string callbackUrl = "")
    {
        m_ajc.CallStatic("lenovoPay", price, nProduceID, order, callBackInfo, callbackUrl);
    }
}
