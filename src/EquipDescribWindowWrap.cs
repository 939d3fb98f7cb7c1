/*
 * Binds the EquipDescribWindow class into Lua: regs maps each Lua-visible name to a static
 * wrapper, and Register installs that table under the name EquipDescribWindow together with the
 * name WindowRoot. Each wrapper reads its arguments from fixed Lua stack slots, converts them,
 * calls the matching EquipDescribWindow member, pushes any result and returns how many values it
 * pushed. Instance wrappers take the window itself in slot 1, while the static wrappers start
 * their real arguments at slot 1.
 */
using System;
using LuaInterface;
using UnityEngine;
using zenrelin;
using static CCardSys;

public class EquipDescribWindowWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("InitWindow", InitWindow),
		new LuaMethod("ClearTempData", ClearTempData),
		new LuaMethod("InitWindowByEquip", InitWindowByEquip),
		new LuaMethod("InitWindowItemForLua", InitWindowItemForLua),
		new LuaMethod("SetIsNeedGetTargetNum", SetIsNeedGetTargetNum),
		new LuaMethod("GetCanFightTrans", GetCanFightTrans),
		new LuaMethod("New", _CreateEquipDescribWindow),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Empty, so no fields or properties of the window are readable from Lua through this binding.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEquipDescribWindow(IntPtr L)
	{
		// New accepts no arguments; any argument, including the library table passed as self by a
		// colon call, raises a Lua error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			EquipDescribWindow obj = new EquipDescribWindow();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the following return
			// 0 only completes the method's paths.
			LuaDLL.luaL_error(L, "invalid arguments to method: EquipDescribWindow.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(EquipDescribWindow));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EquipDescribWindow", typeof(EquipDescribWindow), regs, fields, "WindowRoot");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitWindow(IntPtr L)
	{
		// Exactly three values are required: the window in slot 1, then the bool and the number;
		// the number is truncated toward zero, so 4.8 passes 4.
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipDescribWindow obj = (EquipDescribWindow)LuaScriptMgr.GetNetObject(L, 1, typeof(EquipDescribWindow));
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitWindow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTempData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		EquipDescribWindow obj = (EquipDescribWindow)LuaScriptMgr.GetNetObject(L, 1, typeof(EquipDescribWindow));
		obj.ClearTempData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitWindowByEquip(IntPtr L)
	{
		// Static call, so all five slots are real arguments; a colon call would add a sixth value
		// and fail this exact count.
		LuaScriptMgr.CheckArgsCount(L, 5);
		EquipType arg0 = (EquipType)LuaScriptMgr.GetNetObject(L, 1, typeof(EquipType));
		ResItem arg1 = (ResItem)LuaScriptMgr.GetNetObject(L, 2, typeof(ResItem));
		CCard arg2 = (CCard)LuaScriptMgr.GetNetObject(L, 3, typeof(CCard));
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 5);
		EquipDescribWindow.InitWindowByEquip(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitWindowItemForLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		EquipType arg0 = (EquipType)LuaScriptMgr.GetNetObject(L, 1, typeof(EquipType));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		EquipDescribWindow.InitWindowItemForLua(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIsNeedGetTargetNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		EquipDescribWindow.SetIsNeedGetTargetNum(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCanFightTrans(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The stack count picks the overload: window:GetCanFightTrans() has count 1 and calls the
		// parameterless version, window:GetCanFightTrans(3) has count 2 and passes 3; any other
		// count falls through to the error.
		if (count == 1)
		{
			EquipDescribWindow obj = (EquipDescribWindow)LuaScriptMgr.GetNetObject(L, 1, typeof(EquipDescribWindow));
			Transform o = obj.GetCanFightTrans();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			EquipDescribWindow obj = (EquipDescribWindow)LuaScriptMgr.GetNetObject(L, 1, typeof(EquipDescribWindow));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			Transform o = obj.GetCanFightTrans(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: EquipDescribWindow.GetCanFightTrans");
		return 0;
	}
}
