using System;
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class CBuffSys :  ISystem
{
	/// <summary>
	/// Set from GameRoot in Init rather than in a constructor, so code that reaches
	/// CBuffSys.Instance before Init runs gets null.
	/// </summary>
	public static CBuffSys Instance;
	/// <summary>
	/// Refetched at each BuffInit or BuffGuildWarInit and only tested for null there; the card
	/// lookups themselves go through CCardSys.Instance.
	/// </summary>
	private CCardSys m_cardSys;
	/// <summary>
	/// Assigned in Init; UpdateIco, AddFx and UpdateUIHp raise events through it, so those paths
	/// need Init to have run.
	/// </summary>
	private EventSys m_eventSys;
	/// <summary>
	/// The live buffs, ticked by UpdateEfficientBuff every frame. Entries join only through
	/// AddToEfficientBuffList; apart from ClearBuff's Clear and the in-place replacement in
	/// UpdateEfficientBuffList, they leave only through the two RemoveFromEfficientBuffList
	/// overloads.
	/// </summary>
	private List<BuffData> m_efficientBuffList = new List<BuffData>();
	/// <summary>
	/// Handed out by GetInitedBuffList and emptied by ClearBuff; callers get the list itself, not a
	/// copy.
	/// </summary>
	private List<BuffData> m_initBuffList = new List<BuffData>();
	/// <summary>
	/// Cooldown records: for each buff id and carrier pair, the game time at which CheckAddBuff
	/// last let that buff through. ClearBuff empties it, which restarts every cooldown.
	/// </summary>
	private Dictionary<CBuffCDID, float> m_buffCDDic = new Dictionary<CBuffCDID, float>();
	/// <summary>
	/// Buffs that CheckBuff held back because the local side was not ready or the target stood in a
	/// safe area. HandleAddRestoreSafeAreaBuff replays them once through CheckAddBuff and then
	/// empties the list.
	/// </summary>
	private List<BuffData> m_restoreWhenSafeAreaBuffLs = new List<BuffData>();
	/// <summary>
	/// True between the peerless begin and end events and reset when a player dies; while true,
	/// started timed buffs stop ageing and the player takes no damage from damage buffs.
	/// </summary>
	private bool isInPeerless;

	/// <summary>
	/// Raised and lowered by the PauseFrame and PauseFrameEnd event handlers.
	/// </summary>
	private bool isInPauseFrame;

	/// <summary>
	/// How many times each damage trigger buff id has fired recently; every increment schedules the
	/// key's removal five frames later, which resets its count.
	/// </summary>
	private Dictionary<int, int> m_DamagebuffDic = new Dictionary<int, int>();

	private bool m_isInit;

	private bool m_isMiss;

	/// <summary>
	/// Set by CaculateDamageValue to whether the last formula-based damage roll was a critical hit.
	/// </summary>
	private bool m_isCriticaled;

	/// <summary>
	/// Effect types whose duration shrinks with repeated application (m_ccTimes). Filled in Init
	/// from ten configuration slots, leaving out slots whose value is zero.
	/// </summary>
	private List<int> subBuffTypes = new List<int>();

	/// <summary>
	/// How many applications at the start of each cycle keep the full duration; the default is
	/// overwritten in Init from configuration.
	/// </summary>
	public int preSubConstant = 3;

	public int subConstant = 4;

	/// <summary>
	/// Length of the repeat cycle that m_ccTimes is reduced modulo; overwritten in Init.
	/// </summary>
	public int subConstantTotal = 7;

	/// <summary>
	/// Buff added to the carrier when an application lands on the last step of the cycle;
	/// overwritten in Init.
	/// </summary>
	public int subConstantBuffId = 13000;

	/// <summary>
	/// Scratch list of buff id and card id pairs. BuffInit and BuffGuildWarInit clear and refill
	/// it, then InitCardBuff consumes it; ClearBuff also empties it.
	/// </summary>
	private List<CardBuff> buff_idList = new List<CardBuff>();

	private const float DefaultMoveSpeed = 1f;
	
	private const float DefaultAttackSpeed = 1f;
	
	private const float DefaultBloodReturnCoef = 1f;

	/// <summary>
	/// Order matters here: Instance is set before base.Init, the event handlers are registered
	/// next, and only then are the repeat-cycle constants read, replacing the field defaults.
	/// </summary>
	public   override void Init()
	{
		Instance = GameRoot.GetGameSystem<CBuffSys>();

		base.Init();
		
		m_eventSys = GameRoot.GetGameSystem<EventSys>();
		
		InitBuff();

		preSubConstant = (int)ConstantsData.GetValue(501582);
		subConstant = (int)ConstantsData.GetValue(501584);
		subConstantTotal = (int)ConstantsData.GetValue(501580);
		subConstantBuffId = (int)ConstantsData.GetValue(501583);
		// Walks the ten consecutive configuration keys starting at 501570; each nonzero value is
		// taken as an effect type that gets shrinking duration, and zero marks an empty slot.
		for(int i = 501570; i < 501580; ++i)
		{
			var subBuffType = (int)ConstantsData.GetValue(i);
			if(subBuffType != 0)
			{
				subBuffTypes.Add(subBuffType);
			}
		}
	}
	
	/// <summary>
	/// Reverts and drops every live buff before the base class releases, so attribute and state
	/// changes made by buffs are undone on the creatures that still hold them.
	/// </summary>
	public   override void Release()
	{
		ClearBuff();
		
		base.Release();
	}

	/// <summary>
	/// Returns the internal list itself, so a caller that changes it changes this system's state.
	/// </summary>
	public List<BuffData> GetInitedBuffList()
	{
		return m_initBuffList;
	}
	
	/// <summary>
	/// Registers the event handlers that let other systems start, trigger and clear buffs. Each
	/// lambda casts p1 and p2 straight to the expected type, so whoever raises these events must
	/// pass exactly those types or the cast throws.
	/// </summary>
	public void InitBuff()
	{
		EventSys.Instance.AddHander(EEventType.BuffInit, (id, p1, p2) => BuffInit((Creature)p1, (PVPTeam)p2));
		EventSys.Instance.AddHander(EEventType.BuffTrigger, (id ,p1, p2) => HandleConditionTriggerBuff((BuffData)p1));
		EventSys.Instance.AddHander(EEventType.BuffDieClear, (id, p1, p2) => HandleCreatureDeathClear((Creature)p1, (int)p2));
		EventSys.Instance.AddHander(EEventType.BuffSkillClear, (id, p1, p2) => HandleSkillBuffClear((List<int>)p1));
		EventSys.Instance.AddHander(EEventType.BuffClearAfterBossDie, (id, p1, p2) => ClearBuff());
		// Peerless begin and end only flip the flag; UpdateEfficientBuff, HandleSkillDamage and
		// BloodReturn read it.
		EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessBegin,(id, p1, p2) => { isInPeerless = true; });
		EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessEnd,(id, p1, p2) => { isInPeerless = false; });
    	// p1 must be a boxed long account id; p2 stays an object and is tested in the handler for
    	// a boolean true.
    	EventSys.Instance.AddHander(EEventType.RTPVP_SelfReadyAddBuff,(id, p1, p2) => HandleAddRestoreSafeAreaBuff((long) p1, p2));
		EventSys.Instance.AddHander(EEventType.BuffInitMainCity,(id, p1, p2) => 
		{
			InitPlayerBuff();
		});

		EventSys.Instance.AddHander(EEventType.PauseFrame,(id, p1, p2) => { isInPauseFrame = true; });
		EventSys.Instance.AddHander(EEventType.PauseFrameEnd,(id, p1, p2) => { isInPauseFrame = false; });

		// Both flags start false so a fresh registration never inherits an earlier peerless or
		// pause state.
		isInPeerless = false;

		isInPauseFrame = false;
	}
	
	/// <summary>
	/// Raises BuffClearFightLeave at once, then, unless isRTPVPEnter is true, reverts every live
	/// buff through RemoveCurrentBuff. With isRTPVPEnter true the entries are simply dropped, so
	/// their attribute and state changes stay on the creatures. Either way the live list, the
	/// cooldown records and the card buff scratch list end up empty.
	/// </summary>
	public void ClearBuff(bool isRTPVPEnter = false)
	{
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.BuffClearFightLeave,null,null);

		if(!isRTPVPEnter)
		{
			// The decrement and increment cancel, so i stays 0 and each pass handles the head of
			// the list; RemoveCurrentBuff takes that entry out, the next one moves to index 0, and
			// the loop ends when the list is empty.
			for(int i = 0;i < m_efficientBuffList.Count;i--,i++)
			{
				RemoveCurrentBuff(m_efficientBuffList[i],false);
			}
		}

		// Clearing the cooldown dictionary means every buff can be added again at once after a
		// clear.
		m_efficientBuffList.Clear();
		m_initBuffList.Clear();
		m_buffCDDic.Clear();
		buff_idList.Clear();
	}
	
	/// <summary>
	/// Dispatches on the clear policy sent with BuffDieClear: 0 removes some buffs the creature
	/// carries, 1 also removes buffs it caused, 2 drops matching entries without reverting them.
	/// Any other value removes nothing. A dying player also leaves peerless mode.
	/// </summary>
	private void HandleCreatureDeathClear(Creature creature, int type)
	{
		if(creature is CPlayer)
		{
			this.isInPeerless = false;
		}

		switch(type)
		{
			case 0:
				RemoveBuffType0(creature);
				break;
			case 1:
				RemoveBuffType1(creature);
				break;
			case 2:
				RemoveBuffRTPVP(creature);
				break;
		}
	}

	/// <summary>
	/// Walks backwards because RemoveCurrentBuff removes the current entry; counting down leaves
	/// the indices still to visit unchanged.
	/// </summary>
	private void RemoveBuffType0(Creature creature)
	{
		for(int i = m_efficientBuffList.Count - 1; i >= 0; i--)
		{
			// Inside the country border every buff the creature carries goes. Elsewhere a buff
			// goes when it is neither an effect-damage buff nor centred on an effect, or when its
			// carrier is a monster; && binds tighter than ||, so the monster test stands on its
			// own.
			if(RealTimePVPSys.Instance.CheckIsCountryBorder() || 
				((m_efficientBuffList[i].m_buff.m_effectTarget != (int)BuffTargetType.BTT_EffectDamage) && m_efficientBuffList[i].m_centerType != BuffData.EnumCenterType.ECT_EffectCenter || m_efficientBuffList[i].m_carrierCreature is CMonster))
			{
				if(m_efficientBuffList[i].m_carrierCreature == creature)
				{
					RemoveCurrentBuff(m_efficientBuffList[i], false);
				}
			}
		}
	}
	
	/// <summary>
	/// Like RemoveBuffType0 but also takes buffs the creature cast on others; the literal 4 is
	/// BuffTargetType.BTT_EffectDamage, and there is no separate monster case.
	/// </summary>
	private void RemoveBuffType1(Creature creature)
	{
		for(int i = m_efficientBuffList.Count - 1; i >= 0 ; i--)
		{
			if(RealTimePVPSys.Instance.CheckIsCountryBorder() || (m_efficientBuffList[i].m_buff.m_effectTarget != 4 && m_efficientBuffList[i].m_centerType != BuffData.EnumCenterType.ECT_EffectCenter))
			{
				if(m_efficientBuffList[i].m_carrierCreature == creature || m_efficientBuffList[i].m_fromCreature == creature)
				{
					RemoveCurrentBuff(m_efficientBuffList[i], false);
				}
			}
		}
	}

	/// <summary>
	/// Drops matching entries from the live list only: no effect is reverted and no fx or icon
	/// clear events are raised, unlike RemoveCurrentBuff.
	/// </summary>
	private void RemoveBuffRTPVP(Creature creature)
	{
		for(int i = m_efficientBuffList.Count - 1; i >= 0 ; i--)
		{
			if(m_efficientBuffList[i].m_carrierCreature == creature || m_efficientBuffList[i].m_fromCreature == creature)
			{
				RemoveFromEfficientBuffList(m_efficientBuffList[i]);
			}
		}
	}
	
	/// <summary>
	/// Called when weapons change: drops the creature's buffs tied to weapon type `type`, or whose
	/// damage type does not match the weapon type now in use, and then removes pending buffs for the
	/// current main weapon set.
	/// </summary>
	public void HandleWeaponTypeBuff(int type, Creature creature)
	{
		// Forward loop: after RemoveCurrentBuff takes entry i out, the next entry slides into i,
		// so the i-- makes the loop look at that slot again.
		for(int i = 0; i < m_efficientBuffList.Count; i++)
		{
			BuffData data = m_efficientBuffList[i];
			if(data.m_carrierCreature == creature && data.m_buff.m_weaponType == type)
			{
				RemoveCurrentBuff(data, false);
				i--;
			}
			else if(data.m_carrierCreature == creature && !CheckBuffSuitCurUseWeaponType(data, false))
			{
				RemoveCurrentBuff(data, false);
				i--;
			}
		}

		// Then clears waiting buffs on the creature whose weapon type equals the main weapon set
		// now reported by EquipSys, with the same i-- step after each removal.
		for(int i = 0; i < creature.m_initBuffList.Count; i++)
		{
			if(creature.m_initBuffList[i].m_buff.m_weaponType == EquipSys.Instance.GetCurMainWeaponSet())
			{
				creature.m_initBuffList.Remove(creature.m_initBuffList[i]);
				i--;
			}
		}
	}

	/// <summary>
	/// Collects the buff ids of every callable card's unlocked skills and of other cards' wake-up
	/// skills into buff_idList, then hands them to InitCardBuff with the current main weapon set.
	/// Nothing happens during a cutscene, and buff_idList keeps its old contents in that case.
	/// </summary>
	public void BuffInit(Creature target, PVPTeam team_id = PVPTeam.self, bool isCountryBorder = false)
	{
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			return;
		}

		// If the card system is missing, buff_idList stays empty after the Clear below, so the
		// final InitCardBuff adds nothing.
		m_cardSys = GameRoot.GetGameSystem<CCardSys>();
		buff_idList.Clear();
		
		if(m_cardSys != null)
		{
			var canCallCardList = CCardSys.Instance.GetCanCallCardLs(team_id);

			// In the country border, or when the caller forces it, the card list is replaced by
			// entry 21 of m_cardTeamList whatever team_id says.
			if (isCountryBorder || RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				canCallCardList = CCardSys.Instance.m_cardTeamList[21];
			}

			CCardSys.CCard card = null;
			if(canCallCardList != null)
			{
				for(int i = 0; i < canCallCardList.Count; i++)
				{
					// Own cards are resolved by GetEnableCardByID, every other team's by
					// GetEnemyCard.
					if(team_id == PVPTeam.self)
					{
						card = CCardSys.Instance.GetEnableCardByID(canCallCardList[i]);
					}
					else
					{
						card = CCardSys.Instance.GetEnemyCard(canCallCardList[i]);
					}
					
					for(int j = 0; j < card.m_skillList.Count; j++)
					{
						var cardSkill = card.m_skillList[j];

						// Skill buffs count only once the card's star level reaches the skill's
						// opening star level: a 3-star card contributes nothing from a skill that
						// opens at 4 stars.
						if(card.m_starLevel >= cardSkill.m_openStarLv)
						{
							for(int k = 0; k < cardSkill.m_skill.buff.Count; k++)
							{
								buff_idList.Add(new CardBuff(cardSkill.m_skill.buff[k], card.m_id));
							}
						}
					}

					// 加其他卡牌的变身技能的buff
					var wakeUpSkillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(card.m_id, card.m_wakeUpSort);

					// Wake-up skill buffs of other cards are recorded under this card's id, with
					// no star-level gate.
					for (int j = 0; j < wakeUpSkillList.Count; j++)
					{
						var skill = CCardSys.Instance.GetResCardSkill(wakeUpSkillList[j]);
						for (int k = 0; k < skill.buff.Count; k++)
						{
							buff_idList.Add(new CardBuff(skill.buff[k], card.m_id));
						}
					}
				}
			}
		}

		// The weapon set passed here comes from the local EquipSys even when the buffs were
		// gathered for an enemy team.
		InitCardBuff(target, EquipSys.Instance.GetCurMainWeaponSet());
	}

	/// <summary>
	/// Same gathering as BuffInit, but from the combat-use card list and without the star-level
	/// gate: every skill of every listed card contributes its buffs.
	/// </summary>
	public void BuffGuildWarInit(Creature target)
	{
		if (CutSceneSys.Instance.CheckIsInCutScene())
		{
			return;
		}
		
		m_cardSys = GameRoot.GetGameSystem<CCardSys>();
		buff_idList.Clear();
		
		if(m_cardSys != null)
		{
			var canCallCardList = CCardSys.Instance.GetCombatUseCardLs();
			for(int i = 0; i < canCallCardList.Count; i++)
			{
				for(int j = 0; j < canCallCardList[i].m_skillList.Count; j++)
				{
					var cardSkill = canCallCardList[i].m_skillList[j];

					for(int k = 0; k < cardSkill.m_skill.buff.Count; k++)
					{
						buff_idList.Add(new CardBuff(cardSkill.m_skill.buff[k], canCallCardList[i].m_id));
					}
				}

				// 加其他卡牌的变身技能的buff
				var wakeUpSkillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(canCallCardList[i].m_id, canCallCardList[i].m_wakeUpSort);
				for (int k = 0; k < wakeUpSkillList.Count; k++)
				{
					var skill = CCardSys.Instance.GetResCardSkill(wakeUpSkillList[k]);
					for (int l = 0; l < skill.buff.Count; l++)
					{
						buff_idList.Add(new CardBuff(skill.buff[l], canCallCardList[i].m_id));
					}
				}
			}
		}

		InitCardBuff(target, EquipSys.Instance.GetCurMainWeaponSet());
	}

	/// <summary>
	/// Splits the collected card buffs into those applied at once and those parked on the target. A
	/// buff goes to CheckBuff when its conditions pass IsInCondition for BCT_BuffEffect and its
	/// weapon type is 0 or equals weaponType, or when they pass for BCT_GainRage; every other buff
	/// is marked as a card buff and added to target.m_initBuffList to wait for its trigger. Buffs
	/// whose CBuff did not initialise are skipped.
	/// </summary>
	public void InitCardBuff(Creature target, int weaponType)
	{
		for(int i = 0; i < buff_idList.Count; i++)
		{
			var buffObj = new CBuff(buff_idList[i].m_buffID);

			if(buffObj != null)
			{
				if(buffObj.m_hasInitSuc)
				{
					// Target serves as both carrier and target, with no source creature and the
					// card id recorded with the Card cause.
					BuffData data = new BuffData(target, target, buffObj, null, BuffCauseType.Card, buff_idList[i].m_cardID);
					if((IsInCondition(data.m_buff.mConditions, (int)BuffConditionType.BCT_BuffEffect, data.m_carrierCreature) &&
					   (buffObj.m_weaponType == 0 || buffObj.m_weaponType == weaponType)) ||
					   IsInCondition(data.m_buff.mConditions, (int)BuffConditionType.BCT_GainRage, data.m_carrierCreature))
					{
						CheckBuff(data);
					}
					else
					{
						data.m_buff.m_isCardBuff = true;

						target.m_initBuffList.Add(data);
					}
				}
			}
		}
	}

    /// <summary>
    /// Pet version of InitCardBuff: returns early when the pet feature switch is off or during a
    /// cutscene. Buff ids come from the pet skill table entries for skillList; the immediate-apply
    /// test is the same except that only weapon type 0 qualifies, and the cause is None with no
    /// card id.
    /// </summary>
    public void BuffPetInit(Creature target, List<int> skillList)
    {
	    if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet))
	    {
		    return;
	    }
	    
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }

        List<int> buffList = new List<int>();
        ResourceSys gameSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0; i < skillList.Count; i++)
        {
            // The table entry is cast to ResPetSkill without a null test, so every id in skillList
            // must exist in the pet skill table.
            var petSkillData = (ResPetSkill) gameSys.GetEntry<ResPetSkillList>(skillList[i]);
            buffList.AddRange(petSkillData.buff);
        }

        for (int i = 0; i < buffList.Count; i++)
        {
            var buffObj = new CBuff(buffList[i]);

            if (buffObj != null)
            {
                if (buffObj.m_hasInitSuc)
                {
                    BuffData data = new BuffData(target, target, buffObj, null, BuffCauseType.None);
                    if ((IsInCondition(data.m_buff.mConditions, (int) BuffConditionType.BCT_BuffEffect, data.m_carrierCreature) && buffObj.m_weaponType == 0) ||
                        IsInCondition(data.m_buff.mConditions, (int) BuffConditionType.BCT_GainRage, data.m_carrierCreature))
                    {
                        CheckBuff(data);
                    }
                    else
                    {
                        data.m_buff.m_isCardBuff = true;

                        target.m_initBuffList.Add(data);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks up the same pet skill buffs as BuffPetInit and removes them through
    /// HandleSkillBuffClear. That removal matches on buff id alone, so the buff is taken off every
    /// creature carrying it; target is not consulted.
    /// </summary>
    public void BuffPetClear(Creature target, List<int> skillList)
    {
	    if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet))
	    {
		    return;
	    }
	    
        List<int> buffList = new List<int>();

        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }

        ResourceSys gameSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0; i < skillList.Count; i++)
        {
            var petSkillData = (ResPetSkill) gameSys.GetEntry<ResPetSkillList>(skillList[i]);
            buffList.AddRange(petSkillData.buff);
        }

        this.HandleSkillBuffClear(buffList);
    }

	/// <summary>
	/// Entry point for nearly every new buff. During a cutscene, or for buff id 0, nothing happens.
	/// A buff whose conditions pass IsInCondition for type 1 (BCT_BuffEffect) rolls its effect rate
	/// and, on success, goes to CheckBuff. A buff that fails the test is normally parked on its
	/// carrier's m_initBuffList to wait for its trigger; with isFxTrigger it instead rolls the rate
	/// and is applied like a passing buff.
	/// </summary>
	public void HandleConditionTriggerBuff(BuffData buffObject, bool isFxTrigger = false)
	{
		if (CutSceneSys.Instance.CheckIsInCutScene() || buffObject.m_buff.m_id == 0)
		{
			return;
		}
		
		if (!IsInCondition(buffObject.m_conditions, 1, buffObject.m_carrierCreature))
		{
			if (!isFxTrigger)
			{
				AddCarrierCreatureToCreatureList(buffObject);
			}
			else if (IsInRate(buffObject.m_buff.m_effectRate))
			{
				CheckBuff(buffObject);
			}
		}
		else
		{
			if (IsInRate(buffObject.m_buff.m_effectRate))
			{
				CheckBuff(buffObject);
			}
		}
	}

    // 恢复安全区域内是否增加buff，
    // true 增加buff， false 不增加
    private void HandleAddRestoreSafeAreaBuff(long rid, object o2)
    {
        // When the local side is not ready yet, the replay goes ahead only if the event's second
        // payload is a boolean true; any other payload ends the handler.
        if(!RealTimePVPSys.Instance.m_seftReady)
        {
			if(!(o2 is bool) || !((bool)o2))
				return;
        }

        // Only the event for the local account replays the held buffs.
        if (rid != CAccMgr.Instance.RID)
        {
            return;
        }

		// Held buffs go straight to CheckAddBuff, past the safe-area hold in CheckBuff that
		// stopped them, and each one is replayed only once because the list is cleared afterwards.
		for(int i = 0;i < m_restoreWhenSafeAreaBuffLs.Count;i++)
		{
			CheckAddBuff(m_restoreWhenSafeAreaBuffLs[i]);
		}

		m_restoreWhenSafeAreaBuffLs.Clear();
    }

    private void ShowPlayerAddAttackBuffId(BuffData buffData)
    {
    }

	/// <summary>
	/// Adds a buff anchored to a world transform rather than a creature, for effects centred on a
	/// spot. The client key is stored for synchronisation, and isFxTrigger lets a buff whose
	/// condition fails still be applied after a rate roll.
	/// </summary>
	public void AddBuffToBuffSys(int buffId, Transform currTrans, Creature fromCreature, BuffData.EnumCenterType centerType,int clientKey = 0, bool isFxTrigger = false)
	{
        CBuff buff = new CBuff(buffId);
        BuffData data = new BuffData(currTrans, fromCreature, buff, BuffCauseType.None, 0, centerType);

		data.SetClientKey(clientKey);

        HandleConditionTriggerBuff(data, isFxTrigger);
	}

	// 伤害传出的触发buff
    public void AddDamageTriggerBuffToBuffSys(int buffId, Transform curTrans, Creature carCreature, Creature fromCreature, BuffCauseType causeType, BuffData.EnumCenterType centerType, int clientKey, int causeId = 0)
    {
		// Carrier and source are given separately, along with the cause, the anchor transform and
		// the centre type; the data then takes the normal trigger path.
		CBuff buff = new CBuff(buffId);
        BuffData data = new BuffData(curTrans, carCreature, fromCreature, buff, causeType, causeId, centerType);

		data.SetClientKey(clientKey);

        HandleConditionTriggerBuff(data);
    }
	
	// add buff
	// causeType：附加原因
	public void AddBuffToBuffSys(int buffId, Creature carrierCre, BuffCauseType causeType = BuffCauseType.None, int causeID = 0, Creature fromCre = null, Creature targetCre = null)
	{
		// Id 0 is treated as no buff.
		if (buffId == 0)
		{
			return;
		}
		
		var buffObject = new CBuff(buffId);
        // A missing target or source defaults to the carrier, so a plain self buff needs only the
        // id and carrier.
        if (targetCre == null)
        {
            targetCre = carrierCre;
        }

        if (fromCre == null)
        {
            fromCre = carrierCre;
        }

        // Only a buff whose CBuff reports m_initSuccess is passed on; otherwise the call does
        // nothing.
        if (buffObject.m_initSuccess)
        {
            var buffData = new BuffData(carrierCre, targetCre, buffObject, fromCre, causeType, causeID);
            HandleConditionTriggerBuff(buffData);
        }
	}

	/// <summary>
	/// For any cause other than Damage, each nonzero id becomes a buff on targetCreature with cause
	/// None, so the caller's causeType is not stored. For Damage the ids in buffIdList are not used
	/// themselves: every nonzero entry makes one pass over damageInfo.mTriggerBuffList, and each
	/// trigger buff is counted and capped by CheckCanAddBuff before it is added.
	/// </summary>
	public void AddBuffToBuffSys(List<int> buffIdList, Creature targetCreature, BuffCauseType causeType = BuffCauseType.None, CDamageInfo damageInfo = null, Creature fromCreature = null)
	{
		for (int i = 0; i < buffIdList.Count; i++)
		{
			if (buffIdList[i] == 0)
			{
				continue;
			}
			
			if (causeType != BuffCauseType.Damage)
			{
				var buffObj = new CBuff(buffIdList[i]);
				var data = new BuffData(targetCreature, targetCreature, buffObj, fromCreature, BuffCauseType.None);

				HandleConditionTriggerBuff(data);
			}
			else if (damageInfo != null)
			{
				for (int j = 0; j < damageInfo.mTriggerBuffList.Count; j++)
				{
					// The counter is raised before the cap is checked. With m_maxNum 2, the first
					// two calls within five frames see counts 1 and 2 and pass; the third sees 3
					// and is dropped.
					AddDamageBuffNum(damageInfo.mTriggerBuffList[j].m_id);
					
					if (!CheckCanAddBuff(damageInfo.mTriggerBuffList[j]))
					{
						continue;
					}

					var buffObj = new CBuff(damageInfo.mTriggerBuffList[j].m_id);
					// Damage-triggered buffs are centred on the effect and carry the damage id.
					var data = new BuffData(targetCreature, targetCreature, buffObj, fromCreature, causeType, 0, false, BuffData.EnumCenterType.ECT_EffectCenter, damageInfo.m_damageID);
					
					HandleConditionTriggerBuff(data);
				}
			}
		}
	}
	
	/// <summary>
	/// Parks a buff whose trigger condition has not been met on its carrier. If the carrier already
	/// holds an entry with the same id whose BuffEffect condition currently passes, canAdd ends
	/// true and nothing is added; otherwise the buff is appended, even when same-id entries that
	/// fail the test are already there.
	/// </summary>
	private void AddCarrierCreatureToCreatureList(BuffData buffData)
	{
		var encounterBossDebuffList = buffData.m_carrierCreature.m_initBuffList;
		var canAdd = false;

		for (int i = 0; i < encounterBossDebuffList.Count; i++)
		{
			var innerBuffData = encounterBossDebuffList[i];
			if (innerBuffData.m_buff.m_id == buffData.m_buff.m_id && IsInCondition(innerBuffData.m_conditions, 1, buffData.m_carrierCreature))
			{
				canAdd = true;
			}
		}

		if (!canAdd)
		{
			buffData.m_carrierCreature.m_initBuffList.Add(buffData);
		}
	}

	// 技能添加buff
	public void HandleSummonCardBuff(Creature creature, CCardSys.CCard card)
	{
		// Adds no buffs itself: it gathers the card's skill buff ids, dropping duplicates, appends
		// other cards' wake-up skill buffs without that check, and raises TriggerCallCardBuff once
		// for each id with the creature as the first payload and the id as the second.
		var skillBuffList = new List<int>();
		for(int i = 0; i < card.m_skillList.Count; i++)
		{
			var cardSkill = card.m_skillList[i].m_skill;

			for(int j = 0; j < cardSkill.buff.Count; j++)
			{
				if(!skillBuffList.Contains(cardSkill.buff[j]))
				{
					skillBuffList.Add(cardSkill.buff[j]);
				}
			}
		}

		// 加其他卡牌的变身技能的buff
		var wakeUpSkillList = CCardSys.Instance.GetOtherCardWakeUPSkillList(card.m_id, card.m_wakeUpSort);
		for (int i = 0; i < wakeUpSkillList.Count; i++)
		{
			var skill = CCardSys.Instance.GetResCardSkill(wakeUpSkillList[i]);
			skillBuffList.AddRange(skill.buff);
		}

		for(int i = 0;i < skillBuffList.Count;i++)
		{
			EventSys.Instance.AddEventNow(EEventType.TriggerCallCardBuff,creature,skillBuffList[i]);
		}
	}

	/// <summary>
	/// No buff ticks, expires or applies during a cutscene. Expiry compares GameRoot.m_gameTime
	/// with the start time, so a buff whose duration ran out during the cutscene is removed on the
	/// first update afterwards.
	/// </summary>
	public override void SysUpdate()
	{
		base.SysUpdate();
		
		if (!CutSceneSys.Instance.CheckIsInCutScene())
		{
			UpdateEfficientBuff();
		}
	}

	/// <summary>
	/// Reused snapshot of the live list, kept as a field so each frame does not allocate a new
	/// list.
	/// </summary>
	private List<BuffData> tempLs = new List<BuffData>();

	/// <summary>
	/// Iterates a snapshot because the handlers it calls add and remove live entries. Buffs added
	/// during the pass wait for the next frame, and the snapshot is not rechecked, so an entry
	/// removed earlier in the same pass is still visited.
	/// </summary>
	private void UpdateEfficientBuff()
	{
		tempLs.Clear();

		for(int i = 0;i < m_efficientBuffList.Count;i++)
		{
			// While peerless is active, each started buff's start time moves forward by the frame
			// time, so its elapsed time freezes: a 5-second buff that spends 2 seconds under
			// peerless is removed about 7 seconds after it started.
			if(isInPeerless && m_efficientBuffList[i].m_buff.m_startTime != 0f)
			{
				m_efficientBuffList[i].m_buff.m_startTime += Time.deltaTime;
			}

			tempLs.Add(m_efficientBuffList[i]);
		}

		for(int i = 0;i < tempLs.Count;i++)
		{
			var buff = tempLs[i].m_buff;

			// A dead carrier loses its buffs unless the buff triggers on death, targets effect
			// damage (literal 4) or is centred on an effect. Finite buffs are reverted and
			// removed; infinite ones stay listed with only their fx cleared, and
			// m_isFxClearAfterDeath is set true until UpdateEffect shows the fx again and sets it
			// back to false.
			if(tempLs[i].m_carrierCreature != null && tempLs[i].m_carrierCreature.CreatureState == Creature.CreatureGameState.CGS_Death && !tempLs[i].m_buff.m_isDieTrigger && tempLs[i].m_buff.m_effectTarget != 4 && tempLs[i].m_centerType != BuffData.EnumCenterType.ECT_EffectCenter)
			{
				if (buff.m_duration != float.PositiveInfinity)
				{
					RemoveCurrentBuff(tempLs[i]);
				}
				else
				{
					EventSys.Instance.AddEventNow(EEventType.BuffFxClear, buff.m_id,tempLs[i].m_carrierCreature);
					
					buff.m_isFxClearAfterDeath = true;
				}
			}
			else
			{
				// A pending delay only counts down by the frame time; the buff does nothing else
				// until the delay reaches zero.
				if (buff.m_delayTime > 0)
				{
					UpdateBuffDelayTime(tempLs[i]);
				}
				else if (buff.m_startTime != 0f && GameRoot.m_gameTime - buff.m_startTime > buff.m_duration)
				{
					RemoveCurrentBuff(tempLs[i]);
				}
				else if (buff.m_intervalStartTime == 0f || (GameRoot.m_gameTime - buff.m_intervalStartTime > buff.m_intervalTime))
				{
					// Past the first run, the buff fires again only if it has an interval or an
					// effect delay. A buff with interval 0 and no effect delay therefore applies
					// once; with an effect delay it comes back every frame so UpdataSelfBuff can
					// tell when the delay is over.
					if (buff.m_intervalStartTime == 0f || buff.m_intervalTime != 0f || buff.m_effectStartTime != 0f)
					{
						if (buff.m_startTime == 0f)
						{
							// Start and interval times are written through GetIndex, so they are
							// set only while the buff is still listed.
							UpdateBuffStartTime(tempLs[i], GameRoot.m_gameTime);
						}

						UpdateIntervalStartTime(tempLs[i], GameRoot.m_gameTime);

						// Target types other than these four, BTT_AllCreature among them, get no
						// effect here but stay listed until they expire.
						switch (buff.m_effectTarget)
						{
							case (int)BuffTargetType.BTT_Enemy:
								UpdateEnemyBuff(tempLs[i]);
								break;
							case (int)BuffTargetType.BTT_Self:
								UpdataSelfBuff(tempLs[i]);
								break;
							case (int)BuffTargetType.BTT_Friends:
								UpdateFriendsBuff(tempLs[i]);
								break;
							case (int)BuffTargetType.BTT_EffectDamage:
								UpdateEffectType(tempLs[i]);
								break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Removes from the creature only buffs flagged m_isResetBuff: live ones are reverted through
	/// RemoveCurrentBuff, and waiting ones are taken out of its m_initBuffList. Both walks go
	/// backwards because entries are removed as they are found.
	/// </summary>
	public void RemoveBuffByCreature(Creature target)
	{
		if (target == null)
		{
			return;
		}

		for (int i = m_efficientBuffList.Count - 1; i >= 0; i--)
		{
			var data = m_efficientBuffList[i];
			if (data.m_carrierCreature == target && data.m_buff.m_isResetBuff)
			{
				RemoveCurrentBuff(m_efficientBuffList[i]);
			}
		}

		var removeBuffList = target.m_initBuffList;
		for (int i = removeBuffList.Count - 1; i >= 0; i--)
		{
			if (removeBuffList[i].m_buff.m_isResetBuff)
			{
				removeBuffList.Remove(removeBuffList[i]);
			}
		}
	}
	
	/// <summary>
	/// Removes every live buff with each listed id, on whatever creature carries it.
	/// </summary>
	private void HandleSkillBuffClear(List<int> buffIdList)
	{
		for (int i = 0; i < buffIdList.Count; i++)
		{
			RemoveCurrentBuffById(buffIdList[i]);
		}
	}
	
	/// <summary>
	/// Matches on buff id and the carrier's rid, so the buff is removed from every live entry whose
	/// carrier shares that rid.
	/// </summary>
	public void RemoveBuff(int id, Creature creature)
	{
		for (int i = m_efficientBuffList.Count - 1; i >= 0; i--)
		{
			if (m_efficientBuffList[i].m_buff.m_id == id && m_efficientBuffList[i].m_carrierCreature.m_rid == creature.m_rid)
			{
				RemoveCurrentBuff(m_efficientBuffList[i], true);
			}
		}
	}

	/// <summary>
	/// Matches on buff id alone, across all carriers; backwards so removals leave the unvisited
	/// indices intact.
	/// </summary>
	private void RemoveCurrentBuffById(int id)
	{
		for (int i = m_efficientBuffList.Count - 1; i >= 0; i--)
		{
			if (m_efficientBuffList[i].m_buff.m_id == id)
			{
				RemoveCurrentBuff(m_efficientBuffList[i], true);
			}
		}
	}
	
	// 这里的移除buff和直接从附加列表中移除buff时是有很大不同的
	// 这里的移除，无论是不是有进度条的效果的buff，都统一直接从buff效果列表中移除
	// @param buffObj, 待移除的buff
	// @isDirectMove 是否是强制移除，即逻辑上的移除
	private void RemoveCurrentBuff(BuffData buffObject, bool isDirectMove = false)
	{
		// Reverses the effect for the types that hold state on the creature; other types, such as
		// damage, blood return or trigger buffs, get no reversal here. This runs before the buff
		// is taken out of its carrier's m_initBuffList, so the stacking checks for dizziness and
		// frozen still count it if it was recorded there.
		switch(buffObject.m_buff.m_effectType)
		{
			//属性改变
			case (int)BuffEffectType.BET_Attribute:
				ModifyAttribute(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			// 模型改变
			case (int)BuffEffectType.BET_ModifyModel:
				ModifyModel(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			// 霸体(不可被技能打断)
			case (int)BuffEffectType.BET_SuperArmor:
				HandleSuperArmor(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			// 无敌(不受掉血影响,正数还是负数)
			case (int)BuffEffectType.BET_Invincible:
				HandleInvincible(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			// 眩晕
			case (int)BuffEffectType.BET_Dizziness:
				HandleDizziness(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			// 增加怒气
			case (int)BuffEffectType.BET_ChangeRageValue:
				HandleRage(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			case (int)BuffEffectType.BET_Frozen:
				HandleFrozen(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			// 护盾累积
			case (int)BuffEffectType.BET_ChangeShield:
				HandelChangeShield(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
			// 大霸体
			case (int) BuffEffectType.BET_LargeSuperArmor:
				HandleLargeSuperArmor(buffObject, CBuffSys.BuffState.BS_DeBuff);
				break;
		}

        if (buffObject.m_carrierCreature != null)
        {
            // Each same-id entry found leads to a Remove of this exact BuffData, so only this
            // object leaves the carrier's list while other same-id entries stay.
            var lab = buffObject.m_carrierCreature.m_initBuffList;
            for (int i = lab.Count - 1; i >= 0; i--)
            {
                if (lab[i].m_buff.m_id == buffObject.m_buff.m_id)
                {
                    buffObject.m_carrierCreature.m_initBuffList.Remove(buffObject);
                }
            }

            // The fx clear event goes out for any carrier, the icon clear only when this buff had
            // shown an icon.
            EventSys.Instance.AddEventNow(EEventType.BuffFxClear, buffObject.m_buff.m_id,buffObject.m_carrierCreature);

            if (buffObject.m_buff.m_isInitBuffIcon)
            {
	            EventSys.Instance.AddEventNow(EEventType.BuffIconClear,buffObject.m_buff.m_id,null);
            }
        }

		// Removal from the live list comes last, after the effect was reverted and the carrier's
		// list updated.
		RemoveFromEfficientBuffList(buffObject);
	}

    // 加到creature身上的buff列表上
    private void AddToCreatureBuff(BuffData buffData)
    {
        // Records an applied buff on its carrier so condition checks (HasTargetBuffId,
        // HasTargetBuffType) and stacking counts can see it. A buff whose id is already on the
        // carrier is not added again, whichever BuffData holds it.
        if (buffData == null)
        {
            return;
        }

        if (buffData.m_carrierCreature != null)
        {
            var creatureBuffs = buffData.m_carrierCreature.m_initBuffList;
            var isAlreadyAdded = false;
            
            // 如果没有此状态的话就添加
            for (int i = 0; i < creatureBuffs.Count; i++)
            {
                if (creatureBuffs[i].m_buff.m_id == buffData.m_buff.m_id)
                {
                    isAlreadyAdded = true;
                    break;
                }
            }

            if (!isAlreadyAdded)
            {
                buffData.m_carrierCreature.m_initBuffList.Add(buffData);
            }
        }
    }

	// @param buffObject 需要添加的buff
	private void UpdataSelfBuff(BuffData buffObject)
	{
		// Checks run in order before a self buff applies. A buff flagged m_noEffect, which AddBuff
		// sets on a synced copy that refreshed an existing one, does nothing. A missing carrier or
		// one that ignores buffs drops the entry without reversal, as does a shape mismatch,
		// tenacity cutting the duration to zero or less, a large super armour carrier for stuns
		// and freezes, or the end of a repeat cycle. Only then is the effect applied, now or after
		// its effect delay.
		if (buffObject.m_noEffect)
		{
			return;
		}

        if (buffObject.m_carrierCreature == null)
        {
            RemoveBuff(buffObject);
            return;
        }
        if (buffObject.m_carrierCreature != null)
        {
            if (buffObject.m_carrierCreature.IngoreAnyBuffEffect)
            {
                RemoveBuff(buffObject);
                return;
            }
        }

        var buff = buffObject.m_buff;
        if (buff.m_shapeType != 0 && buffObject.m_carrierCreature != null)
        {
            var target = buffObject.m_carrierCreature;
            if (target == null)
                return;
            
            var creatureData = target.m_creatureData;
            if (creatureData != null)
            {
                // A shape type other than CreatureMonster must equal the carrier's shape;
                // CreatureMonster itself limits the buff to CPlayerMonster, CRTPVPPlayer and
                // CPlayer carriers. && binds tighter than ||, so these are two separate clauses.
                if (buff.m_shapeType != (int)CBuff.CreatureTemp.CreatureMonster &&
                  buff.m_shapeType != creatureData.m_shape ||
                  buff.m_shapeType == (int)CBuff.CreatureTemp.CreatureMonster &&
                  !(target is CPlayerMonster) && !(target is CRTPVPPlayer) && !(target is CPlayer))
                {
                    RemoveBuff(buffObject);
                    return;
                }
            }
        }
        if (buff.m_effectType == (int) BuffEffectType.BET_Dizziness ||
            buff.m_effectType == (int) BuffEffectType.BET_Frozen)
        {
            if (buffObject.m_carrierCreature == null)
            {
                return;
            }

            var data = buffObject.m_carrierCreature.m_creatureData;
            if (data != null)
            {
                var tenacity = data.m_buffTenacity;
                // Tenacity scales stun and freeze durations: duration 2 with tenacity -0.25
                // becomes 1.5, and tenacity -1 or lower brings it to 0 or below, which removes the
                // buff.
                buff.m_duration *= 1f + tenacity;

                if (buff.m_duration <= 0)
                {
                    RemoveBuff(buffObject);
                    return;
                }
            }

            if (buffObject.m_carrierCreature.LargeSuperArmor)
            {
                RemoveBuff(buffObject);
                return;
            }
        }

        // Repeat-cycle shrinking, shown with preSubConstant 3 and subConstantTotal 7: m_ccTimes 1
        // to 3 give steps 0 to 2 and keep the full duration; 4 gives step 3 and 3/7 of the table
        // duration, 5 gives 2/7, 6 gives 1/7; 7 gives step 6, which zeroes the duration and adds
        // subConstantBuffId; 8 wraps back to step 0.
        if (subBuffTypes.IndexOf(buff.m_effectType) != -1)
        {
            int tempccTimes = buff.m_ccTimes - 1;
            tempccTimes %= subConstantTotal;
            if (tempccTimes > preSubConstant - 1 && buff.m_resBuff != null)
            {
                if (tempccTimes == subConstantTotal - 1)
                {
                    // 移除的时候 放buff 防止一个时间点多次触发
                    buff.m_duration = 0;

                    // The zero duration set above makes the check below remove this buff, so the
                    // replacement buff is added once, at the point this one goes.
                    AddBuffToBuffSys(subConstantBuffId, buffObject.m_carrierCreature);
                }
                else
                {
                    // 减少时间
                    float subTime = (subConstantTotal - tempccTimes - 1) /
                                    (float) subConstantTotal;
                    // The duration is rebuilt from the table value times Constants.TIME_RATIO, not
                    // from the current duration, so repeated passes do not compound.
                    buff.m_duration = buff.m_resBuff.duration * Constants.TIME_RATIO *
                                      subTime;
                }

                if (buff.m_duration <= 0)
                {
                    RemoveBuff(buffObject);
                    return;
                }
            }
        }

        // Without an effect delay the effect applies every time this runs. With one, it applies
        // once, on the first run after more than the delay has passed since start, and
        // m_isEffectDelayEnd latches so it does not apply again.
        if (buffObject.m_buff.m_effectStartTime == 0)
        {
			UpdateSelfEffeect(buffObject);
		}
		else
		{
			if (GameRoot.m_gameTime - buffObject.m_buff.m_startTime > buffObject.m_buff.m_effectStartTime && !buff.m_isEffectDelayEnd)
			{
				buff.m_isEffectDelayEnd = true;

				UpdateSelfEffeect(buffObject);
			}
		}
	}

	/// <summary>
	/// Shows the buff's tip text, icon and particle fx, each only outside cutscenes and when
	/// configured. For buffs with an interval each is shown once, guarded by its init flag; buffs
	/// without one refresh it every time this is called. Once a buff with an effect delay has been
	/// through here, m_isEffectDelayStart latches and later calls do nothing.
	/// </summary>
	private void UpdateBuffEffectState(BuffData buffObject)
	{
		var buff = buffObject.m_buff;

		if (!buff.m_isEffectDelayStart)
        {
            if (!string.IsNullOrEmpty(buffObject.m_buff.m_text) && !CutSceneSys.Instance.CheckIsInCutScene())
            {
                if (buffObject.m_buff.m_intervalTime != 0)
                {
                    if (!buffObject.m_isBufftextInit)
                    {
                        UpdateText(buffObject);
                    }
                }
                else
                {
                    UpdateText(buffObject);
                }
            }

            if (buffObject.m_buff.m_buffIcoIsvisible == 1 && !string.IsNullOrEmpty(buffObject.m_buff.m_buffico) && !CutSceneSys.Instance.CheckIsInCutScene())
            {
                if (buffObject.m_buff.m_intervalTime != 0)
                {
                    if (!buffObject.m_buff.m_isInitBuffIcon)
                    {
                        UpdateIco(buffObject);
                    }
                }
                else
                {
                    UpdateIco(buffObject);
                }
            }

            if (buffObject.m_buff.m_buffParticleList.Count != 0 && !CutSceneSys.Instance.CheckIsInCutScene())
            {
                if (buffObject.m_buff.m_intervalTime != 0)
                {
                    if (!buffObject.m_buff.m_isInitBuffFx)
                    {
                        UpdateEffect(buffObject);
                    }
                }
                else
                {
                    UpdateEffect(buffObject);
                }
            }

            if (buff.m_effectStartTime != 0)
            {
                buff.m_isEffectDelayStart = true;
            }
        }
    }
	
	/// <summary>
	/// Attribute changes from synced real-time PVP buffs are allowed only for move speed; every
	/// local buff is allowed.
	/// </summary>
	private bool CanChangeAttribute(BuffData buffObj)
	{
		bool tag = true;
		
		if(buffObj.m_isRTPVP)
		{
			tag = false;

			if(buffObj.m_buff.m_effectId == (int)BuffEffectIdType.MoveSpeed)
			{
				tag = true;
			}
		}

		return tag;
	}

	// 更新添加了的BUFF
	private void UpdateSelfEffeect(BuffData buffObject)
	{
		// Applies the buff's effect by type, then shows it and records it on the carrier. Synced
		// attribute buffs change only move speed, and synced trigger buffs fire only when they are
		// PVP resurrect buffs. effec turns false only when BloodReturn reports no change, which
		// skips the tip, icon and fx, but the buff is still recorded through AddToCreatureBuff.
		if (buffObject.m_carrierCreature.IngoreAnyBuffEffect)
		{
			return;
		}

        var effec = true;
		switch (buffObject.m_buff.m_effectType)
		{
			//属性改变
			case (int)BuffEffectType.BET_Attribute:
				// 同步过来的buff只处理移动速度
				if(!buffObject.m_isRTPVP || buffObject.m_buff.m_effectId == (int)BuffEffectIdType.MoveSpeed)
				{
                    ModifyAttribute(buffObject, CBuffSys.BuffState.BS_Buff);
				}
				break;
			// 吸血或者回血
			case (int) BuffEffectType.BET_BloodReturn:
                effec = BloodReturn(buffObject);
				break;
			// 伤害
			case (int)BuffEffectType.BET_Damage:
                HandleSkillDamage(buffObject);
				break;
			// 激活另一个buff,再激活的Buff上就做判断，判断激活是否被触发
			case (int)BuffEffectType.BET_TriggerBuff:
				if(!buffObject.m_isRTPVP || buffObject.m_isPVPResurrect)
				{
					HandleTriggerBuff(buffObject);
				}
				break;
			// 模型改变
			case (int) BuffEffectType.BET_ModifyModel:
                ModifyModel(buffObject, CBuffSys.BuffState.BS_Buff);
				break;
			// 吸取
			case (int) BuffEffectType.BET_Absorb:
                ModifyAbsorb(buffObject, CBuffSys.BuffState.BS_Buff);
				break;
			// 霸体(不可被技能打断)
			case (int) BuffEffectType.BET_SuperArmor:
				HandleSuperArmor(buffObject, BuffState.BS_Buff);
				break;
			// 无敌(不受掉血影响,正数还是负数)
			case (int) BuffEffectType.BET_Invincible:
				HandleInvincible(buffObject, BuffState.BS_Buff);
				break;
			// 眩晕
			case (int) BuffEffectType.BET_Dizziness:
				HandleDizziness(buffObject, BuffState.BS_Buff);
				break;
			case (int) BuffEffectType.BET_Frozen:
				HandleFrozen(buffObject, BuffState.BS_Buff);
				break;
			// 增加怒气
			case (int) BuffEffectType.BET_ChangeRageValue:
                HandleRage(buffObject, BuffState.BS_Buff);
				break;
			// 增加金币
			case (int) BuffEffectType.BET_Coin:
                HandleGoldCoef(buffObject);
				break;
			// 自杀
			case (int) BuffEffectType.BET_Suicide:
                HandleSuicide(buffObject);
				break;
			// 伤害
			case (int) BuffEffectType.BET_CardBuffDamage:
                HandleCardAIDamage(buffObject);
                break;
            // 武器属性加成
            case (int) BuffEffectType.BET_ChangeWeaponAttribute:
                HandleCardAIAttributeDamge(buffObject);
                break;
            // 重生
            case (int)BuffEffectType.BET_Resurrect:
				HandleResurrect(buffObject);
				break;
			// 护盾伤害
			case (int)BuffEffectType.BET_SuperArmorDamage:
				HandleSuperArmorDamage(buffObject);
				break;
			// 净化
			case (int) BuffEffectType.BET_Clensing:
				HandleClensing(buffObject);
				break;
			// 护盾累积
			case (int) BuffEffectType.BET_ChangeShield:
				HandelChangeShield(buffObject);
				break;
			// 大霸体
			case (int) BuffEffectType.BET_LargeSuperArmor:
				HandleLargeSuperArmor(buffObject);
				break;
		}

        if (effec)
        {
            UpdateBuffEffectState(buffObject);
        }

	    AddToCreatureBuff(buffObject);
	}

	/// <summary>
	/// Draws a uniform float between ConstantNumValue.Float0 and Float1, both ends included, and
	/// passes when it is not above rate, so a larger rate passes more often and a rate at or above
	/// Float1 always passes.
	/// </summary>
	private bool IsInRate(float rate)
	{
		float random = UnityEngine.Random.Range(ConstantNumValue.Float0.m_value, ConstantNumValue.Float1.m_value);
		if (random <= rate)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only players collect this; misc value 1 is added to their drop gold coefficient.
	/// </summary>
	private void HandleGoldCoef(BuffData buffObject)
	{
		if (!(buffObject.m_carrierCreature.m_creatureData is PlayerData))
		{
			return;
		}

		(buffObject.m_carrierCreature.m_creatureData as PlayerData).AddDropGoldCoef(buffObject.m_buff.m_buffEffectMiscValue[1]);
	}

	// 处理增加怒气值
	private void HandleRage(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// Players only. A fixed rage value is set as a constant buff value, with the second
		// argument false for a permanent buff without interval and true otherwise; a percent value
		// is added as a rage percentage. On removal only the permanent, interval-free case resets
		// the buff value.
		if(!(buffObject.m_carrierCreature.m_creatureData is PlayerData))
		{
			return;
		}

		var playerData = buffObject.m_carrierCreature.m_creatureData as PlayerData;
		if(buffState == BuffState.BS_Buff)
		{
			if(buffObject.m_buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				if(buffObject.m_buff.m_duration == float.PositiveInfinity && buffObject.m_buff.m_intervalTime == 0f)
				{
					playerData.m_rage.SetBuffConstantValue(buffObject.m_buff.m_buffEffectMiscValue[1], false);
				}
				else
				{
					playerData.m_rage.SetBuffConstantValue(buffObject.m_buff.m_buffEffectMiscValue[1], true);
				}
			}
			else if(buffObject.m_buff.m_effectValueType == (int)BuffValueType.Percent)
			{
				playerData.m_rage.AddRagePersent(buffObject.m_buff.m_buffEffectMiscValue[1]);
			}
		}
		else
		{
			if(buffObject.m_buff.m_duration == float.PositiveInfinity && buffObject.m_buff.m_intervalTime == 0f)
			{
				playerData.m_rage.RestBuffVale();
			}
		}
	}

    // 更新使用buff时的提示
    private void UpdateText(BuffData buffObject)
    {
        // Queues a tip for the buff's text. Monster, player-monster and real-time PVP player
        // carriers get no tip, and outside PVP a debuff cast by the player shows none either. The
        // event is queued with AddEvent, and m_isBufftextInit is set so interval buffs show the
        // tip only once.
        if (buffObject.m_carrierCreature != null)
        {
            if (!string.IsNullOrEmpty(buffObject.m_buff.m_text))
            {
                Creature creature = buffObject.m_carrierCreature;
                Creature fromCreature = buffObject.m_fromCreature;
                if (creature != null)
                {
                    if (creature is CMonster || creature is CPlayerMonster ||creature is CRTPVPPlayer)
                    {
                        return;
                    }
                }
                if (GameState.GetGameType() != GameType.TYPE_PVP && fromCreature != null && fromCreature is CPlayer && buffObject.m_buff.m_buffkind == (int)BuffKind.BK_DEBUFF)
                {
                    return;
                }
                BuffText buffText  = new BuffText(buffObject.m_buff.m_buffkind, buffObject.m_buff.m_text, creature);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowBuffTips, buffText, null);
                buffObject.m_isBufftextInit = true;
            }
        }
    }

    // 更新buff的图标
    protected void UpdateIco(BuffData buffObject)
    {
		// Only CPlayer carriers get icons, and none while the guard HP title is shown. If the
		// carrier already holds a same-id entry whose BuffEffect condition passes and this buff's
		// icon is up, the icon's timer is refreshed instead; otherwise a new icon is created and
		// m_isInitBuffIcon is set, which also makes RemoveCurrentBuff clear it later.
		var buff = buffObject.m_buff;

        if (string.IsNullOrEmpty(buff.m_buffico) || buff.m_buffIcoIsvisible == 0)
        {
            return;
        }

		if (CountryWarSys.Instance.CheckShowGuardHPTitle(false))
		{
			return;
		}
		
        if (buffObject.m_carrierCreature is CPlayer)
        {
            var buffList = buffObject.m_carrierCreature.m_initBuffList;
            for (var i = 0; i < buffList.Count; i++)
            {
                CBuff buffInit = buffList[i].m_buff;
                if (buff.m_id == buffInit.m_id && IsInCondition(buffList[i].m_conditions, 1, buffList[i].m_carrierCreature) && buff.m_isInitBuffIcon)
                {
                    m_eventSys.AddEventNow(EEventType.BuffIconTimeRefresh, buff.m_id);

                    return;
                }
            }

            m_eventSys.AddEventNow(EEventType.BuffIconInit,buffObject.m_buff);

            //更新buff后开启更新角色头顶buff时间cd的开关  
            buffObject.m_buff.m_isInitBuffIcon = true;
        }
    }

    //根据配置文件加载buff的特效
    protected void UpdateEffect(BuffData buffObject, bool show = true)
    {
        // Spawns each configured particle on a creature picked by particle target: 0 means the
        // source, 3 only runs the pet check, anything else the buff's target. Synced buffs are
        // skipped when show is false, which is how AddBuff refreshes them without respawning fx
        // unless the add itself came from sync.
        if(buffObject.m_isRTPVP && !show)
        {
            return;
        }

        var buff = buffObject.m_buff;

        var particleList = buffObject.m_buff.m_buffParticleList;

        for (var k = 0; k < particleList.Count; k++)
        {
			var particle = particleList[k];
            Transform parent = null;
            var fxName = particle.m_name;
            float height = 0;
            Vector3 pos = new Vector3(0, 0, 0);
			Creature target = null;

            if (particle.m_target == 0)
            {
                target = buffObject.m_fromCreature;
            }
            else if(particle.m_target == 3)	// 自定义目标
            {
				CheckPetEffectPosOnFromCreature(buffObject);
            }
            else
            {
                target = buffObject.m_targetCreature;
            }
			
            if (target != null && target.GetCurrentTransform() != null && target.IngoreAnyBuffEffect == false)
            {
                switch (particle.m_pos)
                {
                    // Head fx sit above the model: the CharacterController height plus 0.2, or the
                    // BoxCollider height plus 0.2, or 0 when there is neither.
                    case (int)BuffDisplayPos.BDP_Head:
						parent = target.GetCurrentTransform();
						if (target.GetCurrentTransform().GetComponent<CharacterController>() != null)
						{
							height = target.GetCurrentTransform().GetComponent<CharacterController>().height + 0.2f;
						}
						// 如果没有CharacterController，没有属性，就用boxcollider，这里偷懒下吧
						else if (target.GetCurrentTransform().GetComponent<BoxCollider>() != null)
						{
							height = target.GetCurrentTransform().GetComponent<BoxCollider>().size.y + 0.2f;
						}

						pos.y = height;
                        break;
                    case (int)BuffDisplayPos.BDP_Body:
						// Body fx on monsters look for the Bip001 bone, then Bip01, then fall back
						// to the root; other carriers use Bip001 only, and if that bone is missing
						// the fx is not spawned.
						if (buffObject.m_carrierCreature is CMonster)
						{
							var parentMonster = TortaDorUITools.GetTrans(target.GetCurrentTransform(),"Bip001");
							
							if (parentMonster == null)
							{
								parentMonster = TortaDorUITools.GetTrans(target.GetCurrentTransform(),"Bip01");
							}

							if (parentMonster != null)
							{
								parent = parentMonster;
							}
							else
							{
								parent = target.GetCurrentTransform();
							}
						}
						else
						{
							parent = TortaDorUITools.GetTrans(target.GetCurrentTransform(), "Bip001");
						}
						pos = Vector3.zero;
                        break;
                    case (int)BuffDisplayPos.BDP_Foot:
						parent = target.GetCurrentTransform();
						// 脚底的特效表现 高度加一点点
						height = 0.1f;
						pos.y = height;
                        break;
                    case (int)BuffDisplayPos.BDP_Bonus:
                        parent = TortaDorUITools.GetTrans(target.GetCurrentTransform(), particle.m_boneName);
                        break;
                    case (int)BuffDisplayPos.BDP_PlayerBody:
                        parent = target.GetCurrentTransform();
                        break;
                    case (int)BuffDisplayPos.BDP_PlayerStartPos:
                        parent = target.GetCurrentTransform();
                        break;
                }

				if(!string.IsNullOrEmpty(fxName) && parent != null)
				{
					// A trigger buff (effect type 4) spawns the fx once for each buff id in its
					// misc values, each with that buff's own duration; other buffs spawn it once
					// with their own duration.
					if(buff.m_effectType != 4)
					{
						AddFx(buffObject, fxName, buff.m_duration, parent, pos, particle.m_pos);
					}
					else
					{
						for(int z = 0;z < buff.m_buffEffectMiscValue.Count;z++)
						{
							var tempBuff = new CBuff((int)buff.m_buffEffectMiscValue[z]);
							if(tempBuff != null)
							{
								AddFx(buffObject, fxName, tempBuff.m_duration, parent, pos, particle.m_pos);
							}
						}
					}

					buffObject.m_isBuffEffectStart = true;
				}

                // These flags are set for every valid target, even when no fx was spawned because
                // the name or parent was missing.
                buff.m_isInitBuffFx = true;
                buff.m_isFxClearAfterDeath = false;
            }
        }
    }

	/// <summary>
	/// Reports whether an effect should sit on the source: in real-time PVP when the source is a
	/// PVP player or the local account, in the PVP state when the source is someone else, and in
	/// guild war battles when the source is someone else. Every other case gives false.
	/// </summary>
	private bool CheckPetEffectPosOnFromCreature(BuffData buffObject)
	{
		bool isDoing = false;

		// 如果是分组竞技，而且对方是玩家或者是伙伴
		if(RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			if(buffObject.m_fromCreature is CRTPVPPlayer || buffObject.m_fromCreature != null && buffObject.m_fromCreature.m_rid == CAccMgr.Instance.RID)
			{
				isDoing = true;

				return isDoing;
			}
		}
		
		// 跨服玩家也要表现
		if(GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState)
		{
			// 如果是玩家或者是伙伴的话，则显示在发起者身上
			if(buffObject.m_fromCreature.m_rid != CAccMgr.Instance.RID)
			{
				isDoing = true;
			}
		}
		else if(GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
		{
			// 军团地图上玩家显示
			if(GameState.GetGameType() == GameType.TYPE_GuildWarBattle && buffObject.m_fromCreature.m_rid != CAccMgr.Instance.RID)
			{
				isDoing = true;
			}
		}

		return isDoing;
	}

	// 添加特效
	public void AddFx(BuffData buffObj, string name, float time, Transform parent, Vector3 pos, int type)
	{
		// Spawns one fx instance. Nothing is spawned on friendly PVP players or while the guard HP
		// title shows. A child of the parent with the same name is hidden, the asset is
		// instantiated from the name GetFXName gives, attached at the given local position with no
		// rotation, given the parent's layer, and driven by an AttackItemCtrl that receives the
		// time and this buff's id.
		if(buffObj.m_carrierCreature is CRTPVPPlayer && RealTimePVPSys.Instance.m_data.CheckIsFriend(buffObj.m_carrierCreature.m_rid)
			|| CountryWarSys.Instance.CheckShowGuardHPTitle(false))
		{
			return;
		}

		// The timer refresh event goes out before the spawn, even when the asset then fails to
		// load.
		m_eventSys.AddEventNow(EEventType.BuffFxTimeRefresh, buffObj.m_buff.m_id,buffObj.m_carrierCreature);

		if (parent != null)
		{
			var currentTrans = TortaDorUITools.GetTrans(parent, name);
			if (currentTrans != null)
			{
				NGUITools.SetActive(currentTrans.gameObject, false);
			}
		}

		string fxPath = GetFXName(name);

		var go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, fxPath);

		if(go == null || go.transform == null)
		{
			return;
		}

		var roundAreaRandomFx = TortaDorUITools.GetTrans(go.transform,"RoundAreaRandomFx");
		if(roundAreaRandomFx != null)
		{
			TortaDorTools.GetOrAddComponent<RoundAreaRandomFx>(roundAreaRandomFx.gameObject).Init();
		}

		Transform goTransform = go.transform;

		if (parent != null)
		{
			goTransform.parent = parent;
			goTransform.localPosition = pos;
			goTransform.localEulerAngles = Vector3.zero;
			var currentTrans = TortaDorUITools.GetTrans(parent, name);
			if (currentTrans != null)
			{
				NGUITools.SetActive(currentTrans.gameObject, false);
			}

			// Start-position fx are placed relative to the parent and then detached, so they stay
			// where the creature stood instead of following it.
			if (type == (int)BuffDisplayPos.BDP_PlayerStartPos)
			{
				goTransform.parent = null;
			}

			WindowRoot.SetLayer(go, parent.gameObject.layer);
			NGUITools.SetActive(go, true);
		}

		// An AttackItemCtrl found on the fx or any of its children is reused; only when none
		// exists is one added to the root object.
		var attackItemCtrl = goTransform.GetComponentInChildren<AttackItemCtrl>();
		if (attackItemCtrl == null)
		{
			attackItemCtrl = go.AddComponent<AttackItemCtrl>();
		}

		var buffList = new List<int>();
		buffList.Add(buffObj.m_buff.m_id);
		if (attackItemCtrl != null && buffObj.m_carrierCreature != null && buffObj.m_carrierCreature.m_fightLogic != null)
		{
			attackItemCtrl.Init(buffObj.m_carrierCreature.m_fightLogic, time, 0, 0, buffList, 0, false, null);
		}
	}

		// 处理buff让友方获得效果
	private void UpdateFriendsBuff(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		HandleArea(buffObject, BuffTargetType.BTT_Friends);
	}

	// 处理buff让敌方获得效果
	private void UpdateEnemyBuff(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		HandleArea(buffObject, BuffTargetType.BTT_Enemy);
	}

	/// <summary>
	/// Routes an area buff by shape. With no area the buff goes straight to its target creature, in
	/// battle war or the country border only if that target is outside a safe area. A buff with no
	/// target is removed, and an unknown area type does nothing, leaving the buff listed.
	/// </summary>
	private void HandleArea(BuffData buffObject, BuffTargetType targetType)
	{
		switch (buffObject.m_buff.m_buffArea.m_type)
		{
			case (int)BuffAreaType.BAT_Circle:
				HandleCircleArea(buffObject, targetType);
				break;
			case (int)BuffAreaType.BAT_Rectangle:
				HanldeRectangleArea(buffObject, targetType);
				break;
			case (int)BuffAreaType.BAT_Sector:
				HandleSectorArea(buffObject, targetType);
				break;
			case (int) BuffAreaType.BAT_None:
				if (buffObject.m_targetCreature != null)
				{
					if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
					{
						if (!RealTimePVPSys.Instance.m_data.CheckIsInSafeArea(buffObject.m_targetCreature.m_rid))
						{
							AddTempBuff(buffObject, buffObject.m_targetCreature.gameObject);
						}
					}
					else
					{
						AddTempBuff(buffObject, buffObject.m_targetCreature.gameObject);
					}
				}
				else
				{
					// 没有作用目标，则清除buff
					buffObject.m_buff.m_intervalStartTime = 0.0f;
					RemoveBuff(buffObject);
				}
				break;
		}
	}

	/// <summary>
	/// Scratch list shared by the three area handlers; each clears it before use, so they must not
	/// run inside one another.
	/// </summary>
	private List<GameObject> m_buffTargetList = new List<GameObject>();

	// 处理圆形区域
	private void HandleCircleArea(BuffData buffObject, BuffTargetType targetType)
	{
		// Circle area: picks candidates with GetCurrentTargetList, keeps those within the radius
		// (area attribute x) of the centre measured on the ground plane, caps the set in the
		// country border, places a copy or trigger on each, and removes the area buff itself
		// unless it is a trigger buff.
		var allObjectList = GetCurrentTargetList(buffObject, targetType);
		
		m_buffTargetList.Clear();
		
		// 选出在buff影响范围内的目标
		for (int i = 0; i < allObjectList.Count; i++)
		{
			Transform fromCreature = null;
			// The centre is the anchor transform for effect-centred buffs or buffs without a
			// source, otherwise the source creature's transform; with neither, no candidate is
			// kept.
			if(buffObject.m_centerType == BuffData.EnumCenterType.ECT_EffectCenter)
			{
				fromCreature = buffObject.m_currentTrans;
			}
			else if(buffObject.m_fromCreature == null && buffObject.m_currentTrans != null)
			{
				fromCreature = buffObject.m_currentTrans;	
			}
			else if (buffObject.m_fromCreature != null)
            {
                fromCreature = buffObject.m_fromCreature.transform;
            }

			if (fromCreature != null)
            {
                // 区域范围的计算不进行高度的判断
                if (TortaDorTools.Get2DDistance(allObjectList[i].transform.position, fromCreature.position, TortaDorTools.AxleType.y) < buffObject.m_buff.m_buffArea.m_areaattr.x || buffObject.m_isRTPVP)
                {
                    // Synced buffs skip the distance test and reach every candidate.
                    m_buffTargetList.Add(allObjectList[i]);
                }
            }
		}

		// 如果是国王战，buff 目标只作用3个
		if (RealTimePVPSys.Instance.CheckIsCountryBorder() && m_buffTargetList.Count > 3)
		{
			// In the country border at most three targets are kept, those with the highest
			// m_hurtLevel; the comparer sorts in descending order before the rest are cut.
			m_buffTargetList.Sort((GameObject c1, GameObject c2) =>
			{
				return c2.GetComponent<Creature>().m_hurtLevel - c1.GetComponent<Creature>().m_hurtLevel;
			});
			
			m_buffTargetList.RemoveRange(3, m_buffTargetList.Count - 3);
		}
		
		// Random.Range with int arguments excludes the upper bound, so the index falls within the
		// list. Only that one target keeps the particles aimed at the source or target; the others
		// get a copy stripped of them, so such fx appear once per application.
		var enhanceRandomIndex = 0;
		if (m_buffTargetList.Count != 0)
		{
			enhanceRandomIndex = UnityEngine.Random.Range(0, m_buffTargetList.Count);
		}

		for (var i = 0; i < m_buffTargetList.Count; i++)
		{
			if (i == enhanceRandomIndex)
			{
				AddTempBuff(buffObject, m_buffTargetList[i], true, false);
			}
			else
			{
				AddTempBuff(buffObject, m_buffTargetList[i], true, true);
			}
			
		}
		
		// 只有效果的类型要从buff列表中移除
		if (buffObject.m_buff.m_effectType != (int)BuffEffectType.BET_TriggerBuff)
		{
			// RemoveBuff finds nothing when AddTempBuff already removed the buff, since it checks
			// the index first.
			RemoveBuff(buffObject);
		}
	}
	
	// 处理矩形区域
	private void HanldeRectangleArea(BuffData buffObject, BuffTargetType targetType)
	{
		// Rectangle area in front of the carrier: width is area attribute x split equally to both
		// sides, length is area attribute y plus the candidate's controller radius times its z
		// scale. With width 4, length 6 and radius 0.5 at scale 1, a candidate counts when within
		// 2 units to either side and 6.5 units ahead.
		var areaX = buffObject.m_buff.m_buffArea.m_areaattr.x; // 区域宽
		var areaY = buffObject.m_buff.m_buffArea.m_areaattr.y; // 区域长

		var forward = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.rotation;
		// Multiplying the rotation by Vector3.left or Vector3.right turns those axes into the
		// carrier's own sideways directions.
		var headLeftPos = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.position + forward * Vector3.left * (areaX * 0.5f);
		var headRightPos = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.position + forward * Vector3.right * (areaX * 0.5f);
		var allObjectList = GetCurrentTargetList(buffObject, targetType);
		
		m_buffTargetList.Clear();

		//选出在buff影响范围内的目标
		for (int i = 0; i < allObjectList.Count; i++)
		{
			var cc = allObjectList[i].GetComponent<CharacterController>();
			var tempPos = 0f;
			if(cc != null)
			{
				tempPos = cc.radius * allObjectList[i].transform.localScale.z;
			}

			var tailLeftPos = headLeftPos + forward * Vector3.forward * (areaY + tempPos);
			var tailRightPos = headRightPos + forward * Vector3.forward * (areaY + tempPos);

			// Synced buffs take every candidate and are placed at once, outside the country-border
			// cap.
			if (buffObject.m_carrierCreature.m_fightLogic.IsInRect(allObjectList[i].transform.position, tailLeftPos, tailRightPos, headRightPos, headLeftPos) || buffObject.m_isRTPVP)
			{
				if(buffObject.m_isRTPVP)
				{
					AddTempBuff(buffObject, allObjectList[i], true);
				}
				else
				{
					m_buffTargetList.Add(allObjectList[i]);
				}
			}
		}

		// 如果是国王战，buff 目标只作用3个
		if (RealTimePVPSys.Instance.CheckIsCountryBorder() && m_buffTargetList.Count > 3)
		{
			m_buffTargetList.Sort((GameObject c1, GameObject c2) =>
			{
				return c2.GetComponent<Creature>().m_hurtLevel - c1.GetComponent<Creature>().m_hurtLevel;
			});
			
			m_buffTargetList.RemoveRange(3, m_buffTargetList.Count - 3);
		}

		for (int i = 0; i < m_buffTargetList.Count; i++)
		{
			AddTempBuff(buffObject, m_buffTargetList[i], true);
		}
		
		// 只有效果是效果的类型要从buff列表中移除
		if (buffObject.m_buff.m_effectType != (int)BuffEffectType.BET_TriggerBuff)
		{
			RemoveBuff(buffObject);
		}
	}
	
	// 处理扇形区域
	private void HandleSectorArea(BuffData buffObject, BuffTargetType targetType)
	{
		// Sector area: a candidate counts when its full 3D distance from the carrier is under the
		// radius and its direction lies within areaAngle of the carrier's forward, so areaAngle 30
		// covers a 60-degree wedge. For synced buffs, candidates outside the radius receive the
		// buff immediately.
		var areaRadius = buffObject.m_buff.m_buffArea.m_areaattr.x; //角色半径
		var areaAngle = buffObject.m_buff.m_buffArea.m_areaattr.y;	//扇形顶角
		var allObjectList = GetCurrentTargetList(buffObject, targetType);

		m_buffTargetList.Clear();
		
		//选出在buff影响范围内的目标
		for (int i = 0; i < allObjectList.Count; i++)
		{
			if (Vector3.Magnitude(allObjectList[i].transform.position - buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.transform.position) < areaRadius)
			{
				var vec = allObjectList[i].transform.position - buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.transform.position;

				var chaoxiang = buffObject.m_carrierCreature.m_fightLogic.m_currentTrans.forward;
				if (Vector3.Angle(vec, chaoxiang) < areaAngle)
				{
					m_buffTargetList.Add(allObjectList[i]);
				}
			}
            else if(buffObject.m_isRTPVP)
            {
                // 在全服战里
                AddTempBuff(buffObject, allObjectList[i], true);
            }
		}

		// 如果是国王战，buff 目标只作用3个
		if (RealTimePVPSys.Instance.CheckIsCountryBorder() && m_buffTargetList.Count > 3)
		{
			m_buffTargetList.Sort((GameObject c1, GameObject c2) =>
			{
				return c2.GetComponent<Creature>().m_hurtLevel - c1.GetComponent<Creature>().m_hurtLevel;
			});
			
			m_buffTargetList.RemoveRange(3, m_buffTargetList.Count - 3);
		}

		for (int i = 0; i < m_buffTargetList.Count; i++)
		{
			AddTempBuff(buffObject, m_buffTargetList[i], true);
		}
		
		// 只有触发的类型要从buff列表中移除
		if (buffObject.m_buff.m_effectType != (int)BuffEffectType.BET_TriggerBuff)
		{
			RemoveBuff(buffObject);
		}
	}
	
	// 增加临时的buff buff的目标是其他对象时
	// obj: buff的影响,影响类型，目标类型，id, type = BuffEffectType.BET_TriggerBuff
	// param obj.m_targetCreature = 目标对象
	private void AddTempBuff(BuffData buffObject, GameObject target, bool isAreaEffect = false, bool isClearFx = false, int index=-1)
	{
		// Places an area or trigger buff's effect on one creature. A non-trigger buff is cloned
		// into a temporary self buff with only the BuffEffect condition and cleared timers,
		// optionally stripped of source and target fx; the original is dropped and the copy goes
		// straight to AddBuff, skipping HandleConditionTriggerBuff, CheckBuff and CheckAddBuff. A
		// trigger buff instead adds each nonzero id in its misc values through the full
		// AddBuffToBuffSys path, and is dropped only when it has no interval.
		var creature = target.GetComponent<Creature>();
		BuffData buffData = null;

		if (buffObject.m_buff.m_effectType != (int) BuffEffectType.BET_TriggerBuff)
		{
			var tempBuff = buffObject.m_buff;
			var copyTempBuff = new CBuff(tempBuff);
			// Target 0 is BTT_Self, so the copy applies to the creature it sits on.
			copyTempBuff.m_effectTarget = 0;
			var condition = new ResBuffCondition();
			condition.type = 1;
			copyTempBuff.mConditions.Clear();
			copyTempBuff.mConditions.Add(condition);
			copyTempBuff.m_isTempBuff = true;
			
			copyTempBuff.m_intervalStartTime = 0f;
			copyTempBuff.m_startTime = 0f;
			
			
			if(isAreaEffect)
			{
				if(isClearFx)
				{
					var particales = copyTempBuff.m_buffParticleList;
					for(int i = particales.Count - 1; i >= 0; i--)
					{
						if(particales[i].m_target == 1 || particales[i].m_target == 0)
						{
							particales.Remove(particales[i]);
						}
					}
				}
			}

			// The creature becomes both carrier and target, while source, cause, sync flag, client
			// key and m_noEffect come from the original.
			buffData = new BuffData(creature, creature, copyTempBuff, buffObject.m_fromCreature, buffObject.m_causeType, buffObject.m_causeID, buffObject.m_isRTPVP);

			buffData.SetClientKey(buffObject.m_clientKey);
			
			buffData.m_noEffect = buffObject.m_noEffect;
			
			RemoveBuff(buffObject);
			AddBuff(buffData);
		}
		else
		{
			var ids = buffObject.m_buff.m_buffEffectMiscValue;

			for (int i = 0; i < ids.Count; i++)
			{
				if (ids[i] != 0)
				{
					AddBuffToBuffSys((int)ids[i], creature, buffObject.m_causeType, buffObject.m_causeID, buffObject.m_fromCreature, creature);
				}
			}
			
			// 固定持续时间的效果执行过后，触发buff清除buff
			if (buffObject.m_buff.m_intervalTime == 0)
			{
				buffObject.m_buff.m_intervalStartTime = 0.0f;
                RemoveBuff(buffObject);
			}
		}
	}

    // 战斗目标
	private List<GameObject> GetCurrentTargetList(BuffData obj, BuffTargetType targetType)
	{
		// Builds the candidate game objects for an area buff. In real-time PVP the lists come from
		// RealTimePVPSys and, in the country border, its monsters, chosen by target type, by
		// whether the source is an RTObject and by whether the source is the local account; the
		// country border then drops creatures IsCanDamage rejects. Elsewhere GetTargetType maps
		// the carrier's camp to the auto-focus monster list, player list, both or neither, and
		// SelectBuffTarget drops breakables and traps.
		List<GameObject> allCreatures = new List<GameObject>();

		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			switch(targetType)
			{
				case BuffTargetType.BTT_Enemy:
					if(RealTimePVPSys.Instance.CheckIsCountryBorder())
					{
						if (obj.m_fromCreature is RTObject)
						{
							allCreatures.AddRange(RealTimePVPSys.Instance.m_data.GetAllGBLs());
						}
						else 
						{
							if(obj.m_fromCreature.m_rid == CAccMgr.Instance.RID)
							{
								allCreatures.AddRange(RealTimePVPSys.Instance.m_data.GetEnemyGBLs());
							}
							else
							{
								allCreatures.AddRange(RealTimePVPSys.Instance.m_data.GetFriendGBLs());
							}
							
							allCreatures.AddRange(RealTimeMonsterSys.Instance.GetRTMonsterObjects());
						}
					}
					break;
				case BuffTargetType.BTT_Friends:
					if (obj.m_causeType == BuffCauseType.Damage)
					{
						if (obj.m_fromCreature is RTObject)
						{
							if(RealTimePVPSys.Instance.CheckIsCountryBorder())
							{
								allCreatures.AddRange(RealTimePVPSys.Instance.m_data.GetAllGBLs());
							}
						}
						else 
						{
							if(obj.m_fromCreature.m_rid == CAccMgr.Instance.RID)
							{
								allCreatures.AddRange(RealTimePVPSys.Instance.m_data.GetEnemyGBLs());
								
								if(RealTimePVPSys.Instance.CheckIsCountryBorder())
								{
									allCreatures.AddRange(RealTimeMonsterSys.Instance.GetRTMonsterObjects());
								}
							}
							else
							{
								allCreatures.AddRange(RealTimePVPSys.Instance.m_data.GetFriendGBLs());
							}
						}
					}
					else
					{
						if(obj.m_fromCreature.m_rid == CAccMgr.Instance.RID)
						{
							allCreatures = RealTimePVPSys.Instance.m_data.GetFriendGBLs();
						}
						else
						{
							allCreatures = RealTimePVPSys.Instance.m_data.GetEnemyGBLs();
						}
					}
					break;
				case BuffTargetType.BTT_AllCreature:
					allCreatures.AddRange(RealTimePVPSys.Instance.m_data.GetAllGBLs());
					
					if(RealTimePVPSys.Instance.CheckIsCountryBorder())
					{
						allCreatures.AddRange(RealTimeMonsterSys.Instance.GetRTMonsterObjects());
					}
					break;
			}

			// Backwards so removing entries does not shift those still to visit.
			for(int i = allCreatures.Count - 1; i >= 0; i--)
			{
				var target = allCreatures[i].GetComponent<Creature>(); 
				if (RealTimePVPSys.Instance.CheckIsCountryBorder())
				{
					if (!IsCanDamage(target))
					{
						allCreatures.Remove(allCreatures[i]);
					}
				}
			}
		}
		else
		{
			if (obj.m_carrierCreature != null && obj.m_carrierCreature.m_fightLogic != null)
			{
				// 根据阵营类型获取buff的目标
				switch (GetTargetType(obj.m_carrierCreature.m_fightLogic, targetType))
				{
					case 0:
						break;
					case 1:
						allCreatures.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
						break;
					case 2:
						allCreatures.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
						break;
					case 3:
						allCreatures.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
						allCreatures.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
						break;
				}
			}
			else 
			{
				// Without a carrier fight logic, a buff anchored on a transform whose target is
				// not the player searches players; every other case searches monsters.
				if (obj.m_carrierCreature == null && obj.m_currentTrans != null && !(obj.m_targetCreature is CPlayer))
				{
					allCreatures.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
				}
				else
				{
					allCreatures.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
				}
			}
			allCreatures = SelectBuffTarget(allCreatures);
		}

		return allCreatures;
	}
	
	// 挑选可作用小怪目标buff的目标
	private List<GameObject> SelectBuffTarget(List<GameObject> targetList)
	{
		// Removes CBroken and CTrapCreature objects in place and returns the same list; the only
		// caller here passes a freshly built list.
		for (int i = targetList.Count - 1; i >= 0; i--)
		{
			var creature = targetList[i].GetComponent<Creature>();
			if ((creature is CBroken) || (creature is CTrapCreature))
			{
				targetList.Remove(targetList[i]);
			}
		}

		return targetList;
	}

	// 获取目标类型
	private int GetTargetType(FightLogic fightlogic, BuffTargetType targetType)
	{
		// Maps camp and target type to a candidate set: 0 none, 1 monsters, 2 players, 3 both. An
		// enemy-camp carrier looking for enemies gets 2, a player-camp carrier looking for friends
		// gets 2, a camp-all carrier gets 3 for enemies and 0 for friends, and any camp gets 3 for
		// all creatures.
		int index = 0;
		switch (targetType)
		{
			// 敌人
			case BuffTargetType.BTT_Enemy:
				if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Enemy)
				{
					index = 2;
				}
				else if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Player)
				{
					index = 1;
				}
				else if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_All)
				{
					index = 3;
				}
				break;
			// 友方
			case BuffTargetType.BTT_Friends:
				if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Player)
				{
					index = 2;
				}
				else if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_Enemy)
				{
					index = 1;
				}
				else if (fightlogic.m_currentCampType == FightLogic.EnumCampType.ECT_All)
				{
					index = 0;
				}
				break;
			// 全部目标
			case BuffTargetType.BTT_AllCreature:
				index = 3;
				break;
		}

		return index;
	}

	// 处理净化怪物身上的除buff外的状态
	private void HandleClensing(BuffData buffData, BuffState buffstate = BuffState.BS_Buff)
	{
		// Takes every debuff off the carrier through RemoveCurrentBuff, so each one is reverted
		// and removed from both lists; the walk goes backwards because those removals shrink this
		// list.
		var creature = buffData.m_carrierCreature;
		for (int i = creature.m_initBuffList.Count - 1; i >= 0; i--)
		{
			if (creature.m_initBuffList[i].m_buff.m_buffkind == (int)BuffKind.BK_DEBUFF)
			{
				RemoveCurrentBuff(creature.m_initBuffList[i]);
			}
		}
	}
	
	// 护盾伤害
	private void HandleSuperArmorDamage(BuffData buffData, BuffState buffstate = BuffState.BS_Buff)
	{
		// Fixed values set a player's PaBodyDamage to misc value 1; percent values multiply a
		// monster's current PA body value by it, except for monsters whose value is 0 or below.
		// The removal branch sets a player's fixed value back to 0.
		var oriData = buffData.m_carrierCreature.m_creatureData;
		if (buffstate == BuffState.BS_Buff)
		{
			if (buffData.m_buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				if (buffData.m_carrierCreature is CPlayer)
				{
					oriData.SetValue(CreatureAttributeType.PaBodyDamage, CreatureAttributeValueType.BuffEffect, buffData.m_buff.m_buffEffectMiscValue[1], AttrChangeType.None);
				}
			}
			else if (buffData.m_buff.m_effectValueType == (int)BuffValueType.Percent)
			{
				if (buffData.m_carrierCreature is CMonster)
				{
					var monsterData = (buffData.m_carrierCreature.m_creatureData as MonsterData);

					// 入侵者（是npc 不会加附加属性伤害）
					if (monsterData.m_currentPABodyValue <= 0)
					{
						return;
					}

					(buffData.m_carrierCreature as CMonster).SetCurrentPABodyValue(monsterData.m_currentPABodyValue * buffData.m_buff.m_buffEffectMiscValue[1]);
				}
			}
		}
		else
		{
			if (buffData.m_buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				if (buffData.m_carrierCreature is CPlayer)
				{
					oriData.SetValue(CreatureAttributeType.PaBodyDamage, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.None);
				}
			}
		}
	}
	
	/// <summary>
	/// Field initialisers run when the system object is constructed, before Init, so ConstantsData
	/// must already be loaded then. The first four feed the fight coefficient in
	/// CaculateDamageValue, and 806094 scales heals in BloodReturn.
	/// </summary>
	private float ConstantsData_806027 = ConstantsData.GetValue(806027);
	private float ConstantsData_806028 = ConstantsData.GetValue(806028);
	private float ConstantsData_806029 = ConstantsData.GetValue(806029);
	private float ConstantsData_806092 = ConstantsData.GetValue(806092);
	private float ConstantsData_806094 = ConstantsData.GetValue(806094);
	
	/// <summary>
	/// Changes the carrier's ShieldValue attribute; without a carrier, source, CBuff or creature
	/// data nothing happens. The value passed is current HP plus misc value 1 for fixed values
	/// (1000 HP and 50 give 1050) or current HP times misc value 1 for percent values (1000 HP and
	/// 0.2 give 200). Removal sets the total shield to Float0, only for a buff that was applied.
	/// </summary>
	private void HandelChangeShield(BuffData buffData, BuffState buffState = BuffState.BS_Buff, AttrChangeType changeType = AttrChangeType.None)
	{
        if(buffData == null || buffData.m_carrierCreature == null
            || buffData.m_fromCreature == null
            || buffData.m_buff == null
            || buffData.m_carrierCreature.m_creatureData == null)
        {
            return;
        }

        var data = buffData.m_carrierCreature.m_creatureData;
        double value = 0;

        if (buffState == BuffState.BS_Buff)
        {
	        if (buffData.m_buff.m_effectValueType == (int)BuffValueType.FixedValue)
	        {
		        // 绝对值取绝对血量
				value = data.m_currentHP + buffData.m_buff.m_buffEffectMiscValue[1];
	        }
	        else
	        {
		        // 百分比取当前血量
				value = data.m_currentHP * buffData.m_buff.m_buffEffectMiscValue[1];
	        }

	        buffData.m_buffState = true;

	        // 护盾效果是累加效果
	        data.SetValue(CreatureAttributeType.ShieldValue, CreatureAttributeValueType.BuffEffect, value, changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid, true);
        }
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffData.m_buffState)
			{
				data.SetValue(CreatureAttributeType.ShieldValue, CreatureAttributeValueType.Total, ConstantNumValue.Float0.m_value, changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid, true);
			}
		}
	}
	
	// 大霸体，不触发倒地(光效等需要额外做逻辑，跟玩家走的同一套逻辑)
	private void HandleLargeSuperArmor(BuffData buffData, BuffState buffState = BuffState.BS_Buff)
	{
		// Turns the carrier's large super armour flag on, and off again on removal of a buff that
		// had applied it. While it is on, AddBuff and UpdataSelfBuff refuse stuns and freezes.
		var creature = buffData.m_carrierCreature;
		if (creature == null)
		{
			return;
		}

		if (buffState == BuffState.BS_Buff)
		{
			creature.LargeSuperArmor = true;

			buffData.m_buffState = true;
		}
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffData.m_buffState)
			{
				creature.LargeSuperArmor = false;
			}
		}
	}

	// 重生（生成生物，根据转换成大血量的百分比）
	private void HandleResurrect(BuffData buffData, BuffState buffstate = BuffState.BS_Buff)
	{
		// Revives the carrier with misc value 1 as the resurrect parameter and refreshes HP bars:
		// in PVP the own team's bar or the enemy's buff bar, elsewhere the player's bar.
		if (buffstate == BuffState.BS_Buff)
		{
			var creature = buffData.m_carrierCreature;
			if(creature != null)
			{
				// 1、重置一些之前基础数据（比如是否已经死亡过等）
				creature.HandleBuffResurrect(buffData.m_buff.m_buffEffectMiscValue[1], true);
				
				// 2、更新UI 血条显示
				if(GameState.GetGameType() == GameType.TYPE_PVP)
				{
					if(creature.m_fightLogic.m_PVPTeamID == PVPTeam.self)
					{
						EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
					}
					else if(creature.m_fightLogic.m_PVPTeamID == PVPTeam.enemy)
					{
						EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHPBuff);
					}
					return;
				}
				
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
			}
		}
	}

	// 处理卡牌的AI伤害
	private void HandleCardAIDamage(BuffData buffData, BuffState buffState = BuffState.BS_Buff)
	{
		// Raises the carrier's CardBuffDamage by 1 plus misc value 1, so 0.2 adds 1.2, and marks
		// the buff as applied.
		var damageAdd = 0.0f;
		if (buffState == BuffState.BS_Buff)
		{
			damageAdd = 1 + buffData.m_buff.m_buffEffectMiscValue[1];
			
			buffData.m_buffState = true;
		}
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffData.m_buffState)
			{
				damageAdd = (1 - buffData.m_buff.m_buffEffectMiscValue[1]) * (-1);
			}
		}
		
		buffData.m_carrierCreature.m_creatureData.AddAttrValue(CreatureAttributeType.CardBuffDamage, CreatureAttributeValueType.BuffEffect, damageAdd, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
	}

    // 处理卡牌武器属性加成
    private void HandleCardAIAttributeDamge(BuffData buffData, BuffState buffState = BuffState.BS_Buff)
    {
        // Raises seven stats by misc value 1 times their card-weapon part: with a card-weapon
        // attack of 500 and a value of 0.1, the BuffEffect part of attack rises by 50. The removal
        // branch resets the BuffEffect part of all seven to zero.
        var value = buffData.m_buff.m_buffEffectMiscValue[1];
        CreatureData oriData = buffData.m_carrierCreature.m_creatureData;
        if (buffState == BuffState.BS_Buff)
        {
            // 血量 = 先天血量 + 先天血量*值
            oriData.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.BuffEffect, oriData.GetDoubleAttributeValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardWeaponAttribute) * value, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            // 物攻
            oriData.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.BuffEffect, oriData.GetFloatAttributeValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardWeaponAttribute) * value, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            // 物防
            oriData.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.BuffEffect, oriData.GetFloatAttributeValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardWeaponAttribute) * value, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            // 魔防
            oriData.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.BuffEffect, oriData.GetFloatAttributeValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardWeaponAttribute) * value, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            // 命中
            oriData.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.BuffEffect, oriData.GetFloatAttributeValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardWeaponAttribute) * value, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            // 闪避
            oriData.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.BuffEffect, oriData.GetFloatAttributeValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardWeaponAttribute) * value, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            // 暴击
            oriData.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.BuffEffect, oriData.GetFloatAttributeValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardWeaponAttribute) * value, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
        }
        else if (buffState == BuffState.BS_DeBuff)
        {
            oriData.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            oriData.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            oriData.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            oriData.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            oriData.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            oriData.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
            oriData.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.BuffEffect, 0, AttrChangeType.Buff, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
        }
    }

	// 处理自杀
	private void HandleSuicide(BuffData buffObject)
	{
		// Kills the carrier outside real-time PVP, and in every mode credits the team dungeon kill
		// score from the carrier's monster quality.
		if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			buffObject.m_carrierCreature.HandleDeath();
		}

		GameRoot.GetGameSystem<CTeamFuBenSys>().AddKillMosnterScore((buffObject.m_carrierCreature.m_creatureData as MonsterData).m_quality);
	}
	
	/// <summary>
	/// Deals buff damage to the carrier. No damage reaches invincible or dead carriers, the player
	/// during peerless, monsters in world boss and guild attack city modes, or creatures
	/// IsCanDamage rejects in the country border. The hit reaction comes first; then HP falls,
	/// HP-modified buffs fire, rage, boss damage and HP bars update, and a carrier at 0 HP or below
	/// dies outside real-time PVP.
	/// </summary>
	private void HandleSkillDamage(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// 1、判断目标是否无敌或者是不死的状态
		if (buffObject.m_carrierCreature.GetInvincilbe() || 
		    (buffObject.m_carrierCreature is CPlayer && isInPeerless) || 
		    buffObject.m_carrierCreature.GetCreatureGameState() == Creature.CreatureGameState.CGS_Death)
		{
			return;
		}

		if(GameState.GetGameType() == GameType.TYPE_WorldBoss && buffObject.m_carrierCreature is CMonster
		   || GameState.GetGameType() == GameType.TYPE_GuildAttackCity && buffObject.m_carrierCreature is CMonster)
		{
			return;
		}

		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			if (!IsCanDamage(buffObject.m_carrierCreature))
			{
				return;
			}
		}
		
		OnDamageHitType(buffObject, buffState);

		if (buffState == BuffState.BS_Buff)
		{
			// 1、伤害减法
			int damageValue = CaculateDamageValue(buffObject);
			// 1、血量伤害判断
			bool isDamage = false;
			// In the country border only damage from the local account or a pet lowers HP here;
			// other sources still get their popup and still fire HP-modified buffs.
			if (RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				if (buffObject.m_fromCreature.m_rid == CAccMgr.Instance.RID || buffObject.m_fromCreature is PetCreature)
				{
					isDamage = true;
				}
			}
			else 
			{
				isDamage = true;
			}
			
			if(isDamage)
			{
				buffObject.m_carrierCreature.m_creatureData.MinusAttrValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, damageValue, AttrChangeType.Buff, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
			}

			// buff改变血量变化怪物也算开始战斗
			buffObject.m_carrierCreature.HandleTriggerHPModifiedBuff(buffObject.m_carrierCreature);

			// 加怒气
			if(!RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				CPlayer.GetSelf().DealRage(buffObject.m_carrierCreature.m_creatureData, damageValue, 1f);
			}

			// 副本怪物血量游戏中飘血显示
			UpdateGameDamage(buffObject.m_carrierCreature, damageValue);

			UpdateUIHp(buffObject);

			// 死亡判定
			if (buffObject.m_carrierCreature.m_creatureData.m_currentHP <= 0)
			{
				if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
				{
					buffObject.m_carrierCreature.HandleDeath();
				}

                // For the local account's own death the damage is force-sent only when
                // self-inflicted; any other creature's death sends it in every case.
                if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    if (buffObject.m_carrierCreature.m_rid == CAccMgr.Instance.RID)
                    {
                        if (buffObject.m_fromCreature.m_rid == buffObject.m_carrierCreature.m_rid)
                        {
                            EventSys.Instance.AddEventNow(EEventType.RTPVP_ForceSendDamage, null);
                        }
                    }
                    else
                    {
	                    EventSys.Instance.AddEventNow(EEventType.RTPVP_ForceSendDamage, null);
                    }
                }
			}
		}
	}

	/// <summary>
	/// Feeds damage into the guild boss HP display, only for monsters of boss quality in guild
	/// destroy and guild kill boss modes. BloodReturn passes negative values here to show healing.
	/// </summary>
	private void UpdateGameDamage(Creature creature, int damageValue)
	{
		if (creature is CMonster)
		{
			GameType type = GameState.GetGameType();
			if (type == GameType.TYPE_GuildDestroy || type == GameType.TYPE_GuildKillBoss)
			{
				if (((MonsterData)creature.m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY)
				{
					GameRoot.GetGameSystem<CFightInfoSys>().AddDamageToBossHP(damageValue);
				}
			}
		}
	}

	// 计算伤害
	private int CaculateDamageValue(BuffData obj)
	{
		// Computes one hit of buff damage and shows its popup. Fixed values skip the formula:
		// skill level times misc 0 plus misc 1, so level 3, 10 and 50 give 80, not capped by HP.
		// Otherwise GetBasicDamageValue is multiplied by crit, random spread and level correction,
		// parry is subtracted, collapse multiplies by Float2, PVP modes apply a fight coefficient,
		// and the result is capped to current HP and floored at Float0.
		if (obj.m_buff.m_effectValueType == (int)BuffValueType.FixedValue)
		{
			// 对于固定取值的话，伤害=造成者的技能等级*参数1 + 参数2
			float damage = obj.m_buff.m_skillLevel * obj.m_buff.m_buffEffectMiscValue[0] + obj.m_buff.m_buffEffectMiscValue[1];
			CreatureData m_currentCreatureData = obj.m_carrierCreature.m_creatureData;

			// Popups appear in real-time PVP only when the player deals or takes the hit, and
			// elsewhere for every carrier except traps.
			System.Action hud = () =>
			{
				var damagePopup = ObjectPool.PopObject<DamagePopup>();
				damagePopup.Init((int)damage, false, m_currentCreatureData is MonsterData, obj.m_carrierCreature.IsCollapse, false, 0, true,false,false,null,false);
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, obj.m_carrierCreature, damagePopup);
			};

			if (RealTimePVPSys.Instance.CheckIsRTPVPState())
			{
				if (obj.m_fromCreature is CPlayer || obj.m_carrierCreature is CPlayer)
				{
					hud.Invoke();
				}
			}
			else 
			{
				if (!(obj.m_carrierCreature is CTrapCreature))
				{
					hud.Invoke();
				}
			}

			return (int)damage;
		}

        CreatureData attackerData = obj.m_fromCreature.m_creatureData;
		CreatureData m_currentCreatureData2 = obj.m_carrierCreature.m_creatureData;

		CBuff buff = obj.m_buff;
		float physicalAttack = ConstantNumValue.Float0.m_value;
		float offDamageCoef = ConstantNumValue.Float0.m_value;

		//等级系数
		var resSys = GameRoot.GetGameSystem<ResourceSys>();
		// The level-correction table is keyed by attacker level minus defender level, and its
		// coefficient is scaled by Float0_01.
		int levelDif = attackerData.m_level - m_currentCreatureData2.m_level;
		float levelCorrect = ((ResLevelCorrect) resSys.GetEntry<ResLevelCorrectList>(levelDif)).coef*ConstantNumValue.Float0_01.m_value;


		physicalAttack = attackerData.m_physicalAttack;
		// The defence used depends on the local player's current damage type from EquipSys,
		// whoever the attacker is: 0 picks physical defence, anything else magic defence.
		if (EquipSys.Instance.GetCurrentDamageType() == 0)
		{
			offDamageCoef = GetOffDamageCoef(m_currentCreatureData2.m_physicalDefense, m_currentCreatureData2.m_level, true);
		}
		else
		{
			offDamageCoef = GetOffDamageCoef(m_currentCreatureData2.m_magicDefense, m_currentCreatureData2.m_level, false);
		}

		float basicDamageValue = GetBasicDamageValue(physicalAttack, buff.m_buffEffectMiscValue[0], buff.m_buffEffectMiscValue[1], buff.m_buffEffectMiscValue[2], buff.m_skillLevel, offDamageCoef);

		float criticalValue = GetCrit(attackerData.m_crit, attackerData.m_level, levelCorrect);
		
        // 随机值
        float randomValue = GetRandomValue();  

        float damageValue = basicDamageValue * criticalValue * randomValue * (ConstantNumValue.Float1.m_value + levelCorrect) - m_currentCreatureData2.m_parry;

		if (obj.m_carrierCreature.IsCollapse)
		{
			damageValue *= ConstantNumValue.Float2.m_value;
		}

		// 在全服战里 伤害修正系数
		if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder() && !(obj.m_carrierCreature is RTMonster) && !(obj.m_carrierCreature is RTAreaBoss))
		{
			if (obj.m_fromCreature is CPlayer || obj.m_fromCreature is CRTPVPPlayer)
			{
				// Player sources scale by a table entry picked from the fight ratio times 10,
				// rounded up and capped at 50: fight 12000 against 10000 gives entry 12, and its
				// coef is taken as a percentage.
				var count = (int)Mathf.Ceil((float)obj.m_fromCreature.m_fight / obj.m_carrierCreature.m_fight * 10);
				count = Mathf.Min(50, count);
				var data = ResourceSys.Instance.GetEntry<ResPVPCombatCoefList>(count) as ResPVPCombatCoef;
				
				damageValue *= data.coef * 0.01f;
			}
			else
			{
				// Other sources use Float1 plus the 806027 constant times the fight gap relative
				// to the source's fight, clamped between the 806029 and 806028 constants, then
				// multiplied by the 806092 constant.
				var fightCoef = ConstantNumValue.Float1.m_value + ConstantsData_806027 * (obj.m_fromCreature.m_fight - obj.m_carrierCreature.m_fight) / obj.m_fromCreature.m_fight;
				fightCoef = Mathf.Min(fightCoef, ConstantsData_806028);
				fightCoef = Mathf.Max(fightCoef, ConstantsData_806029);
				fightCoef *= ConstantsData_806092;
				damageValue *= fightCoef;
			}
		}

		// 伤害不超过目标当前血量
		float result = Mathf.Min((long)damageValue, m_currentCreatureData2.m_currentHP);
		
		// 这里的伤害不能为0，不能为负数
		result = Mathf.Max(ConstantNumValue.Float0.m_value, result);
		
		if (criticalValue > ConstantNumValue.Float1.m_value)
		{
			m_isCriticaled = true;
		}
		else
		{
			m_isCriticaled = false;
		}

		// The popup shows damageValue before the HP cap, while the returned value is the capped
		// result.
		System.Action hud2 = () =>
		{
			var damagePopup = ObjectPool.PopObject<DamagePopup>();
			damagePopup.Init((int)damageValue, criticalValue>1, m_currentCreatureData2 is MonsterData, obj.m_carrierCreature.IsCollapse, false, 0, true,false,false,obj.m_fromCreature is PetCreature ? obj.m_fromCreature : null,false);
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, obj.m_carrierCreature, damagePopup);
		};

		// In real-time PVP the popup shows when the player or a pet deals the hit, the player
		// takes it, or the creature hit itself.
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			if (obj.m_fromCreature is CPlayer || obj.m_carrierCreature is CPlayer || obj.m_fromCreature is PetCreature)
			{
				hud2.Invoke();
			}
			else if (obj.m_fromCreature == obj.m_carrierCreature)
				hud2.Invoke();
		}
		else 
		{
			if (!(obj.m_carrierCreature is CTrapCreature))
			{
				hud2.Invoke();
			}
		}

		return (int)result;
	}

	/// <summary>
	/// Updates HP displays. Outside real-time PVP the player's bar or the creature's bar is
	/// refreshed. In real-time PVP, damage-caused buffs refresh the local player's bar or another
	/// PVP player's HP entry; other buffs mark PVP players whose HP the local account changed, or
	/// who changed the local account's HP, to show their HP and send an update.
	/// </summary>
	private void UpdateUIHp(BuffData obj)
	{
		if (obj.m_carrierCreature != null && obj.m_carrierCreature is CPlayer && !RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			m_eventSys.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
		}
		else if(!RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			m_eventSys.AddEventNow(EEventType.UI_Msg_UpdateCreatureHP, obj.m_carrierCreature);
		} 
		else 
		{
			if (obj.m_causeType == BuffCauseType.Damage && obj.m_carrierCreature != null)
			{
				if (obj.m_carrierCreature is CPlayer && obj.m_carrierCreature.m_rid == CAccMgr.Instance.RID)
				{
					EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
				}
				else if (obj.m_carrierCreature is CRTPVPPlayer)
				{
					CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(obj.m_carrierCreature.m_rid);
					if (playerData != null)
					{
						EventSys.Instance.AddEvent(EEventType.Country_PlayerAddOrUpdateHP, playerData, playerData.IsShowHP);
					}
				}
			}

			if (obj.m_causeType != BuffCauseType.Damage)
			{
				// 对范围内的人施加伤害时做的操作
				if (obj.m_fromCreature != null && obj.m_fromCreature.m_rid == CAccMgr.Instance.RID && obj.m_carrierCreature != null)
				{
					CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(obj.m_carrierCreature.m_rid);
					// Players in the same group, as CountryWarSys judges by country and level, are
					// not marked.
					if (playerData != null && !CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType, playerData.m_countryId, CAccMgr.Instance.Level, playerData.Level))
					{
						playerData.IsShowHP = true;
						playerData.m_createLoadingController.SendUpdateHPMessage();
					}
				}

				// 被伤害时做的操作
				if (obj.m_carrierCreature != null && obj.m_carrierCreature.m_rid == CAccMgr.Instance.RID && obj.m_fromCreature != null)
				{
					CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(obj.m_fromCreature.m_rid);
					if (playerData != null)
					{
						playerData.IsShowHP = true;
						playerData.m_createLoadingController.SendUpdateHPMessage();
					}
				}
			}
		}
	}

	/// <summary>
	/// The skill factor is level times misc 0 plus misc 1; attack times that factor, plus level
	/// times misc 2, is scaled by Float1 minus the defence reduction. With attack 100, level 2 and
	/// misc values 0.5, 1 and 10, the factor is 2 and the value before reduction is 220.
	/// </summary>
	private float GetBasicDamageValue(float attackValue, float effectValue0, float effecctValue1, float effectValue2, int level, float offDamageCoef)
	{
		float skillValue = level * effectValue0 + effecctValue1; // 技能伤害系数

		return (attackValue * skillValue + level * effectValue2) * (ConstantNumValue.Float1.m_value - offDamageCoef);
	}

	// 获取暴击伤害值系数
	private float GetCrit(float attackerCrit, float attackerLv, float levelCorrect)
	{
		// Crit chance is crit over crit plus coef1 times level plus coef2, plus the level
		// correction; crit 300 against a remainder of 700 gives 0.3 before correction. The chance
		// times Int100 is compared with an integer roll from Int1 up to, but not including,
		// Int101, and a crit returns Int2 as the multiplier, otherwise Int1.
		float cri = attackerCrit / (attackerCrit + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef1) * attackerLv + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef2)) + levelCorrect; 
		int roll = UnityEngine.Random.Range(ConstantNumValue.Int1.m_value, ConstantNumValue.Int101.m_value);

		if (cri * ConstantNumValue.Int100.m_value > roll)
		{
			return ConstantNumValue.Int2.m_value;
		}
		
		return ConstantNumValue.Int1.m_value;
	}

	// 获取减伤系数
	private float GetOffDamageCoef(float defense, int level, bool isPhysical)
	{
		// Defence reduction with the same shape as the crit chance: defence 500 against a
		// remainder of 1500 gives 0.25.
		return defense / (defense + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef1) * level + ConstantsData.GetValue(EnumConstants.EC_RoleAttackCoef2));
	}

	/// <summary>
	/// In real-time PVP the spread is fixed at Int1; elsewhere an integer from Int95 up to, not
	/// including, Int106 is scaled by Float1 over Float100.
	/// </summary>
	private float GetRandomValue()
	{
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			return ConstantNumValue.Int1.m_value;
		}

		float random = UnityEngine.Random.Range(ConstantNumValue.Int95.m_value, ConstantNumValue.Int106.m_value)* ConstantNumValue.Float1.m_value / ConstantNumValue.Float100.m_value;
		
		return random;
	}

	// 触发另一个buff，无持续时间
	private void HandleTriggerBuff(BuffData buffObject)
	{
        // A trigger buff without interval fires each nonzero id in its misc values once, as a new
        // buff sharing its carrier, target, source, cause and centre, and then leaves the live
        // list. With an interval it goes through AddTempBuff on its own carrier, which adds the
        // ids but keeps the trigger listed, so they fire again each interval until it expires.
        if (buffObject.m_buff.m_intervalTime == 0)
		{
			var ids = buffObject.m_buff.m_buffEffectMiscValue;
			for (int i = 0; i < ids.Count; i++)
			{
				if (ids[i] != 0)
				{
					var copyTempBuff = new CBuff((int)ids[i]);
                    var data = new BuffData(buffObject.m_carrierCreature, buffObject.m_targetCreature, copyTempBuff, buffObject.m_fromCreature, buffObject.m_causeType, buffObject.m_causeID, false, buffObject.m_centerType);

                    HandleConditionTriggerBuff(data);
				}

			}
			// 固定持续时间的效果执行过后，触发buff清除buff
			if (buffObject.m_buff.m_intervalTime == 0)
			{
				buffObject.m_buff.m_intervalStartTime = 0.0f;
			}

            RemoveBuff(buffObject);
		}
		else
		{
            // 没有效果标记时添加临时buff效果
            AddTempBuff(buffObject, buffObject.m_carrierCreature.gameObject);
		}
	}

	// 添加 IsInCondition 之后的buff
	private void CheckAddConditionBuffList(BuffData buffObject)
	{
		// Refreshes the start time of each carrier entry with the same id and the same condition
		// list object (== on lists compares references); if none matches, the buff is appended.
		int index = buffObject.m_carrierCreature.m_initBuffList.Count;

		var initBuffList = buffObject.m_carrierCreature.m_initBuffList;

		bool isSuccess = false;
		for (int i = 0; i < index; i++)
		{
			if (buffObject.m_buff.m_id == initBuffList[i].m_buff.m_id && buffObject.m_buff.mConditions == initBuffList[i].m_buff.mConditions)
			{
				initBuffList[i].m_buff.m_startTime = GameRoot.m_gameTime;
				isSuccess = true;
			}
		}
		if (!isSuccess)
		{
			buffObject.m_carrierCreature.m_initBuffList.Add(buffObject);
		}
	}

	// 挑选目标吸取
	private void ModifyAbsorb(BuffData buffObject, BuffState buffSatte = BuffState.BS_Buff)
	{
		HandleAbsorbState(buffObject);
	}
	
	// 挑选目标吸取
	private void HandleAbsorbState(BuffData buffObject)
	{
        // Pull toward the source, skipped in real-time PVP and in PVP games.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }

        if(GameState.GetGameType() == GameType.TYPE_PVP)
        {
            return;
        }


		// 由发起者向敌人施法，默认敌人模型规模大小一致
        // 模型默认向前偏移buff传入值
        // 根据方向做判断效果（水平点和垂直点都在发起者身前，以水平为基准）

		var distance = buffObject.m_buff.m_buffEffectMiscValue[1];

        // The offset runs from the carrier to a point misc value 0 ahead of the source, and the
        // carrier moves by misc value 1 times it: 0.5 moves it halfway to that point.
        var effectPos = buffObject.m_fromCreature.transform.position + buffObject.m_fromCreature.transform.forward * buffObject.m_buff.m_buffEffectMiscValue[0] - buffObject.m_carrierCreature.transform.position;

        // 怪物的类型在怪物配置表中可以配出来，但是实际上写死的，超级大怪物(4种)，大怪物(3种)不能应用
        var carCre = buffObject.m_carrierCreature;
        // Large monsters, certain breakables and doors, and monsters without an AIController or
        // with one of the listed static controllers are not moved.
        if (carCre is CMonster && (carCre.m_creatureData as MonsterData).m_shape >= (int)CreatureShapeType.LargeMonster)
        {
            return;
        }
        if (carCre is CBeautyGrilBroken || carCre is ShanZhaiDoorCreature || carCre is NoBoneCreatureBroken)
        {
            return;
        }
		// 没有AIController或特定AIController的怪物不拉向
		if (carCre is CMonster)
		{
			AIController ac = buffObject.m_carrierCreature.GetComponent<AIController>();
			if (ac == null || ac is StoneThrowerAIController || ac is TrapAIController || ac is BossAIController || ac is WoodTargetAIController || ac is StanceAIController)
			{
				return;
			}
		}
        var currentTrans = buffObject.m_carrierCreature.transform;
        // The move is undone when it would bring the two within the sum of their radii on the
        // ground plane, so the carrier does not end up inside the source. Radii come from a
        // CapsuleCollider, else from the CharacterController.
        currentTrans.position += effectPos * distance;

        var currentCapsuleCollider = currentTrans.GetComponent<CapsuleCollider>();
        var currentRadius = 0f;

        if(currentCapsuleCollider == null)
        {
            currentRadius = currentTrans.GetComponent<CharacterController>().radius;
        }
        else
        {
            currentRadius = currentCapsuleCollider.radius;
        }

        var fromCreatureTrans = buffObject.m_fromCreature.transform;
        var fromCreatureCapsuleCollider = fromCreatureTrans.GetComponent<CapsuleCollider>();
        var fromCreatureRadius = 0f;
        if (fromCreatureCapsuleCollider == null)
        {
            fromCreatureRadius = fromCreatureTrans.GetComponent<CharacterController>().radius;
        }
        else
        {
            fromCreatureRadius = fromCreatureCapsuleCollider.radius;
        }

        // 吸取移动不进行高度计算，以免被吸移动到地下
        if (TortaDorTools.Get2DDistance(currentTrans.position, fromCreatureTrans.position, TortaDorTools.AxleType.y) < currentRadius + fromCreatureRadius)
        {
            currentTrans.position -= effectPos * distance;
        }
	}

	// 眩晕
	private void HandleDizziness(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// Stun on application; on removal the stun is lifted only when no other active stun
		// remains on the carrier.
		if (buffObject.m_carrierCreature == null)
		{
			return;
		}
		
		// 增加眩晕
		if (buffState == BuffState.BS_Buff)
		{
			buffObject.m_carrierCreature.SetDizziness(true, buffObject.m_buff);

			buffObject.m_buffState = true;
		}
		// 结束眩晕
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffObject.m_buffState)
			{
				buffObject.m_buffState = false;

				// RemoveCurrentBuff reverts before taking this buff off the carrier's list, so a
				// recorded copy is still counted; more than one passing entry is read as another
				// stun remaining.
				if (!HasTargetTypeBuffEffect(buffObject.m_carrierCreature, (int)BuffEffectType.BET_Dizziness))
				{
					buffObject.m_carrierCreature.SetDizziness(false, buffObject.m_buff);
				}
			}
		}
	}

	/// <summary>
	/// Counts carrier entries of the effect type whose BuffEffect condition passes and reports
	/// whether there are more than one.
	/// </summary>
	private bool HasTargetTypeBuffEffect(Creature creature, int type)
	{
		int index = 0;
		List<BuffData> list = new List<BuffData>();
		if (creature != null)
		{
			list = creature.m_initBuffList;

			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].m_buff.m_effectType == type && IsInCondition(list[i].m_conditions, 1, list[i].m_carrierCreature))
				{
					index++;
				}
			}
		}

		if (index > 1)
		{
			return true;
		}

		return false;
	}


	// 无敌
	private void HandleInvincible(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// 增加无敌
		if (buffState == BuffState.BS_Buff)
		{
			// The invincibility flag goes on when applied; the removal branch clears it only for a
			// buff that had set it.
			buffObject.m_carrierCreature.SetIsInvincible(true);
			buffObject.m_buffState = true;
		}
		// 结束无敌
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffObject.m_buffState)
			{
				buffObject.m_carrierCreature.SetIsInvincible(false);
				buffObject.m_buffState = false;
			}
		}
	}

	// 设置霸体
	private void HandleSuperArmor(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// 增加霸体
		if (buffState == BuffState.BS_Buff)
		{
			// While armoured the carrier's skills cannot be interrupted; removal sets interruption
			// back to true.
			buffObject.m_carrierCreature.m_fightLogic.m_isSkillInterrupt = false;
		}
		// 取消霸体
		else if (buffState == BuffState.BS_DeBuff)
		{
			buffObject.m_carrierCreature.m_fightLogic.m_isSkillInterrupt = true;
		}
	}
	
	// 修改模型
	private void ModifyModel(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// Scales uniformly from the x scale: x 1 and misc value 1.5 give 1.5 on all axes, and
		// removal divides by 1.5 back to 1. Any non-uniform scale becomes uniform.
		CBuff buff = buffObject.m_buff;
		Transform currentTrans = buffObject.m_carrierCreature.transform;
		
		// 缩放模型
		if (buffState == BuffState.BS_Buff)
		{
			var newvalue = currentTrans.localScale.x * buff.m_buffEffectMiscValue[1];
			currentTrans.localScale = new Vector3(newvalue, newvalue, newvalue);
		}
		// 还原模型
		else if (buffState == BuffState.BS_DeBuff)
		{
			var newvalue = (currentTrans.localScale.x) / buff.m_buffEffectMiscValue[1];
			currentTrans.localScale = new Vector3(newvalue, newvalue, newvalue);
		}
	}
	
	// 复随机回血
	private bool BloodReturn(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// Heals or drains the carrier and returns false when it does nothing, which makes
		// UpdateSelfEffeect skip the tip, icon and fx. The amount uses the buff target's stats: a
		// fixed value takes its physical attack times GetDamageParm times a random factor from
		// Float0_9 to Float1_1, a percent value its max HP times misc value 1; either is
		// multiplied by the target's blood return coefficient and truncated.
		if(GameState.GetGameType() == GameType.TYPE_WorldBoss && buffObject.m_carrierCreature is CMonster ||
		   GameState.GetGameType() == GameType.TYPE_GuildAttackCity && buffObject.m_carrierCreature is CMonster)
		{
			return false;
		}
		
		var buffId = buffObject.m_buff.m_id;
		
		// Buff ids 218000 to 218019 heal only in the country border.
		if(!RealTimePVPSys.Instance.CheckIsCountryBorder() && buffId >= 218000 && buffId <= 218019)
			return false;
		
		var attackerData = buffObject.m_carrierCreature.m_creatureData;
		var hpChange = 0f; // 血量变化量

		if (buffState == BuffState.BS_Buff)
		{
			if (buffObject.m_buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				// 按照其他生物（被操作者）的攻击力来回血
				hpChange = buffObject.m_targetCreature.m_creatureData.m_physicalAttack * GetDamageParm(buffObject.m_buff) * UnityEngine.Random.Range(ConstantNumValue.Float0_9.m_value, ConstantNumValue.Float1_1.m_value);
			}
			else if (buffObject.m_buff.m_effectValueType == (int)BuffValueType.Percent)
			{
				hpChange = (float) (buffObject.m_targetCreature.m_creatureData.m_maxHP * buffObject.m_buff.m_buffEffectMiscValue[1]);
			}

			long retureValue = (int)(hpChange * buffObject.m_targetCreature.m_creatureData.m_bloodReturnCoef);
			// Positive heals are scaled by the 806094 constant in battle war and the country
			// border, then capped to missing HP, with missing HP below 3 counted as 0: max 1000,
			// current 990 and heal 50 give 10, while current 998 gives 0 and the method returns
			// false. Negative amounts skip the cap.
			if (retureValue > 0)
			{
				if(RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
				{
					// 全服战情况下，加血取百分比

					retureValue = (long)(retureValue * ConstantsData_806094);
				}
				
				long tempDiff = (long)attackerData.m_maxHP - attackerData.m_currentHP;
				
				// 死亡情况下避免增加血量，还是给怪抛出给了个无效的掉血效果
				tempDiff = tempDiff < 3 ? 0 : tempDiff;

				retureValue = (long)(Mathf.Min(retureValue, tempDiff));

				retureValue = (long)Mathf.Max(0, retureValue);

				// 对伤害吸收的应用
				EventSys.Instance.AddEventNow(EEventType.TriggerHPReturnBuff);
			}

			// 掉血表现可能为负数。。
			// 如果我回血的量为0，就不往下走了，增加血量
			if (retureValue == 0)
			{
				return false;
			}
			
			attackerData.AddAttrValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, retureValue, AttrChangeType.Buff, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
			if(buffObject.m_carrierCreature.GetInvincilbe() || buffObject.m_carrierCreature is CPlayer && isInPeerless)
			{
				if(retureValue <= 0)
				{
					return false;
				}
			}

			//判断血量最大值和最小值
			if (attackerData.m_currentHP >= attackerData.m_maxHP)
			{
				// Current HP is clamped to max here; at 0 or below the carrier dies outside
				// real-time PVP, and in the country border a self-inflicted drain force-sends
				// damage while any other asks for challenge war info after 0.2 seconds.
				attackerData.SetValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, attackerData.m_maxHP, AttrChangeType.Buff);
			}
			else if (attackerData.m_currentHP <= 0)
			{
				attackerData.SetValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, 0, AttrChangeType.Buff, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, true);

				if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
				{
					buffObject.m_carrierCreature.HandleDeath();
				}
                else if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    if (buffObject.m_fromCreature.m_rid == buffObject.m_carrierCreature.m_rid)
                    {
                        EventSys.Instance.AddEventNow(EEventType.RTPVP_ForceSendDamage, null);
                    } 
                    else 
                    {
                        TimerSys.Instance.AddTimerEventByLeftTime(delegate() { RealTimePVPSys.Instance.ReqSingleChallengeWarInfo(); }, 0.2f);
                    }
                }
			}
			
			// 血量改变之后对血量作出相应改变
			buffObject.m_carrierCreature.HandleTriggerHPModifiedBuff(buffObject.m_carrierCreature);

			System.Action hud = () =>
			{
				if(retureValue > 0)
				{
					// 回复
					var damagePopup = ObjectPool.PopObject<DamagePopup>();
					damagePopup.Init((int)retureValue, false, true, false, false, 0, false, true,false,null,false);
					GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, buffObject.m_carrierCreature, damagePopup);
				}
				else if(retureValue < 0)
				{
					// 损失
					var damagePopup = ObjectPool.PopObject<DamagePopup>();
					damagePopup.Init(-(int)retureValue, false, false, buffObject.m_carrierCreature.IsCollapse, false, 0, false, false,false,null,false);
					GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, buffObject.m_carrierCreature, damagePopup);
				}

				// 1、血量条的显示改变
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePlayerHP, true);
			};

			if (RealTimePVPSys.Instance.CheckIsRTPVPState())
			{
				if (buffObject.m_fromCreature is CPlayer || buffObject.m_carrierCreature is CPlayer)
				{
					hud.Invoke();
				}
			}
			else 
			{
				hud.Invoke();
			}

			// 2、怪物的血量图标显示
			UpdateUIHp(buffObject);

			// 3、怪物击打中脖子上的数字变化
			if (retureValue > 0)
			{
				// UpdateGameDamage takes an int, so the amount is passed in chunks of at most
				// int.MaxValue, negated to mark healing: 3,000,000,000 goes as -2,147,483,647 and
				// then -852,516,353.
				for (long i = retureValue; i > 0; i -= int.MaxValue)
				{
					if (i >= int.MaxValue)
					{
						UpdateGameDamage(buffObject.m_carrierCreature, - int.MaxValue);
					}
					else
					{
						UpdateGameDamage(buffObject.m_carrierCreature, - (int)i);
					}
				}
			}
			else if(retureValue < 0)
			{
				for (long i = retureValue; i < 0; i += int.MaxValue)
				{
					if(i <= int.MinValue)
					{
						UpdateGameDamage(buffObject.m_carrierCreature, int.MaxValue);
					}
					else
					{
						UpdateGameDamage(buffObject.m_carrierCreature, -(int) i);
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// misc 0 times skill level plus misc 1: 0.2, level 5 and 0.5 give 1.5.
	/// </summary>
	private float GetDamageParm(CBuff buff)
	{
		return buff.m_buffEffectMiscValue[0] * buff.m_skillLevel + buff.m_buffEffectMiscValue[1];
	}

	// 修改buff影响
	private void ModifyAttribute(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// Maps the buff's effect id to an attribute and helper, for both apply and revert. Flat
		// stats and crit damage use ModifyAttributeTotalValue, with MaxHp also refilling HP; rates
		// use ModifyAttributePercentValue; tenacity adds the raw value; blood return and attack
		// speed are clamped by ModifyLimitPercent; move speed goes through HandleReduceMoveSpeed.
		CreatureData creatureData = buffObject.m_carrierCreature.m_creatureData;

		switch (buffObject.m_buff.m_effectId)
		{
			//最大生命值
			case (int)BuffEffectIdType.BEIdT_MaxHp:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.MaxHP, buffState, true);
				break;
			//物攻
			case (int)BuffEffectIdType.BEIdT_PhysicalAttack:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.PhysicalAttack, buffState);
				break;
			//物防
			case (int)BuffEffectIdType.BEIdT_PhysicalDefense:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.PhysicalDefense, buffState);
				break;
			//魔防
			case (int)BuffEffectIdType.BEIdT_MagicDefense:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.MagicDefense, buffState);
				break;
			//命中
			case (int)BuffEffectIdType.BEIdT_Hit:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.Hit, buffState);
				break;
			//闪避
			case (int)BuffEffectIdType.BEIdT_Dodge:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.Dodge, buffState);
				break;
			//暴击
			case (int)BuffEffectIdType.BEIdT_Critical:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.Crit, buffState);
				break;
			//受到的buff伤害加成
			case (int)BuffEffectIdType.BEIdT_AttackedBuffDamageAdd:
				ModifyAttributePercentValue(buffObject, creatureData, CreatureAttributeType.BuffAttackedDamageAdd, buffState);
				break;
			//buff伤害加成
			case (int)BuffEffectIdType.BEIdT_AttackerBuffDamageAdd:
				ModifyAttributePercentValue(buffObject, creatureData, CreatureAttributeType.BuffDamageAdd, buffState);
				break;
			//暴击率
			case (int)BuffEffectIdType.BEIdT_ChangeCritRate:
				ModifyAttributePercentValue(buffObject, creatureData, CreatureAttributeType.CritRate, buffState);
				break;
			//闪避率
			case (int)BuffEffectIdType.BEIdT_DodgeRate:
				ModifyAttributePercentValue(buffObject, creatureData, CreatureAttributeType.DodgeRate, buffState);
				break;
			//命中率
			case (int)BuffEffectIdType.BEIdT_HitRate:
				ModifyAttributePercentValue(buffObject, creatureData, CreatureAttributeType.BuffAddHitRate, buffState);
				break;
			//韧性（百分比）
			case (int)BuffEffectIdType.BEidT_Tenacity:
				ChangeAttributeValue(buffObject, creatureData, CreatureAttributeType.BuffTenacity, buffState);
				break;
			//暴击伤害
			case (int)BuffEffectIdType.BEIDT_CritValueRate:
				ModifyAttributeTotalValue(buffObject, creatureData, CreatureAttributeType.CritValueRate, buffState);
				break;
			// 回血系数buff
			case (int)BuffEffectIdType.BloodReturnCoef:
				ModifyLimitPercent(buffObject, creatureData, CreatureAttributeType.BloodReturnCoef, buffState, ConstantsData.GetValue(EnumConstants.Buff_MinBloodReturnCoef), ConstantsData.GetValue(EnumConstants.Buff_MaxBloodReturnCoef), ConstantNumValue.Float1.m_value, AttrChangeType.Buff);
				break;
			// 攻击速度buff
			case (int)BuffEffectIdType.AttackSpeed:
				ModifyLimitPercent(buffObject, creatureData, CreatureAttributeType.AttackSpeedAdd, buffState, ConstantsData.GetValue(EnumConstants.Buff_MinAttackSpeed), ConstantsData.GetValue(EnumConstants.Buff_MaxAttackSpeed), ConstantNumValue.Float1.m_value, AttrChangeType.Buff);
				break;
			//移动速度（百分比）
			case (int)BuffEffectIdType.MoveSpeed:
				HandleReduceMoveSpeed(buffObject, creatureData, CreatureAttributeType.MoveSpeedAdd, buffState);
				break;
		}
	}

	/// <summary>
	/// Changes a percent stat within limits. The change is the unbuffed value (total minus
	/// BuffEffect) times misc value 1, clamped so the BuffEffect part stays between minValue and
	/// maxValue minus defaultValue. With base 1, misc 0.5, an existing buff part of 0.3, default 1
	/// and max 1.6, the change of 0.5 is cut to 0.3. The applied change is stored so removal
	/// subtracts exactly that amount.
	/// </summary>
	private void ModifyLimitPercent(BuffData buffObject, CreatureData data, CreatureAttributeType type, BuffState buffState, float minValue, float maxValue, float defaultValue, AttrChangeType changeType = AttrChangeType.Buff)
	{
		// 总值 - BUFF
		var changeValue = (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1];
		var lowerLimit = minValue - defaultValue - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect);
		var upperLimit = maxValue - defaultValue - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect);
		changeValue = Mathf.Clamp(changeValue, lowerLimit, upperLimit);

		if (buffState == BuffState.BS_Buff)
		{
			// Only percent-type values are added, but the state flag and stored change are set for
			// every value type.
			if (buffObject.m_buff.m_effectValueType == (int)BuffValueType.Percent)
			{
				data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, changeValue, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
			}
			buffObject.m_buffState = true;

			buffObject.m_buffChangeValue = changeValue;
		}
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffObject.m_buffState)
			{
				// 百分比需要重新设置下
				if (buffObject.m_buff.m_effectValueType == (int)BuffValueType.Percent)
				{
					data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buffChangeValue, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
				}

				buffObject.m_buffState = false;
			}
		}
	}

	/// <summary>
	/// Adds misc value 1 to the stat's BuffEffect part on apply and subtracts it on removal of a
	/// buff that had applied it.
	/// </summary>
	private void ChangeAttributeValue(BuffData buffdata, CreatureData data, CreatureAttributeType type, BuffState buffState, AttrChangeType changeType = AttrChangeType.Buff)
	{
		if (buffState == BuffState.BS_Buff)
		{
			data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buffdata.m_buff.m_buffEffectMiscValue[1], changeType, buffdata.m_buff.m_id, buffdata.m_fromCreature.m_rid, buffdata.m_carrierCreature.m_rid);

			buffdata.m_buffState = true;
		}
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffdata.m_buffState)
			{
				data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffdata.m_buff.m_buffEffectMiscValue[1], changeType, buffdata.m_buff.m_id, buffdata.m_fromCreature.m_rid, buffdata.m_carrierCreature.m_rid);
			}
		}
	}

	/// <summary>
	/// Adds or removes a rate. Percent growth uses misc value 1, scaled for HP-modified buffs by (1
	/// minus the current effect value) over the HPModified condition value: 0.4, 0.2 and 0.1 give
	/// (0.6 / 0.2) × 0.1 = 0.3. Value growth uses misc 0 times skill level plus misc 1.
	/// </summary>
	private void ModifyAttributePercentValue(BuffData buffData, CreatureData data, CreatureAttributeType type, BuffState buffState, AttrChangeType changeType = AttrChangeType.Buff)
	{
		if (buffState == BuffState.BS_Buff)
		{
			if (buffData.m_buff.m_growUpType == (int)BuffAttributeChangeType.Percent)
			{
				if (buffData.CheckisHPModified(buffData))
				{
					var effectParam = (1 - buffData.m_currentEffectValue) / GetConditionValue(buffData.m_buff, (int)BuffConditionType.BCT_HPModified) * buffData.m_buff.m_buffEffectMiscValue[1];
					data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, effectParam, changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
				}
				else
				{
					data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buffData.m_buff.m_buffEffectMiscValue[1] , changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
				}
			}
			else
			{
				data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buffData.m_buff.m_buffEffectMiscValue[0] * buffData.m_buff.m_skillLevel + buffData.m_buff.m_buffEffectMiscValue[1], changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
			}

			buffData.m_buffState = true;
		}
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffData.m_buffState)
			{
				if (buffData.m_buff.m_growUpType == (int)BuffAttributeChangeType.Percent)
				{
					if (buffData.CheckisHPModified(buffData))
					{
						var effectParam = (1 - buffData.m_currentEffectValue) / GetConditionValue(buffData.m_buff, (int)BuffConditionType.BCT_HPModified) * buffData.m_buff.m_buffEffectMiscValue[1];
						data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, effectParam, changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
					}
					else
					{
						data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffData.m_buff.m_buffEffectMiscValue[1], changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
					}
				}
				else
				{
					data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffData.m_buff.m_buffEffectMiscValue[0] * buffData.m_buff.m_skillLevel + buffData.m_buff.m_buffEffectMiscValue[1], changeType, buffData.m_buff.m_id, buffData.m_fromCreature.m_rid, buffData.m_carrierCreature.m_rid);
				}

				buffData.m_buffState = false;
			}
		}
	}
	
	/// <summary>
	/// Adds or removes a flat stat. Percent growth with percent values adds the unbuffed value
	/// (total minus BuffEffect) times misc 1, or times the HP-modified factor; percent growth with
	/// fixed values adds misc 1, or misc 1 times that factor; value growth adds misc 0 times skill
	/// level plus the unbuffed value times misc 1. Removal recomputes with the same formulas, using
	/// the last effect value for HP-modified buffs.
	/// </summary>
	private void ModifyAttributeTotalValue(BuffData buffObject, CreatureData data, CreatureAttributeType type, BuffState buffState, bool isHp = false, AttrChangeType changeType = AttrChangeType.Buff)
	{
		if (buffState == BuffState.BS_Buff)
		{
			// 成长系数百分比计算　＝　现有值 ＊ 比例
			if (buffObject.m_buff.m_growUpType == (int)BuffAttributeChangeType.Percent)
			{
				if (buffObject.m_buff.m_effectValueType == (int)BuffValueType.Percent)
				{
					if (buffObject.CheckisHPModified(buffObject))
					{
						var effectParam = (1 - buffObject.m_currentEffectValue) / GetConditionValue(buffObject.m_buff, (int)BuffConditionType.BCT_HPModified) * buffObject.m_buff.m_buffEffectMiscValue[1];
						data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, (data.GetDoubleAttributeValue(type, CreatureAttributeValueType.Total) - data.GetDoubleAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * effectParam, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
					}
					else if (isHp)
					{
						// 玩家的血量算属性，需要从现在的血量里面扣除
						data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, (data.GetDoubleAttributeValue(type, CreatureAttributeValueType.Total) - data.GetDoubleAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
					}
					else
					{
						data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
					}

				}
				// 固定数值处理
				else
				{
					if (buffObject.CheckisHPModified(buffObject)) // 怪物HP进度条更新相关buff
					{
						var effectParam = (1 - buffObject.m_currentEffectValue) / GetConditionValue(buffObject.m_buff, (int)BuffConditionType.BCT_HPModified) * buffObject.m_buff.m_buffEffectMiscValue[1];
						data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[1] * effectParam, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
					}
					else
					{
						data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
					}
				}
			}
			else
			{
				data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[0] * buffObject.m_buff.m_skillLevel + (data.GetDoubleAttributeValue(type, CreatureAttributeValueType.Total) - data.GetDoubleAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
			}

			buffObject.m_buffState = true;
		}
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffObject.m_buffState)
			{
				// 成长系数百分比计算
				if (buffObject.m_buff.m_growUpType == (int)BuffAttributeChangeType.Percent)
				{
					if (buffObject.m_buff.m_effectValueType == (int)BuffValueType.Percent)
					{
						if (buffObject.CheckisHPModified(buffObject))
						{
							var effectParam = (1 - buffObject.m_lastEffectValue) / GetConditionValue(buffObject.m_buff, (int)BuffConditionType.BCT_HPModified) * buffObject.m_buff.m_buffEffectMiscValue[1];
							data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, (data.GetDoubleAttributeValue(type, CreatureAttributeValueType.Total) - data.GetDoubleAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * effectParam, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
						}
						else if (isHp)
						{
							// 玩家的血量算属性，需要从现在的血量里面扣除
							data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, (data.GetDoubleAttributeValue(type, CreatureAttributeValueType.Total) - data.GetDoubleAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
						}
						else
						{
							data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
						}
					}
					// 固定数值处理
					else
					{
						if (buffObject.CheckisHPModified(buffObject))
						{
							var effectParam = (1 - buffObject.m_lastEffectValue) / GetConditionValue(buffObject.m_buff, (int)BuffConditionType.BCT_HPModified) * buffObject.m_buff.m_buffEffectMiscValue[1];
							data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[1] * effectParam, changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
						}
						else
						{
							data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
						}
					}
				}
				else
				{
					data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[0] * buffObject.m_buff.m_skillLevel + (data.GetDoubleAttributeValue(type, CreatureAttributeValueType.Total) - data.GetDoubleAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1], changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
				}
				buffObject.m_buffState = false;
			}
		}
		
		// A max HP buff outside the country border also sets current HP to the new total max,
		// fully healing the carrier: unbuffed max 1000 and misc 0.1 add 100 and leave current HP
		// at 1100.
		if (isHp && buffState == BuffState.BS_Buff && !RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			buffObject.m_carrierCreature.m_creatureData.SetValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, data.GetDoubleAttributeValue(type, CreatureAttributeValueType.Total), changeType, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid, true);
		}
	}

	//设置冰冻
	private void HandleFrozen(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		// Freeze with the same stacking rule as HandleDizziness: on removal the freeze is lifted
		// only when no other active freeze stays on the carrier.
		if (buffObject.m_carrierCreature == null)
		{
			return;
		}

		//增加冰冻
		if (buffState == BuffState.BS_Buff)
		{
			buffObject.m_carrierCreature.SetFrozen(true);

			buffObject.m_buffState = true;
		}
		//结束冰冻
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffObject.m_buffState)
			{
				buffObject.m_buffState = false;

				if (!HasTargetTypeBuffEffect(buffObject.m_carrierCreature, (int)BuffEffectType.BET_Frozen))
				{
					buffObject.m_carrierCreature.SetFrozen(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Per creature, how many applied move speed buffs have changed its animator; when the count
	/// drops to zero the animator is reset and the entry removed.
	/// </summary>
	private Dictionary<Creature, int> changeMoveSpeedDic = new Dictionary<Creature, int>();

	/// <summary>
	/// Move speed within limits. The change is the unbuffed value times misc value 1, clamped so
	/// the BuffEffect part stays within the min and max move speed constants minus 1, then added
	/// whatever the value type. The new total goes to the creature's speed bonus and, with an
	/// animator, to its animation move speed and to its current speed while moving. Removal
	/// subtracts the stored change and refreshes the same values.
	/// </summary>
	private void HandleReduceMoveSpeed(BuffData buffObject, CreatureData data, CreatureAttributeType type, BuffState buffState = BuffState.BS_Buff)
	{
		if(buffObject.m_carrierCreature == null)
		{
			return;
		}
		var creature = buffObject.m_carrierCreature;
		var animMgr = buffObject.m_carrierCreature.GetComponent<AnimMgr>();
		// 总值 - BUFF
		var changeValue = (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buffObject.m_buff.m_buffEffectMiscValue[1];
		var lowerLimit = ConstantsData.GetValue(EnumConstants.Buff_MinMoveSpeedAdd) - 1f - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect);
		var upperLimit = ConstantsData.GetValue(EnumConstants.Buff_MaxMoveSpeedAdd) - 1f - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect);
		changeValue = Mathf.Clamp(changeValue, lowerLimit, upperLimit);
		
		if (buffState == BuffState.BS_Buff)
		{
			// 增加属性值
			data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, changeValue, AttrChangeType.Buff, 0, 0, 0);
			buffObject.m_buffChangeValue = changeValue;
			
			// 修改 locomotor 相关速度
			creature.m_speedBonus = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
			
			// 有动画控制器时需要改变动画播放速度
			if(animMgr != null && animMgr.m_animator != null)
			{
				animMgr.m_moveSpeed = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
				
				if(creature.GetCreatureGameState() == Creature.CreatureGameState.CGS_Move)
				{
					animMgr.m_speed = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
				}
				
				if (changeMoveSpeedDic.ContainsKey(creature))
				{
					changeMoveSpeedDic[creature]++;
				}
				else 
				{
					changeMoveSpeedDic.Add(creature, 1);
				}
			}
			
			buffObject.m_buffState = true;
		}
		else if(buffState == BuffState.BS_DeBuff)
		{
			if (buffObject.m_buffState)
			{
				data.MinusAttrValue(type, CreatureAttributeValueType.BuffEffect, buffObject.m_buffChangeValue, AttrChangeType.Buff, 0, 0, 0);
				
				// 修改 locomotor 相关速度
				creature.m_speedBonus = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);

				// 有动画控制器时需要改变动画播放速度
				if(animMgr != null && animMgr.m_animator != null)
				{
					animMgr.m_moveSpeed = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
					
					if (creature.GetCreatureGameState() == Creature.CreatureGameState.CGS_Move)
					{
						animMgr.m_speed = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
					}
				}
				
				if (changeMoveSpeedDic.ContainsKey(creature))
				{
					changeMoveSpeedDic[creature]--;

					if (changeMoveSpeedDic[creature] == 0)
					{
						animMgr.ResetCreatureAnimator();
						changeMoveSpeedDic.Remove(creature);
					}
				}
			}
		}
	}

	// 改变暴击率
	private void HandleChangeCritRate(BuffData buffObject, BuffState buffState = BuffState.BS_Buff)
	{
		if (buffState == BuffState.BS_Buff)
		{
			buffObject.m_carrierCreature.m_creatureData.AddAttrValue(CreatureAttributeType.CritRate, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[1], AttrChangeType.Buff, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);

			buffObject.m_buffState = true;
		}
		else if (buffState == BuffState.BS_DeBuff)
		{
			if (buffObject.m_buffState)
			{
				buffObject.m_carrierCreature.m_creatureData.MinusAttrValue(CreatureAttributeType.CritRate, CreatureAttributeValueType.BuffEffect, buffObject.m_buff.m_buffEffectMiscValue[1], AttrChangeType.Buff, buffObject.m_buff.m_id, buffObject.m_fromCreature.m_rid, buffObject.m_carrierCreature.m_rid);
			}
		}
	}

	// 是否是应用于玩家
	private bool IsPlayerBuffDamgeType(int damageType, bool add)
	{
		// True when the buff's damage type matches the local player's current damage type;
		// otherwise returns add as the fallback.
		if ((damageType == (int)BuffDamageType.Physical && EquipSys.Instance.GetCurrentDamageType() == (int)EnumPlayerDamageType.Physical) || (damageType == (int)BuffDamageType.Magic && EquipSys.Instance.GetCurrentDamageType() == (int)EnumPlayerDamageType.Magic))
		{
			return true;
		}

		return add;
	}

	// 是否是应用于怪物
	private bool IsEnemyBuffDamgeType(int damageType, int enemyType, bool add)
	{
		//与玩家攻击类型一致
		if ((damageType == (int)BuffDamageType.Physical && enemyType == (int)EnumPlayerDamageType.Physical) || (damageType == (int)BuffDamageType.Magic && enemyType == (int)EnumPlayerDamageType.Magic))
		{
            // Same test against an enemy weapon's damage type, with add as the fallback.
            return true;
		}

		return add;
	}
	
	/// <summary>
	/// Decides whether a buff suits its source's weapon. Player sources are checked against the
	/// local weapon, player-monster sources against their weapon's table damage type with false
	/// when the weapon or table is missing, and every other source passes. CheckAddBuff passes add
	/// true, so player buffs always pass there; HandleWeaponTypeBuff passes false, so player buffs
	/// whose damage type differs from the current one are removed.
	/// </summary>
	private bool CheckBuffSuitCurUseWeaponType(BuffData buffObject, bool add)
	{
		if (buffObject.m_fromCreature is CPlayer)
		{
			return IsPlayerBuffDamgeType(buffObject.m_buff.m_damageType, add);
		}
		else if (buffObject.m_fromCreature is CPlayerMonster)
		{
            var weapon = (buffObject.m_fromCreature as CPlayerMonster).GetWeapon();
            if (weapon != null)
            {
                if (weapon.m_tableData != null)
                {
                    if (IsEnemyBuffDamgeType(buffObject.m_buff.m_damageType, weapon.m_tableData.damtype, add))
                    {
                        return true;
                    }
                }
            }
            return false;
		}

		//默认都合法
		return true;
	}	
	// 检查添加buff
	private void CheckAddBuff(BuffData buffObject)
	{
		// Gate before AddBuff: the weapon check, then the cooldown keyed by buff id and carrier.
		// With cooldown 5, a buff accepted at 10 is dropped at 12 and accepted again at 15 or
		// later, which records the new time. Buffs without cooldown pass straight on.
		if(!CheckBuffSuitCurUseWeaponType(buffObject, true))
		{
			return;
		}
		// buff需要添加cd效果，防止我方单位在短时间内重复使用buff
		if (buffObject.m_buff.m_cooldown != 0)
		{
			CBuffCDID buffID = new CBuffCDID(buffObject.m_buff.m_id, buffObject.m_carrierCreature);

			// 判断buff是否是在CD期中
			if (m_buffCDDic.ContainsKey(buffID))
			{
				float lastAddTime = m_buffCDDic[buffID];
				if ((GameRoot.m_gameTime - lastAddTime) >= buffObject.m_buff.m_cooldown)
				{
					// 超出CD期限更新时间，满足添加buff走添加流程；
					// 不满足直接丢弃buff。
					m_buffCDDic[buffID] = GameRoot.m_gameTime;
					AddBuff(buffObject);
				}
			}
			else
			{
				// buff ID无相关记录，添加记录，走buff添加流程。
                AddBuff(buffObject);

				m_buffCDDic.Add(buffID, GameRoot.m_gameTime);
			}
		}
		else
		{
			// 常规buff直接走添加buff流程。
            AddBuff(buffObject);
		}
	}

    // 检查是否应该添加buff添加buff
    // buffObject：buff相关数据
    private void CheckBuff(BuffData buffObject)
    {
        // In battle war or the country border a buff is held in m_restoreWhenSafeAreaBuffLs while
        // the local side is not ready, or when its target is in a safe area, unless the carrier is
        // a player and also the target. Held buffs are replayed by HandleAddRestoreSafeAreaBuff;
        // all others go on to CheckAddBuff.
        bool noAdd = false;

		if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
				if(!RealTimePVPSys.Instance.m_seftReady)
				{
					noAdd = true;
				}
				else
				{
					CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(buffObject.m_targetCreature.m_rid);
					if(playerData != null && playerData.m_isInSafeArea)
					{
						if(!(buffObject.m_carrierCreature is CPlayer) || buffObject.m_carrierCreature != buffObject.m_targetCreature)
						{
							noAdd = true;
						}
					}
				}
        }

		if(noAdd)
		{
			m_restoreWhenSafeAreaBuffLs.Add(buffObject);
		}
		else
		{
			CheckAddBuff(buffObject);
		}
    }

	// 添加同步buff
	public void AddSyncBuff(int buffId, Creature targetCreature, Creature fromCreature,Creature carriaerCreature, BuffCauseType causeType, int causeID, int key,int ccTimes)
	{
		// Adds a buff received through real-time PVP sync. It is marked as synced, turned into a
		// self buff with only the BuffEffect condition and the sender's repeat count, and goes
		// straight to AddBuff with isRTPVPAdd true, past the rate, safe-area hold, weapon and
		// cooldown checks. The trap item event is raised with it.
		var buffObject = new CBuff(buffId);
		var buffData = new BuffData(carriaerCreature, targetCreature, buffObject, fromCreature, causeType, causeID,true);

		buffData.SetClientKey(key);
		
		// 受伤害的目标
		buffData.m_buff.m_effectTarget = (int)BuffTargetType.BTT_Self;
		
		var condition = new ResBuffCondition();
		condition.type = 1;
		buffData.m_buff.mConditions.Clear();
		buffData.m_buff.mConditions.Add(condition);

		buffData.m_buff.m_ccTimes = ccTimes;
		
		AddBuff(buffData, true);

		EventSys.Instance.AddEventNow(EEventType.RTBattle_TrrigerTrapAttackItemCtrl, buffData);
	}

	/// <summary>
	/// Sync add for resurrection: the creature is carrier, target and source, and m_isPVPResurrect
	/// lets it fire as a trigger buff in UpdateSelfEffeect even though it is synced. Here the
	/// BuffData's own condition list is replaced, not the CBuff's.
	/// </summary>
	public void AddSyncBuff(int buffId, Creature targetCreature)
	{
		var buffObject = new CBuff(buffId);
		var buffData = new BuffData(targetCreature, targetCreature, buffObject, targetCreature, BuffCauseType.None, 0, true);
		
		var condition = new ResBuffCondition();
		condition.type = 1;
		buffData.m_conditions.Clear();
		buffData.m_conditions.Add(condition);
		
		buffData.m_isPVPResurrect = true;
		
		AddBuff(buffData, true);
	}

	// 添加buff
	private void AddBuff(BuffData buffObject, bool isRTPVPAdd = false)
	{
		// 移动怪物不可以添加buff
		var creature = buffObject.m_carrierCreature;
		// Final step before the live list. Carriers driven by an AIController whose monster type
		// is MT_Monster get no buffs; in the country border a target in a safe area takes only
		// buffs whose carrier is a player and whose source is the target; large super armour
		// blocks stuns and freezes. Then an existing buff with the same source, target and id is
		// either replaced or absorbs the new one.
		if (creature != null)
		{
			var fightLogic = creature.m_fightLogic;
			if (fightLogic != null)
			{
				if (fightLogic is AIController)
				{
					// The creature data is cast to MonsterData, so an AIController carrier must
					// hold monster data.
					var creatureData = creature.m_creatureData;
					if (creatureData != null)
					{
						if ((creatureData as MonsterData).m_type == MonsterType.MT_Monster)
						{
							return;
						}
					}
				}
			}
		}
		
		// 在安全区域中的角色不可以添加buff（但是直接作用到自己身上的buff是可以的）
		if(RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(buffObject.m_targetCreature.m_rid);
			if (playerData != null && playerData.m_isInSafeArea)
			{
				if(!(buffObject.m_carrierCreature is CPlayer) || buffObject.m_fromCreature != buffObject.m_targetCreature)
				{
					return;
				}
			}
		}

		if(CheckIsHardEffect(buffObject.m_buff) && buffObject.m_carrierCreature != null && buffObject.m_carrierCreature.LargeSuperArmor)
		{
			return;
		}
		// 该进度条buff在有效进度条中是否已存在，若buff已存在则不添加buff
		var cover = false;
		for (int i = 0; i < m_efficientBuffList.Count; i++)
		{
			BuffData data = m_efficientBuffList[i];

			if (data != null)
			{
				var dataBuff = data.m_buff;
				if (dataBuff != null)
				{
					// For an HP-modified buff the old copy is reverted and removed and the new one
					// goes on to be added; for any other the old copy restarts its timer and fx,
					// and cover keeps the new one out outside real-time PVP.
					if (data.m_fromCreature == buffObject.m_fromCreature && data.m_targetCreature == buffObject.m_targetCreature && dataBuff.m_id == buffObject.m_buff.m_id)
					{
						// 同一个人对另一个人的同一个buff，如果是非同步状态下再积累一次，则会把状态清除了
						
						if(buffObject.CheckisHPModified(buffObject))
						{
							RemoveCurrentBuff(m_efficientBuffList[i]);
							i--;
						}
						else
						{
							data.m_buff.m_startTime = GameRoot.m_gameTime;
							
							cover = true;
							
							if (!CutSceneSys.Instance.CheckIsInCutScene())
							{
								UpdateEffect(data, isRTPVPAdd);
							}
						}
					}
				}
			}
		}

		// In real-time PVP a buff is listed when it does not cover one or carries a client key,
		// and it comes from the local account, arrived by sync or was caused by damage. A covering
		// copy is still listed but flagged m_noEffect so it never applies, and a self-inflicted
		// damage buff centred on the effect or the damage is dropped.
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			// 1、如果是同步的buff（是玩家自己添加的或者是同步会伤害的buff）
			// 2、同时不覆盖别的buff或者不是同步的buff
			if ((!cover || buffObject.m_clientKey != 0) && ((buffObject.m_fromCreature != null && buffObject.m_fromCreature.m_rid == CAccMgr.Instance.RID) || buffObject.m_isRTPVP || buffObject.m_causeType == BuffCauseType.Damage))
			{
				// 如果是同步过来并需要覆盖的buff，不重新添加
				if (cover)
				{
					buffObject.m_noEffect = true;
				}
				
				if(buffObject.m_carrierCreature == buffObject.m_fromCreature && 
					buffObject.m_carrierCreature == buffObject.m_targetCreature && 
					buffObject.m_causeType == BuffCauseType.Damage)
				{
					if(buffObject.m_centerType == BuffData.EnumCenterType.ECT_EffectCenter || buffObject.m_centerType == BuffData.EnumCenterType.ECT_Damage)
					{
						return;
					}
				}

                if(buffObject.m_buff.m_effectType == (int)BuffEffectType.BET_Attribute)
                {
                    if(buffObject.m_fromCreature is CRTPVPPlayer)
                    {
                        buffObject.m_isRTPVP = true;
                    }
                }

				AddToEfficientBuffList(buffObject);
				
				// 1、属性类的buff（属性类的buff有buff自己同步方法，保证发起者和接收者都有效果），移动速度除外
				if(buffObject.m_buff.m_effectType == (int)BuffEffectType.BET_Attribute && buffObject.m_buff.m_effectId != (int)BuffEffectIdType.MoveSpeed)
				{
					// Attribute buffs other than move speed stop here and are not sent through the
					// sync call below.
					return;
				}

				// Local triggered self buffs with a target are sent to the other side through
				// RealTimePVPSys.AddSyncBuff with their client key.
				if (!buffObject.m_isRTPVP && buffObject.m_targetCreature != null && buffObject.m_buff.m_effectTarget == (int)BuffTargetType.BTT_Self && IsInCondition(buffObject.m_conditions, 1, buffObject.m_carrierCreature))
				{
					RealTimePVPSys.Instance.AddSyncBuff(buffObject.m_buff.m_id, (int)buffObject.m_causeType, buffObject.m_causeID, buffObject.m_targetCreature.m_rid, buffObject.m_carrierCreature.m_rid, true, buffObject.m_clientKey);
				}
			}
		}
		else if (!cover)
		{
			AddToEfficientBuffList(buffObject);
		}
	}

	/// <summary>
	/// Returns the last index holding this exact object, or -1; the timing helpers below use it so
	/// they do nothing for a buff that has left the list.
	/// </summary>
	private int GetIndex(BuffData buffObject)
	{
		int index = -1;
		for (int i = 0; i < m_efficientBuffList.Count; i++)
		{
			if (m_efficientBuffList[i] == buffObject)
			{
				index = i;
			}
		}

		return index;
	}
	// 将buff清除
	private void RemoveBuff(BuffData buffObject)
	{
		// Drops the entry from the live list only. Unlike RemoveCurrentBuff it reverts nothing and
		// raises no fx or icon clear events.
		int currentIndex = GetIndex(buffObject);

		if (currentIndex != -1)
		{
			RemoveFromEfficientBuffList(currentIndex);
		}
	}

	// 更新buff开始时间
	private void UpdateBuffStartTime(BuffData buffObject, float startTime)
	{
		int currentIndex = GetIndex(buffObject);

		if (currentIndex != -1)
		{
			m_efficientBuffList[currentIndex].m_buff.m_startTime = startTime;
		}
	}

	// 更新trriger点开始时间
	private void UpdateIntervalStartTime(BuffData buffObject, float time)
	{
		int currentIndex = GetIndex(buffObject);
		if (currentIndex != -1)
		{
			m_efficientBuffList[currentIndex].m_buff.m_intervalStartTime = time;
		}
	}

	// 更新buff延迟时间
	private void UpdateBuffDelayTime(BuffData buffObject)
	{
		int currentIndex = GetIndex(buffObject);
		if (currentIndex != -1)
		{
			m_efficientBuffList[currentIndex].m_buff.m_delayTime -= Time.deltaTime;
		}
	}

	// 查找是否有匹配的buff
	// param1:buff的id
	// param2:creature的id
	public BuffData GetBuff(int buffID, long creatureID)
	{
		// First live buff with this id whose carrier has this rid, or null.
		for (int i = 0; i < m_efficientBuffList.Count; i++)
		{
			if ((m_efficientBuffList[i].m_buff.m_id == buffID) && (m_efficientBuffList[i].m_carrierCreature.m_rid == creatureID))
			{
				return m_efficientBuffList[i];
			}
		}

		return null;
	}
	
	// 检查是否是硬效果，防止眩晕冰冻下添加该类型的buff
	private bool CheckIsHardEffect(CBuff buff)
	{
		// Stuns and freezes count as hard effects, which large super armour blocks.
		if (buff != null)
		{
			if (buff.m_effectType == (int)BuffEffectType.BET_Dizziness || buff.m_effectType == (int)BuffEffectType.BET_Frozen)
			{
				return true;
			}
		}
		return false;
	}
	
	
	// buff伤害类型，伤害对象类型，buff武器类型，个人武器类型
	public bool IsBuffDamgeType(int buffDamageType, int targetDamageType, int buffWeaponType = 0, int weaponType = 0)
	{
		// True when the buff's damage type is None or matches the target's, and its weapon type is
		// 0 or equal to the target's. A physical buff for weapon 3 matches a physical target with
		// weapon 3, not one with weapon 2 or a magic target.
		if (buffDamageType == (int)BuffDamageType.None || (buffDamageType == (int)BuffDamageType.Physical && targetDamageType == (int)EnumPlayerDamageType.Physical) || (buffDamageType == (int)BuffDamageType.Magic && targetDamageType == (int)EnumPlayerDamageType.Magic))
		{
			if (buffWeaponType == 0)
			{
				return true;
			}
			else if (buffWeaponType == weaponType)
			{
				return true;
			}

			return false;
		}

		return false;
	}

    // 初始化（目前的宠物）
    private List<int> BuffDefaultPetInit(List<int> skillList)
    {
        // Gathers the buff ids of pet skill table entries; InitTargetCreatureBuff calls it with an
        // empty list, so it adds nothing there.
        List<int> buffList = new List<int>();
        ResourceSys gameSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0; i < skillList.Count; i++)
        {
            var petSkillData = (ResPetSkill) gameSys.GetEntry<ResPetSkillList>(skillList[i]);
            buffList.AddRange(petSkillData.buff);
        }
        return buffList;
    }

    /// <summary>
    /// Removes zero ids in place, walking backwards so removals do not skip entries.
    /// </summary>
    private void RemoveBuffById0(List<int> buffList)
    {
        for (int i = buffList.Count - 1; i >= 0; i--)
        {
            if (buffList[i] == 0)
            {
                buffList.Remove(buffList[i]);
            }
        }
    }

    /// <summary>
    /// Buff ids of the local player's equipment, suit, clothes, wings and formation, rebuilt by
    /// GetPlayreUIBuff.
    /// </summary>
    private List<int> m_defaultAttributeBuff = new List<int>();
    /// <summary>
    /// Buff ids gathered for another player by InitTargetCreatureBuff; cleared at the start of each
    /// call.
    /// </summary>
    public List<int> m_targetCreatureBuffList = new List<int>();

    /// <summary>
    /// Rebuilds the local player's permanent buff ids, folds the qualifying attribute buffs into
    /// the player's data using the current damage type and main weapon set, and raises
    /// BuffUIInitPlayer with the ids.
    /// </summary>
    public void InitPlayerDefaultBuff()
    {
        GetPlayreUIBuff();
        AddCreatureUIBuff(m_defaultAttributeBuff, EquipSys.Instance.GetCurrentDamageType(), EquipSys.Instance.GetCurMainWeaponSet(), CPlayer.GetSelf(), true);

        //在装备或者卸载武器后会添加或移除buff效果，同时需要刷新面板显示的战力。
        EventSys.Instance.AddEventNow(EEventType.BuffUIInitPlayer, m_defaultAttributeBuff, null);
    }
    
    // 初始化玩家buff，mainPlayerBuff的初始化
    public void InitPlayerBuff()
    {
		//玩家移动速度刷新	
	    CAttributeDataMgr.AddSelfAttribute(true);
    }

    /// <summary>
    /// Collects the suit buff when its quality is nonzero, the table buffs and positive advance
    /// buff ids of each equipment with case id 0, clothes and wing buffs, and formation buffs, then
    /// strips zero ids.
    /// </summary>
    private void GetPlayreUIBuff()
    {
        m_defaultAttributeBuff.Clear();

        ResEquipSuitBuff suitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem(-1, null);
        if (suitBuff != null && suitBuff.ID != null && suitBuff.ID.quality != 0)
        {
            m_defaultAttributeBuff.Add(suitBuff.addbuff);
        }

        EquipSys.Instance.ForeachEquip((EquipData ed) => 
        {
            if(ed != null)
            {
                if (ed.m_equipID.case_id == 0)
                {
                    if (ed.m_tableData != null)
                    {
                        if(ed.m_tableData.buff != null)
                        {
                            m_defaultAttributeBuff.AddRange(ed.m_tableData.buff);        
                        }
                    }
                    //后面的进阶buff
                    if (ed.m_attrAdv != null && ed.m_attrAdv.Count > 0)
                    {
                        for (int i = 0; i < ed.m_attrAdv.Count; i++)
                        {
                            var attradvData = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(ed.m_attrAdv[i].attradv_id);
                            if (attradvData != null && attradvData.buffid > 0)
                            {
                                m_defaultAttributeBuff.Add(attradvData.buffid);
                            }
                        }
                    }
                }
            }
        });

        // 获取衣橱和翅膀属性的buff ID
        var clothWingBuffIDList = CClothesSys.Instance.GetWingAndClothesAddBuffID();
        if (!NullUtil.IsNull(clothWingBuffIDList))
        {
            m_defaultAttributeBuff.AddRange(clothWingBuffIDList);
        }

        //获取阵法的属性buffid
        var phalanuBufflist = new List<int>();
        PhalanxSys.Instance.GetBuffs(ref phalanuBufflist);
        if (!NullUtil.IsNull(phalanuBufflist))
            m_defaultAttributeBuff.AddRange(phalanuBufflist);
        
        RemoveBuffById0(m_defaultAttributeBuff);
    }

    /// <summary>
    /// A buff is folded straight into creature data only when it has a BuffEffect condition,
    /// changes an attribute, lasts forever and fits the damage and weapon types; the others are
    /// skipped. IsInCondition here only checks that the condition type is present.
    /// </summary>
    private void AddCreatureUIBuff(List<int> buffList, int targetDamageType, int weaponType, CreatureData data, bool isSelf = false)
	{
		for (int i = 0; i < buffList.Count; i++)
		{
			var buffObj = new CBuff(buffList[i]);
			//可以转化为脚本的条件为条件序列只有一个buff肯定满足的buff而且其效果只能为属性加成，属性加成类型并且buff持续时间为常驻型
			if (IsInCondition(buffObj, (int)BuffConditionType.BCT_BuffEffect) && buffObj.m_effectType == (int)BuffEffectType.BET_Attribute && buffObj.m_duration == float.PositiveInfinity && IsBuffDamgeType(buffObj.m_damageType, targetDamageType, buffObj.m_weaponType, weaponType))
			{
				InitPlayerBuffAttribute(buffObj, data, isSelf);
			}
		}
	}

	// 计算玩家常驻属性

	private void InitPlayerBuffAttribute(CBuff buff, CreatureData creatureData, bool isSelf = false)
	{
		// Mapping for permanent attribute buffs. Tenacity and crit damage have no case here; blood
		// return and attack speed are clamped around a default of 1 with their min and max
		// constants.
		switch (buff.m_effectId)
		{
			//最大生命值
			case (int)BuffEffectIdType.BEIdT_MaxHp:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.MaxHP);
				break;
			//物攻
			case (int)BuffEffectIdType.BEIdT_PhysicalAttack:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.PhysicalAttack);
				break;
			//物防
			case (int)BuffEffectIdType.BEIdT_PhysicalDefense:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.PhysicalDefense);
				break;
			//魔防
			case (int)BuffEffectIdType.BEIdT_MagicDefense:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.MagicDefense);
				break;
			//命中
			case (int)BuffEffectIdType.BEIdT_Hit:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.Hit);
				break;
			//闪避
			case (int)BuffEffectIdType.BEIdT_Dodge:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.Dodge);
				break;
			//暴击
			case (int)BuffEffectIdType.BEIdT_Critical:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.Crit);
				break;
			//受到的buff伤害加成
			case (int)BuffEffectIdType.BEIdT_AttackedBuffDamageAdd:
				InitPlayerAttributPercent(buff, creatureData, CreatureAttributeType.BuffAttackedDamageAdd);
				break;
			//buff伤害加成
			case (int)BuffEffectIdType.BEIdT_AttackerBuffDamageAdd:
				InitPlayerAttributPercent(buff, creatureData, CreatureAttributeType.BuffDamageAdd);
				break;
			//暴击率
			case (int)BuffEffectIdType.BEIdT_ChangeCritRate:
				InitPlayerAttributPercent(buff, creatureData, CreatureAttributeType.CritRate);
				break;
			//闪避率
			case (int)BuffEffectIdType.BEIdT_DodgeRate:
				InitPlayerAttributPercent(buff, creatureData, CreatureAttributeType.DodgeRate);
				break;
			//命中率
			case (int)BuffEffectIdType.BEIdT_HitRate:
				InitPlayerAttributPercent(buff, creatureData, CreatureAttributeType.BuffAddHitRate);
				break;
			//回血系数
			case (int)BuffEffectIdType.BloodReturnCoef:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.BloodReturnCoef, 1f, ConstantsData.GetValue(EnumConstants.Buff_MaxBloodReturnCoef), ConstantsData.GetValue(EnumConstants.Buff_MinBloodReturnCoef));
				break;
			//移动速度
			case (int)BuffEffectIdType.MoveSpeed:
				InitPalyerMoveSpeedAdd(buff, creatureData, CreatureAttributeType.MoveSpeedAdd, isSelf);
				break;
			//攻击速度
			case (int)BuffEffectIdType.AttackSpeed:
				InitPlayerAttribute(buff, creatureData, CreatureAttributeType.AttackSpeedAdd, 1f, ConstantsData.GetValue(EnumConstants.Buff_MaxAttackSpeed), ConstantsData.GetValue(EnumConstants.Buff_MinAttackSpeed));
				break;
		}
	}
	
	// 仅在TYPE_MainCity的时候才生效
	private void InitUIPlayerMoveSpeed(CBuff buff, ScenePlayer player)
	{
		// Adds a move speed buff to a scene player after clamping it with the move speed
		// constants, then reinitialises its animation manager with the new move speed.
		var mainPlayerData = player.m_data;
		float moveSpeedAdd = ConstantNumValue.Float0.m_value;
		
		moveSpeedAdd = buff.m_buffEffectMiscValue[1];
		
		if (moveSpeedAdd < ConstantsData.GetValue(EnumConstants.Buff_MinMoveSpeedAdd) - 1)
		{
			moveSpeedAdd = ConstantsData.GetValue(EnumConstants.Buff_MinMoveSpeedAdd);
		}
		else if (moveSpeedAdd > ConstantsData.GetValue(EnumConstants.Buff_MaxMoveSpeedAdd) - 1)
		{
			moveSpeedAdd = ConstantsData.GetValue(EnumConstants.Buff_MaxMoveSpeedAdd);
		}
		
		mainPlayerData.m_moveSpeedAdd += moveSpeedAdd;

		if (player.m_animMgr != null)
		{
			player.m_animMgr.Init();
			player.m_animMgr.m_moveSpeed = mainPlayerData.m_moveSpeedAdd;
		}
	}
	
	/// <summary>
	/// Adds the unbuffed move speed times misc value 1 to the BuffEffect part after clamping with
	/// the move speed constants; for the local player it also copies the new total to the scene
	/// player's move speed and animation speed.
	/// </summary>
	private void InitPalyerMoveSpeedAdd(CBuff buff, CreatureData data, CreatureAttributeType type, bool isSelf = false)
	{
		float moveSpeedAdd = ConstantNumValue.Float0.m_value;
		
		moveSpeedAdd = (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buff.m_buffEffectMiscValue[1];

		if (moveSpeedAdd < ConstantsData.GetValue(EnumConstants.Buff_MinMoveSpeedAdd) - 1f)
		{
			moveSpeedAdd = ConstantsData.GetValue(EnumConstants.Buff_MinMoveSpeedAdd);
		}
		else if (moveSpeedAdd > ConstantsData.GetValue(EnumConstants.Buff_MaxMoveSpeedAdd) - 1f)
		{
			moveSpeedAdd = ConstantsData.GetValue(EnumConstants.Buff_MaxMoveSpeedAdd);
		}

		data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, moveSpeedAdd, AttrChangeType.Buff, buff.m_id, 0, 0);

		if (isSelf)
		{
			SceneSelf player = SceneManager.Instance.player;
			if (player != null)
			{
				player.SelfData.m_moveSpeedAdd = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
				
				if (player.m_animMgr != null)
				{
					player.m_animMgr.m_moveSpeed = data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total);
				}
			}
		}
	}
	
	/// <summary>
	/// Four cases by growth and value type: percent growth uses misc 1 as a fixed value, or the
	/// unbuffed value times misc 1 as a percent; value growth uses misc 0 times level plus misc 1
	/// as fixed (5, 4 and 20 give 40), or the unbuffed value times misc 0 times level, plus misc 1
	/// unscaled, as a percent.
	/// </summary>
	private float GetChangeValue(CBuff buff, CreatureData data, CreatureAttributeType type)
	{
		var changeValue = ConstantNumValue.Float0.m_value;
		if (buff.m_growUpType == (int)BuffAttributeChangeType.Percent)
		{
			if (buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				changeValue = buff.m_buffEffectMiscValue[1];
			}
			else
			{
				changeValue = (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buff.m_buffEffectMiscValue[1];
			}
		}
		else
		{
			if (buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				changeValue = buff.m_buffEffectMiscValue[0] * buff.m_skillLevel + buff.m_buffEffectMiscValue[1];
			}
			else
			{
				changeValue = (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buff.m_buffEffectMiscValue[0] * buff.m_skillLevel + buff.m_buffEffectMiscValue[1];
			}
		}

		return changeValue;
	}

	/// <summary>
	/// Clamps the change so it stays between minValue and maxValue minus defaultValue: default 1,
	/// min 0.5 and max 2 allow -0.5 to 1.
	/// </summary>
	private void InitPlayerAttribute(CBuff buff, CreatureData data, CreatureAttributeType type, float defaultValue, float maxValue, float minValue)
	{ 
		var changeValue = GetChangeValue(buff, data, type);
		changeValue = Mathf.Clamp(changeValue, minValue - defaultValue, maxValue - defaultValue);
		
		data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, changeValue, AttrChangeType.Buff, buff.m_id, 0, 0);
	}

	/// <summary>
	/// Same four cases as GetChangeValue, held as a double and added without a clamp.
	/// </summary>
	private void InitPlayerAttribute(CBuff buff, CreatureData data, CreatureAttributeType type)
	{
		double changeValue = ConstantNumValue.Float0.m_value;
		if (buff.m_growUpType == (int)BuffAttributeChangeType.Percent)
		{
			if (buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				changeValue = buff.m_buffEffectMiscValue[1];
			}
			else
			{
				changeValue = (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buff.m_buffEffectMiscValue[1];
			}
		}
		else
		{
			if (buff.m_effectValueType == (int)BuffValueType.FixedValue)
			{
				changeValue = buff.m_buffEffectMiscValue[0] * buff.m_skillLevel + buff.m_buffEffectMiscValue[1];
			}
			else
			{
				changeValue = (data.GetFloatAttributeValue(type, CreatureAttributeValueType.Total) - data.GetFloatAttributeValue(type, CreatureAttributeValueType.BuffEffect)) * buff.m_buffEffectMiscValue[0] * buff.m_skillLevel + buff.m_buffEffectMiscValue[1];
			}
		}
		
		data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, changeValue, AttrChangeType.Buff, buff.m_id, 0, 0);
	}
	
	/// <summary>
	/// Percent growth adds misc value 1; value growth adds misc 0 times skill level plus misc 1.
	/// </summary>
	private void InitPlayerAttributPercent(CBuff buff, CreatureData data, CreatureAttributeType type)
	{
        if (buff.m_growUpType == (int)BuffAttributeChangeType.Percent)
        {
            data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buff.m_buffEffectMiscValue[1], AttrChangeType.Buff, buff.m_id, 0, 0);
        }
        else
        {
            data.AddAttrValue(type, CreatureAttributeValueType.BuffEffect, buff.m_buffEffectMiscValue[0] * buff.m_skillLevel + buff.m_buffEffectMiscValue[1], AttrChangeType.Buff, buff.m_id, 0, 0);
        }
	}

	// 计算目标常驻属性

	//装备或者卸载武器后会添加或移除buff效果
	public void InitTargetCreatureBuff(tortador.DetailInfo detailInfo, Creature target = null, BuffNeedSys sys = BuffNeedSys.Common, CreatureData data = null)
	{
		// Builds the permanent buff ids of another player from its detail info and folds the
		// qualifying attribute buffs into data, matched against that player's main weapon damage
		// type and set. Sources are its suit buff, the equipment at positions 1 to 10, card star
		// skills unless called for the UI, its formation and its clothes; zero ids are stripped
		// before folding.
		m_targetCreatureBuffList.Clear();

        //套装
        var suitBuff = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(detailInfo);
        if(suitBuff != null && suitBuff.ID != null && suitBuff.ID.quality != 0)
        {
            m_targetCreatureBuffList.Add(suitBuff.addbuff);
        }

        //装备附着buff
        for (int i = 1;i <= 10;i++)
		{
			var tempData = EquipSys.GetEquipFromDetailInfo((EquipPos)i, detailInfo);
			if (tempData != null && tempData.m_tableData != null && tempData.m_tableData.buff != null)
			{
				m_targetCreatureBuffList.AddRange(tempData.m_tableData.buff);
			}
		}
        //卡牌加属性
        if (sys != BuffNeedSys.UI)
        {
            List<tortador.CardInfo_one> tempCards = detailInfo.cards;
            for (int j = 0; j < tempCards.Count; j++)
            {
                // Each star level from 1 up to the card's level adds that level's entries, so a
                // 3-star card contributes levels 1, 2 and 3.
                for (int i = 1; i <= tempCards[j].star_level; i++)
                {
                    var resStar = (CardStar)ResourceSys.Instance.GetEntry<ResCardStarUpList>(new CardStarID(tempCards[j].id, i));
                    // Card star skills are added to the target list used below.
                    m_targetCreatureBuffList.AddRange(resStar.skill);
                }
            }
        }

        //获取阵法的属性buffid
        var phalanuBufflist = new List<int>();
        PhalanxSys.Instance.GetBuffs(detailInfo, ref phalanuBufflist);
        if(phalanuBufflist != null)
            m_targetCreatureBuffList.AddRange(phalanuBufflist);

        //宠物
        var petBuff = new List<int>();

        if(detailInfo.avatar != null && detailInfo.avatar_own != null)
            m_targetCreatureBuffList.AddRange(CClothesSys.Instance.GetClothesAddAllBuffID(detailInfo.avatar.pos_lev, detailInfo.avatar_own));

        m_targetCreatureBuffList.AddRange(BuffDefaultPetInit(petBuff));
        
        RemoveBuffById0(m_targetCreatureBuffList);

        //初始化一些满足特定条件的属性值加成，比如武器种类符合，或者是武器伤害类型符合，之类的属性加成
        //这些满足条件的属性加成仅仅是客户端自己的角色拿来显示的属性buff，因为服务器同步的时候没有同步特定条件的buff，这些都是客户端做的判断   
        var eqipData = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo);

        // The main weapon entry and its table data are used without a null test, so detailInfo
        // must include a main weapon.
        AddCreatureUIBuff(m_targetCreatureBuffList, eqipData.m_tableData.damtype, eqipData.m_tableData.set, data);
	}

    // 其他玩家潜能
    public void InitUIPlayerBuff(List<int> buffIdList, ScenePlayer player)
    {
        // Only move speed buffs take effect here, through InitMainCityBuff; other effect ids are
        // ignored.
        for (int i = 0; i < buffIdList.Count; i++)
        {
            var buffObj = new CBuff(buffIdList[i]);
            InitMainCityBuff(buffObj, player);
        }
    }

    private void InitMainCityBuff(CBuff buff, ScenePlayer player)
    {
        switch (buff.m_effectId)
        {
            // 移动速度
            case (int)BuffEffectIdType.MoveSpeed:
                InitUIPlayerMoveSpeed(buff, player);
                break;
        }
    }	
	/// <summary>
	/// Scratch map from condition type to result, cleared at the start of each IsInCondition call.
	/// </summary>
	private Dictionary<int, bool> m_condition = new Dictionary<int, bool>();
	/// <summary>
	/// Pairs a buff id with the card it came from, so InitCardBuff can record the card as the
	/// cause.
	/// </summary>
	public class CardBuff
	{
		public int m_buffID;
		public int m_cardID;
		
		public CardBuff(int buffID, int cardID)
		{
			m_buffID = buffID;
			m_cardID = cardID;
		}
	}

	/// <summary>
	/// Payload of UI_Msg_ShowBuffTips: the buff kind, the text and the creature it appears on.
	/// </summary>
	public class BuffText
	{
		public int buffKind;
		public string buffText;
		public Creature creature;

		public BuffText(int buffKind, string buffText, Creature creature)
		{
			this.buffKind = buffKind;
			this.buffText = buffText;
			this.creature = creature;
		}
	}

	// 处理总Hit，动态App不同步
	public void OnDamageHitType(BuffData data, BuffState buffState)
	{
		// 在全服PVP中不做Hit处理
		if(RealTimePVPSys.Instance.CheckIsRTPVPState() || data.m_carrierCreature == null)
		{
			return;
		}

		// Applies the buff's hit reaction to the carrier, skipped in real-time PVP, without a
		// carrier, while the carrier is stunned or frozen, and for hit type none. The push
		// direction runs from the source to the parent transform when one is set; without it the
		// vector is zero. Applying refreshes the hard state; the other state resets the damage
		// type.
		var carCre = data.m_carrierCreature;

		Transform tempTrans = null;

		if(carCre.CreatureState == Creature.CreatureGameState.CGS_Dizziness || carCre.CreatureState == Creature.CreatureGameState.CGS_Frozen)
		{
			return;
		}

		if(data.m_buff.m_hitType == (int)CBuff.BuffHitType.BHT_None)
		{
			return;
		}

		if(data.m_parentTrans != null)
		{
			tempTrans = data.m_parentTrans;
		}
		else
		{
			tempTrans = data.m_fromCreature.transform;
		}

		Vector3 tempCalcVec = tempTrans.position - data.m_fromCreature.transform.position;

		carCre.SetBuffDamageType(data.m_buff.m_hitType, data.m_buff.m_hitValue, tempCalcVec, true);

		// 不同的状态不一样，额外处理
		if(buffState == BuffState.BS_Buff)
		{
			//重刷下
			carCre.UpdateHardByType(true);
		}
		else
		{
			carCre.ResetBuffDamageType();
		}
	}

	// 同一伤害触发buff是否超过最大次数
	private bool CheckCanAddBuff(CDamageInfo.TriggerBuff triggerBuff)
	{
		// A trigger buff id not seen within the last five frames is allowed; otherwise its count
		// must not exceed m_maxNum.
		if (!m_DamagebuffDic.ContainsKey(triggerBuff.m_id))
		{
			return true;
		}

		if (m_DamagebuffDic[triggerBuff.m_id] <= triggerBuff.m_maxNum)
		{
			return true;
		}

		return false;
	}

	// 记录伤害触发buff的次数，5帧后清除
	private void AddDamageBuffNum(int damageBuffId)
	{
		// Each increment schedules the removal of the whole key after five frames, so the first
		// timer to fire resets the count even if later increments followed.
		if (m_DamagebuffDic.ContainsKey(damageBuffId))
		{
			m_DamagebuffDic[damageBuffId]++;
		}
		else
		{
			m_DamagebuffDic.Add(damageBuffId, 1);
		}

		TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
		{
			m_DamagebuffDic.Remove(damageBuffId);
		}, 5);
	}

	// 特效伤害类buff：生成特效后在特效位置触发伤害buff
	private void UpdateEffectType(BuffData data)
	{
		var buff = data.m_buff;
		var particleList = buff.m_buffParticleList;
		var fromCreature = data.m_fromCreature;
		GameObject lastFx = null;

		if (fromCreature == null || particleList.Count == 0)
		{
			return;
		}

		// Each particle is placed at the source, or at the anchor transform for effect-centred
		// buffs, with zero rotation, then detached into the world and driven by an AttackItemCtrl
		// given the buff's duration.
		for (int i = 0; i < particleList.Count; i++)
		{
			string fxPath = GetFXName(particleList[i].m_name);
			var go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, fxPath, RessStorgeType.RST_Never, false, null);
			if (go == null)
			{
				continue;
			}

			go.transform.parent = fromCreature.GetCurrentTransform();
			if (data.m_currentTrans != null && data.m_centerType == BuffData.EnumCenterType.ECT_EffectCenter)
			{
				go.transform.parent = data.m_currentTrans;
			}

			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localPosition = Vector3.zero;
			go.transform.parent = null;

			TortaDorTools.GetOrAddComponent<AttackItemCtrl>(go).Init(null, buff.m_duration, 0, 0, null, 0, false, null, false, 1f, true);
			NGUITools.SetActive(go, true);

			lastFx = go;
		}

		// The buff leaves the live list, and its damage trigger buff (misc value 1) is added
		// anchored on the last fx that loaded.
		RemoveFromEfficientBuffList(data);
		AddDamageTriggerBuffToBuffSys((int)buff.m_buffEffectMiscValue[1], lastFx.transform, data.m_carrierCreature, data.m_fromCreature, data.m_causeType, data.m_centerType, data.m_clientKey, data.m_causeID);
	}

	// 非国王战时去掉特效名的"_di"后缀
	public string GetFXName(string fxName)
	{
		// Example: outside the country border "fire_di" becomes "fire"; in the country border the
		// name is kept.
		string name = fxName;
		string suffix = name.Substring(name.Length - 3, 3);
		if (!RealTimePVPSys.Instance.CheckIsCountryBorder() && suffix.Contains("_di"))
		{
			name = name.Substring(0, name.Length - 3);
		}

		return name;
	}

    // 处理buff条件
    public bool IsInCondition(List<ResBuffCondition> conditions, int type, Creature target)
    {
        // Checks whether a buff's conditions pass for a trigger type on target. Every listed
        // condition type is first entered, BuffEffect as true and others as false, and the result
        // is false at once if type is not listed. Then type is set true and BuffId, BuffType,
        // HPLess and HPGreater are evaluated against the target; the result is true only when
        // every entry is true. A null list or target gives false.
        if (conditions == null || target == null)
        {
            return false;
        }

        bool isChangeToTrue = false;
        var tempBuffList = target.m_initBuffList;

        m_condition.Clear();

        for (int i = 0; i < conditions.Count; i++)
        {
            //非buffeffect状态下，先默认整个条件满足
            bool isTrue = false;
            if (conditions[i].type == (int) BuffConditionType.BCT_BuffEffect)
            {
                isTrue = true;
            }

            if (!m_condition.ContainsKey(conditions[i].type))
            {
                m_condition.Add(conditions[i].type, isTrue);
            }
            else
            {
                m_condition[conditions[i].type] = isTrue;
            }

            if (conditions[i].type == type)
            {
                isChangeToTrue = true;
            }
        }

        if (!isChangeToTrue)
        {
            return false;
        }

        // Examples for type 1: [BuffEffect, HPLess] passes only while HP is below the HPLess
        // threshold; [BuffEffect, Attack] fails because Attack stays false; [Attack] alone fails
        // because type 1 is missing.
        for (int i = 0; i < conditions.Count; i++)
        {
            //处理BuffEffect状态下
            if (type == conditions[i].type)
            {
                m_condition[conditions[i].type] = true;
            }

            // 以下的状态均不需要根据BuffEffect的状态触发

            switch ((BuffConditionType) conditions[i].type)
            {
                // 检验buff id
                case BuffConditionType.BuffId:
                    m_condition[conditions[i].type] = HasTargetBuffId(tempBuffList, conditions[i].value);
                    break;
                // 检验buff type
                case BuffConditionType.BuffType:
                    m_condition[conditions[i].type] = HasTargetBuffType(tempBuffList, conditions[i].value);
                    break;
                // 检验creature HP 小于
                case BuffConditionType.HPLess:
                    // The configured value is scaled by Constants.VALUE_RATIO into the factor
                    // applied to max HP.
                    m_condition[conditions[i].type] = CheckCreatureCurrentHP(target,  conditions[i].value*Constants.VALUE_RATIO,true);
                    break;
                // 检验creature 大于
                case BuffConditionType.HPGreater:
                    m_condition[conditions[i].type] = CheckCreatureCurrentHP(target, conditions[i].value*Constants.VALUE_RATIO, false);
                    break;

                default:
                    break;
            }
        }

        foreach (var item in m_condition)
        {
            isChangeToTrue = isChangeToTrue && item.Value;
        }

        return isChangeToTrue;
    }

    // 检验当前目标生物的血量
    private bool CheckCreatureCurrentHP(Creature target, float value, bool isLess)
    {
        // Compares current HP with max HP times value, strictly: max 1000 and 0.3 give a threshold
        // of 300.
        var curr = target.m_creatureData.m_currentHP;
        var srctCurr = target.m_creatureData.m_maxHP * value;

        if (isLess)
        {
            return curr < srctCurr;
        }
        else
        {
            return curr > srctCurr;
        }
    }

    /// <summary>
    /// Presence test only: true when any condition of the buff has this type, without evaluating
    /// it.
    /// </summary>
    public bool IsInCondition(CBuff buff, int type)
    {
        bool isChangeToTrue = false;

        for (int i = 0; i < buff.mConditions.Count; i++)
        {
            if (buff.mConditions[i].type == type)
            {
                isChangeToTrue = true;
                break;
            }
        }

        return isChangeToTrue;
    }

    // 巡视是否有指定 类型buff id 的存在
    public bool HasTargetBuffId(List<BuffData> datas, int id)
    {
        // True when any buff in the list has this id.
        bool isHas = false;
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].m_buff.m_id == id)
            {
                isHas = true;
                break;
            }
        }
        return isHas;
    }

    // 巡视是否有指定 类型buff type 的存在
    public bool HasTargetBuffType(List<BuffData> datas, int type)
    {
        // True when any buff in the list has this m_type.
        bool isHas = false;
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].m_buff.m_type == type)
            {
                isHas = true;
                break;
            }
        }
        return isHas;
    }

    // 获取指定类型条件的值，没有该条件时返回1
    public float GetConditionValue(CBuff buff, int type)
    {
        // The last matching condition's value wins; returning 1 when none matches keeps the
        // HP-modified formulas that divide by it defined.
        float conditionValue = 1;

        for (int i = 0; i < buff.mConditions.Count; i++)
        {
            if (buff.mConditions[i].type == type)
            {
                conditionValue = buff.mConditions[i].value;
            }
        }
        return conditionValue;
    }

    // 添加creature 捆绑的buff
    public void AddCreatureTriggerBuff(BuffData buffObj, Creature self, Creature carCreature, Creature targetCre, Creature fromCre, BuffCauseType causeType = BuffCauseType.None)
    {
        // Applies a creature-bound buff with the given carrier, target and source, forced to the
        // BuffEffect condition, centred on the source and carrying the original's current effect
        // value as both current and last. With self set, the original is removed from self's
        // waiting list when its Resurrect condition passes, and its skill-bound entry is dropped
        // when it has a trigger skill id.
        BuffData buffData = new BuffData(carCreature, targetCre, buffObj.m_buff, fromCre, BuffCauseType.None,0, false, BuffData.EnumCenterType.ECT_FromCreature);
        ResBuffCondition condition = new ResBuffCondition();

        condition.type = 1;
        buffData.m_conditions.Clear();
        buffData.m_conditions.Add(condition);
		
		buffData.m_currentEffectValue = buffObj.m_currentEffectValue;
		buffData.m_lastEffectValue = buffObj.m_currentEffectValue;

        // 作用对象传入自己
        HandleConditionTriggerBuff(buffData);

        if (self == null)
        {
            return;
        }

        // 检测是否有需要清除的可触发buff
        if (IsInCondition(buffObj.m_buff.mConditions, (int)BuffConditionType.BCT_Resurrect, self))
        {
            self.m_initBuffList.Remove(buffObj);
        }

        if (buffObj.m_buff.m_triggerSkillId != 0)
        {
            self.RemoveSkillBuffById(buffObj.m_buff.m_id);
        }
    }

    // 清除target上owner的debuff
    public void ClearCreatureDeBuff(Creature targetCreature)
    {
        // Removes every debuff on the target through RemoveCurrentBuff, reverting each one.
        if (targetCreature == null)
        {
            return;
        }

        List<BuffData> buffDatas = targetCreature.m_initBuffList;
        // Walked backwards because RemoveCurrentBuff removes entries from this list.
        for (int i = buffDatas.Count - 1; i >= 0; i--)
        {
            if (buffDatas[i].m_buff.m_buffkind == (int) BuffKind.BK_DEBUFF)
            {
                RemoveCurrentBuff(buffDatas[i]);
            }
        }
    }

	private float ConstantsData_809057 = ConstantsData.GetValue(809057);

	// 是否可以造成伤害
	public bool IsCanDamage(Creature target)
	{
		// Players whose fight logic is not an RTObjectAI cannot be damaged below the country PK
		// level; country war creatures and business cars cannot be damaged at all; everything else
		// can.
		bool tag = true;
		if(target.m_creatureData is PlayerData && (target.m_fightLogic == null || !(target.m_fightLogic is RTObjectAI)))
		{
			if((target.m_creatureData as PlayerData).m_level < ConstantsData.GetValue(EnumConstants.CountryPKLevel))
			{
				tag = false;
			}
		}
		else
		{
			if(target is RTCountryWarCreature
				|| target is RTBusinessCar)
			{
				tag = false;
			}
		}

		return tag;
	}

	private void AddToEfficientBuffList(BuffData bd)
	{
		m_efficientBuffList.Add(bd);
	}

	/// <summary>
	/// Removal by index, used by RemoveBuff after GetIndex found the entry.
	/// </summary>
	private void RemoveFromEfficientBuffList(int index)
	{
		m_efficientBuffList.RemoveAt(index);
	}

	/// <summary>
	/// Removal by reference; takes out the first matching entry and does nothing when the buff is
	/// absent.
	/// </summary>
	private void RemoveFromEfficientBuffList(BuffData bd)
	{
		m_efficientBuffList.Remove(bd);
	}

	// 更新已生效的同一buff（控制类buff按次数递减持续时间）
	public void UpdateEfficientBuffList(BuffData bd)
	{
		// Updates the first live buff with the same id on a carrier with the same rid. For effect
		// types with shrinking duration, the new data's duration is recomputed from its repeat
		// count as in UpdataSelfBuff and it replaces the listed entry; for other types nothing
		// changes.
		for (int i = 0; i < m_efficientBuffList.Count; i++)
		{
			if (m_efficientBuffList[i].m_buff.m_id == bd.m_buff.m_id && m_efficientBuffList[i].m_carrierCreature.m_rid == bd.m_carrierCreature.m_rid)
			{
				if (subBuffTypes.IndexOf(bd.m_buff.m_effectType) != -1)
				{
					if (bd.m_carrierCreature == null || bd.m_buff == null || bd.m_buff.m_resBuff == null)
					{
						return;
					}

					int tempccTimes = bd.m_buff.m_ccTimes - 1;
					tempccTimes %= subConstantTotal;
					if (tempccTimes > preSubConstant - 1)
					{
						if (tempccTimes == subConstantTotal - 1)
						{
							bd.m_buff.m_duration = 0f;
							AddBuffToBuffSys(subConstantBuffId, bd.m_carrierCreature);
						}
						else
						{
							float subTime = (subConstantTotal - tempccTimes - 1) / (float)subConstantTotal;
							bd.m_buff.m_duration = bd.m_buff.m_resBuff.duration * Constants.TIME_RATIO * subTime;
						}
					}

					m_efficientBuffList[i] = bd;
				}
				return;
			}
		}
	}

	// 重新添加玩家身上的各类buff
	public void ResetPlayerBuff(Creature target)
	{
		// Re-adds every buff source of the player: suit, equipment advance and table buffs,
		// clothes and wings, formation, cards, active pet passives and titles, then resurrect
		// buffs, default skills, trigger buffs and team buffs. The list overload of
		// AddBuffToBuffSys stores cause None, so the cause types passed to it here are not kept,
		// and the BuffInit call passes true, which reads the card list from entry 21 of
		// m_cardTeamList.
		if (target == null)
		{
			return;
		}

		// 套装
		ResEquipSuitBuff suitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem(-1, null);
		if (suitBuff != null && suitBuff.ID != null && suitBuff.ID.quality != 0)
		{
			AddBuffToBuffSys(suitBuff.addbuff, target, BuffCauseType.Suit);
		}

		// 装备及进阶buff
		EquipSys.Instance.ForeachEquip((EquipData ed) =>
		{
			if (ed != null && ed.m_equipID.case_id == 0)
			{
				if (ed.m_attrAdv != null && ed.m_attrAdv.Count > 0)
				{
					for (int i = 0; i < ed.m_attrAdv.Count; i++)
					{
						var attradvData = (ResEquipInfo)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResEquipInfoList>(ed.m_attrAdv[i].attradv_id);
						if (attradvData != null && attradvData.buffid > 0)
						{
							AddBuffToBuffSys(attradvData.buffid, target, BuffCauseType.Equip);
						}
					}
				}

				if (ed.m_tableData != null && ed.m_tableData.buff != null)
				{
					AddBuffToBuffSys(ed.m_tableData.buff, target, BuffCauseType.Equip, null, null);
				}
			}
		});

		// 衣橱和翅膀
		var clothWingBuffIDList = CClothesSys.Instance.GetWingAndClothesAddBuffID();
		if (clothWingBuffIDList != null)
		{
			AddBuffToBuffSys(clothWingBuffIDList, target, BuffCauseType.Avatar_Wing, null, null);
		}

		// 阵法
		var phalanxBuffList = new List<int>();
		PhalanxSys.Instance.GetBuffs(ref phalanxBuffList);
		if (phalanxBuffList != null)
		{
			AddBuffToBuffSys(phalanxBuffList, target, BuffCauseType.Phalanx, null, null);
		}

		// 卡牌
		BuffInit(target, PVPTeam.self, true);

		// 宠物
		if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet))
		{
			PetSys.Instance.TriggerActivedPetPassiveSkillBuf();
		}

		// 称号
		var titleBuffList = CPlayerTitleSys.Instance.GetCurEquipTitleBufList();
		AddBuffToBuffSys(titleBuffList, target, BuffCauseType.None, null, null);

		if (target != null)
		{
			target.InitResurrectBuff();
		}

		target.InitPlayerDefaultSkill(target, 1);
		target.HandleTriggerBuff();

		if (TeamSys.Instance != null)
		{
			TeamSys.Instance.AddTeamBuff();
		}
	}

	/// <summary>
	/// Values of a buff area's m_type, dispatched by HandleArea.
	/// </summary>
	public enum BuffAreaType
	{
		BAT_None = 0,
		BAT_Circle = 1,
		BAT_Rectangle = 2,
		BAT_Sector = 3,
	}

	/// <summary>
	/// Growth type of attribute buffs: Percent works from misc value 1, Value adds misc 0 times
	/// skill level.
	/// </summary>
	public enum BuffAttributeChangeType
	{
		Percent = 0,
		Value = 1,
	}

	/// <summary>
	/// Values of ResBuffCondition.type; the literal 1 used across this class is BCT_BuffEffect.
	/// </summary>
	public enum BuffConditionType
	{
		NONE = 0,
		BCT_BuffEffect = 1,
		BCT_Attack = 2,
		BCT_Attacked = 3,
		BCT_Critical = 4,
		BCT_Criticaled = 5,
		BCT_Dodge = 6,
		BCT_Miss = 7,
		BCT_HPLequal = 8,
		BCT_Hit = 9,
		BCT_GainRage = 10,
		BCT_SummonCard = 11,
		BCT_KOMonster = 12,
		BCT_GameOver = 13,
		BCT_HPModified = 14,
		BTC_TimeReach = 15,
		BCT_Resurrect = 16,
		BuffId = 17,
		BuffType = 18,
		HPReturn = 19,
		HPLess = 20,
		HPGreater = 21,
	}

	/// <summary>
	/// The buff condition types Creature checks, named by the creature's event; the numbers are the
	/// table's condition types (BuffConditionType) they stand for.
	/// </summary>
	public enum CBuffConditionType
	{
		CBCT_Attacking = BuffConditionType.BCT_Attack,
		CBCT_HitMe = BuffConditionType.BCT_Attacked,
		CBCT_AttackCrit = BuffConditionType.BCT_Critical,
		CBCT_HitCrit = BuffConditionType.BCT_Criticaled,
		CBCT_HitDodge = BuffConditionType.BCT_Dodge,
		CBCT_DodgeHit = BuffConditionType.BCT_Miss,
		CBCT_HPMinus = BuffConditionType.BCT_HPLequal,
		CBCT_HitRate = BuffConditionType.BCT_Hit,
		CBCT_Timer = BuffConditionType.BCT_SummonCard,
		CBCT_Modified = BuffConditionType.BCT_HPModified,
		CBCT_OnLine = BuffConditionType.BTC_TimeReach,
		CBCT_CanResurrect = BuffConditionType.BCT_Resurrect,
		CBCT_HPChange = BuffConditionType.HPReturn,
	}

	/// <summary>
	/// Condition type of a buff that is triggered by another buff's effect (BCT_BuffEffect, the
	/// type HandleConditionTriggerBuff tests as 1).
	/// </summary>
	public enum ENUM_BUFF_CONDITION_TYPE
	{
		ENUM_BUFF_TRIGGERED = BuffConditionType.BCT_BuffEffect,
	}

	/// <summary>
	/// Compared against EnumPlayerDamageType values in the damage-type checks; None matches any
	/// target in IsBuffDamgeType.
	/// </summary>
	public enum BuffDamageType
	{
		None = 0,
		Physical = 1,
		Magic = 2,
	}

	/// <summary>
	/// Particle attachment point, read from each particle's m_pos in UpdateEffect.
	/// </summary>
	public enum BuffDisplayPos
	{
		BDP_None = 0,
		BDP_Head = 1,
		BDP_Body = 2,
		BDP_Foot = 3,
		BDP_Bonus = 4,
		BDP_PlayerBody = 5,
		BDP_PlayerStartPos = 6,
	}

	/// <summary>
	/// Attribute chosen by m_effectId in ModifyAttribute and InitPlayerBuffAttribute.
	/// </summary>
	public enum BuffEffectIdType
	{
		BEIdT_MaxHp = 0,
		BEIdT_PhysicalAttack = 1,
		BEIdT_PhysicalDefense = 2,
		BEIdT_MagicDefense = 3,
		BEIdT_Hit = 4,
		BEIdT_Dodge = 5,
		BEIdT_Critical = 6,
		BEIdT_ChangeCritRate = 7,
		BEIdT_AttackedBuffDamageAdd = 8,
		BEIdT_AttackerBuffDamageAdd = 9,
		BEIdT_DodgeRate = 10,
		BEIdT_HitRate = 11,
		BEidT_Tenacity = 12,
		BEIDT_CritValueRate = 13,
		BloodReturnCoef = 14,
		MoveSpeed = 15,
		AttackSpeed = 16,
	}

	public enum BuffEffectPos
	{
		BEP_Head = 0,
		BEP_Bip = 1,
		BEP_Foot = 2,
	}

	/// <summary>
	/// Values of m_effectType; the literal 4 tested in UpdateEffect is BET_TriggerBuff.
	/// </summary>
	public enum BuffEffectType
	{
		BET_None = 0,
		BET_Attribute = 1,
		BET_BloodReturn = 2,
		BET_Damage = 3,
		BET_TriggerBuff = 4,
		BET_ModifyModel = 5,
		BET_Absorb = 6,
		BET_SuperArmor = 7,
		BET_Invincible = 8,
		BET_Dizziness = 9,
		BET_ChangeRageValue = 10,
		BET_Coin = 11,
		BET_Frozen = 12,
		BET_Suicide = 13,
		BET_CardBuffDamage = 14,
		BET_ChangeWeaponAttribute = 15,
		BET_Resurrect = 16,
		BET_SuperArmorDamage = 17,
		BET_Clensing = 18,
		BET_ChangeShield = 19,
		BET_LargeSuperArmor = 20,
	}

	/// <summary>
	/// Caller kind for InitTargetCreatureBuff; UI leaves out card star skills.
	/// </summary>
	public enum BuffNeedSys
	{
		Common = 0,
		UI = 1,
		YunBiao = 2,
		Snatch = 3,
	}

	/// <summary>
	/// Apply or revert, passed to each effect handler.
	/// </summary>
	public enum BuffState
	{
		BS_Buff = 0,
		BS_DeBuff = 1,
	}

	/// <summary>
	/// Values of m_effectTarget; 0 is set on temporary copies and 4 is the literal tested in the
	/// death and removal paths.
	/// </summary>
	public enum BuffTargetType
	{
		BTT_Self = 0,
		BTT_Enemy = 1,
		BTT_Friends = 2,
		BTT_AllCreature = 3,
		BTT_EffectDamage = 4,
		BTT_Num = 5,
	}

	/// <summary>
	/// Whether misc value 1 is read as a percentage or a fixed amount.
	/// </summary>
	public enum BuffValueType
	{
		Percent = 0,
		FixedValue = 1,
	}
}
