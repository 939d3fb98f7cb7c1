/*
 * Drives a client-side escort car that players of other countries can rob. Init reads
 * RTBusinessCarData to set the car's side, targeting layer, invincibility and treasure box, and
 * AddWayPoint hands a path to the PathMove state of the car's AI. Each hit by the local player or
 * their pet becomes a fixed table damage in DealAttInfoList, which is applied locally at once and
 * sent to the server. The server's HP comes back through HandleHPNotify, which may only lower the
 * shown HP. At zero it calls HandleDeath, which marks the car robbed and hides the box but keeps
 * it moving; Release clears the HP bar, the lock and the born flag.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class RTBusinessCar : RTObject
{
    /// <summary>
    /// Child object named "xiangzi", shown while the car is not robbed and hidden once m_hasRob is
    /// set.
    /// </summary>
    GameObject m_treasureBox;
    /// <summary>
    /// Holds a path when AddWayPoint runs before the AI or its PathMove state exists; Start replays
    /// it one frame later and then nulls it.
    /// </summary>
    List<Vector3> m_tmpPath = null;
    /// <summary>
    /// The needClear flag that belongs with m_tmpPath.
    /// </summary>
    bool m_tmpState = true;
    public RTBusinessCarData m_carData;

    void Start()
    {
        base.Start();
        // Any RTMonsterHPHide event hides this car's HP bar.
        EventSys.Instance.AddHander(EEventType.RTMonsterHPHide, (p1, p2, p3) =>
        {
            m_rtObjectData.m_isShowHP = false;
        });
        // Waiting one frame lets Init and the AI finish setting up before the held path is passed
        // to AddWayPoint again.
        if (m_tmpPath != null)
        {
            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                AddWayPoint(m_tmpPath, m_tmpState);
                m_tmpPath = null;
            }, 1);
        }

        // Copies the table speed to the animation manager; the actual movement in HandleAnimalMove
        // uses m_speed.
        m_animMgr.m_moveSpeed = ((RTBusinessCarData)m_rtObjectData).m_speed;
    }

    public override void Init(RTObjectData rtObjectData)
    {
        base.Init(rtObjectData);

        m_rtType = RTObjectMainMgr.RTObjectType.BusinessCar;
        m_forceUpdate = true;
        m_carData = rtObjectData as RTBusinessCarData;
        // Creature and monster data point at the same monster record, so HP written to
        // m_creatureData is the value other creature code reads.
        m_creatureData = m_carData.m_monsterData;
        m_monsterData = m_carData.m_monsterData;

        CreatureState = CreatureGameState.CGS_Idle;
        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle(1.0f);
        }

        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }

        // A car of the local player's own country counts as friendly: it leaves the monster list,
        // joins the friend list and goes on the Player layer. A car of any other country becomes
        // an auto-focus enemy on the Enemy layer.
        if (m_carData.m_country == CCountrySys.Instance.m_countryInfo.m_country)
        {
            CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
            CAutoFocusTarget.m_friendTarget.Add(gameObject);
            gameObject.layer = LayerMask.NameToLayer("Player");
        }
        else
        {
            CAutoFocusTarget.m_monsterTarget.Add(gameObject);
            CAutoFocusTarget.m_friendTarget.Remove(gameObject);
            gameObject.layer = LayerMask.NameToLayer("Enemy");
        }

        if (m_fightLogic != null)
        {
            (m_fightLogic as RTBusinessCarAI).InitState();
        }

        TurnOffHighLight();
        ClearAttackedInfo();
        m_bornTime = GameRoot.m_gameTime;
        m_treasureBox = transform.FindChild("xiangzi").gameObject;
        var hasInsurance = m_carData.m_hasInsurance;
        //add buff
        if (m_carData.m_hasRob)
        {
            // A car that is already robbed when it spawns hides its box and is flagged invincible.
            if (m_treasureBox != null)
            {
                TortaDorTools.SetActive(m_treasureBox, false);
            }
            m_isInvincible = true;
        }
        else
        {
            if (m_treasureBox != null)
            {
                TortaDorTools.SetActive(m_treasureBox, true);
            }
            m_isInvincible = false;
            // Birth buffs go only to cars that are not robbed. The list is cleared afterwards, so
            // a later Init on the same monster data does not add them a second time.
            List<int> birthBuffIds = m_monsterData.m_birthBuffId;
            if (birthBuffIds != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(birthBuffIds, this);
                birthBuffIds.Clear();
            }
        }
        // Stays true until Release resets it.
        m_carData.m_isBorn = true;
    }

    void Update()
    {
        // Each frame handles queued hits first, then animation, then movement.
        UpdateAttacked();
        UpdateAnim();
        HandleAnimalMove();
    }

    protected override bool HandleAnimalMove()
    {
        if (CreatureState == CreatureGameState.CGS_Move)
        {
            // Turns of 22.5 degrees or less are eased with Slerp at a factor of deltaTime*20,
            // about a third of the remaining angle per frame at 60 fps. Larger turns snap at once.
            if (Quaternion.Angle(m_currentTrans.rotation, m_quaternion) <= 22.5f)
            {
                m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_quaternion, Time.deltaTime * 20.0f);
            }
            else
            {
                m_currentTrans.rotation = m_quaternion;
            }
            // The forward step is m_speed scaled by the creature's m_moveSpeedAdd, turned into
            // world space and multiplied by deltaTime, so speed does not depend on frame rate.
            Vector3 moveForward = m_currentTrans.TransformDirection(Vector3.forward * m_speed * m_creatureData.m_moveSpeedAdd);
            HandleMove(moveForward * Time.deltaTime);
            return true;
        }
        else
        {
            return false;
        }
    }

    protected override void DealAttInfoList()
    {
        // Handles at most one queued hit per call.
        if (m_attackedInfoList.Count > 0)
        {
            float domainProtCof = 1.0f;
            m_currAttackedInfo = m_attackedInfoList.Dequeue();
            // Only hits by the local player, or by a pet whose master is the local player, count.
            // Any other attacker's hit is dropped here. Pet hits are scaled by
            // m_kingStatueFixValue.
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

            // Damage is only computed inside a country border; elsewhere wRoll stays -1 and the
            // hit is dropped below.
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                // The level-correction row is keyed by attacker level minus car level; an attacker
                // at 50 against a car at 45 uses key 5.
                zenrelin.ResLevelCorrect resLevelCorrect = (zenrelin.ResLevelCorrect)ResourceSys.Instance.GetEntry<ResLevelCorrectList>(m_currAttackedInfo.m_AttackerCreature.m_creatureData.m_level - m_rtObjectData.m_level);
                // Damage is the car's fixed table Damage times the pet factor times (1 +
                // CarDamageAdd/1000), truncated to int. For example, Damage 100, factor 1 and
                // CarDamageAdd 200 give 100 * 1.2 = 120. With no row the correction is 1.
                wRoll = (int)(m_carData.m_tableDataCar.Damage * (float)(domainProtCof * (resLevelCorrect == null ? 1.0f : (1.0f + resLevelCorrect.CarDamageAdd * 1.0f / 1000))));
                DamagePopup damagePopup = ObjectPool.PopObject<DamagePopup>();
                damagePopup.Init(wRoll, false, true, false, false, 0, false, false, false, m_currAttackedInfo.m_AttackerCreature, false, false);
                damagePopup.m_isBackAttack = false;
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damagePopup);
            }
            if (wRoll == -1) // 没能造成真实伤害
            {
                return;
            }

            PlayerData playerData = m_currAttackedInfo.m_AttackerCreatureData as PlayerData;

            //伤害
            SendHitBuffEvt(m_currAttackedInfo);
            TriggerPauseFrame(m_currAttackedInfo);

            // The damage is sent to the server before local HP drops. The local value is a
            // prediction that HandleHPNotify can lower further but not raise. This method does not
            // call HandleDeath; in this file only HandleHPNotify does.
            SendRTBusinessCarHPNotify(wRoll);
            m_carData.m_hp -= wRoll;
            m_creatureData.m_currentHP = m_carData.m_hp;
            m_rtObjectData.m_isShowHP = true;

            //音效
            string evt = GetRandomDamageSound(m_currAttackedInfo.m_attInfo);
            SoundManager.instance.PlayGameStateSound(evt, -1, false, m_currentTrans);
            // Lets the UI redraw the HP bar with the new value and visibility.
            EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterAddOrUpdateHP, m_rtObjectData,m_rtObjectData.m_isShowHP);
            EventSys.Instance.AddEventNow(EEventType.Country_MonsterRefreshHp, this);
        }
    }

    /// <summary>
    /// Applies the HP reported by the server, which wins over the local prediction.
    /// </summary>
    public void HandleHPNotify(int hp)
    {
        // 剩余HP <= 0 直接死亡
        if (hp <= 0)
        {
            m_carData.m_hp = 0;
            m_creatureData.m_currentHP = 0;
            HandleDeath();
        }
        else
        {
            // A value that is not below the current HP is ignored, so a late packet cannot undo
            // predicted damage. With current HP 80, a notify of 90 is dropped and a notify of 60
            // sets 60.
            if (hp >= m_carData.m_hp)
            {
                return;
            }
            //伤害血量以服务端为标准 直接更新显示
            m_carData.m_hp = hp;
            m_creatureData.m_currentHP = hp;
        }
    }

    public override void HandleDeath()
    {
        // The robbed flag makes the death logic run once; later calls return here.
        if (((RTBusinessCarData)m_rtObjectData).m_hasRob)
        {
            return;
        }

        m_isDizziness = false;
        m_isFrozen = false;

        m_attackedInfoList.Clear();
        m_fightLogic.ClearAttack(true);
        SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise, -1, false);
        // The car is put back into Move instead of a death state, so it keeps driving its path
        // after being robbed.
        CreatureState = CreatureGameState.CGS_Move;
        ClearCurrrentBuffList();

        EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterRemoveHP, m_rtObjectData);

        //标记为被抢
        ((RTBusinessCarData)m_rtObjectData).m_hasRob = true;
        m_rtObjectData.m_isShowHP = false;

        if (m_treasureBox != null)
        {
            TortaDorTools.SetActive(m_treasureBox, false);
        }

        // Listeners receive the car data to react to the rob.
        EventSys.Instance.AddEvent(EEventType.CountryYabiaoRob, m_carData);
    }

    /// <summary>
    /// Forces the animator into the death state and announces the car's ID before the base cleanup
    /// runs.
    /// </summary>
    protected override void HandleDieAnimEnd()
    {
        m_animMgr.AnimState = CreatureGameState.CGS_Death;

        EventSys.Instance.AddEventNow(EEventType.RTMonsterDeath, m_rtObjectData.m_ID);

        base.HandleDieAnimEnd ();
    }

    public override void OnClicked()
    {
        base.OnClicked();

        // A car of the player's own country cannot be locked. Only cars of other countries post a
        // manual lock request.
        if (m_carData.m_country == CCountrySys.Instance.m_countryInfo.m_country)
        {
            return;
        }

        EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, this, PVPSkillLockType.Manually);
    }

    public override void Release()
    {
        // Clears the HP bar and any target lock before the base release. Setting m_isBorn false
        // marks the data as no longer tied to a live car.
        EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterRemoveHP, m_rtObjectData);
        EventSys.Instance.AddEventNow(EEventType.Country_Die_removeLock, this);

        (m_rtObjectData as RTBusinessCarData).m_isBorn = false;
        base.Release ();
    }

    /// <summary>
    /// If there is no AI yet, or the AI has no PathMove state, the path is stored in m_tmpPath and
    /// m_tmpState. Otherwise, when needClear is set and the list is not empty, the car first jumps
    /// to posList[0]; then the AI switches to PathMove and receives the list.
    /// </summary>
    public void AddWayPoint(List<Vector3> posList,bool needClear)
    {
        if (m_fightLogic == null)
        {
            m_tmpPath = posList;
            m_tmpState = needClear;
            return;
        }
        RTObjectAI rtobjAi = m_fightLogic as RTObjectAI;
        var pathAI = rtobjAi.GetStateByType(RTObjectAI.StateType.PathMove);
        if (pathAI != null )
        {
            if (needClear && posList.Count > 0)
            {
                m_currentTrans.position = posList[0];
            }

            rtobjAi.ChangeState(RTObjectAI.StateType.PathMove);
            (pathAI as RTPathMoveState).AddWayPoint(posList, needClear);
        }
        else
        {
            m_tmpPath = posList;
            m_tmpState = needClear;
        }
    }

    /// <summary>
    /// 发送伤害
    /// </summary>
    /// <param name="damage"></param>
    void SendRTBusinessCarHPNotify(int damage)
    {
        // Builds an escort-attack packet with the car's uid and the predicted damage and sends it,
        // passing null as the last argument.
        CSPackageBody body = new CSPackageBody();

        {
            body.escortAttack = new CSEscortAttack();
            body.escortAttack.car_id = m_carData.m_uid;
            body.escortAttack.damage = damage;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ESCORT_ATTACK, body, null);
        }
    }
}
