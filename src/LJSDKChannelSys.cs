/*
 * Reads a channel label string from the native LJ class once, then maps it to an ENUM_SDK_PLATFORM
 * value and from that to two integer IDs. GetLJChannel3737Uaid and GetLJChannel3737Uwid each call
 * GetLJSDKChannelLabel again, which matches the cached label against ten known strings. Any label
 * outside those strings gives ESP_Debug, and the default IDs 148 and 329, the same values listed
 * for ESP_baofeng.
 */
using UnityEngine;

public class LJSDKChannelSys 
{

    /// <summary>
    /// Set once during static initialisation through LJSDKSys, so the native field is read on first
    /// use of this class. Later changes on the native side are not seen.
    /// </summary>
    public static string m_strLJChannelLabel = LJSDKSys.GetLJChannelLabel();

    public static ENUM_SDK_PLATFORM GetLJSDKChannelLabel()
    {
        // The case strings must match exactly, so "baofeng2" maps to ESP_baofeng but "baofeng"
        // does not. A null label matches no case and keeps ESP_Debug.
        ENUM_SDK_PLATFORM enumSDKChannel = ENUM_SDK_PLATFORM.ESP_Debug;
        switch (m_strLJChannelLabel)
        {
            case "baofeng2":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_baofeng;
                    break;
                }
            case "kuwo":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_kuwo;
                    break;
                }
            case "zhuoyi":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_zhuoyi;
                    break;
                }
            case "boyakenuo":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_boyakenuo;
                    break;
                }
            case "37":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_37;
                    break;
                }
            case "kaopu":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_kaopuzhushou;
                    break;
                }
            case "shoumeng":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_shoumeng;
                    break;
                }
            case "leshi":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_leshiTV;
                    break;
                }
            case "chongchong":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_ccplay;
                    break;
                }
            case "yygame":
                {
                    enumSDKChannel = ENUM_SDK_PLATFORM.ESP_yygame;
                    break;
                }
        }
        return enumSDKChannel;
    }

    public static int GetLJChannel3737Uaid()
    {
        ENUM_SDK_PLATFORM channelLabel = GetLJSDKChannelLabel();
        // The value 148 is the result for ESP_Debug and for any platform not listed. For example,
        // label "kuwo" gives ESP_kuwo and returns 171.
        int uaid = 148;
        switch (channelLabel)
        {
            case ENUM_SDK_PLATFORM.ESP_37:
                {
                    uaid = 220;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_kaopuzhushou:
                {
                    uaid = 221;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_shoumeng:
                {
                    uaid = 54;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_leshiTV:
                {
                    uaid = 160;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_baofeng:
                {
                    uaid = 148;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_kuwo:
                {
                    uaid = 171;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_zhuoyi:
                {
                    uaid = 193;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_boyakenuo:
                {
                    uaid = 163;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_ccplay:
                {
                    uaid = 207;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_yygame:
                {
                    uaid = 248;
                    break;
                }
        }
        return uaid;
    }

    public static int GetLJChannel3737Uwid()
    {
        ENUM_SDK_PLATFORM channelLabel = GetLJSDKChannelLabel();
        // The switch has the same shape as the uaid table. The default is 329, and label "kuwo"
        // gives 372 here.
        int uwid = 329;
        switch (channelLabel)
        {
            case ENUM_SDK_PLATFORM.ESP_37:
                {
                    uwid = 520;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_kaopuzhushou:
                {
                    uwid = 521;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_shoumeng:
                {
                    uwid = 120;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_leshiTV:
                {
                    uwid = 354;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_baofeng:
                {
                    uwid = 329;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_kuwo:
                {
                    uwid = 372;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_zhuoyi:
                {
                    uwid = 406;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_boyakenuo:
                {
                    uwid = 364;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_ccplay:
                {
                    uwid = 441;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_yygame:
                {
                    uwid = 582;
                    break;
                }
        }
        return uwid;
    }
}
