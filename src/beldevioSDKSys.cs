using UnityEngine;

public class beldevioSDKSys
{
    //fields
    static AndroidJavaClass m_ajo = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");   

    //函数名 Login（登陆）
    //参数
    //参数1：void
    //返回值 void
    public static void Login()
    {
        m_ajo.CallStatic("Login");
    }

    //函数名 Logout（登出）
    //参数
    //参数1：void
    //返回值 void
    public static void Logout()
    {
        m_ajo.CallStatic("Logout");
    }

    //函数名 Exit（退出）
    //参数
    //参数1：void
    //返回值 void
    public static void Exit()
    {
        m_ajo.CallStatic("Exit");
    }

    public static void SendExtraData(string dataType,
        string roleID, string roleName, string roleLevel, string serverID,
        string serverName, string roleMoney, string vipLevel, string guildName)
    {
        // Unrecognised types, including enterServer, are sent as 3. createRole maps to 1 and
        // levelUp to 2.
        int int_dataType = 3;
        // Equals is called on dataType, so a null dataType throws here.
        if (dataType.Equals("createRole"))
        {
            int_dataType = 1;
        }
        else if (dataType.Equals("levelUp"))
        {
            int_dataType = 2;
        }
        // Both timestamps are read from TimerSys at call time, not from the role's stored data.
        // RoleCreateTime is therefore the time of this call.
        string RoleCreateTime = TimerSys.Instance.GetCurrentDateTime().ToString();
        // This is a second, separate read, so it can differ slightly from RoleCreateTime.
        string LevelUpTime = TimerSys.Instance.GetCurrentDateTime().ToString();
        // The type goes as an int, followed by nine strings.
        m_ajo.CallStatic("SendExtraData", int_dataType, roleID,roleName,roleLevel, serverID, serverName,roleMoney, vipLevel, guildName, RoleCreateTime, LevelUpTime);
    }

    //函数名 Pay（充值）
    //参数
    //参数1：price 商品价格单位分 注意是int
    //参数2：ProduceName 商品名称
    //参数3：custominfo 用于充值回调
    //参数4：payUrl 充值地址
    //返回值 void
    public static void Pay(int price, string ProduceName, string custominfo, string payUrl)
    {
        // The price must be an int in fen. For example, 6 yuan is passed as 600.
        m_ajo.CallStatic("Pay", price, ProduceName, custominfo, payUrl);
    }

    //xgsetTag 函数功能为推送设置TAG
    //xgSetDelTag 函数功能为推送删除TAG
    //xgPush 函数功能为推送设置别名
    //xgSetTag 参数名为tag
    //xgSetDelTag 参数名为tag
    //xgPush 参数名为tag

    //传输TAG值，然后xg注册并使用这个TAG值。
    public static void XgSetTag(string tag)
    {
        m_ajo.CallStatic("XgSetTag", tag);
    }

    //删除已经注册的TAG值
    public static void XgSetDelTag(string tag)
    {
        m_ajo.CallStatic("XgDelTag", tag);
    }

    //传输别名值（渠道，账户，角色）。
    public static void XgPush(string tag)
    {
        m_ajo.CallStatic("XgRegister", tag);
    }
}
