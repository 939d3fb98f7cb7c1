/*
 * Wraps login, payment, role creation, game entry, exit and Xg push tag calls as static calls of
 * the same names on one Android Java class, reusing a handle created by the static field
 * initializer.
 */
using UnityEngine;

public class pptvSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.ezfungame.sdk.MainActivity");  
    //pptv登录接口
    public static void pptvLogin()
    {
        m_ajc.CallStatic("pptvLogin");
    }

    //pptv充值接口
    public static void pptvPay(string zoneID,string roleID,string callBackInfo,int CallBackUrl,string price, string ProductName)
    {
        // The zone is prefixed before sending. For example, zoneID "3" becomes "tortador3".
        string zone = "tortador" + zoneID;
        // price travels as a String here, so the Java method must take a String in that position.
        // A null zoneID gives just the prefix.
        m_ajc.CallStatic("pptvPay",zone,roleID,callBackInfo,1,price,ProductName);
    }

    //pptv创建角色
    public static void pptvCreateRole()
    {
        m_ajc.CallStatic("pptvCreateRole");
    }

    //pptv进入游戏 
    public static void pptvEnterGame()
    {
        m_ajc.CallStatic("pptvEnterGame");
    }

    //pptv退出游戏
    public static void pptvExit()
    {
        m_ajc.CallStatic("pptvExit");
    }


    //xg
    public static void pptvXgPush(string account)
    {
        m_ajc.CallStatic("pptvXgPush", account);
    }
    public static void pptvXgSetTag(string tag)
    {
        m_ajc.CallStatic("pptvXgSetTag", tag);
    }
    public static void pptvXgDelTag(string tag)
    {
        m_ajc.CallStatic("pptvXgDelTag", tag);
    }
}
