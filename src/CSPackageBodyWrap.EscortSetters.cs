/*
 * Lets Lua scripts assign the request members of a tortador.CSPackageBody object, with one static
 * callback for each member. Every callback follows the same steps. It reads the target from Lua
 * stack slot 1 and raises a Lua error when that resolves to null. It then converts slot 3 to the
 * member's type with LuaScriptMgr.GetNetObject, stores it, and pushes no results. The callbacks
 * share no state and may be called in any order, but within each one the null check must come
 * before the cast and assignment.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The attribute marks this static method as callable from native Lua code, which Mono AOT
	/// builds need for a managed method passed as a LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_retrieveExpReq(IntPtr L)
	{
		// Slot 1 holds the object being assigned to; slot 2 is not read by this setter.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// A null here can come from a plain Lua table, which maps to no managed object, or from a
		// nil value; the branch below picks the message for each case.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and, in standard Lua, does not return, so the cast
				// below runs only with a non-null obj.
				LuaDLL.luaL_error(L, "unknown member name retrieveExpReq");
			}
			else
			{
				// This branch is reached for any slot-1 type other than a table, for example nil.
				LuaDLL.luaL_error(L, "attempt to index retrieveExpReq on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).retrieveExpReq = LuaScriptMgr.GetNetObject<tortador.CSRetrieveExpReq>(L, 3);
		// Zero tells Lua that no values were pushed as results.
		return 0;
	}

	/// <summary>
	/// Runs the same steps for mallDiamondBuyReq; a non-null obj that is not a CSPackageBody makes
	/// the cast throw InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mallDiamondBuyReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mallDiamondBuyReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mallDiamondBuyReq on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).mallDiamondBuyReq = LuaScriptMgr.GetNetObject<tortador.CSMallDiamondBuyReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns activeGetRewardReq, converting slot 3 to CSActiveGetRewardReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_activeGetRewardReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activeGetRewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activeGetRewardReq on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).activeGetRewardReq = LuaScriptMgr.GetNetObject<tortador.CSActiveGetRewardReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns areaRTmonsterFinishReq; the error text names this member, so a Lua error message
	/// shows which assignment failed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaRTmonsterFinishReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaRTmonsterFinishReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaRTmonsterFinishReq on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).areaRTmonsterFinishReq = LuaScriptMgr.GetNetObject<tortador.CSAreaRTmonsterFinishReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns cwarDeclare, taking slot 3 as a CSCWarDeclare.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cwarDeclare(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cwarDeclare");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cwarDeclare on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).cwarDeclare = LuaScriptMgr.GetNetObject<tortador.CSCWarDeclare>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns cwarAttackGuard, taking slot 3 as a CSCWarAttackGuard.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cwarAttackGuard(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cwarAttackGuard");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cwarAttackGuard on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).cwarAttackGuard = LuaScriptMgr.GetNetObject<tortador.CSCWarAttackGuard>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns escortAttack, storing whatever GetNetObject returns for slot 3 without further
	/// checks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_escortAttack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name escortAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index escortAttack on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).escortAttack = LuaScriptMgr.GetNetObject<tortador.CSEscortAttack>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns escortRefreshQuality, taking slot 3 as a CSEscortRefreshQuality.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_escortRefreshQuality(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name escortRefreshQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index escortRefreshQuality on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).escortRefreshQuality = LuaScriptMgr.GetNetObject<tortador.CSEscortRefreshQuality>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns escortProtectOpen, taking slot 3 as a CSEscortProtectOpen.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_escortProtectOpen(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name escortProtectOpen");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index escortProtectOpen on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).escortProtectOpen = LuaScriptMgr.GetNetObject<tortador.CSEscortProtectOpen>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns escortGiveSalary, taking slot 3 as a CSEscortGiveSalary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_escortGiveSalary(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name escortGiveSalary");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index escortGiveSalary on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).escortGiveSalary = LuaScriptMgr.GetNetObject<tortador.CSEscortGiveSalary>(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns findExpFind, taking slot 3 as a CSFindExpFind; this is the last setter here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_findExpFind(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name findExpFind");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index findExpFind on a nil value");
			}
		}

		((tortador.CSPackageBody)obj).findExpFind = LuaScriptMgr.GetNetObject<tortador.CSFindExpFind>(L, 3);
		// Like every setter here, it returns zero because an assignment yields no Lua value.
		return 0;
	}
}
