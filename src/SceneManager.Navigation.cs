/*
 * Handles the local player's navigation requests. Each handler resolves a target (portal building,
 * system area, NPC, collection, real-time monster, king statue or plain position) to a scene. If
 * the target is in the current scene, the player walks there through HostGoToPos or
 * CountryBorderHostGotoPos; otherwise a CrossSceneNavData is stored in SelfNavData and the
 * transition stored in m_crossSceneNavMap for the current/destination pair runs. After a load,
 * StartContinueCrossSceneNav waits until loading is over, reads SelfNavData and either walks to
 * the target or takes the next hop. SelfNavData is the state shared by all of these, so it is set
 * before a transition runs and cleared when a route is invalid or a wrapped arrival callback
 * fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using System;


public partial class SceneManager : ISystem
{
    #region 事件_寻路
    // 前往建筑
    // 两个参数，1:建筑id，2:回调函数。回调函数参数是bool，true表示到达
    void HostGoToBuilding(EEventType eventID, System.Object param1, System.Object param2)
    {
        // param1 is unboxed straight to int, so callers must pass a boxed int. The same id is the
        // key for PortalMap first and m_sysAreas second.
        int sys = (int)param1;
        // The portal branch wins: if the id has a non-null PortalMap entry, the area branch is
        // skipped even when m_sysAreas also holds the id.
        if (PortalMap.ContainsKey(sys) && PortalMap[sys] != null)
        {
			// On arrival this fires the portal-trigger event for the same id. In this branch the
			// caller's param2 callback is not passed on.
			Action<bool> cbb = (bool suc) =>
            {
                if (suc)
                {
                    EventSys.Instance.AddEventNow(EEventType.Country_Portal_Trigger, sys);
                }
            };

            // A building-typed SceneObjectID with the same rid finds the live SceneBuilding, whose
            // Radius becomes the stop distance.
            SceneObjectID id = new SceneObjectID();
            id.rid = sys;
            id.type = SceneObjectIDType.Building;

            SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
            if (building != null)
            {
                // With a live building the player stops at its radius around the portal position.
                // Without one, HostGoToPos walks to the exact position with stop distance 0.
                CountryBorderHostGotoPos(PortalMap[sys].position, building.Radius, cbb);
            }
            else
            {
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, PortalMap[sys].position, cbb);
            }
        }
        else if (m_sysAreas.ContainsKey(sys) && m_sysAreas[sys] != null)
		{
			// Area branch: show the click effect, then walk toward one stored point of the area,
			// picked at random.
			EventSys.Instance.AddEventNow(EEventType.ShowClickBuildingEffect, sys);
            SceneSelfManager selfMgr = (SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self];

            if (selfMgr != null)
            {
                if (selfMgr.m_self != null && selfMgr.m_self.transform != null)
                {
                    Vector3 selfPos = selfMgr.m_self.transform.position;
                    // Random.Range with int bounds excludes the maximum, so the index falls in
                    // 0..Count-1. An empty list yields 0, which the list indexer rejects.
                    int id = UnityEngine.Random.Range(0, m_sysAreas[sys].Count);
                    Vector3 buildingPos = m_sysAreas[sys][id];
                    Vector3 sub = buildingPos - selfPos;
                    Vector3 forward = sub.normalized;
                    // The point lies MoveToBuidlingMinDistacne short of the area point on the line
                    // from the player. For example, player (0,0,0), point (10,0,0) and distance 3
                    // give (7,0,0).
                    Vector3 right = buildingPos - forward * MoveToBuidlingMinDistacne;
                    // The distance ignores the y axis. If the player is already within the minimum
                    // distance, the target becomes the player's own position instead of a point
                    // pulled back toward them.
                    if (TortaDorTools.Get2DDistance(selfPos, buildingPos, TortaDorTools.AxleType.y) > MoveToBuidlingMinDistacne)
                        buildingPos = right;
                    else
                        buildingPos = selfPos;
                    
                    // Unlike the portal branch, the caller's param2 is passed on here as the
                    // arrival callback.
                    HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, buildingPos, param2);
                }
            }
        }
    }

    void HandleMoveToBuilding(EEventType eventID, System.Object param1, System.Object param2)
    {
		// Convert.ToInt32 accepts any convertible numeric type, unlike the direct unbox in
		// HostGoToBuilding.
		int curBuildingID = System.Convert.ToInt32(param1);
		// The entry is dereferenced with no null check, so the id must exist in
		// ResSceneBuildingList. Its scenetype decides between in-scene and cross-scene handling.
		ResSceneBuilding curBuildingRes = ResourceSys.Instance.GetEntry<ResSceneBuildingList>(curBuildingID) as ResSceneBuilding;
		var curBuildingScene = (SceneObjectData.SceneType)curBuildingRes.scenetype;
		var curScene = GetSceneObjectDataType();
		if(curScene == curBuildingScene)
		{
			// Same scene: delegate to HostGoToBuilding with the caller's callback.
			HostGoToBuilding(EEventType.CGG_AUTO_GO_TO_BUILDING, curBuildingID, param2);
		}
		else
        {
            // In the border map and not in the own capital, the pending navigation is stored and
            // the Country_Prepare message is shown; nothing moves from here. In any other
            // cross-scene case, the callback, if any, is called with true at once and no movement
            // starts.
            if ((RealTimePVPSys.Instance.CheckIsCountryBorder()) && curScene != SceneObjectData.SceneType.CountryWangCheng)
            {
                CrossSceneNavData data = new CrossSceneNavData();
                data.m_destScene = curBuildingScene;
                data.m_objType = SceneObjectType.Building;
                data.m_id = curBuildingID;
                // An explicit cast: null passes through, but a non-null object of another type
                // throws here.
                data.m_cb = (Action<bool>)param2;
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare);
                SelfNavData = data;
            }
            else if (param2 != null)
            {
                (param2 as Action<bool>)(true);
            }
        }
    }
    void HandleMoveToCollection(EEventType eventID, System.Object param1, System.Object param2)
    {
        int collectId = (int)param1;
        // Ids of 100 or more get the player's country number added before lookup, for example 100
        // with country 2 looks up 102.
        if (collectId >= 100)
            collectId += CCountrySys.Instance.m_countryInfo.m_country;
        // collectRes is dereferenced unchecked, so the adjusted id must exist in
        // ResSceneCollectionList.
        ResSceneCollection collectRes = ResourceSys.Instance.GetEntry<ResSceneCollectionList>(collectId) as ResSceneCollection;
        var destScene = (SceneObjectData.SceneType)collectRes.scenetype;
        var curScene = GetSceneObjectDataType();
        // clickState 2 opens the country chooser, except when both the target scene and the player
        // are already in the enemy capital.
        if (collectRes.clickState == 2 && !(destScene == SceneObjectData.SceneType.CountryEnemyWangCheng && curScene == SceneObjectData.SceneType.CountryEnemyWangCheng))
        {
            // The transfer window is opened first and then configured by SetupWindow below with
            // this callback.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_npc_ui_window, true, 0, string.Empty);
            Action callback = () => {
                // Recomputed from the raw param1 plus the chosen country, replacing the earlier
                // adjustment. For example, param1 100 and chosen country 3 give 103; ids under 100
                // are offset here too.
                collectId = (int)param1 + transferWindow.ChooseCountry;

                // curScene and destScene were captured when the window opened, not when the
                // callback runs.
                if (curScene == destScene)
                {
                    // Already in the destination scene: only the pending data is stored, and the
                    // continue coroutine does the walking once loading is over.
                    CrossSceneNavData data = new CrossSceneNavData();
                    data.m_destScene = destScene;
                    data.m_objType = SceneObjectType.Collection;
                    data.m_id = collectId;
                    data.m_enemyCountry = transferWindow.ChooseCountry;
                    SelfNavData = data;
                    StartContinueCrossSceneNav();
                }
                else if (curScene != SceneObjectData.SceneType.None)
                {
                    // needCountry true makes StartCrossSceneNav copy transferWindow.ChooseCountry
                    // into m_enemyCountry.
                    StartCrossSceneNav(curScene, destScene, SceneObjectType.Collection, collectId, null, true);
                    // StartCrossSceneNav clears SelfNavData when the scene pair has no transition,
                    // so the minimap marker is set only for a usable route. The marker uses the
                    // first born position.
                    if (SelfNavData != null)
                    {
                        HandleMapWindow.SetMiniMapDestinationUI(destScene, transferWindow.ChooseCountry, Vector3Util.Vector3(collectRes.bornPos[0]));
                    }
                }
            };            
            transferWindow.SetupWindow(TextData.GetText(2000291), TextData.GetText(2000292), TransferNPCWindow.TransferWindowType.TWT_ChooseCountry, callback);
        }
        else if (curScene == destScene)
        {
            // In the enemy capital the country offset is replaced by the current map's country,
            // for example param1 100 on map 3 becomes 103.
            if (curScene == SceneObjectData.SceneType.CountryEnemyWangCheng && collectId >= 100)
                collectId = (int)param1 + CCountryBorderPVPSys.Instance.CountryMapID;
            // The pending data is stored before walking. HostGoToCollection gets null, so its
            // default callback reports success to TaskCollectionSys.
            CrossSceneNavData data = new CrossSceneNavData();
            data.m_destScene = destScene;
            data.m_objType = SceneObjectType.Collection;
            data.m_id = collectId;
            data.m_enemyCountry = CCountryBorderPVPSys.Instance.CountryMapID;
            SelfNavData = data;
            HostGoToCollection(EEventType.CGG_AUTO_GO_TO_COLLECTION, collectId, null);
        }
        else if (curScene != SceneObjectData.SceneType.None)
        {
            // A cross-scene route without a country choice; the minimap marker uses the account's
            // country.
            StartCrossSceneNav(curScene, destScene, SceneObjectType.Collection, collectId, null);
            if (SelfNavData != null)
            {
                HandleMapWindow.SetMiniMapDestinationUI(destScene, CAccMgr.Instance.CountryType, Vector3Util.Vector3(collectRes.bornPos[0]));
            }
        }
    }

    void HostGoToCollection(EEventType eventID, object param1, object param2)
    {
        // Walks to a live collection object, or reports arrival at once when the player is already
        // within reach.
        int _id = Convert.ToInt32(param1);
        Action<bool> cb = (Action<bool>)param2;
        // A null callback is replaced by one that reports success for this id to
        // TaskCollectionSys.
        if (cb == null)
        {
            cb = (bool suc) =>
            {
                if (suc)
                {
                    TaskCollectionSys.Instance.HandleCollectionNavSuccess(_id);
                }
            };
        }

        SceneObjectID objId = new SceneObjectID();
        objId.rid = _id;
        objId.type = SceneObjectIDType.Collection;
        SceneCollection sceneCollection = (SceneCollection)Instance.GetManager<SceneCollectionManager>().GetSceneObject(objId);
        // A missing, inactive or unclickable object ends the call without moving and without
        // calling the callback.
        if (sceneCollection == null || !sceneCollection.gameObject.activeSelf || !sceneCollection.CanClick)
            return;
        // Reach is the object's radius plus m_actRadius.
        float dis = sceneCollection.Radius + m_actRadius;
        Vector3 curPos = ((SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self]).m_self.transform.position;
        Vector3 tarPos = sceneCollection.transform.position;
        
        // Ground-plane distance with y ignored. For example, radius 1.5 and m_actRadius 1 give a
        // reach of 2.5, so a player 4 units away walks with stop distance 2.3, inside the reach.
        if (TortaDorTools.Get2DDistance(curPos, tarPos, TortaDorTools.AxleType.y) > dis)
        {
           
            CountryBorderHostGotoPos(tarPos, dis - 0.2f, cb);            

            // The minimap marker is set for the current scene and the current map's country.
            HandleMapWindow.SetMiniMapDestinationUI(GetSceneObjectDataType(), CCountryBorderPVPSys.Instance.CountryMapID, tarPos);
        }
        else
        {
            // Already within reach: the callback runs synchronously with true.
            cb(true);
        }
    }

    void HandleMoveToRTMonster(EEventType eventID, object param1, object param2)
    {
        // Here param2 carries the monster type as a boxed int, not a callback.
        int _id = (int)param1;
        int _monsterType = (int)param2;

        int mapId = 0;
        // LiekongBOSS: ids up to 6 use the zone type derived from the player's country. Higher ids
        // use the country plus the offset of 10 that GetSceneObjectDataTypeMapID subtracts, for
        // example country 2 gives map 12.
        if (_monsterType == (int)RTObjectMainMgr.RTObjectType.LiekongBOSS)
        {
            if (_id <= 6)
                mapId = (int)RealTimeMonsterSys.ChangeCountryIDEnumToZoneType(CAccMgr.Instance.CountryType);
            else
                mapId = CAccMgr.Instance.CountryType + 10;
        }
        else
        {
            // Every other type asks RealTimeMonsterSys for the zone of this id.
            mapId = RealTimeMonsterSys.Instance.GetRTMonseterZoneType(_id);
        }

        // A map id of 0 means no zone was found; the call ends with no movement and no callback.
        if (mapId == 0)
        {
            // 怪物僵死！
            return;
        }

        // cb stays null for types other than ShenBin, YuShi and CountryBOSS, so arrival triggers
        // nothing extra for them.
        System.Action<bool> cb = null;
        if (_monsterType == (int)RTObjectMainMgr.RTObjectType.ShenBin)
        {
            // ShenBin arrival records the target id for TaskSys and sends the dismount event at
            // once if the player is mounted. It then posts auto-fight with AddEvent.
            cb = (bool suc) =>
            {
                if (suc)
                {
                    TaskSys.Instance.m_curKillRTMonsterId = _id;
                    if (MountSys.Instance.m_selfOnMount)
                        EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, true);
                    EventSys.Instance.AddEvent(EEventType.CountryBoardAutoFight, true);
                }
            };            
        }
        else if (_monsterType == (int)RTObjectMainMgr.RTObjectType.YuShi || _monsterType == (int)RTObjectMainMgr.RTObjectType.CountryBOSS)
        {
            // YuShi or CountryBOSS: if such an object is present and clickable, go straight to it
            // and skip the map lookup below.
            RTObject monsterObject = RealTimeMonsterSys.Instance.GetOneRTObjectByType((RTObjectMainMgr.RTObjectType)_monsterType);
            if (monsterObject != null && monsterObject.CanClick)
            {
                HostGoToRTMonster(EEventType.CGG_AUTO_GO_TO_RTMONSTER, monsterObject, null);
                return;
            }
            else
            {
                // Otherwise walk to the zone first. On arrival look again, and if there is still
                // no clickable object, re-post the move event with the type in both parameters.
                cb = (bool suc) =>
                {
                    if (suc)
                    {
                        RTObject monsterObject2 = RealTimeMonsterSys.Instance.GetOneRTObjectByType((RTObjectMainMgr.RTObjectType)_monsterType);
                        if (monsterObject2 != null && monsterObject2.CanClick)
                        {
                            HostGoToRTMonster(EEventType.CGG_AUTO_GO_TO_RTMONSTER, monsterObject2, null);
                        }
                        else
                        {
                            EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, _monsterType, _monsterType);
                        }
                    }
                };
            }
        }

        // Resolves the map id to a scene type; it is None when the id matches no range.
        SceneObjectData.SceneType destScene = GetSceneObjectDataTypeMapID(mapId);

        var curScene = GetSceneObjectDataType();
        if (curScene == destScene)
        {
            // Same scene: walk toward the nearest position of this monster id, stopping within 6
            // units.
            Vector3 nearestPos = RealTimeMonsterSys.Instance.GetNearestRTMonsterPosition(_id, player.transform.position);
            CountryBorderHostGotoPos(nearestPos, 6f, cb);
        }
        else
        {
            // The int overload runs here: mapId becomes m_enemyCountry when the destination is an
            // enemy capital, target capital or enemy monster map.
            StartCrossSceneNav(curScene, destScene, SceneObjectType.RTMonster, _id, cb, mapId);
        }
    }

    void HostGoToRTMonster(EEventType eventID, object param1, object param2)
    {
        // param1 must be an RTObject. Inactive or unclickable objects are ignored without calling
        // any callback.
        RTObject monsterObject = (RTObject)param1;
        if (!monsterObject.gameObject.activeSelf || !monsterObject.CanClick)
            return;
        Action<bool> cb = (Action<bool>)param2;
        if (cb == null)
        {
            // The default callback checks CanClick again at arrival, not only at the start of the
            // walk.
            cb = (bool suc) =>
            {
                if (suc && monsterObject.CanClick)
                {
                    TaskRTMonsterSys.Instance.HandleRTMonsterNavSuccess(monsterObject);
                }
            };
        }

        Vector3 curPos = player.transform.position;
        Vector3 tarPos = monsterObject.transform.position;
        // Same reach rule as collections: radius plus m_actRadius, compared on the ground plane
        // with a 0.2 margin.
        float dis = monsterObject.Radius + m_actRadius;

        if (TortaDorTools.Get2DDistance(curPos, tarPos, TortaDorTools.AxleType.y) > dis)
        {
           CountryBorderHostGotoPos(tarPos, dis - 0.2f, cb);
        }
        else
        {
            // Already within reach: the callback runs synchronously with true.
            cb(true);
        }
    }

    void HostGoToSysNPC(EEventType eventID, System.Object param1, System.Object param2)
    {
        int sys = (int)param1;
        // A result of -1 means no NPC is mapped to this function id. The callback, if any, then
        // gets true and nothing moves; otherwise the NPC id goes to HandleMove with the same
        // callback.
        int npcID = GetNpcIDBySys((EnumFunctionID)sys);
        if (npcID == -1)
        {
            if (param2 != null)
                (param2 as System.Action<bool>)(true);
            return;
        }

        HandleMove(EEventType.CGG_HANDLE_MOVE, npcID, param2);
    }

    void HostGoToSysPos(EEventType eventID, System.Object param1, System.Object param2)
    {
        SceneObjectData.SceneType curScene = GetSceneObjectDataType();

        int sys = (int)param1;
        // Any id present in m_sysAreas is taken to be in the main city. An unknown id is treated
        // as the current scene, so the same-scene branch reports true at once.
        SceneObjectData.SceneType destScene = SceneObjectData.SceneType.MainCity;
        if (!m_sysAreas.ContainsKey(sys))
            destScene = curScene;

        // In the same scene, walk to a random stored point of the area. If the id has no area, the
        // callback is called directly with true and must not be null.
        if (curScene == destScene)
        {
            if (m_sysAreas.ContainsKey(sys))
            {
                System.Action<bool> cb = (System.Action<bool>)param2;
                int id = UnityEngine.Random.Range(0, m_sysAreas[sys].Count);
                Vector3 pos = m_sysAreas[sys][id];
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, pos, cb);
            }
            else
            {
                (param2 as System.Action<bool>)(true);
            }
        }
        else
        {
            // Cross-scene: the stored id is the system id, and the continue coroutine later routes
            // it back to HostGoToSysPos.
            StartCrossSceneNav(curScene, destScene, SceneObjectType.SystemPostion, sys, (System.Action<bool>)param2);
            // The minimap marker uses the first area point, so the list must not be empty.
            if (m_sysAreas.ContainsKey(sys) && SelfNavData != null)
                HandleMapWindow.SetMiniMapDestinationUI(destScene, CCountrySys.Instance.m_countryInfo.m_country, m_sysAreas[sys][0]);
        }
    }

    void HostGoToWantKingStatue(EEventType eventID, System.Object param1, System.Object param2)
    {
        SceneObjectData.SceneType curScene = GetSceneObjectDataType();
        // Outside the enemy capital the country chooser opens. Its callback stores the pending
        // statue target and starts the continue coroutine, which looks up the transition to the
        // enemy capital.
        if (curScene != SceneObjectData.SceneType.CountryEnemyWangCheng)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_npc_ui_window, true, 0, string.Empty);
            Action callback = () =>
            {
                CrossSceneNavData data = new CrossSceneNavData();
                data.m_destScene = SceneObjectData.SceneType.CountryEnemyWangCheng;
                data.m_objType = SceneObjectType.KingStatue;
                // The target is the statue's born position shifted 5 on x and z, for example
                // (100,0,40) becomes (105,0,45).
                data.m_pos = Vector3Util.Vector3(KingStatueSys.Instance.GetKingStatusBornPos(transferWindow.ChooseCountry)) + new Vector3(5, 0, 5);
                data.m_enemyCountry = transferWindow.ChooseCountry;
                SelfNavData = data;
                StartContinueCrossSceneNav();

                // StartCoroutine runs the coroutine up to its first yield before returning, so
                // this check sees whatever that first step left in SelfNavData.
                if (SelfNavData != null)
                {
                    HandleMapWindow.SetMiniMapDestinationUI(data.m_destScene, data.m_enemyCountry, data.m_pos);
                }
            };

            transferWindow.SetupWindow(TextData.GetText(2000291), TextData.GetText(2000292), TransferNPCWindow.TransferWindowType.TWT_ChooseCountry, callback);
        }
        else if (curScene == SceneObjectData.SceneType.CountryEnemyWangCheng)
        {
            // Already in the enemy capital: use the current map's country, store the pending data
            // and stop within 2 units, with no arrival callback.
            Vector3 statusPos = Vector3Util.Vector3(KingStatueSys.Instance.GetKingStatusBornPos(CCountryBorderPVPSys.Instance.CountryMapID)) + new Vector3(5, 0, 5);
            CrossSceneNavData data = new CrossSceneNavData();
            data.m_destScene = curScene;
            data.m_objType = SceneObjectType.KingStatue;
            data.m_pos = statusPos;
            data.m_enemyCountry = CCountryBorderPVPSys.Instance.CountryMapID;
            SelfNavData = data;
            CountryBorderHostGotoPos(statusPos, 2f, null);
        }
        else if (curScene != SceneObjectData.SceneType.None)
        {
            StartCrossSceneNav(curScene, SceneObjectData.SceneType.CountryEnemyWangCheng, SceneObjectType.KingStatue, 0, null);
        }
    }

    //建设国战地图时检测寻路范围
    void CountryBorderHostGotoPos(Vector3 targetPos, float radius, System.Action<bool> cb)
    {
        // A missing manager or self object means no move and no callback.
        SceneSelfManager selfMgr = (SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self];
        if (selfMgr != null)
        {
            if (selfMgr.m_self != null)
            {
                // The callback is set on the self object before movement starts, replacing any
                // earlier one. Unlike HostGoToPos, a stop radius is passed.
                selfMgr.m_self.m_afterNavCB = cb;
                selfMgr.EnableSelfGoToPos(targetPos, radius);
                // The marker is set only when no cross-scene navigation is pending and the player
                // is moving or calling a mount. Cross-scene callers set the marker themselves for
                // the destination scene.
                if (SelfNavData == null)
                {
                    if (IsSelfNavMove() || MountSys.Instance.IsCallingMount)
                    {
                        HandleMapWindow.SetMiniMapDestinationUI(GetSceneObjectDataType(), CCountryBorderPVPSys.Instance.CountryMapID, targetPos);
                    }
                }
            }
        }
    }

    void HostGoToPos(EEventType eventID, System.Object param1, System.Object param2)
    {
        // In guild territory during the peach action, the action is broken first and this same
        // call is retried from BreakEatPeach's callback. This call returns without moving.
        if (m_curSceneType == SceneType.GuildTerritory)
        {
            if (GuildSys.Instance.IsInEatPeachAction())
            {
                GuildSys.Instance.BreakEatPeach(true, () =>
                {
                    HostGoToPos(eventID, param1, param2);
                });
                return;
            }
        }

        SceneSelfManager selfMgr = (SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self];
        if (selfMgr != null)
        {
            if (selfMgr.m_self != null)
            {
                // param1 must be a boxed Vector3 and param2 an Action<bool> or null. The stop
                // distance is 0, so the player walks to the exact point.
                selfMgr.m_self.m_afterNavCB = (Action<bool>)param2;
                selfMgr.EnableSelfGoToPos((Vector3)param1, 0f);
                if (SelfNavData == null)
                {
                    if (IsSelfNavMove() || MountSys.Instance.IsCallingMount)
                    {
                        HandleMapWindow.SetMiniMapDestinationUI(GetSceneObjectDataType(), CCountryBorderPVPSys.Instance.CountryMapID, (Vector3)param1);
                    }
                }
            }
        }
    }

    void HandleMove(EEventType eventID, System.Object param1, System.Object param2)
    {
        int NPC_ID = System.Convert.ToInt32(param1);
        // Ids above 100 that end in 0 get the player's country added, for example 120 with country
        // 2 becomes 122. This is skipped when no country info exists.
        if (NPC_ID > 100 && NPC_ID % 10 == 0)
        {
            //国战地图NPC要加上阵营修正
            if (CCountrySys.Instance.m_countryInfo != null)
                NPC_ID = NPC_ID + CCountrySys.Instance.m_countryInfo.m_country;
        }
        ResNPC curNpcRes = ResourceSys.Instance.GetEntry<ResNPCList>(NPC_ID) as ResNPC;
        // An unknown NPC id ends the call without calling the callback.
        if (curNpcRes == null)
            return;
        var curNpcScene = (SceneObjectData.SceneType)curNpcRes.scenetype;
        var curScene = GetSceneObjectDataType();

        Action<bool> cbb;
        // A null callback is replaced by one that reports success for the adjusted id to
        // TaskNPCSys.
        if (param2 == null)
        {
            cbb = (bool suc) =>
            {
                if (suc)
                {
                    TaskNPCSys.Instance.HandleNPCNavSuccess(NPC_ID);
                }
            };
        }
        else
        {
            cbb = (Action<bool>)param2;
        }

        if (curScene == curNpcScene)
        {
            HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, NPC_ID, cbb);
        }
        else if (curScene != SceneObjectData.SceneType.None)
        {
            // An NPC in the own capital requested from the border map is handled like buildings:
            // store the pending data and show the prepare message without moving.
            if (curNpcScene == SceneObjectData.SceneType.CountryWangCheng && RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                CrossSceneNavData data = new CrossSceneNavData();
                data.m_destScene = curNpcScene;
                data.m_objType = SceneObjectType.NPC;
                data.m_id = NPC_ID;
                data.m_cb = cbb;
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare);
                SelfNavData = data;
            }
            else
            {
                // Other scenes take the transition route; the marker uses the NPC's first born
                // position.
                StartCrossSceneNav(curScene, curNpcScene, SceneObjectType.NPC, NPC_ID, cbb);
                if (SelfNavData != null)
                {
                    HandleMapWindow.SetMiniMapDestinationUI(curNpcScene, CCountrySys.Instance.m_countryInfo.m_country, Vector3Util.Vector3(curNpcRes.bornPos[0]));
                }
            }
        }
    }
    #endregion

    #region 其他一些方法
    #region 国战地图跨场景导航需要用到的方法
    /// <summary>
    /// The pending data is stored before the transition runs, because the transition and the
    /// post-load coroutine read SelfNavData.
    /// </summary>
    public void StartCrossSceneNav(SceneObjectData.SceneType curScene, SceneObjectData.SceneType destScene, SceneObjectType objType, int id, System.Action<bool> cb, bool needCountry = false)
    {
        CrossSceneNavData data = new CrossSceneNavData();
        data.m_destScene = destScene;
        data.m_objType = objType;
        data.m_id = id;
        data.m_cb = cb;
        // Only when needCountry is true does the country chosen in the transfer window become
        // m_enemyCountry.
        if (needCountry == true)
        {
            // 本国王城要做选择
            data.m_enemyCountry = transferWindow.ChooseCountry;
        }
        SelfNavData = data;

        System.Action action;
        // If the scene pair has no transition, SelfNavData is cleared so later checks see no
        // pending route. The callback is not called in that case.
        if (m_crossSceneNavMap[curScene].TryGetValue(destScene, out action))
        {
            action();
        }
        else
        {
            //invalid跳转
            SelfNavData = null;
        }
    }

    /// <summary>
    /// This overload takes the country directly and stores it only for the three destinations that
    /// need one.
    /// </summary>
    public void StartCrossSceneNav(SceneObjectData.SceneType curScene, SceneObjectData.SceneType destScene, SceneObjectType objType, int id, System.Action<bool> cb, int enemyCounty)
    {
        CrossSceneNavData data = new CrossSceneNavData();
        data.m_destScene = destScene;
        data.m_objType = objType;
        data.m_id = id;
        data.m_cb = cb;
        if (destScene == SceneObjectData.SceneType.CountryEnemyWangCheng || 
            destScene == SceneObjectData.SceneType.CountryTargetWangCheng ||
            destScene == SceneObjectData.SceneType.CountryEnumyMonsterMap)
        {
            data.m_enemyCountry = enemyCounty;
        }
        SelfNavData = data;

        System.Action action;
        if (m_crossSceneNavMap[curScene].TryGetValue(destScene, out action))
        {
            action();
        }
        else
        {
            //invalid跳转
            SelfNavData = null;
        }
    }

    /// <summary>
    /// Walks to a position, across scenes if needed. enemyCounty selects which country's map counts
    /// as the destination.
    /// </summary>
    public void HandleMoveToScene(SceneObjectData.SceneType destScene, Vector3 pos, Action<bool> cb, int enemyCounty = 1, float stopDist = 1f,bool stopGoal = true)
    {
        if (stopGoal)
        {
            EventSys.Instance.AddEvent(EEventType.PlayerStopAutoGoal, null);
        }
        SceneObjectData.SceneType curScene = GetSceneObjectDataType();
        if (curScene == SceneObjectData.SceneType.None)
            return;

        // In the guild territory state, when the target country equals the current map's country,
        // the player returns to the previous scene instead of navigating.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState && CCountryBorderPVPSys.Instance.CountryMapID == enemyCounty)
        {
            Instance.ReturnLastScene();
            return;
        }

        // Walk in place when in the destination scene and either it is not the enemy capital or
        // its country matches. Also walk in place when the destination is the target capital whose
        // country matches the current map.
        if (curScene == destScene && (destScene != SceneObjectData.SceneType.CountryEnemyWangCheng || CCountryBorderPVPSys.Instance.CountryMapID == enemyCounty)
            || (destScene == SceneObjectData.SceneType.CountryTargetWangCheng && CCountryBorderPVPSys.Instance.CountryMapID == enemyCounty))
        {
            // On the border map the given stopDist is used; elsewhere HostGoToPos walks to the
            // exact point.
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                CountryBorderHostGotoPos(pos, stopDist, cb);
            }
            else
            {
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, pos, cb);
            }
        }
        else
        {
            // Otherwise store a Pos-type pending navigation that the continue coroutine completes
            // after the load.
            CrossSceneNavData data = new CrossSceneNavData();
            data.m_destScene = destScene;
            data.m_objType = SceneObjectType.Pos;
            data.m_pos = pos;
            data.m_cb = cb;
            if (destScene == SceneObjectData.SceneType.CountryEnemyWangCheng || 
                destScene == SceneObjectData.SceneType.CountryTargetWangCheng ||
                destScene == SceneObjectData.SceneType.CountryEnumyMonsterMap)
            {
                data.m_enemyCountry = enemyCounty;
            }
            SelfNavData = data;

            System.Action action;
            if (m_crossSceneNavMap[curScene].TryGetValue(destScene, out action))
            {
                // The minimap marker is set only for a valid route and before the transition
                // starts.
                HandleMapWindow.SetMiniMapDestinationUI(destScene, enemyCounty, pos);
                action();
            }
            else
            {
                //invalid跳转
                SelfNavData = null;
            }
        }
    }
    /// <summary>
    /// A one-to-one mapping between the two enums. Any other scene type gives None, which callers
    /// treat as no navigation.
    /// </summary>
    public SceneObjectData.SceneType GetSceneObjectDataType()
    {
        switch (m_curSceneType)
        {
            case SceneType.MainCity:
                return SceneObjectData.SceneType.MainCity;
            case SceneType.CountryBorder:
                return SceneObjectData.SceneType.CountryBorder;
            case SceneType.CountryWangCheng:
                return SceneObjectData.SceneType.CountryWangCheng;
            case SceneType.CountryEnemyWangCheng:
                return SceneObjectData.SceneType.CountryEnemyWangCheng;
            case SceneType.GuildTerritory:
                return SceneObjectData.SceneType.GuildTerritory;
            case SceneType.WorldBoss:
                return SceneObjectData.SceneType.WorldBoss;
            case SceneType.CountryMonsterMap:
                return SceneObjectData.SceneType.CountryMonsterMap;
            case SceneType.CountryEnumyMonsterMap:
                return SceneObjectData.SceneType.CountryEnumyMonsterMap;
            case SceneType.CountryNanTianMen:
                return SceneObjectData.SceneType.CountryNanTianMen;
            case SceneType.TeamFubenMap:
                return SceneObjectData.SceneType.TeamFubenMap;
        }
        return SceneObjectData.SceneType.None;
    }
    /// <summary>
    /// The argument is a map id. Ids from eCountry1 to eCountry3 are country
    /// capitals, split into own and enemy by the player's country. Monster maps are offset by 10:
    /// with country 2, map 12 is the own monster map and any other monster map is an enemy one.
    /// </summary>
    public SceneObjectData.SceneType GetSceneObjectDataTypeMapID(int mapID)
    {
        // The monster centre map counts as the border scene.
        if (mapID == (int)CountryLayer.eMonsterCenter)
            return SceneObjectData.SceneType.CountryBorder;
        else if ((int)CountryLayer.eCountry1 <= mapID && mapID <= (int)CountryLayer.eCountry3)
        {
            // A capital map id is compared directly with the player's country number: equal means
            // the own capital, anything else the enemy capital.
            if (mapID == CCountrySys.Instance.m_countryInfo.m_country)
                return SceneObjectData.SceneType.CountryWangCheng;
            else
                return SceneObjectData.SceneType.CountryEnemyWangCheng;
        }
        else if(CCountryBorderPVPSys.IsMapBelongsToMonsterMap(mapID))
        {
            // Monster maps subtract the offset of 10 before comparing with the player's country.
            if (mapID - 10 == CCountrySys.Instance.m_countryInfo.m_country)
            {
                return SceneObjectData.SceneType.CountryMonsterMap;
            }
            else
            {
                return SceneObjectData.SceneType.CountryEnumyMonsterMap;
            }
        }
        else if (mapID == (int)CountryLayer.eNanTianMen)
        {
            return SceneObjectData.SceneType.CountryNanTianMen;
        }

        return SceneObjectData.SceneType.None;
    }
    #endregion
    #region 连续寻路
    /// <summary>
    /// Any running continuation is stopped first, so at most one coroutine is started through this
    /// method at a time.
    /// </summary>
    public void StartContinueCrossSceneNav()
    {
        if (m_crossSceneNavCo != null)
            StopCoroutine(m_crossSceneNavCo);
        m_crossSceneNavCo = StartCoroutine(ContinueCrossSceneNav());
    }
    IEnumerator ContinueCrossSceneNav()
    {
        if (SelfNavData != null)
        {
            // Polls every 0.5 seconds until the loading window reports that loading is over.
            while (!HandleLoadingWindow.m_loadingOver)
                yield return new WaitForSeconds(0.5f);

            // Checked again after waiting, since SelfNavData can be cleared while loading.
            if (SelfNavData == null)
                yield break;
            CrossSceneNavData nav = SelfNavData;
            SceneObjectData.SceneType curScene = GetSceneObjectDataType();
            // Arrived when in the destination scene and, for the enemy capital, the map's country
            // matches. A target-capital destination counts as arrived in any scene.
            if ((curScene == nav.m_destScene && (nav.m_destScene != SceneObjectData.SceneType.CountryEnemyWangCheng || CCountryBorderPVPSys.Instance.CountryMapID == nav.m_enemyCountry))
                || nav.m_destScene == SceneObjectData.SceneType.CountryTargetWangCheng)
            {
                switch (nav.m_objType)
                {
                    case SceneObjectType.NPC:
                        {
                            // The caller's callback is copied to a local before wrapping. The
                            // wrapper calls it first and then clears the pending navigation.
                            Action<bool> navCb = nav.m_cb;
                            Action<bool> cb = (bool suc) =>
                            {
                                if (navCb != null)
                                    navCb(suc);
                                SelfNavData = null;
                            };
                            HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, nav.m_id, cb);
                            break;
                        }
                    case SceneObjectType.Building:
                        {
                            Action<bool> navCb = nav.m_cb;
                            Action<bool> cb = (bool suc) =>
                            {
                                if (navCb != null)
                                    navCb(suc);
                                SelfNavData = null;
                            };
                            HostGoToBuilding(EEventType.CGG_AUTO_GO_TO_BUILDING, nav.m_id, cb);
                            break;
                        }
                    case SceneObjectType.Collection:
                        {
                            // The collection entry is dereferenced unchecked. A positive id from
                            // FindCanCollectObject walks there at once; otherwise
                            // WaitEnableCollection polls. This case does not clear SelfNavData
                            // itself.
                            ResSceneCollection collectRes = ResourceSys.Instance.GetEntry<ResSceneCollectionList>(nav.m_id) as ResSceneCollection;

                            int collectionId = ((SceneCollectionManager)m_sceneObjectMgrArray[(int)SceneObjectType.Collection]).FindCanCollectObject(collectRes.ID);
                            if (collectionId > 0)
                            {
                                HostGoToCollection(EEventType.CGG_AUTO_GO_TO_COLLECTION, collectionId, null);
                            }
                            else
                            {
                                StartCoroutine(WaitEnableCollection(collectRes.ID));
                            }
                            break;
                        }
                    case SceneObjectType.SystemPostion:
                        {
                            Action<bool> navCb = nav.m_cb;
                            Action<bool> cb = (bool suc) =>
                            {
                                if (navCb != null)
                                    navCb(suc);
                                SelfNavData = null;
                            };
                            HostGoToSysPos(EEventType.CGG_AUTO_GO_TO_SYSPOS, nav.m_id, cb);
                            break;
                        }
                    case SceneObjectType.RTMonster:
                        {
                            Action<bool> navCb = nav.m_cb;
                            Action<bool> cb = (bool suc) =>
                            {
                                if (navCb != null)
                                    navCb(suc);
                                SelfNavData = null;
                            };
                            // Walks toward the nearest position of the monster id, stopping within
                            // 6 units, like the same-scene branch of HandleMoveToRTMonster.
                            Vector3 nearestPos = RealTimeMonsterSys.Instance.GetNearestRTMonsterPosition(nav.m_id, player.transform.position);
                            CountryBorderHostGotoPos(nearestPos, 6f, cb);
                            break;
                        }
                    case SceneObjectType.Pos:
                    case SceneObjectType.KingStatue:
                        {
                            Action<bool> navCb = nav.m_cb;
                            Action<bool> cb = (bool suc) =>
                            {
                                if (navCb != null)
                                    navCb(suc);
                                SelfNavData = null;
                            };
                            // A zero position means no point was given: the wrapped callback
                            // reports true at once and clears the pending data.
                            if (nav.m_pos.Equals(Vector3.zero))
                            {
                                cb(true);
                                break;
                            }
                            // The border map gets a 2-unit stop radius; other scenes walk to the
                            // exact point.
                            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                            {
                                CountryBorderHostGotoPos(nav.m_pos, 2f, cb);
                            }
                            else
                            {
                                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, nav.m_pos, cb);
                            }
                            break;
                        }
                    default:
                        //invalid跳转
                        SelfNavData = null;
                        break;
                }
            }
            else
            {
                // Not at the destination yet: take the next hop unless the scene is None.
                if (curScene != SceneObjectData.SceneType.None)
                {
                    // 特殊处理，战区内不能打开UI面板
                    if (curScene == SceneObjectData.SceneType.CountryWangCheng && nav.m_objType == SceneObjectType.Building)
                    {
                        if (nav.m_cb != null)
                            nav.m_cb(true);
                        SelfNavData = null;
                    }
                    else
                    {
                        System.Action action;
                        // If no transition exists for this pair, SelfNavData is left as it is.
                        if (m_crossSceneNavMap[curScene].TryGetValue(nav.m_destScene, out action))
                        {
                            action();
                        }
                    }
                }
            }
        }
        // Cleared at the end so StartContinueCrossSceneNav does not stop a finished coroutine.
        m_crossSceneNavCo = null;
    }

    IEnumerator WaitEnableCollection(int _id)
    {
        // Polls once a second, with the first check after one second, until an object is found or
        // the pending navigation is cleared.
        int collectionId = -1;
        SceneCollectionManager mgr = (SceneCollectionManager)m_sceneObjectMgrArray[(int)SceneObjectType.Collection];
        do
        {
            yield return new WaitForSeconds(1.0f);
            collectionId = mgr.FindCanCollectObject(_id);
        } while (collectionId < 0 && SelfNavData != null);
        // Only a found object (index 0 or more) starts the walk, and the default collection
        // callback is used.
        if (collectionId >= 0)
        {
            HostGoToCollection(EEventType.CGG_AUTO_GO_TO_COLLECTION, collectionId, null);
        }
    }
    #endregion

    void MainCityToWangChengNav()
    {
        // On arrival at the main-city transfer NPC, success is reported to TaskNPCSys and the
        // portal for the player's country is entered after m_navDelay.
        Action<bool> cb = (bool suc) =>
        {
            if (suc)
            {
                TaskNPCSys.Instance.HandleNPCNavSuccess((int)SceneNPCType.MainCityTransfer);
                TransferNPCWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window) as TransferNPCWindow;
                // Without the transfer window the portal entry runs on a timer; with it, the entry
                // runs after the window's click animation.
                if (win == null)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                     {
                         CCountryBorderPVPSys.Instance.EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000, false);
                     }, m_navDelay);
                }
                else
                {
                    win.PlayClickAnim(SceneType.CountryWangCheng, m_navDelay, () =>
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000, false);
                    });
                }
            }
        };
        // The NPC type enum value is passed as param1 to HostGoToNPC.
        HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, SceneNPCType.MainCityTransfer, cb);
    }
    #endregion
}
