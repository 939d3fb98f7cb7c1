/*
 * Hands exit, payment, login, role reports, logout and Xg push calls to one Android Java class
 * through a shared handle created by the static field initializer. sendRoleInfo turns the event
 * name into a boolean flag that separates role creation from other updates. The Xg wrappers reach
 * Java methods named XgDelTag and XgRegister.
 */
using UnityEngine;

public class quickSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");   
    //游戏退出
    public static void exit()
    {
        m_ajc.CallStatic("exit");
    }
    //quick充值
    public static void pay(string serverID, string serverName, string roleName, string roleID, string roleLevel, string roleVipLevel,  string balance, string partyName, string orderID, string goodsName, int goodsCount, int goodsAmount, string goodsID)
    {
        // Order and types must match the Java signature: goodsCount and goodsAmount go as Java
        // ints and all other values as strings.
        m_ajc.CallStatic("pay", serverID, serverName, roleName, roleID, roleLevel, roleVipLevel, balance, partyName, orderID, goodsName, goodsCount, goodsAmount, goodsID);
    }
    //quick登录方法
    public static void login()
    {
        m_ajc.CallStatic("login");
    }
   /// <summary>
    ///   上传角色信息
    /// </summary> 
    /// <param name="serverID">区服ID</param>
    /// <param name="serverName">区服名称</param>
    /// <param name="roleName">角色名称</param>
    /// <param name="roleID">角色ID</param>
    /// <param name="roleLevel">角色等级</param>
    /// <param name="roleVipLevel">角色VIP等级</param>
    /// <param name="balance">角色游戏币余额</param> 
    /// <param name="partyName">工会名称</param>
    /// <param name="roleCreateTime">角色创建时间</param>
    /// <param name="type">发送的角色信息类型
    /// 进入游戏: enterServer
    /// 创建用户：createRole
    /// 角色升级：levelUp
    /// </param>

    public static void sendRoleInfo(string serverID, string serverName, string roleName, string roleID, string roleLevel, 
            string roleVipLevel, string balance, string partyName, string roleCreateTime, string type)
    {
        // createRole sends the flag true, while enterServer and levelUp send false. Any other
        // type, including a differently cased name, sends nothing, and a null type throws before
        // any call.
        if (type.Equals("createRole"))
        {
            m_ajc.CallStatic("SendRoleInfo", serverID, serverName, roleName, roleID, roleLevel, roleVipLevel, balance, partyName, roleCreateTime, true);
        }
        else if (type.Equals("enterServer") || type.Equals("levelUp"))
        {
            m_ajc.CallStatic("SendRoleInfo", serverID, serverName, roleName, roleID, roleLevel, roleVipLevel, balance, partyName, roleCreateTime, false);
        }

    }

    //登出游戏方法，用于回到游戏登录界面
    public static void logout()
    {
        m_ajc.CallStatic("logout");
    }

    //xg
    public static void XgSetTag(string tag)
    {
        m_ajc.CallStatic("XgSetTag", tag);
    }
    public static void XgSetDelTag(string tag)
    {
        m_ajc.CallStatic("XgDelTag", tag);
    }
    public static void XgPush(string tag)
    {
        m_ajc.CallStatic("XgRegister", tag);
    }


    
}
