/*
 * Keeps the game's scene state and routes per-frame work, clicks and travel between maps. Init
 * runs once while m_inited is false. It fills lookup tables keyed by scene type: the state to
 * enter, the waiting window, the callback run when an enter request succeeds, and the spawn point.
 * It also creates one object manager per scene-object type and a two-level navigation table,
 * looked up by current map and then destination map, that yields the action which starts travel.
 * SysUpdate and SysLateUpdate do nothing while no scene is current; otherwise they sync the
 * player's position and tick each manager that CheckIsManager accepts. Reset clears runtime state
 * and the m_inited flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public partial class SceneManager : ISystem
{
    // Area ids from here up are copies (副本); the country maps, border and NanTianMen lie below.
    public const int CopyStartAreaID = 1000;

    /// <summary>
    /// Assigned in Init rather than at construction, so it stays null until Init has run once.
    /// </summary>
    public static SceneManager Instance;

    GameObject m_sceneRootNode;
    public const string SCENENODENAME = "Dradera3D_ui_window";

    /// <summary>
    /// Read from ConstantsData in Init.
    /// </summary>
    float m_actRadius;

    /// <summary>
    /// Handle of the coroutine that runs a cross-scene navigation.
    /// </summary>
    UnityEngine.Coroutine m_crossSceneNavCo;

    private SceneType _m_curSceneType;
    /// <summary>
    /// Current scene; None means no scene is loaded, and the update loops and spawn-point lookup
    /// treat it that way.
    /// </summary>
    public SceneType m_curSceneType
    {
        get { return _m_curSceneType; }
        set
        {
            _m_curSceneType = value;
            // Arriving in a real scene ends the "entering" phase, so m_curEnteringSceneType only
            // describes the gap between a request and arrival. Assigning None, as Reset does,
            // leaves it as it was.
            if (_m_curSceneType != SceneType.None)
            {
                m_curEnteringSceneType = SceneType.None;
            }
        }
    }
    /// <summary>
    /// Target of a pending scene change; IsShowPlayer falls back to it while m_curSceneType is
    /// None.
    /// </summary>
    SceneType m_willEnterScene = SceneType.None;
    SceneType m_curEnteringSceneType = SceneType.None;

    private SceneType _m_lastScenType;
    public SceneType m_lastSceneType
    {
        get { return _m_lastScenType; }
        set { _m_lastScenType = value; }
    }

    float m_lastSyncSelfPositionTime = 0f;
    /// <summary>
    /// Spawn point for the current scene from m_bornPoints; Init fills only WorldBoss, both
    /// GuildWar types, MainCity and GuildTerritory.
    /// </summary>
    public UnityEngine.Vector3 SceneBornPoints
    {
        get
        {
            // Before any scene is entered, the MainCity spawn point is returned.
            if (m_curSceneType == SceneType.None)
                return m_bornPoints[SceneType.MainCity];
            return m_bornPoints[m_curSceneType];
        }

        set
        {
            // The setter writes under the current type as it is, including None, and does not
            // redirect to MainCity as the getter does.
            m_bornPoints[m_curSceneType] = value;
        }
    }
    
    GameObject m_selfGB;
    /// <summary>
    /// Other players are matched by the "Enemy" tag, while the "Player" string below is used as the
    /// layer name for click raycasts.
    /// </summary>
    const string NPCGameObjectTag = "NPC";
    const string PlayerGameObjectTag = "Enemy";
    const string SelfGameObjectTag = "Player";

    /// <summary>
    /// While true, UpdateInput returns before raycasting, so no scene object can be clicked.
    /// </summary>
    bool m_forbidClickObject = false;

    public bool IsFish = false;
    bool m_inited = false;

    public bool m_savedCamPos = false;
    public SceneType m_scavedCameraScene;
    public Vector3 m_camPos;
    public Vector3 m_camRot;

    public Vector3 m_territoryPos;
    public Vector3 m_territoryRot;

    public SceneSelf player;
    CrossSceneNavData m_selfNavData;
    /// <summary>
    /// Navigation target of the local player for cross-scene travel.
    /// </summary>
    public CrossSceneNavData SelfNavData
    {
        get { return m_selfNavData; }
        set
        {
            // Clearing the target also clears the mini-map destination marker, using None, -1 and
            // a zero position, before the field is set.
            if (value == null)
            {
                HandleMapWindow.SetMiniMapDestinationUI(SceneObjectData.SceneType.None, -1, Vector3.zero);
            }

            m_selfNavData = value;
        }
    }
    Dictionary<int, Transform> _portalMap;
    /// <summary>
    /// Created on first read, so callers never see null even before any portal is registered.
    /// </summary>
    public Dictionary<int, Transform> PortalMap
    {
        get
        {
            if (_portalMap == null)
            {
                _portalMap = new Dictionary<int, Transform>();
            }
            return _portalMap;
        }
    }

    TransferNPCWindow _transferWindow;
    /// <summary>
    /// Looked up on first use and cached; if GetWindowRoot gives null, the lookup is tried again on
    /// the next access. The cast throws if the registered window is of another type.
    /// </summary>
    TransferNPCWindow transferWindow
    {
        get
        {
            if (_transferWindow == null)
            {
                _transferWindow = (TransferNPCWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.transfer_npc_ui_window);
            }
            return _transferWindow;
        }
    }

    public int SelectRod
    {
        get { return m_CurRod; }
        set { m_CurRod = value; }
    }
    public List<int> FishIDS
    {
        get { return fishIDs; }
        set { fishIDs = value; }
    }
    SCFishDataRsp m_CurFishInfo = null;

    private SceneObject _m_selfSoInGameState;
    public SceneObject SelfSoInGamestate
    {
        get { return _m_selfSoInGameState; }
        set { _m_selfSoInGameState = value; }
    }

    /// <summary>
    /// Second constant read from ConstantsData in Init.
    /// </summary>
    float ConstantsData_501106;

    int m_guildType;
    bool m_isFromMainCity;
    SceneType m_enterTerritoryScene;
    /// <summary>
    /// Restored by ResetEnterState, which Init calls last.
    /// </summary>
    public int m_enterState;
    public bool EnterMainCitySuc;
    public bool EnterGuildTerritorySuc;
    UnityEngine.Coroutine m_findNpcCo;
    const float MoveToBuidlingMinDistacne = 2.5f;
    static int initCount;

    /// <summary>
    /// Builds every table the rest of the class reads. The Add calls below would throw on a
    /// duplicate key, so the m_inited guard is what keeps a second call from adding again.
    /// </summary>
    public override void Init()
    {
        if (m_inited)
        {
            return;
        }
        m_inited = true;
        base.Init();
        // Instance is published after base.Init, before the tables are filled.
        Instance = this;

        m_scene_stateMap.Add(SceneType.MainCity, JalvoLiaStateType.MainCityState);

        m_scene_UIMap.Add(SceneType.WorldBoss, TortaDorWindowEnum.worldbossWait_ui_window);
        m_scene_UIMap.Add(SceneType.MainCity, TortaDorWindowEnum.juxianzhuang_ui_window);

        m_onReqEnterSceneSuc.Add(SceneType.WorldBoss, OnReqEnterWorldBossSuc);
        m_onReqEnterSceneSuc.Add(SceneType.MainCity, OnReqEnterMainCitySuc);
        m_onReqEnterSceneSuc.Add(SceneType.GuildTerritory, OnReqEnterGuildTerritorySuc);
        // The two GuildWar scenes get the origin as spawn point.
        m_bornPoints.Add(SceneType.WorldBoss, new Vector3(3.0f, 65.0f, -87.0f));
        m_bornPoints.Add(SceneType.GuildWar_AttackCity, new Vector3(0, 0, 0));
        m_bornPoints.Add(SceneType.GuildWar_Battle, new Vector3(0, 0, 0));
        m_bornPoints.Add(SceneType.MainCity, new Vector3(47.25796f, 47.92178f, 58.76119f));
        m_bornPoints.Add(SceneType.GuildTerritory, new Vector3(37.62f, 48.48f, 47.66f));

        m_scene_UIMap.Add(SceneType.GuildWar_AttackCity, TortaDorWindowEnum.guildwar_attackcity_wait_ui_window);
        m_scene_UIMap.Add(SceneType.GuildWar_Battle, TortaDorWindowEnum.guildwar_battle_wait_ui_window);
        m_onReqEnterSceneSuc.Add(SceneType.GuildWar_AttackCity, OnReqEnterGuildWarAttackCitySuc);
        m_onReqEnterSceneSuc.Add(SceneType.GuildWar_Battle, OnReqEnterGuildWarBattleSuc);

        // Each manager is stored at the index of its SceneObjectType, so the array can be indexed
        // directly by type.
        SceneSelfManager sceneSelfManager = new SceneSelfManager();
        m_sceneObjectMgrArray[(int)SceneObjectType.Self] = sceneSelfManager;
        ScenePlayerManager scenePlayerManager = new ScenePlayerManager();
        m_sceneObjectMgrArray[(int)SceneObjectType.OtherPlayer] = scenePlayerManager;
        SceneNPCManager sceneNPCManager = new SceneNPCManager();
        m_sceneObjectMgrArray[(int)SceneObjectType.NPC] = sceneNPCManager;
        SceneBuildingManager sceneBuildingManager = new SceneBuildingManager();
        m_sceneObjectMgrArray[(int)SceneObjectType.Building] = sceneBuildingManager;
        SceneCollectionManager sceneCollectionManager = new SceneCollectionManager();
        m_sceneObjectMgrArray[(int)SceneObjectType.Collection] = sceneCollectionManager;

        SceneMountManager _sceneMountMrg = new SceneMountManager();
        m_sceneObjectMgrArray[(int)SceneObjectType.Mount] = _sceneMountMrg;

        // Only indices CheckIsManager accepts are initialised, so a new object type needs a case
        // there as well as a slot here.
        for (int i = 0; i < m_sceneObjectMgrArray.Length; ++i)
        {
            if (!CheckIsManager(i))
                continue;
            m_sceneObjectMgrArray[i].Init();
        }
        // Data lists exist for both Player and OtherPlayer, while the manager loops accept Player
        // but not OtherPlayer.
        m_sceneDataArray[(int)SceneObjectType.Self] = new List<SceneObjectData>();
        m_sceneDataArray[(int)SceneObjectType.Player] = new List<SceneObjectData>();
        m_sceneDataArray[(int)SceneObjectType.OtherPlayer] = new List<SceneObjectData>();
        m_sceneDataArray[(int)SceneObjectType.NPC] = new List<SceneObjectData>();
        m_sceneDataArray[(int)SceneObjectType.Building] = new List<SceneObjectData>();
        m_sceneDataArray[(int)SceneObjectType.Collection] = new List<SceneObjectData>();
        m_sceneDataArray[(int)SceneObjectType.Mount] = new List<SceneObjectData>();

        // UpdateInput indexes both tag lists on every click, so both keys must be present before
        // input is handled.
        m_hitObjs.Add(NPCGameObjectTag, new List<GameObject>());
        m_hitObjs.Add(PlayerGameObjectTag, new List<GameObject>());

        m_forbidClickObject = false;

        // Each function gets its list of trigger points from resource data. When the entry is
        // missing, the list holds one fixed point instead of being empty.
        m_sysAreas.Add((int)EnumFunctionID.WorldBoss, GetSceneColliderPosition(EnumFunctionID.WorldBoss));
        m_sysAreas.Add((int)EnumFunctionID.TeamFuben, GetSceneColliderPosition(EnumFunctionID.TeamFuben));
        m_sysAreas.Add((int)EnumFunctionID.Fish, GetSceneColliderPosition(EnumFunctionID.Fish));

        m_sysAreas.Add((int)EnumFunctionID.CangBaoGe, GetSceneColliderPosition(EnumFunctionID.CangBaoGe));
        m_sysAreas.Add((int)EnumFunctionID.GongHuiZhan, GetSceneColliderPosition(EnumFunctionID.GongHuiZhan));
        m_sysAreas.Add((int)EnumFunctionID.GongHuiFuBen, GetSceneColliderPosition(EnumFunctionID.GongHuiFuBen));

        m_actRadius = ConstantsData.GetValue(501070);
        ConstantsData_501106 = ConstantsData.GetValue(501106);

        // Outer key is the map the player is on, inner key the destination, and the value is the
        // action that starts the trip. For example, being on CountryBorder with destination
        // CountryNanTianMen runs BorderToMainCityNav. Most tables have no entry for their own map
        // as destination, but the CountryEnemyWangCheng table does.
        Dictionary<SceneObjectData.SceneType, Action> mainCityToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(MainCityToWangChengNav));
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(MainCityToBorderNav));
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(MainCityToBorderNav));
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(AnywhereToTerritory));
        // Every source map in this table routes CountryTargetWangCheng to
        // AnyWhereToTargetWangChengNav.
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(MainCityToWangChengNav));
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, new Action(MainCityToBorderNav));
        mainCityToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(MainCityNanTianMen));

        m_crossSceneNavMap.Add(SceneObjectData.SceneType.MainCity, mainCityToOtherMapAct);
        Dictionary<SceneObjectData.SceneType, Action> wangChengToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(WangChengToMainCityNav));
        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(WangChengToBorderNav));
        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(WangChengToBorderNav));
        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(AnywhereToTerritory));
        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(WangChengToMonsterMapNav));
        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, new Action(WangChengToBorderNav));

        wangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(WangChengToNanTianMen));

        m_crossSceneNavMap.Add(SceneObjectData.SceneType.CountryWangCheng, wangChengToOtherMapAct);

        Dictionary<SceneObjectData.SceneType, Action> borderToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        borderToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(BorderToMainCityNav));
        borderToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(BorderToWangChengNav));
        borderToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(BorderToEnemyWangChengNav));
        borderToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(AnywhereToTerritory));
        borderToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        borderToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(BorderToWangChengNav));
        borderToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, new Action(BorderToEnemyWangChengNav));
        // From the border, NanTianMen is reached by first heading to the main city.
        borderToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(BorderToMainCityNav));

        m_crossSceneNavMap.Add(SceneObjectData.SceneType.CountryBorder, borderToOtherMapAct);
        Dictionary<SceneObjectData.SceneType, Action> enemyWangChengToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(EnemyWangChengToWangCheng));
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(EnemyWangChengToWangCheng));
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(EnemyWangChengToBorder));
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(AnywhereToTerritory));
        // The enemy royal city lists itself as a destination and routes it through the border.
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(EnemyWangChengToBorder));
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(EnemyWangChengToWangCheng));
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, new Action(EnemyWangChengToMonsterMapNav));
        enemyWangChengToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(EnemyWangChengToWangCheng));
        m_crossSceneNavMap.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, enemyWangChengToOtherMapAct);

        // From the guild territory every destination except CountryTargetWangCheng shares
        // TerritoryToAnywhere.
        Dictionary<SceneObjectData.SceneType, Action> gemTerritoryToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(TerritoryToAnywhere));
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(TerritoryToAnywhere));
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(TerritoryToAnywhere));
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(TerritoryToAnywhere));
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(TerritoryToAnywhere));
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, new Action(TerritoryToAnywhere));
        gemTerritoryToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(TerritoryToAnywhere));
        m_crossSceneNavMap.Add(SceneObjectData.SceneType.GuildTerritory, gemTerritoryToOtherMapAct);

        Dictionary<SceneObjectData.SceneType, Action> WorldBossToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(WorldBossToAnywhere));
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(WorldBossToAnywhere));
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(WorldBossToAnywhere));
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(WorldBossToAnywhere));
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        // From WorldBoss the guild territory goes through WorldBossToAnywhere, not
        // AnywhereToTerritory as in the other tables.
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(WorldBossToAnywhere));
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(WorldBossToAnywhere));
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, new Action(WorldBossToAnywhere));
        WorldBossToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(WorldBossToAnywhere));
        m_crossSceneNavMap.Add(SceneObjectData.SceneType.WorldBoss, WorldBossToOtherMapAct);

        Dictionary<SceneObjectData.SceneType, Action> monsterMapToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(MonsterMapToWangChengNav));
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(MonsterMapToWangChengNav));
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(MonsterMapToWangChengNav));
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(MonsterMapToWangChengNav));
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(MonsterMapToWangChengNav));
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, new Action(MonsterMapToWangChengNav));
        // From the monster map, NanTianMen reuses the border-to-main-city route, while every other
        // destination except CountryTargetWangCheng goes through the royal city.
        monsterMapToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(BorderToMainCityNav));

        m_crossSceneNavMap.Add(SceneObjectData.SceneType.CountryMonsterMap, monsterMapToOtherMapAct);

        Dictionary<SceneObjectData.SceneType, Action> enemyborderToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(BorderToMainCityNav));
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(BorderToMainCityNav));
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(BorderToMainCityNav));
        // From the enemy monster map, only CountryEnemyWangCheng uses MonsterMapToWangChengNav;
        // the other country maps go toward the main city.
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(MonsterMapToWangChengNav));
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(AnywhereToTerritory));
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(BorderToMainCityNav));
        enemyborderToOtherMapAct.Add(SceneObjectData.SceneType.CountryNanTianMen, new Action(BorderToMainCityNav));
        m_crossSceneNavMap.Add(SceneObjectData.SceneType.CountryEnumyMonsterMap, enemyborderToOtherMapAct);

        // The NanTianMen table has seven entries, with no destination for CountryEnumyMonsterMap
        // or NanTianMen.
        Dictionary<SceneObjectData.SceneType, Action> nantianmenToOtherMapAct = new Dictionary<SceneObjectData.SceneType, Action>();
        nantianmenToOtherMapAct.Add(SceneObjectData.SceneType.MainCity, new Action(NanTianMenToAnywhere));
        nantianmenToOtherMapAct.Add(SceneObjectData.SceneType.CountryBorder, new Action(NanTianMenToAnywhere));
        nantianmenToOtherMapAct.Add(SceneObjectData.SceneType.CountryWangCheng, new Action(NanTianMenToAnywhere));
        nantianmenToOtherMapAct.Add(SceneObjectData.SceneType.CountryEnemyWangCheng, new Action(NanTianMenToAnywhere));
        nantianmenToOtherMapAct.Add(SceneObjectData.SceneType.GuildTerritory, new Action(AnywhereToTerritory));
        nantianmenToOtherMapAct.Add(SceneObjectData.SceneType.CountryTargetWangCheng, new Action(AnyWhereToTargetWangChengNav));
        nantianmenToOtherMapAct.Add(SceneObjectData.SceneType.CountryMonsterMap, new Action(NanTianMenToAnywhere));

        m_crossSceneNavMap.Add(SceneObjectData.SceneType.CountryNanTianMen, nantianmenToOtherMapAct);

        // Event handlers are hooked up only after all tables are built, because the handlers read
        // them.
        InitEvtHander();
        ResetEnterState();
    }

    /// <summary>
    /// Says which indices of m_sceneObjectMgrArray are ticked, initialised and released; any index
    /// not listed is skipped by all those loops.
    /// </summary>
    bool CheckIsManager(int index)
    {
        bool result = true;
        switch (index)
        {
            case (int)SceneObjectType.Self:
            case (int)SceneObjectType.Player:
            case (int)SceneObjectType.NPC:
            case (int)SceneObjectType.Building:
            case (int)SceneObjectType.Collection:
            case (int)SceneObjectType.Mount:
                break;

            default:
                result = false;
                break;
        }
        return result;

    }

    /// <summary>
    /// 保存当前的最后位置
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="sceneName"></param>
    protected void SaveLastPos(Vector3 pos, string sceneName = "")
    {
        // Keys are account UID, a fixed field name and the scene name. For UID 42 and the default
        // empty sceneName the x key is "42startposx", which is shared by every scene that saves
        // without a name.
        var uid = CAccMgr.Instance.UID.ToString();
        var x = uid + "startposx" + sceneName;
        var y = uid + "startposy" + sceneName;
        var z = uid + "startposz" + sceneName;
        PlayerPrefs.SetFloat(x, pos.x);
        PlayerPrefs.SetFloat(y, pos.y);
        PlayerPrefs.SetFloat(z, pos.z);
    }
    /// <summary>
    /// 保存当前的最后朝向
    /// </summary>
    /// <param name="euler"></param>
    /// <param name="sceneName"></param>
    protected void SaveLastDir(Vector3 euler, string sceneName = "")
    {
        var uid = CAccMgr.Instance.UID.ToString();
        // The euler angles are reduced to an integer direction by
        // CRealTimePVPMove.GetDirectionByEulers before saving, so only that coarse value is
        // stored, not the full rotation.
        int quarterdir = CRealTimePVPMove.GetDirectionByEulers(euler);
        PlayerPrefs.SetInt(uid + "startdir" + sceneName, quarterdir);
    }

    /// <summary>
    /// Turns the collider entry for a function id into world positions. A found entry with no
    /// colliders gives an empty list.
    /// </summary>
    List<Vector3> GetSceneColliderPosition(EnumFunctionID sysType)
    {
        List<Vector3> result = new List<Vector3>();
        // The "as" cast gives null both when no entry exists and when the entry has another type;
        // both take the fallback below.
        var tem = ResourceSys.Instance.GetEntry<ResSceneColliderList>((int)sysType) as ResSceneCollider;
        if (tem == null)
        {
            result.Add(new Vector3(1111, 1111, 1111));
            return result;
        }
        for (int i = 0; i < tem.colliders.Count; ++i)
        {
            result.Add(Vector3Util.Vector3(tem.colliders[i].pos));
        }
        return result;
    }

    //EventSys初始化
    void InitEvtHander()
    {
        EventSys.Instance.AddHander(EEventType.DradeRa_Msg_FishSceneEnable, HostStartFish);
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_StartMainCityPrepare, HandleStartMainCityPrepare);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_NPC, HostGoToNPC);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_BUILDING, HostGoToBuilding);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_SYSNPC, HostGoToSysNPC);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_SYSPOS, HostGoToSysPos);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_POS, HostGoToPos);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_COLLECTION, HostGoToCollection);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_RTMONSTER, HostGoToRTMonster);
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE_TO_COLLECTION, HandleMoveToCollection);
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE_TO_BUILDING, HandleMoveToBuilding);
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, HandleMoveToRTMonster);
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE, HandleMove);
        EventSys.Instance.AddHander(EEventType.CGG_START_NAV, HandleNavStart);
        EventSys.Instance.AddHander(EEventType.CGG_FINISH_NAV, HandleNavFinish);
        EventSys.Instance.AddHander(EEventType.CGG_AUTO_GO_TO_WANT_KingStatue, HostGoToWantKingStatue);

        // Camera setup runs before the WorldBoss window is shown, once the WorldBoss enter state
        // reports done.
        EventSys.Instance.AddHander(EEventType.WorldBossEnterStateDone, (EEventType eventid, object p1, object p2) =>
        {
            InitCamera(true);
            ShowUI(SceneType.WorldBoss);
        });

        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, (EEventType eventid, object p1, object p2) =>
        {
            ResetFinishData();
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, (EEventType eventid, object p1, object p2) =>
        {
            // Toggles on each event, and IsShowPlayer consults it only in GuildTerritory and
            // WorldBoss.
            m_showOtherPeople = !m_showOtherPeople;
        });
        EventSys.Instance.AddHander(EEventType.SceneCollider, OnSceneCollider);
        EventSys.Instance.AddHander(EEventType.BuffUIInitPlayer, (EEventType eventId, object p1, object p2) =>
        {
            // p1 must be a List<int> of buff ids, or the cast throws.
            SendPlayerUIBuff((List<int>)p1);
        });
        EventSys.Instance.AddHander(EEventType.MountStatusSelfChange, (EEventType eventID, object p1, object p2) => {
            // p1 and p2 are unboxed as bool, so the sender must pass booleans.
            HandleMountStausSelfChange((bool)p1, (bool)p2);
        });
        EventSys.Instance.AddHander(EEventType.MountSelectChangeInScene, (EEventType eventID, object p1, object p2) => {
            HandleMountSelectChange((System.Int64)p1, (int)p2);
        });
        EventSys.Instance.AddHander(EEventType.MountSelectChangeInCountryBorder, (EEventType eventID, object p1, object p2) => {
            HandleMountSelectChangeInCountry((System.Int64)p1, (int)p2);
        });

        // p1 is the role id of the player who finished fishing, and must be a boxed Int64 for the
        // casts to succeed.
        EventSys.Instance.AddHander(EEventType.PlayerFishFinishUp, (EEventType eventID, object p1, object p2) => {

            if (CAccMgr.Instance.RID == (System.Int64)p1)
            {
                // For the local player, mount state is restored from MountSys, since fishing is
                // over.
                this.HandleMountStausSelfChange(
                    MountSys.Instance.SelfNeedOnMount,
                    false);
            } else {
                SceneObjectID fID = new SceneObjectID();
                fID.rid = (System.Int64)p1;
                fID.type = SceneObjectIDType.Player;
                // Other players are looked up in the OtherPlayer manager, and their mount flag
                // comes from whether m_mountID is positive. A player no longer in the scene is
                // skipped.
                var tempPlayer = (m_sceneObjectMgrArray[(int)SceneObjectType.OtherPlayer] as ScenePlayerManager).GetSceneObject(
                                    fID
                    ) as ScenePlayer;
                if ( tempPlayer != null ) {
                    HandleMountStausPlayerChange(
                        (System.Int64)p1,
                        (tempPlayer.m_data.m_mountID > 0));
                }
            }
        });

    }

    //刷新BUFF
    void SendPlayerUIBuff(List<int> buffList)
    {
        CSPackageBody packageBody = new CSPackageBody();
        packageBody.viewBuffReq = new CSActivityViewBuff();
        packageBody.viewBuffReq.buffs.AddRange(buffList);
        // The response callback is empty, so the reply is ignored and nothing here waits on it.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_VIEW_BUFF, packageBody,
           delegate (SCPackage msg)
           {
           }, null, true, false, null, true);
    }
    
    /// <summary>
    /// Returns runtime state to its pre-scene values. The tables built by Init are not cleared
    /// here, while m_inited is.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_inited = false;
        m_sceneObjectRoots.Clear();
        DestroySceneData();
        foreach (KeyValuePair<string, List<GameObject>> kp in m_hitObjs)
        {
            kp.Value.Clear();
        }
        // Goes through the property, and because the value is None, m_curEnteringSceneType is left
        // as it was.
        m_curSceneType = SceneType.None;

        // Position sync restarts at a 1-second interval with no time recorded for the last sync.
        m_syncSelfPositionInterval = 1f;
        m_lastSyncSelfPositionTime = 0f;

        m_worldBossNPCPoint = Vector3.zero;
        m_worldBossNPCEuler = Vector3.zero;
        // WorldBoss NPC scale returns to 1.5.
        m_worldBossNPCScale = 1.5f;

        m_selfGB = null;

        m_selfLastPos = Vector3.zero;

        m_forbidClickObject = false;

        IsFish = false;
        m_CurFishInfo = null;

        m_sceneColliderStates.Clear();

        StopAllCoroutines();
    }

    /// <summary>
    /// Releases only the managers CheckIsManager accepts, the same set Init initialised.
    /// </summary>
    public void Release()
    {
        for (int i = 0; i < m_sceneObjectMgrArray.Length; ++i)
        {
            if (!CheckIsManager(i))
                continue;
            m_sceneObjectMgrArray[i].Release();
        }
    }

    /// <summary>
    /// Each frame: position sync, the accepted managers' Update, any pending TeamFuben move, then
    /// the one-second timer. Nothing runs while no scene is current.
    /// </summary>
    public override void SysUpdate()
    {
        if (m_curSceneType == SceneType.None)
        {
            return;
        }

        SyncSelfPosition(false);

        for (int i = 0; i < m_sceneObjectMgrArray.Length; ++i)
        {
            if (!CheckIsManager(i))
                continue;
            m_sceneObjectMgrArray[i].Update();
        }

        // A non-zero TeamFubenPosition marks a pending move in the main city. ToPointPosition is
        // retried every frame until it returns true, and then the position is cleared to zero so
        // it stops.
        if (m_curSceneType == SceneType.MainCity && DradeRaState.TeamFubenPosition != Vector3.zero)
        {
            if (((SceneSelfManager)m_sceneObjectMgrArray[(int)SceneObjectType.Self]).ToPointPosition(DradeRaState.TeamFubenPosition))
            {
                DradeRaState.TeamFubenPosition = Vector3.zero;
            }
        }
        UpdatePerSecond();
    }

    private void UpdateCamera()
    {
        
    }

    float m_secCD = 0f;
    /// <summary>
    /// Accumulates frame time and fires UpdateActBtn once at least one second has built up. The
    /// counter is set to zero rather than reduced by one, so frames of 0.4 s fire at 1.2 s and the
    /// extra 0.2 s is dropped.
    /// </summary>
    void UpdatePerSecond()
    {
        m_secCD += Time.deltaTime;
        if (m_secCD < 1)
        {
            return;
        }
        m_secCD = 0f;
        UpdateActBtn();
    }

    float m_3secCD = 0f;
    /// <summary>
    /// Same pattern with a 3-second threshold, running UpdateCheckSafeArea.
    /// </summary>
    void UpdatePer3Second()
    {
        m_3secCD += Time.deltaTime;
        if (m_3secCD < 3)
        {
            return;
        }
        m_3secCD = 0f;
        UpdateCheckSafeArea();
    }

    /// <summary>
    /// Ticks the same managers as SysUpdate in the late-update pass, and also does nothing without
    /// a current scene.
    /// </summary>
    public override void SysLateUpdate()
    {
        if (m_curSceneType == SceneType.None)
        {
            return;
        }

        for (int i = 0; i < m_sceneObjectMgrArray.Length; ++i)
        {
            if (!CheckIsManager(i))
                continue;
            m_sceneObjectMgrArray[i].LateUpdate();
        }
    }

    #region  主场景其他用户显示与否
    /// <summary>
    /// Other players are always shown except in GuildTerritory and WorldBoss, where
    /// m_showOtherPeople decides.
    /// </summary>
    public bool IsShowPlayer()
    {
        SceneType temType = m_curSceneType;
        // During a scene change the current type is None, so the pending target is used. While
        // loading into WorldBoss, the WorldBoss rule already applies.
        if (m_curSceneType == SceneType.None)
            temType = m_willEnterScene;

        if (temType != SceneType.GuildTerritory && temType != SceneType.WorldBoss)
            return true;
        return m_showOtherPeople;
    }
    #endregion

    #region 点击
    void HandleForbidClickObject(bool bForbidClickObject)
    {
        m_forbidClickObject = bForbidClickObject;
    }

    /// <summary>
    /// Handles one click: casts a ray from the main camera through the pointer, keeps hits tagged
    /// NPC or Enemy, and passes one object to OnObjectClicked.
    /// </summary>
    void UpdateInput()
    {
        if (HasInput())
        {
            if (m_forbidClickObject)
            {
                return;
            }
            // Lists are cleared per click so hits from an earlier click are never reused.
            m_hitObjs[NPCGameObjectTag].Clear();
            m_hitObjs[PlayerGameObjectTag].Clear();

            // Ray length is 1000 units, and only colliders on the layer named by SelfGameObjectTag
            // can be hit.
            RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition),
                1000.0f, (1 << LayerMask.NameToLayer(SelfGameObjectTag)));
            foreach (var hit in hits)
            {
                GameObject hitObject = hit.collider.gameObject;
                if (hitObject.CompareTag(NPCGameObjectTag) || hitObject.CompareTag(PlayerGameObjectTag))
                {
                    m_hitObjs[hitObject.tag].Add(hitObject);
                }
            }
            // NPC hits take priority: an Enemy-tagged object is passed on only when no NPC was
            // hit, and in each case only the first element of the list is used.
            if (m_hitObjs[NPCGameObjectTag].Count > 0)
            {
                OnObjectClicked(m_hitObjs[NPCGameObjectTag][0]);
            }
            else if (m_hitObjs[PlayerGameObjectTag].Count > 0)
            {
                OnObjectClicked(m_hitObjs[PlayerGameObjectTag][0]);
            }
        }
    }

    #endregion
};
