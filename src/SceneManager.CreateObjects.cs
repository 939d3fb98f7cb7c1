/*
 * Builds and maintains the objects of the current scene: it creates the scene root and its
 * per-type child roots, the local player, other players, NPCs, buildings, collections and trigger
 * safe areas, and handles players entering, leaving and moving. Each creation call picks a manager
 * from m_sceneObjectMgrArray by fixed slot (1 self, 3 NPC, 5 building, 6 collection, 10 mount, and
 * the Player slot) and parents the result under the matching entry of m_sceneObjectRoots.
 * CreateSceneNode must therefore run before any of the Create methods, which index those roots
 * directly. SyncSelfPosition is a throttled per-frame step that pushes the local position to the
 * server and records it through m_selfLastPos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using tortador;
using zenrelin;
using LuaInterface;
using ProtoBuf;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class SceneManager : ISystem
{
	/// <summary>
	/// Wraps an already existing GameObject as the local player through the self manager in slot 1
	/// and puts it under the Self root. It stores the result in both player and SelfSoInGamestate,
	/// then raises SelfEnterScene; the cast throws if the manager returns something other than a
	/// SceneSelf.
	/// </summary>
	private void CreateCountrySceneSelf(GameObject go, SceneBornType type = SceneBornType.Common)
	{
		if (go != null && m_sceneObjectMgrArray.Length > 0)
		{
			SceneSelfManager sceneSelf = m_sceneObjectMgrArray[1] as SceneSelfManager;
			GameObject sceneRoot = m_sceneObjectRoots[SceneObjectType.Self];
			if (sceneRoot != null)
			{
				SceneObject soGo = sceneSelf.CreateObjectWithExistGameObject(go, sceneRoot.transform, type);
                player = (SceneSelf)soGo;
                SelfSoInGamestate = player;
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfEnterScene, soGo);
			}
		}
		
	}

	/// <summary>
	/// Spawns every active NPC row of the given scene type that the account's level allows, either
	/// as an interactive NPC or as a display-only object, under the NPC root.
	/// </summary>
	private void CreateCountrySceneNPC(int type, int countryId, bool publicArea)
	{
		SceneObjectManager sceneNPCManager = m_sceneObjectMgrArray[3];
		if (sceneNPCManager == null)
		{
			Debug.LogError("SceneManager.CreateCountrySceneNPC, 找不到 npc manager");
			return;
		}
		GameObject sceneNPCRoot;
		if (!m_sceneObjectRoots.TryGetValue(SceneObjectType.NPC, out sceneNPCRoot))
		{
			Debug.LogError("SceneManager.CreateCountrySceneNPC, 找不到 npc root");
			return;
		}

		var resNPCList = ResourceSys.Instance.GetTable<ResNPCList>();
		if (resNPCList != null)
		{
			foreach (var item in resNPCList)
			{
				ResNPC hongBaoInfo = item.Value as ResNPC;

				// Rows must be activated, match the scene type and have a level requirement no
				// higher than the account level.
				if (hongBaoInfo != null && hongBaoInfo.activate == 1 && hongBaoInfo.scenetype == type
					&& hongBaoInfo.levelCondition <= CAccMgr.Instance.Level)
				{

					// 判断的是scene_building, 自己军团和别的军团
					bool beSelfCountry = true;
					// For IDs above 100 the last decimal digit is the owning country, so 132
					// belongs to country 2. Outside a public area, rows of any other country are
					// skipped.
					if (hongBaoInfo.ID > 100)
					{
						int npcCountryId = hongBaoInfo.ID % 10;
						if (!publicArea)
						{
							if (npcCountryId != countryId)
							{
								continue;
							}
						}

						// clickState 1 makes the NPC usable only when its country matches the
						// player's own, 2 only when it differs, 3 always; any other value, or
						// missing country info under 1 or 2, gives false. Example: ID 132,
						// clickState 2, player country 2 gives false, so the display-only object
						// is built.
						beSelfCountry = ((hongBaoInfo.clickState == 1 && CCountrySys.Instance.m_countryInfo != null
							&& npcCountryId == CCountrySys.Instance.m_countryInfo.m_country)
							|| (hongBaoInfo.clickState == 2 && CCountrySys.Instance.m_countryInfo != null
								&& npcCountryId != CCountrySys.Instance.m_countryInfo.m_country)
							|| hongBaoInfo.clickState == 3);
					}
					else
					{
						// IDs of 100 or less are usable whenever clickState is not 0.
						beSelfCountry = hongBaoInfo.clickState != 0;
					}

					if (beSelfCountry)
					{
						// In this branch the third argument is always false, and in the else
						// branch always true.
						sceneNPCManager.CreateMainCityNPCObject(Convert.ToInt32(hongBaoInfo.ID), sceneNPCRoot.transform, false == beSelfCountry);
					}
					else
					{
						sceneNPCManager.CreateCountrySceneShowObject(Convert.ToInt32(hongBaoInfo.ID), sceneNPCRoot.transform, false == beSelfCountry);
					}
				}
			}
		}
	}

	/// <summary>
	/// Spawns every collection row of the given scene type under the Collection root, using the
	/// same country and clickState rules as the NPC loop but without activation or level filters.
	/// Each result is announced with CollectionEnterScene.
	/// </summary>
	public void CreateCountrySceneCollection(int type, int countryId, bool publicArea)
	{
	

		var resCollectionList = ResourceSys.Instance.GetTable<ResSceneCollectionList>();
		SceneObjectManager sceneCollectionManager = m_sceneObjectMgrArray[6];
		// The indexer throws if the Collection root has not been created by CreateSceneNode.
		Transform sceneCollectionRoot = m_sceneObjectRoots[SceneObjectType.Collection].transform;

		foreach (var item in resCollectionList)
		{
			ResSceneCollection collectionInfo = item.Value as ResSceneCollection;

			if (collectionInfo.scenetype == type)
			{
				// 判断的是scene_building, 自己军团和别的军团
				bool beSelfCountry = true;
				if (collectionInfo.ID > 100)
				{
					int collectionCountryId = collectionInfo.ID % 10;
					if (!publicArea)
					{
						if (collectionCountryId != countryId)
						{
							continue;
						}
					}

					beSelfCountry = ((collectionInfo.clickState == 1
						&& collectionCountryId == CCountrySys.Instance.m_countryInfo.m_country)
						|| (collectionInfo.clickState == 2
							&& collectionCountryId != CCountrySys.Instance.m_countryInfo.m_country)
						|| collectionInfo.clickState == 3);
				}
				else
				{
					beSelfCountry = collectionInfo.clickState != 0;
				}
				SceneObject so = null;
				if (beSelfCountry)
				{
					so = sceneCollectionManager.CreateCollectionObject(collectionInfo.ID, sceneCollectionRoot);
				}
				else
				{
					so = sceneCollectionManager.CreateCollectionShowObject(collectionInfo.ID, sceneCollectionRoot);
				}
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.CollectionEnterScene, so);
			}
		}
	}

	/// <summary>
	/// Rebuilds the safe-area triggers when some have gone missing. The expected counts 3, 1 and 3
	/// equal the number of areas that CreateCountrySceneSafeArea builds for each scene type, and
	/// scene types without safe areas return at once.
	/// </summary>
	private void UpdateCheckSafeArea()
	{
		int validCount = 0;
		if (m_curSceneType == SceneType.CountryBorder)
		{
			validCount = 3;
		}
		else if (m_curSceneType == SceneType.CountryWangCheng || m_curSceneType == SceneType.CountryEnemyWangCheng)
		{
			validCount = 1;
		}
		else if (m_curSceneType == SceneType.CountryNanTianMen)
		{
			validCount = 3;
		}
		else
		{
			return;
		}

		Transform root = m_sceneObjectRoots[SceneObjectType.Collider].transform;
		// A partial set is never patched: all children are destroyed and the whole set is rebuilt,
		// so a border scene left with 2 of its 3 boxes gets 3 fresh ones.
		if (root.childCount < validCount)
		{
			root.DestroyChildren();
			CreateCountrySceneSafeArea(m_curSceneType);
		}
	}

	private void CreateCountrySceneSafeArea(SceneType type)
	{
		// Cleared first so the position list mirrors exactly the boxes created below; an unlisted
		// scene type leaves it empty.
		m_safeColliderPosList.Clear();
		switch (type)
		{
			case SceneType.CountryBorder:
				{
					CreateSafeArea(new Vector3(26, 30, 64), new Vector3(0, 75.24f, 0), new Vector3(31, 10, 24));
					CreateSafeArea(new Vector3(141.4f, 30, 32), new Vector3(0, 51.9f, 0), new Vector3(31, 10, 24));
					CreateSafeArea(new Vector3(107.25f, 30, 146.72f), new Vector3(0, 114.73f, 0), new Vector3(31, 10, 24));
				}
				break;
			case SceneType.CountryWangCheng:
			case SceneType.CountryEnemyWangCheng:
				{
					CreateSafeArea(new Vector3(29, 45, 26), new Vector3(0, 45, 0), new Vector3(31.1f, 10, 20));
				}
				break;
			case SceneType.CountryNanTianMen:
				{
					CreateSafeArea(new Vector3(68.4f, 83.1f, -27.9f), new Vector3(0, 0, 0), new Vector3(26.6f, 34.88f, 53.3f));
					CreateSafeArea(new Vector3(87.5f, 83.1f, -3.3f), new Vector3(0, 55.02f, 0), new Vector3(14.3f, 34.88f, 24.4f));
					CreateSafeArea(new Vector3(50, 83.1f, -3.3f), new Vector3(0, -55.02f, 0), new Vector3(14.3f, 34.88f, 24.4f));
				}
				break;
		}
	}

	/// <summary>
	/// Adds one trigger box on the "Door" layer with a SafeAreaCollider and records its position in
	/// m_safeColliderPosList.
	/// </summary>
	private void CreateSafeArea(Vector3 pos, Vector3 eulerAngels, Vector3 boxSize)
	{
		m_safeColliderPosList.Add(pos);

		Transform parent = m_sceneObjectRoots[SceneObjectType.Collider].transform;
		GameObject go = new GameObject();
		BoxCollider coll = go.AddComponent<BoxCollider>();
		coll.size = boxSize;
		coll.isTrigger = true;
		go.layer = LayerMask.NameToLayer("Door");
		go.transform.SetParent(parent);
		// The world position is set after parenting, so pos is a world position, while the
		// rotation is applied relative to the Collider root.
		go.transform.position = pos;
		go.transform.localEulerAngles = eulerAngels;
		go.name = "SafeArea";
		go.GetOrAddComponent<SafeAreaCollider>();
	}

	/// <summary>
	/// Handles leaving the current scene. param1, when present, must be a bool: false skips the
	/// leave-view request, and a missing param1 counts as true.
	/// </summary>
	private void OnLeaveScene(EEventType eventID, object param1, object param2)
	{
		bool bForce = true;
		if(param1 != null)
		{
			bForce = (bool)param1;
		}

		if (bForce)
		{
			CSPackageBody body = new CSPackageBody();
			body.viewLeaveReq = new CSActivityViewLeave();
			// Sends the leave-view request with an 8000 value in its send option, then forces the
			// local mount status off and calls RefreshLastPos, all before the scene is torn down.
			GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_LEAVE_VIEW, body, null, false, null, true, false, new CNetSendOption(-1, false, 8000), false, false, null);
			EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, false);
			RefreshLastPos();
		}

		if (m_curSceneType == SceneType.MainCity)
		{
			Exit(false, true, SceneType.MainCity);
		}
		else if (m_curSceneType == SceneType.GuildTerritory)
		{
			Exit(false, true, SceneType.GuildTerritory);
		}
		else if (m_curSceneType == SceneType.GuildWar_Battle)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, false, 0);

			Exit(true, true, SceneType.None);
		}
		else if (m_curSceneType == SceneType.WorldBoss)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false, 0);

			Exit(true, true, SceneType.None);
		}
		else if (m_curSceneType == SceneType.GuildWar_AttackCity)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, false, 1);

			// Unlike the other branches, this passes bForce on to Exit instead of a fixed true.
			Exit(true, bForce, SceneType.None);
		}
		else if (m_curSceneType == SceneType.CountryBorder
			|| m_curSceneType == SceneType.CountryWangCheng
			|| m_curSceneType == SceneType.CountryEnemyWangCheng
			|| m_curSceneType == SceneType.CountryMonsterMap
			|| m_curSceneType == SceneType.CountryEnumyMonsterMap
			|| m_curSceneType == SceneType.CountryNanTianMen)
		{
			// Country scenes also clear the real-time monster state and reset the monster rid
			// counter to 0, so the next scene starts numbering afresh.
			Exit(true, true, m_curSceneType);
			RealTimeMonsterSys.Instance.PlayerInSceneNow = false;
			RealTimeMonsterSys.Instance.DestroyObjects();
			TargetSelectSys.Instance.RtMonsterRidGenerator = 0;
		}
		else if (m_curSceneType == SceneType.TeamFubenMap)
		{
			Exit(true, true, m_curSceneType);
			RealTimeMonsterSys.Instance.PlayerInSceneNow = false;
			RealTimeMonsterSys.Instance.DestroyObjects();
			TargetSelectSys.Instance.RtMonsterRidGenerator = 0;
			// The team dungeon map does the same and also resets the real-time team dungeon data.
			// Scene types not listed here are not exited.
			RealTimeTeamFubenSys.Instance.ResetData();
		}
	}

	/// <summary>
	/// Opens the windows for a scene type, where None means the current one. Most branches end by
	/// opening the scene's own fight window, looked up in m_scene_UIMap.
	/// </summary>
	private void ShowUI(SceneType type = SceneType.None)
	{
		if (type == SceneType.None)
		{
			type = m_curSceneType;
		}

		switch (type)
		{
			case SceneType.WorldBoss:
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 1);
					if (WorldBossSys.Instance.GetState() == WorldBossSys.EnumState.ES_Dead)
					{
						EventSys.Instance.AddEvent(EEventType.ShowPlayerDieFx);
					}
					TortaDorWindowMgr.Instance.SetWindowStatus(m_scene_UIMap[type], RessType.RT_FightWindow, true, 0);
					// The battle-style scenes also rebuild the local player from the current
					// player GameObject through CreateWorldBossSelf.
					CreateWorldBossSelf(GameTargetManager.CreateInstance().GetPlayer().gameObject);
				}
				break;
			case SceneType.GuildWar_AttackCity:
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 1, "main_ui_window");
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true, 1);
					EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);
					CreateWorldBossSelf(GameTargetManager.CreateInstance().GetPlayer().gameObject);
					TortaDorWindowMgr.Instance.SetWindowStatus(m_scene_UIMap[type], RessType.RT_FightWindow, true, 0);
				}
				break;
			case SceneType.GuildWar_Battle:
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_chat_ui_window, true, 1);
					CreateWorldBossSelf(GameTargetManager.CreateInstance().GetPlayer().gameObject);
					TortaDorWindowMgr.Instance.SetWindowStatus(m_scene_UIMap[type], RessType.RT_FightWindow, true, 0);
				}
				break;
			case SceneType.GuildTerritory:
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_menu_ui_window, false, 1);
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_ui_window, RessType.RT_FightWindow, true, 0);
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_render_texture_ui_window, true, 0);
				}
				break;
			default:
				{
					//进入战斗后立马隐藏小地图
					if (RealTimeTeamFubenSys.Instance.CurFightFubenMap == null)
					{
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_render_texture_ui_window, true, 0);
					}
					else
					{
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_render_texture_ui_window, false, 0);
					}
					TortaDorWindowMgr.Instance.SetWindowStatus(m_scene_UIMap[type], RessType.RT_FightWindow, true, 0);
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_menu_ui_window, false,  1);
					// initCount makes the anchor workaround run only the first time this branch
					// runs.
					if (initCount == 0)
					{
						ManuallyDisablePlotWindowAnchor();
						initCount++;
					}
				}
				break;
		}
	}

	/** 为什么要加这个功能
	 * 1. 请求进入城镇的时候login，city等协议后，再请求有可能下一个协议到了，就会打开任务对话框。（没有看到原因具体是什么）
	 * 2. 在client.main那里解决，预制体上的anchor组件，默认是打开的。价格enable = false就不会有类似问题。就是锚点不使用。
	 * 3. 由于任务对话框和技能介绍框在一个ui里所以就只有这两个不使用anchor
	 * 4. 要在主场景UI，丘陵战的OnSceneEnter调用OnLogin后面
	 * **/
	void ManuallyDisablePlotWindowAnchor()
	{
		// 把窗口前置，然后初始化
		TortaDorWindowMgr.Instance.OpenPlotWindow();
		// The plot window is opened first so its root exists. The true argument includes inactive
		// children, so every UIAnchor under it is disabled, even on hidden parts.
		List<UIAnchor> anchors = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.plot_ui_window).gameObject.GetComponentsInChildren<UIAnchor>(true).ToList();
		for (int i = 0; i < anchors.Count; i++)
		{
			anchors[i].enabled = false;
		}
       
	}

	/// <summary>
	/// 创建场景对象的总父节点
	/// </summary>
	private void CreateSceneNode()
	{
		// In real-time PVP the existing node and its recorded roots are reused; otherwise both are
		// discarded and a new empty node is made, which leaves every type root to be recreated
		// below.
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			m_sceneRootNode = GameObject.Find(SCENENODENAME);
		}
		else
		{
			m_sceneRootNode = GameObject.Find(SCENENODENAME);
			if (!NullUtil.IsNull(m_sceneRootNode))
			{
				GameObject.Destroy(m_sceneRootNode);
			}
			//清除之前的父节点
			m_sceneObjectRoots.Clear();
			m_sceneRootNode = new GameObject();
			m_sceneRootNode.name = SCENENODENAME;
		}

		//添加纯粹脚本，用于相机深度缩放
		m_sceneRootNode.GetOrAddComponent<Dradera3DWindow>();

		// 此类游戏物体，只能被射线检测到
		UICamera mainCamera = GameObject.Find( "MainCameraGB").GetComponentInChildren<Camera>().gameObject.GetOrAddComponent<UICamera>();

		// Click events from the main camera go to 3D objects, and the mask limits them to the
		// self, player, SkillIngoreBlock and NPC layers.
		mainCamera.eventType = UICamera.EventType.World_3D;
		mainCamera.eventReceiverMask = 1 << LayerMask.NameToLayer(SelfGameObjectTag) | 1 << LayerMask.NameToLayer(PlayerGameObjectTag) | 1 << LayerMask.NameToLayer("SkillIngoreBlock")| 1 << LayerMask.NameToLayer(Constants.NPC_USE_LAYER);

		// Ensures one child root for each SceneObjectType value from 1 to 10, each named after its
		// enum value and placed at the origin. Roots already recorded are kept, so this is safe to
		// repeat on the reused PVP node.
		for (int i = 1; i < 11; ++i)
		{
			SceneObjectType type = (SceneObjectType)i;
			if (!m_sceneObjectRoots.ContainsKey(type))
			{
				GameObject go = new GameObject();
				go.name = type.ToString();
				go.transform.parent = m_sceneRootNode.transform;
				go.transform.position = Vector3.zero;
				m_sceneObjectRoots.Add(type, go);
			}
		}
	}

	/// <summary>
	/// Creates the local player at the origin under the Self root, announces it, then adds a mount
	/// if MountSys requests one and the active pet if the pet switch is on.
	/// </summary>
	private void CreateSelf(SceneBornType type = SceneBornType.Common)
	{
		//创建自身主角
		SceneObject soGo = (m_sceneObjectMgrArray[1] as SceneSelfManager).CreateObject(m_sceneObjectRoots[SceneObjectType.Self].transform, Vector3.zero, type);

		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfEnterScene, soGo);

		if (MountSys.Instance.SelfNeedOnMount)
		{
			CreateSelfMount(soGo);
		}

		if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet))
		{
			PetSys.Instance.CreateMainActivePet();
		}

        player = (SceneSelf)soGo;

        // Sent immediately rather than queued, after player has been assigned.
        EventSys.Instance.AddEventNow(EEventType.BuffInitMainCity, null, null);
	}

	/// <summary>
	/// Instantiates every stored player record of the Player slot. pd is declared inside the loop,
	/// so each asynchronous callback sees its own record.
	/// </summary>
	private void CreatePlayers(SceneType sceneType = SceneType.MainCity)
	{
		for (int i = 0; i < m_sceneDataArray[(int)SceneObjectType.Player].Count; ++i)
		{
			ScenePlayerData pd = m_sceneDataArray[(int)SceneObjectType.Player][i] as ScenePlayerData;

			m_sceneObjectMgrArray[(int)SceneObjectType.Player].CreateObject(pd, m_sceneObjectRoots[SceneObjectType.Player].transform, sceneType, delegate(SceneObject createSo)
			{
				if (null != createSo)
				{
					ScenePlayer so = createSo as ScenePlayer;
					// Mount and pet are only added for objects whose ID type is Player.
					if (so.m_data.m_ObjectIdType == SceneObjectIDType.Player)
					{
						CreatePlayerMount(pd.m_ID, so);
						PetSys.Instance.CreatePet(pd, so);
					}
				}
			});
		}
	}

	/// <summary>
	/// Only the main city gets system NPCs here: HongBao always, and ChunJieHongBao only when the
	/// Lua ActivityData flag CheckHasChunjiehongbao is true.
	/// </summary>
	private void CreateNPCs()
	{
		if (m_curSceneType == SceneType.MainCity)
		{
			CreateNPC(SceneNPCSysType.HongBao);
			if (GameRoot.Instance.GetLuaSystem("ActivityData").GetLuaBoolData("CheckHasChunjiehongbao"))
			{
				CreateNPC(SceneNPCSysType.ChunJieHongBao);
			}
		}
	}

	/// <summary>
	/// Resolves the system type to an NPC ID; an unmatched type gives -1, which CreateNPC ignores.
	/// </summary>
	public void CreateNPC(SceneNPCSysType type)
	{
		CreateNPC(GetNPCID(type));
	}

	/// <summary>
	/// Spawns main-city NPCs, which are those with IDs below 100, that are activated and of the
	/// given scene type.
	/// </summary>
	public void CreateSceneNPC(int type)
	{
		var resNPCList = ResourceSys.Instance.GetTable<ResNPCList>();
		foreach (var item in resNPCList)
		{
			ResNPC npcInfo = item.Value as ResNPC;

			if (npcInfo.ID < 100 && npcInfo.activate == 1 && npcInfo.scenetype == type)
			{
				// A row passes on account level, or, for scene type 0 only, when its dungeon
				// condition is met.
				if (npcInfo.levelCondition <= CAccMgr.Instance.Level
					|| (type == 0 && CFuBenSys.Instance.checkLevelCanFightByLevelId(npcInfo.fubenCondition)))
				{
					CreateNPC(Convert.ToInt32(npcInfo.ID));
				}
			}
		}
	}

	/// <summary>
	/// Spawns every building row whose scene type matches, with no further filter.
	/// </summary>
	public void CreateSceneBuiding(int sceneType)
	{
		var resSceneBuildingList = ResourceSys.Instance.GetTable<ResSceneBuildingList>();
		foreach (var item in resSceneBuildingList)
		{
			ResSceneBuilding buildingInfo = item.Value as ResSceneBuilding;

			if (buildingInfo.scenetype == sceneType)
			{
				CreateBuilding(Convert.ToInt32(buildingInfo.ID));
			}
		}
	}

	/// <summary>
	/// Returns 0 for the world boss NPC, the ID of the first table row whose openSystem equals the
	/// enum value, or -1 when none does.
	/// </summary>
	private int GetNPCID(SceneNPCSysType type)
	{
		//显示NPC波斯世界boss
		if (type == SceneNPCSysType.WorldBossNPC)
		{
			return 0;
		}

		var resNPCList = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResNPCList>();
		foreach (var item in resNPCList)
		{
			ResNPC hongBaoInfo = item.Value as ResNPC;
			if (hongBaoInfo.openSystem == (int)type)
			{
				return hongBaoInfo.ID;
			}
		}

		return -1;
	}

	private void CreateNPC(int NPCID)
	{
		// Negative IDs, such as the -1 from GetNPCID, create nothing; 0 still creates.
		if (NPCID < 0)
		{
			return;
		}

		// Both branches make the same call, so IDs below and above 100 are treated alike here.
		if (NPCID < 100)
		{
		    m_sceneObjectMgrArray[3].CreateMainCityNPCObject(NPCID, m_sceneObjectRoots[SceneObjectType.NPC].transform, false);
		}
		else
		{
			// 军团有关系不同的npc
			m_sceneObjectMgrArray[3].CreateMainCityNPCObject(NPCID, m_sceneObjectRoots[SceneObjectType.NPC].transform, false);
		}
	}

	private void CreateBuilding(int id)
	{
		m_sceneObjectMgrArray[5].CreateMainCityBuildingObject(id, m_sceneObjectRoots[SceneObjectType.Building].transform);
	}

	/// <summary>
	/// Validates a player-enter notification and the player manager and root, then defers the
	/// creation to a coroutine.
	/// </summary>
	public void OnPlayerEnter(SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.viewEnterNotifyRsp == null)
		{
			return;
		}

		if (m_sceneObjectMgrArray[(int) SceneObjectType.Player] == null ||
		    !m_sceneObjectRoots.ContainsKey(SceneObjectType.Player))
		{
			return;
		}

		StartCoroutine(OnPlayerEnterEnu(msg));
	}

	private IEnumerator OnPlayerEnterEnu(SCPackage msg)
	{
		// After the 0.1 second wait the scene may have changed, so every precondition is checked
		// again before use.
		yield return new WaitForSeconds(0.1f);

		if (m_sceneDataArray[(int) SceneObjectType.Player] != null &&
		    m_sceneObjectMgrArray[(int) SceneObjectType.Player] != null &&
		    m_sceneObjectRoots.ContainsKey(SceneObjectType.Player) &&
		    m_sceneObjectRoots[SceneObjectType.Player] != null)
		{
			ScenePlayerData pd = new ScenePlayerData(msg.body.viewEnterNotifyRsp);
			// The record is stored alongside the ones CreatePlayers reads, then created as a
			// main-city player; unlike CreatePlayers, mount and pet are added without an ID type
			// check.
			m_sceneDataArray[(int) SceneObjectType.Player].Add(pd);

			m_sceneObjectMgrArray[(int) SceneObjectType.Player].CreateObject(pd,
				m_sceneObjectRoots[SceneObjectType.Player].transform, SceneType.MainCity, delegate(SceneObject createSo)
				{
					if (null != createSo)
					{
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, createSo);
						CreatePlayerMount(pd.m_ID, createSo);

						// 宠物
						PetSys.Instance.CreatePet(pd, createSo);
					}
				});
		}

		yield break;
	}

	/// <summary>
	/// Removes a player who left view: updates mount status, destroys the pet before the player
	/// object, then raises PlayerLeaveScene with the ID. msg itself must not be null.
	/// </summary>
	public void OnPlayerLeave(SCPackage msg)
	{
		if (NullUtil.IsNull(msg.body) || NullUtil.IsNull(msg.body.viewLeaveRsp))
		{
			return;
		}

		if (m_sceneObjectMgrArray[(int)SceneObjectType.Player] != null)
		{
			// The mount status change is handled before the player's objects are destroyed.
			HandleMountStausPlayerChange(msg.body.viewLeaveRsp.rid, false);

			SceneObjectID id = new SceneObjectID();
			id.rid = msg.body.viewLeaveRsp.rid;
			id.type = SceneObjectIDType.Player;

			(m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager).DestroyPet(id);

			(m_sceneObjectMgrArray[(int)SceneObjectType.Player]).DestroyObject(id);

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLeaveScene, id);
		}
	}

	public void OnPlayerMove(SCPackage msg)
	{
		if (msg.head.errno != ErrorCode.Success)
		{
			return;
		}

		// In these scenes, moves are dropped until the local player can be found by its tag.
		if (m_curSceneType == SceneType.WorldBoss ||
		    m_curSceneType == SceneType.GuildWar_AttackCity ||
		    m_curSceneType == SceneType.GuildWar_Battle ||m_curSceneType == SceneType.GuildTerritory )
		{
			if (m_selfGB == null)
			{
				m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
			}
			if (m_selfGB == null)
			{
				return;
			}
		}

		PlayerMoveFunc(msg.body.viewMoveRsp.rid, new Vector3(msg.body.viewMoveRsp.x, msg.body.viewMoveRsp.y, msg.body.viewMoveRsp.z));
	}

	/// <summary>
	/// Server coordinates are 100 times scene units, so (1250, 0, -300) moves the object to (12.5,
	/// 0, -3). Unknown rids are ignored.
	/// </summary>
	private void PlayerMoveFunc(long rid, Vector3 serverPos)
	{
		SceneObject go = GetObjectByRid(rid);
		if (go != null)
		{
			m_sceneObjectMgrArray[(int)go.SceneObjectType].PlayerMove(go.GetID(), new Vector3(serverPos.x/100.0f, serverPos.y/100.0f, serverPos.z/100.0f));
		}
	}

	/// <summary>
	/// Syncs the local position at most every 2 seconds unless forced, and never during loading or
	/// when IsOverSeaSmallIOSPrePublish is true.
	/// </summary>
	public void SyncSelfPosition(bool isForce = false)
	{
		// 在loading界面期间跳过
		if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.LoadingState || LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
		{
			return;
		}
		// When isForce is true the time is not accumulated, but the timer is still reset to 0.
		if (isForce || (m_lastSyncSelfPositionTime += Time.deltaTime) >= 2.0f)
		{
			m_lastSyncSelfPositionTime = 0;
			// In the main city and guild territory the mount's position is sent while riding, and
			// the character's otherwise.
			if ( m_curSceneType == SceneType.MainCity || m_curSceneType == SceneType.GuildTerritory)
			{
				if (MountSys.Instance.m_selfOnMount)
				{
					SyncMountPosition(true);
				}
				else
				{
					SyncManPosition(true);
				}
			}
			else if (m_curSceneType == SceneType.WorldBoss ||
					m_curSceneType == SceneType.GuildWar_AttackCity)
			{
				if (m_selfGB == null)
				{
					m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
				}

				// Sends only after the player has moved at least 0.1 units since the last send.
				if (m_selfGB != null && Vector3.Distance(m_selfLastPos, m_selfGB.transform.position) >= 0.1f)
				{
					SendPos(m_selfGB.transform.position);
					m_selfLastPos = m_selfGB.transform.position;
				}
			}
			else if (m_curSceneType == SceneType.GuildWar_Battle)
			{
				if (m_selfGB == null)
				{
					m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
				}

				// Nothing is sent while CGuildWarSys asks for the born position to be synced. A
				// player at the origin or more than 30 units from the born position is moved back
				// onto it before sending.
				if (m_selfGB != null && !CGuildWarSys.Instance.GetNeedSyncBornPos())
				{
					if (m_selfGB.transform.position == Vector3.zero)
					{
						m_selfGB.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
					}
					else if(Vector3.Magnitude(m_selfGB.transform.position - CGuildWarSys.Instance.GetBattleOwnBornPosByType()) > 30f)
					{
						m_selfGB.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
					}
					if (Vector3.Distance(m_selfLastPos, m_selfGB.transform.position) >= 0.1f)
					{
						SendPos(m_selfGB.transform.position);
						m_selfLastPos = m_selfGB.transform.position;
					}
				}
			}
			else if (m_curSceneType == SceneType.CountryWangCheng
				|| m_curSceneType == SceneType.CountryEnemyWangCheng
				|| m_curSceneType == SceneType.CountryBorder
				|| m_curSceneType == SceneType.CountryMonsterMap
				|| m_curSceneType == SceneType.CountryEnumyMonsterMap
				|| m_curSceneType == SceneType.CountryNanTianMen)
			{
				// In country scenes the position is synced and recorded but not sent (needSendPos
				// is false), and the facing is saved for the scene.
				if (MountSys.Instance.m_selfOnMount)
				{
					SyncMountPosition(false);
					SceneMountManager sceneMount = (m_sceneObjectMgrArray[10] as SceneMountManager);
					if (sceneMount.SelfData != null && sceneMount.SelfData.m_mountInfo.m_selfGB != null)
					{
						SaveLastDir(sceneMount.SelfData.m_mountInfo.m_selfGB.transform.eulerAngles, GetSceneName(m_curSceneType));
					}
				}
				else
				{
					SyncManPosition(false);
					SceneSelfManager sceneSelf = (m_sceneObjectMgrArray[1] as SceneSelfManager);
					SaveLastDir(sceneSelf.m_self.transform.eulerAngles, GetSceneName(m_curSceneType));
				}
			}

			// The last position is saved per scene name, except in guild territory.
			if (m_curSceneType != SceneType.GuildTerritory)
			{
				SaveLastPos(m_selfLastPos, GetSceneName(m_curSceneType));
			}
		}
	}

	/// <summary>
	/// Does nothing unless the self manager reports movement; otherwise it syncs, optionally sends,
	/// and records the position, copying it to the account except in guild territory.
	/// </summary>
	private void SyncManPosition(bool needSendPos = true)
	{
		SceneSelfManager sceneSelf = (m_sceneObjectMgrArray[1] as SceneSelfManager);
		if (!sceneSelf.IsSelfMoved())
		{
			return;
		}
		sceneSelf.SyncSelfPos();

		if (needSendPos)
		{
			SendPos(sceneSelf.SelfData.m_pos);
		}
		m_selfLastPos = sceneSelf.SelfData.m_pos;

		if (m_curSceneType != SceneType.GuildTerritory)
		{
			CAccMgr.Instance.m_pos = m_selfLastPos;
		}
	}

	/// <summary>
	/// Same as SyncManPosition for the mount in slot 10.
	/// </summary>
	private void SyncMountPosition(bool needSendPos = true)
	{
		SceneMountManager sceneMount = (m_sceneObjectMgrArray[10] as SceneMountManager);
		if (!sceneMount.IsSelfMoved())
		{
			return;
		}

		sceneMount.SyncSelfPos();
		if (sceneMount.SelfData != null)
		{
			if (needSendPos)
			{
				SendPos(sceneMount.SelfData.m_pos);
			}

			m_selfLastPos = sceneMount.SelfData.m_pos;
			if (m_curSceneType != SceneType.GuildTerritory)
			{
				CAccMgr.Instance.m_pos = m_selfLastPos;
			}
		}
		else
		{
			// Without mount data it falls back to the character's position and always sends it,
			// whatever needSendPos was.
			SyncManPosition(true);
		}
	}
}
