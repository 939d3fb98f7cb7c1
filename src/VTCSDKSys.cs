/*
 * Bridges login, payment, rating, reminder, balance, friend-invite and sharing requests to static
 * methods of an Android Java class, and parses the semicolon-separated result strings that come
 * back. Each result string starts with a status field, and only "1" counts as success. The parsers
 * return the second field, while the invite handler uses the third field to notify the game server
 * and show a tip.
 */
using System;

using tortador;

using System.Security.Cryptography;

using UnityEngine;

public class VTCSDKSys
{
    /// <summary>
    /// Created once when the type is first used and never recreated, so every call goes through
    /// this one handle.
    /// </summary>
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.vtcmobile.daophong.MainActivity");

    /// <summary>
    ///  VTC提供的登陆接口
    /// </summary>
    public static void VTCLogin()
    {
        m_ajc.CallStatic("VTCLogin");
    }

    public static void VTClogout()
    {
        m_ajc.CallStatic("VTClogout");
    }

    /// <summary>
    /// 显示支付提示页面
    /// </summary>
    public static void VTCShowUseInfo()
    {
        m_ajc.CallStatic("VTCShowUseInfo");
    }

    public static void VTCMakePay(string roleID)
    {
        m_ajc.CallStatic("VTCMakePay", roleID);
    }

    public static void VTCGetGameRating()
    {
        m_ajc.CallStatic("VTCGetGameRating");
    }

    public static void VTCGetGameReminder()
    {
        m_ajc.CallStatic("VTCGetGameReminder");
    }

    public static void VTCGetUserBalance()
    {
        m_ajc.CallStatic("VTCGetUserBalance");
    }

    public static void VTCScoinPayment(string orderID, string amount)
    {
        m_ajc.CallStatic("VTCScoinPayment", orderID, amount);
    }

    public static void VTCInviteFriends()
    {
        m_ajc.CallStatic("VTCInviteFriends");
    }

    public static void VTCShareFacebook(string name, string Desc, string ImgLink, string conLink)
    {
        m_ajc.CallStatic("VTCShareFacebook", name, Desc, ImgLink, conLink);
    }

    /// <summary>
    /// Splits on ';' and returns the second field when the first is "1", otherwise an empty string;
    /// for example "1;abc" returns "abc" and "0;abc" returns "". A success status with no second
    /// field makes the index throw.
    /// </summary>
    public static string VTCGetGameRatingResult(string paramString)
    {
        string str = "";
        string[] arrStr = paramString.Split(';');

        if (arrStr[0] == "1")
        {
            str = arrStr[1];
        }

        return str;
    }


    public static string VTCGetGameReminderResult(string paramString)
    {
        string str = "";
        string[] arrStr = paramString.Split(';');

        if (arrStr[0] == "1")
        {
            str = arrStr[1];
        }

        return str;
    }

    /// <summary>
    /// Same rule as the rating parser: "1;500" yields "500", and any other status yields an empty
    /// string.
    /// </summary>
    public static string VTCGetUserBalanceResult(string paramString)
    {
        string str = "";
        string[] arrStr = paramString.Split(';');

        if (arrStr[0] == "1")
        {
            str = arrStr[1];
        }

        return str;
    }

    /// <summary>
    /// On status "1" the third field, not the second, is taken as the invite count; for "1;x;3" the
    /// tip shows 3 and the request body is "{count=3}". Any other status does nothing.
    /// </summary>
    public static void VTCInviteFriendsResult(string paramString)
    {
        string[] arrStr = paramString.Split(';');

        if (arrStr[0] == "1")
        {
            string ids   = arrStr[2];

            string strTips = String.Format("[ffe1ad]Bạn đã mời thành công {0} bạn[-]",ids);
            CSPackageBody msg = new CSPackageBody();
            msg.clientLuaReq = new CSClientLuaReq();
            msg.clientLuaReq.cmd = "invite_fk";
            msg.clientLuaReq.body = "{count=" + ids + "}";
            // The tip text is stored and the tips window opened only inside the response callback,
            // so nothing shows if the server never replies.
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_LUA, msg, (SCPackage seditmsg) => {
                HandleErrTipsWindow.m_contentStr = strTips;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            },null,true,false);
        }
    }

    public static string VTCShareFacebookResult(string paramString)
    {
        string str = "";
        string[] arrStr = paramString.Split(';');

        if (arrStr[0] == "1")
        {
            str = arrStr[1];
        }

        return str;
    }
}
