/*
 * Wraps login, logout, role events, payment, exit and Xg push calls as static calls on one Android
 * Java class, held in a handle created by the static field initializer. papaSendData chooses
 * between two Java methods by event name. The Xg wrappers reach Java methods named XgDelTag and
 * XgRegister rather than their own names.
 */
using UnityEngine;

public class papaSDKSys 
{
    static AndroidJavaClass m_ajo = new AndroidJavaClass("com.ezfungame.sdk.MyActivity");   

    public static void papaLogin()
    {
        m_ajo.CallStatic("papaLogin");
    }

    public static void papaLoginout()
    {
        m_ajo.CallStatic("papaLoginout");
    }
    
    public static void papaSendData(string type, string strRoleName, int nzone, int nServer)
    {
        // The two checks are separate ifs, but one string cannot equal both names, so at most one
        // call is made. Any other type, such as levelUp, sends nothing, and a null type throws.
        if (type.Equals("createRole"))
        {
            m_ajo.CallStatic("papaCreateRole", strRoleName, nzone, nServer);
        }
        if (type.Equals("enterServer"))
        {
            m_ajo.CallStatic("papaEnterGame", strRoleName, nzone, nServer);
        }
    }
    public static void papaPay(string strGameName,string strOrderID,int nZoneID,int nServerID,
                         string strRoleID,string  strRoleName, string strPID,string strPName,
                         string strMoney, string strCallBack, string strExtInfo)
  
    {
        m_ajo.CallStatic("papaPay", strGameName, strOrderID, nZoneID, nServerID,
                                     strRoleID, strRoleName, strPID, strPName,
                                     strMoney, strCallBack, strExtInfo);
    }

    public static void papaExitGame()
    {
        m_ajo.CallStatic("papaExitGame");
    }

    public static void XgSetTag(string tag)
    {
        m_ajo.CallStatic("XgSetTag", tag);
    }
    public static void XgSetDelTag(string tag)
    {
        m_ajo.CallStatic("XgDelTag", tag);
    }
    public static void XgPush(string tag)
    {
        m_ajo.CallStatic("XgRegister", tag);
    }

}
