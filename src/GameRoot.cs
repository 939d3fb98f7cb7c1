using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using LuaInterface;

public class GameRoot : MonoBehaviour
{
    public enum ResolutionType
    {
        None = 0,
        Low,
        Medium,
        High,
    }

    public enum SpecialIDs
    {
        gold = 100000,
        physical_power = 100010,
        diamond = 100030,
        exp = 100040,
        vip = 100050,
        arena_coin = 100060,
        medal = 100070,
        weapon_coin = 100190,
        yuhuan = 100195,
        skill_point = 110000,
		refiningStone = 100120,

        godBook = 100120,

        GUILD_EXP = 100100,
        GUILD_MEDAL = 100130,

        COUNTRY_CONVENE_TOKEN = 810001,
        GUILD_CONVENE_TOKEN = 810002,
    }
    //公共系统
    List<ISystem> m_systemList = new List<ISystem>();
    //lua系统
    Dictionary<string, ISystem> m_luaSystemList = new Dictionary<string, ISystem>();
    //sys管理
    Dictionary<System.Type, ISystem> m_systemMap = new Dictionary<System.Type, ISystem>();
    //场景状态
    List<BaseGameState> m_gameStateList = new List<BaseGameState>();

    UnityEngine.GameObject systemGB;
    UnityEngine.GameObject gameStateGB;

    private static UnityEngine.GameObject mInstanceObj;

    private bool m_enableUIClick = true;
    public bool EnabelUIClick
    {
        get
        {
            return this.m_enableUIClick;
        }
        set
        {
            this.m_enableUIClick = value;
            TimerSys.Instance.AddTimerEventByLeftTime(delegate { m_enableUIClick = true; }, 0.5f);
        }
    }

    public static bool UsePre = false;
    
    public static string GameName = "XGame";
    public static string DefalutClothesName = "houzi_01";

    public static bool Clear_Memory_RealTime = false;

    public static float m_lastPauseTime = -99999;

	public CLoadThread m_loadThrad = new CLoadThread ();
	
    //从游戏开始到现在的时间
    public static float m_gameTime = 0;
    //ui帧率
    public static int ms_uiFPS = 30;
    //游戏帧率
    public static int ms_gameFPS = 30;

    private bool m_addLuaClientServer = false;

    private static System.Random ms_random = new System.Random();

    public static int screen_width = 0;
    public static int screen_height = 0;
    public static bool isLoaded = false;
    public bool m_isCutSceneEnd = false;
    public bool m_isPause = false;

    private int m_loadProgress = 0;
    public void SetLoadSceneCompelete()
    {
        m_isLoadSceneCompelete = true;
    }

    public bool GetIsLoadSceneComplete()
    {
        return m_isLoadSceneCompelete;
    }

    public void SetLoadProgress(int progress)
    {
        m_loadProgress = progress;
    }

    public int GetLoadProgress()
    {
        return m_loadProgress;
    }

    JalvoLiaStateType m_curGameState = JalvoLiaStateType.StateNone;
    JalvoLiaStateType m_willGameState = JalvoLiaStateType.StateNone;

    bool m_isLoadSceneCompelete = false;
    public string m_sceneName = null;

    //==============public system===============================
    public ResourceSys resourceSys = null;
    public CNetSys netSys = null;
    public DiamondChargeDelegate m_IapDelegate = null;

    public static GameRoot Instance = null;
    //new resolution
    public const float ScreenMediumHeight = 600f;
    public const float ScrrenLowHeight = 480f;

    public const string cRootName = "_GameRoot";
    void AddGameSys<T>(Transform transform) where T : ISystem, new()
    {
        ISystem sys = CreateGameSys<T>(transform);
        sys.m_randomNum = ms_random.Next(100);
        m_systemList.Add(sys);
        m_systemMap.Add(sys.GetType(), sys);
    }

    void RemoveGameSys<T>() where T : ISystem
    {
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            if (m_systemList[i].GetType() == typeof(T))
            {
                m_systemList.RemoveAt(i);
                break;
            }
        }

        foreach (System.Type key in m_systemMap.Keys)
        {
            if (key == typeof(T))
            {
                ISystem sys = m_systemMap[key];
                m_systemMap.Remove(sys.GetType());
                sys.Release();
                GameObject go = sys.gameObject;
                GameObject.Destroy(sys);
                GameObject.Destroy(go);
                break;
            }
        }
    }

    void AddLuaSystem(string sysName, Transform transform)
    {
        ISystem sys = CreateLuaSystem(sysName, transform);

        m_luaSystemList.Add(sysName, sys);
    }

    ISystem CreateLuaSystem(string sysName, Transform transform)
    {
        GameObject go = new GameObject();
        go.transform.parent = transform;
        LuaSystemRoot sys = go.AddComponent<LuaSystemRoot>();
        sys.SystemName = sysName;
        go.name = sysName;
        return sys;
    }

    void RemoveLuaSystem(string sysName)
    {
        ISystem sys = m_luaSystemList[sysName];

        m_luaSystemList.Remove(sysName);

        sys.Release();
        GameObject go = sys.gameObject;
        GameObject.Destroy(sys);
        GameObject.Destroy(go);
    }

    public LuaSystemRoot GetLuaSystem(string sysName)
    {
        if (m_luaSystemList.ContainsKey(sysName))
        {
            return (LuaSystemRoot)m_luaSystemList[sysName];
        }

        return null;
    }

    public static void RemoveHandle(object target)
    {
        if (CNetSys.Instance != null)
        {
            CNetSys.Instance.RemoveHander(target);
        }

        if (EventSys.Instance != null)
        {
            EventSys.Instance.RemoveHander(target);
        }
    }

    //==========================Mono==================
    void Awake()
    {
        CheckClearMemoryRealTime();

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            CDebug.OpenLog(true);
        }
        else
        {
            CDebug.OpenLog(false);
        }

        GameRoot.Instance = this;

        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            Constants.RELEASE = false;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            QualitySettingsAndroid();
            CBuglyPlugin.Init(Constants.BUGLY_APPID_ANDROID);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
#if UNITY_IPHONE
            CBuglyPlugin.Init(Constants.BUGLY_APPID_IOS);
#endif
        }

        if (!Constants.RELEASE)
        {
            NetLog.SetNetLogLevel(201);
        }

        screen_width = Screen.currentResolution.width;
        screen_height = Screen.currentResolution.height;
        PrintConfig();
    }

    public static void PrintConfig()
    {
        Constants.InitValue();
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            Constants.UPDATE_URL = "";
            Constants.RELEASE = false;
        }
        string path = Application.persistentDataPath + "/pre_config.cf";
        FileInfo file = new FileInfo(path);
        if (file.Exists)
        {
            UsePre = true;
            byte[] buffer = TortaDorTools.ReadFileStream(path);
            string str = System.Text.Encoding.Default.GetString(buffer);
            string[] str_arr = str.Split(';');
            string[] urls = str_arr[1].Split('|');
            Constants.UPDATE_URL = urls[0];
            if (urls.Length > 1)
            {
                Constants.CDN_UPDATE_URL = urls[1];
            }
            if (str_arr.Length > 2)
            {
                Constants.SVR_DOMAIN_NAME = str_arr[2];
                Constants.PRE_IOS_SVR_DOMAIN = str_arr[2];
                Constants.PRE_ANDROID_SVR_DOMAIN = str_arr[2];
            }
            if (str_arr.Length > 3)
            {
                Constants.SVR_IP = str_arr[3];
                Constants.PRE_IOS_SVR_IP = str_arr[3];
                Constants.PRE_ANDROID_SVR_IP = str_arr[3];
            }
            if(str_arr.Length > 4 && str_arr[4] == "true")
            {
                Constants.FORCE_DEBUG_PLATFORM = true;
            }
            if (str_arr.Length > 5)
            {
                Constants.UPDATE_CONFIG_FILE = str_arr[5];
            }
            if (str_arr.Length > 6)
            {
                Constants.WITH_RELEASE_EXP = (str_arr[6] == "true");
            }
            if (str_arr.Length > 7)
            {
                Constants.M_IS_IOS_PRE = (str_arr[7] == "true");
            }
            if (str_arr.Length > 8)
            {
                Constants.SHOW_ALL_SVR = (str_arr[8] == "true");
            }
            if (str_arr.Length > 9)
            {
                Constants.DATAEYE_ID = str_arr[9];
            }
            if (str_arr.Length > 10)
            {
                Constants.SHOW_LOG = str_arr[10].Equals("true");
            }
            if (str_arr.Length > 11)
            {
                Constants.MEM_TIME = int.Parse(str_arr[11]);
            }
            if (str_arr.Length > 12)
            {
                Constants.MEM_FREE = int.Parse(str_arr[12]);
            }
            if (str_arr.Length > 13)
            {
                Constants.MEM_FREE_TIME = int.Parse(str_arr[13]);
            }
    }

        if (!Constants.RELEASE)
        {
            Constants.WITH_RELEASE_EXP = false;
        }

        Debug.LogError("本程序为" + (Constants.RELEASE ? "发布版本" : "测试版本"));
        Debug.LogError("本程序为" + (Constants.WITH_RELEASE_EXP ? "正式环境" : "沙盒环境"));
        Debug.LogError("DataEyeID=" + Constants.DATAEYE_ID);
        Debug.LogError("更新地址=" + Constants.UPDATE_URL);
        Debug.LogError("服务器域名=" + Constants.SVR_DOMAIN_NAME);
        Debug.LogError("服务器IP=" + Constants.SVR_IP);
        Debug.LogError("程序版本号=" + Constants.APP_VERSION);
        Debug.LogError("资源版本号=" + Constants.RESS_VERSION);
    }

    #region android设置
    void QualitySettingsAndroid()
    {
    }
    #endregion

    private bool _m_initSysDone = false;
    public bool m_initSysDone
    {
        get
        {
            return _m_initSysDone;
        }
    }

    void Start()
    {
        DontDestroyOnLoad(this);
        TortaDorTools.AvailablePath = TortaDorTools.GetUpdateFileSavePath() + System.IO.Path.DirectorySeparatorChar;
        
        gameStateGB = new GameObject();
        gameStateGB.name = "gameStateRoot";
        gameStateGB.transform.parent = transform;
        gameStateGB.transform.localPosition = Vector3.zero;

        systemGB = new GameObject();
        systemGB.name = "systemRoot";
        systemGB.transform.parent = transform;
        systemGB.transform.localPosition = Vector3.zero;
        systemTrans = systemGB.transform;

        //==============================create states===============================
        BaseGameState state;
        state = CreateGameState<LoadingState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        // The resource update runs first (it needs the client data); what it downloads is read by everything after it.
        IniCommonNeedSys();
        gameObject.AddComponent<UpdateSys>().Init(needRestart => StartCoroutine(StartCutScene()));
    }

    void InitCutSceneNeedSys()
    {
        int start = m_systemList.Count;

        AddGameSys<ResourceSys>(systemTrans);
        AddGameSys<EventSys>(systemTrans);
        AddGameSys<TortaDorDelayProcess>(systemTrans);
        AddGameSys<CNetSys>(systemTrans);
        AddGameSys<SoundManager>(systemTrans);
        AddGameSys<TimerSys>(systemTrans);
        AddGameSys<CutSceneSys>(systemTrans);
        AddGameSys<CCutSceneTimer>(systemTrans);
        AddGameSys<NewPlayerGuideSys>(systemTrans);
        AddGameSys<CABLoadSys>(systemTrans);
        AddGameSys<LoadingBgSys>(systemTrans);
        AddGameSys<CPreloadSys>(systemTrans);
        AddGameSys<EquipSys>(systemTrans);
        AddGameSys<PSkillSys>(systemTrans);
        AddGameSys<RealTimePVPSys>(systemTrans);
        AddGameSys<CAccMgr>(systemTrans);
        AddGameSys<AutoAttackSys>(systemTrans);
        AddGameSys<LoginAuthSys>(systemTrans);
        AddGameSys<NativeCode>(systemGB.transform);
        AddGameSys<DownLoadSys>(systemTrans);

        InitGameSyss(start);
    }

    public void InitCutSceneOhterSys(bool force =false, System.Action cb = null)
    {
        if (m_hasInitSys)
        {
            return;
        }

        if(CutSceneSys.Instance.CheckIsInCutScene() && !force)
        {
            return;
        }

        m_hasInitSys = true; 
        StartCoroutine(InitCutSceneOtherSysAsync(cb));
    }

    IEnumerator InitCutSceneOtherSysAsync(System.Action cb = null)
    {
		while (m_loadThrad.CheckLoadTableDone() == false)
		{
			yield return new WaitForSeconds(Time.deltaTime);
		}

        int start = m_systemList.Count;

        AddGameSys<TaskSys>(systemTrans);
        AddGameSys<DataEyeSys>(systemTrans);
        AddGameSys<ADTalkingDataSys>(systemTrans);
        AddGameSys<CSvrConfigSys>(systemTrans);
        AddGameSys<SceneTriggerSys>(systemTrans);
        AddGameSys<SceneManager>(systemTrans);

        AddGameSys<SvrPackageData>(systemTrans);

        AddGameSys<CChatSys>(systemTrans);
        AddGameSys<CCountrySys>(systemTrans);
        AddGameSys<ReYunDataSys>(systemTrans);
        AddGameSys<LSharpSys>(systemGB.transform);

        InitCommonOtherSys();

		TortaDorTools.LogCampTime ("Thread Load Table");
		while (m_loadThrad.CheckLoadTableDone() == false)  
		{  
			yield return new WaitForSeconds(Time.deltaTime);  
		}  
		TortaDorTools.LogCampTime ("Thread Load Table");

        InitGameSyss(start);
        _m_initSysDone = true;
        if (cb != null)
        {
            cb();
        }
    }

    public void StartLoadSys()
    {
        Debug.Log("Tortador GameRoot StartLoadSys: " + DateTime.Now.ToString());
        StartCoroutine(StartLoad());
    }

    public float m_precess;

    IEnumerator StartLoad()
    {
        m_gameTime = 0;
        m_precess = 0.2f;
        //init sys

        resourceSys = GetGameSystem<ResourceSys>();
        netSys = GetGameSystem<CNetSys>();
        m_precess = 0.5f;
        EventSys es = GetGameSystem<EventSys>();
        es.AddHander(EEventType.UI_Msg_LoginOut, HandelLoginOut);
        es.AddHander(EEventType.GamePause, HanderEvent);
        es.AddHander(EEventType.ChangeGameState, HanderEvent);
        es.AddHander(EEventType.ChangeGameStateForce, HanderEventForce);
        es.AddHander(EEventType.CutSceneSkipOver, (p1, p2, p3) =>
        {
            HandleCutSceneEnd();
        });
                                        
        //==============================destroy old states===============================
        m_gameStateList.Clear();
        
        m_precess = 0.8f;
        //create new state
        gameStateGB.name = "gameStateRoot";
        gameStateGB.transform.parent = this.transform;
        gameStateGB.transform.localPosition = Vector3.zero;

        BaseGameState state;
        state = CreateGameState<LoginState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<LoadingState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<GameState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<PVPState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<MainCityState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state); 

        state = CreateGameState<DradeRaState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<CreateCharacterState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<GuildWarLastWeekRankState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        state = CreateGameState<GuildTerritoryState>(gameStateGB.transform);
        state.Init();
        m_gameStateList.Add(state);

        m_precess = 0.9f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        SetFPS(ms_uiFPS);

        if (m_IapDelegate == null)
        {
            m_IapDelegate = new DiamondChargeDelegate();
        }

        isLoaded = true;
        yield break;
    }

    public void SetFPS(int fps)
    {
        Application.targetFrameRate = fps;
    }

    void IniCommonNeedSys()
    {
        AddGameSys<ClientDataSys>(systemTrans);

        m_systemList[0].Init();
    }

    public bool needIntoCutScene = false;

    IEnumerator StartCutScene()
    {
        // The update's last box ("entering the game") and its window give way to the start's own windows.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
        TortaDorWindowMgr.Instance.DestoryUpdateUI();
        needIntoCutScene = false;
        if (ClientDataSys.Instance.m_data.cutSceneRecords == null)
        {
            needIntoCutScene = true;
        }
        else
        {
            needIntoCutScene = ClientDataSys.Instance.CutsceneNeedPlay();
        }

        if (Version.Instance.CheckIsPrePublish())
        {
            needIntoCutScene = false;
        }

        if(!needIntoCutScene)
        {
            while (!TortaDorWindowMgr.Instance.m_hasInitWinMgrDone)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }
            InitGameStartNeedSys();
            
			m_loadThrad.Run ();
            ChangeState(JalvoLiaStateType.LoginState, false, true, false);
        }
        else
        {
            InitCutSceneNeedSys();
            while (!TortaDorWindowMgr.Instance.m_hasInitWinMgrDone)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }
            HanderEvent(EEventType.ChangeGameState, JalvoLiaStateType.GameState, "yinzi");
        }
    }

    void InitGameStartNeedSys()
    {
        AddGameSys<ResourceSys>(systemTrans);
        AddGameSys<EventSys>(systemTrans);
        AddGameSys<TortaDorDelayProcess>(systemTrans);
        AddGameSys<CNetSys>(systemTrans);
        AddGameSys<SoundManager>(systemTrans);
        AddGameSys<TimerSys>(systemTrans);

        AddGameSys<TaskSys>(systemTrans);
        AddGameSys<LoginAuthSys>(systemTrans);
        AddGameSys<DataEyeSys>(systemTrans);
        AddGameSys<ADTalkingDataSys>(systemTrans);
        AddGameSys<CABLoadSys>(systemTrans);
        AddGameSys<CAccMgr>(systemTrans);
        AddGameSys<CSvrConfigSys>(systemTrans);
        AddGameSys<SceneTriggerSys>(systemTrans);
        AddGameSys<SceneManager>(systemTrans);
 
        AddGameSys<SvrPackageData>(systemTrans);

        AddGameSys<CChatSys>(systemTrans);
        AddGameSys<CCountrySys>(systemTrans);
        AddGameSys<LoadingBgSys>(systemTrans);

        AddGameSys<ReYunDataSys>(systemGB.transform);
        AddGameSys<NativeCode>(systemGB.transform);
        AddGameSys<DownLoadSys>(systemTrans);
        AddGameSys<LSharpSys>(systemGB.transform);

        InitGameSyss(0);
    }

    bool m_hasInitSys = false;
    public void InitGameStartOhterSys()
    {
        if (m_hasInitSys)
        {
            return;
        }
        m_hasInitSys = true;
        StartCoroutine(InitGameStartOtherSysAsync());
    }

    IEnumerator InitGameStartOtherSysAsync()
    {
        int start = m_systemList.Count;
        AddGameSys<PSkillSys>(systemGB.transform);
        AddGameSys<AutoAttackSys>(systemGB.transform);
        AddGameSys<CutSceneSys>(systemGB.transform);
        AddGameSys<CCutSceneTimer>(systemGB.transform);
        AddGameSys<NewPlayerGuideSys>(systemGB.transform);
        AddGameSys<CPreloadSys>(systemGB.transform);
        AddGameSys<EquipSys>(systemGB.transform);
        AddGameSys<RealTimePVPSys>(systemGB.transform);
        InitCommonOtherSys();

		TortaDorTools.LogCampTime ("Thread Load Table");
		while (m_loadThrad.CheckLoadTableDone() == false)  
		{  
			yield return new WaitForSeconds(Time.deltaTime);  
		}  
		TortaDorTools.LogCampTime ("Thread Load Table");

        InitGameSyss(start);
        _m_initSysDone = true;
    }

    public void InitCommonOtherSys()
    {
        AddGameSys<DropItemsMgr>(systemGB.transform);

        AddGameSys<CCardSys>(systemGB.transform);
        AddGameSys<CFuBenSys>(systemGB.transform);
        AddGameSys<CGoldTreeSys>(systemGB.transform);

        AddGameSys<PVPSys>(systemGB.transform);
        AddGameSys<CQTESys>(systemGB.transform);
        AddGameSys<LotterySys>(systemGB.transform);
        AddGameSys<CMoneyActivitySys>(systemGB.transform);
        AddGameSys<CFightInfoSys>(systemGB.transform);
        AddGameSys<CEmailSys>(systemGB.transform);
        AddGameSys<VipSys>(systemGB.transform);
        AddGameSys<StoreSys>(systemGB.transform);
        AddGameSys<RankSys>(systemGB.transform);
        AddGameSys<CClothesSys>(systemGB.transform);
        AddGameSys<CPlotSys>(systemGB.transform);
        AddGameSys<FriendSys>(systemGB.transform);
        AddGameSys<GuildSys>(systemGB.transform);
        AddGameSys<OpenFunctionAdvanceSys>(systemGB.transform);
        AddGameSys<ConstellationSys>(systemGB.transform);
        AddGameSys<WorldBossSys>(systemGB.transform);
        AddGameSys<PortraitSys>(systemGB.transform);

        AddGameSys<CIAPSys>(systemGB.transform);
        AddGameSys<CTeamFuBenSys>(systemGB.transform);
        AddGameSys<CSendFlowersSys>(systemGB.transform);
        AddGameSys<PhalanxSys>(systemGB.transform);
        AddGameSys<CGuildWarSys>(systemGB.transform);
        AddGameSys<CMoneyNotEnoughSys>(systemGB.transform);
        AddGameSys<ActivityPopSys>(systemGB.transform);

        AddGameSys<CSoloPvpSys>(systemGB.transform);
        AddGameSys<CBattlePVPSys>(systemGB.transform);
        AddGameSys<CCountryBorderPVPSys>(systemGB.transform);
        AddGameSys<RealTimeMonsterSys>(systemGB.transform);
        AddGameSys<CAttCheckSys>(systemGB.transform);
        AddGameSys<TaskNPCSys>(systemGB.transform);
        AddGameSys<WrapSys>(systemGB.transform);
        AddGameSys<WindowDisplayNameSys>(systemGB.transform);
        AddGameSys<AwardItemSys>(systemGB.transform);
        AddGameSys<WorshipSys>(systemGB.transform);
        AddGameSys<InputControllerSys>(systemGB.transform);
        AddGameSys<CBuffSys>(systemGB.transform);
        AddGameSys<CLevelLeftSys>(systemGB.transform);
        AddGameSys<CFuWenSys>(systemGB.transform);
        AddGameSys<CountryYaBiaoSys>(systemGB.transform);
        AddGameSys<CPlayerTitleSys>(systemGB.transform);

        AddGameSys<TaskCollectionSys>(systemGB.transform);
        AddGameSys<TaskRTMonsterSys>(systemGB.transform);
        AddGameSys<DailySys>(systemGB.transform);
        AddGameSys<TaskYesFindSys>(systemGB.transform);
        AddGameSys<LoadModelSys>(systemGB.transform);

        AddGameSys<TargetSelectSys>(systemGB.transform);

        AddGameSys<GoalMgrSys>(systemGB.transform);
        AddGameSys<CountryWarSys>(systemGB.transform);
        AddGameSys<ChaseLvlSys>(systemTrans);
        AddGameSys<CoveneSys>(systemTrans);
        AddGameSys<RTVoiceChatSys>(systemTrans);

        AddGameSys<KingStatueSys>(systemTrans);
        AddGameSys<MountSys>(systemTrans);
        AddGameSys<AreaBossSys>(systemTrans);

        AddGameSys<TeamSys>(systemTrans);
        AddGameSys<PetSys>(systemTrans);

        AddGameSys<RealTimeTeamFubenSys>(systemTrans);

        AddGameSys<TreasureMapSys>(systemTrans);

        AddLuaSystem("tortadorLuaTool", systemGB.transform);
        AddLuaSystem("baseObject", systemGB.transform);
        AddLuaSystem("PetSys", systemGB.transform);
        AddLuaSystem("PetSys_skill", systemGB.transform);

        AddLuaSystem("ActivityData", systemGB.transform);
        AddLuaSystem("checkinData", systemGB.transform);
        AddLuaSystem("newPvpDataSys", systemGB.transform);
        AddLuaSystem("newPvp1v1Sys", systemGB.transform);
        AddLuaSystem("MallSys", systemGB.transform);

        if (m_addLuaClientServer)
        {
            AddLuaSystem("clientTestServer", systemGB.transform);
        }
    }

    public void EnterLoginState()
    {
        ChangeState(JalvoLiaStateType.LoginState);
        CutSceneSys.Instance.Reset();
    }

    void HandleCutSceneEnd()
    {
        m_isCutSceneEnd = true;
    }

    BaseGameState leaveState = null;
    public void LeaveLastState()
    {
        if (leaveState != null)
        {
            leaveState.Leave();
        }
    }

    //不检查任何状态,直接判定状态执行
    public void ChangeStateForce(JalvoLiaStateType state, bool loadingDone = false)
    {
        if (m_curGameState != JalvoLiaStateType.StateNone)
        {
            {
                leaveState = GetState(m_curGameState);
                if (leaveState is SceneBaseState)
                {
                    (leaveState as SceneBaseState).HasInitUI = false;
                }
                if (m_curGameState == JalvoLiaStateType.GameState)
                {
                    EventSys.Instance.AddEventNow(EEventType.GameStateLeave, null, null);
                }
            }
        }

        //当前状态是加载界面
        if (m_curGameState == JalvoLiaStateType.LoadingState)
        {
            //解决进入登录界面再进入主城崩溃的问题
            GetState(m_curGameState).Leave();
            m_curGameState = m_willGameState;
        }
        else
        {
            //当前不是加载界面 先设置要跳转的场景
            m_willGameState = state;
            LoadingState.m_loadSceneComplete = false;
            //切换成加载界面
            m_curGameState = JalvoLiaStateType.LoadingState;
            //判断是不是外网登录,如果是登录就不要loading界面
            if (m_willGameState != JalvoLiaStateType.LoginState || CNetSys.Instance.m_isForceOut)
            {
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.loading_ui_window, RessType.RT_LoadingUI, RessStorgeType.RST_Always, "");
                OpenLoadingWindow(0);
            }
        }

        BaseGameState willState = GetState(m_curGameState);
        if (willState != null)
        {
            willState.Enter();
        }

    }

    //检查各种状态,决定是否进入状态
    public void ChangeState(JalvoLiaStateType state, bool loadingDone = false,bool isSkipFrame=false,bool isLoginOut=false)
    {
        if (m_curGameState == state
            && RealTimePVPSys.Instance != null
            && !RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (state == JalvoLiaStateType.GameState
                && CFuBenSys.Instance != null
                && CFuBenSys.Instance.m_isNextLevelCanChange
                && CFuBenSys.Instance.m_isNextLevelCanChange1)
            {
                CFuBenSys.Instance.m_isNextLevelCanChange = false;
            }
            else
            {
                return;
            }
        }

        if (m_willGameState == state
            && !loadingDone
            && RealTimePVPSys.Instance != null
            && !RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (state == JalvoLiaStateType.GameState
                && CFuBenSys.Instance != null
                && CFuBenSys.Instance.m_isNextLevelCanChange1
                && !CFuBenSys.Instance.m_isNextLevelCanChange)
            {
                CFuBenSys.Instance.m_isNextLevelCanChange1 = false;
            }
            else
            {
                return;
            }
        }

        if (m_curGameState != JalvoLiaStateType.StateNone)
        {
            {
                leaveState = GetState(m_curGameState);
                if (leaveState is SceneBaseState)
                {
                    (leaveState as SceneBaseState).HasInitUI = false;
                }
                if (m_curGameState == JalvoLiaStateType.GameState)
                {
                    EventSys.Instance.AddEventNow(EEventType.GameStateLeave, null, null);
                }
            }
        }

        //当前状态是加载界面
        if (m_curGameState == JalvoLiaStateType.LoadingState)
        {
            //解决进入登录界面再进入主城崩溃的问题
            GetState(m_curGameState).Leave();
            m_curGameState = m_willGameState;

#if UNITY_IPHONE
			if (m_curGameState == JalvoLiaStateType.GameState)
			{
                TortaDorTools.IOSIntelligentFPS();
			}
			else if(m_curGameState == JalvoLiaStateType.LoginState)
			{
				TortaDorTools.IOSDefaultFPS();
			}
			else
			{
                TortaDorTools.IOSDefaultFPS();
			}
#endif
        }
        else
        {
            //当前不是加载界面 先设置要跳转的场景
            m_willGameState = state;
            LoadingState.m_loadSceneComplete = false;
            //切换成加载界面
            m_curGameState = JalvoLiaStateType.LoadingState;

            //判断是不是外网登录,如果是登录就不要loading界面
            if (m_willGameState != JalvoLiaStateType.LoginState ||
			    m_sceneName == "yinzi" ||
			    isLoginOut)
            {
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.loading_ui_window, RessType.RT_LoadingUI, RessStorgeType.RST_Always, "");
                OpenLoadingWindow(isSkipFrame ? 1 : 0);
            }
        }

        BaseGameState willState = GetState(m_curGameState);
        if (willState != null)
        {
            willState.SetCurrentGameTypeInitState(false);
            willState.Enter();
            willState.SetCurrentGameTypeInitState(true);
        }
        return;
    }

    public BaseGameState GetState(JalvoLiaStateType state)
    {
        for (int i = 0; i < m_gameStateList.Count; ++i)
        {
            if (m_gameStateList[i].GetStateType() == state)
            {
                return m_gameStateList[i];
            }
        }

        return null;
    }

    public JalvoLiaStateType GetCurStateType()
    {
        return m_curGameState;
    }

    public JalvoLiaStateType GetWillStateType()
    {
        return m_willGameState;
    }

    public string GetCurSceneName()
    {
        return m_sceneName;
    }

    void OnDestroy()
    {
        RemoveHandle(this);
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            m_systemList[i].Release();
        }
        m_systemList.Clear();
        m_gameStateList.Clear();
    }

    void OnApplicationPause(bool pause)
    {
        m_isPause = pause;

        if (m_isPause)
        {
            if (RTVoiceChatSys.Instance != null)
            {
                RTVoiceChatSys.Instance.PauseVoiceChat();
            }
        }
        else
        {
            m_lastPauseTime = m_gameTime;
            ms_gameFPS = 30;
            ms_uiFPS = 30;
            SetFPS(ms_gameFPS);

            if (RTVoiceChatSys.Instance != null)
            {
                RTVoiceChatSys.Instance.ResumeVoiceChat();
            }

            EventSys.Instance.AddEvent(EEventType.OnApplicationPause, pause, null);
        }
    }

    void OnApplicationQuit()
    {
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
        }

        if (DataEyeSys.Instance != null)
        {
            DataEyeSys.Instance.LoginOut();
            DataEyeSys.Instance.OnPauseDownload();
        }

		m_loadThrad.Close ();

        if (RTVoiceChatSys.Instance != null)
        {
            RTVoiceChatSys.Instance.Release();
        }
    }

    //被home键挂起时 锁住帧率
    public void HandleAppPauseAction(bool isNeedLowFPS = false)
    {
        EventSys eventSys = GetGameSystem<EventSys>();
        if (eventSys != null
            && CheckNowIsInFight()
            && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause
            && GameState.instance.m_currentGame.CheckCanPause()
			&& !GameState.CheckHasGameOver())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow, true);
            eventSys.AddEventNow(EEventType.GamePause, true, null);

            eventSys.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);

            if (isNeedLowFPS)
            {
                ms_gameFPS = 1;
                ms_uiFPS = 1;
                SetFPS(ms_gameFPS);
            }
        }
    }

    float loginoutTime = 0;
    public void HandelLoginOut(EEventType eventId, object param1, object param2)
    {
        if (loginoutTime != 0 && Time.time - loginoutTime < 1)
        {
            return;
        }

        loginoutTime = Time.time;
        string data = (string)param1;
        bool isCreateUI = TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.hero_creat_ui_window);
        if (GetCurStateType() != JalvoLiaStateType.LoginState || isCreateUI)
        {
            //重置连接
            GetGameSystem<CNetSys>().ResetToken();

            ((MainCityState)GameRoot.Instance.GetState(JalvoLiaStateType.MainCityState)).m_hasbeginNet = false;
            GameRoot.Instance.ChangeState(JalvoLiaStateType.LoginState, false, false, true);

            if (data != "1")
            {
                //参数为"1"时不做sdk注销，保证账号注册界面正确弹出
                CSDKData.SDKLogout();
            }

            if (isCreateUI)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.hero_creat_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, true);
            }

            TortaDorWindowMgr.Instance.ClearOpenedWindowList();
            //切换场景音乐
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_MainCity);

            EventSys.Instance.AddEventNow(EEventType.SelfLeaveScene, null);

            ResetGameSyss();

            ResetGameStates();
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_notice_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_sec_ui_window, false);
    }

    void InitGameSyss(int begin = 0)
    {
        for (int i = begin; i < m_systemList.Count; ++i)
        {
            m_systemList[i].Init();
        }
        foreach (string key in m_luaSystemList.Keys)
        {
            m_luaSystemList[key].Init();
        }

        ClientNotice.InitNotice();
    }

    void ResetGameSyss()
    {
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            m_systemList[i].BaseReset();
        }

        WeaponSys.CreateInstance().Reset();
        PackSys.CreateInstance().Reset();

        foreach (string key in m_luaSystemList.Keys)
        {
            m_luaSystemList[key].BaseReset();
        }
    }
    void ResetGameStates()
    {
        for (int i = 0; i < m_gameStateList.Count; ++i)
        {
            m_gameStateList[i].BaseReset();
        }
    }

    public void HanderEventForce(EEventType eventId, object param1, object param2)
    {
        if (eventId == EEventType.ChangeGameStateForce)
        {
            JalvoLiaStateType willGameState = (JalvoLiaStateType)param1;
            string sceneName = (string)param2;
            //设置正在加载状态什么都不做
            if (m_curGameState == JalvoLiaStateType.LoadingState && m_willGameState == willGameState && m_sceneName == sceneName)
            {
                return;
            }
            //保存场景名称
            m_sceneName = sceneName;

            //切换到 willState
            ChangeStateForce(willGameState, false);
        }
    }

    public void HanderEvent(EEventType eventId, object param1, object param2)
    {
        if (eventId == EEventType.ChangeGameState)
        {
            if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder() && RealTimePVPSys.Instance.m_isInWar)
            {
                CCountryBorderPVPSys.Instance.ExiteCountryBorderWhenEnterFuben();
            }

            if (SceneManager.Instance != null && SceneManager.Instance.player != null && SceneManager.Instance.player.m_player != null)
            {
                SceneManager.Instance.player.m_player.EndCountryPrepareWhenChangeState();
            }

            //保存想要的状态
            JalvoLiaStateType willGameState = (JalvoLiaStateType)param1;
            string sceneName = (string)param2;
            //设置正在加载状态什么都不做
            if (m_curGameState == JalvoLiaStateType.LoadingState && m_willGameState == willGameState && m_sceneName == sceneName)
            {
                return;
            }
            //保存场景名称
            m_sceneName = sceneName;

            //切换到 willState
            ChangeState(willGameState);
        }
    }

    public void Update()
    {
        if (m_isLoadSceneCompelete)
        {
            try
            {
                ChangeState(m_willGameState, true);
                m_isLoadSceneCompelete = false;
            }
            catch (System.Exception)
            { 
                
            }
        }

        for (int i = 0; i < m_systemList.Count; ++i)
        {
            try
            {
                if (m_systemList[i].CheckNeedCtlUpdate() && ((Time.frameCount + m_systemList[i].m_randomNum) & 1) == 1)
                    continue;

                m_systemList[i].SysUpdate();
            }
            catch (System.Exception)
            { 
                
            }
        }

        if (m_curGameState != JalvoLiaStateType.StateNone) 
        {
            try
            {
                BaseGameState state = GetState(m_curGameState);
                if (state)
                {
                    state.GameUpdate();
                }
            }
            catch (System.Exception)
            { 
                
            }
        }

        //记录游戏时间
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
        {
            m_gameTime += Time.deltaTime;
        }

        CheckClickExitGame();
    }

    public void LateUpdate()
    {
        for (int i = 0; i < m_systemList.Count; ++i)
        {
            if ((m_systemList[i].CheckNeedCtlUpdate() && ((Time.frameCount) & 1) == 1) == false)
            {
                m_systemList[i].SysLateUpdate();
            }
        }

        ResourceAdaptImp.Instance.LateUpdate();

        if (Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME)
        {
            if (m_curGameState != JalvoLiaStateType.LoadingState)
            {
                m_clearCountTime += Time.deltaTime;
                if (m_clearCountTime > Constants.MEM_TIME)
                {
                    Resources.UnloadUnusedAssets();
                    m_clearCountTime = 0;
                }
            }
        }
    }

    float m_clearCountTime = 0;

    protected void CheckClickExitGame()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && EventSys.Instance != null)
        {
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LJ)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                LJSDKSys.LJExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_UC)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                UCSDKSys.UCExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_wdj)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                wdjSDKsys.wdjExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_lenovo)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                lenovoSDKSys.lenovoExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_sogou)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                sogouSDKSys.sogouExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_qihoo360)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                CSDKData.SDKExtDataInfo("exitServer");
                Qihoo360SDKSys.ExitGame360();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_pps)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                ppsSDKSys.ppsExitGame();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dangle)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                dangleSDKSys.dangleExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dianxin)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                dianxinSDKSys.dianxinExitGame();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_xinlang)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                xinlangSDKSys.sinaExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_pptv)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                pptvSDKSys.pptvExit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_anzhi)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                anzhiSDKSys.anzhiExitGame();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_youku)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                youkuSDKSys.youkuExitGame();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OPPO)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                OppoSDKSys.oppoExitGame();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_leshi)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                LeTVSDKSys.exit();
            }
            else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopuPC)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                kaopuPCSDKSys.ExitGame();
            }
            else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_EWan)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                ewanSDKSys.Exit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_BeldeVio)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
                beldevioSDKSys.Exit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
            }
            else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_tl_RalviLor)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
            }else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
            }else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios)
            {
                EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
            }
            else
            {
                if (HandleLoadingWindow.m_loadingOver)
				{
                    HandleAppPauseAction(false);
					OnExitGame ("1");
                }
            }
        }
    }

    public static T GetGameSystem<T>() where T : ISystem
    {
        return GameRoot.Instance._GetGameSystem<T>();
    }

    T _GetGameSystem<T>() where T : ISystem
    {
        if (m_systemMap.ContainsKey(typeof(T)))
        {
            return (T)m_systemMap[typeof(T)];
        }

        return default(T);
    }

    Transform systemTrans;

    static ISystem CreateGameSys<T>(Transform rootObj) where T : ISystem
    {
        GameObject go = new GameObject();
        go.transform.parent = rootObj;
        ISystem sys = go.AddComponent<T>();
        go.name = sys.GetName();
        return sys;
    }

    static BaseGameState CreateGameState<T>(Transform rootObj) where T : BaseGameState
    {
        GameObject go = new GameObject();
        go.transform.parent = rootObj;
        BaseGameState state = go.AddComponent<T>();
        go.name = state.GetName();
        return state;
    }

    void purchaseFailed(string msg)
    {
        m_IapDelegate.purchaseFailed(msg);
    }

    void purchaseFinished(string msg)
    {
        m_IapDelegate.purchaseFinished(msg);
    }

    //channel3 p1767
    void BuyIAPSuccess(string productAndTranIdentifier)
    {
        CSDKData.HandlePurchase("1," + productAndTranIdentifier);
    }

    //无需握手验证接口
    void BuyIAPIOSp1767Success(string productAndTranIdentifier)
    {
        CSDKData.HandlePurchase("1;" + productAndTranIdentifier);
    }
    
    void BuyIAPFail()
    {
        CSDKData.HandlePurchase("0");
    }

    void OCLog(string msg)
    {
        if (TortaDorWindowMgr.Instance != null)
        {
            TortaDorWindowMgr.Instance.Log(msg);
        }
    }

    void OnReceiveMemoryWarning_iOS(string msg)
    {
        TortaDorWindowMgr.Instance.Log("OnReceiveMemoryWarning_iOS" + msg);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            //内存告警的处理
            Resources.UnloadUnusedAssets();//强制释放资源，283版本中，卸载窗口静态图片使用
            System.GC.Collect();
        }
    }

    //WebviewBehaviour的接口

    //channel3 p1767
    public void _onLoadStart(string url)
    {
        WebViewBehavior.onLoadStart(url);
    }
    
    public void _onLoadFinish(string url)
    {
        WebViewBehavior.onLoadFinish(url);
    }
    
    public void _onLoadFail(string url)
    {
        WebViewBehavior.onLoadFail(url);
    }
    
    public void _JSCallBack(string json_str)
    {
    
    }   

	/// <summary>
	/// 获取渠道名字
	/// </summary>
	public string GetChannelName()
	{
        if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return "AppStore";
		}
		else
		{
			if(Version.Instance.GetCurrentSdkPlatform () == ENUM_SDK_PLATFORM.ESP_Debug 
                || Version.Instance.GetCurrentSdkPlatform () == ENUM_SDK_PLATFORM.ESP_TianTuo)
			{
				return "GooglePlay";
			}
			else
			{
				return Version.Instance.GetCurrentSdkPlatform().ToString();
			}
		}
	}
    //SDK登陆成功回调
    public void LoginSDKCallBack(string str)
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.LoginState)
        {
            TortaDorWindowMgr.Instance.Log("SDK_LOGIN_SUC " + str);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3);
            CSDKData.HandleLoginSuc(str);
        }
        else
        {
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_coolpad)
            {
                GameRoot.GetGameSystem<CNetSys>().m_isForceOut = true;
                CSDKData.m_coolpadSDKData = new coolpadSDKData(str);
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_pps)
            {
                GameRoot.GetGameSystem<CNetSys>().m_isForceOut = true;
                CSDKData.m_ppsSDKData = new ppsSDKData(str);

            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Quick)
            {
                GameRoot.GetGameSystem<CNetSys>().m_isForceOut = true;
                CSDKData.m_QuickSDKData = new QuickSDKData(str);
                EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut, "1");
            }
            
        }
    }

    public void SDKExtraInfo(string str)
    {
        CSDKData.DealSDKExtraInfo(str);
    }
    
    //SDK注销回调
    public void LogoutSDKCallBack(string str)
    {
        Debug.Log("SDK_LOGOUT_SUC");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
        CSDKData.SDKLogoutCallBack();
    }

    //SDK登陆失败回调
    public void LoginSDKFail(string str)
    {
        Debug.Log("SDK_LOGIN_FAIL");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
        CSDKData.LoginFail(str);
    }

    void BuyIAPFailUnlegalCountry()
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(2000515);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
    }
    //切换账号回调
    public void OnSwitchAccount(string str)
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut, str);
    }

    public void onGetMID(string mid)
    {

    }

    public void OnLJChannelLabel(string strChannel)
    {
    }

    #region VTC SDK
    public void VTCGameRating(string rate)
    {
        VTCSDKSys.VTCGetGameRatingResult(rate);
    }

    public void VTCGameReminder(string paramString)
    {
        VTCSDKSys.VTCGetGameReminderResult(paramString);
    }

    public void VTCUserBalance(string amount)
    {
        VTCSDKSys.VTCGetUserBalanceResult(amount);
    }

    public void VTCInviteFriends(string InviteInfo)
    {
        VTCSDKSys.VTCInviteFriendsResult(InviteInfo);
    }

    public void VTCShareFacebook(string requestId)
    {
        VTCSDKSys.VTCShareFacebookResult(requestId);
    }
    #endregion

    /// <summary>
    /// 玩家点击退出游戏
    /// </summary>
    /// <param name="strExit"></param>
    public void OnExitGame(string strExit)
    {
		if (strExit == "1")
		{
			if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SJoy)
			{
				SJoySDKSys.SJoyExitGame();
			}
			else if (Version.Instance.GetCurrentSdkPlatform () == ENUM_SDK_PLATFORM.ESP_BD)
			{
				BDSDKSys.ExitGame ();
			}
			else if (Version.Instance.GetCurrentSdkPlatform () == ENUM_SDK_PLATFORM.ESP_jinli)
			{
				jinliSDKSys.jinliQuitGame ();
			}
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Quick)
            {
                quickSDKSys.exit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_PAPA)
            {
                papaSDKSys.papaExitGame();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_GUOPAN)
            {
                guopanSDKSys.Exit();
            }
            else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ShouMeng)
            {
                ShouMengSDKSys.Exit();
            }
			else
			{
                ShowExitWindow();
			}
		}
		else if (strExit == "2")
		{
            ShowExitWindow();
		}
    }

    private void ShowExitWindow()
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767)
        {
            HandleErrorWindow.m_titleStr = "提示";
            HandleErrorWindow.m_contentStr = "是否退出遊戲？";
        }
        else if(Version.Instance.GetCurrentSdkPlatform () == ENUM_SDK_PLATFORM.ESP_VTC_android 
            || Version.Instance.GetCurrentSdkPlatform () == ENUM_SDK_PLATFORM.ESP_VTC_ios)
        {
            HandleErrorWindow.m_titleStr = "nhanh chóng";
            HandleErrorWindow.m_contentStr = "Cho dùra khỏi cuộc chơi ?";
        }else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Google ||
        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Naver ||
        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Tstore)
        {
            HandleErrorWindow.m_titleStr = "팁";
            HandleErrorWindow.m_contentStr = "게임종료확인?";
        }
        else
        {
            HandleErrorWindow.m_titleStr = "提示";
            HandleErrorWindow.m_contentStr = "是否退出游戏？";
        }
        HandleErrorWindow.m_okCallBack = delegate(System.Object p1, System.Object p2)
        {
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LJ)
            {
                LJSDKSys.LJResDestory();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kugou)
            {
                kugouSDKSys.kugouExitGame(CAccMgr.Instance.Name, CAccMgr.Instance.Level);
            }else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRex)
            {
                TorraRexSDKSys.Exit();
            }else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Ju8868)
            {
                Ju8868SDKSys.Logout();
            }else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRexRH)
            {
                TorraRexRHSDKSys.Exit();
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YeShen)
            {
                TorraRexRHSDKSys.Logout();
            }

            EventSys.Instance.AddEventNow(EEventType.DataEyeApplicationQuit, null, null);
            
            Application.Quit();
        };
        HandleErrorWindow.m_noCallBack = delegate(System.Object p1, System.Object p2)
        {
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }

    public bool CheckNowIsInFight()
    {
        return (GetCurStateType() == JalvoLiaStateType.GameState);
    }

    public void CheckAndShowErrJionAGmeRTPVP(CheckJoinAGameCB cb)
    {
        CheckAndShowErrJoinAGame(2, cb);
    }

    public void CheckAndShowErrJoinAGame(int type, CheckJoinAGameCB cb)
    {
        StartCoroutine(DelayShowInviteWindow(cb, type));
    }

    IEnumerator DelayShowInviteWindow(CheckJoinAGameCB cb, int type)
    {
        float delayTime = 0.0f;
        while (HandleErrorWindow.m_isOpen)
        {
            delayTime += Time.deltaTime;
            if (delayTime >= 20)
            {
                break;
            }
            yield return null;
        }
        bool bCanShow = false;
        if (delayTime > 20)
        {
            int tipID = 0;
            if (type == 1)
            {
                tipID = 400588;
            }
            else if (type == 2)
            {
                tipID = 182135;
            }

            WindowRoot.ShowTips(TextData.GetText(tipID));
        }
        else
        {
            if (Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
            {
                if (SceneManager.Instance.IsFish && Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
                {
                    int tipID = 0;
                    if (type == 1)
                    {
                        tipID = 400589; //你正在钓鱼, 不能接受邀请
                    }
                    else if (type == 2)
                    {
                        tipID = 182136; //你正在钓鱼, 不能接受邀请
                    }
                    WindowRoot.ShowTips(TextData.GetText(tipID));
                }
                else if(SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"))
                {
                    int tipID = 0;
                    if (type == 1)
                    {
                        tipID = 182146; //你在PVP房间中, 不能接受邀请
                    }
                    else if (type == 2)
                    {
                        tipID = 182141; //你在PVP房间中, 不能接受邀请
                    }
                    WindowRoot.ShowTips(TextData.GetText(tipID));
                }
                else if (SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow"))
                {
                    bCanShow = true;
                }
            }
            else
            {
                int tipID = 0;
                if (type == 1)
                {
                    tipID = 400590;
                }
                else if (type == 2)
                {
                    tipID = 182137;
                }
                WindowRoot.ShowTips(TextData.GetText(tipID));
            }
        }

        if (bCanShow)
        {
            if (cb != null)
                cb("0");
        }
        else
        {
            if (cb != null)
                cb("-1");
        }
    }
    #region 打开窗口
    public void OpenLoadingWindow(int state = 0)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.loading_ui_window, RessType.RT_LoadingUI, true, state);
    }
    #endregion

    //============================================
    public static void CheckClearMemoryRealTime()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Clear_Memory_RealTime = true;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Clear_Memory_RealTime = false;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            int memSize = SystemInfo.systemMemorySize;
            if (memSize < 2048)
            {
                Clear_Memory_RealTime = true;
            }
            else
            {
                Clear_Memory_RealTime = false;
            }
        }
    }

	public static void Profiler_BeginSample (string str)
	{
	}

	public static void Profiler_EndSample ()
	{
	}

    public void OnApplicationBackground(string msg)
    {
        EventSys.Instance.AddEventNow(EEventType.OnApplicationBackground, null, null);
    }

    public void OnApplicationForeground(string msg)
    {
        EventSys.Instance.AddEventNow(EEventType.OnApplicationForeground, null, null);
    }
}
