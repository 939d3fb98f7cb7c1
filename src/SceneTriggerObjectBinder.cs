/*
 * Binds a scene trigger box to its configured timing and, once armed, turns colliding objects into
 * cut-scene controllers. Init stores the trigger values, publishes them as a SceneTriggerData
 * through SceneTriggerInit, and subscribes to events. Those handlers arm the box only when
 * m_triggerTime matches: a collider event with this id and pass, the end of the player-in-scene
 * plot, clearing this pass's batch monsters, a played-animation event, or one frame after Init.
 * Arming makes the collider a trigger with a kinematic rigidbody. OnTriggerEnter then picks a
 * controller by the other object's tag, configures it and calls its Init.
 */
using UnityEngine;

public class SceneTriggerObjectBinder : SceneTriggerController
{
    private Transform m_trans;

    public override void Init(int id, int type, int pass, int batch, int triggerTime)
	{
		base.Init (id, type, pass, batch, triggerTime);

        // Cached for BinderTriggerScriptToObject, which raises it, so Init must run before arming.
        m_trans = this.transform;

		SceneTriggerData trigger = new SceneTriggerData (m_id, m_type, m_pass, m_batch, m_triggerTime);

		EventSys.Instance.AddEventNow (EEventType.SceneTriggerInit, trigger);

		// 注册场景触发器触发事件
		EventSys.Instance.AddHander (EEventType.SceneTriggerTriggerCollider, delegate(EEventType eventId, object p1, object p2){
			
			// 立即，派发时
			if(m_triggerTime == (int)SceneTriggerSys.TriggerTime.TT_Now)
			{
				// The event carries an id and a pass; HandleBinderTrigger arms only when both
				// match this trigger.
				HandleBinderTrigger((int)p1, (int)p2);
			}
		});
		
		// 在场景内触发，并且运输完成后
		EventSys.Instance.AddHander (EEventType.PlayerInSceneOver, delegate(EEventType eventId, object p1, object p2){
			
			if(m_triggerTime == (int)SceneTriggerSys.TriggerTime.TT_PlayInsceneOver)
			{
				// PlayerInSceneOver carries no id, so this trigger's own id and pass are passed
				// in, and any such event arms it.
				HandleBinderTrigger(m_id, m_pass);
			}
		});

		EventSys.Instance.AddHander (EEventType.ClearAllBatchMonster, delegate(EEventType eventId, object p1, object p2){
			
			// 清除批怪的时候发送事件
			if(m_triggerTime == (int)SceneTriggerSys.TriggerTime.TT_BatchMonsterDie && m_pass == (int)p1)
			{
				// Only the pass is compared here; the id is not part of the event.
				BinderTriggerScriptToObject();
			}
		});

		EventSys.Instance.AddHander (EEventType.SceneTriggerPlayedAnim, delegate(EEventType eventId, object p1, object p2){
			
			HandleSceneTriggerPlayedAnim((int)p1);
		});

		// 初始化的时候立刻挂脚本
		if(m_triggerTime == (int)SceneTriggerSys.TriggerTime.TT_Init)
		{
			TimerSys.Instance.AddFrameEvtByLeftFrame(delegate(){
				
				HandleBinderTrigger(m_id, m_pass);
				
			} ,1);
		}
	}

	private void HandleSceneTriggerPlayedAnim(int pass)
	{
		// Raised by SceneTriggerAnimController.HandleSendMsg when a cut-scene with
		// m_isSendPlayAnimEnd ends for this pass.
		if(m_pass == pass && m_triggerTime == (int)SceneTriggerSys.TriggerTime.TT_PlayedAnim)
		{
			// Door-type triggers are not armed here; they raise SceneTriggerDelayInitDoor instead.
			if(m_type != (int)SceneTriggerSys.eSceneTriggerType.ESTT_Door)
			{
				BinderTriggerScriptToObject();
			}
			else
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerDelayInitDoor);
			}
		}
	}

	/// <summary>
	/// Each case reuses or adds a controller on the other object and forwards this trigger's five
	/// values to its Init; tags not listed are ignored.
	/// </summary>
	private void OnTriggerEnter (Collider other)
	{
		// 根据不同的碰撞类型来挂不同的处理脚本
		switch(other.collider.tag)
		{
			// 剧情燃油车
			case "guiyulouti":
			{
				SceneTriggerAnimController objController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
				// 不走剧情过场
				objController.m_isNeedPlot = false;

				// With m_isNeedPlot false, the controller's Init plays at once; this case sets no
				// start or end handler and does not call InitSceneTriggerTypeInfo.
				objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				break;
			}

			// 过场动画
			case "guiyuzhantai":
			{
				if(m_type == (int)SceneTriggerSys.eSceneTriggerType.ESTT_ChangeSettings)
				{
					SceneTriggerChangeSettings objController = TortaDorTools.GetOrAddComponent<SceneTriggerChangeSettings>(other.gameObject);
					objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				}
				else if(m_type == (int)SceneTriggerSys.eSceneTriggerType.ESTT_Trigger)
				{
					SceneTriggerAnimController objController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);

					// There is no camera name and waitForCameraAnimEnd is false, so
					// HandlePlayAnimEnd calls HandleCameraAnimEnd(""). That matches the empty
					// target, and the closing steps run as the clip ends. needPlot and inAnim are
					// the final two true values.
					objController.InitSceneTriggerTypeInfo("PlayStartPos", "", "", -1, false, true, false,
					                                       (int)SceneTriggerSys.HideFightUIType.HFUIT_Alternately,
					                                       "", (int)SceneTriggerSys.HideDoorType.HDT_None,
					                                       (int)SceneTriggerSys.HideSceneObjectType.HSOT_None,
					                                       true, false, false, false, false, true, true);
	
					// Handlers are set before Init because Init may call PlayAnimation at once,
					// and that invokes PlayAnimationStartHandler.
					objController.PlayAnimationStartHandler = objController.HandlePlayAnimStart;
					objController.PlayAnimtionEndHandler = objController.HandlePlayAnimEnd;
					
					objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				}
				break;
			}

			// 贾赤壁0-0剧情
			case "chibi00anim":
			{
				if(m_type == (int)SceneTriggerSys.eSceneTriggerType.ESTT_Trigger)
				{
					SceneTriggerAnimController specialController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
					
					// 改变所挂主角的位置
					Transform playerTransform = CPlayer.GetSelfTransform();
					
					if(playerTransform != null)
					{
						// Reparenting makes the player's transform follow the animated object.
						playerTransform.parent = specialController.gameObject.transform;
					}

					// 设置动画基本属性
					specialController.InitSceneTriggerTypeInfo("chibi000", "chibi001", "chibi01", 3, true, true, false, (int)SceneTriggerSys.HideFightUIType.HFUIT_None,
					                                           "", (int)SceneTriggerSys.HideDoorType.HDT_None,
					                                           (int)SceneTriggerSys.HideSceneObjectType.HSOT_None,
					                                           false, true, false, false, true, true, false);
					
					specialController.PlayAnimationStartHandler = specialController.HandlePlayAnimStart;
					specialController.PlayAnimtionEndHandler = specialController.HandlePlayAnimEnd;
					
					specialController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				}
				break;
			}

			// 贾赤壁7-12前段部分
			case "chibi_boat_712":
			{
				SceneTriggerAnimController objController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
				
				// needPlot false makes Init play at once. isSendPlayAnimEnd true makes the end
				// raise SceneTriggerPlayedAnim for this pass, which can arm TT_PlayedAnim binders.
				objController.InitSceneTriggerTypeInfo("dian1", "", "chibi02", -1, false, true, true, (int)SceneTriggerSys.HideFightUIType.HFUIT_Reverse, "fx_toushiche_baozha",
				                                       (int)SceneTriggerSys.HideDoorType.HDT_Reverse, (int)SceneTriggerSys.HideSceneObjectType.HSOT_None, false, true, false, false, false, false, false);

				objController.PlayAnimationStartHandler = objController.HandlePlayAnimStart;
				objController.PlayAnimtionEndHandler = objController.HandlePlayAnimEnd;

				objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				break;
			}

			// 贾赤壁72-73 中段部分
			case "chibi_boat_72":
			{
				SceneTriggerAnimController objController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);
				
				// Removes the ESTT_PlayAnim trigger at the end, alternates UI and doors, and hides
				// tagged scene objects for this pass; closing waits for the "chibi03" camera path.
				objController.InitSceneTriggerTypeInfo("dian2", "", "chibi03", (int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayAnim, false, true, true, (int)SceneTriggerSys.HideFightUIType.HFUIT_Alternately, "fx_toushiche_baozha",
				                                       (int)SceneTriggerSys.HideDoorType.HDT_Alternately, (int)SceneTriggerSys.HideSceneObjectType.HSOT_SceneSpecificMonster, true, true, false, false, false, true, false);

				objController.PlayAnimationStartHandler = objController.HandlePlayAnimStart;
				objController.PlayAnimtionEndHandler = objController.HandlePlayAnimEnd;
				
				objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);

				break;
			}

			// 贾赤壁73 后段部分
			case "chibi_boat_761":
			{
				SceneTriggerAnimController objController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);

				// Matches the case above, except that no trigger is removed and no scene objects
				// are hidden.
				objController.InitSceneTriggerTypeInfo("player_start_pos", "", "chibi05", -1, false, true, true, (int)SceneTriggerSys.HideFightUIType.HFUIT_Alternately, "fx_toushiche_baozha",
				                                       (int)SceneTriggerSys.HideDoorType.HDT_Alternately, (int)SceneTriggerSys.HideSceneObjectType.HSOT_None, true, true, false, false, false, true, false);

				objController.PlayAnimationStartHandler = objController.HandlePlayAnimStart;
				objController.PlayAnimtionEndHandler = objController.HandlePlayAnimEnd;
				
				objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				
				break;
			}

			// 贾赤壁73 中段部分
			case "chibi_qizhi":
			{
				SceneTriggerAnimController objController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);

				// With no camera name and no waiting, closing runs straight from
				// HandlePlayAnimEnd. needPlot false plays at once, and the Show modes only restore
				// UI and doors at the end.
				objController.InitSceneTriggerTypeInfo("", "", "", (int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayAnim, false, false, true, (int)SceneTriggerSys.HideFightUIType.HFUIT_Show, "fx_huoyan_hulao",
				                                       (int)SceneTriggerSys.HideDoorType.HDT_Show, (int)SceneTriggerSys.HideSceneObjectType.HSOT_SceneSpecificMonster, false, false, false, false, false, false, false);
				
				objController.PlayAnimationStartHandler = objController.HandlePlayAnimStart;
				objController.PlayAnimtionEndHandler = objController.HandlePlayAnimEnd;
				
				objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				
				break;
			}

			// 贾赤壁7-12 后段部分
			case "chibi_boat_73":
			{
				// SceneTriggerSendEvent does no animator polling, so no start or end handlers are
				// set; it runs its camera path when the plot ends.
				SceneTriggerSendEvent objController = TortaDorTools.GetOrAddComponent<SceneTriggerSendEvent>(other.gameObject);
				
				objController.InitSceneTriggerTypeInfo("dian3", "", "chibi06", -1, false, true, false, (int)SceneTriggerSys.HideFightUIType.HFUIT_None, "",
				                                       (int)SceneTriggerSys.HideDoorType.HDT_None, (int)SceneTriggerSys.HideSceneObjectType.HSOT_None, false, true, false, false, false, true, false);

				objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				break;
			}

			// 贾赤壁7-12 进入赤壁机器人控制区
			case "chibi_xiaochuan":
			{
				SceneTriggerAnimController objController = TortaDorTools.GetOrAddComponent<SceneTriggerAnimController>(other.gameObject);

				// isWaitForDoor keeps the trigger until SceneTriggerExitDoor arrives for this
				// pass; enableDoor sends SceneTriggerEnableDoor when the "chibi04" camera path
				// ends.
				objController.InitSceneTriggerTypeInfo("player_startpos", "", "chibi04", (int)SceneTriggerSys.eSceneTriggerType.ESTT_PlayAnim,
				                                       false, true, false, (int)SceneTriggerSys.HideFightUIType.HFUIT_Alternately,
				                                       null, (int)SceneTriggerSys.HideDoorType.HDT_None, (int)SceneTriggerSys.HideSceneObjectType.HSOT_SceneSpecificMonster,
				                                       false, true, true, true, false, true, false);

				objController.PlayAnimationStartHandler = objController.HandlePlayAnimStart;
				objController.PlayAnimtionEndHandler = objController.HandlePlayAnimEnd;

				objController.Init(m_id, m_type, m_pass, m_batch, m_triggerTime);
				break;
			}
		}
	}

	/// <summary>
	/// 当删除场景的时候，取消事件监听，否则会造成无效的监听
	/// </summary>
	private void OnDestroy()
	{
		EventSys.Instance.RemoveHander(this);
	}

	/// <summary>
	/// 当ID和关都匹配的时候，挂接脚本
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="pass">Pass.</param>
	private void HandleBinderTrigger(int id, int pass)
	{
		if(id == m_id && pass == m_pass)
		{
			BinderTriggerScriptToObject();
		}
	}

	#region 自定义挂接方法

	/// <summary>
	/// 绑定物体脚本
	/// </summary>
	private void BinderTriggerScriptToObject()
	{
		// A missing BoxCollider is skipped, but the Rigidbody is still added.
		BoxCollider objBC = GetComponent<BoxCollider>();

		if (objBC != null)
		{
			objBC.isTrigger = true;
		}

		gameObject.AddComponent<Rigidbody>();
		// With gravity off and kinematic on, physics does not move the box; the lines below then
		// raise it by 4 units in local Y.
		rigidbody.useGravity = false;

		// 物理性设置是真
		rigidbody.isKinematic = true;

		// 碰撞体升高
		m_trans.localPosition += new Vector3(0, 4f, 0);
	}

	#endregion
}
