/*
 * Holds a trap's buff ids and fires them on player creatures that come close. Init stores the buff
 * list, trap type and owner creature, and fetches the event system if none is set yet.
 * HandleColliderTrigger scans the player target list for objects within TriggerDistance (0.3
 * units) of the trap. For each CPlayer found it raises one BuffTrigger event per listed buff, then
 * marks the trap as spent.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class TrapExplodeController : TortaDorMonoBehaviour
{
    public List<int> m_triggerBuffId = new List<int>();

    public Transform trans;

    int m_trapType = -1;
    bool m_isAllCreature = false;

    List<GameObject> targetList = new List<GameObject>();

    bool m_isDie = false;

    const float TriggerDistance = 0.3f; // 抛物线陷阱碰撞距离

    Creature m_creature;

    bool m_isDestory = false;

    public void Init(List<int> buffList, int trapType, Creature creature)
    {
        if (fty == null)
        {
            fty = GameRoot.GetGameSystem<EventSys>();
        }
        m_triggerBuffId = buffList;
        trans = transform;
        m_trapType = trapType;
        m_creature = creature;
    }

    void HandleDirectTriggerBuff(Creature targetCreature)
    {
        for (int i = 0; i < m_triggerBuffId.Count; i++)
        {
            CBuff buff = new CBuff(m_triggerBuffId[i]);
            buff.m_effectTarget = 3; // 0 不处理 1有害 2有益 3有害有益
            buff.m_isDieTrigger = true;
            // The target creature is passed as both the source and the target of the buff.
            BuffData data = new BuffData(targetCreature, targetCreature, buff, null, BuffCauseType.None, 0, false, BuffData.EnumCenterType.ECT_FromCreature, 0);
            fty.AddEventNow(EEventType.BuffTrigger, data);
        }
    }

    void DestoryObject()
    {
        HandleTrapFx();
        DestroyImmediate(gameObject);
    }

    void HandleTrapFx()
    {
    }

    void Update()
    {
    }

    // 碰撞触发
    private void HandleColliderTrigger()
    {
        targetList = CAutoFocusTarget.m_playerTarget.GetTargetList();
        for (int i = 0; i < targetList.Count; i++)
        {
            if (Vector3.Distance(targetList[i].transform.position, trans.transform.position) < TriggerDistance)
            {
                Creature c = targetList[i].GetComponent<Creature>();
                if (c is CPlayer)
                {
                    HandleDirectTriggerBuff(c);
                }
                // The trap is marked as spent for any object in range, including ones that are not
                // a CPlayer and so receive no buff.
                m_isDie = true;
            }
        }
    }
}
