/// <summary>
/// 资源键: an asset's type and name; two keys with the same type and name are equal.
/// </summary>
public class RessKey
{
    public RessType m_type;
    public string m_ressName;

    public RessKey(RessType ressType, string ressName)
    {
        m_type = ressType;
        m_ressName = ressName;
    }

    public override bool Equals(object obj)
    {
        RessKey other = obj as RessKey;
        if (other == null)
        {
            return false;
        }
        return other.m_type == m_type && other.m_ressName == m_ressName;
    }

    public override int GetHashCode()
    {
        return ((int)m_type * 397) ^ (m_ressName == null ? 0 : m_ressName.GetHashCode());
    }

    public override string ToString()
    {
        return m_type + ":" + m_ressName;
    }
}
