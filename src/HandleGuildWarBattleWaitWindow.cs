/*
 * Runs the guild-war waiting screen: two guild panels, a title and countdown, a bottom name bar,
 * and a vertical list of fight reports split by round separator rows. CreateWindow loads the row
 * prefabs and registers event handlers. Opening the window fills the guild panels, builds the list
 * from CGuildWarSys's report dictionary and starts a half-second timer. Rows come from two
 * used/free pools, are placed one row height apart through the shared m_lastItemPos, and are
 * scrolled by tweening a draggable camera. Reports that arrive later are queued as list indices,
 * and Update shows one every 0.2 s, moving the camera one row each time.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildWarBattleWaitWindow : GuildWarWaitRoot
{
    string m_recordItemName = "guildwar_battle_item";
    /// <summary>
    /// Its y of 83 is the row height. SetTrans uses it as the spacing between rows, and both
    /// ShowRecordScrollView and addMsgItem use it as the step the camera moves per row.
    /// </summary>
    Vector2 m_infoScrollViewScale = new Vector2(0, 83);
    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
    /// <summary>
    /// Holds a single start position, (0, 90), which SetTrans returns to whenever it places row 0.
    /// </summary>
    List<Vector3> m_itemStartPosList = new List<Vector3>();
    /// <summary>
    /// Running placement cursor shared across SetTrans calls. Each placed row moves it up by one
    /// row height, so rows must be placed in index order after row 0.
    /// </summary>
    Vector3 m_lastItemPos = Vector3.zero;
    GameObject m_record_item;
    GameObject m_record_line_item;
    /// <summary>
    /// Pool of fight-report row transforms currently shown; ScrollViewClear moves them into
    /// m_canUseTransListHash.
    /// </summary>
    List<Transform> m_hasUsedTransListHash = new List<Transform>();
    /// <summary>
    /// Free fight-report rows that addMsgItem takes from the front before it instantiates a new
    /// one.
    /// </summary>
    List<Transform> m_canUseTransListHash = new List<Transform>();
    /// <summary>
    /// Same pair of pools as above, but for round separator rows built from the line prefab.
    /// </summary>
    List<Transform> m_hasUsedTransListHash_line = new List<Transform>();
    List<Transform> m_canUseTransListHash_line = new List<Transform>();
    //--------------------------
    int m_scrollViewMoveHeight = 190;
    Transform m_rootTrans;
    float m_totalScrollViewHeight = 0;
    /// <summary>
    /// Rows currently in the list, in display order; every row index passed to addMsgItem and
    /// SetItemShow indexes into this list.
    /// </summary>
    List<CGuildWarSys.FightReport> m_fightRecordList = new List<CGuildWarSys.FightReport>();
    Vector3 m_dragCameraStartPos;
    /// <summary>
    /// Camera target that addMsgItem advances by one row for each animated add.
    /// ShowRecordScrollView sets it so that later adds continue from the end of the list.
    /// </summary>
    Vector3 m_addToPos = new Vector3();
    /// <summary>
    /// FIFO of row indices that are already in m_fightRecordList but not yet built; Update drains
    /// it one entry at a time.
    /// </summary>
    List<int> m_newAddRecordIndexBuff = new List<int>();
    UIDraggableCamera m_draggableCamera;
    TortaDorScollView m_RecordScrollView;
    Transform m_titleTrans;
    Transform m_LeftGuildRootTrans;
    Transform m_RightGuildRootTrans;
    Transform m_roundTitleTrans;
    TortaDorLimitScrollView m_recordScrollView;

    //--------------window prop---------------------
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base call, so the base window state is initialised with
        // the camera in place.
        this.InitCamera(open, true, -1, false);
        base.InitWindow(open, state);

        if (open)
        {
            // Fills the labels, builds the record list and starts the timer only when the window
            // is being opened.
            InitWindowDetail();
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module74, false);
        }
        else
        {
            // On close, the repeating UpdateServeTime call is stopped unless both real-time memory
            // clearing flags are set.
            CleanWindowDetial();

            if (!(GameRoot.Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME))
            {
                CancelInvoke();
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        //调整左右的锚点,这里默认是1136*640，需要根据实际情况进行调整
        float w = Screen.width * 1f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight();
        this.GetTrans("anchor_left").localPosition = new Vector3(-w / 2, this.GetTrans("anchor_left").localPosition.y, this.GetTrans("anchor_left").localPosition.z);
        this.GetTrans("anchor_right").localPosition = new Vector3(w / 2, this.GetTrans("anchor_right").localPosition.y, this.GetTrans("anchor_right").localPosition.z);

        m_rootTrans = this.GetTrans("scroll_view_root");
        // Both row prefabs are loaded once here. addMsgItem later clones them whenever its free
        // pools are empty.
        m_record_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, m_recordItemName, RessStorgeType.RST_Never, null);
        m_record_line_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, "guildwar_battle_line_item", RessStorgeType.RST_Never, null);

        //------------------排队滚动view-------------------
        CScrollConstruct cSConstruct1 = new CScrollConstruct(m_record_item, m_infoScrollViewScale, 1, null);
        m_cscList.Clear();
        m_cscList.Add(cSConstruct1);
        //-------------------------

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateMatchTime, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
            SetLabel(m_waitTimeTrans, TextData.GetText(160048));
            SetLabel(m_titleTrans, CGuildWarSys.Instance.GetTitleStr());
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
            InitGuildTeamInfo();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
            ShowAddNewFightRecord((CGuildWarSys.FightReport)p1, (int)p2);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
            // p1 carries the remaining seconds as a boxed int, so the cast throws if any other
            // type is sent.
            int leftSecond = (int)p1;

            
            // While a sync state is active, the timer text uses the current round and the title is
            // refreshed. Otherwise it shows the previous round, one less than GetCurFightRound.
            if (CGuildWarSys.Instance.GetSyncGameState() != CGuildWarSys.SyncGameState.None)
            {
                SetLabel(m_titleTrans, CGuildWarSys.Instance.GetTitleStr());
                SetLabel(m_waitTimeTrans, CGuildWarSys.Instance.GetTimerString(leftSecond, CGuildWarSys.Instance.GetCurFightRound()));
            }
            else
            {
                SetLabel(m_waitTimeTrans, CGuildWarSys.Instance.GetTimerString(leftSecond, CGuildWarSys.Instance.GetCurFightRound()-1));
            }
        });
        //-------ShowBattleWaitWindowReportScroll----
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_ShowBattleWaitWindowReportScroll, delegate(EEventType eventID, System.Object p1, System.Object p2)
        {
            // The handler ignores the event while the window is closed, because
            // ShowReportScrollView needs m_draggableCamera, which is set only when the list is
            // built.
            if (m_open)
            {
                this.ShowReportScrollView(true);
            }
        });
        m_LeftGuildRootTrans = GetTrans("guild_root_1");
        m_RightGuildRootTrans = GetTrans("guild_root_2");
        m_waitTimeTrans = this.GetTrans(GetTrans("title_root"), "txt_time");
        m_titleTrans = this.GetTrans(GetTrans("title_root"), "txt_title");

        //聊天相对路径
        m_nameRoot = this.GetTrans("nameroot");
        m_roundTitleTrans = this.GetTrans("txt_round_title");
    }

    void InitWindowDetail()
    {
        // With no guild info, the name becomes an empty string, so the base chat code gets a value
        // that is never null.
        if (GuildSys.Instance.getGuildInfo() == null)
        {
            m_guildName = "";
        }
        else
        {
            m_guildName = GuildSys.Instance.getGuildInfo().name;
        }
        
        InitChatBubble();
        // Passing false deactivates the bottom bar. It stays hidden until ShowRecordScrollView or
        // Update finds at least one record.
        HideBottomInfo(false);
        InitGuildInfo();
        //-------Title-----------
        SetLabel(m_titleTrans, CGuildWarSys.Instance.GetTitleStr());
        SetLabel(m_waitTimeTrans, TextData.GetText(160049));
        SetActive(m_roundTitleTrans, false);
        //-------定时取时间-------
        InvokeRepeating("UpdateServeTime", 0, 0.5f);
    }

    void InitBottomInfo()
    {
        // The own_name and enemy_name widgets are slots for the two sides. For team one the
        // player's guild goes in own_name; for the other side the two guilds are swapped. The
        // 400179 fallback text only ever fills the enemy guild's slot.
        CGuildWarSys.GuildBattleInfo ownGuildInfo = CGuildWarSys.Instance.GetOwnGuildInfo();
        CGuildWarSys.GuildBattleInfo enemyGuildInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();
        string ownName = "";
        string enemyName = "";

        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            if (ownGuildInfo != null)
            {
                ownName = ownGuildInfo.m_guildName;
            }

            if (enemyGuildInfo != null)
            {
                enemyName = enemyGuildInfo.m_guildName;
            }
            else
            {
                enemyName = TextData.GetText(400179);
            }
        }
        else
        {
            if (enemyGuildInfo != null)
            {
                ownName = enemyGuildInfo.m_guildName;
            }
            else
            {
                ownName = TextData.GetText(400179);
            }
            if (ownGuildInfo != null)
            {
                enemyName = ownGuildInfo.m_guildName;
            }
        }
        SetLabel(GetTrans(GetTrans("own_name"), "txt_name"), ownName);
        SetLabel(GetTrans(GetTrans("enemy_name"), "txt_name"), enemyName);
    }

    /// <summary>
    /// Despite the parameter name, true shows the bottom widgets and refreshes their names, and
    /// false hides them without touching the names.
    /// </summary>
    void HideBottomInfo(bool bHide)
    {
        SetActive(GetTrans("own_name"), bHide);
        SetActive(GetTrans("enemy_name"), bHide);
        SetActive(GetTrans("bg_record_root"), bHide);
        SetActive(GetTrans("btn_report_open"), bHide);
        if (bHide)
        {
            InitBottomInfo();
        }
    }


    void InitGuildInfo()
    {
        InitGuildTeamInfo();
        // The team panels are filled before the record list is built, so both are up to date when
        // the window opens.
        ShowRecordScrollView();
    }

    void InitGuildTeamInfo()
    {
        CGuildWarSys.GuildBattleInfo ownGuildInfo = CGuildWarSys.Instance.GetOwnGuildInfo();
        CGuildWarSys.GuildBattleInfo enemyGuildInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

        // Both panels are turned on first, and then a panel whose guild info is null is hidden.
        // This way a panel hidden earlier comes back once its data arrives.
        SetActive(m_LeftGuildRootTrans, true);
        SetActive(m_RightGuildRootTrans, true);

        // Team one places the player's guild on the left panel; any other born type places it on
        // the right, which mirrors InitBottomInfo.
        if(CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            if(ownGuildInfo != null)
            {
                SetGuildItem(m_LeftGuildRootTrans, ownGuildInfo);
                
            }
            else
            {
                SetActive(m_LeftGuildRootTrans, false);
            }

            if(enemyGuildInfo != null)
            {
                SetGuildItem(m_RightGuildRootTrans, enemyGuildInfo);
               
            }
            else
            {
                SetActive(m_RightGuildRootTrans, false);
            }
        }
        else
        {
            if (ownGuildInfo != null)
            {
                SetGuildItem(m_RightGuildRootTrans, ownGuildInfo);

            }
            else
            {
                SetActive(m_RightGuildRootTrans, false);
            }

            if (enemyGuildInfo != null)
            {
                SetGuildItem(m_LeftGuildRootTrans, enemyGuildInfo);

            }
            else
            {
                SetActive(m_LeftGuildRootTrans, false);
            }
        }
        
    }

    void SetGuildItem(Transform itemTrans, CGuildWarSys.GuildBattleInfo guildInfo)
    {
        // NGUI colour tags: the player's own guild is drawn blue and any other guild red, based on
        // an exact name match with GuildSys.
        if (guildInfo.m_guildName.Equals(GuildSys.Instance.GetGuildName()))
        {
            SetLabel(GetTrans(itemTrans, "txt_name"), "[48b4f2]" + guildInfo.m_guildName);
        }
        else
        {
            SetLabel(GetTrans(itemTrans, "txt_name"), "[f51414]" + guildInfo.m_guildName);
        }
        SetLabel(GetTrans(itemTrans, "txt_join_member_num"), TextData.GetText(400180) + guildInfo.m_joinNum);
        SetLabel(GetTrans(itemTrans, "txt_point"), TextData.GetText(400181) + guildInfo.m_score);
    }



    //-------------------------------
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that fail CheckBtnCanClick never reach the base handler or the switch below.
        if (!CheckBtnCanClick(gb, false)) return;

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        string goName = gb.name;
        switch (goName)
        {
            case "back_btn":
                {
                    CGuildWarSys.Instance.SendBattleGuildLeaveReq();
                    break;
                }
            case "btn_report_open":
                {
                    // Before the separate report window opens, the inline list camera, the open
                    // button and the bottom bar are hidden.
                    ShowReportScrollView(false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_report_ui_window, RessType.RT_FightWindow, true);
                    break;
                }
            case "btn_help":
                {
                    // The help window reads these static fields when it opens, so they must be set
                    // before SetWindowStatus.
                    HandleHelpInfoWindow.m_title = TextData.GetText(160088);
                    HandleHelpInfoWindow.m_content = TextData.GetText(160089);
                    HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Center;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
                    break;
                }
        }
    }





    /// <summary>
    /// Returns every shown row of both kinds to its free pool and deactivates it, so the next build
    /// reuses objects instead of instantiating new ones.
    /// </summary>
    void ScrollViewClear()
    {
        for (int i = 0; i < m_hasUsedTransListHash.Count; i++)
        {
            m_canUseTransListHash.Add(m_hasUsedTransListHash[i]);
            NGUITools.SetActive(m_hasUsedTransListHash[i].gameObject, false);
        }

        m_hasUsedTransListHash.Clear();

        for (int i = 0; i < m_hasUsedTransListHash_line.Count; i++)
        {
            m_canUseTransListHash_line.Add(m_hasUsedTransListHash_line[i]);
            NGUITools.SetActive(m_hasUsedTransListHash_line[i].gameObject, false);
        }

        m_hasUsedTransListHash_line.Clear();
    }

    //----------------record-------------------
    void RefreshRecordData()
    {
        // The pending queue is cleared along with the list, so no stale index refers to the
        // rebuilt list.
        m_newAddRecordIndexBuff.Clear();
        m_fightRecordList.Clear();

        Dictionary<CGuildWarSys.CReportID, CGuildWarSys.FightReport> fightReportDic = CGuildWarSys.Instance.GetOneRoundFightReportDic();
        List<CGuildWarSys.CReportID> fightReportIDList = new List<CGuildWarSys.CReportID>();
        foreach (KeyValuePair<CGuildWarSys.CReportID, CGuildWarSys.FightReport> pair in fightReportDic)
        {
            fightReportIDList.Add(pair.Key);
        }

        // Sorts by round in ascending order. Within one round, the key whose m_report is null (the
        // separator) comes first. For example, keys {round 2 fight, round 1 fight, round 2
        // separator} sort as round 1 fight, round 2 separator, round 2 fight.
        fightReportIDList.Sort(delegate(CGuildWarSys.CReportID x, CGuildWarSys.CReportID y)
        {

            if (x.m_round == y.m_round)
            {
                if ((x.m_report == null) == (y.m_report == null)) return 0;
                return x.m_report == null ? -1 : 1;
            }

            return x.m_round - y.m_round;
        });

        for (int i = 0; i < fightReportIDList.Count; i++)
        {
            m_fightRecordList.Add(fightReportDic[fightReportIDList[i]]);
        }
    }

    void SetScrollViewParaNew()
    {
        if (m_recordScrollView == null)
        {
            // The component is created once and reused. Each later call only resets the item count
            // and lets SetItemShow fill the visible rows.
            m_recordScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scroll_view_root").gameObject);
            m_recordScrollView.Init(GetTrans("scroll_view_root"), m_record_item, null, null, null, new Vector2(502, 51), new Vector2(1, 4), LimitScrollViewDirection.SVD_Vertical, false, null, 0f);
            m_recordScrollView.SetInitItemCall(SetItemShow);
        }
        m_recordScrollView.InitItemCount(m_fightRecordList.Count, true);
        // The bottom bar is shown only once there is at least one record, which matches the check
        // in ShowRecordScrollView.
        if (m_fightRecordList.Count > 0)
        {
            HideBottomInfo(true);
        }
    }

    void initScrollViewPara()
    {
        m_totalScrollViewHeight = 0;

        if (m_RecordScrollView == null)
        {
            // The scroll view is built once. Later calls reuse it and only reset its content and
            // the pools.
            m_RecordScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, null, false);
            m_RecordScrollView.m_hasShowd = false;
        }
        
        m_draggableCamera = m_RecordScrollView.getDraggableCamera();
        // The camera's position is cached before the list is rebuilt, giving the start point of
        // the view.
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;

        //------清理----------------
        List<CScrollGet> newMSGList = new List<CScrollGet>();

        newMSGList.Clear();
        // Passing a single empty entry with the reset flag clears whatever the scroll view showed
        // before.
        newMSGList.Add(new CScrollGet(0, 0, null));
        m_RecordScrollView.GetScrollView(newMSGList, true);
        //---设置位置为起始位置-----
        m_itemStartPosList.Clear();
        m_itemStartPosList.Add(new Vector2(0, 90));

        // The placement cursor is reset to the start position before any row is placed.
        m_lastItemPos = m_itemStartPosList[0];

        // The pools are cleared before RefreshRecordData so that the rebuild in
        // ShowRecordScrollView starts from an empty view with all old rows free.
        ScrollViewClear();
        //-----滚动view--------------
        RefreshRecordData();
        //-------
    }

    void ShowRecordScrollView()
    {
        // Resets the view and reloads m_fightRecordList from CGuildWarSys before any row is built.
        initScrollViewPara();
        Vector3 tempPos = m_draggableCamera.transform.localPosition;

        for (int i = 0; i < m_fightRecordList.Count; i++)
        {
            // Rows are built in index order, as SetTrans requires. isAdd is false, so no per-row
            // tween runs and the speedNum argument has no effect here.
            addMsgItem(i, false, m_fightRecordList.Count);

            if (i > 0)
            {
                // The camera target moves one row for each record after the first. With 3 records,
                // y rises by 2 × 83 = 166 from the camera's current position.
                tempPos.y += m_infoScrollViewScale.y;
            }
        }
        // The final target is stored so that later animated adds continue moving from the bottom
        // of the list.
        m_addToPos = tempPos;

        TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.5f, tempPos);


        if (m_fightRecordList.Count > 0)
        {
            HideBottomInfo(true);
        }
    }
    void addMsgItem(int idx, bool isAdd, float speedNum)
    {
        //---设置ui显示----
        if (idx < 0)
        {
            // A negative index means the last row; an index past the end does nothing.
            idx = m_fightRecordList.Count - 1;
        }
        else if (idx >= m_fightRecordList.Count)
        {
            return;
        }

        if (isAdd)
        {
            if (m_fightRecordList.Count > 0)
            {
                m_RecordScrollView.setDragCameraTouched(true);
            }
            else
            {
                m_RecordScrollView.setDragCameraTouched(false);
            }

        }

        if (isAdd)
        {
            if (m_fightRecordList.Count > 0)
            {
                m_RecordScrollView.setDragCameraTouched(true);
            }
            else
            {
                m_RecordScrollView.setDragCameraTouched(false);
            }

        }

        //-------
        Transform froceTrans = null;

        // A null m_report marks a round separator, which uses the line prefab and its own pool.
        // Any other record uses the fight-report prefab.
        if (m_fightRecordList[idx].m_report != null)
        {
            if (m_canUseTransListHash.Count > 0)
            {
                // Free rows are taken from the front of the pool. A new clone is named with its
                // index, but a reused row keeps the name it was first given.
                froceTrans = m_canUseTransListHash[0];
                m_canUseTransListHash.RemoveAt(0);
            }
            else
            {
                GameObject gb = GameObject.Instantiate(m_record_item);
                gb.name = m_recordItemName + "_" + idx;
                froceTrans = gb.transform;
            }

            m_hasUsedTransListHash.Add(froceTrans);

        }
        else
        {
            if (m_canUseTransListHash_line.Count > 0)
            {
                froceTrans = m_canUseTransListHash_line[0];
                m_canUseTransListHash_line.RemoveAt(0);
            }
            else
            {
                GameObject gb = GameObject.Instantiate(m_record_line_item);
                gb.name = m_recordItemName + "_line_" + idx;
                froceTrans = gb.transform;
            }

            m_hasUsedTransListHash_line.Add(froceTrans);

        }



        // Placement comes first: SetTrans parents and activates the row before SetItemShow fills
        // its labels.
        SetTrans(froceTrans, idx, m_infoScrollViewScale);
        SetItemShow(froceTrans, idx);
        if (isAdd)
        {
            // Row 0 leaves the target unchanged, and each later row moves it one row height. The
            // tween lasts 0.2 / speedNum seconds, which is 0.2 s for the 1f passed by Update.
            if (idx > 0)
            {
                m_addToPos.y += m_infoScrollViewScale.y;
            }

            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.2f / speedNum, m_addToPos);
        }
    }
    void SetItemShow(Transform trans, int index)
    {
        CGuildWarSys.FightReport fightReport = m_fightRecordList[index];

        if (fightReport.m_report != null)
        {
            Transform tf1 = GetTrans(trans, "item1");
            Transform tf2 = GetTrans(trans, "item2");
            
            //--
            SetOneTeamPara(tf1, fightReport.m_report.red_name, fightReport.m_report.red_rid, fightReport.m_report.winner, fightReport.m_report.fight_score, fightReport.m_report.red_job);
            SetOneTeamPara(tf2, fightReport.m_report.black_name, fightReport.m_report.black_rid, fightReport.m_report.winner, fightReport.m_report.fight_score,fightReport.m_report.black_job);
            //--
            System.DateTime dt = TimerSys.Instance.GetaServerUtcStart();
            System.DateTime dt2 = dt.AddSeconds(fightReport.m_report.time);
            int nSeconts = dt2.Hour * 3600 + dt2.Minute * 60 + dt2.Second;
            SetLabel(GetTrans(trans, "txt_time"),TortaDorTools.GetSecToStr(nSeconts));
        }
        else
        {
            // A separator row shows only the round number, filled into text 160093.
            SetLabel(GetTrans(trans, "txt_turn"), TextData.GetText(160093, new string[] { fightReport.m_round.ToString() }));
        }
    }

    /// <summary>
    /// Fills one side of a fight row. The same winner value is passed for both sides, so each side
    /// checks it against its own rid.
    /// </summary>
    void SetOneTeamPara(Transform trans, string name, int rid, int winner, int score, int job)
    {
        bool bWinner = false;
        bool bFirstDraw = false;

        // A winner of -1 marks both sides as losers; 0 marks both as a draw. Any other value is a
        // role id, and only the side whose rid matches wins.
        if (winner == -1)
        {
            bWinner = false;
        }
        else if (winner == 0)
        {
            bWinner = true;
            bFirstDraw = true;
        }
        else
        {
            if (winner == rid)
            {
                bWinner = true;
            }
            else
            {
                bWinner = false;
            }
        }
        // The result icon shows only for a side with a nonzero rid.
        SetActive(GetTrans(trans,"winico"), rid!=0);

        if (bWinner)
        {
            if (bFirstDraw)
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_draw");
            }
            else
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_win");
            }
            // Only the winning or drawing side has the fight score added after its name.
            SetLabel(GetTrans(trans, "name"), "[d1ddec]" + name + " " + TextData.GetText(400182) + score);
            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg1");
        }
        else
        {
            SetSprite(GetTrans(trans, "winico"), "ico_guildfight_fail");
            SetLabel(GetTrans(trans, "name"), "[d1ddec]" + name);
            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg2");
        }


        // The tag is turned on here and then hidden in the default case below, so a reused row
        // never keeps a job label from its last use.
        SetActive(GetTrans(trans, "tag"), true);

        switch (job)
        {
            // Job codes 1 to 3 map to the texts 160094 to 160096; any other code hides the tag.
            case 1:
                {
                    SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160094));
                    break;
                }
            case 2:
                {
                    SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160095));
                    break;
                }
            case 3:
                {
                    SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160096));
                    break;
                }
            default:
                {
                    SetActive(GetTrans(trans, "tag"), false);
                    break;
                }
        }
    }
    void SetTrans(Transform trans, int idx, Vector2 labelSize)
    {
        // Rows are parented under the child named scroll_view_root inside m_rootTrans, and their
        // scale is reset because clones and reused rows may carry another scale.
        trans.parent = GetTrans(m_rootTrans, "scroll_view_root");
        trans.localScale = Vector3.one;
        Vector3 myPos = Vector3.zero;

        if (m_direction == ScrollViewDirection.SVD_Vertical)
        {
            // Index 0 resets the cursor, and each later row is placed wherever the cursor stands,
            // whatever its index. With a start of 90 and a height of 83, rows 0, 1 and 2 land at y
            // = 90, 173 and 256.
            if (idx == 0)
            {
                m_lastItemPos = m_itemStartPosList[0];
            }
            myPos.x = m_lastItemPos.x;
            myPos.y = m_lastItemPos.y;
            m_lastItemPos.y += labelSize.y;
        }

        trans.localPosition = myPos;


        //----把scrollview的位置修改到之前的----
        UIDragCamera uiDragCamera = trans.GetComponent<UIDragCamera>();

        // The row needs a UIDragCamera pointing at this list's camera so that dragging on it
        // scrolls the list. One is looked for on the row, then on its children, and added only if
        // neither has one.
        if (uiDragCamera == null)
        {
            uiDragCamera = trans.GetComponentInChildren<UIDragCamera>();

            if (uiDragCamera == null)
            {
                uiDragCamera = trans.gameObject.AddComponent<UIDragCamera>();
            }
        }

        uiDragCamera.draggableCamera = this.m_draggableCamera;


        NGUITools.SetActive(trans.gameObject, true);
    }


    /// <summary>
    /// Reports that carry fight data are appended and queued for an animated add. A null report
    /// with code 0 rebuilds the whole list from CGuildWarSys, and with code 1 it is appended as a
    /// separator row. Other codes do nothing.
    /// </summary>
    void ShowAddNewFightRecord(CGuildWarSys.FightReport report,int nullCode = 0)
    {
        if (report.m_report != null)
        {
            m_fightRecordList.Add(report);
            m_newAddRecordIndexBuff.Add(m_fightRecordList.Count - 1);
        }
        else
        {
            if (nullCode == 0)
            {
                RefreshRecordData();
                ShowRecordScrollView();
            }
            else if (nullCode == 1)
            {
                m_fightRecordList.Add(report);
                m_newAddRecordIndexBuff.Add(m_fightRecordList.Count - 1);
            }
        }
    }
    /// <summary>
    /// Seconds since the last queued row was shown; 0 means the next queued row can be shown at
    /// once.
    /// </summary>
    float m_passTime = 0;

    protected void Update()
    {
        base.Update();

        if(m_newAddRecordIndexBuff.Count > 0)
        {
            // The first queued row is shown in the same frame, and each later one waits until at
            // least 0.2 s has built up. For example, with 16 ms frames the second row appears on
            // the 13th frame, when the total reaches 0.208.
            if (m_passTime == 0 || m_passTime >= 0.2f)
            {
                m_passTime = 0;
                addMsgItem(m_newAddRecordIndexBuff[0], true, 1f);
                // Each animated add also shows and refreshes the bottom bar, because the list is
                // now known to have content.
                HideBottomInfo(true);
                m_newAddRecordIndexBuff.RemoveAt(0);
            }
            m_passTime += Time.deltaTime;
        }
        else
        {
            // The timer resets while the queue is empty, so the next batch starts without a delay.
            m_passTime = 0;
        }
    }

    void ShowReportScrollView(bool open)
    {
        // Requires m_draggableCamera, which is set the first time initScrollViewPara runs.
        SetActive(m_draggableCamera.transform, open);
        
        SetActive(GetTrans("btn_report_open"), open);
        HideBottomInfo(open);
    }
    
    void UpdateServeTime()
    {        
        // This is the target of InvokeRepeating in InitWindowDetail, and it only passes the call
        // on to UpdateServeTimeShow.
        UpdateServeTimeShow();
    }
}
