/*
 * Shows a compact chat panel on the main city screen, with recent chat lines, a stack of activity
 * countdowns and shortcuts to the full chat, mail and mount. CreateWindow caches transforms and
 * registers event handlers. InitWindow with a state picks a layout through SetWindowDetail, which
 * also stores the live instance and its camera depth in the static fields read by Chat_Open and
 * SetDeth. Chat events pass through ProcessNewMsg, which appends only messages not yet flagged
 * hasShown_MainCity, and UpdatePerSecond refreshes each countdown and then restacks the visible
 * ones.
 */
using System;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;


public class ShowChatMainCityWindow : SmallChatWindowRoot
{
    //显示聊天内容的文本框
    private Transform txt_test_content;

    private Transform red_point;
    private Transform m_rootTrans;
    private Transform m_alphaTrans;
    private Transform m_guotanTrans;
    private Transform m_peachPartyTime;
    private Transform m_countryWar_time;
    private Transform m_worldbossTime;
    private Transform m_guildCollectTime;
    private Transform m_timesContent;//定时活动容器

    /// <summary>
    /// One buttonLeft anchor per layout state; the camera setters also derive the chat viewport
    /// from the chosen anchor.
    /// </summary>
    private Vector3 m_position_right = new Vector3(383f, -171.7f, 0);
    private Vector3 m_position_bottom = new Vector3(0f, -308f, 0f);
    private Vector3 m_position_bottom_right = new Vector3(383f, -313f, 0f);
    private Vector3 m_bg_position = Vector3.zero;
    private BoxCollider m_dragCameraBoxColider;
    private float m_coef = 0;
    /// <summary>
    /// A value of 0 means no peach party countdown; UpdatePerSecond compares it against
    /// Time.realtimeSinceStartup in whole seconds.
    /// </summary>
    private long m_peachPartyEndTime = 0;
    private float screen_width;
    private float screen_height;
    static public int Chat_CamDepth = 0;
    /// <summary>
    /// True only after SetWindowDetail has stored an instance and its GameObject is active both
    /// itself and in the hierarchy; the event handlers check it so a hidden panel ignores updates.
    /// </summary>
    static public bool Chat_Open
    {
        get
        {
            return (_window != null
                && _window.gameObject.activeSelf && _window.gameObject.activeInHierarchy);
        }
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, 8);
        base.InitWindow(open, state);
        if (true == open)
        {
            SetWindowDetail(state);
        }
    }

    /// <summary>
    /// States used here are 0 (main layout), 1 (world boss layout) and 3 (fight layout). Chat_State
    /// is stored before the layout is built, and the camera depth is read afterwards.
    /// </summary>
    private void SetWindowDetail(int winState)
    {
        Chat_State = winState;
        InitWindowDetail(winState);
        _window = this;
        Chat_CamDepth = this.m_cameraStruct.m_depth;
    }
    public static int Chat_State = 0;
    static ShowChatMainCityWindow _window;
    /// <summary>
    /// Only acts while the stored window component is enabled. The draggable chat camera is put one
    /// above the panel camera, so depth 20 puts it at 21 and it renders after the panel.
    /// </summary>
    public static void SetDeth(int depth)
    {
        if (_window.enabled)
        {
            Chat_CamDepth = depth;
            _window.m_cameraStruct.m_camera.depth = depth;
            _window.m_cameraStruct.m_depth = depth;
            _window.m_cameraStruct.m_camera.enabled = false;
            _window.m_cameraStruct.m_camera.enabled = true;
            _window.m_cameraStruct.m_uicamera.enabled = false;
            _window.m_cameraStruct.m_uicamera.enabled = true;
            if (_window.m_dragCameraBoxColider != null && _window.m_dragCameraBoxColider.GetComponent<Camera>() != null)
            {
                _window.m_dragCameraBoxColider.GetComponent<Camera>().depth = depth + 1;
                _window.m_dragCameraBoxColider.GetComponent<UICamera>().enabled = false;
                _window.m_dragCameraBoxColider.GetComponent<UICamera>().enabled = true;
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Cached screen size is the basis of the viewport fractions computed by the camera
        // setters.
        screen_width = TortaDorWindowMgr.Instance.GetScreenWidth();
        screen_height = TortaDorWindowMgr.Instance.GetScreenHeight();
        m_rootTrans = GetTrans("scroll_view_root");
        txt_test_content = GetTrans("txt_test_content");
        red_point = GetTrans(GetTrans("btn_more"), "redpoint");
        // The pending private-message flag is shown once and then consumed, so reopening the panel
        // does not show it again.
        SetActive(red_point, CChatSys.Instance.saveNetDataHasPrivate_Main);
        CChatSys.Instance.saveNetDataHasPrivate_Main = false;

        m_alphaTrans = GetTrans("bg");  //背景窗口
        m_guotanTrans = GetTrans("guotan_time");
        m_peachPartyTime = GetTrans("peach_time");
        m_countryWar_time = GetTrans("countryWar_time");
        m_worldbossTime = GetTrans("worldboss_time");
        m_guildCollectTime = GetTrans("guildCollect_time");
        // Every countdown starts hidden; UpdatePerSecond turns each on only while its activity has
        // time left.
        SetActive(m_guotanTrans, false);
        SetActive(m_peachPartyTime, false);
        SetActive(m_countryWar_time, false);
        SetActive(m_worldbossTime, false);
        SetActive(m_guildCollectTime, false);

        m_timesContent = GetTrans("timesContent");

        // The background offset feeds the camera rect formulas and is read again in
        // InitWindowDetail.
        m_bg_position = m_alphaTrans.localPosition;

        // New messages are appended through ProcessNewMsg. The background alpha is refreshed
        // unless the message has no private target (m_sendToRole null) and its sender is
        // blacklisted.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshChatMainCityMsg, (eventId, p1, p2) =>
        {
            if (Chat_Open == true)
            {
                CChatSys.ChatMessageItem item = (CChatSys.ChatMessageItem)p1;
                ProcessNewMsg(item.m_chatType);

                if (item.m_sendToRole == null && FriendSys.instance.InBlackList(item.m_roleId))
                {
                    //self in blackList, do nothing
                }
                else
                {
                    SetBGAlpha(m_alphaTrans);
                }
            }
        });
        EventSys.Instance.AddHander(EEventType.ChangeMainWindowType, OnChangeMainWindowType);
        EventSys.Instance.AddHander(EEventType.GuildPeachPartyAction, OnGuildPeachPartyAction);
        EventSys.Instance.AddHander(EEventType.UI_Msg_EmailNewMsg, OnCheckNewMail);
        // A level up re-runs the full visibility check for the mount button, while a mount status
        // change only swaps its up and down icons.
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, delegate (EEventType eventId, object p1, object p2)
        {
            SetMountBtn(true);
        });
        EventSys.Instance.AddHander(EEventType.MountStatusWindowRefresh, delegate(EEventType eventId, object p1, object p2)
        {
            SetMountBtn();
        });
        m_coef = m_rootTrans.position.x * TortaDorWindowMgr.Instance.GetScreenHeight() / TortaDorWindowMgr.Instance.GetScreenWidth();
        mIsAdapt = false;
    }

    /// <summary>
    /// Fight switches to layout 3 and hides the mount button, and Leisure switches to layout 0 and
    /// reapplies the level gate. The state check avoids rebuilding a layout that is already in
    /// place.
    /// </summary>
    private void OnChangeMainWindowType(EEventType eventId, object p1, object p2)
    {
        if (Chat_Open == true)
        {
            MainWindowState state = (MainWindowState)p1;
            switch (state)
            {
                case MainWindowState.Fight:
                    if (Chat_State != 3)
                    {
                        SetWindowDetail(3);
                        ShowOrHideMountBtn(true);
                    }
                    break;
                case MainWindowState.Leisure:
                    if (Chat_State != 0)
                    {
                        SetWindowDetail(0);
                        ShowOrHideMountBtn(false);
                    }
                    break;
            }
        }
    }

    private void OnGuildPeachPartyAction(EEventType eventId, object p1, object p2)
    {
        if (null == GuildSys.Instance || GuildSys.Instance.m_data == null)
        {
            return;
        }

        // True copies the guild's end time so the countdown starts; false clears it and hides the
        // countdown on the next tick.
        if ((bool)p1)
        {
            m_peachPartyEndTime = (long)GuildSys.Instance.m_data.m_peachPartyEndTime;
        }
        else
        {                
            m_peachPartyEndTime = 0L;
        }
    }

    /// <summary>
    /// The default arguments let InitWindowDetail call it directly without an event.
    /// </summary>
    private void OnCheckNewMail(EEventType eventId = EEventType.EventTypeNull, System.Object p1 = null, System.Object p2 = null)
    {
        if (m_open && CEmailSys.Instance != null)
        {
            bool hasNew = CEmailSys.Instance.checkRedPoint();
            Transform emailAlert = GetTrans("btn_emailwarn");
            SetActive(emailAlert, hasNew);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (false == CheckBtnCanClick(gb))
        {
            return;
        }
        else
        {
            if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window, ""))//正在垂钓的时候不响应点击
            {
                return;
            }
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string button_name = gb.name;
        // Tapping the chat background works like the more button: it clears the private-message
        // dot and opens the full chat window.
        if( button_name == "btn_more"||button_name == "bg" )
        {
            SetActive(red_point, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true);
            return;
        }
        if( button_name == "btn_emailwarn" )
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_ui_window, true);
            return;
        }
        
        if (button_name == "mount_btn")
        {
            HandleMountBtnClick();
            return;
        }
    }
    /// <summary>
    /// Inits the window detail.
    /// </summary>
    private void InitWindowDetail(int state)
    {
        // Scaling adaptation runs once per created window, since CreateWindow resets mIsAdapt.
        if (mIsAdapt == false)
        {
            SetAdapt();
        }
        SetMountBtn(true);

        InitSmallChatWindowScrollView(m_rootTrans);

        m_bg_position = m_alphaTrans.localPosition;

        // SetDeth relies on this field to find the draggable camera and adjust its depth.
        m_dragCameraBoxColider = GetTrans("DraggableCamera").GetComponent<BoxCollider>();

        // Any state other than 0, 1 or 3 leaves the camera rect and button position as they were.
        switch (state)
        {
            case 0:
                SetMainChatCamera();
                break;

            case 1:
                SetWorldBossCamera();
                break;

            case 3:
                SetMainSecondCamera();
                break;

            default:
                break;
        }
        showChatMessage(m_alphaTrans, m_rootTrans, txt_test_content);
        // Passing true reloads the peach party end time from guild data each time the panel opens.
        OnGuildPeachPartyAction(EEventType.EventTypeNull, true, null);

        CheckCommander();

        OnCheckNewMail();
    }
    private void CheckCommander()
    {
        SetActive(GetTrans("btn_commander"), false);
        SetActive(GetTrans("btn_more"), true);
    }

    /// <summary>
    /// Turns centre-origin UI coordinates into viewport fractions. With 1280x720 and a zero
    /// background offset, x = (383 + 640 - 155) / 1280 = 0.678 and y = (360 - 171.7 - 53) / 720 ≈
    /// 0.188.
    /// </summary>
    private void SetMainChatCamera()
    {
        Rect cameraRect = GetTrans("DraggableCamera").camera.rect;
        GetTrans("buttonLeft").localPosition = m_position_right;
        cameraRect.x = (Mathf.Abs(m_position_right.x) + screen_width * 0.5f - 155 + m_bg_position.x) / screen_width;
        cameraRect.y = (screen_height * 0.5f - Mathf.Abs(m_position_right.y) - 53 + m_bg_position.y) / screen_height;
        GetTrans("DraggableCamera").camera.rect = cameraRect;
    }

    /// <summary>
    /// Same formula as SetMainChatCamera but anchored on m_position_bottom; x becomes (0 + 640 -
    /// 155) / 1280 ≈ 0.379 on a 1280-wide screen.
    /// </summary>
    private void SetMainSecondCamera()
    {
        Rect cameraRect = GetTrans("DraggableCamera").camera.rect;
        GetTrans("buttonLeft").localPosition = m_position_bottom;
        cameraRect.x = (Mathf.Abs(m_position_bottom.x) + screen_width * 0.5f - 155 + m_bg_position.x) / screen_width;
        cameraRect.y = (screen_height * 0.5f - Mathf.Abs(m_position_bottom.y) - 53 + m_bg_position.y) / screen_height;
        GetTrans("DraggableCamera").camera.rect = cameraRect;
    }

    /// <summary>
    /// Same formula using the bottom-right anchor; only y differs from the main layout, because 313
    /// replaces 171.7.
    /// </summary>
    private void SetWorldBossCamera()
    {
        Rect cameraRect = GetTrans("DraggableCamera").camera.rect;
        GetTrans("buttonLeft").localPosition = m_position_bottom_right;
        cameraRect.x = (Mathf.Abs(m_position_bottom_right.x) + screen_width * 0.5f - 155 + m_bg_position.x) / screen_width;
        cameraRect.y = (screen_height * 0.5f - Mathf.Abs(m_position_bottom_right.y) - 53 + m_bg_position.y) / screen_height;
        GetTrans("DraggableCamera").camera.rect = cameraRect;
    }

    public void showChatMessage(Transform alphaTrans, Transform rootTrans, Transform txt_test)
    {
        m_showChatDataList = CChatSys.Instance.getShowChatMainCityMsg();
        // A full background means there is history to show; an empty list leaves it at half
        // opacity.
        alphaTrans.GetComponent<UIWidget>().alpha = m_showChatDataList.Count > 0 ? 1.0f : 0.5f;

        //滚动条从左下角开始
        m_scrollView.getItemStartPos()[0] = m_startPos;
        if (m_scrollView != null)
        {
            m_scrollView.setUICameraEnable(true);
        }

        // Every entry is flagged as shown, including blacklisted ones, so ProcessNewMsg will not
        // add them later.
        for (int i = 0; i < m_showChatDataList.Count; i++)
        {
            if (m_showChatDataList[i] != null && false == FriendSys.instance.InBlackList(m_showChatDataList[i].m_roleId))
            {
                addMsgItem(i, m_showChatDataList[i], rootTrans, txt_test);
            }
            m_showChatDataList[i].hasShown_MainCity = true;
        }
    }

    bool mIsAdapt = false;
    void SetAdapt()    //适配
    {
        SelfAdaptScale(GetTrans("scroll_view_root"), AdaptType.none, AdaptType.none, AdaptType.rigid, AdaptType.rigid);
        SelfAdaptScale(GetTrans("bg"), AdaptType.none, AdaptType.none, AdaptType.rigid, AdaptType.rigid);
        mIsAdapt = true;
    }

    /// <summary>
    /// The type argument belongs to the message that raised the event, not to each unshown entry.
    /// The red dot is raised only when that message is private and the full chat window is closed.
    /// </summary>
    private void ProcessNewMsg(ChatMessageType type)
    {
        m_showChatDataList = CChatSys.Instance.getShowChatMainCityMsg();
        for (int i = 0; i < m_showChatDataList.Count; i++)
        {
            if (m_showChatDataList[i].hasShown_MainCity == false)
            {
                // Blacklisted senders are flagged as shown without adding a line, so they are
                // skipped on later passes too.
                if (FriendSys.instance.InBlackList(m_showChatDataList[i].m_roleId))
                {
                    //self in blackList, do nothing
                    m_showChatDataList[i].hasShown_MainCity = true;
                }
                else
                {
                    addMsgItem(i, m_showChatDataList[i], m_rootTrans, txt_test_content);
                    m_showChatDataList[i].hasShown_MainCity = true;
                    if (type == ChatMessageType.Private)
                    {
                        //如果是私聊消息
                        if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_ui_window))
                        {
                            //如果聊天窗口没有开启
                            SetActive(red_point, true);
                        }
                    }
                }


            }

        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        // Each countdown updates its active state first, so UpdateTimePos stacks the final set of
        // visible timers.
        UpdateGuotanTime();
        UpdatePeachPartyTime();
        UpdateCountryWarTime();
        UpdateWorldBossTime();
        UpdateGuildCollectTime();

        UpdateTimePos();
    }

    private void UpdateGuotanTime()
    {
        DateTime dt = TimerSys.Instance.GetCurrentDate();
        // Seconds since midnight. With a window from 72000 to 73800 and the time at 73000, the
        // label shows 800 seconds; exactly at either bound nothing is shown.
        float CurseSeconds = (float)((float)dt.Hour * 3600 + (float)dt.Minute * 60 + dt.Second);
        int time = 0;
        if (ConstantsData.GetValue(501202) < CurseSeconds && CurseSeconds < ConstantsData.GetValue(501203))
        {
            time = (int)(ConstantsData.GetValue(501203) - CurseSeconds);
        }
        else if (ConstantsData.GetValue(501204) < CurseSeconds && CurseSeconds < ConstantsData.GetValue(501205))
        {
            time = (int)(ConstantsData.GetValue(501205) - CurseSeconds);
        }               

        if (time > 0)
        {
            SetActive(m_guotanTrans, true);
            SetLabel(GetTrans(m_guotanTrans, "num"), TortaDorTools.GetTimeStrHourMinSec(time));                       
        }
        else
        {
            SetActive(m_guotanTrans, false);
        }
    }

    private void UpdatePeachPartyTime()
    {
        if (null == m_peachPartyTime)
        {
            return;
        }
        if (null != GuildSys.Instance && GuildSys.Instance.IsOpenPeachPartyFunction() && m_peachPartyEndTime > 0L)
        {
            // When the countdown runs out, the end time is cleared and GuildPeachPartyGetInfo is
            // raised once. The zero value then stops further checks until OnGuildPeachPartyAction
            // sets a new end time.
            long time = m_peachPartyEndTime - (long)Time.realtimeSinceStartup;
            if (time > 0)
            {
                SetActive(m_peachPartyTime, true);
                SetLabel(GetTrans(m_peachPartyTime, "num"), TortaDorTools.GetTimeStrMinSec(time));   
            }
            else
            {
                m_peachPartyEndTime = 0L;
                SetActive(m_peachPartyTime, false);

                EventSys.Instance.AddEventNow(EEventType.GuildPeachPartyGetInfo, null);
            }
        }
        else
        {
            SetActive(m_peachPartyTime, false);
        }
    }

    private void UpdateCountryWarTime()
    {
        if (null == m_countryWar_time)
        {
            return;
        }
        // Shown only while a country war runs and the player's level reaches the constant
        // threshold.
        if (CountryWarSys.Instance.CountryWarStart && CAccMgr.Instance.Level >= ConstantsData.GetValue(501301))
        {
            int time = CountryWarSys.Instance.GetServerWarTime() - TimerSys.Instance.GetCurrentDateTime();
            if (time > 0)
            {
                SetActive(m_countryWar_time, true);
                SetLabel(GetTrans(m_countryWar_time, "num"), TortaDorTools.GetTimeStrMinSec(time));
            }
            else
            {
                SetActive(m_countryWar_time, false);
            }
        }
        else
        {
            SetActive(m_countryWar_time, false);
        }
    }

    private void UpdateWorldBossTime()
    {
        // When world boss is not yet open, this returns without touching the timer, so it keeps
        // the hidden state set in CreateWindow.
        if (null == m_worldbossTime
           || null == OpenFunctionAdvanceSys.Instance
           || !OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.WorldBoss))
        {
            return;
        }

        if (null == WorldBossSys.Instance)
        {
            SetActive(m_worldbossTime, false);
            return;
        }

        int time = WorldBossSys.Instance.GetACEndLeft();
        if (WorldBossSys.Instance.IsWorldBossBegin() && time > 0)
        {
            SetActive(m_worldbossTime, true);
            SetLabel(GetTrans(m_worldbossTime, "num"), TortaDorTools.GetTimeStrMinSec(time));
        }
        else
        {
            SetActive(m_worldbossTime, false);
        }
    }

    private void UpdateGuildCollectTime()
    {
        if (null == m_guildCollectTime || null == GuildSys.Instance)
        {
            return;
        }

        // Shown only while the player may join and the collection is open; the label is the
        // remaining time reported by GuildSys.
        if (GuildSys.Instance.CanJoinGuildCollect() && GuildSys.Instance.IsGuildCollectOpen())
        {
            SetActive(m_guildCollectTime, true);
            SetLabel(GetTrans(m_guildCollectTime, "num"), TortaDorTools.GetTimeStrMinSec(GuildSys.Instance.GetGuildCollectLeftTime()));
        }
        else
        {
            SetActive(m_guildCollectTime, false);
        }
    }

    /// <summary>
    /// 更新界面定时活动最低显示位置
    /// </summary>
    private void UpdateTimePos()
    {
        if (null == m_timesContent)
        {
            return;
        }

        // Visible timers are stacked upward 25 units apart from y = -8, skipping inactive ones: if
        // children 0 and 2 are active, they land at -8 and 17.
        int order = 0;
        Transform trans;
        for (int i = 0; i < m_timesContent.childCount; i++)
        {
            trans = m_timesContent.GetChild(i);
            if (trans.gameObject.activeSelf)
            {
                trans.transform.localPosition = new Vector3(-10f, -8f + 25f * order, 0);
                order += 1;
            }
        }
    }

    protected override  void OnFucus()
    {
        base.OnFucus();
    }
    

    protected void SetMountBtn(bool isInit = false)
    {
        Transform mountBtn = GetTrans("mount_btn");

        // Visibility is recomputed only on init calls; every call refreshes the icons, with
        // ico_down while mounted and ico_up otherwise.
        if (isInit)
        {
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                DradeRaZhuangWindow jxzWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window) as DradeRaZhuangWindow;
                if (null != jxzWindow)
                {
                    // On a country border, the button is hidden while the DradeRaZhuang window is
                    // in its fight state. If that window does not exist, visibility is left
                    // unchanged.
                    if (jxzWindow.m_windowState == MainWindowState.Combat)
                    {
                        SetActive(mountBtn, false);
                    }
                    else
                    {
                        SetActive(mountBtn, CAccMgr.Instance.Level >= (OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(EnumCondition.Mount)));
                    }
                }
            }
            else
            {
                SetActive(mountBtn, CAccMgr.Instance.Level >= (OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(EnumCondition.Mount)));
            }
        }

        SetActive(GetTrans(mountBtn, "ico_down"), MountSys.Instance.m_selfOnMount);
        SetActive(GetTrans(mountBtn, "ico_up"), !MountSys.Instance.m_selfOnMount);
    }

    /// <summary>
    /// 立刻执行一遍坐骑逻辑，主要用于按钮在某些特殊场景下需要第一时间刷新
    /// </summary>
    protected void ShowOrHideMountBtn(bool isHide = false)
    {
        Transform mountBtn = GetTrans("mount_btn");
        // Shown only when not hiding and the level meets the mount requirement; with a required
        // level of 30, a level 29 player sees no button.
        SetActive(mountBtn, !isHide && !(CAccMgr.Instance.Level < (OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(EnumCondition.Mount))));
    }

    private void HandleMountBtnClick()
    {
        MountSys.Instance.HandleMountBtnClick();
    }
}
