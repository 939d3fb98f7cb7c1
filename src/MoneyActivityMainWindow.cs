/*
 * Builds the money-activity hub, which shows gold, experience and equipment buttons. It gates each
 * button by player level, open weekday, cooldown and remaining fight count, and shows a sweep
 * shortcut when VIP or level thresholds allow. Opening the window sets up every button and starts
 * a once-per-second timer that updates the cooldown labels. Closing the window cancels that timer
 * and hides the buttons. A refresh event rebuilds the buttons without reopening a follow-up
 * window. Clicking a button checks fight count and cooldown in CMoneyActivitySys, then stores the
 * chosen type there and opens the follow-up or sweep window that reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class MoneyActivityMainWindow : TopBarRoot
{
    /// <summary>
    /// State passed at open; InitWindowDetail compares it with the three ActivityType values to
    /// decide whether to open that activity's follow-up window straight away.
    /// </summary>
    private int m_curState;

    /// <summary>
    /// One cooldown-visible flag per activity: index 0 gold, 1 exp, 2 equip. initWindowPara
    /// rebuilds it to three false entries, InitActivityItem sets it from the cooldown check, and
    /// UpdateCDTime clears it when a cooldown ends.
    /// </summary>
    private List<bool> m_InshowCDTimeList = new List<bool>();

    private int m_remainTime;
    /// <summary>
    /// Cached cooldown labels assigned in initWindowPara; UpdateCDTime writes to them every tick,
    /// so initWindowPara must run before the timer starts.
    /// </summary>
    private Transform m_goldTrans;
    private Transform m_expTrans;
    private Transform m_equipTrans;

    /// <summary>
    /// Text IDs for the left title label of each button, applied in DelayShowWindow.
    /// </summary>
    private int equipTextID = 2000251;
    private int expTextID = 2000252;
    private int goldTextID = 2000253;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base class handles open or close.
        InitCamera(open, false, true);

        base.InitWindow(open, state);

        if (open)
        {

            // Stored before InitWindowDetail, which switches on it.
            m_curState = state;

            InitWindowDetail(true);
        }
        else
        {

            // With both realtime memory-clear flags on, the method returns at once and skips
            // CancelInvoke and the button hiding below.
            if (GameRoot.Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME)
            {
                return;
            }

            // 暂停timer事件
            CancelInvoke();

            // Hidden on close; DelayShowWindow shows them again on the next open.
            SetActive(GetTrans("btn_gold"), false);
            SetActive(GetTrans("btn_exp"), false);
            SetActive(GetTrans("btn_equip"), false);

        }

    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Refresh handler: it acts only while the object named money_main_ui_window exists and is
        // active. It passes false so buttons, labels and timers are rebuilt without opening the
        // follow-up window again.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_MoneyActivityMainWindowRefresh,delegate(EEventType eventId, object p1, object p2) {
                if (GameObject.Find("money_main_ui_window") != null && GameObject.Find("money_main_ui_window").activeSelf == true)
                {
                    InitWindowDetail(false);
                }
            });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects are dropped before the base handler runs.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            case "btn_gold":
                {

                    sendActivityDataReq(ActivityType.Activity_Gold);
                }
                break;
            case "btn_exp":
                {
                    sendActivityDataReq(ActivityType.Activity_Exp);
                }
                break;
            case "btn_equip":
                {
                    sendActivityDataReq(ActivityType.Activity_Equip);
                }
                break;
            case "btn_back":
                {
                    InitWindow(false);
                }
                break;
            case "saoDang":
                {
                    // The sweep button is a child of an activity button, so HandleSaoDang finds
                    // the activity from the parent's name.
                    HandleSaoDang(gb.transform);
                }
                break;
        }

    }

    // 初始化窗体细节
    private void InitWindowDetail(bool openSecondWin = true)
    {


        // Always rebuilds the button list; on refresh (false) the method stops here.
        DelayShowWindow();
        if (!openSecondWin)
        {
            return;
        }
        // Only a state equal to one of the three activity values opens a follow-up window; 0 or
        // any other value just shows the hub.
        switch (m_curState)
        {
            case (int)ActivityType.Activity_Exp:
                sendActivityDataReq(ActivityType.Activity_Exp);
                break;
            case (int)ActivityType.Activity_Gold:
                sendActivityDataReq(ActivityType.Activity_Gold);
                break;
            case (int)ActivityType.Activity_Equip:
                sendActivityDataReq(ActivityType.Activity_Equip);
                break;
        }
    }

    private void HandleSaoDang(Transform trans)
    {
        // The parent button's name picks the activity. With zero or fewer fights left, error tip
        // 3410 is shown; otherwise the sweep type is stored in CMoneyActivitySys before the sweep
        // window opens, so that window can read it.
        string activityType = trans.parent.name;
        switch (activityType)
        {

            case "btn_gold":
                {
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_Gold) <= 0)
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    }
                    else
                    {
                        GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_Gold);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true);
                    }

                    break;
                }
                case "btn_exp":
                {
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_Exp) <= 0)
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    }
                    else
                    {
                        GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_Exp);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true);
                    }

                    break;
                }
                case "btn_equip":
                {
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_Equip) <= 0)
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    }
                    else
                    {
                        GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_Equip);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true);
                    }

                    break;
                }
        }
    }


    private void DelayShowWindow()
    {
        SetActive(GetTrans("btn_gold"), true);
        SetActive(GetTrans("btn_exp"), true);
        SetActive(GetTrans("btn_equip"), true);
		// Titles are reapplied on every build from the text ID fields.
		SetLabel(GetTrans(GetTrans("btn_equip"), "label_title_left"), TextData.GetText(equipTextID));
		SetLabel(GetTrans(GetTrans("btn_exp"), "label_title_left"), TextData.GetText(expTextID));
		SetLabel(GetTrans(GetTrans("btn_gold"), "label_title_left"), TextData.GetText(goldTextID));

        // Sets up per-activity state and starts the cooldown timer; it runs before SetPagePos and
        // the top bar.
        initWindowPara();

		InitTopBar();
		SetPagePos();

		// For the VTC locale the background title is hidden.
		if (LocalSys.Instance.IsVTC){
			SetActive(GetTrans(GetTrans("background_ui_root"),"txt_title"),false);
		}
	}
	private void SetPagePos(){
		// Reorders the three buttons, and their cooldown labels, by the x positions they already
		// hold, so equip, exp and gold run left to right. Example: gold at x=-200, exp 0, equip
		// 200 becomes equip -200, exp 0, gold 200.
		Transform equipTrans = GetTrans("btn_equip");
		Transform equipTimeTrans = GetTrans("txt_cd_time_equip");

		Transform goldTrans = GetTrans("btn_gold");
		Transform goldTimeTrans = GetTrans("txt_cd_time_gold");

		Transform expTrans = GetTrans("btn_exp");
		Transform expTimeTrans = GetTrans("txt_cd_time_exp");

		List<Transform> rootTrans = new List<Transform>(){
			equipTrans,expTrans,goldTrans
		};

		List<Transform> timeTrans = new List<Transform>(){
			equipTimeTrans,expTimeTrans,goldTimeTrans
		};
		List<Vector3> vectors1 = new List<Vector3>();
		for (int i = 0; i < rootTrans.Count; i++) {
			vectors1.Add(rootTrans[i].localPosition);
		}
		// Ascending x; index 0 is the leftmost slot.
		vectors1.Sort((va,vb)=>(va.x.CompareTo(vb.x)));
		

		List<Vector3> vectors2 = new List<Vector3>();
		for (int i = 0; i < timeTrans.Count; i++) {
			vectors2.Add(timeTrans[i].localPosition);
		}
		vectors2.Sort((va,vb)=>(va.x.CompareTo(vb.x)));
		
		// Each list's fixed order (equip, exp, gold) takes the sorted slots in turn.
		for (int i = 0; i <  rootTrans.Count; i++) {
			rootTrans[i].localPosition = vectors1[i];
		}
		for (int i = 0; i <  timeTrans.Count; i++) {
			timeTrans[i].localPosition = vectors2[i];
		}
		
		
	}

    private void initWindowPara()
    {
        m_goldTrans = GetTrans("txt_cd_time_gold");
        m_expTrans = GetTrans("txt_cd_time_exp");
        m_equipTrans = GetTrans("txt_cd_time_equip");

        // Every cooldown label starts hidden; InitActivityItem shows those whose activity is in
        // cooldown.
        SetActive(m_goldTrans, false);
        SetActive(m_expTrans, false);
        SetActive(m_equipTrans, false);

        // Reset to exactly three entries, because InitActivityItem and UpdateCDTime write by index
        // 0 to 2.
        m_InshowCDTimeList.Clear();
        for (int i = 0; i < 3; i++)
        {
            m_InshowCDTimeList.Add(false);
        }

        InitActivityItem(GetTrans("btn_gold"), ActivityType.Activity_Gold);
        InitActivityItem(GetTrans("btn_exp"), ActivityType.Activity_Exp);
        InitActivityItem(GetTrans("btn_equip"), ActivityType.Activity_Equip);

        // Gold sweep unlock thresholds: a VIP level and a player level.
        int goldVipLv = (int)ConstantsData.GetValue(80022);
        int goldLevel = (int)ConstantsData.GetValue(80044);

        // The lock tip shows only when the player is below both thresholds; meeting either one
        // hides it.
        if (VipSys.Instance.GetVipLv() < goldVipLv && CAccMgr.Instance.Level < goldLevel)
        {
            SetActive(GetTrans("saoDangLockTips"),true);
            // Locale choice of whether the level word goes before or after the number in the tip.
            if(Version.Instance.IsLvNumberFormat())
            {
                SetLabel(GetTrans("saoDangLockTips"),TextData.GetText(3418,new string[] {"VIP" + goldVipLv.ToString() , TextData.GetText(400034) + goldLevel.ToString()} ));
            }
            else
            {
                SetLabel(GetTrans("saoDangLockTips"),TextData.GetText(3418,new string[] {"VIP" + goldVipLv.ToString() ,  goldLevel.ToString() + TextData.GetText(400034)} ));
            }
        }else{
            SetActive(GetTrans("saoDangLockTips"),false);
        }

        // Red dots come from CMoneyActivitySys checks for each activity.
        SetActive(GetTrans("btn_gold").Find("redPoint"), CMoneyActivitySys.Instance.checkRedPointOfGoldActivity());
        SetActive(GetTrans("btn_exp").Find("redPoint"), CMoneyActivitySys.Instance.checkRedPointOfExpActivity());
        SetActive(GetTrans("btn_equip").Find("redPoint"), CMoneyActivitySys.Instance.checkRedPointOfEquipActivity());

        // Runs UpdateCDTime now and every second after; CancelInvoke in InitWindow(false) stops
        // it.
        InvokeRepeating("UpdateCDTime", 0, 1);
    }

    private void InitActivityItem(Transform trans,ActivityType type)
    {
        // Reads the activity's entry, which holds m_levelLimit, m_dayStart and m_type, used below.
        CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem((int)type,1);
        DateTime curTime = DateTime.Now;
        int dayOfWeek = (int)curTime.DayOfWeek;
        int hourOfDay = curTime.Hour;
        // DayOfWeek gives Sunday as 0; it is remapped to 7 so Monday to Sunday run 1 to 7, the
        // numbering checked against m_dayStart.
        if (dayOfWeek == 0)
        {
            dayOfWeek = 7;
        }
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        switch (type)
        {
            case ActivityType.Activity_Gold:
            {
                SetLabel(GetTrans(trans,"tipDesc"),"[d1ddec]"+TextData.GetText(3318));
                // && binds before ||, so sweep shows when (VIP >= constant and level >= the
                // activity list's levellimit) or when level alone reaches its constant. Exp and
                // equip below use their own constants and entries.
                SetActive(GetTrans(trans, "saoDang"), VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80022) && CAccMgr.Instance.Level >= ((Activity)resourceSys.GetEntry<ResActivityList>(10101)).levellimit || CAccMgr.Instance.Level >= ConstantsData.GetValue(80044));
                break;
            }
            case ActivityType.Activity_Exp:
            {
                SetLabel(GetTrans(trans,"tipDesc"),"[d1ddec]"+TextData.GetText(3319));
                SetActive(GetTrans(trans, "saoDang"), VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80025) && CAccMgr.Instance.Level >= ((Activity)resourceSys.GetEntry<ResActivityList>(10201)).levellimit || CAccMgr.Instance.Level >= ConstantsData.GetValue(80044));
                break;
            }
            case ActivityType.Activity_Equip:
            {
                SetLabel(GetTrans(trans,"tipDesc"),"[d1ddec]"+TextData.GetText(3417));
                SetActive(GetTrans(trans, "saoDang"), VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80053) && CAccMgr.Instance.Level >= ((Activity)resourceSys.GetEntry<ResActivityList>(10701)).levellimit || CAccMgr.Instance.Level >= ConstantsData.GetValue(80056));
                break;
            }
        }
        
        Transform lockTrans = GetTrans(trans, "lock");
        // Below the activity's level limit, the else branch shows the lock and returns early.
        if (GameRoot.GetGameSystem<CAccMgr>().Level >= data.m_levelLimit)
        {
            SetActive(lockTrans, false);
            // The 05:00 boundary decides the open day. Open if today is listed and it is 05:00 or
            // later, or if yesterday is listed and it is before 05:00. Example: Tuesday 04:00
            // counts as Monday.
            if (data.m_dayStart.Contains(dayOfWeek.ToString()) && hourOfDay >= 5 || checkLastDayFiveIsArrive(data.m_dayStart, dayOfWeek, hourOfDay))
            {

                // While in cooldown, the matching label is shown and its flag is set so
                // UpdateCDTime can hide it later.
                bool hasCDTime = GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD((ActivityType)data.m_type);
                switch (type)
                {
                    case ActivityType.Activity_Gold:
                        SetActive(GetTrans("txt_cd_time_gold"), hasCDTime);
                        m_InshowCDTimeList[0] = hasCDTime;
                        break;
                    case ActivityType.Activity_Exp:
                        SetActive(GetTrans("txt_cd_time_exp"), hasCDTime);
                            m_InshowCDTimeList[1] = hasCDTime;
                            break;
                    case ActivityType.Activity_Equip:
                        SetActive(GetTrans("txt_cd_time_equip"), hasCDTime);
                            m_InshowCDTimeList[2] = hasCDTime;
                            break;
                }
                // A cooling activity is disabled and grayed.
                SetClickable(trans, !hasCDTime);
                SetGray(trans,hasCDTime,false);

                // With no fights left, finishRoot shows and sweep is grayed and disabled.
                bool l_isTimeOver = (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(type) <= 0);
                SetActive(GetTrans(trans, "finishRoot"),l_isTimeOver);
                SetGray(GetTrans(trans,"saoDang"),l_isTimeOver, false);
                SetClickable(GetTrans(trans,"saoDang"),!l_isTimeOver);
            }
            else
            {
                // Not an open day: the button and sweep are disabled and grayed.
                SetClickable(trans, false);
                SetClickable(GetTrans(trans, "saoDang"), false);
                SetGray(trans, true, false);
            }
        }
        else
        {
            // Locked: the required level fills the lock text, and the return skips the open-days
            // description at the end.
            SetActive(lockTrans, true);
            if (Version.Instance.IsLvNumberFormat())
            {
                SetLabel(GetTrans(lockTrans, "txt_info"),TextData.GetText(400208,new string[]{data.m_levelLimit.ToString()}));
            }
            else
            {
                SetLabel(GetTrans(lockTrans, "txt_info"),data.m_levelLimit.ToString() + TextData.GetText(400208));
            }
            SetGray(GetTrans(lockTrans, "txt_info"),false,false);
                    
            SetClickable(trans, false);
            SetClickable(GetTrans(trans, "saoDang"), false);
            SetActive(GetTrans(trans, "finishRoot"), false);
            return;
        }

        // The description is followed by the open days, converted by timeNumberToChinese, between
        // texts 400209 and 400210.
        SetLabel(GetTrans(trans, "tipOpenDesc"), "[d1ddec]" + TextData.GetText(type == ActivityType.Activity_Gold ? 3318 : (type == ActivityType.Activity_Equip ? 3417 : 3319)) + "\n" + TextData.GetText(400209) + timeNumberToChinese(data.m_dayStart) +TextData.GetText(400210));
    }


    /// <summary>
    /// True when it is before 05:00 and the previous day, wrapping Monday (1) to Sunday (7), is in
    /// containDays. Example: day 1, hour 3, containDays holding "7" gives true.
    /// </summary>
    private bool checkLastDayFiveIsArrive(string containDays,int day,int hour){
        int lastDay;
        if(day == 1)
        {
            lastDay = 7;
        }
        else
        {
            lastDay = day - 1;
        }
        // A plain substring test on the day's digit.
        if (containDays.Contains(lastDay.ToString()) && hour < 5){
            return true;
        }
        return false;
    }

    private void sendActivityDataReq(ActivityType type)
    {

        // Fight count is checked before cooldown, so an exhausted activity shows tip 3410 even if
        // it is also in cooldown (tip 3409).
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(type) <= 0)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            return ;
        }

        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(type))
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(3409);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            return;
        }

        // The selection is stored before the window opens, so that window can read it.
        GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityType(type);

        // Equipment uses its own follow-up window; gold and exp share money_second_ui_window.
        if (type == ActivityType.Activity_Equip)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_second_ui_window, true);
            return;
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_second_ui_window, true);

    }

    private void UpdateCDTime()
    {
        // Each tick, a cooling activity gets text 400211 plus its remaining time; otherwise its
        // label is hidden and its flag cleared.
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_Gold))
        {
            GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Gold);
            SetLabel(m_goldTrans, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Gold)));

        }
        else
        {
            // This method only hides labels; showing one again is left to InitActivityItem.
            SetActive(m_goldTrans, false);
            m_InshowCDTimeList[0] = false;
        }

        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_Exp))
        {
            SetLabel(m_expTrans, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Exp)));
        }
        else
        {
            SetActive(m_expTrans, false);
            m_InshowCDTimeList[1] = false;
        }

        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_Equip))
        {
            SetLabel(m_equipTrans, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_Equip)));
        }
        else
        {
            SetActive(m_equipTrans, false);
            m_InshowCDTimeList[2] = false;
        }

    }

    private string ComputerTimeStr(int deltaTime)
    {

        // Splits seconds into minutes and zero-padded seconds, with a leading "0" before the
        // minutes. Example: 125 gives 2 and 5, returning "02:05".
        int l_min = deltaTime / 60;
        int l_sec = deltaTime % 60;

        string l_secStr = "";

        if (l_sec < 10)
        {
            l_secStr = "0" + l_sec;
        }
        else
        {
            l_secStr = l_sec.ToString();
        }

        return "0" + l_min + ":" + l_secStr;

    }
}
