using UnityEngine;

/// <summary>
/// What the tool tips window shows: the kind of tip (m_itemTips), the object it describes (m_ob:
/// an item row, equipment, card, ...), its display name, level, icon and quality, and where it
/// was clicked (m_showTrans, inside m_scrollView or m_limitScrollview) so the tip can be placed
/// next to it.
/// </summary>
public class CToolTipsItem
{
    public TipsEnum m_itemTips;
    public object m_ob;
    public string m_name = "";
    public int m_level;
    public string m_icon = "";
    public int m_quility;
    public zenrelin.ResEquipSuitBuffID m_epSuitBuffID;
    public CFuWenInfoItem m_fuwenItemInfo;
    public Transform m_showTrans;
    public TortaDorScollView m_scrollView;
    public TortaDorLimitScrollView m_limitScrollview;

    public CToolTipsItem()
    {
    }

    public CToolTipsItem(TipsEnum itemTips, object ob, string name, int quility, string icon, Transform showTrans,
        TortaDorScollView scrollView = null, TortaDorLimitScrollView limitScrollview = null, int level = 0)
    {
        m_itemTips = itemTips;
        m_ob = ob;
        m_name = name;
        m_quility = quility;
        m_icon = icon;
        m_showTrans = showTrans;
        m_scrollView = scrollView;
        m_limitScrollview = limitScrollview;
        m_level = level;
    }
}
