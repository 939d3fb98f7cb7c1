/*
 * Decides which nearby object gets the player's action button, and runs the client side of
 * entering a scene. Enter checks and records the target scene, ReqEnterScene builds a view-enter
 * request for that scene type, and ReqEnterSceneSuc runs the per-scene success handler. That
 * handler saves scene data, switches game state and registers event and network handlers. The
 * action-button check keeps the chosen object in the self object's m_nearObj and announces changes
 * through UI_Msg_ShowObejectActBtn events. Other handlers react to fishing, peach-eating and
 * view-status messages, and HostGoToNPC walks the player to an NPC, retrying through a coroutine
 * while the NPC is not loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;

/// <summary>
/// 场景管理系统
/// </summary>
public partial class SceneManager : ISystem
{   
    #region UpdateActBtn
    /// <summary>
    /// UpdateActBtn only when in country border or guild territory
    /// </summary>
    private void UpdateActBtn()
    {
        // Outside the country border and the guild territory this returns at once, so the current
        // m_nearObj and the button shown for it stay as they are.
        if(!(RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
           && m_curSceneType != SceneType.GuildTerritory)
            return;

        // The manager array is indexed by SceneObjectType; the Self slot holds the manager that
        // owns the local player's object.
        SceneSelf selfObj = ((SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self]).m_self;
        if (selfObj == null)
            return;

        // An object picked on an earlier call is kept while it stays usable; the early returns
        // below stop any new search, so the button does not jump between objects that are both in
        // reach.
        if (selfObj.m_nearObj != null)
        {
            if(selfObj.m_nearObj is SceneObject)
            {
                SceneObject so = (SceneObject)selfObj.m_nearObj;
                // Reach is m_actRadius plus the object's own radius: with m_actRadius 2 and Radius
                // 1, a distance of 3 keeps the object and 3.5 drops it.
                if (!so.CanClick || m_actRadius + so.Radius < Vector3.Distance(selfObj.transform.position, so.transform.position))
                {
                    // Sending SceneObjectType.None tells the UI to hide the action button before
                    // the search below picks a replacement.
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowObejectActBtn, SceneObjectType.None);
                    if(selfObj.m_nearObj is SceneNPC)
                        ((SceneNPC)selfObj.m_nearObj).CloseNpcClickFx();
                    selfObj.m_nearObj = null;
                }
                else
                    return;
            }
            else if (selfObj.m_nearObj is RTObject)
            {
                RTObject rto = (RTObject)selfObj.m_nearObj;
                // For a real-time object the same reach rule applies, and it is also dropped when
                // its GameObject is inactive or it can no longer be clicked.
                if(rto != null && !rto.gameObject.activeSelf || !rto.CanClick || m_actRadius + rto.Radius < Vector3.Distance(selfObj.transform.position, rto.transform.position))
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowObejectActBtn, SceneObjectType.None);
                    selfObj.m_nearObj = null;
                }
                else
                    return;
            }
            else
            {
                // A near object of any other type is always dropped and the button hidden.
                selfObj.m_nearObj = null;
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowObejectActBtn, SceneObjectType.None);
            }
        }

        // now no objects near, check other
        if (selfObj.m_nearObj == null)
        {
            // check near NPC
            CheckShowObjectActBtn(selfObj, SceneObjectType.NPC, SceneObjectType.NPC);

            // check near Building
            CheckShowObjectActBtn(selfObj, SceneObjectType.Building, SceneObjectType.NPC);

            // check near Collection
            CheckShowObjectActBtn(selfObj, SceneObjectType.Collection, SceneObjectType.Collection);

            // check near RTMonster
            CheckShowRTMonsterActBtn(selfObj);
        }
    }
    
    /// <summary>
    /// Scans one manager's objects in m_objectsKey order and takes the first clickable one within
    /// reach as m_nearObj; soEType is the button type sent to the UI, which is why buildings show
    /// the NPC button. It does nothing when something was already picked, so the call order in
    /// UpdateActBtn sets priority: NPC, building, collection, then real-time objects.
    /// </summary>
    private void CheckShowObjectActBtn(SceneSelf self, SceneObjectType soType, SceneObjectType soEType)
    {
        if (self.m_nearObj != null)
            return;

        // A missing manager for this type is skipped and the later checks still run.
        SceneObjectManager om = m_sceneObjectMgrArray[(int)soType];
        if (om == null)
            return;

        for (int i = 0; i < om.m_objectsKey.Count; i++)
        {
            SceneObject so;
            // Keys with no matching entry in SceneObjects are skipped.
            if (om.SceneObjects.TryGetValue(om.m_objectsKey[i], out so))
            {
                // In the guild territory only objects with RID 25 can be picked; all others are
                // skipped.
                if(m_curSceneType == SceneType.GuildTerritory && so.RID != 25)
                    continue;
                
                if (so.CanClick && m_actRadius + so.Radius >= Vector3.Distance(self.transform.position, so.transform.position))
                {
                    // m_nearObj is set before deciding whether to show the button, so a RID 25
                    // object whose button stays hidden still blocks the remaining checks and is
                    // kept on later calls while in reach.
                    self.m_nearObj = so;
                    bool showsoEType = true;
                    if (so.RID == 25)
                    {
                        if (null != GuildSys.Instance)
                        {
                            // For RID 25 the button is shown only while GuildSys reports the peach
                            // party open; with no GuildSys it is never shown.
                            showsoEType = GuildSys.Instance.IsPeachPartyOpen();
                        }
                        else
                        {
                            showsoEType = false;
                        }
                    }
                    if (showsoEType)
                    {
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowObejectActBtn, soEType, so);
                    }
                    
                    return;
                }
            }
        }
    }
    
    /// <summary>
    /// Same first-match rule as CheckShowObjectActBtn, applied to the real-time mineral, gift box
    /// and guild collection objects from RealTimeMonsterSys.
    /// </summary>
    private void CheckShowRTMonsterActBtn(SceneSelf self)
    {
        if (self.m_nearObj != null)
            return;
        // A fresh list is built on every call; the order of the three AddRange calls is the order
        // of preference when several are in reach.
        List<GameObject> tempList = new List<GameObject>();
        tempList.AddRange(RealTimeMonsterSys.Instance.GetRTGameObjectsByType(RTObjectMainMgr.RTObjectType.Mineral));
        tempList.AddRange(RealTimeMonsterSys.Instance.GetRTGameObjectsByType(RTObjectMainMgr.RTObjectType.GiftBox));
        tempList.AddRange(RealTimeMonsterSys.Instance.GetRTGameObjectsByType(RTObjectMainMgr.RTObjectType.GuildCollection));

        for (int i = 0; i < tempList.Count; i++)
        {
            // Entries without an RTObject component are skipped.
            RTObject rto = tempList[i].GetComponent<RTObject>();
            if(rto != null && rto.CanClick && Vector3.Distance(self.transform.position, tempList[i].transform.position) <= rto.Radius + m_actRadius)
            {
                self.m_nearObj = rto;
                EventSys.Instance.AddEvent(EEventType.UI_Msg_ShowObejectActBtn, SceneObjectType.RTMonster, rto);
                return;
            }
        }
    }

    /// <summary>
    /// Forwards a click to the SceneObject component when the GameObject has one; other GameObjects
    /// are ignored.
    /// </summary>
    protected virtual void OnObjectClicked(GameObject go)
    {
        SceneObject so = go.GetComponent<SceneObject>();
        if (!NullUtil.IsNull(so))
        {
            so.OnClicked();
        }
    }
    #endregion
    
    /// <summary>
    /// True on a left mouse press in this frame, or when the first touch has just ended; a touch
    /// that is still held does not count.
    /// </summary>
    private bool HasInput()
    {
        if(Input.GetMouseButtonDown(0))
            return true;
        if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
            return true;
        return false;
    }

    #region enter scene

    /// <summary>
    /// Enter the specified scene, will req scene detail when not login.
    /// </summary>
    public void Enter(SceneType scene, /*not really enter a scene*/bool isTrueEnter = true, int guildType = 0, bool isMainCity = false)
    {
        // Re-entering the current scene is refused and only logged.
        if (m_curSceneType == scene)
        {
            Debug.LogError("already in scene: " + scene);
            return;
        }

        // A second Enter for the scene already being entered is refused; m_curEnteringSceneType
        // records the pending target.
        if (scene == m_curEnteringSceneType)
        {
            Debug.LogError("already entering scene: " + scene);
            return;
        }
        m_curEnteringSceneType = scene;

        if (null != GuildSys.Instance)
        {
            // Any peach eating in progress is stopped before leaving the current scene.
            GuildSys.Instance.BreakEatPeach(true);
        }
        
        if(CCountryBorderPVPSys.Instance != null
           && scene != SceneType.CountryBorder
           && scene != SceneType.CountryWangCheng
           && scene != SceneType.CountryEnemyWangCheng
           && scene != SceneType.CountryMonsterMap
           && scene != SceneType.CountryEnumyMonsterMap
           && scene != SceneType.CountryNanTianMen
           && scene != SceneType.GuildTerritory
           && scene != SceneType.TeamFubenMap)
        {
            // CountryMapID is cleared when the target is outside the country-border family of
            // scenes, the guild territory and the team fuben map; entering one of those keeps it.
            CCountryBorderPVPSys.Instance.CountryMapID = 0;
        }
        // The optional arguments go through unchanged; only some branches in ReqEnterScene read
        // them.
        ReqEnterScene(scene, isTrueEnter, guildType, isMainCity);
    }

    /// <summary>
    /// Written by ReqEnterScene when entering the guild territory, from its isMainCity argument.
    /// </summary>
    public bool IsFromMainCity
    {
        get { return m_isFromMainCity; }
        set { m_isFromMainCity = value; }
    }
    
    /// <summary>
    /// Wraps m_guildType, which ReqEnterGuildTerritory also writes after sending its request.
    /// </summary>
    public int GuildType
    {
        get
        {
            return m_guildType;
        }
        set
        {
            m_guildType = value;
        }
    }
    
    /// <summary>
    /// Scene types without a case here send no request and leave m_curEnteringSceneType set to the
    /// requested scene.
    /// </summary>
    private void ReqEnterScene(SceneType scene, bool isTrueEnter = true, int guildType = 0, bool isMainCity = false)
    {
        switch (scene)
        {
            case SceneType.WorldBoss:
                ReqEnterWorldBoss();
                break;
			case SceneType.MainCity:
                ReqEnterMainCity();
                break;
            case SceneType.GuildWar_AttackCity:
                // With isTrueEnter false no message is sent and the success path runs at once with
                // a null package; the attack-city handler takes that as a sign to build scene
                // items without saved data.
                if (isTrueEnter)
                {
                    var body = new CSPackageBody();
                    body.viewEnterReq = new CSActivityViewEnter();
                    // Both guild war branches share the Guild War system's room data and the same
                    // ENTER_VIEW command; the failure callback gets the original body.
                    body.viewEnterReq.screen = CGuildWarSys.Instance.GetRoomIndex();
                    GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, body, msg => ReqEnterSceneSuc(msg, scene), () => ReqEnterSceneFailed(scene, body), true, false, null, true, false);
                }
                else
                {
                    ReqEnterSceneSuc(null, scene);
                }
                break;
            case SceneType.GuildWar_Battle:
                {
                    var body = new CSPackageBody();
                    body.viewEnterReq = new CSActivityViewEnter();
                    body.viewEnterReq.screen = CGuildWarSys.Instance.GetBattleRoomIndex();
                    // Server coordinates are scaled by 100 and the server y takes the world z.
                    // Here the cast binds before the multiply, so a born x of 12.7 is sent as
                    // 1200.
                    body.viewEnterReq.x = (int)CGuildWarSys.Instance.GetBattleOwnBornPosByType().x * 100;
                    body.viewEnterReq.y = (int)CGuildWarSys.Instance.GetBattleOwnBornPosByType().z * 100;
                    GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, body, msg => ReqEnterSceneSuc(msg, scene), () => ReqEnterSceneFailed(scene, body), true, false, null, true, false);
                }
                break;
            case SceneType.GuildTerritory:
                // The territory request reads guildType itself; IsFromMainCity is set right after
                // the request is sent.
                ReqEnterGuildTerritory(guildType);
				IsFromMainCity = isMainCity;
                break;
        }
    }

    /// <summary>
    /// 请求进入主城
    /// </summary>
    public void ReqEnterMainCity()
    {
		// No request is sent unless the account passes VerifyAccount.
		if(!CAccMgr.Instance.VerifyAccount())
            return;
        CSPackageBody body = new CSPackageBody();
        body.viewEnterReq = new CSActivityViewEnter();
        body.viewEnterReq.screen = 4;
        // Coordinates are scaled by 100 and 0.5 is added before truncating, so x 1.236 becomes 124
        // and x 1.234 becomes 123.
        body.viewEnterReq.x = (int)(CAccMgr.Instance.m_pos.x * 100f + 0.5f);
        body.viewEnterReq.y = (int)(CAccMgr.Instance.m_pos.y * 100f + 0.5f);
        body.viewEnterReq.z = (int)(CAccMgr.Instance.m_pos.z * 100f + 0.5f);
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, body,
			msg => { ReqEnterSceneSuc(msg, SceneType.MainCity); },
			() => { ReqEnterSceneFailed(SceneType.MainCity, body); }, false, false, null, true, true);
    }
    
    /// <summary>
    /// 请求进入世界BOSS
    /// </summary>
    public void ReqEnterWorldBoss()
    {
        if(!CAccMgr.Instance.VerifyAccount())
            return;
        CSPackageBody body = new CSPackageBody();
        body.viewEnterReq = new CSActivityViewEnter();
        body.viewEnterReq.screen = 1;
        
        // The player position from the running world boss game is used when that game type is
        // active; otherwise fixed coordinates already in server units are sent.
        CWorldbossGameType state = GameState.instance.m_currentGame as CWorldbossGameType;
        if (state != null)
        {
            Vector3 vPosition = state.GetPlayerPosition();
            body.viewEnterReq.x = (int)(vPosition.x * 100f + 0.5f);
            body.viewEnterReq.y = (int)(vPosition.y * 100f + 0.5f);
            body.viewEnterReq.z = (int)(vPosition.z * 100f + 0.5f);
        }
        else
        {
            body.viewEnterReq.x = 300;
            body.viewEnterReq.y = 6500;
            body.viewEnterReq.z = -8700;
        }
        
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, body, 
			msg => { ReqEnterSceneSuc(msg, SceneType.WorldBoss); },
			() => { ReqEnterSceneFailed(SceneType.WorldBoss, body); }, false, false, null, true, true);
    }
    
    /// <summary>
    /// 请求进入水莲洞
    /// </summary>
    public void ReqEnterGuildTerritory(int guildType)
    {
        // Without guild info no request is sent and m_guildType is left unchanged.
        if (GuildSys.Instance.getGuildInfo() == null)
        {
            return;
        }
        
        CSPackageBody body = new CSPackageBody();
        body.viewEnterReq = new CSActivityViewEnter();
        // The screen sent is the guild's own territoryId instead of a fixed value.
        body.viewEnterReq.screen = GuildSys.Instance.getGuildInfo().territoryId;
        // The stored born point is used only when m_bornPoints holds more than five entries;
        // otherwise x, y and z keep their defaults. Unlike the other requests these values are
        // cast without scaling by 100.
        if (m_bornPoints != null && m_bornPoints.Count > 5)
        {
            body.viewEnterReq.x = (int)m_bornPoints[SceneType.GuildTerritory].x;
            body.viewEnterReq.y = (int)m_bornPoints[SceneType.GuildTerritory].y;
            body.viewEnterReq.z = (int)m_bornPoints[SceneType.GuildTerritory].z;
            
        }
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, body,
			msg => { ReqEnterSceneSuc(msg, SceneType.GuildTerritory); },
			() => { ReqEnterSceneFailed(SceneType.GuildTerritory, body); }, false, false, null, true, true);
        m_guildType = guildType;
    }
    
    /// <summary>
    /// Central success path for every scene request. It checks the scene again in case it was
    /// entered meanwhile, fires SelfLeaveScene at once so the previous scene's handlers tear down
    /// first, closes the transfer windows, then runs the per-scene handler from
    /// m_onReqEnterSceneSuc.
    /// </summary>
    private void ReqEnterSceneSuc(SCPackage msg, SceneType scene)
    {
        if (m_curSceneType == scene)
        {
            Debug.LogError("already in scene: " + scene);
            return;
        }
        
		EventSys.Instance.AddEventNow(EEventType.SelfLeaveScene, null);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_npc_ui_window, false, 0, "");
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_tip_ui_window, false, 0, "");
        // m_willEnterScene names the target only while the per-scene handler runs; m_curSceneType
        // still holds the old scene at that point.
        m_willEnterScene = scene;
        if (!NullUtil.IsNull(m_onReqEnterSceneSuc[scene]))
        {
            m_onReqEnterSceneSuc[scene].Invoke(msg, scene);
        }
        // The guild territory does not set m_curSceneType here; every other scene does, after its
        // handler has run.
        if(scene != SceneType.GuildTerritory)
            m_curSceneType = scene;
        m_willEnterScene = SceneType.None;
    }
    
    /// <summary>
    /// World boss entry saves the server's scene data, builds scene items and the mount, then
    /// subscribes to leave, click-forbid and other players' enter, leave and move messages.
    /// </summary>
    private void OnReqEnterWorldBossSuc(SCPackage msg, SceneType scene)
    {
        SaveSceneData(msg);
        CreateSceneItem(true, SceneType.WorldBoss);
        CreteSelfMountInGameState();
        // 侦听场景中玩家的进入和离开
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) => HandleForbidClickObject((bool)p1));
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);

        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        // Zeroing m_lastSyncSelfPositionTime resets the timer used for position sync in the new
        // scene.
        m_lastSyncSelfPositionTime = 0;
    }
    
    /// <summary>
    /// Runs its setup only once until ResetEnterState clears EnterMainCitySuc, so repeated
    /// successes do not register the handlers twice.
    /// </summary>
    private void OnReqEnterMainCitySuc(SCPackage msg, SceneType scene)
    {
        if (EnterMainCitySuc == false)
        {
            SaveSceneData(msg);
            // The game state changes through an event; scene setup continues in OnEnterScene when
            // EnterStateFinish fires.
            EventSys.Instance.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.MainCityState, "maincity");
            EventSys.Instance.AddHander(EEventType.EnterStateFinish, OnEnterScene);
            EventSys.Instance.AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
            EventSys.Instance.AddHander(EEventType.DradeRa_Msg_FishSceneEnable, HostStartFish);
            EventSys.Instance.AddHander(EEventType.DradeRa_Msg_ToFishPlace, SelfToFishPlace);
            EventSys.Instance.AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) => HandleForbidClickObject((bool)p1));
            EventSys.Instance.AddHander(EEventType.PlayerLevelUp, OnSelfLevelUp);

            AddPlayerEnterNet();

            m_lastSyncSelfPositionTime = 0;
            EnterMainCitySuc = true;
        }
    }

    /// <summary>
    /// Subscribes to other players' enter, leave and move messages and to view-status changes;
    /// shared by the main city and guild territory handlers.
    /// </summary>
    public void AddPlayerEnterNet()
    {
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_VIEW_STATUS, OnChangePlayerViewState);
    }
	
	/// <summary>
	/// Clears both once-only flags so the next main city or guild territory success runs its full
	/// setup again.
	/// </summary>
	public void ResetEnterState()
	{
		EnterGuildTerritorySuc = false;
		EnterMainCitySuc = false;
	}
    
    /// <summary>
    /// Switches to the guild territory game state, with setup continuing in OnEnterTerritory on
    /// EnterStateFinish. View-status messages are routed to the peach-eating handler before
    /// AddPlayerEnterNet also registers OnChangePlayerViewState for that command.
    /// </summary>
    public void OnReqEnterGuildTerritorySuc(SCPackage msg, SceneType scene)
    {
        EventSys.Instance.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.GuildTerritoryState, "shuiliandong");
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, OnEnterTerritory);
        EventSys.Instance.AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_VIEW_STATUS, OnPlayerEatPeachStateChange);
        
        SaveSceneData(msg);

        AddPlayerEnterNet();
		EnterGuildTerritorySuc = true;
    }

    private void OnSelfLevelUp(EEventType eventID, object param1, object param2)
    {
	    // param2 carries the new level as a boxed int; the scene colliders are rebuilt for it.
	    int selfLevel = (int)param2;
	    CreateSceneCollider(selfLevel);
    }
    
    private void OnReqEnterGuildWarAttackCitySuc(SCPackage msg, SceneType scene)
    {
        // A null package comes from the isTrueEnter false path in ReqEnterScene: nothing is saved
        // and scene items are built with false.
        if (msg != null)
        {
            SaveSceneData(msg);
            CreateSceneItem(true, scene);
        }
        else
        {
            CreateSceneItem(false, scene);
        }
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) => HandleForbidClickObject((bool)p1));
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        m_lastSyncSelfPositionTime = 0;
    }
    
    private void OnReqEnterGuildWarBattleSuc(SCPackage msg, SceneType scene)
    {
        // With a null package the save is skipped, but scene items are still built with true,
        // unlike the attack-city handler.
        if (msg != null)
        {
            SaveSceneData(msg);
        }
        CreateSceneItem(true, scene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ForbidClickObject, (eventId, p1, p2) => HandleForbidClickObject((bool)p1));

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ENTER_NOTIFY, OnPlayerEnter);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, OnPlayerLeave);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_MOVE, OnPlayerMove);
        
        EventSys.Instance.AddEventNow(EEventType.HideExtraJostickTrans, null);
        m_lastSyncSelfPositionTime = 0;
    }

    #endregion

    #region Fish

    public void LoadFishDataFromeNet(SCPackage msg)
    {
        // The stored fish info is replaced only when the package, its body and fishDataRsp are all
        // present; otherwise the previous value stays.
        if (msg != null && msg.body != null && msg.body.fishDataRsp != null)
        {
            m_CurFishInfo = msg.body.fishDataRsp;
        }
    }
    
    private void ResetFinishData()
    {
        // Sends a fish-data request with no body; this callback does nothing with the reply.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_FISH_DATA, null, msg =>
        {

        }, null, false, false, null, false, false);
    }

    public bool CheckFishRedPoint()
    {
        // Shows the red point when fishing is unlocked for the player's level and attempts remain,
        // or when team fuben is unlocked and its system reports NeedPoint.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Juxianzhuang) && m_CurFishInfo != null && m_CurFishInfo.surplus_times > 0)
        {
            return true;
        }
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben) && CTeamFuBenSys.Instance.NeedPoint)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the last info stored by LoadFishDataFromeNet, which may be null.
    /// </summary>
    public SCFishDataRsp GetFishData()
    {
        return m_CurFishInfo;
    }

    private void OnChangePlayerViewState(SCPackage msg)
    {
        // View-status changes from other players are handled only in the main city.
        if (Instance.m_curSceneType != SceneType.MainCity)
        {
            return;
        }
        ScenePlayerManager playerManager = m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager;
        // Mount movement is handed over before the status is applied, so a player who starts
        // watching continues from the mount's last position.
        HandleMountMoveInfoBeforeStartFish(msg.body.viewStatusRsp.rid, msg.body.viewStatusRsp.status);
        // The collecting status goes to the collect display; every other status is treated as a
        // fishing state.
        if (msg.body.viewStatusRsp.status == (int)viewStatus.viewStatus_collecting)
        {
            playerManager.ChangePlayerCollectStatus(msg.body.viewStatusRsp.rid, msg.body.viewStatusRsp.statusData);
        }
        else
        {
            playerManager.PlayerFishEnable(msg.body.viewStatusRsp.rid, msg.body.viewStatusRsp.status, 1);
        }
    }

    private void HandleMountMoveInfoBeforeStartFish(long rid, int fishStatus)
    {
        // Only the watching status moves anything; a player whose mount is not loaded is left
        // alone.
        if (fishStatus == (int)viewStatus.viewStatus_watching)
        {
            SceneObjectID mountId = new SceneObjectID
            {
                rid = rid,
                type = SceneObjectIDType.Mount
            };
            SceneObject mountObject = m_sceneObjectMgrArray[(int)SceneObjectType.Mount].GetSceneObject(mountId);
            if (mountObject == null)
            {
                return;
            }
            // The mount's positions are copied into a new list before HandleMountStausPlayerChange
            // runs, so the list read below is the one from before that call.
            List<Vector3> mountPosDataList = new List<Vector3>((mountObject as SceneMount).m_positions);
            
            HandleMountStausPlayerChange(rid, false);

            if (mountPosDataList.Count > 0)
            {
                SceneObjectID playerId = new SceneObjectID
                {
                    rid = rid,
                    type = SceneObjectIDType.Player
                };
                SceneObject playerObject = m_sceneObjectMgrArray[(int)SceneObjectType.Player].GetSceneObject(playerId);
                if (playerObject == null)
                {
                    return;
                }
                (playerObject as ScenePlayer).AddPos(mountPosDataList[mountPosDataList.Count - 1], false);
            }
        }
    }

    /// <summary>
    /// Forwards peach-eating view-status messages to the player manager, when there is one.
    /// </summary>
    private void OnPlayerEatPeachStateChange(SCPackage msg)
    {
        ScenePlayerManager playerManager = m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager;
        if (playerManager != null)
        {
            playerManager.ShowOtherPlayerEatPeachAnim(msg.body.viewStatusRsp.rid, msg.body.viewStatusRsp.status, msg.body.viewStatusRsp.statusData);
        }
    }
    
    private void SelfToFishPlace(EEventType eventID, object param1, object param2)
    {
        // The local player is dismounted first so the walk to the fishing spot starts on foot.
        if (MountSys.Instance.m_selfOnMount)
        {
            HandleMountStausSelfChange(false, false);
            MountSys.Instance.m_selfOnMount = false;
        }
        SceneSelfManager selfManger = m_sceneObjectMgrArray[(int)SceneObjectType.Self] as SceneSelfManager;
        Vector3 targetPos = selfManger.ToFishPlaceLine();
        // Vector3.zero means no target was found, and no position is sent.
        if (targetPos != Vector3.zero)
        {
            SendPos(targetPos);
        }
    }

    private void HostStartFish(EEventType eventID, object param1, object param2)
    {
        // Both parameters must be boxed ints; anything else is ignored.
        if (!(param1 is int) || !(param2 is int))
        {
            return;
        }
        
        int fishStatus = (int) param1;
        int isReset = (int)param2;
        // The local position is synced before the status change is applied.
        SyncSelfPosition(); // 同步自己坐标

        // Watching hides other players and mounts, giving up shows them again, fishing dismounts
        // the local player; the self fish animation below is updated for every status.
        if (fishStatus == (int)viewStatus.viewStatus_watching)
        {
            ScenePlayerManager playerManager = m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager;
            playerManager.ShowOrHidenPlayers(false);
            SceneMountManager mountManager = m_sceneObjectMgrArray[(int)SceneObjectType.Mount] as SceneMountManager;
            mountManager.ShowOrHidenMounts(false);
        }
        else if (fishStatus == (int)viewStatus.viewStatus_giveUp)
        {
            ScenePlayerManager playerManager = m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager;
            playerManager.ShowOrHidenPlayers(true);
            FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet);
            
            SceneMountManager mountManager = m_sceneObjectMgrArray[(int)SceneObjectType.Mount] as SceneMountManager;
            mountManager.ShowOrHidenMounts(true);
        }
        else if (fishStatus == (int)viewStatus.viewStatus_fishing)
        {
            HandleMountStausSelfChange(false, false);
        }
        
        SceneSelfManager selfManger = m_sceneObjectMgrArray[(int)SceneObjectType.Self] as SceneSelfManager;
        selfManger.EnableSelfFishAnimation(fishStatus, isReset);
    }

  private void HandleStartMainCityPrepare(EEventType eventID, object param1, object param2)
  {
      // Skipped at the country border and when no parameter is given.
      if(RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
          return;
      
	    if(param1 == null)
	    {
		    return;
	    }
	    SyncSelfPosition(); // 同步自己坐标
	    if(player != null)
	    {
		    // param1 is passed on as an int.
		    player.StartMainCityPrepare((int)param1);
	    }
  }

  #endregion
  
	private void HostGoToNPC(EEventType eventID, object param1, object param2)
	{
		// param1 is the NPC rid as an int and param2 an Action<bool> callback; both casts throw
		// for other types.
		var npcRid = (int)param1;
	  TaskNPCSys.Instance.gotoNPCid = npcRid;
	  SyncSelfPosition(); // 同步自己坐标
	  SceneObjectID objId = new SceneObjectID {rid = npcRid, type = SceneObjectIDType.OtherNPC};
	  var npcObj = (SceneNPC) Instance.GetManager<SceneNPCManager>().GetSceneObject(objId);
      // When the NPC is not loaded yet, any running search is stopped and a new one started, so
      // only one search is active at a time.
      if (null == npcObj)
      {
          if (null != m_findNpcCo)
          {
              StopCoroutine(m_findNpcCo);
          }
          m_findNpcCo = StartCoroutine(FindNPCCoroutine(objId, (Action<bool>)param2));
          return;
      }

      Vector3 npcPos;
      float distance;
      // At the country border the walk target is the NPC itself, and the stop distance is 0.2
      // below reach so the player lands inside it: with Radius 1 and m_actRadius 2 the stop
      // distance is 2.8. Already in reach, the callback runs with true at once.
      if (RealTimePVPSys.Instance.CheckIsCountryBorder())
      {
          Vector3 playerPos = ((SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self]).m_self.transform.position;
          npcPos = npcObj.transform.position;
          distance = npcObj.Radius + m_actRadius;
          if (TortaDorTools.Get2DDistance(playerPos, npcPos, TortaDorTools.AxleType.y) > distance)
          {
              CountryBorderHostGotoPos(npcPos, distance - 0.2f, (Action<bool>) param2);
          }
          else
          {
              ((Action<bool>) param2)(true);
          }
      }
      else
      {
          // Elsewhere the player walks to a point beside the NPC from NearestLeftOrRightPos.
          Vector3 targetPos = NearestLeftOrRightPos(npcObj.transform);
          HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, targetPos, param2);
      }
	}

  /// <summary>
  /// Looks the NPC up once per second, at most five times. On a find it walks there with the same
  /// rules as HostGoToNPC; it gives up without calling cb when the NPC never appears or
  /// IsSelfNavMove reports true. m_findNpcCo is cleared on every exit.
  /// </summary>
  private IEnumerator FindNPCCoroutine(SceneObjectID objId, Action<bool> cb)
  {
      int cnt = 0;
      while (true)
      {
          // The count is checked before waiting, so the fifth failed lookup ends the search after
          // about five seconds.
          if (cnt >= 5)
          {
              m_findNpcCo = null;
              yield break;
          }
          yield return new WaitForSeconds(1);
          var npcObj = (SceneNPC) GetManager<SceneNPCManager>().GetSceneObject(objId);
          ++cnt;
          if (null != npcObj)
          {
              if (IsSelfNavMove())
              {
                  m_findNpcCo = null;
                  yield break;
              }
              if (RealTimePVPSys.Instance.CheckIsCountryBorder())
              {
                  Vector3 playerPos = ((SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self]).m_self.transform.position;
                  Vector3 npcPos = npcObj.transform.position;
                  float distance = npcObj.Radius + m_actRadius;
                  if (TortaDorTools.Get2DDistance(playerPos, npcPos, TortaDorTools.AxleType.y) > distance)
                  {
                      CountryBorderHostGotoPos(npcPos, distance - 0.2f, cb);
                  }
                  else
                  {
                      cb(true);
                  }
              }
              else
              {
                  Vector3 targetPos = NearestLeftOrRightPos(npcObj.transform);
                  HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, targetPos, cb);
              }
              m_findNpcCo = null;
              yield break;
          }
      }
  }
  
  private Vector3 NearestLeftOrRightPos(Transform targetTrans)
  {
      // Returns the player's own position when already within talk distance plus 0.2 of the
      // target, so no walk is needed.
      Vector3 playerPos = ((SceneSelfManager) m_sceneObjectMgrArray[(int) SceneObjectType.Self]).m_self.transform.position;
      if (TortaDorTools.Get2DDistance(playerPos, targetTrans.position, TortaDorTools.AxleType.y) <
          TaskNPCSys.Instance.m_npcTalkDist + 0.2f)
      {
          return playerPos;
      }
      Vector3 diffVect = playerPos - targetTrans.position;
      Vector3 dirVect;
      // The sign of the rotation's y component tells which side of the target's facing the player
      // is on; the random angle of up to 45 degrees keeps the point on that same side.
      if (Quaternion.FromToRotation(targetTrans.forward, diffVect).y > 0)
      {
          dirVect = Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 45f), Vector3.up) * targetTrans.forward;
      }
      else
      {
          dirVect = Quaternion.AngleAxis(UnityEngine.Random.Range(0f, -45f), Vector3.up) * targetTrans.forward;
      }

      // The point lies exactly m_npcTalkDist from the target: with a talk distance of 2 it is 2
      // units away, within 45 degrees of the target's forward.
      return targetTrans.position + TaskNPCSys.Instance.m_npcTalkDist * dirVect;
  }

  public float GetLodScale(int profession)
  {
      // Professions 1 and 3 give 0.31, 2 and 4 give 0.28, and any other value keeps 0.5.
      float lodScale = 0.5f;
      switch (profession)
      {
          case 1:
              lodScale = 0.31f;
              break;
          case 2:
              lodScale = 0.28f;
              break;
          case 3:
              lodScale = 0.31f;
              break;
          case 4:
              lodScale = 0.28f;
              break;
      }
      
      return lodScale;
  }
}
