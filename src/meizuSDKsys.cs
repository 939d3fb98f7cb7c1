/*
 * Wraps login, payment, Xg push tags and logout as calls to static methods of the same names on
 * one Android Java class, using a handle created once by the static field initializer.
 */
using UnityEngine;

public class meizuSDKsys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");

    public static void meizuLogin()
    {
        m_ajc.CallStatic("meizuLogin");
    }

    public static void meizuPay(string cp_oder_id, string product_id,
        string product_subject, string product_body, string product_unit, int buy_amount,
        string product_per_price, string total_price, int create_time, int pay_type,
        string sign, string sign_type,int app_id, string user_info, string strUID)
    {
        // All fifteen values are forwarded unchanged in parameter order. buy_amount, create_time,
        // pay_type and app_id travel as Java ints and the rest as strings, so the Java signature
        // must keep that pattern.
        m_ajc.CallStatic("meizuPay", cp_oder_id, product_id, product_subject, product_body, product_unit, buy_amount, product_per_price, total_price, create_time, pay_type, sign, sign_type, app_id, user_info, strUID);
    }

    public static void meizuXgPush(string account)
    {
        m_ajc.CallStatic("meizuXgPush", account);
    }
    public static void meizuSetTag(string tag)
    {
        m_ajc.CallStatic("meizuSetTag", tag);
    }
    public static void meizuDelTag(string tag)
    {
        m_ajc.CallStatic("meizuDelTag", tag);
    }

    public static void meizuLogout()
    {
        m_ajc.CallStatic("meizuLogout");
    }

}
