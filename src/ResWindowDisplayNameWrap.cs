/*
 * Exposes zenrelin.ResWindowDisplayName to Lua. Register hands the regs and fields tables to
 * LuaScriptMgr.RegisterLib, and after that Lua code can create instances with New and read or
 * assign the three members through the get_/set_ callbacks. Each callback receives the Lua state L
 * and works on its stack: slot 1 holds the target object, setters take the new value from slot 3,
 * and the int returned is the count of values pushed back to Lua.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for zenrelin.ResWindowDisplayName: a no-argument New, GetClassType, and
/// read/write access to ID, enumString and displayName.
/// </summary>
public class ResWindowDisplayNameWrap
{
	/// <summary>
	/// Methods callable on the class table; New accepts no arguments.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateResWindowDisplayName),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry pairs a Lua member name with its getter and setter, so all three members can be
	/// both read and assigned from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ID", get_ID, set_ID),
		new LuaField("enumString", get_enumString, set_enumString),
		new LuaField("displayName", get_displayName, set_displayName),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResWindowDisplayName(IntPtr L)
	{
		// Only a call with an empty stack builds an object; any argument at all, e.g. New(5),
		// falls through to the error below.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			zenrelin.ResWindowDisplayName obj = new zenrelin.ResWindowDisplayName();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error, so under standard Lua error handling the return 0 after
		// it is not reached.
		LuaDLL.luaL_error(L, "invalid arguments to method: ResWindowDisplayName.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{	
		// Pushes the System.Type itself rather than an instance.
		LuaScriptMgr.Push(L, typeof(zenrelin.ResWindowDisplayName));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "zenrelin.ResWindowDisplayName", typeof(zenrelin.ResWindowDisplayName), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		// A null result splits into two messages: a Lua table in slot 1 is reported as an unknown
		// member, and anything else as indexing nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		// Reached only when o is non-null, since both error branches raise a Lua error; the cast
		// assumes slot 1 held a ResWindowDisplayName.
		zenrelin.ResWindowDisplayName obj = (zenrelin.ResWindowDisplayName)o;
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enumString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enumString");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enumString on a nil value");
			}
		}

		zenrelin.ResWindowDisplayName obj = (zenrelin.ResWindowDisplayName)o;
		LuaScriptMgr.Push(L, obj.enumString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_displayName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name displayName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index displayName on a nil value");
			}
		}

		zenrelin.ResWindowDisplayName obj = (zenrelin.ResWindowDisplayName)o;
		LuaScriptMgr.Push(L, obj.displayName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		zenrelin.ResWindowDisplayName obj = (zenrelin.ResWindowDisplayName)o;
		// The number is cast to int, truncating toward zero, so assigning 2.7 from Lua stores 2.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enumString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enumString");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enumString on a nil value");
			}
		}

		zenrelin.ResWindowDisplayName obj = (zenrelin.ResWindowDisplayName)o;
		// The same null check as in the getters guards this assignment; enumString takes whatever
		// GetString returns for slot 3.
		obj.enumString = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_displayName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name displayName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index displayName on a nil value");
			}
		}

		zenrelin.ResWindowDisplayName obj = (zenrelin.ResWindowDisplayName)o;
		obj.displayName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
