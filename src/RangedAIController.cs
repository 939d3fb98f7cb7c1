/*
 * Ranged monster AI that keeps its distance: it attacks within maximum range, backs away after
 * attacking at close range, and otherwise moves toward the target. SetAIState picks the state each
 * tick. HandleAttack raises m_minAttackNum and HandleEscape clears it, and that count decides when
 * to escape. Each escape ends after a random duration or on reaching a safe distance. While
 * moving, the monster sometimes pauses to attack or stand by, or steers around scene geometry it
 * bumped until a short ray toward the target is clear.
 */
using UnityEngine;

public class RangedAIController : AIController
{
    /// <summary>
    /// Set after the first escape; before that, a single attack is enough to trigger escaping.
    /// </summary>
    private bool m_hasEscape;
    /// <summary>
    /// Attacks played since the last escape, at any range; the escape check separately requires the
    /// target to be within minimum attack distance.
    /// </summary>
    private int m_minAttackNum;
    private const int MIN_DISTANCE_ATTACK_NUM = 3;
    private const int MIN_DISTANCE_MIN_ATT_NUM = 1;
    /// <summary>
    /// Game time at which the current escape began.
    /// </summary>
    private float m_startEscapeTime = 0.0f;
    private const float MAX_ESCAPE_TIME = 1.5f;
    private const float MIN_ESCAPE_TIME = 0.7f;
    /// <summary>
    /// Length of the current escape, drawn at each escape between 0.7 and 1.5 seconds.
    /// </summary>
    private float m_thisEscapeTime = MAX_ESCAPE_TIME;
    // Every m_foundHeroInterval seconds the ranged monster reconsiders attacking or pausing.
    private float m_lastFoundHeroTime;
    private float m_foundHeroInterval = 2f;
    /// <summary>
    /// Attack count needed to escape again once an escape has already happened; redrawn in Init and
    /// at each escape.
    /// </summary>
    private int m_thisMinDistanceAttNum = MIN_DISTANCE_ATTACK_NUM;
    /// <summary>
    /// When set, SetAIState skips all movement and escape choices and only chooses between
    /// attacking and standing by.
    /// </summary>
    public bool m_isCanNotMove;

    public override void Init()
    {
        base.Init();
        m_hasEscape = false;
        m_minAttackNum = 0;
        m_startEscapeTime = 0.0f;
        m_thisMinDistanceAttNum = Random.Range(MIN_DISTANCE_ATTACK_NUM, MIN_DISTANCE_MIN_ATT_NUM + 1);
    }

    protected override void SetAIState(float distance)
    {
        if (!m_isCanNotMove)
        {
            // Escape needs the target inside minimum attack distance plus enough attacks: one
            // before any escape, m_thisMinDistanceAttNum after. For example, the very first close
            // attack triggers an escape on the next tick.
            if ((GetDistance(m_currentTrans.position, m_targetTrans.position, 0.0f) <= m_monsterData.m_minAttackDistance)
                && ((!m_hasEscape && m_minAttackNum >= MIN_DISTANCE_MIN_ATT_NUM) || m_minAttackNum >= m_thisMinDistanceAttNum))
            {
                ChangeAIState(AI_State.AS_Escape);
            }
            else if (m_currentAiState == AI_State.AS_Escape)
            {
                // While escaping, stop at SAFE_DISTANCE times the maximum range or when the drawn
                // escape time runs out; otherwise the escape simply continues.
                if (distance >= (SAFE_DISTANCE * m_monsterData.m_maxAttackDistance))
                {
                    ChangeAIState(AI_State.AS_AttackHero);
                }
                else if ((GameRoot.m_gameTime - m_startEscapeTime) >= m_thisEscapeTime)
                {
                    ChangeAIState(AI_State.AS_AttackHero);
                }
            }
            else if (GameRoot.m_gameTime <= m_nextStopBehaviourTime)
            {
                ChangeAIState(AI_State.AS_StandBy);
            }
            else if (GetDistance(m_currentTrans.position, m_targetTrans.position, 0.0f) <= m_monsterData.m_maxAttackDistance)
            {
                ChangeAIState(AI_State.AS_AttackHero);
                // Zeroing the offset lets the move branch choose a fresh move style the next time
                // movement is needed.
                m_offsetPoint = Vector3.zero;
            }
            else if ((m_currentAiState == AI_State.AS_AttackHero) && (GetDistance(m_currentTrans.position, m_targetTrans.position, 0.0f) <= m_monsterData.m_maxAttackDistance))
            {
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else
            {
                // A new direction over the full 0 to 360 degree range is chosen only when no
                // offset is pending and no obstacle detour is active.
                if ((m_offsetPoint == Vector3.zero) && !m_isFindWayOwn)
                {
                    ChooseMoveStyle(0f, 360f);
                }
                ChangeAIState(AI_State.AS_MoveToPosition);
            }
        }
        else
        {
            if (GetDistance(m_currentTrans.position, m_targetTrans.position, 0.0f) <= m_monsterData.m_maxAttackDistance)
            {
                ChangeAIState(AI_State.AS_AttackHero);
            }
            else
            {
                ChangeAIState(AI_State.AS_StandBy);
            }
        }

        base.SetAIState(distance);
    }

    protected override void HandleMoveToPos()
    {
        base.HandleMoveToPos();

        if (!m_isFindWayOwn)
        {
            // Every m_foundHeroInterval seconds (2 by default) there is a 3 in 10 chance to stop,
            // once at least one attack has been made. Random.Range(0, 10) yields 0 to 9, so values
            // 0 to 2 pass. In range it attacks; otherwise it stands by for 0.5 s.
            if ((GameRoot.m_gameTime - m_lastFoundHeroTime) >= m_foundHeroInterval)
            {
                if ((Random.Range(0, 10) < 3) && (m_attackNum >= MIN_DISTANCE_MIN_ATT_NUM))
                {
                    if (GetDistance(m_currentTrans.position, m_targetTrans.position, 0.0f) <= m_monsterData.m_maxAttackDistance)
                    {
                        ChangeAIState(AI_State.AS_AttackHero);
                    }
                    else
                    {
                        m_nextStopBehaviourTime = GameRoot.m_gameTime + 0.5f;
                        ChangeAIState(AI_State.AS_StandBy);
                    }
                }

                // The check tick returns without calling MoveToPos, so movement resumes on a later
                // frame.
                m_lastFoundHeroTime = GameRoot.m_gameTime;
                return;
            }
            else
            {
                MoveToPos();
            }
        }
        else
        {
            // During a detour, every CHECK_TIME_LIMIT seconds a 3-unit ray is cast toward the
            // target from one unit above the creature. If it hits no solid ColliderBox, the detour
            // ends.
            if (m_checkInterval > CHECK_TIME_LIMIT)
            {
                m_checkInterval = 0.0f;
                bool hasHit = false;

                if (m_targetTrans != null)
                {
                    //得到怪物指向神兵的射线
                    float distance = Vector3.Magnitude(m_currentTrans.position - m_targetTrans.position);
                    Vector3 direction = (m_targetTrans.position - m_currentTrans.position).normalized;
                    RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0), direction, 3f);
                    if (hits != null)
                    {
                        for (int i = 0; i < hits.Length; ++i)
                        {
                            RaycastHit hit = hits[i];

                            //排除场景碰撞
                            if (hit.transform.tag.Equals("ColliderBox") == true)
                            {
                                Collider boxCollider = hit.transform.GetComponent<Collider>();
                                // ColliderBox objects whose collider is a trigger do not count as
                                // blocking.
                                if (boxCollider.isTrigger == false)
                                {
                                    hasHit = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (hasHit == false)
                {
                    m_isFindWayOwn = false;
                }
            }

            // While detouring, the creature keeps walking at move speed along the heading set in
            // HandleHitCollider.
            m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
            m_creature.m_speed = m_monsterData.m_moveSpeed;
        }
    }

    public override void HandleHitCollider(Transform hitTrans = null)
    {
        base.HandleHitCollider(hitTrans);

        if (hitTrans != null)
        {
            if (hitTrans.tag.Equals("ColliderBox") == true)
            {
                // Hitting scene geometry turns the creature using GetRationToMove toward the
                // target with 15 and starts a detour. The small-length check avoids calling
                // LookRotation on a near-zero vector.
                Vector3 fwd = m_currentTrans.TransformDirection(Vector3.forward);
                Quaternion point = GetRationToMove(m_targetTrans.transform, 15);
                if ((point * fwd - fwd).sqrMagnitude > 0.00001f)
                {
                    m_creature.m_quaternion = Quaternion.LookRotation(point * fwd - fwd);
                }

                m_currentTrans.rotation = m_creature.m_quaternion;
                m_isFindWayOwn = true;
                return;
            }
            else if (hitTrans.tag.Equals("Player") == true)
            {
                Vector3 hero = GameTargetManager.CreateInstance().GetPlayer().transform.position;
                float aa = GetDistance(m_currentTrans.position, hero, 0);

                // Bumping a player makes that player the new target.
                m_targetGB = hitTrans.gameObject;
                m_targetTrans = m_targetGB.transform;
                m_targetCreature = m_targetGB.GetComponent<Creature>();
            }

            // For any hit that is not scene geometry, it attacks if the target is in range;
            // otherwise it picks a new random direction.
            if (GetDistance(m_currentTrans.position, m_targetTrans.position, 0.0f) <= m_monsterData.m_maxAttackDistance)
            {
                ChangeAIState(AI_State.AS_AttackHero);
            }

            else
            {
                ChooseMoveStyle(0f, 360f);
            }
        }
    }

    protected override void HandleAttack()
    {
        // Nothing is counted until CanGoToNext allows the next action, so m_minAttackNum only
        // rises for attacks actually played.
        if (CanGoToNext() == false)
        {
            return;
        }

        ++m_minAttackNum;
        PlayAttack();
        base.HandleAttack();
    }

    protected override void HandleEscape()
    {
        // Only the first call of an escape draws new timings and a facing built from target to
        // self, the reverse order of following. Later calls find m_hasEscape set and the count at
        // zero, so they just keep moving.
        if (!m_hasEscape || m_minAttackNum >= MIN_DISTANCE_MIN_ATT_NUM)
        {
            m_startEscapeTime = GameRoot.m_gameTime;
            m_thisEscapeTime = Random.Range(MIN_ESCAPE_TIME, MAX_ESCAPE_TIME);
            m_thisMinDistanceAttNum = Random.Range(MIN_DISTANCE_ATTACK_NUM, MIN_DISTANCE_MIN_ATT_NUM + 1);

            SetQuaterniton(m_targetTrans.position, m_currentTrans.position);
        }

        m_hasEscape = true;
        m_minAttackNum = 0;
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed;

        base.HandleEscape();
    }

    protected void Update()
    {
        base.Update();
        // Advances the detour check timer read by HandleMoveToPos.
        m_checkInterval += Time.deltaTime;
    }
}
