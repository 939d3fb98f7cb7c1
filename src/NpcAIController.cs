/*
 * Controls an allied NPC that picks and fights enemy targets, or walks through doors during convoy
 * levels. In convoy levels SetAIState only switches between moving and standby, using a readiness
 * flag set by an NPCMoveIsReady event. Otherwise it makes sure a skill and a live target exist,
 * measures the horizontal distance to the target minus the target's radius, and picks a ranged
 * attack, a melee attack or movement by distance bands. Those bands are wider while the NPC is
 * already moving. Attacks are gated by CanGoToNext, which also counts down a stop timer each time
 * it is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class NpcAIController : AIController
{
    /// <summary>
    /// Seconds between re-choosing a move style while moving.
    /// </summary>
    float m_currentMoveDuration = 3.0f;

    float m_currentMoveBeginTime;
    float m_currentRandomBeginTime;
    float m_idleTime;
    Quaternion m_currentDirection;
    Vector3 m_lastPosition = Vector3.zero;
    GameObject m_attackTarget;
    protected Creature m_attackTargetCreature;
    /// <summary>
    /// Horizontal radius of the attack target, the CharacterController radius times its z scale,
    /// subtracted in distance checks.
    /// </summary>
    float m_attackTargetScale;	
    bool m_isReadyToMove;
    /// <summary>
    /// Reach of the current skill: the skill distance when targetType is 1, otherwise the initial
    /// attack distance.
    /// </summary>
    float m_castDistance = float.MaxValue;

    public override void Init()
    {
        base.Init();
        m_currentMoveBeginTime = 0;
        m_currentRandomBeginTime = 0;
        m_idleTime = 0;
        m_currentMoveDuration = 3.0f;
        m_attackTarget = null;
        m_attackTargetCreature = null;
        m_attackTargetScale = 0;
        m_castDistance = float.MaxValue;
        
        float angle = Random.Range(-180, 180);
        m_currentDirection = Quaternion.AngleAxis(angle, Vector3.up);
        m_lastPosition = Vector3.zero;

        // The handler stores p1 as the readiness flag and re-evaluates state at once, so convoy
        // movement starts or stops without waiting for the next regular update.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.NPCMoveIsReady, delegate(EEventType eventId, object p1, object p2)
        {
            this.m_isReadyToMove = (bool)p1;
            // The 0 passed here doesn't matter: the convoy branch ignores distance, and the other
            // branch recomputes it from positions.
            SetAIState(0);
        });
    }

    public override GameObject GetCurTarget(){
        return m_attackTarget;
    }

    protected override void SetAIState(float distance)
    {
        
        if (GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            if (m_isReadyToMove)
            {
                ChangeAIState(AI_State.AS_MoveToPosition);
            }
            else
            {
                ChangeAIState(AI_State.AS_StandBy);
            }
            return;
        }

        // Picks a skill on demand; without one the NPC keeps its current state.
        if (m_currentSkill == null)
        {
            GetCurrentSkill();
        }

        if (m_currentSkill == null)
        {
            return;
        }

        // A missing, creature-less or dead target is replaced before distances are measured.
        if (!CheckTargetLegal())
        {
            InitTarget();
        }

        if (m_currentSkill.m_targetType == 1)
        {
            m_castDistance = m_currentSkill.m_skillDistance;
        }
        else
        {
            m_castDistance = m_monsterData.m_initAttackDistance;
        }

        // Checked again because InitTarget may find nothing, for example an empty monster list.
        if (!CheckTargetLegal())
        {
            ChangeAIState(AI_State.AS_StandBy);
            return;
        }
            
        distance = GetDistance(m_currentTrans.position, m_attackTarget.transform.position, m_attackTargetScale);
        // While moving, only the SAFE_DISTANCE-scaled bands stop the walk; otherwise the current
        // move continues unchanged.
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
        {
            if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
            {
                m_isRanged = true;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else if (distance <= m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
            {
                m_isRanged = false;
                ChangeAIState(AI_State.AS_AttackHero);
            }
        }
        else
        {
            // Example with init 2, min 5, max 10: distance 3 walks closer, 7 makes a ranged
            // attack, 1 makes a melee attack, and 12 walks on.
            if (distance > m_monsterData.m_initAttackDistance && distance <= m_monsterData.m_minAttackDistance)
            {
                ChangeAIState(AI_State.AS_MoveToPosition);
            }
            else if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance)
            {
                m_isRanged = true;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else if (distance < m_monsterData.m_initAttackDistance)
            {
                m_isRanged = false;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else
            {
                ChangeAIState(AI_State.AS_MoveToPosition);
            }
        }    
    }

    /// <summary>
    /// Returns the flat distance between two points minus a radius, so it can be negative when
    /// shapes overlap. Example: (0,3,0) to (3,0,4) flattens to 5; with a radius 0.5 controller at z
    /// scale 2, the result is 4.
    /// </summary>
    protected float GetDistance(Vector3 pos1,Vector3 pos2,float offset = 0)
    {
        pos1.y = 0;
        pos2.y = 0;
        float radius = offset;
        if (radius == 0)
        {
            // With no explicit offset the radius is always read from m_attackTarget, not from the
            // object at pos2.
            CharacterController chaCtrl = m_attackTarget.GetComponent<CharacterController>();
            if (chaCtrl != null)
            {
                radius = chaCtrl.radius * m_attackTarget.transform.localScale.z;
            }
            else {
                radius = 0;
            }

        }
        float distance = (pos2 - pos1).magnitude - radius;
        return distance;
    }

    private bool CheckTargetLegal()
    {
        bool res = true;
        if (m_attackTarget == null)
        {
            res = false;
        }
        else if (m_attackTargetCreature == null)
        {
            res = false;
        }
        else if (m_attackTargetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            res = false;
        }
        return res;
    }

    protected virtual void InitTarget()
    {
        
        // Skill target type 1 uses the controller's main target; other types look for the nearest
        // eligible enemy.
        if (m_currentSkill.m_targetType == 1)
        {
            m_attackTarget = m_targetGB;
            m_attackTargetCreature = m_targetGB.GetComponent<Creature>();
        }
        else
        {
            m_attackTarget = GetNearestGB();
            if (m_attackTarget != null)
            {
                m_attackTargetCreature = m_attackTarget.GetComponent<Creature>();
            }
        }
        if (m_attackTarget != null)
        {
            CharacterController chaCtrl = m_attackTarget.GetComponent<CharacterController>();
            if (chaCtrl != null)
            {
                // The radius is cached so SetAIState can pass it to GetDistance without looking up
                // the component every update.
                m_attackTargetScale = chaCtrl.radius * m_attackTarget.transform.localScale.z;
            }
            else
            {
                m_attackTargetScale = 0;
            }

        }
    }

    /// <summary>
    /// Returns null when the monster list has no eligible entry.
    /// </summary>
    GameObject GetNearestGB()
    {
        float distanceNear = float.MaxValue;
        GameObject tempTrans = null;

        List<GameObject> monsterList = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        for (int i = 0; i < monsterList.Count; i++)
        {
            // Entries without any of these creature components are skipped.
            if (TortaDorTools.GetComponent<CMonster>(monsterList[i]) == null
                && TortaDorTools.GetComponent<CPlayerMonster>(monsterList[i]) == null
                && TortaDorTools.GetComponent<CBeautyGrilBroken>(monsterList[i]) == null
                && TortaDorTools.GetComponent<ShanZhaiDoorCreature>(monsterList[i]) == null
                && TortaDorTools.GetComponent<NoBoneCreatureBroken>(monsterList[i])==null)
            {
                continue;
            }

            Creature monster = TortaDorTools.GetComponent<Creature>(monsterList[i]);
            if (monster.GetInvincilbe())
            {
                continue;
            }

            CMonster _mon = monsterList[i].GetComponent<CMonster>();
            if (_mon != null)
            {
                // A boss-quality monster within 10 units of the main target wins at once and ends
                // the search.
                if (_mon.m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                {
                    if ((m_targetTrans.position - monsterList[i].transform.position).magnitude < 10)
                    {
                        tempTrans = monsterList[i];
                        break;
                    }
                }
            }


            // Otherwise the closest by full 3D distance from this NPC is kept.
            float distance = (m_currentTrans.position - monsterList[i].transform.position).magnitude;
            if (distance < distanceNear)
            {
                tempTrans = monsterList[i];
                distanceNear = distance;
            }
        }
        return tempTrans;
    }

    protected virtual bool CanGoToNext()
    {
        bool res = true;
        if (GameRoot.m_gameTime < m_creature.m_standUpBehaviourTime)
        {
            res = false;
        }
        // Enforces at least 0.2 seconds between attacks.
        if (GameRoot.m_gameTime - m_lastAttackTime <= 0.2f)
        {
            res = false;
        }

        // Every call counts the stop timer down by a frame, so calling this has a side effect. The
        // checks don't return early, so the countdown happens even when an earlier check already
        // failed.
        if (m_stopLeftTime > 0)
        {
            m_stopLeftTime -= Time.deltaTime;
            res = false;
        }

        return res;
    }

    protected override void HandleAttack()
    {
        if (CanGoToNext())
        {
            PlayAttack();
            base.HandleAttack();
        }
    }

    protected override void PlayAttack()
    {
        // Turns toward the target before the stop check, so a stopped NPC still keeps facing it.
        SetQuaterniton(m_currentTrans.position, m_attackTarget.transform.position);


        if (m_stopLeftTime > 0)
        {
            return;
        }

        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;

        AddAttackInfoList();
    }

    

    protected override void HandleFollowing()
    {
        base.HandleFollowing();
    }

    protected override void HandleMoveToPos()
    {
        base.HandleMoveToPos();
        
        // Every m_currentMoveDuration seconds the move style is re-chosen; on that frame the NPC
        // doesn't steer.
        if (GameRoot.m_gameTime - m_currentMoveBeginTime >= m_currentMoveDuration)
        {
            ChooseMoveStyle(0);
            m_currentMoveBeginTime = GameRoot.m_gameTime;
        }
        else
        {
            if (GameState.GetGameType() == GameType.TYPE_Convoy)
            {
                MoveToPassDoor();
            }
            else
            {
                MoveToPos();
            }
        }
    }

    protected void MoveToPassDoor()
    {
        if (GameTargetManager.CreateInstance().GetCurrentNPCPassDoor() != null)
        {
            // In convoy levels the NPC heads to the current pass door plus its offset; with no
            // door it keeps its previous speed and state.
            SetQuaterniton(m_currentTrans.position, GameTargetManager.CreateInstance().GetCurrentNPCPassDoor().transform.position + m_offsetPoint);
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
            m_creature.m_speed = m_monsterData.m_moveSpeed;
        }
    }

    protected void MoveToPos()
    {
        
        SetQuaterniton(m_currentTrans.position, m_attackTarget.transform.position + m_offsetPoint);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed;
    }	


    public override void HandleHitCollider(Transform hitTrans)
    {
        base.HandleHitCollider( hitTrans);
        if (hitTrans != null)
        {
            // Touching an enemy makes it the attack target, with its radius cached as in
            // InitTarget.
            if (hitTrans.tag.Equals("Enemy"))
            {
                m_attackTarget = hitTrans.gameObject;
                m_attackTargetCreature = hitTrans.GetComponent<Creature>();
                CharacterController chaCtrl = hitTrans.GetComponent<CharacterController>();
                m_attackTargetScale = chaCtrl != null ? chaCtrl.radius * hitTrans.localScale.z : 0;
            }
            if (m_attackTarget == null)
            {
                return;
            }
            float distance = GetDistance(m_currentTrans.position, m_attackTarget.transform.position);
            // Uses the same bands as SetAIState's moving case; otherwise the NPC re-chooses how to
            // approach.
            if (distance >= m_monsterData.m_minAttackDistance && distance <= m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
            {
                m_isRanged = true;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else if (distance <= m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
            {
                m_isRanged = false;
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else
            {
                ChooseMoveStyle(0);
            }
        }
    }
}
