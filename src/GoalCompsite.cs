/*
 * Base class for goals that run an ordered list of children, where only the child at index 0 is
 * active. ProcessSubGoals drops finished children from the front and passes their data to the next
 * child and to the parent. Looping children are put back at the end of the list, and then the new
 * front child runs. Events go only to the front child. Subclasses preempt work by inserting at
 * index 0 and end it by popping index 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoalCompsite : GoalBase
{
    /// <summary>
    /// Index 0 is the running child; the children behind it wait in order.
    /// </summary>
    protected List<GoalBase> m_list = new List<GoalBase>();


    public override void AddSubGoal(GoalBase goal)
    {
        m_list.Add(goal);
    }

    public virtual void PushSubGoalFront(int index, GoalBase goal)
    {
        // Inserting at index 0 suspends the previous front child without terminating it; that
        // child resumes when the new one is removed.
        m_list.Insert(index, goal);
    }

    public virtual void PopSubGoal(int index)
    {
        // An index beyond the list is ignored. A removed child is terminated before it leaves the
        // list.
        if (m_list.Count > index)
        {
            m_list[index].Terminate();
            m_list.RemoveAt(index);
        }
    }
    /// <summary>
    /// 运行子目标集，并返回执行的结果
    /// </summary>
    /// <returns></returns>
    protected virtual GoalStatusEnum ProcessSubGoals()
    {
        // Looping children are collected and added again after the loop, so the loop never meets
        // them again at the front and cannot spin forever.
        List<GoalBase> loopGoalList = new List<GoalBase>();
        //移除执行成功或失败的子目标
        while (m_list.Count > 0 && (m_list[0].IsCompleted() || m_list[0].IsFailed()))
        {
            //下一个子目标还没Activate,把完成的子目标传输信息转入下子目标

            if (m_list[0].IsCompleted() && m_list.Count > 1)
            {
                ///把数据转到下一个目标
                m_list[1].RecieveData(m_list[0].GoalType, m_list[0].TransferData());
            }
            // The parent receives data from every finished child, failed ones included.
            RecieveDataFromChild(m_list[0].GoalType, m_list[0].TransferDataToParent()); //数据传入父目标
            //Terminate
            m_list[0].Terminate();
            // A looping child goes to the back after it is terminated: [Search(done), Move]
            // becomes [Move, Search].
            if (m_list[0].m_isLoop)
            {
                loopGoalList.Add(m_list[0]);
            }
            //子目标移除
            m_list.RemoveAt(0);
        }

        for (int i = 0, imax = loopGoalList.Count; i < imax; i++)
		{
            m_list.Add(loopGoalList[i]);
        }

        if (m_list.Count > 0)
        {
            GoalStatusEnum subStatus = m_list[0].Process();
            //子目标成功时通知父目标一次父目标的数据传入
            //主要是搜索类目标返回搜索到的目标数据
            if (subStatus == GoalStatusEnum.Completed && m_list[0].GoalType == GoalTypeEnum.SearchTarget)
            {
                // A search that completes in this very call reports to the parent at once, without
                // waiting for the next drain.
                RecieveDataFromChild(m_list[0].GoalType, m_list[0].TransferDataToParent()); //数据传入父目标
            }
            //如果(第一个)子目标完成，但有其他目标，返回GoalStatusEnum.Active
            if (subStatus == GoalStatusEnum.Completed && m_list.Count > 1)
            {
                // A completed front child with others still queued keeps the composite Active. An
                // empty list returns Completed below.
                return GoalStatusEnum.Active;
            }
            //子目标返回什么状态返回什么状态
            //如果子目标失败，返回failed
            else
            {
                return subStatus;
            }
        }
        //全部子目标都成功时返回成功
        return GoalStatusEnum.Completed;
    }

    public void RemoveAllSubGoals()
    {
        // Each child is terminated before the list is cleared, so no child is dropped without
        // cleanup.
        for (int i = 0, imax = m_list.Count; i<imax; i++)
        {
            m_list[i].Terminate();
        }
        m_list.Clear();
    }

    /// <summary>
    /// 当目标结束时调用，调用结束时自动删除所有子目标
    /// </summary>
    public override void Terminate()
    {
        base.Terminate();
        RemoveAllSubGoals();
    }

    public override void HandleEvent(GoalMessageType eventID, System.Object p1, System.Object p2)
    {
        if (m_list.Count > 0)
        {
            // Only the front child sees the event; the waiting children do not.
            m_list[0].HandleEvent(eventID, p1, p2);
        }
    }

}
