/*
 * Exposes the EquipType values to Lua as a table named EquipType with seven named entries and an
 * IntToEnum function.
 */
using System;
using LuaInterface;

public class EquipTypeWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EquipType", enums);
		LuaScriptMgr.RegisterFunc(L, "EquipType", new LuaCSFunction(IntToEnum), "IntToEnum");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Truncates the number toward zero and casts without a range check, so 9 yields an unnamed
		// EquipType value.
		EquipType o = (EquipType)(int)LuaDLL.lua_tonumber(L, 1);
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	static LuaEnum[] enums = new LuaEnum[] {
		new LuaEnum("Weared", EquipType.Weared),
		new LuaEnum("Nolevel", EquipType.Nolevel),
		new LuaEnum("Canweared", EquipType.Canweared),
		new LuaEnum("CanCombain", EquipType.CanCombain),
		new LuaEnum("Nowear", EquipType.Nowear),
		new LuaEnum("Jinjie", EquipType.Jinjie),
		new LuaEnum("JustShow", EquipType.JustShow),
	};
}
