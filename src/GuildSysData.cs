/*
 * Caches guild state received from the server: own membership, guild info, members, applicants,
 * logs, dice, booty, mine, peach-party status and eat counts.
 */
using System.Collections.Generic;
using tortador;

public class GuildSysData
{
    public int m_guildID;
    public GuildMineInfo m_selfInfo;
    public SCGuildInfoRsp m_guildInfo;
    public List<GuildApplicant> m_guildApplicants;
    public List<GuildMember> m_guildMembers;
    public List<GuildLog> m_guildLogs;
    public SCGuildDiceDataRsp m_diceData;
    public List<ZlpInfo> m_bootyData;
    public SCGuildMineDataRsp m_mineData; 
    public Dictionary<int, AddExpValid> m_addExpValid;
    public SCGuildPanTaoHuiStatusRsp m_peachInfo;
    public SCEatPantaoTimesPush m_eatTimes;
    public float m_peachPartyEndTime = 0;
    public int m_mailSendTime;
    
    /// <summary>
    /// Clears everything except m_eatTimes and m_mailSendTime, so the eat count is kept through a
    /// reset.
    /// </summary>
    public void Reset()
    {
        m_guildID = 0;
        m_selfInfo = null;
        m_guildInfo = null;
        m_guildApplicants = null;
        m_guildMembers = null;
        m_guildLogs = null;
        m_diceData = null;
        m_bootyData = null;
        m_mineData = null;
        m_addExpValid = null;
        m_peachInfo = null;
        m_peachPartyEndTime = 0;
    }
}
