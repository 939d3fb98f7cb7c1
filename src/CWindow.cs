/// <summary>
/// Identifies a window by an enum value plus a name. An empty name falls back to the enum's string
/// form, taken from a shared static list filled on first construction. Equality and hashing both
/// use the enum and the name.
/// </summary>
public class CWindow
{
    public TortaDorWindowEnum m_windowEnum;
    static private System.Collections.Generic.List<System.String> ms_windowEnumStrs = null;
    private void initWindowEnumStrs()
    {
        if (ms_windowEnumStrs == null)
        {
            ms_windowEnumStrs = new System.Collections.Generic.List<System.String>();
            for (int i = 0; i < 288; ++i)
            {
                ms_windowEnumStrs.Add(((TortaDorWindowEnum)i).ToString());
            }
        }
    }
    public string m_windowName = "";
    public CWindow(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        initWindowEnumStrs();
        m_windowEnum = windowEnum;
        if (luaWindowName == "")
        {
            m_windowName = ms_windowEnumStrs[(int)windowEnum];
        }
        else
        {
            m_windowName = luaWindowName;
        }
    }

    public bool Equals(CWindow cwindow)
    {
        return (m_windowEnum == cwindow.m_windowEnum && m_windowName == cwindow.m_windowName);
    }

    public override int GetHashCode()
    {
        // For example, enum value 3 gives 3000 plus the name's hash.
        return (int)m_windowEnum * 1000 + m_windowName.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        CWindow p = obj as CWindow;
        if (p == null) return false;
        return (Equals(p));
    }

}
