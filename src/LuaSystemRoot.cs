/// <summary>
/// Lua系统: a system written in Lua (SystemName.lua, a table of that name). Init runs the file once
/// and calls the table's Init; Reset and Release call its functions of those names. A function the
/// table does not have is skipped.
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
        CallLuaFunc("Init");
    }

    public override void Reset()
    {
        base.Reset();
        CallLuaFunc("Reset");
    }

    public override void Release()
    {
        base.Release();
        CallLuaFunc("Release");
    }
}
