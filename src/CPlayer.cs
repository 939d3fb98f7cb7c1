/*
 * Drives the locally controlled player creature. A static PlayerData is shared by the static
 * accessors and by Init, which binds that data to this component, registers the player in the
 * auto-focus target lists and subscribes Insecen to the PlayerInScene event. Each frame Update
 * runs the base update, a throttled position sync in country-border mode, and a real-time PVP
 * stuck check that rolls the player back to the last clear position during a fight. Death runs
 * through HandleDeath, DelayShowWindow and HandleDieAnimEnd, which pick a window, event or level
 * state for each mode. Stealth snapshots the original material shaders in m_startRenderDic before
 * swapping them, and restores them on timeout or interruption.
 */
using System.Collections.Generic;
using UnityEngine;

public class CPlayer : Creature
{
    float m_rotation;
    /// <summary>
    /// Set in Start to the most recently started CPlayer; because it is static, a later instance
    /// overwrites it.
    /// </summary>
    public static CPlayer Instance;

    /// <summary>
    /// Bumped on each stealth start. A stealth timer ends stealth only if this counter still equals
    /// the value it captured, so starting stealth again voids the older timer.
    /// </summary>
    int m_invisibleSeq;

    /// <summary>
    /// Keeps repeated Init(true) calls, such as those from CutSceneSetPlayerData, from subscribing
    /// the PlayerInScene handler more than once.
    /// </summary>
    bool m_inSceneHandlerAdded;

    /// <summary>
    /// Shared player data. It is static, so it outlives this component. Null means GetSelf or Init
    /// must rebuild it; SetSelf and resetInstance set it back to null.
    /// </summary>
    static PlayerData _selfInstance;

    /// <summary>
    /// Static transform read by GetSelfTransform, InitRenderer and EnableParticles; it is set in
    /// Start and again in Init(true).
    /// </summary>
    static Transform trans;

    private void Start()
    {
        Instance = this;
        base.Start();
        trans = base.transform;
        m_invisibleSeq = 0;
    }

    /// <summary>
    /// Builds the shared data through updatePlayerData on first use; callers then get the same
    /// object until it is cleared.
    /// </summary>
    public static PlayerData GetSelf()
    {
        if (_selfInstance == null)
        {
            updatePlayerData();
        }
        return _selfInstance;
    }

    public static Transform GetSelfTransform()
    {
        return trans;
    }

    /// <summary>
    /// Clears the shared data, with the same effect as resetInstance, so the next GetSelf rebuilds
    /// it from the account system.
    /// </summary>
    public static void SetSelf()
    {
        _selfInstance = null;
    }

    /// <summary>
    /// Replaces the shared data with a new object built from the account name and level. It skips
    /// InitData and does not carry m_player over. Nothing changes when the account system is
    /// absent.
    /// </summary>
    public static void InitPlayerName()
    {
        CAccMgr accsys = GameRoot.GetGameSystem<CAccMgr>();
        if (accsys != null)
        {
            _selfInstance = new PlayerData(accsys.Name, accsys.Level);
        }
    }

    /// <summary>
    /// Rebuilds the shared data from the account system and runs InitData on it. The m_player link
    /// from the previous data is kept, so the binding to this component survives the refresh.
    /// </summary>
    public static void updatePlayerData()
    {
        CAccMgr accsys = CAccMgr.Instance;
        PlayerData playerData = new PlayerData(accsys.Name, accsys.Level);
        playerData.InitData();

        if (_selfInstance != null)
        {
            playerData.m_player = _selfInstance.m_player;
        }
        _selfInstance = playerData;
    }

    /// <summary>
    /// Applies the passed data and re-runs Init only while a cut scene is active; otherwise the
    /// call has no effect.
    /// </summary>
    public void CutSceneSetPlayerData(PlayerData data, GameType gameType)
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            _selfInstance = data;
            Init(true);
        }
    }

    /// <summary>
    /// With self false nothing happens. With self true it makes sure shared data exists,
    /// initializes it and binds it both ways: data to this player, and this creature to the data.
    /// It then copies the skill tree list, RID, combat value and profession from other systems.
    /// </summary>
    public void Init(bool self)
    {
        if (self)
        {
            if (_selfInstance == null)
            {
                CAccMgr accsys = GameRoot.GetGameSystem<CAccMgr>();
                _selfInstance = new PlayerData(accsys.Name, accsys.Level);
            }

            // InitData runs on every Init, even when the data was already initialized by
            // updatePlayerData.
            _selfInstance.InitData();
            _selfInstance.m_player = this;
            m_creatureData = _selfInstance;

            m_creatureData.m_skill_tree_list = PSkillSys.Instance.m_weaponList;

            // HandleDieAnimEnd removes these two entries and HandlePlayerResurrect adds them back,
            // except on buff resurrection.
            CAutoFocusTarget.m_playerTarget.Add(this.gameObject);

            CAutoFocusTarget.m_friendIncludeSelfTarget.Add(this.gameObject);

            // The handler is added once per component and removed in OnDestroy.
            if (!m_inSceneHandlerAdded)
            {
                m_inSceneHandlerAdded = true;
                GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerInScene, delegate (EEventType eventid, System.Object p1, System.Object p2)
                {
                    Insecen();
                });
            }

            // Refreshes the static transform so GetSelfTransform points at this component even if
            // Init runs before Start.
            trans = base.transform;
            m_rid = CAccMgr.Instance.RID;
            m_fight = CombatValue.GetCurrentTotalAttackCombat();
            m_profession = CAccMgr.Instance.Profession;
        }
    }

    public static void resetInstance()
    {
        _selfInstance = null;
    }

    void OnDestroy()
    {
        // Handler removal is skipped when the event system instance no longer exists.
        if (EventSys.Instance != null)
        {
            EventSys.Instance.RemoveHander(this);
        }
        base.OnDestroy();
    }

    /// <summary>
    /// Acts only in country-border mode. It adds up frame time and checks at most once per
    /// SYNC_RATE. It sends the move state, facing direction and speed only while the guard check
    /// passes and the player is moving. Example: at 60 fps, about 18 frames pass between checks.
    /// </summary>
    void CheckNeedSyncPos()
    {
        if (RealTimePVPSys.Instance != null
            && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            m_syncTimeInterval += Time.deltaTime;
            if (m_syncTimeInterval < SYNC_RATE) return;

            // The interval restarts even when the conditions below send nothing.
            m_syncTimeInterval = 0;

            if (CountryWarSys.Instance != null && CountryWarSys.Instance.CheckShowGuardHPTitle(false)
                && m_creatureGameState == CreatureGameState.CGS_Move)
            {
                RealTimePVPSys.Instance.ReqSyncChallengeState(m_creatureGameState, RealTimePVPSys.Instance.m_move.GetDirectionByEuler(m_currentTrans.eulerAngles), m_speed,
                    m_creatureData.m_moveSpeedAdd);
            }
        }
    }

    private float m_syncTimeInterval;
    /// <summary>
    /// Seconds between sync checks in CheckNeedSyncPos.
    /// </summary>
    private const float SYNC_RATE = 0.3f;

    /// <summary>
    /// Last position found free of collisions during a real-time PVP fight. It is saved when the
    /// Fight state is entered and on each clear frame in UpdateFightState, and restored when a
    /// collision is found.
    /// </summary>
    Vector3 m_playSkillStartPos = Vector3.zero;

    float m_checkSafeZoneTime = 0;
    void Update()
    {
        // The base update runs first, so the sync and the stuck check see this frame's state and
        // position.
        base.Update();
        CheckNeedSyncPos();
        UpdateFightState();
    }

    /// <summary>
    /// Outside real-time PVP it raises the HP UI refresh event. In real-time PVP, or when that
    /// system is missing, being hurt breaks stealth instead. In both cases the HP ratio goes to the
    /// fight info system before the base handling.
    /// </summary>
    protected override void UpdateHurt()
    {
        if (RealTimePVPSys.Instance != null && !RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
        }
        else
        {
            TriggerAttackInterruptStealth();
        }

        if (CFightInfoSys.Instance != null)
        {
            CFightInfoSys.Instance.savePlayerHpRatio((float)(GetSelf().m_currentHP / GetSelf().m_maxHP) * 100f);
        }

        base.UpdateHurt();
    }

    public bool m_isHandleDieAnimEnd = false;

    CreatureGameState m_oldCreatureState;

    /// <summary>
    /// Stores whether country-border auto fight was on before death, stops the auto goal, runs the
    /// base death handling and clears the controller's lock target. In country-border mode it also
    /// breaks stealth, sends StopPlayerNavmeshWork and schedules HandleDieAnimEnd after 3 s.
    /// </summary>
    public override void HandleDeath()
    {
        TargetSelectSys.DeathBeforeAutoStatus = TargetSelectSys.EnableAutoFightInCountryBorder;
        EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal);

        base.HandleDeath();

        if (m_fightLogic != null)
        {
            ((PlayerController)m_fightLogic).ClearLockTarget();
        }

        // Reset so the guard in HandleDieAnimEnd lets the next death-end handling run once.
        m_isHandleDieAnimEnd = false;
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            // 被攻击打断隐身
            TriggerAttackInterruptStealth();

            // 玩家死亡同步暂停传送门
            EventSys.Instance.AddEventNow(EEventType.StopPlayerNavmeshWork);
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
            {
                // The timer can fire after a state change; this check keeps the death-end handling
                // from running outside GameState.
                if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
                {
                    HandleDieAnimEnd();
                }
            }), 3);
        }
    }

    // 滤镜相关变量
    Dictionary<Material, Shader> m_startRenderDic = new Dictionary<Material, Shader>();

    /// <summary>
    /// Rebuilds the material-to-shader snapshot from child renderers under the static transform. It
    /// skips particle renderers, null entries, and any renderer whose own name, parent name or
    /// material name contains "fx". A repeated material is removed and re-added, so each key holds
    /// the shader read last.
    /// </summary>
    public void InitRenderer()
    {
        m_startRenderDic.Clear();
        var renderers = trans.GetComponentsInChildren<Renderer>();
        for (int i = 0, ci = renderers.Length; i < ci; ++i)
        {
            if (renderers[i] is ParticleSystemRenderer) continue;
            if (renderers[i] == null) continue;
            if (renderers[i].material == null) continue;
            if (renderers[i].name.Contains("fx")) continue;
            if (renderers[i].transform.parent.name.Contains("fx")) continue;
            if (renderers[i].material.name.Contains("fx")) continue;

            var materials = renderers[i].materials;

            for (int j = 0; j < materials.Length; j++)
            {
                if (m_startRenderDic.ContainsKey(materials[j]))
                {
                    m_startRenderDic.Remove(materials[j]);
                }
                m_startRenderDic.Add(materials[j], materials[j].shader);
            }
        }
    }

    /// <summary>
    /// Written to the stealth shader's _Alpha property on every swapped material.
    /// </summary>
    const float StealthAlphaValue = 0.38f;

    /// <summary>
    /// True while stealth is applied. OnPlayerInStealth and EnableParticles(false) set it;
    /// TriggerAttackInterruptStealth and EnableParticles(true) clear it.
    /// </summary>
    public bool m_isStealth = false;
    /// <summary>
    /// 玩家隐身
    /// </summary>
    public void OnPlayerInStealth()
    {
        // Must run before the swap. If it ran after, the snapshot would record the stealth shader
        // as the "original". While already stealthed, the existing snapshot is kept.
        if (!m_isStealth)
        {
            InitRenderer();
        }
        // The shader is looked up by name on each call.
        Shader stealth = Shader.Find("TortaDor/Charater-Stealth-Transparent");
        foreach (var kvp in m_startRenderDic)
        {
            // 阴影
            if (kvp.Key == null) continue;
            // Shadow materials keep their shader and are only faded to half alpha.
            if (kvp.Key.name.Contains("shadow"))
            {
                kvp.Key.SetColor("_Color", new Color(1, 1, 1, 0.5f));
                continue;
            }
            kvp.Key.shader = stealth;
            kvp.Key.SetFloat("_Alpha", StealthAlphaValue);
        }
        
        // Each call takes a new sequence number. Example: stealth starts at seq 1 and again at seq
        // 2; when the first timer fires it sees 1 != 2 and does nothing.
        m_invisibleSeq++;
        int localInvisibleSeq = m_invisibleSeq;

        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(()=>{
            if(localInvisibleSeq == m_invisibleSeq){
                OnPlayerStealthTimeout();
            }
        }),ConstantsData.GetValue(EnumConstants.CountryStealthTime));

        // EnableParticles(false) stops particle emission and already sets m_isStealth to true.
        EnableParticles(false);
        m_isStealth = true;
    }

    /// <summary>
    /// 触发必要资讯时打断隐身
    /// </summary>
    public override void TriggerAttackInterruptStealth()
    {
        // Does nothing unless the player is stealthed. Otherwise it clears the flag first, then
        // restores the original shaders and particles.
        if (m_isStealth == true)
        {
            m_isStealth = false;
            OnPlayerStealthTimeout();
        }
    }

    /// <summary>
    /// 玩家隐身超时
    /// </summary>
    public void OnPlayerStealthTimeout()
    {
        // Restores each snapshot shader and full shadow alpha, then re-enables particles, which
        // also clears m_isStealth. The snapshot itself is kept; OnPlayerInStealth rebuilds it only
        // when not already stealthed.
        foreach (var kvp in m_startRenderDic)
        {
            // 阴影
            if (kvp.Key.name.Contains("shadow"))
            {
                kvp.Key.SetColor("_Color", new Color(1, 1, 1, 1));
                continue;
            }
            kvp.Key.shader = kvp.Value;
        }

        EnableParticles(true);
    }

    /// <summary>
    /// Applies stealth to newly equipped weapon objects while stealthed. Materials not yet in the
    /// snapshot are recorded with their current shader and then switched, so a later timeout
    /// restores them too. Materials already known are left unchanged.
    /// </summary>
    public void OnChangeWeaponInStealth(List<GameObject> weapons)
    {
        if (m_isStealth == false)
        {
            return;
        }
        Shader stealth = Shader.Find("TortaDor/Charater-Stealth-Transparent");
        for (int i = 0; i < weapons.Count; i++)
        {
            var renderers = weapons[i].GetComponentsInChildren<Renderer>();
            for (int u = 0; u < renderers.Length; u++)
            {
                if (renderers[u] is ParticleSystemRenderer) continue;
                if (renderers[u].name.Contains("fx")) continue;
                var materials = renderers[u].materials;

                for (int j = 0; j < materials.Length; j++)
                {
                    if (m_startRenderDic.ContainsKey(materials[j]))
                    {
                        continue;
                    }
                    m_startRenderDic.Add(materials[j], materials[j].shader);
                    materials[j].shader = stealth;
                    materials[j].SetFloat("_Alpha", StealthAlphaValue);
                }
            }
        }
    }

    /// <summary>
    /// Turns emission on or off for every child particle system and sets m_isStealth to the
    /// opposite of enable. When the static transform is null it returns without changing the flag.
    /// </summary>
    void EnableParticles(bool enable)
    {
        if (trans == null)
        {
            return;
        }
        m_isStealth = !enable;
        var particles = trans.GetComponentsInChildren<ParticleSystem>();
        foreach (var par in particles)
        {
            par.enableEmission = enable;
        }
    }

    /// <summary>
    /// Runs at most once per death because of m_isHandleDieAnimEnd, which HandleDeath resets. It
    /// sets the death state, starts the death window flow, removes the player from the auto-focus
    /// lists, then picks a level state or event for the mode. In PVP it returns before the base
    /// handling; other modes fall through to it.
    /// </summary>
    protected override void HandleDieAnimEnd()
    {
        if (m_isHandleDieAnimEnd)
        {
            return;
        }

        if (m_currentTrans == null)
        {
            return;
        }

        m_isHandleDieAnimEnd = true;

        CreatureState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;

        DelayShowWindow();

        CAutoFocusTarget.m_playerTarget.Remove(this.gameObject);
        CAutoFocusTarget.m_friendIncludeSelfTarget.Remove(this.gameObject);

        // In PVP the result depends on this creature's type: PT_Player leads to Level_PVPLose, and
        // any other type to Level_Complete.
        if(m_fightLogic.m_isPVP)
        {
            if(type == PointType.PT_Player)
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_PVPLose, true);
            }
            else
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
            }
            return;
        }
        else
        {
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
            {
                EventSys.Instance.AddEventNow(EEventType.WorldBossHeroDieAnimEnd);
            }
            else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
            {
                CAttributeDataMgr.RemoveTempScale(GetSelf());
                EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCityPlayerDieAnimalEnd);
            }
            else if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenPlayerDie);
            }
            else if(GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSingleTurnOver, CGuildWarSys.BattleSingleTurnFightResultType.Player_Die, false);
            }
            else
            {
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
            }
        }

        base.HandleDieAnimEnd();
    }

    /// <summary>
    /// 死亡时延迟弹窗 在PVP状态下还要向服务器申请确认
    /// </summary>
    void DelayShowWindow()
    {
        // A window opens at once in country border mode and in the real-time battlefield (its revive window).
        // All other cases fall through to the 2 s delayed handling below.
        {
            if (RealTimePVPSys.Instance.CheckIsCountryBorder() || RealTimePVPSys.Instance.CheckIsBattleWar())
            {
                switch (RealTimePVPSys.Instance.m_currentRTPTPType)
                {
                    case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
                        TortaDorWindowMgr.Instance.SetWindowStatus(
                            TortaDorWindowEnum.lose_ui_window,
                            RessType.RT_FightWindow,
                            true
                            );
                        break;
                    case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
                        CBattlePVPSys.Instance.ShowPVPAliveWindow();
                        break;
                    case RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder:
                        // 国境PVP死亡
                        CCountryBorderPVPSys.Instance.ShowPVPAliveWindow();
                        break;
                    case RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben:
                        // RTPVP
                        CCountryBorderPVPSys.Instance.ShowRTTeamFubenAliveWindow();
                        break;
                }
                // Returns even when the type matches no case, so the delayed handling below never
                // runs in these two modes.
                return;
            }
        }

        // After 2 s: in PVP it sends the check result (0 for PT_Player, otherwise 1) unless the
        // PVP system has flagged a timeout. In activity dungeons it shows the lose window and
        // clears value drops. In team dungeons it shows the revive window. In all other cases it
        // calls HandleTimeForVictoryNow.
        TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(() =>
        {
            if (m_fightLogic.m_isPVP) // PVP玩家死亡
            {
                if (GameRoot.GetGameSystem<PVPSys>().GetTimeOutFlag() == false)
                {
                    GameRoot.GetGameSystem<PVPSys>().SendCheckResult(this.type == PointType.PT_Player ? 0 : 1, true);
                }
            }
            else
            {
                if (GameState.GetGameType() == GameType.TYPE_ActivityGold || GameState.GetGameType() == GameType.TYPE_ActivityExp
                    || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl
                    || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Equip) // 活动副本死亡
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
                    GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
                }
                else if (GameState.GetGameType() == GameType.TYPE_TeamFuBen) // 组队副本死亡
                {
                    GameRoot.GetGameSystem<CTeamFuBenSys>().ShowReviveWindow();
                }
                else
                {
                    GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
                }
            }
        }), 2f);
    }

    public override void HandleBuffResurrect(float percent, bool isBuff)
    {
        base.HandleBuffResurrect(percent,isBuff);
        HandlePlayerResurrect(percent, isBuff);
    }

    /// <summary>
    /// Sets HP using percent as a multiplier of max HP, where 0 means full HP. Example: with max
    /// 2000, percent 0.25 gives 500 and percent 0 gives 2000. Buff resurrections do not re-add the
    /// player to the auto-focus lists.
    /// </summary>
    public void HandlePlayerResurrect(float percent = 0.0f, bool isBuff = false)
    {
        if (percent != 0)
        {
            m_creatureData.m_currentHP = (long)(m_creatureData.m_maxHP * percent);
        }
        else
        {
            m_creatureData.m_currentHP = (long)m_creatureData.m_maxHP;
        }
        CreatureState = CreatureGameState.CGS_Resurrect;
        
        if (isBuff == false)
        {
            CAutoFocusTarget.m_playerTarget.Add(this.gameObject);
            CAutoFocusTarget.m_friendIncludeSelfTarget.Add(this.gameObject);
        }
    }

    /// <summary>
    /// Called from the PlayerInScene handler registered in Init. It sets the in-scene state, plays
    /// fx_inscene for 5 s at the current transform and calls InitPlayerDefaultSkill with 1.
    /// </summary>
    void Insecen()
    {
        CreatureState = CreatureGameState.CGS_InScene;

        AddFx("fx_inscene", 5f, m_currentTrans, Vector3.zero,false);

        InitPlayerDefaultSkill(this, 1);
    }
    /// <summary>
    /// Read by CorrectHeightApply; setting it to false turns off height correction for the player.
    /// </summary>
    public bool NeedCorrectHeight = true;
    public void ShowVictory()
    {
        // Starts the coroutine by its string name on this component.
        StartCoroutine("DelayShowVictory");
    }

    /// <summary>
    /// The setter does nothing when the value is unchanged. In real-time PVP, a change from Move to
    /// Idle sends a full move sync with direction and speed, and any other change sends only the
    /// new state. It also saves the skill start position on entering Fight, and switches the
    /// object's layer when entering or leaving Move.
    /// </summary>
    public override CreatureGameState CreatureState
    {
        get { return m_creatureGameState; }
        set
        {
            
            if (m_creatureGameState != value)
            {
                // Runs before the fields change, so the check still sees the previous state
                // stored.
                CheckCountryPrepare(value);

                m_oldCreatureState = m_creatureGameState;
                m_creatureGameState = value;

                if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                {
                    if (m_oldCreatureState == CreatureGameState.CGS_Move && m_creatureGameState == CreatureGameState.CGS_Idle)
                    {
                        RealTimePVPSys.Instance.ReqSyncChallengeState(m_creatureGameState, RealTimePVPSys.Instance.m_move.GetDirectionByEuler(m_currentTrans.eulerAngles), m_speed,
                            m_creatureData.m_moveSpeedAdd);
                    }
                    else
                    {
                        RealTimePVPSys.Instance.SyncSelfState(value);
                    }

                    // 记录技能释放开始的坐标
                    if (m_creatureGameState == CreatureGameState.CGS_Fight)
                    {
                        m_playSkillStartPos = m_currentTrans.position;
                    }

                    if (m_creatureGameState == CreatureGameState.CGS_Move
                        && m_oldCreatureState != CreatureGameState.CGS_Move)
                    {
                        WindowRoot.SetLayer(m_currentTrans.gameObject, LayerMask.NameToLayer(Constants.PLAYER_MOVE_LAYER));
                    }
                    else if (m_creatureGameState != CreatureGameState.CGS_Move
                        && m_oldCreatureState == CreatureGameState.CGS_Move)
                    {
                        WindowRoot.SetLayer(m_currentTrans.gameObject, LayerMask.NameToLayer("Player"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Acts only while preparing: it clears the flag and raises the prepare-finish event with this
    /// player.
    /// </summary>
    public void EndCountryPrepareWhenChangeState()
    {
        if (m_country_isPreparing)
        {
            m_country_isPreparing = false;
            EventSys.Instance.AddEventNow(EEventType.Coutnry_Player_Prepare_Finish, this, false);
        }
    }

    /// <summary>
    /// Returns 0 when the player data, player, controller or cooldown table is missing; otherwise
    /// returns the x component of the skill's cooldown entry.
    /// </summary>
    public static float GetSkillCDLeftTime(string skill)
    {
        PlayerData pd = GetSelf();
        if (pd == null || pd.m_player == null || pd.m_player.m_fightLogic == null)
            return 0.0f;
        PlayerController pc = pd.m_player.m_fightLogic as PlayerController;
        if (pc == null || pc.m_coolDownSkillDic == null)
            return 0.0f;
        return pc.m_coolDownSkillDic[skill].x;
    }

    /// <summary>
    /// After the base handling, it also adds the trigger buff when the buff's damage and weapon
    /// types match the current damage type and main weapon set from EquipSys.
    /// </summary>
    protected override void AddTriggerTempBuff(BuffData buffObj, Creature selfCre, Creature carrierCre, Creature targetCre, Creature fromCre, BuffCauseType causeType = BuffCauseType.None)
    {
        base.AddTriggerTempBuff(buffObj, selfCre, carrierCre, targetCre, fromCre, causeType);

        if (CBuffSys.Instance.IsBuffDamgeType(buffObj.m_buff.m_damageType, EquipSys.Instance.GetCurrentDamageType(),
                    buffObj.m_buff.m_weaponType, EquipSys.Instance.GetCurMainWeaponSet()))
        {
            CBuffSys.Instance.AddCreatureTriggerBuff(buffObj, this, carrierCre, targetCre, fromCre);
        }
    }

    protected override void CorrectHeightApply(Transform trans, float deltaHeight = 0.0f, string layer = "Ground",float dis = 100.0f)
    {
        if (NeedCorrectHeight == false)
            return;
        base.CorrectHeightApply(trans, deltaHeight, layer, dis);
    }

    /// <summary>
    /// 检测战斗中玩家状态是否被卡住，如果卡住，回滚技能释放前的坐标
    /// </summary>
    protected void UpdateFightState()
    {
        // Acts only during a fight in real-time PVP. If CheckHasCollider reports a hit within 0.6
        // of the player, the player goes back to the last clear position; otherwise that position
        // is moved up to the current one.
        if (m_creatureGameState == CreatureGameState.CGS_Fight
            && RealTimePVPSys.Instance != null
            && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            // The mask covers every layer except "Ground".
            bool ishappencrash = TortaDorTools.CheckHasCollider(m_currentTrans, 0.6f, ~(1 << LayerMask.NameToLayer("Ground")), "ColliderBox");
            if (ishappencrash)
            {
                m_currentTrans.position = m_playSkillStartPos;
                return;
            }

            m_playSkillStartPos = m_currentTrans.position;
        }
    }

    /// <summary>
    /// In main-city or guild-territory states the scene manager supplies the position. Elsewhere it
    /// uses the mount's local position when mounted, else the player's local position, and zero
    /// when no transform is set.
    /// </summary>
    public static Vector3 GetSelfPos()
    {
        if(GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            return SceneManager.Instance.GetSelfPos();
        }
        else if(GetSelfTransform() != null)
        {
            // 如果玩家有骑乘，取骑乘的位置
            if (GetSelf().m_player != null && GetSelf().m_player.MountSo != null)
            {
                return GetSelf().m_player.MountSo.transform.localPosition;
            }
            else
            {
                return GetSelfTransform().localPosition;
            }
        }
        return Vector3.zero;
    }
}
