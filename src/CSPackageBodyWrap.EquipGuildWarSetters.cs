/*
 * Writes Lua-supplied values into CSPackageBody members, with one static LuaCSFunction callback
 * per member. Every setter reads its receiver from Lua stack slot 1 through
 * LuaScriptMgr.GetLuaObject. It then converts stack slot 3 with LuaScriptMgr.GetNetObject<T> into
 * the member's message type and assigns it through a cast of the receiver to CSPackageBody. When
 * slot 1 yields no object, the setter raises a Lua error that names the member, worded by whether
 * slot 1 is a table. The setters share no state beyond the Lua stack handed to them, so they can
 * run in any order, and each returns 0.
 */
using System;
using LuaInterface;
using tortador;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// Setter for gwarSiegeGRankReq. MonoPInvokeCallback marks this static method so native Lua
	/// code can call it through a LuaCSFunction delegate under ahead-of-time compilation, and every
	/// setter in this file carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarSiegeGRankReq(IntPtr L)
	{
		// Slot 1 is the receiver, and GetLuaObject maps it to the managed object behind it; null
		// means none was found. A mapped object of some other type passes this check, but the
		// CSPackageBody cast before the return then throws InvalidCastException.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// Both branches call luaL_error, which in the Lua C API raises an error carrying its
		// message back to the calling script instead of returning a result.
		if (obj == null)
		{
			// A table in slot 1 that maps to no object is reported as a missing member. Nil and
			// every other non-table value get the nil-index wording, so calling this with nil as
			// the receiver produces the second message.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeGRankReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeGRankReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarSiegeGRankReq = LuaScriptMgr.GetNetObject<CSGWarSiegeGRank>(L, 3);
		// The value was read from slot 3, and slot 2 is never read by this code. Returning 0 tells
		// Lua that the call pushed no results, since an assignment gives the script nothing back.
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelFinalistReq, storing a CSGWarDuelFinalist. As with every gwar type in
	/// this file, the type name drops the Req suffix that the member name carries.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelFinalistReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelFinalistReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelFinalistReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelFinalistReq = LuaScriptMgr.GetNetObject<CSGWarDuelFinalist>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelCanEnterReq, storing a CSGWarDuelCanEnter read from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelCanEnterReq(IntPtr L)
	{
		// The receiver is looked up again on every call, and nothing is cached between this setter
		// and the others.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelCanEnterReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelCanEnterReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelCanEnterReq = LuaScriptMgr.GetNetObject<CSGWarDuelCanEnter>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelEnterReq, storing a CSGWarDuelEnter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelEnterReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelEnterReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelEnterReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelEnterReq = LuaScriptMgr.GetNetObject<CSGWarDuelEnter>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelLeaveReq, storing a CSGWarDuelLeave. A first argument that is neither a
	/// mapped object nor a table yields the nil-index message naming gwarDuelLeaveReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelLeaveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelLeaveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelLeaveReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelLeaveReq = LuaScriptMgr.GetNetObject<CSGWarDuelLeave>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelGetOpponentsReq, storing a CSGWarDuelGetOpponents. Both error texts name
	/// this member, so a failing script assignment is reported under gwarDuelGetOpponentsReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelGetOpponentsReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelGetOpponentsReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelGetOpponentsReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelGetOpponentsReq = LuaScriptMgr.GetNetObject<CSGWarDuelGetOpponents>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelFightOverReq, storing a CSGWarDuelFightOver. Whatever GetNetObject
	/// returns for slot 3 is stored as it is, with no content or range check here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelFightOverReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelFightOverReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelFightOverReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelFightOverReq = LuaScriptMgr.GetNetObject<CSGWarDuelFightOver>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelRoundRstReq, storing a CSGWarDuelRoundRst.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelRoundRstReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelRoundRstReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelRoundRstReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelRoundRstReq = LuaScriptMgr.GetNetObject<CSGWarDuelRoundRst>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelStatusReq, storing a CSGWarDuelStatus.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelStatusReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelStatusReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelStatusReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelStatusReq = LuaScriptMgr.GetNetObject<CSGWarDuelStatus>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelResultReq, storing a CSGWarDuelResult. Assigning a second time replaces
	/// the earlier value, because the member is simply overwritten.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelResultReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelResultReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelResultReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelResultReq = LuaScriptMgr.GetNetObject<CSGWarDuelResult>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelPairsReq, storing a CSGWarDuelPairs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelPairsReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelPairsReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelPairsReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelPairsReq = LuaScriptMgr.GetNetObject<CSGWarDuelPairs>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for gwarDuelUIReq, storing a CSGWarDuelUI; it is the last of the gwar members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gwarDuelUIReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelUIReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelUIReq on a nil value");
			}
		}
		((CSPackageBody)obj).gwarDuelUIReq = LuaScriptMgr.GetNetObject<CSGWarDuelUI>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipStrengthReq. From here on the equip types keep the Req suffix, so
	/// equipStrengthReq takes a CSEquipStrengthReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipStrengthReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipStrengthReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipStrengthReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipStrengthReq = LuaScriptMgr.GetNetObject<CSEquipStrengthReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipEquipsReq, storing a CSEquipEquipsReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipEquipsReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipEquipsReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipEquipsReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipEquipsReq = LuaScriptMgr.GetNetObject<CSEquipEquipsReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipAwakeReq, storing a CSEquipAwakeReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipAwakeReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipAwakeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipAwakeReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipAwakeReq = LuaScriptMgr.GetNetObject<CSEquipAwakeReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipComposeReq, storing a CSEquipComposeReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipComposeReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipComposeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipComposeReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipComposeReq = LuaScriptMgr.GetNetObject<CSEquipComposeReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipWeaponActiveReq, storing a CSEquipWeaponActiveReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipWeaponActiveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipWeaponActiveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipWeaponActiveReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipWeaponActiveReq = LuaScriptMgr.GetNetObject<CSEquipWeaponActiveReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipSellReq, storing a CSEquipSellReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipSellReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipSellReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipSellReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipSellReq = LuaScriptMgr.GetNetObject<CSEquipSellReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipDownReq, storing a CSEquipDownReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipDownReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipDownReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipDownReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipDownReq = LuaScriptMgr.GetNetObject<CSEquipDownReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipWeaponSwapReq, storing a CSEquipWeaponSwapReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipWeaponSwapReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipWeaponSwapReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipWeaponSwapReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipWeaponSwapReq = LuaScriptMgr.GetNetObject<CSEquipWeaponSwapReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipSetQualityReq, storing a CSEquipSetQualityReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipSetQualityReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipSetQualityReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipSetQualityReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipSetQualityReq = LuaScriptMgr.GetNetObject<CSEquipSetQualityReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipResolveReq, storing a CSEquipResolveReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipResolveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipResolveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipResolveReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipResolveReq = LuaScriptMgr.GetNetObject<CSEquipResolveReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipAdvanceReq, storing a CSEquipAdvanceReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipAdvanceReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipAdvanceReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipAdvanceReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipAdvanceReq = LuaScriptMgr.GetNetObject<CSEquipAdvanceReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for equipPromotionReq, storing a CSEquipPromotionReq; it is the last of the equip
	/// members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equipPromotionReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipPromotionReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipPromotionReq on a nil value");
			}
		}
		((CSPackageBody)obj).equipPromotionReq = LuaScriptMgr.GetNetObject<CSEquipPromotionReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PVPChanllengeReq, storing a CSPVPChanllengeReq. The member name starts with
	/// uppercase letters, and the error texts repeat that exact spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PVPChanllengeReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVPChanllengeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVPChanllengeReq on a nil value");
			}
		}
		((CSPackageBody)obj).PVPChanllengeReq = LuaScriptMgr.GetNetObject<CSPVPChanllengeReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for PVPChanllengeReply, storing a CSPVPChanllengeReply. It is the only member in this
	/// file whose name ends in Reply rather than Req.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PVPChanllengeReply(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PVPChanllengeReply");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PVPChanllengeReply on a nil value");
			}
		}
		((CSPackageBody)obj).PVPChanllengeReply = LuaScriptMgr.GetNetObject<CSPVPChanllengeReply>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for chanllengeMove, storing a CSChanllengeMove. It opens the chanllenge group, whose
	/// member names carry neither a Req nor a Reply suffix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chanllengeMove(IntPtr L)
	{
		// GetLuaObject returning null is the only receiver check made here, before the cast.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeMove on a nil value");
			}
		}
		((CSPackageBody)obj).chanllengeMove = LuaScriptMgr.GetNetObject<CSChanllengeMove>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for chanllengeInput, storing a CSChanllengeInput.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chanllengeInput(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeInput");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeInput on a nil value");
			}
		}
		((CSPackageBody)obj).chanllengeInput = LuaScriptMgr.GetNetObject<CSChanllengeInput>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for chanllengeBuff, storing a CSChanllengeBuff.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chanllengeBuff(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeBuff");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeBuff on a nil value");
			}
		}
		((CSPackageBody)obj).chanllengeBuff = LuaScriptMgr.GetNetObject<CSChanllengeBuff>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for chanllengeReady, storing a CSChanllengeReady.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chanllengeReady(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeReady");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeReady on a nil value");
			}
		}
		((CSPackageBody)obj).chanllengeReady = LuaScriptMgr.GetNetObject<CSChanllengeReady>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for chanllengeBuffChangedAttr, storing a CSChanllengeBuffChangedAttr.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chanllengeBuffChangedAttr(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeBuffChangedAttr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeBuffChangedAttr on a nil value");
			}
		}
		((CSPackageBody)obj).chanllengeBuffChangedAttr = LuaScriptMgr.GetNetObject<CSChanllengeBuffChangedAttr>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for chanllengeNormalAttackDamage, storing a CSChanllengeNormalAttackDamage.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chanllengeNormalAttackDamage(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeNormalAttackDamage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeNormalAttackDamage on a nil value");
			}
		}
		((CSPackageBody)obj).chanllengeNormalAttackDamage = LuaScriptMgr.GetNetObject<CSChanllengeNormalAttackDamage>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for chanllengeUseItem, storing a CSChanllengeUseItem; it is the last of the
	/// chanllenge members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chanllengeUseItem(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeUseItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeUseItem on a nil value");
			}
		}
		((CSPackageBody)obj).chanllengeUseItem = LuaScriptMgr.GetNetObject<CSChanllengeUseItem>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for ladder1BuymultipleReq, storing a CSLadder1BuymultipleReq. The digit and the
	/// lowercase "multiple" appear in both names exactly as written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ladder1BuymultipleReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ladder1BuymultipleReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ladder1BuymultipleReq on a nil value");
			}
		}
		((CSPackageBody)obj).ladder1BuymultipleReq = LuaScriptMgr.GetNetObject<CSLadder1BuymultipleReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for worshipInfo, storing a CSWorshipInfo.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_worshipInfo(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name worshipInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index worshipInfo on a nil value");
			}
		}
		((CSPackageBody)obj).worshipInfo = LuaScriptMgr.GetNetObject<CSWorshipInfo>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for worshipWorship, storing a CSWorshipWorship.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_worshipWorship(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name worshipWorship");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index worshipWorship on a nil value");
			}
		}
		((CSPackageBody)obj).worshipWorship = LuaScriptMgr.GetNetObject<CSWorshipWorship>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for packOpenReq. Its type is spelled CSpackOpenReq with a lowercase p, unlike the
	/// other CS-prefixed types here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_packOpenReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name packOpenReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index packOpenReq on a nil value");
			}
		}
		((CSPackageBody)obj).packOpenReq = LuaScriptMgr.GetNetObject<CSpackOpenReq>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for battleInviteFriend, storing a CSBattleInviteFriend.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_battleInviteFriend(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleInviteFriend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleInviteFriend on a nil value");
			}
		}
		((CSPackageBody)obj).battleInviteFriend = LuaScriptMgr.GetNetObject<CSBattleInviteFriend>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for battleInviteWorld, storing a CSBattleInviteWorld. It follows the same receiver
	/// check, slot 3 read and zero-result return as every setter above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_battleInviteWorld(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleInviteWorld");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleInviteWorld on a nil value");
			}
		}
		((CSPackageBody)obj).battleInviteWorld = LuaScriptMgr.GetNetObject<CSBattleInviteWorld>(L, 3);
		return 0;
	}
}
