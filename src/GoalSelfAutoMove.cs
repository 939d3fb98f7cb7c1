/*
 * Moves the owner to a position through a single navmesh move child and shows a navigation tip
 * window while it runs. Terminate hides the window and, through the base, removes the child.
 */
using UnityEngine;

public class GoalSelfAutoMove : GoalCompsite
{
    /// <summary>
    /// Guards Activate, so a second activation does not queue a second move or reopen the window.
    /// </summary>
    private bool m_isInit;

    private Vector3 m_targetPos = Vector3.zero;

    public GoalSelfAutoMove(Transform trans, Vector3 pos)
    {
        m_trans = trans;
        m_targetPos = pos;
        GoalType = GoalTypeEnum.SelfAutoMove;
        m_isInit = false;
    }

    public override void Activate()
    {
        base.Activate();
        if (!m_isInit)
        {
            GoalNavmeshMovePos goal = new GoalNavmeshMovePos(m_trans, m_targetPos, true);
            AddSubGoal(goal);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, RessType.RT_CommonWindow, true, 0);
            m_isInit = true;
        }
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();

        if (m_trans != null)
        {
            m_status = GoalStatusEnum.Failed;
        }

        // The goal finishes or fails with its move child.
        m_status = ProcessSubGoals();

        return m_status;
    }

    public override void Terminate()
    {
        base.Terminate();
        // The base Terminate runs first, so the move child is terminated before the tip window
        // closes.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, RessType.RT_CommonWindow, false, 0);
    }

    public override void HandleEvent(GoalMessageType eventID, System.Object p1, System.Object p2)
    {
        base.HandleEvent(eventID, p1, p2);
    }
}
