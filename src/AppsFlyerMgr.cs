/*
 * Wraps the AppsFlyer SDK for the game. AFSetAppsFlyerKeyInit configures the SDK for the current
 * SDK platform, and AFSetCurrencyCode, AFPurchaseEvent and AFEvent then report data through it.
 * AFEvent turns an enum value into an event name and pairs its string arguments, by position, with
 * the keys GetEventKey returns. It then appends zone, account and role IDs read from other
 * systems. CheckNeedAppFlyer is true for the same six platforms the init switch configures.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AppsFlyerMgr
{
    private const string m_strAFdevKey = "YOUR_APPSFLYER_DEV_KEY";
    /// <summary>
    /// AFEvent sends each member's ToString() as the event name, so renaming a member changes the
    /// name reported to AppsFlyer.
    /// </summary>
    public enum AppsFlyerEvent
    {
        none,
        normalstage,
        shurastage,
        levelup,
        select_avator,
        normalgacha,
        raregacha,
        unlock_skill,
        unlock_giftbox,
        sale_ryubistore,
        tutorial_complete,
        create,
        join,
        left,
        getvip,
        pvp,
        login,
        beforelogin
    } ;
    
    public static void AFSetAppsFlyerKeyInit()
    {
        //非移动平台堆栈
        if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            // In the Unity editor no SDK setup is done at all.
            return;
        }

        // iOS path: the key and the app ID are set, then conversion data is requested and the
        // launch is tracked right away.
        Action<string> iosFunc = new Action<string>(appID=> {
            AppsFlyer.setAppsFlyerKey(m_strAFdevKey);
            AppsFlyer.setIsDebug(false);
            AppsFlyer.setAppID(appID);
            AppsFlyer.getConversionData();
            AppsFlyer.trackAppLaunch();
        });

        // Android path: the package name is passed as the app ID, and conversion data is loaded
        // with "AppsFlyerTrackerCallbacks" as the callback target name. Unlike the iOS path, no
        // launch is tracked here.
        Action<string> gpFunc = new Action<string>(bundleID => {
            AppsFlyer.setAppsFlyerKey(m_strAFdevKey);
            AppsFlyer.setIsDebug(false);
            AppsFlyer.setAppID(bundleID);
            AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks");
        });

        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_p1767ios:
                iosFunc("YOUR_IOS_APP_ID_1");
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS:
                iosFunc("YOUR_IOS_APP_ID_2");
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767:                    
                gpFunc("com.example.p1767.dns_gp1");
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767_mc:
                gpFunc("com.example.p1767.dns_third");
                break;            
            case ENUM_SDK_PLATFORM.ESP_p1767_gp2:
                gpFunc("com.example.p1767.dns_gphk");
                break;
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android:
                gpFunc("com.example.p1767.dns_gpfr");
                break;            
            // Any other SDK platform leaves AppsFlyer unconfigured.
            default:
                break;
        }                
    }

    public static void RecordUserInfo()
    {
        AFEvent(AppsFlyerEvent.login);
    }

    /// <summary>
    /// Fixes the currency to USD and uses the account UID as the customer user ID, so CAccMgr must
    /// already hold the UID.
    /// </summary>
    public static void AFSetCurrencyCode()
    {
        AppsFlyer.setCurrencyCode("USD");        
        AppsFlyer.setCustomerUserID(CAccMgr.Instance.UID.ToString());
    }

    /// <summary>
    /// All values are sent as the strings given. The role and zone IDs come from the caller here,
    /// not from CNetSys as in AFEvent.
    /// </summary>
    public static void AFPurchaseEvent(string strRev, string strRID, string strZoneID, string strQul, string strProduct)
    {
        Dictionary<string, string> dicValue = new Dictionary<string, string>();
        dicValue.Add("af_currency", "USD");//交易货币
        dicValue.Add("af_revenue", strRev);//交易所得
        dicValue.Add("af_quantity", strQul);//数量
        dicValue.Add("rid", strRID);//角色ID
        dicValue.Add("serverID", strZoneID);//serverID
        dicValue.Add("uid", CAccMgr.Instance.UID.ToString());//UID
        dicValue.Add("product_id", strProduct);//产品ID
        AppsFlyer.trackRichEvent(AppsFlyer.AFEvent.AF_PURCHASE, dicValue);                
    }

    private static string m_eventCacheSysName = "AppsFly";

    /// <summary>
    /// Returns the parameter keys in the order AFEvent matches them to its arguments. Events not
    /// listed (none, tutorial_complete, sale_ryubistore, login, beforelogin) get an empty list and
    /// carry no event-specific parameters. Example: create, join and left take two arguments, guild
    /// ID then guild name.
    /// </summary>
    public static List<string> GetEventKey(AppsFlyerEvent eventName)
    {
        List<string> paraKeys = new List<string>();

        switch (eventName)
        {
            case AppsFlyerEvent.normalstage:
            case AppsFlyerEvent.shurastage:
                paraKeys.Add("stage");
                break;
            case AppsFlyerEvent.levelup:
                paraKeys.Add("level");
                break;
            case AppsFlyerEvent.select_avator:
                paraKeys.Add("avator");
                break;
            case AppsFlyerEvent.normalgacha:
            case AppsFlyerEvent.raregacha:
                paraKeys.Add("gache_type");
                break;
            case AppsFlyerEvent.unlock_skill:
                paraKeys.Add("skill");
                break;
            case AppsFlyerEvent.unlock_giftbox:
                paraKeys.Add("giftbox");
                break;
            case AppsFlyerEvent.create:
            case AppsFlyerEvent.join:
            case AppsFlyerEvent.left:
                paraKeys.Add("guildid");
                paraKeys.Add("guildname");
                break;
            case AppsFlyerEvent.getvip:
                paraKeys.Add("vip");
                break;
            case AppsFlyerEvent.pvp:
                paraKeys.Add("type");
                break;
        }

        return paraKeys;                
    }

    /// <summary>
    /// Example: AFEvent(levelup, "12") gives {level: "12"}. create with one argument sets only
    /// guildid and logs "less params". levelup with two arguments drops the second and logs "too
    /// much params". The event is still sent in every case.
    /// </summary>
    public static void AFEvent(AppsFlyerEvent strName, params string[] pas)
    {
        List<string> paraKeys = GetEventKey(strName);
        int i = 0;
        Dictionary<string, string> dicValue = new Dictionary<string, string>();
        foreach (var key in paraKeys)
        {
            if (i < pas.Length)
            {
                dicValue.Add(key, pas[i]);
            }
            else
            {
                Debug.LogError("AFEvent " + strName.ToString() + "less params");
            }
            i++;
        }
        if (pas.Length > dicValue.Count)
        {
            Debug.LogError("AFEvent " + strName.ToString() + "too much params");            
        }

        // For every event except beforelogin, the current zone's sid and the account UID and RID
        // are appended, so CNetSys must have a current zone node by then.
        if (strName != AppsFlyerEvent.beforelogin)
        {
            dicValue.Add("serverID", GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid.ToString());
            dicValue.Add("uid", CAccMgr.Instance.UID.ToString());
            dicValue.Add("rid", CAccMgr.Instance.RID.ToString());
        }

        AppsFlyer.trackRichEvent(strName.ToString(), dicValue);                
    }

    public static bool CheckNeedAppFlyer()
    {
        return Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios || 
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767 || 
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc || 
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_gp2 ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android;
    }
}
