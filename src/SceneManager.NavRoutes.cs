/*
 * Routes the self object between country scenes and builds scenes on entry. Each route method
 * picks a target, either a transfer NPC or a portal transform from PortalMap. It starts
 * auto-navigation with a bool callback, and on success enters a portal through
 * CCountryBorderPVPSys, usually after m_navDelay or at the end of the transfer window's click
 * animation. SelfNavData carries the pending route and is set to null whenever a route is rejected
 * by a level, download, fight or country check. The other methods toggle the navigation tip
 * window, set up and save the camera, cache player data from scene packets, and build scene
 * contents when a scene state is entered. OnSceneCollider merges per-index collider states into
 * one on/off event per collider ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SceneManager : ISystem
{
    /// <summary>
    /// Walks to the MainCityTransfer NPC and, once there, enters portal 5003. A false navigation
    /// result does nothing at all.
    /// </summary>
    void MainCityToBorderNav()
    {
        Action<bool> delNpcNavHandler = (suc) =>
        {
            if (suc)
            {
                // Reports arrival to the task NPC system before any portal entry is scheduled.
                TaskNPCSys.Instance.HandleNPCNavSuccess((int)SceneNPCType.MainCityTransfer);
                
                //主场景传送npc创建窗口成功，使用窗口中的动画
                var npcUI = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window) as TransferNPCWindow;
                // With no transfer window there is no animation to wait for, so the same portal
                // entry is scheduled on a timer after m_navDelay.
                if (npcUI == null)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(5003);
                    }, m_navDelay);

                    return;
                }

                // The click animation receives the destination scene and delay and runs the portal
                // entry as its completion callback, so entry waits for the animation.
                npcUI.PlayClickAnim(SceneType.CountryBorder, m_navDelay, delegate ()
                {
                    CCountryBorderPVPSys.Instance.EnterPortal(5003);
                });
            }
        };
        //导航到主场景的边境区域npc处
        HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, SceneNPCType.MainCityTransfer, delNpcNavHandler);
    }

    /// <summary>
    /// Same flow as MainCityToBorderNav, but it walks to the WangChengTransfer NPC, animates toward
    /// MainCity and enters portal 4003.
    /// </summary>
    void WangChengToMainCityNav()
    {
        Action<bool> delNpcNavHandler = (suc) =>
        {
            if (suc)
            {
                TaskNPCSys.Instance.HandleNPCNavSuccess((int)SceneNPCType.WangChengTransfer);
                //王城场景传送npc创建窗口成功，使用窗口中的动画
                var npcUI = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window) as TransferNPCWindow;
                if (npcUI == null)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(4003);
                    }, m_navDelay);
                    return;
                }

                npcUI.PlayClickAnim(SceneType.MainCity, m_navDelay, delegate ()
                {
                    CCountryBorderPVPSys.Instance.EnterPortal(4003);
                });
            }
        };

        //导航到中立场景的传送门npc处
        HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, SceneNPCType.WangChengTransfer, delNpcNavHandler);

    }

    /// <summary>
    /// Chooses between walking straight to portal 5003 and going through the WangChengTransfer NPC,
    /// whichever is nearer to the player.
    /// </summary>
    void WangChengToBorderNav()
    {
        //计算目的地
        zenrelin.ResNPC npcData = ResourceSys.Instance.GetEntry<zenrelin.ResNPCList>((int)SceneNPCType.WangChengTransfer) as zenrelin.ResNPC;
        Transform destPortal = PortalMap[5003];

        Action<bool> enterPoratalCB = (suc) =>
        {
            if (suc)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                {
                    CCountryBorderPVPSys.Instance.EnterPortal(5003);
                }, m_navDelay);
            }
        };

        // Takes the portal route only when the NPC is strictly farther away. For example, NPC 30
        // units away and portal 12 units away goes to the portal; equal distances go through the
        // NPC.
        if (Vector3.Distance(player.transform.position, Vector3Util.Vector3(npcData.bornPos[0])) > Vector3.Distance(player.transform.position, destPortal.position))
        {
            // The portal building shares the portal's key as its rid. When that building exists,
            // CountryBorderHostGotoPos also receives its Radius; otherwise HostGoToPos gets only
            // the exact portal position.
            SceneObjectID id = new SceneObjectID();
            id.rid = 5003;
            id.type = SceneObjectIDType.Building;
            SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
            if (building != null)
            {
                CountryBorderHostGotoPos(destPortal.position, building.Radius, enterPoratalCB);
            }
            else
            {
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, destPortal.position, enterPoratalCB);
            }
        }
        else
        {
            //导航到中立场景的传送门npc处
            Action<bool> delNpcNavHandler = (suc) =>
                                            {
                                                // Same handling as in WangChengToMainCityNav, except
                                                // that the animation targets CountryBorder and the
                                                // portal is 5003.
                                                if (suc)
                                                {
                                                    TaskNPCSys.Instance.HandleNPCNavSuccess((int)SceneNPCType.WangChengTransfer);
                                                    //王城场景传送npc创建窗口成功，使用窗口中的动画
                                                    var npcUI = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window) as TransferNPCWindow;
                                                    if (npcUI == null)
                                                    {
                                                        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                                                        {
                                                            CCountryBorderPVPSys.Instance.EnterPortal(5003);
                                                        }, m_navDelay);
                                                        return;
                                                    }

                                                    npcUI.PlayClickAnim(SceneType.CountryBorder, m_navDelay, delegate ()
                                                    {
                                                        CCountryBorderPVPSys.Instance.EnterPortal(5003);
                                                    });
                                                }
                                            };
            HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, SceneNPCType.WangChengTransfer, delNpcNavHandler);
        }
    }

    /// <summary>
    /// Walks from the border to this player's own country's portal and enters it after m_navDelay.
    /// </summary>
    void BorderToWangChengNav()
    {
        //如果已经是传送门动画结束点，则直接走
        int curCountry = CCountrySys.Instance.m_countryInfo.m_country;
        // The portal key is derived from the current country. For example, country 2 gives key
        // 2003.
        int wangChengMapID = curCountry * 1000 + 3;

        Transform destPortal = PortalMap[wangChengMapID];
        //寻路成功后的回调
        Action<bool> enterPortalCB = (suc) =>
                                        {
                                            if (suc)
                                            {
                                                TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                                                {
                                                    // The entry id is computed again when the timer
                                                    // fires, from the country at that moment, and it
                                                    // uses country*1000 rather than the +3 key. With
                                                    // country 2 this enters portal 2000.
                                                    CCountryBorderPVPSys.Instance.EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000);
                                                }, m_navDelay);
                                            }
                                        };

        // When a building with the portal's key exists, its Radius goes to
        // CountryBorderHostGotoPos; otherwise HostGoToPos walks to the exact portal position.
        SceneObjectID id = new SceneObjectID();
        id.rid = wangChengMapID;
        id.type = SceneObjectIDType.Building;
        SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
        if (building != null)
        {
            CountryBorderHostGotoPos(destPortal.position, building.Radius, enterPortalCB);
        }
        else
        {
            HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, destPortal.position, enterPortalCB);
        }
    }

    /// <summary>
    /// Does not move the player. It drops the self object's pending after-navigation callback, then
    /// raises the navigation check event with true and the Country_Prepare attack message.
    /// </summary>
    void BorderToMainCityNav()
    {
        ((SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self]).m_self.m_afterNavCB = null;
        EventSys.Instance.AddEventNow(EEventType.CGG_CHECK_NAV_SUCCESSFUL, true);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare);
    }

    /// <summary>
    /// Walks to the enemy country's portal named in SelfNavData and enters it.
    /// </summary>
    void BorderToEnemyWangChengNav()
    {
        if (SelfNavData == null)
        {
            return;
        }
        int enemyCountryId = SelfNavData.m_enemyCountry;
        // A negative enemy country means there is no valid target, so the pending route is
        // discarded.
        if (enemyCountryId < 0)
        {
            SelfNavData = null;
            return;
        }
        // Enemy country 3 gives portal key 3003 here, and entry id 3000 in the callback below.
        int targetWangchengMapId = enemyCountryId * 1000 + 3;
        // A missing portal map or key returns but keeps SelfNavData, unlike the negative-country
        // case.
        if (PortalMap == null || !PortalMap.ContainsKey(targetWangchengMapId))
        {
            return;
        }

        Transform destPortal = PortalMap[targetWangchengMapId];

        if (destPortal != null)
        {
            //寻路成功后的回调
            Action<bool> enterPortalCB = (suc) =>
            {
                if (suc)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        // Uses the captured local enemyCountryId, so later changes to SelfNavData
                        // do not change which portal is entered.
                        CCountryBorderPVPSys.Instance.EnterPortal(enemyCountryId * 1000);
                    }, m_navDelay);
                }
            };

            SceneObjectID id = new SceneObjectID();
            id.rid = targetWangchengMapId;
            id.type = SceneObjectIDType.Building;
            SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
            if (building != null)
            {
                CountryBorderHostGotoPos(destPortal.position, building.Radius, enterPortalCB);
            }
            else
            {
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, destPortal.position, enterPortalCB);
            }
        }
    }

    /// <summary>
    /// Walks to portal 5003 and enters it after m_navDelay. If the map or key is missing, or the
    /// transform is null, it does nothing.
    /// </summary>
    void EnemyWangChengToBorder()
    {
        if (PortalMap == null || !PortalMap.ContainsKey(5003))
        {
            return;
        }
        // The building lookup below uses the same rid 5003, so the radius-aware walk is used only
        // when that building is present.
        Transform destPortal = PortalMap[5003];
        if (destPortal != null)
        {
            //寻路成功后的回调
            Action<bool> enterPortalCB = (suc) =>
            {
                if (suc)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(5003);
                    }, m_navDelay);
                }
            };
            SceneObjectID id = new SceneObjectID();
            id.rid = 5003;
            id.type = SceneObjectIDType.Building;
            SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
            if (building != null)
            {
                CountryBorderHostGotoPos(destPortal.position, building.Radius, enterPortalCB);
            }
            else
            {
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, destPortal.position, enterPortalCB);
            }
        }
    }

    /// <summary>
    /// Going from an enemy capital back to the own one reuses the border-to-MainCity handling.
    /// </summary>
    void EnemyWangChengToWangCheng()
    {
        BorderToMainCityNav();
    }

    /// <summary>
    /// Leaving the territory just returns to whatever scene ReturnLastScene restores.
    /// </summary>
    void TerritoryToAnywhere()
    {
        ReturnLastScene();
    }
    /// <summary>
    /// Tells the world boss system the self object is leaving (false) before entering MainCity
    /// through the singleton.
    /// </summary>
    void WorldBossToAnywhere()
    {
        // 如果是世界BOSS
        WorldBossSys.Instance.HandleSelfEnterWorldBoss(false);

        Instance.Enter(SceneType.MainCity, true, 0, false);
    } 
    /// <summary>
    /// Entry is refused during a fight: a tip is shown and the pending route is cleared, so nothing
    /// retries it.
    /// </summary>
    void AnywhereToTerritory()
    {
        if (Instance.IsInFighttStatus())
        {
            WindowRoot.ShowTips(TextData.GetText(61));
            SelfNavData = null;
            return;
        }
        Enter(SceneType.GuildTerritory, true, 0, true);
    }

    /// <summary>
    /// Enters the enemy portal at once, with no walk and no delay. SelfNavData must be non-null
    /// when this runs.
    /// </summary>
    void AnyWhereToTargetWangChengNav()
    {
        CCountryBorderPVPSys.Instance.EnterPortal(SelfNavData.m_enemyCountry * 1000);
    }

    /// <summary>
    /// Same walk-then-enter pattern as EnemyWangChengToBorder, using portal 6003.
    /// </summary>
    void MonsterMapToWangChengNav()
    {
        if (PortalMap == null || !PortalMap.ContainsKey(6003))
        {
            return;
        }
        Transform destPortal = PortalMap[6003];
        if (destPortal != null)
        {
            //寻路成功后的回调
            Action<bool> enterPortalCB = (suc) =>
            {
                if (suc)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(6003);
                    }, m_navDelay);
                }
            };
            SceneObjectID id = new SceneObjectID();
            id.rid = 6003;
            id.type = SceneObjectIDType.Building;
            SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
            if (building != null)
            {
                CountryBorderHostGotoPos(destPortal.position, building.Radius, enterPortalCB);
            }
            else
            {
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, destPortal.position, enterPortalCB);
            }
        }
    }

    /// <summary>
    /// Uses the 4004 portal when there is no enemy target, the target is negative, or the target
    /// equals the current country map id. Any other target routes toward the border instead.
    /// </summary>
    void WangChengToMonsterMapNav()
    {
        if (SelfNavData == null || SelfNavData.m_enemyCountry < 0 ||
            SelfNavData.m_enemyCountry == CCountryBorderPVPSys.Instance.CountryMapID)
        {
            if (PortalMap == null || !PortalMap.ContainsKey(4004))
            {
                return;
            }

            Transform destPortal = PortalMap[4004];

            if (destPortal != null)
            {
                //寻路成功后的回调
                Action<bool> enterPortalCB = (suc) =>
                {
                    if (suc)
                    {
                        // The level gate is checked only on arrival and uses strict less-than, so
                        // a level equal to m_enterMonsterMaplv passes. A failure shows the tip and
                        // drops the route.
                        if (CAccMgr.Instance.Level < CCountryBorderPVPSys.Instance.m_enterMonsterMaplv)
                        {
                            WindowRoot.ShowTips(TextData.GetText(2000309, CCountryBorderPVPSys.Instance.m_enterMonsterMaplv.ToString()));
                            SelfNavData = null;
                            return;
                        }
                        // Missing assets open the download choice window instead of entering, and
                        // the route is dropped here too.
                        if (!DownLoadSys.Instance.CheckIsAssetsReady())
                        {
                            //弹下载界面
                            DownLoadSys.Instance.ShowSelectDownloadWindow();
                            SelfNavData = null;
                            return;
                        }
                        TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                        {
                            CCountryBorderPVPSys.Instance.EnterPortal(4004);
                        }, m_navDelay);
                    }
                };

                SceneObjectID id = new SceneObjectID();
                id.rid = 4004;
                id.type = SceneObjectIDType.Building;
                SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
                if (building != null)
                {
                    CountryBorderHostGotoPos(destPortal.position, building.Radius, enterPortalCB);
                }
                else
                {
                    HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, destPortal.position, enterPortalCB);
                }
            }
        }
        else
        {
            WangChengToBorderNav();
        }
    }

    /// <summary>
    /// The order of the branches matters. A non-null target equal to the current map id goes to the
    /// monster-map route first, and only then are null or negative targets sent home. Every other
    /// enemy target goes to the border.
    /// </summary>
    void EnemyWangChengToMonsterMapNav()
    {
        if (SelfNavData != null && SelfNavData.m_enemyCountry == CCountryBorderPVPSys.Instance.CountryMapID)
        {
			// In this branch the target equals CountryMapID, so WangChengToMonsterMapNav takes its
			// 4004 portal branch rather than the border route.
			WangChengToMonsterMapNav();
        }
        else if (SelfNavData == null || SelfNavData.m_enemyCountry < 0)
        {
            EnemyWangChengToWangCheng();
        }
        else
        {
            EnemyWangChengToBorder();
        }
    }

    /// <summary>
    /// Walks to the MainCityTransfer NPC, then enters portal 7004 if the level and asset checks
    /// pass.
    /// </summary>
    void MainCityNanTianMen() //王城到南天门   
    {
        Action<bool> delNpcNavHandler = (suc) =>
        {
            if (suc)
            {
                TaskNPCSys.Instance.HandleNPCNavSuccess((int)SceneNPCType.MainCityTransfer);
                //主场景传送npc创建窗口成功，使用窗口中的动画
                var npcUI = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window) as TransferNPCWindow;
                if (npcUI == null)
                {
                    // On the no-window path the level and asset checks run immediately on arrival,
                    // and only the portal entry is delayed by m_navDelay.
                    if (CAccMgr.Instance.Level < CCountryBorderPVPSys.Instance.m_enterNantiammenLv)
                    {
                        WindowRoot.ShowTips(TextData.GetText(2000698, CCountryBorderPVPSys.Instance.m_enterNantiammenLv.ToString()));
                        SelfNavData = null;
                        return;
                    }

                    if (!DownLoadSys.Instance.CheckIsAssetsReady())
                    {
                        DownLoadSys.Instance.ShowSelectDownloadWindow();
                        SelfNavData = null;
                        return;
                    }

                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(7004);
                    }, m_navDelay);

                    return;
                }

                npcUI.PlayClickAnim(SceneType.CountryNanTianMen, m_navDelay, delegate ()
                {
                    // On the animation path the same checks run only when the animation finishes,
                    // so a rejection is shown after it plays.
                    if (CAccMgr.Instance.Level < CCountryBorderPVPSys.Instance.m_enterNantiammenLv)
                    {
                        WindowRoot.ShowTips(TextData.GetText(2000698, CCountryBorderPVPSys.Instance.m_enterNantiammenLv.ToString()));
                        SelfNavData = null;
                        return;
                    }

                    if (!DownLoadSys.Instance.CheckIsAssetsReady())
                    {
                        DownLoadSys.Instance.ShowSelectDownloadWindow();
                        SelfNavData = null;
                        return;
                    }

                    CCountryBorderPVPSys.Instance.EnterPortal(7004);
                });
            }
        };
        //导航到主场景的边境区域npc处
        HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, SceneNPCType.MainCityTransfer, delNpcNavHandler);
    }

    /// <summary>
    /// Same as MainCityNanTianMen, but starting from the WangChengTransfer NPC.
    /// </summary>
    void WangChengToNanTianMen()
    {
        Action<bool> delNpcNavHandler = (suc) =>
        {
            if (suc)
            {
                TaskNPCSys.Instance.HandleNPCNavSuccess((int)SceneNPCType.WangChengTransfer);
                //王城场景传送npc创建窗口成功，使用窗口中的动画
                var npcUI = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window) as TransferNPCWindow;
                if (npcUI == null)
                {
                    if (CAccMgr.Instance.Level < CCountryBorderPVPSys.Instance.m_enterNantiammenLv)
                    {
                        WindowRoot.ShowTips(TextData.GetText(2000698, CCountryBorderPVPSys.Instance.m_enterNantiammenLv.ToString()));
                        SelfNavData = null;
                        return;
                    }

                    if (!DownLoadSys.Instance.CheckIsAssetsReady())
                    {
                        DownLoadSys.Instance.ShowSelectDownloadWindow();
                        SelfNavData = null;
                        return;
                    }

                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(7004);
                    }, m_navDelay);
                    return;
                }

                npcUI.PlayClickAnim(SceneType.CountryNanTianMen, m_navDelay, delegate ()
                {
                    if (CAccMgr.Instance.Level < CCountryBorderPVPSys.Instance.m_enterNantiammenLv)
                    {
                        WindowRoot.ShowTips(TextData.GetText(2000698, CCountryBorderPVPSys.Instance.m_enterNantiammenLv.ToString()));
                        SelfNavData = null;
                        return;
                    }

                    if (!DownLoadSys.Instance.CheckIsAssetsReady())
                    {
                        DownLoadSys.Instance.ShowSelectDownloadWindow();
                        SelfNavData = null;
                        return;
                    }

                    CCountryBorderPVPSys.Instance.EnterPortal(7004);
                });
            }
        };

        //导航到中立场景的传送门npc处
        HostGoToNPC(EEventType.CGG_AUTO_GO_TO_NPC, SceneNPCType.WangChengTransfer, delNpcNavHandler);
    }

    /// <summary>
    /// Walks to portal 7003 and enters it after m_navDelay, with the same building-radius choice as
    /// the other portal routes.
    /// </summary>
    void NanTianMenToAnywhere()  //南天门到别的场景
    {   
        if (PortalMap == null || !PortalMap.ContainsKey(7003))
        {
            return;
        }

        Transform destPortal = PortalMap[7003];

        if (destPortal != null)
        {
            //寻路成功后的回调
            Action<bool> enterPortalCB = (suc) =>
            {
                if (suc)
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate ()
                    {
                        CCountryBorderPVPSys.Instance.EnterPortal(7003);
                    }, m_navDelay);
                }
            };

            SceneObjectID id = new SceneObjectID();
            id.rid = 7003;
            id.type = SceneObjectIDType.Building;
            SceneBuilding building = (SceneBuilding)GetManager<SceneBuildingManager>().GetSceneObject(id);
            if (building != null)
            {
                CountryBorderHostGotoPos(destPortal.position, building.Radius, enterPortalCB);
            }
            else
            {
                HostGoToPos(EEventType.CGG_AUTO_GO_TO_POS, destPortal.position, enterPortalCB);
            }
        }
    }


    /// <summary>
    /// Shows the navigation tip window one frame later through a frame timer, not in the event call
    /// itself.
    /// </summary>
    void HandleNavStart(EEventType eventID, object param1, object param2)
    {
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, RessType.RT_CommonWindow, true);
        },1);
    }

    /// <summary>
    /// Hides the tip window at once.
    /// </summary>
    void HandleNavFinish(EEventType eventID, object param1, object param2)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, RessType.RT_CommonWindow, false);
    }

    /// <summary>
    /// 获取指定系統的NPCID
    /// </summary>
    /// <param name="sysType"></param>
    /// <returns></returns>
    public int GetNpcIDBySys(EnumFunctionID sysType)
    {
        // Scans the NPC table in its enumeration order and returns the ID of the first NPC whose
        // openSystem equals the function id. It returns -1 when no NPC matches.
        foreach (var kv in ResourceSys.Instance.GetTable<zenrelin.ResNPCList>())
        {
            zenrelin.ResNPC data = kv.Value as zenrelin.ResNPC;
            if (data.openSystem == (int)sysType)
            {
                return data.ID;
            }
        }
        return -1;
    }

    /// <summary>
    /// Finds or creates the MainCameraGB root, with a "Main Camera" child holding a Camera, then
    /// ensures a FollowCamera and calls Init on it.
    /// </summary>
    void InitCamera(bool forceWorldboss = false)
    {
        GameObject go = GameObject.Find("MainCameraGB");
        if (null == go)
        {
            go = new GameObject("MainCameraGB");
            GameObject mainCameraGo = new GameObject("Main Camera");
            mainCameraGo.transform.parent = go.transform;
            TortaDorTools.GetOrAddComponent<Camera>(mainCameraGo);
        }

        FollowCamera storeFollowCameraComponent = TortaDorTools.GetOrAddComponent<FollowCamera>(go);
        storeFollowCameraComponent.Init();

        List<tools.MapData.ReqMapItem> cameraPoints = new List<tools.MapData.ReqMapItem>();
        GetMapItem(ref cameraPoints, PointType.PT_Camera);
        // A map with no camera points stops here, so the world boss override below is skipped even
        // when forceWorldboss is true.
        if (cameraPoints.Count <= 0)
        {
            return;
        }

        // World boss, both guild war scenes, or a forced call take the camera pose from the
        // loading map data. Roll is forced to 0 and x/y rotation are kept.
        if (m_curSceneType == SceneType.WorldBoss || forceWorldboss || m_curSceneType == SceneType.GuildWar_AttackCity || m_curSceneType == SceneType.GuildWar_Battle)
        {
            tools.MapData.ReqMap reqMap = LoadingState.m_reqmap;
            FollowCamera.m_CameraPosition = new Vector3(reqMap.m_CameraPosition.x, reqMap.m_CameraPosition.y, reqMap.m_CameraPosition.z);
            FollowCamera.m_CameraEulerAngles = new Vector3(reqMap.m_CameraEulerAngles.x, reqMap.m_CameraEulerAngles.y, 0f);
            return;
        }
    }

    /// <summary>
    /// Records the camera root's current pose so it can be restored per scene. The save is skipped
    /// entirely in the pre-publish mode checked below.
    /// </summary>
    public void SaveCamPos(SceneType type)
    {
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            return;
        }
        m_savedCamPos = true;
        m_scavedCameraScene = type;
        Transform cam = GameObject.Find("MainCameraGB").transform;
        // MainCity poses go to m_camPos/m_camRot. Any other scene type, not only the territory,
        // overwrites m_territoryPos/m_territoryRot.
        if (m_scavedCameraScene == SceneType.MainCity)
        {
            m_camPos = cam.position;
            m_camRot = cam.eulerAngles;
        }
        else
        {
            m_territoryPos = cam.position;
            m_territoryRot = cam.eulerAngles;
        }
    }

    /// <summary>
    /// Caches each player from the view-enter response as ScenePlayerData in the player slot of
    /// m_sceneDataArray.
    /// </summary>
    void SaveSceneData(tortador.SCPackage msg)
    {
        for (int i = 0; i < msg.body.viewEnterRsp.list.Count; ++i)
        {
            tortador.SCActivityViewEnterNotify data = msg.body.viewEnterRsp.list[i];

            ScenePlayerData player = new ScenePlayerData(data);

            // Removing an entry with the same ID before adding keeps one entry per player, holding
            // the newest data at the end of the list.
            int index = GetTheSameRidIndex(SceneObjectType.Player, player.m_ID);
            if (index >= 0)
            {
                m_sceneDataArray[(int)SceneObjectType.Player].RemoveAt(index);
            }

            m_sceneDataArray[(int)SceneObjectType.Player].Add(player);

            if (data.pet_id != 0)
            {
                FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet);
            }
        }
    }

    /// <summary>
    /// Returns the first index in that type's list whose data ID equals rid. It returns -1 when the
    /// array, the type's list or a match is missing, and it skips null entries.
    /// </summary>
    int GetTheSameRidIndex(SceneObjectType type, long rid)
    {
        if (m_sceneDataArray != null && m_sceneDataArray[(int)type] != null)
        {
            for (int i = 0; i < m_sceneDataArray[(int)type].Count; ++i)
            {
                SceneObjectData data = m_sceneDataArray[(int)type][i];
                if (data != null && data.m_ID == rid)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Only logs a warning, with no retry or state change.
    /// </summary>
    void ReqEnterSceneFailed(SceneType scene, tortador.CSPackageBody sendMsg)
    {
        Debug.LogWarning("enter scene " + scene.ToString() + " error");
    }

    /// <summary>
    /// Acts only when param1 is the MainCity state; any other state returns first.
    /// </summary>
    void OnEnterScene(EEventType eventId, object param1, object param2)
    {
        JalvoLiaStateType state = (JalvoLiaStateType)param1;
        if (state != JalvoLiaStateType.MainCityState)
        {
            return;
        }

        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            // The pending dungeon id is read and reset to -1 before navigation, so a later entry
            // does not reuse it. The captured value opens the dungeon window only if the walk
            // succeeds.
            int destFubenId = TaskSys.Instance.m_taskNavFubenId;
            TaskSys.Instance.m_taskNavFubenId = -1;
            System.Action<bool> navCallBack = delegate (bool suc)
            {
                if (suc)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true,destFubenId);
                }
            };
            EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.FubenSystem, navCallBack);
        }
        else
        {
            m_curSceneType = SceneType.MainCity;

            CreateSceneItem(true, SceneType.MainCity);

            // The completed result is set back to None before the team window opens, so the window
            // opens once per completed battle.
            if( CTeamFuBenSys.Instance.m_BattleResult == BattleResult.BattleCompolete )
            {
                CTeamFuBenSys.Instance.m_BattleResult = BattleResult.None;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true);
            }
        }
    }

    /// <summary>
    /// Acts only when param1 is the guild territory state, then builds the territory's contents.
    /// </summary>
    void OnEnterTerritory(EEventType eventId, object param1, object param2)
    {
        JalvoLiaStateType state = (JalvoLiaStateType)param1;
        if (state != JalvoLiaStateType.GuildTerritoryState)
        {
            return;
        }

        m_curSceneType = SceneType.GuildTerritory;

        CreateTerritoryItem();
    }

    /// <summary>
    /// Creates colliders only for functions whose condition level is strictly below the given
    /// level. For example, level 20 skips a function that opens at 20.
    /// </summary>
    void CreateSceneCollider(int level)
    {
        for (int i = (int)EnumFunctionID.FubenSystem; i < (int)EnumFunctionID.Max; i++)
        {
            //注意：两个判断相反
            if (level > OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(i))
            {
                CreateAreaCollider((EnumFunctionID)i);
            }
        }
    }

    /// <summary>
    /// Uses the account level inclusively, so a function opening at exactly the current level gets
    /// its collider.
    /// </summary>
    void CreateSceneCollider()
    {
        for (int i = (int)EnumFunctionID.FubenSystem; i < (int)EnumFunctionID.Max; i++)
        {
            if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(i))
            {
                CreateAreaCollider((EnumFunctionID)i);
            }
        }
    }

    /// <summary>
    /// Creates the guild function colliders for every id from CreateGuild through
    /// SearchGuildRecruit inclusive, with no level check.
    /// </summary>
    void CreateGuildSceneCollider()
    {
        for (int i = (int)EnumFunctionID.CreateGuild; i <= (int)EnumFunctionID.SearchGuildRecruit; i++)
        {
            CreateAreaCollider((EnumFunctionID)i);
        }
    }

    /// <summary>
    /// 场景碰撞盒状态回调
    /// </summary>
    /// <param name="type"></param>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    void OnSceneCollider(EEventType type, object p1, object p2)
    {
        // Returns when no states are tracked, and ignores colliders whose data has showBtn other
        // than 1.
        if (m_sceneColliderStates == null)
        {
            return;
        }
        AreaCollider col = p1 as AreaCollider;
        if (col.m_colliderData.showBtn != 1)
        {
            return;
        }
        bool before = false;
        bool now = false;
        // For the matching ID, `before` records whether any index was active before the update,
        // and `now` whether any is active after it. The old value at col.m_index is read before it
        // is overwritten.
        foreach (var id in m_sceneColliderStates.Keys)
        {
            if (id == col.m_colliderData.ID)
            {
                for (int j = 0; j < m_sceneColliderStates[id].Count; j++)
                {
                    if (m_sceneColliderStates[id][j])
                    {
                        before = true;
                    }
                    if (j == col.m_index)
                    {
                        m_sceneColliderStates[id][j] = col.m_isActive;
                    }
                    if (m_sceneColliderStates[id][j])
                    {
                        now = true;
                    }
                }
            }
        }
        // Fires only when the ID's combined state changes. For example, states [false,true] with
        // index 1 turning false give before=true and now=false, so one event is sent with false.
        if (now != before)
        {
            EventSys.Instance.AddEventNow(EEventType.AreaCollider, now, col.m_colliderData);
        }
    }

    /// <summary>
    /// ShowUI and InitCamera run on every call. After that, a true entry builds the scene, and a
    /// re-entry refreshes the existing players.
    /// </summary>
    void CreateSceneItem(bool isTrueEnter = true, SceneType type = SceneType.None)
    {
        ShowUI(type);
        InitCamera();

        if (isTrueEnter)
        {
            CreateSceneNode();
            // EndCreateScene is raised before the self object and players are created on this
            // path, but after the player refresh on the other path.
            EventSys.Instance.AddEventNow(EEventType.EndCreateScene, m_curSceneType);
            // The world boss and the guild war's scenes create no self here (ShowUI made it from the fight's
            // player). Other players are still created.
            if (type != SceneType.WorldBoss && type != SceneType.GuildWar_AttackCity && type != SceneType.GuildWar_Battle)
            {
                CreateSelf(SceneBornType.Common);
            }
            CreatePlayers(type);
        }
        else
        {
            // On re-entry no objects are created. Each cached player that still has a scene object
            // gets PlayerEnterScene raised again.
            for (int i = 0; i < m_sceneDataArray[(int)SceneObjectType.Player].Count; i++)
            {
                SceneObjectData data = m_sceneDataArray[(int)SceneObjectType.Player][i];
                SceneObjectID id = new SceneObjectID();
                id.rid = data.m_ID;
                // Cached entries that are not ScenePlayerData are looked up with the Monster id
                // type.
                id.type = (data is ScenePlayerData) ?
                    (data as ScenePlayerData).m_ObjectIdType : SceneObjectIDType.Monster;
                SceneObject so = m_sceneObjectMgrArray[(int)SceneObjectType.Player].GetSceneObject(id);

                if (!NullUtil.IsNull(so))
                {
                    //重置一下玩家进场景事件 重置官员头衔显示
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, so);
                }
            }
            EventSys.Instance.AddEventNow(EEventType.EndCreateScene, m_curSceneType);
        }
        // Colliders are created in both branches from the account level, after the scene contents.
        CreateSceneCollider();
    }

    /// <summary>
    /// Builds the guild territory in a fixed order: UI, camera, scene node, self object, players
    /// and guild colliders. EndCreateScene is raised last.
    /// </summary>
    void CreateTerritoryItem()
    {
        ShowUI(SceneType.GuildTerritory);
        InitCamera();

        CreateSceneNode();
        CreateSelf(SceneBornType.Common);
        CreatePlayers(SceneType.GuildTerritory);
        CreateGuildSceneCollider();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.EndCreateScene, m_curSceneType);
    }

    /// <summary>
    /// Sets the scene type to CountryBorder with fixed map id 2 and registers the leave handler. It
    /// then builds the node, the self object from selfGO, NPCs, collection points, safe areas and
    /// the self mount.
    /// </summary>
    public void OnEnterCountryPublicArea(GameObject selfGO, int countryId)
    {
        m_curSceneType = SceneType.CountryBorder;
        int mapId = 2;
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        CreateSceneNode();
        CreateCountrySceneSelf(selfGO, SceneBornType.Common);
        // The public-area builds pass true for NPCs and collections, while the own and enemy
        // private areas pass false.
        CreateCountrySceneNPC(mapId, countryId, true);
        CreateCountrySceneCollection(mapId, countryId, true);
        CreateCountrySceneSafeArea(m_curSceneType);
        CreteSelfMountInGameState();
    }

    /// <summary>
    /// The own country gives CountryWangCheng with map id 3, and any other country gives
    /// CountryEnemyWangCheng with map id 4. The build order is the same as the public area.
    /// </summary>
    public void OnEnterCountryPrivateArea(GameObject selfGO, int countryId)
    {
        int countryMapId = 0;
        if (countryId == CCountrySys.Instance.m_countryInfo.m_country)
        {
            m_curSceneType = SceneType.CountryWangCheng;
            countryMapId = 3;
        }
        else
        {
            m_curSceneType = SceneType.CountryEnemyWangCheng;
            countryMapId = 4;
        }
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        CreateSceneNode();
        CreateCountrySceneSelf(selfGO, SceneBornType.Common);
        CreateCountrySceneNPC(countryMapId, countryId, false);
        CreateCountrySceneCollection(countryMapId, countryId, false);
        CreateCountrySceneSafeArea(m_curSceneType);
        CreteSelfMountInGameState();
        // Resetting the last sync time to 0 means the position sync timing starts fresh in the new
        // scene.
        m_lastSyncSelfPositionTime = 0f;
        // For a defender arriving with a target-capital route while the guard HP title shows, the
        // self object, or its mount if mounted, is moved to the stored position. SelfNavData is
        // then cleared so this happens once.
        if (CountryWarSys.Instance.CheckShowGuardHPTitle(true)
            && SelfNavData != null
            && SelfNavData.m_destScene ==  SceneObjectData.SceneType.CountryTargetWangCheng
            && CountryWarSys.Instance.SelfCountryGroup== CountryWarSys.CountryWarGroup.Defend)
        {
            var selfMgr = (SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self];
            if (selfMgr != null&&selfMgr.m_self!=null)
            {
                if (selfMgr.m_self.MountSo != null)
                {
                    selfMgr.m_self.MountSo.transform.position = SelfNavData.m_pos;
                }
                else
                {
                    selfMgr.m_self.transform.position = SelfNavData.m_pos;
                }
            }
            SelfNavData = null;
        }
    }

    /// <summary>
    /// The own country gives CountryMonsterMap with map id 7, and others give
    /// CountryEnumyMonsterMap with map id 8. It then builds the scene like the private areas.
    /// </summary>
    public void OnEnterCountryMonsterMap(GameObject selfGO, int countryId)
    {
        int countryMapId = 0;
        if (countryId == CCountrySys.Instance.m_countryInfo.m_country)
        {
            m_curSceneType = SceneType.CountryMonsterMap;
            countryMapId = 7;
        }
        else
        {
            m_curSceneType = SceneType.CountryEnumyMonsterMap;
            countryMapId = 8;
        }
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        CreateSceneNode();
        CreateCountrySceneSelf(selfGO, SceneBornType.Common);
        CreateCountrySceneNPC(countryMapId, countryId, false);
        CreateCountrySceneCollection(countryMapId, countryId, false);
        CreateCountrySceneSafeArea(m_curSceneType);
        CreteSelfMountInGameState();
    }

    /// <summary>
    /// Fixed map id 9, built with the public-area flags (true) for NPCs and collections.
    /// </summary>
    public void OnEnterCountryNanTianMenMap(GameObject selfGO, int countryId)
    {
        m_curSceneType = SceneType.CountryNanTianMen;
        int mapId = 9;
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        CreateSceneNode();
        CreateCountrySceneSelf(selfGO, SceneBornType.Common);
        CreateCountrySceneNPC(mapId, countryId, true);
        CreateCountrySceneCollection(mapId, countryId, true);
        CreateCountrySceneSafeArea(m_curSceneType);
        CreteSelfMountInGameState();
    }

    /// <summary>
    /// Builds only the scene node, the self object and its mount, with no NPCs, collections or safe
    /// areas for this map.
    /// </summary>
    public void OnEnterTeamFubenMap(GameObject selfGO, int countryId)
    {
        m_curSceneType = SceneType.TeamFubenMap;
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SelfLeaveScene, OnLeaveScene);
        CreateSceneNode();
        CreateCountrySceneSelf(selfGO, SceneBornType.Common);
        CreteSelfMountInGameState();
    }
}
