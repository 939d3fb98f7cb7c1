/*
 * Exposes the TopBarRoot class to Lua scripts through LuaInterface. Register passes the regs
 * method table and the fields accessor table to LuaScriptMgr.RegisterLib under the name
 * "TopBarRoot", with "WindowRoot" as the base name. Each callback receives the Lua state pointer,
 * reads its arguments from the Lua stack, works on a TopBarRoot instance, pushes any result and
 * returns how many values it pushed. Field getters read the instance at stack index 1 and push one
 * value. Setters take the new value from index 3. Method wrappers check the argument count before
 * forwarding to the instance method.
 */
using System;
using LuaInterface;

public class TopBarRootWrap
{
	/// <summary>
	/// The attribute marks this static method as a callback invoked from native Lua code, which
	/// ahead-of-time compiled platforms need to marshal the delegate; every callback below carries
	/// it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTopBarRoot(IntPtr L)
	{
		// Only the zero-argument form is accepted: TopBarRoot.New() sees a stack height of 0,
		// pushes one new object and returns 1, while TopBarRoot.New(x) raises a Lua error instead.
		if (LuaDLL.lua_gettop(L) == 0) 
		{
			TopBarRoot obj = new TopBarRoot();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else 
		{
			// The return value 0 tells Lua nothing was pushed; in standard Lua, luaL_error raises
			// the error rather than returning normally.
			LuaDLL.luaL_error(L, "invalid arguments to method: TopBarRoot.New");
			return 0;
		}
	}
	
	/// <summary>
	/// Any arguments are ignored; the System.Type of TopBarRoot is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(TopBarRoot));
		return 1;
	}
	
	/// <summary>
	/// Must run against a Lua state before scripts can reach TopBarRoot.New or any field below,
	/// since the tables are only wired in here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "WindowRoot" is passed as the base name, so lookups for members not listed in regs or
		// fields are not handled by these tables.
		LuaScriptMgr.RegisterLib(L, "TopBarRoot", typeof(TopBarRoot), regs, fields, "WindowRoot");
	}
	
	/// <summary>
	/// Template shared by every getter: index 1 holds the indexed object, and a null lookup result
	/// is split into two error messages so a plain Lua table and a nil value are reported
	/// differently.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_isShowSystemMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			// A table at index 1 means the receiver exists but carries no TopBarRoot, so the
			// message names an unknown member rather than a nil receiver.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_isShowSystemMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_isShowSystemMsg on a nil value");
			}
		}

		// The cast throws InvalidCastException if index 1 resolves to an object of a type other
		// than TopBarRoot.
		TopBarRoot obj = (TopBarRoot)o;
		// Pushed as a Lua boolean because the field is typed bool.
		LuaScriptMgr.Push(L, obj.m_isShowSystemMsg);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_noticeTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_noticeTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_noticeTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// A Transform is pushed as an object reference, so Lua sees the same Transform the field
		// holds.
		LuaScriptMgr.Push(L, obj.m_noticeTrans);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_topBarTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_topBarTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_topBarTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		LuaScriptMgr.Push(L, obj.m_topBarTrans);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// The float field reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.time);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TopType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TopType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TopType on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// TopType is an int field and reaches Lua as an integral number.
		LuaScriptMgr.Push(L, obj.TopType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_ornamentItemID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_ornamentItemID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_ornamentItemID on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		LuaScriptMgr.Push(L, obj.m_ornamentItemID);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_physicpowerTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_physicpowerTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_physicpowerTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		LuaScriptMgr.Push(L, obj.m_physicpowerTrans);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_physicpowerLabelTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_physicpowerLabelTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_physicpowerLabelTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		LuaScriptMgr.Push(L, obj.m_physicpowerLabelTrans);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_helpBtnTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_helpBtnTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_helpBtnTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		LuaScriptMgr.Push(L, obj.m_helpBtnTrans);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_helpBtnLabelTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_helpBtnLabelTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_helpBtnLabelTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		LuaScriptMgr.Push(L, obj.m_helpBtnLabelTrans);
		return 1;
	}
	
	/// <summary>
	/// Template shared by every setter: the object is at index 1, index 2 is left unread, and the
	/// new value is read from index 3; zero results are returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_isShowSystemMsg(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_isShowSystemMsg");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_isShowSystemMsg on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// Index 3 is converted with GetBoolean, so the field takes a C# bool.
		obj.m_isShowSystemMsg = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_noticeTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_noticeTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_noticeTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// GetNetObject is asked for a Transform, and the result is cast to Transform before it is
		// stored.
		obj.m_noticeTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_topBarTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_topBarTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_topBarTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		obj.m_topBarTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name time");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// The Lua number arrives as a double and is narrowed to float, so 0.1 is stored as the
		// nearest float, about 0.100000001.
		obj.time = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TopType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TopType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TopType on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// The cast truncates toward zero: 2.9 from Lua stores 2, and -1.5 stores -1.
		obj.TopType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_ornamentItemID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_ornamentItemID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_ornamentItemID on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// Same truncation as TopType: 7.8 becomes 7.
		obj.m_ornamentItemID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_physicpowerTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_physicpowerTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_physicpowerTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		// Same Transform conversion as m_noticeTrans, read from index 3.
		obj.m_physicpowerTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_physicpowerLabelTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_physicpowerLabelTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_physicpowerLabelTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		obj.m_physicpowerLabelTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_helpBtnTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_helpBtnTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_helpBtnTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		obj.m_helpBtnTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_helpBtnLabelTrans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_helpBtnLabelTrans");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_helpBtnLabelTrans on a nil value");
			}
		}

		TopBarRoot obj = (TopBarRoot)o;
		obj.m_helpBtnLabelTrans = (UnityEngine.Transform)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}
	
    /// <summary>
    /// Expects exactly three stack values, the instance followed by two arguments;
    /// obj:InitWindow(true, 5) gives arg0 = true and arg1 = 5.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TopBarRoot obj = (TopBarRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(TopBarRoot));
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// A fractional Lua number is truncated here, so 5.7 is passed as 5.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitWindow(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Only the instance is on the stack, so the count check is 1 and nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BaseCreateWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TopBarRoot obj = (TopBarRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(TopBarRoot));
		obj.BaseCreateWindow();
		return 0;
	}

	/// <summary>
	/// Same shape as BaseCreateWindow: one stack value, the instance, and no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTopBar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TopBarRoot obj = (TopBarRoot)LuaScriptMgr.GetNetObject(L, 1, typeof(TopBarRoot));
		obj.InitTopBar();
		return 0;
	}

	/// <summary>
	/// Maps Lua-visible names to callbacks. "New" is the constructor entry backed by
	/// _CreateTopBarRoot, and GetClassType returns the reflected type.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("InitWindow", InitWindow),
		new LuaMethod("BaseCreateWindow", BaseCreateWindow),
		new LuaMethod("InitTopBar", InitTopBar),
		new LuaMethod("New", _CreateTopBarRoot),
		new LuaMethod("GetClassType", GetClassType),
	};
	
	/// <summary>
	/// Each entry pairs a Lua field name with its getter and setter. All ten fields here are both
	/// readable and writable from Lua, and each name matches the string used in its accessors'
	/// error messages.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_isShowSystemMsg", get_m_isShowSystemMsg, set_m_isShowSystemMsg),
		new LuaField("m_noticeTrans", get_m_noticeTrans, set_m_noticeTrans),
		new LuaField("m_topBarTrans", get_m_topBarTrans, set_m_topBarTrans),
		new LuaField("time", get_time, set_time),
		new LuaField("TopType", get_TopType, set_TopType),
		new LuaField("m_ornamentItemID", get_m_ornamentItemID, set_m_ornamentItemID),
		new LuaField("m_physicpowerTrans", get_m_physicpowerTrans, set_m_physicpowerTrans),
		new LuaField("m_physicpowerLabelTrans", get_m_physicpowerLabelTrans, set_m_physicpowerLabelTrans),
		new LuaField("m_helpBtnTrans", get_m_helpBtnTrans, set_m_helpBtnTrans),
		new LuaField("m_helpBtnLabelTrans", get_m_helpBtnLabelTrans, set_m_helpBtnLabelTrans),
	};
}
