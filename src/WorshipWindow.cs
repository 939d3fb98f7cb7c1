/*
 * Drives a ranking screen that shows the top three players of the current worship ranking as 3D
 * models and lets the user send a worship or an egg action to each of them. Opening the window
 * reads the ranking type, the top-three list and the per-player counters from WorshipSys, then
 * builds the models, assigns a free render layer and camera, and fills the labels and buttons.
 * Each request's response bumps the local counters in WorshipSys, shows a reward tip and refreshes
 * the buttons. Server pushes and update events refresh the counters and the slot effects. The
 * three slots are addressed 0-based as list indexes and 1-based in widget names such as "player2"
 * or "worshipBtn2".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using tortador;
using zenrelin;

public class WorshipWindow : TopBarRoot
{
	/// <summary>
	/// InitCamera runs before the base call, and m_open is set afterwards. The event handlers below
	/// check m_open, so they stay idle while the window is closed.
	/// </summary>
	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open);
		base.InitWindow (open, state);
		m_open = open;
		if (open)
		{
			InitWindowDetail ();
		}
		else
		{
			CloseWindowDetail ();
		}
	}

	/// <summary>
	/// Destroys every model child of each occupied slot root but keeps the child named "effect",
	/// which holds the slot effects toggled by SetWorshipStateEffect.
	/// </summary>
	protected override void ClearMemory ()
	{
		base.ClearMemory ();
		for (int i = 0; i < 3; i++)
		{
			var rootTrans = m_topRootList [i];
			if (i < top3List.Count)
			{
				rootTrans.gameObject.SetActive (true);
				for (int j = 0; j < rootTrans.childCount; j++)
				{
					var tempTrans = rootTrans.GetChild (j);
					if (tempTrans != null && tempTrans.name != "effect")
					{
						// Stepping j back makes the same index be checked again after each
						// destroy. The loop moves on only past children named "effect".
						j--;
						ResourceAdaptImp.Instance.DestroyQuick (RessType.RT_Hero, tempTrans.gameObject, this);
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// Collects the three slot roots in rank order and pins the side anchors to the screen edges.
	/// It also hooks the wing-model event so that wings created later join the hero layer.
	/// </summary>
	protected override void CreateWindow ()
	{
		base.CreateWindow();
		sceneRoot=GetTrans("scene_root");
		
		var firstGb = TortaDorUITools.GetTrans (sceneRoot, "first_root");
		var secondGb = TortaDorUITools.GetTrans (sceneRoot, "second_root");
		var thirdGb = TortaDorUITools.GetTrans (sceneRoot, "third_root");
		// Only roots that exist are added, so a missing root shifts the later ones down in
		// m_topRootList.
		if ((bool)firstGb)
		{
			m_topRootList.Add (firstGb);
		}
		if ((bool)secondGb)
		{
			m_topRootList.Add (secondGb);
		}
		if ((bool)thirdGb)
		{
			m_topRootList.Add (thirdGb);
		}
		// Gives the screen width in UI units by scaling the aspect ratio by the UI height. For
		// example, 1920x1080 with a UI height of 640 gives about 1137.8, so the anchors sit at
		// about ±568.9.
		float screenWidth = Screen.width * 1.0f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight ();
		GetTrans ("anchor_left").localPosition = new Vector3 (-screenWidth / 2, GetTrans ("anchor_left").localPosition.y, GetTrans ("anchor_left").localPosition.z);
		GetTrans ("anchor_right").localPosition = new Vector3 (screenWidth / 2, GetTrans ("anchor_right").localPosition.y, GetTrans ("anchor_right").localPosition.z);
		GameRoot.GetGameSystem<EventSys> ().AddHander (EEventType.UI_Msg_InitWingWell, (EEventType eventId, object p1, object p2) => {
			// Only acts while the window is open. It puts the object passed in p1 on the same
			// layer that the scene camera renders.
			if (m_open && (((GameObject)p1) != null))
			{
				WindowRoot.SetLayer ((GameObject)p1, m_heroLayer);
			}
		});
	}
	
	private bool m_open = false;
	//保存顶部3位玩家的RootTrans
	private List<Transform> m_topRootList = new List<Transform> ();
	/// <summary>
	/// The layer that the model camera culls to, or -1 when none is assigned. SetCamera asks for a
	/// new one while it is -1.
	/// </summary>
	private int m_heroLayer = -1;
	private bool wingSetWell = false;
	private Transform sceneRoot;
	private List<TopthreeInfo> top3List = new List<TopthreeInfo>();
	private List<WorshipInfo> worshipInfoList = new List<WorshipInfo>();
	private int m_worshipType = 0;
	private Camera playerRootCamera;
	/// <summary>
	/// Keeps the update handler from being added again when the window is reopened, because the
	/// handler is never removed.
	/// </summary>
	private bool m_worshipHandlerAdded = false;
	private Vector3 SecondPlayerRotation = new Vector3(-0.365f, -31.188f, -1.3904f);
	private Vector3 ThirdPlayerRotation = new Vector3(-3.465f, 28.188f, -1.3904f);
	/// <summary>
	/// The last effect level shown for each slot, so the slot effects are switched only when a
	/// slot's popularity level changes.
	/// </summary>
	private WorshipCodeLevel[] m_codeLevels = new WorshipCodeLevel[3];
	public readonly string rewartText = TextData.GetText(400668);
	public readonly string eggText = TextData.GetText(400669);
	
	/// <summary>
	/// The order matters here. The lists must be loaded before InitTopThree and InitUIInfo read
	/// them, and the models must exist before SetCamera assigns their layer.
	/// </summary>
	private void InitWindowDetail ()
	{
		if (!m_worshipHandlerAdded)
		{
			m_worshipHandlerAdded = true;
			EventSys.Instance.AddHander (EEventType.WorshipInfoUpate, (EEventType eventId, object p1, object p2) => {
				if (m_open)
				{
					WorshipInfoUpate((int)p1);
				}
			});
		}
		m_worshipType = (int)WorshipSys.Instance.worshipType;
		top3List = WorshipSys.Instance.GetWorshipTopInfoByType (WorshipSys.Instance.worshipType);
		worshipInfoList = WorshipSys.Instance.GetWorshipInfoByType (WorshipSys.Instance.worshipType);
		// Types 2 and 3 share one backdrop and type 1 uses the other. Any other type leaves both
		// backdrops as they were.
		if (m_worshipType == 2 || m_worshipType == 3)
		{
			TortaDorTools.SetActive (GetTrans ("SceneMoBai_jingjichang").gameObject, false);
			TortaDorTools.SetActive (GetTrans ("SceneMoBai_meili").gameObject, true);
		}
		else if (m_worshipType == 1)
		{
			TortaDorTools.SetActive (GetTrans ("SceneMoBai_jingjichang").gameObject, true);
			TortaDorTools.SetActive (GetTrans ("SceneMoBai_meili").gameObject, false);
		}
		InitTopThree ();
		SetCamera ();
		// Listens for server pushes about worship on any of the shown players.
		// RefreshTargetWorshipInfo merges each push into worshipInfoList.
		CNetSys.Instance.registerMsgDeal (CS_CMD.SC_LOGIC_CMD_WORSHIP_WORSHIP, new NetMsgCallBack (RefreshTargetWorshipInfo));
		WorshipSys.Instance.sendNetReq (top3List, (int)WorshipSys.Instance.worshipType);
		InitUIInfo ();
		InitTopBar ();
	}

	private void WorshipInfoUpate(int type)
	{
		worshipInfoList = WorshipSys.Instance.GetWorshipInfoByType ((WorshipType)type);
		InitUIInfo ();
	}

	/// <summary>
	/// Fills the three player panels. A slot without a ranked player shows its "noplayer" state,
	/// and its counters and buttons are left untouched.
	/// </summary>
	private void InitUIInfo()
	{
		for (int i = 0; i < 3; i++)
		{
			var trans = GetTrans ("player" + (i + 1));
			if (i < top3List.Count)
			{
				SetActive (GetTrans (trans, "yesplayer"),true);
				SetActive (GetTrans (trans, "noplayer"),false);
				SetActive (GetTrans (trans, "name"),true);
				SetSprite (GetTrans (trans, "country"),GetCountryIcon(top3List[i].country));
				SetLabel (GetTrans (trans, "name"),GetNameColorByRank(i + 1) + top3List[i].name);
				if(top3List[i].guildName != null)
					SetLabel (GetTrans (trans, "guild"),top3List[i].guildName);
				else
					SetActive (GetTrans (trans, "guild"),false);
				RefreshWorshipInfos (i);
				RefreshWorshipBtn (i);
			}
			else
			{
				SetActive (GetTrans (trans, "yesplayer"),false);
				SetActive (GetTrans (trans, "noplayer"),true);
			}
		}
		SetLabel (GetTrans ("tips"), TextData.GetText(171239));
	}

	/// <summary>
	/// Returns the color tag that is put in front of the name for ranks 1 to 3. Any other rank gets
	/// an empty string, so the name keeps its default color.
	/// </summary>
	private string GetNameColorByRank(int rank)
	{
		string color = "";
		switch (rank)
		{
			case 1:
				color = "[fe6d2d]";
				break;
			case 2:
				color = "[d335d1]";
				break;
			case 3:
				color = "[0eadef]";
				break;
		}
		return color;
	}
	
	/// <summary>
	/// Resetting m_heroLayer to -1 makes the next open ask for a fresh layer in SetCamera.
	/// </summary>
	private void CloseWindowDetail ()
	{
		m_heroLayer = -1;
		wingSetWell = false;
	}
	
	protected override void HandleWidgetClick (GameObject gb)
	{
		if (null == gb)
		{
			return;
		}
		base.HandleWidgetClick (gb);
		if (gb == null)
		{
			return;
		}
	
		// Any widget whose name contains "player" is sent to ShowRoleInfo with its full name. All
		// other widgets are matched by their exact name.
		var clickName = gb.name.Contains("player") ? "player" : gb.name;
		switch (clickName)
		{
			case "btn_back":
				{
					InitWindow (false, 0);
					break;
				}
			case "worshipBtn1":
			{
				HandleWorshipBtn(1);
				break;
			}
			case "eggBtn1":
			{
				HandleEggBtn(1);
				break;
			}
			case "worshipBtn2":
			{
				HandleWorshipBtn(2);
				break;
			}
			case "eggBtn2":
			{
				HandleEggBtn(2);
				break;
			}
			case "worshipBtn3":
			{
				HandleWorshipBtn(3);
				break;
			}
			case "eggBtn3":
			{
				HandleEggBtn(3);
				break;
			}
			case "player":
			{
				ShowRoleInfo(gb.name);
				break;
			}
		}
	}
	protected virtual void Update ()
	{
		base.Update ();
		// Checks every frame whether the window layer now clashes with the model layer.
		CheckModelLayer ();
	}
	private void ShowRoleInfo(string clickName)
	{
		if (string.IsNullOrEmpty(clickName)) 
		{
			return;
		}
		// Reads the slot from the last character of the name. For example, "player2" gives 2 and
		// looks up top3List[1]. This only works for slot numbers from 1 to 9.
		var playerNum = int.Parse(clickName.Substring(clickName.Length - 1));
		if (playerNum > top3List.Count)
		{
			return;
		}
		if (top3List [playerNum - 1] == null)
		{
			return;
		}
		GameRoot.GetGameSystem<PVPSys> ().OpenPvpInfoWin (0, top3List [playerNum - 1].rid);
	}

	/// <summary>
	/// Only the arena and king ranking types have help texts. For any other type both IDs stay 0
	/// and no help window opens.
	/// </summary>
	protected override void ShowHelpInfoWindow()
	{
		var titletTextID = 0;
		var descTextID = 0;
		switch (WorshipSys.Instance.worshipType)
		{
			case WorshipType.ARENA_WORSHIP:
				titletTextID = 1100145;
				descTextID = 1100146;
				break;
			case WorshipType.KING_WORSHIP:
				titletTextID = 1100143;
				descTextID = 1100144;
				break;
		}
		if (titletTextID != 0 && descTextID != 0)
		{
			HandleHelpInfoWindow.m_title = TextData.GetText (titletTextID);
			HandleHelpInfoWindow.m_content = TextData.GetText (descTextID);
			HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
		}
	}
	
	private void HandleWorshipBtn(int playerNum)
	{
		// When WorshipSys reports a warning for this action and ranking type, a message is shown
		// instead and no request is sent.
		if (WorshipSys.Instance.IsShowWarning(WorshipReqType.WORSHIP , (WorshipType)m_worshipType))
		{
			ShowWarningWindow(400748);
			return;
		}
		sendNetReq(playerNum , WorshipReqType.WORSHIP);
		DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_MoBai);
	}
	
	private void HandleEggBtn(int playerNum)
	{
		if (WorshipSys.Instance.IsShowWarning(WorshipReqType.EGG , (WorshipType)m_worshipType))
		{
			ShowWarningWindow(400749);
			return;
		}
		sendNetReq(playerNum , WorshipReqType.EGG);
		DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_ZaDan);
	}
	
	private void ShowWarningWindow(int textId)
	{
		HandleErrorWindow.m_contentStr = TextData.GetText(textId);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window , RessType.RT_CommonWindow);
	}
	
	/// <summary>
	/// Plays the egg effect at one of three random anchors named fxpos0, fxpos1 or fxpos2.
	/// Random.Range with int arguments excludes the upper bound of 3.
	/// </summary>
	private void AddWorshipFx(int playerNum)
	{
		string temp = "player" + playerNum.ToString ();
		Transform an = GetTrans (temp);
		int n = UnityEngine.Random.Range (0, 3);
		string fxPos = "fxpos" + n.ToString ();
		Transform fxTrans = TortaDorUITools.GetTrans (an , fxPos);
		TortaDorTools.AddFx ("fx_diujidan_01" , 0.5f , fxTrans , new Vector3 (0, 0, 0));
	}
	
	/// <summary>
	/// playerNum is 1-based, so slot 1 reads top3List[0]. The response handler updates the local
	/// counters itself, so the button and tip logic sees the new count right away.
	/// </summary>
	private void sendNetReq(int playerNum , WorshipReqType reqType)
	{
		var body = new CSPackageBody();
		CSWorshipWorship worship = new CSWorshipWorship();
		worship.rid = top3List[playerNum - 1].rid;
		worship.type = (int)reqType;
		worship.rank_type = (int)WorshipSys.Instance.worshipType;
		body.worshipWorship = worship;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_WORSHIP_WORSHIP , body , (SCPackage msg) => {
			if(reqType == WorshipReqType.EGG)
			{
				// The counter is raised before ShowWorshipEgg runs. The tip therefore reads the
				// table row for the count that includes this action.
				WorshipSys.Instance.m_eggTimes[m_worshipType] ++;
				ShowWorshipEgg(playerNum);
				AddWorshipFx(playerNum);
			}
			else
			{
				WorshipSys.Instance.m_worshipTimes[m_worshipType] ++;
				ShowWorshipReward(playerNum);
			}
			CheckModelLayer();
			// Refreshes only the button kind that was just used, across all three slots.
			UpdateBtnInfo((int)reqType);
		} , () => {
			
		} , true,false);
	}

	/// <summary>
	/// Merges a pushed update into the window's list first, refreshes the slot index that the merge
	/// returns, and then updates the copy that WorshipSys keeps.
	/// </summary>
	private void RefreshTargetWorshipInfo(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.worshipWorshipPush == null)
		{
			return;
		}
		var info = msg.body.worshipWorshipPush.info;
		int index = WorshipSys.Instance.UpdateWorshipList (worshipInfoList, info);
		RefreshWorshipInfos (index);
		WorshipSys.Instance.UpdateWorshipList (info);
	}
	
	/// <summary>
	/// When the window's layer has become the scene root's layer or the hero layer, the hero layer
	/// is dropped and SetCamera picks a new one, so the UI camera and the model camera stop sharing
	/// a layer.
	/// </summary>
	private void CheckModelLayer()
	{
		if (null == sceneRoot || null == sceneRoot.gameObject)
		{
			return;
		}
		if (GetLayer () > -1 && (GetLayer () == sceneRoot.gameObject.layer || GetLayer () == m_heroLayer))
		{
			m_heroLayer = -1;
			SetCamera ();
		}
	}

	/// <summary>
	/// Index is 0-based and out-of-range values are ignored. A null entry shows zeros on the
	/// labels.
	/// </summary>
	private void RefreshWorshipInfos(int index)
	{
		if (index >= worshipInfoList.Count || index < 0)
			return;
		string root = "player" + (index + 1);
		Transform rootTrans = GetTrans (root);
		WorshipInfo info = worshipInfoList [index];
		RefreshWorshipInfo (rootTrans, info != null ? info.value : 0, "num_renqi", index);
		// The effect changes only when the level differs from the cached one, so repeated
		// refreshes at the same level do nothing.
		var levelType = GetCodeLevel (worshipInfoList[index].value);
		if (m_codeLevels != null && index < m_codeLevels.Length && levelType != m_codeLevels[index])
		{
			m_codeLevels[index] = levelType;
			SetWorshipStateEffect((int)levelType, index + 1);
		}
		RefreshWorshipInfo (rootTrans, info != null ? info.worship : 0, "num_mobai", index);
		RefreshWorshipInfo (rootTrans, info != null ? info.egg : 0, "num_egg", index);
	}

	private void RefreshWorshipInfo(Transform root, int value, string labelNam, int index)
	{
		Transform widgetTrans = TortaDorUITools.GetTrans (root, labelNam);
		if (widgetTrans != null)
		{
			SetLabel (widgetTrans, value);
		}
	}

	/// <summary>
	/// The checks run in this order: above the first code gives Level1, otherwise above the second
	/// code gives Level2. Then below the egg second code gives EggLevel2, below the egg first code
	/// gives EggLevel1, and any other value gives None. The first test that matches wins.
	/// </summary>
	private WorshipCodeLevel GetCodeLevel(int value)
	{
		if (value > ConstantsData.GetValue (EnumConstants.Worship_FirstCode))
		{
			return WorshipCodeLevel.Level1;
		}
		if (value > ConstantsData.GetValue (EnumConstants.Worship_SecondCode))
		{
			return WorshipCodeLevel.Level2;
		}
		if (value < ConstantsData.GetValue (EnumConstants.Worship_EggSecondCode))
		{
			return WorshipCodeLevel.EggLevel2;
		}
		if (value < ConstantsData.GetValue (EnumConstants.Worship_EggFirstCode))
		{
			return WorshipCodeLevel.EggLevel1;
		}
		return WorshipCodeLevel.None;
	}

	/// <summary>
	/// Index is 1-based, and any value other than 2 or 3 falls back to the first root. Both effects
	/// are turned off first, and the levels 1 each show the first effect and the levels 2 each show
	/// the second. None leaves both off.
	/// </summary>
	private void SetWorshipStateEffect(int state, int index)
	{
		sceneRoot = GetTrans("scene_root");
		var tempfirstGb = TortaDorUITools.GetTrans (sceneRoot, "first_root");
		var tempsecondGb = TortaDorUITools.GetTrans (sceneRoot, "second_root");
		var tempthirdGb = TortaDorUITools.GetTrans (sceneRoot, "third_root");
		Transform rootTrans = tempfirstGb;
		if (index == 2)
		{
			rootTrans = tempsecondGb;
		}
		else if (index == 3)
		{
			rootTrans = tempthirdGb;
		}
		Transform callEffect = TortaDorUITools.GetTrans (GetTrans (rootTrans, "effect"), "fx_mobai_01");
		Transform beCalledEffect = TortaDorUITools.GetTrans (GetTrans (rootTrans, "effect"), "fx_mobai_02");
		SetActive (callEffect, false);
		SetActive (beCalledEffect, false);
		switch (state)
		{
		case (int) WorshipCodeLevel.Level1:
		case (int) WorshipCodeLevel.EggLevel1:
			SetActive (callEffect, true);
			SetActive (beCalledEffect, false);
			break;
		case (int) WorshipCodeLevel.Level2:
		case (int) WorshipCodeLevel.EggLevel2:
			SetActive (beCalledEffect, true);
			SetActive (callEffect, false);
			break;
		}
	}
	
	private void UpdateBtnInfo(int type)
	{
		for (int i = 0; i < 3; i++)
		{
			RefreshWorshipBtn(i, type);
		}
	}
	
	/// <summary>
	/// A type of 2 refreshes only the egg button and a type of 1 only the worship button. Any other
	/// value, including the default of 3, refreshes both.
	/// </summary>
	private void RefreshWorshipBtn(int index, int type = 3)
	{
		// The rows for the next egg (2) and next worship (1) give the VIP level needed and the
		// cost shown on the buttons.
		var worip = GetNextWorshipData(2, type);
		var worip1 = GetNextWorshipData(1, type);
		int vipLv = VipSys.Instance.GetVipLv();
		bool egg = false;
		// A button turns gray only while fewer than 3 uses of that kind have been made and the
		// next use needs a higher VIP level than the player has.
		if (WorshipSys.Instance.GetEggTimes ((WorshipType)m_worshipType) < 3 && worip.m_vipNeed > vipLv)
		{
            egg = true;
		}
		bool isGray1 =  false;
		if (WorshipSys.Instance.GetWorshipTimes((WorshipType)m_worshipType) < 3 && worip1.m_vipNeed >vipLv)
		{
            isGray1 = true;
		}

		if (type == 2)
		{
			WorshipBtnState(worip, "eggBtn", index, egg);
		}
		else if (type == 1)
		{
			WorshipBtnState(worip1 ,"worshipBtn" ,index , isGray1);
		}
		else
		{
			WorshipBtnState(worip, "eggBtn", index, egg);
			WorshipBtnState(worip1 ,"worshipBtn" ,index , isGray1);
		}
	}
	
	/// <summary>
	/// Rows of type 2 get the egg layout with a cost label. Other rows get the worship layout,
	/// which shows btn_title1 when a free worship is available and btn_title2 otherwise.
	/// </summary>
	private void WorshipBtnState(WorshipDatas.WorshipData data , string name , int index , bool isGray)
	{
		Transform trans = GetTrans ("player" + (index + 1));
		Transform btnTrans = GetTrans (trans ,name + (index + 1));
		var freeFlag = WorshipSys.Instance.CanFreeWorship ((WorshipType)m_worshipType);
		if (data.m_id.m_type == 2)
		{
			string tep = TextData.GetText(400666);
			SetLabel(GetTrans(btnTrans, "btn_title1"), tep);
			SetLabel(GetTrans(btnTrans, "btn_title_10"), data.m_costNum);
			SetGray(btnTrans , isGray , isGray);
			SetGray(GetTrans(btnTrans, "btn_title_10"),isGray, isGray);
			// A gray button is not set back to touchable here, and a button that is not gray is
			// made touchable again.
			if(!isGray)
			{
				Settouched(btnTrans , true);
			}
		}
		else
		{
			if(btnTrans)
			{
				SetActive(GetTrans(btnTrans, "btn_title1"), freeFlag);
				SetActive(GetTrans(btnTrans, "btn_title2"), !freeFlag);
			}
			string tep = TextData.GetText(400667);
			SetLabel(GetTrans(btnTrans, "btn_title2"), tep);
			SetLabel(GetTrans(btnTrans, "btn_title"), data.m_costNum);
			SetGray(btnTrans , isGray , isGray);
			SetGray(GetTrans(btnTrans, "btn_title"),isGray, isGray);
			if(!isGray)
			{
				Settouched(btnTrans , true);
			}
		}
	}
	
	/// <summary>
	/// Creates a new tip each time under the slot's rewardtip anchor. The tip hides itself when its
	/// tween finishes.
	/// </summary>
	private void ShowWorshipEgg(int index)
	{		
		GameObject rewardtipPrefab = (GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_UIItem, "worship_rewardtip", RessStorgeType.RST_Never, false, this);
		Transform playTrans = GetTrans("player" + index);
		Transform rewardTrans = GetTrans(playTrans, "rewardtip" + index);
		rewardtipPrefab.transform.parent = rewardTrans;
		rewardtipPrefab.transform.localPosition = Vector3.zero;
		rewardtipPrefab.transform.localEulerAngles = Vector3.zero;
		rewardtipPrefab.transform.localScale = Vector3.one;
		NGUITools.SetActive (rewardtipPrefab, true);
		//得到数据表的数据 
		WorshipDatas.WorshipData worsData = GetWorshipData (2, 2);
		zenrelin.ResItem data = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(worsData.m_itemList[0].m_id);
		string tempInfo = eggText + worsData.m_itemList[0].m_num;
		SetLabel (rewardtipPrefab.transform, tempInfo);
		SetSprite (GetTrans(rewardtipPrefab.transform, "ico"), data.icon1);
		var tween = rewardtipPrefab.GetComponent<TweenPosition>();
		tween.ResetToBeginning ();
		tween.PlayForward ();
		tween.AddOnFinished (new EventDelegate.Callback (delegate {
			NGUITools.SetActive (rewardtipPrefab, false);
		}));
	}
	
	private void ShowWorshipReward(int index)
	{
		GameObject rewardtipPrefab = (GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_UIItem, "worship_rewardtip", RessStorgeType.RST_Never, false, this);
		Transform playTrans = GetTrans("player" + index);
		Transform rewardTrans = GetTrans(playTrans, "rewardtip" + index);
		rewardtipPrefab.transform.parent = rewardTrans;
		rewardtipPrefab.transform.localPosition = Vector3.zero;
		rewardtipPrefab.transform.localEulerAngles = Vector3.zero;
		rewardtipPrefab.transform.localScale = Vector3.one;
		NGUITools.SetActive (rewardtipPrefab, true);
		// Looks up the row for the worship count after the increment in sendNetReq, with type 1
		// for worship.
		WorshipDatas.WorshipData worsData = GetWorshipDataByID (WorshipSys.Instance.m_worshipTimes [m_worshipType], 1);
		zenrelin.ResItem data = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(worsData.m_itemList[0].m_id);
		string tempInfo = rewartText + worsData.m_itemList[0].m_num;
		SetLabel (rewardtipPrefab.transform, tempInfo);
		SetSprite (GetTrans(rewardtipPrefab.transform, "ico"), data.icon1);
		var tween = rewardtipPrefab.GetComponent<TweenPosition>();
		tween.ResetToBeginning ();
		tween.PlayForward ();
		tween.AddOnFinished (new EventDelegate.Callback (delegate {
			NGUITools.SetActive (rewardtipPrefab, false);
		}));
	}
	
	/// <summary>
	/// Type 2 uses the egg count and type 1 the worship count. Any other type uses 0. timeType is
	/// not read.
	/// </summary>
	private WorshipDatas.WorshipData GetWorshipData(int type , int timeType = 0)
	{
		int time = 0;
		if (type == 2)
		{
			time = WorshipSys.Instance.GetEggTimes((WorshipType)m_worshipType);
		}
		else if (type == 1)
		{
			time = WorshipSys.Instance.GetWorshipTimes((WorshipType)m_worshipType);
		}
		return GetWorshipDataByID (time, type);
	}
	
	/// <summary>
	/// Same as GetWorshipData but for the next use. For example, 2 eggs so far give row 3, and 3
	/// eggs give 4, which GetWorshipDataByID turns into 0.
	/// </summary>
	private WorshipDatas.WorshipData GetNextWorshipData(int type , int timeType = 0)
	{
		int time = 1;
		if (type == 2)
		{
			time += WorshipSys.Instance.GetEggTimes((WorshipType)m_worshipType);
		}
		else if (type == 1)
		{
			time += WorshipSys.Instance.GetWorshipTimes((WorshipType)m_worshipType);
		}
		return GetWorshipDataByID (time, type);
	}
	
	/// <summary>
	/// Counts above 3 become 0, so one row key serves every use after the third.
	/// </summary>
	private WorshipDatas.WorshipData GetWorshipDataByID(int time, int type)
	{
		if(time > 3)
			time = 0;
		WorshipDatas.WorshipData wdata = new WorshipDatas.WorshipData (new WorshipDatas.ID (time,type));
		return wdata;
	}
	
	//初始化顶级玩家
	private void InitTopThree ()
	{
		// Indexes m_topRootList for all three slots. Slots that have a ranked player get a new
		// model, and empty slots have their root hidden.
		for (int i = 0; i < 3; i++)
		{
			//显示模型位置控制类
			var rootTrans = m_topRootList [i];
			//放入排行榜位置数据 
			if (i < top3List.Count)
			{
				rootTrans.gameObject.SetActive (true);
				for (int j = 0; j < rootTrans.childCount; j++)
				{
					var tempTrans = rootTrans.GetChild (j);
					if (tempTrans != null && tempTrans.name != "effect")
					{
						j--;
						ResourceAdaptImp.Instance.DestroyQuick (RessType.RT_Hero, tempTrans.gameObject, this);
					}
				}
				ResAvatar data = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(top3List [i].avatar) as ResAvatar;
				// Looks up the avatar entry and instantiates its prefab. The lookup result is used
				// without a null check.
				GameObject avatorGb = (GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_Hero, data.prefeb, RessStorgeType.RST_Never, true, this);
				if (avatorGb != null)
				{
					var shadowTrans = avatorGb.transform.Find ("shadow");
					if (shadowTrans != null)
					{
						shadowTrans.gameObject.SetActive (false);
					}
					avatorGb.SetActive (true);
					//设置tag
					avatorGb.tag = "Enemy";
					avatorGb.transform.parent = rootTrans;
					avatorGb.transform.localPosition = Vector3.zero;
					Vector3 rotation = Vector3.zero;
					Vector3 vScale = Vector3.one;
					// The second and third slots get their own scale and facing, and the second is
					// also shifted 0.17 to the left. The first slot keeps unit scale and no
					// rotation.
					if (i == 1)
					{
						vScale = new Vector3(0.85f , 1.0f , 0.75f);
						rotation = SecondPlayerRotation;
						avatorGb.transform.localPosition = new Vector3(-0.17f, 0f, 0f);
					}
					else if (i == 2)
					{
						vScale = new Vector3(0.84f , 1.0f , 0.73f);
						rotation = ThirdPlayerRotation;
					}
					avatorGb.transform.localScale = vScale;
					avatorGb.transform.localEulerAngles = rotation;
					InitSinglePersonInfo(top3List[i], avatorGb);
					// Waits one frame before resizing the model's particles to the slot root's
					// world scale.
					TimerSys.Instance.AddFrameEvtByLeftFrame (() => {
						AutoSizeParticle (avatorGb, rootTrans.lossyScale.x);
					}, 1);
					RequestPlayerData(top3List[i].rid , rootTrans);
				}
			}
			else
			{
				rootTrans.gameObject.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// Requests the player's equipment and turns the lowest star level of all their equipment into
	/// suit and weapon effects on the model under trans. The response is ignored when it has no
	/// detail info or no equipment list.
	/// </summary>
	private void RequestPlayerData (int rid , Transform trans)
	{
		if (null == trans)
		{
			return;
		}
		var body = new CSPackageBody ();
		body.arenaOpponentInfoReq = new CSArenaOpponentInfoReq ();
		PVPSys.EnemyInfo enemyInfo = new PVPSys.EnemyInfo ();
		body.arenaOpponentInfoReq.rid = rid;
		body.arenaOpponentInfoReq.type = (int)OpponentType.WORSHIP;
		WindowRoot.m_hasWaitCall = false;
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, body, (SCPackage msg) => {
			if (msg == null || msg.body == null || msg.body.arenaOpponentInfoRsp == null || msg.body.arenaOpponentInfoRsp.detailInfo == null)
			{
				return;
			}
			DetailInfo targetInfo = msg.body.arenaOpponentInfoRsp.detailInfo;
			if (null == targetInfo.new_equips)
			{
				return;
			}
			List<EquipData> m_allEquipDatas = new List<EquipData> ();
			for (int i = 0; i< targetInfo.new_equips.Count; i++) 
			{
				var equip = targetInfo.new_equips[i];
				EquipData eData = new EquipData (equip.equip_id, 0, equip.strength_level, equip.promotion_lev, equip.promotion_radio, 0 , null);
				m_allEquipDatas.Add (eData);
			}
			int StarLevel = TortaDorUITools.getAllEquipMinStarLevel (m_allEquipDatas);
			TortaDorUITools.AddSuitFxToPlayerModel (trans, trans, StarLevel, true);
			TortaDorUITools.ShowWeaponEffectActive (GetTrans (GetTrans (trans , "Root_node"), "weaponNodeLeft"), StarLevel);
			TortaDorUITools.ShowWeaponEffectActive (GetTrans (GetTrans (trans , "Root_node"), "weaponNodeRight"), StarLevel);
		}, () => {
			
		}, true , false);
		
	}
	
	/// <summary>
	/// A layer is requested only when none is assigned. The scene root's layer is then set 0.1
	/// seconds later by WaitSetSceneRootLayer. The model camera renders only that layer, one depth
	/// below the window camera, or at -1 when there is no window camera.
	/// </summary>
	private void SetCamera()
	{
		if (m_heroLayer == -1)
		{
			m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer ((int)TortaDorWindowMgr.WindowCamDepth.WINDOW_TOP, sceneRoot);
			StartCoroutine(WaitSetSceneRootLayer());
		}
		Transform rt = TortaDorUITools.GetTrans (transform, "BannerPos");
		if (rt != null)
		{
			WindowRoot.SetLayer (rt.gameObject, m_heroLayer);
		}
		if (playerRootCamera == null)
		{
			var camTrans = GetTrans (sceneRoot , "Main Camera");
			if (null != camTrans)
			{
				playerRootCamera = camTrans.camera;
			}
		}
		
		if (playerRootCamera != null)
		{
			if (m_cameraStruct != null)
			{
				TortaDorTools.SetCameraDepth (playerRootCamera, m_cameraStruct.m_depth - 1);
			}
			else
			{
				TortaDorTools.SetCameraDepth (playerRootCamera, -1);
			}
			// Shifting 1 by the layer index sets a single-layer mask. For example, layer 12 gives
			// 4096.
			playerRootCamera.cullingMask = 1 << m_heroLayer;
		}
	}
	
	IEnumerator WaitSetSceneRootLayer()
	{
		yield return new WaitForSeconds (0.1f);
		WindowRoot.SetLayer (sceneRoot.gameObject, m_heroLayer);
	}

	/// <summary>
	/// Copies the ranked player's look (level, wing data, outfit slot, sex and weapon) into the
	/// model's animator manager. The values are only assigned here and used by that manager.
	/// </summary>
	private void InitSinglePersonInfo(TopthreeInfo personInfo, GameObject gb)
	{
		if (null == gb)
		{
			return;
		}
		//加载对象 
		//放入其他各种属性
		TortaDorUITools.GetTrans (gb.transform, "MeshRenderer");
		TortaDorTools.GetOrAddComponent<AnimMgr> (gb);
		ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
		AnimatorControllerMgr aniMgr = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr> (gb);
		aniMgr.m_isSelf = false;
		aniMgr.m_isInScene = true;
		if (personInfo != null)
		{
			aniMgr.m_level = personInfo.level;
			aniMgr.m_wingAdv = personInfo.wingadv;
			aniMgr.m_wingLev = personInfo.winglev;
			aniMgr.m_clothesHoleLevel = personInfo.avatar_pos;
			aniMgr.m_wingHide = personInfo.wing_hide;
			ResAvatar avatar = resourceSys.GetEntry<ResAvatarList> (personInfo.avatar) as ResAvatar;
			if (avatar != null)
			{
				aniMgr.RoleSex = avatar.sex;
			}
			//将装备放入该模型
			if (personInfo.weapon > 0 && EquipSys.GetEquipConfig(personInfo.weapon) != null)
			{
				aniMgr.m_weapon = new EquipData (personInfo.weapon);
			}
		}
	}
}
