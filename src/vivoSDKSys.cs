/*
 * Wraps login, account switching, payment, role and play time reports, and Xg push tags as calls
 * to static methods of one Android Java class, using a handle created by the static field
 * initializer. Most wrappers call a Java method of the same name. The two report wrappers call
 * vivoAccountreportRoleInfo and vivoAccountreportPlayTimeInfo instead.
 */
using UnityEngine;

public class vivoSDKSys 
{
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.jalviria.dszn.vivo.MainActivity");   
    //vivo登录接口
    public static void vivoLogin()
    {
        m_ajc.CallStatic("vivoLogin");
    }

    //vivo切换账号
    public static void vivoSwitchLogin()
    {
        m_ajc.CallStatic("vivoSwitchLogin");
    }

    //vivo登录 进入账户中心
    public static void vivoPayActivity()
    {
        m_ajc.CallStatic("vivoPayActivity");
    }

    //vivo 充值
    public static void vivoPay(string order,string accessKey,string ProduceName,string ProduceDesc,int nPrice, string blance,string vipLev,int roleLev,string Party,string RoleID,string roleName,string ZoneName,string extInfo)
    {
        // Thirteen values go out in parameter order; nPrice and roleLev are Java ints and the rest
        // are strings.
        m_ajc.CallStatic("vivoPay",order, accessKey, ProduceName, ProduceDesc, nPrice, blance,vipLev,roleLev,Party,RoleID,roleName, ZoneName,extInfo);
    }

    //vivo 扩展数据
    public static void vivoExtInfo(string roleID, string roleLev, string roleName, string ZoneID, string ZoneName)
    {
        m_ajc.CallStatic("vivoAccountreportRoleInfo", roleID, roleLev, roleName, ZoneID, ZoneName);
    }

    public static void vivoGameTime()
    {
        m_ajc.CallStatic("vivoAccountreportPlayTimeInfo");
    }

    //xg
    public static void vivoXgPush(string account)
    {
        m_ajc.CallStatic("vivoXgPush", account);
    }
    public static void vivoXgSetTag(string tag)
    {
        m_ajc.CallStatic("vivoXgSetTag", tag);
    }
    public static void vivoXgDelTag(string tag)
    {
        m_ajc.CallStatic("vivoXgDelTag", tag);
    }
}
