/*
 * Runs a player-like opponent driven by an AI controller. Init binds the data, registers the
 * creature as a monster focus target, resets its state, and grants one second of invincibility
 * with a fixed move speed. Update is skipped while the level is paused or timed out. When the
 * death animation ends, it sinks the body, unregisters it and destroys the object two seconds
 * later. Buff triggers are matched against the stored weapon's damage type and set.
 */
using System.Collections;
using UnityEngine;

public class CPlayerMonster : Creature
{
    public PlayerMonsterData m_pmData;

    void Start()
    {
        base.Start();
    }

    public void Init(PlayerMonsterData playerData)
    {
        // Both data fields hold the same object, so the base Creature code and this class read the
        // same values.
        m_pmData = playerData;
        m_creatureData = playerData;

        CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);
        m_creatureGameState = CreatureGameState.CGS_Idle;

        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle();
        }

        if (m_fightLogic != null)
        {
            ((PlayerMonsterAIController)m_fightLogic).Init();
            m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");
        }

        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }


        TurnOffHighLight();

        ClearAttackedInfo();

        // Starts invincible for InvincibleTime seconds. The speed 6.525 is written as both the
        // original and the total move speed.
        m_isInvincible = true;
        m_invincibleLeftTime = InvincibleTime;
        m_speed = 6.525f;
        m_pmData.SetValue(CreatureAttributeType.MoveSpeed, CreatureAttributeValueType.Original, m_speed);
        m_pmData.SetValue(CreatureAttributeType.MoveSpeed, CreatureAttributeValueType.Total, m_speed);

        m_rid = playerData.m_ID;
    }

    /// <summary>
    /// 无敌时间 单位(s)
    /// </summary>
    private const float InvincibleTime = 1;
    private float m_invincibleLeftTime = 1;
    private float m_lastCollapseTime = float.MinValue;

    private float m_leftCollapseTime = 0;
    private float m_lastCollapseDuration = 0;
    private AttackItemCtrl m_collapseFX;

    private EquipData m_weapon = null;
    public int m_sex = 0;

    /// <summary>
    /// Expects a non-null weapon with table data, and copies its set and strength level into the
    /// data.
    /// </summary>
    public void SetWeapon(EquipData weapon)
    {
        m_weapon = weapon;
        m_pmData.m_weaponID = weapon.m_tableData.set;
        m_pmData.m_weaponLv = weapon.m_strengthLv;
    }

    void OnDestroy()
    {
        base.OnDestroy();
    }

    void Update()
    {
        // While the level is paused or timed out, the base update is skipped entirely.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
        {
            return;
        }

        base.Update();
    }

    protected override void UpdateHurt()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);

        base.UpdateHurt();
    }

    protected override void HandleDieAnimEnd()
    {
        m_currentTrans.GetComponent<PlayerMonsterAIController>().ClearWarningObject();
        // Sinks the body 2 units down over 4 s.
        TweenPosition.Begin(gameObject, 4f, new Vector3(m_currentTrans.position.x, m_currentTrans.position.y - 2, m_currentTrans.position.z));
        CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
        GameTargetManager.CreateInstance().erase(key);
        m_creatureGameState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;

        base.HandleDieAnimEnd();

        StartCoroutine(DelayDispear());
    }

    /// <summary>
    /// Waits 2 s, then hands the object to the resource system as an RT_Hero resource for
    /// destruction.
    /// </summary>
    IEnumerator DelayDispear()
    {
        yield return new WaitForSeconds(2f);
        ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero, gameObject);
    }

    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }

    /// <summary>
    /// Uses the same HP rule as the player (percent of max HP, with 0 meaning full) but does not
    /// re-register focus targets.
    /// </summary>
    public override void HandleBuffResurrect(float percent, bool isBuff)
    {
        base.HandleBuffResurrect(percent, isBuff);

        if (percent != 0)
        {
            m_creatureData.m_currentHP = (long)(m_creatureData.m_maxHP * percent);
        }
        else
        {
            m_creatureData.m_currentHP = (long)m_creatureData.m_maxHP;
        }

        CreatureState = CreatureGameState.CGS_Resurrect;
    }

    /// <summary>
    /// 获取武器
    /// </summary>
    /// <returns></returns>
    public EquipData GetWeapon()
    {
        return m_weapon;
    }

    protected override void AddTriggerTempBuff(BuffData buffObj, Creature selfCre, Creature carrierCre, Creature targetCre, Creature fromCre, BuffCauseType causeType = BuffCauseType.None)
    {
        base.AddTriggerTempBuff(buffObj, selfCre, carrierCre, targetCre, fromCre, causeType);
        var cBuff = buffObj.m_buff;
        // With no weapon or no table data, no trigger buff is added beyond the base handling.
        if (m_weapon != null && m_weapon.m_tableData != null && CBuffSys.Instance.IsBuffDamgeType(cBuff.m_damageType, m_weapon.m_tableData.damtype,
                    cBuff.m_weaponType, m_weapon.m_tableData.set))
        {
            CBuffSys.Instance.AddCreatureTriggerBuff(buffObj, selfCre, carrierCre, targetCre, fromCre);
        }
    }
}
