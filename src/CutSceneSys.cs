/*
 * Runs a scripted tutorial cut scene as fifteen storyboards. Each storyboard is a list of events,
 * and each event pairs a trigger (immediate, elapsed time, frame count, trigger box, monster
 * death, UI click, rage full or animation end) with an action such as moving objects, playing
 * clips, spawning monsters, switching the combat UI or starting the next storyboard. Init
 * registers the event handlers; OnEnterState waits one frame, checks that the game is in the cut
 * scene type, builds all data from marker objects in the scene and plays the first storyboard.
 * PlayStoryboard hands time and frame events to timers, queues the others by trigger type in
 * m_storyboardEvents and fires the immediate ones, and incoming CutSceneTrigger, SceneCollider and
 * similar events consume matching queued entries. GetGameObject resolves names through the m_gos
 * cache and creates registered monsters on demand; CheckIsInCutScene gates most steps, so they do
 * nothing once the cut scene has been left.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class CutSceneSys: ISystem
{
    /// <summary>
    /// Set by Init. Outside code reaches the public members through it, and AddMonsterObject,
    /// CreateGameObject and AddGameObject also call CheckIsInCutScene through it, so Init must have
    /// run before any of them is used.
    /// </summary>
    public static CutSceneSys Instance = null;
    public static bool m_canMove = true;

    private bool _m_played = false;
    /// <summary>
    /// Setting this to true removes the system from EventSys, and OnEnterState returns early while
    /// it is true, so the cut scene cannot start again. Setting it back to false does not register
    /// the handlers again; only Init does that.
    /// </summary>
    public bool m_played
    {
        get
        {
            return _m_played;
        }
        set
        {
            _m_played = value;
            if (value)
            {
                EventSys.Instance.RemoveHander(this);
            }
        }
    }

    /// <summary>
    /// Ordered storyboards built by InitCutSceneData. SetNextStoryboard and SetPrevStoryboard step
    /// through them with GetNextStoryboard and GetPrevStoryboard, and the first step is taken while
    /// m_curStoryboardData is still null.
    /// </summary>
    CutSceneData m_data;
    /// <summary>
    /// The storyboard being played. Its m_index labels timer ids in m_timeSeqs and queued events
    /// for ClearStoryboardData, and the defenseBtn step of storyboard 3 compares against it.
    /// </summary>
    CutSceneStoryboardData m_curStoryboardData;
    /// <summary>
    /// Name-to-object cache filled by GetGameObject, AddGameObject and AddBoxCollider. While a name
    /// is cached, AddGameObject reactivates and moves that object instead of instantiating a new
    /// one, so every spawn that uses the same name shares one object.
    /// </summary>
    Dictionary<string, GameObject> m_gos;
    /// <summary>
    /// Queued events whose trigger is not time, frame or immediate, grouped by trigger type. Each
    /// entry is removed after it fires once. Moving on with TriggerNextStoryboard leaves earlier
    /// storyboards' entries here, and only Skip (through ClearStoryboardData) removes them before
    /// they fire.
    /// </summary>
    Dictionary<CutSceneTriggerType, List<CutSceneStoryboardEvent>> m_storyboardEvents;
    /// <summary>
    /// Timer ids per storyboard index, recorded by AddTimeSeq so that RemoveTimeSeq can cancel them
    /// when a storyboard is skipped.
    /// </summary>
    Dictionary<int, List<int>> m_timeSeqs;
    /// <summary>
    /// Level of the demo player profile that InitPlayerData builds.
    /// </summary>
    public const int m_cutscenePlayerLevel = 60;
    const string m_playerName = "Player";
    const string m_longName = "long_";
    const string m_julingshenName = "julingshen_";
    const string m_qitiandashengName = "qitiandasheng_";
    const string m_suduxian_01 = "fx_jingtousuduxian_01";
    const string m_suduxian_02 = "fx_xinshou_huangguang";
    /// <summary>
    /// Refreshed from the cut scene window in PlayStoryboard just before m_beforeCB runs. The fade
    /// wrapper built in InitStoryboardData reads this field when it runs, not when the storyboard
    /// data is built.
    /// </summary>
    float m_fadeTime = 0f;

    string m_tianbing1ResName = "monster_tianbingchangmaoshou";
    string m_tianbing2ResName = "monster_tianbingchangmaoshou";
    string m_julingshenResName = "monster_tianbingzhongjianshou";
    string m_qitiandashengResName = "monster_boss_liuermihou";
    string m_longResName = "monster_boss_long";

    /// <summary>
    /// Shared parking pose. InitMonsters1 and InitMonsters2 create their monsters here, and the
    /// long monster is moved back here after each of its appearances in storyboards 3 and 11.
    /// </summary>
    Vector3 m_bornPos = new Vector3(1111, 1111, 1111);
    Vector3 m_bornRot = Vector3.zero;
    Vector3 m_bornScale = Vector3.one;

    /// <summary>
    /// Weapon set numbers passed to PSkillSys.GenTutorialSkills. m_curWeaponSet changes to the
    /// secondary set when changeWeaponBtn is clicked in storyboard 7 and back to the main set at
    /// the start of storyboard 8; CheckUseSecondaryWeapon compares against it.
    /// </summary>
    int m_mainWeaponSet = 1;
    int m_secondaryWeaponSet = 5;

    const int m_tianbing1ID = 61002;
    const int m_tianbing2ID = 61002;
    const int m_tianbing3ID = 61002;
    const int m_tianbingLv1 = 9;
    const int m_tianbingLv2 = 13;
    const int m_tianbingLv3 = 20;
    public const int m_julingshenID = 61048;
    const int m_julingshenLv = 20;
    const int m_longID = 100000;
    const int m_longLv = 24;
    const int m_storyboardCount = 10;
    const int m_playerPosCount = 7;
    const int m_playerLv = 60;
    const int m_tianbing1Count = 4;
    const int m_tianbing2Count = 6;
    const int m_tianbing3Count = 4;
    /// <summary>
    /// World poses copied from marker objects by InitPositions and keyed by the marker's object
    /// name. The storyboard builders index this map directly, so a missing marker throws
    /// KeyNotFoundException while the data is built.
    /// </summary>
    Dictionary<string, CutScenePositionData> m_positions;
    /// <summary>
    /// m_autoAddTrans is the parent that spawned objects name as "AutoAdd" and is searched first by
    /// GetGameObject. m_storyboardTrans is searched second and destroyed once all storyboards are
    /// built. m_fxTrans holds scene effects that storyboards switch on and then destroy after a few
    /// seconds.
    /// </summary>
    Transform m_autoAddTrans;
    Transform m_storyboardTrans;
    Transform m_fxTrans;

    /// <summary>
    /// Monster records by object name. GetGameObject uses them to create a monster the first time
    /// its name is asked for when no such object exists yet. AddMonsterData keeps the first record
    /// for each name.
    /// </summary>
    Dictionary<string, CutSceneMonsterData> m_monsterDatas;

    /// <summary>
    /// Event delays in seconds keyed 1 to 28, read from the scene by InitTimes. The storyboard
    /// builders read every key from 1 to 28, so each one must be present.
    /// </summary>
    Dictionary<int, float> m_timeDatas;

    /// <summary>
    /// Turned on when combat starts in storyboard 7 and off again by Reset.
    /// </summary>
    public bool m_canAddRage = false;
    /// <summary>
    /// Per-button visibility answered by CanShowSkillBtn. Storyboard steps turn them on as each
    /// button is introduced, and Reset turns all of them off.
    /// </summary>
    bool m_showPeerless = false;
    bool m_showAttack = false;
    bool m_showDefense = false;
    bool m_showSkill1 = false;
    bool m_showSkill2 = false;
    bool m_showSkill3 = false;
    bool m_showSkill4 = false;

    /// <summary>
    /// Makes GameRoot.m_loadThrad.Run happen once, whether storyboard 2's sound step or OnSkip
    /// reaches it first. Init clears it; Reset does not.
    /// </summary>
    bool m_isInitLoadThread = false;
    /// <summary>
    /// Stays 0 until peerlessBtn is clicked in storyboard 7, is 1 while that attack plays and
    /// becomes 2 in OnPeerlessEnd. The guide timer in storyboard 7 fills rage and fires RageFull
    /// only while it is still 0.
    /// </summary>
    public int m_isPlayPeerless = 0;

    /// <summary>
    /// Current toggle state for PauseSB.
    /// </summary>
    bool m_setPause = false;

    /// <summary>
    /// Bullet time state. TriggerBulletTime stores the start game time and duration and changes
    /// Time.timeScale; UpdateBulletTime restores a scale of 1 once the duration has passed.
    /// </summary>
    float m_bulletTimeStart = 0f;
    bool m_isStartBulletTime = false;
    float m_bulletTimeDuration = 0f;
    /// <summary>
    /// Turned on when combat first starts in storyboard 3 and off when the dian4 box is entered.
    /// </summary>
    public bool m_canShowArrow = false;
    /// <summary>
    /// Keeps the editor Space key in SysUpdate from skipping more than once; Init and Reset clear
    /// it.
    /// </summary>
    public bool m_isSkip = false;
    public int m_curWeaponSet = 1;
    /// <summary>
    /// Guide steps started by TriggerNewPlayerGuide, keyed by guide id, so each click handler can
    /// end the step that belongs to it. The map is created on first use and dropped by Reset.
    /// </summary>
    Dictionary<int, NewPlayerGuideStep> m_guides;

    /// <summary>
    /// Limits ConsumeSkillListInit in TriggerCombat to the first combat start; neither Init nor
    /// Reset clears it.
    /// </summary>
    bool m_openedPlayUI = false;

    GameObject _m_player;
    /// <summary>
    /// Found by a global search for the "Player" object and then cached. Unlike GetGameObject, it
    /// does not check CheckIsInCutScene. A destroyed player compares equal to null under Unity's
    /// overloaded operator, so the next read searches again.
    /// </summary>
    GameObject m_player
    {
        get
        {
            if(_m_player == null)
            {
                _m_player = GameObject.Find(m_playerName);
            }
            return _m_player;
        }
    }
    int _m_attackClickTimes;
    public int m_attackClickTimes
    {
        get
        {
            return _m_attackClickTimes;
        }
        set
        {
            _m_attackClickTimes = value;
        }
    }
    int _m_joystickClickTimes;
    public int m_joystickClickTimes
    {
        get
        {
            return _m_joystickClickTimes;
        }
        set
        {
            _m_joystickClickTimes = value;
        }
    }
    GameObject _m_arrowTargetGO;
    const string m_arrowTargetName = "dian4";
    /// <summary>
    /// Looked up through GetGameObject on first read, so it stays null outside the cut scene. Reset
    /// clears the cached value so the next run looks it up again.
    /// </summary>
    public GameObject m_arrowTargetGO
    {
        get
        {
            if (_m_arrowTargetGO == null)
            {
                GetGameObject(m_arrowTargetName, out _m_arrowTargetGO);
            }

            return _m_arrowTargetGO;
        }
        set
        {
            _m_arrowTargetGO = value;
        }
    }

    public CutSceneSys()
    {
        
    }

    /// <summary>
    /// Must run before any handler fires and before Reset: it creates the containers that Reset
    /// clears, resets skip and weapon state, and registers the event handlers.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;

        // InitCutSceneData only creates a CutSceneData when this is null. Reset sets it to null,
        // so each later run builds a new one.
        m_data = new CutSceneData();
        m_curStoryboardData = null;
        m_storyboardEvents = new Dictionary<CutSceneTriggerType, List<CutSceneStoryboardEvent>>();
        m_gos = new Dictionary<string, GameObject>();
        m_timeSeqs = new Dictionary<int, List<int>>();
        m_monsterDatas = new Dictionary<string, CutSceneMonsterData>();
        m_timeDatas = new Dictionary<int, float>();
        m_isSkip = false;

        m_curWeaponSet = m_mainWeaponSet;

        m_isInitLoadThread = false;

        AddEventHandler();
    }

    /// <summary>
    /// Each handler stays registered until m_played is set to true, which removes this system from
    /// EventSys.
    /// </summary>
    private void AddEventHandler()
    {
        EventSys.Instance.AddHander(EEventType.EnterStateFinish, OnEnterState);
        EventSys.Instance.AddHander(EEventType.CutSceneTrigger, OnTrigger);
        EventSys.Instance.AddHander(EEventType.CutSceneSkip, OnSkip);
        EventSys.Instance.AddHander(EEventType.SceneCollider, OnTriggerBoxCollider);
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessEnd, OnPeerlessEnd);
        EventSys.Instance.AddHander(EEventType.Close_NewbieWindow, OnCloseNewbieWindow);
    }

    /// <summary>
    /// Effect names collected while the storyboards are built and then preloaded by InitAsset.
    /// InitCutSceneData clears the list first, and AddFX_Huangguang keeps adding to it during play.
    /// </summary>
    public List<string> m_loadfxList = new List<string>();
    /// <summary>
    /// Ends the run. The player is hidden and ClientDataSys is told the cut scene is finished. With
    /// isDirect (the skip path) the game goes straight to the login state and the other systems are
    /// initialised. Without it, the cut scene window plays its closing sequence through
    /// CutSceneBackGround events 3 and 4. CPlayer.resetInstance runs last on both paths.
    /// </summary>
    private void OnFinishCutScene(bool isDirect = false)
    {
        Debug.LogError("OnFinishCutScene");

        GameObject player;
        if (GetGameObject(m_playerName, out player))
        {
            // The player object is only deactivated, not destroyed.
            TortaDorUITools.SetActive(player.transform, false);
        }

        ClientDataSys.Instance.CutsceneFinish();

        if (isDirect)
        {
            GameRoot.Instance.EnterLoginState();
            GameRoot.Instance.InitCutSceneOhterSys();

            Debug.LogError("isDirect");
        }
        else
        {
            // Background event 3 with 1, then 4 with the finishing subtitle text; the window
            // handles both.
            EventSys.Instance.AddEventNow(EEventType.CutSceneBackGround, 3, 1);
            // Raises that window camera's depth to 9999 so it draws after every camera with a
            // lower depth during the closing sequence.
            TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.cutscene_ui_window).m_cameraStruct.m_camera.depth = 9999;
            EventSys.Instance.AddEventNow(EEventType.CutSceneBackGround, 4, EnumText.ET_CutSceneSubtitleFinish);
            Debug.LogError("CutSceneBackGround");
        }
            

        CPlayer.resetInstance();
    }

    /// <summary>
    /// Clears all per-run state and closes the cut scene's windows, its own and the play and newbie picture
    /// windows that its fight opened (the login state comes next).
    /// m_data is set to null and rebuilt by InitCutSceneData.
    /// m_doS3Action_1, peerlessEnd, m_openedPlayUI and m_isInitLoadThread are not cleared here.
    /// </summary>
    public override void Reset()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cutscene_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.newbie_pic_ui_window, false);
        m_canAddRage = false;
        m_showPeerless = false;
        m_showAttack = false;
        m_showDefense = false;
        m_showSkill1 = false;
        m_showSkill2 = false;
        m_showSkill3 = false;
        m_showSkill4 = false;

        m_isPlayPeerless = 0;

        m_setPause = false;

        m_bulletTimeStart = 0;
        m_isStartBulletTime = false;
        m_bulletTimeDuration = 0;

        m_canShowArrow = false;
        m_isSkip = false;

        m_guides = null;

        m_curWeaponSet = m_mainWeaponSet;

        m_data = null;
        m_curStoryboardData = null;
        // Only the names are forgotten; the cached objects are not destroyed here, and the next
        // run looks them up again.
        m_gos.Clear();
        m_storyboardEvents.Clear();
        m_timeSeqs.Clear();
        // m_positions is created only by InitPositions, so it is still null if no run has started.
        if (m_positions != null)
        {
            m_positions.Clear();
        }
        m_monsterDatas.Clear();
        m_timeDatas.Clear();

        _m_arrowTargetGO = null;
    }

    /// <summary>
    /// Called every system tick. It ends bullet time when it is due, and in the Windows editor the
    /// Space key skips the whole cut scene once.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();

        if (m_isStartBulletTime)
        {
            UpdateBulletTime();
        }

        // m_isSkip is set after the skip, so a held or repeated Space press does nothing until
        // Init or Reset clears it.
        if (Application.platform == RuntimePlatform.WindowsEditor && Input.GetKeyDown(KeyCode.Space) && !m_isSkip)
        {
            if (CheckIsInCutScene())
            {
                OnSkip();
                m_isSkip = true;
            }
        }
    }

    private void UpdateBulletTime()
    {
        // Remaining time is the duration minus the time elapsed since the start. Example: with a
        // start of 12.0 and a duration of 0.3, the remainder reaches 0 at game time 12.3 and the
        // scale returns to 1.
        if (m_bulletTimeDuration - (GameRoot.m_gameTime - m_bulletTimeStart) <= 0)
        {
            Time.timeScale = 1;
            m_isStartBulletTime = false;
        }
    }

    /// <summary>
    /// Builds everything one run needs, and the order matters. Positions and times come first
    /// because the storyboard builders index m_positions and m_timeDatas. The storyboard transform
    /// is destroyed only after every builder has run. InitAsset comes last because the builders
    /// fill m_loadfxList.
    /// </summary>
    private void InitCutSceneData()
    {
        if (m_data == null)
        {
            m_data = new CutSceneData();
        }

        m_loadfxList.Clear();

        // These three scene objects must exist and be active when this runs; GameObject.Find
        // returns null otherwise, and reading transform then throws.
        m_autoAddTrans = GameObject.Find("AutoAdd").transform;
        m_storyboardTrans = GameObject.Find("storyboard").transform;
        m_fxTrans = GameObject.Find("fx_xinshouguan").transform;

        // Doors, trigger boxes, the player and wave 1 are set up before any storyboard is built.
        InitPositions();
        InitDoors();
        InitTimes();
        InitTriggerBox();

        InitPlayerData();
        InitMonsters1();

        InitStoryboardData1();
        InitStoryboardData2();
        InitStoryboardData3();
        InitStoryboardData4();
        InitStoryboardData5();
        InitStoryboardData6();
        InitStoryboardData7();
        InitStoryboardData8();
        InitStoryboardData9();
        InitStoryboardData10();
        InitStoryboardData11();
        InitStoryboardData12();
        InitStoryboardData13();
        InitStoryboardData14();
        InitStoryboardData15();

        // From here on, GetGameObject no longer searches the storyboard object.
        DestroyStoryboardDataTrans();

        // Starts the preload of the effects the builders listed.
        InitAsset();
    }

    
    /// <summary>
    /// Starts an async load of every collected effect with RST_Never storage. The completion
    /// callback is empty, so nothing waits for the load to finish.
    /// </summary>
    private void InitAsset()
    {
        List<CABItemLoad> itemLoads = new List<CABItemLoad>();
        for (int i = 0; i < m_loadfxList.Count; i++)
        {
            CABItemLoad itemLoad = new CABItemLoad(new RessKey(RessType.RT_SkillItem, m_loadfxList[i]), RessStorgeType.RST_Never);
            itemLoads.Add(itemLoad);
        }

        CABLoadSys.Instance.StartLoadAync(itemLoads, () => {});
    }

    /// <summary>
    /// Must run after every InitStoryboardData builder. It nulls m_storyboardTrans, which makes
    /// GetGameObject skip that search from then on.
    /// </summary>
    private void DestroyStoryboardDataTrans()
    {
        GameObject.DestroyImmediate(m_storyboardTrans.gameObject);
        m_storyboardTrans = null;
    }

    /// <summary>
    /// Copies each marker's world pose into m_positions. Player markers pos1 to pos7 are keyed by
    /// their object names; enemy markers are keyed by group and child order, so the third child of
    /// enemy2 becomes tianbing_2_3. Storyboard 3 reads tianbing_1_1 to _4, tianbing_2_1 to _6 and
    /// tianbing_3_1 to _4, so the enemy groups need at least 4, 6 and 4 children.
    /// </summary>
    private void InitPositions()
    {
        if (m_positions == null)
        {
            m_positions = new Dictionary<string, CutScenePositionData>();
        }
        m_positions.Clear();

        // player pos
        for(int i = 1; i <= m_playerPosCount; i++)
        {
            // The entry is stored under the object name, so the keys are pos1 to pos7, which is
            // how the storyboards read them.
            AddPosition("pos" + i, i.ToString());
        }

        // A missing enemy group is skipped, and its tianbing keys are then absent.
        for (int i = 1; i <= 3; i++)
        {
            GameObject enemyGo = null;
            GetGameObject("enemy" + i, out enemyGo);

            if (enemyGo != null)
            {
                for (int j = 0; j < enemyGo.transform.childCount; j++)
                {
                    Transform tianbingTrans = enemyGo.transform.GetChild(j);
                    AddPosition("tianbing_" + i + "_" + (j + 1), tianbingTrans);
                }
            }
        }

        

        // Markers for the long monster, julingshen, the Warning_Circle and qitiandasheng poses; a
        // missing one is simply not added.
        AddPosition("long1cichuxian");
        AddPosition("long2cichuxian");
        AddPosition("long3cichuxian");
        AddPosition("posjuling");
        AddPosition("posjuling1");
        AddPosition("poslong1");
        AddPosition("Warning_Circle");
        AddPosition("qitiandasheng1");
        AddPosition("qitiandasheng2");
    }

    /// <summary>
    /// Sets each door's starting visibility. door1 and door2 start visible and are hidden when
    /// waves 1 and 2 are all dead. door3 and door4 start hidden and are shown by the dian6 box and
    /// at the end of storyboard 4. door2 is also shown again at the dian2 box. A missing door is
    /// skipped.
    /// </summary>
    private void InitDoors()
    {
        GameObject go;
        if (GetGameObject("door1", out go))
        {
            TortaDorUITools.SetActive(go.transform, true);
        }

        if (GetGameObject("door2", out go))
        {
            TortaDorUITools.SetActive(go.transform, true);
        }

        if (GetGameObject("door3", out go))
        {
            TortaDorUITools.SetActive(go.transform, false);
        }

        if (GetGameObject("door4", out go))
        {
            TortaDorUITools.SetActive(go.transform, false);
        }
    }

    /// <summary>
    /// Reads delays from the children of the time object. Child "k" must hold a first child whose
    /// name is a frame count, which is stored in seconds at 30 frames per second under key k.
    /// Example: child "5" holding a child named "45" gives m_timeDatas[5] = 1.5. A child whose
    /// count does not parse is left out. If the time object is missing, the map stays empty.
    /// </summary>
    private void InitTimes()
    {
        if(m_timeDatas == null)
        {
            m_timeDatas = new Dictionary<int, float>();
        }
        m_timeDatas.Clear();

        GameObject go;
        if(!GetGameObject("time", out go))
        {
            return;
        }

        // Names are looked up as "1" to childCount, so the numbering must run from 1 with no gaps
        // for every key to be read.
        for(int i = 0; i < go.transform.childCount; i++)
        {
            Transform trans = TortaDorUITools.GetTrans(go.transform, (i + 1).ToString());
            if(trans == null)
            {
                continue;
            }

            // Only the first child's name is used as the frame count.
            Transform timeTrans = trans.GetChild(0);
            if(timeTrans == null)
            {
                continue;
            }

            int time;
            if(int.TryParse(timeTrans.name, out time))
            {
                // Dividing by 30f keeps fractions: 10 frames become 0.333 seconds.
                m_timeDatas.Add(i + 1, time / 30f);
            }
        }
    }

    /// <summary>
    /// Adds an AreaCollider to each direct child of TriggerBox. OnTriggerBoxCollider receives these
    /// as the first parameter of SceneCollider events and matches their object names against
    /// BoxCollider triggers such as dian1 or fanguon.
    /// </summary>
    private void InitTriggerBox()
    {
        GameObject go;
        if(!GetGameObject("TriggerBox", out go))
        {
            return;
        }

        for(int i = 0; i < go.transform.childCount; i++)
        {
            Transform trans = go.transform.GetChild(i);
            trans.gameObject.AddComponent<AreaCollider>();
        }
    }
    
    /// <summary>
    /// For markers whose object name is also their key.
    /// </summary>
    private void AddPosition(string goName)
    {
        AddPosition(goName, goName);
    }

    private void AddPosition(string goName, string index)
    {
        GameObject go = null;
        if(GetGameObject(goName, out go))
        {
            AddPosition(goName, go.transform);
        }
    }

    /// <summary>
    /// Stores the world position, world Euler angles and local scale. Dictionary.Add throws if a
    /// key is added twice in one run; InitPositions clears the map first.
    /// </summary>
    private void AddPosition(string index, Transform trans)
    {
        CutScenePositionData csp = new CutScenePositionData(trans.position, trans.eulerAngles, trans.localScale);
        m_positions.Add(index, csp);
    }

    /// <summary>
    /// Wraps a storyboard's start in its m_beforeCB. PlayStoryboard passes in the continuation that
    /// registers and fires the storyboard's events. Without fade, the continuation runs at once.
    /// With fade, CutSceneBackGround 0 starts the fade, the continuation runs m_fadeTime seconds
    /// later, and CutSceneBackGround 1 follows it. Only storyboard 11 is built with fade.
    /// </summary>
    private void InitStoryboardData(int sbIndex, string animName, bool fade, int curMonsterCount, bool autoNext, params CutSceneStoryboardEvent[] pars)
    {
        CutSceneStoryboardData csd = new CutSceneStoryboardData(
            sbIndex, animName, fade, curMonsterCount,
            na => {
                if (fade)
                {
                    // m_fadeTime is read here, when PlayStoryboard invokes the wrapper, and holds
                    // the value PlayStoryboard just fetched.
                    EventSys.Instance.AddEventNow(EEventType.CutSceneBackGround, 0, m_fadeTime);
                    CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
                    {
                        // The storyboard's events are registered only now, so their time delays
                        // count from the end of the fade wait.
                        na.Invoke();
                        EventSys.Instance.AddEventNow(EEventType.CutSceneBackGround, 1, m_fadeTime);
                    }, m_fadeTime);
                }
                else
                {
                    na.Invoke();
                }
            },
            pars);
        m_data.m_storyboardData.Add(csd);
    }

    /// <summary>
    /// Opening storyboard. The player is placed at pos1 with its shadow hidden and plays
    /// 01_male_01_fei. The clip changes at m_timeDatas[1], the m_suduxian_01 effect is added at 3
    /// seconds, and storyboard 2 starts at m_timeDatas[2], which also restores the shadow and hides
    /// that effect. Sounds are scheduled in frames from the storyboard start.
    /// </summary>
    private void InitStoryboardData1()
    {
        int index = 1;

        // #000:pos复活点1
        CutSceneStoryboardEvent sbe_1_1 = new CutSceneStoryboardEvent(index);
        sbe_1_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_1_1 = new CutSceneTransformData(
            m_playerName,
            m_positions["pos1"].m_pos,
            m_positions["pos1"].m_rot,
            m_positions["pos1"].m_scale);
        sbe_1_1.m_tdd = new CutSceneTriggeredData_Transform(csf_1_1);
        // TriggerTransform calls this after the player has been moved to pos1.
        sbe_1_1.m_tdd.m_cb = () =>
        {
            GameObject go = null;
            if (GetGameObject(m_playerName, out go))
            {
                Transform shadow = TortaDorUITools.GetTrans(go.transform, "shadow");
                if (shadow != null)
                {
                    TortaDorUITools.SetActive(shadow, false);
                }
            }
        };

        CutSceneStoryboardEvent sbe_1_2 = new CutSceneStoryboardEvent(index);
        sbe_1_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_1_1 = new CutSceneAnimationData(m_playerName, "01_male_01_fei", true);
        sbe_1_2.m_tdd = new CutSceneTriggeredData_Animation(csa_1_1);

        CutSceneStoryboardEvent sbe_1_3 = new CutSceneStoryboardEvent(index);
        // Time triggers take seconds; m_timeDatas values are already converted from frames.
        sbe_1_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[1]);
        CutSceneAnimationData csa_1_2 = new CutSceneAnimationData(m_playerName, "01_male_02_erduantiao", true);
        sbe_1_3.m_tdd = new CutSceneTriggeredData_Animation(csa_1_2);

        // #003:开始波动特效动画
        CutSceneStoryboardEvent sbe_1_4 = new CutSceneStoryboardEvent(index);
        // A fixed delay of 3 seconds, not one read from the time object.
        sbe_1_4.m_td = new CutSceneTriggerData_Time(3);
        sbe_1_4.m_tdd = new CutSceneTriggeredData();
        sbe_1_4.m_tdd.m_cb = () =>
        {
            // Created under the moveCamera object. AddGameObject sets the world pose before
            // parenting, and setting the parent keeps that world pose, so the local pose is reset
            // here to sit exactly on the parent.
            GameObject suduxian = AddGameObject(RessType.RT_SkillItem, m_suduxian_01, m_suduxian_01, "moveCamera", Vector3.zero, Vector3.zero, Vector3.one);
            suduxian.transform.localPosition = Vector3.zero;
            suduxian.transform.localEulerAngles = Vector3.zero;
            TortaDorUITools.SetActive(suduxian.transform, true);
        };
        // Listed so that InitAsset starts loading this effect when the data is built.
        m_loadfxList.Add(m_suduxian_01);

        CutSceneStoryboardEvent sbe_1_5 = new CutSceneStoryboardEvent(index);
        sbe_1_5.m_td = new CutSceneTriggerData_Time(m_timeDatas[2]);
        sbe_1_5.m_tdd = new CutSceneTriggeredData_NextStoryboard();
        // NextStoryboard actions run this callback after the next storyboard has been started.
        sbe_1_5.m_tdd.m_cb = () =>
        {
            GameObject player = null;
            if (GetGameObject(m_playerName, out player))
            {
                Transform shadow = TortaDorUITools.GetTrans(player.transform, "shadow");
                if (shadow != null)
                {
                    TortaDorUITools.SetActive(shadow, true);
                }
            }

            GameObject go = null;
            if (GetGameObject(m_suduxian_01, out go))
            {
                TortaDorUITools.SetActive(go.transform, false);
            }
        };


        // #006:吆喝语音播放
        CutSceneStoryboardEvent sbe_1_6 = new CutSceneStoryboardEvent(index);
        sbe_1_6.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_1_6.m_tdd = new CutSceneTriggeredData();
        sbe_1_6.m_tdd.m_cb = () =>
        {
            // Delays in frames after this step fires: m_tianbingLv2 (13), then 89 and 155. The
            // constant only supplies the number here.
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s03, null);
            }, m_tianbingLv2);
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s05, null);
            }, 89);
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s07, null);
            }, 155);

            // The battle music starts from the completion callback that PlayVoice passes to
            // PlayGuideSound.
            PlayVoice(GuideSoundType.s001, true, () =>
            {
                SoundManager.instance.PlayBGMusic(EnumSceneType.EST_BattleScene);
            });

            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                PlayVoice(GuideSoundType.s002);
            }, 105);
        };

        InitStoryboardData(index, "xinshou_01", false, 0, false, sbe_1_1, sbe_1_2, sbe_1_3, sbe_1_4, sbe_1_5, sbe_1_6);
    }

    /// <summary>
    /// Storyboard 2. The player moves to pos2 and plays 02_male_luodi, fx_pian_mo_02 is hidden,
    /// fx_xinshou_zhujueluodi is shown at m_timeDatas[26], and storyboard 3 starts at
    /// m_timeDatas[3].
    /// </summary>
    private void InitStoryboardData2()
    {
        int index = 2;

        CutSceneStoryboardEvent sbe_2_1 = new CutSceneStoryboardEvent(index);
        sbe_2_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_1_1 = new CutSceneTransformData(
            m_playerName,
            m_positions["pos2"].m_pos,
            m_positions["pos2"].m_rot,
            m_positions["pos2"].m_scale);
        sbe_2_1.m_tdd = new CutSceneTriggeredData_Transform(csf_1_1);
        sbe_2_1.m_tdd.m_cb = () =>
        {
            // Hidden here and shown again when storyboard 3 starts.
            Transform trans = TortaDorUITools.GetTrans(m_fxTrans, "fx_pian_mo_02");
            if (trans != null)
            {
                TortaDorUITools.SetActive(trans, false);
            }
        };

        CutSceneStoryboardEvent sbe_2_2 = new CutSceneStoryboardEvent(index);
        sbe_2_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_2_1 = new CutSceneAnimationData(m_playerName, "02_male_luodi", true);
        sbe_2_2.m_tdd = new CutSceneTriggeredData_Animation(csa_2_1);

        CutSceneStoryboardEvent sbe_2_5 = new CutSceneStoryboardEvent(index);
        sbe_2_5.m_td = new CutSceneTriggerData_Time(m_timeDatas[26]);
        sbe_2_5.m_tdd = new CutSceneTriggeredData();
        sbe_2_5.m_tdd.m_cb = () =>
        {
            Transform trans = TortaDorUITools.GetTrans(m_fxTrans, "fx_xinshou_zhujueluodi");
            if (trans != null)
            {
                TortaDorUITools.SetActive(trans, true);
                // Destroyed after 5 seconds; later lookups under m_fxTrans then return null, which
                // every such step checks.
                GameObject.Destroy(trans.gameObject, 5f);
            }
        };

        CutSceneStoryboardEvent sbe_2_3 = new CutSceneStoryboardEvent(index);
        sbe_2_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[3]);
        sbe_2_3.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        // #010:吆喝语音播放
        CutSceneStoryboardEvent sbe_2_4 = new CutSceneStoryboardEvent(index);
        sbe_2_4.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_2_4.m_tdd = new CutSceneTriggeredData();
        sbe_2_4.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s09);
            }, 31);
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s11);
            }, 52);

            // Starts the background load thread once. OnSkip uses the same m_isInitLoadThread
            // guard, so whichever comes first runs it.
            if (GameRoot.Instance.m_loadThrad != null && !m_isInitLoadThread)
            {
                m_isInitLoadThread = true;
                GameRoot.Instance.m_loadThrad.Run();
            }
        };

        InitStoryboardData(index, "xinshou_02", false, 0, false, sbe_2_1, sbe_2_2, sbe_2_5, sbe_2_3, sbe_2_4);
    }

    /// <summary>
    /// Storyboard 3, the playable part. Immediate steps start the player's idle clip and place wave
    /// 1; everything else is queued. Combat begins at m_timeDatas[5]. Trigger boxes spawn or wake
    /// monsters, start guides and move the long monster. Monster deaths hide doors, and button
    /// clicks end guides. Storyboard 4 starts one second after julingshen dies. Each queued event
    /// fires once and stays queued through later storyboards until it does.
    /// </summary>
    private void InitStoryboardData3()
    {
        int index = 3;

        CutSceneStoryboardEvent sbe_3_1 = new CutSceneStoryboardEvent(index);
        sbe_3_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_3_1 = new CutSceneAnimationData(m_playerName, "03_male_idle", true);
        sbe_3_1.m_tdd = new CutSceneTriggeredData_Animation(csa_3_1);
        sbe_3_1.m_tdd.m_cb = () =>
        {
            // Shortens the fog end distance; the combat step changes it again to 84.
            RenderSettings.fogEndDistance = 140;
            Transform pianMoFx = TortaDorUITools.GetTrans(m_fxTrans, "fx_pian_mo_02");
            if (pianMoFx != null)
            {
                TortaDorUITools.SetActive(pianMoFx, true);
            }

            // EnablePlayerMove with true only looks up the player and changes nothing; only the
            // false case acts.
            EnablePlayerMove(m_playerName, true);
        };

        CutSceneStoryboardEvent sbe_3_2 = new CutSceneStoryboardEvent(index);
        sbe_3_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_3_2.m_tdd = new CutSceneTriggeredData_Transform();
        
        CutSceneTransformData csf_3_1;
        // One Transform action moves all four wave-1 monsters to their markers at once.
        for (int i = 1; i <= 4; i++)
        {
            string name = "tianbing_1_" + i;
            CutScenePositionData cspd = m_positions[name];
            csf_3_1 = new CutSceneTransformData(
                name,
                cspd.m_pos,
                cspd.m_rot,
                cspd.m_scale);
            ((CutSceneTriggeredData_Transform)(sbe_3_2.m_tdd)).AddData(csf_3_1);
        }

        CutSceneAnimationData csa_3_2;
        CutSceneAnimationData csa_3_3;
        CutSceneAnimationData csa_3_4;
        CutSceneAnimationData csa_3_5;

        CutSceneStoryboardEvent sbe_3_3 = new CutSceneStoryboardEvent(index);
        sbe_3_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[4]);
        csa_3_2 = new CutSceneAnimationData("tianbing_1_1", "attack01", true);
        csa_3_3 = new CutSceneAnimationData("tianbing_1_2", "attack01", true);
        csa_3_4 = new CutSceneAnimationData("tianbing_1_3", "attack01", true);
        csa_3_5 = new CutSceneAnimationData("tianbing_1_4", "attack01", true);
        sbe_3_3.m_tdd = new CutSceneTriggeredData_Animation(csa_3_2, csa_3_3, csa_3_4, csa_3_5);
        // TriggerAnimation hands this callback to each of the four attack01 clips as its end
        // callback, so the switch to idle is scheduled once per clip end, 1.667 seconds later.
        sbe_3_3.m_tdd.m_cb = () =>{
            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                PlayAnimation("tianbing_1_1", "idle", false);
                PlayAnimation("tianbing_1_2", "idle", false);
                PlayAnimation("tianbing_1_3", "idle", false);
                PlayAnimation("tianbing_1_4", "idle", false);
            }, 1.667f);
        };

        CutSceneStoryboardEvent sbe_3_4 = new CutSceneStoryboardEvent(index);
        sbe_3_4.m_td = new CutSceneTriggerData_Time(m_timeDatas[5]);
        sbe_3_4.m_tdd = new CutSceneTriggeredData_Combat(true);
        // Combat starts. Play buttons 1 to 6 are turned off so that later steps can introduce them
        // one by one, the newbie picture window opens, and InitMonsters2 starts the async preload
        // of waves 2 and 3, the long monster, julingshen and qitiandasheng.
        sbe_3_4.m_tdd.m_cb = () =>{
            m_canShowArrow = true;
            EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 1, false);
            EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 2, false);
            EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 3, false);
            EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 4, false);
            EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 5, false);
            EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 6, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.newbie_pic_ui_window, RessType.RT_GuideWindow);
            InitMonsters2();
            RenderSettings.fogEndDistance = 84;
        };


        CutSceneStoryboardEvent sbe_3_5 = new CutSceneStoryboardEvent(index);
        // dian8() runs at most once per CutSceneSys instance, because m_doS3Action_1 is never
        // cleared. It runs either from this box or two seconds after the newbie window closes,
        // whichever comes first.
        sbe_3_5.m_td = new CutSceneTriggerData_BoxCollider("dian8");
        sbe_3_5.m_tdd = new CutSceneTriggeredData();
        sbe_3_5.m_tdd.m_cb = () => {
            dian8();
        };

        CutSceneStoryboardEvent sbe_3_6 = new CutSceneStoryboardEvent(index);
        // Fires once all four wave-1 names have been reported dead; OnTriggerMonsterDeath removes
        // each reported name from this list.
        sbe_3_6.m_td = new CutSceneTriggerData_MonsterDeath("tianbing_1_1", "tianbing_1_2", "tianbing_1_3", "tianbing_1_4");
        sbe_3_6.m_tdd = new CutSceneTriggeredData();
        sbe_3_6.m_tdd.m_cb = () => {
            GameObject go = null;
            if (GetGameObject("door1", out go))
            {
                TortaDorUITools.SetActive(go.transform, false);
            }
        };

        CutSceneStoryboardEvent sbe_3_7 = new CutSceneStoryboardEvent(index);
        sbe_3_7.m_td = new CutSceneTriggerData_BoxCollider("dian1");
        CutSceneMonsterData cmd_2 = new CutSceneMonsterData(
            m_longID,
            m_longLv,
            m_longName,
            m_positions["long1cichuxian"].m_pos,
            m_positions["long1cichuxian"].m_rot,
            m_positions["long1cichuxian"].m_scale,
            0,
            m_longResName,
            RessType.RT_MonsterPrefab,
            "AutoAdd");
        // The monster record is also registered with AddMonsterData, so a GetGameObject lookup of
        // m_longName before this box fires creates it at long1cichuxian.
        sbe_3_7.m_tdd = new CutSceneTriggeredData_CreateMonster(cmd_2);

        AddMonsterData(cmd_2);
        // The long monster is created disabled, plays 04_long_fly, and 3 seconds later is parked
        // at the born pose.
        sbe_3_7.m_tdd.m_cb = () => {
            EnableMonster(m_longName, false);
            PlayAnimation(m_longName, "04_long_fly", true);
            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                SetTransform(m_longName, m_bornPos, m_bornRot, m_bornScale);
            }, 3);
        };

        CutSceneStoryboardEvent sbe_3_8 = new CutSceneStoryboardEvent(index);
        sbe_3_8.m_td = new CutSceneTriggerData_BoxCollider("dian1");
        sbe_3_8.m_tdd = new CutSceneTriggeredData();
        // Shares the dian1 box with the long monster's creation, so both fire on the same entry.
        // Its BoxCollider and CharacterController stay off until storyboard 6 turns them on again.
        sbe_3_8.m_tdd.m_cb = () =>
        {
            GameObject go = null;
            if (GetGameObject(m_longName, out go))
            {
                BoxCollider bc = go.GetComponent<BoxCollider>();
                if (bc)
                {
                    bc.enabled = false;
                }

                CharacterController cc = go.GetComponent<CharacterController>();
                if (cc)
                {
                    cc.enabled = false;
                }
            }

            CCutSceneTimer.instance.AddTimerEventByLeftFrame(()=>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s33);
            }, 8);
        };


        CutSceneStoryboardEvent sbe_3_9 = new CutSceneStoryboardEvent(index);
        sbe_3_9.m_td = new CutSceneTriggerData_BoxCollider("dian3");
        sbe_3_9.m_tdd = new CutSceneTriggeredData_CreateMonster();
        // Each wave-2 monster is created disabled at its marker pose. If InitMonsters2 has already
        // created the name, AddGameObject reuses that object and moves it here.
        for (int i = 1; i <= 6; i++)
        {
            string name = "tianbing_2_" + i;
            CutScenePositionData cspd = m_positions[name];
            CutSceneMonsterData cmd_3 = new CutSceneMonsterData(
                m_tianbing2ID,
                m_tianbingLv2,
                name,
                cspd.m_pos,
                cspd.m_rot,
                cspd.m_scale,
                GetMonsterTalkID(2, i),
                "monster_tianbingchangmaoshou",
                RessType.RT_MonsterPrefab,
                "AutoAdd");
            ((CutSceneTriggeredData_CreateMonster)(sbe_3_9.m_tdd)).AddMonster(cmd_3);

            AddMonsterData(cmd_3);
        }
        // Runs after the monsters are created, putting the level into Level_MonsterStandBy.
        sbe_3_9.m_tdd.m_cb = () =>
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        };

        // #018:十米区域，敌人全部死亡
        CutSceneStoryboardEvent sbe_3_10 = new CutSceneStoryboardEvent(index);
        // Hides door2 once all six wave-2 names have been reported dead.
        sbe_3_10.m_td = new CutSceneTriggerData_MonsterDeath("tianbing_2_1", "tianbing_2_2", "tianbing_2_3", "tianbing_2_4", "tianbing_2_5", "tianbing_2_6");
        sbe_3_10.m_tdd = new CutSceneTriggeredData();
        sbe_3_10.m_tdd.m_cb = () =>
        {
            GameObject go = null;
            if (GetGameObject("door2", out go))
            {
                TortaDorUITools.SetActive(go.transform, false);
            }
        };


        CutSceneStoryboardEvent sbe_3_11 = new CutSceneStoryboardEvent(index);
        sbe_3_11.m_td = new CutSceneTriggerData_BoxCollider("dian5");
        // Starts guide 50001 and shows the skill 1 button.
        sbe_3_11.m_tdd = new CutSceneTriggeredData_NewPlayerGuide(50001);
        sbe_3_11.m_tdd.m_cb = () =>
        {
            m_showSkill1 = true;
            EventSys.Instance.AddEventNow(EEventType.CutScenePlayBtn, 1, true);
        };

        CutSceneStoryboardEvent sbe_3_12 = new CutSceneStoryboardEvent(index);
        sbe_3_12.m_td = new CutSceneTriggerData_ClickUI("skill1Btn");
        sbe_3_12.m_tdd = new CutSceneTriggeredData_CloseWindow(TortaDorWindowEnum.guide_ui_window);
        // A click on skill1Btn while guide 50001 is open ends the guide, returns the level to
        // normal, hides the camera shadow and wakes wave 2. Without the guide entry the click is
        // consumed and nothing else happens.
        sbe_3_12.m_tdd.m_cb = () =>
        {
            NewPlayerGuideStep npgs = null;
            if(m_guides.TryGetValue(50001, out npgs))
            {
                npgs.End();
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                SetCameraShadow(false);

                EnableMonster("tianbing_2_1", true);
                EnableMonster("tianbing_2_2", true);
                EnableMonster("tianbing_2_3", true);
                EnableMonster("tianbing_2_4", true);
                EnableMonster("tianbing_2_5", true);
                EnableMonster("tianbing_2_6", true);

                // Clears the forced-click target that the guide set, so other buttons respond
                // again.
                WindowRoot.m_needClickBtnName = null;
                WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;
                EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim, null, null);
            }
        };

        // #019:出现龙，长出现动作在播放
        CutSceneStoryboardEvent sbe_3_13 = new CutSceneStoryboardEvent(index);
        // Moves the long monster to long2cichuxian, plays 05_long_fly01 and shows door2 again.
        sbe_3_13.m_td = new CutSceneTriggerData_BoxCollider("dian2");
        CutSceneTransformData csf_3_2 = new CutSceneTransformData(
            m_longName,
            m_positions["long2cichuxian"].m_pos,
            m_positions["long2cichuxian"].m_rot,
            m_positions["long2cichuxian"].m_scale);
        sbe_3_13.m_tdd = new CutSceneTriggeredData_Transform(csf_3_2);
        sbe_3_13.m_tdd.m_cb = () => {
            PlayAnimation(m_longName, "05_long_fly01", false);
            GameObject go = null;
            if (GetGameObject("door2", out go))
            {
                TortaDorUITools.SetActive(go.transform, true);
            }

            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s48);
            }, 3);
        };

        // #020:"放光"图标出现提示放光按钮
        CutSceneStoryboardEvent sbe_3_14 = new CutSceneStoryboardEvent(index);
        // Introduces the defense button. The circle object is spawned at Warning_Circle; after
        // 6/30 = 0.2 seconds the long monster moves to long3cichuxian, and 0.07 seconds after that
        // SceneNanTianMen_louti_03 plays 05_louti_collapse.
        sbe_3_14.m_td = new CutSceneTriggerData_BoxCollider("fanguon");
        sbe_3_14.m_tdd = new CutSceneTriggeredData_NewPlayerGuide(50002);
        sbe_3_14.m_tdd.m_cb = () => {
            m_showDefense = true;
            EventSys.Instance.AddEventNow(EEventType.CutScenePlayBtn, 5, true);

            AddGameObject(RessType.RT_MapElement, "Warning_Circle", "circle", "AutoAdd", m_positions["Warning_Circle"].m_pos, m_positions["Warning_Circle"].m_rot, m_positions["Warning_Circle"].m_scale, true);
            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                SetTransform(m_longName, m_positions["long3cichuxian"].m_pos, m_positions["long3cichuxian"].m_rot, m_positions["long3cichuxian"].m_scale);
                PlayAnimation(m_longName, "05_long_fly02", false);

                //调整角度后0.07秒，开始播放动作SceneNanTianMen_louti_03
                CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
                {
                    PlayAnimation("SceneNanTianMen_louti_03", "05_louti_collapse", false);
                }, 0.07f);
            }, 6.0f / 30.0f);


            // Three frames after this box, the player is set idle and turned to arrow1's yaw,
            // keeping its own x and z rotation.
            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                if (!CheckIsInCutScene())
                {
                    return;
                }

                GameObject go = null;
                GameObject circle = null;
                if (GetGameObject(m_playerName, out go) && GetGameObject("arrow1", out circle))
                {
                    Creature creature = go.GetComponent<Creature>();
                    if (creature != null)
                    {
                        EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim, null, null);
                        creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                        // Only the y angle comes from arrow1; the copy into m_quaternion keeps the
                        // Creature's stored rotation equal to the new transform rotation.
                        go.transform.localEulerAngles = new Vector3(go.transform.localEulerAngles.x, circle.transform.localEulerAngles.y, go.transform.localEulerAngles.z);
                        creature.m_quaternion = go.transform.rotation;
                    }
                }
            }, 3);

        };

        CutSceneStoryboardEvent sbe_3_15 = new CutSceneStoryboardEvent(index);
        sbe_3_15.m_td = new CutSceneTriggerData_ClickUI("defenseBtn");
        sbe_3_15.m_tdd = new CutSceneTriggeredData_CloseWindow(TortaDorWindowEnum.guide_ui_window);
        sbe_3_15.m_tdd.m_cb = () =>
        {
            // Events are not cleared when the next storyboard starts, so this check ignores a
            // defenseBtn click that arrives after storyboard 3 has ended; the event is still
            // consumed.
            if (m_curStoryboardData.m_index == index)
            {
                NewPlayerGuideStep npgs = null;
                if (m_guides.TryGetValue(50002, out npgs))
                {
                    npgs.End();
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                    SetCameraShadow(false);
                    WindowRoot.m_needClickBtnName = null;
                    WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;
                }


                GameObject go = null;
                if (GetGameObject("circle", out go))
                {
                    TortaDorUITools.SetActive(go.transform, false);
                }

                // The long monster is parked 1.5 seconds after the click, and bullet time starts
                // 0.067 seconds after it.
                CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
                {
                    SetTransform(m_longName, m_bornPos, m_bornRot, m_bornScale);
                }, 1.5f);
                // Short bullet time from CutSceneBulletTimeData(0.3f, 0.25f), applied by
                // TriggerBulletTime.
                CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
                {
                    CutSceneBulletTimeData csbtd = new CutSceneBulletTimeData(0.3f, 0.25f);
                    TriggerBulletTime(new CutSceneTriggeredData_BulletTime(csbtd));
                }, 0.067f);


                Transform explodeLongQiao_fx = TortaDorUITools.GetTrans(m_fxTrans, "baopoqiao");
                if (explodeLongQiao_fx != null)
                {
                    TortaDorUITools.SetActive(explodeLongQiao_fx, true);
                    GameObject.Destroy(explodeLongQiao_fx.gameObject, 5f);
                }

                AddFX_Huangguang();

                CCutSceneTimer.instance.AddTimerEventByLeftFrame(()=>
                {
                    SoundManager.instance.PlayGuideSound(GuideSoundType.s50);
                }, 4);
            }
        };

        // Listed for preload; AddFX_Huangguang spawns this effect.
        m_loadfxList.Add(m_suduxian_02);

        CutSceneStoryboardEvent sbe_3_16 = new CutSceneStoryboardEvent(index);
        sbe_3_16.m_td = new CutSceneTriggerData_BoxCollider("dian6");
        CutSceneMonsterData cmd_4 = new CutSceneMonsterData(
            m_julingshenID,
            m_julingshenLv,
            m_julingshenName,
            m_positions["posjuling1"].m_pos,
            m_positions["posjuling1"].m_rot,
            m_positions["posjuling1"].m_scale,
            0,
            m_julingshenResName,
            RessType.RT_MonsterPrefab,
            "AutoAdd");
        sbe_3_16.m_tdd = new CutSceneTriggeredData_CreateMonster(cmd_4);

        AddMonsterData(cmd_4);
        // Wave 3 is created with julingshen at dian6, each at its own marker, and stays disabled
        // until dian7.
        for (int i = 1; i <= 4; i++)
        {
            string name = "tianbing_3_" + i;
            CutScenePositionData cspd = m_positions["" + name];
            CutSceneMonsterData cmd_3 = new CutSceneMonsterData(
                m_tianbing3ID,
                m_tianbingLv3,
                name,
                cspd.m_pos,
                cspd.m_rot,
                cspd.m_scale,
                GetMonsterTalkID(3, i),
                "monster_tianbingchangmaoshou",
                RessType.RT_MonsterPrefab,
                "AutoAdd");
            ((CutSceneTriggeredData_CreateMonster)(sbe_3_16.m_tdd)).AddMonster(cmd_3);

            AddMonsterData(cmd_3);
        }
        // Puts the level into Level_MonsterStandBy and shows door3.
        sbe_3_16.m_tdd.m_cb = () =>
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);

            GameObject go = null;
            if(GetGameObject("door3", out go))
            {
                TortaDorUITools.SetActive(go.transform, true);
            }
        };

        CutSceneStoryboardEvent sbe_3_17 = new CutSceneStoryboardEvent(index);
        sbe_3_17.m_td = new CutSceneTriggerData_BoxCollider("dian7");
        // Combat data with true again, so the play window is reopened and the game unpaused.
        // Buttons 2 and 3 are shown and 4 is hidden before wave 3 wakes and guide 50008 starts.
        sbe_3_17.m_tdd = new CutSceneTriggeredData_Combat(true);
        sbe_3_17.m_tdd.m_cb = () =>
        {
            m_showSkill2 = true;
            m_showSkill3 = true;
            EventSys.Instance.AddEventNow(EEventType.CutScenePlayBtn, 2, true);
            EventSys.Instance.AddEventNow(EEventType.CutScenePlayBtn, 3, true);
            EventSys.Instance.AddEventNow(EEventType.CutScenePlayBtn, 4, false);

            EnableMonster("tianbing_3_1", true);
            EnableMonster("tianbing_3_2", true);
            EnableMonster("tianbing_3_3", true);
            EnableMonster("tianbing_3_4", true);

            // Started directly rather than queued, so it opens as soon as this box fires.
            TriggerNewPlayerGuide(new CutSceneTriggeredData_NewPlayerGuide(50008));
        };

        CutSceneStoryboardEvent sbe_3_18 = new CutSceneStoryboardEvent(index);
        sbe_3_18.m_td = new CutSceneTriggerData_ClickUI("skill3Btn");
        sbe_3_18.m_tdd = new CutSceneTriggeredData_CloseWindow(TortaDorWindowEnum.guide_ui_window);
        // Ends guide 50008, hides the dian7 object and chains two voices: s005 starts
        // m_storyboardCount (10) frames after s004's completion callback, and neither shows a
        // subtitle.
        sbe_3_18.m_tdd.m_cb = () =>
        {
            NewPlayerGuideStep npgs = null;
            if (m_guides.TryGetValue(50008, out npgs))
            {
                npgs.End();
                SetCameraShadow(false);
                WindowRoot.m_needClickBtnName = null;
                WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;

                GameObject go = null;
                if (GetGameObject("dian7", out go))
                {
                    TortaDorUITools.SetActive(go.transform, false);
                }
                EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim, null, null);
                
                PlayVoice(GuideSoundType.s004,false,()=> {
                    CCutSceneTimer.instance.AddTimerEventByLeftFrame(() => {
                        PlayVoice(GuideSoundType.s005,false);
                    }, m_storyboardCount);;
                });
            }
        };

        CutSceneStoryboardEvent sbe_3_19 = new CutSceneStoryboardEvent(index);
        // m_arrowTargetName is dian4; entering it hides the arrow and wakes julingshen.
        sbe_3_19.m_td = new CutSceneTriggerData_BoxCollider(m_arrowTargetName);
        sbe_3_19.m_tdd = new CutSceneTriggeredData();
        sbe_3_19.m_tdd.m_cb = () => {
            m_canShowArrow = false;
            EnableMonster(m_julingshenName, true);
        };

        CutSceneStoryboardEvent sbe_3_20 = new CutSceneStoryboardEvent(index);
        sbe_3_20.m_td = new CutSceneTriggerData_MonsterDeath(m_julingshenName);
        sbe_3_20.m_tdd = new CutSceneTriggeredData();
        // One second after julingshen dies, combat is switched off (the cut scene window comes
        // back and the play window closes), the player is stopped and the next storyboard starts.
        sbe_3_20.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                TriggerCombat(new CutSceneTriggeredData_Combat(false));
                EnablePlayerMove(m_playerName, false);
                TriggerNextStoryboard();
            }, 1);
        };

        CutSceneStoryboardEvent sbe_3_21 = new CutSceneStoryboardEvent(index);
        sbe_3_21.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_3_21.m_tdd = new CutSceneTriggeredData();
        sbe_3_21.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s1214s);
            }, 30);
        };

        // The order given here is the order of m_ses, which PlayImmediateEvent walks forward and
        // the trigger handlers walk from the end of each queue.
        InitStoryboardData(index, "xinshou_03", false, 0, false, sbe_3_20, sbe_3_6, sbe_3_1, sbe_3_3, sbe_3_4, sbe_3_7, sbe_3_2, sbe_3_9, sbe_3_10, sbe_3_13, sbe_3_14, sbe_3_15, sbe_3_11, sbe_3_12, sbe_3_16, sbe_3_17, sbe_3_19, sbe_3_8, sbe_3_5, sbe_3_18, sbe_3_21);
    }

    /// <summary>
    /// Storyboard 4. The player moves to pos3. julingshen is shown, moved to posjuling and plays
    /// 06_tianbing02_die. Wave 3 and leftover hit effects are hidden, and storyboard 5 starts at
    /// m_timeDatas[6] with door4 shown.
    /// </summary>
    private void InitStoryboardData4()
    {
        int index = 4;

        CutSceneStoryboardEvent sbe_4_1 = new CutSceneStoryboardEvent(index);
        sbe_4_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_4_1 = new CutSceneTransformData(
            m_playerName,
            m_positions["pos3"].m_pos,
            m_positions["pos3"].m_rot,
            m_positions["pos3"].m_scale);
        sbe_4_1.m_tdd = new CutSceneTriggeredData_Transform(csf_4_1);
        sbe_4_1.m_tdd.m_cb = () =>
        {
            GameObject go = null;
            if (GetGameObject(m_julingshenName, out go))
            {
                TortaDorUITools.SetActive(go.transform, true);
            }

            for (int i = 1; i <= 4; i++)
            {
                GameObject tianbingGo = null;
                string name = "tianbing_3_" + i;
                if (GetGameObject(name, out tianbingGo))
                {
                    TortaDorUITools.SetActive(tianbingGo.transform, false);
                }
            }

            GameObject hitFX = GameObject.Find("hit_death");
            // GameObject.Find only returns active objects, so hiding each object found lets the
            // next Find return another one, and the loop ends once none is active.
            while (hitFX != null)
            {
                TortaDorUITools.SetActive(hitFX.transform, false);
                hitFX = GameObject.Find("hit_death");
            }
            hitFX = GameObject.Find("hit_effect");
            while (hitFX != null)
            {
                TortaDorUITools.SetActive(hitFX.transform, false);
                hitFX = GameObject.Find("hit_effect");
            }

            // Clears any held input so that the player does not keep acting through the scene.
            EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim, null, null);
            PlayVoice(GuideSoundType.s006);
        };

        CutSceneStoryboardEvent sbe_4_2 = new CutSceneStoryboardEvent(index);
        sbe_4_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_4_2 = new CutSceneTransformData(
            m_julingshenName,
            m_positions["posjuling"].m_pos,
            m_positions["posjuling"].m_rot,
            m_positions["posjuling"].m_scale);
        sbe_4_2.m_tdd = new CutSceneTriggeredData_Transform(csf_4_2);

        CutSceneStoryboardEvent sbe_4_3 = new CutSceneStoryboardEvent(index);
        sbe_4_3.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_4_3 = new CutSceneAnimationData(m_julingshenName, "06_tianbing02_die", true);
        sbe_4_3.m_tdd = new CutSceneTriggeredData_Animation(csa_4_3);

        CutSceneStoryboardEvent sbe_4_4 = new CutSceneStoryboardEvent(index);
        // The door is shown in the NextStoryboard callback, which runs after storyboard 5 has
        // started.
        sbe_4_4.m_td = new CutSceneTriggerData_Time(m_timeDatas[6]);
        sbe_4_4.m_tdd = new CutSceneTriggeredData_NextStoryboard();
        sbe_4_4.m_tdd.m_cb = () => {
            GameObject go = null;
            if (GetGameObject("door4", out go))
            {
                TortaDorUITools.SetActive(go.transform, true);
            }
        };

        CutSceneStoryboardEvent sbe_4_5 = new CutSceneStoryboardEvent(index);
        sbe_4_5.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_4_5.m_tdd = new CutSceneTriggeredData();
        sbe_4_5.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s1m12s);
            }, 18);
        };

        InitStoryboardData(index, "xinshou_04", false, 0, false, sbe_4_1, sbe_4_2, sbe_4_3, sbe_4_4, sbe_4_5);
    }

    /// <summary>
    /// Storyboard 5. The player plays 07_male_zhuanshen, and at m_timeDatas[7] storyboard 6 starts
    /// with julingshen hidden.
    /// </summary>
    private void InitStoryboardData5()
    {
        int index = 5;

        CutSceneStoryboardEvent sbe_5_1 = new CutSceneStoryboardEvent(index);
        sbe_5_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_5_1 = new CutSceneAnimationData(m_playerName, "07_male_zhuanshen", true);
        sbe_5_1.m_tdd = new CutSceneTriggeredData_Animation(csa_5_1);

        CutSceneStoryboardEvent sbe_5_2 = new CutSceneStoryboardEvent(index);
        sbe_5_2.m_td = new CutSceneTriggerData_Time(m_timeDatas[7]);
        sbe_5_2.m_tdd = new CutSceneTriggeredData_NextStoryboard();
        sbe_5_2.m_tdd.m_cb = () =>
        {
            GameObject go = null;
            if (GetGameObject(m_julingshenName, out go))
            {
                TortaDorUITools.SetActive(go.transform, false);
            }
        };

        CutSceneStoryboardEvent sbe_5_3 = new CutSceneStoryboardEvent(index);
        sbe_5_3.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_5_3.m_tdd = new CutSceneTriggeredData();
        sbe_5_3.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s1m15s);
            }, 11);
        };

        InitStoryboardData(index, "xinshou_05", false, 0, false, sbe_5_1, sbe_5_2, sbe_5_3);
    }

    /// <summary>
    /// Storyboard 6. The player moves to pos4, SceneNanTianMen_louti_05_active is hidden, and the
    /// long monster moves to poslong1, plays 08_long_luodi and gets its colliders back. At
    /// m_timeDatas[8] and [9] further clips and effects play, and storyboard 7 starts at
    /// m_timeDatas[10].
    /// </summary>
    private void InitStoryboardData6()
    {
        int index = 6;

        CutSceneStoryboardEvent sbe_6_1 = new CutSceneStoryboardEvent(index);
        sbe_6_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_6_1 = new CutSceneTransformData(
            m_playerName,
            m_positions["pos4"].m_pos,
            m_positions["pos4"].m_rot,
            m_positions["pos4"].m_scale);
        sbe_6_1.m_tdd = new CutSceneTriggeredData_Transform(csf_6_1);

        sbe_6_1.m_tdd.m_cb = () =>
        {
            ActiveGameObject("SceneNanTianMen_louti_05_active", false);
        };

        CutSceneStoryboardEvent sbe_6_2 = new CutSceneStoryboardEvent(index);
        sbe_6_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_6_1 = new CutSceneAnimationData(m_playerName, "12_male_idle", true);
        sbe_6_2.m_tdd = new CutSceneTriggeredData_Animation(csa_6_1);

        CutSceneStoryboardEvent sbe_6_3 = new CutSceneStoryboardEvent(index);
        sbe_6_3.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_6_2 = new CutSceneTransformData(
            m_longName,
            m_positions["poslong1"].m_pos,
            m_positions["poslong1"].m_rot,
            m_positions["poslong1"].m_scale);
        sbe_6_3.m_tdd = new CutSceneTriggeredData_Transform(csf_6_2);
        // Turns back on the BoxCollider and CharacterController that the dian1 step turned off.
        sbe_6_3.m_tdd.m_cb = () =>
        {
            PlayAnimation(m_longName, "08_long_luodi", false);

            GameObject go = null;
            if (GetGameObject(m_longName, out go))
            {
                BoxCollider bc = go.GetComponent<BoxCollider>();
                if (bc)
                {
                    bc.enabled = true;
                }

                CharacterController cc = go.GetComponent<CharacterController>();
                if (cc)
                {
                    cc.enabled = true;
                }
            }
        };

        CutSceneStoryboardEvent sbe_6_4 = new CutSceneStoryboardEvent(index);
        sbe_6_4.m_td = new CutSceneTriggerData_Time(m_timeDatas[8]);
        CutSceneAnimationData csa_6_2 = new CutSceneAnimationData(m_playerName, "09_male_houtui", true);
        sbe_6_4.m_tdd = new CutSceneTriggeredData_Animation(csa_6_2);

        CutSceneStoryboardEvent sbe_6_5 = new CutSceneStoryboardEvent(index);
        sbe_6_5.m_td = new CutSceneTriggerData_Time(m_timeDatas[9]);
        CutSceneAnimationData csa_6_3 = new CutSceneAnimationData("SceneNanTianMen_gaozhu_04", "08_zhuzi_collapse", true);
        sbe_6_5.m_tdd = new CutSceneTriggeredData_Animation(csa_6_3);

        CutSceneStoryboardEvent sbe_6_6 = new CutSceneStoryboardEvent(index);
        // Shares m_timeDatas[9] with the collapse clip, so both effects start together; each is
        // destroyed after 5 seconds.
        sbe_6_6.m_td = new CutSceneTriggerData_Time(m_timeDatas[9]);
        sbe_6_6.m_tdd = new CutSceneTriggeredData();
        sbe_6_6.m_tdd.m_cb = () =>
        {
            Transform zhuzibao = TortaDorUITools.GetTrans(m_fxTrans, "zhuzibao");
            if(zhuzibao != null)
            {
                TortaDorUITools.SetActive(zhuzibao, true);
                GameObject.Destroy(zhuzibao.gameObject, 5f);
            }

            Transform longluodi = TortaDorUITools.GetTrans(m_fxTrans, "fx_xinshou_longluodi");
            if (longluodi != null)
            {
                TortaDorUITools.SetActive(longluodi, true);
                GameObject.Destroy(longluodi.gameObject, 5f);
            }

        };

        CutSceneStoryboardEvent sbe_6_7 = new CutSceneStoryboardEvent(index);
        // m_storyboardCount is 10, so this reads m_timeDatas[10].
        sbe_6_7.m_td = new CutSceneTriggerData_Time(m_timeDatas[m_storyboardCount]);
        sbe_6_7.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        CutSceneStoryboardEvent sbe_6_8 = new CutSceneStoryboardEvent(index);
        sbe_6_8.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_6_8.m_tdd = new CutSceneTriggeredData();
        sbe_6_8.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s1m17s);
            }, 11);

            // Frame delays: 11, then 64 + 10 + 13 = 87 for s1m19s, then 64 + 1 + 10 + 13 + 5 = 93
            // for voice s007.
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s1m19s);
            }, 64 + 10 + 13);

            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                PlayVoice(GuideSoundType.s007);
            }, 64 + 1 + 10 + 13 + 5);
        };

        InitStoryboardData(index, "xinshou_06", false, 0, false, sbe_6_1, sbe_6_2, sbe_6_3, sbe_6_4, sbe_6_5, sbe_6_6, sbe_6_7, sbe_6_8);
    }

    /// <summary>
    /// Storyboard 7, the long monster fight. The player is hidden while the long monster plays
    /// 10_long_paoxiao, fx_long_houjiao is attached at m_timeDatas[24], and combat starts at
    /// m_timeDatas[11]. The weapon switch and guides 50009, 50007 and 50003 are chained from
    /// m_timeDatas[28]. OnPeerlessEnd then moves on.
    /// </summary>
    private void InitStoryboardData7()
    {
        int index = 7;

        CutSceneStoryboardEvent sbe_7_1 = new CutSceneStoryboardEvent(index);
        sbe_7_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_7_1 = new CutSceneAnimationData(m_longName, "10_long_paoxiao", true);
        sbe_7_1.m_tdd = new CutSceneTriggeredData_Animation(csa_7_1);
        sbe_7_1.m_tdd.m_cb = () =>
        {
            GameObject go;
            if (GetGameObject("fx_longhoujiao", out go))
            {
                TortaDorUITools.SetActive(go.transform, false);
            }

            // Hides the player's visible parts while keeping the player object active.
            ActivePlayer(false);
        };


        CutSceneStoryboardEvent sbe_7_2 = new CutSceneStoryboardEvent(index);
        // m_longLv is 24, so this delay is m_timeDatas[24].
        sbe_7_2.m_td = new CutSceneTriggerData_Time(m_timeDatas[m_longLv]);
        sbe_7_2.m_tdd = new CutSceneTriggeredData();
        sbe_7_2.m_tdd.m_cb = () =>
        {
            // Attached under bone_Head; the local pose is reset because AddGameObject applied a
            // world pose before parenting.
            GameObject longHoujiao_fx = AddGameObject(RessType.RT_SkillItem, "fx_long_houjiao", "fx_longhoujiao", "bone_Head", Vector3.zero, Vector3.zero, Vector3.one);
            longHoujiao_fx.transform.localPosition = Vector3.zero;
            longHoujiao_fx.transform.localEulerAngles = Vector3.zero;
            longHoujiao_fx.transform.localScale = Vector3.one;

            TortaDorUITools.SetActive(longHoujiao_fx.transform, true);
            AddFX_Huangguang();
        };

        // Listed for preload before InitAsset runs.
        m_loadfxList.Add("fx_long_houjiao");
        CutSceneStoryboardEvent sbe_7_3 = new CutSceneStoryboardEvent(index);
        sbe_7_3.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_7_3 = new CutSceneAnimationData(m_playerName, "12_male_idle", true);
        sbe_7_3.m_tdd = new CutSceneTriggeredData_Animation(csa_7_3);


        CutSceneStoryboardEvent sbe_7_4 = new CutSceneStoryboardEvent(index);
        sbe_7_4.m_td = new CutSceneTriggerData_Time(m_timeDatas[11]);
        // Combat for the long monster fight. Button 4 is turned off, the boss HP bar and
        // WorldBossEnterWarScene are signalled, the player and the long monster come back, and
        // m_canAddRage is turned on.
        sbe_7_4.m_tdd = new CutSceneTriggeredData_Combat(true);
        sbe_7_4.m_tdd.m_cb = () => {
            EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 4, false);

            WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window);
            HandlePlayWindow handlePlayWindow = root as HandlePlayWindow;
            if (handlePlayWindow != null)
            {
                // The move joystick is turned off and on again one frame later.
                handlePlayWindow.EnableMoveJS(false);
                CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
                {
                    handlePlayWindow.EnableMoveJS(true);
                }, 1);
            }

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBossHP, true);
            EventSys.Instance.AddEventNow(EEventType.WorldBossEnterWarScene);

            ActivePlayer(true);
            EnableMonster(m_longName, true);
            EnablePlayerMove(m_playerName, true);

            // All fourteen tianbing objects are taken out of CAutoFocusTarget.m_monsterTarget, and
            // a name that cannot be resolved is skipped.
            for (int i = 1; i <= 4; i++)
            {
                GameObject go;
                string name = "tianbing_1_" + i;
                if (GetGameObject(name, out go))
                {
                    CAutoFocusTarget.m_monsterTarget.Remove(go);
                }
            }

            for (int i = 1; i <= 6; i++)
            {
                GameObject go;
                string name = "tianbing_2_" + i;
                if (GetGameObject(name, out go))
                {
                    CAutoFocusTarget.m_monsterTarget.Remove(go);
                }
            }

            for (int i = 1; i <= 4; i++)
            {
                GameObject go;
                string name = "tianbing_3_" + i;
                if (GetGameObject(name, out go))
                {
                    CAutoFocusTarget.m_monsterTarget.Remove(go);
                }
            }

            m_canAddRage = true;
        };

        CutSceneStoryboardEvent sbe_7_5 = new CutSceneStoryboardEvent(index);
        sbe_7_5.m_td = new CutSceneTriggerData_ClickUI("peerlessBtn");
        sbe_7_5.m_tdd = new CutSceneTriggeredData_CloseWindow(TortaDorWindowEnum.guide_ui_window);
        // Acts only if guide 50003 has been started, which the click step registered later in this
        // storyboard does. It marks the peerless attack as playing, freezes the long monster, puts
        // the player at a fixed point and plays long_hit one second later.
        sbe_7_5.m_tdd.m_cb = () =>
        {
            NewPlayerGuideStep npgs = null;
            if (m_guides.TryGetValue(50003, out npgs))
            {
                npgs.End();
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
                m_isPlayPeerless = 1;
                SetCameraShadow(false);

                GameObject go = null;
                if (GetGameObject(m_longName, out go))
                {
                    // Freezes the long monster's clip by setting its Animator speed to 0.
                    go.GetComponent<AnimMgr>().m_animator.speed = 0f;
                }
                WindowRoot.m_needClickBtnName = null;
                WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;

                // Fixed world point with zero rotation and unit scale.
                SetTransform(m_playerName, new Vector3(69, 85, 98.78f), Vector3.zero, Vector3.one);
                CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
                {
                    PlayAnimation(m_longName, "long_hit");
                }, 1);
            }
        };


        CutSceneStoryboardEvent sbe_7_6 = new CutSceneStoryboardEvent(index);
        // At m_timeDatas[28] the weapon switch UI that TriggerCombat hid is shown again and guide
        // 50009 starts. The click step for it is built and queued only now.
        sbe_7_6.m_td = new CutSceneTriggerData_Time(m_timeDatas[28]);
        sbe_7_6.m_tdd = new CutSceneTriggeredData();
        sbe_7_6.m_tdd.m_cb = () =>
        {
            WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window);
            root.SetActive(root.GetTrans("changeWeaponRoot"), true);
            root.SetActive(root.GetTrans("changeWeaponBtn"), true);
            root.SetActive(root.GetTrans("changeWeaponCover"), false);
            TriggerNewPlayerGuide(new CutSceneTriggeredData_NewPlayerGuide(50009));
            // Created at run time with index 7, so Skip or ClearStoryboardData(7) removes it like
            // the built-in events.
            CutSceneStoryboardEvent sbe_7_10 = new CutSceneStoryboardEvent(index);
            sbe_7_10.m_td = new CutSceneTriggerData_ClickUI("changeWeaponBtn");
            sbe_7_10.m_tdd = new CutSceneTriggeredData_CloseWindow(TortaDorWindowEnum.guide_ui_window);
            sbe_7_10.m_tdd.m_cb = () =>
            {
                NewPlayerGuideStep npgs = null;
                if (m_guides.TryGetValue(50009, out npgs))
                {
                    EventSys.Instance.AddEventNow(EEventType.ClearPressWhenPlayAnim, null, null);
                    npgs.End();
                    SetCameraShadow(false);

                    // Switches to the secondary set: the skill tree is generated for set 5, combos
                    // are refreshed, the skill button backgrounds are rebuilt and the animator is
                    // reinitialised for the weapon.
                    m_curWeaponSet = m_secondaryWeaponSet;
                    Creature creature = m_player.GetComponent<Creature>();
                    creature.m_creatureData.m_skill_tree_list = PSkillSys.Instance.GenTutorialSkills(m_curWeaponSet);
                    CComboMgr.RefreshData(creature.m_creatureData.m_skill_tree_list);

                    HandlePlayWindow handlePlayWindow = root as HandlePlayWindow;
                    if (handlePlayWindow != null)
                    {
                        handlePlayWindow.m_UICtrl.InitSkillBg();
                    }

                    AnimatorControllerMgr animatorControllerMgr = m_player.GetComponent<AnimatorControllerMgr>();
                    animatorControllerMgr.ReInitPara();
                    animatorControllerMgr.ChangeCCTypeAndActivateWeapon(AnimatorControllerMgr.CCType.Weapon);

                    EventSys.Instance.AddEventNow(EEventType.ChangeWeaponBtnBg, null, null);
                    // Two frames later, button 9 and skill9Root are hidden.
                    CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
                    {
                        EventSys.Instance.AddEventNow(EEventType.CutScenePlayBtn, 9, false);
                        root.SetActive(root.GetTrans("skill9Root"), false);
                    }, 2);

                }

                // Scheduled with TimerSys m_timeDatas[12] seconds after the weapon button click,
                // whether or not guide 50009 was found. It returns early if the cut scene has
                // ended.
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    if (!CheckIsInCutScene())
                    {
                        return;
                    }

                    TriggerNewPlayerGuide(new CutSceneTriggeredData_NewPlayerGuide(50007));
                    // Fills rage only if the peerless attack has not been played, then fires the
                    // RageFull trigger directly rather than through EventSys.
                    if (m_isPlayPeerless == 0)
                    {
                        CPlayer.GetSelf().m_rage.AddRagePersent(1);
                        OnTrigger(CutSceneTriggerType.RageFull, null);
                    }

                    // Two frames later the forced-click target is cleared, so the next click
                    // anywhere can reach the empty-name step below.
                    TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                    {
                        if (!CheckIsInCutScene())
                        {
                            return;
                        }

                        WindowRoot.m_needClickBtnName = null;
                        WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;
                    }, 2);

                    CutSceneStoryboardEvent sbe_7_11 = new CutSceneStoryboardEvent(index);
                    // An empty name matches any ClickUI signal in OnTriggerClickUI, including the
                    // newplayerguidemaskbtn click that TriggerNewPlayerGuide posts five seconds
                    // after guide 50007 starts.
                    sbe_7_11.m_td = new CutSceneTriggerData_ClickUI("");
                    sbe_7_11.m_tdd = new CutSceneTriggeredData_CloseWindow(TortaDorWindowEnum.guide_ui_window);
                    sbe_7_11.m_tdd.m_cb = () =>
                    {
                        if (m_guides.TryGetValue(50007, out npgs))
                        {
                            npgs.End();
                        }

                        TriggerNewPlayerGuide(new CutSceneTriggeredData_NewPlayerGuide(50003));
                        EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 6, true);
                    };
                    // Queued with m_index 7, like the other storyboard 7 events.
                    AddStoryboardEvent(sbe_7_11);
                }, m_timeDatas[12]);
            };
            AddStoryboardEvent(sbe_7_10);
        };

        CutSceneStoryboardEvent sbe_7_7 = new CutSceneStoryboardEvent(index);
        sbe_7_7.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_7_7.m_tdd = new CutSceneTriggeredData();
        sbe_7_7.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s1m24s);
            }, 104 + 5 + 1);
        };

        InitStoryboardData(index, "xinshou_07", false, 0, false, sbe_7_1, sbe_7_3, sbe_7_4, sbe_7_5, sbe_7_2, sbe_7_6, sbe_7_7);
    }

    /// <summary>
    /// Storyboard 8. The player moves to pos5, the long monster is disabled, fx_long_skill01 is
    /// hidden, the main weapon set comes back, voice s008 plays, and storyboard 9 starts at
    /// m_timeDatas[13].
    /// </summary>
    private void InitStoryboardData8()
    {
        int index = 8;

        CutSceneStoryboardEvent sbe_8_1 = new CutSceneStoryboardEvent(index);
        sbe_8_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_8_1 = new CutSceneTransformData(
            m_playerName,
            m_positions["pos5"].m_pos,
            m_positions["pos5"].m_rot,
            m_positions["pos5"].m_scale);
        sbe_8_1.m_tdd = new CutSceneTriggeredData_Transform(csf_8_1);
        sbe_8_1.m_tdd.m_cb = () => {
            EnableMonster(m_longName, false);

            GameObject fx;
            if (GetGameObject("fx_long_skill01", out fx))
            {
                TortaDorUITools.SetActive(fx.transform, false);
            }
            // Signals the end of the weapon change before m_curWeaponSet returns to the main set.
            EventSys.Instance.AddEvent(EEventType.ChangeWeaponEnd, 0L);

            // Only the weapon set number and the animator are reset here; the animator switches
            // back to the weapon controller type.
            m_curWeaponSet = m_mainWeaponSet;
            AnimatorControllerMgr animatorControllerMgr = m_player.GetComponent<AnimatorControllerMgr>();
            animatorControllerMgr.ReInitPara();
            animatorControllerMgr.ChangeCCTypeAndActivateWeapon(AnimatorControllerMgr.CCType.Weapon);
            PlayVoice(GuideSoundType.s008);
            // The pose clip starts a frame later with an empty end callback, so its end still
            // posts an Animation signal.
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                PlayAnimation(m_playerName, "11_male_pose", true, () => { });
            }, 1);
        };

        CutSceneStoryboardEvent sbe_8_2 = new CutSceneStoryboardEvent(index);
        // m_tianbingLv2 is 13, so this reads m_timeDatas[13].
        sbe_8_2.m_td = new CutSceneTriggerData_Time(m_timeDatas[m_tianbingLv2]);
        sbe_8_2.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        CutSceneStoryboardEvent sbe_8_3 = new CutSceneStoryboardEvent(index);
        sbe_8_3.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_8_3.m_tdd = new CutSceneTriggeredData();
        sbe_8_3.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m);
            }, 5);
        };

        InitStoryboardData(index, "xinshou_08", false, 0, false, sbe_8_1, sbe_8_2, sbe_8_3);
    }

    /// <summary>
    /// Storyboard 9. qitiandasheng is created at poslong1 at m_timeDatas[14] and plays its clip,
    /// SceneNanTianMen_yuantai_boss plays 12_changjing_posui at m_timeDatas[15], bullet time and
    /// AddFX_Huangguang come 5.167 seconds in, and storyboard 10 starts at m_timeDatas[16] with a
    /// camera reset.
    /// </summary>
    private void InitStoryboardData9()
    {
        int index = 9;

        CutSceneStoryboardEvent sbe_9_1 = new CutSceneStoryboardEvent(index);
        sbe_9_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_9_1 = new CutSceneAnimationData(m_playerName, "12_male_idle", true);
        sbe_9_1.m_tdd = new CutSceneTriggeredData_Animation(csa_9_1);
        sbe_9_1.m_tdd.m_cb = () =>
        {
            GameObject go;
            if (GetGameObject("fx_longhoujiao", out go))
            {
                TortaDorUITools.SetActive(go.transform, false);
            }
        };

        CutSceneStoryboardEvent sbe_9_2 = new CutSceneStoryboardEvent(index);
        sbe_9_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_9_2 = new CutSceneAnimationData(m_longName, "12_long_longqi", true);
        sbe_9_2.m_tdd = new CutSceneTriggeredData_Animation(csa_9_2);
        sbe_9_2.m_tdd.m_cb = () =>
        {
            // CutSceneBulletTimeData(1, 0.25f), applied 5.167 seconds after the long monster's
            // clip starts.
            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                CutSceneBulletTimeData csbtd = new CutSceneBulletTimeData(1, 0.25f);
                TriggerBulletTime(new CutSceneTriggeredData_BulletTime(csbtd));
                AddFX_Huangguang();
            }, 5.167f);

        };

        CutSceneStoryboardEvent sbe_9_3 = new CutSceneStoryboardEvent(index);
        sbe_9_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[25]);
        sbe_9_3.m_tdd = new CutSceneTriggeredData();
        sbe_9_3.m_tdd.m_cb = () =>
        {
            GameObject go;
            if (GetGameObject("fx_longhoujiao", out go))
            {
                TortaDorUITools.SetActive(go.transform, true);
            }
        };

        CutSceneStoryboardEvent sbe_9_4 = new CutSceneStoryboardEvent(index);
        sbe_9_4.m_td = new CutSceneTriggerData_Time(m_timeDatas[14]);
        CutSceneObjectData csod = new CutSceneObjectData(m_qitiandashengName, m_positions["poslong1"].m_pos, m_positions["poslong1"].m_rot, m_positions["poslong1"].m_scale, m_qitiandashengResName, RessType.RT_MonsterPrefab, "AutoAdd");
        // AddGameObject reuses the qitiandasheng object that InitMonsters2 created at the born
        // pose, if it exists, and moves it to poslong1.
        sbe_9_4.m_tdd = new CutSceneTriggeredData_CreateObject(csod);
        sbe_9_4.m_tdd.m_cb = () => {
            PlayAnimation(m_qitiandashengName, "12_qitiandasheng_luoxia", false);
        };

        CutSceneStoryboardEvent sbe_9_5 = new CutSceneStoryboardEvent(index);
        sbe_9_5.m_td = new CutSceneTriggerData_Time(m_timeDatas[15]);
        CutSceneAnimationData csa_9_5 = new CutSceneAnimationData("SceneNanTianMen_yuantai_boss", "12_changjing_posui", true);
        sbe_9_5.m_tdd = new CutSceneTriggeredData_Animation(csa_9_5);

        CutSceneStoryboardEvent sbe_9_6 = new CutSceneStoryboardEvent(index);
        sbe_9_6.m_td = new CutSceneTriggerData_Time(m_timeDatas[15]);
        sbe_9_6.m_tdd = new CutSceneTriggeredData();
        sbe_9_6.m_tdd.m_cb = () =>
        {
            Transform longcai_fx = TortaDorUITools.GetTrans(m_fxTrans, "longcai1");
            if (longcai_fx != null)
            {
                TortaDorUITools.SetActive(longcai_fx, true);
                GameObject.Destroy(longcai_fx.gameObject, 5f);
            }
            PlayVoice(GuideSoundType.s009);
        };

        CutSceneStoryboardEvent sbe_9_7 = new CutSceneStoryboardEvent(index);
        sbe_9_7.m_td = new CutSceneTriggerData_Time(m_timeDatas[16]);
        // The camera reset is posted after storyboard 10 has started.
        sbe_9_7.m_tdd = new CutSceneTriggeredData_NextStoryboard();
        sbe_9_7.m_tdd.m_cb = () => {
            EventSys.Instance.AddEventNow(EEventType.CameraReset);
        };

        CutSceneStoryboardEvent sbe_9_8 = new CutSceneStoryboardEvent(index);
        sbe_9_8.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_9_8.m_tdd = new CutSceneTriggeredData();
        sbe_9_8.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m2s);
            }, 12);
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m05s);
            }, 124);
        };

        InitStoryboardData(index, "xinshou_09", false, 0, false, sbe_9_1, sbe_9_4, sbe_9_5, sbe_9_2, sbe_9_6, sbe_9_3, sbe_9_7, sbe_9_8);
    }

    /// <summary>
    /// Storyboard 10 (index m_storyboardCount, which is 10). The long monster plays 13_long_beicai,
    /// and qitiandasheng's 13_qitiandasheng_yubeiqitiao clip chains into effects and two platform
    /// clips. Storyboard 11 starts at m_timeDatas[17].
    /// </summary>
    private void InitStoryboardData10()
    {
        int index = m_storyboardCount;

        CutSceneStoryboardEvent sbe_10_1 = new CutSceneStoryboardEvent(index);
        sbe_10_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_10_1 = new CutSceneAnimationData(m_longName, "13_long_beicai", true);
        sbe_10_1.m_tdd = new CutSceneTriggeredData_Animation(csa_10_1);
        sbe_10_1.m_tdd.m_cb = () => {
            // Each next step runs from the previous clip's end callback: the longcai2 effect, then
            // 13_changjing_posui, then 14_changjing_posui, which has no callback.
            PlayAnimation(m_qitiandashengName, "13_qitiandasheng_yubeiqitiao", true, () => {
                Transform longcai_fx = TortaDorUITools.GetTrans(m_fxTrans, "longcai2");
                if (longcai_fx != null)
                {
                    TortaDorUITools.SetActive(longcai_fx, true);
                    GameObject.Destroy(longcai_fx.gameObject, 5f);
                }
                PlayAnimation("SceneNanTianMen_yuantai_boss", "13_changjing_posui", true, () =>
                {
                    PlayAnimation("SceneNanTianMen_yuantai_boss", "14_changjing_posui", false);
                });
            });
        };

        CutSceneStoryboardEvent sbe_10_2 = new CutSceneStoryboardEvent(index);
        sbe_10_2.m_td = new CutSceneTriggerData_Time(m_timeDatas[17]);
        sbe_10_2.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        CutSceneStoryboardEvent sbe_10_3 = new CutSceneStoryboardEvent(index);
        sbe_10_3.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_10_3.m_tdd = new CutSceneTriggeredData();
        sbe_10_3.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m10s);
            }, 30);
        };

        InitStoryboardData(index, "xinshou_10", false, 0, false, sbe_10_1, sbe_10_2, sbe_10_3);
    }

    /// <summary>
    /// Storyboard 11, the only fading storyboard. The long monster is parked, qitiandasheng moves
    /// to qitiandasheng1 and turns, voices s010 and s011 chain 28 frames in, fx_dashengzhuanshen
    /// shows at m_timeDatas[27], and storyboard 12 starts at m_timeDatas[18].
    /// </summary>
    private void InitStoryboardData11()
    {
        int index = 11;

        CutSceneStoryboardEvent sbe_11_1 = new CutSceneStoryboardEvent(index);
        sbe_11_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_11_1 = new CutSceneTransformData(
            m_qitiandashengName,
            m_positions["qitiandasheng1"].m_pos,
            m_positions["qitiandasheng1"].m_rot,
            m_positions["qitiandasheng1"].m_scale);
        sbe_11_1.m_tdd = new CutSceneTriggeredData_Transform(csf_11_1);
        sbe_11_1.m_tdd.m_cb = () =>
        {
            // The long monster is parked here at the born pose and is not brought back after this
            // point.
            SetTransform(m_longName, m_bornPos, m_bornRot, m_bornScale);
            PlayAnimation(m_qitiandashengName, "15_suenwukong_zhuanshen", false);
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                PlayVoice(GuideSoundType.s010, true, () => {
                    CCutSceneTimer.instance.AddTimerEventByLeftFrame(() => {
                        PlayVoice(GuideSoundType.s011);
                    }, 5);
                });
            }, 28);
        };


        CutSceneStoryboardEvent sbe_11_2 = new CutSceneStoryboardEvent(index);
        sbe_11_2.m_td = new CutSceneTriggerData_Time(m_timeDatas[18]);
        sbe_11_2.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        CutSceneStoryboardEvent sbe_11_3 = new CutSceneStoryboardEvent(index);
        sbe_11_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[27]);
        sbe_11_3.m_tdd = new CutSceneTriggeredData();
        sbe_11_3.m_tdd.m_cb = () => {
            Transform fx_dashengzhuanshen = TortaDorUITools.GetTrans(m_fxTrans, "fx_dashengzhuanshen");
            if (fx_dashengzhuanshen != null)
            {
                TortaDorUITools.SetActive(fx_dashengzhuanshen, true);
                GameObject.Destroy(fx_dashengzhuanshen.gameObject, 4.5f);
            }
        };

        CutSceneStoryboardEvent sbe_11_4 = new CutSceneStoryboardEvent(index);
        sbe_11_4.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_11_4.m_tdd = new CutSceneTriggeredData();
        sbe_11_4.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                // 131 - 13 - 63 = 55 frames.
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m14s);
            }, 131 - 13 - 63);

            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m15s);
            }, 70);

            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m18s);
            }, 180);
        };
        

        // fade is true, so this storyboard's events register only after the fade wait that
        // PlayStoryboard starts.
        InitStoryboardData(index, "xinshou_11", true, 0, false, sbe_11_2, sbe_11_1, sbe_11_3, sbe_11_4);
    }

    /// <summary>
    /// Storyboard 12. The player plays 16_male_stand, qitiandasheng idles, and storyboard 13 starts
    /// at m_timeDatas[19].
    /// </summary>
    private void InitStoryboardData12()
    {
        int index = 12;

        CutSceneStoryboardEvent sbe_12_1 = new CutSceneStoryboardEvent(index);
        sbe_12_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_12_1 = new CutSceneAnimationData(m_playerName, "16_male_stand", true);
        sbe_12_1.m_tdd = new CutSceneTriggeredData_Animation(csa_12_1);
        // Voices s012, s013 and s014 chain through completion callbacks: 5 frames before s012, 35
        // frames after it before s013, and 5 frames after that before s014.
        sbe_12_1.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                PlayVoice(GuideSoundType.s012, true, () =>
                {
                    CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
                    {
                        PlayVoice(GuideSoundType.s013, true, () =>
                        {
                            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
                            {
                                PlayVoice(GuideSoundType.s014);
                            }, 5);
                        });
                    }, 35);
                });
            }, 5);
        };

        CutSceneStoryboardEvent sbe_12_2 = new CutSceneStoryboardEvent(index);
        sbe_12_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_12_2 = new CutSceneAnimationData(m_qitiandashengName, "16_suenwukong_idle", true);
        sbe_12_2.m_tdd = new CutSceneTriggeredData_Animation(csa_12_2);

        CutSceneStoryboardEvent sbe_12_3 = new CutSceneStoryboardEvent(index);
        sbe_12_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[19]);
        sbe_12_3.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        InitStoryboardData(index, "xinshou_12", false, 0, false, sbe_12_3, sbe_12_1, sbe_12_2);
    }

    /// <summary>
    /// Storyboard 13. The player moves to pos6 and idles, and storyboard 14 starts at
    /// m_timeDatas[20].
    /// </summary>
    private void InitStoryboardData13()
    {
        int index = 13;

        CutSceneStoryboardEvent sbe_13_1 = new CutSceneStoryboardEvent(index);
        sbe_13_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_13_1 = new CutSceneTransformData(
            m_playerName,
            m_positions["pos6"].m_pos,
            m_positions["pos6"].m_rot,
            m_positions["pos6"].m_scale);
        sbe_13_1.m_tdd = new CutSceneTriggeredData_Transform(csf_13_1);

        CutSceneStoryboardEvent sbe_13_2 = new CutSceneStoryboardEvent(index);
        sbe_13_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_13_1 = new CutSceneAnimationData(m_playerName, "idle", true);
        sbe_13_2.m_tdd = new CutSceneTriggeredData_Animation(csa_13_1);

        CutSceneStoryboardEvent sbe_13_3 = new CutSceneStoryboardEvent(index);
        sbe_13_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[20]);
        sbe_13_3.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        InitStoryboardData(index, "xinshou_13", false, 0, false, sbe_13_3, sbe_13_1, sbe_13_2);
    }

    /// <summary>
    /// Storyboard 14. qitiandasheng returns to qitiandasheng1, gets fx_dasheng_chugun and plays
    /// 17_suenwukong_chuwuqi, and storyboard 15 starts at m_timeDatas[21].
    /// </summary>
    void InitStoryboardData14()
    {
        int index = 14;

        CutSceneStoryboardEvent sbe_14_1 = new CutSceneStoryboardEvent(index);
        sbe_14_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_14_1 = new CutSceneTransformData(
            m_qitiandashengName,
            m_positions["qitiandasheng1"].m_pos,
            m_positions["qitiandasheng1"].m_rot,
            m_positions["qitiandasheng1"].m_scale);
        sbe_14_1.m_tdd = new CutSceneTriggeredData_Transform(csf_14_1);
        sbe_14_1.m_tdd.m_cb = () =>
        {
            GameObject go = null;
            if (GetGameObject(m_qitiandashengName, out go))
            {
                // The effect is only created when qitiandasheng resolves, and it is parented under
                // it by name.
                GameObject chuwuqi_fx = AddGameObject(RessType.RT_SkillItem, "fx_dasheng_chugun", "fx_dasheng_chugun", m_qitiandashengName, Vector3.zero, Vector3.zero, Vector3.one);
                chuwuqi_fx.transform.localPosition = Vector3.zero;
                chuwuqi_fx.transform.localEulerAngles = Vector3.zero;
                TortaDorUITools.SetActive(chuwuqi_fx.transform, true);
            }
            PlayAnimation(m_qitiandashengName, "17_suenwukong_chuwuqi", false);
        };
        m_loadfxList.Add("fx_dasheng_chugun");

        CutSceneStoryboardEvent sbe_14_2 = new CutSceneStoryboardEvent(index);
        sbe_14_2.m_td = new CutSceneTriggerData_Time(m_timeDatas[21]);
        sbe_14_2.m_tdd = new CutSceneTriggeredData_NextStoryboard();

        CutSceneStoryboardEvent sbe_14_3 = new CutSceneStoryboardEvent(index);
        sbe_14_3.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_14_3.m_tdd = new CutSceneTriggeredData();
        sbe_14_3.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m25s);
            }, 37);
        };

        InitStoryboardData(index, "xinshou_13_2", false, 0, false, sbe_14_2, sbe_14_1, sbe_14_3);
    }

    /// <summary>
    /// Storyboard 15, the last. The player moves to pos7 and plays 09_male_houtui at
    /// m_timeDatas[22]. qitiandasheng moves to qitiandasheng2 and plays 18_suenwukong_chongfeng03,
    /// with bullet time 1.15 seconds in. There is no NextStoryboard step; the run ends from a
    /// timer.
    /// </summary>
    void InitStoryboardData15()
    {
        int index = 15;

        CutSceneStoryboardEvent sbe_15_1 = new CutSceneStoryboardEvent(index);
        sbe_15_1.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneTransformData csf_15_1 = new CutSceneTransformData(
            m_playerName,
            m_positions["pos7"].m_pos,
            m_positions["pos7"].m_rot,
            m_positions["pos7"].m_scale);
        sbe_15_1.m_tdd = new CutSceneTriggeredData_Transform(csf_15_1);

        CutSceneStoryboardEvent sbe_15_2 = new CutSceneStoryboardEvent(index);
        sbe_15_2.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_15_2 = new CutSceneAnimationData(m_playerName, "12_male_idle", true);
        sbe_15_2.m_tdd = new CutSceneTriggeredData_Animation(csa_15_2);

        CutSceneStoryboardEvent sbe_15_3 = new CutSceneStoryboardEvent(index);
        sbe_15_3.m_td = new CutSceneTriggerData_Time(m_timeDatas[22]);
        CutSceneAnimationData csa_15_1 = new CutSceneAnimationData(m_playerName, "09_male_houtui", true);
        sbe_15_3.m_tdd = new CutSceneTriggeredData_Animation(csa_15_1);

        CutSceneStoryboardEvent sbe_15_4 = new CutSceneStoryboardEvent(index);
        sbe_15_4.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        CutSceneAnimationData csa_15_3 = new CutSceneAnimationData(m_qitiandashengName, "18_suenwukong_chongfeng03", true);
        sbe_15_4.m_tdd = new CutSceneTriggeredData_Animation(csa_15_3);
        sbe_15_4.m_tdd.m_cb = () =>
        {
            // The move comes from the clip step's callback, so it happens right after the clip
            // starts.
            SetTransform(m_qitiandashengName, m_positions["qitiandasheng2"].m_pos, m_positions["qitiandasheng2"].m_rot, m_positions["qitiandasheng2"].m_scale);
            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                CutSceneBulletTimeData csbtd = new CutSceneBulletTimeData(0.2f, 0.1f);
                TriggerBulletTime(new CutSceneTriggeredData_BulletTime(csbtd));
            }, 1.15f);
        };

        CutSceneStoryboardEvent sbe_15_5 = new CutSceneStoryboardEvent(index);
        sbe_15_5.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_15_5.m_tdd = new CutSceneTriggeredData();
        sbe_15_5.m_tdd.m_cb = () =>
        {
            GameObject go = null;
            if (GetGameObject(m_qitiandashengName, out go))
            {
                GameObject fx = AddGameObject(RessType.RT_SkillItem, "fx_qitiandasheng_chongkan", "fx_qitiandasheng_chongkan", m_qitiandashengName, Vector3.zero, Vector3.zero, Vector3.one);
                fx.transform.localPosition = Vector3.zero;
                fx.transform.localEulerAngles = Vector3.zero;
                TortaDorUITools.SetActive(fx.transform, true);
            }

            // Ends the run m_timeDatas[23] seconds after this step, through the closing-window
            // path of OnFinishCutScene.
            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                OnFinishCutScene();
            }, m_timeDatas[23]);
        };
        m_loadfxList.Add("fx_qitiandasheng_chongkan");

        CutSceneStoryboardEvent sbe_15_6 = new CutSceneStoryboardEvent(index);
        sbe_15_6.m_td = new CutSceneTriggerData(CutSceneTriggerType.Immediate);
        sbe_15_6.m_tdd = new CutSceneTriggeredData();
        sbe_15_6.m_tdd.m_cb = () =>
        {
            CCutSceneTimer.instance.AddTimerEventByLeftFrame(() =>
            {
                SoundManager.instance.PlayGuideSound(GuideSoundType.s2m29s);
            }, 6);
        };

        InitStoryboardData(index, "xinshou_16", false, 0, false, sbe_15_1, sbe_15_2, sbe_15_3, sbe_15_4, sbe_15_5, sbe_15_6);
    }

    /// <summary>
    /// Each call moves one storyboard; PlayStoryboard then does nothing if m_data returns null.
    /// </summary>
    private void SetNextStoryboard()
    {
        m_curStoryboardData = m_data.GetNextStoryboard(m_curStoryboardData);
    }

    private void SetPrevStoryboard()
    {
        m_curStoryboardData = m_data.GetPrevStoryboard(m_curStoryboardData);
    }

    /// <summary>
    /// Does nothing when there is no current storyboard. It opens the cut scene window if needed,
    /// refreshes the fade time, then runs m_beforeCB with a continuation that queues the
    /// storyboard's events, stops the player, starts the camera path named by m_animName and fires
    /// the immediate events. Because the continuation can run after a fade wait, time delays count
    /// from that point rather than from this call.
    /// </summary>
    private void PlayStoryboard()
    {
        if(m_curStoryboardData == null)
        {
            return;
        }

        if(m_curStoryboardData.m_beforeCB != null)
        {
            WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.cutscene_ui_window);
            // The window is opened only when it is missing or closed, so consecutive storyboards
            // keep the same window.
            if(root == null || !root.m_open)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cutscene_ui_window, RessType.RT_FightWindow, true);
            }

            // Only fading storyboards refresh m_fadeTime; the wrapper reads it only when fade is
            // set.
            if(m_curStoryboardData.m_fade)
            {
                m_fadeTime = ((HandleCutSceneWindows)root).GetFadeTime();
            }

            // Events are queued before the immediate events fire, so an immediate step that
            // triggers something synchronously already finds the storyboard's queued entries in
            // place.
            m_curStoryboardData.m_beforeCB.Invoke(() => {
                SetStoryboardData();
                EnablePlayerMove(m_playerName, false);
                EventSys.Instance.AddEventNow(EEventType.MoveCamera, m_curStoryboardData.m_animName, false);
                PlayImmediateEvent();
            });
        }
    }

    /// <summary>
    /// Fires only the Immediate events, walking m_ses forward, so their order is the order given to
    /// InitStoryboardData.
    /// </summary>
    private void PlayImmediateEvent()
    {
        if (m_curStoryboardData == null || m_curStoryboardData.m_ses == null)
        {
            return;
        }

        for (int i = 0; i < m_curStoryboardData.m_ses.Count; i++)
        {
            CutSceneStoryboardEvent cur = m_curStoryboardData.m_ses[i];
            if (cur.m_td.m_type == CutSceneTriggerType.Immediate)
            {
                OnTrigger(cur.m_tdd);
            }
        }
    }

    /// <summary>
    /// Queues every event of the current storyboard; AddStoryboardEvent itself skips the immediate
    /// ones.
    /// </summary>
    private void SetStoryboardData()
    {
        if (m_curStoryboardData == null || m_curStoryboardData.m_ses == null)
        {
            return;
        }

        for (int i = 0; i < m_curStoryboardData.m_ses.Count; i++)
        {
            AddStoryboardEvent(m_curStoryboardData.m_ses[i]);
        }
    }

    /// <summary>
    /// Routes an event by trigger type. Time events become CCutSceneTimer callbacks after m_time
    /// seconds, and Frame events become TimerSys callbacks after m_frame frames; both ids are
    /// recorded under the current storyboard. Immediate events are skipped because
    /// PlayImmediateEvent fires them. All other types wait in m_storyboardEvents for a matching
    /// signal.
    /// </summary>
    private void AddStoryboardEvent(CutSceneStoryboardEvent se)
    {
        if (se.m_td.m_type == CutSceneTriggerType.Time)
        {
            CutSceneTriggerData_Time ttd = se.m_td as CutSceneTriggerData_Time;
            int seq = CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>{
                OnTrigger(se.m_tdd);
            }, ttd.m_time);
            AddTimeSeq(seq);
        }
        else if (se.m_td.m_type == CutSceneTriggerType.Frame)
        {
            // The frame callback checks CheckIsInCutScene before firing; OnTrigger checks it
            // again.
            CutSceneTriggerData_Frame tfd = se.m_td as CutSceneTriggerData_Frame;
            int seq = TimerSys.Instance.AddFrameEvtByLeftFrame(
                () =>
                {
                    if (!CheckIsInCutScene())
                    {
                        return;
                    }

                    OnTrigger(se.m_tdd);
                }, tfd.m_frame);
            AddTimeSeq(seq);
        }
        else if (se.m_td.m_type == CutSceneTriggerType.Immediate)
        {
            return;
        }
        else
        {
            if (m_storyboardEvents == null)
            {
                m_storyboardEvents = new Dictionary<CutSceneTriggerType, List<CutSceneStoryboardEvent>>();
            }

            List<CutSceneStoryboardEvent> list;
            if(!m_storyboardEvents.TryGetValue(se.m_td.m_type, out list))
            {
                list = new List<CutSceneStoryboardEvent>();
                m_storyboardEvents.Add(se.m_td.m_type, list);
            }
            list.Add(se);
        }
    }

    /// <summary>
    /// With no current storyboard the id is not recorded, so Skip cannot cancel that timer.
    /// </summary>
    private void AddTimeSeq(int seq)
    {
        if(m_curStoryboardData == null)
        {
            return;
        }

        List<int> list;
        if(!m_timeSeqs.TryGetValue(m_curStoryboardData.m_index, out list))
        {
            list = new List<int>();
            m_timeSeqs.Add(m_curStoryboardData.m_index, list);
        }

        list.Add(seq);
    }

    /// <summary>
    /// An index of 0 means every storyboard. Timers are cancelled through
    /// CCutSceneTimer.RemoveTimerEvt, and the id lists themselves stay in m_timeSeqs.
    /// </summary>
    private void RemoveTimeSeq(int storyboardIndex = 0)
    {
        if(m_timeSeqs == null)
        {
            return;
        }

        // The lists are gathered first and cancelled afterwards; an index with no recorded timers
        // does nothing.
        List<List<int>> timeSeqs = new List<List<int>>();
        if (storyboardIndex == 0)
        {
            foreach(int i in m_timeSeqs.Keys)
            {
                List<int> list;
                if(m_timeSeqs.TryGetValue(i, out list))
                {
                    timeSeqs.Add(list);
                }
            }
        }
        else
        {
            List<int> list;
            if (m_timeSeqs.TryGetValue(storyboardIndex, out list))
            {
                timeSeqs.Add(list);
            }
        }

        for(int i = 0; i < timeSeqs.Count; i++)
        {
            if ((timeSeqs[i] != null))
            {
                for(int j = 0; j < timeSeqs[i].Count; j++)
                {
                    CCutSceneTimer.instance.RemoveTimerEvt(timeSeqs[i][j]);
                }
            }
        }
    }

    /// <summary>
    /// An index of 0 drops every queued event and cancels all recorded timers. Any other index
    /// drops only the events whose m_index matches and cancels only that storyboard's timers.
    /// Events added at run time, such as storyboard 7's click steps, carry index 7 and are removed
    /// with it.
    /// </summary>
    private void ClearStoryboardData(int index = 0)
    {
        if(m_storyboardEvents == null)
        {
            return;
        }

        if(index == 0)
        {
            m_storyboardEvents.Clear();
            RemoveTimeSeq();
        }
        else
        {
            RemoveTimeSeq(index);
            foreach(CutSceneTriggerType type in m_storyboardEvents.Keys)
            {
                // Walked backwards so that RemoveAt does not shift entries that have not been
                // checked yet.
                for(int i = m_storyboardEvents[type].Count - 1; i >= 0; i--)
                {
                    if(m_storyboardEvents[type][i].m_index == index)
                    {
                        m_storyboardEvents[type].RemoveAt(i);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles every EnterStateFinish until m_played is set. One frame later, and only if the game
    /// is now in the cut scene, it initialises sounds, destroys the update UI, builds all data,
    /// plays the first storyboard and reports the cut scene entry step.
    /// </summary>
    private void OnEnterState(EEventType eventId, object param1, object param2)
    {
        if (m_played)
            return;

        // Deferred by one frame; the check inside runs when the frame event fires.
        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            if (CheckIsInCutScene())
            {
                SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
                TortaDorWindowMgr.Instance.DestoryUpdateUI();
                InitCutSceneData();

                // m_curStoryboardData is null after Init or Reset, so this asks m_data for the
                // storyboard that follows null.
                SetNextStoryboard();
                PlayStoryboard();
                CAccMgr.Instance.SendStep((int)EAccountStep.AccountRegFinishStep_CutSceneEnter);

                ClientDataSys.Instance.CutsceneEnterState();
            }
        }, 1);
    }

    /// <summary>
    /// Adapter for CutSceneSkip events; the parameters are not used.
    /// </summary>
    private void OnSkip(EEventType eventId, object param1, object param2)
    {
        OnSkip();
    }

    /// <summary>
    /// Drops every queued event and timer, finishes directly into the login state, and starts the
    /// load thread if storyboard 2 has not already done so.
    /// </summary>
    private void OnSkip()
    {
        Skip(0);
        // isDirect is true, so the closing-window sequence is skipped.
        OnFinishCutScene(true);

        if (GameRoot.Instance.m_loadThrad != null && !m_isInitLoadThread)
        {
            m_isInitLoadThread = true;
            GameRoot.Instance.m_loadThrad.Run();
        }
    }

    /// <summary>
    /// A skipCount of 0 clears everything and stops. Otherwise only the sign matters: the current
    /// storyboard's events and timers are dropped, and then the next (positive) or previous
    /// (negative) storyboard plays. Example: Skip(3) still moves one storyboard forward.
    /// </summary>
    private void Skip(int skipCount = 1)
    {
        if(skipCount == 0)
        {
            ClearStoryboardData();
            return;
        }

        if(m_curStoryboardData == null)
        {
            return;
        }

        ClearStoryboardData(m_curStoryboardData.m_index);

        if(skipCount > 0)
        {
            SetNextStoryboard();
        }
        else if(skipCount < 0)
        {
            SetPrevStoryboard();
        }

        PlayStoryboard();
    }

    /// <summary>
    /// Adapter for CutSceneTrigger events: param1 carries the CutSceneTriggerType and param2 the
    /// trigger data for that type.
    /// </summary>
    private void OnTrigger(EEventType eventId, object param1, object param2)
    {
        OnTrigger((CutSceneTriggerType)param1, param2);
    }

    /// <summary>
    /// Sends an incoming signal to the handler for its type. Each cast requires param2 to be that
    /// type's trigger data; RageFull ignores its data, which may be null. Signals are dropped
    /// outside the cut scene.
    /// </summary>
    private void OnTrigger(CutSceneTriggerType param1, object param2)
    {
        if (!CheckIsInCutScene())
        {
            return;
        }

        if (param1 == CutSceneTriggerType.Animation)
        {
            OnTriggerAnimation((CutSceneTriggerData_Animation)param2);
        }
        else if (param1 == CutSceneTriggerType.BoxCollider)
        {
            OnTriggerBoxCollider((CutSceneTriggerData_BoxCollider)param2);
        }
        if (param1 == CutSceneTriggerType.MonsterDeath)
        {
            OnTriggerMonsterDeath((CutSceneTriggerData_MonsterDeath)param2);
        }
        if (param1 == CutSceneTriggerType.ClickUI)
        {
            OnTriggerClickUI((CutSceneTriggerData_ClickUI)param2);
        }
        if (param1 == CutSceneTriggerType.RageFull)
        {
            OnTriggerRageFull((CutSceneTriggerData_RageFull)param2);
        }
    }

    /// <summary>
    /// Performs a triggered action. TriggerMove, TriggerCreateObject, TriggerCreateMonster,
    /// TriggerCreateBoxCollider, TriggerTransform, TriggerCombat, TriggerNextStoryboard,
    /// TriggerSetGameState, TriggerNewPlayerGuide and TriggerCloseWindow invoke the action's m_cb
    /// themselves. TriggerAnimation hands m_cb to its clips as their end callback. TriggerSubtitle
    /// and TriggerBulletTime do not run it. The None type only runs m_cb.
    /// </summary>
    private void OnTrigger(CutSceneTriggeredData tdd)
    {
        if (!CheckIsInCutScene())
        {
            return;
        }
        if (tdd.m_type == CutSceneTriggeredType.Animation)
        {
            TriggerAnimation((CutSceneTriggeredData_Animation)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.Subtitle)
        {
            TriggerSubtitle((CutSceneTriggeredData_Subtitle)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.Move)
        {
            TriggerMove((CutSceneTriggeredData_Move)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.CreateObject)
        {
            TriggerCreateObject((CutSceneTriggeredData_CreateObject)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.CreateMonster)
        {
            TriggerCreateMonster((CutSceneTriggeredData_CreateMonster)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.CreateBoxCollider)
        {
            TriggerCreateBoxCollider((CutSceneTriggeredData_CreateBoxCollider)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.Transform)
        {
            TriggerTransform((CutSceneTriggeredData_Transform)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.Combat)
        {
            TriggerCombat((CutSceneTriggeredData_Combat)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.NextStoryboard)
        {
            if (tdd != null)
            {
                TriggerNextStoryboard((CutSceneTriggeredData_NextStoryboard)tdd);
            }
            else
            {
                TriggerNextStoryboard();
            }
        }
        else if (tdd.m_type == CutSceneTriggeredType.SetGameState)
        {
            TriggerSetGameState((CutSceneTriggeredData_SetGameState)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.NewPlayerGuide)
        {
            TriggerNewPlayerGuide((CutSceneTriggeredData_NewPlayerGuide)tdd);
        }
        else if (tdd.m_type == CutSceneTriggeredType.CloseWindow)
        {
            TriggerCloseWindow((CutSceneTriggeredData_CloseWindow)tdd);
        }
        else if(tdd.m_type == CutSceneTriggeredType.BulletTime)
        {
            TriggerBulletTime((CutSceneTriggeredData_BulletTime)tdd);
        }
        else if(tdd.m_type == CutSceneTriggeredType.None)
        {
            if(tdd.m_cb != null)
            {
                tdd.m_cb.Invoke();
            }
        }
    }

    /// <summary>
    /// Fires every queued Animation event whose object name and clip name both match, then runs
    /// that trigger's own callback and removes the event. The queue is walked from the end so that
    /// RemoveAt does not shift entries still to be visited.
    /// </summary>
    private void OnTriggerAnimation(CutSceneTriggerData_Animation otd)
    {
        if(m_storyboardEvents == null || !m_storyboardEvents.ContainsKey(CutSceneTriggerType.Animation))
        {
            return;
        }

        for(int i = m_storyboardEvents[CutSceneTriggerType.Animation].Count - 1; i >= 0; i--)
        {
            CutSceneStoryboardEvent sbe = m_storyboardEvents[CutSceneTriggerType.Animation][i];
            CutSceneTriggerData_Animation td = sbe.m_td as CutSceneTriggerData_Animation;
            if (td.m_animationName.Equals(otd.m_animationName) && td.m_goName.Equals(otd.m_goName))
            {
                OnTrigger(sbe.m_tdd);
                if (sbe.m_td.m_cb != null)
                {
                    sbe.m_td.m_cb.Invoke();
                }
                m_storyboardEvents[CutSceneTriggerType.Animation].RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Same pattern matched on the box name. A box shared by several events, such as dian1, fires
    /// all of them on one entry, and each fires only once even if the box is entered again.
    /// </summary>
    private void OnTriggerBoxCollider(CutSceneTriggerData_BoxCollider otd)
    {
        if(m_storyboardEvents == null || !m_storyboardEvents.ContainsKey(CutSceneTriggerType.BoxCollider))
        {
            return;
        }

        for(int i = m_storyboardEvents[CutSceneTriggerType.BoxCollider].Count - 1; i >= 0; i--)
        {
            CutSceneStoryboardEvent sbe = m_storyboardEvents[CutSceneTriggerType.BoxCollider][i];
            CutSceneTriggerData_BoxCollider td = sbe.m_td as CutSceneTriggerData_BoxCollider;
            if(otd.m_boxName.Equals(td.m_boxName))
            {
                OnTrigger(sbe.m_tdd);
                if (sbe.m_td.m_cb != null)
                {
                    sbe.m_td.m_cb.Invoke();
                }
                m_storyboardEvents[CutSceneTriggerType.BoxCollider].RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// First reacts to the deaths: every dead monster other than julingshen is hidden, and
    /// julingshen's death puts the player in standby. Then every queued MonsterDeath event removes
    /// the reported names and ids from its own lists and fires once both are empty or null.
    /// Example: sbe_3_10 waits on six wave-2 names; each report removes one, and the sixth hides
    /// door2. Because the lists are consumed, the data cannot fire again until InitCutSceneData
    /// rebuilds it.
    /// </summary>
    private void OnTriggerMonsterDeath(CutSceneTriggerData_MonsterDeath otmd)
    {
        for (int i = 0; i < otmd.m_names.Count; i++)
        {
            string name = otmd.m_names[i];
            if (!name.Equals(m_julingshenName))
            {
                GameObject go;
                if (GetGameObject(name, out go))
                {
                    TortaDorUITools.SetActive(go.transform, false);
                }
            }
            else
            {
                GameObject player;
                if (GetGameObject(m_playerName, out player))
                {
                    player.GetComponent<Creature>().CreatureState = Creature.CreatureGameState.CGS_Standby;
                }
            }
        }

        if (m_storyboardEvents == null || !m_storyboardEvents.ContainsKey(CutSceneTriggerType.MonsterDeath))
        {
            return;
        }

        // Removes index i from the queue, so it must be called with the index of the backward loop
        // below.
        System.Action<CutSceneStoryboardEvent, int> SetTrigger = (td, i) =>
        {
            OnTrigger(td.m_tdd);
            if (td.m_td.m_cb != null)
            {
                td.m_td.m_cb.Invoke();
            }
            m_storyboardEvents[CutSceneTriggerType.MonsterDeath].RemoveAt(i);
        };

        for (int i = m_storyboardEvents[CutSceneTriggerType.MonsterDeath].Count - 1; i >= 0; i--)
        {
            CutSceneStoryboardEvent sbe = m_storyboardEvents[CutSceneTriggerType.MonsterDeath][i];
            CutSceneTriggerData_MonsterDeath td = sbe.m_td as CutSceneTriggerData_MonsterDeath;
            // Names and ids are matched separately; an event that lists only names ignores ids.
            if (otmd.m_names != null && td.m_names != null)
            {
                for(int j = 0; j < otmd.m_names.Count; j++)
                {
                    for(int k = td.m_names.Count - 1; k >= 0; k--)
                    {
                        if(otmd.m_names[j].Equals(td.m_names[k]))
                        {
                            td.m_names.RemoveAt(k);
                        }
                    }
                }
            }

            if (otmd.m_ids != null && td.m_ids != null)
            {
                for (int j = 0; j < otmd.m_ids.Count; j++)
                {
                    for (int k = td.m_ids.Count - 1; k >= 0; k--)
                    {
                        if (otmd.m_ids[j].Equals(td.m_ids[k]))
                        {
                            td.m_ids.RemoveAt(k);
                        }
                    }
                }
            }

            // Null and empty lists both count as satisfied, so an event whose names and ids are
            // both null fires on any death signal.
            if((td.m_names != null && td.m_names.Count <= 0) || td.m_names == null)
            {
                if ((td.m_ids != null && td.m_ids.Count <= 0) || td.m_ids == null)
                {
                    SetTrigger(sbe, i);
                }
            }
        }
    }

    /// <summary>
    /// Returns when no storyboard is current. An event with an empty name matches any click;
    /// otherwise the names must be equal.
    /// </summary>
    private void OnTriggerClickUI(CutSceneTriggerData_ClickUI otcui)
    {
        if(m_curStoryboardData == null)
        {
            return;
        }

        if (m_storyboardEvents == null || !m_storyboardEvents.ContainsKey(CutSceneTriggerType.ClickUI))
        {
            return;
        }

        for (int i = m_storyboardEvents[CutSceneTriggerType.ClickUI].Count - 1; i >= 0; i--)
        {
            CutSceneStoryboardEvent sbe = m_storyboardEvents[CutSceneTriggerType.ClickUI][i];
            CutSceneTriggerData_ClickUI td = (CutSceneTriggerData_ClickUI)sbe.m_td;
            // The empty-name case is what lets the storyboard 7 step accept whichever button the
            // player or the synthetic mask click reports.
            if (td.m_name.Equals("") || otcui.m_name.Equals(td.m_name))
            {
                OnTrigger(sbe.m_tdd);
                if (sbe.m_td.m_cb != null)
                {
                    sbe.m_td.m_cb.Invoke();
                }
                m_storyboardEvents[CutSceneTriggerType.ClickUI].RemoveAt(i);
            }
        }
    }


    /// <summary>
    /// Fires every queued RageFull event without looking at the signal's data, runs each action's
    /// own callback after dispatching it, and removes the event.
    /// </summary>
    private void OnTriggerRageFull(CutSceneTriggerData_RageFull otrf)
    {
        if (m_curStoryboardData == null)
        {
            return;
        }

        if (m_storyboardEvents == null || !m_storyboardEvents.ContainsKey(CutSceneTriggerType.RageFull))
        {
            return;
        }

        for (int i = m_storyboardEvents[CutSceneTriggerType.RageFull].Count - 1; i >= 0; i--)
        {
            CutSceneStoryboardEvent sbe = m_storyboardEvents[CutSceneTriggerType.RageFull][i];
            OnTrigger(sbe.m_tdd);
            if (sbe.m_tdd.m_cb != null)
            {
                sbe.m_tdd.m_cb.Invoke();
            }
            m_storyboardEvents[CutSceneTriggerType.RageFull].RemoveAt(i);
        }
    }

    /// <summary>
    /// SceneCollider handler. param1 must be the AreaCollider that was entered; inactive ones are
    /// ignored, and the object's name becomes the box name matched by BoxCollider triggers.
    /// </summary>
    private void OnTriggerBoxCollider(EEventType eventId, object param1, object param2)
    {
        if (!CheckIsInCutScene())
        {
            return;
        }

        AreaCollider ac = param1 as AreaCollider;

        if (!ac.m_isActive)
        {
            return;
        }

        OnTrigger(CutSceneTriggerType.BoxCollider, new CutSceneTriggerData_BoxCollider(ac.name));
    }

    /// <summary>
    /// Two seconds after the newbie window closes, this wakes wave 1 through dian8. If the dian8
    /// box has already done so, the guard inside dian8 makes this call do nothing.
    /// </summary>
    void OnCloseNewbieWindow(EEventType eventId, object param1, object param2)
    {
        CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
        {
            dian8();
        }, 2);
    }

    /// <summary>
    /// Counts UI_Msg_PeerlessEnd signals. Only the first, which sees 0 before the increment, is
    /// handled; the count also grows for a signal that arrives outside the cut scene.
    /// </summary>
    int peerlessEnd = 0;
    void OnPeerlessEnd(EEventType eventId, object param1, object param2)
    {
        if (peerlessEnd++ > 0)
        {
            return;
        }

        if (!CheckIsInCutScene())
        {
            return;
        }

        // Marks the peerless attack as finished. One second later combat is switched off, the
        // player is set to standby and the next storyboard starts.
        m_isPlayPeerless = 2;
        CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
        {
            TriggerCombat(new CutSceneTriggeredData_Combat(false));
            GameObject player;
            if (GetGameObject(m_playerName, out player))
            {
                player.GetComponent<Creature>().CreatureState = Creature.CreatureGameState.CGS_Standby;
            }
            TriggerNextStoryboard();
        }, 1);
    }

    /// <summary>
    /// Every clip in the action receives the same m_cb as its end callback when its m_needCB is
    /// set.
    /// </summary>
    private void TriggerAnimation(CutSceneTriggeredData_Animation ta)
    {
        for (int i = 0; i < ta.m_data.Count; i++)
        {
            CutSceneAnimationData c = ta.m_data[i];
            PlayAnimation(c.m_goName, c.m_animName, c.m_needCB, ta.m_cb);
        }
    }

    /// <summary>
    /// Activates the object, makes sure it has an AnimMgr, and plays the clip by state name while
    /// resetting the manager's current state name and play time. With needCB, the manager's end
    /// callback posts a CutSceneTrigger Animation signal for this object and clip and then runs cb;
    /// without it, m_playEndCB is left unchanged.
    /// </summary>
    private void PlayAnimation(string goName, string animName, bool needCB = false, System.Action cb = null)
    {
        GameObject go = null;
        if (!GetGameObject(goName, out go))
        {
            return;
        }

        TortaDorUITools.SetActive(go.transform, true);
        AnimMgr am = go.GetComponent<AnimMgr>();
        if (am == null)
        {
            // AnimMgr is added and initialised when missing, so any named scene object can play
            // clips here.
            am = go.AddComponent<AnimMgr>();
            am.Init();
        }

        am.m_animator.Play(animName);
        am.m_currentStateName = animName;
        am.m_playAnimTime = 0;
        if (needCB)
        {
            am.m_playEndCB = () => {
                EventSys.Instance.AddEvent(EEventType.CutSceneTrigger, CutSceneTriggerType.Animation, new CutSceneTriggerData_Animation(goName, animName));
                if (cb != null)
                {
                    cb.Invoke();
                }
            };
        }
    }

    /// <summary>
    /// Passes the subtitle data straight to the cut scene window through CutSceneSubtitle.
    /// </summary>
    private void TriggerSubtitle(CutSceneTriggeredData_Subtitle ts)
    {
        EventSys.Instance.AddEventNow(EEventType.CutSceneSubtitle, ts.m_sd);
    }

    /// <summary>
    /// Tweens each named object once from m_fromPos to m_toPos over m_duration, reusing a
    /// TweenPosition the object already has; names that do not resolve are skipped.
    /// </summary>
    private void TriggerMove(CutSceneTriggeredData_Move tm)
    {
        GameObject go = null;
        for (int i = 0; i < tm.m_data.Count; i++)
        {
            CutSceneMoveData csmd = tm.m_data[i];
            if (GetGameObject(csmd.m_goName, out go))
            {
                TweenPosition tp = TortaDorTools.GetOrAddComponent<TweenPosition>(go);
                tp.from = csmd.m_fromPos;
                tp.to = csmd.m_toPos;
                tp.duration = csmd.m_duration;
                tp.style = UITweener.Style.Once;
                tp.enabled = true;
            }
        }

        if (tm.m_cb != null)
        {
            tm.m_cb.Invoke();
        }
    }

    /// <summary>
    /// Creates or reuses each object at its stored pose under its parent, then runs the action's
    /// callback.
    /// </summary>
    private void TriggerCreateObject(CutSceneTriggeredData_CreateObject tco)
    {
        for (int i = 0 ; i < tco.m_data.Count; i++)
        {
            CutSceneObjectData csod = tco.m_data[i];
            AddGameObject(csod.m_type, csod.m_resName, csod.m_goName, csod.m_parentName, csod.m_pos, csod.m_rot, csod.m_scale);
        }

        if (tco.m_cb != null)
        {
            tco.m_cb.Invoke();
        }
    }

    /// <summary>
    /// Creates or reuses each monster and turns off its FightLogic and Creature, so every monster
    /// created here stays inert until a later step enables it.
    /// </summary>
    private void TriggerCreateMonster(CutSceneTriggeredData_CreateMonster tco)
    {
        for (int i = 0; i < tco.m_data.Count; i++)
        {
            CutSceneMonsterData csmd = tco.m_data[i];
            GameObject go = AddMonsterObject(csmd.m_id, csmd.m_lv, csmd.m_type, csmd.m_talkID, csmd.m_resName, csmd.m_goName, csmd.m_parentName, csmd.m_pos, csmd.m_rot, csmd.m_scale);
            EnableMonster(go, false);
        }

        if (tco.m_cb != null)
        {
            tco.m_cb.Invoke();
        }
    }
    
    /// <summary>
    /// Builds each box object from its data, then runs the action's callback.
    /// </summary>
    private void TriggerCreateBoxCollider(CutSceneTriggeredData_CreateBoxCollider tcbc)
    {
        for(int i = 0; i < tcbc.m_data.Count; i++)
        {
            CutSceneBoxColliderData cbcd = tcbc.m_data[i];
            AddBoxCollider(cbcd.m_goName, cbcd.m_parentName, cbcd.m_pos, cbcd.m_rot, cbcd.m_scale);
        }

        if (tcbc.m_cb != null)
        {
            tcbc.m_cb.Invoke();
        }
    }
    
    /// <summary>
    /// Moves each named object to its stored world pose, then runs the callback; names that do not
    /// resolve are skipped.
    /// </summary>
    private void TriggerTransform(CutSceneTriggeredData_Transform tt)
    {
        for(int i = 0; i < tt.m_data.Count; i++)
        {
            CutSceneTransformData ctd = tt.m_data[i];
            SetTransform(ctd.m_goName, ctd.m_pos, ctd.m_rot, ctd.m_scale);
        }
        if (tt.m_cb != null)
        {
            tt.m_cb.Invoke();
        }
    }

    /// <summary>
    /// Switches between the cut scene window and the play window. With m_combat true the play
    /// window opens, the camera path is cleared and the game is unpaused; with false the cut scene
    /// window comes back and the play window closes.
    /// </summary>
    private void TriggerCombat(CutSceneTriggeredData_Combat tc)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cutscene_ui_window, !tc.m_combat);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, tc.m_combat);
        // ConsumeSkillListInit is sent only on the first combat start, and only when the player
        // resolves.
        if (!m_openedPlayUI && tc.m_combat)
        {
            GameObject player;
            if (GetGameObject(m_playerName, out player))
            {
                PlayerController pc = player.GetComponent<PlayerController>();
                EventSys.Instance.AddEventNow(EEventType.ConsumeSkillListInit, pc.m_consumeSkillList);
            }
            m_openedPlayUI = true;
        }

        // Entering combat also clears the camera path and unpauses the game.
        if (tc.m_combat)
        {
            EventSys.Instance.AddEvent(EEventType.CutSceneClearMoveCamera);
            PauseGame(false);
        }

        if (tc.m_cb != null)
        {
            tc.m_cb.Invoke();
        }

        // The weapon switch root is hidden after every combat change and after the callback;
        // storyboard 7 shows it again at m_timeDatas[28].
        WindowRoot windowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window);
        if(windowRoot != null)
        {
            windowRoot.SetActive(windowRoot.GetTrans("changeWeaponRoot"), false);
        }
    }

    /// <summary>
    /// The callback runs after PlayStoryboard, so for a fading storyboard it runs before that
    /// storyboard's events are queued.
    /// </summary>
    private void TriggerNextStoryboard(CutSceneTriggeredData_NextStoryboard tns = null)
    {
        SetNextStoryboard();
        PlayStoryboard();
        if (tns != null && tns.m_cb != null)
        {
            tns.m_cb.Invoke();
        }
    }

    /// <summary>
    /// Pauses only for Level_Pause; any other state unpauses.
    /// </summary>
    private void TriggerSetGameState(CutSceneTriggeredData_SetGameState tsgs)
    {
        PauseGame(tsgs.m_state == GameState.ELevelStateType.Level_Pause);
        if(tsgs.m_cb != null)
        {
            tsgs.m_cb.Invoke();
        }
    }

    /// <summary>
    /// Starts guide step tnpg.m_id and records it in m_guides. Dictionary.Add throws if the same id
    /// is started twice before Reset clears the map. The camera shadow is shown last and is hidden
    /// again by the click handlers that end the guide.
    /// </summary>
    private void TriggerNewPlayerGuide(CutSceneTriggeredData_NewPlayerGuide tnpg)
    {

        NewPlayerGuideStep npgs = new NewPlayerGuideStep();
        npgs.Init(new ResGuideID(0, 0), tnpg.m_id, 0, true, "6");
        npgs.Execute();
        if (m_guides == null)
        {
            m_guides = new Dictionary<int, NewPlayerGuideStep>();
        }
        m_guides.Add(tnpg.m_id, npgs);

        if (tnpg.m_cb != null)
        {
            tnpg.m_cb.Invoke();
        }

        // Guide 50007 also gets a synthetic click on newplayerguidemaskbtn five seconds later,
        // which the empty-name ClickUI step of storyboard 7 accepts.
        if (tnpg.m_id == 50007)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                if (!CheckIsInCutScene())
                {
                    return;
                }

                EventSys.Instance.AddEvent(EEventType.CutSceneTrigger, CutSceneTriggerType.ClickUI, new CutSceneTriggerData_ClickUI("newplayerguidemaskbtn"));
            }, 5);
        }

        // Shown after the callback, so a callback that hides the shadow is overridden.
        SetCameraShadow(true);
    }

    private void TriggerCloseWindow(CutSceneTriggeredData_CloseWindow tcw)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(tcw.m_window, false);

        if (tcw.m_cb != null)
        {
            tcw.m_cb.Invoke();
        }
    }

    /// <summary>
    /// A new call replaces any bullet time in progress; the scale stays until UpdateBulletTime sees
    /// the duration pass on GameRoot.m_gameTime.
    /// </summary>
    public void TriggerBulletTime(CutSceneTriggeredData_BulletTime btd)
    {
        m_isStartBulletTime = true;
        m_bulletTimeStart = GameRoot.m_gameTime;
        Time.timeScale = btd.m_data.m_scale;
        m_bulletTimeDuration = btd.m_data.m_duration;
    }

    /// <summary>
    /// Resolves a name to an object and caches it. It fails outside the cut scene or for a null
    /// name. The search order is the cache, children of AutoAdd, children of storyboard while it
    /// still exists, then GameObject.Find, which only sees active objects. If all of these miss and
    /// the name has a monster record, the monster is created on demand.
    /// </summary>
    private bool GetGameObject(string goName, out GameObject go)
    {
        if(!CheckIsInCutScene())
        {
            go = null;
            return false;
        }

        if(goName == null)
        {
            go = null;
            return false;
        }

        if(m_gos == null)
        {
            m_gos = new Dictionary<string, GameObject>();
        }

        if(m_gos.TryGetValue(goName, out go))
        {
            return true;
        }

        // AutoAdd is searched before the storyboard markers, so a spawned object hides a marker of
        // the same name.
        Transform trans = TortaDorUITools.GetTrans(m_autoAddTrans, goName);
        if(trans == null && m_storyboardTrans != null)
        {
            trans = TortaDorUITools.GetTrans(m_storyboardTrans, goName);
        }
        if(trans == null)
        {
            go = GameObject.Find(goName);
        }
        else
        {
            go = trans.gameObject;
        }
        
        // Creates the monster from its record when nothing in the scene has this name; its pose is
        // the one stored in that record.
        if(go == null)
        {
            CutSceneMonsterData md;
            if(!m_monsterDatas.TryGetValue(goName, out md))
            {
                return false;
            }
            go = AddMonsterObject(md.m_id, md.m_lv, md.m_type, md.m_talkID, md.m_resName, md.m_goName, md.m_parentName, md.m_pos, md.m_rot, md.m_scale);
            if(go == null)
            {
                return false;
            }
        }

        // Checked first because AddMonsterObject caches the name itself through AddGameObject, and
        // a second Add would throw.
        if(!m_gos.ContainsKey(goName))
        {
            m_gos.Add(goName, go);
        }
        return true; 
    }

    /// <summary>
    /// Creates or reuses the object, sets up its animator and AnimMgr, turns off mesh transparency,
    /// builds MonsterData from id and level, and attaches AI aimed at the player: the long monster
    /// gets DragonAIController, and others get a melee or boss controller chosen by md.m_aiType. A
    /// talkID of 0 means no chat line.
    /// </summary>
    private GameObject AddMonsterObject(int id, int lv, RessType type, int talkID, string resName, string goName, string parentName, Vector3 pos, Vector3 rot, Vector3 scale)
    {
        if (!Instance.CheckIsInCutScene())
        {
            return null;
        }

        GameObject go = AddGameObject(type, resName, goName, parentName, pos, rot, scale);
        if(go == null)
        {
            return null;
        }
        // AddGameObject already set up monster prefabs; this call applies the All animator type
        // again.
        TortaDorTools.InitMonsterAnimator(go, resName, PlayerAnimatorType.All);
        if (go.GetComponent<AnimMgr>() == null)
        {
            go.AddComponent<AnimMgr>().Init();
        }

        Transform meshTrans = TortaDorUITools.GetTrans(go.transform, "MeshRenderer");
        if(meshTrans != null)
        {
            // StartTransparent(false) is called on the ShaderController of the MeshRenderer child.
            ShaderController sc = TortaDorTools.GetOrAddComponent<ShaderController>(meshTrans.gameObject);
            sc.StartTransparent(false);
        }

        MonsterData md = new MonsterData(id, lv);

        if (id == m_julingshenID)
        {
            CharacterController cc = go.GetComponent<CharacterController>();
            if (cc != null)
            {
                // Example: a CharacterController height of 2.5 becomes 2.0.
                cc.height = cc.height * 0.8f;
            }
        }

        if (id == m_longID)
        {
            // The player must resolve for a target to be set; otherwise the controller is added
            // without one.
            DragonAIController dac = TortaDorTools.GetOrAddComponent<DragonAIController>(go);
            GameObject player;
            if (GetGameObject(m_playerName, out player))
            {
                dac.SetCurTarget(player);
            }
        }

        else
        {
            switch(md.m_aiType)
            {
                case (int)CharacterRecord.AITYPE.GROUND_MELEE:
                    {
                        MeleeAIController mac = TortaDorTools.GetOrAddComponent<MeleeAIController>(go);
                        GameObject player;
                        if (GetGameObject(m_playerName, out player))
                        {
                            mac.SetCurTarget(player);
                        }
                    }
                    break;
                case (int)CharacterRecord.AITYPE.BOSS_NORMAL:
                    {
                        BossAIController bac = TortaDorTools.GetOrAddComponent<BossAIController>(go);
                        GameObject player;
                        if (GetGameObject(m_playerName, out player))
                        {
                            bac.SetCurTarget(player);
                        }
                    }
                    break;
            }
        }

        CMonster monster = TortaDorTools.GetOrAddComponent<CMonster>(go);

        // A nonzero talkID marks the monster as chatting and loads its text; GetMonsterTalkID
        // returns nonzero only for four wave slots.
        md.m_willChat = (talkID != 0);
        if(md.m_willChat)
        {
            md.m_chatContent = TextData.GetText(talkID);
        }
        monster.Init(md, 0, 0, false, 0f, -1);

        if (id == m_longID)
        {
            // Set after Init, so these 9999 values replace whatever Init gave the long monster.
            monster.m_monsterData.m_maxPABodyValue = 9999;
            monster.m_monsterData.m_currentPABodyValue = monster.m_monsterData.m_maxPABodyValue;
            monster.m_monsterData.m_hit = 9999;
        }

        return go;
    }

    /// <summary>
    /// When TortaDorTools.CheckLoadAllAB is true, the object is created only after its asset
    /// finishes loading asynchronously; otherwise it is created right away.
    /// </summary>
    public void CreateGameObject(RessType type, string resName, string goName, string parentName, Vector3 pos, Vector3 rot, Vector3 scale, bool needSetTransForm = true)
    {
        if (!Instance.CheckIsInCutScene())
        {
            return;
        }

        GameObject go = null;
        if (TortaDorTools.CheckLoadAllAB())
        {
            CABItemLoad itemLoad = new CABItemLoad(new RessKey(type, resName), RessStorgeType.RST_Never);
            List<CABItemLoad> itemLoads = new List<CABItemLoad>();

            itemLoads.Add(itemLoad);
            CABLoadSys.Instance.StartLoadAync(itemLoads, () => {
                go = AddGameObject(type, resName, goName, parentName, pos, rot, scale, needSetTransForm);
            });
        }
        else
        {
            go = AddGameObject(type, resName, goName, parentName, pos, rot, scale, needSetTransForm);
        }

    }

    /// <summary>
    /// If the name is already cached, the existing object is reactivated, reparented and moved
    /// instead of instantiated, so repeated spawns of one name share one object. New objects get
    /// their world pose first and their parent afterwards; setting transform.parent keeps the world
    /// pose, so callers that need a pose relative to the parent set local values afterwards.
    /// </summary>
    private GameObject AddGameObject(RessType type, string resName, string goName, string parentName, Vector3 pos, Vector3 rot, Vector3 scale, bool needSetTransForm = true)
    {
        if (!Instance.CheckIsInCutScene())
        {
            return null;
        }

        GameObject go;
        if (m_gos.TryGetValue(goName, out go))
        {
            TortaDorUITools.SetActive(go.transform, true);

            GameObject parentGO;
            if (GetGameObject(parentName, out parentGO))
            {
                go.transform.parent = parentGO.transform;
            }
            SetTransform(goName, pos, rot, scale);

            return go;
        }

        go = ResourceMgr.GetInstantiateAsset(type, resName, RessStorgeType.RST_Never, false) as GameObject;
        if (go == null)
        {
            return null;
        }
        
        go.name = goName;
        // qitiandasheng's prefab gets the CutScene animator type; every other monster prefab gets
        // All.
        if (type == RessType.RT_MonsterPrefab)
        {
            if (resName == m_qitiandashengResName)
            {
                TortaDorTools.InitMonsterAnimator(go, resName, PlayerAnimatorType.CutScene);
            }
            else
            {
                TortaDorTools.InitMonsterAnimator(go, resName, PlayerAnimatorType.All);
            }
            
        }

        TortaDorUITools.SetActive(go.transform, true);
        // Callers that pass false set a local pose themselves after parenting, as SetCameraShadow
        // does.
        if (needSetTransForm)
        {
            SetTransform(go.transform, pos, rot, scale);
        }

        if (m_gos == null)
        {
            m_gos = new Dictionary<string,GameObject>();
        }
        m_gos.Add(goName, go);

        if(parentName == null)
        {
            return go;
        }

        GameObject parent;
        if(GetGameObject(parentName, out parent))
        {
            go.transform.parent = parent.transform;
        }

        return go;
    }

    /// <summary>
    /// Creates an empty object named boxName whose size becomes its local scale, caches it and
    /// parents it; Dictionary.Add throws if the name is already cached.
    /// </summary>
    private GameObject AddBoxCollider(string boxName, string parentName, Vector3 pos, Vector3 rot, Vector3 size)
    {
        GameObject go = new GameObject(boxName);

        SetTransform(go.transform, pos, rot, size);

        if (m_gos == null)
        {
            m_gos = new Dictionary<string, GameObject>();
        }
        m_gos.Add(boxName, go);

        if (parentName == null)
        {
            return go;
        }

        GameObject parent;
        if (GetGameObject(parentName, out parent))
        {
            go.transform.parent = parent.transform;
        }

        return go;
    }

    /// <summary>
    /// Does nothing if the name cannot be resolved, including outside the cut scene.
    /// </summary>
    private void SetTransform(string goName, Vector3 pos, Vector3 rot, Vector3 scale)
    {
        GameObject go;
        if(!GetGameObject(goName, out go))
        {
            return;
        }
        SetTransform(go.transform, pos, rot, scale);
    }

    /// <summary>
    /// Position and rotation are set in world space, scale in local space.
    /// </summary>
    private void SetTransform(Transform trans, Vector3 pos, Vector3 rot, Vector3 scale)
    {
        trans.position = pos;
        trans.eulerAngles = rot;
        trans.localScale = scale;
    }

    /// <summary>
    /// Wakes the four wave-1 monsters, shows the attack button and plays voice s003, at most once
    /// per CutSceneSys instance because m_doS3Action_1 is never cleared.
    /// </summary>
    private void dian8()
    {
        if(m_doS3Action_1)
        {
            return;
        }
        m_doS3Action_1 = true;

        EnableMonster("tianbing_1_1", true);
        EnableMonster("tianbing_1_2", true);
        EnableMonster("tianbing_1_3", true);
        EnableMonster("tianbing_1_4", true);

        m_showAttack = true;
        EventSys.Instance.AddEvent(EEventType.CutScenePlayBtn, 0, true);

        PlayVoice(GuideSoundType.s003);
    }

    /// <summary>
    /// Gives the player a demo profile at level m_cutscenePlayerLevel (60) and the tutorial skill
    /// tree for the current weapon set, refreshes combos and preloads that tree's effects. The
    /// Player object must exist, or m_player is null and this throws.
    /// </summary>
    private void InitPlayerData()
    {
        m_player.GetComponent<CPlayer>().CutSceneSetPlayerData(new PlayerData("demo_player", m_cutscenePlayerLevel, true, 0), GameState.m_currentGameType);
        Creature creature = m_player.GetComponent<Creature>();
        creature.m_creatureData.m_skill_tree_list = PSkillSys.Instance.GenTutorialSkills(m_curWeaponSet);
        CComboMgr.RefreshData(creature.m_creatureData.m_skill_tree_list);
        CPreloadSys.Instance.PreloadPlayerFX(m_curWeaponSet, creature.m_creatureData.m_skill_tree_list, RessStorgeType.RST_Never);
    }

    /// <summary>
    /// Only four slots have a line: wave 1 monsters 1 and 3, wave 2 monster 4 and wave 3 monster 2.
    /// Every other slot returns 0, which AddMonsterObject treats as no chat. Example:
    /// GetMonsterTalkID(2, 4) returns a line id, while GetMonsterTalkID(2, 3) returns 0.
    /// </summary>
    private int GetMonsterTalkID(int wave, int index)
    {
        int talkID = 0;
        if (wave == 1)
        {
            if (index == 1)
            {
                talkID = 590091;
            }
            else if (index == 3)
            {
                talkID = 590092;
            }
        }
        else if (wave == 2)
        {
            if (index == 4)
            {
                talkID = 590093;
            }
        }
        else if (wave == 3)
        {
            if (index == 2)
            {
                talkID = 590094;
            }
        }

        return talkID;
    }

    /// <summary>
    /// Registers wave 1 at the born pose, then loads the wave's prefab and animator controller
    /// asynchronously and creates the monsters, disabled, once loading ends; storyboard 3 later
    /// moves them to their markers.
    /// </summary>
    private void InitMonsters1()
    {
        List<string> list = new List<string>();

        List<CABItemLoad> itemLoads = new List<CABItemLoad>();
        CutSceneTriggeredData_CreateMonster ms = new CutSceneTriggeredData_CreateMonster();
        for (int i = 1; i <= 4; i++)
        {
            string goName = "tianbing_1_" + i;
            CutSceneMonsterData md = new CutSceneMonsterData( 
                m_tianbing1ID,
                m_tianbingLv1,
                goName,
                m_bornPos,
                m_bornRot,
                m_bornScale,
                GetMonsterTalkID(1, i),
                m_tianbing1ResName,
                RessType.RT_MonsterPrefab,
                "AutoAdd");
            ms.AddMonster(md);
            AddMonsterData(md);
        }
        // All four monsters share one resource name, so it is listed once and loaded once.
        list.Add(m_tianbing1ResName);

        for (int i = 0; i < list.Count; i++)
        {
            string animatorName = TortaDorTools.GetMosnterAnimatorName(list[i], PlayerAnimatorType.All);
            CABItemLoad itemLoad1 = new CABItemLoad(new RessKey(RessType.RT_MonsterPrefab, list[i]), RessStorgeType.RST_Never);
            CABItemLoad itemLoad2 = new CABItemLoad(new RessKey(RessType.RT_MonsterUIController, animatorName), RessStorgeType.RST_Never);
            
            itemLoads.Add(itemLoad1);
            itemLoads.Add(itemLoad2);
        }

        // The monsters are created only in the load callback; a lookup before then finds the
        // record in m_monsterDatas and creates the monster itself.
        CABLoadSys.Instance.StartLoadAync(itemLoads, () => {
            TriggerCreateMonster(ms);
        });
    }

    /// <summary>
    /// Called when combat starts in storyboard 3. Names already registered while storyboard 3 was
    /// built keep those records, because AddMonsterData keeps the first one. The objects created
    /// here at the born pose are reused and moved by the later CreateMonster and CreateObject steps
    /// through AddGameObject's cache.
    /// </summary>
    private void InitMonsters2()
    {
        List<CABItemLoad> itemLoads = new List<CABItemLoad>();
        List<string> list = new List<string>();
        CutSceneTriggeredData_CreateMonster ms = new CutSceneTriggeredData_CreateMonster();
        list.Add(m_tianbing1ResName);

        for (int i = 1; i <= 6; i++)
        {
            string goName = "tianbing_2_" + i;
            CutSceneMonsterData md = new CutSceneMonsterData( 
                m_tianbing2ID,
                m_tianbingLv2,
                goName,
                m_bornPos,
                m_bornRot,
                m_bornScale,
                GetMonsterTalkID(2, i),
                m_tianbing1ResName,
                RessType.RT_MonsterPrefab,
                "AutoAdd");
            ms.AddMonster(md);
            AddMonsterData(md);
        }

        for (int i = 1; i <= 4; i++)
        {
            string goName = "tianbing_3_" + i;
            CutSceneMonsterData md = new CutSceneMonsterData( 
                m_tianbing3ID,
                m_tianbingLv3,
                goName,
                m_bornPos,
                m_bornRot,
                m_bornScale,
                GetMonsterTalkID(3, i),
                m_tianbing1ResName,
                RessType.RT_MonsterPrefab,
                "AutoAdd");
            ms.AddMonster(md);
            AddMonsterData(md);
        }

        CutSceneMonsterData md2 = new CutSceneMonsterData(
            m_longID,
            m_longLv,
            m_longName,
            m_bornPos,
            m_bornRot,
            m_bornScale,
            0,
            m_longResName,
            RessType.RT_MonsterPrefab,
            "AutoAdd");
        ms.AddMonster(md2);
        AddMonsterData(md2);
        list.Add(m_longResName);

        CutSceneMonsterData md3 = new CutSceneMonsterData(
            m_julingshenID, 
            m_julingshenLv, 
            m_julingshenName, 
            m_bornPos, 
            m_bornRot,
            m_bornScale,
            0,
            m_julingshenResName,
            RessType.RT_MonsterPrefab,
            "AutoAdd");
        ms.AddMonster(md3);
        AddMonsterData(md3);
        list.Add(m_julingshenResName);

        CutSceneTriggeredData_CreateObject os = new CutSceneTriggeredData_CreateObject();
        CutSceneObjectData md4 = new CutSceneObjectData(
            m_qitiandashengName, 
            m_bornPos, 
            m_bornRot, 
            m_bornScale,
            m_qitiandashengResName,
            RessType.RT_MonsterPrefab,
            "AutoAdd");
        os.AddObject(md4);
        list.Add(m_qitiandashengResName);
        
        // Each of the four resource names adds two loads, the prefab and its animator controller,
        // giving eight loads in all.
        for(int i = 0; i < list.Count; i++)
        {
            string animatorName = TortaDorTools.GetMosnterAnimatorName(list[i], PlayerAnimatorType.All);
            CABItemLoad itemLoad1 = new CABItemLoad(new RessKey(RessType.RT_MonsterPrefab, list[i]), RessStorgeType.RST_Never);
            CABItemLoad itemLoad2 = new CABItemLoad(new RessKey(RessType.RT_MonsterUIController, animatorName), RessStorgeType.RST_Never);

            itemLoads.Add(itemLoad1);
            itemLoads.Add(itemLoad2);
        }

        // qitiandasheng is created as a plain object, not a monster, so it has no record in
        // m_monsterDatas.
        CABLoadSys.Instance.StartLoadAync(itemLoads, () => {
            TriggerCreateMonster(ms);
            TriggerCreateObject(os);
        });
    }

    /// <summary>
    /// Pausing posts GamePause true with the inverse flag for UI_Msg_LevelLimitTimePause, sets
    /// Level_Pause and freezes qitiandasheng's Animator; unpausing reverses each step.
    /// qitiandasheng is only looked up here, never created, since it has no monster record.
    /// </summary>
    private void PauseGame(bool pause)
    {
        EventSys.Instance.AddEventNow(EEventType.GamePause, pause);
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, !pause);

        if (pause)
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause);
            GameObject qitiandasheng;
            if (GetGameObject(m_qitiandashengName, out qitiandasheng))
            {
                qitiandasheng.GetComponent<Animator>().speed = 0f;
            }
        }
        else
        {
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
            GameObject qitiandasheng;
            if (GetGameObject(m_qitiandashengName, out qitiandasheng))
            {
                qitiandasheng.GetComponent<Animator>().speed = 1f;
            }
        }
    }

    /// <summary>
    /// Shows or hides a named object; names that do not resolve are ignored.
    /// </summary>
    private void ActiveGameObject(string goName, bool active)
    {
        GameObject go;
        if (!GetGameObject(goName, out go))
        {
            return;
        }

        TortaDorUITools.SetActive(go.transform, active);
    }

    /// <summary>
    /// Records how to create a monster by name. A name that is already registered keeps its first
    /// record, and the new one is dropped.
    /// </summary>
    private void AddMonsterData(CutSceneMonsterData md)
    {
        if(m_monsterDatas == null)
        {
            m_monsterDatas = new Dictionary<string, CutSceneMonsterData>();
        }

        CutSceneMonsterData data;
        if (m_monsterDatas.TryGetValue(md.m_goName, out data))
        {
            data = md;
            return;
        }

        m_monsterDatas.Add(md.m_goName, md);
    }

    private void EnableMonster(string monsterName, bool enableMonster)
    {
        GameObject go = null;
        if(GetGameObject(monsterName, out go))
        {
            EnableMonster(go, enableMonster);
        }
    }

    /// <summary>
    /// Turns FightLogic and Creature on or off together; either component may be missing.
    /// </summary>
    private void EnableMonster(GameObject go, bool enableMonster)
    {
        if (go != null)
        {
            FightLogic fl = go.GetComponent<FightLogic>();
            if (fl != null)
            {
                fl.enabled = enableMonster;
            }

            Creature creature = go.GetComponent<Creature>();
            if (creature != null)
            {
                creature.enabled = enableMonster;
            }
        }
    }

    /// <summary>
    /// Clears the named object's current attack and plays idle through its PlayerController, and
    /// does nothing if either is missing.
    /// </summary>
    private void ClearCreatureAttack(string name)
    {
        GameObject go;
        if (!GetGameObject(name, out go))
        {
            return;
        }
        PlayerController playerController = go.GetComponent<PlayerController>();
        if (playerController == null)
        {
            return;
        }
        playerController.ClearCurAttack();
        playerController.m_animMgr.PlayIdle(1);
    }

    /// <summary>
    /// Only the false case acts: it sets the Creature idle and clears the current attack.
    /// </summary>
    private void EnablePlayerMove(string name, bool enable)
    {
        GameObject go;
        if (!GetGameObject(name, out go))
        {
            return;
        }
        Creature creature = go.GetComponent<Creature>();
        if (creature == null)
        {
            return;
        }
        if (!enable)
        {
            creature.CreatureState = Creature.CreatureGameState.CGS_Idle;

            PlayerController playerController = go.GetComponent<PlayerController>();
            if (playerController == null)
            {
                return;
            }

            playerController.ClearCurAttack();
        }
    }

    /// <summary>
    /// Says whether a skill button may show. Defense, special 1 to 3, attack and peerless follow
    /// their flags, special 4 never shows, and any other index shows.
    /// </summary>
    public bool CanShowSkillBtn(int btnIndex)
    {
        if (btnIndex == (int)ESkillButtonType.Defense)
        {
            return m_showDefense;
        }

        if (btnIndex == (int)ESkillButtonType.Special_1)
        {
            return m_showSkill1;
        }

        if (btnIndex == (int)ESkillButtonType.Special_2)
        {
            return m_showSkill2;
        }

        if (btnIndex == (int)ESkillButtonType.Special_3)
        {
            return m_showSkill3;
        }

        if (btnIndex == (int)ESkillButtonType.Att)
        {
            return m_showAttack;
        }

        if (btnIndex == (int)ESkillButtonType.Peerless)
        {
            return m_showPeerless;
        }

        if (btnIndex == (int)ESkillButtonType.Special_4)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Moves one storyboard forward, dropping the current one's queued events and timers.
    /// </summary>
    public void NextSB()
    {
        Skip(1);
    }

    /// <summary>
    /// Moves one storyboard back, dropping the current one's queued events and timers.
    /// </summary>
    public void PrevSB()
    {
        Skip(-1);
    }

    /// <summary>
    /// Each call flips between pausing and resuming through PauseGame.
    /// </summary>
    public void PauseSB()
    {
        if (m_setPause)
        {
            PauseGame(false);
        }
        else
        {
            PauseGame(true);
        }

        m_setPause = !m_setPause;
    }

    /// <summary>
    /// Returns -1 when no storyboard is current.
    /// </summary>
    public int GetCutStoryBoardIndex() 
    {
        if (m_curStoryboardData == null)
        {
            return -1;
        }

        return m_curStoryboardData.m_index;
    }

    GameObject m_cameraShadow;
    /// <summary>
    /// Created on first show under Main Camera with a fixed local pose and reused afterwards;
    /// hiding it before it exists does nothing.
    /// </summary>
    private void SetCameraShadow(bool set)
    {
        if (set)
        {
            if (m_cameraShadow == null)
            {
                // needSetTransForm is false, so the pose passed here is ignored and the local
                // values below apply after parenting.
                m_cameraShadow = AddGameObject(RessType.RT_SkillItem, "camera_shadow", "camera_shadow", "Main Camera", Vector3.zero, Vector3.zero, Vector3.zero, false);
                m_cameraShadow.transform.localPosition = new Vector3(0.62f, -0.99f, 1.67f);
                m_cameraShadow.transform.localEulerAngles = new Vector3(-43.71146f, 153.74f, -140.0748f);
                m_cameraShadow.transform.localScale = new Vector3(100, 1, 100);
            }
        }
        else
        {
            if (m_cameraShadow == null)
            {
                return;
            }
        }

        TortaDorUITools.SetActive(m_cameraShadow.transform, set);
    }

    /// <summary>
    /// Toggles the player's MeshRenderer, Root_node and shadow children rather than the player
    /// object, so the player's own components stay active; all three children must exist.
    /// </summary>
    private void ActivePlayer(bool active)
    {
        GameObject player;
        if (GetGameObject(m_playerName, out player))
        {
            NGUITools.SetActive(TortaDorUITools.GetTrans(player.transform, "MeshRenderer").gameObject, active);
            NGUITools.SetActive(TortaDorUITools.GetTrans(player.transform, "Root_node").gameObject, active);
            NGUITools.SetActive(TortaDorUITools.GetTrans(player.transform, "shadow").gameObject, active);
        }
    }

    /// <summary>
    /// Spawns or reuses the m_suduxian_02 effect and attaches it to the current window's camera on
    /// that camera's layer. Two seconds later it is hidden and moved under m_fxTrans, and the next
    /// call reuses the cached object.
    /// </summary>
    private void AddFX_Huangguang()
    {
        GameObject fx = AddGameObject(RessType.RT_SkillItem, m_suduxian_02, m_suduxian_02, null, Vector3.zero, Vector3.zero, Vector3.one);
        WindowRoot cutScene_UI = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if(cutScene_UI != null)
        {
            // The parent is set before the local pose, so the values are relative to the window
            // camera.
            fx.transform.parent = cutScene_UI.m_cameraStruct.m_camera.transform;
            fx.transform.localPosition = Vector3.zero;
            fx.transform.localEulerAngles = Vector3.zero;
            fx.transform.localScale = Vector3.one;
            TortaDorTools.SetLayerRecursive(fx.transform, cutScene_UI.m_cameraStruct.m_layer);
            TortaDorUITools.SetActive(fx.transform, true);

            CCutSceneTimer.instance.AddTimerEventByLeftTime(() =>
            {
                TortaDorUITools.SetActive(fx.transform, false);
                fx.transform.parent = m_fxTrans;
            }, 2);
        }
        // Adds to the preload list after InitAsset has already run; the list is cleared at the
        // next InitCutSceneData.
        m_loadfxList.Add(m_suduxian_02);
    }

    /// <summary>
    /// True only while the secondary set (5) is active.
    /// </summary>
    public bool CheckUseSecondaryWeapon()
    {
        return (m_curWeaponSet != 0 && m_curWeaponSet == m_secondaryWeaponSet) ? true : false;
    }

    /// <summary>
    /// Plays a guide voice and passes cb to PlayGuideSound; by default it also shows a subtitle for
    /// the duration PlayGuideSound returns.
    /// </summary>
    private void PlayVoice(GuideSoundType type,bool needSubtitle = true,System.Action cb = null)
    {
        // The subtitle text id is 590800 + (int)type - 24; for example, an enum value of 30 gives
        // 590806.
        int wordID = 590800 + (int)type - 23 - 1;
		float time = 0.0f;
		time = SoundManager.instance.PlayGuideSound(type, cb);
        if (needSubtitle)
        {
			TriggerSubtitle(new CutSceneTriggeredData_Subtitle(new CutSceneSubtitleData((EnumText)wordID, time, false, 1)));
        }
    }

    /// <summary>
    /// True only while the root state is GameState and the game type is TYPE_CutScene. Delayed
    /// callbacks check it so that they do nothing once the cut scene has been left.
    /// </summary>
    public bool CheckIsInCutScene()
    {
        return GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_CutScene;
    }

    /// <summary>
    /// Set by dian8 on its first call and never cleared, so wave 1 is woken only once.
    /// </summary>
    private bool m_doS3Action_1 = false;
}
