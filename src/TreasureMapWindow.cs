/*
 * Shows the treasure map item whose id TreasureMapSys holds, with its quality-colored name,
 * quality frame, icon and pack count. The dig button raises TreasureMap_ClickDig. The
 * TreasureMap_DigResult handler then calls CheckTreasureMap, which keeps the current map if any
 * remain. Otherwise it switches between ids 110110 and 110120, or closes the window when neither
 * is in the pack. After a successful dig with maps still available, another dig is requested at
 * once, and the view is refreshed with the possibly changed id.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class TreasureMapWindow : WindowRoot
{
    /// <summary>
    /// Backed by TreasureMapSys, so any code that changes the current map id changes what this
    /// window shows and digs.
    /// </summary>
    public int m_itemID
    {
        get
        {
            return TreasureMapSys.Instance.m_curTreasureMapID;
        }
        set
        {
            TreasureMapSys.Instance.m_curTreasureMapID = value;
        }
    }

    public Transform m_nameTrans;
    public Transform m_itemTrans;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        SetEventHander();
    }

    void SetUIElement()
    {
        m_nameTrans = GetTrans("name");
        m_itemTrans = GetTrans("item");
    }

    void SetEventHander()
    {
        // Registered once, when the window is created.
        EventSys.Instance.AddHander(EEventType.TreasureMap_DigResult, OnDigResult);
    }

    public void InitWindowDetail()
    {
        // If the id has no item entry, the window closes instead of showing anything.
        ResItem res = ResourceSys.Instance.GetEntry<ResItemsList>(m_itemID) as ResItem;
        if (res == null)
        {
            InitWindow(false);
            return;
        }
        InitToolShowItemClick(m_itemTrans, res, false);
        SetItemQulity(GetTrans(m_itemTrans, "quality"), res);
        SetLabel(m_nameTrans, TortaDorString.LinkString(GetQualityColorByQuality(res.quality), res.name));
        SetLabel(GetTrans(m_itemTrans, "num"), PackSys.CreateInstance().GetSPItemCountByID(m_itemID));
        LoadIcon(GetTrans(m_itemTrans, "icon"), res.icon);
    }

    public void OnDigResult(EEventType eventId, object param1, object param2)
    {
        // A null first parameter means success; any other value still refreshes the view but does
        // not request another dig.
        bool suc = param1 != null ? false : true;
        if (CheckTreasureMap(false, suc))
        {
            InitWindowDetail();
        }
    }

    public void OnDigClicked(int itemID)
    {
        EventSys.Instance.AddEvent(EEventType.TreasureMap_ClickDig, itemID);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        switch (gb.name)
        {
            case "btn2":
                OnDigClicked(m_itemID);
                break;
            case "closebtn":
                InitWindow(false);
                break;
            default:
                return;
        }
    }

    public bool CheckTreasureMap(bool isUpdate = false, bool dig = true)
    {
        // isUpdate true skips the current map and goes straight to the alternate one.
        if (!isUpdate && PackSys.CreateInstance().GetSPItemCountByID(m_itemID) > 0)
        {
            if (dig)
            {
                OnDigClicked(m_itemID);
            }
            return true;
        }
        // Any id other than 110110 maps to 110110. For example, with 0 of 110120 and 3 of 110110,
        // the window switches to 110110.
        int otherMapId = m_itemID == 110110 ? 110120 : 110110;
        if (PackSys.CreateInstance().GetSPItemCountByID(otherMapId) <= 0)
        {
            // Neither map is held, so the window closes and reports false.
            InitWindow(false);
            return false;
        }
        m_itemID = otherMapId;
        if (dig)
        {
            OnDigClicked(m_itemID);
        }
        return true;
    }
}
