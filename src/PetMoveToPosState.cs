/*
 * Walks the pet to a position at a given speed. Both values come as [Vector3, float], either on
 * entry or in later server position messages. The pet returns to Idle once IsGetPosition reports
 * arrival.
 */
using UnityEngine;

public class PetMoveToPosState : BaseFightState {
    public PetStateMachine m_stateMachine;
	private Vector3 m_targetPos;
	private float m_speed;

	public PetMoveToPosState(PetStateMachine stateMachine) {
		m_stateMachine = stateMachine;
	}

	public void OnReceive(StateMessage msg, params object[] objects) {
		switch (msg) {
			case StateMessage.SvrInputPos: {
				if (objects != null && objects.Length > 1) {
					m_targetPos = (Vector3)objects[0];
					m_speed = (float)objects[1];
					// A new server position redirects the pet without leaving this state, because
					// ChangeStateByType ignores a switch to the current type.
					m_stateMachine.m_petController.MoveToPos(m_targetPos, m_speed);
				}
				break;
			}
			case StateMessage.SvrInputSkillIndex: {
				m_stateMachine.ChangeStateByType(FightStateType.Skill, objects);
				break;
			}
		}
	}

	public void Enter(params object[] objects) {
		// With fewer than two arguments, the previous target position and speed are kept.
		if (objects != null && objects.Length > 1) {
			m_targetPos = (Vector3)objects[0];
			m_speed = (float)objects[1];
            m_stateMachine.m_petController.MoveToPos(m_targetPos, m_speed);
		}
	}

	public void Leave() {
	}

	public void Update() {
		if (m_stateMachine.m_petController.IsGetPosition(m_stateMachine.m_petController.transform.position, m_targetPos)) {
			m_stateMachine.ChangeStateByType(FightStateType.Idle);
		}
	}
}
