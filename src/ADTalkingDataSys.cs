/*
 * Forwards game events to the TalkingData plugin. Init registers handlers for the login and
 * character-created events and initialises the plugin; after that, those handlers and HandlePay
 * report logins, role creation and payments. Every plugin call, including initialisation, first
 * passes CheckLegal, so nothing is sent from the editor or from an SDK platform outside its list.
 * HandlePay reads the order id and price fields, so callers must set them before calling it.
 */
using System;
using UnityEngine;

/// <summary>
/// TalkingData系统
/// </summary>
public class ADTalkingDataSys : ISystem
{
    /// <summary>
    /// Assigned inside Init, so it stays null until Init has run once.
    /// </summary>
    public static ADTalkingDataSys Instance = null;           //为方便技能系统使用

    /// <summary>
    /// The iOS app id is passed to the plugin on iOS, the Android app id elsewhere. The channel name is
    /// sent alongside it.
    /// </summary>
    private const string APK_APP_ID = "YOUR_TALKINGDATA_ANDROID_APP_ID";
    /// <summary>
    /// Only the id matching the running platform is used; see InitSys.
    /// </summary>
    private const string IOS_APP_ID = "YOUR_TALKINGDATA_IOS_APP_ID";
    
    /// <summary>
    /// HandlePay sends this as the order id as it stands, so assign it before each payment report.
    /// </summary>
    public string m_strTalkDataOrderId;

    /// <summary>
    /// HandlePay sends this as the payment amount, always with the currency code "CNY".
    /// </summary>
    public int m_nDiamonPrice;

    private bool m_hasInit;
    
    //////////////////////////////////////////////////////////////////////////
    public override void Init()
    {
        // The guard turns a second Init into a no-op. Without it the login and role-created
        // handlers would be added again and each event would be reported twice.
        if (m_hasInit)
        {
            return;
        }

        m_hasInit = true;

        base.Init();
        // Instance is set only after the guard, so it always points at the first system that ran
        // Init.
        Instance = this;    //为方便技能系统使用

        EventSys.Instance.AddHander(EEventType.DataEyeLogin, (p1, p2, p3) => { LoginIn(); });                           //登陆
        EventSys.Instance.AddHander(EEventType.CreateCharacterSuc, (p1,p2,p3) => { HandleCreateRoleSuc(); });                  //创建角色成功

        InitSys();
    }

    private void InitSys()
    {
        if (CheckLegal())
        {
            // The iOS id is chosen only when running as an iPhone player. Every other runtime that
            // passes CheckLegal gets the Android id, and the channel name from GameRoot goes with
            // it.
            ADTalkingDataPlugin.Init(Application.platform == RuntimePlatform.IPhonePlayer ? IOS_APP_ID : APK_APP_ID, GameRoot.Instance.GetChannelName());
        }
    }

    private void LoginIn()
    {
        if (CheckLegal())
        {
            // The same UID string is passed to both the register call and the login call on every
            // login event.
            ADTalkingDataPlugin.onResgister(GameRoot.GetGameSystem<CNetSys>().UID + "");
            ADTalkingDataPlugin.Login(GameRoot.GetGameSystem<CNetSys>().UID + "");
        }

    }

    void HandleCreateRoleSuc()
    {
        if (CheckLegal())
        {
            ADTalkingDataPlugin.CreateRole(CAccMgr.Instance.RID.ToString() + "");
        }
    }

    /// <summary>
    /// 支付时，上报钻石价格
    /// </summary>
    //////////////////////////////////////////////////////////////////////////
    public void  HandlePay()
    {
        if (CheckLegal())
        {
            var account_uid = GameRoot.GetGameSystem<CNetSys>().UID.ToString();
            var orderId = m_strTalkDataOrderId;
            
            const string currencyType = "CNY";
            const string payChannel = "";
            
            // payChannel is sent as an empty string.
            ADTalkingDataPlugin.Pay(account_uid, orderId, m_nDiamonPrice, currencyType, payChannel);
        }
    }

    /// <summary>
    /// 编辑器下不上报，只对指定SDK平台上报
    /// </summary>
    //////////////////////////////////////////////////////////////////////////
    private bool CheckLegal()
    {
        // Editor builds return false before the SDK platform list is read, so testing in the
        // editor reports nothing.
        if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
            return false;

        // Reporting is allowed only for the twelve SDK platforms listed here. Any other value
        // falls through to false, so a new platform needs an entry here before it reports
        // anything.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVex ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dxt_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_qtzj_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ddz_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_jztg_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopu ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopuPC ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing)
        {
            return true;
        }
        
        return false;
    }
}
