/*
 * Supplies the text labels and platform strings used by the DataEye statistics code. The lookup
 * methods index fixed static string tables for click, join, tower, player-tag, pre-game and weekly
 * check-in events. GetSDKPlatformName and GetSDKPlatformCallBackUrl turn the current SDK platform
 * from Version.Instance into a display label and a short identifier. For some platforms the label
 * also depends on a channel number or on a sub-channel from SJoySDKChannelSys or LJSDKChannelSys.
 * All members are static and the tables are filled by field initializers that run before first
 * use, so the empty constructor needs no set-up call.
 */
using System;

/// <summary>
/// DataEye工具 ：静态变量
/// 
/// 手机游戏带量化标签功能 / iOS版
/// 首先在http://www.dataeye.com/注册用户并获取APPID
/// </summary>

//DataEye管理器
//////////////////////////////////////////////////////////////////////////
public class DataEyeStaticSys
{
    //生命周期
    //////////////////////////////////////////////////////////////////////////
    //Use this for initialization
    public DataEyeStaticSys()
    {
    }

    /// <summary>
    /// Indexes m_strClickName directly with no range check, so any index outside 0 to 52 (the table
    /// has 53 entries) throws IndexOutOfRangeException. Callers must keep their event numbering in
    /// step with the order of that table.
    /// </summary>
    public static string GetDataEyeClickName(int nindex)
    {
        return m_strClickName[nindex];
    }

    /// <summary>
    /// m_strClickjoin has 25 entries, so valid indexes are 0 to 24. Anything else throws, because
    /// there is no bounds check. The table is public, so other code can also read it directly
    /// without this accessor.
    /// </summary>
    public static string GetDataEyeJoinName(int nindex)
    {
        return m_strClickjoin[nindex];
    }

    /// <summary>
    /// 获取通天塔相关设定
    /// </summary>
    public static string GetTTTDataEyeNameByIndex(int nindex)
    {
        // m_strTTTDataEye holds six entries (indexes 0 to 5). The index is not checked, so a value
        // of 6 or more, or a negative one, throws.
        return m_strTTTDataEye[nindex];
    }
    
    /// <summary>
    /// 玩家标签
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static string GetPlayerTag(int index)
    {
        // m_strPTDataEye has three entries (indexes 0 to 2) and the index is not checked. The
        // no-argument overload below only ever asks for 1 or 2.
        return m_strPTDataEye[index];
    }

    /// <summary>
    /// 游戏前各种点击事
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static string GetDataEyeBeforeEvent(int index)
    {
        // m_strDataEyeBeforeEvent has fifteen entries (indexes 0 to 14), ordered from launch
        // through the tutorial steps to the main city loading. The index is unchecked, so callers
        // must use the table's order.
        return m_strDataEyeBeforeEvent[index];
    }
    
    
    /// <summary>
    /// 获取周签到事件枚举对应的事件文字
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public static string GetDataEyeWeekCheckInClickEvent(int index)
    {
        // Unlike the other lookups, this one checks its bounds. With seven entries, index 0 to 6
        // returns a label, and -1 or 7 returns string.Empty instead of throwing.
        if (0 <= index && index < m_strDataEyeWeekCheckIn.Length)
        {
            return m_strDataEyeWeekCheckIn[index];
        }

        return string.Empty;
    }
    
    /// <summary>
    /// Casts the enum to int and delegates to the int overload. The enum's underlying values must
    /// therefore match positions in m_strTDataEye, which has only two entries, so a value of 2 or
    /// more throws.
    /// </summary>
    public static string GetTag(DataEyeTag type)
    {
        return GetTag((int)type);
    }

    //量化标签
    //////////////////////////////////////////////////////////////////////////
    public static string GetTag(int index)
    {
        // Unchecked direct index into the two-entry m_strTDataEye.
        return m_strTDataEye[index];
    }

    public static string GetPlayerTag()
    {
        // The choice depends only on the total payment. An m_sumPay of 0, or a negative one, gives
        // index 1. Any positive amount, for example 6, gives index 2 whatever the player's level.
        // Index 0 is never returned by this overload.
        if (CAccMgr.Instance.m_sumPay > 0)
        {
            return GetPlayerTag(2);   //无论玩家升到了多少级，只要有过充值记录，就判定位付费玩家
        }

        return GetPlayerTag(1);   //1是默认值 ， 2是付费玩家
    }

    //游戏版
    //////////////////////////////////////////////////////////////////////////
    public static string GetSDKPlatformName()
    {
        // "Debug" is returned when no branch matches. That includes sub-channel values that match
        // nothing inside the ESP_SJoy and ESP_LJ blocks, and ESP_shoumeng as a top-level platform,
        // which appears here only as an ESP_LJ sub-channel.
        string strPF = "Debug";
        // The platform is read once and compared in one if/else chain, so the first matching
        // branch sets the result and later branches for the same value are never reached.
        ENUM_SDK_PLATFORM ePF = Version.Instance.GetCurrentSdkPlatform();

        //--------------------------------------------------
        if (ePF == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS)
        {
            // The channel number picks one of five labels for channels 2041 to 2045. Channel 10023
            // and every other channel share the same default label, so an unlisted channel still
            // gets a name here rather than "Debug".
            switch (Version.Instance.GetLantaVexChannel())
            {
                case 2041:
                    strPF = "广点通-yw";
                    break;
                case 2042:
                    strPF = "广点通-zzh";
                    break;
                case 2043:
                    strPF = "广点通-rwjs";
                    break;
                case 2044:
                    strPF = "广点通-ywnew";
                    break;
                case 2045:
                    strPF = "广点通-zzhnew";
                    break;

                case 10023:
                    strPF = "应用宝";
                    break;

                default:
                    strPF = "应用宝";
                    break;
            }
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_YingyongBao)
        {
            // The main-package test compares the channel number with the integer value of the
            // ESP_YingyongBao enum member itself. Changing that member's value would change which
            // channel counts as the main package.
            int nChannelID = Version.Instance.GetLantaVexChannel();

            if (nChannelID == (int)ePF)
            {
                strPF = "应用宝主包";
            }
            else
            {
                // The sub-package suffix is the channel minus 2000. Channel 2005 gives "…5", and a
                // channel below 2000 yields a negative suffix, for example 1997 gives "…-3".
                var nDF = nChannelID - 2000;
                strPF = "应用宝分包" + nDF;
            }
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_LantaVex)
        {
            // Here each iOS platform gets its own label, while GetSDKPlatformCallBackUrl gives all
            // seven of them one shared identifier.
            strPF = "苹果正版";
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_dxt_iOS)
        {
            strPF = "斗西天";
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS)
        {
            strPF = "伏魔西游传";
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_qtzj_iOS)
        {
            strPF = "齐天战记";
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS)
        {
            strPF = "大圣之怒-王者归来";
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_ddz_iOS)
        {
            strPF = "大斗战";
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_jztg_iOS)
        {
            strPF = "决战天宫";
        }
        //---------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_SJoy)
        {
            // Only this block and the ESP_LJ block consult a sub-channel. If the returned
            // sub-channel matches none of the branches below, strPF stays "Debug".
            ENUM_SDK_PLATFORM channeID = SJoySDKChannelSys.GetSJoyChannelID();
            if (channeID == ENUM_SDK_PLATFORM.ESP_SJoy)
            {
                int nSJoy = SJoySDKChannelSys.GetSJoyChannelUwid();
                // Uwid 359 marks the base package. Any other uwid uses uwid minus 359 as the
                // sub-package number, so 361 gives 2 and a uwid below 359 gives a negative number.
                if (nSJoy == 359)
                {
                    strPF = "星趣-融合SDK";
                }
                else
                {
                    var nDF = nSJoy - 359;
                    strPF = "星趣官网分包" + nDF;
                }
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_qihoo360)
            {
                strPF = "星趣-360";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_UC)
            {
                strPF = "星趣-uc";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_MI)
            {
                strPF = "星趣-小米";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_BD)
            {
                strPF = "星趣-百度";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_YingyongBao)
            {
                strPF = "星趣-应用宝";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_huawei)
            {
                strPF = "星趣-华为";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_vivo)
            {
                strPF = "星趣-vivo";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_OPPO)
            {
                strPF = "星趣-OPPO";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_lenovo)
            {
                strPF = "星趣-联想";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_jinli)
            {
                strPF = "星趣-金立";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_coolpad)
            {
                strPF = "星趣-酷派";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_meizu)
            {
                strPF = "星趣-魅族";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_anzhi)
            {
                strPF = "星趣-安智";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_mzw)
            {
                strPF = "星趣-拇指玩";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_sogou)
            {
                strPF = "星趣-搜狗";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_wdj)
            {
                strPF = "星趣-豌豆荚";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_xinlang)
            {
                strPF = "星趣-新浪";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_JRTT)
            {
                strPF = "星趣-今日头条";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_yyh)
            {
                strPF = "星趣-应用汇";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_pps)
            {
                strPF = "星趣-pps";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_pptv)
            {
                strPF = "星趣-pptv";
            }
        }
        //---------------------------------------------------
        //棱镜
        else if (ePF == ENUM_SDK_PLATFORM.ESP_LJ)
        {
            // Same pattern for ESP_LJ: the sub-channel label selects the name, and an unlisted
            // label leaves "Debug".
            ENUM_SDK_PLATFORM channeID = LJSDKChannelSys.GetLJSDKChannelLabel();
            if (channeID == ENUM_SDK_PLATFORM.ESP_baofeng)
            {
                strPF = "暴风";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_boyakenuo)
            {
                strPF = "博雅科诺";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_kuwo)
            {
                strPF = "酷我";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_zhuoyi)
            {
                strPF = "卓易";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_37)
            {
                strPF = "37玩";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_shoumeng)
            {
                strPF = "手盟";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_kaopuzhushou)
            {
                strPF = "靠谱助手-棱镜";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_leshiTV)
            {
                strPF = "棱镜-乐视";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_ccplay)
            {
                strPF = "虫虫助手";
            }
            else if (channeID == ENUM_SDK_PLATFORM.ESP_yygame)
            {
                strPF = "yygame";
            }
        }
        // UC九游（安卓
        else if (ePF == ENUM_SDK_PLATFORM.ESP_UC)
        {
            strPF = "UC九游";
        }
        // OPPO（安卓
        else if (ePF == ENUM_SDK_PLATFORM.ESP_OPPO)
        {
            strPF = "OPPO";
        }
        // baidu（安卓
        else if (ePF == ENUM_SDK_PLATFORM.ESP_BD)
        {
            strPF = "百度";
        }        
        //IPAY唯一
        else if (ePF == ENUM_SDK_PLATFORM.ESP_IPAY)
        {
            // Same main/sub-package rule as ESP_YingyongBao. A channel equal to the enum member's
            // integer value is the main package; otherwise the suffix is the channel minus 2000,
            // so 2012 gives "…12".
            int nChannelID = Version.Instance.GetLantaVexChannel();

            if (nChannelID == (int)ePF)
            {
                strPF = "官网主包";
            }
            else
            {
                var nDF = nChannelID - 2000;
                strPF = "官网分包" + nDF;
            }
        }
        //靠谱助手 注意规避已正式上线包名
        else if (ePF == ENUM_SDK_PLATFORM.ESP_kaopu)
        {
            // Channels 2079 to 2088 map to numbered labels 6 through 15, so 2079 gives 6 and 2088
            // gives 15, each being the channel minus 2073. Channel 10036 and any other channel get
            // the same default label.
            switch (Version.Instance.GetLantaVexChannel())
            {
                case 2079:
                    strPF = "备用包6";
                    break;
                case 2080:
                    strPF = "备用包7";
                    break;
                case 2081:
                    strPF = "备用包8";
                    break;
                case 2082:
                    strPF = "备用包9";
                    break;
                case 2083:
                    strPF = "备用包10";
                    break;
                case 2084:
                    strPF = "备用包11";
                    break;
                case 2085:
                    strPF = "备用包12";
                    break;
                case 2086:
                    strPF = "备用包13";
                    break;
                case 2087:
                    strPF = "备用包14";
                    break;
                case 2088:
                    strPF = "备用包15";
                    break;
                case 10036:
                    strPF = "靠谱助手";
                    break;

                default:
                    strPF = "靠谱助手";
                    break;
            }
        }
        //KaoPuPC
        else if (ePF == ENUM_SDK_PLATFORM.ESP_kaopuPC)
        {
            strPF = "靠谱PC";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MI)
        {
            strPF = "小米";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_vivo)
        {
            strPF = "vivo";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_lenovo)
        {
            strPF = "联想";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_huawei)
        {
            strPF = "华为";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_sogou)
        {
            strPF = "搜狗";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_qihoo360)
        {
            strPF = "360";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_jinli)
        {
            strPF = "金立";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_mzw)
        {
            strPF = "拇指玩";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_yyh)
        {
            strPF = "应用汇";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_pps)
        {
            strPF = "PPS";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_htc)
        {
            strPF = "HTC";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_kugou)
        {
            strPF = "酷狗";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_coolpad)
        {
            strPF = "酷派";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_m4399)
        {
            strPF = "4399";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_youku)
        {
            strPF = "优酷";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_wdj)
        {
            strPF = "豌豆荚";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_anzhi)
        {
            strPF = "安智";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_meizu)
        {
            strPF = "魅族";
        }        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_dangle)
        {
            strPF = "当乐";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_dianxin)
        {
            strPF = "电信";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_xinlang)
        {
            strPF = "新浪";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_pptv)
        {
            strPF = "PPTV";
        }  
        //-苹果HD(马)-加入DataEye统计
        else if (ePF == ENUM_SDK_PLATFORM.ESP_LantaVexHD)
        {
            strPF = "苹果HD";
        }
        //P1767(IOS)新马
        else if (ePF == ENUM_SDK_PLATFORM.ESP_p1767ios)
        {
            strPF = "p1767_ios";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS)
        {
            strPF = "p1767_新马_ios";
        }
        //和中国版连接的第三方的包
        else if (ePF == ENUM_SDK_PLATFORM.ESP_p1767)
        {
            // The ESP_p1767 family, the VTC builds and the Korean builds have names here but no
            // branch in GetSDKPlatformCallBackUrl, so that method returns "" for them.
            strPF = "一起玩吧(google play版本)";
        }

        //p1767mm 这是给安卓对应渠道号加版本号用的
        else if (ePF == ENUM_SDK_PLATFORM.ESP_p1767_mc)
        {
            strPF = "一起玩吧(第三方版本)";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android)
        {
            strPF = "一起玩吧(新马版本)";
        }
        //越南VTC安卓版本
        else if (ePF == ENUM_SDK_PLATFORM.ESP_VTC_android)
        {
            strPF = "VTC_Android";
        }
        //越南VTC苹果版
        else if (ePF == ENUM_SDK_PLATFORM.ESP_VTC_ios)
        {
            strPF = "VTC_iOS";
        }
        //韩国Google版
        else if (ePF == ENUM_SDK_PLATFORM.ESP_Korean_Google)
        {
            strPF = "Korean_Google";
        }
        //韩国Naver版
        else if (ePF == ENUM_SDK_PLATFORM.ESP_Korean_Naver)
        {
            strPF = "Korean_Naver";
        }
        //韩国Tstore版
        else if (ePF == ENUM_SDK_PLATFORM.ESP_Korean_Tstore)
        {
            strPF = "Korean_Tstore";
        }
        //韩国iOS版
        else if (ePF == ENUM_SDK_PLATFORM.ESP_Korean_ios)
        {
            strPF = "Korean_ios";
        }
        //韩国老虎(Google)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_Korean_Google)
        {
            strPF = "韩国老虎(Google)";
        }
        //韩国老虎(Naver)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_Korean_Google)
        {
            strPF = "韩国老虎(Naver)";
        }
        //韩国老虎(Tstore)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_Korean_Google)
        {
            strPF = "韩国老虎(Tstore)";
        }
        //半月传(应用宝)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MSDK_byz)
        {
            strPF = "半月传(应用宝)";
        }
        //霸业无双(应用宝)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MSDK_bayws)
        {
            strPF = "霸业无双(应用宝)";
        }
        //半月斩(应用宝)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan)
        {
            strPF = "半月斩(应用宝)";
        }
        //刀锋之刃(应用宝)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr)
        {
            strPF = "刀锋之刃(应用宝)";
        }
        //半月无双(应用宝)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MSDK_banyws)
        {
            strPF = "半月无双(应用宝)";
        }
        //小鸡手柄
        else if (ePF == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing)
        {
            // ESP_XiaoJiShouBing is also one of the platforms CheckLegal in ADTalkingDataSys
            // allows to report.
            strPF = "小鸡手柄";
        }   
        //星趣友盟JRTT
        else if (ePF == ENUM_SDK_PLATFORM.ESP_JRTT)
        {
            strPF = "今日头条";
        }
        //乐视
        else if (ePF == ENUM_SDK_PLATFORM.ESP_leshi)
        {
            strPF = "乐视";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_Quick)
        {
            strPF = "Quick";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_PAPA)
        {
            strPF = "papa";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_GUOPAN)
        {
            strPF = "果盘";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_ShouMeng)
        {
            strPF = "手盟";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_EWan)
        {
            strPF = "益玩";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_TorraRex)
        {
            strPF = "泡椒";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_BeldeVio)
        {
            strPF = "上道";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_MaHua)
        {
            strPF = "麻花_泡椒2";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_Ju8868)
        {
            strPF = "8868";
        }
        
        //三星
        else if (ePF == ENUM_SDK_PLATFORM.ESM_samsung)
        {
            strPF = "三星";
        }
        
        //努比亚
        else if (ePF == ENUM_SDK_PLATFORM.ESM_nubia)
        {
            strPF = "努比亚";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_57k)
        {
            strPF = "57K";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_sy07073)
        {
            strPF = "sy07073";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_TorraRexRH)
        {
            strPF = "泡椒融合";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_YeShen)
        {
            strPF = "夜神";
        }

        // The result is a display label, never null; when nothing matched it is "Debug".
        return strPF;
    }

    /// <summary>
    /// Maps the current platform to a short identifier. Platforms without a branch, such as
    /// ESP_kaopu, ESP_kaopuPC, ESP_XiaoJiShouBing, ESP_Quick and ESP_GUOPAN, get an empty string,
    /// unlike the "Debug" fallback of GetSDKPlatformName.
    /// </summary>
    public static string GetSDKPlatformCallBackUrl()
    {
        string strPF = "";
        // Read once; no channel number or sub-channel is consulted here, so every ESP_SJoy or
        // ESP_LJ build gets one identifier whatever its sub-channel.
        ENUM_SDK_PLATFORM ePF = Version.Instance.GetCurrentSdkPlatform();

        //--------------------------------------------------
        if (ePF == ENUM_SDK_PLATFORM.ESP_YingyongBao)
        {
            // The two app-store MSDK platforms get separate identifiers, ESP_YingyongBao here and
            // ESP_MSDK_DFWS below, even though GetSDKPlatformName can give them the same label.
            strPF = "yyb";
        }
		        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS)
        {
            strPF = "yybWS";
        }
        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_LantaVex
            || ePF == ENUM_SDK_PLATFORM.ESP_ddz_iOS
            || ePF == ENUM_SDK_PLATFORM.ESP_jztg_iOS
            || ePF == ENUM_SDK_PLATFORM.ESP_qtzj_iOS
            || ePF == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS
            || ePF == ENUM_SDK_PLATFORM.ESP_dxt_iOS
            || ePF == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS)
        {
            // Seven iOS platforms share this one identifier, so the value alone cannot tell them
            // apart.
            strPF = "lantavex";
        }
        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_LJ)
        {
            strPF = "lengjing";
        }
        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_UC)
        {
            strPF = "uc";
        }
        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_OPPO)
        {
            strPF = "oppo";
        }
        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_BD)
        {
            strPF = "baidu";
        }
        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_IPAY)
        {
            strPF = "iapppay";
        }
        //--------------------------------------------------
        else if (ePF == ENUM_SDK_PLATFORM.ESP_MI)
        {
            strPF = "xiaomi";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_vivo)
        {
            strPF = "vivo";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_lenovo)
        {
            strPF = "lianxiang";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_huawei)
        {
            strPF = "huawei";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_sogou)
        {
            strPF = "sougou";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_qihoo360)
        {
            strPF = "qihoo";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_jinli)
        {
            strPF = "jinli";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_mzw)
        {
            strPF = "muzhiwan";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_yyh)
        {
            strPF = "yingyonghui";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_pps)
        {
            strPF = "pps";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_htc)
        {
            strPF = "htc";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_kugou)
        {
            strPF = "kugou";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_coolpad)
        {
            strPF = "kupai";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_m4399)
        {
            strPF = "p4399";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_youku)
        {
            strPF = "youku";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_wdj)
        {
            strPF = "wandoujia";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_anzhi)
        {
            strPF = "anzhi";
        }
        else if (ePF == ENUM_SDK_PLATFORM.ESP_meizu)
        {
            strPF = "meizu";
        }
        //-苹果HD(马)-
        else if (ePF == ENUM_SDK_PLATFORM.ESP_LantaVexHD)
        {
            strPF = "lantavexhd";
        }
        //-星趣SDK标识-
        else if (ePF == ENUM_SDK_PLATFORM.ESP_SJoy)
        {
            strPF = "SJoy";
        }
        //今日头条
        else if (ePF == ENUM_SDK_PLATFORM.ESP_JRTT)
        {
            strPF = "JinRiTouTiao";
        }
        //乐视
        else if (ePF == ENUM_SDK_PLATFORM.ESP_leshi)
        {
            strPF = "LeTV";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_PAPA)
        {
            strPF = "papa91";
        }
        
         //手盟(安卓)
        else if (ePF == ENUM_SDK_PLATFORM.ESP_shoumeng)
        {
            // Two enum members that differ only in case, ESP_shoumeng and ESP_ShouMeng, both map
            // to the same identifier.
            strPF = "shoumeng";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_ShouMeng)
        {
            strPF = "shoumeng";
        }
        
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_EWan)
        {
            strPF = "ewan";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_TorraRex)
        {
            strPF = "torrarex";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_BeldeVio)
        {
            strPF = "beldevio";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_MaHua)
        {
            strPF = "mahua";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_57k)
        {
            strPF = "57K";
        }

        else if (ePF == ENUM_SDK_PLATFORM.ESP_sy07073)
        {
            strPF = "sy07073";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_TorraRexRH)
        {
            // The fused build ESP_TorraRexRH gets its own identifier, separate from ESP_TorraRex.
            strPF = "torrarexRH";
        }
        
        else if (ePF == ENUM_SDK_PLATFORM.ESP_YeShen)
        {
            strPF = "yeshen";
        }
        
        // Never null; the empty string is returned when no branch matched.
        return strPF;
    }

    //点击进入事件
    private static string[] m_strClickName = new string[]
    {
        "副本进入率", "武器进入率", "强化进入率", "技能进入率", "副将进入率", "竞技场进入率", "南征北战进入率", "救美进入率",
        "宝石进入率", "过关斩将进入率", "抢夺进入率", "圣兽进入率", "阵法进入率", "组队副本进入率", "车轮战进入率", "世界boss进入率",
        "快速升级系统", "获取符文", "升级符文", "装备符文", "合成符文", "一键钓鱼", "押镖", "抢镖次数",
        "跨服战场金币复活次数", "跨服战场钻石复活次数", "易容次数", "天梯竞技场开启场次", "天梯竞技场进入次数", "膜拜次数", "砸蛋次数", "精炼坐骑装备",
        "精炼到橙色品质属性", "觉醒坐骑装备", "收听主播频道", "收听帮派频道", "收听国家频道", "国家频道上麦", "使用小地图", "帮派采集",
        "进行魂匣抽奖", "一键橙车", "周跑环", "边境放火", "情报套取", "敌国刺探", "盗取经书", "王城押镖",
        "玩家回归分享", "双枪解锁", "配饰工坊", "服饰工坊", "武器工坊"
    };

    //参与事件
    public static string[] m_strClickjoin = new string[]
    {
        "副本参与率", "武器参与率", "强化参与率", "技能参与率", "副将参与率", "竞技场参与率", "南征北战参与率", "救美参与率",
        "宝石参与率", "过关斩将参与率", "抢夺参与率", "圣兽参与率", "阵法参与率", "组队副本参与率", "车轮战参与率", "世界boss参与率",
        "切磋参与率", "副将注灵和觉醒参与率", "跨服战场参与率", "组队参与率", "九转云霄（简单）", "九转云霄（普通）", "九转云霄（困难）", "九转云霄（修罗）",
        "实时组队副本"
    };

    //通天塔
    public static string[] m_strTTTDataEye = new string[]
    {
        "通天塔buff1", "通天塔buff2", "通天塔buff3", "通天塔购买buff的次数", "通天塔复活次数", "通天塔购买重置次数"
    };

    //玩家标签
    public static string[] m_strPTDataEye = new string[] { "总用户", "活跃用户", "付费用户" };

    //量化标签
    public static string[] m_strTDataEye = new string[] { "副将A", "副将B" };

    //游戏前各种点击事件
    public static string[] m_strDataEyeBeforeEvent = new string[]
    {
        "点击游戏icon", "新手关卡Loading", "新手关卡移动指示", "新手关卡攻击指示", "新手关卡技能1", "新手关卡闪避", "新手关卡技能2", "新手关卡切换武器",
        "新手关卡大招指示", "新手关卡结束", "注册账号", "玩家点击游戏登录按钮", "玩家点击开始游戏按钮", "创建角色", "游戏主城loading"
    };

    //周签到
    public static string[] m_strDataEyeWeekCheckIn = new string[]
    {
        "周一签到", "周二奖励", "周三奖励", "周四奖励", "周五奖励", "周六奖励", "周日奖励"
    };
}
