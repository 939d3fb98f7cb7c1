/*
 * Shows the defeat screen after a lost fight and turns it into shortcuts to the player's weakest
 * growth systems. InitWindow opens it, and InitWindowDetail picks the path. Some fight types show
 * the result at once. Activity and fuben fights first send a finish report, and the server reply's
 * callback calls ShowLose. In its default layout ShowLose ranks the unlocked systems by combat
 * value using SplitOpenedSys and FindLowFightSys, and stores the weakest in smallIndex. The
 * go1–go3 clicks read smallIndex and hand the chosen value to DealGOBtnClick, which queues that
 * system's window and leaves the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

public class MoneyActivityLoseWindow : WindowRoot
{
	/// <summary>
	/// Caps how many weak systems are ranked, matching the three card buttons btn1 to btn3.
	/// </summary>
	private const int showNum = 3;

	/// <summary>
	/// The values travel as plain ints through FightInfo.sysIndex and smallIndex, and InitCard and
	/// DealGOBtnClick cast them back to match.
	/// </summary>
	enum EnumSysGroup
	{
		EBG_Equip,
		EBG_Weapon,
		EBG_Skill,
		EBG_MingJang,
		EBG_Gem,
		EBG_HolyMonster,
	}

	/// <summary>
	/// Set only just before sendAcitivityFinishFightReq, which reads its m_ID and m_mapName.
	/// </summary>
	CMoneyActivitySys.CMoneyActivityItem m_activityInfo;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if(open)
		{
			// Detail setup runs only when opening, so the InitWindow(false, 0) calls used for
			// closing skip it.
			InitWindowDetail(state);
		}
	}

	public override void ClearEventHandler()
	{
		base.ClearEventHandler();
	}

	void InitWindowDetail(int state)
	{
		if(state == 0)
		{
			// Expedition, team fuben and realtime PVP fights show the result immediately without
			// sending any finish report.
			if(CFightInfoSys.Instance.getFightType()==FightType.TYPE_Activity_Expedition
				|| CFightInfoSys.Instance.getFightType() == FightType.TYPE_TeamFuBen
				|| RealTimePVPSys.Instance.CheckIsRTPVPState())
			{
				ShowLose();
				return;
			}
			// Hidden until ShowLose switches it back on in its first and last branches. For fight
			// types matched by neither test below, no request is sent and ShowLose is not called
			// here.
			SetActive(GetTrans("fx_ui_shibai_01"), false);
			if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Money
				|| GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp
				|| GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl
				|| GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Equip)
			{
				// Must be captured before the request is built, because the request reads the
				// activity's ID and map name from this field.
				m_activityInfo = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
				sendAcitivityFinishFightReq();
			}
			else if(GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
			{
				sendFubenFinishFightReq();
			}
		}
		else
		{
			// Any nonzero state shows the result directly and resets the current fight account,
			// with no server report.
			ShowLose();
			GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();;
		}
	}

	void ShowLose()
	{
		// Checked first, so this layout wins even during a realtime PVP fight.
		if(LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
		{
			SetActive(GetTrans("btn1"), false);
			SetActive(GetTrans("btn2"), false);
			SetActive(GetTrans("btn3"), false);
			SetActive(GetTrans("loseLabel"), false);
			SetActive(GetTrans("fx_ui_shibai_01"), true);
			
			SetLabel(GetTrans("bg_title"), TextData.GetText(2000948));
		}
		else if(RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			SetActive(GetTrans("btn1"), false);
			SetActive(GetTrans("btn2"), false);
			SetActive(GetTrans("btn3"), false);
			SetActive(GetTrans("loseLabel"), true);
			
			// The lose label's text is filled with the current invite name, and the realtime PVP
			// window is closed.
			SetLabel(GetTrans("loseLabel"), TextData.GetText(173004, new string[]{CSoloPvpSys.Instance.m_curInviteName}));
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rtpvp_ui_window, false);
		}
		else
		{
			string cards = "btn";
			SetActive(GetTrans("btn1"), true);
			SetActive(GetTrans("btn2"), true);
			SetActive(GetTrans("btn3"), true);
			SetActive(GetTrans("loseLabel"), false);
			
			// Rebuilt on every default-layout call. It holds up to showNum system values, ordered
			// from lowest combat value to highest.
			smallIndex = FindLowFightSys(showNum);
			// The one- and two-card layouts below move btn1 and btn2. Restoring the saved
			// positions first keeps repeated calls from adding the offset again.
			if (!m_cardPosSaved)
			{
				m_btn1Pos = GetTrans("btn1").localPosition;
				m_btn2Pos = GetTrans("btn2").localPosition;
				m_cardPosSaved = true;
			}
			GetTrans("btn1").localPosition = m_btn1Pos;
			GetTrans("btn2").localPosition = m_btn2Pos;
			// Card i shows smallIndex[i - 1]. If the list is empty, no card is filled and neither
			// branch below runs, so all three buttons stay active.
			for(int i = 1; i <= smallIndex.Count; i++)
			{
				string cardOne = cards + i;
				InitCard(GetTrans(cardOne), smallIndex[i - 1]);
			}
			if (smallIndex.Count == 1)
			{
				// A single card takes btn2's slot, and the other two buttons are hidden.
				GetTrans("btn1").localPosition = GetTrans("btn2").localPosition;
				SetActive(GetTrans("btn2"), false);
				SetActive(GetTrans("btn3"), false);
			}
			else if (smallIndex.Count == 2)
			{
				// Integer half-width. For example, btn1 at x = -200 and width 160 gives offset 80,
				// so btn1 moves to -120 and btn2 is mirrored to 120.
				int offset = GetTrans("btn1").GetComponent<UISprite>().width / 2;
				GetTrans("btn1").localPosition += new Vector3(offset, 0f, 0f);
				Vector3 v = GetTrans("btn1").localPosition;
				v.x = -v.x;
				GetTrans("btn2").localPosition = v;
				SetActive(GetTrans("btn3"), false);
			}
			SetActive(GetTrans("fx_ui_shibai_01"), true);
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Registered once, when the window is created. Input is forwarded only while m_open is
		// set.
		EventSys.Instance.AddHander(EEventType.InputController,delegate(EEventType eventId, System.Object p1, System.Object p2) {
			if (m_open)
			{
				HandleInputController((InputControllerSys.OperateItem)p1);
			}
		});
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks that CheckBtnCanClick rejects never reach the base handler or the cases below.
		if (false == CheckBtnCanClick(gb))
		{
			return;
		}

		base.HandleWidgetClick(gb);

		GameRoot.GetGameSystem<EventSys>();
		switch(gb.name)
		{
		case "btn_return":
			// The window is closed first. A team fuben then only sends the quit request and
			// returns without ReturnLastScene.
			InitWindow(false,0);
			
			if(GameState.GetGameType() == GameType.TYPE_TeamFuBen)
			{
				GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitReq();
				return;
			}
			else if(CFightInfoSys.Instance.getFightType()==FightType.TYPE_Fuben)
			{
				CFightInfoSys.Instance.sendFuBenLoseFinishFightReq();
				// The helper friend is released only when friend help is not in use and a current
				// friend ID of zero or more is set.
				if ((!CBaseGameType.m_useFriendHelp)&& FriendSys.getInstance()!=null&&FriendSys.getInstance().GetcurrentFriendID()>=0)
				{
					FriendSys.getInstance().UnUseFriends(FriendSys.getInstance().GetcurrentFriendID());
					FriendSys.getInstance().ResetFriendHelp();
				}
			}

			SceneManager.Instance.ReturnLastScene();
			break;

		// goN reads entry N-1 of smallIndex and does nothing when the list has fewer than N
		// entries.
		case "go1":
			if (smallIndex.Count > 0)
				DealGOBtnClick(smallIndex[0]);
			break;
		case "go2":
			if (smallIndex.Count > 1)
				DealGOBtnClick(smallIndex[1]);
			break;
		case "go3":
			if (smallIndex.Count > 2)
				DealGOBtnClick(smallIndex[2]);
			break;
		// Unlike btn_return, a team fuben does not return early here, so the fuben and scene steps
		// below still run.
		case "btn_strong":
			if(GameState.GetGameType() == GameType.TYPE_TeamFuBen)
			{
				GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitToMain();
			}
			if(CFightInfoSys.Instance.getFightType()==FightType.TYPE_Fuben)
			{
				CFightInfoSys.Instance.sendFuBenLoseFinishFightReq();
				if ((!CBaseGameType.m_useFriendHelp) && FriendSys.getInstance() != null
					&& FriendSys.getInstance().GetcurrentFriendID()>=0)
				{
					FriendSys.getInstance().UnUseFriends(FriendSys.getInstance().GetcurrentFriendID());
					FriendSys.getInstance().ResetFriendHelp();
				}
			}

			InitWindow(false,0);
			// Clearing the list first leaves the newzdl window as the only queued entry when the
			// scene returns.
			TortaDorWindowMgr.Instance.ClearOpenedWindowList();
			TortaDorWindowMgr.Instance.InsertOpenWindow(TortaDorWindowEnum.newzdl_ui_window,0,string.Empty,true,RessType.RT_Window);
			SceneManager.Instance.ReturnLastScene();
			break;
		}
	}

	/// <summary>
	/// Packs the recorded fight statistics into an activity finish request with status 0. ShowLose
	/// is called from the response delegate, and no second delegate is passed here.
	/// </summary>
	void sendAcitivityFinishFightReq()
	{
		CFightInfoSys.CFinishLevelData finishLevelData = GameRoot.GetGameSystem<CFightInfoSys>().m_finishLevelData;
		CSPackageBody body = new CSPackageBody();
		
		CSActivityFinishReq activityFinishReq = new CSActivityFinishReq();
		activityFinishReq.mapID = m_activityInfo.m_ID;
		activityFinishReq.hp = finishLevelData.m_HpRatioValue;
		activityFinishReq.hit = finishLevelData.m_heroHurtedTime;
		activityFinishReq.conStrike = finishLevelData.m_conStrikeNum;
		activityFinishReq.cardNum = finishLevelData.m_cardUseNum;
		// The booleans are encoded as 2 for true and 1 for false, both here and for unique.
		activityFinishReq.boss = finishLevelData.m_bossIsCollapse ? 2 : 1;
		activityFinishReq.unique = finishLevelData.m_usedPeerless ? 2 : 1;
		activityFinishReq.used_time = finishLevelData.m_costTime;
		
		for (int i = 0; i < finishLevelData.m_hurtTrapIDList.Count; i++)
		{
			activityFinishReq.trapIDs.Add(finishLevelData.m_hurtTrapIDList[i]);
		}
		for (int i = 0; i < finishLevelData.m_useWeaponIDList.Count; i++)
		{
			activityFinishReq.weaponsets.Add(finishLevelData.m_useWeaponIDList[i]);
		}
		for (int i = 0; i < finishLevelData.m_activedTrapIDList.Count; i++)
		{
			activityFinishReq.triggeredTrapIDs.Add(finishLevelData.m_activedTrapIDList[i]);
		}
		
		// The hash is taken from the activity's map name.
		activityFinishReq.md5 = TortaDorTools.getFileHash(m_activityInfo.m_mapName);
		
		// The NPC list is sent only for Defend and Convoy games.
		if(GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			for (int i = 0; i < finishLevelData.m_npcIDList.Count; i++)
			{
				activityFinishReq.NPCs.Add(finishLevelData.m_npcIDList[i]);
			}
		}
		
		// Only the dictionary's values are sent, and its keys are dropped.
		foreach(KeyValuePair<int,int> kvp in finishLevelData.m_singleLevelKillMonsterIDs)
		{
			activityFinishReq.killMonsterIDs.Add(kvp.Value);
		}
		
		activityFinishReq.status = 0;
		
		body.activityFinishReq = activityFinishReq;
		
		SendNetRequest(CS_CMD.CS_LOGIC_CMD_ACTIVITY_FINISH, body, delegate(SCPackage msg)
		              {
			ShowLose();
		});
	}

	/// <summary>
	/// Builds the fuben finish report with the same statistics as the activity report, but takes
	/// the map ID from CFuBenSys's current level.
	/// </summary>
	void sendFubenFinishFightReq()
	{
		PlayerData player = CPlayer.GetSelf();
		
		CFightInfoSys.CFinishLevelData finishLevelData = GameRoot.GetGameSystem<CFightInfoSys>().m_finishLevelData;
		CSPackageBody body = new CSPackageBody();
		
		CSPworldFinishReq finishReq = new CSPworldFinishReq();
		finishReq.mapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
		finishReq.hp = finishLevelData.m_HpRatioValue;
		finishReq.hit = finishLevelData.m_heroHurtedTime;
		finishReq.conStrike = finishLevelData.m_conStrikeNum;
		finishReq.cardNum = finishLevelData.m_cardUseNum;
		finishReq.boss = finishLevelData.m_bossIsCollapse ? 2 : 1;
		finishReq.unique = finishLevelData.m_usedPeerless ? 2 : 1;
		finishReq.used_time = finishLevelData.m_costTime;

		CFuBenSys.CFuBenLevel curLevelData;

		for (int i = 0; i < finishLevelData.m_hurtTrapIDList.Count; i++)
		{
			finishReq.trapIDs.Add(finishLevelData.m_hurtTrapIDList[i]);
		}
		for (int i = 0; i < finishLevelData.m_useWeaponIDList.Count; i++)
		{
			finishReq.weaponsets.Add(finishLevelData.m_useWeaponIDList[i]);
		}
		for (int i = 0; i < finishLevelData.m_activedTrapIDList.Count; i++)
		{
			finishReq.triggeredTrapIDs.Add(finishLevelData.m_activedTrapIDList[i]);
		}

		// The level is looked up by the map ID just set, so its map name can be hashed.
		curLevelData = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(finishReq.mapID);

		finishReq.md5 = TortaDorTools.getFileHash(curLevelData.m_mapName);

		if(GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			for (int i = 0; i < finishLevelData.m_npcIDList.Count; i++)
			{
				finishReq.NPCs.Add(finishLevelData.m_npcIDList[i]);
			}
		}
		
		foreach(KeyValuePair<int,int> kvp in finishLevelData.m_singleLevelKillMonsterIDs)
		{
			finishReq.killMonsterIDs.Add(kvp.Value);
		}
		
		// Player death, NPC death and time over give status 0, and Level_Complete gives 1. Any
		// other level state leaves status at the request's default value.
		if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
			|| GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie
			|| GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
		{
			finishReq.status = 0;
		}
		else if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
		{
			finishReq.status = 1;
		}
		
		body.pworldFinishReq = finishReq;
		
		SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_FINISH, body, delegate(SCPackage msg)
		              {
			// On response, ShowLose runs only for the three loss states. The second delegate below
			// calls ShowLose with no state check.
			if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
				|| GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie
				|| GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
			{
				ShowLose();
			}
		}, () =>
		              {
			ShowLose();
		});
	}

	/// <summary>
	/// Returns up to num enum values of unlocked systems, lowest combat value first. EBG_Gem has no
	/// case, so it never gets an entry, even when it is unlocked.
	/// </summary>
	List<int> FindLowFightSys(int num)
	{
		List<EnumSysGroup> openedSys = SplitOpenedSys();

		List<FightInfo> fightInfoList = new List<FightInfo>();
		for (int i = 0; i < openedSys.Count; i++)
		{
			EnumSysGroup enumType = openedSys[i ];
			switch (enumType)
			{
			case EnumSysGroup.EBG_Equip:
				fightInfoList.Add(new FightInfo(CombatValue.GetTotalNewEquipCombat(), (int)enumType));
				break;
			case EnumSysGroup.EBG_Weapon:
				fightInfoList.Add(new FightInfo(CombatValue.GetTotalEquipCombat(), (int)enumType));
				break;
			case EnumSysGroup.EBG_Skill:
				fightInfoList.Add(new FightInfo(CombatValue.GetTotalAttSkillCombatValue(CombatValue.CombatValueType.AttackCombat), (int)enumType));
				break;
			case EnumSysGroup.EBG_MingJang:
				fightInfoList.Add(new FightInfo(CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat), (int)enumType));
				break;
			case EnumSysGroup.EBG_HolyMonster:
				fightInfoList.Add(new FightInfo(CombatValue.GetConstellationCombatValue(), (int)enumType));
				break;
			}
		}

		List<int> result = new List<int>();
		// Ascending by fightPower. List.Sort is not stable, so the order of tied values is not
		// fixed.
		fightInfoList.Sort((FightInfo info_1, FightInfo info_2) =>
		{
			return info_1.fightPower.CompareTo(info_2.fightPower);
		});
		// Example: Equip 500, Skill 300, MingJang 800 and HolyMonster 200 sort to HolyMonster,
		// Skill, Equip, MingJang. With num 3 this returns [5, 2, 0].
		for(int i = 0; i < num && i < fightInfoList.Count; i++)
		{
			result.Add(fightInfoList[i].sysIndex);
		}
		return result;
	}


	/// <summary>
	/// Fills one card's grade marker, name label and icon for the given system value. Values not
	/// listed, and EBG_Gem, leave the card as it was.
	/// </summary>
	void InitCard(Transform card, int sysType)
	{
		Transform go = GetTrans(card, "go");

		switch (sysType)
		{
		case (int)EnumSysGroup.EBG_Equip:
			SetScoreLevel(GetTrans(card, "zdl"), CombatValue.GetNewEquipCombatGrade());
			SetLabel(GetTrans(card, "label"), TextData.GetText((int)EnumText.ET_CVWEquipSys));
			SetSprite(GetTrans(card, "pic"), "ico_sys_character");
			break;
		case (int)EnumSysGroup.EBG_Weapon:
			SetScoreLevel(GetTrans(card, "zdl"), CombatValue.GetEquipmentsCombatGrade());
			SetLabel(GetTrans(card, "label"), TextData.GetText(400105));
			SetSprite(GetTrans(card, "pic"), "ico_sys_character");
			break;
		case (int)EnumSysGroup.EBG_Skill:
			SetScoreLevel(GetTrans(card, "zdl"), CombatValue.GetSkillCombatGrade());
			SetLabel(GetTrans(card, "label"), TextData.GetText((int)EnumText.ET_CVWSkillSys));
			SetSprite(GetTrans(card, "pic"), "ico_sys_skill");
			break;
		case (int)EnumSysGroup.EBG_MingJang:
			SetScoreLevel(GetTrans(card, "zdl"), CombatValue.GetCardCombatGrade());
			SetLabel(GetTrans(card, "label"), TextData.GetText((int)EnumText.ET_CVWCardSys));
			SetSprite(GetTrans(card, "pic"), "ico_sys_fujiang");
			break;
		case (int)EnumSysGroup.EBG_Gem:
			//临时屏蔽符文
			break;
		case (int)EnumSysGroup.EBG_HolyMonster:
			SetScoreLevel(GetTrans(card, "zdl"), CombatValue.GetHolyMonsterCombatGrade());
			SetLabel(GetTrans(card, "label"), TextData.GetText(1629));
			SetSprite(GetTrans(card, "pic"), "ico_sys_shenshou");
			break;
		}
	}

	/// <summary>
	/// Activates only the child matching the grade and deactivates none. Grades outside these five
	/// change nothing.
	/// </summary>
	void SetScoreLevel(Transform trans, CombatValue.EnumCombatGrade enumGrade)
	{
		switch (enumGrade)
		{
		case CombatValue.EnumCombatGrade.ECG_SSS:
			SetActive(GetTrans(trans, "zdl_SSS"), true);
			break;
		case CombatValue.EnumCombatGrade.ECG_S:
			SetActive(GetTrans(trans, "zdl_S"), true);
			break;
		case CombatValue.EnumCombatGrade.ECG_A:
			SetActive(GetTrans(trans, "zdl_A"), true);
			break;
		case CombatValue.EnumCombatGrade.ECG_B:
			SetActive(GetTrans(trans, "zdl_B"), true);
			break;
		case CombatValue.EnumCombatGrade.ECG_C:
			SetActive(GetTrans(trans, "zdl_C"), true);
			break;
		}
	}

	/// <summary>
	/// Adds each system whose unlock level the account level has reached, in enum order. EBG_Equip
	/// is gated by the WeaponSystem level and EBG_Weapon by the EquipSystem level.
	/// </summary>
	List<EnumSysGroup> SplitOpenedSys()
	{
		List<EnumSysGroup> result = new List<EnumSysGroup>();
		int curLevel = CAccMgr.Instance.Level;
		//装备
		if (curLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WeaponSystem))
		{
			result.Add(EnumSysGroup.EBG_Equip);
		}
		//武器
		if (curLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
		{
			result.Add(EnumSysGroup.EBG_Weapon);
		}
		//技能
		if (curLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SkillSystem))
		{
			result.Add(EnumSysGroup.EBG_Skill);
		}
		//名将
		if (curLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System))
		{
			result.Add(EnumSysGroup.EBG_MingJang);
		}
		//符文
		if (curLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FuWen))
		{
			result.Add(EnumSysGroup.EBG_Gem);
		}
		//神兽
		if (curLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ShenShou))
		{
			result.Add(EnumSysGroup.EBG_HolyMonster);
		}
		return result;
	}

	void DealGOBtnClick(int sysType)
	{
		// The window is closed and the open-window list is cleared before the target is queued, so
		// the chosen system's window is the only entry.
		InitWindow(false, 0);
		TortaDorWindowMgr.Instance.ClearOpenedWindowList();
		switch (sysType)
		{
		case (int)EnumSysGroup.EBG_Equip:
			// Only the equip target is queued with parameter 1, and all the others use 0.
			TortaDorWindowMgr.Instance.InsertOpenWindow(TortaDorWindowEnum.weapon_main_ui_window, 1, string.Empty, true, RessType.RT_Window);
			break;
		case (int)EnumSysGroup.EBG_Weapon:
			TortaDorWindowMgr.Instance.InsertOpenWindow(TortaDorWindowEnum.ornament_main_ui_window, 0, string.Empty, true, RessType.RT_Window);
			break;
		case (int)EnumSysGroup.EBG_Skill:
			TortaDorWindowMgr.Instance.InsertOpenWindow(TortaDorWindowEnum.first_skill_ui_window, 0, string.Empty, true, RessType.RT_Window);
			break;
		case (int)EnumSysGroup.EBG_MingJang:
			TortaDorWindowMgr.Instance.InsertOpenWindow(TortaDorWindowEnum.CardSys_ui_window, 0, string.Empty, true, RessType.RT_Window);
			break;
		case (int)EnumSysGroup.EBG_Gem:
			TortaDorWindowMgr.Instance.InsertOpenWindow(TortaDorWindowEnum.rune_main_ui_window, 0, string.Empty, true, RessType.RT_Window);
			break;
		case (int)EnumSysGroup.EBG_HolyMonster:
			TortaDorWindowMgr.Instance.InsertOpenWindow(TortaDorWindowEnum.constellation_main_ui_window, 0, string.Empty, true, RessType.RT_Window);
			break;
		}

		// In a team fuben the quit-to-main request is sent before the scene returns.
		if(GameState.GetGameType() == GameType.TYPE_TeamFuBen)
		{
			GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitToMain();
		}
		SceneManager.Instance.ReturnLastScene();
	}

	/// <summary>
	/// Shared between ShowLose, which fills it, and the go1–go3 click cases, which index it.
	/// </summary>
	List<int> smallIndex = new List<int>();

	// Prefab positions of btn1 and btn2, taken before the first layout change.
	private Vector3 m_btn1Pos;
	private Vector3 m_btn2Pos;
	/// <summary>
	/// Becomes true the first time ShowLose takes its default branch, and stays true for the
	/// window's lifetime.
	/// </summary>
	private bool m_cardPosSaved = false;

	/// <summary>
	/// Pairs a system's combat value with its enum value cast to int, so FindLowFightSys can sort
	/// by one and return the other.
	/// </summary>
	private class FightInfo
	{
		public int fightPower;
		public int sysIndex; 

		public FightInfo(int fightPower, int sysIndex)
		{
			this.fightPower = fightPower;
			this.sysIndex = sysIndex;
		}
	}
}
