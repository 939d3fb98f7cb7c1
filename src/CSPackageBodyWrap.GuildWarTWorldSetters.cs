/*
 * Lets Lua scripts assign request and response members on a tortador.CSPackageBody object, with
 * one static callback per member. Each callback looks up the C# object wrapped at Lua stack slot 1
 * and raises a Lua error naming the member when there is none. Otherwise it converts the value at
 * slot 3 to that member's type and assigns it. The callbacks share no state: each reads only the
 * Lua state it is handed and returns 0, so no result is left on the Lua stack. Slot 2 is never
 * read, so each callback always sets its own fixed member.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap {
	/// <summary>
	/// The attribute marks the static method as a native LuaCSFunction callback, which
	/// ahead-of-time compiled Mono builds need for reverse P/Invoke. Every setter below carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_worldbossdamageReq(IntPtr L) {
		// GetLuaObject maps the value at slot 1 back to a C# object. A null result means slot 1
		// holds no usable C# object, and both branches below then stop with a Lua error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			// A plain Lua table at slot 1 is reported as an unknown member. Any other value, nil
			// included, is reported as indexing a nil value, so the message tells the script which
			// mistake it made.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and does not return normally, so the cast further
				// down is reached only when o is not null.
				LuaDLL.luaL_error(L, "unknown member name worldbossdamageReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index worldbossdamageReq on a nil value");
			}
		}
		// The cast assumes slot 1 wraps an tortador.CSPackageBody. A wrapped object of another type
		// would throw InvalidCastException here instead of raising a Lua error.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Slot 2 is skipped and only slot 3 supplies the new value. The converted
		// tortador.CSWorldBossDamageReq replaces whatever worldbossdamageReq held before.
		// GetNetObject, not this method, decides what a nil or mistyped value at slot 3 becomes.
		obj.worldbossdamageReq = LuaScriptMgr.GetNetObject<tortador.CSWorldBossDamageReq>(L, 3);
		// Returning 0 tells Lua that the callback pushed no results, so an assignment from a
		// script yields nothing.
		return 0;
	}
	
	/// <summary>
	/// Sets worldbossFuhuoReq from a tortador.CSWorldBossFuhuoReq at slot 3, using the same lookup,
	/// error and assignment steps as set_worldbossdamageReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_worldbossFuhuoReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name worldbossFuhuoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index worldbossFuhuoReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Slot 1 is read before slot 3, so a missing object fails before any conversion of the new
		// value is attempted.
		obj.worldbossFuhuoReq = LuaScriptMgr.GetNetObject<tortador.CSWorldBossFuhuoReq>(L, 3);
		return 0;
	}
	
	/// <summary>
	/// worldbossenterOrLeaveRsp is named as a response but is filled from Lua exactly like the
	/// request members, by converting slot 3 to tortador.CSWorldBossEnterOrLeaveRsp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_worldbossenterOrLeaveRsp(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name worldbossenterOrLeaveRsp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index worldbossenterOrLeaveRsp on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		obj.worldbossenterOrLeaveRsp = LuaScriptMgr.GetNetObject<tortador.CSWorldBossEnterOrLeaveRsp>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildDicegetrewardReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// Each setter's error strings embed its own member name, so a failure raised here
				// can be told apart from the same failure in another setter.
				LuaDLL.luaL_error(L, "unknown member name guildDicegetrewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildDicegetrewardReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The converted tortador.CSGuildDicegetrewardReq overwrites any earlier value of
		// guildDicegetrewardReq on the same object.
		obj.guildDicegetrewardReq = LuaScriptMgr.GetNetObject<tortador.CSGuildDicegetrewardReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildDicebuytimesReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildDicebuytimesReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildDicebuytimesReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guildDicebuytimesReq receives the slot 3 value converted to
		// tortador.CSGuildDicebuytimesReq.
		obj.guildDicebuytimesReq = LuaScriptMgr.GetNetObject<tortador.CSGuildDicebuytimesReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldOpencityReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPworldOpencityReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPworldOpencityReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guildPworldOpencityReq is assigned from slot 3 as a tortador.CSGuildPworldOpencityReq,
		// once slot 1 has yielded a wrapped object.
		obj.guildPworldOpencityReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldOpencityReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldStartReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPworldStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPworldStartReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guildPworldStartReq takes the slot 3 value as a tortador.CSGuildPworldStartReq. Nothing
		// is pushed back, which matches the return of 0.
		obj.guildPworldStartReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldStartReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldFinishReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPworldFinishReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPworldFinishReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guildPworldFinishReq is set the same way, from slot 3 converted to
		// tortador.CSGuildPworldFinishReq.
		obj.guildPworldFinishReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldFinishReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldBuytimesReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPworldBuytimesReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPworldBuytimesReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Writes guildPworldBuytimesReq with a tortador.CSGuildPworldBuytimesReq read from slot 3.
		obj.guildPworldBuytimesReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldBuytimesReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldRankReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPworldRankReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPworldRankReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Writes guildPworldRankReq with a tortador.CSGuildPworldRankReq read from slot 3.
		obj.guildPworldRankReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldRankReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildPworldFirstRewardReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPworldFirstRewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPworldFirstRewardReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guildPworldFirstRewardReq takes the slot 3 value as a
		// tortador.CSGuildPworldFirstRewardReq.
		obj.guildPworldFirstRewardReq = LuaScriptMgr.GetNetObject<tortador.CSGuildPworldFirstRewardReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildZlpSqReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildZlpSqReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildZlpSqReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guildZlpSqReq takes the slot 3 value as a tortador.CSGuildZlpSqReq.
		obj.guildZlpSqReq = LuaScriptMgr.GetNetObject<tortador.CSGuildZlpSqReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildZlpFenReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildZlpFenReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildZlpFenReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The conversion target is tortador.CSGuilZlpFenReq, and it must stay assignable to
		// guildZlpFenReq for this line to compile.
		obj.guildZlpFenReq = LuaScriptMgr.GetNetObject<tortador.CSGuilZlpFenReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildMineStartReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildMineStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildMineStartReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guildMineStartReq takes the slot 3 value as a tortador.CSGuildMineStartReq.
		obj.guildMineStartReq = LuaScriptMgr.GetNetObject<tortador.CSGuildMineStartReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guideRewardReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guideRewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guideRewardReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// guideRewardReq is assigned a tortador.CSGuideRewardReq converted from slot 3.
		obj.guideRewardReq = LuaScriptMgr.GetNetObject<tortador.CSGuideRewardReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sendflowersSendReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sendflowersSendReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sendflowersSendReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// sendflowersSendReq is assigned a tortador.CSSendflowersSendReq converted from slot 3.
		obj.sendflowersSendReq = LuaScriptMgr.GetNetObject<tortador.CSSendflowersSendReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sendflowersOppreceiveReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sendflowersOppreceiveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sendflowersOppreceiveReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// sendflowersOppreceiveReq is assigned a tortador.CSSendflowersOppreceiveReq converted
		// from slot 3.
		obj.sendflowersOppreceiveReq = LuaScriptMgr.GetNetObject<tortador.CSSendflowersOppreceiveReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxSetCardReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name phalanxSetCardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index phalanxSetCardReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// phalanxSetCardReq is assigned a tortador.CSPhalanxSetCardReq converted from slot 3.
		obj.phalanxSetCardReq = LuaScriptMgr.GetNetObject<tortador.CSPhalanxSetCardReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxLevelUpReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name phalanxLevelUpReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index phalanxLevelUpReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// phalanxLevelUpReq is assigned a tortador.CSPhalanxLevelUpReq converted from slot 3.
		obj.phalanxLevelUpReq = LuaScriptMgr.GetNetObject<tortador.CSPhalanxLevelUpReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phalanxSpaceUpReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name phalanxSpaceUpReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index phalanxSpaceUpReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// phalanxSpaceUpReq is assigned a tortador.CSPhalanxSpaceUpReq converted from slot 3.
		obj.phalanxSpaceUpReq = LuaScriptMgr.GetNetObject<tortador.CSPhalanxSpaceUpReq>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomListReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// As in every setter, a table at slot 1 yields the unknown-member message, and any
				// other value that is not an object yields the nil message.
				LuaDLL.luaL_error(L, "unknown member name tworldRoomListReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomListReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// From here on, the conversion types lack the Req suffix that the members carry. For
		// example, tworldRoomListReq takes a tortador.CSTWorldRoomList, so the type to edit is the
		// one in angle brackets.
		obj.tworldRoomListReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomList>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomCreateReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomCreateReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomCreateReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldRoomCreateReq is filled with a tortador.CSTWorldRoomCreate taken from slot 3.
		obj.tworldRoomCreateReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomCreate>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomJoinReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomJoinReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomJoinReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldRoomJoinReq is filled with a tortador.CSTWorldRoomJoin taken from slot 3.
		obj.tworldRoomJoinReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomJoin>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomKickReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomKickReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomKickReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldRoomKickReq is filled with a tortador.CSTWorldRoomKick taken from slot 3.
		obj.tworldRoomKickReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomKick>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomInviteReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomInviteReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomInviteReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldRoomInviteReq is filled with a tortador.CSTWorldRoomInvite taken from slot 3.
		obj.tworldRoomInviteReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomInvite>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomReplyReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomReplyReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomReplyReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldRoomReplyReq is filled with a tortador.CSTWorldRoomReply taken from slot 3.
		obj.tworldRoomReplyReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomReply>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomReadyReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomReadyReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomReadyReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldRoomReadyReq is filled with a tortador.CSTWorldRoomReady taken from slot 3.
		obj.tworldRoomReadyReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomReady>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldRoomChatReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomChatReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomChatReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldRoomChatReq is filled with a tortador.CSTWorldRoomChat taken from slot 3.
		obj.tworldRoomChatReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRoomChat>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldAddRewardReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldAddRewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldAddRewardReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldAddRewardReq is filled with a tortador.CSTWorldAddReward taken from slot 3.
		obj.tworldAddRewardReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldAddReward>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldSyncReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldSyncReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldSyncReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldSyncReq is filled with a tortador.CSTWorldSync taken from slot 3.
		obj.tworldSyncReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldSync>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldReliveReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldReliveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldReliveReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldReliveReq is filled with a tortador.CSTWorldRelive taken from slot 3.
		obj.tworldReliveReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldRelive>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tworldQuitReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldQuitReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldQuitReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// tworldQuitReq is filled with a tortador.CSTWorldQuit taken from slot 3.
		obj.tworldQuitReq = LuaScriptMgr.GetNetObject<tortador.CSTWorldQuit>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeLeaveReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeLeaveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeLeaveReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gwarSiegeLeaveReq receives a tortador.CSGWarSiegeLeave converted from slot 3.
		obj.gwarSiegeLeaveReq = LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeLeave>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeInspireReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeInspireReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeInspireReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gwarSiegeInspireReq receives a tortador.CSGWarSiegeInspire converted from slot 3.
		obj.gwarSiegeInspireReq = LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeInspire>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeStartReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeStartReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gwarSiegeStartReq receives a tortador.CSGWarSiegeStart converted from slot 3.
		obj.gwarSiegeStartReq = LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeStart>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeSyncReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeSyncReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeSyncReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gwarSiegeSyncReq receives a tortador.CSGWarSiegeSync converted from slot 3.
		obj.gwarSiegeSyncReq = LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeSync>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeDeadReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeDeadReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeDeadReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gwarSiegeDeadReq receives a tortador.CSGWarSiegeDead converted from slot 3.
		obj.gwarSiegeDeadReq = LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeDead>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeReliveReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeReliveReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeReliveReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gwarSiegeReliveReq receives a tortador.CSGWarSiegeRelive converted from slot 3.
		obj.gwarSiegeReliveReq = LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeRelive>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gwarSiegeRankReq(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeRankReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeRankReq on a nil value");
			}
		}
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gwarSiegeRankReq receives a tortador.CSGWarSiegeRank converted from slot 3, and the
		// callback again reports zero results to Lua.
		obj.gwarSiegeRankReq = LuaScriptMgr.GetNetObject<tortador.CSGWarSiegeRank>(L, 3);
		return 0;
	}
}
