/*
 * Passes login, push registration, tag changes and payment straight to static methods of one fixed
 * Android Java class, with no checks or changes on the C# side.
 */
using UnityEngine;

public class MiSDKSys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.lanleza.ddz.mi.MainActivity");


    public static void MiLogin()
    {
        m_ajc.CallStatic("MiLogin");
    }
    public static void MiPush(string account)
    {
        m_ajc.CallStatic("MiXgPush", account);
    }
    public static void MiXgSetTag(string tag)
    {
        m_ajc.CallStatic("MiXgSetTag", tag);
    }
    public static void MiXgDelTag(string tag)
    {
        m_ajc.CallStatic("MiXgDelTag", tag);
    }


    /// <summary>
    /// Arguments reach MiPay in this order: one int, then eight strings.
    /// </summary>
    public static void MiPay(int nPrice, string CallBackInfo, string balance, string VipLev, string RoleLev ,string RoleName ,string RoleID, string RoleParty, string ServerName)
    {
        m_ajc.CallStatic("MiPay", nPrice, CallBackInfo, balance, VipLev, RoleLev, RoleName, RoleID, RoleParty, ServerName);
    }


}
