/*
 * Drives an enemy character that fights with the player's combo system, turning distance checks
 * and random skill picks into simulated button presses. Each frame, Update runs level-state
 * guards, finds the "Player" target, handles the end of animations and queued input, and ticks
 * cooldowns. When CanBehaviour allows, it then picks an AI state and runs that state's handler.
 * Attacking goes through HandleEvent, which turns a message into a key string in m_pressAttackKey.
 * UpdateAttack reads that key on a later frame to start or chain a combo through GotoFirstAttack
 * or GotoNextAttack and PlayAttack. Cooldowns are keyed by the same trigger-key strings, and a key
 * that has a cooldown entry is refused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMonsterAIController : FightLogic
{
    /// <summary>
    /// Only value 0 is defined, and ChooseChatState acts only when the configured trigger type
    /// equals 0.
    /// </summary>
    private enum ChatTriggerType
    {
        CTT_BeginMove = 0
    }

    protected enum AI_State
    {
        AS_StandBy,
        AS_MoveToPosition,
        AS_AttackHero,
        AS_Escape,
        AS_IsChating,
        AS_FollowHero
    }

    /// <summary>
    /// Chosen again every frame by SetAIState while CanBehaviour holds; UpdateAIBehaviour
    /// dispatches on it.
    /// </summary>
    protected PlayerMonsterAIController.AI_State m_currentAiState;

    protected PlayerMonsterData m_pmData;

    protected GameObject m_targetGB;

    protected Transform m_targetTrans;

    protected Creature m_targetCreature;

    protected Dictionary<int, CSkill> m_skillDic = new Dictionary<int, CSkill>();

    protected float m_lastAttackTime;

    /// <summary>
    /// Reset in Init; nothing shown reads it.
    /// </summary>
    protected float m_warngingTime;

    protected int m_attackNum;

    /// <summary>
    /// Counted down by Time.deltaTime in CanGoToNext; while positive it blocks new attacks and
    /// makes PlayAttack return before changing state.
    /// </summary>
    protected float m_stopLeftTime;

    protected const float WAIT_TIME = 1f;

    protected int m_nearSkillIndex;

    protected int m_farSkillIndex;

    protected bool m_isRanged;

    protected bool m_hasChatted;

    protected float m_chatingEndTime;

    /// <summary>
    /// Horizontal offset added to the target's position for movement and distance checks;
    /// ChooseMoveStyle picks it on a circle around the target.
    /// </summary>
    protected Vector3 m_offsetPoint = Vector3.zero;

    protected float m_currentMoveBeginTime;

    /// <summary>
    /// Seconds before HandleMoveToPos picks a new offset; ChooseMoveStyle sets it to 2 or 3.
    /// </summary>
    protected float m_currentMoveDuration = 3f;

    protected float m_nextStopBehaviourTime;

    protected const float SAFE_DISTANCE = 0.8f;

    /// <summary>
    /// Set when a ReleaseSkillBtn message arrives and cleared in CheckResetAttack once the creature
    /// leaves the fight state.
    /// </summary>
    private bool m_isChargeSkillRelease;

    private List<int> m_chargeSkillBuffId = new List<int>();

    /// <summary>
    /// Cooldown and total time saved when a charge skill starts, so they can be applied when the
    /// charge is released.
    /// </summary>
    private float m_chargeSkillCollDownTime;

    private float m_chargeSkillTotalTime;

    /// <summary>
    /// Damage fraction stored by HandleChargeSkillDamage, passed to AddRepeatedInfoList when a
    /// released charge skill has a duration.
    /// </summary>
    private float m_chargeskillPrecent;

    /// <summary>
    /// Trigger key of the running charge skill; HandleChargeSkillRelease applies its cooldown once
    /// and then empties it.
    /// </summary>
    private string m_chargekey = "";

    /// <summary>
    /// -1 is the reset value, written by Init and UpdateResetAttack.
    /// </summary>
    private float m_nextStopDistance = -1f;

    private Vector3 m_preStopPos = Vector3.zero;

    private bool m_hasFocusPoint;

    private Dictionary<string, CCombo> m_combos = new Dictionary<string, CCombo>();

    private static Dictionary<string, List<CCombo>> m_comboDictionary = new Dictionary<string, List<CCombo>>();

    /// <summary>
    /// Cooldowns keyed by trigger key: x is the seconds left before the key can be used again, y is
    /// the cooldown length.
    /// </summary>
    public TortaDorDictionary<string, EvalueVector2> m_coolDownSkillDic = new TortaDorDictionary<string, EvalueVector2>();

    private const float WAIT_TIME_AFTER_STAND_UP = 1f;

    private List<int> m_currentSkillBuffList = new List<int>();

    private float m_delay;

    private float m_startTime;

    public bool m_isSkillMove;

    private MonsterComboSkill m_comboSkill;

    private int m_aniState;

    /// <summary>
    /// The combo whose skill buffs are in m_currentSkillBuffList; RemoveCurrentSkillBuff compares
    /// it with the current attack to decide whether those buffs stay.
    /// </summary>
    private CCombo m_currentBuffCombo;

    /// <summary>
    /// Spare buffer that UpdateCD fills and then swaps with m_coolDownSkillDic, so no new
    /// dictionary is made each frame.
    /// </summary>
    private TortaDorDictionary<string, EvalueVector2> tempDic = new TortaDorDictionary<string, EvalueVector2>();

    public GameObject GetCurTarget()
    {
        return this.m_targetGB;
    }

    /// <summary>
    /// Init runs after base.Start, so any value base.Start gives m_pmData's attack distances or the
    /// layer is overwritten. m_comboSkill is only fetched when the event system exists;
    /// GotoFirstAttack and CheckNextAttackInput use it.
    /// </summary>
    protected void Start()
    {
        base.Start();
        this.Init();
        this.m_aniState = 0;
        this.fty = GameRoot.GetGameSystem<EventSys>();
        if (this.fty != null)
        {
            this.fty.AddHander(EEventType.GamePause, delegate (EEventType eventId, object p1, object p2)
            {
                this.HandlePause((bool)p1);
            });
            this.fty.AddHander(EEventType.TeamFubenGoToScene_Friend, delegate (EEventType eventId, object p1, object p2)
            {
                this.HandleTeamFuBenGoToScene((Vector3)p1, (Vector3)p2);
            });
            this.m_comboSkill = base.gameObject.GetComponent<MonsterComboSkill>();
        }
    }

    /// <summary>
    /// Places the creature at startPos, faces it toward endPos on the horizontal plane and sets it
    /// moving at a fixed speed of 6.
    /// </summary>
    protected void MoveToPos(Vector3 startPos, Vector3 endPos)
    {
        this.m_currentTrans.position = startPos;
        this.SetQuaterniton(startPos, endPos);
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        this.m_creature.m_speed = 6f;
    }

    private void HandleTeamFuBenGoToScene(Vector3 startPos, Vector3 endPos)
    {
        this.MoveToPos(startPos, endPos);
    }

    /// <summary>
    /// Puts the AI back to stand-by with cleared timers and target. It also sets the attack range
    /// to 1.9–4 units and puts the object on the "Enemy" layer and in the enemy camp.
    /// </summary>
    public virtual void Init()
    {
        this.m_currentAiState = PlayerMonsterAIController.AI_State.AS_StandBy;
        this.m_lastAttackTime = 0f;
        this.m_warngingTime = 0f;
        this.m_attackNum = 0;
        this.m_stopLeftTime = 0f;
        this.m_nearSkillIndex = 0;
        this.m_farSkillIndex = 0;
        this.m_isRanged = false;
        this.m_hasFocusPoint = false;
        this.m_offsetPoint = Vector3.zero;
        this.m_nextStopDistance = -1f;
        this.m_preStopPos = Vector3.zero;
        this.m_nextStopBehaviourTime = 0f;
        this.m_hasChatted = false;
        this.m_chatingEndTime = 0f;
        this.m_currentMoveBeginTime = 0f;
        this.m_currentMoveDuration = 3f;
        this.m_targetGB = null;
        this.m_targetTrans = null;
        this.m_targetCreature = null;
        this.m_pmData = base.gameObject.GetComponent<CPlayerMonster>().m_pmData;
        this.m_pmData.m_minAttackDistance = 1.9f;
        this.m_pmData.m_maxAttackDistance = 4f;
        base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Enemy");
        this.m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
    }

    /// <summary>
    /// Team dungeon levels skip the AI entirely. Pause or a death level state forces idle once and
    /// clears the attack. The order after the guards matters: animation-end handling and queued
    /// input are resolved before cooldowns tick and before the AI chooses new input.
    /// </summary>
    protected virtual void Update()
    {
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            return;
        }
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PVPLose)
        {
            // Only the victory animation plays here; there is no return, so the code below still
            // runs for this level state.
            this.m_aniState = 1;
            AnimMgr animMgr = base.GetComponent<AnimMgr>();
            animMgr.PlayVictory(1f);
            animMgr.PlayVictoryEnd = null;
        }
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
        {
            if (this.m_creature.CreatureState != Creature.CreatureGameState.CGS_Idle)
            {
                this.ClearAttack(false);
                this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            }
            return;
        }
        if (this.m_creature != null && this.m_creature.m_isPeerlessTime)
        {
            return;
        }
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            return;
        }
        this.UpdateGetHeroGB();
        this.UpdateResetAttack();
        this.UpdateAttack();
        this.UpdateCD();
        if (this.CanBehaviour())
        {
            this.UpdateAIState();
            this.UpdateAIBehaviour();
        }
        base.Update();
    }

    /// <summary>
    /// Looks up the "Player"-tagged object only while no target is stored, so the search runs once
    /// until the target reference becomes null.
    /// </summary>
    private void UpdateGetHeroGB()
    {
        if (this.m_targetGB == null)
        {
            this.m_targetGB = GameObject.FindGameObjectWithTag("Player");
            this.m_targetTrans = this.m_targetGB.transform;
            this.m_targetCreature = this.m_targetGB.GetComponent<Creature>();
        }
    }

    /// <summary>
    /// When the current animation has stopped, ends the attack: the creature goes idle and the time
    /// is stamped for CanGoToNext's 0.2 s gap. The skill, focus and stop state are cleared,
    /// m_attackNum is counted, and running coroutines are stopped.
    /// </summary>
    private void UpdateResetAttack()
    {
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Death || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }
        if (this.m_animMgr.IsStop(0f))
        {
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            this.m_lastAttackTime = GameRoot.m_gameTime;
            this.m_currentSkill = null;
            this.m_hasFocusPoint = false;
            this.m_nextStopDistance = -1f;
            this.m_attackNum++;
            base.StopAllCoroutines();
            this.ClearWarningObject();
        }
    }

    /// <summary>
    /// Returns false when the creature cannot be steered, is invincible, has no live target, the
    /// level is in stand-by or start, a chat pause is running, or a QTE is active. In the target,
    /// level and chat cases it also forces idle, so the creature does not keep the move or fight
    /// state.
    /// </summary>
    private bool CanBehaviour()
    {
        if (this.m_creature.DontControlState())
        {
            return false;
        }
        if (this.m_creature.GetInvincilbe())
        {
            return false;
        }
        if (this.m_targetCreature == null || this.m_targetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return false;
        }
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Start)
        {
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return false;
        }
        if (GameRoot.m_gameTime < this.m_chatingEndTime)
        {
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return false;
        }
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_QTE)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Distance is measured to the target plus m_offsetPoint, so the AI treats its chosen point
    /// around the target as the goal.
    /// </summary>
    private void UpdateAIState()
    {
        float distance = this.GetDistance((this.m_targetTrans.position + this.m_offsetPoint), this.m_currentTrans.position);
        this.SetAIState(distance);
    }

    /// <summary>
    /// Unpausing restores animator and move speed to 1 unless peerless time is active.
    /// </summary>
    protected override void HandlePause(bool isPause)
    {
        if (isPause)
        {
            this.m_animMgr.m_animator.speed = 0f;
            this.m_creature.m_speed = 0f;
            return;
        }
        if (!this.m_creature.m_isPeerlessTime)
        {
            this.m_animMgr.m_animator.speed = 1f;
            this.m_creature.m_speed = 1f;
        }
    }

    public void ClearWarningObject()
    {
    }

    /// <summary>
    /// While moving, the AI changes state only when it comes into range; otherwise it keeps its
    /// current state and keeps walking. The ranged band stops at 80% of the maximum. With min 1.9
    /// and max 4, a moving creature stops at 3.2 or less, and a standing one attacks at up to 4.
    /// ChangeAIState also forces idle, so the next behaviour handler sets the creature state again.
    /// </summary>
    protected virtual void SetAIState(float distance)
    {
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
        {
            if (distance >= this.m_pmData.m_minAttackDistance && distance <= this.m_pmData.m_maxAttackDistance * 0.8f)
            {
                this.m_isRanged = true;
                this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_AttackHero);
            }
            else if (distance <= this.m_pmData.m_minAttackDistance)
            {
                this.m_isRanged = false;
                this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_AttackHero);
            }
        }
        else if (distance > this.m_pmData.m_initAttackDistance && distance <= this.m_pmData.m_minAttackDistance)
        {
            this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_MoveToPosition);
        }
        else if (distance >= this.m_pmData.m_minAttackDistance && distance <= this.m_pmData.m_maxAttackDistance)
        {
            this.m_isRanged = true;
            this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_AttackHero);
        }
        else if (distance < this.m_pmData.m_initAttackDistance)
        {
            this.m_isRanged = false;
            this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_AttackHero);
        }
        else
        {
            this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_MoveToPosition);
        }
        // A pending chat overrides the state just picked, but only once per Init, because
        // HandleChating sets m_hasChatted.
        if (this.m_pmData.m_willChat)
        {
            this.ChooseChatState();
        }
    }

    private void UpdateAIBehaviour()
    {
        switch (this.m_currentAiState)
        {
            case PlayerMonsterAIController.AI_State.AS_StandBy:
                this.HandleStandBy();
                break;
            case PlayerMonsterAIController.AI_State.AS_MoveToPosition:
                this.HandleMoveToPos();
                break;
            case PlayerMonsterAIController.AI_State.AS_AttackHero:
                this.HandleAttack();
                break;
            case PlayerMonsterAIController.AI_State.AS_Escape:
                this.HandleEscape();
                break;
            case PlayerMonsterAIController.AI_State.AS_IsChating:
                this.HandleChating();
                break;
            case PlayerMonsterAIController.AI_State.AS_FollowHero:
                this.HandleFollowing();
                break;
            default:
                this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                break;
        }
    }

    protected virtual void HandleStandBy()
    {
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        this.m_creature.m_speed = 0f;
    }

    protected virtual void HandleFollowing()
    {
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
    }

    /// <summary>
    /// A chat animation value of -1 plays nothing and 0 pauses the AI for one second through
    /// m_chatingEndTime, which CanBehaviour checks. Any other value is a key into m_skillDic and
    /// plays that skill's animation if the key exists. The chat UI event is sent in every case.
    /// </summary>
    protected virtual void HandleChating()
    {
        int chatAnim = this.m_pmData.m_chatAnim;
        if (chatAnim != -1)
        {
            if (chatAnim == 0)
            {
                this.m_chatingEndTime = GameRoot.m_gameTime + 1f;
            }
            else if (this.m_skillDic.ContainsKey(this.m_pmData.m_chatAnim))
            {
                this.m_currentSkill = this.m_skillDic[this.m_pmData.m_chatAnim];
                this.m_animMgr.PlayFightAnimation(this.m_currentSkill.m_animName, this.m_currentSkill.m_animSpeed);
                this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
            }
        }
        this.m_hasChatted = true;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowMonsterChat, this.m_creature, this.m_pmData);
    }

    protected void HandleAttack()
    {
        if (!this.CanGoToNext())
        {
            return;
        }
        this.ChooseSkill();
    }

    /// <summary>
    /// All checks run even after one fails, so a positive m_stopLeftTime is still counted down on
    /// frames when stand-up or the 0.2 s gap also blocks. The creature turns toward the target
    /// every frame, even when blocked; the slerp factor is deltaTime × 25, so at 60 fps it closes
    /// about 42% of the angle each frame.
    /// </summary>
    protected bool CanGoToNext()
    {
        bool result = true;
        if (GameRoot.m_gameTime < this.m_creature.m_standUpBehaviourTime)
        {
            result = false;
        }
        if (GameRoot.m_gameTime - this.m_lastAttackTime <= 0.2f)
        {
            result = false;
        }
        if (this.m_stopLeftTime > 0f)
        {
            this.m_stopLeftTime -= Time.deltaTime;
            result = false;
        }
        if (!result)
        {
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
        this.SetQuaterniton(this.m_currentTrans.position, this.m_targetTrans.position);
        this.m_currentTrans.rotation = Quaternion.Slerp(this.m_currentTrans.rotation, this.m_creature.m_quaternion, Time.deltaTime * 25f);
        return result;
    }

    protected void GetCurrentSkill()
    {
        this.m_currentSkill = this.m_currAttack.m_skill;
    }

    /// <summary>
    /// Removes the buffs of the previous skill from the creature's initial buff list, keeping any
    /// whose condition still holds. It does nothing when the current attack is the next step of the
    /// combo that added them, so buffs last through a combo chain.
    /// </summary>
    private void RemoveCurrentSkillBuff()
    {
        if (this.m_currentBuffCombo != null && this.m_currAttack != null && this.m_currentBuffCombo.m_nextAttack == this.m_currAttack)
        {
            return;
        }
        List<BuffData> initBuffList = this.m_creature.m_initBuffList;
        for (int i = 0; i < this.m_currentSkillBuffList.Count; i++)
        {
            // Walks backwards so Remove does not shift entries still to be visited.
            for (int j = initBuffList.Count - 1; j >= 0; j--)
            {
                if (initBuffList[j].m_buff.m_id == this.m_currentSkillBuffList[i] && !CBuffSys.Instance.IsInCondition(initBuffList[j].m_buff.mConditions, 1, this.m_creature))
                {
                    this.m_creature.m_initBuffList.Remove(initBuffList[j]);
                }
            }
        }
    }

    /// <summary>
    /// RemoveCurrentSkillBuff must run before m_currentSkillBuffList and m_currentBuffCombo are
    /// replaced, because it compares the old combo with the new attack. Skills with a duration
    /// register repeated hits. Other skills register one hit whose damage fraction is the larger of
    /// two configured constants.
    /// </summary>
    protected override void PlayAttack()
    {
        this.m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(this.m_currentTrans, null);
        this.GetCurrentSkill();
        if (this.m_stopLeftTime > 0f)
        {
            return;
        }
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        this.RemoveCurrentSkillBuff();
        this.m_currentSkillBuffList = this.m_currentSkill.m_buffID;
        this.m_currentBuffCombo = this.m_currAttack;
        this.m_animMgr.PlayFightAnimation(this.m_currentSkill.m_animName, this.m_currentSkill.m_animSpeed);
        // At the last step of a chain the queued key is cleared, so UpdateAttack does not start
        // the same combo again at once.
        if (this.m_currAttack.m_nextAttack == null)
        {
            this.m_pressAttackKey = "";
        }
        if (this.m_currAttack.m_skill.m_chargeSkillType)
        {
            this.m_chargeSkillBuffId.AddRange(this.m_currAttack.m_skill.m_buffID);
            this.m_chargekey = this.m_currAttack.m_triggerKey;
            if (this.m_isChargeSkillRelease)
            {
                this.AddCD(this.m_chargekey, this.m_chargeSkillCollDownTime, this.m_chargeSkillTotalTime, true);
            }
        }
        if (this.m_currAttack.m_skill.m_duration != 0f)
        {
            if (this.m_isChargeSkillRelease)
            {
                this.AddRepeatedInfoList(this.m_currAttack, this.m_currentSkill.m_animLength, this.m_chargeskillPrecent, 1f);
            }
            else
            {
                this.AddRepeatedInfoList(this.m_currAttack, this.m_currentSkill.m_animLength, 0f, 1f);
            }
            if (this.m_currentSkill.m_coolDownTime > 0f)
            {
                this.AddCD(this.m_currAttack.m_triggerKey, this.m_currentSkill.m_coolDownTime, this.m_currAttack.m_totalTime, false);
            }
        }
        else
        {
            if (this.m_currentSkill.m_coolDownTime > 0f)
            {
                // A charge skill gets float.MaxValue as its total time. float.MaxValue plus the
                // cooldown rounds back to float.MaxValue, so the key stays locked until a release
                // replaces the entry through AddCD's charge path.
                if (this.m_currentSkill.m_chargeSkillType)
                {
                    this.AddCD(this.m_currAttack.m_triggerKey, this.m_currentSkill.m_coolDownTime, float.MaxValue, false);
                    this.m_chargeSkillCollDownTime = this.m_currentSkill.m_coolDownTime;
                    this.m_chargeSkillTotalTime = this.m_currAttack.m_totalTime;
                }
                else
                {
                    this.AddCD(this.m_currAttack.m_triggerKey, this.m_currentSkill.m_coolDownTime, this.m_currAttack.m_totalTime, false);
                }
            }
            this.AddAttackInfoList(Mathf.Max(ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent), ConstantsData.GetValue(20007)), this.m_creature.m_creatureData.m_attackSpeedAdd);
        }
    }

    /// <summary>
    /// Raises percent to at least the configured minimum charge damage, then stores it only while
    /// an attack and skill are active.
    /// </summary>
    private void HandleChargeSkillDamage(float percent)
    {
        float value = ConstantsData.GetValue(EnumConstants.EC_ChargeSkillMinDamagePercent);
        if (percent < value)
        {
            percent = value;
        }
        if (this.m_currAttack != null && this.m_currentSkill != null)
        {
            this.m_chargeskillPrecent = percent;
        }
    }

    /// <summary>
    /// In PVP the layer is never changed; otherwise the object switches between the block-ignoring
    /// layer and "Player".
    /// </summary>
    private void SetPlayerIngoreBlock(bool ingore)
    {
        if (this.m_isPVP)
        {
            return;
        }
        if (ingore)
        {
            base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        }
        else
        {
            base.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("Player");
        }
    }

    protected void HandleEscape()
    {
    }

    /// <summary>
    /// Once the current move has lasted m_currentMoveDuration, a new offset and duration are chosen
    /// and that frame does not move; on other frames the creature walks toward the offset point.
    /// </summary>
    protected void HandleMoveToPos()
    {
        if (GameRoot.m_gameTime - this.m_currentMoveBeginTime >= this.m_currentMoveDuration)
        {
            this.ChooseMoveStyle(0f);
            this.m_currentMoveBeginTime = GameRoot.m_gameTime;
            return;
        }
        this.MoveToPos();
    }

    protected void MoveToPos()
    {
        this.SetQuaterniton(this.m_currentTrans.position, this.m_targetTrans.position + this.m_offsetPoint);
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        this.m_creature.m_speed = this.m_pmData.m_moveSpeed;
    }

    /// <summary>
    /// Picks a random point on a circle of the given radius: x is uniform in [-r, r], and y is
    /// ±√(r² − x²) with a random sign. For r = 2 and x = 1.2, y is ±1.6. Every call in this class
    /// passes 0, which gives a zero offset. Random.Range(2, 4) with ints returns 2 or 3.
    /// </summary>
    protected void ChooseMoveStyle(float redius)
    {
        Vector2 zero = Vector2.zero;
        zero.x = UnityEngine.Random.Range(-redius, redius);
        zero.y = Mathf.Sqrt(redius * redius - zero.x * zero.x);
        zero.y = ((UnityEngine.Random.Range(0, 2) != 1) ? (-zero.y) : zero.y);
        this.m_offsetPoint = new Vector3(zero.x, 0f, zero.y);
        this.m_currentMoveBeginTime = GameRoot.m_gameTime;
        this.m_currentMoveDuration = UnityEngine.Random.Range(2, 4);
        this.SetQuaterniton(this.m_currentTrans.position, this.m_targetTrans.position + this.m_offsetPoint);
    }

    /// <summary>
    /// Does nothing without both a hit transform and a target. Unlike SetAIState, the melee check
    /// uses 80% of m_initAttackDistance, and distance is taken to the target itself, not to the
    /// offset point. Out of both bands, a new move goal is chosen.
    /// </summary>
    public virtual void HandleHitCollider(Transform hitTrans = null)
    {
        if (hitTrans == null || this.m_targetTrans == null)
        {
            return;
        }
        float distance = this.GetDistance(this.m_currentTrans.position, this.m_targetTrans.position);
        if (distance >= this.m_pmData.m_minAttackDistance && distance <= this.m_pmData.m_maxAttackDistance * 0.8f)
        {
            this.m_isRanged = true;
            this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_AttackHero);
        }
        else if (distance <= this.m_pmData.m_initAttackDistance * 0.8f)
        {
            this.m_isRanged = false;
            this.ChangeAIState(PlayerMonsterAIController.AI_State.AS_AttackHero);
        }
        else
        {
            this.ChooseMoveStyle(0f);
        }
    }

    /// <summary>
    /// Plays the combo manager's skill 101 facing the auto-focus rotation and registers one hit
    /// with damage fraction 0 and speed 1.
    /// </summary>
    public void PlayWakeUpSkill()
    {
        this.m_currentSkill = CComboMgr.GetOrAddCSkillValue(101, 0);
        this.m_animMgr.PlayFightAnimation(this.m_currentSkill.m_animName, this.m_currentSkill.m_animSpeed);
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        this.m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(this.m_currentTrans, null);
        this.AddAttackInfoList(0f, 1f);
    }

    /// <summary>
    /// Height is dropped so the creature only turns about the vertical axis. Near-zero vectors are
    /// skipped because LookRotation cannot use a zero direction, so the last facing is kept when
    /// the points coincide.
    /// </summary>
    protected void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        fromVect.y = 0f;
        toVect.y = 0f;
        if ((toVect - fromVect).sqrMagnitude > 1E-05f)
        {
            this.m_creature.m_quaternion = Quaternion.LookRotation(toVect - fromVect);
        }
    }

    protected float GetDistance(Vector3 pos1, Vector3 pos2)
    {
        pos1.y = 0f;
        pos2.y = 0f;
        return (pos2 - pos1).magnitude;
    }

    /// <summary>
    /// Every state change also resets the creature to idle; the state handler that runs next sets
    /// move or fight again.
    /// </summary>
    protected void ChangeAIState(PlayerMonsterAIController.AI_State state)
    {
        this.m_currentAiState = state;
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    protected virtual void ChooseChatState()
    {
        int chatTriggerType = this.m_pmData.m_chatTriggerType;
        if (chatTriggerType != 0)
        {
            return;
        }
        if (!this.m_hasChatted)
        {
            this.m_currentAiState = PlayerMonsterAIController.AI_State.AS_IsChating;
        }
    }

    /// <summary>
    /// Ticks every cooldown down by deltaTime, copying entries that still have time left into
    /// tempDic and dropping the rest. An entry at 0.5 with deltaTime 0.02 stays at 0.48; one at
    /// 0.01 drops out and its key becomes usable. The old dictionary is cleared and becomes the
    /// next buffer, so tempDic is empty at the start of each call.
    /// </summary>
    private void UpdateCD()
    {
        for (int i = 0; i < this.m_coolDownSkillDic.Count; i++)
        {
            string key = this.m_coolDownSkillDic.GetKey(i);
            EvalueVector2 value = this.m_coolDownSkillDic[key];
            float remainingTime = value.x;
            remainingTime -= Time.deltaTime;
            if (remainingTime > 0f)
            {
                this.tempDic.Add(key, new EvalueVector2(remainingTime, value.y));
            }
        }
        TortaDorDictionary<string, EvalueVector2> previousDic = this.m_coolDownSkillDic;
        previousDic.Clear();
        this.m_coolDownSkillDic = this.tempDic;
        this.tempDic = previousDic;
    }

    /// <summary>
    /// A new entry starts at total time plus cooldown, so with cooldown 5 and total 1.2 the key
    /// stays locked for 6.2 s with y = 5. An existing entry is never extended. With isChargeSkill
    /// the entry is always replaced by the bare cooldown (5 s), which also ends the float.MaxValue
    /// lock set in PlayAttack.
    /// </summary>
    private void AddCD(string key, float leftTime, float totalTime, bool isChargeSkill = false)
    {
        if (!this.m_coolDownSkillDic.ContainsKey(key))
        {
            this.m_coolDownSkillDic.Add(key, new EvalueVector2(totalTime + leftTime, leftTime));
        }
        if (isChargeSkill && this.m_coolDownSkillDic.ContainsKey(key))
        {
            this.m_coolDownSkillDic.Remove(key);
            this.m_coolDownSkillDic.Add(key, new EvalueVector2(leftTime, leftTime));
        }
    }

    /// <summary>
    /// Input is ignored while the creature is being hit or the level is complete. Each message
    /// becomes the key string used in combo lookup and cooldowns; ChooseSkill sends these messages
    /// as if buttons were pressed.
    /// </summary>
    public void HandleEvent(SkillMessageType msgType)
    {
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            return;
        }
        string key = "";
        switch (msgType)
        {
            case SkillMessageType.NormalAttack:
                this.SetPressAttackKey("X");
                break;
            case SkillMessageType.Charge:
                this.SetCharge();
                break;
            case SkillMessageType.Clear:
                // Clear only drops a queued normal attack; queued skill keys stay.
                if (this.m_pressAttackKey == "X")
                {
                    this.m_pressAttackKey = "";
                }
                break;
            case SkillMessageType.Skill01:
                key = "1";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.Skill02:
                key = "2";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.Skill03:
                key = "3";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.Dodge:
                key = "5";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.Resurrect:
                key = "9";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.CallCard:
                key = "4";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.ChangeWeapon1:
                key = "10";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.ChangeWeapon2:
                key = "11";
                this.SetPressAttackKey(key);
                break;
            case SkillMessageType.ReleaseSkillBtn:
                this.m_isChargeSkillRelease = true;
                this.HandleChargeSkillRelease();
                break;
        }
    }

    /// <summary>
    /// Acts only when the current attack is a charge skill. It then ends the charge event, moves to
    /// the next combo step in charge mode and applies the saved charge cooldown once, emptying
    /// m_chargekey so a second release does not apply it again.
    /// </summary>
    private void HandleChargeSkillRelease()
    {
        if (this.m_currAttack != null && this.m_currAttack.m_skill.m_chargeSkillType)
        {
            this.fty.AddEventNow(EEventType.ChargeSkillEnd, this.m_currentSkill.m_id, "Enemy");
            this.m_isSkillInterrupt = true;
            this.GotoNextAttack(true);
            if (!string.IsNullOrEmpty(this.m_chargekey))
            {
                this.AddCD(this.m_chargekey, this.m_chargeSkillCollDownTime, this.m_chargeSkillTotalTime, true);
                this.m_chargekey = "";
            }
        }
    }

    /// <summary>
    /// Keys on cooldown are ignored, and nothing replaces a pending "6". When idle, the key is
    /// queued directly. A dodge ("5") during a normal-attack combo ("X") cancels the attack at
    /// once. Any other key pressed during an attack goes through the input-window check.
    /// </summary>
    private void SetPressAttackKey(string key)
    {
        if (this.m_coolDownSkillDic.ContainsKey(key))
        {
            return;
        }
        if (this.m_pressAttackKey == "6")
        {
            return;
        }
        if (this.m_currAttack == null)
        {
            this.m_pressAttackKey = key;
        }
        else if (this.m_currAttack.m_triggerKey == "X" && key == "5")
        {
            this.m_currAttack = null;
            this.ClearAttack(false);
            this.m_pressAttackKey = key;
        }
        else
        {
            this.CheckNextAttackInput(key);
        }
    }

    /// <summary>
    /// During an attack with no key queued, a key is accepted only inside the skill's input window.
    /// A "4" outside that window, or any "4" when the first condition fails, is handled at once:
    /// the call-card UI event fires and the cooldown of combo "4" on weapon 0 is set. Other keys
    /// outside the window are dropped.
    /// </summary>
    private void CheckNextAttackInput(string pressKey)
    {
        if (this.m_currAttack != null && this.m_currAttack.m_skill != null && this.m_pressAttackKey == "")
        {
            if (this.m_animMgr.m_animator != null)
            {
                AnimatorStateInfo currentAnimatorStateInfo = this.m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                if (this.IsInTime(this.m_animMgr.m_playAnimTime, this.m_currAttack.m_skill.m_inputTime.x, this.m_currAttack.m_skill.m_inputTime.y))
                {
                    this.m_pressAttackKey = pressKey;
                    return;
                }
                if (pressKey == "4")
                {
                    this.fty.AddEventNow(EEventType.UI_Msg_CallCard, this.m_creature, null);
                    CCombo comboByWeaponAndKey = this.m_comboSkill.m_comboMgr.GetComboByWeaponAndKey(0, "4", 0f);
                    this.AddCD(comboByWeaponAndKey.m_triggerKey, comboByWeaponAndKey.m_skill.m_coolDownTime, comboByWeaponAndKey.m_totalTime, false);
                    return;
                }
            }
        }
        else if (pressKey == "4")
        {
            this.fty.AddEventNow(EEventType.UI_Msg_CallCard, this.m_creature, null);
            CCombo comboByWeaponAndKey2 = this.m_comboSkill.m_comboMgr.GetComboByWeaponAndKey(0, "4", 0f);
            this.AddCD(comboByWeaponAndKey2.m_triggerKey, comboByWeaponAndKey2.m_skill.m_coolDownTime, comboByWeaponAndKey2.m_totalTime, false);
        }
    }

    /// <summary>
    /// A combo with a further step is not overridden, and a pending "6" is kept; otherwise the
    /// normal-attack key is queued.
    /// </summary>
    private void SetCharge()
    {
        if (this.m_currAttack != null && this.m_currAttack.m_nextAttack != null)
        {
            return;
        }
        if (this.m_pressAttackKey != "6")
        {
            this.m_pressAttackKey = "X";
        }
    }

    private bool CheckCanPlaySkill(string key)
    {
        return !this.m_coolDownSkillDic.ContainsKey(key);
    }

    /// <summary>
    /// Counts which of keys "1"–"3" are off cooldown. If none are, or the delay since the last pick
    /// has not passed, it sends a normal attack. Otherwise it picks random slots 0–3 until a slot
    /// is ready or slot 3 comes up, and slot 3 is a normal attack. With only "2" ready, picks of 0
    /// or 2 are retried and 1 or 3 end the loop.
    /// </summary>
    private void ChooseSkill()
    {
        this.SetTransRotate(base.transform);
        bool[] skillReady = new bool[4];
        int readyCount = 0;
        if (this.CheckCanPlaySkill("1"))
        {
            skillReady[0] = true;
            readyCount++;
        }
        if (this.CheckCanPlaySkill("2"))
        {
            skillReady[1] = true;
            readyCount++;
        }
        if (this.CheckCanPlaySkill("3"))
        {
            readyCount++;
            skillReady[2] = true;
        }
        if (readyCount == 0 || GameRoot.m_gameTime - this.m_startTime < this.m_delay)
        {
            this.HandleEvent(SkillMessageType.NormalAttack);
            return;
        }
        this.m_startTime = GameRoot.m_gameTime;
        this.m_delay = UnityEngine.Random.Range(0, 1);
        int slot;
        for (slot = UnityEngine.Random.Range(0, 4); !skillReady[slot] && slot != 3; slot = UnityEngine.Random.Range(0, 4))
        {
        }
        switch (slot)
        {
            case 0:
                this.HandleEvent(SkillMessageType.Skill01);
                break;
            case 1:
                this.HandleEvent(SkillMessageType.Skill02);
                break;
            case 2:
                this.HandleEvent(SkillMessageType.Skill03);
                break;
            case 3:
                this.HandleEvent(SkillMessageType.NormalAttack);
                break;
        }
    }

    /// <summary>
    /// Turns the given transform straight to the target at once, ignoring height; near-zero
    /// directions are skipped for the same reason as in SetQuaterniton.
    /// </summary>
    protected void SetTransRotate(Transform selfTrans)
    {
        Vector3 direction = this.m_targetGB.transform.position - selfTrans.position;
        direction.y = 0f;
        if (direction.sqrMagnitude > 1E-05f)
        {
            Quaternion value = Quaternion.LookRotation(direction);
            selfTrans.transform.rotation = value;
        }
    }

    /// <summary>
    /// The combo is looked up by the monster's weapon, the queued key and the distance to the
    /// target. For a charge skill, a timer later sends ReleaseSkillBtn to this object, so the AI
    /// releases its own charge after m_chargetSkillTime.
    /// </summary>
    protected void GotoFirstAttack()
    {
        int weaponID = this.m_pmData.m_weaponID;
        this.m_currAttack = this.m_comboSkill.m_comboMgr.GetComboByWeaponAndKey(weaponID, this.m_pressAttackKey, CAutoFocusTarget.m_playerTarget.GetAttackDistance(this.m_currentTrans));
        if (this.m_currAttack != null && this.m_currAttack.m_skill != null)
        {
            this.m_currentSkill = this.m_currAttack.m_skill;
            this.PlayAttack();
        }
        if (this.m_currAttack != null && this.m_currAttack.m_skill != null && this.m_currAttack.m_skill.m_chargeSkillType)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                this.HandleEvent(SkillMessageType.ReleaseSkillBtn);
            }, this.m_currAttack.m_skill.m_chargetSkillTime);
        }
    }

    /// <summary>
    /// A charge-damage skill with a duration that has not been released only moves on when called
    /// in charge mode; it then plays the next step, sets its cooldown and clears the charge
    /// effects. In other cases, a next step that is itself a charge skill is skipped after a
    /// release, moving two steps ahead.
    /// </summary>
    protected void GotoNextAttack(bool isCharget = false)
    {
        if (this.m_currAttack != null && this.m_currAttack.m_skill.m_isChargeSkillDamage && this.m_currAttack.m_skill.m_duration != 0f && !this.m_isChargeSkillRelease)
        {
            if (!isCharget)
            {
                return;
            }
            this.fty.AddEventNow(EEventType.ChargeSkillEnd, this.m_currAttack.m_skill.m_id, null);
            this.m_currAttack = this.m_currAttack.m_nextAttack;
            this.m_currentSkill = this.m_currAttack.m_skill;
            this.PlayAttack();
            this.AddCD(this.m_currAttack.m_triggerKey, this.m_chargeSkillCollDownTime, this.m_chargeSkillTotalTime, true);
            this.fty.AddEventNow(EEventType.ChargeSkillBreak, null, null);
            this.fty.AddEventNow(EEventType.ResetWeaponAnim, null, null);
            this.fty.AddEventNow(EEventType.BuffSkillClear, this.m_currAttack.m_skill.m_buffID, null);
        }
        else if (this.m_currAttack.m_nextAttack != null)
        {
            if (this.m_isChargeSkillRelease && this.m_currAttack.m_nextAttack.m_skill.m_chargeSkillType)
            {
                this.m_currAttack = this.m_currAttack.m_nextAttack.m_nextAttack;
                this.m_currentSkill = this.m_currAttack.m_skill;
            }
            else
            {
                this.m_currAttack = this.m_currAttack.m_nextAttack;
                this.m_currentSkill = this.m_currAttack.m_skill;
            }
            this.PlayAttack();
        }
    }

    /// <summary>
    /// Queued input is held while the animation is in the skill's hard-time window; the window end
    /// is taken 0.1 s early. A key that differs from the current trigger key, or one that comes
    /// when the chain has no further step, starts a new combo; the same key continues the chain.
    /// </summary>
    private void UpdateAttack()
    {
        bool isInputBlocked = true;
        if (this.m_currAttack == null)
        {
            isInputBlocked = false;
        }
        else if (this.m_currAttack != null && this.m_currAttack.m_skill != null)
        {
            isInputBlocked = this.IsInTime(this.m_animMgr.m_playAnimTime, this.m_currAttack.m_skill.m_hardTime.x, this.m_currAttack.m_skill.m_hardTime.y - 0.1f);
        }
        if (this.m_pressAttackKey != "" && !isInputBlocked)
        {
            if (this.m_currAttack == null || this.m_currAttack.m_nextAttack == null || this.m_pressAttackKey != this.m_currAttack.m_triggerKey)
            {
                this.GotoFirstAttack();
                return;
            }
            this.GotoNextAttack(false);
        }
        else
        {
            this.CheckResetAttack();
        }
    }

    /// <summary>
    /// Lets the animation end up to the skill's duration before going idle. Once the creature is no
    /// longer fighting, all combo, charge and queued-input state is reset, so the next input starts
    /// a fresh combo.
    /// </summary>
    private void CheckResetAttack()
    {
        if (this.m_currentSkill != null && this.m_currentSkill.m_duration != 0f)
        {
            this.SetIdle(this.m_currentSkill.m_duration);
        }
        else
        {
            this.SetIdle(0f);
        }
        if (this.m_creature.CreatureState != Creature.CreatureGameState.CGS_Fight)
        {
            this.m_pressAttackKey = "";
            this.m_currAttack = null;
            this.m_currentSkill = null;
            this.m_isSkillInterrupt = true;
            this.m_isSkillMove = false;
            this.m_isChargeSkillRelease = false;
            this.m_chargeSkillBuffId.Clear();
            this.m_chargeskillPrecent = 0f;
        }
    }

    /// <summary>
    /// Goes idle only once the animation has stopped, and never over hit, victory, resurrect,
    /// scene-entry, dizzy or frozen states. It also keeps the fight state while a queued key can
    /// still continue the chain.
    /// </summary>
    private void SetIdle(float time = 0f)
    {
        if (!this.m_animMgr.IsStop(time))
        {
            return;
        }
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Resurrect || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_InScene || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            return;
        }
        if (this.m_pressAttackKey != "" && this.m_currAttack != null && this.m_currAttack.m_nextAttack != null)
        {
            return;
        }
        this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }
}
