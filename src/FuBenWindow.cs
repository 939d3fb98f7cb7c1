/*
 * Drives a chapter and level selection window with two modes, type 1 (custom) and type 2 (sura),
 * on top of the TopBarRoot window base. Opening runs InitWindow, then the DelayShowWindow
 * coroutine, then initWindowPara and SetState, which pick a chapter. Every chapter change ends in
 * InitFuBenItemGB, which creates the chapter prefab on demand and calls ItemChange to redraw
 * buttons, star boxes, red points and level nodes from CFuBenSys data. Level clicks go through
 * LevelClick and box clicks through sendGetrewardReq. m_curChapterIndex (1-based) and
 * m_curFuBenType are shared state that must be set before any redraw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;


public class FuBenWindow : TopBarRoot
{
	/// <summary>
	/// Step used by MoveScrollView: Move_Right (0) raises m_curChapterIndex by one and Move_Left
	/// (1) lowers it by one.
	/// </summary>
	public enum MoveDirection
	{
		Move_Right = 0,
		Move_Left
	}

	/// <summary>
	/// Total chapter count from CFuBenSys.getChapterNum. initWindowPara and InitFuBenItemGB reload
	/// it, and the btn_right click compares against it to show the last-chapter tip.
	/// </summary>
	private int m_MaxItemNum = 1;
	private GameObject m_infoScrollViewItem = null;
	private Transform m_rootTransform = null;
	private Transform m_gridTransform = null;
	private Transform m_mainContainerTransform = null;

	private UICenterOnChild m_centerOnChild = null;
	private Vector2 m_infoScrollViewScale = new Vector2(960, 640);
	private Vector3 m_scrollViewPos;


	
	/// <summary>
	/// One entry per chapter, appended in chapter order by onIdxSelectTransSave, so chapter N sits
	/// at index N-1. ItemChange relies on this when it toggles the selected and unselected index
	/// icons.
	/// </summary>
	List<Transform> m_IdxSelectedTransList = new List<Transform>();
	List<Transform> m_IdxunSelectedTransList = new List<Transform>();

	/// <summary>
	/// Chapter that ItemChange showed last. A value of 0 means no chapter has been shown yet, and
	/// ItemChange then skips hiding a previous item.
	/// </summary>
	int m_lastIndex;
	int m_curChapterIndex = 1;
	/// <summary>
	/// 1 selects the custom layout and 2 the sura layout. ChangeFubenType keeps it in step with
	/// CFuBenSys.setSelectedFBType.
	/// </summary>
	int m_curFuBenType = 1;

	/// <summary>
	/// True while the new-chapter animation is up. DelayShowLevelWindow waits on it, and the
	/// btn_newchapter_ok click clears it.
	/// </summary>
	private bool m_isShowUnlock = false;
	/// <summary>
	/// Handle of the pending DelayShowLevelWindow coroutine. It is cleared when that coroutine
	/// finishes and when the window closes.
	/// </summary>
	private Coroutine m_levelClickCo = null;
	/// <summary>
	/// Mode button (btn_custom or btn_better) currently drawn pressed. RefreshBtnStatus releases it
	/// before it stores the new button.
	/// </summary>
	private Transform m_curDiffTrans = null;
	private Vector3 topBarMoveDistance = new Vector3(62, 0, 0);
	private Dictionary<Transform, Vector3> m_cardModelPos = new Dictionary<Transform, Vector3>();
	private UIScrollView m_scrollView;

	private List<bool> m_itemInitFlagList = new List<bool>();

    /// <summary>
    /// Static flag that is reset to false on every open. If it is still false at close, the
    /// CFuBenSys wanted item is reset.
    /// </summary>
    public static bool m_isEnterFuben = false;

	/// <summary>
	/// Level node recorded by showOpenLockAnimal for showStar. showStar activates that node's star3
	/// child once and then clears the field.
	/// </summary>
	private Transform openLockLevelTrans = null;
	/// <summary>
	/// LevelClick blocks any chapter whose m_ID is at least this value, for levels above
	/// UnAssetsMaxLevelNum, until assets are ready. For example, chapter m_ID 102 level 2 opens the
	/// download prompt while level 1 goes ahead.
	/// </summary>
	private const int UnAssetsMaxLevelID = 102;
	private const int UnAssetsMaxLevelNum = 1;
    /// <summary>
    /// Layer reserved for the card camera. A value of -1 means none has been reserved since the
    /// last initWindowPara.
    /// </summary>
    int m_FubenWinheroLayer = -1;
	/// <summary>
	/// Last reward response, kept until delayShowBagChange checks its reward id.
	/// </summary>
	private SCPackage getReawdMsg;
	#region 初始化界面内容

	/// <summary>
	/// Opens or closes the window. A state of -1 passes an extra -1 to InitCamera. For any other
	/// state, opening a window that is already active first runs the close path, so the reopen
	/// starts from reset state. base.InitWindow runs before the open-specific or close-specific
	/// work.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
    {
        if (state == -1)
        {
            InitCamera(open,true, true, true, -1);
        }
        else
        {
            if (open && gameObject.activeSelf)
            {
                InitWindow(false,0);
            }
            InitCamera(open,true, true, true);
        }

        base.InitWindow(open, state);




        if (open == true)
		{
            // Opening hides the new-chapter animation and starts the delayed setup. The state
            // reaches SetState later through m_state.
            m_isEnterFuben = false;
            SetActive(GetTrans("newchapter_animal"), false);
			InitWindowDetail(state);

        }
        else
        {
            // The wanted item is reset only when no level was entered. After that the delayed bag
            // refresh flag is cleared, and coroutines are stopped only when either real-time
            // memory clearing flag is off.
            if (!m_isEnterFuben)
            {
                CFuBenSys.Instance.restWantItemID();
            }

            PackSys.CreateInstance().m_isNeedDelayRefresh = false;

            m_levelClickCo = null;

            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                StopAllCoroutines();
            }
        }

    }

	/// <summary>
	/// Opens the blackstore window when GetItemByType(8) returns at least one item.
	/// </summary>
	void InitPopupWindow()
	{
		if(PackSys.CreateInstance().GetItemByType(8).Count>0)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.blackstore_ui_window, true);
		}
	}
	/// <summary>
	/// showArrow reparents the two arrow roots under level nodes inside chapter items. Moving them
	/// back under the window root keeps them attached to the window rather than to a chapter item.
	/// </summary>
	public override void ClearEventHandler()
	{
		base.ClearEventHandler();
		GetTrans("ico_arrow_custom_root").parent = m_currentTrans;
		GetTrans("ico_arrow_sura_root").parent = m_currentTrans;
	}

	

	/// <summary>
	/// Called every frame from Update. Each entry in the open-lock list packs chapter*1000+level,
	/// so 3005 is chapter 3, level 5. The first entry that belongs to the shown chapter and passes
	/// the level gates is removed from CFuBenSys and its node is stored for showStar. disableFX is
	/// then scheduled after 2 seconds and the loop breaks, so at most one entry is consumed per
	/// frame. Skipped entries stay in the list and are retried next frame.
	/// </summary>
	private void showOpenLockAnimal()
	{
		List<int> openLevelList =GameRoot.GetGameSystem<CFuBenSys>().getOpenLockAnimalChapterStageList();
		if (openLevelList.Count > 0)
		{
            CFuBenSys.CFuBenChapter chapterInfo = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(m_curChapterIndex);

			for (int i = 0; i < openLevelList.Count; i++)
			{
				int chapterId = openLevelList[i] / 1000;
				int levelNum = openLevelList[i] % 1000;

                Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList = CFuBenSys.Instance.getLevelDataByStage(chapterId, levelNum);
                // Skips entries with no level data, entries for other chapters, and entries whose
                // key-1 level data needs a higher player level.
                if (levelDiffList == null || (chapterId != m_curChapterIndex) || (CAccMgr.Instance.Level < levelDiffList[1].m_mapLevel))
                {
                    continue;
                }

                // Skips when the gate of the active mode is not met. In mode 1 that means the
                // player is below m_limitLevel; in mode 2, below m_suraLimitLevel.
                if ((m_curFuBenType != 1 || CAccMgr.Instance.Level < chapterInfo.m_limitLevel) && (m_curFuBenType != 2 || CAccMgr.Instance.Level < chapterInfo.m_suraLimitLevel))
                {
                    continue;
                }

                Transform chapterTrans = GetTrans(m_rootTransform, "FuBenItem" + chapterId);
				Transform levelTrans = null;
				if(m_curFuBenType == 1)
				{
					levelTrans = GetTrans(GetTrans(chapterTrans, "custom_root"), "Level" + levelNum);
				}
				else
				{
					levelTrans = GetTrans(GetTrans(chapterTrans, "sura_root"), "Level" + levelNum);
				}
				

				GameRoot.GetGameSystem<CFuBenSys>().removeOpenLockChapterStage(openLevelList[i]);
				openLockLevelTrans = levelTrans;
				Invoke("disableFX",2f);

				
				break;
				
			}

			
		}

	}

	void showStar()
	{
		if (openLockLevelTrans != null)
		{
			
			SetActive(GetTrans(openLockLevelTrans, "star3"), true);
			openLockLevelTrans = null;
		}
	}

	void disableFX()
    {
        SetActive(GetTrans("fx_jiesuo_01"), false);
    }

    /// <summary>
    /// Redraws everything for m_curChapterIndex. On a change, the new FuBenItem is shown, and a
    /// previously shown one is hidden with its index icon set back to unselected. Example: moving
    /// from 2 to 3 hides FuBenItem2, shows FuBenItem3 and flips list slots 1 and 2. m_lastIndex is
    /// updated before labels, red points, level nodes and the unlock animation are refreshed.
    /// </summary>
    public void ItemChange()
	{
		SetChapterBtnStatus();
		
		
		if (m_lastIndex != m_curChapterIndex)
		{

			SetActive(GetTrans(string.Format("FuBenItem{0}", m_curChapterIndex)), true);

			if (m_lastIndex != 0)
			{
				SetActive(GetTrans(string.Format("FuBenItem{0}", m_lastIndex)), false);

				SetActive(m_IdxSelectedTransList[m_lastIndex - 1], false);
				SetActive(m_IdxunSelectedTransList[m_lastIndex - 1], true);
			}
		}

		SetActive(m_IdxSelectedTransList[m_curChapterIndex - 1], true);
		SetActive(m_IdxunSelectedTransList[m_curChapterIndex - 1], false);

		m_lastIndex = m_curChapterIndex;
		setChapterCommonPara(m_curChapterIndex);

		ShowRedPoint(m_curChapterIndex);

		onChapterItemShow(m_curChapterIndex);

		ShowLockChapterOpenAnimal(m_curFuBenType, m_curChapterIndex);

	}

	/// <summary>
	/// Sets the arrow buttons and their red-point effects. The right limit comes from
	/// findMaxChapterIndexOfCustom or findMaxChapterIndexOfSura, forced to 1 while assets are not
	/// ready. The left button hides on chapter 1; otherwise its effect follows CheckChapterRedPoint
	/// for the previous chapter in the active mode. The right button shows while the index is at
	/// most the limit outside pre-publish, with its effect taken from the next chapter.
	/// </summary>
	public void SetChapterBtnStatus()
	{
		
		int maxChapterIndex;

		if (m_curFuBenType == 1)
		{
			maxChapterIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom();

		}
		else
		{
			maxChapterIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura();
		}

        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        { 
            maxChapterIndex = 1;
        }

		//-----------左键---------------
		Transform leftBtnTrans;
		bool cusflag, shuraflag;
		if (m_curChapterIndex == 1)
		{
			leftBtnTrans = GetTrans("btn_left");

			SetActive(leftBtnTrans, false);
			SetActive(GetTrans(leftBtnTrans.parent, "fx_ui_xiayiye"), false);
		}
		else
		{
			leftBtnTrans = GetTrans("btn_left");

			SetActive(leftBtnTrans, true);
			CFuBenSys.Instance.CheckChapterRedPoint(m_curChapterIndex-1,out cusflag, out shuraflag);
			SetActive(GetTrans(leftBtnTrans.parent, "fx_ui_xiayiye"), m_curFuBenType == 1?cusflag:shuraflag);
		}

		
		//-------------右键--------------------------
		if ((m_curChapterIndex <= maxChapterIndex)&&(!LocalSys.Instance.CheckIsPrePublish()))
		{
			Transform rightBtnTrans = GetTrans("btn_right");
			SetActive(rightBtnTrans, true);

			CFuBenSys.Instance.CheckChapterRedPoint(m_curChapterIndex + 1, out cusflag, out shuraflag);
			SetActive(GetTrans(rightBtnTrans.parent, "fx_ui_xiayiye"), m_curFuBenType == 1 ? cusflag : shuraflag);
		}
		else
		{
			Transform rightBtnTrans = GetTrans("btn_right");
			SetActive(rightBtnTrans, false);
			SetActive(GetTrans(rightBtnTrans.parent, "fx_ui_xiayiye"), false);
		}
	}

	public void ShowLockChapterOpenAnimal(int type, int chapterIndex)
	{
		WindowRoot win = TortaDorWindowMgr.Instance.GetCurWindowRoot();
		if (win != null && win.m_currentWindowEnum != m_currentWindowEnum)
		{
			return;
		}

		if (GameRoot.GetGameSystem<CFuBenSys>().CheckLoginLockChapterList(type, chapterIndex) && !NewPlayerGuideSys.Instance.IsExecutingGuide1())
		{
			m_isShowUnlock = true;

			PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);

			
			SetActive(GetTrans("newchapter_animal"), true);

			SetActive(GetTrans(GetTrans(string.Format("FuBenItem{0}", m_curChapterIndex)), "cardCamera"), false);

		}
	}


	/// <summary>
	/// Fills the star-reward strip. Mode 1 uses boxes 1 to 3, which read list indices 0 to 2. Mode
	/// 2 uses only box 3 but reads index 3 and the treasure4 sprites. m_starCanreward 0 is the
	/// state in which sendGetrewardReq still sends a request. The box then animates only when
	/// current equals total stars, so 9/9 animates and 8/9 stays still. Any other value shows the
	/// opened box. A tip is raised when the player is below the mode's chapter gate.
	/// </summary>
	public void setChapterCommonPara(int chapterIndex)
	{
		Transform diffcultBtn = GetTrans("btn_better");
		Transform customBtn = GetTrans("btn_custom");

		SetLabel(GetTrans(GetTrans(diffcultBtn, "btn_normal"),"btn_title"), TextData.GetText(3328));
		SetLabel(GetTrans(GetTrans(diffcultBtn, "btn_press"), "btn_title"), TextData.GetText(3328));
		SetLabel(GetTrans(GetTrans(customBtn, "btn_press"), "btn_title"), TextData.GetText(3327));
		SetLabel(GetTrans(GetTrans(customBtn, "btn_normal"), "btn_title"), TextData.GetText(3327));


		CFuBenSys.CFuBenChapter chapterInfo = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(chapterIndex);
		// The button titles are set before this check, so a chapter with no data still gets them.
		if (chapterInfo == null)
		{
			return;
		}

		//列队点击副本提示等级不足
		if (m_curFuBenType == 1)
		{
			if (chapterInfo.m_limitLevel > CAccMgr.Instance.Level)
			{
				string[] contents = new string[] { chapterInfo.m_limitLevel.ToString(), m_curChapterIndex.ToString() };
				HandleErrTipsWindow.m_contentStr = TextData.GetText(3317, contents);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "");
               
			}
		}
		else
		{
			if (chapterInfo.m_suraLimitLevel > CAccMgr.Instance.Level)
			{
				string[] contents = new string[] { chapterInfo.m_suraLimitLevel.ToString(), m_curChapterIndex.ToString() };
				HandleErrTipsWindow.m_contentStr = TextData.GetText(3329, contents);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "");
            }
		}

		List<int> totalStarList = GameRoot.GetGameSystem<CFuBenSys>().getTotalStarList(chapterIndex);
		List<int> curStarList = GameRoot.GetGameSystem<CFuBenSys>().getCurStarList(chapterIndex);


		SetActive(GetTrans("star_slider"), true);



		if (m_curFuBenType == 1)
		{
			for (int i = 1; i <= 3; i++)
			{
				SetActive(GetTrans("finish_star" + i), true);

				SetLabel(GetTrans("txt_num" + i), curStarList[i-1] + "/" + totalStarList[i-1]);

				if (chapterInfo.m_starCanreward[i - 1] == 0)
				{
					if (curStarList[i - 1] == totalStarList[i - 1])
					{
						SetActive(GetTrans(GetTrans("finish_star" + i), "fx_ui_huanrao"), true);
						GetTrans("icon_box" + i).GetComponent<Animation>().enabled = true;
					}
					else
					{
						SetActive(GetTrans(GetTrans("finish_star" + i), "fx_ui_huanrao"), false);
						GetTrans("icon_box" + i).GetComponent<Animation>().enabled = false;
					}

					if (i == 2)
					{
						SetSprite(GetTrans("icon_box2"), "ico_fuben_treasure2");
					}
					else if (i == 1)
					{
						SetSprite(GetTrans("icon_box1"), "ico_fuben_treasure1");
					}
					else
					{
						SetSprite(GetTrans("icon_box3"), "ico_fuben_treasure3");
					}
				}
				else
				{
					SetActive(GetTrans(GetTrans("finish_star" + i), "fx_ui_huanrao"), false);
					GetTrans("icon_box" + i).GetComponent<Animation>().enabled = false;

					SetActive(GetTrans(GetTrans("finish_star" + i), "fx_lingqu"),false);

					setFinishStarBoxOpen(i);
				}

			}
		}
		else
		{
			SetActive(GetTrans("finish_star" + 1), false);
			SetActive(GetTrans("finish_star" + 2), false);

			SetActive(GetTrans("finish_star" + 3), true);
			SetLabel(GetTrans("txt_num" + 3), curStarList[3] + "/" + totalStarList[3]);

			if (chapterInfo.m_starCanreward[3] == 0)
			{
				if (curStarList[3] == totalStarList[3])
				{
					SetActive(GetTrans(GetTrans("finish_star" + 3), "fx_ui_huanrao"), true);
					GetTrans("icon_box" + 3).GetComponent<Animation>().enabled = true;
				}
				else
				{
					SetActive(GetTrans(GetTrans("finish_star" + 3), "fx_ui_huanrao"), false);
					GetTrans("icon_box" + 3).GetComponent<Animation>().enabled = false;
				}

				SetSprite(GetTrans("icon_box3"), "ico_fuben_treasure4");

			}
			else
			{

				SetActive(GetTrans(GetTrans("finish_star" + 3), "fx_ui_huanrao"), false);
				SetActive(GetTrans(GetTrans("finish_star" + 3), "fx_lingqu"), false);
				GetTrans("icon_box" + 3).GetComponent<Animation>().enabled = false;

				setFinishStarBoxOpen(4);

			}

		}


	}

	/// <summary>
	/// Both mode buttons get their red points from one CheckChapterRedPoint call for the given
	/// chapter.
	/// </summary>
	void ShowRedPoint(int chapterIndex)
	{
		bool customRedPointFlag = false;
		bool shuraRedPointFlag = false;
		CFuBenSys.Instance.CheckChapterRedPoint(chapterIndex, out customRedPointFlag, out  shuraRedPointFlag);

		SetActive(GetTrans(GetTrans("btn_custom"), "redPoint"), customRedPointFlag);
		SetActive(GetTrans(GetTrans("btn_better"), "redPoint"), shuraRedPointFlag);
	}

	/// <summary>
	/// Reads the text after the letter m in a GameObject name. For example, "FuBenItem4" splits
	/// into "FuBenIte" and "4", which gives 4. With no m in the name, index 1 does not exist and an
	/// exception is thrown.
	/// </summary>
	public int CheckItemIndex(GameObject gd)
	{
		string[] name1 = new string[2];

		char[] splitChat = { 'm' };
		int m_index = int.Parse(gd.name.Split(splitChat)[1]);

		return m_index;
	}

	/// <summary>
	/// Registers two handlers. One refreshes the shura count. The other handles LevelNext, casting
	/// its first parameter to a level number for LevelClick on the current chapter. The method also
	/// moves topBarRoot under main_container and caches the root transforms. m_curDiffTrans starts
	/// on btn_custom to match m_curFuBenType 1.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		fty = GameRoot.GetGameSystem<EventSys>();
		fty.AddHander(EEventType.UI_Msg_RefreshShuraFuBenHasTimes, (EEventType eventId, object p1, object p2) =>
		{
			RefreshShuraHasTimes();
		});

		fty.AddHander(EEventType.LevelNext, (eventid, p1, p2) =>
		{
			if(p1!=null)
            {
				LevelClick((int)p1);
            }
		});

		GetTrans("topBarRoot").parent = GetTrans("main_container");

		m_rootTransform = GetTrans("scroll_view_root");
		m_mainContainerTransform = GetTrans("main_container");
		m_curDiffTrans = GetTrans("btn_custom");


		if (LocalSys.Instance.CheckIsPrePublish())
		{
			SetActive(GetTrans("helpBtn"), false);
		}

        if (Constants.IsSmallTw)
		{
			SetActive(GetTrans("back_btn"), false);
		}
	}

	/// <summary>
	/// Returns when index exceeds the chapter count. The prefab is instantiated only when no child
	/// named FuBenItem{index} exists under scroll_view_root. The new object takes that name and the
	/// root's layer, so later lookups by name find it. Items with a cardModelRoot get a model, and
	/// then ItemChange redraws.
	/// </summary>
	void InitFuBenItemGB(int index)
	{
		m_MaxItemNum = GameRoot.GetGameSystem<CFuBenSys>().getChapterNum();

        if(index>m_MaxItemNum)
        {
            return;
        }

		Transform itemGb = GetTrans(m_rootTransform, "FuBenItem" + index);
		if (itemGb == null)
		{
			GameObject goChild = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "FuBenItem" + index, RessStorgeType.RST_Never,false,this);
			goChild.transform.parent = m_rootTransform;
			goChild.transform.localScale = Vector3.one;
			goChild.transform.localPosition = Vector3.zero;
			goChild.SetActive(true);
			goChild.name = "FuBenItem" + index;

			itemGb = goChild.transform;

		    WindowRoot.SetLayer(goChild,m_rootTransform.gameObject.layer);
		}

        if (GetTrans(itemGb, "cardModelRoot") != null)
        {
            InitCardModel(itemGb, index);
        }
		

		ItemChange();
	}

    

	/// <summary>
	/// Buttons are matched by name. After the switch, a click whose parent name contains Level is
	/// treated as a level node. For a parent named Level7, Substring(5) gives "7" and calls
	/// LevelClick(7).
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
			return;

		base.HandleWidgetClick(gb);

        switch (gb.name)
		{
		case "btn_right":
                    // At the last chapter, tip 3320 shows the next chapter number instead of
                    // moving.
                    if (m_curChapterIndex == m_MaxItemNum)
			{
				string[] contents = new string[] { (m_curChapterIndex + 1).ToString() };
				HandleErrTipsWindow.m_contentStr = TextData.GetText(3320, contents);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "");
			}
			else
			{
				MoveScrollView(MoveDirection.Move_Right);
			}
			break;
		case "btn_left":
			MoveScrollView(MoveDirection.Move_Left);
			break;
		case "btn_custom":
			
			ChangeFubenType(1, false);
            break;
		case "btn_better":
			
			ChangeFubenType(2, true);
            break;
		case "icon_box1":
			sendGetrewardReq(m_curChapterIndex, 1, gb.transform);
			break;
		case "icon_box2":
			sendGetrewardReq(m_curChapterIndex, 2, gb.transform);
			break;
		case "icon_box3":
			// The same box 3 claims slot 3 in mode 1 and slot 4 in mode 2.
			if (m_curFuBenType == 1)
				sendGetrewardReq(m_curChapterIndex, 3, gb.transform);
			else
				sendGetrewardReq(m_curChapterIndex, 4, gb.transform);
			break;
        case "btn_newchapter_ok":
				// Dismissing the animation lets a waiting DelayShowLevelWindow continue, and the
				// card camera is restored.
				m_isShowUnlock = false;
				SetActive(GetTrans("newchapter_animal"), false);
				SetActive(GetTrans(GetTrans(string.Format("FuBenItem{0}", m_curChapterIndex)), "cardCamera"), true);
            break;

		case "add_shura_btn":
			HandleAddShuraTime();
			break;
        }

		if (gb.transform.parent.name.Contains("Level"))
		{
			string key = "Level";

			string levelNum = gb.transform.parent.name.Substring(key.Length); ;

			LevelClick(int.Parse(levelNum));
		}
	}

	protected override void HandleBackBtn()
	{
		// UpdateEquipDetailWindow is raised at once after the base back handling.
		base.HandleBackBtn();
		EventSys.Instance.AddEventNow(EEventType.UpdateEquipDetailWindow, null, null);
	}

	/// <summary>
	/// Presses the button for the type (1 is btn_custom, 2 is btn_better, anything else falls back
	/// to btn_custom) and releases the previously pressed one.
	/// </summary>
	public void RefreshBtnStatus(int type)
	{
		string btnname = "btn_custom";
		if (type == 1)
		{
			btnname = "btn_custom";
		}
		else if (type == 2)
		{
			btnname = "btn_better";
		}

		Transform btnTrans = GetTrans(m_mainContainerTransform, btnname);

		SetActive(GetTrans(btnTrans, "btn_press"), true);
		SetActive(GetTrans(btnTrans, "btn_normal"), false);

		if (m_curDiffTrans != null)
		{
			SetActive(GetTrans(m_curDiffTrans, "btn_normal"), true);
			SetActive(GetTrans(m_curDiffTrans, "btn_press"), false);
		}

		m_curDiffTrans = btnTrans;
	}

	/// <summary>
	/// A type change updates the pressed button, the system's selected type, the shura counter, the
	/// help button, that mode's arrow and the progress split. Whether or not the type changed,
	/// needFindChapter true lets delayInitMoveScrollPos pick the chapter, and false redraws the
	/// current chapter.
	/// </summary>
	public void ChangeFubenType(int type, bool needFindChapter = true)
	{
		if (m_curFuBenType != type)
		{
			RefreshBtnStatus(type);
			GameRoot.GetGameSystem<CFuBenSys>().setSelectedFBType(type);
		
			m_curFuBenType = type;

			
			if (m_curFuBenType == 1)
			{
                ShowShuraTime(false);
                SetActive(GetTrans("ico_arrow_custom_root"), false);
				SetActive(GetTrans("progress_split"),true);
			}
			else
			{
                ShowShuraTime(true);
                SetActive(GetTrans("ico_arrow_sura_root"), false);
				SetActive(GetTrans("progress_split"), false);
			}
			
		}
		if (needFindChapter == true)
		{
			delayInitMoveScrollPos();
		}
        else
        {
            InitFuBenItemGB(m_curChapterIndex);
        }
	}

	/// <summary>
	/// A chapterIndex of 0 means the current chapter. limitFlag is 1 when the player meets the
	/// mode's chapter gate. Mode 1 reads level data key 1 and mode 2 reads key 4. If the level can
	/// be fought and the gate is met, the level is selected and its window opens with hard.
	/// Otherwise one tip is chosen in this order: sura gate (3329), custom gate (3317),
	/// CheckLevelReachOpenLevel (3326), and finally map level plus text 400092, prefixed with LV on
	/// the TL platform.
	/// </summary>
	public void LevelClick(int levelNum, int hard=0, int chapterIndex =0)
	{
        int clickedChapterIndex;
		if(chapterIndex!=0)
        {
            clickedChapterIndex = chapterIndex;
        }
        else
        {
            clickedChapterIndex = m_curChapterIndex;
        }
        
		Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataByStage(clickedChapterIndex, levelNum);

		CFuBenSys.CFuBenChapter chapterInfo = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(clickedChapterIndex);

		int limitFlag = 0;
        if (m_curFuBenType == 1)
        {
            limitFlag = (chapterInfo.m_limitLevel <= CAccMgr.Instance.Level) ? 1 : 0;
        }
        else
        {
            limitFlag = (chapterInfo.m_suraLimitLevel <= CAccMgr.Instance.Level) ? 1 : 0;
        }

        //大于102关，且未下载过资源
		if((!DownLoadSys.Instance.CheckIsAssetsReady())&&(chapterInfo.m_ID >= UnAssetsMaxLevelID)&& (levelNum > UnAssetsMaxLevelNum))
        {
			DownLoadSys.Instance.ShowSelectDownloadWindow();

            return;
        }

		
		CFuBenSys.CFuBenLevel levelInfo = (m_curFuBenType == 1) ? levelDiffList[1] : levelDiffList[4];

        // The & operator does not short-circuit, so CheckLevelCanFightByID runs even when
        // limitFlag is 0.
        if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelInfo.m_ID) & (limitFlag == 1))
        {
			GameRoot.GetGameSystem<CFuBenSys>().setSelectedLevel(clickedChapterIndex,levelNum);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_level_ui_window, true, hard);

			
        }
        else
        {
            if ((limitFlag != 1)&&(m_curFuBenType == 2))
            {
                string[] contents = new string[] { chapterInfo.m_suraLimitLevel.ToString(), m_curChapterIndex.ToString() };
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3329, contents);
            }
            else if (limitFlag != 1)
            {
                string[] contents = new string[] { chapterInfo.m_limitLevel.ToString(), m_curChapterIndex.ToString() };
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3317, contents);
            }
            else if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(levelInfo.m_ID))
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3326);
            }
            else
            {
				if(Version.Instance.IsTLPlatform())
				{
					HandleErrTipsWindow.m_contentStr = "LV" + levelInfo.m_mapLevel+ TextData.GetText(400092);
				}
				else
				{
					HandleErrTipsWindow.m_contentStr = levelInfo.m_mapLevel + TextData.GetText(400092);
				}
                
            }

			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "");
        }
	}

    /// <summary>
    /// Plays the page sound and steps the index by one without bounds checks. SetChapterBtnStatus
    /// hides the arrow buttons at the ends, and InitFuBenItemGB ignores indices above the chapter
    /// count.
    /// </summary>
    public void MoveScrollView(MoveDirection direction)
	{
		PlayerDelayUISound(EnumUISounds.ES_UI_Turn_Page_1);

		//如果点击向右切换
		if (direction == MoveDirection.Move_Right)
		{
			m_curChapterIndex++;
		}
		else if (direction == MoveDirection.Move_Left)
		{
			m_curChapterIndex--;
		}
		

		InitFuBenItemGB(m_curChapterIndex);
	}

	#endregion

	

	/// <summary>
	/// Stores state in m_state for SetState and defers the rest of the setup to DelayShowWindow.
	/// </summary>
	public void InitWindowDetail(int state)
	{
		m_state = state;
		StartCoroutine("DelayShowWindow");
	}

	/// <summary>
	/// Each WaitForSeconds(Time.deltaTime) waits about one frame. main_container is therefore
	/// active a frame before initWindowPara runs, and the top bar is set up a frame after it.
	/// </summary>
	IEnumerator DelayShowWindow()
	{

		if (!GetTrans("main_container").gameObject.activeSelf)
		{
			SetActive(GetTrans("main_container"), true);
		}
		


		yield return new WaitForSeconds(Time.deltaTime);

		initWindowPara();

		yield return new WaitForSeconds(Time.deltaTime);

		InitTopBar();
        SetBackGroundCameraWithWndLayer();

		GetTrans("topBarRoot").GetComponent<UIPanel>().depth = 0;
	}

	/// <summary>
	/// Rebuilds per-open state: the layer cache, chapter count, hidden arrows and unlock effect,
	/// and index icon lists for chapters 1 to m_MaxItemNum. The mode is taken from CFuBenSys, and
	/// returning from a fight at difficulty 4 forces mode 2. SetState then picks the chapter and
	/// the guide hook runs. btn_better stays hidden while findMaxChapterIndexOfSura returns 0 or
	/// less.
	/// </summary>
	void initWindowPara()
	{
        m_FubenWinheroLayer = -1;
		
		m_MaxItemNum = GameRoot.GetGameSystem<CFuBenSys>().getChapterNum();

		SetActive(GetTrans("ico_arrow_custom_root"), false);
		SetActive(GetTrans("ico_arrow_sura_root"), false);

        SetActive(GetTrans("fx_jiesuo_01"), false);


		// Cleared before refilling because ItemChange indexes these lists by chapter-1.
		m_IdxSelectedTransList.Clear();
		m_IdxunSelectedTransList.Clear();
		m_itemInitFlagList.Clear();

		if (m_curFuBenType != GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType())
		{
			RefreshBtnStatus(GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType());
		}
		m_curFuBenType = GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType();

		for (int i = 1; i <= m_MaxItemNum; i++)
		{
			onIdxSelectTransSave(i);
			m_itemInitFlagList.Add(false);
		}

		
		if (LocalSys.Instance.CheckIsPrePublish())
		{
			for(int i = 0; i < GetTrans("scroll_index").childCount; i++)
			{
				SetActive(GetTrans("scroll_index").GetChild(i), false);
			}
		}

        SetActive(GetTrans("btn_left"), false);

        SetActive(GetTrans(m_curDiffTrans, "btn_press"), true);
        SetActive(GetTrans(m_curDiffTrans, "btn_normal"), false);

        if ((GameRoot.GetGameSystem<CFuBenSys>().getIsBackFromFightSceneFlag())&&(GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightdiffcult() == 4))
        {

            ChangeFubenType(2,true);
        }

		SetState(m_state);
		
		TriggerNewPlayerGuideUIWindow();

		if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura() <= 0)
		{
			SetActive(GetTrans("btn_better"), false);
		}
		else
		{
			SetActive(GetTrans("btn_better"), true);
		}

		if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
		{
			SetActive(GetTrans("bottomRight"), false);
		}
    }

	
	
	/// <summary>
	/// Runs when the guide allows moving on outside the small overseas iOS pre-publish build;
	/// otherwise chapter 1 is used. In mode 1, the chapter holding the level from
	/// findNewOpenAndLowLevelIndexOfCustom is taken as m_chapterId % 100 (103 gives 3) and capped
	/// at 2 without assets. An id of 0, or a result of 0 or less, falls back to
	/// findMaxChapterIndexOfCustom. Mode 2 uses findMaxChapterIndexOfSura, with a minimum of 1.
	/// Both branches of each fallback yield the maximum.
	/// </summary>
	void delayInitMoveScrollPos(bool needFindChaper = true)
	{
		int chapterIndex;
		if ((NewPlayerGuideSys.Instance.CanGoToNextChapter())&&(!LocalSys.Instance.IsOverSeaSmallIOSPrePublish()))
		{
			if (m_curFuBenType == 1)
			{
				int itemId = GameRoot.GetGameSystem<CFuBenSys>().findNewOpenAndLowLevelIndexOfCustom();
                if (itemId == 0)
                {
                    if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom() != m_curChapterIndex)
                    {
                        chapterIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom();
                    }
                    else
                    {
                        chapterIndex = m_curChapterIndex;
                    }
                }
                else
                {
                    chapterIndex = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(itemId).m_chapterId % 100;
					if (!DownLoadSys.Instance.CheckIsAssetsReady()&&chapterIndex > 2)
					{
						chapterIndex = 2;
					}

                    if (chapterIndex <= 0)
					{
                        if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom() != m_curChapterIndex)
                        {
                            chapterIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfCustom();
                        }
                        else
                        {
                            chapterIndex = m_curChapterIndex;
                        }
                    }


				}


            }
			else
			{
                if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura() != m_curChapterIndex)
                {
                    chapterIndex = GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura();
                    if (chapterIndex <= 0)
                    {
                        chapterIndex = 1;
                    }
                }
                else
                {
                    chapterIndex = m_curChapterIndex;
                }
            }
		}
        else
        {
		    chapterIndex = 1;
        }

        m_curChapterIndex = chapterIndex;
		InitFuBenItemGB(m_curChapterIndex);

	}


	/// <summary>
	/// Applies a pending m_wantChapterIndex once and then resets it to 0.
	/// </summary>
	void delayMoveScrollPos()
	{
		if (m_wantChapterIndex!=0)
		{
            m_curChapterIndex = m_wantChapterIndex;
			InitFuBenItemGB(m_curChapterIndex);
		}
		m_wantChapterIndex = 0;
	}

    int m_state;
    int m_wantChapterIndex = 0;
	/// <summary>
	/// A state of 0 or less picks the default chapter and refreshes the shura count. 1 and 2 select
	/// the mode. Larger values pack chapter*10000 + level*100 + difficulty, so 20304 gives chapter
	/// 2, level 3, difficulty 4, which selects mode 2. ChangeFubenType first picks a default
	/// chapter, and then delayMoveScrollPos replaces it with the wanted one. DelayShowLevelWindow
	/// opens the level after any unlock animation is dismissed.
	/// </summary>
	void SetState(int state)
	{
		if (state <= 0)
		{
			delayInitMoveScrollPos();

			RefreshShuraHasTimes();
		}
		else
		{

			if (state == 1)//custom
			{
				ChangeFubenType(1,true);
			}
			else if (state == 2)//sura
			{
				ChangeFubenType(2,true);
			}
			else {
                int levelNum = (state / 100) % 100;
                int chapterIndex = ((state / 10000) % 100);
                m_wantChapterIndex = chapterIndex;
                int hardType = state % 100;



                if (hardType == 4)//sura
				{
					ChangeFubenType(2,true);
				}
				else//custom
				{
					ChangeFubenType(1,true);
				}

                
                delayMoveScrollPos();
				m_levelClickCo = StartCoroutine(DelayShowLevelWindow(chapterIndex, levelNum,hardType));
				
            }
		}
	}


    /// <summary>
    /// Polls at the end of each frame while m_isShowUnlock is true. Difficulty 4 reaches LevelClick
    /// as hard 0, and any other value is passed unchanged.
    /// </summary>
    IEnumerator DelayShowLevelWindow(int chapter, int level, int hard_type)
	{
		while (m_isShowUnlock)
		{
			yield return new WaitForEndOfFrame();
		}

		LevelClick(level, (hard_type != 4) ? hard_type : 0, chapter);

		m_levelClickCo = null;
	}




	/// <summary>
	/// Below the total, progressbar1 shows with fillAmount set to cur/total. A light is placed at
	/// angle 2π(1-fill) measured from the top, with a radius of half the width minus 5. Example: 3
	/// of 12 gives fill 0.25 and angle 1.5π, so sin is -1 and cos is 0, and a width of 100 puts the
	/// light at (-45, 0). Zero stars hides the light. At or above the total, the bar swaps to
	/// progressbar2.
	/// </summary>
	void setStarProgressSlider(Transform progressRootTrans, int curStarNum, int totalStarNum)
	{
		if (curStarNum < totalStarNum)
		{
			SetActive(GetTrans(progressRootTrans,"progressbar2"),false);
            SetActive(GetTrans(progressRootTrans, "progressbar1"), true);
 
            UISprite progre = GetTrans(progressRootTrans, "progressbar1").GetComponent<UISprite>();
			progre.fillAmount = (curStarNum * 1.0f) / totalStarNum;
            
            if (progre.fillAmount > 0)
			{
                SetActive(GetTrans(progressRootTrans, "light"),true);
                float radius = progre.localSize.x / 2.0f - 5;
                float posX=(float)System.Math.Sin((2 * System.Math.PI) * (1 - progre.fillAmount)) * radius;
                float posY = (float)System.Math.Cos((2 * System.Math.PI) * (1 - progre.fillAmount)) * radius;

                GetTrans(progressRootTrans, "light").localPosition = new Vector3(posX, posY , 0 );


            }
            else
			{
                SetActive(GetTrans(progressRootTrans, "light"),false);
          
            }

        }
		else
		{
			SetActive(GetTrans(progressRootTrans, "progressbar2"), true);
			SetActive(GetTrans(progressRootTrans, "progressbar1"), false);

		}
    }


	
	
	/// <summary>
	/// Activates item{chapterIndex} and appends its icons. Calls must therefore run in chapter
	/// order starting at 1.
	/// </summary>
	public void onIdxSelectTransSave(int chapterIndex)
	{
		//save chapter Ico selected and unSelected globe class
		SetActive(GetTrans(m_mainContainerTransform, "item" + chapterIndex), true);
		Transform selectedIcon = GetTrans(m_mainContainerTransform, "icon_selected" + chapterIndex);
		Transform unselectedIcon = GetTrans(m_mainContainerTransform, "icon_unselected" + chapterIndex);

		m_IdxSelectedTransList.Add(selectedIcon);
		m_IdxunSelectedTransList.Add(unselectedIcon);
	}

	/// <summary>
	/// Returns when the chapter has no data. Mode 1 shows levels 1 to m_mapNum, and mode 2 skips
	/// levels without the sura difficulty key. firstCustomLevel holds the last fightable level seen
	/// so far, starting at 1. hasOpenLockLevelFlag allows one arrow per draw and is cleared once
	/// the arrow is placed.
	/// </summary>
	void onChapterItemShow(int chapterIndex)
	{
		CFuBenSys.CFuBenChapter chapterInfo = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(chapterIndex);
		if (chapterInfo == null)
			return;

        Transform RootTrans = GetTrans(m_rootTransform, "FuBenItem" + chapterIndex);
		bool chapterUnlock;
        Transform customOrSuraRoot;

        bool hasOpenLockLevelFlag = false;
		int firstCustomLevel = 1;
		int firstOpenLockLevel = GameRoot.GetGameSystem<CFuBenSys>().findNewOpenAndLowLevelIndexOfCustom();

        SetLabel(GetTrans(RootTrans, "txt_title"),chapterInfo.m_name);
        SetLabel(GetTrans(RootTrans, "txt_title_info"), chapterInfo.m_information);

		if (m_curFuBenType == 1)
		{
			chapterUnlock = (chapterInfo.m_limitLevel <= CAccMgr.Instance.Level);
			customOrSuraRoot = GetTrans(RootTrans, "custom_root");
            SetActive(GetTrans(RootTrans, "sura_root"),false);
			

			//尚未通关的章节
			if (firstOpenLockLevel != 0)
			{
				// Uses the same m_chapterId % 100 reduction as delayInitMoveScrollPos to compare
				// with the 1-based chapter index.
				if (GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(firstOpenLockLevel).m_chapterId % 100 == chapterIndex)
				{
					hasOpenLockLevelFlag = true;
				}
			}
			

		}
		else
		{
			chapterUnlock = (chapterInfo.m_suraLimitLevel <= CAccMgr.Instance.Level);
			customOrSuraRoot = GetTrans(RootTrans, "sura_root");
            SetActive(GetTrans(RootTrans, "custom_root"), false);

			// In mode 2, the arrow is only offered on the chapter equal to
			// findMaxChapterIndexOfSura.
			if (GameRoot.GetGameSystem<CFuBenSys>().findMaxChapterIndexOfSura() == chapterIndex)
			{
				hasOpenLockLevelFlag = true;
			}
			
		}
		SetActive(customOrSuraRoot, true);

		for (int i = 1; i <= chapterInfo.m_mapNum; i++)
		{
			Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataByStage(chapterIndex,i);
			Transform levelTrans = null;

			if (m_curFuBenType == 1)
			{

				levelTrans = GetTrans(customOrSuraRoot, "Level" + i);


				SetActive(levelTrans, true);

				// A level counts as open only when the chapter gate is met and its key-1 entry can
				// be fought. The line into that level is lit to match.
				if ((chapterUnlock)&&(GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffList[1].m_ID)))
				{
					firstCustomLevel = i;

					SetActive(GetTrans(levelTrans, "ico_clock"), false);

					SetActive(GetTrans(levelTrans, "progress"), true);

					if (GetTrans(levelTrans, "ico_level_type") != null)
					{
						SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[1].m_icon);
					}

					if (GetTrans(levelTrans, "fujiangico") != null)
					{
						SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[1].m_bossIcon);
					}

            
                    OnSetCharperLinePoint(customOrSuraRoot,i,true);
				}
				else
				{
					SetActive(GetTrans(levelTrans, "ico_clock"),false);
					
					if (GetTrans(levelTrans, "ico_level_type") != null)
					{
						SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[1].m_icon);
					}

					if (GetTrans(levelTrans, "fujiangico") != null)
					{
						SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[1].m_bossIcon);
					}

                    OnSetCharperLinePoint(customOrSuraRoot, i, false);
				}

				// The arrow goes on the level whose non-4 difficulty id equals firstOpenLockLevel,
				// and only on the chapter flagged above.
				foreach (var levelData in levelDiffList)
				{
					if(levelData.Key!=4)
					{
						if ((hasOpenLockLevelFlag)&&(levelData.Value.m_ID == firstOpenLockLevel))
						{
							showArrow(levelTrans, GetTrans("ico_arrow_custom_root"));
							hasOpenLockLevelFlag = false;
						}
					}
				}

			}
			else
			{
				if (!levelDiffList.ContainsKey(ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE))
					continue;


				levelTrans = GetTrans(customOrSuraRoot, "Level" + i);

				// In this branch, the line into the level is lit only when ico_level_type exists.
				if ((chapterUnlock) && GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_ID))
				{
					firstCustomLevel = i;
					SetActive(GetTrans(levelTrans, "ico_clock"), false);if (GetTrans(levelTrans, "ico_level_type") != null)
					{
						SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_icon);

						// The effect is created once per level node and named fx_kulou_light, so
						// this null check finds it on later redraws. An icon named
						// ico_fight_jingying gets the small variant, and any other icon gets the
						// large one.
						if (GetTrans(levelTrans, "fx_kulou_light") == null)
						{
							GameObject flightGo;

							if (levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_icon != "ico_fight_jingying")
							{
								flightGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,"fx_ui_dakulou_fuben",RessStorgeType.RST_Never,false,this);
							}
							else
							{
								flightGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_ui_xiaokulou_fuben", RessStorgeType.RST_Never,false,this);
							}

							
							flightGo.transform.parent = GetTrans(levelTrans, "ico_level_type");
							flightGo.transform.localScale = Vector3.one;
							flightGo.transform.localPosition = Vector3.zero;

                            WindowRoot.SetLayer(flightGo, GetTrans(levelTrans, "ico_level_type").gameObject.layer);

							
							flightGo.name = "fx_kulou_light";
							
						}
						OnSetCharperLinePoint(customOrSuraRoot, i, true);
					}

					if (GetTrans(levelTrans, "fujiangico") != null)
					{
						SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_bossIcon);
					}

					
					// On the last map, the arrow goes to the last fightable level when its key-4
					// entry is fightable but m_isOpen is false.
					if ((hasOpenLockLevelFlag)&&(i == chapterInfo.m_mapNum))
					{
						if((chapterUnlock) && (!levelDiffList[4].m_isOpen) && GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffList[4].m_ID))
						{
							showArrow(GetTrans(customOrSuraRoot, "Level" + firstCustomLevel), GetTrans("ico_arrow_sura_root"));
							hasOpenLockLevelFlag = false;
						}
					}
				}
				else
				{
					if (hasOpenLockLevelFlag)
					{
                        // A level that cannot be fought sends the arrow check back to
                        // firstCustomLevel's sura entry.
                        Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffCLevelDifferenceList = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataByStage(chapterIndex, firstCustomLevel);
                        if (levelDiffCLevelDifferenceList.ContainsKey(ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE))
						{
                            if ((chapterUnlock) && (!levelDiffCLevelDifferenceList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_isOpen) && GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(levelDiffCLevelDifferenceList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_ID))
							{

								showArrow(GetTrans(customOrSuraRoot, "Level" + firstCustomLevel), GetTrans("ico_arrow_sura_root"));
								hasOpenLockLevelFlag = false;
							}
                            

						}

					}


					SetActive(GetTrans(levelTrans, "ico_clock"), false);
					if (GetTrans(levelTrans, "ico_level_type") != null)
					{
						SetSprite(GetTrans(levelTrans, "ico_level_type"), levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_icon);

						if (GetTrans(levelTrans, "fx_kulou_light") == null)
						{
							GameObject flightGo;

                            if (levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_icon != "ico_fight_jingying")
							{
								flightGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_ui_dakulou_fuben", RessStorgeType.RST_Never, false, this);
							}
							else
							{
								flightGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_ui_xiaokulou_fuben", RessStorgeType.RST_Never, false, this);
							}

							flightGo.transform.parent = GetTrans(levelTrans, "ico_level_type");
							flightGo.transform.localScale = Vector3.one;
							flightGo.transform.localPosition = Vector3.zero;


                            WindowRoot.SetLayer(flightGo, GetTrans(levelTrans, "ico_level_type").gameObject.layer);


                            flightGo.name = "fx_kulou_light";
							
						}
					}

					if (GetTrans(levelTrans, "fujiangico") != null)
					{
						SetSprite(GetTrans(levelTrans, "fujiangico"), levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_bossIcon);
					}

                    OnSetCharperLinePoint(customOrSuraRoot, i, false);
				}
			}


			if (levelTrans != null)
			{
			

				// Star layout and fill are applied to every level node that was drawn.
				ShowLevelStartPosition(levelDiffList, levelTrans, m_curFuBenType);

				ShowLevelStarEffect(levelDiffList, levelTrans, m_curFuBenType);
			}
		}
	}



    /// <summary>
    /// The line into a level is named line{index-1}, so level 3 uses line2. Existing panels 1 to 5
    /// get their icon child set to state. Missing panels, or a missing line, are skipped.
    /// </summary>
    void OnSetCharperLinePoint(Transform parent,int index,bool state)
	{
		Transform lineTrans = GetTrans(GetTrans(parent, "line"), "line"+(index-1));

		if(lineTrans==null)
		{
			return;			
		}

		for(int i=1;i<6;i++)
		{
			Transform iconTrans = GetTrans(lineTrans, "panel"+i);
			if(iconTrans==null)
			{
				continue;
			}

			SetActive(GetTrans(iconTrans,"icon"),state);
		}
	}




	/// <summary>
	/// Applies only to mode 1 levels without difficulty 3. With difficulty 2 present, bg1 and bg2
	/// sit at y -41.5 and x ∓width/3, so a width of 120 gives x -40 and 40. With only difficulty 1,
	/// bg1 moves to y -(height/5*2)-15 using integer division, so a height of 52 gives 20 and y
	/// -35.
	/// </summary>
	void ShowLevelStartPosition(Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList, Transform levelTrans, int fubenType)
	{
		if ((fubenType == 1)&&(!levelDiffList.ContainsKey(3)))
		{
			Transform bgTrans = GetTrans(levelTrans, "star3_bg");
			if (bgTrans != null)
			{
				UISprite bgSpr = bgTrans.GetComponent<UISprite>();
				if (bgSpr != null)
				{
					if (levelDiffList.ContainsKey(2))
					{
					
						Vector3 leftPos = GetTrans(bgTrans, "bg1").localPosition;
						leftPos.y = -41.5f;
                        int attrackPosX = bgSpr.width / 3;
						leftPos.x = -attrackPosX;
	
						GetTrans(bgTrans, "bg1").localPosition = leftPos;

						leftPos.x = -leftPos.x;
						GetTrans(bgTrans, "bg2").localPosition = leftPos;
					}
					else if (levelDiffList.ContainsKey(1))
					{
						int  attrackPosX = bgSpr.height / 5 * 2;
						GetTrans(bgTrans, "bg1").localPosition = new Vector3(0, -attrackPosX-15, 0);
					}

				}

			}
		}




	}

	/// <summary>
	/// Mode 1 walks difficulties 1 to 3 and hides the missing ones. The background sprite swap
	/// depends only on difficulty 1: fightable drops the _bg suffix, and not fightable adds it. The
	/// star count is the number of true m_condition_finish entries. A count of 3 fills fully, 1 or
	/// 2 fills half, and 0 hides the star. Mode 2 uses the single star child with sprite
	/// ico_fuben_star3. The empty catch blocks swallow sprite lookup exceptions.
	/// </summary>
	void ShowLevelStarEffect(Dictionary<int, CFuBenSys.CFuBenLevel> levelDiffList, Transform levelTrans, int fubenType)
	{
		Transform bgTrans = GetTrans(levelTrans, "star3_bg");


		if (fubenType == 1)
		{
			for (int i = 1; i <= 3; i++)
			{
				if (levelDiffList.ContainsKey(i))
				{
					if (i == 1)
					{
						if (GameRoot.GetGameSystem<CFuBenSys>().checkLevelCanFightByLevelId(levelDiffList[i].m_ID))
						{
							try {
								UISprite sprite2 = bgTrans.GetComponent<UISprite>();

								if ((sprite2 != null) && (sprite2.name != null))
								{
									if (sprite2.spriteName.Contains("panel2_bg"))
									{
										SetSprite(bgTrans, "progressbar_fuben_panel2");
									}
									else if (sprite2.spriteName.Contains("panel1_bg"))
									{
										SetSprite(bgTrans, "progressbar_fuben_panel1");

									}
								}
							}
							catch { }
							SetActive(GetTrans(levelTrans, "ico_present"), false);
						}
						else
						{
							try {
								UISprite sprite1 = bgTrans.GetComponent<UISprite>();

								if ((sprite1 != null) && (sprite1.name != null))
								{
									if (sprite1.spriteName.Contains("panel2"))
									{
										SetSprite(bgTrans, "progressbar_fuben_panel2_bg");
									}
									else if (sprite1.spriteName.Contains("panel1"))
									{
										SetSprite(bgTrans, "progressbar_fuben_panel1_bg");

									}
								}
							}
							catch { }
							SetActive(GetTrans(levelTrans, "ico_present"), false);
						}
					}

					SetActive(GetTrans(bgTrans, "bg" + i), true);

					Transform starTrans = GetTrans(bgTrans, "star" + i);
					SetActive(starTrans, true);

					int starNum = 0;
					for (int j = 0; j < levelDiffList[i].m_levelCondition.Count; j++)
					{
						if (levelDiffList[i].m_condition_finish[j])
							starNum ++;
					}
					
					UISprite starSpr = starTrans.GetComponent<UISprite>();
					if (starNum == 3)
						starSpr.fillAmount = 1f;
					else if (starNum > 0)
						starSpr.fillAmount = 0.5f;
					else
					{
						SetActive(starTrans,false);
					}
						
				}
				else
				{
					SetActive(GetTrans(bgTrans, "star" + i), false);
					SetActive(GetTrans(bgTrans, "bg" + i), false);

				}

				

			}
		}
		else
		{
			if (levelDiffList.ContainsKey(ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE))
			{
				if (GameRoot.GetGameSystem<CFuBenSys>().checkLevelCanFightByLevelId(levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_ID))
				{
					try {
						UISprite sprite2 = bgTrans.GetComponent<UISprite>();

						if ((sprite2 != null) && (sprite2.spriteName != null))
						{
							if (sprite2.spriteName.Contains("panel2_bg"))
							{
								SetSprite(bgTrans, "progressbar_fuben_panel2");
							}
							else if (sprite2.spriteName.Contains("panel1_bg"))
							{
								SetSprite(bgTrans, "progressbar_fuben_panel1");

							}
						}
					}
					catch { }
					SetActive(GetTrans(levelTrans, "ico_present"), false);
				}
				else
				{
					try {
						UISprite sprite1 = bgTrans.GetComponent<UISprite>();

						if ((sprite1 != null)&&(sprite1.spriteName != null))
						{
							if (sprite1.spriteName.Contains("panel2"))
							{
								SetSprite(bgTrans, "progressbar_fuben_panel2_bg");
							}
							else if (sprite1.spriteName.Contains("panel1"))
							{
								SetSprite(bgTrans, "progressbar_fuben_panel1_bg");

							}
						}
					}
					catch { }
					SetActive(GetTrans(levelTrans, "ico_present"),false);
				}
				Transform starTrans =  GetTrans(bgTrans, "star");
				if (starTrans != null)
				{
					SetActive(starTrans, true);

					int starNum = 0;
					for (int j = 0; j < levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_levelCondition.Count; j++)
					{
						if (levelDiffList[ConstInGame.CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE].m_condition_finish[j])
							starNum++;
					}

					UISprite starSpr = starTrans.GetComponent<UISprite>();

					if (starSpr != null)
					{
						SetSprite(starTrans,"ico_fuben_star3");

						if (starNum == 3)
							starSpr.fillAmount = 1f;
						else if (starNum > 0)
							starSpr.fillAmount = 0.5f;
						else
						{
							SetActive(starTrans, false);
						}
					}
				}
			}
			else
			{
				SetActive(GetTrans(bgTrans, "star"), false);
			}
		}


		
	}

	/// <summary>
	/// The arrow is parented under star3_bg just long enough to set a local z offset chosen from
	/// height/width. It is then reparented to the level node. Unity's parent setter keeps world
	/// position, so the offset survives. A ratio of 0.75 (768 by 1024) gives 1773, a ratio of 0.80
	/// to 0.81 gives 1880, and anything else gives 1573.
	/// </summary>
	void showArrow(Transform levelTrans, Transform arrowTrans)
	{
		Transform ItemTrans = GetTrans(m_rootTransform, "FuBenItem" + m_curChapterIndex);

		arrowTrans.parent = GetTrans(levelTrans, "star3_bg");
		arrowTrans.localScale = Vector3.one;

        float screenRatio = Screen.height * 1.0f / Screen.width;

        if ((screenRatio >= 0.75f) && (screenRatio <= 0.76f))
        arrowTrans.localPosition =  new Vector3(0, 0, 1773);
        else if ((screenRatio >= 0.80f) && (screenRatio <= 0.81f))
            arrowTrans.localPosition = new Vector3(0, 0, 1880);
        else
            arrowTrans.localPosition = new Vector3(0, 0, 1573);

        arrowTrans.parent = levelTrans;

        UISprite sprite = GetTrans(levelTrans, "star3_bg").GetComponent<UISprite>();

        SetActive(arrowTrans, true);
	}

	/// <summary>
	/// Restarts the first UITweener under the active mode's arrow as a TweenPosition, moving from
	/// the origin to 10 units down. The cast throws if that tweener is a different kind.
	/// </summary>
	void arrowActionDownUP()
	{
		string arrowName;
		if(m_curFuBenType == 1)
			arrowName = "ico_arrow_custom";
		else
			arrowName = "ico_arrow_sura";

        TweenPosition arrowTweenPos = (TweenPosition)(GetTrans(arrowName).GetComponentsInChildren<UITweener>()[0]);

        arrowTweenPos.from =Vector3.zero;
        arrowTweenPos.to = new Vector3(0, -10, 0);
        arrowTweenPos.ResetToBeginning();
        arrowTweenPos.Play(true);
		
	}

	protected void OnDestroy()
	{
		base.OnDestroy();

		m_IdxSelectedTransList.Clear();
		m_IdxunSelectedTransList.Clear();
	}

    



	/// <summary>
	/// diffcult 1 to 3 are the mode 1 boxes and 4 is the mode 2 box, each reading list index
	/// diffcult-1. With all stars collected and m_starCanreward 0, the request is sent. A full box
	/// that is already claimed does nothing. Otherwise a tip shows the required star count and a
	/// reward preview. The delay flag is set before sending so bag changes wait for
	/// delayShowBagChange, and the failure callback clears it.
	/// </summary>
	void sendGetrewardReq(int chapterIndex, int diffcult,Transform trans)
	{
		CFuBenSys.CFuBenChapter chapterInfo = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(chapterIndex);

		List<int> totalStarList = GameRoot.GetGameSystem<CFuBenSys>().getTotalStarList(chapterIndex);
		List<int> curStarList = GameRoot.GetGameSystem<CFuBenSys>().getCurStarList(chapterIndex);

		//收到所有奖励的可以领取请求
		int starNum = 0;
		starNum = totalStarList[diffcult-1];

		if(curStarList[diffcult-1] == starNum)
		{
			if (chapterInfo.m_starCanreward[diffcult-1] == 0)
			{
				CSPackageBody body = new CSPackageBody();
				CSPworldGetrewardReq req = new CSPworldGetrewardReq();
				req.chapterID = chapterInfo.m_ID;
				req.difficultID = diffcult;
				body.pworldGetrewardReq = req;

				PackSys.CreateInstance().m_isNeedDelayRefresh = true;

				WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_GETREWARD, body, delegate(SCPackage msg)
				{
					
					// On success, the response is kept for delayShowBagChange and the box is
					// marked in CFuBenSys. Slot 4 reuses the box 3 nodes. delayDisableAnimation
					// hides the effects after one second. The completion window then shows
					// m_reward[diffcult-1], with delayShowBagChange as its callback.
					getReawdMsg = msg;
					GameRoot.GetGameSystem<CFuBenSys>().updateChapterRewardStatus(chapterIndex, diffcult);

					if ((diffcult == 3)||(diffcult == 4))
					{
						SetActive(GetTrans(GetTrans("finish_star" + 3), "fx_ui_huanrao"), false);
						GetTrans("icon_box" + 3).GetComponent<Animation>().enabled = false;

						SetActive(GetTrans(GetTrans("finish_star" + 3), "fx_lingqu"), true);

					}
					else
					{
						SetActive(GetTrans(GetTrans("finish_star" + diffcult), "fx_ui_huanrao"), false);
						GetTrans("icon_box" + diffcult).GetComponent<Animation>().enabled = false;

						SetActive(GetTrans(GetTrans("finish_star" + diffcult),"fx_lingqu"),true);

					}


					StartCoroutine("delayDisableAnimation");
					setFinishStarBoxOpen(diffcult);

					PlayerDelayUISound(EnumUISounds.UI_Receive_Chest_1);


					List<RewardItem> rewardList = new List<RewardItem>();
					string rewardTip = TextData.GetText(400101);
					rewardList.Add(new RewardItem(chapterInfo.m_reward[diffcult - 1].id, chapterInfo.m_reward[diffcult - 1].num,0));
					UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(rewardTip,rewardList));
					HandleTaskResultWindow.m_cbk = delayShowBagChange;
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
					
					ShowRedPoint(chapterIndex);
					EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.FubenSystem);

				}, delegate()
				{
					PackSys.CreateInstance().m_isNeedDelayRefresh = false;

				}, true, false);
			}
		}
		else
		{
			HandleRewardTipsWindow.CurRewardTipsEnum = RewardTipsEnum.none;
			string tipName = TextData.GetText(3407,new string[]{starNum.ToString()});
			UITempDataPool.InsetData(EnumUITempData.ETD_FubenReward, new CFubenRewardData(trans, chapterInfo.m_reward[diffcult - 1].id, chapterInfo.m_reward[diffcult - 1].num, tipName));
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, true);
		}
	}

	/// <summary>
	/// Applies the bag changes held back during the request and clears the delay flag. For reward
	/// id 100010, it also raises UI_Msg_ChangeMoneyAnim and the main window refresh, then drops the
	/// stored message. Other ids stay stored until the next request overwrites them.
	/// </summary>
	void delayShowBagChange(int id)
	{
		PackSys.CreateInstance().showDelayBagChangeData();
		PackSys.CreateInstance().m_isNeedDelayRefresh = false;
        if ((getReawdMsg != null) && (getReawdMsg.body.pworldGetrewardRsp.reward.id == 100010))
        {
        	GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ChangeMoneyAnim, 3);
        	GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
            getReawdMsg = null;
        }
		

	}


	/// <summary>
	/// Hides all three fx_lingqu effects one second after a successful request.
	/// </summary>
	IEnumerator delayDisableAnimation()
    {
		yield return new WaitForSeconds(1.0f);

		SetActive(GetTrans(GetTrans("finish_star" + 1), "fx_lingqu"), false);
		SetActive(GetTrans(GetTrans("finish_star" + 2), "fx_lingqu"), false);
		SetActive(GetTrans(GetTrans("finish_star" + 3), "fx_lingqu"), false);
	}

	/// <summary>
	/// Values 1 to 3 open the box in finish_star{n}. Any other value, which callers pass as 4,
	/// opens box 3 with the treasure4 sprite.
	/// </summary>
	void setFinishStarBoxOpen(int diffcult)
	{
		if (diffcult == 1)
		{
			SetSprite(GetTrans(GetTrans("finish_star" + diffcult), "icon_box1"), "ico_fuben_treasure1_open");
		}
		else if (diffcult == 2)
		{
			SetSprite(GetTrans(GetTrans("finish_star" + diffcult), "icon_box2"), "ico_fuben_treasure2_open");
		}
		else if (diffcult == 3)
		{
			SetSprite(GetTrans(GetTrans("finish_star" + diffcult), "icon_box3"), "ico_fuben_treasure3_open");
		}
		else
        {
			SetSprite(GetTrans(GetTrans("finish_star3"), "icon_box3"), "ico_fuben_treasure4_open");
		}
	}

	/// <summary>
	/// Model creation runs in a coroutine so the layer change can happen about a frame later.
	/// </summary>
	void InitCardModel(Transform ItemTrans,int chapterIndex)
	{
		StartCoroutine(DelayInitCardModel(ItemTrans,chapterIndex));
	}
	/// <summary>
	/// Creates the model named by getBossModelOfChapter only when cardModelRoot has no children, so
	/// redrawing a chapter item adds no second model. The small overseas iOS pre-publish build uses
	/// a fixed model at 0.75 scale. After about one frame, the uiPlayerPrefab subtree is moved to
	/// the window's layer.
	/// </summary>
	IEnumerator DelayInitCardModel(Transform ItemTrans, int chapterIndex)
	{
		Transform uiPlayerPrefabTrans = GetTrans(ItemTrans, "uiPlayerPrefab");
       string playerName;
		if (uiPlayerPrefabTrans != null)
		{
			Transform cardModelRootTrans = GetTrans(ItemTrans, "cardModelRoot");
			
			
			if ((cardModelRootTrans != null) && (cardModelRootTrans.childCount == 0))
			{
				GameObject ResultModel = null;
				playerName = CFuBenSys.Instance.getBossModelOfChapter(chapterIndex);

				Vector3 modelLocalScale = Vector3.one;

                if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
				{
					playerName = "monster_heixiong";
					modelLocalScale *= 0.75f;
				}

                ResultModel = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, playerName, RessStorgeType.RST_Never, false, this);


                if (ResultModel != null)
				{
					//初始化怪物的动画状态
					TortaDorTools.InitMonsterAnimator(ResultModel, ResultModel.name, PlayerAnimatorType.UI);

					//add model
					Transform ResultTrans = ResultModel.transform;
					ResultTrans.parent = cardModelRootTrans;
					ResultTrans.localPosition = Vector3.zero;
					ResultTrans.localScale = modelLocalScale;
					ResultTrans.localEulerAngles = Vector3.zero;
					SetActive(ResultTrans, true);
					AutoSizeParticle(ResultModel, ResultModel.transform.lossyScale.y);
				}


			}
		}

        //deal error shader ui layer
        yield return new WaitForSeconds(Time.deltaTime);
		if ((uiPlayerPrefabTrans != null) && (gameObject != null))
		{
			WindowRoot.SetLayer(uiPlayerPrefabTrans.gameObject,gameObject.layer);
		}
	}

	/// <summary>
	/// Reserves an unused layer once per open, then points the chapter's card camera at that layer
	/// alone, one depth above the window camera. For example, layer 9 gives a culling mask of
	/// 1&lt;&lt;9 = 512.
	/// </summary>
	void setCardCamera(Transform ItemTrans)
	{
  
        if (m_FubenWinheroLayer == -1)
        {
            m_FubenWinheroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        }

        SetActive(GetTrans(ItemTrans, "cardCamera"), true);
        Camera cardCamera = GetTrans(ItemTrans, "cardCamera").camera;
        TortaDorTools.SetCameraDepth(cardCamera, m_cameraStruct.m_depth + 1);
        cardCamera.cullingMask = (1 << m_FubenWinheroLayer);
    }

	/// <summary>
	/// Runs the base update, then handles at most one pending level unlock this frame.
	/// </summary>
	void Update()
	{
		base.Update();

		showOpenLockAnimal();
    }

    /// <summary>
    /// Refreshes the count only while the shura node is active. The denominator is fixed at 10.
    /// </summary>
    void RefreshShuraHasTimes()
    {
        if (GetTrans("shura").gameObject.activeSelf)
        {
            SetLabel(GetTrans(GetTrans("shura"), "num_label"),GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime() + "/10");
        }
    }
    /// <summary>
    /// Compares purchases made with the VIP table's elitetimes for the current VIP level. Equal
    /// values open the cannot-buy variant, and any other values open the can-buy variant.
    /// </summary>
    private void HandleAddShuraTime()
    {
        int curVipLv = VipSys.Instance.GetVipLv();
        zenrelin.VIP resVip = (zenrelin.VIP)ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(curVipLv);
        if (GameRoot.GetGameSystem<CFuBenSys>().GetShuraBuyTime() == resVip.elitetimes)
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCantBuy);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
          
        }
        else
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        }
    }
    /// <summary>
    /// Mode 2 shows the counter and hides help. Mode 1 hides the counter and, outside pre-publish,
    /// shows help without its label.
    /// </summary>
    void ShowShuraTime(bool isShow)
    {
        if (isShow)
        {
            Transform shuraTrans = GetTrans("shura");

            SetActive(shuraTrans, true);

            SetLabel(GetTrans(shuraTrans, "num_label"), GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime() + "/10");
            SetActive(GetTrans("helpBtn"), false);

        }
        else
        {
            Transform shuraTrans = GetTrans("shura");

            SetActive(shuraTrans, false);
            SetActive(GetTrans("helpBtn"), false);

            if (!LocalSys.Instance.CheckIsPrePublish())
            {
                SetActive(GetTrans("helpBtn"), true);
                SetActive(GetTrans(GetTrans("helpBtn"), "label"), false);
            }
        }
    }
}
