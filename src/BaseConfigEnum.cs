/// <summary>
/// 1.接入，平台区分
/// 新建平台请按“ENUM_平台版本_地区_是否网页版”格式命名
/// </summary>
public enum ENUM_SDK_PLATFORM
{
    /// <summary>
    /// Every member has an explicit value, so the integer, not the order of declaration, identifies
    /// a platform. Moving a line changes nothing, but renumbering a member changes what any cast or
    /// comparison with that integer sees. No two members share a value.
    /// </summary>
    ESP_Debug = 10001,
    ESP_YingyongBao = 10002,
    ESP_TianTuo = 10003,
    ESP_LJ = 10004,
    ESP_UC = 10005,
    ESP_OPPO = 10006,
    ESP_BD = 10007,
    ESP_IPAY = 10008,
    ESP_MI = 10009,
    ESP_vivo = 10010,
    ESP_lenovo = 10011,
    ESP_huawei = 10012,
    ESP_sogou = 10013,
    ESP_qihoo360 = 10014,
    ESP_jinli = 10015,
    ESP_mzw = 10016,
    ESP_yyh = 10017,
    ESP_pps = 10018,
    ESP_htc = 10019,
    ESP_kugou = 10020,
    ESP_coolpad = 10021,
    ESP_m4399 = 10022,
    ESP_MSDK_DFWS = 10023,
    ESP_youku = 10024,
    ESP_wdj = 10025,
    ESP_anzhi = 10026,
    ESP_meizu = 10027,
    /// <summary>
    /// 10029 comes before 10028, which is declared further down. Numeric order and declaration
    /// order differ in several places in this enum.
    /// </summary>
    ESP_xinlang = 10029,
    ESP_pptv = 10030,
    ESP_dianxin = 10031,
    ESP_dangle = 10032,
    ESP_baofeng = 10028,
    ESP_kuwo = 10033,

    ESP_zhuoyi = 10034,
    ESP_boyakenuo = 10035,
    ESP_kaopu = 10036,
    ESP_TianTuoHD = 10037,
    ESP_37 = 10038,
    ESP_kaopuzhushou = 10039,
    ESP_shoumeng = 10040,
    ESP_leshiTV = 10041,
    ESP_ccplay = 10042,
    ESP_yygame = 10043,
    ESP_FenBao = 10044,

    /// <summary>
    /// 10045 through 10049 continue straight on from 10044.
    /// </summary>
    ESP_MSDK_byz = 10045,
    ESP_MSDK_bayws = 10046,
    ESP_MSDK_byzhan = 10047,
    ESP_MSDK_dfzr = 10048,
    ESP_MSDK_banyws = 10049,
    //微端_PP助手.
    ESP_p1767ios = 10050,
    ESP_XiaoJiShouBing = 10051,
    ESP_llSDK = 10052,
    ESP_SJoy = 10053,
    //头条
    ESP_JRTT = 10054,
    ESP_leshi = 10055,

    //网页版
    ESP_kaopuPC = 10056,
    //DDZ_iOS 斗地主vn
    ESP_ddz_iOS = 10057,
    ESP_dsznbk_iOS = 10058,

    ESP_Quick = 10059, // Quick平台统一SDK

    //文化版微端
    ESP_PAPA = 10060,

    //国盘版本
    ESP_GUOPAN = 10061,
    ESP_ShouMeng = 10062,

    //EWAN
    ESP_EWan = 10063,
    //iOS
    ESP_TorraRex = 10064,
    ESP_jztg_iOS = 10065,
    //需要类比 ios
    ESP_Ju8868 = 10066,
    /// <summary>
    /// 10070 is declared ahead of 10067 to 10069, so check the whole enum before picking a new
    /// number.
    /// </summary>
    ESP_MaHua = 10070,
    ESP_dxt_iOS = 10067,
    ESP_fmxyz_iOS = 10068,
    ESP_qtzj_iOS = 10069,

    ESP_57k = 10071,
    ESP_sy07073 = 10072,

    /// <summary>
    /// These two use the ESM_ prefix rather than ESP_, so a search on ESP_ will not find them.
    /// </summary>
    ESM_nubia=10073,
    ESM_samsung=10074,

    //日本Android
    ESP_TorraRexRH = 10075,

    //野神
    ESP_YeShen = 10076,

    //定制-iOS
    ESP_TorraRex_iOS = 10077,

    //定制-iOS
    ESP_JalraNix_iOS = 10078,

    //定制(战火纷飞)-iOS
    ESP_TorraRex_iOS_DZSF = 10079,

    //iOS
    ESP_PelteVo_iOS_XYBY = 10080,

    //iOS
    ESP_PelteVo_iOS_DSZS = 10081,

    //iOS
    ESP_LantaVex = 10082,

    //7K7K
    ESP_7K7K_iOS = 10083,
    
    //定制-iOS
    ESP_JalraNix_iOS_DSZMQ = 10084,

    //定制-iOS
    ESP_JalraNix_iOS_WKZ = 10085,

    //iOS HD
    ESP_LantaVexHD = 10086,

    /// <summary>
    /// The 100xx run goes on contiguously from 10086 to 10093. The highest value in it is 10093, so
    /// the next free number there is 10094, since 19999 sits outside the run.
    /// </summary>
    ESP_DUOWEI_llSDK = 10087,
    ESP_Samsung_Android = 10088,
    ESP_HuiGuanWang = 10089,
    ESP_YGK = 10090,
    ESP_Android_Haowan = 10091,
    ESP_Ios_Haowan = 10092,
    ESP_ios_TorraRex_sign_up = 10093,

    //内部平台专用
    ESP_BeldeVio = 19999,

    //上面注释如果新加debug平台，请把debug平台，和019999对调一下次序，mdc有很多项目把这个放到了中间，
    
    //2位运营商 编号从1开始
    
    //1767
    ESP_p1767 = 11001,

    //1767 充话费所用硬编码 mc平台
    ESP_p1767_mc = 11002,

    //1767 MM计费-gp2平台
    ESP_p1767_gp2 = 11003,

    //1767敏欣计费ios平台
    ESP_p1767_XinMa_iOS = 11004,

    //1767敏欣计费android平台
    ESP_p1767_XinMa_Android = 11005,

    //1767 SDK
    ESP_1767SDK_IOS = 11006,
    /// <summary>
    /// 11006 through 11011 are contiguous, so the next free number in this block is 11012.
    /// </summary>
    ESP_1767SDK_Android_YQYX = 11007,
    ESP_1767SDK_Android_Third = 11008,
    ESP_1767SDK_MAC = 11009,
    ESP_1767SDK_APPSTORE = 11010,
    ESP_1767SDK_YQYX_GOOGLEPLAY = 11011,

    //仅台湾使用
    ESP_MIRALIO_android   = 12001,

    //MIRALIO ios
    ESP_MIRALIO_ios    = 12002,

    //韩国版切换谷歌支付
    ESP_Korean_Google   = 13001,

    //韩国版切换Naver支付
    ESP_Korean_Naver    = 13002,

    /// <summary>
    /// 13004 is not used here; it is declared later, after 13008.
    /// </summary>
    ESP_Korean_Tstore = 13003,

	//韩国版本的游戏商店onestore.
	ESP_Korean_OneStore = 13005,

    //韩国龙图
    ESP_Korean_LongTu = 13006,
    ESP_Korean_LongTu_SUBMAIN = 13007,
    ESP_Korean_PTPT_KUN_SUBMAIN = 13008,

    //韩国版本的IOS版.
    ESP_Korean_ios = 13004,

    //印尼完整平台
    ESP_idn_RalviLor_ios = 14001,
    /// <summary>
    /// ESP_idn_RalviLor_1 takes 14007 after the Vietnam pair, at 14005 and 14006.
    /// </summary>
    ESP_idn_RalviLor     = 14002,

    // 添加一个印尼安卓平台,版本2.4.4后开启
    ESP_idn_RalviLor_1 = 14007,

    // 泰国完整平台
    ESP_tl_RalviLor_ios = 14003,
    /// <summary>
    /// 14001 to 14006 are taken by this block, so a new member in the 140xx range would start at
    /// 14008.
    /// </summary>
    ESP_tl_RalviLor     = 14004,

    // 越南完整平台
    ESP_vn_RalviLor_ios     = 14005,
    ESP_vn_RalviLor     = 14006,

    //越南VTC ios/android
    ESP_VTC_ios = 16001,
    ESP_VTC_android = 16002,
    ESP_VietNam_YiNi = 16003,
    ESP_VietNam_ShuZi = 16004,

    //日本服ios平台
    ESP_Japan_IOS  = 15001,
    
    //日本服android平台
    ESP_Japan_Android  = 15002,

	//英文服ios渠道
	ESP_English_IOS = 17001,

	//Google渠道
	ESP_English_Google = 17002,
}

/// <summary>
/// 2.泰国平台,ios/android
/// </summary>
public enum EVNPay
{
    /// <summary>
    /// GOOGLE is 0, so default(EVNPay), which is also the value of an unassigned field of this
    /// type, reads as GOOGLE. Values 1 to 4 are contiguous.
    /// </summary>
    GOOGLE = 0,//谷歌 谷歌支付的ESP_MIRALIO_ios
    PAY_BLUE_BANK_VN = 1,//越南银行支付
    PAY_BLUE_CARD_YNMOB = 2,//充值卡支付yn-MOBIFONE
    PAY_BLUE_CARD_YNVIE = 3,//充值卡支付yn-VIETTEL
    PAY_BLUE_CARD_YNVINA = 4,//充值卡支付yn-VINAPHONE
}
