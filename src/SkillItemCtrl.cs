/*
 * Skill effect controller that turns hits reported by its SkillCollision children into damage
 * through the owner's fight logic. HandleSkillDamage checks the target and drops it when
 * CheckPVPLegal says so. It then calls DoSkillDamage on m_fightLogicScript, lets AttackAfter
 * record the victim, and may destroy the whole effect. In real-time PVP, m_hurtList keeps per
 * SkillCollision the role ids already hurt, which caps each collision at three victims; Start and
 * every enable clear it. Update also freezes the effect's Animator when a through-resist effect
 * touches a ColliderBox.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillItemCtrl : AttackItemCtrl
{
    Transform m_transform;
    bool isEffectBombDamage;//是否震荡爆炸技能（攻击怪物已施加震荡效果时，产生的伤害计算的特殊处理）

    CSkill skill;
    float shapeParam1 = 0.0f;
    float shapeParma2 = 0.0f;
    public GameObject m_gameObject;

    SkillCollision m_skillCollisionCtrl;

    public Vector3 pos;

    bool isBuffStart = false;

    private Animator m_animator;

    /// <summary>
    /// Keyed by SkillCollision because several collision children can report to one controller,
    /// each with its own victim count.
    /// </summary>
    private Dictionary<SkillCollision, List<long>> m_hurtList = new Dictionary<SkillCollision, List<long>>();
    void Start()
    {
        base.Start();
        m_transform = transform;
        m_skillCollisionCtrl = GetComponentInChildren<SkillCollision>();
        m_animator = GetComponentInChildren<Animator>();

        // The effect transform is a child named Effect, or effect as a fallback. It is the centre
        // of the overlap test in UpdateSkillAnimator and is passed to DoSkillDamage.
        skillTrans = TortaDorUITools.GetTrans(m_transform, "Effect");
        if (skillTrans == null)
        {
            skillTrans = TortaDorUITools.GetTrans(m_transform, "effect");
        }

        m_hurtList.Clear();
    }

    private Transform skillTrans = null;
    // Update is called once per frame
    void Update()
    {
        base.Update();
        UpdateSkillAnimator();
    }

    public void HandleSkillDamage(GameObject hitObject, SkillCollision skillCollision)
    {
        if (skill != null)
        {
            return;
        }
        if (!CheckLegal(hitObject))
        {
            return;
        }

        if (m_fightLogicScript != null && m_fightLogicScript.transform != null)
        {
            // Caches the owner's current rotation and position before the damage call.
            m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
            m_creaturePos = m_fightLogicScript.transform.position;
        }

        // 战技穿透性检查
        Creature hitCreature = hitObject.GetComponent<Creature>();
        // A true result means the hit is dropped.
        if (CheckPVPLegal(skillCollision, hitCreature))
        {
            return;
        }

        if (m_fightLogicScript != null)
        {
            
            CAttackedInfo info = m_fightLogicScript.DoSkillDamage(hitObject.GetComponent<Creature>(), hitObject, m_transform.localEulerAngles, m_curTrans.localPosition, skillTrans, m_skillId);
            AttackAfter(info, hitCreature, skillCollision);
        }
        if (m_destoryAfterHit)
        {
            Transform destroyTrans = m_curTrans;
            // An object tagged Fx must be m_curTrans or one of its ancestors, because the loop
            // climbs without checking for the root. That tagged object is the one destroyed.
            while (destroyTrans.tag != "Fx")
            {
                destroyTrans = destroyTrans.parent;
            }
            ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, destroyTrans.gameObject);
        }
    }


    public void UpdateSkillAnimator()
    {
        if (m_isThroughResist && m_animator != null && m_animator.enabled)
        {
            if (skillTrans == null)
            {
                return;
            }

            // Any collider tagged ColliderBox within 0.5 of the effect disables the Animator and
            // freezes the effect's animation where it is; nothing in this class re-enables it.
            Collider[] colliders = Physics.OverlapSphere(skillTrans.position, 0.5f);
            foreach (Collider c in colliders)
            {
                if (c.tag == "ColliderBox" && m_animator != null && m_isThroughResist)
                {
                    m_animator.enabled = false;
                    continue;
                }
            }
        }
    }


    protected bool CheckPVPLegal(SkillCollision skillCollision, Creature hitCreature)
    {
        // The local player's own locked target is never blocked, whatever the count.
        if (m_creature != null && m_creature.m_rid == CAccMgr.Instance.RID && m_creature.m_fightLogic != null && m_creature.m_fightLogic is PlayerController)
        {
            Creature targetCreature = (m_creature.m_fightLogic as PlayerController).TargetCreature;
            if (targetCreature != null && targetCreature.m_rid == hitCreature.m_rid)
            {
                return false;
            }
        }

        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            if (m_hurtList.ContainsKey(skillCollision))
            {
                // Example: once a collision has recorded victims A, B and C, a hit on D is
                // dropped, and so is a new hit on A, because only the count is checked.
                if (m_hurtList[skillCollision].Count >= 3)
                {
                    return true;
                }
            }
        }
        return false;
    }

    protected void AttackAfter(CAttackedInfo attackInfo, Creature creature, SkillCollision skillCollision)
    {
        if (!RealTimePVPSys.Instance.CheckIsRTPVPState() || attackInfo == null)
        {
            return;
        }
        if (!m_hurtList.ContainsKey(skillCollision))
        {
            m_hurtList[skillCollision] = new List<long>();
        }
        // For the local player, only hits on its locked target are recorded, and when the list is
        // already full slot 0 is overwritten with that target. For other attackers, each new
        // victim is recorded until three are stored.
        if (!m_hurtList[skillCollision].Contains(creature.m_rid))
        {
            if (m_creature.m_rid == CAccMgr.Instance.RID)
            {
                Creature targetCreature = (m_creature.m_fightLogic as PlayerController).TargetCreature;

                if (targetCreature != null && targetCreature.m_rid == creature.m_rid)
                {
                    if (m_hurtList[skillCollision].Count >= 3)
                    {
                        m_hurtList[skillCollision][0] = creature.m_rid;
                        return;
                    }
                    else
                    {
                        m_hurtList[skillCollision].Add(creature.m_rid);
                    }
                }
            }
            else
            {
                if (m_hurtList[skillCollision].Count < 3)
                {
                    m_hurtList[skillCollision].Add(creature.m_rid);
                }
            }
        }
    }
    void OnEnable()
    {
        // Each enable starts the PVP victim counts from zero.
        m_hurtList.Clear();
    }
}
