/*
 * Moves the local player toward a target point on the nav mesh, handing the request to the mount
 * when riding. HandleSelfGoToPos validates the request and may mount first. AddPos stores the
 * single target and calls HandleStartNav, then UpdateNav advances each frame while IsNavLook is 1.
 * HandleEndNav stops the agent and reports the result through CGG_CHECK_NAV_SUCCESSFUL. The agent
 * does not move the transform itself; each frame a direction and speed are passed to
 * RealTimePVPSys's m_move, and m_positions, m_navStopDistance and the stuck-detection fields are
 * shared across these steps.
 */
using UnityEngine;

public class SceneCountrySelf : SceneSelf
{
    private PlayerController m_playerController;
    /// <summary>
    /// Set when the player seems stuck; it drops the current waypoint and makes the finished
    /// navigation count as interrupted.
    /// </summary>
    private bool m_needRemovePos = false;
    /// <summary>
    /// Makes the first frame with a computed path face the agent's steering target.
    /// </summary>
    private bool m_needLookAt = false;
    private GameObject _blobShadowGO;


    private Vector3 m_lastPos = Vector3.zero;
    /// <summary>
    /// Arrival radius set by HandleSelfGoToPos, never below 0.5.
    /// </summary>
    float m_navStopDistance;

    /// <summary>
    /// Time since the last stuck sample.
    /// </summary>
    float detaTime;
    #region Accesser
    private GameObject blobShadowGO
    {
        get
        {
            // Looked up from the "shadow" child once, on first use.
            if (_blobShadowGO == null)
            {
                _blobShadowGO = TortaDorUITools.GetTrans(transform, "shadow").gameObject;
            }
            return _blobShadowGO;
        }
        set { _blobShadowGO = value; }
    }
    #endregion

    public override void Init(ScenePlayerData data, SceneObjectID objId)
    {
        base.Init(data, objId);

        m_playerController = GetComponent<PlayerController>();

        m_isUpdateBehivor = false;//先直接关掉bahivor,因为暂时用不到

        m_type = SceneObjectType.Self;
        // Movement speed starts at zero and is set while navigating.
        data.m_moveSpeed = 0.0F;

        m_characterController = transform.GetComponent<CharacterController>();

    }

    public override void EnableSelf(bool state)
    {
        // The argument is ignored, and the base always receives true.
        base.EnableSelf(true);
    }

    protected override void HandleStop(EEventType eventId, object p1, object p2)
    {
        // Acts only on an int first parameter while this player is navigating itself, and ends
        // navigation as interrupted so failure is reported.
        if (p1 is int && IsNavLook == 1)
        {
            SceneManager.Instance.SelfNavData = null;
            HandleEndNav(true);
        }
    }

    public override void HandleSelfGoToPos(Vector3 pos, float radius)
    {
        if (!m_playerController.CanMove() || m_playerController.m_isSkillMove)
            return;
        // Example: a radius of 0.2 becomes 0.5.
        radius = Mathf.Max(0.5f, radius);
        float distance = TortaDorTools.Get2DDistance(transform.position, pos, TortaDorTools.AxleType.y);
        // When already within reach, success is reported at once and no navigation starts.
        if (distance <= radius)
        {
            EventSys.Instance.AddEventNow(EEventType.CGG_CHECK_NAV_SUCCESSFUL, true);
        }
        else if (distance > ConstantsData_501609 && MountSys.Instance.SelfEquipMount && !MountSys.Instance.m_selfOnMount)
        {
            // Far enough, with a mount equipped but not ridden: navigation starts from the mount
            // callback.
            MountSys.Instance.PrepareMountAndCB(() =>
            {
                EventSys.Instance.AddEvent(EEventType.CGG_START_NAV, null);
                m_navStopDistance = radius;
                AddPos(pos, true);
            });
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.CGG_START_NAV, null);
            m_navStopDistance = radius;
            AddPos(pos, true);
        }
    }

    public override void AddPos(Vector3 pos, bool forceRemove = false)
    {
        // While riding, the mount receives the stop distance, this agent's stopping distance and
        // IsNavLook 3, and it navigates instead.
        if (MountSys.Instance.m_selfOnMount && MountSo != null)
        {
            MountSo.m_navStopDistance = m_navStopDistance;
            MountSo.NavAgent.stoppingDistance = NavAgent.stoppingDistance;
            MountSo.IsNavLook = 3;

            MountSo.AddPos(pos, forceRemove);
            return;
        }
        IsNavLook = 1;
        if (m_cachedTransform == null)
        {
            m_cachedTransform = transform;
            if (m_cachedTransform == null)
                return;
        }

        // Only this path stores pos and starts navigation, replacing the queue with the single
        // target.
        if (forceRemove)
        {
            m_positions.Clear();
            m_positions.Add(pos);
            IsNavLook = 1;
            HandleStartNav();
        }
    }

    private void HandleStartNav()
    {
        //由QuestWindow通过任务目标指引寻路的时候, 需要主动启动寻路.
        m_playerController.IsNavi = true;

        m_navMeshAgent.enabled = true;

        // Very high acceleration and turn rate make the agent reach speed and turn almost at once.
        m_navMeshAgent.acceleration = 1000.0F * 10;
        m_navMeshAgent.angularSpeed = 120.0F * 30;

        // The facing target keeps the player's own height, so LookAt turns only about the vertical
        // axis.
        Vector3 target = new Vector3(m_positions[0].x, transform.position.y, m_positions[0].z);
        m_cachedTransform.LookAt(target);

        m_navMeshAgent.ResetPath();
        m_navMeshAgent.SetDestination(m_positions[0]);

        m_desPos = target;

        // The agent plans the route but does not move the transform; movement is sent through
        // m_move in UpdateNav.
        m_navMeshAgent.updatePosition = false;
        m_navMeshAgent.updateRotation = true;

        // Resets stuck detection for the new route.
        detaTime = 0F;
        m_lastPos = Vector3.zero;

        m_needRemovePos = false;
        m_needLookAt = true;
    }

    private void HandleEndNav(bool isInterrupt = false)
    {
        m_data.m_moveSpeed = 0.0F;

        // Restores the agent's normal speed after navigation changed it.
        m_navMeshAgent.speed = m_navMeshSpeed;

        // Dead or resurrecting states are left alone.
        if (m_player.CreatureState != Creature.CreatureGameState.CGS_Death && m_player.CreatureState != Creature.CreatureGameState.CGS_Resurrect)
        {
            m_player.CreatureState = Creature.CreatureGameState.CGS_Idle;
        }

        m_playerController.IsNavi = false;

        // Read before Stop and disabling, since IsNavSuccessful reads the agent's path state.
        bool isSuccess = !isInterrupt && IsNavSuccessful();
        m_navMeshAgent.Stop();
        m_navMeshAgent.enabled = false;
        m_positions.Clear();
        IsNavLook = 0;
        m_playerController.IsNavi = false;

        m_player.m_speed = 0.0F;
        // A zero-speed call halts the movement that was sent during navigation.
        RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0.0F, 0, m_player.CreatureState, true, m_playerController.transform.position, false);

        // The result is reported two frames later.
        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            EventSys.Instance.AddEventNow(EEventType.CGG_CHECK_NAV_SUCCESSFUL, isSuccess);
        }, 2);
    }

    public bool IsNavSuccessful()
    {
        // With a ready path, success needs the remaining distance within stop distance plus 0.5
        // and either a path or zero velocity; a stop distance of 0.5, for example, accepts 0.9
        // remaining. While the path is still pending, anything under 0.3 counts.
        if (!NavAgent.pathPending)
        {
            if (NavAgent.remainingDistance <= m_navStopDistance + 0.5f)
            {
                if (NavAgent.hasPath || NavAgent.velocity.sqrMagnitude == 0f)
                {
                    return true;
                }
            }
        }
        else if (NavAgent.remainingDistance < 0.3f)
        {
            return true;
        }
        return false;
    }

    public override void OnClicked()
    {
    }

    void LookAtNPC(EEventType eventID, object param1, object param2)
    {
        Transform npcTrans = param1 as Transform;
        this.transform.LookAt(npcTrans);
    }

    protected void Update()
    {
        UpdateNav();
    }

    private void UpdateNav()
    {
        if (IsNavLook == 1)
        {
            // Speed is zeroed while the controller forbids moving, without ending navigation.
            if (!m_playerController.CanMove())
            {
                m_player.m_speed = 0.0f;
                m_navMeshAgent.speed = m_player.m_speed;
            }
            else
            {
                // A waypoint is dropped on arrival or when stuck; moving on to a next waypoint
                // clears the stuck flag.
                if (TortaDorTools.Get2DDistance(m_navMeshAgent.destination, transform.position, TortaDorTools.AxleType.y) < m_navStopDistance || m_needRemovePos)
                {
                    m_positions.RemoveAt(0);

                    if (m_positions.Count > 0)
                    {
                        m_navMeshAgent.ResetPath();
                        m_navMeshAgent.SetDestination(m_positions[0]);

                        m_desPos = m_positions[0];
                        m_needRemovePos = false;
                    }
                }

                if (m_positions.Count == 0)
                {
                    // The stuck flag doubles as the interrupt flag, so a stuck finish reports
                    // failure while a normal arrival asks IsNavSuccessful.
                    HandleEndNav(m_needRemovePos);
                    return;
                }

                if (m_player.CreatureState != Creature.CreatureGameState.CGS_Move)
                {
                    m_player.CreatureState = Creature.CreatureGameState.CGS_Move;
                }

                // Base speed 6.525 scaled by the move-speed bonus, so a bonus of 1.2 gives 7.83.
                m_player.m_speed = 6.525f * m_player.m_creatureData.m_moveSpeedAdd;
                m_navMeshAgent.speed = m_player.m_speed;

                detaTime += Time.deltaTime;
                // Every 0.3 s, moving less than 0.001 since the last sample marks the player
                // stuck; because m_lastPos starts at zero, the first sample just records the
                // position.
                if (detaTime > 0.3F)
                {
                    detaTime = 0F;
                    if (TortaDorTools.Get2DDistance(m_lastPos, transform.position, TortaDorTools.AxleType.y) < 0.001F)
                    {
                        m_needRemovePos = true;
                    }
                    else
                    {
                        m_lastPos = transform.position;
                    }
                }
            }

            // Once the path is known, the first frame faces the steering target flattened to the
            // ground plane, and later frames keep the current forward direction.
            if (!m_navMeshAgent.pathPending)
            {
                if (m_needLookAt)
                {
                    m_needLookAt = false;
                    Vector3 vec = m_navMeshAgent.steeringTarget - transform.position;
                    vec.y = 0;
                    m_player.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(vec, m_player.m_speed, m_player.m_creatureData.m_moveSpeedAdd, m_player.CreatureState, true, m_player.transform.position, false);
                }
                else
                {
                    m_player.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(transform.forward, m_player.m_speed, m_player.m_creatureData.m_moveSpeedAdd, m_player.CreatureState, true, m_player.transform.position, false);
                }
            }
        }
        else if (GoalMgrSys.IsNavRoadFind)
        {
            // When a road-find is active but this player is not navigating itself, movement is
            // sent only while the mount's or own agent, added if missing, is enabled.
            if (m_player.MountSo != null)
            {
                NavMeshAgent mountNavMashAgent = TortaDorTools.GetOrAddComponent<NavMeshAgent>(m_player.MountSo.gameObject);
                if (mountNavMashAgent != null && mountNavMashAgent.enabled)
                {
                    // Mount movement uses the mount's data speed with a factor of 1.
                    RealTimePVPSys.Instance.m_move.GetDirection(m_player.MountSo.transform.forward, (m_player.MountSo as SceneMount).m_data.m_moveSpeed, 1, m_player.CreatureState, true, m_player.MountSo.transform.position,false);
                }
            }
            else
            {
                if (m_navMeshAgent == null)
                {
                    m_navMeshAgent = TortaDorTools.GetOrAddComponent<NavMeshAgent>(gameObject);
                }
                if (m_navMeshAgent != null && m_navMeshAgent.enabled)
                {
                    RealTimePVPSys.Instance.m_move.GetDirection(transform.forward, 6.525f, m_player.m_creatureData.m_moveSpeedAdd, m_player.CreatureState, true, m_player.transform.position,false);
                }
            }
        }
        else if (GoalMgrSys.IsLineRoadFind && TargetSelectSys.EnableAutoFightInCountryBorder)
        {
            // Line road-find in the country border sends forward movement at the base speed.
            RealTimePVPSys.Instance.m_move.GetDirection(transform.forward, 6.525f, m_player.m_creatureData.m_moveSpeedAdd, m_player.CreatureState, true, m_player.transform.position,false);
        }
    }

    public PlayerController GetPlayerCtrl()
    {
        return m_playerController;
    }

}
