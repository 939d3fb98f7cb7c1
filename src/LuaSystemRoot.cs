/// <summary>
/// Lua系统: a system written in Lua (SystemName.lua). Init runs the file once and calls its Init;
/// Reset and Release call the table's functions of those names.
/// </summary>
public class LuaSystemRoot : SystemBaseLua
{
    public string SystemName
    {
        get { return m_systemName; }
        set { m_systemName = value; }
    }

    public override void Init()
    {
        base.Init();
        WindowBaseLua.LoadLua(m_systemName);
        CallIfDefined("Init");
    }

    public override void Reset()
    {
        base.Reset();
        CallIfDefined("Reset");
    }

    public override void Release()
    {
        base.Release();
        CallIfDefined("Release");
    }

    private void CallIfDefined(string funcName)
    {
        if (m_luaMgr.GetLuaFunction(m_systemName + "." + funcName) != null)
        {
            CallLuaFunc(funcName);
        }
    }
}
