/*
 * Lets the player pick one reward from a selectable gift bag. The static
 * OpenWeaponSelectPriceBagWin stores the bag's item entry and a compose flag in static fields, and
 * it opens price_select_ui_window only if that entry exists. InitWindowDetail then loads the award
 * entry with the same ID and lists its rewards in a scroll view. Clicking a cell toggles the
 * selection held in m_selectInd, and the confirm button is greyed while nothing is selected;
 * clicking a widget inside a cell opens an equipment tip. Confirming can send a compose request
 * first, and only on its reply sends the gift-use request carrying the chosen reward's id.
 */
using System;
using tortador;
using zenrelin;

/// <summary>
/// 选择性礼包窗口
/// </summary>
class HandleWeaponSelectPriceBag : WindowRoot
{
    private TortaDorLimitScrollView m_scr;
    private UnityEngine.GameObject m_itemObject;
    private UnityEngine.Vector2 m_vec = new UnityEngine.Vector2(390, 104);
    private string m_itemName = "clothes_show_item";
    /// <summary>
    /// Index of the selected cell, or -1 for none; InitWindow resets it on every open and
    /// CloseWindowDetail on every close.
    /// </summary>
    private int m_selectInd = -1;
    /// <summary>
    /// Static so the static opener can set it before any window instance reads it.
    /// </summary>
    private static zenrelin.ResItem m_selectItem;

    private AwardItem m_giftBag;

    /// <summary>
    /// Set by the opener; when true, HandleSelectWeaponReq chains a compose request before the
    /// gift-use request.
    /// </summary>
    private static bool m_needCompose;
    /// <summary>
    /// Text ids for set labels, indexed by ResItem.set minus 1.
    /// </summary>
    Array setStresID = new int[] { 171230, 171231, 171232, 171233, 171234,171405 };
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            m_selectInd = -1;
            InitWindowDetail();
        }
        else
        {
            this.CloseWindowDetail();
        }
    }


    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scr != null)
        {
            m_scr.ClearAndDestoryFromMemory();
        }
    }
    
     protected override void CreateWindow()
     {
        base.CreateWindow();
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
     }

     private void CloseWindowDetail()
     {
         m_selectInd = -1;
     }

    private void InitWindowDetail()
    {
        if (null == m_scr)
        {
            m_scr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(this.GetTrans("scrollRoot").gameObject);
            UnityEngine.GameObject itemTest = (UnityEngine.GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemName);
            m_scr.Init(this.GetTrans("scrollRoot"), itemTest, null, null, null, m_vec, new UnityEngine.Vector2(1, 4));
            m_scr.SetInitItemCall(SetItemDataToUI);
        }
        // The award table is keyed by the same ID as the item table; without an entry the window
        // closes before the list or title is drawn.
        m_giftBag = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAwarditemList>(m_selectItem.ID);

        if (NullUtil.IsNull(m_giftBag))
        {
            this.InitWindow(false, 0);
            return;
        }


        m_scr.InitItemCount(m_giftBag.item.Count, true);

        // The title gets the bag's quality colour prefix only when the bag also has an item-table
        // entry.
        ResItem resi = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_selectItem.ID);
        string title;
        if (resi != null)
        {
            title = GetQualityColorByQuality(resi.quality) + m_giftBag.maintitle;
        }

        else
        {
            title = m_giftBag.maintitle;
        }



        
        SetLabel(GetTrans("title"), title);


        // InitWindow has just set m_selectInd to -1, so on open the confirm button starts greyed.
        if (m_selectInd < 0)
        {
            SetGray(GetTrans("selectReqBtn"), true, true);
        }
        else
        {
            SetGray(GetTrans("selectReqBtn"), false, true);
        }

    }

    /// <summary>
    /// 展示道具数据
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="index"></param>
    private void SetItemDataToUI(UnityEngine.Transform trans, int index)
    {

        // HandleWidgetClick parses this index suffix both to select a cell and to find the
        // previously selected one.
        trans.name = m_itemName + index;

        SetActive(GetTrans(trans, "clothes_wear"), false);
        SetActive(GetTrans(trans, "bg_selected"), false);
        SetActive(GetTrans(trans, "txt_present"), false);
        SetActive(GetTrans(trans, "txt_weapon_kind"), true);
        SetActive(GetTrans(trans, "txt_notice"), false);

        ResItem ri = (ResItem)m_resourceSys.GetEntry<ResItemsList>(m_giftBag.item[index].id);
        if (ri != null)
        {
            SetSprite(GetTrans(trans, "ico"), ri.icon);
            SetQulity(GetTrans(trans, "quality"), ri.quality);
            SetLabel(GetTrans(trans, "name"), GetQualityColorByQuality(ri.quality) + ri.name);

            if (ri.set > 0)
            {
               
                
                 // Set numbers start at 1, so set 2 reads the second id in setStresID; a set of 0
                 // or below clears the label.
                 SetLabel(GetTrans(trans, "txt_weapon_kind"),TextData.GetText((int)setStresID.GetValue(ri.set - 1)));
            }
            else
            {
                SetLabel(GetTrans(trans, "txt_weapon_kind"),"");
               
            }
        }

        UnityEngine.Transform numTrans = GetTrans(trans, "num");
        // The count label is shown only for stacks above 1.
        if (m_giftBag.item[index].num > 1)
        {
            SetActive(numTrans, true);
            SetLabel(numTrans, m_giftBag.item[index].num);
        }
        else
        {
            SetActive(numTrans, false);
        }


        SetActive(GetTrans(trans, "xianshi_clothes"), false);

    }

    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {// 2016.8.11 修改调用时检测，执行操作前不检测
        if (!this.CheckBtnCanClick(gb, false))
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
            case "selectReqBtn":
                {
                    HandleSelectWeaponReq();
                }
                break;
            case "closeBtn":
            case "bg":
                this.InitWindow(false, 0);
                break;
        }

        if (gb == null)
        {
            return;
        }
        // Clicks are routed by the parent's name: a direct child of scrollRoot is a whole cell,
        // while anything whose parent name contains the cell prefix is a widget inside a cell.
        string tp = gb.transform.parent.name;
        if (tp == "scrollRoot")
        {
            // The previous selection is found by rebuilding its name from m_selectInd and is
            // un-highlighted. Clicking that same cell clears the selection; clicking another
            // highlights it and takes its index from the name, so clothes_show_item3 gives 3.
            UnityEngine.Transform oS = GetTrans(gb.transform.parent, m_itemName + m_selectInd);
            if (null != oS)
            {
                SetActive(GetTrans(oS, "bg_selected"), false);
            }
            if (gb.transform == oS)
            {
                m_selectInd = -1;
            }
            else
            {
                SetActive(GetTrans(gb.transform, "bg_selected"), true);
                m_selectInd = int.Parse(gb.name.Substring(m_itemName.Length, gb.name.Length - (m_itemName.Length)));
            }
            if (m_selectInd < 0)
            {
                SetGray(GetTrans("selectReqBtn"), true, true);
            }
            else
            {
                SetGray(GetTrans("selectReqBtn"), false, true);
            }
        }
        if (tp.Contains(m_itemName))
        {

            // The index comes from the parent cell's name, and a new WeaponBagItem is built around
            // an EquipData for that reward so EquipTipsUIWindow can describe it.
            int index = int.Parse(tp.Substring(m_itemName.Length, tp.Length - (m_itemName.Length)));

            WeaponBagItem bgItem1 = new WeaponBagItem();
            bgItem1.m_equip = new EquipData(m_giftBag.item[index].id, 0, 0, 1, 200, 0, null);
            // With table data, the tip uses its type and item; otherwise only the type is set.
            if (bgItem1.m_equip.m_tableData != null)
            {
                bgItem1.m_type = bgItem1.m_equip.m_tableData.type;
                bgItem1.m_item = bgItem1.m_equip.m_tableData;

            }else
            {
                bgItem1.m_type = 80;//图纸
            }
            
           
            EquipTipsUIWindow.SetTipsInfo(bgItem1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 1, "");
        }
    }

    private void HandleSelectWeaponReq()
    {
        // The compose reply refreshes the pack window if it is open and raises
        // UI_Msg_RefreshWeaponWindow. Only then does DoSelectWeapon send the gift-use request, so
        // the two requests run one after the other, never together.
        if (m_needCompose)
        {
            CSPackageBody body = new CSPackageBody();
            body.bagComposeReq = new CSBagComposeReq();
            body.bagComposeReq.id = m_selectItem.ID;
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, body, delegate(SCPackage msg)
            {

                WindowRoot win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
                if (win != null && win.m_open)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, win.m_selfOpenState);
                }

                fty.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
                DoSelectWeapon();

            });
        }
        else
        {
            DoSelectWeapon();
        }
    }


    private void DoSelectWeapon()
    {
        // The selection is copied into a local so the reply handler uses the index from send time,
        // even if m_selectInd changes or is reset to -1 before the reply arrives.
        int ind = m_selectInd;
        CSPackageBody body = new CSPackageBody();
        CSBagGiftUseReq bagGiftUseReq = new CSBagGiftUseReq();
        bagGiftUseReq.id = m_selectItem.ID;
        // One bag per request; weapon carries the chosen reward's id from the award entry.
        bagGiftUseReq.num = 1;
        bagGiftUseReq.weapon = m_giftBag.item[ind].id;
        body.bagGiftUseReq = bagGiftUseReq;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE,
            body,
            delegate(SCPackage msg)
            {
                ResItem rTest = EquipSys.GetEquipConfig(m_giftBag.item[ind].id);
               
                // The tip joins text 1783, the bag's quality colour, the reward's equipment-config
                // name, and " X" with the reward count.
                ShowTips(TextData.GetText(1783) + GetqulityColor(m_selectItem.quality) + rTest.name+" X"+ m_giftBag.item[ind].num);
                WindowRoot win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
                if (win != null && win.m_open)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, win.m_selfOpenState);
                }
                fty.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
                this.InitWindow(false, 0);
            });
        
    }
    public static void OpenWeaponSelectPriceBagWin(int id, bool needCompose = true)
    {
        // Both statics are written before the lookup, so a failed lookup leaves m_selectItem null
        // and returns without opening the window.
        m_needCompose = needCompose;
        m_selectItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(id);
        if (NullUtil.IsNull(m_selectItem))
        {
            return;
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.price_select_ui_window, true, 0, "");
    }

}
