/*
 * Runs the client side of a weekly guild war made of a boss siege, where guild members jointly
 * damage one boss, and a duel phase of up to three scenes of five rounds in which members fight
 * copied opponents one on one. Init and Reset load timings from ConstantsData, register event and
 * network handlers, and rebuild the weekly schedule, while Instance lets handlers and windows
 * reach this system. During the siege, named Invoke timers drive the countdown, revive wait, HP
 * sync and forced kill, and damage builds up locally before being posted in batches. The counters
 * m_deadSortSeq, m_gmSeq and m_nowReq let callbacks scheduled on TimerSys detect that they are
 * stale. The last region caches server rank, pairing and result data for the guild war windows.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

/// <summary>
/// The class holds three groups of state: siege fields near the top, duel fields from
/// m_battleStartTime onward, and the weekly status and cache fields in the last region. Init and
/// Reset touch all three groups, so a new field that must start clean per session has to be reset
/// in the matching reset method as well.
/// </summary>
public class CGuildWarSys : ISystem
{
    #region 通用业务
    public enum EnumBossDefState : int
    {
        ES_None,
        ES_PysicalDef,
        ES_MagicDef
    }
    public enum EnumState : int
    {
        // 未开始状态，战斗结束后也回到这个状态
        ES_NotBegin = 0,
        // 玩家死亡状态，死亡后转入这个状态，复活后转入: ES_Normal
        ES_Dead = 1,
        // 可以战斗状态
        ES_Normal = 2
    }

    /// <summary>
    /// Boss identity, quality, level and difficulty are first read by InitStaticData. m_bossLevel
    /// is later overwritten from the fight-start response and the rank push, with both writes
    /// capped at 100. ResetBossData and the rank push build MonsterData from these values, so they
    /// decide the boss HP the client shows.
    /// </summary>
    private int m_bossID = 0;
    private int m_bossQuailty = 0;
    private int m_bossLevel = 0;
    private int m_bossDiffcult = 0;
    /// <summary>
    /// Percent of physical attack added per inspire. GetInspireAddRatio multiplies it by
    /// m_inspireTimes, and fight start divides that product by 100 to get a scale: 3 inspires at 5
    /// give 15, applied as 0.15.
    /// </summary>
    private int m_inspireAddRatio = 5;

    //活动开始时刻，86400表示1天，75600代表21:00
    private int m_attackCityStartTime = 75600;
    //活动持续时间，时长：s
    private int m_attackCityFightTime = 10 * 60;
    //活动开始日，2表示星期二，0表示星期天
    private int m_attackCityOpenDay = 2;
    //复活等待时间
    private int m_reviveWaitTime = 30;
    //最多可以鼓舞几次
    private int m_maxInspireTime = 5;
    //一次鼓舞花费钻石数量
    private int m_inspireDiamondCost = 50;
    //复活钻石花费
    private int m_reviveDiamondCost = 50;

    /// <summary>
    /// Seconds the player may stay in the fight area before the boss blast.
    /// HandleAttackCityFightStartReq copies it into m_bossKillPeopleSaveTime, which KillAllTimer
    /// counts down once per second.
    /// </summary>
    private int m_bossKillAllManInterval = 30;

    /// <summary>
    /// Assigned in Init, so it is null until the system has been initialised. Several handlers and
    /// request callbacks call through Instance instead of this.
    /// </summary>
    public static CGuildWarSys Instance;
    /// <summary>
    /// 传送门
    /// </summary>
    private CPortal m_portal;
    /// <summary>
    /// 主角
    /// </summary>
    private GameObject m_heroGB;
    /// <summary>
    /// 战斗类型
    /// </summary>
    private SceneType m_sceneType = SceneType.GuildWar_AttackCity;
    /// <summary>
    /// 主角复活点
    /// </summary>
    private Vector3 m_resurrectionPos = Vector3.zero;
    /// <summary>
    /// Boss
    /// </summary>
    private CMonster m_bossCmonster;

    /// <summary>
    /// Boss当前总HP
    /// </summary>
    private long m_bossCurrentHp = long.MaxValue;
    /// <summary>
    /// Boss总HP
    /// </summary>
    private long m_bossTotalHp = long.MaxValue;
    /// <summary>
    /// Boss当前HP百分比
    /// </summary>
    private string m_worldBossHpStr = "";

    /// <summary>
    /// Boss血量同步伤害量
    /// </summary>
    private const float m_syncDamageRate = 0.001f;

    /// <summary>
    /// Rebuilt in place by HandleAttackCityRankPush. GetAttackCityRankList hands out this same list
    /// object, so a window that keeps the reference sees it cleared and refilled on the next push.
    /// </summary>
    private List<WorldBossSys.CWbRank> m_attackCityDamageRankList = new List<WorldBossSys.CWbRank>();
    /// <summary>
    /// 房间内玩家人数
    /// </summary>
    private int m_roomPeopleNum = 1;

    /// <summary>
    /// Starts at ES_NotBegin, its value 0. It becomes ES_Normal when the fight starts or on revive,
    /// ES_Dead in HandleHeroDie, and ES_NotBegin again on game end or victory. The portal, revive
    /// and forced-kill checks all read it.
    /// </summary>
    private CGuildWarSys.EnumState m_currentState;

    /// <summary>
    /// Boss强制杀死所有人的剩余时间
    /// </summary>
    private int m_bossKillPeopleSaveTime = 60;

    /// <summary>
    /// 是否判断人在等待区
    /// </summary>
    bool m_peopleInWaitArea = true;

    /// <summary>
    /// 是否节点检测过Boss初始化并进行初始化
    /// </summary>
    bool m_bossInit = false;

    //同步时血量伤害合: 定时器触发之后发送上传
    private int m_syncTotalDamage = 0;

    //鼓舞次数
    private int m_inspireTimes = 0;
    //玩家复活次数
    private int m_reviveTimes = 0;

    //玩家进入死亡时候的时戳 s
    private int m_deadTime = 0;
    //当前房间编号
    private int m_roomIndex = 0;

    //累计造成伤害
    private long m_totalDamageSum = 0;

    //标志到达这个活动时间点
    private bool m_timeOver = false;
    //是否处理过游戏结束流程
    private bool m_isHandleGameEnd = false;

    //攻城战主要流程的Timer只允许被激活过一次
    private bool m_registerAttackCityFightTimer = false;

    /// <summary>
    /// Death counter. Each death raises it, and the auto-revive timer captures the value it had at
    /// that death. Only the timer whose captured value still matches may revive, so a timer left
    /// over from an earlier death does nothing.
    /// </summary>
    private int m_deadSortSeq = 0;

    //鼓舞属性是否已经加载
    private bool m_hasAddInpireAttr = false;

    //击杀所有Boss的用时
    private long m_killBossUseTime = 0;

    /// <summary>
    /// 玩家当前排名
    /// </summary>
    private int m_seleRank = 0;

    //---公会战-攻城部分---

    /**
* @brief：获得当前状态
*/
    public CGuildWarSys.EnumState GetState()
    {
        return m_currentState;
    }

    /// <summary>
    /// Order matters here. Static config is loaded before the per-session data is reset, and
    /// Instance is set before Init_Battle and the network registration, whose callbacks use
    /// Instance.
    /// </summary>
    public override void Init()
    {
        base.Init();
        InitStaticData();
        ResetAttackCityAllNetData();
        m_isHandleGameEnd = false;

        Instance = this;
        Init_Battle();
        InitAttackCityRegistNet();

        // A siege death event enters the death flow, which has its own guard against a second
        // death while already dead.
        EventSys.Instance.AddHander(EEventType.GuildWar_AttackCityPlayerDie, (p1, p2, p3) =>
        {
            HandleHeroDie();
        }
        );
        
        // When the death animation ends, the player is moved back to the wait area. Passing true
        // also asks the camera to move.
        EventSys.Instance.AddHander(EEventType.GuildWar_AttackCityPlayerDieAnimalEnd, (p1, p2, p3) =>
        {
            HandleBackResurrectionPos(true);
        }
        );

        // The game-end event is ignored outside the siege game state. Inside it, the pending
        // damage is posted first, so it still counts before the player leaves the fight area.
        EventSys.Instance.AddHander(EEventType.GuildWar_AttackCityGameEnd, (p1, p2, p3) =>
        {
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
            {
                SendAttackCitySyncBossHPReq();
                ReturnToWaitArea();
            }
        }
        );

        // Builds the weekly status schedule and resets the cached UI data. This is separate from
        // the siege timings loaded above.
        SysWinInit();

        // Zeroing m_gmSeq makes duel timers registered before a GM restart compare equal again.
        // That is acceptable only because Init runs before any such timers exist.
        m_gmSeq = 0;
        m_deadSortSeq = 0;
        m_registerAttackCityFightTimer = false;
    }

    /// <summary>
    /// Besides re-running the Init steps, Reset cancels this object's named Invoke timers and
    /// clears the duel state. It also puts the duel back to scene 1, round 1 before Init_Battle
    /// reloads the duel timings.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        base.CancelInvoke();
        InitStaticData();
        ResetAttackCityAllNetData();
        ClearBattleData();

        m_deadSortSeq = 0;
        SysWinInit();

        m_gmSeq = 0;
        m_deadSortSeq = 0;
        m_registerAttackCityFightTimer = false;

        m_isHandleGameEnd = false;
        m_curFightScene = 1;
        m_curFightRound = 1;
        Init_Battle();
        InitAttackCityRegistNet();
    }

    /// <summary>
    /// The start and end constants are used as minutes counted from the start of the week. Example:
    /// start 2700 gives 2700/24/60 = 1 whole day and 2700-1440 = 1260 minutes, which is 21:00, so
    /// m_attackCityStartTime = 75600 and m_attackCityOpenDay = 2. An end of 2710 gives
    /// (2710-2700)*60 = 600 seconds of fight.
    /// </summary>
    private void InitStaticData()
    {
        int startTime = (int)ConstantsData.GetValue(800710);
        int contiueTime = (int)ConstantsData.GetValue(800711);
        int startMin = startTime - startTime / 24 / 60 * 24 * 60;
        int startHour = startMin / 60;
        startMin = startMin % 60;
        m_attackCityFightTime = (contiueTime - startTime) * 60;
        m_attackCityStartTime = startHour * 3600 + startMin * 60;
        // Day index 0 becomes 1, which matches DayOfWeek.Monday. Index 6 would become 7, so the
        // following check folds it to 0, the DayOfWeek value for Sunday, and
        // CheckAttackCityRemainTime can compare it directly with DateTime.DayOfWeek.
        m_attackCityOpenDay = startTime / 24 / 60 + 1;
        if (m_attackCityOpenDay == 7)
        {
            m_attackCityOpenDay = 0;
        }
        m_reviveWaitTime = (int)ConstantsData.GetValue(800713);
        m_inspireAddRatio = (int)ConstantsData.GetValue(800721);

        m_maxInspireTime = (int)ConstantsData.GetValue(800719);
        m_inspireDiamondCost = (int)ConstantsData.GetValue(800712);

        m_bossID = (int)ConstantsData.GetValue(800714);
        m_bossQuailty = (int)ConstantsData.GetValue(800715);
        m_bossLevel = (int)ConstantsData.GetValue(800716);
        m_bossDiffcult = (int)ConstantsData.GetValue(800717);

        m_bossKillAllManInterval = (int)ConstantsData.GetValue(800764);
    }

    /// <summary>
    /// Caps the reported level at 100, the same cap applied when the server sends a new boss level.
    /// </summary>
    public int GetAttackCityBossLv()
    {
        if (m_bossLevel > 100)
        {
            return 100;
        }
        return m_bossLevel;
    }

    public int GetAttackCityBossDiffcult()
    {
        return m_bossDiffcult;
    }

    public int GetAttackCityBossID()
    {
        return m_bossID;
    }

    public int GetInspireDiamondCost()
    {
        return m_inspireDiamondCost;
    }

    public int GetReviveDiamondCost()
    {
        return m_reviveDiamondCost;
    }

    public int GetInspireOneRatio()
    {
        return m_inspireAddRatio;
    }

    public int GetMaxInspireTimes()
    {
        return m_maxInspireTime;
    }

    /// <summary>
    /// Clears the data that belongs to one siege entry. Both HP fields are set to long.MaxValue, so
    /// HP ratios read 100% and the own damage ratio reads almost 0 until server values arrive.
    /// m_currentState and m_syncTotalDamage are not touched here.
    /// </summary>
    private void ResetAttackCityAllNetData()
    {
        //房间内默认有自己
        m_roomPeopleNum = 1;
        m_inspireTimes = 0;
        m_roomIndex = 0;
        m_deadTime = 0;
        m_reviveTimes = 0;

        m_attackCityDamageRankList.Clear();
        m_seleRank = 0;
        m_bossTotalHp = long.MaxValue;
        m_totalDamageSum = 0;
		m_bossCurrentHp = long.MaxValue;

        m_peopleInWaitArea = true;
        m_hasAddInpireAttr = false;
        m_timeOver = false;
        m_bossInit = false;

        m_killBossUseTime = 0;
    }

    /// <summary>
    /// 设置战斗类型
    /// </summary>
    /// <param name="type"></param>
    public void SetFightType(SceneType type)
    {
        m_sceneType = type;
    }

    /// <summary>
    /// 获得战斗类型
    /// </summary>
    public SceneType GetFightType()
    {
        return m_sceneType;
    }

    /// <summary>
    /// 获得房间号
    /// </summary>
    /// <returns></returns>
    public int GetRoomIndex()
    {
        return m_roomIndex;
    }

    /// <summary>
    /// 获得房间内人数
    /// </summary>
    /// <returns></returns>
    public int GetRoomPeopleNum()
    {
        return m_roomPeopleNum;
    }

    /// <summary>
    /// 获得鼓舞加成系数
    /// </summary>
    /// <returns></returns>
    public int GetInspireAddRatio()
    {
        // Total inspire bonus in percent, for example 4 inspires at 5 percent each give 20.
        return m_inspireTimes * m_inspireAddRatio;
    }

    /// <summary>
    /// 获得复活次数
    /// </summary>
    /// <returns></returns>
    public int GetReviveTime()
    {
        return m_reviveTimes;
    }

    /// <summary>
    /// 获得鼓舞次数
    /// </summary>
    /// <returns></returns>
    public int GetInspireTimes()
    {
        return m_inspireTimes;
    }

    /// <summary>
    ///  获得自己的当前排名
    /// </summary>
    public int GetSelfRank()
    {
        return m_seleRank;
    }

    /// <summary>
    /// 获得攻城战伤害排名，用于界面显示
    /// </summary>
    /// <returns></returns>
    public List<WorldBossSys.CWbRank> GetAttackCityRankList()
    {
        return m_attackCityDamageRankList;
    }

    /// <summary>
    /// 获得自己公会造成的伤害比例
    /// </summary>
    /// <returns></returns>
    public float GetOwnDamageRatio()
    {
        // Guild damage divided by boss total HP. While the total still holds the long.MaxValue
        // reset value, the result is practically 0; once a rank push sets a total of 1,000,000 and
        // damage of 250,000, it returns 0.25.
        return (float)(m_totalDamageSum * 1.0f / m_bossTotalHp);
    }

    public bool CheckBossHasInit()
    {
        return m_bossInit;
    }

    public long GetKillBossUseTime()
    {
        return m_killBossUseTime;
    }

    public long GetBossCurrentHP()
    {
        return m_bossCurrentHp;
    }

    /// <summary>
    /// Wrapper used by SendAttackCityEnterReq, so that the enter response writes into freshly reset
    /// fields.
    /// </summary>
    public void InitDataBeforeEnter()
    {
        ResetAttackCityAllNetData();
    }

    /// <summary>
    /// 获得Boss当前血量字符串描述
    /// </summary>
    /// <returns></returns>
    public string GetCurrentHPStr()
    {
        // Rounds the HP ratio to two decimals. Example: 123,456 of 1,000,000 gives 0.123456, then
        // 1234.56 + 0.5, truncated to 1235, then divided by 100 to read "12.35%". The result is
        // also cached in m_worldBossHpStr.
        float odds = (float)(m_bossCurrentHp * 1.0 / m_bossTotalHp);
        m_worldBossHpStr = ((int)(odds * 10000 + 0.5) / 100.0f) + "%";
        return m_worldBossHpStr;
    }

    /// <summary>
    /// 获得Boss已损失血量字符串描述
    /// </summary>
    /// <returns></returns>
    public string GetOwnGuildDamage()
    {
        // Same rounding applied to the lost share. With the example above, 1 - 0.123456 gives
        // 8765.44 + 0.5, truncated to 8765, which reads "87.65%".
        float odds = (float)(m_bossCurrentHp * 1.0 / m_bossTotalHp);
        return ((int)((1.0f - odds) * 10000 + 0.5) / 100.0f) + "%";
    }

    /// <summary>
    /// 获得Boss当前血量比例，为 0 - 1
    /// </summary>
    /// <returns></returns>
    public float GetCurrentHPRate()
    {
        // Returns the raw 0 to 1 ratio. As a side effect it also refreshes the cached percent
        // string in the same way GetCurrentHPStr does.
        float odds = (float)(m_bossCurrentHp * 1.0 / m_bossTotalHp);
        m_worldBossHpStr = ((int)(odds * 10000 + 0.5) / 100.0f) + "%";
        return (float)(m_bossCurrentHp * 1.0f / m_bossTotalHp);
    }

    /// <summary>
    /// The hero's position at registration becomes the resurrection point, the place every later
    /// return to the wait area teleports to. heroGB must not be null, because its transform is read
    /// at once.
    /// </summary>
    public void InitHeroGB(GameObject heroGB)
    {
        m_heroGB = heroGB;
        m_resurrectionPos = heroGB.transform.position;
    }

    /// <summary>
    /// 检测是否已经复活
    /// </summary>
    public bool CheckHasReborn()
    {

        return true;
    }

    /// <summary>
    /// 初始化Boss数据
    /// </summary>
    /// <param name="monster"></param>
    public void InitBossData(CMonster monster)
    {
        // The boss reference is needed by ResetBossData, the rank push, the HP sync and the return
        // to the wait area, and all of them dereference it without a null check.
        m_bossCmonster = monster;
    }

    //重新构造Boss数据
    private void ResetBossData()
    {
        // Rebuilds the boss MonsterData at the current m_bossLevel and m_bossDiffcult, keeping the
        // monster ID. It then takes the new max HP as the siege total and restores the current HP
        // from m_bossCurrentHp, so m_bossLevel and m_bossCurrentHp must be set before this is
        // called.
        int id = m_bossCmonster.m_monsterData.m_ID;
        m_bossCmonster.m_monsterData = new MonsterData(id, m_bossLevel, m_bossDiffcult);
        m_bossCmonster.m_creatureData = m_bossCmonster.m_monsterData;
        m_bossTotalHp = (long)m_bossCmonster.m_creatureData.m_maxHP;
        m_bossCmonster.m_creatureData.m_currentHP = m_bossCurrentHp;
	}

    /// <summary>
    /// Drops the scene objects of this siege. InitHeroGB, InitPortal and InitBossData must run
    /// again before the code that dereferences them is used.
    /// </summary>
    public void ClearThisWarData()
    {
        m_heroGB = null;
        m_portal = null;
        m_bossCmonster = null;
    }

    public CMonster GetAttackCityBossMonster()
    {
        return m_bossCmonster;
    }

    /// <summary>
    /// 获取结束剩余时间 s
    /// </summary>
    /// <returns></returns>
    public int GetGameEndLeftTime()
    {
        // Uses only the time of day, not the weekday. Example: start 75600 and now 21:03:20
        // (75800) give diff 200, and with a 600 second fight 400 seconds are returned. Before the
        // start, diff is negative and the result is larger than the fight length.
        DateTime curTime =  GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int diff = curTime.Hour * 3600 + curTime.Minute * 60 + curTime.Second - m_attackCityStartTime;
        if (diff < m_attackCityFightTime)
        {
            return m_attackCityFightTime - diff;
        }
        return 0;
    }

    public void InitPortal(CPortal portal)
    {
        // A portal registered while the player is already in ES_Normal is opened at once and the
        // battle music starts. In any other state it waits until WaitFightStartTimer or
        // HandleRerussection opens it.
        m_portal = portal;
        
        if (m_currentState == EnumState.ES_Normal)
        {
            OpenPortal();
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }
    }

    /// <summary>
    /// 开启传送门
    /// </summary>
    public void OpenPortal()
    {
        if (m_portal != null)
        {
            // Passes EnterGame and BeforeEnterGame to the portal as callbacks. When each of them
            // runs is decided by CPortal.
            m_portal.Open(EnterGame, BeforeEnterGame);
        }
    }

    private void BeforeEnterGame()
    {
        // Puts the level in monster standby, strips the player's buffs and asks for a buff
        // rebuild, then announces the guild war entry right away.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);

        CAttributeDataMgr.RemoveBuff(CPlayer.GetSelf(), false);
        EventSys.Instance.AddEvent(EEventType.BuffPlayerInit, 0, false);
        
        EventSys.Instance.AddEventNow(EEventType.GuildWar_EnterGame, null, null);
    }

    private void EnterGame()
    {
        // Hides the blast effect under fx_root, the same object KillAllTimer shows, before asking
        // the server to start the fight. The hide is skipped if the child is missing.
        Transform trans = GameObject.Find("fx_root").transform.Find("fx_longmaibaozha_01");
        if (trans != null)
        {
            TortaDorUITools.SetActive(trans, false);
        }
        SendAttackCityFightStartReq();
    }

    /// <summary>
    /// 游戏结束通知
    /// </summary>
    private void HandleGameEnd()
    {
        // m_isHandleGameEnd makes the end flow run once per session; Init, Reset and
        // GMStartGuildWar clear it. A dead player first has the death effect and the revive
        // countdown cleared. The portal closes, and the guild rank is then fetched with up to
        // m_reTryNetReqLimit retries before the result window or the wait area is shown.
        if (m_isHandleGameEnd == false)
        {
            m_isHandleGameEnd = true;

            if (m_currentState == EnumState.ES_Dead)
            {
                EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx, null, null);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, 0);
                base.CancelInvoke("RevieWaitTimer");
            }
			
			m_currentState = EnumState.ES_NotBegin;
			if (m_portal != null) 
			{
				m_portal.Close();
			}

            TryCityWarGuildRankReq((reqCode) =>
            {
                // Code 0 comes only from TryCityWarGuildRankReq, once the own guild appears in the
                // fetched rank list. -1 covers both a failed request and retries that ran out.
                if (reqCode == 0)  //成功获取榜单，显示结算界面
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_attackcity_result_ui_window, RessType.RT_FightWindow, true, 0);
                }
                else //出错，直接返回等待区
                {
                    ShowTips(TextData.GetText(400467));
                    ReturnToWaitArea();
                }
            }
            , 1);
		}
    }

    /// <summary>
    /// Does nothing unless the current game is the siege. The false argument returns the player
    /// without the camera move used after a death.
    /// </summary>
    public void ReturnToWaitArea()
    {
        //彻底复原
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            HandleBackResurrectionPos(false);
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
        }
    }

    /// <summary>
    /// 玩家死亡
    /// </summary>
    private void HandleHeroDie()
    {
        // A second death event while already dead is ignored, so the revive timer and the death
        // report are not duplicated.
        if (m_currentState == EnumState.ES_Dead)
        {
            return;
        }
        m_currentState = EnumState.ES_Dead;

        //清除所有的Buff 以及 角色身上的攻击操作
        CPlayer.GetSelf().m_player.ClearCurrentBuff();
        CPlayer.GetSelf().m_player.m_fightLogic.ClearAttack(false);

        EventSys.Instance.AddEventNow(EEventType.ShowPlayerDieFx, null, null);
        // Reports the death, which also records m_deadTime and starts the per-second revive
        // countdown.
        SendAttackCityPlayDieReq();

        // Example: the player dies (sequence 1), revives early, and dies again (sequence 2). The
        // first timer then fires with curSeq 1, which no longer matches, so only the second
        // death's timer can revive.
        m_deadSortSeq++;

        int curSeq = m_deadSortSeq;
        TimerSys.Instance.AddTimerEventByLeftTime((() =>
        {
            if (curSeq == m_deadSortSeq && m_currentState == EnumState.ES_Dead)
            {
                SendAttackCityRevive();
            }
        }), m_reviveWaitTime);

        // Posts the damage dealt before the death immediately instead of waiting for the next
        // SyncTimer tick.
        SendAttackCitySyncBossHPReq();
    }

    /// <summary>
    /// Runs only while the level is outside the wait area and m_peopleInWaitArea is false. Setting
    /// the flag first makes a second call, for example from both the death-animation event and
    /// ReturnToWaitArea, do nothing. It teleports the hero, resets the boss and player to idle,
    /// re-enters the siege scene, and marks the level as in the wait area.
    /// </summary>
    private void HandleBackResurrectionPos(bool bPlayerDie = true)
    {
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_InWaitArea && m_peopleInWaitArea == false)
        {
            m_peopleInWaitArea = true;
            
            // m_heroGB and m_bossCmonster are used without null checks, so InitHeroGB and
            // InitBossData must have run before the player can leave the wait area.
            m_heroGB.transform.position = m_resurrectionPos;
            //角色正常化
            m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Idle;
            m_bossCmonster.m_fightLogic.ClearAttack(false);
            PlayerController pc = CPlayer.GetSelf().m_player.GetComponent<PlayerController>();
            if (pc != null)
            {
                pc.ClearAttack(false);
            }

            // Only the death path moves the camera; a plain return to the wait area skips it.
            if (bPlayerDie)
            {
                EventSys.Instance.AddEventNow(EEventType.MoveCamera, "", false);
            }

            CPlayer.GetSelf().m_player.CreatureState = Creature.CreatureGameState.CGS_Idle;
            EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCitySetCamera, true, null);
            CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);

            EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null, null);
            SceneManager.Instance.Enter(SceneType.GuildWar_AttackCity, false, 0, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 2);

            GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
            //宠物也返回
            EventSys.Instance.AddEvent(EEventType.PetResetPos, null, null);
        }
        
    }

    /// <summary>
    /// 获得复活价格
    /// </summary>
    /// <returns></returns>
    public int GetResurrectionPrice()
    {
        // Reads the price from ConstantsData on each call and does not use m_reviveDiamondCost.
        return (int)ConstantsData.GetValue(EnumConstants.EC_WB_BUY_RESURRECTION_DIAMONDS_NUM);
    }

    /// <summary>
    /// Registers the siege server pushes. Each lambda only forwards the matching body field to its
    /// handler.
    /// </summary>
    private void InitAttackCityRegistNet()
    {
        //攻城战胜利推送
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_VICTORY, (msg) =>
        {
            // The same handler also runs with a null message when the local end-of-fight timer
            // fires.
            HanldeAttackCityVictoryPush(msg.body.gwarSiegeVictoryPush);
        }
        );
        
        //攻城战鼓舞推送
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE_PUSH, (msg) =>
        {
            HanldeAttackCityInspritePush(msg.body.gwarSiegeInspirePush);
        }
        );

        //本场战斗当前公会伤害排行
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_GTOP, (msg) =>
        {
            HandleAttackCityRankPush(msg.body.gwarSiegeGTopPush);
        }
        );

        //CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM,		// 同地图玩家数量 
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM, (msg) =>
        {
            HandleAttackCitySyncPeopleNum(msg.body.gwarSiegeRoleNum);
        }
        );

        //添加战斗邀请的推送
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_UI_ENTER, (msg) =>
        {
            // Type 1 asks for the siege invite text and type 2 for the duel invite text, as
            // decided in ShowInviteTip.
            this.ShowInviteTip(1);
        }
        );
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_UI_ENTER, (msg) =>
        {
            this.ShowInviteTip(2);
        }
        );

    }

    /// <summary>
    /// 发送进入攻城战请求
    /// </summary>
    public void SendAttackCityEnterReq()
    {
        //发送进入请求前，先重置数据
        InitDataBeforeEnter();

        // Resetting before the send means HandleAttackCityEnterReq fills fields that hold no data
        // from an earlier session.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_ENTER, null, (msg) =>
        {
            HandleAttackCityEnterReq(msg.body.gwarSiegeEnterRsp);
        }
        , null);
    }

    /// <summary>
    /// 发送离开攻城战请求
    /// </summary>
    public void SendAttackCityLeaveReq()
    {
        // The leave request's response is not awaited. The scene change, fight type reset, data
        // reset and timer cancel happen at once on the client.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_LEAVE, null, (msg) =>
        {
        }
        , null);

        //离开场战，要发送离开事件
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, null, null);
        GameRoot.GetGameSystem<SceneManager>().ReturnLastScene();
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();

        ResetAttackCityAllNetData();
        CancelInvoke();
    }

    /// <summary>
    /// 发送鼓舞请求
    /// </summary>
    public void SendAttackCityInspireReq(Action callBack)
    {
        // The client checks the cap first. m_inspireTimes is raised only in the success callback,
        // so a failed request leaves the count unchanged and callBack does not run.
        if (m_inspireTimes >= m_maxInspireTime)
        {
            ShowTips(TextData.GetText(160001));
            return;
        }

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE, null, (msg) =>
        {
            ShowTips(TextData.GetText(160002));
            m_inspireTimes++;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityInspire, null, null);
            if (callBack != null)
            {
                callBack();
            }
        }
        , null, true, false, null, false, true, null);
    }

    /// <summary>
    /// 发送开始战斗请求
    /// </summary>
    public void SendAttackCityFightStartReq()
    {
        // Both fallback delegates do the same thing: they put the hero back at the resurrection
        // point, mark the wait area and reopen the portal, so the player can try entering again.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_START, null, (msg) =>
        {
            HandleAttackCityFightStartReq(msg.body.gwarSiegeStartRsp);
        }
        , () => 
        {
            //失败后回到等待区
            m_heroGB.transform.position = m_resurrectionPos;
            m_peopleInWaitArea = true;
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
            OpenPortal();
        }
        , true, false, null, false, true, () =>
        {
            m_heroGB.transform.position = m_resurrectionPos;
            m_peopleInWaitArea = true;
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
            OpenPortal();
        }
        );
    }

    /// <summary>
    /// 发送同步Boss血量数据
    /// </summary>
    public void SendAttackCitySyncBossHPReq()
    {
        // Once the fight time has run out nothing more is sent. Otherwise the damage gathered
        // through AddSelfDamamge goes out as one harm value.
        if (m_timeOver)
        {
            return;
        }

        CSPackageBody data = new CSPackageBody();
        data.gwarSiegeSyncReq = new CSGWarSiegeSync();
        data.gwarSiegeSyncReq.harm = m_syncTotalDamage;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_SYNC, data, (msg) =>
        {
            HandleAttackCitySyncBossHPReq(msg.body.gwarSiegeSyncRsp);  
        }
        , true, (msg) =>
        {
                // A damage error from the server makes the player leave the siege and drops the
                // unsent batch.
                if (msg.head.errno == CS_ERRNO.ERRNO_PLAYER_DAMAGE_ERROR)
                {
                    //伤害数据异常，提示后离开
                    ShowTips(TextData.GetText(61025));
                    Instance.SendAttackCityLeaveReq();
                    m_syncTotalDamage = 0;
                }
        }
        , false, false, new CNetSendOption(-1, true, 8000), false, true, null);

        // The batch is cleared as soon as it is sent, without waiting for the reply. Damage added
        // while the request is in flight goes into the next batch.
        m_syncTotalDamage = 0;
    }

    /// <summary>
    /// 发送玩家死亡通知
    /// </summary>
    public void SendAttackCityPlayDieReq()
    {
        // The death report's response is not awaited. m_deadTime comes from the local clock, and
        // the countdown is restarted so that only one RevieWaitTimer is running, with its first
        // tick straight away.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_DEAD, null, (msg) =>
        {
        }
        , null, false, false, null, true, true, null);

        m_deadTime = TimerSys.Instance.GetCurrentDateTime();

        //开启复活等待时间
        CancelInvoke("RevieWaitTimer");
        InvokeRepeating("RevieWaitTimer", 0, 1);
    }

    /// <summary>
    /// 发送复活请求
    /// </summary>
    public void SendAttackCityRevive()
    {
        // A revive inside the wait window goes through the server, and both the reply and an error
        // count as revived. Once the window has passed, revive is local. Example: died at 1000
        // with a 30 second wait, so at 1020 the request path is taken, and at 1030 the gap of 30
        // is no longer below 30 and the local path runs.
        if (TimerSys.Instance.GetCurrentDateTime() - m_deadTime < m_reviveWaitTime)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_RELIVE, null, (msg) =>
            {
                HandleRerussection();
            }
            ,()=>
            {
                //错误也主动看作复活成功
                HandleRerussection();
            }
            , false, false, null, false, true, null);
        }
        else
        {
            //已过复活等待时间，不用发包直接复活
            HandleRerussection();
        }
    }

    /// <summary>
    /// diff counts seconds since today's start time, so diff &gt;= 0 means the fight has begun
    /// today and the server's boss HP and kill time can be used. The counters and room number come
    /// from the server either way.
    /// </summary>
    private void HandleAttackCityEnterReq(SCGWarSiegeEnter msg)
    {
        //处理战斗时间倒计时
        DateTime curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int diff = curTime.Hour * 3600 + curTime.Minute * 60 + curTime.Second - m_attackCityStartTime;
        if (diff >= 0)
        {
            m_bossCurrentHp = msg.boss_hp;
            if (msg.win_time > 0)
            {
                m_killBossUseTime = msg.win_time;
            }
            EventSys.Instance.AddEventNow(EEventType.GuildWar_UI_Msg_UpdateBossHP, null, null);
        }

        m_inspireTimes = msg.guild_inspire;
        m_deadTime = msg.dead_time;
        m_reviveTimes = msg.relive_times;
        m_roomIndex = msg.screen;

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, JalvoLiaStateType.GameState, "guildwar_attackcity");
        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_GuildWar);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();

        // Every named Invoke timer on this object is cancelled before the per-second countdown and
        // revive timers start. RevieWaitTimer cancels itself on its first tick if the player is
        // not dead.
        CancelInvoke();
        InvokeRepeating("WaitFightStartTimer", 0, 1);
        InvokeRepeating("RevieWaitTimer", 0, 1);

        // The end timer is registered once per Init, Reset or leave. Example: entering at start +
        // 100 with a 600 second fight schedules it 500 seconds later. It sets m_timeOver first, so
        // the HP sync inside the victory handler is skipped.
        if (m_registerAttackCityFightTimer == false)
        {
            m_registerAttackCityFightTimer = true;
            //这个timer只注册一次，每进一次注册一次会导致越来越多的Timer挂上倒计时
            if (diff < m_attackCityFightTime)
            {
                //到点发送战斗结束消息
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    m_timeOver = true;
                    HanldeAttackCityVictoryPush(null);
                }
                , m_attackCityFightTime - diff);
            }
        }
    }

    /// <summary>
    /// Server pushes can arrive after the player has left, so the work runs only in the siege game
    /// state. m_currentState is still set to ES_NotBegin either way.
    /// </summary>
    private void HanldeAttackCityVictoryPush(SCGWarSiegeVictory msg)
    {
        //有时候推送会晚,所以要个判断时间
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            SendAttackCitySyncBossHPReq();
            if (msg != null)
            {
                // Keeps the shortest kill time seen. With a stored 420 and a pushed 380, 380 is
                // kept and the result window is told to refresh; a push of 450 is ignored.
                if (m_killBossUseTime <= 0 || m_killBossUseTime > msg.time)
                {
                    m_killBossUseTime = msg.time;
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime, null, null);
                }
            }
            else
            {
                // With no push message, the end came from the local timer. If nothing set a kill
                // time, the full fight length is used.
                if (m_killBossUseTime <= 0)
                {
                    m_killBossUseTime = m_attackCityFightTime;
                }
            }
            HandleGameEnd();
        }
        m_currentState = EnumState.ES_NotBegin;
    }

    /// <summary>
    /// The pushed count only ever raises the local count, so a stale push cannot undo an inspire
    /// that this client has just counted.
    /// </summary>
    private void HanldeAttackCityInspritePush(SCGWarSiegeInspirePush inspriteData)
    {
        if (m_inspireTimes < inspriteData.inspire)
        {
            m_inspireTimes = inspriteData.inspire;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityInspire, null, null);
        }
    }

    /// <summary>
    /// The rank push also carries the boss level, so the total HP is recomputed from MonsterData at
    /// that level. m_bossCmonster must be set, because its monster ID is read.
    /// </summary>
    private void HandleAttackCityRankPush(SCGWarSiegeGTop rankData)
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && rankData != null)
        {
            m_seleRank = rankData.my_rank;
            m_totalDamageSum = rankData.our_harm;
            m_attackCityDamageRankList.Clear();
            m_bossLevel = rankData.boss_level;
            if (m_bossLevel > 100)
            {
                m_bossLevel = 100;
            }
            MonsterData monsterData = new MonsterData(m_bossCmonster.m_monsterData.m_ID, rankData.boss_level, m_bossDiffcult);
            m_bossTotalHp = (long)monsterData.m_maxHP;

            //防止出现和Boss总血量更新不一致错误
            long remaind = m_bossTotalHp - m_totalDamageSum;
            
            if (m_bossCurrentHp > remaind)
            {
                m_bossCurrentHp = remaind;
            }

            // Ranks are numbered from 1 in the order the server sent the items.
            for (int i = 0; i < rankData.items.Count; i++)
            {
                WorldBossSys.CWbRank rank = new WorldBossSys.CWbRank(rankData.items[i], i + 1, monsterData.m_maxHP);
                m_attackCityDamageRankList.Add(rank);
            }
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GuildWar_UI_Msg_UpdateAttackCityRank, null, null);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GuildWar_UI_Msg_UpdateBossHP, null, null);
        }
    }

    private void HandleAttackCitySyncPeopleNum(SCGWarSiegeRoleNum msg)
    {
        m_roomPeopleNum = msg.num;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityPeopleNum, null, null);
    }

    /// <summary>
    /// 同步更新Boss状态
    /// </summary>
    private void HandleAttackCitySyncBossHPReq(SCGWarSiegeSync data)
    {
        // Takes the server HP as the boss's current HP, both in the siege field and on the
        // monster. The percent string here is computed against the monster's own max HP.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            m_bossCurrentHp = data.boss_hp;
            m_bossCmonster.m_creatureData.m_currentHP = data.boss_hp;
            float odds = (float)(m_bossCmonster.m_creatureData.m_currentHP * 1.0 / m_bossCmonster.m_creatureData.m_maxHP);
            m_worldBossHpStr = ((int)(odds * 10000 + 0.5) / 100.0f) + "%";
            EventSys.Instance.AddEventNow(EEventType.GuildWar_UI_Msg_UpdateBossHP, null, null);

            // At zero HP or below, the boss monster is put into its death state. A non-zero time
            // in the reply replaces the stored kill time.
            if (data.boss_hp <= 0)
            {
                m_bossCmonster.CreatureState = Creature.CreatureGameState.CGS_Death;
                if (data.time != 0)
                {
                    m_killBossUseTime = data.time;
                }
            }
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime, null, null);
        }
    }

    /// <summary>
    /// Until the boss monster is known only the HP value is stored. Once it is known, the server
    /// level, capped at 100, rebuilds the boss data, which is also when CheckBossHasInit starts
    /// returning true.
    /// </summary>
    public void HandleAttackCityFightStartReq(SCGWarSiegeStart data)
    {
        if (data != null)
        {
            m_bossCurrentHp = data.boss_hp;
			//若是boss还未创建，只更新血量
			if (m_bossCmonster != null)
			{
                m_bossLevel = data.boss_level;
                if (m_bossLevel > 100)
                {
                    m_bossLevel = 100;
                }
                m_bossInit = true;
                ResetBossData();
				m_bossCmonster.m_creatureData.m_currentHP = data.boss_hp;
				m_bossCurrentHp = data.boss_hp;
			}
        }

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.m_currentGameType == GameType.TYPE_GuildWarAttackCity)
        {
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
        }

        // The state is set to ES_Normal before the time check. If the activity is already over it
        // goes back to ES_NotBegin, and the hero returns to the resurrection point while the
        // portal and windows are left as they are.
        m_currentState = EnumState.ES_Normal;
        //活动时间已过则不进入战斗
        DateTime curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int diff = curTime.Hour * 3600 + curTime.Minute * 60 + curTime.Second - m_attackCityStartTime;
        if (diff >= m_attackCityFightTime)
        {
            ShowTips(TextData.GetText(160003));
            m_currentState = EnumState.ES_NotBegin;
            m_heroGB.transform.position = m_resurrectionPos;
            return;
        }

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
        // m_portal is used without a null check here, so InitPortal must have run before the fight
        // can start.
        m_portal.Close();
        CCardSys.Instance.UpdateGuildWarAttackCityCurrentFightCard();
        EventSys.Instance.AddEvent(EEventType.SelfLeaveScene, false, null);
        EventSys.Instance.AddEventNow(EEventType.RecoveryExtraJostickTrans, null, null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_attackcity_wait_ui_window, RessType.RT_FightWindow, false, 0);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "main_ui_window");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.check_main_ui_window, false, 0, "");

        EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCitySetCamera, false, null);

        // Clearing this flag arms HandleBackResurrectionPos for the next death or game end.
        m_peopleInWaitArea = false;

        // m_hasAddInpireAttr is cleared by ResetAttackCityAllNetData, so EnableGuildInspire is
        // called once per siege entry.
        if (m_hasAddInpireAttr == false)
        {
            EnableGuildInspire(CPlayer.GetSelf().m_player);
            m_hasAddInpireAttr = true;
        }

        //开始定时同步数据
        CancelInvoke("SyncTimer");
        // With a first delay of 0 the pending damage is posted at once, then every 3 seconds.
        InvokeRepeating("SyncTimer", 0, 3);

        //开启Boss强制杀死人Timer
        CancelInvoke("KillAllTimer");
        // The forced-kill countdown restarts at its full interval each time the player enters the
        // fight area.
        m_bossKillPeopleSaveTime = m_bossKillAllManInterval;
        InvokeRepeating("KillAllTimer", 0, 1);

        //先直接加鼓舞Buff
        CPlayer.GetSelf().SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.TempTotalScale, (m_inspireTimes * m_inspireAddRatio) / 100.0f, AttrChangeType.None);
    }

    /// <summary>
    /// 处理复活逻辑
    /// </summary>
    private void HandleRerussection()
    {
        // Reopening the portal and hiding the death screen are skipped outside the siege or after
        // the game end. The countdown reset, timer cancel and the switch to ES_Normal happen on
        // every call.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && m_isHandleGameEnd == false)
        {
            OpenPortal();

            //隐藏死亡界面
            EventSys.Instance.AddEventNow(EEventType.HidePlayerDieFx, null, null);
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, 0);
        CancelInvoke("RevieWaitTimer");
        m_currentState = EnumState.ES_Normal;
    }

    /// <summary>
    /// 增加自己造成的Boss伤害
    /// </summary>
    /// <param name="damage"></param>
    public void AddSelfDamamge(int damage)
    {
        // Plain int sum, sent and cleared by SendAttackCitySyncBossHPReq.
        m_syncTotalDamage += damage;
    }

    /// <summary>
    /// 检测攻城战是否已经开始，负数表示已经开启
    /// </summary>
    /// <returns></returns>
    public int CheckAttackCityRemainTime()
    {
        // Combines today's weekday and seconds of day into seconds until the next siege start. The
        // value is negative while a siege is running.
        DateTime curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
        int curSecTime = curTime.Hour * 3600 + curTime.Minute * 60 + curTime.Second;

        return GetRemainTime((int)curTime.DayOfWeek, curSecTime, m_attackCityOpenDay, m_attackCityStartTime, m_attackCityFightTime);
    }

    private void WaitFightStartTimer()
    {
        int remainTime = CheckAttackCityRemainTime();
        // The running window is 0 down to minus the fight length. Example: a 600 second fight and
        // remainTime -120 mean 120 seconds have passed, so the UI receives mode 0 and 600 - 120 =
        // 480 seconds left.
        if (remainTime <= 0 && remainTime >=  - m_attackCityFightTime)
        {
            // The portal stays open only while the boss is alive, the player is not dead and the
            // end flow has not run. Otherwise it is closed on each tick.
            if (m_bossCurrentHp > 0 && m_currentState != EnumState.ES_Dead && m_isHandleGameEnd == false)
            {
                OpenPortal();
            }
            else
            {
                if (m_portal != null)
                {
                    m_portal.Close();
                }
            }
            
            //战斗中，发送战斗剩余时间
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCitWaitTime, 0, m_attackCityFightTime + remainTime);
        }
        else
        {
            //剩余时间正数
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCitWaitTime, 1, remainTime);
        }
    }

    /// <summary>
    /// Shows the wait minus the time since death, and stops once the wait has passed, the player is
    /// no longer dead or the game has ended. Example: died at 1000, now 1012 with a 30 second wait
    /// shows 18.
    /// </summary>
    private void RevieWaitTimer()
    {
        int remainTime = TimerSys.Instance.GetCurrentDateTime() - m_deadTime;
        if (remainTime <= m_reviveWaitTime && m_currentState == EnumState.ES_Dead && m_isHandleGameEnd == false)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, m_reviveWaitTime - remainTime);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, 0);
            CancelInvoke("RevieWaitTimer");
        }
    }

    /// <summary>
    /// SyncTimer is started by InvokeRepeating with a 3 second period. A tick outside the siege
    /// game state sends nothing.
    /// </summary>
    private void SyncTimer()
    {
        if(GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            SendAttackCitySyncBossHPReq();
        }
    }

    /// <summary>
    /// Counts down only while the level is in Level_Normal and the fight time has not run out. At
    /// zero it shows the blast and schedules the kill 1.5 seconds later.
    /// </summary>
    private void KillAllTimer()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal)
        {
            DateTime curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
            int diff = curTime.Hour * 3600 + curTime.Minute * 60 + curTime.Second - m_attackCityStartTime;
            if (diff < m_attackCityFightTime)
            {
                m_bossKillPeopleSaveTime--;
                if (m_bossKillPeopleSaveTime <= 0)
                {
                    // If the player or boss is already dead, or the player is not in ES_Normal,
                    // the timer keeps running and the counter goes below zero. The blast then
                    // fires on the first later tick where the conditions hold.
                    if (GameTargetManager.CreateInstance().GetPlayer().CreatureState != Creature.CreatureGameState.CGS_Death && m_bossCmonster.CreatureState != Creature.CreatureGameState.CGS_Death && m_currentState == EnumState.ES_Normal)
                    {
                        Transform trans = GameObject.Find("fx_root").transform.Find("fx_longmaibaozha_01");
                        if (trans != null)
                        {
                            TortaDorUITools.SetActive(trans, true);
                        }
                        CancelInvoke("KillAllTimer");
                        //播放爆炸，1.5f延时
                        Invoke("DelayKillPlayer", 1.5f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows a damage number equal to the player's full current HP, then sets HP to 0 and the level
    /// state to player death.
    /// </summary>
    private void DelayKillPlayer()
    {
        DamagePopup pop = new DamagePopup((int)GameTargetManager.CreateInstance().GetPlayer().m_creatureData.m_currentHP, false, false, false, false, 0, false, false, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, GameTargetManager.CreateInstance().GetPlayer(), pop);
        CPlayer.GetSelf().m_currentHP = 0;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true, null);
        GameTargetManager.CreateInstance().GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Death;
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
    }

    public void EnableGuildInspire(CPlayer player)
    {
    }
    #endregion

    /// <summary>
    /// Checks both activity windows by weekday and time of day. The duel window lasts two scene
    /// changes plus 3 scenes × 5 rounds of prepare and fight time. Example: start 75600 with 60
    /// second parts ends at 75600 + 120 + 1800 = 77520.
    /// </summary>
    public bool CheckGuildWarStart()
    {
        System.DateTime curDateTime = TimerSys.Instance.GetCurrentDate();
        int curSecTime = curDateTime.Hour * 3600 + curDateTime.Minute * 60 + curDateTime.Second;
        if (m_attackCityOpenDay == (int)curDateTime.DayOfWeek && curSecTime >= m_attackCityStartTime && curSecTime <= (m_attackCityStartTime + m_attackCityFightTime))
        {
            return true;
        }

        int bossContinueTime = m_battleStartTime + m_battleSceneChangeTime * 2 + (m_battlePrepareTime + m_battleFightTime) * 5 * 3;
        if (m_battleOpenDay == (int)curDateTime.DayOfWeek && curSecTime >= m_battleStartTime && curSecTime <= bossContinueTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same windows as CheckGuildWarStart but opening 30 minutes (1800 seconds) earlier, and only
    /// for players who belong to a guild.
    /// </summary>
    public bool CheckNeedShowIntroduce()
    {
        if (GuildSys.Instance.CheckHasJoinGuild() == false)
        {
            return false;
        }
        //>=前30分钟显示
        System.DateTime curDateTime = TimerSys.Instance.GetCurrentDate();
        int curSecTime = curDateTime.Hour * 3600 + curDateTime.Minute * 60 + curDateTime.Second;
        if (m_attackCityOpenDay == (int)curDateTime.DayOfWeek && curSecTime >= m_attackCityStartTime - 30 * 60 && curSecTime <= (m_attackCityStartTime + m_attackCityFightTime))
        {
            return true;
        }

        int bossContinueTime = m_battleStartTime + m_battleSceneChangeTime * 2 + (m_battlePrepareTime + m_battleFightTime) * 5 * 3;
        if (m_battleOpenDay == (int)curDateTime.DayOfWeek && curSecTime >= (m_battleStartTime - 30 * 60) && curSecTime <= bossContinueTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Seconds until a start that is strictly less than 30 minutes away, with the siege checked
    /// first. Example: a start at 75600 and now 74000 give 1600; at exactly 73800 the result is 0.
    /// </summary>
    public int GetGuildWarBeforeThirtyMins()
    {
        if (GuildSys.Instance.CheckHasJoinGuild() == false)
        {
            return 0;
        }

        System.DateTime curDateTime = TimerSys.Instance.GetCurrentDate();
        int curSecTime = curDateTime.Hour * 3600 + curDateTime.Minute * 60 + curDateTime.Second;
        if (m_attackCityOpenDay == (int)curDateTime.DayOfWeek && curSecTime > m_attackCityStartTime - 30 * 60 && curSecTime < m_attackCityStartTime)
        {
            return m_attackCityStartTime - curSecTime;
        }
        if (m_battleOpenDay == (int)curDateTime.DayOfWeek && curSecTime > m_battleStartTime - 30 * 60 && curSecTime < m_battleStartTime)
        {
            return m_battleStartTime - curSecTime;
        }

        return 0;
    }

    /// <summary>
    /// A field initializer, so the constant is read when the object is constructed, before Init
    /// runs.
    /// </summary>
    private int GuildWarNeedLevel = (int)ConstantsData.GetValue(800718);

    public bool CheckGuildLevelIsMeet()
    {
        SCGuildInfoRsp data = GuildSys.Instance.getGuildInfo();
        if (data == null)
        {
            return false;
        }

        if (data.level < GuildWarNeedLevel)
        {
            //公会等级不足
            return false;
        }
        return true;
    }

    /// <summary>
    /// 显示参战邀请
    /// </summary>
    /// <param name="type">类型：1.攻城邀战；2.公会战对决</param>
    public void ShowInviteTip(int type)
    {
        //公会等级是否满足
        if (!this.CheckGuildLevelIsMeet())
            return;

        //在pvp房间中或不允许弹出邀请时不显示
        if( SystemBaseLua.GetLuaBoolStatic( "newPvpDataSys.IsInPvpRoom", new object[0] ) ||
            !SystemBaseLua.GetLuaBoolStatic( "newPvp1v1Sys.isShowInviteWindow", new object[0] ) )
            return;

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
        {
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_main_ui_window)
                && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_attackcity_wait_ui_window)
                && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_battle_wait_ui_window))
            {
                SoundManager.instance.PlaySounds(EnumUISounds.UI_Worldboss_Victory_1);
                // A type other than 1 or 2 leaves contentID at whatever value it had before.
                if (type == 1)
                {
                    HandleInviteWindow.contentID = 92107;
                }
                else if (type == 2)
                {
                    HandleInviteWindow.contentID = 92109;
                }
                HandleInviteWindow.closeSec = 20;
                // Accepting the invite asks the server for the war start time, and the main guild
                // war window is opened from that reply.
                HandleInviteWindow.m_SureCallBack = (p1, p2) =>
                {
                    Instance.SendGMStartGuildTime();
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.invitefight_ui_window, true);
            }
        }
    }

    /// <summary>
    /// The text is passed through a static field of the tips window, so it has to be set before the
    /// window is opened.
    /// </summary>
    public static void ShowTips(string tip)
    {
        HandleErrTipsWindow.m_contentStr = tip;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
    }

    /// <summary>
    /// Returns seconds until the next start, going up to a week ahead. Example: Friday (5) with a
    /// Tuesday (2) target gives 7 - 5 + 2 = 4 days, so 4×86400 + startTime - curTime.
    /// </summary>
    public int GetRemainTime(int curWeekDay, int curTime, int targetWeek, int startTime, int contiueTime)
    {
        int remainDay = 0;

        if (curWeekDay > targetWeek)
        {
            remainDay = 7 - curWeekDay + targetWeek;
        }
        else if (curWeekDay < targetWeek)
        {
            remainDay = targetWeek - curWeekDay;
        }
        else
        {
            // On the open day the target stays today until the fight ends, so a running siege
            // gives a negative value. Example: start 75600 and cur 75900 give -300. After
            // startTime + contiueTime the next week's start is used.
            if (curTime > startTime + contiueTime)
            {
                remainDay = 7;
            }
            else
            {
                remainDay = 0;     //今天
            }
        }

        return remainDay * 24 * 3600 + startTime - curTime;
    }

    private int m_battleStartTime = 75600;  //活动开始时刻，86400表示1天，75600代表21:00
    private int m_battlePrepareTime = 60;   //准备时间，单位:秒
    private int m_battleFightTime = 60;    //每一轮战斗时间,单位:秒
    private int m_battleSceneChangeTime = 60;
    private int m_battleOpenDay = 2;        //活动开始日，2表示星期二
    /// <summary>
    /// Scene and round are both 1-based, running to MAX_SCENE and MAX_ROUND. They are advanced by
    /// CheckGameNextStep, CheckNeedOpenNextScene and HandleIdleGameTimerRegister.
    /// </summary>
    private int m_curFightScene = 1;
    private int m_curFightRound = 1;

    //出生点
    private Dictionary<BattleBornType, Vector3> m_bornPosDic = new Dictionary<BattleBornType, Vector3>();
    /// <summary>
    /// Set from the enter response. Score and people-count pushes come as red and black values, and
    /// this field decides which of them is the own guild.
    /// </summary>
    private BattleBornType m_ownBornType = BattleBornType.ES_TeamOne;
    
    //记录开战信息
    private Dictionary<CReportID, FightReport> m_oneRoundFightReportDic = new Dictionary<CReportID, FightReport>();

    /// <summary>
    /// Number of one-second retries that DelayRetrySendBattleOneRoundStartReq makes for the
    /// opponent request.
    /// </summary>
    private int m_reConnectReqCount = 10;

    public enum BattleBornType
    {
        ES_TeamOne = 1,
        ES_TeamSec
    };
    /// <summary>
    /// Dictionary key for fight reports. Its Equals(object) override is the one the default
    /// Dictionary comparer uses, because the class does not implement IEquatable. The report is
    /// compared with ==, and a null report with a round number is the per-round marker key.
    /// </summary>
    public class CReportID
    {
        public GWarDuelFight m_report = null;
        public int m_round = 1;

        public CReportID(GWarDuelFight report, int round)
        {
            m_report = report;
            m_round = round;
        }
        public bool Equals(CReportID clone)
        {
            if (m_round != clone.m_round) { return false; }
            if (m_report != clone.m_report) { return false; }
            return true;
        }
        /// <summary>
        /// Example: time 100, round 2, black_rid 3 and red_job 1 give 100 + 2 × (15 + 10) = 150. A
        /// null report hashes to the round alone, so marker keys for the same round always share a
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            if (m_report != null)
            {
                return m_report.time + m_round * (m_report.black_rid * 5 + m_report.red_job * 10);
            }
            else
            {
                return m_round;
            }

        }
        public override bool Equals(System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CReportID p = obj as CReportID;
            if (p == null)
            {
                return false;
            }
            return ((m_round == p.m_round) && (m_report == p.m_report));
        }

    };

    /// <summary>
    /// Value stored per key. A null m_report marks the round header entry that ProcessFgihtReport
    /// adds first.
    /// </summary>
    public class FightReport
    {
        public GWarDuelFight m_report = null;
        public int m_round = 1;
        public FightReport(int round, GWarDuelFight report)
        {
            this.m_round = round;
            m_report = report;
        }
    }

    /// <summary>
    /// m_joinNum is not taken from the enter data. It is set to 1 for the own guild on entry and
    /// later updated by people-count pushes.
    /// </summary>
    public class GuildBattleInfo
    {
        public int m_score = 0;
        public int m_joinNum = 0;
        public string m_guildName = "";

        public GuildBattleInfo(GWarDuelEnterGuild data)
        {
            m_score = data.score;
            m_guildName = data.name;
        }
    }

    public class BattleReportKey
    {
        public int m_rid = 0;
        public int m_round = 1;

        public BattleReportKey(int rid, int round)
        {
            m_rid = rid;
            m_round = round;
        }
    }

    /// <summary>
    /// A gid of 0 means not yet found; GetEnemyByPKWarTurn stops its search once gid is set.
    /// </summary>
    public class GuildWarPlayerItem
    {
        public int gid;
        public string name;
    }

    public enum BattleSingleTurnFightResultType
    {
        Player_Die,
        Enemy_Die,
        NoOne_Die
    }

    /// <summary>
    /// The numeric order is used by &lt;, &lt;= and &gt;= comparisons in UpdateGuildWar,
    /// m_isSelfInPkWar and CheckNeedRedPoint, so new values must keep the schedule order.
    /// </summary>
    public enum GuildWarStatus : int
    {
        GuildWar_None = 0,
        GuildWar_WaitCityWar = 1,
        GuildWar_PrepareCityWar = 2,
        GuildWar_CityWar = 3,
        GuildWar_CityWarEnd = 4,
        GuildWar_WaitPKWar = 5,
        GuildWar_PreparePkWar = 6,
        GuildWar_PKWar1 = 7,
        GuildWar_PKWar2 = 8,
        GuildWar_PKWar3 = 9,
        GuildWar_AllEnd = 10,
    }

    public delegate void TimeCallBack(GuildWarStatus status);

    public enum SyncGameState
    {
        None = 0,       //无状态
        Idle,          //其他状态:等待战斗开始
        Prepare,       //准备状态
        Match,         //匹配状态
        Wait,           //等待状态
        GoToFight,     //走到战斗点的状态
        Fight,          //战斗状态
        Result_Success, //成功状态
        Result_Fail     //失败状态
    };

    public enum SynGameStateChange
    {
        None = 0,       //无切换
        IdleToPrepare,  //分到准备状态
        PrepareToMatch,  //准备状态到匹配状态切换
        MatchToWait,  //匹配状态到等待状态
        MatchToGoToFight,  //匹配状态到走到战斗点状态
        GoToFightToFight,   //走到战斗点状态到真正开始战斗的状态
        FightToResult       //开战状态到 客户端结束
    };


    private SyncGameState m_curSyncGameState = SyncGameState.None;

    private SynGameStateChange m_curSyncGameStateChange = SynGameStateChange.None;

    //准备阶段结束时间
    private int m_prepareStateTime = 0;

    //战斗结束时间
    private int m_fightStateTime = 0;
    //每次刷新完准备阶段后，发生对弈前的时间
    private int m_beforePrepareTime = 0;
    #region 对弈信息
    //对弈的敌人
    private int m_curEnemyRid = 0;
    /// <summary>
    /// Filled by SaveOpponentInfo. InitPlayerMonster builds the opponent from it, and the round
    /// result window reads its name.
    /// </summary>
    private SnatchPlayerInfo m_curFightEnemyInfo = null;
    //此刻的对弈敌人怪物
    private CPlayerMonster m_curEnemyCreature = null;
    //本轮对弈自己是否获胜
    private bool m_curRoundResult_ownWin = false;
    private const int PREPARE_WAIT_TIME = 10;
    /// <summary>
    /// Used both as the coroutine delay before the scene change and as the close time of the round
    /// result window.
    /// </summary>
    private const int SHOW_ROUND_RESULT_DELAY_TIME = 2;
    private const int MAX_SCENE = 3;
    private const int MAX_ROUND = 5;
    //是否是进入后第一次跳转状态 - 用于进入战斗第一次时间点帧的判断
    private bool m_bFirstEnterSet = false;
    //是否需要同步出生点
    private bool m_bNeedSyncBornPos = false;
    //是否检查注册游戏的计时器
    private bool m_bCheckRegisterGameTimer = false;
    #endregion
    #region 战斗信息 - 实况
    //己方公会战斗信息
    private GuildBattleInfo m_ownGuildEnterData = null;
    //对方公会战情报
    private GuildBattleInfo m_enemyGuildEnterData = null;

    //战斗的房间号
    private int m_battleRoomIndex = 0;
    #endregion

    //是否显示重连窗口 - 测试用
    private bool m_showReconnectWindow = false;

    //GM序号，用于使旧的计时器失效
    private int m_gmSeq = 0;

    /// <summary>
    /// The duel start constant follows the same minutes-from-week-start rule as InitStaticData.
    /// Clearing m_bCheckRegisterGameTimer allows the round timers to be registered again on the
    /// next Idle switch.
    /// </summary>
    private void Init_Battle()
    {
        ClearBattleData();
        m_bCheckRegisterGameTimer = false;

        int startTime = (int)ConstantsData.GetValue(800750);
        int startMin = startTime - startTime / 24 / 60 * 24 * 60;
        int startHour = startMin / 60;
        startMin = startMin % 60;
        m_battleStartTime = startHour * 3600 + startMin * 60;
        m_battleOpenDay = startTime / 24 / 60 + 1;
        m_battlePrepareTime = (int)ConstantsData.GetValue(800761);
        m_battleSceneChangeTime = (int)ConstantsData.GetValue(800760);
        m_battleFightTime = (int)ConstantsData.GetValue(800762);

        // Removes the opponent from target tracking and destroys it. The result is handled only
        // while the round is an active fight (GoToFightToFight), with p1 as the result type and p2
        // as the own win flag.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_BattleSingleTurnOver, (eventId, p1, p2) =>
        {
            if (m_curEnemyCreature != null)
            {
                GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
                GameObject.Destroy(m_curEnemyCreature.gameObject);
            }
            if (m_curSyncGameStateChange == SynGameStateChange.GoToFightToFight)
            {
                HandleBattleFightOver((BattleSingleTurnFightResultType)p1, (bool)p2);
            }
        }
        );

        InitBattleNetPush();
    }

    /// <summary>
    /// Turns the transform passed in into the fight opponent. Attributes build the monster data,
    /// whose ID is the opponent's rid, then components and HP scaling are applied, then appearance,
    /// head UI data and buffs from equipment, suit, wing and clothes, cards, phalanx, pet and
    /// titles. Nothing happens if no opponent info is stored.
    /// </summary>
    public void InitPlayerMonster(Transform boss)
    {
        //找到战斗对手的信息，映射为PlayerMonster
        SnatchPlayerInfo enemyInfo = m_curFightEnemyInfo;
        if (m_curFightEnemyInfo == null)
        {
            return;
        }
        // 获取主武器
        EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, enemyInfo.detailInfo, true);
        PlayerData attr = CAttributeDataMgr.AddDefenderAttribute(enemyInfo.basicInfo, enemyInfo.detailInfo);
        PlayerMonsterData monsterData = new PlayerMonsterData(attr);
        monsterData.m_ID = enemyInfo.basicInfo.rid;
        GameObject monster = boss.gameObject;
        TortaDorTools.GetOrAddComponent<ShaderController>(TortaDorUITools.GetTrans(monster.transform, "MeshRenderer").gameObject);
        TortaDorTools.GetOrAddComponent<AnimMgr>(monster);
        CPlayerMonster PMonster = TortaDorTools.GetOrAddComponent<CPlayerMonster>(monster);

        PMonster.Init(monsterData);
        PMonster.m_sex = CClothesSys.Instance.GetSexByAvatar(enemyInfo.basicInfo.avtar);

        PMonster.m_profession = CClothesSys.Instance.GetProfessionByAvatar(enemyInfo.basicInfo.avtar);

        m_curEnemyCreature = PMonster;

        // Must run after PMonster.Init, because it rescales the m_creatureData that Init has just
        // set up.
        HandleGuildWarHPScale(enemyInfo.basicInfo.fight, enemyInfo.basicInfo.level, ref PMonster.m_creatureData);
        PMonster.SetWeapon(weapon);

        //添加技能
        MonsterComboSkill mcb = TortaDorTools.GetOrAddComponent<MonsterComboSkill>(monster);
        mcb.Init(enemyInfo.detailInfo.mainweaponSkills, attr);
        TortaDorTools.GetOrAddComponent<PlayerMonsterAIController>(monster);
        
        //进行表现层，动画配置，这样就能创建衣服之类
        ResAvatar resAvatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(enemyInfo.basicInfo.avtar);
        AnimatorControllerMgr animmgr = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(monster);
        animmgr.m_isSelf = false;
        animmgr.m_wingAdv = enemyInfo.detailInfo.wing.adv;
        animmgr.m_wingLev = enemyInfo.detailInfo.wing.lev;
        animmgr.m_wingHide = enemyInfo.detailInfo.wing.hide;
        animmgr.m_clothesHoleLevel = enemyInfo.detailInfo.avatar.pos_lev;
        animmgr.m_fuwenDragFxName = CFuWenSys.CheckDragBuffFxName(enemyInfo.detailInfo);
        animmgr.m_isSelf = false;
        if (resAvatar != null)
        {
            animmgr.RoleSex = resAvatar.sex;
        }
        animmgr.m_isSelf = false;
        
        animmgr.m_weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, enemyInfo.detailInfo, true);
        //构造对弈者的触控界面的数据
        CFightInfoSys.CEnemyMonsterData ms = new CFightInfoSys.CEnemyMonsterData();
        ms.m_nameTrans = null;
        ms.m_creature = PMonster;

        if (enemyInfo.isPlayer)
        {
            ms.m_name = enemyInfo.basicInfo.name;
            ms.m_guildName = enemyInfo.basicInfo.guildName;
            ms.m_VIPLevel = enemyInfo.basicInfo.vip;
            if (enemyInfo.detailInfo.titleInfo != null)
            {
                ms.m_titleID = enemyInfo.detailInfo.titleInfo.current;
                ms.m_hideTitle = enemyInfo.detailInfo.titleInfo.hide == 1 ? true : false;
            }           
        }
        else
        {
            ms.m_name = enemyInfo.basicInfo.name;
            ms.m_guildName = "";
            ms.m_VIPLevel = 0;
        }
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddPlayerMonsterHeadData, ms, null);

        ResEquipSuitBuff equipSuitBuff = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(enemyInfo.detailInfo);
        if (equipSuitBuff.ID != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(equipSuitBuff.addbuff, PMonster);
        }

        // Equipment slots 1 to 10 are read by casting the index to EquipPos, and slots without
        // table buff data are skipped.
        for (int i = 1; i <= 10; i++)
        {
            EquipData data = EquipSys.GetEquipFromDetailInfo((EquipPos)i, enemyInfo.detailInfo, true);
            if (data != null && data.m_tableData != null && data.m_tableData.buff != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(data.m_tableData.buff, PMonster);
            }

        }

        List<int> clothesAndWingBuffList = this.GetWingAndClothesAddBuffID(enemyInfo.detailInfo);
        if (clothesAndWingBuffList != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(clothesAndWingBuffList, PMonster);
        }
       
        var cards = enemyInfo.detailInfo.cards;                             //此处只加了星级卡牌和觉醒技能的Buff

        for (int i = 0; i < cards.Count; i++)
        {
            var card = cards[i];
            // One star-up entry per star level. For example, a card at star 3 adds the buffs of
            // entries 1, 2 and 3.
            for (int j = 1; j <= card.star_level; j++)
            {
                CardStar item = (CardStar)ResourceSys.Instance.GetEntry<ResCardStarUpList>(new CardStarID(card.id, j));
                CBuffSys.Instance.AddBuffToBuffSys(item.skill, PMonster);
            }

            var skillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(card.id, card.jiang_type);
            for (int skill_i = 0; skill_i < skillList.Count; skill_i++)
            {
                CardSkill skillInfo = CCardSys.Instance.GetResCardSkill(skillList[skill_i]);
                CBuffSys.Instance.AddBuffToBuffSys(skillInfo.buff, PMonster);
            }
        }

        List<int> skillIdList = new List<int>();
        PhalanxSys.Instance.GetBuffs(enemyInfo.detailInfo, ref skillIdList);
        if (skillIdList != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(skillIdList, PMonster);
        }

        // The pet buff init is given an empty list and runs only when the pet function switch is
        // on.
        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet) == true)
        {
            //初始化宠物上面的Buff
            List<int> buffIds = new List<int>();
            CBuffSys.Instance.BuffPetInit(PMonster, buffIds);
        }

        List<int> titleIdList = CPlayerTitleSys.GetTitleBufListOther(enemyInfo.detailInfo);
        CBuffSys.Instance.AddBuffToBuffSys(titleIdList, PMonster);
    }

    /// <summary>
    /// 定制血量：根据双方战力调整血量
    /// </summary>
    private void HandleGuildWarHPScale(int enemyCP, int lv, ref CreatureData enemyData)
    {
        //根据战力，计算血量比例
        float ratio = (CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat) + CombatValue.GetCurrentFightCardTeamCombat()) * 1.0f / enemyCP;
        ratio = Mathf.Max(ConstantsData.GetValue(800702), ratio);
        ratio = Mathf.Min(ConstantsData.GetValue(800701), ratio);
        ratio = Mathf.Pow(ratio, ConstantsData.GetValue(50024));
        float ratio2 = 1;
        // The level used for the coefficient is the higher of the two levels, capped at 100.
        int limitLv = Mathf.Min(Mathf.Max(lv, CAccMgr.Instance.Level), 100);
        
        ratio2 = (ResourceSys.Instance.GetEntry<ResScoreSuppressList>(limitLv) as ResScoreSuppress).Hpcoef;
        //先对玩家修改
        CPlayer.GetSelf().SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, ratio2 * ratio);
        CPlayer.GetSelf().m_currentHP = (long)CPlayer.GetSelf().m_maxHP;

        
        enemyData.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, ratio2 / ratio);
        enemyData.m_currentHP = (long)enemyData.m_maxHP;
    }
    
    

    /// <summary>
    /// A null detail gives an empty list, not null.
    /// </summary>
    public List<int> GetWingAndClothesAddBuffID(DetailInfo detail)
    {
        List<int> ret = new List<int>();

        if (detail != null)
        {
            ResWingID resWingID = new ResWingID(detail.wing.lev, detail.wing.adv);
            ret = CClothesSys.Instance.GetWingAndClothesAddBuffID(detail.avatar.pos_lev, detail.avatar.id, resWingID, detail.avatar_own);
        }

        return ret;
    }
    #region 每帧调用的逻辑
    /// <summary>
    /// Called each second once the duel has been entered. GoToFight has no case, and the result
    /// states reuse the fight countdown.
    /// </summary>
    private void RefreshTimer_OneSec()
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Idle:
                UpdateIdleStatus_OneSec();
                break;
            case SyncGameState.Prepare:
                UpdatePrepareStatus_OneSec();
                break;
            case SyncGameState.Match:
                UpdateMatchStatus_OneSec();
                break;
            case SyncGameState.Wait:
                UpdateWaitStatus_OneSec();
                break;
            case SyncGameState.Fight:
                UpdateFightStatus_OneSec();
                break;
            case SyncGameState.Result_Success:
                UpdateFightStatus_OneSec();
                break;
            case SyncGameState.Result_Fail:
                UpdateFightStatus_OneSec();
                break;
            case SyncGameState.None:
                UpdateNoneStatus_OneSec();
                break;
        }
    }

    /// <summary>
    /// m_beforePrepareTime is an absolute time. Example: target 1000 and now 990 show 10. Once the
    /// target passes, it is zeroed so the countdown stops.
    /// </summary>
    private void UpdateIdleStatus_OneSec()
    {
        if (m_beforePrepareTime > 0)
        {
            int time = m_beforePrepareTime - TimerSys.Instance.GetCurrentDateTime();
            if (time >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, time);
            }
            else
            {
                m_beforePrepareTime = 0;
            }
        }
    }

    /// <summary>
    /// Same countdown pattern against the end of the prepare phase.
    /// </summary>
    private void UpdatePrepareStatus_OneSec()
    {
        if (m_prepareStateTime > 0)
        {
            int time = m_prepareStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (time >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, time);
            }
            else
            {
                m_prepareStateTime = 0;
            }
        }
    }

    /// <summary>
    /// Match, Wait, Fight and None all count down to m_fightStateTime, which the Match timer or
    /// HandleNetConnectFail set to the end of the fight.
    /// </summary>
    private void UpdateMatchStatus_OneSec()
    {
        if (m_fightStateTime > 0)
        {
            int time = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (time >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, time);
            }
            else
            {
                m_fightStateTime = 0;
            }
        }
    }

    private void UpdateGoToFightStatus_OneSec()
    {

    }

    private void UpdateWaitStatus_OneSec()
    {
        if (m_fightStateTime > 0)
        {
            int time = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (time >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, time);
            }
            else
            {
                m_fightStateTime = 0;
            }
        }
    }

    private void UpdateFightStatus_OneSec()
    {
        if (m_fightStateTime > 0)
        {
            int time = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (time >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, time);
            }
            else
            {
                m_fightStateTime = 0;
            }
        }
    }

    private void UpdateNoneStatus_OneSec()
    {
        if (m_fightStateTime > 0)
        {
            int time = m_fightStateTime - TimerSys.Instance.GetCurrentDateTime();
            if (time >= 0)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleEnterTitleSet, time);
            }
            else
            {
                m_fightStateTime = 0;
            }
        }
    }
    #endregion
    /// <summary>
    /// Scene 1 shows the opening text while in Idle and the numbered round text otherwise. Scenes
    /// outside 1 to 3 give only the status suffix.
    /// </summary>
    public string GetTitleStr()
    {
        string titleStr = "";
        switch(m_curFightScene)
        {
            case 1:
                if(m_curSyncGameState == SyncGameState.Idle)
                {
                    titleStr = TextData.GetText(160069);//"公会战即将开始~";
                }
                else
                {
                    titleStr = TextData.GetText(160021, m_curFightRound.ToString());//"第1轮对决 ";
                }
                break;
            case 2:
                titleStr = TextData.GetText(160022, m_curFightRound.ToString());//"第2轮对决 ";
                break;
            case 3:
                titleStr = TextData.GetText(160023, m_curFightRound.ToString());//"第3轮对决 ";
                break;
        }
        titleStr += GetStatusString();
        return titleStr;
    }

    /// <summary>
    /// Idle and Prepare add the battle countdown suffix, and Wait, Fight and both results add the
    /// spectate suffix. Other states add nothing.
    /// </summary>
    private string GetStatusString()
    {
        string statusStr = "";
        switch (m_curSyncGameState)
        {
            case SyncGameState.Idle:
                statusStr = TextData.GetText(400490);//"(战斗倒计时)";
                break;
            case SyncGameState.Prepare:
                statusStr = TextData.GetText(400490);//"(战斗倒计时)";
                break;
            case SyncGameState.Wait:
            case SyncGameState.Fight:
            case SyncGameState.Result_Success:
            case SyncGameState.Result_Fail:
                statusStr = TextData.GetText(400491);//"(观战倒计时)";
                break;
        }
        return statusStr;

    }

    /// <summary>
    /// Picks the line above the countdown from the round passed in. Round 1 in Idle has no line,
    /// and round 3 uses the final-round text.
    /// </summary>
    private string GetRoundTitleStr(int round)
    {
        string str = "";
        switch(round)
        {
            case 1:
                if(m_curSyncGameState == SyncGameState.Idle)
                {
                    str = "";
                }
                else
                {
                    str = TextData.GetText(160042);//"下一轮对决 ";
                }
                break;
            case 2:
            case 4:
            case 5:
                str = TextData.GetText(160042);//"下一轮对决 ";
                if (m_curSyncGameState == SyncGameState.Wait)
                {
                    str += TextData.GetText(400492);//"(观战倒计时)";
                }
                break;
            case 3:
                str = TextData.GetText(160043);//"最后一轮对决 ";
                if (m_curSyncGameState == SyncGameState.Wait)
                {
                    str += TextData.GetText(400492);//"(观战倒计时)";
                }
                break;
        }
        return str;
    }

    /// <summary>
    /// None, Wait, Fight and the result states show a plain countdown, and other states show the
    /// expected start time. The two lines are joined by a newline unless the round line is empty.
    /// </summary>
    public string GetTimerString(int time, int round)
    {
        string roundStr = GetRoundTitleStr(round);
        string cdStr = TortaDorTools.GetSecToStr(time);
        string datailCDStr = "";
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
            case SyncGameState.Wait:
            case SyncGameState.Fight:
            case SyncGameState.Result_Success:
            case SyncGameState.Result_Fail:
                datailCDStr = TextData.GetText(160068, cdStr);//"倒计时：" + cdStr;
                break;
            default:
                datailCDStr = TextData.GetText(160047, cdStr);//"预计 " + cdStr + " 后开战";
                break;
        }
        if (roundStr.Equals(""))
        {
            return datailCDStr;
        }
        else
        {
            return roundStr + "\n" + datailCDStr;
        }
    }

    /// <summary>
    /// The window reads its text, timers and callback from static fields, so they are set before it
    /// opens. Outside the duel game nothing opens and okFunc is never called.
    /// </summary>
    public void ShowFightResultWindow(int winState, string contentStr, int closeSec, System.Action okFunc, int delayCloseSec = 0)
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            HandleGuildWarBattleResultWindow.m_closeSec = closeSec;
            HandleGuildWarBattleResultWindow.m_contentStr = contentStr;
            HandleGuildWarBattleResultWindow.m_okFunc = okFunc;
            HandleGuildWarBattleResultWindow.m_delayCloseSec = delayCloseSec;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_result_ui_window, RessType.RT_FightWindow, true, winState);
        }
    }

    public void ShowFightRoundResultWindow(int winState, string contentStr, int closeSec, System.Action okFunc)
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            HandleGuildWarBattleRoundResultWindow.m_closeSec = closeSec;
            HandleGuildWarBattleRoundResultWindow.m_contentStr = contentStr;
            HandleGuildWarBattleRoundResultWindow.m_okFunc = okFunc;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_round_result_ui_window, RessType.RT_FightWindow, true, winState);
        }
    }

    /// <summary>
    /// 进入场景时，根据当前时间确定所处的状态
    /// </summary>
    public void HandleFirstEnterScene()
    {
        // Takes today's duel start in local time, converts it to seconds since 1970 UTC and
        // compares it with TimerSys.GetCurrentDateTime(). One scene lasts the change time plus 5
        // rounds of prepare and fight.
        int totalWaitTime = m_battleSceneChangeTime + 5 * (m_battlePrepareTime + m_battleFightTime);
        System.DateTime datetime = TimerSys.Instance.GetCurrentDate();
        int hour = m_battleStartTime / 3600;
        int minute = (m_battleStartTime - hour * 3600) / 60;
        System.DateTime dataTime = new DateTime(datetime.Year, datetime.Month, datetime.Day, hour, minute, 0);
        int inputTimeUtc = (int)(dataTime.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

        m_bFirstEnterSet = false;
        // The first round of the current scene that is not fully past decides the state. Example:
        // with 60 second parts, arriving 130 seconds after the scene start gives round 2 a
        // leftTime of -10, so the state is Prepare ending in 50 seconds. Once every round is past,
        // nothing is set.
        for (int round = 1; round <= MAX_ROUND; round++)
        {
            int leftTime = inputTimeUtc + (m_curFightScene - 1) * totalWaitTime + (round - 1) * (m_battlePrepareTime + m_battleFightTime) - TimerSys.Instance.GetCurrentDateTime();
            if (m_bFirstEnterSet == false)
            {
                if (leftTime > 0)
                {
                    m_bFirstEnterSet = true;
                    m_beforePrepareTime = inputTimeUtc + (m_curFightScene - 1) * totalWaitTime;
                    m_curSyncGameState = SyncGameState.Idle;
                    return;
                }
                if (leftTime + m_battlePrepareTime > 0)
                {
                    m_bFirstEnterSet = true;
                    m_prepareStateTime = TimerSys.Instance.GetCurrentDateTime() + leftTime + m_battlePrepareTime;
                    m_curSyncGameState = SyncGameState.Prepare;
                    return;
                }
                if (leftTime + m_battleFightTime + m_battlePrepareTime > 0)
                {
                    m_bFirstEnterSet = true;
                    m_fightStateTime = TimerSys.Instance.GetCurrentDateTime() + leftTime + m_battlePrepareTime + m_battleFightTime;
                    m_curSyncGameState = SyncGameState.Fight;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Returns a time of day in seconds, not an epoch value. Example: scene 2, round 1 with a 660
    /// second scene and 120 second rounds gives 75600 + 660 + 120 = 76380.
    /// </summary>
    public int GetOneRoundEndTime(int round)
    {
        int totalWaitTime = m_battleSceneChangeTime + 5 * (m_battlePrepareTime + m_battleFightTime);
        int passTime = (m_curFightScene - 1) * totalWaitTime + round * (m_battlePrepareTime + m_battleFightTime);
        return m_battleStartTime + passTime;
    }

    public override void SysLateUpdate()
    {
        base.SysLateUpdate();
    }

    public SnatchPlayerInfo GetCurFightPlayerInfo()
    {
        return m_curFightEnemyInfo;
    }

    public GuildBattleInfo GetOwnGuildInfo()
    {
        return m_ownGuildEnterData;
    }

    public GuildBattleInfo GetEnemyGuildInfo()
    {
        return m_enemyGuildEnterData;
    }

    public BattleBornType GetOwnBornType()
    {
        return m_ownBornType;
    }

    public int GetBattleRoomIndex()
    {
        return m_battleRoomIndex;
    }

    /// <summary>
    /// A team equal to m_ownBornType updates the own guild and any other team updates the enemy. A
    /// missing guild info is skipped.
    /// </summary>
    private void UpdateBattlePeopleNum(BattleBornType type, int num)
    {
        if (m_ownBornType == type)
        {
            if (m_ownGuildEnterData != null)
            {
                m_ownGuildEnterData.m_joinNum = num;
            }
        }
        else
        {
            if (m_enemyGuildEnterData != null)
            {
                m_enemyGuildEnterData.m_joinNum = num;
            }
        }
    }

    /// <summary>
    /// Uses the same own or enemy mapping as the people count, and tells the UI after every call
    /// even if nothing was stored.
    /// </summary>
    private void UpdateBattleFightScore(BattleBornType type, int score)
    {
        if (m_ownBornType == type)
        {
            if (m_ownGuildEnterData != null)
            {
                m_ownGuildEnterData.m_score = score;
            }
        }
        else
        {
            if (m_enemyGuildEnterData != null)
            {
                m_enemyGuildEnterData.m_score = score;
            }
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, null, null);
    }

    public Dictionary<CReportID, FightReport> GetOneRoundFightReportDic()
    {
        return m_oneRoundFightReportDic;
    }

    /// <summary>
    /// The first position added for a team is kept, and later ones are ignored until
    /// ClearBattleData empties the dictionary.
    /// </summary>
    public void AddBattleBornPos(BattleBornType type, Vector3 pos)
    {
        if (m_bornPosDic.ContainsKey(type) == false)
        {
            m_bornPosDic.Add(type, pos);
        }
    }

    /// <summary>
    /// Falls back to the scene's own born point when no position is registered for the own team.
    /// </summary>
    public Vector3 GetBattleOwnBornPosByType()
    {
        if (m_bornPosDic.ContainsKey(m_ownBornType))
        {
            return m_bornPosDic[m_ownBornType];
        }
        else
        {
            return GameRoot.GetGameSystem<SceneManager>().SceneBornPoints;
        }
    }

    public bool GetNeedSyncBornPos()
    {
        return m_bNeedSyncBornPos;
    }

    public int GetCurFightTime()
    {
        return m_battleFightTime;
    }

    public SynGameStateChange GetGameStateChange()
    {
        return m_curSyncGameStateChange;
    }

    public SyncGameState GetSyncGameState()
    {
        return m_curSyncGameState;
    }

    public int GetCurFightRound()
    {
        return m_curFightRound;
    }

    #region GM命令

    #region 测试接口- 不连接服务器
    private void TestNoSever()
    {
    }
    #endregion
    /// <summary>
    /// A zero time in the reply leaves the schedule as it is. The main window is opened in both
    /// cases.
    /// </summary>
    public void SendGMStartGuildTime()
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_GM_TIME, null, (msg) =>
        {
            if (msg.body.gwarGMTimeRep.time != 0)
            {
                GMStartGuildWar(msg.body.gwarGMTimeRep.time);
            }
            OpenGuildWarMainWindow();
        }, null);
    }

    /// <summary>
    /// Restarts the schedule from a start time given in minutes from the week start. The siege
    /// keeps its configured length, and the duel starts 5 minutes after the siege ends. Example:
    /// start 600 with a 10 minute siege gives the siege at 36000 on Monday and the duel at 615,
    /// which is 36900.
    /// </summary>
    public void GMStartGuildWar(int startTime)
    {
        //初始静态数据：攻城战数据初始化，公会战常量初始化     
        CancelInvoke();			// 停止InvokeRepeating生成的任务
		ClearBattleData();		// 清除实际数据
        ResetAttackCityAllNetData();
        m_bCheckRegisterGameTimer = false;
        m_curFightScene = 1;
        m_curFightRound = 1;

        #region 攻城战时间

        int bossStartTime = startTime;
        int bossContinueTime = startTime + (int)ConstantsData.GetValue(800711) - (int)ConstantsData.GetValue(800710);
        int startMin = bossStartTime - bossStartTime / 24 / 60 * 24 * 60;
        int startHour = startMin / 60;
        startMin = startMin % 60;
        m_attackCityFightTime = (bossContinueTime - bossStartTime) * 60;		// 战斗
        m_attackCityStartTime = startHour * 3600 + startMin * 60;
        m_attackCityOpenDay = bossStartTime / 24 / 60 + 1;
        if (m_attackCityOpenDay == 7)
        {
            m_attackCityOpenDay = 0;
        }

		#endregion//攻城战时间

        #region 公会战时间

        int battle_startTime =  startTime + 5 + (int) ConstantsData.GetValue(800711) - (int) ConstantsData.GetValue(800710);
        int battle_startMin = battle_startTime - battle_startTime/24/60*24*60;
        int battle_startHour = battle_startMin/60;
        battle_startMin = battle_startMin%60;
        m_battleStartTime = battle_startHour*3600 + battle_startMin*60;
        m_battleOpenDay = battle_startTime/24/60 + 1;
		#endregion//公会战时间
		
		//更新GM序号，使旧的计时器失效
		m_gmSeq++;		
		m_isHandleGameEnd = false;
		//重新设置公会战状态时间
		GMSetStartTime(startTime);
    }

    private void LeaveGameResetPara()
    {
		// 取消所有通过InvokeRepeating()调用的异步任务
		CancelInvoke();
		// 清除战斗数据
		ClearBattleData();
    }

    /// <summary>
    /// Resets the duel data of one scene and destroys the opponent after clearing its buffs and
    /// removing it from target tracking. m_curFightScene, m_curFightRound, m_fightStateTime and
    /// m_bCheckRegisterGameTimer are left unchanged.
    /// </summary>
    private void ClearBattleData()
    {
        m_oneRoundFightReportDic.Clear();
        m_bornPosDic.Clear();
        m_curSyncGameState = SyncGameState.None;
        m_curSyncGameStateChange = SynGameStateChange.None;
        m_prepareStateTime = 0;

        m_ownGuildEnterData = null;
        m_enemyGuildEnterData = null;

        m_showReconnectWindow = false;

        m_curEnemyRid = 0;
        m_curFightEnemyInfo = null;
        if (m_curEnemyCreature != null)
        {
            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
			m_curEnemyCreature.ClearCurrentBuff();
            GameObject.Destroy(m_curEnemyCreature.gameObject);
        }
        m_curEnemyCreature = null;
        m_bFirstEnterSet = false;
        m_beforePrepareTime = 0;
        m_curRoundResult_ownWin = false;
    }
    #region 通用举动
    /// <summary>
    /// Rounds 1 to 4 only move the round counter forward. After round 5 the scene change runs in a
    /// coroutine, which shows the result window first.
    /// </summary>
    private void CheckGameNextStep()
    {
        //如果是第五轮，检测下一幕是否可以开启
        if (m_curFightRound < MAX_ROUND)
        {
            CheckNeedOpenNextRound();
        }
        else
        {
            StopCoroutine(CheckNeedOpenNextScene());
            StartCoroutine(CheckNeedOpenNextScene());
        }
    }
    //切换到下一回合
    private void CheckNeedOpenNextRound()
    {
        m_curFightRound++;
    }
    //回合结束后跳转到下一幕战斗的显示
    private IEnumerator CheckNeedOpenNextScene()
    {
        yield return new WaitForSeconds(SHOW_ROUND_RESULT_DELAY_TIME);

        if (m_curFightScene < MAX_SCENE)
        {
            if (m_enemyGuildEnterData != null)
            {
                //本幕输了则不能再开启下幕
                if (CheckOwnWin())
                {
                    m_curFightScene++;
                    m_curFightRound = 1;
                    m_oneRoundFightReportDic.Clear();

                    //重置数据
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, new FightReport(m_curFightRound, null), 0);

                    // The scene counter has already been raised here, so the comparison asks
                    // whether the own guild takes part in the next scene.
                    if (GetCountOfPkWar() >= m_curFightScene)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
                        TryGetPairListReq((reqCount) =>
                        {
                            GuildWarPlayerItem enemyInfo = GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), m_curFightScene);
                            string okStr = TextData.GetText(160084, m_enemyGuildEnterData.m_guildName);
                            if (enemyInfo != null)
                            {
                                okStr = okStr + "\n" + TextData.GetText(160097, enemyInfo.name);
                            }
                            ShowFightResultWindow(0, okStr, 15, JoinNextFightScene, 2);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
                        }, m_curFightScene);
                    }
                    else
                    {
                        string okStr2 = TextData.GetText(160085, m_enemyGuildEnterData.m_guildName);

                        ShowFightResultWindow(0, okStr2, 15, ReturnToMainCity);
                    }
                }
                else
                {
                    ShowFightResultWindow(1, TextData.GetText(160083, m_enemyGuildEnterData.m_guildName), 15, ReturnToMainCity);
                }
            }
            else
            {
                m_curFightScene++;
                m_curFightRound = 1;
                m_oneRoundFightReportDic.Clear();

                //重置数据
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, new FightReport(m_curFightRound, null), 0);

                if (GetCountOfPkWar() >= m_curFightScene)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
                    TryGetPairListReq((reqCount) =>
                    {
                        GuildWarPlayerItem enemyInfo = GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), m_curFightScene);
                        string okStr = TextData.GetText(160066);
                        if (enemyInfo != null)
                        {
                            okStr = okStr + "\n" + TextData.GetText(160097, enemyInfo.name);
                        }
                        ShowFightResultWindow(0, okStr, 15, JoinNextFightScene, 2);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);
                    }, m_curFightScene);
                }
                else
                {
                    ShowFightResultWindow(0, TextData.GetText(160041), 15, ReturnToMainCity);
                }
            }
        }
        else
        {
            // After the last scene there is no next fight. Every branch ends with the return to
            // the main city, and a win only waits for the pairing data first.
            if (m_enemyGuildEnterData != null)
            {

                if (CheckOwnWin())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
                    TryGetPairListReq((reqCount) =>
                    {
                        GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), m_curFightScene);
                        string okStr = TextData.GetText(160085, m_enemyGuildEnterData.m_guildName);
                        ShowFightResultWindow(0, okStr, 15, ReturnToMainCity, 2);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);

                    }, m_curFightScene);
                }
                else
                {
                    ShowFightResultWindow(1, TextData.GetText(160083, m_enemyGuildEnterData.m_guildName), 15, ReturnToMainCity);
                }
            }
            else
            {
                ShowFightResultWindow(0, TextData.GetText(160041), 15, ReturnToMainCity);
            }
        }
    }

    /// <summary>
    /// Shows the end-of-scene text together with the next enemy's name once the pairing list for
    /// that scene has loaded. The wait window covers the fetch.
    /// </summary>
    private void ShowBattleEndWindow(int scene, System.Action cb, bool bWin,int sort)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);

        TryGetPairListReq((reqCount) =>
        {
            GuildWarPlayerItem enemyInfo = GetEnemyByPKWarTurn(GuildSys.Instance.GetSelfGuildID(), scene);
            string okStr = GetLevelEndShowStr(scene, bWin, sort);
            if (enemyInfo != null)
            {
                okStr = okStr + "\n" + TextData.GetText(160097, enemyInfo.name);
            }
            ShowFightResultWindow(0, okStr, 15, cb, 2);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false);

        }, scene);
    }

    /// <summary>
    /// Scenes 2 and 3 report the next fight while more PK rounds remain, and otherwise the final
    /// rank. Scene 4 reports the rank only. Ranks 1 to 3 use separate texts, and an empty enemyName
    /// picks the texts without a name. Other scene numbers return an empty string.
    /// </summary>
    private string GetLevelEndShowStr(int scene, bool bWin, int sort, string enemyName="")
    {
        string str = "";
        switch (scene)
        {
            case 2:
                if (bWin)
                {
                    if (GetCountOfPkWar() >= scene)
                    {
                        if (enemyName.Length == 0)
                        {
                            str += TextData.GetText(160066, TextData.GetText(400696));
                        }
                        else
                        {
                            str += TextData.GetText(160056, enemyName);
                        }
                    }
                    else
                    {
                        if (enemyName.Length == 0)
                        {
                            if (sort <= 3)
                            {
                                str += TextData.GetText(160081,GetSortString(sort));
                            }
                            else
                            {
                                str += TextData.GetText(160082, GetSortString(sort));
                            }
                        }
                        else
                        {
                            if (sort <= 3)
                            {
                                str += TextData.GetText(160060, enemyName, GetSortString(sort));
                            }
                            else
                            {
                                str += TextData.GetText(160061, enemyName, GetSortString(sort));
                            }
                        }
                    }
                }
                else
                {
                    if (GetCountOfPkWar() >= scene)
                    {
                        str += TextData.GetText(160057, enemyName);
                    }
                    else
                    {
                        if (sort <= 3)
                        {
                            str += TextData.GetText(160062, enemyName, GetSortString(sort));
                        }
                        else
                        {
                            str += TextData.GetText(160063, enemyName, GetSortString(sort));
                        }
                    }
                }
                break;
            case 3:
                if (bWin)
                {
                    if (GetCountOfPkWar() >= scene)
                    {
                        if (enemyName.Length == 0)
                        {
                            str += TextData.GetText(160066, TextData.GetText(400697));
                        }
                        else
                        {
                            str += TextData.GetText(160058, enemyName);
                        }
                    }
                    else
                    {
                        if (enemyName.Length == 0)
                        {
                            if (sort <= 3)
                            {
                                str += TextData.GetText(160081, GetSortString(sort));
                            }
                            else
                            {
                                str += TextData.GetText(160082, GetSortString(sort));
                            }
                        }
                        else
                        {
                            if (sort <= 3)
                            {
                                str += TextData.GetText(160060, enemyName, GetSortString(sort));
                            }
                            else
                            {
                                str += TextData.GetText(160061, enemyName, GetSortString(sort));
                            }
                        }
                    }
                }
                else
                {
                    if (GetCountOfPkWar() >= scene)
                    {
                        str += TextData.GetText(160059, enemyName);
                    }
                    else
                    {
                        if (sort <= 3)
                        {
                            str += TextData.GetText(160062, enemyName, GetSortString(sort));
                        }
                        else
                        {
                            str += TextData.GetText(160063, enemyName, GetSortString(sort));
                        }
                    }
                }
                break;
            case 4:
                if (bWin)
                {
                    if (enemyName.Length == 0)
                    {
                        if (sort <= 3)
                        {
                            str += TextData.GetText(160081, GetSortString(sort));
                        }
                        else
                        {
                            str += TextData.GetText(160082, GetSortString(sort));
                        }
                    }
                    else
                    {
                        if (sort <= 3)
                        {
                            str += TextData.GetText(160060, enemyName, GetSortString(sort));
                        }
                        else
                        {
                            str += TextData.GetText(160061, enemyName, GetSortString(sort));
                        }
                    }
                }
                else
                {
                    if (sort <= 3)
                    {
                        str += TextData.GetText(160062, enemyName, GetSortString(sort));
                    }
                    else
                    {
                        str += TextData.GetText(160063, enemyName, GetSortString(sort));
                    }
            }
                break;
        }
        return str;
    }

    /// <summary>
    /// Ranks 1 to 3 have their own texts, and any other rank is shown as its number.
    /// </summary>
    private string GetSortString(int sort)
    {
        string str = "";
        switch(sort)
        {
            case 1:
                str = TextData.GetText(400698);
                break;
            case 2:
                str = TextData.GetText(400699);
                break;
            case 3:
                str = TextData.GetText(400700);
                break;
            default:
                str = sort.ToString();
                break;
        }
        return str;
    }

    /// <summary>
    /// The higher score wins. A tie goes to the guild listed first in the city-war guild rank, and
    /// if neither name is listed it counts as a loss. Both guild infos must be non-null.
    /// </summary>
    private bool CheckOwnWin()
    {
        if (m_ownGuildEnterData.m_score > m_enemyGuildEnterData.m_score)
        {
            return true;
        }
        else if (m_ownGuildEnterData.m_score == m_enemyGuildEnterData.m_score)
        {
            if (CheckCityWarRankBetterByName(m_ownGuildEnterData.m_guildName, m_enemyGuildEnterData.m_guildName) > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Clears the finished scene but keeps the advanced scene counter, then enters again with
    /// isAgain set, so the level restarts instead of the game state changing.
    /// </summary>
    private void JoinNextFightScene()
    {
        ClearBattleData();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, null, null);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
        SendBattleGuildEnterReq(true);
    }

    private void ReturnToMainCity()
    {
        ChangeSyncGameState(SyncGameState.None);
        SendBattleGuildLeaveReq();
    }

    #endregion

    #region 状态机
    //状态信息处理
    public void ChangeSyncGameStateChange(SynGameStateChange state)
    {
        // Records which transition is in progress. The round-end timer and the single-turn handler
        // check for GoToFightToFight.
        m_curSyncGameStateChange = state;
    }

    /// <summary>
    /// Every handler accepts the change only from certain current states, and a request from any
    /// other state is silently ignored. None and any state without a handler are set directly.
    /// </summary>
    public void ChangeSyncGameState(SyncGameState state)
    {
        switch (state)
        {
            case SyncGameState.Idle:
                {
                    HandleChangeIdleState(state);
                    break;
                }
            case SyncGameState.Prepare:
                {
                    HandleChangePrepareState(state);
                    break;
                }
            case SyncGameState.Match:
                {
                    HandleChangeMatchState(state);
                    break;
                }
            case SyncGameState.GoToFight:
                {
                    HandleChangeGoToFightState(state);
                    break;
                }
            case SyncGameState.Wait:
                {
                    HandleChangeWaitState(state);
                    break;
                }
            case SyncGameState.Fight:
                {
                    HandleChangeFightState(state);
                    break;
                }
            case SyncGameState.Result_Success:
                {
                    HandleChangeResultSuccessState(state);
                    break;
                }
            case SyncGameState.Result_Fail:
                {
                    HandleChangeResultFailState(state);
                    break;
                }
            default:
                {
                    m_curSyncGameState = state;
                    break;
                }
        }
    }

    /// <summary>
    /// 处理切换到Idle状态
    /// </summary>
    /// <param name="state"></param>
    private void HandleChangeIdleState(SyncGameState state)
    {   
        // Sets Idle and the time of the current scene's start. It registers the round timers the
        // first time, then lets HandleFirstEnterScene move straight to Prepare or Fight if the
        // player joined late.
        m_curSyncGameState = state;

        System.DateTime datetime = TimerSys.Instance.GetCurrentDate();
        int hour = m_battleStartTime / 3600;
        int minute = (m_battleStartTime - hour * 3600) / 60;
        int second = 0;
        System.DateTime dataTime = new DateTime(datetime.Year, datetime.Month, datetime.Day, hour, minute, second);
        int inputTimeUtc = (int)(dataTime.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        //每一幕的总时间
        int totalWaitTime = m_battleSceneChangeTime + (5 - 0) * (m_battlePrepareTime + m_battleFightTime);

        //对弈前的时间,以当前m_curFightScene为开局
        m_beforePrepareTime = inputTimeUtc + (m_curFightScene - 1) * totalWaitTime;
        
        // The flag is cleared only by Init_Battle and GMStartGuildWar, so entering the next scene
        // through JoinNextFightScene reuses the timers already registered.
        if (m_bCheckRegisterGameTimer == false)
        {
            m_bCheckRegisterGameTimer = true;
            HandleIdleGameTimerRegister();
        }

        HandleFirstEnterScene();
    }

    /// <summary>
    /// Registers, at entry, the timers for every round of all three scenes. Each round starting at
    /// addTime gets a Prepare timer at addTime + 2, a Match timer at addTime + prepare + 1 and a
    /// round-end timer at addTime + prepare + fight - 2. Example: scene 2, round 3 with 660 second
    /// scenes and 60 second parts has addTime T + 900, so the timers fire at T + 902, T + 961 and T
    /// + 1018.
    /// </summary>
    private void HandleIdleGameTimerRegister()
    {
        //每一幕的总时间
        int totalWaitTime = m_battleSceneChangeTime + (5 - 0) * (m_battlePrepareTime + m_battleFightTime);
        System.DateTime datetime = TimerSys.Instance.GetCurrentDate();
        int hour = m_battleStartTime / 3600;
        int minute = (m_battleStartTime - hour * 3600) / 60;
        int second = 0;
        
        System.DateTime dataTime = new DateTime(datetime.Year, datetime.Month, datetime.Day, hour, minute, second);

        int inputTimeUtc = (int)( dataTime.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) ).TotalSeconds;
        //注册时的GM序号
        int registerSeq = m_gmSeq;

        //以一天为维度注册所有的Timer，到某个时间点就跑表现逻辑  
        m_curFightScene = 1;
        m_curFightRound = 1;
        //场景
        for (int i = 1; i <= MAX_SCENE; i++)
        {
            //轮次
            for (int j = 1; j <= MAX_ROUND; j++)
            {
                int addTime = inputTimeUtc + (i - 1) * totalWaitTime + (j - 1) * (m_battlePrepareTime + m_battleFightTime);
                int leftTime = addTime - TimerSys.Instance.GetCurrentDateTime();
                if (leftTime > 0)
                {
                    TimerSys.Instance.AddTimerEventByDestTime(() =>
                    {
                        //表现层进入:准备状态
                        if (registerSeq == m_gmSeq && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                        {
                            // The 2 seconds subtracted match the 2 second late firing of this
                            // timer, so the prepare countdown still ends at addTime + prepare.
                            m_prepareStateTime = TimerSys.Instance.GetCurrentDateTime() + m_battlePrepareTime - 2;
                            ChangeSyncGameState(SyncGameState.Prepare);
                        }
                    }, addTime + 2);
                }
                else if (leftTime + m_battlePrepareTime > 0)
                {
                    if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                    {
                        m_prepareStateTime = TimerSys.Instance.GetCurrentDateTime() + leftTime + m_battlePrepareTime;
                        ChangeSyncGameState(SyncGameState.Prepare);
                    }
                }
                if (leftTime + m_battlePrepareTime > 0)
                {
                    TimerSys.Instance.AddTimerEventByDestTime(() =>
                    {
                        //表现层进入:匹配状态
                        if (registerSeq == m_gmSeq && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                        {
                            m_fightStateTime = TimerSys.Instance.GetCurrentDateTime() + m_battleFightTime;
                            ChangeSyncGameState(SyncGameState.Match);
                        }
                    }, addTime + m_battlePrepareTime + 1);
                }

                if (leftTime + m_battlePrepareTime + m_battleFightTime > 0)
                {
                    TimerSys.Instance.AddTimerEventByDestTime(() =>
                    {
                        //防止旧的计时器在GM重置后继续触发
                        if (registerSeq == m_gmSeq)
                        {
                            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                            {
                                if (m_enemyGuildEnterData != null)
                                {
                                    // When time runs out mid-fight, the side with the higher HP
                                    // percentage wins, and equal percentages count as an own win.
                                    // m_curEnemyCreature is read without a null check in this
                                    // branch.
                                    if (m_curSyncGameStateChange == SynGameStateChange.GoToFightToFight)
                                    {
                                        //时间到，按双方血量比例判定胜负
                                        float ownHpRatio = (float)(CPlayer.GetSelf().m_currentHP / (float)CPlayer.GetSelf().m_maxHP) * 100;
                                        float hpRatio = (float)(m_curEnemyCreature.m_creatureData.m_currentHP / (float)m_curEnemyCreature.m_creatureData.m_maxHP) * 100;
                                        m_curRoundResult_ownWin = ownHpRatio >= hpRatio ? true : false;
                                        if (m_curRoundResult_ownWin)
                                        {
                                            SendBattleOneRoundOverReq(1);
                                        }
                                        else
                                        {
                                            SendBattleOneRoundOverReq(0);
                                        }
                                        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
                                    }
                                    else
                                    {
                                        // A round without an active fight, including one with no
                                        // opponent guild, is recorded as an own win.
                                        m_curRoundResult_ownWin = true;
                                    }
                                }
                                else
                                {
                                    m_curRoundResult_ownWin = true;//没找到对手或者不能对战自动算赢
                                }
                                if (m_enemyGuildEnterData != null)
                                {   //回合结束
                                    if (m_curSyncGameStateChange == SynGameStateChange.GoToFightToFight)
                                    {
                                        HandleBattleFightOver(BattleSingleTurnFightResultType.NoOne_Die, m_curRoundResult_ownWin);
                                        CheckGameNextStep();
                                    }
                                    else
                                    {
                                        //没有开启战斗，只做回合数的切换
                                        CheckGameNextStep();
                                        ChangeSyncGameState(SyncGameState.None);
                                    }
                                }
                                else
                                {   //没有开启战斗，只做回合数的切换
                                    CheckGameNextStep();
                                    ChangeSyncGameState(SyncGameState.None);
                                }
                                // The round report is requested 2 seconds after the round ends.
                                // Restarting the Invoke keeps a single pending request.
                                CancelInvoke("DelayHandleRoundOverNetReq");
                                Invoke("DelayHandleRoundOverNetReq", 2.0f);
                            }
                            else //没有开启战斗，只做回合数的切换
                            {
                                CheckGameNextStep();
                                ChangeSyncGameState(SyncGameState.None);
                            }
                        }
                    }, addTime + m_battlePrepareTime + m_battleFightTime - 2);
                }
                else
                {
                    // Rounds already over at registration advance the counters, so scene and round
                    // point at the current round when the loop ends.
                    m_curFightRound++;
                    if (m_curFightRound > MAX_ROUND)
                    {
                        m_curFightScene++;
                        m_curFightRound = 1;
                    }
                }
            }
            // m_curFightScene can only pass MAX_SCENE while the last scene's rounds are being
            // processed, so the finished-war tip appears at most once.
            if (inputTimeUtc + (i - 1) * totalWaitTime <= TimerSys.Instance.GetCurrentDateTime() && m_curFightScene > MAX_SCENE)
            {
                ShowTips(TextData.GetText(400483));//"已经结束公会战");
            }
        }

        // Recomputed after the loop, because past rounds may have moved m_curFightScene on.
        m_beforePrepareTime = inputTimeUtc + (m_curFightScene - 1) * totalWaitTime;
    }

    private void DelayHandleRoundOverNetReq()
    {
        SendBattleOneRoundAllReportReq();
    }

    /// <summary>
    /// 处理切换到准备状态
    /// </summary>
    /// <param name="state"></param>
    private void HandleChangePrepareState(SyncGameState state)
    {
        // Prepare is accepted from None, Idle, Wait and both result states, and it sets the
        // transition marker to PrepareToMatch. A Prepare request during Prepare, Match, GoToFight
        // or Fight is ignored.
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
                {
                    m_curSyncGameState = state;
                    ChangeSyncGameStateChange(SynGameStateChange.PrepareToMatch);
                    break;
                }
            case SyncGameState.Idle:
                {
                    m_curSyncGameState = state;
                    ChangeSyncGameStateChange(SynGameStateChange.PrepareToMatch);
                    break;
                }
            case SyncGameState.Wait:
                {
                    m_curSyncGameState = state;
                    ChangeSyncGameStateChange(SynGameStateChange.PrepareToMatch);
                    break;
                }
            case SyncGameState.Result_Success:
                {
                    m_curSyncGameState = state;
                    ChangeSyncGameStateChange(SynGameStateChange.PrepareToMatch);
                    break;
                }
            case SyncGameState.Result_Fail:
                {
                    m_curSyncGameState = state;
                    ChangeSyncGameStateChange(SynGameStateChange.PrepareToMatch);
                    break;
                }
        }
    }

    /// <summary>
    /// 处理切换到匹配状态
    /// </summary>
    /// <param name="state"></param>
    private void HandleChangeMatchState(SyncGameState state)
    {
        // From None, Idle or Prepare the state becomes Match and the opponent is requested.
        // Without an opponent guild, any old opponent is removed and the state goes to Wait.
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
            case SyncGameState.Idle:
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateMatchTime, null, null);
                    m_curSyncGameState = state;
                    if (m_enemyGuildEnterData != null)
                    {
                        SendBattleOneRoundStartReq();
                    }
                    else
                    {
                        ShowTips(TextData.GetText(160010));
                        //直接进入等待状态
                        m_curEnemyRid = 0;
                        m_curFightEnemyInfo = null;
                        if (m_curEnemyCreature != null)
                        {
                            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
							m_curEnemyCreature.ClearCurrentBuff();
                            GameObject.Destroy(m_curEnemyCreature.gameObject);
                        }
                        m_curEnemyCreature = null;
                        ChangeSyncGameState(SyncGameState.Wait);
                    }
                    break;
                }
            case SyncGameState.Prepare:
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateMatchTime, null, null);
                    m_curSyncGameState = state;
                    if (m_enemyGuildEnterData != null)
                    {
                        SendBattleOneRoundStartReq();
                    }
                    else
                    {
                        ShowTips(TextData.GetText(160010));
                        //直接进入等待状态
                        m_curEnemyRid = 0;
                        m_curFightEnemyInfo = null;
                        if (m_curEnemyCreature != null)
                        {
                            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
							m_curEnemyCreature.ClearCurrentBuff();
                            GameObject.Destroy(m_curEnemyCreature.gameObject);
                        }
                        m_curEnemyCreature = null;
                        ChangeSyncGameState(SyncGameState.Wait);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 处理切换到走进战斗环境状态
    /// </summary>
    /// <param name="state"></param>
    private void HandleChangeGoToFightState(SyncGameState state)
    {
        // Only a Match state can move to GoToFight. With a known opponent rid the old opponent
        // object is destroyed and the round becomes GoToFightToFight, and the player's buffs are
        // rebuilt for the duel.
        switch (m_curSyncGameState)
        {
            case SyncGameState.Match:
                {
                    //切换到走到战斗点状态
                    m_curSyncGameState = state;
                    if (m_curEnemyRid != 0)
                    {
                        //清除之前的对手怪物
                        if (m_curEnemyCreature != null)
                        {
                            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
							m_curEnemyCreature.ClearCurrentBuff();
                            GameObject.Destroy(m_curEnemyCreature.gameObject);
                        }
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_PlayerInFightScene, null, null);
                        ChangeSyncGameStateChange(SynGameStateChange.GoToFightToFight);

                        CAttributeDataMgr.RemoveBuff(CPlayer.GetSelf(), false);
                        EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 1, false);
                    }
                    else
                    {
                        ShowTips(TextData.GetText(160011));
                        //直接进入等待状态
                        ChangeSyncGameState(SyncGameState.Wait);
                        m_curEnemyRid = 0;
                        if (m_curEnemyCreature != null)
                        {
                            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
                            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
							m_curEnemyCreature.ClearCurrentBuff();
                            GameObject.Destroy(m_curEnemyCreature.gameObject);
                        }
                        m_curFightEnemyInfo = null;
                        m_curEnemyCreature = null;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 处理切换到等待状态
    /// </summary>
    /// <param name="state"></param>
    private void HandleChangeWaitState(SyncGameState state)
    {
        // Wait is accepted from None, Prepare and Match, and it clears the transition marker, so
        // the round-end timer treats the round as having no fight.
        switch (m_curSyncGameState)
        {
            case SyncGameState.None:
            case SyncGameState.Prepare:
            case SyncGameState.Match:
                {
                    m_curSyncGameState = state;
                    ChangeSyncGameStateChange(SynGameStateChange.None);
                    break;
                }
        }
    }

    /// <summary>
    /// Fight is accepted only after GoToFight.
    /// </summary>
    private void HandleChangeFightState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.GoToFight:
                {
                    m_curSyncGameState = state;
                    break;
                }
        }
    }

    /// <summary>
    /// Result_Success is accepted only from Fight.
    /// </summary>
    private void HandleChangeResultSuccessState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Fight:
                {
                    m_curSyncGameState = state;
                    break;
                }
        }
    }

    /// <summary>
    /// Result_Fail is accepted only from Fight.
    /// </summary>
    private void HandleChangeResultFailState(SyncGameState state)
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Fight:
                {
                    m_curSyncGameState = state;
                    break;
                }
        }
    }

    //游戏状态更新 - 客户端对决状态
    public void UpdateSyncGameState()
    {
        switch (m_curSyncGameState)
        {
            case SyncGameState.Idle:
                {
                    break;
                }
            case SyncGameState.Prepare:
                {
                    break;
                }
            case SyncGameState.Match:
                {
                    break;
                }
            case SyncGameState.Wait:
                {
                    break;
                }
            case SyncGameState.GoToFight:
                {
                    break;
                }
            case SyncGameState.Fight:
                {
                    break;
                }
            case SyncGameState.Result_Success:
                {
                    break;
                }
            case SyncGameState.Result_Fail:
                {
                    break;
                }
        }
    }
    #endregion
    #endregion

    #region 战斗推送处理
    /// <summary>
    /// Registers the duel pushes for fight results and people counts.
    /// </summary>
    private void InitBattleNetPush()
    {
        //战斗结果推送
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_FIGTH_PUSH, (msg) =>
        {
            HandleBattleFightReportPush(msg.body.gwarDuelFightPush);
        }
        );

        //CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM,      // 己方与对方公会人数统计
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM, (msg) =>
        {
            HandleBattlePeopleNumPush(msg.body.gwarDuelRoleNum);
        }
        );
    }

    #endregion

    #region 战斗请求处理
    /// <summary>
    /// isAgain is passed through to the response handler, where it chooses between a level restart
    /// and a game state change.
    /// </summary>
    public void SendBattleGuildEnterReq(bool isAgain = false)
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ENTER, null, (msg) =>
        {
            HandleBattleGuildEnterReq(msg.body.gwarDuelEnterRsp, isAgain);
        }
        , () => 
        {
            ShowTips(TextData.GetText(400484));
        }
        , true, false, null, false, true,()=>
        {
            ShowTips(TextData.GetText(400485));
        }
        );
    }

    /// <summary>
    /// The leave response is not awaited, and local cleanup runs at once.
    /// </summary>
    public void SendBattleGuildLeaveReq()
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_LEAVE, null, (msg) =>
        {
        }
        , null);

        HandleBattleGuildLeaveReq();
    }

    /// <summary>
    /// The request carries the current round and the scene, the scene going in the turn field. The
    /// first failure delegate starts one-second retries, and the last one goes straight to the
    /// connection-failure path.
    /// </summary>
    public void SendBattleOneRoundStartReq()
    {
        CSPackageBody body = new CSPackageBody();
        body.gwarDuelGetOpponentsReq = new CSGWarDuelGetOpponents();
        body.gwarDuelGetOpponentsReq.round = m_curFightRound;
        body.gwarDuelGetOpponentsReq.turn = m_curFightScene;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT, body, (msg) =>
        {
            ChangeSyncGameStateChange(SynGameStateChange.MatchToGoToFight);

            HandleBattleOneRoundStartReq(msg.body.gwarDuelGetOpponentsRsp);
        }
        , () =>
        {
            StartCoroutine(DelayRetrySendBattleOneRoundStartReq());
        }
        , true, false, null, false, true, () =>
        {
            HandleNetConnectFail();
        }
        );
    }

    /// <summary>
    /// Sends up to m_reConnectReqCount requests one second apart. A success sets isBreak, which
    /// stops the loop at its next check, but replies that arrive later than one second can still
    /// run the handler more than once.
    /// </summary>
    private IEnumerator DelayRetrySendBattleOneRoundStartReq()
    {
        bool isBreak = false;
        for (int i = 0; i < m_reConnectReqCount; i++)
        {
            //每次间隔1秒
            yield return new WaitForSeconds(1);
            if (isBreak)
            {
                yield break;
            }
            CSPackageBody body = new CSPackageBody();
            body.gwarDuelGetOpponentsReq = new CSGWarDuelGetOpponents();
            body.gwarDuelGetOpponentsReq.round = m_curFightRound;
            body.gwarDuelGetOpponentsReq.turn = m_curFightScene;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT, body, (msg) =>
            {
                ChangeSyncGameStateChange(SynGameStateChange.MatchToGoToFight);
                HandleBattleOneRoundStartReq(msg.body.gwarDuelGetOpponentsRsp);
                isBreak = true;
            }
            );
        }
    }

    /// <summary>
    /// is_win is 1 for an own win and 0 for a loss; the response is not used.
    /// </summary>
    private void SendBattleOneRoundOverReq(int isWin)
    {
        CSPackageBody body = new CSPackageBody();
        body.gwarDuelFightOverReq = new CSGWarDuelFightOver();
        body.gwarDuelFightOverReq.round = m_curFightRound;
        body.gwarDuelFightOverReq.turn = m_curFightScene;
        body.gwarDuelFightOverReq.is_win = isWin;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_FIGTH_OVER, body, (msg) =>
        {
        }
        , null, false, false, null, false, true, null
        );
    }

    /// <summary>
    /// The round number is read back from the request body, so the reports are filed under the
    /// round that was requested even if m_curFightRound changes before the reply.
    /// </summary>
    private void SendBattleOneRoundAllReportReq()
    {
        CSPackageBody body = new CSPackageBody();
        body.gwarDuelRoundRstReq = new CSGWarDuelRoundRst();
        body.gwarDuelRoundRstReq.round = m_curFightRound;
        body.gwarDuelRoundRstReq.turn = m_curFightScene;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ROUND_RST, body, (msg) =>
        {
            //处理回调
            HandleBattleOneRoundAllReportReq(msg.body.gwarDuelRoundRstRsp, body.gwarDuelRoundRstReq.round);
        }
        , null, false, false, null, false, true, null
        );

    }
    #endregion

    #region 战斗请求响应
    /// <summary>
    /// Builds both guild infos, where a null opponent means a bye, replays the history reports,
    /// then cancels the named timers. It starts Idle along with the one-second refresh and the 0.1
    /// second update.
    /// </summary>
    private void HandleBattleGuildEnterReq(SCGWarDuelEnter msg, bool isAgain = false)
    {
        m_ownGuildEnterData = new GuildBattleInfo(msg.ours);
        // The own guild starts at one member, this player, until a people-count push arrives.
        m_ownGuildEnterData.m_joinNum = 1;

        m_ownBornType = msg.pos;

        m_battleRoomIndex = msg.screen;

        #region 对战情报解析
        if (msg.opponents != null)
        {
            m_enemyGuildEnterData = new GuildBattleInfo(msg.opponents);
        }
        else
        {
            m_enemyGuildEnterData = null;
        }
        //将服务器传过来的历史战报直接解析
        for (int i = 0; i < msg.historyFights.Count; i++)
        {
            GWarDuelHistoryFights item = msg.historyFights[i];
            ProcessFgihtReport(item.fights, item.round);
        }
        #endregion

        if (isAgain)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.LevelAgain, true, null);
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameState, JalvoLiaStateType.GameState, "guildwar_battle");
        }

        GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_GuildWar);
        GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
        GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();

        CancelInvoke();
        ChangeSyncGameState(SyncGameState.Idle);
        InvokeRepeating("RefreshTimer_OneSec", 0, 1);//方便走秒刷新界面上的时间
        InvokeRepeating("UpdateSyncGameState", 0, 0.1f);
    }

    /// <summary>
    /// 处理离开公会战对战
    /// </summary>
    private void HandleBattleGuildLeaveReq()
    {
        LeaveGameResetPara();

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, false, null);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene, null, null);
        GameRoot.GetGameSystem<SceneManager>().ReturnLastScene();
        GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
    }

    /// <summary>
    /// 处理开始单次一对一争斗
    /// </summary>
    private void HandleBattleOneRoundStartReq(SCGWarDuelGetOpponents msg)
    {
        if (msg.is_in_fight == 1)
        {
            if (msg.rid > 0)
            {
                m_bNeedSyncBornPos = true;
                ShowTips(TextData.GetText(160012));
                SaveOpponentInfo(msg);
                ChangeSyncGameState(SyncGameState.GoToFight);
            }
            else
            {
                ShowTips(TextData.GetText(160013));
                //直接进入等待状态
                ChangeSyncGameState(SyncGameState.Wait);
            }
        }
        else
        {
            ShowTips(TextData.GetText(160010));
            HandleNetConnectFail();
        }
    }

    /// <summary>
    /// Resets the player after a round: buffs cleared, resurrected, put back at the own team's born
    /// point and set to idle. It removes the opponent and restores the duel windows and camera.
    /// </summary>
    private void HandleBattleOneRoundOverReq()
    {
        //清除所有的Buff 并复活角色
        
        CPlayer.GetSelf().m_player.ClearCurrentBuff();
        CPlayer.GetSelf().m_player.HandlePlayerResurrect(0, false);
        if (m_curEnemyCreature != null)
        {
            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
			m_curEnemyCreature.ClearCurrentBuff();
            GameObject.Destroy(m_curEnemyCreature.gameObject);
        }
        m_curEnemyCreature = null;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 3);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_wait_ui_window, RessType.RT_FightWindow, true, 0);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, true, 1, "");

        //需要设置镜头
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, true, null);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.HideExtraJostickTrans, null, null);

        //重新放置本玩家
        GameTargetManager.CreateInstance().GetPlayer().transform.position = GetBattleOwnBornPosByType();
        m_bNeedSyncBornPos = false;
        var playerControllor = CPlayer.GetSelf().m_player.GetComponent<PlayerController>();
        if (playerControllor != null)
        {
            playerControllor.ClearAttack(false);
        }
        CPlayer.GetSelf().m_player.CreatureState = Creature.CreatureGameState.CGS_Idle;
        //宠物也返回
        EventSys.Instance.AddEvent(EEventType.PetResetPos, null, null);
    }

    /// <summary>
    /// 战斗推送
    /// </summary>
    /// <param name="msg"></param>
    private void HandleBattleFightReportPush(SCGWarDuelFightPush msg)
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            if (msg != null)
            {
                //更新界面显示 - 头部信息
                UpdateBattleFightScore(BattleBornType.ES_TeamOne, msg.red_score);
                UpdateBattleFightScore(BattleBornType.ES_TeamSec, msg.black_score);
                //报告战斗结果信息
                ProcessFgihtReport(msg.rst, msg.round);
            }
        }
    }

    /// <summary>
    /// Ignored until both guild infos exist, which rules out a bye, where the enemy info is null.
    /// </summary>
    private void HandleBattlePeopleNumPush(SCGWarDuelRoleNum msg)
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            if (msg != null && m_enemyGuildEnterData != null && m_ownGuildEnterData != null)
            {
                UpdateBattlePeopleNum(BattleBornType.ES_TeamOne, msg.red);
                UpdateBattlePeopleNum(BattleBornType.ES_TeamSec, msg.black);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, null, null);
            }
        }
    }

    private void HandleBattleOneRoundAllReportReq(SCGWarDuelRoundRst msg, int round)
    {
        if (msg != null)
        {
            //更新界面显示 - 头部信息
            UpdateBattleFightScore(BattleBornType.ES_TeamOne, msg.red_score);
            UpdateBattleFightScore(BattleBornType.ES_TeamSec, msg.black_score);
            ProcessFgihtReport(msg.rst, round);
        }
    }

    /// <summary>
    /// 解析战报并通知界面
    /// </summary>
    private void ProcessFgihtReport(List<GWarDuelFight> rst, int round)
    {
        CReportID roundKey = new CReportID(null, round);
        if (m_oneRoundFightReportDic.ContainsKey(roundKey) == false)
        {
            m_oneRoundFightReportDic.Add(roundKey, new FightReport(round, null));
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, m_oneRoundFightReportDic[roundKey], 1);
        }
        for (int i = 0; i < rst.Count; i++)
        {
            GWarDuelFight fight = rst[i];
            CReportID key = new CReportID(fight, round);
            if (m_oneRoundFightReportDic.ContainsKey(key) == false)
            {
                m_oneRoundFightReportDic.Add(key, new FightReport(round, fight));
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateOneRoundFightReport, m_oneRoundFightReportDic[key], 0);
            }
        }
    }
    #endregion

    #region 战斗通用处理
    /// <summary>
    /// Marks the round as finished, removes the opponent and resets the player, then decides the
    /// result. Player_Die and Enemy_Die report the result to the server here. NoOne_Die takes
    /// isOwnWin, because the round-end timer has already reported it.
    /// </summary>
    private void HandleBattleFightOver(BattleSingleTurnFightResultType type, bool isOwnWin = true)
    {
        this.ChangeSyncGameStateChange(SynGameStateChange.FightToResult);

        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);

        if (m_curEnemyCreature != null)
        {
            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
			m_curEnemyCreature.ClearCurrentBuff();
            GameObject.Destroy(m_curEnemyCreature.gameObject);
        }
        HandleBattleOneRoundOverReq();
        bool isWinRoundReq = true;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.MoveCamera, "", false);
        switch (type)
        {
            //玩家死亡
            case BattleSingleTurnFightResultType.Player_Die:
                {
                    isWinRoundReq = false;

                    //发送请求已经死亡了
                    SendBattleOneRoundOverReq(0);
                    break;
                }
            //敌人死亡
            case BattleSingleTurnFightResultType.Enemy_Die:
                {
                    isWinRoundReq = true;

                    //发送请求玩家赢了
                    SendBattleOneRoundOverReq(1);
                    break;
                }
            case BattleSingleTurnFightResultType.NoOne_Die: //时间到没有人死亡，由传入的胜负决定
                {
                    isWinRoundReq = isOwnWin;
                    break;
                }
        }

        //根据胜负，将自己状态从决战状态设置为成功or失败状态
        if (isWinRoundReq)
        {
            //紧接着切换到胜利状态
            this.ChangeSyncGameState(SyncGameState.Result_Success);
            // m_curFightEnemyInfo must still be set here, because its name is added to the result
            // text.
            ShowFightRoundResultWindow(0, TextData.GetText(400469) + m_curFightEnemyInfo.basicInfo.name, SHOW_ROUND_RESULT_DELAY_TIME, () =>
            {
            });
        }
        else
        {
            //紧接着切换到失败状态
            this.ChangeSyncGameState(SyncGameState.Result_Fail);
            ShowFightRoundResultWindow(1, TextData.GetText(400470) + m_curFightEnemyInfo.basicInfo.name, SHOW_ROUND_RESULT_DELAY_TIME, () =>
            {
            });
        }
    }

    /// <summary>
    /// Drops the opponent and waits for the rest of the fight time.
    /// </summary>
    private void HandleNetConnectFail()
    {
        //处理出错的情况
        m_curEnemyRid = 0;
        if (m_curEnemyCreature != null)
        {
            GameTargetManager.CreateInstance().erase(m_curEnemyCreature.key);
            CAutoFocusTarget.m_monsterTarget.Remove(m_curEnemyCreature.gameObject);
			m_curEnemyCreature.ClearCurrentBuff();
            GameObject.Destroy(m_curEnemyCreature.gameObject);
        }
        m_curFightEnemyInfo = null;
        m_curEnemyCreature = null;
        m_fightStateTime = TimerSys.Instance.GetCurrentDateTime() + m_battleFightTime;
        //直接进入等待状态
        ChangeSyncGameState(SyncGameState.Wait);
    }
    /// <summary>
    /// Keeps the opponent's basic and detail info for InitPlayerMonster. Only those two fields and
    /// the rid are taken from the reply.
    /// </summary>
    public void SaveOpponentInfo(SCGWarDuelGetOpponents msg)
    {
        m_curEnemyRid = msg.rid;
        m_curFightEnemyInfo = new SnatchPlayerInfo();
        m_curFightEnemyInfo.basicInfo = msg.detail.basicInfo;
        m_curFightEnemyInfo.detailInfo = msg.detail.detailInfo;
    }

    /// <summary>
    /// 构造机器人
    /// </summary>
    public SnatchPlayerInfo CreateRobot()
    {
        //为玩家生成机器人信息，名字：选择库，武器：等级库
        RandomSeed rs = new RandomSeed();
        rs.seed.Add(10);
        rs.seed.Add(10);
        rs.seed.Add(10);

        ArenarobotID arenaID = new ArenarobotID();
        arenaID.ID = 1;
        arenaID.Type = 2;
        Arenarobot data = (Arenarobot)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResArenarobotList>(arenaID);
        SnatchPlayerInfo defender_player = new SnatchPlayerInfo();
        EZRandom ezRom = new EZRandom(rs);
        defender_player.isPlayer = false;
        defender_player.record = new SnatchRecord();
        defender_player.record.id = 0;
        defender_player.record.isRevenge = false;

        defender_player.record.level = ezRom.random(data.leveltop - data.leveldown) + data.leveldown;
        defender_player.record.avatar = data.avtar[ezRom.random(data.avtar.Count)];
        defender_player.record.fight = 1000;
        ResAvatar avatarData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(defender_player.record.avatar) as ResAvatar;
        defender_player.record.name = EzRandomRobot.RandomName(ezRom, avatarData.sex + 6);
        defender_player.record.rid = -ezRom.random(int.MaxValue);
        defender_player.detailInfo = EzRandomRobot.RandomRobotDetail(ezRom, data, data.leveldown, data.leveltop, defender_player.record.level, defender_player.record.avatar);
        defender_player.record.fight = EzRandomRobot.CaculateCombatValue(defender_player);
        defender_player.record.gid = 0;
        defender_player.record.gname = "";
        defender_player.record.vip = 1;
        return defender_player;
    }
    #endregion

    #region 公会战状态与界面数据
    /// <summary>
    /// The weekly status fields. Every date is counted from Monday 00:00 of the current week, held
    /// in m_thisWeekStartTime.
    /// </summary>
    private GuildWarStatus m_GuildWarStatus;
    private System.DateTime m_thisWeekStartTime;
    private System.DateTime m_GuildCityWarTime;
    private System.DateTime m_GuildCityWarEndTime;
    private System.DateTime m_GuildPKWarTime;
    private System.DateTime m_GuildWarResetTime;
    private int m_cityWarDurTime;
    public int m_PkWarATurnGapTime;
    public int m_PkWarARoundGapTime;
    public int m_PkWarATurnTime;
    private EventSys m_eventSys;
    private bool m_bFirstInit;
    private int m_nowReq;
    private bool m_isGMStartTime;
    private int m_lastGMStartTime;
    private CNetSys m_netSys;
    /// <summary>
    /// Server data for the current week, filled by UINetDataReq and the single requests. The _last
    /// fields mirror them for the data UINetDataReqLastWeek fetches.
    /// </summary>
    private SCGWarSiegeRank _m_cityWarPersonRank;
    private SCGWarSiegeGRank _m_cityWarGuildRank;
    private SCGWarDuelFinalist _m_cityWarFinalList;
    private SCGWarDuelPairs _m_PkWarPairsArr;
    private int _m_isSelfInPkWar;
    private SCGWarDuelStatus _m_gwDuelStatusList;
    private SCGWarDuelResult _m_gwDuelResult;
    private SCGWarSiegeRank _m_cityWarPersonRank_last;
    private SCGWarSiegeGRank _m_cityWarGuildRank_last;
    private SCGWarDuelFinalist _m_cityWarFinalList_last;
    private SCGWarDuelPairs _m_PkWarPairsArr_last;
    private int _m_isSelfInPkWar_last;
    private SCGWarDuelStatus _m_gwDuelStatusList_last;
    private SCGWarDuelResult _m_gwDuelResult_last;
    public bool m_isInGuildWarState;
    public bool m_OpenMainWindow;

    //城战准备时间(秒)
    private int m_CityPrepareTime = 900;
    //PK赛准备时间(秒)
    private int m_PkPrepareTime = 1800;
    //城战结束后的结算时间(秒)
    private int m_CityWarEndTime = 1800;
    //网络请求重试次数上限
    private int m_reTryNetReqLimit = 15;
    //网络请求重试间隔(秒)
    private int m_reqTimeDuring = 2;
    /// <summary>
    /// Cleared when UINetDataReq finds the data complete. While it is false, UINetDataReq answers
    /// from the cache without a request.
    /// </summary>
    private bool needReqNet = true;
    private bool needReqNetLastWeek = true;
    /// <summary>
    /// -1 differs from both real request types, so the first last-week request is always sent.
    /// </summary>
    private int m_lastWeekDataReqType = -1;

    /// <summary>
    /// Finds Monday of the current week. For example, Wednesday (3) goes back 3 days to Sunday and
    /// forward 1 day, and Sunday counts as 7, so it reaches the Monday six days earlier. The
    /// constants are then added as minutes, and the status timers are rescheduled.
    /// </summary>
    private void SysWinInit()
    {
        m_isGMStartTime = false;
        needReqNet = true;
        winReset();
        m_PkWarARoundGapTime = (int)ConstantsData.GetValue(800760);
        m_PkWarATurnGapTime = (int)ConstantsData.GetValue(800761);
        m_PkWarATurnTime = (int)ConstantsData.GetValue(800762);

        //本周周一为起始基准
        System.DateTime weekStart = TimerSys.Instance.GetCurrentDate();
        weekStart = new System.DateTime(weekStart.Year, weekStart.Month, weekStart.Day);
        double dayOfWeek = (int)weekStart.DayOfWeek;
        if (weekStart.DayOfWeek == 0)
        {
            dayOfWeek = 7;
        }
        weekStart = weekStart.AddDays(-dayOfWeek);
        weekStart = weekStart.AddDays(1);
        m_thisWeekStartTime = weekStart;

        m_GuildCityWarTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800710));
        m_GuildWarResetTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800763));
        m_GuildCityWarEndTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800711));
        m_cityWarDurTime = (int)(m_GuildCityWarEndTime - m_GuildCityWarTime).TotalMinutes;
        m_GuildPKWarTime = m_thisWeekStartTime.AddMinutes(ConstantsData.GetValue(800750));

        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_netSys = GameRoot.GetGameSystem<CNetSys>();
        ResetStatusChangeTimeEvent();

        // The status-change handler is registered once, even though SysWinInit runs again from
        // Init, Reset and the weekly reset timer.
        if (m_bFirstInit == false)
        {
            m_bFirstInit = true;
            m_eventSys.AddHander(EEventType.GuildWarStatus_Change, (eventid, p1, p2) =>
            {
                GuildWarStatus oldStatus = GuildWarStatus.GuildWar_None;
                GuildWarStatus newStatus = GuildWarStatus.GuildWar_None;
                if (p1 != null)
                {
                    oldStatus = (GuildWarStatus)p1;
                }
                if (p2 != null)
                {
                    newStatus = (GuildWarStatus)p2;
                }
                HandleGuildWarStatusChange(oldStatus, newStatus);
            }
            );
        }
    }

    /// <summary>
    /// Raising m_nowReq makes every status timer scheduled earlier ignore itself. The reset timer
    /// moves to next week once this week's reset has passed, and it is skipped entirely while a GM
    /// start time is in use.
    /// </summary>
    private void ResetStatusChangeTimeEvent()
    {
        m_nowReq++;
        if (m_isGMStartTime == false)
        {
            if (m_GuildWarResetTime < TimerSys.Instance.GetCurrentDate())
            {
                AddDestEventChangeStatus(m_GuildWarResetTime.AddDays(7), GuildWarStatus.GuildWar_WaitCityWar, m_nowReq);
            }
            else if (m_GuildWarResetTime > TimerSys.Instance.GetCurrentDate())
            {
                AddDestEventChangeStatus(m_GuildWarResetTime, GuildWarStatus.GuildWar_WaitCityWar, m_nowReq);
            }
        }
        AddDestEventChangeStatus(m_GuildCityWarTime.AddSeconds(-m_CityPrepareTime), GuildWarStatus.GuildWar_PrepareCityWar, m_nowReq);
        AddDestEventChangeStatus(m_GuildCityWarTime, GuildWarStatus.GuildWar_CityWar, m_nowReq);
        AddDestEventChangeStatus(m_GuildCityWarEndTime, GuildWarStatus.GuildWar_CityWarEnd, m_nowReq);
        AddDestEventChangeStatus(m_GuildCityWarEndTime.AddSeconds(m_CityWarEndTime), GuildWarStatus.GuildWar_WaitPKWar, m_nowReq);
        AddDestEventChangeStatus(m_GuildPKWarTime.AddSeconds(-m_PkPrepareTime), GuildWarStatus.GuildWar_PreparePkWar, m_nowReq);
        AddDestEventChangeStatus(m_GuildPKWarTime, GuildWarStatus.GuildWar_PKWar1, m_nowReq);
        AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar2), GuildWarStatus.GuildWar_PKWar2, m_nowReq);
        AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar3), GuildWarStatus.GuildWar_PKWar3, m_nowReq);
        AddDestEventChangeStatus(GetPKWarStarTime(GuildWarStatus.GuildWar_AllEnd), GuildWarStatus.GuildWar_AllEnd, m_nowReq);
    }

    /// <summary>
    /// The guild war UI data is refreshed only when the player is in the guild war view or its main
    /// window is open. The red points and the time left are updated on every change.
    /// </summary>
    private void HandleGuildWarStatusChange(GuildWarStatus oldStatus, GuildWarStatus newStatus)
    {
        if (m_isInGuildWarState || TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guildwar_main_ui_window, ""))
        {
            Instance.ReUINetDataReq((code) =>
            {
                m_eventSys.AddEventNow(EEventType.GuildWarStatus_RefreshMainUI, null, null);
            }
            , newStatus);
        }
        m_eventSys.AddEventNow(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
        SendGuildWarLeftTime();
        m_eventSys.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, GuildSys.Instance.CheckGuildRedPoint());
    }

    /// <summary>
    /// Sends the seconds until the next prepare phase: the siege prepare before PrepareCityWar
    /// (type 1), the PK prepare before PreparePkWar (type 2), and nothing in later statuses.
    /// </summary>
    public void SendGuildWarLeftTime()
    {
        if (m_isGMStartTime)
        {
            return;
        }
        UpdateGuildWar(false);
        System.DateTime utcStart = TimerSys.Instance.GetaServerUtcStart();
        long leftTime = 0;
        if (m_GuildWarStatus < GuildWarStatus.GuildWar_PrepareCityWar)
        {
            leftTime = (long)(m_GuildCityWarTime.AddSeconds(-m_CityPrepareTime) - utcStart).TotalSeconds;
            m_eventSys.AddEventNow(EEventType.GuildWar_OpenTime, 1, leftTime);
            return;
        }
        if (m_GuildWarStatus < GuildWarStatus.GuildWar_PreparePkWar)
        {
            leftTime = (long)(m_GuildPKWarTime.AddSeconds(-m_PkPrepareTime) - utcStart).TotalSeconds;
            m_eventSys.AddEventNow(EEventType.GuildWar_OpenTime, 2, leftTime);
        }
    }

    /// <summary>
    /// One PK war lasts five turns of fight time plus five turn gaps. The inputs come from the same
    /// constants as the duel's fight, prepare and scene change times.
    /// </summary>
    private int GetAPkWarTotalTime()
    {
        return m_PkWarATurnTime * 5 + 5 * m_PkWarATurnGapTime;
    }

    /// <summary>
    /// Example: 60 second turns, gaps and round gap give a total of 600, so PKWar2 starts 600
    /// seconds, PKWar3 1260 seconds and AllEnd 1920 seconds after the PK start.
    /// </summary>
    public System.DateTime GetPKWarStarTime(GuildWarStatus turn)
    {
        if (GuildWarStatus.GuildWar_PKWar1 == turn)
        {
            return m_GuildPKWarTime;
        }
        int pkWarTotalTime = GetAPkWarTotalTime();
        int addSeconds = 0;
        if (GuildWarStatus.GuildWar_PKWar2 == turn)
        {
            addSeconds += pkWarTotalTime;
        }
        else if (GuildWarStatus.GuildWar_PKWar3 == turn)
        {
            addSeconds += m_PkWarARoundGapTime + pkWarTotalTime * 2;
        }
        else if (GuildWarStatus.GuildWar_AllEnd == turn)
        {
            addSeconds += m_PkWarARoundGapTime * 2 + pkWarTotalTime * 3;
        }
        return m_GuildPKWarTime.AddSeconds(addSeconds);
    }

    /// <summary>
    /// Times already past are not scheduled. The callback does nothing once m_nowReq has moved on,
    /// and reaching WaitCityWar rebuilds the whole weekly schedule for the new week.
    /// </summary>
    private void AddDestEventChangeStatus(System.DateTime destDateTime, GuildWarStatus status, int req)
    {
        if (destDateTime < TimerSys.Instance.GetCurrentDate())
        {
            return;
        }
        System.DateTime utcStart = TimerSys.Instance.GetaServerUtcStart();
        long destTime = (long)(destDateTime - utcStart).TotalSeconds;
        TimerSys.Instance.AddTimerEventByDestTime(() =>
        {
            if (m_nowReq != req)
            {
                return;
            }
            SetGuildWarStatus(status);
            if (status == GuildWarStatus.GuildWar_WaitCityWar)
            {
                SysWinInit();
            }
        }
        , destTime);
    }

    /// <summary>
    /// A new GM start time clears the cached data. The siege keeps its configured length, the end
    /// phase shrinks to 30 seconds and the PK prepare time to 180 seconds, and PK starts 5 minutes
    /// after the siege ends.
    /// </summary>
    private void GMSetStartTime(int startime)
    {
        if (m_lastGMStartTime != startime)
        {
            winReset();
        }
        m_lastGMStartTime = startime;
        m_isGMStartTime = true;

        System.DateTime weekStart = TimerSys.Instance.GetCurrentDate();
        weekStart = new System.DateTime(weekStart.Year, weekStart.Month, weekStart.Day);
        double dayOfWeek = (int)weekStart.DayOfWeek;
        if (weekStart.DayOfWeek == 0)
        {
            dayOfWeek = 7;
        }
        weekStart = weekStart.AddDays(-dayOfWeek);
        weekStart = weekStart.AddDays(1);
        m_thisWeekStartTime = weekStart;

        m_GuildCityWarTime = m_thisWeekStartTime.AddMinutes(startime);
        m_GuildCityWarEndTime = m_thisWeekStartTime.AddMinutes(startime + m_cityWarDurTime);
        int pkPrepareTime = 180;
        int cityWarEndTime = 30;
        m_CityWarEndTime = cityWarEndTime;
        m_PkPrepareTime = pkPrepareTime;
        m_GuildPKWarTime = m_GuildCityWarEndTime.AddMinutes(5);
        ResetStatusChangeTimeEvent();
        SendGuildWarLeftTime();
    }

    /// <summary>
    /// Derives the status from the clock. Example: a siege at 21:00 and now 20:50 give 600 seconds
    /// left, which is within the 900 second prepare time, so PrepareCityWar. Before the weekly
    /// reset the previous cycle counts as AllEnd.
    /// </summary>
    public void UpdateGuildWar(bool sendRef = false)
    {
        System.DateTime curTime = TimerSys.Instance.GetCurrentDate();
        GuildWarStatus oldStatus = m_GuildWarStatus;
        m_GuildWarStatus = GuildWarStatus.GuildWar_None;
        if (curTime < m_GuildCityWarTime)
        {
            if (curTime < m_GuildWarResetTime)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_AllEnd;
            }
            else if (curTime >= m_GuildWarResetTime || m_GuildWarStatus == GuildWarStatus.GuildWar_None)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_WaitCityWar;
            }
            if ((m_GuildCityWarTime - curTime).TotalSeconds <= m_CityPrepareTime)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_PrepareCityWar;
            }
        }
        else if (curTime <= m_GuildCityWarEndTime)
        {
            m_GuildWarStatus = GuildWarStatus.GuildWar_CityWar;
        }
        else if (curTime < m_GuildPKWarTime)
        {
            if ((curTime - m_GuildCityWarEndTime).TotalSeconds < m_CityWarEndTime)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_CityWarEnd;
            }
            else if ((m_GuildPKWarTime - curTime).TotalSeconds <= m_CityPrepareTime)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_PreparePkWar;
            }
            else
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_WaitPKWar;
            }
        }
        else
        {
            if (m_GuildWarStatus == GuildWarStatus.GuildWar_None || m_GuildWarStatus == GuildWarStatus.GuildWar_PreparePkWar)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_PKWar1;
            }
            System.DateTime pkWar2Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar2);
            System.DateTime pkWar3Time = GetPKWarStarTime(GuildWarStatus.GuildWar_PKWar3);
            System.DateTime allEndTime = GetPKWarStarTime(GuildWarStatus.GuildWar_AllEnd);
            if (curTime < pkWar2Time)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_PKWar1;
            }
            else if (curTime < pkWar3Time)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_PKWar2;
            }
            else if (curTime < allEndTime)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_PKWar3;
            }
            else
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_AllEnd;
            }
        }
        // Once a final duel result has been cached, every status from CityWarEnd onward shows as
        // AllEnd.
        if (_m_gwDuelResult != null && m_GuildWarStatus >= GuildWarStatus.GuildWar_CityWarEnd)
        {
            m_GuildWarStatus = GuildWarStatus.GuildWar_AllEnd;
        }
        // The status never moves back in time, except from AllEnd, which lets a new week start
        // over at WaitCityWar.
        if (m_GuildWarStatus < oldStatus && oldStatus != GuildWarStatus.GuildWar_AllEnd)
        {
            m_GuildWarStatus = oldStatus;
        }
        if (oldStatus != m_GuildWarStatus)
        {
            if (sendRef)
            {
                m_eventSys.AddEventNow(EEventType.GuildWarStatus_Change, oldStatus, m_GuildWarStatus);
            }
        }
    }

    public GuildWarStatus GetGuildWarStatus()
    {
        return m_GuildWarStatus;
    }

    /// <summary>
    /// The change event fires only when the new status differs from the old one.
    /// </summary>
    public void SetGuildWarStatus(GuildWarStatus status)
    {
        GuildWarStatus oldStatus = m_GuildWarStatus;
        m_GuildWarStatus = status;
        if (oldStatus != m_GuildWarStatus)
        {
            m_eventSys.AddEventNow(EEventType.GuildWarStatus_Change, oldStatus, m_GuildWarStatus);
        }
    }

    /// <summary>
    /// Steps to the next status and wraps from AllEnd to WaitCityWar. The change event fires on
    /// every call.
    /// </summary>
    public void AddGuildWarStatus()
    {
        GuildWarStatus oldStatus = m_GuildWarStatus;
        m_GuildWarStatus = (GuildWarStatus)((int)m_GuildWarStatus + 1);
        if (m_GuildWarStatus > GuildWarStatus.GuildWar_AllEnd)
        {
            m_GuildWarStatus = GuildWarStatus.GuildWar_WaitCityWar;
        }
        m_eventSys.AddEventNow(EEventType.GuildWarStatus_Change, oldStatus, m_GuildWarStatus);
    }

    public System.DateTime GetThisWeekCityWarDate()
    {
        return m_GuildCityWarTime;
    }

    public System.DateTime GetThisWeekCityWarEndDate()
    {
        return m_GuildCityWarEndTime;
    }

    public System.DateTime GetThisWeekPKWarDate()
    {
        return m_GuildPKWarTime;
    }

    public void ViewGuid(int guildId, int guildWarRank)
    {
        GuildSys.Instance.ViewGuildWar(guildId, guildWarRank);
    }

    /// <summary>
    /// Stores the selected role for chat and hands the watch data to the watch window through the
    /// temp data pool before opening it.
    /// </summary>
    public void ViewPlayer(Transform trans, Transform camTrans, int rid, string roleName, int roleLevel)
    {
        CRoleInfo roleInfo = new CRoleInfo();
        roleInfo.m_roleId = rid;
        roleInfo.m_roleName = roleName;
        roleInfo.m_roleLevel = roleLevel;
        roleInfo.m_watchType = 1;
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
        CWatchPeopleData watchData = new CWatchPeopleData(trans, roleInfo, camTrans);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, watchData);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0, "");
    }

    public bool CheckInPKWar()
    {
        return m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar1 || m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar2 || m_GuildWarStatus == GuildWarStatus.GuildWar_PKWar3;
    }

    public SCGWarSiegeRank m_cityWarPersonRank
    {
        get
        {
            return _m_cityWarPersonRank;
        }
    }

    public SCGWarSiegeGRank m_cityWarGuildRank
    {
        get
        {
            return _m_cityWarGuildRank;
        }
    }

    /// <summary>
    /// The callback receives -1 outside the guild war view or on error, 0 after a fetch, and 1 when
    /// cached data was used. A null or empty rank list is fetched again.
    /// </summary>
    public void CityWarPersonRankReq(System.Action<int> cb = null)
    {
        if (m_isInGuildWarState == false)
        {
            if (cb != null)
            {
                cb(-1);
            }
            return;
        }
        if (_m_cityWarPersonRank == null || (_m_cityWarPersonRank != null && _m_cityWarPersonRank.items.Count == 0))
        {
            m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_RANK, null, (msg) =>
            {
                _m_cityWarPersonRank = msg.body.gwarSiegeRankRsp;
                if (cb != null)
                {
                    cb(0);
                }
            }
            , false, (msg) =>
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            , false, false, null, false, true, null);
            return;
        }
        if (cb != null)
        {
            cb(1);
        }
    }

    /// <summary>
    /// With the default reqCount of 0 there are no retries. Once data exists, the rank window opens
    /// one second later and only in the game state.
    /// </summary>
    public void JustShowCityWarPersonRankReq(int reqCount = 0)
    {
        CityWarPersonRankReq((code) =>
        {
            if (code != -1)
            {
                if (_m_cityWarPersonRank == null || (_m_cityWarPersonRank != null && _m_cityWarPersonRank.items.Count == 0))
                {
                    if (reqCount > 0 && reqCount <= m_reTryNetReqLimit)
                    {
                        TimerSys.Instance.AddTimerEventByLeftTime(() =>
                        {
                            JustShowCityWarPersonRankReq(reqCount + 1);
                        }
                        , m_reqTimeDuring);
                    }
                }
                else
                {
                    Invoke("DelayShowRank", 1f);
                }
            }
        });
    }

    private void DelayShowRank()
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_rank_ui_window, true, 1, "");
        }
    }

    /// <summary>
    /// forceReq skips the cache check, so the rank is requested even when non-empty data is cached.
    /// </summary>
    public void CityWarGuildRankReq(System.Action<int> cb = null, bool forceReq = false)
    {
        if (m_isInGuildWarState == false)
        {
            if (cb != null)
            {
                cb(-1);
            }
            return;
        }
        if (forceReq || _m_cityWarGuildRank == null || (_m_cityWarGuildRank != null && _m_cityWarGuildRank.items.Count == 0))
        {
            m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_GRANK, null, (msg) =>
            {
                _m_cityWarGuildRank = msg.body.gwarSiegeGRankRsp;
                if (cb != null)
                {
                    cb(0);
                }
            }
            , false, (msg) =>
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            , false, false, null, false, true, null);
            return;
        }
        if (cb != null)
        {
            cb(1);
        }
    }

    /// <summary>
    /// Always forces a request and retries every m_reqTimeDuring seconds until the own guild
    /// appears in the rank. Starting at 1 with a limit of 15 allows 16 requests in all before -1 is
    /// returned.
    /// </summary>
    public void TryCityWarGuildRankReq(System.Action<int> cb, int reqCount = 1)
    {
        CityWarGuildRankReq((code) =>
        {
            if (code == -1)
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (_m_cityWarGuildRank == null || Instance.GetCityRankByGid(GuildSys.Instance.GetSelfGuildID()) < 0)
            {
                if (reqCount > 0 && reqCount <= m_reTryNetReqLimit)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        TryCityWarGuildRankReq(cb, reqCount + 1);
                    }
                    , m_reqTimeDuring);
                    return;
                }
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (cb != null)
            {
                cb(0);
            }
        }
        , true);
    }

    public SCGWarDuelFinalist m_cittyWarFinalList
    {
        get
        {
            return _m_cityWarFinalList;
        }
    }

    /// <summary>
    /// A finalist entry with the own guild ID sets the participation value to 1. This never lowers
    /// a higher turn already stored.
    /// </summary>
    public void CityWarGetFinalListReq(System.Action<int> cb = null)
    {
        if (m_isInGuildWarState == false)
        {
            if (cb != null)
            {
                cb(-1);
            }
            return;
        }
        if (_m_cityWarFinalList == null)
        {
            m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_GUILDS, null, (msg) =>
            {
                _m_cityWarFinalList = msg.body.gwarDuelFinalistRsp;
                for (int i = 0; i < _m_cityWarFinalList.finalist.Count; i++)
                {
                    if (GuildSys.Instance.m_data.m_guildID == _m_cityWarFinalList.finalist[i].gid)
                    {
                        _m_isSelfInPkWar = 1;
                    }
                }
                if (cb != null)
                {
                    cb(0);
                }
            }
            , false, (msg) =>
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            , true, false, null, false, false, null);
            return;
        }
        if (cb != null)
        {
            cb(1);
        }
    }

    public SCGWarDuelPairs m_PkWarPairsArr
    {
        get
        {
            return _m_PkWarPairsArr;
        }
    }

    public void CityWarGetPkPairsListReq(System.Action<int> cb = null)
    {
        if (m_isInGuildWarState == false)
        {
            if (cb != null)
            {
                cb(-1);
            }
            return;
        }
        if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count == 0))
        {
            m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_PARIS, null, (msg) =>
            {
                _m_PkWarPairsArr = msg.body.gwarDuelPairsRep;
                if (cb != null)
                {
                    cb(0);
                }
            }
            , false, (msg) =>
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            , true, false, null, false, false, null);
            return;
        }
        if (cb != null)
        {
            cb(1);
        }
    }

    /// <summary>
    /// Retries until the pairing list has at least turn entries, using the same limit and interval
    /// as the other retry helpers.
    /// </summary>
    public void TryGetPairListReq(System.Action<int> cb, int turn, int reqCount = 1)
    {
        CityWarGetPkPairsListReq((code) =>
        {
            if (code == -1)
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < turn))
            {
                if (reqCount <= m_reTryNetReqLimit && reqCount > 0)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        TryGetPairListReq(cb, turn, reqCount + 1);
                    }
                    , m_reqTimeDuring);
                    return;
                }
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (cb != null)
            {
                cb(0);
            }
        });
    }

    /// <summary>
    /// Returns 1 when the own guild takes part in the PK turn of the current status. The stored
    /// value is the highest 1-based turn found in the pairings, so with status PKWar2 a stored 1
    /// gives 0. Before CityWarEnd the result is 0, and at AllEnd any participation gives 1.
    /// </summary>
    public int m_isSelfInPkWar
    {
        get
        {
            int ret = 0;
            if (_m_isSelfInPkWar > 0 && m_GuildWarStatus >= GuildWarStatus.GuildWar_CityWarEnd)
            {
                if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar1)
                {
                    if (_m_isSelfInPkWar >= 1)
                    {
                        ret = 1;
                    }
                }
                else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar2)
                {
                    if (_m_isSelfInPkWar >= 2)
                    {
                        ret = 1;
                    }
                }
                else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_PKWar3)
                {
                    if (_m_isSelfInPkWar >= 3)
                    {
                        ret = 1;
                    }
                }
                else if (m_GuildWarStatus <= GuildWarStatus.GuildWar_AllEnd)
                {
                    ret = 1;
                }
            }
            return ret;
        }
    }

    public bool GetIfInPKWar1()
    {
        return _m_isSelfInPkWar >= 1;
    }

    /// <summary>
    /// These three getters return turns 1 to 3 of the duel status, or null when that turn has not
    /// arrived.
    /// </summary>
    public GWarDuelTurnStatus m_gwDuelStatus1
    {
        get
        {
            if (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count > 0)
            {
                return _m_gwDuelStatusList.turns[0];
            }
            return null;
        }
    }

    public GWarDuelTurnStatus m_gwDuelStatus2
    {
        get
        {
            if (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count > 1)
            {
                return _m_gwDuelStatusList.turns[1];
            }
            return null;
        }
    }

    public GWarDuelTurnStatus m_gwDuelStatus3
    {
        get
        {
            if (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count > 2)
            {
                return _m_gwDuelStatusList.turns[2];
            }
            return null;
        }
    }

    public void PKWarResultReq(System.Action<int> cb = null)
    {
        if (m_isInGuildWarState == false)
        {
            if (cb != null)
            {
                cb(-1);
            }
            return;
        }
        if (_m_gwDuelStatusList == null)
        {
            m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_STATUS, null, (msg) =>
            {
                _m_gwDuelStatusList = msg.body.gwarDuelStatusRsp;
                if (cb != null)
                {
                    cb(0);
                }
            }
            , false, (msg) =>
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            , true, false, null, false, false, null);
            return;
        }
        if (cb != null)
        {
            cb(1);
        }
    }

    public SCGWarDuelResult m_gwDuelResult
    {
        get
        {
            return _m_gwDuelResult;
        }
    }

    public void PKWarAllResultReq(System.Action<int> cb = null)
    {
        if (m_isInGuildWarState == false)
        {
            if (cb != null)
            {
                cb(-1);
            }
            return;
        }
        if (_m_gwDuelResult == null)
        {
            m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_RESULT, null, (msg) =>
            {
                _m_gwDuelResult = msg.body.gwarDuelResultRep;
                if (cb != null)
                {
                    cb(0);
                }
            }
            , false, (msg) =>
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            , true, false, null, false, false, null);
            return;
        }
        if (cb != null)
        {
            cb(1);
        }
    }

    /// <summary>
    /// Retries until a duel result exists, with the same limit and interval as the other retry
    /// helpers.
    /// </summary>
    public void TryGetllResultReq(System.Action<int> cb, int reqCount = 1)
    {
        PKWarAllResultReq((code) =>
        {
            if (code == -1)
            {
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (_m_gwDuelResult == null)
            {
                if (reqCount <= m_reTryNetReqLimit && reqCount > 0)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        TryGetllResultReq(cb, reqCount + 1);
                    }
                    , m_reqTimeDuring);
                    return;
                }
                if (cb != null)
                {
                    cb(-1);
                }
            }
            else if (cb != null)
            {
                cb(0);
            }
        });
    }

    /// <summary>
    /// One request fills all six caches, and any field missing from the reply stores null. Retries
    /// happen only when reqCount is between 1 and the limit; OpenGuildWarMainWindow passes 0 and
    /// ReUINetDataReq passes 1.
    /// </summary>
    public void UINetDataReq(System.Action<int> cb, GuildWarStatus warStatus = GuildWarStatus.GuildWar_None, int reqCount = 0)
    {
        if (needReqNet == false)
        {
            if (cb != null)
            {
                cb(0);
            }
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.gwarDuelUIReq = new CSGWarDuelUI();
        body.gwarDuelUIReq.is_last_week = 0;
        m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_CLIENT_UI, body, (msg) =>
        {
            _m_cityWarPersonRank = msg.body.gwarSiegeRankRsp;
            _m_cityWarGuildRank = msg.body.gwarSiegeGRankRsp;
            _m_cityWarFinalList = msg.body.gwarDuelFinalistRsp;
            _m_gwDuelStatusList = msg.body.gwarDuelStatusRsp;
            _m_gwDuelResult = msg.body.gwarDuelResultRep;
            _m_PkWarPairsArr = msg.body.gwarDuelPairsRep;
            int selfGid = GuildSys.Instance.GetSelfGuildID();
            if (_m_cityWarFinalList != null)
            {
                for (int i = 0; i < _m_cityWarFinalList.finalist.Count; i++)
                {
                    if (selfGid == _m_cityWarFinalList.finalist[i].gid)
                    {
                        _m_isSelfInPkWar = 1;
                    }
                }
            }
            UpdateInPkWarStatus();
            // A final result means the war is over. The status becomes AllEnd and needReqNet stays
            // set, so later calls request again.
            if (_m_gwDuelResult != null)
            {
                m_GuildWarStatus = GuildWarStatus.GuildWar_AllEnd;
                if (cb != null)
                {
                    cb(0);
                }
                return;
            }
            //数据还未准备好时需要重新请求
            bool needRetry = false;
            // Each status requires the data the UI needs for it. For example, PKWar2 with own
            // participation requires at least 2 pairing turns and 1 status turn, and any gap
            // triggers a retry.
            if (warStatus == GuildWarStatus.GuildWar_CityWarEnd)
            {
                if (_m_cityWarFinalList == null || _m_cityWarGuildRank == null || (_m_cityWarGuildRank != null && _m_cityWarGuildRank.items.Count == 0))
                {
                    needRetry = true;
                }
            }
            if (warStatus == GuildWarStatus.GuildWar_PKWar1 && _m_isSelfInPkWar == 1)
            {
                if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 1))
                {
                    needRetry = true;
                }
            }
            if (warStatus == GuildWarStatus.GuildWar_PKWar2 && _m_isSelfInPkWar >= 1)
            {
                if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 2))
                {
                    needRetry = true;
                }
                if (_m_gwDuelStatusList == null || (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count < 1))
                {
                    needRetry = true;
                }
            }
            if (warStatus == GuildWarStatus.GuildWar_PKWar3 && _m_isSelfInPkWar >= 2)
            {
                if (_m_PkWarPairsArr == null || (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns.Count < 3))
                {
                    needRetry = true;
                }
                if (_m_gwDuelStatusList == null || (_m_gwDuelStatusList != null && _m_gwDuelStatusList.turns.Count < 2))
                {
                    needRetry = true;
                }
            }
            if (warStatus == GuildWarStatus.GuildWar_AllEnd && _m_gwDuelResult == null)
            {
                needRetry = true;
            }
            if (needRetry)
            {
                if (reqCount <= m_reTryNetReqLimit && reqCount > 0)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        UINetDataReq(cb, warStatus, reqCount + 1);
                    }
                    , m_reqTimeDuring);
                    return;
                }
                // Once the retries run out, needReqNet stays set and the callback still gets 0, so
                // the window opens with whatever partial data arrived.
                needReqNet = true;
                if (cb != null)
                {
                    cb(0);
                }
            }
            else
            {
                if (cb != null)
                {
                    cb(0);
                }
                needReqNet = false;
            }
        }
        , false, (msg) =>
        {
            if (cb != null)
            {
                cb(-1);
            }
        }
        , false, false, null, true, true, null);
    }

    /// <summary>
    /// Pairing turns are numbered from 1, so finding the own guild in turn 3 stores 3.
    /// </summary>
    private void UpdateInPkWarStatus()
    {
        if (_m_PkWarPairsArr == null)
        {
            return;
        }
        for (int i = 0; i < _m_PkWarPairsArr.turns.Count; i++)
        {
            GWarDuelTurnPair pkWarPair = Instance.m_PkWarPairsArr.turns[i];
            SetInPKWarStatus(pkWarPair, i + 1);
        }
        m_eventSys.AddEventNow(EEventType.GuildWarStatus_RefreshMainUI, null, null);
    }

    /// <summary>
    /// Searches at most the first two groups of a turn and only raises the stored value.
    /// </summary>
    private void SetInPKWarStatus(GWarDuelTurnPair pkWarPair, int inStuatus)
    {
        int selfGid = GuildSys.Instance.GetSelfGuildID();
        for (int i = 0; i < 2; i++)
        {
            if (i >= pkWarPair.groups.Count)
            {
                break;
            }
            for (int j = 0; j < pkWarPair.groups[i].pairs.Count; j++)
            {
                if (selfGid == pkWarPair.groups[i].pairs[j].black || selfGid == pkWarPair.groups[i].pairs[j].red)
                {
                    if (_m_isSelfInPkWar < inStuatus)
                    {
                        _m_isSelfInPkWar = inStuatus;
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Forces a request and allows retries by starting the count at 1.
    /// </summary>
    public void ReUINetDataReq(System.Action<int> cb, GuildWarStatus newStatus = GuildWarStatus.GuildWar_None)
    {
        needReqNet = true;
        UINetDataReq(cb, newStatus, 1);
    }

    public SCGWarSiegeRank m_cityWarPersonRank_last
    {
        get
        {
            return _m_cityWarPersonRank_last;
        }
    }

    public SCGWarSiegeGRank m_cityWarGuildRank_last
    {
        get
        {
            return _m_cityWarGuildRank_last;
        }
    }

    public SCGWarDuelFinalist m_cittyWarFinalList_last
    {
        get
        {
            return _m_cityWarFinalList_last;
        }
    }

    public SCGWarDuelPairs m_PkWarPairsArr_last
    {
        get
        {
            return _m_PkWarPairsArr_last;
        }
    }

    /// <summary>
    /// Same turn-matching rule as m_isSelfInPkWar, applied to the other data set and to the status
    /// passed in.
    /// </summary>
    public int GetLastIsSelfInPkWar(GuildWarStatus winstatus)
    {
        int ret = 0;
        if (_m_isSelfInPkWar_last > 0 && winstatus >= GuildWarStatus.GuildWar_CityWarEnd)
        {
            if (winstatus <= GuildWarStatus.GuildWar_PKWar1)
            {
                if (_m_isSelfInPkWar_last >= 1)
                {
                    ret = 1;
                }
            }
            else if (winstatus <= GuildWarStatus.GuildWar_PKWar2)
            {
                if (_m_isSelfInPkWar_last >= 2)
                {
                    ret = 1;
                }
            }
            else if (winstatus <= GuildWarStatus.GuildWar_PKWar3)
            {
                if (_m_isSelfInPkWar_last >= 3)
                {
                    ret = 1;
                }
            }
            else if (winstatus <= GuildWarStatus.GuildWar_AllEnd)
            {
                ret = 1;
            }
        }
        return ret;
    }

    /// <summary>
    /// turn is 1-based and must be at least 1. bLast picks the data set fetched by
    /// UINetDataReqLastWeek.
    /// </summary>
    public GWarDuelTurnStatus GetDuelStatusByTurn(int turn, bool bLast)
    {
        SCGWarDuelStatus statusList = _m_gwDuelStatusList;
        if (bLast)
        {
            statusList = _m_gwDuelStatusList_last;
        }
        if (statusList != null && statusList.turns.Count >= turn)
        {
            return statusList.turns[turn - 1];
        }
        return null;
    }

    public SCGWarDuelResult m_gwDuelResult_last
    {
        get
        {
            return _m_gwDuelResult_last;
        }
    }

    /// <summary>
    /// Same as UpdateInPkWarStatus, for the _last pairings, but without the UI refresh event.
    /// </summary>
    private void UpdateInPkWarStatusLast()
    {
        if (_m_PkWarPairsArr_last == null)
        {
            return;
        }
        for (int i = 0; i < _m_PkWarPairsArr_last.turns.Count; i++)
        {
            GWarDuelTurnPair pkWarPair = Instance._m_PkWarPairsArr_last.turns[i];
            SetInPKWarStatusLast(pkWarPair, i + 1);
        }
    }

    private void SetInPKWarStatusLast(GWarDuelTurnPair pkWarPair, int inStuatus)
    {
        int selfGid = GuildSys.Instance.GetSelfGuildID();
        for (int i = 0; i < 2; i++)
        {
            if (i >= pkWarPair.groups.Count)
            {
                break;
            }
            for (int j = 0; j < pkWarPair.groups[i].pairs.Count; j++)
            {
                if (selfGid == pkWarPair.groups[i].pairs[j].black || selfGid == pkWarPair.groups[i].pairs[j].red)
                {
                    if (_m_isSelfInPkWar_last < inStuatus)
                    {
                        _m_isSelfInPkWar_last = inStuatus;
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Once this week's cycle is AllEnd, the request asks for the current week (0); before that it
    /// asks for last week (1). A change of type makes the next call fetch again.
    /// </summary>
    private void GetLastWeekDataReqType()
    {
        UpdateGuildWar(false);
        int oldType = m_lastWeekDataReqType;
        if (m_GuildWarStatus >= GuildWarStatus.GuildWar_AllEnd)
        {
            m_lastWeekDataReqType = 0;
        }
        else
        {
            m_lastWeekDataReqType = 1;
        }
        if (oldType != m_lastWeekDataReqType)
        {
            needReqNetLastWeek = true;
        }
    }

    /// <summary>
    /// Answers from the cache unless the request type changed or the last attempt failed.
    /// </summary>
    public void UINetDataReqLastWeek(System.Action<int> cb)
    {
        GetLastWeekDataReqType();
        if (needReqNetLastWeek == false)
        {
            if (cb != null)
            {
                cb(0);
            }
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.gwarDuelUIReq = new CSGWarDuelUI();
        body.gwarDuelUIReq.is_last_week = m_lastWeekDataReqType;
        m_netSys.SendNetMsg(CS_CMD.CS_LOGIC_CMD_GWAR_CLIENT_UI, body, (msg) =>
        {
            _m_cityWarPersonRank_last = msg.body.gwarSiegeRankRsp;
            _m_cityWarGuildRank_last = msg.body.gwarSiegeGRankRsp;
            _m_cityWarFinalList_last = msg.body.gwarDuelFinalistRsp;
            _m_gwDuelStatusList_last = msg.body.gwarDuelStatusRsp;
            _m_gwDuelResult_last = msg.body.gwarDuelResultRep;
            _m_PkWarPairsArr_last = msg.body.gwarDuelPairsRep;
            UpdateInPkWarStatusLast();
            needReqNetLastWeek = false;
            if (cb != null)
            {
                cb(0);
            }
        }
        , false, (msg) =>
        {
            needReqNetLastWeek = true;
            if (cb != null)
            {
                cb(-1);
            }
        }
        , false, false, null, true, true, null);
    }

    /// <summary>
    /// 获取本公会要参加的PK赛场数
    /// </summary>
    public int GetCountOfPkWar()
    {
        int selfGid = GuildSys.Instance.GetSelfGuildID();
        int groupIndex = -1;
        int count = 0;
        if (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns != null && m_PkWarPairsArr.turns.Count > 0)
        {
            GWarDuelTurnPair firstTurn = Instance.m_PkWarPairsArr.turns[0];
            for (int i = 0; i < 2 && groupIndex < 0; i++)
            {
                if (firstTurn.groups.Count > i)
                {
                    for (int j = 0; j < firstTurn.groups[i].pairs.Count; j++)
                    {
                        if (selfGid == firstTurn.groups[i].pairs[j].black || selfGid == firstTurn.groups[i].pairs[j].red)
                        {
                            groupIndex = i;
                            break;
                        }
                    }
                }
            }
            if (groupIndex < 0)
            {
                count = 0;
            }
            else
            {
                int guildNum = firstTurn.groups[groupIndex].pairs.Count * 2;
                while (guildNum > 1)
                {
                    count++;
                    if (guildNum % 2 == 0)
                    {
                        guildNum /= 2;
                    }
                    else
                    {
                        guildNum = (guildNum + 1) / 2;
                    }
                }
            }
        }
        // The highest count seen is kept, so the result does not fall when pairing data changes.
        // With no pairing data the stored value is returned, which is -1 until a count or the main
        // window sets it.
        if (count > m_countPKWar)
        {
            m_countPKWar = count;
        }
        return m_countPKWar;
    }

    /// <summary>
    /// Searches only when at least two turns are loaded and turn is within range. The guild on the
    /// other side of the own guild's pair is returned, or null if it is not found.
    /// </summary>
    public GuildWarPlayerItem GetEnemyByPKWarTurn(int myGid, int turn)
    {
        GuildWarPlayerItem enemy = new GuildWarPlayerItem();
        if (_m_PkWarPairsArr != null && _m_PkWarPairsArr.turns != null && m_PkWarPairsArr.turns.Count > 1 && turn <= m_PkWarPairsArr.turns.Count)
        {
            GWarDuelTurnPair turnPair = Instance.m_PkWarPairsArr.turns[turn - 1];
            bool found = false;
            for (int i = 0; i < 2 && enemy.gid == 0; i++)
            {
                if (turnPair.groups.Count > i)
                {
                    for (int j = 0; j < turnPair.groups[i].pairs.Count; j++)
                    {
                        if (myGid == turnPair.groups[i].pairs[j].black)
                        {
                            enemy.gid = turnPair.groups[i].pairs[j].red;
                            enemy.name = turnPair.groups[i].pairs[j].red_name;
                            found = true;
                            break;
                        }
                        if (myGid == turnPair.groups[i].pairs[j].red)
                        {
                            enemy.gid = turnPair.groups[i].pairs[j].black;
                            enemy.name = turnPair.groups[i].pairs[j].black_name;
                            found = true;
                            break;
                        }
                    }
                }
            }
            if (found == false)
            {
                enemy = null;
            }
        }
        else
        {
            enemy = null;
        }
        return enemy;
    }

    public void GetTheGuildWarEndRank()
    {
    }

    /// <summary>
    /// Clears the current-week caches and the GM flag, and makes the next last-week request fetch
    /// again.
    /// </summary>
    private void winReset()
    {
        _m_cityWarPersonRank = null;
        _m_cityWarGuildRank = null;
        _m_cityWarFinalList = null;
        _m_isSelfInPkWar = 0;
        _m_gwDuelStatusList = null;
        _m_gwDuelResult = null;
        m_isInGuildWarState = false;
        m_isGMStartTime = false;
        m_GuildWarStatus = GuildWarStatus.GuildWar_None;
        needReqNetLastWeek = true;
        m_lastWeekDataReqType = -1;
    }

    public void GMReset()
    {
        winReset();
    }

    /// <summary>
    /// Returns a 1-based rank, or -1 when the guild is missing. If the guild ID is listed twice,
    /// the later entry wins.
    /// </summary>
    public int GetCityRankByGid(int gid)
    {
        int rank = -1;
        if (Instance.m_cityWarGuildRank != null)
        {
            for (int i = 0; i < Instance.m_cityWarGuildRank.items.Count; i++)
            {
                if (gid == Instance.m_cityWarGuildRank.items[i].gid)
                {
                    rank = i + 1;
                }
            }
        }
        return rank;
    }

    /// <summary>
    /// Returns 0 for ranks outside 1 to the list length.
    /// </summary>
    public int GetCityRankGidByRank(int rank)
    {
        int gid = 0;
        if (Instance.m_cityWarGuildRank != null && Instance.m_cityWarGuildRank.items.Count >= rank && rank > 0)
        {
            gid = Instance.m_cityWarGuildRank.items[rank - 1].gid;
        }
        return gid;
    }

    /// <summary>
    /// 比较两个公会的城战排名，nameA靠前返回1，nameB靠前返回-1
    /// </summary>
    public int CheckCityWarRankBetterByName(string nameA, string nameB)
    {
        if (Instance.m_cityWarGuildRank != null)
        {
            for (int i = 0; i < Instance.m_cityWarGuildRank.items.Count; i++)
            {
                if (nameA == Instance.m_cityWarGuildRank.items[i].name)
                {
                    return 1;
                }
                if (nameB == Instance.m_cityWarGuildRank.items[i].name)
                {
                    return -1;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// The guild level is checked first. With reqCount 0 the data request is not retried, and only
    /// code 0 opens the window, which also resets the PK war count so it is worked out again from
    /// fresh pairings.
    /// </summary>
    public void OpenGuildWarMainWindow()
    {
        if (GuildSys.Instance.m_data.m_guildInfo.level < ConstantsData.GetValue(800718))
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild469, ConstantsData.GetValue(800718).ToString()));
            return;
        }
        Instance.UpdateGuildWar(false);
        needReqNet = true;
        UINetDataReq((code) =>
        {
            if (code == 0)
            {
                m_isInGuildWarState = true;
                m_OpenMainWindow = true;
                m_countPKWar = 0;
                HandleGuildWarMainWindow.SetShowType(false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_main_ui_window, true, 0, "");
                return;
            }
            ShowTips("请求数据错误");
        }
        , GuildWarStatus.GuildWar_None, 0);
    }

    /// <summary>
    /// The red point shows from the siege prepare phase until the siege ends, and from the PK
    /// prepare phase until everything ends, provided the guild level is high enough.
    /// </summary>
    public bool CheckNeedRedPoint()
    {
        if (GuildSys.Instance.m_data == null)
        {
            return false;
        }
        UpdateGuildWar(false);
        if (GuildSys.Instance.m_data.m_guildInfo.level < ConstantsData.GetValue(800718))
        {
            return false;
        }
        if (m_GuildWarStatus >= GuildWarStatus.GuildWar_PrepareCityWar && m_GuildWarStatus < GuildWarStatus.GuildWar_CityWarEnd)
        {
            return true;
        }
        if (m_GuildWarStatus >= GuildWarStatus.GuildWar_PreparePkWar && m_GuildWarStatus < GuildWarStatus.GuildWar_AllEnd)
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Highest PK war count worked out by GetCountOfPkWar. -1 until the first count, and set to 0
    /// when the main window opens.
    /// </summary>
    private int m_countPKWar = -1;
}
