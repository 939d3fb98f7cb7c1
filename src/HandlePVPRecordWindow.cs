/*
 * Shows the player's battle history in one of two scroll lists, chosen by the open state. State 0
 * lists arena records taken from PVPSys, and state 1 lists 1v1 records read from a Lua table.
 * CreateWindow loads both row templates and caches the arena scroll root, which the arena list
 * needs later. The arena scroll view is handed ItemShow as its per-row callback, with rows indexed
 * into m_data. The 1v1 list is filled in one pass over rows fetched up front. Both lists share
 * GetTimeStr for the elapsed-time label and the same "no record" label when they are empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class HandlePVPRecordWindow : WindowRoot
{
    /// <summary>
    /// Reversed copy of the arena records, read by ItemShow. A scroll row index i maps to
    /// m_data[i], so the newest record sits at the top.
    /// </summary>
    private List<tortador.Record> m_data;
    private string m_recordName = "pvp_record_card";  
    /// <summary>
    /// Row size passed to both scroll views (659 by 106).
    /// </summary>
    private Vector2 m_scale = new Vector2(659f, 106f);
    /// <summary>
    /// Row transforms returned by the 1v1 scroll view for the current record count. They are filled
    /// in order from index 0.
    /// </summary>
    private List<Transform> m_transList;

    /// <summary>
    /// Both scroll views are created on first use and reused each time the window reopens.
    /// </summary>
    private TortaDorLimitScrollView m_scrollView;
    private GameObject m_recordGB;

    /*1v1战报*/
    private string m_recordGB1v1Name = "pvp_1v1_record_item";
    private TortaDorScollView m_scrollView1v1;
    private GameObject m_recordGB1v1;
    /// <summary>
    /// Cached in CreateWindow. InitArenaScrollData reads it, so CreateWindow must run before the
    /// arena list is shown.
    /// </summary>
    private Transform m_scrollViewRootNode;

    /// <summary>
    /// The camera is set up before the base open/close logic runs. Content is built only when
    /// opening, so closing never touches the lists.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0) 
    {
        InitCamera(open, true);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Row templates that the scroll views clone for each record: one for arena rows and one
        // for 1v1 rows.
        m_recordGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_recordName);
        m_recordGB1v1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_recordGB1v1Name);
        m_scrollViewRootNode = GetTrans("scroll_view_root");
    }

    protected override void HandleWidgetClick(GameObject gb)
	{
        // Clicks rejected by CheckBtnCanClick stop here, before base handling.
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
		
		if (gb == null) return;
		
		string name = gb.name;
		
		if (name == "btn_close")
		{	
            // Closing goes through InitWindow with open set to false, so the base close path runs.
            InitWindow(false, 0);
		}
	}

    /// <summary>
    /// Turns a record timestamp, in seconds since 1970-01-01, into an "ago" text using only the
    /// largest nonzero unit. For example, 90061 seconds elapsed is 1 day 1 hour 1 minute 1 second,
    /// and gives the day text with "1". 3700 seconds elapsed gives the hour text with "1".
    /// </summary>
    private string GetTimeStr(int seconds)
    {
        TimerSys tm = TimerSys.Instance;
        tm.GetCurrentDateTime();
        
        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        DateTime t = start.AddSeconds(seconds);
            
        // The current time from TimerSys is treated as seconds since the same epoch, so dt is the
        // elapsed time since the record.
        TimeSpan dt = start.AddSeconds(tm.GetCurrentDateTime()) - t;

        if (dt.Days > 0)
        {
            return TextData.GetText(EnumText.ET_PVPTimeD, new string[1] { dt.Days.ToString() });
        }
        if (dt.Hours > 0)
        {
            return TextData.GetText(EnumText.ET_PVPTimeH, new string[1] { dt.Hours.ToString() });
        }
        if (dt.Minutes > 0)
        {
            return TextData.GetText(EnumText.ET_PVPTimeM, new string[1] { dt.Minutes.ToString() });
        }
        if (dt.Seconds > 0)
        {
            return TextData.GetText(EnumText.ET_PVPTimeS, new string[1] { dt.Seconds.ToString() });
        }
        // Reached when the elapsed time is zero or negative (a timestamp at or after now), because
        // every component is then not greater than zero.
        return "";
        
    }

    private void InitWindowDetail(int state)
    {
        InitWindowScrollView(state);
    }


    /// <summary>
    ///  0为竞技场的记录，1为新pvp的记录
    /// </summary>
    /// <param name="state"></param>
    private void InitWindowScrollView(int state)
    {
        // Toggles the scroll roots first. A state other than 0 or 1 falls through the switch with
        // both lists hidden and no data loaded.
        SelectScrollView(state);

        switch (state)
        {
            case 0:
                InitArenaScrollData();
                break;
            case 1:
                InitPvp1v1ScrollData();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 选择对应的滑动框是对用户隐藏
    /// </summary>
    /// <param name="state"></param>
    private void SelectScrollView(int state)
    {
        // Exactly one root is visible for state 0 or 1. Any other state hides both roots.
        SetActive(GetTrans("scroll_view_root"), state == 0);
        SetActive(GetTrans("scroll_view_root_new1v1"), state == 1);
    }

    /// <summary>
    /// 竞技场的记录
    /// </summary>
    private void InitArenaScrollData()
    {
        // The scroll view component is added to the cached root once. Its item callback stays
        // bound to ItemShow afterwards.
        if (m_scrollView == null)
        {
            m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_scrollViewRootNode.gameObject);
            m_scrollView.Init(m_scrollViewRootNode, m_recordGB, null, null, null, m_scale, new Vector2(1f, 6f), LimitScrollViewDirection.SVD_Vertical, false, null, 0f);
            // The scroll view calls ItemShow with a row transform and a record index whenever it
            // needs a row filled.
            m_scrollView.SetInitItemCall(this.ItemShow);
        }

        // Reads the first entry of PVPSys's data list. The list must hold at least one entry by
        // the time this window opens.
        m_data = GameRoot.GetGameSystem<PVPSys>().m_data[0].records;
        // With null or empty records, only the "no record" label is shown and the item count is
        // left as it was.
        if (m_data == null || m_data.Count <= 0)
        {
            SetActive(GetTrans("txt_no_record"), true);
            SetLabel(GetTrans("txt_no_record"), TextData.GetText(EnumText.ET_PVPNoRecord));
            return;
        }

        SetActive(GetTrans("txt_no_record"), false);
        // This reverses a copy of the list that PVPSys holds, before the item count is set.
        m_data = new List<tortador.Record>(m_data);
        m_data.Reverse();
        m_scrollView.InitItemCount(m_data.Count, true);
    }

    private void ItemShow(Transform trans, int i)
    {    
        // Indexes past the record list are ignored, so a stale row count cannot read out of range.
        if (m_data.Count <= i) {
            return;
        }
        Transform boxTrans = null;
        int curr = 0;

        // Picks one of four boxes: type 1 with status 1 gives 1, type 1 otherwise gives 2, any
        // other type with status 1 gives 3, and otherwise gives 4.
        if (m_data[i].type == 1)
        {
            if (m_data[i].status == 1)
                curr = 1;
            else
                curr = 2;
        }
        else
        {
            if (m_data[i].status == 1)
                curr = 3;
            else
                curr = 4;
        }

        // Activates only box_curr among box_1 to box_4, so a reused row never shows a box left
        // over from a previous record.
        for (int j = 1; j < 5; j++ )
        {
            SetActive(GetTrans(trans, "box_" + j.ToString()), j == curr);
        }

        boxTrans = GetTrans(trans, "box_" + curr);

        // An unchanged rank shows the no-change text and hides both arrows. A changed rank updates
        // the labels only for box 1 (rank up, green arrow) or box 4 (rank down, red arrow). Boxes
        // 2 and 3 keep their template labels.
        if (m_data[i].oldrank == m_data[i].newrank) 
        {
            SetLabel(GetTrans(boxTrans, "ranking_value"), TextData.GetText(EnumText.ET_PVPRankNoChange));
            SetLabel(GetTrans(boxTrans, "value"), m_data[i].newrank);
            SetActive(GetTrans(boxTrans, "arrow_red"), false);
            SetActive(GetTrans(boxTrans, "arrow_grn"), false);
        }
        else if (curr == 1) //赢
        {
            // The shown change is the absolute difference between old and new rank. For example,
            // old rank 15 and new rank 10 shows 5.
            SetLabel(GetTrans(boxTrans, "ranking_value"), TextData.GetText(EnumText.ET_PVPRanking, new string[1] { Math.Abs(m_data[i].oldrank - m_data[i].newrank).ToString() }));
            SetLabel(GetTrans(boxTrans, "value"), m_data[i].newrank);
            SetActive(GetTrans(boxTrans, "arrow_grn"), true);
        }
        else if (curr == 4)
        {
            SetLabel(GetTrans(boxTrans, "ranking_value"), TextData.GetText(EnumText.ET_PVPDeRanking, new string[1] { Math.Abs(m_data[i].oldrank - m_data[i].newrank).ToString() }));
            SetLabel(GetTrans(boxTrans, "value"), m_data[i].newrank);
            SetActive(GetTrans(boxTrans, "arrow_red"), true);
        }
            
        Transform t1;
        t1 = GetTrans(boxTrans, "player_icon");
        // The icon's gray state is driven by status being 1, which is the case for boxes 1 and 3.
        SetGray(t1, (curr == 1 || curr == 3), false);
        // The time is wrapped in parentheses. An empty time string shows as "()".
        SetLabel(GetTrans(boxTrans, "label_time"), "(" + GetTimeStr(m_data[i].time) + ")");
        SetSprite(t1, GetHeadByAvatar(m_data[i].avtar, false));

        SetLabel(GetTrans(boxTrans, "player_level"), m_data[i].opponentLevel);
        SetLabel(GetTrans(boxTrans, "player_name"), m_data[i].opponentName);
    }
    /// <summary>
    /// 1v1的记录相关的
    /// </summary>
    private void InitPvp1v1ScrollData()
    {
        if (m_scrollView1v1 == null)
        {
            // Built on the 1v1 root with the 1v1 template and the same row size as the arena list.
            m_scrollView1v1 = new TortaDorScollView(this.GetTrans("scroll_view_root_new1v1"), m_recordGB1v1, m_scale, ScrollViewDirection.SVD_Vertical, 1, 0);
            m_scrollView1v1.m_hasShowd = false;
        }

        // Records come from the Lua system as a Hashtable keyed by the strings "1" to "Count".
        // Numeric fields arrive boxed as double.
        LuaSystemRoot luaRoot = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
        Hashtable records = luaRoot.GetLuaTableData("GetPvp1v1RecordInfo");//获取记录
        if (records == null || records.Count <= 0)
        {
            SetActive(GetTrans("txt_no_record"), true);
            SetLabel(GetTrans("txt_no_record"), TextData.GetText(EnumText.ET_PVPNoRecord));
            return;
        }
        SetActive(GetTrans("txt_no_record"), false);//判定是否有记录，无则提示用户无记录
        m_transList = m_scrollView1v1.GetScrollView(records.Count);//设定滑动条的长度

        Transform child1; //对战双方的脚底板
        Transform child; //对战双方的信息（比如名字等）
        Transform child2;//1v1的部分
        Hashtable hashOne;//每一条战报记录

        //最近的记录在前方展示
        int tmp = 0;
        // Walks the keys from high to low while tmp counts rows up from 0. With 3 records, rows 0,
        // 1 and 2 get keys "3", "2" and "1".
        for (int i = records.Count; i >= 1; i--)
        {
            hashOne = (Hashtable)records[i.ToString()];
            child = m_transList[tmp];

            // Each value must be unboxed as double before the cast to int, because a direct cast
            // from the boxed object would fail.
            int fightResult = (Int32)(double)hashOne["flag"];
            // A fightResult of 2 is a win and 1 is a loss. Any other value is treated as a tie.
            if (fightResult == 2)//胜利
            {
                SetActive(GetTrans(child, "win"), true);
                SetActive(GetTrans(child, "lose"), false);
                SetActive(GetTrans(child, "ping"), false);
                child1 = GetTrans(child, "win");
            }
            else if (fightResult == 1)//失败
            {
                SetActive(GetTrans(child, "win"), false);
                SetActive(GetTrans(child, "lose"), true);
                SetActive(GetTrans(child, "ping"), false);
                child1 = GetTrans(child, "lose");
            }
            else//平
            {
                SetActive(GetTrans(child, "win"), false);
                SetActive(GetTrans(child, "lose"), false);
                SetActive(GetTrans(child, "ping"), true);
                child1 = GetTrans(child, "ping");
            }
            // The 1v1_pvp part is shared by all three result states. Only child1 changes with the
            // result.
            child2 = GetTrans(child, "1v1_pvp");

            //头像
            int avatar = (Int32)(double)hashOne["opp_avatar"];
            SetSprite(GetTrans(child1, "player_icon"), GetHeadByAvatar(avatar));

            //等级
            int opp_level = (Int32)(double)hashOne["opp_level"];
            SetLabel(GetTrans(child1, "player_level"), opp_level);
			
            //说明语句
            if (fightResult == 2)//胜利
            {
                SetLabel(GetTrans(child1, "fight_result"), TextData.GetText(EnumText.ET_PVP_Win, new string[1] { (string)hashOne["opp_name"] }));
            }
            else if (fightResult == 1)//失败
            {
                SetLabel(GetTrans(child1, "fight_result"), TextData.GetText(EnumText.ET_PVP_Lose, new string[1] { (string)hashOne["opp_name"] }));
            }
            else//平
            {
                SetLabel(GetTrans(child1, "fight_result"),TextData.GetText(EnumText.PVP_1v1_Tie,new string[1]{(string)hashOne["opp_name"]}));
            }


            //时间
            int time = (Int32)(double)hashOne["time"];
            SetLabel(GetTrans(child1, "label_time"), "(" + GetTimeStr(time) + ")");

            // Both the stage level and the stage name are looked up in Lua from the pre-battle
            // ELO.
            double change_elo = luaRoot.GetLuaDoubleData("GetStageLevelByELO", new object[1] { hashOne["before_elo"] });
            string change_elo_name = luaRoot.GetLuaStringData("GetStageStringByELO", new object[1] { hashOne["before_elo"] });
            int before_elo_score = (Int32)(double)hashOne["before_elo"];//战斗之前的ELO

            double Wo_level = (double)hashOne["_1v1_level"];//自己等级

            // A loss at own level 21, or a pre-battle stage level of 21, shows the level-21 text
            // with the full ELO. Otherwise the stage name is shown with the ELO modulo 100.
            if ((fightResult == 1 && (int)Wo_level == 21) || (change_elo == 21))
            {
                SetLabel(GetTrans(child2, "name"), TextData.GetText(EnumText.PVP_1v1_Level21));
                SetLabel(GetTrans(child2, "result"), before_elo_score);
            }
            else
            {
                SetLabel(GetTrans(child2, "name"), change_elo_name);
                // For example, a pre-battle ELO of 1234 shows 34.
                SetLabel(GetTrans(child2, "result"), before_elo_score % 100);
            }


            if (fightResult == 2)//胜利
            {
                SetActive(GetTrans(child2, "Rise"), true);
                SetActive(GetTrans(child2, "decline"), false);
                //变化ELO分
                SetActive(GetTrans(child2, "result1"), true);
            }
            else if (fightResult == 1)//失败
            {
                SetActive(GetTrans(child2, "Rise"), false);
                SetActive(GetTrans(child2, "decline"), true);
                //变化ELO分
                SetActive(GetTrans(child2, "result1"), true);
            }
            else//平
            {
                SetActive(GetTrans(child2, "Rise"), false);
                SetActive(GetTrans(child2, "decline"), false);

                SetActive(GetTrans(child2, "result1"), false);
            }

            // The label gets the absolute difference between the pre-battle ELO and the elo field.
            // For example, 1234 and 1250 show 16. On a tie the label is still written but stays
            // hidden.
            int change_elo_score = (Int32)(double)hashOne["elo"];//改变的ELO

            SetLabel(GetTrans(child2, "result1"), Math.Abs(before_elo_score - change_elo_score));
            tmp++;
        }
    }
 }
