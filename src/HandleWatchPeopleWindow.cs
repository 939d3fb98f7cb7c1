/*
 * Shows a popup of actions for a selected player: view info, send flowers, private chat, add
 * friend, blacklist, team actions, country job actions and silencing in country chat. Opening
 * reads a CWatchPeopleData from UITempDataPool, places the popup according to its m_type, and sets
 * which buttons are shown or grayed from levels, team state and chat state. Clicks are dispatched
 * by the clicked GameObject's name, and most branches close the popup through InitWindow(false,
 * 0). Closing resets the layout through InitWatchState, which applies InitWindowState when one is
 * set and otherwise restores the default set of panels. Server requests go through
 * WindowRoot.SendNetRequest, and their callbacks update other game systems or open follow-up
 * windows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleWatchPeopleWindow : WindowRoot
{
    /// <summary>
    /// Data for the current open, read from UITempDataPool in InitWindowDetail; it stays null until
    /// the first open and keeps the last value after closing.
    /// </summary>
    CWatchPeopleData m_data = null;
    /// <summary>
    /// x_value and y_value are the thresholds that decide which side of the touch point the popup
    /// is placed on in the m_type 0 layout; no shown code changes them from 0.
    /// </summary>
    float x_value = 0f;
    float y_value = 0f;
    /// <summary>
    /// Optional hook that InitWatchState runs on the popup's transform in place of the default
    /// panel layout; closing the window sets it back to null.
    /// </summary>
    public Action<Transform> InitWindowState = null;

    /// <summary>
    /// m_rid and m_targetRid are stored by InitWatchState; m_targetRid is used for the commander
    /// and recall actions, and m_rid is used by InitCustomTip.
    /// </summary>
    long m_rid;
    long m_targetRid;

    /// <summary>
    /// Starts as true so no click counts until DelayActiveBtn has run its 0.1 second delay.
    /// </summary>
    bool m_disableClick = true;

    /// <summary>
    /// Opening starts the click delay and then fills the popup; closing clears InitWindowState so
    /// that InitWatchState applies the default layout, with the stored ids passed back in
    /// unchanged.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window handles the open or close, and
        // m_cameraStruct.m_camera is later read by the m_type 2 placement.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open == true)
        {
            // The coroutine is started by its string name, so renaming DelayActiveBtn without
            // changing this string means the coroutine never runs and clicks stay blocked.
            StartCoroutine("DelayActiveBtn");
            InitWindowDetail();
        }
        else
        {
            base.InitWindow(open, state);
            InitWindowState = null;
            InitWatchState(m_rid, m_targetRid);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    /// <summary>
    /// Blocks clicks for 0.1 seconds after each open, so a touch that opened the popup does not
    /// also press one of its buttons.
    /// </summary>
    IEnumerator DelayActiveBtn()
    {
        m_disableClick = true;
        yield return new WaitForSeconds(0.1f);
        m_disableClick = false;
    }

    /// <summary>
    /// Routes a click by the clicked object's name; names that match no case do nothing after the
    /// base handler runs, and btn_pvp and btn_forbidSpeak leave the popup open.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if(m_disableClick) return;
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        string clickName = gb.name;
        int tempRoleType = 0;
        switch (clickName)
        {
            case "btn_watch":
                {
                    showRoleInfo();
                    InitWindow(false, 0);
                    break;
                }
            case "btn_send_flower":
                {
                    // Both the local player and the target must meet the SendFlower level. Sending
                    // to yourself shows tip 67002, and the role id is compared with RID cast to
                    // int.
                    if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) && m_data.m_selectRoleInfo.m_roleLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                    {   
                        if(m_data.m_selectRoleInfo.m_roleId == (int)GameRoot.GetGameSystem<CAccMgr>().RID)
                        {
                            ShowTips(67002);
                        }
                        else{
                            sendSaveSenfFlowerWindowInfoReq();                             
                        }
                    }
                    else if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) && m_data.m_selectRoleInfo.m_roleLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                    {
                        OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(400040);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    }
                    else{
                        // The local player is below the level: the required level is built into
                        // the error text between text ids 400041 and 400042.
                        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(400041)+level.ToString()+TextData.GetText(400042);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    }
                    // The flower request is asynchronous, so the popup closes at once and
                    // sucCallBack opens the flower window later.
                    InitWindow(false, 0);                    
                    break;
                }
            case "btn_private_chat":
                {
                    if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem))
                    {
                        if(m_data.m_selectRoleInfo.m_roleId == CAccMgr.Instance.RID)
                        {
                            ShowTips(5167);
                        }else
                        {
                            // The role is added to the private chat list before its index is
                            // looked up, and the static selection fields on ChatMainWindow are set
                            // before the chat window is opened.
                            CChatSys.Instance.AddPrivateChatRole(m_data.m_selectRoleInfo);
                            ChatMainWindow.m_select_privateBtn_index = CChatSys.Instance.GetRoleIndexInList(m_data.m_selectRoleInfo.m_roleId);
                            ChatMainWindow.m_select_privateChat_roleID = m_data.m_selectRoleInfo.m_roleId;
                            CChatSys.Instance.setCurSelectRoleInfoFromOther(m_data.m_selectRoleInfo);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 1);
                        }
                        
                    }
                    else
                    {
                        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(400043)+level.ToString()+TextData.GetText(400042);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    }
                    InitWindow(false, 0);
                    break;
                }
            case "btn_add_friend":
                {
                    // Adding a friend is gated on the FriendSystem level, and adding yourself
                    // shows tip 66105.
                    if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
                    {
                        if(m_data.m_selectRoleInfo.m_roleId == CAccMgr.Instance.RID)
                        {
                            ShowTips(66105);
                        }else
                        {
                            HandFriendAddWindow.AddFriends(m_data.m_selectRoleInfo.m_roleId);
                        }
                        
                    }
                    else
                    {
                        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem);
                        // The required level is passed to text 3729 as its only argument.
                        ShowTips(TextData.GetText(3729, new string[] { "" + level }));
                    }
                    InitWindow(false, 0);
                    break;
                }
            case "btn_blacklist":
                {
                    // Blacklisting is gated on the ChatSystem level, not on the FriendSystem
                    // level.
                    int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
                    if (CAccMgr.Instance.Level >= level)
                    {
                        // Blocked only when the blacklist count is strictly above GetMaxFriendNum,
                        // so a count equal to the maximum still passes this check.
                        if (FriendSys.instance.GetBlackListCount() > FriendSys.instance.GetMaxFriendNum())
                        {
                            ShowTips(66111);
                        }
                        else
                        {
                            if (FriendSys.instance.InBlackList(m_data.m_selectRoleInfo.m_roleId))
                            {
                                ShowTips(5168);
                            }
                            else if (m_data.m_selectRoleInfo.m_roleId == (int)CAccMgr.Instance.RID)
                            {
                                ShowTips(5169);
                            }
                            else
                            {
                                // A friend must be removed before being blacklisted, so that case
                                // chains two requests through DelFriendAndAddBlack; anyone else is
                                // blacklisted directly.
                                if (FriendSys.instance.IsInFriendList(m_data.m_selectRoleInfo.m_roleId))
                                {
                                    DelFriendAndAddBlack(m_data.m_selectRoleInfo.m_roleId);
                                }
                                else
                                {
                                    AddBlackList(m_data.m_selectRoleInfo.m_roleId);
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(400043) + level.ToString() + TextData.GetText(400042);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    }
                    InitWindow(false, 0);
                    break;
                }
            case "windowBG":
                {
                    InitWindow(false, 0);
                    break;
                }
            case "btn_pvp":
                {
                    OnPvpClicked();
                    break;
                }
            case "btn_appoint":
                {
                    // The appoint window is opened before its root is fetched; the explicit cast
                    // throws InvalidCastException if the root is of another type.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_appoint_ui_window, true);
                    ((HandleCountryAppointWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.country_appoint_ui_window)).InitClickJob(CCountrySys.Instance.NowClickJobId);
                    InitWindow(false, 0);
                    break;
                }
            case "btn_recall":
                {
                    OnRecallJob();
                    InitWindow(false, 0);
                    break;
                }
            case "btn_forbidSpeak":
                {
                    ClickForbidBtn();
                    break;
                }
            case "btn_appoint_Commander":
                {
                    // The commander type is looked up from m_targetRid, and that type is what
                    // ShowCommanderAppointWindow receives.
                    tempRoleType = CCountrySys.Instance.GetMyComanderTypeByRid(m_targetRid);
                    CCountrySys.Instance.ShowCommanderAppointWindow(tempRoleType);                    
                    InitWindow(false, 0);
                    break;
                }
            case "btn_recall_Commander":
                {
                    tempRoleType = CCountrySys.Instance.GetMyComanderTypeByRid(m_targetRid);
                    // The confirmation text nests text 2000141, formatted with the commander type,
                    // inside text 2000156.
                    HandleErrorWindow.m_contentStr = TextData.GetText(2000156, new string[] { TextData.GetText(2000141, new string[] { tempRoleType.ToString() })});
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
                    // The OK callback reads m_targetRid when OK is pressed, not when the button is
                    // clicked; the value 2 is passed to OnChangeCommander as it stands.
                    HandleErrorWindow.m_okCallBack = (p1, p2) =>
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window);
                        CCountrySys.Instance.OnChangeCommander(m_targetRid, 2);
                    };                    
                    InitWindow(false, 0);
                    break;
                }
            case "btn_team":
                {
                    // The team actions are skipped when no role is selected, but the popup still
                    // closes.
                    if(m_data.m_selectRoleInfo != null)
                    {
                        TeamSys.Instance.InviteTeam(m_data.m_selectRoleInfo.m_roleId);
                    }
                    InitWindow(false, 0);
                    break;
                }
            case "btn_team_kick":
                {
                    if(m_data.m_selectRoleInfo != null)
                    {
                        TeamSys.Instance.LeaveTeam(m_data.m_selectRoleInfo.m_roleId);
                    }
                    InitWindow(false, 0);
                    break;
                }
            case "btn_team_leader":
                {
                    if(m_data.m_selectRoleInfo != null)
                    {
                        TeamSys.Instance.TransferTeamLeader(m_data.m_selectRoleInfo.m_roleId);
                    }
                    InitWindow(false, 0);
                    break;
                }
        }
    }

    /// <summary>
    /// The custom tip window is opened with a callback that, once the window exists, sets
    /// InitCustomTip as its init hook before InitReacallJob runs with the target id.
    /// </summary>
    void OnRecallJob()
    {        
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.custom_tips_ui_window, RessType.RT_Window, true, 0, "", () =>
        {
            HandleCustomTips window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.custom_tips_ui_window) as HandleCustomTips;
            window.OnInitWindow = InitCustomTip;
            window.InitReacallJob(m_targetRid);
        });
    }

    /// <summary>
    /// Maps the selected role's watch type to the first argument of PVPSys.OpenPvpInfoWin. Types 0,
    /// 1 and 3 pass 0 with the role id, 2 passes 1, 4 passes 2, and 5 and 6 pass 8 with the role id
    /// and zone id. Any other type opens nothing.
    /// </summary>
    void showRoleInfo()
    {
        switch (m_data.m_selectRoleInfo.m_watchType)
        { 
            case 0:
            case 1:
            case 3:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, m_data.m_selectRoleInfo.m_roleId);
                break;
            case 2:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(1);
                break;
            case 4:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(2);
                break;
            case 5:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(8, m_data.m_selectRoleInfo.m_roleId,m_data.m_selectRoleInfo.m_zid);
                break;
            case 6:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(8, m_data.m_selectRoleInfo.m_roleId,m_data.m_selectRoleInfo.m_zid);
                break;
            case 7:
                {
                    // For watch type 7, m_selfOpenState 0 uses the same call as type 0, and any
                    // other value uses the same call as type 5.
                    if (m_selfOpenState == 0)
                    {
                        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, m_data.m_selectRoleInfo.m_roleId);
                    }
                    else 
                    {
                        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(8, m_data.m_selectRoleInfo.m_roleId,m_data.m_selectRoleInfo.m_zid);
                    }                    
                }
                break;
        }
    }

    /// <summary>
    /// Fills and places the popup on open. Missing data closes it at once; if the data holds no
    /// role, the name, level and team parts are skipped.
    /// </summary>
    void InitWindowDetail()
    {
        m_data = (CWatchPeopleData)UITempDataPool.GetData(EnumUITempData.ETD_WatchPeople);
        if (m_data == null)
        {
            // Closing here runs the close path of InitWindow, which resets the layout, before this
            // method returns.
            InitWindow(false, 0);
            return;
        }
        Transform windowRootTrans = GetTrans("window_root");
        // m_type 0 places the popup next to a touched transform. Its world position is copied
        // first, so the local position read below is that point in the popup's parent space.
        if (m_data.m_type == 0)
        {
            windowRootTrans.position = m_data.m_touchTrans.position;
            Vector2 root_size = windowRootTrans.GetComponent<UISprite>().localSize;
            
            Vector3 win_position = windowRootTrans.localPosition;
            if (m_data.m_dragCameraTrans != null)
            {
                // Takes away the drag camera's local x, and its parent's y plus its own local y,
                // so the position is measured against the scrolled view.
                win_position = new Vector3(win_position.x - m_data.m_dragCameraTrans.localPosition.x,
                                                    win_position.y - (m_data.m_dragCameraTrans.parent.localPosition.y + m_data.m_dragCameraTrans.localPosition.y),
                                                    0);
            }

            float diff_x = 0f;
            float diff_y = 0f;
            // The popup goes to the side of the point facing the threshold. For example, with a
            // 300x240 root and win_position (100, -50), x > 0 gives diff_x = -150 and y <= 0 gives
            // diff_y = +120, so the final local position is (-50, 70).
            if (win_position.x > x_value)
            {
                diff_x = -(root_size.x / 2.0f);
            }
            else
            {
                diff_x = (root_size.x / 2.0f);
            }

            if (win_position.y > y_value)
            {
                // Above the threshold the popup moves down by only a third of its height, while
                // below it moves up by half.
                diff_y = -(root_size.y / 3.0f);
            }
            else
            {
                diff_y = (root_size.y / 2.0f);
            }

            windowRootTrans.localPosition = new Vector3(win_position.x + diff_x, win_position.y + diff_y, 0);
        }
        else if (m_data.m_type == 1)
        {
            // m_type 1 treats m_3dPos as a world position and applies no screen clamping.
            windowRootTrans.position = m_data.m_3dPos;
        }
        else if (m_data.m_type == 2)
        {
            // m_type 2 treats m_3dPos as a screen point, converts it with this window's camera,
            // and then pulls the popup back inside the screen.
            windowRootTrans.position = m_cameraStruct.m_camera.ScreenToWorldPoint(m_data.m_3dPos);
            AdaptWindowRootPosition(windowRootTrans);
        }

        if (m_data.m_selectRoleInfo != null)
        {
            // Watch types 5 and 6 hide the level background; both also take the zone-aware path in
            // showRoleInfo.
            if (m_data.m_selectRoleInfo.m_watchType == 5 || m_data.m_selectRoleInfo.m_watchType == 6)
            {
                SetActive(GetTrans("bg_level"), false);
            }
            else
            {
                SetActive(GetTrans("bg_level"), true);
            }
            SetLabel(GetTrans("txt_name"), m_data.m_selectRoleInfo.m_roleName);
            SetLabel(GetTrans("txt_level"), "Lv." + m_data.m_selectRoleInfo.m_roleLevel);
            

            //组队状态

            int teamOpenLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Team);

            // The team panel is offered only when all of these hold: same country, a valid team
            // area, and both players at or above the Team open level.
            if (CCountrySys.Instance.m_countryInfo.m_country == m_data.m_selectRoleInfo.m_country && TeamSys.Instance.IsInValidTeamArea() && CAccMgr.Instance.Level >= teamOpenLevel && m_data.m_selectRoleInfo.m_roleLevel >= teamOpenLevel)
            {
                if (TeamSys.Instance.IsPlayerInTeam(m_data.m_selectRoleInfo.m_roleId))
                {
                    // If the target is already in a team and the local player is leader, the team
                    // panel is shown with leader_dis in place of btn_team; if the local player is
                    // not leader, the plain bg1 layout is used.
                    if(TeamSys.Instance.IsLeader(CAccMgr.Instance.RID))
                    {
                        SetActive(GetTrans("team"), true);
                        SetActive(GetTrans("bg1"), false);
                        SetActive(GetTrans("btn_team"), false);
                        SetActive(GetTrans("leader_dis"), true);
                    }
                    else
                    {
                        SetActive(GetTrans("team"), false);
                        SetActive(GetTrans("bg1"), true);
                    }
                    
                }
                else
                {
                    // A target not in a team gets the invite button.
                    SetActive(GetTrans("team"), true);
                    SetActive(GetTrans("bg1"), false);
                    SetActive(GetTrans("btn_team"), true);
                    SetActive(GetTrans("leader_dis"), false);
                }
            }
            else
            {
                SetActive(GetTrans("team"), false);
                SetActive(GetTrans("bg1"), true);
            }
        }


        // Graying runs before the blacklist and silence setup, so SetBlackAndForbidTrans can then
        // hide or show the blacklist button and set the silence button's gray state.
        SetSomeBtnIsGray();
        SetBlackAndForbidTrans();
        // The PVP online switch chooses between the two root layouts.
        if(FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_PVPOnline))
        {
            SetActive(GetTrans("window_root_witoutQiecuo"), false);
            SetActive(GetTrans("withQiecuo"), true);
        }else 
        {
            SetActive(GetTrans("window_root_witoutQiecuo"), true);
            SetActive(GetTrans("withQiecuo"), false);
        }
        // The country panel and btn_pvp are hidden at the end of every open that gets this far,
        // whatever the earlier steps set.
        SetActive(GetTrans("country"), false);
        SetActive(GetTrans("btn_pvp"), false);
    }

    /// <summary>
    /// Moves the popup so the bg1 widget stays inside the screen. Widths are in UI units, where the
    /// screen height is Constants.SCREEN_HEIGHT and the width is scaled by the aspect ratio.
    /// </summary>
    void AdaptWindowRootPosition(Transform trans)
    {
        int screen_width = (int)((Constants.SCREEN_HEIGHT / Screen.height) * Screen.width);

        Transform temp_trans = GetTrans(trans, "bg1");
        UIWidget temp_widget = temp_trans.GetComponent<UIWidget>();
        Vector3 CallPoint = new Vector3(trans.localPosition.x, trans.localPosition.y, trans.localPosition.z);

        // The shifts round down to whole units, so odd widget and screen sizes lose half a unit.
        int half_height = temp_widget.height >> 1;
        int half_width = temp_widget.width >> 1;
        int half_screen_height = (int)Constants.SCREEN_HEIGHT >> 1;
        int half_screen_width = screen_width >> 1;

        // The edges are bg1's local offset plus the popup position plus or minus half of bg1's
        // size.
        float HigherPoint_y = temp_trans.localPosition.y + CallPoint.y + half_height;
        float LowerPoint_y = temp_trans.localPosition.y + CallPoint.y - half_height;

        float HigherPoint_x = temp_trans.localPosition.x + CallPoint.x + half_width;
        float LowerPoint_x = temp_trans.localPosition.x + CallPoint.x - half_width;

        // Only one vertical edge is corrected. For example, with a half screen height of 360, bg1
        // at local y 0 with half height 100, and the popup at y 300, the top is at 400, so y drops
        // by 40 to 260; a popup taller than the screen gets only its top aligned.
        if (HigherPoint_y > half_screen_height)
        {
            // 弹窗顶部出屏
            CallPoint.y -= (HigherPoint_y - half_screen_height);
        }
        else if (LowerPoint_y < -half_screen_height)
        {
            // 弹窗底部出屏
            CallPoint.y -= (LowerPoint_y + half_screen_height);
        }

        // The horizontal edges are corrected the same way, again with only one edge adjusted per
        // call.
        if (HigherPoint_x > half_screen_width)
        {
            // 弹窗右侧出屏
            CallPoint.x -= (HigherPoint_x - half_screen_width);
        }
        else if (LowerPoint_x < -half_screen_width)
        {
            // 弹窗左侧出屏
            CallPoint.x -= (LowerPoint_x + half_screen_width);
        }
        trans.localPosition = CallPoint;
    }

    /// <summary>
    /// Applies InitWindowState when one is set, and otherwise the default panels, then stores both
    /// role ids for the commander, recall and tip actions.
    /// </summary>
    public void InitWatchState(long rid, long targetRid)
    {
        if (!NullUtil.IsNull(InitWindowState))
        {
            InitWindowState(transform);
        }
        else
        {
            SetActive(GetTrans("country"), false);
            SetActive(GetTrans("line4"), true);
            SetActive(GetTrans("btn_pvp"), false);
            SetActive(GetTrans("bg1"), true);
        }
        m_rid = rid;
        m_targetRid = targetRid;
    }

    /// <summary>
    /// Init hook for the recall tip window: it sets the title and a description built from the job
    /// names of m_rid and the rid passed in.
    /// </summary>
    void InitCustomTip(Transform target, long rid)
    {
        Transform title = GetTrans(target, "title");
        Transform btns = GetTrans(target, "label");

        SetLabel(GetTrans(title, "label"), TextData.GetText(EnumText.CountryRecallTitle));
        SetLabel(GetTrans(target, "desc_label"), TextData.GetText(EnumText.CountryRecallDisc, CCountrySys.Instance.GetJobName(m_rid), CCountrySys.Instance.GetJobName(rid)));
    }

    /// <summary>
    /// Sends a request for the target's flower data; the reply is handled by sucCallBack or
    /// failCallBack.
    /// </summary>
    void sendSaveSenfFlowerWindowInfoReq()
    {
        if(m_data == null)
            return;
        tortador.CSPackageBody req = new tortador.CSPackageBody();
        tortador.CSSendflowersOppreceiveReq reqBody = new tortador.CSSendflowersOppreceiveReq();
        reqBody.rid = m_data.m_selectRoleInfo.m_roleId;
        req.sendflowersOppreceiveReq = reqBody;   

        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE, req, sucCallBack, failCallBack, true, false, true);
    }

    /// <summary>
    /// Copies avatar, charm, name, level and the info list from the reply into CSendFlowersSys
    /// before opening the flower window.
    /// </summary>
    void sucCallBack(tortador.SCPackage msg)
    {
         GameRoot.GetGameSystem<CSendFlowersSys>().setRetAvatarId(msg.body.sendflowersOppreceiveRsp.avatar);
         GameRoot.GetGameSystem<CSendFlowersSys>().setCharmValue(msg.body.sendflowersOppreceiveRsp.curcharm_value);
         GameRoot.GetGameSystem<CSendFlowersSys>().setSendName(msg.body.sendflowersOppreceiveRsp.name);
         GameRoot.GetGameSystem<CSendFlowersSys>().setSenderLevel(msg.body.sendflowersOppreceiveRsp.level);
         GameRoot.GetGameSystem<CSendFlowersSys>().setShowDataList(msg.body.sendflowersOppreceiveRsp.info);
         TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, true, 1, "");
    }

    void failCallBack()
    {
        GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
    }

    // 灰色按钮设置
    void SetSomeBtnIsGray()
    {
        SetGray(GetTrans("btn_watch"), false, true);

        int nowLevel = CAccMgr.Instance.Level;

        if (nowLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem) || m_selfOpenState == 1)
        {
            SetGray(GetTrans("btn_add_friend"), true, true);
            SetGray(GetTrans("btn_blacklist"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_add_friend"), false, true);
            SetGray(GetTrans("btn_blacklist"), false, true);
        }

        if (nowLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) || m_selfOpenState == 1)
        {
            SetGray(GetTrans("btn_send_flower"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_send_flower"), false, true);
        }

        if (nowLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem) || m_selfOpenState == 1)
        {
            SetGray(GetTrans("btn_private_chat"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_private_chat"), false, true);
        }

        SetGray(GetTrans("btn_pvp"), true, false);

        // This runs last and resets the blacklist button's gray state from m_selfOpenState alone,
        // so the earlier FriendSystem level check does not decide its final state.
        if (m_selfOpenState == 1)
        {
            SetGray(GetTrans("btn_blacklist"), true, true);
        }else{
            SetGray(GetTrans("btn_blacklist"), false, true);
        }
    }

    //设置禁言和黑名单按钮状态
    void SetBlackAndForbidTrans()
    {
        if (m_data.m_selectRoleInfo.m_watchType == 0)
        {
            if (CChatSys.Instance.GetCurChatType() == ChatMessageType.Country)
            {
                //国军聊天
                SetActive(GetTrans("btn_blacklist"), false);
                SetActive(GetTrans("btn_forbidSpeak"), true);
                SetGray(GetTrans("btn_forbidSpeak"), !CheckForbidBtnCanClick(), false);

            }
            else
            {
                SetActive(GetTrans("btn_blacklist"), true);
                SetActive(GetTrans("btn_forbidSpeak"), false);
            }
        }
        else
        {
            SetActive(GetTrans("btn_blacklist"), true);
            SetActive(GetTrans("btn_forbidSpeak"), false);
        }
    }

    //检测禁言按键状态
    bool CheckForbidBtnCanClick()
    {
        return CCountrySys.Instance.CheckHasForbidPermissionInCountry(CAccMgr.Instance.RID)
                && CCountrySys.Instance.GetJob(m_data.m_selectRoleInfo.m_roleId) == 0
                && CCountrySys.Instance.GetForbidTimeInCountry(CAccMgr.Instance.RID) - CChatSys.Instance.GetForbidTimeInCountry() > 0;
    }

    void OnPvpClicked()
    {
    }

    /// <summary>
    /// Deletes the friend on the server; in the success callback the friend is removed locally, and
    /// the blacklist request is sent only if that removal returns true. No failure callback is
    /// given.
    /// </summary>
    void DelFriendAndAddBlack(int rid)
    {
        tortador.CSPackageBody req = new tortador.CSPackageBody();
        tortador.CSFriendsDel tempBody = new tortador.CSFriendsDel();
        tempBody.rid = rid;
        req.friendsDel = tempBody;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_DEL, req, 
            (tortador.SCPackage msg) => {
                bool ret = FriendSys.getInstance().DelFriend(rid);
                if(ret == true)
                {
                    AddBlackList(rid);
                }
            }, null, true, false, true);
    }

    /// <summary>
    /// Sends the blacklist request for rid, with OnAddBlackListRsp as the success handler and no
    /// failure handler.
    /// </summary>
    void AddBlackList(int rid)
    {
        tortador.CSPackageBody req = new tortador.CSPackageBody();
        tortador.CSFriendsBlack tempBody = new tortador.CSFriendsBlack();
        tempBody.rid = rid;
        req.friendsBlack = tempBody;

        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FRIENDS_BLACK, req, OnAddBlackListRsp, null, true, false, true);
    }

    void OnAddBlackListRsp(tortador.SCPackage msg)
    {
    }

    /// <summary>
    /// When the check fails nothing happens and the popup stays open; when it passes, a
    /// confirmation is shown whose OK handler closes the dialog and sends the silence request.
    /// </summary>
    void ClickForbidBtn()
    {

        if (CheckForbidBtnCanClick())
        {
            HandleSecErrorWindow.CallBack callback = (p1, p2) =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
            
                //发禁言请求
                tortador.CSPackageBody req = new tortador.CSPackageBody();
                tortador.CSChatCountrySilent tempbody = new tortador.CSChatCountrySilent();
                tempbody.rid = m_data.m_selectRoleInfo.m_roleId;
                req.chatCountrySilent = tempbody;
                WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_COUNTRY_SILENT, req, (msg) =>
                {
                    // On success the popup is closed, the dialog's close is repeated, and the chat
                    // system's silence counter is bumped, which lowers the remainder used by
                    // CheckForbidBtnCanClick.
                    InitWindow(false, 0);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                    CChatSys.Instance.ForbidTimeInCountryAdd();
                }, null, true, false, true);
            };
            ShowSetWindow_1(callback,TextData.GetText(1100055, m_data.m_selectRoleInfo.m_roleName));
        }
    }
    
    /// <summary>
    /// Sets the dialog's static text and callbacks before opening it, so the dialog opens with this
    /// text and these callbacks; the cancel callback only closes the dialog.
    /// </summary>
    private void ShowSetWindow_1(HandleSecErrorWindow.CallBack callBack, string text)
    {
        HandleSecErrorWindow.m_contentStr = text;
        HandleSecErrorWindow.m_okCallBack = callBack;
        HandleSecErrorWindow.m_noCallBack = (p1, p2) => {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, true, 1);
    }
}
