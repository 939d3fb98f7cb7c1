/*
 * Exposes TortaDorMonoBehaviour to Lua through LuaScriptMgr. Register binds the regs methods and
 * the m_destroyed accessors under that type name, with UnityEngine.MonoBehaviour as its base. Lua
 * calls then reach these static callbacks, which read the target object from stack slot 1 and
 * return how many values they pushed.
 */
using System;
using UnityEngine;
using LuaInterface;

public class TortaDorMonoBehaviourWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTortaDorMonoBehaviour(IntPtr L)
	{
		// Calling New from Lua raises a Lua error, so instances cannot be created from script.
		LuaDLL.luaL_error(L, "TortaDorMonoBehaviour class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(TortaDorMonoBehaviour));
		return 1;
	}

	public static void Register(IntPtr L)
	{
	    LuaScriptMgr.RegisterLib(L, "TortaDorMonoBehaviour", typeof(TortaDorMonoBehaviour), regs, fields, "UnityEngine.MonoBehaviour");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_destroyed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// For a missing object, the error text tells a plain Lua table apart from nil or other
		// values.
		if (obj == null) 
		{
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_destroyed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_destroyed on a nil value");
			}
		}

		TortaDorMonoBehaviour o = (TortaDorMonoBehaviour)obj;
		LuaScriptMgr.Push(L, o.m_destroyed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_destroyed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if(LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_destroyed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_destroyed on a nil value");
			}
		}

		TortaDorMonoBehaviour o = (TortaDorMonoBehaviour)obj;
		// The new value is read from stack slot 3; nothing is pushed, hence zero.
		o.m_destroyed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateTortaDorMonoBehaviour),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_destroyed", get_m_destroyed, set_m_destroyed),
	};
}
