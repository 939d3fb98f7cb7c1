/*
 * Runs a pet's per-frame combat and movement. Update first resets a finished attack, then advances
 * a PetStateMachine, then runs the base fight logic. Skills come from the pet data's attack list
 * and are keyed by AI index. They are tried in order, with a random fallback to index 1. MoveToPos
 * sets a speed that the creature steps itself, while NavAgentToPos drives a NavMeshAgent and
 * zeroes that speed. Server-synced skills and positions are passed on to the state machine as
 * messages. Init must run after the creature holds its PetData and before Update, because Update
 * uses the state machine that Init creates.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宠物控制器.
/// </summary>
public class PetController : FightLogic
{
	/// <summary>
	/// Target the pet attacks and turns toward. SetCurTarget sets it only when empty or forced,
	/// ResetTarget clears it, and SyncSkillFormSvr overwrites it directly.
	/// </summary>
	protected Creature m_targetCreature;
	public PetData m_petData;
	public PetCreature m_petCreature;
	public PetStateMachine m_stateMachine;
	/// <summary>
	/// Skills keyed by AI index, rebuilt by Init from m_attackList. Index 1 is the fallback that
	/// GetCurrentSkill returns to.
	/// </summary>
	protected TortaDorDictionary<int,CSkill> m_skillDic = new TortaDorDictionary<int,CSkill>();
	/// <summary>
	/// Last index passed to SetCurrentSkill, including 0 and unknown indexes. GetCurrentSkill tries
	/// this value plus one next.
	/// </summary>
	private int m_lastPlaySkillIndex;
	/// <summary>
	/// Game time when the last attack animation stopped, written by UpdateResetAttack.
	/// GetCurrentSkill waits ConstantsData_501827 after it before choosing again.
	/// </summary>
	public float m_lastSkillPlayEndTime;
	public NavMeshAgent m_navAgent;
	/// <summary>
	/// Read once per instance when it is constructed, and used only as the minimum gap in
	/// GetCurrentSkill.
	/// </summary>
	public float ConstantsData_501827 = ConstantsData.GetValue(501827);
	/// <summary>
	/// Distance threshold shared by IsFarFromMaster (at or above) and
	/// CheckMasterAndTargetDistanceInFollowArea (strictly below).
	/// </summary>
	public float ConstantsData_501803 = ConstantsData.GetValue(501803);
	
	void Start ()
	{
		base.Start();
	}
	
	/// <summary>
	/// 影子初始化.
	/// </summary>
	public void Init()
	{
		// Both casts read m_creature, so the creature must already hold its PetData.
		// PetCreature.Init sets m_creatureData before it calls this.
		m_petData = m_creature.m_creatureData as PetData;
		m_petCreature = m_creature as PetCreature;
		// Clearing first lets Init run again on a reused pet without keeping the previous pet's
		// skills.
		m_skillDic.Clear();
		for(int i=0;i<m_petData.m_attackList.Count;i++)
		{
			MonsterData.AISkill aiSkill = m_petData.m_attackList[i];
			m_skillDic.Add(aiSkill.m_index,aiSkill.m_skill);
		}
		// With the end time reset to 0, the first gap check in GetCurrentSkill passes once game
		// time reaches ConstantsData_501827.
		m_targetCreature = null;
		m_lastSkillPlayEndTime = 0;
		// The state machine is created once and kept across Init calls. Later calls only return it
		// to Idle.
		if (m_stateMachine == null)
		{
			m_stateMachine = new PetStateMachine(this);
			m_stateMachine.Init();
		}
		m_stateMachine.ChangeStateByType(FightStateType.Idle);
	}
	
	void Update()
	{		
		// A stopped animation clears the state and the skill before the state machine acts this
		// frame, so it never sees a finished attack as still running.
		UpdateResetAttack();
		m_stateMachine.Update();
		base.Update();
	}	
	
	public void SetCurTarget(Creature creature, bool forceInit = false)
	{
		// Without forceInit an existing target is kept, and calls with other creatures are ignored
		// until ResetTarget clears it.
		if ( forceInit || m_targetCreature == null)
		{
			m_targetCreature = creature;
			m_stateMachine.Notify(StateMessage.SetTarget,creature);
		}
	}
	
	/// <summary>
	/// 重置目标.
	/// </summary>
	public void ResetTarget()
	{
		m_targetCreature = null;
		m_stateMachine.Notify(StateMessage.ClearTarget);
	}
	
	/// <summary>
	/// 获取目标.
	/// </summary>
	/// <returns>目标.</returns>
	public Creature GetTarget()
	{
		return m_targetCreature;
	}
	
	/// <summary>
	/// 检查目标时候合法.
	/// </summary>
	/// <returns><c>true</c>, if target legal was checked, <c>false</c> otherwise.</returns>
	public bool CheckTargetLegal()
	{
		// Legality here means the current target passes the player attack check; a null target
		// gives whatever that check returns.
		if (TargetSelectSys.CheckTargetCanAttack_Player(m_targetCreature))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 选择目标.
	/// </summary>
	/// <returns>目标.</returns>
	protected override List<GameObject> ChooseTargetList()
	{
		// In real-time PVP the candidates come from the PVP systems instead of the auto-focus
		// lists.
		if ( RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			List<Creature> creatureList = new List<Creature>();
			// The local account's pet attacks enemy players, and on the country-border mode also
			// the real-time monsters.
			if (IsSelfPet())
			{	
				creatureList.AddRange( TargetSelectSys.Instance.SearchEnemyPlayerList());
				if (RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder)
				{
					creatureList.AddRange(RealTimeMonsterSys.Instance.GetRTMonsterCretureList());
				}
			}
			else
			{
				// Another player's pet targets only the local player, found by this account's RID.
				CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid( CAccMgr.Instance.RID);
				creatureList.Add(playerData.m_player);
			}
			List<GameObject> result = new List<GameObject>();
			for(int i = 0; i < creatureList.Count; ++i)
			{
				// Null creatures are skipped, so the result holds only existing game objects.
				if( creatureList[i] != null)
				result.Add(creatureList[i].gameObject);
			}
			return result;
		}

		// Outside real-time PVP, another player's pet in the PVP state picks from the player
		// targets. Every other case picks from the monster targets.
		if ( GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState && IsSelfPet() == false)
		{
			return CAutoFocusTarget.m_playerTarget.GetTargetList();
		}
		return CAutoFocusTarget.m_monsterTarget.GetTargetList();
	}
	
	/// <summary>
	/// 处理技能伤害.
	/// </summary>
	/// <param name="positoin">Positoin.</param>
	/// <param name="width">宽度.</param>
	/// <param name="length">长度.</param>
	protected override void HandleSingleOneSkillDamage(Vector3 positoin,float width,float length,int skillId)
	{
		// Damage is applied to the current target alone. With no target, the call only clears
		// pending damage.
		ClearSkillDamage();
		if ( m_targetCreature != null)
		{
			DoSkillDamage( m_targetCreature, m_targetCreature.gameObject, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null,skillId, !m_isCourntyBattle);
			ApplySkillDamage();
		}
	}
	
	/// <summary>
	/// 重置攻击状态.
	/// </summary>
	protected virtual void UpdateResetAttack()
	{
		// A dead pet keeps its state, and its skill is not reset.
		if ( m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			return;
		}
		// Once the attack animation stops, the pet returns to Idle and the time is stored for
		// GetCurrentSkill's gap.
		if ( m_animMgr != null && m_animMgr.IsStop() )
		{	
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;	
			m_lastSkillPlayEndTime = GameRoot.m_gameTime;
			if ( m_currentSkill != null)
			{			
				// The state machine is told that a single skill ended only on the country border,
				// and only for a pet whose master is not this account.
				if (RealTimePVPSys.Instance.CheckIsCountryBorder() && m_petData.m_petKey.m_materRid != CAccMgr.Instance.RID)
				{
					m_stateMachine.Notify(StateMessage.OnceSkillEnd);
				}				
				m_currentSkill = null;
			}
			StopAllCoroutines();
		}
	}
	
	/// <summary>
	/// Determines whether this instance can standby.
	/// </summary>
	/// <returns><c>true</c> if this instance can standby; otherwise, <c>false</c>.</returns>
	public bool CanBehaviour()
	{
		// A pet that is fighting or dead cannot start another behaviour; every other state allows
		// it.
		if ( m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight ||
		    m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 更新攻击
	/// </summary>
	public void UpdateAttack()
	{
		// A stunned, frozen or still-standing-up pet does nothing this call.
		if ( !CanGoToNext())
		{
			return;
		}
		// Only the local account's pets, or any pet in PVP, choose a skill here. Others only play
		// a skill already set through SetCurrentSkill.
		if ( CheckNeedAI())
		{
			GetCurrentSkill();
		}
		if ( m_currentSkill != null)
		{
			PlayAttack();
		}
	}
	
	/// <summary>
	/// 检查是否可以前往下一步.
	/// </summary>
	/// <returns><c>true</c> if this instance can go to next; otherwise, <c>false</c>.</returns>
	protected bool CanGoToNext()
	{
		bool ret = true;
		if ( m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness ||
		    m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
		{
			ret = false;
		}
		if ( GameRoot.m_gameTime < m_creature.m_standUpBehaviourTime)
		{
			ret = false;
		}
		// A blocked pet is forced to Idle, which also ends any Fight or Move state.
		if ( !ret)
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
		}
		
		// Turning toward the target happens even when blocked. At 60 fps the slerp factor 25/60
		// covers about 42% of the remaining angle each frame.
		if ( m_targetCreature != null)
		{
			SetQuaterniton( m_currentTrans.position, m_targetCreature.transform.position);
			m_currentTrans.rotation = Quaternion.Slerp( m_currentTrans.rotation, m_creature.m_quaternion, Time.deltaTime*25);
		}
		return ret;
	}
	
	/// <summary>
	/// 设置当前技能.
	/// </summary>
	public void SetCurrentSkill(int skillIndex)
	{
		// Stored before validation, so an unknown or zero index still sets where the next
		// GetCurrentSkill cycle continues.
		m_lastPlaySkillIndex = skillIndex;
		// Index 0 means no skill: the pet goes Idle, and m_currentSkill is left as it was.
		if (skillIndex == 0)
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			return;
		}
		if (m_skillDic.ContainsKey(skillIndex))
		{
			m_currentSkill = m_skillDic[skillIndex];
			// Only the local account's pet reports the chosen skill to the server.
			if ( IsSelfPet())
			{
				PetSys.Instance.SendPetSkillToSvr(m_petCreature,skillIndex);
			}
		}
		else
		{
			// An index missing from the dictionary clears the current skill, so UpdateAttack plays
			// nothing.
			m_currentSkill = null;
		}
	}
	
	/// <summary>
	/// 获取当前技能.
	/// </summary>
	public void GetCurrentSkill()
	{
		// Example: with a gap of 1.5 and the last end at 10, no skill is chosen before game time
		// 11.5.
		if ((GameRoot.m_gameTime - m_lastSkillPlayEndTime) < ConstantsData_501827)
		{
			return;
		}
		// Example: with skills 1, 2 and 3 and last index 3, index 4 is missing, so the cycle wraps
		// to 1.
		int skillIndex = m_lastPlaySkillIndex + 1;
		if (!m_skillDic.ContainsKey(skillIndex))
		{
			skillIndex = 1;
		}
		// Range(0,1000) gives 0 to 999. With m_playRate 300, rolls 0 to 300 keep the skill (301 of
		// 1000); any higher roll falls back to index 1.
		if ( skillIndex != 1)
		{
			if ( UnityEngine.Random.Range(0,1000) > m_skillDic[skillIndex].m_playRate)
			{
				skillIndex = 1;
			}
		}
		SetCurrentSkill(skillIndex);
	}

	protected override void PlayAttack()
	{
		if ( m_currentSkill != null)
			m_animMgr.PlayFightAnimation(m_currentSkill.m_animName,m_currentSkill.m_animSpeed);
		// Fight is set even with no skill, and CanMove still allows movement in that case because
		// m_currentSkill is null.
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;	
		base.PlayAttack();
	}
	
	/// <summary>
	/// Determines whether this instance can move.
	/// </summary>
	/// <returns><c>true</c> if this instance can move; otherwise, <c>false</c>.</returns>
	public bool CanMove()
	{
		if ( m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			return false;
		}
		// A fighting pet may move only when it has no current skill, so a skill in progress holds
		// it in place.
		if ( m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight)
		{
			if ( m_currentSkill == null)
				return true;
			return false;
		}
		return true;
	}

    /// <summary>
    /// 移动到坐标
    /// </summary>
    /// <param name="position">动画坐标</param>
	public void MoveToPos(Vector3 position, float speed)
	{
		if ( CanMove())
		{
			// The agent is switched off so it does not move the pet while the creature steps along
			// manually.
			DisableNavmesh();
			SetQuaterniton( m_currentTrans.position, position);
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;	
			// A speed of 0 uses the pet data speed. PetCreature.HandleAnimalMove then advances the
			// pet each LateUpdate while it is in Move with a positive m_speed.
			m_creature.m_speed = speed != 0 ? speed : m_petData.m_moveSpeed;
		}
	}

    /// <summary>
    /// 导航到坐标
    /// </summary>
    /// <param name="position">导航坐标</param>
	public void NavAgentToPos(Vector3 position, float speed = -1f)
	{
		// The agent is added on first navigation and reused by later calls.
		if ( m_navAgent == null)
		{
			m_navAgent = m_currentTrans.gameObject.GetOrAddComponent<NavMeshAgent>();
		}
		if ( CanMove())
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
			// Zeroing m_speed stops the manual stepping in HandleAnimalMove, leaving the agent to
			// move the pet.
			m_creature.m_speed = 0;
			m_navAgent.enabled = true;
			// This very high acceleration lets the agent reach its set speed almost immediately.
			m_navAgent.acceleration = 10000;
			// The look point uses the pet's own height, so the pet only turns around the vertical
			// axis.
			m_currentTrans.LookAt(new Vector3(position.x,m_currentTrans.position.y,position.z));
			// The default -1, or any speed not above 0, falls back to the pet data speed.
			m_navAgent.speed = speed > 0 ? speed : m_petData.m_moveSpeed;
			m_navAgent.SetDestination(position);
		}
	}
	
	/// <summary>
	/// 禁用导航
	/// </summary>
	public void DisableNavmesh()
	{
		if ( m_navAgent != null)
		{
			if (m_navAgent.enabled)
			{
				m_navAgent.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// 是否移动结束
	/// </summary>
	public bool IsGetPosition(Vector3 pos, Vector3 targetPos)
	{
		// Example: with an agent stopping distance of 0.5, arrival is within 0.7. Without an
		// active agent, arrival is within 0.2.
		if ( m_navAgent != null && m_navAgent.enabled)
		{
			if (Mathf.Abs(GetDistance(pos, targetPos)) <= 0.2f + m_navAgent.stoppingDistance)
			{
				// Arrival also turns the agent off, and manual mode does the same.
				DisableNavmesh();
				return true;
			}
		}
		else if (Mathf.Abs(GetDistance(pos, targetPos)) <= 0.2f)
		{
			DisableNavmesh();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 是否是自己的宠物
	/// </summary>
	/// <returns><c>true</c>, if self pet was ised, <c>false</c> otherwise.</returns>
	public bool IsSelfPet()
	{
		return PetSys.Instance.IsSelfPet(m_petData);
	}
	
	/// <summary>
	/// 检查是否需要跟随主人.
	/// </summary>
	/// <returns><c>true</c>, if need follow master was checked, <c>false</c> otherwise.</returns>
	public bool CheckNeedFollowMaster()
	{
		// The pet follows its master when it is the local account's pet, or in guild territory,
		// the main city, or a world boss game.
		return IsSelfPet()|| 
				GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState ||
				GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState ||
				( GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_WorldBoss);
	}
	
	/// <summary>
	/// 检查是否需要AI.
	/// </summary>
	/// <returns><c>true</c>, if need A was checked, <c>false</c> otherwise.</returns>
	public bool CheckNeedAI()
	{
		// When this is false, UpdateAttack does not choose skills and only plays one set from
		// outside.
		return IsSelfPet()|| 
			GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState;
	}
	
	/// <summary>
	/// 是否离主人过远.
	/// </summary>
	/// <returns><c>true</c>, if far from master was ised, <c>false</c> otherwise.</returns>
	public bool IsFarFromMaster()
	{
		// This needs a master Creature or SceneObject, yet measures to m_masterGB. It uses plain
		// horizontal distance with no radius.
		if ( (m_petCreature.m_masterCreature != null || m_petCreature.m_masterSo != null) &&
			GetDistance(m_currentTrans.position,m_petCreature.m_masterGB.transform.position)>= ConstantsData_501803)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 是否还活着或者是否存在.
	/// </summary>
	/// <returns><c>true</c> if this instance check master legal; otherwise, <c>false</c>.</returns>
	public bool CheckMasterLegal()
	{
		// A SceneObject master counts as valid whatever its state. A Creature master counts only
		// while it is not dead.
		if ( m_petCreature.m_masterCreature != null && m_petCreature.m_masterCreature.CreatureState != Creature.CreatureGameState.CGS_Death )
		{
			return true;
		}
		if ( m_petCreature.m_masterSo != null)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 检查目标是否在攻击范围内.
	/// </summary>
	/// <returns><c>true</c>, if target in attack area was checked, <c>false</c> otherwise.</returns>
	public bool CheckTargetInAttackArea(float offset = 0)
	{
		// Both are required, because CheckTargetInPlayerAttackArea reads the target and the master
		// without checks of its own.
		if( m_targetCreature == null || m_petCreature.m_masterCreature == null)
		{
			return false;
		}
		
		CharacterController targetCC = m_targetCreature.GetComponent<CharacterController>();
		// Example: initAttackDistance 3, target radius 0.5, scale 1 and offset 0 give a centre
		// distance of 3.4, which becomes 2.9 and is in range, provided the target is also within
		// PetFightDistance of the master.
		return CheckTargetInPlayerAttackArea() && 
			GetDistance(m_currentTrans.position,m_targetCreature.transform.position,offset,targetCC) <= m_petData.m_initAttackDistance;
			
	}
	
	public bool CheckTargetInPlayerAttackArea()
	{
		// This needs a non-null target and master creature. CheckTargetInAttackArea ensures both
		// before calling it.
		CharacterController targetCC = m_targetCreature.GetComponent<CharacterController>();
		return GetDistance(m_petCreature.m_masterCreature.transform.position,m_targetCreature.transform.position,0,targetCC) <= ConstantsData.GetValue(EnumConstants.PetFightDistance);
	}
	
	/// <summary>
	/// 检查主人和目标的位置是否在跟随范围内.
	/// </summary>
	/// <returns><c>true</c> if this instance check master and target distance in follow area; otherwise, <c>false</c>.</returns>
	public bool CheckMasterAndTargetDistanceInFollowArea()
	{
		if( m_targetCreature == null)
		{
			return false;
		}
		CharacterController targetCC = m_targetCreature.GetComponent<CharacterController>();
		// Strictly below the threshold, which pairs with IsFarFromMaster's at-or-above test on the
		// same constant.
		return GetDistance(m_petCreature.m_masterGB.transform.position,m_targetCreature.transform.position,0,targetCC) < ConstantsData_501803;
	}
	
	/******************************************************网络相关处理**************************************************************/
	
	/// <summary>
	/// 自己的宠物进行位置检查和同步.
	/// </summary>
	/// <param name="input">Input.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="speedBonus">Speed bonus.</param>
	/// <param name="sync">If set to <c>true</c> sync.</param>
	public void SelfPetCheckSendPosToSvr(Vector3 input,float speed, float speedBonus,bool sync,Vector3 targetPos)
	{
		// Only the local account's pet on the country border sends its movement through PetSys.
		if ( IsSelfPet() && RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			PetSys.Instance.GetDirection(m_petCreature, input,speed,speedBonus,sync,targetPos);
		}
	}
	
	/// <summary>
	/// 接收到服务器同步的技能时的处理.
	/// </summary>
	/// <param name="skillIndex">Skill index.</param>
	/// <param name="rationY">Ration y.</param>
	/// <param name="rid">Rid.</param>
	public void SyncSkillFormSvr(int skillIndex,float rationY, Vector3 curPos, long rid = 0)
	{
		// The target becomes the PVP player with this rid, or null when none is found. The skill
		// index, Y rotation and position then go to the state machine.
		CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
		m_targetCreature = playerData != null ? playerData.m_player : null;
		m_stateMachine.Notify(StateMessage.SvrInputSkillIndex,skillIndex,rationY,curPos);
	}
	
	/// <summary>
	/// 接收服务器同步位置时的处理.
	/// </summary>
	/// <param name="targetPos">Target position.</param>
	/// <param name="speed">Speed.</param>
	public void SyncPosFormSvr(Vector3 targetPos, float speed)
	{
		m_stateMachine.Notify(StateMessage.SvrInputPos,targetPos, speed);
	}
	
	/******************************************************其他方法**************************************************************/
	/// <summary>
	/// 获取两目标的距离.
	/// </summary>
	/// <returns>The distance.</returns>
	/// <param name="pos1">Pos1.</param>
	/// <param name="pos2">Pos2.</param>
	public float GetDistance(Vector3 pos1 ,Vector3 pos2, float offset = 0, CharacterController cc = null)
	{
		// Heights are zeroed, so all checks compare horizontal distance only.
		pos1.y = 0;
		pos2.y = 0;
		
		float offsetValue = offset;
		// Example: (0,5,0) to (3,0,4) is 5. A controller with radius 0.5, scale z 2 and offset 0
		// reduces this to 5 − 1 = 4.
		if ( cc != null)
		{
			offsetValue =cc.radius*cc.transform.localScale.z * 1 + offset;
		}
		else
		{
			offsetValue = 0;
		}
		
		return (pos2 - pos1).magnitude - offsetValue;
	}
}
