/*
 * Drives a four-tab team panel: the player's own team, nearby teams, nearby players, and a per-map
 * team list that exists only when RealTimeTeamFubenSys.RTTeamFubenOpen is true. m_curState (0 to
 * 3) records the active tab. Each Setup…Window method selects its tab, sets the state and rebuilds
 * the shared action buttons through SetupTeamOpRoot, then fills its panel from TeamSys, sometimes
 * through an async request whose reply is dropped if the tab has changed. Rows carry ids in their
 * object names so click handlers can parse the target back out, and event handlers plus a
 * per-second update keep the open tab current.
 */
using System.Collections.Generic;

using UnityEngine;
using tortador;
using zenrelin;
public class HandleTeamMainWindow : WindowRoot
{
    #region 属性

    /// <summary>
    /// Cell sizes handed to each TortaDorScollView when it is first built; one per list (nearby
    /// teams, nearby players, map menu, map teams).
    /// </summary>
    UnityEngine.Vector2 m_teamSVItemScale = new UnityEngine.Vector2(842f, 80);
    UnityEngine.Vector2 m_playerSVItemScale = new UnityEngine.Vector2(842f, 80);
    UnityEngine.Vector2 m_mapMenuSVItemScale = new UnityEngine.Vector2(189f, 55);
    UnityEngine.Vector2 m_mapTeamSVItemScale = new UnityEngine.Vector2(612f, 68);
    /// <summary>
    /// Active tab: 0 my team, 1 nearby teams, 2 nearby players, 3 team map; every Setup…Window
    /// method writes it and async callbacks compare against it.
    /// </summary>
    int m_curState;
    /// <summary>
    /// One entry per child of my_team_root/memberRoot, filled in InitWindowDetail; each entry pairs
    /// a fixed slot transform with the rid it currently shows, 0 when empty.
    /// </summary>
    List<TeammateTransData> m_teammateTransList = new List<TeammateTransData>();// 队伍成员按钮节点列表
    /// <summary>
    /// Gate for OnUpdateTeammateInfo: a teammate change is redrawn only when its mask shares at
    /// least one bit with this value, set in CreateWindow.
    /// </summary>
    uint m_updateMask;
    // 左侧菜单及菜单根节点列表
    List<KeyValuePair<Transform, Transform>> m_menuList = new List<KeyValuePair<Transform, Transform>>();
    Transform m_myTeamRoot, m_nearTeamRoot, m_nearPlayerRoot, m_teamMapRoot;
    // 附近队伍滚动窗口
    TortaDorScollView m_teamScrollView;
    GameObject m_teamSVItem;
    // 附近角色滚动窗口
    TortaDorScollView m_playerScrollView;
    GameObject m_playerSVItem;
    // 地图菜单滚动窗口
    TortaDorScollView m_mapMenuScrollView;
    GameObject m_mapMenuSVItem;
    // 队伍地图滚动窗口
    TortaDorScollView m_mapTeamScrollView;
    GameObject m_mapTeamSVItem;
    #endregion

    #region 初始化
    /// <summary>
    /// Camera setup runs before base.InitWindow; on open the requested state is stored first
    /// because InitWindowDetail dispatches on m_curState.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true, false, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            this.m_curState = state;
            InitWindowDetail();
        }
    }
    /// <summary>
    /// One-time setup: locates panel roots and row templates, builds the tab list and registers
    /// event handlers that stay until ClearMemory removes them.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        this.m_updateMask = 153u;// 刷新角色属性掩码

        // Registers a reopen callback for this window that always reopens on tab 0.
        TortaDorWindowMgr.Instance.AddOpenWinFunction(m_currentWindowEnum, "", delegate()
        {
            TeamSys.Instance.ShowTeamMainWindow(true, 0);
        });

        m_myTeamRoot = GetTrans("my_team_root");
        m_nearTeamRoot = GetTrans("near_team_root");
        m_nearPlayerRoot = GetTrans("near_player_root");
        m_teamMapRoot = GetTrans("form_team_root");

        // These children serve as row templates for the scroll views and are hidden so the
        // originals never show as rows.
        m_playerSVItem = GetTrans(m_nearPlayerRoot, "player_item").gameObject;
        m_teamSVItem = GetTrans(m_nearTeamRoot, "team_item").gameObject;
        m_mapMenuSVItem = GetTrans(m_teamMapRoot, "menu_item").gameObject;
        m_mapTeamSVItem = GetTrans(m_teamMapRoot, "team_item").gameObject;

        SetActive(m_playerSVItem, false);
        SetActive(m_teamSVItem, false);
        SetActive(m_mapMenuSVItem, false);
        SetActive(m_mapTeamSVItem, false);
        m_menuList.Clear();
        m_menuList.Add(new KeyValuePair<Transform, Transform>(GetTrans("my_team_btn"), m_myTeamRoot));
        m_menuList.Add(new KeyValuePair<Transform, Transform>(GetTrans("near_team_btn"), m_nearTeamRoot));
        m_menuList.Add(new KeyValuePair<Transform, Transform>(GetTrans("near_player_btn"), m_nearPlayerRoot));
        // When the team-map feature is closed its tab is left out of m_menuList and hidden along
        // with its panel, so SelectMenu never turns it back on.
        if (RealTimeTeamFubenSys.Instance.RTTeamFubenOpen)
        {
            m_menuList.Add(new KeyValuePair<Transform, Transform>(GetTrans("form_team_btn"), m_teamMapRoot));
        }
        else
        {
            SetActive(GetTrans("form_team_btn"), false);
            SetActive(m_teamMapRoot, false);
        }

        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateTeamData, OnUpdateTeammateInfo);
        // On a team refresh event while open: tab 0, or any tab when p1 is true, gets the full
        // my-team rebuild; other tabs only redraw the action buttons, plus the map menu on tab 3
        // whose labels depend on team purpose.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshTeam, delegate(EEventType eventId, object p1, object p2)
        {
            if (m_open)
            {
                // p1 = true 为强制刷新
                if (m_curState == 0 || (bool)p1)
                {
                    SetupMyTeamWindow();
                }
                else
                {
                    SetupTeamOpRoot();
                    if (m_curState == 3)
                    {
                        RefreshTeamMenuScrollView();
                    }
                }
            }
        });
        // A level-up can change which maps pass the level filter in RefreshTeamMenuScrollView, so
        // the map menu is rebuilt when tab 3 is showing.
        EventSys.Instance.AddHander(EEventType.UI_Msg_PlayerLvUp, delegate(EEventType eventId, object p1, object p2)
        {
            if (m_open && m_curState == 3)
            {
                RefreshTeamMenuScrollView();
            }
        });
    }

    /// <summary>
    /// Tears down every scroll view that was built, unregisters all handlers added for this window
    /// and drops the slot list before the base cleanup.
    /// </summary>
    protected override void ClearMemory()
    {
        if (m_teamScrollView != null)
        {
            m_teamScrollView.ClearAndDestoryFromMemory();
        }
        if (m_playerScrollView != null)
        {
            m_playerScrollView.ClearAndDestoryFromMemory();
        }
        if (m_mapMenuScrollView != null)
        {
            m_mapMenuScrollView.ClearAndDestoryFromMemory();
        }
        if (m_mapTeamScrollView != null)
        {
            m_mapTeamScrollView.ClearAndDestoryFromMemory();
        }
        EventSys.Instance.RemoveHander(this);
        m_teammateTransList.Clear();

        base.ClearMemory();
    }


    void InitWindowDetail()
    {
        // Inside a team instance the panel closes itself straight away and none of the tabs are
        // built.
        if (RealTimePVPSys.Instance.CheckIsTeamFuben())
        {
            InitWindow(false);
            return;
        }

        // Rebuilds the slot list from scratch on every open, so the number of member slots equals
        // the prefab's memberRoot child count.
        Transform memberRootTrans = GetTrans(m_myTeamRoot, "memberRoot");
        m_teammateTransList.Clear();
        for (int i = 0, count = memberRootTrans.childCount; i < count; ++i)
        {
            m_teammateTransList.Add(new TeammateTransData(memberRootTrans.GetChild(i), 0));
        }

        // 传入状态
        if (m_curState == 0)
        {
            SetupMyTeamWindow();
        }
        else if (m_curState == 1)
        {
            SetupNearTeamWindow();
        }
        else if (m_curState == 2)
        {
            SetupNearPlayerWindow();
        }
        else if (m_curState == 3 && RealTimeTeamFubenSys.Instance.RTTeamFubenOpen)
        {
            SetupTeamMapWindow();
        }
        else
        {// 默认
            SetupMyTeamWindow();
        }

        SetLabel(GetTrans("label_neirong"), TextData.GetText(5000025));
    }
    #endregion

    #region 界面操作
    /// <summary>
    /// Clicks are filtered by CheckBtnCanClick before the base handler runs; the switch keys on the
    /// clicked object's name, so rows renamed with ids are caught by the default branch or by their
    /// child button names.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "closebtn":
            case "btn_title":
                this.InitWindow(false);
                break;
            case "create_btn":
                // Team creation passes 1 from the team-map tab and 0 from the others.
                TeamSys.Instance.CreateTeam(m_curState == 3 ? 1 : 0);
                break;
            // The tab buttons do nothing when their tab is already showing, so a repeated click
            // never re-sends the nearby or map requests.
            case "my_team_btn":
                if (m_curState != 0)
                {
                    SetupMyTeamWindow();
                }
                break;
            case "near_team_btn":
                if (m_curState != 1)
                {
                    SetupNearTeamWindow();
                }
                break;
            case "near_player_btn":
                if (m_curState != 2)
                {
                    SetupNearPlayerWindow();
                }
                break;
            case "form_team_btn":
                if (m_curState != 3)
                {
                    SetupTeamMapWindow();
                }
                break;
            case "leave_btn":
                // The button is disabled until the server replies; the callback re-enables it only
                // if the window is still open, whether or not the request succeeded.
                SetButtomActive(gb.transform, false);
                TeamSys.Instance.LeaveTeam(CAccMgr.Instance.RID, delegate(bool suc)
                {
                    if (m_open)
                    {
                        SetButtomActive(gb.transform, true);
                    }
                });
                break;
            case "auto_btn":
                SetButtomActive(gb.transform, false);
                // Requests the opposite of the current auto-join setting; the tick mark is redrawn
                // from TeamSys only on success, so a failed toggle leaves the old mark.
                TeamSys.Instance.SetAutoJoin(!TeamSys.Instance.AutoAllowJoinTeam, delegate(bool suc)
                {
                    if (m_open)
                    {
                        SetButtomActive(gb.transform, true);
                        if (suc)
                        {
                            SetActive(GetTrans(gb.transform, "select"), TeamSys.Instance.AutoAllowJoinTeam);
                        }
                    }
                });
                break;
            case "kick_btn":
                OnKickBtnClick(gb.transform);
                break;
            case "apply_btn":
                OnApplyTeamBtnClick(gb.transform);
                break;
            case "invite_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.team_invite_ui_window, true);
                break;
            case "invite_player_btn":
                OnInvitePlayerBtnClick(gb.transform);
                break;
            case "icon_head":
                OnIconHeadBtnClick(gb.transform.parent);
                break;
            case "joinMap_btn":
                // Sets the team purpose to type 1, the map purpose, then redraws the buttons and
                // whichever purpose display the current tab shows.
                TeamSys.Instance.SetTeamPurpose(1, delegate(bool suc)
                {
                    if (m_open)
                    {
                        SetupTeamOpRoot();
                        if (m_curState == 0)
                        {
                            SetTeamPurpose();
                        }
                        else if (m_curState == 3)
                        {
                            RefreshTeamMenuScrollView();
                        }
                    }
                });
                break;
            case "enterMap_btn":
                int mapid;
                // An already started instance id takes priority over the purpose map; with neither
                // positive the button is grayed instead of starting anything.
                if (TeamSys.Instance.TeamFubenID > 0)
                {
                    mapid = TeamSys.Instance.TeamFubenID;
                }
                else
                {
                    mapid = TeamSys.Instance.TeamPurposeMapID;
                }

                if (mapid <= 0)
                {
                    SetGray(gb.transform, true, true);
                }
                else
                {
                    // 检测并进入组队副本
                    RealTimeTeamFubenSys.Instance.CheckAndStartTeamFuben(mapid, TeamSys.Instance.TeamID);
                }
                break;
            case "match_btn":
                // Matching is requested for the map currently selected in the menu; the menu and
                // buttons are redrawn at once so the matching label and stop button reflect the
                // new state.
                TeamSys.Instance.AutoMatchTeam(TeamSys.Instance.m_curSelectMapID);// 按所选地图匹配队伍
                RefreshTeamMenuScrollView();
                SetupTeamOpRoot();
                break;
            case "stop_match_btn":
                TeamSys.Instance.StopMatchTeam();
                RefreshTeamMenuScrollView();
                SetupTeamOpRoot();
                break;
            default:
                // Map menu rows are renamed menu_item_<ID> in SetMapMenuItem, so any click on a
                // name containing menu_item while on tab 3 is treated as a map selection.
                if (m_curState == 3 && gb.name.Contains("menu_item"))
                {// 左侧地图列表点击
                    HandleTeamMapMenuClick(gb.transform);
                }
                break;
        }
    }

    /// <summary>
    /// Exactly the pair whose button name matches btnName gets its select mark and panel shown; all
    /// others are hidden, so an unknown name hides every tab.
    /// </summary>
    void SelectMenu(string btnName)
    {
        for (int i = 0, count = m_menuList.Count; i < count; ++i)
        {
            KeyValuePair<Transform, Transform> data = m_menuList[i];
            if (data.Key.name.Equals(btnName))
            {
                SetActive(GetTrans(data.Key, "select"), true);
                SetActive(data.Value, true);
            }
            else
            {
                SetActive(GetTrans(data.Key, "select"), false);
                SetActive(data.Value, false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the shared team_op_root buttons from TeamSys state and m_curState; called after
    /// nearly every state change because which buttons show depends on membership, leadership,
    /// purpose, the selected map and matching status.
    /// </summary>
    void SetupTeamOpRoot()
    {
        Transform opRootTrans = GetTrans("team_op_root");
        
        if (TeamSys.Instance.IsInTeam())
        {// 在队伍中
            SetActive(GetTrans(opRootTrans, "create_btn"), false);
            SetActive(GetTrans(opRootTrans, "leave_btn"), true);
            SetActive(GetTrans(opRootTrans, "match_btn"), false);
            SetActive(GetTrans(opRootTrans, "stop_match_btn"), false);

            // Re-enables leave_btn in case an earlier leave request left it disabled.
            SetButtomActive(GetTrans(opRootTrans, "leave_btn"), true);
            // 队长未进入副本，且组队目的地图与所选地图不一致时，显示加入地图按钮
            if (TeamSys.Instance.IsLeader(CAccMgr.Instance.RID) && m_curState == 3 && TeamSys.Instance.TeamFubenID <= 0
                && (TeamSys.Instance.TeamPurposeType != 1 || TeamSys.Instance.TeamPurposeMapID != TeamSys.Instance.m_curSelectMapID))
            {
                SetActive(GetTrans(opRootTrans, "joinMap_btn"), true);
                SetActive(GetTrans(opRootTrans, "enterMap_btn"), false);

                // 地图副本刷新未开放时，不可点击
                SetGray(GetTrans(opRootTrans, "joinMap_btn"), 
                    RealTimeTeamFubenSys.Instance.GetTeamMapLeftTime(TeamSys.Instance.m_curSelectMapID) <= 0, true);
            }
            else
            {
                SetActive(GetTrans(opRootTrans, "joinMap_btn"), false);
                if (RealTimeTeamFubenSys.Instance.RTTeamFubenOpen && TeamSys.Instance.TeamPurposeType == 1)
                {
                    SetActive(GetTrans(opRootTrans, "enterMap_btn"), true);
                    // 非队长，且未进入副本，则不可进入副本
                    // 未开启组队副本地图时，不可进入副本
                    bool isGray = TeamSys.Instance.TeamFubenID <= 0 && !TeamSys.Instance.IsLeader(CAccMgr.Instance.RID);
                    // Either condition grays the button: for example a member who is not leader
                    // with no started instance, or a purpose map whose remaining time is 0 or
                    // less.
                    isGray |= RealTimeTeamFubenSys.Instance.GetTeamMapLeftTime(TeamSys.Instance.TeamPurposeMapID) <= 0;
                    SetGray(GetTrans(opRootTrans, "enterMap_btn"), isGray, true);
                }
                else
                {
                    SetActive(GetTrans(opRootTrans, "enterMap_btn"), false);
                }
            }

            // The auto-join tick mirrors TeamSys.AutoAllowJoinTeam each time the buttons are
            // rebuilt.
            Transform btnTrans = GetTrans(opRootTrans, "auto_btn");
            SetActive(btnTrans, true);
            SetActive(GetTrans(btnTrans, "select"), TeamSys.Instance.AutoAllowJoinTeam);
            SetButtomActive(btnTrans, true);
        }
        else
        {// 不在队伍中
            SetActive(GetTrans(opRootTrans, "create_btn"), true);
            SetActive(GetTrans(opRootTrans, "enterMap_btn"), false);
            SetActive(GetTrans(opRootTrans, "joinMap_btn"), false);
            SetActive(GetTrans(opRootTrans, "leave_btn"), false);
            SetActive(GetTrans(opRootTrans, "match_btn"), m_curState == 3 && TeamSys.Instance.MatchingTeamID == 0);
            SetActive(GetTrans(opRootTrans, "auto_btn"), false);
            // The stop button follows MatchingTeamID alone, so it shows on every tab while a match
            // is pending, while the match button is limited to tab 3.
            SetActive(GetTrans(opRootTrans, "stop_match_btn"), TeamSys.Instance.MatchingTeamID > 0);

            // The match button is first cleared of gray so the tab-3 branch below starts from a
            // known state.
            SetGray(GetTrans(opRootTrans, "match_btn"), false, false);
            if (m_curState == 3 && TeamSys.Instance.MatchingTeamID == 0)
            {
                SetActive(GetTrans(opRootTrans, "match_btn"), true);
                // 地图副本刷新未开放时，不可点击
                SetGray(GetTrans(opRootTrans, "match_btn"),
                    RealTimeTeamFubenSys.Instance.GetTeamMapLeftTime(TeamSys.Instance.m_curSelectMapID) <= 0, true);

            }
            else
            {
                SetActive(GetTrans(opRootTrans, "match_btn"), false);
            }
        }
    }

    #endregion

    /// <summary>
    /// Shows the intro text when not in a team; otherwise fills the member slots in the order
    /// GetTeammatesData returns.
    /// </summary>
    void SetupMyTeamWindow()
    {
        SelectMenu("my_team_btn");
        m_curState = 0;

        SetupTeamOpRoot();

        if (!TeamSys.Instance.IsInTeam())
        {
            SetActive(GetTrans(m_myTeamRoot, "label_introduce"), true);
            SetActive(GetTrans(m_myTeamRoot, "label_purpose"), false);
            SetActive(GetTrans(m_myTeamRoot, "memberRoot"), false);
        }
        else
        {
            SetActive(GetTrans(m_myTeamRoot, "label_introduce"), false);
            SetActive(GetTrans(m_myTeamRoot, "memberRoot"), true);

            SetTeamPurpose();

            // 设置队员信息
            List<TeammateData> teammateList = TeamSys.Instance.GetTeammatesData();
            int teammateCount = teammateList.Count;
            // Slots beyond the teammate count are cleared and their rid reset to 0; for example 3
            // teammates and 5 slots fill slots 0 to 2 and empty slots 3 and 4.
            for (int i = 0, countI = m_teammateTransList.Count; i < countI; ++i)
            {
                if (i < teammateCount)
                {
                    SetupTeammateItem(m_teammateTransList[i].m_rootTrans, teammateList[i]);
                    m_teammateTransList[i].m_rid = teammateList[i].netData.rid;
                }
                else
                {
                    SetupTeammateItem(m_teammateTransList[i].m_rootTrans, null);
                    m_teammateTransList[i].m_rid = 0;
                }
            }
        }
    }

    /// <summary>
    /// Does nothing unless in a team and open; tab 0 redraws the purpose label, tab 3 rebuilds the
    /// map menu, and other tabs are left alone.
    /// </summary>
    void SetTeamPurpose()
    {
        if (!TeamSys.Instance.IsInTeam() || !m_open)
        {
            return;
        }

        if (m_curState == 0)
        {
            Transform purposeTrans = GetTrans(m_myTeamRoot, "label_purpose");
            SetActive(purposeTrans, true);
            SetLabel(GetTrans(purposeTrans, "purpose"), TeamSys.Instance.GetMyTeamPurposeStr());
            if (TeamSys.Instance.TeamPurposeType == 1)
            {
                // The required player count is shown only for a map purpose whose map entry exists
                // in ResTeamMapList; otherwise need_num is hidden.
                TeamMap mapRes = ResourceSys.Instance.GetEntry<ResTeamMapList>(TeamSys.Instance.TeamPurposeMapID) as TeamMap;
                if (mapRes != null)
                {
                    SetActive(GetTrans(purposeTrans, "need_num"), true);
                    SetLabel(GetTrans(purposeTrans, "need_num"), TortaDorString.LinkString(mapRes.playerNum, '-', TeamSys.Instance.TeammateNum));
                }
                else
                {
                    SetActive(GetTrans(purposeTrans, "need_num"), false);
                }
            }
            else
            {
                SetActive(GetTrans(purposeTrans, "need_num"), false);
            }
        }
        else if (m_curState == 3)
        {
            RefreshTeamMenuScrollView();
        }
    }

    /// <summary>
    /// Renames the slot to member_&lt;rid&gt;, or member_0 when empty, which GetMemberTransRid
    /// later parses for the kick and head-icon clicks.
    /// </summary>
    void SetupTeammateItem(Transform trans, TeammateData data)
    {
        // 空
        if (data == null)
        {
            trans.name = "member_0";
            SetActive(GetTrans(trans, "info"), false);
            SetActive(GetTrans(trans, "kick_btn"), false);
            SetActive(GetTrans(trans, "icon_head"), false);

            SetActive(GetTrans(trans, "bg_content"), true);
            SetActive(GetTrans(trans, "invite_btn"), true);
        }
        else
        {
            trans.name = "member_" + data.netData.rid;
            Transform infoTrans = GetTrans(trans, "info");
            Transform iconTrans = GetTrans(trans, "icon_head");
            SetActive(infoTrans, true);
            SetActive(iconTrans, true);

            SetActive(GetTrans(trans, "bg_content"), false);
            SetActive(GetTrans(trans, "invite_btn"), false);

            SetActive(GetTrans(trans, "icon_leader"), TeamSys.Instance.IsLeader(data.netData.rid));
            // The kick button is hidden for every member here, leader included.
            SetActive(GetTrans(trans, "kick_btn"), false);
            // The head sprite is kept from the previous occupant when the teammate has no avatar
            // data.
            if (data.avatar != null)
            {
                SetSprite(iconTrans, data.avatar.head1);
            }

            SetLabel(GetTrans(infoTrans, "label_name"), data.netData.name);
            SetLabel(GetTrans(infoTrans, "label_level"), data.netData.level);
            SetLabel(GetTrans(infoTrans, "label_fight"), TortaDorString.LinkString(TextData.GetText(400300), data.netData.fight));
        }
    }

    /// <summary>
    /// p1 is a list of rid and change-mask pairs. Each pair is matched to the slot currently
    /// showing that rid; unmatched rids keep a mask of 0 and are skipped. Matched slots whose mask
    /// passes m_updateMask are redrawn from fresh TeamSys data.
    /// </summary>
    void OnUpdateTeammateInfo(EEventType eventId, object p1, object p2)
    {
        if (!m_open)
        {
            return;
        }

        SetTeamPurpose();

        // The purpose label is refreshed on every tab, but slot redraws only make sense on tab 0.
        if (m_curState != 0)
        {
            return;
        }
        List<KeyValuePair<long, uint>> updateList = (List<KeyValuePair<long, uint>>)p1;
        for (int i = 0, countI = updateList.Count; i < countI; ++i)
        {
            TeammateTransData trans = null;
            TeammateData data = null;
            uint mask = 0;
            for (int j = 0, countJ = m_teammateTransList.Count; j < countJ; ++j)
            {
                if (m_teammateTransList[j].m_rid == updateList[i].Key)
                {
                    trans = m_teammateTransList[j];
                    mask = updateList[i].Value;
                    break;
                }
            }

            if ((m_updateMask & mask) > 0 && trans != null)
            {
                data = TeamSys.Instance.GetTeammateDataByRid(trans.m_rid);
                if (data != null)
                {
                    SetupTeammateItem(trans.m_rootTrans, data);
                }
                // 队长相关的刷新
                if ((mask & 1u) > 0 && trans.m_rid == CAccMgr.Instance.RID)
                {
                    // 队长有变化
                    SetupTeamOpRoot();
                }
            }
        }
    }

    /// <summary>
    /// The nearby team list comes from an async request; the reply is applied only if it succeeded
    /// and tab 1 is still active.
    /// </summary>
    void SetupNearTeamWindow()
    {
        SelectMenu("near_team_btn");
        m_curState = 1;

        SetupTeamOpRoot();

        TeamSys.Instance.GetNearTeam((bool suc, SCTeamSampleInfoPush data) =>
        {
            if (suc && m_curState == 1)
            {
                RefreshNearTeamScrollView(data);
            }
        });
    }

    // 刷新附近队伍滚动面板
    void RefreshNearTeamScrollView(SCTeamSampleInfoPush data)
    {
        // An empty reply clears any rows left from a previous request and shows the empty-list tip
        // instead.
        if (data.teamSamples.Count > 0)
        {
            SetActive(GetTrans(m_nearTeamRoot, "Label_tips"), false);

            // The scroll view is built lazily from the hidden team_item template on the first
            // non-empty reply and reused afterwards.
            if (m_teamScrollView == null)
            {
                m_teamScrollView = new TortaDorScollView(GetTrans(m_nearTeamRoot, "team_scroll_root"), m_teamSVItem, m_teamSVItemScale, 
                                                      ScrollViewDirection.SVD_Vertical, 1, 0);
            }

            List<CScrollGet> getList = new List<CScrollGet>();
            // A single range covering every team sample; each visible row is filled through
            // SetNearTeamItem by its index.
            getList.Add(new CScrollGet(0, data.teamSamples.Count, delegate(Transform trans, int index)
            {
                SetNearTeamItem(trans, data.teamSamples[index]);
            }));

            m_teamScrollView.GetScrollView(getList);
        }
        else
        {
            if (m_teamScrollView != null)
            {
                m_teamScrollView.Clear();
            }
            SetActive(GetTrans(m_nearTeamRoot, "Label_tips"), true);
        }
    }
    // 设置附近队伍列表item
    void SetNearTeamItem(Transform trans, TeamSample data)
    {
        // Name format teamItem_<tid>_<zid>, parsed by OnApplyTeamBtnClick and matched by prefix in
        // FindTeamItemTrans; for tid 42 and zid 3 it is teamItem_42_3.
        trans.name = "teamItem_" + data.tid + '_' + data.zid;

        SetLabel(GetTrans(trans, "name"), TextData.GetText(400792, data.name));
        SetLabel(GetTrans(trans, "purpose"), TeamSys.Instance.GetTeamPurposeStr(data.purpose));
        string colorStr;
        if (data.tnum >= TeamSys.Instance.TeammateNum)
        {
            colorStr = "[f82b2b]"; // 人数已满时队伍人数显示红色
        }
        else
        {
            colorStr = "[cedfe7]"; // 人数未满时的默认显示颜色
        }
        SetLabel(GetTrans(trans, "num"), TortaDorString.LinkString(colorStr, data.tnum, "/", TeamSys.Instance.TeammateNum));

        // 最近申请过或人数已满的队伍置灰
        SetGray(GetTrans(trans, "apply_btn"), TeamSys.Instance.HasInviteTeamRecently(data.tid) || data.tnum >= TeamSys.Instance.TeammateNum, true);
    }

    // 每秒钟执行
    void UpdateNearTeamPerSecond()
    {
        Transform itemParentTrans;
        if (m_curState == 1)
        {
            if (m_teamScrollView == null || m_teamScrollView.m_itemParentTrans == null)
            {
                return;
            }
            itemParentTrans = m_teamScrollView.m_itemParentTrans;
        }
        else
        {
            if (m_mapTeamScrollView == null || m_mapTeamScrollView.m_itemParentTrans == null)
            {
                return;
            }
            itemParentTrans = m_mapTeamScrollView.m_itemParentTrans;
        }

        // In RecentlyInvitedTeam negative keys are teams applied to, stored as minus the tid, and
        // the values are expiry times compared with realtimeSinceStartup.
        TortaDorDictionary<long, float> invitedTeamList = TeamSys.Instance.RecentlyInvitedTeam;
        float curTime = Time.realtimeSinceStartup;
        for (int i = 0, count = invitedTeamList.Count; i < count; ++i)
        {
            long key = invitedTeamList.GetKey(i);
            // For example key -42 with an expiry already passed: the row with prefix teamItem_42_
            // has its apply button un-grayed and the entry is removed.
            if (key < 0 && invitedTeamList.GetValue(i) < curTime)
            {// 申请冷却已过的队伍
                SetGray(GetTrans(FindTeamItemTrans(itemParentTrans, -key), "apply_btn"), false, true);
                // After RemoveAt the next entry moves into slot i, so the index and count are both
                // stepped back to avoid skipping it or reading past the end.
                invitedTeamList.RemoveAt(i);
                --i;
                --count;
            }
        }
    }

    // Finds a team item by tid; item names also carry the zone suffix ("teamItem_<tid>_<zid>").
    private Transform FindTeamItemTrans(Transform parent, long tid)
    {
        // The trailing underscore keeps tid 4 from matching a row for tid 42; the method returns
        // null when no row for the team is on screen.
        string prefix = "teamItem_" + tid + "_";
        for (int i = 0, count = parent.childCount; i < count; ++i)
        {
            Transform child = parent.GetChild(i);
            if (child.name.StartsWith(prefix))
            {
                return child;
            }
        }
        return null;
    }

    /// <summary>
    /// Same pattern as the nearby team tab: an async request whose reply is applied only if it
    /// succeeded and tab 2 is still active.
    /// </summary>
    void SetupNearPlayerWindow()
    {
        SelectMenu("near_player_btn");
        m_curState = 2;

        SetupTeamOpRoot();

        TeamSys.Instance.GetNearPlayer((bool suc, SCNearRoleInfoPush data) =>
        {
            if (suc && m_curState == 2)
            {
                RefreshNearPlayerScrollView(data);
            }
        });
    }

    // 刷新附近角色滚动面板
    void RefreshNearPlayerScrollView(SCNearRoleInfoPush data)
    {
        // With no nearby roles any old rows are cleared and the empty-list tip is shown.
        if (data.nearRoles.Count > 0)
        {
            SetActive(GetTrans(m_nearPlayerRoot, "Label_tips"), false);

            if (m_playerScrollView == null)
            {
                m_playerScrollView = new TortaDorScollView(GetTrans(m_nearPlayerRoot, "player_scroll_root"), m_playerSVItem, m_playerSVItemScale, 
                                                        ScrollViewDirection.SVD_Vertical, 1, 0);
            }

            List<CScrollGet> getList = new List<CScrollGet>();
            getList.Add(new CScrollGet(0, data.nearRoles.Count, delegate(Transform trans, int index)
            {
                SetNearPlayerItem(trans, data.nearRoles[index]);
            }));

            m_playerScrollView.GetScrollView(getList);
        }
        else
        {
            if (m_playerScrollView != null)
            {
                m_playerScrollView.Clear();
            }
            SetActive(GetTrans(m_nearPlayerRoot, "Label_tips"), true);
        }
    }
    // 设置附近的人列表item
    void SetNearPlayerItem(Transform trans, NearRole data)
    {
        // Name format playerItem_<rid>, parsed by OnInvitePlayerBtnClick and looked up by
        // UpdateNearPlayerPerSecond.
        trans.name = "playerItem_" + data.rid;

        Transform genderTrans = GetTrans(trans, "gender");
        SetLabel(GetTrans(trans, "name"), data.name);
        SetLabel(GetTrans(trans, "level"), data.level);
        SetLabel(GetTrans(trans, "fight"), data.fight);
        // A positive tid means the player is already in a team, shown by team name; otherwise a
        // fixed no-team text is used.
        if (data.tid > 0)
        {
            SetLabel(GetTrans(trans, "team"), TextData.GetText(400792, data.tname));
        }
        else
        {
            SetLabel(GetTrans(trans, "team"), TextData.GetText(400791));
        }
        SetVipTrans(GetTrans(trans, "vip"), data.vip, true);

        // Gender is set only when the avatar id resolves to a ResAvatar; the gender object ends up
        // active either way.
        ResAvatar avatarRes = ResourceSys.Instance.GetEntry<ResAvatarList>(data.avatar) as ResAvatar;
        if (avatarRes != null)
        {
            SetGender(genderTrans, avatarRes.sex);
        }
        SetActive(genderTrans, false);
        SetActive(genderTrans, true);

        // The invite button starts grayed for players invited within the cooldown window.
        SetGray(GetTrans(trans, "invite_player_btn"), TeamSys.Instance.HasInvitePlayerRecently(data.rid), true);
    }

    // 每秒钟执行
    void UpdateNearPlayerPerSecond()
    {
        if (m_playerScrollView == null || m_playerScrollView.m_itemParentTrans == null)
        {
            return;
        }
        // Reads the same RecentlyInvitedTeam table as the team update, taking only positive keys,
        // which are player rids.
        TortaDorDictionary<long, float> invitedPlayerList = TeamSys.Instance.RecentlyInvitedTeam;
        float curTime = Time.realtimeSinceStartup;
        for (int i = 0, count = invitedPlayerList.Count; i < count; ++i)
        {
            long key = invitedPlayerList.GetKey(i);
            if (key > 0 && invitedPlayerList.GetValue(i) < curTime)
            {// 邀请冷却已过的角色
                // Rows are looked up by exact name playerItem_<rid>; the expired entry is removed
                // and the loop index stepped back as in UpdateNearTeamPerSecond.
                SetGray(GetTrans(GetTrans(m_playerScrollView.m_itemParentTrans, "playerItem_" + key), "invite_player_btn"), false, true);
                invitedPlayerList.RemoveAt(i);
                --i;
                --count;
            }
        }
    }

    /// <summary>
    /// Builds the menu first so rows exist, then falls back to the first entry of TeamMapResList
    /// when no map has been chosen, and selects it to load its teams.
    /// </summary>
    void SetupTeamMapWindow()
    {
        SelectMenu("form_team_btn");
        m_curState = 3;
        SetupTeamOpRoot();// 切换至组队菜单刷新下按钮状态

        RefreshTeamMenuScrollView();
        if (TeamSys.Instance.m_curSelectMapID <= 0 && TeamSys.Instance.TeamMapResList.Count > 0)
        {
            TeamSys.Instance.m_curSelectMapID = TeamSys.Instance.TeamMapResList[0].ID;
        }
        SelectTeamMap(TeamSys.Instance.m_curSelectMapID);
    }

    // 刷新地图菜单滚动面板
    void RefreshTeamMenuScrollView()
    {
        // A copy is filtered so RemoveAll drops maps above the player's level without touching
        // TeamSys's list; for example a level 30 player loses a map with needLv 35.
        List<TeamMap> resList = new List<TeamMap>(TeamSys.Instance.TeamMapResList);
        // 去除等级不够的地图
        resList.RemoveAll(x => CAccMgr.Instance.Level < x.needLv);

        if (resList.Count > 0)
        {
            if (m_mapMenuScrollView == null)
            {
                m_mapMenuScrollView = new TortaDorScollView(GetTrans(m_teamMapRoot, "menu_scroll_root"), m_mapMenuSVItem, m_mapMenuSVItemScale, 
                                                         ScrollViewDirection.SVD_Vertical, 1, 0);
            }

            List<CScrollGet> getList = new List<CScrollGet>();
            getList.Add(new CScrollGet(0, resList.Count, delegate(Transform trans, int index)
            {
                SetMapMenuItem(trans, resList[index]);
            }));

            // The menu is rebuilt on purpose, matching and level changes; with no eligible maps
            // the existing rows are cleared.
            m_mapMenuScrollView.GetScrollView(getList, false);
        }
        else
        {
            if (m_mapMenuScrollView != null)
            {
                m_mapMenuScrollView.Clear();
            }
        }
    }

    void SetMapMenuItem(Transform trans, TeamMap res)
    {
        // Name format menu_item_<ID>, which HandleWidgetClick detects and HandleTeamMapMenuClick
        // parses back to the ID.
        trans.name = "menu_item_" + res.ID;
        SetLabel(GetTrans(trans, "cardName"), res.name);
        // The map set as the team's purpose, or one equal to MatchingTeamID, shows fixed text
        // 2000852; other maps show their remaining time and map count.
        if ((TeamSys.Instance.TeamPurposeType == 1 && res.ID == TeamSys.Instance.TeamPurposeMapID)
            || res.ID == TeamSys.Instance.MatchingTeamID)
        {
            SetLabel(GetTrans(trans, "cardNum"), TextData.GetText(2000852));
        }
        else
        {
            SetLabel(GetTrans(trans, "cardNum"), TextData.GetText(2000856, 
                RealTimeTeamFubenSys.Instance.GetTeamMapLeftTime(res.ID).ToString(), res.mapCount.ToString()));
        }
        SetActive(GetTrans(trans, "select"), res.ID == TeamSys.Instance.m_curSelectMapID);
    }
    
    // 选择队伍地图，由菜单列表中点击时刷新点击项选定状态
    void SelectTeamMap(int ID)
    {
        Transform menuRootTrans = GetTrans(m_teamMapRoot, "menu_scroll_root");
        // The old mark is cleared only when the selection changes, so reselecting the same map
        // keeps its mark on.
        if (TeamSys.Instance.m_curSelectMapID != ID)
        {
            SetActive(GetTrans(GetTrans(menuRootTrans, "menu_item_" + TeamSys.Instance.m_curSelectMapID), "select"), false);
        }

        TeamSys.Instance.m_curSelectMapID = ID;
        Transform menuTrans = GetTrans(menuRootTrans, "menu_item_" + ID);
        if (menuTrans != null)
        {
            SetActive(GetTrans(menuTrans, "select"), true);
            // 居中显示点击项
            m_mapMenuScrollView.getDraggableCamera().CenterOn(menuTrans.gameObject);

            // The team list reply is applied only if it succeeded and tab 3 is still active.
            TeamSys.Instance.GetTeamMapTeam(ID, (bool suc, SCTeamSampleInfoPush data) =>
            {
                if (suc && m_curState == 3)
                {
                    RefreshMapTeamScrollView(data);
                }
            });
        }

        // Runs even when the row is not found, since the join and match buttons depend on
        // m_curSelectMapID.
        SetupTeamOpRoot();
    }

    // 刷新地图队伍滚动面板
    void RefreshMapTeamScrollView(SCTeamSampleInfoPush data)
    {
        // Unlike the other lists, the empty tip is toggled after the rows are handled; an empty
        // reply clears any old map teams.
        if (data.teamSamples.Count > 0)
        {
            if (m_mapTeamScrollView == null)
            {
                m_mapTeamScrollView = new TortaDorScollView(GetTrans(m_teamMapRoot, "team_scroll_root"), m_mapTeamSVItem, m_mapTeamSVItemScale, 
                                                         ScrollViewDirection.SVD_Vertical, 1, 0);
            }

            List<CScrollGet> getList = new List<CScrollGet>();
            getList.Add(new CScrollGet(0, data.teamSamples.Count, delegate(Transform trans, int index)
            {
                SetMapTeamItem(trans, data.teamSamples[index]);
            }));

            m_mapTeamScrollView.GetScrollView(getList);
            SetActive(GetTrans(m_teamMapRoot, "Label_tips"), false);
        }
        else
        {
            SetActive(GetTrans(m_teamMapRoot, "Label_tips"), true);
            if (m_mapTeamScrollView != null)
            {
                m_mapTeamScrollView.Clear();
            }
        }
    }
    // 设置地图队伍列表item
    void SetMapTeamItem(Transform trans, TeamSample data)
    {
        // Uses the same teamItem_<tid>_<zid> naming as the nearby team list, so apply clicks and
        // cooldown updates work for both lists.
        trans.name = "teamItem_" + data.tid + '_' + data.zid;

        SetLabel(GetTrans(trans, "name"), TextData.GetText(400792, data.name));
        string colorStr;
        if (data.tnum >= TeamSys.Instance.TeammateNum)
        {
            colorStr = "[f82b2b]"; // 人数已满时队伍人数显示红色
        }
        else
        {
            colorStr = "[cedfe7]"; // 人数未满时的默认显示颜色
        }
        SetLabel(GetTrans(trans, "num"), TortaDorString.LinkString(colorStr, data.tnum, "/", TeamSys.Instance.TeammateNum));

        // 最近申请过或人数已满的队伍置灰
        SetGray(GetTrans(trans, "apply_btn"), TeamSys.Instance.HasInviteTeamRecently(data.tid) || data.tnum >= TeamSys.Instance.TeammateNum, true);
    }

    /// <summary>
    /// Takes the text after the last underscore as the map ID; for menu_item_7 that is 7. A name
    /// ending in an underscore or a non-numeric tail is ignored.
    /// </summary>
    void HandleTeamMapMenuClick(Transform trans)
    {
        int index = trans.name.LastIndexOf('_');
        int id;
        if (index >= 0 && index < trans.name.Length - 1 && int.TryParse(trans.name.Substring(index + 1), out id))
        {
            SelectTeamMap(id);
        }
    }

    /// <summary>
    /// Returns the rid from names of the form member_&lt;rid&gt;, for example member_12345 gives
    /// 12345 and member_0 gives 0; any other shape, such as teamItem_5_2, gives -1.
    /// </summary>
    long GetMemberTransRid(Transform trans)
    {
        string[] strArr = trans.name.Split('_');
        long rid;
        if (strArr.Length == 2 && strArr[0].Equals("member") && long.TryParse(strArr[1], out rid))
        {
            return rid;
        }
        return -1;
    }

    void OnKickBtnClick(Transform trans)
    {
        // The kick button sits under a member slot, so the slot's name gives the rid; empty or
        // unparsable slots stop here.
        long rid = GetMemberTransRid(trans.parent);
        if (rid <= 0)
        {
            return;
        }

        SetButtomActive(trans, false);
        TeamSys.Instance.LeaveTeam(rid, delegate(bool suc)
        {
            if (m_open)
            {
                SetButtomActive(trans, true);
            }
        });
    }

    /// <summary>
    /// The button's parent is the playerItem_&lt;rid&gt; row; the button is grayed at once and
    /// re-enabled by UpdateNearPlayerPerSecond when the cooldown expires.
    /// </summary>
    void OnInvitePlayerBtnClick(Transform trans)
    {
        long rid;
        string[] strArr = trans.parent.name.Split('_');
        if (strArr.Length != 2 || !strArr[0].Equals("playerItem") || !long.TryParse(strArr[1], out rid))
        {
            return;
        }

        // A full team shows a tip and sends no invitation.
        if (TeamSys.Instance.IsTeamFull())
        {
            ShowTips(TextData.GetText(77002));
            return;
        }
        SetGray(trans, true, true);
        TeamSys.Instance.InviteTeam(rid, -1, 0);
    }

    /// <summary>
    /// Parses teamItem_&lt;tid&gt;_&lt;zid&gt; from the row; for teamItem_42_3 it applies to tid 42
    /// in zone 3. Already being in a team shows a tip and sends nothing.
    /// </summary>
    void OnApplyTeamBtnClick(Transform trans)
    {
        int tid;
        string[] strArr = trans.parent.name.Split('_');
        if (strArr.Length != 3 || !strArr[0].Equals("teamItem") || !int.TryParse(strArr[1], out tid))
        {
            return;
        }

        if (TeamSys.Instance.IsInTeam())
        {
            ShowTips(TextData.GetText(77006));
            return;
        }
        SetGray(trans, true, true);
        TeamSys.Instance.InviteTeam(-1, tid, int.Parse(strArr[2]));
    }

    /// <summary>
    /// Clicking the local player's own head, or an empty slot, does nothing; another member opens
    /// the profile window.
    /// </summary>
    void OnIconHeadBtnClick(Transform trans)
    {
        long rid = GetMemberTransRid(trans);
        if (rid > 0 && rid != CAccMgr.Instance.RID)
        {
            TeammateData data = TeamSys.Instance.GetTeammateDataByRid(rid);
            if (data != null)
            {
                // Builds the role info from the teammate's data with the local player's country,
                // then hands it to the chat system and the temporary UI data pool before opening
                // the window.
                CRoleInfo roleInfo = new CRoleInfo((int)data.netData.rid, data.netData.name, data.netData.level, data.netData.avatar, 7, data.netData.vip, data.netData.zid);
                roleInfo.m_country = CCountrySys.Instance.m_countryInfo.m_country;
                GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
                CWatchPeopleData watchData = new CWatchPeopleData(trans, roleInfo, null);
                UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, watchData);
                // The window is opened with mode 0 for a teammate from the same zone and 1 for one
                // from another zone.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, data.netData.zid == CAccMgr.Instance.ZID ? 0 : 1);
            }
        }
    }

    /// <summary>
    /// Runs only while open; tabs 1 and 3 share the team cooldown update, tab 2 runs the player
    /// update and tab 0 needs none.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        if (!m_open)
        {
            return;
        }

        if (m_curState == 1 || m_curState == 3)
        {
            UpdateNearTeamPerSecond();
        }
        else if (m_curState == 2)
        {
            UpdateNearPlayerPerSecond();
        }
    }

    /// <summary>
    /// Binds one member slot transform to the rid it currently displays, so teammate updates can
    /// find the slot by rid.
    /// </summary>
    class TeammateTransData
    {
        public Transform m_rootTrans;

        public long m_rid;

        public TeammateTransData(Transform trans, long rid)
        {
            m_rootTrans = trans;
            m_rid = rid;
        }
    }
}
