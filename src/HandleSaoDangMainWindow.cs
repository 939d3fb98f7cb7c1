/*
 * Lets the player sweep a money activity stage, paying with item 40067 when any is owned and with
 * diamonds otherwise. On open, it keeps only the activities of the current sweep type that the
 * player's level allows. It then picks a selected key and shows the available times and the cost.
 * A dropdown-style scroll list, built on first use, lets the player change the selected stage.
 * Confirming sends the activity sweep. A valid reply saves the result, opens the victory window,
 * deducts the sweep count from the stored fight times and raises refresh events that depend on the
 * activity type.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandleSaoDangMainWindow : WindowRoot
{
    /// <summary>
    /// Holds the filtered activities by key. Its enumeration order is also the row order used by
    /// ItemShowFunc.
    /// </summary>
    Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> m_saoDangActivityList = new Dictionary<int, CMoneyActivitySys.CMoneyActivityItem>();

    TortaDorScollView m_mapScorll = null;
    string m_scrItemName = "saoLabelItem";
    Vector2 m_itemGap = new Vector2(0, 0);
    int m_selectKey = 0;
    /// <summary>
    /// This is true while the map list is open. A click on mapList either closes the list or opens
    /// it, depending on this flag.
    /// </summary>
    bool m_bListSwitch = false;

    /// <summary>
    /// This is true when no item 40067 is owned, so the sweep is paid in diamonds. Only
    /// sendSaoDangReq checks it.
    /// </summary>
    bool m_isUseDiamond = false;

    ActivityType m_saoDangActivityType = ActivityType.Activity_Gold;

    /// <summary>
    /// The number of sweeps deducted after a successful reply. It is the smaller of the owned item
    /// count and maxTimes when the item is held, and maxTimes otherwise.
    /// </summary>
    int m_sweepCount = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open == true)
        {
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();

        if(m_mapScorll != null)
        {
            m_mapScorll.ClearAndDestoryFromMemory();
        }

        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_scrItemName, null);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        bool rst    =   CheckBtnCanClick(gb);
        if (rst == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "close_btn":
            case "bg_blk":
                {
                    InitWindow(false);
                }
                break;

            case "ok_btn":
                {
                    sendSaoDangReq();
                }
                break;

            case "mapList":
                {
                    if (m_bListSwitch)
                    {
                        SelectMapInScr();
                    }
                    else
                    {
                        ShowMapScroll();
                    }
                }
                break;
        }

        // Every click reaches this check, including buttons already handled above. List rows are
        // named m_scrItemName plus their key, so the suffix is parsed back into the key. For
        // example, "saoLabelItem12" selects key 12.
        if (gb.name.Contains(m_scrItemName))
        {
            string str_1 = gb.name.Substring(m_scrItemName.Length, gb.name.Length - (m_scrItemName.Length));
            m_selectKey = int.Parse(str_1);
            SelectMapInScr();
        }
    }

    void InitWindowDetail()
    {
        // State is reset on each open, because the fight times and item counts may have changed
        // since the last one.
        m_sweepCount = 0;

        m_saoDangActivityList.Clear();
        Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> activityData = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityList();
        m_saoDangActivityType = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangActivityType();
        foreach (KeyValuePair<int, CMoneyActivitySys.CMoneyActivityItem> key in activityData)
        {
            if (key.Value.m_type == (int)m_saoDangActivityType && key.Value.m_levelLimit <= CAccMgr.Instance.Level)
            {
                m_saoDangActivityList.Add(key.Key, key.Value);
            }
        }

        // The key returned here is used directly as an index into the filtered list, so it must be
        // one of the kept keys.
        m_selectKey = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangSelectKey(m_saoDangActivityType, m_saoDangActivityList);

        int maxTimes = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(m_saoDangActivityType);

        SetLabel(GetTrans("txt_saodang_type"), m_saoDangActivityList[m_selectKey].m_name + " LV." + m_saoDangActivityList[m_selectKey].m_levelLimit);
        SetLabel(GetTrans("txt_saodang_times"), maxTimes.ToString() + TextData.GetText(400097));

        Item item = PackSys.CreateInstance().GetItem(40067);
        // With the item held, the sweep count is capped by what is owned. For example, owning 2
        // items with maxTimes 5 gives a count of 2, the times label is rewritten to 2, and the
        // cost shows "X2".
        if (item != null && item.m_own > 0)
        {
            m_isUseDiamond = false;
            int count = maxTimes;
            if (item.m_own < maxTimes)
            {
                count = item.m_own;
                SetLabel(GetTrans("txt_saodang_times"), count.ToString() + TextData.GetText(400097));
            }
            SetSprite(GetTrans("ico_diamond"), item.m_resItem.icon1);
            SetLabel(GetTrans("txt_saodang_cost"), TortaDorString.LinkString(
                new object[] { "X", count }
            ));
            m_sweepCount = count;
        }
        else
        {
            m_sweepCount = maxTimes;
            m_isUseDiamond = true;
            int diamondNeed = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangDiamondNeed(m_saoDangActivityType);
            // The diamond cost is maxTimes multiplied by the per-sweep price. For example, 3 times
            // at 10 diamonds each gives "X30".
            int costNeed = maxTimes * diamondNeed;
            SetSprite(GetTrans("ico_diamond"), PackSys.CreateInstance().GetItem(100030).m_resItem.icon1);
            SetLabel(GetTrans("txt_saodang_cost"), "X" + costNeed.ToString());
        }

        // Makes sure the map list starts hidden and that the selection flag is false.
        SelectMapInScr();
    }

    void SelectMapInScr()
    {
        SetLabel(GetTrans("txt_saodang_type"), m_saoDangActivityList[m_selectKey].m_name + " LV." + m_saoDangActivityList[m_selectKey].m_levelLimit);
        SetActive(GetTrans("mapScrollRoot"), false);
        SetActive(GetTrans("mapListBg"), false);
        m_bListSwitch = false;
    }

    void ShowMapScroll()
    {
        SetActive(GetTrans("mapScrollRoot"), true);
        SetActive(GetTrans("mapListBg"), true);
        m_bListSwitch = true;

        if (m_mapScorll == null)
        {
            // The row prefab and the scroll view are created only on the first open of the list
            // and are reused afterwards.
            GameObject uiImage1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrItemName, RessStorgeType.RST_Never, null);
            m_mapScorll = new TortaDorScollView(GetTrans("mapScrollRoot"), uiImage1, m_itemGap, ScrollViewDirection.SVD_Vertical, 1, ItemShowFunc, null, true);
            m_mapScorll.m_hasShowd = false;
        }

        // Rebuilds the rows for the current number of filtered activities, with one row per entry.
        m_mapScorll.GetScrollView(m_saoDangActivityList.Count);
    }

    /// <summary>
    /// Maps a row index to a dictionary key by walking the dictionary until it reaches that
    /// position. Rows whose key is even get their bg1 alpha set to 0, so the background pattern
    /// follows key parity rather than row order.
    /// </summary>
    void ItemShowFunc(Transform trans, int keyIndex, int index)
    {
        int key = 0;
        int tmpIndex = 0;

        foreach (KeyValuePair<int, CMoneyActivitySys.CMoneyActivityItem> data in m_saoDangActivityList)
        {
            if (tmpIndex == index)
            {
                key = data.Key;
                break;
            }
            tmpIndex++;
        }

        trans.name = m_scrItemName + key;
        SetLabel(trans, m_saoDangActivityList[key].m_name + " LV." + m_saoDangActivityList[key].m_levelLimit);
        if (key % 2 == 0)
        {
            UIWidget bg1    =   GetTrans(trans, "bg1").GetComponent<UIWidget>();
            bg1.alpha       =   0;
        }
    }

    void sendSaoDangReq()
    {
        // Saves the player level before the request is sent, ahead of any early return.
        CFuBenSys.Instance.savePlayerLevelBeforeFight();
        int saoDangType = (int)GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangActivityType();
        int fightTimes = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(m_saoDangActivityType);
        int diamondNeed = GameRoot.GetGameSystem<CMoneyActivitySys>().getSaoDangDiamondNeed(m_saoDangActivityType);
        // The cost is recomputed from the current fight times instead of the values shown at open.
        // It blocks the sweep only in diamond mode, where a short balance shows the prompt and
        // closes the window.
        int costNeed = fightTimes * diamondNeed;
        if (m_isUseDiamond && costNeed > PackSys.CreateInstance().GetDiamond())
        {
            WindowRoot.HandleDiamondNotEngough();
            InitWindow(false);
            return;
        }

        CSPackageBody body = new CSPackageBody();
        CSActivitySweepReq req = new CSActivitySweepReq();
        req.type = saoDangType;
        req.mapID = m_saoDangActivityList[m_selectKey].m_ID;
        body.activitySweepReq = req;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ACTIVITY_SWEEP, body, delegate(SCPackage msg)
        {
            // Nothing happens unless the reply and its sweep body are present.
            if (msg != null && msg.body != null && msg.body.activitySweepRsp != null)
            {
                GameRoot.GetGameSystem<CMoneyActivitySys>().saveSangDangData(msg.body.activitySweepRsp);

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.saodang_victory_ui_window, true);

                int currentTimes = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(m_saoDangActivityType);
                // Deducts the count fixed at open from the current times. For example, 5 current
                // times minus 2 sweeps leaves 3.
                GameRoot.GetGameSystem<CMoneyActivitySys>().setActivityFightTime(m_saoDangActivityType, currentTimes - m_sweepCount);

                // Types 1, 2 and 7 refresh the money activity main window and the NorthStation red
                // point. All other types refresh the JiuMei window and the Rescue red point. The
                // daily window is refreshed in every case.
                if (saoDangType == 1 || saoDangType == 2 || saoDangType == 7)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_MoneyActivityMainWindowRefresh);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.NorthStation, GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfSouthNorth());
                }
                else
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshJiuMeiWindow);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfJiuMei());
                }
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshDailyWindow);
            }
        });
    }
}
