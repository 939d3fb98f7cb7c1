/*
 * Builds and shows a damage ranking window with a guild tab and a personal tab, backed by the
 * guild war system's current or previous rank data. On open, InitDataDetail copies the server rank
 * items into two lists of row objects, using the main war window's show type to choose current or
 * last data. InitWindowDetail then picks a tab and sizes the shared limited scroll view to the
 * active list. The scroll view calls SetItemDataToUI for each visible row; it renames the row with
 * its index so a later click can read the index back and open the guild or player view.
 */
#region

using UnityEngine;
using System.Collections.Generic;
using tortador;

#endregion

/// <summary>
/// 伤害排行榜
/// </summary>
public class HandleGuildWarDamageRankWindow : WindowRoot
{
    #region 数据结构

    /// <summary>
    /// 每一行的数据
    /// </summary>
    public class SCRGuildItem
    {
        public int guildID;
        public int rank;
        public int participateNum;
        public long damage;

        public string guildName;
        public string icon;

        public SCRGuildItem()
        {

        }

        /// <summary>
        /// Rank is supplied by the caller as the 1-based list position; icon is always set to empty
        /// here.
        /// </summary>
        public SCRGuildItem(int _gid, int _rank, int _participateNum, long _damage, string _guildName)
        {
            guildID = _gid;
            rank = _rank;
            participateNum = _participateNum;
            damage = _damage;
            guildName = _guildName;
            icon = "";
        }
    }

    public class SCRSelfItem
    {
        public int rid;
        public int level;
        public int rank;
        public int avatar;
        public int vipLevel;
        public long damage;
        public string roleName;
        public string position;

        public SCRSelfItem()
        {

        }

        /// <summary>
        /// position stays null when _position, cast to GuildTitleType, has no entry in
        /// GuildSys.m_titleTextMap; otherwise it holds the localized title text.
        /// </summary>
        public SCRSelfItem(int _rid, int _level,int _rank, long _damage, int _vip,string _roleName, int _position)
        {
            this.rid = _rid;
            this.level = _level;
            this.rank = _rank;
            this.damage = _damage;
            this.roleName = _roleName;
            this.vipLevel = _vip;
            if (GuildSys.m_titleTextMap.ContainsKey((GuildTitleType)_position))
            {
                this.position = TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)_position]);
            }
        }
    }
    #endregion

    #region 成员
    /// <summary>
    /// 1-based positions of the local player and the local guild in the rank lists, or 0 when
    /// absent or when there is no data.
    /// </summary>
    int m_mineRank;
    int m_mineGuildRank;

    string m_ItemPrefabName = "GuildWarDamageItem";
    Vector2 m_vecGab = new Vector2(602.0f,60.0f);
    TortaDorLimitScrollView m_rankScrollview;

    GameObject m_ItemPrefab;
    List<SCRGuildItem> m_listGuildRank;
    List<SCRSelfItem> m_listSelfRank;

    #endregion

    #region Response
    /// <summary>
    /// Data is rebuilt before the window detail so that RefreshRankScrollview reads list counts
    /// that match the chosen data set.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, false, false,-1);
        base.InitWindow(open, state);
        if (open)
        {
            InitDataDetail();
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }
    #endregion

    #region 初始化操作
    /// <summary>
    /// As used below, 1 shows the guild list, 2 shows the personal list, and 3 shows the personal
    /// list with both tab buttons hidden.
    /// </summary>
    int m_selectTab;//0个人  1行会

    bool m_bShowLast;
    void InitDataDetail()
    {
        // When true, both generators read the *_last rank data instead of the current data.
        m_bShowLast = HandleGuildWarMainWindow.GetShowType();

        GenerateGuildRankList();
        GeneratePersonRankList();
    }

    /// <summary>
    /// The list object is reused across openings and cleared each time, so an absent data set
    /// leaves an empty personal tab. Name, level, VIP and job come from the local guild's member
    /// lookup by rid; only the damage comes from the rank item.
    /// </summary>
    void GeneratePersonRankList()
    {
        SCGWarSiegeRank personRanks = CGuildWarSys.Instance.m_cityWarPersonRank;
        if (NullUtil.IsNull(m_listSelfRank))
        {
            m_listSelfRank = new List<SCRSelfItem>();
        }

        if (m_bShowLast)
        {
            personRanks = CGuildWarSys.Instance.m_cityWarPersonRank_last;
        }

        m_listSelfRank.Clear();
        m_mineRank = 0;

        if (NullUtil.IsNull(personRanks))
        {
            return;
        }

        int count = personRanks.items.Count;
        for (int i = 0; i < count; ++i)
        {
            GWarSiegeRankItem rankItem = personRanks.items[i];
            GuildMember mem = GuildSys.Instance.GetMyGuildMemberByRid(rankItem.rid);
            // Rank is the item's order in the server list plus one, so the third item gets rank 3.
            m_listSelfRank.Add(new SCRSelfItem(mem.rid,mem.level, i + 1, rankItem.harm, mem.vip, mem.name, mem.job));

            if (CAccMgr.Instance.RID == rankItem.rid)
            {
                m_mineRank = i + 1;
            }
        }
    }

    /// <summary>
    /// Same pattern as the personal list: a reused list is cleared, then filled in server order.
    /// m_mineGuildRank is set when an item's gid equals the player's own guild ID.
    /// </summary>
    void GenerateGuildRankList()
    {
        SCGWarSiegeGRank guilldRanks = CGuildWarSys.Instance.m_cityWarGuildRank;
        if (m_bShowLast)
        {
            guilldRanks = CGuildWarSys.Instance.m_cityWarGuildRank_last;
        }

        if (NullUtil.IsNull(m_listGuildRank))
        {
            m_listGuildRank = new List<SCRGuildItem>();
        }
        m_listGuildRank.Clear();
        m_mineGuildRank = 0;

        if (NullUtil.IsNull(guilldRanks))
        {
            return;
        }

        int count = guilldRanks.items.Count;
        for (int i = 0; i < count; ++i)
        {
            GWarSiegeGRankItem rankItem = guilldRanks.items[i];
            m_listGuildRank.Add(new SCRGuildItem(rankItem.gid,i + 1,rankItem.mnum,rankItem.harm,rankItem.name));

            if (GuildSys.Instance.GetSelfGuildID() == rankItem.gid)
            {
                m_mineGuildRank = i + 1;
            }
        }
    }

    /// <summary>
    /// Opening with m_selfOpenState equal to 1 shows only the personal ranking (tab 3); otherwise
    /// the guild tab is shown.
    /// </summary>
    void InitWindowDetail()
    {
        if (1 == m_selfOpenState)
        {
            SwitchTab(3);
        }
        else
        {
            SwitchTab(1);
        }
        RefreshRankScrollview(true);
    }


    //ScrollView 刷新接口
    void RefreshRankScrollview(bool needRefresh = false)
    {
        // The scroll view, item prefab and item callback are created on first use only; later
        // calls just reset the item count for the current tab.
        if (null == m_rankScrollview)
        {
            m_rankScrollview = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("rankScrRoot").gameObject);
            m_ItemPrefab = ResourceMgr.InitAsset(RessType.RT_UIItem, m_ItemPrefabName, RessStorgeType.RST_Never, null) as GameObject;
            m_rankScrollview.Init(GetTrans("rankScrRoot"), m_ItemPrefab, null, null, null, m_vecGab, new Vector2(1, 5), LimitScrollViewDirection.SVD_Vertical);
            m_rankScrollview.SetInitItemCall(SetItemDataToUI);
        }

        // Tab 1 counts guild rows; tabs 2 and 3 count personal rows, which must match the list
        // SetItemDataToUI indexes.
        int iCount = 0;
        if (1 == m_selectTab)
        {
            iCount = m_listGuildRank.Count;
        }
        else
        {
            iCount = m_listSelfRank.Count;
        }
        m_rankScrollview.InitItemCount(iCount,needRefresh);
    }

    //数据和界面连接接口
    void SetItemDataToUI(Transform trans, int index)
    {
        // HandleIconClick parses this suffix back into the list index, e.g. "GuildWarDamageItem7"
        // gives 7.
        trans.name = m_ItemPrefabName + index;

        Transform guildRoot = GetTrans(trans, "guild");
        Transform personRoot = GetTrans(trans, "personal");

        // Rows are recycled between tabs, so both sub-roots are hidden before the one for the
        // current tab is shown.
        SetActive(guildRoot, false);
        SetActive(personRoot, false);

        if (1 == m_selectTab)
        {
            SetActive(guildRoot, true);

            SetLabel(GetTrans(guildRoot, "rank"), m_listGuildRank[index].rank);
            SetLabel(GetTrans(guildRoot, "name"), m_listGuildRank[index].guildName);
            SetLabel(GetTrans(guildRoot, "numOrPos"), m_listGuildRank[index].participateNum);
            SetLabel(GetTrans(guildRoot, "damage"), m_listGuildRank[index].damage.ToString());

            // Guild rows hide the head and label children.
            SetActive(GetTrans(guildRoot, "head"), false);
            SetActive(GetTrans(guildRoot, "label"), false);
        }
        else if (2 == m_selectTab || 3 == m_selectTab)
        {
            SetActive(personRoot, true);

            SetLabel(GetTrans(personRoot, "rank"), m_listSelfRank[index].rank);
            SetLabel(GetTrans(personRoot, "name"), m_listSelfRank[index].roleName);
            SetLabel(GetTrans(personRoot, "numOrPos"), m_listSelfRank[index].position);
            SetLabel(GetTrans(personRoot, "damage"), m_listSelfRank[index].damage.ToString());
        }

        // The background is shown on even indexes only, so rows alternate.
        SetActive(trans.Find("bg_mine"), index % 2 == 0);
    }

    //设置页签切换
    void SwitchTab(int tab)
    {
        // m_selectTab starts at 0, so the first call always updates the buttons and titles.
        if (m_selectTab == tab)
        {
            return;
        }

        m_selectTab = tab;
        if (1 == tab)
        {
            SetActive(GetTrans(GetTrans("GuildRankBtn"), "btn_press"), true);
            SetActive(GetTrans(GetTrans("SelfRankBtn"), "btn_press"), false);
            SetActive(GetTrans("titles"), true);
            SetActive(GetTrans("titles1"), false);
        }
        else
        {
            SetActive(GetTrans(GetTrans("GuildRankBtn"), "btn_press"), false);
            SetActive(GetTrans(GetTrans("SelfRankBtn"), "btn_press"), true);
            SetActive(GetTrans("titles"), false);
            SetActive(GetTrans("titles1"), true);
        }

        // Tab 3 hides both tab buttons, so the player cannot switch back to the guild list.
        if (3 == tab)
        {
            SetActive(GetTrans("GuildRankBtn"), false);
            SetActive(GetTrans("SelfRankBtn"), false);
        }
        else
        {
            SetActive(GetTrans("GuildRankBtn"), true);
            SetActive(GetTrans("SelfRankBtn"), true);
        }
    }
    #endregion

    #region 点击事件处理
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        // Row frame clicks are handled before the name switch and do not reach it.
        if (gb.name == "demageItemFrame")
        {
            HandleIconClick(gb);
            return;
        }

        switch (gb.name)
        {
            case "GuildRankBtn":
                SwitchTab(1);
                RefreshRankScrollview(true);
                break;

            case "SelfRankBtn":
                SwitchTab(2);
                RefreshRankScrollview(true);
                break;

            case "ReturnBtn"://返回帮战主界面
                InitWindow(false);
                break;

            case "bg_blk":
            case "closebtn":
                InitWindow(false);
                break;
        }
    }

    void HandleIconClick(GameObject gb)
    {
        // The clicked frame's parent is the renamed row, so its name minus the prefab name is the
        // row index.
        string goName = gb.transform.parent.name;
        string numStr = goName.Substring(m_ItemPrefabName.Length, goName.Length - m_ItemPrefabName.Length);
        if (1 == m_selectTab)
        {
            // The guild's rank is looked up again from the war system by guild ID rather than
            // taken from the row.
            int guildId = m_listGuildRank[int.Parse(numStr)].guildID;
            int rank = CGuildWarSys.Instance.GetCityRankByGid(guildId);
            CGuildWarSys.Instance.ViewGuid(guildId,rank);
        }
        else
        {
            int index = int.Parse(numStr);
            CGuildWarSys.Instance.ViewPlayer(gb.transform,m_rankScrollview.getDraggableCamera().transform,m_listSelfRank[index].rid, m_listSelfRank[index].roleName, m_listSelfRank[index].level);
        }
    }
    #endregion

}
