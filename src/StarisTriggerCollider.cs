/*
 * Implements a trigger box that reports the player's first entry. On Init it builds a scene
 * trigger record from the base fields and posts it. It also subscribes to the batch-monster-clear
 * event and marks itself as triggerable once its pass is cleared. Box doors can be triggered
 * straight away. On the player's first qualifying entry it posts a collider event and, for box
 * doors, queues removal of box-door triggers. OnDestroy drops the handlers registered for this
 * object.
 */
using UnityEngine;

//=========================================
//描述：触发器盒子
//========================================

public class StarisTriggerCollider : SceneTriggerController {
    /// <summary>
    /// 是否已经清除当前波次的怪
    /// </summary>
    private bool m_isClearAllMonster;
    /// <summary>
    /// 是否是第一次进来
    /// </summary>
    private bool m_isFirstEnter;
    /// <summary>
    /// 是否能直接触发
    /// </summary>
    private bool m_isCanTrigger;

    public override void Init(int id, int type, int pass, int patch, int triggerTime) {
        base.Init(id, type, pass, patch, triggerTime);
        m_isClearAllMonster = false;
        m_isFirstEnter = false;
        // All three flags are reset, so a re-initialised box can fire again.
        m_isCanTrigger = false;
        //通知场景触发器初始化
        SceneTriggerData currItem = new SceneTriggerData(m_id, m_type, m_pass, m_batch, m_triggerTime);
        EventSys.Instance.AddEventNow(EEventType.SceneTriggerInit, currItem);
        EventSys.Instance.AddHander(EEventType.ClearAllBatchMonster, (EEventType eventId, object p1, object p2) => { HandleClearAllMonster((int)p1); });
        // Box doors skip the monster-clear requirement; if an auto-attack mode is active, a
        // door-search event is also posted.
        if (m_type == (int)ETriggerType.BoxDoor) {
            m_isCanTrigger = true;
            if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None) {
                EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchDoor, true);
            }
        }

    }
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == LayerMask.NameToLayer("SkillIngoreBlock") ||
            other.gameObject.layer == LayerMask.NameToLayer("Player")) {
            if (other.gameObject.CompareTag("Player")) {
                // Only a Player-tagged object on one of the two layers counts. m_isFirstEnter
                // limits the box to a single report until the next Init.
                if (m_isClearAllMonster || m_isCanTrigger) {
                    if (!m_isFirstEnter) {
                        m_isFirstEnter = true;
                        EventSys.Instance.AddEventNow(EEventType.SceneTriggerTriggerCollider, m_id, m_pass);
                        if (m_type == (int)ETriggerType.BoxDoor) {
                            // Half a second after entry, box-door triggers for this pass are
                            // removed through an event.
                            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                                EventSys.Instance.AddEventNow(EEventType.SceneTriggerRemove,(int)ETriggerType.BoxDoor,m_pass);
                            }, 0.5f);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 处理是否杀怪
    /// </summary>
    private void HandleClearAllMonster(int pass) {
        // A clear event for another pass is ignored; the flag is set back to false only by Init.
        if (m_pass == pass) {
            m_isClearAllMonster = true;
        }
    }
    void  OnDestroy() {
        EventSys.Instance.RemoveHander(this);
    }
}
