/*
 * Trigger collider on an attack object that passes overlapping colliders to the nearest
 * AttackItemCtrl on itself or an ancestor. OnTriggerEnter and OnTriggerStay first filter out
 * targets: the controller's CheckLegal test, a ground-contact latch, weapon and item layers, card
 * creatures, real-time PvP safety rules and same-group country-war players. Init sets the
 * disappear mode and clears the latch, and Start walks up the hierarchy to find the controller.
 * OnTriggerExit switches capsule or box colliders on Player and Enemy layer objects off and back
 * on.
 */
using UnityEngine;

/// <summary>
/// 攻击碰撞脚本
/// </summary>
public class AttackCollision : UnityEngine.MonoBehaviour
{
    private AttackItemCtrl m_attackItemCtrl;
    /// <summary>
    /// 0 为 销毁所有目标 ，1 为 遇到人型目标 ， 2为 遇到地面或者人型目标都销毁
    /// </summary>
    private int m_disappearType = -1;
    private bool m_isColliderGround = false;

    /// <summary>
    /// Read from ConstantsData when the component instance is created. CheckIsInRTPVPSafe compares
    /// it with the target's level.
    /// </summary>
    int ConstantsData_501733 = (int)ConstantsData.GetValue(501733);

    /// <summary>
    ///   初始化
    /// </summary>
    /// <param name="type">/// 0 为 销毁所有目标 ，1 为 遇到人型目标 ， 2为 遇到地面或者人型目标都销毁 </param>
    public void Init(int type)
    {
        // Clearing the latch lets a reused object hit again.
        m_isColliderGround = false;
        m_disappearType = type;
    }

    void Start()
    {
        Transform trans = transform;
        m_attackItemCtrl = trans.GetComponent<AttackItemCtrl>();
        // Stops at the first AttackItemCtrl found or at the root. If none is found, the trigger
        // handlers skip both CheckLegal and HandleAttack.
        while (m_attackItemCtrl == null && trans.parent != null)
        {
            trans = trans.parent;
            m_attackItemCtrl = trans.GetComponent<AttackItemCtrl>();
        }
        m_isColliderGround = false;
    }

    private bool CheckIsCardCreature(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }
        CCardCreture selfCard = trans.GetComponent<CCardCreture>();
        // GetComponentsInParent also searches the object itself, so any CCardCreture on the object
        // or an ancestor makes this true.
        CCardCreture[] cardCreatures = trans.GetComponentsInParent<CCardCreture>();
        if (selfCard != null || (cardCreatures != null && (cardCreatures.Length > 0)))
        {
            return true;
        }
        return false;
    }

    private bool CheckIsSameGroupWhenCountryWar(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }
        var selfCreature = trans.GetComponent<Creature>();
        // Needs a Creature on the target and an attacker creature on the controller's fight logic.
        // Both are looked up by m_rid in RealTimePVPSys, and if either is missing the result is
        // false.
        if (selfCreature != null && m_attackItemCtrl.m_fightLogicScript != null && m_attackItemCtrl.m_fightLogicScript.m_creature != null)
        {
            var targetData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(selfCreature.m_rid);
            var attackerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_attackItemCtrl.m_fightLogicScript.m_creature.m_rid);
            if (targetData != null && attackerData != null)
            {
                return CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType, targetData.m_countryId, attackerData.Level, targetData.Level);
            }
        }
        return false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (m_attackItemCtrl != null)
        {
            if (!m_attackItemCtrl.CheckLegal(other.gameObject))
            {
                return;
            }
        }
        // In mode 2, touching Ground latches m_isColliderGround. From then on every Enter and Stay
        // call returns before HandleAttack until Init clears the latch.
        if (other.gameObject.layer == UnityEngine.LayerMask.NameToLayer("Ground") && m_disappearType == 2)
        {
            if (!m_isColliderGround)
            {
                m_isColliderGround = true;

            }
        }


        // Also skips any object carrying BeautyGrilBrokenAIController, whatever its creature type.
        if (other.gameObject.layer == (int)SceneLayer.Weapon_Layer || other.gameObject.layer == (int)SceneLayer.Item_Layer || CheckIsCardCreature(other.transform) || other.transform.GetComponent("BeautyGrilBrokenAIController") != null || m_isColliderGround)
        {
            return;
        }
        if (CheckIsInRTPVPSafe(other.transform))
        {
            return;
        }
        if (CheckIsSameGroupWhenCountryWar(other.transform))
        {
            return;
        }

        if (m_attackItemCtrl != null)
        {
            m_attackItemCtrl.HandleAttack(other.gameObject);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (m_attackItemCtrl != null)
        {
            if (!m_attackItemCtrl.CheckLegal(other.gameObject))
            {
                return;
            }
        }
        if (other.gameObject.layer == UnityEngine.LayerMask.NameToLayer("Ground") && m_disappearType == 2)
        {
            if (!m_isColliderGround)
            {
                m_isColliderGround = true;
            }
        }


        // Unlike OnTriggerEnter, this lets a BeautyGrilBrokenAIController object through when its
        // Creature is a ShanZhaiDoorCreature, so such a door can be hit while it overlaps.
        if (other.gameObject.layer == (int)SceneLayer.Weapon_Layer || other.gameObject.layer == (int)SceneLayer.Item_Layer || CheckIsCardCreature(other.transform) || (other.transform.GetComponent("BeautyGrilBrokenAIController") != null && !(other.GetComponent<Creature>() is ShanZhaiDoorCreature)) || m_isColliderGround)
        {
            return;
        }
        if (CheckIsInRTPVPSafe(other.transform))
            return;

        if (CheckIsSameGroupWhenCountryWar(other.transform))
        {
            return;
        }

        if (m_attackItemCtrl != null)
        {
            m_attackItemCtrl.HandleAttack(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Turns the collider off and on again. For Enemy objects the capsule is toggled if
        // present, and the box collider only when there is no capsule.
        if (other.gameObject.layer == UnityEngine.LayerMask.NameToLayer("Player"))
        {
            CapsuleCollider cap = other.GetComponent<CapsuleCollider>();
            if (cap != null)
            {
                cap.enabled = false;
                cap.enabled = true;
            }
        }
        if (other.gameObject.layer == UnityEngine.LayerMask.NameToLayer("Enemy"))
        {
            CapsuleCollider cap = other.GetComponent<CapsuleCollider>();
            if (cap != null)
            {
                cap.enabled = false;
                cap.enabled = true;
                return;
            }

            BoxCollider bc = other.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bc.enabled = false;
                bc.enabled = true;
            }
        }
    }

    private bool CheckIsInRTPVPSafe(Transform trans)
    {

        if (trans == null)
        {
            return false;
        }

        Creature ccr = trans.GetComponent<Creature>();
        if (ccr != null)
        {
            // Applies only to Creature targets, and only in battle-war or country-border mode. The
            // target is protected while the local side is not ready, while it is below the level
            // constant against an RTAreaBoss attacker, or while it is in a safe area.
            if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                if (!RealTimePVPSys.Instance.m_seftReady)
                {
                    return true;
                }
                var data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(ccr.m_rid);
                if (m_attackItemCtrl != null && m_attackItemCtrl.m_fightLogicScript != null && m_attackItemCtrl.m_fightLogicScript.m_creature is RTAreaBoss)
                {
                    if (data != null && data.Level < ConstantsData_501733)
                    {
                        return true;
                    }
                }

                if (data != null)
                    if (data.m_isInSafeArea)
                        return true;
            }
        }
        return false;
    }
}
