/*
 * Builds display records for real-time PVP from server data. A scoreboard row copies the kill,
 * dead, assist and score counts from either score message, then InitByRID looks the player up in
 * RealTimePVPSys data for team, rank and zone name, taking the local player's name from the
 * account manager. A kill-feed record takes killer, victim and the killer's combo from the push,
 * plus the current time.
 */
using tortador;

public class RealTimePvpSysPlayerUIInfo
{
    public string m_name { get; private set; }
    public long m_rid { get; private set; }
    public int m_team { get; private set; } // 组
    public int m_index { get; private set; } // 名次
    public int m_kills { get; private set; } // 杀敌数
    public int m_beKil { get; private set; } // 倍杀数
    public int m_assist { get; private set; } // 助攻数
    public int m_score { get; private set; } // 积分
    public string m_zname { get; private set; }

    /// <summary>
    /// If the id is not found, name, team, rank and zone name keep their defaults.
    /// </summary>
    private void InitByRID()
    {
        CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (data != null)
        {
            if (m_rid == CAccMgr.Instance.RID)
            {
                m_name = CAccMgr.Instance.Name;
            }
            else
            {
                m_name = data.RoleName;
            }
            m_team = (int)data.m_group;
            m_index = data.m_index;
            m_zname = data.m_zname;
        }
    }


    public RealTimePvpSysPlayerUIInfo(ChanllengeObject data)
    {
        m_rid = data.rid;
        m_kills = data.kill_num;
        m_beKil = data.dead_num;
        m_assist = data.assist_num;
        m_score = data.score;
        InitByRID();
    }

    public RealTimePvpSysPlayerUIInfo(ChanllengeObjectScore data)
    {
        m_rid = data.rid;
        m_kills = data.kill_num;
        m_beKil = data.dead_num;
        m_assist = data.assist_num;
        m_score = data.score;
        InitByRID();
    }
}

public class RealTimePvpSysKillUIInfo
{
    public long m_killer { get; private set; }
    public long m_beKill { get; private set; }
    public int m_combo_kill { get; private set; }
    public int m_time { get; private set; }

    /// <summary>
    /// With null data every field stays 0; the combo stays 0 when the killer has no entry in
    /// new_scores.
    /// </summary>
    public RealTimePvpSysKillUIInfo(SCBattleKillPush data)
    {
        if (data != null)
        {
            m_killer = data.killer;
            m_beKill = data.be_kill;

            if (data.new_scores != null)
            {
                ChanllengeObjectScore killerScore = data.new_scores.Find((ChanllengeObjectScore findValue) => { return findValue.rid == m_killer; });
                if (killerScore != null)
                {
                    m_combo_kill = killerScore.combo_kill;
                }
            }

            m_time = TimerSys.Instance.GetCurrentDateTime();
        }
    }

}
