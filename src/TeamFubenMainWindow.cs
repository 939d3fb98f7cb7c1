/*
 * Shows the team dungeon lobby for two fight types, Equip and Pet, each with four difficulty
 * tiers, and lists the open rooms of the selected tier. InitWindow opens the window only in the
 * main city. Opening runs InitWindowDetail, whose type handler refreshes the button states,
 * rewards and tiers, clears the room list, redraws the scroll view and asks the server for fresh
 * rooms. All shared state lives in the CTeamFuBenSys singleton: fight type, selected activity ID,
 * room list, joined room and reward multiplier. Clicks are routed by widget name, and room rows
 * are named "TeamItem"+index so HandleWidgetClick can parse the row index back out.
 */
using tortador;
using zenrelin;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamFubenMainWindow : TopBarRoot
{
    /// <summary>
    /// Tier number from 1 to 4, reset to 1 on each open. RefreshFubenList sets it to the last tier
    /// in its ascending loop whose level limit the player meets.
    /// </summary>
    private int m_openMaxLevel = 1;
    private TortaDorLimitScrollView m_teamScrollView;
    /// <summary>
    /// Guard for the create-room confirm callback. That callback acts only while Value is at most
    /// zero and sets it to 2 before acting, so a repeat confirm is ignored while it stays above
    /// zero.
    /// </summary>
    private TimeValue timeVaue = new TimeValue();
    /// <summary>
    /// Set in InitWindowDetail, so the static RefreshTeamData and InviteJoinTeam reach the most
    /// recently opened window.
    /// </summary>
    private static TeamFubenMainWindow m_istance;
    /// <summary>
    /// Set true on the open path of InitWindow and false on its close path.
    /// </summary>
    public static bool IsOpen = false;
    /// <summary>
    /// Reset to 0 whenever the window closes from the main city.
    /// </summary>
    public static int m_type = 0;
    private const int m_fubenDiffcultNum = 4;
    private List<Transform> m_trans;
    /// <summary>
    /// Counter that UpdatePerSecond advances. A poll is sent at 60, and btn_refresh resets it so a
    /// manual refresh restarts the count.
    /// </summary>
    private int m_delayPull = 0;
    /// <summary>
    /// Name of the last button that raised the leave-team prompt. A deferred click replay runs only
    /// if this still matches, so a later click on the other button cancels the earlier replay.
    /// </summary>
    private string m_lastClickBtn = "";

    /// <summary>
    /// The requested open is honoured only when the current or pending game state is MainCityState.
    /// Otherwise the window is forced closed even if open is true.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        if ((GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState) || (GameRoot.Instance.GetWillStateType() == JalvoLiaStateType.MainCityState))
        {
            base.InitCamera(open, true, true, false, -1);
            base.InitWindow(open, state);
            if (open)
            {
                base.InitTopBar();
                this.InitWindowDetail();
                IsOpen = true;
                // While this window is open, the juxianzhuang chat window is hidden and the
                // joystick is disabled. The close path turns the joystick back on.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, false, 0, string.Empty);
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_JoystickEnable, false, null);
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_JoystickEnable, true, null);
                IsOpen = false;
                m_type = 0;
            }
        }
        else
        {
            // Outside the main city, both camera and window are initialised as closed, whatever
            // open asked for.
            base.InitCamera(false, true, true, false, -1);
            base.InitWindow(false, state);
        }
    }

    /// <summary>
    /// Besides the base cleanup, the lazily created room scroll view is also told to destroy its
    /// items.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (this.m_teamScrollView != null)
        {
            this.m_teamScrollView.ClearAndDestoryFromMemory();
        }
    }

    /// <summary>
    /// Coroutine that waits 0.01 seconds and then reopens the chat window that InitWindow hides on
    /// open.
    /// </summary>
    private IEnumerator<WaitForSeconds> DelayOpenJuxianzhuang()
    {
        yield return new WaitForSeconds(0.01f);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, true, 0, string.Empty);
    }

    /// <summary>
    /// Resets the tier cursor, registers this instance for the static hooks, then runs the handler
    /// for the fight type already stored in CTeamFuBenSys.
    /// </summary>
    private void InitWindowDetail()
    {
        this.m_openMaxLevel = 1;
        m_istance = this;
        this.SetTypeBtnTitle();
        // On the Equip path, HandleClickEquipBtn runs RefreshFubenList first, which sets
        // m_openMaxLevel. SelectFuben then moves the selection to that tier. The Pet path keeps
        // the activity already selected.
        if (CTeamFuBenSys.Instance.GetFightType() == TeamFubenType.Equip)
        {
            this.HandleClickEquipBtn();
            this.SelectFuben(this.m_openMaxLevel);
        }
        else if (CTeamFuBenSys.Instance.GetFightType() == TeamFubenType.Pet)
        {
            this.HandleClickPetBtn();
        }
        this.RefreshFightTime();
    }

    /// <summary>
    /// Writes the same text into both title labels of each type button, then hides btn_pet, so only
    /// the Equip button is visible after this runs.
    /// </summary>
    private void SetTypeBtnTitle()
    {
        Transform equipTitle = base.GetTrans(base.GetTrans("btn_equip"), "btn_title");
        Transform equipTitle2 = base.GetTrans(base.GetTrans("btn_equip"), "btn_title2");
        Transform petTitle = base.GetTrans(base.GetTrans("btn_pet"), "btn_title");
        Transform petTitle2 = base.GetTrans(base.GetTrans("btn_pet"), "btn_title2");
        base.SetLabel(equipTitle, TextData.GetText(0x1429));
        base.SetLabel(equipTitle2, TextData.GetText(0x1429));
        base.SetLabel(petTitle, TextData.GetText(0x142a));
        base.SetLabel(petTitle2, TextData.GetText(0x142a));
        ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
        base.SetActive(base.GetTrans("btn_pet"), false);
    }

    /// <summary>
    /// Exactly one of the two type buttons shows its pressed sprite. Any fight type other than
    /// Equip is drawn as Pet.
    /// </summary>
    private void RefreshTypeBtnPressStatus()
    {
        Transform equipPress = base.GetTrans(base.GetTrans("btn_equip"), "btn_press");
        Transform equipNormal = base.GetTrans(base.GetTrans("btn_equip"), "btn_normal");
        Transform petPress = base.GetTrans(base.GetTrans("btn_pet"), "btn_press");
        Transform petNormal = base.GetTrans(base.GetTrans("btn_pet"), "btn_normal");
        if (CTeamFuBenSys.Instance.GetFightType() == TeamFubenType.Equip)
        {
            base.SetActive(equipPress, true);
            base.SetActive(equipNormal, false);
            base.SetActive(petPress, false);
            base.SetActive(petNormal, true);
        }
        else
        {
            base.SetActive(equipPress, false);
            base.SetActive(equipNormal, true);
            base.SetActive(petPress, true);
            base.SetActive(petNormal, false);
        }
    }

    /// <summary>
    /// Tier i maps to activity ID start+i: a start index of 100 gives IDs 101 to 104. A missing
    /// entry hides both the normal and locked buttons. A met level limit makes the tier clickable
    /// and marks it pressed if it is the selected activity. Otherwise the lock overlay shows and
    /// clicks are disabled.
    /// </summary>
    private void RefreshFubenList()
    {
        ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
        TeamFubenType fightType = CTeamFuBenSys.Instance.GetFightType();
        int startIDIndexByType = CTeamFuBenSys.Instance.GetStartIDIndexByType(fightType);
        for (int i = 1; i <= 4; i++)
        {
            Activity entry = (Activity) gameSystem.GetEntry<ResActivityList>(i + startIDIndexByType);
            if (entry == null)
            {
                base.SetActive(base.GetTrans("btn_locked_diffcult" + i), false);
                base.SetActive(base.GetTrans("btn_diffcult" + i), false);
            }
            else if (entry.levellimit <= CAccMgr.Instance.Level)
            {
                base.SetClickable(base.GetTrans("btn_diffcult" + i), true);
                base.SetActive(base.GetTrans(base.GetTrans("btn_diffcult" + i), "btn_title"), true);
                base.SetActive(base.GetTrans(base.GetTrans("btn_diffcult" + i), "btn_press"), (i + startIDIndexByType) == CTeamFuBenSys.Instance.GetSelectActivityID());
                base.SetActive(base.GetTrans("btn_locked_diffcult" + i), false);
                // Overwritten on each satisfied tier, so it ends as the last qualifying i, not the
                // first.
                this.m_openMaxLevel = i;
            }
            else
            {
                base.SetActive(base.GetTrans("btn_locked_diffcult" + i), true);
                base.SetClickable(base.GetTrans("btn_diffcult" + i), false);
                base.SetActive(base.GetTrans(base.GetTrans("btn_diffcult" + i), "btn_press"), false);
                base.SetActive(base.GetTrans(base.GetTrans("btn_diffcult" + i), "btn_title"), false);
            }
        }
    }

    /// <summary>
    /// Redraws the remaining-runs label, the reward slots, the recommended level range, the map
    /// text and the title for the selected activity.
    /// </summary>
    private void RefreshRewards()
    {
        int times = 0;
        if (CTeamFuBenSys.Instance.m_roomList != null)
        {
            times = CTeamFuBenSys.Instance.m_roomList.times;
        }
        // Remaining runs are the configured maximum minus the runs used. A maximum of 5 with 2
        // used prints "3/5". A null room list counts as 0 used.
        base.SetLabel(base.GetTrans("time"), TextData.GetText(0x1415) + (ConstantsData.GetValue(0x3d092) - times) + "/" + ConstantsData.GetValue(0x3d092));
        ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
        Activity entry = (Activity) gameSystem.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID());
        // If the selected activity has no table entry, the window closes itself instead of drawing
        // partial data.
        if (entry == null)
        {
            this.InitWindow(false, 0);
            return;
        }
        // Three reward slots. Items beyond the third are not shown, and slots past the item count
        // are hidden.
        for (int i = 0; i < 3; i++)
        {
            if (i < entry.item.Count)
            {
                this.InitItem(base.GetTrans("item" + (i + 1)), (ResItem) gameSystem.GetEntry<ResItemsList>(entry.item[i].id));
            }
            else
            {
                base.SetActive(base.GetTrans("item" + (i + 1)), false);
            }
        }
        // Default label: the level limit followed by a text suffix, used when no next activity
        // exists.
        string str = "  Lv." + entry.levellimit + TextData.GetText(0x61bb6);
        Activity activity2 = (Activity) gameSystem.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID() + 1);
        if (activity2 != null)
        {
            // With a next activity at ID+1, the range ends one below its limit. Limits 30 and 40
            // give "Lv.30 - Lv.39".
            str = "  Lv." + entry.levellimit + " - Lv." + (activity2.levellimit - 1);
        }
        base.SetLabel(base.GetTrans("tuijian_level_label"), str);
        base.SetLabel(base.GetTrans(base.GetTrans("reward3"), "txt"), entry.mapinformation);
        base.SetLabel(base.GetTrans("fuben_title"), entry.name);
    }

    /// <summary>
    /// Turns the slot on, sets its icon sprite and quality frame, then passes the slot and item to
    /// the two base helpers for gem display and item tooltip wiring.
    /// </summary>
    private void InitItem(Transform trans, ResItem item)
    {
        base.SetActive(trans, true);
        base.SetActive(base.GetTrans(trans, "icon"), true);
        base.SetSprite(base.GetTrans(trans, "icon"), item.icon);
        base.SetQulity(base.GetTrans(trans, "quality"), item.quality);
        base.CheckGemIsCanShow(trans, item, true, null);
        base.InitToolShowItem(trans, item, false, null, null);
    }

    /// <summary>
    /// Static hook for outside callers. It does nothing unless an instance exists and is open, and
    /// it keeps the current scroll position.
    /// </summary>
    public static void RefreshTeamData()
    {
        if ((m_istance != null) && m_istance.m_open)
        {
            m_istance.RefreshFightTime();
            m_istance.RefreshScrollView(false);
        }
    }

    /// <summary>
    /// Static hook that forwards a room ID to JoinTeam on the last initialised instance. It has no
    /// open check.
    /// </summary>
    public static void InviteJoinTeam(int rid)
    {
        if (m_istance != null)
        {
            m_istance.JoinTeam(rid);
        }
    }

    /// <summary>
    /// Same remaining-runs formula as in RefreshRewards, but it touches only the time label.
    /// </summary>
    public void RefreshFightTime()
    {
        int times = 0;
        if (CTeamFuBenSys.Instance.m_roomList != null)
        {
            times = CTeamFuBenSys.Instance.m_roomList.times;
        }
        base.SetLabel(base.GetTrans("time"), TextData.GetText(0x1415) + (ConstantsData.GetValue(0x3d092) - times) + "/" + ConstantsData.GetValue(0x3d092));
    }

    /// <summary>
    /// Creates the scroll view on first use, with the TeamItem prefab and 649x104 cells. It then
    /// shows either the empty label or the rows built from CTeamFuBenSys.m_roomList.
    /// isResetPosition is true only when SelectFuben's room-list response arrives.
    /// </summary>
    private void RefreshScrollView(bool isResetPosition = false)
    {
        if (this.m_teamScrollView == null)
        {
            this.m_teamScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(base.GetTrans("scroll_view_root").gameObject);
            this.m_teamScrollView.Init(base.GetTrans("scroll_view_root"), ResourceMgr.InitAsset(RessType.RT_UIItem, "TeamItem", RessStorgeType.RST_Never, null) as GameObject, null, null, null, new Vector2(649f, 104f), new Vector2(1f, 5f), LimitScrollViewDirection.SVD_Vertical, true, null, 0f);
        }
        // A null list and an empty list both show nopo_label and hide the scroll view.
        if ((CTeamFuBenSys.Instance.m_roomList == null) || (CTeamFuBenSys.Instance.m_roomList.rooms.Count == 0))
        {
            base.SetActive(base.GetTrans("nopo_label"), true);
            base.SetActive(this.m_teamScrollView.transform, false);
        }
        else
        {
            base.SetActive(this.m_teamScrollView.transform, true);
            base.SetActive(base.GetTrans("nopo_label"), false);
            // The row callback binds cells lazily by index. It must be set before InitItemCount so
            // that newly created cells get filled.
            this.m_teamScrollView.SetInitItemCall(delegate (Transform trans, int index) {
                if (index <= CTeamFuBenSys.Instance.m_roomList.rooms.Count)
                {
                    // HandleWidgetClick strips the 8-character "TeamItem" prefix from this name to
                    // get the room index back.
                    trans.name = "TeamItem" + index;
                    TWorldRoom item = CTeamFuBenSys.Instance.m_roomList.rooms[index];
                    base.SetSprite(base.GetTrans(trans, "ico"), GetHeadByAvatar(item.avatar, false));
                    base.SetLabel(base.GetTrans(trans, "label"), TextData.GetText(0x1413) + item.rid);
                    base.SetLabel(base.GetTrans(trans, "zdl"), TextData.GetText(0xc6e) + "：" + item.fight);
                    base.SetLabel(base.GetTrans(trans, "name"), item.name + "  LV." + item.level);
                    this.SetMultipleAward(base.GetTrans(trans, "multiple_award"), item.reward_times);
                    // Status 2 wins over member count: a room that is fighting shows only the
                    // fighting marker. Otherwise 2 members counts as full (2/2, no join button),
                    // and anything else shows 1/2 with the join button.
                    if (item.status == 2)
                    {
                        base.SetActive(base.GetTrans(trans, "unfull"), false);
                        base.SetActive(base.GetTrans(trans, "full"), false);
                        base.SetActive(base.GetTrans(trans, "fighting"), true);
                        base.SetActive(base.GetTrans(trans, "joinbtn"), false);
                    }
                    else if (item.member_num == 2)
                    {
                        base.SetActive(base.GetTrans(trans, "full"), true);
                        base.SetActive(base.GetTrans(trans, "unfull"), true);
                        base.SetLabel(base.GetTrans(trans, "unfull"), TextData.GetText(0x13ef) + 2 + "/" + 2);
                        base.SetActive(base.GetTrans(trans, "joinbtn"), false);
                        base.SetActive(base.GetTrans(trans, "fighting"), false);
                    }
                    else
                    {
                        base.SetActive(base.GetTrans(trans, "full"), false);
                        base.SetActive(base.GetTrans(trans, "joinbtn"), true);
                        base.SetActive(base.GetTrans(trans, "unfull"), true);
                        base.SetActive(base.GetTrans(trans, "fighting"), false);
                        base.SetLabel(base.GetTrans(trans, "unfull"), TextData.GetText(0x13ef) + 1 + "/" + 2);
                    }
                }
            });
            // The row count comes from the same list that the callback indexes.
            this.m_teamScrollView.InitItemCount(CTeamFuBenSys.Instance.m_roomList.rooms.Count, isResetPosition);
        }
    }

    /// <summary>
    /// The bonus badge shows only for multipliers above 1: a value of 3 shows "3", while 1 or 0
    /// hides it.
    /// </summary>
    private void SetMultipleAward(Transform trans, int rewardTime)
    {
        if (rewardTime > 1)
        {
            base.SetActive(trans, true);
            base.SetLabel(base.GetTrans(trans, "label"), rewardTime);
        }
        else
        {
            base.SetActive(trans, false);
        }
    }

    /// <summary>
    /// Same sequence as the Equip handler. It expects the fight type and best activity ID to be set
    /// already, so the rewards and tiers reflect the new type. Clearing and redrawing first shows
    /// the empty state until the fresh room list arrives.
    /// </summary>
    private void HandleClickPetBtn()
    {
        this.RefreshTypeBtnPressStatus();
        this.RefreshRewards();
        this.RefreshFubenList();
        CTeamFuBenSys.Instance.ClearRoomList();
        this.RefreshScrollView(false);
        CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
    }

    /// <summary>
    /// RefreshRewards reads the selected activity ID, so callers set it (SetBestActivityID) before
    /// this runs. The room list request uses the current activity's map level.
    /// </summary>
    private void HandleClickEquipBtn()
    {
        this.RefreshTypeBtnPressStatus();
        this.RefreshRewards();
        this.RefreshFubenList();
        CTeamFuBenSys.Instance.ClearRoomList();
        this.RefreshScrollView(false);
        CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
    }

    /// <summary>
    /// Dispatches by widget name. For row children, name is replaced by the parent row name so the
    /// shared TeamItem tail can find the room.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb != null)
        {
            string name = gb.name;
            int result = -1;
            bool isJoinClick = false;
            switch (name)
            {
                case "btn_creat":
                {
                    // While the player is already in a team, a prompt is shown first. If it
                    // succeeds, the same click is replayed 8 frames later, but only if the window
                    // is still open and no other prompting button was clicked meanwhile.
                    if (TeamSys.Instance.IsInTeam())
                    {
                        this.m_lastClickBtn = gb.name;
                        string clickBtnName = gb.name;
                        TeamSys.Instance.ShowInvalidTeamAreaTips(delegate (bool suc) {
                            if (suc)
                            {
                                TimerSys.Instance.AddFrameEvtByLeftFrame(delegate {
                                    if (this.m_open && (clickBtnName == this.m_lastClickBtn))
                                    {
                                        this.HandleWidgetClick(gb);
                                    }
                                }, 8);
                            }
                        });
                        return;
                    }
                    // Creating a room needs a loaded room list and at least one run left. Used
                    // runs equal to the configured maximum block it.
                    if ((CTeamFuBenSys.Instance.m_roomList == null) || (CTeamFuBenSys.Instance.m_roomList.times == ConstantsData.GetValue(0x3d092)))
                    {
                        WindowRoot.ShowTips(TextData.GetText(0x1414));
                        return;
                    }
                    // The confirm callback is stored statically on HandleTeamTipsWindow before
                    // that window opens. It receives the chosen reward multiplier and its diamond
                    // cost.
                    HandleTeamTipsWindow.m_okCallBack = delegate (int time, int daimond) {
                        if (this.timeVaue.Value <= 0)
                        {
                            this.timeVaue.Value = 2;
                            // The cost is checked against the current diamonds before any request
                            // is sent.
                            if (daimond > PackSys.CreateInstance().GetDiamond(false))
                            {
                                WindowRoot.ShowTips(TextData.GetText(0x61aee));
                            }
                            else
                            {
                                CSPackageBody body = new CSPackageBody {
                                    tworldRoomCreateReq = new CSTWorldRoomCreate()
                                };
                                Activity entry = (Activity) ResourceSys.Instance.GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID());
                                // A missing entry returns silently, with the guard already set to
                                // 2.
                                if (entry == null)
                                {
                                    return;
                                }
                                body.tworldRoomCreateReq.world_id = entry.maplevel;
                                body.tworldRoomCreateReq.reward_times = time;
                                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_CREATE, body, delegate (SCPackage pack) {
                                    if (pack.body.tworldRoomCreateRsp != null)
                                    {
                                        WindowRoot.ShowTips(TextData.GetText(0x61bb7));
                                        // On success, a local joined-room record is built with the
                                        // new room ID and the player as leader. The team window
                                        // then opens with state 0, where joins use state 1.
                                        CTeamFuBenSys.Instance.m_joinRoom = new SCTWorldRoomJoin {
                                            rid = pack.body.tworldRoomCreateRsp.rid,
                                            leader = (int) CAccMgr.Instance.RID
                                        };
                                        CTeamFuBenSys.Instance.m_rewardsTimes = time;
                                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, true, 0, string.Empty);
                                    }
                                    else
                                    {
                                        WindowRoot.ShowTips(TextData.GetText(0x1410));
                                    }
                                }, null, true, false, true);
                            }
                        }
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.team_tips_ui_window, true, 0, string.Empty);
                    break;
                }
                case "btn_join":
                {
                    if (TeamSys.Instance.IsInTeam())
                    {
                        this.m_lastClickBtn = gb.name;
                        string clickBtnName = gb.name;
                        TeamSys.Instance.ShowInvalidTeamAreaTips(delegate (bool suc) {
                            if (suc)
                            {
                                TimerSys.Instance.AddFrameEvtByLeftFrame(delegate {
                                    if (this.m_open && (clickBtnName == this.m_lastClickBtn))
                                    {
                                        this.HandleWidgetClick(gb);
                                    }
                                }, 8);
                            }
                        });
                        return;
                    }
                    if ((CTeamFuBenSys.Instance.m_roomList == null) || (CTeamFuBenSys.Instance.m_roomList.times == ConstantsData.GetValue(0x3d092)))
                    {
                        WindowRoot.ShowTips(TextData.GetText(0x1414));
                        return;
                    }
                    // Quick join sends rid 0 for the current map level. The button stays grey
                    // during the request and is restored in both the response and failure
                    // callbacks.
                    base.SetGray(gb.transform, true, false);
                    CSPackageBody body = new CSPackageBody {
                        tworldRoomJoinReq = new CSTWorldRoomJoin()
                    };
                    body.tworldRoomJoinReq.wid = CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel;
                    body.tworldRoomJoinReq.rid = 0;
                    WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body, delegate (SCPackage msg) {
                        if (msg.body.tworldRoomJoinRsp != null)
                        {
                            CTeamFuBenSys.Instance.m_rewardsTimes = msg.body.tworldRoomJoinRsp.reward_times;
                            CTeamFuBenSys.Instance.m_joinRoom = msg.body.tworldRoomJoinRsp;
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, true, 1, string.Empty);
                        }
                        else
                        {
                            WindowRoot.ShowTips(TextData.GetText(0x1410));
                        }
                        base.SetGray(gb.transform, false, false);
                    }, delegate {
                        base.SetGray(gb.transform, false, false);
                    }, true, false, true);
                    break;
                }
                case "joinbtn":
                    // The join button and the head icon live inside a row, so their parent name
                    // ("TeamItem"+index) is used. isJoinClick separates joining from viewing the
                    // leader.
                    name = gb.transform.parent.name;
                    isJoinClick = true;
                    break;
                case "ico":
                    name = gb.transform.parent.name;
                    break;
                // Locked and unlocked buttons both call SelectFuben. For a locked tier, only the
                // level-limit tip results.
                case "btn_diffcult1":
                case "btn_locked_diffcult1":
                    this.SelectFuben(1);
                    break;
                case "btn_locked_diffcult2":
                case "btn_diffcult2":
                    this.SelectFuben(2);
                    break;
                case "btn_locked_diffcult3":
                case "btn_diffcult3":
                    this.SelectFuben(3);
                    break;
                case "btn_locked_diffcult4":
                case "btn_diffcult4":
                    this.SelectFuben(4);
                    break;
                // Switching happens only on a real change. The best activity ID for the new type
                // is set before the handler, so its refreshes read the new selection.
                case "btn_equip":
                    if (CTeamFuBenSys.Instance.GetFightType() != TeamFubenType.Equip)
                    {
                        CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
                        CTeamFuBenSys.Instance.SetBestActivityID();
                        this.HandleClickEquipBtn();
                    }
                    break;
                case "btn_refresh":
                    // Resetting the counter keeps the automatic poll from firing right after a
                    // manual refresh.
                    this.m_delayPull = 0;
                    CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
                    break;
                case "btn_pet":
                    if (CTeamFuBenSys.Instance.GetFightType() != TeamFubenType.Pet)
                    {
                        CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
                        CTeamFuBenSys.Instance.SetBestActivityID();
                        this.HandleClickPetBtn();
                    }
                    break;
            }
            // "TeamItem7" gives Substring(8) = "7", so the result is 7.
            if (name.Contains("TeamItem"))
            {
                int.TryParse(name.Substring(8), out result);
                if (result == -1)
                {
                    return;
                }
                if (isJoinClick)
                {
                    // A row index at or beyond the current list size means the list changed since
                    // the row was drawn, so a tip is shown instead.
                    if (result >= CTeamFuBenSys.Instance.m_roomList.rooms.Count)
                    {
                        WindowRoot.ShowTips(TextData.GetText(0x140f));
                    }
                    else
                    {
                        this.JoinTeam(CTeamFuBenSys.Instance.m_roomList.rooms[result].rid);
                    }
                }
                else if (result >= CTeamFuBenSys.Instance.m_roomList.rooms.Count)
                {
                    WindowRoot.ShowTips(TextData.GetText(0x140f));
                }
                else
                {
                    // Clicking the head icon opens the room leader's info by leader ID.
                    this.LookInfo(CTeamFuBenSys.Instance.m_roomList.rooms[result].leader);
                }
            }
        }
    }

    /// <summary>
    /// Tier index 1 to 4 maps to activity ID start+index. A player below the level limit gets only
    /// a tip, whose format depends on the version's level-number setting. Otherwise the selection
    /// is stored, rewards and tiers redraw, the list is cleared to the empty state, and the
    /// room-list response redraws the rows with the position reset.
    /// </summary>
    private void SelectFuben(int index)
    {
        TeamFubenType fightType = CTeamFuBenSys.Instance.GetFightType();
        int startIDIndexByType = CTeamFuBenSys.Instance.GetStartIDIndexByType(fightType);
        Activity entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(startIDIndexByType + index) as Activity;
        if (entry.levellimit > CAccMgr.Instance.Level)
        {
            if (Version.Instance.IsLvNumberFormat())
            {
                WindowRoot.ShowTips(TextData.GetText(0x61bb8, new string[] { entry.levellimit.ToString() }));
            }
            else
            {
                WindowRoot.ShowTips(entry.levellimit + TextData.GetText(0x61bb8));
            }
        }
        else
        {
            CSPackageBody body = new CSPackageBody {
                tworldRoomListReq = new CSTWorldRoomList()
            };
            body.tworldRoomListReq.world_id = entry.maplevel;
            // The selected activity must be stored before RefreshRewards and RefreshFubenList,
            // because both read it back from CTeamFuBenSys.
            CTeamFuBenSys.Instance.SetSelectActivityID(startIDIndexByType + index);
            this.RefreshRewards();
            this.RefreshFubenList();
            CTeamFuBenSys.Instance.ClearRoomList();
            this.RefreshScrollView(false);
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_ROOM_LIST, body, delegate (SCPackage msg) {
                this.RefreshScrollView(true);
            }, null, true, false, true);
        }
    }

    /// <summary>
    /// The parameter is a room ID: callers pass rooms[i].rid or an invited rid. The same run check
    /// as room creation applies.
    /// </summary>
    private void JoinTeam(int index)
    {
        if ((CTeamFuBenSys.Instance.m_roomList == null) || (CTeamFuBenSys.Instance.m_roomList.times == ConstantsData.GetValue(0x3d092)))
        {
            WindowRoot.ShowTips(TextData.GetText(0x1414));
        }
        else
        {
            CSPackageBody body = new CSPackageBody {
                tworldRoomJoinReq = new CSTWorldRoomJoin()
            };
            body.tworldRoomJoinReq.rid = index;
            body.tworldRoomJoinReq.wid = CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel;
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body, delegate (SCPackage msg) {
                if (msg.body.tworldRoomJoinRsp != null)
                {
                    CTeamFuBenSys.Instance.m_joinRoom = msg.body.tworldRoomJoinRsp;
                    CTeamFuBenSys.Instance.m_rewardsTimes = msg.body.tworldRoomJoinRsp.reward_times;
                    // State 1 opens the team window for a joined room rather than a newly created
                    // one.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, true, 1, string.Empty);
                }
                else
                {
                    WindowRoot.ShowTips(TextData.GetText(0x1410));
                }
            }, delegate {
                // On request failure, the room list is requested again so stale rows get replaced.
                CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
            }, true, false, true);
        }
    }

    /// <summary>
    /// Counts calls. On the 60th call it resets and re-requests the room list for the current map
    /// level, so at one call per second the list refreshes about once a minute.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        this.m_delayPull++;
        if (this.m_delayPull >= 60)
        {
            this.m_delayPull = 0;
            CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
        }
    }

    /// <summary>
    /// Opens the PVP info window, with the given ID passed as the second argument.
    /// </summary>
    private void LookInfo(int index)
    {
        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, index, 0);
    }
}
