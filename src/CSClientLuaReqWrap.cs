/*
 * Exposes a C# request class to Lua scripts. Register hands a constructor and a type lookup
 * (through regs) and three property accessors (through fields) to LuaScriptMgr.RegisterLib under
 * the name "tortador.CSClientLuaReq". Each static callback receives the raw Lua state, reads its
 * arguments from the Lua stack and returns how many values it pushed back. The getters and setters
 * all expect the wrapped object in stack slot 1.
 */
using System;
using LuaInterface;

public class CSClientLuaReqWrap
{
    /// <summary>
    /// Builds a new request only when called with no arguments; calling New with one or more
    /// arguments raises a Lua error instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateCSClientLuaReq(System.IntPtr L)
    {
        if (LuaDLL.lua_gettop(L) == 0)
        {
            tortador.CSClientLuaReq obj = new tortador.CSClientLuaReq();
            LuaScriptMgr.PushObject(L, obj);
            // One result, the pushed object, goes back to Lua.
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: CSClientLuaReq.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        // Pushes the System.Type so scripts can inspect or compare the wrapped class.
        LuaScriptMgr.Push(L, typeof(tortador.CSClientLuaReq));
        return 1;
    }

    /// <summary>
    /// Static functions placed on the library table, looked up by their Lua names.
    /// </summary>
    public static LuaMethod[] regs =
    {
        new LuaMethod("New", _CreateCSClientLuaReq),
		new LuaMethod("GetClassType", GetClassType),
    };

    /// <summary>
    /// Each entry pairs a Lua-visible property name with its getter and setter callbacks.
    /// </summary>
    static LuaField[] fields =
    {
        new LuaField("cmd", get_cmd, set_cmd),
		new LuaField("body", get_body, set_body),
		new LuaField("compress", get_compress, set_compress),
    };

    public static void Register(IntPtr L)
    {
        // "System.Object" is the base type name passed along with the class registration.
        LuaScriptMgr.RegisterLib(L, "tortador.CSClientLuaReq", typeof(tortador.CSClientLuaReq), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_cmd(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // A null lookup means slot 1 held no wrapped object. A table there gets the unknown-member
        // message, and any other value gets the nil-index message.
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name cmd");
            else
                LuaDLL.luaL_error(L, "attempt to index cmd on a nil value");
        }

        tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;
        // Returns 1 because exactly one value, the field's current value, is pushed.
        LuaScriptMgr.Push(L, obj.cmd);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_body(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name body");
            else
                LuaDLL.luaL_error(L, "attempt to index body on a nil value");
        }

        tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;
        LuaScriptMgr.Push(L, obj.body);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_compress(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name compress");
            else
                LuaDLL.luaL_error(L, "attempt to index compress on a nil value");
        }

        tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;
        LuaScriptMgr.Push(L, obj.compress);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_cmd(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name cmd");
            else
                LuaDLL.luaL_error(L, "attempt to index cmd on a nil value");
        }

        tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;
        // The new value comes from slot 3, and slot 2 is not read. Returning 0 means nothing is
        // pushed back to Lua.
        obj.cmd = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_body(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name body");
            else
                LuaDLL.luaL_error(L, "attempt to index body on a nil value");
        }

        tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;
        obj.body = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_compress(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name compress");
            else
                LuaDLL.luaL_error(L, "attempt to index compress on a nil value");
        }

        tortador.CSClientLuaReq obj = (tortador.CSClientLuaReq)o;
        // Unlike cmd and body, which are read as strings, compress is read as a boolean.
        obj.compress = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }
}
