/*
 * Shows the three stages of the guild city picked in the main guild window. For each stage it
 * shows progress, status and icon, and it also shows the city's total progress and today's fight
 * count. Opening the window runs InitWindowDetail, which copies the stage list and city index from
 * GuildSys into fields before any drawing, so every drawing helper depends on that order. A start
 * button stores its 1-based stage number in GuildSys and opens the third window. A progress event
 * redraws one stage row and the total bar while the window is active, and boss stages also get a
 * 3D model seen by a per-row camera on a layer claimed once per opening.
 */
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;
using tortador;

public class HandleGuildFuBenSecWindow : TopBarRoot
{
	/// <summary>
	/// Layer used for boss models and their cameras. -1 means no layer has been claimed yet, and
	/// InitWindowDetail resets it so each opening claims one again for its first boss model.
	/// </summary>
	private int m_heroLayer = -1;

    /// <summary>
    /// Stages of the current city. Entries 0 to 2 back the rows "wanfa1" to "wanfa3", so the
    /// drawing code expects at least three entries.
    /// </summary>
    private List<GuildSys.CGuildFuBenLevel> m_levelList;
    private int m_curCityIndex;
    public override void InitWindow(bool open = true, int state = 0)
    {
        // Camera set-up runs before base.InitWindow. Detail drawing only happens when opening, so
        // a call with open false only closes.
        InitCamera(open, true, -1, false);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // Registered once when the window is created. The window's GameObject is looked up by
        // name, and the stage is redrawn only when that object exists and is active, so events
        // that arrive while the window is closed are ignored. p1 carries the 1-based stage number.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenLevelFresh, (eventId, p1, p2) =>
        {
            if( GameObject.Find("guild_fuben_sec_ui_window")!=null && GameObject.Find("guild_fuben_sec_ui_window").activeSelf) HandleGuildFuBenRefreshPush((int)p1);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_GuildFuBenHaveOtherStart, (eventId, p1, p2) =>
        {
        });
    }

    private void InitWindowDetail(int state)
    {
		m_heroLayer = -1;

        // GetWindowPara has to run first, because every later step reads m_levelList and
        // m_curCityIndex.
        GetWindowPara();
        initWindowPara();
        showFightTimePara();
        InitTopBar();
    }

    private void GetWindowPara()
    {
        m_levelList = GameRoot.GetGameSystem<GuildSys>().getLevelListOfCurrentSelectCity();
        m_curCityIndex = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
    }

    void initWindowPara()
    {
        // The window title uses the first stage's name.
        SetLabel(GetTrans("label_tittle"), m_levelList[0].m_name);

        // Total progress is a 0 to 100 percentage, but the slider takes a 0 to 1 fraction, so 45
        // is shown as "45%" with the slider at 0.45.
        float totalRatio = GameRoot.GetGameSystem<GuildSys>().getTotalRatioOfSingleCity(m_curCityIndex);
        SetLabel(GetTrans(GetTrans("zongjindu"), "label_num"), TextData.GetText(100377, totalRatio.ToString() + "%"));
        SetSlider(GetTrans("zongjindu"), totalRatio / 100.0f);

        // i runs from 1 to 3, which matches the one-based widget names and the stage numbers the
        // start buttons send.
        for (int i = 1; i <= 3; i++)
            LevelItemShow(i);
    }

    void LevelItemShow(int i)
    {
        Transform levelTrans = GetTrans("wanfa" + i);
        // All three button labels are rewritten on each of the three calls, and the result does
        // not depend on i.
        ShowBtnLabel();
        ShowProgress(levelTrans, i);
        ShowLevelStatus(i);
        ShowLevelIcon(levelTrans, i);
    }

    void ShowBtnLabel()
    {
        SetLabel(GetTrans(GetTrans("btn_start1"), "label_wanfa1"), TextData.GetText(400155));
        SetLabel(GetTrans(GetTrans("btn_start2"), "label_wanfa2"), TextData.GetText(400156));
        SetLabel(GetTrans(GetTrans("btn_start3"), "label_wanfa3"), TextData.GetText(400157));
    }

    void ShowProgress(Transform levelTrans, int i)
    {
        // Stage i reads list entry i - 1. For example, stage 2 at 60 percent shows "60%" with the
        // slider at 0.6.
        SetLabel(GetTrans(levelTrans, "label_percent"), m_levelList[i - 1].m_curFinishPercent + "%");
        SetSlider(GetTrans(levelTrans, "wanfa_progress"), m_levelList[i - 1].m_curFinishPercent / 100.0f);
    }

    void ShowLevelIcon(Transform levelTrans, int i) 
    {
        // Only the three known level types change the row. Any other value leaves the boss marker
        // and icon as they were.
        switch (m_levelList[i - 1].m_gameType)
        {
            case (int)GuildConstProtect.eLevelType.sign:
                SetActive(GetTrans(levelTrans, "boss"), false);
                SetSprite(GetTrans(levelTrans, "ico"), "ico_guild_fubenview1");
                break;
            case (int)GuildConstProtect.eLevelType.nor:
                SetActive(GetTrans(levelTrans, "boss"), false);
                SetSprite(GetTrans(levelTrans, "ico"), "ico_guild_fubenview2");
                break;
            case (int)GuildConstProtect.eLevelType.boss:
                SetActive(GetTrans(levelTrans, "boss"), true);
                SetSprite(GetTrans(levelTrans, "ico"), "ico_guild_fubenview3");
                // The model is built only when the row has a "cardModelRoot". Without it, the row
                // just shows the boss marker and icon.
                if (GetTrans(levelTrans, "cardModelRoot") != null)
                {
                    InitCardModel(levelTrans, m_levelList[i - 1].m_bossImage);
                }
                break;
        }
    }

	void InitCardModel(Transform ItemTrans, string modeName)
	{
		// Runs as a coroutine because a model that is not yet under the root is created only after
		// a short wait.
		StartCoroutine(DelayInitCardModel(ItemTrans, modeName));
	}
	
	IEnumerator DelayInitCardModel(Transform ItemTrans, string modeName)
	{	
		Transform root = GetTrans(ItemTrans, "cardModelRoot");

		// Every active child is hidden first, so that only the requested model stays visible when
		// the root already holds models from earlier draws.
		for(int i = 0, n = root.childCount; i < n; ++i)
		{
			Transform child = root.GetChild(i);
			
			if(child.gameObject.activeSelf)
			{
				SetActive(child, false);
			}
		}
		
		Transform model = root.Find(modeName);
		
		// A model found by name is reused. Otherwise one is instantiated, parented under the root
		// with zeroed position and rotation and unit scale, and renamed to modeName so that the
		// next Find locates it instead of loading it again.
		if (model == null)
		{
			// Waits for the length of the last frame's delta time before instantiating.
			yield return new WaitForSeconds(Time.deltaTime);
			
			model = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, modeName, RessStorgeType.RST_Never, false, this)).transform;
            // The root is scaled by half the screen height, so a height of 720 gives 360 on each
            // axis, while the model keeps a unit local scale.
            GetTrans(ItemTrans, "cardModelRoot").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * Vector3.one;
			
			model.parent = GetTrans(ItemTrans, "cardModelRoot");
			model.localPosition = Vector3.zero;
			model.localScale = Vector3.one;
			model.localEulerAngles = Vector3.zero;
			
			model.name = modeName;
		}
		
		SetActive(model, true);

        // A free layer is claimed once and then reused for every boss row in the same opening.
        if( m_heroLayer == -1 )
        {
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        }
       
		// The layer is applied to the row's "uiPlayerPrefab" object, not directly to the model
		// transform.
		SetLayer(GetTrans(ItemTrans, "uiPlayerPrefab").gameObject, m_heroLayer);
		
		Camera camera = GetTrans(ItemTrans,"cardCamera").camera;
		// The row camera draws one depth above this window's camera and culls everything except
		// the claimed layer. For example, layer 9 gives the mask 1 << 9 = 512.
		TortaDorTools.SetCameraDepth(camera, m_cameraStruct.m_depth + 1);
		camera.cullingMask = 1 << m_heroLayer;
	}

    void ShowLevelStatus(int index)
    {
        Transform levelTrans = GetTrans("wanfa" + index);
        Transform btnTrans = GetTrans("btn_start" + index);
        GuildSys.CGuildFuBenLevel levelInfo = m_levelList[index - 1];
        Transform txtFightTitleTrans = GetTrans(levelTrans, "txt_fight_title");
        Transform txtFinishTitleTrans = GetTrans(levelTrans, "txt_finish_title");

        string title = GameRoot.GetGameSystem<GuildSys>().getWindowTitleByStage(levelInfo.m_gameType);

        // Both titles are hidden first, and then exactly one is shown by the branch below.
        SetActive(txtFightTitleTrans, false);
        SetActive(txtFinishTitleTrans, false);

        // A stage at 100 percent or more counts as finished: the tick is shown, the start button
        // is hidden and the prefixed finish title appears. Below 100, the button and the fight
        // title are shown instead.
        if (levelInfo.m_curFinishPercent >= 100)
        {
            SetActive(GetTrans(levelTrans, "ico_mark"), true);
            SetActive(btnTrans, false);
            SetActive(txtFinishTitleTrans, true);
            SetLabel( txtFinishTitleTrans, "[19d42b]" + GameRoot.GetGameSystem<GuildSys>().changeStringToVectical(title));
        }
        else
        {
            SetActive(GetTrans(levelTrans, "ico_mark"), false);
            SetActive(btnTrans, true);
            SetActive(txtFightTitleTrans, true);
            SetLabel(txtFightTitleTrans, GameRoot.GetGameSystem<GuildSys>().changeStringToVectical(title));
        }
    }

    void showFightTimePara()
    {
        // Today's count from GuildSys is formatted through a text template.
        SetLabel(GetTrans("txt_figth_time_num"), "[19d42b]" + TextData.GetText(100378, GameRoot.GetGameSystem<GuildSys>().getTodayFightTime().ToString()));

        // The add-time button is shown only when GuildSys reports that buying more attempts is
        // possible.
        if (GameRoot.GetGameSystem<GuildSys>().CheckAddTimeBtnIsCanWork())
        {
            SetActive(GetTrans("btn_add_time"), true);
        }
        else
        {
            SetActive(GetTrans("btn_add_time"), false);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick stop here, before the base handler runs.
        if( !CheckBtnCanClick(gb,false) ) return;
        base.HandleWidgetClick(gb);

        // Widgets are told apart by their GameObject name.
        string quest_id = gb.name;

        switch (quest_id)
        {
            case "reward":
                ShowRewardTipsWindow( gb.transform );
                break;
            case "btn_close":
                InitWindow(false, 0);
                break;
            case "btn_start1":
                // The stage number stored here is what the third window reads back through
                // getSelectStage.
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_third_ui_window, true);
                break;
            case "btn_start2":
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(2);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_third_ui_window, true);
                break;
            case "btn_start3":
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(3);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_third_ui_window, true);
                break;
            case "btn_rank":
                // The rank window always opens with stage 1 selected.
                GameRoot.GetGameSystem<GuildSys>().setSelectStage(1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_rank_ui_window, true);
                break;
            case "btn_add_time":
                // The error window's static text and OK callback are set before it is opened, so
                // the prompt shows this content, and confirming it sends a request to buy one
                // attempt.
                HandleErrorWindow.m_contentStr = TextData.GetText(100382, ((int)ConstantsData.GetValue(220012)).ToString());
	            HandleErrorWindow.m_okCallBack = (p1, p2) =>
	            {
		            sendBuyFightTimeReq(1);
	            };
	
		        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
                break;
        }
    }

    void sendBuyFightTimeReq(int time)
    {
        CSPackageBody body = new CSPackageBody();
        CSGuildPworldBuytimesReq req = new CSGuildPworldBuytimesReq();

        req.times = time;

        body.guildPworldBuytimesReq = req;

        // Only when the response arrives is the local count raised by time, the label and button
        // redrawn, and UI_Msg_GuildFuBenBuyTime raised for other listeners.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES, body, (msg) =>
        {
            GameRoot.GetGameSystem<GuildSys>().AddTodayFightTime( time );

            showFightTimePara();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenBuyTime, null, null);
        });
    }

    void ShowRewardTipsWindow(Transform trans)
    {
        string title = TextData.GetText(103014);
        // The reward table key is built from the city index, so city 3 gives 301.
        int subjectId = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex() * 100 + 1;
        ResGongHuiMap resInfo = (ResGongHuiMap)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGongHuiMapList>(subjectId); 
        List<GuildReward> rewardInfo = new List<GuildReward>();
        List<RewardItem> rewardList = new List<RewardItem>();
        rewardInfo = resInfo.breakReward;
        
        // Each break reward becomes a RewardItem with its id, its count and 0 as the third
        // argument.
        for( int i = 0 ; i < rewardInfo.Count ; i++ )
        {
            RewardItem itemInfo = new RewardItem(rewardInfo[i].id , rewardInfo[i].num, 0);
            rewardList.Add(itemInfo);
        }

        // The reward data goes into the shared temp pool under ETD_GuildFuben, and the tips type
        // is set before the tips window opens so that the window can read both.
        CFubenRewardData _cardInfo = new CFubenRewardData(trans, rewardList, title);
        UITempDataPool.InsetData(EnumUITempData.ETD_GuildFuben, _cardInfo);
        HandleRewardTipsWindow.CurRewardTipsEnum = RewardTipsEnum.GuildFuben;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, true);
    }

    /// <summary>
    /// 战斗进度更新push
    /// </summary>
    void HandleGuildFuBenRefreshPush(int stage)
    {
        // Reverses the greyed and disabled state that HandleGuildFuBenHaveOtherStartPush applies
        // to this stage's button.
        Transform btn = GetTrans("btn_start" + stage);
        SetGray(btn, false);
        btn.GetComponent<BoxCollider>().enabled = true;

        // Redraws only the row for the pushed stage, using the data in m_levelList.
        LevelItemShow( stage );

        // Hides that row's fighting overlay.
        Transform otherFightTrans = GetTrans("wanfa" + stage);
        SetActive(GetTrans(otherFightTrans, "fighting_root"), false);

        // The total bar is recomputed from GuildSys in the same way as in initWindowPara.
        float totalRatio = GameRoot.GetGameSystem<GuildSys>().getTotalRatioOfSingleCity(m_curCityIndex);
        SetLabel(GetTrans(GetTrans("zongjindu"), "label_num"), TextData.GetText(100377, totalRatio.ToString() + "%"));
        SetSlider(GetTrans("zongjindu"), totalRatio / 100.0f);
    }

    /// <summary>
    /// 别人挑战push
    /// </summary>
    void HandleGuildFuBenHaveOtherStartPush(int stage)
    {
        // Greys the stage's button and turns off its collider so it cannot be clicked, then shows
        // the fighting overlay with two text lines.
        Transform fightingRoot = GetTrans(GetTrans("wanfa" + stage), "fighting_root");
        Transform btn = GetTrans("btn_start" + stage);

        SetGray(btn, true);
        btn.GetComponent<BoxCollider>().enabled = false;

        SetActive(fightingRoot, true);
        SetLabel(GetTrans(fightingRoot, "txt_content"),  TextData.GetText(400158) + "\n" + TextData.GetText(400159) );
    }
}
