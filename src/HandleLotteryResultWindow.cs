/*
 * Shows the results of a lottery draw one item at a time, then offers a confirm button and a
 * draw-again button. Opening the window takes the draw request body from UITempDataPool and resets
 * the reveal index. It then plays a currency-specific effect prefab and calls ChooseShowResult,
 * which reveals one item per call. InitItem fills a slot and schedules the next ChooseShowResult
 * 0.25s later, so the reveal is a chain of timers. Cards and orange equipment pause the chain by
 * opening a separate window; the ReturnToLotteryResult event resumes it. Every timer id goes into
 * m_timerSeqList so that closing the window cancels any pending reveal steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// Window that owns the draw-result reveal; it keeps the current draw body, the reveal position and
/// the cached effect instances between draws.
/// </summary>
public class HandleLotteryResultWindow : WindowRoot
{
    /// <summary>
    /// Request body of the current draw, replaced from UITempDataPool in InitWindowDetail and
    /// re-sent unchanged except for isFree/isQuan by HandleClickAgain.
    /// </summary>
    private CSPackageBody body = new CSPackageBody();
    /// <summary>
    /// Index of the next result item to reveal; InitWindowDetail resets it to 0 and the timer
    /// scheduled by InitItem increments it.
    /// </summary>
    private int m_showIndex;
    /// <summary>
    /// When set, the effect animation is skipped and special items are shown inline instead of
    /// opening their own windows; it lasts across draw-again requests and is cleared only by the
    /// confirm button.
    /// </summary>
    private bool skipAnim;
    /// <summary>
    /// Gate for all button clicks in HandleWidgetClick; cleared when a reveal starts and set only
    /// once every item has been shown.
    /// </summary>
    private bool m_clickBtnEnable;
    /// <summary>
    /// State passed to InitWindow; 1 makes ActivateFXIfNotWhenRecovery create the effect during
    /// InitTransState.
    /// </summary>
    private int m_state;
    /// <summary>
    /// Effect instance used for the current draw; it is one of the three cached instances below.
    /// </summary>
    private UnityEngine.Transform m_curTargetTrans;
    /// <summary>
    /// Cached effect instances, one per effect prefab name, created once by CreateGameObject and
    /// reused by later draws.
    /// </summary>
    private UnityEngine.Transform m_jubaopen_tong;
    private UnityEngine.Transform m_jubaopen_yin;
    private UnityEngine.Transform m_jubaopen_jin;
    /// <summary>
    /// Draw type chosen by other code; the handlers in InitHandler and the response callback in
    /// HandleClickAgain branch on it.
    /// </summary>
    public static DrawTypeEnum detailType = DrawTypeEnum.NONE;
    public override void InitWindow(bool open = true, int state = 0)
    {
        // Fog is turned off while the window is open and turned back on when it closes.
        InitCamera(open);
        base.InitWindow(open, state);
        SetFogActive(open);
        // Opening starts a reveal; closing cancels every pending timer so no reveal step runs on a
        // closed window.
        if (open)
        {
            m_state = state;
            // Paired with the AddEvent(..., false) in ChooseShowResult, which lets broadcasts
            // resume once the last item is shown.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SystemBroadNewMsgStop,true);//关闭礼包消息，保证抽牌播放完成
            switch (state)
            {
                case 0:
                    InitWindowDetail();
                    break;
                case 1://跳出种族升级界面情况下(warningup_ui_window),从npc或系统通禀界面进来的抽牌
                    // When every item has already been shown, reopening in state 1 only stops the
                    // effect animator. Otherwise the whole reveal restarts from index 0 through
                    // InitWindowDetail.
                    if (state == 1 && LotterySys.Instance.GetResult() != null && m_showIndex >= LotterySys.Instance.GetResult().items.Count)
                    {
                        DisableAnimator(false);
                    }
                    else
                    {
                        InitWindowDetail();
                    }
                    break;
            }
        }
        else
        {
            // The list is cleared after the loop, so a later close does not try to remove the same
            // timers again.
            for (int i = 0, len = m_timerSeqList.Count; i < len; i++)
            {
                TimerSys.Instance.RemoveTimerEvt(m_timerSeqList[i]);
            }
            m_timerSeqList.Clear();
        }
    }

    /// <summary>
    /// Sets the Animator on the current effect's "choujiang" child to isActive. Passing true
    /// enables it, so the method both enables and disables the animator.
    /// </summary>
    private void DisableAnimator(bool isActive)
    {
        if (m_curTargetTrans != null)
        {
            Animator tmpAnim = GetTrans(m_curTargetTrans, "choujiang").GetComponent<Animator>();
            if (tmpAnim != null)
            {
                tmpAnim.enabled = isActive;
            }
        }
    }

    /// <summary>
    /// Removes any handlers this window registered before it adds new ones, so calling this again
    /// does not register duplicates.
    /// </summary>
    private void InitHandler()
    {
        if (EventSys.Instance == null)
        {
            return;
        }
        EventSys.Instance.RemoveHander(this);
        // Fired when the card or equipment window opened by ChooseShowResult returns; it resumes
        // the reveal chain with the item that was stored in the pool.
        EventSys.Instance.AddHander(EEventType.ReturnToLotteryResult, (id, p1, p2) =>
        {
            ContinueReturnToLotteryResult();
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryGoldFree, (id, p1, p2) =>
        {
            // Only a single gold draw can be free, so only that draw type switches the
            // again-button cost label to text 1514.
            if (detailType == DrawTypeEnum.Gold_one)
            {
                if (LotterySys.Instance.CheckGoldFree())
                {
                    SetLabel(GetTrans(GetTrans("btn_again"), "label_num"), TextData.GetText(1514));
                }
            }
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryDiamondFree, (id, p1, p2) =>
        {
            if (detailType == DrawTypeEnum.Diamond_one)
            {
                if (LotterySys.Instance.CheckDiamondFree())
                {
                    SetLabel(GetTrans(GetTrans("btn_again"), "label_num"), TextData.GetText(1514));
                }
            }
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_LotteryDiamondHalf, (id, p1, p2) =>
        {
            // Updates the again-button cost for a single diamond draw. A voucher shows the voucher
            // count, a half-price offer shows the price divided by two with integer division, and
            // otherwise the full price is shown.
            if (detailType == DrawTypeEnum.Diamond_one)
            {
                if (LotterySys.Instance.CheckHasTongbao())
                {
                    SetSprite(GetTrans("ico_again"), "ico_common_yinpiao");
                    SetLabel(GetTrans("label_num"), LotterySys.Instance.getYinPiaoCount() + "/1");
                }
                else if (LotterySys.Instance.CheckHasHalfDiamond())
                {
                    SetSprite(GetTrans("ico_again"), "ico_hud_diamond");
                    SetLabel(GetTrans(GetTrans("btn_again"), "label_num"), LotterySys.Instance.GetDiamondDrawPrice() / 2);
                }
                else
                {
                    SetLabel(GetTrans(GetTrans("btn_again"), "label_num"), LotterySys.Instance.GetDiamondDrawPrice());
                }
            }
        });
    }

    private void ContinueReturnToLotteryResult()
    {
        // Reads the same pool entry that ChooseShowResult stored before opening the card or
        // equipment window.
        DrawResultItem item = (DrawResultItem)UITempDataPool.GetData(EnumUITempData.ETD_LotteryItem);
        InitItem(item);
    }

    private void SetFogActive(bool isOpen)
    {
        RuntimePlatform p = Application.platform;
        // Fog is the inverse of the open flag; on close it is set to true whatever its value was
        // before opening.
        RenderSettings.fog = !isOpen;
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Transforms must be cached before the stone count and handlers can use them.
        InitTrans();
        SetLabel(GetTrans("label_certain"), TextData.GetText(EnumText.ET_LotterySure));
        ResItem tipsItem = GetTipsItem(LotterySys.Instance.GetWeekId());
        // Initial owned count of the weekly stone item, shown later in the mystery-tips panel.
        if (tipsItem != null) stoneNum = PackSys.CreateInstance().GetItem(tipsItem.ID).m_own;
        InitHandler();
    }

    private UnityEngine.Transform m_shenmiTips;
    private UnityEngine.Transform m_stoneNum;
    private UnityEngine.Transform m_diamondNum;
    private UnityEngine.Transform m_skipAnimIco;
    private UnityEngine.Transform m_skipAnim;
    private UnityEngine.Transform m_stoneItem;
    /// <summary>
    /// Caches the transforms of the mystery-tips panel and the skip-animation toggle, which later
    /// steps show, hide and relabel.
    /// </summary>
    private void InitTrans()
    {
        m_shenmiTips = GetTrans("shenmi_tips");
        m_stoneNum = GetTrans(GetTrans(m_shenmiTips, "stonenum"), "num");
        m_diamondNum = GetTrans(GetTrans(m_shenmiTips, "diamondnum"), "num");
        m_skipAnim = GetTrans("skipAnim");
        m_skipAnimIco = GetTrans(m_skipAnim, "ico");
        m_stoneItem = GetTrans(m_shenmiTips, "stoneitem");
    }

    /// <summary>
    /// 抽到的物品的抽奖结果
    /// </summary>
    /// <param name="type"></param>
    private string GetFXNameByRewardType(int type)
    {
        // Any type outside these five cases returns an empty name, and YieldLoadModel then closes
        // the window.
        string fxName = "";
        switch (type)
        {
            case LotteryConfig.Lottery_Currency1: //银子
                fxName = "fx_choujiang_yin";
                break;
            case LotteryConfig.Lottery_Currency2://钻石
                fxName = "fx_choujiang_jin";
                break;
            case LotteryConfig.Lottery_Currency3://铜钱
                fxName = "fx_choujiang_tong";
                break;
            case LotteryConfig.Lottery_Currency4://金卡牌
                fxName = "fx_choujiang_jin";
                break;
            case LotteryConfig.Lottery_Currency5://金装备
                fxName = "fx_choujiang_jin";
                break;
        }
        return fxName;
    }

    /// <summary>
    /// Source index lists handed to GetNewIntStr. The returned arrays map a reveal step to the
    /// result index it shows: four entries for the four-item draw type and ten for batch draws.
    /// </summary>
    int[] fourArray = new int[] { 0, 1, 2, 3 };
    int[] fourArrayNew;
    int[] tenArray = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    int[] tenArrayNew;

    /// <summary>
    /// 奖励类型
    /// </summary>
    private void YieldLoadModel(int type)
    {
        // An empty effect name means the draw type has no presentation, so the window closes
        // without a reveal.
        string resName = GetFXNameByRewardType(type);
        if (resName.Length > 0)
        {
            StartCoroutine(HandleShowResult(resName));
        }
        else
        {
            InitWindow(false);
        }

    }

    /// <summary>
    /// Ids of pending TimerSys events, cancelled together when the window closes.
    /// </summary>
    List<int> m_timerSeqList = new List<int>();

    /// <summary>
    /// Coroutine that picks or creates the effect for this draw, then either reveals at once (skip)
    /// or plays the effect and starts revealing after 3.7 seconds.
    /// </summary>
    IEnumerator HandleShowResult(string resName)
    {
        // Clicks stay blocked until ChooseShowResult reaches the end of the result list.
        m_clickBtnEnable = false;
        switch (resName)
        {
            case "fx_choujiang_tong":
                m_curTargetTrans = m_jubaopen_tong;
                break;
            case "fx_choujiang_yin":
                m_curTargetTrans = m_jubaopen_yin;
                break;
            case "fx_choujiang_jin":
                m_curTargetTrans = m_jubaopen_jin;
                break;
        }
        // If the cached instance exists, its animator is re-enabled here after
        // DisableAnimator(false) may have stopped it earlier.
        DisableAnimator(true);

        if (m_curTargetTrans == null)
        {
            //防止EZFunWindowMgr.Instance.SetWindowStatus中调用窗口显示状态 三个窗口消息同时到达的问题
            yield return new WaitForEndOfFrame();
            // CreateGameObject names the instance after resName; InitTransState depends on that
            // name to match instances later.
            m_curTargetTrans = CreateGameObject(resName);
            if (m_curTargetTrans == null)
            {
                // If the prefab cannot be instantiated, the window closes and no reveal starts.
                InitWindow(false);
                yield break;
            }
            switch (resName)
            {
                case "fx_choujiang_tong":
                    m_jubaopen_tong = m_curTargetTrans;
                    break;
                case "fx_choujiang_yin":
                    m_jubaopen_yin = m_curTargetTrans;
                    break;
                case "fx_choujiang_jin":
                    m_jubaopen_jin = m_curTargetTrans;
                    break;
            }
        }

        if (skipAnim)
        {
            ChooseShowResult();
        }
        else
        {
            yield return new WaitForSeconds(0.15f);
            ShowAnimation(m_curTargetTrans);
            PlayUISound(EnumUISounds.UI_longgongbaozang);
            // The timer is recorded so that closing the window during the animation stops the
            // reveal from starting.
            int s = TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                ChooseShowResult();
            }, 3.7f);
            m_timerSeqList.Add(s);
        }
    }

    /// <summary>
    /// Puts the effect hierarchy on a layer that TortaDorWindowMgr reports as unused and makes the
    /// effect's own camera render only that layer. For example, layer 9 gives a culling mask of 1
    /// &lt;&lt; 9 = 512.
    /// </summary>
    private void SetFXCamera(UnityEngine.Transform targetTrans)
    {
        UnityEngine.Transform tempTransCamera = GetTrans(targetTrans, "Main Camera");
        if (null == targetTrans || null == tempTransCamera || null == tempTransCamera.camera)
        {
            return;
        }
        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(3,targetTrans);
        SetLayer(targetTrans, layer);
        tempTransCamera.camera.cullingMask = 1 << layer;
    }

    private void ShowAnimation(UnityEngine.Transform targetTrans)
    {
        // The effect is deactivated while its layer changes and then reactivated, so its
        // components are re-enabled with the new layer.
        SetActive(targetTrans, false);
        SetFXCamera(targetTrans);
        SetActive(targetTrans, true);
    }

    private  Transform CreateGameObject(string resName)
    {
        // Instantiates the effect prefab under this window with an identity local transform and
        // leaves it inactive. It returns null when the asset is not a GameObject.
        UnityEngine.Object target = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, resName, RessStorgeType.RST_Never, false, this);
        GameObject tempGameObj = target as GameObject;
        if (tempGameObj != null)
        {
            tempGameObj.transform.parent = this.transform;
            tempGameObj.transform.localScale = Vector3.one;
            tempGameObj.transform.localPosition = Vector3.zero;
            tempGameObj.transform.localEulerAngles = Vector3.zero;
            // The name doubles as the key InitTransState compares against the effect name for the
            // draw type.
            tempGameObj.name = resName;
            SetActive(tempGameObj.transform, false);
            return tempGameObj.transform;
        }
        return null;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        // Every button, the skip toggle included, is ignored until all results have been revealed.
        if (!m_clickBtnEnable)
        {
            return ;
        }
        switch (name)
        {
            case "btn_again":
                HandleClickAgain();
                break;
            case "btn_certain":
                // Confirming clears the skip choice, closes the window (which cancels timers) and
                // asks the lottery screen to refresh at once.
                skipAnim = false;
                InitWindow(false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_RefreshLottery);
                break;
            case "skipAnim":
                // The toggle only affects the next reveal, since clicks are accepted only after
                // the current one has finished.
                skipAnim = !skipAnim;
                SetActive(m_skipAnimIco, skipAnim);
                break;
        }
    }

    /// <summary>
    /// Starts a reveal from the pooled draw body. The order matters: InitTransState hides the
    /// result UI and may create the effect before YieldLoadModel starts the coroutine that uses it.
    /// </summary>
    private void InitWindowDetail()
    {
        // With no draw result there is nothing to reveal, so the window closes.
        if (LotterySys.Instance.GetResult() == null)
        {
            InitWindow(false);
            return;
        }
        body = (CSPackageBody)UITempDataPool.GetData(EnumUITempData.ETD_LotteryData);
        // isFree is cleared so a later draw-again starts from non-free unless HandleClickAgain
        // sets it again.
        body.drawDo.isFree = 0;
        m_showIndex = 0;
        InitTransState();
        fourArrayNew = GameRoot.GetGameSystem<CGoldTreeSys>().GetNewIntStr(fourArray, 4);
        tenArrayNew = GameRoot.GetGameSystem<CGoldTreeSys>().GetNewIntStr(tenArray, 10);
        YieldLoadModel(body.drawDo.type);
        SetActive(GetTrans("label_tips"), false);
    }

    private void InitTopWarnTips(int type)
    {
        // Fills the currency panel at the top. Gold and diamond draw types show the matching
        // currency icon and amount, and the VIP type shows the mystery-tips panel instead.
        ResItem resItem = null;
        string moneyText = "";
        bool bShenmiTip = false;
        switch ((DrawTypeEnum)type)
        {
            case DrawTypeEnum.Gold_one:
            case DrawTypeEnum.Gold_ten:
                resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100000) as ResItem;
                moneyText = GetShowNumber(PackSys.CreateInstance().GetMoney(), 1000000);
                break;
            case DrawTypeEnum.Diamond_one:
            case DrawTypeEnum.Diamond_ten_card:
            case DrawTypeEnum.Diamond_ten_equip:
                resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100030) as ResItem;
                moneyText = GetShowNumber(PackSys.CreateInstance().GetDiamond(true), 1000000);
                break;
            case DrawTypeEnum.Vip_lottery:
                bShenmiTip = true;
                break;
        }

        SetActive(GetTrans("shenmi_tips"),bShenmiTip);
        SetActive(GetTrans("shenmi_tips2"), !bShenmiTip);
        if (bShenmiTip)
        {
            SetShenmiTipsData();
        }
        else
        {
            UnityEngine.Transform shenmiTips = GetTrans("shenmi_tips2");
            SetLabel(GetTrans(shenmiTips,"num"),moneyText);
            // resItem is set only in the gold and diamond cases, which are the only ones that
            // reach this branch with a value.
            SetSprite(GetTrans(shenmiTips,"icon"), resItem.icon1);
        }

        // The skip toggle appears only for batch draws.
        SetActive(m_skipAnim, body.drawDo.isBatch == 1);
        SetActive(m_skipAnimIco, skipAnim);
    }



    /// <summary>
    /// Shows the weekly stone item and its count, or hides both when there is no card for the week,
    /// and always shows the diamond amount.
    /// </summary>
    private void SetShenmiTipsData()
    {
        int weekid = GameRoot.GetGameSystem<LotterySys>().GetWeekId();
        ResItem stoneItem = GetTipsItem(weekid);
        
        if (stoneItem == null)
        {
            SetActive(m_stoneNum, false);
            SetActive(m_stoneItem, false);
        }
        else
        {
            SetActive(m_stoneNum, true);
            SetActive(m_stoneItem, true);
            SetShenmiTipsStoneItemData(stoneItem);
        }
        //设置钻石数量
        SetLabel(m_diamondNum, GetShowNumber(PackSys.CreateInstance().GetDiamond(true), 1000000));
    }


    /// <summary>
    /// Looks up the card state for the id and returns the item entry named by its itermid, or null
    /// when no card state exists.
    /// </summary>
    private ResItem GetTipsItem(int id)
    {
        zenrelin.CardState card = CCardSys.Instance.GetCardStateById(id);
        if (card != null)
        {
            return GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(card.itermid) as ResItem;
        }
        return null;
    }

    /// <summary>
    /// Cached owned count of the weekly stone item, refreshed when the window is created and after
    /// a type-3 reveal finishes.
    /// </summary>
    private int stoneNum = 0;
    private void SetShenmiTipsStoneItemData(ResItem item)
    {
        LoadIcon(GetTrans(m_stoneItem, "icon"), item.icon);
        SetItemQulity(GetTrans(m_stoneItem, "bg"), item);
        // Uses the cached stoneNum, which may still hold the value read before this draw until the
        // reveal ends.
        SetLabel(m_stoneNum, stoneNum);
        SetColor(GetTrans(m_stoneItem, "fx_pinjie"), item.quality);
        // Only quality 2 and above gets the delayed quality particle effect, with its timer
        // recorded for cancellation.
        if (item.quality >= 2)
        {
            //延迟0.5s显示粒子特效
            int seq = TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                SetActive(GetTrans(m_stoneItem, "fx_pinjie"), true);
            }, 0.5f);
            m_timerSeqList.Add(seq);
        }
    }

    /// <summary>
    /// Resets the window for a new reveal: all children are shown, then buttons, item slots, tip
    /// panels and the skip toggle are hidden, and only the effect for this draw type is left
    /// active.
    /// </summary>
    private void InitTransState()
    {
        SetAllActive(m_currentTrans, true);
        SetActive(GetTrans("half_value_mask"), false);
        // With skipping on, the current instance is chosen by reference. Without it, the instances
        // are matched by name against this draw type's effect.
        if (skipAnim)
        {
            SetActive(m_jubaopen_yin, m_jubaopen_yin == m_curTargetTrans);
            SetActive(m_jubaopen_tong, m_jubaopen_tong == m_curTargetTrans);
            SetActive(m_jubaopen_jin, m_jubaopen_jin == m_curTargetTrans);
        }
        else
        {
            string fxName = GetFXNameByRewardType(body.drawDo.type);
            ActivateFXIfNotWhenRecovery(fxName);
            if (m_jubaopen_yin != null) SetActive(m_jubaopen_yin, m_jubaopen_yin.name.Equals(fxName));
            if (m_jubaopen_tong != null) SetActive(m_jubaopen_tong, m_jubaopen_tong.name.Equals(fxName)) ;
            if (m_jubaopen_jin != null) SetActive(m_jubaopen_jin, m_jubaopen_jin.name.Equals(fxName));
        }
        SetActive(GetTrans("btn"), false);
        SetActive(GetTrans("item"), false);
        // Every slot of both the ten-item and four-item grids is hidden, so a previous draw's
        // results do not stay on screen.
        for (int i = 0; i < GetTrans("price_content_ten").childCount; ++i)
        {
            SetActive(GetTrans("price_content_ten").GetChild(i), false);
        }
        for (int i = 0; i < GetTrans("price_content_four").childCount; ++i)
        {
            SetActive(GetTrans("price_content_four").GetChild(i), false);
        }
        SetActive(m_shenmiTips, false);
        SetActive(m_skipAnim, false);
        SetActive(GetTrans("shenmi_tips2"), false);
    }

    /// <summary>
    /// 从种族升级读的状态下播放时要先创建在激活特效
    /// </summary>
    private void ActivateFXIfNotWhenRecovery(string fxName)
    {
        // Creates the effect here only in state 1 with no current instance, and caches it under
        // its name so HandleShowResult reuses it instead of creating a second one.
        if (m_state == 1 &&  m_curTargetTrans == null)
        {
            m_curTargetTrans = CreateGameObject(fxName);
        }
        else
        {
            return;
        }
        switch (fxName)
        {
            case "fx_choujiang_tong":
                m_jubaopen_tong = m_curTargetTrans;
                break;
            case "fx_choujiang_yin":
                m_jubaopen_yin = m_curTargetTrans;
                break;
            case "fx_choujiang_jin":
                m_jubaopen_jin = m_curTargetTrans;
                break;
        }
    }

    /// <summary>
    /// Runs once per reveal step. It updates tips and label and then either finishes the draw, when
    /// m_showIndex has passed the last item, or shows the item at the current step.
    /// </summary>
    private void ChooseShowResult()
    {
        InitTopWarnTips(body.drawDo.type);
        SetActive(GetTrans("label_tips"), true);
        switch (body.drawDo.type)
        {
            case LotteryConfig.Lottery_Currency1://金袋子
                // Single and multi-item results get different tip texts for the gold and diamond
                // types.
                if (LotterySys.Instance.GetResult().items.Count == 1)
                {
                    SetLabel(GetTrans("label_tips"), TextData.GetText(1541));
                }
                else
                {
                    SetLabel(GetTrans("label_tips"), TextData.GetText(1542));
                }
                break;
            case LotteryConfig.Lottery_Currency2://钻石
                if (LotterySys.Instance.GetResult().items.Count == 1)
                {
                    SetLabel(GetTrans("label_tips"), TextData.GetText(1545));
                }
                else
                {
                    SetLabel(GetTrans("label_tips"), TextData.GetText(1546));
                }

                break;
            case LotteryConfig.Lottery_Currency3://魂石
                SetLabel(GetTrans("label_tips"), TextData.GetText(110008));
                break;
            case LotteryConfig.Lottery_Currency4://装备
            case LotteryConfig.Lottery_Currency5://卡牌
                SetLabel(GetTrans("label_tips"), TextData.GetText(1546));
                break;
        }
        DrawResultItem item = null;
        // Finishing enables buttons, sets the draw-again costs, refreshes the stone count for type
        // 3 and lets the paused broadcasts continue.
        if (m_showIndex >= LotterySys.Instance.GetResult().items.Count)
        {
            m_clickBtnEnable = true;
            InitBtn();
            if (body.drawDo.type == 3)
            {
                ResItem tipsItem = GetTipsItem(LotterySys.Instance.GetWeekId());
                if (tipsItem != null) stoneNum = PackSys.CreateInstance().GetItem(tipsItem.ID).m_own;
                SetLabel(m_stoneNum, stoneNum);
            }
            
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SystemBroadNewMsgStop,false);
            if (CChatSys.Instance.InsertToSystemMsgList()) //从12月19号更新后添加了一个关于提示的特效
            {
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SystemBroadNewMsg, 7);
                    GameRoot.GetGameSystem<CChatSys>().setCanShowTenTimesGongGao(false);
                }
            }

        }
        else
        {
            PlayUISound(EnumUISounds.UI_Pavilion_Goods_1);
            // Step-to-item mapping. For example, on a ten-item batch at m_showIndex 3 the item is
            // items[tenArrayNew[3]]. InitItem still fills slot "item4", so slots fill in order
            // while the item order follows the mapped array.
            if (body.drawDo.type == LotteryConfig.Lottery_Currency3)
            {
                item = LotterySys.Instance.GetResult().items[fourArrayNew[m_showIndex]];
            }
            else
            {
                if (LotterySys.Instance.GetResult().items.Count > 1)
                {
                    item = LotterySys.Instance.GetResult().items[tenArrayNew[m_showIndex]];
                }
                else
                {
                    item = LotterySys.Instance.GetResult().items[m_showIndex];
                }
            }

            // Cards and orange equipment or bags open their own window when not skipping. The
            // chain then pauses until ReturnToLotteryResult calls InitItem with the pooled item.
            if (CheckIsCard(item))
            {
                if (!skipAnim)
                {
                    UITempDataPool.InsetData(EnumUITempData.ETD_GetCardID, item.id);
                    UITempDataPool.InsetData(EnumUITempData.ETD_LotteryItem, item);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardGet_ui_window, true, 1);
                }
                else
                {
                    InitItem(item);
                }

                // For type 2, a special item resets the draw card rate and an ordinary item
                // updates it.
                if (body.drawDo.type == 2)
                {
                    LotterySys.Instance.ResetDrawCardRate();
                }
            }
            else if(CheckIsOrangeEquip(item)||CheckIsOrangebag(item))
            {
                if (!skipAnim)
                {
                    UITempDataPool.InsetData(EnumUITempData.ETD_GetCardID, item.id);
                    UITempDataPool.InsetData(EnumUITempData.ETD_LotteryItem, item);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equipGet_ui_window, true);
                }
                else
                {
                    InitItem(item);
                }
                if (body.drawDo.type == 2)
                {
                    LotterySys.Instance.ResetDrawCardRate();
                }
            }
            else
            {
                InitItem(item);
                if (body.drawDo.type == 2)
                {
                    LotterySys.Instance.UpdateDrawCardRate();
                }
            }
        }
    }

    /// <summary>
    /// Shows the button group and sets the draw-again icon and cost from the draw type, batch flag
    /// and available vouchers. Then it triggers the new-player guide.
    /// </summary>
    private void InitBtn()
    {
        SetActive(GetTrans("btn"), true);
        switch (body.drawDo.type)
        {
            case LotteryConfig.Lottery_Currency1:
                SetSprite(GetTrans("ico_again"), "ico_hud_money");
                if (body.drawDo.isBatch == 1)
                {
                    SetLabel(GetTrans("label_again"), TextData.GetText(EnumText.ET_LotteryDrawAgainTen));
                    SetLabel(GetTrans("label_num"), LotterySys.Instance.GetGoldDrawTenPrice().ToString());
                }
                else
                {
                    SetLabel(GetTrans("label_again"), TextData.GetText(EnumText.ET_LotteryDrawAgain));
                    SetLabel(GetTrans("label_num"), LotterySys.Instance.GetGoldDrawPrice().ToString());
                }
                break;
            case LotteryConfig.Lottery_Currency2:
            case LotteryConfig.Lottery_Currency4:
            case LotteryConfig.Lottery_Currency5:
                if (body.drawDo.isBatch == 1)
                {
                    SetLabel(GetTrans("label_again"), TextData.GetText(EnumText.ET_LotteryDrawAgainTen));
                    if (LotterySys.Instance.CheckHasYinPiao())
                    {
                        SetSprite(GetTrans("ico_again"), "ico_common_yinpiao");
                        SetLabel(GetTrans("label_num"), LotterySys.Instance.getYinPiaoCount() + "/1");
                    }
                    else
                    {
                        SetSprite(GetTrans("ico_again"), "ico_hud_diamond");
                        SetLabel(GetTrans("label_num"), LotterySys.Instance.GetDiamondDrawTenPrice().ToString());
                    }
                }
                else
                {
                    SetLabel(GetTrans("label_again"), TextData.GetText(EnumText.ET_LotteryDrawAgain));
                    if (LotterySys.Instance.CheckHasTongbao())
                    {
                        SetSprite(GetTrans("ico_again"), "ico_common_tongbao");
                        SetLabel(GetTrans("label_num"), LotterySys.Instance.getTongBaoCount() + "/1");
                    }
                    else
                    {
                        SetSprite(GetTrans("ico_again"), "ico_hud_diamond");
                        if (LotterySys.Instance.CheckHasHalfDiamond())
                        {
                            // Half-price cost uses integer division; a price of 301 shows as 150,
                            // followed by the half-price text.
                            SetLabel(GetTrans("label_num"), LotterySys.Instance.GetDiamondDrawPrice()/2 + "[0eef48]" + TextData.GetText(EnumText.ET_LotteryHalfDiamond));
                        }
                        else
                        {
                            SetLabel(GetTrans("label_num"), LotterySys.Instance.GetDiamondDrawPrice().ToString());
                        }
                    }
                }
                break;
            case LotteryConfig.Lottery_Currency3:
                SetSprite(GetTrans("ico_again"), "ico_hud_diamond");
                SetLabel(GetTrans("label_again"), TextData.GetText(EnumText.ET_LotteryDrawAgain));
                SetLabel(GetTrans("label_num"), LotterySys.Instance.GetDiamondDrawSoulStonePrice().ToString());
                break;
        }
        TriggerNewPlayerGuideUIWindow();
    }

    /// <summary>
    /// An id counts as a card if either the enabled or the disabled card lookup finds it.
    /// </summary>
    private bool CheckIsCard(DrawResultItem item)
    {
        bool ret = false;
        if (CCardSys.Instance.GetEnableCardByID(item.id) != null)
        {
            ret = true;
        }
        if (CCardSys.Instance.GetDsbCardByID(item.id) != null)
        {
            ret = true;
        }
        return ret;
    }

    private bool CheckIsOrangeEquip(DrawResultItem item)
    {
        zenrelin.ResItem tempItem = EquipSys.GetEquipConfig(item.id);
        // Only item type 80 with quality 7 counts; the config lookup returning null gives false.
        if (tempItem != null && tempItem.type == 80 && tempItem.quality == 7)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清晰如果获得的的是橙色的魂气囊或者大鸡腿袋就须开启神秘宝箱界面显示 
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private bool CheckIsOrangebag(DrawResultItem item)
    {
        // Only these two item ids count; any other id returns false.
        if (item.id == 850400||item.id ==850410 )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fills one result slot with the item's icon, name, count, quality background and particle
    /// colour. It then schedules the name reveal and the next reveal step, both 0.25s later.
    /// </summary>
    private void InitItem(DrawResultItem item)
    {
        UnityEngine.Transform tempTrans = null;
        // Slot choice: type 3 uses the four-item grid, batch draws use the ten-item grid, and
        // single draws use the lone "item" slot. Slot names are 1-based, so index 0 fills "item1".
        if (body.drawDo.type == 3)
        {
            tempTrans = GetTrans(GetTrans("price_content_four"), "item" + (m_showIndex + 1));
        }
        else if (body.drawDo.isBatch == 1)
        {
            tempTrans = GetTrans(GetTrans("price_content_ten"), "item" + (m_showIndex + 1));
        }
        else
        {
            tempTrans = GetTrans("item");
        }
        SetAllActive(tempTrans, true);
        SetActive(GetTrans("half_value_mask"), false);
        SetActive(GetTrans(tempTrans, "fx_pinjie"), false);
        if (CCardSys.Instance.GetEnableCardByID(item.id) != null)
        {
            CCardSys.CCard temp = CCardSys.Instance.GetEnableCardByID(item.id);
            zenrelin.CardState tempCardState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(item.id) as zenrelin.CardState;
            ResItem tempitem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(tempCardState.itermid) as ResItem;
            SetLabel(GetTrans(tempTrans, "name"), GetQualityColorByQuality(tempitem.quality) + tempitem.name);
            // Names start hidden and are shown by the 0.25s timer at the end.
            SetActive(GetTrans(tempTrans, "name"), false);
            LoadIcon(GetTrans(tempTrans, "icon"), tempitem.icon);
            //如果有宝石则显示
            CheckGemIsCanShow(tempTrans, null, true, GetTrans(tempTrans, "icon"));
            SetLabel(GetTrans(tempTrans, "num"), tempCardState.itermnum);
            SetItemQulity(GetTrans(tempTrans, "bg"), tempitem);
            SetColor(GetTrans(tempTrans, "fx_pinjie"),tempitem.quality);
            if (tempitem.quality >= 2)
            {
                //延迟0.5s显示粒子特效
                int seq = TimerSys.Instance.AddTimerEventByLeftTime(delegate
                {
                    SetActive(GetTrans(tempTrans, "fx_pinjie"), true);
                }, 0.5f);
                m_timerSeqList.Add(seq);
            }

            SetActive(GetTrans(tempTrans, "label_star"), false);
            InitToolShowItem(tempTrans, tempitem);
        }
        else if (CCardSys.Instance.GetDsbCardByID(item.id) != null)
        {
            CCardSys.CCard temp = CCardSys.Instance.GetDsbCardByID(item.id);
            zenrelin.CardState tempCardState = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(item.id) as zenrelin.CardState;
            LoadIcon(GetTrans(tempTrans, "icon"), temp.m_icon);
            CheckGemIsCanShow(tempTrans,null,true,GetTrans(tempTrans,"icon"));
            SetLabel(GetTrans(tempTrans, "name"), GetQualityColorByQuality(tempCardState.quality) + temp.m_name);
            SetActive(GetTrans(tempTrans, "name"), false);

            SetActive(GetTrans(tempTrans, "num"), false);
            SetQulity(GetTrans(tempTrans, "bg"), tempCardState.quality);
            // A card from the disabled list is registered with the card system here, when it is
            // shown.
            CCardSys.Instance.AddCard(item.id);

            // This card branch always uses the quality-7 colour and always shows the delayed
            // particle effect, whatever the card's own quality.
            SetColor(GetTrans(tempTrans, "fx_pinjie"), 7);
            //延迟0.5s显示粒子特效
            int seq = TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                SetActive(GetTrans(tempTrans, "fx_pinjie"), true);
            }, 0.5f);
            m_timerSeqList.Add(seq);

            SetActive(GetTrans(tempTrans, "label_star"), false);
            InitToolShowCardItem(tempTrans, tempCardState);
        }
        else
        {
            ResItem tempitem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.id) as ResItem;
            if (tempitem != null)
            {
                InitToolShowItem(tempTrans, tempitem);
                SetLabel(GetTrans(tempTrans, "name"), GetQualityColorByQuality(tempitem.quality) + tempitem.name);
                SetActive(GetTrans(tempTrans, "name"), false);
                LoadIcon(GetTrans(tempTrans, "icon"), tempitem.icon);
                //如果有宝石则显示
                CheckGemIsCanShow(tempTrans, tempitem);
                // The count label appears only for stacks larger than one.
                SetActive(GetTrans(tempTrans, "num"), item.num > 1);
                SetLabel(GetTrans(tempTrans, "num"), item.num);
                UnityEngine.Transform labelStar = GetTrans(tempTrans, "label_star");
                // A star label appears only for type-80 items with at least one star.
                if (tempitem.type == 80 && tempitem.star > 0)
                {
                    SetActive(labelStar, true);
                    SetLabel(labelStar, GetEquipStarText(tempitem.star));
                }
                else
                {
                    SetActive(labelStar, false);
                }


                SetItemQulity(GetTrans(tempTrans, "bg"), tempitem);
                SetColor(GetTrans(tempTrans, "fx_pinjie"), tempitem.quality);
                if (tempitem.quality >= 2)
                {
                    //延迟0.5s显示粒子特效
                    int seq = TimerSys.Instance.AddTimerEventByLeftTime(delegate
                    {
                        SetActive(GetTrans(tempTrans, "fx_pinjie"), true);
                    }, 0.5f);
                    m_timerSeqList.Add(seq);
                }
            }
            else
            {
                // An id with no item entry is reported to the server and the slot keeps its
                // placeholder contents; the reveal chain still continues below.
                CNetSys.Instance.SendImportantLog(new string[] { "Lottery Err ID=" + item.id });
            }
        }

        int hideItemFxSeq = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            SetActive(GetTrans(tempTrans, "name"), true);
        }, 0.25f);
        m_timerSeqList.Add(hideItemFxSeq);

        //处理多次抽
        int seq3 = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            m_showIndex++;
            ChooseShowResult();
        }, 0.25f);
        m_timerSeqList.Add(seq3);
    }

    /// <summary>
    /// Tints the first particle system under trans, inactive ones included, by quality band: 1–2,
    /// 3–4, 5–6, 7–9 and 10. Any other quality stays white.
    /// </summary>
    private void SetColor(UnityEngine.Transform trans,int quality)
    {
        if (trans == null)
        {
            return ;
        }
        ParticleSystem particle = trans.GetComponentsInChildren<ParticleSystem>(true)[0];
        Color color = Color.white;
        switch (quality)
        {
            case 1:
            case 2:
                color = new Color(6 / 255f, 255 / 255f, 0 / 255f);
                break;
            case 3:
            case 4:
                color = new Color(55 / 255f, 196 / 255f, 255 / 255f);
                break;
            case 5:
            case 6:
                color = new Color(230 / 255f, 59 / 255f, 255 / 255f);
                break;
            case 7:
            case 8:
            case 9:
                color = new Color(255 / 255f, 183 / 255f, 43 / 255f);
                break;
            case 10:
                color = new Color(254 / 255f, 30 / 255f, 88 / 255f);
                break;
        }
        // Accessing renderer.material gives this renderer its own material instance, so the tint
        // does not change other effects that share the asset.
        particle.renderer.material.SetColor("_TintColor",color);
    }

    /// <summary>
    /// Icon-only variant that sets just the icon for a given transform; like the full version, it
    /// registers disabled-list cards with the card system.
    /// </summary>
    private void InitItem(DrawResultItem item, UnityEngine.Transform trans)
    {
        if (CCardSys.Instance.GetEnableCardByID(item.id) != null)
        {
            CCardSys.CCard temp = CCardSys.Instance.GetEnableCardByID(item.id);
            LoadIcon(GetTrans(trans, "icon"), temp.m_icon);
        }
        else if (CCardSys.Instance.GetDsbCardByID(item.id) != null)
        {
            CCardSys.CCard temp = CCardSys.Instance.GetDsbCardByID(item.id);
            LoadIcon(GetTrans(trans, "icon"), temp.m_icon);
            CCardSys.Instance.AddCard(item.id);
        }
        else
        {
            ResItem tempitem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.id) as ResItem;
            LoadIcon(GetTrans(trans, "icon"), tempitem.icon);
        }
    }

    /// <summary>
    /// Prepares the free and voucher flags for the same draw type and batch setting, then sends the
    /// draw again. The response updates LotterySys, stores the body back in the pool and restarts
    /// the reveal.
    /// </summary>
    private void HandleClickAgain()
    {
        if (body.drawDo.type == LotteryConfig.Lottery_Currency1)
        {
            if (body.drawDo.isBatch == 1)
            {
                // A gold batch draw is never free; a single gold draw is free when LotterySys
                // reports it available.
                body.drawDo.isFree = 0;
            }
            else
            {
                body.drawDo.isFree = LotterySys.Instance.CheckGoldFree() ? 1 : 0;
            }
        }
        if (body.drawDo.type == LotteryConfig.Lottery_Currency2)
        {
            // The single diamond draw uses the tongbao voucher flag, and the ten-draw types (4 and
            // 5) use the yinpiao voucher flag.
            body.drawDo.isQuan = LotterySys.Instance.CheckHasTongbao() ? 1 : 0;
            body.drawDo.isFree = LotterySys.Instance.GetDiamondType(DrawTypeEnum.Diamond_one);
        }
        if (body.drawDo.type == LotteryConfig.Lottery_Currency4)
        {
            body.drawDo.isQuan = LotterySys.Instance.CheckHasYinPiao() ? 1 : 0;
            body.drawDo.isFree = LotterySys.Instance.GetDiamondType(DrawTypeEnum.Diamond_ten_equip);
        }
        if (body.drawDo.type == LotteryConfig.Lottery_Currency5)
        {
            body.drawDo.isQuan = LotterySys.Instance.CheckHasYinPiao() ? 1 : 0;
            body.drawDo.isFree = LotterySys.Instance.GetDiamondType(DrawTypeEnum.Diamond_ten_card);
        }

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_DRAW_DO, body, msg =>
        {
            // Response handling branches on the static detailType, not on body.drawDo.type. Single
            // diamond draws pass isFree == 1 and isFree == 2 as two separate flags.
            switch (detailType)
            {
                case (DrawTypeEnum.Gold_one):
                case (DrawTypeEnum.Gold_ten):
                    LotterySys.Instance.HandleGoldLottery(msg.body.drawDo, body.drawDo.isFree == 1);
                    break;
                case (DrawTypeEnum.Diamond_one):
                    LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo, body.drawDo.isFree == 1, body.drawDo.isFree == 2);
                    break;
                case (DrawTypeEnum.Diamond_ten_card):
                case (DrawTypeEnum.Diamond_ten_equip):
                    LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo, false, false);
                    break;
                case (DrawTypeEnum.Vip_lottery):
                    LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo, false, false);
                    break;
            }
            // The manager's recovering flag is forced on only while these two windows close, then
            // restored to its previous value.
            bool isRecovering = TortaDorWindowMgr.Instance.m_isRecovering;
            TortaDorWindowMgr.Instance.m_isRecovering = true;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false);
            TortaDorWindowMgr.Instance.m_isRecovering = isRecovering;
            // InitWindowDetail reads the body back from this pool entry, so it must be stored
            // first.
            UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData, body);
            InitWindowDetail();
        });
    }
}
