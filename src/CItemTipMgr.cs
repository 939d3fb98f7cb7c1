/// <summary>
/// Holds the item the tool tips window is about to show: the window that opens the tips sets it,
/// and HandleToolTipsWindow reads it when it opens.
/// </summary>
public class CItemTipMgr
{
    private static CItemTipMgr s_instance;

    public static CItemTipMgr Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new CItemTipMgr();
            }
            return s_instance;
        }
    }

    private CToolTipsItem m_toolTipsItem;

    public void setToolTipsItem(CToolTipsItem item)
    {
        m_toolTipsItem = item;
    }

    public CToolTipsItem getToolTipsItem()
    {
        return m_toolTipsItem;
    }
}
