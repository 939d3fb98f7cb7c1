/*
 * Forwards login, logout, exit, payment, role-info reports and push calls to a native Android
 * class, the same Java class name used by JinRiTouTiaoSDKSys and LeTVSDKSys. Some C# method names
 * differ from the native ones they call.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

public class K57KSDKSys 
{
    static AndroidJavaClass m_ajo = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");

    public static void Login(bool isAutoLogin)
    {
        m_ajo.CallStatic("Login", new object[] { isAutoLogin });
    }

    public static void Logout()
    {
        m_ajo.CallStatic("Logout");
    }

    public static void Exit()
    {
        m_ajo.CallStatic("Exit");
    }

    /// <summary>
    /// The thirteen strings are forwarded in this exact order, so the native Pay must declare
    /// thirteen string parameters.
    /// </summary>
    public static void Pay(string orderID, string price,string produceID,string produeName,string callbackInfo,string serverID,string serverName,string roleID,string roleName,string balence,string roleLevel,string vipLevel,string PartyName)
    {
        m_ajo.CallStatic("Pay", new object[] { orderID, price,produceID,produeName,callbackInfo,serverID,serverName,roleID,roleName,balence,roleLevel,vipLevel,PartyName });
    }

    public static void QuitGame()
    {
        m_ajo.CallStatic("QuitGame");
    }

    public static void SubRoleInfo(string dataType,string serverID,string serverName,string roleID,string roleName,int balence,string roleLevel,string vipLevel,string PartyName)
    {
        // The dataType string becomes an int code: "enterServer" gives 1, "createRole" 2,
        // "levelUp" 3, and any other value 5. A null dataType throws on Equals.
        int type = 5;
        if (dataType.Equals("enterServer")) type = 1;
        else if(dataType.Equals("createRole")) type = 2;
        else if(dataType.Equals("levelUp")) type = 3;
    
        m_ajo.CallStatic("SubRoleInfo",new object[]{type,serverID,serverName,roleID,roleName,balence,roleLevel,vipLevel,PartyName});   
    }

    public static void XgSetTag(string tag)
    {
        m_ajo.CallStatic("XgSetTag", new object[] { tag });
    }

    /// <summary>
    /// The native method called is XgDelTag, and XgPush below calls XgRegister.
    /// </summary>
    public static void XgSetDelTag(string tag)
    {
        m_ajo.CallStatic("XgDelTag", new object[] { tag });
    }
	
	public static void XgPush(string tag)
	{
		m_ajo.CallStatic("XgRegister", new object[] {tag});
	}
}
