/*
 * Walks a monster through a queue of waypoints. AddWayPoint makes the first point the current end
 * and queues the rest. Every 0.5 seconds the state re-issues MoveToPos toward the current end, and
 * it takes the next point once the estimated travel time (distance divided by speed) has passed.
 * When the queue is empty, the state idles the creature, fires RTMonsterPathMoveEnd and changes to
 * None. OnEnter clears m_isReady, so AddWayPoint must be called after entering.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

/** 
     * 沿着路径行走，
     * 走到指定地点的时候切换为下一个点
     * 当走到最后一个点结束寻路状态
     * */
public class RTPathMoveState : RTAIBaseState
{

    /** 待走的路径点 */
    private Queue<Vector3> m_wayPoint = new Queue<Vector3>();

    private Vector3 m_curEndPos = Vector3.zero;

    private static float refreshTime = 0.5f;

    private bool m_isReady = false;
    private float m_updateTime;

    private float m_turnTime;
    private float m_curMoveTime;

    /** 预根据移动速度，计算开始走的方向和终止位置 */
    private float m_reverseSpeed = 1 / 6.525f;

    public RTPathMoveState(RTObjectAI ctrl)
    {
        m_controller = ctrl;
        m_type = RTObjectAI.StateType.PathMove;
    }

    public void AddWayPoint(List<Vector3> posList, bool needClear = false)
    {
        int len = posList.Count;
        int i = 0;
        if (needClear)
        {
            m_wayPoint.Clear();
        }
        // Only an empty queue promotes posList[0] to the current end; otherwise every point is
        // appended. An empty list still sets m_isReady, which keeps the old end position.
        if (m_wayPoint.Count <= 0 && len > 0)
        {
            m_curEndPos = posList[0];
            i = 1;
            CalculateTurnTime();
        }
        for (; i < len; i++)
        {
            m_wayPoint.Enqueue(posList[i]);
        }
        m_isReady = true;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // Starting at MaxValue makes the first ready tick pass the refresh check at once.
        m_updateTime = float.MaxValue;
        m_isReady = false;

        // The speed's reciprocal turns distance into travel time in CalculateTurnTime.
        m_reverseSpeed = 1 / m_controller.GetMoveSpeed();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        m_wayPoint.Clear();
    }

    protected override void OnUpdateProcess()
    {
        if (!m_isReady)
        {
            return;
        }
        m_updateTime += Time.deltaTime;
        m_curMoveTime += Time.deltaTime;
        if (m_updateTime > refreshTime)
        {
            m_updateTime = 0f;
            // Arrival is judged by elapsed time, not by position, and it is only checked at
            // 0.5-second steps, so switching to the next point can lag by up to that long.
            if (m_curMoveTime >= m_turnTime)
            {
                if (m_wayPoint.Count <= 0)
                {
                    m_isReady = false;
                    this.m_controller.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    RTObject rtObject = m_controller.m_creature as RTObject;
                    if (rtObject != null)
                    {
                        EventSys.Instance.AddEventNow(EEventType.RTMonsterPathMoveEnd, rtObject);
                    }
                    this.m_controller.ChangeState(RTObjectAI.StateType.None);
                    return;
                }
                m_curEndPos = m_wayPoint.Dequeue();
                this.m_controller.MoveToPos(m_curEndPos);
                CalculateTurnTime();
            }
            else
            {
                this.m_controller.MoveToPos(m_curEndPos);
            }
        }
    }

    private void CalculateTurnTime()
    {
        float distance = TortaDorTools.Get2DDistance(this.m_controller.m_currentTrans.position, m_curEndPos);
        // Example: a point 13.05 away at speed 6.525 gives a turn time of 2 seconds. The move
        // timer restarts for each new end point.
        m_turnTime = distance * m_reverseSpeed;
        m_curMoveTime = 0f;
    }
}
