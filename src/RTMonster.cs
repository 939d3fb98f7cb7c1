/*
 * A hostile monster for real-time scenes. Start registers an event handler that hides its HP.
 * After the base Init, this Init sets the type, registers with the auto-focus target list, resets
 * the combat state and the AI, and adds birth buffs. Each frame it runs the inherited attacked,
 * animation and movement steps. Death takes two stages: HandleDeath clears the combat state and
 * enters death, and HandleDieAnimEnd posts the death event once the animation ends. Release posts
 * the HP-removal and lock-removal events.
 */
using UnityEngine;
using zenrelin;
using System.Collections.Generic;

public class RTMonster : RTObject
{

		// Use this for initialization
		void Start ()
		{
				base.Start ();
				// The delegate captures this instance, so every RTMonsterHPHide event clears this
				// monster's own HP-visibility flag.
				EventSys.Instance.AddHander (EEventType.RTMonsterHPHide, delegate(EEventType eventId, object p1, object p2) {
						m_rtObjectData.m_isShowHP = false;
				});
		}

		public override void Init (RTObjectData rtObjectData)
		{
				if (gameObject == null) {
						return;
				}
				
				base.Init (rtObjectData);

				m_rtType = RTObjectMainMgr.RTObjectType.Monster;
		
				CAutoFocusTarget.m_monsterTarget.Add (gameObject);
				// The base Init has copied m_monsterData from the data object, so the creature
				// data and the monster data are the same object from here on.
				m_creatureData = m_monsterData;

				CreatureState = CreatureGameState.CGS_Idle;
		
				if (m_animMgr != null) {
						m_animMgr.PlayIdle (1.0f);
				}

			if (m_fightLogic != null && m_fightLogic.gameObject != null)
			{
				m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");

				// Only a fight logic of type RTMonsterAI gets its state reset; any other type is
				// left as it is.
				var aiHandler = m_fightLogic as RTMonsterAI;
				if (aiHandler != null)
				{
					aiHandler.InitState();
				}
			}
		
				if (m_currentTrans == null) {
						m_currentTrans = transform;
				}
		
				TurnOffHighLight ();
		
				ClearAttackedInfo ();
		
				m_isInvincible = false;
		
				m_bornTime = GameRoot.m_gameTime;
		
				if (m_monsterData != null) {
						// 出生添加Buff
						List<int> buffList = m_monsterData.m_birthBuffId;
		
						if (buffList != null) {
								CBuffSys.Instance.AddBuffToBuffSys (buffList, this);
								// The list is emptied after the buffs are handed over, so a later
								// Init that reuses the same MonsterData adds no birth buffs again
								// unless the list has been refilled.
								buffList.Clear ();
						}
				}

				if (RealTimePVPSys.Instance.CheckIsTeamFuben ()) {
					// The loading level is raised to 15 only inside a team dungeon; elsewhere it
					// stays at the 0 set by the base Init.
					m_loadController.SetLoadingLevel (15);
				}
		}

		void Update ()
		{
				//处理被攻击
				UpdateAttacked ();
		
				//播放动画
				UpdateAnim ();

				//怪物自动移动
				HandleAnimalMove ();
		}
		
		public override void HandleDeath ()
		{
				if (CreatureState == CreatureGameState.CGS_Death) {
						return;
				}

				// Stun and freeze are cleared and queued hits dropped before entering death, so no
				// hit reaction overrides the death state.
				m_isDizziness = false;
				m_isFrozen = false;

				m_attackedInfoList.Clear ();

				//死亡事件发成后队列不用DO了
				m_fightLogic.ClearAttack (true);

				// 怪物死亡的时候发送语音
				SoundManager.instance.PlayGameStateSound (((MonsterData)m_creatureData).m_deadVoise);
		
				// 怪物进入到死亡状态
				CreatureState = CreatureGameState.CGS_Death;
		
				ClearCurrrentBuffList ();
		}

		protected override void HandleDieAnimEnd ()
		{
				m_animMgr.AnimState = CreatureGameState.CGS_Death;
		
				AddFx ("hit_death", 1.5f, m_currentTrans, Vector3.zero);
		
				// The death event is posted here, after the die animation, and not in HandleDeath
				// as the mineral does.
				EventSys.Instance.AddEventNow (EEventType.RTMonsterDeath, m_rtObjectData.m_ID);

				base.HandleDieAnimEnd ();
		}

		protected override void CheckNeedFocusTarget ()
		{
				//如果有攻击者并且需要调整目标
				if (m_attackedInfoList.Count > 0) {
						// Peek rather than Dequeue leaves the hit in the queue for
						// DealAttInfoList. Only a player attacker makes the AI retarget; pet hits
						// do not.
						m_currAttackedInfo = m_attackedInfoList.Peek ();

						if (m_currAttackedInfo.m_AttackerCreature is CPlayer) {
								if (m_fightLogic != null) {
										(m_fightLogic as RTMonsterAI).SetCurTarget (m_currAttackedInfo.m_AttackerCreature);
								}
						}
				}
		}

		public override void OnClicked ()
		{
				base.OnClicked ();

				EventSys.Instance.AddEvent (EEventType.Country_Lock_Target, this, PVPSkillLockType.Manually);
		}

		public override void Release ()
		{
				EventSys.Instance.AddEventNow (EEventType.Country_RTMonsterRemoveHP, m_rtObjectData);
				// Both events are posted before the base Release destroys the model, so listeners
				// still see a live object.
				EventSys.Instance.AddEventNow (EEventType.Country_Die_removeLock, this);

				base.Release ();
		}
}
