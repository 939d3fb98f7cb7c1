/*
 * Drives the level-detail panel for one stage. It shows that stage's difficulty tabs, star
 * conditions, rewards, power cost, recommended level and drops, and from there it starts a fight
 * or a multi-run sweep through network requests. InitWindow(true) calls InitWindowDetail. That
 * method reads the selected chapter, level and type from CFuBenSys and builds the tabs. It then
 * routes through TouchLevelType into RefreshBtnStatus and setLevelTypePara, which fill the panel
 * for the chosen difficulty. HandleWidgetClick turns button presses into tab switches, purchase
 * windows, sendStartFightReq or sendSaoDangtReq. Most methods share m_levelDiffList, m_curDiffcult
 * and m_curFuBenType, so m_levelDiffList must be loaded before any of them runs.
 */
using zenrelin;
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;

public class FuBenLevelWindow : WindowRoot
{
	/// <summary>
	/// Rebuilt on every open. On a successful start it is stored in UITempDataPool so that later
	/// code can rerun sendStartFightReq with isAgain set to true.
	/// </summary>
	private System.Action restartReq; 
    Transform m_rootTransform;

	/// <summary>
	/// Filled by setLevelTypePara in slot order, so entry i belongs to the UI slot "drop(i+1)". It
	/// is cleared on each refresh.
	/// </summary>
	List<ResItem> m_dropItem = new List<ResItem>();

    /// <summary>
    /// 0 means nothing is selected yet. 1 to 3 are the type 1 tabs, and 4 is the single level shown
    /// for other types. InitWindowDetail resets it to 0 so that the first TouchLevelType call is
    /// not skipped by its "already selected" check.
    /// </summary>
    int m_curDiffcult;
    /// <summary>
    /// The tab whose btn_press child is currently shown. RefreshBtnStatus hides that child before
    /// it switches tabs.
    /// </summary>
    Transform m_curDiffTrans;

    int m_chapterIndex;
    int m_levelIndex;

    int m_curFuBenType;

	/// <summary>
	/// Holds -1 when no unlock timer is pending. Otherwise it holds the id returned by
	/// AddTimerEventByLeftTime for the 3-second button re-enable.
	/// </summary>
	int m_unlockTimer = -1;
    
    /// <summary>
    /// Keyed by difficulty, as returned by getLevelDataByStage. Every indexer lookup here (for keys
    /// 1, 2, 3 and 4) throws if that key is absent from the dictionary.
    /// </summary>
    Dictionary<int, CFuBenSys.CFuBenLevel> m_levelDiffList;
    /// <summary>
    /// Set in InitWindowDetail, either from the requested difficulty's level id or from
    /// findNewOpenAndLowLevelIndexOfCustom.
    /// </summary>
    int m_lowPowerLevelId;

    /// <summary>
    /// Paired with m_playOpenAnimEnd. Whichever of the panel setup or the open animation finishes
    /// second sees the other one done and triggers the new-player guide.
    /// </summary>
    bool m_initedWindow = false;
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera and base window are set up before any widget is touched, because
        // InitWindowDetail looks up transforms right away.
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
			// Kept false while the panel is built. It turns true only after InitWindowDetail and
			// the restart closure are in place.
			m_initedWindow = false;
            InitWindowDetail(state);
			
			restartReq = () =>
			{
				sendStartFightReq(true);
			}
			;
			m_initedWindow = true;
			if (m_playOpenAnimEnd)
			{
				TriggerNewPlayerGuideUIWindow();
			}
        }
        else
        {
			// Cancelling the pending unlock timer on close stops its callback from greying or
			// enabling widgets of a window that is no longer open.
			if (m_unlockTimer > 0)
			{
				TimerSys.Instance.RemoveTimerEvt(m_unlockTimer);
				m_unlockTimer = -1;
			}
        }
        
    }
	/// <summary>
	/// Fires when the open animation completes. It raises the guide only if InitWindow has already
	/// finished building the panel.
	/// </summary>
	protected void PlayOpenAnimEnd()
	{
        base.PlayOpenAnimEnd();
        if (m_initedWindow)
		{
			TriggerNewPlayerGuideUIWindow();
		}
	}
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// Registers three EventSys handlers once, when the window is created. One sends a sweep using
    /// the count stored earlier by sendSaoDangtReq. One refreshes the ticket count label. One
    /// reshows the remaining-times row from CFuBenSys.GetShuraHasTime.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_SendSaoDangTicketReq, (eventId, p1, p2) =>
        {
            sendSaoDangReq();
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshSaoDangTicketShow, (eventId, p1, p2) =>
        {
            refreshSaoDangTicket();
        });

        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_eventSys.AddHander(EEventType.UI_Msg_RefreshShuraFuBenHasTimes, (eventId, p1, p2) =>
        {
            showSaoDangTime(GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true);
        });
    }

    /// <summary>
    /// Dispatches on the clicked GameObject's name. CheckBtnCanClick can veto the click before the
    /// base handler runs. The null check comes after the base call, so the base still sees a null
    /// object.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        switch (gb.name)
        {
            // Both the back button and the background close the window through the same close
            // path, which also cancels the unlock timer.
            case "btn_back":
            case "btn_bg":
                {
                    InitWindow(false);
                    break;
                }
            case "btn_saodang":
                {
                    // For type 1 the single sweep is sent without checking remaining times.
                    // sendSaoDangtReq still applies its own VIP, power and ticket checks.
                    if (m_curFuBenType == 1)
                    {
                        sendSaoDangtReq(1);
                        break;
                    }
                    // Other types need remaining times. At zero the buy window opens in its "can
                    // buy times" mode and no sweep is sent.
                    int t_haveTime = GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime();
                    if (t_haveTime <= 0)
                    {
                        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
                    }
                    else
                    {
                        sendSaoDangtReq(1);
                    }
                    break;
                }
            case "btn_saodang_ten":
                {
                    if (m_curFuBenType == 1)
                    {
                        sendSaoDangtReq(10);
                        break;
                    }
                    int t_haveTime = GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime();
                    if (t_haveTime <= 0)
                    {
                        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
                    }
                    else
                    {
                        // The ten-run request is clamped to the remaining times. With 4 left it
                        // asks for 4; with 15 left it asks for 10.
                        if (t_haveTime < 10)
                        {
                            sendSaoDangtReq(t_haveTime);
                        }
                        else
                        {
                            sendSaoDangtReq(10);
                        }
                    }

                    break;
                }
            case "btn_add_time":
            {
					handleBtnAddTime();
				break;
            }
            case "btn_diffcult1":
                {
                    // For types other than 1, tab 1 holds the key-4 level and is already selected,
                    // so this click does nothing.
                    if (m_curFuBenType == 1 && m_curDiffcult != 1)
                    {
                        TouchLevelType(1, true);
                    }
                    break;
                }
            case "btn_diffcult2":
                {
                    if (m_curDiffcult != 2)
                    {
                        TouchLevelType(2, true);
                    }
                    break;
                }
            case "btn_locked_diffcult2":
                {
                    // The tip depends on CheckLevelReachOpenLevel. When it is true, a fixed text
                    // is shown. When it is false, the level's m_mapLevel is placed in front of
                    // another text, for example 40 followed by text 400092.
                    if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(m_levelDiffList[2].m_ID))
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3315);
                    }
                    else
                    {
                        HandleErrTipsWindow.m_contentStr = m_levelDiffList[2].m_mapLevel + TextData.GetText(400092);
                    }

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    break;
                }
            case "btn_diffcult3":
                {
                    if (m_curDiffcult != 3)
                    {
                        TouchLevelType(3, true);
                    }
                    break;
                }
            case "btn_locked_diffcult3":
                {
                    if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(m_levelDiffList[3].m_ID))
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(3316);
                    }
                    else
                    {
                        HandleErrTipsWindow.m_contentStr = m_levelDiffList[3].m_mapLevel + TextData.GetText(400092);
                    }

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    break;
                }
            case "btn_level_up":
                {
                    // Checks run in this order: power, being in a fight, being in a team, then
                    // remaining times for non-type-1 stages. Each failure shows its own prompt and
                    // stops the start.
                    if (!IsPowerEnough())
                    {
                        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
                        {
                            WindowRoot.ShowTips(TextData.GetText(1120));
                        }
                        else
                        {
                            ShowResGuideWindow(100010);
                        }
                        
                        break;
                    }
                    if (SceneManager.Instance.IsInFighttStatus())
                    {
                        WindowRoot.ShowTips(TextData.GetText(58));
                        break;
                    }

                    // fightLevel is captured now. After the team prompt succeeds, the click is
                    // replayed 8 frames later only if the window is still open and the selected
                    // level has not changed. The replay goes through every check again.
                    if (TeamSys.Instance.IsInTeam())
                    {
                        int fightLevel = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
                        TeamSys.Instance.ShowInvalidTeamAreaTips((suc) =>
                        {
                            if (suc)
                            {
                                TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                                {
                                    if (m_open && fightLevel == CFuBenSys.Instance.getCurFightLevelId())
                                    {
                                        HandleWidgetClick(gb);
                                    }

                                }, 8);
                            }
                        });
                        break;
                    }
                    if (m_curFuBenType == 2)
                    {
                        // Non-type-1 stages always fight the key-4 level, so the difficulty is
                        // forced before the remaining-times check and before setSelectDiffcult.
                        m_curDiffcult = 4;
                        int t_haveTime = GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime();
                        if (t_haveTime <= 0)
                        {
                            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ShuraCanBuy);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
                            break;
                        }
                    }

                    // Pushed to CFuBenSys before either start path, because sendStartFightReq
                    // reads the fight level id back from CFuBenSys.
                    GameRoot.GetGameSystem<CFuBenSys>().setSelectDiffcult(m_curDiffcult);
                    
                    // When card selection is available, the start is deferred to the card window's
                    // OK callback. In that case the button is not greyed here.
                    if (!LocalSys.Instance.IsOverSeaSmallIOSPrePublish() && CCardSys.Instance.CheckCanSelectCard() && !Constants.IsSmallTw && OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.Fujiang1System))
                    {
                        HandleCardSelectWindow.m_okBtnFunc = () =>
                        {
                            sendStartFightReq();
                        };
                        HandleCardSelectWindow.m_MapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 1);
                    }
                    else
                    {
                        // The button, cost label and power icon are greyed and the collider is
                        // disabled before the request is sent, so repeated taps cannot send
                        // duplicate starts. The cost label's outline is darkened to match.
                        SetGray(GetTrans("btn_level_up"), true);
                        SetGray(GetTrans("txt_consum_value"), true);
                        SetGray(GetTrans("icon_power"), true);
						UILabel consumeLabel = GetTrans("txt_consum_value").GetComponentInChildren<UILabel>();
						if (consumeLabel != null)
							consumeLabel.effectColor = new Color(24.0f / 255.0f, 24.0f / 255.0f, 24.0f / 255.0f);
                        GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = false;
                        sendStartFightReq();
						//防止服务器没有回包，导致按钮卡死
                        m_unlockTimer = TimerSys.Instance.AddTimerEventByLeftTime(() =>
                        {
							m_unlockTimer = -1;
							SetGray(GetTrans("btn_level_up"), false);
							SetGray(GetTrans("txt_consum_value"), false);
							SetGray(GetTrans("icon_power"), false);
							BoxCollider boxcollder = GetTrans("btn_level_up")?.GetComponent<BoxCollider>();
							if (boxcollder != null)
							{
								boxcollder.enabled = true;
							}
							
                        }, 3.0f);
                    }

                    break;
                }
        }
    }

	/// <summary>
	/// Selects chapter 1, level 1 in CFuBenSys and starts a fight directly. This skips the click
	/// checks; only the power check inside sendStartFightReq still applies.
	/// </summary>
	public void StartFirstFight()
	{
		GameRoot.GetGameSystem<CFuBenSys>().setSelectedLevel(1, 1);
		sendStartFightReq();
	}

	/// <summary>
	/// Builds a start request for the level currently selected in CFuBenSys. It repeats the power
	/// check locally, then sends the request. The success callback prepares every fight system. The
	/// failure callback restores the controls and releases the helper friend. isAgain marks a
	/// restart issued through restartReq.
	/// </summary>
	private void sendStartFightReq(bool isAgain = false)
    {
        CSPackageBody t_body = new CSPackageBody();
        CSPworldStartReq startReq = new CSPworldStartReq();
        startReq.mapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
        startReq.friendRid = FriendSys.getInstance().GetcurrentFriendID();
        if (FriendSys.instance.m_isGuideFriend)
        {
            startReq.guidemysticfriend = 1;
        }
        else
        {
            startReq.guidemysticfriend = 0;
        }
        CFuBenSys.CFuBenLevel curlevelInfo = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(startReq.mapID);
        // The power check is repeated here because the restart and StartFirstFight paths never
        // call IsPowerEnough. On failure it restores the controls that the click path greyed and
        // reports LevelAgain as false for restarts.
        if (PhysicalPower.CreateInstance().getPhysical() < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(startReq.mapID).m_consume)
        {
            SetGray(GetTrans("btn_level_up"), false);
            SetGray(GetTrans("txt_consum_value"), false);
            SetGray(GetTrans("icon_power"), false);
            GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = true;
            if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
            {
                WindowRoot.ShowTips(TextData.GetText(1120));
            }
            else
            {
                ShowResGuideWindow(100010);
            }

            if (isAgain)
            {
                EventSys.Instance.AddEventNow(EEventType.LevelAgain, false);
            }
            return;
        }
        t_body.pworldStartReq = startReq;

        // Runs only after the server accepts. The random seed, value drops and hidden monsters
        // from the reply are handed to the fight and drop systems before the scene change is
        // queued.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_START, t_body, (msg) =>
        {
            FuBenWindow.m_isEnterFuben = true;
            AutoAttackSys.instance.m_currentAAT = CFuBenSys.Instance.getSaveFuBenFightMethod();
            HandleCardSelectWindow.m_okBtnFunc = null;
			UITempDataPool.InsetData(EnumUITempData.ETD_FightInfo, restartReq);
            FriendSys.getInstance().initCurrentFriendInfo(msg.body.pworldStartRsp);

            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            // The same server seed goes to CFightInfoSys and DropItemsMgr, so both derive their
            // values from one source.
            GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.pworldStartRsp.random);
            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Fuben);
            GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.pworldStartRsp.random);
            GameRoot.GetGameSystem<DropItemsMgr>().setValueDrop(msg.body.pworldStartRsp.mapDropItem);
            GameRoot.GetGameSystem<CFightInfoSys>().setHideMonsterList(msg.body.pworldStartRsp.hideMonsters);
            GameRoot.GetGameSystem<CFuBenSys>().setSingleLevelReviveTime(2);
            // Saves m_chapterIndex and m_curDiffcult as they stand in this window, not values read
            // back from CFuBenSys.
            GameRoot.GetGameSystem<CFuBenSys>().saveCurrentFightChapterAndDiffcult(m_chapterIndex, m_curDiffcult);
            if (FriendSys.getInstance().GetcurrentFriendID() >= 0)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().setHelpByFriend();
            }

            CFuBenSys.CFuBenLevel fbLevelData = CFuBenSys.Instance.getCurrentFightLevelData();
            CFightInfoSys.Instance.ClearConditionList();
            // Registers the second and third conditions (list indexes 1 and 2) under ids 2 and 3.
            // The first condition is not added. This needs at least three entries in
            // m_levelCondition.
            for (int i = 2; i <= 3; i++)
            {
                CFightInfoSys.Instance.AddConditionID(fbLevelData.m_levelCondition[i - 1].ID, i);
            }
            EventSys sys = GameRoot.GetGameSystem<EventSys>();

            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1.0f);

            LoadingState.IsNeedStopBg = true;

            if (null != sys)
            {
                // A fresh start queues a game-state change to the level's map name. A restart
                // instead reports LevelAgain as true immediately, and LevelBegin is fired in both
                // cases.
                if (!isAgain)
                {
                    sys.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.GameState, curlevelInfo.m_mapName);
                }
                else
                {
                    sys.AddEventNow(EEventType.LevelAgain, true);
                }
                sys.AddEventNow(EEventType.LevelBegin, startReq.mapID, DataEyeSys.EnumLevelType.ELT_Fuben);
            }

            GameRoot.GetGameSystem<CFuBenSys>().savePlayerLevelBeforeFight();
            EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
            CCountryBorderPVPSys.Instance.ExiteGameToFuBen();
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fuben_Ex);
			TortaDorWindowMgr.Instance.ClearOpenedWindow(TortaDorWindowEnum.task_npc_ui_window);
            if (null != GuildSys.Instance)
            {
                GuildSys.Instance.BreakEatPeach(true);
            }
        }, () =>
        {
			// Only a fresh start restores a button. It tries btn_level_up first and falls back to
			// btn_fight when that transform is missing.
			if (!isAgain)
			{
				if (GetTrans("btn_level_up") != null)
				{
					SetGray(GetTrans("btn_level_up"), false);
					GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = true;
				}
				else if (GetTrans("btn_fight") != null)
				{
					SetGray(GetTrans("btn_fight"), false);
					GetTrans("btn_fight").GetComponent<BoxCollider>().enabled = true;
				}
			}
            // A friendRid of -1 means no helper was picked. Otherwise the helper is released so it
            // can be chosen again.
            if (startReq.friendRid != -1)
            {
                FriendSys.instance.UnUseFriends(startReq.friendRid);
                FriendSys.getInstance().ResetFriendHelp();
            }
			if (isAgain)
			{
				EventSys.Instance.AddEventNow(EEventType.LevelAgain, false);
			}
        });
    }

    /// <summary>
    /// Compares current physical power with the cost of the level selected in CFuBenSys. An equal
    /// amount counts as enough: with 10 power and a cost of 10 it returns true.
    /// </summary>
    private bool IsPowerEnough()
    {
        int levelID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
        CFuBenSys.CFuBenLevel curlevelInfo = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(levelID);
        if (PhysicalPower.CreateInstance().getPhysical() < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(levelID).m_consume)
        {
            return false;
        }

        return true;
    }
    void showOpenLockAnimal()
    {
    }

    /// <summary>
    /// Resets the selection, loads the stage's difficulty map, fills the shared labels, hides every
    /// tab, then branches by stage type. It ends by selecting a tab through TouchLevelType or
    /// setLevelTypePara.
    /// </summary>
    void InitWindowDetail(int state)
    {
        m_curDiffcult = 0;
        CFuBenSys fbsys = GameRoot.GetGameSystem<CFuBenSys>();
        m_chapterIndex = fbsys.getSelectedChapter();
        m_levelIndex = fbsys.getSelectedLevel();
        m_curFuBenType = fbsys.getSelectedFBType();
        m_levelDiffList = fbsys.getLevelDataByStage(m_chapterIndex, m_levelIndex);

        SetGray(GetTrans("btn_level_up"), false);
        // Re-enabled on every open, because a close during the 3-second lock leaves the button
        // greyed and the timer cancelled.
        GetTrans("btn_level_up").GetComponent<BoxCollider>().enabled = true;

        setLevelCommonPara();
        showOpenLockAnimal();

        // All three tabs and their locked variants are hidden first. The type branches then show
        // only the ones that apply.
        for (int i = 1; i <= 3; i++)
        {
            SetActive(GetTrans("btn_diffcult" + i), false);
            SetActive(GetTrans("btn_locked_diffcult" + i), false);
        }
        SetActive(GetTrans("arrow_root"), false);

        // A nonzero state asks for that difficulty. If the stage has no such key, the window
        // closes and building stops. InitWindow then still finishes its open path.
        if (state != 0)
        {
            if (m_levelDiffList.ContainsKey(state))
            {
                m_lowPowerLevelId = m_levelDiffList[state].m_ID;
            }
            else
            {
                InitWindow(false);
                return;
            }
        }
        else
        {
            m_lowPowerLevelId = GameRoot.GetGameSystem<CFuBenSys>().findNewOpenAndLowLevelIndexOfCustom();
        }

        if (m_curFuBenType == 1)
        {
            int maxDiffcult = 1;
            int index = 1;
            // Key 4 is skipped, but index still advances, so the star sprite follows the key's
            // position in enumeration order. maxDiffcult ends as the last fightable key seen, and
            // it stays 1 if none is fightable.
            foreach (int id in m_levelDiffList.Keys)
            {
                if (id != 4)
                {
                    if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(m_levelDiffList[id].m_ID))
                    {
                        Transform trans = GetTrans("btn_diffcult" + id);
                        SetActive(trans, true);
                        SetActive(GetTrans(trans, "btn_normal"), true);
                        SetActive(GetTrans(trans, "btn_press"), true);

                        SetBtnStar(trans, m_levelDiffList[id], index);
                        maxDiffcult = id;
                    }
                    else
                    {
                        SetActive(GetTrans("btn_locked_diffcult" + id), true);
                    }
                }
                index++;
            }

            // Tab 1's pressed state gets its title text. All pressed states are then hidden, so
            // that RefreshBtnStatus can show only the chosen one.
            Transform pressTrans = GetTrans(GetTrans("btn_diffcult1"), "btn_press");
            SetActive(GetTrans(GetTrans("btn_diffcult1"), "btn_title"), true);
            SetActive(GetTrans(GetTrans(m_curDiffTrans, "btn_press"), "btn_title"), false);

            SetLabel(GetTrans(pressTrans, "btn_title"), TextData.GetText(400093));
            SetActive(pressTrans, false);
            SetActive(GetTrans(GetTrans("btn_diffcult2"), "btn_press"), false);
            SetActive(GetTrans(GetTrans("btn_diffcult3"), "btn_press"), false);

            // Type 1 stages use the fixed count 10 and no remaining-times row, so the sweep labels
            // show 10.
            showSaoDangTime(10, false);
            if (state != 0)
            {
                // A requested difficulty above the highest fightable one shows the matching lock
                // tip and falls back. For example, state 3 with maxDiffcult 2 shows the tip and
                // selects tab 2.
                if (state <= maxDiffcult)
                {
                    TouchLevelType(state);
                }
                else
                {
                    
                    if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelReachOpenLevel(m_levelDiffList[state].m_ID))
                    {
                        if (state == 2)
                        {
                            HandleErrTipsWindow.m_contentStr = TextData.GetText(3315);
                        }
                        else if (state == 3)
                        {
                            HandleErrTipsWindow.m_contentStr = TextData.GetText(3316);
                        }
                        
                    }
                    else
                    {
                        HandleErrTipsWindow.m_contentStr = m_levelDiffList[state].m_mapLevel + TextData.GetText(400092);
                    }

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                    TouchLevelType(maxDiffcult);
                }
            }
            else
            {
                TouchLevelType(maxDiffcult);
            }
        }
        else
        {
            // Other types show one tab bound to the key-4 level with star sprite 3.
            // setLevelTypePara(4) is called directly, so there is no fightable check and no
            // RefreshBtnStatus. That is why m_curDiffTrans is set by hand.
            SetActive(GetTrans("btn_diffcult1"), true);
            SetActive(GetTrans(GetTrans("btn_diffcult1"), "btn_title"), false);
            m_curDiffTrans = GetTrans("btn_diffcult1");
            SetActive(GetTrans(m_curDiffTrans, "btn_press"), true);
            SetActive(GetTrans(GetTrans(m_curDiffTrans, "btn_press"), "btn_title"), true);

            SetLabel(GetTrans(GetTrans(m_curDiffTrans, "btn_press"), "btn_title"), TextData.GetText(400094));
            SetBtnStar(GetTrans("btn_diffcult1"), m_levelDiffList[4], 3);
            int remainTime = m_levelDiffList[4].m_curRemainTime;

            // The remaining-times row comes from CFuBenSys for these stages. It is drawn before
            // setLevelTypePara, and that call then decides whether the sweep buttons stay visible.
            showSaoDangTime(GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true);
            setLevelTypePara(4);
        }

        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            // In this mode both sweep buttons are forced hidden after every other branch has set
            // them.
            SetActive(GetTrans(GetTrans("main_container"), "btn_saodang"), false);
            SetActive(GetTrans(GetTrans("main_container"), "btn_saodang_ten"), false);
        }
    }

    /// <summary>
    /// Counts the finished conditions of one level. Three shows a full star sprite, one or two
    /// shows it half-filled, and zero hides the star on both the normal and pressed states.
    /// starindex picks the sprite name, for example "ico_fuben_star2".
    /// </summary>
    void SetBtnStar(Transform btnTrans, CFuBenSys.CFuBenLevel m_levelDiff, int starindex)
    {
        int finishConditionNum = 0;
        // The loop is bounded by m_levelCondition.Count, so m_condition_finish must have at least
        // that many entries.
        for (int k = 0; k < m_levelDiff.m_levelCondition.Count; k++)
        {
            if (m_levelDiff.m_condition_finish[k])
            {
                ++finishConditionNum;
            }
        }

        SetActive(GetTrans(GetTrans(btnTrans, "btn_normal"), "star"), true);
        SetActive(GetTrans(GetTrans(btnTrans, "btn_press"), "star"), true);
        var starnormal = GetTrans(GetTrans(btnTrans, "btn_normal"), "star").GetComponent<UISprite>();
        var starpress = GetTrans(GetTrans(btnTrans, "btn_press"), "star").GetComponent<UISprite>();

        string resname = "ico_fuben_star" + starindex;

        SetSprite(GetTrans(GetTrans(btnTrans, "btn_normal"), "star"), resname);
        SetSprite(GetTrans(GetTrans(btnTrans, "btn_press"), "star"), resname);

        if (finishConditionNum == 3)
        {
            starnormal.fillAmount = 1.0f;
            starpress.fillAmount = 1.0f;
        }
        else if (finishConditionNum > 0)
        {
            starnormal.fillAmount = 0.5f;
            starpress.fillAmount = 0.5f;
        }
        else
        {
            SetActive(GetTrans(GetTrans(btnTrans, "btn_normal"), "star"), false);
            SetActive(GetTrans(GetTrans(btnTrans, "btn_press"), "star"), false);
        }
    }

    /// <summary>
    /// isSura shows the remaining-times row as "n/10", for example "3/10". The sweep buttons are
    /// shown only when times remain and the star-requirement text from setSaoDangBtnByVipLevel is
    /// not active. The other branch always shows both buttons.
    /// </summary>
    void showSaoDangTime(int remainTime, bool isSura)
    {
        long t_couponNum = PackSys.CreateInstance().GetItemByID(100080).num;
        Transform t_ticketNumTran = GetTrans("txt_coupon_num");

        SetActive(GetTrans("txt_remain_time"), isSura);

        if (isSura)
        {
            SetLabel(GetTrans("txt_remain_time"), TextData.GetText(400095));
            string t_value = remainTime.ToString() + "/" + 10;
            SetLabel(GetTrans(GetTrans("txt_remain_time"), "value"), t_value);
            if (remainTime > 0 && !NGUITools.GetActive(GetTrans("txt_saodang_info").gameObject))
            {
                SetActive(GetTrans("btn_saodang_ten"), true);
                SetActive(GetTrans("btn_saodang"), true);
                SetLabel(GetTrans("btn_sdten_title"), TextData.GetText(400096) + remainTime + TextData.GetText(400097));
            }
        }
        else
        {
            SetActive(GetTrans("btn_sdten_title"), true);
            SetActive(GetTrans("btn_sd_title"), true);
            SetActive(GetTrans("btn_saodang_ten"), true);
            SetActive(GetTrans("btn_saodang"), true);
            SetLabel(GetTrans("btn_sdten_title"), TextData.GetText(400096) + remainTime + TextData.GetText(400097));
        }
    }

    void TouchLevelType(int diffcult, bool isPlayAnim = false)
    {
        // Does nothing when the level at that key cannot be fought or is already selected. So a
        // tab switch needs both a fightable level and a change.
        if (GameRoot.GetGameSystem<CFuBenSys>().CheckLevelCanFightByID(m_levelDiffList[diffcult].m_ID))
        {
            if (diffcult != m_curDiffcult)
            {
                RefreshBtnStatus(diffcult);
                setLevelTypePara(diffcult, isPlayAnim);
            }
        }
    }

    public void setLevelCommonPara()
    {
        // Reads key 1 for the title, so this needs key 1 even on the non-type-1 path.
        SetLabel(GetTrans("txt_level_title"), m_levelDiffList[1].m_name);
        SetLabel(GetTrans("txt_introduce_power"), TextData.GetText(590095));
        SetLabel(GetTrans(GetTrans("tex_coupon_num"), "txt_num_title"), "[26d4df]" + TextData.GetText(3334));
        SetLabel(GetTrans("txt_self_level"), TextData.GetText(590100));
        SetLabel(GetTrans(GetTrans("txt_self_level"), "txt_num"), CAccMgr.Instance.Level);

        ResItem saodangItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(100080);

        SetLabel(GetTrans("txt_consum"), TextData.GetText(3302));

        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            SetActive(GetTrans("saodang_ticket"), false);
        }
        else
        {
            SetItemQulity(GetTrans(GetTrans("saodang_ticket"), "square_quality"), saodangItem);
            SetSprite(GetTrans("icon_ticket"), saodangItem.icon);
            InitToolShowItem(GetTrans("saodang_ticket"), saodangItem, false);
        }

        Transform t_ticketNumTran = GetTrans("txt_coupon_num");
        // This "100" is a placeholder that setLevelTypePara overwrites with the real pack count of
        // item 100080.
        SetLabel(GetTrans(t_ticketNumTran, "txt_num"), "100");
    }

    /// <summary>
    /// Applies one difficulty to the whole panel. It stores the difficulty and pushes it to
    /// CFuBenSys. It fills three condition rows and their rewards, sets the sweep buttons from the
    /// finished count, the cost and the power suppression, colours the recommended level, and
    /// rebuilds the drop slots.
    /// </summary>
    public void setLevelTypePara(int diffcultNum, bool isPlayAnim=false)
    {
        m_curDiffcult = diffcultNum;
        if (m_curDiffcult == 4)
        {
            SetActive(GetTrans("btn_add_time"), true);
        }
        else
        {
            SetActive(GetTrans("btn_add_time"), false);
        }
        GameRoot.GetGameSystem<CFuBenSys>().setSelectDiffcult(m_curDiffcult);

        SetLabel(GetTrans(GetTrans("txt_coupon_num"), "txt_num"), "[26d4df]" + PackSys.CreateInstance().GetItemByID(100080).num);

        int finishConditionNum = 0;
        // Always draws three rows, so m_levelCondition and m_condition_finish for this difficulty
        // need at least three entries each.
        for (int i = 1; i <= 3; ++i)
        {
            Transform conditonTrans = GetTrans("bg_conditon" + i);
            Transform starTrans = GetTrans(conditonTrans, "star_condition" + i);
            SetLabel(GetTrans(starTrans, "txt_title"), m_levelDiffList[diffcultNum].m_levelCondition[i - 1].information);
            SetActive(GetTrans(starTrans, "icon_star"), m_levelDiffList[diffcultNum].m_condition_finish[i - 1]);

            Transform rewardTrans = GetTrans("reward_star" + i);
            ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_levelDiffList[diffcultNum].m_levelCondition[i - 1].id);
            // A finished condition hides its reward amount and icon, shows the finish mark, and
            // counts toward the sweep unlock.
            if (m_levelDiffList[diffcultNum].m_condition_finish[i - 1])
            {
                SetActive(GetTrans(rewardTrans, "txt_num"), false);
                SetActive(GetTrans(rewardTrans, "icon"), false);
                SetActive(GetTrans(rewardTrans, "frame"), false);
                SetActive(GetTrans(rewardTrans, "txt_finish"), true);

                ++finishConditionNum;
            }
            else
            {
                SetActive(GetTrans(rewardTrans, "txt_num"), true);
                SetActive(GetTrans(rewardTrans, "icon"), true);
                SetActive(GetTrans(rewardTrans, "txt_finish"), false);
                                
                SetLabel(GetTrans(rewardTrans, "txt_num"), "[0eef48]×" + m_levelDiffList[diffcultNum].m_levelCondition[i - 1].num);

                SetActive(GetTrans(rewardTrans, "frame"), false);
            }

			if (!NullUtil.IsNull(GetTrans(rewardTrans, "icon")))
			{
				SetSprite(GetTrans(rewardTrans, "icon"), resItem.icon1);
			}

            PlayAnim(conditonTrans, isPlayAnim);
        }

        setSaoDangBtnByVipLevel(finishConditionNum);

        SetLabel(GetTrans("txt_consum_value"), "[ffee33]×" + m_levelDiffList[diffcultNum].m_consume);

        // The power-suppression state for a dungeon fight is set from the level's m_CP against the
        // player's current total attack combat value.
        GameRoot.GetGameSystem<CFightInfoSys>().setPowerSupressByFightType(FightType.TYPE_Fuben, m_levelDiffList[diffcultNum].m_CP, CombatValue.GetCurrentTotalAttackCombat());

        var rs = GameRoot.GetGameSystem<ResourceSys>();
        int curreMapId = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
        var mapdata = CFuBenSys.Instance.getLevelDataById(curreMapId);
        string color = "";
        // The colour tag depends on the gap between the recommended level and the player's level.
        // At player level 30, recLv 25 takes the first tag, 35 the second, and 28 the third.
        if (mapdata.m_recLv <= (CAccMgr.Instance.Level-5))
		{
			color = "[19d42b]";
		}
		else if (mapdata.m_recLv >= (CAccMgr.Instance.Level+5))
		{
			color = "[f51414]";
		}
		else
		{
			color = "[fabb25]";
		}
        SetLabel(GetTrans(GetTrans("txt_introduce_power"), "txt_num"), color + mapdata.m_recLv);
        ValueDrop t_valueDropInfo = (ValueDrop)rs.GetEntry<ResValueDropList>(m_levelDiffList[diffcultNum].m_valueDrop);
        // All five drop slots are hidden first, so slots beyond the item count stay hidden.
        for (int i = 1; i <= 5; i++)
        {
            SetActive(GetTrans("drop" + i), false);
        }
        m_dropItem.Clear();
        // In this mode the method stops here, leaving the drop slots hidden and m_dropItem empty.
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            return;
        }
        for (int i = 1; i <= t_valueDropInfo.items.Count; i++)
        {
            Transform t_dropTran = GetTrans("drop" + i);
            ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(t_valueDropInfo.items[i-1].id);
            m_dropItem.Add(resItem);
            SetActive(t_dropTran, true);
			if (!NullUtil.IsNull(GetTrans(t_dropTran, "drop_icon")) && !NullUtil.IsNull(resItem))
			{
				SetSprite(GetTrans(t_dropTran, "drop_icon"), resItem.icon);
			}
            SetItemQulity(GetTrans(t_dropTran, "icon_frame"), resItem);
            PlayAnim(t_dropTran, isPlayAnim);
        }

        // Item tooltips are bound only after every visible slot has been filled.
        for (int i = 0; i < m_dropItem.Count; i++)
        {
            InitToolShowItem(GetTrans("drop" + (i + 1)), m_dropItem[i]);
        }
    }

    /// <summary>
    /// When isPlay is set, it restarts the TweenAlpha on trans, which must carry that component.
    /// </summary>
    void PlayAnim(Transform trans, bool isPlay)
    {
        if (isPlay)
        {
            TweenAlpha animAlpha = trans.GetComponent<TweenAlpha>();
            animAlpha.ResetToBeginning();
            animAlpha.Play();
        }
    }

    /// <summary>
    /// Picks one of three sweep layouts. Below the one-run VIP level, the buttons are hidden and
    /// the VIP hint is shown. With enough VIP but fewer than 3 finished conditions, the buttons are
    /// hidden and the info text is shown. Otherwise the buttons are shown, with the ten-run button
    /// greyed below its own VIP level.
    /// </summary>
    void setSaoDangBtnByVipLevel(int curConditionStarNum)
    {
        int vip = GameRoot.GetGameSystem<VipSys>().GetVipLv();
        long t_couponNum = PackSys.CreateInstance().GetItemByID(100080).num;

        if (vip >= GameRoot.GetGameSystem<CFuBenSys>().m_openOneTimeSaoDangVipLevel)
        {
            if (curConditionStarNum >= 3)
            {
                SetActive(GetTrans("btn_saodang"), true);
                SetActive(GetTrans("btn_sd_title"), true);
                SetActive(GetTrans("btn_saodang_ten"), true);
                SetActive(GetTrans("btn_sdten_title"), true);

                SetActive(GetTrans("txt_saodang_info"), false);
                SetActive(GetTrans("txt_saodang_info_vip"), false);

                if (vip >= GameRoot.GetGameSystem<CFuBenSys>().m_openTenTimeSaoDangVipLevel)
                {
                    SetGray(GetTrans("btn_saodang_ten"), false);
                    SetGray(GetTrans("btn_sdten_title"), false);
                }
                else
                {
                    SetGray(GetTrans("btn_saodang_ten"), true);
                    SetGray(GetTrans("btn_sdten_title"), true);
                }
            }
            else
            {
                SetActive(GetTrans("btn_saodang_ten"), false);
                SetActive(GetTrans("btn_sdten_title"), false);
                SetActive(GetTrans("btn_saodang"), false);
                SetActive(GetTrans("btn_sd_title"), false);

                SetActive(GetTrans("txt_saodang_info"), true);
                SetActive(GetTrans("txt_saodang_info_vip"), false);

                SetLabel(GetTrans("txt_saodang_info"), TextData.GetText(3332));
            }
        }
        else
        {
            SetActive(GetTrans("btn_saodang_ten"), false);
            SetActive(GetTrans("btn_sdten_title"), false);
            SetActive(GetTrans("btn_saodang"), false);
            SetActive(GetTrans("btn_sd_title"), false);
            SetActive(GetTrans("txt_saodang_info_vip"), true);
            SetActive(GetTrans("txt_saodang_info"), false);

            SetLabel(GetTrans("txt_saodang_info_vip"), TextData.GetText(3330, GameRoot.GetGameSystem<CFuBenSys>().m_openOneTimeSaoDangVipLevel.ToString()));
            SetLabel(GetTrans(GetTrans("txt_saodang_info_vip"), "vip_font"), "V" + GameRoot.GetGameSystem<CFuBenSys>().m_openOneTimeSaoDangVipLevel.ToString());
        }
		// Pre-publish builds hide the VIP hint, whichever branch above showed it.
		if (LocalSys.Instance.CheckIsPrePublish())
		{ 
			SetActive(GetTrans("txt_saodang_info_vip"), false);
		}
    }

    

    /// <summary>
    /// Hides the pressed state of the previous tab, shows the pressed state and title of tab
    /// diffcult, and records that tab as current. It needs btn_diffcult plus the number to exist.
    /// </summary>
    public void RefreshBtnStatus(int diffcult)
    {
        if (m_curDiffTrans != null)
            SetActive(GetTrans(m_curDiffTrans, "btn_press"), false);
        Transform t_curTrans = GetTrans("btn_diffcult" + diffcult);
        SetActive(GetTrans(t_curTrans, "btn_press"), true);
        SetActive(GetTrans(GetTrans(t_curTrans, "btn_press"), "btn_title"), true);
        m_curDiffTrans = t_curTrans;
        m_curDiffcult = diffcult;
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Records the run count in CFuBenSys before any check. sendSaoDangReq and the
    /// UI_Msg_SendSaoDangTicketReq handler read that count back. Multi-run sweeps need the ten-run
    /// VIP level, and power must cover the cost times the count: a cost of 6 with 10 runs needs 60.
    /// </summary>
    private void sendSaoDangtReq(int times)
    {
        CFuBenSys.Instance.savePlayerLevelBeforeFight();
        int vip = GameRoot.GetGameSystem<VipSys>().GetVipLv();

        long t_couponNum = PackSys.CreateInstance().GetItemByID(100080).num;

        GameRoot.GetGameSystem<CFuBenSys>().setCurSaoDangTimes(times);

        if (times > 1 && vip < GameRoot.GetGameSystem<CFuBenSys>().m_openTenTimeSaoDangVipLevel)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(3331, GameRoot.GetGameSystem<CFuBenSys>().m_openTenTimeSaoDangVipLevel.ToString());
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
            return;
        }
        if (PhysicalPower.CreateInstance().getPhysical() < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(m_levelDiffList[m_curDiffcult].m_ID).m_consume * times)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100010);
        }
        else
        {
            // When there are fewer tickets than runs, a notice window may ask first. Otherwise the
            // sweep is sent, and the shortfall is covered by the diamondTimes that sendSaoDangReq
            // computes.
            if (t_couponNum < times)
            {
                if(GameRoot.GetGameSystem<CFuBenSys>().getNeedSaoDangTicketWindow())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_tips_ui_window, true);
                }
                else
                {
                    sendSaoDangReq();
                }
            }
            else
            {
                sendSaoDangReq();
            }
        }
    }

	/// <summary>
	/// Opens the purchase window in "can't buy" mode once the bought amount reaches its maximum,
	/// and in "can buy" mode otherwise.
	/// </summary>
	void HandleAddWood(object param1=null, object param2=null)
    {
		if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CantBuy);
		    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        }
        else
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CanBuy);
		    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        }
    }
	
	/// <summary>
	/// Rewrites only the ticket count label, using the current pack amount of item 100080.
	/// </summary>
	private void refreshSaoDangTicket()
    {
        SetLabel(GetTrans(GetTrans("txt_coupon_num"), "txt_num"), "[26d4df]" + PackSys.CreateInstance().GetItemByID(100080).num);
    }

    private void handleBtnAddTime()
    {
        int t_viplv = VipSys.Instance.GetVipLv();

		VIP t_vipResInfo = (VIP)(ResourceSys.Instance.GetEntry<ResVIPList>(t_viplv));

        // Only exact equality with the VIP level's elitetimes selects the "can't buy" mode. Any
        // other count opens the purchase mode.
        if (GameRoot.GetGameSystem<CFuBenSys>().GetShuraBuyTime() == t_vipResInfo.elitetimes)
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

	private void OnAddTimeCallBack(object param1 = null, object param2 = null)
	{
        sendAddSaoDangTimeReq();
	}

    /// <summary>
    /// Sweeps the level under the current difficulty, or under key 4 for non-type-1 stages. Runs
    /// beyond the ticket count are sent as diamondTimes: 10 runs with 7 tickets sends 3.
    /// </summary>
    private void sendSaoDangReq()
    {
        CSPackageBody t_body = new CSPackageBody();
        CSPworldSweepReq t_req = new CSPworldSweepReq();

        if (m_curFuBenType == 2)
        {
            m_curDiffcult = 4;
        }
        GameRoot.GetGameSystem<CFuBenSys>().setSelectDiffcult(m_curDiffcult);

        int t_times = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();
        int t_coupon = PackSys.CreateInstance().GetItemByID(100080).num;

        t_req.mapID = m_levelDiffList[m_curDiffcult].m_ID;
        t_req.sweepTimes = t_times;
        if (t_times > t_coupon)
        {
            t_req.diamondTimes = t_times - t_coupon;
        }
        else
        {
            t_req.diamondTimes = 0;
        }

        t_body.pworldSweepReq = t_req;

        // On success it stores the rewards and refreshes the ticket labels. For non-type-1 stages
        // it lowers the remaining times by the count and broadcasts that change. It then opens the
        // sweep result window.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_SWEEP, t_body, (msg) =>
        {
            GameRoot.GetGameSystem<CFuBenSys>().saveSaoDangData(msg.body.pworldSweepRsp.items, msg.body.pworldSweepRsp.rewardTimes);
            SetLabel(GetTrans(GetTrans("txt_coupon_num"), "txt_num"), "[26d4df]" + PackSys.CreateInstance().GetItemByID(100080).num);
            if (m_curFuBenType == 2)
            {
                GameRoot.GetGameSystem<CFuBenSys>().subSDRemainTime(t_times);
                showSaoDangTime(GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
            }

            refreshSaoDangTicket();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CardEquipChange);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_saodang_ui_window, true);
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fuben_Ex);
        });
        
    }

    /// <summary>
    /// Sends an empty purchase request. On success it adds one remaining time, updates the selected
    /// level's buy count, and refreshes the row and listeners.
    /// </summary>
    private void sendAddSaoDangTimeReq()
    {
        CSPackageBody t_body = new CSPackageBody();
        CSPworldBuySweeptimesReq t_req = new CSPworldBuySweeptimesReq();
        t_body.pworldBuySweeptimesReq = t_req;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES, t_body, (msg) =>
        {
            GameRoot.GetGameSystem<CFuBenSys>().addSDRemainTime(1);
            GameRoot.GetGameSystem<CFuBenSys>().updateBuyTimeOfSelectedLevel();
            showSaoDangTime(GameRoot.GetGameSystem<CFuBenSys>().GetShuraHasTime(), true);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_BuyXiuluo);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
        });
    }

    /// <summary>
    /// Greys the widget when state is false and sets its clickability to match, so the two never
    /// disagree.
    /// </summary>
    private void SetButtonState(Transform trans, bool state)
    {
        SetGray(trans, !state);
        SetClickable(trans, state);
    }
}
