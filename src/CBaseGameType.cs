/*
 * Runs the life of a fight level and lets each game type fill in the rules through protected
 * virtual hooks. Enter registers event handlers. InitGameScene builds the scene, player, camera
 * and triggers from LoadingState.m_reqmap. InitGameData resets the shared static flags and the
 * per-level systems. GameUpate then moves monster spawning forward through pass and batch numbers.
 * Spawning is gated by the flags m_ApearNext, m_FinishLoading, m_finishload and m_newBatch, which
 * are set by the timers, the hooks and subclasses. Leave puts those flags and Time.timeScale back
 * to their starting values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tools;

public class CBaseGameType
{
    /// <summary>
    /// Set by initByBatchPass once a batch has been created. While it is true, GameUpate calls
    /// HandleNewBatch on every call; in this class only Leave clears it.
    /// </summary>
    protected bool m_newBatch;
    /// <summary>
    /// While false, GameUpate returns before HandleFinishLoad. The base class never sets it, so
    /// subclasses decide when finish-load logic may start.
    /// </summary>
    protected bool m_finishload;
    /// <summary>
    /// True between the peerless begin and end events and between the friend-help begin and end
    /// events. CheckCanInitFriend does not summon a friend while it is true.
    /// </summary>
    protected bool m_peerlessTime;
    protected float m_curMonsterBornTime;
    protected bool m_hasCalledCard;
    protected bool m_initGameSceneDone;
    public bool m_beautyGirlBossBorn;
    public bool m_initBeautyGirlSuccess;

    /// <summary>
    /// While true, GameUpate tries to schedule the next spawn. DeleyApearMonster clears it at once,
    /// so the delayed spawn is queued only one time.
    /// </summary>
    protected bool m_ApearNext = true;
    /// <summary>
    /// Cleared after a delayed spawn runs, or when a defend-monster chain runs out of monsters.
    /// Subclasses read false as "this batch has been spawned".
    /// </summary>
    protected bool m_FinishLoading = true;
    protected float m_refreshMonsterInterval = 30f;
    public GameStateTool m_gameTool = new GameStateTool();
    /// <summary>
    /// Pass and batch count from 1. Trigger lookups use pass - 1 as their index.
    /// </summary>
    public CBaseGameType.state m_state = new CBaseGameType.state();

    /// <summary>
    /// These statics are shared by every game type instance. InitGameData resets most of them, and
    /// InitGameTypeData resets m_isHaveNpc.
    /// </summary>
    public static int m_levelLimitTime = 0;
    public static bool m_isHaveNpc = false;
    public static List<CNpcPeople> m_NpcPeopleList = new List<CNpcPeople>();
    public static List<CMonster> m_sealTombStoneList = new List<CMonster>();
    public static bool m_isCanAttackNextTombStone = true;
    public static int renderLevel = 1;
    public static int MaxRenderLevel = 20;
    public static bool m_isHaveBossInFirstPass = false;
    public static bool m_insceneOver = false;
    public static bool m_useFriendHelp = false;

    public class state
    {
        public int pass = 1;
        public int batch = 1;
    }

    /// <summary>
    /// Handlers are registered before anything else. A fight type that is still None defaults to
    /// Fuben, so later code that branches on the fight type treats the level as Fuben.
    /// </summary>
    public virtual void Enter()
    {
        AddEvtHander();
        m_gameTool.InitReqMapItem();
        if (CFightInfoSys.Instance != null && CFightInfoSys.Instance.getFightType() == FightType.TYPE_None)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Fuben);
        }
        if (RealTimePVPSys.Instance != null)
        {
            RealTimePVPSys.Instance.CheckIsRTPVPState();
        }
    }

    /// <summary>
    /// PlayerInSceneOver runs InsceneOver before HandleInscenePlot, so a subclass override of
    /// InsceneOver finishes before plot triggers are checked.
    /// </summary>
    protected virtual void AddEvtHander()
    {
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_PeerlessBegin, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = true;
        }));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_PeerlessEnd, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = false;
        }));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerInSceneOver, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            InsceneOver();
            HandleInscenePlot();
        }));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CallCard, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            // Card calls are ignored in the PVP state. The payload is cast directly, so p1 must be
            // an int and p2 a Creature, or the cast throws.
            if (m_gameTool == null || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState)
            {
                return;
            }
            m_gameTool.HandCallCard((int)p1, (Creature)p2);
        }));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpFightAppear, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            CheckCanInitFriend((Creature)p2);
        }));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpFightBegin, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = true;
        }));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendHelpFightEnd, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = false;
        }));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.WorldBossRestData, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            ResetData();
        }));
        EventSys.Instance.AddHander(EEventType.SceneTriggerDelayInitDoor, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            m_gameTool.initDoor();
        }));
        EventSys.Instance.AddHander(EEventType.LevelLimitOver, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            LimitTimeOver();
        }));
        EventSys.Instance.AddHander(EEventType.GameStateLeave, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
        {
            // On leave the auto-add root is only hidden. InitGameData later destroys it.
            if (m_gameTool != null && m_gameTool.GetAutoAddRoot() != null)
            {
                m_gameTool.GetAutoAddRoot().SetActive(false);
            }
        }));
    }

    /// <summary>
    /// Resets shared state for a fresh level, then calls InitGameTypeData last so a subclass can
    /// overwrite the defaults. Plot, drop, buff and card setup is skipped while a cut scene is
    /// playing.
    /// </summary>
    public virtual void InitGameData()
    {
        m_gameTool.Clear();
        m_NpcPeopleList.Clear();
        m_sealTombStoneList.Clear();
        m_isCanAttackNextTombStone = true;
        m_isHaveBossInFirstPass = false;
        m_levelLimitTime = 0;
        m_insceneOver = false;
        m_beautyGirlBossBorn = false;
        m_initBeautyGirlSuccess = false;
        m_useFriendHelp = false;
        if (m_gameTool.GetAutoAddRoot() != null)
        {
            // Unity's Object.Destroy takes effect at the end of the frame, not right away.
            UnityEngine.Object.Destroy(m_gameTool.GetAutoAddRoot());
        }
        ResetData();
        if (!CutSceneSys.Instance.CheckIsInCutScene())
        {
            CPlotSys.Instance.InitPlot();
            GameRoot.GetGameSystem<DropItemsMgr>().computerMonsterNumOfCurMap();
            GameRoot.GetGameSystem<DropItemsMgr>().InitValueDrop();
            GameRoot.GetGameSystem<DropItemsMgr>().ClearData();
            CBuffSys.Instance.InitBuff();
            CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self));
        }
        InitGameTypeData();
    }

    protected virtual void InitGameTypeData()
    {
        m_isHaveNpc = false;
        // The level starts in the in-scene animation state. InsceneOver later moves it on.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InsceneAnim, true);
    }

    public void setCurrentState(int batch, int pass)
    {
        m_state.batch = batch;
        m_state.pass = pass;
    }

    public CBaseGameType.state getCurrentState()
    {
        return m_state;
    }

    /// <summary>
    /// The order of steps matters: new-batch handling, then the boss timing check, then scheduling
    /// the next spawn, then finish-load logic. The last two are skipped while a
    /// TT_BatchMonsterAppear trigger exists at index pass - 1; for example, pass 2 checks trigger
    /// index 1.
    /// </summary>
    public virtual void GameUpate()
    {
        if (!CheckNeedUpdateCreateMonster())
        {
            return;
        }
        if (m_newBatch)
        {
            HandleNewBatch();
        }
        // Boss timing is checked only after the beauty-girl setup has succeeded, and only until
        // the boss is born.
        if (!m_beautyGirlBossBorn && m_initBeautyGirlSuccess)
        {
            checkIsTimeToBossBorn();
        }
        if (m_ApearNext && SceneTriggerSys.Instance != null && !SceneTriggerSys.Instance.HasTriggerByType(SceneTrigger.TriggerType.TT_BatchMonsterAppear, m_state.pass - 1))
        {
            HandleAppearNext();
        }
        if (!m_finishload)
        {
            return;
        }
        if (SceneTriggerSys.Instance != null && !SceneTriggerSys.Instance.HasTriggerByType(SceneTrigger.TriggerType.TT_BatchMonsterAppear, m_state.pass - 1))
        {
            HandleFinishLoad();
        }
    }

    /// <summary>
    /// Returning false stops every spawn step in GameUpate for that call.
    /// </summary>
    protected virtual bool CheckNeedUpdateCreateMonster()
    {
        return true;
    }

    protected virtual void HandleNewBatch()
    {
    }

    protected virtual void checkIsTimeToBossBorn()
    {
    }

    protected virtual void PreloadPlayerSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
    }

    /// <summary>
    /// Checks the current batch-appear trigger a second time, using HasCurrentTypeSceneTrigger,
    /// before scheduling.
    /// </summary>
    protected virtual void HandleAppearNext()
    {
        if (!SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(SceneTrigger.TriggerType.TT_BatchMonsterAppear, m_state.pass - 1))
        {
            DeleyApearMonster(false);
        }
    }

    /// <summary>
    /// Clears m_ApearNext first, so calls during the wait do not queue another spawn. The first
    /// batch waits 0.1 s and later batches wait 0.3 s. When the timer fires, the batch is created
    /// and m_FinishLoading is then cleared, which lets finish-load logic act on the new batch.
    /// </summary>
    private void DeleyApearMonster(bool isOrgonTrigger = false)
    {
        m_ApearNext = false;
        float delay = 0.3f;
        if (m_state.batch == 1 && !isOrgonTrigger)
        {
            delay = 0.1f;
        }
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            HandleDelayAppearMonster();
            m_FinishLoading = false;
        }), delay);
    }

    protected virtual void HandleDelayAppearMonster()
    {
        initByBatchPass(m_state.batch, m_state.pass);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBatch, true, null);
    }

    /// <summary>
    /// A pass beyond the maximum is ignored and leaves m_newBatch unchanged. Otherwise the hook
    /// runs after monster setup, and m_newBatch is set last.
    /// </summary>
    public void initByBatchPass(int batch, int pass)
    {
        if (pass > GameTargetManager.CreateInstance().GetMaxPass())
        {
            return;
        }
        // The two LogCampTime calls with the same label bracket InitMonster.
        TortaDorTools.LogCampTime("Init Monster");
        m_gameTool.InitMonster();
        TortaDorTools.LogCampTime("Init Monster");
        HandleInitByBatchPass(batch, pass);
        m_newBatch = true;
    }

    protected virtual void HandleInitByBatchPass(int batch, int pass)
    {
    }

    /// <summary>
    /// Starts the one-at-a-time spawn chain at index 0.
    /// </summary>
    protected void HandleDelayApearDefendMonster(float bornInterval = 0.7f)
    {
        HandleApearSingleDefendMonster(0, bornInterval);
    }

    /// <summary>
    /// Spawns monster i, then uses a timer to call itself for i + 1. The first gap is bornInteval
    /// and every later gap is 0.7 s. The list is rebuilt from m_state at each step. With three
    /// monsters and the default interval, spawns happen at 0, 0.7 and 1.4 s, and at 2.1 s the chain
    /// finds no index left and clears m_FinishLoading.
    /// </summary>
    private void HandleApearSingleDefendMonster(int i, float bornInteval = 0.7f)
    {
        // The chain stops without touching m_FinishLoading once the game has left GameState.
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState)
        {
            return;
        }
        List<MapData.ReqMapItem> monsterList = GetSingleBatchMonsterList(m_state.batch, m_state.pass);
        if (i >= monsterList.Count)
        {
            m_FinishLoading = false;
            return;
        }
        int difficult = GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult();
        MonsterData monsterData = new MonsterData(monsterList[i].m_id, monsterList[i].m_level, monsterList[i], difficult);
        FightType fightType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
        // Fuben uses the level's monster level with the selected difficulty. The listed activities
        // use the activity's level and difficulty. Any other fight type uses the map item's level
        // with difficulty 1.
        if (fightType == FightType.TYPE_Fuben)
        {
            CFuBenSys.CFuBenLevel levelData = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
            monsterData = new MonsterData(monsterList[i].m_id, levelData.m_monsterLevel, monsterList[i], difficult);
        }
        else if (fightType == FightType.TYPE_Activity_Exp || fightType == FightType.TYPE_Activity_Money || fightType == FightType.TYPE_Activity_Protect_Girl || fightType == FightType.TYPE_Activity_Equip)
        {
            CMoneyActivitySys.CMoneyActivityItem activityItem = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
            monsterData = new MonsterData(monsterList[i].m_id, activityItem.m_monsterLevel, monsterList[i], activityItem.m_difficulty);
        }
        else
        {
            monsterData = new MonsterData(monsterList[i].m_id, monsterList[i].m_level, monsterList[i], 1);
        }
        m_gameTool.InitMonsterCommom(monsterData, monsterList[i], false, i, PVPTeam.self, 1f);
        GameRoot.GetGameSystem<CFightInfoSys>().addMonsterBornNum(1);
        float bornTime = bornInteval;
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            // The lambda captures i, so incrementing it here passes the next index to the
            // recursive call.
            i++;
            HandleApearSingleDefendMonster(i, 0.7f);
        }), bornTime);
    }

    /// <summary>
    /// Counts the items whose MonsterData, built at the item's level and difficulty 1, has a
    /// quality of at least BOSS_MIN_QUALITY.
    /// </summary>
    private int CheckBossNumInSameBatch(List<MapData.ReqMapItem> sameBatchMonsterData)
    {
        int bossNum = 0;
        for (int index = 0; index < sameBatchMonsterData.Count; index++)
        {
            MapData.ReqMapItem item = sameBatchMonsterData[index];
            if (new MonsterData(item.m_id, item.m_level, item, 1).m_quality >= Constants.BOSS_MIN_QUALITY)
            {
                bossNum++;
            }
        }
        return bossNum;
    }

    /// <summary>
    /// Keeps only the map items with point type 1 whose batch and pass both match, in map-list
    /// order. If nothing matches, the list is empty.
    /// </summary>
    private List<MapData.ReqMapItem> GetSingleBatchMonsterList(int batch, int pass)
    {
        List<MapData.ReqMapItem> result = new List<MapData.ReqMapItem>();
        MapData.ReqMap reqMap = LoadingState.m_reqmap;
        for (int index = 0; index < reqMap.m_mapItemList.Count; index++)
        {
            MapData.ReqMapItem item = reqMap.m_mapItemList[index];
            if (item.m_pointType == 1 && batch == item.m_batch && pass == item.m_pass)
            {
                result.Add(item);
            }
        }
        return result;
    }

    protected virtual void HandleFinishLoad()
    {
    }

    /// <summary>
    /// Unless a subclass reports a special game-over, two things happen. The in-scene sound plays
    /// after 0.3 s if there is no in-scene animation trigger. If there is no camera-animation,
    /// cut-scene or in-scene trigger, the camera is dragged and PlayerInScene is raised at once.
    /// Either way, a second camera drag runs after 1.5 s.
    /// </summary>
    public virtual void InitGameOver()
    {
        if (!CheckHasSpecailGameOver())
        {
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
            {
                if (!SceneTriggerSys.Instance.HasTriggerByType(SceneTrigger.TriggerType.TT_InsceneAnim, 0))
                {
                    SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Inscene);
                }
            }), 0.3f);
            if (!SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(SceneTrigger.TriggerType.TT_CameraAnim, false) && !SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(SceneTrigger.TriggerType.TT_CutScene, false) && !SceneTriggerSys.Instance.HasTriggerByType(SceneTrigger.TriggerType.TT_InsceneAnim, 0))
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 2, -5f);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInScene, null, null);
            }
        }
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 3, 0f);
        }), 1.5f);
    }

    protected virtual bool CheckHasSpecailGameOver()
    {
        return false;
    }

    /// <summary>
    /// The order matters: targets are cleared and the state is reset to batch 1, pass 1, then
    /// triggers are loaded before the player is created, and the rest of the scene objects follow.
    /// </summary>
    public virtual void InitGameScene()
    {
        GameTargetManager.CreateInstance().clear();
        m_gameTool.InitAutoAddRoot();
        CAutoFocusTarget.m_monsterTarget.Clear();
        CAutoFocusTarget.m_playerTarget.Clear();
        CAutoFocusTarget.m_friendTarget.Clear();
        CAutoFocusTarget.m_friendIncludeSelfTarget.Clear();
        setCurrentState(1, 1);
        m_gameTool.InitGuiyuObject();
        m_gameTool.InitTriggerData();
        m_gameTool.InitTriggerCollider();
        InitPlayerDone(m_gameTool.initPlayer());
        GameObject cameraObj = GameObject.Find("MainCameraGB");
        TortaDorTools.GetOrAddComponent<FollowCamera>(cameraObj).Init();
        Transform fogCameraTrans = TortaDorUITools.GetTrans(cameraObj.transform, "DepthFogCamera");
        if (fogCameraTrans != null)
        {
            TortaDorTools.GetOrAddComponent<DepthFogCamera>(fogCameraTrans.gameObject);
        }
        MapData.ReqMap reqMap = LoadingState.m_reqmap;
        for (int index = 0; index < reqMap.m_mapItemList.Count; index++)
        {
            // Any item with point type 7 causes the map-level camera position and angles to be
            // applied; the item's own fields are not read. The camera's z rotation is set to 0.
            if (reqMap.m_mapItemList[index].m_pointType == 7)
            {
                FollowCamera.m_CameraPosition = new Vector3(reqMap.m_CameraPosition.x, reqMap.m_CameraPosition.y, reqMap.m_CameraPosition.z);
                FollowCamera.m_CameraEulerAngles = new Vector3(reqMap.m_CameraEulerAngles.x, reqMap.m_CameraEulerAngles.y, 0f);
            }
        }
        // Base InitGameTypeData sets m_isHaveNpc to false, so this runs only when a subclass sets
        // it to true.
        if (m_isHaveNpc)
        {
            m_gameTool.initNPC();
        }
        m_gameTool.initLinePoint();
        m_gameTool.initStropTriggerBox();
        m_gameTool.initJumpTriggerBox();
        m_gameTool.InitPortal();
        // With a delayed-door trigger, doors are created later by the SceneTriggerDelayInitDoor
        // event instead of here.
        if (SceneTriggerSys.Instance != null && !SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(SceneTrigger.TriggerType.TT_DelayInitDoor, 0))
        {
            m_gameTool.initDoor();
        }
        m_gameTool.initDynamicBarrier();
        m_gameTool.InitDynamicBarrierNoFX();
        m_gameTool.InitCrow();
        InitBroken();
        PreloadPlayerSounds();
    }

    protected virtual void InitPlayerDone(CPlayer player)
    {
    }

    protected virtual List<Transform> InitBroken()
    {
        return m_gameTool.InitBroken();
    }

    /// <summary>
    /// Ends the intro. It records the main weapon's set, moves the level to MonsterStandBy, shows
    /// the play UI and starts buffs. It then queues three timers: the guide at 0.1 s, the guild
    /// boss HP bar at 0.8 s, and delayShowBatch at 1 s, which is skipped when an organ trigger
    /// exists.
    /// </summary>
    protected virtual void InsceneOver()
    {
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        eventSys.AddEvent(EEventType.UI_Msg_IfStopCameraMove, true, null);
        EquipData mainWeapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        GameRoot.GetGameSystem<CFightInfoSys>().addUsedWeaponID(mainWeapon.m_tableData.@set);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_PlayInsceneAnim, true, null);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowPlayUIWindow, true, null);
        eventSys.AddEventNow(EEventType.BuffStart, null, null);
        m_gameTool.initStropDoorFlag();
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().SetTrapNumDic(GameTargetManager.CreateInstance().getTrapNum());
        }
        if (!HasOrgonTrigger())
        {
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
            {
                delayShowBatch();
            }), 1f);
        }
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            DelayShowGuildFuBenBossBossHP();
        }), 0.8f);
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            TriggerNewPlayerGuide();
        }), 0.1f);
        // m_insceneOver is static, so other code can see that the intro has finished; InitGameData
        // clears it.
        m_insceneOver = true;
        CPreloadSys.Instance.StartLoadingOnBg();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window, true, 1, "");
        // Subclasses can return false from CheckNeedInitPet to stop the active pet from being
        // created.
        if (CheckNeedInitPet())
        {
            PetSys.Instance.CreateMainActivePet(null, false);
        }
        if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(SceneTrigger.TriggerType.TT_AutoAttackSearchDoor, true))
        {
            EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, true, null);
        }
    }

    public virtual bool CheckNeedInitPet()
    {
        return true;
    }

    private void HandleInscenePlot()
    {
        if (CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene))
        {
            EventSys.Instance.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_PlayerInscene, null);
        }
    }

    protected virtual void delayShowBatch()
    {
    }

    /// <summary>
    /// Reports whether a current TT_OrganTrigger trigger exists.
    /// </summary>
    private bool HasOrgonTrigger()
    {
        if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(SceneTrigger.TriggerType.TT_OrganTrigger, false))
        {
            return true;
        }
        return false;
    }

    private void DelayShowGuildFuBenBossBossHP()
    {
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBossHP, true, null);
        }
    }

    /// <summary>
    /// Sends the enter-level guide with a key that depends on the fight type: Fuben sends "1" and
    /// the level id, Exp sends "2", Protect_Girl sends "3" and Expedition sends "4". Any other
    /// fight type triggers nothing.
    /// </summary>
    private void TriggerNewPlayerGuide()
    {
        if (!NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.EnterLevel))
        {
            return;
        }
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, new string[] { "1", GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId().ToString() });
            return;
        }
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, new string[] { "2" });
            return;
        }
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, new string[] { "3" });
            return;
        }
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Expedition)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EnterLevel, new string[] { "4" });
        }
    }

    /// <summary>
    /// A time-out is ignored once the level is complete or the player or NPC has died, so a
    /// finished result is not replaced by a loss.
    /// </summary>
    private void LimitTimeOver()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            return;
        }
        HandleLimitTimeOver();
    }

    /// <summary>
    /// Marks the level as timed out, shows the lose window, clears value drops, and raises
    /// LevelFail with the timeout reason. The lose sound plays 1 s later.
    /// </summary>
    protected virtual void HandleLimitTimeOver()
    {
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_TimeOver, true);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI, null, null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, 0, "", null);
        GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
        EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_TimeOut, null);
        PlayLoseSounds();
    }

    protected void PlayLoseSounds()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Lose);
        }), 1f);
    }

    /// <summary>
    /// A friend is summoned only when no peerless phase is running, the level is Normal, an object
    /// tagged "Boss" exists, and help has not been used since InitGameData. Otherwise the check
    /// repeats on the next frame for as long as the game stays in GameState.
    /// </summary>
    public void CheckCanInitFriend(Creature bossCreature)
    {
        if (!m_peerlessTime && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal && GameObject.FindGameObjectWithTag("Boss") != null && !m_useFriendHelp)
        {
            m_gameTool.InitFriend(bossCreature);
            m_useFriendHelp = true;
            return;
        }
        TimerSys.Instance.AddFrameEvtByLeftFrame(new TimerSys.CallBack(() =>
        {
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
            {
                CheckCanInitFriend(bossCreature);
            }
        }), 1);
    }

    public virtual int GetQuitTextID()
    {
        return 102000;
    }

    /// <summary>
    /// Also runs on the WorldBossRestData event. It clears the called-card ids and reapplies the
    /// self attributes unless a cut scene is playing.
    /// </summary>
    protected virtual void ResetData()
    {
        m_gameTool.m_hasCallCardIDLs.Clear();
        if (!CutSceneSys.Instance.CheckIsInCutScene())
        {
            CAttributeDataMgr.AddSelfAttribute(false, true, false);
        }
    }

    /// <summary>
    /// Puts the spawn flags back to their starting values, sets the level state back to InsceneAnim
    /// and restores Time.timeScale to 1, so a slowed state does not carry into the next screen.
    /// m_finishload is not reset here.
    /// </summary>
    public virtual void Leave()
    {
        if (CBuffSys.Instance != null)
        {
            CBuffSys.Instance.ClearBuff(false);
        }
        if (CFuBenSys.Instance != null)
        {
            CFuBenSys.Instance.clearNPCPassDoorList();
        }
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InsceneAnim, true);
        m_newBatch = false;
        m_ApearNext = true;
        m_FinishLoading = true;
        m_peerlessTime = false;
        Time.timeScale = 1f;
        if (FriendSys.getInstance() != null)
        {
            FriendSys.getInstance().ResetFriendHelp();
        }
        GameRoot.RemoveHandle(this);
        CAutoFocusTarget.m_monsterTarget.Clear();
        CAutoFocusTarget.m_playerTarget.Clear();
        CAutoFocusTarget.m_friendTarget.Clear();
        CAutoFocusTarget.m_friendIncludeSelfTarget.Clear();
        if (GameTargetManager.CreateInstance() != null)
        {
            GameTargetManager.CreateInstance().clear();
        }
    }

    public virtual bool CheckCanPause()
    {
        return true;
    }
}
