/*
 * Lets the player choose how many of each diamond product to buy within a remaining money limit,
 * then submits the whole batch. CreateWindow loads the cell prefab and the static labels. Each
 * opening rebuilds the horizontal scroll view and preselects counts from the CIAPSys best group.
 * Clicking a cell or its minus button changes the count stored in m_selectIDToNumDic and redraws
 * that cell. Every change goes through CheckCanSubmit, which asks CIAPSys for the totals and
 * enables or greys out the submit button. Submitting opens a confirmation dialog whose callback
 * sends the selection to CIAPSys and then refreshes the diamond charge info.
 */
using tortador;
using zenrelin;
using System.Collections.Generic;
using UnityEngine;

public class HandleChargeInquiryWindow : WindowRoot
{
    /// <summary>
    /// Built on the first opening and reused afterwards; ClearMemory destroys its contents.
    /// </summary>
    private TortaDorScollView m_scrooView;
    private GameObject m_chargeInquiryItem;
    private const string m_chargeInquiryItemName = "chargeInquiryItem";
    /// <summary>
    /// Cell size passed to the scroll view.
    /// </summary>
    private Vector2 m_chargeInquiryitemScale = new Vector2(195f, 124f);
    /// <summary>
    /// Maps a diamond ID to its chosen count. An entry can stay in the map with count 0 after being
    /// reduced, and the whole map is passed to CheckCanBuy and ReBuyIAP.
    /// </summary>
    private Dictionary<int, int> m_selectIDToNumDic = new Dictionary<int, int>();
    /// <summary>
    /// These three totals are written only by CheckCanSubmit, through out parameters. m_selectMoney
    /// also caps further selections in HandleSelcetItem.
    /// </summary>
    private int m_selectMoney;
    private int m_totalDiamonds;
    private int m_rewardDiamonds;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.ChargeInquiry_ui_window);
        }
        else
        {
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.ChargeInquiry_ui_window);
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scrooView != null)
        {
            m_scrooView.ClearAndDestoryFromMemory();
        }
        m_chargeInquiryItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_chargeInquiryItemName);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The prefab has to be loaded here because InitWindowDetail passes it to the scroll view
        // when first building it.
        m_chargeInquiryItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_chargeInquiryItemName,RessStorgeType.RST_Never);
        SetLabel(GetTrans("label_note"), TextData.GetText(EnumText.ET_CI_Note));
        SetLabel(GetTrans("btn_select"), TextData.GetText(EnumText.ET_CI_AutoSelect));
        SetLabel(GetTrans("btn_ok"), TextData.GetText(EnumText.ET_CI_SumbitBtn));
        SetLabel(GetTrans("title"), TextData.GetText(EnumText.ET_CI_WinTitle));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string name = gb.name;
        // Cells are renamed '<ID>_chargeInquiryItem', such as '12_chargeInquiryItem', so any name
        // containing the item name is routed to the selection handler.
        if (name.Contains(m_chargeInquiryItemName))
        {
            name = m_chargeInquiryItemName;
        }
        switch (name)
        {
            case "closebtn":
                InitWindow(false);
                break;
            case "btn_ok":
                HandleSubmitBtn();
                break;
            case m_chargeInquiryItemName:
                HandleSelcetItem(gb.transform);
                break;
            case "minusBtn":
                HandleMinusBtn(gb.transform);
                break;
            case "btn_select":
                HandleAutoSelect();
                break;
        }
    }

    private void InitWindowDetail()
    {
        if (m_scrooView == null)
        {
            m_scrooView = new TortaDorScollView(GetTrans("scroll_view_root"), m_chargeInquiryItem, m_chargeInquiryitemScale, ScrollViewDirection.SVD_Horizontal, 1, 0);
            m_scrooView.m_hasShowd = false;
            m_scrooView.m_noClickWhileDrag = false;
        }
        // Cleared first so that, after a rebuild, only the best-group preselection below remains.
        m_selectIDToNumDic.Clear();
        List<Transform> trans = m_scrooView.GetScrollView(CIAPSys.Instance.GetDiamondLs().Count, true);
        for (int i = 0; i < trans.Count; i++)
        {
            int selNum = 0;
            Transform t = trans[i];
            // Cell i shows the i-th entry of GetDiamondLs, fetched again by its ID.
            CIAPSys.CDiamond item = CIAPSys.Instance.GetDiamondByID(CIAPSys.Instance.GetDiamondLs()[i].ID);
            if (CIAPSys.Instance.GetBestGroup().ContainsKey(item.ID))
            {
                selNum = CIAPSys.Instance.GetBestGroup()[item.ID];
            }
            InitDiamondItem(t, item, selNum);
        }
        CheckCanSubmit();
        SetLabel(GetTrans("label_num"), TextData.GetText(EnumText.ET_CI_LeftMoney, CIAPSys.Instance.GetLeftMoney().ToString()));
    }

    private void InitDiamondItem(Transform trans, CIAPSys.CDiamond item, int selectNum)
    {
        // HandleSelcetItem and HandleMinusBtn parse the ID back out of this name.
        trans.name = item.ID + "_chargeInquiryItem";
        if (selectNum == 0)
        {
            SetActive(GetTrans(trans, "select"), false);
            SetActive(GetTrans(trans, "unselect"), true);
            // A zero count overwrites an existing entry but never adds a new one.
            if (m_selectIDToNumDic.ContainsKey(item.ID))
            {
                m_selectIDToNumDic[item.ID] = 0;
            }
        }
        else
        {
            SetActive(GetTrans(trans, "select"), true);
            SetActive(GetTrans(trans, "unselect"), false);
            SetLabel(GetTrans(trans, "value"), selectNum);
            if (m_selectIDToNumDic.ContainsKey(item.ID))
            {
                m_selectIDToNumDic[item.ID] = selectNum;
            }
            else
            {
                m_selectIDToNumDic.Add(item.ID, selectNum);
            }
        }
        // Products with a daily give show the 'yueka' marker instead of the diamond amount.
        if (item.perDayGive == 0)
        {
            SetActive(GetTrans(trans, "yueka"), false);
            SetActive(GetTrans(trans, "diamond"), true);
            SetLabel(GetTrans(trans, "diamond"), item.diamond);
        }
        else
        {
            SetActive(GetTrans(trans, "yueka"), true);
            SetActive(GetTrans(trans, "diamond"), false);
        }
        SetLabel(GetTrans(trans, "price"), "(￥" + item.RMB + ")");
    }

    private void HandleSelcetItem(Transform trans)
    {
        int id = int.Parse(trans.name.Split('_')[0]);
        CIAPSys.CDiamond item = CIAPSys.Instance.GetDiamondByID(id);
        // Adding one more unit must not exceed the remaining money. With 90 selected, a price of
        // 30 and 100 left, 120 > 100, so the click is ignored.
        if ((m_selectMoney + item.RMB) > CIAPSys.Instance.GetLeftMoney())
        {
            return;
        }
        int num = 0;
        if (m_selectIDToNumDic.ContainsKey(id))
        {
            num = m_selectIDToNumDic[id];
            // Picking a per-day product again when one is already chosen shows a note, but the
            // count still goes up.
            if (item.perDayGive > 0 && num == 1)
            {
                ShowTips(TextData.GetText(EnumText.ET_CI_YueKaNote));
            }
        }
        num++;
        InitDiamondItem(trans, item, num);
        CheckCanSubmit();
    }

    private void HandleMinusBtn(Transform trans)
    {
        // The minus button sits two levels below its cell, whose name carries the ID. The count
        // never drops below 0.
        int id = int.Parse(trans.parent.parent.name.Split('_')[0]);
        CIAPSys.CDiamond item = CIAPSys.Instance.GetDiamondByID(id);
        int num = 0;
        if (m_selectIDToNumDic.ContainsKey(id))
        {
            num = m_selectIDToNumDic[id];
            if (num > 0)
            {
                num--;
            }
        }
        InitDiamondItem(trans.parent.parent, item, num);
        CheckCanSubmit();
    }

    private void CheckCanSubmit()
    {
        // The button state follows the CheckCanBuy result, while the total label is refreshed in
        // both cases.
        if (CIAPSys.Instance.CheckCanBuy(out m_selectMoney, out m_totalDiamonds, out m_rewardDiamonds, m_selectIDToNumDic))
        {
            SetGray(GetTrans("btn_ok"), false);
            SetClickable(GetTrans("btn_ok"), true);
        }
        else
        {
            SetGray(GetTrans("btn_ok"), true);
            SetClickable(GetTrans("btn_ok"), false);
        }
        SetLabel(GetTrans("label_total"), TextData.GetText(EnumText.ET_CI_CheckTotal1, m_selectMoney.ToString(), CIAPSys.Instance.GetLeftMoney().ToString(), m_totalDiamonds.ToString(), m_rewardDiamonds.ToString()));
    }

    private void HandleSubmitBtn()
    {
        // The dialog is set up through static fields before error_ui_window is opened below, and
        // the callback runs when the player confirms.
        HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_CI_SumbitNote, m_totalDiamonds.ToString());
        HandleErrorWindow.m_yesTextID = 7009;
        HandleErrorWindow.m_noTextID = 7010;
        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
            // After the purchase reply, this window closes and fresh diamond UI info is requested.
            // The charge window is redrawn only if it is already open.
            CIAPSys.Instance.ReBuyIAP( m_selectIDToNumDic,
            delegate(SCPackage msg)
            {
                InitWindow(false);
				
				GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO,null,delegate(SCPackage tMsg)
				{
					VipSys.Instance.InitDiamondChargeInfo(tMsg);
					if (TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.charge__ui_window).m_open)
					{
		                 TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, true);
					}
				});
            });
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,1);
    }

    private void HandleAutoSelect()
    {
        // A true result means the best group changed, and the rebuild reads the new group back
        // into the cells.
        if (CIAPSys.Instance.AutoSelect())
        {
            InitWindowDetail();
        }
    }
}
