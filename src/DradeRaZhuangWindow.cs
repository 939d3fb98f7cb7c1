/*
 * Drives the main in-scene HUD for the main city, guild territory and real-time battle states,
 * switching between a combat root and a leisure root through ChangeState. CreateWindow registers
 * the event handlers, resolves UI nodes in SetUIElement and only then creates the CombatUIControl
 * that Update and many handlers use. Most refreshes are triggered by EventSys events; the task
 * list is rebuilt by a one-at-a-time coroutine into a scroll view, and rows whose text changes
 * with time are kept in m_needUpdateTasks and ticked once a second. Name labels for players, king
 * statues, real-time monsters and head-label players live in keyed dictionaries and are
 * repositioned every frame in battle. Team, team-dungeon, voice-chat, chat-bubble, target-panel
 * and medicine parts share the same window and are toggled by the same event flow.
 */
using UnityEngine;
using System.Collections;
using tortador;
using System.Collections.Generic;
using zenrelin;
using System;
using ProtoBuf;
using System.Text;

/// <summary>
/// Main scene window; GameRoot's current state type decides the layout and which handlers apply, so
/// the same instance serves city, guild territory and battle scenes.
/// </summary>
public class DradeRaZhuangWindow : SceneBaseWindow
{
    public float m_navDelay = 0.8f;
    //任务相关
    List<Transform> m_nameTrans = new List<Transform>();
    public static DradeRaZhuangWindow Instance;
    // 玩家窗口状态
    public MainWindowState m_windowState = MainWindowState.Leisure;
    // 玩家附近的npc id
    private object m_nearObjId = 0;
    // 玩家附近的npc name
    private string m_nearObjName = "";

    //是否锁住互动按钮 对话 采集
    private bool m_isLockActBtn = false;

    // 继续移动倒计时
    private float m_continueNavDelay = 3.0f;

    //主窗口父节点
    private GameObject m_PlayerNameGO;
    /// <summary>
    /// Root of the combat layout ("country_field"); the combat and leisure refreshes each activate
    /// one of this and m_leisureRoot and hide the other.
    /// </summary>
    private Transform m_combatRoot;
    private Transform m_leisureRoot;

    /// <summary>
    /// Single shared button for area triggers; OnColliderArea renames it and swaps sprite and label
    /// per area config, and RestoreObjectActBtn shows it only while m_triggerBtnData is set.
    /// </summary>
    public Transform m_triggerBtn { get; private set; }

    // 任务滑动形式
    private Transform m_taskScrollViewRootNode;
    /// <summary>
    /// Created lazily by InitTaskScrollView from the delayed coroutine, so it stays null until the
    /// first task rebuild runs; on close it is cleared but the object is kept.
    /// </summary>
    private TortaDorScollView m_taskScrollView = null;
    /// <summary>
    /// One construct built from the "taskitem" template with a 228-wide cell; every task row is a
    /// copy of it.
    /// </summary>
    private List<CScrollConstruct> m_taskScrollViewCS = null;

    private CombatUIControl _m_UICtrl;
    /// <summary>
    /// Created in CreateWindow after AddEventHandlers and SetUIElement; Update and several click
    /// handlers dereference it directly, so it must exist before the first frame.
    /// </summary>
    private CombatUIControl m_UICtrl
    {
        get { return _m_UICtrl; }
        set { _m_UICtrl = value; }
    }

    /// <summary>
    /// Task rows whose text changes with time, as (row, task) pairs; filled by
    /// CheckIfTaskNeedUpdate while rows are drawn, ticked by UpdateTask once per second, and
    /// cleared before each full rebuild.
    /// </summary>
    private List<KeyValuePair<Transform, TaskStatus>> m_needUpdateTasks = new List<KeyValuePair<Transform, TaskStatus>>();

    /// <summary>
    /// None means nothing to interact with; the lock handler and RestoreObjectActBtn only show
    /// m_actBtn when this is not None.
    /// </summary>
    private SceneObjectType m_nearObjType;

    /// <summary>
    /// Guards StartContinueCrossSceneNav so it runs once per opening; InitWindow resets it when the
    /// window closes.
    /// </summary>
    private bool m_isNaved = false;

    private int m_nameRootLayer = -1;

    /// <summary>
    /// DelayShowTaskScrollView waits while this anchor component is still enabled before building
    /// the task list.
    /// </summary>
    private UIAnchor m_taskAnchor;

    /// <summary>
    /// Debounce timer for full task refreshes: zero or below means idle, OnRefreshTask sets it to
    /// 0.3 and LateUpdate counts it down, calling RefreshTask when it reaches zero; InitWindow sets
    /// -1 on close to drop a pending refresh.
    /// </summary>
    private float m_updateTaskTime = -1;

    /// <summary>
    /// False while the task panel is collapsed; RefreshTask and OnChangeTaskProgress do nothing
    /// then, and RefreshTaskScrollView also sets it false when there are no tasks.
    /// </summary>
    private bool m_taskRootOpen = true;

    /// <summary>
    /// Snapshot of m_taskRootOpen taken when the voice channel list is opened, so closing the list
    /// or picking a channel reopens the task panel only if it was open before.
    /// </summary>
    private bool m_oldTaskRootOpen = true;

    /// <summary>
    /// Local position of "noNamePos"; the voice button root moves here whenever no host name label
    /// is shown.
    /// </summary>
    private Vector3 m_voiceChatPos = Vector3.zero;

    // 玩家按钮根节点
    private Transform m_topRightTrans;
    /// <summary>
    /// These button transforms and the two below are looked up together on RefreshLeisureWindow's
    /// first pass, keyed on m_topRightTrans being null.
    /// </summary>
    private Transform m_shangmaTrans;
    private Transform m_settingBtnTrans;
    private Transform m_fishbtnTrans;
    private Transform m_fishbtnLabelTrans;
    private Transform m_teamfubenbtnTrans;

    // 交互生效按钮信息
    private Transform m_actBtn;
    /// <summary>
    /// Label child "name" of m_actBtn, showing m_nearObjName.
    /// </summary>
    private Transform m_actBtnName;

    // 开始任务倒计时
    private Coroutine m_taskShowCo = null;

    // 公会场景导航协程
    private Coroutine m_guildSceneNavCo = null;

    /// <summary>
    /// Transient progress popup; ShowTaskProgress shows it and hides it two seconds later.
    /// </summary>
    private Transform m_taskProgress;

    private Transform m_voiceChatRoot;
    private Transform m_teamRoot;
    /// <summary>
    /// Default width, replaced in SetUIElement by the "teamSelect" widget's width;
    /// OpenTeamFubenRoot doubles it and CloseTeamFubenRoot restores it.
    /// </summary>
    private int m_teamSelectBtnWidget = 103;
    private Transform m_teamFubenRoot;

    //左上角的顶部按钮::
    private List<Transform> m_topLeftBtnList = new List<Transform>();
    /// <summary>
    /// Channel slots "item1" to "item10" under the channel root, collected until the first missing
    /// name; SetupVoiceChat fills them.
    /// </summary>
    private List<Transform> m_voiceChatChannels = new List<Transform>();
    /// <summary>
    /// Grid origin for the top-left buttons; SetUIElement replaces it with the first listed
    /// button's local position.
    /// </summary>
    private Vector2 m_topleftBtnPos = new Vector2(-698, -34);
    /// <summary>
    /// Step between grid buttons: 75 to the right per column and 80 down per row, used by
    /// RefreshBtns.
    /// </summary>
    private Vector2 m_topLeftBtnOffset = new Vector2(75, -80);

#region 主界面左下角
    /// <summary>
    /// Reused by RefreshMiniMapCoord, which runs every frame, so the coordinate text is rebuilt in
    /// one buffer instead of by string concatenation.
    /// </summary>
    private StringBuilder m_sbCoord = new StringBuilder();
    private Transform _m_coordinatesTrans;
    /// <summary>
    /// Resolves "location/coordinates" on first use and caches it.
    /// </summary>
    private Transform m_coordinatesTrans
    {
        get
        {
            if (_m_coordinatesTrans == null)
            {
                _m_coordinatesTrans = GetTrans(GetTrans("location"), "coordinates");
            }
            return _m_coordinatesTrans;
        }
    }
#endregion

#region 锁定的目标

    /// <summary>
    /// Currently selected player; SetRefreshTargetState and SetSelectMonsterState keep at most one
    /// of this and m_selectMonsterCreature set.
    /// </summary>
    public CRTPVPPlayerData m_selectPlayerData;
    public Creature m_selectMonsterCreature;
    /// <summary>
    /// Target panel root, found on the first RefreshTarget. It is hidden by moving it to
    /// (10000,10000,10000) rather than deactivating it, and m_originalPos puts it back.
    /// </summary>
    private Transform m_targetRootTrans;
    /// <summary>
    /// The child transforms from here on are looked up lazily by the two RefreshTarget overloads
    /// and then reused.
    /// </summary>
    private Transform hpTrans;
    private Transform hpNumTrans;
    private Transform nameTrans;
    private Transform monsterLevel;
    private Transform iconTrans;
    private Transform lvTrans;
    private Transform stateTrans;
    private Transform countryTrans;
    private Transform buffTrans;
    private Transform zdlTrans;
    private Transform vipTrans;
    /// <summary>
    /// Panel position captured when the root is first found.
    /// </summary>
    private Vector3 m_originalPos = Vector3.zero;

    /// <summary>
    /// Object that currently carries the "fx_jiaoxiaguang" selection effect; AddTargetFx and
    /// ClearTarget detach the effect from it.
    /// </summary>
    private Transform m_lastTargetTrans = null;
    /// <summary>
    /// The first InitWindowDetail in GameState forces the combat layout and clears this; later
    /// calls keep whatever m_windowState holds.
    /// </summary>
    private bool m_isFirstInCountryBorder = true;
#endregion

#region 道具：金疮药

    /// <summary>
    /// 当前是不是(凤雏钓鱼)的完成状态
    /// </summary>
    public static int m_fishlook;
    /// <summary>
    /// 0 outside any area, 1 inside the fishing area, 2 inside the team dungeon area; ToFishPlace
    /// and ToTeamFubenPosition open the matching window directly when the player is already inside.
    /// </summary>
    private int m_isInArea = 0;
    /// <summary>
    /// ToFishPlace sets it true and installs a window listener that sets it false when any window
    /// opens; ShowOrHidenFishWindow then ignores one open request while it is false and m_fishlook
    /// is 1, and sets it back to true.
    /// </summary>
    private bool m_isNothingOpen = true;   //依稀记得是服务器那边数据有延迟就写了这个东西  
    /// <summary>
    /// Records entering or leaving the fishing area; entering while m_fishlook is 1, that is during
    /// a fishing navigation, raises the event that opens the fishing window.
    /// </summary>
    private void OnColliderFishArea(bool inArea)
    {
        if (!inArea)
        {
            SceneManager.Instance.IsFish = false;
            m_isInArea = 0;
        }
        else
        {
            //如果玩家在钓鱼区域---离开钓鱼区域后鱼界面自动关闭条件：允许自动关闭是false的类型 
            if(m_fishlook == 1)
            {
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_ShowFishHidenDradera, true);
            }
            SceneManager.Instance.IsFish = true;
            m_isInArea = 1;
        }
    }

    /// <summary>
    /// Entering the team dungeon area sets m_isInArea to 2, picks the best activity and opens the
    /// team window; fishing is turned off on both entry and exit.
    /// </summary>
    private void OnColliderTeamFubenArea(bool inArea)
    {
        if (!inArea)
        {
            m_isInArea = 0;
            SceneManager.Instance.IsFish = false;
        }
        else
        {
            SceneManager.Instance.IsFish = false;
            m_isInArea = 2;
            CTeamFuBenSys.Instance.SetBestActivityID();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true);
        }
    }

    /// <summary>
    /// Seconds left on the manual medicine cooldown; OnUseMedicine refuses while it is positive and
    /// sets it before sending its request, and UpdateCD counts it down each frame.
    /// </summary>
    private float m_medicineCD = 0;
    /// <summary>
    /// Item count read from the pack by InitMedicineItem.
    /// </summary>
    private int m_medicineNum = 0;
    private Transform m_medicineTrans;
    private Transform m_medicineCoverTrans;
    /// <summary>
    /// Cooldown set from the item's CD after an automatic use succeeds; UpdateCD counts it down.
    /// </summary>
    private float m_autoMedicineCD;
#endregion

#region 新功能开启提示
    /// <summary>
    /// Red-point icon under "switchover", found lazily by CheckRedPointInCombat.
    /// </summary>
    private Transform m_icoNewTrans;
#endregion

#region 任务

    /// <summary>
    /// Tasks shown in the list, in row order; SetTaskItem reads entry i for row i, and targeted
    /// refreshes replace single entries.
    /// </summary>
    private List<TaskStatus> m_tasksData;
    /// <summary>
    /// Row transforms returned by the scroll view for group 0, in the same order as m_tasksData.
    /// </summary>
    private List<Transform> m_tasksTransList;
    /// <summary>
    /// Task ID to row index, rebuilt while rows are drawn; used to redraw one row without a full
    /// rebuild.
    /// </summary>
    private Dictionary<int, int> m_tasksTransIndexDic = new Dictionary<int, int>();
    private int m_curTaskArrowPriority = int.MaxValue;

#endregion

    /// <summary>
    /// Name labels for other real players keyed by rid; AddPlayerInField fills it and Update
    /// repositions them.
    /// </summary>
    private TortaDorDictionary<long, FieldPlayerLabel> m_rtpvpNameLabels = new TortaDorDictionary<long, FieldPlayerLabel>(null, null);
    /// <summary>
    /// Labels for king statues, also keyed by rid but kept apart from the player map.
    /// </summary>
    private TortaDorDictionary<long, FieldPlayerLabel> m_kingStatueNameLabels = new TortaDorDictionary<long, FieldPlayerLabel>(null, null);
    /// <summary>
    /// Labels for real-time monsters keyed by RTObjectID.
    /// </summary>
    private TortaDorDictionary<RTObjectID, FieldMonsterLabel> m_rtMonsterNameLabels = new TortaDorDictionary<RTObjectID, FieldMonsterLabel>(null, null);
    /// <summary>
    /// Head labels for players, carried as FieldMonsterLabel and keyed by role rid.
    /// </summary>
    private TortaDorDictionary<long, FieldMonsterLabel> m_rtpvpHeadNameLabels = new TortaDorDictionary<long, FieldMonsterLabel>(null, null);
    #region 组队血条缓存
    /// <summary>
    /// One cached entry per child of the "teammate" node, built on the first SetAllTeammates call
    /// and reused afterwards.
    /// </summary>
    private List<TeammateTransData> m_teammateTransCacheList = new List<TeammateTransData>();
    /// <summary>
    /// Cached child transforms of one teammate slot; m_rid is the player shown, 0 for an empty
    /// slot, and UpdateTeammateItem matches changes by it.
    /// </summary>
    private class TeammateTransData
    {
        public Transform m_rootTrans;
        public Transform m_icoHead;
        public Transform m_icoLeader;
        public Transform m_nameLabel;
        public Transform m_lvLabel;
        public Transform m_stateLabel;
        public UISlider m_hpSlider;
        public long m_rid;
    }

    #endregion

    public enum DradeRaAutoType { None,ToFish,ToTeamFuben,ToTeamFubenOfPet}

    /// <summary>
    /// Pending navigation request for the leisure layout; RefreshLeisureWindow acts on it ten
    /// frames later and resets it to None, so each request runs once.
    /// </summary>
    public static DradeRaAutoType m_autoType = DradeRaAutoType.None;   //当跳转到是 钓鱼点，组队副本  此次跳转统一用该布尔

    // when windows open set allow multi touch , cloase false
    public override void InitWindow(bool open = true, int state = 0)
    {
        // On open the window reports step 4, starts cross-scene navigation once, re-shows the
        // interact and trigger buttons, allows multi-touch only in GameState and refreshes buff
        // icons; on close it releases combat UI state and cancels pending task work.
        InitCamera(open, true, 2);

        base.InitWindow(open, state);

        if (open)
        {
            CAccMgr.Instance.SendStep(4);
            if (!m_isNaved)
            {
                m_isNaved = true;
                SceneManager.Instance.StartContinueCrossSceneNav();
            }
            RestoreObjectActBtn();
            // Multi-touch is set only when the camera struct and its parts exist; GameState allows
            // it and every other state turns it off.
            if (m_cameraStruct != null && m_cameraStruct.m_uicamera != null && m_cameraStruct.m_trans != null)
            {
                m_cameraStruct.m_uicamera.allowMultiTouch = GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState;
            }
            if (m_UICtrl != null)
            {
                m_UICtrl.RefreshBuffIcon();
            }
            EventSys.Instance.AddEvent(EEventType.OpenedMainCity3DWindow);
        }
        else
        {
            m_isNaved = false;
            m_lastTargetTrans = null;

            if (m_UICtrl != null)
            {
                m_UICtrl.Release();
            }
            if (m_taskScrollView != null)
            {
                m_taskScrollView.Clear();
            }
            // Unless both memory-clearing flags are set, every coroutine on this component is
            // stopped. The two tracked handles are nulled in either path, because RefreshTask and
            // InitWindowDetail_GuildTerritory only start a coroutine when their handle is null,
            // and a stale handle would block them after reopening.
            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                StopAllCoroutines();
                m_taskShowCo = null;
                m_guildSceneNavCo = null;
            }
            if (m_taskShowCo != null)
            {
                StopCoroutine(m_taskShowCo);
                m_taskShowCo = null;
            }
            if (m_guildSceneNavCo != null)
            {
                StopCoroutine(m_guildSceneNavCo);
                m_guildSceneNavCo = null;
            }
            
            // Cancels a pending debounced task refresh so LateUpdate does not rebuild the list of
            // a closed window.
            m_updateTaskTime = -1;
        }
    }

    /// <summary>
    /// Set after the first pass so RefreshAnchorCamera runs once; it is set even when no camera was
    /// available, so later calls do nothing.
    /// </summary>
    private bool m_isInitAnchorCamera = false;
    /// <summary>
    /// 设置主窗口摄像机
    /// </summary>
    private void RefreshAnchorCamera()
    {
        if (m_isInitAnchorCamera) return;
        // Points every UIAnchor under the window at the window's own camera, when there is one.
        UIAnchor[] subUIAnchors = m_currentTrans.GetComponentsInChildren<UIAnchor>();
        for (int i = 0; i < subUIAnchors.Length; i++)
        {
            if (m_cameraStruct != null && m_cameraStruct.m_camera != null)
            {
                subUIAnchors[i].uiCamera = m_cameraStruct.m_camera;
            }
        }
        m_isInitAnchorCamera = true;
    }

    //按钮调整状态
    private void ChangeState()
    {
        // Main city and guild territory have no combat layout, so the toggle only shows a tip
        // there.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState
            || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            WindowRoot.ShowTips(TextData.GetText(1100022));
            return;
        }
        // Flips between the two layouts; any other MainWindowState value is left unchanged, but
        // the guide trigger below still runs.
        if (m_windowState == MainWindowState.Combat)
        {
            ChangeState(MainWindowState.Leisure);
        }
        else if (m_windowState == MainWindowState.Leisure)
        {
            ChangeState(MainWindowState.Combat);
        }
        TriggerNewPlayerGuideUIWindow();
    }

    private void ChangeState(MainWindowState state)
    {
        m_windowState = state;
        // Combat hides the leisure switch and shows the combat switch except inside a team
        // dungeon; skill backgrounds are set after the combat window is refreshed.
        if (state == MainWindowState.Combat)
        {
            SetActive(GetTrans("state_switch"), false);
            SetActive(GetTrans("state_switch1"), RealTimeTeamFubenSys.Instance.CurFightFubenMap == null);
            RefreshCombatWindow();
            m_UICtrl.InitSkillBg();
        }
        else if (state == MainWindowState.Leisure)
        {
            SetActive(GetTrans("state_switch"), true);
            SetActive(GetTrans("state_switch1"), false);
            RefreshLeisureWindow();
        }
        RefreshCommonWindow();
        EventSys.Instance.AddEvent(EEventType.ChangeMainWindowType, state);
    }

    /// <summary>
    /// 刷新通用窗口信息
    /// </summary>
	private void RefreshCommonWindow()
    {
        // Skipped entirely while the window is closed.
        if (m_open == false)
            return;

        RefreshPlayerInfo();
        RefreshExp();
        RefreshMiniMap();
        RefreshOpenFunction();
        ResetNeedUpdateHPPos();
        RefreshTopBar();
        RefreshBtns();
        RefreshKilledLabel();

        SetupVoiceChat();
        // When the team panel is marked as shown, OpenTeamRoot tries to display it; if it is still
        // not active, for example outside a valid team area, the flag is cleared and the task list
        // is refreshed instead, since RefreshTask returns early while the flag is set.
        if (TeamSys.Instance.ShowTeamRoot)
        {
            OpenTeamRoot();
            if (m_teamRoot == null || !m_teamRoot.gameObject.activeSelf)
            {
                TeamSys.Instance.ShowTeamRoot = false;
                RefreshTask();
            }
        }
        else
        {
            RefreshTask();
        }
    }
	
	private void RefreshKilledLabel()
	{
        // Shows the kill counter only when the country war system asks for the guard HP title; the
        // count reads "0" without war info.
        if (CountryWarSys.Instance.CheckShowGuardHPTitle())
        {
            SetActive(GetTrans("killed"), true);
            String txt = "0";
            if(CountryWarSys.Instance.WarInfo != null)
            {
                txt = CountryWarSys.Instance.WarInfo.kill_num.ToString();
            }
            SetLabel(GetTrans("killed_txt"), txt);
        }
        else
        {
            SetActive(GetTrans("killed"), false);
        }
    }

    private void InitDownloadBtn()
    {
        // The download button is hidden for prepublish and the listed regional builds, and when no
        // resource file is prepared.
        if (Version.Instance.CheckIsPrePublish() || Version.Instance.IsTWPlatform() || Version.Instance.IsSoutheastAsia())
        {
            SetActive(GetTrans("download_btn"), false);
            return;
        }
        if (!DownLoadSys.Instance.CheckIsPrepareResourceFile())
        {
            SetActive(GetTrans("download_btn"), false);
            return;
        }
        // Otherwise it stays visible until both the reward is claimed and the assets are ready.
        SetActive(GetTrans("download_btn"), !DownLoadSys.Instance.IsGetReward || !DownLoadSys.Instance.CheckIsAssetsReady());
    }

    private void RefreshBtns()
    {
        SetActive(GetTrans("ico_actenter"), OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.DailyActivity));
        InitDownloadBtn();
        bool isShowChaseLvl = ChaseLvlSys.Instance.CanChaseLvl();
        Transform chaseLvl = GetTrans("chaseLvl_btn");
        SetActive(chaseLvl, isShowChaseLvl);
        if (isShowChaseLvl)
        {
            SetActive(GetTrans(chaseLvl, "hint"), ChaseLvlSys.Instance.CheckRedPoint());
        }
        int column;
        // Screens narrower than 1.334:1 get two columns, wider ones three: 1024x768 gives 1.333
        // and two columns, 1920x1080 gives 1.78 and three.
        if (TortaDorWindowMgr.Instance.GetScreenWidth() / ((float)TortaDorWindowMgr.Instance.GetScreenHeight()) < 1.334f)
            column = 2;
        else
            column = 3;
        int count = 0;
        Vector3 pos = new Vector3(m_topleftBtnPos.x, m_topleftBtnPos.y,0);
        // Only active buttons take a slot, in m_topLeftBtnList order. With three columns and four
        // active buttons the positions are (x0,y0), (x0+75,y0), (x0+150,y0), then (x0,y0-80);
        // hidden buttons keep their old positions.
        for (int i = 0, imax = m_topLeftBtnList.Count; i < imax; ++i)
        {
            if (m_topLeftBtnList[i].gameObject.activeSelf)
            {
                m_topLeftBtnList[i].localPosition = pos;
                pos.x += m_topLeftBtnOffset.x;
                ++count;
                if (count >= column)
                {
                    count = 0;
                    pos.y += m_topLeftBtnOffset.y;
                    pos.x = m_topleftBtnPos.x;
                }
            }
        }
    }

    private void RefreshTopBar()
    {
        // Only raises UI_Msg_RefreshMainWindow; nothing is drawn here.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
    }

    private void RefreshCountry()
    {
        Transform playerInfo = GetTrans(GetTrans("player_info"), "country");
        SetSprite(playerInfo, GetCountryIcon(CAccMgr.Instance.CountryType));
    }

    private void RefreshPlayerInfo()
    {
        RefreshCountry();

        // Level, name, head icon and VIP level come straight from the account and VIP systems; HP
        // goes through RefreshPlayerHP, which chooses its source by state.
        Transform playerInfo = GetTrans("player_info");

        // 名字
        SetLabel(GetTrans(playerInfo, "lv_label_main"), CAccMgr.Instance.Level);
        SetLabel(GetTrans(playerInfo, "playerNameLabel"), CAccMgr.Instance.Name);

        LoadIcon(GetTrans(playerInfo, "ico_head"), GetHeadByAvatar(-1, false));

        RefreshPlayerHP((playerInfo) != null);
        SetLabel(GetTrans(playerInfo, "VIP_Num"), VipSys.Instance.GetVipLv());
    }

    private void RefreshPlayerHP(bool isShow)
    {
        Transform playerInfo = GetTrans("player_info");
    
        // In battle the bar follows the real-time controller's creature HP, and is left as is
        // while there is no controller; outside battle it is drawn as 1 of 1, a full bar reading
        // "100%".
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            PlayerController playerController = RealTimePVPSys.Instance.m_playerController;
            if (playerController != null)
            {
                RefreshCreatureHp(GetTrans(playerInfo, "HPnum"),
                    GetTrans(playerInfo, "HPValue"),
                    playerController.m_creature.m_creatureData.m_currentHP, (long)playerController.m_creature.m_creatureData.m_maxHP);
            }
            
        } else {
            RefreshCreatureHp(GetTrans(playerInfo, "HPnum"),
                    GetTrans(playerInfo, "HPValue"),
                    1, 1);
        }
    }

    private void RefreshTask(TaskStatus task = null)
    {
        // A collapsed task panel, a visible team panel or a closed window blocks the refresh; the
        // task panel root must also be active.
        if (!m_taskRootOpen || TeamSys.Instance.ShowTeamRoot)
        {
            return;
        }
        if (!m_open)
        {
            return;
        }
        Transform taskRootTrans = GetTrans("taskOpenRoot");
        if (null == taskRootTrans || !taskRootTrans.gameObject.activeSelf)
        {
            return;
        }
        // A task argument means redraw just its row: the row is found by its "taskitem"+ID name,
        // its data entry replaced and SetTaskItem called. The method returns once the row exists,
        // even if the ID is not in the index map, so no full rebuild follows.
        if (task != null)
        {
            Transform tInArray = GetTrans(m_taskScrollViewRootNode, "taskitem" + task.m_task.ID);
            if (tInArray != null)
            {
                int tIndex;
                if (m_tasksTransIndexDic.TryGetValue(task.m_task.ID, out tIndex))
                {
                    if (m_tasksData != null && m_tasksData.Count > tIndex)
                    {
                        m_tasksData[tIndex] = task;
                        SetTaskItem(tInArray, tIndex);
                    }
                }
                return;
            }
        }

        // A full rebuild is deferred to DelayShowTaskScrollView; the stored handle keeps at most
        // one such coroutine running, and the coroutine clears it when done.
        if (m_taskShowCo == null)
        {
            m_taskShowCo = StartCoroutine(DelayShowTaskScrollView());
        }
    }

    private IEnumerator DelayShowTaskScrollView()
    {
        // Waits a frame first, so the build never ends inside StartCoroutine, before RefreshTask has
        // stored the handle that the end of this build clears.
        yield return null;
        if (m_taskAnchor != null)
        {
            // Holds the build while the anchor is still enabled or within 2 seconds of game time
            // after the last pause, checking once per frame.
            while (m_taskAnchor.enabled || GameRoot.m_gameTime - GameRoot.m_lastPauseTime < 2)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        // Drops timed rows from the previous list before InitTaskScrollView and the rebuild run.
        m_needUpdateTasks.Clear();
        InitTaskScrollView();
        RefreshTaskScrollView();
        // Cleared last so RefreshTask can start the next rebuild.
        m_taskShowCo = null;
    }

    private void RefreshExp()
    {
        // Fraction of the level's experience: 250 of 1000 gives a 0.25 slider and "250/1000" in
        // both labels. A needExp of 0 makes the float division non-finite.
        int needExp = CAccMgr.Instance.GetNeedEXPByLv(-1);
        Transform exp = GetTrans("exp");
        SetSlider(exp, CAccMgr.Instance.Exp * 1.0f / needExp);
        SetLabel(GetTrans(exp, "label"), CAccMgr.Instance.Exp + "/" + needExp);
        Transform label = GetTrans(exp, "num");
        SetLabel(label, TortaDorString.LinkString(CAccMgr.Instance.Exp, "/", needExp));
    }

    private void RefreshMiniMap()
    {
        Transform tMapLocationTrans = GetTrans("location");
        Transform stateLabel = GetTrans(tMapLocationTrans, "state_label");
        // The area name comes from GetMapName, which follows the game state rather than the scene.
        SetLabel(stateLabel, GetMapName());
        RefreshMiniMapCoord();
        RefreshMiniMapTime();
    }

    public static string GetMapName()
    {
        // Main city and guild territory use fixed texts; every other state uses the country border
        // system's name.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
        {
            return TextData.GetText(590104);
        }

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            return TextData.GetText(590105);
        }
        return CCountryBorderPVPSys.Instance.CountryName;
    }

    private Vector3 GetSelfPos()
    {
        return CPlayer.GetSelfPos();
    }
    /// <summary>
    /// Adds 42 on z only in the CountryNanTianMen scene type; any other scene, or no SceneManager,
    /// gives zero.
    /// </summary>
    private Vector3 GetNanTianMenZOffset()
    {
        if (SceneManager.Instance != null && SceneManager.Instance.m_curSceneType == SceneType.CountryNanTianMen)
        {
            Vector3 offset = Vector3.zero;
            offset.z += 42;
            return offset;
        }
        else
            return Vector3.zero;
    }
    private void RefreshMiniMapTime()
    {
        Transform tMapLocationTrans = GetTrans("location");
        Transform hourLabel = GetTrans(tMapLocationTrans, "time_hour");
        Transform minLabel = GetTrans(tMapLocationTrans, "time_min");

        // Hour and minute strings come preformatted from TimerSys; UpdatePerSecond calls this once
        // a second.
        SetLabel(hourLabel, TimerSys.Instance.GetCurrentTimeStrHour());
        SetLabel(minLabel, TimerSys.Instance.GetCurrentTimeStrMin());
    }

    private void RefreshMiniMapCoord()
    {
        // Shows x and z truncated toward zero, so (12.7, 3.0, -4.9) becomes "(12,-4)"; height is
        // not shown.
        Vector3 selfPos = GetSelfPos();
        m_sbCoord.Remove(0, m_sbCoord.Length);
        m_sbCoord.Append('(');
        m_sbCoord.Append((int)selfPos.x);
        m_sbCoord.Append(',');
        m_sbCoord.Append((int)selfPos.z);
        m_sbCoord.Append(')');
        SetLabel(m_coordinatesTrans, m_sbCoord.ToString());
    }
    private void RefreshOpenFunction()
    {
        Transform foreshowTrans = GetTrans("foreshow");
        // No preview in guild territory; elsewhere it shows the next function to open, or hides
        // when none remains.
        if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            SetActive(foreshowTrans, false);
            return;
        }
        SetActive(foreshowTrans, true);
        ResOpenNewFunctionAdvance res = OpenFunctionAdvanceSys.Instance.GetNextOpenFunciton();
        if (res == null)
        {
            SetActive(foreshowTrans, false);
            return;
        }
        SetActive(foreshowTrans, true);
        Transform icoNew = GetTrans(foreshowTrans, "ico");
        Transform labelNew = GetTrans(foreshowTrans, "label");
        Transform labelNew2 = GetTrans(foreshowTrans, "label2");
        SetSprite(icoNew, res.SmallIcon);
        // Advance-open and formally opened functions use different texts, both formatted with the
        // required level.
        EnumText enumText = OpenFunctionAdvanceSys.Instance.IsFunctionAdvance(res) ? EnumText.OpenFunctionText : EnumText.OpenFunctionFormal;
        SetLabel(labelNew, TextData.GetText(enumText, res.ConditionLevel.ToString()));
        SetLabel(labelNew2, res.Function);
    }

    public void SwitchRTBtnsByBtnTrans(Transform btnTrans)
    {
        // Needs a grandparent to decide: buttons under "sysBtns" are passed by name to the Lua
        // SwitchRTBtnByName function, and buttons under an inactive "menu_list" toggle the layout.
        if (btnTrans == null || btnTrans.parent == null || btnTrans.parent.parent == null)
        {
            return;
        }
        if (btnTrans.parent.parent.name == "sysBtns")
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction(
                m_windowBaseLua.m_fileName + ".SwitchRTBtnByName", btnTrans.name);
        }
        else if (btnTrans.parent.parent.name == "menu_list")
        {
            if (!NGUITools.GetActive(btnTrans.parent.parent.gameObject))
                ChangeState();
        }
    }

    private void HandlePlayerLevel(CRTPVPPlayerData playerData)
    {
        // Runs when a player leaves the battle; the selection is dropped only if both rid and
        // player type match, since rid alone does not tell a player from a king statue here.
        if (m_selectPlayerData != null && playerData != null
            && m_selectPlayerData.m_rid == playerData.m_rid
            && m_selectPlayerData.m_playerType == playerData.m_playerType)
        {
            m_selectPlayerData = null;
            ClearTarget();
        }
    }



    public void SetRefreshTargetState(bool enable, CRTPVPPlayerData playerData)
    {
        // Switching to another player first redraws the previous one's name label without the
        // guild name.
        if (playerData != null)
        {
            if (m_selectPlayerData != null && 
                (m_selectPlayerData.m_rid != playerData.m_rid 
                || m_selectPlayerData.m_playerType != playerData.m_playerType))
            {
                RefreshSelectedPlayerInField(m_selectPlayerData, false);
            }
            CRTPVPPlayerData myData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
            // While the local player's controller holds a living target, a non-zero rid is adopted
            // and highlighted and a zero rid is ignored; in both cases the method returns here.
            if (myData != null && myData.m_player != null && myData.m_player.m_fightLogic != null)
            {
                PlayerController myFight = myData.m_player.m_fightLogic as PlayerController;
                if (myFight.TargetCreature != null)
                {
                    Creature target = myFight.TargetCreature;
                    if (target.CreatureState != Creature.CreatureGameState.CGS_Death)
                    {
                        if (playerData.m_rid != 0)
                        {
                            m_selectPlayerData = playerData;
                            m_selectMonsterCreature = null;
                            RefreshSelectedPlayerInField(m_selectPlayerData, true);
                        }
                        return;
                    }
                }
            }
            // Without a living target the data is stored as given, including a zero rid.
            m_selectPlayerData = playerData;
        }
        else
        {
            m_selectPlayerData = null;
        }
        // Any player selection, or null, clears the monster selection;
        // RefreshSelectedPlayerInField does nothing for null.
        m_selectMonsterCreature = null;
        RefreshSelectedPlayerInField(m_selectPlayerData, true);

    }

    public void SetSelectMonsterState(Creature target)
    {
        // The old player's label loses its guild name before the player selection is cleared.
        m_selectMonsterCreature = target;
        RefreshSelectedPlayerInField(m_selectPlayerData, false);
        m_selectPlayerData = null; // 清空选择的玩家目标
    }

    // 刷新目标信息
    public void RefreshTarget(CRTPVPPlayerData targetData)
    {
        // The first call finds the panel, shows it and remembers its position; a null target hides
        // it off-screen at (10000,10000,10000).
        if (m_targetRootTrans == null)
        {
            m_targetRootTrans = GetTrans("target"); 
            SetActive(m_targetRootTrans, true);
            m_originalPos = m_targetRootTrans.localPosition;
        }
        if (targetData == null)
        {
            m_targetRootTrans.localPosition = new Vector3(10000, 10000, 10000);
            return;
        }
        
        //角色身上加特效
        if (null != targetData.m_gb)
        {
            // The selection effect goes on the mount when the player rides, otherwise on the
            // player model; it is not added when the data has no model.
            if (targetData.m_rtPlayer != null && targetData.m_rtPlayer.MountSo != null)
            {
                AddTargetFx(targetData.m_rtPlayer.MountSo.transform);
            }
            else
            {
                AddTargetFx(targetData.m_gb.transform);
            }
        }

        m_targetRootTrans.localPosition = m_originalPos;

        if (hpTrans == null)
        {
            hpTrans = GetTrans(m_targetRootTrans, "HPValue");
        }
        if (hpNumTrans == null)
        {
            hpNumTrans = GetTrans(m_targetRootTrans, "HPnum");
        }
        if (buffTrans == null)
        {
            buffTrans = GetTrans(m_targetRootTrans, "smallBuffRoot");
        }
        if (nameTrans == null)
        {
            nameTrans = GetTrans(m_targetRootTrans, "heroname");
        }
        if (zdlTrans == null)
        {
            zdlTrans = GetTrans(m_targetRootTrans, "zdl");
        }
        if (vipTrans == null)
        {
            vipTrans = GetTrans(m_targetRootTrans, "topBarVipRoot");
        }
        if (countryTrans == null)
        {
            countryTrans = GetTrans(m_targetRootTrans, "country");
        }
        if (monsterLevel == null)
        {
            monsterLevel = GetTrans(m_targetRootTrans, "monster_lv_label");
        }
        SetActive(monsterLevel, false);
        RefreshCreatureHp(hpNumTrans, hpTrans, targetData.m_playerData.m_currentHP, (long)targetData.m_playerData.m_maxHP);
        // A target at zero HP or below raises Country_remove_lock with its data; the panel is
        // still drawn for it.
        if (targetData.m_playerData.m_currentHP <= 0)
        {
            EventSys.Instance.AddEvent(EEventType.Country_remove_lock, targetData);
        }

        string countryColor = targetData.RoleName;
        // Another country outside the same war group gets a red name, "[f82b2b]Name Lv.45", while
        // allies read "Name Lv.45".
        if(targetData.m_countryId != CAccMgr.Instance.CountryType
            && !CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType, targetData.m_countryId, CAccMgr.Instance.Level, targetData.Level))
        {
            countryColor = "[f82b2b]" + targetData.RoleName;
        }
        SetLabel(nameTrans, countryColor + " Lv." + targetData.Level);
        SetLabel(zdlTrans, targetData.Fight);
        SetLabel(vipTrans, "V" + targetData.Vip);
        SetActive(countryTrans, true);
        SetSprite(countryTrans, GetCountryIcon(targetData.m_countryId));
    }

    private void AddTargetFx(Transform trans)
    {
        // The effect leaves the previous target before the new one is recorded; a null transform
        // just removes it.
        RemoveTargetFx(m_lastTargetTrans);
        m_lastTargetTrans = trans;
        if (null == trans)
            return;
        // An existing child named "fx_jiaoxiaguang" is reused; otherwise one is instantiated,
        // parented at zero offset and renamed so the next lookup finds it.
        Transform fxTrans = TortaDorUITools.GetTrans(trans, "fx_jiaoxiaguang");
        if (fxTrans == null)
        {
            GameObject fxGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_jiaoxiaguang", RessStorgeType.RST_Never, false, this);
            if (fxGB == null)
                return;
            Transform tParent = fxGB.transform;
            tParent.parent = trans;
            tParent.localPosition = Vector3.zero;
            tParent.localEulerAngles = Vector3.zero;
            tParent.name = "fx_jiaoxiaguang";

            fxTrans = tParent.transform;
            ParticleSystem[] pslist = fxGB.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < pslist.Length; ++i)
            {
                if (pslist[i] != null)
                {
                    pslist[i].enableEmission = true;
                }
            }
        }
        // The object and every mesh renderer are switched on, since RemoveTargetFx deactivates and
        // detaches it.
        TortaDorTools.SetActive(fxTrans.gameObject, true);
        MeshRenderer[] arr = fxTrans.gameObject.GetComponentsInChildren<MeshRenderer>(true);
        for (int i = 0, imax = arr.Length; i < imax; i++)
        {
            arr[i].enabled = true;
        }
    }

    private void RemoveTargetFx(Transform trans)
    {
        // Deactivates the effect and detaches it to the scene root; a null transform or one
        // without the effect is ignored.
        Transform fx = TortaDorUITools.GetTrans(trans, "fx_jiaoxiaguang");
        if (null != fx)
        {
            TortaDorTools.SetActive(fx.gameObject, false);
            fx.parent = null;
        }
    }

    public void RefreshTarget(RTObject monster)
    {
        if (monster == null)
            return;
        // Only country war creatures, monsters, business cars and area bosses get the panel; other
        // real-time objects are ignored.
        if (monster.m_rtType != RTObjectMainMgr.RTObjectType.CountryWarCreature 
            && monster.m_rtType != RTObjectMainMgr.RTObjectType.Monster
            && monster.m_rtType != RTObjectMainMgr.RTObjectType.BusinessCar
            && monster.m_rtType != RTObjectMainMgr.RTObjectType.RTAreaBoss)
            return;

        long hpMax = 0;
        // Country war creatures keep their maximum HP in their own data; the other types use the
        // monster data.
        if (monster.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature)
        {
            hpMax = (monster as RTCountryWarCreature).m_rtCountryCreatureData.m_maxHP;
        }
        else
        {
            hpMax = (long)monster.m_monsterData.m_maxHP;
        }
        AddTargetFx(monster.GetObjectTransform());
        // The first call finds and shows the panel and reads its position; later calls move it
        // back from the off-screen spot.
        if (m_targetRootTrans == null)
        {
            m_targetRootTrans = GetTrans("target");
            SetActive(m_targetRootTrans, true);
            m_originalPos = m_targetRootTrans.localPosition;
        }
        else
            m_targetRootTrans.localPosition = m_originalPos;

        if (hpTrans == null)
        {
            hpTrans = GetTrans(m_targetRootTrans, "HPValue");
        }
        if (hpNumTrans == null)
        {
            hpNumTrans = GetTrans(m_targetRootTrans, "HPnum");
        }
        if (nameTrans == null)
        {
            nameTrans = GetTrans(m_targetRootTrans, "heroname");
        }
        if (monsterLevel == null)
        {
            monsterLevel = GetTrans(m_targetRootTrans, "monster_lv_label");
        }
        if (iconTrans == null)
        {
            iconTrans = GetTrans(m_targetRootTrans, "heroIocn");
        }
        if (lvTrans == null)
        {
            lvTrans = GetTrans(m_targetRootTrans, "lv_label");
        }
        if (countryTrans == null)
        {
            countryTrans = GetTrans(m_targetRootTrans, "country");
        }
        // Monster display: player level and icon hidden, monster level shown as "Lv."+level,
        // country icon hidden.
        SetActive(lvTrans, false);
        SetActive(iconTrans, false);
        SetActive(monsterLevel, true);
        RefreshCreatureHp(hpNumTrans, hpTrans, monster.m_monsterData.m_currentHP, hpMax);
        SetLabel(monsterLevel, TortaDorString.LinkString("Lv.", monster.m_rtObjectData.m_level));
        String heroNameColor = "";
        // Country war creatures are blue in the player's own war group and red otherwise; all
        // other monsters use the light colour.
        if (monster.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature)
        {
            if ((monster as RTCountryWarCreature).m_rtCountryCreatureData.m_countryWarGroup == CountryWarSys.Instance.SelfCountryGroup)
            {
                heroNameColor = "[0eadef]";
            }
            else
            {
                heroNameColor = "[f82b2b]";
            }
        }
        else
        {
            heroNameColor = "[cedfe7]";
        }
        SetLabel(nameTrans, TortaDorString.LinkString(heroNameColor, monster.m_monsterData.m_name));
        SetActive(countryTrans, false);
    }

    public void ClearTarget()
    {
        // Hides the panel, removes the effect and un-highlights the selected player's label;
        // m_selectPlayerData itself is kept.
        if (m_targetRootTrans != null)
        {
            m_targetRootTrans.localPosition = new Vector3(10000, 10000, 10000);
        }
        RemoveTargetFx(m_lastTargetTrans);
        RefreshSelectedPlayerInField(m_selectPlayerData, false);
    }

    // 替换当前生命值
    private void RefreshCreatureHp(Transform hpTrans, Transform hpSplider, long currentHp, long totalHp)
    {
        // Negative HP counts as 0, the fraction is capped at 1 and values from 0.9999 up are
        // rounded to 1. A living target below 1% still reads "1%", zero reads the death text, the
        // rest are truncated: 5/1000 gives "1%", 997/1000 gives "99%", 99995/100000 gives "100%".
        if (currentHp < 0)
        {
            currentHp = 0;
        }
        float percent = currentHp * 1.0f / totalHp;
        if (percent > 1) percent = 1;
        if (percent >= 0.9999f)
        {
            percent = Mathf.Ceil(percent);
        }
        SetSlider(hpSplider, percent);
        if (percent == 0)
        {
            SetLabel(hpTrans, TextData.GetText(EnumText.CountryBorderDieText));
        }
        else if (percent <= 0.01f && currentHp > 0)
        {
            SetLabel(hpTrans, "1%");
        }
        else
        {
            SetLabel(hpTrans, (int)(percent * 100) + "%");
        }
    }

    // 初始化右上角锁定状态
    protected void InitLockTargetStatus()
    {
        // Only the country border keeps a lock across layout changes: a player target is redrawn
        // first, then a monster; otherwise, and in every other scene, the selection is cleared.
        if(RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (m_selectPlayerData != null)
            {
                RefreshTarget(m_selectPlayerData);
            }
            else if (m_selectMonsterCreature != null)
            {
                RefreshTarget(m_selectMonsterCreature as RTObject);
            }else
            {
                SetRefreshTargetState(false, null);
            }
        }else
        {
            SetRefreshTargetState(false, null);
        }
    }

    // 刷新战斗窗口
    private void RefreshCombatWindow()
    {
        // Base details first, then the target panel, then the roots; a team dungeon map in
        // progress selects the team dungeon setup instead of the country border one.
        base.InitWindowDetail();
        InitLockTargetStatus();
        SetActive(m_combatRoot, true);
        SetActive(m_leisureRoot, false);
        if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
        {
            TeamFubenInit();
        }
        else
        {
            CountryBorderInit();
        }
    }

    private void CountryBorderInit()
    {
        // Country border combat layout: team dungeon panel, preview and mount button hidden,
        // combat UI set up for non-guild use, medicine count taken from the pack, auto-fight
        // effect from its current flag.
        CloseTeamFubenRoot();
        SetActive(GetTrans("foreshow"), false);
        SetActive(GetTrans("shangma"), false);
        m_UICtrl.InitWindowDetail(this, false);
        m_isPlayerPressedSound = false;
        InitMedicineItem(0);
        InitAutoEffect(TargetSelectSys.EnableAutoFightInCountryBorder);
        // The summon button follows CoveneSys here; the immediate red-point check runs only in
        // this setup.
        SetActive(GetTrans(GetTrans("country_field"), "laling"), CoveneSys.Instance.IsShowCoveneBtn());
        CheckRedPointImmediate(true);
    }

    private void TeamFubenInit()
    {
        // Same setup as the country border, but with the team dungeon panel open and the summon
        // button always hidden.
        OpenTeamFubenRoot();
        SetActive(GetTrans("foreshow"), false);
        SetActive(GetTrans("shangma"), false);
        m_UICtrl.InitWindowDetail(this, false);
        m_isPlayerPressedSound = false;
        InitMedicineItem(0);
        InitAutoEffect(TargetSelectSys.EnableAutoFightInCountryBorder);
        SetActive(GetTrans(GetTrans("country_field"), "laling"), false);
    }

    //刷新休闲窗口
    private void RefreshLeisureWindow()
    {
        // The leisure root and top-right area are shown and the combat root hidden; m_fishlook is
        // reset to 0 and the fishing button is shown with its label.
        base.InitWindowDetail();
        InitLockTargetStatus();  
        if (m_topRightTrans == null)
        {
            m_topRightTrans = GetTrans(GetTrans("show"), "topRight");
            m_shangmaTrans = GetTrans("shangma");
            m_settingBtnTrans = GetTrans("settingBtn") ;
            m_fishbtnTrans = GetTrans("fish_btn");
            m_fishbtnLabelTrans = GetTrans(GetTrans("fish_btn"),"label");
            m_teamfubenbtnTrans = GetTrans("teamfuben_btn");
        }

        SetActive(m_combatRoot, false);
        SetActive(m_leisureRoot, true);
        SetActive(m_topRightTrans, true);
        SetActive(m_shangmaTrans, false);

        SetActive(m_settingBtnTrans, true);

        SetActive(m_fishbtnTrans, false);
        InitChatBubble();
        m_fishlook = 0;
        SetActive(m_fishbtnTrans, true);
        SetLabel(m_fishbtnLabelTrans, TextData.GetText(69043));

        ShowOrHideRedPoint();

        CloseTeamFubenRoot();

        // Ten frames later any pending m_autoType navigation runs, to fishing, the equipment team
        // dungeon or the pet team dungeon; the request is then reset to None so it runs once.
        TimerSys.Instance.AddFrameEvtByLeftFrame(()=>
        {
            if (m_autoType == DradeRaAutoType.ToFish)
            {
                ToFishPlace();
            }
            else if(m_autoType == DradeRaAutoType.ToTeamFuben)
            {
                CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
                ToTeamFubenPosition();
            }
            else if (m_autoType == DradeRaAutoType.ToTeamFubenOfPet)
            {
                CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
                ToTeamFubenPosition();
            }
            m_autoType = DradeRaAutoType.None;
        },10); //延迟十帧做事情

        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);

        SetActive(m_teamfubenbtnTrans, true);
        m_isPlayerPressedSound = false;
        CheckRedPoint();


        // If "bottomRight" has drifted from the origin it is logged and put back at zero.
        Transform bottomRightTrans = GetTrans(m_leisureRoot, "bottomRight");
        if(bottomRightTrans != null)
        {
            if (!bottomRightTrans.localPosition.Equals(Vector3.zero))
            {
                UnityEngine.Debug.LogError(" buttom miss");
                bottomRightTrans.localPosition = Vector3.zero;
            }
        }
    }

    protected override void InitWindowDetail()
    {
        // In battle the target panel is cleared first; the first entry forces the combat layout,
        // later ones keep the last chosen layout, and the guild panel stays hidden.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            ClearTarget();
            if (m_isFirstInCountryBorder)
            {
                m_isFirstInCountryBorder = false;
                ChangeState(MainWindowState.Combat);
            }
            else
            {
                ChangeState(m_windowState);
            }
            SetActive(GetTrans("guild"), false);
        }
        else
        {
            // Outside battle the last layout is kept, and the guild panel and its setup appear
            // only in guild territory.
            ChangeState(m_windowState);
            bool isGuildTerritoryState = GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState;
            SetActive(GetTrans("guild"), isGuildTerritoryState);
            if (isGuildTerritoryState)
            {
                InitWindowDetail_GuildTerritory();
            }
        }
    }

    private void InitWindowDetail_GuildTerritory()
    {
        // Scene models are swapped by guild level before the combat UI is set up for guild use.
        SetSceneObject();

        if (m_UICtrl != null)
        {
            m_UICtrl.InitWindowDetail(this, true);
        }
        InitInvisibleBtn(GetTrans(GetTrans("guild"), "invisible_btn"), SceneManager.Instance.m_showOtherPeople);

        // GuildType holds a pending guild destination; the coroutine starts only when one is set
        // and none is already running.
        if(SceneManager.Instance.GuildType != 0 && m_guildSceneNavCo == null)
        {
            m_guildSceneNavCo = StartCoroutine(DelayAutoToTarget());
        }
    }

    IEnumerator DelayAutoToTarget()
    {
        // Polls every half second until loading is over, and gives up, clearing its handle, if the
        // window closes or GuildType is cleared meanwhile.
        while(!HandleLoadingWindow.m_loadingOver)
        {
            if (!m_open || SceneManager.Instance.GuildType == 0)
            {
                m_guildSceneNavCo = null;
                yield break;
            }
            yield return new WaitForSeconds(0.5f);
        }

        // AutoToTarget consumes GuildType, resetting it to 0.
        AutoToTarget(); // 到达建筑框
        m_guildSceneNavCo = null;
    }

    /// <summary>
    /// Called once from CreateWindow; the lambdas unbox p1 and p2 to the types each event carries.
    /// </summary>
    protected override void AddEventHandlers()
    {
        base.AddEventHandlers();
        EventSys gse = GameRoot.GetGameSystem<EventSys>();

        gse.AddHander(EEventType.EndCreateScene, OnEndCreateScene);
        gse.AddHander(EEventType.SceneObjectClicked, (EEventType eventId, object p1, object p2) => { HandleNpcClick((SceneObjectType)p1, p2); });
        gse.AddHander(EEventType.UI_Msg_ShowMainMenu, OnShowMainMenu);
        gse.AddHander(EEventType.UI_Msg_ChatBubbleMsg, (EEventType eventId, object p1, object p2) => { HandleChatBubbleMsg((int)p1, (string)p2); });
        gse.AddHander(EEventType.Dradera_Msg_StopSearchPath, StopSearchPath);
        gse.AddHander(EEventType.Dradera_Msg_ShowFishHidenDradera, ShowOrHidenFishWindow);
        gse.AddHander(EEventType.Dradera_Msg_JoystickEnable, JoystickEnableOrNot);
        gse.AddHander(EEventType.PlayerExpUp, OnPlayerExpUp);
        gse.AddHander(EEventType.PlayerLevelUp, OnPlayerLevelUp);
        gse.AddHander(EEventType.CountryRefreshInfo, OnCountryRefreshInfo);

        gse.AddHander(EEventType.Dradera_Msg_RefreshRedPoint, (EEventType eventID, object p1, object p2) => {
            ShowOrHideRedPoint();
        });

        // Acts immediately and only while the window is open, unlike the stored m_autoType path
        // that RefreshLeisureWindow runs after ten frames.
        gse.AddHander(EEventType.Dradera_Msg_ToPlace, (EEventType evnetId, object p1, object p2) => {
            if (m_open)
            {
                DradeRaAutoType jtype = (DradeRaAutoType)p1;
                if(jtype == DradeRaAutoType.ToFish)
                {
                    ToFishPlace();
                }
                else if(jtype == DradeRaAutoType.ToTeamFuben)
                {
                    CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
                    ToTeamFubenPosition();
                }
                else if (jtype == DradeRaAutoType.ToTeamFubenOfPet)
                {
                    CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
                    ToTeamFubenPosition();
                }
                jtype = DradeRaAutoType.None;
            }
        });

        //互动按钮生效
        gse.AddHander(EEventType.UI_Msg_ShowObejectActBtn, ShowSceneObjectActBtn);

        // 锁定 对话/采集 按钮
        gse.AddHander(EEventType.UI_Msg_LockActBtn, (EEventType eventid, object p1, object p2) =>
        {
            m_isLockActBtn = (bool)p1;            
            SetActive(m_actBtn, !m_isLockActBtn && (m_nearObjType != SceneObjectType.None));
        });

        // The field-label events from here on pass the data in p1 and, for add/update, a show-HP
        // flag in p2.
        gse.AddHander(EEventType.Country_PlayerAddOrUpdateHP, (EEventType eventid, object p1, object p2) =>
        {
            this.AddPlayerInField((CRTPVPPlayerData)p1, (bool)p2);
        });

        gse.AddHander(EEventType.Country_PlayerRemoveHP, (EEventType eventid, object p1, object p2) =>
        {
            this.RemovePlayerInField((CRTPVPPlayerData)p1);
        });

        gse.AddHander(EEventType.Country_PlayerHeadLabelAddOrUpdate, (EEventType eventid, object p1, object p2) =>
        {
            this.AddPlayerHeadLabelInField((RTHeadLabelObjectData)p1, (bool)p2);
        });

        gse.AddHander(EEventType.Country_PlayerHeadLabelRemove, (EEventType eventid, object p1, object p2) =>
        {
            this.RemovePlayerHeadLabelInField((long)p1);
        });

        gse.AddHander(EEventType.Country_RTMonsterAddOrUpdateHP, (EEventType eventid, object p1, object p2) =>
        {
            this.AddRTObjectInfoInField((RTObjectData)p1, (bool)p2);
        });

        gse.AddHander(EEventType.Country_RTMonsterRemoveHP, (EEventType eventid, object p1, object p2) =>
        {
            this.RemoveRTObjectInfoInField((RTObjectData)p1);
        });

        gse.AddHander(EEventType.SetSavedSceneCamera, OnSetSavedSceneCamera);

        gse.AddHander(EEventType.PetAddOrUpdateHP, (EEventType eventid, object p1, object p2) =>
        {
            this.AddPetInfoInField((PetData)p1, (bool)p2);
        });

        gse.AddHander(EEventType.Pet_RemoveHP, (EEventType eventid, object p1, object p2) =>
        {
            this.RemovePetInfoInField((PetData)p1);
        });

        gse.AddHander(EEventType.UI_Msg_UpdateMainWinTask, OnRefreshTask);

        gse.AddHander(EEventType.CountryWarStart, OnCountryWarStart);
        gse.AddHander(EEventType.CountryWarEnd, OnCountryWarEnd);
        gse.AddHander(EEventType.CountryWarKillDeadSync, OnCountryKillDeadSync);

        gse.AddHander(EEventType.UI_Msg_UpdateTaskProgress, OnChangeTaskProgress);
        gse.AddHander(EEventType.UI_Msg_VipLvUp, OnVipLvUp);

        gse.AddHander(EEventType.UI_Msg_UpdateAttackCombatValue, OnUpdateCombatValue);

        // Uses onPress instead of the click path so both the press and the release reach
        // HandleBackCityBtn.
        UIEventListener.Get(GetTrans("huicheng").gameObject).onPress = HandleBackCityBtn;

        gse.AddHander(EEventType.UI_Msg_UpdatePlayerHP, (EEventType eventId, object p1, object p2) =>
         {
             RefreshPlayerHP((bool)p1);
         });

        gse.AddHander(EEventType.RTBattle_PeopleLeave, (EEventType eventId, object p1, object p2) =>
        {
            HandlePlayerLevel((CRTPVPPlayerData)p1);
        });

        gse.AddHander(EEventType.RTMonsterHPHide, (EEventType eventId, object p1, object p2) =>
        {
            HandleRTMonsterHPHide();
        });
        gse.AddHander(EEventType.CountryBoardAutoFightUIRefresh, (EEventType eventId, object p1, object p2) =>
        {
            InitAutoEffect((bool)p1);
        });
        // Any bag change re-reads the medicine count from the pack.
        gse.AddHander(EEventType.BagChange, (EEventType eventId, object p1, object p2) =>
        {
            InitMedicineItem();
        });

        gse.AddHander(EEventType.GuildPeachPartyAction, OnPeachPartyStateAction);
        gse.AddHander(EEventType.PlayerNewSkill, (EEventType eventId, object p1, object p2) =>
        {
            OnNewSkill();
        });

        gse.AddHander(EEventType.UI_Msg_ShowTaskProgress, ShowTaskProgress);

        // 接任务
        gse.AddHander(EEventType.UI_Msg_ClickTaskItem, (EEventType eventId, object p1, object p2) =>
        {
            OnTaskClicked((int)p1);
        });

        //领取下载奖励刷新对应窗口界面
        gse.AddHander(EEventType.Dradera_Msg_OnGetDownloadReward, (EEventType eventId, object p1, object p2) =>
        {
            RefreshBtns();
        });

        gse.AddHander(EEventType.Dradera_Msg_OnRefreshChaseLvl, (EEventType eventId, object p1, object p2) =>
        {
            RefreshBtns();
        });

        gse.AddHander(EEventType.InitDownFileSuc, (EEventType eventId, object p1, object p2) =>
        {
            RefreshBtns();
        });

        gse.AddHander(EEventType.AreaCollider, PlayerInArea);
        gse.AddHander(EEventType.SwapWeapon, (EEventType eventId, object p1, object p2) =>
        {
            OnNewSkill();
        });
        gse.AddHander(EEventType.Dradera_Msg_HideAreaColliderBtn, HideAreaColliderBtn);
        gse.AddHander(EEventType.RefreshCoveneBtnActive, SetCoveneBtnActive);

        // True rebuilds the whole voice area, false only its state part.
        gse.AddHander(EEventType.UI_Msg_UpdateVoiceChatChannel, (EEventType eventId, object p1, object p2) =>
        {
            if((bool)p1)
            {
                SetupVoiceChat();
            }
            else
            {
                SetupVoiceChatStateWnd();
            }
        });

        gse.AddHander(EEventType.MountStatusWindowRefresh, (EEventType eventId, object p1, object p2) =>
        {
            SetMountBtn();
        });

        gse.AddHander(EEventType.UI_Msg_RefreshTeam, (EEventType eventId, object p1, object p2) =>
        {
            // With the team panel already shown the members are redrawn; otherwise it opens only
            // when p1 is true.
            if (TeamSys.Instance.ShowTeamRoot)
            {
                SetAllTeammates();
				return;
            }
			if((bool)p1)
			{
                OpenTeamRoot();
			}
        });

        gse.AddHander(EEventType.UI_Msg_UpdateTeamData, UpdateTeammateItem);
        gse.AddHander(EEventType.UI_Msg_UpdateRTTeamFubenProgress, (EEventType eventId, object p1, object p2) =>
        {
            UpdateTeamFubenProgress((int)p1);
        });

        gse.AddHander(EEventType.UI_Msg_ShowMonsterChat, (EEventType eventId, object p1, object p2) =>
        {
            AddMonsterChat((Creature)p1, (MonsterData)p2);
        });

        gse.AddHander(EEventType.UI_Msg_UpdateRTTeamFubenReadyTime, (EEventType eventId, object p1, object p2) =>
        {
            UpdateTeamFubenReadyTime((int)p1);
        });
    }

    private void OnNewSkill()
    {
        // Skill backgrounds exist only in the combat layout and need the combat UI control.
        if (m_UICtrl == null)
            return;
        if (m_windowState != MainWindowState.Combat)
            return;
        m_UICtrl.InitSkillBg();
    }

    private void OnVipLvUp(EEventType eventID, object param1, object param2)
    {
        RefreshPlayerInfo();
    }

    private void OnUpdateCombatValue(EEventType eventID, object param1, object param2)
    {
        RefreshPlayerInfo();
    }

    void OnCountryWarStart(EEventType eventID, object param1, object param2)
    {
        RefreshKilledLabel();
        RefreshPlayerHeadLabelInfoContentInField();
        RefreshPlayerInfoContentInField();
    }

    void OnCountryWarEnd(EEventType eventID, object param1, object param2)
    {
        RefreshKilledLabel();
        RefreshPlayerHeadLabelInfoContentInField();
        RefreshPlayerInfoContentInField();
    }

    void OnCountryKillDeadSync(EEventType eventID, object param1, object param2)
    {
        RefreshKilledLabel();
    }

    void OnRefreshTask(EEventType eventID, object param1, object param2)
    {
        // Acts only while the debounce timer is idle. A specific task redraws its row at once; a
        // null payload schedules one full refresh 0.3 seconds later, and every refresh event
        // arriving before it runs is ignored.
        if (m_updateTaskTime <= 0)
        { 
            if (param1 != null)
            {
                TaskStatus task = param1 as TaskStatus;
                RefreshTask(task);
            }
            else
            {
                m_updateTaskTime = 0.3f;
            }
        }
    }
    void OnRefreshTaskCamera(EEventType eventID, object param1, object param2)
    {
        // Re-sorts the task list's depth two frames later.
        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            if (m_taskScrollView != null)
            {
                m_taskScrollView.SetDepth();
            }
        },2);
    }

    private void HandleBackCityBtn(GameObject button, bool isPress)
    {
        // Once the combat UI allows clicks, the score board is hidden on both press and release.
        if (!m_UICtrl.CheckCanClickBtn())
        {
            return;
        }
        EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad);
        if (isPress)
        {
            if (!CheckBtnCanClick(button, false))
                return;
            // No new return is started while the player is already preparing one.
            if (CPlayer.GetSelf().m_player != null && CPlayer.GetSelf().m_player.CountryPreparing)
            {
                return;
            }
            // Pressing stops auto goals, path search and auto attack, ends any preparation,
            // releases the skill button and clears the current attack before starting the
            // Country_Prepare skill.
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal,false);
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
            EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
            

            if (CPlayer.GetSelf().m_player != null)
            {
                CPlayer.GetSelf().m_player.EndCountryPrepare(false);
                PlayerController playerController = CPlayer.GetSelf().m_player.m_fightLogic as PlayerController;
                if (playerController != null)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);
                    playerController.ClearCurAttack();
                }
            }


            EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Country_Prepare);
            m_UICtrl.AddButtonEffect("fx_jinengdianji_ui", button.transform);
            TriggerNewPlayerGuideBtn("backCityBtn");
            NewPlayerGuideSys.Instance.ClickedSkillBtn("backCityBtn");
        }
        else
        {
            // Release sends ReleaseSkillBtn, ending the held button.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);//放开按钮的时侯进行抬起按键操作
        }
    }

    //判断钓鱼
    private void ShowOrHideRedPoint()
    {
        // Shows the fishing quest marker while at least one attempt is left; without fish data
        // nothing changes, including the team dungeon marker.
        SCFishDataRsp fishData = SceneManager.Instance.GetFishData();

		if (NullUtil.IsNull(fishData)) return;
        SetActive(GetTrans(GetTrans("fish_btn"), "fishQuest"), (fishData.surplus_times >= 1));

        SetActive(GetTrans("icon_teamfuben"), CTeamFuBenSys.Instance.NeedPoint);
    }

    //鱼Log界面
    private void StopSearchPath(EEventType eventId, object param1, object param2)
    {
        // Only a bool payload clears the fishing navigation flag; the int 1 sent by the other stop
        // requests in this window leaves it set.
        if (param1 is bool)
        {
            m_fishlook = 0;
        }
    }

    //隐藏凤雏钓鱼
    private void ShowOrHidenFishWindow(EEventType eventId, object param1, object param2)
    {
        // An int in param2 means the team dungeon window instead of fishing: true opens it after
        // choosing the best activity, false closes it.
        bool onOrOff = (bool)param1;

        if (param2 is int)
        {
            //本界面为隐藏界面  分别为开启和关闭
            if (onOrOff)
            {
                CTeamFuBenSys.Instance.SetBestActivityID();
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true);
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, false);
            }
            return;
        }

        if (onOrOff)
        {
            // One open request is swallowed after a window has opened during a fishing navigation,
            // and the flag is reset for the next request.
            if (m_isNothingOpen == false && m_fishlook == 1)
            {
                m_isNothingOpen = true;   //当钓鱼界面已经打开
                return;
            }
            CSPackageBody body = new CSPackageBody();
            // The fishing window opens only after the fish-data request succeeds; the left
            // buttons, back button, virtual screen, fishing button and joystick are then disabled.
            // A failure goes to the card system's network error handler.
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_DATA, body, (SCPackage msg) =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true);
                GetTrans("bt_left").gameObject.SetActive(false);
                GetTrans("back_btn").gameObject.SetActive(false);
                GetTrans("virtualScreen").GetComponent<VirtualScreen>().enabled = false;
                SetActive(GetTrans("fish_btn"), false);
                EnableJoyStick(false);
            }, delegate ()
            {
                CCardSys.Instance.HandleNetErr();
            }, true, false, true);
        }
        else
        {
            // Closing restores those controls and reinitialises the joystick.
            SetActive(GetTrans("bt_left"), true);
            SetActive(m_js, true);
            EnableJoyStick(true);
            GetTrans("virtualScreen").GetComponent<VirtualScreen>().enabled = true;
            InitJoyStick();
            SetActive(GetTrans("fish_btn"), true);
        }

    }

    private void JoystickEnableOrNot(EEventType eventId, object param1, object param2)
    {
    }
	
    private void OnPlayerLevelUp(EEventType eventId, object param1, object param2)
    {
        RefreshOpenFunction();
        RefreshPlayerInfo();

        RefreshBtns();

        // In the combat layout the whole detail setup is redone so level-gated parts update.
        if(m_windowState == MainWindowState.Combat)
        {
            InitWindowDetail();
        }

        if (!m_voiceChatRoot.gameObject.activeSelf)
        {
            SetupVoiceChat();
        }

		// Crossing the voice chat opening level enters the host channel automatically, if voice
		// chat is usable, a host rid is set and neither ScreenHost nor IsLowVersion is set.
		if (CAccMgr.Instance.OldLevel < RTVoiceChatSys.OpenLv
			&& RTVoiceChatSys.Instance.CanUseVoiceChat()
			&& RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_rid > 0
			&& !RTVoiceChatSys.ScreenHost && !RTVoiceChatSys.IsLowVersion) 
		{
			RTVoiceChatSys.Instance.EnterChannel(ChatMessageType.Host);
		}
    }

    private void OnPlayerExpUp(EEventType eventId, object param1, object param2)
    {
        RefreshExp();
        RefreshPlayerInfo();
    }

    private void OnCountryRefreshInfo(EEventType eventId, object param1, object param2)
    {
        RefreshCountry();
    }

    private void PlayerInArea(EEventType eventId, object param1, object param2)
    {
        // param1 is enter or leave, param2 the collider config.
        bool enter = (bool)param1;
        ResSceneCollider collider = (ResSceneCollider)param2;
        OnColliderArea(enter, collider);
    }

    private void HideAreaColliderBtn(EEventType eventId, object p1, object p2)
    {
        // Acts only while an area trigger is active; true hides the button, false shows it.
        if (m_triggerBtnData != null)
        {
            SetActive(m_triggerBtn, !(bool)p1);
        }
    }

    private void OnColliderArea(bool inArea, ResSceneCollider config)
    {
        // Entering renames the shared button to the config's name and sets its sprite and label,
        // reusing the button data when present; leaving hides it and drops the data.
        if (m_triggerBtn == null)
        {
            return;
        }

        if (inArea)
        {
            SetActive(m_triggerBtn, true);
            m_triggerBtn.name = config.btnName;
            SetSprite(m_triggerBtn, config.spriteName);
            SetLabel(GetTrans(m_triggerBtn, "Label"), config.text);

            if (m_triggerBtnData == null)
            {
                m_triggerBtnData = new TriggerBtnData(config.btnName, config.luaFileName, config.luaFunctionName);
            }
            else
            {
                m_triggerBtnData.m_btnName = config.btnName;
                m_triggerBtnData.m_luaFileName = config.luaFileName;
                m_triggerBtnData.m_luaFunctionName = config.luaFunctionName;
            }
        }
        else
        {
            SetActive(m_triggerBtn, false);
            m_triggerBtnData = null;
        }

    }

    void HandleNpcClick(SceneObjectType type, object id)
    {
        // RTMonster ids arrive as the RTObject itself; the other types carry a long rid that is
        // unboxed here.
        switch (type)
        {
            case SceneObjectType.NPC:
                OnNpcClick((long)id);
                break;
            case SceneObjectType.Building:
                OnBuildingClick((long)id);
                break;
            case SceneObjectType.Collection:
                OnCollectionClick((long)id);
                break;
            case SceneObjectType.RTMonster:
                OnRTMonsterClick((RTObject)id);
                break;
            default:
                break;
        }
    }

    // 与NPC交互
    void OnNpcClick(long id)
    {
        // Main city and guild territory have their own handlers; in battle only id 10 takes the
        // main city path, and all other ids start NPC movement.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
        {
            OnMainCityNpcClick(id);
            return;
        }

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            OnGuildTerritoryNpcClick(id);
            return;
        }

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && id == 10)
        {
            OnMainCityNpcClick(id);
            return;
        }

        HandleNPCMove((int)id);
    }

    private void OnMainCityNpcClick(long id)
    {
        // Id 10 opens the peach party flow; any other NPC is walked to.
        if (id == 10)
        {
            OnGuildPeachPartyClick();
            return;
        }
        SceneObjectID objID = new SceneObjectID();
        objID.rid = id;
        objID.type = SceneObjectIDType.OtherNPC;
        HandleNPCMove((int)id);
    }

    private void OnGuildTerritoryNpcClick(long id)
    {
        // In guild territory both 10 and 25 open the peach party flow.
        if(id == 10 || id == 25)
        {
            OnGuildPeachPartyClick();
            return;
        }
        HandleNPCMove((int)id);
    }

    // 与建筑交互
    void OnBuildingClick(long id)
    {
        // The country border shares the main city building handling.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            OnMainCityBuildingClick(id);
        }else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
        {
            OnGuildTerritoryBuildingClick(id);
        }
    }

    private void OnMainCityBuildingClick(long id)
    {
        // Building 1 walks to the team dungeon, 2 to the dungeon system; other ids are sent as an
        // auto-walk request.
        if (id == 1)
        {
            HandleTeamFubenClick();
            return;
        }
        if (id == 2)
        {
            HandleFubenClick();
            return;
        }
        EventSys.Instance.AddEventNow(EEventType.CGG_AUTO_GO_TO_BUILDING, (int)id);
    }

    private void OnGuildTerritoryBuildingClick(long id)
    {
        const long weizuo = 1; //巍佐
        // Ids 1 to 5 map to cases 0 to 4: id 3 gives 3-1=2, the treasure building. Anything
        // outside that range is ignored.
        if (id < weizuo || id > 5) //没有其他buiding了,无用参数剔除
            return;
        switch(id - weizuo)
        {
            case 0: //META_DRADERA_FORSHOW_BUILDING_ID
                {
                    // Opens the team window only when the team dungeon function is open.
                    if (!WindowRoot.CheckHasOpen(EnumFunctionID.TeamFuben))
                        break;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, -1);
                }
            break;
            case 1: //META_DRADERA_DAYDIL_BUILDING_ID
                {
                    // Opens the dungeon window on the task's navigation dungeon, then clears it.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window,true, TaskSys.Instance.m_taskNavFubenId);
                    TaskSys.Instance.m_taskNavFubenId = -1;
                }
            break;
            case 2: //META_DRADERA_TREASTURE_BUILDING_ID 藏宝阁
                {
                    OnCangBaoGeClick();
                }
            break;
            case 3: //META_DRADERA_BATTLEGROUND_BUILDING_ID公会战
                {
                    OnGongHuiZhanClick();
                }
                break;
            case 4: //META_DRADERA_SOCIEFUBEN_BUILDING_ID公会副本
                {
                    OnGongHuiFuBen();
                }
                break;

        }
    }

    // 与采集点交互
    void OnCollectionClick(long id)
    {
        // Collection and monster clicks only raise auto-walk events.
        EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_COLLECTION, (int)id);
    }

    void OnRTMonsterClick(RTObject id)
    {
        EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_RTMONSTER,id);
    }

    void OnEndCreateScene(EEventType eventId, object param1, object param2)
    {
        SceneType sceneType = (SceneType)param1;
        // Main city uses scene set 0 for NPCs, buildings and collections, then requests the area
        // top three and adds those players in the callback; guild territory uses set 1 and checks
        // the peach party two seconds later.
        if (sceneType == SceneType.MainCity)
        {
            SceneManager.Instance.CreateSceneNPC(0);
            SceneManager.Instance.CreateSceneBuiding(0);
            SceneManager.Instance.CreateCountrySceneCollection(0, CCountrySys.Instance.m_countryInfo.m_country,true);

            RankSys.Instance.ReqAreaTop3(() =>
            {
                SceneManager.Instance.AddTopMeiliAndArenaPlayer();
            });
        }
        else if (sceneType == SceneType.GuildTerritory)
        {
            SceneManager.Instance.CreateSceneNPC(1);
            SceneManager.Instance.CreateSceneBuiding(1);
            SceneManager.Instance.CreateCountrySceneCollection(1, CCountrySys.Instance.m_countryInfo.m_country,true);
            //设置公会场景模型
            TimerSys.Instance.AddTimerEventByLeftTime(()=> ShowPeachParty(), 2);
        }
    }

    private void OnPeachPartyStateAction(EEventType eventId, object p1, object p2)
    {
        ShowPeachParty();
    }

    private void ShowPeachParty()
    {
        // Looks for NPC node "25" under "Dradera3D_ui_window"; while it is missing in guild
        // territory the check retries every two seconds.
        GameObject gb = GameObject.Find("Dradera3D_ui_window");
        if (null == gb)
            return;
        Transform uiWindowTrans = gb.transform;
        Transform NPCTrans = GetTrans(uiWindowTrans, "NPC");
        Transform peachTrans = GetTrans(NPCTrans, "25");
        if (null == peachTrans)
        {
            if(null != SceneManager.Instance && SceneType.GuildTerritory == SceneManager.Instance.m_curSceneType)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() => ShowPeachParty(), 2);
            }
            return;
        }
            
        // With the party closed the peach node is destroyed rather than hidden.
        if(null == GuildSys.Instance || !GuildSys.Instance.IsPeachPartyOpen())
        {
            DestoryPeachNode(peachTrans.transform);
            return;
        }

        Transform peachRootTrans = GetTrans(peachTrans.transform, "peachRoot");
        // A "peachRoot" child is created under the NPC once and reset to an identity transform on
        // every call.
        if (null == peachRootTrans)
        {
            //创建桃花节点 初始化处理
            GameObject peachRoot = new GameObject();
            peachRoot.transform.parent = peachTrans.transform;
            peachRoot.name = "peachRoot";
            peachRootTrans = peachRoot.transform;
        }
        peachRootTrans.localPosition = Vector3.zero;
        peachRootTrans.localEulerAngles = Vector3.zero;
        peachRootTrans.localScale = Vector3.one;

        SetActive(peachRootTrans, true);

        //先隐藏所有的，再创建对应的节点做显示
        for (int i = 0; i < peachRootTrans.childCount; ++i)
            SetActive(peachRootTrans.GetChild(i), false);
        // All variants are hidden, then "peach"+type is shown, instantiated on first use: type 2
        // uses "peach2".
        int peachType = GuildSys.Instance.GetPeachPartyType();
        string resource = TortaDorString.LinkString("peach", peachType);
        Transform showTrans = GetTrans(peachRootTrans, resource);
        if (null == showTrans)
        {
            GameObject peachItemGB = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, resource, RessStorgeType.RST_Never, false, this) as GameObject;
            if (peachItemGB == null)
                return;
            peachItemGB.transform.parent = peachRootTrans;
            peachItemGB.name = resource;
            showTrans = peachItemGB.transform;
        }
        showTrans.localPosition = Vector3.zero;
        showTrans.localEulerAngles = Vector3.zero;
        SetActive(showTrans, true);
    }

    private void DestoryPeachNode(Transform parent)
    {
        if (null == parent)
            return;
        Transform peachRootTrans = GetTrans(parent, "peachRoot");
        if (null == peachRootTrans || null == peachRootTrans.gameObject)
            return;
        // Detached before Destroy because Unity destroys the object at the end of the frame, and a
        // name lookup under the NPC in the meantime would still find it.
        peachRootTrans.parent = null;
        UnityEngine.Object.Destroy(peachRootTrans.gameObject);
    }

    private void OnShowMainMenu(EEventType eventId, object param1, object param2)
    {
        // back_btn is hidden while the main menu is shown and shown otherwise.
        if ((bool)param1)
        {
            SetActive(GetTrans("back_btn"), false);
        }
        else
        {
            SetActive(GetTrans("back_btn"), true);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Ignored while the fishing window is open or the click check fails.
        if (!CheckBtnCanClick(gb, false) 
            || TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window, ""))
        {
            return;
        }


        //埋点统计开始
        if (gb.name == "menuBtn_weapon")
        {
            // Analytics click events for selected menu buttons; voice channel buttons, whose names
            // contain "voiceChannel", are handled here before the switch.
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_Weapon);
        }
        else if (gb.name == "menuBtn_skill")
        {
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_Skill);
        }
        else if (gb.name == "menuBtn_card")
        {
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_Fujiang);
        }
        else if (gb.name == "btn_gem")
        {
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_baoshi);
        }
        else if (gb.name == "menuBtn_phalanx")
        {
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_zhenfa);
        }
        else if (gb.name == "btn_tag_match")
        {
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_chelunzhan);
        } else if (gb.name.Contains("voiceChannel"))
        {
            OnVoiceChannelBtnClick(gb);
        }
        //埋点统计结束


        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        switch (gb.name)
        {
            case "back_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, false);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene);
                break;
            case "teamfuben_btn":
                HandleFubenClick();
                break;
            case "btn_countryBorder":
                // The portal id is the country number times 1000, so country 2 gives 2000; the
                // return skips the sound and task-row parsing below.
                CCountryBorderPVPSys.Instance.EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000);
                return;
            case "state_switch":
                ChangeState();
                break;
            case "state_switch1":
                ChangeState();
                break;
            case "location":
                OnMiniMapClicked();
                break;
            case "laling":
                OnLaLingClicked();
                break;
            case "shangma":
                OnShangMaClicked();
                break;
            case "medicine":
                OnMedicineClicked();
                break;
            case "openTaskBtn":
                OnOpenTaskClicked();
                break;
            case "closeTaskBtn":
                OnCloseTaskClicked();
                break;
            case "teamBtn":
                OnTeamClicked();
                break;
            case "actBtn":
                HanldeActBtnClick();
                break;
            case "menuBtn_set":
            case "ico_head":
                // Head and settings open the portrait window except inside a team dungeon.
                if (RealTimePVPSys.Instance.CheckIsTeamFuben())
                    break;
                PortraitSys.Instance.ShowPortraitInfoWindow(true); //头像
                break;
            case "ico_actenter":
                DailySys.Instance.ShowDailyWindow();
                break;
            case "foreshow":
                OnNewFunctionClick();
                break;
            case "retun_maincity":
                // Without a connection the click is dropped; otherwise saved navigation is cleared
                // before returning to the previous scene.
                if (!CNetSys.Instance.CheckConnected())
                    return;
                SceneManager.Instance.SelfNavData = null;
                SceneManager.Instance.ReturnLastScene();
                break;
            case "Autobtn_wild":
                HandleWildAutoFight();
                break;
            case "download_btn":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.download_ui_window,true);
                break;
            case "beibao":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true);
                break;
            case "chaseLvl_btn":
                if (!DownLoadSys.Instance.CheckIsAssetsReady())
                {
                    DownLoadSys.Instance.ShowSelectDownloadWindow();
                    return;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.exp_find_ui_window, true);
                break;
            case "hostBtn":
                // Remembers whether the task panel was open, toggles the channel list and
                // collapses the task panel; closeChannelBtn and channel picks use the snapshot to
                // restore it.
                m_oldTaskRootOpen = m_taskRootOpen;
                SetActive(m_voiceChannelRoot, !m_voiceChannelRoot.gameObject.activeSelf);
                if (m_taskRootOpen)
                {
                    OnCloseTaskClicked();
                }
                break;

            case "closeChannelBtn":
                SetActive(m_voiceChannelRoot, false);
                if (m_oldTaskRootOpen)
                {
                    OnOpenTaskClicked();
                }
                break;

            case "setBtn":
                // The voice buttons work only once a channel is entered; gifts also need a host
                // channel with a host name.
                if (RTVoiceChatSys.Instance.CurState != RTVoiceChatSys.EnumChatState.Entered)
                    return;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.zhubo_ui_window, true);
                break;

            case "givingBtn":
                if (RTVoiceChatSys.Instance.CurState != RTVoiceChatSys.EnumChatState.Entered)
                    return;
                if (RTVoiceChatSys.Instance.GetChannelByType(ChatMessageType.Host) == null
                    || string.IsNullOrEmpty(RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_name))
                {
                    WindowRoot.ShowTips(TextData.GetText(2000208));
                    break;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.zengsong_ui_window, true);
                break;

            case "lockBtn":
                if (RTVoiceChatSys.Instance.CurState != RTVoiceChatSys.EnumChatState.Entered)
                    return;
                // Lock and pen change the guild channel's mic state; other channel types ignore
                // them.
                VoiceChatChannel currentChannel1 = RTVoiceChatSys.Instance.GetCurrentChannel();
                if (currentChannel1.ChatType != ChatMessageType.Sociaty)
                {
                    break;
                }
                currentChannel1.AboardMic(true, (bool suc) =>
                {
                    if (suc)
                        WindowRoot.ShowTips(TextData.GetText(2000162));
                });
                break;
            case "penBtn":
                if (RTVoiceChatSys.Instance.CurState != RTVoiceChatSys.EnumChatState.Entered)
                    return;
                VoiceChatChannel currentChannel2 = RTVoiceChatSys.Instance.GetCurrentChannel();
                if (currentChannel2.ChatType != ChatMessageType.Sociaty)
                {
                    break;
                }
                currentChannel2.AboardMic(false, (bool suc) =>
                {
                    if (suc)
                        WindowRoot.ShowTips(TextData.GetText(2000163));
                });
                break;
            case "mount_btn":
                HandleMountBtnClick();
                break;

            case "taskBtn_unselect":
                CloseTeamRoot();
                break;
            case "teamSelect":
                TeamSys.Instance.ShowTeamMainWindow(true);
                break;
            case "teamWndBtn":
                if (!DownLoadSys.Instance.CheckIsAssetsReady())
                {
                    DownLoadSys.Instance.ShowSelectDownloadWindow();
                    return;
                }
                // In a team this opens the invite window; out of one it creates a team.
                if (TeamSys.Instance.IsInTeam())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.team_invite_ui_window, true);
                }
                else
                {
                    TeamSys.Instance.CreateTeam();
                }

                break;
            case "btn_quitTeamFuben":
                // Quitting asks for confirmation through the shared error window, which calls
                // ExitFuben on OK.
                HandleErrorWindow.m_contentStr = TextData.GetText(2001013);
                HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
                {
                    RealTimeTeamFubenSys.Instance.ExitFuben();
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
                break;
            case "ico_facebook":
                RalviLorSDKSys.ralvilorOpenURL(RalviLorSDKSys.URLType.ES_URL_Facebook_Fans);
                break;
            default:
                // Any name not listed is passed to the combat UI control.
                m_UICtrl.HandleWidgetClick(gb);
                break;
        }

        if (gb == null)
        {
            return;
        }

        if (gb.name.Contains("taskitem"))
        {
            int taskID;
            // Task rows are named "taskitem"+ID by SetTaskItem; dropping the 8-character prefix
            // leaves the ID, so "taskitem1030101" opens task 1030101.
            if (int.TryParse(gb.name.Substring(8), out taskID))
            {
                OnTaskClicked(taskID);
            }
        }
       
        // Every click plays the button sound except the joystick and weapon-change buttons.
        if (!gb.name.Contains("joystickBtn") && !gb.name.Contains("changeWeaponBtn"))
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick);
        }

        // In the main city each click also raises DradeRa_Msg_FishSceneEnable with 6 and 1.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState && !NullUtil.IsNull(gb))
        {
            EventSys.Instance.AddEventNow(EEventType.DradeRa_Msg_FishSceneEnable, 6, 1);
        }
    }

    private void InitAutoEffect(bool isAuto)
    {
        if (isAuto)
        {
            SetActive(GetTrans("autoFx"), true);
        }
        else
        {
            SetActive(GetTrans("autoFx"), false);
        }
    }

    private void HandleWildAutoFight()
    {
        // Dismounts first, then sets country border auto fight to the opposite of its current
        // flag.
        if (MountSys.Instance.m_selfOnMount)
        {
			EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, true);
        }

        if(TargetSelectSys.EnableAutoFightInCountryBorder)
        {
            EventSys.Instance.AddEvent(EEventType.CountryBoardAutoFight, false);
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.CountryBoardAutoFight, true);
        }
    }

    private void HanldeActBtnClick()
    {
        // A locked button ignores clicks; otherwise the stored nearby object is handled as if
        // clicked in the scene.
        if (m_isLockActBtn)
        {
            return;
        }
        HandleNpcClick(m_nearObjType, m_nearObjId);
    }

    private void OnNewFunctionClick()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pre_tip_ui_window, true);
    }

    private void OnTaskClicked(int taskID)
    {
        // Any running navigation and auto goal stop before the task action.
        if (SceneManager.Instance.IsSelfNavMove())
        {
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
        }
        EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal);
        // The country task jumps to the war scene; ids below 100 are daily activity items.
        if (taskID == TaskSys.CountryTaskId)
        {
            //跳转国战
            CountryWarSys.Instance.TransferToFightScene();
            return;
        }
        if (taskID < 100)
        {
            DailyWindow.OnItemClick(taskID, this);
            return;
        }

        TaskStatus task = TaskSys.Instance.GetNeedShowTask(taskID);
        // A task missing from the shown list is looked up in config; loop type 7 and weekly type
        // 12 resolve to their loop lines, and other types are ignored.
        if (task == null)
        {
            Task cfgTask = ResourceSys.Instance.GetEntry<ResTaskList>(taskID) as Task;
            if (cfgTask.type == 7)
            {
                task = TaskSys.Instance.GetLoopLine();
            }
            else if (cfgTask.type == 12)
            {
                task = TaskSys.Instance.GetWeekLoopLine();
            }
            else
                return;
        }
        // Skippable tasks from ID 1030101 on need downloaded assets first.
        if (task.m_task.skip == 1)
        {
            if (task.m_task.ID >= 1030101 && !DownLoadSys.Instance.CheckIsAssetsReady())
            {
                DownLoadSys.Instance.ShowSelectDownloadWindow();
                return;
            }
        }
        // Type 4 tasks above the player's level open the daily window instead.
        if (CAccMgr.Instance.Level < task.m_task.maplevel && task.m_task.type == 4)
        {
            DailySys.Instance.ShowDailyWindow();
            return;
        }
        OnManualTaskClick(task);
    }

    private void OnOpenTaskClicked()
    {
        // Expanding the task panel closes the voice channel list and asks for a refresh.
        SetActive(m_voiceChannelRoot, false);
        m_taskRootOpen = true;
        SetActive(GetTrans("taskCloseRoot"), false);
        SetActive(GetTrans("taskOpenRoot"), true);
        RefreshTask(null);
    }

    private void OnCloseTaskClicked()
    {
        // Collapsing only swaps the roots; the list itself is kept.
        m_taskRootOpen = false;
        SetActive(GetTrans("taskCloseRoot"), true);
        SetActive(GetTrans("taskOpenRoot"), false);
    }

    private void OnTeamClicked()
    {
        // A required level of 255 or more uses text 400220; lower ones format the level into text
        // 2000564.
        int needLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Team);
        if (CAccMgr.Instance.Level < needLevel)
        {
            if (needLevel >= 255)
            {
                WindowRoot.ShowTips(TextData.GetText(400220));
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(2000564, needLevel.ToString()));
            }
            return;
        }
        OpenTeamRoot();
        bool isInTeam = TeamSys.Instance.IsInTeam();
        // Outside a team, opening the panel also opens the team main window.
        if (!isInTeam && m_teamRoot != null && m_teamRoot.gameObject.activeSelf)
        {
            TeamSys.Instance.ShowTeamMainWindow(true);
        }
    }

    private void OnMiniMapClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_ui_window, true);
        DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_Map);
    }
	//打开国家窗口
	private void OnLaLingClicked()
	{
        // In the country border auto goal and auto attack stop, and any navigation is cleared
        // before the summon window opens.
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal,false);
            EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
        }
        if (SceneManager.Instance.IsSelfNavMove())
        {
            SceneManager.Instance.SelfNavData = null;
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_StopSearchPath, 1);
        }
        CoveneSys.Instance.ShowCoveneWindow();
    }

    private void OnShangMaClicked()
    {
    }

    // 初始化金疮药
    private void InitMedicineItem(int labelCount = 0)
    {
        // Reads the medicine count from the pack, and a non-zero labelCount overrides the number
        // shown. A count of 0 grays the button and blanks the label; 3 shows "3", removes the gray
        // and hides the cooldown cover.
        int medicineID = (int)ConstantsData.GetValue(EnumConstants.CountryMedicineItemID);
        m_medicineNum = PackSys.CreateInstance().GetItemByID(medicineID).num;
        m_medicineTrans = GetTrans(m_combatRoot, "medicine");
        m_medicineCoverTrans = GetTrans(m_medicineTrans, "medicineCover");

        SetGray(m_medicineTrans, true, false);
        int tNum = m_medicineNum;
        if (labelCount != 0)
        {
            tNum = labelCount;
        }
        if (tNum <= 0)
        {
            SetGray(m_medicineTrans, true, false);
            SetLabel(GetTrans(m_medicineTrans, "label"), "");
        }
        else
        {
            SetGray(m_medicineTrans, false, false);
            SetLabel(GetTrans(m_medicineTrans, "label"), tNum);
            SetActive(m_medicineCoverTrans, false);
        }
    }
    private void OnMedicineClicked()
    {
        if (!m_UICtrl.CheckCanClickBtn())
        {
            return;
        }
        OnUseMedicine();
    }

    private void OnUseMedicine()
    {
        // Refused during cooldown, without a living controller, at full HP or outside a war.
        if (m_medicineCD > 0)
            return;

        PlayerController playerController = RealTimePVPSys.Instance.m_playerController;
        if (playerController == null || playerController.m_creature == null || playerController.m_creature.m_creatureData == null
            || playerController.m_creature.m_creatureData.m_currentHP <= 0)
            return;
        if (playerController.m_creature.m_creatureData.m_currentHP == (long)playerController.m_creature.m_creatureData.m_maxHP)
            return;
        if (!RealTimePVPSys.Instance.m_isInWar)
            return;
        //边境战、庄园战、攻防战、国家叛逆可以用标金疮药
        CSPackageBody reqBody = new CSPackageBody();
        reqBody.chanllengeUseItem = new CSChanllengeUseItem();
        reqBody.chanllengeUseItem.item_id = (int)ConstantsData.GetValue(EnumConstants.CountryMedicineItemID);
        // With none in the pack the buy window opens for the item from constant 501098 instead.
        if (PackSys.CreateInstance().GetItemByID(reqBody.chanllengeUseItem.item_id).num <= 0)
        {
            GameRoot.Instance.GetLuaSystem("MallSys").CallLuaFunc("ShowBuyItemWindow", (int)ConstantsData.GetValue(501098));
            return;
        }

        // The cooldown starts before the request is sent, so it runs whether or not a reply
        // arrives.
        m_medicineCD = ConstantsData.GetValue(501107);
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_USE_ITEM, reqBody, (SCPackage msg) =>
        {
            // The reply carries the new HP, which is applied to the local player and shown; a
            // fixed buff id drives a half-second heal effect on the "Bip001" bone.
            long hp = msg.body.chanllengeUseItem.hp;
            long oldHp = CPlayer.GetSelf().m_currentHP;

            CPlayer.GetSelf().m_currentHP = hp;
            RefreshPlayerHP(true);

            Creature creature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID);
            CBuff buff = new CBuff(12000); //hardcode
            BuffData showFxBuffData = new BuffData(creature,creature,buff,null,
                BuffCauseType.None, 0,false, BuffData.EnumCenterType.ECT_FromCreature, 0);
            
            
            Transform tParent = TortaDorUITools.GetTrans(creature.GetCurrentTransform(), "Bip001");
            CBuffSys.Instance.AddFx(showFxBuffData, "fx_huyaocike_skill01_jiaxue_di", 0.5f, tParent, Vector3.zero, 0);
        }, null, null);
    }

    private void HandleFubenClick()
    {
        EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
        // The task's navigation dungeon is captured and cleared now, and used for the dungeon
        // window only when auto-walk reports success.
        int destFubenId = TaskSys.Instance.m_taskNavFubenId;
        TaskSys.Instance.m_taskNavFubenId = -1;
        Action<bool> func = (bool suc) =>
        {
            if (suc)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, destFubenId);
            }
        };
        EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.FubenSystem, func);
    }

    private void HandleTeamFubenClick()
    {
        EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
        // The team window opens after a successful walk, and only if the team dungeon function is
        // open.
        Action<bool> func = (bool suc) =>
        {
            if (suc && WindowRoot.CheckHasOpen(EnumFunctionID.TeamFuben))
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, -1);
            }
        };
        EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.TeamFuben, func);
    }

    //更新CD
    private void UpdateCD()
    {
        // While the cooldown is not negative the cover shows its whole seconds, 2.5 showing "2";
        // once it falls below zero the cover is hidden on the next frame.
        if (null != m_medicineCoverTrans)
        {
            if (m_medicineCD >= 0)
            {
                m_medicineCD -= Time.deltaTime;
                SetActive(m_medicineCoverTrans, true);
                SetLabel(m_medicineCoverTrans, (int)m_medicineCD);
            }
            else
            {
                SetActive(m_medicineCoverTrans, false);

            }
        }
        // The automatic cooldown just counts down.
        if (m_autoMedicineCD > 0)
        {
            m_autoMedicineCD -= Time.deltaTime;
        }
    }



    private void ToFishPlace()
    {
        // Already inside the fishing area: the fishing window opens directly.
        if (m_isInArea == 1)        //玩家在钓鱼场景
        {
            //玩家处在钓鱼区域   打开隐藏的界面（不受自动关闭参数影响）
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_ShowFishHidenDradera, true);
            return;
        }

        // A fishing navigation is already running.
        if (m_fishlook == 1)        //玩家主动跳转   在自动控制中   （点击了自动寻路按钮）
        {
            //在导航中已经有钓鱼跳转存在（点击了自动寻路按钮后并且未完成）
            return;
        }
        // Starts the fishing navigation, marks it with m_fishlook = 1 and replaces the window
        // state listener with one that records any window opening.
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DradeRa_Msg_FishSceneEnable, 0, 0);
        m_isNothingOpen = true;   //依稀记得是服务器那边数据有延迟就写了这个东西
        m_fishlook = 1;

        TortaDorWindowMgr.Instance.WindowStateListener = (TortaDorWindowEnum windowEnum, bool open, int state) =>
        {
            if (open == true)
            {
                m_isNothingOpen = false;   //当钓鱼界面已经打开
            }
        };
    }

    private void ToTeamFubenPosition()
    {
        // Same flow for the team dungeon area, marked with m_fishlook = 2, passing 1 so the team
        // window opens instead of fishing.
        if (m_isInArea == 2)
        {
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_ShowFishHidenDradera, true, 1);
            return;
        }

        if (m_fishlook == 2)
        {
            return;
        }
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DradeRa_Msg_FishSceneEnable, -1, 0);
        m_fishlook = 2;
    }

    // Update is called once per frame
    void Update()
    {
        // Coordinates update every frame. In battle the name-label camera follows the main
        // camera's local position and all field labels are repositioned; pets, combat UI, popups,
        // monster chat and cooldowns update in every state.
        base.Update();
        RefreshMiniMapCoord();

        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            if (m_nameLabelCam != null)
            {
                // 让UI摄像机贴住主摄像机
                if (!m_nameLabelCam.localPosition.Equals(Camera.main.transform.localPosition))
                {
                    m_nameLabelCam.localPosition = Camera.main.transform.localPosition;
                }
            }
            UpdatePlayerInfoInField();
            UpdateRTObjectInfoInField();
            UpdatePlayerHeadLabelInfoInField();
            // every bar has been placed again
            m_needUpdateHPPos = false;
            UpdateForAutoMedicine();
        }
        UpdatePetInfoInField();
        if (m_windowState == MainWindowState.Combat)
        {
            UpdateCombatWindow();
        }
        m_UICtrl.UpdateCommon();
        UpdatePickupPopup();
        UpdateMonsterChat();
        UpdateCD();
    }

    void UpdateCombatWindow()
    {
        m_UICtrl.Update();
    }

    /// <summary>
    /// Buffer for expired popups, so they are removed after the scan instead of changing the list
    /// while iterating it.
    /// </summary>
    private List<PickupPopup> needRemovePickupPPList = new List<PickupPopup>();
    void UpdatePickupPopup()
    {
        if (m_UICtrl == null || m_UICtrl.m_pickupPopupList == null)
            return;
        needRemovePickupPPList.Clear();
        for (int i = 0; i < m_UICtrl.m_pickupPopupList.Count; ++i)
        {
            PickupPopup ppItemInfo = m_UICtrl.m_pickupPopupList[i];
            // Popups live 0.95 seconds of game time, then are hidden and dropped from the combat
            // UI's list.
            if (GameRoot.m_gameTime - ppItemInfo.start_time >= 0.95f)
            {
                needRemovePickupPPList.Add(ppItemInfo);
                SetActive(ppItemInfo.trans, false);
            }
        }

        for(int i = 0; i < needRemovePickupPPList.Count; ++i)
        {
            m_UICtrl.m_pickupPopupList.Remove(needRemovePickupPPList[i]);
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        RefreshMiniMapTime();
        UpdateTask();
        UpdateTeamFuBenTime();
        // Moves the name labels to layer 31 while they share this window's layer; OnFucus limits
        // the label camera to the name root's layer.
        if (null != m_nameRoot)
        {
            if (m_nameRoot.gameObject.layer == this.gameObject.layer)
            {
                TortaDorTools.SetLayerRecursive(m_nameRoot, 31);
            }
        }
    }

    private void UpdateTask()
    {
        // Runs once a second; finished entries are removed in place with i stepped back so the
        // next entry is not skipped.
        int nowtime = TimerSys.Instance.GetCurrentDateTime();
        for (int i = 0; i < m_needUpdateTasks.Count; ++i)
        {
            TaskStatus task = m_needUpdateTasks[i].Value;

            switch (task.m_task.completeType)
            {
                case 88:
                    tortador.SCEscortUserInfo escortUserInfo = CountryYaBiaoSys.Instance.m_data;
                    // Escort (88): before its start the label counts down, a start 90 seconds away
                    // showing 90 seconds; an unset start of 0 or less keeps waiting. Once started,
                    // or without escort data, the row is redrawn normally and dropped.
                    if (escortUserInfo != null && escortUserInfo.start_time > nowtime)
                    {
                        Transform label = GetTrans(m_needUpdateTasks[i].Key, "task_label");
                        SetLabel(label, TextData.GetText(1100213, TortaDorTools.GetLeftTimeStr((int)(escortUserInfo.start_time - nowtime), false)));
                        continue;
                    }
                    else if (escortUserInfo != null && escortUserInfo.start_time <= 0)
                    {
                        continue;
                    }
                    //如果需要停止 
                    int index;
                    if (m_tasksTransIndexDic.TryGetValue(task.m_task.ID, out index))
                    {
                        SetTaskItem(m_needUpdateTasks[i].Key, index);
                    }
                    m_needUpdateTasks.RemoveAt(i);

                    --i;
                    break;
                case 90:
                    // Host channel (90): the label shows channel time, and each further 30 seconds
                    // adds one progress and sends an update. With progress 2 at 95 seconds,
                    // 95-60=35 is at least 30, so progress becomes 3; at 96 seconds, 96-90=6
                    // waits.
                    Transform hostChannelLabelTrans = GetTrans(m_needUpdateTasks[i].Key, "task_label");
                    SetLabel(hostChannelLabelTrans, TextData.GetText(2000310, TortaDorTools.GetTimeStrDayHourMinSec(RTVoiceChatSys.HostChannelTime)));
                    if (RTVoiceChatSys.HostChannelTime - (task.m_progress * 30) < 30)
                    {
                        continue;
                    }

                    ++task.m_progress;
                    TaskSys.Instance.SendHostTaskUpdateReq();
                    break;
                default:
                    // Guild collect tasks (type 9) show the remaining time while collecting is
                    // open, then the plain name, and leave the list.
                    if(task.m_task.type == 9)
                    {
                        if(GuildSys.Instance.IsGuildCollectOpen())
                        {
                            Transform contentTrans = GetTrans(m_needUpdateTasks[i].Key, "label_content");
                            SetLabel(contentTrans, TortaDorString.LinkString("[26d4df]", TextData.GetText(61915, task.m_task.taskName), "[0eef48]", "(", TortaDorTools.GetTimeStrMinSec(GuildSys.Instance.GetGuildCollectLeftTime()), ")"));
                        }else
                        {
                            Transform contentTrans = GetTrans(m_needUpdateTasks[i].Key, "label_content");
                            SetLabel(contentTrans, TortaDorString.LinkString("[26d4df]", TextData.GetText(61915, task.m_task.taskName)));
                            //如果需要停止 
                            m_needUpdateTasks.RemoveAt(i);
                            --i;
                        }
                    }
                    break;

            }
        }
    }

    protected override void CheckRedPointInCombat()
    {
        bool hasRedPoint = false;
        // Only the combat layout shows the red point, and only when one of the listed systems
        // reports one.
        if (m_windowState == MainWindowState.Combat)
        {
            if (PSkillSys.Instance.shouldShowMainCitySkillRedPoint()
                || CFuWenSys.Instance.CheckRedPoint()
                || ConstellationSys.Instance.IsLvupble()
                || CCardSys.Instance.CheckHasQuest() 
                || EquipSys.Instance.CheckRoleRedPoint()
                ||FriendSys.instance.CheckRedPoint())
            {
                hasRedPoint = true;
            }
        }
        if (m_icoNewTrans == null)
        {
            m_icoNewTrans = GetTrans(GetTrans("switchover"), "ico_new");
        }
        SetActive(m_icoNewTrans, hasRedPoint);
    }

     void UpdateTeamFubenTitle()
    {
        // Places "teamfuben_title" over the portal effect: the effect's position plus (-2.5, 3) is
        // projected to the screen with the main camera and back into the UI camera's world space
        // at depth 0.
        if (GameObject.Find("fx_jxz_csm") == null)
        {
            return;
        }
        Vector3 temp;
        temp = Camera.main.WorldToScreenPoint(GameObject.Find("fx_jxz_csm").transform.position + new Vector3(-2.5f, 3.0f));
        temp.z = 0;
        if (!NullUtil.IsNull(m_cameraStruct.m_camera))
        {
            Vector3 zz = m_cameraStruct.m_camera.ScreenToWorldPoint(temp);
            GetTrans("teamfuben_title").position = zz;
            GetTrans("teamfuben_title").localScale = Vector3.one;
        }
    }


    protected override void LateUpdate()
    {
        base.LateUpdate();
        // Counts the task-refresh debounce down once a frame and runs one full refresh when it
        // expires.
        if (m_updateTaskTime > 0)
        {
            m_updateTaskTime -= Time.deltaTime;
            if (m_updateTaskTime <= 0)
            {
                RefreshTask();
            }
        }
    }

    private void CheckTaskScrollViewLayer()
    {
        // Re-sorts the task list's depth only while its root shares this window's layer.
        if (!m_open)
        {
            return;
        }
        TortaDorWindowMgr.Instance.GetCurWindowRoot(this.m_currentWindowEnum);
        if (m_taskScrollView != null && m_taskScrollViewRootNode.gameObject.layer == this.gameObject.layer)
        {
            m_taskScrollView.SetDepth();
        }
    }

    protected override void CreateWindow()
    {
        // Handlers and UI nodes are set up before the combat UI control is created; the control is
        // used from the first Update on.
        base.CreateWindow();
        AddEventHandlers();
        SetUIElement();
        m_UICtrl = new CombatUIControl();
    }

    // set ui Elements
    protected override void SetUIElement()
    {
        // Resolves fixed UI nodes once: the task template becomes a 228-wide construct, the
        // top-left buttons are listed in layout order and the grid origin copies the first one,
        // voice channel slots are gathered, and the base class runs last.
        m_PlayerNameGO = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "label_playername", RessStorgeType.RST_Never, null);

        m_combatRoot = GetTrans("country_field");
        m_leisureRoot = GetTrans("mainuiwindow");
        m_triggerBtn = GetTrans(m_leisureRoot, "diaoyu_bin");

        m_teamRoot = GetTrans(GetTrans("taskOpenRoot"), "teamRoot");

        m_taskScrollViewRootNode = GetTrans(GetTrans("taskOpenRoot"), "task_scroll_view_root");
        m_taskScrollViewCS = new List<CScrollConstruct>();
        Transform constructTrans = GetTrans("taskitem");
        m_taskScrollViewCS.Add(new CScrollConstruct(constructTrans.gameObject, new Vector2(228, 0), 1));
        SetActive(m_taskScrollViewRootNode, true);

        SetActive(m_teamRoot, false);

        m_actBtn = GetTrans("actBtn");
        m_actBtnName = GetTrans(m_actBtn, "name");

        m_taskProgress = GetTrans(GetTrans("show"), "task");
        m_taskAnchor = GetTrans(GetTrans("show"), "left").GetComponent<UIAnchor>();

        m_topLeftBtnList.Clear();
        m_topLeftBtnList.Add(GetTrans("teamfuben_btn"));
        m_topLeftBtnList.Add(GetTrans("ico_actenter"));
        m_topLeftBtnList.Add(GetTrans("download_btn"));
        m_topLeftBtnList.Add(GetTrans("chaseLvl_btn"));
        m_topleftBtnPos.x = m_topLeftBtnList[0].localPosition.x;
        m_topleftBtnPos.y = m_topLeftBtnList[0].localPosition.y;

        m_voiceChatRoot = GetTrans(GetTrans("show"), "hostRoot");
        m_voiceChatBtnRoot = GetTrans(m_voiceChatRoot, "otherBtns");
        m_voiceChannelRoot = GetTrans(m_voiceChatRoot, "channelRoot");
        m_voiceChatChannels.Clear();
        // Stops at the first missing slot, so slots must be numbered without gaps.
        for (int i = 1; i <= 10; ++i)
        {
            Transform itemTrans = GetTrans(m_voiceChannelRoot, "item" + i);
            if (itemTrans == null)
                break;
            m_voiceChatChannels.Add(itemTrans);
        }
        Transform noNamePosTrans = GetTrans(m_voiceChatRoot, "noNamePos");
        if (noNamePosTrans != null)
        {
            m_voiceChatPos = noNamePosTrans.localPosition;
        }

        Transform teamSelectBtn = GetTrans("teamSelect");
        if (teamSelectBtn != null)
        {
            UIWidget teamWidget = teamSelectBtn.GetComponent<UIWidget>();
            if (teamWidget != null)
                m_teamSelectBtnWidget = teamWidget.width;
        }

        base.SetUIElement();
    }

    private void InitTaskScrollView()
    {
        // Built once, vertical, on the task scroll root; later rebuilds reuse it.
        if (m_taskScrollView == null)
        {
            // 创建ScrollView

            m_taskScrollView = new TortaDorScollView(m_taskScrollViewRootNode, m_taskScrollViewCS,
                ScrollViewDirection.SVD_Vertical, null, true);
            m_taskScrollView.m_hasShowd = false;
        }

    }

    private void RefreshTaskScrollView()
    {
        // Clears timed rows and the ID map, then reads the tasks to show. With no list the task
        // panel collapses and hides, and RefreshTask stays blocked until the player reopens it.
        m_needUpdateTasks.Clear();
        m_tasksTransIndexDic.Clear();
        m_tasksData = TaskSys.Instance.GetNeedShowTasks();

        if (m_tasksData == null)
        {
            m_taskRootOpen = false;
            SetActive(GetTrans("taskOpenRoot"), false);
            return;
        }
        m_taskRootOpen = true;

        SetActive(GetTrans("taskOpenRoot"), true);

        SetActive(m_voiceChannelRoot, false);

        List<CScrollGet> rectList = new List<CScrollGet>();

        // One group (key 0) with a row per task; the scroll view calls SetTaskItem for each row
        // index.
        rectList.Add(new CScrollGet(0, m_tasksData.Count, SetTaskItem));
        
        m_curTaskArrowPriority = int.MaxValue;
        Dictionary<int, List<Transform>> resultDic = m_taskScrollView.GetScrollView(rectList);
        // The row list for group 0 is kept for progress updates and arrow toggles.
        if(resultDic != null && resultDic.ContainsKey(0))
        {
            m_tasksTransList = resultDic[0];
        }
    }

    private void SetTaskItem(Transform trans, int transIndex)
    {
        // Draws row transIndex from m_tasksData; the arrow and highlight effect appear only on the
        // current arrow task, and the arrow hides while a finger guide runs.
        TaskStatus task = m_tasksData[transIndex];
        int taskType = task.m_task.guideType;
        Transform taskContent = GetTrans(trans, "label_content");
        Transform taskLabel = GetTrans(trans, "task_label");
        string lvText = "";
        if (task.m_task.ID == TaskSys.Instance.m_arrowTask)
        {
            SetActive(GetTrans(trans, "ico_arrow_custom"), !NewPlayerGuideSys.Instance.IsExecutingFingerGuide());
            SetActive(GetTrans(trans, "fx_wanchengtishi_ui_weizuo"), task.m_state != TaskStateType.TST_Finished || task.m_task.completeType == 85);
        }else
        {
            SetActive(GetTrans(trans, "ico_arrow_custom"), false);
            SetActive(GetTrans(trans, "fx_wanchengtishi_ui_weizuo"), false);
        }
        // Maps the row's own task ID to its index, before any loop-line substitution below.
        if(!m_tasksTransIndexDic.ContainsKey(task.m_task.ID))
        {
            m_tasksTransIndexDic.Add(task.m_task.ID, transIndex);
        }else
        {
            m_tasksTransIndexDic[task.m_task.ID] = transIndex;
        }
        // Loop (6) and weekly loop (11) entries that are accepted or unknown show their current
        // loop line instead, if it is known, with the outer task's progress appended: 3 of 10
        // gives "(3/10)".
        if (task.m_task.type == 6)
        {
            if (task.m_state == TaskStateType.TST_Accepted || task.m_state == TaskStateType.TST_Unknow)
            {
                TaskStatus lTask = TaskSys.Instance.GetLoopLine();
                if (lTask.m_state != TaskStateType.TST_Unknow)
                {
                    lvText = TortaDorString.LinkString('(', task.m_progress, '/', task.m_task.completeTimes, ')');
                    task = lTask;
                }
            }
        }
        else if (task.m_task.type == 11)
        {
            if (task.m_state == TaskStateType.TST_Accepted || task.m_state == TaskStateType.TST_Unknow)
            {
                TaskStatus wTask = TaskSys.Instance.GetWeekLoopLine();
                if (wTask.m_state != TaskStateType.TST_Unknow)
                {
                    lvText = TortaDorString.LinkString('(', task.m_progress, '/', task.m_task.completeTimes, ')');
                    task = wTask;
                }
            }
        }

        // Named after the task actually shown, which HandleWidgetClick parses on click.
        trans.name = "taskitem" + task.m_task.ID;

        lvText = TortaDorString.LinkString(task.m_task.taskName, lvText);

        string taskTypeColor = "";
        // Daily-type tasks append their daily progress string.
        if (task.m_task.type == 5 && task.m_task.dtype > 0)
        {
            lvText = TortaDorString.LinkString(lvText, DailySys.Instance.GetProgressStr(task.m_task.dtype));
        }
        // guideType selects a colour and a prefix text wrapping the name; unlisted guide types
        // keep the plain name without colour.
        if (taskType == 1)
        {
            taskTypeColor = "[fabb25]";
            lvText = TextData.GetText(61908, lvText);
        }
        else if (taskType == 3)
        {
            taskTypeColor = "[26d4df]";
            lvText = TextData.GetText(61909, lvText);
        }
        else if (taskType == 2)
        {
            taskTypeColor = "[26d4df]";
            lvText = TextData.GetText(61911, lvText);
        }
        else if (taskType == 4)
        {
            taskTypeColor = "[26d4df]";
            lvText = TextData.GetText(61912, lvText);
        }
        else if (taskType == 5)
        {
            taskTypeColor = "[26d4df]";
            lvText = TextData.GetText(61913, lvText);
        }
        else if (taskType == 6)
        {
            taskTypeColor = "[fabb25]";
            lvText = TextData.GetText(61914, lvText);
        }
        else if (taskType == 9)
        {
            taskTypeColor = "[26d4df]";
            lvText = TextData.GetText(61915, lvText);
        }
        else if (taskType == 10)
        {
            taskTypeColor = "[26d4df]";
            lvText = TextData.GetText(61910, lvText);
        }
        lvText = taskTypeColor + lvText;

        SetLabel(taskContent, TortaDorString.LinkString(taskTypeColor, lvText));

        // Timed rows have already written their label and are left alone.
        if (CheckIfTaskNeedUpdate(task, trans))
            return;

        string color;
        // Finished tasks, except completeType 85, get the green label and the completion effect.
        if (task.m_state == TaskStateType.TST_Finished && task.m_task.completeType != 85)
        {
            color = "[0eef48]";
            SetActive(GetTrans(trans, "fx_wanchengtishi_ui"), true);
        }
        else
        {
            color = "[e0f1ff]";
            SetActive(GetTrans(trans, "fx_wanchengtishi_ui"), false);
        }


        // Below the task's level the second title is formatted with the player's level.
        if (CAccMgr.Instance.Level < task.m_task.maplevel)
        {
            SetLabel(taskLabel, TortaDorString.LinkString(color,
                TextData.GetText(task.m_task.tasktitle2, CAccMgr.Instance.Level.ToString())));
        }
        else if (task.m_state == TaskStateType.TST_Unknow && task.m_task.npcID > 0)
        {
            // Unaccepted tasks with an NPC name that NPC; ids above 100 are offset by the player's
            // country, so NPC 150 in country 3 becomes 153.
            int npcID = task.m_task.npcID;
            if (npcID > 100) npcID += CCountrySys.Instance.m_countryInfo.m_country;
            ResNPC npc = ResourceSys.Instance.GetEntry<ResNPCList>(npcID) as ResNPC;
            SetLabel(taskLabel, TortaDorString.LinkString(color, TextData.GetText(400753, npc.name)));
        }
        else
        {
            string tasklabeltxt = TortaDorString.LinkString(color, task.m_task.tasktitle);
            // Multi-step tasks show progress such as "(2/5)", except the host channel type 90,
            // whose label is timed.
            if (task.m_task.completeTimes > 1
                && task.m_task.completeType != 90)
            {
                tasklabeltxt = TortaDorString.LinkString(tasklabeltxt, "(", task.m_progress, "/", task.m_task.completeTimes, ")");
            }
            SetLabel(taskLabel, tasklabeltxt);
        }
    }

    private bool CheckIfTaskNeedUpdate(TaskStatus task, Transform trans)
    {
        // Returns true when the task label is now timed and must not be overwritten; each
        // registration adds the row to m_needUpdateTasks.
        switch (task.m_task.completeType)
        {
            case 88:
                //CountryYaBiaoSys
                if (task.m_state == TaskStateType.TST_Accepted)
                {
                    tortador.SCEscortUserInfo escortUserInfo = CountryYaBiaoSys.Instance.m_data;
                    int nowtime = TimerSys.Instance.GetCurrentDateTime();
                    // Accepted escort tasks are timed while their start lies in the future or is
                    // not yet set.
                    if (escortUserInfo != null && (escortUserInfo.start_time > nowtime || escortUserInfo.start_time <= 0))
                    {
                        m_needUpdateTasks.Add(new KeyValuePair<Transform, TaskStatus>(trans, task));
                        Transform label = GetTrans(trans, "task_label");
                        SetLabel(label, TextData.GetText(1100213, TortaDorTools.GetLeftTimeStr((int)(escortUserInfo.start_time - nowtime),false)));
                        SetActive(GetTrans(trans, "fx_wanchengtishi_ui"), false);
                        return true;
                    }
                }
                break;
            case 90:
                // Accepted host channel tasks are always timed.
                if (task.m_state == TaskStateType.TST_Accepted)
                {
                    m_needUpdateTasks.Add(new KeyValuePair<Transform, TaskStatus>(trans, task));
                    Transform label = GetTrans(trans, "task_label");
                    SetLabel(label, TextData.GetText(2000310, TortaDorTools.GetTimeStrDayHourMinSec(RTVoiceChatSys.HostChannelTime)));
                    SetActive(GetTrans(trans, "fx_wanchengtishi_ui"), false);
                    return true;
                }
                break;
            default:
                // Guild collect tasks time only the content line, so this path still returns false
                // and the normal label is drawn.
                if (task.m_task.type == 9)
                {
                    if (GuildSys.Instance.IsGuildCollectOpen()
                        && GuildSys.Instance.CanJoinGuildCollect())
                    {
                        Transform labelCountDown = GetTrans(trans, "label_content");
                        SetLabel(labelCountDown, TortaDorString.LinkString("[26d4df]", TextData.GetText(61915, task.m_task.taskName),
                            "[0eef48]", "(", TortaDorTools.GetTimeStrMinSec(GuildSys.Instance.GetGuildCollectLeftTime()), ")"));
                        m_needUpdateTasks.Add(new KeyValuePair<Transform, TaskStatus>(trans, task));
                    }
                }
                break;
        }

        return false;
    }

    private void OnChangeTaskProgress(EEventType eventId, object p1, object p2)
    {
        // Same gates as RefreshTask. Loop and weekly loop entries are swapped for their main loop
        // tasks, and only rows already in the ID map and row list are redrawn.
        if (!m_taskRootOpen || TeamSys.Instance.ShowTeamRoot)
        {
            return;
        }
        List<TaskStatus> changedTasks = p1 as List<TaskStatus>;

        for (int i = 0; i < changedTasks.Count; ++i)
        {
            TaskStatus task = changedTasks[i];
            if (task.m_task.type == 7)
            {
                task = TaskSys.Instance.GetLoopMain();
            }
            else if (task.m_task.type == 12)
            {
                task = TaskSys.Instance.GetWeekLoopMain();
            }
            if (task.m_state != TaskStateType.TST_Unknow)
            {
                if (m_tasksTransIndexDic.ContainsKey(task.m_task.ID))
                {
                    int tIndex = m_tasksTransIndexDic[task.m_task.ID];
                    if(m_tasksTransList.Count > tIndex)
                    {
                        SetTaskItem(m_tasksTransList[tIndex], tIndex);
                    }
                }
            }
        }
    }

    private void ShowTaskProgress(EEventType eventId, object p1, object p2)
    {
        // Shows the popup with the two text parts and hides it after two seconds; each call
        // schedules its own hide.
        SetActive(m_taskProgress, true);
        SetLabel(m_taskProgress, (string)p1);
        SetLabel(GetTrans(m_taskProgress, "num"), (string)p2);

        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            SetActive(m_taskProgress, false);
        }, 2);
    }

    private void InitChatBubble()
    {
        // Caches the emotion ids used to find emoticons in chat text.
        m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
    }

    private void HandleChatBubbleMsg(int roleId, string msg)
    {
        SceneObjectID soID = new SceneObjectID();
        soID.rid = roleId;
        // The local role id maps to the MainCityNPC id type, any other to OtherNPC.
        soID.type = (roleId == CAccMgr.Instance.RID) ? SceneObjectIDType.MainCityNPC : SceneObjectIDType.OtherNPC;

        SceneObject so = SceneManager.Instance.GetSceneObject(soID);
        if (so != null)
        {
            AddChatLabel(so, msg);
        }
    }

    public void AddChatLabel(SceneObject so, string msg)
    {
        // One bubble per scene object: it is placed at the object's label position and sized from
        // the printed text.
        GameObject playerChatGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "PlayerChatItem", RessStorgeType.RST_Never, false, this);

        if (!NullUtil.IsNull(playerChatGB))
        {
            SetActive(playerChatGB.transform, true);
            SetNameLabelPos(playerChatGB.transform, so.transform);
            string contentText = ShowChatContent(playerChatGB.transform, msg);

            // With no text returned, the raw message is measured.
            if (contentText == "")
            {
                contentText = msg;
            }
            //处理气泡大小变化
            Vector2 nums = NGUIText.CalculatePrintedSize(contentText);
            // Width is text width plus 20; height is 60 for one 30-pixel line plus 30 per extra
            // line, so two lines (60 high) give (60/30-1)*30+60 = 90.
            ResetSpriteSize(GetTrans(playerChatGB.transform, "backBG"), new Vector2(nums.x + 20,
                (nums.y / 30 - 1) * 30 + 60));

            playerChatGB.transform.parent = m_nameRoot;

            // Multi-line bubbles put the emoticon root 5 units lower.
            if (nums.y > 30)
                GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10, 43.5f);
            else
                GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10, 48.5f);
            UITweener tween = playerChatGB.GetComponent<UITweener>();
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.enabled = true;
                tween.onFinished.Clear();
                tween.onFinished.Add(new EventDelegate(() =>
                {
                    // The label is dropped from the chat map before its object is destroyed when
                    // the tween ends. A second bubble for the same object before then replaces it.
                    if (m_playerChatDic.ContainsKey(so.GetID()))
                    {
                        m_playerChatDic.Remove(so.GetID());
                    }
                    UnityEngine.Object.Destroy(playerChatGB);
                }));
            }

            SceneObjectLabel cutData = new SceneObjectLabel(so, playerChatGB.transform);
            // A newer bubble for the same object destroys the older one before it is registered.
            if (m_playerChatDic.ContainsKey(so.GetID()))
            {
                GameObject.Destroy(m_playerChatDic[so.GetID()].m_nameTrans.gameObject);
                m_playerChatDic.Remove(so.GetID());
            }
            m_playerChatDic.Add(so.GetID(), cutData);
        }
    }

    private string ShowChatContent(Transform trans, string msg)
    {
        // Each emotion id becomes four spaces in the label text, leaving room for an icon; the
        // dictionary gets one empty position list per id, so ids must be unique or Add throws.
        string computeStr = msg;

        Dictionary<string, List<Vector2>> emotionIdStrPosDic = new Dictionary<string, List<Vector2>>();
        for (int i = 0; i < this.m_emotionIdList.Count; i++)
        {
            string emotionIdStr = m_emotionIdList[i];
            computeStr = computeStr.Replace(emotionIdStr, "    ");//4个空格代表的就是表情
            List<Vector2> posList = new List<Vector2>();
            emotionIdStrPosDic.Add(emotionIdStr, posList);
        }

        this.SetLabel((GetTrans(trans, "value")), computeStr);
        string retStr = this.computeEmotionPos_new(trans, msg, emotionIdStrPosDic, computeStr);
        showEmotionByPosDic(trans, emotionIdStrPosDic, msg);
        return retStr;
    }

    /// <summary>
    /// Works out each emoticon's offset from the emotion root and returns the message with
    /// placeholders, which sizes the bubble.
    /// </summary>
    private string computeEmotionPos_new(Transform trans, string msg, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string computeStr)
    {
        string limitThreeLineStr;
        NGUIText.WrapText(computeStr, out limitThreeLineStr, true);
        Vector2 renderSize = NGUIText.CalculatePrintedSize(limitThreeLineStr);
        int lineNumInt = 0;
        // For text taller than one 30-pixel line, lineNumInt becomes the shortest prefix length
        // that already reaches the full height, the index where the last line starts.
        if (renderSize.y > 30)
        {
            for (int i = 0; i < computeStr.Length; i++)
            {
                NGUIText.WrapText(computeStr.Substring(0, i), out limitThreeLineStr, true);
                if (NGUIText.CalculatePrintedSize(limitThreeLineStr).y == renderSize.y)
                {
                    lineNumInt = i;
                    break;
                }
            }
        }

        string hadComputePart = "";
        string needComputePart = msg;
        Vector2 selfComputePoint = Vector2.zero;
        int isReturnTime = 0;//针对6个字和1个表情分两行的特殊处理
        //处理掉循环添加的东西
        while (msgIsContainOfEmotionId(needComputePart))
        {
            //查找第一个/e
            int needLength = needComputePart.IndexOf("/e");
            // needLength is the index of the first "/e"; the id whose first index equals it is the
            // emoticon at that spot.
            bool matched = false;
            for (int iii = 0; iii < m_emotionIdList.Count; iii++)
            {
                string emotionIdStr = m_emotionIdList[iii];
                int index = needComputePart.IndexOf(emotionIdStr);
                if (needLength == index)
                {
                    // An id that does not occur in the whole message ends the id scan.
                    if (ComputeEmotionAppearTime(msg, emotionIdStr) <= 0)
                    {
                        break;
                    }
                    string[] paramInfo = needComputePart.Split(new string[] { emotionIdStr }, StringSplitOptions.None);

                    hadComputePart = hadComputePart + paramInfo[0];
                    // Positions cached for this exact message are reused instead of being measured
                    // again.
                    if (CurChatTypeContianKey(msg, emotionIdStr))
                    {
                        SetEmotionPosFromSaveDic(trans, msg, emotionIdStr);
                    }
                    else
                    {
                        string computeStr1;



                        //需要使用最多3行文本 中断 处理
                        string lastStr = getTwoSplitStringOfLast(needComputePart, emotionIdStr);
                        string getLastStr = hadComputePart + lastStr;

                        NGUIText.WrapText(getLastStr, out computeStr1, true);
                        Vector2 lastStrSize = NGUIText.CalculatePrintedSize(computeStr1);

                        // When wrapping breaks inside the text before the emoticon, the offset is
                        // measured from that break on the next line.
                        if (computeStr1.Contains("\n") && computeStr1.IndexOf("\n") < hadComputePart.Length)
                        {
                            selfComputePoint = Vector2.zero;
                            selfComputePoint.y = selfComputePoint.y - lastStrSize.y / 2;
                            selfComputePoint.y += 15;

                            int meetPos = computeStr1.IndexOf("\n");
                            //meetPos不会是0  因为插入表情在平台上不发会走送
                            string findComputeStr = hadComputePart.Substring(meetPos + 1, hadComputePart.Length - meetPos - 1);
                            NGUIText.WrapText(findComputeStr, out computeStr1, true);
                            lastStrSize = NGUIText.CalculatePrintedSize(computeStr1);
                            selfComputePoint.x = lastStrSize.x - 34;
                        }
                        else
                        {
                            // Otherwise the preceding text is measured alone and its width sets
                            // the offset, with fixed pixel adjustments per case; the first time it
                            // reaches the rendered width minus 5, four extra spaces are added to
                            // carry the wrap.
                            NGUIText.WrapText(hadComputePart, out computeStr1, true);
                            lastStrSize = NGUIText.CalculatePrintedSize(computeStr1);
                            //20个输入时候就不走这个单行判定
                            if ((lastStrSize.y < renderSize.y && renderSize.y > 30) || renderSize.y == 30)
                            {
                                if (lastStrSize.x <= renderSize.x - 5)
                                {
                                    selfComputePoint = Vector2.zero;
                                    if (hadComputePart == "")
                                    {
                                        selfComputePoint.x = lastStrSize.x - 5;
                                    }
                                    else
                                    {
                                        selfComputePoint.x = lastStrSize.x;
                                    }

                                    if (renderSize.y > 30)
                                    {
                                        selfComputePoint.y = selfComputePoint.y + 13;
                                    }
                                    else
                                    {
                                        selfComputePoint.y = selfComputePoint.y + 8;
                                    }

                                }
                                else if (isReturnTime == 0)
                                {
                                    isReturnTime++;
                                    selfComputePoint = Vector2.zero;
                                    selfComputePoint.x = lastStrSize.x - renderSize.x - 13;
                                    selfComputePoint.y = selfComputePoint.y - (lastStrSize.y / 2);
                                    selfComputePoint.y = selfComputePoint.y + 0;
                                    hadComputePart = hadComputePart + "    ";
                                }
                                else
                                {
                                    selfComputePoint = Vector2.zero;
                                    selfComputePoint.x = lastStrSize.x - renderSize.x + 5;
                                    selfComputePoint.y = selfComputePoint.y - (lastStrSize.y / 2);
                                    selfComputePoint.y = selfComputePoint.y + 15;
                                }
                            }
                            else
                            {
                                // Text that already reaches the last line is measured from
                                // lineNumInt.
                                NGUIText.WrapText(hadComputePart.Substring(lineNumInt, hadComputePart.Length - lineNumInt), out computeStr1, true);
                                lastStrSize = NGUIText.CalculatePrintedSize(computeStr1);
                                selfComputePoint = Vector2.zero;
                                if (isReturnTime == 0)
                                {
                                    selfComputePoint.x = lastStrSize.x + 18;
                                }
                                else
                                {
                                    selfComputePoint.x = lastStrSize.x - 5;
                                }
                                selfComputePoint.y = selfComputePoint.y - renderSize.y / 2;
                                selfComputePoint.y = selfComputePoint.y + 15;
                            }
                        }

                        emotionIdStrPosDic[emotionIdStr].Add(selfComputePoint);
                    }

                    // The emoticon counts as four spaces in the processed part, and scanning
                    // continues after its first occurrence.
                    hadComputePart = hadComputePart + "    ";
                    needComputePart = getTwoSplitStringOfLast(needComputePart, emotionIdStr);
                    matched = true;
                    break;
                }
            }
            // A "/e" that starts no known id is copied through with its two characters and
            // skipped.
            if (!matched)
            {
                hadComputePart = hadComputePart + needComputePart.Substring(0, needLength + 2);
                needComputePart = needComputePart.Substring(needLength + 2);
            }
        }

        return hadComputePart + needComputePart;
    }

    private bool msgIsContainOfEmotionId(string msg)
    {
        // True if any cached id occurs in the text.
        for (int i = 0; i < m_emotionIdList.Count; i++)
        {
            if (msg.Contains(m_emotionIdList[i]))
            {
                return true;
            }
        }
        return false;
    }

    private string getTwoSplitStringOfLast(string msg, string emotionIdStr)
    {
        // Text after the first occurrence: ("abXYcd", "XY") gives "cd".
        int posIndex = msg.IndexOf(emotionIdStr);
        return msg.Substring(posIndex + emotionIdStr.Length, msg.Length - (posIndex + emotionIdStr.Length));
    }

    private void showEmotionByPosDic(Transform trans, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string msg)
    {
        // Places an icon for each computed position and records it under the message, so repeats
        // of the same message reuse them.
        foreach (string key in emotionIdStrPosDic.Keys)
        {
            List<Vector2> posList = emotionIdStrPosDic[key];

            for (int i = 0; i < posList.Count; i++)
            {
                AddEmotionIcoGB(trans, posList[i], key);
                addEmotionPosToSaveDic(msg, key, posList[i]);
            }
        }
    }

    private void SetEmotionPosFromSaveDic(Transform trans, string msg, string emotionIdStr)
    {
        // Expects CurChatTypeContianKey to have found the message and id cached.
        List<Vector2> posList = m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];
        for (int i = 0; i < posList.Count; i++)
        {
            AddEmotionIcoGB(trans, posList[i], emotionIdStr);
        }
    }

    private void addEmotionPosToSaveDic(string msg, string emotionIdStr, Vector2 pos)
    {
        // Creates the message's cache entry on its first position.
        if (m_EmotionPosDic.ContainsKey(msg))
        {
            m_EmotionPosDic[msg].Add(emotionIdStr, pos);
        }
        else
        {
            CChatSys.CEmotionItemPosInfo cache = new CChatSys.CEmotionItemPosInfo(msg);
            cache.Add(emotionIdStr, pos);
            m_EmotionPosDic.Add(msg, cache);
        }
    }

    private bool CurChatTypeContianKey(string msg, string emotionIdStr)
    {
        // True only when this message already has positions for this id.
        if (m_EmotionPosDic.ContainsKey(msg))
        {
            if (m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    private int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
    {
        // Counts occurrences from the removed length: "aXYbXY" without "XY" loses 4 characters,
        // 4/2 = 2.
        string replaceStr = sourceStr.Replace(emotionStr, "");
        return (sourceStr.Length - replaceStr.Length) / emotionStr.Length;
    }

    private void AddEmotionIcoGB(Transform parentTrans, Vector2 pos, string emotionIdStr)
    {
        // The icon is centred by half its sprite size and set 7 lower; its sprite is "faces_" plus
        // the part after the first 'e' in the id, so "ke3" gives "faces_3".
        Transform trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item", RessStorgeType.RST_Never, false, this)).transform;
        trans.parent = this.GetTrans(parentTrans, "emotion_root");
        trans.localScale = Vector3.one;
        Vector3 pos3 = Vector3.zero;

        //需要通过已经存在的对象做获取大小属性
        Vector2 mySize = trans.GetComponent<UISprite>().localSize;
        pos3.x = pos.x + mySize.x / 2;
        pos3.y = pos.y + mySize.y / 2 - 7;
        trans.localPosition = pos3;

        char[] charSplitStr = new char[] { 'e' };
        string[] paramInfo = emotionIdStr.Split(charSplitStr);
        this.SetSprite(trans, "faces_" + paramInfo[1]);
    }

    private string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
    {
        // Text after the first occurrence of splitStr.
        int indexEnd = sourceStr.IndexOf(splitStr);
        return sourceStr.Substring(indexEnd + splitStr.Length);
    }

    private void ShowSceneObjectActBtn(EEventType eventId, object p1, object p2)
    {
        // None hides the interact button. Monsters store the RTObject and its table name, other
        // objects their rid and name; the button shows collect for collections and monsters, talk
        // otherwise, and stays hidden while locked.
        SceneObjectType type = (SceneObjectType)p1;
        if (type == SceneObjectType.None)
        {
            SetActive(m_actBtn, false);
            m_nearObjType = SceneObjectType.None;
        }
        else
        {
            m_nearObjType = type;
            if (type == SceneObjectType.RTMonster)
            {
                RTObject rtObject = (RTObject)p2;
                m_nearObjId = p2;
                m_nearObjName = rtObject.m_rtObjectData.m_tableData.monsterName;
            }
            else
            {
                SceneObject so = (SceneObject)p2;
                m_nearObjId = so.GetID().rid;
                m_nearObjName = so.GetName();
            }
            SetActive(m_actBtn, true);
            SetLabel(m_actBtnName, m_nearObjName);
            SetActive(m_actBtn, !m_isLockActBtn);
            if (type == SceneObjectType.Collection || type == SceneObjectType.RTMonster)
            {
                SetActive(GetTrans(m_actBtn, "collect"), true);
                SetActive(GetTrans(m_actBtn, "talk"), false);
            }
            else
            {
                SetActive(GetTrans(m_actBtn, "collect"), false);
                SetActive(GetTrans(m_actBtn, "talk"), true);
            }
        }

        // Any call hides the area trigger button.
        SetActive(m_triggerBtn, false);
    }

    private void RestoreObjectActBtn()
    {
        // Reapplies the interact button after the window reopens, honouring the lock; the trigger
        // button follows whether an area config is held.
        if (m_nearObjType != SceneObjectType.None)
        {
            SetActive(m_actBtn, true);
            SetLabel(m_actBtnName, m_nearObjName);
            SetActive(m_actBtn, !m_isLockActBtn);
        }

        if (m_triggerBtnData != null)
        {
            SetActive(m_triggerBtn, true);
        }
        else
        {
            SetActive(m_triggerBtn, false);
        }

    }

    /// <summary>
    /// Monster chat bubbles by creature, so each creature has at most one bubble at a time.
    /// </summary>
    private TortaDorDictionary<Creature, GameObject> m_monsterChatDic = new TortaDorDictionary<Creature, GameObject>(null, null);
    #region 组队和地宫

    private void AddPlayerInField(CRTPVPPlayerData pd, bool showHP)
    {
        // The local player never gets a field label; known players and statues are updated,
        // anything else gets a new label.
        if (pd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player 
            && pd.m_rid == CAccMgr.Instance.RID)
        {
            return;
        }
        if (pd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player && m_rtpvpNameLabels.ContainsKey(pd.m_rid))
        {
            RefreshPlayerInfoInField(m_rtpvpNameLabels[pd.m_rid], pd, showHP);
        }
        else if (pd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue && m_kingStatueNameLabels.ContainsKey(pd.m_rid))
        {
            RefreshPlayerInfoInField(m_kingStatueNameLabels[pd.m_rid], pd, showHP);
        }
        else
        {
            CreatePlayerInfoInField(pd, showHP);
        }
    }

    private void RefreshPlayerInfoInField(FieldPlayerLabel fpl, CRTPVPPlayerData pd, bool showHP)
    {
        // Refreshes the label, the target panel for the selected player, and the HUD HP bar when
        // the rid is the local player's.
        fpl.RefreshCharacterController();
        UpdatePlayerInfoInField(fpl, showHP,false);
        if (m_selectPlayerData != null && pd.m_rid == m_selectPlayerData.m_rid)
        {
            RefreshTarget(pd);
        }
        else if (pd.m_rid == CAccMgr.Instance.RID)
        {
            RefreshPlayerHP(true);
        }
    }

    private void CreatePlayerInfoInField(CRTPVPPlayerData pd, bool showHP)
    {
        //对于玩家的名字 以及怪物 冻结时间段组装
       
        GameObject nameGB = GetLabelGameObject(RessType.RT_FightUIItem, "label_crown");
        // The label is named "player_"+rid, put under the name root on its layer and turned toward
        // the camera; players and statues go to separate maps, then it is placed and filled.
        nameGB.name = TortaDorString.LinkString("player_", pd.m_rid);
        nameGB.transform.parent = m_nameRoot;
        WindowRoot.SetLayer(nameGB, m_nameRoot.gameObject.layer);
        SetNameLabelDir(nameGB);
        FieldPlayerLabel fpl = new FieldPlayerLabel(pd, nameGB.transform);

        if (pd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player)
        {
            m_rtpvpNameLabels.Add(fpl.m_rtpvppd.m_rid, fpl);
        }
        else
        {
            m_kingStatueNameLabels.Add(fpl.m_rtpvppd.m_rid, fpl);
        }

        UpdatePlayerInfoInField(fpl, showHP,true);
    }

    private void RemovePlayerInField(CRTPVPPlayerData pd)
    {
        FieldPlayerLabel fpl = null;
        // Labels go back to the "label_crown" pool; if the pool refuses, the object is just
        // deactivated.
        if (pd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player && m_rtpvpNameLabels.ContainsKey(pd.m_rid))
        {
            fpl = m_rtpvpNameLabels[pd.m_rid];
            m_rtpvpNameLabels.Remove(pd.m_rid);
        }
        else if (pd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue && m_kingStatueNameLabels.ContainsKey(pd.m_rid))
        {
            fpl = m_kingStatueNameLabels[pd.m_rid];
            m_kingStatueNameLabels.Remove(pd.m_rid);
        }
        if (fpl != null)
        {
            if (!UnityGameObjectPool.PushObject("label_crown", fpl.m_nameTrans.gameObject))
            {
                SetActive(fpl.m_nameTrans.gameObject, false);
            }
            fpl = null;
        }
    }

    private void UpdatePlayerInfoInField(FieldPlayerLabel fpl, bool showHP,bool needUpdatePos)
    {
        // Needs a label and a model to anchor to.
        if (fpl == null || fpl.m_nameTrans == null || fpl.m_rtpvppd == null || fpl.m_rtpvppd.m_gb == null)
            return;

        Transform trans = fpl.m_nameTrans;
        SetActive(trans, true);

        Transform tParent = fpl.m_rtpvppd.m_gb.transform;
        // Mounted players get their label placed over the mount.
        if (fpl.m_rtpvppd.m_rtPlayer != null && fpl.m_rtpvppd.m_rtPlayer.MountSo != null)
        {
            tParent = fpl.m_rtpvppd.m_rtPlayer.MountSo.transform;
        }
        SetNameLabelPos(trans, tParent);

        // 记录上次头像更新的位置
        fpl.m_lastUpdatePos = fpl.m_rtpvppd.m_gb.transform.position;

        // Players get full head content; statues show their name, red for another country, where
        // "[f51414]" becomes "f51414" inside a <color=#...> tag, and their title slot gets
        // countryId + 90.
        if (fpl.m_rtpvppd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player)
        {
            SetPlayerHeadContent(fpl, showHP,needUpdatePos);
        }
        else
        {
            string newLabel = "";
            if (fpl.m_rtpvppd.m_countryId == CAccMgr.Instance.CountryType)
            {
                newLabel = fpl.m_rtpvppd.RoleName;
            }
            else
            {
                string color = "[f51414]";
                color = color.Substring(1, 6);
                newLabel = TortaDorString.LinkString("<color=#", color, ">", fpl.m_rtpvppd.RoleName, "</color>");
            }
            SetNameTitle(fpl.m_nameTrans, newLabel, fpl.m_rtpvppd.m_countryId,
                0, "", fpl.m_rtpvppd.m_countryId + 90, 0, 0,needUpdatePos,fpl.m_rtpvppd.m_rid);
        }
    }

    void SetPlayerHeadContent(FieldPlayerLabel fpl,bool showHP,bool needUpdatePos)
    {
        // A guild name is shown only for the selected player, in blue; every other guild name is
        // blanked.
        string guildName = fpl.m_rtpvppd.GuildName;
        if (guildName != null && !guildName.Equals(""))
        {
            if (m_selectPlayerData != null && m_selectPlayerData.m_rid == fpl.m_rtpvppd.m_rid)
            {

                string color = "[48b4f2]";
                color = color.Substring(1, 6);
                guildName = TortaDorString.LinkString("<color=#", color, ">", guildName, "</color>");
            }
            else
            {
                guildName = "";
            }
        }
        float per = 0;
        // The HP fraction is passed only when HP display is on, otherwise 0.
        if (showHP)
        {
            per = (float)(fpl.m_rtpvppd.m_playerData.m_currentHP / fpl.m_rtpvppd.m_playerData.m_maxHP);
        }

        string newLabel = GetPlayerNameText(fpl.m_rtpvppd.RoleName, fpl.m_rtpvppd.m_countryId, fpl.m_rtpvppd.m_rid, fpl.m_rtpvppd.Level);
        SetNameTitle(fpl.m_nameTrans, newLabel, fpl.m_rtpvppd.m_countryId,
            fpl.m_rtpvppd.Vip, guildName, fpl.m_rtpvppd.EquipedTitleID, fpl.m_rtpvppd.m_countryJob, per, needUpdatePos, fpl.m_rtpvppd.m_rid,
            0, null, fpl.m_rtpvppd.m_rid == CAccMgr.Instance.RID);
    }

    // 每针更新人物名字位置	
    private void UpdatePlayerInfoInField()
    {
        // Runs every frame in battle; labels move only when m_needUpdateHPPos is set or the model
        // moved since the last placement, and only when a character controller is known.
        if (m_rtpvpNameLabels != null)
        {
            for (int i = 0; i < m_rtpvpNameLabels.Count; i++)
            {
                long key = m_rtpvpNameLabels.GetKey(i);
                if (!m_rtpvpNameLabels.ContainsKey(key))
                    continue;
                FieldPlayerLabel fpl = m_rtpvpNameLabels[m_rtpvpNameLabels.GetKey(i)];
                if (fpl.m_nameTrans != null && fpl.m_rtpvppd != null &&
                    fpl.m_rtpvppd.m_gb != null && fpl.m_cc != null && (m_needUpdateHPPos || fpl.m_lastUpdatePos != fpl.m_rtpvppd.m_gb.transform.position))
                {
                    Transform tParent = fpl.m_rtpvppd.m_gb.transform;
                    if (fpl.m_rtpvppd.m_rtPlayer != null && fpl.m_rtpvppd.m_rtPlayer.MountSo != null)
                    {
                        tParent = fpl.m_rtpvppd.m_rtPlayer.MountSo.transform;
                    }
                    SetNameLabelPos(fpl.m_nameTrans, tParent, false, fpl.m_cc);

                    // 记录上次头像更新的位置
                    fpl.m_lastUpdatePos = fpl.m_rtpvppd.m_gb.transform.position;
                    SetNameLabelDir(fpl.m_nameTrans.gameObject);
                }
            }
        }
    }

    private void RefreshPlayerInfoContentInField()
    {
        for (int i = 0; m_rtpvpNameLabels != null && i < m_rtpvpNameLabels.Count; i++)
        {
            long key = m_rtpvpNameLabels.GetKey(i);
            if (!m_rtpvpNameLabels.ContainsKey(key))
                continue;
            FieldPlayerLabel fpl = m_rtpvpNameLabels[m_rtpvpNameLabels.GetKey(i)];
            if (fpl.m_nameTrans != null && fpl.m_rtpvppd != null &&
                fpl.m_rtpvppd.m_gb != null && fpl.m_cc != null)
            {
                // At war start and end, same-group players have HP display switched off; this
                // method never switches it back on.
                if (CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType, fpl.m_rtpvppd.m_countryId,
                    CAccMgr.Instance.Level, fpl.m_rtpvppd.Level))
                {
                    fpl.m_rtpvppd.IsShowHP = false;
                }

                UpdatePlayerInfoInField(fpl, fpl.m_rtpvppd.IsShowHP,false);
            }
        }
    }

    public void RefreshSelectedPlayerInField(CRTPVPPlayerData pd, bool showGuildName = false)
    {
        // Selection highlight: true shows the guild name, false drops it; the local player and
        // statues are never highlighted.
        if (pd == null)
            return;
        if (pd.m_rid == CAccMgr.Instance.RID || pd.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue)
        {
            return;
        }
        if (m_rtpvpNameLabels.ContainsKey(pd.m_rid))
        {
            FieldPlayerLabel fpl = m_rtpvpNameLabels[pd.m_rid];
            string guildName = "";
            if (showGuildName)
            {
                guildName = fpl.m_rtpvppd.GuildName;
                if (guildName != null && !guildName.Equals(""))
                {
                    string color = "[48b4f2]";
                    color = color.Substring(1, 6);
                    guildName = TortaDorString.LinkString("<color=#", color, ">", guildName, "</color>");
                }
            }

            float per = 0;
            if (fpl.m_rtpvppd.IsShowHP)
            {
                per = (float)(fpl.m_rtpvppd.m_playerData.m_currentHP / fpl.m_rtpvppd.m_playerData.m_maxHP);
            }
            string newLabel = GetPlayerNameText(fpl.m_rtpvppd.RoleName, fpl.m_rtpvppd.m_countryId, fpl.m_rtpvppd.m_rid, fpl.m_rtpvppd.Level);
            SetNameTitle(fpl.m_nameTrans, newLabel, fpl.m_rtpvppd.m_countryId,
                fpl.m_rtpvppd.Vip, guildName, fpl.m_rtpvppd.EquipedTitleID, fpl.m_rtpvppd.m_countryJob, per,true, fpl.m_rtpvppd.m_rid);
        }
    }

    private void OnSetSavedSceneCamera(EEventType eventId, object param1, object param2)
    {
        // After a saved camera is applied, player and statue labels are turned toward it again.
        for (int i = 0, imax = m_rtpvpNameLabels.Count; i < imax; ++i)
        {
            FieldPlayerLabel fpl = m_rtpvpNameLabels.GetValue(i);
            if (fpl.m_nameTrans == null)
                continue;
            SetNameLabelDir(fpl.m_nameTrans.gameObject);
        }

        for (int j = 0, jmax = m_kingStatueNameLabels.Count; j < jmax; ++j)
        {
            FieldPlayerLabel fpl = m_kingStatueNameLabels.GetValue(j);
            if (fpl.m_nameTrans == null)
                continue;
            SetNameLabelDir(fpl.m_nameTrans.gameObject);
        }
    }

    #endregion

    #region 非中立系怪物信息显示：历程+首领恶魔

    private void AddRTObjectInfoInField(RTObjectData rtod, bool showHP)
    {
        // An existing label gets the new data and names and is redrawn in place; otherwise a label
        // named "rtMonster_"+name is created with the object's country.
        if (m_rtMonsterNameLabels.ContainsKey(rtod.m_ID))
        {
            m_rtMonsterNameLabels[rtod.m_ID].m_rtMonsterData = rtod;
            m_rtMonsterNameLabels[rtod.m_ID].m_nameStr = rtod.GetColorNameStr();
            m_rtMonsterNameLabels[rtod.m_ID].m_nameStrNoColor = TortaDorTools.GetNoColorStr(rtod.GetColorNameStr());
            UpdateRTObjectInfoInField(m_rtMonsterNameLabels[rtod.m_ID], showHP,false);
            return;
        }

        GameObject nameGB = GetLabelGameObject(RessType.RT_FightUIItem, "label_crown");
        nameGB.name = "rtMonster_" + rtod.m_monsterData.m_name;
        nameGB.transform.parent = m_nameRoot;
        WindowRoot.SetLayer(nameGB, m_nameRoot.gameObject.layer);
        SetNameLabelDir(nameGB);
        FieldMonsterLabel fml = new FieldMonsterLabel(rtod, nameGB.transform);
        fml.m_country = rtod.GetCountry();
        fml.m_nameStr = rtod.GetColorNameStr();
        fml.m_nameStrNoColor = TortaDorTools.GetNoColorStr(rtod.GetColorNameStr());
        m_rtMonsterNameLabels.Add(rtod.m_ID, fml);
        UpdateRTObjectInfoInField(fml, showHP,true);
    }

    private void RemoveRTObjectInfoInField(RTObjectData rtod)
    {
        if (m_rtMonsterNameLabels.ContainsKey(rtod.m_ID))
        {
            FieldMonsterLabel fpl = m_rtMonsterNameLabels[rtod.m_ID];
            m_rtMonsterNameLabels.Remove(rtod.m_ID);
            // Same pool return as player labels.
            if (!UnityGameObjectPool.PushObject("label_crown", fpl.m_nameTrans.gameObject))
            {
                SetActive(fpl.m_nameTrans.gameObject, false);
            }
            fpl = null;
        }
    }

    private void UpdateRTObjectInfoInField(FieldMonsterLabel fml,bool showHP,bool needUpdatePos)
    {
        if (fml.m_nameTrans == null || fml.m_rtMonsterData.m_gb == null)
            return;

        Transform trans = fml.m_nameTrans;
        SetActive(trans, true);
        // Resource type 4 objects pass true as the last SetNameLabelPos flag.
        SetNameLabelPos(trans, fml.m_rtMonsterData.m_gb.transform, false, null, fml.m_rtMonsterData.m_ID.m_resID.type == 4);

        // 记录上次头像更新的位置
        fml.m_lastUpdatePos = fml.m_rtMonsterData.m_gb.transform.position;
        float per = 0;
        if (showHP)
        {
            if (fml.m_rtMonsterData != null && fml.m_rtMonsterData.m_monsterData != null)
            {
                double hpMax = 0;
                // Country creatures keep their own max HP; the fraction is current HP over it.
                if (fml.m_rtMonsterData is RTCountryCreatureData)
                {
                    hpMax = (fml.m_rtMonsterData as RTCountryCreatureData).m_maxHP;
                }
                else
                {
                    hpMax = (long)fml.m_rtMonsterData.m_monsterData.m_maxHP;
                }
                per = (float)(fml.m_rtMonsterData.m_monsterData.m_currentHP / hpMax);
            }

        }
        // Area bosses use monster type 1, other objects -1; the label id is the object ID's hash
        // code.
        int monType = (fml.m_rtMonsterData is RTAreaBossData) ? 1 : -1;//手动调整 国王入侵国界为1
        SetNameTitle(trans, fml.m_nameStr, fml.m_country, -1, "", -1, monType, per, needUpdatePos, fml.m_rtMonsterData.m_ID.GetHashCode(), 1, fml.m_nameStrNoColor);
    }

    private void UpdateRTObjectInfoInField()
    {
        // Same move-only-when-needed rule as players, but without requiring a character
        // controller.
        for (int i = 0; i < m_rtMonsterNameLabels.Count; i++)
        {
            if (!m_rtMonsterNameLabels.ContainsKey(m_rtMonsterNameLabels.GetKey(i)))
                continue;
            FieldMonsterLabel fml = m_rtMonsterNameLabels[m_rtMonsterNameLabels.GetKey(i)];
            if (fml != null && fml.m_rtMonsterData != null && fml.m_rtMonsterData.m_gb != null 
                && (m_needUpdateHPPos || fml.m_lastUpdatePos != fml.m_rtMonsterData.m_gb.transform.position))
            {
                SetNameLabelPos(fml.m_nameTrans, fml.m_rtMonsterData.m_gb.transform, false, fml.m_cc);
                // 记录上次头像更新的位置
                fml.m_lastUpdatePos = fml.m_rtMonsterData.m_gb.transform.position;
                SetNameLabelDir(fml.m_nameTrans.gameObject);
            }
        }
    }

    private void HandleRTMonsterHPHide()
    {
        // Redraws every monster label with HP hidden.
        for (int i = 0; i < m_rtMonsterNameLabels.Count; i++)
        {
            if (!m_rtMonsterNameLabels.ContainsKey(m_rtMonsterNameLabels.GetKey(i)))
                continue;
            FieldMonsterLabel fml = m_rtMonsterNameLabels[m_rtMonsterNameLabels.GetKey(i)];
            if (fml != null && fml.m_rtMonsterData != null && fml.m_rtMonsterData.m_gb != null)
            {
                UpdateRTObjectInfoInField(fml, false,false);
            }
        }
    }

    #endregion

    #region 玩家头顶特征标志 叛军领袖
    private void AddPlayerHeadLabelInField(RTHeadLabelObjectData hlData, bool showHP = false)
    {
        // Ignored without role info or for the local player; an existing label is just redrawn.
        if (hlData.m_roleInfo == null)
            return;
        if (hlData.m_roleInfo.rid == CAccMgr.Instance.RID)
        {
            return;
        }
        if (m_rtpvpHeadNameLabels.ContainsKey(hlData.m_roleInfo.rid))
        {
            UpdatePlayerHeadLabelInfoInField(m_rtpvpHeadNameLabels[hlData.m_roleInfo.rid], showHP,false);
            return;
        }
        //对于玩家的名字 以及怪物 冻结时间段组装

        GameObject nameGB = GetLabelGameObject(RessType.RT_FightUIItem, "label_crown");
        // The label is named "player_head_label_"+rid and placed under the name root.
        nameGB.name = TortaDorString.LinkString("player_head_label_", hlData.m_roleInfo.rid);
        nameGB.transform.parent = m_nameRoot;
        WindowRoot.SetLayer(nameGB, m_nameRoot.gameObject.layer);
        SetActive(nameGB.transform, true);
        SetNameLabelDir(nameGB);

        FieldMonsterLabel fml = new FieldMonsterLabel(hlData, nameGB.transform);
        m_rtpvpHeadNameLabels.Add(hlData.m_roleInfo.rid, fml);
        
        UpdatePlayerHeadLabelInfoInField(fml, showHP,true);
    }

    private void RemovePlayerHeadLabelInField(long rid)
    {
        // Same pool return as the other labels.
        if (m_rtpvpHeadNameLabels.ContainsKey(rid))
        {
            FieldMonsterLabel fpl = m_rtpvpHeadNameLabels[rid];

            m_rtpvpHeadNameLabels.Remove(rid);
            if (!UnityGameObjectPool.PushObject("label_crown", fpl.m_nameTrans.gameObject))
            {
                SetActive(fpl.m_nameTrans.gameObject, false);
            }
            fpl = null;
        }
    }

    private void UpdatePlayerHeadLabelInfoInField(FieldMonsterLabel fpl, bool showHP, bool needUpdatePos)
    {
        if (fpl == null || fpl.m_rtMonsterData == null
            || fpl.m_rtMonsterData.m_gb == null || fpl.m_nameTrans == null)
            return;

        Transform trans = fpl.m_nameTrans;
        RTHeadLabelObjectData hlData = fpl.m_rtMonsterData as RTHeadLabelObjectData;
        // Head labels show name, country, VIP, title and country job, with no guild name and no
        // HP.
        if (hlData != null && hlData.m_gb != null)
        {
            SetNameLabelPos(trans, hlData.m_gb.transform);

            // 记录上次头像更新的位置
            fpl.m_lastUpdatePos = hlData.m_gb.transform.position;
            //非叛乱军团领导
            string guildName = "";
            float per = 0;
            string newLabel = GetPlayerNameText(hlData.m_roleInfo.name, hlData.m_roleInfo.country,
                hlData.m_roleInfo.rid, hlData.m_roleInfo.level);
            SetNameTitle(trans, newLabel, hlData.m_roleInfo.country, hlData.m_roleInfo.vip,
                guildName, hlData.m_roleInfo.title, hlData.m_roleInfo.country_job, per, needUpdatePos, hlData.m_roleInfo.rid);
        }
    }

    private void UpdatePlayerHeadLabelInfoInField()
    {
        // Same per-frame move rule as players, requiring a character controller.
        if (m_rtpvpHeadNameLabels != null)
        {
            for (int i = 0; i < m_rtpvpHeadNameLabels.Count; i++)
            {
                FieldMonsterLabel fml = m_rtpvpHeadNameLabels.GetValue(i);
                if (fml.m_nameTrans != null && fml.m_rtMonsterData != null
                    && fml.m_rtMonsterData.m_gb != null && fml.m_cc != null
                    && (m_needUpdateHPPos || fml.m_lastUpdatePos != fml.m_rtMonsterData.m_gb.transform.position))
                {
                    SetNameLabelPos(fml.m_nameTrans, fml.m_rtMonsterData.m_gb.transform, false, fml.m_cc);
                    // 记录上次头像更新的位置
                    fml.m_lastUpdatePos = fml.m_rtMonsterData.m_gb.transform.position;
                    SetNameLabelDir(fml.m_nameTrans.gameObject);
                }
            }
        }
    }

    private void RefreshPlayerHeadLabelInfoContentInField()
    {
        // On war start and end every head label is redrawn without HP.
        for (int i = 0; m_rtpvpHeadNameLabels != null && i < m_rtpvpHeadNameLabels.Count; i++)
        {
            FieldMonsterLabel fml = m_rtpvpHeadNameLabels.GetValue(i);
            if (fml.m_nameTrans != null && fml.m_rtMonsterData != null
                && fml.m_rtMonsterData.m_gb != null && fml.m_cc != null)
            {
                UpdatePlayerHeadLabelInfoInField(fml, false,false);
            }
        }
    }

    #endregion

    protected override Transform GetNameRootTrans()
    {
        return m_nameRoot;
    }

    protected override Transform GetNameLabelCam()
    {
        return m_nameLabelCam;
    }

    private void UpdateForAutoMedicine()
    {
    }

    private void OnAutoUseMedicine()
    {
        // Picks the best potion for the player's level, buying one first when the pack has none.
        ResXuePing destItem = GetDestXuePingResItem();
        if (destItem == null)
        {
            return;
        }

        int destItemId = destItem.ID;
        if (PackSys.CreateInstance().GetItemByID(destItemId).num <= 0)
        {
            OnSendAutoBuyMedicine(destItem);
        }
        else
        {
            OnSendAutoUseMedicine(destItem);
        }
    }


    bool m_sendBuyMsg = false;
    private void OnSendAutoBuyMedicine(ResXuePing destItem)
    {
        if (destItem == null)
        {
            return;
        }
        ResItem item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(destItem.ID);
        int money = PackSys.CreateInstance().GetMoney();
        // Buys only when the player holds at least 99 times the item's gold price, so a price of
        // 20 needs 1980; the request goes to shop 106 at the item's index.
        if (item == null || money < (item.buygold * 99f))
        {
            return;
        }
        m_sendBuyMsg = true;
        ResXuePing buyItem = destItem;

        CSPackageBody reqBody = new CSPackageBody();
        reqBody.ShopBuyItemReq = new CSShopBuyItemReq();

        reqBody.ShopBuyItemReq.index = buyItem.index;
        reqBody.ShopBuyItemReq.shopid = 106;
        reqBody.ShopBuyItemReq.itemid = buyItem.ID;

        //发送购买药剂的请求
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHOP_BUYITEM, reqBody, (SCPackage msg) =>
        {
            // A successful buy is followed at once by using the item; m_sendBuyMsg is true only
            // while the request is pending.
            m_sendBuyMsg = false;
            OnSendAutoUseMedicine(buyItem);
        }, delegate ()
        {
            m_sendBuyMsg = false;
        }, true, false, true);
    }

    private void OnSendAutoUseMedicine(ResXuePing destItem)
    {
        if (destItem == null)
        {
            return;
        }

        // Only inside a war. On reply the HP is applied, the automatic cooldown is set from the
        // item and the item's buff effect is shown for 5 seconds; failures go to an empty handler.
        if (!RealTimePVPSys.Instance.m_isInWar)
            return;

        ResXuePing item = destItem;
        CSPackageBody reqBody = new CSPackageBody();
        reqBody.chanllengeUseItem = new CSChanllengeUseItem();
        reqBody.chanllengeUseItem.item_id = item.ID;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_USE_ITEM, reqBody, (SCPackage msg) =>
        {
            // 更新血量
            long hp = msg.body.chanllengeUseItem.hp;
            CPlayer.GetSelf().m_currentHP = hp;
            RefreshPlayerHP(true);
            m_autoMedicineCD = item.CD;

            Creature creature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID);
            CBuff buff = new CBuff(item.BuffID);
            BuffData showFxBuffData = new BuffData(creature, creature, buff, null,
                BuffCauseType.None, 0, false, BuffData.EnumCenterType.ECT_FromCreature, 0);


            Transform tParent = TortaDorUITools.GetTrans(creature.GetCurrentTransform(), "Bip001");
            CBuffSys.Instance.AddFx(showFxBuffData, "fx_huyaocike_skill01_jiaxue_di", 5.0f, tParent, Vector3.zero, 0);

        }, new NetMsgSpecialFailCallBack((SCPackage s) =>
        {
        }), null);
    }

    /// <summary>
    /// 获取最佳的生命和法力药剂,每次取最新
    /// </summary>
    private ResXuePing GetDestXuePingResItem()
    {
        // Walks the potion table in enumeration order and stops at the first entry above the
        // player's level, returning the one before it: levels 1, 20, 40 with the player at 30 give
        // the level-20 potion. This is the best one only if the table enumerates by rising level;
        // null if the first entry is already too high.
        Dictionary<object, IExtensible> dict = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResXuePingList>();
        ResXuePing lastItem = null;
        foreach (KeyValuePair<object, IExtensible> kv in dict)
        {
            ResXuePing res = (ResXuePing)kv.Value;
            if (res == null)
                continue;
            //不许自动购买高级药剂
            if (res.level > CAccMgr.Instance.Level)
            {
                break;
            }
            lastItem = res;
        }
        return lastItem;
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        // Tells the Lua side about the focus, then limits the name-label camera to the name root's
        // layer.
        m_windowBaseLua.OnFocus(true);
        if (m_nameLabelCam != null)
        {
            m_nameLabelCam.GetComponent<Camera>().cullingMask = (1 << m_nameRoot.gameObject.layer);
        }
    }

    private void HideSysBtns()
    {
        // Collapses the system buttons except during the first guide.
        if(!NewPlayerGuideSys.Instance.IsExecutingGuide1())
        {
            SetActive(GetTrans("unfoldback"), true);
            SetActive(GetTrans("withdrawback"), false);
            SetActive(GetTrans("sysBtns"), false);
        }
    }

    public void OnRTBtnClicked(bool show)
    {
        // Reads GuildRTBtnClicked from the Lua main window.
        WindowBaseLua.GetValueFromLua("main_ui_window", "GuildRTBtnClicked", true);
    }

    #region 右侧任务选项

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        // Drag locking also applies to the task list once it exists.
        base.SetScrollViewCanDrag(canDrag);
        if (m_taskScrollView != null)
        {
            m_taskScrollView.SetCanDrag(canDrag);
        }
    }

    public void SetScrollViewCanClick(bool canClick,string name)
    {
        // Per-item click locking is passed to the task list by name.
        if (m_taskScrollView != null)
        {
            m_taskScrollView.SetCanClickItem(canClick,name);
        }
    }

    public void SetTaskArrowVisible(bool visible)
    {
        if (m_tasksTransList == null)
            return;
        // Only rows whose task has Finger == 1 change; rows and data share indexes.
        for(int i = 0; i < m_tasksTransList.Count; ++i)
        {
            Transform btnTrans = GetTrans(m_tasksTransList[i], "ico_arrow_custom");
            if(btnTrans != null)
            {
                TaskStatus task = m_tasksData[i];
                if (task != null && task.m_task.Finger == 1)
                {
                    SetActive(btnTrans, visible);
                }
            }
        }
    }

    #endregion

    #region 公会联动

    private void OnGuildPeachPartyClick()
    {
        //下载功能函数
        if(!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }
        // Ignored while a peach-eating action is running.
        if(null == GuildSys.Instance || GuildSys.Instance.IsInEatPeachAction())
        {
            return;
        }
        Action<bool> SuccessFunc = (bool suc) =>
        {
            if (suc)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_activity_peach_ui_window, true);
                }, 0.3f);
            }
        };
        Action<bool> DestFunc = (bool suc) =>
        {
            if (suc && null != GuildSys.Instance)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    GuildSys.Instance.OnEatPeach(1);
                }, 0.3f);
            }
        };
        Action<bool> NpcDestFunc = (bool suc) =>
        {
            if (suc)
            {
                TaskNPCSys.Instance.HandleNPCNavSuccess(10);
            }
        };
       
        // With the function open, the guild level sufficient and the party running, the target is
        // NPC 25 and arrival eats a peach; with the function closed or the level too low, NPC 10
        // and arrival is reported to the NPC system; otherwise NPC 10 and arrival opens the peach
        // window. Callbacks act only on success, after 0.3 seconds.
        int peachNpcId = 10;
        Action<bool> TargetFunc = SuccessFunc;
        if (null != GuildSys.Instance)
        {
            if (GuildSys.Instance.IsOpenPeachPartyFunction() && GuildSys.Instance.CheckGuildFunctionLevel(GuildMenuType.PeachParty) && GuildSys.Instance.IsPeachPartyOpen())
            {
                peachNpcId = 25;
                TargetFunc = DestFunc;
            }
            else if (!GuildSys.Instance.IsOpenPeachPartyFunction() || !GuildSys.Instance.CheckGuildFunctionLevel(GuildMenuType.PeachParty))
            {
                TargetFunc = NpcDestFunc;
            }
        }
        
        ResNPC resNPC = ResourceSys.Instance.GetEntry<ResNPCList>(peachNpcId) as ResNPC;
        SceneObjectData.SceneType targetType = (SceneObjectData.SceneType)resNPC.scenetype;
        // If the NPC's scene type differs from the current one, real-time battle actions stop and
        // a cross-scene move is requested; otherwise the window returns to the main city view and
        // walks to the NPC.
        if (SceneManager.Instance.GetSceneObjectDataType() != targetType)
        {
            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal,false);
                EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack,false);
            }
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_StopSearchPath, 1);
            EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, peachNpcId, TargetFunc);
            return;
        }else
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
            EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_NPC, peachNpcId, TargetFunc);
        }
    }

    private void OnCangBaoGeClick()
    {
        Action<bool> DestFunc = (bool suc) =>
        {
            if(suc)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    GuildSys.Instance.ShowGuildTreasureTowerWindow(true);
                }, 0.3f);
            }
        };
        // Walks to building 503 and opens the treasure window 0.3 seconds after arriving.
        EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_BUILDING, 503, DestFunc);
    }

    private void OnGongHuiZhanClick()
    {
        Action<bool> DestFunc = (bool suc) =>
        {
            if (suc)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    CGuildWarSys.Instance.SendGMStartGuildTime();
                }, 0.3f);
            }
        };
        // Building 504 starts the guild war time request after arriving.
        EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_BUILDING, 504, DestFunc);
    }

    private void OnGongHuiFuBen()
    {
        Action<bool> DestFunc = (bool suc) =>
        {
            if(suc)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    GuildSys.Instance.ShowGuildFuBenWindow();
                }, 0.3f);
            }
        };
        // Building 505 opens the guild dungeon window after arriving.
        EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_BUILDING, 505, DestFunc);
    }

    //根据公会等级切换公会场景的模型和光照贴图
    private void SetSceneObject()
    {
        // 查看公会级别
        tortador.SCGuildInfoRsp guildInfo = GuildSys.Instance.getGuildInfo();
        // Guild level picks the scene variant: up to 3 hides MID and High and keeps the lightmap;
        // 4 to 6 shows MID with the mid lightmap; 7 and above shows High with the high lightmap,
        // so level 5 gives MID.
        if (guildInfo != null)
        {
            int level = guildInfo.level;

            GameObject guildTrans = GameObject.Find(SceneName);
            if (guildTrans != null)
            {
                Transform guildTrans_MID = TortaDorUITools.GetTrans(guildTrans.transform, "MID");
                Transform guildTrans_LOW = TortaDorUITools.GetTrans(guildTrans.transform, "LOW");
                Transform guildTrans_High = TortaDorUITools.GetTrans(guildTrans.transform, "High");

                if (level <= 3)
                {

                    SetActive(guildTrans_High, false);
                    SetActive(guildTrans_MID, false);
                }
                else if (3 < level && level <= 6)
                {

                    SetActive(guildTrans_MID, true);
                    SetActive(guildTrans_High, false);
                    SetActive(guildTrans_LOW, false);

                    TortaDorTools.SetMainCityLightingMap(TortaDorTools.GetLightMap(LightMapPath, midLightMapName) as Texture2D);

                }
                else if (6 < level)
                {
                    SetActive(guildTrans_LOW, false);
                    SetActive(guildTrans_MID, false);
                    SetActive(guildTrans_High, true);

                    TortaDorTools.SetMainCityLightingMap(TortaDorTools.GetLightMap(LightMapPath, highLightMapName) as Texture2D);
                }
            }

        }
    }

    private void AutoToTarget()
    {
        // GuildType 4 goes to the guild dungeon, 1 to the treasure building, 8 to the peach party,
        // and other values do nothing; it is reset to 0 so the trip happens once.
        switch (SceneManager.Instance.GuildType)
        {
            case 4:
                OnGongHuiFuBen();
                break;
            case 1:
                OnCangBaoGeClick();
                break;
            case 8:
                OnGuildPeachPartyClick();
                break;
        }
        SceneManager.Instance.GuildType = 0;
    }
    /// <summary>
    /// Scene object and lightmap names used by SetSceneObject.
    /// </summary>
    private const string LightMapPath = "Prefab/Scene/SceneShuiLianDong/";
    private const string midLightMapName = "SceneShuiLianDong_mid";
    private const string highLightMapName = "SceneShuiLianDong_high";
    private const string SceneName = "SceneShuiLianDong";
    #endregion

    void SetCoveneBtnActive(EEventType eventId, object p1, object p2)
    {
        // Summon button visibility follows CoveneSys.
        SetActive(GetTrans(GetTrans("country_field"), "laling"), CoveneSys.Instance.IsShowCoveneBtn());
    }

    #region 语音功能花朵状态
    private void SetupVoiceChat()
    {
        // The voice area is hidden when voice chat cannot be used.
        if (!RTVoiceChatSys.Instance.CanUseVoiceChat())
        {
            SetActive(m_voiceChatRoot, false);
            return;
        }
        SetActive(m_voiceChatRoot, true);

        // The channel list is activated for the update and put back afterwards, so its visible
        // state does not change.
        bool isOpen = m_voiceChannelRoot.gameObject.activeSelf;
        if (!isOpen)
        {
            SetActive(m_voiceChannelRoot, true);
        }

        TortaDorDictionary<ChatMessageType, VoiceChatChannel> channels = RTVoiceChatSys.Instance.GetAllChannels();

        int count = channels.Count;
        // The first channel is the current one and the rest fill slots in order: with 3 channels,
        // slot 0 gets channel 1, slot 1 gets channel 2 and the others are hidden. With no channels
        // the slots are left as they were.
        if (count > 0)
        {
            VoiceChatChannel firstChannel = channels.GetValue(0);
            SetLabel(GetTrans(m_voiceChatRoot, "curChannel"), firstChannel.ChannelName);

            SetupVoiceChatStateWnd();
            for (int i = 0, imax = m_voiceChatChannels.Count; i < imax; ++i)
            {
                if (i >= count - 1)
                {
                    SetActive(m_voiceChatChannels[i], false);
                }
                else
                {
                    SetActive(m_voiceChatChannels[i], true);
                    VoiceChatChannel cItem = channels.GetValue(i + 1);
                    // The slot name "voiceChannel_"+type is parsed back by OnVoiceChannelBtnClick.
                    m_voiceChatChannels[i].name = "voiceChannel_" + (int)cItem.ChatType;
                    SetLabel(GetTrans(m_voiceChatChannels[i], "label"), cItem.ChannelName);
                }
            }
        }

        if (!isOpen)
        {
            SetActive(m_voiceChannelRoot, false);
        }
    }

    private void SetupVoiceChatStateWnd()
    {
        Transform nameLabel = GetTrans(GetTrans(m_voiceChatRoot, "nameBtn"), "label");
        Transform setBtn = GetTrans(m_voiceChatRoot, "setBtn");
        Transform givingBtn = GetTrans(m_voiceChatRoot, "givingBtn");
        Transform lockBtn = GetTrans(m_voiceChatRoot, "lockBtn");
        Transform penBtn = GetTrans(m_voiceChatRoot, "penBtn");

        // Without a current channel every state button is hidden and the root moves to the no-name
        // position.
        VoiceChatChannel vcc = RTVoiceChatSys.Instance.GetCurrentChannel();
        if (vcc != null)
        {
            m_voiceChatBtnRoot.localPosition = Vector3.zero;
            SetActive(nameLabel.parent, true);
            // Leaving, entering and reconnecting share one text; entered shows the host name, or
            // hides the label when there is none.
            switch(RTVoiceChatSys.Instance.CurState)
            {
                case RTVoiceChatSys.EnumChatState.NonChannel:
                    m_voiceChatBtnRoot.localPosition = m_voiceChatPos;
                    SetActive(nameLabel.parent, false);
                    break;
                case RTVoiceChatSys.EnumChatState.Leaving:
                    SetLabel(nameLabel, TextData.GetText(2000207));
                    break;
                case RTVoiceChatSys.EnumChatState.Entering:
                    SetLabel(nameLabel, TextData.GetText(2000207));
                    break;
                case RTVoiceChatSys.EnumChatState.Reconnect:
                    SetLabel(nameLabel, TextData.GetText(2000207));
                    break;
                case RTVoiceChatSys.EnumChatState.Entered:
                    string hostName = RTVoiceChatSys.Instance.SpeakHostName();
                    if(string.IsNullOrEmpty(hostName))
                    {
                        m_voiceChatBtnRoot.localPosition = m_voiceChatPos;
                        SetActive(nameLabel.parent, false);
                    }else
                    {
                        SetLabel(nameLabel, hostName);
                    }
                    break;
            }

            SetActive(setBtn, vcc.ShowSet);
            SetActive(givingBtn, vcc.ShowGift);

            // Lock and pen appear only in a guild channel with free mic and no set button, one or
            // the other depending on whether the mic is taken over.
            if (vcc.ChatType == ChatMessageType.Sociaty && RTVoiceChatSys.Instance.IsFreeMic()
                && !vcc.ShowSet)
            {
                SetActive(penBtn, vcc.IsAboardMic);
                SetActive(lockBtn, !vcc.IsAboardMic);
            }
            else
            {
                SetActive(lockBtn, false);
                SetActive(penBtn, false);
            }
        }else
        {
            m_voiceChatBtnRoot.localPosition = m_voiceChatPos;
            SetActive(nameLabel.parent, false);
            SetActive(setBtn, false);
            SetActive(givingBtn, false);
            SetActive(lockBtn, false);
            SetActive(penBtn, false);
        }
    }

    private void OnVoiceChannelBtnClick(GameObject gb)
    {
        // "voiceChannel_5" splits into two parts and enters channel type 5; other names only close
        // the list.
        string[] strArr = gb.name.Split(new char[] {'_'});
        int iType;
        if(strArr != null && strArr.Length == 2 && int.TryParse(strArr[1], out iType))
        {
            RTVoiceChatSys.Instance.EnterChannel((ChatMessageType)iType);
        }
        if (m_voiceChannelRoot.gameObject.activeSelf)
        {
            SetActive(m_voiceChannelRoot, false);
        }
        // Restores the task panel if it was open before the list.
        if (m_oldTaskRootOpen)
        {
            OnOpenTaskClicked();
        }
    }
    #endregion

    #region 组队
    private void OpenTeamRoot()
    {
        // Resolved again if lost; nothing happens when the panel is already shown or the player is
        // outside a valid team area.
        if (m_teamRoot == null)
        {
            m_teamRoot = GetTrans(GetTrans("taskOpenRoot"), "teamRoot");
        }
        if (m_teamRoot != null && m_teamRoot.gameObject.activeSelf)
            return;

        if (!TeamSys.Instance.IsInValidTeamArea())
            return;

        // The flag blocks task refreshes while the team panel replaces the task list.
        TeamSys.Instance.ShowTeamRoot = true;

        Transform taskOpenRoot = GetTrans("taskOpenRoot");
        SetActive(GetTrans(taskOpenRoot, "taskBtn_unselect"), true);
        SetActive(GetTrans(taskOpenRoot, "teamBtn"), false);

        SetActive(m_taskScrollViewRootNode, false);
        SetActive(m_teamRoot, true);

        SetAllTeammates();
    }

    private void CloseTeamRoot()
    {
        // Reverse of OpenTeamRoot, followed by a task refresh.
        if (!TeamSys.Instance.ShowTeamRoot)
            return;

        TeamSys.Instance.ShowTeamRoot = false;

        Transform taskOpenRoot = GetTrans("taskOpenRoot");
        SetActive(GetTrans(taskOpenRoot, "taskBtn_unselect"), false);
        SetActive(GetTrans(taskOpenRoot, "teamBtn"), true);

        SetActive(m_taskScrollViewRootNode, true);
        SetActive(m_teamRoot, false);
        RefreshTask();
    }

    private void SetAllTeammates()
    {
        Transform teamWndBtn = GetTrans(m_teamRoot, "teamWndBtn");
        Transform teammateRoot = GetTrans(m_teamRoot, "teammate");

        // Slot caches are built once from the "teammate" children.
        if (m_teammateTransCacheList.Count <= 0)
        {//初始化
            TeammateTransData transData;
            for (int i = 0, imax = teammateRoot.childCount; i < imax; ++i)
            {
                transData = new TeammateTransData();
                transData.m_rootTrans = teammateRoot.GetChild(i);
                transData.m_icoHead = GetTrans(transData.m_rootTrans, "icoHead");
                transData.m_icoLeader = GetTrans(transData.m_rootTrans, "icoLeader");
                transData.m_nameLabel = GetTrans(transData.m_rootTrans, "name");
                transData.m_stateLabel = GetTrans(transData.m_rootTrans, "state");
                transData.m_lvLabel = GetTrans(transData.m_rootTrans, "Lv");
                Transform sliderTrans = GetTrans(transData.m_rootTrans, "bg_dicao");
                transData.m_hpSlider = sliderTrans.GetComponent<UISlider>();
                m_teammateTransCacheList.Add(transData);
            }
        }

        TeammateData myData = TeamSys.Instance.GetTeammateDataByRid(CAccMgr.Instance.RID);
        List<TeammateData> teamData = TeamSys.Instance.GetTeammatesData();
        int teamCount = teamData.Count;
        // Up to TeammateNum slots: filled slots are drawn, empty ones hidden with rid 0 so change
        // events never match them.
        for (int i = 0, imax = TeamSys.Instance.TeammateNum; i < imax; ++i)
        {
            if (i < m_teammateTransCacheList.Count)
            {
                if (i < teamCount)
                {
                    SetActive(m_teammateTransCacheList[i].m_rootTrans, true);
                    SetTeammateItem(m_teammateTransCacheList[i], teamData[i], myData);
                }
                else
                {
                    m_teammateTransCacheList[i].m_rid = 0;
                    SetActive(m_teammateTransCacheList[i].m_rootTrans, false);
                }
            }
        }

        // The team window button shows with a free slot outside a team dungeon; out of a team the
        // prompt uses text 2000566 and the button 2000568, in a team the prompt is hidden and the
        // button uses 2000569.
        SetActive(teamWndBtn, teamCount < TeamSys.Instance.TeammateNum
            && RealTimeTeamFubenSys.Instance.CurFightFubenMap == null);

        if (!TeamSys.Instance.IsInTeam())
        {
            Transform teamLabelTrans = GetTrans(m_teamRoot, "labeltxt");
            SetActive(teamLabelTrans, true);
            SetLabel(teamLabelTrans, TextData.GetText(2000566));

            SetLabel(GetTrans(teamWndBtn, "label"), TextData.GetText(2000568));

        }else
        {
            SetActive(GetTrans(m_teamRoot,"labeltxt"),false);
            if(teamWndBtn.gameObject.activeSelf)
            {
                SetLabel(GetTrans(teamWndBtn, "label"), TextData.GetText(2000569));
            }
        }
    }

    private void SetTeammateItem(TeammateTransData transData,  TeammateData data, TeammateData myData,uint updateState = 0xffff)
    {
        // A slot now showing another player is redrawn fully; otherwise only the bits in
        // updateState are: 0x01 leader icon, 0x02 HP, 0x10 head and name, 0x04 state, 0x08 level,
        // so 0x06 updates HP and state only.
        if (transData.m_rid != data.netData.rid)
        {
            updateState = 0xffff;
        }
        transData.m_rid = data.netData.rid;
        transData.m_rootTrans.name = "team_" + data.netData.rid;

        if ((updateState & 0x01) != 0x00)
        {
            if (TeamSys.Instance.IsLeader(data.netData.rid))
            {
                SetActive(transData.m_icoLeader, true);
            }
            else
            {
                SetActive(transData.m_icoLeader, false);
            }
        }

        if ((updateState & 0x02) != 0x00)
        {
            // The local player's HP comes from the controller, truncated to whole percent; type 1
            // members show full; members on the country border map use their hp percent; others
            // show full.
            if (data.netData.rid == CAccMgr.Instance.RID)
            {
                PlayerController playerController = RealTimePVPSys.Instance.m_playerController;
                if (playerController == null)
                {
                    transData.m_hpSlider.value = 1;
                }
                else
                {
                    int per = (int)(playerController.m_creature.m_creatureData.m_currentHP / playerController.m_creature.m_creatureData.m_maxHP * 100.0f);
                    transData.m_hpSlider.value = per * 0.01f;
                }
            }
            else if (data.netData.type == 1)
            {
                transData.m_hpSlider.value = 1;
            }
            else if (data.netData.scene_id == CCountryBorderPVPSys.Instance.CountryMapID)
            {
                transData.m_hpSlider.value = Mathf.Max(data.netData.hp * 0.01f, 0);
            }
            else
            {
                transData.m_hpSlider.value = 1;
            }
        }

        if ((updateState & 0x10) != 0x00)
        {
            if (data.avatar != null)
            {
                SetSprite(transData.m_icoHead, data.avatar.head1);
            }
            SetLabel(transData.m_nameLabel, data.netData.name);
        }

        // Runs after the HP part and may override the bar. Local player: normal. Positive online
        // value: text 400126, grayed, bar full. Other type or scene than the local player's: half
        // transparent, bar full. Negative HP: text 400788, gray head and bar, bar empty. Otherwise
        // normal.
        if ((updateState & 0x04) != 0x00)
        {
            if (data.netData.rid == CAccMgr.Instance.RID)
            {
                SetGray(transData.m_rootTrans, false, false);
                UIWidget widget = transData.m_rootTrans.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.color = new Color(1, 1, 1, 1);
                }
                SetLabel(transData.m_stateLabel, "");
            }
            else if (data.netData.online > 0)
            {
                SetLabel(transData.m_stateLabel, "");
                UIWidget widget = transData.m_rootTrans.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.color = new Color(1, 1, 1, 1);
                }
                SetLabel(transData.m_stateLabel, TextData.GetText(400126));
                SetGray(transData.m_rootTrans, true, false);
                transData.m_hpSlider.value = 1;
            }
            else if (myData == null || data.netData.type != myData.netData.type || data.netData.scene_id != myData.netData.scene_id)
            {
                SetGray(transData.m_rootTrans, false, false);
                SetLabel(transData.m_stateLabel, "");
                UIWidget widget = transData.m_rootTrans.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.color = new Color(1, 1, 1, 0.5f);
                }
                transData.m_hpSlider.value = 1;
            }
            else if (data.netData.hp < 0)
            {
                SetLabel(transData.m_stateLabel, "");
                UIWidget widget = transData.m_rootTrans.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.color = new Color(1, 1, 1, 1);
                }
                SetLabel(transData.m_stateLabel, TextData.GetText(400788));
                SetGray(transData.m_icoHead, true, false);
                SetGray(transData.m_hpSlider.foregroundWidget, true);
                transData.m_hpSlider.value = 0;
            }
            else
            {
                SetGray(transData.m_rootTrans, false, false);
                UIWidget widget = transData.m_rootTrans.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.color = new Color(1, 1, 1, 1);
                }
                SetLabel(transData.m_stateLabel, "");
            }
        }

        if ((updateState & 0x08) != 0x00)
        {
            SetLabel(transData.m_lvLabel, "Lv." + data.netData.level);
        }
    }

    private void UpdateTeammateItem(EEventType eventId, object p1, object p2)
    {
        // Ignored while the team panel is hidden; each (rid, mask) pair updates the slot showing
        // that rid, and rids not shown are skipped.
        if (!TeamSys.Instance.ShowTeamRoot)
            return;

        List<KeyValuePair<long, uint>> changedRid = (List<KeyValuePair<long, uint>>)p1;

        TeammateData myData = TeamSys.Instance.GetTeammateDataByRid(CAccMgr.Instance.RID);
        for (int i = 0, imax = changedRid.Count; i < imax; ++i)
        {
            TeammateTransData transData = null;
            TeammateData data = null;
            uint updateState = 0;
            for (int j = 0, jmax = m_teammateTransCacheList.Count; j < jmax; ++j)
            {
                if(m_teammateTransCacheList[j].m_rid == changedRid[i].Key)
                {
                    transData = m_teammateTransCacheList[j];
                    updateState = changedRid[i].Value;
                    break;
                }
            }
            if (transData != null)
            {
                data = TeamSys.Instance.GetTeammateDataByRid(transData.m_rid);
                if (data != null)
                {
                    SetTeammateItem(transData,  data, myData, updateState);
                }
            }
        }
    }

    #endregion

    #region 小地图
    public void UpdatePlayerUIDirection(Vector3 localAngles)
    {
        // The arrow is found lazily and the angles are applied as world euler angles.
        if(uiPlayerArrow == null)
        {
            uiPlayerArrow = GetTrans("minimap_player_arrow");
        }
        if(uiPlayerArrow != null)
        {
            uiPlayerArrow.eulerAngles = localAngles;
        }
    }
    private Transform uiPlayerArrow;
    private Transform uiMapTexture;
    public void SetMiniMapRenderTexture(RenderTexture rt)
    {
        // Assigns the render texture, then turns the object off and on again.
        if(uiMapTexture == null)
        {
            uiMapTexture = GetTrans("bg_tex_map");
        }
        if(uiMapTexture != null)
        {
            uiMapTexture.GetComponent<UITexture>().mainTexture = rt;
            SetActive(uiMapTexture.gameObject, false);
            SetActive(uiMapTexture.gameObject, true);
        }
    }
    #endregion

    #region 组队副本ui显示
    private Transform m_fubenTimeTrans;
    private Transform m_fubenProgressTrans;
    private Transform m_fubenDetailNameTrans;
    private Transform m_fubenRewardRootTrans;
    private Transform m_fubenCountLabelTrans;
    private Transform m_fxFubenTimeTrans;
    private Transform m_fxFubenDetailTrans;
    private void OpenTeamFubenRoot()
    {
        if (m_teamFubenRoot == null)
        {
            m_teamFubenRoot = GetTrans("teamFubenRoot");
            m_fubenTimeTrans = GetTrans(m_teamFubenRoot, "label_time");
            m_fubenProgressTrans = GetTrans(m_teamFubenRoot, "bg_dicao");
            m_fubenDetailNameTrans = GetTrans(m_teamFubenRoot, "detail_name");
            m_fubenRewardRootTrans = GetTrans(m_teamFubenRoot, "reward_root");
            m_fubenCountLabelTrans = GetTrans(m_teamFubenRoot, "count_down_label");
            m_fxFubenTimeTrans = GetTrans(m_teamFubenRoot, "fx_juxiangzhuang_xuetiao");
            m_fxFubenDetailTrans = GetTrans(m_teamFubenRoot, "fx_tansuo");
        }

        SetActive(m_teamFubenRoot, true);

        // The reward marker sits at 200 × challengeTime / limitTime, so 300 of 600 puts it at x =
        // 100; the detail name shows only with a current target label.
        TeamMap curTM = RealTimeTeamFubenSys.Instance.CurFightFubenMap;
        SetLabel(GetTrans(m_teamFubenRoot, "level_name"), curTM.name);
        float per = curTM.challengeTime * 1.0f / curTM.limitTime;
        SetGray(m_fubenRewardRootTrans, false,false);
        SetActive(m_fxFubenDetailTrans, false);
        m_fubenRewardRootTrans.localPosition = new Vector3(200 * per, 0, 0);
        UpdateTeamFuBenTime();
        if(RealTimeTeamFubenSys.Instance.TargetLabelID > 0)
        {
            UpdateTeamFubenProgress(RealTimeTeamFubenSys.Instance.TargetLabelID);
        }
        else
        {
            SetActive(m_fubenDetailNameTrans, false);
        }
        SetActive(m_fubenCountLabelTrans, false);
        // Top right, bottom left, system buttons, location and return-city are hidden while the
        // team panel opens, and the team select button doubles in width.
        if(m_topRightTrans == null)
        {
            m_topRightTrans = GetTrans(GetTrans("show"), "topRight");
        }
        SetActive(m_topRightTrans, false);

        SetActive(GetTrans("bottom_left"), false);
        SetActive(GetTrans("sysBtnRoot"), false);
        SetActive(GetTrans("location"), false);
        SetActive(GetTrans("huicheng"), false);
        OpenTeamRoot();
        Transform teamSelectBtn = GetTrans("teamSelect");
        if (teamSelectBtn != null)
        {
            UIWidget teamWidget = teamSelectBtn.GetComponent<UIWidget>();
            if (teamWidget != null)
                teamWidget.width = m_teamSelectBtnWidget * 2;
        }
    }

    private void CloseTeamFubenRoot()
    {
        // Hides the team dungeon panel, shows the standard HUD parts again and restores the team
        // select width.
        if (m_teamFubenRoot == null)
        {
            m_teamFubenRoot = GetTrans("teamFubenRoot");
        }

        SetActive(m_teamFubenRoot, false);
        if (m_topRightTrans == null)
        {
            m_topRightTrans = GetTrans(GetTrans("show"), "topRight");
        }
        SetActive(m_topRightTrans, true);
        SetActive(GetTrans("bottom_left"), true);
        SetActive(GetTrans("sysBtnRoot"), true);
        SetActive(GetTrans("location"), true);
        Transform teamSelectBtn = GetTrans("teamSelect");
        if (teamSelectBtn != null)
        {
            UIWidget teamWidget = teamSelectBtn.GetComponent<UIWidget>();
            if (teamWidget != null)
                teamWidget.width = m_teamSelectBtnWidget;
        }
    }

    private void UpdateTeamFuBenTime()
    {
        // Once a second in a team dungeon: remaining time, bar as remaining over limit, reward
        // grayed once remaining drops below challengeTime, and the effect slides left, so 450 of
        // 600 gives 0.75 and x = -50.
        if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null && RealTimePVPSys.Instance.CheckIsTeamFuben())
        {
            int curSec = RealTimeTeamFubenSys.Instance.GetRemainTimeSec();
            SetLabel(m_fubenTimeTrans, TortaDorTools.GetTimeStrMinSec(curSec));
            float per = curSec * 1.0f / RealTimeTeamFubenSys.Instance.CurFightFubenMap.limitTime;
            SetSlider(m_fubenProgressTrans, per);
            if (curSec < RealTimeTeamFubenSys.Instance.CurFightFubenMap.challengeTime)
            {
                SetGray(m_fubenRewardRootTrans, true,false);
            }
            m_fxFubenTimeTrans.localPosition = new Vector3(-200, 0, 0) * (1 - per);
        }
    }

    private void UpdateTeamFubenProgress(int labelID)
    {
        ResTeamMapTitle resTeamTitlt = RealTimeTeamFubenSys.GetResTeamMapTitle(labelID);
        // Shows the label's title text and restarts the effect by turning it off and on.
        if (resTeamTitlt != null && m_fubenDetailNameTrans != null)
        {
            if (!m_fubenDetailNameTrans.gameObject.activeSelf)
            {
                SetActive(m_fubenDetailNameTrans, true);
            }
            SetLabel(m_fubenDetailNameTrans, resTeamTitlt.titleText);
            SetActive(m_fxFubenDetailTrans, false);
            SetActive(m_fxFubenDetailTrans, true);
        }
    }

    private void UpdateTeamFubenReadyTime(int time)
    {
        // Positive seconds show the countdown; zero or less hides it.
        if (m_fubenCountLabelTrans != null)
        {
            if (time > 0)
            {
                if (!m_fubenCountLabelTrans.gameObject.activeSelf)
                {
                    SetActive(m_fubenCountLabelTrans, true);
                }
                SetLabel(m_fubenCountLabelTrans, time);
            }
            else
            {
                SetActive(m_fubenCountLabelTrans, false);
            }
        }
    }
    #endregion

    #region 怪物聊天
    private void AddMonsterChat(Creature creature, MonsterData monsterData)
    {

        // A creature already talking gets no new bubble until its tween ends and removes it; the
        // bubble is deactivated, not destroyed.
        if (!m_monsterChatDic.ContainsKey(creature))
        {
            GameObject monsterChatGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "monsterChatItem", RessStorgeType.RST_Never, false, null);
            if (monsterChatGB != null)
            {
                SetAllActive(monsterChatGB.transform, true);
                monsterChatGB.transform.parent = GetTrans("monsterHPList");
                monsterChatGB.transform.localScale = Vector3.one;
                SetLabel(GetTrans(monsterChatGB.transform, "value"), monsterData.m_chatContent);

                WindowRoot.AutoSetBgScale(GetTrans(monsterChatGB.transform, "backBG"),
                     GetTrans(monsterChatGB.transform, "value"), new Vector4(30, 15, 30, 50));
                UITweener tween = monsterChatGB.GetComponent<UITweener>();
                if (tween != null)
                {
                    tween.ResetToBeginning();
                    tween.enabled = true;
                    tween.onFinished.Clear();
                    tween.onFinished.Add(new EventDelegate(() =>
                    {
                        SetActive(monsterChatGB.transform, false);
                        if (m_monsterChatDic.ContainsKey(creature))
                        {
                            m_monsterChatDic.Remove(creature);
                        }
                    }));
                }

                m_monsterChatDic.Add(creature, monsterChatGB);
            }
        }
    }

    private void UpdateMonsterChat()
    {
        // Each bubble follows its creature every frame at the HP head icon position.
        for (int i = 0; i < m_monsterChatDic.Count; ++i)
        {
            Creature monsterCreature = m_monsterChatDic.GetKey(i);
            Transform trans = m_monsterChatDic[monsterCreature].transform;
            m_UICtrl.SetPos(monsterCreature, trans, HeadIconType.HP);
        }
    }
    #endregion
}
