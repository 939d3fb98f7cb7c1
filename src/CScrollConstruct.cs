using UnityEngine;

/// <summary>
/// One item template of a scroll view: the prefab, the cell size it takes, how many cells share a
/// row (or column, for a horizontal view) and the callback that fills a shown item. A template's
/// index in the list given to the scroll view is the m_index CScrollGet refers to.
/// </summary>
public class CScrollConstruct
{
    public GameObject m_gb;
    public Vector2 m_scale;
    public int m_sideNumbers = 1;
    public ItemShowCallBack m_itemShowFunc;

    public CScrollConstruct()
    {
    }

    public CScrollConstruct(GameObject gb, Vector2 scale, int sideNumbers = 1, ItemShowCallBack itemShowFunc = null)
    {
        m_gb = gb;
        m_scale = scale;
        m_sideNumbers = sideNumbers < 1 ? 1 : sideNumbers;
        m_itemShowFunc = itemShowFunc;
    }
}
