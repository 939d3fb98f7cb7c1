/*
 * Exposes zenrelin.CardState to Lua scripts through LuaScriptMgr. Register hands RegisterLib the
 * Lua class name, the type, a method table and a field table. The method table holds a
 * zero-argument constructor and a type query. The field table pairs each of twenty data members
 * with a getter and, for seventeen of them, a setter. Every accessor is a static callback that
 * takes the raw Lua state, fetches the target object from stack slot 1 and raises a Lua error when
 * none comes back. Getters push one result and return 1, while setters read the new value from
 * slot 3, write it into the object and return 0.
 */
using System;
using LuaInterface;

/// <summary>
/// All members are static and keep no per-object state, so each callback finds the CardState
/// instance it works on from the Lua stack of that call.
/// </summary>
public class CardStateWrap
{
	/// <summary>
	/// Constructor callback, exposed to Lua as New. It accepts only an empty argument list: with
	/// zero stack slots it builds a CardState, pushes it and returns 1 as the count of results. Any
	/// argument at all, as in New(5), goes to luaL_error, whose message names CardState.New.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCardState(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			zenrelin.CardState obj = new zenrelin.CardState();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error instead of returning normally, so the trailing return
			// 0 is reached only as a formality, because C# needs every path to return a value.
			LuaDLL.luaL_error(L, "invalid arguments to method: CardState.New");
		}

		return 0;
	}

	/// <summary>
	/// Exposed as GetClassType. It ignores any arguments and pushes the System.Type of CardState as
	/// its single result, so a script can obtain the type without holding an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(zenrelin.CardState));
		return 1;
	}

	/// <summary>
	/// Passes both tables to RegisterLib under the Lua name zenrelin.CardState, with the string
	/// System.Object as the last argument. The static regs and fields arrays are already filled
	/// when this body reads them, since static field initializers run before the first access to a
	/// static field.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "zenrelin.CardState", typeof(zenrelin.CardState), regs, fields, "System.Object");
	}

	/// <summary>
	/// Getter pattern shared by every get_ method below: slot 1 holds the object being indexed. The
	/// cast lets null through unchanged, but a non-null object of another type would throw
	/// InvalidCastException before any Lua error is raised.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		// When no object comes back from slot 1, the message depends on the Lua type found there.
		// A table gets "unknown member name ID", and anything else, such as nil, gets the
		// nil-index message. luaL_error does not return normally, so obj.ID is not read through a
		// null reference.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by every set_ method: the object is at slot 1 and the new value at
	/// slot 3, so slot 2 is never read here. The return value 0 tells Lua that no results were
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}

		// The number from slot 3 is cast to Int32. From a floating value this truncates toward
		// zero, so 7.9 stores 7 and -7.9 stores -7.
		obj.ID = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same lookup and error split as get_ID. The string member name is pushed with Push, like the
	/// numeric members, not with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	/// <summary>
	/// Writes name with whatever GetString returns for slot 3. There is no check here on length or
	/// content.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Getter for describ, another string member, following the same pattern: the object is at slot
	/// 1, the two error messages depend on its Lua type, and one result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_describ(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name describ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index describ on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.describ);
		return 1;
	}

	/// <summary>
	/// Stores the slot-3 string into describ. Like set_name, it applies no conversion of its own
	/// beyond GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_describ(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name describ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index describ on a nil value");
			}
		}

		obj.describ = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads cardType after the usual null check and pushes it as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cardType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.cardType);
		return 1;
	}

	/// <summary>
	/// cardType takes the same Int32 cast as ID, so a script value of 3.5 is stored as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cardType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardType on a nil value");
			}
		}

		obj.cardType = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes the icon string as the single result, after the same two-way error split on a missing
	/// object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}

	/// <summary>
	/// Replaces icon with the slot-3 string. The object is looked up again on each call; nothing is
	/// cached between calls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		obj.icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes initStarLevel after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_initStarLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initStarLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initStarLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.initStarLevel);
		return 1;
	}

	/// <summary>
	/// initStarLevel is cast to Int32 like the other integer setters. Any fractional part from the
	/// script is dropped rather than rounded, so 4.99 stores 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_initStarLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initStarLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initStarLevel on a nil value");
			}
		}

		obj.initStarLevel = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes initAdvLevel after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_initAdvLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initAdvLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initAdvLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.initAdvLevel);
		return 1;
	}

	/// <summary>
	/// Same Int32 truncation as set_initStarLevel. No range is enforced here, so a negative value
	/// from the script is stored as it is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_initAdvLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initAdvLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initAdvLevel on a nil value");
			}
		}

		obj.initAdvLevel = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes monsterID after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_monsterID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name monsterID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index monsterID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.monsterID);
		return 1;
	}

	/// <summary>
	/// Stores monsterID through the Int32 cast. This wrapper does not check whether the number
	/// refers to anything.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_monsterID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name monsterID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index monsterID on a nil value");
			}
		}

		obj.monsterID = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes skillID after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.skillID);
		return 1;
	}

	/// <summary>
	/// Stores skillID through the Int32 cast, with the value taken from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skillID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillID on a nil value");
			}
		}

		obj.skillID = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes country after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_country(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name country");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index country on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.country);
		return 1;
	}

	/// <summary>
	/// Stores country through the Int32 cast, with the value taken from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_country(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name country");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index country on a nil value");
			}
		}

		obj.country = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Uses PushObject rather than Push, as do the other two members without a setter, cardrelation
	/// and cardaudio. The field table registers null as the setter for exchangeTo, so no
	/// set_exchangeTo callback exists.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_exchangeTo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name exchangeTo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index exchangeTo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.exchangeTo);
		return 1;
	}

	/// <summary>
	/// Pushes itermid after the shared null check. The member name is used exactly as spelled on
	/// CardState.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itermid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itermid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itermid on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.itermid);
		return 1;
	}

	/// <summary>
	/// Stores itermid through the Int32 cast, with the value taken from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itermid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itermid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itermid on a nil value");
			}
		}

		obj.itermid = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes itermnum after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_itermnum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itermnum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itermnum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.itermnum);
		return 1;
	}

	/// <summary>
	/// Stores itermnum through the Int32 cast. A value such as 2.5 becomes 2, and 0 or negative
	/// numbers are not rejected here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_itermnum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name itermnum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index itermnum on a nil value");
			}
		}

		obj.itermnum = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes modlesize, the only member whose setter narrows to Single instead of Int32.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_modlesize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name modlesize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index modlesize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.modlesize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_modlesize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name modlesize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index modlesize on a nil value");
			}
		}

		// The value is narrowed to Single rather than truncated. For example, 0.1 is stored as the
		// nearest float, and reading it back as a double yields 0.10000000149011612.
		obj.modlesize = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Read-only from Lua like exchangeTo. The value goes out through PushObject, and the field
	/// table lists null as its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cardrelation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardrelation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardrelation on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.cardrelation);
		return 1;
	}

	/// <summary>
	/// Pushes sex after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sex);
		return 1;
	}

	/// <summary>
	/// Stores sex through the Int32 cast, with the value taken from slot 3 and no range check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sex on a nil value");
			}
		}

		obj.sex = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Third read-only member, pushed with PushObject and paired with a null setter in the field
	/// table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cardaudio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cardaudio");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cardaudio on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.cardaudio);
		return 1;
	}

	/// <summary>
	/// Pushes quality after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.quality);
		return 1;
	}

	/// <summary>
	/// Stores quality through the Int32 cast, so fractional script values lose their fractional
	/// part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index quality on a nil value");
			}
		}

		obj.quality = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes robID after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_robID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name robID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index robID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.robID);
		return 1;
	}

	/// <summary>
	/// Stores robID through the Int32 cast, with the value taken from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_robID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name robID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index robID on a nil value");
			}
		}

		obj.robID = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes skillshow, the last member in the field table, after the shared null check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skillshow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillshow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillshow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.skillshow);
		return 1;
	}

	/// <summary>
	/// Stores skillshow through the Int32 cast, following the same slot-1 object and slot-3 value
	/// layout as every other setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skillshow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		zenrelin.CardState obj = (zenrelin.CardState)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillshow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillshow on a nil value");
			}
		}

		obj.skillshow = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	/// <summary>
	/// Method table. The Lua name New maps to the zero-argument constructor and GetClassType to the
	/// type query. It is public, unlike the field table.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCardState),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Twenty entries of Lua name, getter and setter, with each Lua name matching the CardState
	/// member it reaches. exchangeTo, cardrelation and cardaudio pass null as the setter. A
	/// callback written above but not listed here is not passed to RegisterLib, so a new member
	/// needs both a callback and an entry.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ID", get_ID, set_ID),
		new LuaField("name", get_name, set_name),
		new LuaField("describ", get_describ, set_describ),
		new LuaField("cardType", get_cardType, set_cardType),
		new LuaField("icon", get_icon, set_icon),
		new LuaField("initStarLevel", get_initStarLevel, set_initStarLevel),
		new LuaField("initAdvLevel", get_initAdvLevel, set_initAdvLevel),
		new LuaField("monsterID", get_monsterID, set_monsterID),
		new LuaField("skillID", get_skillID, set_skillID),
		new LuaField("country", get_country, set_country),
		new LuaField("exchangeTo", get_exchangeTo, null),
		new LuaField("itermid", get_itermid, set_itermid),
		new LuaField("itermnum", get_itermnum, set_itermnum),
		new LuaField("modlesize", get_modlesize, set_modlesize),
		new LuaField("cardrelation", get_cardrelation, null),
		new LuaField("sex", get_sex, set_sex),
		new LuaField("cardaudio", get_cardaudio, null),
		new LuaField("quality", get_quality, set_quality),
		new LuaField("robID", get_robID, set_robID),
		new LuaField("skillshow", get_skillshow, set_skillshow),
	};
}
