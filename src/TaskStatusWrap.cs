/*
 * Exposes TaskStatus to Lua as a library named "TaskStatus". Register passes the regs method table
 * and the fields accessor table to LuaScriptMgr.RegisterLib, and each entry is a static callback
 * that reads its arguments from the Lua stack at L. Methods take their receiver from stack index 1
 * and their arguments from the indices after it. Field getters and setters each repeat one null
 * check that raises a Lua error before casting. Every callback returns how many values it pushed
 * for Lua.
 */
using System;
using LuaInterface;

public class TaskStatusWrap
{
	/// <summary>
	/// The argument count picks the constructor. Zero arguments gives the default TaskStatus. Four
	/// arguments give the (int, bool, int, int) overload: New(1, true, 50, 3) reads 1, true, 50 and
	/// 3 from indices 1 to 4. Any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTaskStatus(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TaskStatus obj = new TaskStatus();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			// The (int) cast drops any fractional part, so a Lua number of 2.9 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			TaskStatus obj = new TaskStatus(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskStatus.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(TaskStatus));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// "System.Object" is passed to RegisterLib as the base class name.
		LuaScriptMgr.RegisterLib(L, "TaskStatus", typeof(TaskStatus), regs, fields, "System.Object");
	}

	/// <summary>
	/// The getters all follow one pattern. If no object is found at index 1, a table there is
	/// reported as an unknown member and any other value as indexing nil. Both cases raise a Lua
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_task(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_task");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_task on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		LuaScriptMgr.PushObject(L, obj.m_task);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_state on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		// m_state is pushed with PushEnum, which matches set_m_state reading it back as a
		// TaskStateType.
		LuaScriptMgr.PushEnum(L, obj.m_state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_progress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_progress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_progress on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		// m_progress and m_star are plain numbers, so the generic Push is used for them rather
		// than PushObject or PushEnum.
		LuaScriptMgr.Push(L, obj.m_progress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_star on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		LuaScriptMgr.Push(L, obj.m_star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_task(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_task");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_task on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		// Setters read the new value from index 3, and index 2 is not read. They push nothing, so
		// they return 0.
		obj.m_task = LuaScriptMgr.GetNetObject<zenrelin.Task>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_state on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		obj.m_state = LuaScriptMgr.GetNetObject<TaskStateType>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_progress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_progress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_progress on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		// A fractional value is truncated here as well, so 7.8 is stored as 7.
		obj.m_progress = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_star on a nil value");
			}
		}

		TaskStatus obj = (TaskStatus)o;
		obj.m_star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int clone(IntPtr L)
	{
		// This needs exactly two arguments. The TaskStatus at index 2 is passed to clone on the
		// TaskStatus at index 1.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskStatus obj = LuaScriptMgr.GetNetObject<TaskStatus>(L, 1);
		TaskStatus arg0 = LuaScriptMgr.GetNetObject<TaskStatus>(L, 2);
		obj.clone(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskStatus obj = LuaScriptMgr.GetNetObject<TaskStatus>(L, 1);
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetData(IntPtr L)
	{
		// The count of five is the receiver plus the same four values, in the same order, as the
		// four-argument New.
		LuaScriptMgr.CheckArgsCount(L, 5);
		TaskStatus obj = LuaScriptMgr.GetNetObject<TaskStatus>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.SetData(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskStatus obj = LuaScriptMgr.GetNetObject<TaskStatus>(L, 1);
		obj.SetFinished();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetProgress(IntPtr L)
	{
		// A progress of 42.6 arrives as 42 after the cast.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskStatus obj = LuaScriptMgr.GetNetObject<TaskStatus>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetProgress(arg0);
		return 0;
	}

	/// <summary>
	/// These are the method names Lua sees. New and GetClassType sit in this table beside the
	/// instance methods.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("clone", clone),
		new LuaMethod("Clear", Clear),
		new LuaMethod("SetData", SetData),
		new LuaMethod("SetFinished", SetFinished),
		new LuaMethod("SetProgress", SetProgress),
		new LuaMethod("New", _CreateTaskStatus),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each Lua field name is paired with its getter and setter callback.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("m_task", get_m_task, set_m_task),
		new LuaField("m_state", get_m_state, set_m_state),
		new LuaField("m_progress", get_m_progress, set_m_progress),
		new LuaField("m_star", get_m_star, set_m_star),
	};
}
