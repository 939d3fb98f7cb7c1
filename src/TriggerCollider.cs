/*
 * Implements a collider that reports the player's first entry with its pass and batch. Init stores
 * the pass, batch and type and resets the one-shot flag. When a team fight map is active, it
 * enables the collider only for the current pass and batch and registers itself for its pass.
 * Event handlers then enable the collider for a matching pass and batch, or disable it for a
 * record with matching pass, batch and type.
 */
using UnityEngine;

public class TriggerCollider : TortaDorMonoBehaviour {
    /// <summary>
    /// pass
    /// </summary>
    public int m_pass;
    /// <summary>
    /// batch
    /// </summary>
    public int m_batch;
    /// <summary>
    /// trigger Type
    /// </summary>
    public int m_triggerType;
    /// <summary>
    /// 是否触发
    /// </summary>
    public bool m_hasTrigger;
    private Collider box;

    public void Init(int pass, int batch, int triggerType) {
        m_pass = pass;
        m_batch = batch;
        m_triggerType = triggerType;
        m_hasTrigger = false;

        // Without a Collider component the enable and disable steps are skipped.
        box = GetComponent<Collider>();
        if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null) {
            if (box != null) {
                if (m_pass == RealTimeTeamFubenSys.Instance.Pass && m_batch == RealTimeTeamFubenSys.Instance.Batch) {
                    box.enabled = true;
                } else {
                    box.enabled = false;
                }
            }
            RealTimeTeamFubenSys.Instance.AddTrigger(pass, this);
        }

        EventSys.Instance.AddHander(EEventType.SceneTriggerEnableTriggerCollider, SceneTriggerEnableTriggerCollider);
        EventSys.Instance.AddHander(EEventType.SceneTriggerDisableTriggerCollider, SceneTriggerDisableTriggerCollider);

    }

    void OnTriggerEnter(Collider other) {
        GameObject go = other.gameObject;

        // Entries count from three layers, but only for Player-tagged objects. m_hasTrigger makes
        // the report one-shot until Init runs again.
        if (go.layer == LayerMask.NameToLayer("Player") || go.layer == LayerMask.NameToLayer("SkillIngoreBlock") || go.layer == LayerMask.NameToLayer(Constants.PLAYER_MOVE_LAYER)) {
            if (go.CompareTag("Player") && !m_hasTrigger) {
                EventSys.Instance.AddEventNow(EEventType.TriggerCheckColliderPassAndBatch, m_pass, m_batch);
                m_hasTrigger = true;
            }
        }
    }

    /// <summary>
    /// Both event parameters arrive boxed as ints; the collider is enabled only when the pass and
    /// batch both match.
    /// </summary>
    void SceneTriggerEnableTriggerCollider(EEventType eventID, object param1, object param2) {
        int pass = (int)param1;
        int batch = (int)param2;
        if (m_pass == pass && m_batch == batch) {
            if (box != null)
                box.enabled = true;
        }
    }

    /// <summary>
    /// The first parameter is read as a trigger record; the collider is disabled only when pass,
    /// batch and type all match it.
    /// </summary>
    void SceneTriggerDisableTriggerCollider(EEventType eventID, object param1, object param2) {
        SceneTriggerSysData.TriggerData data = param1 as SceneTriggerSysData.TriggerData;
        if (m_pass == data.m_pass && m_batch == data.m_batch && m_triggerType == data.m_type) {
            if (gameObject != null && box != null) {
                box.enabled = false;
            }
        }
    }

}
