/*
 * Lets the player open several copies of one random-bag item in a single request. The static
 * OpenRandomBagOpenWindow stores the item id in UITempDataPool under ETD_OpenRandomBagID and then
 * opens secret_case_ui_window. InitWindow reads that id back, resolves it through m_resourceSys
 * and resets the count to 1, so the id has to be stored before the window opens. The plus, reduce
 * and max buttons change m_chooseNum, and RefreshChooseNum re-clamps it each time against the
 * stock held in PackSys. The confirm button sends the gift-use request, and its reply is handed to
 * another window as reward data.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;
/// <summary>
/// 打开随机背包窗口
/// </summary>
class HandleRandomBagOpenWindow : WindowRoot
{
    /// <summary>
    /// Item-table entry for the bag being opened; when it is null, InitWindowDetail closes the
    /// window before drawing anything.
    /// </summary>
    ResItem m_randomBagItem;
    /// <summary>
    /// Number of bags to open, clamped by RefreshChooseNum to between 1 and the owned count, or to
    /// 0 when none are owned.
    /// </summary>
    int m_chooseNum;
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            int itemId = (int)UITempDataPool.GetData(EnumUITempData.ETD_OpenRandomBagID);
            // The lookup goes through m_resourceSys, which CreateWindow fills from GameRoot.
            m_randomBagItem = (ResItem)m_resourceSys.GetEntry<ResItemsList>(itemId);
            m_chooseNum = 1;
            this.InitWindowDetail();
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
    }



    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        switch (gb.name)
        {
            case "btn_plus":
                m_chooseNum++;
                RefreshChooseNum();
                break;
            case "btn_reduce":
                m_chooseNum--;
                RefreshChooseNum();
                break;
            case "btn_max":
                // Max takes the full owned stock; RefreshChooseNum then applies the same clamp as
                // the other buttons.
                BagItem itemnum = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
                m_chooseNum = itemnum.num;
                RefreshChooseNum();
                break;
            case "okbtn":
                OnOpenRandomBagReq();
                break;
            case "closebtn":
            case "bg":
                this.InitWindow(false, 0);
                break;
        }
    }

    private void InitWindowDetail()
    {
        if (NullUtil.IsNull(m_randomBagItem))
        {
            this.InitWindow(false, 0);
            return;
        }
        Transform all = GetTrans("case_open");
        Transform layout = GetTrans(all, "case");

        
        SetSprite(GetTrans(layout,"ico"), m_randomBagItem.icon);
        SetQulity(GetTrans(layout, "quality"), m_randomBagItem.quality);
        SetLabel(GetTrans(layout,"name"), GetQualityColorByQuality(m_randomBagItem.quality) + m_randomBagItem.name);
        BagItem bagItem = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
        SetLabel(GetTrans(all,"describe"), m_randomBagItem.describe);
        // Owned-count line: two text ids frame the count, and NumAutoColor gives the count one
        // colour tag when it is zero and another for any other value.
        SetLabel(GetTrans(layout,"num"), TortaDorString.LinkString(new object[]{"[0eadef]",TextData.GetText(400629),NumAutoColor(bagItem.num),"[0eadef]",TextData.GetText(400628)}));
        SetLabel(GetTrans(layout,"labelType"), TextData.GetText(103051) + GetItemTypeText((ITEM_TYPE)m_randomBagItem.type));

        RefreshChooseNum();
    }



    private string NumAutoColor(int num)
    {
        if (num == 0)
        {
            return "[f51414]"+num;
        }
        else
        {
            return "[19d42b]" + num;
        }
    }

    /// <summary>
    /// Clamps m_chooseNum and redraws it as "chosen/owned". The lower bound is applied first, so
    /// with 5 owned a count of 0 becomes 1 and 7 becomes 5, but with 0 owned the result ends at 0.
    /// </summary>
    private void RefreshChooseNum()
    {
        BagItem bagItem = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
        if (m_chooseNum < 1)
        {
            m_chooseNum = 1;
        }
        if (m_chooseNum > bagItem.num)
        {
            m_chooseNum = bagItem.num;
        }
        Transform layout = GetTrans(GetTrans("case_open"),"choose_num");
        SetLabel(GetTrans(layout,"num"), m_chooseNum+"/"+bagItem.num);
    }

    private void OnOpenRandomBagReq()
    {
        BagItem bagItem = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
        // With nothing owned the clamp leaves 0, so this guard drops the request.
        if (m_chooseNum > bagItem.num || m_chooseNum <= 0)
        {
            return;//防止服务器判断误差

        }
        CSPackageBody body = new CSPackageBody();
        CSBagGiftUseReq bagGiftUseReq = new CSBagGiftUseReq();
        bagGiftUseReq.id = m_randomBagItem.ID;
        bagGiftUseReq.num = m_chooseNum;
        body.bagGiftUseReq = bagGiftUseReq;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE,
            body,
            delegate(SCPackage msg)
            {
                // Each returned id and num becomes a RewardItem; the list is stored as
                // ETD_RewardData and wancheng_ui_window is opened to read it before this window
                // closes.
                List<RewardItem> itemList = new List<RewardItem>();
                for (int i = 0; i < msg.body.bagGiftUseRsp.items.Count; i++)
                {
                    itemList.Add(new RewardItem(msg.body.bagGiftUseRsp.items[i].id, msg.body.bagGiftUseRsp.items[i].num, 0));
                }
                UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", itemList));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
                this.InitWindow(false, 0);
            });
    }
    public static void OpenRandomBagOpenWindow(int itemId)
    {
        UITempDataPool.InsetData(EnumUITempData.ETD_OpenRandomBagID, itemId);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.secret_case_ui_window, true, 0, "");
    }



}
