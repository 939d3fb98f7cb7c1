/*
 * Moves the player toward the shared target. While looking for a door, or while far from the
 * convoy target, it paths with the NavMeshAgent if m_isUseNavAgent is set, keeping a follow gap on
 * convoy levels; otherwise it walks directly by setting the player's speed and facing. A missing
 * or dead target sends control back to search, and coming within weapon attack distance switches
 * to attack. The static m_isInAgentMove flag records that a destination was already given, so
 * later calls only watch progress instead of setting a new path.
 */
using UnityEngine;
using System;

/// <summary>
/// 自动移动状态
/// </summary>
public class AutoAttackStateMove : AutoAttackState
{
	private NavMeshAgent agent = null;
	/// <summary>
	/// Cleared every time this state disables the agent, so the next path call sets a new
	/// destination.
	/// </summary>
	public static bool m_isInAgentMove = false;//正在移动，判断当前状态，方便取消移动
	/// <summary>
	/// The base speed is scaled by the creature's m_moveSpeedAdd; for example, a value of 1.2 gives
	/// a speed of 7.83.
	/// </summary>
	private const float m_moveSpeed = 6.525f;
    /// <summary>
    /// Set to 5 on BeautyGirl1 levels and 15 on convoy levels whenever a target exists.
    /// </summary>
    public float m_searchCreatureDistance = 15.0f;
    /// <summary>
    /// On convoy levels, no new path is set while the player is closer than this to the target
    /// point.
    /// </summary>
    private const float m_convoyFollowDistance = 6;
    public bool m_isWaitInFollow = false;//护送保持一定距离才停下

	public bool m_isFarFormConvoyOb = false;
	public override void UpdateCheck()
	{
        // While jumping, the whole check is skipped and the state stays unchanged.
        if (JumpTriggerBoxColider.isJumping)
        {
            return;
        }
		base.UpdateCheck ();
		// Recomputed on every call; only a convoy level with a target can set it to true.
		m_isFarFormConvoyOb = false;
		//获取搜索怪物的距离
		if (GameType.TYPE_BeautyGirl1 == GameState.GetGameType() || GameType.TYPE_Convoy == GameState.GetGameType()) {
			//取得移动和搜索的距离
			if (null != m_target) {
				//护送关：切换怪物搜索距离
				if (GameType.TYPE_BeautyGirl1 == GameState.GetGameType ()) {
					m_searchCreatureDistance = 5.0f;
				} else {
					//护送关：切换怪物搜索距离
					m_searchCreatureDistance = 15.0f;
				}

				//取得目标和主角的距离
				//如果是护送关
				if (GameType.TYPE_Convoy == GameState.GetGameType ()) {
					// For example, standing 20 units from the convoy target exceeds 15, so the
					// path-following branch below is taken.
					if (Vector3.Magnitude (AutoAttackSys.instance.GetPlayer ().transform.position - m_target.transform.position) > m_searchCreatureDistance) {
						//跟随过程中
						m_isFarFormConvoyOb = true;
					} else {
						m_isFarFormConvoyOb = false;
					}
				}
			}
			// Cleared on every call on these two level types, before the movement branches below
			// read it.
			m_isWaitInFollow = false;
		}

        // The path-following branch, taken while looking for a door or when far from the convoy
        // target.
        if (AutoAttackSys.instance.m_lookingDoor || m_isFarFormConvoyOb)
        {
            if (null == m_target)
            {
                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
                return;
            }
            
            if (GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent)
            {
                if (AutoAttackSys.instance.GetPlayerCtrl().CanMove())
                {
                    Vector3 target_point = Vector3.zero;

                    // With no child named "Cube", the player aims at the target itself, shifted 3
                    // units along world -Z on convoy levels; otherwise the player aims at that
                    // child's position.
                    if (TortaDorUITools.GetTrans(m_target.transform, "Cube")==null)
                    {
						if (GameType.TYPE_Convoy == GameState.GetGameType ()) {
							target_point = m_target.transform.position + Vector3.back*3; 
						} else {
							target_point = m_target.transform.position;
						}
                    }
                    else
                    { 
                        target_point = TortaDorUITools.GetTrans(m_target.transform, "Cube").position;
                    }
                    Transform selfTrans = AutoAttackSys.instance.GetPlayer().transform;
                    // Keeps m_quaternion equal to the current facing, so the rotation value does
                    // not fight the agent's steering.
                    AutoAttackSys.instance.GetPlayer().m_quaternion = selfTrans.rotation;
					//判断是否处于等待保护中
					if (m_isWaitInFollow) {
						if (GameType.TYPE_Convoy == GameState.GetGameType ()) {
							if (Vector3.Magnitude (selfTrans.position - target_point) > m_convoyFollowDistance) {
								m_isWaitInFollow = false;
							}
						}
						return;
					}

                    // On the first call, this enables the agent, sets a very high acceleration,
                    // picks a speed and sets the destination once. Later calls take the else
                    // branch, which only checks for arrival.
                    if (!m_isInAgentMove)
                    {
                        agent = AutoAttackSys.instance.GetNavMeshAgent();
                        agent.enabled = true;
                        agent.acceleration = 10000f;
						//护送关，距离最低限
						if (GameType.TYPE_Convoy == GameState.GetGameType ()) {
							// On convoy levels within 6 units, no path is set; if monsters remain,
							// an AutoAttackSearchDoor event with false is raised.
							if (Vector3.Magnitude(selfTrans.position - target_point) < m_convoyFollowDistance ) {
								if (GameTargetManager.CreateInstance ().getMonsterRemainNum (PointType.PT_Monster) > 0) {
									GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, false);
									m_isWaitInFollow = false;
								}
								return;
							} 
						}
                        selfTrans.LookAt(new Vector3(target_point.x, selfTrans.position.y, target_point.z));
                        // During a skill move, the current skill's move speed is used; otherwise
                        // the player is put in CGS_Move with the scaled base speed.
                        if (AutoAttackSys.instance.GetPlayerCtrl().m_isSkillMove && AutoAttackSys.instance.GetPlayerCtrl().GetCurrrentSkill() != null)
                        {
                            agent.speed = AutoAttackSys.instance.GetPlayerCtrl().GetCurrrentSkill().m_moveSpeed;
                        }
                        else
                        {
                            AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Move;
                            agent.speed =  AutoAttackSys.instance.GetPlayer().m_creatureData.m_moveSpeedAdd * m_moveSpeed;
                        }
                        //用于控制动作的播放
                        AutoAttackSys.instance.GetPlayer().m_speed = 0.0f;
                        agent.SetDestination(target_point);
                        m_isInAgentMove = true;
                    }
                    else
                    {
                        if (agent.enabled)
                        {

                                // Keeps the player in CGS_Move while the agent runs, except during
                                // a skill move.
                                if (AutoAttackSys.instance.GetPlayer().CreatureState != Creature.CreatureGameState.CGS_Move && (!AutoAttackSys.instance.GetPlayerCtrl().m_isSkillMove))
                                   
                                    AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Move;
							if (GameType.TYPE_Convoy == GameState.GetGameType ()) {
								// On a convoy level, arriving within 3 units stops the agent and
								// sets the player to idle. If no monsters remain and the level is
								// not complete, AutoAttackSearchDoor with true is raised, but only
								// when not looking for a door, since the far flag was just
								// cleared. Otherwise AutoAttackSearchDoor with false is raised.
								if ((Vector3.Magnitude(selfTrans.position - target_point)) < 3.0f) {
									m_isWaitInFollow = true;
									m_isInAgentMove = false;
									agent.enabled = false;
									m_isFarFormConvoyOb = false;
									AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Idle;
									//2015.12.26 并非胜利，还需继续看，进入下面搜索鬼门关的分支。由于m_isWaitInFollow为真，一直无法发送随机搜索门事件。故调整位置，放到上面，并加入游戏状态判断屏蔽之。
									if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 0 && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
									{
										AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Idle;
										if (!m_isFarFormConvoyOb && !AutoAttackSys.instance.m_lookingDoor)
										{

											GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true);
											return;
										}
									}
									else
									{
										GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, false);
										return;
									}
								}
								else if (Mathf.Abs(GetDistance(target_point)) <= 0.001f)
								{
									AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Idle;
									m_isInAgentMove = false;
									agent.enabled = false;
									return;
								}
							} else if (Mathf.Abs(GetDistance(target_point)) <= 0.001f) {
								AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Idle;
								m_isInAgentMove = false;
								agent.enabled = false;
								return;
							}
                        }
                    }

                }
                else
                {
                    // The player cannot move, so the path is dropped and given again once movement
                    // is allowed.
                    m_isInAgentMove = false;
                    if (null != agent)
                    {
                        agent.enabled = false;
                    }
                }
            }
            else
            {
                // Without the agent, the player faces the target and moves directly.
                Transform selfTrans = AutoAttackSys.instance.GetPlayer().transform;
                SetRotate(selfTrans);
                if (AutoAttackSys.instance.GetPlayerCtrl().CanMove())
                    Move();
            }
        }
        else if (null == m_target||((!m_target.name.Contains("trigger"))&&(TortaDorTools.GetComponent<Creature>(m_target).CreatureState == Creature.CreatureGameState.CGS_Death||TortaDorTools.GetComponent<Creature>(m_target).CreatureState == Creature.CreatureGameState.CGS_Dispapper)))
        {
			// The target is gone, or it is an object not named "trigger" whose Creature is dead or
			// has disappeared. Search resumes unless a skill is still in action.
			if(!AutoAttackStateAttack.m_isInSkillAction)
        	{
				 AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
                return;
			}
        }
        else
        {
            // The chasing branch turns off the agent, steers by facing, and hands over to attack
            // once within weapon distance and the controller does not report IsCurrentHard.
            Transform selfTrans = AutoAttackSys.instance.GetPlayer().transform;
            SetRotate(selfTrans);
            if (AutoAttackSys.instance.GetPlayerCtrl().CanMove())
            {
                //关闭移动方式agent                   
                m_isInAgentMove = false;
                agent = AutoAttackSys.instance.GetNavMeshAgent();
                if (null != agent)
                {
                    agent.enabled = false;
                }
                Move();
            }
			float get2monsterdis = 0;
			get2monsterdis = TortaDorTools.Get2MonsterDis(selfTrans, m_target.transform);
			if ( get2monsterdis <= EquipSys.Instance.GetCurrentWeaponAttackDistance() && !AutoAttackSys.instance.GetPlayerCtrl().IsCurrentHard())
            {
                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateAttack);
                m_isInAgentMove = false;
                if (null != agent)
                {
                    agent.enabled = false;
                }
                m_isFarFormConvoyOb = false;
            }

        }
    }

    /// <summary>
    /// During a skill move, the speed comes from the current skill and the creature state is left
    /// alone; if there is no current skill, nothing changes. Otherwise the player is put in
    /// CGS_Move with the scaled base speed.
    /// </summary>
    private void Move()
    {
        if (AutoAttackSys.instance.GetPlayerCtrl().m_isSkillMove)
        {
            CSkill skill = AutoAttackSys.instance.GetPlayerCtrl().GetCurrrentSkill();
            if (skill != null)
            {
                AutoAttackSys.instance.GetPlayer().m_speed = skill.m_moveSpeed;
                return;
            }
        }
        else
        {
            AutoAttackSys.instance.GetPlayer().CreatureState = Creature.CreatureGameState.CGS_Move;
            AutoAttackSys.instance.GetPlayer().m_speed = AutoAttackSys.instance.GetPlayer().m_creatureData.m_moveSpeedAdd * m_moveSpeed;
        }
    }

    /// <summary>
    /// 计算剩余距离
    /// </summary>
    /// <param name="toPoint"></param>
    /// <returns></returns>
    private float GetDistance(Vector3 toPoint)
    {

        // Returns 0 when the agent is missing or inactive, which callers treat as arrival. While
        // the path is still being computed, the straight-line distance is used because
        // remainingDistance is not ready yet.
        float dist = 0;
        if ((agent != null) && (agent.isActiveAndEnabled))
        {
            if (agent.pathPending)
                dist = Vector3.Distance(agent.transform.position, toPoint);
            else
                dist = agent.remainingDistance;
        }
        return dist;
    }
}
