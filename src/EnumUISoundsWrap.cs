/*
 * Publishes the EnumUISounds values to Lua as a library table named EnumUISounds, holding one
 * named entry per listed member plus an IntToEnum function that turns a number back into the enum.
 * Register is the only entry point: it reads the static enums array and hands IntToEnum to
 * LuaScriptMgr as a native callback. Lua code can then use either the names from the array or
 * plain integers, and IntToEnum converts the integers.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; every member is static, so the Lua side sees only what Register
/// installs.
/// </summary>
public class EnumUISoundsWrap
{
	/// <summary>
	/// Must be called with a live Lua state before any script reads EnumUISounds; both
	/// registrations use the same library name, so IntToEnum is reached under the same name as the
	/// named values.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaEnum in the array becomes one entry of the library, keyed by the string given in
		// its constructor.
		LuaScriptMgr.RegisterLib(L, "EnumUISounds", enums);
		LuaScriptMgr.RegisterFunc(L, "EnumUISounds", new LuaCSFunction(IntToEnum), "IntToEnum");
	}

	/// <summary>
	/// Marks the method as a callback invoked from native Lua code, which under Mono ahead-of-time
	/// builds requires a static method like this one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Argument 1 is read as a Lua number and truncated toward zero by the int cast, so 2.9
		// gives member value 2 and -1.5 gives -1, while a non-numeric argument reads as 0. The
		// enum cast does no range check, so an integer with no named member still comes back as an
		// EnumUISounds value.
		EnumUISounds o = (EnumUISounds)(int)LuaDLL.lua_tonumber(L, 1);
		// PushEnum places the converted value on the Lua stack for the caller.
		LuaScriptMgr.PushEnum(L, o);
		// Tells Lua that exactly one value, the pushed enum, is returned.
		return 1;
	}

	/// <summary>
	/// Static initializers fill this array before Register first reads it. Each name string matches
	/// its C# member name; a member left out of this list cannot be reached by name from Lua but
	/// can still be reached through IntToEnum with its integer.
	/// </summary>
	static LuaEnum[] enums = new LuaEnum[] {
		new LuaEnum("UI_Accept_task", EnumUISounds.UI_Accept_task),
		new LuaEnum("UI_levelup", EnumUISounds.UI_levelup),
		new LuaEnum("UI_Equip_puton_1", EnumUISounds.UI_Equip_puton_1),
		new LuaEnum("UI_Weapon_puton_1", EnumUISounds.UI_Weapon_puton_1),
		new LuaEnum("UI_Receive_Reward_1", EnumUISounds.UI_Receive_Reward_1),
		new LuaEnum("ES_NormalClick", EnumUISounds.ES_NormalClick),
		new LuaEnum("UI_zhanlitisheng", EnumUISounds.UI_zhanlitisheng),
		new LuaEnum("ES_SkillUp", EnumUISounds.ES_SkillUp),
		new LuaEnum("ES_SkillsUp", EnumUISounds.ES_SkillsUp),
		new LuaEnum("UI_New_Function", EnumUISounds.UI_New_Function),
		new LuaEnum("Aync", EnumUISounds.Aync),
		new LuaEnum("ES_Starup", EnumUISounds.ES_Starup),
		new LuaEnum("ES_Wear", EnumUISounds.ES_Wear),
		new LuaEnum("ES_Summon", EnumUISounds.ES_Summon),
		new LuaEnum("ES_Sell", EnumUISounds.ES_Sell),
		new LuaEnum("ES_Read", EnumUISounds.ES_Read),
		new LuaEnum("ES_Cat", EnumUISounds.ES_Cat),
		new LuaEnum("ES_Buy", EnumUISounds.ES_Buy),
		new LuaEnum("ES_GeneralsArise", EnumUISounds.ES_GeneralsArise),
		new LuaEnum("ES_WeaponStrong", EnumUISounds.ES_WeaponStrong),
		new LuaEnum("ES_Lottery", EnumUISounds.ES_Lottery),
		new LuaEnum("ES_UI_Turn_Page_1", EnumUISounds.ES_UI_Turn_Page_1),
		new LuaEnum("UI_Fashion_Buy_1", EnumUISounds.UI_Fashion_Buy_1),
		new LuaEnum("UI_Equipment_Strengthen_1", EnumUISounds.UI_Equipment_Strengthen_1),
		new LuaEnum("UI_Weapons_Strengthen_1", EnumUISounds.UI_Weapons_Strengthen_1),
		new LuaEnum("UI_Equipment_Advanced_1", EnumUISounds.UI_Equipment_Advanced_1),
		new LuaEnum("UI_Pavilion_Flash_1", EnumUISounds.UI_Pavilion_Flash_1),
		new LuaEnum("UI_Pavilion_Goods_1", EnumUISounds.UI_Pavilion_Goods_1),
		new LuaEnum("UI_Weapons_Unlock_1", EnumUISounds.UI_Weapons_Unlock_1),
		new LuaEnum("UI_Skill_Upgrade_1", EnumUISounds.UI_Skill_Upgrade_1),
		new LuaEnum("UI_Checkpoint_Unlock_1", EnumUISounds.UI_Checkpoint_Unlock_1),
		new LuaEnum("UI_Equipment_Weapons_1", EnumUISounds.UI_Equipment_Weapons_1),
		new LuaEnum("UI_Arena_Reset_1", EnumUISounds.UI_Arena_Reset_1),
		new LuaEnum("UI_Refresh_Addition_1", EnumUISounds.UI_Refresh_Addition_1),
		new LuaEnum("UI_Receive_Chest_1", EnumUISounds.UI_Receive_Chest_1),
		new LuaEnum("UI_Physical_Buy_1", EnumUISounds.UI_Physical_Buy_1),
		new LuaEnum("UI_Skill_Points_1", EnumUISounds.UI_Skill_Points_1),
		new LuaEnum("UI_Annex_Extraction_1", EnumUISounds.UI_Annex_Extraction_1),
		new LuaEnum("UI_Equipment_Unlock_1", EnumUISounds.UI_Equipment_Unlock_1),
		new LuaEnum("UI_Pavilion_Fall_1", EnumUISounds.UI_Pavilion_Fall_1),
		new LuaEnum("General_Fish_Failure_1", EnumUISounds.General_Fish_Failure_1),
		new LuaEnum("General_Fish_Great_1", EnumUISounds.General_Fish_Great_1),
		new LuaEnum("General_Fish_Perfect_1", EnumUISounds.General_Fish_Perfect_1),
		new LuaEnum("General_Fish_Success_1", EnumUISounds.General_Fish_Success_1),
		new LuaEnum("General_Fish_Swing_1", EnumUISounds.General_Fish_Swing_1),
		new LuaEnum("General_Fish_Wait_1", EnumUISounds.General_Fish_Wait_1),
		new LuaEnum("General_Fish_Catch_1", EnumUISounds.General_Fish_Catch_1),
		new LuaEnum("UI_Weapons_Switch_1", EnumUISounds.UI_Weapons_Switch_1),
		new LuaEnum("UI_Login_Interface_1", EnumUISounds.UI_Login_Interface_1),
		new LuaEnum("UI_Synthesis_Weapon", EnumUISounds.UI_Synthesis_Weapon),
		new LuaEnum("UI_Synthesis_Equipment", EnumUISounds.UI_Synthesis_Equipment),
		new LuaEnum("UI_Equipment_Gem_1", EnumUISounds.UI_Equipment_Gem_1),
		new LuaEnum("UI_UnEquipment_Gem_1", EnumUISounds.UI_UnEquipment_Gem_1),
		new LuaEnum("UI_Synthesis_Gem_1", EnumUISounds.UI_Synthesis_Gem_1),
		new LuaEnum("UI_Synthesis_Fragment_1", EnumUISounds.UI_Synthesis_Fragment_1),
		new LuaEnum("UI_Task_Complete_1", EnumUISounds.UI_Task_Complete_1),
		new LuaEnum("UI_Wear_Equipment_1", EnumUISounds.UI_Wear_Equipment_1),
		new LuaEnum("UI_yinxian", EnumUISounds.UI_yinxian),
		new LuaEnum("UI_baozha", EnumUISounds.UI_baozha),
		new LuaEnum("UI_zhenfa_shangzhen", EnumUISounds.UI_zhenfa_shangzhen),
		new LuaEnum("UI_zhenfa_shengji", EnumUISounds.UI_zhenfa_shengji),
		new LuaEnum("UI_cangbaoge_zougezi", EnumUISounds.UI_cangbaoge_zougezi),
		new LuaEnum("UI_xiayiceng", EnumUISounds.UI_xiayiceng),
		new LuaEnum("UI_cangbaoge_zhitouzi", EnumUISounds.UI_cangbaoge_zhitouzi),
		new LuaEnum("UI_shengshou_unlock", EnumUISounds.UI_shengshou_unlock),
		new LuaEnum("UI_zhenfa_qianghua", EnumUISounds.UI_zhenfa_qianghua),
		new LuaEnum("UI_Lieutenant_Rising_Star_1", EnumUISounds.UI_Lieutenant_Rising_Star_1),
		new LuaEnum("UI_Sell_1", EnumUISounds.UI_Sell_1),
		new LuaEnum("UI_Worldboss_Victory_1", EnumUISounds.UI_Worldboss_Victory_1),
		new LuaEnum("UI_Equip_Cube_1", EnumUISounds.UI_Equip_Cube_1),
		new LuaEnum("UI_Equip_getoff_1", EnumUISounds.UI_Equip_getoff_1),
		new LuaEnum("ES_Setfire", EnumUISounds.ES_Setfire),
		new LuaEnum("ES_CollectMineral", EnumUISounds.ES_CollectMineral),
		new LuaEnum("ES_CollectStuff", EnumUISounds.ES_CollectStuff),
		new LuaEnum("ES_CollectTask_During", EnumUISounds.ES_CollectTask_During),
		new LuaEnum("ES_Collect_During", EnumUISounds.ES_Collect_During),
		new LuaEnum("ES_CollectTask_End", EnumUISounds.ES_CollectTask_End),
		new LuaEnum("UI_flower_1", EnumUISounds.UI_flower_1),
		new LuaEnum("UI_flower_2", EnumUISounds.UI_flower_2),
		new LuaEnum("UI_flower_3", EnumUISounds.UI_flower_3),
		new LuaEnum("UI_Unlock_Avatar", EnumUISounds.UI_Unlock_Avatar),
		new LuaEnum("UI_Equip_Gem", EnumUISounds.UI_Equip_Gem),
		new LuaEnum("UI_longgongbaozang", EnumUISounds.UI_longgongbaozang),
		new LuaEnum("UI_forge_gem", EnumUISounds.UI_forge_gem),
		new LuaEnum("UI_CountryWarBegin", EnumUISounds.UI_CountryWarBegin),
		new LuaEnum("UI_CountryWarEnd", EnumUISounds.UI_CountryWarEnd),
		new LuaEnum("UI_CountryWarKill", EnumUISounds.UI_CountryWarKill),
		new LuaEnum("UI_Ship_Anima", EnumUISounds.UI_Ship_Anima),
		new LuaEnum("UI_yuhu_1", EnumUISounds.UI_yuhu_1),
		new LuaEnum("UI_yuhu_2", EnumUISounds.UI_yuhu_2),
		new LuaEnum("UI_yuhu_3", EnumUISounds.UI_yuhu_3),
		new LuaEnum("UI_yuhu_4", EnumUISounds.UI_yuhu_4),
		new LuaEnum("ES_Num", EnumUISounds.ES_Num),
	};
}
