/*
 * Decides how a melee monster approaches and engages its target. SetAIState picks between a short
 * forced standby, attacking and moving. HandleMoveToPos either walks a timed route with an
 * occasional pause or attack, or follows its own heading after hitting an obstacle. A collision
 * with a "ColliderBox" turns the monster and switches it into that own-heading mode. A periodic
 * raycast ends the mode once the way ahead is clear, with the interval counted in Update.
 */
using UnityEngine;
using System;

public class MeleeAIController : AIController
{
    protected override void SetAIState(float distance)
    {
        // A pause set by HandleMoveToPos takes priority over everything, so the monster waits
        // until m_nextStopBehaviourTime passes.
        if (GameRoot.m_gameTime <= m_nextStopBehaviourTime)
        {
            ChangeAIState(AI_State.AS_StandBy);
        }
        else if (distance <= 0.1f)
        {
            ChangeAIState(AI_State.AS_AttackHero);
            // Clearing the offset makes the next approach pick a new move style.
            m_offsetPoint = Vector3.zero;

        }
        else if (m_currentAiState == AI_State.AS_AttackHero &&
            GetDistance(m_currentTrans.position, m_targetTrans.position) <=
            m_monsterData.m_initAttackDistance)
        {
            ChangeAIState(AI_State.AS_AttackHero);
        }
        else
        {
            // A new move style is chosen only when no offset is active and the monster isn't
            // steering around an obstacle, so an ongoing approach is not replanned every update.
            if(m_offsetPoint == Vector3.zero &&!m_isFindWayOwn)
            ChooseMoveStyle(m_monsterData.m_initAttackDistance);
            ChangeAIState(AI_State.AS_MoveToPosition);
        }
        base.SetAIState(distance);
    }

    protected override void HandleMoveToPos()
    {
        base.HandleMoveToPos();
        if (m_isFindWayOwn)
        {
            // The ray is cast at most once per CHECK_TIME_LIMIT seconds, using the time that
            // Update accumulates.
            if (m_checkInterval > CHECK_TIME_LIMIT)
            {
                m_checkInterval = 0;
                bool bFindWay = false;
                if (m_targetTrans != null)
               {
                    float dis = (m_currentTrans.position - m_targetTrans.position).magnitude;
                    // The ray points from this monster toward the target, so it looks ahead of the
                    // monster, 3 units long and 1 unit above its feet.
                    Vector3 dir = (m_targetTrans.position - m_currentTrans.position).normalized;
                    RaycastHit[] hres = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0), dir, 3.0f);
                    if (hres != null)
                    {
                        for (int i = 0; i < hres.Length; i++)
                        {
                            RaycastHit hit = hres[i];
                            // Only a solid "ColliderBox" counts as still blocking; trigger volumes
                            // are ignored.
                            if (hit.transform.tag.Equals("ColliderBox") && !hit.transform.GetComponent<Collider>().isTrigger)
                            {
                                bFindWay = true;
                                break;
                            }
                        }
                    }
                }
                // With no solid box ahead, the monster leaves own-heading mode and returns to
                // normal movement on the next update.
                if (!bFindWay)
                {
                    m_isFindWayOwn = false;
                }
            }
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
            m_creature.m_speed = m_monsterData.m_moveSpeed;
        }
        else
        {
            if (GameRoot.m_gameTime - m_moveToPosStartTime >= m_moveToPosDuration)
            {
                // Roughly 30 percent chance per elapsed walk, and only after at least one attack,
                // of breaking off: attack if in range, otherwise pause for half a second.
                if ((UnityEngine.Random.Range(0, 10) < 3) && m_attackNum >= 1)
                {
                    if (GetDistance(m_currentTrans.position, m_targetTrans.position) <= m_monsterData.m_initAttackDistance)
                    {
                        ChangeAIState(AI_State.AS_AttackHero);
                    }
                    else
                    {
                        m_nextStopBehaviourTime = GameRoot.m_gameTime + 0.5f;
                        ChangeAIState(AI_State.AS_StandBy);
                    }
                }
                // The walk timer restarts whether or not the roll succeeded, so the roll happens
                // once per walk duration.
                m_moveToPosStartTime = GameRoot.m_gameTime;
            }
            else
            {
                MoveToPos();
            }
        }
    }

    public override void HandleHitCollider(Transform hitTrans)
    {
        base.HandleHitCollider(hitTrans);
        if (m_targetTrans == null || m_currentTrans == null || m_monsterData == null)
        {
            return;
        }
        if (hitTrans != null)
        {
            if (hitTrans.tag.Equals("ColliderBox"))
            {               
                if (GameState.GetGameType() != GameType.TYPE_GuildAttackCity)
                {
                    // The new facing is along the difference between the rotated and unrotated
                    // forward vectors. It is applied only when that difference is non-zero,
                    // because LookRotation needs a non-zero direction.
                    Vector3 v_0 = m_currentTrans.TransformDirection(Vector3.forward);
                    Quaternion toRotation = GetRationToMove(m_targetTrans, 15);
                    Vector3 v_1 = toRotation * v_0;
                    if ((v_1 - v_0).sqrMagnitude > 0.00001f)
                    {
                        m_creature.m_quaternion = Quaternion.LookRotation(v_1 - v_0);
                    }
                    m_currentTrans.rotation = m_creature.m_quaternion;
                    // Own-heading mode keeps the monster walking along this facing until the
                    // raycast in HandleMoveToPos finds the way clear.
                    m_isFindWayOwn = true;
                }
            }
            else
            {
                // Touching the player makes the hit object the new target.
                if (hitTrans.tag.Equals("Player") && GameTargetManager.CreateInstance().GetPlayer() != null)
                {
                    GetDistance(m_currentTrans.position, GameTargetManager.CreateInstance().GetPlayer().transform.position);
                    m_targetGB = hitTrans.gameObject;
                    m_targetTrans = m_targetGB.transform;
                    m_targetCreature = m_targetGB.GetComponent<Creature>();
                }
                if (GetDistance(m_currentTrans.position, m_targetTrans.position) <= m_monsterData.m_initAttackDistance)
                {
                    ChangeAIState(AI_State.AS_AttackHero);
                }
                else
                {
                    ChooseMoveStyle(m_monsterData.m_initAttackDistance);
                }
            }        
            
        }              
    }

    protected override void HandleAttack()
    {
        if (!CanGoToNext())
        { return; }
        PlayAttack();
        base.HandleAttack();
    }

    protected void Update()
    {
        base.Update();
        // Accumulates the time since the last obstacle raycast.
        m_checkInterval += Time.deltaTime;
    }
}
