/*
 * Lets Lua scripts create and read tortador.CSPackageBody objects through LuaInterface. Register
 * hands LuaScriptMgr.RegisterLib the Lua name, the type, the regs and fields tables and the
 * System.Object base. The static callbacks here are private, so scripts reach them only through
 * what Register binds. _CreateCSPackageBody makes a fresh body, GetClassType pushes its
 * System.Type, and each get_ callback reads one member. Every get_ callback takes the C# object
 * from stack slot 1, raises a Lua error if none is bound, casts it and pushes the chosen member
 * back as a single result.
 */
using UnityEngine;
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// The attribute lets this static method be handed to native code as a LuaCSFunction callback,
	/// which ahead-of-time compiled Mono builds need for calls coming back from native code. Only a
	/// call with no arguments succeeds. New() has a stack top of 0 and returns one new body. New(5)
	/// has a top of 1 and ends in a Lua error naming CSPackageBody.New.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCSPackageBody(IntPtr L)
	{
		// lua_gettop counts the values the script passed, so zero is the only accepted arity.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			// The body starts empty. Each request slot stays at the default given by
			// tortador.CSPackageBody until a script or other code fills it in.
			tortador.CSPackageBody obj = new tortador.CSPackageBody();
			// PushObject hands the new body to Lua, and returning 1 tells Lua that one result sits
			// on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message and unwinds out of the callback
			// instead of returning normally.
			LuaDLL.luaL_error(L, "invalid arguments to method: CSPackageBody.New");
		}

		// Reached only if the error call comes back; 0 means nothing was pushed as a result.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself, not an instance, so a script can pass or compare the
		// CSPackageBody type; one result.
		LuaScriptMgr.Push(L, typeof(tortador.CSPackageBody));
		return 1;
	}

    public static void Register(IntPtr L) 
	{                
		// The name string is the path scripts use to reach the type, and System.Object is given as
		// its base; regs and fields are passed over as they are.
		LuaScriptMgr.RegisterLib(L, "tortador.CSPackageBody", typeof(tortador.CSPackageBody), regs, fields, "System.Object");
	}

	/// <summary>
	/// Reader for newUserReq. Every get_ reader below repeats these steps, changing only the member
	/// read and the names in the error texts.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_newUserReq(IntPtr L)
	{
		// Slot 1 holds the value being indexed. GetLuaObject returns null when no C# object is
		// bound there, for example when that value is nil or a plain table.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// A table in slot 1 means a script table was indexed for a name it lacks, so the
			// message reports an unknown member; any other receiver is reported as an index on
			// nil.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// luaL_error does not return normally, so the cast below runs only once an object
				// was found.
				LuaDLL.luaL_error(L, "unknown member name newUserReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index newUserReq on a nil value");
			}
		}

		// The cast assumes the bound object is a tortador.CSPackageBody.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Pushes the member's current value as the one result, matching the return count of 1.
		LuaScriptMgr.PushObject(L, obj.newUserReq);
		return 1;
	}

	/// <summary>
	/// Reads dataeyeinfoReq the same way: body from slot 1, table or nil message when none is
	/// bound, one value returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_dataeyeinfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dataeyeinfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dataeyeinfoReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.dataeyeinfoReq);
		return 1;
	}

	/// <summary>
	/// Reads ConnectServerReq; the errors name ConnectServerReq, so a failing script shows which
	/// member lookup hit a receiver that was not a body.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ConnectServerReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ConnectServerReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ConnectServerReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ConnectServerReq);
		return 1;
	}

	/// <summary>
	/// Reads RouterGetReq from the body in slot 1 and returns it as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RouterGetReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RouterGetReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RouterGetReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.RouterGetReq);
		return 1;
	}

	/// <summary>
	/// Reads ClientLogReq; a plain table receiver raises "unknown member name ClientLogReq".
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ClientLogReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClientLogReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClientLogReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ClientLogReq);
		return 1;
	}

	/// <summary>
	/// Reads ClientInfoReq; a nil receiver raises the "attempt to index" message instead of the
	/// unknown-member one.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ClientInfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClientInfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClientInfoReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ClientInfoReq);
		return 1;
	}

	/// <summary>
	/// Reads RenameReq, with the shared null check running before the cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RenameReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RenameReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RenameReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.RenameReq);
		return 1;
	}

	/// <summary>
	/// Reads ChangeCodeReq; only one value is pushed, so the return count stays 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ChangeCodeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangeCodeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangeCodeReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ChangeCodeReq);
		return 1;
	}

	/// <summary>
	/// Reads ResetModelReq using the same slot 1 lookup, error split and cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ResetModelReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ResetModelReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResetModelReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ResetModelReq);
		return 1;
	}

	/// <summary>
	/// Reads roleRename; the error texts repeat the member name exactly as the field is spelled.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roleRename(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleRename");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleRename on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.roleRename);
		return 1;
	}

	/// <summary>
	/// Reads roleIsOnline and pushes whatever the field currently holds.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roleIsOnline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleIsOnline");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleIsOnline on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.roleIsOnline);
		return 1;
	}

	/// <summary>
	/// Reads noticeClient; a missing receiver ends in luaL_error before the cast is reached.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_noticeClient(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name noticeClient");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index noticeClient on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.noticeClient);
		return 1;
	}

	/// <summary>
	/// Reads roleLoginStep from the body bound at slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roleLoginStep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleLoginStep");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleLoginStep on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.roleLoginStep);
		return 1;
	}

	/// <summary>
	/// Reads roleStatusChangeReq; the table and nil cases raise different messages.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roleStatusChangeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleStatusChangeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleStatusChangeReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.roleStatusChangeReq);
		return 1;
	}

	/// <summary>
	/// Reads bagSellReq as one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bagSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagSellReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagSellReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.bagSellReq);
		return 1;
	}

	/// <summary>
	/// Reads bagBatchSellReq, a separate member from bagSellReq with its own callback and error
	/// texts.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bagBatchSellReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagBatchSellReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagBatchSellReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.bagBatchSellReq);
		return 1;
	}

	/// <summary>
	/// Reads bagComposeReq following the newUserReq steps.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bagComposeReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagComposeReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagComposeReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.bagComposeReq);
		return 1;
	}

	/// <summary>
	/// Reads bagSendItemReq; a non-body receiver fails with messages naming bagSendItemReq.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bagSendItemReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagSendItemReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagSendItemReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.bagSendItemReq);
		return 1;
	}

	/// <summary>
	/// Reads bagGiftUseReq from the body in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bagGiftUseReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagGiftUseReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagGiftUseReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.bagGiftUseReq);
		return 1;
	}

	/// <summary>
	/// Reads cardSummon and returns it as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cardSummon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardSummon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardSummon on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.cardSummon);
		return 1;
	}

	/// <summary>
	/// Reads cardWear, with the same null check before the cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cardWear(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardWear");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardWear on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.cardWear);
		return 1;
	}

	/// <summary>
	/// Reads cardAdv; a plain table receiver raises the unknown-member message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cardAdv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardAdv");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardAdv on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.cardAdv);
		return 1;
	}

	/// <summary>
	/// Reads cardStarUp and pushes the field's current value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cardStarUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardStarUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardStarUp on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.cardStarUp);
		return 1;
	}

	/// <summary>
	/// Reads CardChangeTeamMember; the capital C matters, since both C# member access and the error
	/// text use the name exactly as spelled.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CardChangeTeamMember(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CardChangeTeamMember");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CardChangeTeamMember on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.CardChangeTeamMember);
		return 1;
	}

	/// <summary>
	/// Reads cardZhuLing from the body bound at slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_cardZhuLing(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardZhuLing");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardZhuLing on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.cardZhuLing);
		return 1;
	}

	/// <summary>
	/// Reads MJTang; the name is used as it stands in both the field access and the error texts.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MJTang(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MJTang");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MJTang on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.MJTang);
		return 1;
	}

	/// <summary>
	/// Reads gmExecute and returns one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_gmExecute(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gmExecute");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gmExecute on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.gmExecute);
		return 1;
	}

	/// <summary>
	/// Reads pworldStartReq following the shared steps.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldStartReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldStartReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldStartReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldStartReq);
		return 1;
	}

	/// <summary>
	/// Reads pworldFinishReq; a nil receiver raises the "attempt to index" message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldFinishReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldFinishReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldFinishReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldFinishReq);
		return 1;
	}

	/// <summary>
	/// Reads pworldGetrewardReq from the body in slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldGetrewardReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldGetrewardReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldGetrewardReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldGetrewardReq);
		return 1;
	}

	/// <summary>
	/// Reads pworldSweepReq as the single pushed result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldSweepReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldSweepReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldSweepReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldSweepReq);
		return 1;
	}

	/// <summary>
	/// Reads pworldPauseReq, with the null check before the cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldPauseReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldPauseReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldPauseReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldPauseReq);
		return 1;
	}

	/// <summary>
	/// Reads pworldQuitReq; a table receiver reports an unknown member name.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldQuitReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldQuitReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldQuitReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldQuitReq);
		return 1;
	}

	/// <summary>
	/// Reads pworldBuySweeptimesReq and pushes the field's current value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldBuySweeptimesReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldBuySweeptimesReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldBuySweeptimesReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldBuySweeptimesReq);
		return 1;
	}

	/// <summary>
	/// Reads pworldBuyPower from the body bound at slot 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_pworldBuyPower(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pworldBuyPower");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pworldBuyPower on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.pworldBuyPower);
		return 1;
	}

	/// <summary>
	/// Reads LevUpSkillRep, whose name ends in Rep; it is read the same way as the Req members.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LevUpSkillRep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LevUpSkillRep");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LevUpSkillRep on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.LevUpSkillRep);
		return 1;
	}

	/// <summary>
	/// Reads AdvSkillRep; its error texts name AdvSkillRep as spelled.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AdvSkillRep(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AdvSkillRep");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AdvSkillRep on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.AdvSkillRep);
		return 1;
	}

	/// <summary>
	/// Reads spStrength and returns it as one result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_spStrength(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name spStrength");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index spStrength on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.spStrength);
		return 1;
	}

	/// <summary>
	/// Reads RankShowInfoReq following the same lookup, error split and cast.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RankShowInfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RankShowInfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RankShowInfoReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.RankShowInfoReq);
		return 1;
	}

	/// <summary>
	/// Reads RankRoleInfoReq, the last reader, with steps identical to get_newUserReq.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RankRoleInfoReq(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RankRoleInfoReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RankRoleInfoReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.RankRoleInfoReq);
		return 1;
	}
}
