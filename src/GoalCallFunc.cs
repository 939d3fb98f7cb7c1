/*
 * Goal that runs one callback: Process activates itself, fails when the transform or callback is
 * null, and otherwise invokes the callback and completes within the same call.
 */
using System;

//调用回调函数 function类型

public class GoalCallFunc:GoalBase
{
    private Action m_cb;

    public GoalCallFunc(UnityEngine.Transform trans,Action cb)
    {
        m_trans = trans;
        m_cb = cb;

        GoalType = GoalTypeEnum.CallFunc;
    }

    public override void Activate()
    {
        base.Activate();
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();

        //判断发动者是否存在
        if (m_trans == null ||  m_cb == null)
        {
            m_status = GoalStatusEnum.Failed;
            return m_status;
        }

        m_cb();
        m_status = GoalStatusEnum.Completed;
        return m_status;
    }

    public override void HandleEvent(GoalMessageType eventID, object p1, object p2)
    {
        base.HandleEvent(eventID, p1, p2);
    }

}
