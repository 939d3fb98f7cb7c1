/*
 * Shows the pause screen. Opening it sets up the camera, saves the current level state, switches
 * the level to Level_Pause and fills a reward panel from the drop manager's current drop list.
 * Gold and experience are added up into two labels, and the other drops are merged by id, sorted
 * by quality, shown in up to ten slots and centred. Continue closes the window, restores the saved
 * level state and raises GamePause and UI_Msg_LevelLimitTimePause with false. Exit, or a
 * UI_Msg_ExitGame event, hands off to CAttCheckSys; controller input is handled only while the
 * window is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandlePauseWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
     
        if (open)
        {
            InitWindowDetail();
        }        
    }

    GameState.ELevelStateType m_lastState = GameState.ELevelStateType.Level_MonsterStandBy;

    Vector2 m_infoScrollViewScale = new Vector2(72, 72);
    /// <summary>
    /// Holds the level state from before the pause so Continue can return to it; it stays
    /// Level_Normal until the window first opens.
    /// </summary>
    GameState.ELevelStateType m_oldLevelState = GameState.ELevelStateType.Level_Normal;
    private void InitWindowDetail()
    {
        SetLabel(GetTrans("describe"), "[f82b2b]" +TextData.GetText(EnumText.ET_Pause));
        // Read before the overwrite on the next line, since that call replaces the value Continue
        // needs to restore.
        m_oldLevelState =  GameState.GetLevelStateType();
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause);

       
        // Hidden first; SaveDropData shows it again unless the publish check below makes it return
        // early.
        SetActive(GetTrans("drop_root"), false);
        showDropData();
    }

    List<zenrelin.RateDropItem> m_levelDropitemList = new List<zenrelin.RateDropItem>();

    private void showDropData()
    {
        Dictionary<int, zenrelin.RateDropItem> rateDropItemList = GameRoot.GetGameSystem<DropItemsMgr>().getCurrentDropList();
        SaveDropData(rateDropItemList);
    }

    //保存所有掉落
    private void SaveDropData(Dictionary<int, zenrelin.RateDropItem> rateDropItemList)
    {
        // The totals and the list are fields that outlive each opening, so they are reset here to
        // avoid counting the last pause's drops twice.
        m_levelGainGold = 0;
        m_levelGainExp = 0;
        int item_index = 0;

        m_levelDropitemList.Clear();
        foreach (zenrelin.RateDropItem item in (rateDropItemList.Values))
        {
            // These two ids count toward the gold and experience labels and never take a drop
            // slot.
            if (item.id == 100000)
            {
                m_levelGainGold += item.num;
            }
            else if (item.id == 100040)
            {
                m_levelGainExp += item.num;
            }
            else if (isContain(item.id, ref item_index))
            {
                // Two dictionary values with the same id end up as one slot: the later count is
                // added to the first entry kept in the list.
                m_levelDropitemList[item_index].num += item.num;
            }
            else
            {
                m_levelDropitemList.Add(item);
            }
        }

        SetLabel(GetTrans(GetTrans("Exp"), "txt_exp_value"), "x" + m_levelGainExp);
        SetLabel(GetTrans(GetTrans("Gold"), "txt_gold_value"), "x" + m_levelGainGold);

        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();

        sortDropListByQuality();

        int show_num = 0;
        int max_show_num = 10;
        Transform trans = GetTrans("drop_root");
        // Returning here skips the slots and ItemsCenter, but the gold and experience labels are
        // already set.
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            SetActive(trans, false);
            return;
        }
        SetActive(trans, true);
        // For example, 13 merged drops give show_num 10, and the last three are never shown.
        show_num = (m_levelDropitemList.Count > max_show_num) ? max_show_num : m_levelDropitemList.Count;
        for (int k = 0; k < show_num; k++)
        {
            zenrelin.ResItem itemConfig = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(m_levelDropitemList[k].id);
            Transform itemTrans = GetTrans(trans, "drop" + (k + 1));
            SetActive(GetTrans(itemTrans, "icon_drop"), true);
            SetLabel(GetTrans(itemTrans, "txt_num"), m_levelDropitemList[k].num);
            // If the id has no item config, the slot still shows its count and an active icon, but
            // no sprite, quality frame or tooltip is set.
            if (itemConfig != null)
            {
                SetSprite(GetTrans(itemTrans, "icon_drop"), itemConfig.icon);
                SetItemQulity(GetTrans(itemTrans, "icon_bg"), itemConfig);
                InitToolShowItem(GetTrans(itemTrans, "icon_bg"), itemConfig);

                CheckGemIsCanShow(itemTrans,itemConfig,true,GetTrans(itemTrans, "icon_drop"));
            }
        }

        // Clears slots left over from an earlier opening that showed more items.
        for (int k = show_num; k < max_show_num; k++)
        {
            Transform itemTrans = GetTrans(trans, "drop" + (k + 1));
            SetActive(GetTrans(itemTrans, "icon_drop"), false);
            InitToolShowItem(GetTrans(itemTrans, "bg"), null, true);
        }

        ItemsCenter(show_num);

    }
    private void ItemsCenter(int showNum)
    {
        float itemWidth = 100;
        if (showNum > 0)
        {
            // For 3 items the width is 200 + 3 * 88 = 464, so Gold and Exp sit at x = -232 + 50 =
            // -182 and drop_root at -182 + 178 = -4; with no items the width of 100 puts Gold at x
            // = 0.
            itemWidth = 200 + showNum * 88;
        }

        Transform itemTrans = GetTrans("dropitems");
        Transform expTrans = GetTrans(itemTrans, "Exp");
        Transform goldTrans = GetTrans(itemTrans, "Gold");
        Transform dropTrans = GetTrans(itemTrans, "drop_root");

        goldTrans.localPosition = new Vector3(itemWidth / -2 + 50, goldTrans.localPosition.y,
                                            goldTrans.localPosition.z);
        expTrans.localPosition = new Vector3(goldTrans.localPosition.x, expTrans.localPosition.y,
            expTrans.localPosition.z);
        dropTrans.localPosition = new Vector3(goldTrans.localPosition.x + 178, dropTrans.localPosition.y,
               dropTrans.localPosition.z);
    }
    //判断是否已有相同的掉落
    private bool isContain(int item_id, ref int index)
    {
        // A linear scan that reports the first match; index is left unchanged when nothing
        // matches.
        for (int i = 0; i < m_levelDropitemList.Count; i++)
        {
            if (m_levelDropitemList[i].id == item_id)
            {
                index = i;
                return true;
            }
        }

        return false;
    }

    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    /// <summary>
    /// 根据品质排序
    /// </summary>
    private void sortDropListByQuality()
    {
        zenrelin.RateDropItem tmpItem;

        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();

        if (m_levelDropitemList.Count > 0)
        {
            for (int i = 0; i < m_levelDropitemList.Count - 1; i++)
            {
                for (int j = 0; j < m_levelDropitemList.Count - i - 1; j++)
                {
                    // Both configs are looked up again on every comparison, so n items cause about
                    // n * n lookups.
                    zenrelin.ResItem itemConfig1 = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(m_levelDropitemList[j + 1].id);
                    zenrelin.ResItem itemConfig2 = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(m_levelDropitemList[j].id);

                    // Bubble sort by descending quality, swapping only on strictly greater, so
                    // items of equal quality keep their drop order. An id with no entry in
                    // ResItemsList sorts below every item that has one.
                    if (itemConfig1 != null && (itemConfig2 == null || itemConfig1.quality > itemConfig2.quality))
                    {
                        tmpItem = m_levelDropitemList[j];
                        m_levelDropitemList[j] = m_levelDropitemList[j + 1];
                        m_levelDropitemList[j + 1] = tmpItem;
                    }

                }
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click that fails this check returns before the base handler runs.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        if (gb == null) return;
        string button_name = gb.name;
        if (button_name == "ExitButton")
        {
            ExitGame();
        }
        else if (button_name == "ContinueButton")
        {
            InitWindow(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow, false);
            GameState.SetLevelStateType(GameState.m_lastLevelStateType);
            // This call overrides the previous one, so the level ends in the state saved when the
            // window opened.
            GameState.SetLevelStateType(m_oldLevelState);

            // Both events are sent with false so that listeners resume the game and the level
            // timer.
            fty.AddEventNow(EEventType.GamePause, false);
            fty.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    int m_levelGainExp;
    int m_levelGainGold;

    public override void InitDic()
    {
        base.InitDic();
        // Closes the window before the exit so that the pause UI does not stay open.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ExitGame, (id, p1, p2) =>
        {
            InitWindow(false);
            ExitGame();
        });
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        EventSys.Instance.AddHander(EEventType.InputController, (id, p1, p2) =>
        {
            if (m_open)
            {
                // p1 is cast without a type check, so any other payload type throws; a null item
                // is ignored.
                InputControllerSys.OperateItem opItem = (InputControllerSys.OperateItem)p1;
                if (opItem != null)
                {
                    HandleInputController(opItem);
                }
            }
        });
    }

    void ExitGame()
    {
        CAttCheckSys.Instance.ExitGame();
    }

    GameObject m_saoDangResultItem;
    int showCustomResultIndex;
}
