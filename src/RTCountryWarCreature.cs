/*
 * Runs a country-war guard creature that changes sides instead of dying. Init applies birth buffs,
 * starts it invincible and sets its side through RefreshCreatureRelationship; while it is
 * invincible, each queued hit only shows a popup. Once it can take damage, a hit by the local
 * player deals a table-fixed amount scaled by queue and pet factors, and the amount is added to
 * CBattleFieldData instead of being subtracted here. HP and side come from the server through
 * RefreshCreature. A side change there, or a local HandleDeath, goes through RedefineCreature,
 * which resets HP to maximum, clears combat state and swaps the friend or enemy list and layer.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class RTCountryWarCreature : RTObject
{
    public RTCountryCreatureData m_rtCountryCreatureData;

    /// <summary>
    /// Damage reduction fraction, read from a constants table entry and divided by 100; a stored 30
    /// would give 0.3.
    /// </summary>
    public float Group_Decrease_Coef = ConstantsData.GetValue(501506) / 100f;

    void Start()
    {
        base.Start();

        // Any RTMonsterHPHide event hides this creature's HP bar.
        EventSys.Instance.AddHander(EEventType.RTMonsterHPHide, (p1, p2, p3) =>
        {
            m_rtObjectData.m_isShowHP = false;
        });
    }

    public override void Init(RTObjectData rtObjectData)
    {
        base.Init(rtObjectData);

        m_rtType = RTObjectMainMgr.RTObjectType.CountryWarCreature;

        m_rtCountryCreatureData = rtObjectData as RTCountryCreatureData;
        m_creatureData = m_rtCountryCreatureData.m_monsterData;
        m_monsterData = m_rtCountryCreatureData.m_monsterData;

        CreatureState = CreatureGameState.CGS_Idle;
        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle(1.0f);
        }

        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        TurnOffHighLight();
        ClearAttackedInfo();

        // New creatures start invincible; only RedefineCreature clears the flag.
        m_isInvincible = true;
        m_bornTime = GameRoot.m_gameTime;
        // Birth buffs are applied once, and the list is cleared so a later Init on the same
        // monster data skips them.
        List<int> birthBuffIds = m_monsterData.m_birthBuffId;
        if (birthBuffIds != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(birthBuffIds, this);
            birthBuffIds.Clear();
        }

        // forceInit makes the lists and layer apply even though the data already holds this group.
        SetCountryWarStatus(m_rtCountryCreatureData.m_countryWarGroup, true);
    }

    /// <summary>
    /// Only resets the stun and freeze flags.
    /// </summary>
    protected override void InitState()
    {
        m_isDizziness = false;
        m_isFrozen = false;
    }

    void Update()
    {
        UpdateAttacked();
    }

    protected override void UpdateAttacked()
    {
        // A dead creature drops every queued hit each frame.
        if (m_creatureGameState == CreatureGameState.CGS_Death)
        {
            ClearAttackedInfo();
            return;
        }

        CheckNeedFocusTarget();

        // While invincible, one queued hit per frame is taken off the queue and shown as a popup
        // of -1. No damage is dealt and DealAttInfoList is not reached.
        if (m_isInvincible)
        {
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList.Dequeue();
                DamagePopup damagePopup = new DamagePopup(-1, false, m_creatureData is MonsterData, IsCollapse, false, 3, false, false, false, m_currAttackedInfo.m_AttackerCreature);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
            }
        }
        else
        {
            if (m_creatureGameState == CreatureGameState.CGS_Attacked)
            {
                //when playOncecomplete,may be add set idle behavior
                AnimatorStateInfo animState = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                // Leaves the hit state once the clip is more than 90% played and no knock-back,
                // rotation, adsorption or stun is active. A creature that was knocked into the air
                // also gets its stand-up time set 0.3 to 1.0 s ahead.
                if (m_animMgr.m_playAnimTime > animState.length * 0.9f && !IsMovingBack() && !IsRotate() && !IsIdleRotate() && !IsIdleAdsorptionTime() && !IsIdleEffectAdsorptionTime() && !m_isDizziness)
                {
                    CreatureState = CreatureGameState.CGS_Idle;
                    if (m_hasBeenBeatFloating)
                    {
                        m_hasBeenBeatFloating = false;
                        m_standUpBehaviourTime = GameRoot.m_gameTime + UnityEngine.Random.Range(0.3f, 1.0f);
                    }
                }

            }

            DealAttInfoList();
        }
    }

    protected override void DealAttInfoList()
    {
        if (m_attackedInfoList.Count > 0)
        {
            float domainProtCof = 1.0f;
            m_currAttackedInfo = m_attackedInfoList.Dequeue();
            // Only the local player's own hits, or hits by their pet (scaled by
            // m_kingStatueFixValue), go on; other attackers are dropped.
            if (m_currAttackedInfo.m_AttackerCreature is PetCreature)
            {
                if ((m_currAttackedInfo.m_AttackerCreature as PetCreature).m_petData.m_masterRoleID == CAccMgr.Instance.RID)
                {
                    domainProtCof = PetSys.Instance.m_kingStatueFixValue;
                }
                else
                    return;
            }
            else
            {
                if (m_currAttackedInfo.m_AttackerCreature.m_rid != CAccMgr.Instance.RID)
                    return;
            }

            int wRoll = -1;

            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                float atkCoef = 1;
                // 自己排队 受伤害衰减
                if (!CountryWarSys.Instance.CheckPlayerNeedAddGroupBuf(CAccMgr.Instance.RID))
                {
                    atkCoef -= Group_Decrease_Coef;
                }
                // Damage is hp_per times both factors, truncated to int; hp_per 500, atkCoef 0.7
                // and pet factor 1 give 350. Without a guard entry, wRoll stays -1 and the hit
                // ends after the popup.
                wRoll = (m_rtCountryCreatureData.m_resCWarGuard != null) ? (int)(m_rtCountryCreatureData.m_resCWarGuard.hp_per * atkCoef * domainProtCof) : -1;

                DamagePopup damagePopup = ObjectPool.PopObject<DamagePopup>();
                damagePopup.Init(wRoll, false, true, false, false, 0, false, false, false, m_currAttackedInfo.m_AttackerCreature);
                damagePopup.m_isBackAttack = false;
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
            }
            if (wRoll == -1) // 没能造成真实伤害
            {
                return;
            }

            PlayerData playerData = m_currAttackedInfo.m_AttackerCreatureData as PlayerData;
            TriggerDamageBuff(m_currAttackedInfo);
            SendHitBuffEvt(m_currAttackedInfo);
            TriggerPauseFrame(m_currAttackedInfo);

            m_rtObjectData.m_isShowHP = true;

            // The damage is added to the battle-field tally keyed by the creature's ID. HP itself
            // is left to the server refresh.
            if (m_currAttackedInfo.m_AttackerCreature.m_rid == CAccMgr.Instance.RID || (m_currAttackedInfo.m_AttackerCreature is PetCreature && ((PetCreature)m_currAttackedInfo.m_AttackerCreature).m_petData.m_masterRoleID == CAccMgr.Instance.RID))
            {
                CBattleFieldData.Instance.AddCountryWarCreatureDamaged(m_rtCountryCreatureData.m_ID, wRoll);
            }
            string evt = GetRandomDamageSound(m_currAttackedInfo.m_attInfo);
            SoundManager.instance.PlayGameStateSound(evt, -1, false, m_currentTrans);
        }
    }

    public override void HandleDeath()
    {
        CountryWarSys.CountryWarGroup svrGroup = CountryWarSys.CountryWarGroup.None;
        // On death the creature passes to the opposite side: Defend becomes Attack and Attack
        // becomes Defend. Any other group maps to None, and RefreshCreatureRelationship then
        // leaves the lists alone, though RedefineCreature still resets HP.
        if (m_rtCountryCreatureData.m_countryWarGroup == CountryWarSys.CountryWarGroup.Defend)
        {
            svrGroup = CountryWarSys.CountryWarGroup.Attack;
        }
        else if (m_rtCountryCreatureData.m_countryWarGroup == CountryWarSys.CountryWarGroup.Attack)
        {
            svrGroup = CountryWarSys.CountryWarGroup.Defend;
        }
        RedefineCreature(svrGroup);
        EventSys.Instance.AddEvent(EEventType.CountryWarCreatureDeath);
    }

    public override void OnClicked()
    {
        base.OnClicked();
        // Unlike the business car, this creature can be locked whichever side it is on.
        EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, this, PVPSkillLockType.Manually);
    }

    public override void Release()
    {
        EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterRemoveHP, m_rtObjectData);
        EventSys.Instance.AddEventNow(EEventType.Country_Die_removeLock, this);

        base.Release();
    }

    private void SetCountryWarStatus(CountryWarSys.CountryWarGroup group, bool forceInit = false)
    {
        RefreshCreatureRelationship(group, forceInit);

    }

    /// <summary>
    /// Applies a server update. If the group matches the one held, only HP is set and the HP events
    /// fire. A different group means the creature was taken, so it is redefined for that side and
    /// the kill sound plays. None, the default, does nothing.
    /// </summary>
    public void RefreshCreature(long svrHP = 0, CountryWarSys.CountryWarGroup svrGroup = CountryWarSys.CountryWarGroup.None)
    {
        if (svrGroup != CountryWarSys.CountryWarGroup.None && m_rtCountryCreatureData.m_countryWarGroup == svrGroup)
        {
            m_creatureData.m_currentHP = svrHP;
            EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterAddOrUpdateHP, m_rtObjectData, m_rtObjectData.m_isShowHP);
            EventSys.Instance.AddEventNow(EEventType.Country_MonsterRefreshHp, this);
        }
        else if(svrGroup != CountryWarSys.CountryWarGroup.None && m_rtCountryCreatureData.m_countryWarGroup != svrGroup)
        {
            RedefineCreature(svrGroup);
            EventSys.Instance.AddEvent(EEventType.CountryWarCreatureDeath);
            SoundManager.instance.PlaySounds(EnumUISounds.UI_CountryWarKill);
        }
    }

    private void RedefineCreature(CountryWarSys.CountryWarGroup svrGroup)
    {
        TurnOffHighLight();
        ClearAttackedInfo();
        ClearCurrrentBuffList();
        if(m_fightLogic != null)
        {
            m_fightLogic.ClearAttack(true);
        }
        // HP jumps straight to m_maxHP.
        m_creatureData.m_currentHP = m_rtCountryCreatureData.m_maxHP;
        // After its first side change the creature can take damage.
        m_isInvincible = false;

        // 服务器已经恢复满血 这里直接设成满血
        EventSys.Instance.AddEventNow(EEventType.Country_Die_removeLock, this);

        // Not forced, so the lists and layer change only when svrGroup differs from the held
        // group.
        SetCountryWarStatus(svrGroup);
        EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterAddOrUpdateHP, m_rtObjectData,m_rtObjectData.m_isShowHP);
    }

    private void RefreshCreatureRelationship(CountryWarSys.CountryWarGroup group, bool forceInit = false)
    {
        // None leaves the group, lists and layer unchanged.
        if (group == CountryWarSys.CountryWarGroup.None) return;
        if (m_rtCountryCreatureData.m_countryWarGroup != group || forceInit)
        {
            m_rtCountryCreatureData.m_countryWarGroup = group;

            // The same side as the local country's group goes on the friend list and the Player
            // layer; any other side goes on the monster list and the Enemy layer. The layer is set
            // on the fight logic's object, not on this one.
            if (group == CountryWarSys.Instance.SelfCountryGroup)
            {
                CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
                CAutoFocusTarget.m_friendTarget.Add(gameObject);
                if (m_fightLogic != null)
                {
                    m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Player");
                }
            }
            else
            {
                CAutoFocusTarget.m_friendTarget.Remove(gameObject);
                CAutoFocusTarget.m_monsterTarget.Add(gameObject);
                if (m_fightLogic != null)
                {
                    m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");
                }
            }
        }
    }
}
