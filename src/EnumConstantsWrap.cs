/*
 * Exposes the EnumConstants enum to Lua scripts through the LuaInterface bridge. A static table
 * pairs each exposed member with the string it is known by in Lua. Register hands that table to
 * LuaScriptMgr.RegisterLib under the library name EnumConstants, then adds IntToEnum to the same
 * library. IntToEnum is the way back from a plain Lua number to an EnumConstants value: it reads
 * the first argument, truncates it to an int, casts it and pushes the result. Register must run
 * against a Lua state before scripts can read these names or call IntToEnum.
 */
using System;
using LuaInterface;
/// <summary>
/// Instances carry no state, since every member is static; the class is used only through Register,
/// and it reaches the native side through the LuaInterface types LuaScriptMgr, LuaDLL and LuaEnum.
/// </summary>
public class EnumConstantsWrap
{
    /// <summary>
    /// Each LuaEnum couples a name string with the matching EnumConstants member. The string, not
    /// the C# identifier, is what goes to registration, so it has to be edited together with the
    /// member it labels; the strings keep the enum's own spellings, such as EG_ArrowDiatance and
    /// ET_RoleHitCoef. The array is built once during type initialization, before Register can read
    /// it. A member not listed here gets no name from this table, though IntToEnum can still
    /// produce it from its number.
    /// </summary>
    private static readonly LuaEnum[] enums = new LuaEnum[]
    {
        new LuaEnum("EC_NON", EnumConstants.EC_NON),
        new LuaEnum("EC_GoldLotteryFreeNums", EnumConstants.EC_GoldLotteryFreeNums),
        new LuaEnum("EC_GoldLotteryCD", EnumConstants.EC_GoldLotteryCD),
        new LuaEnum("EC_GoldDrawTenSaleOff", EnumConstants.EC_GoldDrawTenSaleOff),
        new LuaEnum("EC_DiamondLotteryCD", EnumConstants.EC_DiamondLotteryCD),
        new LuaEnum("EC_DiamondTenSaleOff", EnumConstants.EC_DiamondTenSaleOff),
        new LuaEnum("EC_DrawCardInitRate", EnumConstants.EC_DrawCardInitRate),
        new LuaEnum("EC_DrawCardAddRate", EnumConstants.EC_DrawCardAddRate),
        new LuaEnum("EC_LotteryCardRateLow", EnumConstants.EC_LotteryCardRateLow),
        new LuaEnum("EC_LotteryCardRateHigh", EnumConstants.EC_LotteryCardRateHigh),
        new LuaEnum("EC_LotteryGoldPrice", EnumConstants.EC_LotteryGoldPrice),
        new LuaEnum("EC_LotteryDiamondPrice", EnumConstants.EC_LotteryDiamondPrice),
        new LuaEnum("EC_PlotProtectTime", EnumConstants.EC_PlotProtectTime),
        new LuaEnum("EC_GuideProtectTime", EnumConstants.EC_GuideProtectTime),
        new LuaEnum("EC_LotterySoulBoxPrice", EnumConstants.EC_LotterySoulBoxPrice),
        new LuaEnum("EC_OpenSoulBoxVIPLv", EnumConstants.EC_OpenSoulBoxVIPLv),
        new LuaEnum("EC_KnifeChargeMinDis", EnumConstants.EC_KnifeChargeMinDis),
        new LuaEnum("EC_KnifeChargeMaxDis", EnumConstants.EC_KnifeChargeMaxDis),
        new LuaEnum("EC_FanAttackDis", EnumConstants.EC_FanAttackDis),
        new LuaEnum("EC_DoubleKnifeMinDis", EnumConstants.EC_DoubleKnifeMinDis),
        new LuaEnum("EC_DoubleKnifeMaxDis", EnumConstants.EC_DoubleKnifeMaxDis),
        new LuaEnum("EC_ArcherMaxAttDis", EnumConstants.EC_ArcherMaxAttDis),
        new LuaEnum("EC_ChargeTimeCoef", EnumConstants.EC_ChargeTimeCoef),
        new LuaEnum("EC_GloveChargeMinDis", EnumConstants.EC_GloveChargeMinDis),
        new LuaEnum("EC_GloveChargeMaxDis", EnumConstants.EC_GloveChargeMaxDis),
        new LuaEnum("EC_GunAttackDic", EnumConstants.EC_GunAttackDic),
        new LuaEnum("EC_GunExplodeTime", EnumConstants.EC_GunExplodeTime),
        new LuaEnum("EC_ChatWorldFreeTime", EnumConstants.EC_ChatWorldFreeTime),
        new LuaEnum("EC_ChatWorldCost", EnumConstants.EC_ChatWorldCost),
        new LuaEnum("EC_ChatWorldTimeVal", EnumConstants.EC_ChatWorldTimeVal),
        new LuaEnum("EC_StoreLv1", EnumConstants.EC_StoreLv1),
        new LuaEnum("EC_StoreLv2", EnumConstants.EC_StoreLv2),
        new LuaEnum("EC_StoreLv3", EnumConstants.EC_StoreLv3),
        new LuaEnum("EC_StoreLv4", EnumConstants.EC_StoreLv4),
        new LuaEnum("EC_StoreArena", EnumConstants.EC_StoreArena),
        new LuaEnum("EC_StoreException", EnumConstants.EC_StoreException),
        new LuaEnum("EC_RTPvp1V1Server", EnumConstants.EC_RTPvp1V1Server),
        new LuaEnum("EC_CardCreatureLifeTime", EnumConstants.EC_CardCreatureLifeTime),
        new LuaEnum("EC_CardCreatureFollowDis", EnumConstants.EC_CardCreatureFollowDis),
        new LuaEnum("EC_CardOpenTeamCount1Lv", EnumConstants.EC_CardOpenTeamCount1Lv),
        new LuaEnum("EC_CardOpenTeamCount2Lv", EnumConstants.EC_CardOpenTeamCount2Lv),
        new LuaEnum("EC_CardOpenTeamCount3Lv", EnumConstants.EC_CardOpenTeamCount3Lv),
        new LuaEnum("EC_CardOpenTeamCount4Lv", EnumConstants.EC_CardOpenTeamCount4Lv),
        new LuaEnum("EC_CardOpenTeamCount5Lv", EnumConstants.EC_CardOpenTeamCount5Lv),
        new LuaEnum("EC_CardAttackCoef", EnumConstants.EC_CardAttackCoef),
        new LuaEnum("EC_CardAttackCoef2", EnumConstants.EC_CardAttackCoef2),
        new LuaEnum("EC_CardShowTimeInPvP", EnumConstants.EC_CardShowTimeInPvP),
        new LuaEnum("EC_FuBenTimeChangColorValue", EnumConstants.EC_FuBenTimeChangColorValue),
        new LuaEnum("EG_ArrowDiatance", EnumConstants.EG_ArrowDiatance),
        new LuaEnum("EG_CardRandomVideoRate", EnumConstants.EG_CardRandomVideoRate),
        new LuaEnum("EC_CoinID", EnumConstants.EC_CoinID),
        new LuaEnum("EC_TiliID", EnumConstants.EC_TiliID),
        new LuaEnum("EC_DiamondID", EnumConstants.EC_DiamondID),
        new LuaEnum("EC_EXPID", EnumConstants.EC_EXPID),
        new LuaEnum("EC_VIPPointsID", EnumConstants.EC_VIPPointsID),
        new LuaEnum("EC_ArenaCoinID", EnumConstants.EC_ArenaCoinID),
        new LuaEnum("EC_ExpeditionCoinID", EnumConstants.EC_ExpeditionCoinID),
        new LuaEnum("EC_GuildMedalID", EnumConstants.EC_GuildMedalID),
        new LuaEnum("EC_Petal", EnumConstants.EC_Petal),
        new LuaEnum("EC_ZhuanpanJifen", EnumConstants.EC_ZhuanpanJifen),
        new LuaEnum("EC_RTPvpServer", EnumConstants.EC_RTPvpServer),
        new LuaEnum("EC_BiaoYinID", EnumConstants.EC_BiaoYinID),
        new LuaEnum("EC_RoleBasicCombatVaule", EnumConstants.EC_RoleBasicCombatVaule),
        new LuaEnum("EC_RoleEveryLvAddCombat", EnumConstants.EC_RoleEveryLvAddCombat),
        new LuaEnum("EC_RoleEveryCardLvAddCombat", EnumConstants.EC_RoleEveryCardLvAddCombat),
        new LuaEnum("EC_RoleEveryCardStarLvAddCombat", EnumConstants.EC_RoleEveryCardStarLvAddCombat),
        new LuaEnum("EC_RoleMaxLv", EnumConstants.EC_RoleMaxLv),
        new LuaEnum("EC_RoleAttackCoef1", EnumConstants.EC_RoleAttackCoef1),
        new LuaEnum("EC_RoleAttackCoef2", EnumConstants.EC_RoleAttackCoef2),
        new LuaEnum("ET_RoleHitCoef", EnumConstants.ET_RoleHitCoef),
        new LuaEnum("ET_ScoreGradeC", EnumConstants.ET_ScoreGradeC),
        new LuaEnum("ET_ScoreGradeB", EnumConstants.ET_ScoreGradeB),
        new LuaEnum("ET_ScoreGradeA", EnumConstants.ET_ScoreGradeA),
        new LuaEnum("ET_ScoreGradeS", EnumConstants.ET_ScoreGradeS),
        new LuaEnum("EC_PlayerMonsterHPRatio", EnumConstants.EC_PlayerMonsterHPRatio),
        new LuaEnum("EC_PlayerMonsterAttRatio", EnumConstants.EC_PlayerMonsterAttRatio),
        new LuaEnum("EC_ActivityGoldCustomRatio", EnumConstants.EC_ActivityGoldCustomRatio),
        new LuaEnum("EC_ActivityGoldAdvanceRatio", EnumConstants.EC_ActivityGoldAdvanceRatio),
        new LuaEnum("EC_ActivityGoldBossRatio", EnumConstants.EC_ActivityGoldBossRatio),
        new LuaEnum("EC_ActivityGoldMonsterDisappear", EnumConstants.EC_ActivityGoldMonsterDisappear),
        new LuaEnum("EC_ActivityGoldMonsterCustomDropNum", EnumConstants.EC_ActivityGoldMonsterCustomDropNum),
        new LuaEnum("EC_ActivityGoldMonsterAdvanceDropNum", EnumConstants.EC_ActivityGoldMonsterAdvanceDropNum),
        new LuaEnum("EC_ActivityGoldMonsterSuraDropNum", EnumConstants.EC_ActivityGoldMonsterSuraDropNum),
        new LuaEnum("EC_ExpedtionMonsetLv", EnumConstants.EC_ExpedtionMonsetLv),
        new LuaEnum("EC_ExpedtionMonsterDiff", EnumConstants.EC_ExpedtionMonsterDiff),
        new LuaEnum("EC_HideMonsterLifeTime", EnumConstants.EC_HideMonsterLifeTime),
        new LuaEnum("EC_PvpHeroColliderScale", EnumConstants.EC_PvpHeroColliderScale),
        new LuaEnum("RenderSettingsParam", EnumConstants.RenderSettingsParam),
        new LuaEnum("EC_ChargeSkillMinDamagePercent", EnumConstants.EC_ChargeSkillMinDamagePercent),
        new LuaEnum("EC_MonsterRageRate", EnumConstants.EC_MonsterRageRate),
        new LuaEnum("EC_MonsterRageAttAdv", EnumConstants.EC_MonsterRageAttAdv),
        new LuaEnum("EC_JingYinRageRate", EnumConstants.EC_JingYinRageRate),
        new LuaEnum("EC_JingYinRageAttAdv", EnumConstants.EC_JingYinRageAttAdv),
        new LuaEnum("EC_BossRageRate", EnumConstants.EC_BossRageRate),
        new LuaEnum("EC_BossRageAttAdv1", EnumConstants.EC_BossRageAttAdv1),
        new LuaEnum("EC_BossRageAttAdv2", EnumConstants.EC_BossRageAttAdv2),
        new LuaEnum("EC_MonsterinvincibleTime", EnumConstants.EC_MonsterinvincibleTime),
        new LuaEnum("EC_PABodyValueRecoveryTime", EnumConstants.EC_PABodyValueRecoveryTime),
        new LuaEnum("EC_MaxRageValue", EnumConstants.EC_MaxRageValue),
        new LuaEnum("EC_MinSingleAttRageValue", EnumConstants.EC_MinSingleAttRageValue),
        new LuaEnum("EC_MAXSingleAttRageValue", EnumConstants.EC_MAXSingleAttRageValue),
        new LuaEnum("EC_QteExtraRageValue", EnumConstants.EC_QteExtraRageValue),
        new LuaEnum("EC_QteTrggerRate", EnumConstants.EC_QteTrggerRate),
        new LuaEnum("EC_QTETriggerMaxHp", EnumConstants.EC_QTETriggerMaxHp),
        new LuaEnum("EC_QTETriggerMinHp", EnumConstants.EC_QTETriggerMinHp),
        new LuaEnum("EC_QTECD", EnumConstants.EC_QTECD),
        new LuaEnum("EC_AdsorptionTime", EnumConstants.EC_AdsorptionTime),
        new LuaEnum("EC_FemaleStropStartHeight", EnumConstants.EC_FemaleStropStartHeight),
        new LuaEnum("EC_PABodyValueRecovery", EnumConstants.EC_PABodyValueRecovery),
        new LuaEnum("EC_PVPHpMultiple", EnumConstants.EC_PVPHpMultiple),
        new LuaEnum("EC_PowerSupressNum", EnumConstants.EC_PowerSupressNum),
        new LuaEnum("EC_PowerSupressLow", EnumConstants.EC_PowerSupressLow),
        new LuaEnum("EC_PowerSupressHigh", EnumConstants.EC_PowerSupressHigh),
        new LuaEnum("EC_PowerStartRatio", EnumConstants.EC_PowerStartRatio),
        new LuaEnum("EC_PowerAttRatio", EnumConstants.EC_PowerAttRatio),
        new LuaEnum("EC_PauseOpebLv", EnumConstants.EC_PauseOpebLv),
        new LuaEnum("EC_QTEOpenLevel", EnumConstants.EC_QTEOpenLevel),
        new LuaEnum("EC_GuildRecruitInterval", EnumConstants.EC_GuildRecruitInterval),
        new LuaEnum("EC_CreateGuildGold", EnumConstants.EC_CreateGuildGold),
        new LuaEnum("EC_CreateGuildDiamond", EnumConstants.EC_CreateGuildDiamond),
        new LuaEnum("EC_GuildNameLength", EnumConstants.EC_GuildNameLength),
        new LuaEnum("EC_GuildAnnounceLength", EnumConstants.EC_GuildAnnounceLength),
        new LuaEnum("EC_GuildDiceTime", EnumConstants.EC_GuildDiceTime),
        new LuaEnum("EC_GuildDiceBuyTimes", EnumConstants.EC_GuildDiceBuyTimes),
        new LuaEnum("EC_GuildDiceBuyCost", EnumConstants.EC_GuildDiceBuyCost),
        new LuaEnum("EC_GuildBootyStartTime", EnumConstants.EC_GuildBootyStartTime),
        new LuaEnum("EC_GuildBootyEndTime", EnumConstants.EC_GuildBootyEndTime),
        new LuaEnum("EC_GuildTreasureTowerOpenLv", EnumConstants.EC_GuildTreasureTowerOpenLv),
        new LuaEnum("EC_GuildMineOpenLv", EnumConstants.EC_GuildMineOpenLv),
        new LuaEnum("EC_GuildRaidOpenLv", EnumConstants.EC_GuildRaidOpenLv),
        new LuaEnum("EC_GuildWarOpenLv", EnumConstants.EC_GuildWarOpenLv),
        new LuaEnum("EC_GuildCangbaogeFloor1", EnumConstants.EC_GuildCangbaogeFloor1),
        new LuaEnum("EC_GuildCangbaogeFloor2", EnumConstants.EC_GuildCangbaogeFloor2),
        new LuaEnum("EC_GuildCangbaogeFloor3", EnumConstants.EC_GuildCangbaogeFloor3),
        new LuaEnum("EC_GuildCangbaogeFloor4", EnumConstants.EC_GuildCangbaogeFloor4),
        new LuaEnum("EC_GuildBootyOpenLv", EnumConstants.EC_GuildBootyOpenLv),
        new LuaEnum("EC_GuildCangbaogeJump", EnumConstants.EC_GuildCangbaogeJump),
        new LuaEnum("EC_GuildShopOpenLv", EnumConstants.EC_GuildShopOpenLv),
        new LuaEnum("EC_GuildDonateOpenLv", EnumConstants.EC_GuildDonateOpenLv),
        new LuaEnum("EC_GuildDonateCount", EnumConstants.EC_GuildDonateCount),
        new LuaEnum("EC_WB_OpenLv", EnumConstants.EC_WB_OpenLv),
        new LuaEnum("EC_WB_BeginTime", EnumConstants.EC_WB_BeginTime),
        new LuaEnum("EC_WB_AC_TOTAL_TIME", EnumConstants.EC_WB_AC_TOTAL_TIME),
        new LuaEnum("EC_WB_First_BroadCast_TIME", EnumConstants.EC_WB_First_BroadCast_TIME),
        new LuaEnum("EC_WB_2ND_BROADCAST_TIME", EnumConstants.EC_WB_2ND_BROADCAST_TIME),
        new LuaEnum("EC_WB_3IRD_BROADCAST_TIME", EnumConstants.EC_WB_3IRD_BROADCAST_TIME),
        new LuaEnum("EC_WB_4TH_BROADCAST_TIME", EnumConstants.EC_WB_4TH_BROADCAST_TIME),
        new LuaEnum("EC_WB_5TH_BROADCAST_TIME", EnumConstants.EC_WB_5TH_BROADCAST_TIME),
        new LuaEnum("EC_WB_6TH_BROADCAST_TIME", EnumConstants.EC_WB_6TH_BROADCAST_TIME),
        new LuaEnum("EC_WB_RESURRECTION_TIME", EnumConstants.EC_WB_RESURRECTION_TIME),
        new LuaEnum("EC_WB_BUY_RESURRECTION_DIAMONDS_NUM", EnumConstants.EC_WB_BUY_RESURRECTION_DIAMONDS_NUM),
        new LuaEnum("EC_WB_CHANGE_DEF_RATE", EnumConstants.EC_WB_CHANGE_DEF_RATE),
        new LuaEnum("EC_WB_KillerBoss_PRIZE_TIMES", EnumConstants.EC_WB_KillerBoss_PRIZE_TIMES),
        new LuaEnum("EC_WB_BOSS_HP_NUM", EnumConstants.EC_WB_BOSS_HP_NUM),
        new LuaEnum("EC_CHIBI_SceneBuffTime", EnumConstants.EC_CHIBI_SceneBuffTime),
        new LuaEnum("EC_SNATCH_REFRESH_DIAMOND", EnumConstants.EC_SNATCH_REFRESH_DIAMOND),
        new LuaEnum("EC_SNATCH_FRERESH_CD", EnumConstants.EC_SNATCH_FRERESH_CD),
        new LuaEnum("EC_SNATCH_BUY_HOUR", EnumConstants.EC_SNATCH_BUY_HOUR),
        new LuaEnum("EC_SNATCH_MAX_AVOID", EnumConstants.EC_SNATCH_MAX_AVOID),
        new LuaEnum("EC_SNATCH_AFTER_SNATCHED", EnumConstants.EC_SNATCH_AFTER_SNATCHED),
        new LuaEnum("EC_SNATCH_OP_A", EnumConstants.EC_SNATCH_OP_A),
        new LuaEnum("EC_SNATCH_OP_K", EnumConstants.EC_SNATCH_OP_K),
        new LuaEnum("EC_SNATCH_HP_NUM", EnumConstants.EC_SNATCH_HP_NUM),
        new LuaEnum("EC_SNATCH_GAME_TIME", EnumConstants.EC_SNATCH_GAME_TIME),
        new LuaEnum("Buff_MinMoveSpeedAdd", EnumConstants.Buff_MinMoveSpeedAdd),
        new LuaEnum("Buff_MaxMoveSpeedAdd", EnumConstants.Buff_MaxMoveSpeedAdd),
        new LuaEnum("Buff_MinBloodReturnCoef", EnumConstants.Buff_MinBloodReturnCoef),
        new LuaEnum("Buff_MaxBloodReturnCoef", EnumConstants.Buff_MaxBloodReturnCoef),
        new LuaEnum("Buff_MinReduceCtl", EnumConstants.Buff_MinReduceCtl),
        new LuaEnum("Buff_MaxReduceCtl", EnumConstants.Buff_MaxReduceCtl),
        new LuaEnum("Buff_MinAttackSpeed", EnumConstants.Buff_MinAttackSpeed),
        new LuaEnum("Buff_MaxAttackSpeed", EnumConstants.Buff_MaxAttackSpeed),
        new LuaEnum("Player_HitSoundIntervalTime", EnumConstants.Player_HitSoundIntervalTime),
        new LuaEnum("Worship_FirstCode", EnumConstants.Worship_FirstCode),
        new LuaEnum("Worship_SecondCode", EnumConstants.Worship_SecondCode),
        new LuaEnum("Worship_EggFirstCode", EnumConstants.Worship_EggFirstCode),
        new LuaEnum("Worship_EggSecondCode", EnumConstants.Worship_EggSecondCode),
        new LuaEnum("BackAttackAngle", EnumConstants.BackAttackAngle),
        new LuaEnum("BackAttackCoeff", EnumConstants.BackAttackCoeff),
        new LuaEnum("CountryChangeTime", EnumConstants.CountryChangeTime),
        new LuaEnum("CountryPKLevel", EnumConstants.CountryPKLevel),
        new LuaEnum("CountryDayFeatNum", EnumConstants.CountryDayFeatNum),
        new LuaEnum("CountryDonateTime", EnumConstants.CountryDonateTime),
        new LuaEnum("CountryNoticeLimit", EnumConstants.CountryNoticeLimit),
        new LuaEnum("CountryMedicineItemID", EnumConstants.CountryMedicineItemID),
        new LuaEnum("CountryStealthID", EnumConstants.CountryStealthID),
        new LuaEnum("CountryStealthTime", EnumConstants.CountryStealthTime),
        new LuaEnum("CountryComboDuration", EnumConstants.CountryComboDuration),
        new LuaEnum("MainCityMaxDisplayPlayerNum", EnumConstants.MainCityMaxDisplayPlayerNum),
        new LuaEnum("MainCityMinDisplayDis", EnumConstants.MainCityMinDisplayDis),
        new LuaEnum("MainCityRefreshTime", EnumConstants.MainCityRefreshTime),
        new LuaEnum("LowBookCount", EnumConstants.LowBookCount),
        new LuaEnum("MiddleBookCount", EnumConstants.MiddleBookCount),
        new LuaEnum("LowBookSalary", EnumConstants.LowBookSalary),
        new LuaEnum("MiddleBookSalary", EnumConstants.MiddleBookSalary),
        new LuaEnum("SuperBookSalary", EnumConstants.SuperBookSalary),
        new LuaEnum("CountryAutoLockDis", EnumConstants.CountryAutoLockDis),
        new LuaEnum("CountryManuallyLockDis", EnumConstants.CountryManuallyLockDis),
        new LuaEnum("GuildDonateRewardCount", EnumConstants.GuildDonateRewardCount),
        new LuaEnum("CountryBorderRollCD", EnumConstants.CountryBorderRollCD),
        new LuaEnum("GuildPeachPartyPerEatMax", EnumConstants.GuildPeachPartyPerEatMax),
        new LuaEnum("GuildPeachPartyPerEatTime", EnumConstants.GuildPeachPartyPerEatTime),
        new LuaEnum("GuildPeachPartyLastTime", EnumConstants.GuildPeachPartyLastTime),
        new LuaEnum("PrimaryPeachPartyExpCount", EnumConstants.PrimaryPeachPartyExpCount),
        new LuaEnum("MediumPeachPartyExpCount", EnumConstants.MediumPeachPartyExpCount),
        new LuaEnum("AdvancePeachPartyExpCount", EnumConstants.AdvancePeachPartyExpCount),
        new LuaEnum("PrimaryPeachPartyDiamond", EnumConstants.PrimaryPeachPartyDiamond),
        new LuaEnum("MediumPeachPartyDiamond", EnumConstants.MediumPeachPartyDiamond),
        new LuaEnum("AdvancePeachPartyDiamond", EnumConstants.AdvancePeachPartyDiamond),
        new LuaEnum("GuildPeachPartyOpenLevel", EnumConstants.GuildPeachPartyOpenLevel),
        new LuaEnum("GuildYabiaoGuardOpenLevel", EnumConstants.GuildYabiaoGuardOpenLevel),
        new LuaEnum("WorldBossWarnOpenLevel", EnumConstants.WorldBossWarnOpenLevel),
        new LuaEnum("DownloadMinLevel", EnumConstants.DownloadMinLevel),
        new LuaEnum("CountryCardRedPointLevel", EnumConstants.CountryCardRedPointLevel),
        new LuaEnum("UnlockWeaponLevel", EnumConstants.UnlockWeaponLevel),
        new LuaEnum("EquipShengPinVipLevel", EnumConstants.EquipShengPinVipLevel),
        new LuaEnum("EquipInheritCloseTime", EnumConstants.EquipInheritCloseTime),
    };

    /// <summary>
    /// Takes the native pointer of a Lua state and passes it unchanged to both registration calls,
    /// with no check of its own, so L must already refer to a live state. Both calls use the
    /// library name EnumConstants, so the constant names and the conversion function are grouped
    /// under one name in Lua; a script would reach the function as EnumConstants.IntToEnum(5).
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Registers the whole enums array in one call. Arrays are reference types, so this is the
        // same table built during type initialization, and its strings are the names Lua scripts
        // use.
        LuaScriptMgr.RegisterLib(L, "EnumConstants", enums);
        // Adds IntToEnum to the EnumConstants library under the Lua name IntToEnum. The method
        // group is converted to the delegate type RegisterFunc expects, which is why IntToEnum has
        // to keep its shape of an IntPtr parameter and an int result.
        LuaScriptMgr.RegisterFunc(L, "EnumConstants", IntToEnum, "IntToEnum");
    }

    /// <summary>
    /// MonoPInvokeCallback marks the method as a callback that native Lua code invokes through a
    /// LuaCSFunction delegate. On ahead-of-time compiled Mono and IL2CPP builds, this attribute
    /// together with the method being static is what lets native code reach it, so turning it into
    /// an instance method or dropping the attribute would cut that route.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(IntPtr L)
    {
        // Reads stack slot 1, the first argument the script passed. In the Lua C API, lua_tonumber
        // returns a Lua number and gives 0 when the value is neither a number nor a numeric
        // string, so a missing or non-numeric argument becomes member value 0. The explicit cast
        // truncates toward zero: 3.9 becomes 3 and -2.5 becomes -2. A number outside the int range
        // has no defined result in an unchecked C# cast.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // Casting an int to an enum in C# never checks that a named member exists. Any integer,
        // for example 9999, yields an EnumConstants value even if no entry above carries that
        // number, and the Lua side gets no error for an unknown code.
        EnumConstants o = (EnumConstants)arg0;
        // PushEnum places the converted value on top of the Lua stack, where it becomes the
        // function's result. What is pushed is exactly the truncated argument, so only its integer
        // part survives.
        LuaScriptMgr.PushEnum(L, o);
        // Tells Lua how many values were pushed, here the single PushEnum above, so the script
        // receives one return value. This count has to change along with the number of pushes if
        // the body changes.
        return 1;
    }
}
