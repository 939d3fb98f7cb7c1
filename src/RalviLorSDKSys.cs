/*
 * Bridges the game to the native SDK class named by Version.Instance.getMSDKPlatformName(), for
 * login, payment, platform panels, invites, web pages and tracking events. Android calls go
 * through the shared m_ajc handle, which is created when first needed. On iPhone, several public
 * entry points route instead to a second set of methods in this class. Player values are read at
 * call time from CSDKData.m_ralvilorSDKData and CAccMgr.Instance, so those must be filled before
 * payment, invite or tracking calls. ralvilorPayVn is the one method that talks to a separate
 * fixed class.
 */
using UnityEngine;
using System;
using lorlano;

public class RalviLorSDKSys
{
    public enum URLType
    {
        /// <summary>
        /// The values are explicit: ES_URL_FAQ is 1, ES_URL_Facebook_Fans 2 and ES_URL_Apprise 3.
        /// </summary>
        ES_URL_FAQ = 1,
        ES_URL_Facebook_Fans ,    
        ES_URL_Apprise ,
    };

    /// <summary>
    /// Created on first use by an Android-only method, so the platform name must be resolvable
    /// when such a method is first called.
    /// </summary>
    private static AndroidJavaClass m_ajc = null;

    public static void login()
    {
        // Every method here that uses m_ajc first creates it if it is null, so the methods may be
        // called in any order.
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
        m_ajc.CallStatic("login");
    }

    public static void LoginOut()
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
        m_ajc.CallStatic("loginOut");
    }

    public static void GooglePay(string UserId, string CreditId, string ServerCode, string RoleName, string RoleLevel, string Remark, string RoleId, string ProductId, string PayMoney)
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
        m_ajc.CallStatic("GooglePay", new object[] { UserId, CreditId, ServerCode, RoleName, RoleLevel, Remark, RoleId, ProductId, PayMoney });
    }

    public static void channelPay(string userId, string creditId, string serverCode, string roleName, string roleLevel, string Remark, string roleId, string payStone, string payMoney, int payType)
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
        m_ajc.CallStatic("channelPay", new object[] { userId, creditId, serverCode, roleName, roleLevel, Remark, roleId, payStone, payMoney, payType });
    }

    /// <summary>
    /// The native morePay takes roleLevel before roleName, which is the reverse of channelPay.
    /// </summary>
    public static void morePay(string userId, string creditId, string serverCode, string roleLevel, string roleName, string remark, int payType)
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
        m_ajc.CallStatic("morePay", new object[] { userId, creditId, serverCode, roleLevel, roleName, remark, payType });
    }

    public static void ralvilorPlatformByStatu(string userId, string serverCode, string roleId, string roleName, string roleLevel, string remark, string creditId, int platformStatu)
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
        m_ajc.CallStatic("ralvilorPlatformByStatu", new object[] { userId, serverCode, roleId, roleName, roleLevel, remark, creditId, platformStatu });
    }

    public static void ralvilorPlatformByStatu(int platformStatu)
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());

        // Fills the eight-argument overload's layout from account state. OrderZID is the server
        // code, RID is both the role ID and the credit ID, and m_sign goes in the remark slot.
        m_ajc.CallStatic("ralvilorPlatformByStatu", new object[] { CSDKData.m_ralvilorSDKData.m_userId, CAccMgr.Instance.OrderZID.ToString(), CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.Name, CAccMgr.Instance.Level.ToString(), CSDKData.m_ralvilorSDKData.m_sign, CAccMgr.Instance.RID.ToString(), platformStatu });
    }

    public static void ralvilorTrackingEvent(string event1)
    {
		if(m_ajc == null)
			m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());
        m_ajc.CallStatic("ralvilorTrackingEvent", new object[] { event1});
    }

    public static void invitationFriends()
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());

        // Sends the SDK user ID, the role ID, the name and the zone ID as strings.
        m_ajc.CallStatic("invitationFriends", new object[] { CSDKData.m_ralvilorSDKData.m_userId, CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.Name, CAccMgr.Instance.OrderZID.ToString() });
    }

    public static void openFuns(string webUrl)
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());

        m_ajc.CallStatic("openFuns", new object[] { webUrl});
    }

    public static void notice(bool callBeforeLogi)
    {
        if (m_ajc == null)
            m_ajc = new AndroidJavaClass(Version.Instance.getMSDKPlatformName());

        // The bool is sent as the int 1 or 0, so the native notice takes an int.
        m_ajc.CallStatic("notice", new object[] { callBeforeLogi ? 1 : 0 });
    }

	public static void ralvilorPay( string productID)
    {
    }

     public static void ralvilorShowPlatform()
     {
     }

     public static void ralvilorInvite()
     {
     }

     public static void ralvilorTrackEvent(string trackStr)
     {
     }

     public static void ralvilorPaySuccessTrackEvent(string trackStr)
     {
     }
	
	public static void OpenWebPage(string url)
	{
	}

    #region EFun接口封装

    /**
     * EFun渠道支付
     */
    public static void ralvilorPay(string payStone, string payMoney, int payType)
    {
        // A payType of 3 goes to GooglePay, and every other value goes to channelPay with payType
        // added. Both receive RID as both credit ID and role ID, OrderZID as server code, and
        // m_sign as remark.
        if(payType == 3)
        {
            GooglePay(CSDKData.m_ralvilorSDKData.m_userId, CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.OrderZID.ToString(), CAccMgr.Instance.Name, CAccMgr.Instance.Level.ToString(), CSDKData.m_ralvilorSDKData.m_sign, CAccMgr.Instance.RID.ToString(), payStone, payMoney);
        }
        else
        {
            channelPay(CSDKData.m_ralvilorSDKData.m_userId, CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.OrderZID.ToString(), CAccMgr.Instance.Name, CAccMgr.Instance.Level.ToString(), CSDKData.m_ralvilorSDKData.m_sign, CAccMgr.Instance.RID.ToString(), payStone, payMoney, payType);
        }
        // Logs the values that were sent, after the native call.
        Debug.LogError("userid=" + CSDKData.m_ralvilorSDKData.m_userId +
                        " RID=" + CAccMgr.Instance.RID.ToString() + "   " + CAccMgr.Instance.OrderZID.ToString() +
                        " name=" + CAccMgr.Instance.Name +
                        " level=" + CAccMgr.Instance.Level.ToString() +
                        " rid=" + CAccMgr.Instance.RID.ToString() +
                        " payStone=" + payStone + "  payMoney=" + payMoney +
                        " payType=" + payType);
    }

  public static void ralvilorPayVn(string payType, string payMoney="1", string payStone="0")
  {
      // This creates its own handle to a fixed class on each call and does not touch m_ajc. The
      // defaults are a payMoney of "1" and a payStone of "0".
      AndroidJavaClass jc = new AndroidJavaClass("com.vnds.vn.VnThirdPay");
      if (jc == null)
      {
          Debug.LogError("越南第三方充值失败！获取不到 com.vnds.vn.VnThirdPay !!!");
          return;        
      }
      Debug.LogError("这是Unity里面的第三方充值......ralvilorPayVn......");

      // The order is payType, payMoney, user ID, RID, OrderZID, name, level, sign, RID again, and
      // payStone last.
      jc.CallStatic("pay", new object[] { payType, payMoney, CSDKData.m_ralvilorSDKData.m_userId, CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.OrderZID.ToString(), CAccMgr.Instance.Name, CAccMgr.Instance.Level.ToString(), CSDKData.m_ralvilorSDKData.m_sign, CAccMgr.Instance.RID.ToString(), payStone });
  }
    
    #endregion

    #region 开发中心的接口封装

    /**
     * 获取数据接口封装
     */
    public static string GetInfoStr(string productID)
    {
        // Joins seven fields with ";", for example "u1;p9;1001;3;S1;20;Bob". If getCurZoneNode
        // returns null, reading name throws.
        SCDirServer zoneServer = CNetSys.Instance.getCurZoneNode();
        return CSDKData.m_ralvilorSDKData.m_userId + ";" + productID + ";" + CAccMgr.Instance.RID + ";" + CAccMgr.Instance.OrderZID + ";" + zoneServer.name + ";" + CAccMgr.Instance.Level + ";" + CAccMgr.Instance.Name;
    }

    public static string GetInfoStr()
    {
        SCDirServer zoneServer = CNetSys.Instance.getCurZoneNode();
        // The field order differs from the overload above: zone ID and zone name come before RID,
        // and there is no product ID. A parser must know which form it receives.
        return CSDKData.m_ralvilorSDKData.m_userId + ";" + CAccMgr.Instance.OrderZID + ";" + zoneServer.name + ";" + CAccMgr.Instance.RID + ";" + CAccMgr.Instance.Level + ";" + CAccMgr.Instance.Name;
    }

    public static void ralvilorPlatform(int platformStatu = -1)
    {
        // On Android the default of -1 is passed on as the status, and other platforms call
        // ralvilorShowPlatform instead.
        if (Application.platform == RuntimePlatform.Android)
        {
            ralvilorPlatformByStatu(platformStatu);
        }
        else
        {
            ralvilorShowPlatform();
        }
    }

    /**
     * Efun邀请好友接口
     */
    public static void Invite()
    {
        // Only IPhonePlayer takes the first branch, so any other platform, the editor included,
        // calls invitationFriends and needs the native class.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ralvilorInvite();
        }
        else
        {
            invitationFriends();
        }
    }

    /**
     * 打开网页 1FAQ 2FB粉丝页 3评价
     */
    public static void ralvilorOpenURL(URLType urlType)
    {
            // webURL stays empty when the current SDK platform matches none of the cases below,
            // and that empty string is still passed on.
            string webURL = "";
            switch (urlType)
            {
                case URLType.ES_URL_FAQ:
                    {
                        // The three idn platforms share one text ID, as do the two tl platforms
                        // and the two vn platforms.
                        switch (Version.Instance.GetCurrentSdkPlatform())
                        {
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor:
                                {
						            webURL = TextData.GetText(5000010);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1:
                                {
						            webURL = TextData.GetText(5000010);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios:
                                {
						            webURL = TextData.GetText(5000010);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor:
                                {
						            webURL = TextData.GetText(5000035);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios:
                                {
						            webURL = TextData.GetText(5000035);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor:
                                {
						            webURL = TextData.GetText(5000001);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios:
                                {
						            webURL = TextData.GetText(5000001);
                                    break;
                                }
                        }
                        break;
                    }
                case URLType.ES_URL_Facebook_Fans:
                    {
                        // This URL comes from UpdateSys.GetUpdateTxt and not from TextData. The vn
                        // Android and vn iOS platforms use different IDs.
                        switch (Version.Instance.GetCurrentSdkPlatform())
                        {
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor:
                                {
						            webURL = UpdateSys.GetUpdateTxt(13);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1:
                                {
						            webURL = UpdateSys.GetUpdateTxt(13);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios:
                                {
						            webURL = UpdateSys.GetUpdateTxt(13);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor:
                                {
						            webURL = UpdateSys.GetUpdateTxt(14);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios:
                                {
						            webURL = UpdateSys.GetUpdateTxt(14);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor:
                                {
                                    webURL = UpdateSys.GetUpdateTxt(7000006);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios:
                                {
                                    webURL = UpdateSys.GetUpdateTxt(7000008);
                                    break;
                                }
                        }
                        
                        break;
                    }
                case URLType.ES_URL_Apprise:
                    {
                        // Here each platform variant has its own ID, except the two idn Android
                        // variants, which share one.
                        switch (Version.Instance.GetCurrentSdkPlatform())
                        {
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor:
                                {
						            webURL = TextData.GetText(5000036);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1:
                                {
						            webURL = TextData.GetText(5000036);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios:
                                {
						            webURL = TextData.GetText(5000014);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor:
                                {
						            webURL = TextData.GetText(5000015);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios:
                                {
						            webURL = TextData.GetText(5000013);
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor:
                                {
                                    webURL = TextData.GetText(7000005); 
                                    break;
                                }
                            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios:
                                {
                                    webURL = TextData.GetText(7000007); 
                                    break;
                                }
                        }

                        break;
                    }
            }
            // iPhone opens the page through OpenWebPage and every other platform through the
            // native openFuns.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                OpenWebPage(webURL);
            }
            else
            {
                openFuns(webURL);
            }
    }
    
    #endregion

    /**
     * EFun登录成功后添加数据统计
     * 升级到1/2/20/40/41/60级别统计
     */

    public static void ralvilorTrackLevelEvent(int curLevel, int oldLevel)
    {
        // The levels are distinct, so at most one event fires. For example, a curLevel of 20 sends
        // "Lv20" on Android and "RID;20;LV20;LV20" elsewhere. The prefix case differs between the
        // two.
        int[] actLevel = { 1, 2, 20, 40, 41, 60 };
        foreach (int i in actLevel)
        {
            if (curLevel == i)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    ralvilorTrackingEvent("Lv" + i);
                }
                else
                {
                    ralvilorTrackEvent(CAccMgr.Instance.RID + ";" + curLevel + ";LV" + i + ";LV" + i);
                }
            }
        }
    }

    /**
     * EFun登录成功后添加数据统计
     * 升级到2/4/6/9级别统计
     */
    public static void ralvilorTrackVIPEvent(int curLevel, int oldLevel)
    {
        // A curLevel of 6 sends "VIP6" on Android. Elsewhere the second field is
        // CAccMgr.Instance.Level, not curLevel.
        int[] actLevel = { 2, 4, 6, 9 };
        foreach (int i in actLevel)
        {
            if (curLevel == i)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    ralvilorTrackingEvent("VIP" + i);
                }
                else
                {
                    ralvilorTrackEvent(CAccMgr.Instance.RID + ";" + CAccMgr.Instance.Level + ";VIP" + i + ";VIP" + i);
                }
            }
        }
    }

    /// <summary>
    /// 数值统计【保留】
    /// </summary>
    public static void ralvilorTrackGuideEvent()
    {
        // Calls ralvilorTrackEvent on every platform with the fixed tail "newRole;finishguide".
        ralvilorTrackEvent(CAccMgr.Instance.RID + ";" + CAccMgr.Instance.Level + ";newRole;finishguide");
    }

    #region 五个数值统计代码

    /**
    * EFun登录成功后添加数据统计
    * 登陆天数统计
    */
    public static void ralvilorDaysEvent(int num)
    {
        // A num of 7 sends "login7" on Android and "RID;level;login7;login7" elsewhere.
        if (Application.platform == RuntimePlatform.Android)
        {
            ralvilorTrackingEvent("login" + num);
        }
        else
        {
            ralvilorTrackEvent(CAccMgr.Instance.RID + ";" + CAccMgr.Instance.Level + ";login" + num + ";login" + num);
        }
    }
    #endregion

    public static void HandlemuchEnoughDays(int loginNum)
    {
        // Only login counts of 4 and 7 produce an event, and all other values are ignored.
        if (loginNum == 4 || loginNum == 7)
        {
            ralvilorDaysEvent(loginNum);
        }
    }

}
