/*
 * Drives an area boss in real-time PVP. It takes queued hit records and shows damage feedback only
 * for hits made by the local player or that player's pet. It moves toward positions passed in
 * through SyncPos, which either snaps the transform or gives SetMovePara a target to choose Move
 * or Idle. Each Update then steps the transform forward along m_quaternion, and CorrectDeltaPos
 * turns it toward the target or stops it on arrival. HP arrives through RefreshCreatureStatus,
 * which calls HandleDeath at zero; the death animation is followed by a sinking tween and an
 * RTMonsterDeath event.
 */
using System;
using UnityEngine;
using tortador;
using System.Collections.Generic;

public class RTAreaBoss : RTObject
{
    /// <summary>
    /// Snapshot of a movement target: speed, speed multiplier, position and Euler rotation.
    /// </summary>
    public class SyncData
    {
        public float m_speed;
        public float m_speedBonus;
        public Vector3 m_position;
        public Vector3 m_rotation;
        public int m_step;
        
        /// <summary>
        /// Derives m_rotation from the integer direction through the PVP move helper's
        /// GetEulerAnglesByDirection.
        /// </summary>
        public SyncData(float speed, float speedBonus, Vector3 position, int dir, Creature.CreatureGameState state)
        {
            m_speed = speed;
            m_speedBonus = speedBonus;
            m_position = position;
            m_rotation = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(dir);
        }

        /// <summary>
        /// Leaves m_rotation at its default zero vector, so Equal compares rotation against
        /// (0,0,0).
        /// </summary>
        public SyncData(float speed, float speedBonus, Vector3 position)
        {
            m_speed = speed;
            m_speedBonus = speedBonus;
            m_position = position;
        }

        /// <summary>
        /// Two snapshots match when speed and bonus each differ by at most 0.01 and position and
        /// rotation pass Vector3Util.EqualsLa with a 0.01 tolerance; e.g. speeds 3.000 and 3.008
        /// match, 3.000 and 3.02 do not.
        /// </summary>
        public bool Equal(SyncData sd1)
        {
            return Math.Abs(sd1.m_speed - m_speed) <= 0.01f &&
                Mathf.Abs(sd1.m_speedBonus - m_speedBonus) <= 0.01f &&
                Vector3Util.EqualsLa(sd1.m_position, m_position, 0.01f) &&
                Vector3Util.EqualsLa(sd1.m_rotation, m_rotation, 0.01f);
        }

        public void Print()
        {
            string log = string.Format("speed:{0}, speedBonus:{3}, position:{1}, rotation:{2}", m_speed, m_position, m_rotation, m_speedBonus);
            TortaDorTools.PvpDebug(log);
        }
    }

    #region 成员

    protected Vector3 m_deltaPos = Vector3.zero;
    /// <summary>
    /// Last target position handed to SetMovePara.
    /// </summary>
    protected Vector3 m_desPos = Vector3.zero;
    protected bool m_delaySetIdle = false;
    /// <summary>
    /// Current movement target; null before any sync and after CorrectDeltaPos stops the boss.
    /// </summary>
    protected SyncData m_syncData;

    #endregion

    /// <summary>
    /// Reads and writes m_creatureGameState directly; a state change here triggers nothing else in
    /// this class.
    /// </summary>
    public override Creature.CreatureGameState CreatureState
    {
        get
        {
            return m_creatureGameState;
        }
        set
        {
            this.m_creatureGameState = value;
            
        }
    }

    void Start()
    {
        base.Start();
        // Clears the HP display flag when RTMonsterHPHide fires; DealAttInfoList sets it again on
        // each counted hit.
        EventSys.Instance.AddHander(EEventType.RTMonsterHPHide, delegate(EEventType eventId, object p1, object p2)
        {
            this.m_rtObjectData.m_isShowHP = false;
        });
    }

    public override void Init(RTObjectData rtObjectData)
    {
        // Bails out before base.Init when the GameObject is gone, so nothing below runs.
        if (this.gameObject == null)
            return;
        base.Init(rtObjectData);
        m_rtType = RTObjectMainMgr.RTObjectType.RTAreaBoss;

        CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);

        // From here m_creatureData and m_monsterData refer to the same object, which
        // RefreshCreatureStatus and the cast in HandleDeath rely on.
        m_creatureData = m_monsterData;
        m_speed = m_monsterData.m_moveSpeed;
        CreatureState = CreatureGameState.CGS_Idle;

        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle();
        }
        if (m_fightLogic != null && m_fightLogic.gameObject != null)
        {
            m_fightLogic.gameObject.layer = LayerMask.NameToLayer("Enemy");

            // Only RTMonsterAI fight logic gets its state reset.
            if (m_fightLogic as RTMonsterAI != null)
            {
                ((RTMonsterAI)m_fightLogic).InitState();
            }
        }

        // Movement, sound and tween code read m_currentTrans, so it falls back to this transform
        // when base init left it unset.
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
        TurnOffHighLight();
        ClearAttackedInfo();
        m_isInvincible = false;
        m_bornTime = GameRoot.m_gameTime;

        if (m_monsterData != null)
        {
            List<int> buffIdList = m_monsterData.m_birthBuffId;
            if (buffIdList != null)
            {
                // Birth buffs are applied, then the list in the monster data is emptied, so a
                // later Init with the same data adds none.
                CBuffSys.Instance.AddBuffToBuffSys(buffIdList, this);
                buffIdList.Clear();
            }
        }

    }

    /// <summary>
    /// Hit handling runs before animation and movement on every frame.
    /// </summary>
    void Update()
    {
        UpdateAttacked();
        UpdateAnim();
        HandleAnimalMove();
    }

    protected override void DealAttInfoList()
    {
        //按时间顺序在攻击者的BUFF队列runOperation
        if (m_attackedInfoList.Count > 0)
        {
            // Only one queued hit is handled per call, and it is dequeued even when ignored below,
            // so hits from other players are dropped rather than kept.
            m_currAttackedInfo = m_attackedInfoList.Dequeue();
            //仅本地的人物受击头顶掉血
            if (m_currAttackedInfo.m_AttackerCreature is PetCreature)
            {
                var pet = m_currAttackedInfo.m_AttackerCreature as PetCreature;
                if (pet.m_petData.m_masterRoleID != CAccMgr.Instance.RID)
                {
                    return;
                }
            }
            else if (m_currAttackedInfo.m_AttackerCreature.m_rid != CAccMgr.Instance.RID)
            {
                return;
            }

            int hp = -1;
            // Damage is computed only when CheckIsCountryBorder passes; otherwise hp stays -1 and
            // the next check ends handling of this hit.
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                hp = CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this);
            }

            if (hp == -1)   // 防止是在国战天界，目标又不是公会成员
            {
                return;
            }

            TriggerDamageBuff(m_currAttackedInfo);   // 触发受绿时的BUFF
            SendHitBuffEvt(m_currAttackedInfo);     // 发送受击BUFF触发的消息
            TriggerPauseFrame(m_currAttackedInfo);  // 暂停游戏帧功能

            this.m_rtObjectData.m_isShowHP = true;

            if (m_currAttackedInfo.m_AttackerCreature.m_rid == CAccMgr.Instance.RID ||
                (m_currAttackedInfo.m_AttackerCreature is PetCreature && ((PetCreature)m_currAttackedInfo.m_AttackerCreature).m_petData.m_masterRoleID == CAccMgr.Instance.RID))    // 是己方发出的伤害，才锁定目标
            {
                OpenHighLight();
                // Adds the computed damage to the battlefield data under this boss's ID.
                CBattleFieldData.Instance.AddAreaBossDamaged(this.m_rtObjectData.m_ID, hp);
            }

            // 伤害显示受击声
            string attackSoundName = GetRandomDamageSound(m_currAttackedInfo.m_attInfo);
            SoundManager.instance.PlayGameStateSound(attackSoundName, -1, false, m_currentTrans);

            UpdateHurt();
            EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterAddOrUpdateHP, m_rtObjectData, m_rtObjectData.m_isShowHP);
            EventSys.Instance.AddEventNow(EEventType.Country_MonsterRefreshHp, this, null);
        }
    }

    public override void HandleDeath()
    {
         // Re-entry guard: a further zero-HP update while already dead does nothing.
         if (CreatureState == CreatureGameState.CGS_Death)
         {
             return;
         }
        m_isDizziness = false;
        m_isFrozen = false;
        // Drops pending hit records so no damage feedback plays after death.
        m_attackedInfoList.Clear();
        m_fightLogic.ClearAttack(true);
        SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise, -1);
        CreatureState = CreatureGameState.CGS_Death;
        ClearCurrrentBuffList();
    }

    protected override void HandleDieAnimEnd()
    {
        m_animMgr.AnimState = CreatureGameState.CGS_Death;
        // Sinks the body 2 units below its current position over 4 seconds; RTMonsterDeath with
        // the boss ID is raised only when the tween finishes.
        TweenPosition tp = TweenPosition.Begin(gameObject, 4.0f, new Vector3(m_currentTrans.position.x, m_currentTrans.position.y - 2.0f, m_currentTrans.position.z));
        tp.SetOnFinished(delegate()
        {
            tp.enabled = false;
            EventSys.Instance.AddEventNow(EEventType.RTMonsterDeath, m_rtObjectData.m_ID);
        });
        base.HandleDieAnimEnd();
    }

    public override void OnClicked()
    {
        base.OnClicked();
        EventSys.Instance.AddEvent(EEventType.Country_Lock_Target, this, PVPSkillLockType.Manually);
    }

    public override void Release()
    {
        // Removes this boss's HP display and any lock on it before base cleanup.
        EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterRemoveHP, m_rtObjectData);
        EventSys.Instance.AddEventNow(EEventType.Country_Die_removeLock, this);
        base.Release();
    }

    /// <summary>
    /// When needSetNow is true, it snaps to curposInfo and applies m_quaternion; otherwise
    /// curposInfo is ignored and targetPosInfo becomes a movement target at the current speed with
    /// bonus 0. The current height is kept in both cases.
    /// </summary>
    public void SyncPos(tortador.Possition curposInfo, tortador.Possition targetPosInfo, bool needSetNow = false)
    {
        float curPosY = m_currentTrans.position.y;
        if (needSetNow)
        {
            m_currentTrans.position = new Vector3(curposInfo.x, curPosY, curposInfo.z);
            m_currentTrans.rotation = m_quaternion;
        }
        else
        {
            float speed = m_speed;
            SyncData sd = new SyncData(speed, 0, new Vector3(targetPosInfo.x, curPosY, targetPosInfo.z));
            SetMovePara(sd);
        }
    }

    /// <summary>
    /// Works like the other overload, except that both the snap and the target come from
    /// targetPosInfo.
    /// </summary>
    public void SyncPos(tortador.Possition targetPosInfo, bool needSetNow = false)
    {
        if (needSetNow)
        {
            m_currentTrans.position = new Vector3(targetPosInfo.x, m_currentTrans.position.y, targetPosInfo.z);
            m_currentTrans.rotation = m_quaternion;
        }
        else
        {
            float speed = m_speed;
            SyncData sd = new SyncData(speed, 0, new Vector3(targetPosInfo.x, m_currentTrans.position.y, targetPosInfo.z));
            SetMovePara(sd);
        }
    }

    private void SetMovePara(SyncData sd)
    {
        // While a fight skill is running, new targets are discarded, not stored for later.
        if (m_creatureGameState == CreatureGameState.CGS_Fight && m_fightLogic != null && m_fightLogic.m_currentSkill != null)
        {
            return;
        }
        m_syncData = sd;
        Vector3 deltaPos = sd.m_position - m_currentTrans.position;
        m_desPos = sd.m_position;
        // The threshold applies to squared distance: a target 0.3 units away gives 0.09 and stays
        // Idle, while 0.32 gives about 0.102 and starts Move.
        if (deltaPos.sqrMagnitude >= 0.1f)
        {
            CreatureState = CreatureGameState.CGS_Move;
        }
        else
        {
            CreatureState = CreatureGameState.CGS_Idle;
        }
        m_delaySetIdle = false;
    }

	/// <summary>
	/// Movement is allowed whenever PVPDontControlState is false; when it is true, the boss can
	/// move only in a fight whose current skill has a positive move speed.
	/// </summary>
	protected bool CheckCanMove()
	{
		if (!PVPDontControlState())
		{
			return true;
		}

		if (m_creatureGameState == CreatureGameState.CGS_Fight && m_fightLogic != null && m_fightLogic.m_currentSkill != null && m_fightLogic.m_currentSkill.m_moveSpeed > 0.0f)
		{
			return true;
		}

		return false;
	}

    protected void CorrectDeltaPos()
    {
        if (m_syncData != null)
        {
            Vector3 deltaPos = m_syncData.m_position - m_currentTrans.position;
            // Stops within about 0.316 units (squared 0.1), or when the target lies more than 90
            // degrees from the facing direction because the boss has stepped past it; clearing
            // m_syncData ends correction until the next SetMovePara.
            if (deltaPos.sqrMagnitude < 0.1f || Vector3.Angle(m_currentTrans.forward, deltaPos) > 90.0f)
            {
                CreatureState = CreatureGameState.CGS_Idle;
                m_syncData = null;
            }
            else
            {
                // Facing is computed on the XZ plane only, so height differences never tilt the
                // boss; the 0.00001 guard avoids calling LookRotation with a zero vector.
                Vector3 target = new Vector3(m_syncData.m_position.x, 0, m_syncData.m_position.z);
                Vector3 cur = new Vector3(m_currentTrans.position.x, 0, m_currentTrans.position.z);
                if ((target - cur).sqrMagnitude > 0.00001f)
                {
                    m_quaternion = Quaternion.LookRotation(target - cur);
                }
            }
        }
    }

    protected override bool HandleAnimalMove()
    {
        // Dead bosses neither move nor turn; the method returns true in every case.
        if (CreatureState == CreatureGameState.CGS_Death)
        {
            return true;
        }
        HandleMoveFunc();
        return true;
    }

    /// <summary>
    /// Always takes the snapshot's speed and bonus, but turns to its rotation and records
    /// m_deltaPos only when both are positive.
    /// </summary>
    protected void SyncPosition(SyncData sd)
    {
        m_speed = sd.m_speed;
        m_speedBonus = sd.m_speedBonus;
        if (m_speed > 0.0f && m_speedBonus > 0.0f)
        {
            m_currentTrans.eulerAngles = sd.m_rotation;
            m_quaternion = m_currentTrans.rotation;
            m_deltaPos = sd.m_position - m_currentTrans.position;
        }
    }

    protected virtual void HandleMoveFunc()
    {
        if (CheckCanMove())
        {
            if (this.CreatureState == CreatureGameState.CGS_Move)
            {
                m_currentTrans.rotation = this.m_quaternion;
                // Moves along local forward by speed times bonus per second; e.g. speed 4 and
                // bonus 1.5 at 0.02 s per frame move 0.12 units that frame.
                Vector3 tempvec3 = m_currentTrans.TransformDirection(Vector3.forward * this.m_speed * this.m_speedBonus);
                m_currentTrans.position += tempvec3 * Time.deltaTime;
            }
            // Runs after the step, so an overshoot made this frame is caught at once by the angle
            // check.
            CorrectDeltaPos();
        }
    }

    public void RefreshCreatureStatus(long hp)
    {
        // Writes the new HP and refreshes the HP display, then reads the value back through
        // m_creatureData to trigger death at zero or below.
        m_monsterData.m_currentHP = hp;
        EventSys.Instance.AddEventNow(EEventType.Country_RTMonsterAddOrUpdateHP, m_rtObjectData, m_rtObjectData.m_isShowHP);

        if (m_creatureData.m_currentHP <= 0)
        {
            HandleDeath();
        }
    }

    /// <summary>
    /// 是否是陵墓玛瑙宝箱
    /// </summary>
    /// <returns></returns>
    public bool IsTreasureMonster()
    {
        // The cast throws InvalidCastException if the data is not RTAreaBossData.
        return ((RTAreaBossData)m_rtObjectData).m_isTreasureMonster;
    }

    /// <summary>
    /// 是否是自己的陵墓玛瑙宝箱
    /// </summary>
    /// <returns></returns>
    public bool IsSelfTreasureMonster()
    {
        return ((RTAreaBossData)m_rtObjectData).m_isSelfTreasureMonster;
    }
}
