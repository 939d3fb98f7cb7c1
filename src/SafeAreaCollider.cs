/*
 * Reports creatures tagged Player or Enemy that cross this trigger volume. Entering or leaving
 * posts an event with the creature's rid and this component's hash code, which tells areas apart.
 * When the local player enters, a back-to-centre goal event is also raised.
 */
using UnityEngine;

public class SafeAreaCollider : TortaDorMonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") || other.CompareTag("Enemy"))
        {
            var other_creature = other.GetComponent<Creature>();
            if (other_creature != null)
            {
                EventSys.Instance.AddEvent(EEventType.RTPVP_EnterSafeArea, other_creature.m_rid, this.GetHashCode());

                // Only the local account's own creature counts toward the goal.
                if (other_creature.m_rid == CAccMgr.Instance.RID)
                {
                    GoalMgrSys.Instance.AddEvent(GoalMessageType.PlayerBackToCenterPoint, GoalMgrSys.GetSelfCtrlGoalKey());
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") || other.CompareTag("Enemy"))
        {
            var other_creature = other.GetComponent<Creature>();
            if (other_creature != null)
            {
                EventSys.Instance.AddEvent(EEventType.RTPVP_LeaveSafeArea, other_creature.m_rid, this.GetHashCode());
            }
        }
    }
}
