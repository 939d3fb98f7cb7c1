/*
 * Exposes the EnumFunctionID enum to Lua in the same way as the EnumConstants wrapper. A static
 * name-to-member table is registered as the library EnumFunctionID, and IntToEnum turns a Lua
 * number back into an EnumFunctionID value. Register has to run on a Lua state before scripts can
 * use either.
 */
using System;
using LuaInterface;
/// <summary>
/// Has no instance state; it is used only through the static Register.
/// </summary>
public class EnumFunctionIDWrap
{
    /// <summary>
    /// Entries include Max, CGG_BELOW and ALL_MAX alongside the other members, so scripts see them
    /// by name like any other value. Each string repeats its member's identifier and has to change
    /// with it.
    /// </summary>
    private static readonly LuaEnum[] enums = new LuaEnum[]
    {
        new LuaEnum("SkillSystem", EnumFunctionID.SkillSystem),
        new LuaEnum("FubenSystem", EnumFunctionID.FubenSystem),
        new LuaEnum("WeaponSystem", EnumFunctionID.WeaponSystem),
        new LuaEnum("EquipSystem", EnumFunctionID.EquipSystem),
        new LuaEnum("JubaogeSystem", EnumFunctionID.JubaogeSystem),
        new LuaEnum("Fujiang1System", EnumFunctionID.Fujiang1System),
        new LuaEnum("TaskSystem", EnumFunctionID.TaskSystem),
        new LuaEnum("WushuangSkill", EnumFunctionID.WushuangSkill),
        new LuaEnum("StrongEquip", EnumFunctionID.StrongEquip),
        new LuaEnum("SemiAutomaticComba", EnumFunctionID.SemiAutomaticComba),
        new LuaEnum("FullyAutomaticCombat", EnumFunctionID.FullyAutomaticCombat),
        new LuaEnum("ArenaSystem", EnumFunctionID.ArenaSystem),
        new LuaEnum("OperatingAnnouncement", EnumFunctionID.OperatingAnnouncement),
        new LuaEnum("WeaponCompound", EnumFunctionID.WeaponCompound),
        new LuaEnum("Fujiang2", EnumFunctionID.Fujiang2),
        new LuaEnum("SignInSystem", EnumFunctionID.SignInSystem),
        new LuaEnum("FriendSystem", EnumFunctionID.FriendSystem),
        new LuaEnum("ChatSystem", EnumFunctionID.ChatSystem),
        new LuaEnum("NorthStation", EnumFunctionID.NorthStation),
        new LuaEnum("SecondWeapon", EnumFunctionID.SecondWeapon),
        new LuaEnum("Juxianzhuang", EnumFunctionID.Juxianzhuang),
        new LuaEnum("Fujiang3", EnumFunctionID.Fujiang3),
        new LuaEnum("XiuluoMode", EnumFunctionID.XiuluoMode),
        new LuaEnum("StoreLv2", EnumFunctionID.StoreLv2),
        new LuaEnum("StoreLv3", EnumFunctionID.StoreLv3),
        new LuaEnum("StoreLv4", EnumFunctionID.StoreLv4),
        new LuaEnum("Store", EnumFunctionID.Store),
        new LuaEnum("Rescue", EnumFunctionID.Rescue),
        new LuaEnum("Guoguanzhanjiang", EnumFunctionID.Guoguanzhanjiang),
        new LuaEnum("StrongWeapon", EnumFunctionID.StrongWeapon),
        new LuaEnum("GongHuiSystem", EnumFunctionID.GongHuiSystem),
        new LuaEnum("WorldBoss", EnumFunctionID.WorldBoss),
        new LuaEnum("ShenShou", EnumFunctionID.ShenShou),
        new LuaEnum("BaoShi", EnumFunctionID.BaoShi),
        new LuaEnum("CheLunZhan", EnumFunctionID.CheLunZhan),
        new LuaEnum("SnatchOpenFun", EnumFunctionID.SnatchOpenFun),
        new LuaEnum("TeamFuben", EnumFunctionID.TeamFuben),
        new LuaEnum("SendFlower", EnumFunctionID.SendFlower),
        new LuaEnum("PelteVo", EnumFunctionID.PelteVo),
        new LuaEnum("Phalanx", EnumFunctionID.Phalanx),
        new LuaEnum("Rank", EnumFunctionID.Rank),
        new LuaEnum("Wing", EnumFunctionID.Wing),
        new LuaEnum("Clothes", EnumFunctionID.Clothes),
        new LuaEnum("JubaogeDiamond", EnumFunctionID.JubaogeDiamond),
        new LuaEnum("Fish", EnumFunctionID.Fish),
        new LuaEnum("GuildYayun", EnumFunctionID.GuildYayun),
        new LuaEnum("Mail", EnumFunctionID.Mail),
        new LuaEnum("Tower", EnumFunctionID.Tower),
        new LuaEnum("Pet", EnumFunctionID.Pet),
        new LuaEnum("RTPVPKServer", EnumFunctionID.RTPVPKServer),
        new LuaEnum("FuWen", EnumFunctionID.FuWen),
        new LuaEnum("RTPVP1v1PKServer", EnumFunctionID.RTPVP1v1PKServer),
        new LuaEnum("GuildWar", EnumFunctionID.GuildWar),
        new LuaEnum("YaBiao", EnumFunctionID.YaBiao),
        new LuaEnum("TransferHuaGuoShan", EnumFunctionID.TransferHuaGuoShan),
        new LuaEnum("TransferWangCheng", EnumFunctionID.TransferWangCheng),
        new LuaEnum("GuildPeachParty", EnumFunctionID.GuildPeachParty),
        new LuaEnum("Country", EnumFunctionID.Country),
        new LuaEnum("DailyActivity", EnumFunctionID.DailyActivity),
        new LuaEnum("Team", EnumFunctionID.Team),
        new LuaEnum("Max", EnumFunctionID.Max),
        new LuaEnum("CGG_BELOW", EnumFunctionID.CGG_BELOW),
        new LuaEnum("MeiliWorship", EnumFunctionID.MeiliWorship),
        new LuaEnum("ArenaWorship", EnumFunctionID.ArenaWorship),
        new LuaEnum("CangBaoGe", EnumFunctionID.CangBaoGe),
        new LuaEnum("GongHuiZhan", EnumFunctionID.GongHuiZhan),
        new LuaEnum("GongHuiFuBen", EnumFunctionID.GongHuiFuBen),
        new LuaEnum("GuildTerriotryMax", EnumFunctionID.GuildTerriotryMax),
        new LuaEnum("CountryPeerage", EnumFunctionID.CountryPeerage),
        new LuaEnum("Download", EnumFunctionID.Download),
        new LuaEnum("ALL_MAX", EnumFunctionID.ALL_MAX),
    };

    /// <summary>
    /// Both calls target the library name EnumFunctionID, so the names and the function appear
    /// together, reached from Lua as EnumFunctionID.IntToEnum(n). L is passed through unchecked.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "EnumFunctionID", enums);
        // The method group becomes the delegate RegisterFunc expects, tying IntToEnum to the
        // IntPtr in, int out shape.
        LuaScriptMgr.RegisterFunc(L, "EnumFunctionID", IntToEnum, "IntToEnum");
    }

    /// <summary>
    /// Stays static and tagged so that native Lua can call it through a LuaCSFunction delegate on
    /// ahead-of-time builds.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(IntPtr L)
    {
        // A non-numeric or missing argument reads as 0, and a fractional one is truncated toward
        // zero, so 12.7 gives 12 and -0.5 gives 0.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        // No range check is made: any integer becomes an EnumFunctionID, whether or not a listed
        // member has that value.
        EnumFunctionID o = (EnumFunctionID)arg0;
        // The converted value goes on top of the Lua stack as the function's result.
        LuaScriptMgr.PushEnum(L, o);
        // Returns the count of values pushed, which is the single enum result.
        return 1;
    }
}
