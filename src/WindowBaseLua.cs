using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// A window written in Lua. The Lua file named like the window ("main_ui_window") defines a table
/// of the same name whose functions (InitWindow, CreateWindow, HandleWidgetClick, OnFocus, ...)
/// receive the window's life cycle. Standing alone it is the window of the luaWindow kind; added to
/// a C# window with InitLuaFile it only forwards that window's calls to the script.
/// m_luaMgr is the one Lua state of the game.
/// </summary>
public class WindowBaseLua : WindowRoot
{
    public static LuaScriptMgr m_luaMgr;

    private static HashSet<string> ms_loadedFiles = new HashSet<string>();

    // The Lua state ms_loadedFiles were run in (the table loader makes the game's state anew).
    private static LuaScriptMgr ms_loadedIn;

    /// <summary>
    /// Name of the script table (and file) of this window.
    /// </summary>
    public string m_fileName = "";

    /// <summary>
    /// The C# window this one forwards for; null when it is a window of its own.
    /// </summary>
    private WindowRoot m_ownerWindow;

    /// <summary>
    /// Runs a Lua file once in the game's Lua state: fileName.lua from the update folder, else from the
    /// streaming assets.
    /// </summary>
    public static void LoadLua(string fileName)
    {
        if (m_luaMgr == null)
        {
            m_luaMgr = new LuaScriptMgr();
        }
        if (ms_loadedIn != m_luaMgr)
        {
            ms_loadedIn = m_luaMgr;
            ms_loadedFiles.Clear();
        }
        if (string.IsNullOrEmpty(fileName) || ms_loadedFiles.Contains(fileName))
        {
            return;
        }
        string file = fileName.EndsWith(".lua") ? fileName : fileName + ".lua";
        string[] paths = new string[]
        {
            Path.Combine(TortaDorTools.AvailablePath ?? "", "Lua", file),
            Path.Combine(Application.streamingAssetsPath ?? "", "Lua", file),
        };
        for (int i = 0; i < paths.Length; i++)
        {
            if (File.Exists(paths[i]))
            {
                m_luaMgr.DoFile(paths[i]);
                ms_loadedFiles.Add(fileName);
                return;
            }
        }
        Debug.LogWarning("lua file not found: " + file);
    }

    /// <summary>
    /// The first value returned by tableName.funcName(), converted to T (default(T) when there is
    /// none).
    /// </summary>
    public static T GetValueFrom<T>(string tableName, string funcName, params object[] args)
    {
        object value = GetValueFromLua(tableName, funcName, true, args);
        if (value == null)
        {
            return default(T);
        }
        if (value is T)
        {
            return (T)value;
        }
        return (T)System.Convert.ChangeType(value, typeof(T));
    }

    /// <summary>
    /// Calls windowName.funcName(args) (or the global funcName when inTable is false) and returns
    /// its first result; null without a Lua state or such a function.
    /// </summary>
    public static object GetValueFromLua(string windowName, string funcName, bool inTable, object[] args = null)
    {
        if (m_luaMgr == null)
        {
            return null;
        }
        string path = inTable && !string.IsNullOrEmpty(windowName) ? windowName + "." + funcName : funcName;
        object[] rets = m_luaMgr.CallLuaFunction(path, args ?? new object[0]);
        if (rets == null || rets.Length == 0)
        {
            return null;
        }
        return rets[0];
    }

    /// <summary>
    /// Makes this component forward owner's calls to the script luaName.
    /// </summary>
    public void InitLuaFile(string luaName, WindowRoot owner)
    {
        m_fileName = luaName;
        m_ownerWindow = owner;
        if (owner != null)
        {
            m_currentWindowEnum = owner.m_currentWindowEnum;
            m_currentTrans = owner.m_currentTrans;
        }
        m_luaWindowName = luaName;
        LoadLua(luaName);
    }

    private object CallLua(string funcName, params object[] args)
    {
        if (string.IsNullOrEmpty(m_fileName))
        {
            m_fileName = m_luaWindowName;
            LoadLua(m_fileName);
        }
        return GetValueFromLua(m_fileName, funcName, true, args);
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        if (m_ownerWindow != null)
        {
            CallLua("InitWindow", open, state);
            return;
        }
        if (open)
        {
            InitCamera(open, false, -1, false);
            if (!m_hasCreated)
            {
                m_hasCreated = true;
                CreateWindow();
            }
        }
        base.InitWindow(open, state);
        CallLua("InitWindow", open, state);
    }

    /// <summary>
    /// A Lua window makes itself on its first opening (InitWindow: its camera, then the script's CreateWindow),
    /// not as it is loaded: the base's making would mark it made without the script's.
    /// </summary>
    public override void InitDic()
    {
    }

    /// <summary>
    /// Runs the script's CreateWindow (after the base set-up for a window of its own).
    /// </summary>
    public new void CreateWindow()
    {
        if (m_ownerWindow == null)
        {
            base.CreateWindow();
        }
        CallLua("CreateWindow", this);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        CallLua("HandleWidgetClick", gb);
    }

    public void SendWidgetPress(GameObject gb, bool isPressed)
    {
        CallLua("HandleWidgetPress", gb, isPressed);
    }

    public void SendWidgetRelease(GameObject gb, bool isPressed)
    {
        CallLua("HandleWidgetRelease", gb, isPressed);
    }

    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        if (pressObj != null)
        {
            SendWidgetPress(pressObj.m_GameObject, pressObj.m_IsPressed);
        }
    }

    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        if (pressObj != null)
        {
            SendWidgetRelease(pressObj.m_GameObject, pressObj.m_IsPressed);
        }
    }

    public void OnFocus(bool focus)
    {
        CallLua("OnFocus", focus);
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        OnFocus(true);
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        CallLua("SetScrollViewCanDrag", canDrag);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_ownerWindow == null)
        {
            CallLua("UpdatePerSecond");
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
        if (m_ownerWindow == null)
        {
            CallLua("ClearEventHandler");
        }
    }

    protected override void ClearMemory()
    {
        if (m_ownerWindow == null)
        {
            CallLua("ClearMemory");
        }
        base.ClearMemory();
    }
}
