/*
 * Holds the client's global settings as static fields. Built-in defaults are replaced in two ways:
 * InitConstants copies one per-edition table chosen by the SDK platform, and values are read from
 * the ResClientImportValueList JSON table. InitValueDic loads that table once into an ID-to-string
 * dictionary, choosing between the bundled and the persistent copy by their ID-4 version entries.
 * The SetValue overloads then write each non-empty entry into its field. InitVersion applies only
 * the two version keys, while InitValue applies keys 1 to 33 once; both share the one-time load.
 * The download URL properties add a platform folder, and for DOWNLOAD_URL the package version, to
 * bases that the table can replace.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LitJson;

/// <summary>
/// Every member is static, so all readers share the values written by InitConstants, InitVersion
/// and InitValue.
/// </summary>
public class Constants
{
    /// <summary>
    /// Edition table selected in InitConstants for the ESP_MIRALIO platforms; only the fields
    /// copied there take effect.
    /// </summary>
    protected class Constantsvi
    {
        public static bool RELEASE = false;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public const string APP_VERSION = "1.2.0";                       // 更新将最后一位加1
        public const string RESS_VERSION = "1.2.0";                       // 更新将最后一位加1
        public static string DATAEYE_ID = "<DATAEYE_APP_ID_VI>";        //sdk id,更新了游戏id
        public static string UPDATE_URL = "http://cdn-vi.example/Update/Release/";

        public const string RELEASE_NOTICE_URL = "http://cdn-vi.example/";
        public static string SVR_DOMAIN_NAME = "login-vi.example";    //新服使用域名
        public static string SVR_IP = "203.0.113.10";                    //新服ip
        /// <summary>
        /// InitConstants copies PRE_SVR_IP into PRE_ANDROID_SVR_IP; no iOS field is written from
        /// it.
        /// </summary>
        public const string PRE_SVR_IP = "203.0.113.11";
    };

    /// <summary>
    /// InitConstants copies this table for the six ESP_p1767 platforms, including the XinMa and iOS
    /// variants. The small-TW flag is not in this table; InitConstants sets it afterwards.
    /// </summary>
    protected class Constantstw
    {
        public static bool RELEASE = true;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public const string APP_VERSION = "1.2.0";                       // 更新将最后一位加1
        public const string RESS_VERSION = "1.2.0";                       // 更新将最后一位加1
        public static string DATAEYE_ID = "<DATAEYE_APP_ID_TW>";        //sdk id,更新了游戏id
        public static string UPDATE_URL = "http://cdn-tw.example/Update/Release/";

        public const string RELEASE_NOTICE_URL = "http://cdn-tw.example/";
        public static string SVR_DOMAIN_NAME = "login-tw.example";    //新服使用域名
        public static string SVR_IP = "203.0.113.20";                    //新服ip
        public const string PRE_SVR_IP = "203.0.113.11";
    };
    /// <summary>
    /// InitConstants copies this table for the four ESP_Korean_* platforms, taking the same fields
    /// as from the other two tables it reads.
    /// </summary>
    protected class Constantskr
    {
        public static bool RELEASE = true;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public const string APP_VERSION = "1.2.0";                       // 更新将最后一位加1
        public const string RESS_VERSION = "1.2.0";                       // 更新将最后一位加1
        public static string DATAEYE_ID = "<DATAEYE_APP_ID_KR>";        //sdk id,更新了游戏id
        public static string UPDATE_URL = "http://cdn-vi.example/Update/Release/";

        public const string RELEASE_NOTICE_URL = "http://cdn-vi.example/";
        public static string SVR_DOMAIN_NAME = "203.0.113.11";    //新服使用域名
        public static string SVR_IP = "203.0.113.11";                    //新服ip
        public const string PRE_SVR_IP = "203.0.113.11";                    //新服ip


    };

    protected class Constantzn
    {
        public static bool RELEASE = false;
        public const bool WITH_RELEASE_EXP = true;
        public const bool USE_PRE_VERSION_2 = false;
        public const string APP_VERSION = "1.3.0";                       // 更新将最后一位加1
        public const string RESS_VERSION = "1.3.0";                       // 更新将最后一位加1
        public static string DATAEYE_ID = "<DATAEYE_APP_ID_ZN>";        //sdk id,更新了游戏id
        public static string UPDATE_URL = "http://update.example/Update/Release/";
        public static string UPDATE_CONFIG_FILE = "vu_config.json";          //版本文件
        public const string RELEASE_NOTICE_URL = "http://update.example/";
        public static string NOTICE_URL = "http://update.example/";
        public static string SVR_DOMAIN_NAME = "login.example";    //新服使用域名
        public static string SVR_IP = "203.0.113.30";                    //新服ip
    };

    public const string NATIVE_IMPORT = "XGame2";
    public const string LZ4_IMPORT = "lz4";

    // 越南，台湾，韩国   sdk平台接入后，都要改为下面
    public static string ORGIN_LANGUAGE_FONT = "ARIALN";

    public const string CB_APPID = "";
    public const string CB_APP_TOKEN = "";

    /// <summary>
    /// m_hasInit guards the one-time table load in InitValueDic, and m_hasInitValue guards
    /// InitValue. Because they are separate, InitVersion can load the table early and InitValue can
    /// still make its full pass later.
    /// </summary>
    static bool m_hasInit = false;
    static bool m_hasInitValue = false;
    /// <summary>
    /// InitConstants and InitValue write overlapping fields: RELEASE, the versions, DATAEYE_ID, the
    /// update and notice URLs, and the server addresses. Whichever runs later decides these values.
    /// </summary>
    public static bool RELEASE = false;
    public static bool WITH_RELEASE_EXP = true;
    public static bool USE_PRE_VERSION_2 = false;
    public static string APP_VERSION = "2.0.0";                       // 更新将最后一位加1
    public static string RESS_VERSION = "2.0.0";                       // 更新将最后一位加1
    public static string DATAEYE_ID = "<DATAEYE_APP_ID>";        //sdk id,更新了游戏id
    public static string SERVICE_KEY = "<SERVICE_KEY>";

    public static string UPDATE_URL = "http://update.example/cgg/Update/Release/wrong" ;
    public static string CDN_UPDATE_URL = "";

    public static string UPDATE_CONFIG_FILE = "vu_config.json";          //版本文件
    public static string RELEASE_NOTICE_URL = "";
    /// <summary>
    /// Static fields are initialised in textual order, so NOTICE_URL takes RELEASE_NOTICE_URL's
    /// starting value once. Later changes to RELEASE_NOTICE_URL reach NOTICE_URL only when it is
    /// assigned again, as each InitConstants branch does.
    /// </summary>
    public static string NOTICE_URL = RELEASE_NOTICE_URL;

    public static string SVR_DOMAIN_NAME = "203.0.113.40";    //新服使用域名
    public static string SVR_IP = "203.0.113.40";                    //新服ip

    public static string PRE_IOS_SVR_DOMAIN = "203.0.113.41";    //pre ios
    public static string PRE_IOS_SVR_IP = "203.0.113.41";                    //pre ios
    public static string PRE_ANDROID_SVR_DOMAIN = "203.0.113.42";    //pre android
    public static string PRE_ANDROID_SVR_IP = "203.0.113.42";                    //pre android

    public static string Exp_SVR_DOMAIN = "203.0.113.43";    
    public static string Exp_SVR_IP = "203.0.113.43";                    

    public static string BUGLY_APPID = "<BUGLY_APP_ID>";
    public static string BUGLY_APPID_ANDROID = "<BUGLY_APP_ID_ANDROID>";
    public static bool SHOW_ALL_SVR = false;
    public static bool M_IS_IOS_PRE = true;
    public static int MEM_TIME = 600;
    public static int MEM_FREE = -1;

    public static int MEM_FREE_TIME = 60;

    public static string CDN_KEY = "<CDN_KEY>";
    public static string CDNDOWNLOAD_Path = "http://download.example";
    /// <summary>
    /// Built on every read. iPhone players get _CDNDOWNLOAD_URL + "ios/"; Android and every other
    /// platform, the editor included, get _CDNDOWNLOAD_URL + "android/". Table key 30 can replace
    /// the base, so a read before InitValue may use the built-in default.
    /// </summary>
    public static string CDNDOWNLOAD_URL
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return _CDNDOWNLOAD_URL + "android/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return _CDNDOWNLOAD_URL + "ios/";
            }
            else
            {
                return _CDNDOWNLOAD_URL + "android/";
            }
        }
    }

    /// <summary>
    /// Base for CDNDOWNLOAD_URL. Key 30 in InitValue overwrites it.
    /// </summary>
    private static string _CDNDOWNLOAD_URL = "/cgg/download/test/";
    public static string ASSETPACKAGE_NAME = "AssetPackage";


    /// <summary>
    /// Builds base + platform folder + package version + "/". For example, on iOS with package
    /// version V the result is _DOWNLOAD_URL + "ios/" + V + "/". Version.Instance is queried on
    /// each read, and key 28 can replace the base.
    /// </summary>
    public static string DOWNLOAD_URL
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return _DOWNLOAD_URL + "android/" + Version.Instance.GetVersion(VersionType.PackageVersion) + "/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return _DOWNLOAD_URL + "ios/" + Version.Instance.GetVersion(VersionType.PackageVersion) + "/";
            }
            else
            {
                return _DOWNLOAD_URL + "android/" + Version.Instance.GetVersion(VersionType.PackageVersion) + "/";
            }
        }
    }


    public static string _DOWNLOAD_URL = "http://update.example/cgg/Update/DownLoad/test/";
    public static string DOWNLOAD_CONFIG_FILE = "download_config.json";          //下载资源包列表文件路径

    /// <summary>
    /// Each field from SCREEN_HEIGHT to CDN_DOWNLOAD_TESTNUM is a default that InitValue may
    /// replace from one of the keys between 19 and 32.
    /// </summary>
    public static float SCREEN_HEIGHT = 640f;
    public static float TIME_RATIO = 0.001f;
    public static float VALUE_RATIO = 0.001f;
    public static int BOSS_MIN_QUALITY = 5;
    public static int GUILD_BOSS_MIN_QUALITY = 20;
    public static bool WITH_TEST = false;
    public static bool FORCE_LOAD_AB = false;
    public static bool RUN_WITH_EN_LUA = false;
    public static bool FORCE_DEBUG_PLATFORM = false;
    public static string CDN_DOWNLOAD_TESTNUM = "0";

    /// <summary>
    /// The DISABLE_* switches are compile-time consts, so neither the table nor InitConstants can
    /// change them. Consts are copied into the code that reads them, so changing one requires
    /// rebuilding every assembly that uses it.
    /// </summary>
    public const bool DISABLE_CHARGE_BTN = false; //客户端隐藏充值相关按钮
    public const bool DISABLE_VIPPACK_BTN = false; //客户端隐藏vip大礼包
    public const bool DISABLE_SEVEN_GIFT_BTN = false; //七日礼包
    public const bool DISABLE_GIFT_BTN = false;   //客户端隐藏直购礼包按钮
    public const bool DISABLE_LIMIT_ACTIVITY_BTN = true; //临时升级

    public const bool DISABLE_ACTIVITY_BTN = true; //活动

    public const bool DISABLE_CHALLENGE_BTN = false; //客户端隐藏挑战任务按钮
    public const bool DISABLE_PVP_BTN = false; //客户端隐藏竞技场按钮
    public const bool DISABLE_AWARD_BTN = false; //奖励活动
    public const bool DISABLE_SKILL_BTN = false; //客户端隐藏技能按钮
    public const bool DISABLE_MAIL_BTN = false; //邮件按钮
    public const bool DISABLE_STRONGER_BTN = false; //变强按钮
    public const bool DISABLE_TASK_BTN = false; //隐藏任务按钮
    public const bool DISABLE_BUY_MONEY_BTN = false; //隐藏一键购买金币按钮
    public const bool DISABLE_BUY_DIAMOND_BTN = false; //隐藏一键购买钻石按钮
    public const bool DISABLE_BUY_POWER_BTN = false;   //隐藏购买体力按钮
    public const bool DISABLE_FUBEN_WINDOW = false;    //隐藏副本窗体
    public const bool DISABLE_CREATE_CHARACTER = false;    //隐藏创建角色窗体
    public const bool DISABLE_LVUP_WINDOW = false; //升级窗口
    public const bool DISABLE_NEW_ITEM_WINDOW = false;     //新物品获取窗口
    public const bool DISABLE_NEW_SKILL_WINDOW = false;     //新技能获取窗口
    public const bool DISABLE_NEW_SYS_WINDOW = false;   //新系统解锁窗口
    public const bool DISABLE_CALL_CARD_BTN = false;    //隐藏召唤按钮
    public const bool DISABLE_MENUBTN_CARD = false; //隐藏系统里的卡牌按钮
    public const bool DISABLE_FUBEN_STAR_BTN = false;//隐藏副本扫荡宝箱
    public const bool DISABLE_RTPVP_BTN = true;//隐藏多人竞技按钮
    public const bool DISABLE_CLICK_HEAD_ICON = true;//隐藏点击头像上的icon
    public const bool DISABLE_BUTTON_HEAD_CHANGENAME = false;//隐藏角色界面里改名的按钮
    public const bool DISABLE_BUTTON_HEAD_VIP = false;//隐藏角色界面里vip的按钮
    public const bool DISABLE_SYS_CLOTH = false;//隐藏时装系统
    public const bool DISABLE_SYS_WING = false;
    public const bool DISABLE_DROP = false;
    public const bool DISABLE_TEAM_FUBEN_BTN = false; //组队副本
    public const bool DISABLE_GM = false;
    public const bool DISABLE_WATCH_WINDOW = false; //查看其他玩家信息界面
    public const bool DISABLE_BOTTOM_ROW_BUTTONS = false; //浴室界面 底部行按钮
    public const bool DISABLE_WORSHIP = false;     //段位膜拜
    public const bool DISABLE_CREATEPLAYER1 = false; //隐藏源静装
    public const bool DISABLE_CREATEPLAYER2 = false; //隐藏元QQ装
    public const bool DISABLE_CREATEPLAYER3 = false; //隐藏元灵装
    public const bool DISABLE_CREATEPLAYER4 = false; //隐藏元魔装
    public const bool DISABLE_TipUnlockUIWindow = false; //隐藏系统解锁窗口
    public const bool DISABLE_PROEFFESION_SKILL = false; //职业技能
    public const bool DISABLE_STORE = false; //店铺
    public const bool DISABLE_LONGGONG = false;  //龙宫
    public const bool DISABLE_NEWGUILD = false;   //新公会
    public const bool DISABLE_STRONG = true;    //强化
    public const bool DISABLE_HELPBUTTON = false;//帮助按钮
    public const bool DISABLE_CHAT = false;//聊天窗口
    public const bool DISABLE_SETTING = false;//设置窗口
    public const bool DISABLE_RONGYU_SHOP = true;  //隐藏荣誉积分的商店
    public const bool DISABLE_TIANTI_SHOP = true;  //隐藏天梯积分的商店
    public const bool DISABLE_YABIAO_SHOP = false;  //镖局商店
    public const bool DISABLE_BANGPAI_SHOP = true;  //隐藏帮派积分的商店
    public const bool DISABLE_JIFEN_SHOP = false;  //通用积分商店
    public const bool DISABLE_EXPEDTION_SHOP = true; //远征商店
    public const bool DISABLE_AREA_SHOP = true; //区域争霸
    //缘宇界面功能隔离
    public const bool DISABLE_HERO_BAG = false; //隐藏背包按钮
    public const bool DISABLE_FISHING = false; //隐藏钓鱼按钮
    public const bool DISABLE_SENDFLOWER = false; //鲜花赠送，公会主页面
    public const bool DISABLE_YIRONG = true; //机甲系统
    public const bool DISABLE_RANK_WINDOW_BUTTONS = false; //排行窗口按钮
    public const bool DISABLE_FIRST_CHARGE = false; //首冲界面过滤奖励

    public const bool DISABLE_NEXT_BTN = true;  //下一步按钮
    //闯关战斗结算的挑战下一关;临时状态下先隐藏，在gameplay的IsHerotiral()包装一层，true为隐藏

    public const bool DISABLE_ZUDUI_FUBEN_BTN = false;  //组队副本
    public const bool DISABLE_VIP_CHARGE = false;  //VIP按钮
    public const bool DISABLE_VIP_PACK = true;  // VIP礼包
    public const bool DISABLE_WATCH_OTHER = false;  // 查看其他玩家详细信息

    public const bool DISABLE_CUTSCENE_SKIP = true;  //过场动画可持续播放
    public const bool LOADING_BG_FROM_NET = true;  //读取load/bg.bundle内的图片
    public const float PLAYER_LOD = 0.28f; //玩家高质量距离
    public const float DOF_DEVICE_MEMORY_MIN = 1200f; //启动dof的最低内存要求
    public const float SHADOW_DEVICE_MEMORY_MIN = 700f; //动态阴影最低内存要求

    public const bool DISABLE_EQUIP_SHENGPIN = false; //神品鉴定功能开关
    public const bool DISABLE_EQUIP_INHERIT = false; //装备重铸功能开关
    public const bool DISABLE_RTVOICEC_CHAT = false;


    /// <summary>
    /// Copies one edition table into the live fields, chosen by the SDK platform that Version
    /// reports; platforms outside the three groups keep their current values. M_IS_SAMLL_TW is
    /// cleared in the first group, set for the two p1767 iOS platforms by the check at the end, and
    /// otherwise left as it was.
    /// </summary>
    public static void InitConstants()
    {
        ENUM_SDK_PLATFORM sdkPlatform = Version.Instance.GetCurrentSdkPlatform();
        Debug.LogError("本程序为-" + sdkPlatform);
        if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_android || sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
        {
            RELEASE = Constants.Constantsvi.RELEASE;
            APP_VERSION = Constants.Constantsvi.APP_VERSION;//"1.2.0";
            RESS_VERSION = Constants.Constantsvi.RESS_VERSION;//"1.2.0";
            DATAEYE_ID = Constants.Constantsvi.DATAEYE_ID;
            UPDATE_URL = Constants.Constantsvi.UPDATE_URL;
            RELEASE_NOTICE_URL = Constants.Constantsvi.RELEASE_NOTICE_URL;
            NOTICE_URL = RELEASE_NOTICE_URL;
            SVR_DOMAIN_NAME = Constants.Constantsvi.SVR_DOMAIN_NAME;
            SVR_IP = Constants.Constantsvi.SVR_IP;
            PRE_ANDROID_SVR_IP = Constants.Constantsvi.PRE_SVR_IP;
            M_IS_SAMLL_TW = false;
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767 ||
            sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_mc ||
            sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_gp2 ||
            sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767ios||
            sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android||
            sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS)
        {
            RELEASE = Constants.Constantstw.RELEASE;
            APP_VERSION = Constants.Constantstw.APP_VERSION;//"1.2.0";
            RESS_VERSION = Constants.Constantstw.RESS_VERSION;//"1.2.0";
            DATAEYE_ID = Constants.Constantstw.DATAEYE_ID;
            UPDATE_URL = Constants.Constantstw.UPDATE_URL;
            RELEASE_NOTICE_URL = Constants.Constantstw.RELEASE_NOTICE_URL;
            NOTICE_URL = RELEASE_NOTICE_URL;
            SVR_DOMAIN_NAME = Constants.Constantstw.SVR_DOMAIN_NAME;
            SVR_IP = Constants.Constantstw.SVR_IP;
            PRE_ANDROID_SVR_IP = Constants.Constantstw.PRE_SVR_IP;
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Google ||
         sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Naver ||
         sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Tstore ||
         sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_ios)
        {
            RELEASE = Constants.Constantskr.RELEASE;
            APP_VERSION = Constants.Constantskr.APP_VERSION;//"1.2.0";
            RESS_VERSION = Constants.Constantskr.RESS_VERSION;//"1.2.0";
            DATAEYE_ID = Constants.Constantskr.DATAEYE_ID;
            UPDATE_URL = Constants.Constantskr.UPDATE_URL;
            RELEASE_NOTICE_URL = Constants.Constantskr.RELEASE_NOTICE_URL;
            NOTICE_URL = RELEASE_NOTICE_URL;
            SVR_DOMAIN_NAME = Constants.Constantskr.SVR_DOMAIN_NAME;
            SVR_IP = Constants.Constantskr.SVR_IP;
            PRE_ANDROID_SVR_IP = Constants.Constantskr.PRE_SVR_IP;
        }

        // This check runs after the branch selection, so for ESP_p1767ios and ESP_p1767_XinMa_iOS
        // the flag ends up true. The platform is queried again here rather than taken from
        // sdkPlatform.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS)
        {
            M_IS_SAMLL_TW = true;
        }

    }

    /// <summary>
    /// Leaves ob unchanged when the ID is missing or its string is empty. Otherwise only the exact
    /// string "1" gives true, so "true", "01" or "2" all give false.
    /// </summary>
    private static void SetValue(int ID, ref bool ob)
    {
        if (m_valueDic.ContainsKey(ID) && !string.IsNullOrEmpty(m_valueDic[ID]))
        {
            ob = m_valueDic[ID] == "1";
        }
    }

    /// <summary>
    /// Copies the raw string. An empty table value never overwrites a default, so the table cannot
    /// clear a field to an empty string.
    /// </summary>
    private static void SetValue(int ID, ref string ob)
    {
        if (m_valueDic.ContainsKey(ID) && !string.IsNullOrEmpty(m_valueDic[ID]))
        {

            ob = m_valueDic[ID];
        }
    }

    /// <summary>
    /// float.TryParse writes its out argument even when parsing fails. A value that does not parse
    /// therefore sets the field to 0 instead of keeping the default: "abc" gives 0 and "640" gives
    /// 640. Parsing uses the current culture, so "0.001" can fail where the decimal separator is a
    /// comma.
    /// </summary>
    private static void SetValue(int ID, ref float ob)
    {
        if (m_valueDic.ContainsKey(ID) && !string.IsNullOrEmpty(m_valueDic[ID]))
        {
            float.TryParse(m_valueDic[ID], out ob);
        }
    }

    /// <summary>
    /// Follows the same rule as the float overload: "20" gives 20, while "20.5" or "x" fails and
    /// sets the field to 0.
    /// </summary>
    private static void SetValue(int ID, ref int ob)
    {
        if (m_valueDic.ContainsKey(ID) && !string.IsNullOrEmpty(m_valueDic[ID]))
        {
            int.TryParse(m_valueDic[ID], out ob);
        }
    }

    //第一次使用防止资源获取错误
    public static void InitVersion()
    {
        // Loads the table (only once) and applies just keys 4 and 5, so the version strings are
        // set before the full pass. InitValue later applies keys 4 and 5 again from the same
        // dictionary.
        InitValueDic();
        SetValue(4, ref APP_VERSION);
        SetValue(5, ref RESS_VERSION);
    }

    /// <summary>
    /// Fills m_valueDic at most once per run. The flag is set even when no bytes were read, so a
    /// missing table is not retried and every SetValue keeps its default.
    /// </summary>
    private static void InitValueDic()
    {
        if (m_hasInit)
        {
            return;
        }

        TortaDorTools.StreamPath = Application.streamingAssetsPath;
        byte[] bytes = GetClientImportValueByte();

        if (bytes != null)
        {
            // Expects a top-level object holding a "list" array. Any element that lacks either
            // "ID" or "value" is skipped.
            JsonData node = JsonMapper.ToObject(Encoding.UTF8.GetString(bytes))["list"];

            for (int i = 0; i < node.Count; i++)
            {
                JsonData json = node[i];
                if (TortaDorTools.JsonDataContainsKey(json, "ID") &&
                     TortaDorTools.JsonDataContainsKey(json, "value"))
                {
                    // The first entry for an ID wins and later duplicates are ignored. The (int)
                    // cast requires the ID to be stored as an integer in the JSON.
                    if (!m_valueDic.ContainsKey((int) json["ID"]))
                    {
                        // Values are stored in string form, so all type conversion happens in the
                        // SetValue overloads.
                        m_valueDic.Add((int) json["ID"], json["value"].ToString());

                    }
                }
            }
        }
        m_hasInit = true;
    }

    /// <summary>
    /// Applies each known key to its field once. The IDs are fixed integers, so adding a setting
    /// requires both a table row and a SetValue line using the same ID.
    /// </summary>
    public static void InitValue()
    {
        if (m_hasInitValue)
        {
            return;
        }

        InitValueDic();

        SetValue(1, ref RELEASE);
        SetValue(2, ref WITH_RELEASE_EXP);
        SetValue(3, ref USE_PRE_VERSION_2);

        SetValue(4, ref APP_VERSION);
        SetValue(5, ref RESS_VERSION);
        SetValue(6, ref DATAEYE_ID);
        // Runs after keys 1 and 6. When RELEASE, from key 1 or its earlier value, is false, the
        // table's DATAEYE_ID is replaced by the field's initial string. Moving this check above
        // key 1 would test the old RELEASE instead.
        if (!RELEASE)
            DATAEYE_ID = "<DATAEYE_APP_ID>";

        SetValue(7, ref UPDATE_URL);
        SetValue(8, ref UPDATE_CONFIG_FILE);

        SetValue(9, ref RELEASE_NOTICE_URL);
        // Called after key 9, so any read of RELEASE_NOTICE_URL it makes sees the table value.
        // NOTICE_URL itself is not assigned anywhere in this method.
        Version.Instance.SetNoticeURL();
        SetValue(10, ref SVR_DOMAIN_NAME);
        SetValue(11, ref SVR_IP);
        SetValue(12, ref PRE_IOS_SVR_DOMAIN);
        SetValue(13, ref PRE_IOS_SVR_IP);
        SetValue(14, ref PRE_ANDROID_SVR_DOMAIN);
        SetValue(15, ref PRE_ANDROID_SVR_IP);
        // Key 16 replaces only BUGLY_APPID; BUGLY_APPID_ANDROID has no key.
        SetValue(16, ref BUGLY_APPID);


        SetValue(17, ref SHOW_ALL_SVR);
        SetValue(18, ref M_IS_IOS_PRE);

        SetValue(19, ref SCREEN_HEIGHT);

        SetValue(20, ref TIME_RATIO);
        SetValue(21, ref VALUE_RATIO);

        SetValue(22, ref BOSS_MIN_QUALITY);
        SetValue(23, ref GUILD_BOSS_MIN_QUALITY);

        SetValue(24, ref WITH_TEST);

        SetValue(25, ref FORCE_LOAD_AB);

        // Key 26 is read only while RUN_WITH_EN_LUA is false. The table can therefore turn it on
        // but can never turn off a value that is already true.
        if(!RUN_WITH_EN_LUA)
        SetValue(26, ref RUN_WITH_EN_LUA);

        SetValue(27, ref FORCE_DEBUG_PLATFORM);
        // Keys 28 and 30 replace the bases that DOWNLOAD_URL and CDNDOWNLOAD_URL build on.
        SetValue(28, ref _DOWNLOAD_URL);
        SetValue(29, ref DOWNLOAD_CONFIG_FILE);
        SetValue(30, ref _CDNDOWNLOAD_URL);
        SetValue(31, ref CLEAR_MEMORY_REALTIME);
        SetValue(32, ref CDN_DOWNLOAD_TESTNUM);
        SetValue(33, ref CDN_UPDATE_URL);
        // Set last, so any second call returns at once. InitConstants has no such guard and can
        // still overwrite the shared fields afterwards.
        m_hasInitValue = true;
    }

    /// <summary>
    /// True only when a Version instance exists, it reports pre-publish, and InitConstants has set
    /// M_IS_SAMLL_TW. Before InitConstants runs, the flag keeps its initial false.
    /// </summary>
    public static bool IsSmallTw
    {
        get
        {
            if (Version.Instance == null)
            {
                return false;
            }
            return (Version.Instance.CheckIsPrePublish() && M_IS_SAMLL_TW);
        }
    }

    public static bool SHOW_LOG = false;
    public static string LSHARP_DLL_NAME = "Lua/lSharpCode.bytes";
    public static string LSHARP_PDB_NAME = "Lua/lSharpPdb.bytes";
    public static string LSHARP_NAMESPACE_NAME = "LSharpCode.";

    public static string ENEMY_FX_LAYER = "UI";
    public static string PLAY_FX_LAYER = "Water";
    public static string PLAYER_MOVE_LAYER = "TransparentFX";
    public static string NPC_USE_LAYER = "Item";
    public const float SCROLLVIEWMOMENTUMAMOUNT = 100f;

    public static bool CLEAR_MEMORY_REALTIME = true;

    public static string PLAYER_MOUNT_TAG = "huanjing01";
    public static string MOUNT_TAG = "huanjing02";
    public static string PLAYER_TAG = "Player";
    public static string ENEMY_TAG = "Enemy";
    public static string BOSS_TAG = "Boss";
    public static string COLLDIERBOX_TAG = "ColliderBox";

    /// <summary>
    /// 副本星级条件 (condition ID of a fuben level, CFightInfoSys.CheckById); 5 is ECondition.EC_Combo.
    /// </summary>
    public class FuBenConditions
    {
        public const int FUBEN_HP = 1;
        public const int FUBEN_USEFRIEND = 2;
        public const int FUBEN_NPC_HP = 3;
        public const int FUBEN_GETHIT = 4;
        public const int FUBEN_USETIME = 6;
        public const int FUBEN_GETHITBYTRAP = 7;
        public const int FUBEN_USENOTICE = 8;
        public const int FUBEN_KILLLEVELBOSS = 9;
        public const int FUBEN_ACTIONTRAP = 10;
        public const int FUBEN_USETIMES = 11;
    }

    /// <summary>
    /// 主城准备期 types that are not in CountryPrepareType (Creature.StartCountryPrepare).
    /// </summary>
    public enum CountryPreparePro
    {
        CPT_CAVE = 7,
        CPT_BOSS = 8,
        CPT_BANGJUN = 102,
        CPT_GOLD = 103,
    }

    /// <summary>
    /// Which window asked for an equip change (EquipDescribWindow.InitWindowByEquip source).
    /// </summary>
    public enum EquipUpdateSrouceType
    {
        None = 0,
        CardInfoWindow = 1,
    }

    /// <summary>
    /// Maps each table ID to its raw string value. InitValueDic fills it, only the SetValue
    /// overloads read it, and it is never cleared.
    /// </summary>
    private static Dictionary<int, string> m_valueDic = new Dictionary<int, string>();

    public static float CountryBorderColliderCheckDis = 2f;
    public static float CheckCollierByRayDis = 2f;
    public static bool TEMP_CLOSE = true;
    /// <summary>
    /// Written only by InitConstants and read through IsSmallTw.
    /// </summary>
    private static bool M_IS_SAMLL_TW = false;

    /// <summary>
    /// Returns the entry's "value" as a string, or an empty string when that key is absent.
    /// </summary>
    static private string GetValue(JsonData json)
    {
        if (TortaDorTools.JsonDataContainsKey(json, "value"))
        {
            return json["value"].ToString();
        }
        return "";
    }

    /// <summary>
    /// Scans a list for the first entry whose ID is 4, the key InitValue uses for APP_VERSION, and
    /// returns its value. If there is no such entry, it returns an empty string, which then goes to
    /// Version.GetVersion.
    /// </summary>
    static private string GetVersion(JsonData json)
    {
        for (int i = 0; i < json.Count; i++)
        {
            JsonData data = json[i];
            if (TortaDorTools.JsonDataContainsKey(data, "ID") &&
                (int)data["ID"] == 4)
            {
                return GetValue(data);
            }
        }
        return "";
    }

    /// <summary>
    /// Picks the copy of the import table to use. If no file exists under persistentDataPath/Table,
    /// the bundled copy under streamingAssetsPath/TableData is read and returned directly.
    /// </summary>
    static private byte[] GetClientImportValueByte()
    {
        string path = Application.persistentDataPath + "/Table/" + "ResClientImportValueList.json";
        string path1 = Application.streamingAssetsPath + "/TableData/" + "ResClientImportValueList.json";
        if (!File.Exists(path))
        {
            return TortaDorTools.ReadFile(path1);
        }
        else
        {
            byte[] bytes = TortaDorTools.ReadFile(path1);
            byte[] bytes1 = TortaDorTools.ReadFile(path);
            if (bytes != null && bytes1 != null)
            {
                JsonData node;
                // Both files are parsed before their versions are compared. If either file is not
                // valid JSON, ToObject throws, and nothing here catches the exception.
                node = JsonMapper.ToObject(Encoding.UTF8.GetString(bytes))["list"];
                JsonData node1 = JsonMapper.ToObject(Encoding.UTF8.GetString(bytes1))["list"];

                string res1 = GetVersion(node);
                string res2 = GetVersion(node1);

                // The bundled copy wins only when its version is strictly greater. With equal
                // versions, or a newer persistent copy, the persistent bytes are returned.
                if (Version.GetVersion(res1) > Version.GetVersion(res2))
                {
                    return bytes;
                }
                else
                {
                    return bytes1;
                }
            }
            else
            {
                // If either read gave null, the bundled bytes are returned, and these may
                // themselves be null. In that case InitValueDic leaves the dictionary empty.
                return bytes;
            }
        }
    }
		
}
