/*
 * Drives a window of three activity cards that share one layout and are addressed by index 1 to 3
 * and by consecutive ActivityType values starting at Activity_ProectGirlOne. Opening first fetches
 * cooldown times from the server, but only the first time. Then InitWindowDetail sets which sweep
 * buttons are visible and starts DelayShowWindow, which fills each card's open-day, cooldown, lock
 * and finished state. A card can also be opened automatically from the state that was passed in.
 * UpdateCDTime runs every second to refresh the countdown labels. Two event handlers refresh one
 * card or rebuild the whole window while the object named beauty_ui_window is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class ProtectGirlActivityMainWindow : TopBarRoot
{
    /// <summary>
    /// These countdown labels are assigned in InitWindowPara, and UpdateCDTime writes to them each
    /// second.
    /// </summary>
    private Transform m_cdTimeTrans1;
    private Transform m_cdTimeTrans2;
    private Transform m_cdTimeTrans3;
    /// <summary>
    /// There is one flag per card, and it is true while that card's countdown label is shown.
    /// UpdateCDTime hides the label and clears the flag when the cooldown ends, so the hiding
    /// happens only once.
    /// </summary>
    private List<bool> m_InshowCDTimeList = new List<bool>();

    Transform girlCard_1;
    Transform girlCard_2;
    Transform girlCard_3;
    /// <summary>
    /// This holds the state passed to InitWindow. InitWindowDetail reads it as an ActivityType to
    /// open that card automatically.
    /// </summary>
    private int m_curState = 0;
    private int m_remainTime = 0;

    /// <summary>
    /// The values 0 to 2 match the card index i used in InitWindowPara, which passes i to
    /// showIntroduceTitle.
    /// </summary>
    private enum BeautyType
    {
        B1 = 0,
        B2 = 1,
        B3 = 2,
    }

    /// <summary>
    /// The card transforms are looked up on every call, whether opening or closing. Opening goes on
    /// through sendTimeCDReq to InitWindowDetail. On close, the clearing step runs unless both
    /// memory flags are true; CancelInvoke stops the repeating UpdateCDTime and the cards are
    /// hidden.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, true);
        base.InitWindow(open, state);
        girlCard_1 = GetTrans("item1");
        girlCard_2 = GetTrans("item2");
        girlCard_3 = GetTrans("item3");
        if (open)
        {
            m_curState = state;
            sendTimeCDReq();
        }
        else
        {
            //首先判断是否开启了实时内存，如果开启了实时内存，就不在这里清掉了
            if ((!GameRoot.Clear_Memory_RealTime) || (!Constants.CLEAR_MEMORY_REALTIME))
            {
                CancelInvoke();
                SetActive(girlCard_1, false);
                SetActive(girlCard_2, false);
                SetActive(girlCard_3, false);
            }
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// The handlers are registered here at creation. The first casts p1 to an activity type for
    /// RefreshMainWindow, and the second rebuilds the window with openSecondWin false, so no card
    /// reopens.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_BeautyActivityMainWindowRefresh, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
			//判断当前窗口是否存在，不存在就不多做操作
			if(GameObject.Find("beauty_ui_window")!=null&&GameObject.Find("beauty_ui_window").activeSelf)
			{
				RefreshMainWindow((int)p1);
			}
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshJiuMeiWindow, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
            if (GameObject.Find("beauty_ui_window") != null&&GameObject.Find("beauty_ui_window").activeSelf)
            {
                InitWindowDetail(false);
            }
        });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string btnInfo = gb.name;
        // Card buttons go through dealClick. Each sweep button opens the sweep window with its
        // activity type stored only while fights remain, and otherwise shows the error tip.
        switch (btnInfo)
        {
            case "btn_protect_girl1":
                dealClick(girlCard_1, ActivityType.Activity_ProectGirlOne);
                break;
            case "btn_protect_girl2":
                dealClick(girlCard_2, ActivityType.Activity_ProectGirlTwo);
                break;
            case "btn_protect_girl3":
                dealClick(girlCard_3, ActivityType.Activity_ProectGirlThree);
                break;
            case "btn_saodang1":
                {
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_ProectGirlOne) <= 0)
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                    }
                    else
                    {
                        GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_ProectGirlOne);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true);
                    }
                }
                break;
            case "btn_saodang2":
                {
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_ProectGirlTwo) <= 0)
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                    }
                    else
                    {
                        GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_ProectGirlTwo);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true);
                    }
                }
                break;
            case "btn_saodang3":
                {
                    if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(ActivityType.Activity_ProectGirlThree) <= 0)
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                    }
                    else
                    {
                        GameRoot.GetGameSystem<CMoneyActivitySys>().setSaoDangActivityType(ActivityType.Activity_ProectGirlThree);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_saodang_ui_window, true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The three flags are reset to false before the loop sets them, because UpdateCDTime indexes
    /// all three entries.
    /// </summary>
    private void InitWindowPara()
    {
        m_cdTimeTrans1 = GetTrans("txt_cd_time1");
        m_cdTimeTrans2 = GetTrans("txt_cd_time2");
        m_cdTimeTrans3 = GetTrans("txt_cd_time3");
        m_InshowCDTimeList.Clear();
        for (int i = 0; i < 3; i++)
        {
            m_InshowCDTimeList.Add(false);
        }
        System.DateTime dt = System.DateTime.Now;
        // DayOfWeek counts Sunday as 0, so Sunday is moved to 7 to make the range 1 to 7 with
        // Monday as 1, which matches the digits searched in m_dayStart.
        int day = (int)dt.DayOfWeek;
        int hour = dt.Hour;
        if (day == 0)
        {
            day = 7;
        }
        CMoneyActivitySys _moneySys = GameRoot.GetGameSystem<CMoneyActivitySys>();
        List<Transform> list = new List<Transform>();
        list.Add(GetTrans(gameObject.transform, "item1"));
        list.Add(GetTrans(gameObject.transform, "item2"));
        list.Add(GetTrans(gameObject.transform, "item3"));

        ResourceSys _resSys = GameRoot.GetGameSystem<ResourceSys>();
        string[] girlTexts = new string[3];
        girlTexts[0] = (_resSys.GetEntry<ResTextList>(3308) as ResText).text;      
		girlTexts[1]= (_resSys.GetEntry<ResTextList>(3309) as ResText).text;
        girlTexts[2] = (_resSys.GetEntry<ResTextList>(3310) as ResText).text;
        // Card i is paired with activity type Activity_ProectGirlOne + i, so the three activity
        // types must follow each other in that order.
        for (int i = 0; i < list.Count; i++)
        {
            Transform cardTrans = list[i];
            CMoneyActivitySys.CMoneyActivityItem _moneyItem = _moneySys.getActivityItem(i + (int)ActivityType.Activity_ProectGirlOne, 1);
            Transform btn_girl = GetTrans(cardTrans, "btn_protect_girl" + (i + 1));
            Transform tipRootGirl = GetTrans(cardTrans, "tip_root_girl");
            // An activity day runs from 05:00 until 05:00 the next day, matched as digits inside
            // m_dayStart. For example, with "135", Wednesday 04:00 is closed (day 3 listed but
            // hour < 5, and day 2 not listed), while Thursday 03:00 is open because Wednesday, day
            // 3, is listed and the hour is before 5.
            if ((_moneyItem.m_dayStart.Contains(day.ToString()) && hour >= 5)||checkLastDayFiveIsArrive(_moneyItem.m_dayStart,day,hour))
            {
                SetActive(tipRootGirl, false);
                SetActive(GetTrans(cardTrans, "txt_introduce_title"), true);
                showIntroduceTitle(GetTrans(cardTrans, "txt_introduce_title"), i);
                Transform labelName = GetTrans(GetTrans(cardTrans, "bg_name"), "label_name");
                // The text read here was just written by showIntroduceTitle, so the color tag goes
                // in front of that new name.
                string _name = labelName.GetComponent<UILabel>().text;
                SetLabel(labelName, "[d1ddec]" + _name);
                // During a cooldown the shadow and gray image stay as they are, and
                // RefreshMainWindow clears them later. Otherwise they are cleared here.
                if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(i + ActivityType.Activity_ProectGirlOne))
                {
                    SetActive(GetTrans("txt_cd_time" + (i + 1)), true);
                    m_InshowCDTimeList[i] = true;
                }
                else
                {
                    SetActive(GetTrans(cardTrans, "ico_shadow"), false);
                    SetGray(GetTrans(GetTrans(btn_girl, "below"), "img"), false);
                    SetActive(GetTrans("txt_cd_time" + (i + 1)), false);
                }
            }
            else
            {
                // On a closed day the tip root is shown. dealClick checks this to show the
                // reminder instead of opening the activity.
                SetActive(tipRootGirl, true);
                SetActive(GetTrans(cardTrans, "ico_shadow"), true);
                SetActive(GetTrans(cardTrans, "txt_introduce_title"), false);
                SetActive(GetTrans("txt_cd_time" + (i + 1)), false);
                Transform txt_info = GetTrans(tipRootGirl, "txt_info");
                string content = TextData.GetText(400237) + timeNumberToChinese(_moneyItem.m_dayStart) + TextData.GetText(400238);
                SetLabel(txt_info, content);
                SetGray(GetTrans(GetTrans(btn_girl, "below"), "img"), true);
                Transform labelName = GetTrans(GetTrans(cardTrans, "bg_name"), "label_name");
                string _name = labelName.GetComponent<UILabel>().text;
                SetLabel(labelName, "[a1a1a1]" + _name);
            }
        }
		SetActive(GetTrans("item1").Find("redPoint"), CMoneyActivitySys.Instance.CheckRedPointOfSingleJiuMei (ActivityType.Activity_ProectGirlOne));
		SetActive(GetTrans("item2").Find("redPoint"), CMoneyActivitySys.Instance.CheckRedPointOfSingleJiuMei (ActivityType.Activity_ProectGirlTwo));
		SetActive(GetTrans("item3").Find("redPoint"), CMoneyActivitySys.Instance.CheckRedPointOfSingleJiuMei (ActivityType.Activity_ProectGirlThree));
        // UpdateCDTime runs at once and then every second until CancelInvoke runs on close. It
        // must start after the flags above are filled.
        InvokeRepeating("UpdateCDTime", 0f, 1f);
    }

    /// <summary>
    /// A card's sweep button shows when the VIP level meets that card's constant and the player
    /// level meets its activity levellimit, or when the player level alone meets the shared
    /// constant 80045. For example, with a VIP constant of 3, a levellimit of 20 and a shared level
    /// of 60, VIP 4 at level 25 sees the button, and VIP 0 needs level 60.
    /// </summary>
    private void InitWindowDetail(bool openSecondWin = true)
    {
        ResourceSys _resSys = GameRoot.GetGameSystem<ResourceSys>();
        if ((VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80028) && (CAccMgr.Instance.Level >= (_resSys.GetEntry<ResActivityList>(10301) as Activity).levellimit)) || (CAccMgr.Instance.Level >= ConstantsData.GetValue(80045)))
        {
            SetActive(GetTrans(GetTrans("item1"), "btn_saodang1"), true);
		}else
        {
            SetActive(GetTrans(GetTrans("item1"), "btn_saodang1"), false);
        }

        if ((VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80031) && (CAccMgr.Instance.Level >= (_resSys.GetEntry<ResActivityList>(10401) as Activity).levellimit))||(CAccMgr.Instance.Level >= ConstantsData.GetValue(80045)))
		{
            SetActive(GetTrans(GetTrans("item2"), "btn_saodang2"), true);
		}else
        {
            SetActive(GetTrans(GetTrans("item2"), "btn_saodang2"), false);
        }

        if ((VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80034) && (CAccMgr.Instance.Level >= (_resSys.GetEntry<ResActivityList>(10501) as Activity).levellimit))||(CAccMgr.Instance.Level >= ConstantsData.GetValue(80045)))
		{
            SetActive(GetTrans(GetTrans("item3"), "btn_saodang3"), true);
		}else
        {
            SetActive(GetTrans(GetTrans("item3"), "btn_saodang3"), false);
        }

        // The lock tip uses the first card's VIP constant and the shared level. It shows only when
        // both are below their values.
        int lockVipLv = (int)(ConstantsData.GetValue(80028));
        int lockLv = (int)(ConstantsData.GetValue(80045));

        if (VipSys.Instance.GetVipLv() < lockVipLv && (CAccMgr.Instance.Level < lockLv))
        {
            SetActive(GetTrans("saoDangLockTips"), true);
            string textStr = "";
            // Only the order changes: the level label goes before the number in the Southeast Asia
            // branch and after it otherwise.
            if (Version.Instance.IsSoutheastAsia())
            {
                textStr = TextData.GetText(3418, new string[] { ("VIP" + lockVipLv.ToString()), (TextData.GetText(400034) + lockLv.ToString()) });
            }
            else
            {
                textStr = TextData.GetText(3418, new string[] { ("VIP" + lockVipLv.ToString()), (lockLv.ToString() + TextData.GetText(400034)) });
            }
            SetLabel(GetTrans("saoDangLockTips"), textStr);
        }
        else
        {
            SetActive(GetTrans("saoDangLockTips"), false);
        }

        StartCoroutine("DelayShowWindow");
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetActive(GetTrans(GetTrans("background_ui_root"), "bg_title"), false);
        }
        // openSecondWin is true when the window opens and false when the refresh event calls this,
        // so a refresh never opens the card's second window again.
        if (openSecondWin)
        {
            switch ((ActivityType)m_curState)
            {
                case ActivityType.Activity_ProectGirlOne:
                    dealClick(girlCard_1, ActivityType.Activity_ProectGirlOne);
                    break;
                case ActivityType.Activity_ProectGirlTwo:
                    dealClick(girlCard_2, ActivityType.Activity_ProectGirlTwo);
                    break;
                case ActivityType.Activity_ProectGirlThree:
                    dealClick(girlCard_3, ActivityType.Activity_ProectGirlThree);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Card state is filled right away. The wait of Time.deltaTime seconds, about one frame, comes
    /// before InitTopBar.
    /// </summary>
    private System.Collections.IEnumerator DelayShowWindow()
    {
        SetActive(girlCard_1, true);
        SetActive(girlCard_2, true);
        SetActive(girlCard_3, true);
        InitWindowPara();
        SetOpenLevel();
        SetFinishStatus();
        yield return new WaitForSeconds(Time.deltaTime);
        InitTopBar();
    }

    /// <summary>
    /// The locks use the same activity entries 10301, 10401 and 10501 as the sweep check in
    /// InitWindowDetail. A lock shows while the player level is below that entry's levellimit.
    /// </summary>
    private void SetOpenLevel()
    {
        Transform lockTrans1 = GetTrans(girlCard_1, "lock");
        Transform lockTrans2 = GetTrans(girlCard_2, "lock");
        Transform lockTrans3 = GetTrans(girlCard_3, "lock");

        Activity _a1 = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10301) as Activity;
        Activity _a2 = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10401) as Activity;
        Activity _a3 = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(10501) as Activity;
        if (CAccMgr.Instance.Level < _a1.levellimit)
        {
            SetActive(lockTrans1, true);
            SetLabel(GetTrans(lockTrans1, "txt_unlockinfo"), TextData.GetText(103013), new string[] { _a1.levellimit.ToString() });
        }
        else
        {
            SetActive(lockTrans1, false);
        }
        if (CAccMgr.Instance.Level < _a2.levellimit)
        {
            SetActive(lockTrans2, true);
            SetLabel(GetTrans(lockTrans2, "txt_unlockinfo"), TextData.GetText(103013), new string[] { _a2.levellimit.ToString() });
        }
        else
        {
            SetActive(lockTrans2, false);
        }
        if (CAccMgr.Instance.Level < _a3.levellimit)
        {
            SetActive(lockTrans3, true);
            SetLabel(GetTrans(lockTrans3, "txt_unlockinfo"), TextData.GetText(103013), new string[] { _a3.levellimit.ToString() });
        }
        else
        {
            SetActive(lockTrans3,false);
        }
    }

    /// <summary>
    /// A card with no fights left shows its finished icon, and its sweep button is grayed and
    /// cannot be clicked. Otherwise these are reversed.
    /// </summary>
    private void SetFinishStatus()
    {
        int activityTag = (int)ActivityType.Activity_ProectGirlOne;
        for (int i = 0; i < 3; i++)
        {
            if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType((ActivityType)activityTag + i) <= 0)
            {
                SetActive(GetTrans("ico_finish" + (i + 1)), true);
                SetGray(GetTrans("btn_saodang" + (i + 1)),true);
				SetClickable (GetTrans ("btn_saodang"+(i+1)), false);
                SetActive(GetTrans("ico_finish" + (i + 1)), true);
            }
            else
            {
                SetActive(GetTrans("ico_finish" + (i + 1)), false);
				SetGray(GetTrans("btn_saodang" + (i + 1)), false);
				SetClickable (GetTrans ("btn_saodang"+(i+1)), true);
                SetActive(GetTrans("ico_finish" + (i + 1)), false);
            }
        }
    }

    /// <summary>
    /// The name label is found under trans.parent.parent, so the title must sit two levels below
    /// the object that holds bg_name. A type outside 0 to 2 changes nothing.
    /// </summary>
    private void showIntroduceTitle(Transform trans, int type)
    {
        switch (type)
        {
            case (int)BeautyType.B1:
                SetLabel(trans, TextData.GetText(3308));
                SetLabel(GetTrans(trans, "txt_weapon"), TextData.GetText(2000255));
                SetLabel(GetTrans(GetTrans(trans.parent.parent, "bg_name"), "label_name"), TextData.GetText(2000301));
                break;
            case (int)BeautyType.B2:
                SetLabel(trans, TextData.GetText(3309));
                SetLabel(GetTrans(trans, "txt_weapon"), TextData.GetText(2000256));
                SetLabel(GetTrans(GetTrans(trans.parent.parent, "bg_name"), "label_name"), TextData.GetText(2000302));
                break;
            case (int)BeautyType.B3:
                SetLabel(trans, TextData.GetText(3310));
                SetLabel(GetTrans(trans, "txt_weapon"), TextData.GetText(2000257));
                SetLabel(GetTrans(GetTrans(trans.parent.parent, "bg_name"), "label_name"), TextData.GetText(2000303));
                break;
        }
    }

    /// <summary>
    /// The activity type becomes a card number: Activity_ProectGirlOne gives 1, and two above it
    /// gives item3. The shadow, countdown label and gray image are then cleared for that card.
    /// </summary>
    private void RefreshMainWindow(int activityType)
    {
        int type = activityType - (int)ActivityType.Activity_ProectGirlOne + 1;
        Transform trans_item = GetTrans("item" + type);
        SetActive(GetTrans(trans_item,"ico_shadow"), false);
        SetActive(GetTrans("txt_cd_time" + type), false);
        SetGray(GetTrans(GetTrans(trans_item,"below"),"img"), false);
    }

    /// <summary>
    /// The previous weekday wraps from Monday, 1, to Sunday, 7. With containDays "7", day 1 and
    /// hour 3, this returns true, so a Sunday activity is still open early on Monday.
    /// </summary>
    private bool checkLastDayFiveIsArrive(string containDays,int day,int hour)
    {
        int lastDay;
        if(day == 1)
        {
            lastDay = 7;
        }else
        {
            lastDay = day - 1;
        }
        return containDays.Contains(lastDay.ToString()) && hour < 5;
    }

    /// <summary>
    /// Fights left are checked before the cooldown, so a card with no fights shows the no-fights
    /// tip even while in cooldown. Only when both checks pass is the type stored and the second
    /// window opened.
    /// </summary>
    private void sendActivityDataReq(ActivityType type)
    {
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityFightTimeByType(type) <= 0)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(3410);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
        }
        else
        {
            if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(type))
            {
                //cd时间中
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3409);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
            }
            else
            {
                GameRoot.GetGameSystem<CMoneyActivitySys>().setSelectActivityType(type);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_second_ui_window, true);
            }

        }
    }

    /// <summary>
    /// Each card in cooldown gets its label rewritten every second. Once the cooldown ends, the
    /// label is hidden only if its flag was set when InitWindowPara built the card.
    /// </summary>
    private void UpdateCDTime()
    {
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_ProectGirlOne))
        {
            SetLabel(m_cdTimeTrans1, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_ProectGirlOne)));
        }else if(m_InshowCDTimeList[0])
        {
            SetActive(m_cdTimeTrans1, false);
            m_InshowCDTimeList[0] = false;
        }
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_ProectGirlTwo))
        {
            SetLabel(m_cdTimeTrans2, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_ProectGirlTwo)));
        }
        else if (m_InshowCDTimeList[1])
        {
            SetActive(m_cdTimeTrans2, false);
            m_InshowCDTimeList[1] = false;
        }
        if (GameRoot.GetGameSystem<CMoneyActivitySys>().CheckTypeInCD(ActivityType.Activity_ProectGirlThree))
        {
            SetLabel(m_cdTimeTrans3, TextData.GetText(400211) + ComputerTimeStr(GameRoot.GetGameSystem<CMoneyActivitySys>().GetCDTimeByType(ActivityType.Activity_ProectGirlThree)));
        }
        else
        {
            if (m_InshowCDTimeList[2])
            {
                SetActive(m_cdTimeTrans3, false);
                m_InshowCDTimeList[2] = false;
            }
        }
    }

    /// <summary>
    /// Seconds are padded to two digits, and the minutes always get one leading "0", so 125 seconds
    /// gives "02:05".
    /// </summary>
    private string ComputerTimeStr(int deltaTime)
    {
        int minute = deltaTime / 60;
        int second = deltaTime % 60;
        string secondStr = "";
        if (second < 10)
        {
            secondStr = "0" + second;
        }
        else
        {
            secondStr = second.ToString();
        }
        return "0" + minute + ":" + secondStr;
    }

    /// <summary>
    /// The cooldown times come from the server only until the flag is set. Both branches end in
    /// InitWindowDetail, so the first time the cards are built only after the response. The request
    /// itself is sent with a null body.
    /// </summary>
    private void sendTimeCDReq()
    {
        if (!GameRoot.GetGameSystem<CMoneyActivitySys>().CheckIsRequstCDTimeFromNet())
        {
            CSPackageBody body = new CSPackageBody();
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME, null, delegate (SCPackage msg)
            {
                GameRoot.GetGameSystem<CMoneyActivitySys>().SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes);
                GameRoot.GetGameSystem<CMoneyActivitySys>().SetRequstCDTime(true);
                InitWindowDetail();
            },null);
        }
        else
        {
            InitWindowDetail();
        }
    }
    /// <summary>
    /// The tip joins the card's current info text, written in the closed-day branch of
    /// InitWindowPara, with the activity's map information on a new line.
    /// </summary>
    private void setRemindWindow(Transform trans,int type)
    {
        CMoneyActivitySys.CMoneyActivityItem _moneyItem = GameRoot.GetGameSystem<CMoneyActivitySys>().getActivityItem(type, 1);
        string note1 = GetTrans(trans, "txt_info").GetComponent<UILabel>().text;
        HandleErrTipsWindow.m_contentStr = note1 + "\n" + _moneyItem.m_mapInformation;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
    }

    /// <summary>
    /// tip_root_girl is active exactly when InitWindowPara judged the activity closed for today, so
    /// closed cards show a reminder and open ones go to the request checks.
    /// </summary>
    private void dealClick(Transform trans,ActivityType type)
    {
        if (GetTrans(trans, "tip_root_girl").gameObject.activeSelf)
            setRemindWindow(trans, (int)type);
        else
            sendActivityDataReq(type);
    }
}
