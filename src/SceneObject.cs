using UnityEngine;
using System;
using System.Collections.Generic;
using zenrelin;


public class SceneObject : TortaDorMonoBehaviour {

	protected List<SceneObjectBehaviorType> m_behaviorSlotsKeys = new List<SceneObjectBehaviorType>();
	/// <summary>
	/// Indexed by the integer value of SceneObjectBehaviorType, so every enum value used as a slot
	/// must be below 39 or the store throws IndexOutOfRangeException.
	/// </summary>
	protected SceneObjectBehavior[] m_behaviorSlostsArray = new SceneObjectBehavior[39];
	/// <summary>
	/// Maps a list of source behaviours to the behaviour that may follow any of them; scanned each
	/// frame when nothing is running or waiting.
	/// </summary>
	protected TortaDorDictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> m_behaviorTransQueue = new TortaDorDictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>(null, null);
	/// <summary>
	/// FIFO of behaviours queued by ActivationBehavior; one entry is started per update once the
	/// current behaviour has finished.
	/// </summary>
	List<ExcuteObject> m_behaviorWaitForActive = new List<ExcuteObject>();
	protected List<SceneObjectBehavior> m_tempCanExecBehavior = new List<SceneObjectBehavior>();
	public ExcuteObject m_curExcuteObj = new ExcuteObject();
	private bool m_curLastExcuted = false;
	protected internal List<Vector3> m_positions;
	private SceneObjectID m_objId;

	private AnimMgr _m_animMgr;
	public AnimMgr m_animMgr
	{
		get
		{
			if (_m_animMgr == null)
			{
				_m_animMgr = GetComponent <AnimMgr>();
			}
			return _m_animMgr;
		}
		set{
			_m_animMgr = value;
		}
	}

	private List<ShaderController> m_highLightList = new List<ShaderController>();

	protected float m_lodScale = 0.36f;

	internal WingAnimMgr m_wingMgr;

	/// <summary>
	/// 可以被点击
	/// </summary>
	protected bool m_canBeClicked = false;
	/// <summary>
	/// 对象类型 主角 自己 npc...
	/// </summary>
	protected SceneObjectType m_type;

	/// <summary>
	/// 当前玩家id
	/// </summary>
	/// <value>The RI.</value>
	protected long m_CurplayerId;

	/// <summary>
	/// 周围半径
	/// </summary>
	protected float m_radius = 0f;
	public float Radius{
		get{
			return m_radius;
		}
		set{
			m_radius = value;
		}
	}
	/// <summary>
	/// 多层次级渲染组
	/// </summary>
	/// <value>The lod group.</value>
	public LODGroup lodGroup { get; private set; }

	protected SceneObjectActionBase m_objectAdditionAction;
	/// <summary>
	/// 是否立即更新Behavior
	/// </summary>
	protected bool m_isUpdateBehivor = true;
	/// <summary>
	/// 对象类型 主角 自己 npc...
	/// </summary>
	/// <value>The type of the scene object.</value>
	public SceneObjectType SceneObjectType { get{ return m_type; } }

	/// <summary>
	/// 对象rid
	/// </summary>
	/// <value>The RI.</value>
	public long RID { get { return m_objId.rid; } }
	/// <summary>
	/// 对象苏醒
	/// </summary>
	/// <value>The can click.</value>
	public bool CanClick { get{ return m_canBeClicked; } }
	/// <summary>
	/// 这个对象能执行的额外操作对象
	/// </summary>
	/// <value>The addition action.</value>
	public SceneObjectActionBase AdditionAction { get{ return m_objectAdditionAction; } }


	/// <summary>
	/// Linear scan; a type counts as registered only after InsertBehaviorToSlot has added it.
	/// </summary>
	private bool HasSlotsKey(SceneObjectBehaviorType sobmt)
	{
		for (int i = 0; i < m_behaviorSlotsKeys.Count; i++)
		{
			if (m_behaviorSlotsKeys[i] == sobmt)
			{
				return true;
			}
		}
		return false;
	}




	protected void Start()
	{
		base.Start();
		// Every object except SceneSelf gets a UIButtonMessage so it receives clicks, with the
		// tween-scale effect turned off.
		if (!(this is SceneSelf))
		{
			TortaDorTools.GetOrAddComponent<UIButtonMessage>(gameObject).mTweenScaleOpen = false;
		}
	}
	/// <summary>
	/// Inits the scene object.
	/// </summary>
	public virtual void Init(SceneObjectID objId)
	{
		m_objId = objId;
		m_animMgr = GetComponent<AnimMgr>();
		CharacterController cc = transform.GetComponent<CharacterController>();
		if(cc != null)
		{
			m_radius = cc.radius;
		}

		// Runs before the component lookup below, so an override can add the SceneObjectActionBase
		// component that is then found and initialised here.
		InitSceneObjectAdditionalAction((int)objId.rid);
		m_objectAdditionAction = GetComponent<SceneObjectActionBase>();
		if(m_objectAdditionAction != null)
		{
			m_objectAdditionAction.Init();
		}
	}

	public void SetLowerLOD()
	{
		SceneManager.Instance.InitPlayerLOD(this.transform, m_objId.rid, lodGroup, m_lodScale, this, m_type);
	}
	/// <summary>
	/// Release this instance.
	/// </summary>
	public virtual void Release()
	{
	}
	/// <summary>
	/// Release the specified cb.
	/// </summary>
	/// <param name="cb">Cb.</param>
    public virtual void Release(System.Action cb)
    {

    }
	/// <summary>
	/// Gets the ID.
	/// </summary>
	/// <returns>The ID.</returns>
	public virtual SceneObjectID GetID()
	{
		return m_objId;
	}
	/// <summary>
	/// Gets the name.
	/// </summary>
	/// <returns>The name.</returns>
	public virtual string GetName()
	{
		return "";
	}

	public virtual ResChengHao GetTitleData()
	{
		return null;
	}

	public virtual bool GetHideTitleFlag()
	{
		return false;
	}

	public virtual int GetTitleID()
	{
		return 0;
	}
	/// <summary>
	/// Gets the vip level.
	/// </summary>
	/// <returns>The vip level.</returns>
	public virtual int GetVipLevel()
	{
		return 0;
	}
	/// <summary>
	/// Gets the name of the guild.
	/// </summary>
	/// <returns>The guild name.</returns>
	public virtual string GetGuildName()
	{
		return "";
	}
	/// <summary>
	/// Gets the name of the owner.
	/// </summary>
	/// <returns>The owner name.</returns>
	public virtual string GetOwnerName()
	{
		return "";
	}
	/// <summary>
	/// Gets the country.
	/// </summary>
	/// <returns>The country.</returns>
	public virtual int GetCountry()
	{
		return 0;
	}
	/// <summary>
	/// Gets the country job.
	/// </summary>
	/// <returns>The country job.</returns>
	public virtual int GetCountryJob()
	{
		return 0;
	}
	/// <summary>
	/// Gets the country peerage.
	/// </summary>
	/// <returns>The country peerage.</returns>
	public virtual int GetCountryPeerage()
	{
		return 0;
	}
	/// <summary>
	/// Gets the level.
	/// </summary>
	/// <returns>The level.</returns>
	public virtual int GetLevel()
	{
		return 0;
	}
	/// <summary>
	/// Inserts the behaviors to slot.
	/// </summary>
	/// <param name="types">Types.</param>
	public void InsertBehaviorsToSlot(Dictionary<SceneObjectBehaviorType, int> types)
	{
		foreach(var item in types)
		{
			InsertBehaviorToSlot(item.Key, item.Value);
		}
	}
	/// <summary>
	/// Inserts the behavior to slot.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="priority">Priority.==>0>1>2>...</param>
	public void InsertBehaviorToSlot(SceneObjectBehaviorType type, int priority = 0)
	{
		// Inserting the same type twice replaces the array entry but adds a second key, so
		// UpdateBehavior would visit that slot twice.
		SceneObjectBehavior sob = SceneObjectBehaviorTypeUtil.ToSceneObjectBehavior(type);
		sob.m_priority = priority;
		sob.m_so = this; 
		sob.Init();
		m_behaviorSlostsArray[(int)type] = sob;
		m_behaviorSlotsKeys.Add(type);
	}
	/// <summary>
	/// Adds the behavior trans to queue.==>每个动画的Restart是自动添加的
	/// </summary>
	/// <param name="dict">Dict.</param>
	public void AddBehaviorTransToQueue(Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType> dict)
	{
		foreach(var item in dict)
		{
			m_behaviorTransQueue.Add(item.Key, item.Value);
		}
	}
	/// <summary>
	/// Activations the behavior.
	/// </summary>
	/// <param name="sobmt">Sobmt.==>添加进待播放列表</param>
	/// <param name="action">Action.</param>
	public virtual void ActivationBehavior(SceneObjectBehaviorType sobmt, Action action = null)
	{
		// Unregistered types are ignored silently rather than failing on the slot array.
		if (!HasSlotsKey(sobmt))
		{
			return;
		}
		// At most one pending entry per type; a second request is dropped together with its
		// callback.
		if (IsWaitListHasBehaviour(sobmt))
		{
			return;
		}
		ExcuteObject excuteObj = new ExcuteObject();
		excuteObj.type = sobmt;
		excuteObj.cb = action;
		m_behaviorWaitForActive.Add(excuteObj);
	}
	private bool IsWaitListHasBehaviour(SceneObjectBehaviorType sobmt)
	{
		if (!HasSlotsKey(sobmt))
		{
			return false;
		}
		for (int i = 0; i < m_behaviorWaitForActive.Count; i++)
		{
			if (m_behaviorWaitForActive[i].type == sobmt)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Activations the behavior immediate.==>立即插入正在执行的行为
	/// </summary>
	/// <param name="sobmt">Sobmt.</param>
	/// <param name="action">Action.</param>
	public virtual void ActivationBehaviorImmediate(SceneObjectBehaviorType sobmt, Action action = null, bool clear = true, System.Action centerAction = null)
	{
		if (!HasSlotsKey(sobmt))
		{
			return;
		}
		// The running behaviour gets its LastExcute and ForceEndExecute before the new one starts,
		// but its completion callback is not invoked.
		if (HasSlotsKey(m_curExcuteObj.type) && !m_behaviorSlostsArray[(int)m_curExcuteObj.type].m_isEnd)
		{
			m_behaviorSlostsArray[(int)m_curExcuteObj.type].LastExcute();
			m_behaviorSlostsArray[(int)m_curExcuteObj.type].ForceEndExecute();
		}
		// centerAction runs after the old behaviour ends and before the new one executes; AddPos
		// relies on this to push the target position before the move starts.
		if(!NullUtil.IsNull(centerAction))
		{
			centerAction();
		}
		m_behaviorSlostsArray[(int)sobmt].Execute();
		m_curLastExcuted = false;
		m_curExcuteObj = new ExcuteObject();
		m_curExcuteObj.type = sobmt;
		m_curExcuteObj.cb = action;
		// With clear set, every pending behaviour and its callback is discarded, so those
		// callbacks never run.
		if (clear)
		{
			m_behaviorWaitForActive.Clear();
		}
		
	}

	/// <summary>
	/// Updates the object.
	/// </summary>
	public virtual void UpdateObject()
	{
		UpdateBehavior(false);
	}
	/// <summary>
	/// Lates the update object.
	/// </summary>
	public virtual void LateUpdateObject()
	{
		UpdateBehavior(true);
	}
	/// <summary>
	/// Updates the behavior.
	/// </summary>
	private void UpdateBehavior(bool isLate)
	{
		// Order per frame: finish or update the current behaviour, otherwise start the oldest
		// waiting one, otherwise pick an automatic transition.
		if (!m_isUpdateBehivor)
		{
			return;
		}
		for (int i = 0; i < m_behaviorSlotsKeys.Count; i++)
		{
			if (m_curExcuteObj.type == m_behaviorSlotsKeys[i])
			{

				// A behaviour is updated only in the pass (Update or LateUpdate) matching its
				// m_isLateUpdate flag; the other pass skips straight to the queue and transition
				// checks.
				if (m_behaviorSlostsArray[(int)m_behaviorSlotsKeys[i]].m_isLateUpdate != isLate)
				{
					break;
				}
				if (!m_behaviorSlostsArray[(int)m_behaviorSlotsKeys[i]].m_isEnd)
				{
					m_behaviorSlostsArray[(int)m_behaviorSlotsKeys[i]].Update();
					if (m_behaviorSlostsArray[(int)m_behaviorSlotsKeys[i]].m_isEnd)
					{
						m_behaviorSlostsArray[(int)m_behaviorSlotsKeys[i]].LastExcute();
						m_curLastExcuted = true;
						if (!NullUtil.IsNull(m_curExcuteObj.cb))
						{
							m_curExcuteObj.cb();
						}
					}
					// Still running, or just finished this frame: nothing else starts until the
					// next call.
					return;
				}
				else
				{
					// Reached when the behaviour had already ended (for example forced by
					// ActivationBehaviorImmediate). LastExcute and the callback run only if they
					// have not already run for this behaviour.
					if (!m_curLastExcuted)
					{
						m_curLastExcuted = true;
						m_behaviorSlostsArray[(int)m_behaviorSlotsKeys[i]].LastExcute();
						if (!NullUtil.IsNull(m_curExcuteObj.cb))
						{
							m_curExcuteObj.cb();
						}
					}
					break;
				}
			}
		}
		if (m_behaviorWaitForActive.Count > 0)
		{
			ExcuteObject next = m_behaviorWaitForActive[0];
			m_behaviorSlostsArray[(int)next.type].Execute();
			m_curExcuteObj = m_behaviorWaitForActive[0];
			m_curLastExcuted = false;
			m_behaviorWaitForActive.RemoveAt(0);
			return;
		}
		//待机检测
		m_tempCanExecBehavior.Clear();
		// Each transition rule whose source list contains the current type offers its target if
		// CanExecute allows it; the break stops a single rule being added twice.
		for (int i = 0; i < m_behaviorTransQueue.Count; i++)
		{
			List<SceneObjectBehaviorType> lsobmt = m_behaviorTransQueue.GetKey(i);
			for (int j = 0; j < lsobmt.Count; j++)
			{
				if (lsobmt[j] == m_curExcuteObj.type)
				{
					SceneObjectBehavior sob = m_behaviorSlostsArray[(int)m_behaviorTransQueue[lsobmt]];
					if (sob.CanExecute())
					{
						m_tempCanExecBehavior.Add(sob);
						break;
					}
				}
			}
		}
		if (m_tempCanExecBehavior.Count > 0)
		{
			// Descending sort, so the largest m_priority wins, e.g. priorities 0 and 2 pick the 2,
			// even though the insertion docs read 0 as highest. Ties keep no guaranteed order
			// because List.Sort is unstable.
			m_tempCanExecBehavior.Sort((sob1, sob2) => {
				return sob2.m_priority.CompareTo(sob1.m_priority);
			});
			SceneObjectBehavior sob = m_tempCanExecBehavior[0];
			sob.Execute();
			m_curLastExcuted = false;
			// Writes into the existing ExcuteObject rather than creating a new one; the callback
			// is cleared so an automatic transition never re-runs an earlier caller's callback.
			m_curExcuteObj.type = sob.m_behaviorType;
			m_curExcuteObj.cb = null;
		}
	}
	/// <summary>
	/// Raises the clicked event.
	/// </summary>
	public virtual void OnClicked()
	{
		if (!m_canBeClicked)
		{
			return;
		}
	}

	public void AddShaderController()
	{
		// Any exception, including a missing "MeshRenderer" child, is swallowed and leaves the
		// highlight list as it was.
		try
		{
			TortaDorTools.GetOrAddComponent<ShaderController>(TortaDorUITools.GetTrans(transform, "MeshRenderer").gameObject);
			ShaderController[] shaderControllers = transform.GetComponentsInChildren<ShaderController>();
			for (int i=0; i<shaderControllers.Length; ++i)
			{
				m_highLightList.Add(shaderControllers[i]);
			}
		}
		catch
		{
			// nothing
		}
	}

	public List<ShaderController> GetHighListList()
	{
		return m_highLightList;
	}

	public void AddShaderController(List<ShaderController> otherHighLightList)
	{
		// Replaces the list by reference, so both objects then share and change the same list.
		m_highLightList = otherHighLightList;
	}

	/// <summary>
	/// Sets the can be clicked.
	/// </summary>
	/// <param name="can">If set to <c>true</c> can.</param>
	public void SetCanBeClicked(bool can)
	{
		m_canBeClicked = can;
	}
	/// <summary>
	/// Inits the scene object additional action.
	/// </summary>
	/// <param name="id">Identifier.</param>
	protected virtual void InitSceneObjectAdditionalAction(int id)
	{

	}

	protected void BaseJoystickEnableOrNot(object param1, SceneObjectData data)
	{
		// Throws InvalidCastException if param1 is not a boxed bool.
		bool isnavLook = (bool)param1;
		if(!isnavLook)
		{
			data.m_moveSpeed = 0;
		}
	}

	protected void BaseOn_JoystickTouchUp (MovingJoystick move, SceneObjectData data, System.Action cb = null)
	{
		if (move.joystickName == "Move Joystick")
		{ 
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0, null);
			data.m_moveSpeed = 0;
			SceneObjectBehaviorType sobmt = data is ScenePlayerData ? SceneObjectBehaviorType.PlayerIdle1 
				: SceneObjectBehaviorType.NPCIdle1;
			ActivationBehaviorImmediate(sobmt);
			if (cb != null)
			{
				cb();
			}
		}
	}

	protected void BaseOn_JoystickTap (MovingJoystick move, SceneObjectData data, System.Action cb = null)
	{
		if (move.joystickName == "Move Joystick")
		{ 
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0, null);

			data.m_moveSpeed = 0;
			SceneObjectBehaviorType sobmt = data is ScenePlayerData ? SceneObjectBehaviorType.PlayerIdle1 
				: SceneObjectBehaviorType.NPCIdle1;
			ActivationBehaviorImmediate(sobmt);
			if (cb != null)
			{
				cb();
			}
		}
	}

    protected void BaseOn_JoystickMove(MovingJoystick move, SceneObjectData data, Action<Vector3> cb = null)
    {
		if (move.joystickName == "Move Joystick")
        {
            //如果用户点击移动摇杆 行走 则停止执行自动寻路
            EventSys.Instance.AddEvent(EEventType.PlayerStopAutoGoal, null, null);
            // A zero axis only stops movement; the event to stop auto-pathing above has already
            // been sent.
            if (move.joystickAxis.x == 0 && move.joystickAxis.y == 0)
            {
                data.m_moveSpeed = 0;
                return;
            }

			EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 1, null);
			//摄像机矩阵变换后获得的值
            Vector3 rawVec3 = Vector3.zero;
            // Joystick y is negated and placed on z, then turned into world space by the camera
            // matrix and flattened to the ground plane, so pushing up moves away from the camera.
            rawVec3.Set(move.joystickAxis.x, 0, -move.joystickAxis.y);
            rawVec3 = Camera.main.cameraToWorldMatrix * rawVec3;
            rawVec3.y = 0;
            // Normalizing keeps a unit direction whatever the stick deflection, so speed is set
            // below and does not depend on how far the stick is pushed.
            rawVec3.Normalize();
            //模型旋转至摇杆方向
            transform.rotation = Quaternion.LookRotation(rawVec3);
            //当前位移速度
            float currSpeed = data.m_moveSpeed;
			if(this is SceneMount)
            {
				data.m_moveSpeed = data.m_ConstantSpeed;
            }
            else
            {
                //最大速度
                data.m_moveSpeed = 6.525f * CPlayer.GetSelf().m_moveSpeedAdd;
            }
			SceneObjectBehaviorType sobmt = data is ScenePlayerData ? SceneObjectBehaviorType.PlayerMove1 
				: SceneObjectBehaviorType.NPCMove1;
			// Called on every move event; the running move behaviour is ended and restarted each
			// time, and the wait queue is cleared.
			ActivationBehaviorImmediate(sobmt, null, true);
			if (cb != null)
			{
				cb(rawVec3);
			}
			TimerSys.Instance.ChangeFpsWatchState();
		}
    }

	public virtual SceneObjectBehaviorType GetCurBehaviorType()
	{
		return m_curExcuteObj.type;
	}


	public virtual SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
	{
		return SceneObjectBehaviorType.None;
	}

	public virtual SceneObjectBehaviorType TransferBehaviorOffMount(SceneObjectBehaviorType ownerBehaviorType)
	{
		return SceneObjectBehaviorType.None;
	}
	/// <summary>
	/// 当前是否骑乘
	/// </summary>
	private bool m_isMountNow = false;
	public bool MountNow {
		get{ return m_isMountNow;}
		set{ m_isMountNow = value;}}
	/// <summary>
	/// 骑乘象
	/// </summary>
	private SceneMount _m_mountSo;
	public SceneMount MountSo
	{
		get{ return _m_mountSo;}
		set{ _m_mountSo = value;}
	}

	public bool CheckIsMove()
	{
		SceneObjectBehaviorType type = GetCurBehaviorType();
		// Any behaviour not in this idle list counts as moving, including fishing, leaving and
		// mount-up.
		if(type == SceneObjectBehaviorType.MountIdle || type == SceneObjectBehaviorType.NPCIdle1 || type == SceneObjectBehaviorType.PlayerIdle1 || type == SceneObjectBehaviorType.PlayerMountIdle1 || type == SceneObjectBehaviorType.SelfIdle1
            || type == SceneObjectBehaviorType.SelfMountIdle1 || type == SceneObjectBehaviorType.MountStandBy || type == SceneObjectBehaviorType.MountIdle)
		{
			return false;
		}
		return true;
	}
}
