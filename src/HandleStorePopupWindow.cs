/*
 * Shows a popup listing the player's type 8 bag items and sells all of them in one batch request.
 * On open, InitWindowDetail loads the items, sorts them by value, and picks one of three layouts
 * based on how many items there are. InitItemRoot then fills one slot per item and shows the total
 * sale price. Clicking OK builds a batch sell request from the shared m_itemList. Each entry uses
 * the count the player holds at click time.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;
using zenrelin;
using System;
using ICSharpCode.SharpZipLib.GZip;

public class HandleStorePopupWindow : WindowRoot
{
   

	//============================================================interface
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			// Detail setup runs only on open. Closing skips it, so m_itemList keeps the items from
			// the last open.
			InitWindowDetail();
		}
	}

	//============================================================Logic
	protected override void CreateWindow()
	{
		base.CreateWindow();
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
		{
			return;
		}

		base.HandleWidgetClick(gb);

		if (gb == null)
		{
			return;
		}

		string name = gb.name;

        switch (name)
        {
            // The background and the close button both close the window without selling.
            case "bgBtn":
            case "btn_close":
                InitWindow(false);
                break;
            case "btn_ok":
                //store
                if (m_itemList.Count == 0)//无可卖物品
                {
                    return;
                }
                // Each request entry takes the count held right now from PackSys, not a count
                // stored when the window opened, so the whole stack of every listed item is sold.
                CSPackageBody sendMsg = new CSPackageBody();
                sendMsg.bagBatchSellReq = new CSBagBatchSellReq();
                for (int i = 0; i < m_itemList.Count;i++)
                {
                    BagItem item = new BagItem();
                    item.id = m_itemList[i].ID;
                    item.num = PackSys.CreateInstance().GetItemByID(m_itemList[i].ID).num;

                    sendMsg.bagBatchSellReq.items.Add(item);
                }
                // On success the sell sound plays and the window closes. The failure callback is
                // empty, so a failed sale leaves the window open.
                SendNetRequest((tortador.CS_CMD.CS_LOGIC_CMD_BAG_BATCH_SELL_REQ), sendMsg, (msg) =>
                {
                    PlayUISound(EnumUISounds.ES_Sell);

                    InitWindow(false);

                }, () =>
                {
                }, true, false);
                break;
        }
	}

	//============================================================WindowSpecificFunc
    private List<ResItem> m_itemList;
    private Transform m_storeTrans;
    private void InitWindowDetail()
    {
        // The comparator subtracts x from y, so items sort highest value first; for example,
        // values 5 and 9 come out as 9, 5.
        m_itemList = PackSys.CreateInstance().GetItemByType(8);
        m_itemList.Sort((x, y) => (y.value - x.value));

        if (m_itemList == null || m_itemList.Count == 0)
        {
            return;
        }

        // The layout is chosen by item count: 1–2 items use window_1, 3–4 use window_2, and 5–6
        // use window_3. Seven or more closes the window instead.
        if (m_itemList.Count > 0 && m_itemList.Count <= 2)
        {
            m_storeTrans = GetTrans("window_1");
        }
        else if (m_itemList.Count >= 3 && m_itemList.Count <= 4)
        {
            m_storeTrans = GetTrans("window_2");
        }
        else if (m_itemList.Count >= 5 && m_itemList.Count <= 6)
        {
            m_storeTrans = GetTrans("window_3");
        }
        else
        {
            InitWindow(false);
            return;
        }
        if (m_storeTrans == null)
        {
            return;
        }
       //相应的窗口出现
        switch (m_storeTrans.name)
        {
            case "window_1":
                // Only the chosen layout stays active and the other two are hidden, so a layout
                // shown on an earlier open does not stay visible.
                SetActive(GetTrans("window_1"), true);
                SetActive(GetTrans("window_2"), false);
                SetActive(GetTrans("window_3"), false);
                break;
            case "window_2":
                SetActive(GetTrans("window_1"), false);
                SetActive(GetTrans("window_2"), true);
                SetActive(GetTrans("window_3"), false);
                break;
            case "window_3":
                SetActive(GetTrans("window_1"), false);
                SetActive(GetTrans("window_2"), false);
                SetActive(GetTrans("window_3"), true);
                break;
        }
        //初始化数据
        InitItemRoot(m_itemList.Count);
    }
    //初始化item
    private void InitItemRoot(int index)
    {
        // Slots item1..itemN under item_root are filled in list order. storePrice adds up each
        // item's price times the count held.
        int storePrice = 0;
        for (int i = 0; i < m_itemList.Count; i++)
        {
            Transform tra =     m_storeTrans.Find("item_root").Find("item" + (i + 1));
            SetActive(tra,true);
            SetSprite(tra.Find("ico"), m_itemList[i].icon);
            SetItemQulity(tra.Find("quality"), m_itemList[i]);
            SetLabel(tra.Find("name"), m_itemList[i].name+"x"+ PackSys.CreateInstance().GetItemByID(m_itemList[i].ID).num);
            storePrice += m_itemList[i].price * PackSys.CreateInstance().GetItemByID(m_itemList[i].ID).num;
        }
        // index is the item count. When it is odd, the slot just past the last item is hidden; for
        // example, 3 items in window_2 hides item4.
        if (index % 2 > 0)
        {
            SetActive(m_storeTrans.Find("item_root").Find("item" + (index+1)),false);
        }
       // Totals under 100000 are shown as they are. Larger totals are divided by 10000 using
       // integer division and followed by text 400140, so 250000 shows as 25 plus that text and
       // 129999 as 12.
       if (storePrice< 100000)
        {
            SetLabel(m_storeTrans.Find("money").Find("label3"), storePrice);
        }
       else
       {
           SetLabel(m_storeTrans.Find("money").Find("label3"), storePrice/10000+TextData.GetText(400140));
       }
    }
}
