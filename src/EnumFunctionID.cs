using UnityEngine;

/// <summary>
/// Unnumbered members take the previous value plus one, so inserting one shifts every later value
/// up to the next explicit number.
/// </summary>
public enum EnumFunctionID
{
    #region 0~ 枚举
    SkillSystem = 1,   //1技能
    FubenSystem,              //2，开宝箱

    WeaponSystem,      //3，武器解锁
    EquipSystem,       //4，装备解锁
    JubaogeSystem,     //5，聚宝阁
    Fujiang1System,    //6，福将1
    TaskSystem,        //7，任务

    WushuangSkill,   //8，无双
    StrongEquip,       //9，装备精炼
    SemiAutomaticComba,//10，半自动战斗
    FullyAutomaticCombat,//11，全自动战斗
    ArenaSystem,//12，竞技场
    OperatingAnnouncement, //13，运营公告
    WeaponCompound, //14，武器合成
    Fujiang2,//15，福将2
    SignInSystem,//16，签到
    FriendSystem, //17，好友
    ChatSystem, //18，聊天
    NorthStation, //19，北部基地
    SecondWeapon, //20，副武器
    Juxianzhuang, //21.聚贤庄
    Fujiang3, //22, 福将3
    XiuluoMode,//23 修罗模式
    StoreLv2,  //24 商店等级2 开启武器合成功能
    StoreLv3,  //25 商店等级3 开启商店功能
    StoreLv4,  //26 商店等级4 开启宝石合成功能
    Store,//27 开局自动开启商店功能，开放年卡礼包
    Rescue,
    Guoguanzhanjiang,//29 过关战将
    StrongWeapon,//30 武器精练
    GongHuiSystem,//31 公会
    WorldBoss,//32
    ShenShou,//33
    BaoShi,//34
    CheLunZhan,//35 车轮战
    /// <summary>
    /// Implicitly 36; 37 has no member.
    /// </summary>
    SnatchOpenFun,
    TeamFuben = 38,
    SendFlower=39, //赠送鲜花
    PelteVo=40,//情缘
    /// <summary>
    /// Implicitly 41, so Rank through Fish run 42 to 46 and land just below the explicit 47.
    /// </summary>
    Phalanx, //战法

    Rank,  //排行榜
    Wing,  //翅膀
    Clothes, //时装
    JubaogeDiamond ,//豪华聚宝阁

    Fish, //钓鱼
    GuildYayun = 47,//公会押运
    Mail,
    Tower,
    Pet,//宠物

    //竞技场
    RTPVPKServer = 53,//实时刷怪PVP（4V4）

    FuWen,
    RTPVP1v1PKServer,//实时刷怪PVP（1V1）
    GuildWar,
    YaBiao,

    //新的传送门
    TransferHuaGuoShan = 58,//华国山
    TransferWangCheng = 59,//王城
    GuildPeachParty = 60,
    Country = 70,//国家
    DailyActivity,//日常活动
    Team,//组队

    /// <summary>
    /// Implicitly 73, after Country 70, DailyActivity 71 and Team 72; the IDs from 500 up lie above
    /// it.
    /// </summary>
    Max,//不包括下列功能开放

    //成功功能开关
    CGG_BELOW = 500,
    MeiliWorship = 501,
    ArenaWorship = 502,
    CangBaoGe = 503,
    GongHuiZhan = 504,//公会战活动
    GongHuiFuBen=505,//公会副本
    GuildTerriotryMax=506,
    CreateGuild=507,//创建公会
    SearchGuildRecruit=508,//公会招募
    CountryPeerage=601,//爵位

    Download=701,

    /// <summary>
    /// Implicitly 702, one past Download.
    /// </summary>
    ALL_MAX

    #endregion
}
