/*
 * Forwards login, logout, exit, role-data upload, payment, account switch and push-tag calls to
 * static methods of one fixed Android Java class. SendData turns its text event type into a
 * numeric code before forwarding.
 */
using UnityEngine;
using System;

public class TorraRexRHSDKSys
{

    static AndroidJavaClass m_ajo = new AndroidJavaClass("com.welrotra.torrarex.MainActivity");

    public static void Login()
    {
        m_ajo.CallStatic("Login");
    }

    /// <summary>
    /// 切换帐号
    /// </summary>
    public static void Logout()
    {
        m_ajo.CallStatic("Logout");
    }

    /// <summary>
    /// 退出
    /// </summary>
    public static void Exit()
    {
        m_ajo.CallStatic("Exit");
    }

    public static void SendData(string dataType, string serverID , string serverName , string roleID , string roleName , string roleLevel, string balence, string vipLevel)
    {
        // Any type other than createRole or levelUp, for example "enterServer", is sent as 3.
        int iDataTypeId = 3;

        // createRole becomes 2 and levelUp becomes 4; a null dataType throws
        // NullReferenceException here.
        if (dataType.Equals("createRole"))
        {
            iDataTypeId = 2;
        }
        else if (dataType.Equals("levelUp"))//角色升级后上传数据 就是这个类型
        {
            iDataTypeId = 4;
        }

        m_ajo.CallStatic("SendData", iDataTypeId, serverID, serverName, roleID, roleName, roleLevel, balence, vipLevel);
    }

    /// <summary>
    /// 充值
    /// </summary>
    public static void Pay(string orderID, int price, string produceID, string produeName, string roleID, int roleLevel, string roleName, string serverID, string serverName, string vipLevel)
    {
        // price and roleLevel are passed as int and the other eight values as strings, in
        // parameter order.
        m_ajo.CallStatic("Pay", orderID, price, produceID, produeName, roleID, roleLevel, roleName, serverID, serverName, vipLevel);
    }
        

    /// <summary>
    /// 切换帐号 后的监听
    /// </summary>
    public static void SwitchAccount()
    {
        m_ajo.CallStatic("SwitchAccount");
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
        // Push registration uses the Java method XgRegister.
        m_ajo.CallStatic("XgRegister", tag);
    }

}
