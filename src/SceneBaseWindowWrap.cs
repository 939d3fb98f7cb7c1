/*
 * Exposes SceneBaseWindow to Lua: Register hands the method table regs and the field table fields
 * to LuaScriptMgr.RegisterLib, and after that Lua calls land in the static callbacks here. Each
 * callback reads its arguments from the Lua stack L by slot, converts them to .NET types, calls
 * the matching SceneBaseWindow member and returns how many values it pushed back. For instance
 * calls, slot 1 holds the window object. Field accessors read the object from slot 1 and, when
 * assigning, the new value from slot 3. Register has to run on a Lua state before scripts there
 * can use the SceneBaseWindow name.
 */
using LuaInterface;
using System;
using UnityEngine;

/// <summary>
/// Has only static members; any window state lives in the SceneBaseWindow objects that Lua passes
/// in.
/// </summary>
public class SceneBaseWindowWrap
{
    /// <summary>
    /// Backs SceneBaseWindow.New and builds a window only when Lua passes no arguments, that is
    /// when lua_gettop is 0. The new window is pushed as the single result. A call such as New(1)
    /// has a stack top of 1 and goes to the error branch instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateSceneBaseWindow(IntPtr L)
    {
        if (LuaDLL.lua_gettop(L) == 0)
        {
            SceneBaseWindow obj = new SceneBaseWindow();
            LuaScriptMgr.Push(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: SceneBaseWindow.New");
        // Nothing was pushed on this path, so the callback reports zero results.
        return 0;
    }

    /// <summary>
    /// Pushes the System.Type of SceneBaseWindow, not an instance, as the one result; any arguments
    /// on the stack are ignored.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(SceneBaseWindow));
        return 1;
    }

    /// <summary>
    /// Each entry's string is the key Lua uses, so renaming one changes the script-visible API. New
    /// maps to the zero-argument constructor callback above, not to a SceneBaseWindow member.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
		new LuaMethod("InitWindow", InitWindow),
		new LuaMethod("OpenStore", OpenStore),
		new LuaMethod("AddNameLabel", AddNameLabel),
		new LuaMethod("SetNameLabelText", SetNameLabelText),
		new LuaMethod("UpdateMyNameLabel", UpdateMyNameLabel),
		new LuaMethod("UpdateVipLevel", UpdateVipLevel),
		new LuaMethod("UpdateTitle", UpdateTitle),
		new LuaMethod("DelNameUI", DelNameUI),
		new LuaMethod("UpdateNameLabel", UpdateNameLabel),
		new LuaMethod("InitLua", InitLua),
		new LuaMethod("BaseHandleWidgetClick", BaseHandleWidgetClick),
		new LuaMethod("TopBarHandleWidgetClick", TopBarHandleWidgetClick),
		new LuaMethod("SetScrollViewCanDrag", SetScrollViewCanDrag),
		new LuaMethod("TopBarCreateWindow", TopBarCreateWindow),
		new LuaMethod("New", _CreateSceneBaseWindow),
		new LuaMethod("GetClassType", GetClassType),
	};


    /// <summary>
    /// Each entry pairs a getter, which pushes one value, with a setter, which takes the new value
    /// from slot 3. Only the names listed here are reachable through this table.
    /// </summary>
    private static LuaField[] fields = new LuaField[]
    {
		new LuaField("m_luaCallBackMgr", get_m_luaCallBackMgr, set_m_luaCallBackMgr),
		new LuaField("buildScale", get_buildScale, set_buildScale),
		new LuaField("basePoint", get_basePoint, set_basePoint),
		new LuaField("minScale", get_minScale, set_minScale),
		new LuaField("scalePower", get_scalePower, set_scalePower),
		new LuaField("minPoint", get_minPoint, set_minPoint),
		new LuaField("selfNameHeight", get_selfNameHeight, set_selfNameHeight),
	};

    public static void Register(IntPtr L)
    {
        // Binds regs and fields under the Lua name SceneBaseWindow, with the string TopBarRoot
        // passed as the final argument.
        LuaScriptMgr.RegisterLib(L, "SceneBaseWindow", typeof(SceneBaseWindow), regs, fields, "TopBarRoot");
    }

    /// <summary>
    /// Slot 1 is the indexed object, and GetLuaObject maps it back to the .NET window. A null
    /// result means Lua indexed a value with no bound object. The error text then tells a plain Lua
    /// table (unknown member) apart from nil or any other non-table value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_m_luaCallBackMgr(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_luaCallBackMgr");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_luaCallBackMgr on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Uses PushObject rather than Push to hand the manager to Lua as an object reference;
        // returns 1 for that one pushed value.
        LuaScriptMgr.PushObject(L, obj.m_luaCallBackMgr);
        return 1;
    }

    /// <summary>
    /// Uses the same null guard on slot 1 as the other getters, then pushes hideNames as the single
    /// result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_hideNames(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name hideNames");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index hideNames on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        LuaScriptMgr.Push(L, obj.hideNames);
        return 1;
    }

    /// <summary>
    /// Uses the same guard pattern and pushes scaleConst as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_scaleConst(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name scaleConst");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index scaleConst on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        LuaScriptMgr.Push(L, obj.scaleConst);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_buildScale(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name buildScale");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index buildScale on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Returns 1 because exactly one value, the float field, is left on the stack for the Lua
        // index expression.
        LuaScriptMgr.Push(L, obj.buildScale);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_basePoint(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name basePoint");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index basePoint on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        LuaScriptMgr.Push(L, obj.basePoint);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_minScale(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name minScale");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index minScale on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        LuaScriptMgr.Push(L, obj.minScale);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_scalePower(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name scalePower");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index scalePower on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        LuaScriptMgr.Push(L, obj.scalePower);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_minPoint(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name minPoint");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index minPoint on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        LuaScriptMgr.Push(L, obj.minPoint);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_selfNameHeight(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name selfNameHeight");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index selfNameHeight on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        LuaScriptMgr.Push(L, obj.selfNameHeight);
        return 1;
    }

    /// <summary>
    /// Setters repeat the getter's null guard on slot 1. They read the assigned value from slot 3,
    /// which follows the key in slot 2 of an assignment; the key itself is not read. Setters push
    /// nothing and return 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_m_luaCallBackMgr(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name m_luaCallBackMgr");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index m_luaCallBackMgr on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Stores whatever CLuaCallBackMgr reference GetNetObject extracts from slot 3, replacing
        // the previous manager on this window.
        obj.m_luaCallBackMgr = LuaScriptMgr.GetNetObject<CLuaCallBackMgr>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_buildScale(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name buildScale");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index buildScale on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Lua numbers arrive as double and are narrowed to float, so precision beyond about seven
        // significant digits is lost. For example, 1.23456789 is stored as roughly 1.234568.
        obj.buildScale = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_basePoint(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name basePoint");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index basePoint on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Narrows the double to float in the same way as buildScale.
        obj.basePoint = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_minScale(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name minScale");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index minScale on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Narrows the double to float in the same way as buildScale.
        obj.minScale = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_scalePower(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name scalePower");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index scalePower on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Narrows the double to float in the same way as buildScale.
        obj.scalePower = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_minPoint(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name minPoint");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index minPoint on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Narrows the double to float in the same way as buildScale.
        obj.minPoint = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_selfNameHeight(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name selfNameHeight");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index selfNameHeight on a nil value");
            }
        }

        SceneBaseWindow obj = (SceneBaseWindow)o;
        // Narrows the double to float in the same way as buildScale.
        obj.selfNameHeight = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitWindow(IntPtr L)
    {
        // CheckArgsCount counts the window itself, so 3 means the object plus two arguments, as in
        // win:InitWindow(true, 2).
        LuaScriptMgr.CheckArgsCount(L, 3);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
        // Casting the Lua double to int truncates toward zero, so 2.9 becomes 2 and -2.9 becomes
        // -2.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.InitWindow(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OpenStore(IntPtr L)
    {
        // OpenStore is static, so the count of 1 covers only the store type. GetNetObject reads
        // that type from slot 1, and no window object is on the stack.
        LuaScriptMgr.CheckArgsCount(L, 1);
        StoreSys.EnumStoreType arg0 = LuaScriptMgr.GetNetObject<StoreSys.EnumStoreType>(L, 1);
        SceneBaseWindow.OpenStore(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddNameLabel(IntPtr L)
    {
        // Takes two slots: the window and the SceneObject whose name label is added.
        LuaScriptMgr.CheckArgsCount(L, 2);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        SceneObject arg0 = LuaScriptMgr.GetNetObject<SceneObject>(L, 2);
        obj.AddNameLabel(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetNameLabelText(IntPtr L)
    {
        // Takes four slots: the window, the scene object, a Transform and a boolean flag read with
        // GetBoolean, passed in that order.
        LuaScriptMgr.CheckArgsCount(L, 4);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        SceneObject arg0 = LuaScriptMgr.GetNetObject<SceneObject>(L, 2);
        Transform arg1 = LuaScriptMgr.GetNetObject<Transform>(L, 3);
        System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
        obj.SetNameLabelText(arg0, arg1, arg2);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateMyNameLabel(IntPtr L)
    {
        // A parameterless instance call like this still needs exactly one slot, the window.
        // Calling with a dot instead of a colon and no arguments leaves the stack empty, so the
        // count check fails.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        obj.UpdateMyNameLabel();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateVipLevel(IntPtr L)
    {
        // Takes only the window slot and forwards to UpdateVipLevel with no arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        obj.UpdateVipLevel();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateTitle(IntPtr L)
    {
        // Takes only the window slot and forwards to UpdateTitle with no arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        obj.UpdateTitle();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DelNameUI(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        // Reads the SceneObjectID through GetNetObject as a .NET object rather than converting a
        // Lua number, so Lua has to pass a bound SceneObjectID value.
        SceneObjectID arg0 = LuaScriptMgr.GetNetObject<SceneObjectID>(L, 2);
        obj.DelNameUI(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateNameLabel(IntPtr L)
    {
        // Takes only the window slot and forwards to UpdateNameLabel with no arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        obj.UpdateNameLabel();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitLua(IntPtr L)
    {
        // Takes only the window slot and forwards to InitLua with no arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        obj.InitLua();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BaseHandleWidgetClick(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        // The clicked widget arrives in slot 2 as a GameObject reference.
        UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
        obj.BaseHandleWidgetClick(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TopBarHandleWidgetClick(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        // Has the same stack layout as BaseHandleWidgetClick but forwards to the top bar handler.
        UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
        obj.TopBarHandleWidgetClick(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetScrollViewCanDrag(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        // Slot 2 is read as a boolean through GetBoolean and passed on unchanged.
        System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.SetScrollViewCanDrag(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TopBarCreateWindow(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Takes only the window slot and forwards to TopBarCreateWindow with no arguments.
        SceneBaseWindow obj = LuaScriptMgr.GetNetObject<SceneBaseWindow>(L, 1);
        obj.TopBarCreateWindow();
        return 0;
    }
}
