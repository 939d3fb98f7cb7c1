/*
 * Two-tab challenge window. Tab 1 is a vertical list of daily rows with five cells each, and tab 2
 * is a horizontal list driven by m_limitMap. CreateWindow builds both scroll views from hidden
 * template items and fills the maps; InitWindowDetail then shows the tab in m_btnChooseIndex. A
 * daily cell's flat index, row times DailyCount plus cell, selects an m_dailyMap entry. That entry
 * drives both the cell's icon, name and count text and the click action. A click first checks that
 * the function is open. If the scene has a position for the function, the window registers an
 * auto-move event whose callback opens the target window on success, and then closes itself.
 * Otherwise it opens the target directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class TiaoZhanWindow : WindowRoot
{
    TortaDorButtonGroup m_buttonGroup;
    /// <summary>
    /// 1 selects the daily tab and 2 the limit tab. It is not reset when the window reopens, so the
    /// last chosen tab is shown again.
    /// </summary>
    int m_btnChooseIndex = 1;
    /// <summary>
    /// Keyed by flat cell index; OnDailyItemClicked and RefreshScrollViewItemDaily_ branch on the
    /// same numbers, so the keys must change together with them.
    /// </summary>
    Dictionary<int, EnumFunctionID> m_dailyMap;
    Dictionary<int, EnumFunctionID> m_limitMap;

    Vector2 m_scrollviewScaleDaily = new Vector2(0, 0);
    TortaDorScollView m_scrollViewDaily;
    List<CScrollConstruct> m_scrollViewCSDaily;
    /// <summary>
    /// Cells per daily row; used both to lay out rows and to decode a clicked cell back to its flat
    /// index.
    /// </summary>
    const int DailyCount = 5;
    Transform m_scrollViewRootNodeDaily;

    Vector2 m_scrollviewScaleLimit = new Vector2(202f, 0);
    TortaDorScollView m_scrollViewLimit;
    List<CScrollConstruct> m_scrollViewCSLimit;
    Transform m_scrollViewRootNodeLimit;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scrollViewLimit != null)
            m_scrollViewLimit.ClearAndDestoryFromMemory();
        if (m_scrollViewDaily != null)
            m_scrollViewDaily.ClearAndDestoryFromMemory();

    }


    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
        InitMap();
    }

    void SetUIElement()
    {
        m_buttonGroup = new TortaDorButtonGroup(GetTrans("tab"), true);

        m_scrollViewRootNodeDaily = GetTrans("scrollDaily");
        m_scrollViewCSDaily = new List<CScrollConstruct>();
        // The template item is hidden; the scroll view builds its rows from it.
        Transform itemTrans = GetTrans("tiaozhan_item1");
        SetActive(itemTrans, false);
        CScrollConstruct csd = new CScrollConstruct(itemTrans.gameObject, m_scrollviewScaleDaily, 1, null);
        m_scrollViewCSDaily.Add(csd);
        m_scrollViewDaily = new TortaDorScollView(m_scrollViewRootNodeDaily, m_scrollViewCSDaily, ScrollViewDirection.SVD_Vertical, null, true);
        m_scrollViewDaily.m_hasShowd = false;
        m_scrollViewDaily.m_noClickWhileDrag = false;

        m_scrollViewRootNodeLimit = GetTrans("scrollLimit");
        m_scrollViewCSLimit = new List<CScrollConstruct>();
        Transform itemTransLimit = GetTrans("tiaozhan_item2");
        SetActive(itemTransLimit, false);
        CScrollConstruct csl = new CScrollConstruct(itemTransLimit.gameObject, m_scrollviewScaleLimit, 1, null);
        m_scrollViewCSLimit.Add(csl);
        m_scrollViewLimit = new TortaDorScollView(m_scrollViewRootNodeLimit, m_scrollViewCSLimit, ScrollViewDirection.SVD_Horizontal, null, false);
        m_scrollViewLimit.m_hasShowd = false;
        m_scrollViewLimit.m_noClickWhileDrag = false;
    }

    void InitMap()
    {
        m_dailyMap = new Dictionary<int, EnumFunctionID>();
        // Keys 0 to 5 give six entries, which RefreshScrollViewDaily's max of 6 matches.
        m_dailyMap.Add(0, EnumFunctionID.NorthStation);
        m_dailyMap.Add(1, EnumFunctionID.Guoguanzhanjiang);
        m_dailyMap.Add(2, EnumFunctionID.Rescue);
        m_dailyMap.Add(3, EnumFunctionID.Fish);
        m_dailyMap.Add(4, EnumFunctionID.TeamFuben);
        m_dailyMap.Add(5, EnumFunctionID.ArenaSystem);

        // Left empty here. RefreshScrollViewItemLimit looks up every row index it is given, so
        // each shown limit row needs a key.
        m_limitMap = new Dictionary<int, EnumFunctionID>();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick skip even the base handler.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        string name = gb.name;
        if (name == "btn_close")
        {
            InitWindow(false);
            return;
        }


        // Tabs are tested before items, and each test returns true once it has handled the click.
        if (IsClickBtnGroup(gb))
        {
            return;
        }
        if (IsClickItem(gb))
        {
            return;
        }
    }

    bool IsClickBtnGroup(GameObject gb)
    {
        // Tab widgets sit under parents named "tab" plus one digit, for example "tab2" gives index
        // 2. Clicking the tab that is already chosen is consumed without a refresh.
        string name = gb.transform.parent.name;
        if (name.Length == 4 && name.Substring(0, 3).Equals("tab"))
        {
            int index = int.Parse(name.Substring(3));
            if (index == m_btnChooseIndex)
            {
                return true;
            }
            m_btnChooseIndex = index;
            OnBtnGroupClicked();
            return true;
        }

        return false;
    }

    bool IsClickItem(GameObject go)
    {
        // Only items of the visible tab are handled.
        if (m_btnChooseIndex == 1)
        {
            if (IsClickDailyItem(go))
            {
                return true;
            }
        }
        else if (m_btnChooseIndex == 2)
        {
            if (IsClickLimitItem(go))
            {
                return true;
            }
        }

        return false;
    }

    bool IsClickDailyItem(GameObject go)
    {
        // Cells sit under a row named "daily" plus the row index, and each cell is named "item"
        // plus its column. For example, row "daily1" and cell "item2" give 1 * 5 + 2 = 7. A name
        // that is not numeric after the prefix makes int.Parse throw.
        string name = go.transform.parent.name;
        if (name.Length > 5 && name.Substring(0, 5).Equals("daily"))
        {
            int parentIndex = int.Parse(name.Substring(5));
            name = go.name;
            int index = int.Parse(name.Substring(4));
            OnDailyItemClicked(parentIndex * DailyCount + index);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each branch first requires CheckHasOpen for the mapped function. If the scene has a position
    /// for the function, the target window opens only from the auto-move callback and only when
    /// that callback reports success, and this window closes at once. Otherwise the target window
    /// opens immediately.
    /// </summary>
    void OnDailyItemClicked(int index)
    {
        if (index == 0)
        {
            if (CheckHasOpen(EnumFunctionID.NorthStation))
            {
                if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.NorthStation))
                {
                    Action<bool> back = new Action<bool>((bool suc) =>
                    {
                        if (suc)
                        {
                            CMoneyActivitySys.Instance.OpenMoneyActivityMainWindow();
                        }
                    });
                    // The callback travels with the event, so it runs after this window has
                    // already been closed.
                    EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.NorthStation, back);
                    InitWindow(false);
                }
                else
                {
                    CMoneyActivitySys.Instance.OpenMoneyActivityMainWindow();
                }
            }
        }
        else if (index == 2)
        {
            if (CheckHasOpen(EnumFunctionID.Rescue))
            {
                if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.Rescue))
                {
                    Action<bool> back = new Action<bool>((bool suc) =>
                    {
                        if (suc)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_ui_window, true);
                        }
                    });
                    EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.Rescue, back);
                    InitWindow(false);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_ui_window, true);
                }
            }
        }
        else if (index == 3)
        {
            if (CheckHasOpen(EnumFunctionID.Fish))
            {
                if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.Fish))
                {
                    Action<bool> back = new Action<bool>((bool suc) =>
                    {
                        if (suc)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true);
                        }
                    });
                    EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.Fish, back);
                    InitWindow(false);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true);
                }
            }
        }
        else if (index == 4)
        {
            if (CheckHasOpen(EnumFunctionID.TeamFuben))
            {
                if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.TeamFuben))
                {
                    Action<bool> back = new Action<bool>((bool suc) =>
                    {
                        if (suc)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true);
                        }
                    });
                    EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.TeamFuben, back);
                    InitWindow(false);
                }
                else
                {
                    // Without a scene position, index 4 opens fuben_ui_window with state -1. This
                    // is a different window from the juxianzhuang_team_ui_window the callback
                    // opens.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, -1);
                }
            }

        }
        else if (index == 5)
        {
            if (CheckHasOpen(EnumFunctionID.ArenaSystem))
            {
                if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.ArenaSystem))
                {
                    Action<bool> back = new Action<bool>((bool suc) =>
                    {
                        if (suc)
                        {
                            GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
                        }
                    });
                    EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.ArenaSystem, back);
                    InitWindow(false);
                }
                else
                {
                    GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
                }
            }
        }
    }

    bool IsClickLimitItem(GameObject go)
    {
        // Limit items are matched by their own name rather than their parent's, for example
        // "limit3" gives index 3.
        string name = go.transform.name;
        if (name.Length > 5 && name.Substring(0, 5).Equals("limit"))
        {
            int index = int.Parse(name.Substring(5));
            OnLimitItemClicked(index);
            return true;
        }
        return false;
    }

    void OnLimitItemClicked(int index)
    {

    }

    void OnBtnGroupClicked()
    {
        // Switching tabs reruns the full detail setup, including the scroll view rebuild.
        InitWindowDetail();
    }

    void InitWindowDetail()
    {
        if (m_btnChooseIndex == 1)
        {
            SetActive(GetTrans("scrollDaily"), true);
            SetActive(GetTrans("scrollLimit"), false);
            RefreshScrollViewDaily();
        }
        else if (m_btnChooseIndex == 2)
        {
            SetActive(GetTrans("scrollDaily"), false);
            SetActive(GetTrans("scrollLimit"), true);
            RefreshScrollViewLimit();
        }
        // Keeps the button group's selected state in step with m_btnChooseIndex, including on
        // first open.
        m_buttonGroup.ClickButton(GetTrans("tab" + m_btnChooseIndex), false);
    }

    void RefreshScrollViewDaily()
    {
        // With six entries and five per row, 6 / 5 + 1 gives 2 rows. The second row shows one
        // cell, and RefreshScrollViewItemDaily hides the rest.
        int max = 6;
        List<CScrollGet> list = new List<CScrollGet>();

        list.Add(new CScrollGet(0, (max / DailyCount) + 1, RefreshScrollViewItemDaily));
        m_scrollViewDaily.GetScrollView(list);
        m_scrollViewDaily.ResetScrollView();
    }

    void RefreshScrollViewLimit()
    {
        // Zero rows, matching the empty m_limitMap.
        int max = 0;
        List<CScrollGet> list = new List<CScrollGet>();

        list.Add(new CScrollGet(0, max, RefreshScrollViewItemLimit));
        m_scrollViewLimit.GetScrollView(list);
        m_scrollViewLimit.ResetScrollView();
    }

    void RefreshScrollViewItemDaily(Transform trans, int transIndex)
    {
        // The row name carries the row index that IsClickDailyItem parses.
        trans.name = "daily" + transIndex;
        int start = transIndex * DailyCount;
        for (int i = 0; i < DailyCount; i++)
        {
            Transform go = GetTrans(trans, "item" + i);
            // For example, in row 1 start is 5: cell 0 maps to entry 5 and is shown, while cells 1
            // to 4 map to 6 to 9, which are at or past the map count of 6, and are hidden.
            if (start + i >= m_dailyMap.Count)
            {
                SetActive(go, false);
                continue;
            }
            SetActive(go, true);
            RefreshScrollViewItemDaily_(go, start + i);
        }

    }

    void RefreshScrollViewItemDaily_(Transform trans, int index)
    {
        Transform iconTrans = GetTrans(trans, "icon");
        Transform nameTrans = GetTrans(trans, "name_1");
        Transform numTrans = GetTrans(trans, "act_num");
        // If no function config exists for the entry, the cell keeps whatever the template or a
        // previous fill left in it.
        ResOpenNewFunctionAdvance func = OpenFunctionAdvanceSys.Instance.GetFunctionByID((int)m_dailyMap[index]);
        if (func == null)
        {
            return;
        }
        LoadIcon(iconTrans, func.SmallIcon);
        SetLabel(nameTrans, func.Function);
        string countText = "";
        // Each pair of values reads fight time over total time for one activity. Three activities
        // are passed into one formatted text.
        if (index == 0)
        {
            int equipfightTime = CMoneyActivitySys.Instance.getActivityFightTimeByType(ActivityType.Activity_Equip);
            CMoneyActivitySys.CMoneyActivityItem equipItem = CMoneyActivitySys.Instance.getActivityItem((int)ActivityType.Activity_Equip, 1);
            int expfightTime = CMoneyActivitySys.Instance.getActivityFightTimeByType(ActivityType.Activity_Exp);
            CMoneyActivitySys.CMoneyActivityItem expItem = CMoneyActivitySys.Instance.getActivityItem((int)ActivityType.Activity_Exp, 1);

            int goldfightTime = CMoneyActivitySys.Instance.getActivityFightTimeByType(ActivityType.Activity_Gold);;
            CMoneyActivitySys.CMoneyActivityItem goldItem = CMoneyActivitySys.Instance.getActivityItem((int)ActivityType.Activity_Gold, 1);

            countText = TextData.GetText(180010, equipfightTime + "/" + equipItem.m_totalTime, expfightTime + "/" + expItem.m_totalTime, goldfightTime + "/" + goldItem.m_totalTime);
        }
        else if (index == 2)
        {

            int beauty1FightTime = CMoneyActivitySys.Instance.getActivityFightTimeByType(ActivityType.Activity_ProectGirlOne);
            CMoneyActivitySys.CMoneyActivityItem beauty1Item = CMoneyActivitySys.Instance.getActivityItem((int)ActivityType.Activity_ProectGirlOne, 1);
            int beauty2FightTime = CMoneyActivitySys.Instance.getActivityFightTimeByType(ActivityType.Activity_ProectGirlTwo);
            CMoneyActivitySys.CMoneyActivityItem beauty2Item = CMoneyActivitySys.Instance.getActivityItem((int)ActivityType.Activity_ProectGirlTwo, 1);
            int beauty3FightTime = CMoneyActivitySys.Instance.getActivityFightTimeByType(ActivityType.Activity_ProectGirlThree);
            CMoneyActivitySys.CMoneyActivityItem beauty3Item = CMoneyActivitySys.Instance.getActivityItem((int)ActivityType.Activity_ProectGirlThree, 1);

            countText = TextData.GetText(180012, beauty1FightTime + "/" + beauty1Item.m_totalTime, beauty2FightTime + "/" + beauty2Item.m_totalTime, beauty3FightTime + "/" + beauty3Item.m_totalTime);

        }
        else if (index == 3)
        {
            SCFishDataRsp data = SceneManager.Instance.GetFishData();
            // The limit scales with VIP level. For example, fishtimes 2 gives (1 + 2) * 10 = 30.
            countText = TextData.GetText(180013, data.surplus_times + "/" + ((1 + VipSys.Instance.GetCurrentVip().fishtimes) * 10));
        }
        else if (index == 4)
        {
            // Remaining count is the configured total minus m_roomList.times. For example, a total
            // of 5 with 2 used shows "3/5".
            countText = TextData.GetText(180011, (ConstantsData.GetValue(250002) - CTeamFuBenSys.Instance.m_roomList.times) + "/" + ConstantsData.GetValue(250002));
        }
        else if (index == 5)
        {
            // The denominator is fixed at 5 rather than read from config.
            countText = TextData.GetText(180011, GameRoot.GetGameSystem<PVPSys>().GetPVPLeftTime() + "/5");
        }
        SetLabel(numTrans, countText);
        // The cell is grayed while the player's level is below the requirement. For example, a
        // requirement of 30 at level 25 grays it.
        SetGray(trans, func.ConditionLevel > CAccMgr.Instance.Level);
    }

    void RefreshScrollViewItemLimit(Transform trans, int index)
    {
        // The name lets IsClickLimitItem recover the index. m_limitMap must contain that index or
        // the lookup throws.
        trans.name = "limit" + index;
        Transform iconTrans = GetTrans(trans, "icon");
        Transform nameTrans = GetTrans(trans, "name_1");
        Transform labelTrans = GetTrans(trans, "act_label");
        ResOpenNewFunctionAdvance func = OpenFunctionAdvanceSys.Instance.GetFunctionByID((int)m_limitMap[index]);
        if (func == null)
        {
            return;
        }
        LoadIcon(iconTrans, func.SmallIcon);
        SetLabel(nameTrans, func.Function);
        // Clears any label text left over from the template.
        SetLabel(labelTrans, "");
        SetGray(trans, func.ConditionLevel > CAccMgr.Instance.Level);
    }
}
