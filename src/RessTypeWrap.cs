/*
 * Publishes the RessType enum to Lua as a table named RessType whose entries map each listed name
 * to its enum value. It also adds an IntToEnum function that turns a plain number back into a
 * RessType. Register must run on a Lua state before scripts can read RessType.RT_Window and the
 * rest.
 */
using System;
using LuaInterface;

public class RessTypeWrap
{
	/// <summary>
	/// Each Lua key is the string given here, so scripts must use these exact spellings, e.g.
	/// RT_Weanpon and RT_CommonUItem.
	/// </summary>
	static LuaEnum[] enums = new LuaEnum[]
	{
		new LuaEnum("RT_Window", RessType.RT_Window),
		new LuaEnum("RT_UIItem", RessType.RT_UIItem),
		new LuaEnum("RT_UICamera", RessType.RT_UICamera),
		new LuaEnum("RT_MonsterPrefab", RessType.RT_MonsterPrefab),
		new LuaEnum("RT_SkillItem", RessType.RT_SkillItem),
		new LuaEnum("RT_MapElement", RessType.RT_MapElement),
		new LuaEnum("RT_Weanpon", RessType.RT_Weanpon),
		new LuaEnum("RT_WeanponController", RessType.RT_WeanponController),
		new LuaEnum("RT_WeaponAnimController", RessType.RT_WeaponAnimController),
		new LuaEnum("RT_MonsterUIController", RessType.RT_MonsterUIController),
		new LuaEnum("RT_SkillSounds", RessType.RT_SkillSounds),
		new LuaEnum("RT_CommonSounds", RessType.RT_CommonSounds),
		new LuaEnum("RT_Hero", RessType.RT_Hero),
		new LuaEnum("RT_GuideWindow", RessType.RT_GuideWindow),
		new LuaEnum("RT_FightWindow", RessType.RT_FightWindow),
		new LuaEnum("RT_CommonWindow", RessType.RT_CommonWindow),
		new LuaEnum("RT_ActivityWindow", RessType.RT_ActivityWindow),
		new LuaEnum("RT_GuideUIItem", RessType.RT_GuideUIItem),
		new LuaEnum("RT_FightUIItem", RessType.RT_FightUIItem),
		new LuaEnum("RT_CommonUItem", RessType.RT_CommonUItem),
		new LuaEnum("RT_UISounds", RessType.RT_UISounds),
		new LuaEnum("RT_BGSounds", RessType.RT_BGSounds),
		new LuaEnum("RT_UICardSound", RessType.RT_UICardSound),
		new LuaEnum("RT_GuideSounds", RessType.RT_GuideSounds),
		new LuaEnum("RT_LoadingUI", RessType.RT_LoadingUI),
		new LuaEnum("RT_CutSceneSound", RessType.RT_CutSceneSound),
		new LuaEnum("RT_Banner", RessType.RT_Banner),
		new LuaEnum("RT_ActivityItem", RessType.RT_ActivityItem),
		new LuaEnum("RT_Pet", RessType.RT_Pet),
		new LuaEnum("RT_PetSound", RessType.RT_PetSound),
		new LuaEnum("RT_CreatePlayer", RessType.RT_CreatePlayer),
		new LuaEnum("RT_SceneSound", RessType.RT_SceneSound),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "RessType", enums);
		LuaScriptMgr.RegisterFunc(L, "RessType", IntToEnum, "IntToEnum");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The number in slot 1 is truncated to int and cast without a range check; a C# enum cast
		// accepts any int, so 99 yields a RessType even if no member has that value.
		RessType arg0 = (RessType)(int)LuaDLL.lua_tonumber(L, 1);
		LuaScriptMgr.PushEnum(L, arg0);
		return 1;
	}
}
