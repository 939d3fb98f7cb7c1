/*
 * Lets Lua scripts read fields of a tortador.CSPackageBody. Each static method takes the Lua state
 * L, finds the C# object behind the value at stack index 1, and pushes one of that object's fields
 * back onto the Lua stack. If no object is found, the method raises a Lua error instead. The
 * message says the member is unknown when index 1 holds a table, and reports a nil index for any
 * other Lua type. The methods keep no state of their own and read only L and the object found
 * there, so the order in which Lua calls them does not matter.
 */
using System;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// Getter for a field of tortador.CSPackageBody, called from native Lua code. The attribute lets
	/// AOT platforms create the native callback entry for this static method, and the method must
	/// stay static to match LuaCSFunction. Every getter below uses the same shape; the one for
	/// arenaOpponentInfoReq carries the notes for all of them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_arenaOpponentInfoReq(IntPtr L)
	{
		// Index 1 is the first value on the Lua stack for this call, the receiver whose field is
		// wanted. GetLuaObject maps it back to the C# object it stands for, and the check below
		// treats a null result as "no object found".
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// A null here means the value at index 1 did not map to a C# object, so there is no field
		// to read and the method raises a Lua error instead of pushing a value.
		if (o == null)
		{
			// The raw Lua type at index 1 picks the message. A table gets the unknown-member text,
			// and every other type, nil included, gets the nil-index text.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 // Under the Lua C API, luaL_error raises a Lua error and does not return
				 // normally. The cast below is therefore reached only when o is non-null.
				 LuaDLL.luaL_error(L, "unknown member name arenaOpponentInfoReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index arenaOpponentInfoReq on a nil value");
			}
		}

		// The explicit cast throws InvalidCastException if the object found is some other C# type.
		// A null o never gets this far, because both branches above raise an error first.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// PushObject converts the field's current value for Lua at the moment of the call. A
		// change made to the body later shows up on the next read, not in values Lua already
		// holds.
		LuaScriptMgr.PushObject(L, obj.arenaOpponentInfoReq);
		// Returning 1 tells Lua that exactly one result, the value just pushed, is on top of the
		// stack. Any other count would give the Lua caller the wrong number of results.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_arenaStartReq(IntPtr L)
	{
		// Same receiver lookup as get_arenaOpponentInfoReq. Only the member name in the two
		// messages and the field pushed below change from getter to getter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 // The name in each message must match the field this getter pushes, so that an
				 // error seen in Lua points at the right member.
				 LuaDLL.luaL_error(L, "unknown member name arenaStartReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index arenaStartReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Reads arenaStartReq from the same body object that was mapped from index 1, not from a
		// copy kept by this wrapper.
		LuaScriptMgr.PushObject(L, obj.arenaStartReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_arenaFinishReq(IntPtr L)
	{
		// The receiver must again sit at index 1. A call that leaves the stack empty there falls
		// into the nil-index message below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name arenaFinishReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index arenaFinishReq on a nil value");
			}
		}

		// By this point the body is known to be non-null, so the field access below cannot throw
		// NullReferenceException on obj itself.
		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.arenaFinishReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_RequestShakeReq(IntPtr L)
	{
		// Like every getter here, this reads only the receiver at index 1 and ignores any further
		// stack slots.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name RequestShakeReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index RequestShakeReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The field value goes to Lua through the same PushObject path as every other getter,
		// whatever type RequestShakeReq has.
		LuaScriptMgr.PushObject(L, obj.RequestShakeReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_drawDo(IntPtr L)
	{
		// When this getter is renamed, its two error strings must be changed with it, or Lua
		// errors will still name drawDo.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name drawDo");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index drawDo on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Exactly one value is pushed before the return below, which keeps the pushed count equal
		// to the returned count of 1.
		LuaScriptMgr.PushObject(L, obj.drawDo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_heartbeat(IntPtr L)
	{
		// The lookup and both error branches are the same as in get_arenaOpponentInfoReq. The
		// member name is the only difference.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name heartbeat");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index heartbeat on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The heartbeat field is read anew on each call. Two reads from Lua with a change to the
		// body in between give different values.
		LuaScriptMgr.PushObject(L, obj.heartbeat);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_activityDataReq(IntPtr L)
	{
		// A table at index 1 yields the unknown-member error for activityDataReq, not a nil
		// result, so scripts cannot probe the field for existence without raising an error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name activityDataReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index activityDataReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Pushes the activityDataReq field of the mapped body, exactly as the other getters push
		// their own fields.
		LuaScriptMgr.PushObject(L, obj.activityDataReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_activityStartReq(IntPtr L)
	{
		// Same shape as the getters above: look up the receiver at index 1, raise an error if it
		// is missing, otherwise push one field.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name activityStartReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index activityStartReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Exactly one push here matches the return of 1 below.
		LuaScriptMgr.PushObject(L, obj.activityStartReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_activityFinishReq(IntPtr L)
	{
		// A receiver that maps to an object of another C# type passes the null check and then
		// fails at the cast, not in these error branches.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name activityFinishReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index activityFinishReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.activityFinishReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_activitySweepReq(IntPtr L)
	{
		// When index 1 holds nil, the message below names activitySweepReq as the member being
		// indexed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name activitySweepReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index activitySweepReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// The value handed to Lua is whatever activitySweepReq holds at this moment.
		LuaScriptMgr.PushObject(L, obj.activitySweepReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_diamondBuyByPidReq(IntPtr L)
	{
		// The error strings for diamondBuyByPidReq keep the original casing of the field, which
		// matches the name Lua scripts use.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name diamondBuyByPidReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index diamondBuyByPidReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		// Pushes the diamondBuyByPidReq field of the mapped body.
		LuaScriptMgr.PushObject(L, obj.diamondBuyByPidReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_playerCanBuyReq(IntPtr L)
	{
		// Same lookup and error selection as every getter in this class.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name playerCanBuyReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index playerCanBuyReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.playerCanBuyReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_diamondReBuyReq(IntPtr L)
	{
		// The receiver at index 1 is fetched once and used for both the null test and the cast.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name diamondReBuyReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index diamondReBuyReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondReBuyReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_diamondcheckReq(IntPtr L)
	{
		// The diamondcheckReq name keeps its lower-case "check" in the messages, matching the
		// field read below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name diamondcheckReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index diamondcheckReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondcheckReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_diamondorderReq(IntPtr L)
	{
		// The table-versus-other split below follows the same rule as in get_arenaOpponentInfoReq.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name diamondorderReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index diamondorderReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondorderReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_diamondrepeatedReq(IntPtr L)
	{
		// Same guard as the getters above. The diamondrepeatedReq value is never read unless a
		// body was found.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name diamondrepeatedReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index diamondrepeatedReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondrepeatedReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_diamondlogReq(IntPtr L)
	{
		// Index 1 must hold the body. Error text is the only result when it does not.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name diamondlogReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index diamondlogReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.diamondlogReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MailReadedReq(IntPtr L)
	{
		// The name MailReadedReq appears in the error strings exactly as the field is spelled, so
		// the messages match the member Lua tried to read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name MailReadedReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index MailReadedReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.MailReadedReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_taskAccept(IntPtr L)
	{
		// Each getter here gets its own copy of the lookup and null check rather than sharing a
		// helper, so a change to the error wording has to be made in every getter.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name taskAccept");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index taskAccept on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.taskAccept);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_taskCommit(IntPtr L)
	{
		// Same receiver lookup; only the member name taskCommit differs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name taskCommit");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index taskCommit on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.taskCommit);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_taskActiveReward(IntPtr L)
	{
		// A missing receiver stops here with an error, and no partial value is left pushed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name taskActiveReward");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index taskActiveReward on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.taskActiveReward);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_taskTalked(IntPtr L)
	{
		// Same shape as the other getters: one lookup, two possible error messages, one push.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name taskTalked");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index taskTalked on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.taskTalked);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_taskOneKeyFinishReq(IntPtr L)
	{
		// The member name in the messages must match the taskOneKeyFinishReq field read below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name taskOneKeyFinishReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index taskOneKeyFinishReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.taskOneKeyFinishReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatWorld(IntPtr L)
	{
		// Lookup and error selection for chatWorld are the same as in get_arenaOpponentInfoReq.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatWorld");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatWorld on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatWorld);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatSocial(IntPtr L)
	{
		// As with every getter, a non-table, non-object value at index 1, such as a number, gets
		// the nil-index message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatSocial");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatSocial on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatSocial);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatTeam(IntPtr L)
	{
		// The receiver check is kept even though the value pushed below is fixed. Indexing
		// chatTeam on nil or on an unmapped table still raises an error rather than returning nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatTeam");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatTeam on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, null); // the body holds no chatTeam field
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatPrivate(IntPtr L)
	{
		// Same guard as the other chat getters; chatPrivate is read only from a found body.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatPrivate");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatPrivate on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatPrivate);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatView(IntPtr L)
	{
		// The receiver at index 1 is looked up the same way for chatView.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatView");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatView on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatView);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatTalk(IntPtr L)
	{
		// A failed lookup produces text naming chatTalk, which helps tell these similarly named
		// chat getters apart in Lua errors.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatTalk");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatTalk on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatTalk);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatSetSpoker(IntPtr L)
	{
		// The field name chatSetSpoker is used exactly as spelled in the error strings and in the
		// field access below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatSetSpoker");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatSetSpoker on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatSetSpoker);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatSetCommander(IntPtr L)
	{
		// Same lookup and two error branches as the other getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatSetCommander");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatSetCommander on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatSetCommander);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_chatCountrySilent(IntPtr L)
	{
		// For chatCountrySilent, the null check runs before the cast, as everywhere in this class.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name chatCountrySilent");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index chatCountrySilent on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.chatCountrySilent);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShopBuyItemReq(IntPtr L)
	{
		// The Shop getters follow the same pattern; ShopBuyItemReq appears in both messages and in
		// the push.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ShopBuyItemReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index ShopBuyItemReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ShopBuyItemReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShopPayUpdateReq(IntPtr L)
	{
		// Same receiver handling. Only the member name ShopPayUpdateReq changes.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ShopPayUpdateReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index ShopPayUpdateReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ShopPayUpdateReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ShopRongluReq(IntPtr L)
	{
		// The field name ShopRongluReq is used exactly as spelled in the messages and in the field
		// access.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name ShopRongluReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index ShopRongluReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.ShopRongluReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_avatarSetReq(IntPtr L)
	{
		// Lookup and error selection for avatarSetReq follow get_arenaOpponentInfoReq.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name avatarSetReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index avatarSetReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.avatarSetReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_avatarBuyReq(IntPtr L)
	{
		// Same shape, with avatarBuyReq as the member named in errors and pushed on success.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name avatarBuyReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index avatarBuyReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.avatarBuyReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_avatarStrengthReq(IntPtr L)
	{
		// The receiver is required at index 1, as in every getter here.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name avatarStrengthReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index avatarStrengthReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.avatarStrengthReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_avatarActiveReq(IntPtr L)
	{
		// A non-null o reaches the cast. A null o reaches one of the two luaL_error calls.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name avatarActiveReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index avatarActiveReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.avatarActiveReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_avatarWingHideReq(IntPtr L)
	{
		// Same lookup for avatarWingHideReq; the Lua type of index 1 again picks the message.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name avatarWingHideReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index avatarWingHideReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.avatarWingHideReq);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_avatarWingUseReq(IntPtr L)
	{
		// Last getter in this part of the class. Its shape matches the others, and it returns the
		// single pushed avatarWingUseReq value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name avatarWingUseReq");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index avatarWingUseReq on a nil value");
			}
		}

		tortador.CSPackageBody obj = (tortador.CSPackageBody)o;
		LuaScriptMgr.PushObject(L, obj.avatarWingUseReq);
		return 1;
	}
}
