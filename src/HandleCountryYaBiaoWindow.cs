/*
 * Runs the escort window. It reads the player's escort record from CountryYaBiaoSys, along with
 * the next departure slot, task state, VIP level and pack counts, and paints the car, rewards,
 * costs and buttons from table data. RefreshWindow is the full repaint, and it calls SetupBtn,
 * SetupRefresh and SetupRewards in turn. Refresh, insurance and start clicks pass the request to
 * the three public actions set by the owner, gray the button, and start a timer that re-enables it
 * if no answer comes. The On...Success methods are the answers: they cancel the matching timer and
 * repaint, and closing the window removes any pending timer.
 */
using UnityEngine;
using System;
using zenrelin;

public class HandleCountryYaBiaoWindow : WindowRoot
{
    /// <summary>
    /// Set by the owner. It is called with m_diamondRefresh, false, a third flag that is true only
    /// on the VIP confirmation path, and a callback that is null except on that VIP path.
    /// </summary>
    public Action<bool, bool, bool, Action> m_actionOnRefreshCar = null;
    public Action m_actionOnBuyInsurance = null;
    public Action m_actionOnStartYaBiao = null;

    /// <summary>
    /// Ids of pending re-enable timers, where -1 means none. Each is reset to -1 by its own
    /// callback, by the matching success handler, or when the window closes.
    /// </summary>
    private int m_timerInsurance = -1;
    private int m_timerRefresh = -1;
    private int m_timerStart = -1;

    private Transform m_transDepatureTime = null;
    private Transform m_transHorse = null;
    private Transform m_transReward = null;
    private Transform m_transInsuranceDesc = null;
    private Transform m_transInsuranceIco = null;
    private Transform m_transRefreshMoney = null;
    private Transform m_transRefreshLabel = null;
    private Transform m_transInsuranceMoney = null;
    private Transform m_transInsuranceMoneyIco = null;
    private Transform m_transGuardian = null;
    private Transform m_transRefreshMoneyIco = null;
    private Transform m_transRefresh1Btn = null;
    private Transform m_transRefresh2Btn = null;
    private Transform m_transVIP2Btn = null;
    private Transform m_transInsuranceBtn = null;
    private Transform m_transStartBtn = null;
    private Transform m_transGuardBtn = null;
    private Transform m_transRewardBtn = null;

    /// <summary>
    /// Filled through the out parameter of GetNextDepartureTimeRes. UpdatePerSecond compares
    /// Time.realtimeSinceStartup against it to know when to fetch the next slot.
    /// </summary>
    private int m_nextDepartureTime;
    private ResDepartureTime m_curDepartureRes;
    /// <summary>
    /// True when the pack holds none of item 40068, in which case a refresh is priced by constant
    /// 501320 instead. SetupRefresh sets it and both refresh paths pass it on.
    /// </summary>
    private bool m_diamondRefresh = false;
    /// <summary>
    /// Row count of ResCarList, treated as the top car quality. OnVipClicked does nothing at this
    /// quality, and its success callback sets the quality to this value.
    /// </summary>
    private int m_maxQuality;

    private float m_updateTime;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            RefreshWindow();
        }
        else
        {
            // Removing pending timers on close keeps their callbacks from graying or repainting
            // widgets after the window is shut.
            if (m_timerInsurance > 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_timerInsurance);
                m_timerInsurance = -1;
            }

            if (m_timerRefresh > 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_timerRefresh);
                m_timerRefresh = -1;
            }

            if (m_timerStart > 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_timerStart);
                m_timerStart = -1;
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
        // Registers an open function for yabiao_ui_window that reopens the window through
        // CountryYaBiaoSys.ShowYaBiaoMainWindow(true).
        TortaDorWindowMgr.Instance.AddOpenWinFunction(TortaDorWindowEnum.yabiao_ui_window, null, () =>
        {
            CountryYaBiaoSys.Instance.ShowYaBiaoMainWindow(true);
        }
        );

        m_maxQuality = ResourceSys.Instance.GetTable<ResCarList>().Count;
    }

    /// <summary>
    /// Caches widget transforms once, so the paths here must match the prefab hierarchy. Both
    /// refresh buttons are named btn_refresh, under "one" and "two", so a single click case serves
    /// both.
    /// </summary>
    private void SetUIElement()
    {
        Transform transInfo = GetTrans("Info");
        m_transDepatureTime = GetTrans(GetTrans(transInfo, "time"), "num");
        m_transHorse = GetTrans(transInfo, "item");
        m_transReward = GetTrans(transInfo, "reward");

        Transform transInsurance = GetTrans(m_transReward, "insurance");
        Transform transRefresh = GetTrans(transInfo, "left");

        m_transInsuranceDesc = GetTrans(m_transReward, "label_desc");

        m_transRefreshMoney = GetTrans(transRefresh, "num");
        m_transRefreshMoneyIco = GetTrans(transRefresh, "ico");
        m_transRefreshLabel = GetTrans(transRefresh, "label");
        m_transInsuranceMoney = GetTrans(transInsurance, "num");
        m_transInsuranceMoneyIco = GetTrans(transInsurance, "ico");
        m_transInsuranceIco = GetTrans(m_transHorse, "has_insurance");

        m_transGuardian = GetTrans(GetTrans(transInfo, "guardian"), "time");

        m_transRefresh1Btn = GetTrans(GetTrans(transRefresh, "one"), "btn_refresh");
        m_transRefresh2Btn = GetTrans(GetTrans(transRefresh, "two"), "btn_refresh");
        m_transVIP2Btn = GetTrans(GetTrans(transRefresh, "two"), "btn_vip");
        m_transInsuranceBtn = GetTrans(transInsurance, "btn_insurance");
        m_transStartBtn = GetTrans("btn_start");
        m_transRewardBtn = GetTrans("btn_reward");
        m_transGuardBtn = GetTrans(GetTrans(transInfo, "but_husong"), "btn_guard");
    }

    /// <summary>
    /// Full repaint from CountryYaBiaoSys.m_data, run each time the window opens.
    /// </summary>
    public void RefreshWindow()
    {
        tortador.SCEscortUserInfo info = CountryYaBiaoSys.Instance.m_data;

        // Fetches the current departure slot and, through the out parameter, the time at which
        // UpdatePerSecond should fetch the next one.
        m_curDepartureRes = CountryYaBiaoSys.Instance.GetNextDepartureTimeRes(out m_nextDepartureTime);
        string guildName = GuildSys.Instance.GetYabiaoGuardGuildName(m_curDepartureRes.ID);

        SetLabel(m_transDepatureTime, TortaDorTools.GetTimeStrHourMin(m_curDepartureRes.time));

        SetLabel(m_transInsuranceDesc, TextData.GetText(2000232));
        SetLabel(m_transInsuranceMoney, (int)ConstantsData.GetValue(501321));
        // An empty guild name means no guild guards this slot, so text 400773 is shown instead.
        SetLabel(m_transGuardian, guildName == "" ? TextData.GetText(400773) : guildName);

        // is_safe both shows the insured icon on the car and grays the insurance button.
        SetActive(m_transInsuranceIco, info.is_safe);
        SetGray(m_transInsuranceBtn, info.is_safe);

        // Item 100030 supplies the icon shown beside the insurance cost.
        ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(100030) as ResItem;
        if (resItem != null)
        {
            SetSprite(m_transInsuranceMoneyIco, resItem.icon1);
        }

        SetupBtn();
        SetupRefresh();
        SetupRewards();
    }

    public void SetupBtn()
    {
        // Maps the escort task state to the start/reward pair. Unknown shows a gray start,
        // acceptable shows an active start, accepted shows a gray reward, and finished shows an
        // active reward; any other state leaves the buttons as they were.
        TaskStateType state = TaskSys.Instance.HasTask(CountryYaBiaoSys.TaskID);

        if (state == TaskStateType.TST_Unknow)
        {
            SetActive(m_transStartBtn, true);
            SetActive(m_transRewardBtn, false);
            SetGray(m_transStartBtn, true);
        }
        else if (state == TaskStateType.TST_Accept_Able)
        {
            SetActive(m_transStartBtn, true);
            SetActive(m_transRewardBtn, false);
            SetGray(m_transStartBtn, false);
        }
        else if (state == TaskStateType.TST_Accepted)
        {
            SetActive(m_transStartBtn, false);
            SetActive(m_transRewardBtn, true);
            SetGray(m_transRewardBtn, true);
        }
        else if (state == TaskStateType.TST_Finished)
        {
            SetActive(m_transStartBtn, false);
            SetActive(m_transRewardBtn, true);
            SetGray(m_transRewardBtn, false);
        }
    }

    /// <summary>
    /// Paints the car icon and name for the current quality, the visible refresh panel, the button
    /// gray state and the refresh cost. OnRefreshSuccess and the VIP success callback rerun it
    /// together with SetupRewards.
    /// </summary>
    private void SetupRefresh()
    {
        // A quality of 0 is clamped to 1, so the car lookup uses the first row.
        int quailty = Mathf.Max(CountryYaBiaoSys.Instance.m_data.quality, 1);
        ResCar entry = ResourceSys.Instance.GetEntry<ResCarList>(quailty) as ResCar;

        if (entry == null)
        {
            Debug.LogError("没有这个镖车品质配置  quality:" + quailty);

        }
        else
        {
            Transform transCarIco = GetTrans(m_transHorse, "city_ico");
            SetSprite(transCarIco, entry.icon);

            Transform transCarName = GetTrans(m_transHorse, "horse_name");
            SetLabel(transCarName, entry.name);
        }

        int vipLevel = VipSys.Instance.GetVipLv();
        VIP vip = ResourceSys.Instance.GetEntry<ResVIPList>(vipLevel) as VIP;

        // The refresh buttons stay gray unless the task is still acceptable and quality is below
        // 5. For example, quality 5 with an acceptable task stays gray.
        bool grayBtn = (TaskSys.Instance.HasTask(CountryYaBiaoSys.TaskID) != TaskStateType.TST_Accept_Able) || (quailty >= 5);

        // The VIP field orangecar picks the refresh panel: 0 shows the plain "one" panel, and 1
        // shows the "two" panel with its VIP button. Any other value hides both.
        SetActive(GetTrans("one"), vip.orangecar == 0);
        SetActive(GetTrans("two"), vip.orangecar == 1);

        SetGray(m_transRefresh1Btn, grayBtn);
        SetGray(m_transRefresh2Btn, grayBtn);
        SetGray(m_transVIP2Btn, grayBtn);

        ResItem resItem;
        // Refresh items are spent while any remain. For example, holding 3 shows the item's name
        // and the count 3; at 0 it shows the cost from constant 501320 with item 100030's icon and
        // sets m_diamondRefresh.
        int refreshItemCount = PackSys.CreateInstance().GetItemByID(40068).num;
        if (refreshItemCount > 0)
        {
            m_diamondRefresh = false;
            resItem = ResourceSys.Instance.GetEntry<ResItemsList>(40068) as ResItem;
            SetLabel(m_transRefreshLabel, resItem.name + ":");
            SetLabel(m_transRefreshMoney, refreshItemCount);

            if (resItem != null)
            {
                SetSprite(m_transRefreshMoneyIco, resItem.icon1);
            }
        }
        else
        {
            m_diamondRefresh = true;
            resItem = ResourceSys.Instance.GetEntry<ResItemsList>(100030) as ResItem;
            SetLabel(m_transRefreshLabel, TextData.GetText(EnumText.ET_CountryYaBiaoCost));
            SetLabel(m_transRefreshMoney, (int)ConstantsData.GetValue(501320));

            if (resItem != null)
            {
                SetSprite(m_transRefreshMoneyIco, resItem.icon1);
            }
        }
    }

    /// <summary>
    /// Reward amounts depend on both player level and car quality, so this is rerun whenever
    /// quality changes.
    /// </summary>
    private void SetupRewards()
    {
        int quality = Mathf.Max(CountryYaBiaoSys.Instance.m_data.quality, 1);
        // Base reward rows are keyed by type 7 and player level. The task item row, keyed by type
        // 7 and the clamped car quality, supplies a multiplier for each slot.
        ResLevelReward reward = ResourceSys.Instance.GetEntry<ResLevelRewardList>(new ResLevelRewardID(7, CAccMgr.Instance.Level)) as ResLevelReward;

        ResTaskItem item = ResourceSys.Instance.GetEntry<ResTaskItemsList>(new TaskItemID(7, quality)) as ResTaskItem;

        if (reward != null && item != null)
        {
            // Shows up to four reward slots and hides any slot past the end of the base list. For
            // example, three base items hide reward_item4.
            for (int i = 0; i < 4; i++)
            {
                Transform transReward = GetTrans(m_transReward, "reward_item" + (i + 1));

                if (i >= reward.item.Count)
                {
                    SetActive(transReward, false);
                }
                else
                {
                    SetActive(transReward, true);
                    ResItem itemRes = (ResourceSys.Instance.GetEntry<ResItemsList>(reward.item[i].id)) as ResItem;
                    if (itemRes != null)
                    {
                        // Items of type 6 use icon1; all others use icon.
                        SetSprite(GetTrans(transReward, "icon"), itemRes.type == 6 ? itemRes.icon1 : itemRes.icon);
                        SetItemQulity(GetTrans(transReward, "frame"), itemRes);
                        // The amount is the base count times the quality multiplier, truncated to
                        // an int. At 100000 or more it is shown divided by 10000 with text 400140
                        // appended: 5000 × 30 = 150000 shows 15, while 99999 shows as is.
                        int rewardNum = (int)(reward.item[i].num * item.reward[i]);
                        int n = 0;
                        if (rewardNum >= 100000)
                            n = rewardNum / 10000;

                        if (n == 0)
                            SetLabel(GetTrans(transReward, "num"), rewardNum);
                        else
                            SetLabel(GetTrans(transReward, "num"), n + TextData.GetText(400140));

                        InitToolShowItem(transReward, itemRes, false);
                    }
                }
            }
        }
        else
        {
            // Logs which lookup failed; when both are missing, only the level is reported.
            if (reward == null)
            {
                Debug.LogError("找不到镖车基础奖励配置  level:" + CAccMgr.Instance.Level);
            }
            else
            {
                Debug.LogError("找不到镖车加成奖励配置  quality:" + quality);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // CheckBtnCanClick runs before the null check and the base handler, and a false result
        // ignores the click.
        if (!CheckBtnCanClick(gb, false))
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
            case "closebtn":

                {
                    InitWindow(false);
                }
                break;

            case "btn_refresh":

                {
                    // After the request is handed off, all three refresh buttons stay gray until
                    // OnRefreshSuccess repaints them or 10 seconds pass, whichever comes first.
                    if (m_actionOnRefreshCar != null)
                    {
                        m_actionOnRefreshCar(m_diamondRefresh, false, false, null);
                        SetGray(m_transRefresh1Btn, true);
                        SetGray(m_transRefresh2Btn, true);
                        SetGray(m_transVIP2Btn, true);

                        m_timerRefresh = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                            {
                                SetGray(m_transRefresh1Btn, false);
                                SetGray(m_transRefresh2Btn, false);
                                SetGray(m_transVIP2Btn, false);
                                m_timerRefresh = -1;
                            }, 10.0f);
                    }
                }
                break;

            case "btn_vip":
                {
                    OnVipClicked();
                }
                break;

            case "btn_insurance":
                {
                    // The checks run in order and the first failure shows its tip: task not
                    // acceptable, then no guard guild for the current slot, then outside the
                    // escort time. Only when all pass is the request sent, and the button stays
                    // gray for 3 seconds or until OnBuyInsuranceSuccess.
                    if (TaskSys.Instance.HasTask(CountryYaBiaoSys.TaskID) != TaskStateType.TST_Accept_Able)
                    {
                        ShowTips(TextData.GetText(65));
                    }
                    else if (GuildSys.Instance.GetYabiaoGuardGuildName(m_curDepartureRes.ID) == "")
                    {
                        ShowTips(TextData.GetText(63));
                    }
                    else if (!CountryYaBiaoSys.Instance.IsInYunBiaoTime())
                    {
                        ShowTips(TextData.GetText(2000570));
                    }
                    else if (m_actionOnBuyInsurance != null)
                    {
                        m_actionOnBuyInsurance();
                        SetGray(m_transInsuranceBtn, true);
                        m_timerInsurance = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                            {
                                SetGray(m_transInsuranceBtn, false);
                                m_timerInsurance = -1;
                            }, 3.0f);
                    }
                }
                break;

            case "exit":

                {
                    GuildSys.Instance.ShowYaBiaoGuildGuardWindow(true);
                }
                break;

            case "btn_start":

                {
                    if (m_actionOnStartYaBiao != null)
                    {
                        tortador.SCEscortUserInfo info = CountryYaBiaoSys.Instance.m_data;

                        // An uninsured car, or one below quality 5, first asks for confirmation
                        // through the shared error window with text 2000010; otherwise the escort
                        // starts directly. Both paths re-check the task time and escort time right
                        // before starting.
                        if (!info.is_safe || info.quality < 5)
                        {
                            HandleErrorWindow.m_contentID = 2000010;
                            // The callback runs only when OK is pressed, so its time checks see
                            // the state at confirmation rather than at the click.
                            HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
                            {
                                if (!TaskSys.Instance.IsTaskInTime(CountryYaBiaoSys.TaskID) || !CountryYaBiaoSys.Instance.IsInYunBiaoTime())
                                {
                                    ShowTips(64);
                                    return;
                                }

                                m_actionOnStartYaBiao();
                                SetGray(m_transStartBtn, true);
                                SetGray(m_transInsuranceBtn, true);
                                SetGray(m_transRefresh1Btn, true);

                                // After 3 seconds, SetupBtn repaints from the task state, and the
                                // insurance and first refresh buttons stay gray unless the task is
                                // acceptable again.
                                m_timerStart = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                                {
                                    SetupBtn();
                                    TaskStateType type = TaskSys.Instance.HasTask(CountryYaBiaoSys.TaskID);
                                    SetGray(m_transInsuranceBtn, type != TaskStateType.TST_Accept_Able);
                                    SetGray(m_transRefresh1Btn, type != TaskStateType.TST_Accept_Able);

                                    m_timerStart = -1;
                                }, 3);
                            };
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                        }
                        else
                        {
                            if (!TaskSys.Instance.IsTaskInTime(CountryYaBiaoSys.TaskID) || !CountryYaBiaoSys.Instance.IsInYunBiaoTime())
                            {
                                ShowTips(64);
                                return;
                            }

                            m_actionOnStartYaBiao();
                            SetGray(m_transStartBtn, true);
                            SetGray(m_transInsuranceBtn, true);
                            SetGray(m_transRefresh1Btn, true);
                            m_timerStart = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                            {
                                SetupBtn();
                                TaskStateType type = TaskSys.Instance.HasTask(CountryYaBiaoSys.TaskID);
                                SetGray(m_transInsuranceBtn, type != TaskStateType.TST_Accept_Able);
                                SetGray(m_transRefresh1Btn, type != TaskStateType.TST_Accept_Able);

                                m_timerStart = -1;
                            }, 3);
                        }
                    }
                }
                break;

            case "btn_reward":

                {
                    // The reward is claimed only for a finished task, and the window closes
                    // afterwards.
                    TaskStatus ts = TaskSys.Instance.GetTask(CountryYaBiaoSys.TaskID);
                    if (ts.m_state == TaskStateType.TST_Finished)
                    {
                        OnManualTaskClick((ts));
                        InitWindow(false);
                    }
                }
                break;
            case "ico_problem":
                ShowHelpInfoWindow();
                break;
        }
    }

    private void OnVipClicked()
    {
        // At the top quality there is nothing more to refresh, so the click is ignored.
        if (CountryYaBiaoSys.Instance.m_data.quality == m_maxQuality)
        {
            return;
        }

        // The confirmation text depends on how many refresh items are held against constant
        // 501736. At or above it, text 2000817 is used; with none, text 2000818; otherwise text
        // 2000675 with the count and (constant − held) × 10. For example, holding 3 against 5
        // passes 3 and 20.
        string content = "";
        int refreshItemCount = PackSys.CreateInstance().GetItemByID(40068).num;
        float outvalue = ConstantsData.GetValue(501736);
        if (refreshItemCount >= outvalue)
        {
            content = TextData.GetText(2000817);
        }
        else if (refreshItemCount <= 0)
        {
            content = TextData.GetText(2000818);
        }
        else
        {
            content = TextData.GetText(2000675, refreshItemCount.ToString(), ((outvalue - refreshItemCount) * 10).ToString());
        }
        HandleErrorWindow.m_contentStr = content;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
        // On OK, sends a refresh with the third flag true. Its callback sets the local quality to
        // m_maxQuality, repaints the car and rewards, and grays all three refresh buttons.
        HandleErrorWindow.m_okCallBack = delegate(object _p1, object _p2)
        {
            if (m_actionOnRefreshCar != null)
            {
                m_actionOnRefreshCar(m_diamondRefresh, false, true, delegate()
                {
                    CountryYaBiaoSys.Instance.m_data.quality = m_maxQuality;
                    SetupRefresh();
                    SetupRewards();

                    SetGray(m_transRefresh1Btn, true);
                    SetGray(m_transRefresh2Btn, true);
                    SetGray(m_transVIP2Btn, true);
                });
            }
        };

    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        tortador.SCEscortUserInfo info = CountryYaBiaoSys.Instance.m_data;

        // Once past m_nextDepartureTime, moves to the next slot and updates the time label, the
        // guard guild label and the insurance button's gray state.
        if (Time.realtimeSinceStartup > m_nextDepartureTime)
        {
            m_curDepartureRes = CountryYaBiaoSys.Instance.GetNextDepartureTimeRes(out m_nextDepartureTime);

            SetLabel(m_transDepatureTime, TortaDorTools.GetTimeStrHourMin(m_curDepartureRes.time));
            SetGray(m_transInsuranceBtn, info.is_safe);

            string guildName = GuildSys.Instance.GetYabiaoGuardGuildName(m_curDepartureRes.ID);
            SetLabel(m_transGuardian, NullUtil.IsNull(guildName) ? TextData.GetText(400773) : guildName);
        }
    }

    public void OnBuyInsuranceSuccess()
    {
        // Cancels the 3-second re-enable timer so the button stays gray now that insurance is
        // held.
        if (m_timerInsurance > 0)
        {
            TimerSys.Instance.RemoveTimerEvt(m_timerInsurance);
            m_timerInsurance = -1;
        }

        SetGray(m_transInsuranceBtn, true);
        SetActive(m_transInsuranceIco, true);
    }

    public void OnRefreshSuccess()
    {
        // Cancels the 10-second fallback timer; SetupRefresh then recomputes the buttons' gray
        // state from the task state and quality.
        if (m_timerRefresh > 0)
        {
            TimerSys.Instance.RemoveTimerEvt(m_timerRefresh);
            m_timerRefresh = -1;
        }

        SetupRefresh();
        SetupRewards();
    }

    public void OnStartGuardSuccess()
    {
        tortador.SCEscortUserInfo info = CountryYaBiaoSys.Instance.m_data;
        // Shows the guild name as returned, with no fallback text for an empty name.
        string guildName = GuildSys.Instance.GetYabiaoGuardGuildName(m_curDepartureRes.ID);
        SetLabel(m_transGuardian, guildName);
        SetGray(m_transInsuranceBtn, info.is_safe);
    }
}
