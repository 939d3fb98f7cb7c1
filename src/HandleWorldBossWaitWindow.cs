/*
 * Runs the UI for the world boss waiting scene. It shows the player header, a panel for the boss
 * state (not begun, dead or fighting), the top-five damage ranking with the player's own rank, the
 * selected hero cards, name labels over scene objects, and chat bubbles with emoticon icons.
 * InitWindow builds everything through InitWindowDetail, and CreateWindow registers EventSys
 * handlers once, which add and remove labels as objects enter and leave and refresh the ranking.
 * Each state runs a once-per-second countdown that calls InitState again when it reaches zero.
 * Update moves labels and bubbles every frame. AddNameLabel and DelNameUI keep m_nameLabels,
 * m_nameLabelList and m_nameLabelPos in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// World boss waiting window; the name-label positioning and top-bar helpers it calls come from the
/// classes it derives from.
/// </summary>
public class HandleWorldBossWaitWindow : TopBarRoot
{
    /// <summary>
    /// Parent for every name label and chat bubble. It is resolved from "nameroot" in
    /// InitWindowDetail and stays null until the window is first opened.
    /// </summary>
    private Transform m_nameRoot;
    /// <summary>
    /// Holds the guild's name, or an empty string when GuildSys reports no guild.
    /// </summary>
    private string m_guildName;
    /// <summary>
    /// Frame countdown that throttles the "huicheng" button. A click sets it to 150 and Update
    /// subtracts one per frame, so at 60 fps another leave request is accepted only after about 2.5
    /// seconds.
    /// </summary>
    private int m_canClickCount;

    /// <summary>
    /// The player's own name label, captured by AddNameLabel when the label's name contains "Self".
    /// </summary>
    protected Transform m_selfNameTrans;

    /// <summary>
    /// The camera is set up before the base class opens the window. On close, CancelInvoke stops
    /// the countdown timers unless both real-time memory-clearing flags are true.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 0, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            // Opening this window dismisses guide module 74 so the guide does not stay over the
            // boss scene.
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module74, false);
        }
        else
        {
            CleanWindowDetial();
            if (GameRoot.Clear_Memory_RealTime == false || Constants.CLEAR_MEMORY_REALTIME == false)
            {
                CancelInvoke();
            }
        }
    }

    /// <summary>
    /// Builds every part of the window from current game data. HandleGameOver calls it again to
    /// rebuild everything when the boss event ends. m_nameRoot must be resolved before labels or
    /// bubbles are parented.
    /// </summary>
    private void InitWindowDetail()
    {
        // Read by SetCharacterNameLabel to lift the label for Player-tagged targets, multiplied by
        // controller height and maleHeight.
        selfNameHeight = 115f;
        m_canClickCount = 0;
        if (GuildSys.Instance.getGuildInfo() == null)
        {
            m_guildName = "";
        }
        else
        {
            m_guildName = GuildSys.Instance.getGuildInfo().name;
        }

        m_nameRoot = GetTrans("nameroot");
        InitLabel();
        InitPlayerInfo();
        InitChatBubble();
        InitState();
        InitCardRoot();
        InitRankRoot();
        // The eye-style button starts out matching whether other players are currently shown.
        InitInvisibleBtn(GetTrans("invisible_btn"),SceneManager.Instance.m_showOtherPeople);
    }

    /// <summary>
    /// Fills the header with the player's icon, country, level, name, VIP level and combat power.
    /// HP is always shown as "100%". It runs again after a revive succeeds.
    /// </summary>
    private void InitPlayerInfo()
    {
        Transform playerInfo = GetTrans("player_info");
        LoadIcon(GetTrans(playerInfo, "ico_head"), GetHeadByAvatar(-1, false));
        LoadIcon(GetTrans(GetTrans(playerInfo, "level"), "country"), GetCountryIcon(CAccMgr.Instance.CountryType));
        SetLabel(GetTrans(playerInfo, "lv_label_main"), CAccMgr.Instance.Level);
        SetLabel(GetTrans(playerInfo, "playerNameLabel"), CAccMgr.Instance.Name);
        SetLabel(GetTrans(playerInfo, "VIP_Num"), VipSys.Instance.GetVipLv());
        SetLabel(GetTrans(playerInfo, "HPnum"), "100%");
        SetLabel(GetTrans(GetTrans("player_info"), "label_zdl"), CombatValue.GetCurrentTotalAttackCombat());
        InitTopBar();
    }

    /// <summary>
    /// CancelInvoke with no arguments first stops every pending timer on this component, so only
    /// the countdown for the current state runs. Each countdown calls InitState again when its time
    /// runs out, so the panel follows the boss state once per second without a server event.
    /// WorldBossActivityBegin also triggers a call.
    /// </summary>
    private void InitState()
    {
        CancelInvoke();
        switch (WorldBossSys.Instance.GetState())
        {
            // Before the start, the Beginning panel counts down to the start and the portal effect
            // is off.
            case WorldBossSys.EnumState.ES_NotBegin:
                SetActive(GetTrans("Beginning"), true);
                SetActive(GetTrans("Dead"), false);
                SetPortalState(false);
                InvokeRepeating("UpdateActivityBeginLeftTime", 0, 1);
                break;
            // While dead, the revive button shows the resurrection price and a countdown runs to
            // automatic revival.
            case WorldBossSys.EnumState.ES_Dead:
                SetActive(GetTrans("Dead"), true);
                SetActive(GetTrans("Beginning"), false);
                SetPortalState(false);
                SetLabel(GetTrans("reviveBtn"), TextData.GetText(EnumText.ET_WB_ResurrectionNow, new string[] { WorldBossSys.Instance.GetResurrectionPrice().ToString() }));
                InvokeRepeating("UpdateResurrectionLeftTime", 0, 1);
                break;
            // During the fight the Beginning panel stays up, the portal effect is on, and the same
            // "activityBeginTime" label counts down to the end of the activity.
            case WorldBossSys.EnumState.ES_Normal:
                SetActive(GetTrans("Dead"), false);
                SetActive(GetTrans("Beginning"), true);
                SetPortalState(true);
                InvokeRepeating("UpdateActivityLeftTime", 0, 1);
                break;
        }
    }

    /// <summary>
    /// Turns the portal effect in the boss scene on or off. GameObject.Find returns only active
    /// objects, so the call silently does nothing until the "SceneBoss" object exists.
    /// </summary>
    private void SetPortalState(bool active)
    {
        GameObject sceneObj = GameObject.Find("SceneBoss");
        if (null == sceneObj
            || null == sceneObj.transform)
        {
            return;
        }
        // The effect is looked up as SceneBoss/FX/fx_men_01 on every call.
        Transform portalFX = GetTrans(GetTrans(sceneObj.transform, "FX"), "fx_men_01");
        SetActive(portalFX, active);
	}

    /// <summary>
    /// Event handlers are registered once, when the window is created, not on each open, so a
    /// reopened window does not register them twice.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        AddEventHandlers();
        Adapt();
    }

    /// <summary>
    /// Moves the left rank panel for narrower screens. At 1024x768 (ratio 1.33) it moves 90 left
    /// and 35 up. At 1280x800 (1.6) it moves 55 left. At 1920x1080 (1.78) it stays put. The offsets
    /// add to the current position, so they must run only once.
    /// </summary>
    private void Adapt()
    {
        float width = TortaDorWindowMgr.Instance.GetScreenWidth();
        float height = TortaDorWindowMgr.Instance.GetScreenHeight();

        Transform trans = GetTrans("leftRankRoot");
        if (trans != null && width / height < 1.4f)
        {
            trans.localPosition = new Vector3(trans.localPosition.x - 90, trans.localPosition.y + 35, trans.localPosition.z);
        }
        else if (trans != null && width / height <= 1.7f)
        {
            trans.localPosition = new Vector3(trans.localPosition.x - 55, trans.localPosition.y, trans.localPosition.z);
        }
    }

    /// <summary>
    /// Clicks are dropped if the base check rejects the button or a portal transfer is in progress.
    /// Any name containing "Hero" is folded to "Hero", so every card slot named "&lt;i&gt;Hero" by
    /// InitCardRoot opens card selection.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        if (WorldBossSys.Instance.PortalIsTransfering() == true)
        {
            return;
        }
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        string gbName = gb.name;
        if (gbName.Contains("Hero"))
        {
            gbName = "Hero";
        }
        switch (gbName)
        {
            case "huicheng":
                // The throttle stops repeated taps from firing several leave sequences before the
                // scene changes.
                if (m_canClickCount <= 0)
                {
                    m_canClickCount = 150;
                    // SelfLeaveScene is raised first, so OnSelfLeaveScene removes all name labels
                    // before WorldBossSys is told the player left and the main city loads.
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene);
                    WorldBossSys.Instance.HandleSelfEnterWorldBoss(false);
                    SceneManager.Instance.Enter(SceneType.MainCity);
                }
                break;

            case "reviveBtn":
                // After the server confirms the revive, the header and state panel are rebuilt,
                // which stops the resurrection countdown.
                WorldBossSys.Instance.SendRevive(true, (msg) =>
                {
                    InitPlayerInfo();
                    InitState();
                });
                break;

            // "inside" collapses the ranking and "outside" expands it again; SetRankListActive
            // keeps the two buttons showing opposite states.
            case "inside":
                SetRankListActive(false);
                break;

            case "outside":
                SetRankListActive(true);
                break;

            case "rule_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_rule_ui_window, RessType.RT_Window, true, 1);
                break;

            case "Hero":
                HandleClickFujiang();
                break;

            case "stronger":
                break;

            case "invisible_btn":
                // The event carries the opposite of the current flag. The button is then redrawn
                // from the flag as read after the event has been dispatched.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_HideOrShowOtherPeople, !SceneManager.Instance.m_showOtherPeople);
                InitInvisibleBtn(gb.transform,SceneManager.Instance.m_showOtherPeople);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Shows or hides the rank list together with the collapse button, with the expand button shown
    /// as their opposite. The list is rebuilt each time it is shown so it is not stale.
    /// </summary>
    private void SetRankListActive(bool active)
    {
        SetActive(GetTrans("rank"), active);
        SetActive(GetTrans("inside"), active);
        SetActive(GetTrans("outside"), !active);

        if (active)
        {
            InitRankRoot();
        }
    }

    /// <summary>
    /// Stores a static OK callback on the card selection window and then opens that window. When
    /// the player confirms, a sound plays, this window's card slots are rebuilt and the selection
    /// window closes. Being static, the callback is replaced by whichever caller sets it last.
    /// </summary>
    private void HandleClickFujiang()
    {
        HandleCardSelectWindow.m_okBtnFunc = delegate ()
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1.0f);
            InitCardRoot();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, RessType.RT_Window, true, 10);
    }

    private void CleanWindowDetial()
    {
    }

    /// <summary>
    /// Uses the game-system EventSys. Anonymous handlers cast their object parameters directly, so
    /// an event raised with other types throws.
    /// </summary>
    private void AddEventHandlers()
    {
        EventSys sys = GameRoot.GetGameSystem<EventSys>();
        sys.AddHander(EEventType.EndCreateScene, OnEndCreateScene);
        sys.AddHander(EEventType.SelfEnterScene, OnSelfEnterScene);
        sys.AddHander(EEventType.SelfLeaveScene, OnSelfLeaveScene);

        //player
        sys.AddHander(EEventType.PlayerEnterScene, OnPlayerEnterScene);
        sys.AddHander(EEventType.PlayerLeaveScene, OnPlayerLeaveScene);

        //npc
        sys.AddHander(EEventType.NPCEnterScene, OnNPCEnterScene);
        sys.AddHander(EEventType.NPCLeaveScene, OnNPCLeaveScene);

        //pet
        sys.AddHander(EEventType.PetEnterScene, OnPetEnterScene);
        sys.AddHander(EEventType.PetLeaveScene, OnPetLeaveScene);
        sys.AddHander(EEventType.Dradera_Msg_ShowOrHidenLabel, ShowOrHidenLabel);

        //触发人物交互类别
        sys.AddHander(EEventType.SceneObjectClicked, delegate(EEventType eventId, object p1, object p2)
        {
            // SceneObjectClicked carries the object type in p1 and a long id in p2. HandleNpcClick
            // only uses the type.
            HandleNpcClick((SceneObjectType)p1, (long)p2);
        });
        sys.AddHander(EEventType.UI_Msg_ChatBubbleMsg, delegate (EEventType eventId, object p1, object p2)
        {
            // The chat bubble event carries the sender's role id as an int and the text as a
            // string.
            HandleChatBubbleMsg((int)p1, (string)p2);
        });
        sys.AddHander(EEventType.WorldBossUpdateRank, delegate(EEventType eventId, object p1, object p2)
        {
            InitTopRank();
        });
        sys.AddHander(EEventType.WorldBossUpdateSelfRank, delegate(EEventType eventId, object p1, object p2)
        {
            InitSelfRank();
        });
        sys.AddHander(EEventType.WorldBossActivityBegin, delegate(EEventType eventID, object p1, object p2)
        {
            InitState();
        });
        sys.AddHander(EEventType.UI_Msg_VipLvUp, delegate (EEventType eventid, object p1, object p2)
        {
           UpdateVipLevel();
        });
        sys.AddHander(EEventType.WorldBossEnd, delegate (EEventType eventid, object p1, object p2)
        {
            HandleGameOver();
        });
    }

    /// <summary>
    /// Hands the shared label parent to the base class; it is null before InitWindowDetail has run.
    /// </summary>
    protected override Transform GetNameRootTrans()
    {
        return m_nameRoot;
    }

    /// <summary>
    /// Fills the static rank column headers and the help button text from the text table.
    /// </summary>
    private void InitLabel()
    {
        SetLabel(GetTrans("titleRank"), TextData.GetText(EnumText.ET_WB_RANK));
        SetLabel(GetTrans("titleName"), TextData.GetText(EnumText.ET_WB_PlayerName));
        SetLabel(GetTrans("titleDamge"), TextData.GetText(EnumText.ET_WB_Damage));
        SetLabel(GetTrans(GetTrans("rule_btn"), "label"), TextData.GetText(EnumText.ET_WB_HelpTips));
    }

    /// <summary>
    /// Ticks once per second before the start. At zero it stops itself and calls InitState, which
    /// picks up the new boss state.
    /// </summary>
    private void UpdateActivityBeginLeftTime()
    {
        if (WorldBossSys.Instance.GetActivityLeftTime() <= 0)
        {
            CancelInvoke("UpdateActivityBeginLeftTime");
            InitState();
            return;
        }
        // The seconds left are formatted by GetSecToStr before being placed into the localized
        // template.
        string time = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetActivityLeftTime());
        SetLabel(GetTrans("activityBeginTime"), TextData.GetText(EnumText.ET_WB_ActivityBeginLeftTime, new string[] { time }));
    }

    /// <summary>
    /// Ticks once per second during the fight, counting down with GetACEndLeft. At zero it calls
    /// InitState, the same way the pre-start countdown does.
    /// </summary>
    private void UpdateActivityLeftTime()
    {

        if (WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            CancelInvoke("UpdateActivityLeftTime");
            InitState();
            return;
        }
        string time = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
        SetLabel(GetTrans("activityBeginTime"), TextData.GetText(EnumText.ET_WB_ActivityEndLeftTime, new string[] { time }));
    }

    /// <summary>
    /// Stops when either the resurrection timer or the whole activity runs out, because no revive
    /// is needed after the event has ended.
    /// </summary>
    private void UpdateResurrectionLeftTime()
    {
        if (WorldBossSys.Instance.GetResurrectionLeftTime() <= 0 || WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            CancelInvoke("UpdateResurrectionLeftTime");
            InitState();
            return;
        }
        int leftTime = WorldBossSys.Instance.GetResurrectionLeftTime();
        SetLabel(GetTrans("resurrectionLabel"), TextData.GetText(EnumText.ET_WB_ResurrectionLeftTime, new string[] { leftTime.ToString() }));
    }

    /// <summary>
    /// Shows the heroes of card team 10, falling back to team 1 when team 10 is missing or empty.
    /// If neither team exists the list stays empty, so every unlocked slot shows its "shangzhen"
    /// prompt. For example, with team 10 = [7, 9] and three unlocked slots, slots 0 and 1 show
    /// cards 7 and 9 and slot 2 shows the prompt.
    /// </summary>
    private void InitCardRoot()
    {
        List<int> cardList = new List<int>();
        int index = 10;
        if (!CCardSys.Instance.m_cardTeamList.ContainsKey(index))
        {
            index = 1;
        }
        else if (CCardSys.Instance.m_cardTeamList[index].Count == 0)
        {
            index = 1;
        }
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(index))
        {
            cardList = CCardSys.Instance.m_cardTeamList[index];
        }
        // The number of slots comes from the child count of selectHeroRoot, and each child is
        // found by the name i + "Hero".
        for (int i = 0; i < GetTrans("selectHeroRoot").childCount; ++i)
        {
            Transform heroTrans = GetTrans(GetTrans("selectHeroRoot"), i + "Hero");
            int openLevel = 0;
            if (IsOpenCardPos(i,ref openLevel))
            {
                SetActive(GetTrans(heroTrans, "lockRoot"), false);
                if (i < cardList.Count)
                {
                    SetActive(GetTrans(heroTrans, "shangzhen"), false);
                    SetActive(GetTrans(heroTrans, "selectRoot"), true);
                    // The card looked up by id goes straight to InitCard with depth 15.
                    CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardList[i]);
                    InitCard(heroTrans, card, 15);
                }
                else
                {
                    SetActive(GetTrans(heroTrans, "shangzhen"), true);
                    SetActive(GetTrans(heroTrans, "selectRoot"), false);
                }
            }
            else
            {
                // Locked slots hide both the card and the prompt and show the level needed, for
                // example "Lv.40".
                SetActive(GetTrans(heroTrans, "shangzhen"), false);
                SetActive(GetTrans(heroTrans, "selectRoot"), false);
                SetActive(GetTrans(heroTrans, "lockRoot"), true);
                SetLabel(GetTrans(GetTrans(heroTrans, "lockRoot"), "lockLv"), "Lv." + openLevel);
            }
        }
    }

    /// <summary>
    /// Slot 0 uses Fujiang1System, slot 1 uses Fujiang2, and every higher slot uses Fujiang3.
    /// openLevel is always filled so a locked slot can show it. At player level 30 with openLevel
    /// 40 the method returns false.
    /// </summary>
    private bool IsOpenCardPos(int index,ref int openLevel)
    {
        if (index == 0)
        {
            openLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System);
        }
        else if (index == 1)
        {
            openLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang2);
        }
        else
        {
            openLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang3);
        }

        return CAccMgr.Instance.Level >= openLevel;
    }

    /// <summary>
    /// The rank panel appears only when WorldBossSys says there is a ranking to show. It then shows
    /// the ranking title and both the player's own row and the top rows.
    /// </summary>
    private void InitRankRoot()
    {
        if (WorldBossSys.Instance.CheckNeedShowRank())
        {
            SetActive(GetTrans("leftRankRoot"), true);
            SetLabel(GetTrans("rankTime"), WorldBossSys.Instance.GetLastRankTitle());
            InitSelfRank();
            InitTopRank();
        }
        else
        {
            SetActive(GetTrans("leftRankRoot"), false);
        }
    }

    /// <summary>
    /// With no rank entry for the player, the "not joined" text replaces the rank row.
    /// </summary>
    private void InitSelfRank()
    {
        if (WorldBossSys.Instance.GetSelfRank() == null)
        {
            SetActive(GetTrans("selfNoRankDesc"), true);
            SetActive(GetTrans("selfRankItem"), false);

            SetLabel(GetTrans("selfNoRankDesc"), TextData.GetText(EnumText.ET_WB_DONOT_JOIN));
        }
        else
        {
            SetActive(GetTrans("selfNoRankDesc"), false);
            SetActive(GetTrans("selfRankItem"), true);
            InitRank(GetTrans("selfRankItem"), WorldBossSys.Instance.GetSelfRank());
        }
    }

    /// <summary>
    /// When the boss event ends the whole window is rebuilt. The InitState inside also resets the
    /// countdown timers.
    /// </summary>
    private void HandleGameOver()
    {
        InitWindowDetail();
    }

    /// <summary>
    /// Only NPC clicks react, and the profile opened is always the previous first-place player from
    /// WorldBossSys, whatever id was clicked. The popup is anchored at the boss NPC spawn point
    /// converted to screen space, with z cleared.
    /// </summary>
    private void HandleNpcClick(SceneObjectType type, long id)
    {
        if (type == SceneObjectType.NPC)
        {
            WorldBossSys.CACPlayer acPlayer = WorldBossSys.Instance.GetLastFirstPlayer();
            CRoleInfo roleInfo = new CRoleInfo(acPlayer.m_id, acPlayer.m_name, acPlayer.m_level, acPlayer.m_avatarID, 3, acPlayer.m_vipLevel);
            GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
            Vector3 clickPos = Camera.main.WorldToScreenPoint(SceneManager.Instance.m_worldBossNPCPoint);
            clickPos.z = 0;
            CWatchPeopleData wpData = new CWatchPeopleData(roleInfo, clickPos, 2);
            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople,wpData);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
        }
    }

    /// <summary>
    /// Fills slots num0 to num4 from the ranking, capped at five, and hides the unused slots. With
    /// three entries, num0 to num2 are filled and num3 and num4 are hidden; a null list hides all
    /// five.
    /// </summary>
    private void InitTopRank()
    {
        //RankList
        List<WorldBossSys.CWbRank> ranks = WorldBossSys.Instance.GetRankLs();
        int cnt = (ranks == null ? 0 : ranks.Count);
        cnt = cnt > 5 ? 5 : cnt;
        for (int i = 0; i < cnt; ++i)
        {
            InitRank(GetTrans("num" + i), ranks[i]);
        }
        for (int j = cnt; j < 5; ++j)
        {
            SetActive(GetTrans("num" + j), false);
        }
    }

    /// <summary>
    /// A missing slot or null entry only hides the slot. The rank number goes on the slot's own
    /// label and the name and damage go on its children.
    /// </summary>
    private void InitRank(Transform trans, WorldBossSys.CWbRank rank)
    {
        if (null == trans || rank == null)
        {
            SetActive(trans, false);
            return;
        }
        SetActive(trans, true);
        SetLabel(trans, rank.m_rank);
        SetLabel(GetTrans(trans, "name"), rank.m_name);
        SetLabel(GetTrans(trans, "harm"), rank.m_damageStr);
    }

    /// <summary>
    /// The boss-scene NPC is created only when a previous first-place player exists, because
    /// HandleNpcClick reads that player's data when the NPC is clicked.
    /// </summary>
    private void OnEndCreateScene(EEventType eventId, object param1, object param2)
    {
        if(WorldBossSys.Instance.GetLastFirstPlayer() != null)
        {
            SceneManager.Instance.CreateNPC(SceneNPCSysType.WorldBossNPC);
        }
    }

    private void OnSelfEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    /// <summary>
    /// Copies the labels into a plain Dictionary before deleting, because DelNameUI removes from
    /// m_nameLabels and an indexed loop over it would skip entries. The final Clear empties the
    /// collection; chat bubbles are left to their own tweens.
    /// </summary>
    private void OnSelfLeaveScene(EEventType eventId, object param1, object param2)
    {
        Dictionary<SceneObjectID, SceneObjectLabel> nameLabelsDic = new Dictionary<SceneObjectID, SceneObjectLabel>();
        for (int i = 0; i < m_nameLabels.Count; i++)
        {
            nameLabelsDic.Add(m_nameLabels.GetKey(i),m_nameLabels.GetValue(i));
        }
        foreach (KeyValuePair<SceneObjectID, SceneObjectLabel> keyValue in nameLabelsDic)
        {
            DelNameUI(keyValue.Key);
        }
        m_nameLabels.Clear();
    }

    /// <summary>
    /// Another player entering gets a name label. If param1 is not a SceneObject, the as cast
    /// yields null and AddNameLabel returns at once.
    /// </summary>
    private void OnPlayerEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnNPCEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnNPCLeaveScene(EEventType eventId, object param1, object param2)
    {
        
        // Leave events carry the SceneObjectID itself, and the cast throws if another type is
        // sent.
        SceneObjectID ID = (SceneObjectID)param1;
        DelNameUI(ID);
    }

    private void OnPetEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnPetLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID ID = (SceneObjectID)param1;
        DelNameUI(ID);
    }

    private void ShowOrHidenLabel(EEventType eventId, object param1, object param2)
    {
    }

    private void OnPlayerLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID playerID = (SceneObjectID)param1;
        DelNameUI(playerID);
    }

    /// <summary>
    /// Each frame runs the base update, moves all name labels and chat bubbles to follow their
    /// objects, updates pets, and counts down the leave-button throttle.
    /// </summary>
    private void Update()
    {
        base.Update();
        UpdateNameLabel();
        UpdatePetInfoInField();
        if (m_canClickCount > 0)
        {
            m_canClickCount--;
        }
    }

    /// <summary>
    /// Gives every object already in the scene a name label through the one-argument AddNameLabel.
    /// </summary>
    private void InitNameLabel()
    {
        SceneManager.Instance.ForeachSceneObjectByValue(AddNameLabel);
    }

    /// <summary>
    /// Reuses the label already registered for this id. Otherwise it creates one by type: Self gets
    /// a fresh "label_crown" at depth 10000, Player and NPC take one from GetLabelGameObject, and
    /// any other type gets no label and nothing is registered.
    /// </summary>
    public void AddNameLabel(SceneObject so)
    {
        if (null == so)
        {
            return;
        }

        GameObject nameGB = null;
        if (m_nameLabels.ContainsKey(so.GetID()))
        {
            nameGB = m_nameLabels[so.GetID()].m_nameTrans.gameObject;
        }
        else
        {
            switch (so.SceneObjectType)
            {
                case SceneObjectType.Self:
                    nameGB = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "label_crown", RessStorgeType.RST_Never, false, this) as GameObject;
                    nameGB.name = "label_selfname";
                    SetGameObjectDepth(nameGB, 10000);
                    break;

                case SceneObjectType.Player:
                    nameGB = GetLabelGameObject(RessType.RT_FightUIItem, "label_crown");
                    break;

                case SceneObjectType.NPC:
                    nameGB = GetLabelGameObject(RessType.RT_FightUIItem, "label_crown");
                    break;

                default:
                    break;
            }

        }

        if (!NullUtil.IsNull(nameGB))
        {
            // The rename gives names like "Self_<rid>", replacing the earlier "label_selfname".
            // The two-argument overload relies on the "Self" prefix to treat the label as the
            // player's own.
            nameGB.name = so.SceneObjectType.ToString() + "_" + so.GetID().rid;
            AddNameLabel(so, nameGB.transform);
        }
    }

	/// <summary>
	/// Loads the emoticon id list that the chat bubble layout scans for. It must run before the
	/// first bubble arrives.
	/// </summary>
	private void InitChatBubble() {
		
		m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
	}

	/// <summary>
	/// A role id equal to the account's own RID is looked up as Player and any other as Other. A
	/// message for an object not in the scene is dropped.
	/// </summary>
	private void HandleChatBubbleMsg(int roleId, string msg)
	{
        SceneObjectID ID = new SceneObjectID();
        ID.rid = roleId;
        ID.type = (roleId == CAccMgr.Instance.RID ? SceneObjectIDType.Player : SceneObjectIDType.Other);
		SceneObject bubbleTargetSO = SceneManager.Instance.GetSceneObject(ID);

		if(bubbleTargetSO != null)
		{
			AddChatLabel(bubbleTargetSO, msg);
		}
	}

	/// <summary>
	/// Creates a bubble over the speaker, fills its text and emoticons, and sizes the background
	/// from the printed size: width + 20, and height (y/30 - 1) * 30 + 60. One 30-unit line gives
	/// 60 and two lines give 90. It then registers the bubble as the speaker's only one.
	/// </summary>
	public void AddChatLabel(SceneObject so, string msg)
	{
		GameObject playerChatGB = ResourceMgr.GetInstantiateAsset (RessType.RT_FightUIItem, "PlayerChatItem",RessStorgeType.RST_Never,false,this) as GameObject;

		if (!NullUtil.IsNull (playerChatGB)) {
			SetActive(playerChatGB.transform,true);
			SetNameLabelPos (playerChatGB.transform, so.transform, false, null, false, 0);
			string computeStr = ShowChatContent(playerChatGB.transform, msg);
			// An empty layout result falls back to the raw message so the background still has
			// text to measure.
			if(computeStr == ""){
				computeStr = msg;
			}
			Vector2 printedSize = NGUIText.CalculatePrintedSize(computeStr);
			ResetSpriteSize(GetTrans(playerChatGB.transform, "backBG"), new Vector2(printedSize.x + 20, (printedSize.y/30 - 1) * 30 + 60));
			playerChatGB.transform.parent = m_nameRoot;
			// A bubble taller than one 30-unit line moves the emoticon layer down by 5.
			if(printedSize.y > 30)
			{
				GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10f, 43.5f, 0.0f);
			}else{
				GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10f, 48.5f, 0.0f);
			}
            UITweener tweener = playerChatGB.GetComponent<UITweener>();
            if (tweener != null)
            {
                tweener.ResetToBeginning();
                tweener.enabled = true;
                tweener.onFinished.Clear();
                // When the tween ends, the bubble removes its own entry and destroys itself. A
                // second message for the same object replaces the bubble still shown.
                tweener.onFinished.Add(new EventDelegate(delegate () {
					if(m_playerChatDic.ContainsKey(so.GetID())){
						m_playerChatDic.Remove(so.GetID());
					}
                    GameObject.Destroy(playerChatGB);
                }));
            }

			SceneObjectLabel newSceneInfo = new SceneObjectLabel(so,playerChatGB.transform,null,null);
			// A bubble still shown for the same object is destroyed before the new one is
			// registered, so each object has at most one bubble.
			if(m_playerChatDic.ContainsKey(so.GetID())){
				SceneObjectLabel oldChat = m_playerChatDic[so.GetID()];
				m_playerChatDic.Remove(so.GetID());
				if(!NullUtil.IsNull(oldChat.m_nameTrans)){
					GameObject.Destroy(oldChat.m_nameTrans.gameObject);
				}
			}
			m_playerChatDic.Add(so.GetID(), newSceneInfo);
		}
	}

	/// <summary>
	/// Each emoticon id is replaced in the label by four spaces, leaving gaps where the icons are
	/// drawn. An empty position list is prepared for each id. The positions are then computed, and
	/// the icons are created and cached. A duplicate id in m_emotionIdList would make the
	/// dictionary Add throw.
	/// </summary>
	private string ShowChatContent(Transform trans, string msg) {
		string computeStr = msg;
		
		Dictionary<string,List<Vector2>> emotionIdStrPosDic = new Dictionary<string, List<Vector2>>();
		for(int i = 0; i < m_emotionIdList.Count; ++i){
			string emotionIdStr = m_emotionIdList[i];
			computeStr = computeStr.Replace(emotionIdStr, "    ");
			
			List<Vector2> computoreStrPosList = new List<Vector2>();
			emotionIdStrPosDic.Add(emotionIdStr, computoreStrPosList);
		}
		SetLabel(GetTrans(trans, "value"), computeStr);
		string computorStr1 = computeEmotionPos_new(trans, msg, emotionIdStrPosDic,computeStr);
		showEmotionByPosDic(trans, emotionIdStrPosDic, msg);
		return computorStr1;
	}

	/// <summary>
	/// Computes where each emoticon sits in the label's local coordinates. fisrLen is the shortest
	/// prefix whose wrapped height already equals the full height, which marks the start of the
	/// last line. The loop then takes the earliest emoticon left in the text, measures the text
	/// before it to place the icon, and continues after it. It returns the message with every
	/// emoticon replaced by spaces.
	/// </summary>
	private string computeEmotionPos_new(Transform trans, string msg,Dictionary<string,List<Vector2>> emotionIdStrPosDic,string computeStr) {

		string printedStr;
		NGUIText.WrapText(computeStr, out printedStr, true);
		Vector2 appearSize = NGUIText.CalculatePrintedSize(printedStr);
		int fisrLen = 0;
		// A height above 30 means the spaced text wraps onto more than one 30-unit line.
		if(appearSize.y > 30)
		{
			for(int i = 0; i < computeStr.Length; ++i)
			{
				NGUIText.WrapText(computeStr.Substring(0, i), out printedStr, true);
				if(NGUIText.CalculatePrintedSize(printedStr).y == appearSize.y)
				{
					fisrLen = i;
					break;
				}		
			}
		}

		string finalStr = "";
		string wait2Compute = msg;
		Vector2 computeStrPos = Vector2.zero;
		int firstLine4Backdifferrence = 0;
		while(msgIsContainOfEmotionId(wait2Compute))
		{
			// Finds the smallest index at which any emoticon id occurs in the remaining text.
			int fisrIndex = -1;
			for(int k = 0; k < m_emotionIdList.Count; ++k){
				int idIndex = wait2Compute.IndexOf(m_emotionIdList[k]);
				if(idIndex >= 0 && (fisrIndex < 0 || idIndex < fisrIndex)){
					fisrIndex = idIndex;
				}
			}
			for(int i = 0; i < m_emotionIdList.Count; ++i){
				string emtionIdStr = m_emotionIdList[i];
				
				int emotionIdIndex = wait2Compute.IndexOf(emtionIdStr);
				// Only the id found at that earliest index is handled in this pass. When two ids
				// start at the same index, the first in list order wins.
				if(fisrIndex != emotionIdIndex){
					continue;
				}

				int currEmotionIdAppearTime = ComputeEmotionAppearTime(msg, emtionIdStr);

				if(currEmotionIdAppearTime <= 0)
				{
					break;
				}

				char[] splitChar = emtionIdStr.ToCharArray();
				// endStrLs[0] is the text before the first occurrence of this id, which is added
				// to the measured prefix.
				string[] endStrLs = wait2Compute.Split(new string[] { emtionIdStr }, System.StringSplitOptions.None);
				
				finalStr += endStrLs[0];
				// If this exact message text was laid out before, the cached positions are reused
				// and nothing is added to emotionIdStrPosDic for this id.
				if(CurChatTypeContianKey(msg, emtionIdStr)){
					SetEmotionPosFromSaveDic(trans, msg, emtionIdStr);
				}else{
					UILabel valueLabel = GetTrans(trans, "value").GetComponent<UILabel>();
					Vector2 size = valueLabel.localSize;
					string string1;
					string subString = getTwoSplitStringOfLast(wait2Compute, emtionIdStr);
					NGUIText.WrapText(finalStr+subString, out string1, true);
					Vector2 string1Size = NGUIText.CalculatePrintedSize(string1);
					// A break that falls before this emoticon puts it on the second line. The y
					// value moves down by half the wrapped height, then back up 15, which is half
					// a 30-unit line. A break after it leaves it on the first line (else branch).
					if(string1.Contains("\n") && string1.IndexOf("\n") < finalStr.Length)
					{
						computeStrPos = Vector2.zero;
						computeStrPos.y -= string1Size.y / 2f;
						computeStrPos.y += 15f;
						int fisrEnterPos = string1.IndexOf("\n");
						NGUIText.WrapText(finalStr.Substring(fisrEnterPos + 1, finalStr.Length - (fisrEnterPos + 1)), out string1, true);
						string1Size = NGUIText.CalculatePrintedSize(string1);
						computeStrPos.x = string1Size.x-34;
					}else{
					NGUIText.WrapText(finalStr, out string1, true);
					string1Size = NGUIText.CalculatePrintedSize(string1);
					// This branch covers an emoticon on a line other than the last of a multi-line
					// message, or any emoticon in a single-line message. If the prefix fits within
					// the full width minus 5, the icon goes right after it, raised 13 for
					// multi-line text or 8 for a single line. For example, a 20-unit prefix in a
					// one-line bubble gives (20, 8).
					if((string1Size.y < appearSize.y && appearSize.y > 30.00f)|| appearSize.y == 30.00f)
					{
						if(string1Size.x <= appearSize.x - 5)
						{
							computeStrPos = Vector2.zero;
							if(finalStr == ""){
								computeStrPos.x = string1Size.x - 5;
							}else{
								computeStrPos.x = string1Size.x;
							}
							if(appearSize.y > 30.00f)
							{
								computeStrPos.y += 13.0f;
							}else{
								computeStrPos.y += 8.0f;
							}
						}else if(firstLine4Backdifferrence == 0){
							//first line overload
							firstLine4Backdifferrence ++;
							computeStrPos = Vector2.zero;
							computeStrPos.x = string1Size.x - appearSize.x - 13;
							computeStrPos.y -= string1Size.y / 2f;
							computeStrPos.y += 0.0f;
							finalStr += "    ";
						}else{
							//other lines overload
							computeStrPos = Vector2.zero;
							computeStrPos.x = string1Size.x - appearSize.x + 5;
							computeStrPos.y -= string1Size.y / 2f;
							computeStrPos.y += 15.0f;
						}
					}else{
						// An emoticon on the last line is measured only from fisrLen, so x is its
						// offset within that line. It sits half the full height down plus 15,
						// which is half a line.
						NGUIText.WrapText(finalStr.Substring(fisrLen,finalStr.Length - fisrLen), out string1, true);
						string1Size = NGUIText.CalculatePrintedSize(string1);
						computeStrPos = Vector2.zero;
						if(firstLine4Backdifferrence == 0){
							computeStrPos.x = string1Size.x + 18;
						}else{
							computeStrPos.x = string1Size.x - 5;
						}
						computeStrPos.y -= appearSize.y / 2f;
						computeStrPos.y += 15.0f;
					}
					}
					emotionIdStrPosDic[emtionIdStr].Add(computeStrPos);
				}
				// Four spaces stand in for the emoticon, as in the label text, so later prefix
				// widths match what the label prints.
				finalStr += "    ";
				wait2Compute = getTwoSplitStringOfLast(wait2Compute, emtionIdStr);
				break;
			}
		}
		
		return (finalStr + wait2Compute);
	}

	/// <summary>
	/// True when any known emoticon id appears anywhere in msg; it controls the layout loop.
	/// </summary>
	private bool msgIsContainOfEmotionId(string msg)
	{
		for(int i = 0; i < m_emotionIdList.Count; ++i)
		{
			if(msg.Contains(m_emotionIdList[i]))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the text after the first occurrence of the id; for "ab#cd" with id "#" this is "cd".
	/// </summary>
	private string getTwoSplitStringOfLast(string msg,string emotionIdStr)
	{
		int appearIndex = msg.IndexOf(emotionIdStr);
		return msg.Substring(appearIndex+emotionIdStr.Length, msg.Length - (appearIndex+emotionIdStr.Length));
	}

	/// <summary>
	/// Creates the icon for every newly computed position and stores each position under the exact
	/// message text, so the same text later skips layout.
	/// </summary>
	private void showEmotionByPosDic(Transform trans, Dictionary<string,List<Vector2>> emotionIdStrPosDic, string msg){
		foreach(string emotionIdStr in emotionIdStrPosDic.Keys){
			List<Vector2> computorStrPosList = emotionIdStrPosDic[emotionIdStr];
			for(int i = 0; i < computorStrPosList.Count; ++i)
			{
				AddEmotionIcoGB(trans, computorStrPosList[i], emotionIdStr);
				addEmotionPosToSaveDic(msg, emotionIdStr, computorStrPosList[i]);
			}
		}
	}

	/// <summary>
	/// Replays cached positions for one id. It assumes CurChatTypeContianKey has already confirmed
	/// that both keys exist.
	/// </summary>
	private void SetEmotionPosFromSaveDic(Transform trans, string msg, string emotionIdStr)
	{
		List<Vector2> computorStrPosList = m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];
		for(int i = 0; i < computorStrPosList.Count; ++i)
		{
			AddEmotionIcoGB(trans, computorStrPosList[i], emotionIdStr);
		}
	}

	/// <summary>
	/// Keeps one position entry per message text, created on first use. Entries are only ever added
	/// here.
	/// </summary>
	private void addEmotionPosToSaveDic(string msg, string emotionIdStr, Vector2 pos)
	{
		if(m_EmotionPosDic.ContainsKey(msg)){
			m_EmotionPosDic[msg].Add(emotionIdStr, pos);
		}else{
			CChatSys.CEmotionItemPosInfo newPosInfo = new CChatSys.CEmotionItemPosInfo(msg);
			newPosInfo.Add(emotionIdStr, pos);
			m_EmotionPosDic.Add(msg, newPosInfo);
		}
	}

	/// <summary>
	/// True only when this message text has cached positions for this particular id.
	/// </summary>
	private bool CurChatTypeContianKey(string msg, string emotionIdStr)
	{
		if(m_EmotionPosDic.ContainsKey(msg)){
			if(m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr)){
				return true;
			}else{
				return false;
			}

		}else{
			return false;
		}
	}

	/// <summary>
	/// Counts occurrences from the length lost by removing them. "ab#ab#" with "#" gives (6 - 4) /
	/// 1 = 2.
	/// </summary>
	private int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
	{
		string subSourceStr = sourceStr.Replace(emotionStr, "");
		return (sourceStr.Length - subSourceStr.Length) / emotionStr.Length ;
	}

	/// <summary>
	/// Parents a new icon under the bubble's emotion_root. pos is shifted by half the sprite size,
	/// then down 7, so pos marks a corner rather than the centre. The sprite name is "faces_" plus
	/// the part of the id after its first 'e'; an id with no 'e' makes splitStr[1] go out of range.
	/// </summary>
	private void AddEmotionIcoGB(Transform parentTrans, Vector2 pos, string emotionIdStr)
	{
        Transform emotionTrans = ((GameObject)ResourceMgr.GetInstantiateAsset (RessType.RT_UIItem,"input_show_emotion_item",RessStorgeType.RST_Never,false,this)).transform;
		emotionTrans.parent = GetTrans(parentTrans, "emotion_root");
		emotionTrans.localScale = Vector3.one;
		Vector3 temp = Vector3.zero;
		Vector2 size = emotionTrans.GetComponent<UISprite>().localSize;
		temp.x = pos.x + size.x / 2;
		temp.y = pos.y + size.y / 2 - 7;
		
		emotionTrans.localPosition = temp;
		char[] splitChar = {'e'};
		string[] splitStr = emotionIdStr.Split(splitChar);
		SetSprite(emotionTrans, "faces_" + splitStr[1]);
	}

	/// <summary>
	/// Returns the text after the first occurrence of splitStr.
	/// </summary>
	private string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
	{
		int index = sourceStr.IndexOf(splitStr);
		return sourceStr.Substring(index + splitStr.Length);
	}


    /// <summary>
    /// Places a label over the object, or over its mount when mounted, using the mount's
    /// headOffsetY. Buildings, NPCs and players reserve room for a title. The text is set and the
    /// label is parented under m_nameRoot. The label then faces the camera angle for the current
    /// scene type.
    /// </summary>
    private void AddNameLabel(SceneObject so, Transform trans)
    {
        SetActive(trans, true);
        Transform offsetTrans = so.transform;
        var hasTitle = false;
        if (so.SceneObjectType == SceneObjectType.Building
            || so.SceneObjectType == SceneObjectType.NPC
            || so.SceneObjectType == SceneObjectType.Player)
        {
            hasTitle = true;
        }
        var hight = 0;
        if (so.MountNow && so.MountSo != null)
        {
            offsetTrans = so.MountSo.transform;
            if (so.MountSo.m_data.m_tableData != null)
            {
                hight = so.MountSo.m_data.m_tableData.headOffsetY;
            }
        }
        SetNameLabelPos(trans, offsetTrans, hasTitle, null, false, hight);
        SetNameLabelText(so, trans, true);
        trans.parent = m_nameRoot;


        if(SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            trans.eulerAngles = SceneManager.Instance.GuildTerrioryNameCameraEular;
        }
        else
        {
            trans.eulerAngles = SceneManager.Instance.MainCityNameCameraEular;
        }

        // The player's own label stays unrotated and moves up to m_nameRoot's parent. Other labels
        // take the name root's layer so the same camera renders them.
        if (trans.name.Contains("Self"))
        {
            trans.eulerAngles = new UnityEngine.Vector3(0, 0, 0);
            m_selfNameTrans = trans;
            trans.parent = m_nameRoot.parent;
        }
        else
        {
            WindowRoot.SetLayer(trans.gameObject, m_nameRoot.gameObject.layer);
        }

        // The previous first-place player's label is drawn at 1.5 times the root scale.
        if (null != so.GetID() && SceneObjectIDType.WorldBossFirst == so.GetID().type)
        {
            trans.localScale = m_nameRoot.localScale * 1.5f;
        }
        else
        {
            trans.localScale = m_nameRoot.localScale;
        }
        // Registers the id in all three collections without duplicates. The stored position starts
        // at y = -10000, out of view, until an update moves it.
        if (!m_nameLabels.ContainsKey(so.GetID()))
        {
            m_nameLabels.Add(so.GetID(), new SceneObjectLabel(so, trans, null, null));
        }
        if (!m_nameLabelList.Contains(so.GetID()))
        {
            m_nameLabelList.Add(so.GetID());
        }
        if (!m_nameLabelPos.ContainsKey(so.GetID()))
        {
            m_nameLabelPos.Add(so.GetID(), new Vector3(0, -10000, 0));
        }
    }

    /// <summary>
    /// height starts at 0, so the inequality tests always pass. Hidden names move to 10000;
    /// otherwise height is the controller height, scaled unless ignoreScale is set. With cc.height
    /// 2 and scale 1.5, a non-player label is placed at the world point 3.2 above the target and
    /// projected to screen.
    /// </summary>
    protected override void SetCharacterNameLabel(Transform target, Transform name, CharacterController cc, bool hidname = false, bool ignoreScale = false, int offsetY = 0)
    {
        float scale = target.transform.localScale.y;
        float height = 0;

        if (hideNames)
        {
            if (height != 10000)
            {
                height = 10000;
            }
        }
        else if (height != cc.height * scale)
        {
            height = ignoreScale ? cc.height : cc.height * scale;
        }

        Vector3 computePos = target.transform.position + new Vector3(0, height + 0.2f, 0);

        // Targets without the Player or mount tag are projected from world to screen with zero
        // rotation, and the method stops there.
        if (target.CompareTag("Player") == false && target.CompareTag(Constants.PLAYER_MOUNT_TAG) == false)
        {
            Vector3 pos = WorldToScreenPos(computePos);
            name.localPosition = pos;
            name.localEulerAngles = Vector3.zero;
            return;
        }
        // The first Player- or mount-tagged target seen is cached as playerTransform.
        if (playerTransform == null)
        {
            playerTransform = target.transform;
        }
        float sh = cc.height * maleHeight;

        // Player-tagged labels keep their x and get y = selfNameHeight * cc.height * maleHeight,
        // plus offsetY, at 1.2 scale.
        name.localScale = Vector3.one * 1.2f;

        Vector3 temp = name.localPosition;
        if (hideNames)
        {
            temp.y = 10000;
        }
        else
        {
            temp.y = selfNameHeight * sh;
        }
        name.localPosition = temp + new Vector3(0, offsetY, 0);
    }

    /// <summary>
    /// NPCs and collection objects get a blue plain name and buildings a green one. Players get the
    /// full title with country, VIP level, guild, title and job. Every other type, including Self,
    /// gets the same full title, and isSelf is true when the rid matches the account.
    /// </summary>
    private void SetNameLabelText(SceneObject so, Transform trans, bool needUpdatePos)
    {
        string name = so.GetName();
        string peerage = CCountrySys.Instance.GetPeerageName(so.GetCountryPeerage());
        int peerageOpenLevel = OpenFunctionAdvanceSys.Instance.GetFunctionByID(506).ConditionLevel;
        if (so.SceneObjectType == SceneObjectType.NPC || so.SceneObjectType == SceneObjectType.Collection)
        {
            SetNameTitle(trans, "<color=#48b4f2>" + name + "</color>", -1, -1, null, -1, -1, -1, needUpdatePos, so.GetID().rid);
        }
        else if (so.SceneObjectType == SceneObjectType.Building)
        {
            SetNameTitle(trans, "<color=#06ff00>" + name + "</color>", -1, -1, null, -1, -1, -1, needUpdatePos, so.GetID().rid);
        }
        else if (so.SceneObjectType == SceneObjectType.Player)
        {
            string guildName = so.GetGuildName();
            name = GetPlayerNameText(name, so.GetCountry(), so.GetID().rid, so.GetLevel());
            SetNameTitle(trans, name, so.GetCountry(), so.GetVipLevel(), guildName, so.GetTitleID(), so.GetCountryJob(), -1f, needUpdatePos, so.GetID().rid);
        }
        else
        {
            string guildName = so.GetGuildName();
            if (so.SceneObjectType == SceneObjectType.Self)
            {
                // The player's own label is moved to this window's camera layer.
                NGUITools.SetLayer(trans.gameObject, m_cameraStruct.m_layer);
            }
            name = GetPlayerNameText(name, so.GetCountry(),so.GetID().rid,so.GetLevel());
            SetNameTitle(trans, name, so.GetCountry(), so.GetVipLevel(), guildName, so.GetTitleID(), so.GetCountryJob(), -1, needUpdatePos, so.GetID().rid, isSelf:(so.GetID().rid == CAccMgr.Instance.RID));
        }
    }

    public void UpdateVipLevel()
    {
    }

    /// <summary>
    /// Hides the label and removes the id from all three collections. An unknown id changes
    /// nothing.
    /// </summary>
    public void DelNameUI(SceneObjectID id)
    {
        if (m_nameLabels.ContainsKey(id))
        {
            SceneObjectLabel so = m_nameLabels[id];
            SetActive(so.m_nameTrans, false);
            m_nameLabels.Remove(id);
        }
        if (m_nameLabelList.Contains(id))
        {
            m_nameLabelList.Remove(id);
        }
        if (m_nameLabelPos.ContainsKey(id))
        {
            m_nameLabelPos.Remove(id);
        }
    }


    /// <summary>
    /// Runs every frame from Update. Labels follow their object or its mount with the mount's head
    /// offset, and bubbles follow their object with no offset. Entries whose scene object is null
    /// are skipped but stay registered.
    /// </summary>
    private void UpdateNameLabel()
    {
        for (int i = 0; i < m_nameLabels.Count; i++)
        {
            SceneObjectLabel so = m_nameLabels.GetValue(i);
            if (!NullUtil.IsNull(so.m_so))
            {
                Transform offsetTrans = so.m_so.transform;
                int offsetY = 0;
                if (so.m_so.MountNow && so.m_so.MountSo != null)
                {
                    if (so.m_so.MountSo.m_data.m_tableData != null)
                    {
                        offsetY = so.m_so.MountSo.m_data.m_tableData.headOffsetY;
                    }
                    offsetTrans = so.m_so.MountSo.transform;
                }
                SetNameLabelPos(so.m_nameTrans, offsetTrans, false, null, false, offsetY);
            }
        }
        for (int i = 0; i < m_playerChatDic.Count; i++)
        {
            SceneObjectLabel so = m_playerChatDic.GetValue(i);
            if (!NullUtil.IsNull(so.m_so))
            {
                SetNameLabelPos(so.m_nameTrans, so.m_so.transform, false, null, false, 0);
            }
        }
    }

    /// <summary>
    /// Rewrites every registered label's text from its scene object's current data.
    /// </summary>
    private void RefreshNameLabel()
    {
        for (int i = 0; i < m_nameLabels.Count; i++)
        {
            SceneObjectLabel so = m_nameLabels.GetValue(i);
            if (!NullUtil.IsNull(so.m_so))
            {
                SetNameLabelText(so.m_so, so.m_nameTrans, true);
            }
        }
    }

    private List<Transform> m_nameTrans = new List<Transform>();
    /// <summary>
    /// Maps each scene object id to its name label; AddNameLabel reuses entries and DelNameUI
    /// removes them.
    /// </summary>
    private TortaDorDictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new TortaDorDictionary<SceneObjectID, SceneObjectLabel>();
	/// <summary>
	/// Emoticon ids found in chat text, loaded by InitChatBubble.
	/// </summary>
	private List<string> m_emotionIdList = new List<string>();
	/// <summary>
	/// At most one chat bubble per scene object. An entry is removed when its tween finishes or a
	/// newer bubble replaces it.
	/// </summary>
	private TortaDorDictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new TortaDorDictionary<SceneObjectID, SceneObjectLabel>();
	/// <summary>
	/// Emoticon layout cache keyed by exact message text, so a repeated message reuses earlier
	/// positions instead of measuring again.
	/// </summary>
	private Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic = new Dictionary<string, CChatSys.CEmotionItemPosInfo>();

    /// <summary>
    /// Ids that have a label, kept in step with m_nameLabels.
    /// </summary>
    protected List<SceneObjectID> m_nameLabelList = new List<SceneObjectID>();
    /// <summary>
    /// Screen position per labelled id, starting at y = -10000 when the label is registered.
    /// </summary>
    protected Dictionary<SceneObjectID, Vector3> m_nameLabelPos = new Dictionary<SceneObjectID, Vector3>();

    Vector3 local = new Vector3(0, 0, 0);

    private delegate void UpdatePerSecondFunc(SceneObjectLabel so);
}
