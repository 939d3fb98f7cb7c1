/*
 * Monster controller. Init builds the skill dictionary from the monster data, records the scene
 * type and enters the scene's idle state. RegisterAIState creates one set of states per scene
 * type: CountryBorder gets Idle, Patrol, Attack and Return, and every other scene gets the
 * TeamFuben states plus Return. GetStateByType returns null for any type without an instance, so
 * changing to such a type leaves no active state. Each Update first resets finished attacks, then
 * ticks the current state when behaviour is allowed.
 */
using UnityEngine;

public class RTMonsterAI : RTObjectAI
{
    /** 场景类型 */
    protected RTObjectData.RTObjectSceneType m_sceneType;

    protected RTPatrolState m_patrolState;
    protected RTIdleState m_idleState;
    protected RTAttackState m_attackState;
    protected RTReturnState m_returnState;
    protected RTTeamFubenAttackState m_teamFubenAttackState;
    protected RTTeamFubenIdleState m_teamFubenIdleState;

    public bool m_needResetToBornPos = false;

    protected MonsterData m_monsterData
    {
        get
        {
            // The creature is cast to RTMonster on every access, so this property requires the
            // creature to be an RTMonster with object data.
            return (m_creature as RTMonster).m_rtObjectData.m_monsterData;
        }
    }

    void Start()
    {
        base.Start();

        Init();
    }

    protected override void Init()
    {
        base.Init();

        // Resetting to None keeps the ChangeState inside SetIdle from being skipped as a change to
        // the same type.
        this.CurStateType = RTObjectAI.StateType.None;

        this.m_skillDic.Clear();
        for (int i = 0; i < this.m_monsterData.m_attackList.Count; i++)
        {
            MonsterData.AISkill aiSkill = this.m_monsterData.m_attackList[i];
            // Each AISkill's index becomes the key that entries in the near and far skill order
            // lists refer to.
            this.m_skillDic.Add(aiSkill.m_index, aiSkill.m_skill);
        }

        this.m_targetCreature = null;
        // The original layer is stored so that SetEnemyIngoreBlock(false) can restore it later.
        this.m_layer = this.gameObject.layer;
        this.SetEnemyIngoreBlock(false);
        m_isIngoreBlock = false;

        RTMonster rtMonster = m_creature as RTMonster;
        if (rtMonster != null && rtMonster.m_rtObjectData != null)
        {
            m_sceneType = rtMonster.m_rtObjectData.m_rtObjectSceneType;
        }

        SetIdle();
    }

    private void SetIdle()
    {
        // CountryBorder monsters start in Idle; every other scene type starts in TeamFubenIdle.
        if (m_sceneType == RTObjectData.RTObjectSceneType.CountryBorder)
            ChangeState(RTObjectAI.StateType.Idle);
        else
            ChangeState(RTObjectAI.StateType.TeamFubenIdle);
    }

    public void InitState()
    {
        m_targetCreature = null;
        SetIdle();
    }

    protected override void RegisterAIState()
    {
        // Init calls base.Init, and so this method, before SetIdle, so the states exist before the
        // first ChangeState. If the creature is not an RTMonster with data, no states are created.
        RTMonster rtMonster = m_creature as RTMonster;
        if (rtMonster != null && rtMonster.m_rtObjectData != null)
        {
            if (rtMonster.m_rtObjectData.m_rtObjectSceneType == RTObjectData.RTObjectSceneType.CountryBorder)
            {
                m_idleState = new RTIdleState(this);
                m_patrolState = new RTPatrolState(this);
                m_attackState = new RTAttackState(this);
                m_returnState = new RTReturnState(this);
                m_teamFubenAttackState = null;
                m_teamFubenIdleState = null;
            }
            else
            {
                m_idleState = null;
                m_patrolState = null;
                m_attackState = null;
                m_teamFubenAttackState = new RTTeamFubenAttackState(this);
                m_teamFubenIdleState = new RTTeamFubenIdleState(this);
                m_returnState = new RTReturnState(this);
            }
        }
    }

    public override RTAIBaseState GetStateByType(RTObjectAI.StateType type)
    {
        RTAIBaseState rtAIState = null;
        switch (type)
        {
            case RTObjectAI.StateType.Idle:
                rtAIState = m_idleState;
                break;
            case RTObjectAI.StateType.Attack:
                rtAIState = m_attackState;
                break;
            case RTObjectAI.StateType.Patrol:
                rtAIState = m_patrolState;
                break;
            case RTObjectAI.StateType.Return:
                rtAIState = m_returnState;
                break;
            case RTObjectAI.StateType.TeamFubenAttack:
                rtAIState = m_teamFubenAttackState;
                break;
            case RTObjectAI.StateType.TeamFubenIdle:
                rtAIState = m_teamFubenIdleState;
                break;
        }
        return rtAIState;
    }

    protected void Update()
    {
        // This runs before the state tick, so an attack animation that has just stopped frees the
        // creature to idle before the state decides what to do.
        UpdateResetAttack();

        if (CanBehaviour() && CurState != null)
        {
            this.CurState.OnUpdate();
        }
        base.Update();
    }

    protected override bool CanBehaviour()
    {
        return base.CanBehaviour();
    }

    protected override void GetCurrentSkill()
    {
        int index;
        // Steps cyclically through the near or far order list chosen by m_isRanged. Example with
        // near order [0, 3, 5], cursor 0, forceAttack set and rage type above 0: the cursor skips
        // 0, picks skill 3 and ends at 2. Without that, entry 0 makes the creature idle with no
        // skill. A cursor at or past the list length leaves the current skill unchanged.
        if (!m_isRanged)
        {
            if (m_nearSkillIndex >= m_monsterData.m_nearSkillOrder.Count)
            {
                return;
            }
            index = m_monsterData.m_nearSkillOrder[m_nearSkillIndex];
            if (forceAttack && m_creature.m_rageType > 0)
            {
                while (index == 0)
                {
                    m_nearSkillIndex++;
                    m_nearSkillIndex %= m_monsterData.m_nearSkillOrder.Count;
                    index = m_monsterData.m_nearSkillOrder[m_nearSkillIndex];
                }
            }
            setCurrentSkill(index);
            m_nearSkillIndex++;
            m_nearSkillIndex %= m_monsterData.m_nearSkillOrder.Count;
        }
        else
        {
            if (m_farSkillIndex >= m_monsterData.m_farSkillOrder.Count)
            {
                return;
            }
            index = m_monsterData.m_farSkillOrder[m_farSkillIndex];
            if (forceAttack && m_creature.m_rageType > 0)
            {
                while (index == 0)
                {
                    m_farSkillIndex++;
                    m_farSkillIndex %= m_monsterData.m_farSkillOrder.Count;
                    index = m_monsterData.m_farSkillOrder[m_farSkillIndex];
                }
            }
            setCurrentSkill(index);
            m_farSkillIndex++;
            m_farSkillIndex %= m_monsterData.m_farSkillOrder.Count;
        }
    }

   public override void MoveToPos(Vector3 position)
    {
        this.SetQuaterniton(m_currentTrans.position, position);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        // Unlike the base version, move speed comes from the monster data.
        m_creature.m_speed = this.m_monsterData.m_moveSpeed;
    }

    public override void HandleHitCollider(Transform hitTrans = null)
    {
        // Only border and TeamFuben monsters react to area-skill hits. The first hit sends the
        // monster to Return. A hit while it is already returning sends it to its idle state, and
        // in TeamFuben it also sets m_needResetToBornPos.
        if (m_sceneType == RTObjectData.RTObjectSceneType.CountryBorder || m_sceneType == RTObjectData.RTObjectSceneType.TeamFuben)
        {
            if (CurStateType != RTObjectAI.StateType.Return)
            {
                this.ChangeState(RTObjectAI.StateType.Return);
            }
            else
            {
                if (m_sceneType == RTObjectData.RTObjectSceneType.TeamFuben)
                {
                    m_needResetToBornPos = true;
                    ChangeState(RTObjectAI.StateType.TeamFubenIdle);
                }
                else
                    ChangeState(RTObjectAI.StateType.Idle);
            }
        }
    }

}
