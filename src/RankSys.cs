/*
 * Caches leaderboard responses per rank type and fetches them from the server when needed.
 * ReqRankData asks CheckNeedRequest whether to send. On a reply, InitData creates a RankData or
 * inserts the page into the existing one, then runs the callback. Readers use GetDataByType for
 * the stored page 1, or GetRankDataByType for pages merged up to the highest one held. Init must
 * run before Instance is used, and Reset empties the cache.
 */
using System.Collections.Generic;
using tortador;

public class RankSys : ISystem
{
    public static RankSys Instance;
    private Dictionary<RankEnum, RankData> m_rankDataDic = new Dictionary<RankEnum, RankData>();
    /// <summary>
    /// Page size sent with each request, loaded from the RankPerPageCount constant whenever it is 0
    /// or less.
    /// </summary>
    public int m_perPageCount = 0;

    public override void Init()
    {
        base.Init();
        Instance = this;
        m_isControlUpdate = true;
    }

    public override void Reset()
    {
        base.Reset();
        m_rankDataDic.Clear();
    }

    private bool CheckNeedRequest(RankEnum type)
    {
        bool need = false;
        // A type is fetched when it has no entry yet, or when its entry has m_netErr or
        // m_needUpdate set.
        if (!m_rankDataDic.ContainsKey(type))
        {
            need = true;
        }
        else
        {
            need = m_rankDataDic[type].m_netErr || m_rankDataDic[type].m_needUpdate;
        }
        return need;
    }

    private void InitData(RankEnum type, SCRankShowInfoRsp data)
    {
        if (m_rankDataDic.ContainsKey(type))
        {
            m_rankDataDic[type].InsertPage(data);
        }
        else
        {
            m_rankDataDic.Add(type, new RankData(data));
        }
    }

    //得到数据，所有页的
    public SCRankShowInfoRsp GetDataByType(RankEnum type)
    { 
        if (m_rankDataDic.ContainsKey(type))
        {
            return m_rankDataDic[type].m_data;
        }
        return null;
    }

    //得到排行数据，为了跟排行界面显示统一,只获取到已存在的，任有新数据就刷新
    public SCRankShowInfoRsp GetRankDataByType(RankEnum type)
    {
        if (m_rankDataDic.ContainsKey(type))
        {
            // Builds a new response by appending the infos and countryInfos of pages 1 through the
            // highest stored page, skipping gaps. my_rank and rank_type come from the last page
            // present. For example, with pages 1 and 3 held, page 1's entries come first, then
            // page 3's.
            SCRankShowInfoRsp single = new SCRankShowInfoRsp();
            Dictionary<int, SCRankShowInfoRsp> dataPage = m_rankDataDic[type].m_pages;
            for (int i = 1; i <= m_rankDataDic[type].GetCurPage(); i++)
            {
                if (!dataPage.ContainsKey(i))
                    continue;
                single.my_rank = dataPage[i].my_rank;
                single.rank_type = dataPage[i].rank_type;
                single.infos.AddRange(dataPage[i].infos);
                single.countryInfos.AddRange(dataPage[i].countryInfos);
            }
            return single;
        }
        return null;
    }

    public void OpenRankWindow(RankEnum rankType)
    {
        // The window opens only inside the callback, after page 1 is found in cache or a reply
        // with a body arrives.
        ReqRankData(rankType, 1, () =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rank_ui_window, true, (int)rankType);
        });
    }

    public int GetRankTypePage(RankEnum rankType)
    {
        if (m_rankDataDic.ContainsKey(rankType))
        {
            int Num = m_rankDataDic[rankType].GetCurPage();
            return Num;
        }
        return 0;
    }

    public void ReqRankData(RankEnum rankType, int page, System.Action cb)
    {
        // When no request is needed the callback runs at once; otherwise it runs only if the reply
        // has a body.
        if (CheckNeedRequest(rankType))
        {
            if (m_perPageCount <= 0)
                m_perPageCount = (int)ConstantsData.GetValue(EnumConstants.RankPerPageCount);
            CSPackageBody body = new CSPackageBody();
            body.RankShowInfoReq = new CSRankShowInfoReq();
            body.RankShowInfoReq.rank_type = (int)rankType;
            body.RankShowInfoReq.rank_page = page;
            body.RankShowInfoReq.num_per_page = m_perPageCount;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_RANK_SHOWINFO, body,
                (msg) =>
                {
                    if (msg.body != null)
                    {
                        InitData(rankType, msg.body.RankShowInfoRsp);
                        if (cb != null)
                            cb();
                        //pull cnt
                        if(rankType == RankEnum.TYPE_COUNTRY_BOOK)
                            CCountrySys.Instance.OnPullCountryNum(msg.body.RankShowInfoRsp);
                    }
                });
        }
        else
        {
            if (cb != null)
                cb();
        }
    }

    private SCArenaTopthreeInfoRsp m_top3Data;

    public SCArenaTopthreeInfoRsp GetTop3Data()
    {
        return m_top3Data;
    }

    /// <summary>
    /// The top-three reply is stored, and cb called, only when the reply has a body.
    /// </summary>
    public void ReqAreaTop3(System.Action cb)
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_TOPTHREE_INFO, null,
                             (msg) =>
                             {
                                 if (msg.body != null)
                                 {
                                     m_top3Data = msg.body.arenaTopthreeInfoRsp;
                                     cb();
                                 }
                             });
    }

    public void ReqWingsRankDataForAct(int maxCount)
    {
        ReqRankData(RankEnum.TYPE_WINGS_LEVEL, 1, () =>
        {
            // data is the cached page 1 response, so sorting its infos by rank also reorders the
            // cache.
            SCRankShowInfoRsp data = Instance.GetDataByType(RankEnum.TYPE_WINGS_LEVEL);
            // Builds Lua source for a table: my_rank, then ranks with at most maxCount entries,
            // each holding rid, name, score (the fight value) and levelName. For example, maxCount
            // 3 with 5 infos writes the three lowest rank numbers. With no data the result is an
            // empty table.
            string strData = "return {\n";
            if (data != null)
            {
                strData += "my_rank = " + data.my_rank + ",";
                if (data.infos != null)
                {
                    data.infos.Sort((RankInfo a, RankInfo b) =>
                    {
                        return a.rank - b.rank;
                    });
                    strData += "ranks = {\n";
                    for (int i = 0; i < data.infos.Count && i < maxCount; i++)
                    {
                        if (i != 0)
                            strData += ",";
                        strData += "{";
                        strData += "rid = " + data.infos[i].rid + ",";
                        strData += "name = \"" + EscapeLuaString(data.infos[i].name) + "\",";
                        strData += "score = \"" + data.infos[i].fight + "\",";
                        int tolAdv = data.infos[i].wing_adv;
                        // The wing item looked up from wing_lev and wing_adv supplies the quality
                        // colour prefix and name for levelName.
                        zenrelin.ResWingItem wing = CClothesSys.Instance.GetWingItemByIDAndAdv(data.infos[i].wing_lev, tolAdv);
                        string levelName = WindowRoot.GetQualityColorByQuality(wing.quality) + wing.name;
                        strData += "levelName = \"" + EscapeLuaString(levelName) + "\"";
                        strData += "}";
                    }
                    strData += "}";
                }
            }
            strData += "}";
            SystemBaseLua.m_luaMgr.CallLuaFunction("ActivityData.SetWingData", strData);
        });
    }

    /// <summary>
    /// Escapes text for a double-quoted Lua string. Backslash, double quote, newline and carriage
    /// return get backslash escapes; other characters below 0x20 become a backslash plus three
    /// decimal digits, so a tab becomes \009. Null or empty input is returned unchanged.
    /// </summary>
    private static string EscapeLuaString(string s)
    {
        if (string.IsNullOrEmpty(s))
            return s;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
        foreach (char c in s)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '"': sb.Append("\\\""); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                default:
                    if (c < 0x20)
                        sb.Append("\\" + ((int)c).ToString("D3"));
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// m_data holds the latest page 1 response. Until one arrives it stays null and
    /// GetDataByType returns null.
    /// </summary>
    public class RankData
    {
        public RankEnum m_type;
        public bool m_needUpdate;
        public bool m_netErr;
        public SCRankShowInfoRsp m_data;
        public Dictionary<int, SCRankShowInfoRsp> m_pages = new Dictionary<int, SCRankShowInfoRsp>();

        public RankData(SCRankShowInfoRsp data)
        {
            m_type = data.rank_type;
            if (data.rank_page == 1)
            { 
                m_data = data;
            }
            m_netErr = false;
            // New entries start with m_needUpdate set, which CheckNeedRequest treats as a reason
            // to fetch again.
            m_needUpdate = true;
            InsertPage(data);
        }

        public void InsertPage(SCRankShowInfoRsp data)
        {
            // A page number below the count of stored pages clears them first. With pages 1 to 3
            // held, a new page 1 or 2 drops the others, while page 3 replaces its slot and page 4
            // is added.
            if(data.rank_page < m_pages.Count)
                m_pages.Clear();
            m_pages[data.rank_page] = data;
            if (data.rank_page == 1)
                m_data = data;
        }

        /// <summary>
        /// Returns the highest stored rank_page, or 1 when no page is stored.
        /// </summary>
        public int GetCurPage()
        {
            int cur = 1;
            foreach(KeyValuePair<int, SCRankShowInfoRsp> tmp in m_pages)
            {
                cur = tmp.Value.rank_page > cur ? tmp.Value.rank_page : cur;
            }
            return cur;
        }
    }
}
