/*
 * Drives a shared buy/confirm popup whose behaviour depends on a static window type that callers
 * set through InitWindowType, or through the public static fields, before opening it. InitWindow
 * opens the window, then InitWindowDetail switches on that type. It shows or hides the
 * DescribeLabel, DescribeLabelNotEnough and CantBuy labels, sets the button captions, and hands
 * off to helpers for the physical-power, Shura, PVP and Huanjing variants. HandleWidgetClick
 * routes clicks by the parent name of the clicked object. For the Buy button it routes again by
 * type: it sends a network request, calls a guild system, opens the VIP window or runs the static
 * callback. Server replies update counters and fire refresh events, and they may switch the type
 * to a can't-buy state in place.
 */
using UnityEngine;
using tortador;
using zenrelin;
using System;

/// <summary>
/// All configuration is static, so it is shared by every instance and persists between openings
/// until it is overwritten.
/// </summary>
public class BuyDiamondWindow : WindowRoot
{
    //打开面板类型
    private static DiamondPopUpWindowType m_WindowType = DiamondPopUpWindowType.TYPE_CanBuy;
    /// <summary>
    /// Sound to play after a successful purchase or star-up. ES_Num means none, and PlayPreSound
    /// resets it to ES_Num, so it plays at most once per InitWindowType call.
    /// </summary>
    private static EnumUISounds m_uiSounds = EnumUISounds.ES_Num;

    /// <summary>
    /// Run by the Buy button only for TYPE_BuyYuer and TYPE_ScnathPoints. Nothing here clears it,
    /// so it stays set for later openings.
    /// </summary>
    public static Action callback;

    /// <summary>
    /// Read only by TYPE_BuyYuer, where it is multiplied by 10 for the CantBuy text; num 3 shows as
    /// 30.
    /// </summary>
    public static int num;
    /// <summary>
    /// Also multiplied by 10 for the same text; last_num 5 shows as 50.
    /// </summary>
    public static int last_num;

    /// <summary>
    /// Shown only by TYPE_BuyCangbaoge; the title goes into DescribeLabel and the content into
    /// CantBuy.
    /// </summary>
    public static string desTitle = null;      //描述标题
    public static string desContent = null;    //描述内容

    /// <summary>
    /// Read only by TYPE_BuyYuer, together with cost_name, as the two arguments of text 69014.
    /// </summary>
    public static int fish_cost_money;              //金币
    public static string cost_name;              //货币类型

    /// <summary>
    /// Set by InitWindowType; only TYPE_MoneyCost reads it, inserting it into the star-up dialog
    /// text.
    /// </summary>
    private static int m_moneyCost = 0; //升星金券的消费，用于显示
    /// <summary>
    /// Only the TYPE_MoneyCost click reads it, sending its m_id in the star-up request.
    /// </summary>
    private static CCardSys.CCard m_card = null;

    /// <summary>
    /// Every close path in this class calls InitWindow(false), which skips InitWindowDetail; the
    /// layout is rebuilt only on open.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open,state);
        if (open)
            InitWindowDetail();
    }

    /// <summary>
    /// Call before opening. Omitted arguments take their defaults, so a call without a card or
    /// sound replaces the previous card and sound with null and ES_Num.
    /// </summary>
    public static void InitWindowType(DiamondPopUpWindowType type,int money = 0,CCardSys.CCard CardID = null, EnumUISounds sound = EnumUISounds.ES_Num)
    {
        m_WindowType = type;
        m_moneyCost = money;
        m_card = CardID;
        m_uiSounds = sound;
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }


    /// <summary>
    /// Clicks are told apart by the name of the parent transform: Buy, cancel or
    /// background_ui_root. Any other parent gets only the base handling.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        // Matching on the parent lets the Btn child inside each named container trigger that
        // container's action.
        string parenTransName = gb.transform.parent.name;

        if (parenTransName == "Buy")
        {
            // Buys everything with diamonds through the guild system and closes at once, without
            // waiting for a reply here.
            if (m_WindowType == DiamondPopUpWindowType.TYPE_BuyCangbaoge)
            {
                GuildSys.Instance.BuyRollByDiamondALL();
                InitWindow(false);
                return;
            }


            if (m_WindowType == DiamondPopUpWindowType.TYPE_GuildWarInspireBuy)
            {
                // Run by the guild war system after the inspire request; it rewrites CantBuy with
                // the new inspire count, the maximum and the ratio, leaving the window open for
                // more inspiring.
                Action action = delegate
                {
                    SetLabel(GetTrans("CantBuy"), TextData.GetText(160019, CGuildWarSys.Instance.GetInspireTimes().ToString(), CGuildWarSys.Instance.GetMaxInspireTimes().ToString(), CGuildWarSys.Instance.GetInspireOneRatio().ToString()));
                };
                // When the attack-city remaining time is zero or less, the window just closes and
                // no request is sent.
                if (CGuildWarSys.Instance.CheckAttackCityRemainTime() <= 0)
                {
                    InitWindow(false);
                    return;
                }
                CGuildWarSys.Instance.SendAttackCityInspireReq(action);
                return;
            }

            if (m_WindowType == DiamondPopUpWindowType.TYPE_CanBuy)
            {
                // The cost comes from the Buytimes table under sys 3, keyed by the next purchase
                // number clamped to 19. After 4 buys the key is 5; after 25 buys, 26 is clamped to
                // 19, so every purchase from the 19th on uses the same row.
                zenrelin.BuytimesID buytimesid = new BuytimesID();
                buytimesid.sys = 3;
                buytimesid.num = PhysicalPower.CreateInstance().getbyTime() + 1;
                if (buytimesid.num > 19) buytimesid.num = 19;
                zenrelin.Buytimes buytimes_res = (zenrelin.Buytimes)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(buytimesid));
                // Without a table row the click does nothing.
                if (buytimes_res == null) return;

                // Pack item 100030 is checked against the row's coinnum, and a missing item counts
                // as not enough. Over-sea pre-publish builds show the common error window, whose
                // OK button closes this popup; other builds use the shared not-enough handler.
                if (PackSys.CreateInstance().GetItemByID(100030) == null|| PackSys.CreateInstance().GetItemByID(100030).num < buytimes_res.coinnum)
                {
                    if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
                    {

                        HandleErrorWindow.m_contentStr = TextData.GetText(1120);
                        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
                        {
                            InitWindow(false);
                        };
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                    }
                    else
                    {
                        WindowRoot.HandleDiamondNotEngough();

                    }
                    return;
                }

                tortador.CSPackageBody pkg = new CSPackageBody();
                tortador.CSPworldBuyPower buy_req = new CSPworldBuyPower();
                buy_req.is_fall = 0;
                pkg.pworldBuyPower = buy_req;
                // The built package is passed as the request body.
                SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_POWER, pkg, delegate(tortador.SCPackage msg)
                {
                    // The local buy counter is incremented before it is compared with the maximum,
                    // so reaching the cap is caught on the same reply.
                    WindowRoot.ShowTips(TextData.GetText(183007));
                    PlayPreSound();
                    PhysicalPower.CreateInstance().AddBuyTime();
                    fty.AddEvent(EEventType.UI_Msg_RefreshMainUI, null);
                    // At the cap, the window switches in place to TYPE_CantBuy with the same
                    // layout InitWindowDetail uses, so the next Buy press opens the VIP window.
                    if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
                    {
                        m_WindowType = DiamondPopUpWindowType.TYPE_CantBuy;
                        SetActive(GetTrans("DescribeLabel"), false);
                        SetActive(GetTrans("DescribeLabelNotEnough"), true);
                        SetActive(GetTrans("CantBuy"), true);
                        GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                        SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_ShowDeTail));
                    }
                    // Rewrites the count text and re-reads the table with the incremented count,
                    // showing the next purchase's cost.
                    RefreshView_BuyPhysicPower();
                },null,true,false,true);

                return;
            }

            // On the reply, plays the pending sound, raises the attack combat-value change event
            // for the card system, and closes.
            if (m_WindowType == DiamondPopUpWindowType.TYPE_MoneyCost)
            {
                tortador.CSPackageBody pkg = new CSPackageBody();
                tortador.CSCardStarUpReq req = new tortador.CSCardStarUpReq();
                req.id = m_card.m_id;
                pkg.cardStarUp = req;
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_STAR_UP, pkg, delegate(tortador.SCPackage msg)
                    {
                        PlayPreSound();
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);
                        InitWindow(false);
                    },null,true,false,true);

                return;
            }

            // In the can't-buy states the Buy button carries the detail caption and opens the VIP
            // window. In pre-publish builds it only shows a tip instead.
            if (m_WindowType == DiamondPopUpWindowType.TYPE_CantBuy ||
                         m_WindowType == DiamondPopUpWindowType.TYPE_PVPCantBuy ||
                         m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCantBuy ||
                         m_WindowType == DiamondPopUpWindowType.TYPE_HuanjingBeishu)
            {
                if (LocalSys.Instance.CheckIsPrePublish())
                {
                    WindowRoot.ShowTips("time limit");
                    return;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true);
            }
            else if (m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCanBuy)
            {
                ShuraAddTimeReq();
            }
            else if (m_WindowType == DiamondPopUpWindowType.TYPE_BuyYuer ||
                m_WindowType == DiamondPopUpWindowType.TYPE_ScnathPoints)
            {
                // For these types Buy is handed entirely to callback. When callback is null
                // nothing happens and the window stays open.
                if (!NullUtil.IsNull(callback))
                {
                    callback();
                    return;
                }
            }
        }
        else if (parenTransName == "cancel")
        {
            // For Cangbaoge the cancel button buys one more time. The button is greyed right after
            // the request call. The completion callback re-enables it and refreshes the
            // already-bought text while purchases remain, or closes the window once none are left.
            if (m_WindowType == DiamondPopUpWindowType.TYPE_BuyCangbaoge)
            {
                GuildSys.Instance.BuyTimes(1, delegate()
                {
                    if (GuildSys.Instance.GetTreasureLeftBuyTimes() > 0)
                    {
                        SetGray(gb.transform, false);
                        SetLabel(GetTrans("CantBuy"), GuildSys.Instance.GetTreasureAlreadyBuyTimesStr());
                    }
                    else
                    {
                        InitWindow(false);
                    }

                });
                SetGray(gb.transform, true);
            }
            else
            {
                // Every other type simply closes on cancel.
                InitWindow(false);
            }
        }
        else if (parenTransName == "background_ui_root")
        {
            InitWindow(false);
        }

    }

    /// <summary>
    /// The sound is played with a delay and then reset, so a later success without a new
    /// InitWindowType stays silent.
    /// </summary>
    private void PlayPreSound()
    {
        if(m_uiSounds != EnumUISounds.ES_Num)
        {
            PlayerDelayUISound(m_uiSounds);
            m_uiSounds = EnumUISounds.ES_Num;
        }
    }

    private void InitWindowDetail()
    {
        // On every open, cancel is ungreyed and given the standard caption, undoing the grey state
        // and caption a Cangbaoge session can leave.
        Transform Btn_Cancel = GetTrans("cancel").Find("Btn");
        SetGray(Btn_Cancel, false);
        SetLabel(Btn_Cancel.Find("Label"), TextData.GetText((int)EnumText.ET_ErrCancel));

        // Cases that return finish the layout themselves. The break cases (CanBuy, CantBuy,
        // MoneyCost, ShuraCanBuy, ShuraCantBuy), and types without a case such as
        // TYPE_ScnathPoints, continue to the refresh below.
        switch (m_WindowType)
        {
            case DiamondPopUpWindowType.TYPE_BuyCangbaoge:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("CantBuy"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                // Most layouts move CantBuy to this same fixed local position; MoneyCost hides the
                // label instead.
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("DescribeLabel"), desTitle);
                SetLabel(GetTrans("CantBuy"), desContent);
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_Guild435));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_Guild436));
                return;
            case DiamondPopUpWindowType.TYPE_CanBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_ErrCancel));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_Buy));

                break;
            case DiamondPopUpWindowType.TYPE_CantBuy:
                SetActive(GetTrans("DescribeLabel"), false);
                SetActive(GetTrans("DescribeLabelNotEnough"), true);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_ShowDeTail));
                break;
            case DiamondPopUpWindowType.TYPE_PVPCantBuy:
                SetPvpCantBuy();
                return;
            case DiamondPopUpWindowType.TYPE_HuanjingBeishu:
                SetHuanjingCantBuy();
                return;
            case DiamondPopUpWindowType.TYPE_MoneyCost:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), false);
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText((int)EnumText.ET_ShengxingDialog, m_moneyCost.ToString()));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText(400236));
                break;
            case DiamondPopUpWindowType.TYPE_ShuraCanBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_Buy));
                break;
            case DiamondPopUpWindowType.TYPE_ShuraCantBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_ShowDeTail));
                break;
            case DiamondPopUpWindowType.TYPE_BuyYuer:
                SetActive(GetTrans("DescribeLabel"), true);
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(69014, fish_cost_money.ToString(), cost_name));
                // Both counts are scaled by 10 for display; the window does no other arithmetic on
                // them.
                SetLabel(GetTrans("CantBuy"), TextData.GetText(69015, (num*10).ToString(), (last_num*10).ToString()));
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_Buy));
                return;
            case DiamondPopUpWindowType.TYPE_GuildWarInspireBuy:
                SetActive(GetTrans("DescribeLabel"), true);
                // The inspire diamond cost comes from the guild war system at open time and is not
                // refreshed after each inspire.
                SetLabel(GetTrans("DescribeLabel"), TextData.GetText(160006, CGuildWarSys.Instance.GetInspireDiamondCost().ToString()));
                SetActive(GetTrans("DescribeLabelNotEnough"), false);
                SetActive(GetTrans("CantBuy"), true);
                GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
                SetLabel(GetTrans("CantBuy"), TextData.GetText(160019, CGuildWarSys.Instance.GetInspireTimes().ToString(), CGuildWarSys.Instance.GetMaxInspireTimes().ToString(), CGuildWarSys.Instance.GetInspireOneRatio().ToString()));
                SetLabel(GetTrans("cancel").Find("Btn").Find("Label"), TextData.GetText(EnumText.ET_ErrCancel));
                SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)(EnumText.ET_Buy)));
                return;
        }
        //竞技场购买次数刷新  ShuraCanBuy ShuraCantBuy
        if (m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCanBuy ||
            m_WindowType == DiamondPopUpWindowType.TYPE_ShuraCantBuy)
        {
            // SetShuraWindowInfo fills the count and cost, and it may itself switch the type to
            // TYPE_ShuraCantBuy.
            SetShuraWindowInfo();
        }
        else   //元气次数刷新
        {
            // Every other type continuing past the switch gets the physical-power count and cost.
            RefreshView_BuyPhysicPower();
        }
        //海外小包审核特殊处理
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            // Runs last, so it overrides whatever visibility the branches above gave CantBuy.
            SetActive(GetTrans("CantBuy"), false);
        }
    }

    /// <summary>
    /// Builds a bought/maximum text, adding the next VIP level when GetVipByLv finds one above the
    /// current level. Then it either applies the capped layout or shows the next purchase's cost.
    /// </summary>
    private void RefreshView_BuyPhysicPower()
    {
        VIP oldvip_res = VipSys.Instance.GetVipByLv(VipSys.Instance.GetCurrentVip().ID + 1);
        string unlockInfoDesc = "";
        if (oldvip_res == null)
        {
            unlockInfoDesc = TextData.GetText(1189, new string[] { PhysicalPower.CreateInstance().getbyTime().ToString(), PhysicalPower.CreateInstance().getMaxByTime().ToString() });
        }
        else
        {
            unlockInfoDesc = TextData.GetText((int)(EnumText.ET_BuyPowerTimes), new string[] { PhysicalPower.CreateInstance().getbyTime().ToString(), PhysicalPower.CreateInstance().getMaxByTime().ToString(), (VipSys.Instance.GetCurrentVip().ID + 1).ToString() });
        }
        SetLabel(GetTrans("CantBuy"), unlockInfoDesc);
        //花费
        zenrelin.BuytimesID buytimesid = new BuytimesID();
        buytimesid.sys = 3;
        // Same clamped key as the click handler, so the shown cost matches the cost checked on
        // Buy.
        buytimesid.num = PhysicalPower.CreateInstance().getbyTime() + 1;
        if (buytimesid.num > 19) buytimesid.num = 19;
        zenrelin.Buytimes buytimes_res = (zenrelin.Buytimes)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(buytimesid));
        // When capped, DescribeLabel is hidden, so only the layout changes and the cost text is
        // not written.
        if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
        {
            SetActive(GetTrans("DescribeLabel"), false);
            SetActive(GetTrans("DescribeLabelNotEnough"), true);
            SetActive(GetTrans("CantBuy"), true);
            GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
            SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_ShowDeTail));
        }
        else
        {
            SetLabel(GetTrans("DescribeLabel"), TextData.GetText((int)EnumText.ET_BuyDiamondCost, buytimes_res.coinnum.ToString()));
        }

    }


    /// <summary>
    /// Compares the Shura times already bought with the elitetimes of the current VIP row. Equality
    /// means capped, and the type switches so the next Buy press opens the VIP window.
    /// </summary>
    private void SetShuraWindowInfo()
    {
        int lv = VipSys.Instance.GetVipLv();
        VIP vipRes = ResourceSys.Instance.GetEntry<ResVIPList>(lv) as VIP;
        int buyTime = GameRoot.GetGameSystem<CFuBenSys>().GetShuraBuyTime();

        if (buyTime == vipRes.elitetimes)
        {
            SetLabel(GetTrans("DescribeLabel"),
                  TextData.GetText(3416));
            SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_ShowDeTail));
            m_WindowType = DiamondPopUpWindowType.TYPE_ShuraCantBuy;
        }
        else
        {
            Buytimes currentBuyRes = null;
            // Walks the sys 4 rows from 1 up to buyTime + 1 and keeps the last row found. With
            // buyTime 2 and rows 1 to 5 it picks row 3; with only rows 1 and 2, it falls back to
            // row 2.
            for (int i = 1; i <= buyTime + 1; i++)
            {
                zenrelin.BuytimesID buytimesid = new BuytimesID();
                buytimesid.sys = 4;
                buytimesid.num = i;
                zenrelin.Buytimes bytimes_res = (zenrelin.Buytimes)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResBuytimesList>(buytimesid));
                if (bytimes_res == null)
                {
                    break;
                }
                currentBuyRes = bytimes_res;
            }
            // With no row at all, DescribeLabel keeps its previous text.
            if (currentBuyRes != null)
                SetLabel(GetTrans("DescribeLabel"),
                    TextData.GetText(3414, currentBuyRes.coinnum.ToString()));
        }
        // The bought/maximum line is written in both branches.
        SetLabel(GetTrans("CantBuy"),
            TextData.GetText(3415,
            buyTime.ToString(),
            vipRes.elitetimes.ToString()));
    }

    /// <summary>
    /// Asks for one sweep time. The reply adds one to the local remaining time, raises both Shura
    /// refresh events, and recomputes the window, which may flip to TYPE_ShuraCantBuy.
    /// </summary>
    private void ShuraAddTimeReq()
    {
        tortador.CSPackageBody reqPkg = new CSPackageBody();
        CSPworldBuySweeptimesReq req = new CSPworldBuySweeptimesReq();
        req.times = 1;
        reqPkg.pworldBuySweeptimesReq = req;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES, reqPkg,
            delegate(tortador.SCPackage msg2)
            {
                GameRoot.GetGameSystem<CFuBenSys>().addSDRemainTime(1);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFuBenLevelShuraHasTimes);
                SetShuraWindowInfo();
            },null,true,false,true);
    }

    /// <summary>
    /// Reads buy_times from the first PVP data entry and arenatimes from the current VIP row. The
    /// next-VIP text is chosen the same way as in RefreshView_BuyPhysicPower.
    /// </summary>
    private void SetPvpCantBuy()
    {
        zenrelin.VIP vip_res = VipSys.Instance.GetVipByLv(VipSys.Instance.GetCurrentVip().ID + 1);
        string unlockInfoDesc = "";
        if (vip_res == null)
        {
            unlockInfoDesc = TextData.GetText(1189, new string[] { GameRoot.GetGameSystem<PVPSys>().m_data[0].buy_times.ToString(), VipSys.Instance.GetCurrentVip().arenatimes.ToString() });
        }
        else
        {
            unlockInfoDesc = TextData.GetText((int)(EnumText.ET_BuyPowerTimes), new string[] { GameRoot.GetGameSystem<PVPSys>().m_data[0].buy_times.ToString(), VipSys.Instance.GetCurrentVip().arenatimes.ToString(), (VipSys.Instance.GetCurrentVip().ID + 1).ToString() });
        }
        SetActive(GetTrans("CantBuy"), true);
        SetLabel(GetTrans("CantBuy"), unlockInfoDesc);
        SetActive(GetTrans("DescribeLabel"), true);
        SetLabel(GetTrans("DescribeLabel"), TextData.GetText(1191));
        SetActive(GetTrans("DescribeLabelNotEnough"), false);
        GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
        SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_ShowDeTail));
    }

    /// <summary>
    /// Fixed texts only; Buy carries the detail caption, which leads to the VIP window.
    /// </summary>
    private void SetHuanjingCantBuy()
    {
        SetActive(GetTrans("CantBuy"), true);
        SetLabel(GetTrans("CantBuy"), TextData.GetText(5164));
        SetActive(GetTrans("DescribeLabel"), true);
        SetLabel(GetTrans("DescribeLabel"), TextData.GetText(61020));
        SetActive(GetTrans("DescribeLabelNotEnough"), false);
        GetTrans("CantBuy").localPosition = new Vector3(0, -10, 0);
        SetLabel(GetTrans("Buy").Find("Btn").Find("Label"), TextData.GetText((int)EnumText.ET_ShowDeTail));
    }
}
