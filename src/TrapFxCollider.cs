/*
 * Trap collider that links itself to the TrapFxController on this object or above it, and routes
 * two kinds of trigger into that controller's damage path. Direct collisions arrive through the
 * HandleSkillDamage override. Trap buff events arrive through HandleTrapBuff, which accepts only
 * buffs from the trap owner that carry a matching client key and a listed buff id. Both paths end
 * in HandleDamage, which credits the controller and then the base class.
 */
using UnityEngine;

/// <summary>
/// 陷阱碰撞体
/// </summary>
public class TrapFxCollider : FXColliderBase
{
    private TrapFxController m_trapController = null;

    void Start()
    {
        Transform parent = transform;
        m_trapController = parent.GetComponent<TrapFxController>();
        // Only a SphereCollider on this object itself is looked up, and it starts disabled.
        m_colider = parent.GetComponent<SphereCollider>();
        if (m_colider != null)
        {
            m_colider.enabled = false;
        }
        while (m_trapController == null && parent.parent != null)
        {
            parent = parent.parent;
            m_trapController = parent.GetComponent<TrapFxController>();
        }

        if (m_trapController != null)
        {
            // Hands this collider's effect name and skill level to the controller that was found.
            m_trapController.m_targetFxName = m_fxName;
            m_trapController.m_targetSkillLevel = m_currentSkillAdv;
        }

        // The event's first argument is cast to BuffData, so this event must carry one. OnDestroy
        // passes this component to RemoveHander.
        EventSys.Instance.AddHander(EEventType.RTBattle_TrrigerTrapAttackItemCtrl, (EEventType eventid, System.Object o1, System.Object o2) => HandleTrapBuff((BuffData)o1));

        base.Start();
    }

    protected void Update()
    {
        base.Update();
       
    }

    protected void OnEnable()
    {
        base.OnEnable();
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }

    protected override void HandleSkillDamage(GameObject targetObject)
    {
        if (m_trapController != null)
        {
            if (m_trapController.m_fightLogicScript == null)
            {
                return;
            }

            // Traps whose fight logic is an RTPVPPlayerController deal no collision damage here,
            // although buff events still reach HandleTrapBuff.
            if (m_trapController.m_fightLogicScript is RTPVPPlayerController)
            {
                return;
            }

            HandleDamage(targetObject);
        }
    }

    void HandleTrapBuff(BuffData buffdata)
    {
        if (m_trapController == null)
        {
            return;
        }

        if (m_trapController.m_fightLogicScript == null)
        {
            return;
        }

        if (buffdata.m_fromCreature == null || buffdata.m_targetCreature == null)
        {
            return;
        }

        if (buffdata.m_fromCreature != m_trapController.m_fightLogicScript.m_creature)
        {
            return;
        }

        // Only buffs carrying this collider's client key are accepted; buffs from instances with
        // other keys are ignored.
        if (m_clientKey != buffdata.m_clientKey)
        {
            return;
        }

        if (m_buffIdList == null || buffdata.m_buff == null || !m_buffIdList.Contains(buffdata.m_buff.m_id))
        {
            return;
        }

        HandleDamage(buffdata.m_targetCreature.gameObject);
    }

    void HandleDamage(GameObject targetObject)
    {
        // 只能兼容技能触发碰撞框的方式 不兼容实时碰撞检测的方式
        if (targetObject.gameObject.name == "MeshRenderer")
        {
            if (targetObject.transform.parent != null)
            {
                m_trapController.HandleSkillDamage(targetObject.transform.parent.gameObject);
            }
        }
        else
        {
            m_trapController.HandleSkillDamage(targetObject.gameObject);
        }


        base.HandleSkillDamage(targetObject);
    }
}
