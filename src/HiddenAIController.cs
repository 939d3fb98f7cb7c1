/*
 * Drives a wandering monster that lives for a fixed time and then disappears. Its first state
 * update outside the monster standby phase stamps a birth time and posts a countdown message for
 * the UI. The overridden state handlers then cycle it through timed random walks, brief attacks,
 * standby facing the target and escape when the target comes close. A single heading,
 * m_currentDirection, is shared by the move, standby and collision handlers. ChangeMoveDirection
 * only replaces it once the creature has turned to within 10 degrees of it.
 */
using UnityEngine;

public class HiddenAIController : AIController
{
    /// <summary>
    /// Desired walking heading; movement slerps the creature toward it, and standby overwrites it
    /// with the creature's facing.
    /// </summary>
    Quaternion m_currentDirection;

    /// <summary>
    /// Game time of the first state update; 0 means the lifetime clock has not started yet.
    /// </summary>
    float m_bornTime;
    float m_distance;
    bool m_bHadDisapearChat;
    public override void Init()
    {
        base.Init();
        // The integer overload gives a whole angle from -180 to 179.
        float angle = Random.Range(-180, 180);
        m_currentDirection = Quaternion.AngleAxis(angle, Vector3.up);
        m_bHadDisapearChat = false;
    }

    protected override void SetAIState(float distance)
    {
        // Before birth the monster stays inert during the level's monster standby phase; once
        // born, this early exit no longer applies.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy 
            && m_bornTime == 0)
        { return; }
        if (m_bornTime == 0)
        {
           
            m_bornTime = GameRoot.m_gameTime;
            EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
            eventSys.AddEvent(EEventType.UI_Msg_AddHidenMonsterCutdownTime, m_creature, m_bornTime);
        }

        m_distance = distance;

        // Lifetime check runs before any other state logic, so an expired monster switches to
        // disappear whatever it was doing.
        if ((GameRoot.m_gameTime - m_bornTime) >= ConstantsData.GetValue(EnumConstants.EC_HideMonsterLifeTime))
        {
            ChangeAIState(AI_State.AS_Disapper);
            return;
        }
        if (m_currentAiState == AI_State.AS_MoveToPosition)
        {            
            // Too far from the target while walking makes it stop and wait instead of walking on.
            if (distance > m_monsterData.m_maxAttackDistance)
            {
                ChangeAIState(AI_State.AS_StandBy);
            }
            else
            {
                // Example: a 4 second walk started at time 10 turns into an attack at time 14 or
                // later, with a fresh random heading for afterwards.
                if (GameRoot.m_gameTime - m_moveToPosStartTime >= m_moveToPosDuration)
                {
                    ChangeAIState(AI_State.AS_AttackHero);
                    ChangeMoveDirection(false);
                }
            }
        }
        if (m_currentAiState == AI_State.AS_StandBy)
        {
            // The target closing inside the initial attack distance makes a waiting monster flee.
            if (distance < m_monsterData.m_initAttackDistance)
            {
                ChangeAIState(AI_State.AS_Escape);
            }
        }
        // Any other state that has returned the creature to idle starts a new walk of 3 to 5 whole
        // seconds with a turn back.
        if (m_currentAiState != AI_State.AS_MoveToPosition && m_creature.CreatureState == Creature.CreatureGameState.CGS_Idle &&
            m_currentAiState != AI_State.AS_StandBy)
        {
            m_currentAiState = AI_State.AS_MoveToPosition;
            m_moveToPosStartTime = GameRoot.m_gameTime;
            m_moveToPosDuration = Random.Range(3, 6);
            ChangeMoveDirection(true);
        }
        base.SetAIState(distance);
    }

    protected override void HandleAttack()
    {
        base.HandleAttack();
        int randSkill = Random.Range(0, m_monsterData.m_attackList.Count);
        m_currentSkill = m_monsterData.m_attackList[randSkill].m_skill;
        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;

    }

    protected override void HandleStandBy()
    {
        base.HandleStandBy();
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Standby;
        m_creature.m_speed = 0.0f;
        if (m_creature.CreatureState != m_animMgr.AnimState)
        {
            m_animMgr.playStandby(m_creature.m_speed, "standby");
        }
        // Turns toward the target with a slerp factor of deltaTime times 25, about 0.42 per frame
        // at 60 fps, so it lines up in a few frames.
        Quaternion targetQua = Quaternion.LookRotation(m_targetGB.transform.position - transform.position, Vector3.up);
        m_creature.m_quaternion = Quaternion.Slerp(transform.rotation, targetQua, Time.deltaTime * 25.0f);
        m_currentTrans.rotation = m_creature.m_quaternion;
        // Copying the facing here makes the next ChangeMoveDirection see an angle under 10 degrees
        // and allows a new heading.
        m_currentDirection = m_creature.m_quaternion;
    }
    protected override void HandleMoveToPos()
    {
        base.HandleMoveToPos();
        // Gradual turn toward the chosen heading; ChangeMoveDirection does nothing until this turn
        // is almost complete.
        m_creature.m_quaternion = Quaternion.Slerp(m_creature.m_quaternion, m_currentDirection, Time.deltaTime * 25.0f);

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed;
    }

    public override void HandleHitCollider(Transform hitTrans)
    {
        base.HandleHitCollider(hitTrans);
        if (hitTrans != null)
        {
            if (m_currentAiState == AI_State.AS_MoveToPosition)
            {
                // Bumping into anything while walking reverses the heading, provided the previous
                // turn has finished.
                ChangeMoveDirection(true);
            }
        }
    }

    protected override void HandleDisspper()
    {
        base.HandleDisspper();
        m_creature.SetIsInvincible(true);
    }

    void ChangeMoveDirection(bool forceTrunBack)
    {
        // Headings are only replaced when the creature faces within 10 degrees of the current one,
        // so repeated calls mid-turn are ignored.
        if (Quaternion.Angle(m_currentDirection, m_creature.m_quaternion) < 10)
        {
            if (forceTrunBack)
            {
                Vector3 angle = m_currentDirection.eulerAngles;
                // Adds 150 to 209 degrees of yaw, sending the monster roughly back the way it
                // came.
                angle.y += UnityEngine.Random.Range(150, 210);
                m_currentDirection.eulerAngles = angle;
            }
            else
            {
                float angle = Random.Range(-180, 180);
                m_currentDirection = Quaternion.AngleAxis(angle, Vector3.up);
            }
        }
    }
}
