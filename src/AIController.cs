/*
 * Runs a monster's per-frame AI on top of FightLogic. Each Update first checks the level state. In
 * normal play it then refreshes the target, closes finished attacks, removes creatures whose
 * disappear animation has ended, and, if CanBehaviour allows, lets SetAIState pick an AI_State and
 * dispatches to the matching Handle method. This class mostly supplies empty or minimal virtual
 * handlers plus shared helpers for skill rotation, approach offsets, facing, distance and obstacle
 * steering. Skills come from MonsterData: Init indexes them in a dictionary, and GetCurrentSkill
 * walks the near or far order list cyclically. The target defaults to the player but can switch to
 * the nearest prefer target while the player is far away.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIController : FightLogic
{
	/// <summary>
	/// UpdateAIBehaviour maps each state to one Handle method. Derived controllers choose the state
	/// in their SetAIState override or through ChangeAIState.
	/// </summary>
	protected enum AI_State
	{
		AS_StandBy,
		AS_MoveToPosition,
		AS_AttackHero,
		AS_Escape,
		AS_IsChating,
		AS_FollowHero,
		AS_Disapper,
		AS_RandomAnimal,
		AS_VictoryAction
	}

	private enum ChatTriggerType
	{
		CTT_BeginMove
	}

	/// <summary>
	/// Init starts this at AS_StandBy. CanBehaviour turns AS_Escape into AS_AttackHero whenever the
	/// creature cannot be controlled.
	/// </summary>
	protected AI_State m_currentAiState;

	protected MonsterData m_monsterData;

	/// <summary>
	/// Keyed by MonsterData.AISkill.m_index. Init uses Add, so a duplicate index in the attack list
	/// throws.
	/// </summary>
	protected Dictionary<int, CSkill> m_skillDic = new Dictionary<int, CSkill>();

	protected GameObject m_targetGB;

	protected Transform m_targetTrans;

	protected Creature m_targetCreature;

	protected bool m_isAttackShowWarning;

	protected bool m_isTrapRandomAttack;

	/// <summary>
	/// Game time at which the last attack finished, written by UpdateResetAttack. For non-trap
	/// creatures, CanGoToNext blocks the next action for 0.2 s after it.
	/// </summary>
	protected float m_lastAttackTime;

	protected float m_warngingTime;

	/// <summary>
	/// Counts finished attacks. ChooseMoveStyle treats zero as the first approach and uses no
	/// offset for it.
	/// </summary>
	protected int m_attackNum;

	/// <summary>
	/// Pause drawn when a skill entry of 0 comes up: 1 to 1.5 s. CanGoToNext counts it down by
	/// Time.deltaTime on each call and blocks while it is positive.
	/// </summary>
	protected float m_stopLeftTime;

	protected const float WAIT_TIME = 1f;

	/// <summary>
	/// Cyclic cursors into m_nearSkillOrder and m_farSkillOrder. They wrap modulo the list length
	/// and are reset to 0 by Init and by the world-boss event.
	/// </summary>
	protected int m_nearSkillIndex;

	protected int m_farSkillIndex;

	/// <summary>
	/// Selects the list GetCurrentSkill reads: false means near, true means far.
	/// </summary>
	protected bool m_isRanged;

	/// <summary>
	/// Added to the target's position for distance, facing and movement. ChooseMoveStyle picks it
	/// so repeated approaches can come in from around the target.
	/// </summary>
	protected Vector3 m_offsetPoint = Vector3.zero;

	protected bool m_hasChatted;

	/// <summary>
	/// Chat lock: while game time is below this value, CanBehaviour keeps the creature idle.
	/// </summary>
	protected float m_chatingEndTime;

	protected float m_lastChooseMoveTime;

	protected float m_nextStopBehaviourTime;
	// 走位: when the current move toward a position began, and how long it lasts.
	protected float m_moveToPosStartTime;
	protected float m_moveToPosDuration = 2f;

	protected float m_moveRangeRadius = 1.5f;

	protected const float SAFE_DISTANCE = 0.8f;

	private float m_nextStopDistance = -1f;

	private Vector3 m_preStopPos = Vector3.zero;

	private bool m_hasFocusPoint;

	private const float WAIT_TIME_AFTER_STAND_UP = 1f;

	/// <summary>
	/// Layer captured in Init, so SetEnemyIngoreBlock can restore it after using the ignore-block
	/// layer.
	/// </summary>
	private int m_layer;

	/// <summary>
	/// Set when ChangeAIState enters AS_AttackHero. While it is set and the rage type is positive,
	/// GetCurrentSkill skips pause entries, and setCurrentSkill resolves the random entry 10 to
	/// skill 1. It is cleared only when a skill is actually found in m_skillDic.
	/// </summary>
	private bool forceAttack;

	/// <summary>
	/// Set by the cut-scene trigger for this creature's batch. While true, CanBehaviour lets the AI
	/// run during the Start, StropMoving and MonsterStandBy level states.
	/// </summary>
	private bool m_isInCutSceneStateChange;

	private bool m_isIngoreBlock;

	public bool m_isFindWayOwn;

	public float m_checkInterval;

	public float CHECK_TIME_LIMIT = 1f;

	/// <summary>
	/// Non-player objects that can replace the player as target. InitPreferTarget fills it from the
	/// auto-focus list.
	/// </summary>
	protected List<GameObject> m_preferTargetGBList = new List<GameObject>();

	/// <summary>
	/// The player must be at least this far away, 6 by default, before CheckIsCanAttackPreferTarget
	/// switches targets.
	/// </summary>
	protected float m_toEnjoyPreferTargetDistanceLimit = 6f;

	/// <summary>
	/// Scratch list that GetPreferTargetGB clears and refills on each call.
	/// </summary>
	private List<GameObject> frontGBList = new List<GameObject>();

	public virtual GameObject GetCurTarget()
	{
		return m_targetGB;
	}

	public bool IsAttackShowWarning()
	{
		return m_isAttackShowWarning;
	}

	public bool IsTrapAttackRandom()
	{
		return m_isTrapRandomAttack;
	}

	protected void Start()
	{
		// Init runs after base.Start, so it works on whatever m_creature the base setup left in
		// place.
		base.Start();
		Init();
		fty = GameRoot.GetGameSystem<EventSys>();
		if (fty != null)
		{
			fty.AddHander(EEventType.GamePause, delegate(EEventType eventId, object p1, object p2)
			{
				HandlePause((bool)p1);
			});
			fty.AddHander(EEventType.CutSceneEnemyStateTrigger, delegate(EEventType eventId, object p1, object p2)
			{
				HandleCutSceneStateChange((int)p1, (bool)p2);
			});
			fty.AddHander(EEventType.CutSceneCretureAnim, delegate(EEventType eventId, object p1, object p2)
			{
				HandleCutSceneAnim((string)p1, (List<string>)p2);
			});
			// World-boss entry restarts both skill orders from their first entry. Because
			// m_attackNum becomes 0, the next ChooseMoveStyle approaches with no offset.
			fty.AddHander(EEventType.WorldBossEnterWarScene, delegate
			{
				m_attackNum = 0;
				m_nearSkillIndex = 0;
				m_farSkillIndex = 0;
			});
		}
	}

	/// <summary>
	/// Resets every AI field and rebuilds m_skillDic, so it can be called again to restart the AI.
	/// It assumes m_creatureData is a MonsterData: otherwise m_monsterData is null and the loop
	/// throws. A camp of ECT_None defaults to enemy.
	/// </summary>
	public virtual void Init()
	{
		m_monsterData = m_creature.m_creatureData as MonsterData;
		m_skillDic.Clear();
		for (int i = 0; i < m_monsterData.m_attackList.Count; i++)
		{
			MonsterData.AISkill aISkill = m_monsterData.m_attackList[i];
			m_skillDic.Add(aISkill.m_index, aISkill.m_skill);
		}
		m_currentAiState = AI_State.AS_StandBy;
		m_lastAttackTime = 0f;
		m_warngingTime = 0f;
		m_attackNum = 0;
		m_stopLeftTime = 0f;
		m_nearSkillIndex = 0;
		m_farSkillIndex = 0;
		m_isRanged = false;
		m_hasFocusPoint = false;
		m_offsetPoint = Vector3.zero;
		m_nextStopDistance = -1f;
		m_preStopPos = Vector3.zero;
		m_nextStopBehaviourTime = 0f;
		m_hasChatted = false;
		m_chatingEndTime = 0f;
		m_lastChooseMoveTime = 0f;
		m_moveRangeRadius = 1.5f;
		m_targetGB = null;
		m_targetTrans = null;
		m_targetCreature = null;
		m_layer = base.gameObject.layer;
		forceAttack = false;
		m_isInCutSceneStateChange = false;
		m_isTrapRandomAttack = false;
		m_isAttackShowWarning = false;
		m_isIngoreBlock = false;
		m_isFindWayOwn = false;
		if (m_mineCampType == FightLogic.EnumCampType.ECT_None)
		{
			m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
		}
		InitPreferTarget();
	}

	protected void Update()
	{
		// In frozen level states neither the AI nor base.Update runs. TimeOver idles every
		// creature, and NPCDie idles everything except CNpcPeople.
		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea)
		{
			if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			}
			if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie && !(m_creature is CNpcPeople))
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			}
		}
		else if (null != m_creature && m_creature.m_isPeerlessTime)
		{
			base.Update();
		}
		else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
		{
			if (m_creature is CNpcPeople || this is CardAIController || GameState.GetGameType() == GameType.TYPE_ActivityExp || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
			{
				if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen && GameTargetManager.CreateInstance().GetBoss().Count <= 0)
				{
					if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Death)
					{
						m_creature.CreatureState = Creature.CreatureGameState.CGS_Death;
					}
				}
				else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen && GameTargetManager.CreateInstance().GetBoss().Count > 0 && m_creature.CreatureState != Creature.CreatureGameState.CGS_Death)
				{
					m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
				}
			}
			else if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Death)
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Death;
			}
		}
		else
		{
			// The target is refreshed first, so CanBehaviour and UpdateAIState below never start
			// from a missing or inactive target when a player exists.
			UpdateGetHeroGB();
			UpdateResetAttack();
			UpdateDisapperEnd();
			if (CanBehaviour())
			{
				UpdateAIState();
				UpdateAIBehaviour();
			}
			base.Update();
		}
	}

	/// <summary>
	/// Re-acquires the player when the target is missing or inactive. While the target is the
	/// player, in the usual game types and not for card controllers, it may switch to a prefer
	/// target. After such a switch this check stops running until that target goes inactive and the
	/// player is taken back.
	/// </summary>
	protected void UpdateGetHeroGB()
	{
		if (m_targetGB == null || !m_targetGB.activeInHierarchy || !m_targetGB.activeSelf)
		{
			Creature player = GameTargetManager.CreateInstance().GetPlayer();
			if (player != null)
			{
				SetCurTarget(player.gameObject);
			}
		}
		if (m_targetCreature != null && m_targetCreature is CPlayer && GameState.GetGameType() != GameType.TYPE_BeautyGirl1 && GameState.GetGameType() != GameType.TYPE_BeautyGirl2 && !(this is CardAIController))
		{
			CheckIsCanAttackPreferTarget(base.transform);
		}
	}

	/// <summary>
	/// An attack counts as finished when the creature is in Fight and the idle animation has run
	/// past one full loop (normalizedTime &gt; 1), or when the animation manager reports stopped.
	/// Because &amp;&amp; binds tighter than ||, IsStop alone is enough. Finishing idles the
	/// creature, stamps m_lastAttackTime, counts the attack and stops all coroutines on this
	/// component.
	/// </summary>
	private void UpdateResetAttack()
	{
		if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Death && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause && m_creature.CreatureState != Creature.CreatureGameState.CGS_Strop && null != m_animMgr && null != m_animMgr.m_animator)
		{
			AnimatorStateInfo currentAnimatorStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
			if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Fight && currentAnimatorStateInfo.IsName("idle") && currentAnimatorStateInfo.normalizedTime > 1f || (m_animMgr.IsStop()))
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
				m_lastAttackTime = GameRoot.m_gameTime;
				m_currentSkill = null;
				m_hasFocusPoint = false;
				m_nextStopDistance = -1f;
				m_attackNum++;
				StopAllCoroutines();
			}
		}
	}

	/// <summary>
	/// Once the disappear animation has stopped, the object is destroyed through the resource
	/// adapter and dropped from the target manager and from the monster auto-focus list.
	/// </summary>
	private void UpdateDisapperEnd()
	{
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause && m_creature.CreatureState == Creature.CreatureGameState.CGS_Dispapper && m_animMgr.IsStop())
		{
			ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, m_currentTrans.gameObject);
			GameTargetManager.CreateInstance().erase(m_creature.key);
			CAutoFocusTarget.m_monsterTarget.Remove(base.gameObject);
		}
	}

	/// <summary>
	/// A chain of gates checked in order. Each one that fails returns false, and most also force
	/// idle, so a blocked monster stands still instead of keeping its last move or attack state.
	/// </summary>
	private bool CanBehaviour()
	{
		if (m_creature.DontControlState())
		{
			if (m_currentAiState == AI_State.AS_Escape)
			{
				m_currentAiState = AI_State.AS_AttackHero;
			}
			return false;
		}
		if (m_creature.GetInvincilbe() && !(m_creature is CTrapCreature))
		{
			return false;
		}
		if (m_targetCreature == null || m_targetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			return false;
		}
		// Applies to controllers that are neither card nor trap. A creature already at Strop_End
		// is left in that state rather than idled.
		if (!(this is CardAIController) && !(this is TrapAIController) && ((GameState.GetLevelStateType() == GameState.ELevelStateType.Level_StropMoving || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Start) && !m_isInCutSceneStateChange || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Wait))
		{
			if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End)
			{
				return false;
			}
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			return false;
		}
		// Hidden monsters are exempt, and so are boss controllers when the first pass has a boss.
		// A creature in the middle of a jump keeps its state.
		if (!(this is CardAIController) && !(this is TrapAIController) && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy && !m_isInCutSceneStateChange && m_creature.type != PointType.PT_HideMonster && (!(this is BossAIController) || !CBaseGameType.m_isHaveBossInFirstPass))
		{
			if (!JumpTriggerBoxColider.isJumping)
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			}
			return false;
		}
		if (GameRoot.m_gameTime < m_chatingEndTime)
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			return false;
		}
		if (m_creature.CreatureState == Creature.CreatureGameState.CGS_QTE)
		{
			return false;
		}
		return true;
	}

	private void UpdateAIState()
	{
		// Measures to the target plus the current offset, on the XZ plane, minus the target's
		// scaled controller radius.
		float distance = GetDistance(m_targetTrans.position + m_offsetPoint, m_currentTrans.position);
		SetAIState(distance);
	}

	/// <summary>
	/// Pausing freezes the animator and the movement speed. Resuming restores both to 1, except
	/// during peerless time, when they are left as they are.
	/// </summary>
	protected override void HandlePause(bool isPause)
	{
		if (isPause)
		{
			m_animMgr.m_animator.speed = 0f;
			m_creature.m_speed = 0f;
		}
		else if (!m_creature.m_isPeerlessTime)
		{
			m_animMgr.m_animator.speed = 1f;
			m_creature.m_speed = 1f;
		}
	}

	/// <summary>
	/// The base version only triggers chat. Derived controllers override it to choose the combat
	/// state from the distance.
	/// </summary>
	protected virtual void SetAIState(float distance)
	{
		if (m_monsterData.m_willChat)
		{
			ChooseChatState();
		}
	}

	private void UpdateAIBehaviour()
	{
		switch (m_currentAiState)
		{
		case AI_State.AS_AttackHero:
			HandleAttack();
			break;
		case AI_State.AS_StandBy:
			HandleStandBy();
			break;
		case AI_State.AS_Escape:
			HandleEscape();
			break;
		case AI_State.AS_MoveToPosition:
			HandleMoveToPos();
			break;
		case AI_State.AS_IsChating:
			HandleChating();
			break;
		case AI_State.AS_FollowHero:
			HandleFollowing();
			break;
		case AI_State.AS_Disapper:
			HandleDisspper();
			break;
		case AI_State.AS_RandomAnimal:
			HandleRandomAnimal();
			break;
		case AI_State.AS_VictoryAction:
			HandleVictoryAction();
			break;
		default:
			if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Strop_End)
			{
				m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
			}
			break;
		}
	}

	protected virtual void HandleDisspper()
	{
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Dispapper;
		m_creature.m_speed = 0f;
	}

	protected virtual void HandleRandomAnimal()
	{
		m_creature.CreatureState = Creature.CreatureGameState.CGS_RandomAnimal;
	}

	protected virtual void HandleVictoryAction()
	{
	}

	protected virtual void HandleStandBy()
	{
	}

	protected virtual void HandleFollowing()
	{
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
	}

	/// <summary>
	/// A chat animation of -1 plays nothing, and 0 only sets a 1 s chat lock. Any other value is
	/// looked up as a skill index and played as a fight animation when present. The chat UI event
	/// and m_hasChatted are set in every case.
	/// </summary>
	protected virtual void HandleChating()
	{
		int chatAnim = m_monsterData.m_chatAnim;
		if (chatAnim != -1)
		{
			switch (chatAnim)
			{
			case 0:
				m_chatingEndTime = GameRoot.m_gameTime + 1f;
				break;
			default:
				if (m_skillDic.ContainsKey(m_monsterData.m_chatAnim))
				{
					m_currentSkill = m_skillDic[m_monsterData.m_chatAnim];
					m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
					m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
				}
				break;
			}
		}
		m_hasChatted = true;
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowMonsterChat, m_creature, m_monsterData);
	}

	protected virtual void HandleAttack()
	{
	}

	/// <summary>
	/// Returns false while stunned or frozen, before the stand-up time, within 0.2 s of the last
	/// attack (traps excepted), or while the pause timer runs. This method also counts that timer
	/// down, so it must be called once per frame. A false result idles the creature.
	/// </summary>
	protected virtual bool CanGoToNext()
	{
		bool result = true;
		if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
		{
			result = false;
		}
		if (GameRoot.m_gameTime < m_creature.m_standUpBehaviourTime)
		{
			result = false;
		}
		if (GameRoot.m_gameTime - m_lastAttackTime <= 0.2f && !(m_creature is CTrapCreature))
		{
			result = false;
		}
		if (m_stopLeftTime > 0f)
		{
			m_stopLeftTime -= Time.deltaTime;
			result = false;
		}
		if (!result)
		{
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
		}
		// Whatever the result, most controllers turn toward the target here at a slerp rate of 25
		// per second. Dragon, card and stance controllers are excluded, along with traps of
		// monster type 3, bosses of type 4 and monster types 8 and 9.
		if (!(this is DragonAIController) && !(this is CardAIController) && (!(this is TrapAIController) || ((MonsterData)m_creature.m_creatureData).m_type != 3) && ((MonsterData)m_creature.m_creatureData).m_type != 8 && ((MonsterData)m_creature.m_creatureData).m_type != 9 && (!(this is BossAIController) || ((MonsterData)m_creature.m_creatureData).m_type != 4) && !(this is StanceAIController))
		{
			SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
			m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_creature.m_quaternion, Time.deltaTime * 25f);
		}
		return result;
	}

	/// <summary>
	/// If the cursor is past the end of the list (for example, an empty order list), it returns and
	/// leaves m_currentSkill as it was.
	/// </summary>
	protected virtual void GetCurrentSkill()
	{
		if (!m_isRanged)
		{
			if (m_nearSkillIndex >= m_monsterData.m_nearSkillOrder.Count)
			{
				return;
			}
			int skillIndex = m_monsterData.m_nearSkillOrder[m_nearSkillIndex];
			// A forced attack skips pause entries. Example: near order [0,3,0] with cursor 0 moves
			// to index 1, plays skill 3 and leaves the cursor at 2.
			if (forceAttack && m_creature.m_rageType > 0)
			{
				while (skillIndex == 0)
				{
					m_nearSkillIndex++;
					m_nearSkillIndex %= m_monsterData.m_nearSkillOrder.Count;
					skillIndex = m_monsterData.m_nearSkillOrder[m_nearSkillIndex];
				}
			}
			setCurrentSkill(skillIndex);
			m_nearSkillIndex++;
			m_nearSkillIndex %= m_monsterData.m_nearSkillOrder.Count;
		}
		else
		{
			if (m_farSkillIndex >= m_monsterData.m_farSkillOrder.Count)
			{
				return;
			}
			int skillIndex = m_monsterData.m_farSkillOrder[m_farSkillIndex];
			if (forceAttack && m_creature.m_rageType > 0)
			{
				while (skillIndex == 0)
				{
					m_farSkillIndex++;
					m_farSkillIndex %= m_monsterData.m_farSkillOrder.Count;
					skillIndex = m_monsterData.m_farSkillOrder[m_farSkillIndex];
					// For the far list this loop advances at most one step, so a second 0 in a row
					// is still used as a pause.
					if (skillIndex == 0)
					{
						break;
					}
				}
			}
			setCurrentSkill(skillIndex);
			m_farSkillIndex++;
			m_farSkillIndex %= m_monsterData.m_farSkillOrder.Count;
		}
	}

	/// <summary>
	/// Entry 10 becomes 0 or 1 at random (the integer Random.Range excludes 2), or always 1 when
	/// forced. Entry 0 starts a pause and leaves m_currentSkill unchanged. An index missing from
	/// the dictionary clears the current skill.
	/// </summary>
	protected virtual void setCurrentSkill(int skillIndex)
	{
		if (skillIndex == 10)
		{
			skillIndex = Random.Range(0, 2);
			if (forceAttack)
			{
				skillIndex = 1;
			}
		}
		if (skillIndex == 0)
		{
			m_stopLeftTime = 1f + Random.Range(0f, 0.5f);
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
		}
		else if (m_skillDic.ContainsKey(skillIndex))
		{
			m_currentSkill = m_skillDic[skillIndex];
			forceAttack = false;
		}
		else
		{
			m_currentSkill = null;
		}
	}

	/// <summary>
	/// Trap, dragon and stance controllers keep their rotation; the others face the auto-focus
	/// attack direction. If the drawn entry started a pause, no attack happens. With a null skill
	/// the creature still enters Fight, but no animation is played.
	/// </summary>
	protected override void PlayAttack()
	{
		if (!(this is TrapAIController) && !(this is DragonAIController) && !(this is StanceAIController))
		{
			m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(m_currentTrans);
		}
		GetCurrentSkill();
		if (!(m_stopLeftTime > 0f))
		{
			if (m_currentSkill != null)
			{
				m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
			}
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
			base.PlayAttack();
		}
	}

	/// <summary>
	/// Enabling moves the object to the SkillIngoreBlock layer. Disabling restores the saved layer,
	/// and overlap is resolved only if ignore-block had actually been on.
	/// </summary>
	protected void SetEnemyIngoreBlock(bool isIngoreBlock)
	{
		if (isIngoreBlock)
		{
			m_isIngoreBlock = isIngoreBlock;
			m_currentTrans.gameObject.layer = LayerMask.NameToLayer("SkillIngoreBlock");
		}
		else
		{
			m_currentTrans.gameObject.layer = m_layer;
			if (m_isIngoreBlock)
			{
				m_isIngoreBlock = isIngoreBlock;
				HandleIngoreBlock();
			}
		}
	}

	/// <summary>
	/// Checks whether a ColliderBox lies within 1 m, then looks for a player-layer character
	/// controller inside this controller's radius. Overlap is when their 2D distance is below the
	/// sum of the radii. Next to a box the case goes to SpecailProcessPlayPos. Otherwise this
	/// monster is placed in front of the player by the larger radius: with radii 0.5 and 0.4 it is
	/// placed 0.5 ahead.
	/// </summary>
	private void HandleIngoreBlock()
	{
		CharacterController controller = m_currentTrans.GetComponent<CharacterController>();
		if (!(controller != null))
		{
			return;
		}
		float radius = controller.radius;
		Collider[] nearbyColliders = Physics.OverlapSphere(m_currentTrans.position, 1f);
		bool nearColliderBox = false;
		int i;
		for (i = 0; i < nearbyColliders.Length; i++)
		{
			if (nearbyColliders[i].gameObject.CompareTag("ColliderBox"))
			{
				nearColliderBox = true;
				break;
			}
		}
		Collider[] overlapColliders = Physics.OverlapSphere(m_currentTrans.position, radius);
		for (i = 0; i < overlapColliders.Length; i++)
		{
			if (overlapColliders[i].gameObject.layer != LayerMask.NameToLayer("Player") || !(overlapColliders[i].GetComponent<CharacterController>() != null))
			{
				continue;
			}
			float playerRadius = overlapColliders[i].GetComponent<CharacterController>().radius;
			if (TortaDorTools.Get2DDistance(m_currentTrans.position, overlapColliders[i].transform.position, TortaDorTools.AxleType.y) < radius + playerRadius)
			{
				if (nearColliderBox)
				{
					SpecailProcessPlayPos(radius, radius + playerRadius, "Player");
					return;
				}
				Vector3 playerForward = overlapColliders[i].transform.forward;
				float pushDistance = ((!(playerRadius > radius)) ? radius : playerRadius);
				m_currentTrans.position = overlapColliders[i].transform.position + playerForward.normalized * pushDistance;
				return;
			}
		}
	}

	protected virtual void HandleEscape()
	{
	}

	protected virtual void HandleMoveToPos()
	{
	}

	/// <summary>
	/// Faces the offset target point, switches to Move and applies the monster's configured speed.
	/// </summary>
	protected void MoveToPos()
	{
		SetQuaterniton(m_currentTrans.position, m_targetTrans.position + m_offsetPoint);
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
		m_creature.m_speed = m_monsterData.m_moveSpeed;
	}

	/// <summary>
	/// The first approach (m_attackNum 0) uses no offset. With angel 360, a random point on a
	/// circle of the given radius is taken: x is uniform in [-r, r] and y = ±sqrt(r² - x²). For r
	/// 1.5 and x 0.9, y is ±1.2. Any other angel places the point r along the line from the target
	/// toward this monster.
	/// </summary>
	protected void ChooseMoveStyle(float redius, float angel = 360f)
	{
		if (m_attackNum == 0)
		{
			m_offsetPoint = Vector3.zero;
		}
		else if (angel == 360f)
		{
			Vector2 circlePoint = Vector2.zero;
			circlePoint.x = Random.Range(0f - redius, redius);
			circlePoint.y = Mathf.Sqrt(redius * redius - circlePoint.x * circlePoint.x);
			circlePoint.y = ((Random.Range(0, 2) == 1) ? circlePoint.y : (0f - circlePoint.y));
			m_offsetPoint = new Vector3(circlePoint.x, 0f, circlePoint.y);
		}
		else
		{
			Vector2 selfPos = new Vector2(m_currentTrans.position.x, m_currentTrans.position.z);
			Vector2 targetPos = new Vector2(m_targetTrans.position.x, m_targetTrans.position.z);
			Vector2 offsetPos = Vector2.MoveTowards(targetPos, selfPos, redius);
			m_offsetPoint = new Vector3(offsetPos.x - targetPos.x, 0f, offsetPos.y - targetPos.y);
		}
		m_lastChooseMoveTime = GameRoot.m_gameTime;
		SetQuaterniton(m_currentTrans.position, m_targetTrans.position + m_offsetPoint);
	}

	public virtual void HandleHitCollider(Transform hitTrans = null)
	{
	}

	/// <summary>
	/// Computes both a left and a right steering rotation and keeps the one that turns the
	/// target-to-self direction by the smaller angle. With a null target it returns identity.
	/// </summary>
	public Quaternion GetRationToMove(Transform targerTrans, int angel = 15)
	{
		Quaternion rationToMoveDetail = GetRationToMoveDetail(targerTrans, angel);
		Quaternion rationToMoveDetail2 = GetRationToMoveDetail(targerTrans, -angel);
		Quaternion result = Quaternion.Euler(new Vector3(0f, 0f, 0f));
		if (targerTrans != null)
		{
			Vector3 lhs = (m_currentTrans.position - targerTrans.position).normalized;
			float turnAngle = Mathf.Acos(Vector3.Dot(lhs, rationToMoveDetail * lhs));
			float turnAngle2 = Mathf.Acos(Vector3.Dot(lhs, rationToMoveDetail2 * lhs));
			if (turnAngle < turnAngle2)
			{
				result = rationToMoveDetail;
			}
			else
			{
				result = rationToMoveDetail2;
			}
		}
		return result;
	}

	/// <summary>
	/// Casts a 3 m ray from 1 m above the creature along its forward, rotated by angel. If a
	/// non-trigger ColliderBox blocks it, the method retries with the angle doubled. Starting from
	/// 20, it tries 40, 80, 160, 320 and 640; that last angle is returned even if blocked, because
	/// only angles inside ±360 recurse.
	/// </summary>
	public Quaternion GetRationToMoveDetail(Transform targerTrans, int angel = 20)
	{
		Quaternion quaternion = Quaternion.Euler(new Vector3(0f, angel, 0f));
		if (targerTrans != null)
		{
			_ = (m_currentTrans.position - targerTrans.position).normalized;
			RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0f, 1f, 0f), quaternion * m_currentTrans.TransformDirection(Vector3.forward), 3f);
			bool isBlocked = false;
			for (int i = 0; hits != null && i < hits.Length; i++)
			{
				RaycastHit raycastHit = hits[i];
				if (raycastHit.transform.tag.Equals("ColliderBox") && !raycastHit.transform.GetComponent<Collider>().isTrigger)
				{
					isBlocked = true;
					break;
				}
			}
			if (isBlocked && angel < 360 && angel > -360)
			{
				quaternion = GetRationToMoveDetail(targerTrans, angel + angel);
			}
		}
		return quaternion;
	}

	/// <summary>
	/// Plays the fixed CComboMgr skill 5001 at once, faces the player target's attack rotation and
	/// registers the attack info, without going through the skill order.
	/// </summary>
	public void PlayWakeUpSkill()
	{
		m_currentSkill = CComboMgr.GetOrAddCSkillValue(5001);
		m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
		m_currentTrans.rotation = CAutoFocusTarget.m_playerTarget.GetAttackRotation(m_currentTrans);
		AddAttackInfoList();
	}

	/// <summary>
	/// Zeroing y keeps the stored facing a pure yaw. It is only stored in m_creature.m_quaternion;
	/// CanGoToNext and the movement code apply it.
	/// </summary>
	protected void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
	{
		fromVect.y = 0f;
		toVect.y = 0f;
		m_creature.m_quaternion = Quaternion.LookRotation(toVect - fromVect);
	}

	/// <summary>
	/// Horizontal distance minus an edge offset. An offset of 0 means the target's controller
	/// radius times its localScale.z, so an explicit 0 cannot turn the correction off. Example:
	/// centres 3 m apart with radius 0.5 and scale 2 give 2.
	/// </summary>
	protected float GetDistance(Vector3 pos1, Vector3 pos2, float offset = 0f)
	{
		pos1.y = 0f;
		pos2.y = 0f;
		float distanceOffset = offset;
		if (distanceOffset == 0f)
		{
			CharacterController controller = m_targetGB.GetComponent<CharacterController>();
			distanceOffset = ((!(controller != null)) ? 0f : (controller.radius * m_targetGB.transform.localScale.z));
		}
		return (pos2 - pos1).magnitude - distanceOffset;
	}

	/// <summary>
	/// Entering AS_AttackHero arms forceAttack, so the next skill draw skips pauses. Every change
	/// idles the creature first.
	/// </summary>
	protected void ChangeAIState(AI_State state)
	{
		if (state == AI_State.AS_AttackHero)
		{
			forceAttack = true;
		}
		m_currentAiState = state;
		m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
	}

	protected virtual void ChooseChatState()
	{
		// Trigger type 0 chats once, on the first SetAIState after Init.
		int chatTriggerType = m_monsterData.m_chatTriggerType;
		if (chatTriggerType == 0 && !m_hasChatted)
		{
			m_currentAiState = AI_State.AS_IsChating;
		}
	}

	/// <summary>
	/// Replays the named state from its start when this object's name contains any listed string;
	/// several matches replay it several times.
	/// </summary>
	private void HandleCutSceneAnim(string name, List<string> targetNameList)
	{
		if (!(null != m_animMgr))
		{
			return;
		}
		for (int i = 0; i < targetNameList.Count; i++)
		{
			if (base.gameObject.name.Contains(targetNameList[i]))
			{
				m_animMgr.m_animator.Play(name, 0, 0f);
				if (base.gameObject.name.Contains("Monster_19010") && name == "skill02")
				{
					InitFx();
				}
			}
		}
	}

	private void InitFx()
	{
		AddFx("fx_lvbu_skill2", 4f, base.transform, Vector3.zero);
	}

	/// <summary>
	/// Instantiates the effect under the parent with its local transform reset, and makes sure an
	/// AttackItemCtrl is present, initialised with the given time.
	/// </summary>
	public void AddFx(string name, float time, Transform parent, Vector3 postion)
	{
		GameObject fxObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never);
		fxObj.SetActive(value: true);
		Transform fxTrans = fxObj.transform;
		fxTrans.parent = parent;
		fxTrans.localPosition = postion;
		fxTrans.localEulerAngles = Vector3.zero;
		fxTrans.localScale = Vector3.one;
		TortaDorTools.SetActive(fxObj);
		AttackItemCtrl attackItemCtrl = fxTrans.GetComponent<AttackItemCtrl>();
		if (null == attackItemCtrl)
		{
			attackItemCtrl = fxObj.AddComponent<AttackItemCtrl>();
		}
		attackItemCtrl.Init(null, time);
	}

	private void HandleCutSceneStateChange(int enemyBatch, bool isEnable = false)
	{
		// Applies only while a cut scene runs and only to creatures of the signalled batch.
		if (CutSceneSys.Instance.CheckIsInCutScene() && m_creature.m_cutSceneBatch == enemyBatch)
		{
			m_isInCutSceneStateChange = isEnable;
		}
	}

	/// <summary>
	/// Rebuilds the list from the auto-focus targets, leaving out any object that carries a CPlayer
	/// component.
	/// </summary>
	public void InitPreferTarget()
	{
		ClearPreferTarget();
		List<GameObject> targetList = CAutoFocusTarget.m_playerTarget.GetTargetList();
		for (int i = 0; i < targetList.Count; i++)
		{
			GameObject targetObj = targetList[i];
			if (targetObj.GetComponent<CPlayer>() == null)
			{
				AddPreferTarget(targetObj);
			}
		}
	}

	public void AddPreferTarget(GameObject gb)
	{
		m_preferTargetGBList.Add(gb);
	}

	public void ClearPreferTarget()
	{
		m_preferTargetGBList.Clear();
	}

	public void RemovePreferTarget(GameObject gb)
	{
		m_preferTargetGBList.Remove(gb);
	}

	public void SetEnjoyPreferTargetDistance(float distanceLimit)
	{
		m_toEnjoyPreferTargetDistanceLimit = distanceLimit;
	}

	/// <summary>
	/// Targets within 30° of the creature's stored facing (m_quaternion, not the transform's
	/// rotation) are preferred. If none qualify, the nearest of all is used, and an empty list
	/// yields null.
	/// </summary>
	public GameObject GetPreferTargetGB(Transform selfTrans)
	{
		frontGBList.Clear();
		for (int i = 0; i < m_preferTargetGBList.Count; i++)
		{
			if (Quaternion.Angle(Quaternion.LookRotation(m_preferTargetGBList[i].transform.position - selfTrans.position), selfTrans.GetComponent<Creature>().m_quaternion) <= 30f)
			{
				frontGBList.Add(m_preferTargetGBList[i]);
			}
		}
		if (frontGBList.Count >= 1)
		{
			return GetNearestGB(frontGBList, selfTrans);
		}
		return GetNearestGB(m_preferTargetGBList, selfTrans);
	}

	/// <summary>
	/// Linear scan; on ties the earlier entry wins, and an empty list returns null.
	/// </summary>
	public GameObject GetNearestGB(List<GameObject> gbList, Transform selfTrans)
	{
		GameObject result = null;
		float nearestDistance = float.MaxValue;
		for (int i = 0; i < gbList.Count; i++)
		{
			float distance = Vector3.Magnitude(gbList[i].transform.position - selfTrans.position);
			if (distance < nearestDistance)
			{
				result = gbList[i];
				nearestDistance = distance;
			}
		}
		return result;
	}

	/// <summary>
	/// Caches the transform and Creature component; a null object throws here.
	/// </summary>
	public void SetCurTarget(GameObject gb)
	{
		m_targetGB = gb;
		m_targetTrans = m_targetGB.transform;
		m_targetCreature = m_targetGB.GetComponent<Creature>();
	}

	/// <summary>
	/// Switches only when the current target is at least the limit away: a player 7 m away with
	/// limit 6 gives way. Returns true only when a switch happened.
	/// </summary>
	public bool CheckIsCanAttackPreferTarget(Transform selfTrans)
	{
		bool result = false;
		GameObject preferTargetGB = GetPreferTargetGB(selfTrans);
		if (preferTargetGB != null)
		{
			if (Vector3.Magnitude(m_targetGB.transform.position - selfTrans.position) >= m_toEnjoyPreferTargetDistanceLimit)
			{
				SetCurTarget(preferTargetGB);
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	public void CheckNeedFocusPlayer()
	{
		if (!(m_targetCreature is CPlayer))
		{
			SetCurTarget(GameTargetManager.CreateInstance().GetPlayer().gameObject);
		}
	}

	/// <summary>
	/// Ignoring colliders also toggles the ignore-block layer, and turning it off resolves any
	/// player overlap.
	/// </summary>
	protected override void HandleIngoreCollider(bool isIngone)
	{
		base.HandleIngoreCollider(isIngone);
		SetEnemyIngoreBlock(isIngone);
	}
}
