/*
 * Trigger volume under a skill effect that decides whether a collider it touches should count as a
 * hit, then passes the hit on. OnEnable and Start climb the hierarchy to find the owning
 * SkillItemCtrl and the owner's layer, and Init supplies the attacking creature and its buff ids.
 * Each trigger callback runs a chain of filters before HandleSkillDamage hands the target to
 * SkillItemCtrl, applies the buffs and records the target. The filters cover a three-target cap in
 * country-border battles, card creatures, PVP safe zones, stealth, low-level protection, same
 * country group and a layer match. m_targetList links the cap check and the recorder, and Init,
 * Start and OnEnable empty it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillCollision : MonoBehaviour
{
    SkillItemCtrl m_skillItemCtrl;
    Creature m_creature = null;
    private List<int> m_buffIdList = new List<int>();

    /// <summary>
    /// Field initializers, so these thresholds are read from ConstantsData when the component
    /// instance is created, not on each hit.
    /// </summary>
    int ConstantsData_501080 = (int)ConstantsData.GetValue(501080);
    int ConstantsData_501521 = (int)ConstantsData.GetValue(501521);
    int ConstantsData_501733 = (int)ConstantsData.GetValue(501733);

    /// <summary>
    /// Number of distinct targets allowed per activation in country-border battles; see
    /// CheckIsCanCollision.
    /// </summary>
    const int MaxAttackNum = 3;

    List<GameObject> m_targetList = new List<GameObject>();
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Creature creature, List<int> buffIdList)
    {
        m_creature = creature;
        // The list is kept by reference, and a null list makes TriggerBuff do nothing.
        m_buffIdList = buffIdList;
        m_targetList.Clear();
    }

    private Transform m_currentTrans;
    private string m_selfLayer;

    private int m_enemyLayerIndex;
    private int m_playerLayerIndex;
    private int m_playerMoveLayerIndex;
    private int m_ingoreLayerIndex;

    void Start()
    {
        m_currentTrans = transform;
        m_skillItemCtrl = m_currentTrans.GetComponent<SkillItemCtrl>();
        // Stops at the first transform that carries a SkillItemCtrl, or at the root with
        // m_skillItemCtrl still null.
        while (m_skillItemCtrl == null && m_currentTrans.parent != null)
        {
            m_currentTrans = m_currentTrans.parent;
            m_skillItemCtrl = m_currentTrans.GetComponent<SkillItemCtrl>();
        }
        // Unity calls OnEnable before Start, so on the first enable the tween OnEnable added on
        // this object is found here and no second one is added.
        m_isPos = transform.GetComponentInChildren<TweenPosition>();
        if(m_isPos == null)
        {
            m_isPos = gameObject.AddComponent<TweenPosition>();
            m_isPos.from = transform.localPosition;
            // A tween created here only nudges the object 0.01 up from its current local position
            // and plays once.
            m_isPos.to = transform.localPosition + new Vector3(0, 0.01f, 0);
            m_isPos.style = UITweener.Style.Once;
        }

        m_targetList.Clear();

        m_enemyLayerIndex = LayerMask.NameToLayer("Enemy");
        m_playerLayerIndex = LayerMask.NameToLayer("Player");
        m_ingoreLayerIndex = LayerMask.NameToLayer("SkillIngoreBlock");

        // Resolved once; CheckLayerLegal compares each hit collider's layer with these indices.
        m_playerMoveLayerIndex = LayerMask.NameToLayer(Constants.PLAYER_MOVE_LAYER);
    }
    private TweenPosition m_isPos;
    void OnEnable()
    {

        // Each enable replays the tween from its beginning. When there is none, one is added that
        // moves from the local origin to 0.03 up and starts at once.
        TweenPosition m_isPos1 = transform.GetComponentInChildren<TweenPosition>();
        if(m_isPos1 == null)
        {
            TweenPosition m_isPos2 = transform.gameObject.AddComponent<TweenPosition>();
            m_isPos2.from = Vector3.zero;
            m_isPos2.to = new Vector3(0, 0.03f, 0);
            m_isPos2.style = UITweener.Style.Once;
            m_isPos2.PlayForward();
        }
        else
        {
            m_isPos1.ResetToBeginning();
            m_isPos1.PlayForward();
        }
        m_currentTrans = transform;
        m_skillItemCtrl = m_currentTrans.GetComponent<SkillItemCtrl>();
        while (m_skillItemCtrl == null && m_currentTrans.parent != null)
        {
            m_currentTrans = m_currentTrans.parent;
            m_skillItemCtrl = m_currentTrans.GetComponent<SkillItemCtrl>();
        }

        // Kept as a layer name because CheckLayerLegal compares it with the string constants for
        // the player and enemy effect layers. It is the layer of the transform where the search
        // stopped.
        m_selfLayer = LayerMask.LayerToName(m_currentTrans.gameObject.layer);

        // Clearing here restarts the three-target cap each time the skill object is enabled again.
        m_targetList.Clear();
    }


    private bool CheckRTPlayerInProtectByLowLevel(Transform trans)
    {
        // Two separate protections apply. A CPlayer attacker below the ConstantsData_501521 level
        // cannot hit a king statue. Any target whose data is PlayerData with a level below
        // ConstantsData_501080 cannot be hit by anyone.
        Creature c = trans.GetComponent<Creature>();
        //属于普通玩家碰到炮塔
        if ((c is CKingStatueCreature) && (m_creature is CPlayer))
        {
            if (m_creature.m_creatureData.m_level < ConstantsData_501521)
            {
                return true;
            }
        }

        // A collider without a Creature falls through to false here.
        if ((c != null) && (c.m_creatureData is PlayerData) && (c.m_creatureData as PlayerData).m_level < ConstantsData_501080)
        {
            return true;
        }
        return false;
    }

    private bool CheckIsCardCreature(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }
        CCardCreture currentCardCreature = trans.GetComponent<CCardCreture>();
        // GetComponentsInParent also searches the object itself, so this covers the hit object and
        // every ancestor; an empty array means there is no card creature.
        CCardCreture[] parentCc = trans.GetComponentsInParent<CCardCreture>();
        if (currentCardCreature != null || (parentCc != null && parentCc.Length != 0))
        {
            return true;
        }

        return false;
    }

    private bool CheckIsInRTPVPSafe(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }

        Creature c = trans.GetComponent<Creature>();
        if (c != null)
        {
            // These rules apply only in battle-war and country-border modes, and only to targets
            // for which KingStatueSys returns player data. Every other target passes this check.
            if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                CRTPVPPlayerData data = KingStatueSys.Instance.GetPlayDataFromCreature(c);
                if (data != null)
                {
                    // Area bosses skip targets below the ConstantsData_501733 level.
                    if (m_creature is RTAreaBoss)
                    {
                        if (data.Level < ConstantsData_501733)
                        {
                            return true;
                        }
                    }

                    //攻击状态下，没有加入攻击队列
                    if (!RealTimePVPSys.Instance.m_seftReady)
                    {
                        return true;
                    }

                    //安全区域保护 + 活动结束后，炮塔不再攻击人
                    if (data.m_isInSafeArea || (data.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue && !DailySys.Instance.KingStatueIsActive()))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private bool CheckIsInStealth(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }

        if (trans.GetComponent<Creature>() != null)
        {
            // Stealth protects only CPlayer targets, and only in battle-war and country-border
            // modes.
            if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                CPlayer targetPlayer = trans.GetComponent<Creature>() as CPlayer;
                if (targetPlayer == null)
                {
                    return false;
                }

                if (targetPlayer.m_isStealth)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 国战 同国家无法攻击该队伍
    /// </summary>
    /// <param name="trans"></param>
    /// <returns></returns>
    private bool CheckIsSameGroupWhenCountryWar(Transform trans)
    {
        if (trans == null || !RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return false;
        }

        Creature targetCreature = trans.GetComponent<Creature>();
        if (targetCreature != null)
        {
            CRTPVPPlayerData targetPlayer = KingStatueSys.Instance.GetPlayDataFromCreature(targetCreature);
            // The attacker's PVP record is found through m_creature.m_rid, so Init must have
            // supplied the creature first. If either side has no record, the result is false and
            // the hit goes through.
            CRTPVPPlayerData mainPlayer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
            if (targetPlayer != null && mainPlayer != null)
            {
                return CountryWarSys.Instance.CheckPlayerIsSameGroup(mainPlayer.m_countryId, targetPlayer.m_countryId, mainPlayer.Level, targetPlayer.Level);// 同国家
            }
        }


        return false;
    }

    /// <summary>
    /// 检测碰撞层次，避免数据错乱
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    private bool CheckLayerLegal(Collider other)
    {
        int hitLayer = other.gameObject.layer;
        //玩家攻击怪物
        bool playerAttack = m_selfLayer == (Constants.PLAY_FX_LAYER) && hitLayer == m_enemyLayerIndex;
        //怪物攻击玩家或拦截飞弹
        bool monsterAttack = m_selfLayer == (Constants.ENEMY_FX_LAYER) && (hitLayer == m_playerLayerIndex || hitLayer == m_playerMoveLayerIndex);
        // 攻击被挡住的对象

        bool monsterAttackIngore = false;
        // Colliders on the SkillIngoreBlock layer pass only when their tag names the opposing
        // side: Enemy for player effects, Player for enemy effects.
        if (hitLayer == m_ingoreLayerIndex)
        {
            if ((m_selfLayer == (Constants.PLAY_FX_LAYER) && other.gameObject.CompareTag("Enemy")) ||
                (m_selfLayer == (Constants.ENEMY_FX_LAYER) && other.gameObject.CompareTag("Player")))
            {
                monsterAttackIngore = true;
            }
        }

        return playerAttack | monsterAttack | monsterAttackIngore;
    }

    void OnTriggerEnter(Collider other)
    {
        // Any filter that matches drops the hit silently. Only a target that passes every filter
        // and the layer check reaches HandleSkillDamage.
        if (!CheckIsCanCollision(other.gameObject))
        {
            return;
        }

        var gameState = GameRoot.Instance.GetCurStateType();

        //作用对象是卡牌赛中的卡牌
        if (CheckIsCardCreature(other.transform))
        {
            return;
        }

        //PVP本方攻击，不管受击者是炮塔，还是怪物，只要处于安全区或者复活区，直接return；
        if (CheckIsInRTPVPSafe(other.transform))
        {
            return;
        }

        // Area bosses skip the stealth filter on entry, so they still hit stealthed players as
        // those players arrive.
        if (CheckIsInStealth(other.transform) && !(m_creature is RTAreaBoss))
        {
            return;
        }

        if (CheckRTPlayerInProtectByLowLevel(other.transform))
        {
            return;
        }

        if (CheckIsSameGroupWhenCountryWar(other.transform))
        {
            return;
        }
        if (CheckLayerLegal(other))
        {
            HandleSkillDamage(other.gameObject);
        }
    }

    /// <summary>
    /// Runs every physics step while a target stays inside the volume. Unlike OnTriggerEnter it
    /// needs an owner creature and a SkillItemCtrl, and it applies the low-level protection only in
    /// country-border battles, as FightLogic does.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (m_creature == null)
        {
            return;
        }

        if (!CheckIsCanCollision(other.gameObject))
        {
            return;
        }

        var gameState = GameRoot.Instance.GetCurStateType();
        //作用对象是卡牌赛中的卡牌
        if (CheckIsCardCreature(other.transform))
        {
            return;
        }

        //PVP本方攻击，不管受击者是炮塔，还是怪物，只要处于安全区或者复活区，直接return；
        if (CheckIsInRTPVPSafe(other.transform))
        {
            return;
        }

        // Here the stealth filter has no area-boss exemption, so a stealthed player inside the
        // volume is skipped on every step.
        if (CheckIsInStealth(other.transform))
        {
            return;
        }

        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && CheckRTPlayerInProtectByLowLevel(other.transform))
        {
            return;
        }

        if (CheckIsSameGroupWhenCountryWar(other.transform))
        {
            return;
        }

        // This runs on each physics step, so a target that stays inside keeps reaching
        // HandleSkillDamage for as long as it passes these checks.
        if (CheckLayerLegal(other) && m_skillItemCtrl != null)
        {
            HandleSkillDamage(other.gameObject);
        }
    }

    /// <summary>
    /// 检测 本方当前是否可以与 hitObject 发生碰撞
    /// </summary>
    /// <param name="hitObject"></param>
    /// <returns></returns>
    private bool CheckIsCanCollision(GameObject hitObject)
    {
        // Outside country-border battles every object may be hit. Inside one, an object already in
        // m_targetList is always allowed, and a new one only while fewer than three are recorded.
        // With A, B and C recorded, A may be hit again but D is refused.
        bool isCanCollision = true;

        // 国战中 领地外 两方AOE 技能 只攻击3个目标
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            for (int i = 0; i < m_targetList.Count; i++)
            {
                // 检测是否为之前已经碰撞过的目标
                if (m_targetList[i].GetHashCode() == hitObject.GetHashCode())
                {
                    return isCanCollision;
                }
            }
            // 不是已经碰撞过的目标  判断是否已经碰撞大于已做个目标
            if (m_targetList.Count < MaxAttackNum)
            {
                isCanCollision = true;
            }
            else
            {
                isCanCollision = false;
            }
        }
        return isCanCollision;
    }

    private void HandleSkillDamage(GameObject targetObject)
    {
        // 只能兼容技能触发碰撞框的方式 不兼容实时碰撞检测的方式
        if (targetObject.gameObject.name == "MeshRenderer")
        {
            if (targetObject.transform.parent != null)
            {
                m_skillItemCtrl.HandleSkillDamage(targetObject.transform.parent.gameObject, this);
            }
        }
        else
        {
            m_skillItemCtrl.HandleSkillDamage(targetObject.gameObject, this);
        }

        // Uses the same parent redirection as above, so damage and buffs land on the same object
        // whenever a parent exists.
        TriggerBuff(targetObject.gameObject.name == "MeshRenderer" && targetObject.transform.parent != null ? targetObject.transform.parent.gameObject : targetObject);

        // Records the collider object itself, not its parent, because CheckIsCanCollision compares
        // against the object that raised the trigger.
        if (!m_targetList.Contains(targetObject))
        {
            m_targetList.Add(targetObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        // A Player- or Enemy-layer object that leaves has its collider switched off and on again.
        // An Enemy object without a CapsuleCollider has its BoxCollider toggled instead, and
        // objects on other layers are left alone.
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            CapsuleCollider cc = other.GetComponent<CapsuleCollider>();
            if (cc != null)
            {
                cc.enabled = false;
                cc.enabled = true;
            }
        }

        if (other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
        {
            CapsuleCollider cc = other.GetComponent<CapsuleCollider>();
            if (cc != null)
            {
                cc.enabled = false;
                cc.enabled = true;
            }
            else
            {
                BoxCollider bc = other.GetComponent<BoxCollider>();
                if (bc != null)
                {
                    bc.enabled = false;
                    bc.enabled = true;
                }
            }
        }
    }

    void TriggerBuff(GameObject gb)
    {
        if (m_buffIdList != null)
        {
            // Adds each buff id once per call, with this skill object's transform as the effect
            // origin; a target without a Creature receives nothing.
            for (int i = 0; i < m_buffIdList.Count; i++)
            {
                Creature c = gb.GetComponent<Creature>();
                if (c != null)
                {
                    CBuffSys.Instance.AddBuffToBuffSys(m_buffIdList[i], transform, c, BuffData.EnumCenterType.ECT_EffectCenter);
                }
            }
        }
    }
}
