/*
 * Exposes fields of tortador.CSPackageBody to Lua as read-only getter callbacks, one per field.
 * Lua calls each getter with the indexed receiver in stack slot 1. The getter maps that slot back
 * to its CLR object through LuaScriptMgr.GetLuaObject, raises a Lua error when no object comes
 * back, casts the object to tortador.CSPackageBody and pushes the one field named in the method.
 * The getters share no state and assign nothing, so they can run in any order and any number of
 * times. Their two error texts differ only in whether slot 1 is a Lua table.
 */
using System;
using UnityEngine;
using LuaInterface;

public partial class CSPackageBodyWrap
{
	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native Lua as a LuaCSFunction on
	/// ahead-of-time compiled platforms such as IL2CPP, where native code otherwise cannot call
	/// back into managed methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildDicebuytimesReq(IntPtr L)
	{
		// Slot 1 is the receiver of the index expression, for example pkg in
		// pkg.guildDicebuytimesReq. A null result means no CLR object could be found for that
		// slot.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			// A table in slot 1 gets the member-name message. Every other type gets the nil-value
			// message, including numbers and strings, not only nil.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				// In the Lua C API, luaL_error raises an error and does not return, so control
				// reaches the cast below only with a non-null obj.
				LuaDLL.luaL_error(L, "unknown member name guildDicebuytimesReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildDicebuytimesReq on a nil value");
			}
		}

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		// The field is read at the moment Lua indexes it, so a later assignment on the C# side
		// shows up at the next index from Lua.
		LuaScriptMgr.PushObject(L, o.guildDicebuytimesReq);
		// Returning 1 tells Lua that exactly one value, the field just pushed, is the result of
		// the index.
		return 1;
	}

	/// <summary>
	/// This getter runs when Lua reads guildPworldOpencityReq from a wrapped package body. The
	/// error texts below carry this field's name, so a Lua traceback shows which member failed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildPworldOpencityReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// Only a null lookup result is checked here. A non-null object of another type passes this
		// test and fails later at the cast.
		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildPworldOpencityReq);
		return 1;
	}

	/// <summary>
	/// Getter for guildPworldStartReq. Only slot 1 is inspected, so any further values Lua places
	/// on the stack are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildPworldStartReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		// The current value of guildPworldStartReq is pushed, read fresh on every call rather than
		// kept between calls.
		LuaScriptMgr.PushObject(L, o.guildPworldStartReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildPworldFinishReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildPworldFinishReq);
		return 1;
	}

	/// <summary>
	/// Getter for guildPworldBuytimesReq. Like its siblings, it holds no reference between calls,
	/// so each index starts from whatever object is in slot 1 at that time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildPworldBuytimesReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			// For example, a table in slot 1 yields "unknown member name guildPworldBuytimesReq",
			// while nil, a number or a string yields the "attempt to index" text.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name guildPworldBuytimesReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index guildPworldBuytimesReq on a nil value");
			}
		}

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildPworldBuytimesReq);
		return 1;
	}

	/// <summary>
	/// Getter for guildPworldRankReq, which follows the lookup, guard, cast and push order. The
	/// guard must come before the cast: member access on a null obj would throw a
	/// NullReferenceException instead of raising a readable Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildPworldRankReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildPworldRankReq);
		return 1;
	}

	/// <summary>
	/// Getter for guildPworldFirstRewardReq. The only result is the field; the receiver itself is
	/// not pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildPworldFirstRewardReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildPworldFirstRewardReq);
		return 1;
	}

	/// <summary>
	/// Getter for guildZlpSqReq. A Lua error raised in the branches below leaves this callback at
	/// once, so nothing after the guard runs on that path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildZlpSqReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildZlpSqReq);
		return 1;
	}

	/// <summary>
	/// Getter for guildZlpFenReq. Each message is a fixed literal with the field name already in
	/// it, so luaL_error has no format arguments to fill.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildZlpFenReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildZlpFenReq);
		return 1;
	}

	/// <summary>
	/// Getter for guildMineStartReq. It reads from the same receiver type, and checks it the same
	/// way, as the other guild getters above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guildMineStartReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guildMineStartReq);
		return 1;
	}

	/// <summary>
	/// Getter for guideRewardReq. It uses the same receiver type and error pattern as the guild
	/// getters; only the member name changes, both in the two messages and in the push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_guideRewardReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.guideRewardReq);
		return 1;
	}

	/// <summary>
	/// Getter for sendflowersSendReq. A successful call leaves one new value on top of the Lua
	/// stack, which matches the count it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sendflowersSendReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.sendflowersSendReq);
		return 1;
	}

	/// <summary>
	/// Getter for sendflowersOppreceiveReq. The guard makes a missing receiver fail as a Lua error
	/// instead of quietly producing a result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sendflowersOppreceiveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.sendflowersOppreceiveReq);
		return 1;
	}

	/// <summary>
	/// Getter for phalanxSetCardReq, the first of the phalanx fields; each one is read from the
	/// package body in the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_phalanxSetCardReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		// The cast needs an tortador.CSPackageBody in slot 1. Any other wrapped type throws.
		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.phalanxSetCardReq);
		return 1;
	}

	/// <summary>
	/// Getter for phalanxLevelUpReq. Suppose the lookup returns null while slot 1 holds a number:
	/// lua_type gives LUA_TNUMBER, not LUA_TTABLE, so the nil-value text is raised even though slot
	/// 1 is not nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_phalanxLevelUpReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.phalanxLevelUpReq);
		return 1;
	}

	/// <summary>
	/// Getter for phalanxSpaceUpReq, the last of the phalanx members. Its value is pushed exactly
	/// as the two getters before it push theirs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_phalanxSpaceUpReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.phalanxSpaceUpReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldRoomListReq, the first of the tworld room fields. These getters differ from
	/// the guild ones only in the field they read and the names in their error texts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomListReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tworldRoomListReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tworldRoomListReq on a nil value");
			}
		}

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomListReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldRoomCreateReq. Receiver lookup, guard, cast and push each happen once per
	/// call, in that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomCreateReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomCreateReq);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomJoinReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		// obj is non-null here because both guard branches raise a Lua error, so only the type of
		// obj can still make this cast fail.
		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomJoinReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldRoomKickReq. Nothing on the package body is assigned, so reading this
	/// member from Lua leaves the object's fields as they were.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomKickReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomKickReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldRoomInviteReq. Stack index 1 is fixed in the code, so the receiver must
	/// always be the first value Lua passes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomInviteReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomInviteReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldRoomReplyReq, built on the same guard as its tworld room siblings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomReplyReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomReplyReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldRoomReadyReq. A table receiver with no CLR object gets the member-name text
	/// for this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomReadyReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomReadyReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldRoomChatReq, the last of the tworld room members in this group.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldRoomChatReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldRoomChatReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldAddRewardReq. It is one of the tworld fields outside the room set, yet it
	/// is read the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldAddRewardReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldAddRewardReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldSyncReq. Repeated calls push the value as it stands at each call; nothing
	/// here caches it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldSyncReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldSyncReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldReliveReq. On the error path no value is pushed and the return below is
	/// never reached.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldReliveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldReliveReq);
		return 1;
	}

	/// <summary>
	/// Getter for tworldQuitReq, the last tworld member exposed here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tworldQuitReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.tworldQuitReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeLeaveReq, the first of the gwarSiege fields. These use the same check,
	/// cast and push as every other getter in this class part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeLeaveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeLeaveReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeInspireReq. Its error texts name this field so that failures can be told
	/// apart from those of the other gwarSiege getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeInspireReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeInspireReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeStartReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeStartReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeStartReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeSyncReq. A nil receiver raises a Lua error instead of returning nil to
	/// the script.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeSyncReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeSyncReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeDeadReq. Only the field value is pushed, so the returned count stays at
	/// one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeDeadReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeDeadReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeReliveReq.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeReliveReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeReliveReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeRankReq. This field is separate from gwarSiegeGRankReq below, and each
	/// has its own getter and its own error texts.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeRankReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeRankReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarSiegeGRankReq, the last gwarSiege member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarSiegeGRankReq(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gwarSiegeGRankReq");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gwarSiegeGRankReq on a nil value");
			}
		}

		// The cast assumes slot 1 holds an tortador.CSPackageBody.
		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarSiegeGRankReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarDuelFinalistReq, the first of the gwarDuel fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelFinalistReq(IntPtr L)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarDuelFinalistReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarDuelCanEnterReq. For a table receiver, the first branch below yields "unknown
	/// member name gwarDuelCanEnterReq".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelCanEnterReq(IntPtr L)
	{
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarDuelCanEnterReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarDuelEnterReq. It pushes exactly one value on success, like every getter here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelEnterReq(IntPtr L)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		LuaScriptMgr.PushObject(L, o.gwarDuelEnterReq);
		return 1;
	}

	/// <summary>
	/// Getter for gwarDuelLeaveReq, the last getter in this class part. The same guard and cast
	/// apply before the field is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gwarDuelLeaveReq(IntPtr L)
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

		tortador.CSPackageBody o = (tortador.CSPackageBody)obj;
		// The field gwarDuelLeaveReq becomes the single value Lua receives for this index.
		LuaScriptMgr.PushObject(L, o.gwarDuelLeaveReq);
		return 1;
	}
}
