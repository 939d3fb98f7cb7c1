/*
 * When the local player's creature enters the trigger, this turns off every BoxCollider on this
 * object and asks the team dungeon system to close the safe door.
 */
using UnityEngine;

public class CSafeAreaDoor : TortaDorMonoBehaviour {
	void OnTriggerEnter(Collider other)
    {
        Creature role = other.GetComponent<Creature>();
        if (role != null)
        {
            if (role.m_rid == CAccMgr.Instance.RID)
            {
                foreach (BoxCollider col in GetComponents<BoxCollider>())
                {
                    col.enabled = false;
                }
                RealTimeTeamFubenSys.Instance.CloseSafeDoor();
            }
        }
    }
}
