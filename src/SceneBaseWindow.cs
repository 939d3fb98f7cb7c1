/*
 * Runs the main scene overlay window: it floats name labels and NPC task markers above scene
 * objects, drives the on-screen joystick, refreshes menu red points, and passes widget events on
 * to a Lua part named main_ui_window. Scene enter and leave events registered in AddEventHandlers
 * create and remove labels through AddNameLabel and DelNameUI, which keep m_nameLabels, one of two
 * id lists (static for NPCs and buildings, dynamic otherwise) and m_nameLabelPos in step. Each
 * frame Update moves dynamic labels whose objects moved, refreshes static labels for the first
 * five seconds after opening, adjusts the joystick and runs any pending red-point check. Labels
 * are drawn by a cloned camera built in SetCamera, so CreateWindow, which links the Lua part, must
 * run before InitWindow, and the name root must be found before SetCamera reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class SceneBaseWindow : TopBarRoot
{
    /// <summary>
    /// Lazily finds the child "nameroot" on first read and caches it in _m_nameRoot. The setter
    /// ignores the assigned value and always looks "nameroot" up again, so any assignment refreshes
    /// the cache from the hierarchy.
    /// </summary>
    protected UnityEngine.Transform m_nameRoot
    {
        get
        {
            if (_m_nameRoot == null)
                _m_nameRoot = GetTrans("nameroot");
            return _m_nameRoot;
        }
        set
        {
            _m_nameRoot = GetTrans("nameroot");
        }
    }

    /// <summary>
    /// Lazily finds and caches the "Move Joystick" child; there is no setter, and a null result is
    /// simply looked up again on the next read.
    /// </summary>
    protected UnityEngine.Transform m_js
    {
        get
        {
            if (_m_js == null)
                _m_js = GetTrans("Move Joystick");
            return _m_js;
        }
    }

	/// <summary>
	/// Name label per scene object id. AddNameLabel and DelNameUI add and remove an id here, in
	/// exactly one of the two id lists and in m_nameLabelPos together; the update loops index this
	/// dictionary with ids taken from the lists, so an id left in a list without an entry here
	/// would throw.
	/// </summary>
	protected TortaDorDictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new TortaDorDictionary<SceneObjectID, SceneObjectLabel>();
    /// <summary>
    /// NPC task markers keyed by NPC id; OnNPCEnterScene adds them only for NPCs not flagged
    /// static, and OnNPCLeaveScene removes them.
    /// </summary>
    protected TortaDorDictionary<SceneObjectID, NPCTaskLabel> m_taskLabels = new TortaDorDictionary<SceneObjectID, NPCTaskLabel>();
    /// <summary>
    /// Ids of moving objects (players, self, collections and any type CheckIsStaticObject rejects);
    /// UpdateNameLabel walks this list every frame.
    /// </summary>
    protected List<SceneObjectID> m_nameLabelList = new List<SceneObjectID>();
    /// <summary>
    /// Ids of NPCs and buildings; UpdateStaticNameLabel walks this list, every frame only during
    /// the first five seconds after opening.
    /// </summary>
    protected List<SceneObjectID> m_staticNameLabelList = new List<SceneObjectID>();
    /// <summary>
    /// Last local position of the transform each label follows. New ids start at (0, -10000, 0), so
    /// the first update always sees a difference and places the label.
    /// </summary>
    protected Dictionary<SceneObjectID, UnityEngine.Vector3> m_nameLabelPos = new Dictionary<SceneObjectID, UnityEngine.Vector3>();

	protected List<SceneObjectLabel> m_updatePerSecondList = new List<SceneObjectLabel>();

    public CLuaCallBackMgr m_luaCallBackMgr;

    protected delegate void UpdatePerSecondFunc(SceneObjectLabel so);
    protected List<string> m_emotionIdList = new List<string>();

    protected TortaDorDictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new TortaDorDictionary<SceneObjectID, SceneObjectLabel>();

	protected Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic = new Dictionary<string, CChatSys.CEmotionItemPosInfo>();

    protected WindowBaseLua m_windowBaseLua = null;

    protected GameObject m_NpcNameGO = null;
    protected GameObject m_selfNameGO = null;
    protected Transform m_nameLabelCam = null;
    protected Transform _m_nameRoot = null;
    protected Transform m_selfNameTrans = null;
    /// <summary>
    /// Only x is read: it is the horizontal step between task item icons, and half of it centres
    /// the row.
    /// </summary>
    protected Vector2 m_taskItemScale = new Vector2(44, 44);
    protected Transform m_playerRedPoint1 = null;
    protected Transform m_playerRedPoint2 = null;
    protected Transform m_skillRedPoint = null;
    protected Transform m_gemRedPoint = null;
    protected Transform m_constellationRedPoint = null;
    protected Transform m_fubenRedPoint = null;
    protected Transform m_cardRedPoint = null;
    protected Transform m_dailyRedPoint1 = null;  // 军团活动红点
    protected Transform m_dailyRedPoint2 = null;  // 日常活动红点
    protected Transform m_guildRedPoint = null;
    protected Transform m_peerageRedPoint = null;
    protected Transform m_countryRedPoint = null;
    protected Transform m_zhenfaRedPoint = null;
    protected Transform m_downloadRedPoint = null;
    protected Transform m_questionRedPoint = null;
    protected Transform m_pvpRedPoint = null;
    protected Transform m_voiceChannelRoot = null;
    protected Transform m_voiceChatBtnRoot = null;

    //head
    public float buildScale = 1.2f;
    /// <summary>
    /// These head-label values start with defaults, but AdjustNameLabel overwrites basePoint,
    /// minPoint, scalePower, buildScale and minScale from ConstantsData each time InitWindow runs.
    /// </summary>
    public float basePoint = 8.5f;
    public float minScale = 0.5f;
    public float scalePower = 15f;
    public float minPoint = 24f;

    /// <summary>
    /// Added to a newly created label's local position, lifting it 10000 units before its first
    /// real placement.
    /// </summary>
    private Vector3 NameHideHeight = new Vector3(0f, 10000f, 0f);
    /// <summary>
    /// Zero base vector for the uname offset computed in UpdateVipLevel.
    /// </summary>
    private Vector3 local = new Vector3(0f, 0f, 0f);
    
    protected string m_guildName;
    protected TriggerBtnData m_triggerBtnData = null;

    protected EasyJoystick m_joyStick = null;

    private Transform _m_js = null;
    private bool recvTaskFinishTime;

    /// <summary>
    /// Runs on both open and close: the label constants are reloaded either way, opening builds the
    /// per-scene state and closing clears it, and the Lua part is told last in both cases.
    /// m_windowBaseLua is created only by InitLua, which CreateWindow calls, so CreateWindow must
    /// already have run.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitWindow(open, state);

        AdjustNameLabel();
        if (open)
        {
            m_updateStaicTimeCount = 0;   // 场景加载后3-5秒内需要刷新静态标题

            InitWindowDetail();

            CutSceneSys.Instance.m_played = true;

        }
        else
        {
            CleanWindowDetial();
        }

        m_windowBaseLua.InitWindow(open, state);


	}
	

    /// <summary>
    /// Loads label sizing from ConstantsData. In a country-border PVP scene one offset, plus, is
    /// added to four values: it is one of two constants (chosen by whether the player is inside the
    /// border) minus a shared baseline constant, and it can be negative. The self name height
    /// becomes 66 there and 84 elsewhere.
    /// </summary>
    private void AdjustNameLabel()
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            float plus;
            if (CCountryBorderPVPSys.Instance.IsInBorder)
            {
                plus = ConstantsData.GetValue(806201) - ConstantsData.GetValue(806093);
            }
            else
            {
                plus = ConstantsData.GetValue(806200) - ConstantsData.GetValue(806093);
            }

            scaleConst = ConstantsData.GetValue(501065) + plus;
            basePoint = ConstantsData.GetValue(501067) + plus;
            minPoint = ConstantsData.GetValue(501071) + plus;
            scalePower = ConstantsData.GetValue(501069) + plus;
            selfNameHeight = 66f;
        }
        else
        {
            scaleConst = ConstantsData.GetValue(501065);
            basePoint = ConstantsData.GetValue(501067);
            minPoint = ConstantsData.GetValue(501071);
            scalePower = ConstantsData.GetValue(501069);
            selfNameHeight = 84f;
        }

        buildScale = ConstantsData.GetValue(501066);
        minScale = ConstantsData.GetValue(501068);
        // Derived from the two values just set; with basePoint 8.5 and scalePower 15 it is 1 -
        // 0.567 = 0.433. A zero scalePower constant gives infinity or NaN rather than an
        // exception, since this is float division.
        addNum = 1f - basePoint / scalePower;
    }

    private float addNum;
    /// <summary>
    /// Order matters: the base top-bar set-up runs first, then the joystick, then the Lua part,
    /// whose CreateWindow must follow InitLua; red-point transforms are cached last.
    /// </summary>
    protected override void CreateWindow()
    {
        // The window's own top bar and the base set-up (its buttons wired to this window).
        TopBarCreateWindow();
        //初始化摇控杆
        InitJoyStick();

        // The main window's Lua part (main_ui_window) is linked here, before its first use.
        if (m_windowBaseLua == null)
        {
            InitLua();
        }
        m_windowBaseLua.CreateWindow();
        // Each red point is cached once as a child of its menu button; CheckRedPointImmediate and
        // the UI_Msg_checkMainCityRedPoint handler only toggle these cached transforms.
        m_playerRedPoint1 = GetTrans(GetTrans("menuBtn_player"), "ico_new");
        m_playerRedPoint2 = GetTrans(GetTrans("beibao"), "ico_new");
        m_skillRedPoint = GetTrans(GetTrans("menuBtn_skill"), "ico_new");
        m_gemRedPoint = GetTrans(GetTrans("btn_gem"), "ico_new");
        m_constellationRedPoint = GetTrans(GetTrans("btn_shenshou"), "ico_new");
        m_cardRedPoint = GetTrans(GetTrans("menuBtn_card"), "cardQuest");
        m_fubenRedPoint = GetTrans(GetTrans("teamfuben_btn"), "fishQuest");
        // Both daily red points are different children of the same activity entry button.
        m_dailyRedPoint1 = GetTrans(GetTrans("ico_actenter"), "fx_huodong_tishi");
        m_dailyRedPoint2 = GetTrans(GetTrans("ico_actenter"), "redPointAct");
        m_guildRedPoint = GetTrans(GetTrans("menuBtn_guild"), "ico_new");
        m_peerageRedPoint = GetTrans(GetTrans("menuBtn_juewei"), "ico_new");
        m_countryRedPoint = GetTrans(GetTrans("menuBtn_country"), "ico_new");
        m_zhenfaRedPoint = GetTrans(GetTrans("menuBtn_zhenfa"), "cardQuest");
        m_downloadRedPoint = GetTrans(GetTrans("download_btn"), "redPointAct");
        m_questionRedPoint = GetTrans(GetTrans("ico_questionnaire"), "ico_new");
        m_pvpRedPoint = GetTrans(GetTrans("menuBtn_jinjichang"), "cardQuest");
    }

    /// <summary>
    /// Rebuilds the per-open state: the name root must be set before SetCamera, which returns early
    /// without it.
    /// </summary>
    protected virtual void InitWindowDetail()
    {
        // Goes through the m_nameRoot setter, which re-reads "nameroot" whatever is assigned.
        m_nameRoot = GetTrans("nameroot");
        GetGuildName();
        SetCamera();

        // The juxianzhuang window skips the joystick set-up at open.
        if (m_currentWindowEnum != TortaDorWindowEnum.juxianzhuang_ui_window)
        {
            SetJoystick();
        }

        // The invisible button is drawn from the current show-other-people flag.
        InitInvisibleBtn(GetTrans("invisible_btn"), SceneManager.Instance.m_showOtherPeople);

        SetMountBtn();
    }

    /// <summary>
    /// Shows the joystick but disables its input; ShowJoyStick later enables both together.
    /// </summary>
    private void SetJoystick()
    {
        SetActive(m_js, true);
        EnableJoyStick(false);
    }

    /// <summary>
    /// Makes the name root render through its own camera. The first call clones the main camera and
    /// strips it down to drawing only the name root's layer on top of the scene; later calls, such
    /// as from OnFucus, only copy the main camera's local position and refresh the culling mask.
    /// </summary>
    private void SetCamera()
    {
        if (this.m_nameRoot == null || this.m_nameRoot.gameObject == null || base.gameObject == null)
            return;

        // When the name root shares this window's layer it is moved, with all children, to layer
        // 31, the highest Unity layer, so the label camera can cull it separately.
        if (this.m_nameRoot.gameObject.layer == this.gameObject.layer)
        {
            TortaDorTools.SetLayerRecursive(this.m_nameRoot, 31);
            int shiftedMask = Camera.main.cullingMask << 1;
            Camera.main.cullingMask = shiftedMask >> 1;
        }

        // Reuse path: keeps the existing label camera aligned with the main camera and drawing the
        // name root's current layer.
        if (this.m_nameLabelCam != null)
        {
            this.m_nameLabelCam.localPosition = Camera.main.transform.localPosition;
            this.m_nameLabelCam.GetComponent<Camera>().cullingMask = 1 << this.m_nameRoot.gameObject.layer;
        }
        else
        {
            // First call: clones the main camera at its pose; every component the clone should not
            // run is removed or disabled below.
            GameObject labelCamGo = UnityEngine.Object.Instantiate(Camera.main.gameObject, Camera.main.transform.position, Camera.main.transform.rotation);
            if (labelCamGo == null)
                return;
            UICamera uiCamera = labelCamGo.GetComponent<UICamera>();
            if (uiCamera != null)
                UnityEngine.Object.Destroy(uiCamera);
            // Sharing the main camera's parent makes the local position copies in this method line
            // the two cameras up.
            labelCamGo.transform.parent = Camera.main.transform.parent;
            // Untagging keeps Camera.main resolving to the original camera, not the clone.
            labelCamGo.tag = "Untagged";
            // Disabling the clone's listener leaves the original as the only active audio
            // listener.
            AudioListener audioListener = labelCamGo.GetComponent<AudioListener>();
            if (audioListener != null)
                audioListener.enabled = false;
            GUILayer guiLayer = labelCamGo.GetComponent<GUILayer>();
            if (guiLayer != null)
                guiLayer.enabled = false;
            Behaviour behaviour = (Behaviour)labelCamGo.GetComponent("FlareLayer");
            if (behaviour != null)
                behaviour.enabled = false;
            Camera labelCamera = labelCamGo.GetComponent<Camera>();
            // Clearing only depth keeps the main camera's picture, and depth one higher makes the
            // clone render after it, so labels draw over the scene.
            labelCamera.clearFlags = CameraClearFlags.Depth;
            labelCamera.cullingMask = 1 << this.m_nameRoot.gameObject.layer;
            labelCamera.depth = Camera.main.depth + 1.0f;
			labelCamera.name = "NameLabelCam";
            // The main camera stops drawing this window's layer; labels on the name root's layer
            // are drawn by the clone.
            Camera.main.cullingMask &= ~(1 << this.gameObject.layer);
            this.m_nameLabelCam = labelCamGo.transform;
            this.m_nameLabelCam.localPosition = Camera.main.transform.localPosition;
        }
    }

    /// <summary>
    /// Caches the player's guild name, or an empty string when GuildSys has no guild info.
    /// </summary>
    private void GetGuildName()
    {
        if (GuildSys.Instance.getGuildInfo() == null)
        {
            m_guildName = "";
            return;
        }
        m_guildName = GuildSys.Instance.getGuildInfo().name;
    }

    /// <summary>
    /// The base class handles the click first, then the buttons named here, then every click,
    /// handled or not, is forwarded to the Lua HandleWidgetClick.
    /// </summary>
    protected override void HandleWidgetClick(GameObject go)
    {
        base.HandleWidgetClick(go);

        switch (go.name)
        {
            case "invisible_btn":
                {
                    // The event carries the toggled flag through AddEventNow; the button is then
                    // redrawn from m_showOtherPeople read after the event has been raised.
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_HideOrShowOtherPeople, !SceneManager.Instance.m_showOtherPeople);
                    InitInvisibleBtn(go.transform, SceneManager.Instance.m_showOtherPeople);
                    break;
                }
            case "ico_store":
                OpenStore(StoreSys.EnumStoreType.EST_YaBiao);
                break;
            case "ico_baozang":
                HandleLotteryBtn();
                break;
            case "GM":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gm_ui_window, true);
                break;
            default:
                OnOtherBtnClicked(go);
                break;
        }

        WindowBaseLua.GetValueFromLua("main_ui_window", "HandleWidgetClick", true, new System.Object[] { go });
    }

    /// <summary>
    /// Acts only when a trigger button is set and the clicked object's name matches it exactly;
    /// otherwise the click is ignored here.
    /// </summary>
    private void OnOtherBtnClicked(GameObject go)
    {
        if (m_triggerBtnData == null)
        {
            return;
        }

        if (go.name.Equals(m_triggerBtnData.m_btnName) == false)
        {
            return;
        }

        string btnName = m_triggerBtnData.m_btnName;
        switch (btnName)
        {
            case "diaoyu":
                {
                    // The fishing window opens only if the auto move to the fishing position
                    // reports success.
                    System.Action<bool> callBack = (bool suc) =>
                    {
                        if (suc)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true);
                        }
                    };
                    EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.Fish, callBack);
                    break;
                }
        }
    }

    /// <summary>
    /// Loads the NPC and self name label prefabs into their fields.
    /// </summary>
    protected virtual void SetUIElement()
    {
        m_NpcNameGO = ResourceMgr.InitAsset(RessType.RT_UIItem, "label_npcname") as GameObject;
        m_selfNameGO = ResourceMgr.InitAsset(RessType.RT_UIItem, "label_selfname") as GameObject;
    }

    /// <summary>
    /// Registers every event this window reacts to. Handlers unbox p1 and p2 directly, so each
    /// event must carry exactly the types cast here, for example floats for UI_Msg_HideEasyTouch
    /// and an int for UI_Msg_EasyTouchAlpha; any other boxed type throws InvalidCastException.
    /// </summary>
    protected virtual void AddEventHandlers()
    {
        EventSys.Instance.AddHander(EEventType.UI_Msg_HideEasyTouch, (EEventType eventId, object p1, object p2) =>
           {
               HandleJoyStickDir((float)p1, (float)p2);
           });
        EventSys.Instance.AddHander(EEventType.UI_Msg_EasyTouchAlpha, (EEventType eventId, object p1, object p2) =>
           {
               HandleJoyStickAlpha((int)p1);
           });
        EventSys.Instance.AddHander(EEventType.OpenNewWin, (EEventType eventid, object p1, object p2) =>
            HandleWindowOpen(true, (TortaDorWindowEnum)p1, (string)p2));
        EventSys.Instance.AddHander(EEventType.CloseWin, (EEventType eventid, object p1, object p2) =>
            HandleWindowOpen(false, (TortaDorWindowEnum)p1, (string)p2));
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_JoystickVisible, (EEventType eventId, object param1, object param2) =>
                {
                    ShowJoyStick((bool)param1);
                });
        EventSys.Instance.AddHander(EEventType.UI_Msg_VipLvUp, (EEventType eventid, object p1, object p2) => UpdateVipLevel());
        EventSys.Instance.AddHander(EEventType.UI_Msg_TitleSet, (EEventType eventid, object p1, object p2) => UpdateTitle());

        EventSys.Instance.AddHander(EEventType.CountryWarStart, (EEventType eventid, object p1, object p2) => UpdateMyNameLabel());
        EventSys.Instance.AddHander(EEventType.CountryWarEnd, (EEventType eventid, object p1, object p2) => UpdateMyNameLabel());

        EventSys.Instance.AddHander(EEventType.UI_Msg_TaskItemSet, UpdateTaskItem);
        EventSys.Instance.AddHander(EEventType.UI_Msg_ChangeNPCTaskLabel, UpdateNPCTaskLabel);

        EventSys.Instance.AddHander(EEventType.SelfEnterScene, OnSelfEnterScene);
        EventSys.Instance.AddHander(EEventType.PlayerEnterScene, OnPlayerEnterScene);
        EventSys.Instance.AddHander(EEventType.PlayerLeaveScene, OnPlayerLeaveScene);

        EventSys.Instance.AddHander(EEventType.Dradera_Msg_ShowOrHidenLabel, ShowOrHidenLabel);

        EventSys.Instance.AddHander(EEventType.Dradera_Msg_HidenAllLabel, HidenAllLabel);

        EventSys.Instance.AddHander(EEventType.NPCEnterScene, OnNPCEnterScene);

		EventSys.Instance.AddHander(EEventType.BuildingEnterScene, OnBuildingInit);

        EventSys.Instance.AddHander(EEventType.NPCLeaveScene, OnNPCLeaveScene);

        EventSys.Instance.AddHander(EEventType.PetEnterScene, OnPetEnterScene);
        EventSys.Instance.AddHander(EEventType.PetLeaveScene, OnPetLeaveScene);
        EventSys.Instance.AddHander(EEventType.CollectionEnterScene, OnCollectionEnterScene);

        EventSys.Instance.AddHander(EEventType.SetSavedSceneCamera, OnSetSavedSceneCamera);

        EventSys.Instance.AddHander(EEventType.Dradera_Msg_UpdateAllTaskLabel, UpdateAllNPCTaskLabel);

        // p1 true shows only the left label; p1 false hides the left one and shows the right one
        // when p2 is true.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ShowBothSideGuild, (EEventType eventId, object p1, object p2) =>
        {
            if ((bool)p1)
            {
                ShowBothSide((bool)p1, false);
            }
            else
            {
                ShowBothSide(false, (bool)p2);
            }
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_HideJoysticButton, (EEventType eventId, object p1, object p2) => ShowJoyStick((bool)p1));

        EventSys.Instance.AddHander(EEventType.UpdatePlayerInSceneLabel, (EEventType eventId, object p1, object p2) => UpdateMyNameLabel());

        EventSys.Instance.AddHander(EEventType.Dradera_Msg_RefreshRedPoint, (EEventType eventId, object p1, object p2) => 
        {
            CheckRedPoint();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshMainUIRedPoint, (EEventType eventId, object p1, object p2) =>
        {
            CheckRedPoint();
        });

        // Skill point changes update the skill red point at once instead of through the one-second
        // CheckRedPoint delay.
        EventSys.Instance.AddHander(EEventType.UI_Msg_OnSkillPointChange, (EEventType eventId, object p1, object p2) =>
        {
            SetActive(GetTrans(GetTrans("menuBtn_skill"), "ico_new"), PSkillSys.Instance.shouldShowMainCitySkillRedPoint());
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_PlayerLvUp, (EEventType eventId, object p1, object p2) =>
        {
            CheckRedPoint();
        });


        // Some cases trust the flag in p2, while the fuben, daily and download cases ignore it and
        // ask their own system; function ids not listed change nothing.
        EventSys.Instance.AddHander(EEventType.UI_Msg_checkMainCityRedPoint, (EEventType eventId, object p1, object p2) =>
        {
            EnumFunctionID tmpEnumFunctionID = (EnumFunctionID)p1;
            switch (tmpEnumFunctionID)
            {
                case EnumFunctionID.ShenShou:
                    SetActive(m_constellationRedPoint, (bool)p2);
                    break;
                case EnumFunctionID.GongHuiSystem:
                    SetActive(m_guildRedPoint, (bool)p2);
                    break;
                case EnumFunctionID.CountryPeerage:
                    SetActive(m_peerageRedPoint, (bool)p2);
                    break;
                case EnumFunctionID.Country:
                    SetActive(m_countryRedPoint, (bool)p2);
                    break;
                case EnumFunctionID.FubenSystem:
                    if (CFuBenSys.Instance != null)
                    {
                        SetActive(m_fubenRedPoint, CFuBenSys.Instance.isCanOpenBox());
                    }
                    break;
                case EnumFunctionID.DailyActivity:
                    SetActive(m_dailyRedPoint2, DailySys.Instance.ShowDailyBtnRedPoint());
                    break;
                case EnumFunctionID.Download:
                    SetActive(m_downloadRedPoint, DownLoadSys.Instance.CheckCanGetDownloadAward());
                    break;
                case EnumFunctionID.SendFlower:
                    SetActive(GetTrans(GetTrans("menuBtn_social"), "ico_friends"), (bool)p2);
                    break;
            }
        });
    }

    /// <summary>
    /// Seconds summed since the window last opened; while below 5, Update refreshes static labels
    /// every frame.
    /// </summary>
    float m_updateStaicTimeCount = 0;

    /// <summary>
    /// Each frame: dynamic labels follow their objects, static labels refresh during the first five
    /// seconds, the joystick reacts to covering windows, and a pending red-point countdown ticks.
    /// </summary>
    protected override void Update()
    {
        base.Update(); 

        UpdateNameLabel();

        // At 60 frames per second this is about 300 refreshes before the counter passes 5 and the
        // per-frame static refresh stops.
        if (m_updateStaicTimeCount  < 5)
        {
            m_updateStaicTimeCount += Time.deltaTime;
            UpdateStaticNameLabel();
        }
        UpdateJoyStick();

        // A positive value means a refresh is pending; the red points update once, on the frame
        // the countdown reaches zero.
        if (m_checkRedPointTime > 0)
        {
            m_checkRedPointTime -= Time.deltaTime;
            if (m_checkRedPointTime <= 0)
            {
                CheckRedPointImmediate();
            }
        }
    }


    /// <summary>
    /// Close-time cleanup: empties the per-second label list and lifts the click ban raised while
    /// the joystick was hidden.
    /// </summary>
    protected void CleanWindowDetial()
    {
        m_updatePerSecondList.Clear();

        // 没关闭界面时先关闭操作限制台
        fty.AddEventNow(EEventType.ForbidClickObject, false);
    }

    /// <summary>
    /// Raises the move event for the given id.
    /// </summary>
    protected void HandleNPCMove(int id)
    {
        EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE, id);
    }


	
    /// <summary>
    /// Once past the five-second window, static labels are refreshed only from here.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        UpdateStaticNameLabel();
    }

    /// <summary>
    /// Shows or hides the joystick when other windows open or close. The listed overlay windows,
    /// this window and the Lua main window are ignored; otherwise the current top window decides,
    /// so a different top window hides the stick and this window regaining the top shows it again.
    /// </summary>
    private void HandleWindowOpen(bool open, TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        // Opening or closing these overlay windows (the chat bars as in HandlePlayWindow's list), this
        // window itself or the Lua main window does not change joystick visibility.
        if (windowEnum == m_currentWindowEnum
            || luaWindowName == "main_ui_window"
            || windowEnum == TortaDorWindowEnum.err_tips_ui_window
            || windowEnum == TortaDorWindowEnum.juxianzhuang_chat_ui_window
            || windowEnum == TortaDorWindowEnum.main_chat_ui_window
            || windowEnum == TortaDorWindowEnum.message_ui_window
            || windowEnum == TortaDorWindowEnum.msgeverywhere_ui_window
            || windowEnum == TortaDorWindowEnum.guide_ui_window
            || windowEnum == TortaDorWindowEnum.fuben_saodang_ui_window
            || windowEnum == TortaDorWindowEnum.new_wabao_ui_window
            || windowEnum == TortaDorWindowEnum.country_map_render_texture_ui_window)
            return;
        var windowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if (windowRoot != null)
        {
            // A top window other than this one and not in the exempt list hides the joystick.
            if (windowRoot.m_currentWindowEnum != m_currentWindowEnum 
                && windowRoot.m_currentWindowEnum != TortaDorWindowEnum.new_weapon_get_ui_window
                && windowRoot.m_currentWindowEnum != TortaDorWindowEnum.task_collection_ui_window
                && windowRoot.m_currentWindowEnum != TortaDorWindowEnum.nav_tip_window
                && windowRoot.m_currentWindowEnum != TortaDorWindowEnum.new_wabao_ui_window)
            {
                ShowJoyStick(false);
            }
            else if (windowRoot.m_currentWindowEnum == m_currentWindowEnum 
                || (windowRoot.m_currentWindowEnum == TortaDorWindowEnum.nav_tip_window 
                || windowRoot.m_currentWindowEnum == TortaDorWindowEnum.task_collection_ui_window) && !open)
            {
                // Reached when this window is on top again, or when a nav tip or task collection
                // window on top is closing; the joystick is rebuilt first so its offset matches
                // the button again. A new weapon or new wabao top window, or a nav tip or task
                // collection window opening, changes nothing.
                InitJoyStick();
                ShowJoyStick(true);
            }    
        }
    }

    /// <summary>
    /// The "as" cast yields null for a wrong payload, and AddNameLabel then returns without doing
    /// anything.
    /// </summary>
    private void OnSelfEnterScene(EEventType eventId, object param1, object param2)
    {
        var so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnSelfLeaveScene(EEventType eventId, object param1, object param2)
    {
        var id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    void OnPetEnterScene(EEventType eventId, object param1, object param2)
    {
        var so = param1 as SceneObject;
        AddNameLabel(so);
    }

    void OnPetLeaveScene(EEventType eventId, object param1, object param2)
    {
        var id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    void OnPlayerEnterScene(EEventType eventId, object param1, object param2)
    {
        var so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnCollectionEnterScene(EEventType eventId, object param1, object param2)
    {
        // Unlike the other enter handlers this is a direct cast, so a payload that is not a
        // SceneObject throws instead of being ignored.
        AddNameLabel((SceneObject)param1);
    }

    /// <summary>
    /// Re-aims every non-self name label, static and dynamic, after the scene camera is restored,
    /// and places each task marker again, skipping labels whose object or transform is gone.
    /// </summary>
    private void OnSetSavedSceneCamera(EEventType eventId, object param1, object param2)
    {
        for (int i = 0; i < this.m_nameLabelList.Count; ++i)
        {
            SceneObjectLabel so = m_nameLabels[this.m_nameLabelList[i]];
            if (so.m_so == null || so.m_nameTrans == null)
                continue;
            if (so.m_so.SceneObjectType != SceneObjectType.Self)
                SetNameLabelDir(so.m_nameTrans.gameObject);
        }

        for (int i = 0; i < this.m_staticNameLabelList.Count; ++i)
        {
            SceneObjectLabel so = m_nameLabels[this.m_staticNameLabelList[i]];
            if (so.m_so == null || so.m_nameTrans == null)
                continue;
            if (so.m_so.SceneObjectType != SceneObjectType.Self)
                SetNameLabelDir(so.m_nameTrans.gameObject);
        }


        for (int i = 0; i < m_taskLabels.Count; ++i)
            SetTaskLabelPos(m_taskLabels.GetValue(i));
    }

    /// <summary>
    /// Changes only a label that exists and still has its transform; param2 is passed straight
    /// through to HideOrShowName.
    /// </summary>
    private void ShowOrHidenLabel(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        bool isHiden = (bool)param2;

        if (m_nameLabels.ContainsKey(so.GetID()))
        {
            if (m_nameLabels[so.GetID()].m_nameTrans == null)
                return;
            HideOrShowName(isHiden, m_nameLabels[so.GetID()]);
        }
    }

    /// <summary>
    /// Stores the global hide flag and applies it to each label whose object carries a
    /// CharacterController; task markers are then repositioned, which lifts them by 1000 while
    /// hidden.
    /// </summary>
    private void HidenAllLabel(EEventType eventId, object param1, object param2)
    {
        hideNames = (bool)param1;
        for (int i = 0; i < m_nameLabels.Count; ++i)
        {
            var label = m_nameLabels.GetValue(i);
            if (label == null)
                continue;

            var so = label.m_so;
            var trans = label.m_nameTrans;
            if (so == null)
                continue;
            // The controller is read from the object's own transform, not from a mount.
            var cc = so.transform.GetComponent<CharacterController>();
            if (cc == null)
                continue;

            SetCharacterNameLabel(so.transform, trans, cc, hideNames);
        }

        for (int i = 0; i < m_taskLabels.Count; ++i)
            SetTaskLabelPos(m_taskLabels.GetValue(i));
    }

    private void OnPlayerLeaveScene(EEventType eventId, object param1, object param2)
    {
        var id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    /// <summary>
    /// Every NPC gets a name label, but only NPCs not flagged static in param2 also get a task
    /// marker.
    /// </summary>
    private void OnNPCEnterScene(EEventType eventId, object param1, object param2)
    {
        var so = param1 as SceneObject;
        bool isStaticNpc = (bool)param2;
        AddNameLabel(so);

        if (isStaticNpc == false)
            AddNPCTaskLabel(so as SceneNPC);
    }

    /// <summary>
    /// Removes both the name label and any task marker for the id.
    /// </summary>
    private void OnNPCLeaveScene(EEventType eventId, object param1, object param2)
    {
        var id = (SceneObjectID)param1;
        DelNameUI(id);
        DelTaskLabel(id);
    }

	private void OnBuildingInit(EEventType eventId, object param1, object param2)
	{
		var so = (SceneObject)param1;
		AddNameLabel(so);
	}
    
    #region 彩票
    /// <summary>
    /// Opens the lottery window, first fetching draw and soul box data from the server when
    /// LotterySys says it is missing.
    /// </summary>
    private void HandleLotteryBtn()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.JubaogeSystem) == false)
        {
            return;
        }

        if (LotterySys.Instance.CheckNeedInitData())
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(
                        CS_CMD.CS_LOGIC_CMD_DRAW_INFO,
                        null,
                        (SCPackage msg) =>
                        {
                            // Only a zero errno stores the data and opens the window; on any other
                            // value nothing opens.
                            if (msg.head.errno == 0)
                            {
                                LotterySys.Instance.InitData(msg.body.drawInfo);
                                LotterySys.Instance.InitSoulBoxData(msg.body.casketInfo);
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_ui_window, true);
                            }
                        },
                        null,
                        true
                    );
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_ui_window, true);
        }
    }

    #endregion

    /// <summary>
    /// Static so it can open a store without a window instance. When the store needs data, a shop
    /// refresh request with ispay_update false is sent and the window opens only on success.
    /// </summary>
    public static void OpenStore(StoreSys.EnumStoreType enumStoreType)
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.Store) == false)
            return;

        if (StoreSys.Instance.CheckNeedInitData(enumStoreType))
        {
            CSPackageBody body = new CSPackageBody();
            body.ShopPayUpdateReq = new CSShopPayUpdateReq();
            body.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(enumStoreType);
            body.ShopPayUpdateReq.ispay_update = false;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(
                        CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA,
                        body,
                        (SCPackage msg) =>
                        {
                            if (msg.head.errno == 0)
                            {
                                StoreSys.Instance.InitData(enumStoreType, msg.body.ShopPayUpdateRsp.shop);
                                // The store type is passed as the window's integer state.
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)enumStoreType);
                            }
                        },
                        null,
                        true
                    );
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)enumStoreType);
        }
    }

    /// <summary>
    /// Creates or reuses the label object for a scene object and registers it through the
    /// two-argument overload; null input is ignored.
    /// </summary>
    public void AddNameLabel(SceneObject so)
    {
        if (so == null)
            return;

        SceneObjectLabel label = null;
        GameObject go = null;
        // Reuse path: the entry takes the new object, and a destroyed label transform is replaced
        // by a bare new GameObject without the prefab's children.
        if (m_nameLabels.TryGetValue(so.GetID(), out label))
        {
            label.m_so = so;
            if (label.m_nameTrans == null)
            {
                go = new GameObject();
                label.m_nameTrans = go.transform;
            }
            else
            {
                go = label.m_nameTrans.gameObject;
            }
        }
        else
        {
            // New labels exist only for the types listed; for any other type go stays null and
            // nothing is added.
            switch (so.SceneObjectType)
            {
                case SceneObjectType.Self:
                    // The self label comes straight from GetInstantiateAsset with this window as
                    // owner; other types go through GetLabelGameObject.
                    go = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "label_crown", RessStorgeType.RST_Never, false, this) as GameObject;
                    go.name = "label_selfname";
                    break;
                case SceneObjectType.Player:
                    go = GetLabelGameObject(RessType.RT_FightUIItem, "label_crown");
                    go.name = "label_playername";
                    break;
                case SceneObjectType.NPC:
                case SceneObjectType.Building:
                case SceneObjectType.Collection:
                    go = GetLabelGameObject(RessType.RT_FightUIItem, "label_crown");
                    go.name = "label_npcname";
                    // Label direction is set at creation only while the game is in GameState.
                    if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
                    {
                        SetNameLabelDir(go);
                    }
                    break;
            }
        }


        if (!NullUtil.IsNull(go))
        {
            // The label is lifted by NameHideHeight and renamed to type and rid, for example
            // Player_1234, replacing the name set above; the "Self" check in the overload relies
            // on this naming.
            go.transform.localPosition += NameHideHeight;
            go.name = so.SceneObjectType.ToString() + "_" + so.GetID().rid;

            AddNameLabel(so, go.transform);
        }
    }

    /// <summary>
    /// Only buildings and NPCs count as static; collections, players and self are dynamic. This
    /// choice decides which id list an object joins and whether it follows a mount.
    /// </summary>
    protected bool CheckIsStaticObject(SceneObject so)
    {
        if (so.SceneObjectType == SceneObjectType.Building
            || so.SceneObjectType == SceneObjectType.NPC)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Places, fills, parents and registers a label. Static objects are placed at their own
    /// transform; dynamic ones follow the mount and its head offset while mounted. Text is set
    /// before parenting, and the label is added to the dictionary, a list and the position table
    /// only when its id is new.
    /// </summary>
    private void AddNameLabel(SceneObject so, Transform trans)
    {
        SetActive(trans, true);

        var so_trans = so.transform;
        if (CheckIsStaticObject(so))
        {
            SetNameLabelPos(trans, so_trans, true);
        }
        else
        {
			// While mounted, the label follows the mount's transform and raises by the mount
			// table's headOffsetY, which stays 0 when the mount has no table data.
			var headOffsetY = 0;
			if(so.MountNow && so.MountSo != null)
			{
				so_trans = so.MountSo.transform;
				if(so.MountSo.m_data.m_tableData != null)
					headOffsetY = so.MountSo.m_data.m_tableData.headOffsetY;
			}

            SetNameLabelPos(trans, so_trans, false, null, false, headOffsetY);
        }

        SetNameLabelText(so, trans, true);

        // Labels face the fixed camera angles of the guild territory or the main city scene.
        trans.parent = m_nameRoot;
        if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
            trans.eulerAngles = SceneManager.Instance.GuildTerrioryNameCameraEular;
        else
            trans.eulerAngles = SceneManager.Instance.MainCityNameCameraEular;

		// The own label is found by its "Self_" name: it gets zero rotation, is remembered for the
		// VIP and title updates, and sits under the name root's parent instead of the name root;
		// it keeps the layer SetNameLabelText gave it.
		if(trans.name.Contains("Self"))
		{
			trans.eulerAngles = new Vector3(0f, 0f, 0f);
			m_selfNameTrans = trans;
    	    trans.parent = m_nameRoot.parent;
		}
		else
		{
			WindowRoot.SetLayer(trans.gameObject, m_nameRoot.gameObject.layer);
		}

        var id = so.GetID();

        // A new id joins the dictionary, exactly one list and the position table with the sentinel
        // position.
        if (!m_nameLabels.ContainsKey(id))
        {
			m_nameLabels.Add(id, new SceneObjectLabel(so, trans, null, so_trans.GetComponent<CharacterController>()));
            if (CheckIsStaticObject(so))
            {
                m_staticNameLabelList.Add(id);
            }
            else
            {
                m_nameLabelList.Add(id);
            }
            m_nameLabelPos.Add(id, new UnityEngine.Vector3(0, -10000, 0));
        }
        else
        {
			// A known id only refreshes its controller, taken from the mount when mounted.
			m_nameLabels[id].m_cc = so_trans.GetComponent<CharacterController>();
        }

        // Task item icons are added after registration because AddTaskItemsLabel reads the entry
        // just stored.
        AddTaskItemsLabel(so, trans);
    }

    /// <summary>
    /// Shows task item icons above a label, only in a country-border scene and only for the
    /// player's own object; the NPC case leaves the data null and returns.
    /// </summary>
    private void AddTaskItemsLabel(SceneObject so, Transform parent)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() == false)
        {
            return;
        }
        Transform root = GetTrans(parent, "information_top");
        List<TaskItemData> taskItemDatas = null;
        switch (so.SceneObjectType)
        {
            case SceneObjectType.NPC:
                break;

            case SceneObjectType.Self:
                taskItemDatas = TaskSys.Instance.GetTaskItemData();
                break;
        }

        if (taskItemDatas == null || taskItemDatas.Count <= 0)
        {
            return;
        }

        SceneObjectLabel label = m_nameLabels[so.GetID()];

        zenrelin.TaskItemID id = new zenrelin.TaskItemID();
        // Centres the icon row: with 3 items and a step of 44 the first x is 22 * (-2) = -44,
        // giving -44, 0 and 44.
        float positionX = m_taskItemScale.x * 0.5f * (-taskItemDatas.Count + 1);
        for (int i = 0; i < taskItemDatas.Count; ++i)
        {
            Transform itemTrans = GetTrans(root, "item" + taskItemDatas[i].type);
            if (itemTrans != null)
            {
                SetActive(itemTrans, true);

                itemTrans.localPosition = new Vector3(positionX, 0, 0);
                positionX += m_taskItemScale.x;

                id.type = taskItemDatas[i].type;
                id.quality = taskItemDatas[i].quality;
                var taskItem = ResourceSys.Instance.GetEntry<ResTaskItemsList>(id) as ResTaskItem;
                if (taskItem != null)
                {
                    LoadIcon(itemTrans, taskItem.icon);
                    // Each item type maps to one transform; an existing type's transform is
                    // replaced rather than added twice.
                    if (label.m_taskItemTrans.ContainsKey(id.type) == true)
                    {
                        label.m_taskItemTrans[id.type] = itemTrans;
                    }
                    else
                    {
                        label.m_taskItemTrans.Add(id.type, itemTrans);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a task marker for a dynamic NPC: a task_crown instance under the name root, scaled,
    /// turned to the scene angle and set to the label layer, then filled and placed.
    /// </summary>
    private void AddNPCTaskLabel(SceneNPC so)
    {
        if (so == null)
        {
            return;
        }

        // The NPC's rid is narrowed to int to look up its tasks.
        int npcID = (int)so.GetID().rid;

        GameObject go = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "task_crown", RessStorgeType.RST_Never, false, this) as GameObject;
        if (go != null)
        {
            go.name = "NPC_" + npcID + "_task_label";
            Transform label = go.transform;
            label.parent = m_nameRoot;
            // scaleConst is the value AdjustNameLabel loaded.
            label.localScale = new Vector3(scaleConst, scaleConst, scaleConst);
            if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
                label.eulerAngles = SceneManager.Instance.GuildTerrioryNameCameraEular;
            else
                label.eulerAngles = SceneManager.Instance.MainCityNameCameraEular;
            WindowRoot.SetLayer(go, m_nameRoot.gameObject.layer);

            Transform gantanhao = GetTrans(label, "gantanhao");
            Transform wenhao = GetTrans(label, "wenhao");

            // Without both marker children the method returns before the marker is registered.
            if (gantanhao == null || wenhao == null)
            {
                return;
            }

            NPCTaskLabel labelData = new NPCTaskLabel(so, label, gantanhao, wenhao);

            // An id already present has its entry replaced by the new marker.
            if (m_taskLabels.ContainsKey(so.GetID()) == false)
            {
                m_taskLabels.Add(so.GetID(), labelData);
            }
            else
            {
                m_taskLabels[so.GetID()] = labelData;
            }
            InitNPCTaskLabel(labelData, npcID);
            SetTaskLabelPos(labelData);
        }
    }

    /// <summary>
    /// Decides the marker state: a matching accepted main-line task of complete type 62 within the
    /// player's level shows the exclamation mark; otherwise a task to hand in shows the question
    /// mark, a task to accept shows the exclamation mark, and with none the whole marker hides.
    /// </summary>
    private void InitNPCTaskLabel(NPCTaskLabel labelData, int npcID)
    {
        // Ids above 100 are rounded down to a multiple of 100, so 305 becomes 300; 100 itself and
        // smaller ids are unchanged.
        if (npcID > 100)
        {
            npcID -= npcID % 100;
        }

        TaskStatus taskStatus = TaskSys.Instance.GetMainLine();
        if (taskStatus.m_state == TaskStateType.TST_Accepted
            && taskStatus.m_task.completeType == 62
            && taskStatus.m_task.npcID == npcID
            && taskStatus.m_task.maplevel <= CAccMgr.Instance.Level)
        {
            SetActive(labelData.m_taskLabelTrans.GetChild(0), true);
            SetActive(labelData.m_gantanhaoTrans, true);
            SetActive(labelData.m_wenhaoTrans, false);
        }
        else if (TaskSys.Instance.GetNeedCommitTaskInfoByNPC(npcID) != null)
        {
            SetActive(labelData.m_taskLabelTrans.GetChild(0), true);
            SetActive(labelData.m_gantanhaoTrans, false);
            SetActive(labelData.m_wenhaoTrans, true);
        }
        else if (TaskSys.Instance.GetCanAcceptTaskInfoByNPC(npcID) != null)
        {
            SetActive(labelData.m_taskLabelTrans.GetChild(0), true);
            SetActive(labelData.m_gantanhaoTrans, true);
            SetActive(labelData.m_wenhaoTrans, false);
        }
        else
        {
            SetActive(labelData.m_taskLabelTrans.GetChild(0), false);
        }
    }

    /// <summary>
    /// Removes the marker entry first and then destroys its object at once; unknown ids are
    /// ignored.
    /// </summary>
    private void DelTaskLabel(SceneObjectID id)
    {
        if (m_taskLabels.ContainsKey(id) == false)
            return;
        var label = m_taskLabels[id];
        m_taskLabels.Remove(id);
        if (label.m_taskLabelTrans != null)
        {
            UnityEngine.Object.DestroyImmediate(label.m_taskLabelTrans.gameObject);
        }
    }

    /// <summary>
    /// Puts a marker above its NPC at the controller height times the object's y scale, for example
    /// height 2 and scale 1.5 gives 3 units, or 1000 units up while names are hidden; it turns to
    /// face the label camera and does nothing before that camera exists.
    /// </summary>
    private void SetTaskLabelPos(NPCTaskLabel labelData)
    {
        if (m_nameLabelCam == null || labelData.m_so == null)
            return;

        Transform t = labelData.m_so.transform;

        float height = 0;
        if (hideNames)
            height = 1000;
        else
            height = labelData.m_cc.height * t.localScale.y;

        labelData.m_taskLabelTrans.position = t.position + new UnityEngine.Vector3(0f, height, 0f);
        labelData.m_taskLabelTrans.eulerAngles = m_nameLabelCam.eulerAngles;
    }

    /// <summary>
    /// Updates one marker from a task state change. Ids of 100 and above get the player's country
    /// added before lookup, so NPC 300 in country 2 is looked up as 302, which InitNPCTaskLabel
    /// later rounds back to 300 in the default case.
    /// </summary>
    private void UpdateNPCTaskLabel(EEventType eventId, object p1, object p2)
    {
        int npcID = (int)p1;
        TaskStateType curTaskState = (TaskStateType)p2;
        if (npcID >= 100)
        {
            npcID += CCountrySys.Instance.m_countryInfo.m_country;
        }

        // The key uses the OtherNPC id type, so only markers registered under that type match.
        SceneObjectID id = new SceneObjectID();
        id.type = SceneObjectIDType.OtherNPC;
        id.rid = npcID;

        if (m_taskLabels.TryGetValue(id, out NPCTaskLabel label))
        {
            // Unaccepted shows the exclamation mark and finished shows the question mark; every
            // other state recomputes from TaskSys.
            switch (curTaskState)
            {
                case TaskStateType.TST_Unaccept:
                    SetActive(label.m_taskLabelTrans.GetChild(0), true);
                    SetActive(label.m_gantanhaoTrans, true);
                    SetActive(label.m_wenhaoTrans, false);
                    break;
                case TaskStateType.TST_Finished:
                    SetActive(label.m_taskLabelTrans.GetChild(0), true);
                    SetActive(label.m_gantanhaoTrans, false);
                    SetActive(label.m_wenhaoTrans, true);
                    break;
                default:
                    InitNPCTaskLabel(label, npcID);
                    break;
            }
        }
    }

    /// <summary>
    /// Recomputes every marker from TaskSys, using each key's rid as the NPC id.
    /// </summary>
    private void UpdateAllNPCTaskLabel(EEventType eventId, object p1, object p2)
    {
        for (int i = 0; i < m_taskLabels.Count; i++)
        {
            InitNPCTaskLabel(m_taskLabels.GetValue(i), (int)m_taskLabels.GetKey(i).rid);
        }
    }

    /// <summary>
    /// Applies one task item change to a label: quality 0 or below hides and drops the icon, a
    /// positive quality loads its icon and adds it, and the row is re-centred only when the count
    /// changed.
    /// </summary>
    private void UpdateTaskItem(EEventType eventId, object p1, object p2)
    {
        SceneObjectLabel label = null;
        if (m_nameLabels.TryGetValue((SceneObjectID)p1, out label))
        {
            if (label.m_taskItemTrans == null)
                return;
            TaskItemData data = (TaskItemData)p2;
            Transform root = GetTrans(label.m_nameTrans, "information_top");
            Transform item = GetTrans(root, "item" + data.type);

            // The count before the change decides whether the row needs laying out again.
            int preCount = label.m_taskItemTrans.Count;

            if (data.quality <= 0)
            {
                SetActive(item, false);
                label.m_taskItemTrans.Remove(data.type);
            }
            else
            {
                SetActive(item, true);
                zenrelin.TaskItemID id = new zenrelin.TaskItemID();
                id.type = data.type;
                id.quality = data.quality;
                zenrelin.ResTaskItem taskItem = ResourceSys.Instance.GetEntry<zenrelin.ResTaskItemsList>(id) as zenrelin.ResTaskItem;
                LoadIcon(item, taskItem.icon);

                if (label.m_taskItemTrans.ContainsKey(data.type) == false)
                {
                    label.m_taskItemTrans.Add(data.type, item);
                }
            }

            // Same centring as AddTaskItemsLabel: going from 1 to 2 items places them at -22 and
            // 22 with the step of 44.
            if (label.m_taskItemTrans.Count > 0 && preCount != label.m_taskItemTrans.Count)
            {
                float positionX = m_taskItemScale.x * 0.5f * (-label.m_taskItemTrans.Count + 1);
                foreach (var kv in label.m_taskItemTrans)
                {
                    kv.Value.localPosition = new Vector3(positionX, 0, 0);
                    positionX += m_taskItemScale.x;
                }
            }
        }
    }

    /// <summary>
    /// Always returns null; for an NPC it only calls GetSys first.
    /// </summary>
    private Transform AddMoreLabel(SceneObject so, Transform parent)
    {
        switch (so.SceneObjectType)
        {
            case SceneObjectType.NPC:
                (so as SceneNPC).GetSys();
                break;
            case SceneObjectType.Player:
            case SceneObjectType.Self:
                break;
        }
        return null;
    }
	
	//Hide
	void HideOrShowName(bool show)
	{
	    // Applies the flag to every entry of m_nameLabels through the base overload that takes the
	    // dictionary.
	    HideOrShowName(show, m_nameLabels);
	}
	
    //    create text
    public void SetNameLabelText(SceneObject so, Transform trans, bool needUpdatePos)
    {
        // Builds label text by type: NPCs and collections in blue, buildings in green, players and
        // self with level and country through GetPlayerNameText plus a coloured guild name; -1 and
        // null fill the arguments a type does not use.
        string name = so.GetName();
        if (so.SceneObjectType == SceneObjectType.NPC)
        {
            SetNameTitle(trans, "<color=#48b4f2>" + name + "</color>"
            , -1, -1, null, -1, -1, -1, needUpdatePos, so.GetID().rid, 0, null, false);
        }
        else if (so.SceneObjectType == SceneObjectType.Building)//建筑物颜色
        {
			SetNameTitle(trans, "<color=#06ff00>" + name + "</color>"
                , -1
                , -1
                , null
                , -1
                , -1
              , -1
                , needUpdatePos
                , so.GetID().rid
                , 0
                , null
                , false
                );
        }
        else if (so.SceneObjectType == SceneObjectType.Player)
        {
            string guildName = so.GetGuildName();
            if (guildName != null && !guildName.Equals(""))
            {
                // Substring(1, 6) takes the six hex digits out of the bracketed form, so
                // "[48b4f2]" becomes "48b4f2" and the guild name is wrapped as
                // <color=#48b4f2>name</color>.
                string colorString2 = "[48b4f2]";
                colorString2 = colorString2.Substring(1, 6);
                guildName = TortaDorString.LinkString("<color=#", colorString2, ">", guildName, "</color>");
            }

            name = GetPlayerNameText(name, so.GetCountry(), so.GetID().rid, so.GetLevel());

            SetNameTitle(trans, name, so.GetCountry(),
                          so.GetVipLevel(), guildName, so.GetTitleID(), so.GetCountryJob(), -1, needUpdatePos, so.GetID().rid, 0, null, false);
        }
        else if (so.SceneObjectType == SceneObjectType.Collection)
        {
            SetNameTitle(trans, "<color=#48b4f2>" + name + "</color>"
            , -1, -1, null, -1, -1, -1, needUpdatePos, so.GetID().rid, 0, null, false);
        }
        else
        {
			// The remaining branch covers self and any type not matched above; only self is moved
			// to the window camera's layer.
			string guildName = so.GetGuildName();
			if (so.SceneObjectType == SceneObjectType.Self)
			{
				NGUITools.SetLayer(trans.gameObject, m_cameraStruct.m_layer);
			}

            if (guildName != null && !guildName.Equals(""))
            {
                string colorString = "[48b4f2]";
                colorString = colorString.Substring(1, 6);
                guildName = TortaDorString.LinkString("<color=#", colorString, ">", guildName, "</color>");
            }

            name = GetPlayerNameText(name, so.GetCountry(), so.GetID().rid, so.GetLevel());

            // The last argument is true only when the object's rid equals the account's own RID.
            SetNameTitle(trans, name, so.GetCountry(),
                          so.GetVipLevel(), guildName, so.GetTitleID(), so.GetCountryJob(), -1, needUpdatePos, so.GetID().rid, 0, null, so.GetID().rid == CAccMgr.Instance.RID);
        }
    }
	

    /// <summary>
    /// Copies the current guild name into the player's own data, then rebuilds the own label text
    /// if the label exists; the object must be a SceneSelf for the casts to hold.
    /// </summary>
    public void UpdateMyNameLabel()
    {
        SceneObject so = SceneManager.Instance.GetMySceneObject();
        if (so != null)
        {
            if (GuildSys.Instance.getGuildInfo() != null)
                ((SceneSelf)so).SelfData.m_guildName = GuildSys.Instance.getGuildInfo().name;
            else
                ((SceneSelf)so).SelfData.m_guildName = "";

            SceneObjectLabel label = null;
            if (m_nameLabels.TryGetValue(so.GetID(), out label))
            {
                label.m_so = so;
                if (label.m_nameTrans != null)
                {
                    SetNameLabelText(so, label.m_nameTrans, true);
                }
            }
        }
    }

    /// <summary>
    /// Shows the VIP level on the own label. The first time the level node appears, the name moves
    /// right by half the badge width, for example a 60 wide badge shifts it by 30; an empty
    /// background icon hides the badge.
    /// </summary>
    public void UpdateVipLevel()
    {
        int vipLevel = VipSys.Instance.GetVipLv();
        var entry = ResourceSys.Instance.GetEntry<ResVIPList>(vipLevel) as VIP;

        if (m_selfNameTrans != null)
        {
            Transform levelTrans = GetTrans(m_selfNameTrans, "level");
            if (levelTrans.gameObject.activeSelf == false)
            {
                SetActive(levelTrans, true);
                SetLabel(GetTrans(levelTrans, "num"), "V" + vipLevel);
                int width = GetTrans(levelTrans, "bg").GetComponent<UISprite>().width / 2;
                GetTrans(m_selfNameTrans, "uname").localPosition = local + new UnityEngine.Vector3(width,0f,0f);
            }
            else
            {
                SetLabel(GetTrans(levelTrans, "num"), "V" + vipLevel);
            }

            if (entry.vipBGicon != "")
            {
                SetActive(GetTrans(levelTrans, "bg"), true);
                SetSprite(GetTrans(levelTrans, "bg"), entry.vipBGicon);
            }
            else
            {
                SetActive(GetTrans(levelTrans, "bg"), false);
            }
        }
    }

    /// <summary>
    /// Shows the equipped title unless the title system hides titles, and hides the node when no
    /// title is equipped; the whole own label text is then rebuilt.
    /// </summary>
    public void UpdateTitle()
    {
        if (m_selfNameTrans != null)
        {
            var title = CPlayerTitleSys.Instance.GetCurEquipTitle();
            var titleNameObj = GetTrans(m_selfNameTrans, "title");
            if (title != null)
            {
                SetActive(titleNameObj, !CPlayerTitleSys.Instance.m_hideShowTitle);
                CPlayerTitleSys.SetTitleMeshText(titleNameObj, title.m_resData);
            }
            else
            {
                SetActive(titleNameObj, false);
            }
           
            UpdateMyNameLabel();
        }       
    }

    //delete label
    public void DelNameUI(SceneObjectID id)
    {
        // Unknown ids are ignored, so a repeated leave event is harmless.
        if (!m_nameLabels.ContainsKey(id))
            return;
        var label = m_nameLabels[id];
        m_nameLabels.Remove(id);
        // The list is chosen from the stored object's type, matching how AddNameLabel picked it.
        if (CheckIsStaticObject(label.m_so))
        {
            m_staticNameLabelList.Remove(id);
        }
        else
        {
            m_nameLabelList.Remove(id);
        }
        m_nameLabelPos.Remove(id);
        if (!NullUtil.IsNull(label.m_nameTrans))
        {
            SetActive(label.m_nameTrans, false);
            // DestroyImmediate removes the object at once, so nothing later this frame sees it.
            UnityEngine.Object.DestroyImmediate(label.m_nameTrans.gameObject);
        }
    }
	
    /// <summary>
    /// Moves dynamic labels after their objects, but only for objects whose followed position
    /// changed since the last placement; nothing runs while any full-screen window is open.
    /// </summary>
    public void UpdateNameLabel()
    {
        if (WindowRoot.m_fullWindowNum.Count > 0)
        {
            return;
        }

        for (int i = 0; i < m_nameLabelList.Count; ++i)
        {
            SceneObjectLabel so = m_nameLabels[m_nameLabelList[i]];
            if (so.m_so == null || so.m_nameTrans == null)
                continue;
            var trans = so.m_so.transform;
			var headOffsetY = 0;
			// While mounted, the mount's transform and head offset are followed, as in
			// AddNameLabel.
			if(so.m_so.MountNow && so.m_so.MountSo != null)
			{
				trans = so.m_so.MountSo.transform;
				if(so.m_so.MountSo.m_data.m_tableData != null)
					headOffsetY = so.m_so.MountSo.m_data.m_tableData.headOffsetY;
			}
            // The comparison uses the stored position of the followed transform, so a still object
            // costs no placement work.
            if (!object.Equals(m_nameLabelPos[m_nameLabelList[i]],trans.localPosition))
            {
		//scaling
		if(so.m_so.SceneObjectType != SceneObjectType.Self)
		{
				 
			// Within 11 units of the label camera the scale shrinks linearly, 6 * dist / 11, so
			// 5.5 units gives 3; farther labels keep their scale. The distance uses the stored
			// position, the one from the last placement.
			float dist = Vector3.Distance(m_nameLabelCam.position, m_nameLabelPos[m_nameLabelList[i]]);
			if(dist < 11f)
				so.m_nameTrans.localScale =  Vector3.one * 6f * (dist / 11f);
		}
                if (so.m_so.SceneObjectType != SceneObjectType.Self)
                    SetNameLabelDir(so.m_nameTrans.gameObject);
                if (so.m_so.SceneObjectType == SceneObjectType.Building
                    || so.m_so.SceneObjectType == SceneObjectType.NPC)
                {
                    if (so.m_so.GetID().rid == 7 || so.m_so.GetID().rid == 8)  // 水晶
                    {
                        SetNameLabelPos(so.m_nameTrans, trans, false, so.m_cc);
                    }
                    else
                    {
                        SetNameLabelPos(so.m_nameTrans, trans, true, so.m_cc);
                        if (m_taskLabels.TryGetValue(so.m_so.GetID(), out NPCTaskLabel taskLabelData))
                        {
                            SetTaskLabelPos(taskLabelData);
                        }
                    }
                }
                else
                {
					// Dynamic placement passes the controller and the mount's head offset.
					SetNameLabelPos(so.m_nameTrans, trans, false, so.m_cc, false, headOffsetY);
                }
                // Storing the new position stops the label from being placed again until the
                // object moves.
                m_nameLabelPos[m_nameLabelList[i]] = trans.localPosition;
            }
        }
    }

    /// <summary>
    /// Static counterpart of UpdateNameLabel; it also stops while a full-screen window is open and
    /// follows the object's own transform, never a mount.
    /// </summary>
    public void UpdateStaticNameLabel()
    {
        if (WindowRoot.m_fullWindowNum.Count > 0)
        {
            return;
        }

        for (int i = 0; i < m_staticNameLabelList.Count; ++i)
        {
            SceneObjectLabel so = m_nameLabels[m_staticNameLabelList[i]];
            if (so.m_so == null || so.m_nameTrans == null)
                continue;

//scaling
		if(so.m_so.SceneObjectType != SceneObjectType.Self)
		{				 
			// Unlike the dynamic loop, the distance scaling here runs on every call, moved or not.
			float dist = Vector3.Distance(m_nameLabelCam.position, m_nameLabelPos[m_staticNameLabelList[i]]);
			if(dist < 11f)
				so.m_nameTrans.localScale =  Vector3.one * 6f * (dist / 11f);
		}			
            if (!object.Equals(m_nameLabelPos[m_staticNameLabelList[i]],so.m_so.transform.localPosition))
            {
                if (so.m_so.SceneObjectType != SceneObjectType.Self)
                    SetNameLabelDir(so.m_nameTrans.gameObject);
                // These two ids are placed without the static flag and never move a task marker.
                if (so.m_so.GetID().rid == 7 || so.m_so.GetID().rid == 8)  // 水晶
                {
					SetNameLabelPos(so.m_nameTrans, so.m_so.transform, false, so.m_cc);
                }
                else
                {
                    SetNameLabelPos(so.m_nameTrans, so.m_so.transform, true, so.m_cc);
					
                    if (m_taskLabels.TryGetValue(so.m_so.GetID(), out NPCTaskLabel taskLabelData))
                    {
                        SetTaskLabelPos(taskLabelData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The Lua callbacks are cleared before the label tables; the label camera object is not
    /// destroyed here, only the reference dropped.
    /// </summary>
    private void OnDestroy()
    {
        // 一定要写在最上面
        m_luaCallBackMgr.ClearCallBack();
        m_nameLabels.Clear();
        m_nameLabelList.Clear();
        m_staticNameLabelList.Clear();
        m_nameLabelPos.Clear();
        m_taskLabels.Clear();
        m_nameLabelCam = null;

        base.OnDestroy();
    }

	/// <summary>
	/// Dragging is handled wholly by the Lua part; the base implementation is not called.
	/// </summary>
	public override void SetScrollViewCanDrag(bool canDrag)
    {
        m_windowBaseLua.SetScrollViewCanDrag(canDrag);
    }

    /// <summary>
    /// A press on a button that CheckBtnCanClick rejects reaches neither the base class nor Lua;
    /// releases below are always forwarded.
    /// </summary>
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        if (CheckBtnCanClick(pressObj.m_GameObject) == false)
        {
            return;
        }

        base.HandleWidgetPressed(pressObj);

        m_windowBaseLua.SendWidgetPress(pressObj.m_GameObject, pressObj.m_IsPressed);
    }

    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);

        m_windowBaseLua.SendWidgetRelease(pressObj.m_GameObject, pressObj.m_IsPressed);
    }

    #region lua call back
    private bool CheckCanClick()
    {
        return NewPlayerGuideSys.Instance.CheckCanClickMainCityBuilding("");
    }
    #endregion

    #region lua call c#
    /// <summary>
    /// Entry points for the Lua part to reach the base click handlers without going through this
    /// class's override, which would forward the click to Lua again.
    /// </summary>
    public void BaseHandleWidgetClick(GameObject gb)
    {
        base.BaseHandleWidgetClick(gb);
    }

    /// <summary>
    /// Calls TopBarRoot's handler directly, skipping this class's button switch and Lua forwarding.
    /// </summary>
    public void TopBarHandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
    }
    #endregion
	
	protected void ShowBothSide(bool left, bool right) 
	{
        SetActive(GetTrans("Left_label"), left);
        SetActive(GetTrans("Right_label"), right);
	}

    /// <summary>
    /// Runs the base window set-up and, outside the juxianzhuang window, puts the top bar panel at
    /// depth 0.
    /// </summary>
    public void TopBarCreateWindow()
    {
        base.CreateWindow();
        if (m_currentWindowEnum != TortaDorWindowEnum.juxianzhuang_ui_window)
        {
            GetTrans("topBarRoot").GetComponent<UIPanel>().depth = 0;
        }
    }

    /// <summary>
    /// A negative value means no refresh is pending.
    /// </summary>
    float m_checkRedPointTime = -1;
    /// <summary>
    /// Only an idle timer starts the one-second countdown, so several requests within that second,
    /// for example three level-up events, produce a single refresh.
    /// </summary>
    protected void CheckRedPoint()
    {
        if (m_checkRedPointTime < 0)
        {
            m_checkRedPointTime = 1;
        }
    }


    /// <summary>
    /// Re-evaluates every menu red point from its system; with onlyCombat true only the bag point
    /// is refreshed. A DradeRaZhuangWindow also runs the combat hook.
    /// </summary>
    protected void CheckRedPointImmediate(bool onlyCombat = false)
    {
        if (onlyCombat == false)
        {
            // One role check drives both the player button point and the bag point.
            bool rol培养RedPoint = EquipSys.Instance.CheckRoleRedPoint();
            SetActive(m_playerRedPoint1, rol培养RedPoint);
            SetActive(m_playerRedPoint2, rol培养RedPoint);
            SetActive(m_skillRedPoint, PSkillSys.Instance.shouldShowMainCitySkillRedPoint());
            SetActive(m_gemRedPoint, CFuWenSys.Instance.CheckRedPoint());
            SetActive(m_constellationRedPoint, ConstellationSys.Instance.IsLvupble());
            SetActive(m_cardRedPoint, CCardSys.Instance.CheckHasQuest());
            SetActive(m_fubenRedPoint, CFuBenSys.Instance.isCanOpenBox());
            CheckDailyRedPoint();
            SetActive(m_guildRedPoint, GuildSys.Instance.CheckGuildRedPoint());
            SetActive(m_peerageRedPoint, CCountrySys.Instance.CheckCountryPeerageRedPoint());
            SetActive(m_countryRedPoint, CCountrySys.Instance.CheckCountryRedPoint());
            SetActive(m_zhenfaRedPoint, PhalanxSys.Instance.CheckRedPoint());
            SetActive(m_downloadRedPoint, DownLoadSys.Instance.CheckCanGetDownloadAward());
            SetActive(m_pvpRedPoint, GameRoot.GetGameSystem<PVPSys>().IsAvailable());

            if (this is DradeRaZhuangWindow)
                CheckRedPointInCombat();
        }
        else
        {
            SetActive(m_playerRedPoint2, EquipSys.Instance.CheckRoleRedPoint());
        }
    }

    /// <summary>
    /// Empty hook called from CheckRedPointImmediate only for a DradeRaZhuangWindow.
    /// </summary>
    protected virtual void CheckRedPointInCombat() { }

    /// <summary>
    /// The guild activity point is set only when the player has a guild id but no guild info is
    /// loaded; the daily activity point is always set.
    /// </summary>
    private void CheckDailyRedPoint()
    {
        if (GuildSys.Instance.GetSelfGuildID() > 0 && GuildSys.Instance.getGuildInfo() == null)
        {
            SetActive(m_dailyRedPoint1, DailySys.Instance.CheckDailyRedPoint());
        }

        SetActive(m_dailyRedPoint2, DailySys.Instance.ShowDailyBtnRedPoint());
    }

    /// <summary>
    /// Regaining focus re-syncs the label camera with the main camera.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        SetCamera();
    }

    /// <summary>
    /// The mount button shows once the player's level reaches the level for condition 37 and hides
    /// in team fuben; its icons follow whether the player is mounted.
    /// </summary>
    protected void SetMountBtn()
    {
        Transform mountBtn = GetTrans("mount_btn");
        bool showMountBtn = CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(37);
        showMountBtn &= !RealTimePVPSys.Instance.CheckIsTeamFuben();
        SetActive(mountBtn, showMountBtn);
        SetActive(GetTrans(mountBtn, "ico_down"), MountSys.Instance.m_selfOnMount);
        SetActive(GetTrans(mountBtn, "ico_up"), !MountSys.Instance.m_selfOnMount);
    }

    protected void HandleMountBtnClick()
    {
        MountSys.Instance.HandleMountBtnClick();
    }

    # region joyStick
    /// <summary>
    /// Silently does nothing until InitJoyStick has found the joystick component.
    /// </summary>
    protected void EnableJoyStick(bool enable)
    {
        if (m_joyStick == null)
        {
            return;
        }

        m_joyStick.enable = enable;
    }

    /// <summary>
    /// Set when UpdateJoyStick hid the joystick, so it restores only what it hid itself.
    /// </summary>
    private bool m_setJS = false;
    /// <summary>
    /// Each frame: a new wabao window on top, as GetCurWindowRoot reports it when called with the
    /// guide and cover window enums, forces the stick on and enabled; a cover window, or a shown
    /// guide while another window or a nav tip is on top, hides it; otherwise a stick this method
    /// hid is shown again.
    /// </summary>
    protected void UpdateJoyStick()
    {
        var windowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot(TortaDorWindowEnum.guide_ui_window, TortaDorWindowEnum.cover_ui_window);
        if (windowRoot != null && windowRoot.m_currentWindowEnum == TortaDorWindowEnum.new_wabao_ui_window)
        {
            SetActive(m_js, true);
            EnableJoyStick(true);
        }
        else if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.cover_ui_window) 
            || (windowRoot != null && windowRoot.m_currentWindowEnum != m_currentWindowEnum && NewPlayerGuideSys.Instance.IsExecutingGuide() && NewPlayerGuideSys.Instance.IsShowGuideWindow())
            || (windowRoot != null && windowRoot.m_currentWindowEnum == TortaDorWindowEnum.nav_tip_window && NewPlayerGuideSys.Instance.IsExecutingGuide() && NewPlayerGuideSys.Instance.IsShowGuideWindow()))
        {
            SetActive(m_js, false);
            m_setJS = true;
        }
        else if (m_setJS == true)
        {
            SetActive(m_js, true);
            m_setJS = false;
        }        
    }

    /// <summary>
    /// Shows or hides the joystick with its input, and bans clicks on scene objects while it is
    /// hidden.
    /// </summary>
    protected void ShowJoyStick(bool show)
    {
        if (m_js == null)
            return;

        SetActive(m_js, show);
        EnableJoyStick(show);
        EventSys.Instance.AddEventNow(EEventType.ForbidClickObject, !show);

        if (EasyJoystick.On_JoystickTouchUp != null)
        {
            if (show == false)
            {
                // When hiding, a synthetic touch-up for "Move Joystick" is sent once, only if the
                // player is not nav moving or road finding, so a held stick stops steering;
                // m_touchUpJS keeps it from repeating until the stick is shown.
                if (m_touchUpJS == false && SceneManager.Instance.IsSelfNavMove() == false && SceneManager.Instance.SelfNavData == null && GoalMgrSys.IsNavRoadFind == false)
                {
                    MovingJoystick move = new MovingJoystick();

                    move.joystickName = "Move Joystick";
                    EasyJoystick.On_JoystickTouchUp.Invoke(move);
                    m_touchUpJS = true;
                }
            }
            else
            {
                m_touchUpJS = false;
            }
        }
    }

    private bool m_touchUpJS = false;
    /// <summary>
    /// Finds the joystick component and sizes the virtual screen on first use, then on every call
    /// resets the touch colour, places the stick at the on-screen button and clears the direction
    /// arrows.
    /// </summary>
    protected void InitJoyStick()
    {
        VirtualScreen vs = null;

        Transform joystickBtn = TortaDorUITools.GetTrans(GetTrans("joystickBtn"), "btn_bg");
        if (joystickBtn != null)
        {
            joystickBtn.GetComponent<UISprite>().alpha = 0.5f;
        }

        if (m_joyStick == null)
        {
            m_joyStick = m_js.GetComponent<EasyJoystick>();

            vs = GetTrans("virtualScreen").GetComponent<VirtualScreen>();
            vs.virtualHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
            // Keeps the screen aspect: 1920x1080 with a virtual height of 720 gives a virtual
            // width of 1280.
            vs.virtualWidth = Screen.width * 1f / Screen.height * vs.virtualHeight;
        }

        m_joyStick.touchColor = new Color(1.0f, 1.0f, 1.0f, 0.7f);
        
        var targetPos = Vector2.zero;
        targetPos.x = GetTrans("joystickBtn").localPosition.x + GetTrans("joystickBtn").parent.localPosition.x;
        // The y offset is measured down from the top: with a screen height of 720 and a button at
        // 100 inside a parent at 50, it is 720 - 150 = 570.
        targetPos.y = TortaDorWindowMgr.Instance.GetScreenHeight() - (GetTrans("joystickBtn").localPosition.y + GetTrans("joystickBtn").parent.localPosition.y); ;
        m_joyStick.JoystickPositionOffset = targetPos;

        HandleJoyStickDir(0, 0);
    }

    /// <summary>
    /// Type 0 dims the button and stick touch colour, type 1 makes them opaque; other values change
    /// nothing.
    /// </summary>
    private void HandleJoyStickAlpha(int type)
    {
        Transform joystickBtn = TortaDorUITools.GetTrans(GetTrans("joystickBtn"), "btn_bg");
        if (type == 0)
        {
            if (joystickBtn != null)
            {
                joystickBtn.GetComponent<UISprite>().alpha = 0.5f;
            }
            m_joyStick.touchColor = new Color(1, 1, 1, 0.7f);
        }
        else if (type == 1)
        {
            if (joystickBtn != null)
            {
                joystickBtn.GetComponent<UISprite>().alpha = 1.0f;
            }
            m_joyStick.touchColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }        
    }

    /// <summary>
    /// Maps input to one of eight 45 degree arrows: yaw / 45 + 0.5, truncated, modulo 8. x = 1, y =
    /// 0 looks along -x, yaw 270, index 6; y = 1 gives yaw 180, index 4; a yaw of 350 gives 8,
    /// which wraps to 0. Zero input gives -1.
    /// </summary>
    private void HandleJoyStickDir(float x, float y)
    {
        Transform dirTrans = GetTrans("dirRoot");
        int ret = -1;
        if (x == 0 && y == 0)
        {
            ret = -1;
        }
        else
        {
            ret = (int)(Quaternion.LookRotation(new Vector3(-x, 0, -y)).eulerAngles.y / 45f + 0.5) % 8;
        }

        SetDir(dirTrans, ret);
    }

    /// <summary>
    /// Activates only the child whose name equals the index, so -1 hides every arrow unless a child
    /// is named "-1".
    /// </summary>
    private void SetDir(Transform rootTrans, int index)
    {
        for (int i = 0; i < rootTrans.childCount; ++i)
        {
            var trans = rootTrans.GetChild(i);
            if (trans.name == index.ToString())
            {
                SetActive(trans, true);
            }
            else
            {
                SetActive(trans, false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Creates the callback manager, attaches or reuses the WindowBaseLua component and loads
    /// main_ui_window with this window as its owner; CreateWindow calls it once, before the Lua
    /// part's first use.
    /// </summary>
    public void InitLua()
    {
        var luaName = "main_ui_window";
        m_luaCallBackMgr = new CLuaCallBackMgr();
        m_windowBaseLua = gameObject.GetOrAddComponent<WindowBaseLua>();
        m_windowBaseLua.InitLuaFile(luaName, this);
        m_luaWindowName = luaName;
    }
}
