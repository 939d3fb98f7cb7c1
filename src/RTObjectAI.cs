/*
 * Base AI controller on FightLogic. It holds the current state and its type, the target, the skill
 * dictionary and the near and far skill cursors. It supplies shared steps: switching states with
 * leave and enter calls, gating when the AI may act, and the attack flow (CanGoToNext, then
 * GetCurrentSkill, then PlayAttack). It also switches the layer that ignores blocking and pushes
 * out of players afterwards, and shows monster chat. Subclasses provide RegisterAIState,
 * GetStateByType and GetCurrentSkill.
 */
using UnityEngine;

/** ai基类 */
public class RTObjectAI : FightLogic
{
    public enum StateType
    {
        None,
        Idle,
        Patrol,
        Attack,
        Return,
        PathMove,
        TeamFubenIdle,
        TeamFubenAttack
    }

    public RTAIBaseState CurState
    {
        get
        {
            return _m_curState;
        }
        set
        {
            _m_curState = value;
        }
    }

    public RTObjectAI.StateType CurStateType
    {
        get
        {
            return _m_curStateType;
        }
        set
        {
            _m_curStateType = value;
        }
    }

    /// <summary>
    /// These are cursors into the monster data's near and far skill order lists, advanced by
    /// subclasses each time a skill is chosen.
    /// </summary>
    protected int m_nearSkillIndex = 0;
    protected int m_farSkillIndex = 0;

    /// <summary>
    /// Selects which skill order list GetCurrentSkill reads. The attack state sets it from the
    /// distance band.
    /// </summary>
    public bool m_isRanged = false;
    protected bool m_isIngoreBlock = false;

    protected int m_layer;
    protected Creature m_targetCreature;

    protected TortaDorDictionary<int,CSkill> m_skillDic = new TortaDorDictionary<int, CSkill>();

    /// <summary>
    /// Set when the attack state enters Attack. Nothing shown here clears it.
    /// </summary>
    public bool forceAttack = false;

    protected virtual void Init()
    {
        // States are registered first. m_chatingEndTime is set to zero so that no chat window
        // blocks behaviour at start.
        RegisterAIState();
        m_chatingEndTime = 0f;
    }

    protected virtual void RegisterAIState()
    {

    }

// 状态机 start
    RTAIBaseState _m_curState = null;
    RTObjectAI.StateType _m_curStateType = RTObjectAI.StateType.None;

    private float m_chatingEndTime;

    public void ChangeState(RTObjectAI.StateType type)
    {
        // Asking for the current type returns early, so a state cannot restart itself unless the
        // type is first reset to None. The order is: the old OnLeave, then the new type and
        // instance, then OnEnter, which may itself call ChangeState again. A null instance leaves
        // the type set with no state running.
        if (type == CurStateType)
        {
            return;
        }
        if (this.CurState != null)
        {
            this.CurState.OnLeave();
        }
        this.CurStateType = type;
        this.CurState = GetStateByType(type);
        if (this.CurState != null)
        {
            this.CurState.OnEnter();
        }
    }

    public virtual void Release()
    {
        // The type is reset before OnLeave, so a later ChangeState to any type, including the
        // previous one, goes through.
        CurStateType = RTObjectAI.StateType.None;
        if (CurState != null)
        {
            CurState.OnLeave();
            CurState = null;
        }
    }

    public virtual RTAIBaseState GetStateByType(RTObjectAI.StateType type)
    {
        return null;
    }

// 状态机 end

    // 是否能够进行ai行为
    protected virtual bool CanBehaviour()
    {
        // The AI is blocked when the creature reports it cannot be controlled, is invincible, is
        // in QTE, or is inside the chat window. During the chat window the creature is also forced
        // to idle on every tick.
        if (m_creature.DontControlState())
        {
            return false;
        }
        if (m_creature.GetInvincilbe())
        {
            return false;
        }
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_QTE)
        {
            return false;
        }
        if (GameRoot.m_gameTime < m_chatingEndTime)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            return false;
        }
        return true;
    }

    public void SetCurTarget(Creature creature, bool forceInit = false)
    {
        // Without forceInit, the first target assigned stays until ResetTarget clears it.
        if (forceInit || m_targetCreature == null)
        {
            m_targetCreature = creature;
        }
    }

    public void ResetTarget()
    {
        m_targetCreature = null;
    }

    public Creature GetTarget()
    {
        return m_targetCreature;
    }

    /** 重置动作
     * 检查动作状态，是否需要重置为idle
     */
    protected virtual void UpdateResetAttack()
    {
        // Dead creatures are left untouched. When layer 0's animation has stopped, the creature
        // returns to idle, its skill is dropped and its coroutines end. When a non-looping clip
        // passes 90 percent, the normal layer is restored.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            return;
        }
        if (m_animMgr != null)
        {
            if (m_animMgr.IsStop(0))
            {
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                m_currentSkill = null;
                StopAllCoroutines();
            }
            if (m_animMgr.m_animator != null)
            {
                AnimatorStateInfo animatorStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                if (!animatorStateInfo.loop)
                {
                    if (animatorStateInfo.normalizedTime > 0.9f)
                    {
                        SetEnemyIngoreBlock(false);
                    }
                }
            }
        }
    }

    /** 攻击逻辑 */
    public void UpdateAttack()
    {
        // If the creature cannot act yet, no skill is chosen or played this tick.
        if (!CanGoToNext())
        {
            return;
        }
        GetCurrentSkill();
        if (null != m_currentSkill)
        {
            PlayAttack();
        }
    }

    /** 当前是否可以进行下个动作 */
    protected virtual bool CanGoToNext()
    {
        bool canGoToNext = true;
        // Dizziness, Frozen or an unfinished stand-up time block the action and force idle. The
        // creature still turns toward its target either way. The Slerp factor is deltaTime times
        // 25, about 0.42 per frame at 60 frames per second.
        if (this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness || this.m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            canGoToNext = false;
        }
        
        if (GameRoot.m_gameTime < this.m_creature.m_standUpBehaviourTime)
        {
            canGoToNext = false;
        }
        
        if (!canGoToNext)
        {
            this.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }

        if (m_targetCreature != null)
        {
            this.SetQuaterniton(this.m_currentTrans.position, m_targetCreature.transform.position);
            this.m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_creature.m_quaternion, Time.deltaTime * 25f);
        }

        return canGoToNext;
    }

    /** 设置当前技能 */
    protected void setCurrentSkill(int skillIndex)
    {
        // 设置为待机状态
        if (skillIndex == 0)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            m_currentSkill = null;
        }
        else if (this.m_skillDic.ContainsKey(skillIndex))
        {
            m_currentSkill = this.m_skillDic[skillIndex];
        }
        else
        {
            m_currentSkill = null;
        }
    }

    /** 获取每场战斗需要用到的技能 */
    protected virtual void GetCurrentSkill()
    {

    }

    /** 实现释放技能 */
    protected override void PlayAttack()
    {
        if (m_currentSkill != null)
        {
            // The animation plays only when a skill is set, but the creature is switched to Fight
            // in every case.
            m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        }

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
        base.PlayAttack();
    }

    protected void SetEnemyIngoreBlock(bool isIngoreBlock)
    {
        // Passing true moves the object to the "SkillIngoreBlock" layer. Passing false restores
        // the saved layer and, only if blocking had been ignored, pushes the object out of players
        // it now overlaps.
        if (isIngoreBlock)
        {
            m_isIngoreBlock = isIngoreBlock;
            // layer改为忽略阻挡
            this.m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
        }
        else
        {
            this.m_currentTrans.gameObject.layer = m_layer;
            if (m_isIngoreBlock)
            {
                m_isIngoreBlock = isIngoreBlock;
                HandleIngoreBlock();
            }
        }
    }

    private void HandleIngoreBlock()
    {
        // For each Player-layer collider with a CharacterController, an overlap is the sum of both
        // radii minus their 2D distance. The push uses the unnormalized offset times that overlap.
        // Example: radii 0.5 and 0.5 at a flat distance of 0.6 give an overlap of 0.4, and the
        // object moves 0.6 times 0.4, which is 0.24.
        CharacterController cc = m_currentTrans.GetComponent<CharacterController>();
        if (cc != null)
        {
            float ccRadius = cc.radius;
            Collider[] colliders = Physics.OverlapSphere(m_currentTrans.position, ccRadius);
            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].gameObject.layer == LayerMask.NameToLayer("Player"))
                {
                    if (colliders[i].GetComponent<CharacterController>() != null)
                    {
                        float targetRadius = colliders[i].GetComponent<CharacterController>().radius;
                        float distance = TortaDorTools.Get2DDistance(m_currentTrans.position, colliders[i].transform.position, TortaDorTools.AxleType.y);
                        if (distance < (ccRadius + targetRadius))
                        {
                            Vector3 dir = m_currentTrans.position - colliders[i].transform.position;
                            m_currentTrans.position += dir * (ccRadius + targetRadius - distance);
                        }
                    }
                }
            }
        }
    }

    /** 朝怪物自身跑动方向,碰撞到范围性技能时调用 */
    public virtual void HandleHitCollider(Transform hitTrans = null)
    {

    }

    public virtual void MoveToPos(Vector3 position)
    {
        this.SetQuaterniton(this.m_currentTrans.position, position);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        // The default speed is the same 6.525 that GetMoveSpeed returns.
        m_creature.m_speed = 6.525f; 
    }

    public virtual float GetMoveSpeed()
    {
        return 6.525f;
    }

    public virtual void HandleChatPop()
    {
        RTObjectData rtMonsterData = (m_creature as RTObject).m_rtObjectData;
        int chatAnim = rtMonsterData.m_monsterData.m_chatAnim;
        // A chatAnim of -1 plays no animation. A value of 0 blocks AI behaviour for one second of
        // game time. Any other value plays the matching skill animation if that skill exists. The
        // chat event is sent in all cases.
        if (chatAnim != -1)
        {
            if (chatAnim == 0)
            {
                this.m_chatingEndTime = GameRoot.m_gameTime + 1f;
            }
            else if (this.m_skillDic.ContainsKey(rtMonsterData.m_monsterData.m_chatAnim))
            {
                m_currentSkill = this.m_skillDic[chatAnim];
                this.m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
            }
        }
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowMonsterChat, m_creature, rtMonsterData.m_monsterData);
    }
}
