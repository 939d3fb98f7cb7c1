/*
 * Sends login, logout, payment, exit, extended role data and Xg push tag calls to static methods
 * of one Android Java class through a shared handle created by the static field initializer. The
 * payment, exit and role data wrappers rebuild that handle before calling if the field is null,
 * while the others use it as it is.
 */
using UnityEngine;

public class wdjSDKsys
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");

    public static void wdjLogin()
    {
        m_ajc.CallStatic("wdjLogin");
    }

    public static void wdjLogout()
    {
        m_ajc.CallStatic("wdjLogout");
    }

    public static void wdjPay(string serverID,string RoleID, string RoleName, string RoleLevel, string money,string orderID,string AccountID,string sign,string callbackInfo)
    {
        // The payment callback URL is read from CSvrConfigSys.Instance each time this runs and is
        // appended as the last argument.
        string payCallBackUrl = CSvrConfigSys.Instance.CallBackUrl;
        if (m_ajc == null)
        {
            m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
        }

        m_ajc.CallStatic("wdjPay", serverID, RoleID, RoleName, RoleLevel, money,orderID,AccountID,sign,callbackInfo, payCallBackUrl);
    }
    
     public static void wdjExit()
     {
         if (m_ajc == null)
         {
             m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
         }
         m_ajc.CallStatic("wdjExit");
     }

     public static void wdjSetExtData(string roleId,string roleName, string roleLev, string ZoneName,int ZoneID, long roleCTime)
     {
         if (m_ajc == null)
         {
             m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");
         }
         // roleCTime goes as a Java long and ZoneID as a Java int, between the string values.
         m_ajc.CallStatic("wdjSetSubmitExtendData", roleId,roleName, roleLev, ZoneName, ZoneID, roleCTime);
     }

     public static void wdjXgPush(string account)
     {
         m_ajc.CallStatic("wdjXgPush", account);
     }
     public static void wdjSetTag(string tag)
     {
         m_ajc.CallStatic("wdjSetTag", tag);
     }
     public static void wdjDelTag(string tag)
     {
         m_ajc.CallStatic("wdjDelTag", tag);
     }
}
