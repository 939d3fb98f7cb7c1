/*
 * Base of a goal system. Each goal carries a status (inactive, active, completed, failed), an
 * owner, a transform and one optional completion callback. Subclasses override Activate, Process,
 * Terminate and the data-passing hooks. The base Process fires the callback only if the status is
 * already Completed and returns the status. A base goal therefore never completes by itself;
 * EnableComplete or a subclass must set it.
 */
using System;
using System.Collections.Generic;

public class GoalBase 
{
    protected GoalStatusEnum m_status;
    private int m_ID;
    private GoalTypeEnum _m_goalType;
    protected GoalBase m_parentGoal;
    protected Action<GoalBase> CompleteCallBack;

    public bool m_isLoop;
    public bool IngorePatrolDiance;
    public object m_ownerOb;

    public UnityEngine.Transform m_trans;

    protected bool m_canStop = true;
    public bool IsCanStop
    {
        get { return m_canStop; }
    }

    public GoalTypeEnum GoalType
    {
        get
        {
            return _m_goalType;
        }

        set
        {
            _m_goalType = value;
        }
    }

    public GoalBase()
    {
        GoalType = GoalTypeEnum.Base;
    }
	
	public GoalBase(object owner,GoalTypeEnum type ,int seq)
    {
        // The type argument replaces the Base type set just before.
        GoalType = GoalTypeEnum.Base;
        m_ID = seq;
        _m_goalType = type;
		m_ownerOb = owner;
    }

    //virtual
    public virtual void AddSubGoal(GoalBase goal)
    {
        // A plain goal accepts no subgoals and only logs an error.
        CDebug.LogError("Can not AddSubGoal ");
    }
    public virtual void Activate()
    {
        m_status = GoalStatusEnum.Active;
    }
    public virtual void Terminate()
    {
        m_status = GoalStatusEnum.InActive;
    }

    public virtual GoalStatusEnum Process()
    {
        Complete();
        return m_status;
    }

    public virtual void HandleEvent(GoalMessageType eventID, object p1, object p2)
    {
       
    }

    public virtual void Refresh()
    {

    }

    public virtual List<object> TransferData()
    {
        return null;
    }
    public virtual void RecieveData(GoalTypeEnum brotherType,List<object> list)
    {
        
    }

    public virtual List<object> TransferDataToParent()
    {
        return null;
    }
    public virtual void RecieveDataFromChild(GoalTypeEnum childType, List<object> obList)
    {
        
    }


    //用于更新subgoal的使用的函数
    //如果子goal没有激活，则找到了队列的goal先初始化一下
    protected void ActivateIfNot()
    {
        // Lets Process activate a goal lazily on its first call.
        if (IsInActive())
        {
            Activate();
        }
    }
    //如果子goal失败了，从处理队列移除
    protected void DeactivateIfFail()
    {
        // A failed goal is reset to InActive, so the next ActivateIfNot activates it again.
        if (IsFailed())
        {
            m_status = GoalStatusEnum.InActive;
        }
    }

    public virtual void Complete()
    {
        // The callback runs only when the status is already Completed, so EnableComplete must be
        // called first.
        if (m_status == GoalStatusEnum.Completed)
        {
            if(CompleteCallBack != null)
                CompleteCallBack(this);
        }
    }

    public void RegisterCompleteCB(Action<GoalBase> cb)
    {
        // Only one callback is kept; a later registration replaces the earlier one.
        CompleteCallBack = cb;
    }

    public void EnableComplete()
    {
        m_status = GoalStatusEnum.Completed;
    }

    public bool IsInActive()
    {
        return m_status == GoalStatusEnum.InActive;
    }

    public bool IsActive()
    {
        return m_status == GoalStatusEnum.Active;
    }
    public bool IsCompleted()
    {
        return m_status == GoalStatusEnum.Completed;
    }
    public bool IsFailed()
    {
        return m_status == GoalStatusEnum.Failed;
    }

    protected bool CheckTargetInPatrolRange(UnityEngine.GameObject gb, float range, UnityEngine.Vector3 centerPoint)
    {
        // Passes IngorePatrolDiance along to the shared range check.
        return TargetSelectSys.CheckTargetInPatrolRange(gb, range, centerPoint, IngorePatrolDiance);
    }


}
