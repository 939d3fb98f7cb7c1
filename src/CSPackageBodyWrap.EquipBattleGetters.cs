/*
 * Lets Lua read fields of a CSPackageBody through static callbacks. Each callback takes the
 * indexed value from Lua stack slot 1 and maps it back to its C# instance with
 * LuaScriptMgr.GetLuaObject. It then pushes one field's current value with LuaScriptMgr.PushObject
 * and reports one result. When slot 1 maps to no object, it raises a Lua error naming the member,
 * worded one way for a Lua table and another way for anything else. The callbacks share no state
 * and need no call order, since each one reads only its own field of the instance passed in.
 */
using System;
using LuaInterface;
using tortador;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a function pointer
	/// under ahead-of-time compilation. It follows the LuaCSFunction shape, taking the Lua state
	/// and returning the number of values it pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelGetOpponentsReq(IntPtr L)
	{
		// Stack indices start at 1 in Lua, so slot 1 is the first value given to the callback, the
		// object being indexed. GetLuaObject yields null when that value maps to no C# object.
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			// A table in slot 1 means the lookup hit a plain Lua table rather than a wrapped
			// instance, so the message calls the name unknown instead of blaming nil.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and does not return normally, so the cast below is
				// reached only with a non-null target.
				LuaDLL.luaL_error(L, "unknown member name gwarDuelGetOpponentsReq");
			}
			else
			{
				// Every other unmapped value, nil included, gets the same wording Lua itself uses
				// when indexing nil.
				LuaDLL.luaL_error(L, "attempt to index gwarDuelGetOpponentsReq on a nil value");
			}
		}
		// The cast assumes slot 1 wraps a CSPackageBody; a different wrapped type throws
		// InvalidCastException here instead of raising a Lua error.
		CSPackageBody body = (CSPackageBody)target;
		// The field is read at call time, so Lua sees the value the instance holds now, not one
		// captured earlier.
		LuaScriptMgr.PushObject(L, body.gwarDuelGetOpponentsReq);
		// One value was pushed, so the count returned is 1 and Lua receives exactly that value
		// from the index expression.
		return 1;
	}

	/// <summary>
	/// Same pattern for gwarDuelFightOverReq: the method name, both error strings and the pushed
	/// field all carry the same member name, so the messages match the field that was asked for.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelFightOverReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.gwarDuelFightOverReq);
		return 1;
	}

	/// <summary>
	/// Exposes gwarDuelRoundRstReq; any arguments beyond slot 1 are ignored, because only slot 1 is
	/// read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelRoundRstReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.gwarDuelRoundRstReq);
		return 1;
	}

	/// <summary>
	/// Exposes gwarDuelStatusReq with no caching, so two reads in one Lua expression run this
	/// callback twice.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelStatusReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.gwarDuelStatusReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelResultReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			// Only a table gets the unknown-member message; numbers, strings and booleans in slot
			// 1 fall through to the nil-style message below.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarDuelResultReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarDuelResultReq on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.gwarDuelResultReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelPairsReq(IntPtr L)
	{
		// A null result covers both a nil slot and a value that maps to no C# object, and both are
		// stopped by the checks below.
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.gwarDuelPairsReq);
		return 1;
	}

	/// <summary>
	/// Last of the gwarDuel getters; it reads gwarDuelUIReq from the instance in slot 1 and returns
	/// it as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelUIReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.gwarDuelUIReq);
		return 1;
	}

	/// <summary>
	/// Starts the equip getters, which differ from one another only in the field pushed and the
	/// name inside their two messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipStrengthReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipStrengthReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipEquipsReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			// The Lua type, not the C# object, tells a table apart from nil here, because
			// GetLuaObject returned null for both.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipEquipsReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index equipEquipsReq on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipEquipsReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipAwakeReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		// A null field value still goes to PushObject, as this method adds no check of its own.
		LuaScriptMgr.PushObject(L, body.equipAwakeReq);
		return 1;
	}

	/// <summary>
	/// Exposes equipComposeReq; a call with no arguments leaves slot 1 as none rather than a table,
	/// so the nil-style error applies.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipComposeReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipComposeReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipWeaponActiveReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		// Reached only after slot 1 resolved to an object, so body is the very instance Lua
		// indexed.
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipWeaponActiveReq);
		return 1;
	}

	/// <summary>
	/// Exposes equipSellReq; the callback changes nothing on the instance, so repeated reads have
	/// no side effect here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipSellReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipSellReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipDownReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name equipDownReq");
			}
			else
			{
				// The member name sits inside the message text so a Lua traceback shows which
				// field the failed lookup asked for.
				LuaDLL.luaL_error(L, "attempt to index equipDownReq on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipDownReq);
		return 1;
	}

	/// <summary>
	/// Exposes equipWeaponSwapReq; renaming that field on CSPackageBody means updating the method
	/// name, the push and both messages together.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipWeaponSwapReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipWeaponSwapReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipSetQualityReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipSetQualityReq);
		return 1;
	}

	/// <summary>
	/// Exposes equipResolveReq in the same three steps: resolve slot 1, raise an error on failure,
	/// push the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipResolveReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipResolveReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipAdvanceReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipAdvanceReq);
		// The returned count must match the single push; with 0, Lua would get no result even
		// though a value sits on the stack.
		return 1;
	}

	/// <summary>
	/// Last equip getter; reads equipPromotionReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equipPromotionReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.equipPromotionReq);
		return 1;
	}

	/// <summary>
	/// Exposes PVPChanllengeReq with the spelling the field is declared with, and the messages
	/// repeat that spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PVPChanllengeReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.PVPChanllengeReq);
		return 1;
	}

	/// <summary>
	/// Exposes PVPChanllengeReply, which pairs in name with the request getter above but reads a
	/// separate field and shares no state with it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PVPChanllengeReply(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.PVPChanllengeReply);
		return 1;
	}

	/// <summary>
	/// Starts the chanllenge getters, each a read of one CSPackageBody field with identical error
	/// handling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chanllengeMove(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.chanllengeMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chanllengeInput(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		// Typing the local as CSPackageBody is what lets the field access compile; the getter
		// works on no other type.
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.chanllengeInput);
		return 1;
	}

	/// <summary>
	/// Exposes chanllengeBuff; chanllengeBuffChangedAttr below reads its own separate field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chanllengeBuff(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.chanllengeBuff);
		return 1;
	}

	/// <summary>
	/// Exposes chanllengeReady; the value reaches Lua as the result of the field expression, with
	/// no conversion in this method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chanllengeReady(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.chanllengeReady);
		return 1;
	}

	/// <summary>
	/// Exposes chanllengeBuffChangedAttr; its long name appears in the method name, the push and
	/// both messages, and all of them must agree.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chanllengeBuffChangedAttr(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.chanllengeBuffChangedAttr);
		return 1;
	}

	/// <summary>
	/// Exposes chanllengeNormalAttackDamage through the shared resolve, check and push sequence.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chanllengeNormalAttackDamage(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.chanllengeNormalAttackDamage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chanllengeUseItem(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			// A Lua table here gets the unknown-member message naming chanllengeUseItem.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chanllengeUseItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chanllengeUseItem on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.chanllengeUseItem);
		return 1;
	}

	/// <summary>
	/// Exposes ladder1BuymultipleReq; the digit and the lower-case m are part of the field name as
	/// declared.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ladder1BuymultipleReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.ladder1BuymultipleReq);
		return 1;
	}

	/// <summary>
	/// Begins the two worship getters; worshipInfo and worshipWorship read separate fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_worshipInfo(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.worshipInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_worshipWorship(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		// Pushes worshipWorship from the resolved body.
		LuaScriptMgr.PushObject(L, body.worshipWorship);
		return 1;
	}

	/// <summary>
	/// Exposes packOpenReq; the instance is held only in a local, so the callback keeps no
	/// reference to it after returning.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_packOpenReq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.packOpenReq);
		return 1;
	}

	/// <summary>
	/// Starts the battle getters, each of which exposes one invite, room or status field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_battleInviteFriend(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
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
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.battleInviteFriend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_battleInviteWorld(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleInviteWorld");
			}
			else
			{
				// Unmapped values that are not tables, such as a number, get the nil-style wording
				// naming battleInviteWorld.
				LuaDLL.luaL_error(L, "attempt to index battleInviteWorld on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.battleInviteWorld);
		return 1;
	}

	/// <summary>
	/// Exposes battleRoomJoin.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_battleRoomJoin(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleRoomJoin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleRoomJoin on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.battleRoomJoin);
		return 1;
	}

	/// <summary>
	/// Exposes battleRoomReady; reading it leaves the instance unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_battleRoomReady(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleRoomReady");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleRoomReady on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.battleRoomReady);
		return 1;
	}

	/// <summary>
	/// Exposes battleRoomTick, read fresh from the instance on each Lua access.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_battleRoomTick(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleRoomTick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleRoomTick on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.battleRoomTick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_battleRelive(IntPtr L)
	{
		// Resolves slot 1 before battleRelive is read, so a failed lookup never reaches the field.
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleRelive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleRelive on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.battleRelive);
		return 1;
	}

	/// <summary>
	/// Despite its name, this getter only reads battleSetStatus and sets nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_battleSetStatus(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleSetStatus");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleSetStatus on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.battleSetStatus);
		return 1;
	}

	/// <summary>
	/// Exposes svipcodereq, with the lower-case name matching the field as declared.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_svipcodereq(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name svipcodereq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index svipcodereq on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.svipcodereq);
		return 1;
	}

	/// <summary>
	/// Also read-only: checksvipcode is pushed as a value, and no check of any code runs in this
	/// method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_checksvipcode(IntPtr L)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);
		if (target == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name checksvipcode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index checksvipcode on a nil value");
			}
		}
		CSPackageBody body = (CSPackageBody)target;
		LuaScriptMgr.PushObject(L, body.checksvipcode);
		return 1;
	}
}
