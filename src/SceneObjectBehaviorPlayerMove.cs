/*
 * Moves a player through the queue in m_player.m_positions, removing each point once reached and
 * ending when the queue empties. When the object is the local self and IsNavLook is nonzero,
 * Execute starts its NavMeshAgent, but Update follows the agent only when IsNavLook is 1.
 * Otherwise Update steps the transform toward each point itself. Update runs in the late pass.
 * EndExecute stops the agent, and for value 1 it clears the path and reports success two frames
 * later.
 */
using System;
using UnityEngine;

public class SceneObjectBehaviorPlayerMove : SceneObjectBehavior
{
    ScenePlayer m_player;
    CharacterController m_characterController;
    /// <summary>
    /// True only while the agent, rather than Update's own stepping, is driving the position.
    /// </summary>
    bool is_Nav = false;
    Vector3 m_lastPos = Vector3.zero;
    /// <summary>
    /// Set by the stall check at the end of Update. It makes agent mode drop the current point even
    /// when that point is outside the stopping distance.
    /// </summary>
    bool m_needRemovePos = false;
    float detaTime = 0.0f;
    public SceneObjectBehaviorPlayerMove()
    {
    }

    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.PlayerMove1;

        m_player = m_so as ScenePlayer;
		m_characterController = m_player.GetComponentInChildren<CharacterController>();
    }

    public override void Execute()
    {
        base.Execute();
        m_isEnd = false;
        m_isLateUpdate = true;
		is_Nav = false;
		// Faces the first queued point on the horizontal plane and sends the agent there. This
		// needs at least one queued point, which CanExecute checks.
		if (m_so is SceneSelf&& (m_so as SceneSelf).IsNavLook != 0)
		{
			SceneSelf sslf = m_so as SceneSelf;
			sslf.NavAgent.enabled = true;
			sslf.NavAgent.acceleration = 10000;
			sslf.NavAgent.speed = 6.525f * m_player.m_data.m_moveSpeedAdd;
			Vector3 lookPOs = new Vector3(m_player.m_positions[0].x, transform.position.y , m_player.m_positions[0].z);
			transform.LookAt(lookPOs);
			if (sslf.IsNavLook == 1)
			{
				is_Nav = true;
			}		
			sslf.NavAgent.SetDestination(m_player.m_positions[0]);
			sslf.DesPos = lookPOs;
		}
		m_lastPos = Vector3.zero;
		detaTime = 0;
		m_needRemovePos = false;
    }

    public override void Update()
    {
		if (is_Nav)
		{			

            SceneSelf sslf = m_so as SceneSelf;

            if (sslf != null)
            {
                if (sslf.IsNavLook != 0)
                {
                    // A point counts as reached when the horizontal distance is within the agent's
                    // stopping distance, or when the stall check has fired.
                    if (TortaDorTools.Get2DDistance(new Vector3(m_player.m_positions[0].x, transform.position.y, m_player.m_positions[0].z), transform.position, TortaDorTools.AxleType.y) <= sslf.NavAgent.stoppingDistance || m_needRemovePos)
                    {
                        m_player.m_positions.RemoveAt(0);
                        m_needRemovePos = false;
                    }
                    if (m_player.m_positions.Count == 0)
                    {
                        EndExecute();
                    }
                }
                else
                {
                    // IsNavLook has returned to 0 since Execute, so the agent is switched off and
                    // the move ends.
                    sslf.NavAgent.enabled = false;
                    EndExecute();
                }

            }
		}
		else
		{

			// An empty queue ends the move before index 0 is read.
			if (m_player.m_positions.Count == 0)
			{
				EndExecute();
				return;
			}


			Vector3 tarPos = m_player.m_positions[0];
			tarPos.y = transform.position.y;
			transform.LookAt(new Vector3(tarPos.x, tarPos.y, tarPos.z));
			Vector3 direction = tarPos - transform.position;
			Vector3 velocity = direction.normalized * m_player.m_data.m_ConstantSpeed * m_player.m_data.m_moveSpeedAdd * Time.deltaTime;

			bool isReachPos = false;
			// If this frame's step would overshoot, the position snaps to the point. For example,
			// speed 5 over 0.02 s gives a step of 0.1, so a point 0.05 away is reached in this
			// frame.
			if (velocity.magnitude > Vector3.Distance(tarPos, transform.position))
			{
				isReachPos = true;
				transform.position = tarPos;
			}
			else
			{
				transform.position += direction.normalized * m_player.m_data.m_ConstantSpeed * m_player.m_data.m_moveSpeedAdd * Time.deltaTime;//分解速度
			}
			if (!isReachPos)
			{
				// Moving less than 0.01 since the last stall sample also counts as reached, so a
				// blocked point does not hold up the queue.
				isReachPos = Vector3.Distance(m_lastPos, transform.position) < 0.01;
			}

			if (isReachPos)
			{
				m_player.m_positions.RemoveAt(0);
				if (m_player.m_positions.Count == 0)
				{
					EndExecute();
				}
			}
		}

		// Every 0.3 s the horizontal position is compared with the last sample. Less than 0.001 of
		// movement sets m_needRemovePos; otherwise the sample is refreshed.
		detaTime += Time.deltaTime;
		if (detaTime > 0.3f)
		{
			detaTime = 0;
			if (TortaDorTools.Get2DDistance(m_lastPos, transform.position, TortaDorTools.AxleType.y) < 0.001f)
			{
				m_needRemovePos = true;
			}
			else
			{
				m_lastPos = transform.position;
			}
		}
	}
    

    /// <summary>
    /// Runnable only while at least one point is queued.
    /// </summary>
    public override bool CanExecute()
    {
        if (m_player.m_positions.Count <= 0)
            m_canExecute = false;
        else
            m_canExecute = true;
        return base.CanExecute();
    }

    protected override void EndExecute()
    {
		m_isLateUpdate = false;
		is_Nav = false;
 		if (m_so is SceneSelf && (m_so as SceneSelf).IsNavLook != 0)
		{
			SceneSelf sslf = m_so as SceneSelf;


			// Success is read before the agent is stopped. IsNavLook is reset to 0 only after the
			// test below, because that test needs it still set.
			bool isSuccess= sslf.IsNavSuccessful();
			sslf.NavAgent.Stop();
			
			//不能放在 (m_so as SceneSelf).IsNavLook == 1 前面
			if ((m_so as SceneSelf).IsNavLook == 1)
			{
				sslf.m_positions.Clear();
				//1.34.0.在做导航处理时，导航只有第一次可以成功 
				//发现这保持了路径点为两个坐标，其原因是 路径点的第一个坐标由于导航引擎内部的边界哪里出了一点问题，导致剩下的这个坐标找不到寻路从而引起停止导航。
				//所以这里处理为当到达目标坐标时清除路径点，而用执行事件的多少来判断最后是否成功导航
				TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
				{
					EventSys.Instance.AddEventNow(EEventType.CGG_CHECK_NAV_SUCCESSFUL, isSuccess);
				}, 2);
			}

			(m_so as SceneSelf).IsNavLook = 0;

		}


		base.EndExecute();
    }
}
