/*
 * Sample composite: on activation it queues a navmesh move to a given position and then a callback
 * that shows a tip. Process reports whatever ProcessSubGoals returns.
 */
using UnityEngine;

public class GoalSample : GoalCompsite {

	private Vector3 m_targetPos = Vector3.zero;
    public GoalSample(Transform trans, Vector3 pos)
    {
        m_trans = trans;
		m_targetPos = pos;
        GoalType = GoalTypeEnum.Sample;
    }

    public override void Activate()
    {
        base.Activate();
        // The children run in the order they are added, so the tip shows only after the move
        // completes.
        GoalNavmeshMovePos goal = new GoalNavmeshMovePos(m_trans, m_targetPos, true);
        AddSubGoal(goal);

        GoalCallFunc gocf = new GoalCallFunc(m_trans, () =>
        {
            WindowRoot.ShowTips("this is goal sample test");
        });
        AddSubGoal(gocf);        
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();

        if (m_trans != null)
        {
            m_status = GoalStatusEnum.Failed;
        }

        // The status comes from the children, so the sample finishes when both children have
        // finished.
        m_status = ProcessSubGoals();

        return m_status;
    }

    public override void HandleEvent(GoalMessageType eventID, System.Object p1, System.Object p2)
    {
        base.HandleEvent(eventID, p1, p2);
    }
}
