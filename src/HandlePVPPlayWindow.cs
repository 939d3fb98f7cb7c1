/*
 * Runs the in-battle HUD for a one-on-one PVP match. On open it reads both fighters from the PVP
 * state, fills in names, portraits, skill icons and summon-card slots, and enters state 0 with the
 * countdown panel shown. Handlers registered in CreateWindow push HP changes, damage popups, buff
 * texts and used cards into the window. Every frame, Update drains the HP bars, runs the 90-second
 * clock, redraws cooldowns and expires popups. UpdatePerSecond runs a 3-2-1 countdown and then
 * switches to state 1, which enables card buttons and the clock. The clock runs only between
 * SetTimeStart and SetTimeEnd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandlePVPPlayWindow : WindowRoot
{
	/// <summary>
	/// Set by InitWindowDetail and cleared on close. It gates all per-frame battle updates and the
	/// countdown.
	/// </summary>
	private bool m_isPVPStarted;

	private Creature m_self;

	private Creature m_enemy;

	/// <summary>
	/// TimerSys wall-clock reading taken at clock start. UpdateTime compares it with elapsed real
	/// time to find large drift.
	/// </summary>
	private int m_realStartTime;

	/// <summary>
	/// Value of realtimeSinceStartup when the clock began, pushed 2 seconds ahead. Zero means the
	/// clock is stopped.
	/// </summary>
	private float m_gameStartTime;

	/// <summary>
	/// -1 means no countdown is running. UpdateCountDown arms it to 3, then decrements it once per
	/// second.
	/// </summary>
	private int m_countDownTime = -1;

	private Transform m_nameRoot;

	/// <summary>
	/// 0 while the pre-fight countdown panel is shown, when card clicks and the clock are inert. 1
	/// once fighting has begun.
	/// </summary>
	private int m_state;

	/// <summary>
	/// Each HP bar has two layers. The "Curr" value is the trailing background fill. It drains
	/// toward the "Target" value, which is the true HP fraction and is drawn at once.
	/// </summary>
	private float m_selfCurrHpBg = 1f;

	private float m_enemyCurrHpBg = 1f;

	private float m_selfTargetHpBg = 1f;

	private float m_enemyTargetHpBg = 1f;

	/// <summary>
	/// Inputs to the drain-speed formula in SetHP.
	/// </summary>
	private float m_baseSpeed = 0.3f;

	private float m_speedCoef1 = 0.2f;

	private float m_speedCoef2 = 0.2f;

	private float m_selfCurrSpeed = 1f;

	private float m_enemyCurrSpeed = 1f;

	private string m_damagePopupPrefabName;

	/// <summary>
	/// Live damage popups, each mapped to the creature it appears above.
	/// </summary>
	private TortaDorDictionary<DamagePopup, Creature> m_DamagePopupList = new TortaDorDictionary<DamagePopup, Creature>(null, null);

	/// <summary>
	/// Scratch list that is reused, so that expired popups are removed after the scan and not
	/// during it.
	/// </summary>
	private List<DamagePopup> m_needRemoveDamagePPList = new List<DamagePopup>();

	/// <summary>
	/// Pixel offset added in SetPosition before screen pixels are scaled to UI units.
	/// </summary>
	private Vector2 position_offset = new Vector2(20f, -20f);

	private const float HP_ACTIVE_TIME = 2f;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, true, false, -1);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
		}
		else
		{
			// On close, clearing the flag and the clock start stops all per-frame battle work.
			m_isPVPStarted = false;
			SetTimeEnd();
		}
	}

	public override void ClearEventHandler()
	{
		GameRoot.RemoveHandle(this);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		fty = GameRoot.GetGameSystem<EventSys>();
		fty.AddHander(EEventType.UI_Msg_UpdatePlayerHP, delegate(EEventType eventId, object p1, object p2)
		{
			// SetHP only recomputes targets and drain speeds. The bars themselves move in UpdateHP
			// each frame.
			SetHP();
		});
		fty.AddHander(EEventType.UI_Msg_UpdatePlayerHPBuff, delegate(EEventType eventId, object p1, object p2)
		{
			// Snaps the enemy trailing bar straight to the new HP value, with no drain animation.
			ReSetHp();
		});
		fty.AddHander(EEventType.UI_Msg_UpdateDamagePopup, delegate(EEventType eventId, object p1, object p2)
		{
			AddDamagePopup((Creature)p1, (DamagePopup)p2);
		});
		fty.AddHander(EEventType.UI_Msg_UpdatePVPPlayWindowCardDetail, delegate(EEventType eventId, object p1, object p2)
		{
			SetCardNotesHide((int)p1, (PVPTeam)p2);
		});
		EventSys.Instance.AddHander(EEventType.PetAddOrUpdateHP, delegate(EEventType eventid, object p1, object p2)
		{
			AddPetInfoInField((PetData)p1, (bool)p2);
		});
		EventSys.Instance.AddHander(EEventType.Pet_RemoveHP, delegate(EEventType eventid, object p1, object p2)
		{
			RemovePetInfoInField((PetData)p1);
		});
		fty.AddHander(EEventType.UI_Msg_ShowBuffTips, delegate(EEventType eventId, object p1, object p2)
		{
			HandleBuffTextShow((CBuffSys.BuffText)p1);
		});
		fty.AddHander(EEventType.PlayerPVPInSceneOver, delegate(EEventType eventid, object p1, object p2)
		{
			// The match clock starts only when this event fires, not when the window opens.
			SetTimeStart();
		});
	}

	protected override Transform GetNameRootTrans()
	{
		if (m_nameRoot == null)
		{
			m_nameRoot = GetTrans("monsterHPList");
		}
		return m_nameRoot;
	}

	protected override void SetCharacterNameLabel(Transform target, Transform name, CharacterController cc, bool hidname = false, bool ignoreScale = false, int offset = 0)
	{
		CharacterController characterController = cc;
		if (characterController == null)
		{
			characterController = target.GetComponent<CharacterController>();
		}
		if (!(characterController == null) && !(name == null))
		{
			// Uses the controller height times the y scale, plus 0.5. For example, height 2 at
			// scale 1 gives 2.5, so a normal label sits 1.25 above the target and a "pet_flying"
			// label sits 2.075 above it.
			float chrHeight = (float)characterController.height * target.localScale.y + 0.5f;
			Vector3 pos = target.position;
			if (name.name.Contains("pet_flying"))
			{
				pos += new Vector3(0f, chrHeight * 0.83f, 0f);
			}
			else
			{
				pos += new Vector3(0f, chrHeight * 0.5f, 0f);
			}
			name.localScale = Vector3.one;
			name.localPosition = WorldToScreenPos(pos);
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		if (gb == null)
		{
			return;
		}
		// Maps hero_1..hero_3 to the 1-based card slot. Any other button leaves 0 and returns
		// below.
		int cardIndex = 0;
		string btnName = gb.name;
		if (!(btnName == "hero_1"))
		{
			if (btnName == "hero_2")
			{
				cardIndex = 2;
			}
			else if (btnName == "hero_3")
			{
				cardIndex = 3;
			}
		}
		else
		{
			cardIndex = 1;
		}
		// Summoning needs normal play, a finished countdown (m_state 1) and a self fight card in
		// that slot.
		if (cardIndex == 0 || GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
		{
			return;
		}
		if (m_state == 0)
		{
			return;
		}
		if (cardIndex - 1 >= CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count)
		{
			return;
		}
		// Grays the slot and hides its glow so that it reads as used.
		SetGray(gb.transform, true, true);
		SetActive(GetTrans(gb.transform, "fx_ui_qiudianji"), false);
		CallCardCreature(cardIndex - 1);
		AddButtonEffect("fx_jinengdianji_ui", gb.transform);
	}

	private void CallCardCreature(int index)
	{
		if (index >= CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count)
		{
			return;
		}
		PVPState pvpState = (PVPState)GameRoot.Instance.GetState(JalvoLiaStateType.PVPState);
		// PVPState stores the slot as 1-based, so index 0 is sent as 1.
		pvpState.SetSummonCardIndex(index + 1);
		PlayUISound(EnumFightCommonSounds.UI_Summon_Lieutenant_1);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_CallCard, CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[index], TortaDorTools.GetComponent<Creature>(pvpState.m_self));
	}

	private void InitWindowDetail()
	{
		PVPState pvpState = (PVPState)GameRoot.Instance.GetState(JalvoLiaStateType.PVPState);
		PVPSys pvpSys = GameRoot.GetGameSystem<PVPSys>();
		m_self = TortaDorTools.GetComponent<Creature>(pvpState.m_self);
		m_enemy = TortaDorTools.GetComponent<Creature>(pvpState.m_enemy);
		SetLabel(GetTrans("enemy_name"), m_enemy.m_creatureData.m_name);
		SetLabel(GetTrans("enemy_level"), m_enemy.m_creatureData.m_level);
		SetLabel(GetTrans("self_name"), CAccMgr.Instance.Name);
		SetLabel(GetTrans("self_level"), CAccMgr.Instance.Level);
		SetSprite(GetTrans("self_ico"), GetHeadByAvatar(-1, false));
		SetSprite(GetTrans("enemy_ico"), GetHeadByAvatar(pvpSys.GetEnemyInfo().base_data.avtar, false));
		// Targets start at 1, so this first call draws both bars full.
		UpdateHP();
		SetSkillList();
		m_isPVPStarted = true;
		SetCardInfo();
		SetCardNotes();
		// State 0 shows "--" on the clock and the countdown panel until UpdateCountDown finishes.
		SetWindowState(0);
	}

	private void SetCardNotes()
	{
		Transform trans = GetTrans("fujiang");
		// Self cards go in the left panel and enemy cards in the right. SetCardNotesHide relies on
		// this layout.
		Transform notesTrans = GetTrans(trans, "left");
		List<CCardSys.CCard> currentFightCardInstance = CCardSys.Instance.GetCurrentFightCardInstance(PVPTeam.self);
		SubSetCardNotes(notesTrans, currentFightCardInstance);
		notesTrans = GetTrans(trans, "right");
		currentFightCardInstance = CCardSys.Instance.GetCurrentFightCardInstance(PVPTeam.enemy);
		SubSetCardNotes(notesTrans, currentFightCardInstance);
	}

	private void HandleBuffTextShow(CBuffSys.BuffText buffText)
	{
		int buffKind = buffText.buffKind;
		string buffText2 = buffText.buffText;
		Creature creature = buffText.creature;
		Transform trans = GetTrans("bufftextRoot");
		if (trans == null)
		{
			return;
		}
		if (!(creature != null) || !(creature.m_fightLogic != null))
		{
			return;
		}
		// Text for a creature on the self team goes to the "EnemyBuff" panel. Text for any other
		// creature goes to "PlayerBuff".
		if (creature.m_fightLogic.m_PVPTeamID == PVPTeam.self)
		{
			Transform enemyBuffTrans = TortaDorUITools.GetTrans(trans, "EnemyBuff");
			if (enemyBuffTrans != null)
			{
				ShowBuffText(enemyBuffTrans, buffText2, buffKind);
			}
		}
		else
		{
			Transform playerBuffTrans = TortaDorUITools.GetTrans(trans, "PlayerBuff");
			if (playerBuffTrans != null)
			{
				ShowBuffText(playerBuffTrans, buffText2, buffKind);
			}
		}
	}

	private void ShowBuffText(Transform buffRoot, string buffText, int buffType)
	{
		Transform buffTrans = TortaDorUITools.GetTrans(buffRoot, "buff");
		Transform debuffTrans = TortaDorUITools.GetTrans(buffRoot, "debuff");
		// Kind 0 uses the buff slot. Every other kind uses the debuff slot.
		switch (buffType)
		{
		case 0:
			if (buffTrans != null)
			{
				HandleBuffTextState(buffTrans, buffText);
			}
			break;
		default:
			if (debuffTrans != null)
			{
				HandleBuffTextState(debuffTrans, buffText);
			}
			break;
		}
	}

	private void HandleBuffTextState(Transform textTrans, string text)
	{
		// Turning the object off and on again reruns its enable-time behavior, so a repeated text
		// shows from the start.
		NGUITools.SetActive(textTrans.gameObject, false);
		NGUITools.SetActive(textTrans.gameObject, true);
		Transform trans = GetTrans(textTrans, "label");
		UILabel label = trans.GetComponent<UILabel>();
		label.text = text;
	}

	private void SubSetCardNotes(Transform root2, List<CCardSys.CCard> card_List)
	{
		// Fills slots fujiang1..fujiang3 and hides slots past the list length. A shown slot gets a
		// colored icon with its symbol hidden, which undoes SetCardNotesHide.
		for (int i = 1; i <= 3; i++)
		{
			Transform trans = GetTrans(root2, "fujiang" + i);
			if (card_List.Count < i)
			{
				SetActive(trans, false);
				continue;
			}
			SetActive(trans, true);
			SetSprite(GetTrans(trans, "ico"), card_List[i - 1].m_icon);
			SetGray(GetTrans(trans, "ico"), false, false);
			SetActive(GetTrans(trans, "symbol"), false);
		}
	}

	private void SetCardNotesHide(int index, PVPTeam team_id = PVPTeam.self)
	{
		Transform trans = GetTrans("fujiang");
		Transform root;
		// The self team's cards are in the left panel, as SetCardNotes fills them.
		if (team_id == PVPTeam.self)
		{
			root = GetTrans(trans, "left");
		}
		else
		{
			root = GetTrans(trans, "right");
		}
		// index is the 1-based slot number that matches the "fujiang"+i child names.
		root = GetTrans(root, "fujiang" + index);
		SetGray(GetTrans(root, "ico"), true, false);
		SetActive(GetTrans(root, "symbol"), true);
	}

	private void SetCardInfo()
	{
		Transform root = GetTrans("card_root");
		Transform trans = null;
		List<int> cardLs = new List<int>();
		// Card ids come from team list key 5. If that key is missing, the list stays empty and all
		// three buttons are set up with id 0 and no glow.
		if (CCardSys.Instance.m_cardTeamList.ContainsKey(5))
		{
			cardLs = CCardSys.Instance.m_cardTeamList[5];
		}
		for (int i = 1; i < 4; i++)
		{
			trans = GetTrans(root, "hero_" + i);
			if (cardLs.Count >= i)
			{
				// Only filled slots get the tap glow, which HandleWidgetClick hides once the card
				// is used.
				InitCard(trans, cardLs[i - 1], i, 15);
				SetActive(GetTrans(trans, "fx_ui_qiudianji"), true);
			}
			else
			{
				InitCard(trans, 0, i, 1);
				SetActive(GetTrans(trans, "fx_ui_qiudianji"), false);
			}
		}
	}

	private void SetSkillList()
	{
		Transform trans = GetTrans("left_skill");
		// Own icons come from skills "1".."3" of the main PVP weapon's set, looked up in the
		// player's weapon skill list.
		int weaponSet = EquipSys.Instance.GetMainWeapon(WeaponSwapType.PVP, true).m_tableData.set;
		for (int i = 1; i < 4; i++)
		{
			PSkillSys.PSkill skillByWeaponAndKey = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponSet, i.ToString());
			Transform skillBtn = GetTrans(trans, "skill" + i + "Btn");
			if (skillBtn != null && skillByWeaponAndKey != null)
			{
				SetSprite(GetTrans(skillBtn, "btn_bg"), skillByWeaponAndKey.m_icon);
			}
		}
		PVPSys pvpSys = GameRoot.GetGameSystem<PVPSys>();
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		// Enemy icons use the enemy's main weapon set against the enemy creature's skill tree.
		// Without that weapon the right-side icons are left as they are.
		EquipData equipFromDetailInfo = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, pvpSys.GetEnemyInfo().data, true, true);
		if (equipFromDetailInfo != null)
		{
			weaponSet = equipFromDetailInfo.m_tableData.set;
			trans = GetTrans("right_skill");
			for (int j = 1; j < 4; j++)
			{
				PSkillSys.PSkill skillByWeaponAndKey2 = PSkillSys.Instance.GetSkillByWeaponAndKey(m_enemy.m_creatureData.m_skill_tree_list, weaponSet, j.ToString());
				Transform skillBtn = GetTrans(trans, "skill" + j + "Btn");
				if (skillByWeaponAndKey2 != null)
				{
					SetSprite(GetTrans(skillBtn, "btn_bg"), skillByWeaponAndKey2.m_icon);
				}
			}
		}
	}

	private void SetTimeStart()
	{
		m_realStartTime = TimerSys.Instance.GetCurrentDateTime();
		// The 2-second push-ahead makes elapsed time negative at first. Half a second after start,
		// (int)(-1.5) is -1, so 91 shows. At 2.5 s elapsed is 0 and 90 shows.
		m_gameStartTime = Time.realtimeSinceStartup + 2f;
		GameRoot.GetGameSystem<PVPSys>().SetTimeOutFlag(false);
	}

	private void UpdateTime()
	{
		// Does nothing while the clock is stopped or while still in the countdown state.
		if (!(m_gameStartTime != 0f) || m_state == 0)
		{
			return;
		}
		int elapsedSeconds = (int)(Time.realtimeSinceStartup - m_gameStartTime);
		int remainSeconds = 90 - elapsedSeconds;
		// Skips the frame, with no display and no timeout, when the wall clock has moved more than
		// 25 s past the real-time elapsed. For example, 40 s of wall time against 10 s elapsed
		// gives 30, so it returns.
		if (TimerSys.Instance.GetCurrentDateTime() - m_realStartTime - elapsedSeconds > 25f)
		{
			return;
		}
		// On timeout it stops the clock first, so this branch runs once. It then marks the player
		// as dead, raises LevelFail, sets the timeout flag and sends the check result.
		if (remainSeconds <= 0)
		{
			SetTimeEnd();
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
			EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_PlayerDie, null);
			GameRoot.GetGameSystem<PVPSys>().SetTimeOutFlag(true);
			GameRoot.GetGameSystem<PVPSys>().SendCheckResult(0, true);
		}
		else
		{
			// For example, 75 s left shows "01" and "15".
			string minuteStr = string.Format("{0:D2}", remainSeconds / 60);
			string secondStr = string.Format("{0:D2}", remainSeconds % 60);
			SetLabel(GetTrans("minute"), minuteStr);
			SetLabel(GetTrans("second"), secondStr);
		}
	}

	private void SetTimeEnd()
	{
		m_realStartTime = 0;
		m_gameStartTime = 0f;
	}

	private void Update()
	{
		if (m_isPVPStarted)
		{
			UpdateHP();
			UpdateTime();
			UpdateCDList();
			UpdateAttackElementsPos();
		}
		// Pet HP info keeps updating even before the match starts, and only stops at level
		// complete.
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
		{
			UpdatePetInfoInField();
		}
		base.Update();
	}

	protected override void UpdatePerSecond()
	{
		if (m_isPVPStarted)
		{
			UpdateCountDown();
		}
	}

	private void SetWindowState(int state)
	{
		if (state == 0)
		{
			SetLabel(GetTrans("minute"), "--");
			SetLabel(GetTrans("second"), "--");
			SetActive(GetTrans("count_root"), true);
		}
		else
		{
			SetActive(GetTrans("count_root"), false);
		}
		m_state = state;
	}

	private void SetTweenActive(Transform trans)
	{
		UITweener[] components = trans.GetComponents<UITweener>();
		for (int i = 0; i < components.Length; i++)
		{
			// Restarts each tweener from its beginning and plays it forward.
			components[i].ResetToBeginning();
			components[i].Play(true);
		}
	}

	private void UpdateCountDown()
	{
		if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_CountDown)
		{
			return;
		}
		Transform trans = GetTrans(GetTrans("count_root"), "num");
		// The first tick in the countdown state only arms the counter. The next three ticks show
		// 3, 2 and 1 with a sound. The fifth tick resets the counter and starts the fight.
		if (m_countDownTime == -1)
		{
			m_countDownTime = 3;
			return;
		}
		if (m_countDownTime > 0)
		{
			// Post-decrement shows the current value, then lowers it for the next tick.
			SetLabel(trans, m_countDownTime--);
			SetTweenActive(trans);
			PlayUISound(EnumCommonSounds.UI_Countdown_1);
			return;
		}
		m_countDownTime = -1;
		SetWindowState(1);
		// Setting Level_Normal is what lets HandleWidgetClick accept card taps.
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
	}

	private void UpdateCDList()
	{
		UpdateCD(GetTrans("left_skill"), true);
		UpdateCD(GetTrans("right_skill"), false);
	}

	private void UpdateCD(Transform root, bool flag_isSelf)
	{
		Creature creature = null;
		creature = ((!flag_isSelf) ? m_enemy : m_self);
		// Both fighters' fight logic is cast to PlayerController. Its dictionary lists only the
		// skills now cooling, keyed by the button suffix.
		TortaDorDictionary<string, EvalueVector2> coolDownSkillDic = ((PlayerController)creature.m_fightLogic).m_coolDownSkillDic;
		for (int i = 0; i < coolDownSkillDic.Count; i++)
		{
			string key = coolDownSkillDic.GetKey(i);
			EvalueVector2 currCost = coolDownSkillDic[key];
			string coverName = string.Format("skill{0}Cover", key);
			string btnName = string.Format("skill{0}Btn", key);
			Transform trans = GetTrans(root, coverName);
			SetCD(trans, currCost);
			// Cooling skills get their cover shown and their button grayed.
			SetGray(GetTrans(root, btnName), true, false);
		}
		// Skills 1..3 that are not cooling get their cover hidden and their button colored. Lock
		// icons are hidden for all three on every frame.
		for (int j = 1; j <= 3; j++)
		{
			if (!coolDownSkillDic.ContainsKey(j.ToString()))
			{
				string coverName = string.Format("skill{0}Cover", j.ToString());
				string btnName = string.Format("skill{0}Btn", j.ToString());
				SetActive(GetTrans(root, coverName), false);
				SetGray(GetTrans(root, btnName), false, false);
			}
			string lockName = string.Format("skill{0}Lock", j.ToString());
			SetActive(GetTrans(root, lockName), false);
		}
	}

	private void SetCD(Transform trans, EvalueVector2 vect)
	{
		SetActive(trans, true);
		// If x is above y, the cover is left blank and empty. Otherwise x, truncated, is shown
		// with fill x/y. For example, 4.5 of 10 shows "4" at 0.45 fill.
		if (vect.x > vect.y)
		{
			SetLabel(trans, "");
			SetFillSprite(trans, 0f);
		}
		else
		{
			SetLabel(trans, (int)vect.x);
			SetFillSprite(trans, vect.x / vect.y);
		}
	}

	private void SetHP()
	{
		float hpGap = 0f;
		float hpRate = m_self.m_creatureData.m_currentHP / (float)m_self.m_creatureData.m_maxHP;
		m_selfTargetHpBg = hpRate;
		hpGap = m_selfCurrHpBg - m_selfTargetHpBg;
		// Bigger gaps drain faster. With current 1 and target 0.6 the gap is 0.4, so the speed is
		// 0.3*0.6/(1-0.12), about 0.205 per second. A full gap of 1 gives 0.36 per second.
		m_selfCurrSpeed = m_baseSpeed * (hpGap + m_speedCoef2) / (1f + (hpGap - 1f) * m_speedCoef1);
		hpRate = m_enemy.m_creatureData.m_currentHP / (float)m_enemy.m_creatureData.m_maxHP;
		// The enemy HP fraction drives the AI card-summon check before the enemy targets update.
		CheckHPTrigger(hpRate);
		m_enemyTargetHpBg = hpRate;
		hpGap = m_enemyCurrHpBg - m_enemyTargetHpBg;
		m_enemyCurrSpeed = m_baseSpeed * (hpGap + m_speedCoef2) / (1f + (hpGap - 1f) * m_speedCoef1);
		// The death of either fighter stops the match clock.
		if (m_enemy.CreatureState == Creature.CreatureGameState.CGS_Death || m_self.CreatureState == Creature.CreatureGameState.CGS_Death)
		{
			SetTimeEnd();
		}
	}

	private void ReSetHp()
	{
		float hpRate = m_enemy.m_creatureData.m_currentHP / (float)m_enemy.m_creatureData.m_maxHP;
		m_enemyCurrHpBg = hpRate;
		m_enemyTargetHpBg = hpRate;
		// A zero speed means the trailing bar needs no drain, since it already equals the target.
		m_enemyCurrSpeed = 0f;
	}

	private void CheckCardLifeTime()
	{
		PVPState pvpState = (PVPState)GameRoot.Instance.GetState(JalvoLiaStateType.PVPState);
		if (pvpState.m_currEnemyCardGB != null)
		{
			CardAIController cardAIController = TortaDorTools.GetComponent<CardAIController>(pvpState.m_currEnemyCardGB);
			// Marks the enemy summon as available once the current enemy card's controller has
			// lived past the configured lifetime and its team ID is self.
			if (cardAIController != null && cardAIController.GetLifeTime() > ConstantsData.GetValue(50027) && cardAIController.m_PVPTeamID == PVPTeam.self)
			{
				pvpState.m_isEnemySummonCardAvailable = true;
			}
		}
	}

	private void CheckHPTrigger(float currentHP)
	{
		// Does nothing unless the enemy still has callable cards and an AI controller.
		if (CCardSys.Instance.GetCanCallCardLs(PVPTeam.enemy).Count <= 0)
		{
			return;
		}
		PVPState pvpState = (PVPState)GameRoot.Instance.GetState(JalvoLiaStateType.PVPState);
		PVPAIController aiController = pvpState.m_enemy.GetComponent<PVPAIController>();
		if (aiController == null)
		{
			return;
		}
		// Seconds since the clock start, truncated toward zero.
		int elapsedSeconds = (int)(GameRoot.m_gameTime - m_gameStartTime);
		// At or below 0.66 HP, early enough and with summon index under 3, this checks the card
		// lifetime. Otherwise, at or below 0.33 and under index 4, it checks as well. HP 0.3 that
		// passes the first test never reaches the second.
		if (currentHP <= 0.66f && elapsedSeconds < ConstantsData.GetValue(50025) && aiController.GetSummonedCardIndex() < 3)
		{
			CheckCardLifeTime();
			return;
		}
		if (currentHP <= 0.33f && elapsedSeconds < ConstantsData.GetValue(50026) && aiController.GetSummonedCardIndex() < 4)
		{
			CheckCardLifeTime();
			return;
		}
	}

	private void UpdateHP(bool change_flag = false)
	{
		if (m_selfCurrHpBg > m_selfTargetHpBg)
		{
			// Dividing by timeScale keeps the drain at real-time speed during slow motion.
			m_selfCurrHpBg -= Time.deltaTime * m_selfCurrSpeed / Time.timeScale;
			SetFillSprite(GetTrans("HPBgValue_self"), m_selfCurrHpBg);
		}
		if (m_enemyCurrHpBg > m_enemyTargetHpBg)
		{
			m_enemyCurrHpBg -= Time.deltaTime * m_enemyCurrSpeed / Time.timeScale;
			SetFillSprite(GetTrans("HPBgValue_enemy"), m_enemyCurrHpBg);
		}
		// The foreground fills are redrawn at the true fraction every frame.
		SetFillSprite(GetTrans("HPValue_self"), m_selfTargetHpBg);
		SetFillSprite(GetTrans("HPValue_enemy"), m_enemyTargetHpBg);
	}

	private void AddDamagePopup(Creature mCreature, DamagePopup mDamagePop)
	{
		bool isPlayerHit = false;
		string labelName = string.Empty;
		// Prefab priority is heal first, then card creature, then a player target, then the
		// default.
		if (mDamagePop.m_addBlood)
		{
			m_damagePopupPrefabName = "bloodReturn";
		}
		else if (mDamagePop.mIsCardCreature)
		{
			m_damagePopupPrefabName = "cardCreatureDamageLabel";
		}
		else if (mCreature.type == PointType.PT_Player)
		{
			isPlayerHit = true;
			m_damagePopupPrefabName = "PlayerDamageLabel";
		}
		else
		{
			m_damagePopupPrefabName = "DamageLabel";
		}
		// Each call instantiates a new popup.
		GameObject popupObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, m_damagePopupPrefabName, RessStorgeType.RST_Never, false, this);
		Transform popupTrans = popupObj.transform;
		SetActive(popupTrans, true);
		Transform trans;
		if (isPlayerHit)
		{
			labelName = ((!mDamagePop.mIsCardCreature) ? "Parry_label" : "Player_Miss_label");
			if (mDamagePop.mIsParry)
			{
				if (mDamagePop.mDamage == 0)
				{
					mDamagePop.mShowText = TextData.GetText(2000263);
				}
				else
				{
					mDamagePop.mShowText = TextData.GetText(2000263) + mDamagePop.mDamage;
				}
				mDamagePop.mShowText = mDamagePop.mDamage.ToString();
			}
			else if (mDamagePop.mDamage < 0)
			{
				if (mDamagePop.misImmune == 1)
				{
					mDamagePop.mShowText = TextData.GetText(2000243);
				}
				else if (mDamagePop.misImmune == 2)
				{
					mDamagePop.mShowText = TextData.GetText(2000242);
				}
				else
				{
					mDamagePop.mShowText = "miss";
				}
			}
			else if (mDamagePop.mDamage > 0)
			{
				mDamagePop.mShowText = mDamagePop.mDamage.ToString();
				labelName = "Normal_label";
			}
			else
			{
				labelName = "Normal_label";
			}
		}
		else if (mDamagePop.m_isResurrectBuff)
		{
			mDamagePop.mShowText = TextData.GetText(2000246);
			labelName = "Miss_label";
		}
		else if (mDamagePop.mDamage <= 0)
		{
			mDamagePop.mShowText = "miss";
			labelName = "Miss_label";
		}
		else if (mDamagePop.mIsCrit)
		{
			mDamagePop.mShowText = mDamagePop.mDamage.ToString();
			labelName = "Crit_label";
		}
		else
		{
			mDamagePop.mShowText = mDamagePop.mDamage.ToString();
			labelName = "Normal_label";
		}
		trans = GetTrans(popupTrans, labelName);
		if (trans == null)
		{
			return;
		}
		ShowChild(popupTrans, labelName, true);
		SetLabel(trans, mDamagePop.mShowText);
		if (!mDamagePop.mIsCardCreature && !isPlayerHit && mDamagePop.mDamage > 0)
		{
			SetActive(GetTrans(trans, "double"), false);
		}
		PlayTweensInChildren(trans, true);
		// Reparenting under the list root, then resetting scale, keeps the popup at UI size.
		popupTrans.parent = GetTrans("DamagePopupList");
		popupTrans.localScale = Vector3.one;
		mDamagePop.mTrans = popupTrans;
		// The start time drives the 0.8-second expiry in UpdateAttackElementsPos.
		mDamagePop.mStartTime = GameRoot.m_gameTime;
		m_DamagePopupList.Add(mDamagePop, mCreature);
		// The position is set once at creation. Per-frame code only expires popups.
		SetPosition(popupTrans, mCreature, GameRoot.m_gameTime, 1f);
		SetActive(GetTrans(GetTrans(popupTrans, "Crit_label"), "BackAttack_label"), false);
		SetActive(GetTrans(GetTrans(popupTrans, "Normal_label"), "BackAttack_label"), false);
	}

	private void UpdateAttackElementsPos()
	{
		// Only hides popups that are 0.8 s or more old in game time. Removal waits for the second
		// loop so that the index scan doesn't skip entries.
		m_needRemoveDamagePPList.Clear();
		for (int i = 0; i < m_DamagePopupList.Count; i++)
		{
			DamagePopup key = m_DamagePopupList.GetKey(i);
			Creature value = m_DamagePopupList.GetValue(i);
			Transform mTrans = key.mTrans;
			float mStartTime = key.mStartTime;
			if (GameRoot.m_gameTime - mStartTime >= 0.8f)
			{
				m_needRemoveDamagePPList.Add(key);
				SetActive(mTrans, false);
			}
		}
		for (int j = 0; j < m_needRemoveDamagePPList.Count; j++)
		{
			m_DamagePopupList.Remove(m_needRemoveDamagePPList[j]);
		}
	}

	private bool SetPosition(Transform trans, Creature creature, float lastShowTime, float duration)
	{
		if (creature.CreatureState == Creature.CreatureGameState.CGS_Death || creature.transform == null)
		{
			SetActive(trans, false);
			return false;
		}
		// Height times x scale, plus 0.5 above the creature's origin.
		float heightOffset = creature.transform.GetComponent<CharacterController>().height * creature.transform.localScale.x + 0.5f;
		Vector3 position = creature.transform.position + new Vector3(0f, heightOffset, 0f);
		Camera camera = null;
		// Uses the move-camera when it is enabled, and otherwise the main camera.
		camera = (MoveCameraEvent.GetCurrentCamera().enabled ? MoveCameraEvent.GetCurrentCamera() : Camera.main);
		Vector3 screenPos = camera.WorldToScreenPoint(position);
		// Turns screen pixels into UI units scaled to SCREEN_HEIGHT. y is measured down from the
		// top, so on a 720-pixel screen a point at 600 becomes -120, then -140 after the offset,
		// before scaling.
		screenPos.x = (screenPos.x + position_offset.x) * Constants.SCREEN_HEIGHT / Screen.height;
		screenPos.y = 0f - (Screen.height - screenPos.y);
		screenPos.y = (screenPos.y + position_offset.y) * Constants.SCREEN_HEIGHT / Screen.height;
		screenPos.z = 0f;
		trans.localPosition = screenPos;
		return true;
	}

	private void AddButtonEffect(string fxName, Transform trans)
	{
		// A short 0.3-second effect at the button's origin.
		AddFx(fxName, 0.3f, trans, Vector3.zero);
	}

	public void AddFx(string name, float time, Transform parent, Vector3 postion)
	{
		GameObject fxObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false, this);
		fxObj.SetActive(true);
		Transform fxTrans = fxObj.transform;
		fxTrans.parent = parent;
		fxTrans.localPosition = postion;
		fxTrans.localEulerAngles = Vector3.zero;
		fxTrans.localScale = Vector3.one;
		NGUITools.SetActive(fxObj, true);
		// Reuses an AttackItemCtrl found in the effect's children, or adds one, and then passes
		// the time to its Init.
		AttackItemCtrl attackItemCtrl = fxTrans.GetComponentInChildren<AttackItemCtrl>();
		if (attackItemCtrl == null)
		{
			attackItemCtrl = fxObj.AddComponent<AttackItemCtrl>();
		}
		attackItemCtrl.Init(null, time, 0, 0, null, 0, false, null, false, 1f, true);
	}
}
