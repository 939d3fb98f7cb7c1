/*
 * Leaving scenes, tracking the local role's position and looking up scene objects for the scene
 * manager, through the manager array indexed by SceneObjectType. RefreshLastPos keeps
 * m_selfLastPos current while a scene runs. Exit saves that position and records the return
 * targets m_lastSceneType, m_enterTerritoryScene and m_enterTerritoryPos, which ReturnLastScene
 * later reads to choose where to go back to. The rest builds scene content: top-three player data
 * and statues, trigger colliders, portals (which share m_sysAreas with CheckHasSysPosition),
 * mounts and the airship camera sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;
using tools;
using LitJson;

public partial class SceneManager : ISystem {
	public void RefreshLastPos() {
		if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish()) {
			return;
		}
		//主城下的位置变化
		if (m_curSceneType == SceneType.MainCity || m_curSceneType == SceneType.GuildTerritory) {
			SceneSelfManager mSelfMgr = m_sceneObjectMgrArray[(int)SceneObjectType.SelfData] as SceneSelfManager;
			if (mSelfMgr != null && mSelfMgr.SelfData != null) {
				m_selfLastPos = mSelfMgr.SelfData.m_pos;

				if (m_curSceneType != SceneType.GuildTerritory) {
					CAccMgr.Instance.m_pos = m_selfLastPos;
				}
			}
		
		} else if (m_curSceneType == SceneType.WorldBoss || 
			m_curSceneType == SceneType.GuildWar_AttackCity) {
			if (m_selfGB == null) {
				// The tag lookup runs only while m_selfGB is null, so the object found is cached
				// until Exit clears it.
				m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
			}
			if (m_selfGB != null) {
				// The 0.1 threshold ignores jitter: a move from (0,0,0) to (0.05,0,0) keeps the
				// old value.
				if (Vector3.Distance(m_selfLastPos , m_selfGB.transform.position) >= 0.1f) {
					m_selfLastPos = m_selfGB.transform.position;
				}
			}
		} else if (m_curSceneType == SceneType.GuildWar_Battle) {
			if (m_selfGB == null) {
				m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
			}
			if (m_selfGB != null) {
				// The position is only corrected and sent while the guild war system does not ask
				// for the born position to be synced.
				if (!CGuildWarSys.Instance.GetNeedSyncBornPos()) {
					if (m_selfGB.transform.position == Vector3.zero) {
						m_selfGB.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
					} else if (Vector3.Magnitude(m_selfGB.transform.position - CGuildWarSys.Instance.GetBattleOwnBornPosByType()) > 30) {
						m_selfGB.transform.position = CGuildWarSys.Instance.GetBattleOwnBornPosByType();
					}
					// The server is told only of moves of at least 0.1, and the sent position
					// becomes the new last position. Repeated calls therefore send nothing until
					// the role moves again.
					if (Vector3.Distance(m_selfLastPos , m_selfGB.transform.position) >= 0.1f) {
						SendPos(m_selfGB.transform.position);
						m_selfLastPos = m_selfGB.transform.position;
					}
				}
			}
		}else if (m_curSceneType == SceneType.CountryWangCheng || 
			m_curSceneType == SceneType.CountryEnemyWangCheng || 
			m_curSceneType == SceneType.CountryBorder || 
			m_curSceneType == SceneType.CountryMonsterMap ||
			m_curSceneType == SceneType.CountryEnumyMonsterMap ||
			m_curSceneType == SceneType.CountryNanTianMen)
		{
			SceneSelfManager mSelfMgr = m_sceneObjectMgrArray[(int)SceneObjectType.SelfData] as SceneSelfManager;
			if(mSelfMgr != null && mSelfMgr.SelfData != null)
			{
				if(mSelfMgr.m_self != null)
				{
					m_selfLastPos = mSelfMgr.SelfData.m_pos;
					// In the country scenes the facing is also saved, keyed by the scene-type
					// name, next to the position.
					SaveLastDir(mSelfMgr.m_self.transform.eulerAngles, GetSceneName(m_curSceneType));
				}
			}
		}
	}

	public string GetSceneName(SceneType type)
	{
		// The enum name is the key that SaveLastPos and SaveLastDir store under, so renaming an
		// enum member changes that key.
		return type.ToString();
	}

	public void SendPos (Vector3 pos , List<int> buffList = null) {
        CSPackageBody req = new CSPackageBody();

		req.viewMoveReq = new CSActivityViewMove ();
		// Coordinates go out as integer hundredths, and the cast truncates toward zero: x = 1.237
		// becomes 123, and x = -0.005 becomes 0.
		req.viewMoveReq.x = (int)(pos.x * 100);
		req.viewMoveReq.y = (int)(pos.y * 100);
		req.viewMoveReq.z = (int)(pos.z * 100);

        // The move is sent as CS_LOGIC_CMD_MOVE with a CNetSendOption built from -1, false and
        // 8000.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_MOVE, req, null, false, null, true, false, new CNetSendOption(-1, false, 8000), false, false, null);
	}

	public void Exit(bool isToMainCity = true, bool NeedRemoveSceneData = true, SceneType type = SceneType.None)
	{
        m_enterState = 0;
		PackSys.CreateInstance().m_isNeedDelayRefresh = false;
		// The position is stored under the name of the scene being left, which is the type
		// argument, not m_curSceneType.
		SaveLastPos(m_selfLastPos, GetSceneName(type));
		// A team dungeon is not kept as the last scene, so returning afterwards goes back to
		// wherever the player was before it; nor is a leave that keeps the scene's data (the siege's
		// fight starting in its map), so the way back still leads to the scene the role came from.
		if (type != SceneType.TeamFubenMap && NeedRemoveSceneData) {
			m_lastSceneType = type;
		}
		// Guild territory and world boss leave the territory return point untouched, so leaving
		// them keeps the earlier return target; so do the guild war's siege and duels, entered
		// from the territory (they leave with type None).
		if (type != SceneType.GuildTerritory && type != SceneType.WorldBoss
			&& m_curSceneType != SceneType.GuildWar_AttackCity && m_curSceneType != SceneType.GuildWar_Battle) 
		{
			if (type == SceneType.TeamFubenMap) {
				// Leaving a team dungeon clears the territory return scene, so that
				// ReturnLastScene from the territory has no dungeon to go back to.
				m_enterTerritoryScene = SceneType.None;
			} else {
				m_enterTerritoryScene = type;
				// The position is copied component by component into the stored territory return
				// point.
				m_enterTerritoryPos.x = m_selfLastPos.x;
				m_enterTerritoryPos.y = m_selfLastPos.y;
				m_enterTerritoryPos.z = m_selfLastPos.z;
			}
		}
		m_curSceneType = SceneType.None;

		// When the data is kept, objects, roots, managers and the GameRoot handle all stay in
		// place; only the state fields above change.
		if (NeedRemoveSceneData) {
			DestroySceneData ();
			DestroySceneRootNode ();
			ClearSceneMgr ();
			GameRoot.RemoveHandle (this);
			ResetEnterState ();
		}
		// Clearing the cached self object forces RefreshLastPos to look it up by tag again in the
		// next scene.
		m_selfGB = null;
		InitEvtHander();
	}

	private void DestroySceneData()
	{
		// Only slots that pass CheckIsManager are cleared; the other slots are left as they are.
		for (int i = 0; i < m_sceneDataArray.Length; ++i) {
			if (CheckIsManager(i)) {
				m_sceneDataArray[i].Clear();
			}
		}
	}

	private void DestroySceneRootNode()
	{
		// Destroying the root removes every object under it, and the root lookup table is emptied
		// to match.
		GameObject.Destroy(m_sceneRootNode);
		m_sceneObjectRoots.Clear();
	}

	private void ClearSceneMgr()
	{
		for (int i = 0; i < m_sceneObjectMgrArray.Length; ++i) {
			if (CheckIsManager(i)) {
				m_sceneObjectMgrArray[i].Clear();
			}
		}
	}

	public void DestroyNPC(SceneNPCSysType type)
	{
		// Each of these NPC helpers builds an OtherNPC id from the system's NPC id and routes the
		// call to the OtherNPC manager.
		int id = this.GetNPCID(type);
		SceneObjectID objectId = new SceneObjectID();
		objectId.type = SceneObjectIDType.OtherNPC;
		objectId.rid = id;
		m_sceneObjectMgrArray[(int)SceneObjectType.OtherNPC].DestroyObject(objectId);
	}

	public void ShowNPC(SceneNPCSysType type, bool show)
	{
		int id = this.GetNPCID(type);
		SceneObjectID objectId = new SceneObjectID();
		objectId.type = SceneObjectIDType.OtherNPC;
		objectId.rid = id;
		m_sceneObjectMgrArray[(int)SceneObjectType.OtherNPC].ShowObject(objectId, show);
	}
    
	public Vector3 GetNpcPosition(SceneNPCSysType type)
	{
		int id = this.GetNPCID(type);
		SceneObjectID objectId = new SceneObjectID();
		objectId.rid = id;
		objectId.type = SceneObjectIDType.OtherNPC;
		return m_sceneObjectMgrArray[(int)SceneObjectType.OtherNPC].GetObjectPosition(objectId);
	}

	public void ForeachSceneObjectByValue(System.Action<SceneObject> soa){
		for (int i = 0 ; i < m_sceneObjectMgrArray.Length; ++i) {
			if(CheckIsManager(i)){
				m_sceneObjectMgrArray[i].ForeachSceneObjectByValue(soa);
			}
		}
	}

	public SceneNPCSysType GetNPCSysType(SceneObjectID id)
	{
		// The manager's result is cast straight to SceneNPCSysType.
		return (SceneNPCSysType)(m_sceneObjectMgrArray[(int)SceneObjectType.OtherNPC] as SceneNPCManager).GetNPCType(id);
	}

	public SceneObject GetSceneObject(SceneObjectID id)
	{
		SceneObject so = null;
		// Managers are searched in array order, and the first non-null hit wins; the result stays
		// null when no manager knows the id.
		for (int i = 0; i < m_sceneObjectMgrArray.Length; ++i) {
			if (CheckIsManager(i)) {
				SceneObject tmpSO = m_sceneObjectMgrArray[i].GetSceneObject (id);
				if (!NullUtil.IsNull (tmpSO)) {
					so = tmpSO;
					break;
				}
			}
		}
		return so;
	}

    public void GetActiveUICameras(ref List<Camera> cs)
    {
        // Only direct children of the UI camera root are checked. A child counts when it is active
        // in the hierarchy and has a Camera, and cameras are appended without clearing cs first.
        for (int i = 0; i < TortaDorWindowMgr.Instance.m_cameraRootTrans.childCount; ++i)
        {
            Transform uiCameraTrans = TortaDorWindowMgr.Instance.m_cameraRootTrans.GetChild(i);
            if (!NullUtil.IsNull(uiCameraTrans) && uiCameraTrans.gameObject.activeInHierarchy)
            {
                Camera cam = uiCameraTrans.GetComponent<Camera>();
                if (!NullUtil.IsNull(cam))
                {
                    cs.Add(cam);
                }
            }
        }
	}

	public static void GetMapItem(ref List<MapData.ReqMapItem> rmis, PointType pt)
	{
		int pointType = (int)pt;
		// Appends every loaded map item whose point type matches; the list passed in is not
		// cleared.
		for (int i = 0; i < LoadingState.m_reqmap.m_mapItemList.Count; ++i) {
			MapData.ReqMapItem rmi = LoadingState.m_reqmap.m_mapItemList[i];
			if(rmi.m_pointType == pointType)
			{
				rmis.Add(rmi);
			}
		}
	}

	public bool IsSelfNavMove () {
		SceneSelfManager mSelfMgr = this.GetManager <SceneSelfManager>();
		if (mSelfMgr != null) {
			return mSelfMgr.IsSelfNavMove();
		}
		return false;
	}

	public bool IsSelfTransportPrepare () {
		if (RealTimePVPSys.Instance.CheckIsCountryBorder() && player != null && player.m_player != null) {
			// True only at the country border while the role is preparing with a prepare type of
			// 0.
			return player.m_player.IsCountryPreparing() && player.m_player.m_country_prepareType == 0;
		}
		return false;
	}

	public T GetManager <T> () where T : SceneObjectManager {
		T t = null;
		// The type check is exact, so subclasses of T do not match. The loop also does not stop
		// early, so if several slots hold a T, the last one is returned.
		for (int i = 0; i < m_sceneObjectMgrArray.Length; ++i) {
			if (CheckIsManager(i)) {
				SceneObjectManager sceneObjMgr = m_sceneObjectMgrArray[i];
				if (sceneObjMgr.GetType () == typeof(T)) {
					t = sceneObjMgr as T;
				}
			}
		}
		return t;
	}

	//创建自己
	public void CreateWorldBossSelf(GameObject gb)
	{
		// The component is stored both in player and in self, and later in SelfSoInGamestate, so
		// all three refer to one object.
		SceneSelf self = player = TortaDorTools.GetOrAddComponent<SceneSelf>(gb);
		ScenePlayerData spd = new ScenePlayerData();
		spd.m_ID = CAccMgr.Instance.RID;
		spd.m_name = CAccMgr.Instance.Name;
		spd.m_model = CClothesSys.Instance.getCurClothesModelName();
		spd.m_pos = gb.transform.position;
		spd.m_VIP = VipSys.Instance.GetVipLv();
		CPlayerTitleSys.CTitleData title = CPlayerTitleSys.Instance.GetCurEquipTitle();
		// Without an equipped title the title id is 0. Without a guild or a main weapon, those
		// fields keep the values the ScenePlayerData constructor gave them.
		if (title != null && title.m_resData != null) {
			spd.m_titleID = title.m_resData.ID;
		} else {
			spd.m_titleID = 0;
		}
		spd.m_isHideTitle = CPlayerTitleSys.Instance.m_hideShowTitle;
		spd.m_fuwenBufID = CFuWenSys.Instance.GetSelfFuWenDragBuffID();
		if (GuildSys.Instance.getGuildInfo() != null) {
			spd.m_guildName = GuildSys.Instance.getGuildInfo().name;
		}
		EquipData equipInfo = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
		if (equipInfo != null)
		{
			spd.m_weapon = equipInfo.m_equipID.equip_id;
		}
		spd.m_avatar = CClothesSys.Instance.getCurClothesId();
		spd.m_moveSpeed = 0;
		//创建自己
		SceneObjectID id = new SceneObjectID();
		id.rid = CAccMgr.Instance.RID;
		id.type = SceneObjectIDType.Self;
		// Init must run before the enter behavior and the SelfEnterScene event, since both act on
		// the initialised object.
		self.Init(spd, id);
		self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfEnter1, null, true);
		SelfSoInGamestate = self;
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfEnterScene, player);
	}

	public void AddTopMeiliAndArenaPlayer()
	{
		SCArenaTopthreeInfoRsp data = RankSys.Instance.GetTop3Data();
		if (data == null)
		{
			return;
		}

		List<TopthreeInfo> one = new List<TopthreeInfo>();
		List<TopthreeInfo> two = new List<TopthreeInfo>();
		List<TopthreeInfo> three = new List<TopthreeInfo>();

		for (int i = 0; i < data.info.Count; i++)
		{
			// Entries are split by type codes 3, 4 and 13; any other type is ignored.
			if (data.info[i].type == 3)
			{
				one.Add(data.info[i]);
			}
			else if (data.info[i].type == 4)
			{
				two.Add(data.info[i]);
			}
			else if (data.info[i].type == 13)
			{
				three.Add(data.info[i]);
			}
		}

		// Subtracting ranks sorts in ascending order, so rank 1 comes first; a list with ranks
		// [3,1,2] becomes [1,2,3].
		one.Sort((TopthreeInfo x, TopthreeInfo y) =>
		{
			return x.rank - y.rank;
		});
		if (one.Count > 0)
		{
			// An event is posted only for a non-empty list, so listeners never get an empty one.
			EventSys.Instance.AddEvent(EEventType.CGG_ARENA_TOP3_DATA, one);
		}

		two.Sort((TopthreeInfo x, TopthreeInfo y) =>
		{
			return x.rank - y.rank;
		});

		three.Sort((TopthreeInfo x, TopthreeInfo y) =>
		{
			return x.rank - y.rank;
		});
		if (three.Count > 0)
		{
			EventSys.Instance.AddEvent(EEventType.CGG_KING_TOP3_DATA, three);
		}
	}

	private ScenePlayer InstantiateStatue(List<TopthreeInfo> top3List, int npcID,SceneObjectIDType npcType)
	{
		SceneObjectID npcObjectID = new SceneObjectID();
		npcObjectID.rid = npcID;
		npcObjectID.type = SceneObjectIDType.OtherNPC;
		var npcTrans = m_sceneObjectMgrArray[(int) SceneObjectType.OtherNPC].GetObjectTransform(npcObjectID);
		// Returns null when the NPC's transform is not found or the list is empty. Otherwise only
		// the first entry, top3List[0], is used for the statue.
		if (npcTrans == null || top3List.Count == 0)
		{
			return null;
		}

        ScenePlayerData playerData = new ScenePlayerData(top3List[0], npcTrans, npcType);
        SceneObject player = m_sceneObjectMgrArray[(int)SceneObjectType.OtherNPC].CreateObject(playerData, npcTrans, SceneType.MainCity);
        if(player == null)
        {
            return null;
        }
        // The character controller is disabled on the created object, and the NPC's shader
        // controller receives the new object's highlight list.
        player.GetComponent<CharacterController>().enabled = false;
        player.AddShaderController();
        npcTrans.GetComponent<SceneObject>().AddShaderController(player.GetHighListList());
        // The as cast yields null if the created object is not a ScenePlayer.
        return player as ScenePlayer;
    }

	void AddTop3Player()
	{
		SCArenaTopthreeInfoRsp data = RankSys.Instance.GetTop3Data();
		if (data == null)
		{
			return;
		}

		List<TopthreeInfo> meili = new List<TopthreeInfo>();
		List<TopthreeInfo> arena = new List<TopthreeInfo>();

		for(int i = 0; i < data.info.Count; i ++)
		{
			if(data.info[i].type == 3)
			{
				meili.Add(data.info[i]);
			}
			if(data.info[i].type == 4)
			{
				arena.Add(data.info[i]);
			}
		}

		meili.Sort(( TopthreeInfo x, TopthreeInfo y )=>{
			return x.rank - y.rank;
		});

		arena.Sort(( TopthreeInfo x, TopthreeInfo y )=>{
			return x.rank - y.rank;
		});

		// Statue points are the map items of point type TOP, ordered by id. The first three take
		// the type 3 entries, and points 3 to 5 take the type 4 entries.
		List<MapData.ReqMapItem> meiliStatue = new List<MapData.ReqMapItem>();
		for (int i = 0; i < LoadingState.m_reqmap.m_mapItemList.Count; ++i)
		{
			if (LoadingState.m_reqmap.m_mapItemList[i].m_pointType == (int)PointType.TOP)
			{
				meiliStatue.Add(LoadingState.m_reqmap.m_mapItemList[i]);
			}
		}
		meiliStatue.Sort((MapData.ReqMapItem x, MapData.ReqMapItem y) =>
		{
			return x.m_id - y.m_id;
		});

		// For example, with six points with ids 10 to 15, two type 3 entries and three type 4
		// entries, the type 3 entries go to points 10 and 11, and the type 4 entries go to 13, 14
		// and 15.
		for (int i = 0; i < 3 && i < meili.Count && i < meiliStatue.Count; i++)
		{
			ScenePlayerData player = new ScenePlayerData(meili[i], meiliStatue[i], SceneObjectIDType.ArenaNPC);
            // Only player data is queued here; nothing is created in the scene by this method.
            m_sceneDataArray[(int)SceneObjectType.Player].Add(player);
		}

		for (int i = 0; i < 3 && i < arena.Count && i + 3 < meiliStatue.Count; i++)
		{
			ScenePlayerData player = new ScenePlayerData(arena[i], meiliStatue[i + 3], SceneObjectIDType.MeiliNPC);
            m_sceneDataArray[(int)SceneObjectType.Player].Add(player);
		}
	}

	private void CreateAreaCollider(EnumFunctionID type)
	{
		zenrelin.ResSceneCollider config = ResourceSys.Instance.GetEntry<ResSceneColliderList>((int)type) as ResSceneCollider;
		if (config == null)
		{
			return;
		}

		if (m_sceneColliderStates == null)
		{
			m_sceneColliderStates = new Dictionary<int, List<bool>>();
		}

		List<bool> states;
		// One flag list is kept per function id and reused on later calls.
		if (!m_sceneColliderStates.TryGetValue((int)type, out states))
		{
			states = new List<bool>();
			m_sceneColliderStates.Add((int)type, states);
		}

		for (int i = 0; i < config.colliders.Count; ++i)
		{
			// A flag is reset to false for each configured collider, and the list grows as needed.
			// Extra flags from an earlier, longer config are left unchanged: with 5 old flags and
			// 3 colliders, flags 3 and 4 keep their values.
			if (states.Count > i)
			{
				states[i] = false;
			}
			else
			{
				states.Add(false);
			}
			ResSceneColliderData cd = config.colliders[i];
			CreateAreaCollider(cd.name, Vector3Util.Vector3(cd.pos), Vector3Util.Vector3(cd.rot), Vector3Util.Vector3(cd.size), config.layer, type, config, i);
		}
	}

	private GameObject CreateAreaCollider(string name, Vector3 pos, Vector3 rot, Vector3 size, string layer, EnumFunctionID type, zenrelin.ResSceneCollider config, int index)
	{
		// If a child with the same name already exists under the collider root, null is returned
		// and nothing is created, so repeated calls do not add duplicates.
		for (int i = 0; i < m_sceneObjectRoots[SceneObjectType.Collider].transform.childCount; ++i)
		{
			Transform trans = m_sceneObjectRoots[SceneObjectType.Collider].transform.GetChild(i);
			if (trans != null && trans.name.Equals(name))
			{
				return null;
			}
		}

		GameObject ac = new GameObject(name);
		Transform colliderTrans = ac.transform;
		colliderTrans.parent = m_sceneObjectRoots[SceneObjectType.Collider].transform;
		colliderTrans.position = pos;
		colliderTrans.eulerAngles = rot;
		ac.layer = LayerMask.NameToLayer(layer);
		BoxCollider bc = ac.AddComponent<BoxCollider>();
		// The box is a trigger, so it reports overlaps without blocking movement.
		bc.isTrigger = true;
		bc.size = size;

		AreaCollider ap = ac.AddComponent<AreaCollider>();
		// The new component gets the config and the collider's index in it.
		ap.m_colliderData = config;
		ap.m_index = index;

		return ac;
	}

	public bool CheckHasSysPosition(EnumFunctionID sysType)
	{
		// A system has a position either through an NPC mapped to it (an NPC id other than -1) or
		// through an entry in m_sysAreas, which AddPortalInfo also fills.
		if (GetNpcIDBySys(sysType) != -1)
		{
			return true;
		}
		if (m_sysAreas.ContainsKey((int)sysType))
		{
			return true;
		}

		return false;
	}

	public void ShowOrHideBlobShadow(bool state, bool isSelf = false)
	{
		(m_sceneObjectMgrArray[(int)SceneObjectType.SelfData] as SceneSelfManager).ShowOrHideBlobShadow(state);
		// The self shadow follows the state passed in, while isSelf forces the other players'
		// shadows on. With state false and isSelf true, the self shadow is hidden and the others
		// are shown.
		if (isSelf)
		{
			state = true;
		}
		(m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager).ShowOrHidePlayerBlobShadows(state);
	}

	public void ActiveCollectionByTask(int taskID, bool isAct = true)
	{
		SceneObjectManager m = m_sceneObjectMgrArray[(int)SceneObjectType.Collection];
		for (int i = 0; i < m.m_objectsKey.Count; ++i)
		{
			// Each object held by the collection manager is cast to SceneCollection.
			SceneCollection item = (SceneCollection)m.SceneObjects[m.m_objectsKey[i]];
			if (item.HasActivateTask(taskID))
			{
				item.SetActive(isAct, true);
			}
		}
	}

	public void UnactiveCollectionByTaskFinish(int taskID)
	{
		SceneObjectManager m = m_sceneObjectMgrArray[(int)SceneObjectType.Collection];
		for (int i = 0; i < m.m_objectsKey.Count; ++i)
		{
			SceneCollection item = (SceneCollection)m.SceneObjects[m.m_objectsKey[i]];
			// Because both values are booleans and they differ, !CanClick equals CanSetActive().
			// Each mismatched collection is therefore set to what CanSetActive reports, and ones
			// that already match are not touched.
			if (item.CanClick != item.CanSetActive())
			{
				item.SetActive(!item.CanClick, false);
			}
		}
	}

	public void InitPlayerLOD(Transform trans, long rid, LODGroup lodGroup, float lodscale, SceneObject target = null, SceneObjectType type = SceneObjectType.None)
	{
	}

	public Vector3 GetSelfPos()
	{
		SceneSelfManager mSelfMgr = this.GetManager <SceneSelfManager>();
		if (mSelfMgr != null && mSelfMgr.m_self != null) {

			// While mounted, the mount's local position is returned, which is relative to its
			// parent and not in world space. Without a self object, the result is Vector3.zero.
			if (mSelfMgr.m_self.MountNow && mSelfMgr.m_self.MountSo) {
				return mSelfMgr.m_self.MountSo.transform.localPosition;
			} else {
				return mSelfMgr.GetSelfPos ();
			}
		}
		return Vector3.zero;
	}

	public SceneObject GetMySceneObject()
	{
		return (m_sceneObjectMgrArray[(int)SceneObjectType.SelfData] as SceneSelfManager).m_self;
	}

	public void ClearPortalInfo()
	{
		PortalMap.Clear();
	}

	public void AddPortalInfo(MapData.ReqMapItem reqMapItem, GameObject go)
	{
		// Inserts or replaces the portal transform for the map item id.
		if (!PortalMap.ContainsKey(reqMapItem.m_id))
		{
			PortalMap.Add(reqMapItem.m_id, go.transform);
		}
		else
		{
			PortalMap[reqMapItem.m_id] = go.transform;
		}

		if (m_sysAreas.ContainsKey(reqMapItem.m_id))
		{
			// The first area position is overwritten when the id is already present; otherwise a
			// one-element list is created.
			m_sysAreas[reqMapItem.m_id][0] = Vector3Util.Vector3(reqMapItem.m_position);
		}
		else
		{
			m_sysAreas.Add(reqMapItem.m_id, new List<Vector3>());
			m_sysAreas[reqMapItem.m_id].Add(Vector3Util.Vector3(reqMapItem.m_position));
		}

		// The portal is a building (its id type Building, under the buildings' root, found again by
		// HostGoToBuilding through the building manager), so the building manager makes it.
		SceneObject sceneObj = m_sceneObjectMgrArray[(int)SceneObjectType.Building].CreateCountryBorderPortal(reqMapItem, m_sceneObjectRoots[SceneObjectType.Building].transform, go);
		// A BuildingEnterScene event is raised with the created portal object.
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.BuildingEnterScene, sceneObj);
	}


	public bool IsInFighttStatus()
	{
		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			SceneSelfManager mSelfMgr = this.GetManager <SceneSelfManager>();
			if (mSelfMgr != null && mSelfMgr.m_self != null && mSelfMgr.m_self.m_player != null)
			{
				// Only at the country border, the role counts as fighting when it is dead or when
				// at most ConstantsData_501106 seconds of real time have passed since
				// LastFightTime.
				if (mSelfMgr.m_self.m_player.CreatureState == Creature.CreatureGameState.CGS_Death
                    || Time.realtimeSinceStartup - mSelfMgr.m_self.m_player.LastFightTime <= ConstantsData_501106)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void ReturnLastScene()
	{
		// Nothing happens while covening is in progress.
		if (null != CoveneSys.Instance && CoveneSys.Instance.IsCovening())
		{
			return;
		}
		if (m_curSceneType == SceneType.GuildTerritory)
		{
			TortaDorWindowMgr.Instance.ClearGuildTerritoryWindow();
			// From the territory, the return target is the scene recorded on entering it, which
			// Exit stored in m_enterTerritoryScene.
			m_lastSceneType = m_enterTerritoryScene;
		}
		
		if (m_lastSceneType == SceneType.MainCity)
		{
			Enter(SceneType.MainCity);
		}
		else if (m_lastSceneType == SceneType.CountryWangCheng)
		{
			//传军营
			CCountryBorderPVPSys.Instance.EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000, true);
		}
		else if (m_lastSceneType == SceneType.CountryEnemyWangCheng)
		{
			// A map id of 0 falls back to the main city; otherwise the portal id is the map id
			// times 1000.
			int mapID = CCountryBorderPVPSys.Instance.CountryMapID;
			if (mapID == 0)
			{
				Enter(SceneType.MainCity);
			}
			else
			{
				//传入敌军营
				CCountryBorderPVPSys.Instance.EnterPortal(mapID * 1000, true);
			}
		}
		else if (m_lastSceneType == SceneType.CountryBorder)
		{
			//传南天门
			CCountryBorderPVPSys.Instance.EnterPortal(5003, true);
		}
		else if (m_lastSceneType == SceneType.CountryMonsterMap || m_lastSceneType == SceneType.CountryEnumyMonsterMap)
		{
			//传野怪地图
			CCountryBorderPVPSys.Instance.EnterPortal(4004, true);
		} else if (m_lastSceneType == SceneType.CountryNanTianMen) {
			CCountryBorderPVPSys.Instance.EnterPortal(7004, true);
		} 
		else 
        {
            // A territory target is not used by a role without a guild. The target falls back to
            // the scene it entered from, and m_enterTerritoryPos is stored under that scene's name
            // before Enter is called.
            if(m_lastSceneType == SceneType.GuildTerritory)
            {
                bool hasJoinGuild = GuildSys.Instance.CheckHasJoinGuild();
                if(hasJoinGuild == false)
                {
                    this.m_lastSceneType = m_enterTerritoryScene;
                    SaveLastPos(m_enterTerritoryPos, GetSceneName(this.m_lastSceneType));
                }
            }
            
			Enter(m_lastSceneType, true);
		}
	}

	public void PlayToWangChengAnim()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_npc_ui_window, false);
		// Returns quietly when the scene object or the self manager is missing.
		GameObject scene = GameObject.Find("SceneHuaGuoShan");
		if (scene == null)
		{
			return;
		}
		SceneSelfManager selfMgr = this.GetManager <SceneSelfManager>();
		if (selfMgr == null)
		{
			return;
		}
		//如果在坐骑状态下 先下坐骑
		if (selfMgr.m_self != null && selfMgr.m_self.MountNow)
		{
            // The role is dismounted first, before it is reparented below.
            HandleMountStausSelfChange(false, false);
		}
		Transform fxfeichuan = TortaDorUITools.GetTrans(scene.transform, "fx_feichuantexiao");
		Transform airshipPoint = TortaDorUITools.GetTrans(scene.transform, "feichuandian");
		Transform warship = TortaDorUITools.GetTrans(scene.transform, "SceneHuaGuoShan_zhanjian_01");
		Transform warshipDrawbridge = TortaDorUITools.GetTrans(scene.transform, "SceneHuaGuoShan_zhanjian_01_diaoqiao");
		Animator aminatorFz = warship.GetComponent<Animator>();
		SceneObjectID npcId = new SceneObjectID();
		npcId.rid = 11;
		npcId.type = SceneObjectIDType.OtherNPC;
		(Instance.GetManager <SceneNPCManager>().GetSceneObject(npcId) as SceneNPC).ChangeSelfParentRoot(airshipPoint, false);
		selfMgr.ChangeSelfParentRoot(airshipPoint);

		//添加视野动画同步组件
		GameObject camera = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr",RessStorgeType.RST_Never);
		GameObject wangchengViewAni = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_feichuantexiao_pinmu",RessStorgeType.RST_Never);
		Transform camerAnimMove = TortaDorUITools.GetTrans(camera.transform, "moveCamera");
		// The effect is placed on the camera rig's moveCamera child with a reset local position,
		// rotation and scale, so it sits exactly at that child.
		wangchengViewAni.transform.parent = camerAnimMove;
		wangchengViewAni.transform.localPosition = Vector3.zero;
		wangchengViewAni.transform.localRotation = Quaternion.identity;
		wangchengViewAni.transform.localScale = Vector3.one;
		// The camera rig follows the self transform and is handed to the self manager.
		camera.AddComponent<MoveCameraEvent>().Init(selfMgr.m_self.transform);
		selfMgr.AddTransform(camera.transform);
		TortaDorUITools.SetActive(warshipDrawbridge,false);

		// The drawbridge is hidden and the effect shown before the camera event fires and the
		// warship animator is enabled.
		TortaDorUITools.SetActive(fxfeichuan,true);
		//播放视野动画
		EventSys.Instance.AddEventNow(EEventType.MoveCamera, "feichuan", false);
		aminatorFz.enabled = true;

		SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_airship);
	}

	void CreateMount (SceneObject so, SceneMountData mountData) {
		// Nothing is created unless the current game state allows mounts.
		if (MountSys.Instance.CheckIsCanMountGameState()) {
			SceneMountManager mgr = m_sceneObjectMgrArray[(int)SceneObjectType.SceneObjectMount] as SceneMountManager;
			SceneObjectID soId = new SceneObjectID ();
			soId.rid = mountData.m_mountInfo.m_ownerRid;
			soId.type = SceneObjectIDType.Mount;
			SceneObject mount = mgr.GetSceneObject (soId);
			// A mount already registered for the owner rid is left alone, so calling this twice
			// does not create a second mount.
			if (mount == null) {
				if (m_sceneObjectRoots[SceneObjectType.Mount] != null && so != null) {
					mount = mgr.CreateObject (mountData, m_sceneObjectRoots [SceneObjectType.Mount].transform, so.transform, SceneManager.SceneType.MainCity);
					if (mount != null) {
						mountData.m_mountInfo.Init(so, mount);
						MountSys.StartMountInScene (mount.gameObject, so.gameObject, m_sceneObjectRoots [SceneObjectType.Mount].transform);
						so.MountNow = true;
						so.MountSo = mount as SceneMount;

						if (so is SceneSelf) {
							MountSys.Instance.CreateSelfMountSet (mount.gameObject);
							LoadModelSys.Instance.RefreshPlayerTrans(mount.transform);
						} else if (so is ScenePlayer && !(so as ScenePlayer).IsShow) {
							so.MountSo.EnableSelf (false);
						}

						// The rider switches to the mounted form of its current behavior.
						so.ActivationBehaviorImmediate(so.TransferBehaviorInMount(so.GetCurBehaviorType()), null);

						// In the world boss, the guild war siege and at the country border, the
						// idle-in-mount animation is also played for the mount's resource.
						if (m_curSceneType == SceneManager.SceneType.WorldBoss || m_curSceneType == SceneType.GuildWar_AttackCity || RealTimePVPSys.Instance.CheckIsCountryBorder()) {
							if (so.m_animMgr != null) {
								so.m_animMgr.PlayIdleInMount (MountSys.GetAnimalNamePre (mountData.m_mountInfo.m_resID));
							}
						}
						mount.ActivationBehaviorImmediate (SceneObjectBehaviorType.MountEnter, null);
					}
				}
			}
		}		
	}

	void CreateSelfMount (SceneObject so) {
		SceneMountData selfMountData = new SceneMountData ();
		CreateMount (so, selfMountData);
	}

	void CreatePlayerMount (long rid, SceneObject so) {
		if (so is ScenePlayer) {
			ScenePlayer player = so as ScenePlayer;
			// Only ScenePlayers with a mount id above 0 get a mount.
			if (player.m_data.m_mountID > 0) {
				SceneMountData tmpMountData = new SceneMountData(rid, player.m_data.m_mountID);
				CreateMount (so, tmpMountData);
			}
		}
	}

	void CreteSelfMountInGameState () {
		// Runs only when the self role should be mounted, a self object exists and the state
		// allows mounts.
		if (MountSys.Instance.SelfNeedOnMount && SelfSoInGamestate != null && MountSys.Instance.CheckIsCanMountGameState()) {
			CreateSelfMount (SelfSoInGamestate);
			SceneMountManager mgr = m_sceneObjectMgrArray[(int)SceneObjectType.SceneObjectMount] as SceneMountManager;
			SceneObjectID soId = new SceneObjectID ();
			soId.rid = CAccMgr.Instance.RID;
			soId.type = SceneObjectIDType.Mount;
			SceneObject mount = mgr.GetSceneObject (soId);
			// After creation, the self mount is found by the account's RID and its info is
			// initialised with the local player.
			if (mount != null) {
				((SceneMount)mount).m_data.m_mountInfo.Init(CPlayer.GetSelf().m_player);
			}
		}
	}
}
