/*
 * Makes zenrelin.Task usable from Lua scripts. Register hands LuaScriptMgr.RegisterLib two tables
 * under the name zenrelin.Task: one of callable entries, and one pairing each member name with its
 * getter and setter. Each member callback finds the Task bound to stack slot 1. A getter then
 * pushes one member and returns 1; a setter converts the value in slot 3, stores it and returns 0.
 * New builds a Task only when called with no arguments. The callbacks keep no state of their own,
 * so every read and write goes straight to the Task object that the Lua side holds.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance members. Its private static callbacks are reachable only through the delegate
/// references stored in regs and fields.
/// </summary>
public class TaskWrap
{
	/// <summary>
	/// Callable entries for the Lua library: "New" maps to _CreateTask and "GetClassType" maps to
	/// GetClassType. This array is public and static, so every Lua state passed to Register gets
	/// the same array, and changing it at run time changes what later registrations expose.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateTask),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Pairs each Lua-visible member name with its getter and setter. The string is the key scripts
	/// write, case included, and it must match the member the delegates touch. reward and
	/// activeTime pass null as setter, so no assignment wrapper exists for them here. A member
	/// added to zenrelin.Task stays invisible to Lua until an entry and its callbacks are added to
	/// this table.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ID", get_ID, set_ID),
		new LuaField("taskName", get_taskName, set_taskName),
		new LuaField("taskInformation", get_taskInformation, set_taskInformation),
		new LuaField("type", get_type, set_type),
		new LuaField("dtype", get_dtype, set_dtype),
		new LuaField("pretask", get_pretask, set_pretask),
		new LuaField("appearLevel", get_appearLevel, set_appearLevel),
		new LuaField("completeType", get_completeType, set_completeType),
		new LuaField("completeTimes", get_completeTimes, set_completeTimes),
		new LuaField("param_1", get_param_1, set_param_1),
		new LuaField("param_2", get_param_2, set_param_2),
		new LuaField("reward", get_reward, null),
		new LuaField("skip", get_skip, set_skip),
		new LuaField("taskicon", get_taskicon, set_taskicon),
		new LuaField("active", get_active, set_active),
		new LuaField("tasktitle", get_tasktitle, set_tasktitle),
		new LuaField("priority", get_priority, set_priority),
		new LuaField("npcID", get_npcID, set_npcID),
		new LuaField("buID", get_buID, set_buID),
		new LuaField("taskDialog", get_taskDialog, set_taskDialog),
		new LuaField("isAuto", get_isAuto, set_isAuto),
		new LuaField("finishTims", get_finishTims, set_finishTims),
		new LuaField("commitNpc", get_commitNpc, set_commitNpc),
		new LuaField("activeTime", get_activeTime, null),
		new LuaField("guideType", get_guideType, set_guideType),
		new LuaField("maplevel", get_maplevel, set_maplevel),
		new LuaField("tasktitle2", get_tasktitle2, set_tasktitle2),
		new LuaField("disappearLevel", get_disappearLevel, set_disappearLevel),
		new LuaField("hastask", get_hastask, set_hastask),
		new LuaField("CountDown", get_CountDown, set_CountDown),
		new LuaField("Finger", get_Finger, set_Finger),
		new LuaField("taskDialogCommit", get_taskDialogCommit, set_taskDialogCommit),
		new LuaField("progressTips", get_progressTips, set_progressTips),
		new LuaField("fingerOnce", get_fingerOnce, set_fingerOnce),
		new LuaField("AutoClick", get_AutoClick, set_AutoClick),
		new LuaField("commitSound", get_commitSound, set_commitSound),
		new LuaField("acceptItem", get_acceptItem, set_acceptItem),
	};

	/// <summary>
	/// Must run once per Lua state before any script touches zenrelin.Task. Until then,
	/// the New and GetClassType entries and the fields table are not reachable from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Besides the library name, the CLR type and both tables, the last argument names
		// System.Object as the base type given to RegisterLib.
		LuaScriptMgr.RegisterLib(L, "zenrelin.Task", typeof(zenrelin.Task), regs, fields, "System.Object");
	}

	/// <summary>
	/// Backs Task.New. The attribute marks the method for use as a callback from native code under
	/// Mono ahead-of-time compilation. With an empty stack the method creates one Task, pushes it
	/// and reports one result. Any argument at all, for example Task.New(5), takes the error
	/// branch, because the check requires a count of exactly zero.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTask(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which for a freshly entered C
		// function equals its argument count.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			zenrelin.Task obj = new zenrelin.Task();
			// Hands the new instance to Lua as the script's only return value.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message; in standard Lua it does not
			// return to its caller.
			LuaDLL.luaL_error(L, "invalid arguments to method: Task.New");
		}

		// Reports zero results if execution ever continues past the error call.
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type for zenrelin.Task as the single result, so scripts can get the CLR
	/// type without an instance. Arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(zenrelin.Task));
        return 1;
    }

    /// <summary>
    /// Getter for ID. Every getter below has the same shape: look up the Task bound to slot 1,
    /// raise an error if none is found, then push one member and report one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ID(IntPtr L)
    {
        // GetLuaObject maps the Lua value in slot 1 back to the C# object it stands for; o is null
        // when no object is found there.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            // Picks the error text by the Lua type of slot 1. A table that yields no object gets
            // the "unknown member name" message; any other type, such as nil or a number, gets the
            // nil-index message.
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }
        }

        // The cast requires the object in slot 1 to be a zenrelin.Task; a different CLR type there
        // makes it throw InvalidCastException.
        zenrelin.Task obj = (zenrelin.Task)o;
        // Push picks its overload from the compile-time type of obj.ID; set_ID stores an int into
        // this member.
        LuaScriptMgr.Push(L, obj.ID);
        // One value was pushed, so one result is reported to Lua.
        return 1;
    }

    /// <summary>
    /// Getter for taskName, a member that set_taskName fills from a Lua string. The value reaches
    /// Lua through the matching Push overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_taskName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskName");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskName on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.taskName);
        return 1;
    }

    /// <summary>
    /// Reads taskInformation, a string member according to its setter, and returns it as the single
    /// result. A missing Task raises the error before the member is touched.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_taskInformation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskInformation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskInformation on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.taskInformation);
        return 1;
    }

    /// <summary>
    /// Returns the type member. The key "type" is only a name in the fields table and has no link
    /// to Lua's built-in type function.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name type");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index type on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.type);
        return 1;
    }

    /// <summary>
    /// Returns dtype, a member that its setter writes through an (int) conversion, as one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_dtype(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name dtype");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index dtype on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.dtype);
        return 1;
    }

    /// <summary>
    /// Returns pretask. When slot 1 is a table with no bound object, it reports "unknown member
    /// name pretask", like the other getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_pretask(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pretask");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index pretask on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.pretask);
        return 1;
    }

    /// <summary>
    /// Returns appearLevel, which set_appearLevel writes as a truncated integer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_appearLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name appearLevel");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index appearLevel on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.appearLevel);
        return 1;
    }

    /// <summary>
    /// Pushes completeType. In standard Lua the error branch above raises before a null obj can
    /// reach this line.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_completeType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name completeType");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index completeType on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.completeType);
        return 1;
    }

    /// <summary>
    /// Returns completeTimes as one value; reading it leaves the Task unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_completeTimes(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name completeTimes");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index completeTimes on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.completeTimes);
        return 1;
    }

    /// <summary>
    /// Returns param_1 unchanged; the wrapper gives the number no meaning of its own.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_param_1(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name param_1");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index param_1 on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.param_1);
        return 1;
    }

    /// <summary>
    /// Returns param_2. It sits next to param_1 in the fields table, and its setter writes it the
    /// same way.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_param_2(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name param_2");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index param_2 on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.param_2);
        return 1;
    }

    /// <summary>
    /// Returns reward through PushObject rather than Push, the call this file uses for the two
    /// members whose fields entry has no setter. Scripts can read reward, but fields supplies no
    /// assignment callback for it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_reward(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name reward");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index reward on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        // PushObject is the same call New uses to hand a Task instance to Lua.
        LuaScriptMgr.PushObject(L, obj.reward);
        return 1;
    }

    /// <summary>
    /// Returns skip, which its setter stores as a truncated int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_skip(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name skip");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index skip on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.skip);
        return 1;
    }

    /// <summary>
    /// Returns taskicon, a string member that its setter fills through GetString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_taskicon(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskicon");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskicon on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.taskicon);
        return 1;
    }

    /// <summary>
    /// Returns active, which set_active stores as an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_active(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name active");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index active on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.active);
        return 1;
    }

    /// <summary>
    /// Returns tasktitle. tasktitle2 further down is a separate string member with its own getter
    /// and setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_tasktitle(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name tasktitle");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index tasktitle on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.tasktitle);
        return 1;
    }

    /// <summary>
    /// Returns priority as one result. No ordering is applied here; only the stored value is read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_priority(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name priority");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index priority on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.priority);
        return 1;
    }

    /// <summary>
    /// Returns npcID, an integer member written through set_npcID.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_npcID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name npcID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index npcID on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.npcID);
        return 1;
    }

    /// <summary>
    /// Returns buID as a single pushed value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_buID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name buID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index buID on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.buID);
        return 1;
    }

    /// <summary>
    /// Returns taskDialog, a string member. taskDialogCommit is a separate member with its own
    /// getter and setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_taskDialog(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskDialog");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskDialog on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.taskDialog);
        return 1;
    }

    /// <summary>
    /// Returns isAuto, which its setter stores as an int rather than a bool.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_isAuto(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name isAuto");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index isAuto on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.isAuto);
        return 1;
    }

    /// <summary>
    /// Returns finishTims. The Lua key is spelled exactly like the member, so scripts must use this
    /// spelling too.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_finishTims(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name finishTims");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index finishTims on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.finishTims);
        return 1;
    }

    /// <summary>
    /// Returns commitNpc, stored as an integer by its setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_commitNpc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name commitNpc");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index commitNpc on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.commitNpc);
        return 1;
    }

    /// <summary>
    /// Returns activeTime through PushObject, as reward does. Its fields entry lists null as
    /// setter, so this file gives Lua no write path to the member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_activeTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name activeTime");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index activeTime on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        // Hands the member to Lua as an object value, the same way get_reward does.
        LuaScriptMgr.PushObject(L, obj.activeTime);
        return 1;
    }

    /// <summary>
    /// Returns guideType, an integer written by set_guideType.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_guideType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name guideType");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index guideType on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.guideType);
        return 1;
    }

    /// <summary>
    /// Returns maplevel. Its casing differs from appearLevel and disappearLevel, and the Lua key
    /// must match it exactly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_maplevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name maplevel");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index maplevel on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.maplevel);
        return 1;
    }

    /// <summary>
    /// Returns tasktitle2, a second string title that does not depend on tasktitle.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_tasktitle2(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name tasktitle2");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index tasktitle2 on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.tasktitle2);
        return 1;
    }

    /// <summary>
    /// Returns disappearLevel, which set_disappearLevel writes as a truncated int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_disappearLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name disappearLevel");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index disappearLevel on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.disappearLevel);
        return 1;
    }

    /// <summary>
    /// Returns hastask, stored as an int by its setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_hastask(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name hastask");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index hastask on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.hastask);
        return 1;
    }

    /// <summary>
    /// Returns CountDown. Keys in the fields table are case-sensitive, so scripts must write
    /// CountDown, not countdown.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CountDown(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CountDown");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CountDown on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.CountDown);
        return 1;
    }

    /// <summary>
    /// Returns Finger; fingerOnce is a different member with its own getter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Finger(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Finger");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Finger on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.Finger);
        return 1;
    }

    /// <summary>
    /// Returns taskDialogCommit, a string member set through GetString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_taskDialogCommit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskDialogCommit");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskDialogCommit on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.taskDialogCommit);
        return 1;
    }

    /// <summary>
    /// Returns progressTips, a string member written by set_progressTips.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_progressTips(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name progressTips");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index progressTips on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.progressTips);
        return 1;
    }

    /// <summary>
    /// Returns fingerOnce, which its setter stores as an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fingerOnce(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name fingerOnce");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index fingerOnce on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.fingerOnce);
        return 1;
    }

    /// <summary>
    /// Returns AutoClick. Its key starts with a capital letter, unlike isAuto.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AutoClick(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name AutoClick");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index AutoClick on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.AutoClick);
        return 1;
    }

    /// <summary>
    /// Returns commitSound, a string member written through GetString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_commitSound(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name commitSound");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index commitSound on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.commitSound);
        return 1;
    }

    /// <summary>
    /// Returns acceptItem, the last getter in fields; its setter stores an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_acceptItem(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name acceptItem");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index acceptItem on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        LuaScriptMgr.Push(L, obj.acceptItem);
        return 1;
    }

    /// <summary>
    /// Setter for ID. Every setter below has the same shape: find the Task in slot 1 with the same
    /// errors as the getters, convert the value in slot 3, store it, and report zero results.
    /// </summary>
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

        zenrelin.Task obj = (zenrelin.Task)o;
        // Slot 3 holds the assigned value, after the object in slot 1 and the key in slot 2.
        // GetNumber yields a double, and the C# cast truncates toward zero: 7.9 becomes 7 and -7.9
        // becomes -7.
        obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
        // Nothing was pushed, so zero results are reported.
        return 0;
    }

    /// <summary>
    /// Stores the string from slot 3 into taskName, with GetString doing the conversion from the
    /// Lua value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_taskName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskName");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskName on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        // The value is stored as GetString returns it; no length or content check happens first.
        obj.taskName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Assigns taskInformation from the string in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_taskInformation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskInformation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskInformation on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.taskInformation = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Assigns type from slot 3 after truncation to int, so t.type = 2.5 stores 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_type(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name type");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index type on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.type = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Assigns dtype from the number in slot 3, truncated to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_dtype(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name dtype");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index dtype on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.dtype = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Assigns pretask; a fractional value such as 10.99 is stored as 10.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_pretask(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name pretask");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index pretask on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.pretask = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Assigns appearLevel as an int. Truncation rounds toward zero, so -1.5 from Lua is stored as
    /// -1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_appearLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name appearLevel");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index appearLevel on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.appearLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes completeType from slot 3, truncated to int like the other numeric setters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_completeType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name completeType");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index completeType on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.completeType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes completeTimes. The object in slot 1 is resolved first, so an unbound table raises the
    /// error before slot 3 is read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_completeTimes(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name completeTimes");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index completeTimes on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.completeTimes = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes param_1 from the number in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_param_1(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name param_1");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index param_1 on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.param_1 = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes param_2 the same way as param_1, each in its own member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_param_2(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name param_2");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index param_2 on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.param_2 = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes skip as an int; this setter does no bool conversion.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_skip(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name skip");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index skip on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.skip = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes taskicon from the Lua string in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_taskicon(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskicon");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskicon on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.taskicon = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes active from slot 3 as an int truncated toward zero.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_active(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name active");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index active on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.active = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes tasktitle from slot 3 through GetString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_tasktitle(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name tasktitle");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index tasktitle on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.tasktitle = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes priority. No range check happens here, so whatever int the cast yields is stored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_priority(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name priority");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index priority on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.priority = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes npcID from the number in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_npcID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name npcID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index npcID on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.npcID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes buID from the number in slot 3, truncated toward zero.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_buID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name buID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index buID on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.buID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes taskDialog from the string in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_taskDialog(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskDialog");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskDialog on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.taskDialog = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes isAuto as an int, so scripts set it with a number such as 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_isAuto(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name isAuto");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index isAuto on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.isAuto = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes finishTims from the number in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_finishTims(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name finishTims");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index finishTims on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.finishTims = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes commitNpc from the number in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_commitNpc(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name commitNpc");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index commitNpc on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.commitNpc = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes guideType. No activeTime setter comes between commitNpc and this one, because fields
    /// gives activeTime none.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_guideType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name guideType");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index guideType on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.guideType = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes maplevel as a truncated int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_maplevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name maplevel");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index maplevel on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.maplevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes tasktitle2 from the string in slot 3 and leaves tasktitle unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_tasktitle2(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name tasktitle2");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index tasktitle2 on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.tasktitle2 = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes disappearLevel without comparing it to appearLevel.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_disappearLevel(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name disappearLevel");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index disappearLevel on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.disappearLevel = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes hastask as an int from slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_hastask(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name hastask");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index hastask on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.hastask = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes CountDown from slot 3; 30.6 would be stored as 30.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CountDown(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CountDown");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CountDown on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.CountDown = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes Finger as an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Finger(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Finger");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Finger on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.Finger = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes taskDialogCommit from the string in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_taskDialogCommit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name taskDialogCommit");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index taskDialogCommit on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.taskDialogCommit = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes progressTips from the string in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_progressTips(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name progressTips");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index progressTips on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.progressTips = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes fingerOnce as an int; Finger is left unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_fingerOnce(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name fingerOnce");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index fingerOnce on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.fingerOnce = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes AutoClick as an int; isAuto is left unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AutoClick(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name AutoClick");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index AutoClick on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.AutoClick = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes commitSound from the string in slot 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_commitSound(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name commitSound");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index commitSound on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.commitSound = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Writes acceptItem from the number in slot 3. It is the last setter named in fields.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_acceptItem(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name acceptItem");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index acceptItem on a nil value");
            }
        }

        zenrelin.Task obj = (zenrelin.Task)o;
        obj.acceptItem = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

}
