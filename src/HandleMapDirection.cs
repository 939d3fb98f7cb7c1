/*
 * Map panel that shows the current map name and the player's coordinates, refreshed each
 * UpdatePerSecond tick, and turns clicks on named buttons into travel. Most buttons map to a
 * ResMapDirection row, which GoToPos turns into a destination scene and position and passes to
 * SceneManager after a short delay. Other buttons walk to an NPC, enter the guild territory or
 * return to the main city. Each travel path that gets past its checks closes this window and,
 * where needed, stops navigation, auto-goal and auto-attack before moving.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class HandleMapDirection : WindowRoot 
{
	/// <summary>
	/// Minimum player level for scene 4 destinations; it stays 1 until CreateWindow reads it from
	/// the constants table.
	/// </summary>
	private int m_enterMonsterMaplv = 1;

    private Transform _m_coordinateTrans = null;
    /// <summary>
    /// Looked up on first use and cached; a failed lookup is retried on the next access.
    /// </summary>
    Transform m_coordinateTrans
    {
        get 
        {
            if (null == _m_coordinateTrans)
            {
                _m_coordinateTrans = GetTrans("coordinate");
            }
            return _m_coordinateTrans;
        }
    }

	protected override void CreateWindow ()
	{
		base.CreateWindow ();
		SetLabelText ();
		m_enterMonsterMaplv = (int)ConstantsData.GetValue(501538);
	}

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open, false, false, false, -1);
		base.InitWindow (open, state);
	
		if (open)
		{
			InitWindowDetail(state);
		}
	}

	protected override void UpdatePerSecond ()
	{
		base.UpdatePerSecond ();
		RefreshCoordinate ();
	}

    private void RefreshCoordinate()
    {
        Vector3 pos = GetSelfPos();
        // x and z are cast to int, which truncates toward zero, so a position of (12.7, 5, -3.4)
        // shows as (12,-3).
        SetLabel(m_coordinateTrans, "[26d4df]".LinkString(this.GetMapName(), " (", (int)(pos.x), ",", (int)(pos.z), ")"));
    }

	private void InitWindowDetail(int pos)
	{
		// Opening the map hides the task NPC window.
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.task_npc_ui_window,false);
        RefreshCoordinate();
        SetNotActiveTrans();
	}

	void SetNotActiveTrans()
	{
		bool isGuildUnion = false;
		
		if(null != GuildSys.Instance)
		{
			// labei1, the guild territory entry, is shown only to players in a guild.
			isGuildUnion = GuildSys.Instance.GetSelfGuildID() > 0;
		}
		
		SetActive(GetTrans("labei1"),isGuildUnion);
	}

    private void SetLabelText()
	{
	}

	protected override void HandleWidgetClick (GameObject gb)
	{
		if (null == gb) {
			return;
		}

		base.HandleWidgetClick (gb);
        if (null == gb)
            return;
		
		
		string name = gb.name;

		// Each region uses its own block of table ids (10001+, 20001+, 30001+): slots 1-3 and 5 go
		// to table rows, and slot 4 walks to an NPC.
		switch (name)
		{
            case "jinling1":
			{
                GoToPos(10001);
				break;
			}
            case "jinling2":
			{	
                GoToPos(10002);
				break;
			}
            case "jinling3":
			{
                GoToPos(10003);
				break;
			}
			case "jinling4":
			{
                GoToNpc(201);
				break;
			}
            case "jinling5":
            {
                GoToPos(10004);
                break;
            }
            case "chiyan1":
			{
                GoToPos(20001);
                break;
			}
            case "chiyan2":
			{
                GoToPos(20002);
                break;
			}
            case "chiyan3":
			{
                GoToPos(20003);
                break;
			}
            case "chiyan4":
			{
                GoToNpc(202);
                break;
			}
            case "chiyan5":
            {
                GoToPos(20004);
                break;
            }
            case "qingqiu1":
            {
                GoToPos(30001);
                break;
            }
            case "qingqiu2":
            {
                GoToPos(30002);
                break;
            }
            case "qingqiu3":
            {
                GoToPos(30003);
                break;
            }
            case "qingqiu4":
            {
                GoToNpc(203);
                break;
            }
            case "qingqiu5":
            {
                GoToPos(30004);
                break;
            }
			case "labei1":
			{
				EnterScene(SceneType.GuildTerritory);
				break;
			}
			case "labei3":
			{
                GoToMainCity();
				break;
			}
			// labei2 goes to table row 40002; labei3 may fall back to row 40001 inside
			// GoToMainCity.
			case "labei2":
			{
                GoToPos(40002);
				break;
			}
			// bg and btn_hide both close the window.
			case "bg":
			case "btn_hide":
			{
				InitWindow(false);
				break;
			}
		}
	}

    private void EnterScene(SceneType sceneType)
    {
        if (null == SceneManager.Instance)
        {
            return;
        }

        // Entering the guild territory is refused with a tip while fighting on the country border.
        if (sceneType == SceneType.GuildTerritory && 
            RealTimePVPSys.Instance.CheckIsCountryBorder() &&
            SceneManager.Instance.IsInFighttStatus())
        {
            ShowTips(TextData.GetText(61));
            return;
        }

        // If the player is already in the target scene, a notice is shown instead of entering
        // again.
        if (sceneType == SceneManager.Instance.m_curSceneType)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(2000117);
            HandleErrorWindow.m_yesTextID = 2000116;
            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.error_ui_window,
                RessType.RT_CommonWindow,
                true,
                cbIndex: 0);
            return;
        }


        // Any running auto-navigation is stopped first.
        if (SceneManager.Instance.IsSelfNavMove())
        {
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);  
        }

        // The window closes before the scene change is requested.
        InitWindow(false);
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
            EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
        }
        // The last argument is true only when leaving from the main city.
        SceneManager.Instance.Enter(sceneType, 
                                    true,
                                    0,
                                    SceneManager.Instance.m_curSceneType == SceneType.MainCity);

    }

    private void GoToMainCity()
    {
        // During real-time PVP the main city is reached by moving to table row 40001 instead of
        // switching scene.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            GoToPos(40001);
            return;
        }

        EnterScene(SceneType.MainCity);
    }

    private void GoToNpc(int npcId)
    {
        ResNPC npcTable = ResourceSys.Instance.GetEntry<ResNPCList>(npcId) as ResNPC;
        // The NPC's scene type comes from its table row and is compared with the current scene.
        SceneObjectData.SceneType npcScene = (SceneObjectData.SceneType)(npcTable.scenetype);
        
        SceneObjectData.SceneType curScene = SceneManager.Instance.GetSceneObjectDataType();

        // The move is delayed by 0.3 s, or by 3 s while fighting.
        float delay = 0.3f;
        if (SceneManager.Instance.IsInFighttStatus())
        {
            delay = 3;
        }

        // In a different scene, navigation data is cleared and a path stop is queued before the
        // delayed move event; during real-time PVP, auto-goal and auto-attack are interrupted
        // first.
        if (curScene != npcScene)
        {
            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
                EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
            }

            SceneManager.Instance.SelfNavData = null;
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_StopSearchPath, 1);

            TimerSys.Instance.AddTimerEventByLeftTime(
                delegate
                {
                    EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, npcId);
                },
                delay);
        }
        else
        {
            // In the same scene, ReturnToMainCity on the window manager runs first, then the same
            // delayed move event follows.
            TortaDorWindowMgr.Instance.ReturnToMainCity();

            TimerSys.Instance.AddTimerEventByLeftTime(
                delegate
                {
                    EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, npcId);
                },
                delay);
        }

        InitWindow(false);
    }

	private void GoToPos(int listid)
	{
        ResMapDirection mapTable = ResourceSys.Instance.GetEntry<ResMapDirectionList>(listid) as ResMapDirection;
        // An unknown row id does nothing and leaves the window open.
        if (null == mapTable)
        {
            return;
        }

        Vector3 pos = new Vector3(mapTable.x, mapTable.y, mapTable.z);
        SceneObjectData.SceneType destScene = SceneObjectData.SceneType.None;
        // Scene codes: 1 is a country camp, own or other depending on whether the row's country
        // matches the player's; 2 is the border; 3 is the main city; 4 is a monster camp; any
        // other code leaves destScene as None.
        if (mapTable.scene == 1)
        {
            bool isMianCounty = mapTable.country == CAccMgr.Instance.CountryType;
            destScene = isMianCounty ? SceneObjectData.SceneType.CountryMainCamp : SceneObjectData.SceneType.CountryElseCamp;
        }
        else if (mapTable.scene == 2)
        {
            destScene = SceneObjectData.SceneType.CountryBorder;
        }
        else if (mapTable.scene == 3)
        {
            destScene = SceneObjectData.SceneType.MainCity;
        }
        else if (mapTable.scene == 4)
        {
            // Scene 4 has two gates: players below m_enterMonsterMaplv get a tip naming that
            // level, and missing assets open the download window. Both return with the window
            // still open.
            if (CAccMgr.Instance.Level < m_enterMonsterMaplv)
            {
                WindowRoot.ShowTips(TextData.GetText(2000309, new string[] { m_enterMonsterMaplv.ToString() }));
                return;
            }

            if (!DownLoadSys.Instance.CheckIsAssetsReady())
            {
                DownLoadSys.Instance.ShowSelectDownloadWindow();
                return;
            }

            bool isMianCounty = mapTable.country == CAccMgr.Instance.CountryType;
            destScene = isMianCounty ? SceneObjectData.SceneType.MonsterMainCamp : SceneObjectData.SceneType.MonsterElseCamp;
        }

        // Once past the checks the window closes and current movement and auto actions are
        // stopped.
        InitWindow(false);
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
            EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
        }

        if (SceneManager.Instance.IsSelfNavMove())
        {
            SceneManager.Instance.SelfNavData = null;
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_StopSearchPath, 1);
            
        }

        float delay = 0.3f;
        if (SceneManager.Instance.IsInFighttStatus())
        {
            delay = 3;
        }



        // After the delay, SceneManager moves to the destination, passing the row's country along.
        TimerSys.Instance.AddTimerEventByLeftTime(
            delegate
            {
                SceneManager.Instance.HandleMoveToScene(destScene, pos, null, mapTable.country);
            },
            delay);
       
	}

    private string GetMapName()
    {
        // Fixed texts name the main city and the guild territory; any other state uses the border
        // system's country name.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
        {
            return TextData.GetText(590104);
        }
        else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            return TextData.GetText(590105);
        }
        else 
        {
            return CCountryBorderPVPSys.Instance.CountryName;
        }
    }

    private Vector3 GetSelfPos()
    {
        // Main city and guild territory positions come from SceneManager; elsewhere the mount's
        // transform is used when mounted, otherwise the player's.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState  ||
            GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            return SceneManager.Instance.GetSelfPos();
        }

        Transform self = null;
        if (null != CPlayer.GetSelf() &&
            null != CPlayer.GetSelf().m_player &&
            null != CPlayer.GetSelf().m_player.MountSo)
        {
            self = CPlayer.GetSelf().m_player.MountSo.transform;
        }
        else 
        {
            self = CPlayer.GetSelfTransform();
        }


        if (null != self)
        {
            // This is localPosition, so the coordinates are relative to the transform's parent.
            return self.localPosition;
        }

        // With no transform found the result is (0,0,0), which shows as (0,0).
        return new Vector3(0, 0, 0);
    }
	
	
}
