/*
 * Keeps what the channel SDK returned at login and routes the game's SDK calls to the right
 * channel bridge. Every channel has a public static holder field, and each one starts as an empty
 * object from its parameterless constructor. HandleLoginSuc reads the current platform from
 * Version.Instance.GetCurrentSdkPlatform(), replaces the one holder that platform maps to with a
 * holder parsed from the login string, and then raises the PlayerLogin event. SDKLogout,
 * XgRegisterPush, SetXgPushTag, DeleteXgPushTag and SDKExtDataInfo switch on the same platform
 * value and call a static method on that platform's bridge class. A platform with no case in a
 * switch does nothing there.
 */
using System;
using UnityEngine;

/// <summary>
/// SDK数据: what the platform SDK handed back at login, one holder per channel (the current
/// platform's is the one filled), and the calls the game makes through the channel's SDK bridge
/// (logout, push registration and tags, role reports, purchase results).
/// </summary>
public class CSDKData
{
    /// <summary>
    /// Until a login on an MSDK-type platform, this holder's strings are null and m_subPlatfrom is
    /// 0. Code that reads it earlier, such as IsQQLogin, sees those defaults rather than a null
    /// holder.
    /// </summary>
    public static CMSDKData m_MSDKData = new CMSDKData();
    /// <summary>
    /// Every holder below follows the same pattern. HandleLoginSuc replaces a holder with a new
    /// object and never edits fields of the old one, so code that kept a reference to the previous
    /// holder still sees the previous login's data. Only the holder picked by the switch is
    /// replaced, and the others keep whatever they hold.
    /// </summary>
    public static LJSDKData m_LJSDKData = new LJSDKData();
    public static TianTuoSDKData m_TianTuoSDKData = new TianTuoSDKData();
    public static UCSDKData m_UCSDKData = new UCSDKData();
    public static BDSDKData m_BDSDKData = new BDSDKData();
    public static MiSdkData m_MiSdkData = new MiSdkData();
    public static oppoSDKData m_oppoSDKData = new oppoSDKData();
    public static vivoSDKData m_vivoSDKData = new vivoSDKData();
    public static lenovoSDKData m_lenovoSDKData = new lenovoSDKData();
    public static huaweiSDKData m_huaweiSDKData = new huaweiSDKData();
    public static sogouSDKData m_sogouSDKData = new sogouSDKData();
    public static qihooSDKData m_qihooSDKData = new qihooSDKData();
    public static jinliSDKData m_jinliSDKData = new jinliSDKData();
    public static mzwSDKData m_mzwSDKData = new mzwSDKData();
    public static yyhSDKData m_yyhSDKData = new yyhSDKData();
    public static ppsSDKData m_ppsSDKData = new ppsSDKData();
    public static htcSDKData m_htcSDKData = new htcSDKData();
    public static kugouSDKData m_kugouSDKData = new kugouSDKData();
    public static coolpadSDKData m_coolpadSDKData = new coolpadSDKData();
    public static m4399SDKData m_4399SDKData = new m4399SDKData();
    public static youkuSDKData m_youkuSDKData = new youkuSDKData();
    public static wdjSDKData m_wdjSDKData = new wdjSDKData();
    public static anzhiSDKData m_anzhiSDKData = new anzhiSDKData();
    public static meizuSDKData m_meizuSDKData = new meizuSDKData();
    public static sinaSDKData m_sinaSDKData = new sinaSDKData();
    public static pptvSDKData m_pptvSDKData = new pptvSDKData();
    public static dianxinSDKData m_dianxinSDKData = new dianxinSDKData();
    public static dangleSDKData m_dangleSDKData = new dangleSDKData();
    public static p1767SDKData m_p1767SDKData = new p1767SDKData();
    public static VTCSDKData m_vtcSDKData = new VTCSDKData();
    public static KoreanSDKData m_KoreanSDKData = new KoreanSDKData();
    public static SJoySDKData m_SJoySDKData = new SJoySDKData();
    public static JRTTSDKData m_JRTTSDKData = new JRTTSDKData();
    public static KaopuSDKData m_KaopuSDKData = new KaopuSDKData();
    public static LeTVSDKData m_LeTVSDKData = new LeTVSDKData();
    public static QuickSDKData m_QuickSDKData = new QuickSDKData();
    public static papaSDKData m_papaSDKData = new papaSDKData();
    public static GuoPanSDKData m_guopanSDKData = new GuoPanSDKData();
    public static ShouMengSDKData m_shoumengSDKData = new ShouMengSDKData();
    public static EWanSDKData m_ewamSDKData = new EWanSDKData();
    public static TorraRexSDKData m_torrarexSDKData = new TorraRexSDKData();
    public static TorraRexRHSDKData m_torrarexRHSDKData = new TorraRexRHSDKData();
    public static JalraNixSDKData m_jalranixSDKData = new JalraNixSDKData();
    public static PelteVoSDKData m_peltevoSDKData = new PelteVoSDKData();
    public static _7k7kSDKData m_7k7kSDKData = new _7k7kSDKData();
    public static MaHuaSDKData m_mahuaSDKData = new MaHuaSDKData();
    public static Ju8868SDKData m_ju8868SDKData = new Ju8868SDKData();
    public static K57KSDKData m_57KSDKData = new K57KSDKData();
    public static SY07073SDKData m_sy07073SDKData = new SY07073SDKData();
    public static SamsungSDKData m_samsungSDKData = new SamsungSDKData();
    public static NubiaSDKData m_nubiaSDKData = new NubiaSDKData();
    public static YeShenSDKData m_yeshenSDKData = new YeShenSDKData();
    public static RalviLorSDKData m_ralvilorSDKData = new RalviLorSDKData();

    /// <summary>
    /// 应用宝: sub-platform 1 is QQ (手Q), any other is WeChat.
    /// </summary>
    public static bool IsQQLogin()
    {
        // m_subPlatfrom is parsed from the third ";" field of the login string. For example,
        // "id;key;1;tok;pf;pfkey;ch" gives 1 and so true, while "2" gives false. A field that does
        // not parse also gives false, because int.TryParse stores 0 when it fails. On platforms
        // that never fill m_MSDKData, the value stays 0, so this returns false.
        return m_MSDKData.m_subPlatfrom == 1;
    }

    /// <summary>
    /// SDK登陆成功: keeps the login data for the current platform and starts the game login.
    /// </summary>
    public static void HandleLoginSuc(string str)
    {
        // The platform is read once, when the call starts, and it picks which holder gets the
        // login string. If the value has no case here, every holder is left unchanged, but the
        // PlayerLogin event below is still raised.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            // These four platform values share the CMSDKData holder. Its constructor splits str on
            // ";" and indexes fields 0 to 6. A string with fewer than seven fields therefore
            // throws IndexOutOfRangeException before the login event is raised.
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
            case ENUM_SDK_PLATFORM.ESP_HuiGuanWang:
            case ENUM_SDK_PLATFORM.ESP_YGK:
                // A new object replaces the old one, so no field from an earlier login carries
                // over, even when the new string leaves a field empty.
                m_MSDKData = new CMSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_LJ:
                m_LJSDKData = new LJSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_TianTuo:
            // Ten platform values, from ESP_TianTuo to ESP_dxt_iOS, all parse into the single
            // m_TianTuoSDKData holder. Their login strings must therefore share the format that
            // TianTuoSDKData expects.
            case ENUM_SDK_PLATFORM.ESP_TianTuoHD:
            case ENUM_SDK_PLATFORM.ESP_IPAY:
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
            case ENUM_SDK_PLATFORM.ESP_ddz_iOS:
            case ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
            case ENUM_SDK_PLATFORM.ESP_jztg_iOS:
            case ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
            case ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
            case ENUM_SDK_PLATFORM.ESP_dxt_iOS:
                m_TianTuoSDKData = new TianTuoSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                m_UCSDKData = new UCSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_BD:
                m_BDSDKData = new BDSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_MI:
                m_MiSdkData = new MiSdkData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                m_oppoSDKData = new oppoSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_vivo:
                m_vivoSDKData = new vivoSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                m_lenovoSDKData = new lenovoSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                m_huaweiSDKData = new huaweiSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_sogou:
                m_sogouSDKData = new sogouSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                m_qihooSDKData = new qihooSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_jinli:
                m_jinliSDKData = new jinliSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                m_mzwSDKData = new mzwSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                m_yyhSDKData = new yyhSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_pps:
                m_ppsSDKData = new ppsSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_htc:
                m_htcSDKData = new htcSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_kugou:
                m_kugouSDKData = new kugouSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                m_coolpadSDKData = new coolpadSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                m_4399SDKData = new m4399SDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                m_youkuSDKData = new youkuSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                m_wdjSDKData = new wdjSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                m_anzhiSDKData = new anzhiSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                m_meizuSDKData = new meizuSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                m_sinaSDKData = new sinaSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_pptv:
                m_pptvSDKData = new pptvSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_dianxin:
                m_dianxinSDKData = new dianxinSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                m_dangleSDKData = new dangleSDKData(str);
                break;
            // Twelve platform values, from ESP_p1767 to ESP_1767SDK_YQYX_GOOGLEPLAY, all parse
            // into m_p1767SDKData. A new value for this group needs both a case line here and any
            // matching case in the calls below.
            case ENUM_SDK_PLATFORM.ESP_p1767:
            case ENUM_SDK_PLATFORM.ESP_p1767ios:
            case ENUM_SDK_PLATFORM.ESP_p1767_mc:
            case ENUM_SDK_PLATFORM.ESP_p1767_gp2:
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_iOS:
            case ENUM_SDK_PLATFORM.ESP_p1767_XinMa_Android:
            case ENUM_SDK_PLATFORM.ESP_1767SDK_IOS:
            case ENUM_SDK_PLATFORM.ESP_1767SDK_Android_YQYX:
            case ENUM_SDK_PLATFORM.ESP_1767SDK_Android_Third:
            case ENUM_SDK_PLATFORM.ESP_1767SDK_MAC:
            case ENUM_SDK_PLATFORM.ESP_1767SDK_APPSTORE:
            case ENUM_SDK_PLATFORM.ESP_1767SDK_YQYX_GOOGLEPLAY:
                m_p1767SDKData = new p1767SDKData(str);
                break;
            // Four platform values share the VTCSDKData holder, which is stored in the field
            // m_vtcSDKData.
            case ENUM_SDK_PLATFORM.ESP_VTC_ios:
            case ENUM_SDK_PLATFORM.ESP_VTC_android:
            case ENUM_SDK_PLATFORM.ESP_VietNam_YiNi:
            case ENUM_SDK_PLATFORM.ESP_VietNam_ShuZi:
                m_vtcSDKData = new VTCSDKData(str);
                break;
            // Eight platform values share m_KoreanSDKData. None of them has a case in the logout,
            // push or tag switches below, so those calls do nothing on these platforms.
            case ENUM_SDK_PLATFORM.ESP_Korean_Google:
            case ENUM_SDK_PLATFORM.ESP_Korean_Naver:
            case ENUM_SDK_PLATFORM.ESP_Korean_Tstore:
            case ENUM_SDK_PLATFORM.ESP_Korean_OneStore:
            case ENUM_SDK_PLATFORM.ESP_Korean_ios:
            case ENUM_SDK_PLATFORM.ESP_Korean_LongTu:
            case ENUM_SDK_PLATFORM.ESP_Korean_LongTu_SUBMAIN:
            case ENUM_SDK_PLATFORM.ESP_Korean_PTPT_KUN_SUBMAIN:
                m_KoreanSDKData = new KoreanSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_SJoy:
                m_SJoySDKData = new SJoySDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                m_JRTTSDKData = new JRTTSDKData(str);
                break;
            // The three values here share one login holder. For logout and tags, however,
            // ESP_kaopu and ESP_kaopuPC call different bridge classes, and ESP_kaopuzhushou has no
            // case in those switches.
            case ENUM_SDK_PLATFORM.ESP_kaopu:
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
            case ENUM_SDK_PLATFORM.ESP_kaopuzhushou:
                m_KaopuSDKData = new KaopuSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_leshi:
            case ENUM_SDK_PLATFORM.ESP_leshiTV:
                m_LeTVSDKData = new LeTVSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_Quick:
                m_QuickSDKData = new QuickSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_PAPA:
                m_papaSDKData = new papaSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                m_guopanSDKData = new GuoPanSDKData(str);
                break;
            // ESP_ShouMeng and ESP_shoumeng are two separate enum members that differ only in
            // case, and both fill m_shoumengSDKData. Only ESP_ShouMeng has cases in the logout,
            // push and tag switches.
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
            case ENUM_SDK_PLATFORM.ESP_shoumeng:
                m_shoumengSDKData = new ShouMengSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                m_ewamSDKData = new EWanSDKData(str);
                break;
            // Four platform values parse into m_torrarexSDKData, while ESP_TorraRexRH has its own
            // holder and is the only TorraRex value with logout, push and tag cases.
            case ENUM_SDK_PLATFORM.ESP_TorraRex:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS:
            case ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF:
            case ENUM_SDK_PLATFORM.ESP_ios_TorraRex_sign_up:
                m_torrarexSDKData = new TorraRexSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                m_torrarexRHSDKData = new TorraRexRHSDKData(str);
                break;
            // Five platform values share m_jalranixSDKData, including the two Haowan values. Only
            // ESP_JalraNix_iOS has cases in the switches below.
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_DSZMQ:
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS_WKZ:
            case ENUM_SDK_PLATFORM.ESP_Android_Haowan:
            case ENUM_SDK_PLATFORM.ESP_Ios_Haowan:
                m_jalranixSDKData = new JalraNixSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY:
            case ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS:
                m_peltevoSDKData = new PelteVoSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_7K7K_iOS:
                m_7k7kSDKData = new _7k7kSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_MaHua:
                m_mahuaSDKData = new MaHuaSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                m_ju8868SDKData = new Ju8868SDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_57k:
                m_57KSDKData = new K57KSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_sy07073:
                m_sy07073SDKData = new SY07073SDKData(str);
                break;
            // These two members use the prefix ESM_ rather than ESP_ and must be written that way
            // to match the enum.
            case ENUM_SDK_PLATFORM.ESM_samsung:
                m_samsungSDKData = new SamsungSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESM_nubia:
                m_nubiaSDKData = new NubiaSDKData(str);
                break;
            case ENUM_SDK_PLATFORM.ESP_YeShen:
                m_yeshenSDKData = new YeShenSDKData(str);
                break;
            // Seven platform values share m_ralvilorSDKData, and none of them appears in the later
            // switches.
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1:
            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_tl_RalviLor:
            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios:
            case ENUM_SDK_PLATFORM.ESP_vn_RalviLor:
                m_ralvilorSDKData = new RalviLorSDKData(str);
                break;
        }
        // This runs after the switch whatever the platform was, so a login on a platform with no
        // case still starts the game login. The holder is assigned before AddEvent is called, so a
        // handler that reads CSDKData gets this login's data.
        EventSys.Instance.AddEvent(EEventType.PlayerLogin, "", "");
    }

    /// <summary>
    /// SDK登陆失败: the wait window is already closed by the caller; the login window stays.
    /// </summary>
    public static void LoginFail(string str)
    {
        // The failure string is only written to the Unity log, unchanged, and no event is raised.
        Debug.Log("SDK login fail " + str);
    }

    /// <summary>
    /// The SDK logged out on its own side: the game goes back to login without logging the SDK out again.
    /// </summary>
    public static void SDKLogoutCallBack()
    {
        // This raises UI_Msg_LoginOut with the argument "1" and does not call SDKLogout, so no
        // logout request is sent back to the SDK from here.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut, "1");
    }

    /// <summary>
    /// Extra data the SDK sends after login ("key=value" pairs joined by "&"); only logged.
    /// </summary>
    public static void DealSDKExtraInfo(string str)
    {
        // Nothing is parsed or stored, so a handler that needs these pairs has to do its own
        // parsing.
        Debug.Log("SDK extra info " + str);
    }

    /// <summary>
    /// Purchase result from the SDK: "1" first ("," or ";" separated) is a success.
    /// </summary>
    public static void HandlePurchase(string str)
    {
        // Split on both separators and compare the first field exactly. "1,order" gives "1" and so
        // true. "0;x" gives false, and so does "1 " with a trailing space. An empty string splits
        // to one empty field, so index 0 always exists and the result is false. A null str throws
        // before the purchase system is told anything.
        string[] strSplit = str.Split(',', ';');
        // Only the success flag reaches CIAPSys; any later fields in the string are dropped.
        GameRoot.GetGameSystem<CIAPSys>().CheckBuySdkInfo(strSplit[0] == "1");
    }

    /// <summary>
    /// 注销: logs the account out of the channel's SDK.
    /// </summary>
    public static void SDKLogout()
    {
        // Logout cases cover fewer platforms than login. For example, ESP_HuiGuanWang, ESP_YGK and
        // ESP_LJ fill holders at login but have no logout call here. ESP_BeldeVio has a logout
        // call but no login case.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                // Both MSDK platform values log out through MSDKSys.
                MSDKSys.MSDKLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                UCSDKSys.UCLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                OppoSDKSys.oppoLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_Quick:
                quickSDKSys.logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                wdjSDKsys.wdjLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                yyhSDKSys.yyhLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                m4399SDKSys.m4399Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                meizuSDKsys.meizuLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                mzwSDKSys.mzwLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                xinlangSDKSys.sinaLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                youkuSDKSys.youkuLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                dangleSDKSys.dangleLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                anzhiSDKSys.anzhiLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                huaweiSDKSys.huaweiLogout();
                break;
            case ENUM_SDK_PLATFORM.ESP_PAPA:
                papaSDKSys.papaLoginout();
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                Ju8868SDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_57k:
                K57KSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                guopanSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                ShouMengSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                ewanSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                TorraRexRHSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_YeShen:
                YeShenSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
                JalraNixSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                kaopuSDKSys.Logout();
                break;
            // ESP_kaopuPC calls kaopuPCSDKSys, not kaopuSDKSys, even though both values fill the
            // same login holder.
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                kaopuPCSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                JinRiTouTiaoSDKSys.Logout();
                break;
            case ENUM_SDK_PLATFORM.ESP_BeldeVio:
                beldevioSDKSys.Logout();
                break;
        }
    }

    /// <summary>
    /// 信鸽推送: registers the role for push messages with the channel's SDK.
    /// </summary>
    public static void XgRegisterPush()
    {
        // Each case passes CAccMgr.Instance.RID as a decimal string, read when the call is made.
        // The push registration therefore binds whichever role CAccMgr holds at that moment. The
        // MSDK values have tag cases below but no registration case here.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_UC:
                // Every case converts RID the same way, so a new platform case should also pass
                // CAccMgr.Instance.RID.ToString() to keep the push IDs in one format.
                UCSDKSys.UCPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                OppoSDKSys.oppoXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_Quick:
                quickSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                wdjSDKsys.wdjXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                yyhSDKSys.yyhXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                m4399SDKSys.m4399XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                meizuSDKsys.meizuXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                mzwSDKSys.mzwRegisterXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                xinlangSDKSys.sinaXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                youkuSDKSys.youkuXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                dangleSDKSys.dangleXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                anzhiSDKSys.anzhiXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                huaweiSDKSys.huaweiXgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_PAPA:
                papaSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                Ju8868SDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_57k:
                K57KSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                guopanSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                ShouMengSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                ewanSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                TorraRexRHSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_YeShen:
                YeShenSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
                JalraNixSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                kaopuSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                kaopuPCSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                JinRiTouTiaoSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
            case ENUM_SDK_PLATFORM.ESP_BeldeVio:
                beldevioSDKSys.XgPush(CAccMgr.Instance.RID.ToString());
                break;
        }
    }

    /// <summary>
    /// 信鸽推送: adds a push tag.
    /// </summary>
    public static void SetXgPushTag(string tag)
    {
        // The tag string goes to the bridge unchanged. This switch and DeleteXgPushTag list the
        // same platforms. Keep them in step, so that every platform where a tag can be set can
        // also have it removed.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                MSDKSys.MSDKSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                UCSDKSys.UCSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                OppoSDKSys.oppoXgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_Quick:
                quickSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                wdjSDKsys.wdjSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                yyhSDKSys.yyhXgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                m4399SDKSys.m4399SetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                meizuSDKsys.meizuSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                mzwSDKSys.mzwXgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                xinlangSDKSys.sinaXgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                youkuSDKSys.youkuSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                dangleSDKSys.dangleSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                anzhiSDKSys.anzhiSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                huaweiSDKSys.huaweiXgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_PAPA:
                papaSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                Ju8868SDKSys.SetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_57k:
                K57KSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                guopanSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                ShouMengSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                ewanSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                TorraRexRHSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_YeShen:
                YeShenSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
                JalraNixSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                kaopuSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                kaopuPCSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                JinRiTouTiaoSDKSys.XgSetTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_BeldeVio:
                beldevioSDKSys.XgSetTag(tag);
                break;
        }
    }

    /// <summary>
    /// 信鸽推送: removes a push tag.
    /// </summary>
    public static void DeleteXgPushTag(string tag)
    {
        // This is the removal side of SetXgPushTag, for the same platforms. Several bridges name
        // their removal call XgSetDelTag, and that is the method called here.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                MSDKSys.MSDKDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                UCSDKSys.UCDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                OppoSDKSys.oppoXgDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_Quick:
                quickSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                wdjSDKsys.wdjDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                yyhSDKSys.yyhXgDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                m4399SDKSys.m4399DelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                meizuSDKsys.meizuDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                mzwSDKSys.mzwXgDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                xinlangSDKSys.sinaXgDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                youkuSDKSys.youkuDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                dangleSDKSys.dangleDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                anzhiSDKSys.anzhiDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                // This is huawei's removal call, even though its name contains "Set".
                huaweiSDKSys.huaweiXgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_PAPA:
                papaSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_Ju8868:
                Ju8868SDKSys.DelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_57k:
                K57KSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_GUOPAN:
                guopanSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_ShouMeng:
                ShouMengSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_EWan:
                ewanSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                TorraRexRHSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_YeShen:
                YeShenSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
                JalraNixSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                kaopuSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopuPC:
                kaopuPCSDKSys.XgSetDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_JRTT:
                // JinRiTouTiaoSDKSys names its removal call XgDelTag, unlike most bridges here.
                JinRiTouTiaoSDKSys.XgDelTag(tag);
                break;
            case ENUM_SDK_PLATFORM.ESP_BeldeVio:
                beldevioSDKSys.XgSetDelTag(tag);
                break;
        }
    }

    /// <summary>
    /// 角色信息上报: type is "enterServer", "levelUp", "createRole", "exitServer" or "".
    /// </summary>
    public static void SDKExtDataInfo(string type)
    {
        // Only ESP_Quick sends role reports, and the call returns without effect on every other
        // platform.
        switch (Version.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_Quick:
                // The arguments go in this order: OrderZID, zone name, role name, RID, level, then
                // four fixed values, then the report type. getCurZoneNode().name is read with no
                // null check, so a zone must already be selected when this runs.
                quickSDKSys.sendRoleInfo(CAccMgr.Instance.OrderZID.ToString(), CNetSys.Instance.getCurZoneNode().name, CAccMgr.Instance.Name,
                    CAccMgr.Instance.RID.ToString(), CAccMgr.Instance.Level.ToString(), "0", "0", "", "0", type);
                break;
        }
    }
}
