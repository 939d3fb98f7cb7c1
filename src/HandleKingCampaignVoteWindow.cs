/*
 * Drives the country king election vote window from a vote-info response cached in the UI temp
 * data pool, which must hold at least two candidate entries: index 0 is drawn on the blue/left
 * side and index 1 on the red/right side. Opening the window reads that response, works out the
 * player's own ranks and votes, fills both candidate headers, draws the requested tab (1 shows
 * declarations, 2 shows the rank lists) and sets the vote ratio slider. A vote goes to the server
 * and updates local counters at once. If the player's rank changes and is within the top 10, a
 * refresh is scheduled; it fetches the info again, puts it back in the pool and redraws the
 * current tab by force. Editing a declaration opens a separate announce window whose confirm
 * callback checks the length and then sends the text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleKingCampaignVoteWindow : WindowRoot
{
    /// <summary>
    /// Passed as the item size to both rank scroll views.
    /// </summary>
    private Vector2 m_rankItemScale = new Vector2(275f, 45f);                                                                                                                          //排名等级Item宽高

    private Transform m_declRoot = null;                                                                                                                                               //宣言界面根节点
    private Transform m_rankRoot = null;                                                                                                                                               //排名界面根节点

    /// <summary>
    /// 0 means no tab is drawn. OnTabClicked compares against this value, so after ClearData the
    /// next request for tab 1 or 2 always draws.
    /// </summary>
    private int m_state = 0;                                                                                                                                                           //1 -- 宣言记录 2--排名投票

    private Transform m_timerLabel = null;                                                                                                                                             //倒计时
    private string m_timerText = null;                                                                                                                                                 //倒计时文本

    private string m_voteTimerOver = null;                                                                                                                                             //投票时间结束倒计时文本
    private string m_voteText = null;                                                                                                                                                  //投票数

    /// <summary>
    /// Remains at its old value (0 after ClearData) when the player is not in the first candidate's
    /// rank list.
    /// </summary>
    private int m_selfKingRank = 0;                                                                                                                                                    //自身王位竞选排名
    private int m_selfChallRank = 0;                                                                                                                                                   //自身挑战竞选排名

    /// <summary>
    /// These are the player's own votes for each candidate, taken from role_votes. Together with
    /// buy_times they decide how many free votes are left.
    /// </summary>
    private int m_voteKing = 0;                                                                                                                                                        //对王位角色的投票数
    private int m_voteChall = 0;                                                                                                                                                       //对挑战角色的投票数

    /// <summary>
    /// Compared with the player's RID to decide whether the right declaration edit button appears.
    /// </summary>
    private int m_challengerRid = 0;                                                                                                                                                   //挑战者id

    /// <summary>
    /// Read once in CreateWindow and not refreshed later. The countdown subtracts the current
    /// server time in seconds from it.
    /// </summary>
    private int m_voteEndTS = 0;                                                                                                                                                       //投票的截止时间

    /// <summary>
    /// Holds the entry fetched from the pool. Local vote counts, buy_times and declarations are
    /// written straight into it after server replies.
    /// </summary>
    private tortador.SCCountryKingElectVoteInfoRsp m_data = null;

    private TortaDorLimitScrollView m_leftScrollView = null;                                                                                                                              //左侧滑动界面
    private TortaDorLimitScrollView m_rightScrollView = null;                                                                                                                             //右侧滑动界面
    private GameObject m_rankItem = null;                                                                                                                                              //排名Item

    private Transform m_fxTrans = null;                                                                                                                                                //特效根节点
    /// <summary>
    /// The effect's starting position. Each update offsets from this value, so repeated slider
    /// updates do not push the effect further each time.
    /// </summary>
    private Vector3 m_fxPosBak = Vector3.zero;

    /// <summary>
    /// Remembers which side's declaration is being edited. It is read only when the server answers
    /// in SendDecl, so it must be set before the announce window opens.
    /// </summary>
    private bool m_declRight = false;

    /// <summary>
    /// Set while a vote request is in flight, so extra clicks are ignored until the reply or
    /// failure callback clears it.
    /// </summary>
    private bool m_isSending = false;
    /// <summary>
    /// Handle of the pending delayed refresh, -1 when none has been added. It is removed before a
    /// new one is added, so only one refresh waits at a time.
    /// </summary>
    private int m_refreshEvt = -1;

    /// <summary>
    /// One-time lookups of nodes, texts and the vote end time, done before any InitWindow call uses
    /// them.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_rankRoot = GetTrans("rank");
        m_declRoot = GetTrans("xuanyan");

        m_voteText = TextData.GetText(2000330);
        m_timerText = TextData.GetText(2000321);
        m_voteTimerOver = TextData.GetText(2000341);

        m_timerLabel = GetTrans("label_time");
        m_rankItem = GetTrans("kingMemberItem").gameObject;
        // The rank item is only a template copied by the scroll views, so the original stays
        // hidden.
        SetActive(m_rankItem, false);
        m_voteEndTS = CCountrySys.Instance.m_countryInfo.m_kingVoteEndTime;

        m_fxTrans = GetTrans(GetTrans("Top"), "fx_guowang_toupiao");
        // The effect node is optional; without it m_fxPosBak stays zero and SetKingChallengerVote
        // skips moving it.
        if (null != m_fxTrans)
            m_fxPosBak = m_fxTrans.localPosition;
    }

    /// <summary>
    /// Opening fills the window from pooled data. Closing resets cached counts and cancels any
    /// pending refresh.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, false, false, -1);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            ClearData();
        }
    }

    private void ClearData()
    {
        m_selfKingRank = 0;
        m_selfChallRank = 0;

        m_voteKing = 0;
        m_voteChall = 0;

        m_challengerRid = 0;

        m_state = 0;

        TimerSys.Instance.RemoveTimerEvt(m_refreshEvt);
    }

    /// <summary>
    /// The order matters. Ranks, the player's votes and the challenger RID must be known before the
    /// tab is drawn, because SetEditDeclBtnActive and SetVoteBtnInfo read them. focre makes
    /// RefreshWindow redraw a tab that is already shown.
    /// </summary>
    private void InitWindowDetail(int state, bool focre = false)
    {
        GetDataFromDataPool();
        // With fewer than two entries the window closes itself instead of drawing. InitWindow(false)
        // runs ClearData and cancels any pending refresh.
        if (InvalidDataCheck())
        {
            InitWindow(false);
            return;
        }
        InitSelfVotesAndRank();
        SetKingChallengerInfo();
        OnTabClicked(state, focre);
        SetKingChallengerVote();
    }

    /// <summary>
    /// Both scroll views are created lazily, so either may still be null if tab 2 was never opened.
    /// </summary>
    protected override void ClearMemory()
    {
        if (m_leftScrollView != null)
        {
            m_leftScrollView.ClearAndDestoryFromMemory();
        }
        if (m_rightScrollView != null)
        {
            m_rightScrollView.ClearAndDestoryFromMemory();
        }

        m_rankItem = null;

        base.ClearMemory();
    }

    #region init
    private void GetDataFromDataPool()
    {
        m_data = (tortador.SCCountryKingElectVoteInfoRsp)UITempDataPool.GetData(EnumUITempData.ETD_KingVoteData);
    }

    /// <summary>
    /// The fields are not reset here. FindSelfRank only writes a rank when it finds the player, and
    /// the vote counts only change when a matching entry exists.
    /// </summary>
    private void InitSelfVotesAndRank()
    {
        if (InvalidDataCheck())
            return;

        FindSelfRank(m_data.infos[0].rank, ref m_selfKingRank);
        FindSelfRank(m_data.infos[1].rank, ref m_selfChallRank);

        m_challengerRid = m_data.infos[1].rid;

        // Each role_votes entry is checked against the first candidate and then the second;
        // continue skips the second check once the entry matches the first.
        for (int i = 0; i < m_data.role_votes.Count; i++)
        {
            if (m_data.role_votes[i].rid == m_data.infos[0].rid)
            {
                m_voteKing = m_data.role_votes[i].votes;
                continue;
            }

            if (m_data.role_votes[i].rid == m_data.infos[1].rid)
            {
                m_voteChall = m_data.role_votes[i].votes;
                continue;
            }
        }
    }

    /// <summary>
    /// A linear scan that skips null entries and stops at the first entry whose rid is the player's
    /// RID. If there is no match, rank is left as it was.
    /// </summary>
    private void FindSelfRank(List<tortador.KingVoteRankItem> ranks, ref int rank)
    {
        for (int i = 0; i < ranks.Count; i++)
        {
            tortador.KingVoteRankItem item = ranks[i];
            if (item == null)
                continue;

            if (item.rid != CAccMgr.Instance.RID)
                continue;

            rank = item.rank;
            return;
        }
    }
    #endregion

    #region btn click
    /// <summary>
    /// Clicks are dispatched by GameObject name, so renaming a prefab node silently disconnects its
    /// button. The left vote button targets infos[0] and the right one targets infos[1].
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (gb == null || !CheckBtnCanClick(gb, false))
            return;

        base.HandleWidgetClick(gb);

        string name = gb.name;
        switch (name)
        {
            case "btn_yeqian1":
                OnTabClicked(1);
                break;
            case "btn_yeqian2":
                OnTabClicked(2);
                break;
            case "btn_hide":
                InitWindow(false);
                break;
            case "Btn_leftdecl":
                OnDeclBtnClick(false);
                break;
            case "Btn_rightdecl":
                OnDeclBtnClick(true);
                break;
            case "btn_left":
                SendVoteBtnClick(true);
                break;
            case "btn_right":
                SendVoteBtnClick(false);
                break;
        }
    }
    #endregion

    /// <summary>
    /// Updates the countdown label once per second while the window is open.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();

        RefreshVoteEndTime();
    }

    /// <summary>
    /// Recomputes the vote buttons from the current VIP level and counters whenever the window
    /// regains focus.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();

        SetVoteBtnInfo();
    }

    /// <summary>
    /// For example, with an end time of 1000 and a current time of 940, sec is 60 and the label
    /// shows the timer text followed by 60 seconds formatted. At zero or below, the label shows the
    /// end text instead.
    /// </summary>
    private void RefreshVoteEndTime()
    {
        int sec = m_voteEndTS - TimerSys.Instance.GetCurrentDateTime();
        if (sec <= 0)
        {
            SetLabel(m_timerLabel, m_voteTimerOver);
            return;
        }

        SetLabel(m_timerLabel, TortaDorString.LinkString(new object[] { m_timerText, TortaDorTools.GetSecToStr(sec) }));
    }

    private void OnDeclBtnClick(bool right)
    {
        m_declRight = right;

        ShowAnnounceWindow();
    }

    /// <summary>
    /// Asking for the tab already shown does nothing unless force is set. Values other than 1 and 2
    /// store the state but draw nothing, so opening with the default state 0 shows no tab.
    /// </summary>
    private void OnTabClicked(int state, bool force = false)
    {
        if (state == m_state && !force)
            return;

        m_state = state;
        switch (m_state)
        {
            case 1:
                InitDeclartion();
                break;
            case 2:
                InitVoteRank();
                break;
        }
    }

    #region rank
    /// <summary>
    /// Each scroll view is created and initialised only once. The item callback and item count are
    /// set on every call, so a refreshed m_data is picked up. resetPos moves the drag camera back
    /// to y 84, and its SpringPosition is disabled so it stops sliding.
    /// </summary>
    private void InitScrollView(bool resetPos = true)
    {
        if (InvalidDataCheck())
            return;

        if (m_leftScrollView == null)
        {
            Transform leftScrollViewTrans = GetTrans(GetTrans(m_rankRoot, "left"), "rank_scroll_view_root_left");

            GameObject leftViewGo = leftScrollViewTrans.gameObject;
            m_leftScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(leftViewGo);
            m_leftScrollView.Init(leftScrollViewTrans, m_rankItem, null, null, null, m_rankItemScale, new Vector2(1, 5), LimitScrollViewDirection.SVD_Vertical, true, null, 0.0f);

            // Moves the child of the same name inside the scroll root 120 units to the left.
            GetTrans(leftScrollViewTrans, "rank_scroll_view_root_left").transform.localPosition = new Vector3(-120f, 0, 0);
        }
        m_leftScrollView.SetInitItemCall(delegate (Transform trans, int index)        //设置Item数据初始化函数
        {
            SetKingRankItem(trans, index);
        });
        m_leftScrollView.InitItemCount(m_data.infos[0].rank.Count, resetPos);
        UIDraggableCamera leftDragableCamera = m_leftScrollView.getDraggableCamera();
        if (leftDragableCamera != null)
        {
            if (resetPos)
                leftDragableCamera.transform.localPosition = new Vector3(0, 84, 0);
            SpringPosition leftSpringPos = leftDragableCamera.GetComponent<SpringPosition>();
            if (leftSpringPos != null)
                leftSpringPos.enabled = false;
        }

        if (m_rightScrollView == null)
        {
            Transform rightScrollViewTrans = GetTrans(GetTrans(m_rankRoot, "right"), "rank_scroll_view_root_right");

            GameObject rightGo = rightScrollViewTrans.gameObject;
            m_rightScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(rightGo);
            m_rightScrollView.Init(rightScrollViewTrans, m_rankItem, null, null, null, m_rankItemScale, new Vector2(1, 5), LimitScrollViewDirection.SVD_Vertical, true, null, 0.0f);

            GetTrans(rightScrollViewTrans, "rank_scroll_view_root_right").transform.localPosition = new Vector3(-120f, 0, 0);
        }
        m_rightScrollView.SetInitItemCall(delegate (Transform trans, int index)
        {
            SetChallRankItem(trans, index);
        });
        m_rightScrollView.InitItemCount(m_data.infos[1].rank.Count, resetPos);
        UIDraggableCamera rightDragableCamera = m_rightScrollView.getDraggableCamera();
        if (rightDragableCamera != null)
        {
            if (resetPos)
                rightDragableCamera.transform.localPosition = new Vector3(0, 84, 0);
            SpringPosition rightSpringPos = rightDragableCamera.GetComponent<SpringPosition>();
            if (rightSpringPos != null)
                rightSpringPos.enabled = false;
        }

        // Depth is set one frame later, after the scroll views have laid out their items.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate ()
        {
            if (m_rightScrollView != null)
                m_rightScrollView.SetDepth();
            if (m_leftScrollView != null)
                m_leftScrollView.SetDepth();
        }, 1);
    }

    /// <summary>
    /// Index points straight into the first candidate's rank list, which is also the count given to
    /// InitItemCount.
    /// </summary>
    private void SetKingRankItem(Transform trans, int index)
    {
        SetRankItem(trans, index, m_data.infos[0].rank[index]);
    }

    private void SetChallRankItem(Transform trans, int index)
    {
        SetRankItem(trans, index, m_data.infos[1].rank[index]);
    }
    #endregion

    #region rank item
    /// <summary>
    /// The item is renamed after the ranked role's rid, and null entries leave the reused item
    /// unchanged.
    /// </summary>
    private void SetRankItem(Transform trans, int index, tortador.KingVoteRankItem data)
    {
        if (trans == null || data == null)
            return;

        trans.name = "guild_" + data.rid;
        Transform name = GetTrans(trans, "name");
        Transform vip = GetTrans(trans, "VIPRoot");
        Transform vote = GetTrans(trans, "num");
        Transform gender = GetTrans(trans, "gender");
        Transform rank = GetTrans(trans, "rank");

        SetLabel(rank, data.rank);
        SetLabel(vote, data.votes);
        SetLabel(name, data.name);
        SetVipTrans(vip, data.vip, true);
        SetSex(gender, data.avatar);
    }
    #endregion

    /// <summary>
    /// A missing avatar entry hides the gender label. A sex value of 1 shows the male symbol, and
    /// any other value shows the female one. The bracketed hex is label colour markup.
    /// </summary>
    private void SetSex(Transform trans, int avatar)
    {
        zenrelin.ResAvatar sex = (zenrelin.ResAvatar)ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(avatar);
        if (sex == null)
        {
            SetActive(trans, false);
            return;
        }

        if (sex.sex == 1)//1 male;2 female 
        {
            SetActive(trans, true);
            SetLabel(trans, "[26d4df]♂");
        }
        else
        {
            SetActive(trans, true);
            SetLabel(trans, "[f51414]♀");
        }
    }

    #region declaration
    /// <summary>
    /// Highlights tab 1 and shows the declaration page. An empty declaration leaves whatever text
    /// the label already holds.
    /// </summary>
    private void InitDeclartion()
    {
        //btn highlight
        SetActive(GetTrans(GetTrans("btn_yeqian1"), "btn_select"), true);
        SetActive(GetTrans(GetTrans("btn_yeqian2"), "btn_select"), false);

        SetActive(m_rankRoot, false);
        SetActive(m_declRoot, true);

        SetEditDeclBtnActive();

        if (!string.IsNullOrEmpty(m_data.infos[0].declaration))
            SetLabel(GetTrans(GetTrans(m_declRoot, "left"), "ContentInputLabel"), m_data.infos[0].declaration);

        if (!string.IsNullOrEmpty(m_data.infos[1].declaration))
            SetLabel(GetTrans(GetTrans(m_declRoot, "right"), "ContentInputLabel"), m_data.infos[1].declaration);

        SetVoteBtnInfo();
    }

    /// <summary>
    /// Both edit buttons start hidden. A player with the president job gets only the left button
    /// and returns early, so a president who is also the challenger never sees the right one. The
    /// challenger gets the right button.
    /// </summary>
    private void SetEditDeclBtnActive()
    {
        Transform leftBtn = GetTrans(m_declRoot, "Btn_leftdecl");
        Transform rightBtn = GetTrans(m_declRoot, "Btn_rightdecl");

        SetActive(leftBtn, false);
        SetActive(rightBtn, false);

        if (CCountrySys.Instance.GetCurrentJob() == (int)CCountrySys.JOB.PRESIDENT)  //具有修改权限
        {
            SetActive(leftBtn, true);
            return;
        }

        if (CAccMgr.Instance.RID == m_challengerRid)//角色id为挑战者才具有权限
        {
            SetActive(rightBtn, true);
        }
    }
    #endregion

    #region vote and ranklist
    /// <summary>
    /// Highlights tab 2, shows the rank page and rebuilds both lists with their scroll positions
    /// reset.
    /// </summary>
    private void InitVoteRank()
    {
        SetActive(GetTrans(GetTrans("btn_yeqian1"), "btn_select"), false);
        SetActive(GetTrans(GetTrans("btn_yeqian2"), "btn_select"), true);

        SetActive(m_rankRoot, true);
        SetActive(m_declRoot, false);

        SetVoteBtnInfo();

        InitScrollView(true);
    }

    /// <summary>
    /// Votes cast minus votes bought gives the free votes already used. For example, 3 VIP vote
    /// times with 2 votes for each side and 1 bought gives 3 - (4 - 1) = 0, so both buttons show a
    /// diamond price. Both buttons share the same free count.
    /// </summary>
    private void SetVoteBtnInfo()           //设置投票
    {
        int vipTimes = ((zenrelin.VIP)ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(VipSys.Instance.GetVipLv())).votetimes;
        int freeTime = vipTimes - (m_voteChall + m_voteKing - m_data.buy_times);

        Transform topTrans = GetTrans("Top");
        SetVoteBtn(GetTrans(topTrans, "toupiao_blue"), GetTrans(topTrans, "btn_left"), m_voteKing, freeTime, m_data.buy_times);
        SetVoteBtn(GetTrans(topTrans, "toupiao_red"), GetTrans(topTrans, "btn_right"), m_voteChall, freeTime, m_data.buy_times);
    }

    /// <summary>
    /// When free, the button shows the remaining count. Otherwise the price is looked up with type
    /// 21 and tier buyTimes + 1, capped at 4: 0 purchases gives tier 1, and 5 purchases still gives
    /// tier 4.
    /// </summary>
    private void SetVoteBtn(Transform root, Transform btn, int voteCount, int freeTime, int buyTimes)
    {
        bool isFree = freeTime > 0;
        SetActive(GetTrans(btn, "diamond"), !isFree);
        SetActive(GetTrans(btn, "Label_free"), isFree);

        SetLabel(GetTrans(root, "Label_vote"), TortaDorString.LinkString(new object[] { m_voteText, voteCount }));
        if (isFree)
        {
            SetLabel(GetTrans(GetTrans(btn, "Label_free"), "num_piao"), TextData.GetText(2000334, new string[] { freeTime.ToString() }));
            return;
        }

        zenrelin.BuytimesID tempID = new zenrelin.BuytimesID(21, buyTimes + 1 > 4 ? 4 : buyTimes + 1);
        zenrelin.Buytimes buyData = (zenrelin.Buytimes)ResourceSys.Instance.GetEntry<zenrelin.ResBuytimesList>(tempID);
        SetLabel(GetTrans(GetTrans(btn, "diamond"), "num"), buyData.coinnum);
    }

    /// <summary>
    /// Sends one vote for the chosen candidate. Both the reply callback and the failure callback
    /// clear m_isSending, so the button unlocks either way.
    /// </summary>
    private void SendVoteBtnClick(bool isKing)
    {
        if (m_isSending)
            return;

        m_isSending = true;

        tortador.CSPackageBody package = new tortador.CSPackageBody();
        package.countryKingElectVote = new tortador.CSCountryKingELectVote();
        package.countryKingElectVote.rid = isKing ? m_data.infos[0].rid : m_data.infos[1].rid;
        package.countryKingElectVote.num = 1;

        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE, package,
            delegate (tortador.SCPackage msg)
            {
                m_isSending = false;
                if (msg == null || msg.body == null || msg.body.countryKingElectVoteRsp == null)
                    return;

                tortador.SCCountryKingElectVoteRsp rspMsg = msg.body.countryKingElectVoteRsp;
                if (rspMsg.is_success)
                {
                    WindowRoot.ShowTips(TextData.GetText(2000337));

                    int rank = rspMsg.my_rank;
                    bool isDiamond = rspMsg.is_diamond;
                    // The stored ranks are only updated when data is fetched again. For example, a
                    // stored rank of 12 and a reply of 9 gives needRefresh true, while a reply of
                    // 11 stays false because it is above 10.
                    bool needRefresh = (isKing ? (rank != m_selfKingRank) : (rank != m_selfChallRank)) && rank <= 10;

                    // Counters are updated locally so the buttons and slider change at once,
                    // without waiting for a refresh.
                    if (isKing)
                    {
                        ++m_voteKing;
                        m_data.infos[0].votes += 1;
                    }
                    else
                    {
                        ++m_voteChall;
                        m_data.infos[1].votes += 1;
                    }
                    // A paid vote raises buy_times, which keeps the free count in SetVoteBtnInfo
                    // correct and moves the next price to a higher tier.
                    if (isDiamond)
                    {
                        ++m_data.buy_times;
                    }
                    SetVoteBtnInfo();
                    SetKingChallengerVote();

                    if (needRefresh)
                    {
                        // Any earlier pending refresh is cancelled, so several quick votes lead to
                        // one refresh 5.1 seconds after the last qualifying vote.
                        TimerSys.Instance.RemoveTimerEvt(m_refreshEvt);
                        m_refreshEvt = TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                            {
                                RefreshWindow(m_state);
                            }, 5.1f);
                    }
                }
                else
                {
                    // Only a level below the required one shows an error dialog. Other failures
                    // change nothing on screen.
                    int level = CAccMgr.Instance.Level;
                    int limit = rspMsg.need_level;
                    if (level < limit)
                    {
                        HandleErrorWindow.m_contentStr = TextData.GetText(2000340, new string[] { rspMsg.need_level.ToString() });
                        HandleErrorWindow.m_yesTextID = 2000101;
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                    }
                }
            },
            delegate ()
            {
                m_isSending = false;
            }
        );
    }

    /// <summary>
    /// Requests fresh vote info with an empty body. The reply replaces the pooled entry and redraws
    /// the same tab by force, because m_state has not changed. A reply with any missing part is
    /// ignored.
    /// </summary>
    private void RefreshWindow(int state)
    {
        tortador.CSPackageBody package = new tortador.CSPackageBody();
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE_INFO, package,
            delegate (tortador.SCPackage rmsg)
            {
                if (rmsg == null || rmsg.body == null || rmsg.body.countryKingElectVoteInfoRsp == null)
                    return;

                tortador.SCCountryKingElectVoteInfoRsp msg = rmsg.body.countryKingElectVoteInfoRsp;

                UITempDataPool.InsetData(EnumUITempData.ETD_KingVoteData, msg);
                InitWindowDetail(state, true);
            },
            null, true, false, null, false
        );
    }

    /// <summary>
    /// Empty text is not sent. On any reply, the announce window closes and the text is written to
    /// the side chosen by m_declRight, both in m_data and on its label; the reply's contents are
    /// not read.
    /// </summary>
    private void SendDecl(string decl)
    {
        if (string.IsNullOrEmpty(decl))
        {
            return;
        }

        tortador.CSPackageBody package = new tortador.CSPackageBody();
        package.countryKingElectVoteSetNotice = new tortador.CSCountryKingELectSetNotice();
        package.countryKingElectVoteSetNotice.notice = decl;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_SET_NOTICE, package,
            delegate (tortador.SCPackage msg)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_announce_ui_window, false);

                Transform trans = null;
                if (m_declRight)
                {
                    trans = GetTrans(GetTrans(m_declRoot, "right"), "ContentInputLabel");
                    m_data.infos[1].declaration = decl;
                }
                else
                {
                    trans = GetTrans(GetTrans(m_declRoot, "left"), "ContentInputLabel");
                    m_data.infos[0].declaration = decl;
                }

                SetLabel(trans, decl);
            }
        );
    }
    #endregion

    #region num
    /// <summary>
    /// The blue header shows infos[0] and the red header shows infos[1].
    /// </summary>
    private void SetKingChallengerInfo()
    {
        if (InvalidDataCheck())
            return;

        SetTopNodeInfo(GetTrans("head_blue"), m_data.infos[0]);
        SetTopNodeInfo(GetTrans("head_red"), m_data.infos[1]);
    }

    /// <summary>
    /// An avatar id with no resource entry hides the head icon, and SetSex hides the gender label
    /// for the same case.
    /// </summary>
    private void SetTopNodeInfo(Transform trans, tortador.KingElectVoteItem data)
    {
        SetLabel(GetTrans(trans, "name"), data.name);
        SetLabel(GetTrans(trans, "label_vote"), data.votes);
        SetVipTrans(GetTrans(trans, "vip"), data.vip, true);
        SetSex(GetTrans(trans, "gender"), data.avatar);

        Transform avatarIcon = GetTrans(trans, "ico_head");
        zenrelin.ResAvatar avatar = (zenrelin.ResAvatar)ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(data.avatar);
        if (avatar == null)
        {
            SetActive(avatarIcon, false);
            return;
        }
        SetActive(avatarIcon, true);
        LoadIcon(avatarIcon, avatar.head1);
    }
    #endregion

    /// <summary>
    /// The slider value is the first candidate's share of all votes: 30 against 10 gives 0.75. With
    /// no votes at all it stays at 0.5, which also avoids dividing by zero.
    /// </summary>
    private void SetKingChallengerVote()
    {
        if (InvalidDataCheck())
            return;

        SetLabel(GetTrans(GetTrans("PassageRoot"), "label_vote_l"), m_data.infos[0].votes);
        SetLabel(GetTrans(GetTrans("PassageRoot"), "label_vote_r"), m_data.infos[1].votes);

        float value = 0.5f;
        if (m_data.infos[0].votes != 0 || m_data.infos[1].votes != 0)
            value = ((float)m_data.infos[0].votes) / (m_data.infos[0].votes + m_data.infos[1].votes);

        SetSlider(GetTrans("PassageRoot"), value);

        // The effect is hidden when one side holds almost all votes (below 0.1% or above 99.9%).
        SetActive(m_fxTrans, !(value > 0.999 || value < 0.001));//内部显示特效

        if (m_fxTrans != null)
        {
            // The effect moves right in proportion to the share: 0.75 gives 577.5 units from its
            // saved position.
            float offset = 770f * value;
            m_fxTrans.localPosition = new Vector3(m_fxPosBak.x + offset, m_fxPosBak.y, m_fxPosBak.z);
        }
    }

    #region other
    /// <summary>
    /// True means the data cannot be drawn: it is missing, or it has fewer than the two candidate
    /// entries that every infos[0] and infos[1] access needs.
    /// </summary>
    private bool InvalidDataCheck()
    {
        if (m_data == null || m_data.infos == null || m_data.infos.Count < 2)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region announce
    /// <summary>
    /// Given to the announce window as its title callback.
    /// </summary>
    private void SetAnnounceWindowTitle(Transform target)
    {

        Transform titleTrans = GetTrans(target, "title");
        SetLabel(GetTrans(titleTrans, "label"), TextData.GetText(2000338));//2000338;宣言
    }

    /// <summary>
    /// Accepts text of 1 up to the configured limit in characters, inclusive. The same constant
    /// caps input in ShowAnnounceWindow, so both limits stay the same.
    /// </summary>
    private bool CheckAnnounceIsEligible(string announce)
    {
        if (NullUtil.IsNull(announce))
        {
            return false;
        }

        int charCount = TortaDorTools.GetCharacterCount(announce);
        if (charCount > (int)ConstantsData.GetValue((int)ConstantsEnum.ID_501551) || charCount <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Confirm callback of the announce window. Rejected text shows a tip and leaves the window
    /// open. Accepted text is sent, and the window closes only when the server replies.
    /// </summary>
    private void SetAnnounce(string announce)
    {
        if (!CheckAnnounceIsEligible(announce))
        {
            ShowTips(TextData.GetText(2000331));
            return;
        }

        SendDecl(announce);
    }

    /// <summary>
    /// The delegate runs once the window manager has set the status. Showing wires the title and
    /// confirm callbacks, sets the input limit and clears the input; hiding removes the delegates.
    /// </summary>
    private void ShowAnnounceWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_announce_ui_window, RessType.RT_Window, show, 0, "", delegate ()
        {
            HandleGuildAnnounceWindow window = TortaDorUITools.GetGuildAnnounceWindow();

            if (NullUtil.IsNull(window))
            {
                return;
            }

            if (show)
            {
                window.m_titleInit = SetAnnounceWindowTitle;//设置界面标题
                window.m_onConfirmClicked = SetAnnounce;
                window.SetInputChartLimit((int)ConstantsData.GetValue((int)ConstantsEnum.ID_501551));
                window.RefreshWindow("");

                return;
            }

            window.ClearDelegate();
            return;
        });
    }
    #endregion
}
