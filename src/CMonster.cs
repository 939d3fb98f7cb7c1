/*
 * Runs an enemy creature on top of Creature. Init scales and stores the table data, registers the
 * monster for targeting, plays its spawn effect and applies birth buffs; Start then hooks event
 * handlers, one of them only if Init has already marked the monster as summoned. Each unpaused
 * frame, Update drains hits while the spawn invincibility window lasts, then ends timed summons,
 * runs the PA body value collapse and recovery cycle, and checks for rage before the base update.
 * The hurt and death overrides add UI events and type-specific prefab teardown. They also run a
 * seal tombstone sequence that locks the other stones while one is being broken and ends the level
 * when the last one falls.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Monster-specific behaviour layered over Creature. Most per-frame state here is reset in Init, so
/// a pooled instance can be initialised again.
/// </summary>
public class CMonster : Creature
{
    //怪物表格数据
    public MonsterData m_monsterData;

    /// <summary>
    /// Countdown for the spawn invincibility window. Init overwrites this starting value from
    /// ConstantsData.
    /// </summary>
    private float m_invincibleLeftTime = 0.5f;
    /// <summary>
    /// The two _RageColor values written to the cached material on entering small and big rage.
    /// Init resets the colour to white.
    /// </summary>
    private Color SMALL_RAGE_COLOR = new Color(1,0,0.6f,1);
    private Color BIG_RAGE_COLOR = new Color(1, 0 , 0.14509805f,1);
    /// <summary>
    /// Lets the tombstone logic in UpdateHurt run only on the first hit. Init does not reset it.
    /// </summary>
    private bool m_isFristHurt = true;
    /// <summary>
    /// Time of the last collapse start. The float.MinValue start makes the 30 second check in
    /// SetCollapse fail on the first collapse, so the first one always lasts 10 seconds.
    /// </summary>
    private float m_lastCollapseTime = float.MinValue;
    private float m_iscallEnemyInvincibleLeftTime;
    private AttackItemCtrl m_rageFX;
    private Material m_mat;
    private GameState m_gamestate;
    private CBaseGameType.state m_state;
    /// <summary>
    /// Batch and pass handed to Init. UpdateHurt later restores the game state to them when a
    /// tombstone is first hit.
    /// </summary>
    private int m_pass;
    private int m_batch;
    private float m_lastPABodyValueHurtTime;
    private bool m_isCallEnemy;

    private Creature m_parentCreature;
    /// <summary>
    /// Lifetime of a summoned monster in seconds. PositiveInfinity means the summon never expires
    /// on time.
    /// </summary>
    private float m_callEnemyDuration;
    private float m_callEnemyStartTime;

    private AttackItemCtrl m_lastAttackItemCtrl;

    private AttackItemCtrl m_collapseFX;
    /// <summary>
    /// Seconds of collapse still left, and the length the current collapse started with.
    /// UpdateCollapse uses both to refill the bar.
    /// </summary>
    private float m_leftCollapseTime;
    private float m_lastCollapseDuration;

    void Start()
    {
        base.Start();

        // The stop-duration handler is only registered if m_isCallEnemy is already true here, so
        // Init must run before Start for a summon to receive it.
        if (null != fty)
        {
            if (m_isCallEnemy)
            {
                fty.AddHander(EEventType.MonsterCallBossStopDurtionTime, delegate(EEventType evenId,System.Object p1,System.Object p2) {
                    HandleStopMonsterDurtionTime((int)p1);
                });
            }
        }

        fty.AddHander(EEventType.WorldBossDefStateChange, delegate(EEventType eventId,System.Object p1,System.Object p2) {
            HandleWorldBossDefChange();
        });

        // Every monster listens on the global EventSys. HideOldEnemy filters by reference, so only
        // the targeted summon reacts.
        EventSys.Instance.AddHander(EEventType.HideCallEnemy, delegate(EEventType eventId, System.Object p1, System.Object p2) {
            HideOldEnemy((Creature)p1);
        });
    }

    public bool IsSkillCallEnemy()
    {
        return m_isCallEnemy;
    }

    public void Init(MonsterData monsterData, int pass = 0, int batch = 0, bool callEnemy = false, float durationTime = 0, int callEnemyType = -1)
    {
        // Under power suppression the passed MonsterData object itself is raised. For example,
        // 1000 HP with ratio 1.5 becomes 1500 for both current and max; the int cast drops
        // fractions.
        if (CFightInfoSys.Instance != null && CFightInfoSys.Instance.getPowerSupressByFightType())
        {
            monsterData.m_currentHP = (int)(monsterData.m_currentHP * GameRoot.GetGameSystem<CFightInfoSys>().getPowerAddRatio());
            monsterData.m_maxHP = monsterData.m_currentHP;

            monsterData.m_physicalAttack *= GameRoot.GetGameSystem<CFightInfoSys>().getPowerAttAddRation();
        }
        m_creatureData = monsterData;
        m_monsterData = monsterData;
        // Only quality 3 up to just below BOSS_MIN_QUALITY pushes an HP UI update at spawn.
        if (m_monsterData.m_quality >= 3)
        {
            if (monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        }

        // Bosses in guild attack city mode are kept out of the auto focus target list; every other
        // monster is added.
        if (GameState.GetGameType() != GameType.TYPE_GuildAttackCity || monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
            CAutoFocusTarget.m_monsterTarget.Add(gameObject);

        CreatureState = CreatureGameState.CGS_Idle;
        if (null != m_animMgr)
            m_animMgr.PlayIdle();
        if (null != m_fightLogic)
        {
            ((AIController)m_fightLogic).Init();
            m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");
        }

        if (null == m_currentTrans)
            m_currentTrans = transform;

        TurnOffHighLight();
        ClearAttackedInfo();

        // Each spawn starts invincible. CheckInvincible counts this time down and makes Update
        // skip everything else until it ends.
        m_isInvincible = true;
        m_invincibleLeftTime = ConstantsData.GetValue(EnumConstants.EC_MonsterinvincibleTime);

        m_bornTime = GameRoot.m_gameTime;
        m_rageType = 0;
        m_lastCheckTime = 0.0f;
        m_rageFX = null;
        m_lastPABodyValueHurtTime = 0.0f;
        m_lastAttackItemCtrl = null;
        m_hasInitIngoreAnyBuffEffect = false;

        // The material is looked up once from the first SkinnedMeshRenderer child and cached.
        // Unity's renderer.material gives this renderer its own material instance, so tinting it
        // does not affect other monsters.
        if (null == m_mat)
        {
            SkinnedMeshRenderer skin = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (null != skin)
            {
                m_mat = skin.renderer.material;
            }
        }

        if (null != m_mat)
        {
            // Clears any rage colour left from a previous life, because UpdateCheckRage only ever
            // moves the colour towards rage.
            m_mat.SetColor("_RageColor", new Color(1, 1, 1, 1));
        }

        m_gamestate = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;     
        m_state = m_gamestate.getCurrentState();
        m_pass = pass;
        m_batch = batch;

        m_isCallEnemy = callEnemy;

        m_isCallEnemyInvincible = false;//初始化一下

        m_callEnemyDuration = durationTime;

        // A duration of 0 means unlimited. The start time is then never set, which does not matter
        // because nothing exceeds infinity.
        if (m_callEnemyDuration == 0)
        {
            m_callEnemyDuration = float.PositiveInfinity;
        }

        if (m_isCallEnemy)
        {          
            if (durationTime != 0f)   //设定了持续时间
            {
                m_callEnemyStartTime = GameRoot.m_gameTime;
            }

            // Summon type 1 stays invincible for its whole life. Other types start with
            // m_isCallEnemyInvincible cleared above.
            if (callEnemyType == 1)
            {
                m_isCallEnemyInvincible = true;//一直无敌
                m_iscallEnemyInvincibleLeftTime = float.PositiveInfinity;
            }
        }

        // Spawn effect: aiType 6 non-summons get their own effect and start in CGS_InScene. Other
        // non-summons show an effect only outside cutscenes, and summons get a one-second effect.
        if (false == m_isCallEnemy)
        {
            if (monsterData.m_aiType == 6)
            {
                AddFx("fx_chuchang_yan", 5.0f, m_currentTrans);
                CreatureState = CreatureGameState.CGS_InScene;
            }
            else if (!CutSceneSys.Instance.CheckIsInCutScene())
            {
                AddFx("fx_chushen_01", 5.0f, m_currentTrans);
            }            
        }
        else
        {
            AddFx("fx_fujiangchuxian", 1, m_currentTrans);
        }


        //怪物身上的出生Buff的处理
        if (!CutSceneSys.Instance.CheckIsInCutScene())
        {
            List<int> monsterBirthBuffIds = monsterData.m_birthBuffId;
            if (null != monsterBirthBuffIds)
            {
                // Birth buffs are applied once and the list is cleared in the shared MonsterData.
                // A later Init with the same data object therefore adds no birth buffs.
                CBuffSys.Instance.AddBuffToBuffSys(monsterBirthBuffIds,
                this, BuffCauseType.None);
                monsterBirthBuffIds.Clear();
            }
        }
        m_isCollapse = false;
    }

    void OnDestroy()
    {
        base.OnDestroy();
    }
    
    /// <summary>
    /// Matches by table ID, so every summon sharing that ID turns unlimited at once. Only a finite
    /// summon loses its summon invincibility here.
    /// </summary>
    private void HandleStopMonsterDurtionTime(int id)
    {
        if (m_monsterData.m_ID == id && m_isCallEnemy)//还要判定时间是有穷的
        {
            if (m_callEnemyDuration != float.PositiveInfinity)
            {
                m_callEnemyDuration = float.PositiveInfinity;
                m_isCallEnemyInvincible = false;
            }
        }
    }

    /// <summary>
    /// Order matters: pause and invincibility return before anything else, so neither timers,
    /// collapse, rage nor the base update advance during them.
    /// </summary>
    void Update()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause) return;

        if (CheckInvincible()) return;

        UpdateCallEnemyDurationTime();
        UpdateCollapse();
        UpdateCheckRage();
        base.Update();

        if (GameState.ELevelStateType.Level_Complete == GameState.GetLevelStateType() && null != m_fightLogic) //过关场景死了的怪物，如果还在找攻击目标，那么就停止寻找
        {
            m_fightLogic.ClearCurrentFX();
        }
    }

    /// <summary>
    /// Example: started at 100 with duration 15, the teardown fires on the first frame after 115.
    /// m_isCallEnemy is cleared first, so it cannot fire twice.
    /// </summary>
    private void UpdateCallEnemyDurationTime()
    {
        if (m_isCallEnemy)
        {
            if (GameRoot.m_gameTime - m_callEnemyStartTime > m_callEnemyDuration)              
            {
                m_isCallEnemy = false;
                m_creatureGameState = CreatureGameState.CGS_Idle;
                ClearAttackedInfo();
                m_fightLogic.ClearAttack(false);
                StartCoroutine(WaitForDisppearState());
            }
        }
    }

    /// <summary>
    /// 隐藏同类被召唤的怪物 鬼神替身
    /// </summary>
    /// <param name="targetCreature"></param>
    private void HideOldEnemy(Creature targetCreature)
    {      
        // Applies the same teardown as a timed-out summon to this monster when it is named by the
        // HideCallEnemy event.
        if (targetCreature == this && m_isCallEnemy)
        {
            m_isCallEnemy = false;
            m_creatureGameState = CreatureGameState.CGS_Idle;
            ClearAttackedInfo(); 
            m_fightLogic.ClearAttack(false);
            StartCoroutine(WaitForDisppearState());
        } 
    }

    /// <summary>
    /// Waits one second before removing the summon from focus targets, the target manager and, for
    /// boss quality, the boss list. It then announces MonsterCallDeath with the table ID and
    /// destroys the prefab through the resource adapter.
    /// </summary>
    private IEnumerator WaitForDisppearState()
    {
        yield return new WaitForSeconds(1f);

        CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
        GameTargetManager.CreateInstance().erase(key);
        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            GameTargetManager.CreateInstance().RemoveBoss(this);
        }
        fty.AddEventNow(EEventType.MonsterCallDeath, m_monsterData.m_ID);
        m_isCallEnemy = false;
        m_currentTrans.localPosition = Vector3.zero;

        ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, m_currentTrans.gameObject);
    }

    protected override void UpdateHurt()
    {
        // HP UI updates go out for quality up to and including BOSS_MIN_QUALITY. Higher qualities
        // only send a boss HP event in guild war attack city mode.
        if (m_monsterData.m_quality <= Constants.BOSS_MIN_QUALITY)
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        else if(GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_UI_Msg_UpdateBossHP);
        }

        base.UpdateHurt();
        // The first hit on a seal tombstone re-initialises the game at this stone's batch and
        // pass. QTE is enabled only when no boss is registered. The stone is removed from the
        // shared list, and the remaining stones become invincible until HandleDieAnimEnd releases
        // them.
        if (GetComponent<AIController>() is SealTombStoneAIController)
        {
            if (m_isFristHurt == true)
            {
                m_isFristHurt = false;
                if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
                {
                    m_gamestate.setCurrentState(m_batch, m_pass);
                    m_gamestate.m_currentGame.initByBatchPass(m_batch, m_pass);
                    if (GameTargetManager.CreateInstance().GetBoss().Count == 0)
                    {
                        CQTESys.Instance.SetQTEState(true);
                    }
                    else
                    {
                        CQTESys.Instance.SetQTEState(false);
                    }

                    CBaseGameType.m_isCanAttackNextTombStone = false;
                    CBaseGameType.m_sealTombStoneList.Remove(this);
                    for (int i = 0; i < CBaseGameType.m_sealTombStoneList.Count; ++i)
                    {
                        CBaseGameType.m_sealTombStoneList[i].m_isTombInvincible = true;
                    }
                }
            }
        }
    }

    protected override void HandleDieAnimEnd()
    {
        // Boss-quality deaths either explode (type 4, aiType 13 or wood target) or sink 2 units
        // over 4 seconds, after which the tween's finish callback destroys the prefab.
        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            if ((m_creatureData as MonsterData).m_type == 4 || (m_creatureData as MonsterData).m_aiType == 13 || m_fightLogic is WoodTargetAIController)
            {
                AddFx("fx_toushiche_baozha", 1.5f, m_currentTrans);
                // StartCoroutine with a string finds the coroutine by method name, so renaming
                // WaitfoStonThrow would silently stop these destroys.
                StartCoroutine("WaitfoStonThrow");
            }
            else
            {
                float posY = m_currentTrans.position.y - 2.0f;

                TweenPosition tp = TweenPosition.Begin(gameObject, 4, new Vector3(m_currentTrans.position.x, posY, m_currentTrans.position.z));
                tp.SetOnFinished(delegate()
                {
                    tp.enabled = false;
                    ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, m_currentTrans.gameObject);
                });
                WindowRoot.SetLayer(gameObject, LayerMask.NameToLayer("Enemy"));
            }
        }
        else if(GetComponent<AIController>() is StoneThrowerAIController)
        {
            AddFx("fx_toushiche_baozha", 1.5f, m_currentTrans);
			fty.AddEventNow(EEventType.CutSceneFlicker);
            StartCoroutine("WaitfoStonThrow");
        }
        else if (GetComponent<AIController>() is SealTombStoneAIController)
        {
            AddFx("fx_shitou_baozha", 1.5f, m_currentTrans);
            CBaseGameType.m_isCanAttackNextTombStone = true;
            StartCoroutine("WaitfoStonThrow");
            GameObject traits = GameObject.Find("BeautyGirl");
            if (null != traits)
            {
                // The list no longer holds this stone, so the name uses the remaining count plus
                // one. For example, with two stones left it looks up the child ending in 03.
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(traits.transform, "suolian_fengying_0" + (CBaseGameType.m_sealTombStoneList.Count + 1)), false);
            }

            for (int i = 0; i < CBaseGameType.m_sealTombStoneList.Count; ++i)
            {
                CBaseGameType.m_sealTombStoneList[i].m_isTombInvincible = false;
            }
            // When the last stone falls, every other non-summoned monster in the focus list is
            // credited as killed. Drops are rolled at this stone's position and the level is
            // forced complete.
            if (CBaseGameType.m_sealTombStoneList.Count <= 0 && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
            {
                List<GameObject> monsterTarget = CAutoFocusTarget.m_monsterTarget.GetTargetList();
                for (int i = 0; i < monsterTarget.Count; ++i)
                {
                    GameObject go =  monsterTarget[i];
                    CreatureData data = go.GetComponent<Creature>().m_creatureData;

                    CMonster zombie = go.GetComponent<CMonster>();
                    if (null != zombie && false == zombie.IsSkillCallEnemy() && go != gameObject)
                    {
                        // The hidden-monster flag comes from this tombstone's own type, not from
                        // each credited monster.
                        if (GameRoot.GetGameSystem<CFightInfoSys>().addKillMonsterID((data as MonsterData).m_ID, (type == PointType.PT_HideMonster)))
                        {
                            GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop((data as MonsterData).m_ID, (data as MonsterData).m_level, m_currentTrans.position);
                        }
                    }
                }
                CAutoFocusTarget.m_monsterTarget.Clear();

                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete);

                GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
            }
        }
        else
        {
            // Ordinary deaths destroy the prefab at once. In the experience activity, the kill
            // counter UI is also refreshed.
            AddFx("hit_death", 1.5f, m_currentTrans);
            ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, m_currentTrans.gameObject);
            if (GameState.GetGameType() == GameType.TYPE_ActivityExp)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowKillMonsterNum);
            }
        }

        m_animMgr.AnimState = CreatureGameState.CGS_Death;

        if (null != m_rageFX)
        {
            m_rageFX.SetActiveParticle();
        }

        // A summon that dies before its timeout announces MonsterCallDeath here, since
        // WaitForDisppearState never ran for it.
        if (m_isCallEnemy)
        {
            fty.AddEventNow(EEventType.MonsterCallDeath, m_monsterData.m_ID);
        }

        base.HandleDieAnimEnd();
    }

    /// <summary>
    /// Destroys the prefab 0.3 seconds after the explosion effect starts, except in the experience
    /// activity.
    /// </summary>
    IEnumerator WaitfoStonThrow()
    {
        yield return new WaitForSeconds(0.3f);
        if (GameState.m_currentGameType != GameType.TYPE_ActivityExp)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, m_currentTrans.gameObject);
        }
    }
    /// <summary>
    /// Despite its name, this passes value on as an amount to subtract from the current PA body
    /// value.
    /// </summary>
    public void SetCurrentPABodyValue(float value)
    {
        UpdateHurtPABodyValue(value);
    }
    /// <summary>
    /// No PA body damage is taken in cutscenes, by monsters with no PA body maximum, when dead,
    /// while already collapsed, or in team dungeons.
    /// </summary>
    protected override void UpdateHurtPABodyValue(float value)
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }

        if (m_monsterData.m_maxPABodyValue <= 0.0f)
        {
            return;
        }        

        if (m_creatureData.m_currentHP <= 0 || m_creatureGameState == CreatureGameState.CGS_Death)
        {
            return;
        }

        if (IsCollapse)
        {
            return;
        }

        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            return;
        }
        m_monsterData.m_currentPABodyValue -= value;
        m_lastPABodyValueHurtTime = GameRoot.m_gameTime;

        // Reaching zero or below starts a collapse. If SetCollapse declines because of super
        // armor, the value stays at or below zero until recovery.
        if (m_monsterData.m_currentPABodyValue <= 0)
        {            
            SetCollapse();
        }

        base.UpdateHurtPABodyValue(value);
    }

    private void SetCollapse()
    {
        if (m_fightLogic.m_isNormalSuperArmor)
        {
            return;
        }
        // A collapse starting within 30 seconds of the previous collapse start lasts 60% as long
        // as that one. For example, 10 s, then 6 s, then 3.6 s; after a 30 second gap it resets to
        // 10 s.
        if (GameRoot.m_gameTime - m_lastCollapseTime < 30f)
            m_leftCollapseTime = m_lastCollapseDuration * 0.6f;
        else
            m_leftCollapseTime = 10f;

        m_lastCollapseDuration = m_leftCollapseTime;
        m_lastCollapseTime = GameRoot.m_gameTime;
        IsCollapse = true;

        m_fightLogic.ClearAttack(false);

        // The collapse effect is placed 0.2 below the top of the CharacterController height and
        // lasts exactly the collapse time.
        float _posY = m_currentTrans.GetComponent<CharacterController>().height - 0.2F;
        m_collapseFX = AddFx("boss_xuanyun", m_leftCollapseTime, m_currentTrans, new Vector3(0, _posY, 0),true);

        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().setBossIsCollapse();
        }

        //怪物坍塌试试引导
        TriggerNewPlayerGuideMonsterCollapse();
    }

    //新手强怪倒地引导
    private void TriggerNewPlayerGuideMonsterCollapse()
    {
        // The collapse guide only fires in a normal running level and only while the guide system
        // still wants that condition.
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal) return;
        if (!NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Collapse)) return;

        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Collapse);
    }


    /// 怪物的坍塌倒地状态
    private void UpdateCollapse()
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }


        // Skipped for monsters with no PA body maximum, except those whose quality equals
        // BOSS_MIN_QUALITY exactly.
        if (m_monsterData.m_maxPABodyValue <= 0.0f && m_monsterData.m_quality != Constants.BOSS_MIN_QUALITY)
        {
            return;
        }

        if (IsCollapse)
        {
            m_leftCollapseTime -= Time.deltaTime;
            // The bar refills linearly over the collapse, lagging 0.1 seconds behind. With a
            // maximum of 100 and a 10 s collapse, 5 s in gives 100 / 10 × 4.9 = 49. At the end it
            // is set to full and the collapse ends.
            float barValue = m_monsterData.m_maxPABodyValue / m_lastCollapseDuration * (m_lastCollapseDuration - m_leftCollapseTime - 0.1f);
            m_monsterData.m_currentPABodyValue = barValue;

            if (m_leftCollapseTime <= 0.0f)
            {
                m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue;
                IsCollapse = false;                                
            }
        }
        else
        {
            // Outside a collapse the stored collapse effect is turned off each frame before
            // recovery runs.
            if (null != m_collapseFX)
            {
                m_collapseFX.SetActiveParticle();
            }
            UpdateRecoveryPABodyValue();
        }
    }

    /// <summary>
    /// 没有被攻击的时候，自动恢复霸体值
    /// </summary>
    private void UpdateRecoveryPABodyValue()
    {
        // Recovery waits the configured number of whole seconds since the last PA body hit; the
        // int cast truncates, so 3.7 becomes 3.
        if (GameRoot.m_gameTime - m_lastPABodyValueHurtTime < (int)ConstantsData.GetValue(EnumConstants.EC_PABodyValueRecoveryTime))
        {
            return;
        }

        if (false == m_isPeerlessTime)
        {
            if (GameState.GetGameType() != GameType.TYPE_PVP)
            {
                // Outside PVP, any queued attack from a CCardCreture blocks recovery entirely for
                // this frame.
                foreach (CAttackedInfo each in m_attackedInfoList)
                {
                    if (each.m_AttackerCreature is CCardCreture)
                    {
                        return ;
                    }
                }
            } 

            // Recovery per second is max × rate. For example, max 100 and rate 0.2 add 20 per
            // second, refilling from zero in 5 seconds, clamped at max.
            m_monsterData.m_currentPABodyValue += m_monsterData.m_maxPABodyValue * ConstantsData.GetValue(EnumConstants.EC_PABodyValueRecovery) * Time.deltaTime;
            if (m_monsterData.m_currentPABodyValue >= m_monsterData.m_maxPABodyValue)
            {
                m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue;
            }
        }
    }

    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }

    private bool CheckInvincible()
    {
        // While invincible, one queued hit per frame is moved into m_currAttackedInfo, so hits
        // taken during spawn are consumed. For a StoneThrowerAIController the flag is neither
        // counted down nor cleared here.
        if (m_isInvincible && !(m_fightLogic is StoneThrowerAIController))
        {
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList.Dequeue();
            }
            m_invincibleLeftTime -= Time.deltaTime;
            if (m_invincibleLeftTime <= 0)
            {
                m_isInvincible = false;
            }
        }

        return m_isInvincible;

    }

    public void UpdateCheckRage()
    {
        // In excluded modes, cutscenes or death, any rage effect child is removed every frame and
        // no rage is rolled.
        if (CutSceneSys.Instance.CheckIsInCutScene()
            || GameState.m_currentGameType == GameType.TYPE_ActivityExp 
            || GameState.m_currentGameType == GameType.TYPE_ActivityGold
            || GameState.m_currentGameType == GameType.TYPE_BeautyGirl1
            || GameState.m_currentGameType == GameType.TYPE_BeautyGirl2
            || GameState.m_currentGameType == GameType.TYPE_WorldBoss
            || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen
            || m_creatureGameState == CreatureGameState.CGS_Death
            )

        {
            if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
            {
                Transform fx = TortaDorUITools.GetTrans(m_currentTrans, "fx_boss_kuangbao");
                if (null != fx)
                {
                    ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_SkillItem, fx.gameObject);
                }
            }
            else if (m_monsterData.m_quality >= 3)
            {
                Transform fx = TortaDorUITools.GetTrans(m_currentTrans, "fx_xiaoguai_kuangbao");
                if (null != fx)
                {
                    ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_SkillItem, fx.gameObject);
                }
            }
            else if (m_monsterData.m_quality < 3)
            {
                Transform fx = TortaDorUITools.GetTrans(m_currentTrans, "fx_xiaoguai_kuangbao");
                if (null != fx)
                {
                    ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_SkillItem, fx.gameObject);
                }
            }
            return;
        }

        // Tombstones, aiType 13 and 8, and type 4 monsters never rage.
        if (null != transform.GetComponent("SealTombStoneAIController") ||
            13 == m_monsterData.m_aiType ||
            8 == m_monsterData.m_aiType)
            return;

        //为了兼容底层的运输车
        if (4 == m_monsterData.m_type)
        {
            return;
        }

       	if(GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
		{
			// Outside a normal running level the birth time moves forward by the frame time, so
			// that time does not count towards rage. For example, 5 s spent in another level state
			// pushes m_bornTime from 10 to 15.
			m_bornTime += Time.deltaTime;
			return;
		}
		
        float time = GameRoot.m_gameTime - m_bornTime;
        if (m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            if (m_rageType == 0 && time >= m_monsterData.m_checkRageBeginTime)
            {
                // From checkRageBeginTime on, a boss rolls at most every 2 seconds. It enters
                // small rage on a successful roll, or unconditionally once mustSmallRageTime is
                // reached.
                if (GameRoot.m_gameTime - m_lastCheckTime >= 2.0f)
                {
                    m_lastCheckTime = GameRoot.m_gameTime;
                    float bossrate = ConstantsData.GetValue(EnumConstants.EC_BossRageRate);
                    if (UnityEngine.Random.Range(0f, 1.0f) <= bossrate || time>=m_monsterData.m_mustSmallRageTime)
                    {
                        m_rageType = 1;
                        // The rage effect attaches to the Bip001 bone if present and otherwise
                        // looks up Bip01.
                        if (TortaDorUITools.GetTrans(m_currentTrans, "Bip001") != null)
                        {
                            m_rageFX = AddFx("fx_boss_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip001"), Vector3.zero, true);
                        }
                        else
                        {
                            m_rageFX = AddFx("fx_boss_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip01"), Vector3.zero, true);
                        }

                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_BossRage, 1);

                        if (null != m_mat)
                        {
                            m_mat.SetColor("_RageColor", SMALL_RAGE_COLOR);
                        }
                    } 
                }
            }
            else if (m_rageType == 1 && time >= m_monsterData.m_angerTime)
            {
                m_rageType = 2;
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_BossRage, 2);

                if (null != m_mat)
                {
                    m_mat.SetColor("_RageColor", BIG_RAGE_COLOR);
                }
            }
        }
        else if (m_monsterData.m_quality >= 3)
        {
            if (m_rageType == 0 && time >= m_monsterData.m_checkRageBeginTime &&
                 GameRoot.m_gameTime - m_lastCheckTime >= 2.0f)
            {
                m_lastCheckTime = GameRoot.m_gameTime;
                float jingyinrate = ConstantsData.GetValue(EnumConstants.EC_JingYinRageRate);
                // For non-boss monsters both the roll and mustSmallRageTime must pass, so that
                // time acts as a minimum rather than a guarantee.
                if (UnityEngine.Random.Range(0f, 1.0f) <= jingyinrate && time >= m_monsterData.m_mustSmallRageTime)
                {
                    m_rageType = 1;
                    if (TortaDorUITools.GetTrans(m_currentTrans, "Bip001") != null)
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip001"), Vector3.zero, true);
                    }
                    else
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip01"), Vector3.zero, true);
                    }

                    if (null != m_mat)
                    {
                        m_mat.SetColor("_RageColor", SMALL_RAGE_COLOR);
                    } 
                }
            }
        }
        else
        {
            if (m_rageType == 0 && time >= m_monsterData.m_checkRageBeginTime &&
                GameRoot.m_gameTime - m_lastCheckTime >= 2.0f)
            {
                m_lastCheckTime = GameRoot.m_gameTime;
                float monsterrate = ConstantsData.GetValue(EnumConstants.EC_MonsterRageRate);
                if (UnityEngine.Random.Range(0f, 1.0f) <= monsterrate && time >= m_monsterData.m_mustSmallRageTime)
                {
                    m_rageType = 1;

                    if (TortaDorUITools.GetTrans(m_currentTrans, "Bip001") != null)
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip001"), Vector3.zero, true);
                    }
                    else
                    {
                        m_rageFX = AddFx("fx_xiaoguai_kuangbao", -1, TortaDorUITools.GetTrans(m_currentTrans, "Bip01"), Vector3.zero, true);
                    }
                    if (null != m_mat)
                    {
                        m_mat.SetColor("_RageColor", SMALL_RAGE_COLOR);
                    }
                }
            }
        }
    }

    private void HandleWorldBossDefChange()
    {
        // Only a quality 6 monster in world boss mode shows the defence effect. Each state change
        // turns off the previous effect, and states other than physical or magic defence leave
        // none.
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss 
            && m_monsterData.m_quality == 6)
        {
            if (null != m_lastAttackItemCtrl)
            {
                m_lastAttackItemCtrl.SetActiveParticle();
            }

            switch (WorldBossSys.Instance.GetCurrentBossDefState())
            {
                case WorldBossSys.EnumBossDefState.ES_PysicalDef:
                    {
                        m_lastAttackItemCtrl = AddFx("fx_boss_wumian", -1, m_currentTrans, Vector3.zero, true);
                        break;
                    }
                case WorldBossSys.EnumBossDefState.ES_MagicDef:
                    {
                        m_lastAttackItemCtrl = AddFx("fx_boss_MOmian", -1, m_currentTrans, Vector3.zero, true);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }


    protected override void AddTriggerTempBuff(BuffData buffObj, Creature selfCre, Creature carrierCre, Creature targetCre, Creature fromCre, BuffCauseType causeType = BuffCauseType.None)
	{
        base.AddTriggerTempBuff(buffObj, selfCre, carrierCre, targetCre, fromCre, causeType);

        // After the base handling, the buff is also added as a trigger buff when its damage type
        // matches the carrier's attack type. This expects the carrier creature to hold
        // MonsterData.
        Creature monBCre = buffObj.m_carrierCreature;
        if (CBuffSys.Instance.IsBuffDamgeType(buffObj.m_buff.m_damageType, (monBCre.m_creatureData as MonsterData).m_attackType))
        {
			CBuffSys.Instance.AddCreatureTriggerBuff(buffObj, this, carrierCre, targetCre, fromCre, BuffCauseType.None);
        }
	}
}
