/*
 * Forwards login, logout, exit, payment, role data and push calls to a fixed native Android class.
 * It also reads that class's static channel label, which LJSDKChannelSys uses during its own
 * static initialisation.
 */
using UnityEngine;
using System.Security.Cryptography;

public class LJSDKSys
{
    static AndroidJavaClass m_ajo = new AndroidJavaClass("com.ljapps.p1780.MainActivity");

    /// <summary>
    /// 乐教登入
    /// </summary>
    /// <param name="strLogin"></param>
    public static void LJLogin(string strLogin = "")
    {
        // The optional strLogin defaults to an empty string, which is still sent as one argument.
        // LJLogout does the same.
        m_ajo.CallStatic("LJLogin", new object[] { strLogin});
    }

    /// <summary>
    /// 信鸽推送接口
    /// </summary>
    /// <param name="account"></param>
    public static void LJPush(string account)
    {
        // The native method called is LJXgPush.
        m_ajo.CallStatic("LJXgPush", new object[] { account });
    }
    /// <summary>
    /// 信鸽推动设置标签
    /// </summary>
    /// <param name="tag"></param>
    public static void LJXgSetTag(string tag)
    {
        m_ajo.CallStatic("LJXgSetTag", new object[] { tag });
    }

    /// <summary>
    /// 信鸽推送删除标签
    /// </summary>
    /// <param name="tag"></param>
    public static void LJXgDelTag(string tag)
    {
        m_ajo.CallStatic("LJXgDelTag", new object[] { tag });
    }

    /// <summary>
    /// 乐教充值
    /// </summary>
    /// <param name="nPrice"></param>
    /// <param name="nNum"></param>
    /// <param name="strInfo"></param>
    public static void LJPay(int nPrice,int nNum,string strInfo = "")
    {
        // The native call receives the price, a fixed Chinese item-name string, the count, strInfo
        // and the callback URL from CSvrConfigSys, in that order.
        string callBack = CSvrConfigSys.Instance.CallBackUrl;
        m_ajo.CallStatic("LJPay", new object[] { nPrice, "钻石", nNum, strInfo, callBack});
    }

    /// <summary>
    /// 乐教登出
    /// </summary>
    /// <param name="strLogout"></param>
    public static void LJLogout(string strLogout = "")
    {
        m_ajo.CallStatic("LJLogout", new object[] { strLogout });
    }

	/// <summary>
	/// 乐教退出
	/// </summary>
	public static void LJExit()
	{
		m_ajo.CallStatic("LJExit");
	}

    /// <summary>
    /// 选角进区通知
    /// </summary>
    public static void LJSetExtData(string id, string roleId, string roleName, string roleLev,
        string ZoneId, string ZoneName, string balance, string vip, string partyName)
    {
        // Nine strings are forwarded in this order, with the role level before the zone ID.
        m_ajo.CallStatic("LJSetExtData", new object[] { id, roleId, roleName, roleLev,
            ZoneId, ZoneName, balance, vip,partyName });
    }

	public static void LJResDestory()
	{
		m_ajo.CallStatic("LJResDestory");
	}

    public static string GetLJChannelLabel()
    {
        // Reads the static string field m_strChannelLabel of the native class, not a method.
        return m_ajo.GetStatic<string>("m_strChannelLabel");
    }
}
