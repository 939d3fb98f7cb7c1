/*
 * Exposes fields of tortador.CSPackageBody to Lua scripts through static callbacks that the Lua
 * runtime invokes with a state pointer L. Each callback first maps stack slot 1 back to the
 * wrapped C# object with LuaScriptMgr.GetLuaObject and raises a Lua error when none is found,
 * wording the message by whether that slot holds a table. The four getters push one field value
 * with LuaScriptMgr.PushObject and return 1, while the setters convert the value at slot 3 with
 * GetNetObject, typed to the field's message class, and return 0. No state is kept between calls;
 * each call touches only the object and value Lua passes in.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The attribute marks this static method as a native callback for a LuaCSFunction delegate,
	/// which ahead-of-time compiled Mono builds need before native Lua code can call back into
	/// managed code; every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_escortRefreshQuality(IntPtr L)
	{
		// Slot 1 holds the receiver Lua indexed; GetLuaObject resolves it to the C# object it
		// wraps, or null when there is none.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// A table in slot 1 means Lua indexed a plain table that wraps no C# object, so the
			// name is reported as an unknown member; any other value, nil included, is reported as
			// indexing a nil value.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name escortRefreshQuality");
			else
				LuaDLL.luaL_error(L, "attempt to index escortRefreshQuality on a nil value");
		}

		// The direct cast requires that slot 1 wrap a tortador.CSPackageBody; an object of any
		// other type throws InvalidCastException here.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// PushObject leaves the field's current value on top of the Lua stack, where the caller
		// receives it as the result of the index expression.
		LuaScriptMgr.PushObject(L, obj.escortRefreshQuality);
		// The return value is the number of results this callback left on the Lua stack, here the
		// single pushed field.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_escortProtectOpen(IntPtr L)
	{
		// Same lookup as the other getters: resolve the receiver at slot 1 before any field is
		// read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// Message choice mirrors the other callbacks, so Lua code sees the same two error
			// texts for every member of this class.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name escortProtectOpen");
			else
				LuaDLL.luaL_error(L, "attempt to index escortProtectOpen on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Reads escortProtectOpen at call time, so Lua sees whatever value the C# object holds at
		// that moment.
		LuaScriptMgr.PushObject(L, obj.escortProtectOpen);
		// One result pushed, one result reported.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_escortGiveSalary(IntPtr L)
	{
		// The receiver again comes from slot 1; getters need no other stack slot.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name escortGiveSalary");
			else
				LuaDLL.luaL_error(L, "attempt to index escortGiveSalary on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// escortGiveSalary is pushed through the same PushObject path as the other getters,
		// whatever its C# type.
		LuaScriptMgr.PushObject(L, obj.escortGiveSalary);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_findExpFind(IntPtr L)
	{
		// findExpFind follows the getter pattern: resolve slot 1, report an error when it is not a
		// wrapped object, then push the field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name findExpFind");
			else
				LuaDLL.luaL_error(L, "attempt to index findExpFind on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The pushed value is the only thing this getter adds to the stack, matching the return of
		// 1.
		LuaScriptMgr.PushObject(L, obj.findExpFind);
		return 1;
	}

	/// <summary>
	/// Setters run for assignments from Lua; reading the new value from slot 3 matches the order of
	/// a __newindex call, which passes receiver, key, then value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_newUserReq(IntPtr L)
	{
		// The receiver lookup comes first so the error names the member even when the assignment
		// target is missing.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name newUserReq");
			else
				LuaDLL.luaL_error(L, "attempt to index newUserReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// GetNetObject converts the Lua value at slot 3 to tortador.CSLogicNewUserReq before it
		// replaces the field's previous value.
		obj.newUserReq = LuaScriptMgr.GetNetObject<tortador.CSLogicNewUserReq>(L, 3);
		// Zero results: an assignment returns nothing to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataeyeinfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name dataeyeinfoReq");
			else
				LuaDLL.luaL_error(L, "attempt to index dataeyeinfoReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The type argument, tortador.CSDataEyeInfoReq, decides what the Lua value at slot 3 is
		// converted to.
		obj.dataeyeinfoReq = LuaScriptMgr.GetNetObject<tortador.CSDataEyeInfoReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ConnectServerReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ConnectServerReq");
			else
				LuaDLL.luaL_error(L, "attempt to index ConnectServerReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// ConnectServerReq is overwritten on each call; a later assignment from Lua replaces an
		// earlier one.
		obj.ConnectServerReq = LuaScriptMgr.GetNetObject<tortador.CSConnectServerReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RouterGetReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RouterGetReq");
			else
				LuaDLL.luaL_error(L, "attempt to index RouterGetReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Slot 2, the key, is never read; this setter is bound to the RouterGetReq member only.
		obj.RouterGetReq = LuaScriptMgr.GetNetObject<tortador.CSRouterGetReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClientLogReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ClientLogReq");
			else
				LuaDLL.luaL_error(L, "attempt to index ClientLogReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Same pattern as the other setters: receiver from slot 1, value from slot 3, converted to
		// tortador.CSClientLogReq.
		obj.ClientLogReq = LuaScriptMgr.GetNetObject<tortador.CSClientLogReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClientInfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ClientInfoReq");
			else
				LuaDLL.luaL_error(L, "attempt to index ClientInfoReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// ClientInfoReq takes a tortador.CSClientInfoReq converted from slot 3.
		obj.ClientInfoReq = LuaScriptMgr.GetNetObject<tortador.CSClientInfoReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RenameReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RenameReq");
			else
				LuaDLL.luaL_error(L, "attempt to index RenameReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// RenameReq is assigned a tortador.CSRenameReq; no validation of the message's contents
		// happens here.
		obj.RenameReq = LuaScriptMgr.GetNetObject<tortador.CSRenameReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChangeCodeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ChangeCodeReq");
			else
				LuaDLL.luaL_error(L, "attempt to index ChangeCodeReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// ChangeCodeReq receives the converted slot 3 value directly, with no check beyond the
		// receiver lookup above.
		obj.ChangeCodeReq = LuaScriptMgr.GetNetObject<tortador.CSChangeCodeReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResetModelReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResetModelReq");
			else
				LuaDLL.luaL_error(L, "attempt to index ResetModelReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// ResetModelReq takes the value typed as tortador.CSResetModelReq.
		obj.ResetModelReq = LuaScriptMgr.GetNetObject<tortador.CSResetModelReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleRename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleRename");
			else
				LuaDLL.luaL_error(L, "attempt to index roleRename on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// roleRename takes a tortador.CSRoleRename; the type has no Req suffix, so go by the type
		// argument rather than by a naming habit.
		obj.roleRename = LuaScriptMgr.GetNetObject<tortador.CSRoleRename>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleIsOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleIsOnline");
			else
				LuaDLL.luaL_error(L, "attempt to index roleIsOnline on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// roleIsOnline is assigned the slot 3 value converted to tortador.CSRoleIsOnline.
		obj.roleIsOnline = LuaScriptMgr.GetNetObject<tortador.CSRoleIsOnline>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_noticeClient(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name noticeClient");
			else
				LuaDLL.luaL_error(L, "attempt to index noticeClient on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// noticeClient takes a tortador.CSNoticeClient from slot 3.
		obj.noticeClient = LuaScriptMgr.GetNetObject<tortador.CSNoticeClient>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleLoginStep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleLoginStep");
			else
				LuaDLL.luaL_error(L, "attempt to index roleLoginStep on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// roleLoginStep receives the converted tortador.CSRoleLoginStep value.
		obj.roleLoginStep = LuaScriptMgr.GetNetObject<tortador.CSRoleLoginStep>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleStatusChangeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleStatusChangeReq");
			else
				LuaDLL.luaL_error(L, "attempt to index roleStatusChangeReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// roleStatusChangeReq is replaced by the value read from slot 3.
		obj.roleStatusChangeReq = LuaScriptMgr.GetNetObject<tortador.CSRoleStatusChangeReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bagSellReq");
			else
				LuaDLL.luaL_error(L, "attempt to index bagSellReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// bagSellReq takes a tortador.CSBagSellReq, which is distinct from the batch type used by
		// the next setter.
		obj.bagSellReq = LuaScriptMgr.GetNetObject<tortador.CSBagSellReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagBatchSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bagBatchSellReq");
			else
				LuaDLL.luaL_error(L, "attempt to index bagBatchSellReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// bagBatchSellReq holds a tortador.CSBagBatchSellReq, a different message type from
		// bagSellReq's.
		obj.bagBatchSellReq = LuaScriptMgr.GetNetObject<tortador.CSBagBatchSellReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagComposeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bagComposeReq");
			else
				LuaDLL.luaL_error(L, "attempt to index bagComposeReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// bagComposeReq is assigned the converted tortador.CSBagComposeReq.
		obj.bagComposeReq = LuaScriptMgr.GetNetObject<tortador.CSBagComposeReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagSendItemReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bagSendItemReq");
			else
				LuaDLL.luaL_error(L, "attempt to index bagSendItemReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// bagSendItemReq takes the slot 3 value converted to tortador.CSBagSendItemReq.
		obj.bagSendItemReq = LuaScriptMgr.GetNetObject<tortador.CSBagSendItemReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bagGiftUseReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name bagGiftUseReq");
			else
				LuaDLL.luaL_error(L, "attempt to index bagGiftUseReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// bagGiftUseReq receives a tortador.CSBagGiftUseReq.
		obj.bagGiftUseReq = LuaScriptMgr.GetNetObject<tortador.CSBagGiftUseReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardSummon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cardSummon");
			else
				LuaDLL.luaL_error(L, "attempt to index cardSummon on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The field name cardSummon and the type tortador.CSCardSummonReq differ; the type
		// argument alone controls the conversion of the Lua value.
		obj.cardSummon = LuaScriptMgr.GetNetObject<tortador.CSCardSummonReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardWear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cardWear");
			else
				LuaDLL.luaL_error(L, "attempt to index cardWear on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// cardWear takes a tortador.CSCardWearReq, following the same name-versus-type difference
		// as cardSummon.
		obj.cardWear = LuaScriptMgr.GetNetObject<tortador.CSCardWearReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardAdv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cardAdv");
			else
				LuaDLL.luaL_error(L, "attempt to index cardAdv on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// cardAdv is assigned a tortador.CSCardAdvReq from slot 3.
		obj.cardAdv = LuaScriptMgr.GetNetObject<tortador.CSCardAdvReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardStarUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cardStarUp");
			else
				LuaDLL.luaL_error(L, "attempt to index cardStarUp on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// cardStarUp receives the converted tortador.CSCardStarUpReq.
		obj.cardStarUp = LuaScriptMgr.GetNetObject<tortador.CSCardStarUpReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CardChangeTeamMember(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CardChangeTeamMember");
			else
				LuaDLL.luaL_error(L, "attempt to index CardChangeTeamMember on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// CardChangeTeamMember takes a tortador.CSCardChangeTeamMember of the same name.
		obj.CardChangeTeamMember = LuaScriptMgr.GetNetObject<tortador.CSCardChangeTeamMember>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardZhuLing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name cardZhuLing");
			else
				LuaDLL.luaL_error(L, "attempt to index cardZhuLing on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// cardZhuLing is assigned the slot 3 value as tortador.CSCardZhuLingReq.
		obj.cardZhuLing = LuaScriptMgr.GetNetObject<tortador.CSCardZhuLingReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MJTang(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MJTang");
			else
				LuaDLL.luaL_error(L, "attempt to index MJTang on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// MJTang takes a tortador.CSCardMJTangReq; Lua code must use the member name MJTang, as in
		// the error text above.
		obj.MJTang = LuaScriptMgr.GetNetObject<tortador.CSCardMJTangReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gmExecute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gmExecute");
			else
				LuaDLL.luaL_error(L, "attempt to index gmExecute on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// gmExecute is set to the tortador.CSGMExecute read from slot 3.
		obj.gmExecute = LuaScriptMgr.GetNetObject<tortador.CSGMExecute>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldStartReq");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldStartReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldStartReq takes a tortador.CSPworldStartReq; each pworld setter below uses the same
		// slots and returns 0.
		obj.pworldStartReq = LuaScriptMgr.GetNetObject<tortador.CSPworldStartReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldFinishReq");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldFinishReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldFinishReq receives the converted tortador.CSPworldFinishReq.
		obj.pworldFinishReq = LuaScriptMgr.GetNetObject<tortador.CSPworldFinishReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldGetrewardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldGetrewardReq");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldGetrewardReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldGetrewardReq is assigned a tortador.CSPworldGetrewardReq.
		obj.pworldGetrewardReq = LuaScriptMgr.GetNetObject<tortador.CSPworldGetrewardReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldSweepReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldSweepReq");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldSweepReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldSweepReq takes the slot 3 value as tortador.CSPworldSweepReq.
		obj.pworldSweepReq = LuaScriptMgr.GetNetObject<tortador.CSPworldSweepReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldPauseReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldPauseReq");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldPauseReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldPauseReq receives a tortador.CSPworldPauseReq.
		obj.pworldPauseReq = LuaScriptMgr.GetNetObject<tortador.CSPworldPauseReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldQuitReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldQuitReq");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldQuitReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldQuitReq is replaced with the converted tortador.CSPworldQuitReq.
		obj.pworldQuitReq = LuaScriptMgr.GetNetObject<tortador.CSPworldQuitReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldBuySweeptimesReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldBuySweeptimesReq");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldBuySweeptimesReq on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldBuySweeptimesReq takes a tortador.CSPworldBuySweeptimesReq from slot 3.
		obj.pworldBuySweeptimesReq = LuaScriptMgr.GetNetObject<tortador.CSPworldBuySweeptimesReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pworldBuyPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pworldBuyPower");
			else
				LuaDLL.luaL_error(L, "attempt to index pworldBuyPower on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// pworldBuyPower takes a tortador.CSPworldBuyPower, whose type name has no Req suffix.
		obj.pworldBuyPower = LuaScriptMgr.GetNetObject<tortador.CSPworldBuyPower>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LevUpSkillRep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LevUpSkillRep");
			else
				LuaDLL.luaL_error(L, "attempt to index LevUpSkillRep on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The field is named LevUpSkillRep but is assigned a tortador.CSLevupSkillReq;
		// GetNetObject converts by the type argument, not by the field name.
		obj.LevUpSkillRep = LuaScriptMgr.GetNetObject<tortador.CSLevupSkillReq>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AdvSkillRep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AdvSkillRep");
			else
				LuaDLL.luaL_error(L, "attempt to index AdvSkillRep on a nil value");
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// AdvSkillRep likewise holds a tortador.CSAdvSkillReq, converted from the Lua value at
		// slot 3.
		obj.AdvSkillRep = LuaScriptMgr.GetNetObject<tortador.CSAdvSkillReq>(L, 3);
		// No results are pushed, so zero is returned, as in every setter in this class.
		return 0;
	}
}
