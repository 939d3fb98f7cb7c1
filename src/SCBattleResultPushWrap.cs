/*
 * Exposes tortador.SCBattleResultPush to Lua with the same pattern: Register passes regs and
 * fields to LuaScriptMgr.RegisterLib, and New builds an instance only when called with no
 * arguments. Each get_/set_ callback finds the target object in stack slot 1. Getters push one
 * value and return 1, while setters read the new value from slot 3 and return 0. members has a
 * getter only, so Lua can read it but cannot assign it.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for tortador.SCBattleResultPush: a no-argument New, GetClassType, and access to mvp,
/// winner, members and battle_fight_time.
/// </summary>
public class SCBattleResultPushWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateSCBattleResultPush),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// A null setter makes members read-only from Lua; the other three fields accept assignment.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("mvp", get_mvp, set_mvp),
		new LuaField("winner", get_winner, set_winner),
		new LuaField("members", get_members, null),
		new LuaField("battle_fight_time", get_battle_fight_time, set_battle_fight_time),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSCBattleResultPush(IntPtr L)
	{
		// An empty stack is the only accepted call shape; New(x) reaches the error below.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			tortador.SCBattleResultPush obj = new tortador.SCBattleResultPush();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: SCBattleResultPush.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{	
		// Pushes the System.Type of SCBattleResultPush, not an instance.
		LuaScriptMgr.Push(L, typeof(tortador.SCBattleResultPush));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "tortador.SCBattleResultPush", typeof(tortador.SCBattleResultPush), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mvp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// A table in slot 1 means a Lua table came in place of a wrapped object, and this is
			// reported as an unknown member; any other null lookup is reported as indexing nil.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mvp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mvp on a nil value");
			}
		}

		tortador.SCBattleResultPush obj = (tortador.SCBattleResultPush)o;
		LuaScriptMgr.Push(L, obj.mvp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_winner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name winner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index winner on a nil value");
			}
		}

		tortador.SCBattleResultPush obj = (tortador.SCBattleResultPush)o;
		LuaScriptMgr.Push(L, obj.winner);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_members(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name members");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index members on a nil value");
			}
		}

		tortador.SCBattleResultPush obj = (tortador.SCBattleResultPush)o;
		// members goes through PushObject, as New's result does, rather than the Push overloads
		// used for mvp, winner and battle_fight_time.
		LuaScriptMgr.PushObject(L, obj.members);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battle_fight_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_fight_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_fight_time on a nil value");
			}
		}

		tortador.SCBattleResultPush obj = (tortador.SCBattleResultPush)o;
		LuaScriptMgr.Push(L, obj.battle_fight_time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mvp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mvp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mvp on a nil value");
			}
		}

		tortador.SCBattleResultPush obj = (tortador.SCBattleResultPush)o;
		// mvp is stored as long, so a Lua number like 12.9 is truncated to 12.
		obj.mvp = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_winner(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name winner");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index winner on a nil value");
			}
		}

		tortador.SCBattleResultPush obj = (tortador.SCBattleResultPush)o;
		// winner gets the same truncating int cast; the value comes from slot 3, after the object
		// in slot 1.
		obj.winner = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_battle_fight_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battle_fight_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battle_fight_time on a nil value");
			}
		}

		tortador.SCBattleResultPush obj = (tortador.SCBattleResultPush)o;
		// battle_fight_time is also truncated to int, so a fractional time loses its fraction,
		// e.g. 3.5 becomes 3.
		obj.battle_fight_time = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
