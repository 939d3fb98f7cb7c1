/*
 * Exposes the TaskSys class to Lua scripts through LuaInterface. Register installs a Lua library
 * named TaskSys whose method table regs and property table fields point at the static callbacks
 * below. Each callback gets the Lua state, reads its arguments off the Lua stack (the TaskSys
 * instance at index 1, call arguments from index 2 on), converts them to C# types, calls the
 * matching TaskSys member and pushes any result back, returning the count of values it pushed.
 * Property callbacks follow Lua's indexing convention: the object is at index 1 and, for setters,
 * the new value is at index 3. Overloaded members are told apart by how many stack values arrive,
 * and for IsTaskInTime by their types as well.
 */
using System;
using LuaInterface;

public class TaskSysWrap
{
	/// <summary>
	/// Every callback carries MonoPInvokeCallback so it can be handed to the native Lua library as
	/// a function pointer when the code is compiled ahead of time. This one backs TaskSys.New from
	/// Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTaskSys(IntPtr L)
	{
		// Only a call with nothing on the stack constructs an object. TaskSys.New() passes zero
		// values and succeeds, but TaskSys:New() pushes the library table as self, so the count is
		// 1 and the call falls through to the error below.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			TaskSys obj = new TaskSys();
			// The new instance is pushed and the return value 1 tells Lua that one result is on
			// the stack.
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		// luaL_error raises a Lua error and unwinds out of the callback, so control normally does
		// not reach the return that follows.
		LuaDLL.luaL_error(L, "invalid arguments to method: TaskSys.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(TaskSys));
		return 1;
	}

	/// <summary>
	/// Binds the tables below to the Lua library name TaskSys, with "ISystem" passed as the base
	/// name. Lua code can reach these callbacks only after this has run on the given state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TaskSys", typeof(TaskSys), regs, fields, "ISystem");
	}

	/// <summary>
	/// Maps each Lua-visible method name to its callback. The strings are what Lua scripts call, so
	/// renaming one breaks Lua callers without any C# compile error. Overloads share a single entry
	/// and are resolved inside the callback.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Init", Init),
		new LuaMethod("Reset", Reset),
		new LuaMethod("ReceiveAward", ReceiveAward),
		new LuaMethod("CheckTimeLimitTask", CheckTimeLimitTask),
		new LuaMethod("SetTaskFirst", SetTaskFirst),
		new LuaMethod("GetMainLine", GetMainLine),
		new LuaMethod("GetLoopLine", GetLoopLine),
		new LuaMethod("GetLoopMain", GetLoopMain),
		new LuaMethod("GetWeekLoopTotal", GetWeekLoopTotal),
		new LuaMethod("GetWeekLoopMain", GetWeekLoopMain),
		new LuaMethod("GetWeekLoopLine", GetWeekLoopLine),
		new LuaMethod("GetCurVipTask", GetCurVipTask),
		new LuaMethod("GoToNPC", GoToNPC),
		new LuaMethod("StartWaitGoToNPC", StartWaitGoToNPC),
		new LuaMethod("GoToSys", GoToSys),
		new LuaMethod("TalkToNPC", TalkToNPC),
		new LuaMethod("GetDailyLine", GetDailyLine),
		new LuaMethod("GetTask", GetTask),
		new LuaMethod("SysUpdate", SysUpdate),
		new LuaMethod("UpdateData", UpdateData),
		new LuaMethod("GetData", GetData),
		new LuaMethod("GetTasks", GetTasks),
		new LuaMethod("HasPopTaskWindow", HasPopTaskWindow),
		new LuaMethod("CheckIDComplete", CheckIDComplete),
		new LuaMethod("CheckIDFinished", CheckIDFinished),
		new LuaMethod("AcceptTaskContainsID", AcceptTaskContainsID),
		new LuaMethod("InitTask", InitTask),
		new LuaMethod("SendTaskAcceptReq", SendTaskAcceptReq),
		new LuaMethod("SendTaskFinishTimesReq", SendTaskFinishTimesReq),
		new LuaMethod("OneKeyFinishTask", OneKeyFinishTask),
		new LuaMethod("CheckActReceived", CheckActReceived),
		new LuaMethod("ReceiveActAward", ReceiveActAward),
		new LuaMethod("GetTaskState", GetTaskState),
		new LuaMethod("GetHasTaskCompleteByType", GetHasTaskCompleteByType),
		new LuaMethod("ShowSignInResultWindow", ShowSignInResultWindow),
		new LuaMethod("ShowPackageWindow", ShowPackageWindow),
		new LuaMethod("ShowActiveResultWindow", ShowActiveResultWindow),
		new LuaMethod("ShowResultWindowForLua", ShowResultWindowForLua),
		new LuaMethod("GetIfActivityNeedRequest", GetIfActivityNeedRequest),
		new LuaMethod("SetActivityNeedRequest", SetActivityNeedRequest),
		new LuaMethod("GetIfActivityNeedRefreshWindow", GetIfActivityNeedRefreshWindow),
		new LuaMethod("SetActivityNeedRefreshWindow", SetActivityNeedRefreshWindow),
		new LuaMethod("CheckHasNewTask", CheckHasNewTask),
		new LuaMethod("GetCanAcceptTaskInfoByNPC", GetCanAcceptTaskInfoByNPC),
		new LuaMethod("GetNeedCommitTaskInfoByNPC", GetNeedCommitTaskInfoByNPC),
		new LuaMethod("GetNextCanAcceptTaskInfo", GetNextCanAcceptTaskInfo),
		new LuaMethod("GetCanAcceptTaskByItem", GetCanAcceptTaskByItem),
		new LuaMethod("GetTaskByItem", GetTaskByItem),
		new LuaMethod("HasTask", HasTask),
		new LuaMethod("GetNeedShowTask", GetNeedShowTask),
		new LuaMethod("CheckNeedShowTask", CheckNeedShowTask),
		new LuaMethod("GetNeedShowTasks", GetNeedShowTasks),
		new LuaMethod("GetCountryWarTask", GetCountryWarTask),
		new LuaMethod("CheckUpdateDailyTaskProgress", CheckUpdateDailyTaskProgress),
		new LuaMethod("SaveTaskItem", SaveTaskItem),
		new LuaMethod("GetCurTaskItemQuality", GetCurTaskItemQuality),
		new LuaMethod("GetTaskItemData", GetTaskItemData),
		new LuaMethod("IsTaskInTime", IsTaskInTime),
		new LuaMethod("ShowWeekLoopTaskWindow", ShowWeekLoopTaskWindow),
		new LuaMethod("SendUpgradeTaskStarReq", SendUpgradeTaskStarReq),
		new LuaMethod("New", _CreateTaskSys),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Pairs each Lua-visible property name with a getter and setter callback. The last three are
	/// listed with a null setter, so no set callback is given for them. Instance and CountryTaskId
	/// are static members of TaskSys, while the rest belong to an instance.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, set_Instance),
		new LuaField("CountryTaskId", get_CountryTaskId, set_CountryTaskId),
		new LuaField("m_yuekaTaskID", get_m_yuekaTaskID, set_m_yuekaTaskID),
		new LuaField("m_curKillRTMonsterId", get_m_curKillRTMonsterId, set_m_curKillRTMonsterId),
		new LuaField("m_taskNavFubenId", get_m_taskNavFubenId, set_m_taskNavFubenId),
		new LuaField("m_actTaskIDs", get_m_actTaskIDs, set_m_actTaskIDs),
		new LuaField("m_actValueList", get_m_actValueList, set_m_actValueList),
		new LuaField("openFightLevelWindow", get_openFightLevelWindow, set_openFightLevelWindow),
		new LuaField("FinishTimes", get_FinishTimes, null),
		new LuaField("m_isDailyTaskUnlocked", get_m_isDailyTaskUnlocked, null),
		new LuaField("m_arrowTask", get_m_arrowTask, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so nothing is read from the stack. The same value comes back whether
		// Lua indexes the class table or an object.
		LuaScriptMgr.Push(L, TaskSys.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CountryTaskId(IntPtr L)
	{
		// Static like Instance, so this getter does not look at the stack either.
		LuaScriptMgr.Push(L, TaskSys.CountryTaskId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_yuekaTaskID(IntPtr L)
	{
		// Fetches the C# object bound to stack index 1, the value Lua is indexing. Every instance
		// getter and setter below repeats this lookup and the two error branches.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// The message depends on what was indexed. A Lua table with no bound object is
			// reported as an unknown member, and any other value such as nil as an indexing error.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_yuekaTaskID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_yuekaTaskID on a nil value");
			}
		}

		// The cast is reached only with a non-null object, because both error branches raise and
		// leave the callback.
		TaskSys obj = (TaskSys)o;
		// An int goes back to Lua as a number through Push.
		LuaScriptMgr.Push(L, obj.m_yuekaTaskID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_curKillRTMonsterId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_curKillRTMonsterId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_curKillRTMonsterId on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// Same lookup and checks as above, then pushes the int field.
		LuaScriptMgr.Push(L, obj.m_curKillRTMonsterId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_taskNavFubenId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_taskNavFubenId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_taskNavFubenId on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// Same pattern, pushing this int field as a number.
		LuaScriptMgr.Push(L, obj.m_taskNavFubenId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_actTaskIDs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_actTaskIDs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_actTaskIDs on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// The List<int> is pushed with PushObject, the call used here for collections and data
		// objects, while numbers, booleans and types go through Push.
		LuaScriptMgr.PushObject(L, obj.m_actTaskIDs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_actValueList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_actValueList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_actValueList on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// Same as m_actTaskIDs: the list is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.m_actValueList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_openFightLevelWindow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name openFightLevelWindow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index openFightLevelWindow on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// A bool field is pushed with Push and becomes a Lua boolean.
		LuaScriptMgr.Push(L, obj.openFightLevelWindow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FinishTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FinishTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FinishTimes on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// FinishTimes is read-only from Lua because its fields entry has no setter. Its value is
		// pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.FinishTimes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_isDailyTaskUnlocked(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_isDailyTaskUnlocked");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_isDailyTaskUnlocked on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// Read-only from Lua as well, since no setter is listed. The value is pushed with Push.
		LuaScriptMgr.Push(L, obj.m_isDailyTaskUnlocked);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_arrowTask(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_arrowTask");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_arrowTask on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// Read-only from Lua as well, with no setter listed.
		LuaScriptMgr.Push(L, obj.m_arrowTask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		// In a Lua assignment TaskSys.Instance = x, the arguments are table, key and value, so the
		// new value sits at index 3. The static field is replaced for C# callers too, not only for
		// Lua.
		TaskSys.Instance = (TaskSys)LuaScriptMgr.GetNetObject(L, 3, typeof(TaskSys));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CountryTaskId(IntPtr L)
	{
		// The Lua number is cast to int, so a fractional value is truncated toward zero. For
		// example, 12.8 is stored as 12.
		TaskSys.CountryTaskId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_yuekaTaskID(IntPtr L)
	{
		// Setters check the target object the same way getters do before assigning anything.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_yuekaTaskID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_yuekaTaskID on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// The value at index 3 is truncated to int, so 4.5 stores 4.
		obj.m_yuekaTaskID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_curKillRTMonsterId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_curKillRTMonsterId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_curKillRTMonsterId on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// Same truncating conversion as the other int setters.
		obj.m_curKillRTMonsterId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_taskNavFubenId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_taskNavFubenId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_taskNavFubenId on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// Same truncating conversion, assigning to this instance's field.
		obj.m_taskNavFubenId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_actTaskIDs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_actTaskIDs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_actTaskIDs on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// The whole field is replaced with the list object from index 3. The value is requested as
		// a List<int>.
		obj.m_actTaskIDs = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_actValueList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name m_actValueList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index m_actValueList on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// The whole list reference is replaced, as in set_m_actTaskIDs.
		obj.m_actValueList = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_openFightLevelWindow(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name openFightLevelWindow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index openFightLevelWindow on a nil value");
			}
		}

		TaskSys obj = (TaskSys)o;
		// The boolean comes from index 3, the value side of the Lua assignment.
		obj.openFightLevelWindow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// The expected count includes the instance itself, so obj:Init() supplies exactly one
		// value. A dot call without the object supplies none and does not match.
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// No result is pushed, so the callback returns 0.
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Same shape as Init: only the instance is on the stack, and there is no result.
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReceiveAward(IntPtr L)
	{
		// Three values: the instance, an int and a bool. For example, obj:ReceiveAward(5, true)
		// puts obj, 5 and true at indexes 1 to 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ReceiveAward(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckTimeLimitTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The task argument is fetched as a zenrelin.Task object rather than built from a Lua
		// table.
		zenrelin.Task arg0 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(zenrelin.Task));
		// The int result is pushed back as a single Lua number.
		int o = obj.CheckTimeLimitTask(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTaskFirst(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int argument is truncated from the Lua number before the call.
		obj.SetTaskFirst(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMainLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The returned TaskStatus is pushed with PushObject. GetLoopLine, GetLoopMain and the
		// three week-loop getters that follow use the same one-argument shape.
		TaskStatus o = obj.GetMainLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoopLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		TaskStatus o = obj.GetLoopLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLoopMain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		TaskStatus o = obj.GetLoopMain();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeekLoopTotal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Same shape as GetMainLine, for a different TaskStatus.
		TaskStatus o = obj.GetWeekLoopTotal();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeekLoopMain(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		TaskStatus o = obj.GetWeekLoopMain();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeekLoopLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		TaskStatus o = obj.GetWeekLoopLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurVipTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Takes only the instance and pushes the int result as a number.
		int o = obj.GetCurVipTask();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoToNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		zenrelin.Task arg0 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(zenrelin.Task));
		// Takes a task object and pushes nothing back.
		obj.GoToNPC(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartWaitGoToNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		zenrelin.Task arg0 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(zenrelin.Task));
		// Same arguments as GoToNPC: the instance and one task object.
		obj.StartWaitGoToNPC(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GoToSys(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		zenrelin.Task arg0 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(zenrelin.Task));
		// Same two-value shape, calling GoToSys.
		obj.GoToSys(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TalkToNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		zenrelin.Task arg0 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(zenrelin.Task));
		// Same two-value shape, calling TalkToNPC.
		obj.TalkToNPC(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDailyLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		TaskStatus o = obj.GetDailyLine();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The id at index 2 is truncated to int. The TaskStatus returned for it is pushed as an
		// object.
		TaskStatus o = obj.GetTask(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SysUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// SysUpdate takes only the instance and has no result.
		obj.SysUpdate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The bool result of UpdateData is pushed as a Lua boolean.
		bool o = obj.UpdateData();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The message object returned by GetData is pushed whole with PushObject.
		tortador.SCTaskInfoRsp o = obj.GetData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTasks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The dictionary keyed by int is pushed as a single object, not converted entry by entry
		// here.
		TortaDorDictionary<int, TaskStatus> o = obj.GetTasks();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasPopTaskWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Returns one Lua boolean.
		bool o = obj.HasPopTaskWindow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckIDComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The id is truncated from the Lua number, and the bool answer is pushed.
		bool o = obj.CheckIDComplete(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckIDFinished(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same id-to-bool shape as CheckIDComplete.
		bool o = obj.CheckIDFinished(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AcceptTaskContainsID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same id-to-bool shape, calling AcceptTaskContainsID.
		bool o = obj.AcceptTaskContainsID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The package argument is requested as a tortador.SCPackage object from index 2.
		tortador.SCPackage arg0 = (tortador.SCPackage)LuaScriptMgr.GetNetObject(L, 2, typeof(tortador.SCPackage));
		obj.InitTask(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendTaskAcceptReq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The callback at index 3 is fetched with GetNetObject as a C# Action. It is passed
		// through to SendTaskAcceptReq together with the id.
		Action arg1 = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
		obj.SendTaskAcceptReq(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendTaskFinishTimesReq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Here the Action is the only argument after the instance, at index 2.
		Action arg0 = (Action)LuaScriptMgr.GetNetObject(L, 2, typeof(Action));
		obj.SendTaskFinishTimesReq(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OneKeyFinishTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// OneKeyFinishTask gets the instance and one truncated int.
		obj.OneKeyFinishTask(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckActReceived(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int id in, a Lua boolean out.
		bool o = obj.CheckActReceived(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReceiveActAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// ReceiveActAward gets one int and has no result.
		obj.ReceiveActAward(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTaskState(IntPtr L)
	{
		// There is no fixed argument check. The overload is picked by the stack count instead.
		// obj:GetTaskState(7) gives 2 values and calls the one-int version, while
		// obj:GetTaskState(7, 1) gives 3 and calls the two-int version.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int o = obj.GetTaskState(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int o = obj.GetTaskState(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count, including a dot call that leaves out the instance, raises an error.
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskSys.GetTaskState");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHasTaskCompleteByType(IntPtr L)
	{
		// Two ints follow the instance, and the bool result is pushed.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.GetHasTaskCompleteByType(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSignInResultWindow(IntPtr L)
	{
		// Five values: the instance plus four ints, each truncated from its Lua number.
		LuaScriptMgr.CheckArgsCount(L, 5);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.ShowSignInResultWindow(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPackageWindow(IntPtr L)
	{
		// Three overloads are bound, by stack count 4, 6 and 7. A count of 5, for example
		// obj:ShowPackageWindow(1, 2, 3, 4), matches none of them and raises the error at the end.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.ShowPackageWindow(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 6)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			// The fifth argument stays a double, so unlike the int arguments it keeps its
			// fraction.
			double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
			obj.ShowPackageWindow(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else if (count == 7)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			double arg4 = (double)LuaScriptMgr.GetNumber(L, 6);
			// The seven-value form adds an Action callback at index 7 to the six-value form.
			Action arg5 = (Action)LuaScriptMgr.GetNetObject(L, 7, typeof(Action));
			obj.ShowPackageWindow(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskSys.ShowPackageWindow");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowActiveResultWindow(IntPtr L)
	{
		// Four values: the instance and three ints.
		LuaScriptMgr.CheckArgsCount(L, 4);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ShowActiveResultWindow(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowResultWindowForLua(IntPtr L)
	{
		// The overload is chosen by count alone. Two values call the string version, and three
		// values call the int-and-double version.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			// The single argument is read as a Lua string.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.ShowResultWindowForLua(arg0);
			return 0;
		}
		else if (count == 3)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The second argument keeps its fractional part as a double.
			double arg1 = (double)LuaScriptMgr.GetNumber(L, 3);
			obj.ShowResultWindowForLua(arg0, arg1);
			return 0;
		}
		else
		{
			// Counts other than 2 or 3 raise an error.
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskSys.ShowResultWindowForLua");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIfActivityNeedRequest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Reads a bool from TaskSys with no arguments.
		bool o = obj.GetIfActivityNeedRequest();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActivityNeedRequest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The flag is read from index 2 as a Lua boolean.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActivityNeedRequest(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIfActivityNeedRefreshWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Same getter shape as GetIfActivityNeedRequest.
		bool o = obj.GetIfActivityNeedRefreshWindow();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActivityNeedRefreshWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Same setter shape, with the flag at index 2.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetActivityNeedRefreshWindow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHasNewTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Pushes the bool result of CheckHasNewTask.
		bool o = obj.CheckHasNewTask();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCanAcceptTaskInfoByNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int is passed as an NPC argument, and the task returned is pushed as an object.
		zenrelin.Task o = obj.GetCanAcceptTaskInfoByNPC(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNeedCommitTaskInfoByNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same shape as GetCanAcceptTaskInfoByNPC.
		zenrelin.Task o = obj.GetNeedCommitTaskInfoByNPC(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNextCanAcceptTaskInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Same int-in, task-out shape.
		zenrelin.Task o = obj.GetNextCanAcceptTaskInfo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCanAcceptTaskByItem(IntPtr L)
	{
		// Four values are required, so Lua must pass something at index 4 even though the method
		// fills that task through an out parameter.
		LuaScriptMgr.CheckArgsCount(L, 4);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		zenrelin.Task arg2 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 4, typeof(zenrelin.Task));
		// Two results go back in order: first the int return value, then the task the method
		// assigned through out. The callback therefore returns 2.
		int o = obj.GetCanAcceptTaskByItem(arg0, arg1, out arg2);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushObject(L, arg2);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTaskByItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int argument is truncated, and the matching task is pushed as an object.
		zenrelin.Task o = obj.GetTaskByItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The TaskStateType result is pushed through PushEnum, unlike the other results.
		TaskStateType o = obj.HasTask(arg0);
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNeedShowTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The TaskStatus returned for the int argument is pushed as an object.
		TaskStatus o = obj.GetNeedShowTask(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckNeedShowTask(IntPtr L)
	{
		// Two overloads are told apart by count. Three values mean a task and a state, and four
		// values mean two ints and a bool.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			zenrelin.Task arg0 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(zenrelin.Task));
			// The state is fetched with GetNetObject as a TaskStateType object, not read as a Lua
			// number.
			TaskStateType arg1 = (TaskStateType)LuaScriptMgr.GetNetObject(L, 3, typeof(TaskStateType));
			bool o = obj.CheckNeedShowTask(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			// The four-value form passes two truncated ints and a boolean.
			bool o = obj.CheckNeedShowTask(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count raises an error.
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskSys.CheckNeedShowTask");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNeedShowTasks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// The List<TaskStatus> is pushed as a single object.
		System.Collections.Generic.List<TaskStatus> o = obj.GetNeedShowTasks();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCountryWarTask(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Only the instance is needed, and the TaskStatus result is pushed.
		TaskStatus o = obj.GetCountryWarTask();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckUpdateDailyTaskProgress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Runs CheckUpdateDailyTaskProgress with no arguments or result.
		obj.CheckUpdateDailyTaskProgress();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveTaskItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Two ints follow the instance, and nothing is returned.
		obj.SaveTaskItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurTaskItemQuality(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int argument in, the int result pushed as a number.
		int o = obj.GetCurTaskItemQuality(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTaskItemData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Pushes the List<TaskItemData> as one object.
		System.Collections.Generic.List<TaskItemData> o = obj.GetTaskItemData();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsTaskInTime(IntPtr L)
	{
		// Both overloads take two stack values, so the count alone cannot choose, and the argument
		// types decide.
		int count = LuaDLL.lua_gettop(L);

		// Each type list starts at stack index 1 and includes the TaskSys instance, so the second
		// entry is what tells a task from a number.
		Type[] types0 = { typeof(TaskSys), typeof(zenrelin.Task) };
		Type[] types1 = { typeof(TaskSys), typeof(int) };

		// The task overload is tested first. A call such as obj:IsTaskInTime(task) matches types0
		// and never reaches the int check.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, types0, 1))
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			zenrelin.Task arg0 = (zenrelin.Task)LuaScriptMgr.GetNetObject(L, 2, typeof(zenrelin.Task));
			bool o = obj.IsTaskInTime(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types1, 1))
		{
			TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.IsTaskInTime(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Raised when the count is not 2 or neither type list matches.
			LuaDLL.luaL_error(L, "invalid arguments to method: TaskSys.IsTaskInTime");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowWeekLoopTaskWindow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		// Takes only the instance and pushes nothing.
		obj.ShowWeekLoopTaskWindow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendUpgradeTaskStarReq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TaskSys obj = (TaskSys)LuaScriptMgr.GetNetObject(L, 1, typeof(TaskSys));
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The callback is requested as an Action<bool> from index 3 and passed to
		// SendUpgradeTaskStarReq along with the truncated int.
		Action<bool> arg1 = (Action<bool>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<bool>));
		obj.SendUpgradeTaskStarReq(arg0, arg1);
		return 0;
	}
}
