/*
 * Lua bindings for DradeRaZhuangWindow. Register passes the method table regs and the field table
 * fields to LuaScriptMgr.RegisterLib, and Lua then calls the static callbacks below. Getters and
 * setters for instance members take the window from stack index 1 and raise a Lua error when it is
 * missing, while the static members Instance, m_autoType and m_fishlook never read that slot.
 * Setters take the new value from index 3, which is where a Lua assignment puts it after the
 * target and the key. Method wrappers check the argument count, including the window itself,
 * convert each argument, forward the call to the C# method and return no values to Lua.
 */
using UnityEngine;
using System;
using LuaInterface;

/// <summary>
/// Exposes DradeRaZhuangWindow to Lua with SceneBaseWindow named as its base type. Instance methods
/// read the window from index 1, so scripts call them with colon syntax.
/// </summary>
public class DradeRaZhuangWindowWrap
{
	/// <summary>
	/// Only the parameterless form is accepted, so any argument at all raises the Lua error and
	/// nothing is pushed. On success the new window is the single value returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDradeRaZhuangWindow(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			DradeRaZhuangWindow obj = new DradeRaZhuangWindow();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: DradeRaZhuangWindow.New");
		}
		
		return 0;
	}
	
	/// <summary>
	/// Pushes the System.Type object for DradeRaZhuangWindow as one return value, without reading
	/// any argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DradeRaZhuangWindow));
		return 1;
	}
	
	/// <summary>
	/// Binds the Lua name DradeRaZhuangWindow to regs and fields, with SceneBaseWindow given as the
	/// base type name. Both arrays are static field initializers, so they are filled before this
	/// method can run.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DradeRaZhuangWindow", typeof(DradeRaZhuangWindow), regs, fields, "SceneBaseWindow");
	}
	
	/// <summary>
	/// Instance is static, so no stack slot is read and the result does not depend on what the call
	/// was made on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, DradeRaZhuangWindow.Instance);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_autoType(IntPtr L)
	{
		// PushEnum is used because m_autoType is an enum, DradeRaZhuangWindow.DradeRaAutoType, as
		// the setter's type argument shows.
		LuaScriptMgr.PushEnum(L, DradeRaZhuangWindow.m_autoType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_navDelay(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		// A null here means index 1 did not resolve to a C# object. A Lua table there gets the
		// unknown-member message, and anything else, such as nil, gets the nil-index message.
		// luaL_error raises a Lua error and does not return normally.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_navDelay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_navDelay on a nil value");
			}
		}
		
		DradeRaZhuangWindow o = (DradeRaZhuangWindow)obj;
		LuaScriptMgr.Push(L, o.m_navDelay);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_selectMonsterCreature(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		// This is the same null check as in the m_navDelay getter, repeated for each instance
		// member so the error names the member Lua asked for.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_selectMonsterCreature");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_selectMonsterCreature on a nil value");
			}
		}
		
		DradeRaZhuangWindow o = (DradeRaZhuangWindow)obj;
		LuaScriptMgr.Push(L, o.m_selectMonsterCreature);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_fishlook(IntPtr L)
	{
		// m_fishlook is static, so, like Instance, it is pushed without reading an object from the
		// stack.
		LuaScriptMgr.Push(L, DradeRaZhuangWindow.m_fishlook);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_triggerBtn(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_triggerBtn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_triggerBtn on a nil value");
			}
		}
		
		DradeRaZhuangWindow o = (DradeRaZhuangWindow)obj;
		// fields registers no setter for m_triggerBtn, so Lua can only read it.
		LuaScriptMgr.Push(L, o.m_triggerBtn);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// In this static setter only index 3 is read, and index 1 is neither fetched nor checked.
		DradeRaZhuangWindow.Instance = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_autoType(IntPtr L)
	{
		// The enum value is read with GetNetObject, the same call used for class-typed values,
		// rather than with GetNumber.
		DradeRaZhuangWindow.m_autoType = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow.DradeRaAutoType>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_navDelay(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_navDelay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_navDelay on a nil value");
			}
		}
		
		DradeRaZhuangWindow o = (DradeRaZhuangWindow)obj;
		// Lua numbers arrive as double, and the cast to float can lose precision; for example, 0.1
		// is stored as the nearest float value.
		o.m_navDelay = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_selectMonsterCreature(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_selectMonsterCreature");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_selectMonsterCreature on a nil value");
			}
		}
		
		DradeRaZhuangWindow o = (DradeRaZhuangWindow)obj;
		// The Creature comes from index 3, and the null check above has already made sure index 1
		// holds a window.
		o.m_selectMonsterCreature = LuaScriptMgr.GetNetObject<Creature>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_fishlook(IntPtr L)
	{
		// The cast truncates toward zero, so a Lua value of 3.9 stores 3 and -3.9 stores -3.
		DradeRaZhuangWindow.m_fishlook = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitWindow(IntPtr L)
	{
		// The count of 3 includes the window at index 1, so Lua calls this as
		// window:InitWindow(flag, number). The number is truncated to int, so 5.8 becomes 5.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitWindow(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchRTBtnsByBtnTrans(IntPtr L)
	{
		// Two slots are expected: the window and one Transform.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Transform>(L, 2);
		obj.SwitchRTBtnsByBtnTrans(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRefreshTargetState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		CRTPVPPlayerData arg1 = LuaScriptMgr.GetNetObject<CRTPVPPlayerData>(L, 3);
		obj.SetRefreshTargetState(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSelectMonsterState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		Creature arg0 = LuaScriptMgr.GetNetObject<Creature>(L, 2);
		obj.SetSelectMonsterState(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshTarget(IntPtr L)
	{
		// The overload is chosen at run time from the count and the types at indices 1 and 2. Both
		// forms need exactly two slots: the window and one target.
		int count = LuaDLL.lua_gettop(L);
		System.Type[] types0 = new System.Type[] { typeof(DradeRaZhuangWindow), typeof(RTObject) };
		System.Type[] types1 = new System.Type[] { typeof(DradeRaZhuangWindow), typeof(CRTPVPPlayerData) };
		
		// The RTObject form is tried first, so it wins whenever both type lists accept the
		// arguments. For window:RefreshTarget(playerData), an argument that is not an RTObject
		// falls through to the types1 check.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, types0, 1))
		{
			DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
			RTObject arg0 = LuaScriptMgr.GetNetObject<RTObject>(L, 2);
			obj.RefreshTarget(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types1, 1))
		{
			DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
			CRTPVPPlayerData arg0 = LuaScriptMgr.GetNetObject<CRTPVPPlayerData>(L, 2);
			obj.RefreshTarget(arg0);
			return 0;
		}
		else
		{
			// Any other count or mix of types, including a call with no target, raises this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: DradeRaZhuangWindow.RefreshTarget");
		}
		
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearTarget(IntPtr L)
	{
		// Only the window itself is expected on the stack.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		obj.ClearTarget();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChatLabel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		SceneObject arg0 = LuaScriptMgr.GetNetObject<SceneObject>(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.AddChatLabel(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRTBtnClicked(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnRTBtnClicked(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScrollViewCanDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetScrollViewCanDrag(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScrollViewCanClick(IntPtr L)
	{
		// Three slots are expected, in this order: the window, a bool and a string.
		LuaScriptMgr.CheckArgsCount(L, 3);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetScrollViewCanClick(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTaskArrowVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DradeRaZhuangWindow obj = LuaScriptMgr.GetNetObject<DradeRaZhuangWindow>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetTaskArrowVisible(arg0);
		return 0;
	}
	
	/// <summary>
	/// Maps Lua method names to callbacks. New and GetClassType sit here alongside the instance
	/// methods, and the single RefreshTarget entry covers both of its C# overloads.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("InitWindow", InitWindow),
		new LuaMethod("SwitchRTBtnsByBtnTrans", SwitchRTBtnsByBtnTrans),
		new LuaMethod("SetRefreshTargetState", SetRefreshTargetState),
		new LuaMethod("SetSelectMonsterState", SetSelectMonsterState),
		new LuaMethod("RefreshTarget", RefreshTarget),
		new LuaMethod("ClearTarget", ClearTarget),
		new LuaMethod("AddChatLabel", AddChatLabel),
		new LuaMethod("OnRTBtnClicked", OnRTBtnClicked),
		new LuaMethod("SetScrollViewCanDrag", SetScrollViewCanDrag),
		new LuaMethod("SetScrollViewCanClick", SetScrollViewCanClick),
		new LuaMethod("SetTaskArrowVisible", SetTaskArrowVisible),
		new LuaMethod("New", _CreateDradeRaZhuangWindow),
		new LuaMethod("GetClassType", GetClassType),
	};
	
	/// <summary>
	/// Each entry pairs a field name with its getter and setter. A null setter, as for
	/// m_triggerBtn, leaves that field without a way to assign it from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, set_Instance),
		new LuaField("m_autoType", get_m_autoType, set_m_autoType),
		new LuaField("m_navDelay", get_m_navDelay, set_m_navDelay),
		new LuaField("m_selectMonsterCreature", get_m_selectMonsterCreature, set_m_selectMonsterCreature),
		new LuaField("m_fishlook", get_m_fishlook, set_m_fishlook),
		new LuaField("m_triggerBtn", get_m_triggerBtn, null),
	};
}
