/// <summary>
/// 资源加载项: one asset to load (its key) and how it is kept once loaded.
/// </summary>
public class CABItemLoad
{
    public RessKey m_ressKey;
    public RessStorgeType m_ressStore;
    // Load order: items with a smaller value load first (CPreloadSys sorts by it).
    public int m_sort;
    public bool m_isLoaded = false;

    public CABItemLoad(RessKey ressKey, RessStorgeType ressStore, int sort = 0)
    {
        m_ressKey = ressKey;
        m_ressStore = ressStore;
        m_sort = sort;
    }
}
