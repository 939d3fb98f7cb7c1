/*
 * Drives a ridden mount in the scene: it keeps its move speed and visibility, mirrors its own
 * behavior state onto its rider (m_ownerSo) and any linked creature, and turns joystick or WASD
 * input into matching move and idle states. Init must run first, since it caches components, sets
 * speeds and registers the event handlers that Release later removes. Input from either source
 * updates the mount, rider and creature together, sends direction updates through RealTimePVPSys
 * and cancels navigation through StopNavigate. Update polls keys on Windows, advances the
 * direction-sync timer and cycles idle and stand-by animations with their sounds.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using System;
using Object = UnityEngine.Object;
using Random = System.Random;

/// <summary>
/// 处理骑乘中动物的
/// </summary>
public class SceneMount : SceneObject
{
    public SceneMountData m_data;

    private Animator m_curAnimator;

    private Transform m_cachedTransform;
    public CharacterController m_characterController;

    private NavMeshAgent m_navMeshAgent;

    private int m_isNavLook; //寻路中是否看向目标，0,正常状态，1初次设置寻路未看，2寻路已经看下目标
    public float m_navStopDistance = 0.35f;
    private bool m_isShow = true;

    /// <summary>
    /// Seconds since the last throttled joystick direction update; Update stops adding once it
    /// passes SYNC_RATE, and On_JoystickMove resets it to zero after sending, so those sends happen
    /// at most about once per 0.2 seconds.
    /// </summary>
    private float m_syncTimeInterval = 0;
    private const float SYNC_RATE = 0.2f;

    /// <summary>
    /// Countdown in seconds until the stand-by animation plays while idle; it starts from
    /// ConstantData_501610 and is refilled from it.
    /// </summary>
    private float m_animalInterval;
    private float ConstantData_501610 = ConstantsData.GetValue(501610);
    /// <summary>
    /// Seconds the current stand-by animation has run, compared with the animator state length to
    /// know when to return to idle.
    /// </summary>
    private float m_playAnimTime;
    /// <summary>
    /// True while the moving sound (PlayMountSound id 2) started by UpdateStandByAnimal for the
    /// local owner is playing, so it is started and stopped only once per change of state.
    /// </summary>
    private bool isPlayingRun;
    /// <summary>
    /// True after a frame in which WASD produced a direction; the release branch of UpdateInputMove
    /// uses it to run the stop sequence only once when the keys are let go.
    /// </summary>
    private bool m_isKeyDown;

    #region split method
    public bool IsShow
    {
        get
        {
            return m_isShow;
        }
    }
    public int IsNavLook
    {
        get
        {
            return m_isNavLook;
        }
        set
        {
            m_isNavLook = value;
        }
    }
    /// <summary>
    /// Navigation destination; IsNavSuccessful measures the mount's horizontal distance to it.
    /// </summary>
    public Vector3 DesPos
    {
        get { return m_desPos; }
        set
        {
            m_desPos = value;
        }
    }
    public NavMeshAgent NavAgent
    {
        get
        {
            return m_navMeshAgent;
        }
    }

    public int HorseID
    {
        get { return m_data.m_mountInfo.m_resID; }
    }

    private Vector3 m_desPos = Vector3.zero;

    /// <summary>
    /// 初始化方法
    /// </summary>
    /// <param name="data"></param>
    /// <param name="objId"></param>
    public void Init(SceneMountData data, SceneObjectID objId)
    {
        base.Init(objId);

        m_cachedTransform = this.transform;
        m_curAnimator = base.GetComponent<Animator>();
        m_type = SceneObjectType.Mount;
        m_data = data;

        // InitSpeed reads m_data.m_mountInfo, so it has to come after m_data is assigned.
        InitSpeed();
        m_positions = new List<Vector3>();

        m_characterController = transform.GetComponent<CharacterController>();

        // Handlers added here are removed in Release.
        EventSys.Instance.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, HandleHideOrShowOtherPeople);

        // The initial visibility comes from the scene setting; the hide/show event only updates
        // mounts of other players afterwards.
        m_isShow = SceneManager.Instance.IsShowPlayer();

        // Joystick callbacks are bound only outside JalvoLiaStateType.GameState and only for the
        // mount the local account owns, because EasyJoystick holds one static callback per event.
        if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState &&
            m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
        {
            InitEasyJoystickFunction();
        }
        // The agent gets a near-zero radius and starts disabled; Stop and IsNavSuccessful act on
        // it only while it is enabled.
        m_navMeshAgent = this.gameObject.GetOrAddComponent<NavMeshAgent>();
        if (m_navMeshAgent != null)
        {
            m_navMeshAgent.radius = 0.0001f;
            m_navMeshAgent.enabled = false;
        }

        // Starts the idle countdown at the full interval.
        m_animalInterval = ConstantData_501610;

        // HandleStop and JoystickEnableOrNot check the owner RID themselves, so every mount
        // registers them but only the local player's mount reacts.
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_StopSearchPath, this.HandleStop);

        EventSys.Instance.AddHander(EEventType.Dradera_Msg_JoystickEnable, JoystickEnableOrNot);
    }

    /// <summary>
    /// Applies the hide/show-other-players setting only to mounts owned by someone else; p1 must be
    /// a boxed bool or the cast throws. It calls EnableSelf directly, so unlike ShowOrHidenMount it
    /// posts no label event.
    /// </summary>
    private void HandleHideOrShowOtherPeople(EEventType eventid, System.Object p1, System.Object p2)
    {
        if (m_data.m_mountInfo.m_ownerRid != CAccMgr.Instance.RID)
        {
            m_isShow = (bool)p1;
            EnableSelf(m_isShow);
        }
    }

    /// <summary>
    /// Scales a base speed of 6.525 by the mount resource's speed in thousandths and writes it to
    /// both the current and the constant speed; a resource speed of 1200 gives 6.525 × 1.2 = 7.83,
    /// and a missing resource leaves the ratio at 1.
    /// </summary>
    public void InitSpeed()
    {
        var resMount = MountSys.GetResMount(m_data.m_mountInfo.m_resID);
        var speedRatio = resMount != null ? resMount.speed / 1000f : 1;
        m_data.m_moveSpeed = 6.525f * speedRatio;
        m_data.m_ConstantSpeed = 6.525f * speedRatio;
    }
    public override SceneObjectID GetID()
    {
        return base.GetID();
    }
    /// <summary>
    /// 判断是否已经移动
    /// </summary>
    /// <returns></returns>
    public bool IsMoved()
    {
        // Vector3.Equals compares components exactly, unlike the tolerant == operator, so any tiny
        // drift since the last SyncPos counts as moved.
        return !this.transform.position.Equals(m_data.m_pos);
    }

    /// <summary>
    /// 把位置同步到数据中
    /// </summary>
    public void SyncPos()
    {
        // Records the current position as the baseline that IsMoved compares against.
        m_data.m_pos = this.transform.position;
    }

    /// <summary>
    /// 为额外的位置列表添加位置
    /// </summary>
    /// <param name="pos"></param>
    public void AddPos(Vector3 pos, bool forceRemove = false)
    {
        // The transform is fetched again if the cached one is missing, and the call is dropped
        // when none is found.
        if (m_cachedTransform == null)
        {
            m_cachedTransform = this.transform;
            if (m_cachedTransform == null)
            {
                return;
            }
        }

        // With forceRemove, MountMove is activated immediately and the position is appended, with
        // IsNavLook set to 1, in the callback handed to ActivationBehaviorImmediate; this branch
        // returns before ShowOrHidenMount.
        if (forceRemove)
        {
            ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove, null, true, () =>
            {
                m_positions.Add(pos);

                IsNavLook = 1;
            });

            if (m_data.m_mountInfo.m_ownerSo != null)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehavior(SceneObjectBehaviorType.SelfMountMove1);
            }
            if (m_data.m_mountInfo.m_creature != null)
            {
                m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                WindowRoot.SetLayer(m_cachedTransform.gameObject, LayerMask.NameToLayer(Constants.PLAYER_MOVE_LAYER));
            }
            return;
        }
        else
        {
            // oldIndex is the queue length before appending; zero means no path was queued, so
            // MountMove must be started.
            int oldIndex = m_positions.Count;

            m_positions.Add(pos);
            // A point within 0.01 of where the mount stands is still queued but triggers no
            // behavior change and skips the visibility refresh.
            if (Vector3.Distance(pos, m_cachedTransform.position) < 0.01F)
            {
                return;
            }

            // Rider and creature switch to moving together with the mount, and the mount's object
            // moves to the move layer.
            if (oldIndex == 0 || GetCurBehaviorType() != SceneObjectBehaviorType.MountMove)
            {
                ActivationBehavior(SceneObjectBehaviorType.MountMove);

                if (m_data.m_mountInfo.m_ownerSo != null)
                {
                    m_data.m_mountInfo.m_ownerSo.ActivationBehavior(SceneObjectBehaviorType.SelfMountMove1);
                }
                if (m_data.m_mountInfo.m_creature != null)
                {
                    m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                    WindowRoot.SetLayer(m_cachedTransform.gameObject, LayerMask.NameToLayer(Constants.PLAYER_MOVE_LAYER));
                }
            }
        }

        // Reapplies the current visibility after queueing, which also posts the label event for
        // non-Self types.
        ShowOrHidenMount(m_isShow);
    }
    public override void Release()
    {
        // Removes every handler this instance registered in Init.
        EventSys.Instance.RemoveHander(this);
        // EasyJoystick's callbacks are static, so they are cleared only when they still point at
        // this mount, leaving another mount's bindings intact.
        if (EasyJoystick.On_JoystickMove != null && EasyJoystick.On_JoystickMove.Target == (object)this)
        {
            RemoveEasyJoyStickFunction();
        }
        // MountLeave is forced immediately, before base.Release tears the object down.
        ActivationBehaviorImmediate(SceneObjectBehaviorType.MountLeave, null, true, null);
        base.Release();
    }

    /// <summary>
    /// Shows or hides the mount by toggling its direct children rather than its own GameObject, and
    /// does nothing without a rider. When showing, the rider replays its idle-in-mount animation
    /// chosen by the mount resource's name prefix.
    /// </summary>
    public void EnableSelf(bool state)
    {
        if (m_cachedTransform != null && m_data.m_mountInfo.m_ownerSo != null)
        {
            for (int i = 0; i < m_cachedTransform.childCount; i++)
            {
                m_cachedTransform.GetChild(i).SetActive(state);
            }
            if ((m_data.m_mountInfo.m_ownerSo != null & state) == true)
            {
                m_data.m_mountInfo.m_ownerSo.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(m_data.m_mountInfo.m_resID)
                                                                                , 1f);
            }
        }
    }

    /// <summary>
    /// m_isShow is stored before EnableSelf so later AddPos calls reapply the same state.
    /// </summary>
    public void ShowOrHidenMount(bool state)
    {
        if (m_type != SceneObjectType.Self)
        {
            //添加名称头像       
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Dradera_Msg_ShowOrHidenLabel, this, state);
        }

        m_isShow = state;
        EnableSelf(m_isShow);
    }

    public override void UpdateObject()
    {
        base.UpdateObject();
    }

    public override void LateUpdateObject()
    {
        base.LateUpdateObject();
        // After the base late update, Creature.CorrectHeight is run on the transform with the
        // Ground layer name on every frame.
        Creature.CorrectHeight(transform, 0f, "Ground", 100);
    }

    public void Update()
    {
        // Keyboard movement is read only in Windows editor and player builds, and only when the
        // local account RID equals this mount's data ID.
        if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (CAccMgr.Instance.RID == m_data.m_ID)
            {
                UpdateInputMove();
            }
        }

        // Capped just past SYNC_RATE so the timer does not grow without bound while no joystick
        // input arrives.
        if(m_syncTimeInterval <= SYNC_RATE)
        {
            m_syncTimeInterval += Time.deltaTime;
        }

        // Runs every frame on every platform, so idle, stand-by and moving sounds update for all
        // mounts.
        UpdateStandByAnimal();
    }

    public override void OnClicked()
    {
        base.OnClicked();
        // A rider that is a ScenePlayer opens the watch UI and reports the click; otherwise a
        // linked creature is turned into PVP play data and locked as a target.
        if(this.m_data.m_mountInfo.m_ownerSo is ScenePlayer)
        {
            (this.m_data.m_mountInfo.m_ownerSo as ScenePlayer).ShowWatchUI();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SceneObjectClicked, this.m_type, this.m_data.m_ID);
        }
        else if(m_data.m_mountInfo.m_creature != null)//机器人
        {
            var temp = KingStatueSys.Instance.GetPlayDataFromCreature(m_data.m_mountInfo.m_creature);

            if (temp!=null)
            {
                // Play data at or above the CountryPKLevel constant, or of the king statue type,
                // is locked with PVPSkillLockType.Manually; all other play data gets
                // PVPSkillLockType.LevelLimit.
                if (temp.Level >= ConstantsData.GetValue(EnumConstants.CountryPKLevel)  || //0号选手
                    temp.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue)   //黄金王冠
                {
                    EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, temp, PVPSkillLockType.Manually);
                }
                else
                {
                    //这里有点绕 顺序千万别改
                    EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, temp, PVPSkillLockType.LevelLimit);
                }
            }
        }
    }

    /// <summary>
    /// 移动停下
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    void HandleStop(EEventType eventId, object p1, object p2)
    {
        // Reacts only to an int payload and only on the local owner's mount; StopNavigate posts
        // this event with the int 1, which meets that check. It clears the navigation data, zeroes
        // the move speed and runs Stop.
        if (p1 is int && this.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
        {
            //设置为时空为空，直接读取路径end点作为位置坐标
            SceneManager.Instance.SelfNavData = null;
            m_data.m_moveSpeed = 0;
            Stop();
        }
    }



    #region EasyJoyStickEvent

    /// <summary>
    /// 初始化当前所控制主体物体的摇杆事件
    /// </summary>
    public void InitEasyJoystickFunction()
    {
        // The assignments replace whatever callbacks EasyJoystick held, so only the most recently
        // initialized mount receives joystick input; speed starts at zero until the stick moves.
        EasyJoystick.On_JoystickMove = On_JoystickMove;
        EasyJoystick.On_JoystickTouchUp = On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap =  On_JoystickTap;
        m_data.m_moveSpeed = 0;
    }

    /// <summary>
    /// 移除当前所控制主体物体的摇杆事件
    /// </summary>
    public void RemoveEasyJoyStickFunction()
    {
        // Sets all three static callbacks to null, including ones bound by another object; Release
        // calls this only after confirming the move callback targets this mount.
        EasyJoystick.On_JoystickMove = null;
        EasyJoystick.On_JoystickTouchUp = null;
        EasyJoystick.On_JoystickTap = null;
    }

    /// <summary>
    /// Only the local owner's mount passes the enable flag on to BaseJoystickEnableOrNot.
    /// </summary>
    private void JoystickEnableOrNot(EEventType eventId, System.Object param1, System.Object param2)
    {
        if (this.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
        {
            BaseJoystickEnableOrNot(param1, m_data);
        }
    }

    private void On_JoystickTouchUp(MovingJoystick move)
    {
        // The callback passed to BaseOn_JoystickTouchUp returns rider and creature to idle, puts
        // the mount back on the Player layer, sends a zero-speed direction along the current
        // facing and cancels navigation; On_JoystickTap uses the same steps.
        BaseOn_JoystickTouchUp(move, m_data, () =>
        {
            if (m_data.m_mountInfo.m_ownerSo != null)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1, null, true);
            }

            if (m_data.m_mountInfo.m_creature != null)
            {
                m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                WindowRoot.SetLayer(m_cachedTransform.gameObject, LayerMask.NameToLayer("Player"));
                m_data.m_mountInfo.m_creature.m_speed = 0;
                RealTimePVPSys.Instance.m_move.GetDirection(m_cachedTransform.forward, 0, 0, m_data.m_mountInfo.m_creature.CreatureState, true, m_cachedTransform.position, false);

            }

            StopNavigate();
        });
    }
    /// <summary>
    /// Same stop sequence as On_JoystickTouchUp, handed to BaseOn_JoystickTap.
    /// </summary>
    private void On_JoystickTap(MovingJoystick move)
    {
        BaseOn_JoystickTap(move, m_data, () =>
        {
            if (m_data.m_mountInfo.m_ownerSo != null)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1, null, true);
            }

            if (m_data.m_mountInfo.m_creature != null)
            {
                m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                WindowRoot.SetLayer(m_cachedTransform.gameObject, LayerMask.NameToLayer("Player"));
                m_data.m_mountInfo.m_creature.m_speed = 0;
                RealTimePVPSys.Instance.m_move.GetDirection(m_cachedTransform.forward, 0, 0, m_data.m_mountInfo.m_creature.CreatureState, true, m_cachedTransform.position, false);
            }

            StopNavigate();
        });
    }

    private void On_JoystickMove(MovingJoystick move)
    {

        // The callback receives the stick's deltaPos. The rider's move behavior is restarted only
        // when it is not already SelfMountMove1, so holding the stick does not replay it on each
        // event.
        BaseOn_JoystickMove(move, m_data, (deltaPos) =>
        {
            if (m_data.m_mountInfo.m_ownerSo != null && m_data.m_mountInfo.m_ownerSo.GetCurBehaviorType() != SceneObjectBehaviorType.SelfMountMove1)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountMove1, null, true);
            }

            if (m_data.m_mountInfo.m_creature != null)
            {
                m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                WindowRoot.SetLayer(m_cachedTransform.gameObject, LayerMask.NameToLayer(Constants.PLAYER_MOVE_LAYER));

                // Directions shorter than about 0.003 (squared length 0.00001) count as no input
                // and are not sent.
                if (deltaPos.sqrMagnitude > 0.00001f)
                {
                    RealTimePVPSys.Instance.m_move.GetDirection(deltaPos, 0, 0, Creature.CreatureGameState.CGS_None, false, m_cachedTransform.position, true);
                }

                // Active navigation is cancelled whenever the stick moves, before the creature
                // takes the mount's move speed.
                StopNavigate();

                m_data.m_mountInfo.m_creature.m_speed = m_data.m_moveSpeed;
                m_data.m_mountInfo.m_creature.m_speedBonus = 1;

                // A second, speed-bearing direction update is sent only when the stick has a
                // direction, SYNC_RATE has passed since the last one and CheckDirectionChange
                // reports a change; resetting the timer throttles the next send.
                if (deltaPos.sqrMagnitude > 0.00001f && m_syncTimeInterval > SYNC_RATE && RealTimePVPSys.Instance.m_move.CheckDirectionChange(deltaPos, m_data.m_moveSpeed, 1, m_data.m_mountInfo.m_creature.CreatureState))
                {
                    RealTimePVPSys.Instance.m_move.GetDirection(deltaPos, m_data.m_moveSpeed, 1, m_data.m_mountInfo.m_creature.CreatureState, true, m_cachedTransform.position, true);
                    m_syncTimeInterval = 0;
                }
            }
        });
    }

    #endregion

    #region 骑乘 动物状态切换
    /// <summary>
    /// Maps the rider's behavior to the matching mount behavior, player and self variants alike:
    /// Enter1 to MountEnter, Move1 to MountMove, and Idle1 or any unlisted type to MountIdle.
    /// </summary>
    public SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
    {
        SceneObjectBehaviorType newBehaviorType = SceneObjectBehaviorType.MountIdle;
        switch (ownerBehaviorType)
        {
            case SceneObjectBehaviorType.PlayerEnter1:
            case SceneObjectBehaviorType.SelfEnter1:
                newBehaviorType = SceneObjectBehaviorType.MountEnter;
                break;

            case SceneObjectBehaviorType.PlayerIdle1:
            case SceneObjectBehaviorType.SelfIdle1:
                newBehaviorType = SceneObjectBehaviorType.MountIdle;
                break;

            case SceneObjectBehaviorType.PlayerMove1:
            case SceneObjectBehaviorType.SelfMove1:
                newBehaviorType = SceneObjectBehaviorType.MountMove;
                break;
        }

        return newBehaviorType;
    }

    /// <summary>
    /// Plays the mount's stand-by together with the rider's matching stand-by; only the local owner
    /// hears mount sound 1. The creature is set to CGS_Casual.
    /// </summary>
    void PlayStandByAnimal()
    {
        ActivationBehaviorImmediate(SceneObjectBehaviorType.MountStandBy);
        if (m_data.m_mountInfo.m_ownerSo != null)
        {
            if (m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountStandby1);

                MountSys.Instance.PlayMountSound(m_data.m_mountInfo.m_resID, 1);
            }
            else
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.PlayerMountStandby1);
            }
        }

        if (m_data.m_mountInfo.m_creature != null)
        {
            m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Casual;
        }
    }

    /// <summary>
    /// Returns mount, rider and creature to idle, choosing the Self or Player rider variant by
    /// whether the local account owns the mount.
    /// </summary>
    void PlayIdleAnimal()
    {
        ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
        if (m_data.m_mountInfo.m_ownerSo != null)
        {
            if (m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
            }
            else
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.PlayerMountIdle1);
            }
        }

        if (m_data.m_mountInfo.m_creature != null)
        {
            m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
    }

    /// <summary>
    /// Three-way cycle keyed on the current behavior. In MountIdle or MountEnter the countdown runs
    /// and fires stand-by at zero; in MountStandBy the elapsed time is compared with the animation
    /// length to return to idle; any other behavior counts as moving, so the moving sound starts
    /// for the local owner and the countdown is refilled.
    /// </summary>
    private void UpdateStandByAnimal()
    {
        if ((GetCurBehaviorType() == SceneObjectBehaviorType.MountIdle || GetCurBehaviorType() == SceneObjectBehaviorType.MountEnter))
        {
            m_animalInterval = m_animalInterval - Time.deltaTime;

            if (m_animalInterval <= 0)
            {
                PlayStandByAnimal();
                m_playAnimTime = 0;
                // Refilled after firing, so stand-by repeats once per full interval of idleness.
                m_animalInterval = ConstantData_501610;
            }

            // Being idle stops the moving sound started in the last branch, for the local owner
            // only.
            if (isPlayingRun && m_data != null
                && m_data.m_mountInfo != null
                && m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
            {
                isPlayingRun = false;
                MountSys.Instance.StopMountSound();
            }
        }
        else if (GetCurBehaviorType() == SceneObjectBehaviorType.MountStandBy)
        {
            m_playAnimTime = m_playAnimTime + Time.deltaTime;
            if(m_curAnimator==null)
            {
             m_curAnimator = base.GetComponent<Animator>();   
            }
           
            // Reads layer 0's current state; once the elapsed stand-by time reaches its length,
            // idle is restored and the timer cleared.
            AnimatorStateInfo info = m_curAnimator.GetCurrentAnimatorStateInfo(0);

            if (m_playAnimTime >= info.length)
            {
                PlayIdleAnimal();
                m_playAnimTime = 0;
            }

            if (isPlayingRun && m_data != null
                && m_data.m_mountInfo != null
                && m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
            {
                isPlayingRun = false;
                MountSys.Instance.StopMountSound();
            }
        }
        else
        {
            if (!isPlayingRun && m_data != null
                && m_data.m_mountInfo != null
                && m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
            {
                MountSys.Instance.PlayMountSound(m_data.m_mountInfo.m_resID, 2);
                isPlayingRun = true;
            }

            // Refilled on every non-idle frame, so the stand-by countdown always restarts in full
            // after the mount stops moving.
            m_animalInterval = ConstantData_501610;            
        }
    }
    #endregion

    /// <summary>
    /// Sets current and constant speed together and copies the value onto the navigation agent when
    /// one exists.
    /// </summary>
    protected void SetMoveSpeed(float speed)
    {
        m_data.m_moveSpeed = speed;
        m_data.m_ConstantSpeed = speed;

        if (NavAgent != null)
        {
            NavAgent.speed = m_data.m_moveSpeed;
        }
    }

    /// <summary>
    /// Disables navigation, then returns mount, rider and creature to idle; the rider always gets
    /// the Self variant.
    /// </summary>
    public void Stop()
    {
        if (NavAgent != null && NavAgent.enabled)
        {
            NavAgent.enabled = false;
        }

        ActivationBehavior(SceneObjectBehaviorType.MountIdle);

        if (m_data.m_mountInfo.m_ownerSo != null)
        {
            m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
        }

        if (m_data.m_mountInfo.m_creature != null)
        {
            m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }
    }

    /// <summary>
    /// Clears the scene's own navigation data and, when IsNavLook is above 0, posts the stop event
    /// that HandleStop answers.
    /// </summary>
    private void StopNavigate()
    {

        if (SceneManager.Instance != null && SceneManager.Instance.SelfNavData != null)
        {
            SceneManager.Instance.SelfNavData = null;
        }

        if (IsNavLook > 0)
        {
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
        }
    }

    private void UpdateInputMove()
    {
        // Outside test builds, keys are ignored while auto-attack, border auto-fight, or line or
        // navigation road finding is active.
        if (!Constants.WITH_TEST)
        {
            if (AutoAttackSys.instance.m_currentAAT != AA_Type.NONE ||
            TargetSelectSys.EnableAutoFightInCountryBorder ||
            GoalMgrSys.IsLineRoadFind || GoalMgrSys.IsNavRoadFind)
            {
                return;
            }
        }

        Vector2 direction = Vector2.zero;

        // Later checks overwrite earlier ones, so with W and S held y is -1, and with A and D held
        // x is 1.
        if (Input.GetKey(KeyCode.W))
        {
            direction.y = 1;
        }
        if (Input.GetKey(KeyCode.S))
        {
            direction.y = -1;
        }
        if (Input.GetKey(KeyCode.A))
        {
            direction.x = -1;
        }
        if (Input.GetKey(KeyCode.D))
        {
            direction.x = 1;
        }

        if (direction == Vector2.zero)
        {
            if (m_isKeyDown)
            {
                m_data.m_moveSpeed = 0;
                // The agent keeps the constant speed while the mount's own move speed drops to
                // zero.
                m_navMeshAgent.speed = m_data.m_ConstantSpeed;
                ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
                if (m_data.m_mountInfo.m_ownerSo != null)
                {
                    m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
                }

                if (m_data.m_mountInfo.m_creature != null)
                {
                    m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    m_data.m_mountInfo.m_creature.m_speed = 0;
                    RealTimePVPSys.Instance.m_move.GetDirection(m_cachedTransform.forward, 0, 0, Creature.CreatureGameState.CGS_Idle, true, m_cachedTransform.position, true);
                }

                m_isKeyDown = false;
            }
        }
        else
        {
            // Posted on every frame a key is held, stopping any automatic goal.
            EventSys.Instance.AddEvent(EEventType.PlayerStopAutoGoal);
            m_isKeyDown = true;
            // Keys form a camera-space vector with y negated into z, since camera space looks
            // along negative z; W becomes (0,0,-1).
            Vector3 movedirection = new Vector3(direction.x, 0, -direction.y);
            // The Vector3 converts implicitly to a Vector4 with w = 0, so the matrix rotates it
            // into world space without translation and W points along the camera's forward.
            movedirection = Camera.main.cameraToWorldMatrix * movedirection;
            // Flattening and normalizing make the ground direction independent of camera pitch,
            // and a diagonal such as W+D also gets unit length.
            movedirection.y = 0;
            movedirection.Normalize();


            if (movedirection.sqrMagnitude > 0.00001f)
            {
                this.transform.rotation = Quaternion.LookRotation(movedirection);
                RealTimePVPSys.Instance.m_move.GetDirection(movedirection, 0, 0, Creature.CreatureGameState.CGS_None, false, m_cachedTransform.position, true);

            }

            m_data.m_moveSpeed = m_data.m_ConstantSpeed;
            ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove);
            if (m_data.m_mountInfo.m_ownerSo != null && (m_data.m_mountInfo.m_ownerSo.GetCurBehaviorType() != SceneObjectBehaviorType.SelfMountMove1))
            {
                m_data.m_mountInfo.m_ownerSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountMove1);
            }

            if (m_data.m_mountInfo.m_creature != null)
            {
                m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                m_data.m_mountInfo.m_creature.m_speed = m_data.m_moveSpeed;
                m_data.m_mountInfo.m_creature.m_speedBonus = 1;
                RealTimePVPSys.Instance.m_move.GetDirection(movedirection, m_data.m_moveSpeed, 1, Creature.CreatureGameState.CGS_Move, true, m_cachedTransform.position, true);
            }
            // Keyboard movement cancels navigation just as the joystick does.
            StopNavigate();

            TimerSys.Instance.ChangeFpsWatchState();
        }
    }
    #endregion

    /// <summary>
    /// True only while the agent is enabled and the mount is within m_navStopDistance + 1.3 of
    /// DesPos horizontally, which is 1.65 with the default 0.35; when no path is pending it also
    /// needs a path or zero velocity.
    /// </summary>
    public bool IsNavSuccessful()
    {
        if (this.NavAgent.enabled)
        {
            if (this.NavAgent.pathPending == false)
            {
                if (this.NavAgent.hasPath || this.NavAgent.velocity.sqrMagnitude == 0f)
                {
                    // The destination's height is replaced with the mount's so only horizontal
                    // distance counts; standing at (0,5,0) with DesPos (1,0,1) gives about 1.41,
                    // under 1.65, so the result is true.
                    if (Vector3.Distance(new Vector3(m_desPos.x, this.m_cachedTransform.position.y, m_desPos.z), this.m_cachedTransform.position) < m_navStopDistance + 1.3f)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // While a path is still pending, distance alone decides.
                if (Vector3.Distance(new Vector3(m_desPos.x, this.m_cachedTransform.position.y, m_desPos.z), this.m_cachedTransform.position) < m_navStopDistance + 1.3f)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
