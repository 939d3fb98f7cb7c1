/// <summary>
/// A fishing rod as the tool tips show it: name, the level it needs, icon and description.
/// </summary>
public class CFishItem
{
    public string m_name;

    public int m_level;

    public string m_icon;

    public string m_desc;

    public CFishItem(string name, int level, string icon, string desc)
    {
        m_name = name;
        m_level = level;
        m_icon = icon;
        m_desc = desc;
    }
}
