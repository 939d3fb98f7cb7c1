/*
 * Turns one configured scene trigger into in-game actions. Init builds the trigger's data from id,
 * pass and batch, registers it with SceneTriggerSys, and subscribes to many global events. Each
 * handler checks the trigger's m_condition (and usually its pass and batch) and, on a match, calls
 * OnTrigger with the configured m_type. OnTrigger either defers the request while the game is
 * paused or in the Peerless state, or dispatches on the type: animations, fog, camera, effects,
 * server notices. Update polls the animator for the end of an animation and recomputes fog density
 * every frame. Static fields, shared by all instances, track a single camera move and a one-shot
 * end callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class TriggerController : TortaDorMonoBehaviour
{
	/// <summary>
	/// Set in Init to this object's own transform. It is the centre of the tag search in
	/// FindTargetObject and the reference point for the fog distance in Update.
	/// </summary>
	public Transform m_trans;                               //碰撞体本身
	/// <summary>
	/// Filled by FindTargetObject and never cleared. A later call with a non-empty tag replaces it
	/// only when the nearby search finds a match, or when it is still null.
	/// </summary>
	public GameObject m_targetObject = null;                //触发器需要对应的物体
    private SceneTriggerSysData.TriggerData m_triggerData;  //触发器数据
    private Animator m_animator;                            //触发器需要播放的动画
    /// <summary>
    /// Set by a 0.1 s timer after Animator.Play, not at once, so Update does not poll the animator
    /// in the frames just after Play. Update clears it when the named state finishes.
    /// </summary>
    private bool m_isPlayingAnim = false;                   //触发器是否正在播放动画
    private bool m_isSceneSettingChange = false;            //触发器需要进行调整场景地形
    /// <summary>
    /// GameRoot.m_gameTime at the moment Play was called. Update subtracts it to time the camera
    /// effect.
    /// </summary>
    private float m_animPlayTime = 0.0f;                    //触发器播放动画的时刻
    /// <summary>
    /// Set to true only in Init, when an effect name exists and its start time is non-zero. Update
    /// clears it after firing, so the camera effect starts at most once for the life of this
    /// controller.
    /// </summary>
    private bool m_isNendCameraFx = false;                  //触发器是否需要播放相机特效
    /// <summary>
    /// Player transform captured when the fog case fires. Update retries the lookup every frame
    /// while it is null.
    /// </summary>
    private Transform m_target;                             //雾的目标
    /// <summary>
    /// RenderSettings.fogDensity read when the fog case fires. It is the value the density falls
    /// back to far from the trigger.
    /// </summary>
    private float m_defaultDensity;                         //场景默认雾的大小
    /// <summary>
    /// The trigger data must be built first, because registration, the condition check and every
    /// handler below read it. Each subscribed delegate captures this instance, so every controller
    /// hears every broadcast and filters it by its own data.
    /// </summary>
    public void Init(int id, int pass, int batch)
	{
        // m_hasMoveCamera is static, so initializing any trigger clears the camera-moving flag for
        // all instances.
        m_hasMoveCamera = false;
        m_trans = base.transform;
		m_triggerData = new SceneTriggerSysData.TriggerData(id, pass, batch, m_trans);
		m_isPlayingAnim = false;
		m_animPlayTime = 0;
		// Both a non-null effect name and a non-zero start time are needed. A name with start time
		// 0 only gets the stop event in PlayAnimEnd.
		if (!NullUtil.IsNull(m_triggerData.m_animFxName) && 0 != m_triggerData.m_animFxStartTime)
		{
			m_isNendCameraFx = true;
		}
		SceneTriggerSys.Instance.TriggerDataInit(m_triggerData, this);
		// Conditions 0 and 1 need no outside event. The trigger fires by itself 0.1 s after Init.
		if (0 == m_triggerData.m_condition || 1 == m_triggerData.m_condition)
		{
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                OnTrigger(m_triggerData.m_type);
            }, 0.1f);
		}
        // When the trigger has a non-zero m_removeTriggerId, this passes the fixed value 9 to
        // OnTrigger instead of the trigger's own m_type.
        EventSys.Instance.AddHander(EEventType.StropEnd, delegate(EEventType eventId, object p1, object p2)
        {
            if (0 != m_triggerData.m_removeTriggerId)
            {
                OnTrigger(9);
            }
        });
        // The event sender's p1 is cast to int. A payload of any other type throws inside the
        // handler.
        EventSys.Instance.AddHander(EEventType.ClearAllBatchMonster, delegate(EEventType eventId, object p1, object p2)
        {
            TriggerClearCurPassMonster((int)p1);
        });
        EventSys.Instance.AddHander(EEventType.TriggerCheckCollider, delegate(EEventType eventId, object p1, object p2)
        {
            TriggerCheckCollider((int)p1);
        });
        EventSys.Instance.AddHander(EEventType.TriggerCheckColliderPassAndBatch, delegate (EEventType eventId, object p1, object p2)
        {
            TriggerCheckColliderPassAndBatch((int)p1, (int)p2);
        });
        EventSys.Instance.AddHander(EEventType.TriggerMovePlayerPos, delegate(EEventType eventId, object p1, object p2)
        {
            MovePlayerToPos();
        });
        EventSys.Instance.AddHander(EEventType.TriggerSceneAnimEnd, delegate(EEventType eventId, object p1, object p2)
        {
            TriggerSceneAnimEnd((int)p1, (int)p2);
        });
        EventSys.Instance.AddHander(EEventType.TriggerSceneAnimStart, delegate(EEventType eventId, object p1, object p2)
        {
            TriggerSceneAnimStart((int)p1, (int)p2);
        });

        EventSys.Instance.AddHander(EEventType.TriggerClearBatchMonster, delegate(EEventType eventId, object p1, object p2)
        {
            TriggerClearBatchMonster((int)p1, (int)p2);
        });
        EventSys.Instance.AddHander(EEventType.TriggerInBattlePlotOver, delegate(EEventType eventId, object p1, object p2)
        {
            TriggerInBattlePlotOver((int)p1,(int)p2);
        });
        // p1 is the name of the camera animation that finished. MoveCameraEnd compares it with
        // this trigger's m_cameraName.
        EventSys.Instance.AddHander(EEventType.MoveCameraEnd, delegate(EEventType eventId, object p1, object p2)
        {
            MoveCameraEnd((string)p1);
        });
        EventSys.Instance.AddHander(EEventType.ScenePlotOver, delegate(EEventType eventId, object p1, object p2)
        {
            HandleScenePlotOver((int)p1);
        });
        EventSys.Instance.AddHander(EEventType.GamePause, delegate(EEventType eventId, object p1, object p2)
        {
            HandlePauseGame((bool)p1);
        });
        EventSys.Instance.AddHander(EEventType.TriggerAnimRemoveYunJing, delegate (EEventType eventId, object p1, object p2)
        {
            TriggerRemoveCameraYunJing((int)p1, (int)p2);
        });
        // Type 17 triggers post the collider-disable event for themselves during Init. This is the
        // same event the create-monster and notice-server cases post after firing.
        if (17 == m_triggerData.m_type)
        {
            EventSys.Instance.AddEvent(EEventType.SceneTriggerDisableTriggerCollider, m_triggerData, null);
        }
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessBegin, delegate(EEventType eventId, object p1, object p2)
        {
            HandlePeerlessBegin();
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessEnd, delegate(EEventType eventId, object p1, object p2)
        {
            HandlePeerageEnd();
        });
	}
    /// <summary>
    /// These four statics and the callback describe at most one camera move at a time across all
    /// TriggerController instances. A new move overwrites the stored id, pass and batch.
    /// </summary>
    static bool m_hasMoveCamera = false;
    static int m_moveCameraId = -1;
    static int m_moveCameraPass = -1;
    static int m_moveCameraBatch = -1;

    /// <summary>
    /// One-shot: RunMoveCameraEndCallback clears it after invoking it once.
    /// </summary>
    static CallBack m_moveCameraEndCallback = null;
    public static bool IsCameraMoving()
    {
        return m_hasMoveCamera;
    }

    /// <summary>
    /// Set by every OnTrigger call, including calls refused while paused or in Peerless. The resume
    /// handlers use it to replay a refused trigger.
    /// </summary>
    private bool m_isTriggerState = false;
    private bool m_isPauseState = false;
    /// <summary>
    /// Set when OnTrigger actually dispatches and never reset. After a trigger has fired once,
    /// later refused requests are not replayed by the resume handlers.
    /// </summary>
    private bool m_isTrigger = false;
    private bool m_isPeerless = false;
    /// <summary>
    /// Freezes the target animator at speed 0 for the duration of the Peerless state. Later
    /// OnTrigger calls are refused until HandlePeerageEnd runs.
    /// </summary>
    private void HandlePeerlessBegin()
    {
        if (null != m_animator)
        {
            m_animator.speed = 0.0f;
        }
        m_isPeerless = true;
    }

    private void HandlePeerageEnd()
    {
        if (null != m_animator)
        {
            m_animator.speed = 1.0f;
        }
        m_isPeerless = false;
        // Example: the trigger's event arrives during Peerless, so OnTrigger sets m_isTriggerState
        // and returns. Here m_isTrigger is still false, so the trigger is replayed two frames
        // later, unless the game is paused by then.
        if (m_isTriggerState && (!m_isTrigger) && (!m_isPauseState))
        {
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate () {
                OnTrigger(m_triggerData.m_type);
                // OnTrigger sets m_isTriggerState to true again, so it is cleared after the call,
                // not before.
                m_isTriggerState = false;
            }, 2);
        }
    }

    private void HandlePauseGame(bool isPause)
    {
        if (isPause)
        {
            m_isPauseState = isPause;
        }
        else
        {
            m_isPauseState = false;
            // Unlike the Peerless path, this replays at once. It is skipped while Peerless is
            // still active, and that state's end handler replays it instead.
            if (m_isTriggerState && (!m_isTrigger) && (!m_isPeerless))
            {
                OnTrigger(m_triggerData.m_type);
                m_isTriggerState = false;
            }
        }
    }
    /// <summary>
    /// Latches once the condition-8 match is found, so repeated clear events for the same pass and
    /// batch schedule only one trigger.
    /// </summary>
    private bool m_isClearBatchMonster = false;


	//当本pass的batch怪全部清除时触发
	private void TriggerClearBatchMonster(int pass, int batch)
	{
		if( (8 == m_triggerData.m_condition) && (m_triggerData.m_pass == pass) && (m_triggerData.m_batch == batch) && !m_isClearBatchMonster )
		{
            m_isClearBatchMonster = true;
            // The trigger fires 2 s after the batch-cleared event, not at once.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                OnTrigger(m_triggerData.m_type);
            }, 2);
		}
	}

    //剧情播放完成时触发
    private void TriggerInBattlePlotOver(int pass, int batch)
    {
        // The event's pass 1 is mapped to 0 before comparing. A condition-10 trigger with m_pass 0
        // matches events for pass 0 and pass 1, and one with m_pass 1 never matches here.
        if (1 == pass)
            pass = 0;

        if ((10 == m_triggerData.m_condition) && (m_triggerData.m_pass == pass))
        {
            OnTrigger(m_triggerData.m_type);
        }
    }

    //不在动画播放中时触发
    private void TriggerSceneAnimStart(int pass, int batch)
    {
        // PlayAnimStart posts this event with its own pass and batch. One trigger's animation
        // start can therefore fire condition-7 triggers on the same pass and batch.
        if ((7 == m_triggerData.m_condition) && (m_triggerData.m_pass == pass) && (m_triggerData.m_batch == batch))
        {
            OnTrigger(m_triggerData.m_type);
        }
    }

    //剧情动画播放完成
    private void TriggerSceneAnimEnd(int pass, int batch)
    {
        // Posted by PlayAnimEvent for the OutScene entry. This chains the end of one trigger's
        // animation to the condition-5 triggers of its pass and batch.
        if ((5 == m_triggerData.m_condition) && (m_triggerData.m_pass == pass) && (m_triggerData.m_batch == batch))
        {
            OnTrigger(m_triggerData.m_type);
        }
    }
    //目标：移动玩家到入口
    private void MovePlayerToPos()
    {
        // Only the trigger whose id equals DefaultMoveTargetID (10000) answers this event and
        // moves the player to its own transform.
        if (DefaultMoveTargetID == m_triggerData.m_id)
        {
            SceneTriggerSys.Instance.SetPlayerTransform(m_trans, true);
        }
    }

    //当本pass的怪全部清除时触发
    private void TriggerClearCurPassMonster(int pass)
    {
        if ((4 == m_triggerData.m_condition) && (m_triggerData.m_pass == pass))
        {
            OnTrigger(m_triggerData.m_type);
        }
    }

    //创建这个怪时触发
    private void TriggerCheckCollider(int pass)
    {
        // Condition 2 is handled by two events: this one compares the pass only, and the next one
        // compares both pass and batch.
        if( (m_triggerData.m_pass == pass) && (2 == m_triggerData.m_condition)  )
        {
            OnTrigger(m_triggerData.m_type);
        }
    }

    //创建这个怪时触发
    private void TriggerCheckColliderPassAndBatch(int pass, int batch)
    {
        if ((m_triggerData.m_pass == pass) && (m_triggerData.m_batch == batch) && (2 == m_triggerData.m_condition))
        {
            OnTrigger(m_triggerData.m_type);
        }
    }

    // 移除云境
    private void TriggerRemoveCameraYunJing(int pass, int batch)
    {
        if ((m_triggerData.m_pass == pass) && (m_triggerData.m_batch == batch))
        {
            // With an empty camera name, PlayAnimStart posts no MoveCamera and PlayAnimEnd
            // restores the fight UI itself. MoveCameraEnd no longer matches any non-empty
            // animation name.
            m_triggerData.m_cameraName = "";
        }
    }

    const int DefaultMoveTargetID = 10000;
    const int ArrowForDoorTriggerID = 5002;
	const float WaitForPlayAnimTime = 2.0f;
    const float MAX_FOG_DENSITY = 0.2f;

    /// <summary>
    /// Coroutine: checks at the end of each frame until no level is loading, then waits a further
    /// 0.2 s before firing the given type.
    /// </summary>
    IEnumerator DelayTrigger(int type)
    {
        while(Application.isLoadingLevel)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.2f);

        OnTrigger(type);
    }

    /// <summary>
    /// Every call records the request first, so a call refused while paused or in Peerless can be
    /// replayed later. The target lookup runs before the switch, so the animation, sound and
    /// child-activation cases see the object found for m_tag.
    /// </summary>
    void OnTrigger(int type)
    {
        m_isTriggerState = true;
        if (m_isPauseState || m_isPeerless)
        {
            return;
        }
        m_isTrigger = true;
        FindTargetObject(m_triggerData.m_tag);
        switch( type )
        {
            case (int)SceneTriggerType.TriggerEndFuben:             //结束副本
                // Removes the trigger named by m_removeTriggerId for this pass and batch. It then
                // posts the batch-removal event synchronously through AddEventNow.
                SceneTriggerSys.Instance.RemoveTriggerById(m_triggerData.m_removeTriggerId, m_triggerData.m_pass, m_triggerData.m_batch);
                EventSys.Instance.AddEventNow(EEventType.TriggerRemoveBatch, m_triggerData.m_pass, m_triggerData.m_batch);
                break;
            case (int)SceneTriggerType.TriggerPlayAnim:             //播放动画
                // The arrow event for trigger 5002 is posted here and again in PlayAnimEnd.
                if(ArrowForDoorTriggerID == m_triggerData.m_id)
                {
                    EventSys.Instance.AddEventNow(EEventType.Fuben_SetArrowForDoorActive    );
                }
                // PlayAnim does nothing when FindTargetObject found no Animator.
                PlayAnim(m_triggerData.m_animName);
                break;
            case (int)SceneTriggerType.TriggerThuderStorm:          //开始暴雨
                EventSys.Instance.AddEventNow(EEventType.TriggerThuderStorm      );
                break;
            case (int)SceneTriggerType.TriggerHideObject:           //隐藏物体
                EventSys.Instance.AddEventNow(EEventType.TriggerHideObject      );
                break;
            case (int)SceneTriggerType.TriggerChangeSkybox:         //修改场景雾效
                // Switches fog to exponential-squared mode and keeps the current density as the
                // far-distance baseline. From then on Update rewrites the density every frame.
                m_isSceneSettingChange = true;
                m_target = CPlayer.GetSelfTransform();
                RenderSettings.fogMode = FogMode.ExponentialSquared;
                m_defaultDensity = RenderSettings.fogDensity;
                break;
            case (int)SceneTriggerType.TriggerCameraChangeHeight:   //修改相机高度
                EventSys.Instance.AddEventNow(EEventType.TriggerCameraChangeHeight, m_triggerData.m_camDeltaHeight);
                break;
            case (int)SceneTriggerType.TriggerAnimHideDoor:         //隐藏门
                // The hide-door event goes out 1.5 s after the trigger, with this trigger's pass
                // and batch.
                TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    EventSys.Instance.AddEvent(EEventType.SceneTriggerHideThisDoor, m_triggerData.m_pass, m_triggerData.m_batch);
                }, 1.5f);
                break;
            case (int)SceneTriggerType.TriggerAnimMoveCamera:       //相机移动
                //空着用于站基准位置
                break;
            case (int)SceneTriggerType.TriggerEnableTriggerCollider:
                EventSys.Instance.AddEvent(EEventType.SceneTriggerEnableTriggerCollider, m_triggerData.m_pass, m_triggerData.m_batch);
                break;
            case (int)SceneTriggerType.TriggerEnablePassAndBatchKushuFX:
                EventSys.Instance.AddEvent(EEventType.SceneTriggerEnablePassAndBatchKushuFX, m_triggerData.m_pass, m_triggerData.m_batch);
                break;
            case (int)SceneTriggerType.TriggerStartKushuFX:
                EventSys.Instance.AddEvent(EEventType.SceneTriggerStartKushuFX, m_triggerData.m_pass, m_triggerData.m_batch);
                break;
            case (int)SceneTriggerType.TriggerStopKushuFX:
                EventSys.Instance.AddEvent(EEventType.SceneTriggerStopKushuFX, m_triggerData.m_pass, m_triggerData.m_batch);
                break;
            case (int)SceneTriggerType.TriggerPlayYunJing:
                PlayYunJing();
                break;
            case (int)SceneTriggerType.TriggerTurnOnByDefault:
                TurnOnByDefault();
                break;
            case (int)SceneTriggerType.TriggerPlayPlotOnce:
                PlayPlotOnce();
                break;
            case (int)SceneTriggerType.TriggerCameraChangeAngle:
                EventSys.Instance.AddEvent(EEventType.TriggerCameraChangeAngle, m_triggerData);
                break;
            case (int)SceneTriggerType.TriggerPlayEffect:
                PlayEffect(true);
                break;
            case (int)SceneTriggerType.TriggerStopEffect:
                PlayEffect(false);
                break;
            case (int)SceneTriggerType.TriggerSetFog:
                SetFog();
                break;
            case (int)SceneTriggerType.TriggerCreateMonster:
                CreateMonster();
                // The monster notice is scheduled after m_delayTriggerTime, but the
                // collider-disable event is posted at once.
                EventSys.Instance.AddEvent(EEventType.SceneTriggerDisableTriggerCollider, m_triggerData, null);
                break;
            case (int)SceneTriggerType.TriggerNoticeServer:         //通知服务器
                // The title refresh is sent only for a positive m_param0. The collider-disable
                // event goes out in either case.
                if( m_triggerData.m_param0 > 0 )
                {
                    EventSys.Instance.AddEvent(EEventType.RefreshTeamFubenTitle, m_triggerData.m_param0);
                }
				EventSys.Instance.AddEvent(EEventType.SceneTriggerDisableTriggerCollider, m_triggerData, null);
				break;
            default:
                break;
        }
    }

	// 设置是否刷新场景setting
	public void SetRenderSetting(bool enabled)
	{
		// Writing false stops Update's fog calculation, so RenderSettings.fogDensity keeps its
		// last computed value.
		m_isSceneSettingChange = enabled;
	}

    //获取this属性
    public bool RenderSetting
    {
        get { return m_isSceneSettingChange; }
        set { m_isSceneSettingChange = value; }
    }

    //根据tag查找需要触发的动画的物体
    void FindTargetObject(string tag)
    {
        if (tag == "")
        {
            return;
        }
        Collider[] allColliders = Physics.OverlapSphere(m_trans.position, 5f);
        for (int cnt = 0; cnt < allColliders.Length; cnt++)
        {
            if (allColliders[cnt].CompareTag(tag))
            {
                m_targetObject = allColliders[cnt].gameObject;
            }
            
        }

        // m_targetObject persists between calls, so the scene-wide search runs only when no call
        // so far has found a target.
        if (null == m_targetObject)
        {
            m_targetObject = GameObject.FindGameObjectWithTag(tag);
        }
        if (m_targetObject != null)
        {
            m_animator = m_targetObject.GetComponent<Animator>();
            if (m_animator == null)
            {
                m_animator = m_targetObject.GetComponentInChildren<Animator>();
            }

            return;
        }

        CDebug.LogError("找不到触发器：" + tag);
    }


    void Update()
    {
        if (m_isPlayingAnim)            //正在播放动画
        {
			// Only layer 0 is inspected, the same layer PlayAnim plays on.
			AnimatorStateInfo animatorInfo = m_animator.GetCurrentAnimatorStateInfo(0);
            // normalizedTime above 1.0 means the named state has run at least one full length. If
            // the animator is in a differently named state, the animation never counts as
            // finished.
            if (animatorInfo.IsName(m_triggerData.m_animName) && animatorInfo.normalizedTime >1.0f) // 动画是否播放完
            {
                m_isPlayingAnim = false;
                // 是否自己管理playAnimEndEvent的发送
                if (!m_triggerData.m_skipPlayAnimEndEvent)
                {
                    // When m_skipPlayAnimEndEvent is set, the player position, sound, UI and
                    // end-event list are not restored here.
                    PlayAnimEnd();
                }
			}

			// Example: the animation starts at game time 10 with m_animFxStartTime 1.5, so the
			// effect fires on the first frame after 11.5. This is checked only while
			// m_isPlayingAnim is true, so the effect is skipped if the animation ends first.
			if (m_isNendCameraFx && (GameRoot.m_gameTime - m_animPlayTime) > m_triggerData.m_animFxStartTime)
			{
				m_isNendCameraFx = false;
				EventSys.Instance.AddEventNow(EEventType.TriggerCameraFx, m_triggerData.m_animFxName, true);
			}
        }

        if (m_isSceneSettingChange)
        {
            if( null != m_target )
            {
                float terms = TortaDorTools.Get2DDistance(m_target.transform.position, m_trans.position, TortaDorTools.AxleType.y );
                // density = (1 - d0) * c^distance + d0, with c from ConstantsData. Example: d0
                // 0.05, c 0.5, distance 2 gives 0.95 * 0.25 + 0.05 = 0.2875. At distance 0 the
                // result is 1. When c is below 1, it falls toward d0 as the player moves away.
                RenderSettings.fogDensity = ( 1f - m_defaultDensity ) * Mathf.Pow(ConstantsData.GetValue(EnumConstants.RenderSettingsParam), terms) + m_defaultDensity;                 
            }
            else
            {
                m_target = CPlayer.GetSelfTransform();
            }
        }
    }

    // 副本结束处理
    void HandleScenePlotOver( int type )
    {
        // m_hasMoveCamera is static, so while any camera move is active every controller posts a
        // clear-camera event for its own pass and batch.
        if (0 == type && m_hasMoveCamera)
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerClearCamera, m_triggerData.m_pass, m_triggerData.m_batch);
        }
    }

    //摄像机移动完成，将相机状态全部设置为默认
    void MoveCameraEnd( string anim )
    {
        // Conditions other than 9 treat a matching camera end as the close of their cutscene. They
        // restore the fight UI, leave cutscene mode, run the registered callback and forget the
        // stored move. A condition-9 trigger instead uses the matching camera end as its firing
        // event, after m_delayTriggerTime.
        if( anim == m_triggerData.m_cameraName )
        {
            if (9 != m_triggerData.m_condition)
            {
                m_hasMoveCamera = false;
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, true);
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, false);
                if ((int)SceneTriggerType.TriggerPlayYunJing == m_triggerData.m_type)
                {
                    SceneTriggerSys.Instance.SetPlayerStartPos(false);
                }
                RunMoveCameraEndCallback(m_triggerData.m_id, m_triggerData.m_pass, m_triggerData.m_batch);
                // Reset only after the callback, because RunMoveCameraEndCallback compares against
                // the stored id, pass and batch.
                ResetMoveCameraInfo();
            }
            else if(anim == m_triggerData.m_cameraName)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() => { OnTrigger(m_triggerData.m_type); }, m_triggerData.m_delayTriggerTime);
            }
        }
    }

    void PlayAnim(string aninName)
    {
        if (m_animator != null)
        {
            if (!m_triggerData.m_skipPlayAnimStartEvent)
            {
                PlayAnimStart();
            }
            // Plays on layer 0 from normalized time 0, so the state restarts even when it is
            // already playing. The start events above are posted before this call.
            m_animator.Play(aninName, 0, 0);
            PlayAnimaSound(true);
			m_animPlayTime = GameRoot.m_gameTime;
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                m_isPlayingAnim = true;
            }, 0.1f);
        }
    }

    //播放动画各种事件整合处理
    void PlayAnimStart()
    {
        // Moves the player to the animation node first, before cutscene mode and the fight-UI hide
        // are broadcast.
        SetPlayPos(m_triggerData.m_animNode, true);
        AutoAttackSys.instance.ClearAutoAttackTarget();
        EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, true, null);
        EventSys.Instance.AddEventNow(EEventType.TriggerSceneAnimStart, m_triggerData.m_pass, m_triggerData.m_batch);
        EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, false);
        EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim);
        PlayAnimEvent(m_triggerData.m_animStartTypeList);
        //发送镜头移动消息
        if (m_triggerData.m_cameraName != "" && m_triggerData.m_condition != 9)
        {
            EventSys.Instance.AddEventNow(EEventType.MoveCamera, m_triggerData.m_cameraName, false);
            m_hasMoveCamera = true;
            // Records which trigger owns the move, so the end callback runs only when this
            // trigger's camera move finishes.
            SetMoveCameraInfo(m_triggerData.m_id, m_triggerData.m_pass, m_triggerData.m_batch);
        }
    }

    // 播放云境死亡动画
    void PlayYunJing()
    {
        // Unlike PlayAnimStart, this posts MoveCamera even when m_cameraName is empty and sends no
        // cutscene or UI events. MoveCameraEnd resets the player start position for this type.
        SetPlayPos(m_triggerData.m_animNode, true);
        AutoAttackSys.instance.ClearAutoAttackTarget();
        EventSys.Instance.AddEventNow(EEventType.MoveCamera, m_triggerData.m_cameraName, false);
        EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim);
        m_hasMoveCamera = true;
        SetMoveCameraInfo(m_triggerData.m_id, m_triggerData.m_pass, m_triggerData.m_batch);
    }


    // 播放动画结束时
    void PlayAnimEnd()
    {
        SetPlayPos(m_triggerData.m_animNode, false);
        PlayAnimaSound(false);

		if (!string.IsNullOrEmpty (m_triggerData.m_animFxName))
		{
            EventSys.Instance.AddEventNow(EEventType.TriggerCameraFx, m_triggerData.m_animFxName, false);
		}

        // When a camera name is set, MoveCameraEnd performs this UI and cutscene restore once the
        // camera finishes. Here it is done only when no camera move was started.
        if (m_triggerData.m_cameraName == "")
        {
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, true);
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, false);
        }
        
        if (ArrowForDoorTriggerID == m_triggerData.m_id)
        {
            EventSys.Instance.AddEventNow(EEventType.Fuben_SetArrowForDoorActive);
        }
        PlayAnimEvent(m_triggerData.m_animEndTypeList);
    }

    //播放动画事件处理
    void PlayAnimEvent(List<int> eventType)
    {
        // Entries run in list order, and values outside the four known cases are ignored. An empty
        // list does nothing.
        for (int i = 0; i < eventType.Count; i++)
        {
            switch (eventType[i])
            {
                case (int)SceneTriggerAnimEvent.TriggerEvent_InScene:
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerInScene);
                    break;
                case (int)SceneTriggerAnimEvent.TriggerEvent_OutScene:
                    EventSys.Instance.AddEventNow(EEventType.TriggerSceneAnimEnd, m_triggerData.m_pass, m_triggerData.m_batch);
                    break;
				case (int)SceneTriggerAnimEvent.TriggerEvent_RemudaAreaFight:
					// 移除下一关的机关门触发器，并停止自动寻门
					SceneTriggerSys.Instance.RemoveTriggerByType((int)SceneTriggerType.TriggerOpenCDArea, GameState.instance.getCurrentState().pass + 1, 1);
					EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, false);
					break;
                case (int)SceneTriggerAnimEvent.TriggerEvent_RemudaAreaFightEnd:
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerHideFightUI, true);
                    EventSys.Instance.AddEventNow(EEventType.SceneTriggerInCutSceneAnim, false);
                    break;
                default:
                    break;
            }
        }
    }

    // 设置玩家起始位置信息
    void SetPlayPos(string playerPos, bool isStart)
    {
        // An empty node name skips both the start placement and the end restore.
        if (!string.IsNullOrEmpty(playerPos))
        {
            // 开始时设置
            if (isStart)
            {
                // Reads m_targetObject.name directly, so the target must already have been found
                // by FindTargetObject.
                if (m_targetObject.name == "SceneJinShanSishengjiangti")
                {
                    // For this object, the player goes onto its child "ColliderBox_a". The child's
                    // local transform is reset to identity and its box collider is centred 0.4 up.
                    // Height correction and the character controller are turned off and the shadow
                    // is hidden. The end branch undoes the player-side changes.
                    Transform targetPosTrans = TortaDorUITools.GetTrans(m_targetObject.transform, "ColliderBox_a");
                    if (targetPosTrans != null && CPlayer.GetSelf().m_player != null)
                    {
                        CPlayer.GetSelf().m_player.NeedCorrectHeight = false;
                        CPlayer.GetSelf().m_player.DisableCharacterController = true;
                        targetPosTrans.localScale = Vector3.one;
                        targetPosTrans.localEulerAngles = Vector3.zero;
                        targetPosTrans.localPosition = Vector3.zero;
                        BoxCollider boxCollider = targetPosTrans.GetComponent<BoxCollider>();
                        if (boxCollider != null)
                        {
                            boxCollider.center = new Vector3(0, 0.4f, 0);
                        }
                        SceneTriggerSys.Instance.SetPlayerTransform(targetPosTrans, false);

                        Transform shadowTrans = TortaDorUITools.GetTrans(CPlayer.GetSelf().m_player.transform, "shadow");
                        if (shadowTrans != null)
                        {
                            TortaDorTools.SetActive(shadowTrans.gameObject, false);
                        }
                    }
                }
                else if (m_targetObject.name == "SceneHuoYanShan_qiaodun")
                {
                    //播放动画前把比例设置为1
                    m_targetObject.transform.localScale = Vector3.one;
                    // The player is placed on the child named by the node. If that child is
                    // missing, it goes on the target itself with the second argument false.
                    Transform playerPosTrans = TortaDorUITools.GetTrans(m_targetObject.transform, playerPos);
                    if (playerPosTrans != null)
                    {
                        playerPosTrans.localScale = Vector3.one;
                        SceneTriggerSys.Instance.SetPlayerTransform(playerPosTrans, true);
                    }
                    else
                    {
                        SceneTriggerSys.Instance.SetPlayerTransform(m_targetObject.transform, false);
                    }
                }
                else
                {
                    Transform playerPosTrans = TortaDorUITools.GetTrans(m_targetObject.transform, playerPos);
                    if (playerPosTrans != null)
                    {
                        SceneTriggerSys.Instance.SetPlayerTransform(playerPosTrans, true );
                    }
                    else
                    {
                        SceneTriggerSys.Instance.SetPlayerTransform(m_targetObject.transform, false);
                    }
                }

            }
            // 结束时设置
            else
            {
                // Re-enables height correction and the character controller for every target. The
                // shadow is restored only for the object that hid it.
                if (CPlayer.GetSelf().m_player != null)
                {
                    CPlayer.GetSelf().m_player.NeedCorrectHeight = true;
                    CPlayer.GetSelf().m_player.DisableCharacterController = false;
                    CPlayer.GetSelf().m_player.m_characterController.enabled = true;
                    if (m_targetObject.name == "SceneJinShanSishengjiangti")
                    {
                        Transform shadowTrans = TortaDorUITools.GetTrans(CPlayer.GetSelf().m_player.transform, "shadow");
                        if (shadowTrans != null)
                        {
                            TortaDorTools.SetActive(shadowTrans.gameObject, true);
                        }
                    }
                }
                SceneTriggerSys.Instance.SetPlayerStartPos(false);
            }
        }
    }

    //动画播放音效
    void PlayAnimaSound(bool isStart)
    {
        // The target name is split on '_'. A name without '_' is compared whole; otherwise the
        // first and second parts are compared. Example: "SceneHuoYanShan_pingtai" gives
        // ["SceneHuoYanShan", "pingtai"] and plays Scene_jiguanmen 8 frames later. Every branch
        // requires isStart, so the end call plays nothing.
        string[] splitCharArray = m_targetObject.name.Split('_');
        if (splitCharArray == null)
        {
            return;
        }
        else if (splitCharArray.Length <= 1)
        {
            if (splitCharArray[0] == "SceneJinShanSishengjiangti")
            {
                if (isStart)
                {
                    SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_lift);
                }
            }
            else if (splitCharArray[0] == "SceneDiFu@xuanzhuantai")
            {
                if (isStart)
                {
                    TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                    {
                        SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_hell_zhenfa);
                    }, 15);
                }
            }
            else if (splitCharArray[0] == "sanshengshi@sanshengshi")
            {
                // This object plays its sound only for the animation named "sanshengshi_jihe".
                if (isStart && "sanshengshi_jihe" == m_triggerData.m_animName)
                {
                    TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                    {
                        SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_hell_anim);
                    }, 15);
                }
            }
        }
        else
        {
            if (splitCharArray[0] == "SceneJinShanSi")
            {
                if (splitCharArray[1] == "zhupai")
                {
                    if (isStart)
                    {
                        SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_raft);
                    }
                }
            }
            else if (splitCharArray[0] == "SceneHuoYanShan")
            {
                if (splitCharArray[1] == "pingtai")
                {
                    if (isStart)
                    {
                        TimerSys.Instance.AddFrameEvtByLeftFrame(()=>{
                            SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_jiguanmen);
                        },8);
                       
                    }
                }
                else if (splitCharArray[1] == "damen")
                {
                    if (isStart && m_triggerData.m_animName != "daomen")//怪蛇事件镜头触发开门音效
                    {
                        SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_gate);
                    }
                }
                else if (splitCharArray[1].Contains("qiaodun"))
                {
                    if (isStart)
                    {
                        TimerSys.Instance.AddFrameEvtByLeftFrame(()=>{
                            SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_chain_bridge);
                        },8);
                       
                    }
                }
            }
            else if (splitCharArray[0] == "SceneNvErGuo")
            {
                if (splitCharArray[1] == "kishu")
                {
                    if (isStart)
                    {
                        // The sound follows the animation name: any name containing "close" gets
                        // the close sound, and all others get the open sound.
                        if (m_triggerData.m_animName.Contains("close"))
                        {
                            SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_kumumen_close);
                        }
                        else
                        {
                            SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_kumumen_open);
                        }
                    }
                }
            }
            else if (splitCharArray[0] == "SceneDiFu")
            {
                if (splitCharArray[1] == "guimen")
                {
                    if (isStart)
                    {
                        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                        {
                            SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_hell_gate);
                        }, 15);
                    }
                }
                else if (splitCharArray[1] == "xuanzhuantai")
                {
                    if (isStart)
                    {
                        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                        {
                            SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_hell_StageDown);
                            // The stage-down sound plays once, while the waterfall sound is
                            // started as a loop.
                            SoundManager.instance.PlaySceneSoundLoop(EnumSceneSoundType.Scene_hell_waterfall);
                        }, 15);
                    }
                }
            }
            else if (splitCharArray[0] == "Guiyu")
            {
                if (splitCharArray[1] == "louti")
                {
                    if (isStart)
                    {
                        SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_hell_ladder);
                    }
                }
            }
            else if (splitCharArray[0] == "SceneHuangFengDong@jiguanqiang")
            {
                if (isStart)
                {
                    SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_gear_door);
                }
            }
            else if (splitCharArray[0] == "SceneHuangFengDong@qiao")
            {
                if (isStart)
                {
                    SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_wood_door);
                }
            }
            else if (splitCharArray[0] == "SceneHuangFengDong@shenjiangti")
            {
                if (isStart)
                {
                    SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_wood_bridge);
                }
            }
            else if (splitCharArray[0] == "SceneShiTuoLing" && splitCharArray[1] == "Taizi")
            {
                if (isStart)
                {
                    TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                    {
                        SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_jiguanmen);
                    }, 8);
                }
            }
        }
    }

    //默认打开子物体事件处理
    void TurnOnByDefault()
    {
        // Iterating a Transform visits only direct children, so deeper descendants keep their own
        // active state.
        if (null != m_targetObject)
        {
            foreach(Transform child in m_targetObject.transform)
            {
                TortaDorUITools.SetActive(child, true);
            }
        }
    }

    //播放触发的剧情
    void PlayPlotOnce()
    {
        // The first entry of the animation-start list is reused as the plot id, so this type needs
        // a non-empty list.
        int plotId = m_triggerData.m_animStartTypeList[0];
        CPlotSys.Instance.InitNPCTalkPlot(plotId, true);
    }

    //播放指定特效
    void PlayEffect(bool play)
    {
        // After m_delayTriggerTime, the effect is looked up as m_effectName under the scene object
        // "FX" and shown or hidden. A missing "FX" or child is silently ignored.
        TimerSys.Instance.AddTimerEventByLeftTime(delegate
        {
            GameObject fx = GameObject.Find("FX");
            if (null == fx)
            {
                return;
            }
            Transform effectTrans = TortaDorUITools.GetTrans(fx.transform, m_triggerData.m_effectName);
            if (null == effectTrans)
            {
                return;
            }
            NGUITools.SetActive(effectTrans.gameObject, play);
        }, m_triggerData.m_delayTriggerTime);
    }

    void SetFog()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(delegate
        {
            // Reuses the camera-height and camera-angle fields as fog colour channels in
            // thousandths. Example: a value of 500 gives 0.5, and 1000 gives full intensity.
            RenderSettings.fogColor = new Color(m_triggerData.m_camDeltaHeight * 0.001f, m_triggerData.m_cameraAngle * 0.001f, m_triggerData.m_cameraAngleType * 0.001f, m_triggerData.m_cameraAngleSpeed * 0.001f);
        }, m_triggerData.m_delayTriggerTime);
    }

    void CreateMonster()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(delegate
        {
            // After the delay, the server is told of the pass only when a team fuben is active.
            if (null != RealTimePVPSys.Instance && RealTimePVPSys.Instance.CheckIsTeamFuben())
            {
                RealTimeTeamFubenSys.Instance.NoticeServerTriggerPass(m_triggerData.m_pass);
            }
        }, m_triggerData.m_delayTriggerTime);
    }

    /// <summary>
    /// Same team-fuben check and notice as CreateMonster, but immediate.
    /// </summary>
    void RefreshTeamFubenTitle()
    {
        if (null != RealTimePVPSys.Instance && RealTimePVPSys.Instance.CheckIsTeamFuben())
        {
            RealTimeTeamFubenSys.Instance.NoticeServerTriggerPass(m_triggerData.m_pass);
        }
    }

    #region 机关云境相机callback处理
    void ResetMoveCameraInfo()
    {
        // -1 marks that no camera move is recorded.
        m_moveCameraId = -1;
        m_moveCameraPass = -1;
        m_moveCameraBatch = -1;
    }

    void SetMoveCameraInfo(int id, int pass, int batch)
    {
        m_moveCameraId = id;
        m_moveCameraPass = pass;
        m_moveCameraBatch = batch;
    }

    /// <summary>
    /// Static and public. A new callback replaces any earlier one that has not run yet.
    /// </summary>
    public static void SetMoveCameraEndCallback(CallBack callback)
    {
        m_moveCameraEndCallback = callback;
    }

    void RunMoveCameraEndCallback(int id, int pass, int batch)
    {
        // Runs only if the ending trigger's id, pass and batch all equal the recorded move. It
        // invokes the callback with (1, 0) and clears it, so the callback runs at most once.
        if (m_moveCameraEndCallback == null) return;
        if (m_moveCameraId != id) return;
        if (m_moveCameraPass != pass) return;
        if (m_moveCameraBatch != batch) return;
        m_moveCameraEndCallback.Invoke(1, 0);
        m_moveCameraEndCallback = null;
    }
    #endregion
}
