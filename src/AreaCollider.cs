/*
 * Tracks whether the Player-tagged collider is inside this trigger and posts a SceneCollider
 * event, with itself as sender, on each change; m_isActive lets enter and stay fire only while
 * inactive and exit only while active, so each transition posts one event.
 */
using UnityEngine;
using zenrelin;

public class AreaCollider : MonoBehaviour {
    public ResSceneCollider m_colliderData;     //碰撞盒数据
    public bool m_isActive;                     //碰撞盒是否已激活
    public int m_index;                         //碰撞盒下标
    
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !m_isActive) //第一次被角色碰撞，并没有被激活
        {
            m_isActive = true;                      //碰撞盒激活

            EventSys.Instance.AddEvent(EEventType.SceneCollider, this, null);
        }
    }

    /// <summary>
    /// Runs every frame of overlap, so if m_isActive is cleared elsewhere while the player stays
    /// inside, the event is posted again.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player") && !m_isActive) //第一次被角色碰撞，并没有被激活
        {
            m_isActive = true;                      //碰撞盒激活

            EventSys.Instance.AddEvent(EEventType.SceneCollider, this, null);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") && m_isActive)
        {
            m_isActive = false;                     //碰撞盒非激活

            EventSys.Instance.AddEvent(EEventType.SceneCollider, this, null);
        }
    }
}
