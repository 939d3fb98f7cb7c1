/*
 * Makes tortador.BattleResultInfo usable from Lua scripts. Register hands LuaScriptMgr.RegisterLib
 * two static tables: regs, with a no-argument constructor and a class-type query, and fields,
 * which binds twelve field names to getter and setter callbacks. Every getter and setter follows
 * one pattern: it fetches the wrapped object from stack slot 1 and raises a Lua error when none is
 * found. A getter then pushes one field value, and a setter writes one field from stack slot 3.
 * Because regs and fields are static initializers, C# builds them before Register first reads
 * them.
 */
using System;
using LuaInterface;

/// <summary>
/// Has only static members, and each callback works on the Lua state L it is given, so nothing is
/// kept here between calls.
/// </summary>
public class BattleResultInfoWrap
{
	/// <summary>
	/// Backs New, which succeeds only when the Lua stack is empty. New() builds a default
	/// BattleResultInfo and pushes it as the single result, while New(5), or any call with
	/// arguments, falls through to the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBattleResultInfo(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the argument count;
		// zero is the only accepted count.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			tortador.BattleResultInfo obj = new tortador.BattleResultInfo();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that exactly one value, the new object, was pushed.
			return 1;
		}
		// luaL_error raises a Lua error in the calling script; the return 0 after it only gives
		// the C# method a value on every path.
		LuaDLL.luaL_error(L, "invalid arguments to method: BattleResultInfo.New");
		return 0;
	}

	/// <summary>
	/// Backs GetClassType: it pushes the System.Type of BattleResultInfo rather than an instance,
	/// and it never reads the stack, so any arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(tortador.BattleResultInfo));
		return 1;
	}

	/// <summary>
	/// Connects the callbacks in this class to Lua; until it runs on a state L, none of the names
	/// in regs or fields exist there.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The library name, the bound type, the regs table and the fields table must all agree.
		// Scripts look the class up as tortador.BattleResultInfo, and "System.Object" names the
		// base metatable that lookups fall back to.
		LuaScriptMgr.RegisterLib(L, "tortador.BattleResultInfo", typeof(tortador.BattleResultInfo), regs, fields, "System.Object");
	}

	/// <summary>
	/// Getter for rid, called with the indexed object in slot 1; the other eleven getters repeat
	/// this exact shape with only the field name changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rid(IntPtr L)
	{
		// GetLuaObject maps the Lua value in slot 1 back to its C# object; a null result means
		// there is no object to read from.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// Splits the failure in two: a Lua table in slot 1 gets "unknown member name rid",
			// while nil or any other non-table value gets "attempt to index rid on a nil value".
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rid on a nil value");
			}
		}

		// The cast requires slot 1 to hold a BattleResultInfo; a different C# object there makes
		// the cast throw InvalidCastException.
		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.rid);
		// A Lua callback returns how many values it pushed, and each getter pushes exactly one.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_assist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assist");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assist on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// Same pattern as get_rid, pushing the int assist field.
		LuaScriptMgr.Push(L, obj.assist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dead on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.dead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_kill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name kill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index kill on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// Same pattern as get_rid; only the field read and the name in the two error messages
		// differ.
		LuaScriptMgr.Push(L, obj.kill);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rank_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rank_score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.rank_score);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.score);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_new_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name new_rank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index new_rank on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// new_rank and new_rank_score are separate fields with their own getters, so reading one
		// never touches the other.
		LuaScriptMgr.Push(L, obj.new_rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_first_credit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name first_credit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index first_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.first_credit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name vip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index vip on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.vip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_add_credit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name add_credit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index add_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.add_credit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_new_rank_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name new_rank_score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index new_rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		LuaScriptMgr.Push(L, obj.new_rank_score);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fight_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fight_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fight_time on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// The last getter in the table order; like the rest it pushes one value and returns 1.
		LuaScriptMgr.Push(L, obj.fight_time);
		return 1;
	}

	/// <summary>
	/// Setter for rid. The Lua assignment arrives with the object in slot 1 and the new value in
	/// slot 3; slot 2 is not read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rid(IntPtr L)
	{
		// The same null check as the getters runs first, so a failed lookup raises its error
		// before any value is read from slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rid on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// rid is the only field converted to long; every other setter casts to int. If the number
		// has a fraction, the cast drops it toward zero, so 12.9 stores 12 and -12.9 stores -12.
		obj.rid = (long)LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because a setter pushes nothing back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_assist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assist");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assist on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// Same conversion as the other int setters: slot 3 is read as a number and cast to int
		// before it is stored.
		obj.assist = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dead(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name dead");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index dead on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.dead = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_kill(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name kill");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index kill on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// kill is written the same way as assist and dead, each with its own callback and error
		// text.
		obj.kill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rank_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rank_score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.rank_score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_new_rank(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name new_rank");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index new_rank on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// Writes only new_rank; rank_score and new_rank_score keep their values until their own
		// setters run.
		obj.new_rank = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_first_credit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name first_credit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index first_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.first_credit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name vip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index vip on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.vip = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_add_credit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name add_credit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index add_credit on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// add_credit and first_credit are stored independently; this setter does not derive one
		// from the other.
		obj.add_credit = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_new_rank_score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name new_rank_score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index new_rank_score on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		obj.new_rank_score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fight_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fight_time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fight_time on a nil value");
			}
		}

		tortador.BattleResultInfo obj = (tortador.BattleResultInfo)o;
		// fight_time is cast to int like the other int fields, so any fractional part of the
		// script's number is lost.
		obj.fight_time = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// These are class-level entries, reached as tortador.BattleResultInfo.New and GetClassType.
	/// They are not per-instance methods.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateBattleResultInfo),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Lookup table for field access: each entry maps the name a script uses to its getter and
	/// setter. Adding a field to BattleResultInfo therefore needs a get_ and set_ pair plus an
	/// entry here before scripts can read or write it. The names here match the strings in each
	/// pair's error messages.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("rid", get_rid, set_rid),
		new LuaField("assist", get_assist, set_assist),
		new LuaField("dead", get_dead, set_dead),
		new LuaField("kill", get_kill, set_kill),
		new LuaField("rank_score", get_rank_score, set_rank_score),
		new LuaField("score", get_score, set_score),
		new LuaField("new_rank", get_new_rank, set_new_rank),
		new LuaField("first_credit", get_first_credit, set_first_credit),
		new LuaField("vip", get_vip, set_vip),
		new LuaField("add_credit", get_add_credit, set_add_credit),
		new LuaField("new_rank_score", get_new_rank_score, set_new_rank_score),
		new LuaField("fight_time", get_fight_time, set_fight_time),
	};
}
