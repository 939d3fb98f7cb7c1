/*
 * Declares shared enums for combat and UI sound effects, download package names, background music,
 * client state, emotion size and entry type, plus a parameterless void callback delegate. The two
 * sound enums number their members implicitly from 0 and end with an ES_Num member that equals the
 * count of the entries before it.
 */
using UnityEngine;

/// <summary>
/// 战斗用音效
/// </summary>
public enum EnumFightCommonSounds
{
    /// <summary>
    /// Only the first member has an explicit value, so each later value is its position in the
    /// list. Inserting a member shifts every value after it, including ES_Num.
    /// </summary>
    ES_Inscene = 0,             // 入场音效
    ES_Victory,                 // 胜利音效
    ES_Lose,                    // 失败音效
    ES_Rage,                    // 怒气说话
    ES_DropItem,                // 丢落装备
    ES_DropMoney,               // 掉落金钱
    ES_PickItem,                // 捡装备或者道具
    ES_PickMoney,               // 拾取金钱
    ES_CrowFly,                 // 乌鸦飞行
    ES_Warning,                 // boss来袭
    ES_GoldRoll,                // 元宝转动
    UI_Summon_Lieutenant_1,     // 召唤副官
	UI_Portal_Tranfer,           //传送门传送
    ES_TrapStandUp,             // 机关伸出
    UI_JuShiToRoad,             // 出聚仙庄
    UI_HuoYanSound,             // 火焰陷阱
    UI_huanjing_xiayiceng,      // 下一层
    UI_xiayiceng,               // 传送下一层
    Gun_Explode,
    Gun_Burn,

    /// <summary>
    /// EBPS_1xue is 20, the first value after the 20 general sounds.
    /// </summary>
    EBPS_1xue,                  // 1血音效
    EBPS_2sha,                  // 2血音效
    EBPS_3sha,                  // 3血音效
    EBPS_4ha,                  // 4血音效
    EBPS_5sha,                  // 5血音效
    /// <summary>
    /// A combo of n hits maps to 22 + n. For example, 3 gives 25 (EBPS_3lian) and 10 gives 32
    /// (EBPS_10lian).
    /// </summary>
    EBPS_3lian,                 // 3连击音效
    EBPS_4lian,                 // 4连击音效
    EBPS_5lian,                 // 5连击音效
    EBPS_6lian,                 // 6连击音效
    EBPS_7lian,                 // 7连击音效
    EBPS_8lian,                 // 8连击音效
    EBPS_9lian,                 // 9连击音效
    EBPS_10lian,                // 10连击音效

    /// <summary>
    /// ES_Num is 33, the number of sounds above it, so it can size an array indexed by this enum.
    /// </summary>
    ES_Num,
}

/// <summary>
/// 下载包名
/// </summary>
public enum EnumAppName
{
    /// <summary>
    /// Values are explicit and leave gaps: 18 to 21, 25 to 30 and 40 to 59 are unused.
    /// </summary>
    xiyou = 1,
    xiyou_yyb = 2,
    xiyou_mix = 3,
    xiyou_appstore = 4,
    xiyou_guild = 5,

    xiyou_yybws = 6,

    xiyou_yn_android = 7,
    xiyou_yn_ios = 8,

    xiyou_tw_android = 9,
    xiyou_tw_ios = 10,

    xiyou_tw_android_mc = 11,

    xiyou_kr_google = 12,
    xiyou_kr_ios = 13,

	xiyou_korean_android = 14,
	xiyou_yinghe		 = 15,
	xiyou_official		 = 16,
	//定制版
	xiyou_torrarex		 = 17,

	xiyou_jalranix			 = 22,

	//7k7k
	xiyou_7k7k			 = 23,

	xiyou_peltevo		 = 24,

	//东南亚(mol)满汉版
	xiyou_idn_ios = 31,
	xiyou_idn_android = 32,
	//东南亚(tl)满汉版.
	xiyou_tl_ios = 33,
	xiyou_tl_android = 34,
	//东南亚(vn)满汉版.
	xiyou_vn_ios = 35,
	xiyou_vn_android = 36,
	//安卓渠道版
	xiyou_idn_android_channel = 37,

	//韩国onestore渠道线,
	xiyou_kr_onestore = 38,

    //安卓测试线.
    xiyou_torrarexAndroid = 39,
    //日本线
    xiyou_rb_ios = 60,
    xiyou_rb_android = 61,
}

/// <summary>
/// 背景音乐
/// 请注意：不要改变这个顺序，和策划沟通好了
/// </summary>
public enum EnumBgMusic
{
    /// <summary>
    /// Values come from position, so reordering these two swaps what 0 and 1 mean.
    /// </summary>
    EB_UIScene,                         // 0
    EB_BattleScene,                     // 1
}

public enum EnumCommonSounds
{
    /// <summary>
    /// ES_Num here is 8. It belongs to a different enum type than the ES_Num above, so the two do
    /// not clash.
    /// </summary>
    ES_BtnClick,
    ES_Copy_Enter_1 ,
    UI_Return_City_1,
    UI_Countdown_1,
    UI_duobao_fanka,
    ES_StarFall,
    ES_LevelEndVictory,
    scene_rebirth,
    ES_Num,
};

public enum JalvoLiaStateType
{
    /// <summary>
    /// Values 0 to 9 are contiguous, and StateNone is the default.
    /// </summary>
    StateNone = 0,
    LoginState = 1,
    SelectCharState = 2,
    GameState = 3,
    PVPState = 4,
    LoadingState = 5,
    MainCityState = 6,
    CreateCharacterState = 7,
    GuildWarLastWeekRankState = 8,
    GuildTerritoryState = 9,
}

public enum EmotionType
{
    /// <summary>
    /// Numbering starts at 1, so default(EmotionType) is 0 and matches no member.
    /// </summary>
    PIXEL_30 = 1,
    PIXEL_20 = 2,
}

public delegate void EmptyCallBack();

public enum EnterType
{
    /// <summary>
    /// Type_Pack is 0 and therefore the default.
    /// </summary>
    Type_Pack = 0,
    Type_Card = 1,
}
