/*
 * Runs a pet's skill use on server orders, then returns it to Idle or to a deferred move. Each
 * skill order is [skill index, yaw in degrees, server position]. A position within 0.2 units is
 * snapped to at once. A farther one is saved and walked to at 1.3 times move speed when
 * OnceSkillEnd arrives.
 */
using UnityEngine;

public class PetSkillState : BaseFightState {
	private PetStateMachine m_stateMachine;

	private bool m_needDelaySync;
	private Vector3 m_needDelaySyncPos = Vector3.zero;

	public PetSkillState(PetStateMachine stateMachine) {
		m_stateMachine = stateMachine;
	}

	public void OnReceive(StateMessage msg, params object[] objects) {
		switch (msg) {
			case StateMessage.SvrInputSkillIndex: {
				SetSkill(objects);
				break;
			}
			case StateMessage.SvrInputPos: {
				if (m_stateMachine.m_petController.CanMove()) {
					m_stateMachine.ChangeStateByType(FightStateType.MoveToPos, objects);
				}
				break;
			}
			case StateMessage.ClearTarget: {
				m_stateMachine.ChangeStateByType(FightStateType.Idle);
				break;
			}
			case StateMessage.OnceSkillEnd: {
				if (m_needDelaySync) {
					m_stateMachine.ChangeStateByType(FightStateType.MoveToPos, m_needDelaySyncPos, m_stateMachine.m_petController.m_petData.m_moveSpeed * 1.3f);
					m_needDelaySync = false;
					m_needDelaySyncPos = Vector3.zero;
				} else {
					m_stateMachine.ChangeStateByType(FightStateType.Idle);
				}
				break;
			}
			// The master's death is received here but leaves this state unchanged.
			case StateMessage.MasterDie: {
				break;
			}
		}
	}

	public void Enter(params object[] objects) {
		m_needDelaySync = false;
		// Clears any pending deferred move and sets the creature to CGS_Idle before the new skill
		// is applied.
		m_stateMachine.m_petController.m_petCreature.CreatureState = Creature.CreatureGameState.CGS_Idle;
		SetSkill(objects);
	}

	private void SetSkill(params object[] objects) {
		if (objects != null && objects.Length > 2) {
			m_stateMachine.m_petController.SetCurrentSkill((int)objects[0]);
			// The yaw is applied as the local Euler Y angle, so the pet turns to the direction the
			// server sent.
			m_stateMachine.m_petController.transform.localEulerAngles = new Vector3(0, (float)objects[1], 0);

			m_needDelaySyncPos = (Vector3)objects[2];
			if (m_stateMachine.m_petController.GetDistance(m_needDelaySyncPos, m_stateMachine.m_petController.transform.position) > 0.2f) {
				m_needDelaySync = true;
			} else {
				m_stateMachine.m_petController.transform.position = m_needDelaySyncPos;
				m_needDelaySyncPos = Vector3.zero;
				m_needDelaySync = false;
			}
		}
	}

	public void Leave() {
	}

	public void Update() {
		// Range is checked here only for the player's own pet, using 1.0 where Idle uses 0. A
		// target out of that range is chased through MoveToTarget in non-follow mode; an illegal
		// target is reset.
		if (m_stateMachine.m_petController.CanBehaviour()) {
			if (m_stateMachine.m_petController.IsSelfPet()) {
				if (m_stateMachine.m_petController.CheckTargetLegal()) {
					if (!m_stateMachine.m_petController.CheckTargetInAttackArea(1.0f)) {
						m_stateMachine.ChangeStateByType(FightStateType.MoveToTarget, m_stateMachine.m_petController.GetTarget().gameObject, false);
						return;
					}
				} else {
					m_stateMachine.m_petController.ResetTarget();
					return;
				}
			}
			m_stateMachine.m_petController.UpdateAttack();
		}
	}
}
