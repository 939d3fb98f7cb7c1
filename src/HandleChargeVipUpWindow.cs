/*
 * Shows the result of a VIP level change, with the old level beside the new one, and a horizontal
 * row of price bags the player can open. RefreshData turns the levels in the VipSys HashPriceBag
 * into PriceBagItem entries, keeping only those whose award entry's VIP-level and player-level
 * requirements are met. RefreshScrollView draws one cell per entry and fits the draggable camera
 * to the number of entries. Clicking a cell opens the price bag window with a callback that
 * rebuilds the list, sorts it again and redraws. Regaining focus after a finished opening also
 * redraws the row.
 */
using System;
using UnityEngine;
using tortador;
using System.Collections.Generic;
using zenrelin;

public class HandleChargeVipUpWindow : WindowRoot
{
	/// <summary>
	/// Cell width for the scroll view; RefreshScrollView also uses its x value to centre short
	/// rows.
	/// </summary>
	private Vector2 m_scrollVec = new Vector2(107, 0);
    private static DiamondInfo m_product;

    /// <summary>
    /// Pairs a VIP level with the award entry of that level's bag.
    /// </summary>
    public class PriceBagItem
    {
        public int vip;
        public AwardItem awardItem;
        public PriceBagItem(int tVip, AwardItem tAw)
        {
            vip = tVip;
            awardItem = tAw;
        }
    }

    /// <summary>
    /// Holds at most one entry per VIP level, in the order the cells are drawn.
    /// </summary>
    private List<PriceBagItem> m_priceBagList = new List<PriceBagItem>();
    private GameObject m_prefabPB;
    public TortaDorScollView m_scrollViewPB;
    private List<Transform> m_PBTransList;
    /// <summary>
    /// Stays false while InitWindow is building data, so OnFucus does not redraw a half-built list.
    /// </summary>
    private bool m_finishInit = false;
    private UIDraggableCamera m_draggableCamera;

    public static void InitWithProductId(int id)
    {
        m_product = CIAPSys.GetDiamondInfoByID(id);
    }


    public override void InitWindow(bool open = true, int state = 0)
    {
		InitCamera(open,true);
        base.InitWindow(open, state);
        if (open)
        {
            m_finishInit = false;
            InitDataDetail();
            InitWindowDetail();
            m_finishInit = true;
            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.vipcharge_third_ui_window);
        }
        else
        {
            m_product = null;
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.vipcharge_third_ui_window);
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scrollViewPB != null)
        {
            m_scrollViewPB.ClearAndDestoryFromMemory();
        }
        m_prefabPB = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem,"priceBag_item");
    }

    private void InitDataDetail()
    {
        // The list is cleared only when the window opens; the price bag callback calls RefreshData
        // on the existing list.
        m_priceBagList.Clear();
        RefreshData();
    }

    private void RefreshData()
    {
        // Sorting HashPriceBag in place makes new entries append in ascending VIP order.
        VipSys.Instance.HashPriceBag.Sort();
        for (int i = 0; i < VipSys.Instance.HashPriceBag.Count; i++)
        {
            int vip = VipSys.Instance.HashPriceBag[i];
            int awardItemId = VipSys.Instance.GetVipByLv(vip).vipgift;
            // VIP level 0 uses VipSys.FFPriceBagId instead of that level's vipgift.
            if (vip == 0)
            {
                awardItemId = VipSys.Instance.FFPriceBagId;
            }
            AwardItem aI = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(awardItemId);
            if (VipSys.Instance.GetVipLv() >= aI.openviplevel && CAccMgr.Instance.Level >= aI.openlevel)
            {
                bool exists = false;
                // Entries already listed are skipped. So after a refresh, levels that have left
                // HashPriceBag keep their entry and are drawn as done.
                for (int j = 0; j < m_priceBagList.Count; j++)
                {
                    if (m_priceBagList[j].vip == vip)
                    {
                        exists = true;
                    }
                }
                if (!exists)
                {
                    if (aI != null)
                    {
                        m_priceBagList.Add(new PriceBagItem(vip,aI));
                    }
                }
            }
        }
    }

    private void InitWindowDetail()
    {
        Transform t_prebefore = GetTrans("before");
        Transform t_preafter = GetTrans("after");
        // 'before' shows the VIP level stored in DiamondChargeWindow.m_oldVip; 'after' shows the
        // current level.
        SetLabel(GetTrans(t_prebefore, "label2"), DiamondChargeWindow.m_oldVip);
        SetLabel(GetTrans(t_preafter, "label2"), VipSys.Instance.GetVipLv());

        SetLabel(GetTrans("title"), TextData.GetText(7205));
        Transform t_row1 = GetTrans("row1");
        SetLabel(GetTrans(t_row1, "title"), TextData.GetText(7206));

        SetLabel(GetTrans("title2"), TextData.GetText(7207));
        RefreshScrollView();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Loaded only once; ClearMemory sets it back to null so it loads again on the next
        // creation.
        if (null == m_prefabPB)
        {
            m_prefabPB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "priceBag_item",RessStorgeType.RST_Never);
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        if (m_finishInit)
        {
            RefreshScrollView();
        }
    }

    /// <summary>
    /// Passes the drag flag on to the price bag scroll view once it exists.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_scrollViewPB != null)
        {
            m_scrollViewPB.SetCanDrag(canDrag);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        if (gb == null) return;
        string cmdString = gb.transform.name;
        // -1 means no bag was clicked; 'btn_OpenGift' maps to the first entry.
        int priceBagIndex = -1;
        switch (cmdString)
        {
            case "btn_OpenGift":
                priceBagIndex = 0;
                break;
            case "btn_close":
            case "btn_confirm":
                InitWindow(false);
                break;
            case "btn_vipDetail":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true);
                InitWindow(false);
                break;
        }
        if (gb == null)
        {
            return;
        }
        //scrollview 事件处理
        if (gb.transform.parent.name == "priceBagScrollRoot")
        {
            int length = m_prefabPB.name.Length;
            priceBagIndex = int.Parse(cmdString.Substring(length,gb.transform.name.Length - length)) - 1;
        }

        if (priceBagIndex >= 0)
        {
            //礼包数据
            ResItem priceBagItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_priceBagList[priceBagIndex].awardItem.ID);
            HandlePriceBagWindow.InitData(priceBagItem,delegate() {
                RefreshData();
                // Once the bag window reports back, entries still in HashPriceBag come first, and
                // each group is ordered by ascending VIP level.
                m_priceBagList.Sort(delegate(PriceBagItem a, PriceBagItem b) {
                    bool isOpenA = VipSys.Instance.HashPriceBag.Contains(a.vip);
                    bool isOpenB = VipSys.Instance.HashPriceBag.Contains(b.vip);
                    if (isOpenA && !isOpenB)
                    {
                        return -1;
                    }
                    else if (!isOpenA && isOpenB)
                    {
                        return 1;
                    }
                    else
                    {
                        return a.vip.CompareTo(b.vip);
                    }
                });
                InitWindowDetail();
            });
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true);
        }
    }

    private void SetPriceBagData(Transform trans,int index)
    {
        Transform trans_done = GetTrans(trans,"done");
        ResItem priceBagItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_priceBagList[index].awardItem.ID);
        SetLabel(trans.Find("label"), GetQualityColorByQuality(priceBagItem.quality) + priceBagItem.name);
        SetSprite(trans.Find("ico"), priceBagItem.icon);
        SetQulity(trans.Find("quality"), priceBagItem.quality);
        // Bags still in HashPriceBag get a positive suffix and a hidden done mark; the others get
        // a minus suffix and a visible done mark.
        if (VipSys.Instance.HashPriceBag.Contains(m_priceBagList[index].vip))
        {
            SetActive(trans_done, false);
            trans.name = "priceBag_item" + (index+1);
        }
        else
        {
            trans.name = "priceBag_item-" + (index + 1);
            SetActive(trans_done, true);
            SetGray(trans_done, false);
        }
        // Points the cell's button message at this window so cell clicks reach HandleWidgetClick.
        trans.GetComponent<UIButtonMessage>().target = this.gameObject;
        trans.GetComponent<UIButtonMessage>().functionName = "HandleWidgetClick";
    }

    /// <summary>
    /// Counts the entries whose VIP level is still in HashPriceBag.
    /// </summary>
    private int CheckPriceBagCountInList()
    {
        int leftCount = 0;
        for (int i = 0; i < m_priceBagList.Count; i++)
        {
            if (VipSys.Instance.HashPriceBag.Contains(m_priceBagList[i].vip))
            {
                leftCount++;
            }
        }
        return leftCount;
    }

    private void RefreshScrollView()
    {
        if (m_scrollViewPB == null)
        {
            m_scrollViewPB = new TortaDorScollView(GetTrans("priceBagScrollRoot"), m_prefabPB, m_scrollVec, ScrollViewDirection.SVD_Horizontal, 1, 2);
            // The camera view covers one row of five cells.
            m_scrollViewPB.InitCameraRowAndColumn(1,5);
            m_scrollViewPB.m_hasShowd = false;
            m_draggableCamera = m_scrollViewPB.getDraggableCamera();
        }
        m_PBTransList = null;

        // The confirm button is shown only when no listed bag remains in HashPriceBag.
        if (CheckPriceBagCountInList() == 0)
        {
            SetActive(GetTrans("btn_OpenGift"), false);
            SetActive(GetTrans("btn_confirm"), true);
        }
        else
        {
            SetActive(GetTrans("btn_OpenGift"), false);
            SetActive(GetTrans("btn_confirm"), false);
        }
        m_PBTransList = m_scrollViewPB.GetScrollView(m_priceBagList.Count,true);
        for (int i = 0; i < m_PBTransList.Count; i++)
        {
            SetPriceBagData(m_PBTransList[i], i);
        }
        //拖动适配
        BoxCollider b = m_draggableCamera.transform.GetComponent<BoxCollider>();
        // Up to five cells fit without scrolling, so the camera is shifted to centre them and
        // touch dragging is turned off. With a box 535 wide, 3 cells and a width of 107, x =
        // center.x - (535 - 321) / 2 = center.x - 107. Longer lists put the camera at the box
        // centre and allow dragging.
        if (m_priceBagList.Count <= 5)
        {
            Vector3 pos = new Vector3(m_draggableCamera.transform.localPosition.x, m_draggableCamera.transform.localPosition.y, m_draggableCamera.transform.localPosition.z);
            pos.x = b.center.x - ((b.size.x - m_scrollVec.x * m_priceBagList.Count) / 2);
            m_draggableCamera.transform.localPosition = pos;
            (m_draggableCamera as TortaDorDraggableCamraNumRow).m_isCanTouch = false;
        }
        else
        {
            m_draggableCamera.transform.localPosition = b.center;
			(m_draggableCamera as TortaDorDraggableCamraNumRow).m_isCanTouch = true;
        }
    }

}
