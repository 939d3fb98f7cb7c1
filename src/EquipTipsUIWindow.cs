/*
 * Shows a tips popup with details and actions for one selected thing: a bag entry (equipment,
 * mount equipment, fuwen, fuwen debris, wing, avatar, treasure map or plain item), a card, mount
 * or weapon passed as an object with a TipsEnum, or a suit-buff or fuwen drag-buff description.
 * Callers first store the target through one of the static setters, whose fields are shared and
 * outlive any one opening; InitWindow checks them and, one frame later, InitWindowDetail picks a
 * view by open state, places action buttons in fixed slots through RefreshBtns and fills scroll
 * sections through CScrollGet callbacks bound to the templates cached in SetUIElement. Clicks are
 * dispatched by widget name to handlers that open other windows, show confirmation dialogs or send
 * network requests, usually closing this window once the reply arrives. For a piece that is not
 * worn, a second scroll view beside the main one shows the worn piece it is compared with.
 */
using tortador;
using zenrelin;
using LuaInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// All viewing state is held in static fields, so the setters work without a window reference;
/// instance fields hold only cached transforms, the two scroll views and the dot colours.
/// </summary>
public class EquipTipsUIWindow : WindowRoot
{
    /// <summary>
    /// Panel holding the main tip. InitWindowDetail puts it back at (0, 4, 0) on every refresh, and
    /// ShowOtherEquipTip moves it to x 162 so the comparison panel under new_ui_root fits beside
    /// it.
    /// </summary>
    private Transform now_ui_root;
    private Transform m_nameTrans;
    /// <summary>
    /// Scroll hint. RefreshArrow shows it only while the scroll content is taller than the visible
    /// box, and clicking it runs OnScrollArrowClick.
    /// </summary>
    private Transform m_arrowTrans;
    /// <summary>
    /// Price label under the bottom node; RefreshMoney writes the sell price or the item price
    /// here.
    /// </summary>
    private Transform m_moneyTrans;
    private Transform m_upgradeBtnTrans;
    private Transform m_jinjieBtnTrans;
    private Transform m_awakeBtnTrans;
    private Transform m_equip2BtnTrans;
    private Transform m_equip1BtnTrans;
    private Transform m_equipBtnTrans;
    private Transform m_unEquipBtnTrans;
    private Transform m_saleBtnTrans;
    /// <summary>
    /// Bottom strip holding the sale button. It is switched together with m_saleBtnTrans
    /// throughout, and RefreshBtns turns both on by default before the per-type rules hide them
    /// again.
    /// </summary>
    private Transform m_bottomTrans;
    private Transform m_composeBtnTrans;
    private Transform m_useBtnTrans;
    private Transform m_resolveBtnTrans;
    /// <summary>
    /// Bottom description used by the suit-buff and drag-buff views; its zdl/value child receives
    /// the score those views compute.
    /// </summary>
    private Transform m_btmDescTrans;
    private Transform m_scrollViewRootNode;
    /// <summary>
    /// Fallback background for the equipment icon section, used when the icon section has no
    /// grandparent to search under.
    /// </summary>
    private Transform m_equipIconItemBg;
    private Transform m_shengpinBtnTrans;
    /// <summary>
    /// Refine button on the comparison panel. ShowOtherEquipTip shows it only when comparing mount
    /// equipment; equipment uses m_eqJinglianbtnTrans on the main panel instead.
    /// </summary>
    private Transform m_jinglianbtnTrans;
    private Transform m_eqJinglianbtnTrans;

    /// <summary>
    /// Hidden at the start of every InitWindowDetail and RefreshBtns; only the TREASURE_MAP branch
    /// of RefreshBtns turns it on, and HideAllBtn does not touch it.
    /// </summary>
    private Transform m_jiandingBtnTrans;
    /// <summary>
    /// Shown by RefreshBtns for a treasure map that needs no appraisal; clicking it sends the use
    /// request.
    /// </summary>
    private Transform m_xunbaoBtnTrans;

    // 滚动列表
    TortaDorScollView m_scrollView;
    /// <summary>
    /// Section templates in a fixed order. The Refresh methods pass these positions as the first
    /// CScrollGet argument: 0 equipment icon, 1 attributes, 2 star, 3 awake buffs, 4 orange
    /// attributes, 5 description, 6 item icon, 7 suit, 8 fuwen suit, 9 fuwen attributes, 10
    /// advanced attributes. Reordering the Add calls in SetUIElement changes which template each
    /// section uses.
    /// </summary>
    List<CScrollConstruct> m_scrollViewCS;

    // 按钮位置列表（从上往下）
    float[] m_btnPos = new float[] { -267, -210, -152, -95, -42 };

    // 属性设定
    Vector2 m_attrScale = new Vector2(332, 5);

    // 当前正在查看的对象
    static WeaponBagItem m_item;                // 装备、道具

    /// <summary>
    /// Set only by SetAvatarTipsInfo together with m_avatarDetailInfo; when both are non-null the
    /// avatar sections show the detailed description and the pos_lev label instead of the item's
    /// own stats.
    /// </summary>
    static Opponent m_avatarBasic;          // 时装无flag参数的时候，传过来的查看对方的数据结构
    static DetailInfo m_avatarDetailInfo;   // 时装无flag参数的时候，传过来的查看对方的数据结构

    // 设定提示信息（走通用提示函数的调用这个接口）
    static object m_info;                       // 以下通用数据结构
    /// <summary>
    /// Chooses which renderer RefreshScrollView calls for m_info; it is read only when m_item is
    /// null.
    /// </summary>
    static TipsEnum m_tips;

    #region 新加的调用接口

    // 查看套装
    static ResEquipSuitBuff m_suiBuffConfig = null;  // 配置表数据

    /// <summary>
    /// When non-null, RefreshSuitBuffDesc counts suit pieces from this data instead of from the
    /// local player's equipment.
    /// </summary>
    static DetailInfo m_ElsePlayDetailinfo = null;  // 查看别人的套装属性时传入的数据

    // 查看符文底纹
    static CFuWenInfoItem m_fuwenItemInfo = null;

    /// <summary>
    /// Tier ID shown by RefreshFuWenDragBuffDesc; the following tier is looked up as this value
    /// plus one.
    /// </summary>
    static int m_fuwenDragBuffID = 0;
    /// <summary>
    /// Written by every setter except SetAvatarTipsInfo; InitWindowDetailSuitBuff branches on it.
    /// </summary>
    static int m_buffTipType = 0;   // 0:查看抽取符文的属性 1:查看拖拽符文属性的Tips
    #endregion

    /// <summary>
    /// Entry point for bag entries: stores the entry with an optional suit config and fuwen info,
    /// and clears the avatar, generic and drag-buff fields so data left from an earlier tip does
    /// not mix into this one, since all of them are static.
    /// </summary>
    static public void SetTipsInfo(WeaponBagItem tItem, ResEquipSuitBuff suitBuffConfig = null, CFuWenInfoItem fuwenItem = null)
    {
        m_item = tItem;
        m_suiBuffConfig = suitBuffConfig;
        m_fuwenItemInfo = fuwenItem;
        m_fuwenDragBuffID = 0;
        m_buffTipType = 0;

        m_avatarBasic = null;
        m_avatarDetailInfo = null;
        m_info = null;
        m_ElsePlayDetailinfo = null;
    }

    /// <summary>
    /// Entry point for non-bag objects: m_info and m_tips drive the second branch of
    /// RefreshScrollView. m_item is not touched here; RefreshScrollView reads m_info only when
    /// m_item is null, and the close path of InitWindow is what sets m_item to null.
    /// </summary>
    static public void SetTipsInfo(object tInfo, TipsEnum tips)
    {
        m_info = tInfo;
        m_tips = tips;
        m_suiBuffConfig = null;
        m_ElsePlayDetailinfo = null;

        m_fuwenItemInfo = null;
        m_fuwenDragBuffID = 0;
        m_buffTipType = 0;

        m_avatarBasic = null;
        m_avatarDetailInfo = null;
    }

    /// <summary>
    /// Avatar entry point. The two extra structures let RefreshAavatarIcon and RefreshAvatarAttr
    /// show another player's avatar data; suit, fuwen and generic fields keep whatever they held.
    /// </summary>
    static public void SetAvatarTipsInfo(WeaponBagItem tItem, Opponent basic, DetailInfo detail)
    {
        m_item = tItem;
        m_avatarBasic = basic;
        m_avatarDetailInfo = detail;
        m_ElsePlayDetailinfo = null;

    }

    /// <summary>
    /// Suit-buff entry point. m_item and m_info are not touched, and the config is read only when
    /// InitWindowDetail sees the PACKAGE_SHOW_SUIT_BUFF open state. Passing info switches the piece
    /// count to another player's data.
    /// </summary>
    static public void SetEquipSuitTipsInfo(ResEquipSuitBuff suitBuffConfig, DetailInfo info = null)
    {
        m_suiBuffConfig = suitBuffConfig;
        m_ElsePlayDetailinfo = info;
        m_fuwenDragBuffID = 0;

        m_fuwenItemInfo = null;
        m_buffTipType = 0;
    }

    /// <summary>
    /// Drag-buff entry point. It clears the suit config and sets m_buffTipType to 1, which lets
    /// InitWindowDetailSuitBuff continue although m_suiBuffConfig is null and routes it to
    /// RefreshScrollViewDragBuff.
    /// </summary>
    static public void SetFuWenDragBuffInfo(int fuwenDragBufID)
    {
        m_suiBuffConfig = null;
        m_ElsePlayDetailinfo = null;

        m_fuwenDragBuffID = fuwenDragBufID;
        m_fuwenItemInfo = null;
        m_buffTipType = 1;
    }

    /// <summary>
    /// Opening sets up the camera and base window, checks that something is set to show, blanks
    /// both name labels, makes sure the scroll view exists and schedules InitWindowDetail one frame
    /// later; closing clears the bag entry and the suit config.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            // With no bag entry and no generic object, any state other than 2 closes the window at
            // once by running the close path of this same method.
            if (m_item == null && m_info == null && state != 2)
            {
                InitWindow (false, 0);
                return;
            }
            // Both name labels are emptied now because their real text is written only by the
            // delayed InitWindowDetail; otherwise the previous tip's name would stay for that
            // frame.
            SetLabel(m_nameTrans, "");
            SetLabel(GetTrans(new_ui_root, "label_name"), "");
            InitScrollView();
            // InitWindowDetail is deferred by one frame through TimerSys; it relies on
            // m_scrollView, which InitScrollView has just ensured.
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
                {
                    InitWindowDetail();
                }, 1);
        }
        else
        {
            // Only these two statics are cleared here; the rest keep their values until the next
            // Set call overwrites them.
            m_item = null;
            m_suiBuffConfig = null;
        }
    }

    protected override void CreateWindow()
    {
        // SetUIElement runs after the base window is created and looks up every child transform by
        // name once, so the rest of the class works with the cached fields.
        base.CreateWindow();

        SetUIElement();
    }

    /// <summary>
    /// Root of the comparison panel shown beside the main tip by ShowOtherEquipTip;
    /// InitWindowDetail hides it again on every refresh.
    /// </summary>
    Transform new_ui_root;

    void SetUIElement()
    {
        new_ui_root = GetTrans(transform, "new_ui_root");
        now_ui_root = GetTrans(transform, "now_ui_root");
        m_nameTrans = GetTrans(now_ui_root, "label_name");
        m_arrowTrans = GetTrans(now_ui_root, "scrollArrow");

        Transform btmTrans = GetTrans(now_ui_root, "bottom");
        m_moneyTrans = GetTrans(btmTrans, "num");

        m_upgradeBtnTrans = GetTrans(now_ui_root, "upgradebtn");
        m_jinjieBtnTrans = GetTrans(now_ui_root, "jinjiebtn");

        m_awakeBtnTrans = GetTrans(now_ui_root, "awakebtn");
        m_equip2BtnTrans = GetTrans(now_ui_root, "equip2btn");
        m_equip1BtnTrans = GetTrans(now_ui_root, "equip1btn");
        m_equipBtnTrans = GetTrans(now_ui_root, "equipbtn");

        m_unEquipBtnTrans = GetTrans(now_ui_root, "unequipbtn");
        m_saleBtnTrans = GetTrans(now_ui_root, "salebtn");
        m_bottomTrans = GetTrans(now_ui_root, "bottom");

        m_scrollViewRootNode = GetTrans(now_ui_root, "scroll_view_root");

        m_composeBtnTrans = GetTrans(now_ui_root, "composebtn");
        m_useBtnTrans = GetTrans(now_ui_root, "usebtn");

        m_resolveBtnTrans = GetTrans(now_ui_root, "resolvebtn");

        m_shengpinBtnTrans = GetTrans(now_ui_root, "shengpin");

        m_eqJinglianbtnTrans = GetTrans(now_ui_root, "eqJinglianbtn");

        // 滚动列表
        m_scrollViewCS = new List<CScrollConstruct>();

        // The items node is hidden once here; nothing else in this class turns it back on.
        Transform itemtrans = GetTrans(now_ui_root, "items");
        SetActive(itemtrans, false);

        // 装备大图标+装备属性
        CScrollConstruct CS1 = new CScrollConstruct(GetTrans(now_ui_root, "EquipIconItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS1);

        // 属性显示
        CScrollConstruct CS2 = new CScrollConstruct(GetTrans(now_ui_root, "AttrItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS2);

        // 装备星级
        CScrollConstruct CS3 = new CScrollConstruct(GetTrans(now_ui_root, "AwakeItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS3);

        // 觉醒属性
        CScrollConstruct CS4 = new CScrollConstruct(GetTrans(now_ui_root, "AwakeBuffItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS4);

        // 橙色武器属性
        CScrollConstruct CS5 = new CScrollConstruct(GetTrans(now_ui_root, "OrangeAttrItem").gameObject, new Vector2(m_attrScale.x, 0f));
        // The orange-attribute template uses the same width but 0 instead of 5 for the second
        // component of the size vector the other templates share.
        m_scrollViewCS.Add(CS5);

        // 描述
        CScrollConstruct CS6 = new CScrollConstruct(GetTrans(now_ui_root, "DescItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS6);

        // 物品icon
        CScrollConstruct CS7 = new CScrollConstruct(GetTrans(now_ui_root, "ItemIconItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS7);

        // 套装
        CScrollConstruct CS8 = new CScrollConstruct(GetTrans(now_ui_root, "SuitItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS8);

        // 符文套装
        CScrollConstruct CS9 = new CScrollConstruct(GetTrans(now_ui_root, "fuwenTaoZhuangItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS9);

        // 符文属性
        CScrollConstruct CS10 = new CScrollConstruct(GetTrans(now_ui_root, "WeaponFuWenItem").gameObject, m_attrScale);
        m_scrollViewCS.Add(CS10);

        // 进阶属性
        CScrollConstruct CS = new CScrollConstruct(GetTrans(now_ui_root, "AdvAttrItem").gameObject, m_attrScale);
        // Added last, so it sits at position 10, the number RefreshWeapon and RefreshOtherWeapon
        // pass for advanced attributes.
        m_scrollViewCS.Add(CS);

        m_btmDescTrans = GetTrans(now_ui_root, "btm_desc");

        m_equipIconItemBg = GetTrans(now_ui_root, "EquipIconItemBg");

        // This refine button is looked up under new_ui_root; eqJinglianbtn on the main panel is a
        // separate object that HandleWidgetClick routes to the same handler.
        m_jinglianbtnTrans = GetTrans(new_ui_root, "jinglianbtn");

        m_jiandingBtnTrans = GetTrans(now_ui_root, "jianding");
        m_xunbaoBtnTrans = GetTrans(now_ui_root, "xunbao");
    }

    /// <summary>
    /// Clicks rejected by CheckBtnCanClick are dropped before the base handler runs; the rest are
    /// dispatched on the clicked GameObject's name, and since the switch has no default case, a
    /// renamed prefab node simply stops reaching its handler.
    /// </summary>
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
        string widgetName = gb.name;
        switch (widgetName)
        {
            case "closebtn":
                InitWindow(false);
                break;
            case "bg_blk":
                InitWindow(false);
                break;
            // Upgrade, awake and jinjie open another window and close this one at once; the equip,
            // sale, use and similar handlers leave closing to their own callbacks or dialogs.
            case "upgradebtn":                      // 装备升级
                OnUpgradeClicked();
                InitWindow(false);
                break;
            case "awakebtn":
                OnAwakeBtnClicked();
                InitWindow(false); 
                break;
            case "jinjiebtn":                       // 装备进阶
                OnJinjieBtnClicked();
                InitWindow(false);
                break;
            case "equip2btn":                       // 装备二号武器
                OnEquip2BtnClicked();
                break;
            case "equip1btn":                       // 装备一号武器
                OnEquip1BtnClicked();
                break;
            case "equipbtn":                        // 装备装备
                OnEquipBtnClicked();
                break;
            case "unequipbtn":                      // 装备卸下
                OnUnEquipBtnClicked();
                break;
            case "salebtn":                         // 装备出售
                OnSaleBtnClicked();
                break;
            case "composebtn":                      // 符文、装备、物品、神装碎片合成（符文卸下装备碎片）
                OnComposeBtnClick();
                break;
            case "usebtn":                          // 使用礼包等
                OnUseBtnClick();
                break;
            case "resolvebtn":
                OnResolveClick();         // 装备分解
                break;
            case "scrollArrow":
                OnScrollArrowClick();               // 滚动箭头
                break;
            case "shengpin":                       // 装备升品
                OnShengPinBtnClick();
                break;
            case "jinglianbtn":
            case "eqJinglianbtn":
                OnJingLianBtnClicked();
                break;
            case "jianding":
                OnJianDingBtnClicked();
                break;
            case "xunbao":
                OnXunBaoBtnClicked();
                break;
        }
    }
    /// <summary>
    /// Equipment opens the equipment refine window and mount equipment the mount refine window,
    /// each after setting a static selection field on that window; any other type only closes the
    /// tip.
    /// </summary>
    void OnJingLianBtnClicked()
    {
        if (m_item.m_type == EquipSys.EQUIP_TYPE)
        {
            EquipJinglianWindow.SelectEquip = m_item.m_equip;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_jinglian_ui_window, true);
        }
        else if (m_item.m_type == MountSys.MOUNT_EQUIP_TYPE)
        {
            MountEquipJinglianWindow.SelectMountEquip = m_item.m_equip;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.jinglian_tips_ui_window, true);
        }
        InitWindow(false);
    }

    /// <summary>
    /// itemNum is read before the request and captured by the success callback. Each success
    /// decrements it; once it reaches 0 the tip switches to a new treasure map entry built from the
    /// response ID, otherwise it keeps the current entry. Example: holding 1 map, 1 becomes 0 and
    /// the appraised map is shown; holding 3, it becomes 2 and the same map stays. Either way the
    /// window is redrawn and a tip names the resulting item.
    /// </summary>
    public void OnJianDingBtnClicked()
    {
        int itemNum = PackSys.CreateInstance().GetSPItemCountByID(m_item.m_item.ID);
        TreasureMapSys.Instance.Appraisal(m_item.m_item.ID, (msg) =>
        {
            if (--itemNum <=0)
            {
                m_item = new WeaponBagItem();
                m_item.m_item = ResourceSys.Instance.GetEntry<ResItemsList>(msg.body.appraisalRsp.id) as ResItem;
                m_item.m_type = WeaponBagItem.TREASURE_MAP;
            }
            this.InitWindowDetail();
            var itemInfo = ResourceSys.Instance.GetEntry<ResItemsList>(msg.body.appraisalRsp.id) as ResItem;
            ShowTips(TextData.GetText(2000958, itemInfo.name));
        }, (msg) =>
        {
        }
        );
    }

    /// <summary>
    /// Sends the use request and closes immediately without waiting for the reply; both callbacks
    /// are empty.
    /// </summary>
    public void OnXunBaoBtnClicked()
    {
        TreasureMapSys.Instance.Use(m_item.m_item.ID, (msg) =>
        {
        }, (msg) =>
        {
        }
        );
        this.InitWindow(false);
    }

    /// <summary>
    /// 装备升品
    /// </summary>
    void OnShengPinBtnClick()
    {
        // Mount equipment opens the mount equipment window in its shengpin state; every other type
        // hands m_item to QiangHuaNewUIWindow in its shengpin state. The tip closes either way.
        if (m_item.m_type == MountSys.MOUNT_EQUIP_TYPE)
        {
            MountEquipUpWindow.SelectMountEquip = m_item.m_equip;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.mountEquipUp_ui_window, true, MountEquipUpWindow.WIN_STATE_SHENG_PIN);
        }else
        {
            QiangHuaNewUIWindow.m_item = m_item;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, QiangHuaNewUIWindow.WIN_STATE_SHENG_PIN);
        }
        InitWindow(false);
    }

    /// <summary>
    /// Dispatches on m_item.m_type, and each branch decides itself whether and when to close: some
    /// close at once, some only in a network reply, and some, such as a task item that cannot be
    /// accepted, leave the tip open. Types not listed do nothing.
    /// </summary>
    void OnUseBtnClick()
    {
        if(m_item.m_type == WeaponBagItem.BAG_SELECT_PRICE_GIFT)
        {
            HandleWeaponSelectPriceBag.OpenWeaponSelectPriceBagWin(m_item.m_item.ID);
            InitWindow(false);
        }
        else if (m_item.m_type == WeaponBagItem.BAG_GIFT)
        {
            CSPackageBody msg = new CSPackageBody();
            msg.bagGiftUseReq = new CSBagGiftUseReq();
            msg.bagGiftUseReq.id = m_item.m_item.ID;
            msg.bagGiftUseReq.num = 1;
            // Uses one gift; on reply the bag view refresh event fires, a tip is built from the
            // item's first attr value and the window closes.
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE, msg, (SCPackage sc) =>
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                ShowTips(TextData.GetText(2949, m_item.m_item.attr[0].ToString()));
                InitWindow(false);
            });
        }
        else if (m_item.m_type == WeaponBagItem.TASK_ITEM)
        {
            Task task;
            // A return value of 0 stores the item in UITempDataPool and opens the acceptance
            // window; any other value falls through and the tip stays open.
            int accTaskRet = TaskSys.Instance.GetCanAcceptTaskByItem(m_item.m_item.ID, true, out task);
            if (accTaskRet == 0)
            {
                UITempDataPool.InsetData(EnumUITempData.ETD_AcceptTaskItem, m_item.m_item);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.xiangyaoling_use_ui_window, true);
                InitWindow(false);
                return;
            }
        }
        else if (m_item.m_type == WeaponBagItem.VIP_CARD)
        {
            // Only when IsTLPlatform or IsVNPlatform holds and only for the two VIP item IDs;
            // RefreshBtns applies the same test before showing the use button, so other cards
            // never get here through that button.
            if((Version.Instance.IsTLPlatform() || Version.Instance.IsVNPlatform()) && (m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_ZZ || m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_MONTH))
            {
                // The diamond UI info is queried first; the reply decides between using the card
                // straight away and asking for confirmation.
                SendNetRequest(CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, null, (msg) =>
                {
                    // If the card is the zhizun one and zhizun_flag is 0, it is used at once
                    // without a dialog.
                    if(m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_ZZ && msg.body.DiamondUIinfoRsp.zhizun_flag == 0)
                    {
                        SendZhiZunKaToSvr((msg1) =>
                        {
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                            InitWindow(false);
                            ShowTips(TextData.GetText(7000001));
                        });
                        return;
                    }
                    // The month card is used directly while yueka_month is below 3: 2 goes
                    // straight through, while 3 or more falls through to the confirmation dialog.
                    if (m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_MONTH && msg.body.DiamondUIinfoRsp.yueka_month < 3)
                    {
                        SendZhiZunKaToSvr((msg1) =>
                        {
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                            InitWindow(false);
                            ShowTips(TextData.GetText(7000004));
                        });
                        return;
                    }
                    // Callbacks are written to static fields of HandleSecErrorWindow before it is
                    // opened; confirming uses the card and then closes both windows, declining
                    // closes both without a request.
                    HandleSecErrorWindow.m_okCallBack = (o1, o2) =>
                    {
                        SendZhiZunKaToSvr((msg1) =>
                        {
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                            InitWindow(false);
                        });
                    };
                    HandleSecErrorWindow.m_noCallBack = (o1, o2) =>
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                        InitWindow(false);
                    };
                    // The dialog title depends on which of the two card IDs is being used.
                    if (m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_ZZ)
                    {
                        HandleSecErrorWindow.m_titleStr = TextData.GetText(7000000);
                    }else if (m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_MONTH)
                    {
                        HandleSecErrorWindow.m_titleStr = TextData.GetText(7000003);
                    }
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, true, 110);
                }, null, true, false, true);
            }
        }
        else if (m_item.m_type == WeaponBagItem.PET_CALL)
        {
            // Pet calls need downloaded assets; when they are missing the download window is
            // offered instead and the tip stays open.
            if (!DownLoadSys.Instance.CheckIsAssetsReady())
            {
                DownLoadSys.Instance.ShowSelectDownloadWindow();
                return;
            }
            // The item's equiplevel is compared with the account level; a level that is too low
            // shows an error window and keeps the tip open.
            if(m_item.m_item.equiplevel > CAccMgr.Instance.Level)
            {
                ShowErrorWindow(61901);
                return;
            }
            (GameRoot.Instance.GetLuaSystem("PetSys")).CallLuaFunc("SendPetCallReq", m_item.m_item.ID);
            InitWindow(false);
        }
        else if(m_item.m_type == WeaponBagItem.TREASURE_MAP)
        {
            // The treasure map is used and the tip closes only on success; the failure callback is
            // empty, so on failure the tip stays up.
            TreasureMapSys.Instance.Use(m_item.m_item.ID, (msg) =>
            {
                InitWindow(false);
            }, (msg) =>
            {
            }
            );
        }
    }


    /// <summary>
    /// 钻石卡请求
    /// </summary>
    void SendZhiZunKaToSvr(NetMsgCallBack callback)
    {
        // Without a current entry or its item config nothing is sent and the callback never runs.
        if(m_item == null || m_item.m_item == null)
        {
            return;
        }
        CSPackageBody msg = new CSPackageBody();
        msg.bagGiftUseReq = new CSBagGiftUseReq();
        msg.bagGiftUseReq.id = m_item.m_item.ID;
        msg.bagGiftUseReq.num = 1;
        // Sends the same gift-use command as the BAG_GIFT branch with num 1, but through
        // SendNetRequest, passing the caller's callback on unchanged.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE, msg, callback, null, true, false, true);
    }

    /// <summary>
    /// Non-fuwen entries look up a compose recipe by their own item ID and open the combine window
    /// on that recipe's result item; fuwen entries open the fuwen compose window in bag or hole
    /// mode.
    /// </summary>
    void OnComposeBtnClick()
    {
        if (m_item.m_type != WeaponBagItem.FUWEN)
        {
            if (m_item.m_item != null)
            {
                Compose com = CombainWindow.GetComposeByDebrisID(m_item.m_item.ID);
                // When no recipe uses this item as debris nothing happens and the tip stays open.
                if (!NullUtil.IsNull(com))
                {
                    CombainWindow.InitByItem(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(com.ID) as ResItem);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, true, CombainWindow.WIN_STATE_SUIPIAN_HECHENG);
                    InitWindow(false);
                }
            }
        }
        else
        {
            if (m_item.m_item != null && m_item.m_fuwen != null)
            {
                // m_pos None means the fuwen sits in the bag; any other position means it is
                // socketed.
                if(m_item.m_fuwen.m_pos == EquipPos.None)
                {
                    HandleFuWenComposeWindow.comType = HandleFuWenComposeWindow.ComposeType.BagCompose;
                }
                else
                {
                    HandleFuWenComposeWindow.comType = HandleFuWenComposeWindow.ComposeType.HoleCompose;
                    var baseData = m_item.m_fuwen.m_baseData;
                    // For a socketed fuwen, m_item.m_fuwen is replaced by a new CFuWenData built
                    // from the same base data with the attribute type negated and the position
                    // kept; this new object is what becomes the compose selection below.
                    m_item.m_fuwen = new CFuWenSys.CFuWenData(baseData.m_ID, baseData.m_level, baseData.m_exp, -(baseData.m_attrType), m_item.m_fuwen.m_pos);
                }
                // The selection is handed over through a field on the CFuWenSys singleton, written
                // before the compose window is opened.
                CFuWenSys.Instance.m_select_composeItem = m_item.m_fuwen;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_sec_ui_window, true);
                InitWindow(false);
            }
        }
    }


    // 点击升级
    void OnUpgradeClicked()
    {
        // Only equipment and fuwen entries react; the upgrade case in HandleWidgetClick closes the
        // tip after this call whatever the type.
        if (m_item.m_type == EquipSys.EQUIP_TYPE)
        {
            QiangHuaNewUIWindow.m_item = m_item;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, QiangHuaNewUIWindow.WIN_STATE_SHENG_JI);
        }
        else if (m_item.m_type == CFuWenSys.FUWEN)
        {
            HandleFuWenLevelUpWindow.m_item = m_item.m_fuwen;
            // The fuwen level-up window gets the hole position currently selected in the fuwen
            // system, not a position stored on the entry.
            HandleFuWenLevelUpWindow.m_Pos = CFuWenSys.Instance.m_select_pos;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_levelup_ui_window, true);
        }
    }

    /// <summary>
    /// Mount equipment goes to the mount equipment window in its jinjie state; everything else goes
    /// to QiangHuaNewUIWindow in its WIN_STATE_RONG_LIAN state.
    /// </summary>
    void OnJinjieBtnClicked()
    {
        if (m_item.m_type == MountSys.MOUNT_EQUIP_TYPE)
        {
            MountEquipUpWindow.SelectMountEquip = m_item.m_equip;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.mountEquipUp_ui_window, true, MountEquipUpWindow.WIN_STATE_JINJIE);
        }
        else {
            QiangHuaNewUIWindow.m_item = m_item;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, QiangHuaNewUIWindow.WIN_STATE_RONG_LIAN);
        }
    }

    /// <summary>
    /// Mount equipment goes to the mount equipment window in its awake state; everything else goes
    /// to QiangHuaNewUIWindow in its WIN_STATE_JUEXING state.
    /// </summary>
    void OnAwakeBtnClicked()
    {
        if (m_item.m_type == MountSys.MOUNT_EQUIP_TYPE)
        {
            MountEquipUpWindow.SelectMountEquip = m_item.m_equip;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.mountEquipUp_ui_window, true, MountEquipUpWindow.WIN_STATE_AWAKE_UP);
        }
        else
        {
            QiangHuaNewUIWindow.m_item = m_item;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, QiangHuaNewUIWindow.WIN_STATE_JUEXING);
        }
    }

    /// <summary>
    /// Both weapon buttons play the same sound and differ only in the slot passed to EquipProcess.
    /// </summary>
    void OnEquip2BtnClicked()
    {
        PlayUISound(EnumUISounds.UI_Weapon_puton_1);
        EquipProcess(EquipPos.SecondaryWeapon);
    }

    void OnEquip1BtnClicked()
    {
        PlayUISound(EnumUISounds.UI_Weapon_puton_1);
        EquipProcess(EquipPos.MainWeapon);
    }

    /// <summary>
    /// Equipment checks its required level and then equips into the slot named by its table pos;
    /// mount equipment also checks the open level of its slot and closes on success; a fuwen needs
    /// an open hole of its attribute type at the selected position and equipment worn there.
    /// </summary>
    void OnEquipBtnClicked()
    {
        if (m_item.m_type == EquipSys.EQUIP_TYPE)
        {
            // An item whose equiplevel is above the account level is refused with an error window
            // and the tip stays open.
            if(m_item.m_equip.m_tableData.equiplevel > CAccMgr.Instance.Level)
            {
                ShowErrorWindow(1100067);
                return;
            }
            PlayUISound(EnumUISounds.UI_Equip_puton_1);
            EquipProcess((EquipPos)m_item.m_equip.m_tableData.pos);
        }
        else if(m_item.m_type == MountSys.MOUNT_EQUIP_TYPE)
        {
            // Either the item's own level or the level at which its mount slot opens being above
            // the account level refuses the action.
            if (m_item.m_equip.m_tableData.level > CAccMgr.Instance.Level || MountSys.Instance.GetEquipOpenLevelByPos(m_item.m_equip.m_tableData.pos) > CAccMgr.Instance.Level)
            {
                ShowErrorWindow(1100067);
                return;
            }
            MountSys.Instance.EquipUpDown((int)MountSys.MOPERATE_TYPE.WEAR_EQUIP, m_item.m_equip.m_equipID.equip_id, m_item.m_equip.m_equipID.case_id, () =>
            {
                InitWindow(false);
            }
            );
        }
        else if (m_item.m_type == CFuWenSys.FUWEN)
        {
            if (CFuWenSys.Instance.CheckHoleOpenByPosAndType(CFuWenSys.Instance.m_select_pos, m_item.m_fuwen.m_baseData.m_attrType))
            {
                // The hole belongs to the equipment worn at m_select_pos; with nothing valid worn
                // there, no request is sent and a tip is shown instead.
                EquipData ed = EquipSys.Instance.GetEquipedEquip((int)CFuWenSys.Instance.m_select_pos);
                if (ed != null && ed.m_tableData != null)
                {
                    CFuWenSys.Instance.SendFuWenEquipOneReq(CFuWenSys.Instance.m_select_pos, m_item.m_fuwen.m_baseData.m_attrType, m_item.m_fuwen, () =>
                    {
                        PlayUISound(EnumUISounds.UI_Equip_Gem);
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow);
                        InitWindow(false);
                        ShowTips(TextData.GetText(185048));
                    });
                }
                else
                {
                    ShowTips(TextData.GetText(185046));
                }
            }
            else
            {
                ShowTips(TextData.GetText(185047));
            }
        }
    }

    /// <summary>
    /// 分解
    /// </summary>
    void OnResolveClick()
    {
        // Builds the confirmation text from the table's deequip outputs. Nothing happens when the
        // list is missing or empty, or when the first output has no config.
        if (m_item.m_equip.m_tableData.deequip != null && m_item.m_equip.m_tableData.deequip.Count > 0)
        {
            ResItem equip1 = EquipSys.GetEquipConfig(m_item.m_equip.m_tableData.deequip[0].id);
            if(equip1 == null)
            {
                return;
            }
            // A second output is looked up only when the list has more than one entry.
            ResItem equip2 = m_item.m_equip.m_tableData.deequip.Count > 1 ? EquipSys.GetEquipConfig(m_item.m_equip.m_tableData.deequip[1].id) : null;
            if (equip2 == null)
            {
                // With a single configured output, outputs from advanced attributes are added to
                // the text when GetEquipAdDeItem finds any; otherwise the one-output text is used.
                zenrelin.Item adEquip = GetEquipAdDeItem(m_item.m_equip);
                if(adEquip != null && adEquip.id != 0 && adEquip.num != 0)
                {
                    ResItem advEquip = EquipSys.GetEquipConfig(adEquip.id);
                    HandleErrorWindow.m_contentStr = TextData.GetText(2000823, m_item.m_equip.m_tableData.name,
                        m_item.m_equip.m_tableData.deequip[0].num.ToString(), equip1.name, adEquip.num.ToString(), advEquip.name, "");
                }
                else
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(170015, m_item.m_equip.m_tableData.name,
                        m_item.m_equip.m_tableData.deequip[0].num.ToString(), equip1.name, "");
                }
            }
            else
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(2000823, m_item.m_equip.m_tableData.name,
                    m_item.m_equip.m_tableData.deequip[0].num.ToString(), equip1.name, m_item.m_equip.m_tableData.deequip[1].num.ToString(), equip2.name, "");
            }
            // Confirming runs SendResolveClick, which reads m_item at the moment the dialog is
            // answered.
            HandleErrorWindow.m_okCallBack = (param1, param2) => { SendResolveClick(); };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
            // An extra time text is added to the dialog for everything except mount equipment.
            if (m_item.m_type != MountSys.MOUNT_EQUIP_TYPE)
            {
                HandleErrorWindow.set_m_timeTrans(TextData.GetText(2000239));
            }
        }
    }

    /// <summary>
    /// Adds up the first deequip output of every advanced attribute entry whose config exists. num
    /// is summed while id is overwritten, so the last matching entry's ID is kept. Example: two
    /// entries each giving id 5 with num 2 yield id 5, num 4. With entries but no match, the result
    /// is a fresh Item whose fields were never set, which the caller accepts only when id and num
    /// are both nonzero; a null or empty list returns null.
    /// </summary>
    zenrelin.Item GetEquipAdDeItem(EquipData equip)
    {
        if (equip == null || equip.m_attrAdv == null || equip.m_attrAdv.Count <= 0)
        {
            return null;
        }
        zenrelin.Item item = new zenrelin.Item();
        ResEquipInfo advEquip = null;
        for (int i = 0; i < equip.m_attrAdv.Count; ++i)
        {
            advEquip = ResourceSys.Instance.GetEntry<ResEquipInfoList>(equip.m_attrAdv[i].attradv_id) as ResEquipInfo;
            if (advEquip != null && advEquip.deequip != null && advEquip.deequip.Count > 0)
            {
                item.id = advEquip.deequip[0].id;
                item.num += advEquip.deequip[0].num;
            }
        }
        return item;
    }

    /// <summary>
    /// Moves the scroll camera through SetCameraPosValue with 1; does nothing before the scroll
    /// view exists.
    /// </summary>
    void OnScrollArrowClick()
    {
        if (m_scrollView != null)
        {
            m_scrollView.SetCameraPosValue(1);
        }
    }

    #region 分解

    /// <summary>
    /// Applies a resolve reply: flags EquipSys data as changed, adds returned equipment to the
    /// unequipped list, shows returned equipment and items in the reward window, removes the
    /// resolved entries from mount or equipment storage, fires refresh events and closes the tips
    /// window.
    /// </summary>
    public static void OnResolve(List<UEquip> equips, List<BagItem> items, List<WeaponBagItem> delItems, bool isMonut = false)
    {
        EquipSys.Instance.m_dataUpdate = true;
        List<RewardItem> rewards = new List<RewardItem>();
        if (equips != null && equips.Count > 0)
        {
            // All returned equipment is shown as one reward line with the first piece's equip_id
            // and the total count; three returned pieces become one RewardItem with count 3,
            // whatever the IDs of the other two.
            rewards.Add(new RewardItem(equips[0].equip_id, equips.Count, 0));
            for (int i = 0; i < equips.Count; ++i)
            {
                EquipSys.Instance.AddUnEquipedEquip(equips[i]);
            }
        }
        if (items != null && items.Count > 0)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                // Each returned item is its own reward line with its own count.
                rewards.Add(new RewardItem(items[i].id, items[i].num, 0));
            }
        }
        // The reward data is stored in UITempDataPool before the reward window is opened on the
        // next line.
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewards));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
        if (isMonut)
        {
            if (delItems != null)
            {
                for (int i = 0; i < delItems.Count; ++i)
                {
                    MountSys.Instance.RemoveEquip(delItems[i].m_equip);
                }
            }
            EventSys.Instance.AddEvent(EEventType.RefreshMountEquip);
        }
        else
        {
            if (delItems != null)
            {
                for (int i = 0; i < delItems.Count; ++i)
                {
                    WeaponBagItem item = delItems[i];
                    // case_id 0 marks a worn piece throughout this class, the one RefreshBtns
                    // gives the unequip button, so it is removed by slot and a combat value change
                    // event fires; other pieces are removed from the unequipped list by their ID.
                    if (item.m_equip.m_equipID.case_id == 0)
                    {
                        EquipSys.Instance.DelEquipedEquip(item.m_equip.m_pos);
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
                    }
                    else
                    {
                        EquipSys.Instance.DelUnEquipedEquip(item.m_equip.m_equipID);
                    }
                }
            }
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
        }
        // Being static, this method closes the tips window through the window manager instead of
        // InitWindow.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, false);
    }

    /// <summary>
    /// Sends the mount or equipment resolve command with the entry's equip and case IDs. Both
    /// replies are read from equipResolveRsp; a missing reply, body, response or equips list ends
    /// the callback with no change, while a null items list is passed on because OnResolve checks
    /// it.
    /// </summary>
    void SendResolveClick()
    {
        CSPackageBody body = new CSPackageBody();
        if (m_item.m_type == MountSys.MOUNT_EQUIP_TYPE)
        {
            body.mequipResloveReq = new CSMEquipResloveReq();
            body.mequipResloveReq.mequip_id = m_item.m_equip.m_equipID.equip_id;
            body.mequipResloveReq.case_id = m_item.m_equip.m_equipID.case_id;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_RESLOVE, body, (msg) =>
            {
                if (msg == null || msg.body == null || msg.body.equipResolveRsp == null || msg.body.equipResolveRsp.equips == null)
                {
                    return;
                }
                List<UEquip> rEquips = msg.body.equipResolveRsp.equips;
                List<BagItem> rItems = msg.body.equipResolveRsp.items;
                List<WeaponBagItem> delItems = new List<WeaponBagItem>();
                // The static entry is listed for removal as it stands when the reply arrives, not
                // as it was when the request was sent.
                delItems.Add(m_item);
                OnResolve(rEquips, rItems, delItems, true);
            });
        }
        else
        {
            body.equipResolveReq = new CSEquipResolveReq();
            body.equipResolveReq.equip_id = m_item.m_equip.m_equipID.equip_id;
            body.equipResolveReq.case_id = m_item.m_equip.m_equipID.case_id;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_EQUIP_RESOLVE, body, (msg) =>
            {
                if (msg == null || msg.body == null || msg.body.equipResolveRsp == null || msg.body.equipResolveRsp.equips == null)
                {
                    return;
                }
                List<UEquip> rEquips = msg.body.equipResolveRsp.equips;
                List<BagItem> rItems = msg.body.equipResolveRsp.items;
                List<WeaponBagItem> delItems = new List<WeaponBagItem>();
                delItems.Add(m_item);
                OnResolve(rEquips, rItems, delItems);
            });
        }
    }

    #endregion

    #region 装备

    /// <summary>
    /// Equips m_item into pos. When the slot can take it, there are three paths: a dialog with two
    /// outcomes when IsCanRedInherit holds, a confirm-only dialog when IsInheritOverflow returns
    /// nonzero, or a direct request. When it cannot, a dialog offers the weapon unlock window
    /// instead.
    /// </summary>
    void EquipProcess(EquipPos pos)
    {
        if (EquipSys.Instance.CheckCanWearEquip(m_item.m_equip, pos))
        {
            // The piece worn now is read before any dialog and captured by its callbacks, so it
            // reflects the slot as it was when the button was pressed.
            EquipData oldEquip = EquipSys.Instance.GetEquipedEquip((int)pos);
            if (EquipSys.Instance.IsCanRedInherit((int)pos, m_item.m_equip))
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(2003104);
                HandleErrorWindow.m_yesTextID = 2000101;
                HandleErrorWindow.m_noTextID = 2000102;                 
                // Yes passes the WEAR_EQUIP operation value and no passes 0; SendWearEquip
                // forwards this to the request and calls ShowEquipInherit with true only for 0, so
                // the two choices reach the inherit view with opposite flags.
                HandleErrorWindow.m_okCallBack = (p1, p2) => {
                    SendWearEquip(pos, oldEquip,(int)MountSys.MOPERATE_TYPE.WEAR_EQUIP);
                };
                HandleErrorWindow.m_noCallBack = (p1, p2) => {
                    SendWearEquip(pos, oldEquip, 0);
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
            }
            else if (EquipSys.Instance.IsInheritOverflow((int)pos, m_item.m_equip) != 0)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(2000103);
                HandleErrorWindow.m_yesTextID = 2000101;
                HandleErrorWindow.m_noTextID = 2000102;
                // Only a confirm callback is set here; this path sends with the default
                // justeQuipUp of 0.
                HandleErrorWindow.m_okCallBack = (p1, p2) =>{
                    SendWearEquip(pos, oldEquip);
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
            }
            else
            {
                SendWearEquip(pos, oldEquip);
            }
        }
        else
        {
            HandleErrorWindow.m_yesTextID = 4213;
            HandleErrorWindow.m_contentID = 100006;
            // When the slot cannot take the piece, confirming hands the piece and slot to
            // WeaponUnlockUIWindow and closes the tip.
            HandleErrorWindow.m_okCallBack = (p1,p2)=>
            {
                WeaponUnlockUIWindow.SetData(m_item.m_equip,pos);                
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_unlock_ui_window, true);
                InitWindow(false);
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
        }
    }

    /// <summary>
    /// A copy of the old piece and the new piece's strength level go to ShowInheritWindow before
    /// the request, so the inherit view can compare against the old state after the slot changes.
    /// The reply closes the tip and fires WeaponChange; a reply with baccept nonzero opens the
    /// inherit view for the slot, any other reply fires the combat value and bag refresh events
    /// instead.
    /// </summary>
    void SendWearEquip(EquipPos pos, EquipData oldEquip, int justeQuipUp = 0)
    {            
        EquipPos posBak = pos;
        if (oldEquip != null)
        {
            ShowInheritWindow.SetInheritEquipedEquip(new EquipData(oldEquip), m_item.m_equip.m_strengthLv);
        }
        EquipSys.Instance.ReqWearEquip(m_item.m_equip, pos, (msg) =>
        {            
            InitWindow(false);
            EventSys.Instance.AddEvent(EEventType.WeaponChange);
            if (msg != null && msg.body != null && msg.body.equipCaseIdRsp != null && msg.body.equipCaseIdRsp.baccept != 0)
            {
                ShowInheritWindow.ShowEquipInherit((int)posBak, justeQuipUp == 0);
            }
            else
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
            }
        }, justeQuipUp);
    }
    #endregion

    #region 卸下
    /// <summary>
    /// Worn equipment is taken off by slot, mount equipment through EquipUpDown with the UN_WEAR
    /// operation, and every other type is treated as a socketed fuwen at the selected hole, which
    /// needs m_fuwen to be set.
    /// </summary>
    void OnUnEquipBtnClicked()
    {
        if (m_item.m_type == WeaponBagItem.EQUIP)
        {
            EquipSys.Instance.ReqTakeoffEquip((EquipPos)m_item.m_equip.m_pos, (msg) =>
            {
                PlayUISound(EnumUISounds.UI_Equip_getoff_1);
                InitWindow(false);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                EventSys.Instance.AddEvent(EEventType.WeaponChange);
            });
        }
        else if (m_item.m_type == WeaponBagItem.MOUNT_EQUIP)
        {
            MountSys.Instance.EquipUpDown((int)MountSys.MOPERATE_TYPE.UN_WEAR_EQUIP, m_item.m_equip.m_equipID.equip_id, m_item.m_equip.m_equipID.case_id, () =>
            {
                InitWindow(false);
            }
            );
        }
        else
        {
            CFuWenSys.Instance.SendFuWenUnEquipOne(CFuWenSys.Instance.m_select_pos, m_item.m_fuwen.m_baseData.m_attrType, () =>
            {
                PlayUISound(EnumUISounds.UI_Equip_getoff_1);
                InitWindow(false);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFuWenMainWindow);
            });
        }
    }

    #endregion

    /// <summary>
    /// Equipment asks for confirmation and sells through ReqSell; mount equipment that is not worn
    /// sells through MEquipAwakeUpgrade with the MEQUIP_SELL operation; anything else with item
    /// config opens the sale window.
    /// </summary>
    private void OnSaleBtnClicked()
    {
        if (m_item.m_type == EquipSys.EQUIP_TYPE)
        {
            // Equipment that CheckCanSell rejects does nothing; InitWindowDetail already hides the
            // sale row for it.
            if (!EquipSys.CheckCanSell(m_item.m_equip))
                return;
            HandleErrorWindow.m_contentStr = TextData.GetText(2923);
            HandleErrorWindow.m_yesTextID = 2000562;
            HandleErrorWindow.m_noTextID = 2000561;
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                // Name and price are read when the dialog is confirmed, before the sale request,
                // and kept in locals for the tip shown in the reply.
                string equipName = m_item.m_equip.m_tableData.name;
                int price = EquipSys.CalcSellPrice(m_item.m_equip, true);
                List<EquipData> sellList = new List<EquipData>();
                sellList.Add(m_item.m_equip);
                EquipSys.Instance.ReqSell(sellList, (msg) =>
                {
                    InitWindow(false);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                    WindowRoot.ShowTips(TextData.GetText(105002, "1", equipName, price.ToString()));
                    PlayUISound(EnumUISounds.ES_Sell);
                });
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
        }
        else if (m_item.m_type == MountSys.MOUNT_EQUIP_TYPE)
        {
            // Worn mount equipment, case_id 0, is not sold from here; RefreshBtns also hides the
            // sale row for it.
            if (m_item.m_equip.m_equipID.case_id == 0)
            {
                return;
            }
            else
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(2923);
            }
            HandleErrorWindow.m_okCallBack = (p1, p2) => {
                string equipName = m_item.m_equip.m_tableData.name;
                int price = EquipSys.CalcSellPrice(m_item.m_equip, true);
                MountSys.Instance.MEquipAwakeUpgrade((int)MountSys.MOPERATE_TYPE.MEQUIP_SELL, m_item.m_equip.m_equipID.equip_id, m_item.m_equip.m_equipID.case_id, 0, (equipData) =>
                {
                    InitWindow(false);
                    WindowRoot.ShowTips(TextData.GetText(105002, "1", equipName, price.ToString()));
                    PlayUISound(EnumUISounds.ES_Sell);
                });
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
        }
        else if (m_item.m_item != null)
        {
            // The sale window receives the item ID and the tip closes right away.
            SaleItemWindow.InitWithId(m_item.m_item.ID);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.SaleItem__ui_window, true, 1);
            InitWindow(false);
        }
    }

    #region 显示

    /// <summary>
    /// The scroll view is created on the first opening and reused afterwards; m_hasShowd starts
    /// false on the new view.
    /// </summary>
    void InitScrollView()
    {
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(m_scrollViewRootNode, m_scrollViewCS);
            m_scrollView.m_hasShowd = false;
        }
    }

    /// <summary>
    /// Resets the layout before filling it: the comparison panel and bg2 are hidden, the main panel
    /// is centred again and the scroll camera rectangle reset. The open state held by the base
    /// window then selects an attribute-only view with no buttons, the suit or drag-buff view, or
    /// the full view.
    /// </summary>
    void InitWindowDetail()
    {
        SetActive(m_btmDescTrans, false);
        SetActive(m_equipIconItemBg, false);
        SetActive(m_jiandingBtnTrans, false);


        SetActive(new_ui_root, false);
        // bg2 starts hidden; only sellable equipment turns it back on below.
        SetActive(GetTrans("bg2"), false);
        now_ui_root.localPosition = new Vector3(0, 4, 0);
        m_scrollView.ResetCmaeraRect();
        if (m_selfOpenState == PACKAGE_SHOW_ATTR_ONLY)
        {
            HideAllBtn();

            RefreshScrollView();
        }
        else if (m_selfOpenState == PACKAGE_SHOW_SUIT_BUFF)
        {
            SetActive(m_btmDescTrans, true);
            InitWindowDetailSuitBuff();

        }
        else
        {
            // Full view: buttons first, then sections and price, then the equipment-only sale and
            // resolve overrides.
            RefreshBtns();

            RefreshScrollView();

            RefreshMoney();

            //显示底部出售按钮
            if (m_item.m_type == WeaponBagItem.EQUIP)
            {
                // For equipment the sale row follows CheckCanSell, overriding the default that
                // RefreshBtns set.
                if (!EquipSys.CheckCanSell(m_item.m_equip))
                {
                    SetActive(m_saleBtnTrans, false);
                    SetActive(m_bottomTrans, false);
                    SetActive(GetTrans("bg2"), false);
                }
                else
                {
                    SetActive(m_saleBtnTrans, true);
                    SetActive(m_bottomTrans, true);
                    SetActive(GetTrans("bg2"), true);
                }
                // Worn equipment never shows the resolve button, even when SetResolveBtn turned it
                // on and gave it a slot.
                if (EquipSys.Instance.CheckHasEquipedEquipByEquipID(m_item.m_equip.m_equipID))
                {
                    SetActive(m_resolveBtnTrans, false);
                }
            }
        }
    }

    /// <summary>
    /// Hides every action button except jianding, which InitWindowDetail and RefreshBtns hide
    /// separately; the refine button under new_ui_root is not touched either.
    /// </summary>
    void HideAllBtn()
    {
        // 升级，强化
        SetActive(m_upgradeBtnTrans, false);

        // 进阶
        SetActive(m_jinjieBtnTrans, false);

        SetActive(m_awakeBtnTrans, false);
        // 装备，卸下
        SetActive(m_equipBtnTrans, false);
        SetActive(m_equip1BtnTrans, false);
        SetActive(m_equip2BtnTrans, false);
        SetActive(m_unEquipBtnTrans, false);

        // 出售
        SetActive(m_saleBtnTrans, false);
        SetActive(m_bottomTrans, false);

        // 合成
        SetActive(m_composeBtnTrans, false);
        SetActive(m_useBtnTrans, false);

        // 分解
        SetActive(m_resolveBtnTrans, false);

        //升品
        SetActive(m_shengpinBtnTrans, false);

        //寻宝
        SetActive(m_xunbaoBtnTrans, false);
        //精炼
        SetActive(m_eqJinglianbtnTrans, false);
    }

    /// <summary>
    /// Starts from all buttons hidden and the sale row shown, then enables buttons for the entry's
    /// type. btnIndex counts slots taken so far; each shown button goes to m_btnPos at that index
    /// and the index advances, so call order sets the slot order. Example for unworn non-weapon
    /// equipment with awake and jinjie allowed: equip 0, awake 1, jinjie 2, upgrade 3, then refine
    /// and resolve take 4 and 5 if shown.
    /// </summary>
    void RefreshBtns()
    {
        HideAllBtn();

        SetActive(m_saleBtnTrans, true);
        SetActive(m_bottomTrans, true);

        SetActive(m_jiandingBtnTrans, false);


        // With no bag entry, as for m_info tips, only the sale row stays enabled.
        if (m_item == null)
        {
            return;
        }

        // 当前查看是装备
        if (m_item.m_type == WeaponBagItem.EQUIP)
        {
            ResItem equipConfig = m_item.m_equip.m_tableData;

            if (equipConfig == null)
            {
                return;
            }

            int btnIndex = 0;

            SetActive(m_upgradeBtnTrans, true);
            // Table pos 9 takes the two-slot path with separate main and secondary weapon buttons;
            // any other pos uses the single equip button.
            if (equipConfig.pos == 9)
            {
                SetActive(m_equipBtnTrans, false);
                // A worn piece gets unequip, possibly shengpin, and the upgrade arrow when a
                // level-up is possible now.
                if (m_item.m_equip.m_equipID.case_id == 0)
                {
                    SetActive(m_equip1BtnTrans, false);
                    SetActive(m_equip2BtnTrans, false);
                    SetActive(m_equipBtnTrans, false);
                    SetActive(m_unEquipBtnTrans, true);
                    SetBtnPosition(m_unEquipBtnTrans, btnIndex++);

                    SetShengPinBtn(ref btnIndex);

                    SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), EquipSys.Instance.CheckCanUpgradeLevelUp(m_item.m_equip));
                }
                else
                {
                    // Each slot button appears only when the piece may be worn in that slot, and
                    // its arrow shows when the piece beats what that slot holds.
                    if (EquipSys.Instance.CheckCanWearMainWeapon(m_item.m_equip))
                    {
                        SetActive(m_equip1BtnTrans, true);
                        SetBtnPosition(m_equip1BtnTrans, btnIndex++);

                        SetActive(GetTrans(m_equip1BtnTrans, "arrow"), EquipSys.Instance.CheckIsBetter(m_item.m_equip, EquipPos.MainWeapon));
                    }
                    else
                    {
                        SetActive(m_equip1BtnTrans, false);
                    }
                    if (EquipSys.Instance.CheckCanWearSecondaryWeapon(m_item.m_equip))
                    {
                        SetActive(m_equip2BtnTrans, true);
                        SetBtnPosition(m_equip2BtnTrans, btnIndex++);

                        SetActive(GetTrans(m_equip2BtnTrans, "arrow"), EquipSys.Instance.CheckIsBetter(m_item.m_equip, EquipPos.SecondaryWeapon));
                    }
                    else
                    {
                        SetActive(m_equip2BtnTrans, false);
                    }
                    SetActive(m_unEquipBtnTrans, false);

                    SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), false);
                }
            }
            else
            {
                SetActive(m_equip1BtnTrans, false);
                SetActive(m_equip2BtnTrans, false);
                if (m_item.m_equip.m_equipID.case_id == 0)
                {
                    SetActive(m_equipBtnTrans, false);
                    SetActive(m_unEquipBtnTrans, true);
                    SetBtnPosition(m_unEquipBtnTrans, btnIndex++);

                    SetShengPinBtn(ref btnIndex);

                    SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), EquipSys.Instance.CheckCanUpgradeLevelUp(m_item.m_equip));
                }
                else
                {
                    // The single equip button gets its label here because the fuwen branch
                    // relabels the same button.
                    SetActive(m_equipBtnTrans, true);
                    SetLabel(GetTrans(m_equipBtnTrans, "label"), TextData.GetText(185053));
                    SetBtnPosition(m_equipBtnTrans, btnIndex++);
                    SetActive(m_unEquipBtnTrans, false);

                    SetActive(GetTrans(m_equipBtnTrans, "arrow"), EquipSys.Instance.CheckIsBetter(m_item.m_equip, EquipPos.None));

                    SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), false);
                }
            }
            //进阶按钮
            SetAwakeBtn(ref btnIndex);
            SetJinjieBtn(ref btnIndex);

            // For equipment the upgrade button is always visible but takes its slot only after
            // awake and jinjie.
            SetBtnPosition(m_upgradeBtnTrans, btnIndex++);
            SetJingLianBtn(ref btnIndex);
            SetResolveBtn(ref btnIndex);
        }
        else if (m_item.m_type == WeaponBagItem.DEBRIS || m_item.m_type == WeaponBagItem.SPECIAL || m_item.m_type == WeaponBagItem.ITEM || m_item.m_type == WeaponBagItem.TASK_ITEM)
        {
            if (CombainWindow.GetComposeByDebrisID(m_item.m_item.ID) != null)
            {
                SetActive(m_composeBtnTrans, true);
                SetActive(GetTrans(m_composeBtnTrans, "arrow"), EquipSys.Instance.CheckCanCompound(m_item));
            }
            if (m_item.m_type == WeaponBagItem.TASK_ITEM)
            {
                SetActive(m_useBtnTrans, true);
            }
        }
        else if (m_item.m_type == WeaponBagItem.FUWEN_DEBRIS)
        {
            // Fuwen debris always shows compose; its arrow needs both a recipe for the fuwen's
            // item ID and enough fragments for CheckFragCanCompound with the held count m_num.
            SetActive(m_composeBtnTrans, true);
            if (m_item.m_fuwen.m_itemInfo != null)
            {
                SetActive(GetTrans(m_composeBtnTrans, "arrow"), CombainWindow.GetComposeByDebrisID(m_item.m_fuwen.m_itemInfo.ID) != null && CFuWenSys.CheckFragCanCompound(m_item.m_fuwen, m_item.m_num));
            }
        }
        else if (m_item.m_type == WeaponBagItem.BAG_SELECT_PRICE_GIFT)
        {
            SetActive(m_useBtnTrans, true);
        }
        else if(m_item.m_type == WeaponBagItem.VIP_CARD)
        {
            if((Version.Instance.IsTLPlatform() || Version.Instance.IsVNPlatform()) && (m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_ZZ || m_item.m_item.ID == GlobalValue.VIP_ITEM_ID_MONTH))
            {
                SetActive(m_useBtnTrans, true);
            }
            
        }
        else if (m_item.m_type == WeaponBagItem.BAG_GIFT) 
        {
            SetActive(m_useBtnTrans, true);
        }
        else if (m_item.m_type == WeaponBagItem.PET_CALL)
        {
            SetActive(m_useBtnTrans, true);
        }
        else if (m_item.m_type == WeaponBagItem.FUWEN)
        {
            // Fuwen entries never show the sale row.
            SetActive(m_saleBtnTrans, false);
            SetActive(m_bottomTrans, false);

            int btnIndex = 0;
            // A socketed fuwen gets unequip; an unsocketed one gets the equip button relabelled
            // for fuwen, with an arrow when it beats the one in the selected hole.
            if (m_item.m_fuwen.m_pos != EquipPos.None)
            {
                SetActive(m_unEquipBtnTrans, true);
                SetBtnPosition(m_unEquipBtnTrans, btnIndex++);
                SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), CFuWenSys.Instance.CheckCanUpgradeLevelUp(m_item.m_fuwen));
            }
            else
            {
                SetActive(m_equipBtnTrans, true);
                SetLabel(GetTrans(m_equipBtnTrans, "label"), TextData.GetText(185021));
                SetBtnPosition(m_equipBtnTrans, btnIndex++);

                SetActive(GetTrans(m_equipBtnTrans, "arrow"), CFuWenSys.Instance.CheckIsBetter(CFuWenSys.Instance.m_select_pos, m_item.m_fuwen));
                SetActive(GetTrans(m_upgradeBtnTrans, "arrow"), false);
            }
            // A rune's strengthen button (its arrow set above; OnUpgradeClicked opens the rune's strengthen window).
            SetActive(m_upgradeBtnTrans, true);
            SetBtnPosition(m_upgradeBtnTrans, btnIndex++);

            // Compose takes the next slot only when the fuwen system reports this fuwen can take
            // part in composing; its arrow shows whether composing is possible now.
            if (CFuWenSys.Instance.CheckFuWenCanComposeAvailable(m_item))
            {
                SetActive(m_composeBtnTrans, true);
                SetActive(GetTrans(m_composeBtnTrans, "arrow"), CFuWenSys.Instance.CheckFuWenCanCompose(m_item.m_fuwen));
                SetBtnPosition(m_composeBtnTrans, btnIndex++);
            }
        }        
        else if (m_item.m_type == WeaponBagItem.TASK_ITEM)
        {
            SetActive(m_useBtnTrans, true);
        }
        else if (m_item.m_type == WeaponBagItem.MOUNT_EQUIP)
        {
            int btnIndex = 0;

            // Worn mount equipment gets unequip, awake when its mount quality is 7 or more, jinjie
            // and shengpin, and no sale row; unworn pieces get the equip button and resolve, with
            // the sale row left on.
            if (m_item.m_equip.m_equipID.case_id == 0)
            {
                SetActive(m_unEquipBtnTrans, true);

                SetActive(GetTrans(m_unEquipBtnTrans, "arrow"), false);
                SetBtnPosition(m_unEquipBtnTrans, btnIndex++);

                if (m_item.m_equip.m_mountEquipQuality >= 7)
                {
                    SetAwakeBtn(ref btnIndex);
                }
                SetMountEquipJinjieBtn(ref btnIndex);

                SetActive(m_saleBtnTrans, false);
                SetActive(m_bottomTrans, false);

                SetMountEquipeShengPinBtn(ref btnIndex);
            }
            else
            {
                SetActive(m_equipBtnTrans, true);

                SetLabel(GetTrans(m_equipBtnTrans, "label"), TextData.GetText(185053));

                SetActive(GetTrans(m_equipBtnTrans, "arrow"), MountSys.Instance.CheckEquipBetter(m_item.m_equip));
                SetBtnPosition(m_equipBtnTrans, btnIndex++);

                SetResolveBtn(ref btnIndex);
            }
        }
        else if (m_item.m_type == WeaponBagItem.TREASURE_MAP)
        {
            // A map that still needs appraisal shows jianding, otherwise xunbao; the sale row is
            // hidden in both cases.
            if(TreasureMapSys.IsNeedAppraisal(m_item.m_item.ID))
            {
                SetActive(m_jiandingBtnTrans, true);
                SetActive(m_xunbaoBtnTrans, false);
                SetActive(m_saleBtnTrans, false);
                SetActive(m_bottomTrans, false);
            }else
            {
                SetActive(m_jiandingBtnTrans, false);
                SetActive(m_xunbaoBtnTrans, true);
                SetActive(m_saleBtnTrans, false);
                SetActive(m_bottomTrans, false);
            }
        }
    }

    /// <summary>
    /// Shown when the piece has a nonzero m_pos and the config allows jinjie; the red point follows
    /// CheckCanUpLevel even while the button is hidden.
    /// </summary>
    void SetJinjieBtn(ref int btnIndex)
    {
        if (m_item == null)
        {
            return;
        }

        bool jinjieBtn = m_item.m_equip.m_pos != 0 && EquipSys.CheckCheckCanUpLevelInConfig(m_item.m_equip,false);

        SetActive(m_jinjieBtnTrans, jinjieBtn);
        if (jinjieBtn)
        {
            SetBtnPosition(m_jinjieBtnTrans, btnIndex++);
        }
        SetActive(GetTrans(m_jinjieBtnTrans, "awakeRedPoint"), EquipSys.CheckCanUpLevel(m_item.m_equip));
    }

    /// <summary>
    /// Mount version: there is no m_pos check and the config test is called with true.
    /// </summary>
    void SetMountEquipJinjieBtn(ref int btnIndex)
    {
        if (m_item == null)
        {
            return;
        }

        bool jinjieBtn = EquipSys.CheckCheckCanUpLevelInConfig(m_item.m_equip,true);

        SetActive(m_jinjieBtnTrans, jinjieBtn);
        if (jinjieBtn)
        {
            SetBtnPosition(m_jinjieBtnTrans, btnIndex++);
        }
        SetActive(GetTrans(m_jinjieBtnTrans, "awakeRedPoint"), EquipSys.CheckCanUpLevel(m_item.m_equip));
    }

    /// <summary>
    /// Shown when table quality is 7 or more, a promotion entry exists for m_promotionLv + 1, that
    /// entry's level is within the piece's equiplevel and the piece is worn. The arrow compares the
    /// first cost with the held count: at promotion level 2 entry 3 is read, and a cost of 5 with 7
    /// held lights the arrow.
    /// </summary>
    void SetShengPinBtn(ref int btnIndex)
    {
        if (m_item == null || m_item.m_equip == null || m_item.m_equip.m_tableData == null)
        {
            return;
        }
        
        ResEquipQuality nextShengPinConfig = ResourceSys.Instance.GetEntry<ResEquipQualityList>(m_item.m_equip.m_promotionLv + 1) as ResEquipQuality;
        bool showShengPinBtn = m_item.m_equip.m_tableData.quality >= 7 && nextShengPinConfig != null && nextShengPinConfig.level <= m_item.m_equip.m_tableData.equiplevel && EquipSys.Instance.CheckHasEquipedEquipByEquipID(m_item.m_equip.m_equipID);
        SetActive(m_shengpinBtnTrans, showShengPinBtn);
        if (showShengPinBtn)
        {
            SetBtnPosition(m_shengpinBtnTrans, btnIndex++);
            bool hasItem = nextShengPinConfig.cost.Count > 0 && nextShengPinConfig.cost[0].num <= PackSys.CreateInstance().GetItemByID(nextShengPinConfig.cost[0].id).num;
            SetActive(GetTrans(m_shengpinBtnTrans, "arrow"),  hasItem);
        }
    }

    /// <summary>
    /// Mount version: uses m_mountEquipQuality instead of table quality and requires case_id 0
    /// instead of the worn-equipment lookup.
    /// </summary>
    void SetMountEquipeShengPinBtn(ref int btnIndex)
    {
        if (m_item == null)
        {
            return;
        }

        ResEquipQuality nextShengPinConfig = ResourceSys.Instance.GetEntry<ResEquipQualityList>(m_item.m_equip.m_promotionLv + 1) as ResEquipQuality;
        bool showShengPinBtn = (m_item.m_equip.m_mountEquipQuality >= 7 && nextShengPinConfig != null && nextShengPinConfig.level <= m_item.m_equip.m_tableData.equiplevel && m_item.m_equip.m_equipID.case_id == 0);
        SetActive(m_shengpinBtnTrans, showShengPinBtn);
        if (showShengPinBtn)
        {
            SetBtnPosition(m_shengpinBtnTrans, btnIndex++);
            bool hasItem = nextShengPinConfig.cost.Count > 0 && nextShengPinConfig.cost[0].num <= PackSys.CreateInstance().GetItemByID(nextShengPinConfig.cost[0].id).num;
            SetActive(GetTrans(m_shengpinBtnTrans, "arrow"), hasItem);
        }
    }

    /// <summary>
    /// Visibility comes from the config check and the red point from whether awakening is possible
    /// now; the arrow is always off.
    /// </summary>
    void SetAwakeBtn(ref int btnIndex)
    {
        if (m_item == null)
        {
            return;
        }
        bool awakebtn = EquipSys.CheckCanAwakeInConfig(m_item.m_equip);

        SetActive(m_awakeBtnTrans, awakebtn);
        if (awakebtn)
        {
            SetBtnPosition(m_awakeBtnTrans, btnIndex++);
        }
        SetActive(GetTrans(m_awakeBtnTrans, "awakeRedPoint"), EquipSys.Instance.CheckCanAwake(m_item.m_equip));
        SetActive(GetTrans(m_awakeBtnTrans, "arrow"), false);
    }

    /// <summary>
    /// Shown when any deequip entry has both a nonzero ID and a nonzero count.
    /// </summary>
    void SetResolveBtn(ref int btnIndex)
    {
        if (m_item == null)
        {
            return;
        }
        bool resolveBtn = false;
        if (m_item.m_equip.m_tableData.deequip != null && m_item.m_equip.m_tableData.deequip.Count > 0)
        {
            for (int i = 0, count = m_item.m_equip.m_tableData.deequip.Count; i < count; i++)
            {
                if (m_item.m_equip.m_tableData.deequip[i].id != 0 && m_item.m_equip.m_tableData.deequip[i].num != 0)
                {
                    resolveBtn = true;
                    break;
                }
            }
        }
        SetActive(m_resolveBtnTrans, resolveBtn);
        if (resolveBtn)
        {
            SetBtnPosition(m_resolveBtnTrans, btnIndex++);
        }
    }

    /// <summary>
    /// Only for a piece that is not worn: the worn piece found by GetPosEquipData must be valid,
    /// both pieces need advanced attributes, and their sets must match.
    /// </summary>
    void SetJingLianBtn(ref int btnIndex)
    {
        if (m_item == null)
        {
            return;
        }
        bool reshBtn = false;
        if (m_item.m_equip.m_equipID.case_id != 0)
        {
            EquipData posEquipData = GetPosEquipData();
            reshBtn = EquipSys.CheckEquipAvailable(posEquipData) && posEquipData.m_attrAdv != null && posEquipData.m_attrAdv.Count > 0 && m_item.m_equip.m_attrAdv != null && m_item.m_equip.m_attrAdv.Count > 0
                && m_item.m_equip.m_tableData.set == posEquipData.m_tableData.set;
        }       
        SetActive(m_eqJinglianbtnTrans, reshBtn);
        if (reshBtn)
        {
            SetBtnPosition(m_eqJinglianbtnTrans, btnIndex++);
        }
    }

    /// <summary>
    /// Fuwen entries leave the label untouched. Equipment shows its computed sell price, other
    /// entries the price from item config, and an entry with neither shows 0.
    /// </summary>
    void RefreshMoney()
    {
        if (m_item == null)
        {
            return;
        }
        int price = 0;
        // 符文不显示货币
        if (m_item.m_type != WeaponBagItem.FUWEN)
        {
            if (m_item.m_equip == null)
            {
                if (m_item.m_item != null) {
                    price = m_item.m_item.price;
                }
            }
            else
            {
                price = EquipSys.CalcSellPrice(m_item.m_equip, true);
            }
            SetLabel(m_moneyTrans, price);
        }
    }

    /// <summary>
    /// Only y comes from m_btnPos; x and z stay as placed in the prefab. The table has five
    /// heights, so index 0 gives -267 and index 2 gives -152, while any index of 5 or more leaves
    /// the button where it was.
    /// </summary>
    void SetBtnPosition(Transform btn, int index)
    {
        if(index >= m_btnPos.Length)
        {
            return;
        }
        btn.localPosition = new Vector3(btn.localPosition.x, m_btnPos[index], btn.localPosition.z);
    }

    /// <summary>
    /// m_item takes precedence over m_info. Cards and ShiPing return early when the cast fails,
    /// which also skips RefreshArrow; the mount case passes a failed cast on as null, and
    /// RefreshMount checks for it.
    /// </summary>
    void RefreshScrollView()
    {
        // 设置信息内容
        if (m_item != null)
        {
            if (m_item.m_type == WeaponBagItem.EQUIP)
            {
                RefreshWeapon();
            }
            else if (m_item.m_type == WeaponBagItem.AVATAR)
            {
                RefreshAvatar();
            }
            else if (m_item.m_type == WeaponBagItem.FUWEN)
            {
                RefreshFuWen();
            }
            else if (m_item.m_type == WeaponBagItem.WING)
            {
                RefreshWing();
            }
            else if (m_item.m_type == WeaponBagItem.MOUNT_EQUIP)
            {
                RefreshMountEquip();
            }
            else
            {
                RefreshOtherItem();
            }
        }
        else if (m_info != null)
        {
            switch (m_tips)
            {
                case TipsEnum.TE_Card:
                case TipsEnum.TE_ShopCard:
                    CCardSys.CCard cardInfo = m_info as CCardSys.CCard;
                    if (cardInfo == null)
                        return;
                    RefreshCard(cardInfo);
                    break;
                case TipsEnum.TE_Mount:
                    MountItem m_mount = m_info as MountItem;
                    RefreshMount(m_mount);
                    break;
                case TipsEnum.TE_ShiPing:
                    Weapon weapon = m_info as Weapon;
                    if (weapon == null)
                        return;
                    RefreshShiPing(weapon);
                    break;
                default: break;
            }
        }

        RefreshArrow();
    }

    #region Weapon

    /// <summary>
    /// For a piece that is not worn, the worn piece it compares with is shown in the side panel
    /// first. The name joins quality colour, promotion text and name, plus +strength above 0.
    /// Sections follow: icon, attributes, orange attributes for quality 7 or more, advanced
    /// attributes when present, star and awake buffs when star is above 0, suit text when not
    /// empty, then fuwen and description.
    /// </summary>
    void RefreshWeapon()
    {
        if (m_item == null)
        {
            return;
        }

        if (m_item.m_equip.m_equipID.case_id != 0)
        {
            EquipData posEquipData = GetPosEquipData();
            if (EquipSys.CheckEquipAvailable(posEquipData))
            {
                WeaponBagItem otherEquipTip = new WeaponBagItem();
                otherEquipTip.m_equip = posEquipData;
                otherEquipTip.m_type = WeaponBagItem.EQUIP;
                ShowOtherEquipTip(otherEquipTip);
            }
        }
        EquipData equipData = m_item.m_equip;
        ResItem equip = m_item.m_equip.m_tableData;

        string nameStr = LinkString(WindowRoot.GetqulityColor(equip.quality), WindowRoot.GetEquipPinJieText(m_item.m_equip.m_promotionLv), equip.name);
        if (m_item.m_equip.m_strengthLv > 0)
        {
            nameStr = nameStr + "+" + m_item.m_equip.m_strengthLv;
        }
        SetLabel(m_nameTrans, nameStr);
        List<CScrollGet> sList = new List<CScrollGet>();
        // 装备icon+属性
        sList.Add(new CScrollGet(0, 1, (trans, transIndex) =>
        {
            RefreshWeaponIcon(trans, transIndex, m_item.m_equip);
            RefreshWeaponAwake(trans, transIndex, equip);
        }));
        // 装备属性
        sList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {
            
            RefreshWeaponAttr(trans, transIndex, equip, equipData);
        }));
        if(equip.quality >= 7)
        {
            // 橙色属性
            sList.Add(new CScrollGet(4, 1, (trans, transIndex) =>
            {
                RefreshWeaponOrangeAttr(trans, transIndex, equip);
            }));
        }
        if(equipData.m_attrAdv != null && equipData.m_attrAdv.Count > 0)
        {
            // 进阶属性
            sList.Add(new CScrollGet(10, 1, (trans, transIndex) =>
            {
                RefreshEquipAdvAttr(trans, transIndex, equipData);
            }));
        }
        // 装备星级
        if (equip.star > 0)
        {
            sList.Add(new CScrollGet(2, 1, (trans, transIndex) =>
            {
                RefreshWeaponAwake(trans, transIndex, equip);
            }));
            //觉醒属性
            sList.Add(new CScrollGet(3, 1, (trans, transIndex) =>
            {
                RefreshWeaponAwakeAttr(trans, transIndex, equip);
            }));
        }
        // 套装属性
        string suitBuffText = GenerateSuitBuffDesc();
        if (suitBuffText != "")
        {
            sList.Add(new CScrollGet(7, 1, (trans, transIndex) =>
            {
                if (equip.quality < 7)
                {
                    // Below quality 7 the suit text gets a leading newline when the section is
                    // drawn.
                    suitBuffText = '\n' + suitBuffText;
                }
                RefreshSuitBufftipsDesc(trans, suitBuffText);
            }));
        }

        // 符文属性
        sList.Add(new CScrollGet(9, 1, (trans, transIndex) =>
        {
            RefreshWeaponFuWenAttr(trans, transIndex);
        }));

        // 描述
        sList.Add(new CScrollGet(5, 1, (trans, transIndex) =>
        {
            RefreshWeaponDesc(trans, transIndex, equip);
        }));

        // The result maps template positions to created objects; position 0 is always queued here,
        // and its first object is moved to x 2 after the reset.
        Dictionary<int, List<Transform>> trs = m_scrollView.GetScrollView(sList, false);
        m_scrollView.ResetScrollView(true);
        if (trs != null && trs[0] != null && trs[0].Count > 0)
        {
            Transform trans = trs[0][0];
            trans.localPosition = new Vector3(2, trans.localPosition.y, trans.localPosition.z);
        }
    }

    /// <summary>
    /// Finds the worn piece to compare with. For table pos 9 it tries the main weapon slot, then
    /// the secondary one, accepting only a valid piece of the same set, else null; other positions
    /// return whatever the slot holds, which callers check with CheckEquipAvailable.
    /// </summary>
    EquipData GetPosEquipData()
    {
        EquipData posEquipData = null;
        if (m_item.m_equip.m_tableData.pos == 9)
        {
            posEquipData = EquipSys.Instance.GetEquipDataByPos((int)EquipPos.MainWeapon);
            if (!EquipSys.CheckEquipAvailable(posEquipData) || posEquipData.m_tableData.set != m_item.m_equip.m_tableData.set)
            {
                posEquipData = EquipSys.Instance.GetEquipDataByPos((int)EquipPos.SecondaryWeapon);
                if (!EquipSys.CheckEquipAvailable(posEquipData) || posEquipData.m_tableData.set != m_item.m_equip.m_tableData.set)
                {
                    posEquipData = null;
                }
            }
        }
        else
        {
            posEquipData = EquipSys.Instance.GetEquipDataByPos(m_item.m_equip.m_tableData.pos);
        }
        return posEquipData;
    }

    /// <summary>
    /// Sets the text and shows one dot per line, counted as newlines plus one, so text with 3
    /// newlines lights the first 4 dots.
    /// </summary>
    void RefreshSuitBufftipsDesc(Transform trans,string text)
    {
        SetLabel(trans, text);
        int itemCount = new Regex("\n").Matches(text).Count+1;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, itemCount > i);
            }
        }
    }

    /// <summary>
    /// Returns an empty string unless a suit config with an ID is set and its buff exists;
    /// otherwise four coloured lines: attack, max HP, the buff remark with the suit description,
    /// and the description remark.
    /// </summary>
    string GenerateSuitBuffDesc()
    {
        string SuitBuff = "";
        if (m_suiBuffConfig != null && m_suiBuffConfig.ID != null)  // 传的配置文件
        {
            ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(m_suiBuffConfig.addbuff) as ResBuff;
            if (buff != null)
            {
                SuitBuff = SuitBuff + "[fe6d2d]" + TextData.GetText(400054) + "+" + m_suiBuffConfig.attack;
                SuitBuff = SuitBuff + "\n" + TextData.GetText(400055) + "+" + m_suiBuffConfig.maxHP + "[-]";
                SuitBuff = SuitBuff + "\n[48b4f2]" + buff.remark + "(" + m_suiBuffConfig.describe + ")";
                SuitBuff = SuitBuff + "\n[19d42b]" + m_suiBuffConfig.describeRemark;
            }
        }
        return SuitBuff;
    }

    /// <summary>
    /// The arrow shows only when the full content rectangle is taller than the scroll root box.
    /// </summary>
    void RefreshArrow()
    {
        SetActive(m_arrowTrans, m_scrollView.GetMaxRect().height > m_scrollView.GetRootBoxSize().y);
    }

    /// <summary>
    /// Fills the icon section for a piece. The comparison panel uses it too, so the background node
    /// is searched under the section's grandparent and falls back to m_equipIconItemBg when there
    /// is none.
    /// </summary>
    void RefreshWeaponIcon(Transform trans, int transIndex, EquipData equip)
    {
        ResItem resData = equip.m_tableData;
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform cofightValue = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform pinJieLable = GetTrans(trans, "labelType2");
        Transform lvLabel = GetTrans(trans, "labelLevel");

        Transform bgTra = null;
        if (trans.parent != null && trans.parent.parent != null) {
            bgTra = GetTrans(trans.parent.parent, "EquipIconItemBg");
        }else
        {
            bgTra = m_equipIconItemBg;
        }
        Transform background1 = GetTrans(bgTra, "background1");
        Transform background2 = GetTrans(bgTra, "background2");

        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");
        Transform pinjie_tra = GetTrans(trans, "pinjie");

        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);
        SetActive(pinJieLable, true);
        SetActive(lvLabel, true);
        SetActive(GetTrans(trans, "wingStar"), false);
        LoadIcon(icon, resData.icon);
        SetQulity(qulity, resData.quality);
        CheckGemIsCanShow(icon, null, false, icon);
        int score = equip.m_score;
        // A positive score on the fuwen info is added to the piece's own score.
        if(m_fuwenItemInfo != null && m_fuwenItemInfo.m_score > 0)
        {
            score += m_fuwenItemInfo.m_score;
        }
        // One comma is inserted before the last three digits: 12345 becomes 12,345 and 999 is
        // shown as is.
        if (score >= 1000) {
            string scoreText = score.ToString();
            SetLabel(cofightValue, scoreText.Insert(scoreText.Length - 3, ","));
        }else
        {
            SetLabel(cofightValue, score);
        }

        //装备类型
        if (equip.m_tableData.quality >= 5)
        {
            // Quality 5 shows background1, 7 or more background2, quality 6 shows the background
            // node with neither, and below 5 the node is hidden.
            SetActive(bgTra, true);
            SetActive(background1, equip.m_tableData.quality == 5);
            SetActive(background2, equip.m_tableData.quality >= 7);
        }
        else
        {
            SetActive(bgTra, false);
        }

        // IsTLPlatform puts the level text before the equiplevel number; other platforms put the
        // number first.
        if (Version.Instance.IsTLPlatform())
        {
            SetLabel(typeLabel, LinkString(WindowRoot.GetqulityColor(equip.m_tableData.quality), TextData.GetText(400034), equip.m_tableData.equiplevel, WindowRoot.GetQualityTextByQuality(equip.m_tableData.quality), WindowRoot.GetEquipTypeText((EquipPos)equip.m_tableData.pos, (EquipWeaponType)equip.m_tableData.set)));
        }
        else
        {
            SetLabel(typeLabel, LinkString(WindowRoot.GetqulityColor(equip.m_tableData.quality), equip.m_tableData.equiplevel, TextData.GetText(400034), WindowRoot.GetQualityTextByQuality(equip.m_tableData.quality), WindowRoot.GetEquipTypeText((EquipPos)equip.m_tableData.pos, (EquipWeaponType)equip.m_tableData.set)));
        }
        
        // Pos 9 and other positions get different fixed texts for this label.
        SetLabel(pinJieLable, TextData.GetText(equip.m_tableData.pos == 9 ? 2000296 : 2000297));

        // The level label uses one colour tag when the account meets equiplevel or the view is
        // attribute-only, and another when it does not.
        if (CAccMgr.Instance.Level >= resData.equiplevel || m_selfOpenState == PACKAGE_SHOW_ATTR_ONLY)
        {
            SetLabel(lvLabel, LinkString("[fabb25]", TextData.GetText(2000295), ":[-]", resData.equiplevel));
        }
        else
        {
            SetLabel(lvLabel, LinkString("[f82b2b]", TextData.GetText(2000295), ":", resData.equiplevel));
        }

        SetColor(icon, Color.white);

        WindowRoot.SetEquipPinJie(pinjie_tra, equip.m_promotionLv);

        AddFXForEquipNew(trans, equip.m_promotionLv, equip.m_tableData.quality, 1.3f, 101);
    }

    /// <summary>
    /// Recalculates attributes on the static m_item piece first, then lists the seven base
    /// attributes of equipData. The skill line appears only for pos 9 outside the attribute-only
    /// view, with an extra marker when that weapon set is not yet unlocked.
    /// </summary>
    void RefreshWeaponAttr(Transform trans, int transIndex, ResItem equipConfig, EquipData equipData)
    {
        m_item.m_equip.CalcAttr();
        Transform attrSkillFight = GetTrans(trans, "AttrSkillFight");
        SetActive(attrSkillFight, equipConfig.pos == 9);
        if (equipConfig.pos == 9 && m_selfOpenState != PACKAGE_SHOW_ATTR_ONLY)
        {
            string skillText = "";
            skillText = skillText + LinkString("[fabb25]", TextData.GetText(2000016, GetEquipTypeText((EquipPos)equipConfig.pos, (EquipWeaponType)equipConfig.set), LinkString("+",
                CombatValue.GetTotalSkillCobatBySet(equipConfig.set).ToString()
                )), "[-]");
            if (!EquipSys.Instance.CheckHasUnlockWeapon((EquipWeaponType)equipConfig.set))
            {
                skillText = skillText + LinkString(" ", "[f82b2b]", "[", TextData.GetText(400019), "][-]");
            }
            SetLabel(attrSkillFight, skillText);
            SetActive(attrSkillFight, true);
        }
        else
        {
            SetActive(attrSkillFight, false);
        }
        string attrTempStr1 = "";
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_HP, equipData.m_totalAttrNoAdv.hp, equipData.m_strengthAttr.hp))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_ATTACK, equipData.m_totalAttrNoAdv.attack, equipData.m_strengthAttr.attack))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_DEFENSE, equipData.m_totalAttrNoAdv.defense, equipData.m_strengthAttr.defense))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_MAGIC_DEFENSE, equipData.m_totalAttrNoAdv.magicDefense, equipData.m_strengthAttr.magicDefense))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_CRIT, equipData.m_totalAttrNoAdv.crit, equipData.m_strengthAttr.crit))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_HIT, equipData.m_totalAttrNoAdv.hit, equipData.m_strengthAttr.hit))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_DODGE, equipData.m_totalAttrNoAdv.dodge, equipData.m_strengthAttr.dodge))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }

        // The trailing newline is removed so the dot count below equals the number of lines; when
        // no attribute is positive the text is only the closing tag and one dot still shows.
        if (attrTempStr1.EndsWith("\n"))
        {
            attrTempStr1 = attrTempStr1.Remove(attrTempStr1.Length - 1, 1);
        }
        attrTempStr1 += "[-]";
        SetLabel(GetTrans(trans, "AttrLabel"), attrTempStr1);
        int attrItemCount = new Regex("\n").Matches(attrTempStr1).Count + 1;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, attrItemCount > i);
            }
        }
    }

    /// <summary>
    /// Appends one attribute only when its base value is positive, with the strength bonus in
    /// brackets only when that is positive too: base 120 and strength 20 add +120, the name and
    /// (+20), while strength 0 adds no bracket. The result tells the caller to add a newline.
    /// </summary>
    bool GetWeaponAttrText(ref string text, int attrTextID, int baseNum, int strengthAttr)
    {
        if (baseNum > 0)
        {
            string strengthStr = "";
            if (strengthAttr > 0)
            {
                strengthStr = LinkString("[0eef48]", "(+", strengthAttr, ")[-]");
            }
            text = LinkString(text, "+", baseNum.ToString(), " ", TextData.GetText(attrTextID, "",""), strengthStr);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows the remark of the first buff in the config and hides the section when that buff has no
    /// entry.
    /// </summary>
    void RefreshWeaponOrangeAttr(Transform trans,int transIndex,ResItem equipConfig)
    {
        string orangeStr = "";
        ResBuff prAttr = ResourceSys.Instance.GetEntry<ResBuffList>(equipConfig.buff[0]) as ResBuff;
        if (prAttr != null)
        {
            orangeStr = "[" + "0eef48" + "]" + prAttr.remark;
            SetLabel(trans, orangeStr);
        }
        SetActive(trans, prAttr != null);
    }

    /// <summary>
    /// Short form that reads the awake level from the static m_item; the comparison panel uses the
    /// four-argument form with its own piece.
    /// </summary>
    void RefreshWeaponAwake(Transform trans, int transIndex, ResItem equipConfig)
    {
        RefreshWeaponAwake(trans, transIndex, equipConfig, m_item.m_equip);
    }

    private void RefreshWeaponAwake(Transform trans, int transIndex, ResItem equipConfig, EquipData equipData)
    {
        Transform starTrans = GetTrans(trans, "label_star");
        SetActive(starTrans, true);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(equipConfig.star));


        Transform aweakTrans = GetTrans(trans, "label_stage");
        SetLabel(aweakTrans, TextData.GetText(2000240, equipConfig.star.ToString(), equipData.m_awake.ToString()));
    }

    // 觉醒等级颜色
    Color m_awakeColor = new Color(1f, 0.435f, 0f);
    /// <summary>
    /// Grey for dots of buffs not yet reached; the advanced attribute sections use it for all their
    /// dots.
    /// </summary>
    Color m_unawakeColor = new Color(0.545f, 0.545f, 0.604f);
    /// <summary>
    /// Lists reached awake buffs from buff[1] on, labelled i*3 for quality 7 or more, else i, then
    /// upcoming ones in grey. The last config of the same quality is found by following getequip
    /// until the quality changes or the chain ends. For quality 7 or more the star steps by 3: from
    /// star 3 to a final star 9, i takes 3, 6 and 9, reading buff[2], buff[3] and buff[4] labelled
    /// 6, 9 and 12, and stops once index + 1 reaches the current buff count.
    /// </summary>
    void RefreshWeaponAwakeAttr(Transform trans, int transIndex,ResItem equipConfig)
    {
        string awakeAttrStr = "";
        int awakeCount = 0;
        for (int i = 1; i < equipConfig.buff.Count; i++)
        {
            ResBuff awakeAttr = ResourceSys.Instance.GetEntry<ResBuffList>(equipConfig.buff[i]) as ResBuff;
            if (awakeAttr != null)
            {
                awakeCount++;
                awakeAttrStr = LinkString(awakeAttrStr, WindowRoot.GetqulityColor(equipConfig.quality), equipConfig.quality >= 7 ? i * 3 : i, TextData.GetText(103031), ": ", awakeAttr.remark, "[-]\n");
            }
        }

        ResItem nextAwakeConfig = equipConfig;
        while (true)
        {
            if (nextAwakeConfig != null && nextAwakeConfig.getequip > 0)
            {
                ResItem tempConfig = EquipSys.GetEquipConfig(nextAwakeConfig.getequip);
                if (tempConfig.quality != nextAwakeConfig.quality)
                {
                    break;
                }
                nextAwakeConfig = tempConfig;
            }
            else
            {
                break;
            }
        }
        if (equipConfig.quality >= 7)
        {
            for (int i = equipConfig.star; i <= nextAwakeConfig.star; i += 3)
            {
                int index = i / 3;
                if (index + 1 >= equipConfig.buff.Count)
                {
                    break;
                }
                ResBuff awakeAttr = ResourceSys.Instance.GetEntry<ResBuffList>(nextAwakeConfig.buff[index + 1]) as ResBuff;
                if (awakeAttr != null)
                {
                    awakeAttrStr = LinkString(awakeAttrStr, "[a1a1a1]", index * 3 + 3, TextData.GetText(103031), ": ", awakeAttr.remark, "[-]\n");
                }
            }
        }
        else
        {
            // Below quality 7 each star from star + 1 up to the final star reads that index in the
            // final config's buff list, skipping stars past its end.
            for (int i = equipConfig.star + 1; i <= nextAwakeConfig.star; ++i)
            {
                if (i >= nextAwakeConfig.buff.Count)
                {
                    continue;
                }
                ResBuff awakeAttr = ResourceSys.Instance.GetEntry<ResBuffList>(nextAwakeConfig.buff[i]) as ResBuff;
                if (awakeAttr != null)
                {
                    awakeAttrStr = LinkString(awakeAttrStr, "[a1a1a1]", i, TextData.GetText(103031), ": ", awakeAttr.remark, "[-]\n");
                }
            }
        }

        SetLabel(trans, awakeAttrStr.TrimEnd());
        string qualityColor = WindowRoot.GetqulityColor(equipConfig.quality);
        // The awake dot colour is replaced by the one parsed from the quality colour tag, skipping
        // its first character; the field keeps this value for later calls.
        if (!string.IsNullOrEmpty(qualityColor))
        {
            m_awakeColor = TortaDorTools.HexToColor(qualityColor.Substring(1, 6));
        }

        // Dots equal the number of lines, counted before trimming since every line ends with a
        // newline; the first awakeCount dots take the awake colour and the rest the grey one.
        int awakeItemCount = new Regex("\n").Matches(awakeAttrStr).Count;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                GameObject dianGridGb = dianGridTrans.GetChild(i).gameObject;
                NGUITools.SetActive(dianGridGb, awakeItemCount > i);
                UISprite mySprite = dianGridGb.GetComponent<UISprite>();
                if (mySprite != null)
                {
                    if (i < awakeCount)
                    {
                        mySprite.color = m_awakeColor;
                    }
                    else
                    {
                        mySprite.color = m_unawakeColor;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Literal backslash-n sequences in the config text become real newlines, and a blank line is
    /// put in front.
    /// </summary>
    void RefreshWeaponDesc(Transform trans, int transIndex, ResItem equipConfig)
    {
        string equipDescribe = LinkString("[i][fabb25]", equipConfig.describe.Replace("\\n", "\n"), "[-]");
        SetLabel(trans, "\n" + equipDescribe);
    }

    /// <summary>
    /// Shows up to four rune slots, rune1 to rune4, from m_fuwenItemInfo. The list is sorted in
    /// place by gemlevel, lowest first, so the stored info keeps that order. Unused slots are
    /// hidden; without fuwen info or show text, all slots, the text and the title are hidden.
    /// </summary>
    void RefreshWeaponFuWenAttr(Transform trans,int transIndex)
    {
        if(m_fuwenItemInfo != null && m_fuwenItemInfo.m_fuwenList.Count> 0 && m_fuwenItemInfo.m_showStr.Length>0)
        {
            SetActive(GetTrans(trans, "FuWenTaoZhuangRoot"), true);
            SetActive(GetTrans(trans, "txt_FuwenTaoZhuang"), true);
            SetActive(GetTrans(trans, "fuwen_title"), true);
            m_fuwenItemInfo.m_fuwenList.Sort((CFuWenSys.CFuWenData a, CFuWenSys.CFuWenData b) =>
            {
                return a.m_itemInfo.gemlevel - b.m_itemInfo.gemlevel;
            });
            int itemCount = m_fuwenItemInfo.m_fuwenList.Count;
            string runeText = "";
            for (int i = 0; i < itemCount; i++)
            {
                CFuWenSys.CFuWenData fuwenItem = m_fuwenItemInfo.m_fuwenList[i];
                Transform transRune = GetTrans(trans, "rune" + (i + 1));
                SetActive(transRune, true);
                if (fuwenItem.m_itemInfo != null)
                {
                    SetSprite(GetTrans(transRune, "icon"), fuwenItem.m_itemInfo.icon);
                    SetQulity(GetTrans(transRune, "frame2"), fuwenItem.m_itemInfo.quality);
                    TortaDorUITools.CheckGemIsCanShow(transRune, fuwenItem.m_itemInfo, false, GetTrans(transRune, "icon"));
                }
                AttrData attr = new AttrData();
                CFuWenSys.CopyBaseAttrFromResFuWenShuXing(ref attr, fuwenItem.m_baseData.m_attList[0], fuwenItem.m_baseData.m_level);
                runeText += LinkString(WindowRoot.GetqulityColor(fuwenItem.m_itemInfo.quality), "[", fuwenItem.m_itemInfo.gemlevel, TextData.GetText(400779), "]" + GetAttrNameBase(attr, 0));
            }
            for (int i = itemCount; i < 4; i++)
            {
                Transform transRune = GetTrans(trans, "rune" + (i + 1));
                SetActive(transRune, false);
            }
            SetLabel(GetTrans(trans, "txt_FuwenTaoZhuang"), runeText);
        }
        else
        {
            for (int i = 1; i <= 4; i++)
            {
                Transform transRune = GetTrans(trans, "rune" + i);
                SetActive(transRune, false);
            }
            SetActive(GetTrans(trans, "txt_FuwenTaoZhuang"), false);
            SetActive(GetTrans(trans, "fuwen_title"), false);
        }
    }

    /// <summary>
    /// Lists advanced attributes with a non-negative ID, then for star below 15 adds a grey hint
    /// for the next threshold. The hint has no trailing newline, so the dot count is newlines plus
    /// one in that case and just the newlines otherwise; all dots are grey.
    /// </summary>
    void RefreshEquipAdvAttr(Transform trans, int transIndex, EquipData equip)
    {
        string advAttrStr = "";
        if (equip.m_attrAdv != null)
        {
            for (int i = 0; i < equip.m_attrAdv.Count; i++)
            {
                if (equip.m_attrAdv[i].attradv_id >= 0)
                {
                    advAttrStr = LinkString(advAttrStr, EquipSys.Instance.GetAttrAdvText(equip.m_attrAdv[i], true, true), "\n");
                }
            }
            if (equip.m_tableData.star < 15)
            {
                advAttrStr = LinkString(advAttrStr, GetUnActivedAdAttr(equip.m_tableData.star));
            }
        }

        SetLabel(trans, advAttrStr);

        MatchCollection mc = new Regex("\n").Matches(advAttrStr);
        int attrItemCount = equip.m_tableData.star < 15 ? mc.Count + 1 : mc.Count;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, attrItemCount > i);
                UISprite mySprite = dianGridTrans.GetChild(i).gameObject.GetComponent<UISprite>();
                if (mySprite != null)
                {
                     mySprite.color = m_unawakeColor;
                }
            }
        }
    }

    /// <summary>
    /// Finds the first multiple of RedRefineStart above star, checking up to five multiples: with
    /// RedRefineStart 3 and star 4 it skips 3 and stops at 6. When star is at or past the fifth
    /// multiple only the colour tag is returned.
    /// </summary>
    string GetUnActivedAdAttr(int star)
    {
        string tipText = "[" + "a1a1a1" + "]";
        for (int i = 1; i <= 5; i++)
        {
            if (star < i * EquipSys.Instance.RedRefineStart)
            {
                tipText = tipText + TextData.GetText(2000508, (i * EquipSys.Instance.RedRefineStart).ToString(),"1");
                break;
            }
        }
        return tipText;
    }
    #endregion

    #region OtherItem

    /// <summary>
    /// Plain item view: name in quality colour, then the item icon section, base attributes only
    /// when the item type is 1, and the description.
    /// </summary>
    void RefreshOtherItem()
    {
        if (m_item != null && m_item.m_item != null)
        {
            SetLabel(m_nameTrans, WindowRoot.GetqulityColor(m_item.m_item.quality) + m_item.m_item.name);
        }
        List<CScrollGet> sList = new List<CScrollGet>();
        sList.Add(new CScrollGet(6, 1, RefreshItemIcon));
        if (m_item != null && m_item.m_item != null && m_item.m_item.type == 1)
        {
            sList.Add(new CScrollGet(1, 1, RefreshItemBaseAttr));
        }
        sList.Add(new CScrollGet(5, 1, RefreshItemDesc));
        m_scrollView.GetScrollView(sList, false);
        m_scrollView.ResetScrollView(true);
    }

    /// <summary>
    /// Shows quality, icon, item type text and the held count from the pack; fuwen debris pass the
    /// extra quality flag.
    /// </summary>
    void RefreshItemIcon(Transform trans, int transIndex)
    {
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform numlabel = GetTrans(trans, "num");
        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root_item");

        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);

        if (m_item != null && m_item.m_item != null)
        {
            if (m_item.m_item.type == CFuWenSys.FUWEN_DEBRIS)
            {
                SetQulity(qulity, m_item.m_item.quality, true);
            }
            else
            {
                SetQulity(qulity, m_item.m_item.quality);
            }

            LoadIcon(icon, m_item.m_item.icon);
            SetLabel(typeLabel, TextData.GetText(103051) + WindowRoot.GetItemTypeText((ITEM_TYPE)m_item.m_item.type));
            int heldCount = PackSys.CreateInstance().GetItemByID(m_item.m_item.ID).num;
            SetLabel(numlabel, "[0eadef]" + TextData.GetText(400629) + "[4be432]" + NumAutoColor(heldCount) + "[0eadef]" + TextData.GetText(400628));
        }
        CheckGemIsCanShow(icon, null, false, icon);
    }

    /// <summary>
    /// Builds the seven attributes through GetAttrStrBuild and drops a trailing newline. Dots use
    /// newlines &gt;= i, one more than the newline count: 2 newlines light dots 0 to 2.
    /// </summary>
    void RefreshItemBaseAttr(Transform trans, int transIndex)
    {
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        if (m_item != null && m_item.m_item != null)
        {
            StringBuilder sBuilder = new StringBuilder();
            GetAttrStrBuild(ref sBuilder, m_item.m_item.maxHP, m_item.m_item.attack, m_item.m_item.defense, m_item.m_item.magicDefense, m_item.m_item.hit, m_item.m_item.dodge, m_item.m_item.crit, false);
            string attrText = sBuilder.ToString();
            if (attrText.EndsWith("\n"))
            {
                attrText = attrText.Remove(attrText.Length - 1, 1);
            }
            SetLabel(GetTrans(trans, "AttrLabel"), attrText);

            int item2Count = new Regex("\n").Matches(attrText).Count;
            Transform dianGridTrans = GetTrans(trans, "DianGrild");
            if (dianGridTrans != null && dianGridTrans.childCount > 0)
            {
                for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
                {
                    NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, item2Count >= i);
                }
            }
        }
    }

    /// <summary>
    /// Zero gets one colour tag and any other count another.
    /// </summary>
    string NumAutoColor(int count)
    {
        if (count == 0)
        {
            return "[f51414]" + count.ToString();
        }
        else
        {
            return "[19d42b]" + count.ToString();
        }
    }

    void RefreshItemDesc(Transform trans, int transIndex)
    {
        if (m_item != null && m_item.m_item != null)
        {
            string itemDescribe = LinkString("[cedfe7]", "[", TextData.GetText(1188), "]\n", m_item.m_item.describe);
            itemDescribe = itemDescribe.Replace("\\n", "\n");
            SetLabel(trans, itemDescribe);
        }
    }

    #endregion

    #region Avatar

    /// <summary>
    /// Appends name and value only when positive; each line ends with a newline that the caller
    /// trims.
    /// </summary>
    void GetAvatarAttrText(ref string text, int attrTextID,int totalNum)
    {
        if(totalNum > 0)
        {
            text = text + "[48b4f2]" + TextData.GetText(attrTextID) + ":" + totalNum + "\n";
        }
    }

    /// <summary>
    /// Queues the icon and attribute sections with the second GetScrollView argument true and,
    /// unlike the equipment views, makes no ResetScrollView call.
    /// </summary>
    void RefreshAvatar()
    {
        if(m_item == null)
        {
            return;
        }

        SetLabel(m_nameTrans, WindowRoot.GetqulityColor(m_item.m_avatar.quality) + m_item.m_avatar.name);
        List<CScrollGet> sList = new List<CScrollGet>();
        sList.Add(new CScrollGet(0, 1, RefreshAavatarIcon));
        sList.Add(new CScrollGet(1, 1, RefreshAvatarAttr));
        m_scrollView.GetScrollView(sList, true);
    }

    /// <summary>
    /// The pos_lev label shows only when both structures from SetAvatarTipsInfo are set; otherwise
    /// it is hidden.
    /// </summary>
    void RefreshAavatarIcon(Transform trans, int transIndex)
    {
        if(m_item == null)
        {
            return;
        }
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform zdl = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");


        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);
        SetActive(GetTrans(trans, "labelType2"), false);
        SetActive(GetTrans(trans, "pinjie"), false);
        SetActive(GetTrans(trans, "labelType"), true);
        SetActive(GetTrans(trans, "wingStar"), false);
        LoadIcon(icon, m_item.m_avatar.icon);
        SetQulity(qulity, m_item.m_avatar.quality);

        if (m_item.m_avatar.score >= 1000)
        {
            string scoreText = m_item.m_avatar.score.ToString();
            SetLabel(zdl, scoreText.Insert(scoreText.Length - 3, ","));
        }
        else{
            SetLabel(zdl, m_item.m_avatar.score);
        }

        SetLabel(typeLabel, "[26d4df]" + TextData.GetText(400069));

        CheckGemIsCanShow(icon, null, false, icon);

        Transform labelLevelTran = GetTrans(trans, "labelLevel");

        SetLabel(GetTrans(trans, "label_star"), "");
        if (m_avatarBasic!=null && m_avatarDetailInfo!=null)
        {
            SetActive(labelLevelTran, true);
            SetLabel(labelLevelTran, LinkString("[fabb25]", TextData.GetText(107003), "：[-]", m_avatarDetailInfo.avatar.pos_lev));
        }else
        {
            SetActive(labelLevelTran, false);
        }
    }

    /// <summary>
    /// With those structures the text comes from GetAvatarSysDesc; otherwise the seven stats are
    /// listed and trimmed, and buff remarks follow with a newline before the first buff and between
    /// buffs, none after the last. Dots are newlines plus one.
    /// </summary>
    void RefreshAvatarAttr(Transform trans, int transIndex)
    {
        if(m_item == null)
        {
            return;
        }
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        string attrTempStr1 = "";
        if (m_avatarBasic != null && m_avatarDetailInfo != null)
        {
            attrTempStr1 = GetAvatarSysDesc(m_avatarBasic, m_avatarDetailInfo, false);
            attrTempStr1 = attrTempStr1.TrimEnd('\n');
        }
        else
        {
            GetAvatarAttrText(ref attrTempStr1, WindowRoot.AVATAR_HP, m_item.m_avatar.hp);
            GetAvatarAttrText(ref attrTempStr1, WindowRoot.AVATAR_ATTACK, m_item.m_avatar.attack);
            GetAvatarAttrText(ref attrTempStr1, WindowRoot.AVATAR_DEFENSE, m_item.m_avatar.defense);
            GetAvatarAttrText(ref attrTempStr1, WindowRoot.AVATAR_MAGIC_DEFENSE, m_item.m_avatar.magicDefense);
            GetAvatarAttrText(ref attrTempStr1, WindowRoot.AVATAR_CRIT, m_item.m_avatar.crit);
            GetAvatarAttrText(ref attrTempStr1, WindowRoot.AVATAR_HIT, m_item.m_avatar.hit);
            GetAvatarAttrText(ref attrTempStr1, WindowRoot.AVATAR_DODGE, m_item.m_avatar.dodge);

            attrTempStr1 = attrTempStr1.TrimEnd('\n');

            for (int i = 0; i < m_item.m_avatar.buffid.Count; ++i)
            {
                if(i == 0)
                {
                    attrTempStr1 += "\n";
                }
                ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(m_item.m_avatar.buffid[i]) as ResBuff;
                if (buff != null)
                {
                    attrTempStr1 = attrTempStr1 + "[" + "0eef48" + "]" + buff.remark;
                }
                if(i != m_item.m_avatar.buffid.Count-1)
                {
                    attrTempStr1 += "\n";
                }
            }
        }

        SetLabel(GetTrans(trans, "AttrLabel"), attrTempStr1);
        int attrItemCount = new Regex("\n").Matches(attrTempStr1).Count+1;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, attrItemCount > i);
            }
        }
    }

    /// <summary>
    /// Builds the avatar's fixed buff lines from its config, then adds the current upgrade level's
    /// extra buff and its description when that buff exists.
    /// </summary>
    void RefreshAvatarCurOrderDesc(Transform trans, int transIndex)
    {
        ResAvatarUpgradeItem curOrder = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoCurLevel();
        string avatarBuffStr = "";
        string extorBuffStr = "";
        string extorBuffDescStr = "";
        ResAvatar avatarConfig = ResourceSys.Instance.GetEntry<ResAvatarList>(m_item.m_avatar.ID) as ResAvatar;
        if (avatarConfig != null)
        {
            for (int i = 0; i < avatarConfig.buffid.Count; ++i)
            {
                ResBuff avatarFixBuff = ResourceSys.Instance.GetEntry<ResBuffList>(avatarConfig.buffid[i]) as ResBuff;
                if (avatarFixBuff != null)
                {
                    avatarBuffStr = avatarBuffStr + "[" + "0474ff" + "]" + avatarFixBuff.remark + "\n";
                }
            }
        }

        if (curOrder != null && curOrder.addbuff != 0)
        {
            ResBuff extorBuff = ResourceSys.Instance.GetEntry<ResBuffList>(curOrder.addbuff) as ResBuff;
            if (extorBuff != null)
            {
                extorBuffStr = "[" + "48b4f2" + "]" + extorBuff.remark;
                extorBuffDescStr = "[" + "19d42b" + "]" + curOrder.describe;

                avatarBuffStr = avatarBuffStr + TextData.GetText(400071) + extorBuffStr + "\n" + extorBuffDescStr;
            }
        }

        SetLabel(trans, avatarBuffStr);
    }

    /// <summary>
    /// Builds grey text for the next upgrade level whose buff unlocks, with that level's ID; it
    /// stays empty when there is no such level or its buff has no entry.
    /// </summary>
    void RefreshAvatarNextOrderlDesc(Transform trans, int transIndex)
    {
        ResourceSys gsys = GameRoot.GetGameSystem<ResourceSys>();
        ResAvatarUpgradeItem curOrder = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoCurLevel();
        ResAvatarUpgradeItem nextOrder = GameRoot.GetGameSystem<CClothesSys>().GetAvatarUpgradeInfoNextBuffUnlcok();
        string extorBuffStr = "";
        string extorBuffDescStr = "";
        string allText = "";

        if (nextOrder != null && nextOrder.addbuff != 0)
        {
            ResBuff extorNextBuff = gsys.GetEntry<ResBuffList>(nextOrder.addbuff) as ResBuff;
            if (extorNextBuff != null)
            {
                extorBuffStr = "[" + "a1a1a1" + "]" + extorNextBuff.remark;
                extorBuffDescStr = "[" + "a1a1a1" + "]" + nextOrder.describe;
                allText = TextData.GetText(400072) + "[f51414]" + "LV." + nextOrder.ID + "\n" + extorBuffStr + "\n" + extorBuffDescStr;
            }
        }

        SetLabel(trans, allText);
    }

    #endregion

    #region FuWen
    /// <summary>
    /// The name shows the level as +n when above 0; the icon and base attribute sections follow,
    /// with the second GetScrollView argument true and no reset.
    /// </summary>
    void RefreshFuWen()
    {
        if (m_item == null)
        {
            return;
        }
        CFuWenSys.CFuWenData fuWen = m_item.m_fuwen;
        ResItem equip = fuWen.m_itemInfo;
        string nameStr = WindowRoot.GetqulityColor(equip.quality) + equip.name;
        if (fuWen.m_baseData.m_level > 0)
        {
            nameStr = nameStr + "+" + fuWen.m_baseData.m_level;
        }
        SetLabel(m_nameTrans, nameStr);
        List<CScrollGet> sList = new List<CScrollGet>();
        // 装备icon+属性
        sList.Add(new CScrollGet(0, 1, RefreshFuWenIcon));
        // 装备属性
        sList.Add(new CScrollGet(1, 1, RefreshFuWenBaseAttr));
        m_scrollView.GetScrollView(sList, true);
    }

    /// <summary>
    /// Light and effect nodes are shown for fuwen, unlike the other icon views. The score is
    /// computed for the hole selected in the fuwen system and the equipment worn at that position.
    /// </summary>
    void RefreshFuWenIcon(Transform trans, int transIndex)
    {
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform cofightValue = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform starLabel = GetTrans(trans, "label_star");
        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");

        SetActive(lightTra, true);
        SetActive(fx_root_tra, true);
        SetActive(starLabel, false);
        SetActive(typeLabel, true);
        SetActive(GetTrans(trans, "labelLevel"), false);
        SetActive(GetTrans(trans, "labelType2"), false);
        SetActive(GetTrans(trans, "pinjie"), false);
        SetLabel(GetTrans(trans, "label_star"), "");
        SetActive(GetTrans(trans, "wingStar"), false);
        SetLabel(typeLabel, "[26d4df]" + TextData.GetText(103048));

        if (m_item != null && m_item.m_fuwen != null && m_item.m_fuwen.m_baseData != null && m_item.m_fuwen.m_itemInfo != null)
        {
            ResItem resData = m_item.m_fuwen.m_itemInfo;
            LoadIcon(icon, resData.icon);
            SetQulity(qulity, resData.quality);
            TortaDorUITools.CheckGemIsCanShow(icon, resData, true, icon);
            SetLabel(cofightValue, m_item.m_fuwen.CalculateBaseScoreByPos(CFuWenSys.Instance.m_select_pos, EquipSys.Instance.GetEquipedEquip((int)CFuWenSys.Instance.m_select_pos)));
            ShowGemFxByLevel(fx_root_tra, resData.quality, 88f, resData);
        }
    }

    /// <summary>
    /// The attribute text depends on the selected position and the equipment worn there; dots equal
    /// the newline count without adding one.
    /// </summary>
    void RefreshFuWenBaseAttr(Transform trans, int transIndex)
    {
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        if (m_item != null && m_item.m_fuwen != null && m_item.m_fuwen.m_baseData != null)
        {
            string attrTempStr1 = "";
            EquipData weapon = EquipSys.Instance.GetEquipedEquip((int)CFuWenSys.Instance.m_select_pos);
            attrTempStr1 = attrTempStr1 + CFuWenSys.GetBaseAttrText(m_item.m_fuwen, CFuWenSys.Instance.m_select_pos, weapon, m_item.m_fuwen.m_baseData.m_level, false);
            SetLabel(GetTrans(trans, "AttrLabel"), attrTempStr1);
            int attrItemCount = new Regex("\n").Matches(attrTempStr1).Count;
            Transform dianGridTrans = GetTrans(trans, "DianGrild");
            if (dianGridTrans != null && dianGridTrans.childCount > 0)
            {
                for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
                {
                    NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, attrItemCount > i);
                }
            }
        }
    }

    /// <summary>
    /// Draws the fuwen's suit: every fuwen required by the first suit attribute entry is drawn grey
    /// in the slot named rune plus its attribute type, then owned ones are drawn normally. An
    /// unsocketed fuwen counts only itself; a socketed one asks for owned fuwen of the same suit at
    /// the selected hole.
    /// </summary>
    void RefreshFuWenTaoZhuangItem(Transform trans, int transIndex)
    {
        if (m_item == null)
        {
            return;
        }
        CFuWenSys.CFuWenData fuWen = m_item.m_fuwen;
        if (fuWen != null && fuWen.m_baseData != null && fuWen.m_itemInfo != null)
        {
            ResFuWenTaoZhuang resTaoZhuang = CFuWenSys.GetResFuBenTaoZhuang(fuWen.m_baseData.m_suitID, 1);
            string suitName = "";
            if (resTaoZhuang != null)
            {
                suitName = resTaoZhuang.name;
            }
            else
            {
                suitName = TextData.GetText(185024);
            }
            string titleText = "[" + "ffe1ad" + "]" + "[" + suitName + "]" + "\n";
            SetLabel(GetTrans(trans, "title"), titleText);
            if (fuWen.m_baseData.m_taoZhuangAttrList.Count > 0)
            {
                for (int i = 0; i < fuWen.m_baseData.m_taoZhuangAttrList[0].Runeid.Count; ++i)
                {
                    CFuWenSys.CFuWenData needTaoZhuangFuWen = new CFuWenSys.CFuWenData(fuWen.m_baseData.m_taoZhuangAttrList[0].Runeid[i], 0, 0, 0);
                    if (needTaoZhuangFuWen.m_baseData != null && needTaoZhuangFuWen.m_itemInfo != null)
                    {
                        Transform curFuWenTrans = GetTrans(trans, "rune" + needTaoZhuangFuWen.m_baseData.m_attrType);
                        SetGray(curFuWenTrans, true, false);
                        SetSprite(GetTrans(curFuWenTrans, "icon"), needTaoZhuangFuWen.m_itemInfo.icon);
                        SetQulity(GetTrans(curFuWenTrans, "frame2"), needTaoZhuangFuWen.m_itemInfo.quality);
                    }
                }
                List<CFuWenSys.CFuWenData> ownedTaoZhuangFuWens = new List<CFuWenSys.CFuWenData>();
                if (fuWen.m_pos == EquipPos.None)
                {
                    ownedTaoZhuangFuWens.Add(fuWen);
                }
                else
                {
                    ownedTaoZhuangFuWens = CFuWenSys.GetOwnedFuWenInSameSuitsByID(fuWen.m_baseData.m_ID, CFuWenSys.Instance.m_select_pos, CFuWenSys.Instance.GetOwnHoleMap());
                }

                for (int j = 0; j < ownedTaoZhuangFuWens.Count; ++j)
                {
                    Transform curFuWenTrans = GetTrans(trans, "rune" + ownedTaoZhuangFuWens[j].m_baseData.m_attrType);
                    SetGray(curFuWenTrans, false, false);
                }

                SetLabel(GetTrans(trans, "txt"), CFuWenSys.GetTaoZhuangAttrText(fuWen, CFuWenSys.Instance.m_select_pos, CFuWenSys.Instance.GetOwnHoleMap(), fuWen.m_baseData.m_level, false, fuWen.m_pos == EquipPos.None));
            }
        }
    }

    /// <summary>
    /// Shows the description and hides the wuli and mofa nodes.
    /// </summary>
    void RefreshFuWenDes(Transform trans, int transIndex)
    {
        if (m_item == null)
        {
            return;
        }
        CFuWenSys.CFuWenData fuWen = m_item.m_fuwen;
        if (fuWen != null && fuWen.m_itemInfo != null)
        {
            SetLabel(trans, "[ffffff]" + fuWen.m_itemInfo.describe);
        }
        SetActive(GetTrans(trans, "wuli"), false);
        SetActive(GetTrans(trans, "mofa"), false);
    }

    /// <summary>
    /// Scales each positive attribute by the multiplier of the level table entry and truncates to
    /// int: m_attack 50 with a multiplier of 1.5 gives +75. Each line ends with changeFlagStr, a
    /// newline by default.
    /// </summary>
    string GetAttrNameBase(AttrData attr, int curLevel, string changeFlagStr = "\n")
    {
        ResFuWenLevel res = CFuWenSys.GetResFuBenLevel(curLevel);
        string attrText = "";
        int value = 0;
        if (attr.m_maxHP > 0)
        {
            value = (int)(attr.m_maxHP * res.maxHP);
            attrText += LinkString("+", value, TextData.GetText(185039, "", ""), changeFlagStr);
        }
        if (attr.m_attack > 0)
        {
            value = (int)(attr.m_attack * res.attack);
            attrText += LinkString("+", value, TextData.GetText(185040, "", ""), changeFlagStr);
        }
        if (attr.m_defense > 0)
        {
            value = (int)(attr.m_defense * res.defense);
            attrText += LinkString("+", value, TextData.GetText(185041, "", ""), changeFlagStr);
        }
        if (attr.m_magicDefense > 0)
        {
            value = (int)(attr.m_magicDefense * res.magicDefense);
            attrText += LinkString("+", value, TextData.GetText(185042, "", ""), changeFlagStr);
        }
        if (attr.m_crit > 0)
        {
            value = (int)(attr.m_crit * res.crit);
            attrText += LinkString("+", value, TextData.GetText(185043, "", ""), changeFlagStr);
        }
        if (attr.m_hit > 0)
        {
            value = (int)(attr.m_hit * res.hit);
            attrText += LinkString("+", value, TextData.GetText(185044, "", ""), changeFlagStr);
        }
        if (attr.m_dodge > 0)
        {
            value = (int)(attr.m_dodge * res.dodge);
            attrText += LinkString("+", value, TextData.GetText(185045, "", ""), changeFlagStr);
        }
        return attrText;
    }
    #endregion

    #region Wing

    /// <summary>
    /// Wing view: name in quality colour, then icon and attribute sections with the second
    /// GetScrollView argument true.
    /// </summary>
    void RefreshWing()
    {
        if(m_item == null)
        {
            return;
        }

        SetLabel(m_nameTrans, WindowRoot.GetQualityColorByQuality(m_item.m_wing.quality) + m_item.m_wing.name);
        List<CScrollGet> sList = new List<CScrollGet>();
        sList.Add(new CScrollGet(0, 1, RefreshWingIcon));
        sList.Add(new CScrollGet(1, 1, RefreshWingAttr));
        m_scrollView.GetScrollView(sList, true);
    }

    void RefreshWingIcon(Transform trans, int transIndex)
    {
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform cofightValue = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");
        Transform xingji_tra = GetTrans(trans, "wingStar");

        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);
        SetActive(GetTrans(trans, "labelLevel"), false);
        SetActive(GetTrans(trans, "labelType2"), false);
        SetActive(GetTrans(trans, "pinjie"), false);
        SetActive(GetTrans(trans, "labelType"), true);
        LoadIcon(icon, m_item.m_wing.icon);
        SetQulity(qulity, m_item.m_wing.quality);

        if (m_item.m_wing.score >= 1000)
        {
            string scoreText = m_item.m_wing.score.ToString();
            SetLabel(cofightValue, scoreText.Insert(scoreText.Length - 3, ","));
        }
        else {
            SetLabel(cofightValue, m_item.m_wing.score);
        }

        // Stage is quality + 1 for a nonzero quality; for quality 0 it comes from the level in
        // groups of ten, so level 25 gives (25 - 1) / 10 + 1 = 3.
        var stage = m_item.m_wing.ID.quality + 1;
        if (m_item.m_wing.ID.quality == 0)
        {
            stage = (m_item.m_wing.ID.level - 1) / 10 + 1;
        }

        SetLabel(typeLabel, LinkString(WindowRoot.GetQualityColorByQuality(m_item.m_wing.quality), stage, TextData.GetText(400034), TextData.GetText(400104)));

        CheckGemIsCanShow(icon, null, false, icon);

        SetLabel(GetTrans(trans, "label_star"), "");

        // Stars exist only for quality 0: level % 10 with 0 turned into 10, so level 25 shows 5
        // and level 30 shows 10; one fs token is emitted per star.
        var starCout = 0;
        if (m_item.m_wing.ID.quality == 0)
        {
            starCout = m_item.m_wing.ID.level % 10;
        }

        if (starCout == 0 && m_item.m_wing.ID.quality == 0)
        {
            starCout = 10;
        }

        string[] labs = new string[starCout];
        for (int i = 0; i < starCout; ++i)
        {
            labs[i] = "fs";
        }

        SetActive(xingji_tra, true);
        SetLabel(xingji_tra, LinkString(labs));
    }

    /// <summary>
    /// Dots are newlines plus one.
    /// </summary>
    void RefreshWingAttr(Transform trans, int transIndex)
    {
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        string attrTempStr1 = GetWingItemDesc(m_item.m_wing, false);
        SetLabel(GetTrans(trans, "AttrLabel"), attrTempStr1);

        int attrItemCount = new Regex("\n").Matches(attrTempStr1).Count + 1;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, attrItemCount > i);
            }
        }
    }
    #endregion

    #region 时装武器
    /// <summary>
    /// ShiPing view for m_info weapons: icon and base attribute sections, then a scroll reset.
    /// </summary>
    void RefreshShiPing(Weapon weapon)
    {
        if(weapon == null)
        {
            return;
        }
        SetLabel(m_nameTrans, WindowRoot.GetqulityColor(weapon.qualityid) + weapon.name);
        List<CScrollGet> sList = new List<CScrollGet>();
        sList.Add(new CScrollGet(0, 1, (trans, transIndex) =>
        {
            RefreshShiPingIcon(trans, transIndex, weapon);
        }));
        sList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {
            RefreshShiPingBaseAttr(trans, transIndex, weapon);
        }));
        m_scrollView.GetScrollView(sList, false);
        m_scrollView.ResetScrollView(true);
    }

    void RefreshShiPingIcon(Transform trans, int transIndex, Weapon weapon)
    {
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform cofightValue = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform starLabel = GetTrans(trans, "label_star");
        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");

        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);
        SetActive(starLabel, false);
        SetActive(typeLabel, true);
        SetActive(GetTrans(trans, "labelLevel"), false);
        SetActive(GetTrans(trans, "labelType2"), false);
        SetActive(GetTrans(trans, "pinjie"), false);
        SetLabel(GetTrans(trans, "label_star"), "");
        SetActive(GetTrans(trans, "wingStar"), false);
        CheckGemIsCanShow(icon, null, false, icon);
        SetLabel(typeLabel, "[26d4df]" + TextData.GetText(400105));
        if (weapon != null)
        {
            LoadIcon(icon, weapon.icon);
            SetQulity(qulity, weapon.qualityid);
            SetLabel(cofightValue, weapon.score);
        }
    }

    /// <summary>
    /// The text is not trimmed here, and the dot count equals the newline count.
    /// </summary>
    void RefreshShiPingBaseAttr(Transform trans, int transIndex, Weapon weapon)
    {
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        if (weapon != null)
        {
            StringBuilder sBuilder = new StringBuilder();
            GetAttrStrBuild(ref sBuilder, weapon.hp, weapon.attack, weapon.defense, weapon.magicDefense, weapon.hit, weapon.dodge, weapon.crit, false);
            string attrText = sBuilder.ToString();
            SetLabel(GetTrans(trans, "AttrLabel"), attrText);

            int item2Count = new Regex("\n").Matches(attrText).Count;
            Transform dianGridTrans = GetTrans(trans, "DianGrild");
            if (dianGridTrans != null && dianGridTrans.childCount > 0)
            {
                for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
                {
                    NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, item2Count > i);
                }
            }
        }
    }
    #endregion

    #region 魔卡
    /// <summary>
    /// Shop cards use their own quality; other cards take colour from the advance level, and a
    /// positive y from GetCardQualityByAdvLevel is appended as +y.
    /// </summary>
    void RefreshCard(CCardSys.CCard cardInfo)
    {
        if (cardInfo != null)
        {
            if(m_tips == TipsEnum.TE_ShopCard)
            {
                SetLabel(m_nameTrans, LinkString(WindowRoot.GetQualityColorByQuality(cardInfo.m_quility), cardInfo.m_name));
            }else
            {
                Vector2 quilityAndAdLv = TortaDorUITools.GetCardQualityByAdvLevel(cardInfo.m_advLevel);
                if (quilityAndAdLv.y > 0)
                {
                    SetLabel(m_nameTrans, LinkString(WindowRoot.GetCardColorByQuality(cardInfo.m_advLevel), cardInfo.m_name, "+", quilityAndAdLv.y));
                }
                else
                {
                    SetLabel(m_nameTrans, LinkString(WindowRoot.GetCardColorByQuality(cardInfo.m_advLevel), cardInfo.m_name));
                }
            }

            List<CScrollGet> sList = new List<CScrollGet>();
            sList.Add(new CScrollGet(0, 1, (trans, transIndex) =>
            {
                RefreshCardIcon(trans, transIndex,cardInfo);
            }));
            sList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
            {
                RefreshCardBaseAttr(trans, transIndex,cardInfo);
            }));
            sList.Add(new CScrollGet(5, 1, (trans, transIndex) =>
            {
                RefreshCardDes(trans, transIndex,cardInfo);
            }));
            m_scrollView.GetScrollView(sList, false);
            m_scrollView.ResetScrollView(true);
        }
    }

    /// <summary>
    /// Stars go into the wingStar node; the quality frame uses the shop quality or the advance
    /// level, matching the name colour.
    /// </summary>
    void RefreshCardIcon(Transform trans, int transIndex,CCardSys.CCard cardInfo)
    {
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform cofightValue = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform starLabel = GetTrans(trans, "label_star");
        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");
        Transform xingji_tra = GetTrans(trans, "wingStar");

        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);
        SetActive(starLabel, false);
        SetActive(typeLabel, true);
        SetActive(GetTrans(trans, "labelLevel"), false);
        SetActive(GetTrans(trans, "labelType2"), false);
        SetActive(GetTrans(trans, "pinjie"), false);
        SetLabel(GetTrans(trans, "label_star"), "");
        SetActive(xingji_tra, false);

        CheckGemIsCanShow(icon, null, false, icon);
        SetLabel(typeLabel, "[26d4df]" + TextData.GetText(1615));
        if (cardInfo != null)
        {
            LoadIcon(icon, cardInfo.m_icon);
            SetLabel(cofightValue, cardInfo.m_combatValue);
            SetActive(xingji_tra, true);
            SetLabel(xingji_tra, WindowRoot.GetEquipStarText(cardInfo.m_starLevel));
            if (m_tips == TipsEnum.TE_ShopCard)
                SetQulity(qulity, cardInfo.m_quility);
            else
                SetCardQulity(qulity, cardInfo.m_advLevel, false);
        }
    }

    void RefreshCardBaseAttr(Transform trans, int transIndex,CCardSys.CCard card)
    {
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        if (card != null)
        {
            StringBuilder sBuilder = new StringBuilder();
            GetAttrStrBuild(ref sBuilder, card.m_maxHP.m_totalValue, card.m_attack.m_totalValue, card.m_defense.m_totalValue, card.m_magicDefense.m_totalValue, card.m_hit.m_totalValue, card.m_dodge.m_totalValue, card.m_crit.m_totalValue, false);
            string attrText = sBuilder.ToString();
            SetLabel(GetTrans(trans, "AttrLabel"), attrText);

            int item2Count = new Regex("\n").Matches(attrText).Count;
            Transform dianGridTrans = GetTrans(trans, "DianGrild");
            if (dianGridTrans != null && dianGridTrans.childCount > 0)
            {
                for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
                {
                    NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, item2Count > i);
                }
            }
        }
    }

    void RefreshCardDes(Transform trans, int transIndex,CCardSys.CCard cardInfo)
    {
        if (cardInfo != null)
        {
            string itemDescribe = LinkString(cardInfo.m_describ);
            itemDescribe = itemDescribe.Replace("\\n", "\n");
            SetLabel(trans, itemDescribe);
        }
    }
    #endregion
    #region 坐骑装备

    /// <summary>
    /// Mount equipment view. An unworn piece first shows the worn one at the same table pos in the
    /// side panel. All five sections are always queued, and the first object is moved to x 2 before
    /// the reset, the reverse order of RefreshWeapon.
    /// </summary>
    void RefreshMountEquip()
    {
        if (m_item == null || m_item.m_equip == null || m_item.m_equip.m_tableData == null)
        {
            return;
        }

        if (m_item.m_equip.m_equipID.case_id != 0)
        {
            EquipData posEquipData = MountSys.Instance.GetMunEquipDataByPos(m_item.m_equip.m_tableData.pos);
            if (posEquipData != null)
            {
                WeaponBagItem otherEquipTip = new WeaponBagItem();
                otherEquipTip.m_equip = posEquipData;
                otherEquipTip.m_type = WeaponBagItem.MOUNT_EQUIP;
                ShowOtherEquipTip(otherEquipTip);
            }
        }
        ResItem equip = m_item.m_equip.m_tableData;

        string nameStr = LinkString(WindowRoot.GetqulityColor(m_item.m_equip.m_mountEquipQuality),WindowRoot.GetEquipPinJieText(m_item.m_equip.m_promotionLv), equip.name);

        SetLabel(m_nameTrans, nameStr);
        List<CScrollGet> sList = new List<CScrollGet>();
        // 装备icon+属性
        sList.Add(new CScrollGet(0, 1, (trans, transIndex) =>
        {
            RefreshMountEquipIcon(trans, transIndex, m_item.m_equip);
            RefreshWeaponAwake(trans, transIndex, equip);
        }));
        // 装备属性
        sList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {

            RefreshMountWeaponAttr(trans, transIndex, m_item);
        }));
        // 装备星级
        sList.Add(new CScrollGet(2, 1, (trans, transIndex) =>
        {
            RefreshMountEquipAwake(trans, transIndex, equip);
        }));
        sList.Add(new CScrollGet(3, 1, (trans, transIndex) =>
        {
            RefreshMountEquipAdvAttr(trans, transIndex, m_item.m_equip);
        }));

        // 描述
        sList.Add(new CScrollGet(5, 1, (trans, transIndex) =>
        {
            RefreshWeaponDesc(trans, transIndex, equip);
        }));

        Dictionary<int, List<Transform>> trs = m_scrollView.GetScrollView(sList, false);
        if (trs != null && trs[0] != null && trs[0].Count > 0)
        {
            Transform trans = trs[0][0];
            trans.localPosition = new Vector3(2, trans.localPosition.y, trans.localPosition.z);
        }
        m_scrollView.ResetScrollView(true);
    }

    /// <summary>
    /// Like RefreshWeaponIcon, but the frame, type text and effect use m_mountEquipQuality, while
    /// the background choice still reads table quality; the level label uses the table level field.
    /// </summary>
    void RefreshMountEquipIcon(Transform trans, int transIndex, EquipData equip)
    {
        ResItem resData = equip.m_tableData;
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform cofightValue = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform pinJieLable = GetTrans(trans, "labelType2");
        Transform lvLabel = GetTrans(trans, "labelLevel");

        Transform bgTra = null;
        if (trans.parent != null && trans.parent.parent != null)
        {
            bgTra = GetTrans(trans.parent.parent, "EquipIconItemBg");
        }
        else
        {
            bgTra = m_equipIconItemBg;
        }
        Transform background1 = GetTrans(bgTra, "background1");
        Transform background2 = GetTrans(bgTra, "background2");

        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");
        Transform pinjie_tra = GetTrans(trans, "pinjie");

        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);
        SetActive(pinJieLable, true);
        SetActive(lvLabel, true);
        SetActive(GetTrans(trans, "wingStar"), false);
        LoadIcon(icon, resData.icon);
        SetQulity(qulity, equip.m_mountEquipQuality);
        CheckGemIsCanShow(icon, null, false, icon);
        int score = equip.m_score;
        if (m_fuwenItemInfo != null && m_fuwenItemInfo.m_score > 0)
        {
            score += m_fuwenItemInfo.m_score;
        }
        if (score >= 1000)
        {
            string scoreText = score.ToString();
            SetLabel(cofightValue, scoreText.Insert(scoreText.Length - 3, ","));
        }
        else
        {
            SetLabel(cofightValue, score);
        }

        //装备类型
        if (equip.m_tableData.quality >= 5)
        {
            SetActive(bgTra, true);
            SetActive(background1, equip.m_tableData.quality == 5);
            SetActive(background2, equip.m_tableData.quality >= 7);
        }
        else
        {
            SetActive(bgTra, false);
        }

        SetLabel(typeLabel, LinkString(WindowRoot.GetqulityColor(equip.m_mountEquipQuality), WindowRoot.GetQualityTextByQuality(equip.m_mountEquipQuality), WindowRoot.GetMountEquipTypeText((MountEquipPos)equip.m_tableData.pos)));
        SetLabel(pinJieLable, TextData.GetText(2000500));
        SetLabel(lvLabel, LinkString("[fabb25]", TextData.GetText(2000538), ":[-]", resData.level));

        SetColor(icon, Color.white);

        WindowRoot.SetEquipPinJie(pinjie_tra, equip.m_promotionLv);

        AddFXForEquipNew(trans, equip.m_promotionLv, equip.m_mountEquipQuality, 1.3f, 101);
    }

    /// <summary>
    /// The parameter hides the static field of the same name, so the comparison panel can pass
    /// another piece. Dots are newlines plus one.
    /// </summary>
    void RefreshMountWeaponAttr(Transform trans, int transIndex, WeaponBagItem m_item)
    {
        m_item.m_equip.CalcAttr();
        Transform attrSkillFight = GetTrans(trans, "AttrSkillFight");
        SetActive(attrSkillFight, false);
        
        string attrTempStr1 = "";
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_HP, m_item.m_equip.m_totalAttrNoAdv.hp, m_item.m_equip.m_strengthAttr.hp))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_ATTACK, m_item.m_equip.m_totalAttrNoAdv.attack, m_item.m_equip.m_strengthAttr.attack))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_DEFENSE, m_item.m_equip.m_totalAttrNoAdv.defense, m_item.m_equip.m_strengthAttr.defense))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_MAGIC_DEFENSE, m_item.m_equip.m_totalAttrNoAdv.magicDefense, m_item.m_equip.m_strengthAttr.magicDefense))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_CRIT, m_item.m_equip.m_totalAttrNoAdv.crit, m_item.m_equip.m_strengthAttr.crit))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_HIT, m_item.m_equip.m_totalAttrNoAdv.hit, m_item.m_equip.m_strengthAttr.hit))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }
        if (GetWeaponAttrText(ref attrTempStr1, WindowRoot.NEQUIP_DODGE, m_item.m_equip.m_totalAttrNoAdv.dodge, m_item.m_equip.m_strengthAttr.dodge))
        {
            attrTempStr1 = attrTempStr1 + ("\n");
        }

        if (attrTempStr1.EndsWith("\n"))
        {
            attrTempStr1 = attrTempStr1.Remove(attrTempStr1.Length - 1, 1);
        }
        attrTempStr1 += "[-]";
        SetLabel(GetTrans(trans, "AttrLabel"), attrTempStr1);
        int attrItemCount = new Regex("\n").Matches(attrTempStr1).Count + 1;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, attrItemCount > i);
            }
        }
    }
    void RefreshMountEquipAwake(Transform trans, int transIndex, ResItem equipConfig)
    {
        RefreshMountEquipAwake(trans, transIndex, equipConfig, m_item.m_equip);
    }

    /// <summary>
    /// Same as the equipment star section with an extra style label.
    /// </summary>
    private void RefreshMountEquipAwake(Transform trans, int transIndex, ResItem equipConfig, EquipData equipData)
    {
        Transform starTrans = GetTrans(trans, "label_star");
        SetActive(starTrans, true);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(equipConfig.star));


        Transform aweakTrans = GetTrans(trans, "label_stage");
        SetLabel(aweakTrans, TextData.GetText(2000240, equipConfig.star.ToString(), equipData.m_awake.ToString()));
        SetLabel(GetTrans(trans, "label_style"), TextData.GetText(2000507));
    }
    /// <summary>
    /// Lists advanced attributes whose ID is not -1, each ending with a newline, so the dot count
    /// equals the number of lines; all dots are grey.
    /// </summary>
    void RefreshMountEquipAdvAttr(Transform trans, int transIndex, EquipData equip)
    {
        string advAttrStr = "";
        if (equip.m_attrAdv != null)
        {
            for (int i = 0; i < equip.m_attrAdv.Count; i++)
            {
                if (equip.m_attrAdv[i].attradv_id != -1)
                {
                    advAttrStr = LinkString(advAttrStr, MountSys.Instance.GetMountAttrAdvText(equip.m_attrAdv[i], true, false), "\n");
                }
            }
        }

        SetLabel(trans, advAttrStr);

        MatchCollection mc = new Regex("\n").Matches(advAttrStr);
        int attrItemCount =  mc.Count;
        Transform dianGridTrans = GetTrans(trans, "DianGrild");
        if (dianGridTrans != null && dianGridTrans.childCount > 0)
        {
            for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
            {
                NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, attrItemCount > i);
                UISprite mySprite = dianGridTrans.GetChild(i).gameObject.GetComponent<UISprite>();
                if (mySprite != null)
                {
                    mySprite.color = m_unawakeColor;
                }
            }
        }
    }
    #endregion
    #region 坐骑
    /// <summary>
    /// Mount view for m_info: name in config quality colour, then icon, attributes and description.
    /// </summary>
    void RefreshMount(MountItem mount)
    {
        if(mount == null)
        {
            return;
        }
        SetLabel(m_nameTrans, LinkString(WindowRoot.GetQualityColorByQuality(mount.m_mountCfg.quality), mount.m_mountCfg.name));
        List<CScrollGet> sList = new List<CScrollGet>();
        sList.Add(new CScrollGet(0, 1, (trans, transIndex) =>
        {
            RefreshMountIcon(trans, transIndex, mount);
        }));
        sList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {
            RefreshMountBaseAttr(trans, transIndex,mount);
        }));
        sList.Add(new CScrollGet(5, 1, (trans, transIndex) =>
        {
            RefreshMountDes(trans, transIndex, mount);
        }));
        m_scrollView.GetScrollView(sList, false);
        m_scrollView.ResetScrollView(true);
    }
    void RefreshMountBaseAttr(Transform trans, int transIndex, MountItem mount)
    {
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        if (mount != null)
        {
            StringBuilder sBuilder = new StringBuilder();
            GetAttrStrBuild(ref sBuilder, mount.m_mountCfg.hp, mount.m_mountCfg.attack, mount.m_mountCfg.defense, mount.m_mountCfg.magicDefense, mount.m_mountCfg.hit, mount.m_mountCfg.dodge, mount.m_mountCfg.crit, false);
            string attrText = sBuilder.ToString();
            // A nonzero speed adds a line computed as (speed - 1000) / 10 in integer division:
            // 1150 gives 15.
            if(mount.m_mountCfg.speed != 0)
            {
                var speed = TextData.GetText(188047, ((mount.m_mountCfg.speed - 1000)/10).ToString());
                attrText = LinkString(attrText, speed, "\n");
            }
            SetLabel(GetTrans(trans, "AttrLabel"), attrText);

            // Dots equal the newline count.
            int item2Count = new Regex("\n").Matches(attrText).Count;
            Transform dianGridTrans = GetTrans(trans, "DianGrild");
            if (dianGridTrans != null && dianGridTrans.childCount > 0)
            {
                for (int i = 0, count = dianGridTrans.childCount; i < count; i++)
                {
                    NGUITools.SetActive(dianGridTrans.GetChild(i).gameObject, item2Count > i);
                }
            }
        }
    }
    void RefreshMountIcon(Transform trans, int transIndex, MountItem mount)
    {
        Transform icon = GetTrans(trans, "ico");
        Transform qulity = GetTrans(trans, "quality");
        Transform cofightValue = GetTrans(trans, "zdl");
        Transform typeLabel = GetTrans(trans, "labelType");
        Transform starLabel = GetTrans(trans, "label_star");
        Transform lightTra = GetTrans(trans, "light");
        Transform fx_root_tra = GetTrans(trans, "fx_root");

        SetActive(lightTra, false);
        SetActive(fx_root_tra, false);
        SetActive(starLabel, false);
        SetActive(typeLabel, true);
        SetActive(GetTrans(trans, "labelLevel"), false);
        SetActive(GetTrans(trans, "labelType2"), false);
        SetActive(GetTrans(trans, "pinjie"), false);
        SetLabel(GetTrans(trans, "label_star"), "");
        SetActive(GetTrans(trans, "wingStar"), false);
        CheckGemIsCanShow(icon, null, false, icon);
        SetLabel(typeLabel, "[26d4df]" + TextData.GetText(2000516));
        if (mount != null)
        {
            LoadIcon(icon, mount.m_mountCfg.icon);
            SetLabel(cofightValue, mount.m_mountCfg.score);
            SetQulity(qulity, mount.m_mountCfg.quality);
        }
    }
    void RefreshMountDes(Transform trans, int transIndex, MountItem mount)
    {
        if(mount != null)
        {
            string itemDescribe = LinkString(mount.m_mountCfg.describe);
            itemDescribe = itemDescribe.Replace("\\n", "\n");
            SetLabel(trans, itemDescribe);
        }
    }
    #endregion
    #region 轮盘中弹出来显示的信息
    /// <summary>
    /// Shows a second tip for comparison under new_ui_root and shifts the main panel to x 162; it
    /// needs both the given entry and the static m_item's equipment. Mount equipment shows the side
    /// refine button with its red point; equipment hides it, sets the main panel's refine red point
    /// and disables the main scroll camera until ResetCameraView turns it back on.
    /// </summary>
    public void ShowOtherEquipTip(WeaponBagItem m_nowItem) 
    {
        if (m_nowItem != null && m_item != null && m_item.m_equip != null) 
        {
            if (m_nowItem.m_type == WeaponBagItem.MOUNT_EQUIP)
            {
                SetActive(new_ui_root, true);
                SetActive(m_jinglianbtnTrans,true);
                now_ui_root.localPosition = new Vector3(162, 4);

                InitOtherScrollView();
                RefreshOtherMountEquip(m_nowItem);

                SetActive(GetTrans(m_jinglianbtnTrans, "awakeRedPoint"), MountSys.Instance.CheckJingLianRedPoint(m_nowItem.m_equip, m_item.m_equip));

                StartCoroutine(ResetCameraView());
            }
            else if (m_nowItem.m_type == WeaponBagItem.EQUIP)
            {
                SetActive(new_ui_root, true);
                SetActive(m_jinglianbtnTrans, false);
                now_ui_root.localPosition = new Vector3(162, 4);

                InitOtherScrollView();
                RefreshOtherWeapon(m_nowItem);

                SetActive(GetTrans(m_eqJinglianbtnTrans, "awakeRedPoint"), EquipSys.Instance.CheckJingLianRedPoint(m_item.m_equip, m_nowItem.m_equip));

                m_scrollView.GetCamera().enabled = false;
                StartCoroutine(ResetCameraView());
            }
        }
    }

    /// <summary>
    /// Waits 0.03 seconds, then re-enables the main scroll camera and resets its rectangle.
    /// </summary>
    IEnumerator ResetCameraView()
    {
        yield return new WaitForSeconds(0.03f);
        m_scrollView.GetCamera().enabled = true;
        m_scrollView.ResetCmaeraRect();
    }
    #region
    /// <summary>
    /// Second scroll view under new_ui_root, created once and sharing the main view's template
    /// list.
    /// </summary>
    TortaDorScollView m_otherScrollView;
    void InitOtherScrollView()
    {
        if (m_otherScrollView == null)
        {
            m_otherScrollView = new TortaDorScollView(GetTrans(new_ui_root, "scroll_view_root"), m_scrollViewCS);
            m_otherScrollView.m_hasShowd = false;
        }
    }
    /// <summary>
    /// Builds the comparison equipment tip into m_otherScrollView with the same sections as
    /// RefreshWeapon and a suffix added to the name. The parameter hides the static m_item, while
    /// helpers it calls, such as RefreshWeaponAttr and RefreshWeaponFuWenAttr, still read the
    /// static fields.
    /// </summary>
    void RefreshOtherWeapon(WeaponBagItem m_item)
    {
        if (m_item == null)
        {
            return;
        }
        EquipData equipData = m_item.m_equip;
        ResItem equip = m_item.m_equip.m_tableData;

        string nameStr = LinkString(WindowRoot.GetqulityColor(equip.quality), WindowRoot.GetEquipPinJieText(m_item.m_equip.m_promotionLv), equip.name);
        if (m_item.m_equip.m_strengthLv > 0)
        {
            nameStr = nameStr + "+" + m_item.m_equip.m_strengthLv;
        }
        nameStr = LinkString(nameStr, "[4be432]", "(", TextData.GetText(2320), ")");
        SetLabel(GetTrans(new_ui_root, "label_name"), nameStr);
        List<CScrollGet> sList = new List<CScrollGet>();
        // 装备icon+属性
        sList.Add(new CScrollGet(0, 1, (trans, transIndex) =>
        {
            RefreshWeaponIcon(trans, transIndex, m_item.m_equip);
            RefreshWeaponAwake(trans, transIndex, equip, m_item.m_equip);
        }));
        // 装备属性
        sList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {

            RefreshWeaponAttr(trans, transIndex, equip, equipData);
        }));
        if (equip.quality >= 7)
        {
            // 橙色属性
            sList.Add(new CScrollGet(4, 1, (trans, transIndex) =>
            {
                RefreshWeaponOrangeAttr(trans, transIndex, equip);
            }));
        }
        if (equipData.m_attrAdv != null && equipData.m_attrAdv.Count > 0)
        {
            // 进阶属性
            sList.Add(new CScrollGet(10, 1, (trans, transIndex) =>
            {
                RefreshEquipAdvAttr(trans, transIndex, equipData);
            }));
        }
        // 装备星级
        if (equip.star > 0)
        {
            sList.Add(new CScrollGet(2, 1, (trans, transIndex) =>
            {
                RefreshWeaponAwake(trans, transIndex, equip, equipData);
            }));
            //觉醒属性
            sList.Add(new CScrollGet(3, 1, (trans, transIndex) =>
            {
                RefreshWeaponAwakeAttr(trans, transIndex, equip);
            }));
        }
        // 套装属性
        string suitBuffText = GenerateSuitBuffDesc();
        if (suitBuffText != "")
        {
            sList.Add(new CScrollGet(7, 1, (trans, transIndex) =>
            {
                if (equip.quality < 7)
                {
                    suitBuffText = '\n' + suitBuffText;
                }
                RefreshSuitBufftipsDesc(trans, suitBuffText);
            }));
        }
        // 符文属性
        sList.Add(new CScrollGet(9, 1, (trans, transIndex) =>
        {
            RefreshWeaponFuWenAttr(trans, transIndex);
        }));

        // 描述
        sList.Add(new CScrollGet(5, 1, (trans, transIndex) =>
        {
            RefreshWeaponDesc(trans, transIndex, equip);
        }));

        Dictionary<int, List<Transform>> trs = m_otherScrollView.GetScrollView(sList, false);
        m_otherScrollView.ResetScrollView(true);
        if (trs != null && trs[0] != null && trs[0].Count > 0)
        {
            Transform trans = trs[0][0];
            trans.localPosition = new Vector3(2, trans.localPosition.y, trans.localPosition.z);
        }
    }
    /// <summary>
    /// Comparison view for mount equipment with the same sections as RefreshMountEquip, drawn into
    /// m_otherScrollView.
    /// </summary>
    void RefreshOtherMountEquip(WeaponBagItem m_item)
    {
        if (m_item == null)
        {
            return;
        }
        ResItem equip = m_item.m_equip.m_tableData;

        string nameStr = LinkString(WindowRoot.GetqulityColor(m_item.m_equip.m_mountEquipQuality), WindowRoot.GetEquipPinJieText(m_item.m_equip.m_promotionLv), equip.name);
        nameStr = LinkString(nameStr, "[4be432]", "(", TextData.GetText(2320), ")");
        SetLabel(GetTrans(new_ui_root, "label_name"), nameStr);
        List<CScrollGet> sList = new List<CScrollGet>();
        // 装备icon+属性
        sList.Add(new CScrollGet(0, 1, (trans, transIndex) =>
        {
            RefreshMountEquipIcon(trans, transIndex, m_item.m_equip);
            RefreshWeaponAwake(trans, transIndex, equip, m_item.m_equip);
        }));
        // 装备属性
        sList.Add(new CScrollGet(1, 1, (trans, transIndex) =>
        {

            RefreshMountWeaponAttr(trans, transIndex, m_item);
        }));
        // 装备星级
        sList.Add(new CScrollGet(2, 1, (trans, transIndex) =>
        {
            RefreshMountEquipAwake(trans, transIndex, equip, m_item.m_equip);
        }));
        sList.Add(new CScrollGet(3, 1, (trans, transIndex) =>
        {
            RefreshMountEquipAdvAttr(trans, transIndex, m_item.m_equip);
        }));

        // 描述
        sList.Add(new CScrollGet(5, 1, (trans, transIndex) =>
        {
            RefreshWeaponDesc(trans, transIndex, equip);
        }));

        Dictionary<int, List<Transform>> trs = m_otherScrollView.GetScrollView(sList, false);
        m_otherScrollView.ResetScrollView(true);
        if (trs != null && trs[0] != null && trs[0].Count > 0)
        {
            Transform trans = trs[0][0];
            trans.localPosition = new Vector3(2, trans.localPosition.y, trans.localPosition.z);
        }
    }
    #endregion
    #endregion
    #region 套装属性显示
    /// <summary>
    /// Closes when there is no suit config and the drag type is 0; otherwise hides all buttons and
    /// draws the suit view for type 0 or the drag view for type 1.
    /// </summary>
    void InitWindowDetailSuitBuff()
    {
        if (m_suiBuffConfig == null && m_buffTipType == 0)
        {
            InitWindow(false);
            return;
        }
        HideAllBtn();
        if (m_buffTipType == 0)
        {
            RefreshScrollViewSuitBuff();
        }
        else
        {
            RefreshScrollViewDragBuff();
        }
    }

    /// <summary>
    /// Sets the title with a shadow effect, queues one description section, clears the bottom text
    /// and updates the arrow.
    /// </summary>
    void RefreshScrollViewSuitBuff()
    {
        if (m_suiBuffConfig == null)
        {
            return;
        }
        SetLabel(m_nameTrans, "[e4f1ff]" + TextData.GetText(400073));
        m_nameTrans.GetComponent<UILabel>().effectStyle = UILabel.Effect.Shadow;
        List<CScrollGet> sList = new List<CScrollGet>();
        sList.Add(new CScrollGet(5, 1, RefreshSuitBuffDesc));
        m_scrollView.GetScrollView(sList, false);
        m_scrollView.ResetScrollView(true);
        SetBtmDesc();
        RefreshArrow();
    }

    /// <summary>
    /// Without a suit ID the current part is empty, the score is 0 and the next suit is quality 7,
    /// star 0, level 10. With an ID the current suit is described, and the next ID caps quality at
    /// 7, raises star by one below 15, or else keeps star and adds 10 to the level: quality 8, star
    /// 15, level 20 gives quality 7, star 15, level 30.
    /// </summary>
    void RefreshSuitBuffDesc(Transform trans, int transIndex)
    {
        string descText = "";
        ResBuff buff;
        ResEquipSuitBuffID nextSuitBuffId = new ResEquipSuitBuffID();
        if (m_suiBuffConfig.ID == null)
        {
            nextSuitBuffId.quality = 7;
            nextSuitBuffId.star = 0;
            nextSuitBuffId.equiplevel = 10;
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), 0);
        }
        else
        {
            buff = ResourceSys.Instance.GetEntry<ResBuffList>(m_suiBuffConfig.addbuff) as ResBuff;
            if (buff != null)
            {
                descText = descText + "[fe6d2d]" + TextData.GetText(103057, m_suiBuffConfig.name, "[0eef48]");
                descText = descText + "[e0f1ff]" + TextData.GetText(400074) + m_suiBuffConfig.score + TextData.GetText(400751) + m_suiBuffConfig.attack + TextData.GetText(400752) + m_suiBuffConfig.maxHP;
                descText = descText + "\n" + m_suiBuffConfig.describeRemark;
                descText = descText + "\n[26d4df]" + TextData.GetText(103059, buff.remark);
                descText = descText + "[0eef48]" + TextData.GetText(400075) + m_suiBuffConfig.describe + "(10/10)";
            }
            nextSuitBuffId.quality = m_suiBuffConfig.ID.quality;
            if (nextSuitBuffId.quality > 7)
            {
                nextSuitBuffId.quality = 7;
            }
            if (m_suiBuffConfig.ID.star < 15)
            {
                nextSuitBuffId.star = m_suiBuffConfig.ID.star + 1;
                nextSuitBuffId.equiplevel = m_suiBuffConfig.ID.equiplevel;
            }
            else
            {
                nextSuitBuffId.star = m_suiBuffConfig.ID.star;
                nextSuitBuffId.equiplevel = m_suiBuffConfig.ID.equiplevel + 10;
            }
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), GetShowNumber(m_suiBuffConfig.score, 1000000));
        }
        ResEquipSuitBuff nextSuitBuff = ResourceSys.Instance.GetEntry<ResEquipSuitBuffList>(nextSuitBuffId) as ResEquipSuitBuff;
        if (nextSuitBuffId != null && nextSuitBuff != null)
        {
            buff = ResourceSys.Instance.GetEntry<ResBuffList>(nextSuitBuff.addbuff) as ResBuff;
            if (buff != null)
            {
                descText = descText + "[fe6d2d]" + "\n\n" + TextData.GetText(103058, nextSuitBuff.name, "[fabb25]");
                descText = descText + "[88999e]" + TextData.GetText(400076) + nextSuitBuff.score + "[88999e]" + TextData.GetText(400751) + nextSuitBuff.attack + "[88999e]" + TextData.GetText(400752) + nextSuitBuff.maxHP;
                descText = descText + "\n" + nextSuitBuff.describeRemark;
                descText = descText + "\n" + TextData.GetText(103059, buff.remark);
                // The piece count comes from the local player unless another player's data was
                // passed to SetEquipSuitTipsInfo, and is shown out of 10.
                int curCount = EquipSys.Instance.GetSelfEquipSuitBuffEquipCount(nextSuitBuffId);
                if (m_ElsePlayDetailinfo != null)
                {
                    curCount = EquipSys.Instance.GetElseEquipSuitBuffEquipCount(nextSuitBuffId, m_ElsePlayDetailinfo);
                }
                descText = descText + TextData.GetText(400077) + nextSuitBuff.describe + "[f51414](" + curCount + "/10)";
            }
        }
        // Line spacing and font size are set on the label itself here.
        UILabel label = trans.GetComponent<UILabel>();
        label.spacingY = 10;
        label.fontSize = 16;
        SetLabel(trans, descText);
    }

    /// <summary>
    /// Ends with the bottom description label empty.
    /// </summary>
    void SetBtmDesc()
    {
        ResEquipSuitBuffID buffID = new ResEquipSuitBuffID();
        buffID.quality = 7;
        buffID.star = 0;
        string btmText = "";

        SetLabel(m_btmDescTrans, btmText);
    }

    /// <summary>
    /// Drag-buff view: title, one description section, empty bottom text, then the arrow check.
    /// </summary>
    void RefreshScrollViewDragBuff()
    {
        SetLabel(m_nameTrans, TextData.GetText(185062));
        List<CScrollGet> sList = new List<CScrollGet>();
        sList.Add(new CScrollGet(5, 1, RefreshFuWenDragBuffDesc));
        m_scrollView.GetScrollView(sList, false);
        m_scrollView.ResetScrollView(true);
        SetLabel(m_btmDescTrans, "");
        RefreshArrow();
    }

    /// <summary>
    /// Describes the current tier m_fuwenDragBuffID and the next tier at ID + 1, each with the
    /// count of own fuwen meeting its condition against the required number. When the current tier
    /// has no entry the score is 0 and only the next tier, if any, is described; otherwise the
    /// score comes from the current tier.
    /// </summary>
    void RefreshFuWenDragBuffDesc(Transform trans, int transIndex)
    {
        string descText = "";
        ResFuWenNumBuff fuwenCurBuff = CFuWenSys.GetResFuWenNumBuff(m_fuwenDragBuffID);
        if (fuwenCurBuff == null)
        {
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), 0);
        }
        else
        {
            descText = descText + TextData.GetText(185059, fuwenCurBuff.name) + "\n";
            int count = CFuWenSys.Instance.GetSelfSameQualityFuWenNum(fuwenCurBuff.condition);
            descText = descText + "[05d300]" + TextData.GetText(185061, count.ToString(), fuwenCurBuff.number.ToString(), fuwenCurBuff.condition.ToString()) + "\n";
            AttrData attr = CFuWenSys.ResFuWenNumBufTransferAttrData(fuwenCurBuff);
            string attrText = CFuWenSys.GetAttrNameBase(attr, 0, 0, false, "\n", false, "+");
            descText = descText + attrText;
            descText = descText + "\n";
            descText = descText + fuwenCurBuff.describe;
            descText = descText + "\n" + "\n";
            SetLabel(GetTrans(GetTrans(m_btmDescTrans, "zdl"), "value"), fuwenCurBuff.score);
        }
        ResFuWenNumBuff fuwenCurBuff1 = CFuWenSys.GetResFuWenNumBuff(m_fuwenDragBuffID + 1);
        if (fuwenCurBuff1 != null)
        {
            descText = descText + TextData.GetText(185060, fuwenCurBuff1.name) + "\n";
            int count = CFuWenSys.Instance.GetSelfSameQualityFuWenNum(fuwenCurBuff1.condition);
            descText = descText + "[a1a1a1]" + TextData.GetText(185061, "[ff0e0e]" + count.ToString() + "[a1a1a1]", fuwenCurBuff1.number.ToString(), fuwenCurBuff1.condition.ToString()) + "\n";
            AttrData attr = CFuWenSys.ResFuWenNumBufTransferAttrData(fuwenCurBuff1);
            string attrText = CFuWenSys.GetAttrNameBase(attr, 0, 0, false, "\n", false, "+");
            descText = descText + attrText;
            descText = descText + "\n";
            descText = descText + fuwenCurBuff1.describe;
        }
        UILabel label = trans.GetComponent<UILabel>();
        label.spacingY = 8;
        SetLabel(trans, descText);
    }
    #endregion
    #endregion
}
