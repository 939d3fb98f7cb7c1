/*
 * Drives one scene cut-scene on an animated object. Init records the trigger values, subscribes to
 * EventSys events, and either starts the animation at once or waits for a plot to end.
 * PlayAnimation calls the start handler and plays the "SceneAnim" state. Update polls the animator
 * and calls the end handler once the clip has finished. HandlePlayAnimStart and HandlePlayAnimEnd,
 * which callers assign to the two delegates before Init, bracket the cut-scene by moving the
 * player, playing a camera path, and hiding and restoring UI, doors and scene objects. The closing
 * steps sit in HandleCameraAnimEnd, which is reached directly or from the matching MoveCameraEnd
 * event.
 */
using UnityEngine;

public class SceneTriggerAnimController : SceneTriggerController
{
	public Animator                     m_animator;

	public BoxCollider                  m_boxCollider;

	public bool                         m_isStartPlayAnim = false;

	public delegate void PlayAnimationStart();

	public PlayAnimationStart           PlayAnimationStartHandler;

	public delegate void PlayAnimationEnd();

	public PlayAnimationEnd             PlayAnimtionEndHandler;

	/// <summary>
	/// Set when Update sees the clip finish; while it stays false, a ScenePlotOver event schedules
	/// another PlayAnimation.
	/// </summary>
	public bool                         m_isPlayed;

	/// <summary>
	/// Latches the first matching MoveCameraEnd so the end sequence runs at most once per Init.
	/// </summary>
	public bool                         m_isCameraAnimEnd;

	/// <summary>
	/// Set by a LevelAgain event; after that, HandlePlayInSceneOver delays the monster-state reset
	/// by half a second instead of running it at once.
	/// </summary>
	public bool							m_isLeveLAgain;

	public override void Init(int id, int type, int pass, int batch, int triggerTime)
	{
		// 动画类型直接将触发盒子的间接转为获得组件
		base.Init(id, type, pass, batch, triggerTime);

		m_isStartPlayAnim = false;

		// Fetched again on every Init and may be null; PlayAnimation and HandleLevelAgain then
		// skip the animator, and Update never starts polling.
		m_animator = gameObject.GetComponent<Animator> ();

		m_isPlayed = false;

		m_isCameraAnimEnd = false;

		EventSys.Instance.AddHander(EEventType.ScenePlotOver, (EEventType eventId, object p1, object p2) =>
		{
			HandleScenePlotOver((int)p1);
		});
		EventSys.Instance.AddHander(EEventType.PlayerInSceneOver, (EEventType eventId, object p1, object p2) =>
		{
			HandlePlayInSceneOver();
		});
		EventSys.Instance.AddHander(EEventType.SceneTriggerHideEnemy, (EEventType eventId, object p1, object p2) =>
		{
			HandleHideSceneObject((int)p1);
		});
		EventSys.Instance.AddHander(EEventType.MoveCameraEnd, (EEventType eventId, object p1, object p2) =>
		{
			// Only the first camera-end event naming this trigger's animation counts.
			if(!m_isCameraAnimEnd && (string)p1 == m_targetCameraAnim)
			{
				m_isCameraAnimEnd = true;

				HandleCameraAnimEnd((string)p1);
			}
		});
		EventSys.Instance.AddHander(EEventType.LevelAgain, (EEventType eventId, object p1, object p2) =>
		{
			HandleLevelAgain();
		});
		EventSys.Instance.AddHander(EEventType.SceneTriggerExitDoor, (EEventType eventId, object p1, object p2) =>
		{
			HandleSceneTriggerEnterDoor((int)p1);
		});

		// 播放场景剧情，没有剧情的时候直接播放
		if(CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene) == false ||
			m_isNeedPlot == false ||
			SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayInscene, m_pass) ||
			SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerSys.eSceneTriggerType.ESTT_InscenePlaying, m_pass) ||
		    SceneTriggerSys.Instance.HasTriggerByType((int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayInscene, m_pass))
		{
			// Plays now when any condition holds: no player-in-scene plot trigger exists, this
			// trigger opted out of plot, or a play-in-scene trigger for m_pass is current or
			// registered. Otherwise HandleScenePlotOver starts it half a second after a
			// ScenePlotOver event. PlayAnimation only acts for ESTT_Trigger types.
			PlayAnimation();
		}
	}

	private void HandleLevelAgain()
	{
		if(m_animator != null)
		{
			m_isLeveLAgain = true;

			// A negative speed runs the state backwards; m_isStartPlayAnim is not set here, so
			// this playback does not itself lead Update to the end handler.
			m_animator.speed = -1;

			m_animator.Play("SceneAnim", 0, 0);

			HandleTriggerExplode(false);
		}
	}

	private void HandleScenePlotOver(int type)
	{
		if(type == (int)CPlotSys.PlotStatusType.PST_End)
		{
			if(m_needRemoveTriggerType == (int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayInscene)
			{
				// 播放过场动画后延长半秒关闭守株待兔状态

				TimerSys.Instance.AddTimerEventByLeftTime(delegate{
					
					ResetMonsterState();

				}, 0.5f);
			}
		}

		// Unlike the block above, this check ignores the plot status value, so any ScenePlotOver
		// event can start an unplayed trigger animation 0.5 seconds later.
		if(m_type == (int)SceneTriggerSys.eSceneTriggerType.ESTT_Trigger)
		{
			if(m_isPlayed == false)
			{
				TimerSys.Instance.AddTimerEventByLeftTime(delegate{
					
					PlayAnimation();
					
				}, 0.5f);
			}
		}

		// In-anim triggers send the SceneTriggerPlayAnim false message one second later (see
		// SendPlayAnimMsg) and ask for this pass's ESTT_PlayAnim trigger to be removed.
		if(m_isInAnim)
		{
			SendPlayAnimMsg(false);

			EventSys.Instance.AddEventNow(EEventType.SceneTriggerRemove, (int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayAnim, m_pass);
		}
	}

	protected override void PlayAnimation()
	{
		base.PlayAnimation();

		if(m_type == (int)SceneTriggerSys.eSceneTriggerType.ESTT_Trigger)
		{
			if(PlayAnimationStartHandler != null)
			{
				PlayAnimationStartHandler();
			}

			if(m_animator != null)
			{
				m_animator.speed = 1;

				// Restarts "SceneAnim" on layer 0 at normalized time 0 and forward at speed 1,
				// even if a LevelAgain had reversed it.
				m_animator.Play("SceneAnim", 0, 0);

				// Set only when an animator exists, so Update can read m_animator without a null
				// check.
				m_isStartPlayAnim = true;
			}
		}
	}

	private void Update()
	{
		if(m_isStartPlayAnim)
		{
			AnimatorStateInfo animInfo = m_animator.GetCurrentAnimatorStateInfo(0);

			// normalizedTime counts whole plays, so a value above 1 means a non-looping clip has
			// passed its end: 1.02 ends it and 0.98 keeps polling. Looping states never end here.
			if(animInfo.loop == false && animInfo.normalizedTime > 1)
			{
				m_isStartPlayAnim = false;

				m_isPlayed = true;

				if(PlayAnimtionEndHandler != null)
				{
					PlayAnimtionEndHandler();
				}
			}
		}
	}

	public void HandlePlayAnimStart()
	{
		// 设置过场开始时候玩家变更的位置
		SetPlayStartPosition();

		// 播放摄像头过场动画
		PlayCameraAnim ();

		// 隐藏身体条与HUD
		HandleHideFightUI(true);

		// 隐藏桥
		HandleHideDoor(true);

		if(AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
		{
			EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, true);
		}

		if(m_isInAnim)
		{
			SendPlayAnimMsg(true);
		}
	}

	/// <summary>
	/// Sends the play message.
	/// </summary>
	/// <param name="playAnim">If set to <c>true</c> play.</param>
	private void SendPlayAnimMsg(bool playAnim)
	{
		// The false message goes out one second later through TimerSys, and true goes out at once.
		// The delegate captures playAnim, so the delayed call still sends false.
		if(playAnim == false)
		{
			TimerSys.Instance.AddTimerEventByLeftTime(delegate{
				
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerPlayAnim, playAnim);
				
			}, 1f);
		}
		else
		{	
			EventSys.Instance.AddEventNow (EEventType.SceneTriggerPlayAnim, playAnim);
		}
	}

	public void HandlePlayAnimEnd()
	{
		// 爆炸特效播放
		HandleTriggerExplode ();

		// When not waiting for the camera, the closing steps run now with an empty name. That
		// passes the name check only when m_targetCameraAnim is also empty; otherwise the
		// MoveCameraEnd handler in Init runs them when the named path ends.
		if(m_isWaitForCameraAnimEnd == false)
		{
			HandleCameraAnimEnd("");
		}

		HandleSendMsg();
	}

	private void HandleCameraAnimEnd(string animName)
	{
		if(animName != m_targetCameraAnim)
		{
			return;
		}

		// With m_isWaitForDoor set, removal moves to HandleSceneTriggerEnterDoor, which waits for
		// SceneTriggerExitDoor with this pass.
		if(m_isWaitForDoor == false)
		{
			// 移除触发盒子
			RemoveSceneTrigger ();
		}

		if(m_isEnableDoor)
		{
			EventSys.Instance.AddEventNow(EEventType.SceneTriggerEnableDoor, m_pass, true);
		}

		// 如果是玩家在场景中的情况
		HandlePlayerInScene ();

		// 设置玩家恢复位置
		SetPlayEndPosition ();

		// 显示身体条与HUD
		HandleHideFightUI(false);

		// 显示桥
		HandleHideDoor(false);

		// 激活选择的怪物
		SeneHideSceneObjectEvent();

		// 不允许客户端在场景中活动
		HandleDontPlayInScene();

		if(m_isInAnim)
		{
			SendPlayAnimMsg(false);
			 
			if(!CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene))
			{
				// 播放动画我们是看不到玩家的，但是在锁怪中会根据是否播放了剧情来锁定怪，
				// 所以为了不让buffer时间内触发出不该有的怪物，当缺少玩家入场景这个剧情，我们直接抛出动画结束事件，这样sceneTrigger表格将不用配置玩家入场景剧情
				EventSys.Instance.AddEventNow( EEventType.SceneTriggerRemove, (int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayAnim, m_pass);
			}
		}
	}

	private void HandleSceneTriggerEnterDoor(int pass)
	{
		if(m_pass == pass && m_isWaitForDoor)
		{
			RemoveSceneTrigger();
		}
	}

	private void OnDestroy()
	{
		EventSys.Instance.RemoveHander(this);
	}

	/// <summary>
	/// Sens the type of the play animation secne trigger event.
	/// </summary>
	private void SeneHideSceneObjectEvent()
	{
		// Raises SceneTriggerHideEnemy for this pass; HandleHideSceneObject, subscribed in Init,
		// receives it on every controller of the same pass.
		if(m_hideSceneObjectType == (int)SceneTriggerSys.HideSceneObjectType.HSOT_SceneSpecificMonster)
		{
			EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideEnemy, m_pass);
		}
	}

	/// <summary>
	/// Handles the hide scene object.
	/// </summary>
	/// <param name="pass">Pass.</param>
	private void HandleHideSceneObject(int pass)
	{
		if(m_pass == pass)
		{
			// FindGameObjectsWithTag returns only active objects; every active object with this
			// tag in the scene is switched off, not just those under this trigger.
			GameObject[] hideSceneObjects = GameObject.FindGameObjectsWithTag("hidesceneobject");

			for(int i=0; i<hideSceneObjects.Length ; ++i)
			{
				GameObject obj = hideSceneObjects[i];

				if(obj != null && obj.gameObject != null)
				{
					NGUITools.SetActive(obj.gameObject, false);
				}
			}
		}
	}

	/// <summary>
	/// Handles the play in scene over.
	/// </summary>
	private void HandlePlayInSceneOver()
	{
		EventSys.Instance.AddEventNow(EEventType.DragCamera, 3, 0f);

		// 如果是冲进场景锁怪，结束冲进场景解锁
		if(m_isLeveLAgain)
		{
			TimerSys.Instance.AddTimerEventByLeftTime(delegate{
				
				ResetMonsterState();
				
			}, 0.5f);
		}
		else
		{
			ResetMonsterState ();
		}

		ResetAutoAttackState ();

		// 结束在场景内的剧情动画
		if(AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
		{
			EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, false);
		}
	}

	#region 过场动画处理

	/// <summary>
	/// 摄像头动画播放
	/// </summary>
	private void PlayCameraAnim()
	{
		if (m_targetCameraAnim != "")
		{
			EventSys.Instance.AddEventNow (EEventType.MoveCamera, m_targetCameraAnim, false);
		}
	}

	/// <summary>
	/// 设置播放开始时候的位置
	/// </summary>
	private void SetPlayStartPosition()
	{
		if (m_startAnimPos != "")
		{
			SceneTriggerSys.Instance.SetPlayerTransform (m_startAnimPos, true);
		}
	}

	/// <summary>
	/// 设置播放结束时候的位置
	/// </summary>
	private void SetPlayEndPosition()
	{
		if (m_endAnimPos != "")
		{
			SceneTriggerSys.Instance.SetPlayerTransform (m_endAnimPos, true);
		}

		if (m_isResetAutoAdd)
		{
			SceneTriggerSys.Instance.SetPlayerStartPos(false);
		}
	}

	#endregion

	#region 过场结束处理

	/// <summary>
	/// 重置怪物状态
	/// </summary>
	private void ResetMonsterState()
	{
		// Only a level currently in Level_MonsterStandBy moves to Level_Normal; every other state
		// is left untouched.
		if(m_needResetMonsterState == true &&
		   GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy )
		{
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
		}
	}

	/// <summary>
	/// 移除场景触发器
	/// </summary>
	private void RemoveSceneTrigger()
	{
		if(m_needRemoveTriggerType != -1)
		{
			EventSys.Instance.AddEventNow(EEventType.SceneTriggerRemove, m_needRemoveTriggerType, m_pass);
		}
	}

	/// <summary>
	/// 重置自动攻击状态
	/// </summary>
	private void ResetAutoAttackState()
	{
		if(m_isNeedTriggerAutoDoor)
		{
			EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, false);
		}
	}

	/// <summary>
	/// 如果播场景动画，播放玩家脚部动画
	/// </summary>
	private void HandlePlayerInScene()
	{
		// 播放玩家在场景的动画
		if(m_needRemoveTriggerType == (int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayInscene)
		{
			// For play-in-scene removal, the rest is handed to the PlayerInScene event, and the
			// auto-attack reset then happens in HandlePlayInSceneOver when PlayerInSceneOver
			// arrives.
			EventSys.Instance.AddEventNow (EEventType.DragCamera, 2, -5f);
			EventSys.Instance.AddEventNow (EEventType.PlayerInScene);
		}
		else
		{
			ResetAutoAttackState ();

			// 结束在场景内的剧情动画
			if(AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, false);
			}
		}
	}

	/// <summary>
	/// 过场处理处理事件
	/// </summary>
	private void HandleSendMsg()
	{
		if(m_isSendPlayAnimEnd)
		{
			// SceneTriggerObjectBinder components of the same pass with TT_PlayedAnim timing arm
			// their collider on this event.
			EventSys.Instance.AddEventNow(EEventType.SceneTriggerPlayedAnim, m_pass);
		}
	}

	#endregion



	#region 自定义设置

	/// <summary>
	/// 隐身体条与HUD
	/// </summary>
	private void HandleHideFightUI(bool isStart)
	{
		// Reverse sends false at start only, Show sends true at end only, and Alternately sends
		// false at start and true at end; None and -1 send nothing.
		if(m_hideFightUIType == (int)SceneTriggerSys.HideFightUIType.HFUIT_Reverse)
		{
			if(isStart == true)
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, false);
			}
		}
		else if(m_hideFightUIType == (int)SceneTriggerSys.HideFightUIType.HFUIT_Show)
		{
			if(isStart == false)
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, true);
			}
		}
		else if(m_hideFightUIType == (int)SceneTriggerSys.HideFightUIType.HFUIT_Alternately)
		{
			if(isStart == true)
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, false);
			}
			else
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, true);
			}
		}
	}

	/// <summary>
	/// 隐藏桥
	/// </summary>
	/// <param name="isStart">If set to <c>true</c> is start.</param>
	private void HandleHideDoor(bool isStart)
	{
		// Same mapping as HandleHideFightUI, but each true message sent at the end is delayed half
		// a second.
		if(m_hideDoorType == (int)SceneTriggerSys.HideDoorType.HDT_Reverse)
		{
			if(isStart == true)
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, false, m_pass);
			}
		}
		else if(m_hideDoorType == (int)SceneTriggerSys.HideDoorType.HDT_Show)
		{
			if(isStart == false)
			{
				// 过场临时关闭门和怪时，为了保障触发器及时移除，当门显示时间延迟半秒，否则会发生刷新两个门的问题
				
				TimerSys.Instance.AddTimerEventByLeftTime(delegate{
					
					EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, true, m_pass);
					
				}, 0.5f);
			}
		}
		else if(m_hideDoorType == (int)SceneTriggerSys.HideDoorType.HDT_Alternately)
		{
			if(isStart == true)
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, false, m_pass);
			}
			else
			{
				// 过场临时关闭门和怪时，为了保障触发器及时移除，当门显示时间延迟半秒，否则会发生刷新两个门的问题
				
				TimerSys.Instance.AddTimerEventByLeftTime(delegate{
					
					EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideDoor, true, m_pass);
					
				}, 0.5f);
			}
		}
	}

	/// <summary>
	/// 处理不允许客户端活动
	/// </summary>
	private void HandleDontPlayInScene()
	{
		if(m_isDontPlayInScene)
		{
			EventSys.Instance.AddEventNow (EEventType.SceneTriggerInScene);
		}
	}

	/// <summary>
	/// 处理触发器爆炸
	/// </summary>
	/// <param name="isEnable">If set to <c>true</c> enable.</param>
	private void HandleTriggerExplode(bool isEnable = true)
	{
		// The effect is a child found by name under this transform, and nothing changes if none
		// matches. isEnable defaults to true from HandlePlayAnimEnd; HandleLevelAgain passes
		// false.
		if(m_explodeFxName != "")
		{
			// 获得爆炸对象
			Transform explodeTrans = TortaDorUITools.GetTrans(this.transform, m_explodeFxName);

			if(explodeTrans != null)
			{
				NGUITools.SetActive(explodeTrans.gameObject, isEnable);
			}
		}
	}

	#endregion
}
