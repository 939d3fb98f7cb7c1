/*
 * Runs a two-player team dungeon level. It caches monster spawn points and reward points from the
 * loaded map and stages an intro in which the local player, and an optional teammate model, start
 * at portal points. It then starts the fight and spawns monsters in batches. Control arrives
 * mostly as EventSys events registered in AddEvtHander. InsceneOver either proceeds alone or waits
 * for the teammate, and both paths reach CheckPlayerIsInsceneOver, which polls until the local
 * intro and network load are done. Batch progress lives in m_state, and reward boxes are keyed by
 * pass so a broken box maps back to its pass drop.
 */
using System.Collections.Generic;

public class CTeamfubenGameType : CBaseGameType
{
    /// <summary>
    /// Copies of map points with point type 1, used in rotation as monster spawn points for every
    /// batch.
    /// </summary>
    private List<tools.MapData.ReqMapItem> m_teamFuBenMonsterBornPos = new List<tools.MapData.ReqMapItem>();
    /// <summary>
    /// Copies of map points with point type 4, filled and cleared together with the spawn list.
    /// </summary>
    private List<tools.MapData.ReqMapItem> m_teamFuBenRewardPos = new List<tools.MapData.ReqMapItem>();

    /// <summary>
    /// Positions of the type-2 map points in map order, rebuilt on each InitTeamFuBenCutSencePlayer
    /// call; entry 0 is where ShowGoToSceneAnimal sends the local player from.
    /// </summary>
    private List<UnityEngine.Vector3> m_playerInScenePos = new List<UnityEngine.Vector3>();
    /// <summary>
    /// Reward box transform per pass number; only the first box registered for a pass is kept.
    /// </summary>
    private Dictionary<int, UnityEngine.Transform> m_rewardBoxDic = new Dictionary<int, UnityEngine.Transform>();
    /// <summary>
    /// Reset to 1 by SaveTeamFuBenMonsterBornPos and incremented each time DelayShowBoxOpenAnimal
    /// fires.
    /// </summary>
    private int m_rewardBoxNum = 1;

    public UnityEngine.Transform m_playerTrans;
    /// <summary>
    /// Teammate model shown during the intro; null when no teammate model exists, and cleared when
    /// the teammate fails to load or the fight starts.
    /// </summary>
    public UnityEngine.Transform m_friendTrans;
    /// <summary>
    /// Set once the teammate's load result has been handled, after which further results are
    /// ignored and the timeout check sends nothing.
    /// </summary>
    public bool m_friendInsceneOver;
    protected override void AddEvtHander()
    {
        // Each handler below casts p1 to the type its event carries: bool for FriendInSceneOver
        // and GamePause, Transform for box death, int for the layer.
        base.AddEvtHander();
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.FriendInSceneOver, (eventId, p1, p2) => FriendInsceneOver((bool)p1));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFuBenPassAnimal, (eventId, p1, p2) => HandleTeamFubenPassAnimal());
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenRewardBoxInScene, (eventId, p1, p2) => ShowRewardBoxInScene());
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenRewardBoxDie, (eventId, p1, p2) => CheckBoxDieForReward((UnityEngine.Transform)p1));
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenFriendLoadOver, (eventId, p1, p2) => FriendInScene());
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenGameBegin, (eventId, p1, p2) => GameFightNow());
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenGoNextPass, (eventId, p1, p2) =>
        {
            // Moves to batch 1 of the next pass, e.g. pass 2 batch 4 becomes pass 3 batch 1,
            // restarts the level timer and raises both flags so the first batch of the new pass is
            // spawned.
            GameRoot.GetGameSystem<CTeamFuBenSys>().SetCurrentPass(m_state.pass + 1);
            setCurrentState(1, (m_state.pass + 1));
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CBaseGameType.m_levelLimitTime, 0);
            m_ApearNext = true;
            m_FinishLoading = true;
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenSetLayer, (eventId, p1, p2) =>
        {
            // Jumps straight to batch 1 of pass p1 without updating the dungeon system's current
            // pass.
            setCurrentState(1, (int)p1);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GamePause, (eventId, p1, p2) =>
        {
            HandleGamePause(p1);
        });
    }

    /// <summary>
    /// Unpauses both the game and the level timer by raising the pause events with false
    /// immediately.
    /// </summary>
    void HandleNetReconnectSuccess()
    {
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
    }
    /// <summary>
    /// Pausing stores Level_Pause; unpausing restores GameState.m_lastLevelStateType, but falls
    /// back to Level_Normal when that stored state is itself Level_Pause, so unpausing never leaves
    /// the level paused.
    /// </summary>
    void HandleGamePause(object p1)
    {
        if ((bool)p1)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause);
        }
        else
        {
            if (GameState.m_lastLevelStateType != GameState.ELevelStateType.Level_Pause)
            {
                GameState.SetLevelStateType(GameState.m_lastLevelStateType);
            }
            else
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
            }
        }
    }

     
    protected override void InitGameTypeData()
    {
        // Resets intro flags and the teammate, re-reads spawn points from the loaded map, and
        // makes card team 1 the fighting cards when that team exists.
        base.InitGameTypeData();
        m_insceneOver = false;
        m_friendInsceneOver = false;
        m_friendTrans = null;
        SaveTeamFuBenMonsterBornPos();
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(1))
        {
            CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.m_cardTeamList[1]);
        }
    }

    private void DelayShowBoxOpenAnimal()
    {
        // Reports the most recently registered reward box as broken, which CheckBoxDieForReward
        // turns into that pass's drop.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenRewardBoxDie, m_rewardBoxTrans);
        m_rewardBoxNum++;
    }

    public override void InitGameOver()
    {
        base.InitGameOver();
        if (UnityEngine.Camera.main != null)
        {
            // Applies a fixed culling mask to the main camera, if there is one.
            UnityEngine.Camera.main.cullingMask = -2146435073;
        }
    }

    protected override void InsceneOver()
    {
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        eventSys.AddEvent(EEventType.UI_Msg_IfStopCameraMove, true);

        m_insceneOver = true;
        int main_weapon_id = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_tableData.set;
        GameRoot.GetGameSystem<CFightInfoSys>().addUsedWeaponID(main_weapon_id);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowPlayUIWindow, true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
        eventSys.AddEventNow(EEventType.HideExtraJostickTrans);
        
        // Monsters wait in standby until StartFight switches the level to Level_Normal.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy);
        if (CheckNeedInitPet())
        {
            PetSys.Instance.CreateMainActivePet(null, false);
        }
        // With no teammate the own-fight path runs as though the teammate step had finished;
        // otherwise the teammate is given a configured time before CheckFriendInsceneOver acts.
        if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() == null)
        {
            HandleGoFightSelf();
           
        }
        else
        { 
            float friend_insceneOver_waittime = ConstantsData.GetValue(250014);//队长等待队员加载完成时间
            TimerSys.Instance.AddTimerEventByLeftTime(() => CheckFriendInsceneOver(), friend_insceneOver_waittime);
        }
    }

    private void HandleGoFightSelf()
    {
        // Polls once per second while paused; the first unpaused tick calls FriendInScene, which
        // with no teammate info creates no model and moves straight to CheckPlayerIsInsceneOver.
        TimerSys.Instance.AddTimerEventByLeftTime( () =>
        {
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
            {
                HandleGoFightSelf();
            }
            else
            {
                FriendInScene();
            }
        }, 1f);
    }
    protected override List<UnityEngine.Transform> InitBroken()
    {
        // Returns no breakable transforms; reward boxes are created later by m_gameTool.InitBroken
        // in ShowRewardBoxInScene.
        return null;
    }
    private void CheckFriendInsceneOver()
    {
        // Waits while paused; once unpaused, if the teammate's load result has still not arrived,
        // asks the server to time the teammate out.
        TimerSys.Instance.AddTimerEventByLeftTime(() => {
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
            {
                CheckFriendInsceneOver();
            }
            else
            {
                if (m_friendInsceneOver == false)
                {
                    GameRoot.GetGameSystem<CTeamFuBenSys>().SendFriendTimeOutReq();
                }
            }
        }, 1f);
    }

    private void FriendInsceneOver(bool isFriendOver)
    {
        // Handles the teammate load result at most once; a failed load removes the teammate model
        // from targeting and destroys it before the shared steps below.
        if (m_friendInsceneOver == false)
        {
            if (isFriendOver == false)
            {
                if (m_friendTrans != null)
                {
                    CAutoFocusTarget.m_monsterTarget.Remove(m_friendTrans.gameObject);
                    CPlayerMonster plaMonster = m_friendTrans.GetComponent<CPlayerMonster>();
                    GameTargetManager.CreateInstance().erase(plaMonster.key);

                    plaMonster.CreatureState = Creature.CreatureGameState.CGS_Death;
                    ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero, plaMonster.gameObject);
                }
                m_friendTrans = null;
                GameRoot.GetGameSystem<CTeamFuBenSys>().m_friendIsLoad = false;
                // After the first pass all points move to the local player: a total of 500 with
                // 300 own leaves own 500 and teammate 0.
                if (CTeamFuBenSys.Instance.m_curPass > 1)
                {
                    CTeamFuBenSys.Instance.m_scoreData.m_ownScore = CTeamFuBenSys.Instance.m_scoreData.m_totalScore;
                    CTeamFuBenSys.Instance.m_scoreData.m_friendScore = 0;
                }
            }
            // With needFriend false this only rebuilds m_playerInScenePos from the portal points;
            // the returned transform is ignored and m_friendTrans keeps its value.
            InitTeamFuBenCutSencePlayer(false);
            // Still set only if the teammate loaded and FriendInScene made a model; registers its
            // nameplate data from the room member info and spawns its pet when the load push
            // carries one.
            if (m_friendTrans != null)
            {
                CPlayerMonster plaMonster = m_friendTrans.GetComponent<CPlayerMonster>();
                tortador.TWorldRoomMember roleInfo = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo();
                CFightInfoSys.CEnemyMonsterData emd = new CFightInfoSys.CEnemyMonsterData();
                emd.m_nameTrans = null;
                emd.m_creature = plaMonster;

                emd.m_name = roleInfo.name;
                emd.m_guildName = roleInfo.gname;
                emd.m_VIPLevel = roleInfo.vip;
                emd.m_titleID = roleInfo.title;
                emd.m_hideTitle = roleInfo.title_hide == 1;
                emd.m_peerage = roleInfo.peerage;
                emd.m_job = roleInfo.country_job;
                emd.m_country = roleInfo.country;
                emd.m_level = roleInfo.level;
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddPlayerMonsterHeadData, emd);
                GameRoot.GetGameSystem<CTeamFuBenSys>().m_friendIsLoad = true;
                tortador.SCTWorldLoadedPush friendInfo = CTeamFuBenSys.Instance.GetTeamMate();
                if (friendInfo.pet_info != null)
                {
                    PetSys.Instance.CreatePet(friendInfo.pet_info, roleInfo.rid, m_friendTrans);
                }
                
            }
            m_friendInsceneOver = true;
            CheckPlayerIsInsceneOver();
        }
    }

    private void FriendInScene()
    {
        // Creates the teammate model at the second portal point; with a model the intro check
        // waits for FriendInsceneOver, without one it starts now.
        m_friendTrans = InitTeamFuBenCutSencePlayer(true);
        if (m_friendTrans != null)
        {
            m_friendTrans.GetComponent<CPlayerMonster>().CreatureState = Creature.CreatureGameState.CGS_InScene;

        }
        else {
            CheckPlayerIsInsceneOver();
        }
    }
    private void ShowGoToSceneAnimal()
    {
        // Switches sync state to GoToFight, then moves both players toward portals, zooms the
        // camera and a second later allows the pass animation.
        CTeamFuBenSys.Instance.ChangSyncState(CTeamFuBenSys.SyncGameState.GoToFight);

        List<CPortal> portalList = GameRoot.GetGameSystem<CTeamFuBenSys>().GetPortal();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_HideEasyJoyRoot, false);
        // The local player is sent to portal 0 and the teammate to portal 1 only when there are at
        // least two portal points and two portals.
        if (m_playerInScenePos.Count > 1&& portalList.Count > 1)
        {
            
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFubenGoToScene, m_playerInScenePos[0], portalList[0].transform.position);
            if (m_friendTrans != null)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenGoToScene_Friend, (m_friendTrans.position) , portalList[1].transform.position);
            }
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DragCamera, 4, -8f);


        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            GameRoot.GetGameSystem<CTeamFuBenSys>().SetCanShowPassAnimal(true);
        }, 1f);
    }
    private void CheckPlayerIsInsceneOver()
    {
        // Re-checks every 0.5 s until both the local intro and the network load have finished,
        // then plays the go-to-scene step.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (m_insceneOver == false || CTeamFuBenSys.Instance.m_netLoadSuccess == false)
            {
                CheckPlayerIsInsceneOver();
            }else
            {
                ShowGoToSceneAnimal();
            }
        }, 0.5f);
    }

    private void GameFightNow() {
        // Starts the fight, then removes the teammate's intro model from targeting and destroys it
        // before resetting pathing, camera and auto attack.
        StartFight();
        if (m_friendTrans != null)
        {
            CAutoFocusTarget.m_monsterTarget.Remove(m_friendTrans.gameObject);
            CPlayerMonster plaMonster = m_friendTrans.GetComponent<CPlayerMonster>();
            GameTargetManager.CreateInstance().erase(plaMonster.key);

            plaMonster.CreatureState = Creature.CreatureGameState.CGS_Death;
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero, plaMonster.gameObject);
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.InitFindWayByRecord);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 3, (float)0);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.InterruptAutoAttack,false);
    }
    void StartFight()
    {
        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        UnityEngine.Transform playerTrans = GameTargetManager.CreateInstance().GetPlayer().transform;
        // These flags let the base update spawn the first batch through HandleAppearNext.
        m_finishload = true;
        m_ApearNext = true;
        m_FinishLoading = true;
        // The time limit comes from the current activity and is announced 0.5 s later.
        CBaseGameType.m_levelLimitTime = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().timelimit;
        TimerSys.Instance.AddTimerEventByLeftTime(() => eventSys.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CBaseGameType.m_levelLimitTime, 0), 0.5f);
        // While paused only the state to restore is set, so HandleGamePause(false) later resumes
        // into Level_Normal.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            GameState.m_lastLevelStateType = GameState.ELevelStateType.Level_Normal;
        }
        else
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        }
        eventSys.AddEventNow(EEventType.BuffStart);
        eventSys.AddEventNow(EEventType.RecoveryExtraJostickTrans);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_HideEasyJoyRoot, true);
        CPreloadSys.Instance.StartLoadingOnBg();
    }
    protected override bool CheckNeedUpdateCreateMonster()
    {
        // Monster spawning only advances in Level_Normal, so standby and pause hold it back.
        return GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal;
    }
    protected override void HandleAppearNext()
    {
        // Consumes the m_ApearNext flag; the very first batch of pass 1 waits 3 s instead of 1 s.
        m_newBatch = true;
        m_ApearNext = false;
        float waittimes = 1f;

        if (m_state.batch == 1 && m_state.pass == 1) {
            waittimes = 3f;
        }
        // The batch key assumes ten batches per pass: pass 2 batch 3 gives (2-1)*10+(3-1)=12.
        int totalBatch = (m_state.pass - 1) * 10 + (m_state.batch - 1);

        TimerSys.Instance.AddTimerEventByLeftTime(() => {
            zenrelin.ResHuanJingAward curLevelInfo = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurHuanJingAwardInfo();
            List<tools.MapData.ReqMapItem> gendata = GenerateTeamFuBenOneBatchData(totalBatch);
            DelayApearSingleTeamFuBenMonster(curLevelInfo, gendata, 0);
        }, waittimes);
        
    }
    void DelayApearSingleTeamFuBenMonster(zenrelin.ResHuanJingAward curLevelInfo, List<tools.MapData.ReqMapItem> sameBatchMonsterData, int i)
    {
        // Spawns monster i, then schedules i+1 after 0.2 s; only after the last one is
        // m_FinishLoading cleared so HandleFinishLoad may queue another batch. Leaving game state
        // or a stop request ends the chain with the flag still set.
        if (i >= sameBatchMonsterData.Count)
        {
            m_FinishLoading = false;
            return;
        }
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState || GameRoot.GetGameSystem<CTeamFuBenSys>().GetIsNeedStopGenerateMonster())
        {
            return;
        }
        MonsterData mData = new MonsterData(sameBatchMonsterData[i].m_id, curLevelInfo.level, sameBatchMonsterData[i], CTeamFuBenSys.Instance.GetCurActivityInfo().IDmainlandDifficulty);
        m_gameTool.InitMonsterCommom(mData, sameBatchMonsterData[i], false, i);
        GameRoot.GetGameSystem<CFightInfoSys>().addMonsterBornNum(1);
        TimerSys.Instance.AddTimerEventByLeftTime(() => {
            DelayApearSingleTeamFuBenMonster(curLevelInfo, sameBatchMonsterData, ++i);
        }, 0.2f);
    }
    protected override void HandleFinishLoad()
    {
        base.HandleFinishLoad();

        // The next batch is queued only when the current one has finished spawning and at most
        // four monsters remain, outside peerless time and level completion; at the last batch
        // nothing is queued here and the pass changes through the TeamFubenGoNextPass event.
        if (m_FinishLoading == false && GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 4)
        {
            if (m_peerlessTime == false && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
            {

                int curmaxpass = GameRoot.GetGameSystem<CTeamFuBenSys>().MaxPass;
                int curmaxbatch = GameRoot.GetGameSystem<CTeamFuBenSys>().MaxBatch;
                if (m_state.batch < curmaxbatch)
                {
                    setCurrentState(m_state.batch + 1, m_state.pass);
                    m_ApearNext = true;
                    m_FinishLoading = true;
                }
            }
        }
    }

    //保存怪物生成点数据
    public void SaveTeamFuBenMonsterBornPos()
    {
        // Clears and refills the point lists from LoadingState.m_reqmap and resets reward box
        // tracking; m_curUsePosIndex is not reset.
        m_teamFuBenMonsterBornPos.Clear();
        m_teamFuBenRewardPos.Clear();
        m_rewardBoxDic.Clear();
        m_rewardBoxNum = 1;
        tools.MapData.ReqMap reqMap = LoadingState.m_reqmap;
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            if (reqMapItem.m_pointType == 1)
            {
                m_teamFuBenMonsterBornPos.Add(CopyReqMapItem(reqMapItem));
            }else if (reqMapItem.m_pointType == 4)
            {
                m_teamFuBenRewardPos.Add(CopyReqMapItem(reqMapItem));
            }
        }
    }

    //按序出怪
    private int m_curUsePosIndex = 0;
    public tools.MapData.ReqMapItem CopyReqMapItem(tools.MapData.ReqMapItem sourceItem)
    {
        // The position is rebuilt as a new ReqVector3, so adjusting the copy's coordinates leaves
        // the source point unchanged.
        tools.MapData.ReqMapItem p = new tools.MapData.ReqMapItem()
        {
            m_areaRedius = sourceItem.m_areaRedius,
            m_id = sourceItem.m_id,
            m_pointType = sourceItem.m_pointType
        };
        tools.MapData.ReqVector3 v = new tools.MapData.ReqVector3();
        v.x = sourceItem.m_position.x;
        v.y = sourceItem.m_position.y;
        v.z = sourceItem.m_position.z;
        p.m_position = v;
        p.m_rotation = sourceItem.m_rotation;
        p.m_scale = sourceItem.m_scale;
        p.m_level = sourceItem.m_level;
        return p;
    }
    public int GetBornPosIndex()
    {
        // The index advances before it is returned, so the first call gives 1 and then cycles;
        // with three points the order is 1, 2, 0, 1.
        m_curUsePosIndex++;
        if (m_curUsePosIndex > m_teamFuBenMonsterBornPos.Count - 1)
        {
            m_curUsePosIndex = 0;
        }
        return m_curUsePosIndex;
    }
    //获取一批次的怪物生产信息
    public List<tools.MapData.ReqMapItem> GenerateTeamFuBenOneBatchData(int batch)
    {
        List<tools.MapData.ReqMapItem> curBatchData = new List<tools.MapData.ReqMapItem>();
        List<int> batchdata = GameRoot.GetGameSystem<CTeamFuBenSys>().GetMosnterByBatch(batch);
        for (int i = 0; i < batchdata.Count; i++)
        {
            // Each monster id in the batch takes the next spawn point in rotation.
            int curBornPosIndex = GetBornPosIndex();
            //将获得的出生点按顺序存储到一起
            tools.MapData.ReqMapItem p = CopyReqMapItem(m_teamFuBenMonsterBornPos[curBornPosIndex]);

            //计算出生点扰动、出生点的扰动计算为向量的标量乘法
            //标量采用内部时间戳计算，以保证不同玩家恒定
            UnityEngine.Random.seed = i * 1000 + TimerSys.Instance.GetCurrentDateTime();
            // The point moves along (1, 0.8, 1.2) scaled by a value in [-1, 1]; a value of 0.5
            // shifts it by (0.5, 0.4, 0.6).
            float bornScale = UnityEngine.Random.Range(-1f, 1f);
            p.m_position.x = p.m_position.x + bornScale * 1f;
            p.m_position.y = p.m_position.y + bornScale * 0.8f;
            p.m_position.z = p.m_position.z + bornScale * 1.2f;
            p.m_id = batchdata[i];
            curBatchData.Add(p);
        }
        return curBatchData;
    }

    public void HandleTeamFubenPassAnimal()
    {
        // Kills every targetable object that has a CMonster component and clears its attacks.
        List<UnityEngine.GameObject> curObList = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        for (int i = 0; i < curObList.Count; i++)
        {
            UnityEngine.GameObject curgb = curObList[i];
            CreatureData curData = curgb.GetComponent<Creature>().m_creatureData;
            CMonster curMonster = curgb.GetComponent<CMonster>();
            if (curMonster != null) {
                curMonster.CreatureState = Creature.CreatureGameState.CGS_Death;
                curMonster.m_fightLogic.ClearAttack(false);
            }
                

        }
    }


    public UnityEngine.Transform InitTeamFuBenCutSencePlayer(bool needFriend = true)
    {
        // Walks the map in order and records every type-2 point; only the second may receive the
        // teammate model, and the method returns that model's transform or null.
        m_playerInScenePos.Clear();
        tools.MapData.ReqMap reqMap = LoadingState.m_reqmap;
        int portalIndex = 0;
        UnityEngine.Transform friendTrans = null;
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            UnityEngine.GameObject curgb = null;
            if (reqMapItem.m_pointType == 2)
            {
                portalIndex += 1;
                //portal1用于放置mainplayer
                //portal2用于放置friendplayer
                if (portalIndex == 2)
                {
                    tortador.TWorldRoomMember roleInfo = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo();
                    //定义结果：剧情动画是否显示队友
                    if  (roleInfo != null && needFriend&&GameRoot.GetGameSystem<CTeamFuBenSys>().GetWeaponID() >= 0)
                    {
                        zenrelin.ResAvatar curFriendAvatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(roleInfo.avatar) as zenrelin.ResAvatar;
                        curgb = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, curFriendAvatar.prefeb) as UnityEngine.GameObject;
                        // A failed instantiation leaves friendTrans null, which callers treat as
                        // no teammate.
                        if (curgb != null)
                        {
                            CTeamFuBenSys.Instance.InitPlayerFriend(curgb.transform);
                            friendTrans = curgb.transform;
                            m_gameTool.InitCreture(curgb, reqMapItem, null);
                        }
                    }
                }
                m_playerInScenePos.Add(new UnityEngine.Vector3(reqMapItem.m_position.x, reqMapItem.m_position.y, reqMapItem.m_position.z));
                
            }

        }
        return friendTrans;
    }
    public void ShowRewardBoxInScene()
    {
        List<UnityEngine.Transform> transList = m_gameTool.InitBroken();
        if (transList.Count > 0)
        {
            // Only the first box of the current pass is registered; if the pass already has one,
            // m_rewardBoxTrans keeps its previous box.
            if (!m_rewardBoxDic.ContainsKey(CTeamFuBenSys.Instance.GetCurrentPass()))
            {
                m_rewardBoxDic.Add(CTeamFuBenSys.Instance.GetCurrentPass(), transList[0]);
                m_rewardBoxTrans = transList[0];
            }
            
            // The box-open step runs 2 s later, whether or not a new box was registered.
            TimerSys.Instance.AddTimerEventByLeftTime(() => DelayShowBoxOpenAnimal(), 2f);
        }
    }
    public void CheckBoxDieForReward(UnityEngine.Transform brokenTrans)
    {
        // Plays the drop for each pass whose registered box is the broken transform; null or
        // unregistered transforms give nothing.
        if (brokenTrans != null) {
            foreach (KeyValuePair<int, UnityEngine.Transform> rewardBox in m_rewardBoxDic)
            {
                if (rewardBox.Value == brokenTrans)
                {
                    PlayRewardEffect(rewardBox.Key, brokenTrans.position);
                }
            }
        }
        
    }
    private UnityEngine.Transform m_rewardBoxTrans = null;
    public void PlayRewardEffect(int passRewardIndex, UnityEngine.Vector3 pos)
    {
        // Hands the pass number and box position to the drop manager.
        GameRoot.GetGameSystem<DropItemsMgr>().CheckTeamFuBenDrop(passRewardIndex, pos);

    }


    public override void Leave()
    {
        base.Leave();
        m_friendTrans = null;
    }

    public override bool CheckCanPause()
    {
        // Always false; pause state in this mode is set by the GamePause handler above.
        return false;
    }
}
