/*
 * A gatherable object whose clickability and visual effect depend on two flags: the task condition
 * that CanSetActive records in m_taskCond, and the time window held in m_isInTime. Init computes
 * the task condition and applies it through SetActive. Update then re-checks the time window every
 * 60 seconds, but only for objects that carry a positive taskID. A click posts an auto-go event.
 * HandleDeath switches to the death state once, posts the death event and runs the one-shot
 * callback. Release posts an HP-removal event before the base cleanup runs.
 */
using UnityEngine;
using zenrelin;
using System;

public class RTMineral : RTObject
{
		/// <summary>
		/// Run at most once per death: HandleDeath calls it and then clears it.
		/// </summary>
		public Action m_afterDeathCB;

		private bool m_isInTime = true;
		/// <summary>
		/// Starting at 60 means the first Update of a task-bound object reaches the threshold at
		/// once, so the time window is checked on the first frame.
		/// </summary>
		private float lastCheckTime = 60;

		//任务激活状态
		private bool m_taskCond=false;

		/// <summary>
		/// Looked up only when the object has children; if it stays null, SetActive skips showing
		/// or hiding the effect.
		/// </summary>
		protected Transform m_fxTrans;

		void Start ()
		{
				if (m_currentTrans == null) {
						m_currentTrans = transform;
				}

				m_characterController = m_currentTrans.GetComponentInChildren<CharacterController> ();

				if (m_characterController != null) {
						m_characterController.enabled = true;
				}

				m_animMgr = GetComponentInChildren<AnimMgr> ();
				m_fightLogic = GetComponentInChildren<FightLogic> ();
		}

		public override void Init (RTObjectData rtObjectData)
		{
				base.Init (rtObjectData);

				m_rtType = (RTObjectMainMgr.RTObjectType)rtObjectData.m_tableData.ID.type;
				m_creatureData = null;

				CreatureState = CreatureGameState.CGS_Idle;

				if (m_currentTrans == null) {
						m_currentTrans = transform;
				}

				m_bornTime = GameRoot.m_gameTime;

				if (transform.childCount > 0) {
						m_fxTrans=transform.FindChild ("Particle System");
				}

				//玩家任务自动激活
				if (CanSetActive (TaskStateType.TST_Unknow)) {
						// With TST_Unknow, CanSetActive asks TaskSys for the status and stores
						// m_taskCond, which SetActive(true) needs together with m_isInTime; an
						// unaccepted task leaves the object unclickable with its effect hidden.
						SetActive (true);
				} else {
						SetActive (false);
				}

				m_isDeathNow = false;
		}

		public override void OnClicked ()
		{
				//怪的点击后
				if (!m_canClick) {
						return;
				}

				EventSys.Instance.AddEventNow (EEventType.CGG_AUTO_GO_TO_RTMONSTER, this);
		}

		public override void HandleDeath ()
		{
				// Makes death handling idempotent, so the event and the callback fire only on the
				// first call.
				if (CreatureState == CreatureGameState.CGS_Death) {
						return;
				}

				CreatureState = CreatureGameState.CGS_Death;

				EventSys.Instance.AddEventNow (EEventType.RTMonsterDeath, (m_rtObjectData.m_ID));

				if (m_afterDeathCB != null) {
						m_afterDeathCB ();
						m_afterDeathCB = null;
				}
		}

		/// <summary>
		/// Objects whose taskID is 0 or less always pass. Otherwise the given status must be
		/// TST_Accepted; when the caller passes TST_Unknow, TaskSys is asked for the status.
		/// m_taskCond is written on both paths, so SetActive depends on the latest call.
		/// </summary>
		public virtual bool CanSetActive (TaskStateType taskstatus=TaskStateType.TST_Unknow)
		{
			if (m_rtObjectData.m_tableData.taskID > 0 ) {
				if (taskstatus == TaskStateType.TST_Unknow) {
					taskstatus = TaskSys.Instance.HasTask (m_rtObjectData.m_tableData.taskID);
				}

				//任务必须是已接状态
				if ( taskstatus != TaskStateType.TST_Accepted) {
					m_taskCond=false;
					return false;
				}
			}
			m_taskCond=true;
			return true;
			
		}

		public void SetActive (bool isAct)
		{
			// Activation is conditional: if either flag is false, a true argument changes nothing
			// and does not disable the object either; only false always disables it.
			if (isAct) {
					if (m_taskCond && m_isInTime) {
							SetCanClick (true);

							//激活时需要显示特效
							if (m_fxTrans!=null) {
									TortaDorTools.SetActive(m_fxTrans.gameObject,true);
							}
					}
			}
			else
			{
					SetCanClick(false);

					//未激活时需隐藏特效
					if (m_fxTrans!=null) {
							TortaDorTools.SetActive(m_fxTrans.gameObject,false);
					}
			}
		}

		void Update ()
		{
				UpdateTaskEnable ();
		}

		void UpdateTaskEnable ()
		{
				if (m_rtObjectData.m_tableData.taskID <= 0) {
						return;
				}

				lastCheckTime += Time.deltaTime;
				
				if (lastCheckTime >= 60) {		// 调试结果:担心帧数过高时系统资源不够导致安卓系统出错,优化为 60 秒一次
						// Resetting rather than subtracting means the next check comes a full 60
						// seconds later, whatever the overshoot was.
						lastCheckTime = 0;

						// 检查采集物的有效性,如果失效,不可采,需要隐藏.
						if (m_isInTime) {
								if (!TaskSys.Instance.IsTaskInTime (m_rtObjectData.m_tableData.taskID)) {
										m_isInTime = false;
										// The hide or show runs only on a change of state, so an
										// unchanged window costs one TaskSys query per minute.
										SetActive (false);
								}
						} else {
								// 隐藏没有的采集物,是否恢复显示?
								if (TaskSys.Instance.IsTaskInTime (m_rtObjectData.m_tableData.taskID)) {
										m_isInTime = true;
										SetActive (true);
								}
						}
				}
		}

		public override void KilledBySelf ()
		{
				// Clearing the flag before the base call makes the base KilledBySelf send its
				// finish request on every gather, instead of falling into its repeat-count branch.
				m_isDeathNow = false;

				SoundManager.instance.PlaySounds (EnumUISounds.ES_CollectMineral, null);
				base.KilledBySelf ();
		}

		public override void Release ()
		{
			EventSys.Instance.AddEventNow (EEventType.Country_RTMonsterRemoveHP, m_rtObjectData);
			base.Release ();
		}
		
}
