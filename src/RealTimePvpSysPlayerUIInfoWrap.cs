/*
 * Exposes RealTimePvpSysPlayerUIInfo to Lua scripts as a library table offering a New constructor,
 * a GetClassType query and nine read-only fields. Register passes the regs and fields arrays to
 * LuaScriptMgr.RegisterLib, which binds each name to one of the static callbacks below. Every
 * callback reads its arguments from the Lua stack L, pushes its results back onto that stack, and
 * returns how many values it pushed. The field getters share one pattern: resolve the object at
 * stack slot 1, raise a Lua error when it is null, then push one member value.
 */
using System;
using LuaInterface;
using UnityEngine;

public class RealTimePvpSysPlayerUIInfoWrap
{
    /// <summary>
    /// Picks a constructor overload by testing the single Lua argument; the ChanllengeObjectScore
    /// test runs before the ChanllengeObject test, so an argument accepted by the first check
    /// always takes the first overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateRealTimePvpSysPlayerUIInfo(IntPtr L)
    {
        // The count is the number of arguments on the stack; with zero or two arguments both
        // overload branches are skipped and the error branch is reached.
        int count = LuaDLL.lua_gettop(L);

        Type[] types0 = new Type[] { typeof(tortador.ChanllengeObjectScore) };
        Type[] types1 = new Type[] { typeof(tortador.ChanllengeObject) };

        if (count == 1 && LuaScriptMgr.CheckTypes(L, types0, 1))
        {
            tortador.ChanllengeObjectScore arg0 = LuaScriptMgr.GetNetObject<tortador.ChanllengeObjectScore>(L, 1);
            RealTimePvpSysPlayerUIInfo obj = new RealTimePvpSysPlayerUIInfo(arg0);
            // Returning 1 tells Lua that one value, the new object, is on the stack.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 1 && LuaScriptMgr.CheckTypes(L, types1, 1))
        {
            tortador.ChanllengeObject arg0 = LuaScriptMgr.GetNetObject<tortador.ChanllengeObject>(L, 1);
            RealTimePvpSysPlayerUIInfo obj = new RealTimePvpSysPlayerUIInfo(arg0);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // Reached for any argument count other than one, or for a single argument of neither
            // accepted type.
            LuaDLL.luaL_error(L, "invalid arguments to method: RealTimePvpSysPlayerUIInfo.New");
        }

        // No value is pushed on this path.
        return 0;
    }

    /// <summary>
    /// Pushes the System.Type of RealTimePvpSysPlayerUIInfo so Lua code can obtain the C# type
    /// object itself.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(RealTimePvpSysPlayerUIInfo));
        return 1;
    }

    /// <summary>
    /// Must run against a Lua state before scripts use the RealTimePvpSysPlayerUIInfo table;
    /// "System.Object" is given as the base type name for the library.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "RealTimePvpSysPlayerUIInfo", typeof(RealTimePvpSysPlayerUIInfo), regs, fields, "System.Object");
    }

    /// <summary>
    /// Getter for m_name; slot 1 holds the instance on which the field was read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        // A null lookup is split into two messages: a Lua table at slot 1 means the name is not a
        // known member, while any other value, such as nil, is reported as indexing a nil value.
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_name");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_name on a nil value");
            }
        }

        // The cast assumes slot 1 resolved to a RealTimePvpSysPlayerUIInfo; LuaScriptMgr.Push
        // converts the member for Lua.
        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_name);
        return 1;
    }

    /// <summary>
    /// Same null check and single push as get_m_name, applied to m_rid.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_rid(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_rid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_rid on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_rid);
        return 1;
    }

    /// <summary>
    /// Same pattern as get_m_name, reading m_team.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_team(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_team");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_team on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_team);
        return 1;
    }

    /// <summary>
    /// Same pattern, reading m_index.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_index(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_index");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_index on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_index);
        return 1;
    }

    /// <summary>
    /// Same pattern, reading m_kills.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_kills(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_kills");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_kills on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_kills);
        return 1;
    }

    /// <summary>
    /// Same pattern, reading m_beKil under that exact member name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_beKil(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_beKil");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_beKil on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_beKil);
        return 1;
    }

    /// <summary>
    /// Same pattern, reading m_assist.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_assist(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_assist");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_assist on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_assist);
        return 1;
    }

    /// <summary>
    /// Same pattern, reading m_score.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_score(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_score");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_score on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_score);
        return 1;
    }

    /// <summary>
    /// Same pattern, reading m_zname.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_zname(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_zname");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_zname on a nil value");
            }
        }

        RealTimePvpSysPlayerUIInfo obj = (RealTimePvpSysPlayerUIInfo)o;
        LuaScriptMgr.Push(L, obj.m_zname);
        return 1;
    }
    /// <summary>
    /// Functions placed on the library table itself; New maps to the overload-selecting constructor
    /// above.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("New", _CreateRealTimePvpSysPlayerUIInfo),
        new LuaMethod("GetClassType", GetClassType),
    };

    /// <summary>
    /// Each LuaField passes null as its setter, so Lua code can read these nine members but has no
    /// setter registered to assign them.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("m_name", get_m_name, null),
        new LuaField("m_rid", get_m_rid, null),
        new LuaField("m_team", get_m_team, null),
        new LuaField("m_index", get_m_index, null),
        new LuaField("m_kills", get_m_kills, null),
        new LuaField("m_beKil", get_m_beKil, null),
        new LuaField("m_assist", get_m_assist, null),
        new LuaField("m_score", get_m_score, null),
        new LuaField("m_zname", get_m_zname, null),
    };
}
