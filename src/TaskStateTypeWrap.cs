/*
 * Publishes the TaskStateType enum to Lua as a table of named values, plus an IntToEnum function
 * that turns a Lua number into an enum value.
 */
using LuaInterface;
using System;

public class TaskStateTypeWrap
{
    private static LuaEnum[] enums = new LuaEnum[]
    {
		new LuaEnum("TST_Unknow", TaskStateType.TST_Unknow),
		new LuaEnum("TST_Unaccept", TaskStateType.TST_Unaccept),
		new LuaEnum("TST_Accepted", TaskStateType.TST_Accepted),
		new LuaEnum("TST_Finished", TaskStateType.TST_Finished),
	};

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "TaskStateType", enums);
        LuaScriptMgr.RegisterFunc(L, "TaskStateType", IntToEnum, "IntToEnum");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // The number is truncated to int before the enum cast, so 2.7 becomes 2.
        TaskStateType o = (TaskStateType)(int)LuaDLL.lua_tonumber(L, 1);
        LuaScriptMgr.PushEnum(L, o);
        return 1;
    }
}
