/*
 * Lua bindings for Item, registered with System.Object as its base type name. Lua can construct an
 * Item from an int and a zenrelin.ResItem, and it can read and write the m_resItem and m_own
 * fields. Each field accessor takes the item from stack index 1, and each write takes the new
 * value from index 3.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ItemWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateItem(IntPtr L)
	{
		// Item.New(7, res) passes a count of 2 and succeeds. The colon form Item:New(7, res)
		// passes three values and hits the error. The first argument is truncated to int.
		if (LuaDLL.lua_gettop(L) == 2)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			zenrelin.ResItem arg1 = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 2);
			Item obj = new Item(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Item.New");
		}
		
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(Item));
		return 1;
	}
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Item", typeof(Item), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_resItem(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		// A null here means there is no C# object at index 1. A table there reports an unknown
		// member, and anything else reports a nil index. luaL_error does not return normally.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_resItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_resItem on a nil value");
			}
		}
		
		Item o = (Item)obj;
		LuaScriptMgr.PushObject(L, o.m_resItem);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_own(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_own");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_own on a nil value");
			}
		}
		
		Item o = (Item)obj;
		LuaScriptMgr.Push(L, o.m_own);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_resItem(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_resItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_resItem on a nil value");
			}
		}
		
		Item o = (Item)obj;
		o.m_resItem = LuaScriptMgr.GetNetObject<zenrelin.ResItem>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_own(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_own");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_own on a nil value");
			}
		}
		
		Item o = (Item)obj;
		// Fractional Lua numbers are truncated, so 2.5 stores 2.
		o.m_own = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateItem),
		new LuaMethod("GetClassType", GetClassType),
	};
	
	/// <summary>
	/// Both fields have a getter and a setter, so Lua can read and assign each of them.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_resItem", get_m_resItem, set_m_resItem),
		new LuaField("m_own", get_m_own, set_m_own),
	};
}
