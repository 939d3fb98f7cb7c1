/*
 * Forwards login, role creation, game entry, payment, exit, account switching, account center and
 * Xg push calls to static methods of the same names on one Android Java class. The role, entry and
 * payment wrappers first turn the zone id into the zone string that the Java side receives.
 */
using UnityEngine;

public class ppsSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");   
    //pps登录接口
    public static void ppsLogin()
    {
        m_ajc.CallStatic("ppsLogin");
    }

    //PPS创角色及进入游戏
    public static void ppsCreatRole(string zoneID)
    {
        // For example, zoneID "12" is sent as "ppsmobile_s12". A null zoneID yields the bare
        // prefix, because string concatenation treats null as empty.
        string zoneInfo = "ppsmobile_s" + zoneID;
        m_ajc.CallStatic("ppsCreatRole", zoneInfo);
    }
    public static void ppsEnterGame(string zoneID)
    {
        string zoneInfo = "ppsmobile_s" + zoneID;
        m_ajc.CallStatic("ppsEnterGame", zoneInfo);
    }
    //PPS充值
    public static void ppsPay(int price, string RoleID, string zoneID, string UserData)
    {
        string zoneInfo = "ppsmobile_s" + zoneID;
        m_ajc.CallStatic("ppsPay", price, RoleID, zoneInfo, UserData);
    }

    //游戏退出
    public static void ppsExitGame()
    {
        m_ajc.CallStatic("ppsExitGame");
    }

    //切换账号
    public static void ppsSwitchAccount()
    {
        m_ajc.CallStatic("ppsSwitchAccount");
    }

    //账号中心
    public static void ppsAccountCenter()
    {
        m_ajc.CallStatic("ppsAccountCenter");
    }


    //xg
    public static void ppsXgPush(string account)
    {
        m_ajc.CallStatic("ppsXgPush", account);
    }
    public static void ppsSetTag(string tag)
    {
        m_ajc.CallStatic("ppsSetTag", tag);
    }
    public static void ppsDelTag(string tag)
    {
        m_ajc.CallStatic("ppsDelTag", tag);
    }
}
