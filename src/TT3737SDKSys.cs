/*
 * Maps the SDK platform reported by Version.Instance to the fixed integer ids used as game id,
 * uaid and uwid. Get3737uaid and Get3737uwid each switch over the same platform value and return a
 * hard-coded number per platform, or 0 for a platform that has no case. A few platforms get their
 * value from elsewhere: ESP_LJ and ESP_SJoy ask their own channel classes, and the uwid for
 * ESP_IPAY and ESP_MSDK_DFWS is computed by GetTTUWid from the channel sub-code returned by
 * GetLantaVexChannel. The class holds no state, so the methods can be called in any order, and
 * each result reflects what Version.Instance reports at the moment of the call.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// All members are static and there are no fields, so nothing is cached and every id is looked up
/// again on each call.
/// </summary>
public class TT3737SDKSys
{
    /// <summary>
    /// Returns 29 on every platform; unlike the uaid and uwid it does not consult Version.Instance
    /// at all.
    /// </summary>
    public static int Get3737GameID() { return 29; }

    /// <summary>
    /// Returns the uaid for the current platform. Most platforms map to a fixed number written in
    /// their case; ESP_LJ and ESP_SJoy defer to their channel classes instead.
    /// </summary>
    public static int Get3737uaid()
    {
        // Stays 0 when no case matches, so a platform missing from the switch yields 0.
        int nID = 0;

        // The platform is read once per call, and every case assigns nID and then breaks. Exactly
        // one case value, or the default 0, is returned.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
            {
                nID = 1;
            }
                break;

            // These three platforms share uaid 1 with ESP_YingyongBao above. Get3737uwid has no
            // case for any of them, so their uwid is 0 while ESP_YingyongBao's uwid is 2.
            case ENUM_SDK_PLATFORM.ESP_MSDK_byz:
            case ENUM_SDK_PLATFORM.ESP_MSDK_bayws:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
                {
                    nID = 1;
                }
                break;
            

            case ENUM_SDK_PLATFORM.ESP_UC:
            {
                nID = 9;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_BD:
            {
                nID = 35;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_IPAY:
                {
                    nID =  39;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_kaopu:
                {
                    nID = 471;
                }
                break;

            // Every platform in this group reports uaid 81. In Get3737uwid, all of them except
            // ESP_LantaVexHD share uwid 302.
            case ENUM_SDK_PLATFORM.ESP_LantaVex: 
			case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
            case ENUM_SDK_PLATFORM.ESP_ddz_iOS:
            case ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
            case ENUM_SDK_PLATFORM.ESP_jztg_iOS:
            case ENUM_SDK_PLATFORM.ESP_dxt_iOS:
            case ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
            case ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
                {
                    nID = 81;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_MI:
                {
                    nID = 15;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_qihoo360:
            {
                nID = 8;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_vivo:
            {
                nID = 43;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_OPPO:
            {
                nID = 17;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_lenovo:
            {
                nID = 45;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_huawei:
            {
                nID =  47;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_sogou:
            {
                nID =  29;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_jinli:
            {
                nID =  41;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_mzw:
            {
                nID =  27;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_yyh:
            {
                nID =  31;
            }
                break;

			case ENUM_SDK_PLATFORM.ESP_pps:
            {
                nID =  75;
            }
                break;

			case ENUM_SDK_PLATFORM.ESP_htc:
            {
                nID =  153;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_kugou:
                {
                    nID = 185;
                }
                break;

			case ENUM_SDK_PLATFORM.ESP_coolpad:
            {
                nID =  61;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                {
                    nID = 100;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_m4399:
                {
                    nID = 59;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_youku:
                {
                    nID = 161;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_wdj:
                {
                    nID = 51;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_anzhi:
                {
                    nID = 49;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_meizu:
                {
                    nID = 63;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_dangle:
                {
                    nID = 55;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_dianxin:
                {
                    nID = 136;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_xinlang:
                {
                    nID = 114;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_pptv:
                {
                    nID = 112;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
                {
                    nID = 257;
                }
                break;

            // The uaid is not fixed in this class but taken from LJSDKChannelSys; the matching
            // uwid comes from GetLJChannel3737Uwid.
            case ENUM_SDK_PLATFORM.ESP_LJ:
                {
                    nID =  LJSDKChannelSys.GetLJChannel3737Uaid();
                }
                break;
            // As with ESP_LJ, both ids come from the channel class: GetSJoyChannelUaid here and
            // GetSJoyChannelUwid in Get3737uwid.
            case ENUM_SDK_PLATFORM.ESP_SJoy:
                {
                    nID = SJoySDKChannelSys.GetSJoyChannelUaid();
                }
                break;
            //今日头条
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                {
                    nID = 267;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_leshi:
                {
                    nID = 53;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                {
                    nID = 469;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_Quick:
                {
                    nID = 163;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_PAPA:
                {
                    nID = 165;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                {
                    nID = 167;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                {
                    nID = 171;
                }
                break;
        }

        // An unmatched platform and a matched one are returned the same way; only the value tells
        // them apart.
        return nID;
    }

    /// <summary>
    /// Returns the uwid for the current platform, using the same switch layout as Get3737uaid. For
    /// many platforms the uwid is the uaid plus one (ESP_MI gives 15 and 16), but not for all
    /// (ESP_htc gives 153 and 267, ESP_JRTT gives 267 and 266). When adding a platform, its uaid
    /// case and its uwid case have to be written separately.
    /// </summary>
    public static int Get3737uwid()
    {
        // This is the default for platforms without a case. No fixed case in this switch assigns
        // 0, so a 0 from a fixed mapping always means the platform was not listed.
        int nID = 0;

        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                {
                    nID = 2;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_UC:
            {
                nID =  11;
            }
                break;
                
            case ENUM_SDK_PLATFORM.ESP_BD:
            {
                nID =  36;
            }
                break;
                
            // Unlike its uaid of 39, ESP_IPAY's uwid depends on the channel sub-code. For example,
            // sub-code 10023 gives 232, and sub-code 2010 gives 102 + 9 = 111.
            case ENUM_SDK_PLATFORM.ESP_IPAY:
                {
                    nID =  GetTTUWid();
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_kaopu:
                {
                    nID = 472;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_LantaVex:
            case ENUM_SDK_PLATFORM.ESP_ddz_iOS:
            case ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
            case ENUM_SDK_PLATFORM.ESP_jztg_iOS:
            case ENUM_SDK_PLATFORM.ESP_dxt_iOS:
            case ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
            case ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
                {
                    nID = 302;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_MI:
                {
                    nID = 16;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_qihoo360:
            {
                nID =  10;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_vivo:
            {
                nID =  44;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_OPPO:
            {
                nID =  18;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_lenovo:
            {
                nID =  46;
            }
                break;
                
            case ENUM_SDK_PLATFORM.ESP_huawei:
            {
                nID =  48;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_sogou:
            {
                nID =  30;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_jinli:
            {
                nID =  42;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_mzw:
            {
                nID =  28;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_yyh:
            {
                nID =  32;
            }
                break;

			case ENUM_SDK_PLATFORM.ESP_pps:
            {
                nID =  76;
            }
                break;

			case ENUM_SDK_PLATFORM.ESP_htc:
            {
                nID =  267;
            }
                break;

            case ENUM_SDK_PLATFORM.ESP_kugou:
                {
                    nID = 388;
                }
                break;

			case ENUM_SDK_PLATFORM.ESP_coolpad:
            {
                nID =  62;
            }
                break;

            // ESP_MSDK_DFWS matches neither platform check inside GetTTUWid, so a sub-code without
            // a fixed result goes to the final 102-based formula, the same result ESP_IPAY would
            // get. For example, sub-code 2003 gives 104.
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                {
                    nID = GetTTUWid();
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_m4399:
                {
                    nID = 60;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_youku:
                {
                    nID = 362;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_wdj:
                {
                    nID = 52;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_anzhi:
                {
                    nID = 50;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_meizu:
                {
                    nID = 64;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_dangle:
                {
                    nID = 121;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_dianxin:
                {
                    nID = 311;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_xinlang:
                {
                    nID = 115;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_pptv:
                {
                    nID = 113;
                }
                break;

            // ESP_LantaVexHD shares uaid 81 with the ESP_LantaVex group in Get3737uaid, but here
            // it has its own uwid.
            case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
                {
                    nID = 438;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
                {
                    nID = 610;
                }
                break;

            // Delegates to LJSDKChannelSys, pairing with GetLJChannel3737Uaid used for the uaid.
            case ENUM_SDK_PLATFORM.ESP_LJ:
                {
                    nID = LJSDKChannelSys.GetLJChannel3737Uwid();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_SJoy:
                {
                    nID = SJoySDKChannelSys.GetSJoyChannelUwid();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                {
                    nID = 266;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_leshi:
                {
                    nID = 54;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                {
                    nID = 470;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_Quick:
                {
                    nID = 164;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_PAPA:
                {
                    nID = 166;
                }
                break;

            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                {
                    nID = 168;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                {
                    nID = 172;
                }
                break;
                
        }

        // The value reaches callers unchanged, including any value computed by GetTTUWid or
        // returned by the LJ and SJoy channel classes.
        return nID;
    }

    /// <summary>
    /// Derives a uwid from the channel sub-code returned by GetLantaVexChannel. Four sub-codes have
    /// fixed results; any other value is treated as an offset from 2001. For example, sub-code 2005
    /// gives 102 + 4 = 106 on ESP_IPAY and 569 + 4 = 573 on ESP_YingyongBao.
    /// </summary>
    public static int GetTTUWid()
    {
        // The four fixed sub-codes are tested before the platform, so they take precedence on
        // every platform; sub-code 10002 returns 2 even on ESP_IPAY. GetLantaVexChannel is called
        // again for each comparison and in each formula.
        if (Version.Instance.GetLantaVexChannel() == 10008)
        {
            return 80;
        }
        else if (Version.Instance.GetLantaVexChannel() == 10023)
        {
            return 232;
        }
        else if (Version.Instance.GetLantaVexChannel() == 10036)
        {
            return 446;
        }
        else if (Version.Instance.GetLantaVexChannel() == 10002)
        {
            return 2;
        }
        else
        {
            // Only ESP_YingyongBao gets a different base, 569. ESP_IPAY and every other platform
            // use base 102, so the ESP_IPAY branch and the final return compute the same value.
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY)
            {
                // No bounds are applied to the sub-code. A sub-code below 2001 gives a result
                // below 102, for example 1990 gives 102 - 11 = 91, and a small enough sub-code
                // gives a negative uwid.
                return 102 + (Version.Instance.GetLantaVexChannel() - 2001);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YingyongBao)
            {
                return 569 + (Version.Instance.GetLantaVexChannel() - 2001);
            }

            // This is reached by any platform other than ESP_IPAY and ESP_YingyongBao, such as
            // ESP_MSDK_DFWS. For example, sub-code 2001 gives exactly 102.
            return 102 + (Version.Instance.GetLantaVexChannel() - 2001);
        }
    }
}
