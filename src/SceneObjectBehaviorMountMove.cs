/*
 * Moves a SceneMount along its m_positions waypoint list each frame and forces the run clip.
 * Update picks one of three paths. A mount whose owner RID matches the account RID either follows
 * a NavMeshAgent or walks straight ahead through its CharacterController. When
 * CheckIsCountryBorder holds, a mount owned by another account walks forward with its own blocking
 * checks. Any other mount owned by another account steps directly toward each waypoint. CanExecute
 * allows the behavior only while waypoints remain. EndExecute stops navigation, clears IsNavLook
 * and, when IsNavLook was positive, reports whether navigation succeeded.
 */
using System;
using UnityEngine;

public class SceneObjectBehaviorMountMove : SceneObjectBehavior
{
    private SceneMount m_mount;
    private CharacterController m_characterController;
    /// <summary>
    /// True only while an agent route started with a positive IsNavLook is active; UpdateMountSelf
    /// uses it to choose agent steering over direct movement.
    /// </summary>
    private bool is_Nav;
    /// <summary>
    /// Position sampled every 0.3 seconds and compared against the current position to detect a
    /// stalled mount. It is reset to the origin when a move starts.
    /// </summary>
    private Vector3 m_lastPos;
    private Transform m_curTrans;
    /// <summary>
    /// Seconds since m_lastPos was last sampled.
    /// </summary>
    private float detaTime;

    public SceneObjectBehaviorMountMove()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.MountMove;
        this.m_mount = this.m_so as SceneMount;
        // Init requires m_so to be a SceneMount.
        this.m_characterController = this.m_mount.GetComponent<CharacterController>();
        this.m_curTrans = this.m_mount.transform;
    }

    public override void Execute()
    {
        base.Execute();
        this.m_isEnd = false;
        this.m_isLateUpdate = true;
        this.is_Nav = false;
        // If there are waypoints, the first one starts agent navigation; otherwise only the stall
        // sampling is reset.
        if (this.m_mount.m_positions.Count > 0)
        {
            this.StartNavMove(this.m_mount.m_positions[0]);
        }
        else
        {
            this.detaTime = 0f;
            this.m_lastPos = Vector3.zero;
        }
    }

    private void StartNavMove(Vector3 targetPos)
    {
        // An IsNavLook of zero skips the agent entirely and leaves only the timer reset. With an
        // acceleration of 10000, a speed of 5 is reached in 0.0005 seconds. The look target keeps
        // the current height, so the mount only turns about the vertical axis.
        if (this.m_mount.IsNavLook != 0)
        {
            this.m_mount.NavAgent.enabled = true;
            this.m_mount.NavAgent.acceleration = 10000f;
            this.m_mount.NavAgent.speed = this.m_mount.m_data.m_ConstantSpeed;
            Vector3 desPos = new Vector3(targetPos.x, this.m_curTrans.position.y, targetPos.z);
            this.m_curTrans.LookAt(desPos);
            // A negative IsNavLook still sets an agent destination but leaves is_Nav false, so
            // UpdateMountSelf then uses direct CharacterController movement.
            if (m_mount.IsNavLook > 0)
            {
                this.is_Nav = true;
            }
            // ResetPath drops the previous route before the new destination is set. DesPos keeps
            // the flattened target for the distance check in EndExecute.
            this.m_mount.NavAgent.ResetPath();
            this.m_mount.NavAgent.SetDestination(targetPos);
            this.m_mount.DesPos = desPos;
        }
        this.detaTime = 0f;
        this.m_lastPos = Vector3.zero;
    }

    private void UpdateMountSelf()
    {
        if (this.is_Nav)
        {
            if (this.m_mount.IsNavLook != 0)
            {
                Vector3 key = new Vector3(this.m_mount.m_positions[0].x, this.m_curTrans.position.y, m_mount.m_positions[0].z);
                // Stall check: when the mount has moved less than 0.001 since the last sample and
                // more than 0.1 seconds have passed, the route is requested again toward the
                // current waypoint, and nothing else happens this frame.
                if ((Vector3.Distance(this.m_lastPos, this.m_curTrans.position) < 0.001f) && (detaTime > 0.1f))
                {
                    this.StartNavMove(key);
                    return;
                }
                // The key has the mount's own height, so only horizontal separation counts. With a
                // stop distance of 1, a waypoint within 1.7 units is removed.
                if ((TortaDorTools.Get2DDistance(key, this.m_curTrans.position, TortaDorTools.AxleType.y) < (this.m_mount.m_navStopDistance + 0.7)))
                {
                    this.m_mount.m_positions.RemoveAt(0);
                }
                if (this.m_mount.m_positions.Count == 0)
                {
                    this.EndExecute();
                }
            }
            else
            {
                // If IsNavLook has become zero while is_Nav is set, the agent is switched off and
                // the behavior ends.
                this.m_mount.NavAgent.enabled = false;
                this.EndExecute();
            }
            // Sampling runs after the checks, so m_lastPos lags the current position by up to 0.3
            // seconds.
            this.detaTime += Time.deltaTime;
            if (this.detaTime > 0.3f)
            {
                this.detaTime = 0f;
                this.m_lastPos = this.m_curTrans.position;
            }
            // Once the agent has finished computing a path and the mount carries a creature, the
            // mount's forward direction and constant speed go to RealTimePVPSys's move handler.
            if (!this.m_mount.NavAgent.pathPending && (this.m_mount.m_data.m_mountInfo.m_creature != null))
            {
                RealTimePVPSys.Instance.m_move.GetDirection(this.m_mount.transform.forward, this.m_mount.m_data.m_ConstantSpeed, 1f, Creature.CreatureGameState.CGS_Move, true, this.m_mount.transform.position, false);
                return;
            }
        }
        else
        {
            // Direct movement runs along the mount's forward axis at m_moveSpeed, converted to
            // world space.
            Vector3 movement = this.m_curTrans.TransformDirection(Vector3.forward * this.m_mount.m_data.m_moveSpeed);
            Vector3 step = movement * Time.deltaTime;
            // Lerp from zero yields movement times deltaTime, clamped to one whole movement if a
            // frame lasts over a second. At speed 6 and 0.02 seconds, the step is 0.12 units.
            step = Vector3.Lerp(Vector3.zero, movement, Time.deltaTime);
            // Fetched again when null, because Init may have found no CharacterController at that
            // time.
            if (this.m_characterController == null)
            {
                this.m_characterController = this.m_mount.GetComponent<CharacterController>();
            }
            // The step is skipped while something solid is just ahead, but the speed check below
            // still runs.
            if (!this.CheckHitCollider(step))
            {
                this.m_characterController.Move(step);
            }
            // A speed magnitude below 0.1, in either direction, ends the behavior.
            if (Mathf.Abs(this.m_mount.m_data.m_moveSpeed) < 0.1)
            {
                this.EndExecute();
            }
        }
    }

    private void UpdateMountOthers()
    {
        if (this.m_mount.m_positions.Count == 0)
        {
            this.EndExecute();
        }
        else
        {
            var position = this.m_mount.m_positions[0];
            // Flattening the waypoint to the mount's height keeps both LookAt and the movement
            // horizontal.
            position.y = this.m_curTrans.position.y;
            this.m_curTrans.LookAt(new Vector3(position.x, position.y, position.z));
            Vector3 from = position - this.m_curTrans.position;
            from.Normalize();
            Vector3 step = from * this.m_mount.m_data.m_moveSpeed * Time.deltaTime;
            bool reachedWaypoint = false;
            // When this frame's step is longer than the remaining distance, the mount snaps onto
            // the waypoint. At speed 5 and 0.02 seconds the step is 0.1, so a waypoint 0.08 away
            // is snapped to.
            if (step.magnitude > Vector3.Distance(position, this.transform.position))
            {
                reachedWaypoint = true;
                this.m_curTrans.position = position;
            }
            else
            {
                this.m_curTrans.position += (from * this.m_mount.m_data.m_moveSpeed) * Time.deltaTime;
            }
            if (!reachedWaypoint)
            {
                // A mount that has moved less than 0.01 since the last sample also counts as
                // having reached the waypoint, so a blocked mount goes on to the next waypoint
                // instead of stalling.
                reachedWaypoint = Vector3.Distance(this.m_lastPos, this.m_curTrans.position) < 0.01;
            }
            if (reachedWaypoint)
            {
                this.m_mount.m_positions.RemoveAt(0);
                if (this.m_mount.m_positions.Count == 0)
                {
                    this.EndExecute();
                }
            }
            this.detaTime += Time.deltaTime;
            if (this.detaTime > 0.3f)
            {
                this.detaTime = 0f;
                this.m_lastPos = this.m_curTrans.position;
            }
        }
    }

    private void UpdateMountOthersInCountry()
    {
        // Moves straight ahead at m_moveSpeed with no waypoint handling, so nothing in this path
        // ends the behavior.
        Vector3 movement = this.m_curTrans.TransformDirection(Vector3.forward * this.m_mount.m_data.m_moveSpeed);
        Vector3 step = movement * Time.deltaTime;
        // A CPlayer rider moves through the CharacterController with the sphere check. A
        // CRTPVPPlayer rider uses a raycast and sets the position directly. Any other rider
        // doesn't move.
        if (this.m_mount.m_data.m_mountInfo.m_creature is CPlayer)
        {
            if (!this.CheckHitCollider(step))
            {
                this.m_characterController.Move(step);
            }
        }
        else if (this.m_mount.m_data.m_mountInfo.m_creature is CRTPVPPlayer)
        {
            bool blocked = false;
            float stepLength = Vector3.Magnitude(step);
            // The ray starts one unit above the mount and reaches one unit past the step. A hit
            // tagged ColliderBox or Untagged blocks only if its name contains ColliderBox and its
            // Collider is not a trigger.
            RaycastHit[] hitArray = Physics.RaycastAll(this.m_curTrans.position + new Vector3(0f, 1f, 0f), step, stepLength + 1f);
            for (int i = 0; (hitArray != null) && (i < hitArray.Length); i++)
            {
                RaycastHit hit = hitArray[i];
                if (hit.transform.CompareTag("ColliderBox") || hit.transform.CompareTag("Untagged"))
                {
                    if (hit.transform.name.Contains("ColliderBox") && !hit.transform.GetComponent<Collider>().isTrigger)
                    {
                        blocked = true;
                        break;
                    }
                }
            }
            if (!blocked)
            {
                this.m_mount.transform.position += step;
            }
        }
    }

    public override void Update()
    {
        // The run clip is forced every frame, whatever m_behaviorType maps to.
        if (!this.m_so.m_animMgr.IsName("run"))
        {
            this.m_so.m_animMgr.m_animator.Play("run");
        }
        // A mount owned by this account doesn't move at all while GoalMgrSys.IsNavRoadFind is set.
        if (this.m_mount.m_data.m_mountInfo.m_ownerRid == CAccMgr.Instance.RID)
        {
            if (!GoalMgrSys.IsNavRoadFind)
            {
                this.UpdateMountSelf();
            }
        }
        else if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            this.UpdateMountOthersInCountry();
        }
        else
        {
            this.UpdateMountOthers();
        }
    }

    public override bool CanExecute()
    {
        // m_canExecute is recomputed on every call, so an empty waypoint list blocks the behavior.
        if (this.m_mount.m_positions.Count <= 0)
        {
            this.m_canExecute = false;
        }
        else
        {
            this.m_canExecute = true;
        }
        return base.CanExecute();
    }

    private void HandleEndNav(bool isInterupt = false)
    {
    }

    protected override void EndExecute()
    {
        this.m_isLateUpdate = false;
        this.is_Nav = false;
        // A stopped mount succeeds only within m_navStopDistance plus 1.3 of DesPos horizontally;
        // a mount still moving defers to IsNavSuccessful. With a stop distance of 1, a stopped
        // mount 2 units away succeeds and one 3 units away fails.
        if ((this.m_mount.IsNavLook != 0) && (this.m_mount.NavAgent != null))
        {
            var pos = m_mount.transform.position;
            bool hasStopped = Vector3.Distance(this.m_lastPos, pos) < 0.001f;
            bool nearDestination = Vector3.Distance(new Vector3(m_mount.DesPos.x, pos.y, m_mount.DesPos.z), pos) < (m_mount.m_navStopDistance + 1.3f);

            bool navSucceeded = (hasStopped && nearDestination) || !hasStopped && m_mount.IsNavSuccessful();
            if (this.m_mount.NavAgent.enabled)
            {
                m_mount.NavAgent.Stop();
            }
            this.m_mount.NavAgent.enabled = false;
            // For a positive IsNavLook, the waypoints are cleared, the mount is stopped, and the
            // result event is deferred through TimerSys with a frame count of 2.
            if (m_mount.IsNavLook > 0)
            {
                m_mount.m_positions.Clear();
                m_mount.Stop();
                TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                {
                    EventSys.Instance.AddEventNow(EEventType.CGG_CHECK_NAV_SUCCESSFUL, navSucceeded, null);
                }, 2);
            }
            // Once IsNavLook is zero, a later EndExecute skips this block.
            this.m_mount.IsNavLook = 0;
        }
        base.EndExecute();
    }
}
