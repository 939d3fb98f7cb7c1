/*
 * Runs the in-level game state by picking one game-type handler from a fixed set of preallocated
 * instances, based on the loaded map request. It then drives that handler through entry, data and
 * scene setup, per-frame updates and leaving. Entry is staged: Enter selects the handler and
 * starts EnterCheck, which waits on system initialization, the main camera object and the
 * InitGameScene coroutine. Only after those waits does it build UI, count monsters and call the
 * base entry. A LevelAgain event carrying true replays the level by leaving and re-entering once
 * the loading window is done. Static fields hold the current and previous level phase, plus boss
 * and monster totals that leaving resets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tools;
using tools.MapData;


public class GameState : BaseGameState
{
    /// <summary>
    /// Level phase held in the static m_currentLevelStateType; CheckHasGameOver treats PlayerDie,
    /// Complete, NPCDie, TimeOver and InWaitArea as ended.
    /// </summary>
    public enum ELevelStateType
    {
        /// 动画场景阶段 剧情动画播放阶段, 不允许攻击, 
        Level_InsceneAnim,
        /// Npc动作阶段， 战士CD 开始
        Level_MonsterStandBy,
        /// 野蛮生长 战士等待
        Level_Normal,
        /// Npc 死亡 战士进入 战斗慢动作播放。 
        Level_PlayerDie,
        /// Boss 死亡 玩家进入战斗胜利动画。 不允许攻击
        Level_Complete,
        /// Pvp 玩家失败
        Level_PVPLose,
        /// 人原地复活阶段
        Level_PlayerResurrect,
        ///暂停阶段     不允许攻击
        Level_Pause,
        /// Npc 死亡  Player会进入慢动作表现。
        Level_NPCDie,
        /// 怪物进入终点区域
        Level_TimeOver,

        Level_StropMoving, //停止移动；已经取消的状态
        /// 比武台等待开始
        Level_CountDown,

        Level_Wait,        //等待状态；已经取消的状态

        Level_InWaitArea,  //副本通关等待转场

        Level_None,        //不在关卡中
        Level_Uncalled,    //关卡未开始
        Level_Start,       //关卡开始
    }
    /// <summary>
    /// Reads the phase from whichever handler ChoseGameType last selected; setCurrentState and
    /// getCurrentState below forward to that same handler.
    /// </summary>
    public CBaseGameType.state m_state
    {
        get { return m_currentGame.m_state; }
    }
    public void setCurrentState(int batch,int pass)
    {
        m_currentGame.setCurrentState(batch,pass);
    }

    public CBaseGameType.state getCurrentState()
    {
        return m_currentGame.getCurrentState();
    }
    public CBaseGameType GetCurGameTypeInstance()
    {
        return m_currentGame;
    }
    /// <summary>
    /// One handler per game type is created along with this state and reused on every entry;
    /// ChoseGameType only changes which one m_currentGame points to.
    /// </summary>
    private CDefendGameType m_defendGame          = new CDefendGameType();
    private CWorldbossGameType m_worldbossGame    = new CWorldbossGameType();
    private CTeamfubenGameType m_teamFubenGame    = new CTeamfubenGameType();
    private CGuildKillBossGameType m_guildKillBossGame = new CGuildKillBossGameType();
    private CGuildDestroyGameType m_guildDestoryGame = new CGuildDestroyGameType();
    private CGuildAttackCityGameType m_guildAttCityGame = new CGuildAttackCityGameType();
    private CGuardGameType m_guardGame            = new CGuardGameType();
    private CCutsceneGameType m_cutsceneGame = new CCutsceneGameType();
    private CConvoyGameType m_convoyGame          = new CConvoyGameType();
    private CBloodGameType m_bloodGame            = new CBloodGameType();
    private CBeautyGirl1GameType m_beautyGirl1Game = new CBeautyGirl1GameType();
    private CBeautyGirl2GameType m_beautyGirl2Game = new CBeautyGirl2GameType();
    private CActivityGoldGameType m_activityGoldGame = new CActivityGoldGameType();
    private CActivityExpGameType m_activityExpGame= new CActivityExpGameType();
    private CGuildWarAttackCityType m_guildwarAttackCity = new CGuildWarAttackCityType();
    private CGuildWarBattleGameType m_guildwarBattle = new CGuildWarBattleGameType();
    /// <summary>
    /// Shared by six game types: RTPVP, Expedition, PVP, Snatch, YunBiao and Tower all select this
    /// instance.
    /// </summary>
    private CRTPVPGameType m_rtpvpGame = new CRTPVPGameType();
    private bool m_newBatch = false; //是否创建怪物
    /// <summary>
    /// Starts as a plain CBaseGameType, and keeps that value or the previously chosen handler when
    /// the requested type matches no case in ChoseGameType.
    /// </summary>
    public CBaseGameType m_currentGame = new CBaseGameType();
    private static GameType _m_currentGameType;
    /// <summary>
    /// Reads go through GetGameType, so while the root's current state is PVPState this reports
    /// TYPE_PVP whatever value was stored.
    /// </summary>
    public static GameType m_currentGameType
    {
        get
        {
            return GetGameType();
        }
        set
        {
            _m_currentGameType = value;
        }
    }
    /// <summary>
    /// CalulateMonsterNum adds to these with ++, so GameAgainLeave zeroes them; otherwise a
    /// replayed level would add its counts on top of the previous totals.
    /// </summary>
    public static int m_curBossTotalNum = 0;
    public static int m_curMonsterTotalNum = 0;
    private bool m_initGameSceneDone = false;
    public static GameState instance;
    private int m_teamAddPower = 0;
    public static ELevelStateType m_lastLevelStateType;
    private static ELevelStateType m_currentLevelStateType = ELevelStateType.Level_InsceneAnim;
    public override void Init()
    {
        // Publishes this instance through the static field before registering the LevelAgain
        // handler, so static callers can reach it.
        instance = this;
        EventSys.Instance.AddHander(EEventType.LevelAgain, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {
            HandleLevelAgain(p1);
        });
    }

    private void HandleLevelAgain(object p1)
    {
        // p1 must be a boxed bool: false does nothing, while null or another type makes the
        // unboxing cast throw.
        if ((bool)p1)
        {
            BaseGameState.m_progressValue = 0.0f;
            GameRoot.Instance.OpenLoadingWindow();

            // Replay runs in a coroutine so it can wait for HandleLoadingWindow.m_inLoadingDone
            // before tearing down and re-entering.
            StartCoroutine(LevelAgainCoroutine());
        }
    }

    IEnumerator LevelAgainCoroutine()
    {
        while (!HandleLoadingWindow.m_inLoadingDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // Camera is reset to the origin, with no rotation and a 60 degree field of view, before
        // the level is entered again.
        Camera.main.transform.localPosition = Vector3.zero;
        Camera.main.transform.localEulerAngles = Vector3.zero;
        Camera.main.fieldOfView = 60f;

        // Leave must come first: it zeroes the monster totals, restores the UI frame rate and
        // calls the current handler's Leave before Enter selects and enters a handler again.
        LevelAgainLeave();
        Enter();
    }

    public override void Enter()
    {
        TortaDorTools.LogCampTime("Load Game Lv");
        EventSys.Instance.AddEventNow(EEventType.GameStateEnter);
        // Must run before m_currentGame.Enter so that the handler matching the loaded map is the
        // one entered.
        ChoseGameType();

        //cutscene need to movie
        if (!ClientDataSys.Instance.CutsceneNeedPlay())
        {
            // EnterCheck's first wait loop also ends as soon as a cutscene is running, so setup
            // can proceed without this call.
            GameRoot.Instance.InitGameStartOhterSys();
        }

        TortaDorTools.LogCampTime("game enter");
        m_currentGame.Enter();
        TortaDorTools.LogCampTime("game enter");

        // Started by name, so the string has to match the EnterCheck method; the rest of the setup
        // finishes there over later frames.
        StartCoroutine("EnterCheck");
    }
    /// <summary>
    /// 产生游戏核心管理类
    /// </summary>
    private void ChoseGameType()
    {
        // The setter stores the map's type, but the switch reads it back through GetGameType.
        // Example: map type TYPE_Defend while the root state is PVPState yields TYPE_PVP, so
        // m_rtpvpGame is chosen instead of m_defendGame.
        m_currentGameType = (GameType)LoadingState.m_reqmap.m_GameType;

        switch (m_currentGameType)
        {
            case GameType.TYPE_WorldBoss:
                m_currentGame = m_worldbossGame;
                break;
            case GameType.TYPE_TeamFuBen:
                m_currentGame = m_teamFubenGame;
                break;
            case GameType.TYPE_GuildKillBoss:
                m_currentGame = m_guildKillBossGame;
                break;
            case GameType.TYPE_GuildDestroy:
                m_currentGame = m_guildDestoryGame;
                break;
            case GameType.TYPE_GuildAttackCity:
                m_currentGame = m_guildAttCityGame;
                break;

            case GameType.TYPE_RTPVP:
                m_currentGame = m_rtpvpGame;
                break;
            case GameType.TYPE_Expedition:
                m_currentGame = m_rtpvpGame;
                break;
            case GameType.TYPE_PVP:
                m_currentGame = m_rtpvpGame;
                break;
            case GameType.TYPE_Snatch:
                m_currentGame = m_rtpvpGame;
                break;
            case GameType.TYPE_YunBiao:
                m_currentGame = m_rtpvpGame;
                break;
            case GameType.TYPE_Tower:
                m_currentGame = m_rtpvpGame;
                break;
            
            case GameType.TYPE_Guard:
                m_currentGame = m_guardGame;
                break;
            case GameType.TYPE_Defend:
                m_currentGame = m_defendGame;
                break;
            case GameType.TYPE_CutScene:
                m_currentGame = m_cutsceneGame;
                break;
            case GameType.TYPE_Convoy:
                m_currentGame = m_convoyGame;
                break;
            case GameType.TYPE_Blood:
                m_currentGame = m_bloodGame;
                break;
            case GameType.TYPE_BeautyGirl1:
                m_currentGame = m_beautyGirl1Game;
                break;
            case GameType.TYPE_BeautyGirl2:
                m_currentGame = m_beautyGirl2Game;
                break;
            case GameType.TYPE_ActivityGold:
                m_currentGame = m_activityGoldGame;
                break;
            case GameType.TYPE_ActivityExp:
                m_currentGame = m_activityExpGame;
                break;
            case GameType.TYPE_GuildWarAttackCity:
                m_currentGame = m_guildwarAttackCity;
                break;
            case GameType.TYPE_GuildWarBattle:
                m_currentGame = m_guildwarBattle;
                break;
            // No assignment here: an unlisted type keeps whatever handler was selected before.
            default:
                break;
        }
    }

    /// <summary>
    /// Enters the check.
    /// </summary>
    /// <returns></returns>
    private IEnumerator EnterCheck()
    {
        // Stops waiting when either a cutscene is running or the root reports all systems
        // initialized.
        while (!CutSceneSys.Instance.CheckIsInCutScene() && !GameRoot.Instance.m_initSysDone)
        {
            //等待其所有系统初始化完毕
            yield return new WaitForSeconds(Time.deltaTime);
        }

        m_currentGame.InitGameData();
        // Scene setup needs the object named MainCameraGB, so this polls once per frame until it
        // exists.
        while (GameObject.Find("MainCameraGB") == null)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // The flag is cleared before InitGameScene starts, and that coroutine sets it on every
        // exit path, so the loop below waits for this run and not a previous one.
        m_initGameSceneDone = false;
        StartCoroutine(InitGameScene());
        while (!m_initGameSceneDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // Loading progress reaches 0.9 once the scene is built and 1 after UI, monster counts and
        // frame rate are done.
        BaseGameState.m_progressValue = 0.9f;

        TortaDorTools.LogCampTime("Init UI");
        CPreloadSys.Instance.InitUI();
        TortaDorTools.LogCampTime("Init UI");

        yield return new WaitForEndOfFrame();
        CalulateMonsterNum();
        GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);
        // Forces forward rendering on the Camera found under the object tagged MainCamera, when
        // one exists.
        Camera mainCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponentInChildren<Camera>();
        if (mainCam != null)
        {
            mainCam.renderingPath = RenderingPath.Forward;
        }
        BaseGameState.m_progressValue = 1f;
        base.Enter();
    }

    /// <summary>
    /// 统计规则下的怪物数量
    /// </summary>
    private void CalulateMonsterNum()
    {
        ReqMap rm = LoadingState.m_reqmap;
        Dictionary<int, int> monsterLst = new Dictionary<int, int>();
        // Point types 1, 9 and 4 are counted per id, but only type 1 feeds the totals. Example:
        // items (id 7, type 1), (id 7, type 1), (id 9, type 4) give {7: 2, 9: 1} and add 2 to
        // m_curMonsterTotalNum.
        for (int i = 0;i < rm.m_mapItemList.Count; i++)
        {
            ReqMapItem req = rm.m_mapItemList[i];
            if (req.m_pointType == 1 || req.m_pointType == 9 || req.m_pointType == 4)
            {
                //计算怪物种类数量
                if (monsterLst.ContainsKey(req.m_id))
                {
                    monsterLst[req.m_id] += 1;
                }
                else
                {
                    monsterLst.Add(req.m_id, 1);
                }

                if (req.m_pointType == 1)
                {
                    MonsterData pointData = new MonsterData(req.m_id, req.m_level, req, (int)MONSTER_LEVEL.NORMAL);
                    // A boss is any type-1 point whose quality is at least
                    // Constants.BOSS_MIN_QUALITY; bosses are also counted in the monster total.
                    if (pointData.m_quality >= Constants.BOSS_MIN_QUALITY)
                    {
                        m_curBossTotalNum++;
                    }
                    m_curMonsterTotalNum++;
                }
            }
        }
        // During a cutscene the per-id counts are still built but are not passed to CFuBenSys.
        if (!CutSceneSys.Instance.CheckIsInCutScene())
            GameRoot.GetGameSystem<CFuBenSys>().setMonsterList(monsterLst);
    }

    public static GameType GetGameType()
    {
        // Only PVPState overrides the stored type; every other root state returns the value last
        // set.
        JalvoLiaStateType curstate = GameRoot.Instance.GetCurStateType();

        switch (curstate)
        {

            case JalvoLiaStateType.PVPState: //增加新的判断条件为对战模式
                return GameType.TYPE_PVP;
            default:
                break;
        }

        return _m_currentGameType;
    }

    public static bool GetDoorNormalWhenBloodType()
    {
        // Returns false for every type except Blood, without reading the map request.
        if (m_currentGameType != GameType.TYPE_Blood)
            return false;

        return LoadingState.m_reqmap.m_doorNormalWhenbloodGameType;
    }

    public override void Leave()
    {
        // Base leave runs first, then the handler leaves, and the card model cache and extra
        // combos are cleared last.
        base.Leave();
        GameAgainLeave();
        CCardModelCache.ClearAll();
        CComboMgr.RemoveOtherCombo();
    }
    private void GameAgainLeave()
    {
        m_curBossTotalNum = 0;
        m_curMonsterTotalNum = 0;
        // Switches back to the UI frame rate, replacing the game frame rate that EnterCheck
        // applied.
        GameRoot.Instance.SetFPS(GameRoot.ms_uiFPS);
        m_currentGame.Leave();
    }

    protected override void LevelAgainLeave()
    {
        base.LevelAgainLeave();
        GameAgainLeave();
    }

    /// <summary>
    /// 触发与怪物距离相关的新手引导
    /// </summary>
    private void TriggerNewPlayerGuideMonsterDistance()
    {
        // Called every GameUpdate, so it returns early unless the level is in Level_Normal and the
        // guide still needs this condition.
        if (GetLevelStateType() != ELevelStateType.Level_Normal)
            return;

        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.MonsterDistance) == false)
            return;

        //获取怪物信息
        Dictionary<int, GameTargerData> monsters = GameTargetManager.CreateInstance().m_playerData;
        if (NullUtil.IsNull(monsters))
            return;

        //获取玩家信息
        CPlayer self = CPlayer.GetSelf().m_player;
        if (NullUtil.IsNull(self))
            return;

        Transform selftrans = self.transform;
        if (NullUtil.IsNull(selftrans))
            return;

        //按照怪物品质收集怪物数据
        Dictionary<int, List<float>> monsterDictionary = new Dictionary<int, List<float>>();
        //收集每种怪物与此时玩家构成的相对距离
        foreach (var item in monsters)
        {
            var go = item.Value;
            if (go.m_creature.type != PointType.PT_Monster)
                continue;

            //距离
            float dis = Vector3.Distance(go.m_creature.transform.position, selftrans.position);

            //根据品质存储
            MonsterData md = (go.m_creature.m_creatureData as MonsterData);

            List<float> distList = null;
            if (!monsterDictionary.ContainsKey(md.m_quality))
            {
                distList = new List<float>();
                monsterDictionary.Add(md.m_quality, distList);
            }
            else
            {
                distList = monsterDictionary[md.m_quality];
            }

            distList.Add(dis);
        }

        //将此时收集的数据作为参数交由NewPlayerGuideSys处理
        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.MonsterDistance, monsterDictionary);

    }

    public override void GameUpdate()
    {

        // Until m_currentGameInit is set, nothing updates, including the base state, the guide
        // check and the handler.
        if (!m_currentGameInit) return;
        base.GameUpdate();
        TriggerNewPlayerGuideMonsterDistance();
        m_currentGame.GameUpate();
    }

    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.GameState;
    }

    /// <summary>
    /// 初始化游戏场景
    /// </summary>
    /// <returns></returns>
    private IEnumerator InitGameScene()
    {
        ReqMap map = LoadingState.m_reqmap;
        // Sets the done flag before exiting so that EnterCheck's wait loop can continue.
        if (map == null || map.m_mapItemList == null)
        {
            m_initGameSceneDone = true;
            yield break;
        }
        CPreloadSys.Instance.PreLoadGameScene();       //预加载场景中的怪物特效皮肤
        while (!CPreloadSys.Instance.m_preloadDone)
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }
        TortaDorTools.LogCampTime("Init GameScene");
        m_currentGame.InitGameScene();
        TortaDorTools.LogCampTime("Init GameScene");
        // For world boss, InitGameOver is deferred to a coroutine, so m_initGameSceneDone becomes
        // true, and EnterCheck may go on, before InitGameOver has run.
        if (m_currentGameType == GameType.TYPE_WorldBoss)//主城战斗增加场景初始化完成事件
            StartCoroutine(InitGameSceneOver());
        else
            m_currentGame.InitGameOver();
        m_initGameSceneDone = true;
    }

    /// <summary>
    /// 主城战斗增加场景初始化完成事件
    /// </summary>
    /// <returns></returns>
    IEnumerator InitGameSceneOver()
    {
        yield return new WaitForSeconds(Time.deltaTime);
        m_currentGame.InitGameOver();
    }

    /// <summary>
    /// 设置关卡当前状态
    /// </summary>
    /// <param name="levelStateType"></param>
    public static void SetLevelStateType(ELevelStateType levelStateType, bool sendEvent = true)
    {
        // The previous phase is saved even when sendEvent is false; setting the same phase twice
        // makes the last and current phases equal.
        m_lastLevelStateType = m_currentLevelStateType;
        m_currentLevelStateType = levelStateType;
        //添加游戏状态改变事件
        if (sendEvent)
        {
            EventSys.Instance.AddEvent(EEventType.SetLevelStateType, levelStateType);
        }
    }

    public static ELevelStateType GetLastLevelStateType()
    {
        return m_lastLevelStateType;
    }

    /// <summary>
    /// 获取关卡当前状态
    /// </summary>
    public static ELevelStateType GetLevelStateType()
    {
        return m_currentLevelStateType;
    }

    /// <summary>
    /// 检查是否为游戏已结束状态
    /// 不检查Pause，因为Pause只是用于剧情动画
    /// </summary>
    /// <returns> </returns>
    public static bool CheckHasGameOver()
    {
        // Level_PVPLose and Level_PlayerResurrect are not treated as over.
        return (m_currentLevelStateType == ELevelStateType.Level_PlayerDie ||
            m_currentLevelStateType == ELevelStateType.Level_Complete ||
            m_currentLevelStateType == ELevelStateType.Level_NPCDie
            || m_currentLevelStateType == ELevelStateType.Level_TimeOver
            || m_currentLevelStateType == ELevelStateType.Level_InWaitArea);
    }
}
