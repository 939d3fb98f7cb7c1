/*
 * Keeps guild war data for display windows in one lazily created instance. CreateInstance sends
 * two network requests, one for a ranking page and one for the first guild list page. Their
 * callbacks fill m_figtRankData and m_GuildListItem and set the finish or error flag. The Generate
 * methods build window rows from that stored state, mostly through GenerateCityWarRreult, which
 * pairs each listed guild with ranking entries and fills damage, counts and ranks with fixed
 * numbers. Both responses should have arrived before any Generate method runs, because those
 * methods read the stored data directly.
 */
using System.Collections.Generic;
using tortador;
using LitJson;
using UnityEngine;

public class CustomGuildWarData
{ 
    #region 数据类
    public class GuildWarAwardShowItem
    {
        public string rankName;
        public List<CSItem> items = new List<CSItem> ();
    }
    public class GuildCityWarInfo
    {
        public int rank;
        public int totalDamage;
        public GuildListItem guildInfo;
        public List<GuildMember> participateMembers = new List<GuildMember>();
    }
    public class CityWarResult
    {
        public int selfGuildRank;
        public List<GuildCityWarInfo> winnerList = new List<GuildCityWarInfo>();
    }
    public class PKWarResultItem
    {
        public GuildListItem winnerInfo;
        public GuildListItem loserInfo;
        public bool isRank;
        public int winnerRank;
    }
    #endregion
    #region 单例入口
    private static CustomGuildWarData instance;
    /// <summary>
    /// Set true only in the guild list success callback; the ranking callback never touches it.
    /// </summary>
    private bool bDataInitFinish = false;
    /// <summary>
    /// Set by the failure callback of either request, and nothing shown resets it.
    /// </summary>
    private bool bDataInitError = false;
    List<GuildListItem> _m_GuildListItem = new List<GuildListItem>(); 
    public List<GuildListItem> m_GuildListItem
    {
        get
        { 
            return _m_GuildListItem;
        }
        set
        { 
            _m_GuildListItem = value;
        }
    }
    SCRankShowInfoRsp _m_fightRankData;
    public SCRankShowInfoRsp m_figtRankData
    {
        get
        {
            return _m_fightRankData;
        }
        set
        {
            _m_fightRankData = value;
        }
    } 
    /// <summary>
    /// Only the first call creates the instance and sends both requests. Later calls return the
    /// same object, even while replies are pending or after they failed.
    /// </summary>
    public static CustomGuildWarData CreateInstance()
    {
        if (NullUtil.IsNull(instance))
        { 
            instance = new CustomGuildWarData();
            CSPackageBody msgbody = new CSPackageBody();
            msgbody.RankShowInfoReq = new CSRankShowInfoReq();
            msgbody.RankShowInfoReq.rank_page = 1;
            msgbody.RankShowInfoReq.rank_type = 2;


            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_RANK_SHOWINFO, msgbody, (SCPackage msg) =>
                {
                    // A reply without a body leaves the earlier ranking data in place, which is
                    // null on first load.
                    if (msg.body != null)
                    { 
                        instance.m_figtRankData = msg.body.RankShowInfoRsp;
                    }
                }, 
                delegate()
                {
                    instance.bDataInitError = true;
                }); 

            CSPackageBody msgbody2 = new CSPackageBody();
            msgbody2.guildListReq = new CSGuildListReq();
            msgbody2.guildListReq.off = 0;
            // Asks for at most 16 guilds, starting at offset 0.
            msgbody2.guildListReq.num = 16;  
 
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_LIST, msgbody2, (SCPackage msg) =>
                {
                    // AddRange appends to the existing list. The requests go out once per
                    // instance, so this callback is the only thing that fills it.
                    instance.m_GuildListItem.AddRange(msg.body.guildListRsp.items); 
                    instance.bDataInitFinish = true; 
                }, 
                delegate()
                {
                    instance.bDataInitError = true;
                });  
        } 
        return instance;
    } 
    #endregion


    #region 提供给窗口显示的接口 

    /// <summary>
    /// Builds 15 rows, for i from 1 to 15, each titled with a text entry followed by the number.
    /// Each row holds three references to the same CSItem, so changing its id or num changes all 45
    /// entries.
    /// </summary>
    public List<GuildWarAwardShowItem> GenerateWarAwardDatas()
    { 
        List<GuildWarAwardShowItem> result = new List<GuildWarAwardShowItem>();

        //这两个数据mock
        CSItem item = new CSItem();
        item.id = 100000;
        item.num = 10000; 

        for (int i = 1; i < 16; ++i)
        {
            GuildWarAwardShowItem data = new GuildWarAwardShowItem();
            data.rankName = TextData.GetText(400166) + i;
            for (int j = 0; j < 3; ++j)
            {
                data.items.Add(item);
            }
            result.Add(data);
        }
        return result;
    }
    #region win后总战报
    /// <summary>
    /// Ranks follow list order, so the guild at index 0 gets rank 1. Participant count, icon and
    /// damage are the same for every row.
    /// </summary>
    public List<HandleGuildWarDamageRankWindow.SCRGuildItem> GenerateGuildWarRank1()
    {
        List<HandleGuildWarDamageRankWindow.SCRGuildItem> result = new List<HandleGuildWarDamageRankWindow.SCRGuildItem>();
        CityWarResult data = GenerateCityWarRreult();
        for (int i = 0; i < data.winnerList.Count; ++i)
        {
            HandleGuildWarDamageRankWindow.SCRGuildItem item = new HandleGuildWarDamageRankWindow.SCRGuildItem();
            item.rank = i + 1;
            item.participateNum = 15;
            item.guildName = data.winnerList[i].guildInfo.name;
            item.icon = "icon_head_male001";
            item.damage = 99999;
            item.guildID = data.winnerList[i].guildInfo.id;

            result.Add(item);
        }
        return result;
    }
    public List<HandleGuildWarDamageRankWindow.SCRSelfItem> GenerateGuildWarRank2()
    {
        List<HandleGuildWarDamageRankWindow.SCRSelfItem> result = new List<HandleGuildWarDamageRankWindow.SCRSelfItem>();
 
        CityWarResult data = GenerateCityWarRreult();

        // Reads exactly 16 members of the first guild. This works because GenerateCityWarRreult
        // gives each guild 16 members, but it needs at least one guild in the list.
        for (int i = 0; i < 16; ++i)
        {
            HandleGuildWarDamageRankWindow.SCRSelfItem item = new HandleGuildWarDamageRankWindow.SCRSelfItem();
            item.rank = i + 1;
            item.position = TextData.GetText(400167);
            item.roleName = data.winnerList[0].participateMembers[i].name;
            item.damage = 99999;
            item.rid = data.winnerList[0].participateMembers[i].rid;
            item.level = data.winnerList[0].participateMembers[i].level;
            result.Add(item);
        }
        return result;
    }
    #endregion

    /// <summary>
    /// The guild at index i gets rank i+1 and damage 9999 - 10*i; for example, index 2 gives rank 3
    /// and 9989. All 16 members of that guild are copies of ranking entry i, so the ranking page
    /// needs at least as many entries as there are guilds. selfGuildRank is always 5.
    /// </summary>
    public CityWarResult GenerateCityWarRreult()
    {
        CityWarResult result = new CityWarResult();

        for (int i = 0; i < m_GuildListItem.Count; ++i)
        {
            GuildCityWarInfo info = new GuildCityWarInfo();
            info.rank = i + 1;
            info.totalDamage = 9999 - 10 * i;

            for (int j = 0; j < 16; ++j)
            {
                GuildMember member = new GuildMember();
                member.fight = m_figtRankData.infos[i].fight;
                member.rid = m_figtRankData.infos[i].rid;
                member.name = m_figtRankData.infos[i].name;
                member.level = m_figtRankData.infos[i].level;
                info.participateMembers.Add(member);
            }
            info.guildInfo = m_GuildListItem[i];
            result.winnerList.Add(info);
        }

        result.selfGuildRank = 5;
        return result;
    }

    public List<PKWarResultItem> GeneratePKWar1Result()
    {
        List<PKWarResultItem> result = new List<PKWarResultItem>();
        CityWarResult data = GenerateCityWarRreult();

        // Pairs neighbours so that guild i beats guild i+1, stopping after eight pairs. With 16
        // guilds this gives pairs (0,1) through (7,8), and with fewer than two guilds the result
        // is empty.
        for (int i = 0; i < data.winnerList.Count - 1; ++i)
        {
            if (i >= 8)
            {
                break;
            }

            PKWarResultItem item = new PKWarResultItem();
            item.winnerInfo = data.winnerList[i].guildInfo;
            item.loserInfo = data.winnerList[i + 1].guildInfo;
            item.isRank = false;
            item.winnerRank = 8;
            result.Add(item);
        }
        return result;
    }
    #endregion
} 
