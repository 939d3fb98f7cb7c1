/*
 * Shows the activities of the currently selected money-activity type as a horizontal scroll list
 * and lets the player pick one level. On open, a coroutine waits briefly. Then setCommonPara
 * copies the matching entries from CMoneyActivitySys into m_curActivityList, keyed by
 * type*1000+level, and feeds them to the scroll view, whose item template and cell size are built
 * once in CreateWindow. The scroll view calls itemShow for each slot, which renames the slot to
 * beauty_item plus its index. HandleWidgetClick matches that name, rejects items above the
 * player's level, stores the chosen level and opens the third window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class MoneyActivitySecWindow : WindowRoot
{
    private GameObject m_southNorthItem;
    private UIDraggableCamera m_draggableCamera;
    private int showItemIndex;
    private Vector2 m_infoScrollViewScale = new Vector2(229f, 365f);
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Holds activities of m_activityType only, keyed as m_activityType*1000 + level. It is rebuilt
    /// on every open by setCommonPara and read by itemShow, CheckCanClickItem and the click
    /// handler.
    /// </summary>
    private Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> m_curActivityList = new Dictionary<int, CMoneyActivitySys.CMoneyActivityItem>();
    private int m_activityType = 1;
    private int m_playerLevel = 1;
    /// <summary>
    /// Original icon colors for each item, indexed by the item's key index; colorBakIns marks which
    /// slots hold a saved color so SetIconGray can restore it later.
    /// </summary>
    private Color[] colorBaks = new Color[5];
    private bool[] colorBakIns = new bool[5];
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base open logic runs, and filling the details waits for
        // the coroutine started in InitWindowDetail.
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }
    protected override void ClearMemory()
    {
        base.ClearMemory();
        
        // The scroll view is created lazily in setCommonPara, so it may not exist if the window
        // never finished opening.
        if (m_scrollView != null)
        {
            m_scrollView.ClearAndDestoryFromMemory();
        }
        
        m_southNorthItem = null;
        // Releases the template instance that CreateWindow loaded under the same name.
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "beauty_item");
    }
    public override void CloseWindowDelayProcess()
    {
        SetActive(GetTrans("normal_root"), false);
        // Hides every item slot under the nested scroll_view_root so old cells are not visible
        // while the window closes.
        Transform sr = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        for (int i = 0; i < sr.childCount; i++)
        {
            Transform child = sr.GetChild(i);
            SetActive(child, false);
        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        
        base.CreateWindow();
        SetActive(GetTrans("level_img"), false);
        // The template is loaded once per window creation; the single construct uses 229x365 cells
        // and has itemShow fill each slot.
        m_southNorthItem = ResourceMgr.InitAsset(RessType.RT_UIItem, "beauty_item", RessStorgeType.RST_Never, null) as GameObject;
		CScrollConstruct cscTeam = new CScrollConstruct(m_southNorthItem, m_infoScrollViewScale, 1, itemShow);
        m_cscList.Clear();
        m_cscList.Add(cscTeam);
    }
    
    /// <summary>
    /// Grays a widget but saves its original color only the first time, so repeated gray calls
    /// never overwrite the saved color with the gray one. Ungraying without a saved color leaves
    /// the widget unchanged.
    /// </summary>
    private void SetIconGray(Transform trans,int index,bool isGray)
    {
        if (null == trans)
            return;
        UIWidget tw=trans.GetComponent<UIWidget>();
        if(null!=tw)
        {
            if (isGray)
            {
                if (!colorBakIns[index])
                {
                    colorBaks[index] = tw.color;
                    colorBakIns[index] = true;
                }
                tw.color = new Color(0.227451f, 0.184314f, 0.184314f, 1);
            }
            else
            {
                if (colorBakIns[index])
                {
                    tw.color = colorBaks[index];
                }
            }
        }
    }
    
    public void itemShow(Transform trans,int key_index,int index)
    {
        // Maps the slot to its activity key: with type 1, slot 0 gives 1001 and slot 2 gives 1003,
        // so keys must run contiguously from type*1000+1.
        int m_index=m_activityType*1000+key_index+1;
        // HandleWidgetClick relies on this name, matching it against beauty_item plus the index.
        trans.gameObject.name = "beauty_item" +  key_index;
        Transform level_img_tran = GetTrans(trans, "level_img");
		Transform bg_img_tran = GetTrans(trans, "bg1");
		
        if (null != level_img_tran)
        {
            
            // All level badges are hidden first because slots are reused, and then only the one
            // for this slot's level is shown.
            for (int i = 0; i < level_img_tran.childCount; i++)
            {
                SetActive(level_img_tran.GetChild(i), false);
            }
        }
        Transform level_tran = GetTrans(trans, "level" + (key_index + 1));
        SetActive(level_tran, true);
        Transform tran_lock = GetTrans(trans, "lock");
		SetActive(bg_img_tran, false);
		SetLabel(GetTrans(trans, "label_name"), "[d1ddec]"+m_curActivityList[m_index].m_name);
        // The item is locked while the player is below its level limit. For example, player level
        // 20 against a limit of 25 shows the lock with 25 put into text 400208 and grays the icon.
        if (m_playerLevel < m_curActivityList[m_index].m_levelLimit)
        {
            SetActive(tran_lock, true);
            SetLabel(GetTrans(tran_lock, "txt_info"), TextData.GetText(TextData.GetText(400208), new string[1] { m_curActivityList[m_index].m_levelLimit.ToString() }));
            SetIconGray(GetTrans(level_tran, "ico1"),key_index,true);
        }
        else
        {
            SetActive(tran_lock, false);
            SetIconGray(GetTrans(level_tran, "ico1"),key_index,false);
        }

        Activity curItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResActivityList>(m_curActivityList[m_index].m_ID) as Activity;
        Transform drop_tran1 = GetTrans(trans, "drop1");
        Transform drop_tran2 = GetTrans(trans, "drop2");
        Transform drop_tran3 = GetTrans(trans, "drop3");
        List<Transform> tranList = new List<Transform>() { drop_tran1, drop_tran2, drop_tran3 };
        // Drop slots are reset before filling because recycled cells may still show earlier
        // rewards.
        for (int i = 0; i < tranList.Count; i++)
        {
            SetActive(tranList[i], false);
        }
        // A single reward goes into the middle slot; otherwise rewards fill the slots from the
        // left in order.
        if (curItem.item.Count == 1)
        {
            SetActive(tranList[1], true);
            ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(curItem.item[0].id) as zenrelin.ResItem;
            SetSprite(GetTrans(tranList[1], "ico"), item.icon);
            SetItemQulity(GetTrans(tranList[1], "square_quality"), item);
            InitToolShowItem(tranList[1], item, false, m_scrollView);
        }
        else
        {
            for (int i = 0; i < curItem.item.Count; i++)
            {
                SetActive(tranList[i], true);
                ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(curItem.item[i].id) as zenrelin.ResItem;
                SetSprite(GetTrans(tranList[i], "ico"), item.icon);
                SetItemQulity(GetTrans(tranList[i], "square_quality"), item);
                InitToolShowItem(tranList[i], item, false, m_scrollView);
            }
        }
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        string name = gb.name;
        if (name == "btn_close" || name == "bg_btn")
        {
            InitWindow(false);
            return;
		}
        // Item names come from itemShow, so the index i here equals the slot's key index.
        for (int i = 0; i < m_curActivityList.Count; i++)
        {
            string item_name = "beauty_item" + i;
            if (name == item_name)
            {
                // A locked item ends the search without opening anything.
                if (!CheckCanClickItem(i))
                {
                    break;
                }
                // Levels are stored 1-based, matching the +1 offset in the key formula used by
                // itemShow.
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityLevel(i+1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_third_ui_window, true);
                return;
            }
        }
        
    }
    #region DelayShowWindow
    private void InitWindowDetail()
    {
        StartCoroutine("DelayShowWindow");
    }
    IEnumerator DelayShowWindow()
    {
        SetActive(GetTrans("normal_root"), true);
        // Waits about one frame so the root is active before the labels and the scroll view are
        // filled.
        yield return new WaitForSeconds(Time.deltaTime);
        setCommonPara();
        TriggerNewPlayerGuideUIWindow();
    }



    #endregion

    private void setCommonPara()
    {
        CAccMgr m_accMgr = GameRoot.GetGameSystem<CAccMgr>();
        m_playerLevel = m_accMgr.Level;
        // Cleared first because the dictionary persists across opens and Add throws on a duplicate
        // key.
        m_curActivityList.Clear();
        Dictionary<int, CMoneyActivitySys.CMoneyActivityItem> ml = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityList();
        m_activityType = (int)GameRoot.GetGameSystem<CMoneyActivitySys>().getSelectActivityType();
		foreach (var k in ml)
        {
			if (k.Value.m_type == m_activityType)
            {
                m_curActivityList.Add(k.Key, k.Value);
			}
        }

        // Key of the first level. Its name minus the last three characters becomes the title, and
        // its total time appears in the remaining-time label; for example, a 7-character name
        // keeps its first 4 characters.
        int m_index = m_activityType * 1000 + 1;
        string actTitle = m_curActivityList[m_index].m_name.Substring(0, m_curActivityList[m_index].m_name.Length - 3);
        SetLabel(GetTrans(GetTrans("bg_title"), "label_title"), actTitle);

        // Created only once and reused on later opens; ClearMemory tears it down.
        if (null == m_scrollView)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Horizontal, null, false);
        }

        List<CScrollGet> csgList = new List<CScrollGet>();
        csgList.Clear();
        showItemIndex = 0;
        // One batch covers all filtered activities, and each slot index is passed to itemShow as
        // its key index.
        csgList.Add(new CScrollGet(0, m_curActivityList.Count, (Transform scrollViewTrans, int transIndex) =>
        {
            itemShow(scrollViewTrans, transIndex, 0);
		}));

        m_scrollView.InitScrollViewInBatch(csgList, 3, true);
        SetLabel(GetTrans("txt_remain_time"), string.Concat(TextData.GetText(400221), "[48b4f2]" , GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityFightTime(), "/" ,m_curActivityList[m_index].m_totalTime));
    }
    protected void OnDestroy()
    {
        base.OnDestroy();
    }
    #region other operate
    private bool CheckCanClickItem(int index)
    {
        // Uses the same key formula as itemShow and returns true once the player's level reaches
        // the limit.
        int m_index = m_activityType * 1000 + index + 1;
        if (m_playerLevel < m_curActivityList[m_index].m_levelLimit)
        {
            return false;
        }
		return true;
    }


    #endregion
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_scrollView != null)
        {
            m_scrollView.SetCanDrag(canDrag);
        }
    }
}
