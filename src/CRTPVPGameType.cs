/*
 * Runs the real-time PVP mode for four subtypes: solo, battlefield, country border and team fuben.
 * RealTimePVPSys.m_currentRTPTPType decides how the in-scene phase, pets and quit text behave.
 * InitPlayerDone registers the local player with RealTimePVPSys. On country-border maps it also
 * creates other players and the king statue, sets the camera, opens windows and enters the
 * matching sub-map. InsceneOver sets the level time limit, opens the windows for the subtype,
 * marks the level normal and restores the frame rate. GameUpate creates the level monsters once,
 * at batch 1 pass 1.
 */
using UnityEngine;
using tools;

public class CRTPVPGameType : CBaseGameType
{
	protected override void InitGameTypeData()
	{
		base.InitGameTypeData ();
        // m_finishload stays false until InsceneOver sets it.
        m_finishload = false;
		m_ApearNext = false;
        m_FinishLoading = true;
	}

    public override void InitGameScene()
    {
        base.InitGameScene();
        m_gameTool.InitRTPVPSafeAreaDoor();
    }

	protected override void ResetData ()
	{
		// Only the called-card ID list is reset; nothing else is cleared.
		m_gameTool.m_hasCallCardIDLs.Clear();
	}

    void SetCamera()
    {
        // When no team fuben map is active, only the camera point whose m_id equals GetCameraID is
        // used. Inside a team fuben, the first PT_CountryCameraPoint is taken.
        bool getCameraMap = true;
        if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
        {
            getCameraMap = false;
        }
        tools.MapData.ReqMap reqmap = LoadingState.m_reqmap;

        for (int i = 0; i < reqmap.m_mapItemList.Count; i++)
        {
            tools.MapData.ReqMapItem mapItem = reqmap.m_mapItemList[i];
            if (mapItem.m_pointType == (int)PointType.PT_CountryCameraPoint)
            {
                if (getCameraMap == false || mapItem.m_id == CCountryBorderPVPSys.Instance.GetCameraID())
                {
                    FollowCamera.m_CameraPosition = new Vector3(mapItem.m_CameraPosition.x, mapItem.m_CameraPosition.y, mapItem.m_CameraPosition.z);
                    // Only pitch and yaw are copied; roll is forced to 0.
                    FollowCamera.m_CameraEulerAngles = new Vector3(mapItem.m_CameraEulerAngles.x, mapItem.m_CameraEulerAngles.y, 0f);
                    // The first matching point wins. If none matches, FollowCamera keeps its
                    // previous static values.
                    break;
                }
            }
        }
    }
	protected override void InitPlayerDone(CPlayer player)
	{
		base.InitPlayerDone (player);
		// With a null player, all the setup below is skipped.
		if(player != null)
		{
			RealTimePVPSys.Instance.m_player = player;
			RealTimePVPSys.Instance.m_playerController = player.GetComponent<PlayerController>();
			RealTimePVPSys.Instance.m_data.UpdateSelfData(player, player.GetComponent<PlayerController>(), player.gameObject);
            RealTimePVPSys.Instance.InitSelf(false);
      
			CAutoFocusTarget.m_playerTarget.Add(player.gameObject);
            EventSys.Instance.AddEventNow(EEventType.ChangeAutoAttackType, false);

			// The block below runs only on country-border maps.
			if (RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
                CCountryBorderPVPSys.Instance.InitOtherPlayer();
                KingStatueSys.Instance.CreatureKingStatue_FromSvr( true, false);
                SetCamera();
                // Team fuben opens the window with 1 and every other case with 2.
                if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_ui_window, RessType.RT_FightWindow, true, 1);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_ui_window, RessType.RT_FightWindow, true, 2);
                }

                // The checks run in order: team fuben, then IsInBorder, IsInNanTianMen,
                // IsInMonsterMap, and finally the private area. The first true condition decides
                // which sub-map is entered.
                if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
                {
                    SceneManager.Instance.OnEnterTeamFubenMap(m_gameTool.GetPlayerGB(), CCountryBorderPVPSys.Instance.CountryMapID);
                }
                else if (CCountryBorderPVPSys.Instance.IsInBorder)
                {
                    SceneManager.Instance.OnEnterCountryPublicArea(m_gameTool.GetPlayerGB(), CCountryBorderPVPSys.Instance.CountryMapID);
                }
                else if (CCountryBorderPVPSys.Instance.IsInNanTianMen)
                {
                    //南天门
                    SceneManager.Instance.OnEnterCountryNanTianMenMap(m_gameTool.GetPlayerGB(), CCountryBorderPVPSys.Instance.CountryMapID);
                }
                else if (CCountryBorderPVPSys.Instance.IsInMonsterMap)
                {                 
                    // This branch alone passes CountryMapID minus 10 instead of CountryMapID.
                    SceneManager.Instance.OnEnterCountryMonsterMap(m_gameTool.GetPlayerGB(), CCountryBorderPVPSys.Instance.CountryMapID-10);
                }
                else
                {
                    SceneManager.Instance.OnEnterCountryPrivateArea(m_gameTool.GetPlayerGB(), CCountryBorderPVPSys.Instance.CountryMapID);
                }

                if (RealTimeTeamFubenSys.Instance.CurFightFubenMap == null)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_render_texture_ui_window,true,0,"");
                }


                m_gameTool.InitCountryPortal();

                RealTimeMonsterSys.Instance.EnterCreateObjectsNow();
			}

			// One-shot transfer position, where Vector3.zero means no position. A mounted player
			// moves the mount instead of itself. Both flags are then cleared so a later init does
			// not reapply the position.
			if (RealTimePVPSys.Instance.CheckIsCountryBorder() && CCountryBorderPVPSys.Instance.IsCountryTransfer && CCountryBorderPVPSys.Instance.CountryWarBornPos != Vector3.zero)
			{
				if (player.MountSo != null)
					player.MountSo.transform.position = CCountryBorderPVPSys.Instance.CountryWarBornPos;
				else
			  		player.transform.position = CCountryBorderPVPSys.Instance.CountryWarBornPos;
				CCountryBorderPVPSys.Instance.IsCountryTransfer = false;
				CCountryBorderPVPSys.Instance.CountryWarBornPos = Vector3.zero;
			}
		}
	}

    protected override void PreloadPlayerSounds()
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            // The two wang cheng scene types use main-city sounds unless the guard HP title is
            // shown. Every other case loads battle-scene sounds.
            if (SceneManager.Instance.m_curSceneType == SceneType.CountryWangCheng ||
                SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
            {
                if (CountryWarSys.Instance.CheckShowGuardHPTitle() == false)
                {
                    SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
                }
                else
                {
                    SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
                }
                return;
            }
        }

        SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
    }

    public override void InitGameOver()
    {
        // For battle-war matches that have a main camera, its culling mask is replaced with a
        // fixed value.
        if (RealTimePVPSys.Instance.CheckIsBattleWar() && Camera.main != null)
        {
            Camera.main.cullingMask = -2146435073;
        }

        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        // If the server already holds a non-zero position for this account's RID,
        // PlayerInSceneOver is raised at once and the base InitGameOver is skipped.
        if (playerData != null && playerData.m_svrPos != Vector3.zero)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInSceneOver);
            return;
        }

        base.InitGameOver();
    }

	protected override void InsceneOver ()
	{
		base.InsceneOver ();
        // Every subtype gets the solo challenge time first; the solo case then assigns the same
        // value again.
        CBaseGameType.m_levelLimitTime = CSoloPvpSys.Instance.GetSingleChallengeTime();

		m_finishload = true;
        switch (RealTimePVPSys.Instance.m_currentRTPTPType)
        {
            case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
                CBaseGameType.m_levelLimitTime = CSoloPvpSys.Instance.GetSingleChallengeTime();
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rtpvp_ui_window, RessType.RT_FightWindow, true, 0);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_BattleSetCamera, false);
                break;
            case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, 0);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 0, "new_pvp_play_ui_window");

                // If a battle result has already arrived, it is raised now and the connection is
                // closed. Otherwise m_GameOver is reset to false.
                if (CBattlePVPSys.Instance.m_BattleResult != null)
                {
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_Result, CBattlePVPSys.Instance.m_BattleResult);
                    RealTimePVPSys.Instance.CloseConnect();
                }
                else
                    CBattlePVPSys.Instance.m_GameOver = false;

                break;
            // Country border and team fuben share the same setup.
            case RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder:
            case RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben:
                CountryBoderInsceneOverCommonSet();
                break;
        }
        // The steps from here on apply to every subtype after its own setup.
        EventSys.Instance.AddEvent(EEventType.RTPVP_SelfReady);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);

        CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        // A weapon-change status of 1 for this account switches the weapon in battle and updates
        // the button background.
        if (data != null && data.GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange) == 1)
        {
            EventSys.Instance.AddEventNow(EEventType.ChangeWeaponBtnBg);
            EquipSys.Instance.SwitchWeaponInBattle(true);
        }

        // 回复帧数
        GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);
	}

    void CountryBoderInsceneOverCommonSet()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 3);
        // The resurgence window is queued for preload. The callback registers it as a Lua window
        // once the asset is ready.
        CPreloadSys.Instance.AddRTWindowItem("country_resurgence_ui_window", RessType.RT_FightWindow, delegate()
        {
            TortaDorWindowMgr.Instance.InitWindowDic( TortaDorWindowEnum.luaWindow , RessType.RT_FightWindow , RessStorgeType.RST_Never
                                                  ,"country_resurgence_ui_window");
        });
        //创建关卡怪物和玩家逻辑
        RealTimeMonsterSys.Instance.PlayerInSceneNow = true;
        TortaDorWindowMgr.Instance.RecoveryWindow();
        RealTimePVPSys.Instance.m_data.UpdatePlayerHeadLabel();
        CountryWarSys.Instance.CheckNeedOpenCountryWarAssistWindow();
        CountryWarSys.Instance.CheckNeedOpenDeclare();
        RealTimeTeamFubenSys.Instance.RegisterReadyTimer();
    }
	protected override void HandleLimitTimeOver ()
	{
	}
	
	protected override void HandleFinishLoad ()
	{
		base.HandleFinishLoad ();
	}

    public override bool CheckNeedInitPet()
    {
        // Battlefield gets no pet. Country border, team fuben and solo get one. Any other subtype
        // defers to the base rule.
        switch (RealTimePVPSys.Instance.m_currentRTPTPType)
        {
            case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
                return false;
            case RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder:
            case RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben:
                return true;
            case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
                return true;
            default:
                return base.CheckNeedInitPet();
        }
    }

    public override int GetQuitTextID()
    {
        // Only battlefield uses its own quit text ID; every other subtype uses the base one.
        switch (RealTimePVPSys.Instance.m_currentRTPTPType)
        {
            case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
                return base.GetQuitTextID();
            case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
                return 182036;
            default:
                return base.GetQuitTextID();
        }
    }

	public override void GameUpate()
	{
		base.GameUpate ();

        // Moving the batch to 2 right after InitMonster keeps this branch from running again on
        // later updates.
        if (m_state.batch == 1 && m_state.pass == 1)
        {
            m_gameTool.InitMonster();
            setCurrentState(m_state.batch + 1, m_state.pass);
        }
    }

	public override void Leave ()
	{
		base.Leave();
	}

	public override bool CheckCanPause ()
	{
		// Pausing is never allowed in this mode.
		return false;
	}


}
