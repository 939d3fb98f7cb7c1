/*
 * Drives the locally controlled player. Init marks it as Self, zeroes its move speed, keeps a
 * disabled NavMeshAgent whose default speed is saved in m_navMeshSpeed, and subscribes event
 * handlers. Manual movement comes from the on-screen joystick, an Android gamepad in the main
 * city, or WASD in the editor. Each of these sets m_data.m_moveSpeed and switches between
 * SelfMove1 and SelfIdle1, and stopping restores m_navMeshSpeed on the agent. Auto navigation runs
 * HandleSelfGoToPos, StartFindWay and AddPos, handing off to the mount while riding, and the
 * result returns through CGG_CHECK_NAV_SUCCESSFUL to m_afterNavCB. HanleSelfStartFish drives
 * fishing steps by state code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class SceneSelf : ScenePlayer
{
    #region Field

    /// <summary>
    /// Set through DesPos and read by IsNavSuccessful, which compares only its horizontal position
    /// with the player's.
    /// </summary>
    protected Vector3 m_desPos = Vector3.zero;     // 目标位置导航终点

    #endregion // Field

    #region Member

    /// <summary>
    /// Called from HandleNPCNavSuccessful with the success flag of the event. It is not cleared
    /// after a call, so it runs again on later events once the 0.2 second guard has reset.
    /// </summary>
    public Action<bool> m_afterNavCB;

    /// <summary>
    /// Fetches the CPlayer component on first access and caches it in _player; if the component is
    /// missing, the lookup repeats on every access.
    /// </summary>
    public CPlayer m_player
    {
        get
        {
            if (null == _player)
            {
                _player = GetComponent<CPlayer>();
            }
            return _player;
        }
    }
    private CPlayer _player = null;

    internal CharacterController m_characterController;

    // 寻路组件
    protected NavMeshAgent m_navMeshAgent;

    /// <summary>
    /// The agent's speed as captured in Init; every stop path writes it back to the agent.
    /// </summary>
    public float m_navMeshSpeed;

    /// <summary>
    /// Static, so it is shared by all instances. When IsNavLook is set to 0 while this is true,
    /// guide buttons are enabled again, and the flag is then cleared.
    /// </summary>
    public static bool m_navForGuide;

    public object m_nearObj;

    protected int m_isNavLook = 0;    // 是否在自动寻路 0:不是，1：开始找路过程中, 2:寻路中(找路完毕),3:外部调用寻路

    protected GameObject m_fxAcceptTask = null;   // 接任务动作上的特效
    protected GameObject m_fxCommitTask = null;   // 交付任务动作上的特效


    // 钓鱼特效
    GameObject m_shuBowen;
    GameObject m_shuihua;

    #endregion // Member

    #region Interface

    public ScenePlayerData SelfData { get { return m_data; } }

    public override void Init(ScenePlayerData data, SceneObjectID objId)
    {
        base.Init(data, objId);

        m_type = global::SceneObjectType.Self;

        // Starting at zero speed leaves the player idle until some input or navigation sets a
        // speed.
        data.m_moveSpeed = 0f;

        m_characterController = transform.GetComponent<CharacterController>();

        // Joystick delegates are hooked only when the current state is not GameState.
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState)
        {
            InitEasyJoystickFunction();
        }
            

        // 寻路设定
        if (m_navMeshAgent == null)
        {
            m_navMeshAgent = this.gameObject.GetOrAddComponent<NavMeshAgent>();
        }
        // Stopping distance and speed are set before the agent is disabled, so m_navMeshSpeed
        // holds the agent's configured speed.
        m_navMeshAgent.stoppingDistance = 0.1f;     // 停止寻路标准距离
        m_navMeshSpeed = m_navMeshAgent.speed;
        m_navMeshAgent.enabled = false;

        EventSys.Instance.AddHander(EEventType.Dradera_Msg_StopSearchPath, HandleStop);  // 人物结束寻路
        EventSys.Instance.AddHander(EEventType.CGG_CHECK_NAV_SUCCESSFUL, HandleNPCNavSuccessful);   // 验证NPC寻路是否成功
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_JoystickEnable, JoystickEnableOrNot); // [2014.8.29]目前暂用于副本移动封锁
        EventSys.Instance.AddHander(EEventType.CGG_LOOK_AT_NPC, LookAtNPC); // [2015.3.25] 面向交任务NPC
        
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_ShowTaskFx, ShowTaskFx);
        
        // Copies the title hide flag and the equipped title ID into m_data, then queues
        // UI_Msg_TitleSet so the UI reads the updated values.
        EventSys.Instance.AddHander(EEventType.Title_Change, (eventId, p1, p2) =>
        {
            m_data.m_isHideTitle = CPlayerTitleSys.Instance.m_hideShowTitle;
            m_data.m_titleID = CPlayerTitleSys.Instance.CurEquipID;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_TitleSet, null);
        });
        LoadModelSys.Instance.RefreshPlayerTrans(transform);

        // Task effects that already exist as children are cached and hidden here; if they are
        // absent, ShowTaskFx instantiates them when first needed.
        Transform trans = transform.GetTrans(m_acceptTaskFxStr);
        if (trans != null)
        {
            m_fxAcceptTask = trans.gameObject;
            NGUITools.SetActive(m_fxAcceptTask, false);
        }
        trans = transform.GetTrans(m_commitTaskFxStr);
        if (trans != null)
        {
            m_fxCommitTask = trans.gameObject;
            NGUITools.SetActive(m_fxCommitTask, false);
        }
    }

     public override void EnableSelf(bool state)
    {
        // [2014.9.13] 默认情况下，对自己不进行show/hide操作
        base.EnableSelf(true);
    }

    public int IsNavLook
    {
        get { return m_isNavLook; }
        // Writing 0 ends navigation. If m_navForGuide is set, NewPlayerGuideSys.m_canClickBtn is
        // turned back on. Writing m_isNavLook directly skips this step.
        set
        {
            m_isNavLook = value;
            if (value == 0)
            {
                if (m_navForGuide)
                {
                    NewPlayerGuideSys.m_canClickBtn = true;
                }
                m_navForGuide = false;
            }
        }
    }

    public Vector3 DesPos { get { return m_desPos; } set { m_desPos = value; } }

    public NavMeshAgent NavAgent { get { return m_navMeshAgent; } }

    public override void Release()
    {
        // The EasyJoystick callbacks are static fields, so clearing them removes whatever handlers
        // are assigned at that moment.
        RemoveEasyJoyStickFunction();

        // A value above 0 means a hide timer from ShowTaskFx is still pending; it is removed so
        // the timer does not fire after release.
        if (m_closeFxTimer > 0)
        {
            TimerSys.Instance.RemoveTimerEvt(m_closeFxTimer);
            m_closeFxTimer = -1;
        }
        base.Release();
    }

    public override SceneObjectID GetID() { return base.GetID(); }

    public override string GetName() { return m_data.m_name; }

    public override int GetVipLevel() { return VipSys.Instance.GetVipLv(); }

    public override int GetCountry() { return CAccMgr.Instance.CountryType; }

    public override int GetCountryJob() { return CCountrySys.Instance.GetCurrentJob(); }

    public override int GetCountryPeerage() { return CCountrySys.Instance.Peerage; }

    public override int GetLevel() { return CAccMgr.Instance.Level; }

    public override ResChengHao GetTitleData() { return CPlayerTitleSys.GetResChengHaoByID(m_data.m_titleID); }

    public override bool GetHideTitleFlag() { return CPlayerTitleSys.Instance.m_hideShowTitle; }

    /// <summary>
    /// Vector3.Equals compares components exactly, so any change since the last SyncPos counts as
    /// moved.
    /// </summary>
    public bool IsMoved() { return !transform.position.Equals(m_data.m_pos); }

    public void SyncPos() { m_data.m_pos = transform.position; }

    protected virtual void HandleStop(EEventType eventId, object p1, object p2)
    {
        // The stop is handled only when p1 is a boxed int; any other payload is ignored.
        if (p1 is int)
        {
            SceneManager.Instance.SelfNavData = null;
            
            m_data.m_moveSpeed = 0;

            m_navMeshAgent.speed = m_navMeshSpeed;

            // While mounted, the mount returns to MountIdle and the rider to SelfMountIdle1;
            // otherwise the player plays SelfIdle1.
            if (MountSo != null)
            {
                MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle, null, true);
                ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1, null, true);
            }
            else
            {
                ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfIdle1, null, true);
            }
        }
    }

    public override void AddPos(Vector3 pos, bool forceRemove = false)
    {
        // While riding, the path is given to the mount together with this agent's stopping
        // distance, and this player's own IsNavLook keeps its previous value. For example,
        // StartFindWay sets 1 here and the mount gets 3.
        if (MountSys.Instance.m_selfOnMount && MountSo != null)
        {
            MountSo.IsNavLook = 3;
            MountSo.m_navStopDistance = NavAgent.stoppingDistance;
            MountSo.NavAgent.stoppingDistance = NavAgent.stoppingDistance;
            MountSo.AddPos(pos, forceRemove);

            return;
        }

        // Set to 3 before the base call, so a StartFindWay that set 1 ends with 3.
        IsNavLook = 3;

        base.AddPos(pos, forceRemove);
    }

    #region EasyJoystick

    public void InitEasyJoystickFunction()
    {
        // Each assignment replaces any handler already held by the static delegate.
        EasyJoystick.On_JoystickMove = On_JoystickMove;
        EasyJoystick.On_JoystickTouchUp = On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap = On_JoystickTap;
    }

    public void RemoveEasyJoyStickFunction()
    {
        EasyJoystick.On_JoystickMove = null;
        EasyJoystick.On_JoystickTouchUp = null;
        EasyJoystick.On_JoystickTap = null;
    }

    // EasyJoystick 相关
    private void JoystickEnableOrNot(EEventType eventId, object param1, object param2)
    {
        // param1 must be a boxed bool. Only false acts: it stops the player and restores the agent
        // speed. true changes nothing here.
        if (!(bool)param1)
        {
            m_data.m_moveSpeed = 0;
            m_navMeshAgent.speed = m_navMeshSpeed;
        }
    }

    private void On_JoystickTouchUp(MovingJoystick move)
    {
        // The callback passed to BaseOn_JoystickTouchUp creates the agent if needed and restores
        // its default speed.
        BaseOn_JoystickTouchUp(move, m_data, () =>
        {
            if (m_navMeshAgent == null)
            {
                m_navMeshAgent = this.gameObject.GetOrAddComponent<NavMeshAgent>();
            }
            if (m_navMeshAgent != null)
            {
                m_navMeshAgent.speed = m_navMeshSpeed;
            }
        });
    }

    private void On_JoystickTap(MovingJoystick move)
    {
        BaseOn_JoystickTap(move, m_data);
    }

    private void On_JoystickMove(MovingJoystick move)
    {        
        // The guards below run in order, and any of them consumes the move. Eating a peach is
        // interrupted, standing up blocks movement, and a locked guide blocks movement.
        if (m_data == null || null == move || null == gameObject)
        {
            return;
        }


        if (null != GuildSys.Instance)
        {
            if (GuildSys.Instance.IsEatingPeach())
            {
                GuildSys.Instance.BreakEatPeach(false);

                return;
            }
            else if (GuildSys.Instance.IsStandUping())
            {
                return;
            }
        }

        if (!NewPlayerGuideSys.m_canClickBtn)
        {
            return;
        }

        // The callback passed to BaseOn_JoystickMove switches to the SelfMove1 behavior.
        BaseOn_JoystickMove(move, m_data, (dir) => ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMove1, null, true));
    }

    #endregion

    #region Input Controller

    private bool m_isHandleInput;
    private bool m_isKeyDown;

    protected void Update()
    {
        // The two checks are independent. The gamepad is read only on Android in the main city
        // with Open_GameSir set; the keyboard is read only in the editor while not mounted.
        if (Application.platform == RuntimePlatform.Android
            && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState
            && InputControllerSys.Open_GameSir)
        {
            HandleInputController();
        }

        if (Application.platform == RuntimePlatform.WindowsEditor
          || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (!MountNow)
            {
                UpdateInputMove();
            }
        }
    }

    private void HandleInputController()
    {
        // Any deflection of the left stick on gamepad One counts as input.
        if (Gamesir.GamesirInput.GetL3DX(Gamesir.GamepadNumber.One) != 0
            || Gamesir.GamesirInput.GetL3DY(Gamesir.GamepadNumber.One) != 0)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 1);

            Vector3 loc_vec = new Vector3(Gamesir.GamesirInput.GetL3DX(Gamesir.GamepadNumber.One), 0, Gamesir.GamesirInput.GetL3DY(Gamesir.GamepadNumber.One));
            // The Vector3 becomes a Vector4 with w = 0, so only the camera's rotation and scale
            // apply, not its position.
            Vector3 desFvec = Camera.main.cameraToWorldMatrix * loc_vec;
            desFvec.y = 0;
            desFvec.Normalize();
            transform.rotation = Quaternion.LookRotation(desFvec);

			// The speed is fixed at 6.525 and is not scaled by m_moveSpeedAdd.
			float oldSpeed = m_data.m_moveSpeed;

			m_data.m_moveSpeed = 6.525f;

			// The move behavior is started only when the previous speed was about zero, so a held
			// stick does not restart it every frame.
			if (Math.Abs(oldSpeed) < 0.001)
			{
				ChangeFishWeapon(0);
                ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMove1, null, true);
			}
           

            m_isHandleInput = true;
        }
        else
        {
            // m_isHandleInput makes the release reset run once, not on every frame without input.
            if (m_isHandleInput)
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0);
                m_data.m_moveSpeed = 0;
                ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfIdle1, null, true);
                m_isHandleInput = false;
            }
        }
    }

    /// <summary>
    /// Update input move
    /// </summary>
    private void UpdateInputMove()
    {
        // Later keys override earlier ones on the same axis: W and S together give y = -1, and W
        // with D gives (1, 1).
        Vector2 inputAxis = Vector2.zero;

        if (Input.GetKey(KeyCode.W))
        {
            inputAxis.y = 1;
        }

        if (Input.GetKey(KeyCode.S))
        {
            inputAxis.y = -1;
        }

        if (Input.GetKey(KeyCode.A))
        {
            inputAxis.x = -1;
        }

        if (Input.GetKey(KeyCode.D))
        {
            inputAxis.x = 1;
        }

        if (inputAxis == Vector2.zero)
        {
            // m_isKeyDown makes the stop run once on the first frame after all keys are released.
            if (m_isKeyDown)
            {
                m_data.m_moveSpeed = 0;

                m_navMeshAgent.speed = m_navMeshSpeed;

                ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfIdle1, null, true);

                m_isKeyDown = false;
            }
        }
        else
        {
            // Posted on every frame a key is held, so manual movement cancels any automatic goal.
            EventSys.Instance.AddEvent(EEventType.PlayerStopAutoGoal, null);
            
            m_isKeyDown = true;

            // y is negated because camera space looks down its negative z axis; W gives (0, 0,
            // -1), which maps to the camera's forward.
            Vector3 direction = new Vector3(inputAxis.x, 0, -inputAxis.y);
            direction = Camera.main.cameraToWorldMatrix * direction;
            direction.y = 0;
            direction.Normalize();

            // The check skips LookRotation when the flattened direction is zero, such as when the
            // camera looks straight down.
            if (direction.sqrMagnitude > 0.00001f)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }

            // Example: with m_moveSpeedAdd at 1.2, the speed is 6.525 * 1.2 = 7.83.
            m_data.m_moveSpeed = 6.525f * CPlayer.GetSelf().m_moveSpeedAdd;

            ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMove1, null, true);

            TimerSys.Instance.ChangeFpsWatchState();
        }
    }
    #endregion

    #region Fish

    /// <summary>
    /// Candidate fishing spots; state 0 picks one of these.
    /// </summary>
    private Vector3[] randomList = new Vector3[]
    {
        new Vector3(41.52f, 42.64f, 12.42f),
        new Vector3(47.2f, 42.64f, 11.66f),
        new Vector3(53.58f, 42.64f, 13.29f)
    };

    /// <summary>
    /// State codes: -1 and 0 walk to a fixed spot or a random one. 1 starts fishing, 2 is a bite,
    /// and 3 lands the fish with a splash. 4 finishes, only when FishState is 1, and 5 changes the
    /// fishing weapon. Any other value does nothing.
    /// </summary>
    public void HanleSelfStartFish(int state, int index = 1)
    {
        if (state == -1)
        {

            IsNavLook = 1;

            AddPos(new Vector3(51.42f, -0.34f, 32.5f), true);
        }

        else if (state == 0)
        {
            IsNavLook = 1;

            // Random.Range with int bounds excludes the upper bound, so the index is 0, 1 or 2.
            AddPos(randomList[UnityEngine.Random.Range(0, randomList.Length)], true);
        }
        else if (state == 1)
        {

            // Joystick handlers are removed so stick input cannot move the player while fishing.
            this.RemoveEasyJoyStickFunction();

            if (FishState == 1)		//钓鱼区
            {
				m_curFish = index;
                ActivationBehaviorImmediate(SceneObjectBehaviorType.FishCast, null, true);
            }
            else //非钓鱼区
            {
				m_curFish = index;
                ActivationBehavior(SceneObjectBehaviorType.FishSitDown);
            }

            // The ripple effect is created once and reused. It is aligned with the player, pushed
            // 3.5 units along the player's forward, and then set to a world height of -1.
            if (m_shuBowen == null)
            {
                m_shuBowen = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_diaoyu_shuibowen");
            }
            m_shuBowen.SetActive(true);
            m_shuBowen.transform.rotation = this.transform.rotation;
            m_shuBowen.transform.position = this.transform.position;
            m_shuBowen.transform.Translate(m_shuBowen.transform.forward * 3.5f, Space.World);
            m_shuBowen.transform.position = new Vector3(m_shuBowen.transform.position.x, -1, m_shuBowen.transform.position.z);

        }
        else if (state == 2) // 鱼接近
        {
            ActivationBehavior(SceneObjectBehaviorType.FishRisetothebait);
            SoundManager.instance.PlaySounds(EnumUISounds.General_Fish_Wait_1);
        }

        else if (state == 3)   //点击点 鱼钓住 钓鱼动作结束
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, m_shuBowen);
            m_shuBowen = null;
            if (m_shuihua == null)
            {
                m_shuihua = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_diaoyu_shuihua");
            }
            m_shuihua.SetActive(true);
            m_shuihua.transform.rotation = this.transform.rotation;
            m_shuihua.transform.position = this.transform.position;
            m_shuihua.transform.Translate(m_shuihua.transform.forward * 3.5f, Space.World);
            m_shuihua.transform.position = new Vector3(m_shuihua.transform.position.x, -1, m_shuihua.transform.position.z);
            // The splash is removed 0.7 seconds later by StopFx, while the FishStop behavior
            // starts right away.
            StartCoroutine(StopFx());
            ActivationBehavior(SceneObjectBehaviorType.FishStop);
        }

		else if (state == 4  && FishState == 1)
		{	
			ActivationBehavior(SceneObjectBehaviorType.FishFinishUp);
		}

		else if(state == 5)
		{
			ChangeFishWeapon(index);
		}
    }

    /// <summary>
    /// Runs as a coroutine from state 3 and destroys whichever splash m_shuihua refers to when the
    /// wait ends.
    /// </summary>
    IEnumerator<WaitForSeconds> StopFx()
    {
        yield return new WaitForSeconds(0.7f);
        ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, m_shuihua);
        m_shuihua = null;
    }
    #endregion

    #region Navigation

    /// <summary>
    /// 玩家自动寻路，radius为停止寻路时距离目标的距离  title="玩家自动寻路，radius为停止寻路时距离目标的距离"
    /// </summary>
    public virtual void HandleSelfGoToPos(Vector3 pos, float radius)
    {
        // The radius is clamped to at least 0.28: a radius of 0 gives 0.28, and a radius of 2
        // stays 2.
        NavAgent.stoppingDistance = Mathf.Max(0.28f, radius);

        float dis = TortaDorTools.Get2DDistance(transform.position, pos,TortaDorTools.AxleType.y);

        // If the player is already within range, success is posted at once and no path is started.
        if (dis <= NavAgent.stoppingDistance)
        {
            EventSys.Instance.AddEventNow(EEventType.CGG_CHECK_NAV_SUCCESSFUL, true);
        }
        else if (dis > ConstantsData_501609 && MountSys.Instance.SelfEquipMount && !MountSys.Instance.m_selfOnMount)
        {
            MountSys.Instance.PrepareMountAndCB(() =>
            {
                StartFindWay(pos);
            });
        }
        else
        {
            StartFindWay(pos);
        }
    }

    /// <summary>
    /// Read from ConstantsData entry 501609 once, when the instance is created, and divided by
    /// 1000; for example, a stored 30000 gives 30.
    /// </summary>
    public float ConstantsData_501609 = ConstantsData.GetValue(501609) / 1000f;
    
    private void StartFindWay(Vector3 pos)
    {
        // AddEvent queues CGG_START_NAV instead of dispatching it now.
        EventSys.Instance.AddEvent(EEventType.CGG_START_NAV, null);

        IsNavLook = 1;

        AddPos(pos, true);
    }

    /// <summary>
    /// Guards m_afterNavCB. HandleNPCNavSuccessful clears it when the callback runs, and a timer
    /// sets it back 0.2 seconds later.
    /// </summary>
    bool canCallAgain = true;
    public bool IsNavSuccessful()
    {
        if (!NavAgent.pathPending)
        {
            // Example with stoppingDistance 0.28: the path must have at most 0.78 left, and the
            // horizontal distance to DesPos must be under 1.58.
            if (NavAgent.remainingDistance <= NavAgent.stoppingDistance + 0.5f)
            {
                if (NavAgent.hasPath || NavAgent.velocity.sqrMagnitude == 0f)
                {
                    // DesPos is given the player's own y, so height differences do not count.
                    if (Vector3.Distance(new Vector3(DesPos.x, m_cachedTransform.position.y, DesPos.z), m_cachedTransform.position) < NavAgent.stoppingDistance + 1.3f)
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            // While a new path is still being computed, remainingDistance refers to the old path,
            // so the same distance tests are checked without the path or velocity test.
            if (NavAgent.remainingDistance < NavAgent.stoppingDistance + 0.5f
                 && Vector3.Distance(new Vector3(DesPos.x, m_cachedTransform.position.y, DesPos.z), m_cachedTransform.position) < NavAgent.stoppingDistance + 1.3f)
            {
                return true;
            }
        }

        return false;
    }

    private void DoNotCallAgain()
    {
        canCallAgain = true;
    }
    private void HandleNPCNavSuccessful(EEventType eventId, object p1, object p2)
    {
        if (m_afterNavCB != null && canCallAgain)
        {
            canCallAgain = false;
            m_afterNavCB((bool)p1);

            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                DoNotCallAgain();
            }, 0.2f);
        }

        // p1 must be a boxed bool. On failure, the navigation data is kept while the player is
        // still moving or preparing to transport.
        if (!(bool)p1 && !SceneManager.Instance.IsSelfNavMove() && !SceneManager.Instance.IsSelfTransportPrepare())//[2014.8.28]如果点击小地图，寻路信息会被清空
        {
            SceneManager.Instance.SelfNavData = null;
        }
        else if ((bool)p1 && SceneManager.Instance.SelfNavData == null)
        {
            // On success with no navigation data left, the minimap destination marker is reset.
            HandleMapWindow.SetMiniMapDestinationUI(SceneObjectData.SceneType.None, -1, Vector3.zero);
        }
        // CGG_FINISH_NAV is dispatched at once on every event, whatever the result.
        EventSys.Instance.AddEventNow(EEventType.CGG_FINISH_NAV);
    }

    public override void OnClicked() { }

    #endregion

    /// <summary>
    /// 点击下层
    /// </summary>
    public Vector3 HanldeToPlace()
    {
        // Returns Vector3.zero while FishState is 1; otherwise returns the player's local
        // position.
        return FishState == 1 ? Vector3.zero : this.transform.localPosition;
    }

    #endregion // Interface

    #region Function


    /// <summary>
    /// 面向交任务NPC
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="param1"></param>
    /// <param name="param2"></param>
    private void LookAtNPC(EEventType eventID, object param1, object param2)
    {
        Transform trans = null;

        // When riding, the mount is turned, since it carries the rider.
        if (MountNow && MountSo != null)
        {
            trans = MountSo.transform;
        }
        else
        {
            trans = this.transform;
        }

        // param1 must be a Transform; any other value makes the as-casts null and throws.
        Vector3 dir = (param1 as Transform).position - trans.position;

        Quaternion rot = Quaternion.FromToRotation(trans.forward, dir);
        // A y component of sin(θ/2) within ±0.1 means a turn of roughly 11.5 degrees or less, so
        // small corrections are skipped.
        if (-0.1f < rot.y && rot.y < 0.1f)
        {
            return;
        }

        Quaternion qua = Quaternion.LookRotation((param1 as Transform).position - trans.position);
        // The x component is zeroed before assignment to reduce the pitch toward an NPC standing
        // higher or lower.
        qua.x = 0;

        trans.rotation = qua;
    }

    /// <summary>
    /// Id of the pending timer that hides a task effect; -1 when no timer is pending.
    /// </summary>
    private int m_closeFxTimer = -1;

    /// <summary>
    /// 任务指引特效
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="param1"></param>
    /// <param name="param2"></param>
    private void ShowTaskFx(EEventType eventID, object param1, object param2)
    {
        // param1 must be a boxed bool: true shows the accept effect and false shows the commit
        // effect.
        bool accpetState = (bool)param1;
        GameObject fxObje = null;
        if (accpetState)
        {
            if (m_fxAcceptTask == null)
            {
                // A missing effect is instantiated, parented under the player 0.1 units up, and
                // given unit scale and zero world rotation. If loading fails, an error is logged
                // and nothing is shown.
                m_fxAcceptTask = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_acceptTaskFxStr);

                if (m_fxAcceptTask == null)
                {
                    Debug.LogError("SceneSelf.ShowTaskFx  找不到特效 : " + m_acceptTaskFxStr);
                    return;
                }

                m_fxAcceptTask.transform.parent = this.transform;
                m_fxAcceptTask.transform.localPosition = new Vector3(0, 0.1f, 0);
                m_fxAcceptTask.transform.localScale = Vector3.one;
                m_fxAcceptTask.transform.eulerAngles = Vector3.zero;
            }

            fxObje = m_fxAcceptTask;
        }
        else
        {
            if (m_fxCommitTask == null)
            {
                m_fxCommitTask = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_commitTaskFxStr);

                if (m_fxCommitTask == null)
                {
                    Debug.LogError("SceneSelf.ShowTaskFx  找不到特效 : " + m_commitTaskFxStr);
                    return;
                }

                m_fxCommitTask.transform.parent = this.transform;
                m_fxCommitTask.transform.localPosition = new Vector3(0, 0.1f, 0);
                m_fxCommitTask.transform.localScale = Vector3.one;
                m_fxCommitTask.transform.eulerAngles = Vector3.zero;
            }

            fxObje = m_fxCommitTask;
        }

        if (fxObje != null)
        {
            NGUITools.SetActive(fxObje, true);

            // The timer lambda hides the captured object after 1 second. A new call overwrites
            // m_closeFxTimer, so Release can cancel only the latest timer.
            m_closeFxTimer = TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                NGUITools.SetActive(fxObje, false);
                m_closeFxTimer = -1;
            },
            1);
        }
    }

    #endregion // Function

    #region Rename

    public void OnReNameSuc(string newName)
    {
        if (null != m_data)
        {
            // GetName returns m_data.m_name, so the new name is used from then on.
            m_data.m_name = newName;
        }
    }

    #endregion // Rename

    #region Behavior


	/// <summary>
	/// These names are used both for the child lookup in Init and as asset names in ShowTaskFx.
	/// </summary>
	private string m_acceptTaskFxStr = "fx_jierenwu";
	private string m_commitTaskFxStr = "fx_jiaorenwu";

    public override SceneObjectBehaviorType GetCurBehaviorType()
    {
        // Only the base Idle is replaced, by SelfIdle1; every other type passes through.
        SceneObjectBehaviorType type = base.GetCurBehaviorType();
        switch (type)
        {
            case SceneObjectBehaviorType.Idle:
                {
                    type = SceneObjectBehaviorType.SelfIdle1;
                }
                break;
            default:
                break;
        }

        return type;
    }

    public override SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        // Idle and standby map to SelfMountIdle1, and move maps to SelfMountMove1. Any other type
        // keeps the starting value, SelfMountIdle1.
        SceneObjectBehaviorType type = SceneObjectBehaviorType.SelfMountIdle1;
        switch (ownerBehaviorType)
        {
            case SceneObjectBehaviorType.SelfIdle1:
            case SceneObjectBehaviorType.SelfStandby1:
                {
                    type = SceneObjectBehaviorType.SelfMountIdle1;
                }
                break;
            case SceneObjectBehaviorType.SelfMove1:
                {
                    type = SceneObjectBehaviorType.SelfMountMove1;
                }
                break;
            default: break;
        }

        return type;
    }

    public override SceneObjectBehaviorType TransferBehaviorOffMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        // Both listed cases assign the same value as the start, so every input returns SelfIdle1.
        SceneObjectBehaviorType type = SceneObjectBehaviorType.SelfIdle1;
        switch (ownerBehaviorType)
        {
            case SceneObjectBehaviorType.SelfMountIdle1:
            case SceneObjectBehaviorType.SelfMountStandby1:
                {
                    type = SceneObjectBehaviorType.SelfIdle1;
                }
                break;
            case SceneObjectBehaviorType.SelfMountMove1:
                {
                    type = SceneObjectBehaviorType.SelfIdle1;
                }
                break;
        }

        return type;
    }
    #endregion
}
