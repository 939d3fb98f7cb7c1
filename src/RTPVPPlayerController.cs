/*
 * Drives a player character in real-time PVP from synchronized network data rather than local
 * input. SyncState and SyncEulerAngles apply received movement and facing to the CRTPVPPlayer.
 * SyncInput turns a received skill message into HandleInput, which either forwards a skill event
 * or picks the combo with the given skill id and arms it under key "X". Update then lets
 * UpdateAttack play the armed attack through PlayAttack, which plays the fight animation, tracks
 * charge-skill timing and queues attack info. The targeting overrides choose the local player and
 * the auto-focus set based on group membership.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;

public class RTPVPPlayerController : PlayerControllerBase
{
	private Transform m_weaponNodeTrans;
	private const string M_WEAPON_PREFAB_PATH = "Prefab/Weapon/";
	float timeTotal = 0.0f;
    private GameState m_gameState;

    private bool m_isCameraStopMove = false;
    private float m_speed;

    private List<DoorUpdateStuct> m_doorList = new List<DoorUpdateStuct>();

    GameObject m_weapon;

	int m_callCardIndex;

	private int m_currentClientKey;
	private float m_chargeDurationTime;
	private float m_chargeskillCurTime;

	protected void Start()
	{
		base.Start ();
		m_speed = 6.525f;
 	}
	
	/// <summary>
	/// Casts the creature to CRTPVPPlayer and forwards the state. When player data exists for its
	/// rid, the loading controller's mesh is then shown, so a synced player becomes visible.
	/// </summary>
	public void SyncState(int state, float speed, float speedBonus, int direction, Vector3 pos,float angelY=0)
	{
		CRTPVPPlayer rtpp = m_creature as CRTPVPPlayer;

		rtpp.SyncState((Creature.CreatureGameState)state, speed, speedBonus, direction, pos,angelY);


		
		CRTPVPPlayerData playerdata = RealTimePVPSys.Instance.m_data.GetPlayerByRid (rtpp.m_rid);
		if (playerdata != null) {
			playerdata.m_createLoadingController.ShowOrHideMeshRender (true);
		}


	}

	/// <summary>
	/// Lighter overload that forwards only a direction and position.
	/// </summary>
	public void SyncState(int dir, Vector3 pos)
	{
		(m_creature as CRTPVPPlayer).SyncInputPos (dir, pos);
	}

	public void SyncEulerAngles(float rotationY)
	{
		// Sets yaw only; pitch and roll are forced to zero.
		m_currentTrans.eulerAngles = new Vector3 (0, rotationY, 0);
	}

    public void SyncInput(int input, PvpSkillInfo skillinfo, Possition pos, Position targetPos, int prepareType)
	{
		// Nothing happens without skill info. When player data exists, the mesh is shown and, for
		// a mounted player, SceneManager is told to handle the mount status with both flags false.
		if (skillinfo != null) {
			CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
			if ( data != null)
			{
				data.m_createLoadingController.ShowOrHideMeshRender(true);

				if(data.m_rtPlayer.MountSo!=null)
				{
                    SceneManager.Instance.HandleMountStausPlayerChangeInCountry(data.m_rtPlayer.m_rid, false, false);
				}


			}
		


			HandleInput(input, skillinfo.id, skillinfo.step, skillinfo.key, prepareType, pos, targetPos);
		}
	}

	
	public void HandleInput(int input, int skillID, int step, int key, int prepareType, Possition pos, Position targetPos = null)
	{
		// The key is stored first so GetCurrentAttack can stamp it on cloned combos.
		m_currentClientKey = key;
		// A nonzero input is forwarded as a SkillMessageType.
		if (input != 0 ) {
			HandleEvent((SkillMessageType)input, prepareType);
			// When a charge skill is interrupted, the fraction charged is the elapsed time divided
			// by the duration. Started at 10.0 with a duration of 2.0 and interrupted at 11.0, it
			// gives 0.5; a zero duration gives 0. The charge timing is then cleared.
			if ( input == (int)SkillMessageType.SKILL_INTERRUPT && m_currentSkill != null && m_currentSkill.m_chargeSkillType )
			{
				float chargePrecent = 0.0f;
				if ( m_chargeDurationTime != 0 )
				{
					chargePrecent = (GameRoot.m_gameTime - m_chargeskillCurTime)/m_chargeDurationTime;
				}
				HandleChargeSkillDamage(chargePrecent,m_creature.m_rid);
				m_chargeDurationTime = 0;
				m_chargeskillCurTime = 0;
			}
		}
		else
        {
			// Input 0 selects an attack by skill id; with no target position the distance is 0.
			CRTPVPPlayer rtpp = m_creature as CRTPVPPlayer;
            float distance = 0.0f;
            if (targetPos != null) {
                distance = Vector3.Distance(Vector3Util.Vector3(pos), Vector3Util.Vector3(targetPos));
            }

            CCombo combo = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, rtpp.m_weapon.m_tableData.set, "X", distance, m_creature.m_creatureData.m_name, false);
            
            // Walks the chain from its start through m_nextAttack to find the received skill id.
            for (CCombo tmp = combo; null != tmp; tmp = tmp.m_nextAttack)
            {
                if (tmp.m_skillID == skillID)
                {
                    m_currAttack = tmp;
                    break;
                }
            }

            // Falls back to the chain start only when m_currAttack is still null; an attack
            // already held stays in place.
            if (null == m_currAttack)
            {
                m_currAttack = combo;
            }

			if (m_currAttack != null)
			{
				m_currAttack.SetClientKey (key);
                // Arming key "X" makes the next UpdateAttack play this attack.
                m_pressAttackKey = "X";
			}
		}
	}

	public  void Update()
	{
		// A dead character skips attack handling and the base update alike.
		if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Death) {
			return;
		}
		UpdateAttack();
		UpdateAttackEffect();
		base.Update();
	}

    protected void LateUpdate()
    {
    }
	

	private void UpdateAttack()
	{
		// isAnimPlaying is false with no attack, true when the attack has no skill, and otherwise
		// true only inside the skill's hard time window.
		bool isAnimPlaying = true;
        if (null == m_currAttack)
        {
            isAnimPlaying = false;
        }
        else if (null != m_currAttack && null != m_currAttack.m_skill)
        {
			isAnimPlaying = IsInTime(m_animMgr.m_playAnimTime,m_currAttack.m_skill.m_hardTime.x,m_currAttack.m_skill.m_hardTime.y);
        }

		if ( m_pressAttackKey != "" )
		{
			// Key "X" with a skill plays at once and clears the armed attack, whatever the hard
			// time.
			if (m_pressAttackKey.Equals("X")) {
                if (null != m_currAttack && null != m_currAttack.m_skill)
                {
					m_currentSkill = m_currAttack.m_skill;
                    PlayAttack();
					m_currAttack = null;

                    return;
                }
			} else {
				// Other keys advance only after the hard time ends: to the first attack when there
				// is no chain to follow or the key differs from the trigger, otherwise to the
				// next.
				if ( !isAnimPlaying ) {
					if ( m_currAttack == null || m_currAttack.m_nextAttack == null || m_pressAttackKey != m_currAttack.m_triggerKey)
					{
						GotoFirstAttack();
					}
					else
					{
						GotoNextAttack();
					}
				}
			}
        }
		else if (m_pressAttackKey == "" || isAnimPlaying)
		{
			// Reached only with an empty key.
			CheckResetAttack();
		}
	}
	
	protected override CCombo GetCurrentAttack(string pressKey, bool onlyCalculate = false)
	{
		int index = 0;
        // Advance, ShiMenXi and guild kill keys always use weapon index 0; other keys use the
        // current weapon index.
        if (pressKey == ((int)KeyEvtState.KeyAdvance).ToString() || pressKey == ((int)KeyEvtState.KeyShiMenXi).ToString() || pressKey == ((int)KeyEvtState.KeyGuildActivityKill).ToString())
        {
			index = 0;
        }
        else
        {
			index = m_currentWeaPonIndex;
        }

        CCombo currentAttack = null;
        if (pressKey == ((int)KeyEvtState.KeySkillOfVocation).ToString())
        {
			// The vocation skill comes from PSkillSys's weapon list and is cloned without a client
			// key.
			currentAttack = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, index, ((int)KeyEvtState.KeySkillOfVocation).ToString());
			if (null != currentAttack)
			{
				currentAttack = currentAttack.Clone();
			}
        }
        else
        {
			// Other keys use the distance to the monster focus target, and each result is cloned
			// and stamped with the last received client key; no match returns null.
			float distance = CAutoFocusTarget.m_monsterTarget.GetAttackDistance(m_currentTrans);
			currentAttack = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, index, pressKey, distance, m_creature.m_creatureData.m_name);
			if (null == currentAttack)
            {
                return null;
            }
			currentAttack = currentAttack.Clone();
			currentAttack.SetClientKey(m_currentClientKey);
        }

		return currentAttack;
	}

	protected override void PlayAttack()
	{
		// Stops in victory, while invisible, or without a current skill.
		if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Victory) {
			return;
		}

		CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);

		if (data != null && data.Invisible)
		{
			return;
		}
		
        if (null == m_currentSkill)
        {
            return;
        }

        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;
		if ( m_currentSkill.m_chargeSkillType)
		{

			m_isSkillInterrupt = false;
		}


        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);

        if (m_pressAttackKey == ((int)KeyEvtState.KeyX).ToString() ||
        m_pressAttackKey == ((int)KeyEvtState.KeyY).ToString() ||
        m_pressAttackKey == ((int)KeyEvtState.KeyA).ToString() ||
        m_pressAttackKey == ((int)KeyEvtState.KeyV).ToString() ||
        m_pressAttackKey == ((int)KeyEvtState.KeyAdvance).ToString() ||
        m_pressAttackKey == ((int)KeyEvtState.KeyShiMenXi).ToString() ||
        m_pressAttackKey == ((int)KeyEvtState.KeyGuildActivityKill).ToString() ||
        m_pressAttackKey == ((int)KeyEvtState.KeyJX).ToString()
        )
        {
			HandleSpecialSkill();
			// For a charge skill, buffs are collected. Charge timing starts only before release
			// and when the charge time is positive; HandleInput reads it on interrupt. After
			// release, the cooldown is added.
			if(m_currAttack.m_skill.m_chargeSkillType )
			{
				m_chargeSkillBuffId.AddRange(m_currAttack.m_skill.m_buffID);
				if ( !m_isChargeSkillRelease )
				{
					if ( m_currAttack.m_skill.m_chargetSkillTime > float.Epsilon )
					{
						isChargetSkill = true;
						m_chargeDurationTime = m_currAttack.m_skill.m_chargetSkillTime;
						m_chargeskillCurTime = GameRoot.m_gameTime;
					}
				}
				m_chargekey = m_currAttack.m_triggerKey;

				if(m_isChargeSkillRelease)
				{
					AddCD(m_chargekey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
				}
			}

            // Clearing the key when there is no next attack ends the combo.
            if (null == m_currAttack.m_nextAttack)
            {
                m_pressAttackKey = "";
            }
            // Skills with a nonzero duration are queued as repeated info and return early,
            // skipping AddAttackInfoList.
            if (m_currAttack.m_skill.m_duration != 0)
            {
				if ( m_isChargeSkillRelease )
				{
					AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, m_chargeskillPrecent);
				}
				else
				{
					AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, 0.0f);
				}
				return;
            }
        }
        else if (m_pressAttackKey == "9")
		{
			// Key "9" resurrects and shows the weapon again; key "12" starts country prepare with
			// the stored prepare type.
			m_creature.CreatureState = Creature.CreatureGameState.CGS_Resurrect;
			m_pressAttackKey = "";

			// 复活动画要重新显示武器
			CheckWeaponMeshRendener();
		}
		else if (m_pressAttackKey == "12")
		{
			m_pressAttackKey = "";
			m_creature.StartCountryPrepare( m_prepareType );
		}
        else
        {
            m_pressAttackKey = "";
        }

		AddAttackInfoList( m_chargeskillPrecent,m_creature.m_creatureData.m_attackSpeedAdd );
	}

	private void HandleSpecialSkill()
	{
		// Only root attacks trigger these: "4" calls CallCard, which does nothing, and "10" sets
		// both change-weapon flags.
		if (m_currAttack.m_isRoot)
		{
			switch (m_pressAttackKey)
			{
			case "4":
				CallCard();
				break;
			case "10":
				m_isChangeWeaponStart = true;
				m_isChangeWeapon = true;
				break;
			}
		}
	}
	
	//召唤卡片
	void CallCard()
    {
	}

	protected override List<GameObject> ChooseTargetList()
	{
		CRTPVPPlayerData attacterCreatureObjectData = RealTimePVPSys.Instance.m_data.GetPlayerByRid (m_creature.m_rid);
		List<GameObject> targetList = new List<GameObject>();
		// The list holds at most the local player's object. It is added only when the attacker's
		// data exists, CountryWarSys says they are not in the same group, and the local player is
		// outside a safe area.
		if ( attacterCreatureObjectData!=null && !CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType,attacterCreatureObjectData.m_countryId,CAccMgr.Instance.Level,attacterCreatureObjectData.Level))
		{
			CRTPVPPlayerData creatureObjectData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
			if(!creatureObjectData.m_isInSafeArea)
				targetList.Add(creatureObjectData.m_gb);
		}
				
		return targetList;
	}

	protected override void HandleChargeSkillRelease()
	{
		// Adds a camera shake after the base release handling.
		base.HandleChargeSkillRelease();
		EventSys.Instance.AddEventNow(EEventType.ShakeCamera, -0.5f, 0.41f);
	}

    #region 角色自动焦点锁定

    protected override CAutoFocusTarget GetAotoFocesTarget()
    {
        CRTPVPPlayerData creatureObjectData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
        if (creatureObjectData != null)
        {
			// A player in the local group focuses the monster target; otherwise the friend target
			// including self; an unknown rid falls back to the monster target.
			if (creatureObjectData.m_group == RealTimePVPSys.Instance.m_data.m_selfGroup)
            {
                return CAutoFocusTarget.m_monsterTarget;
            }
            else
            {
                return CAutoFocusTarget.m_friendIncludeSelfTarget;
            }
        }

        return CAutoFocusTarget.m_monsterTarget;
    }

    #endregion

	protected override int GetCurrentClientKey ()
	{
		// Prefers the armed attack's client key and falls back to the base value otherwise.
		if (m_currAttack != null) {
			return m_currAttack.m_clientKey;
		}
		else
		{
			return base.GetCurrentClientKey ();
		}
	}
}
