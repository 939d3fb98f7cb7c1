/*
 * Shows a purchase confirmation for the store entry that was left in UITempDataPool under
 * ETD_StoreSelectItem, and sends the buy request. CreateWindow sets the buy button text once and
 * caches the layout table. Each opening through InitWindow runs InitWindowDetail, which reads the
 * entry into m_storeItem and fills in the icon, name, level, attributes and discounted price. A
 * click on BuyBtn runs HandleBuy, which uses that same m_storeItem, so the details must be loaded
 * before a purchase can go through. HandleBuy checks the currency held, sends the request, raises
 * UI_Msg_StoreBuyItem with the outcome and closes the window.
 */
using System;
using UnityEngine;
using tortador;

/// <summary>
/// 商店购买窗口
/// </summary>
public class HandleStroeItemBuyWindow : WindowRoot
{
    /// <summary>
    /// Store entry shown by this window. HandleBuy reads its price, currency, shop ID, index and
    /// item ID.
    /// </summary>
    private StoreSys.StoreItem m_storeItem = null;

    private UITable uiTable = null;

    #region override func

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1);
        base.InitWindow(open, state);

        // Details are refreshed only when the window opens. Closing passes straight through to the
        // base class.
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabel(GetTrans("BuyBtn"), TextData.GetText(EnumText.ET_StoreSureBuy));

        Transform table = GetTrans("Table");
        if (table != null)
        {
            // uiTable stays null when there is no Table child, so InitWindowDetail checks it
            // before repositioning.
            uiTable = table.GetComponent<UITable>();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btnClose":
                {
                    InitWindow(false);
                    break;
                }
            case "BuyBtn":
                {
                    HandleBuy();
                    break;
                }
        }
    }
    #endregion

    #region private func

    private void InitWindowDetail()
    {
        // The window expects a StoreSys.StoreItem to have been stored under this key before it
        // opens.
        m_storeItem = (StoreSys.StoreItem)UITempDataPool.GetData(EnumUITempData.ETD_StoreSelectItem);

        var itemConf = m_storeItem.m_item;

        LoadIcon(GetTrans("itemIcon"), itemConf.icon);

        SetItemQulity(GetTrans("level"), itemConf);
        CheckGemIsCanShow(GetTrans("itemIcon"), itemConf, true, GetTrans("itemIcon"));

        SetLabel(GetTrans("name"), itemConf.name);

        // Only type 1 items show the wear-level line. It is green when the account level is at
        // least equiplevel, otherwise red: equiplevel 30 at level 25 shows red.
        if (itemConf.type == 1)
        {
            SetActive(GetTrans("lv"), true);
            int wearLv = itemConf.equiplevel;
            if (GameRoot.GetGameSystem<CAccMgr>().Level >= wearLv)
            {
                SetLabel(GetTrans("lv"), TextData.GetText(EnumText.ET_FujiangWearLevelGreen, itemConf.equiplevel.ToString()));
            }
            else
            {
                SetLabel(GetTrans("lv"), TextData.GetText(EnumText.ET_FujiangWearLevelRed, itemConf.equiplevel.ToString()));
            }
        }
        else
        {
            SetActive(GetTrans("lv"), false);
        }

        // 持有量
        SetItemOwnLable(GetTrans("num"), PackSys.CreateInstance().GetItemByID(itemConf.ID).num);

        //属性
        if (GetItemPPLabel(itemConf, 1) == "")
        {
            SetActive(GetTrans("shuxing"), false);
            SetActive(GetTrans("miaoshu"), false);
            SetActive(GetTrans("miaoshu_noshuxing"), true);
            SetLabel(GetTrans("miaoshu_noshuxing"), itemConf.describe.Replace("\\n", "\n"), PackSys.CreateInstance().GetItemByID(itemConf.ID).num.ToString());
        }
        else
        {
            SetActive(GetTrans("shuxing"), true);
            SetActive(GetTrans("miaoshu"), true);
            SetActive(GetTrans("miaoshu_noshuxing"), false);
            SetLabel(GetTrans("shuxing"), GetItemPPLabel(itemConf, 1));
            SetLabel(GetTrans("miaoshu"), itemConf.describe.Replace("\\n", "\n"), PackSys.CreateInstance().GetItemByID(itemConf.ID).num.ToString());
        }

        // 货币类型
        LoadIcon(GetTrans("currencyIcon"), m_storeItem.m_currencyItem.icon1);

        // Displayed price is floor(m_price × VIP discount): price 100 with discount 0.85 shows 85.
        // SetPrice also receives the amount of that currency held.
        int hasNum = PackSys.CreateInstance().GetItemByID(m_storeItem.m_currencyItem.ID).num;
        SetPrice(GetTrans("price"), Mathf.FloorToInt(m_storeItem.m_price *
            StoreSys.GetVIPDiscount(m_storeItem.m_shopID)), hasNum);

        SetLabel(GetTrans("price_label"), TextData.GetText(EnumText.ET_StoreBuyNum, 
            m_storeItem.m_num.ToString()));

        if (uiTable != null)
        {
            // Runs after labels have been shown or hidden, so the table lays out only the children
            // that are active.
            uiTable.Reposition();
        }
    }

    private void HandleBuy()
    {
        // Compares the held amount with the unrounded discounted price. With 100 × 0.85 = 85.0, a
        // player holding 84 goes to HandleNotEnough.
        if (PackSys.CreateInstance().GetItemByID(m_storeItem.m_currencyItem.ID).num
            < m_storeItem.m_price * StoreSys.GetVIPDiscount(m_storeItem.m_shopID))
        {
            HandleNotEnough(m_storeItem.m_currencyItem.ID);
            return;
        }

        // The request identifies the purchase by store index, shop ID and item ID.
        CSPackageBody cSPackageBody = new CSPackageBody();
        cSPackageBody.ShopBuyItemReq = new CSShopBuyItemReq();
        cSPackageBody.ShopBuyItemReq.index = m_storeItem.m_index;
        cSPackageBody.ShopBuyItemReq.shopid = m_storeItem.m_shopID;
        cSPackageBody.ShopBuyItemReq.itemid = m_storeItem.m_item.ID;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHOP_BUYITEM, cSPackageBody, (msg) =>
        {
            // The first handler receives the reply message and raises UI_Msg_StoreBuyItem with
            // true and the store index. It then plays the buy sound, closes the window and cancels
            // the Module58 guide.
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_StoreBuyItem, true, m_storeItem.m_index);
            PlayUISound(EnumUISounds.ES_Buy);
            InitWindow(false);

            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module58, false);
        },
        () =>
        {
            // The second handler raises the same event with false, so listeners learn the outcome
            // either way, and then closes the window.
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_StoreBuyItem, false, m_storeItem.m_index);
            InitWindow(false);
        });
    }
    #endregion
}
