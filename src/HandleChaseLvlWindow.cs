using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows three chase-level rows, each bound to a ChaseLvlSys type 1 to 3, and keeps a per-second
/// countdown running on any row whose cooldown is active. Rows are rebuilt when the window opens
/// and whenever the refresh-chase-level event fires.
/// </summary>
public class HandleChaseLvlWindow : WindowRoot
{
    /// <summary>
    /// Maps each row's root transform to its cached child lookups. It is filled once per
    /// CreateWindow, and SetupItem silently skips any root missing from it.
    /// </summary>
    private Dictionary<Transform, ItemCachedTrans> m_itemCachedMap = new Dictionary<Transform, ItemCachedTrans>();
    /// <summary>
    /// Holds the rows whose cooldown countdown is running, with the data they were refreshed from.
    /// UpdatePerSecond walks this set, RefreshBtn adds and removes entries, and both closing and
    /// rebuilding clear it.
    /// </summary>
    private Dictionary<ItemCachedTrans, ChaseLvlSys.ChaseLvlData> m_needUpdateBtns = new Dictionary<ItemCachedTrans, ChaseLvlSys.ChaseLvlData>();

    private class ItemCachedTrans
    {
        public Transform iconTrans;
        public Transform leftNumTrans;
        public Transform getExpTextTrans;
        public Transform btnTrans;
        public Transform typeLabel;
        public Transform cdTrans;
        public Transform consumeTrans;
        public UILabel cdLabel;
        /// <summary>
        /// Fallback tint, replaced by the cd label's own effectColor when that label exists, so the
        /// original look can be restored after graying.
        /// </summary>
        public Color labelEffectColor = new Color(0.4117647f, 0.105882354f, 0.02745098f);
    }

    private Transform m_moneyChaseRoot = null;
    private Transform m_diamondChaseRoot = null;
    private Transform m_plusDiamondChaseRoot = null;
    private Transform m_tips = null;

    override public void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, false, false, false);
        base.InitWindow(open, state);

        if (open == true)
        {
            this.InitWindowDetail();
        }
        else
        {
            // Emptying the set on close stops UpdatePerSecond from touching rows while the window
            // is hidden.
            m_needUpdateBtns.Clear();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_moneyChaseRoot = GetTrans("find1");
        CacheItemTrans(m_moneyChaseRoot);

        m_diamondChaseRoot = GetTrans("find2");
        CacheItemTrans(m_diamondChaseRoot);

        m_plusDiamondChaseRoot = GetTrans("find3");
        CacheItemTrans(m_plusDiamondChaseRoot);

        m_tips = GetTrans("tips_label");

        // Any refresh event rebuilds all rows. If chasing is no longer allowed, InitWindowDetail
        // closes the window instead.
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_OnRefreshChaseLvl, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
            InitWindowDetail();
        });
    }

    private void CacheItemTrans(Transform itemTrans)
    {
        ItemCachedTrans cached = new ItemCachedTrans();
        cached.iconTrans = GetTrans(itemTrans, "ico");
        cached.leftNumTrans = GetTrans(itemTrans, "time");
        cached.getExpTextTrans = GetTrans(itemTrans, "label2");
        cached.btnTrans = GetTrans(itemTrans, "btn");
        // The cooldown label is searched under the button, not under the row root, so a row
        // without "btn" also has no cdTrans or cdLabel.
        cached.cdTrans = GetTrans(cached.btnTrans, "cd");
        cached.consumeTrans = GetTrans(itemTrans, "consume");
        cached.typeLabel = GetTrans(itemTrans, "label");
        if (cached.cdTrans != null)
        {
            cached.cdLabel = cached.cdTrans.GetComponent<UILabel>();
        }
        if (cached.cdLabel != null)
        {
            cached.labelEffectColor = cached.cdLabel.effectColor;
        }

        // Caching the same root twice replaces the earlier entry rather than throwing.
        if (m_itemCachedMap.ContainsKey(itemTrans) == true)
        {
            m_itemCachedMap[itemTrans] = cached;
        }
        else
        {
            m_itemCachedMap.Add(itemTrans, cached);
        }
    }

    public void InitWindowDetail()
    {
        // When ChaseLvlSys reports that chasing is unavailable, the window closes itself instead
        // of showing stale rows.
        if (ChaseLvlSys.Instance.CanChaseLvl() == false)
        {
            InitWindow(false);
            return;
        }

        // Clearing first means every row with an active cooldown re-enters the "not yet tracked"
        // branch of RefreshBtn, so its button is grayed again after SetupItem has un-grayed it.
        m_needUpdateBtns.Clear();
        // These type numbers must match the digit after "find" in the root names, because
        // OnChaseLvlBtnClick parses the type back from that suffix.
        SetupItem(m_moneyChaseRoot, 1);
        SetupItem(m_diamondChaseRoot, 2);
        SetupItem(m_plusDiamondChaseRoot, 3);

        SetLabel(m_tips, TextData.GetText(2000213, new string[] { ChaseLvlSys.Instance.GetFallOutLevel().ToString() }));
    }

    private void SetupItem(Transform trans, int type)
    {
        if (trans == null)
        {
            return;
        }
        ItemCachedTrans cachedTrans = null;
        if (m_itemCachedMap.TryGetValue(trans, out cachedTrans) == false)
        {
            return;
        }
        ChaseLvlSys.ChaseLvlData lvlData = ChaseLvlSys.Instance.GetChaseLvlData(type);
        if (lvlData == null)
        {
            return;
        }

        // Only the colour tag around the remaining count differs: a positive count gets one tag,
        // while zero or a negative count gets the other.
        if (lvlData.leftTime > 0)
        {
            this.SetLabel(cachedTrans.leftNumTrans, TextData.GetText(2000111, new string[] { TortaDorString.LinkString(new object[] { "[4be432]", lvlData.leftTime, "[ffffff]" }) }));
        }
        else
        {
            this.SetLabel(cachedTrans.leftNumTrans, TextData.GetText(2000111, new string[] { TortaDorString.LinkString(new object[] { "[f82b2b]", lvlData.leftTime, "[ffffff]" }) }));
        }

        SetLabel(cachedTrans.getExpTextTrans, TextData.GetText(2000214, new string[] { lvlData.findExp.ToString() }));
        // Only the first cost entry is read. With no costs, or a first cost of zero, the consume
        // widget is hidden and the free-type text is shown.
        if (lvlData.res.cost.Count > 0 && lvlData.res.cost[0].num > 0)
        {
            SetActive(cachedTrans.consumeTrans, true);
            SetLabel(cachedTrans.consumeTrans, lvlData.res.cost[0].num);

            zenrelin.ResItem resItem = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(lvlData.res.cost[0].id) as zenrelin.ResItem;
            if (resItem != null)
            {
                SetSprite(GetTrans(cachedTrans.consumeTrans, "ico"), resItem.icon1);
            }

            // The type label text depends on which item id the first cost uses.
            if (lvlData.res.cost[0].id == 100000)
            {
                this.SetLabel(cachedTrans.typeLabel, TextData.GetText(2000219));
            }
            else
            {
                this.SetLabel(cachedTrans.typeLabel, TextData.GetText(2000217));
            }
        }
        else
        {
            SetActive(cachedTrans.consumeTrans, false);
            this.SetLabel(cachedTrans.typeLabel, TextData.GetText(2000218));
        }

        // Resetting the button to un-grayed with its original effect colour clears any state left
        // over from a previous refresh before RefreshBtn decides the current one.
        SetGray(cachedTrans.btnTrans, false, true);
        if (cachedTrans.cdLabel != null)
        {
            cachedTrans.cdLabel.effectColor = cachedTrans.labelEffectColor;
        }

        this.RefreshBtn(cachedTrans, lvlData);
    }

    private void RefreshBtn(ItemCachedTrans cachedTrans, ChaseLvlSys.ChaseLvlData data)
    {
        // data.cd is an absolute time on the realtimeSinceStartup clock. For example, with cd
        // 125.3 and the clock at 100.0, the difference of 25.3 rounds up to 26 seconds shown.
        int lastCDSec = Mathf.CeilToInt(data.cd - Time.realtimeSinceStartup);
        if (lastCDSec > 0 && data.leftTime > 0)
        {
            // The button is grayed only when the row first enters the tracked set. Later ticks
            // only rewrite the countdown text.
            if (m_needUpdateBtns.ContainsKey(cachedTrans) == false)
            {
                SetGray(cachedTrans.btnTrans, true, true);
                if (cachedTrans.cdLabel != null)
                {
                    SetGray(cachedTrans.cdLabel, false);
                    cachedTrans.cdLabel.effectColor = new Color(0f, 0f, 0f);
                }
                m_needUpdateBtns.Add(cachedTrans, data);
            }
            SetLabel(cachedTrans.cdTrans, TortaDorString.LinkString(new object[] { "[4be432]", TextData.GetText(2000112, new string[] { TortaDorTools.GetTimeStrMinSec(lastCDSec) }) }));
        }
        else
        {
            SetLabel(cachedTrans.cdTrans, TextData.GetText(2000120));
            // A row with no remaining count stays grayed whether or not its cooldown has ended.
            if (data.leftTime <= 0)
            {
                SetGray(cachedTrans.btnTrans, true, true);
                if (cachedTrans.cdLabel != null)
                {
                    cachedTrans.cdLabel.effectColor = new Color(0.09411765f, 0.09411765f, 0.09411765f);
                }
            }
            else if (m_needUpdateBtns.ContainsKey(cachedTrans) == true)
            {
                SetGray(cachedTrans.btnTrans, false, true);
                if (cachedTrans.cdLabel != null)
                {
                    cachedTrans.cdLabel.effectColor = cachedTrans.labelEffectColor;
                }
                m_needUpdateBtns.Remove(cachedTrans);
            }
        }
    }

    override protected void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        // CheckBtnCanClick can reject the click before base handling runs.
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        switch (gb.name)
        {
            case "btn":
                {
                    OnChaseLvlBtnClick(gb);
                }
                break;
            case "btn_close":
            case "bg_blk":
                {
                    InitWindow(false);
                }
                break;
            default:
                {
                }
                break;
        }
    }

    private void OnChaseLvlBtnClick(GameObject gb)
    {
        int type = -1;
        string parentName = gb.transform.parent != null ? gb.transform.parent.name : "";
        // The button's parent must be named "find" followed by at least one character. For
        // example, "find2" yields type 2, while a bare "find" fails the length check.
        if (parentName.Length < 5 || string.Equals(parentName.Substring(0, 4), "find") == false)
        {
            return;
        }

        if (int.TryParse(parentName.Substring(4), out type) == true)
        {
            ChaseLvlSys.ChaseLvlData data = ChaseLvlSys.Instance.GetChaseLvlData(type);
            if (data == null || data.res == null || data.res.cost.Count <= 0)
            {
                return;
            }
            // Only the first cost entry is checked against the pack. A shortfall is routed to
            // HandleNotEnough and no request is sent.
            if (PackSys.CreateInstance().GetItemByID(data.res.cost[0].id).num < data.res.cost[0].num)
            {
                this.HandleNotEnough(data.res.cost[0].id);
                return;
            }

            // The level-up popup flag is raised before the request and cleared in the callback
            // whether or not it succeeded.
            CAccMgr.Instance.m_delayPopLvlUpWindow = true;
            ChaseLvlSys.Instance.SendChaseLevelReq(type, delegate(bool suc) 
            {
                CAccMgr.Instance.m_delayPopLvlUpWindow = false;
                if (suc == true)
                {
                    List<RewardItem> rewardList = new List<RewardItem>();
                    // The reward shown uses findExp from the data fetched at click time, converted
                    // to int.
                    rewardList.Add(new RewardItem(100040, System.Convert.ToInt32(data.findExp), 0));
                    UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardList));
                    HandleTaskResultWindow.m_isTaskOpen = true;
                    HandleTaskResultWindow.m_okCallBack = delegate(System.Object p1, System.Object p2)
                    {
                        EventSys.Instance.AddEvent(EEventType.Dradera_Msg_ShowTaskFx, false);
                    };
                    // The popup manager is unlocked before the result window is queued.
                    PopupWindowManager.getinstance().Unlock();

                    PopupItem item = new PopupItem();
                    item.m_WindowEnum = TortaDorWindowEnum.wancheng_ui_window;
                    item.p2 = 0;
                    PopupWindowManager.getinstance().PushWindow(item);
                }
            });
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_needUpdateBtns.Count > 0)
        {
            // The keys are copied first because RefreshBtn may remove entries. Removing from the
            // dictionary while enumerating its Keys directly would throw
            // InvalidOperationException.
            List<ItemCachedTrans> itemCachedList = new List<ItemCachedTrans>(m_needUpdateBtns.Keys);
            for (int i = 0, imax = itemCachedList.Count; i < imax; i++)
            {
                RefreshBtn(itemCachedList[i], m_needUpdateBtns[itemCachedList[i]]);
            }
        }
    }
}
