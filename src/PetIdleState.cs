/*
 * Drives a pet while it stands still. Each frame it checks its target and hands off to Skill,
 * MoveToPos or MoveToTarget through the shared PetStateMachine; otherwise it alternates the
 * creature between idle and casual animation states on timers. Server messages arriving through
 * OnReceive can also switch states. Both timers are reset together whenever either animation state
 * is entered.
 */
using UnityEngine;

public class PetIdleState : BaseFightState {
	public PetStateMachine m_stateMachine;

	private Creature m_creature;

	private float m_idleStartTime;
	private float m_playCasualAnimTime;
	/// <summary>
	/// Seconds of continuous idle before the casual animation starts. It is read from ConstantsData
	/// once, when the instance is constructed.
	/// </summary>
	private float ConstantsData_501800 = ConstantsData.GetValue(501800);

	public PetIdleState(PetStateMachine stateMachine) {
		m_stateMachine = stateMachine;
		m_creature = m_stateMachine.m_petController.m_creature;
	}

	public void Enter(params object[] objects) {
		PlayIdleAnimal();
		// Reports the current facing and position with a speed of 0, so the pet is sent to the
		// server as standing.
		m_stateMachine.m_petController.SelfPetCheckSendPosToSvr(m_stateMachine.m_petController.m_currentTrans.forward, 0.0f, 1.0f, true, m_stateMachine.m_petController.m_currentTrans.position);

	}

	public void OnReceive(StateMessage msg, object[] objects) {
		switch (msg) {
			case StateMessage.SvrInputPos: {
				if (m_stateMachine.m_petController.CanMove()) {
					m_stateMachine.ChangeStateByType(FightStateType.MoveToPos, objects);
				}
				break;
			}
			case StateMessage.SvrInputSkillIndex: {
				m_stateMachine.ChangeStateByType(FightStateType.Skill, objects);
				break;
			}
		}
	}

	public void Leave() {
	}

	public void Update() {
		// Target handling runs first. Each branch that changes state, or resets an illegal target,
		// returns, so the animation timers below do not advance that frame. Only the final
		// country-border reset falls through.
		if (m_stateMachine.m_petController.GetTarget() != null) {
			if (!m_stateMachine.m_petController.CheckTargetLegal()) {
				m_stateMachine.m_petController.ResetTarget();
				return;
			}

			if (m_stateMachine.m_petController.CheckTargetInAttackArea(0f)) {
				m_stateMachine.ChangeStateByType(FightStateType.Skill);
				return;
			}

			if (m_stateMachine.m_petController.CheckMasterAndTargetDistanceInFollowArea()) {
				if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState) {
					Vector3 vec = Vector3.Normalize(m_stateMachine.m_petController.GetTarget().transform.position - m_stateMachine.m_petController.m_currentTrans.position);
					// Aims for a point on the line from the pet to the target, half the initial
					// attack distance short of the target. With m_initAttackDistance 4, the pet
					// stops 2 units before the target.
					Vector3 pos = m_stateMachine.m_petController.GetTarget().transform.position - vec * m_stateMachine.m_petController.m_petData.m_initAttackDistance / 2;
					m_stateMachine.ChangeStateByType(FightStateType.MoveToPos, pos,m_stateMachine.m_petController.m_petData.m_moveSpeed);
				} else {
					m_stateMachine.ChangeStateByType(FightStateType.MoveToTarget, m_stateMachine.m_petController.GetTarget().gameObject, false);
				}
				return;
			}

			// Reached only when the target is neither in attack range nor within the follow area.
			// The target is kept while CheckIsCountryBorder is true.
			if (!RealTimePVPSys.Instance.CheckIsCountryBorder()) {
				m_stateMachine.m_petController.ResetTarget();
			}
		}

		if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Idle) {
			m_idleStartTime += Time.deltaTime;
			if (m_idleStartTime >= ConstantsData_501800) {
				PlayCasualAnimal();
			}
		} else if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Casual) {
			m_playCasualAnimTime += Time.deltaTime;
			AnimatorStateInfo info = m_creature.m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
			// The casual state ends once its elapsed time reaches the length of the current
			// layer-0 animator state.
			if (m_playCasualAnimTime >= info.length) {
				PlayIdleAnimal();
			}
		}
	}

	private void PlayCasualAnimal() {
		m_playCasualAnimTime = 0;
		m_idleStartTime = 0;
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Casual;
	}

	private void PlayIdleAnimal() {
		m_idleStartTime = 0;
		m_playCasualAnimTime = 0;
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
	}
}
