/*
 * Lists every level of the selected money-activity type as a horizontal row of beauty_item cards.
 * CreateWindow loads the card template once and wraps it in the scroll construct. Each open waits
 * a fraction of a frame and then runs setCommonPara. That method reads the player level and copies
 * the activities of the selected type into m_curActivityList, keyed as 1000 × type + level. It
 * also sets the title and fight count and feeds the scroll view, which calls itemShow once per
 * card. Clicking an unlocked card stores its 1-based level in CMoneyActivitySys and opens the
 * third window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProtectGirlActivitySecWindow : WindowRoot
{
    /// <summary>
    /// 剩余副本次数
    /// </summary>
    public static int m_TimesCanLeft = 0;

    GameObject m_beautyItem;

    UIDraggableCamera m_draggableCamera;    // UI摄像机拖动组件
    int showItemIndex = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }

    }

    /// <summary>
    /// Passed with the card template to CScrollConstruct when the window is created.
    /// </summary>
    Vector2 m_infoScrollViewScale = new Vector2(229f, 365f);
    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    TortaDorScollView m_scrollView = null;

    /// <summary>
    /// Lookups assume keys of the form 1000 × type + 1-based level; with type 2 the first card
    /// reads key 2001, and a missing key throws.
    /// </summary>
    Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> m_curActivityList = new Dictionary<int, CMoneyActivitySys.CMoneyActivityItem>();
    
    /// <summary>
    /// Stays 1 until setCommonPara reads the selected type.
    /// </summary>
    int m_activityType = 1;

    int m_playerLevel = 1;
    
    protected override void ClearMemory()
    {
        base.ClearMemory();
        // Releases the scroll view and the template instance loaded in CreateWindow.
        if (m_scrollView != null)
            m_scrollView.ClearAndDestoryFromMemory();
        m_beautyItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "beauty_item");
    }

    public override void CloseWindowDelayProcess()
    {
        SetActive(GetTrans("normal_root"), false);
        
        // The inner scroll_view_root is found inside the outer one; its children are the spawned
        // cards.
        Transform side_btn_root = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        for (int i = 0; i < side_btn_root.childCount; i++)
        {
            Transform child = side_btn_root.GetChild(i);

            SetActive(child, false);
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    // 窗口创建函数，窗口第一次打开时调用
    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetActive(GetTrans("level_img"), false);

        m_beautyItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "beauty_item", RessStorgeType.RST_Never);

        CScrollConstruct scrollCon = new CScrollConstruct(m_beautyItem, m_infoScrollViewScale, 1, itemShow);

        m_cscList.Clear();
        m_cscList.Add(scrollCon);
    }

    /// <summary>
    /// Backups are indexed by the card's key_index, so at most five cards can be grayed and
    /// restored.
    /// </summary>
    Color[] colorBaks = new Color[5];
    bool[] colorBakIns = new bool[5];
    private void SetIconGray(Transform trans, int index,bool isGray)
    {
        if (null == trans)
            return;

        UIWidget uw = trans.GetComponent<UIWidget>();

        if (null != uw)
        {
            if (isGray)
            {
                // Saved only on the first graying, so repeated calls never overwrite the real
                // color with the gray.
                if (!colorBakIns[index])
                {
                    colorBaks[index] = uw.color;
                    colorBakIns[index] = true;
                }

                uw.color = new Color(0.22745098f, 0.18431373f, 0.18431373f);
            }
            else
            {
                // Without a backup the widget keeps its current color.
                if (colorBakIns[index])
                {
                    uw.color = colorBaks[index];
                }
            }
        }
    }

    public void itemShow(Transform trans, int key_index, int index)
    {

        // For example, type 3 and key_index 0 give 3001, the first level of that type.
        int theActivityIndex = 1000 * m_activityType + key_index + 1;//取出对应key值面板

        // The name carries the index that HandleWidgetClick parses back out of "beauty_item" + i.
        trans.gameObject.name = "beauty_item" + key_index;

        //关卡图片
        Transform levelIconTrans = GetTrans(trans, "level_img");
        Transform item_root = GetTrans(trans, "bg1");

        if (null != levelIconTrans)
        {
            // Every level image is hidden first, then only "level" + (key_index + 1) is shown.
            for (int i = 0; i < levelIconTrans.childCount; i++)
            {
                SetActive(levelIconTrans.GetChild(i), false);
            }
        }

        string itemName = m_curActivityList[theActivityIndex].m_name;
        Transform name_img = GetTrans(trans, "level" + (key_index + 1));
        SetActive(name_img, true);

        Transform lock_trans = GetTrans(trans, "lock");

        SetLabel(GetTrans(trans, "label_name"), "[d1ddec]" + itemName + "[48b4f2]");
        
        SetActive(item_root, false);
        // A card is locked while the player's level is below the level's limit; locked cards are
        // grayed.
        if (m_playerLevel < m_curActivityList[theActivityIndex].m_levelLimit)
        {
            SetActive(lock_trans, true);

			// Depending on the version, the limit is inserted into a format text or prefixed to a
			// suffix text.
			if (Version.Instance.IsLvNumberFormat()) {
				SetLabel (GetTrans (lock_trans, "txt_info"), TextData.GetText(TextData.GetText(5000017),new string[]{m_curActivityList[theActivityIndex].m_levelLimit.ToString()}));
			} else {
				SetLabel (GetTrans (lock_trans, "txt_info"), m_curActivityList [theActivityIndex].m_levelLimit + TextData.GetText (400208));
			}

            SetIconGray(GetTrans(name_img, "ico1"), key_index,true);
        }
        else
        {
            SetActive(lock_trans, false);
            SetIconGray(GetTrans(name_img, "ico1"), key_index, false);
        }

        zenrelin.Activity resActivity = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResActivityList>(m_curActivityList[theActivityIndex].m_ID) as zenrelin.Activity;
        
        Transform item_0 = GetTrans(trans, "drop1");
        Transform item_1 = GetTrans(trans, "drop2");
        Transform item_2 = GetTrans(trans, "drop3");
        List<Transform> items = new List<Transform>();
        items.Add(item_0);
        items.Add(item_1);
        items.Add(item_2);

        for (int itemIdx = 0; itemIdx < items.Count; itemIdx++)
        {
            SetActive(items[itemIdx], false);
        }

        // A single reward goes in the middle slot, drop2; otherwise slots fill from drop1 upward.
        if (resActivity.item.Count == 1)
        {
            SetActive(items[1], true);
            zenrelin.ResItem itemInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(resActivity.item[0].id) as zenrelin.ResItem;
            SetSprite(GetTrans(items[1], "ico"), itemInfo.icon);
            SetItemQulity(GetTrans(items[1], "square_quality"), itemInfo);
            InitToolShowItem(items[1], itemInfo, false, m_scrollView);
        }
        else
        {
            for (int itemIdx = 0; itemIdx < items.Count; itemIdx++)
            {
                // Filling stops at the first slot past the reward count; only the first three
                // rewards can ever appear.
                if (resActivity.item.Count < itemIdx + 1)
                {
                    SetActive(items[itemIdx], false);
                    break;
                }

                SetActive(items[itemIdx], true);

                zenrelin.ResItem itemInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(resActivity.item[itemIdx].id) as zenrelin.ResItem;
                SetSprite(GetTrans(items[itemIdx], "ico"), itemInfo.icon);
                SetItemQulity(GetTrans(items[itemIdx], "square_quality"), itemInfo);
                InitToolShowItem(items[itemIdx], itemInfo, false, m_scrollView);
            }
        }
    }

    // 按钮点击处理事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Rejected clicks return before the base handler runs.
        if (!CheckBtnCanClick(gb, false))
            return;

        base.HandleWidgetClick(gb);

        string btnName = gb.name;
        // 关闭按钮事件处理
        if (btnName == "bg_btn" ||
            btnName == "btn_close")
        {
            InitWindow(false);
        }

        // Matching by index assumes the keys for this type are consecutive from level 1.
        for (int i = 0; i < m_curActivityList.Count; i++)
        {
            if (btnName == ("beauty_item" + i))
            {
                // A click on a locked card does nothing.
                if (!CheckCanClickItem(i))
                    break;

                // Stored 1-based, matching the level part of the activity key.
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityLevel(i + 1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_third_ui_window, true);
                return;
            }
        }
    }

    private bool CheckCanClickItem(int index)
    {
        int activityItemID = 1000 * m_activityType + index + 1;//取出对应key值面板

        if (m_playerLevel < m_curActivityList[activityItemID].m_levelLimit)
        {
            return false;
        }

        return true;
    }
    
    void InitWindowDetail()
    {
        StartCoroutine("DelayShowWindow");
    }

    IEnumerator DelayShowWindow()
    {
        // Waits a quarter of the last frame's duration before showing content.
        yield return new WaitForSeconds(Time.deltaTime / 4);

        SetActive(GetTrans("normal_root"), true);

        setCommonPara();
        // The new-player guide is triggered 0.1 s later through the timer system.
        TimerSys.Instance.AddTimerEventByLeftTime(() => 
        { 
            TriggerNewPlayerGuideUIWindow();
            return;
        }, 0.1f);
    }


    private void setCommonPara()
    {
        var accInfo = GameRoot.GetGameSystem<CAccMgr>();
        m_playerLevel = accInfo.Level;

        // Cleared before refilling so cards from a previously selected type do not remain.
        m_curActivityList.Clear();

        m_activityType = (int)GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();

        foreach (var item in GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityList())
        {
            if (item.Value.m_type == m_activityType)
            {
                m_curActivityList.Add(item.Key, item.Value);
            }
        }

        //设置标题文本
        int activityItemID = 1000 * m_activityType + 1;
        // The title is the first level's name with its last three characters removed; a name
        // shorter than three characters throws.
        string titleName = m_curActivityList[activityItemID].m_name.Substring(0, m_curActivityList[activityItemID].m_name.Length - 3);

        SetLabel(GetTrans(GetTrans("bg_title"), "label_title"), titleName);

        var globalRes = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(80003) as zenrelin.Constant;
        // Shown as current fight count / total, e.g. "2/5".
        string content = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime() + "/" + m_curActivityList[activityItemID].m_totalTime;
        SetLabel(GetTrans("txt_remain_time"), "[d1ddec]" + TextData.GetText(400243) + "[48b4f2]" + content);

        // Built only once and reused on later opens.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Horizontal, null, false);
        }

        List<CScrollGet> cgl = new List<CScrollGet>();
        cgl.Clear();

        this.showItemIndex = 0;
        // One batch covers indices 0 to Count, each passed to itemShow as key_index.
        cgl.Add(new CScrollGet(0, m_curActivityList.Count, delegate(Transform scrollViewTrans, int transIndex)
        {
            itemShow(scrollViewTrans, transIndex, 0);
        }));
        m_scrollView.InitScrollViewInBatch(cgl, 3);
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
    }
}
