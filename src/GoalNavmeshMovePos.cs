/*
 * Moves a player, or a mount with no FightLogic, to m_targetPos through a Unity NavMeshAgent that
 * is added to the owner's GameObject when missing. Activate finds the controller, scene object and
 * agent, sets GoalMgrSys.IsNavRoadFind and the minimap destination, then StartMove enables the
 * agent and sets its speed and destination. Each Process marks the goal InActive when the owner is
 * no longer in a moving state, then IsGetPosition decides arrival by distance or by the owner
 * standing still for over a second. Arrival, the stop events and Terminate all go through
 * DisableNavmesh, which turns the agent off, idles the player or mount rider, and clears the
 * minimap marker.
 */
using UnityEngine;

public class GoalNavmeshMovePos : GoalBase
{
    FightLogic m_controller;
    SceneObject m_sceneObject;
    UnityEngine.NavMeshAgent m_navAgent;
    /// <summary>
    /// Base speed: PlayerMove scales it for the agent, and DisableNavmesh restores it as the
    /// creature's m_speed. While the agent drives, the creature's own m_speed stays 0.
    /// </summary>
    const float m_moveSpeed = 6.525f;
    /// <summary>
    /// Time accumulated while the owner's position equals the one seen on the previous check; it is
    /// reset once it passes one second.
    /// </summary>
    float m_standTime = 0;
    /// <summary>
    /// Public flag that this class only clears; while it is true, a NewMonsterCreate event ends the
    /// goal.
    /// </summary>
    public bool m_isFindTriggerDoor = false;

    Vector3 m_targetPos = Vector3.zero;

    Vector3 m_lastPos = Vector3.zero;

    /// <summary>
    /// RefreshPos clears this so the next PlayerMove keeps the current facing. PlayerMove then sets
    /// it back, so only that one restart is affected.
    /// </summary>
    bool m_needInitDirection = true;

    public GoalNavmeshMovePos(Transform ownerTrans, Vector3 targetPos, bool canStop = true)
    {
        m_targetPos = targetPos;
        m_trans = ownerTrans;

        GoalType = GoalTypeEnum.NavmehsMoveToPos;
        m_canStop = canStop;
    }

    public override void Activate()
    {
        base.Activate();
        GoalMgrSys.IsNavRoadFind = true;
        if (m_trans != null)
        {
            m_controller = m_trans.GetComponent<FightLogic>();
            m_sceneObject = m_trans.GetComponent<SceneObject>();
            m_navAgent = TortaDorTools.GetOrAddComponent<UnityEngine.NavMeshAgent>(m_trans.gameObject);
        }

        // DisableNavmesh clears this marker with SceneType.None and Vector3.zero.
        HandleMapWindow.SetMiniMapDestinationUI(SceneManager.Instance.GetSceneObjectDataType(),
            CCountryBorderPVPSys.Instance.CountryMapID,
            m_targetPos);

        StartMove();
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();
        if (m_trans == null || m_navAgent == null)
        {
            m_status = GoalStatusEnum.Failed;
            return m_status;
        }

        // The goal goes InActive for a controller that is not in CGS_Move, or for a mounted scene
        // object whose behavior is not MountMove.
        if ((m_controller != null && m_controller.m_creature.CreatureState != Creature.CreatureGameState.CGS_Move) ||
            (m_sceneObject != null && m_sceneObject.MountSo != null && m_sceneObject.GetCurBehaviorType() != SceneObjectBehaviorType.MountMove))
        {
            m_status = GoalStatusEnum.InActive;
        }
        CheckReachPos();

        return base.Process();
    }

    public override void Terminate()
    {
        m_targetPos = Vector3.zero;
        DisableNavmesh();
		m_controller = null;
		m_sceneObject = null;
        m_navAgent = null;
        m_standTime = 0;
        m_needInitDirection = true;
        GoalMgrSys.IsNavRoadFind = false;
        m_isFindTriggerDoor = false;
    }

    public void CheckReachPos()
    {
        if (m_status == GoalStatusEnum.Completed)
        {
            return;
        }

        if (m_trans != null && IsGetPosition(m_trans.position, m_targetPos))
        {
            m_status = GoalStatusEnum.Completed;
        }
    }

    public override void HandleEvent(GoalMessageType eventID, object p1, object p2)
    {
        // Both stop events turn the agent off before completing, so the owner does not keep
        // walking after the goal ends.
        if (eventID == GoalMessageType.StopPlayerMoveGoals || eventID == GoalMessageType.CurrentMoveTargetLose)
        {
            DisableNavmesh();
            m_status = GoalStatusEnum.Completed;
        }
        else if (eventID == GoalMessageType.NewMonsterCreate)
        {
            if (m_isFindTriggerDoor)
            {
                m_isFindTriggerDoor = false;
                DisableNavmesh();
                m_status = GoalStatusEnum.Completed;
            }
        }
    }

    public void RefreshPos(Vector3 targetPos)
    {
        m_targetPos = targetPos;
        m_status = GoalStatusEnum.InActive;
        m_needInitDirection = false;
    }

    void StartMove()
    {
        if (m_controller != null)
        {
            if (m_controller is PlayerController)
            {
                PlayerMove();
            }
            else if (m_controller is RTObjectAI)
            {
                RTObjectMove();
            }
        }
        else if(m_sceneObject is SceneMount)
        {
            SceneMountMove();
        }
    }

    void PlayerMove()
    {
        PlayerController playerCtrl = m_controller as PlayerController;
        // While the creature is not under control, its speed is restored and the agent is left
        // untouched.
        if (m_controller.m_creature.DontControlState())
        {
            playerCtrl.m_creature.m_speed = m_moveSpeed;
            m_status = GoalStatusEnum.InActive;
            return;
        }
        if (playerCtrl.CanMove())
        {
            Vector3 pos = m_trans.position;
            Vector3 target = m_targetPos;
            m_navAgent.enabled = true;
            // A very high acceleration lets the agent reach its set speed almost at once.
            m_navAgent.acceleration = 10000;
            if (m_needInitDirection == true)
            {
                m_trans.LookAt(new Vector3(m_targetPos.x, m_trans.position.y, m_targetPos.z));
            }
            else
            {
                m_needInitDirection = true;
            }
            playerCtrl.m_creature.m_quaternion = m_trans.rotation;
            if (playerCtrl.m_isSkillMove && playerCtrl.GetCurrrentSkill() != null)
            {
                m_navAgent.speed = playerCtrl.GetCurrrentSkill().m_moveSpeed;
            }
            else
            {
                playerCtrl.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                // For example, an m_moveSpeedAdd of 1.2 gives an agent speed of 6.525 × 1.2 ≈
                // 7.83.
                m_navAgent.speed = m_moveSpeed * playerCtrl.m_creature.m_creatureData.m_moveSpeedAdd;
            }
            // The agent moves the transform, so the creature's own speed is zeroed to avoid moving
            // it twice; DisableNavmesh restores it.
            playerCtrl.m_creature.m_speed = 0;
            m_navAgent.SetDestination(m_targetPos);
        }
    }

    void RTObjectMove()
    {
    }

    void SceneMountMove()
    {
        SceneMount mount = m_sceneObject as SceneMount;
        Vector3 pos = m_trans.position;
        Vector3 target = m_targetPos;
        m_navAgent.enabled = true;
        m_navAgent.acceleration = 10000;
        m_trans.LookAt(new Vector3(m_targetPos.x, m_trans.position.y, m_targetPos.z));
        // A mount uses its data's constant speed and always turns to face the target, unlike the
        // player path, which depends on m_needInitDirection.
        m_navAgent.speed = mount.m_data.m_ConstantSpeed;
        m_navAgent.SetDestination(m_targetPos);

        SceneMount curMount = m_sceneObject as SceneMount;
        curMount.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove);
        if (curMount.m_data.m_mountInfo.m_creature != null)
        {
            Creature masterCreature = curMount.m_data.m_mountInfo.m_creature;
            // The rider is put in CGS_Move so that Process, which checks the rider's state through
            // the mount's behavior, does not see it as stopped.
            curMount.m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        }
    }

    protected bool IsGetPosition(Vector3 pos, Vector3 targetPos)
    {
        if (m_navAgent.enabled)
        {
            if (m_controller != null)
            {
                PlayerController playerCtrl = m_controller as PlayerController;
                // While the agent is on, the player's logical rotation follows the transform the
                // agent turns. The Move state is reapplied unless a skill move is running.
                playerCtrl.m_creature.m_quaternion = m_trans.rotation;
                if (playerCtrl.m_creature.CreatureState != Creature.CreatureGameState.CGS_Move && !playerCtrl.m_isSkillMove)
                {
                    playerCtrl.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                }
            }
            // Distance is measured from the agent's transform to m_targetPos, not from the
            // parameters. For example, a stoppingDistance of 0.5 gives an arrival radius of 0.7.
            if (Mathf.Abs(GetDistance(m_targetPos)) <= 0.2f + m_navAgent.stoppingDistance)
            {
                DisableNavmesh();
                return true;
            }
        }
        else if (Mathf.Abs(GetDistance(m_targetPos)) <= 0.2f + m_navAgent.stoppingDistance)
        {
            DisableNavmesh();
            return true;
        }

        // Stuck check uses exact Vector3.Equals. At 60 fps about 61 unchanged checks exceed one
        // second, and the goal then counts as arrived.
        if (m_lastPos.Equals(m_trans.position))
        {
            m_standTime += Time.deltaTime;
            if (m_standTime > 1.0f)
            {
                m_standTime = 0;
                DisableNavmesh();
                return true;
            }
        }
        m_lastPos = m_trans.position;
        return false;
    }

    void DisableNavmesh()
    {
        if (m_navAgent != null)
        {
            m_navAgent.enabled = false;
        }
        // For a controller that is not a PlayerController, only the agent is disabled and the
        // minimap cleared.
        if (m_controller != null)
        {
            PlayerController playerCtrl = m_controller as PlayerController;
            if (playerCtrl != null)
            {
                playerCtrl.m_creature.m_speed = m_moveSpeed;
                if (playerCtrl.m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
                {
                    playerCtrl.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, m_controller.m_creature.CreatureState, true, m_trans.position);
                }
            }
        }
        else if(m_sceneObject != null)
        {
            SceneMount curMount = m_sceneObject as SceneMount;
            curMount.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
            if (curMount.m_data.m_mountInfo.m_creature != null)
            {
                curMount.m_data.m_mountInfo.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                // The rider's creature gets the speed change, per the mount comment, and the
                // GameObject is put on the "Player" layer.
                WindowRoot.SetLayer(m_trans.gameObject, LayerMask.NameToLayer("Player"));
                // 坐骑无加速度，修改速度没用，在骑者控制器上修改
                curMount.m_data.m_mountInfo.m_creature.m_speed = 0;
                RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, curMount.m_data.m_mountInfo.m_creature.CreatureState, true, m_trans.position);
            }
        }
        HandleMapWindow.SetMiniMapDestinationUI(SceneObjectData.SceneType.None, 
            CCountryBorderPVPSys.Instance.CountryMapID,
            Vector3.zero);
    }

    float GetDistance(Vector3 toPoint)
    {
        return TortaDorTools.Get2DDistance(m_navAgent.transform.position, toPoint, TortaDorTools.AxleType.y);
    }
}
