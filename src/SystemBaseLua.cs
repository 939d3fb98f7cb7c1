using System.Collections;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Lua系统基类: a game system whose logic is a Lua table; calls go to the functions of that table
/// through the shared script manager.
/// </summary>
public class SystemBaseLua : ISystem
{
    /// <summary>
    /// The script manager every Lua window and system shares.
    /// </summary>
    public static LuaScriptMgr m_luaMgr
    {
        get
        {
            if (WindowBaseLua.m_luaMgr == null)
            {
                WindowBaseLua.m_luaMgr = new LuaScriptMgr();
            }
            return WindowBaseLua.m_luaMgr;
        }
    }

    // Name of the system's Lua table (and file).
    protected string m_systemName = "";

    /// <summary>
    /// Calls the Lua function path ("table.function") and returns its first value, or null.
    /// </summary>
    public static object CallLuaStatic(string path, params object[] args)
    {
        object[] rets = m_luaMgr.CallLuaFunction(path, args ?? new object[0]);
        if (rets == null || rets.Length == 0)
        {
            return null;
        }
        return rets[0];
    }

    /// <summary>
    /// The boolean the Lua function path returns (false for anything else).
    /// </summary>
    public static bool GetLuaBoolStatic(string path, params object[] args)
    {
        object ret = CallLuaStatic(path, args);
        return ret is bool && (bool)ret;
    }

    /// <summary>
    /// A Lua table as a dictionary (empty for null), as the callers read it: keys as strings
    /// (1 as "1"), numbers as double, and tables within as dictionaries the same way.
    /// </summary>
    public static Hashtable GetLuaTableData(LuaTable table)
    {
        Hashtable result = new Hashtable();
        if (table == null)
        {
            return result;
        }
        foreach (KeyValuePair<object, object> pair in table.ToDictTable())
        {
            object value = pair.Value;
            if (value is LuaTable)
            {
                value = GetLuaTableData((LuaTable)value);
            }
            result[System.Convert.ToString(pair.Key, System.Globalization.CultureInfo.InvariantCulture)] = value;
        }
        return result;
    }

    /// <summary>
    /// Calls the function funcName of this system's table.
    /// </summary>
    public object[] CallLuaFunc(string funcName, params object[] args)
    {
        return m_luaMgr.CallLuaFunction(m_systemName + "." + funcName, args ?? new object[0]);
    }

    private object CallLuaFirst(string funcName, object[] args)
    {
        object[] rets = CallLuaFunc(funcName, args);
        if (rets == null || rets.Length == 0)
        {
            return null;
        }
        return rets[0];
    }

    public double GetLuaDoubleData(string funcName, params object[] args)
    {
        object ret = CallLuaFirst(funcName, args);
        return ret == null ? 0 : System.Convert.ToDouble(ret);
    }

    public string GetLuaStringData(string funcName, params object[] args)
    {
        object ret = CallLuaFirst(funcName, args);
        return ret == null ? null : ret.ToString();
    }

    public bool GetLuaBoolData(string funcName, params object[] args)
    {
        object ret = CallLuaFirst(funcName, args);
        return ret is bool && (bool)ret;
    }

    public Hashtable GetLuaTableData(string funcName, params object[] args)
    {
        return GetLuaTableData(CallLuaFirst(funcName, args) as LuaTable);
    }
}
