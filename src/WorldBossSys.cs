/*
 * Runs the client side of the world boss activity: the activity window, the player's alive, dead
 * or idle state, damage ranks, the boss's HP and defense phase, and the messages exchanged with
 * the server. Init sets the static Instance, builds the prize rank thresholds and subscribes to
 * game events. SysUpdate polls HandleReqSvr, which asks the server for fresh info whenever a
 * deadline for the current state has passed; InitData then rebuilds the state and schedules
 * timers. Push handlers registered once in InitRegistNet apply rank, HP, start and end messages.
 * Damage is summed locally by AddSelfDamamge and flushed to the server in batches by SendDamage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ProtoBuf;
using tortador;
using zenrelin;

//世界Boss系统
public class WorldBossSys : ISystem
{
    /// <summary>
    /// Assigned in Init, so other systems can reach the running instance; a later Init call
    /// replaces it.
    /// </summary>
    public static WorldBossSys Instance;

    /// <summary>
    /// Portal into the war scene, set by InitPortal and dropped by ClearThisWarData; OpenPortal and
    /// ClosePortal do nothing while it is null.
    /// </summary>
    CPortal m_portal;
    /// <summary>
    /// Hero object set by InitHeroGB; HandleBackResurrectionPos moves it back to m_resurrectionPos,
    /// so InitHeroGB must run before any death animation ends.
    /// </summary>
    GameObject m_heroGB;
    /// <summary>
    /// Copied from the hero's position when InitHeroGB runs.
    /// </summary>
    Vector3 m_resurrectionPos = Vector3.zero;
    /// <summary>
    /// Absolute revive time, on the same clock as TimerSys.GetCurrentDateTime. int.MaxValue means
    /// no revive is pending, which keeps GetResurrectionLeftTime large and positive.
    /// </summary>
    int m_resurrectionTime = int.MaxValue;
    /// <summary>
    /// ES_NotBegin holds outside the activity and after it ends, ES_Dead while waiting to revive,
    /// and ES_Normal while fighting. InitData, HandleHeroDie, HandleRerussection, HandleACBegin,
    /// HandleGameOver and HandldWorldBossEnd move between these states.
    /// </summary>
    public enum EnumState
    {
        ES_NotBegin, // 未开始
        ES_Dead, //战士阵亡
        ES_Normal,// 正常进行中
    }
    EnumState m_currentState;
    /// <summary>
    /// Absolute start time of the current or next activity; GetActivityLeftTime and
    /// LeftBeginDoubleTime count down to it.
    /// </summary>
    int m_activityBeginTime;
    int m_activityEndTime;
    /// <summary>
    /// Top damage ranks, replaced whole by InitData, SyncToptTenRank and HandldWorldBossEnd.
    /// </summary>
    List<CWbRank> m_rankLs = new List<CWbRank>();
    CWbRank m_selfRank = null;
    /// <summary>
    /// Defense state per HP phase, stored as ints and cast to EnumBossDefState. Index 0 is the
    /// first phase after full HP.
    /// </summary>
    List<int> m_bossDefStateLs = new List<int>();
	/// <summary>
	/// Used as the MonsterData level in ResetBossData; 50 is only a default until the server sends
	/// boss_lv.
	/// </summary>
	int m_worldBossLv = 50;
	/// <summary>
	/// Damage total at which AddSelfDamamge flushes. It stays long.MaxValue until ResetBossData
	/// sets it to m_syncDamageRate of max HP.
	/// </summary>
	private long m_needSyncDamageValue = long.MaxValue;
	/// <summary>
	/// long.MaxValue means no HP has been received yet.
	/// </summary>
	long m_bossCurrentHp = long.MaxValue;
	long m_bossMaxHp = long.MaxValue;
	
    /// <summary>
    /// Each value maps to a Creature.EnumDefIgnoreType in HandleBossDefBuff.
    /// </summary>
    public enum EnumBossDefState
    {
        ES_None,
        ES_PysicalDef,
        ES_MagicDef,
    }
    
    /// <summary>
    /// HP percent text for the UI. HandleChangeBossDefState truncates it, SyncWorldBossHP rounds
    /// it, and GetCurrentHPRate wraps it in parentheses, so its format depends on which of them
    /// wrote last.
    /// </summary>
    string m_worldBossHpStr = "";
    /// <summary>
    /// HP rate at the last phase change. It starts at 1 (full HP) and is set back to 1 in
    /// HandleACBegin; HandleChangeBossDefState measures the next phase drop from it.
    /// </summary>
    float m_lastChangeStateHPRate = 1f;
    EnumBossDefState m_currentBossDefState;
    /// <summary>
    /// Damage dealt since the last flush. SendDamage resets it, and ClearThisWarData discards
    /// whatever has not been sent.
    /// </summary>
    int m_totalDamage = 0;

    /// <summary>
    /// Boss monster in the war scene. HandleChangeBossDefState, GetCurrentHPRate, SyncWorldBossHP,
    /// HandleBossDefBuff and ResetBossData read it without a null check, so InitBossData must run
    /// first.
    /// </summary>
    CMonster m_bossCmonster = null;
    /// <summary>
    /// Last end message, kept for GetResult and GetWorldBossLastShotName.
    /// </summary>
    tortador.SCWorldBossEndRsp m_resultData = null;
    /// <summary>
    /// Top player from the last win, built from statue_info; null when the server sends none or the
    /// boss was not killed.
    /// </summary>
    CACPlayer m_lastFirstPlyaer = null;

    /// <summary>
    /// A flush every 0.1% of max HP: a max HP of 5,000,000 gives a threshold of 5,000 damage.
    /// </summary>
    const float m_syncDamageRate = 0.001f;

    SelectiveGlow m_worldBossNPCEffect;
	
	/// <summary>
	/// True in the waiting area. EnterGame clears it; HandleBackResurrectionPos, HandleGameOver and
	/// ClearThisWarData set it again.
	/// </summary>
	public bool IsInWaitArea
	{
		get
		{
			return m_isInWaitArea;
		}		
	}

    /// <summary>
    /// Network handlers are not registered here but on the first InitData call, so server pushes
    /// are ignored until some info request has been made.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;

        InitRankIDLs();

        //初始化事件
        EventSys.Instance.AddHander(EEventType.WorldBossHeroDie,
            new EventSysCallBack(
                (EEventType eventID, System.Object p1, System.Object p2) =>
                {
                    HandleHeroDie();
                }));

        EventSys.Instance.AddHander(EEventType.WorldBossHeroDieAnimEnd,
           new EventSysCallBack(
               (EEventType eventID, System.Object p1, System.Object p2) =>
               {
                   HandleBackResurrectionPos();
               }));

        // p1 is the previous level and p2 the new one, as HandlePlayerLvUpToCanJoin expects.
        EventSys.Instance.AddHander(EEventType.UI_Msg_PlayerLvUp,
           new EventSysCallBack(
               (EEventType eventId, System.Object p1, System.Object p2) =>
               {
                   HandlePlayerLvUpToCanJoin((int)p1, (int)p2);
               }));

        EventSys.Instance.AddHander(EEventType.WorldBossEnd,
           new EventSysCallBack(
               (EEventType eventId, System.Object p1, System.Object p2) =>
               {
                   HandleGameOver();
               }));
    }

    /// <summary>
    /// Returns every activity field to its default. m_hasRegisNet, m_isFirstCheck, m_lastCheckTime
    /// and m_rankIDLs are kept, so the push handlers stay registered and the first-check invite
    /// does not show again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        ClearThisWarData();

        m_resurrectionPos = Vector3.zero;
        m_currentState = EnumState.ES_NotBegin;
        m_activityBeginTime = 0;
        m_activityEndTime = 0;
        m_resurrectionTime = int.MaxValue;
        m_rankLs.Clear();
        m_selfRank = null;
        m_bossDefStateLs.Clear();
        m_lastChangeStateHPRate = 1f;
        m_resultData = null;
		
		m_worldBossLv = 50;
        m_lastFirstPlyaer = null;
        m_needSyncDamageValue = long.MaxValue;

        m_bossCurrentHp = long.MaxValue;
        m_bossMaxHp = long.MaxValue;
		
		m_worldBossHpStr = "";
        m_worldBossNPCEffect = null;
    }

    float m_lastCheckTime = 0;
    /// <summary>
    /// Throttled by m_lastCheckTime, which HandleReqSvr updates, so the server is checked at most
    /// once every 10 seconds of game time.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        // Polling happens only inside the world boss game, so outside it timeouts are caught only
        // by the scheduled timers.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.m_currentGameType == GameType.TYPE_WorldBoss &&
            GameRoot.m_gameTime - m_lastCheckTime >= 10)
        {
            HandleReqSvr();
        }
    }

    /// <summary>
    /// Guards InitRegistNet so the push handlers are registered only once.
    /// </summary>
    bool m_hasRegisNet = false;
    /// <summary>
    /// Lets only the first InitData call show the invite at once when the activity is already
    /// running.
    /// </summary>
    bool m_isFirstCheck = true;
    bool m_isInWaitArea = true;
    /// <summary>
    /// Rebuilds the state from an info response. start_time and end_time are second offsets:
    /// start_time is added to GetUtcTime(true, 0, 0, 0) and end_time to the start. With a base B,
    /// start_time 72000 and end_time 1800, the start is B+71999 and the end B+73799. The activity
    /// counts as running only when boss_lv is nonzero and the current time lies between them.
    /// </summary>
    public void InitData(SCWorldBossInfoRsp data)
    {
        // Runs before the null check, so even an empty response registers the push handlers.
        InitRegistNet();

        if (data == null)
        {
            return;
        }

        // Subtracting 1 makes the strict "current time > startTime" test true at the exact start
        // second: with B+72000 as the current time, B+72000 > B+71999.
        int startTime = data.start_time + TimerSys.Instance.GetUtcTime(true, 0, 0, 0) - 1;
        m_activityEndTime = startTime + data.end_time;
        // left_fuhuo is an absolute revive time; a value later than now means the player rejoins
        // in the dead state.
        m_resurrectionTime = data.left_fuhuo;
        if (data.boss_lv != 0 &&
            TimerSys.Instance.GetCurrentDateTime() > startTime && TimerSys.Instance.GetCurrentDateTime() <= m_activityEndTime)
        {
            m_activityBeginTime = startTime;

            if (data != null && data.left_fuhuo > TimerSys.Instance.GetCurrentDateTime())
            {
                m_currentState = EnumState.ES_Dead;

                // The callback checks state and time again, because a paid revive may already have
                // moved the player to ES_Normal before this timer fires.
                TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                {
                    if (m_currentState == EnumState.ES_Dead &&
                        GetResurrectionLeftTime() <= 0)
                    {
                        SendRevive(false, null);
                        HandleRerussection();
                    }
                }), m_resurrectionTime);
            }
            else
            {
                m_currentState = EnumState.ES_Normal;

                // Only the alive branch schedules this end timer. In the dead branch, the end is
                // detected by CheckNeedReqSvr during polling.
                TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
                {
                    m_currentState = EnumState.ES_NotBegin;
                    EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx, null, null);
                    EventSys.Instance.AddEventNow(EEventType.WorldBossActivityBegin, false, null);
                }), m_activityEndTime);
            }
        }
        else
        {
            // When today's start has passed, the next start is one day later: 86400 seconds added,
            // without the 1-second shift.
            m_currentState = EnumState.ES_NotBegin;
            if (startTime >= TimerSys.Instance.GetCurrentDateTime())
            {
                m_activityBeginTime = startTime;
            }
            else
            {
                m_activityBeginTime = data.start_time + TimerSys.Instance.GetUtcTime(true, 0, 0, 0) + 86400;
            }
        }

        // A rank of 0 means the player has no rank yet.
        if (data.my_rank != null && data.my_rank.rank != 0)
        {
            m_selfRank = new CWbRank(data.my_rank);
        }
        else
        {
            m_selfRank = null;
        }

        m_rankLs.Clear();
        for (int i = 0; data.ranks != null && i < data.ranks.Count; i++)
        {
            m_rankLs.Add(new CWbRank(data.ranks[i]));
        }

        // Holds a reference to the response's list, not a copy.
        m_bossDefStateLs = data.hp_skill;
        // A level of 0 or less becomes 1, so MonsterData never receives a non-positive level.
        m_worldBossLv = data.boss_lv <= 0 ? 1 : data.boss_lv;

        m_bossCurrentHp = data.cur_boss_hp;
        // A non-positive max_hp becomes long.MaxValue, so the HP rates computed later come out
        // near zero instead of dividing by zero.
        m_bossMaxHp = data.max_hp <= 0 ? long.MaxValue : data.max_hp;

        // rid 0 means the server sent no top player.
        if (data.infos != null && data.infos.rid != 0)
        {
            m_lastFirstPlyaer = new CACPlayer(data.infos);
        }
        else
        {
            m_lastFirstPlyaer = null;
        }

        // The invite is scheduled 60 seconds before the start; ShowWorldBossInviteTip checks level
        // and scene again when it fires.
        if (TimerSys.Instance.GetCurrentDateTime() < m_activityBeginTime)
        {
            TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
            {
                ShowWorldBossInviteTip();
            }), m_activityBeginTime - 60);
        }

        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshZhanZhengIcon, null, null);

        if (m_isFirstCheck && m_currentState == EnumState.ES_Normal)
        {
            ShowWorldBossInviteTip();
        }

        m_isFirstCheck = false;
    }

    /// <summary>
    /// Distinct prize IDs in ascending order; GetPrizeByRank reads each one as the lowest rank of
    /// its prize bracket.
    /// </summary>
    List<int> m_rankIDLs = new List<int>();
    void InitRankIDLs()
    {
        m_rankIDLs.Clear();
        foreach (var pair in ResourceSys.Instance.GetTable<ResWorldBossPrizeList>())
        {
            ResWorldBossPrize prizeData = (ResWorldBossPrize)pair.Value;
            if (!m_rankIDLs.Contains(prizeData.ID))
            {
                m_rankIDLs.Add(prizeData.ID);
            }
        }

        // Ascending order, which the early break in GetPrizeByRank relies on.
        m_rankIDLs.Sort(new Comparison<int>((int x, int y) =>
        {
            return x - y;
        }));

        // The full table is dropped once its IDs have been collected.
        ResourceSys.Instance.RemoveTable<ResWorldBossPrizeList>();
    }

    /// <summary>
    /// Picks the largest ID not above the rank. With IDs [1,2,3,11,51] and rank 7, prizeID goes 1,
    /// 2, 3, then stops at 11, giving 3. A rank below the first ID keeps the default 1. Returns
    /// null when the entry is missing.
    /// </summary>
    public List<ResWorldBossPrizeItem> GetPrizeByRank(int rank)
    {
        int prizeID = 1;
        for (int i = 0; i < m_rankIDLs.Count; i++)
        {
            if (m_rankIDLs[i] > rank)
            {
                break;
            }
            prizeID = m_rankIDLs[i];
        }
        ResWorldBossPrize prizeData = (ResWorldBossPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResWorldBossPrizeList>(prizeID);
        if (prizeData != null)
        {
            return prizeData.prize;
        }
        return null;
    }

    public CWbRank GetSelfRank()
    {
        return m_selfRank;
    }

    public List<CWbRank> GetRankLs()
    {
        return m_rankLs;
    }

    public int GetWorldBossLv()
    {
        return m_worldBossLv;
    }

    public CMonster GetWorldBossMonster()
    {
        return m_bossCmonster;
    }

    /// <summary>
    /// Returns an empty string outside the war scene or before the monster data exists.
    /// </summary>
    public string GetWorldBossName()
    {
        if (m_bossCmonster == null || m_bossCmonster.m_monsterData == null)
        {
            return "";
        }
        return m_bossCmonster.m_monsterData.m_name;
    }

    /// <summary>
    /// Order matters: the monster is stored first, the wait-area UI event follows, ResetBossData
    /// applies the server's level and HP, and only then is the server asked for newer info if a
    /// deadline has passed.
    /// </summary>
    public void InitBossData(CMonster monster)
    {
        m_bossCmonster = monster;

        EventSys.Instance.AddEventNow(EEventType.WorldBossLeaveWarScene, null, null);
        ResetBossData();
        HandleReqSvr();
    }

    /// <summary>
    /// The check time is stamped even when no request is sent, so the next check waits another 10
    /// seconds. The response runs InitData and then opens or closes the portal to match the new
    /// state.
    /// </summary>
    void HandleReqSvr()
    {
        m_lastCheckTime = GameRoot.m_gameTime;
        if (CheckNeedReqSvr())
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_INFO, null,
              (SCPackage msg) =>
              {
                  InitData(msg.body.worldbossInfoRsp);
                  if (m_currentState == EnumState.ES_Normal)
                  {
                      OpenPortal();
                  }
                  else
                  {
                      ClosePortal();
                  }
              }, null, true, false, new CNetSendOption(-1, true, 8000));
        }
    }

    /// <summary>
    /// Fires 1800 seconds (30 minutes) before the start, passing the unlock level and the start
    /// time.
    /// </summary>
    public void SendBeginTimeLeft()
    {
        TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
        {
            EventSys.Instance.AddEventNow(EEventType.AddEventOpenTime,
                OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss), m_activityBeginTime);
        }), m_activityBeginTime - 1800);
    }

    /// <summary>
    /// Returns the seconds left while inside the 30 minutes before the start, 0 while the activity
    /// runs, and 1000000 as a far-off value otherwise or when the player is below the level
    /// returned for ID 32. With the start at 10000: a current time of 8500 returns 1500, and 8000
    /// returns 1000000.
    /// </summary>
    public int LeftBeginDoubleTime()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(32))
        {
            return 1000000;
        }

        int currentTime = TimerSys.Instance.GetCurrentDateTime();
        if (currentTime >= m_activityBeginTime - 1800 && currentTime <= m_activityBeginTime)
        {
            return m_activityBeginTime - currentTime;
        }
        if (currentTime > m_activityBeginTime && currentTime <= m_activityEndTime)
        {
            return 0;
        }
        return 1000000;
    }

    /// <summary>
    /// Replaces the monster's data with a fresh MonsterData at the server level, then overwrites HP
    /// with the server values. The initial phase uses phase width changehp: if changehp is 0.2 and
    /// the HP rate is 0.55, (0.45/0.2+0.5)=2.75 truncates to 2, minus 1 gives index 1. At full HP
    /// the index is -1, so the state is ES_None.
    /// </summary>
    void ResetBossData()
    {
        int monsterID = m_bossCmonster.m_monsterData.m_ID;
        m_bossCmonster.m_monsterData = new MonsterData(monsterID, m_worldBossLv);
        m_bossCmonster.m_creatureData = m_bossCmonster.m_monsterData;
        // For example, a max HP of 2,000,000 gives a threshold of 2,000 damage.
        m_needSyncDamageValue = (long)(m_bossMaxHp * m_syncDamageRate);
		m_bossCmonster.m_creatureData.m_currentHP = m_bossCurrentHp;
        m_bossCmonster.m_creatureData.m_maxHP = m_bossMaxHp;

        float currentHpRate = (float)(m_bossCmonster.m_creatureData.m_currentHP * 1d / m_bossCmonster.m_creatureData.m_maxHP);
        // 初始化防御状态
        float changehp = ConstantsData.GetValue(EnumConstants.EC_WB_CHANGE_DEF_RATE) / 100;
        // Below one phase width of HP, the current defense state is left as it was.
        if (currentHpRate >= changehp)
        {
            int index = (int)((1 - currentHpRate) / changehp + 0.5f) - 1;
            if (index >= 0 && index < m_bossDefStateLs.Count)
            {
                m_currentBossDefState = (EnumBossDefState)m_bossDefStateLs[index];
            }
            else
            {
                m_currentBossDefState = EnumBossDefState.ES_None;
            }
        }

        HandleBossDefBuff();
    }

    /// <summary>
    /// Unsent damage in m_totalDamage is discarded here, not flushed.
    /// </summary>
    public void ClearThisWarData()
    {
        m_heroGB = null;
        m_portal = null;
        m_totalDamage = 0;

        m_bossCmonster = null;
        m_currentBossDefState = EnumBossDefState.ES_None;
		m_isInWaitArea = true;
    }

    /// <summary>
    /// Opens the portal and starts battle music only if the activity is already running; otherwise
    /// HandleACBegin or HandleReqSvr opens it later.
    /// </summary>
    public void InitPortal(CPortal portal)
    {
        m_portal = portal;
        if (m_currentState == EnumState.ES_Normal)
        {
            OpenPortal();
			SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }
    }

    /// <summary>
    /// heroGB must not be null.
    /// </summary>
    public void InitHeroGB(GameObject heroGB)
    {
        m_heroGB = heroGB;
        m_resurrectionPos = heroGB.transform.position;
    }

    public EnumState GetState()
    {
        return m_currentState;
    }

    public bool CheckHasReborn()
    {
        return true;
    }

    /// <summary>
    /// Ranks are shown only between activities.
    /// </summary>
    public bool CheckNeedShowRank()
    {
        return m_rankLs.Count > 0 && m_currentState == EnumState.ES_NotBegin;
    }

    /// <summary>
    /// The portal calls EnterGame when the player goes through it.
    /// </summary>
    public void OpenPortal()
    {
        if (m_portal != null)
        {
            m_portal.Open(EnterGame);
        }
    }

    void ClosePortal()
    {
        if (m_portal != null)
        {
            m_portal.Close();
        }
    }

    /// <summary>
    /// Called by the portal. It closes the portal, hides the wait, chat and main windows, enters
    /// the war scene, then works out the defense phase from the boss's HP. After that it marks the
    /// player as out of the wait area, removes the player's buffs and triggers their
    /// re-initialisation.
    /// </summary>
    void EnterGame()
    {
        SceneManager.Instance.SelfNavData = null;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        ClosePortal();

        //---- 世界BOSS战开局前屏蔽其它界面 Start ----//
        CCardSys.Instance.UpdateWorldBossCurrentFightCard();
        EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
        EventSys.Instance.AddEventNow(EEventType.RecoveryExtraJostickTrans, null, null);
        EventSys.Instance.AddEventNow(EEventType.WorldBossRestData);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.worldbossWait_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false);//聊天窗口
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "main_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, false);
        //---- 世界BOSS战开局前屏蔽其它界面 End ----//

        EventSys.Instance.AddEventNow(EEventType.WorldBossEnterWarScene, null, null);
        // Needs m_bossCmonster, so InitBossData must have run; it also refreshes the HP text
        // before the state-change event.
        HandleChangeBossDefState();
        EventSys.Instance.AddEventNow(EEventType.WorldBossDefStateChange, null, null);
        //进入world BOSS埋点
        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_WorldBoss_Ex);
		m_isInWaitArea = false;
        DataEyeSys.Instance.DataEyeLevelComplete(LevelType.Level_WorldBoss,10601);//关卡通关事件
        CAttributeDataMgr.RemoveBuff(CPlayer.GetSelf());
        EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
    }

    /// <summary>
    /// Negative once the revive time has passed; large and positive while m_resurrectionTime is
    /// int.MaxValue.
    /// </summary>
    public int GetResurrectionLeftTime()
    {
        return m_resurrectionTime - TimerSys.Instance.GetCurrentDateTime();
    }

    public int GetActivityLeftTime()
    {
        return m_activityBeginTime - TimerSys.Instance.GetCurrentDateTime();
    }

    public int GetACEndLeft()
    {
        return m_activityEndTime - TimerSys.Instance.GetCurrentDateTime();
    }

    /// <summary>
    /// True when the current state's deadline has passed: revive due while dead, start reached
    /// while not begun, or end reached while running or dead. With state ES_NotBegin, start 5000
    /// and now 5003, the time left is -3, so it returns true.
    /// </summary>
    bool CheckNeedReqSvr()
    {
        bool changeState = false;
        if (GetResurrectionLeftTime() <= 0 && m_currentState == EnumState.ES_Dead)
        {
            changeState = true;
        }
        else if (GetActivityLeftTime() <= 0 && m_currentState == EnumState.ES_NotBegin)
        {
            changeState = true;
        }
        else if (GetACEndLeft() <= 0 && m_currentState != EnumState.ES_NotBegin)
        {
            changeState = true;
        }
        return changeState;
    }

    //英雄死亡
    void HandleHeroDie()
    {
        // Ignored when already dead or outside the activity, so the WorldBossHeroDie events from
        // HandldWorldBossEnd and ExitWorldBossGame change nothing here.
        if (m_currentState == EnumState.ES_Dead ||
            m_currentState == EnumState.ES_NotBegin)
        {
            return;
        }

        m_currentState = EnumState.ES_Dead;
        // The revive delay comes from EC_WB_RESURRECTION_TIME, counted from now.
        m_resurrectionTime = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(EnumConstants.EC_WB_RESURRECTION_TIME);
        EventSys.Instance.AddEventNow(EEventType.ShowPlayerDieFx, null, null);

        // Same recheck as in InitData: a paid revive may already have moved the state to
        // ES_Normal.
        TimerSys.Instance.AddTimerEventByDestTime(new TimerSys.CallBack(() =>
        {
            if (m_currentState == EnumState.ES_Dead &&
                GetResurrectionLeftTime() <= 0)
            {
                SendRevive(false, null);
                HandleRerussection();
            }
        }), m_resurrectionTime);

        // 告诉服务端我死掉了
        SendDamage(true);
        // Sent after the forced damage flush, so the damage dealt before death reaches the server.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_DEAD, null,
            (SCPackage msg) =>
            {
            }, null, false, false, new CNetSendOption(-1, false, 8000));
    }

    //回复复活点
    void HandleBackResurrectionPos()
    {
        m_heroGB.transform.position = m_resurrectionPos;
        if (m_bossCmonster != null)
        {
            m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Idle;
            m_bossCmonster.m_fightLogic.ClearAttack();
        }
		
		EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false); 
		
        EventSys.Instance.AddEventNow(EEventType.WorldBossLeaveWarScene, null, null);
        CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);

        //---- Start 恢复其它界面 ----//
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans);
        SceneManager.Instance.Enter(SceneType.WorldBoss);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);
        EventSys.Instance.AddEvent(EEventType.PetResetPos, CAccMgr.Instance.RID);
        m_isInWaitArea = true;
        //---- End 恢复其它界面 ----//
		
    }

    /// <summary>
    /// Diamond price of a paid revive, read from EC_WB_BUY_RESURRECTION_DIAMONDS_NUM.
    /// </summary>
    public int GetResurrectionPrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_WB_BUY_RESURRECTION_DIAMONDS_NUM);
    }

    /// <summary>
    /// Reads prize entry 1 directly.
    /// </summary>
    public List<ResWorldBossPrizeItem> GetFirstPrize()
    {
        return ((ResWorldBossPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResWorldBossPrizeList>(1)).prize;
    }

    /// <summary>
    /// Reads prize entry 200001 directly.
    /// </summary>
    public List<ResWorldBossPrizeItem> GetKillerPrize()
    {
        return ((ResWorldBossPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResWorldBossPrizeList>(200001)).prize;
    }

    /// <summary>
    /// Writes a truncated HP text (a rate of 0.87654 gives 8765, shown as 87.65%). The phase moves
    /// only after HP falls at least changehp below m_lastChangeStateHPRate: with changehp 0.2 and
    /// last rate 1.0, a rate of 0.78 qualifies, the last rate becomes 0.78 and the index is 0. The
    /// next change then needs 0.58 or less.
    /// </summary>
    void HandleChangeBossDefState()
    {
        float currentHpRate = (float)(m_bossCmonster.m_creatureData.m_currentHP * 1d / m_bossCmonster.m_creatureData.m_maxHP);
        m_worldBossHpStr = (((int)(currentHpRate * 10000)) / 100f) + "%";
        float changehp = ConstantsData.GetValue(EnumConstants.EC_WB_CHANGE_DEF_RATE) / 100;
        if (m_lastChangeStateHPRate - currentHpRate >= changehp)
        {
            m_lastChangeStateHPRate = currentHpRate;
            // As in ResetBossData, this index takes the minus one, and any result outside the
            // phase list falls back to ES_None.
            int index = (int)((1 - currentHpRate) / changehp + 0.5f) - 1;
            EnumBossDefState targetState = (index >= 0 && index < m_bossDefStateLs.Count) ? (EnumBossDefState)m_bossDefStateLs[index] : EnumBossDefState.ES_None;
            // The buff and the event follow only a real change of state, not every phase step.
            if (targetState != m_currentBossDefState)
            {
                m_currentBossDefState = targetState;
                HandleBossDefBuff();
                EventSys.Instance.AddEventNow(EEventType.WorldBossDefStateChange, null, null);
            }
        }
    }

    public EnumBossDefState GetCurrentBossDefState()
    {
        return m_currentBossDefState;
    }

    public string GetCurrentHPStr()
    {
        return m_worldBossHpStr;
    }

    public CACPlayer GetLastFirstPlayer()
    {
        return m_lastFirstPlyaer;
    }

    /// <summary>
    /// Besides returning the rate, it overwrites the shared HP text in a rounded, bracketed form:
    /// 0.87656 gives " (87.66%)".
    /// </summary>
    public float GetCurrentHPRate()
    {
        float currentHpRate = (float)(m_bossCmonster.m_creatureData.m_currentHP * 1d / m_bossCmonster.m_creatureData.m_maxHP);
        m_worldBossHpStr = " (" + ((int)(currentHpRate * 10000 + 0.5f)) / 100f + "%)";
        return currentHpRate;
    }

    /// <summary>
    /// Maps the phase onto the boss's defense-ignore type; a state outside the three cases leaves
    /// the type unchanged.
    /// </summary>
    void HandleBossDefBuff()
    {
        switch (m_currentBossDefState)
        {
            case EnumBossDefState.ES_None:
                m_bossCmonster.m_currentDefIgnoreType = Creature.EnumDefIgnoreType.EDGT_None;
                break;

            case EnumBossDefState.ES_PysicalDef:
                m_bossCmonster.m_currentDefIgnoreType = Creature.EnumDefIgnoreType.EDGT_Pysical;
                break;

            case EnumBossDefState.ES_MagicDef:
                m_bossCmonster.m_currentDefIgnoreType = Creature.EnumDefIgnoreType.EDGT_Magic;
                break;
        }
    }

    /// <summary>
    /// Before GetUtcTime(true, 20, 0, 0) it shows the previous day's month and day, built by adding
    /// GetCurrentDateTime minus 86400 seconds to the DateTime from GetaServerUtcStart. From then on
    /// it shows today's date.
    /// </summary>
    public string GetLastRankTitle()
    {
        if (TimerSys.Instance.GetUtcTime(true, 20, 0, 0) > TimerSys.Instance.GetCurrentDateTime())
        {
            var currentTime = TimerSys.Instance.GetaServerUtcStart();
            var lastDayTime = currentTime.AddSeconds(TimerSys.Instance.GetCurrentDateTime() - 86400);
            return TextData.GetText(EnumText.EVENT_RANK_LAST_LAST_DATE, lastDayTime.Month.ToString(), lastDayTime.Day.ToString());
        }
        else
        {
            var currentTime = TimerSys.Instance.GetCurrentDate();
            return TextData.GetText(EnumText.EVENT_RANK_LAST_LAST_DATE, currentTime.Month.ToString(), currentTime.Day.ToString());
        }
    }

    void HandlePlayerLvUpToCanJoin(int preLv, int currentLv)
    {
        int openLv = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss);
        // Only the level-up that crosses the unlock level triggers this: with an unlock level of
        // 30, going from 29 to 30 sends the request, but 30 to 31 does not.
        if (preLv < openLv && currentLv >= openLv)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_INFO, null,
           (SCPackage msg) =>
           {
               // Unlike HandleReqSvr, this response does not open or close the portal.
               InitData(msg.body.worldbossInfoRsp);
           }, null, true, false, new CNetSendOption(-1, true, 8000));
        }
    }

    //游戏结束
    void HandleGameOver()
    {
		// In the fight it runs the full return to the revive point. In the wait area it only
		// resets camera, UI, boss state and level state, using m_bossCmonster directly.
		if(!m_isInWaitArea)
		{
			HandleBackResurrectionPos();	
		}
		else
		{
            EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);
            EventSys.Instance.AddEventNow(EEventType.WorldBossLeaveWarScene, null, null);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow);
            m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Idle;
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea);
            m_isInWaitArea = true;
		}

		
        // The state reaches ES_NotBegin whichever branch ran, and the wait-area music replaces the
        // battle music.
        ClosePortal();
        m_currentState = EnumState.ES_NotBegin;
		SoundManager.instance.PlayBGMusic(EnumSceneType.EST_WorldBoss); 
		
    }

    /// <summary>
    /// Registers five push handlers; the m_hasRegisNet flag keeps a second InitData call from
    /// adding them again.
    /// </summary>
    void InitRegistNet()
    {
        if (m_hasRegisNet)
        {
            return;
        }
        m_hasRegisNet = true;
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK,
            (SCPackage msg) =>
            {
                SyncRankSelf(msg.body.worldbossrankRsp);
            });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_TOPRANK,
           (SCPackage msg) =>
           {
               SyncToptTenRank(msg.body.worldbosstoprankRsp);
           });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_HPSYN,
           (SCPackage msg) =>
           {
               SyncWorldBossHP(msg.body.worldbossHpsynRsp);
           });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_END,
          (SCPackage msg) =>
          {
              HandldWorldBossEnd(msg.body.worldbossEndRsp);
          });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_START,
         (SCPackage msg) =>
         {
             HandleACBegin(msg.body.worldbossStartRsp);
         });
    }

    /// <summary>
    /// Replaces the player's own rank and tells the UI.
    /// </summary>
    void SyncRankSelf(SCWorldBossRankRsp rankData)
    {
        m_selfRank = new CWbRank(rankData.my_rank);
        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateSelfRank, null, null);
    }

    /// <summary>
    /// Replaces the whole top list.
    /// </summary>
    void SyncToptTenRank(SCWorldBossTopRankRsp rankData)
    {
        m_rankLs.Clear();
        for (int i = 0; i < rankData.ranks.Count; i++)
        {
            m_rankLs.Add(new CWbRank(rankData.ranks[i]));
        }
        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateRank, null, null);
    }

    void SyncWorldBossHP(SCWorldBossHPsynRsp data)
    {
        // Outside the world boss game the pushed HP is dropped, and m_bossCurrentHp waits for the
        // next InitData.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState &&
            GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            m_bossCurrentHp = data.left_hp;
            m_bossCmonster.m_creatureData.m_currentHP = data.left_hp;
            float currentHpRate = (float)(m_bossCmonster.m_creatureData.m_currentHP * 1d / m_bossCmonster.m_creatureData.m_maxHP);
            // Rounded, so 0.87656 shows as 87.66%, unlike the truncated text in
            // HandleChangeBossDefState.
            m_worldBossHpStr = (((int)(currentHpRate * 10000 + 0.5f)) / 100f) + "%";

            HandleChangeBossDefState();
            EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateHP, null, null);
        }
    }

    /// <summary>
    /// Starts a new activity: phase tracking restarts from full HP, and ranks are cleared. The boss
    /// is rebuilt only if the player is already in the world boss game; in every case the state
    /// becomes ES_Normal and the portal opens.
    /// </summary>
    void HandleACBegin(SCWorldBossStartRsp data)
    {
        m_lastChangeStateHPRate = 1;
        m_bossDefStateLs = data.hp_skill;
        m_worldBossLv = data.boss_lv == 0 ? 1 : data.boss_lv;

        m_bossCurrentHp = data.cur_boss_hp;
        // The start message carries only current HP, which is also used as max HP, so the boss
        // begins at a rate of 1.
        m_bossMaxHp = m_bossCurrentHp;

        // No 1-second shift here, unlike InitData.
        m_activityBeginTime = data.start_time + TimerSys.Instance.GetUtcTime(true, 0, 0, 0);
        m_activityEndTime = m_activityBeginTime + data.end_time;
        m_selfRank = null;
        m_rankLs.Clear();

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState &&
            GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            ResetBossData();

            EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateRank, null, null);
            EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateSelfRank, null, null);
			SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }

        m_currentState = EnumState.ES_Normal;
        OpenPortal();
        EventSys.Instance.AddEventNow(EEventType.WorldBossActivityBegin, true, null);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.WorldBoss, true);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshZhanZhengIcon, null, null);
    }

    /// <summary>
    /// Acts only inside the world boss game while the activity runs; otherwise the state stays
    /// ES_Dead. Setting the revive time to now makes GetResurrectionLeftTime return about 0.
    /// </summary>
    void HandleRerussection()
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState &&
            GameState.m_currentGameType == GameType.TYPE_WorldBoss && IsWorldBossBegin())
        {
            OpenPortal();
            EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx);
            m_resurrectionTime = TimerSys.Instance.GetCurrentDateTime();
            m_currentState = EnumState.ES_Normal;
        }
    }

    /// <summary>
    /// Stores the result and the final ranks, shows the victory window with a Complete or TimeOver
    /// level state when in the game, and keeps the top player only when the boss was killed. It
    /// then ends the activity and closes the portal.
    /// </summary>
    void HandldWorldBossEnd(SCWorldBossEndRsp data)
    {
        m_resultData = data;

        m_rankLs.Clear();
        for (int i = 0; i < data.ranks.Count; i++)
        {
            m_rankLs.Add(new CWbRank(data.ranks[i]));
        }

        //---- UI测试 Start ----//
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState &&
            GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            if (m_resultData.isSuccess)
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);
            }
            else
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver);
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.worldBossVictory_ui_window, true);
        }
        //---- UI测试 End ----//

        if (data.isSuccess)
        {
            if (data.infos != null && data.infos.rid != 0)
            {
                m_lastFirstPlyaer = new CACPlayer(data.infos);
            }
            else
            {
                m_lastFirstPlyaer = null;
            }
        }
        else
        {
            m_lastFirstPlyaer = null;
        }

        // Set before WorldBossHeroDie is raised, so HandleHeroDie ignores that event while other
        // listeners reset their UI.
        m_currentState = EnumState.ES_NotBegin;
        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateRank, null, null);
        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateSelfRank, null, null);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.WorldBoss, false);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshZhanZhengIcon, null, null);

        EventSys.Instance.AddEventNow(EEventType.WorldBossHeroDie, null, null);

        ClosePortal();
        // The next start is taken from GetUtcTime(false, 20, 45, 0).
        m_activityBeginTime = TimerSys.Instance.GetUtcTime(false, 20, 45, 0);

        // Buffs are cleared only when the current game type is world boss.
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
        {
            CBuffSys.Instance.ClearBuff(false);
        }
    }

    /// <summary>
    /// Flushes when the unsent total reaches the sync threshold or the boss's remaining HP. With a
    /// threshold of 5000, hits of 3000 and 2500 give 5500 and send.
    /// </summary>
    public void AddSelfDamamge(int damage)
    {
        EventSys.Instance.AddEventNow(EEventType.WorldBossUpdateHP, null, null);

        m_totalDamage += damage;
        if (m_totalDamage >= m_needSyncDamageValue || m_totalDamage >= m_bossCurrentHp)
        {
            SendDamage();
        }
    }
    int m_resendTimes = 0;
    /// <summary>
    /// The request carries the current total. A normal send zeroes the total at once, and the
    /// callbacks put the amount back if it does not go through. A finishing send zeroes it only on
    /// success and retries every 5 seconds: failures 1 to 3 retry, and the 4th resets the counter
    /// and stops.
    /// </summary>
    void SendDamage(bool isFinish = false)
    {
        CSPackageBody reqData = new CSPackageBody();
		reqData.worldbossdamageReq = new CSWorldBossDamageReq();
        reqData.worldbossdamageReq.damage = m_totalDamage;

        if (isFinish)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_DAMAGE, reqData,
                (SCPackage msg) =>
                {
                    m_totalDamage = 0;
                    m_resendTimes = 0;
                },
                () =>
                {
                    m_resendTimes++;
                    if (m_resendTimes <= 3)
                    {
                        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
                        {
                            // Each retry rebuilds the request from the current total, so damage
                            // added in the meantime goes with it.
                            SendDamage(true);
                        }), 5f);
                    }
                    else
                    {
						m_resendTimes = 0;
                    }
                }, false, false, new CNetSendOption(-1, true, 8000));
            return;
        }

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_DAMAGE, reqData,
            (SCPackage msg) =>
            {
            },
            () =>
            {
				// Adds the sent amount back so it goes out with a later batch.
				m_totalDamage += reqData.worldbossdamageReq.damage;
            },
            true, false, new CNetSendOption(-1, true, 8000), true, true, () =>
            {
				// Also adds the sent amount back to the unsent total.
				m_totalDamage += reqData.worldbossdamageReq.damage;
            });
        m_totalDamage = 0;
    }

    /// <summary>
    /// Type 2 is a paid revive and 1 a free one. A paid revive revives locally and then calls
    /// successCB, which must not be null. A free revive ignores the reply; its callers run
    /// HandleRerussection themselves.
    /// </summary>
    public void SendRevive(bool isBuy, NetMsgCallBack successCB)
    {
        CSPackageBody reqData = new CSPackageBody();
		reqData.worldbossFuhuoReq = new CSWorldBossFuhuoReq();
        reqData.worldbossFuhuoReq.type = isBuy?2:1;
        if (isBuy)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_FUHUO, reqData,
               (SCPackage msg) =>
               {
                   HandleRerussection();
                   successCB(msg);
               });
        }
        else
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_FUHUO, reqData, null, null, true, false, new CNetSendOption(-1, false, 8000));
        }
    }

    /// <summary>
    /// Tells the server whether the player is entering or leaving.
    /// </summary>
    public void HandleSelfEnterWorldBoss(bool enter)
    {
        CSPackageBody reqData = new CSPackageBody();
		reqData.worldbossenterOrLeaveRsp = new CSWorldBossEnterOrLeaveRsp();
        reqData.worldbossenterOrLeaveRsp.enter = enter;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE, reqData, null, null, true, false, new CNetSendOption(-1, false, 8000));
    }
    #region interface

    /// <summary>
    /// Null until an end message arrives.
    /// </summary>
    public SCWorldBossEndRsp GetResult()
    {
        return m_resultData;
    }

    public string GetWorldBossLastShotName()
    {
        if (m_resultData == null)
        {
            return "";
        }
        return m_resultData.last_shotname;
    }

    /// <summary>
    /// True only when the feature is unlocked and the activity is running, whether the player is
    /// alive or dead.
    /// </summary>
    public bool CheckIsGoing()
    {
        return OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.WorldBoss) && 
            (m_currentState == EnumState.ES_Normal || m_currentState == EnumState.ES_Dead);
    }

    public bool IsWorldBossBegin()
    {
        return m_currentState != EnumState.ES_NotBegin;
    }

    /// <summary>
    /// Stops if already in the scene, opens the download window if assets are missing, and asks to
    /// leave a team first, then retries on consent so every check runs again. After that it closes
    /// NPC and plot windows, leaves the current scene, switches to the world boss game state and
    /// tells the server.
    /// </summary>
    public void GoWorldBossScene()
    {
        if (IsInWorldBossScene())
        {
            return;
        }

        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }

        if (TeamSys.Instance.IsInTeam())
        {
            TeamSys.Instance.ShowInvalidTeamAreaTips((bool suc) =>
            {
                if (suc)
                {
                    GoWorldBossScene();
                }
            });
            return;
        }

        TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.task_npc_ui_window);
        TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.wancheng_ui_window);
        TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.plot_ui_window);

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene, true);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, JalvoLiaStateType.GameState, "worldBossTest");
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_WorldBoss);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
        HandleSelfEnterWorldBoss(true);
    }

    bool IsInWorldBossScene()
    {
        if (null == SceneManager.Instance)
        {
            return false;
        }

        return SceneType.WorldBoss == SceneManager.Instance.m_curSceneType;
    }

    /// <summary>
    /// Shows the invite only to players at the unlock level who are not in a PvP room and can see
    /// invites. The player must be in the main city, guild territory, or the country border outside
    /// a team instance. The window closes itself after 20 seconds, and its message depends on
    /// whether the activity has started.
    /// </summary>
    void ShowWorldBossInviteTip()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss))
        {
            return;
        }

        //判断是否满足该类型邀请的条件
        if (SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom", new object[] { }) ||
            !SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow", new object[] { }))
        {
            return;
        }

        if (SceneManager.Instance.m_curSceneType == SceneType.MainCity ||
            SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory ||
            ((RealTimePVPSys.Instance.CheckIsCountryBorder()) && !RealTimePVPSys.Instance.CheckIsTeamFuben()))
        {
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.worldbossWait_ui_window))
            {
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Worldboss_Victory_1);
                HandleInviteWindow.contentID= IsWorldBossBegin() ? 2000080 : 80046;
                HandleInviteWindow.closeSec = 20;
                HandleInviteWindow.m_SureCallBack = (object p1, object p2) =>
                {
                    GoWorldBossScene();
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.invitefight_ui_window, true);
            }
        }
    }

    /// <summary>
    /// Runs the same steps as the end of GoWorldBossScene, without its checks, window clearing or
    /// scene-leave event.
    /// </summary>
    public void EnterWorldBoss()
    {
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, JalvoLiaStateType.GameState, "worldBossTest");
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_WorldBoss);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
        HandleSelfEnterWorldBoss(true);
    }

    public bool PortalIsTransfering()
    {
        if (null == m_portal)
        {
            return false;
        }

        return m_portal.IsTransfering();
    }

	/// <summary>
	/// Absolute end time, not a time left.
	/// </summary>
	public int GetWorldBossEndTime()
	{
		return m_activityEndTime;
	}
	/// <summary>
	/// Returns the absolute start time; GetActivityLeftTime gives the seconds remaining.
	/// </summary>
	public int GetWorldBossActiveLeftTime()
    {
		return m_activityBeginTime;
	}
	
    /// <summary>
    /// True only within the 300 seconds before the start; at the start itself the time left is 0,
    /// so it returns false.
    /// </summary>
    public bool IsWorldBossSoonBegin()
    {
		int curLeftTime = GetActivityLeftTime();
        if(curLeftTime > 0 && curLeftTime <= 300)
        {
            return true;
        }
        return false;
    }

    public void ExitWorldBossGame()
    {
        // 重置界面(CCardSys.cs中的HandleCheckCurrentState()选中世界Boss战时会执行这句)
        EventSys.Instance.AddEventNow(EEventType.WorldBossHeroDie, null, null);

        // After the UI reset, it leaves the scene, returns to the previous scene and tells the
        // server the player left.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene);
        SceneManager.Instance.ReturnLastScene();
        Instance.HandleSelfEnterWorldBoss(false);
    }
    #endregion
    
    /// <summary>
    /// One rank row. The damage is a share of the boss's HP and is shown as a rounded percent:
    /// 0.123456 gives 1234.56+0.5, truncated to 1235, shown as 12.35%. The second constructor
    /// computes the share as harm divided by bossTotalHp.
    /// </summary>
    public class CWbRank
    {
        public int m_rank;
        public float m_damage;
        public string m_name;
        public string m_damageStr;
        public CWbRank() { }
        public CWbRank(world_rank rank)
        {
            m_rank = rank.rank;
            m_damage = rank.damage;
            m_name = rank.name;
            m_damageStr = (((int)(rank.damage * 10000 + 0.5f)) / 100f) + "%";
        }

        public CWbRank(GWarSiegeGRankItem data, int rank, double bossTotalHp)
        {
            m_rank = rank;
            m_damage = (float)(data.harm * 1.0f / bossTotalHp);
            m_name = data.name;
            m_damageStr = (((int)(m_damage * 10000 + 0.5f)) / 100f) + "%";
        }
    }

    /// <summary>
    /// Display data for one player's figure. The statue_info constructor copies the server fields
    /// and sets m_sex only when the avatar table has an entry, leaving 0 otherwise. The
    /// parameterless constructor fills fixed placeholder values and uses the local player's main
    /// weapon.
    /// </summary>
    public class CACPlayer
    {
        public int m_id;
        public string m_name;
        public int m_avatarID;
        public int m_weaponID;
        public int m_level;
        public EquipData m_weapon;
        public int m_sex;
        public string m_avatar;
        //clothes Hole
        public int m_clothesHoleLevel = -1;
        public int m_titleID = -1;
        public int m_vipLevel;
        public string m_guildName;

        public int m_wingAdv;
        public int m_wingLev;
        public bool m_wingHide;
        public int m_hideTitle;

        public CACPlayer(statue_info data)
        {
            m_name = data.name;
            m_avatarID = data.avatar;
            m_weaponID = data.weapon;
            m_level = data.lev;
            m_id = data.rid;
            m_wingAdv = data.wing_adv;
            m_wingLev = data.wing_lev;
            m_wingHide = data.wing_hide;
            m_clothesHoleLevel = data.avatar_pos;

            m_avatar = CClothesSys.getClothesModelName(m_avatarID);
            m_weapon = new EquipData(m_weaponID);
            m_vipLevel = data.vip;
            m_guildName = data.guildname;
            m_titleID = data.title;
            m_hideTitle = data.title_hide;

            if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_avatarID) != null)
            {
                m_sex = ((ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_avatarID)).sex;
            }
        }

        public CACPlayer()
        {
            m_avatar = CClothesSys.getClothesModelName(0);
            m_name = "xxxx";
            m_level = 16;
            m_weaponID = 809000;
            m_weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
            m_sex = 1;
        }
    }
}
