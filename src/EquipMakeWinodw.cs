/*
 * Lets the player choose a recipe through a tab, a collapsible menu of groups, their sub-menus and
 * a scrolling list of result items, then shows the result and its costs and sends the compose
 * request. A tab click sets currMakeType, clears every selection in Reset and starts
 * InitWindowDetial, which rebuilds the menu and auto-clicks the first group; that selects its
 * first sub-menu, which rebuilds the item list and picks a default row, and the row click fills
 * nowSelectCompose and refreshes the detail panel, costs and diamond option. GameObject names
 * carry the keys: "equipMenu_", "subMenu_" and "equipItem_" suffixes are parsed back into menu
 * keys and list indexes. The compose button is throttled by m_sendCompose, and each success
 * refreshes markers and rows and plays a pooled drop tip drawn by a dedicated effect camera.
 */
using tortador;
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Window for composing items, with one tab for equipment recipes and one for mount equipment
/// recipes; the rest of the window depends on the names given to its generated rows.
/// </summary>
public class EquipMakeWinodw : WindowRoot
{
    /// <summary>
    /// Table layout on the menu scroll view's item parent; it is repositioned after each expand or
    /// collapse so group entries of different heights stack in one column.
    /// </summary>
    private UITable menuTable;

    /// <summary>
    /// Group menu list; each entry is renamed "equipMenu_&lt;key&gt;" and holds a "content" child
    /// with four sub-menu objects.
    /// </summary>
    private TortaDorScollView m_MenuScrollView;

    /// <summary>
    /// Recipe list; rows are renamed "equipItem_&lt;index&gt;", where the index points into
    /// nowEquipComposes.
    /// </summary>
    private TortaDorScollView m_EquipScrollView;

    /// <summary>
    /// Recipes of the selected sub-menu; the number after "equipItem_" in a row name is an index
    /// into this list, so it must be replaced only together with a row rebuild.
    /// </summary>
    private List<zenrelin.Compose> nowEquipComposes;

    /// <summary>
    /// Recipe shown in the detail panel; set only by IsClickEquipItem, and read by the cost,
    /// diamond and compose code.
    /// </summary>
    private zenrelin.Compose nowSelectCompose;

    /// <summary>
    /// EquipData made from nowSelectCompose.ID in RefreshEquipView; the level check, diamond rules
    /// and the equipment success tip read it.
    /// </summary>
    private EquipData nowSelectEquipData;

    /// <summary>
    /// Root "drop_tip_root" that holds the pooled drop tips and the effect camera; it is hidden
    /// when a tab opens and shown after each successful compose.
    /// </summary>
    private Transform uiBgTrans;

    /// <summary>
    /// Success effect; it is turned off and straight back on so it plays again from the start on
    /// every compose.
    /// </summary>
    private Transform fx_hechengchenggong;

    private Transform itemTrans;

    private Transform material1;

    private Transform material2;

    /// <summary>
    /// Coin cost label; RefreshCost always fills it from the last entry of the recipe's cost list.
    /// </summary>
    private Transform cost_gold;

    /// <summary>
    /// Diamond option row; shown only while RefreshUseDiamond finds a material it can price in the
    /// mall.
    /// </summary>
    private Transform useDiamondLabel;

    private Transform diamondNumLabel;

    private Transform checkico;

    private Transform label_zuoqi;

    private Transform tab_1;

    private Transform tab_2;

    private Transform tab_2RedPoint;

    /// <summary>
    /// Tab whose "bg2" highlight is currently on; IsClickTab moves the highlight from it to the
    /// clicked tab.
    /// </summary>
    private Transform selectTab;

    /// <summary>
    /// Expanded group entry; Reset sets it to null so InitWindowDetial auto-clicks the first group
    /// again.
    /// </summary>
    private GameObject selectMenu;

    /// <summary>
    /// Highlighted sub-menu; its name gives the key used to load the recipe list.
    /// </summary>
    private GameObject selectSubMenu;

    /// <summary>
    /// Highlighted recipe row; the row fill callbacks also set it to whichever row matches
    /// nowSelectCompose after a rebuild.
    /// </summary>
    private GameObject selectEquipItem;

    /// <summary>
    /// Row transforms from the last rebuild, reused when the list is only refreshed in place.
    /// </summary>
    private List<Transform> m_equipScrollTrans;

    /// <summary>
    /// Checkbox state; starts true, and the checkbox click only flips this flag.
    /// </summary>
    private bool m_useDiamond;

    /// <summary>
    /// Set by RefreshUseDiamond; a compose pays with diamonds only while this and m_useDiamond are
    /// both true.
    /// </summary>
    private bool m_canDiamond;

    /// <summary>
    /// Time in realtimeSinceStartup before which compose clicks are ignored; 0 means no hold.
    /// </summary>
    private float m_sendCompose;

    /// <summary>
    /// Whether the selected group is expanded; toggled when the same group is clicked again.
    /// </summary>
    private bool menuSelfShow;

    /// <summary>
    /// Parsed from the clicked tab's name suffix; picks menu data, row callbacks and the compose
    /// path.
    /// </summary>
    private MakeType currMakeType;

    /// <summary>
    /// Recipes reported by EquipSys.GetNowBetterCompose; only equipment rows and sub-menus use it
    /// for their "ico_new" markers.
    /// </summary>
    private TortaDorDictionary<int, zenrelin.Compose> nowBetterComposeDic;

    /// <summary>
    /// FIFO of drop tip transforms; once three are held the oldest is reused instead of spawning
    /// another.
    /// </summary>
    private Queue m_dropTipTrans;
    /// <summary>
    /// Values must match the tab object names: "tab_1" parses to Equip and "tab_2" to MountEquip.
    /// </summary>
    private enum MakeType
    {
        Equip = 1,
        MountEquip
    }

    /// <summary>
    /// Starts on the equipment tab with diamond use ticked, and creates the collections the clear
    /// paths call Clear on.
    /// </summary>
    public EquipMakeWinodw()
    {
        this.m_equipScrollTrans = new List<Transform>();
        this.m_useDiamond = true;
        this.currMakeType = MakeType.Equip;
        TortaDorDictionary<int, zenrelin.Compose> nowBetterComposeDic = new TortaDorDictionary<int, zenrelin.Compose>(null, null);
        this.nowBetterComposeDic = nowBetterComposeDic;
        this.m_dropTipTrans = new Queue();
    }

    /// <summary>
    /// Caches child transforms by name once the window's objects exist and builds both scroll views
    /// the first time only; the handler registered at the end keeps markers current while the
    /// window is open.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.uiBgTrans = base.GetTrans("drop_tip_root");
        Transform creationTrans = base.GetTrans("creation_window");
        this.itemTrans = base.GetTrans(creationTrans, "item");
        this.material1 = base.GetTrans(creationTrans, "material1");
        this.material2 = base.GetTrans(creationTrans, "material2");
        this.cost_gold = base.GetTrans(creationTrans, "cost_gold");
        this.tab_1 = base.GetTrans(base.transform, "tab_1");
        this.tab_2 = base.GetTrans(base.transform, "tab_2");
        this.tab_2RedPoint = base.GetTrans(this.tab_2, "redPoint");
        this.label_zuoqi = base.GetTrans(creationTrans, "label_zuoqi");
        this.fx_hechengchenggong = base.GetTrans("fx_hechengchenggong");
        this.useDiamondLabel = base.GetTrans("useDiamondLabel");
        this.diamondNumLabel = base.GetTrans(this.useDiamondLabel, "num");
        this.checkico = base.GetTrans(this.useDiamondLabel, "checkico");
        // The null checks keep a second CreateWindow from building another scroll view over the
        // existing one.
        if (this.m_EquipScrollView == null)
        {
            List<CScrollConstruct> list = new List<CScrollConstruct>();
            Transform trans = base.GetTrans("EquipShowItemPre");
            // One row template taken from "EquipShowItemPre"; the scroll view clones it for each
            // recipe.
            list.Add(new CScrollConstruct(trans.gameObject, new Vector2(240f, 0f), 1, null));
            this.m_EquipScrollView = new TortaDorScollView(base.GetTrans("equip_scroll_view"), list, ScrollViewDirection.SVD_Vertical, null, true);
            this.m_EquipScrollView.m_hasShowd = false;
        }
        if (this.m_MenuScrollView == null)
        {
            this.m_MenuScrollView = new TortaDorScollView(base.GetTrans("menu_scroll_view"), base.GetTrans("EquipMenuPre").gameObject, Vector2.zero, ScrollViewDirection.SVD_Vertical, 1, null, null, true, 0);
            this.m_MenuScrollView.m_hasShowd = false;
            // The table on the menu's item parent gives one column anchored at the top, so
            // expanding one group pushes the groups below it down.
            this.menuTable = TortaDorTools.GetOrAddComponent<UITable>(this.m_MenuScrollView.m_itemParentTrans.gameObject);
            this.menuTable.pivot = UIWidget.Pivot.Top;
            this.menuTable.columns = 1;
        }
        this.SetEventHandler();
    }

    /// <summary>
    /// Frees the rows of both scroll views and forgets cached rows and queued tips, since those
    /// objects are destroyed with them.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (this.m_EquipScrollView != null)
        {
            this.m_EquipScrollView.ClearAndDestoryFromMemory();
        }
        if (this.m_MenuScrollView != null)
        {
            this.m_MenuScrollView.ClearAndDestoryFromMemory();
        }
        this.m_equipScrollTrans.Clear();
        this.m_dropTipTrans.Clear();
        Transform trans = base.GetTrans(this.uiBgTrans, "drop_tip");
        // Returns only the first "drop_tip" child found under the root to ResourceMgr; null is
        // passed when none is found.
        ResourceMgr.RemoveObjectInstance(RessType.RT_FightUIItem, "drop_tip", (trans != null) ? trans.gameObject : null);
    }

    /// <summary>
    /// Registers the refresh handler; the event can arrive while the window is closed, which
    /// OnRefreshRedPoint checks.
    /// </summary>
    private void SetEventHandler()
    {
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshWeaponWindow, new EventSysCallBack(this.OnRefreshRedPoint));
    }

    /// <summary>
    /// Refetches the better-recipe data and redraws markers, then refills the existing rows in
    /// place (rePos false) so the list keeps its scroll position.
    /// </summary>
    private void OnRefreshRedPoint(EEventType eventId, object param1, object param2)
    {
        if (this.m_open)
        {
            this.RefreshRedPoint(true);
            this.RefreshEquipScrollView(false);
        }
    }

    /// <summary>
    /// Row callback for the group list; a group with key 40 becomes "equipMenu_40" and its four
    /// sub-menus "subMenu_41" to "subMenu_44", names that SetRedPoint, SelectEq and
    /// RefreshEquipScrollView later parse back.
    /// </summary>
    private void RefreshEquipMenuItem(Transform trans, int transIndex)
    {
        trans.name = TortaDorString.LinkString("equipMenu_", EquipSys.Instance.EquipMenus[transIndex]);
        base.SetLabel(trans, TextData.GetText(2000238, new string[]
        {
            EquipSys.Instance.EquipMenus[transIndex].ToString()
        }));
        for (int i = 1; i <= 4; i++)
        {
            // The four sub-menus are the first four children of "content", so the template must
            // keep them in that order.
            GameObject subMenuObj = base.GetTrans(trans, "content").GetChild(i - 1).gameObject;
            // Dragging a sub-menu must move the menu list, so each one is given the menu's
            // draggable camera.
            TortaDorTools.GetOrAddComponent<UIDragCamera>(subMenuObj).draggableCamera = this.m_MenuScrollView.getDraggableCamera();
            subMenuObj.name = TortaDorString.LinkString("subMenu_", EquipSys.Instance.EquipMenus[transIndex] + i);
            if (i == 1)
            {
                base.SetLabel(subMenuObj.transform, TextData.GetText(2000517), true);
            }
            else
            {
                base.SetActive(subMenuObj, true);
            }
        }
    }

    /// <summary>
    /// Row callback for the mount group list; groups whose key is above the account level are
    /// hidden, and only the first of the four sub-menus stays active.
    /// </summary>
    private void RefreshMountMenuItem(Transform trans, int transIndex)
    {
        if (EquipSys.Instance.MountEquipMenus[transIndex] > CAccMgr.Instance.Level)
        {
            base.SetActive(trans, false);
        }
        else
        {
            trans.name = TortaDorString.LinkString("equipMenu_", EquipSys.Instance.MountEquipMenus[transIndex]);
            base.SetLabel(trans, TextData.GetText(2000238, new string[]
            {
                EquipSys.Instance.MountEquipMenus[transIndex].ToString()
            }));
            for (int i = 1; i <= 4; i++)
            {
                GameObject subMenuObj = base.GetTrans(trans, "content").GetChild(i - 1).gameObject;
                TortaDorTools.GetOrAddComponent<UIDragCamera>(subMenuObj).draggableCamera = this.m_MenuScrollView.getDraggableCamera();
                subMenuObj.name = TortaDorString.LinkString("subMenu_", EquipSys.Instance.MountEquipMenus[transIndex] + i);
                if (i == 1)
                {
                    base.SetLabel(subMenuObj.transform, TextData.GetText(2000500), true);
                }
                else
                {
                    // Mount groups offer one sub-menu; the other three are turned off.
                    base.SetActive(subMenuObj, false);
                }
            }
        }
    }

    /// <summary>
    /// Recomputes the new-recipe markers of every group under "pic_window" for the current tab; the
    /// mount tab's red point is always set from EquipSys, whichever tab is open.
    /// </summary>
    private void RefreshRedPoint(bool refreshData = false)
    {
        if (refreshData)
        {
            // Only callers that pass true refetch the better-recipe data; others redraw from the
            // cached dictionary.
            this.nowBetterComposeDic = EquipSys.Instance.GetNowBetterCompose();
        }
        if (this.currMakeType == MakeType.Equip)
        {
            for (int i = 0; i < EquipSys.Instance.EquipMenus.Count; i++)
            {
                Transform trans = base.GetTrans(base.GetTrans("pic_window"), TortaDorString.LinkString("equipMenu_", EquipSys.Instance.EquipMenus[i]));
                this.SetRedPoint(trans, EquipSys.Instance.EquipMenus[i]);
            }
        }
        else
        {
            for (int j = 0; j < EquipSys.Instance.MountEquipMenus.Count; j++)
            {
                Transform menuTrans = base.GetTrans(base.GetTrans("pic_window"), TortaDorString.LinkString("equipMenu_", EquipSys.Instance.MountEquipMenus[j]));
                this.SetRedPoint(menuTrans, EquipSys.Instance.MountEquipMenus[j]);
            }
        }
        base.SetActive(this.tab_2RedPoint, EquipSys.Instance.CheckMountEquipMakeRP());
    }

    /// <summary>
    /// Sets each of the four sub-menu "ico_new" markers of one group entry and lights the group's
    /// "menuIco_new" if any of them is lit; a missing entry, such as a group never built, is
    /// skipped.
    /// </summary>
    private void SetRedPoint(Transform trans, int levelIndex)
    {
        if (trans == null)
        {
            return;
        }
        bool anyLit = false;
        for (int i = 1; i <= 4; i++)
        {
            Transform subMenuTrans = base.GetTrans(trans, TortaDorString.LinkString("subMenu_", levelIndex + i));
            if (this.currMakeType == MakeType.Equip)
            {
                // Equipment sub-menu key levelIndex + i selects its own recipe list, which is lit
                // when it contains any recipe from nowBetterComposeDic.
                bool showRed = this.CheckShowRedPoint(EquipSys.Instance.EquipComposeMenuDic[levelIndex + i]);
                if (showRed)
                {
                    anyLit = true;
                }
                base.SetActive(base.GetTrans(subMenuTrans, "ico_new"), showRed);
            }
            else
            {
                // The mount path checks the whole group's recipe list on every pass, so all four
                // sub-menu markers get the same value.
                bool canCombine = this.CheckCanCombain(EquipSys.Instance.GetMountComposes(levelIndex));
                if (canCombine)
                {
                    anyLit = true;
                }
                base.SetActive(base.GetTrans(subMenuTrans, "ico_new"), canCombine);
            }
        }
        base.SetActive(base.GetTrans(trans, "menuIco_new"), anyLit);
    }

    /// <summary>
    /// Opening always restarts on the first tab; the mount tab is shown only when the account level
    /// reaches the first mount group key.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 1)
    {
        this.InitCamera(open, true, false, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            // IsClickTab runs Reset, which destroys any drop tips, and starts the detail
            // coroutine; the queue is cleared afterwards so it holds no destroyed tips.
            this.IsClickTab(this.tab_1.gameObject);
            base.SetActive(this.tab_2, CAccMgr.Instance.Level >= EquipSys.Instance.MountEquipMenus[0]);
            this.m_sendCompose = 0f;
            this.m_equipScrollTrans.Clear();
            this.m_dropTipTrans.Clear();
        }
    }

    /// <summary>
    /// Coroutine that rebuilds the menu for the current tab and then restores a selection; it waits
    /// for the end of the frame so the freshly built entries exist before one is clicked.
    /// </summary>
    private IEnumerator InitWindowDetial()
    {
        base.SetActive(this.uiBgTrans, false);
        this.nowBetterComposeDic = EquipSys.Instance.GetNowBetterCompose();
        this.InitMenuScrollView();
        yield return new WaitForEndOfFrame();
        // After Reset selectMenu is null, so a tab click always lands on the first group, which in
        // turn selects its first sub-menu and a recipe row.
        if (this.selectMenu == null)
        {
            if (this.m_MenuScrollView.m_itemParentTrans.childCount > 0)
            {
                this.IsClickMenu(this.m_MenuScrollView.m_itemParentTrans.GetChild(0).gameObject);
            }
        }
        else
        {
            this.IsClickSubMenu(this.selectSubMenu);
        }
        this.RefreshRedPoint(false);
        // Equipment group entries, looked up by name across the window, are shown only when their
        // key is at most the account level.
        for (int i = 0; i < EquipSys.Instance.EquipMenus.Count; i++)
        {
            base.SetActive(base.GetTrans(TortaDorString.LinkString("equipMenu_", EquipSys.Instance.EquipMenus[i])), EquipSys.Instance.EquipMenus[i] <= CAccMgr.Instance.Level);
        }
        yield break;
    }

    /// <summary>
    /// Rebuilds the group list from scratch: the old entries are destroyed first, one CScrollGet
    /// covers all groups of the current tab, and the item parent is placed at y 220.
    /// </summary>
    private void InitMenuScrollView()
    {
        List<CScrollGet> list = new List<CScrollGet>();
        if (this.currMakeType == MakeType.Equip)
        {
            list.Add(new CScrollGet(0, EquipSys.Instance.EquipMenus.Count, new InitBatchCallBack(this.RefreshEquipMenuItem)));
        }
        else
        {
            list.Add(new CScrollGet(0, EquipSys.Instance.MountEquipMenus.Count, new InitBatchCallBack(this.RefreshMountMenuItem)));
        }
        this.m_MenuScrollView.ClearAndDestoryFromMemory();
        this.m_MenuScrollView.GetScrollView(list, true);
        this.m_MenuScrollView.ResetScrollView(true);
        this.m_MenuScrollView.m_itemParentTrans.localPosition = new Vector3(0f, 220f);
    }

    /// <summary>
    /// Fixed-name buttons are handled first, then name-pattern matchers run in order and the first
    /// that returns true ends the handling, so a name must match only the pattern meant for it.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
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
            case "btn_close":
                this.InitWindow(false, 1);
                return;
            case "checkbox":
                // Only the player's choice changes here; whether diamonds are actually spent also
                // depends on m_canDiamond.
                this.m_useDiamond = !this.m_useDiamond;
                base.SetActive(this.checkico, this.m_useDiamond);
                return;
            case "btn_compose":
                this.BtnComposeClick();
                return;
        }
        if (this.IsClickTab(gb))
        {
            return;
        }
        if (this.IsClickMenu(gb))
        {
            return;
        }
        if (this.IsClickSubMenu(gb))
        {
            return;
        }
        if (this.IsClickEquipItem(gb))
        {
            return;
        }
        this.IsMaterialClick(gb);
    }

    /// <summary>
    /// Compose handler: it enforces the click hold, checks every cost entry and the level, then
    /// sends an equipment compose or a mount call. Each request sets a 5-second hold that its reply
    /// shortens; a click at t=100 blocks until 105, and a reply at 101.2 moves that to 101.6.
    /// </summary>
    private void BtnComposeClick()
    {
        if (this.m_sendCompose != 0f && this.m_sendCompose > Time.realtimeSinceStartup)
        {
            return;
        }
        // A missing coin amount stops with the coin handler; any other missing material is allowed
        // only while the diamond option is both available and ticked.
        for (int i = 0; i < this.nowSelectCompose.cost.Count; i++)
        {
            BagItem itemByID = PackSys.CreateInstance().GetItemByID(this.nowSelectCompose.cost[i].id);
            if (this.nowSelectCompose.cost[i].num > itemByID.num)
            {
                if (this.nowSelectCompose.cost[i].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
                {
                    if (!this.m_canDiamond || !this.m_useDiamond)
                    {
                        WindowRoot.ShowTips("[f51414]" + TextData.GetText(EnumText.ET_WS_NOTMETIAL));
                        return;
                    }
                }
                else
                {
                    WindowRoot.HandleCoinNotEngough();
                    return;
                }
            }
        }
        if (this.currMakeType == MakeType.Equip)
        {
            // Recipes above the account level only show a tip; no request is sent and no hold is
            // set.
            if (this.nowSelectEquipData.m_tableData.equiplevel > CAccMgr.Instance.Level)
            {
                WindowRoot.ShowTips(TextData.GetText(1031123, new string[]
                {
                    this.nowSelectEquipData.m_tableData.equiplevel.ToString()
                }));
            }
            else
            {
                this.m_sendCompose = Time.realtimeSinceStartup + 5f;
                CSPackageBody cSPackageBody = new CSPackageBody();
                cSPackageBody.bagComposeReq = new CSBagComposeReq();
                cSPackageBody.bagComposeReq.id = this.nowSelectCompose.ID;
                // The diamond flag sent to the server is the same condition that let a missing
                // material through the cost check.
                cSPackageBody.bagComposeReq.is_diamond = (this.m_canDiamond && this.m_useDiamond);
                // On success the markers are refetched, the detail panel and rows refreshed in
                // place, the tip root shown, and the effect camera set up before the effect
                // restarts.
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, cSPackageBody, delegate(SCPackage msg)
                {
                    SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1, null, -1f, false);
                    this.RefreshRedPoint(true);
                    this.RefreshEquipView();
                    this.RefreshEquipScrollView(false);
                    base.SetActive(this.uiBgTrans, true);
                    this.SetFxCamera();
                    base.SetActive(this.fx_hechengchenggong, false);
                    base.SetActive(this.fx_hechengchenggong, true);
                    // The tip shows the recipe result from nowSelectEquipData, since this reply
                    // path is not given the new item.
                    this.SetTipData(this.nowSelectEquipData);
                    DataEyeSys.Instance.onEventComposeMountEquip(this.nowSelectCompose.ID);
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_InMainCityWindow, null, null);
                    this.m_sendCompose = Time.realtimeSinceStartup + 0.4f;
                    return;
                }, delegate
                {
                    this.m_sendCompose = Time.realtimeSinceStartup + 0.4f;
                    return;
                }, true, false, true);
            }
        }
        else
        {
            if (this.nowSelectEquipData.m_tableData.equiplevel > CAccMgr.Instance.Level)
            {
                WindowRoot.ShowTips(TextData.GetText(2000558, new string[]
                {
                    this.nowSelectEquipData.m_tableData.equiplevel.ToString()
                }));
                return;
            }
            this.m_sendCompose = Time.realtimeSinceStartup + 5f;
            int isDiamond;
            if (!this.m_canDiamond || !this.m_useDiamond)
            {
                isDiamond = 0;
            }
            else
            {
                isDiamond = 1;
            }
            // Mount recipes go through MountSys instead of a direct request, with the diamond
            // choice passed as 1 or 0; the success callback receives the item made.
            MountSys.Instance.MEquipAwakeUpgrade(3, this.nowSelectCompose.ID, 0, isDiamond, delegate(EquipData newEquip)
            {
                // With no item returned the callback stops before any refresh.
                if (newEquip == null)
                {
                    return;
                }
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1, null, -1f, false);
                this.RefreshRedPoint(true);
                this.RefreshEquipView();
                this.RefreshEquipScrollView(false);
                base.SetActive(this.uiBgTrans, true);
                this.SetFxCamera();
                base.SetActive(this.fx_hechengchenggong, false);
                base.SetActive(this.fx_hechengchenggong, true);
                // Unlike the equipment path, the tip uses the item returned by MountSys.
                this.SetTipData(newEquip);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_InMainCityWindow, null, null);
                this.m_sendCompose = Time.realtimeSinceStartup + 0.4f;
                return;
            }, delegate
            {
                this.m_sendCompose = Time.realtimeSinceStartup + 0.4f;
                return;
            });
        }
    }

    /// <summary>
    /// Handles names of the form "tab_N"; the text after the four-character prefix is parsed into
    /// MakeType, so "tab_2" selects MountEquip, then the selection is cleared and the detail
    /// coroutine rebuilds everything.
    /// </summary>
    private bool IsClickTab(GameObject go)
    {
        string name = go.name;
        if (name.Contains("tab_") && name.Length > 4)
        {
            this.currMakeType = (MakeType)int.Parse(name.Substring(4));
            base.SetActive(base.GetTrans(this.selectTab, "bg2"), false);
            this.selectTab = go.transform;
            base.SetActive(base.GetTrans(this.selectTab, "bg2"), true);
            this.Reset();
            base.StartCoroutine(this.InitWindowDetial());
            return true;
        }
        return false;
    }

    /// <summary>
    /// Accordion behavior: clicking a new group collapses the previous one, expands the new one and
    /// selects its first sub-menu; clicking the open group only toggles it and keeps the current
    /// selection.
    /// </summary>
    private bool IsClickMenu(GameObject go)
    {
        if (go.name.Contains("equipMenu"))
        {
            if (this.selectMenu != null)
            {
                base.SetActive(base.GetTrans(this.selectMenu.transform, "but_dakai"), true);
                base.SetActive(base.GetTrans(this.selectMenu.transform, "but_shouqi"), false);
                base.SetActive(base.GetTrans(this.selectMenu.transform, "content"), false);
            }
            if (this.selectMenu != go)
            {
                this.selectMenu = go;
                base.SetActive(base.GetTrans(go.transform, "but_dakai"), false);
                base.SetActive(base.GetTrans(go.transform, "but_shouqi"), true);
                base.SetActive(base.GetTrans(go.transform, "content"), true);
                this.menuSelfShow = true;
            }
            else
            {
                this.menuSelfShow = !this.menuSelfShow;
                base.SetActive(base.GetTrans(go.transform, "but_dakai"), !this.menuSelfShow);
                base.SetActive(base.GetTrans(go.transform, "but_shouqi"), this.menuSelfShow);
                base.SetActive(base.GetTrans(go.transform, "content"), this.menuSelfShow);
                // The table must be repositioned after any height change, and stopping the scroll
                // keeps the list from drifting past the new layout.
                this.menuTable.Reposition();
                this.m_MenuScrollView.StopScroll();
                return true;
            }
            this.menuTable.Reposition();
            this.m_MenuScrollView.StopScroll();
            Transform trans = base.GetTrans(this.selectMenu.transform, "content");
            if (trans.childCount > 0)
            {
                this.IsClickSubMenu(trans.GetChild(0).gameObject);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves the "bg2" highlight to the clicked sub-menu, rebuilds the recipe list for it with the
    /// scroll reset, and lets SelectEq pick the row.
    /// </summary>
    private bool IsClickSubMenu(GameObject go)
    {
        if (go.name.Contains("subMenu"))
        {
            if (this.selectSubMenu != null)
            {
                base.SetActive(base.GetTrans(this.selectSubMenu.transform, "bg2"), false);
            }
            this.selectSubMenu = go;
            base.SetActive(base.GetTrans(go.transform, "bg2"), true);
            this.RefreshEquipScrollView(true);
            this.SelectEq();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Handles "material1" and "material2": the digit after the eight-character prefix minus one
    /// indexes the cost list, so "material2" opens cost[1] in the description window. The click is
    /// claimed even when no recipe or entry exists.
    /// </summary>
    private bool IsMaterialClick(GameObject go)
    {
        string name = go.name;
        if (name.Contains("material") && name.Length > 8)
        {
            int index = int.Parse(name.Substring(8)) - 1;
            if (this.nowSelectCompose != null && this.nowSelectCompose.cost != null && index < this.nowSelectCompose.cost.Count)
            {
                zenrelin.ResItem entry = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(this.nowSelectCompose.cost[index].id);
                EquipDescribWindow.InitWindowByEquip(EquipType.CanCombain, entry, null, 1, false);
                EquipDescribWindow.SetIsNeedGetTargetNum(true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0, "");
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Picks the default recipe row for the selected sub-menu; "subMenu_41" gives 41, last digit 1
    /// is odd, so the first recipe whose set equals the main weapon set is chosen; even digits, as
    /// in "subMenu_42", fall back to row 0.
    /// </summary>
    private void SelectEq()
    {
        int subMenuId = int.Parse(this.selectSubMenu.name.Substring(8));
        int oddSubIndex = (subMenuId % 10 % 2 != 0) ? 1 : 0;
        int selectIndex = 0;
        if (oddSubIndex != 0)
        {
            for (int i = 0; i < this.nowEquipComposes.Count; i++)
            {
                EquipData equipData = new EquipData(this.nowEquipComposes[i].ID);
                if (equipData.m_tableData.set == EquipSys.Instance.GetMainWeaponSet())
                {
                    selectIndex = i;
                    break;
                }
            }
        }
        // The row is found by name, so this must run after the rows have been renamed by the fill
        // callback; if no such row exists nothing is selected.
        Transform trans = base.GetTrans(this.m_EquipScrollView.m_itemParentTrans, "equipItem_" + selectIndex);
        if (trans != null)
        {
            this.IsClickEquipItem(trans.gameObject);
        }
    }

    /// <summary>
    /// Handles "equipItem_N" rows; the text after the ten-character prefix is the index into
    /// nowEquipComposes, so "equipItem_3" selects the fourth recipe and redraws the detail panel.
    /// </summary>
    private bool IsClickEquipItem(GameObject go)
    {
        if (go.name.Contains("equipItem_"))
        {
            if (this.selectEquipItem != null)
            {
                base.SetActive(base.GetTrans(this.selectEquipItem.transform, "item_bg1"), false);
            }
            this.selectEquipItem = go;
            base.SetActive(base.GetTrans(go.transform, "item_bg1"), true);
            int index = int.Parse(this.selectEquipItem.name.Substring(10));
            this.nowSelectCompose = this.nowEquipComposes[index];
            this.RefreshEquipView();
            return true;
        }
        return false;
    }
    /// <summary>
    /// Fills the recipe list for the selected sub-menu in one of two ways: with rePos false and
    /// cached rows it reruns the row callback on the existing rows, keeping list and scroll
    /// position; otherwise it reloads the recipe list, rebuilds the rows and resets the scroll.
    /// </summary>
    private void RefreshEquipScrollView(bool rePos = true)
    {
        if (this.selectSubMenu != null)
        {
            int i;
            int j;
            if (!rePos && this.m_equipScrollTrans != null && this.m_equipScrollTrans.Count > 0 && this.m_equipScrollTrans[0] != null)
            {
                if (this.currMakeType == MakeType.Equip)
                {
                    for (i = 0; i < this.m_equipScrollTrans.Count; i++)
                    {
                        this.RefreshEequipItem(this.m_equipScrollTrans[i], i);
                    }
                }
                else
                {
                    for (j = 0; j < this.m_equipScrollTrans.Count; j++)
                    {
                        this.RefreshMountEequipItem(this.m_equipScrollTrans[j], j);
                    }
                }
            }
            else
            {
                List<CScrollGet> list = new List<CScrollGet>();
                // The key comes from the sub-menu name; for mount recipes the last digit is
                // removed to get the group key, so "subMenu_31" gives 31 - 1 = 30.
                int subMenuId = int.Parse(this.selectSubMenu.name.Substring(8));
                int subIndex = subMenuId % 10;
                if (this.currMakeType == MakeType.Equip)
                {
                    this.nowEquipComposes = EquipSys.Instance.EquipComposeMenuDic[subMenuId];
                    list.Add(new CScrollGet(0, this.nowEquipComposes.Count, new InitBatchCallBack(this.RefreshEequipItem)));
                }
                else
                {
                    this.nowEquipComposes = EquipSys.Instance.GetMountComposes(subMenuId - subIndex);
                    list.Add(new CScrollGet(0, this.nowEquipComposes.Count, new InitBatchCallBack(this.RefreshMountEequipItem)));
                }
                Transform itemParentTrans = this.m_EquipScrollView.m_itemParentTrans;
                // Old rows are renamed first so that only rows the callbacks fill again carry
                // "equipItem_" names for SelectEq's name lookup.
                for (i = 0; i < itemParentTrans.childCount; i++)
                {
                    itemParentTrans.GetChild(i).name = "empty";
                }
                Dictionary<int, List<Transform>> scrollView = this.m_EquipScrollView.GetScrollView(list, false);
                if (scrollView != null && scrollView.Count > 0 && scrollView[0] != null)
                {
                    // The cache is replaced only when the scroll view returns rows; otherwise the
                    // previous rows stay cached.
                    this.m_equipScrollTrans = scrollView[0];
                }
                this.m_EquipScrollView.ResetScrollView(rePos);
                // The list camera is pinned at x -1.6 after each rebuild, keeping its current y.
                this.m_EquipScrollView.GetCamera().transform.localPosition = new Vector3(-1.6f, this.m_EquipScrollView.GetCamera().transform.localPosition.y);
            }
        }
    }

    /// <summary>
    /// Row callback for equipment recipes: it renames the row by index, fills name, icon, quality
    /// and a summary line, and sets the selection, new, locked and better markers. Rows lacking a
    /// "name" child are left untouched.
    /// </summary>
    private void RefreshEequipItem(Transform trans, int transIndex)
    {
        Transform nameTrans = base.GetTrans(trans, "name");
        if (nameTrans == null)
        {
            return;
        }
        Transform lvupTrans = base.GetTrans(trans, "lvup");
        trans.name = TortaDorString.LinkString("equipItem_", transIndex);
        zenrelin.Compose compose = this.nowEquipComposes[transIndex];
        EquipData equipData = new EquipData(compose.ID);
        if (equipData == null || equipData.m_tableData == null)
        {
            return;
        }
        string qulityColor = WindowRoot.GetqulityColor(equipData.m_tableData.quality);
        base.SetLabel(nameTrans, TortaDorString.LinkString(qulityColor, equipData.m_tableData.name));
        Transform iconTrans = base.GetTrans(trans, "ico");
        Transform qualityTrans = base.GetTrans(trans, "quality");
        base.LoadIcon(iconTrans, equipData.m_tableData.icon);
        base.SetQulity(qualityTrans, equipData.m_tableData.quality);
        string str = "";
        // Both branches show the same parts, the level, text 400034, quality and type; only the
        // order of the level and text 400034 differs with IsSoutheastAsia.
        if (Version.Instance.IsSoutheastAsia())
        {
            str = TortaDorString.LinkString(new object[]
            {
                TextData.GetText(400034),
                equipData.m_tableData.equiplevel,
                WindowRoot.GetQualityTextByQuality(equipData.m_tableData.quality),
                WindowRoot.GetEquipTypeText((EquipPos)equipData.m_tableData.pos, (EquipWeaponType)equipData.m_tableData.set)
            });
        }
        else
        {
            str = TortaDorString.LinkString(new object[]
            {
                equipData.m_tableData.equiplevel,
                TextData.GetText(400034),
                WindowRoot.GetQualityTextByQuality(equipData.m_tableData.quality),
                WindowRoot.GetEquipTypeText((EquipPos)equipData.m_tableData.pos, (EquipWeaponType)equipData.m_tableData.set)
            });
        }
        base.SetLabel(base.GetTrans(trans, "txt_present"), str);
        // A rebuilt row that holds the selected recipe becomes selectEquipItem again, so the next
        // selection can remove its highlight.
        if (compose.ID == ((this.nowSelectCompose == null) ? 0 : this.nowSelectCompose.ID))
        {
            base.SetActive(base.GetTrans(trans, "item_bg1"), true);
            this.selectEquipItem = trans.gameObject;
        }
        else
        {
            base.SetActive(base.GetTrans(trans, "item_bg1"), false);
        }
        base.SetActive(base.GetTrans(trans, "ico_new"), this.CheckShowRedPoint(compose));
        // The "panel" overlay covers recipes whose level is above the account level.
        base.SetActive(base.GetTrans(trans, "panel"), equipData.m_tableData.equiplevel > CAccMgr.Instance.Level);
        bool showBetter = this.CheckShowBetterdPoint(compose);
        base.SetActive(lvupTrans, showBetter);
        if (showBetter)
        {
            UILabel nameLabel = nameTrans.GetComponent<UILabel>();
            TweenPosition lvupTween = lvupTrans.GetComponent<TweenPosition>();
            if (nameLabel != null && lvupTween != null)
            {
                // The better marker tween is moved to 15 units right of the name text at both
                // ends; a name at x -50 with width 120 puts it at x 85, keeping each end's y.
                lvupTween.from = new Vector3(nameTrans.localPosition.x + nameLabel.width + 15f, lvupTween.from.y);
                lvupTween.to = new Vector3(nameTrans.localPosition.x + nameLabel.width + 15f, lvupTween.to.y);
            }
        }
    }

    /// <summary>
    /// Row callback for mount recipes; it differs from the equipment row in using the plain name,
    /// the table level field in the summary, no "ico_new" marker, and CheckMountEquipRedPoint for
    /// the "lvup" marker.
    /// </summary>
    private void RefreshMountEequipItem(Transform trans, int transIndex)
    {
        Transform nameTrans = base.GetTrans(trans, "name");
        if (nameTrans == null)
        {
            return;
        }
        Transform lvupTrans = base.GetTrans(trans, "lvup");
        trans.name = TortaDorString.LinkString("equipItem_", transIndex);
        zenrelin.Compose compose = this.nowEquipComposes[transIndex];
        EquipData equipData = new EquipData(compose.ID);
        if (equipData == null || equipData.m_tableData == null)
        {
            return;
        }
        base.SetLabel(nameTrans, equipData.m_tableData.name);
        Transform iconTrans = base.GetTrans(trans, "ico");
        Transform qualityTrans = base.GetTrans(trans, "quality");
        base.LoadIcon(iconTrans, equipData.m_tableData.icon);
        base.SetQulity(qualityTrans, equipData.m_tableData.quality);
        string str = null;
        if (Version.Instance.IsSoutheastAsia())
        {
            str = TortaDorString.LinkString(new object[]
            {
                TextData.GetText(400034),
                equipData.m_tableData.level,
                WindowRoot.GetMountEquipTypeText((MountEquipPos)equipData.m_tableData.pos)
            });
        }
        else
        {
            str = TortaDorString.LinkString(new object[]
            {
                equipData.m_tableData.level,
                TextData.GetText(400034),
                WindowRoot.GetMountEquipTypeText((MountEquipPos)equipData.m_tableData.pos)
            });
        }
        base.SetLabel(base.GetTrans(trans, "txt_present"), str);
        if (compose.ID == ((this.nowSelectCompose == null) ? 0 : this.nowSelectCompose.ID))
        {
            base.SetActive(base.GetTrans(trans, "item_bg1"), true);
            this.selectEquipItem = trans.gameObject;
        }
        else
        {
            base.SetActive(base.GetTrans(trans, "item_bg1"), false);
        }
        base.SetActive(base.GetTrans(trans, "ico_new"), false);
        base.SetActive(base.GetTrans(trans, "panel"), equipData.m_tableData.equiplevel > CAccMgr.Instance.Level);
        bool showRedPoint = EquipSys.CheckMountEquipRedPoint(compose);
        base.SetActive(lvupTrans, showRedPoint);
        if (showRedPoint)
        {
            UILabel nameLabel = nameTrans.GetComponent<UILabel>();
            TweenPosition lvupTween = lvupTrans.GetComponent<TweenPosition>();
            if (nameLabel != null && lvupTween != null)
            {
                lvupTween.from = new Vector3(nameTrans.localPosition.x + nameLabel.width + 15f, lvupTween.from.y);
                lvupTween.to = new Vector3(nameTrans.localPosition.x + nameLabel.width + 15f, lvupTween.to.y);
            }
        }
    }
    /// <summary>
    /// Fills the detail panel from nowSelectCompose: it rebuilds nowSelectEquipData, then shows
    /// icon, quality, coloured name, stats, the first buff's remark and the click handler, and
    /// finishes with the cost display. With no recipe chosen the panel is left as it was.
    /// </summary>
    private void RefreshEquipView()
    {
        if (this.nowSelectCompose == null)
        {
            return;
        }
        Transform trans = base.GetTrans(this.itemTrans, "ico");
        Transform qualityTrans = base.GetTrans(this.itemTrans, "quality");
        Transform desTrans = base.GetTrans(this.itemTrans, "labelDes");
        Transform attrTrans = base.GetTrans(this.itemTrans, "labelAttr");
        Transform nameTrans = base.GetTrans(this.itemTrans, "name");
        this.nowSelectEquipData = new EquipData(this.nowSelectCompose.ID);
        base.LoadIcon(trans, this.nowSelectEquipData.m_tableData.icon);
        base.SetQulity(qualityTrans, this.nowSelectEquipData.m_tableData.quality);
        base.SetLabel(nameTrans, TortaDorString.LinkString(WindowRoot.GetqulityColor(this.nowSelectEquipData.m_tableData.quality), this.nowSelectEquipData.m_tableData.name));
        base.SetLabel(attrTrans, this.GetAttr(this.nowSelectEquipData));
        string buffRemark = "";
        // Only the first buff of the item supplies the description; the description is empty when
        // there is no buff or its entry is not found.
        if (this.nowSelectEquipData.m_tableData.buff != null && this.nowSelectEquipData.m_tableData.buff.Count > 0)
        {
            ResBuff resBuff = ResourceSys.Instance.GetEntry<ResBuffList>(this.nowSelectEquipData.m_tableData.buff[0]) as ResBuff;
            if (resBuff != null)
            {
                buffRemark = resBuff.remark;
            }
        }
        base.SetLabel(desTrans, buffRemark);
        // Items whose table type is 80 get the equipment click handler with label_zuoqi hidden;
        // every other type gets the mount click handler with label_zuoqi shown.
        if (this.nowSelectEquipData.m_tableData.type == 80)
        {
            base.InitToolClickEquip(this.itemTrans, this.nowSelectEquipData, null, null);
            base.SetActive(this.label_zuoqi, false);
        }
        else
        {
            base.InitToolClickMountEquip(this.itemTrans, this.nowSelectEquipData);
            base.SetActive(this.label_zuoqi, true);
        }
        this.RefreshCost();
    }

    /// <summary>
    /// Shows the cost: the last cost entry is the coin amount and any entries before it are
    /// materials. With three entries, e.g. ore, gem and coin, ore fills material1 at x -140 and gem
    /// fills material2; with two entries material1 moves to x -60 and material2 is hidden.
    /// </summary>
    private void RefreshCost()
    {
        if (this.nowSelectCompose != null && this.nowSelectCompose.cost != null && this.nowSelectCompose.cost.Count > 0)
        {
            int coinCount = PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_CoinID)).num;
            int coinCost = this.nowSelectCompose.cost[this.nowSelectCompose.cost.Count - 1].num;
            // The coin label turns red when the owned coin is below the cost; GetShowNumber is
            // given 100000 for both colours.
            if (coinCount >= coinCost)
            {
                base.SetLabel(this.cost_gold, this.GetShowNumber(coinCost, 100000));
            }
            else
            {
                base.SetLabel(this.cost_gold, "[f82b2b]" + this.GetShowNumber(coinCost, 100000));
            }
            if (this.nowSelectCompose.cost.Count > 1)
            {
                this.SetCostItem(this.material1, this.nowSelectCompose.cost[0]);
            }
            this.material1.localPosition = new Vector3((this.nowSelectCompose.cost.Count > 2) ? -140 : -60, -220f, 0f);
            base.SetActive(this.material2, this.nowSelectCompose.cost.Count > 2);
            if (this.nowSelectCompose.cost.Count > 2)
            {
                this.SetCostItem(this.material2, this.nowSelectCompose.cost[1]);
            }
            this.RefreshUseDiamond();
        }
    }

    /// <summary>
    /// Decides whether the missing material can be paid with diamonds; this requires table type 80
    /// and a VIP level at least the constant 501356 value. With three or more cost entries only
    /// cost[1] can be bought and cost[0] must give a GetDiffCostItem value at most 0; with two,
    /// cost[0] is bought. A mall price of 20 and a value of 3 show 60.
    /// </summary>
    private void RefreshUseDiamond()
    {
        if (this.nowSelectEquipData.m_tableData.type == 80 && this.nowSelectCompose != null && this.nowSelectCompose.cost != null && VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(501356))
        {
            if (this.nowSelectCompose.cost.Count > 2)
            {
                if (EquipSys.GetDiffCostItem(this.nowSelectCompose.cost[0]) <= 0 && EquipSys.GetDiffCostItem(this.nowSelectCompose.cost[1]) > 0)
                {
                    int mallPrice = this.GetMallPrice(this.nowSelectCompose.cost[1].id);
                    if (mallPrice > 0)
                    {
                        this.m_canDiamond = true;
                        base.SetActive(this.useDiamondLabel, true);
                        base.SetLabel(this.diamondNumLabel, mallPrice * EquipSys.GetDiffCostItem(this.nowSelectCompose.cost[1]));
                        return;
                    }
                }
            }
            else if (this.nowSelectCompose.cost.Count > 1 && EquipSys.GetDiffCostItem(this.nowSelectCompose.cost[0]) > 0)
            {
                int mallPrice2 = this.GetMallPrice(this.nowSelectCompose.cost[0].id);
                if (mallPrice2 > 0)
                {
                    this.m_canDiamond = true;
                    base.SetActive(this.useDiamondLabel, true);
                    base.SetLabel(this.diamondNumLabel, mallPrice2 * EquipSys.GetDiffCostItem(this.nowSelectCompose.cost[0]));
                    return;
                }
            }
        }
        // Every case that finds no positive price falls through to here, so the option is hidden
        // and compose will refuse missing materials.
        this.m_canDiamond = false;
        base.SetActive(this.useDiamondLabel, false);
    }

    /// <summary>
    /// Asks the Lua "MallSys" system for the item's mall price and truncates the double to int; a
    /// result of 0 or below disables the diamond option.
    /// </summary>
    private int GetMallPrice(int itemId)
    {
        return (int)GameRoot.Instance.GetLuaSystem("MallSys").GetLuaDoubleData("GetMallPriceByItemId", new object[]
        {
            itemId
        });
    }

    /// <summary>
    /// Fills one material slot with icon, quality frame, coloured name and owned/needed count;
    /// owning 3 of 5 shows "3 / 5" with the owned part red, owning enough shows it green. Entries
    /// needing 0 or less leave the slot unchanged.
    /// </summary>
    private void SetCostItem(Transform trans, zenrelin.ComposeCost composeCost)
    {
        if (composeCost.num <= 0)
        {
            return;
        }
        zenrelin.ResItem entry = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(composeCost.id);
        BagItem itemByID = PackSys.CreateInstance().GetItemByID(composeCost.id);
        base.LoadIcon(trans, entry.icon);
        // The extra quality flag is true for item types 17 and 5.
        base.SetQulity(base.GetTrans(trans, "level"), entry.quality, entry.type == 17 || entry.type == 5);
        base.SetLabel(base.GetTrans(trans, "label"), TortaDorString.LinkString(WindowRoot.GetqulityColor(entry.quality), entry.name));
        if (itemByID.num >= composeCost.num)
        {
            base.SetLabel(base.GetTrans(trans, "num"), string.Concat(new object[]
            {
                "[0eef48]",
                itemByID.num,
                "[0eadef] / ",
                composeCost.num
            }));
        }
        else
        {
            base.SetLabel(base.GetTrans(trans, "num"), string.Concat(new object[]
            {
                "[f82b2b]",
                itemByID.num,
                "[0eadef] / ",
                composeCost.num
            }));
        }
    }

    /// <summary>
    /// Builds one line from the item's total stats; only stats above zero are added, each followed
    /// by two spaces, so an item with only hp and attack yields two entries, and null data yields
    /// an empty string.
    /// </summary>
    private string GetAttr(EquipData ed)
    {
        string attrText = "";
        if (ed == null)
        {
            return attrText;
        }
        attrText = "";
        if (ed.m_totalAttr.hp > 0)
        {
            attrText += TextData.GetText(1014, new string[]
            {
                ": ",
                ed.m_totalAttr.hp.ToString()
            });
            attrText += "  ";
        }
        if (ed.m_totalAttr.attack > 0)
        {
            attrText += TextData.GetText(1016, new string[]
            {
                ": ",
                ed.m_totalAttr.attack.ToString()
            });
            attrText += "  ";
        }
        if (ed.m_totalAttr.defense > 0)
        {
            attrText += TextData.GetText(1018, new string[]
            {
                ": ",
                ed.m_totalAttr.defense.ToString()
            });
            attrText += "  ";
        }
        if (ed.m_totalAttr.magicDefense > 0)
        {
            attrText += TextData.GetText(1019, new string[]
            {
                ": ",
                ed.m_totalAttr.magicDefense.ToString()
            });
            attrText += "  ";
        }
        if (ed.m_totalAttr.crit > 0)
        {
            attrText += TextData.GetText(1021, new string[]
            {
                ": ",
                ed.m_totalAttr.crit.ToString()
            });
            attrText += "  ";
        }
        if (ed.m_totalAttr.hit > 0)
        {
            attrText += TextData.GetText(1020, new string[]
            {
                ": ",
                ed.m_totalAttr.hit.ToString()
            });
            attrText += "  ";
        }
        if (ed.m_totalAttr.dodge > 0)
        {
            attrText += TextData.GetText(1015, new string[]
            {
                ": ",
                ed.m_totalAttr.dodge.ToString()
            });
            attrText += "  ";
        }
        return attrText;
    }

    /// <summary>
    /// Shows a drop tip for the made item from a small pool: while three or more tips are queued
    /// the oldest is reused, so the fourth success replays the first tip. A dequeued tip that Unity
    /// reports as null, such as one destroyed by Reset, empties the queue and a new tip is created.
    /// </summary>
    private void SetTipData(EquipData info)
    {
        Transform tipTrans = null;
        if (this.m_dropTipTrans.Count >= 3)
        {
            tipTrans = (Transform)this.m_dropTipTrans.Dequeue();
            if (tipTrans == null)
            {
                this.m_dropTipTrans.Clear();
            }
        }
        if (tipTrans == null)
        {
            // New tips are parented under the tip root at its origin with unit scale, so they
            // share its layer and camera.
            GameObject tipObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "drop_tip", RessStorgeType.RST_Never, false, this);
            tipObj.name = "drop_tip";
            tipTrans = tipObj.transform;
            tipTrans.parent = this.uiBgTrans;
            tipTrans.localPosition = Vector3.zero;
            tipTrans.localScale = Vector3.one;
        }
        if (info != null && info.m_tableData != null && tipTrans != null)
        {
            base.SetActive(tipTrans, true);
            // Type 80 takes quality from the table row, type 70 from the equip data's mount
            // quality; tips of other types are activated but not refilled.
            if (info.m_tableData.type == 80)
            {
                base.SetSprite(base.GetTrans(tipTrans, "icon"), info.m_tableData.icon);
                base.SetLabel(base.GetTrans(tipTrans, "name"), TortaDorString.LinkString(new object[]
                {
                    WindowRoot.GetqulityColor(info.m_tableData.quality),
                    info.m_tableData.name,
                    " X1"
                }));
                base.SetItemQulity(base.GetTrans(tipTrans, "quality"), info.m_tableData);
                this.CheckGemIsCanShow(tipTrans, info.m_tableData, true, null);
            }
            else if (info.m_tableData.type == 70)
            {
                base.SetSprite(base.GetTrans(tipTrans, "icon"), info.m_tableData.icon);
                base.SetLabel(base.GetTrans(tipTrans, "name"), TortaDorString.LinkString(new object[]
                {
                    WindowRoot.GetqulityColor(info.m_mountEquipQuality),
                    info.m_tableData.name,
                    " X1"
                }));
                base.SetQulity(base.GetTrans(tipTrans, "quality"), info.m_mountEquipQuality);
                this.CheckGemIsCanShow(tipTrans, info.m_tableData, true, null);
            }
            base.PlayTweensInChildren(tipTrans, true);
        }
        // Every tip, new or reused, gets its hide callback rebound and goes to the back of the
        // queue.
        this.SetTweenEndFunc(tipTrans);
        this.m_dropTipTrans.Enqueue(tipTrans);
    }

    /// <summary>
    /// Hides the tip when its first tweener finishes; clearing onFinished first keeps callbacks
    /// from piling up on a reused tip.
    /// </summary>
    private void SetTweenEndFunc(Transform trans)
    {
        UITweener[] componentsInChildren = trans.GetComponentsInChildren<UITweener>();
        if (componentsInChildren != null && componentsInChildren.Length != 0)
        {
            componentsInChildren[0].onFinished.Clear();
            componentsInChildren[0].onFinished.Add(new EventDelegate(delegate
            {
                base.SetActive(trans, false);
                return;
            }));
        }
    }

    /// <summary>
    /// Draws the tip root through its own camera: the root gets a UIPanel and an unused layer, and
    /// a camera named "fxCamera" is created once under it. That camera renders and takes events
    /// only from that layer, and sits two depth steps above the window camera so tips and effect
    /// appear on top.
    /// </summary>
    public void SetFxCamera()
    {
        if (this.uiBgTrans != null)
        {
            TortaDorTools.GetOrAddComponent<UIPanel>(this.uiBgTrans.gameObject);
            int layer = TortaDorWindowMgr.Instance.getUnusedLayer(2, this.m_currentTrans, null);
            Transform cameraTrans = base.GetTrans(this.uiBgTrans, "fxCamera");
            if (cameraTrans == null)
            {
                cameraTrans = ((GameObject)ResourceMgr.GetInstantiateAsset(ResourceMgr.GetCameraRessType(), "UICamera", RessStorgeType.RST_Never, true, this)).transform;
                cameraTrans.parent = this.uiBgTrans;
                cameraTrans.name = "fxCamera";
                cameraTrans.localPosition = new Vector3(0f, -40f);
                cameraTrans.localScale = Vector3.one;
            }
            base.SetActive(cameraTrans, true);
            Camera fxCamera = TortaDorTools.GetOrAddComponent<Camera>(cameraTrans.gameObject);
            UICamera fxUICamera = TortaDorTools.GetOrAddComponent<UICamera>(cameraTrans.gameObject);
            WindowRoot.SetLayer(this.uiBgTrans.gameObject, layer);
            if (fxCamera != null)
            {
                fxCamera.enabled = true;
                TortaDorTools.SetCameraDepth(fxCamera, this.m_cameraStruct.m_depth + 2);
                // Masks are bit flags per layer; layer 9 gives 1 << 9 = 512, so only that layer is
                // drawn and clicked.
                fxCamera.cullingMask = (1 << layer);
                fxUICamera.eventReceiverMask = (1 << layer);
                fxUICamera.enabled = true;
            }
            base.SetActive(this.uiBgTrans, false);
            base.SetActive(this.uiBgTrans, true);
        }
    }

    /// <summary>
    /// True when any recipe in the better-recipe dictionary has the same ID as one in the given
    /// list; an empty dictionary or list gives false.
    /// </summary>
    private bool CheckShowRedPoint(List<zenrelin.Compose> componets)
    {
        int i = 0;
        int num;
        while (i < this.nowBetterComposeDic.Count)
        {
            if (componets.FindIndex((zenrelin.Compose x) => x.ID == this.nowBetterComposeDic.GetValue(i).ID) != -1)
            {
                return true;
            }
            num = i;
            i = num + 1;
        }
        return false;
    }

    /// <summary>
    /// True when the recipe's ID matches any entry in the better-recipe dictionary.
    /// </summary>
    private bool CheckShowRedPoint(zenrelin.Compose componet)
    {
        for (int i = 0; i < this.nowBetterComposeDic.Count; i++)
        {
            if (componet.ID == this.nowBetterComposeDic.GetValue(i).ID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the result item from the recipe ID and asks EquipSys whether it is better, passing
    /// EquipPos.None.
    /// </summary>
    private bool CheckShowBetterdPoint(zenrelin.Compose componet)
    {
        EquipData equipData = new EquipData(componet.ID);
        return EquipSys.Instance.CheckIsBetter(equipData, EquipPos.None);
    }

    /// <summary>
    /// True when any mount recipe in the list is flagged by CheckMountEquipRedPoint; a null or
    /// empty list gives false.
    /// </summary>
    private bool CheckCanCombain(List<zenrelin.Compose> compositems)
    {
        if (compositems == null)
        {
            return false;
        }
        for (int i = 0; i < compositems.Count; i++)
        {
            if (EquipSys.CheckMountEquipRedPoint(compositems[i]))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Passes the drag setting on to both scroll views as well as the base window.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (this.m_MenuScrollView != null)
        {
            this.m_MenuScrollView.SetCanDrag(canDrag);
        }
        if (this.m_EquipScrollView != null)
        {
            this.m_EquipScrollView.SetCanDrag(canDrag);
        }
    }

    /// <summary>
    /// Clears all selection before a tab is rebuilt: running coroutines are stopped unless both
    /// real-time memory-clear flags are set, highlights are removed and the selections nulled so
    /// InitWindowDetial starts from the first group.
    /// </summary>
    private void Reset()
    {
        if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
        {
            base.StopAllCoroutines();
        }
        if (this.selectMenu != null)
        {
            base.SetActive(base.GetTrans(this.selectMenu.transform, "but_dakai"), true);
            base.SetActive(base.GetTrans(this.selectMenu.transform, "but_shouqi"), false);
            base.SetActive(base.GetTrans(this.selectMenu.transform, "content"), false);
        }
        this.selectMenu = null;
        if (this.selectSubMenu != null)
        {
            base.SetActive(base.GetTrans(this.selectSubMenu.transform, "bg2"), false);
        }
        this.selectSubMenu = null;
        if (this.selectEquipItem != null)
        {
            base.SetActive(base.GetTrans(this.selectEquipItem.transform, "item_bg1"), false);
        }
        this.selectEquipItem = null;
        if (this.uiBgTrans != null)
        {
            // Drop tips are destroyed by name, walking the root's children from the last one; the
            // queue still holds them, which SetTipData handles by clearing it when it dequeues a
            // destroyed tip.
            for (int i = this.uiBgTrans.childCount - 1; i >= 0; i--)
            {
                if (this.uiBgTrans.GetChild(i).name == "drop_tip")
                {
                    UnityEngine.Object.Destroy(this.uiBgTrans.GetChild(i).gameObject);
                }
            }
        }
    }

    /// <summary>
    /// When the window regains focus it redraws the detail panel and the markers from cached data,
    /// without refetching the better-recipe list.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        this.RefreshEquipView();
        this.RefreshRedPoint(false);
    }
}
