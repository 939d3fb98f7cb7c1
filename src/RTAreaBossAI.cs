/*
 * Drives an area boss that either follows server messages or chases its own target. Each frame,
 * Update lets the base class run, then ends a finished skill animation through UpdateResetAttack,
 * and calls UpdateAttack only when CanBehaviour allows it. SyncSkill and SyncMove switch the input
 * state to ControllBySvr and set the target, skill tag and facing from server data. The tag is
 * later sent back in the PVEBossSkillEnd event. The Idle and ControllBySelf states form a chase
 * loop with separate start and stop distances. GetDistance measures on the ground plane, minus the
 * boss's own collider radius.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class RTAreaBossAI : RTObjectAI
{
    protected MonsterData m_monsterData;

    // Input AI
    private InputAIState m_inputState;
    public enum InputAIState
    {
        None,
        Idle,
        ControllBySvr,
        ControllBySelf,
    }
    /// <summary>
    /// Index from the last SyncSkill message, sent back with the PVEBossSkillEnd event when the
    /// skill animation stops.
    /// </summary>
    public int m_skillTag = 0;
    protected const float SAFE_DISTANCE = 0.8f;	//移动时保持安全距离,防止冲锋检测到该报的有问题

    void Start()
    {
        base.Start();
        Init();
    }

    protected override void Init()
    {
        base.Init();
        // The cast requires the creature's data to be MonsterData; any other type throws an
        // InvalidCastException.
        m_monsterData = (MonsterData)m_creature.m_creatureData;
        m_skillDic.Clear();
        // Skills are keyed by their AI index; Dictionary.Add throws if two attack list entries
        // share one index.
        for (int i = 0; i < m_monsterData.m_attackList.Count; i++ )
        {
            MonsterData.AISkill aiSkill = m_monsterData.m_attackList[i];
            m_skillDic.Add(aiSkill.m_index, aiSkill.m_skill);
        }
        m_targetCreature = null;
        m_layer = gameObject.layer;
        SetEnemyIngoreBlock(false);
        m_isIngoreBlock = false;
        m_skillTag = 0;
        m_inputState = InputAIState.None;
    }

    private bool CanBehaviour()
    {
        // Returns false in the fight, death, attacked, dodge, dizziness and frozen states, so
        // UpdateAttack is skipped while the boss is busy, dead or disabled.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight || m_creature.CreatureState == Creature.CreatureGameState.CGS_Death
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Attacked || m_creature.CreatureState == Creature.CreatureGameState.CGS_Dodge
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            return false;
        }
        return true;
    }

    protected void Update()
    {
        base.Update();
        // This runs before the state check, so an ended animation can put the boss back to Idle
        // and let UpdateAttack run in the same frame.
        UpdateResetAttack();
        if (CanBehaviour())
        {
            UpdateAttack();
        }
    }

    protected override bool CanGoToNext()
    {
        bool bRet = true;
        // Stun, freeze or an unfinished stand-up (game time still before m_standUpBehaviourTime)
        // block the next step and force the state to Idle.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            bRet = false;
        }
        if (GameRoot.m_gameTime < m_creature.m_standUpBehaviourTime)
        {
            bRet = false;
        }
        if (!bRet)
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }

        // Turning happens whatever the result, except while moving. The factor Time.deltaTime * 25
        // is about 0.42 at 60 frames per second, so the boss closes most of the angle within a few
        // frames; Slerp clamps larger factors to 1.
        if(m_targetCreature != null && m_creature.CreatureState != Creature.CreatureGameState.CGS_Move)
        {
            SetQuaterniton(m_currentTrans.position, m_targetCreature.transform.position);
            m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_creature.m_quaternion, Time.deltaTime * 25);
        }
        return bRet;
    }

    protected override void UpdateResetAttack()
    {
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            return;
        }
        if (m_animMgr != null)
        {
            // When the animation manager reports the clip stopped, the boss goes Idle, drops its
            // current skill and stops this component's coroutines. It then posts PVEBossSkillEnd
            // with its object ID, m_skillTag and current position.
            if (m_animMgr.IsStop(0f))
            {
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                m_currentSkill = null;
                StopAllCoroutines();
                EventSys.Instance.AddEventNow(EEventType.PVEBossSkillEnd, new AreaBossSys.PVEBossSkillMoveInfo((m_creature as RTAreaBoss).m_rtObjectData.m_ID, m_skillTag, m_currentTrans.position));
            }
            if (m_animMgr.m_animator != null)
            {
                AnimatorStateInfo info = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                // Past 90% of a non-looping clip on layer 0, the boss stops ignoring blocking, so
                // it collides again before the clip ends.
                if (info.loop == false && info.normalizedTime > 0.9f)
                {
                    SetEnemyIngoreBlock(false);
                }
            }
        }
    }

    public void SyncSkill(SCPVESkill skillInfo)
    {
        // In ControllBySvr, UpdateInputState does nothing, so the self-chase logic stays out until
        // the state changes again.
        ChangeInputState(InputAIState.ControllBySvr);
        Creature target = RealTimePVPSys.Instance.m_data.GetCreatureByRid(skillInfo.target);
        // With a known target the boss faces it. If the rid lookup fails, the target is cleared
        // and the boss faces targetPos lifted to its own height, so only yaw changes.
        if (target != null)
        {
            SetCurTarget(target);
            setCurrentSkill(skillInfo.sid);
            m_skillTag = skillInfo.sindex;
            m_creature.m_quaternion = GetAttackRotation(m_currentTrans, m_targetCreature.gameObject);
        }
        else
        {
            ResetTarget();
            setCurrentSkill(skillInfo.sid);
            m_skillTag = skillInfo.sindex;
            SetQuaterniton(m_currentTrans.position, new Vector3(skillInfo.targetPos.x, m_currentTrans.position.y, skillInfo.targetPos.z));
        }
        // The rotation is applied at once here, unlike the gradual Slerp in CanGoToNext.
        m_currentTrans.rotation = m_creature.m_quaternion;
    }

    public void SyncMove(SCPVEMove moveInfo)
    {
        ChangeInputState(InputAIState.ControllBySvr);
        Creature target = RealTimePVPSys.Instance.m_data.GetCreatureByRid(moveInfo.target);
        if (target != null)
        {
            SetCurTarget(target);
        }
        else
        {
            ResetTarget();
        }
        // The boss faces the next position at its own height; the actual positioning goes to
        // RTAreaBoss.SyncPos with the current and next positions.
        SetQuaterniton(m_currentTrans.position, new Vector3(moveInfo.nextPosition.x, m_currentTrans.position.y, moveInfo.nextPosition.z));
        (m_creature as RTAreaBoss).SyncPos(moveInfo.curPosition, moveInfo.nextPosition);
    }

    /// <summary>
    /// Read once when the component is created; every ChooseTargetList call compares the player's
    /// level against it.
    /// </summary>
    int ConstantsData_501733 = (int)ConstantsData.GetValue(501733);
    protected override List<GameObject> ChooseTargetList()
    {
        List<GameObject> tarGroup = new List<GameObject>();
        // Below the level threshold the list is empty, so the local player is not offered as a
        // target.
        if (CAccMgr.Instance.Level >= ConstantsData_501733)
        {
            tarGroup.Add(CPlayer.GetSelf().m_player.gameObject);
        }
        return tarGroup;
    }

    public void ChangeInputState(InputAIState state)
    {
        m_inputState = state;
    }

    private void UpdateInputState()
    {
        // Idle decides whether to chase and ControllBySelf does the chasing; ControllBySvr and
        // None do nothing here.
        switch (m_inputState)
        {
            case InputAIState.Idle:
                HandleInputIdle();
                break;
            case InputAIState.ControllBySvr:
                break;
            case InputAIState.ControllBySelf:
                HandleFollowTarget();
                break;
            default:
                break;
        }
    }

    private void HandleInputIdle()
    {
        if (m_targetCreature != null)
        {
            // Chasing starts only beyond the follow distance; within it, or with no target, the
            // boss stays Idle.
            if (GetDistance(m_targetCreature.transform.position, m_currentTrans.position) > ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis))
            {
                ChangeInputState(InputAIState.ControllBySelf);
            }
            else
            {
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            }
        }
        else
        {
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
    }

    private void HandleFollowTarget()
    {
        if (m_targetCreature != null)
        {
            // Chasing stops at 0.8 times the follow distance, which is below the start distance.
            // With a follow distance of 5, the boss starts beyond 5 and stops at 4 or less, so it
            // does not flip between states every frame near a single edge.
            if (GetDistance(m_targetCreature.transform.position, m_currentTrans.position) <= ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis) * SAFE_DISTANCE)
            {
                ChangeInputState(InputAIState.Idle);
            }
            else
            {
                SetQuaterniton(m_currentTrans.position, m_targetCreature.transform.position);
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                m_creature.m_speed = m_monsterData.m_moveSpeed;
            }
        }
        else
        {
            ChangeInputState(InputAIState.Idle);
        }
    }

    #region tmp
    public override void MoveToPos(Vector3 position)
    {
        SetQuaterniton(m_currentTrans.position, position);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed;
    }
    #endregion
    protected float GetDistance(Vector3 pos1, Vector3 pos2, float offset = 0)
    {
        // Heights are zeroed so only the ground-plane distance counts.
        pos1.y = 0;
        pos2.y = 0;
        float margin = offset;
        // An offset of 0 means: use the boss's own CharacterController radius times localScale.z.
        // For example, points (0,5,0) and (3,0,4) are 5 apart; radius 0.5 and scale 2 give a
        // margin of 1, so 4 is returned. Without a controller the margin stays 0.
        if (margin == 0)
        {
            CharacterController chararcterController = m_currentTrans.GetComponent<CharacterController>();
            if (chararcterController != null)
            {
                margin = chararcterController.radius * m_currentTrans.localScale.z;
            }
            else
            {
                margin = 0;
            }
        }
        return (pos2 - pos1).magnitude - margin;
    }

    protected Quaternion GetAttackRotation(Transform selfTrans, GameObject targetGB)
    {
        Quaternion initRotation;
        // 保持移动时机器人方向
        if (targetGB != null)
        {
            Vector3 targetPos = targetGB.transform.position - selfTrans.position;
            targetPos.y = 0;
            // A near-zero horizontal vector (target directly above, below or on the boss) keeps
            // the current rotation instead of passing a zero direction to LookRotation.
            if (targetPos.sqrMagnitude > 0.00001f)
            {
                initRotation = Quaternion.LookRotation(targetPos);
            }
            else
            {
                initRotation = selfTrans.rotation;
            }
        }
        else
        {
            initRotation = selfTrans.rotation;
        }
        return initRotation;
    }
}
