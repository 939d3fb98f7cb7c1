/*
 * Shows a scrolling list of guild-war fight reports grouped by round, plus the two guild names at
 * the bottom. Opening the window rebuilds the list from the guild-war system's report dictionary,
 * sorted by round with each round's header row first, and lays out every row at once. Reports that
 * arrive later through an event are queued, and Update adds them one at a time every 0.2 seconds,
 * each with a short camera tween. Report rows and round-header rows come from two separate prefab
 * pools that are recycled on each rebuild. Row positions and the camera target are carried in
 * fields across calls, so rows must be placed in index order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuildWarBattleReportWindow : WindowRoot
{
    string m_recordItemName = "guildwar_battle_item";

    /// <summary>
    /// Only the y component is used: it is the vertical step between consecutive rows and the
    /// distance the camera moves for each added row.
    /// </summary>
    Vector2 m_infoScrollViewScale = new Vector2(0, 83);

    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;

    List<Vector3> m_itemStartPosList = new List<Vector3>();

    Vector3 m_lastItemPos = Vector3.zero;

    /// <summary>
    /// Pool of report-row transforms currently shown; ScrollViewClear moves them to
    /// m_canUseTransListHash, which addMsgItem draws from before instantiating new ones.
    /// </summary>
    List<Transform> m_hasUsedTransListHash = new List<Transform>();

    List<Transform> m_canUseTransListHash = new List<Transform>();

    /// <summary>
    /// Same pooling for round-header rows, kept in separate lists because they come from a
    /// different prefab.
    /// </summary>
    List<Transform> m_hasUsedTransListHash_line = new List<Transform>();

    List<Transform> m_canUseTransListHash_line = new List<Transform>();

    int m_scrollViewMoveHeight = 442;


    GameObject m_record_item;

    GameObject m_record_line_item;

    Transform m_rootTrans;

    float m_totalScrollViewHeight;

    Vector3 m_dragCameraStartPos;

    UIDraggableCamera m_draggableCamera;

    TortaDorScollView m_RecordScrollView;

    /// <summary>
    /// Mirrors the last InitWindow call so the report event handler can ignore updates while the
    /// window is closed.
    /// </summary>
    bool m_open;

    TortaDorLimitScrollView m_recordScrollView;

    /// <summary>
    /// Seconds since the last queued row was added; Update treats zero as "no row added yet in this
    /// run".
    /// </summary>
    float m_passTime;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);

        m_open = open;

        if (open == true)
        {
            InitWindowDetail();
        }
        else
        {
            // Repeating invokes are cancelled on close only when either real-time memory clearing
            // flag is off.
            if (GameRoot.Clear_Memory_RealTime == false || Constants.CLEAR_MEMORY_REALTIME == false)
            {
                CancelInvoke();
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        float btnScreenHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
        float curratio = (float)Screen.width / Screen.height;

        m_rootTrans = GetTrans("scroll_view_root");

        // Both prefabs are loaded once here; addMsgItem instantiates copies only when the matching
        // pool is empty.
        m_record_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, m_recordItemName, RessStorgeType.RST_Never);
        m_record_line_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_FightUIItem, "guildwar_battle_line_item", RessStorgeType.RST_Never);

        CScrollConstruct constructItem = new CScrollConstruct(m_record_item, m_infoScrollViewScale, 1);

        m_cscList.Clear();
        m_cscList.Add(constructItem);

        // The event carries the report in p1 and a null code in p2; see ShowAddNewFightRecord for
        // how the code is used. The handler stays registered while the window is closed, so it
        // checks m_open itself.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, (eventId, p1, p2) =>
        {
            if (m_open == false)
            {
                return;
            }

            ShowAddNewFightRecord((CGuildWarSys.FightReport)p1, (int)p2);
        });
    }

    void InitWindowDetail()
    {
        ShowRecordScrollView();

        InitBottomInfo();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        string widgetName = gb.name;

        // Closing with either button first asks the wait window to show its report scroll again.
        if (widgetName == "btn_close" || widgetName == "bg_btn")
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GuildWar_UI_Msg_ShowBattleWaitWindowReportScroll, null);

            InitWindow(false);
            return;
        }
    }

    /// <summary>
    /// Returns every shown row of both kinds to its free pool and hides it; nothing is destroyed,
    /// so later rebuilds reuse the same objects.
    /// </summary>
    void ScrollViewClear()
    {
        for (int index = 0; index < m_hasUsedTransListHash.Count; index++)
        {
            m_canUseTransListHash.Add(m_hasUsedTransListHash[index]);

            NGUITools.SetActive(m_hasUsedTransListHash[index].gameObject, false);
        }

        m_hasUsedTransListHash.Clear();

        for (int index = 0; index < m_hasUsedTransListHash_line.Count; index++)
        {
            m_canUseTransListHash_line.Add(m_hasUsedTransListHash_line[index]);

            NGUITools.SetActive(m_hasUsedTransListHash_line[index].gameObject, false);
        }

        m_hasUsedTransListHash_line.Clear();
    }

    /// <summary>
    /// Rebuilds m_fightRecordList from the system's dictionary and drops any queued incremental
    /// adds, since the full list replaces them.
    /// </summary>
    void RefreshRecordData()
    {
        m_newAddRecordIndexBuff.Clear();

        m_fightRecordList.Clear();

        Dictionary<CGuildWarSys.CReportID, CGuildWarSys.FightReport> tempReportList = CGuildWarSys.Instance.GetOneRoundFightReportDic();

        List< CGuildWarSys.CReportID> roundIDList = new List<CGuildWarSys.CReportID>();

        foreach (var tempDicItem in tempReportList)
        {
            roundIDList.Add(tempDicItem.Key);
        }

        // Orders by round ascending; within a round, a key whose m_report is null (the round
        // header) goes first. Example: keys (round 2, report), (round 1, report), (round 1, null)
        // sort to round 1 header, round 1 report, round 2 report.
        roundIDList.Sort(delegate (CGuildWarSys.CReportID x, CGuildWarSys.CReportID y)
        {
            if (x.m_round == y.m_round)
            {
                if (x.m_report == null)
                {
                    return -1;
                }

                return 1;
            }

            return x.m_round - y.m_round;
        });

        for (int index = 0; index < roundIDList.Count; index++)
        {
            m_fightRecordList.Add(tempReportList[roundIDList[index]]);
        }
    }

    /// <summary>
    /// Creates the limit scroll view on the first call, with SetItemShow filling each item, then
    /// sizes it to the current record count.
    /// </summary>
    void SetScrollViewParaNew()
    {
        if (m_recordScrollView == null)
        {
            m_recordScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scroll_view_root").gameObject);

            m_recordScrollView.Init(GetTrans("scroll_view_root"), m_record_item, null, null, null, new Vector2(502, 51), new Vector2(1, 4),
                LimitScrollViewDirection.SVD_Vertical, false);

            m_recordScrollView.SetInitItemCall(SetItemShow);
        }

        m_recordScrollView.InitItemCount(m_fightRecordList.Count, true);
    }

    /// <summary>
    /// Prepares the scroll view for a full rebuild: creates it on first use, caches its draggable
    /// camera, resets the row cursor, returns all rows to the pools and reloads the records.
    /// </summary>
    void initScrollViewPara()
    {
        m_totalScrollViewHeight = 0;

        if (m_RecordScrollView == null)
        {
            m_RecordScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical);
            m_RecordScrollView.m_hasShowd = false;
        }

        m_draggableCamera = m_RecordScrollView.getDraggableCamera();

        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;

        List<CScrollGet> itemInfoList = new List<CScrollGet>();

        itemInfoList.Clear();

        // A single placeholder entry is passed to GetScrollView.
        itemInfoList.Add(new CScrollGet(0, 0, null));

        m_RecordScrollView.GetScrollView(itemInfoList);

        m_itemStartPosList.Clear();

        // The first row sits at y = 216, and SetTrans advances from here by 83 per row.
        m_itemStartPosList.Add(new Vector2(0, 216));
        m_lastItemPos = m_itemStartPosList[0];

        ScrollViewClear();

        RefreshRecordData();
    }

    /// <summary>
    /// 没有检测是否还可以添加item
    /// </summary>
    void ShowRecordScrollView()
    {
        // Must run first, because it resets the pools, the cursor and the record list that the
        // loop below relies on.
        initScrollViewPara();

        Vector3 tempAddToPos = m_draggableCamera.transform.localPosition;

        for (int index = 0; index < m_fightRecordList.Count; index++)
        {
            addMsgItem(index, false, m_fightRecordList.Count);

            // The camera target rises one row step for each row after the first; with 3 records it
            // ends 2 × 83 = 166 above the current camera position.
            if (index > 0)
            {
                tempAddToPos.y = tempAddToPos.y + m_infoScrollViewScale.y;
            }
        }

        // Stored so that later incremental adds in addMsgItem continue from this target.
        m_addToPos = tempAddToPos;

        TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.5f, tempAddToPos);
    }

    /// <summary>
    /// Places one row for m_fightRecordList[idx]. A negative idx means the last record, and an idx
    /// past the end does nothing. isAdd marks an incremental add, which also enables camera
    /// dragging and tweens the camera one step further over 0.2 / speedNum seconds; during a full
    /// rebuild the caller does the tween instead.
    /// </summary>
    void addMsgItem(int idx, bool isAdd, float speedNum)
    {
        if (idx < 0)
        {
            idx = m_fightRecordList.Count - 1;
        }
        else if (idx >= m_fightRecordList.Count)
        {
            return;
        }

        if (isAdd == true)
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

        if (isAdd == true)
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

        Transform targetTrans = null;

        // Records with a report use the report-row pool, and records without one are round headers
        // and use the line-row pool. Pools are taken from the front; a fresh instance is named
        // with the index.
        if (m_fightRecordList[idx].m_report != null)
        {
            if (m_canUseTransListHash.Count > 0)
            {
                targetTrans = m_canUseTransListHash[0];

                m_canUseTransListHash.RemoveAt(0);
            }
            else
            {
                GameObject tempCreate = Instantiate(m_record_item);

                tempCreate.name = m_recordItemName + "_" + idx;

                targetTrans = tempCreate.transform;
            }

            m_hasUsedTransListHash.Add(targetTrans);
        }
        else
        {
            if (m_canUseTransListHash_line.Count > 0)
            {
                targetTrans = m_canUseTransListHash_line[0];

                m_canUseTransListHash_line.RemoveAt(0);
            }
            else
            {
                GameObject tempCreate = Instantiate(m_record_line_item);

                tempCreate.name = m_recordItemName + "_line_" + idx;

                targetTrans = tempCreate.transform;
            }

            m_hasUsedTransListHash_line.Add(targetTrans);
        }

        // Positioning comes before filling; SetTrans also activates the row.
        SetTrans(targetTrans, idx, m_infoScrollViewScale);

        SetItemShow(targetTrans, idx);

        if (isAdd == true)
        {
            // Matches ShowRecordScrollView, where the first row does not move the camera.
            if (idx > 0)
            {
                m_addToPos.y = m_addToPos.y + m_infoScrollViewScale.y;
            }

            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.2f / speedNum, m_addToPos);
        }
    }

    /// <summary>
    /// Fills a row from the record at index. The row must be the kind that matches whether the
    /// record has a report, because the child names differ.
    /// </summary>
    void SetItemShow(Transform trans, int index)
    {
        CGuildWarSys.FightReport tempReport = m_fightRecordList[index];

        if (tempReport.m_report != null)
        {
            Transform redTeamTrans = GetTrans(trans, "item1");

            Transform blackTeamTrans = GetTrans(trans, "item2");

            SetOneTeamPara(redTeamTrans, tempReport.m_report.red_name, tempReport.m_report.red_rid, tempReport.m_report.winner,
                tempReport.m_report.fight_score, tempReport.m_report.red_job);

            SetOneTeamPara(blackTeamTrans, tempReport.m_report.black_name, tempReport.m_report.black_rid, tempReport.m_report.winner,
                tempReport.m_report.fight_score, tempReport.m_report.black_job);

            // The report time is in seconds from the server's UTC start, and only the time of day
            // is shown. Example: 13:05:09 gives 13×3600 + 5×60 + 9 = 47109 seconds, which is
            // passed to GetSecToStr.
            DateTime GSTime = TimerSys.Instance.GetaServerUtcStart();

            DateTime updateTime = GSTime.AddSeconds(tempReport.m_report.time);

            int updateSec = updateTime.Hour * 3600 + updateTime.Minute * 60 + updateTime.Second;

            SetLabel(GetTrans(trans, "txt_time"), TortaDorTools.GetSecToStr(updateSec));
        }
        else
        {
            SetLabel(GetTrans(trans, "txt_turn"), TextData.GetText(160093, tempReport.m_round.ToString()));
        }
    }

    /// <summary>
    /// Winner codes: -1 means no winner, 0 a draw (both sides get the draw icon and the score), and
    /// a value equal to this side's rid a win. Only winning or drawing sides show the score after
    /// the name. Job values 1 to 3 pick a job label; any other value hides the tag.
    /// </summary>
    void SetOneTeamPara(Transform trans, string name, int rid, int winner, int score, int job)
    {
        bool winFlag = false;

        bool drawFlag = false;

        if (winner == -1)
        {
            winFlag = false;
        }
        else if (winner == 0)
        {
            winFlag = true;

            drawFlag = true;
        }
        else if (winner == rid)
        {
            winFlag = true;
        }
        else
        {
            winFlag = false;
        }

        SetActive(GetTrans(trans, "winico"), winFlag);
        if (winFlag == true)
        {
            if (drawFlag == true)
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_draw");
            }
            else
            {
                SetSprite(GetTrans(trans, "winico"), "ico_guildfight_win");
            }
            SetLabel(GetTrans(trans, "name"), "[d1ddec]" + name + TextData.GetText(400182) + score);
            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg1");
        }
        else
        {
            SetLabel(GetTrans(trans, "name"), "[d1ddec]" + name);

            SetSprite(GetTrans(trans, "bg"), "panel_guildfight_rankbg2");
        }

        SetActive(GetTrans(trans, "tag"), true);

        if (job == 1)
        {
            SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160094));
        }
        else if (job == 2)
        {
            SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160095));
        }
        else if (job == 3)
        {
            SetLabel(GetTrans(trans, "txt_job"), TextData.GetText(160096));
        }
        else
        {
            SetActive(GetTrans(trans, "tag"), false);
        }
    }

    /// <summary>
    /// Parents the row under the nested scroll_view_root, places it at the running cursor and gives
    /// it a drag-camera handle so that dragging the row scrolls the list.
    /// </summary>
    void SetTrans(Transform trans, int idx, Vector2 labelSize)
    {
        trans.parent = GetTrans(m_rootTrans, "scroll_view_root");

        trans.localScale = Vector3.one;

        Vector3 targetPos = Vector3.zero;
        if (m_direction == ScrollViewDirection.SVD_Vertical)
        {
            // Index 0 resets the cursor, so after it the rows must be placed in ascending index
            // order. Example: idx 0 goes to y 216, idx 1 to 299 and idx 2 to 382.
            if (idx == 0)
            {
                m_lastItemPos = m_itemStartPosList[0];
            }

            targetPos.x = m_lastItemPos.x;

            targetPos.y = m_lastItemPos.y;

            m_lastItemPos.y += labelSize.y;
        }

        trans.localPosition = targetPos;

        // The drag handle may sit on the row root or on a child; one is added only when neither
        // has it.
        UIDragCamera tempDragCamera = trans.GetComponent<UIDragCamera>();

        if (tempDragCamera == null)
        {
            tempDragCamera = trans.GetComponentInChildren<UIDragCamera>();

            if (tempDragCamera == null)
            {
                tempDragCamera = trans.gameObject.AddComponent<UIDragCamera>();
            }
        }

        tempDragCamera.draggableCamera = m_draggableCamera;

        NGUITools.SetActive(trans.gameObject, true);
    }

    List<CGuildWarSys.FightReport> m_fightRecordList = new List<CGuildWarSys.FightReport>();

    /// <summary>
    /// A null report with code 0 triggers a full rebuild from the system, with code 1 it is
    /// appended as a round header, and any other code is ignored. Non-null reports are appended.
    /// Each appended index is queued for Update to add.
    /// </summary>
    void ShowAddNewFightRecord(CGuildWarSys.FightReport report, int nullCode = 0)
    {
        if (report.m_report == null)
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

            return;
        }

        m_fightRecordList.Add(report);

        m_newAddRecordIndexBuff.Add(m_fightRecordList.Count - 1);
    }

    Vector3 m_addToPos = Vector3.zero;

    List<int> m_newAddRecordIndexBuff = new List<int>();

    /// <summary>
    /// Adds at most one queued row per frame: the first one immediately, while m_passTime is 0, and
    /// each following one once 0.2 seconds have accumulated. The timer resets whenever the queue is
    /// empty.
    /// </summary>
    protected void Update()
    {
        base.Update();

        if (m_newAddRecordIndexBuff.Count > 0)
        {
            if (m_passTime == 0 || m_passTime >= 0.2f)
            {
                m_passTime = 0;

                addMsgItem(m_newAddRecordIndexBuff[0], true, 1);

                m_newAddRecordIndexBuff.RemoveAt(0);
            }

            m_passTime += Time.deltaTime;
        }
        else
        {
            m_passTime = 0;
        }
    }

    /// <summary>
    /// The labels follow team side, not ownership: when this guild is not team one, own_name shows
    /// the enemy and enemy_name shows this guild. A missing enemy is shown with text 400179.
    /// </summary>
    void InitBottomInfo()
    {
        CGuildWarSys.GuildBattleInfo ownInfo = CGuildWarSys.Instance.GetOwnGuildInfo();

        CGuildWarSys.GuildBattleInfo enemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

        string ownGuildName = "";

        string enemyGuildName = "";

        if (CGuildWarSys.Instance.GetOwnBornType() == CGuildWarSys.BattleBornType.ES_TeamOne)
        {
            ownGuildName = ownInfo.m_guildName;

            if (enemyInfo != null)
            {
                enemyGuildName = enemyInfo.m_guildName;
            }
            else
            {
                enemyGuildName = TextData.GetText(400179);
            }
        }
        else
        {
            if (enemyInfo != null)
            {
                ownGuildName = enemyInfo.m_guildName;
            }
            else
            {
                ownGuildName = TextData.GetText(400179);
            }

            enemyGuildName = ownInfo.m_guildName;
        }

        SetLabel(GetTrans(GetTrans("own_name"), "txt_name"), ownGuildName);

        SetLabel(GetTrans(GetTrans("enemy_name"), "txt_name"), enemyGuildName);
    }
}
