/*
 * Moves the pet toward a GameObject on the nav mesh in one of two modes chosen on entry. In
 * follow-master mode, speed scales with distance and the path is refreshed every 0.2 seconds. In
 * chase mode, the pet pursues an attack target until it is in range for Skill. Arrival, a stall, a
 * lost target or ClearTarget send it to Idle. m_initPos holds the destination last given to the
 * agent and is what the distance checks measure against.
 */
using UnityEngine;

public class PetMoveToTargetState : BaseFightState {
    public PetStateMachine m_stateMachine;
	public Creature m_targetCreature;
	public GameObject m_targetGB;
	public Vector3 m_initPos;
	public bool m_isFollowMaster;

	private float m_staySamePosTime;
	private float m_reCalculateSpeedTime;
	private Vector3 m_lastPos = Vector3.zero;
	/// <summary>
	/// Base player speed when unmounted. Enter resets it, then replaces it with the mount's
	/// constant speed when a mount is equipped.
	/// </summary>
	private float m_curPlayerSpeed = 6.525f;

	private float ConstantsData_501802 = ConstantsData.GetValue(501802);
	private float ConstantsData_501803 = ConstantsData.GetValue(501803);

	public PetMoveToTargetState(PetStateMachine stateMachine) {
		m_stateMachine = stateMachine;
	}

	public void OnReceive(StateMessage msg, params object[] objects) {
		switch (msg) {
			case StateMessage.SvrInputPos: {
				if (objects != null && objects.Length > 0) {
					m_initPos = (Vector3)objects[0];
					// A server position may carry its own speed in objects[1]. Otherwise the
					// current follow or pet speed is computed.
					float speed = objects.Length > 1 ? (float)objects[1] : CalculateSpeed();
					m_stateMachine.m_petController.NavAgentToPos(m_initPos, speed);
				}
				break;
			}
			case StateMessage.ClearTarget: {
				m_stateMachine.ChangeStateByType(FightStateType.Idle);
				break;
			}
		}
	}

	public void Enter(params object[] objects)
	{
		// Expects [target GameObject, follow-master flag]. With fewer arguments, the fields from
		// the previous entry are reused and no move starts.
		if (objects != null && objects.Length > 1)
		{
			m_targetGB = (GameObject)objects[0];
			if (m_targetGB != null)
			{
				m_targetCreature = m_targetGB.GetComponent<Creature>();
			}

			m_isFollowMaster = (bool)objects[1];
			m_staySamePosTime = 0;
			m_reCalculateSpeedTime = 0;
			m_curPlayerSpeed = 6.525f;
			if (MountSys.Instance.EquipMountID != 0)
			{
				SceneObject mount = SceneManager.Instance.GetMountByRid(CAccMgr.Instance.RID);
				if (mount != null)
				{
					m_curPlayerSpeed = (mount as SceneMount).m_data.m_ConstantSpeed;
				}
			}

			StartMove();
		}
	}

	private void StartMove() {
		if (m_targetGB != null) {
			// Re-reads the target's position on each call, so following tracks a moving master.
			m_initPos = m_targetGB.transform.position;
			m_stateMachine.m_petController.NavAgentToPos(m_initPos, CalculateSpeed());
		} else {
			m_stateMachine.ChangeStateByType(FightStateType.Idle);
		}
	}

	public void Leave() {
		// Turns navigation off and reports the final facing and position with speed 0.
		m_stateMachine.m_petController.DisableNavmesh();
		m_stateMachine.m_petController.SelfPetCheckSendPosToSvr(m_stateMachine.m_petController.m_currentTrans.forward, 0.0f, 1.0f, true, m_stateMachine.m_petController.m_currentTrans.position);
	}

	private float CalculateSpeed() {
		if (m_isFollowMaster) {
			float distance = m_stateMachine.m_petController.GetDistance(m_stateMachine.m_petController.transform.position, m_initPos);
			// Suppose ConstantsData_501803 were 4.5, making the threshold 5. At distance 4 the
			// speed is 0.95 times the player speed. At 10 it is doubled (13.05 from 6.525). At 20
			// the fourfold 26.1 is capped at 20.
			if (distance <= ConstantsData_501803 + 0.5f) {
				return m_curPlayerSpeed * 0.95f;
			}
			return Mathf.Min(m_curPlayerSpeed * (distance / (ConstantsData_501803 + 0.5f)), 20.0f);
		}

		return m_stateMachine.m_petController.m_petData.m_moveSpeed;
	}

	public void Update(){
		if (m_isFollowMaster){
			m_reCalculateSpeedTime += Time.deltaTime;
			if (m_reCalculateSpeedTime >= 0.2f){
				m_reCalculateSpeedTime = 0;
				StartMove();
			}
			
			// Arrival is measured against the destination last set, which StartMove refreshes
			// every 0.2 seconds.
			if (m_stateMachine.m_petController.GetDistance(m_stateMachine.m_petController.transform.position, m_initPos) < ConstantsData_501802){
				m_stateMachine.ChangeStateByType(FightStateType.Idle);
			}else
			{
				m_stateMachine.m_petController.SelfPetCheckSendPosToSvr(m_stateMachine.m_petController.m_currentTrans.forward, m_stateMachine.m_petController.m_navAgent.speed, 1.0f, true, m_initPos);
				// Compares positions exactly. If the pet has not moved at all for more than 0.3
				// seconds, it is treated as stuck and drops to Idle.
				if (m_lastPos != m_stateMachine.m_petController.transform.position)
				{
					m_lastPos = m_stateMachine.m_petController.transform.position;
					m_staySamePosTime = 0;
				}else
				{
					m_staySamePosTime += Time.deltaTime;
					if (m_staySamePosTime > 0.3f)
					{
						m_staySamePosTime = 0;
						m_stateMachine.ChangeStateByType(FightStateType.Idle);
					}
				}
			} 
		}else
		{
			// The chase continues only while the target can be attacked and stays inside the
			// player's attack area; otherwise the pet goes Idle.
			if(TargetSelectSys.CheckTargetCanAttack_Player(m_targetCreature, -1) && m_stateMachine.m_petController.CheckTargetInPlayerAttackArea()){
				if(m_stateMachine.m_petController.CheckTargetInAttackArea(0f)){
					m_stateMachine.ChangeStateByType(FightStateType.Skill);
				}else
				{
					// The path is recomputed only when the target has drifted more than 2 units
					// from the current destination, re-enabling the agent first if needed.
					if(m_stateMachine.m_petController.GetDistance(m_targetGB.transform.position, m_initPos) > 2.0f){
						m_initPos = m_targetGB.transform.position;
						if (!m_stateMachine.m_petController.m_navAgent.enabled){
							m_stateMachine.m_petController.m_navAgent.enabled = true;
						}
						m_stateMachine.m_petController.m_navAgent.SetDestination(m_initPos);
					}
					
					m_stateMachine.m_petController.SelfPetCheckSendPosToSvr(m_stateMachine.m_petController.m_currentTrans.forward, m_stateMachine.m_petController.m_navAgent.speed, 1.0f, true, m_initPos);
					
				}
			}else
			{
				m_stateMachine.ChangeStateByType(FightStateType.Idle);
			}
		}
	}

	/// <summary>
	/// Uses the same retargeting rule as the chase branch of Update. When the destination is still
	/// close, it instead sets the agent speed by the remaining distance: 1.3 times pet speed beyond
	/// the controller's ConstantsData_501803, 1.1 times beyond 3 units, plain speed otherwise.
	/// </summary>
	private void DynamicAdjustMove() {
		float distance = m_stateMachine.m_petController.GetDistance(m_targetGB.transform.position, m_initPos);
		if (distance > 2.0f) {
			m_initPos = m_targetGB.transform.position;
			if (!m_stateMachine.m_petController.m_navAgent.enabled) {
				m_stateMachine.m_petController.m_navAgent.enabled = true;
			}
			m_stateMachine.m_petController.m_navAgent.SetDestination(m_initPos);
		} else {
			distance = m_stateMachine.m_petController.GetDistance(m_stateMachine.m_petController.transform.position, m_initPos);
			if (distance > m_stateMachine.m_petController.ConstantsData_501803) {
				m_stateMachine.m_petController.m_navAgent.speed = m_stateMachine.m_petController.m_petData.m_moveSpeed * 1.3f;
			} else if (distance > 3.0f) {
				m_stateMachine.m_petController.m_navAgent.speed = m_stateMachine.m_petController.m_petData.m_moveSpeed * 1.1f;
			} else {
				m_stateMachine.m_petController.m_navAgent.speed = m_stateMachine.m_petController.m_petData.m_moveSpeed;
			}
		}
	}
}
