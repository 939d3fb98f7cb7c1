/*
 * Runs the in-battle HUD window. It shows the hero's and the boss's HP, overhead bars, flags and
 * bubbles for creatures, damage and pickup popups, the level clock, the dungeon star conditions,
 * the chat line, and the panels for world boss, guild war and team dungeon fights. Nearly all of
 * its state lives on a CombatUIControl that CreateWindow builds, and most private properties only
 * forward to that object, so CreateWindow must run before any of them is read. CreateWindow also
 * subscribes the event handlers that drive most changes, and InitWindow(true) picks a layout and
 * calls InitWindowDetail to rebuild the screen. Update then refreshes timers, positions and
 * animations every frame, with the controller's own Update running after the window-side steps.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UnityEngine;
using tortador;
using zenrelin;


/// <summary>
/// Extends WindowRoot, whose helpers (GetTrans lookups by node name, SetActive, SetLabel,
/// SetFillSprite and the camera struct) are used everywhere below. Most fields that look like plain
/// members are properties that read and write the shared CombatUIControl instead.
/// </summary>
public class HandlePlayWindow : WindowRoot
{
    /// <summary>
    /// Set from the open argument on every InitWindow call. When InitWindow(true) closes itself
    /// because the game state doesn't fit, the nested call leaves this false. The InputController
    /// handler checks it, so controller input is ignored while the window is closed.
    /// </summary>
    private bool m_open = false;
    /// <summary>
    /// Backing field that CreateWindow fills with a new CombatUIControl. Every forwarding property
    /// below dereferences it without a null check, so reading one before CreateWindow has run
    /// throws a NullReferenceException.
    /// </summary>
    private CombatUIControl _m_UICtrl;
    public CombatUIControl m_UICtrl
    {
        get
        {
            return _m_UICtrl;
        }
        set
        {
            _m_UICtrl = value;
        }
    }

    private const string m_residualBlood = "ResidualBlood";

    /// <summary>
    /// Kept on the controller. InitWindow stores its state argument here. InitWindowDetail and the
    /// WorldBossActivityBegin handler branch on it: 1 runs the world boss setup, 2 the guild
    /// attack-city setup, and any other value the default pause/exit button layout.
    /// </summary>
    private int m_currentState
    {
        get
        {
            return m_UICtrl.m_currentState;
        }
        set
        {
            m_UICtrl.m_currentState = value;
        }
    }

    private bool m_isComboLeave
    {
        get
        {
            return m_UICtrl.m_isComboLeave;
        }
        set
        {
            m_UICtrl.m_isComboLeave = value;
        }
    }

    private Transform chat_root
    {
        get
        {
            return m_UICtrl.chat_root;
        }
        set
        {
            m_UICtrl.chat_root = value;
        }
    }

    private Transform chat_item
    {
        get
        {
            return m_UICtrl.chat_item;
        }
        set
        {
            m_UICtrl.chat_item = value;
        }
    }

    private bool m_hasInitBossRoot
    {
        get
        {
            return m_UICtrl.m_hasInitBossRoot;
        }
        set
        {
            m_UICtrl.m_hasInitBossRoot = value;
        }
    }

    private bool m_isInAutoAttack
    {
        get
        {
            return m_UICtrl.m_isInAutoAttack;
        }
        set
        {
            m_UICtrl.m_isInAutoAttack = value;
        }
    }

    private Transform stars_result
    {
        get
        {
            return m_UICtrl.stars_result;
        }
        set
        {
            m_UICtrl.stars_result = value;
        }
    }

    private Transform stars_unselected
    {
        get
        {
            return m_UICtrl.stars_unselected;
        }
        set
        {
            m_UICtrl.stars_unselected = value;
        }
    }

    private Transform stars_selected
    {
        get
        {
            return m_UICtrl.stars_selected;
        }
        set
        {
            m_UICtrl.stars_selected = value;
        }
    }

    private bool isFrom
    {
        get
        {
            return m_UICtrl.isFrom;
        }
        set
        {
            m_UICtrl.isFrom = value;
        }
    }

    private int percentageMarker
    {
        get
        {
            return m_UICtrl.percentageMarker;
        }
        set
        {
            m_UICtrl.percentageMarker = value;
        }
    }

    private int totalDrop
    {
        get
        {
            return m_UICtrl.totalDrop;
        }
        set
        {
            m_UICtrl.totalDrop = value;
        }
    }

    private List<GameObject> dropList
    {
        get
        {
            return m_UICtrl.dropList;
        }
        set
        {
            m_UICtrl.dropList = value;
        }
    }

    private GameObject renshenguoshuShouji
    {
        get
        {
            return m_UICtrl.renshenguoshuShouji;
        }
        set
        {
            m_UICtrl.renshenguoshuShouji = value;
        }
    }

    private GameObject renshenguoshuShoujiFast
    {
        get
        {
            return m_UICtrl.renshenguoshuShoujiFast;
        }
        set
        {
            m_UICtrl.renshenguoshuShoujiFast = value;
        }
    }

    private GameObject renshenguoshuDeath
    {
        get
        {
            return m_UICtrl.renshenguoshuDeath;
        }
        set
        {
            m_UICtrl.renshenguoshuDeath = value;
        }
    }

    /// <summary>
    /// While true, HandleWidgetClick returns after its first checks, so neither the button switch
    /// nor the controller's HandleWidgetClick sees the tap.
    /// </summary>
    public bool m_isInChangeState
    {
        get
        {
            return m_UICtrl.m_isInChangeState;
        }
        set
        {
            m_UICtrl.m_isInChangeState = value;
        }
    }

    private Transform _m_js = null;
    /// <summary>
    /// Looks up the "Move Joystick" node on first read and caches it. If the node is missing, the
    /// field stays null and every read searches again. Callers show and hide this root, while
    /// EnableJoyStick toggles the EasyJoystick component on it separately.
    /// </summary>
    protected Transform m_js
    {
        get
        {
            if (_m_js == null)
            {
                _m_js = GetTrans("Move Joystick");
            }

            return _m_js;
        }
    }

    /// <summary>
    /// Opens or tears down the HUD. The camera is set up and the base window initialised before
    /// anything else, and the open flag is stored before any branch runs.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 3, false);
        base.InitWindow(open, state);

        m_open = open;

        if (open) {
            // Outside the game state, or on a country-border map, the window refuses to open. It
            // calls itself with open=false so the close branch releases the controller and
            // restores object clicks, then returns without storing the state.
            if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                InitWindow(false);
                return;
            }
            
            // Only states 0 to 3 build the screen; any other value is stored but leaves the
            // widgets as they were. State 1 runs InitWindowDetail before DisableExtraJoystick, so
            // the hide wins over whatever the detail pass showed. States 2 and 3 hide first, so
            // InitWindowDetail may show BossRoot or the team dungeon items again afterwards.
            m_currentState = state;
            switch (state) {
                case 0:
                {
                    InitWindowDetail();
                    break;
                }
                case 1:
                {
                    InitWindowDetail();
                    DisableExtraJoystick();
                    break;
                }
                
                case 2:
                {
                    DisableExtraJoystick();
                    InitWindowDetail();
                    break;
                }
                case 3:
                    DisableExtraJoystick();
                    InitWindowDetail();
                    break;

            }

            // Multi-touch is turned on only after the layout is built, and only when the window
            // has a UI camera.
            if(m_cameraStruct != null && m_cameraStruct.m_uicamera)
                m_cameraStruct.m_uicamera.allowMultiTouch = true;
        }
        else
        {
            // Close path. The controller is released first, then the team dungeon status that
            // gates the TeamFuBenRefreshPlayeUI handler is cleared.
            if (null != m_UICtrl)
            {
                m_UICtrl.Release();
            }

			if(GameState.GetGameType() == GameType.TYPE_TeamFuBen)
			{
				GameRoot.GetGameSystem<CTeamFuBenSys>().SetGameStatus(false);
			}

			// Runs unless both real-time memory flags are set. With no name given, CancelInvoke
			// drops every pending Invoke and InvokeRepeating on this component, such as the team
			// wait timer, the guild war countdown and the delayed InitNPCPara.
			if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME) {
				base.CancelInvoke();
			}

			// Pairs with the ForbidClickObject true raised by HandleWindowOpen, so scene clicks
			// are not left blocked after the HUD closes.
			fty.AddEventNow(EEventType.ForbidClickObject, false);
        }
    }

    


    /// <summary>
    /// Rebuilds every HUD section for the current game mode. The controller is handed this window
    /// first because later steps, such as SetAutoAttackEffect, SetSelectsBtnActive and the star
    /// count, run through it. The shown callers pass false from InitWindow and true from
    /// RecoveryExtraJoystick; the flag only decides the world boss auto, return and weapon-swap
    /// buttons at the end.
    /// </summary>
    public void InitWindowDetail( bool showWorldBoss = false )
    {
        m_UICtrl.InitWindowDetail( this );

        SetActive(GetTrans("joyFingerPoint"), false);
		
		// InitBatch places the batch widget before InitBossHP may show BossRoot. Once a boss is
		// found, InitBossHP calls UpdateBatchPos again, so the widget then sits below the boss
		// bar. SetBoosRootPos records BossRoot's resting position, which the shake effect returns
		// to, once per controller.
		InitBatch();
        HandleBoomTimeUI(true);
        UpdateHP(true);
        InitBossHP();
        SetBoosRootPos();
        // The chat line is hidden during cut scenes, world boss fights and guild war battles.
        // Elsewhere it is shown and cleared by passing empty content at size 20.
        if (CutSceneSys.Instance.CheckIsInCutScene() || GameState.m_currentGameType == GameType.TYPE_WorldBoss || GameState.m_currentGameType == GameType.TYPE_GuildWarBattle)
        {
            SetActive(chat_root, false);
        }
        else
        {
            SetActive(chat_root, true);
            CChatSys.Instance.ShowChatContent_ContainEmotion(chat_item, "", "", 20, EmotionType.PIXEL_20);
        }

        // Auto-attack is adjusted only outside team dungeons. In an ordinary dungeon fight, full
        // auto drops to half auto unless VipSys allows auto release. World boss and both guild war
        // modes force it off, and that second check does not depend on CFightInfoSys being
        // present.
        if (GameState.GetGameType() != GameType.TYPE_TeamFuBen)
        {
            if (CFightInfoSys.Instance != null)
            {
                if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
                {
                    if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_Auto && (!VipSys.Instance.CheckCanAutoRelease()))
                    {
                        AutoAttackSys.instance.m_currentAAT = AutoAttackSys.AutoAttackType.AAT_HalfAuto;
                    }
                }
            }
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss 
                    || GameState.GetGameType() == GameType.TYPE_GuildWarBattle
                    || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
            {
                    AutoAttackSys.instance.m_currentAAT = AutoAttackSys.AutoAttackType.AAT_None;
            }
        }


        // Runs after the auto-attack type above is settled, so the button effect matches the final
        // mode.
        m_UICtrl.SetAutoAttackEffect();

        Transform timer = GetTrans("timer");
        // Puts the timer label back at its default offset. m_playTime is static and shared with
        // CombatUIControl, so this reset restarts the count for every reader; UpdateLevelLimitTime
        // adds to it only on its frame-counted path.
        GetTrans(timer,"label").localPosition = new Vector3( -63, 41, 0);
        m_playTime = 0;

        // The three-star panel is used only in ordinary dungeon fights, where the condition table
        // is built before the panel is shown. Every other case, including a missing CFightInfoSys,
        // hides it.
        if (CFightInfoSys.Instance != null)
        {
            if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
            {
                InitFubenConditionDataDic();
                SetStarsActive(true);
            }
            else
            {
                SetStarsActive(false);
            }
        }
        else
        {
            SetStarsActive(false);
        }

        // State 1 hides the weapon-swap root and builds the world boss panel, and state 2 builds
        // the attack-city panel. Any other state hides worldBossRoot and then chooses between the
        // pause and exit buttons.
        if (m_currentState == 1)
        {
            SetActive( GetTrans("changeWeaponRoot"), false);
            InitWorldBossDetail();
        }
        else if (m_currentState == 2)
        {
            InitGuildWarAttackCityDetail();
        }
        else {
            SetActive(GetTrans("worldBossRoot"), false);

            // Team dungeon, real-time PvP and both guild war modes swap the pause button for the
            // exit button. Guild dungeon fights get neither, and every other mode keeps pause.
            // OnApplicationEnterForeground checks pauseBtn, so only modes that show it pause on
            // resume.
            if(GameState.m_currentGameType == GameType.TYPE_TeamFuBen || RealTimePVPSys.Instance.CheckIsRTPVPState()
                || GameState.GetGameType() == GameType.TYPE_GuildWarBattle
                || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
            {
                SetActive(GetTrans("pauseBtn"), false);
                SetActive(GetTrans("TeamFuben_exitGameBtn"), true);
            }
            else if (CFightInfoSys.Instance != null && CFightInfoSys.Instance.getFightType() == FightType.TYPE_Guild_FuBen)
            {
                SetActive(GetTrans("pauseBtn"), false);
                SetActive(GetTrans("TeamFuben_exitGameBtn"), false);
            }
            else
            {
                SetActive(GetTrans("TeamFuben_exitGameBtn"), false);
                SetActive(GetTrans("pauseBtn"), true);
            }
        }


        // InitTeamFuBenWindow may call CancelInvoke with no name, dropping every pending Invoke.
        // InitGuildWarWindow runs after it, so a guild war countdown it starts survives. Each of
        // the two acts only in its own mode and hides its items otherwise.
        InitTeamFuBenWindow();
        InitGuildWarWindow();

        // The auto button is hidden in guild attack-city, world boss, guild war battle and
        // real-time PvP fights.
        if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity // 工会攻城战前180秒前准备阶段回城不打扰
            || GameState.GetGameType() == GameType.TYPE_WorldBoss // 世界BOSS
            || GameState.GetGameType() == GameType.TYPE_GuildWarBattle
            || (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState()) )
        {
            SetActive(GetTrans("Autobtn"), false);
        }
        else
        {
            SetActive(GetTrans("Autobtn"), true);
        }

        // Card-call state is reset for a fresh fight; UpdateCalledCardLeftTime reads both flags to
        // decide whether the call hint effect shows.
        m_isCanCallCard = false;

        m_isInBossFight = false;

        // The cut-scene overrides come after the shows above, so they win. The joystick component
        // is still enabled even though the buttons are hidden.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            SetActive(stars_result, false);
            SetActive(GetTrans("Autobtn"), false);
            SetActive(GetTrans("pauseBtn"), false);


            EnableJoyStick(true);
        }

        TriggerNewPlayerGuideUIWindow();

        // In real-time PvP the peerless-disabled overlay is hidden and top_left's UIPanel depth is
        // set to 1, which changes its draw order among panels. In other modes the overlay is
        // shown.
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            SetActive(GetTrans("peerlessDisable"), false);
            Transform topLeft = GetTrans("top_left");
            if (topLeft != null)
            {
                UIPanel compontent = topLeft.GetComponent<UIPanel>();
                if (compontent != null)
                {
                    compontent.depth = 1;
                }
            }
        }
        else
        {
            SetActive(GetTrans("peerlessDisable"), true);
        }

        // The world boss auto and return buttons follow showWorldBoss. The weapon-swap button also
        // needs a worn secondary weapon, and is hidden whenever showWorldBoss is false.
        SetActive(GetTrans(GetTrans("worldBossRoot"), "wbAutobtn"), showWorldBoss);
        SetActive(GetTrans(GetTrans("worldBossRoot"), "huicheng"), showWorldBoss);

        if (showWorldBoss)
        {
            SetActive(GetTrans(GetTrans("worldBossRoot"), "wbchangeWeaponBtn"), EquipSys.Instance.CheckHasWearSecondaryWeapon());
        }
        else
        {
            SetActive(GetTrans(GetTrans("worldBossRoot"), "wbchangeWeaponBtn"), false);
        }
        
    }

    /// <summary>
    /// Unregisters this window from GameRoot and has the controller drop its grayed-node records.
    /// The null check lets this run even if CreateWindow never built a controller.
    /// </summary>
    public override void ClearEventHandler()
    {
        GameRoot.RemoveHandle(this);
        if (m_UICtrl != null)
        {
            m_UICtrl.ClearGrayNodes();
        }
    }

    private string m_monsterHPPrefabName
    {
        get
        {
            return m_UICtrl.m_monsterHPPrefabName;
        }
        set
        {
            m_UICtrl.m_monsterHPPrefabName = value;
        }
    }

    private string momianStr
    {
        get
        {
            return m_UICtrl.momianStr;
        }
        set
        {
            m_UICtrl.momianStr = value;
        }
    }



    private string wumianStr
    {
        get
        {
            return m_UICtrl.wumianStr;
        }
        set
        {
            m_UICtrl.wumianStr = value;
        }
    }

    private string backAttackStr
    {
        get
        {
            return m_UICtrl.backAttackStr;
        }
        set
        {
            m_UICtrl.backAttackStr = value;
        }
    }

    private string doubleDmgStr
    {
        get
        {
            return m_UICtrl.doubleDmgStr;
        }
        set
        {
            m_UICtrl.doubleDmgStr = value;
        }
    }

    private string mianyiStr
    {
        get
        {
            return m_UICtrl.mianyiStr;
        }
        set
        {
            m_UICtrl.mianyiStr = value;
        }
    }

    private string parryStr
    {
        get
        {
            return m_UICtrl.parryStr;
        }
        set
        {
            m_UICtrl.parryStr = value;
        }
    }


    /// <summary>
    /// Runs when the window's objects are created: builds the controller, adjusts layout to the
    /// screen ratio, caches transforms and subscribes every event handler. The controller must
    /// exist before InitBossHPSp and the star, team and chat lookups, because all of them write
    /// through forwarding properties.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_UICtrl = new CombatUIControl();

        // Horizontal shift for bt_left: the scaled width (aspect ratio times the virtual screen
        // height) minus 1136, divided by 3. If GetScreenHeight returned 640 on a 2340x1080 screen,
        // the width is about 1386.7, so the shift is (1386.7 − 1136) / 3 ≈ 83.6. A scaled width
        // below 1136 gives a negative shift.
        float adjustValue = (Screen.width * 1.0f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight() - 1136)/3;

        Transform skill2Btn = GetTrans(GetTrans("bottom_left"), "bt_left");
        skill2Btn.localPosition = new Vector3(skill2Btn.localPosition.x + adjustValue, skill2Btn.localPosition.y, skill2Btn.localPosition.z);
        // The tween's from point moves with the button. Without that, PlayReverse in the peerless
        // and in-scene animations would slide the button back to its unshifted position.
        TweenPosition skill2TweenPosition = skill2Btn.GetComponent<TweenPosition>();
        if (skill2TweenPosition != null)
        {
            skill2TweenPosition.from = new Vector3(skill2Btn.localPosition.x, skill2Btn.localPosition.y, skill2Btn.localPosition.z);
        }

        SetActive(GetTrans("changeWeaponRoot"), false);
        
        m_isPlayerPressedSound = false;

        // The three boss bar sprites are cached on the controller, and the joystick is set up
        // once. Both must be ready before any event handler or InitWindow touches them.
        InitBossHPSp();
        InitJoyStick();
        

        // The team dungeon roots are stored on the controller, where EnableTeamFubenWindowItem,
        // ShowFriendHP and ShowTeamFightScore read them.
        m_teamRootTrans = GetTrans("team_play_ui_root");
        m_teamOwnRootTrans = GetTrans("team_own_root");
        m_teamFriendRootTrans = GetTrans("team_friend_root");
        
        #region editor init stars
        // The star panel and its two views are used by SetStarsActive, SetConditionToWindow, the
        // selected/unselected taps and the peerless tweens.
        stars_result = GetTrans("3stars_result");
        stars_unselected = GetTrans(stars_result, "unselected");
        stars_selected = GetTrans(stars_result, "selected");

        #endregion
        // chat_item is the target for the chat line, for AssembleMsg's measuring label and for the
        // sender-name button width.
        chat_root = GetTrans("chat_root");
        chat_item = GetTrans(chat_root,"chat_item");

#region new add

        // Each handler casts its untyped payloads straight to the expected types. A sender that
        // passes another type throws InvalidCastException, and one that passes null where a bool,
        // int or float is expected throws NullReferenceException inside the dispatch.
        // UI_Msg_ShowBossHP, UI_Msg_BoomTimeUI and UI_Msg_UpdateCreatureHP substitute defaults for
        // null instead.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ClearBossData, (eventid, p1, p2) =>
        {
            ClearBossData();
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessBegin, (eventId, p1, p2) =>
        {
            HandlePeerless();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessEnd, (eventId, p1, p2) =>
        {
            HandlePeerlessEnd();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_LevelLimitTimeRevive, (eventId, p1, p2) =>
        {
            // True shows the timer and reopens the clock for a revive; false hides it and stops
            // the clock.
            setReviveLimitTimeStatus((bool)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_LevelLimitTimePause, (eventId, p1, p2) =>
        {
            // True pauses the level clock and sends pause status 1; false resumes it and sends
            // status 2.
            setLevelLimitTimeStatus((bool)p1);	
            
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ShowMonsterChat, (eventId, p1, p2) =>
        {
            AddMonsterChat((Creature)p1, (MonsterData)p2);
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_ShowLevelName, (eventId, p1, p2) =>
        {
            showLevelName((string)p1);
        });
        EventSys.Instance.AddHander(EEventType.QTEStart, (eventId, p1, p2) =>
        {
            HandleQTEStart();
        });
        EventSys.Instance.AddHander(EEventType.QTEEnd, (eventId, p1, p2) =>
        {
            HandleQTEEnd();
        });
        EventSys.Instance.AddHander(EEventType.BossCollapseStart, (eventId, p1, p2) =>
        {
            BossCollapseStart();
        });
        EventSys.Instance.AddHander(EEventType.BossCollapseEnd, (eventId, p1, p2) =>
        {
            BossCollapseEnd();
        });
        EventSys.Instance.AddHander(EEventType.FriendHelpFightBegin, (eventId, p1, p2) =>
        {
            HandleFriendHelpAnim();
        });
        EventSys.Instance.AddHander(EEventType.FriendHelpFightEnd, (eventId, p1, p2) =>
        {
            // Friend help reuses the peerless pair: HandleFriendHelpAnim starts with
            // HandlePeerless, and the end event calls HandlePeerlessEnd directly.
            HandlePeerlessEnd();
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_BossRage, (evnetID, p1, p2) =>
        {
            ShowRageUI((int)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ShowKillMonsterNum, (evnetID, p1, p2) =>
        {
            ShowKillMonsterNum();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateDoorFlag, (eventId, p1, p2) =>
        {
            AddDoorFlag((Creature)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateStropFlag, (eventId, p1, p2) =>
        {
            AddGameObjectFlag((GameObject)p1);
        });

        EventSys.Instance.AddHander(EEventType.OpenNewWin, (eventid, p1, p2) =>
        {
            // Every other window's open and close passes through HandleWindowOpen, which locks the
            // joystick and scene clicks while such windows cover the HUD.
            HandleWindowOpen(true, (TortaDorWindowEnum)p1, (string)p2);
        });

        EventSys.Instance.AddHander(EEventType.CloseWin, (eventid, p1, p2) =>
        {
            HandleWindowOpen(false, (TortaDorWindowEnum)p1, (string)p2);
        });

        EventSys.Instance.AddHander(EEventType.GuildAttackCityRefreshProgress, (eventId, p1, p2) =>
        {
            RefreshGuildFubenGBProgress((Creature)p1, (float)p2);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_AddHidenMonsterCutdownTime, (eventId, p1, p2) =>
        {
            AddHidenMonsterCutDownTime((Creature)p1, (float)p2);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_HideEasyJoyRoot, (eventId, p1, p2) =>
        {
            HideEasyJoyRoot((bool)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_AddPlayerMonsterHeadData, (eventId, p1, p2) =>
        {
            AddPlayerMonsterHeadData((CFightInfoSys.CEnemyMonsterData)p1);
        });

        EventSys.Instance.AddHander(EEventType.SceneTriggerHideFightUI, (eventId, p1, p2) =>
        {
            HandleOrgonUIHide((bool)p1);
        });
        EventSys.Instance.AddHander(EEventType.CutScenePlayBtn, (eventId, p1, p2) =>
        {
            CutSceneSetBtn((int)p1, (bool)p2);
        });
        EventSys.Instance.AddHander(EEventType.WorldBossDefStateChange, (eventId, p1, p2) =>
        {
            HandleWorldBossDef();
        });
        EventSys.Instance.AddHander(EEventType.WorldBossUpdateHP, (eventId, p1, p2) =>
        {
            HandleUpdateWorldBossHP(); 
        });
        EventSys.Instance.AddHander(EEventType.WorldBossUpdateRank, (eventId, p1, p2) =>
        {
            // World boss rank updates use showType 1. The guild war rank handler further down uses
            // showType 2, which also fills the kill-time label.
            InitTopRank(1);
        });
        EventSys.Instance.AddHander(EEventType.WorldBossUpdateSelfRank, (eventId, p1, p2) =>
        {
            InitSelfRank();
        });
        EventSys.Instance.AddHander(EEventType.HideExtraJostickTrans, (eventId, p1, p2) =>
        {
            DisableExtraJoystick();
        });


        EventSys.Instance.AddHander(EEventType.RecoveryExtraJostickTrans, (eventId, p1, p2) =>
        {
            RecoveryExtraJoystick();
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ShowBatch, (eventid, p1, p2)=>
        {
            ShowBatch((bool)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_LevelLimitTime, (eventId, p1, p2) =>
        {
            setLevelLimitTimePara((float)p1, (int)p2);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ShowBossHP, (eventid, p1, p2) =>
        {
            // A null second payload counts as true.
            InitBossHP((bool)p1, p2 == null ? true : (bool)p2);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_HideEasyTouch, (eventId, p1, p2) =>
        {
            HandleJoyStickDir((float)p1, (float)p2);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_EasyTouchAlpha, (eventId, p1, p2) =>
        {
            HandleJoyStickAlpha((int)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_BoomTimeUI, (eventId, p1, p2) =>
        {
            // A null payload counts as false; both null hides the four corner groups and the
            // joystick root.
            HandleBoomTimeUI(p1 != null ? (bool)p1 : false, p2 != null ? (bool)p2 : false);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdatePlayerHP, (eventId, p1, p2) =>
        {
            UpdateHP((bool)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateCreatureHP, (eventId, p1, p2) =>
        {
            // A null second payload counts as add or refresh; only an explicit false removes the
            // creature's bar.
            AddMonsterHp((Creature)p1, p2 == null || (bool)p2);
        });

        // These handlers are methods with the event id and both payloads as parameters instead of
        // lambdas.
        EventSys.Instance.AddHander(EEventType.WorldBossHeroDie, HandleWorldBossHeroDead);

        EventSys.Instance.AddHander(EEventType.GuildWar_UI_Msg_UpdateBossHP, (eventId, p1, p2) =>
        {
            HandleUpdateWorldBossHP();
        });

        EventSys.Instance.AddHander(EEventType.ImageEffectStart, ClearTeammateName);
        EventSys.Instance.AddHander(EEventType.OnApplicationForeground, OnApplicationEnterForeground);

#endregion

        // Attack-city rank update. It shows topRight, and while the level is in the waiting area
        // it hides the two defence icons and the exit button. It then refreshes the boss name, the
        // HP text, the own rank and the five top-rank rows.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityRank, (eventId, p1, p2) =>
        {
            SetActive(GetTrans("topRight"), true);
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea)
            {
                SetActive(GetTrans("magicDef"), false);
                SetActive(GetTrans("PhysicDef"), false);
                SetActive(GetTrans("exitGameBtn"), false);
            }
            SetLabel(GetTrans("BossName"), CGuildWarSys.Instance.GetAttackCityBossMonster().m_monsterData.m_name);
            SetLabel(GetTrans(GetTrans("BossName"), "num"), CGuildWarSys.Instance.GetCurrentHPStr());

            InitSelfRank();
            InitTopRank(2);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_BattleTimeSort, (eventId, p1, p2) =>
        {
            InitGuildWarWindow();
        });


        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFuBenPassAnimal, (eventId, p1, p2) =>
        {
            ShowPassFinishAnimal();
        });

        // Refreshes only while CTeamFuBenSys reports its game status true, which
        // InitTeamFuBenWindow sets and InitWindow(false) clears, and only in team dungeon mode.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFuBenRefreshPlayeUI, (eventId, p1, p2) =>
        {
            if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetGameStatus() && GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                UpdateTeamFuBenShowStatus();
            }
        });

        // True pauses the QTE particles, clears attack input and freezes the scene-buff countdown;
        // false resumes both. The ChangeTarget handler below raises this same event.
        EventSys.Instance.AddHander(EEventType.GamePause, (eventId, p1, p2) =>
        {
            HandleQTEPause((bool)p1);
            m_UICtrl.SetAttackFalse();
            m_buffTriggerPause = ((bool)p1);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_ShowPlayUIWindow, (eventid, p1, p2) =>
        {
            // True enables the HUD camera and joystick root; m_canSeeWindow is set to the opposite
            // of the camera state.
            this.m_cameraStruct.m_camera.enabled = (bool)p1;
            SetActive(this.m_js, (bool)p1);
            this.m_canSeeWindow = !this.m_cameraStruct.m_camera.enabled;
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_PlayInsceneAnim, (eventId, p1, p2) =>
        {
            PlayInsceneAnim();
        });

        EventSys.Instance.AddHander(EEventType.FuBenRefreshCondition, (eventId, p1, p2) =>
        {
            FuBenConditionRefresh((int)p1, (bool)p2);
        });

        EventSys.Instance.AddHander(EEventType.FuBenResurrectRefreshCondition, (eventId, p1, p2) =>
        {
            FuBenConditionHPRefresh();
        });

        EventSys.Instance.AddHander(EEventType.TrapTriggerBuffTime, (eventId, p1, p2) =>
        {
            HanleSceneBuffTriggerTime((bool)p1);
        });


        EventSys.Instance.AddHander(EEventType.InputController, (eventId, p1, p2) =>
        {
            // Controller input reaches HandleInputControllerClick only while m_open is true.
            if (m_open)
            {
                HandleInputControllerClick((InputControllerSys.OperateItem)p1, (bool)p2);
            }
        });

        EventSys.Instance.AddHander(EEventType.CardCallSucc, (eventid, p1, p2) =>
        {
            HandleCardCallSucc();
        });


        EventSys.Instance.AddHander(EEventType.UI_Msg_AddCardCallHeadIconInFight, (eventid, p1, p2) => 
        {
            AddHeadIconToCard((Creature)p1, (int)p2);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_HideAddCardCallHeadIconInFight, (eventid, p1, p2)=>
        {
            SetActive(m_cardHeadTrans, false);
        });

        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshPlayWindowChat, (eventid, p1, p2)=>
        {
			// A message with no direct recipient from a blacklisted sender is dropped. Others are
			// built and trimmed by AssembleMsg, then shown with emotion glyphs; a copy with
			// emotions replaced by spaces at size 18 is passed for layout.
			CChatSys.ChatMessageItem item = (CChatSys.ChatMessageItem) p1;
			if(item.m_sendToRole == null && FriendSys.instance.InBlackList(item.m_roleId))
				return;
			string content = AssembleMsg(item);
			CChatSys.Instance.ShowChatContent_ContainEmotion (chat_item, content, CChatSys.Instance.ReplaceEmotionBySpace(content, 18), 18, EmotionType.PIXEL_20); 
        });

        EventSys.Instance.AddHander(EEventType.ChangeTarget, (eventId, p1, p2) => 
        {
            // A value of 0 turns the HUD camera on and resumes play. Any other value turns it off,
            // raises GamePause(true), which the GamePause handler receives, and pauses the level
            // clock, sending pause status 1.
            this.m_cameraStruct.m_camera.enabled = ((int)p1 == 0);
            EventSys.Instance.AddEventNow(EEventType.GamePause, (int)p1 != 0);
            setLevelLimitTimeStatus((int)p1 != 0);
        });

        EventSys.Instance.AddHander(EEventType.ShanZaiDoorHideDoorFlag, (eventId, p1, p2) =>
        {
            ClearDoorFlag();
        });

        EventSys.Instance.AddHander(EEventType.WorldBossActivityBegin, (eventId, p1, p2) =>
        {
                // Acts only in state 1. True shows topRight and rebuilds the world boss panel;
                // false hides topRight.
                if (m_currentState == 1)
                {
                    if ((bool)p1)
                    {
                        SetActive(GetTrans("topRight"), true);
                        InitWorldBossDetail();
                    }
                    else
                    {
                        SetActive(GetTrans("topRight"), false);
                    }
                }
        }
        );

        EventSys.Instance.AddHander(EEventType.PetAddOrUpdateHP, (eventid, p1, p2)=>
        {
            // Pet HP updates go to the pet helpers, which Update refreshes through
            // UpdatePetInfoInField as its last step.
            AddPetInfoInField((PetData)p1, (bool)p2);
        }
        );

        EventSys.Instance.AddHander(EEventType.Pet_RemoveHP, (eventid, p1, p2) =>
        {
            RemovePetInfoInField((PetData)p1);
        }
        );

        // Assigning onClick with = replaces any delegate set earlier on these two buttons. Their
        // taps go to HandleClickCall instead of through HandleWidgetClick's switch.
        UIEventListener.Get(GetTrans("skill4Btn").gameObject).onClick = HandleClickCall;
        UIEventListener.Get(GetTrans("skill9Btn").gameObject).onClick = HandleClickCall;

        // The residual-blood overlay covers the whole virtual screen: width is the aspect ratio
        // times the virtual height, and height is the virtual height.
        UIWidget resBlood = GetTrans("Residualblood").GetComponent<UISprite>();
        resBlood.width = (int)(Screen.width * 1.0f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight());
        resBlood.height = TortaDorWindowMgr.Instance.GetScreenHeight();
    }

    private Transform m_nameRoot = null;
    /// <summary>
    /// Caches monsterHPList as the root for name labels. Every overhead bar, flag, bubble and
    /// countdown in this class is parented there too.
    /// </summary>
    protected override Transform GetNameRootTrans()
    {
        if (m_nameRoot == null)
        {
            m_nameRoot = GetTrans("monsterHPList");
        }

        return m_nameRoot;
    }


    /// <summary>
    /// Places a name label above the target's CharacterController, falling back to the target's own
    /// controller; with neither, the label is left as it was. The height is the controller height
    /// times the Y scale plus 0.5. Labels whose object name contains "pet_flying" sit at 0.83 of
    /// that, others at half. Example: height 2 at scale 1 gives 2.5, so 1.25 up for most labels and
    /// about 2.08 for flying pets.
    /// </summary>
    protected override void SetCharacterNameLabel(Transform target, Transform name, CharacterController cc, bool hidname = false, bool ignoreScale = false, int offsetY = 0)
    {
        CharacterController ccController = cc;
        if (ccController == null)
        {
            ccController = target.GetComponent<CharacterController>();
        }

        if (ccController != null)
        {
            float height = ccController.height * target.localScale.y + 0.5f;
            Vector3 nameWorldPos = target.position;

            if (((name.gameObject)).name.Contains("pet_flying"))
            {
                nameWorldPos = nameWorldPos + new Vector3(0, height * 0.83f, 0);
            }
            else
            {
                nameWorldPos = nameWorldPos + new Vector3(0, height * 0.5f, 0);
            }

            name.localScale = Vector3.one;
            // The offset world point is turned into a position under the name root by
            // WorldToScreenPos, at unit scale.
            name.localPosition = WorldToScreenPos(nameWorldPos);
        }
    }

    /// <summary>
    /// In-scene intro. Each corner group plays forward with a 0.01 s duration, so it jumps out
    /// almost at once. After 0.01 s it plays back over 0.4 s, with the joystick root hidden until
    /// then. The joystick component is enabled again at 0.4 s only if this window is still the
    /// current one.
    /// </summary>
    private void PlayInsceneAnim()
    {
        PlayTweenPos(GetTrans("bt_right"), true, true);
        PlayTweenPos(GetTrans("bt_left"), true, true);
        PlayTweenPos(GetTrans("top_right"), true, true);
        PlayTweenPos(GetTrans("top_left"), true, true);
        SetActive(m_js, false);
        TimerSys.Instance.AddTimerEventByLeftTime( () =>
        {
            PlayTweenPos(GetTrans("bt_right"), false, true);
            PlayTweenPos(GetTrans("bt_left"), false, true);
            PlayTweenPos(GetTrans("top_right"), false, true);
            PlayTweenPos(GetTrans("top_left"), false, true);
            SetActive(m_js, true);
        } ,0.01f);
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (TortaDorWindowMgr.Instance.GetCurWindowRoot() == this)
            {
                EnableJoyStick(true);
            }
          
        }, 0.4f);
    }

    /// <summary>
    /// Handles HUD button taps. The score-board hide is raised before any check, so even rejected
    /// taps send it. Taps are then dropped by CheckBtnCanClick, while m_isInChangeState is true, or
    /// while the player is dead. Those early returns also skip the controller's HandleWidgetClick
    /// at the end.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);

        if(!CheckBtnCanClick(gb))
        {
            return ;
        }

        if (m_isInChangeState)
        {
            return;
        }

        if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
        {
            return;
        }

        // Any object whose name contains "fujiang" maps to one case; CallCardCreature then reads
        // the card slot from the object's full name.
        string name = gb.name;
        if (name.Contains("fujiang"))
        {
            name = "fujiang";
        }

        switch (name)
        {
            case "qteBtn":
                {
                    // Raises the QTE skill start at once, hides the QTE root, plays the tap effect
                    // on the button and advances the new-player guide for it.
                    fty.AddEventNow(EEventType.QTESkillStart);
                    SetActive(GetTrans("qteRoot"), false);

                    m_UICtrl.AddButtonEffect("fx_jinengdianji_ui",GetTrans(name));
                    TriggerNewPlayerGuideBtn(name);

                break;
                }
            case "pauseBtn":
                {
                    HandlePasueGame();
                    SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick);
                break;
                }
            case "ico_huicheng":
            {
                // ico_huicheng and TeamFuben_exitGameBtn both open the same quit confirmation.
                HandleExitGameBtn();

                break;
            }
		case "TeamFuben_exitGameBtn":
			{
				HandleExitGameBtn();
				
				break;
			}
            case "fujiang":
            {
                CallCardCreature(gb.transform);
                m_UICtrl.AddButtonEffect("fx_jinengdianji_ui", gb.transform);
                break;
            }
            case "closeFujiang":
                {
                    SetActive(GetTrans("fujiangzhaohuan"), false);
                    break;
                }
            case "buff_add_btn":
                {
                    HandleAddBuffId();
                    break;
                }
            case "unselected":
                {
                    // Hides the unselected view, refreshes the three condition rows and then
                    // recounts the stars on the button.
                    m_UICtrl.SetSelectsBtnActive(false);
                    SetConditionToWindow();

                    m_UICtrl.SetStarsBtnStarNum();

                    break;
                }
            case "selected":
                {
                    m_UICtrl.SetSelectsBtnActive(true);
                    break;
                }
            case "chat_item":
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true);
                    break;
                }
            case "Autobtn":
            case "wbAutobtn":
                {
                    ClearCameraBloom();
                    break;
                }
            case "inside":
                {
                    SetRankListActive(false);
                    break;
                }
            case "outside":
                {
                    SetRankListActive(true);
                    break;
                }
            default:
                {
                    break;
                }

        }

        // Every tap other than the joystick button closes the card-summon panel. Joystick taps
        // during a cut scene are counted on CutSceneSys instead.
        if (name != "joystickBtn")
        {
            SetActive(GetTrans("fujiangzhaohuan"), false);
        }
        else
        {
                if(GameState.instance != null)
                    if (CutSceneSys.Instance.CheckIsInCutScene())
                    {
                        CutSceneSys.Instance.m_joystickClickTimes++;
                    }
        }

        // The controller sees every tap that passed the checks, including names with no case here.
        m_UICtrl.HandleWidgetClick(gb);
    }

    /// <summary>
    /// Counts bloom toggles over the window's lifetime; its parity picks the bloom state.
    /// </summary>
    private int clickNum;

    /// <summary>
    /// Toggles FastBloom on "Main Camera" under "MainCameraGB": odd counts enable it and even
    /// counts disable it. The counter rises even when the camera or component is missing, so the
    /// first tap gives enabled and the second disabled, whatever the component's starting state.
    /// </summary>
    void ClearCameraBloom()
    {
        clickNum++;
        GameObject go = GameObject.Find("MainCameraGB");
        if (go != null)
        {
            Transform tr = TortaDorUITools.GetTrans(go.transform, "Main Camera");
            if (go != null && tr != null)
            {
                FastBloom script = tr.GetComponent<FastBloom>();
                if (script != null)
                {
                    if (clickNum % 2 == 0)
                        script.enabled = false;
                    else
                        script.enabled = true;
                }
            }  
        }
    }

    /// <summary>
    /// Opens the pause window and raises GamePause only when the level is not already paused. It
    /// always pauses the level clock, which clears attack input and sends pause status 1.
    /// </summary>
    private void HandlePasueGame()
    {
        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow, true);
            fty.AddEventNow(EEventType.GamePause, true);
        }

        setLevelLimitTimeStatus(true);
    }

    private void OnApplicationEnterForeground(EEventType eventId, object p1, object p2)
    {
        // Auto-pause on resume happens only while pauseBtn is showing. Modes and cut scenes that
        // hide that button keep running.
        if (NGUITools.GetActive(GetTrans("pauseBtn").gameObject))
        {
            HandlePasueGame();
        }
    }

    /// <summary>
    /// Configures HandleErrorWindow through its static fields and then opens it. The prompt text
    /// comes from the current game, and the OK callback picks the quit path by game type when
    /// pressed, not when the dialog opens. Cancel has no callback.
    /// </summary>
    void HandleExitGameBtn()
    {
        HandleErrorWindow.m_contentID = GameState.instance.m_currentGame.GetQuitTextID();
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
        {
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                GameRoot.GetGameSystem<CTeamFuBenSys>().SendQuitReq();
                
            }
            else if(GameState.GetGameType() == GameType.TYPE_WorldBoss)
            {
                WorldBossSys.Instance.ExitWorldBossGame();
            }
            else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
            {
                // In attack-city mode the player-die event is raised locally before the leave
                // request goes out.
                EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCityPlayerDie, null);
                CGuildWarSys.Instance.SendAttackCityLeaveReq();
            }
            else if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
            {
                CGuildWarSys.Instance.SendBattleGuildLeaveReq();
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
            }
            
        };
        HandleErrorWindow.m_noCallBack = null;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }

    public EasyJoystick m_joyStick;
    public Transform joyStickBgTrans;
    /// <summary>
    /// True while UpdateJoyStick has hidden the joystick for a guide, so the restore runs exactly
    /// once after the guide condition clears.
    /// </summary>
    private bool m_setJS;

    /// <summary>
    /// Caches the joystick and sets its look (dim background, 0.7 touch alpha) only on the first
    /// call. The virtual screen keeps the fixed virtual height and takes its width from the aspect
    /// ratio. The joystick's position offset is recomputed on every call.
    /// </summary>
    private void InitJoyStick()
    {
        if (m_joyStick == null)
        {
            m_joyStick = m_js.GetComponent<EasyJoystick>();
            joyStickBgTrans = TortaDorUITools.GetTrans(GetTrans("joystickBtn"), "btn_bg");
            if (joyStickBgTrans != null)
            {
                joyStickBgTrans.GetComponent<UISprite>().alpha = 0.5f;
            }

            m_joyStick.touchColor = new Color(1, 1, 1, 0.7f);

            VirtualScreen vScreen = GetTrans("virtualScreen").GetComponent<VirtualScreen>();
            vScreen.virtualHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
            vScreen.virtualWidth = (Screen.width * 1.0f / Screen.height)*vScreen.virtualHeight;
        }

        // X is the button's local X plus its parent's; Y is flipped as the virtual height minus
        // the same sum on Y. Example: height 640, button at (120, −40) under a parent at (−500,
        // −250) gives x = −380 and y = 640 − (−290) = 930.
        Vector2 v2 = Vector2.zero;
        v2.x = GetTrans("joystickBtn").localPosition.x + GetTrans("joystickBtn").parent.localPosition.x;
        v2.y =TortaDorWindowMgr.Instance.GetScreenHeight() - (GetTrans("joystickBtn").localPosition.y + GetTrans("joystickBtn").parent.localPosition.y);

        m_joyStick.JoystickPositionOffset = v2;
    }

    /// <summary>
    /// Runs two seconds after showLevelName, through Invoke. Only convoy and defend modes show the
    /// NPC head; every other mode hides NPC_root.
    /// </summary>
    private void InitNPCPara()
    {
        if (GameState.GetGameType() == GameType.TYPE_Convoy || GameState.GetGameType() == GameType.TYPE_Defend)
        {
            InitNPCHead();
        }
        else
        {
            SetActive(GetTrans("NPC_root"), false);
        }
    }

    /// <summary>
    /// Per-frame refresh. Overhead items are positioned and pruned before the popup, boss, chat,
    /// tip and timer steps, and the controller's own Update runs after all window-side work.
    /// </summary>
    void Update()
    {
        //额外时间条（护送、玄冥岛）（比例条倒数）
        UpdateLevelLimitTime();

        UpdateAttackElementsPos();
        UpdatePickupPopup();
        UpdateBossData();
        UpdateMonsterChat();
        UpdateDropTips();
        HandleAddBuff();

        UpdateCalledCardLeftTime();

        UpdateHidenMonsterCutDownTime();

        UpdateSceneBuffTriggerBuff();

        UpdateJoyStick();

        UpdateTeammateName();

        m_UICtrl.Update();

        UpdatePetInfoInField();
    }

    private void UpdateJoyStick()
    {
        //修复新手引导时-打开pvpResultWindow，再点击打开BattleWindow 不能关闭引导的问题
        var window = TortaDorWindowMgr.Instance.GetCurWindowRoot(TortaDorWindowEnum.guide_ui_window);
        // && binds tighter than ||. The joystick hides either when another window owns the running
        // guide, or when the nav tip window is up during IsExecutingGuide1.
        if (window != null)
        {
            if (window.m_currentWindowEnum != m_currentWindowEnum && NewPlayerGuideSys.Instance.IsExecutingGuide()
                || (window.m_currentWindowEnum == TortaDorWindowEnum.nav_tip_window && NewPlayerGuideSys.Instance.IsExecutingGuide1()))
            {
                SetActive(m_js, false);
                m_setJS = true;
                return;
            }
        }

        // Runs once after the guide condition clears: shows the joystick root and enables
        // EasyTouch input again.
        if (m_setJS)
        {
            SetActive(m_js, true);
			EasyTouch.SetEnabled(true);
            m_setJS = false;
        }
    }

    /// <summary>
    /// Debug keys, ignored in release builds. B slides the add-buff panel in and raises
    /// TestBuffState true; N slides it back and raises false.
    /// </summary>
    private void HandleAddBuff()
    {
        if (Constants.RELEASE)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            Component com = TortaDorUITools.GetTrans(GetTrans("topLeft"), "Add_BuffRoot");
            NGUITools.SetActive(com.gameObject, true);
            UITweener ut = com.GetComponent<TweenPosition>();
            ut.PlayForward();

            EventSys.Instance.AddEventNow(EEventType.TestBuffState, true);
        }

        else if (Input.GetKeyDown(KeyCode.N))
        {
            Component com = TortaDorUITools.GetTrans(GetTrans("topLeft"), "Add_BuffRoot");
            UITweener ut = com.GetComponent<TweenPosition>();
            ut.PlayReverse();

            EventSys.Instance.AddEventNow(EEventType.TestBuffState, false);
        }
        
    }

    /// <summary>
    /// Debug helper, skipped in release builds. It reads a buff id from the buff_id label and adds
    /// that buff to the Creature on the object tagged "Player" with no cause; text that isn't an
    /// integer does nothing.
    /// </summary>
    private void HandleAddBuffId()
    {
        if (Constants.RELEASE)
        {
            return;
        }

        GameObject gb = GameObject.FindGameObjectWithTag("Player");
        
        Transform addBuffRoot = TortaDorUITools.GetTrans(GetTrans("topLeft"), "Add_BuffRoot");
        NGUITools.SetActive(addBuffRoot.gameObject, true);

        Component buffIdCom = TortaDorUITools.GetTrans(addBuffRoot, "buff_id");
        NGUITools.SetActive(buffIdCom.gameObject, true);
        string buffIdStr = buffIdCom.GetComponent<UILabel>().text;
        int buffId = 0;
        if (int.TryParse(buffIdStr, out buffId))
        {
            Creature creature = gb.GetComponent<Creature>();
            if (creature != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(buffId, creature, BuffCauseType.None, 0, null, null);
            }
        }
    }

    

    /// <summary>
    /// True while the level clock runs. setLevelLimitTimePara and setReviveLimitTimeStatus set it.
    /// </summary>
    bool m_isLevelLimitOpen
    {
        get
        {
            return m_UICtrl.m_isLevelLimitOpen;
        }
        set
        {
            m_UICtrl.m_isLevelLimitOpen = value;
        }
    }

    /// <summary>
    /// Seconds left on the level clock; UpdateLevelLimitTime counts it down or recomputes it.
    /// </summary>
    private float m_limitTime
    {
        get
        {
            return m_UICtrl.m_limitTime;
        }
        set
        {
            m_UICtrl.m_limitTime = value;
        }
    }

    /// <summary>
    /// Clock value at which the limit ends, set in setLevelLimitTimePara as TimerSys's current
    /// value plus the limit. The server-timed modes recompute m_limitTime from it every frame.
    /// </summary>
    public long m_endTime
    {
        get
        {
            return m_UICtrl.m_endTime;
        }
        set
        {
            m_UICtrl.m_endTime = value;
        }
    }

    /// <summary>
    /// While true, UpdateLevelLimitTime leaves the clock alone. setLevelLimitTimeStatus sets it,
    /// and the team pass animation holds it for five seconds.
    /// </summary>
    private bool m_pasueLevelLimitTime
    {
        get
        {
            return m_UICtrl.m_pasueLevelLimitTime;
        }
        set
        {
            m_UICtrl.m_pasueLevelLimitTime = value;
        }
    }

    //0表示倒计时，往上

    //1表示正计时，往下
    private int m_timeType
    {
        get
        {
            return m_UICtrl.m_timeType;
        }
        set
        {
            m_UICtrl.m_timeType = value;
        }
    }

    /// <summary>
    /// Static copy of the clock value from the last running frame. setReviveLimitTimeStatus
    /// restores the limit from it when a rebuilt window's clock is at zero.
    /// </summary>
    static public float m_logTime
    {
        get
        {
            return CombatUIControl.m_logTime;
        }
        set
        {
            CombatUIControl.m_logTime = value;
        }
    }

    /// <summary>
    /// Static elapsed play time, reset by InitWindowDetail and advanced only on the frame-counted
    /// clock path.
    /// </summary>
    static public float m_playTime
    {
        get
        {
            return CombatUIControl.m_playTime;
        }
        set
        {
            CombatUIControl.m_playTime = value;
        }
    }

    /// <summary>
    /// Whether the warning scale tween has started for the current limit; setLevelLimitTimePara
    /// clears it.
    /// </summary>
    public bool labelActionFlag
    {
        get
        {
            return m_UICtrl.labelActionFlag;
        }
        set
        {
            m_UICtrl.labelActionFlag = value;
        }
    }

    /// <summary>
    /// Minute and second last written to the timer label; frames that land in the same second
    /// return before rebuilding the text.
    /// </summary>
    private int m_lastMin;
    private int m_lastSec;

    /// <summary>
    /// Lazily found count/num label under worldBossRoot; the attack-city clock writes to the same
    /// label.
    /// </summary>
    private Transform m_worldBossTimerLaber
    {
        get
        {
            if (null == _m_worldBossTimerLaber)
            {
                _m_worldBossTimerLaber = GetTrans(GetTrans(GetTrans("worldBossRoot"), "count"), "num");
            }

            return _m_worldBossTimerLaber;
        }
    }
    private Transform _m_worldBossTimerLaber = null;
    /// <summary>
    /// Runs every frame from Update and drives the level clock label.
    /// </summary>
    void UpdateLevelLimitTime()
    {
        // World boss fights only show the activity's time left and return. Attack-city fights show
        // the game's end time the same way, then still run the normal clock below.
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
        {
            SetLabel(m_worldBossTimerLaber, TortaDorTools.GetSecToMSStr(WorldBossSys.Instance.GetACEndLeft()));
            return;
        }
        else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            SetLabel(m_worldBossTimerLaber, TortaDorTools.GetSecToMSStr(CGuildWarSys.Instance.GetGameEndLeftTime()));
        }


        // The clock freezes once the player dies or the level completes.
        if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
            ||  GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete )
        {
            return;
        }

        if (m_isLevelLimitOpen && !m_pasueLevelLimitTime)
        {
            // Cached on first use; later frames reuse it.
            if (timerLabel == null)
            {
                timerLabel = GetTrans(GetTrans("timer"), "label");
            }


            if (m_limitTime > 0)
            {
                curString.Length = 0;

                int min, sec;
                // Guild dungeon and real-time PvP take the time left from m_endTime minus
                // TimerSys's current value, clamped at 0, so frame-time error doesn't build up.
                // All other modes subtract frame time and add the same amount to m_playTime.
                if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen
                  || GameState.m_currentGameType == GameType.TYPE_RTPVP)
                {
                    long nowTimer = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
                    m_limitTime = m_endTime - nowTimer;
                    if (m_limitTime < 0)
                    {
                        m_limitTime = 0;
                    }
                }
                else
                {
                    m_limitTime -= Time.deltaTime;
                    m_playTime += Time.deltaTime;
                }

                // These run on every frame with time left, before the same-second check below can
                // return.
                m_logTime = m_limitTime;

				GameRoot.GetGameSystem<CFightInfoSys>().CheckById(4, 0);

                // The cast applies to m_limitTime before dividing. Example: 125.7 gives (int)125.7
                // = 125, so min = 2 and sec = (int)(125.7 − 120) = 5, and the label reads 02:05.
                min = (int)m_limitTime / 60;
                sec = (int)(m_limitTime - min * 60);
                if (min == m_lastMin && sec == m_lastSec)
                {
                    return;
                }

                m_lastMin = min;
                m_lastSec = sec;

                // Defend mode shows the plain digits with no color tag. Other modes use one NGUI
                // color tag at or below the EC_FuBenTimeChangColorValue threshold, where the
                // label's scale tween also starts once, and another tag above it.
                if (GameState.GetGameType() != GameType.TYPE_Defend)
                {
                    if (m_limitTime <= ConstantsData.GetValue(EnumConstants.EC_FuBenTimeChangColorValue))
                    {
                        curString.Append("[f82b2b]");
                        if (min < 10)
                        {
                            curString.Append("0");
                            curString.Append(min);
                        }
                        else
                        {
                            curString.Append(min);
                        }
                        curString.Append(":");
                        if (sec < 10)
                        {
                            curString.Append("0");
                            curString.Append(sec);
                        }
                        else
                        {
                            curString.Append(sec);
                        }

                        SetLabel(timerLabel, curString.ToString());


                        if (!labelActionFlag)
                        {
                            limitTimeLabelActionScaleBig(true);
                            labelActionFlag = true;
                        }
                    }
                    else
                    {
                        curString.Append("[d5e6fd]");
                        if (min < 10)
                        {
                            curString.Append("0");
                            curString.Append(min);
                        }
                        else
                        {
                            curString.Append(min);
                        }
                        curString.Append(":");
                        if (sec < 10)
                        {
                            curString.Append("0");
                            curString.Append(sec);
                        }
                        else
                        {
                            curString.Append(sec);
                        }

                        SetLabel(timerLabel, curString.ToString());
                    }
                }
                else
                {
                    if (min < 10)
                    {
                        curString.Append("0");
                        curString.Append(min);
                    }
                    else
                    {
                        curString.Append(min);
                    }
                    curString.Append(":");
                    if (sec < 10)
                    {
                        curString.Append("0");
                        curString.Append(sec);
                    }
                    else
                    {
                        curString.Append(sec);
                    }

                    SetLabel(timerLabel, curString.ToString());
                }
            }
            else
            {
                // Time is up. Outside world boss fights, a countdown (type 0) raises
                // LevelLimitOver on each frame while the level state is not yet Level_TimeOver,
                // and stops the scale tween. In world boss fights the timer is hidden instead.
                if (GameState.GetGameType() != GameType.TYPE_WorldBoss)
                {
                    if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_TimeOver)
                    {

                        if (m_timeType == 0)
                        {
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.LevelLimitOver);

                            limitTimeLabelActionScaleBig(false);
                        }

                    }
                }
                else
                {
                    SetActive(GetTrans("timer"), false);
                }
            }
        }
    }

    /// <summary>
    /// Shows or hides the timer and opens or closes the clock to match isRevive.
    /// </summary>
    private void setReviveLimitTimeStatus(bool isRevive)
    {
        SetActive(GetTrans("timer"), isRevive);
        // Closed as the hero fell, the window is made anew for the revive: its clock goes on from the time left then.
        if (isRevive && m_limitTime <= 0)
        {
            m_limitTime = m_logTime;
        }

        m_isLevelLimitOpen = isRevive;
    }

    /// <summary>
    /// Both directions clear the attack input; pausing sends request status 1 and resuming sends
    /// status 2.
    /// </summary>
    private void setLevelLimitTimeStatus(bool isPause)
    {
        m_pasueLevelLimitTime = isPause;

        if (isPause)
        {
            m_UICtrl.SetAttackFalse();
            sendPauseFightReq( 1 );
        }
        else
        {
            m_UICtrl.SetAttackFalse();
            sendPauseFightReq( 2 );
        }
    }

  

    /// <summary>
    /// Tells the server a dungeon is paused (status 1) or resumed (status 2). Team dungeon, guild
    /// dungeon and guild war fights send nothing. The type field follows the fight type: dungeon 1,
    /// the money, exp and equip activities 2, expedition 3, protect-girl 4. Other fight types keep
    /// the body's default, and the reply callback does nothing.
    /// </summary>
    private void sendPauseFightReq(int isPause)
    {
		if(GameState.GetGameType() == GameType.TYPE_TeamFuBen)
		{
			return;
		}
        if (CFightInfoSys.Instance != null && ( CFightInfoSys.Instance.getFightType() == FightType.TYPE_Guild_FuBen || CFightInfoSys.Instance.getFightType() == FightType.TYPE_GuildWar))
            return;
        // 暂停游戏
        CSPackageBody csBody = new CSPackageBody();
        CSPworldPauseReq body = new CSPworldPauseReq();
        body.status = isPause;

        FightType ft = FightType.TYPE_None;
        if (CFightInfoSys.Instance != null)
        {
            ft = CFightInfoSys.Instance.getFightType();
        }

        if (ft == FightType.TYPE_Fuben)
        {
            body.type = 1;
        }
        else if (ft == FightType.TYPE_Activity_Money || ft == FightType.TYPE_Activity_Exp || ft == FightType.TYPE_Activity_Equip)
        {
            body.type = 2;
        }
        else if (ft == FightType.TYPE_Activity_Protect_Girl)
        {
            body.type = 4;
        }
        else if (ft == FightType.TYPE_Activity_Expedition)
        {
            body.type = 3;
        }
        else if (ft == FightType.TYPE_Guild_FuBen)
        {
            body.type = 5;
        }

        csBody.pworldPauseReq = body;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_PWORLD_PAUSE, csBody, (msg) =>
        {
             
        }, null, true, false, new CNetSendOption(-1));
    }


    /// <summary>
    /// Timer label, looked up lazily in UpdateLevelLimitTime.
    /// </summary>
    Transform timerLabel;

    /// <summary>
    /// Instantiates the level title banner under LevelNameRoot at its origin and unit scale, with
    /// this window as owner, and plays all of its child tweens. The NPC head setup is scheduled two
    /// seconds later.
    /// </summary>
    void showLevelName(string levelName)
    {
        string assetName = "level_name_title";
        GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, assetName, RessStorgeType.RST_Never, false, this);
        Transform levelNameGbTransform = gb.transform;
        levelNameGbTransform.parent =GetTrans("LevelNameRoot");
        levelNameGbTransform.localScale = Vector3.one;
        levelNameGbTransform.localPosition = Vector3.zero;
        SetLabel(GetTrans( levelNameGbTransform,"label"), levelName);

        PlayTweensInChildren(levelNameGbTransform);

        Invoke("InitNPCPara", 2);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    const float m_randomRange = 1f;
    /// <summary>
    /// Seconds passed to SetPosition along with each monster bar's last-hit time.
    /// </summary>
    const float HP_ACTIVE_TIME = 2;

    string[] m_bossHPSpriteNameArray
    {
        get
        {
            return m_UICtrl.m_bossHPSpriteNameArray;
        }
        set
        {
            m_UICtrl.m_bossHPSpriteNameArray = value;
        }
    }

    /// <summary>
    /// Boss bar values are in bar units: the integer part counts full bars below the top one, and
    /// the fraction is the top bar's fill. m_targetHP is where the bar is heading and m_currentHP
    /// where it is drawn.
    /// </summary>
    private float m_targetHP
    {
        get
        {
            return m_UICtrl.m_targetHP;
        }
        set
        {
            m_UICtrl.m_targetHP = value;
        }
    }
    private float m_currentHP
    {
        get
        {
            return m_UICtrl.m_currentHP;
        }
        set
        {
            m_UICtrl.m_currentHP = value;
        }
    }

    /// <summary>
    /// HP that one bar stands for, set in InitBossHP. SetBossAttackedEffect divides the boss's real
    /// HP by it to get the target.
    /// </summary>
    private double m_singelHPValue
    {
        get
        {
            return m_UICtrl.m_singelHPValue;
        }
        set
        {
            m_UICtrl.m_singelHPValue = value;
        }
    }

    private UISprite m_TopBossHp
    {
        get
        {
            return m_UICtrl.m_TopBossHp;
        }
        set
        {
            m_UICtrl.m_TopBossHp = value;
        }
    }
    private UISprite m_bottomBossHp
    {
        get
        {
            return m_UICtrl.m_bottomBossHp;
        }
        set
        {
            m_UICtrl.m_bottomBossHp = value;
        }
    }
    private UISprite m_coverBossHp
    {
        get
        {
            return m_UICtrl.m_coverBossHp;
        }
        set
        {
            m_UICtrl.m_coverBossHp = value;
        }
    }

    private MonsterData m_bossData
    {
        get
        {
            return m_UICtrl.m_bossData;
        }
        set
        {
            m_UICtrl.m_bossData = value;
        }
    }
    private Creature m_bossCreature
    {
        get
        {
            return m_UICtrl.m_bossCreature;
        }
        set
        {
            m_UICtrl.m_bossCreature = value;
        }
    }

    /// <summary>
    /// Terms of the bar speed formula in SetBossAttackedEffect.
    /// </summary>
    private float m_baseSpeed
    {
        get
        {
            return m_UICtrl.m_baseSpeed;
        }
        set
        {
            m_UICtrl.m_baseSpeed = value;
        }
    }
    private float m_speedCoef1
    {
        get
        {
            return m_UICtrl.m_speedCoef1;
        }
        set
        {
            m_UICtrl.m_speedCoef1 = value;
        }
    }
    private float m_speedCoef2
    {
        get
        {
            return m_UICtrl.m_speedCoef2;
        }
        set
        {
            m_UICtrl.m_speedCoef2 = value;
        }
    }
    private float m_currentSpeed
    {
        get
        {
            return m_UICtrl.m_currentSpeed;
        }
        set
        {
            m_UICtrl.m_currentSpeed = value;
        }
    }
    /// <summary>
    /// True when the boss found by InitBossHP was called by a skill; each search resets it.
    /// </summary>
    private bool m_isCallBoos
    {
        get
        {
            return m_UICtrl.m_isCallBoos;
        }
        set
        {
            m_UICtrl.m_isCallBoos = value;
        }
    }

    /// <summary>
    /// Last show value given to InitBossHP; DoHandleOrgonUIHide calls InitBossHP(true) again when
    /// it is true.
    /// </summary>
    private bool m_isShowHp
    {
        get
        {
            return m_UICtrl.m_isShowHp;
        }
        set
        {
            m_UICtrl.m_isShowHp = value;
        }
    }


    /// <summary>
    /// Caches the top, bottom and cover sprites of the boss bar on the controller.
    /// </summary>
    void InitBossHPSp()
    {
        m_TopBossHp = GetTrans("BossTopHP").GetComponent<UISprite>();
        m_bottomBossHp = GetTrans("BossBottomHP").GetComponent<UISprite>();
        m_coverBossHp = GetTrans("BossCoverHP").GetComponent<UISprite>();
    }

    /// <summary>
    /// With the data gone, UpdateBossData stops at once and the next InitBossHP searches for a new
    /// boss.
    /// </summary>
    void ClearBossData()
    {
        m_bossData = null; 
    }

    /// <summary>
    /// Moves the drawn boss bar toward its target each frame. Nothing happens until InitBossHP has
    /// found a boss.
    /// </summary>
    private void UpdateBossData()
    {
        if (m_bossData == null)
        {
            return;
        }

        // Only a downward move redraws through SetBossHP; an upward move changes m_currentHP
        // without a redraw. Within 0.01 of the target, the cover sprite's fill is set to the
        // current fraction.
        if (m_targetHP < m_currentHP)
        {
            // Time.deltaTime is scaled by timeScale, so dividing undoes that and the bar moves in
            // real time. Example: a 0.032 s real frame at timeScale 0.5 gives deltaTime 0.016;
            // 0.016 / 0.5 × speed 2 = 0.064 bars.
            m_currentHP -= Time.deltaTime * m_currentSpeed / Time.timeScale;
            SetBossHP();
        }
        else if (m_targetHP > m_currentHP + 0.01f)
        {
            m_currentHP += Time.deltaTime * m_currentSpeed / Time.timeScale;
        }
        else
        {
            m_coverBossHp.fillAmount = m_currentHP - (int)(m_currentHP);
        }

        // Once the drawn value rounds up to 0 or below, no bar is left and the boss root is
        // hidden.
        if (Mathf.CeilToInt(m_currentHP) <= 0)
        {
            SetActive(GetTrans("BossRoot"), false);
        }

        //显示护甲值
        float PAPercent = m_bossData.m_currentPABodyValue * 1.0f / m_bossData.m_maxPABodyValue;
        // Armor fill is current over max armor; 30 of 120 gives 0.25. The collapse effect follows
        // the boss creature's IsCollapse flag.
        SetFillSprite(GetTrans("BossPAValue"), PAPercent);
        SetActive(GetTrans("fx_bossbengkui"), m_bossCreature.IsCollapse);
    }

    //HUD
    List<DropTipInfo> m_dropTipList
    {
        // Queue of drop notices, shown one at a time by UpdateDropTips.
        get
        {
            return m_UICtrl.m_dropTipList;
        }
        set
        {
            m_UICtrl.m_dropTipList = value;
        }
    }

    //HUD
    float m_startPlayTime
    {
        // Game time when the head notice started; 0 means nothing is showing.
        get
        {
            return m_UICtrl.m_startPlayTime;
        }
        set
        {
            m_UICtrl.m_startPlayTime = value;
        }
    }
    //HUD
    float m_gapTime
    {
        get
        {
            return m_UICtrl.m_gapTime;
        }
        set
        {
            m_UICtrl.m_gapTime = value;
        }
    }

    /// <summary>
    /// Hides the object when its first UITweener finishes. Clearing onFinished first leaves only
    /// this one handler on that tween.
    /// </summary>
    void SetTweenEndFunc(Transform trans)
    {
        UITweener[] uts = trans.GetComponentsInChildren<UITweener>();
        if(uts != null && uts.Length > 0)
        {
            uts[0].onFinished.Clear();
            uts[0].onFinished.Add(new EventDelegate(() =>
                {
                    SetActive(trans, false);
                }));
        }
    }

    /// <summary>
    /// Creates a new drop_tip at drop_tip_root's origin for each notice. With info present it fills
    /// the icon, name, quality frame and gem marker and plays the tweens; the tween end then hides
    /// it.
    /// </summary>
    void SetTipData(DropTipInfo info)
    {
        GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem,
            "drop_tip", RessStorgeType.RST_Never);
        Transform gbTrans = gb.transform;
        gbTrans.parent = GetTrans("drop_tip_root");
        gbTrans.localPosition = Vector3.zero;
        gbTrans.localScale = Vector3.one;
        if (info != null && gbTrans != null)
        {
            SetActive(gbTrans, true);
            SetSprite(GetTrans(gbTrans, "icon"), info.m_item.icon );
            SetLabel(GetTrans(gbTrans, "name"), info.m_name);
            SetItemQulity(GetTrans(gbTrans, "quality"), info.m_item);
            CheckGemIsCanShow(gbTrans, info.m_item, true);

            PlayTweensInChildren(gbTrans);
        }

        SetTweenEndFunc(gbTrans);
    }

    /// <summary>
    /// Shows queued drop notices one per gap. Example with queue [A, B]: the start time is 0, so A
    /// shows at t0. After the gap, A is removed and B shows. After B's gap, B is removed, the queue
    /// is empty and the start time returns to 0, so the next notice shows at once. Skipped entirely
    /// for one overseas pre-publish build.
    /// </summary>
    void UpdateDropTips()
    {
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
            return;

        if (m_dropTipList.Count > 0)
        {
            if (m_startPlayTime <= 0 || (m_startPlayTime > 0 && GameRoot.m_gameTime - m_startPlayTime > m_gapTime))
            {
                if (m_startPlayTime > 0)
                {
                    m_dropTipList.Remove(m_dropTipList[0]);
                }
                

                m_startPlayTime = GameRoot.m_gameTime;

                if (m_dropTipList.Count > 0)
                {
                    SetTipData(m_dropTipList[0]);
                }
                else
                {
                    m_startPlayTime = 0;
                }
                
            }
        }
    }

    //----------------------------------------

    List<PickupPopup> m_pickupPopupList
    {
        get
        {
            return m_UICtrl.m_pickupPopupList;
        }
        set
        {
            m_UICtrl.m_pickupPopupList = value;
        }
    }
    /// <summary>
    /// Reused buffer of expired popups, filled and emptied every frame.
    /// </summary>
    List<PickupPopup> needRemovePickupPPList = new List<PickupPopup>();

    void AddTeamFuBenReward()
    {
       
    }
    /// <summary>
    /// Each pickup popup follows its world position for 0.9 s, then is hidden. Removal waits for
    /// the second loop so the first loop's indices stay valid.
    /// </summary>
    void UpdatePickupPopup()
    {
        
        needRemovePickupPPList.Clear();
        for (int i = 0; i < m_pickupPopupList.Count; i++)
        {
            PickupPopup pp = m_pickupPopupList[i];
            if (GameRoot.m_gameTime - pp.start_time >= 0.9f)
            {
                needRemovePickupPPList.Add(pp);
                SetActive(pp.trans, false);
                continue;
            }

            pp.trans.localPosition = WorldToScreenPos(pp.position);
        }
        for (int i = 0; i < needRemovePickupPPList.Count; i++)
        {
            m_pickupPopupList.Remove(needRemovePickupPPList[i]);
        }
    }

    /// <summary>
    /// One flag marker per creature and per object; UpdateAttackElementsPos drops any entry whose
    /// SetPosition call returns false.
    /// </summary>
    TortaDorDictionary<Creature, Transform> m_doorFlagList = new TortaDorDictionary<Creature, Transform>();
    TortaDorDictionary<GameObject, Transform> m_gbFlagList = new TortaDorDictionary<GameObject, Transform>();
    
    /// <summary>
    /// Creates the fx_kanmen_ui marker once per creature, at 0.65 scale, on the name root's layer.
    /// Later calls for the same creature do nothing.
    /// </summary>
    void AddDoorFlag(Creature creature)
    {
        if (!m_doorFlagList.ContainsKey(creature))
        {
            string path = "fx_kanmen_ui";
            GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, path, RessStorgeType.RST_Never);
            Transform trans = gb.transform;
            SetAllActive(trans, true);
            trans.parent = GetTrans("monsterHPList");
            WindowRoot.SetLayer(gb, GetTrans("monsterHPList").gameObject.layer);
            trans.localScale = new Vector3(0.65f,0.65f,1);
            m_doorFlagList.Add(creature, trans);
        }
    }

    /// <summary>
    /// Creates the StropFlag marker once per object under the name root; later calls for the same
    /// object do nothing.
    /// </summary>
    void AddGameObjectFlag(GameObject gb)
    {
        Transform trans = null;
        if (!m_gbFlagList.ContainsKey(gb))
        {
            string path = "StropFlag";
            trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, path, RessStorgeType.RST_Never)).transform;
            SetAllActive(trans, true);
            trans.parent = GetTrans("monsterHPList");
            trans.localScale = Vector3.one;
            m_gbFlagList.Add(gb, trans);
        }
    }

    string m_damagePopupPrefabName
    {
        get
        {
            return m_UICtrl.m_damagePopupPrefabName;
        }
        set
        {
            m_UICtrl.m_damagePopupPrefabName = value;
        }
    }

    TortaDorDictionary<DamagePopup, Creature> m_DamagePopupList
    {
        get
        {
            return m_UICtrl.m_DamagePopupList;
        }
        set
        {
            m_UICtrl.m_DamagePopupList = value;
        }
    }

    Dictionary<int, Stack<GameObject>> m_MovedPopList
    {
        get
        {
            return m_UICtrl.m_MovedPopList;
        }
        set
        {
            m_UICtrl.m_MovedPopList = value;
        }
    }

    string fx_bossbenkuiName = "fx_bossbenkui";

    /// <summary>
    /// Shows and hides the named collapse effect node; UpdateBossData sets fx_bossbengkui
    /// separately from the boss's collapse flag.
    /// </summary>
    void BossCollapseStart()
    {
        SetActive(GetTrans(fx_bossbenkuiName), true);
    }

    void BossCollapseEnd()
    {
        SetActive(GetTrans(fx_bossbenkuiName), false);
    }

    /// <summary>
    /// Scratch buffers that UpdateAttackElementsPos clears, fills with the surviving entries and
    /// then copies back every frame.
    /// </summary>
    List<DamagePopup> m_needRemoveDamagePPList = new List<DamagePopup>();

    TortaDorDictionary<Creature, CreatureHP> temp = new TortaDorDictionary<Creature, CreatureHP>();
    TortaDorDictionary<Creature, Transform> temp_doorFlag = new TortaDorDictionary<Creature, Transform>();
    TortaDorDictionary<GameObject, Transform> temp_GBFlag = new TortaDorDictionary<GameObject, Transform>();
    TortaDorDictionary<Creature, Transform> temp_GuildGB = new TortaDorDictionary<Creature, Transform>();
    TortaDorDictionary<Creature, CFightInfoSys.CEnemyMonsterData> temp_PlayerMonsterHeadData = new TortaDorDictionary<Creature, CFightInfoSys.CEnemyMonsterData>();

    /// <summary>
    /// Each overhead list is filtered by SetPosition. Entries for which it returns false are
    /// dropped. The rest are copied back in their old order, because TortaDorDictionary is read by
    /// index.
    /// </summary>
    void UpdateAttackElementsPos()
    {
        //怪物血条
        temp.Clear();
        // Monster bars pass their last-hit time and HP_ACTIVE_TIME to SetPosition, which decides
        // from them whether the bar is kept.
        for (int id = 0; id < m_monsterHPList.Count; id++)
        {
            Creature creature = m_monsterHPList.GetKey(id);
            CreatureHP ch = m_monsterHPList[creature];
            Transform trans = ch.m_trans;
            Creature followCreautre = creature;

            float lastAttacked = ch.m_lastAttackedTime;
            if (m_UICtrl.SetPosition(trans, followCreautre, lastAttacked, HP_ACTIVE_TIME, HeadIconType.HP))
            {
                temp.Add(creature, ch);
            }
        }

        m_monsterHPList.Clear();

        for (int id = 0; id < temp.Count; id++)
        {
            m_monsterHPList.Add(temp.GetKey(id), temp.GetValue(id));
        }

        //飘字造成伤害
        m_needRemoveDamagePPList.Clear();
        // Damage popups live 0.8 s. Expired ones go back to the controller by damage type and are
        // removed only after the loop, so the index walk is not disturbed. Live ones follow their
        // world hit point.
        for (int i = 0; i < m_DamagePopupList.Count; i++)
        {
            DamagePopup dp = m_DamagePopupList.GetKey(i);
            Creature crea = m_DamagePopupList[dp];
            Transform trans = dp.mTrans;
            float startTime = dp.mStartTime;

            if (GameRoot.m_gameTime - startTime >= 0.8f)
            {
                m_needRemoveDamagePPList.Add(dp);
                m_UICtrl.PutDamagePopup(dp.damageType, trans);
                continue;
            }

            trans.localPosition = WorldToScreenPos(dp.mHitPos);
        }

        for (int i = 0; i < m_needRemoveDamagePPList.Count; i++)
        {
            m_UICtrl.RemoveDamagePopup(m_needRemoveDamagePPList[i]);
        }


        //怪物小旗子
        temp_doorFlag.Clear();
        // Door flags, player head data and guild bars pass −1 for both times; the object flags use
        // the GameObject overload of SetPosition.
        for (int id = 0; id < m_doorFlagList.Count; id++)
        {
            Creature creature = m_doorFlagList.GetKey(id);
            Transform trans = m_doorFlagList[creature];
            Creature followCreautre = creature;

            if (m_UICtrl.SetPosition(trans, followCreautre, -1, -1, HeadIconType.AttackTips))
            {
                temp_doorFlag.Add(creature, trans);
            }
        }

        m_doorFlagList.Clear();

        for (int id = 0; id < temp_doorFlag.Count; id++)
        {
            m_doorFlagList.Add(temp_doorFlag.GetKey(id), temp_doorFlag.GetValue(id));
        }


        //玩家怪物血条
        temp_PlayerMonsterHeadData.Clear();
        for (int id = 0; id < m_PlayerMonsterHeadData.Count; id++)
        {

            Creature creature = m_PlayerMonsterHeadData.GetKey(id);
            CFightInfoSys.CEnemyMonsterData data = m_PlayerMonsterHeadData[creature];
            Transform trans = data.m_nameTrans;
            Creature followCreautre = creature;

            if(m_UICtrl.SetPosition(trans, followCreautre, -1,- 1, HeadIconType.HP))
            {
                temp_PlayerMonsterHeadData.Add(creature, data);
            }

        }

        m_PlayerMonsterHeadData.Clear();

        for (int id = 0; id < temp_PlayerMonsterHeadData.Count; id++)
        {
            m_PlayerMonsterHeadData.Add(temp_PlayerMonsterHeadData.GetKey(id), temp_PlayerMonsterHeadData.GetValue(id));
        }

        //gb位置
        temp_GBFlag.Clear();
        for (int id = 0; id < m_gbFlagList.Count; id++)
        {
            GameObject gb = m_gbFlagList.GetKey(id);
            Transform trans = m_gbFlagList[gb];
            GameObject followGB = gb;

            if(m_UICtrl.SetPosition(trans, followGB))
            {
                temp_GBFlag.Add(gb, trans);
            }
        }

        m_gbFlagList.Clear();

        for (int id = 0; id < temp_GBFlag.Count; id++)
        {
            m_gbFlagList.Add(temp_GBFlag.GetKey(id), temp_GBFlag.GetValue(id));
        }


        // Guild dungeon progress bars are pruned the same way, but their trailing progress values
        // are kept in a separate dictionary.
        temp_GuildGB.Clear();
        for (int id = 0; id < m_GuildFuBenGBList.Count; id++)
        {
            Creature creature = m_GuildFuBenGBList.GetKey(id);
            Transform trans = m_GuildFuBenGBList[creature];
            Creature followCreautre = creature;

            if (m_UICtrl.SetPosition(trans, followCreautre, -1, -1, HeadIconType.HP))
            {
                temp_GuildGB.Add(creature, trans);
            }
        }

        m_GuildFuBenGBList.Clear();

        for (int id = 0; id < temp_GuildGB.Count; id++)
        {
            m_GuildFuBenGBList.Add(temp_GuildGB.GetKey(id), temp_GuildGB.GetValue(id));
        }
    }

    /// <summary>
    /// isHide is passed through as the active state of the four corner groups and the joystick
    /// component, so true shows them.
    /// </summary>
    void HandleOrgonUIHide(bool isHide)
    {
        StartCoroutine(DoHandleOrgonUIHide(isHide));
    }

    WaitForEndOfFrame endOfFrame = new WaitForEndOfFrame();

    /// <summary>
    /// When showing, waits one frame at a time while the plot window is on top; hiding applies at
    /// once. Afterwards the boss bar is rebuilt if it was last asked to show.
    /// </summary>
    IEnumerator DoHandleOrgonUIHide(bool isHide)
    {
        while(isHide && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == TortaDorWindowEnum.plot_ui_window)
        {
            yield return endOfFrame;
        }
        NGUITools.SetActive(GetTrans("topRight").gameObject ,isHide);
        NGUITools.SetActive(GetTrans("topLeft").gameObject, isHide);
        NGUITools.SetActive(GetTrans("bottom_left").gameObject, isHide);
        NGUITools.SetActive(GetTrans("bottom_right").gameObject, isHide);

        EnableJoyStick(isHide);

        if(m_isShowHp)
            InitBossHP(true);
    }

    int m_comboSum
    {
        get
        {
            return m_UICtrl.m_comboSum;
        }
        set
        {
            m_UICtrl.m_comboSum = value;
        }
    }
    float m_comboLastTime
    {
        get
        {
            return m_UICtrl.m_comboLastTime;
        }
        set
        {
            m_UICtrl.m_comboLastTime = value;
        }
    }

    /// <summary>
    /// True between the peerless begin and end events; UpdateCalledCardLeftTime freezes the card
    /// timer while it is set.
    /// </summary>
    bool m_isPeerlessTime = false;

    /// <summary>
    /// Slides the corner groups and star panel out, hides the joystick root and all flags, and
    /// disables the joystick component two frames later.
    /// </summary>
    void HandlePeerless()
    {
        PlayTweenPos(GetTrans("bt_right"));
        PlayTweenPos(GetTrans("bt_left"));
        PlayTweenPos(GetTrans("top_right"));
        PlayTweenPos(GetTrans("top_left"));
        PlayTweenPos(stars_result);
        SetActive(m_js, false);

        HideDoorFlag(false);
        m_isPeerlessTime = true;

        // Delayed by two frames with TimerSys's frame events.
        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            EnableJoyStick(false);
        }, 2);
    }


    /// <summary>
    /// Slides everything back, refreshes the hero HP and the rage display, and shows the flags
    /// again. The joystick root and component return two frames later.
    /// </summary>
    void HandlePeerlessEnd()
    {
        PlayTweenPos(GetTrans("bt_right"), false);
        PlayTweenPos(GetTrans("bt_left"), false);
        PlayTweenPos(GetTrans("top_right"), false);
        PlayTweenPos(GetTrans("top_left"), false);
        PlayTweenPos(stars_result, false);
        UpdateHP(true);

        m_UICtrl.UpdateRage();

        HideDoorFlag(true);
        m_isPeerlessTime = false;

        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
        {
            SetActive(m_js, true);
            EnableJoyStick(true);
        }, 2);

    }

    /// <summary>
    /// Plays the TweenPosition forward or back. With isIn, forward uses a 0.01 s duration and back
    /// 0.4 s; that duration stays on the component, so later calls without isIn use whatever was
    /// set last.
    /// </summary>
    void PlayTweenPos(Transform trans, bool forward = true, bool isIn = false)
    {
        if (trans != null)
        {
            TweenPosition tp = trans.GetComponent<TweenPosition>();
            if (tp != null)
            {
                float dur = tp.duration;

                if (isIn)
                {
                    if (forward)
                    {
                        tp.duration = 0.01f;
                    }
                    else
                    {
                        tp.duration = 0.4f;
                    }
                }

                if (forward)
                {
                    tp.PlayForward();
                }
                else
                {
                    tp.PlayReverse();
                }
            }
        }
    }

    /// <summary>
    /// Hides door flags but keeps their entries, so HideDoorFlag(true) or the peerless end can show
    /// them again.
    /// </summary>
    void ClearDoorFlag()
    {
        for (int i = 0; i < m_doorFlagList.Count; i++)
        {
            NGUITools.SetActive(m_doorFlagList.GetValue(i).gameObject, false);
        }
    }

    /// <summary>
    /// isHide is used as the active state: false hides door and object flags, true shows them.
    /// </summary>
    void HideDoorFlag(bool isHide)
    {
        for (int i = 0; i < m_doorFlagList.Count; i++)
        {
            NGUITools.SetActive(m_doorFlagList.GetValue(i).gameObject, isHide);
        }


        for (int i = 0; i < m_gbFlagList.Count; i++)
        {
            NGUITools.SetActive(m_gbFlagList.GetValue(i).gameObject, isHide);
        }
    }

    /// <summary>
    /// Shows the QTE root, skipped in one overseas pre-publish build. When the QTE guide is
    /// pending, the trigger waits 0.3 s in a coroutine before firing and removing itself.
    /// </summary>
    void HandleQTEStart()
    {
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
            return;

        SetActive(GetTrans("qteRoot"), true);


        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.TriggerQTE))
        {
            StartCoroutine(WaitForQTEParticle());
        }
    }

    IEnumerator WaitForQTEParticle()
    {
        yield return new WaitForSeconds( 0.3f );
        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.TriggerQTE, new String[] { });
        NewPlayerGuideSys.Instance.RemoveNeedTriggerSp(NewPlayerGuideConditionSpType.TriggerQTE);
    }

    void HandleQTEEnd()
    {
        SetActive(GetTrans("qteRoot"), false);
    }

    /// <summary>
    /// Pauses or restarts every particle system under the QTE root, only while that root is active.
    /// </summary>
    void HandleQTEPause( bool isPause )
    {
        Transform qteRootTrans = GetTrans("qteRoot");
        if (NGUITools.GetActive(qteRootTrans.gameObject))
        {
            ParticleSystem[] pss = qteRootTrans.GetComponentsInChildren<ParticleSystem>();
            if(isPause)
            {
                for (int i = 0; i < pss.Length; i++)
                {
                    pss[i].Pause();
                }
            }
            else
            {
                for (int i = 0; i < pss.Length; i++)
                {
                    pss[i].Play();
                }
            }
        }
    }

    TortaDorDictionary<Creature, GameObject> m_monsterChatDic = new TortaDorDictionary<Creature, GameObject>();
    /// <summary>
    /// Creates one chat bubble per creature, sized to its text with fixed padding. When its tween
    /// finishes, the bubble hides and its entry is removed, so a later chat from the same creature
    /// gets a new bubble.
    /// </summary>
    void AddMonsterChat(Creature creature,  MonsterData monsterData)
    {
        if (!m_monsterChatDic.ContainsKey(creature))
        {
            GameObject monsterChatGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "monsterChatItem", RessStorgeType.RST_Never);
            if (monsterChatGB != null)
            {
                SetAllActive(monsterChatGB.transform, true);
                monsterChatGB.transform.parent = GetTrans("monsterHPList");
                monsterChatGB.transform.localScale = Vector3.one;
                SetLabel(GetTrans(monsterChatGB.transform, "value"), monsterData.m_chatContent);
                WindowRoot.AutoSetBgScale(GetTrans(monsterChatGB.transform, "backBG"), GetTrans(monsterChatGB.transform, "value"), new Vector4(30, 15, 30, 50));
                UITweener ut = monsterChatGB.GetComponent<UITweener>();
                if (ut != null)
                {
                    ut.ResetToBeginning();
                    ut.enabled = true;
                    ut.onFinished.Clear();
                    ut.onFinished.Add(new EventDelegate(() =>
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

    /// <summary>
    /// Repositions every live chat bubble above its creature each frame.
    /// </summary>
    void UpdateMonsterChat()
    {
        for (int i = 0; i < m_monsterChatDic.Count; i++)
        {
            Creature creature = m_monsterChatDic.GetKey(i);
            Transform trans = m_monsterChatDic[creature].transform;
            m_UICtrl.SetPos(creature, trans, HeadIconType.HP);
        }
    }

    float m_calledCardDispearTime
    {
        get
        {
            return m_UICtrl.m_calledCardDispearTime;
        }
        set
        {
            m_UICtrl.m_calledCardDispearTime = value;
        }
    }

    /// <summary>
    /// Read by UpdateCalledCardLeftTime to hide or show the card-call hint effect; InitWindowDetail
    /// clears both flags.
    /// </summary>
    bool m_isInBossFight
    {
        get
        {
            return m_UICtrl.m_isInBossFight;
        }
        set
        {
            m_UICtrl.m_isInBossFight = value;
        }
    }

    bool m_isCanCallCard
    {
        get
        {
            return m_UICtrl.m_isCanCallCard;
        }
        set
        {
            m_UICtrl.m_isCanCallCard = value;
        }
    }

    /// <summary>
    /// Card-call button handler. In order, it stops during cut scenes, shows a tip when the own
    /// side can't attack in real-time PvP, stops when the own creature in battle war or country
    /// border can't be controlled, hides the score board, and applies the click-interval check.
    /// Battle war then adds buffs and a skill cooldown instead of calling a card. With no callable
    /// card it stops; otherwise the first card is called and the guide advances.
    /// </summary>
    void HandleClickCall(GameObject gb)
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }

        if(RealTimePVPSys.Instance.CheckIsRTPVPState() && !RealTimePVPSys.Instance.m_data.CheckSelfCanAttack())
        {
            WindowRoot.ShowTips(182098);
            return;
        }

        if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            Creature creature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID);
            if(creature != null && creature.DontControlState())
            {
                return;
            }
        }

        EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);

        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        if (RealTimePVPSys.Instance.CheckIsBattleWar())
        {
            CBattlePVPSys.Instance.AddBuffLs(806082, 806091);
            ((PlayerController)CPlayer.GetSelf().m_player.m_fightLogic).AddCD("4", 
                ConstantsData.GetValue(EnumConstants.EC_800011_SkillCDId), 
                0, 
                false);
            return;
        }

        if (CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0)
        {
            return;
        }

        DoubleClickCall(gb);

        TriggerNewPlayerGuideBtn("skill4Btn");
    }

    /// <summary>
    /// The slot is the number before the first '_' in the button name, shifted by how many of three
    /// slots are empty. Example: "2_fujiang" with two callable cards gives 2 − (3 − 2) = 1, the
    /// second card. int.Parse throws FormatException when the prefix isn't a number.
    /// </summary>
    void CallCardCreature(Transform trans)
    {
        int index = int.Parse(trans.name.Split('_')[0]) - (3 - CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count);
        SucCallCard(index);
    }

    void DoubleClickCall(GameObject gb)
    {
        EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad, null, null);

        // HandleClickCall has just checked the click's interval: only the guide's button is checked here.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        SucCallCard(0);
    }

    /// <summary>
    /// Stores the chosen card id in the UI temp pool for ShowCalledCardAnim, then raises the
    /// CallCard attack, closes the summon panel and plays the summon sound. An index past the list,
    /// or a null list, does nothing.
    /// </summary>
    void SucCallCard(int index)
    {
        List<int> cardIDList = CCardSys.Instance.GetCanCallCardLs(PVPTeam.self);
        if (cardIDList == null || cardIDList.Count <= index)
        {
            return;
        }
        UITempDataPool.InsetData(EnumUITempData.ETD_CallCardID, cardIDList[index]);

        fty.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.CallCard);

        SetActive(GetTrans("fujiangzhaohuan"), false);

        PlayUISound(EnumFightCommonSounds.UI_Summon_Lieutenant_1);
    }

    /// <summary>
    /// Loads the icon of the card at index onto both summon buttons; an index past the list does
    /// nothing.
    /// </summary>
    private void SetCallCardIcon(int index)
    {
        List<int> cardIDList = CCardSys.Instance.GetCanCallCardLs(PVPTeam.self);

        if (cardIDList == null || cardIDList.Count <= index)
        {
            return;
        }
        CCardSys.CCard callCard = CCardSys.Instance.GetEnableCardByID(cardIDList[index]);
        LoadIcon(GetTrans(GetTrans("skill4Root"), "btn_bg"), callCard.m_icon);
        LoadIcon(GetTrans(GetTrans("skill9Root"), "btn_bg"), callCard.m_icon);
    }

    /// <summary>
    /// Counts the card use, then shows the call animation for the id SucCallCard stored.
    /// </summary>
    void HandleCardCallSucc()
    {
        GameRoot.GetGameSystem<CFightInfoSys>().addCardUseNum();
        ShowCalledCardAnim();
    }

    /// <summary>
    /// Unboxes the stored id, so the pool entry must hold an int. A found card sets the disappear
    /// time to now plus the card lifetime and shows both card panels and the name banner.
    /// </summary>
    void ShowCalledCardAnim()
    {
        int cardID = (int)UITempDataPool.GetData(EnumUITempData.ETD_CallCardID);

        CCardSys.CCard callCard = CCardSys.Instance.GetEnableCardByID(cardID);
        if (callCard != null)
        {
            ShowCalledCardAnim(GetTrans("cardCallAnim"), callCard);
            ShowCalledCardAnim(GetTrans("secCardCallAnim"), callCard);

            m_calledCardDispearTime = GameRoot.m_gameTime + ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime);

            PlayCardFightSound(callCard);

            SetActive(GetTrans("callCardLabelAnim"), true);
            LoadIcon(GetTrans("callCardIcon1"), callCard.m_icon);
            SetLabel(GetTrans("cardCardLabel"), TextData.GetText(EnumText.ET_WB_CardCardName, new string[] { callCard.m_name }));
            ResetTweenAnim(GetTrans("callCardLabelAnim"));
            PlayTweenAnim(GetTrans("callCardLabelAnim"));
        }


    }

    void ShowCalledCardAnim(Transform trans, CCardSys.CCard callCard)
    {
        SetActive(trans, true);
        LoadIcon(GetTrans(trans, "callCardIcon2"), callCard.m_icon);
    }

    /// <summary>
    /// Plays the card's second audio entry; cards with fewer than two entries stay silent.
    /// </summary>
    void PlayCardFightSound(CCardSys.CCard card)
    {
        CardState cs = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(card.m_id);
        if (cs != null)
        {
            if (cs.cardaudio.Count > 1)
            {
                GameObject gb = ResourceMgr.InitAsset(RessType.RT_UICardSound, cs.cardaudio[1], RessStorgeType.RST_Never) as GameObject;
                if (gb != null)
                {
                    AudioSource item = gb.GetComponent<AudioSource>();
                    if (item != null)
                    {
                        CCardSys.Instance.PlayCardSound(item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts down the called card's life. During peerless the end time moves forward by each
    /// frame's time, so the remaining time holds still.
    /// </summary>
    void UpdateCalledCardLeftTime()
    {
        if (m_isPeerlessTime)
        {
            m_calledCardDispearTime += Time.deltaTime;
            return;
        }

        if (GameRoot.m_gameTime < m_calledCardDispearTime)
        {
            float cutTime = m_calledCardDispearTime - GameRoot.m_gameTime;
            // The slider fill is the remaining time over the full lifetime; with a 30 s lifetime
            // and 12 s left it is 0.4. During a boss fight the hint effect is hidden while a card
            // is active.
            float percent = cutTime / ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime);

            SetFillSprite(GetTrans(GetTrans("cardCallAnim"), "cardLeftSlider"), percent);
            SetFillSprite(GetTrans(GetTrans("secCardCallAnim"), "cardLeftSlider"), percent);

            if (m_isInBossFight)
            {
                SetActive(GetTrans(GetTrans("cardCallAnim"), "fx_jineng_tishi_01"), false);
                SetActive(GetTrans(GetTrans("secCardCallAnim"), "fx_jineng_tishi_01"), false);
            }

            UpdateCardHeadIcon();       
        }
        else
        {
            // Once the card expires, its head label and panels are hidden, and if cards can be
            // called the hint effect shows only during a boss fight.
            SetActive(m_cardHeadTrans, false);
            SetActive(GetTrans("cardCallAnim"), false);

            SetActive(GetTrans("secCardCallAnim"), false);

            SetActive(GetTrans("callCardLabelAnim"), false);

            if (m_isCanCallCard)
            {
                SetActive(GetTrans(GetTrans("cardCallAnim"), "fx_jineng_tishi_01"), m_isInBossFight);
                SetActive(GetTrans(GetTrans("secCardCallAnim"), "fx_jineng_tishi_01"), m_isInBossFight);
            }

        }
    }

    Transform m_cardHeadTrans;
    Creature m_callCardCreature;
    private float m_lastProgress;
    private static float cutdownDeltaTime;

    /// <summary>
    /// Labels the called card's creature. A null creature hides the label. The label is created
    /// once under the name root and reused for later calls, and gets the card's name with a color
    /// tag and a class icon.
    /// </summary>
    void AddHeadIconToCard(Creature creature, int cardId)
    {
        if (creature == null)
        {
            SetActive(m_cardHeadTrans, false);
            return;
        }

        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardId);
        m_callCardCreature = creature;

        if (m_cardHeadTrans == null)
        {
            GameObject callCardGb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "label_card", RessStorgeType.RST_Never);
            SetAllActive(callCardGb.transform, true);
            callCardGb.transform.parent = GetTrans("monsterHPList");
            m_cardHeadTrans = callCardGb.transform;
            m_cardHeadTrans.localPosition = Vector3.zero;
            m_cardHeadTrans.localScale = Vector3.one;
        }

        SetActive(m_cardHeadTrans, true);

        SetLabel(GetTrans(m_cardHeadTrans, "uname"), "[19d42b]" + card.m_name);

        string fenlei = "";
        // Card types 1 to 5 each pick a class icon; any other type leaves the sprite name empty.
        switch (card.m_cardType)
        {
            case 1:
                fenlei = "ico_fujiang_quan";
                break;
            case 3:
                fenlei = "ico_fujiang_jing";
                break;
            case 2:
                fenlei = "ico_fujiang_gong";
                break;
            case 4:
                fenlei = "ico_fujiang_liao";
                break;
            case 5:
                fenlei = "ico_fujiang_fu";
                break;
        }
            SetSprite(GetTrans(m_cardHeadTrans, "fenLei"), fenlei);
    }

    /// <summary>
    /// Hides the card head label once the game is over; otherwise it follows the card creature.
    /// </summary>
    void UpdateCardHeadIcon()
    {
        if (GameState.CheckHasGameOver())
        {
            SetActive(m_cardHeadTrans, false);
            return;
        }

        if (null != m_callCardCreature && null!= m_cardHeadTrans)
        {
            m_UICtrl.SetPos(m_callCardCreature, m_cardHeadTrans, HeadIconType.HP);
        }
    }

    /// <summary>
    /// Type 1 shows the small rage mark; type 2 shows the big one and hides the small one. The mark
    /// is placed 2 units above the object tagged "Boss" and hidden after 3 seconds. With no such
    /// object, nothing shows.
    /// </summary>
    private void ShowRageUI(int rageType)
    {
        Transform rageTrans = null;
        switch (rageType)
        {
            case 1:
                rageTrans = GetTrans("bossSmallRage");
                break;
            case 2:
                rageTrans = GetTrans("bossBigRage");
                SetActive(GetTrans("bossSmallRage"), false);
                break;
        }

        GameObject boss = GameObject.FindWithTag("Boss");
        if (boss == null)
        {
            return;
        }

        rageTrans.localPosition = WorldToScreenPos(boss.transform.position + new Vector3(0, 2, 0));
        SetActive(rageTrans, true);

        TimerSys.Instance.AddTimerEventByLeftTime(() => 
        {
            SetActive(rageTrans, false);
        }, 3);
       
    }

    /// <summary>
    /// Shows kills over the level's total monster count, for example 12/30.
    /// </summary>
    void ShowKillMonsterNum()
    {
        int rayAttackNum = GameRoot.GetGameSystem<CFightInfoSys>().m_finishLevelData.m_singleLevelKillMonsterIDs.Count;
        Transform rayAttackNumRoot = GetTrans(GetTrans("topRight"), "kill_monster");
        SetActive(rayAttackNumRoot, true);

        SetLabel(GetTrans(rayAttackNumRoot, "txt_num"), "[48b4f2]" + rayAttackNum + "/" + GameState.m_curMonsterTotalNum);

    }

    /// <summary>
    /// Hides the extra HUD groups. &amp;&amp; binds tighter than ||: when the world boss is not in
    /// its normal state, or the attack city has started with its boss ready, only the exit button
    /// is hidden and topRight stays; otherwise topRight is hidden.
    /// </summary>
    void DisableExtraJoystick()
    {
        SetActive(GetTrans("topLeft"), false);
        SetActive(GetTrans("bottom_right"), false);
        SetActive(GetTrans("center"), false);
        SetActive(GetTrans("drop_tip_root"), false);
        SetActive(GetTrans("BossRoot"), false);
        EnableTeamFubenWindowItem(false);

        if (GameState.GetGameType() == GameType.TYPE_WorldBoss && (int)WorldBossSys.Instance.GetState() != (int)WorldBossSys.EnumState.ES_Normal
            || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && CGuildWarSys.Instance.CheckGuildWarStart() && CGuildWarSys.Instance.CheckBossHasInit())
        {
            SetActive(GetTrans("exitGameBtn"), false);
        }
        else
        {
            SetActive(GetTrans("topRight"), false);
        }
    }

    /// <summary>
    /// Names of windows currently open over the HUD; while it is non-empty the joystick is off and
    /// object clicks are blocked.
    /// </summary>
    List<string> m_hasOpenedWindowLs = new List<string>();

    /// <summary>
    /// Tracks other windows over the HUD. Its own window and a fixed list of overlay windows are
    /// ignored, and lua windows are keyed by their lua name. Example: A opens (locked), B opens, A
    /// closes (still locked), B closes (unlocked). Opening a name already in the list changes
    /// nothing.
    /// </summary>
    void HandleWindowOpen(bool open, TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        if (windowEnum == m_currentWindowEnum)
        {
            return;
        }

        if (windowEnum == TortaDorWindowEnum.worldbossWait_ui_window
            ||  windowEnum == TortaDorWindowEnum.guildwar_attackcity_wait_ui_window
            ||  windowEnum == TortaDorWindowEnum.guildwar_battle_wait_ui_window
            || windowEnum == TortaDorWindowEnum.cutscene_ui_window
            || luaWindowName == "main_ui_window"
            || windowEnum == TortaDorWindowEnum.err_tips_ui_window
            || windowEnum == TortaDorWindowEnum.guide_ui_window
            || windowEnum == TortaDorWindowEnum.msgeverywhere_ui_window
            || windowEnum == TortaDorWindowEnum.err_tips_ui_window
            || windowEnum == TortaDorWindowEnum.guide_ui_window
            || windowEnum == TortaDorWindowEnum.main_chat_ui_window
            || windowEnum == TortaDorWindowEnum.juxianzhuang_chat_ui_window
            || windowEnum == TortaDorWindowEnum.pvp_result_ui_window
			|| windowEnum == TortaDorWindowEnum.guildwar_battle_round_result_ui_window
            || windowEnum == TortaDorWindowEnum.guildwar_battle_result_ui_window
            || windowEnum == TortaDorWindowEnum.cutscene_skip_ui_window
            || windowEnum == TortaDorWindowEnum.task_collection_ui_window
            || luaWindowName == "new_pvp_play_ui_window"
            )
        {
            return;
        }


        string windowName = null;
        if (windowEnum == TortaDorWindowEnum.luaWindow)
        {
            windowName = luaWindowName;
        }
        else
        {
            windowName = windowEnum.ToString();
        }
        
        if (open)
        {
            if (m_hasOpenedWindowLs.Contains(windowName))
            {
                return;
            }

			// Only the first open of each name raises ForbidClickObject, disables the joystick and
			// shows the finger pointer.
			EventSys.Instance.AddEventNow(EEventType.ForbidClickObject, true);

            m_hasOpenedWindowLs.Add(windowName);
            EnableJoyStick(false);

            SetActive(GetTrans("joyFingerPoint"), true);
        }
        else
        {
            if (m_hasOpenedWindowLs.Contains(windowName))
            {
                m_hasOpenedWindowLs.Remove(windowName);
            }

            // The lock lifts only when the last tracked window closes.
            if (m_hasOpenedWindowLs.Count == 0)
            {
                EnableJoyStick(true);

                SetActive(GetTrans("joyFingerPoint"), false);

                EventSys.Instance.AddEventNow(EEventType.ForbidClickObject, false);
            }

        }
    }

	//--------------------- Guild FuBen -------------------------
    public void RefreshGuildFubenGBProgress(Creature creature, float progressRatio)
	{
		Transform trans = null;
		if (!m_GuildFuBenGBList.ContainsKey(creature))
		{
			string path = "toushiche_progress";
			trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, path, RessStorgeType.RST_Never)).transform;
			SetAllActive(trans, true);
			trans.parent = GetTrans("monsterHPList");
			trans.localScale = Vector3.one;
			m_GuildFuBenGBList.Add(creature, trans);

			m_GuildFuBenGBProgressList[creature] = 0;
		}
		else
		{
			trans = m_GuildFuBenGBList[creature];
		}
        SetFillSprite(GetTrans(trans, "ico_progress"), progressRatio);
		if (m_GuildFuBenGBProgressList[creature] > progressRatio)
		{
			SetFillSprite(GetTrans(trans, "ico_progress_slow"), m_GuildFuBenGBProgressList[creature]);
			m_GuildFuBenGBProgressList[creature] -= 0.01f;
		}
		else
		{
			m_GuildFuBenGBProgressList[creature] = progressRatio;
		}

		// One label text shows while the ratio is below 1 and another once it is full.
		if (progressRatio < 1)
		{
			SetLabel(GetTrans(trans, "label"),  TextData.GetText(400119));
		}
		else
		{
			SetLabel(GetTrans(trans, "label"), TextData.GetText(400120));
		}
	}

    /// <summary>
    /// Trailing value of each creature's slow progress fill, keyed like m_GuildFuBenGBList.
    /// </summary>
    Dictionary<Creature, float> m_GuildFuBenGBProgressList = new Dictionary<Creature, float>();

    TortaDorDictionary<Creature, Transform> m_GuildFuBenGBList = new TortaDorDictionary<Creature, Transform>();

    Vector2 position_offset = new Vector2(20, -20);



    /// <summary>
    /// Runs the peerless hide, then shows the friend-help banner with the friend's name. The icon
    /// is the magic hero head when one is set; otherwise it comes from the current friend's avatar,
    /// which is cast to ExpeditionOpponent.
    /// </summary>
    void HandleFriendHelpAnim()
    {
        HandlePeerless();
        SetActive(GetTrans("friendHelp"), true);
        ResetTweenAnim(GetTrans("friendHelp"));
        PlayTweenAnim(GetTrans("friendHelp"));
        SetLabel(GetTrans("friendHelpLabel"), TextData.GetText(EnumText.ET_WB_FriendHelpName, new string[] { FriendSys.instance.GetCurrentHelpFriendName() }));

        if (string.IsNullOrEmpty(FriendSys.instance.GetMagicHeroHeadIcon()))
        {
            int avatar = ((ExpeditionOpponent)FriendSys.instance.GetCurrentFriend()).basicInfo.avtar;
            LoadIcon(GetTrans("friendIco"), GetHeadByAvatar(avatar, false));
        }
        else
        {
            LoadIcon(GetTrans("friendIco"), FriendSys.instance.GetMagicHeroHeadIcon());
        }
    }


    /// <summary>
    /// Countdown bars for hidden monsters, one per creature, refreshed and pruned by
    /// UpdateHidenMonsterCutDownTime.
    /// </summary>
    TortaDorDictionary<Creature, CutdownData> m_hidenMonsterCutdownDic = new TortaDorDictionary<Creature, CutdownData>();
    /// <summary>
    /// Creates the countdown bar once per creature, with the given birth time, and sets its slider
    /// before the first frame; later calls for the same creature do nothing.
    /// </summary>
    void AddHidenMonsterCutDownTime(Creature creature, float bornTime)
    {
        if (!m_hidenMonsterCutdownDic.ContainsKey(creature))
        {
            GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "hidenMonsterCutdown", RessStorgeType.RST_Never);
            SetAllActive(gb.transform, true);
            gb.transform.parent = GetTrans("monsterHPList");
            gb.transform.localScale = Vector3.one;
            CutdownData tData = new CutdownData(gb, bornTime);
            SetCutdownValue(gb, tData);
            m_hidenMonsterCutdownDic.Add(creature, tData);
        }
    }

    void SetCutdownValue(GameObject gb, CutdownData tData)
    {
        Transform silder = GetTrans(gb.transform, "leftTimeSilder");
        SetSlider(silder, tData.GetPassPercent());
    }
    
    /// <summary>
    /// Each frame updates every slider. A bar with under 0.1 s left, or whose creature is dead, is
    /// hidden and collected in shouldRMList; live ones follow their creature. Removal and clearing
    /// of the list happen after the loop.
    /// </summary>
    void UpdateHidenMonsterCutDownTime()
    {
        for (int i = 0; i < m_hidenMonsterCutdownDic.Count; i++)
        {
            Creature c = m_hidenMonsterCutdownDic.GetKey(i);
            CutdownData tData = m_hidenMonsterCutdownDic[c];
            Transform gbTrans = tData.gb.transform;

            SetCutdownValue(tData.gb, tData);
            if (tData.GetCutdownTime() < 0.1f || c.CreatureState == Creature.CreatureGameState.CGS_Death)
            {
                shouldRMList.Add(c);
                SetActive(gbTrans, false);
            }
            else
            {
                m_UICtrl.SetPos(c, gbTrans, HeadIconType.HP);
            }
        }

        for (int i = 0; i < shouldRMList.Count; i++)
        {
            m_hidenMonsterCutdownDic.Remove(shouldRMList[i]);
        }

        shouldRMList.Clear();
    }

    /// <summary>
    /// Holds one countdown. totalTime comes from EC_HideMonsterLifeTime when it is created.
    /// Example: total 20, born at 100, now 105 gives 15 s from GetCutdownTime and 0.75 from
    /// GetPassPercent, the fraction still left.
    /// </summary>
    class CutdownData
    {
        public GameObject gb;
        public float bornTime;
        float totalTime;
        public CutdownData(GameObject _gb, float _bornTime)
        {
            gb = _gb;
            bornTime = _bornTime;
            totalTime = ConstantsData.GetValue(EnumConstants.EC_HideMonsterLifeTime);
        }

        public float GetCutdownTime()
        {
            return totalTime - (GameRoot.m_gameTime - bornTime);
        }

        public float GetPassPercent()
        {
            return 1 - (GameRoot.m_gameTime - bornTime) / totalTime;
        }
    }

    #region TeamFuBen
    /**
     * 组队副本窗口
     * */
    Transform m_teamRootTrans
    {
        get
        {
            return m_UICtrl.m_teamRootTrans;
        }
        set
        {
            m_UICtrl.m_teamRootTrans = value;
        }
    }

    Transform m_teamOwnRootTrans
    {
        get
        {
            return m_UICtrl.m_teamOwnRootTrans;
        }
        set
        {
            m_UICtrl.m_teamOwnRootTrans = value;
        }
    }

    Transform m_teamFriendRootTrans
    {
        get
        {
            return m_UICtrl.m_teamFriendRootTrans;
        }
        set
        {
            m_UICtrl.m_teamFriendRootTrans = value;
        }
    }

    Transform m_passLuoShiFXTrans
    {
        get
        {
            return m_UICtrl.m_passLuoShiFXTrans;
        }
        set
        {
            m_UICtrl.m_passLuoShiFXTrans = value;
        }
    }

    Transform m_teamFubenWaitTimeTrans
    {
        get
        {
            return m_UICtrl.m_teamFubenWaitTimeTrans;
        }
        set
        {
            m_UICtrl.m_teamFubenWaitTimeTrans = value;
        }
    }

    int m_teamFubenWaitSec
    {
        get
        {
            return m_UICtrl.m_teamFubenWaitSec;
        }
        set
        {
            m_UICtrl.m_teamFubenWaitSec = value;
        }
    }



    int m_lastFriendKillNum
    {
        get
        {
            return m_UICtrl.m_lastFriendKillNum;
        }
        set
        {
            m_UICtrl.m_lastFriendKillNum = value;
        }
    }
    /// <summary>
    /// Shows a friend kill notice when more than 10 kills were added and no notice is flagged,
    /// rounding the total down to tens: 47 shows as 40.
    /// </summary>
    public void CheckPlayFriendKillMonsterTips(int addNum, int totalNum)
    {
        if (!m_isShowNoticeTips && addNum > 10) //不合并
        {
            int showNum = (totalNum / 10) * 10;
            m_UICtrl.ShowNoticeTips(TextData.GetText(400131) + showNum + TextData.GetText(400132));
            m_lastFriendKillNum = totalNum;
        }
    }

    private bool _m_isShowNoticeTips;
    bool m_isShowNoticeTips
    {
        get
        {
            return _m_isShowNoticeTips;
        }
        set
        {
            _m_isShowNoticeTips = value;
        }
    }

    /// <summary>
    /// Plays the next-floor sound and pauses the level clock for 5 seconds; the callback resumes it
    /// and shows the floor notice.
    /// </summary>
    public void ShowPassFinishAnimal()
    {
        PlayUISound(EnumFightCommonSounds.UI_huanjing_xiayiceng);
        Invoke("ShowPassFinishAnimalCallBack", 5f);
        m_pasueLevelLimitTime = true;
    }

    public void ShowPassFinishAnimalCallBack()
    {
        m_pasueLevelLimitTime = false;
        // The TL platform puts the floor number after both text pieces; other builds put it
        // between them.
        if (Version.Instance.IsTLPlatform())
        {
            m_UICtrl.ShowNoticeTips((TextData.GetText(400032) + TextData.GetText(400134) + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass()));
        }
        else
        {
            m_UICtrl.ShowNoticeTips((TextData.GetText(400032) + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass() + TextData.GetText(400134)));
        }
    }


    void DelayDisableNextPassFX()
    {
        SetActive(GetTrans(m_teamRootTrans, "fx_ui_cangbaoge_ziti"), false);
    }

    /// <summary>
    /// When the friend's root is hidden, the friend has loaded and role info exists, the root is
    /// shown with a full first-time fill. Otherwise only HP and status refresh. The score line
    /// refreshes either way.
    /// </summary>
    public void UpdateTeamFuBenShowStatus()
    {
        if (!m_teamFriendRootTrans.gameObject.activeSelf
            && CTeamFuBenSys.Instance.m_friendIsLoad && CTeamFuBenSys.Instance.GetFriendRoleInfo() != null)
        {
            SetActive(m_teamFriendRootTrans, true);
            ShowFriendHP(true);
        }
        else
        {
            ShowFriendHP();
        }
        ShowTeamFightScore();
    }


    /// <summary>
    /// isShow sets bottom_left's state; the team wait timer is hidden and its seconds zeroed in
    /// either case.
    /// </summary>
    public void HideEasyJoyRoot(bool isShow)
    {
        SetActive(GetTrans("bottom_left"), isShow);
        SetActive(m_teamFubenWaitTimeTrans, false);
        m_teamFubenWaitSec = 0;
    }

    #endregion

    int m_countDownTime
    {
        get
        {
            return m_UICtrl.m_countDownTime;
        }
        set
        {
            m_UICtrl.m_countDownTime = value;
        }
    }

    /// <summary>
    /// Starting value only; HanleSceneBuffTriggerTime replaces it from EC_CHIBI_SceneBuffTime.
    /// </summary>
    int m_sceneBuffTriggerTime = 15;

    /// <summary>
    /// true starts a whole-second countdown from the configured scene-buff time and shows its label
    /// and title; false hides the timer. Both do nothing if the bufftimer node is missing.
    /// </summary>
    void HanleSceneBuffTriggerTime(bool isStart)
    {
        
        Transform bufftimer = TortaDorUITools.GetTrans(GetTrans("top_right"), "bufftimer");
        if (isStart)
        {
            if (bufftimer != null)
            {
                m_sceneBuffTriggerTime = (int)ConstantsData.GetValue(EnumConstants.EC_CHIBI_SceneBuffTime);

                NGUITools.SetActive(bufftimer.gameObject, isStart);
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(bufftimer, "label"), m_sceneBuffTriggerTime);
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(bufftimer, "txt_time_title"), TextData.GetText(EnumText.ET_Chibi_SceneBuff));
                m_isStartBuffTriggerTime = true;
                m_buffTriggerTime = m_sceneBuffTriggerTime;
                m_addTriggerTime = 0;
            }
        }
        else
        {
            if (bufftimer != null)
            {
                NGUITools.SetActive(bufftimer.gameObject, isStart);
            }
        }
    }
    bool m_isStartBuffTriggerTime = false;
    int m_buffTriggerTime = 0;
    bool m_buffTriggerPause = false;
    float m_addTriggerTime = 0f;
    /// <summary>
    /// Counts down the scene-buff timer in whole seconds, frozen while GamePause is in effect.
    /// </summary>
    void UpdateSceneBuffTriggerBuff()
    {
        if (m_buffTriggerPause)
        {
            return;
        }
        if (m_isStartBuffTriggerTime)
        {
            Transform bufftimer = TortaDorUITools.GetTrans(GetTrans("top_right"), "bufftimer");
            m_addTriggerTime += Time.deltaTime;
            // Each time a full second builds up, one is taken off and the carry resets to 0,
            // dropping any fraction past one second. At 0 the timer hides and stops.
            if (m_addTriggerTime >= 1)
            {
                m_addTriggerTime = 0f;
                m_buffTriggerTime -= 1;
                if (m_buffTriggerTime == 0)
                {
                    NGUITools.SetActive(bufftimer.gameObject, false);
                    m_isStartBuffTriggerTime = false;
                }
                else
                {
                    TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(bufftimer, "label"), m_buffTriggerTime);
                }
            }
        }
    }


    /// <summary>
    /// Convoy and defend modes show the NPC head sprite from the NPC's monster entry. The way
    /// progress root is shown only in convoy. A missing NPC or NPC data stops after NPC_root is
    /// shown.
    /// </summary>
    void InitNPCHead()
    {
        if (GameState.GetGameType() == GameType.TYPE_Convoy || GameState.GetGameType() == GameType.TYPE_Defend)
        {
            SetActive(GetTrans("NPC_root"), true);
            Transform npcTrans = GetTrans("NPC_root");

            Creature npc = GameTargetManager.CreateInstance().GetNPC();
            if (npc == null)
            {
                return;
            }

            MonsterData m_cData = (MonsterData)(npc.m_creatureData);
            if (m_cData == null)
            {
                return;
            }

            int npcBoID = m_cData.m_ID;
            ResMonster npcBoDB = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(npcBoID);
            SetSprite(GetTrans(npcTrans, "horse"), npcBoDB.head);

            long npcBoMaxHP = (long)m_cData.m_maxHP ;
            SetSlider(GetTrans(npcTrans, "HPRoot"), npcBoMaxHP);
            if (GameState.GetGameType() == GameType.TYPE_Convoy)
            {
                SetActive(GetTrans(npcTrans, "WayRoot"), true);
            }
            else
            {
                SetActive(GetTrans(npcTrans, "WayRoot"), false);
            }
        }
    }
    /// <summary>
    /// Acts only during a cut scene. Index 0 maps to attackBtn, 1–4 to skill1Btn–skill4Btn, 5 to
    /// defenseBtn and 6 to peerlessRoot, and the mapped button takes state.
    /// </summary>
    void CutSceneSetBtn(int index,bool state)
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            
            string btnName = "";
            if (index == 1)
            {
                btnName = "skill1Btn";
            }
            else if (index == 2)
            {
                btnName = "skill2Btn";
            }
            else if (index == 3)
            {
                btnName = "skill3Btn";
            }
            else if (index == 4)
            {
                btnName = "skill4Btn";
            }
            else if (index == 5)
            {
                btnName = "defenseBtn";
            }
            else if (index == 0)
            {
                btnName = "attackBtn";
            }
            else if (index == 6)
            {
                btnName = "peerlessRoot";
            }
            Transform trans = GetTrans(btnName);

            SetActive(trans, state);
            if(state)
            {
                // Showing skill2Btn or skill3Btn also attaches a hint effect on the button's
                // layer, destroyed after 5 seconds.
                if(index == 2 || index == 3)
                {
                    GameObject effectGb = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_jinengtishi1", RessStorgeType.RST_Never) as GameObject;
                    effectGb.transform.parent = trans;
                    effectGb.transform.localPosition =  Vector3.zero;
                    effectGb.transform.localEulerAngles = Vector3.zero;
                    effectGb.transform.localScale = Vector3.one;
                    effectGb.layer = trans.gameObject.layer;
                    SetLayer(effectGb.transform, trans.gameObject.layer);
                    SetActive(effectGb.transform, true);

                    UnityEngine.Object.Destroy(effectGb, 5.0f);
                }
            }
        }
    }

    /// <summary>
    /// Writes conditions 1 to 3 into the selected view. A reached condition gets one star icon and
    /// an unreached one another, with the same label color either way.
    /// </summary>
    void SetConditionToWindow()
    {
        string condition = "condition";
        for (int i = 1; i <= 3; i++)
        {
            Transform trans = GetTrans(stars_selected, condition + i);
            if (fubenConditon[i].reach)
            {
                SetLabel(GetTrans(trans, "label"), "[929292]" + fubenConditon[i].condition);
                LoadIcon(GetTrans(trans, "ico"), "ico_jiesuan_star");
            }
            else
            {
                
                SetLabel(GetTrans(trans, "label"), "[929292]" + fubenConditon[i].condition);
                LoadIcon(GetTrans(trans, "ico"), "ico_fighttask_star2");
            }
        }
    }

    /// <summary>
    /// Redraws only when the index exists and its reached flag actually changes.
    /// </summary>
    void FuBenConditionRefresh(int index, bool isReach)
    {
        if(fubenConditon.ContainsKey(index))
        {
            if(fubenConditon[index].reach != isReach)
            {
                fubenConditon[index].reach = isReach;
                SetConditionToWindow();

                m_UICtrl.SetStarsBtnStarNum();
            }
        }

        
    }

    /// <summary>
    /// After a resurrect, every condition of type EC_NOHP is marked reached. Row i reads the
    /// level's condition at i − 1.
    /// </summary>
    void FuBenConditionHPRefresh()
    {
        CFuBenSys.CFuBenLevel data = CFuBenSys.Instance.getCurrentFightLevelData();

        for (int i = 1; i <= 3; i++)
        {
            if(data.m_levelCondition[i-1].ID == (int)ECondition.EC_NOHP)
            {
                fubenConditon[i].reach = true;
            }
        }
        SetConditionToWindow();

        m_UICtrl.SetStarsBtnStarNum();
    }

	/// <summary>
	/// Builder reused by UpdateLevelLimitTime; its length is reset before each rebuild.
	/// </summary>
	StringBuilder curString = new StringBuilder();

    /// <summary>
    /// Builds a chat line with a channel prefix (text id) and, for player channels, country, sender
    /// and content in NGUI color tags. For non-UI system types it measures the text with the hidden
    /// txt_test_content label's settings. If the wrapped text is taller than one line (printed
    /// height other than 20), it is cut with "...". Voice messages (m_type 2) show their length in
    /// seconds.
    /// </summary>
    string AssembleMsg(CChatSys.ChatMessageItem item)
    {
        string content = string.Empty, names = string.Empty;

        switch (item.m_chatType)
        {

            case ChatMessageType.World:
                content += "[d1ddec][" + TextData.GetText(400015) + "]";
                content += "[f82b2b]" + CCountrySys.Instance.GetCountryShortName(item.m_country);
                content += "[fabb25]" + item.m_senderName + "[d1ddec]:" + item.m_content;
                break;
            case ChatMessageType.Sociaty:
                content += "[d1ddec][" + TextData.GetText(400016) + "]";
                content += "[f82b2b]" + CCountrySys.Instance.GetCountryShortName(item.m_country);
                content += "[fabb25]" + item.m_senderName + "[d1ddec]:" + item.m_content;
                break;
            case ChatMessageType.Private:
                content += "[d1ddec][" + TextData.GetText(400017) + "]";
                content += "[f82b2b]" + CCountrySys.Instance.GetCountryShortName(item.m_country);
                content += "[fabb25]" + item.m_senderName + "[d1ddec]:" + item.m_content;
                break;
            case ChatMessageType.Country:
                content += "[d1ddec][" + TextData.GetText(1100045) + "]";
                content += "[f82b2b]" + CCountrySys.Instance.GetCountryShortName(item.m_country);
                content += "[fabb25]" + item.m_senderName + "[d1ddec]:" + item.m_content;
                break;
            case ChatMessageType.Command:
                content += "[d1ddec][" + TextData.GetText(1100046) + "]";
                content += "[f82b2b]" + CCountrySys.Instance.GetCountryShortName(item.m_country);
                content += "[fabb25]" + item.m_senderName + "[d1ddec]:" + item.m_content;
                break;
            case ChatMessageType.ChatSystem:
			content += "[" + TextData.GetText(400014) + "]";
                content += item.m_content;
                break;
        }

        // The sender name with leading spaces is measured in SetBoxColiderSize to size the name
        // button.
        names += "             " + item.m_senderName + ":";
        if (item.m_systemType != ChatSystemType.UI)
        {
            SetActive(GetTrans(chat_item, "txt_test_content"), true);
            SetLabel(GetTrans(chat_item, "txt_test_content"), content);
            SetActive(GetTrans(chat_item, "txt_test_content"), false);
            String temp;
            NGUIText.WrapText(content, out temp, true);
            string wrapStr = temp;
            if ((int)NGUIText.CalculatePrintedSize(wrapStr).y != 20) //大于1行
            {
                bool inColorTag = false;
                String newWrapStr;
                // Walks the wrapped text one character at a time. Characters inside [...] tags are
                // skipped, so a cut never splits a color code. At the first outside position where
                // the prefix plus "..." wraps past one line, the text is cut three characters
                // earlier and "..." is appended.
                for (int i = 0; i < content.Length; i++)
                {
                    string subStr = TortaDorTools.EZSubString(wrapStr, 0, i);
                    if (subStr.EndsWith("["))
                    {
                        inColorTag = true;
                    }
                    else if (subStr.EndsWith("]"))
                    {
                        inColorTag = false;
                    }
                    else if (!inColorTag)
                    {
                        subStr = subStr + "...";
                        NGUIText.WrapText(subStr, out newWrapStr, true);
                        if ((int)NGUIText.CalculatePrintedSize(newWrapStr).y != 20) //大于1行
                        {
                            content = TortaDorTools.EZSubString(wrapStr, 0, i - 3) + "...";
                            break;
                        }
                    }
                }
            }
        }
        SetBoxColiderSize(chat_item, names);
        // Empty content hides the voice record mark.
        if (content.Equals(string.Empty))
            SetActive(GetTrans(chat_item, "record"), false);
        else if (item.m_type == 2)
        {
            SetActive(GetTrans(chat_item, "record"), true);
            SetLabel(GetTrans(GetTrans(chat_item, "record"), "txt"), "[370f03]" + item.voice_time + "s");
        }
        else
            SetActive(GetTrans(chat_item, "record"), false);
        return content;
    }

    /// <summary>
    /// Sets the sender-name button's width to the printed width of str, measured with
    /// txt_test_content's settings; a null root does nothing.
    /// </summary>
    void SetBoxColiderSize(Transform trans, string str)
    {
        if (trans == null)
            return;

        SetActive(GetTrans(trans, "txt_test_content"), true);
       UILabel a =  GetTrans(trans, "txt_test_content").GetComponent<UILabel>();
       if (a != null)
       {
           a.text = str;
           a.UpdateNGUIText();
       }
       
        SetActive(GetTrans(trans, "txt_test_content"), false);
        
        String temp;
        NGUIText.WrapText(str, out temp, true);
        
        Vector2 size = NGUIText.CalculatePrintedSize(temp);

        TortaDorUITools.GetTrans(trans, "btn_sender_name").GetComponent<UIWidget>().width = (int)size.x;
    }


   
    /// <summary>
    /// Skills are allowed only in the game state: world boss in its normal state, guild attack city
    /// in its normal state, guild war battle in its fight phase, and every other mode always.
    /// </summary>
    bool CheckCanUseSkill()
    {
        bool result = false;
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            switch (GameState.GetGameType())
            {
                case GameType.TYPE_WorldBoss:
                    if (WorldBossSys.Instance.GetState() == WorldBossSys.EnumState.ES_Normal)
                    {
                        result = true;
                    }
                    break;
                case GameType.TYPE_GuildAttackCity:
                    if (CGuildWarSys.Instance.GetState() == CGuildWarSys.EnumState.ES_Normal)
                    {
                        result = true;
                    }
                    break;
                case GameType.TYPE_GuildWarBattle:
                    if (CGuildWarSys.Instance.GetSyncGameState() == CGuildWarSys.SyncGameState.Fight)
                    {
                        result = true;
                    }
                    break;
                default:
                    result = true;
                    break;
            }
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Auto is off in guild attack city, world boss and guild war battle, and allowed in every
    /// other case, including outside the game state.
    /// </summary>
    bool CheckCanUseAuto()
    {
        bool result = true;
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            switch (GameState.GetGameType())
            {
                case GameType.TYPE_GuildAttackCity:
                    {
                        result = false;
                        break;
                    }
                case GameType.TYPE_WorldBoss:
                    {
                        result = false;
                        break;
                    }
                case GameType.TYPE_GuildWarBattle:
                    {
                        result = false;
                        break;
                    }
                default:
                    result = true;
                    break;
            }
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Handles controller input meant for this window's buttons, when skills are allowed and the
    /// named button exists. skill2Btn and skill7Btn go to the controller's hold handler, the card
    /// buttons to HandleClickCall, and weapon swap only when both weapon sets are chosen. attackBtn
    /// goes to DoAttackBtn and anything else to HandleWidgetClick.
    /// </summary>
    void HandleInputControllerClick(InputControllerSys.OperateItem item, bool isClick)
    {
        if (item.m_windowName != m_currentWindowEnum.ToString())
        {
            return;
        }

        if(!CheckCanUseSkill())
        {
            return;
        }

        string name = item.m_btnName;
        if (GetTrans(item.m_btnName) == null)
        {
            return;
        }

        GameObject gb = GetTrans(item.m_btnName).gameObject;
        if (gb != null)
        {
            if (name == "skill2Btn")
            {
                m_UICtrl.HandleSkill2Btn(gb, isClick);
                return;
            }
            else if( name == "skill7Btn")
            {
                m_UICtrl.HandleSkill2Btn(gb, isClick);
                return;
            }
            else if (name == "skill4Btn")
            {
                HandleClickCall(gb);
                return;
            }
            else if (name == "skill9Btn")
            {
                HandleClickCall(gb);
                return;
            }
            else if (name == "changeWeaponBtn")
            {
                if (EquipSys.Instance.GetCurMainWeaponSet() != EquipSys.EnmueEquipBtnType.EEBT_None
                && EquipSys.Instance.GetCurSecondaryWeaponSet() != EquipSys.EnmueEquipBtnType.EEBT_None)
                {
                    HandleWidgetClick(gb);
                }
                return;
            }
            else if (name == "attackBtn")
            {

                m_UICtrl.DoAttackBtn(gb, isClick);
                return;
            }
            else
            {
                HandleWidgetClick(gb);
            }
        }
    }


    #region WorldBossDetail
    /// <summary>
    /// Builds the world boss panel: hides top_right, sets the defence icons, name and HP text, both
    /// rank areas and the HP fill.
    /// </summary>
    public void InitWorldBossDetail()
    {
        SetActive(GetTrans("top_right"), false);

        HandleWorldBossDef();
        SetLabel(GetTrans(GetTrans("BossName"), "num"), WorldBossSys.Instance.GetCurrentHPStr());
        SetLabel(GetTrans("BossName"), WorldBossSys.Instance.GetWorldBossName());

        InitSelfRank();
        InitTopRank(1);
        HandleUpdateWorldBossHP();
    }

    /// <summary>
    /// Fills the boss bar and HP text from WorldBossSys or CGuildWarSys by mode; other modes leave
    /// them as they are.
    /// </summary>
    public void HandleUpdateWorldBossHP()
    {
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
        {
            SetFillSprite(GetTrans("bossxuetiao"), WorldBossSys.Instance.GetCurrentHPRate());
            SetLabel(GetTrans(GetTrans("BossName"), "num"), WorldBossSys.Instance.GetCurrentHPStr());
        }
        else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            SetFillSprite(GetTrans("bossxuetiao"), CGuildWarSys.Instance.GetCurrentHPRate());
            SetLabel(GetTrans(GetTrans("BossName"), "num"), CGuildWarSys.Instance.GetCurrentHPStr());
        }
    }


    /// <summary>
    /// On the world boss hero's death, the controller's auto button handler runs whenever
    /// auto-attack is not None.
    /// </summary>
    void HandleWorldBossHeroDead(EEventType eventId, object p1, object p2)
    {
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss && AutoAttackSys.instance != null && m_UICtrl != null)
        {
            if(AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
            {
                m_UICtrl.HandleAutoBtn();
            }

        }
    }

    /// <summary>
    /// Fills the top-five rank rows num0 to num4. showType 1 hides the kill-time label. showType 2
    /// sets the attack-city title and, once the boss is dead, shows the kill time: 135 s gives 2
    /// and 15. Rows beyond the list are hidden.
    /// </summary>
    public void InitTopRank(int showType)
    {
        Transform rankTrans = GetTrans(GetTrans("worldBossRoot"), "rank");
        //1:世界Boss ,2:工会攻城
        Transform progressLabel = GetTrans(GetTrans("worldBossRoot"), "txt_progress_tips");
        if (showType == 1)
        {
            SetActive(progressLabel, false);
        }
        else
        {
            if (CGuildWarSys.Instance.GetBossCurrentHP() <= 0)
            {

                SetActive(progressLabel, true);
                int progressTime = (int)CGuildWarSys.Instance.GetKillBossUseTime();
                int min = progressTime / 60;
                int sec = progressTime % 60;

                SetLabel(progressLabel, TextData.GetText(EnumText.ET_WB_KillProgress, new string[] { min.ToString(), sec.ToString() }));
            }
            else
            {
                SetActive(progressLabel, false);
            }

            SetLabel(GetTrans(rankTrans, "name"), TextData.GetText(EnumText.ET_WB_Rank_Name_AttackCity));
        }

        int count = 0;
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
        {
            List<WorldBossSys.CWbRank> ls = WorldBossSys.Instance.GetRankLs();
            count = ls == null ? 0 : ls.Count;

            for (int i = 0; i < count; i++)
            {
                InitRank(GetTrans(rankTrans, "num" + i), ls[i]);
            }
        }
        else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {

            List<WorldBossSys.CWbRank> ls = CGuildWarSys.Instance.GetAttackCityRankList();
            count = ls == null ? 0 : ls.Count;

            for (int i = 0; i < count; i++)
            {
                InitRank(GetTrans(rankTrans, "num" + i), ls[i]);
            }
        }

        for (int i = count; i < 5; i++)
        {
            SetActive(GetTrans(rankTrans, "num" + i), false);
        }

    }

    /// <summary>
    /// A null row or null rank hides the row; otherwise rank, name and damage are written.
    /// </summary>
    public void InitRank(Transform trans, WorldBossSys.CWbRank rank)
    {
        if (null == trans || rank == null)
        {
            SetActive(trans, false);
            return;
        }

        SetActive(trans, true);
        SetLabel(trans, rank.m_rank);
        SetLabel(GetTrans(trans, "name"), rank.m_name);
        SetLabel(GetTrans(trans, "harm"), rank.m_damageStr);
    }

    /// <summary>
    /// World boss uses the self rank from WorldBossSys, or a "did not join" text when there is
    /// none. Attack city builds a rank entry from the guild name, rank and damage, and shows the
    /// no-rank text for a rank of 0 or below.
    /// </summary>
    public void InitSelfRank()
    {
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
        {
            Transform rankTrans = GetTrans(GetTrans("worldBossRoot"), "rank");
            if (WorldBossSys.Instance.GetSelfRank() == null)
            {
                SetActive(GetTrans(rankTrans, "itemSelf"), false);
                SetActive(GetTrans(rankTrans, "name"), true);
                SetLabel(GetTrans(rankTrans, "name"), TextData.GetText(EnumText.ET_WB_DONOT_JOIN));
            }
            else
            {

                SetActive(GetTrans(rankTrans, "name"), false);

                SetActive(GetTrans(rankTrans, "itemSelf"), true);
                InitRank(GetTrans(rankTrans, "itemSelf"), WorldBossSys.Instance.GetSelfRank());
            }
        }
        else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            if (CGuildWarSys.Instance.GetSelfRank() <= 0)
            {

                SetActive(GetTrans("selfNoRankDesc"), true);
                SetActive(GetTrans("selfRankItem"), false);

                SetLabel(GetTrans("selfNoRankDesc"), TextData.GetText(EnumText.ET_WB_DONOT_JOIN));
            }
            else
            {
                SetActive(GetTrans("selfNoRankDesc"), false);
                SetActive(GetTrans("selfRankItem"), true);
                SetActive(GetTrans("itemSelf"), true);

                WorldBossSys.CWbRank rankData = new WorldBossSys.CWbRank();
                rankData.m_name = GuildSys.Instance.GetGuildName();
                rankData.m_rank = CGuildWarSys.Instance.GetSelfRank();
                rankData.m_damage = CGuildWarSys.Instance.GetOwnDamageRatio();
                rankData.m_damageStr = CGuildWarSys.Instance.GetOwnGuildDamage();

                InitRank(GetTrans("itemSelf"),rankData);


            }
               
        }

    }




    /// <summary>
    /// Shows the magic or physical defence icon to match the boss state, or neither; an unknown
    /// state leaves both as they are.
    /// </summary>
    public void HandleWorldBossDef()
    {
        switch (WorldBossSys.Instance.GetCurrentBossDefState())
        {
            case WorldBossSys.EnumBossDefState.ES_None:
                SetActive(GetTrans("magicDef"), false);
                SetActive(GetTrans("PhysicDef"), false);
                break;
            case WorldBossSys.EnumBossDefState.ES_MagicDef:
                SetActive(GetTrans("magicDef"), true);
                SetActive(GetTrans("PhysicDef"), false);
                break;
            case WorldBossSys.EnumBossDefState.ES_PysicalDef:
                SetActive(GetTrans("magicDef"), false);
                SetActive(GetTrans("PhysicDef"), true);
                break;
            default:
                return;
        }
    }
    #endregion

    #region GuildWar

    /// <summary>
    /// Builds the attack-city panel in worldBossRoot: hides both top-right groups and the defence
    /// icons, and sets the boss name, HP text, ranks (showType 2) and HP fill.
    /// </summary>
    void InitGuildWarAttackCityDetail()
    {
        SetActive(GetTrans("topRight"), false);

        SetActive(GetTrans("worldBossRoot"), true);
        SetActive(GetTrans("top_right"), false);
        SetLabel(GetTrans(GetTrans("BossName"), "num"), CGuildWarSys.Instance.GetCurrentHPStr());
        SetLabel(GetTrans("BossName"), CGuildWarSys.Instance.GetAttackCityBossMonster().m_monsterData.m_name);
        SetActive(GetTrans("magicDef"), false);
        SetActive(GetTrans("PhysicDef"), false);

        InitSelfRank();
        InitTopRank(2);

       
        HandleUpdateWorldBossHP();
    }

    #endregion


    #region TeamFuBen

    /// <summary>
    /// Shows or hides the three team dungeon roots together.
    /// </summary>
    public void EnableTeamFubenWindowItem(bool isShow)
    {
        SetActive(m_teamRootTrans, isShow);
        SetActive(m_teamFriendRootTrans, isShow);
        SetActive(m_teamOwnRootTrans, isShow);
    }

    /// <summary>
    /// Called once a second by InvokeRepeating, which runs it at once first. It counts down before
    /// drawing: a start of 29 shows 28 on the first call. At 20, 10 and 0 it sends the loading-over
    /// request, and below 0 the timer hides.
    /// </summary>
    public void UpdateTeamFubenWaitTime()
    {
        m_teamFubenWaitSec--;
        if (m_teamFubenWaitSec >= 0)
        {

            if (m_teamFubenWaitSec < 10)
            {
                SetLabel(m_teamFubenWaitTimeTrans, "00:" + "0" + m_teamFubenWaitSec);
            }
            else
            {
                SetLabel(m_teamFubenWaitTimeTrans, "00:" + m_teamFubenWaitSec);
            }

            if (m_teamFubenWaitSec % 10 == 0)
            {
                CTeamFuBenSys.Instance.SendLoadingOverReq();
            }
        }
        else
        {
            SetActive(m_teamFubenWaitTimeTrans, false);
        }
    }

    /// <summary>
    /// Team dungeon setup. Without a pending pass animation, all invokes are cancelled, and when a
    /// friend exists a wait countdown starts at EC_TeamFuben_WaitTime − 1 seconds (30 gives 29). It
    /// then sets the level title, shows the friend root only once the friend has loaded, fills
    /// scores and friend HP, and marks the game status true for the refresh handler.
    /// </summary>
    public void InitTeamFuBenWindow()
    {
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            EnableTeamFubenWindowItem(true);
            GetTrans("smallBuffRoot").localPosition = new Vector3(0, -30, 0);

            if (GameRoot.GetGameSystem<CTeamFuBenSys>().CheckCanShowPassAnimal() == false)
            {
                CancelInvoke();
                m_teamFubenWaitTimeTrans = GetTrans("team_fuben_wait_time");

                if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() != null)
                {
                    SetActive(m_teamFubenWaitTimeTrans, true);
                    m_teamFubenWaitSec = (int)ConstantsData.GetValue(EnumConstants.EC_TeamFuben_WaitTime) - 1;

                    SetLabel(GetTrans(m_teamFubenWaitTimeTrans, "timeLabel"), "00:" + m_teamFubenWaitSec);
                    InvokeRepeating("UpdateTeamFubenWaitTime", 0.0f, 1.0f);
                }
            }

            SetActive(GetTrans(m_teamRootTrans, "txt_notice"), false);

            // The TL platform orders the title's text pieces differently from other builds.
            if (Version.Instance.IsTLPlatform())
            {
                SetLabel(GetTrans(m_teamRootTrans, "txt_levelname"), "[d1ddec]" + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().name + TextData.GetText(400114)
                    + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass());
            }
            else
            {
                SetLabel(GetTrans(m_teamRootTrans, "txt_levelname"), "[d1ddec]" + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().name + TextData.GetText(400113)
                    + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass() + TextData.GetText(400114));
            }

            //初始化控件状态
            if (GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo() == null || CTeamFuBenSys.Instance.m_friendIsLoad == false)
            {
                SetActive(m_teamFriendRootTrans, false);
            }
            else
            {
                SetActive(m_teamFriendRootTrans, true);
            }

            ShowTeamFightScore();
            ShowFriendHP(true);
            GameRoot.GetGameSystem<CTeamFuBenSys>().SetGameStatus(true);

            return;
        }
        else
        {
            EnableTeamFubenWindowItem(false);
        }
    }

    /// <summary>
    /// Shows own and friend scores and the total against the score the current reward needs; the
    /// two cases use different text ids and markup.
    /// </summary>
    public void ShowTeamFightScore()
    {
        // 计分数
        CTeamFuBenSys.ScoreData data = GameRoot.GetGameSystem<CTeamFuBenSys>().GetScoreData();
        SetLabel(GetTrans(m_teamOwnRootTrans, "txt_own_point"), TextData.GetText(400122) + data.m_ownScore);
        SetLabel(GetTrans(m_teamFriendRootTrans, "txt_friend_point"), TextData.GetText(400123) + data.m_friendScore);

        int needScore = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurHuanJingAwardInfo().score;

        if (data.m_totalScore < needScore)
        {
			SetLabel(GetTrans(m_teamRootTrans, "txt_total_point"), TextData.GetText(400124) + data.m_totalScore + "[19d42b]/" + needScore);
		}
		else
		{
			SetLabel(GetTrans(m_teamRootTrans, "txt_total_point"), TextData.GetText(400125) + data.m_totalScore + "/" + needScore);
		}
    }

    /// <summary>
    /// Shows the friend's HP percent and fill. isFrist also sets icon, level and a name cut to
    /// three characters plus "...". Quit states gray the panel with a status text. Otherwise a dead
    /// friend grays the icon, and a live-to-dead or dead-to-live change shows its notice once,
    /// because the live state is then moved to Dead or Live.
    /// </summary>
    public void ShowFriendHP(bool isFrist = false)
    {
        TWorldRoomMember item = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendRoleInfo();
        if (item != null)
        {

            CTeamFuBenSys.FriendStatus currentStatus = GameRoot.GetGameSystem<CTeamFuBenSys>().GetFriendStatus();
            SetLabel(GetTrans(m_teamFriendRootTrans, "HPNum"), currentStatus.member.hp.ToString() + "%");
            SetFillSprite(GetTrans(m_teamFriendRootTrans, "HPValue"), currentStatus.member.hp / 100.0f);

            if (isFrist)
            {
                SetSprite(GetTrans(m_teamFriendRootTrans, "heroIocn"), GetHeadByAvatar(item.avatar, false));
                SetLabel(GetTrans(m_teamFriendRootTrans, "lv_label"), item.level);

                string name = "";
                if (item.name.Length > 3)
                {
                    name = item.name.Substring(0, 3) + "...";
                }
                else
                {
                    name = item.name;
                }

                SetLabel(GetTrans(m_teamFriendRootTrans, "txt_name"), name);
            }

            if (currentStatus.member.quited == (int)CTeamFuBenSys.FriendLiveStateEnum.QuitNetworkIssue)
            {
                SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), true);
                SetLabel(GetTrans(m_teamFriendRootTrans, "txt_status"), TextData.GetText(400126));
                SetGray(m_teamFriendRootTrans, true, false);
                SetGray(GetTrans(m_teamFriendRootTrans, "txt_status"), false, false);
            }
            else if (currentStatus.member.quited == (int)CTeamFuBenSys.FriendLiveStateEnum.QuitByHand)
            {
                SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), true);
                SetLabel(GetTrans(m_teamFriendRootTrans, "txt_status"), TextData.GetText(400127));
                SetGray(m_teamFriendRootTrans, true, false);
                SetGray(GetTrans(m_teamFriendRootTrans, "txt_status"), false, false);
            }
            else
            {
                SetGray(m_teamFriendRootTrans, false, false);
                if (currentStatus.member.hp <= 0)
                {
                    SetGray(GetTrans(m_teamFriendRootTrans, "heroIocn"), true, false);

                    SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), true);
                    SetLabel(GetTrans(m_teamFriendRootTrans, "txt_status"), TextData.GetText(400128));

                    if (currentStatus.m_liveState == CTeamFuBenSys.FriendLiveStateEnum.DeadFromLive)
                    {
                        m_UICtrl.ShowNoticeTips(TextData.GetText(400129));

						CTeamFuBenSys.Instance.ChangeFriendLiveState(CTeamFuBenSys.FriendLiveStateEnum.Dead);
                    }
                }
                else
                {
                    SetActive(GetTrans(m_teamFriendRootTrans, "txt_status"), false);
                    SetGray(GetTrans(m_teamFriendRootTrans, "heroIocn"), false, false);

                    if (currentStatus.m_liveState == CTeamFuBenSys.FriendLiveStateEnum.LiveFromDead)
                    {
                        m_UICtrl.ShowNoticeTips(TextData.GetText(400130));

						CTeamFuBenSys.Instance.ChangeFriendLiveState(CTeamFuBenSys.FriendLiveStateEnum.Live);
                    }
                }
            }
        }
    }

    #endregion

    #region buff_handle

    /// <summary>
    /// Shows the groups DisableExtraJoystick hid and reruns InitWindowDetail with the world boss
    /// buttons. World boss and attack city show the exit button again, and world boss also hides
    /// the peerless root and starts auto-attack.
    /// </summary>
    public void RecoveryExtraJoystick()
    {
        SetActive(GetTrans("topLeft"), true);
        SetActive(GetTrans("topRight"), true);
        SetActive(GetTrans("bottom_right"), true);
        SetActive(GetTrans("center"), true);
        SetActive(GetTrans("drop_tip_root"), true);
        EnableTeamFubenWindowItem(true);

        InitWindowDetail(true);

        if (GameState.GetGameType() == GameType.TYPE_WorldBoss || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            SetActive(GetTrans("exitGameBtn"), true);
        }

        if (GameState.GetGameType() == GameType.TYPE_WorldBoss && null != m_UICtrl)
        {
            SetActive(GetTrans("peerlessRoot"), false);

            m_UICtrl.WorldBossBeginAutoAttack();
        }
        
    }
    #endregion

    /// <summary>
    /// Starts the first tweener under the timer label from its beginning, or disables it.
    /// </summary>
    public void limitTimeLabelActionScaleBig(bool isPlay)
    {
        UITweener[] uts = GetTrans(GetTrans("timer"), "label").GetComponentsInChildren<UITweener>();
        if (uts != null && uts.Length > 0)
        {
            if (isPlay)
            {
                uts[0].ResetToBeginning();
                uts[0].Play(true);
            }
            else
            {
                uts[0].enabled = false;
            }
        }
    }

    /// <summary>
    /// Starts the level clock when limitTime is positive, recording the end time for the
    /// server-timed modes, and lays out the icon or title to match timeType. A limit of 0 or less
    /// only hides the timer, leaving m_isLevelLimitOpen as it was. The scale tween and its flag are
    /// reset first either way.
    /// </summary>
    public void setLevelLimitTimePara(float limitTime, int timeType)
    {
        labelActionFlag = false;
        limitTimeLabelActionScaleBig(false);

        if (limitTime > 0)
        {
            this.m_timeType = timeType;
            m_limitTime = limitTime;
            m_endTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong() + (long)m_limitTime;
            SetActive(GetTrans("timer"), true);
            m_isLevelLimitOpen = true;

            if (timeType == 0)
            {
                SetActive(GetTrans("TimerIcon"), true);
                SetActive(GetTrans("txt_time_title"), false);
                GetTrans("bg").localPosition = new Vector3(-47, 54, 0);
                GetTrans("3stars_result").localPosition = new Vector3(-1086, -203, 0);
            }
            else
            {
                SetActive(GetTrans("txt_time_title"), true);
                SetActive(GetTrans("TimerIcon"), false);
                GetTrans("bg").localPosition = new Vector3(-60, 54, 0);
                GetTrans("3stars_result").localPosition = new Vector3(-1110, -203, 0);
            }
        }
        else
        {
            SetActive(GetTrans("timer"), false);
        }

        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            SetLabel(GetTrans(m_teamRootTrans, "txt_levelname"), "[d1ddec]" + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().name + TextData.GetText(400113)
                    + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass() + TextData.GetText(400114));
        }
    }

    /// <summary>
    /// Runs once a second during the guild war start countdown. With m_countDownTime 3 it shows 3,
    /// 2 and 1 on successive calls. The next call hides the panel, sets the level back to normal,
    /// restores the HUD, starts a clock of fight time minus 3 (180 gives 177) and stops repeating.
    /// </summary>
    void GuildWarBattleUpdatePerSecond()
    {

        SetActive(GetTrans("guildwar_battle_win_root"), true);

        Transform countDownTrans = GetTrans(GetTrans("guildwar_battle_win_root"), "txt_time_num");
        if (m_countDownTime > 0)
        {           
            SetLabel(countDownTrans, m_countDownTime--);
            m_UICtrl.SetTweenActive(countDownTrans);

            PlayUISound(EnumCommonSounds.UI_Countdown_1);
        }
        else
        {
            m_countDownTime = -1;
            SetActive(GetTrans("guildwar_battle_win_root"), false);

            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal, true);
            RecoveryExtraJoystick();
            setLevelLimitTimePara(CGuildWarSys.Instance.GetCurFightTime() - 3, 0);

            CancelInvoke("GuildWarBattleUpdatePerSecond");
        }
    }

    /// <summary>
    /// Starts the countdown only on the change into the fight phase. The earlier run is cancelled
    /// first, so repeated events don't stack repeats; other cases cancel it and hide the panel.
    /// </summary>
    public void InitGuildWarWindow()
    {
        if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle
            && CGuildWarSys.Instance.GetSyncGameState() ==CGuildWarSys.SyncGameState.Fight
            && CGuildWarSys.Instance.GetGameStateChange() ==CGuildWarSys.SynGameStateChange.GoToFightToFight)
        {
            CancelInvoke("GuildWarBattleUpdatePerSecond");

            m_countDownTime = 3;
            InvokeRepeating("GuildWarBattleUpdatePerSecond", 0f, 1f);
        }
        else
        {
            CancelInvoke("GuildWarBattleUpdatePerSecond");
            SetActive( GetTrans("guildwar_battle_win_root"), false );
        }


    }

    /// <summary>
    /// 添加野外和BOSS小怪头顶数据
    /// </summary>
    /// <param name="monsterPlayerData">绑定数据</param>
    public void AddPlayerMonsterHeadData(CFightInfoSys.CEnemyMonsterData monsterPlayerData)
    {
        if (monsterPlayerData.m_creature is CPlayerMonster)
        {
            SetTeammateName(monsterPlayerData);
        }
        else if(monsterPlayerData.m_creature is CFriend || monsterPlayerData.m_creature is CRTPVPPlayer)
        {
            if (!m_PlayerMonsterHeadData.ContainsKey(monsterPlayerData.m_creature))
            {
                Transform trans = null;

                trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, PlayerMonsterHeadDataPrefab, RessStorgeType.RST_Never)).transform;
                SetAllActive(trans, true);
                trans.parent = GetTrans("monsterHPList");
                trans.localScale = Vector3.one;

                //设置称号
                ResChengHao resTitle = CPlayerTitleSys.GetResChengHaoByID(monsterPlayerData.m_titleID);
                Transform  IconTitle = GetTrans(trans, "ico_title");
                 
                if (resTitle != null&&!monsterPlayerData.m_hideTitle)
                {
                    SetActive(IconTitle, true);
                    CPlayerTitleSys.SetTitle(IconTitle, resTitle, 153f, false, true);
                }
                else
                {
                    SetActive(IconTitle, false);
                }
                monsterPlayerData.m_nameTrans = trans;
                string prefix = "";
                // Friends, and players in team dungeons, use one name color tag; other players use
                // another.
                if (monsterPlayerData.m_creature is CFriend)
                {
                    prefix = "[d1ddec]";
                }
                else
                {
                    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                    {
                        prefix = "[d1ddec]";
                    }
                    else
                    {
                        prefix = "[ea0c0c]";
                    }
                }

                SetLabel(GetTrans(trans, "uname"), prefix+monsterPlayerData.m_name);

                SetVipTrans(GetTrans(trans, "VIPRoot"), monsterPlayerData.m_VIPLevel, true);
                if (monsterPlayerData.m_guildName == null || monsterPlayerData.m_guildName.Equals(""))
                {
                    SetActive(GetTrans(trans, "guildname"), false);
                }
                else
                {
                    SetLabel(GetTrans(trans, "guildname"), "<" + monsterPlayerData.m_guildName + ">");
                }

                SetActive(GetTrans(GetTrans("country"), "bg"), false);
                m_PlayerMonsterHeadData.Add(monsterPlayerData.m_creature, monsterPlayerData);
            }
            AddMonsterHp(monsterPlayerData.m_creature, true);
        }
    }

    /// <summary>
    /// Instantiates a crown label, renames it, fills name and title data, and places it over the
    /// creature. The dictionary is created on first use, then records the label for
    /// UpdateTeammateName.
    /// </summary>
    void SetTeammateName(CFightInfoSys.CEnemyMonsterData mpd)
    {
        GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "label_crown", RessStorgeType.RST_Never);
        
        if (gb == null)
        {
            return;
        }

        gb.name = "label_playername";
        gb.transform.parent = GetTrans("monsterHPList");
        gb.transform.localScale = Vector3.one;

        string name = mpd.m_name;
        string gname = mpd.m_guildName;
        int country = mpd.m_country;
        int rid = mpd.m_rid;
        int level = mpd.m_level;
        int vip = mpd.m_VIPLevel;
        int titleid = mpd.m_titleID;
        int job = mpd.m_job;


        name = GetPlayerNameText(name, country, rid, level);

        SetNameTitle(gb.transform, name, country, vip, gname, titleid, job, -1, false, rid, 0, null);
        m_UICtrl.SetPos(mpd.m_creature, gb.transform, HeadIconType.HP);

        if(m_teammateName == null)
        {
            m_teammateName = new TortaDorDictionary<Creature, Transform>();
        }

        m_teammateName.Add(mpd.m_creature, gb.transform);
    }

    TortaDorDictionary<Creature, Transform> m_teammateName;

    /// <summary>
    /// On ImageEffectStart, hides every teammate label and forgets them all.
    /// </summary>
    void ClearTeammateName(EEventType eventId, object p1, object p2)
    {
        if(m_teammateName == null)
        {
            return;
        }

        for (int i = 0; i < m_teammateName.Count; i++)
        {
            Creature creat = m_teammateName.GetKey(i);
            Transform trans = m_teammateName[creat];

            SetActive(trans, false);
        }

        m_teammateName.Clear();
    }

    /// <summary>
    /// Moves every teammate label over its creature each frame.
    /// </summary>
    void UpdateTeammateName()
    {
        if(m_teammateName == null)
        {
            return;
        }

        for (int i = 0; i < m_teammateName.Count; i++)
        {
            Creature creat = m_teammateName.GetKey(i);
            Transform trans = m_teammateName[creat];

            m_UICtrl.SetPos(creat, trans, HeadIconType.HP);
        }
    }

    Dictionary<int, CFuBenCondition> fubenConditon
    {
        get
        {
            return m_UICtrl.fubenConditon;
        }
        set
        {
            m_UICtrl.fubenConditon = value;
        }
    }


    /// <summary>
    /// Rebuilds conditions 1 to 3 from the level's three conditions. The no-helper condition starts
    /// reached only when no friend helped. Protect-hero, full-HP, combo and time conditions start
    /// reached, and all others start unreached.
    /// </summary>
    void InitFubenConditionDataDic()
    {
        fubenConditon.Clear();
        CFuBenSys.CFuBenLevel data = CFuBenSys.Instance.getCurrentFightLevelData();

        for (int i = 1; i <= 3; i++)
        {
            bool conFit = false;

            if(data.m_levelCondition[i-1].ID == (int)ECondition.EC_HELPER)//伙伴不存活
            {
                conFit = !CFightInfoSys.Instance.getHelpByFriend();
            }

            if (data.m_levelCondition[i - 1].ID == (int)ECondition.EC_PROTECTHERO)//英雄不能死亡
            {
                conFit = true;
            }

            if (data.m_levelCondition[i - 1].ID == (int)ECondition.EC_PlayerMaxHP)//玩家初始满血
            {
                conFit = true;
            }

            if (data.m_levelCondition[i - 1].ID == (int)ECondition.EC_Combo ||
                    data.m_levelCondition[i - 1].ID == (int)ECondition.EC_Complete_Time)//玩家连击数
            {
                conFit = true;
            }

            fubenConditon.Add(i, new CFuBenCondition(conFit, data.m_levelCondition[i-1].information));
        }

        CFightInfoSys.Instance.player_HPState = true;
    }

    /// <summary>
    /// Does nothing during a cut scene. Otherwise the star panel and the reatname node take
    /// opposite states, and showing the panel also shows its selected view.
    /// </summary>
    public void SetStarsActive(bool state)
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }
        SetActive(stars_result, state);
       
        SetActive(GetTrans("reatname"), !state);

        if (state)
        {
            m_UICtrl.SetSelectsBtnActive(state);
        }
    }

    #region batch

    /// <summary>
    /// Blood (when its doors aren't normal), defend and gold activity modes fill the batch widget
    /// and position it, then set it inactive; ShowBatch(true) from the UI_Msg_ShowBatch event shows
    /// it again. Other modes just hide it.
    /// </summary>
    public void InitBatch()
    {
        if ((GameState.GetGameType() == GameType.TYPE_Blood && !GameState.GetDoorNormalWhenBloodType())
            || GameState.GetGameType() == GameType.TYPE_Defend
            || GameState.GetGameType() == GameType.TYPE_ActivityGold
        )
        {
            ShowBatch(true, true);
            UpdateBatchPos();
            
                SetActive(GetTrans("BatchWidget"), false);
        
        }
        else
        {
            SetActive(GetTrans("BatchWidget"), false);
        }
    }

    /// <summary>
    /// Places the batch widget 10 right and 95 below a visible BossRoot, so a boss bar at (0, 250)
    /// gives (10, 155). Without one it goes to x 10, y half the virtual height minus 90 (640 gives
    /// 230).
    /// </summary>
    public void UpdateBatchPos()
    {
        Vector3 v3;
        if (NGUITools.GetActive(GetTrans("BossRoot").gameObject))
        {
            v3 = GetTrans("BossRoot").localPosition;
            v3.x += 10;
            v3.y -= 95;
            GetTrans("BatchWidget").localPosition = v3;
        }
        else
        {
            Vector3 tempV3 = Vector3.zero;
            tempV3.x = 10;
            tempV3.y = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 - 90;
            GetTrans("BatchWidget").localPosition = tempV3;
        }
    }

    /// <summary>
    /// Shows the batch counter. The non-short-circuit &amp; evaluates both sides, and the widget
    /// and gold icon are only turned on, never off, here. Outside team dungeons a maximum batch of
    /// 0 or less hides the widget and returns. The tweens replay only for a show that isn't the
    /// initial one.
    /// </summary>
    public void ShowBatch(bool ifShow, bool isInit = false)
    {
        if (!NGUITools.GetActive(GetTrans("BatchWidget").gameObject) & ifShow)
        {
            SetActive(GetTrans("BatchWidget"), ifShow);
        }

        SetActive(GetTrans(GetTrans("BatchWidget"), "Label"), false);
        if (!NGUITools.GetActive(GetTrans(GetTrans("BatchWidget"), "gold_batch").gameObject) & ifShow)
        {
            SetActive(GetTrans(GetTrans("BatchWidget"), "gold_batch"), true);
        }

        GameState state = null;

        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            state = (GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState);

            GetTrans(GetTrans("BatchWidget"), "gold_batch").localPosition = new Vector3(0, -70, 0);
            SetLabel(GetTrans(GetTrans("BatchWidget"), "txt_total_batch"), "");
            
        }
        else
        {
            state = (GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState);
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(state.getCurrentState().pass);

            if (maxBatch <= 0)
            {
                SetActive(GetTrans("BatchWidget"), false);
                return;
            }

            GetTrans(GetTrans("BatchWidget"), "gold_batch").localPosition = new Vector3(0, 0, 0);
            SetLabel(GetTrans(GetTrans("BatchWidget"), "txt_total_batch"), TextData.GetText(400115) + maxBatch + TextData.GetText(400116));
        }

        SetLabel(GetTrans(GetTrans("BatchWidget"), "txt_cur_batch"), TextData.GetText(400032) + state.getCurrentState().batch + TextData.GetText(400118));
        // For two languages the current-batch text pieces are put in another order.
        if(LocalSys.Instance.Language == EnumLocalLanguage.idn || LocalSys.Instance.Language == EnumLocalLanguage.tl)
        {
            SetLabel(GetTrans(GetTrans("BatchWidget"), "txt_cur_batch"), TextData.GetText(400118) + " " +  TextData.GetText(400032) + state.getCurrentState().batch);
        }

        if (ifShow && !isInit)
        {
            UITweener[] uts = GetTrans(GetTrans("BatchWidget"), "gold_batch").GetComponents<UITweener>();
            for (int i = 0; i < uts.Length; i++)
            {
                uts[i].ResetToBeginning();
                uts[i].Play(true);
            }
        }
    }


    #endregion

    /// <summary>
    /// Shows the boss bar. With no boss recorded and show false, the root is hidden. With a boss
    /// already recorded, only m_isShowHp changes. Otherwise it searches living "Boss"-tagged
    /// monsters, and the last one found in the array becomes the boss; every skill-called one sets
    /// m_isCallBoos and raises its monster id. With none found, nothing else changes.
    /// </summary>
    public void InitBossHP(bool show = false, bool show1 = true)
    {
        m_isShowHp = show;
        if(!show && m_bossData == null)
        {
            SetActive(GetTrans("BossRoot"), false);
            return;
        }

        if (m_bossData == null)
        {

            m_isCallBoos = false;
            GameObject bossGb = null;
            GameObject[] bossGbLs = GameObject.FindGameObjectsWithTag("Boss");
            for (int i = 0; i < bossGbLs.Length; i++)
            {
                CMonster npc = bossGbLs[i].GetComponent<CMonster>();
                if (npc != null)
                {
                    if (npc.CreatureState != Creature.CreatureGameState.CGS_Death)
                    {
                        bossGb = bossGbLs[i];
                        if (npc.IsSkillCallEnemy())
                        {
                            m_isCallBoos = true;
                            EventSys.Instance.AddEventNow(EEventType.MonsterCallBossStopDurtionTime, npc.m_monsterData.m_ID);
                        }
                    }
                }

            }


            if (bossGb == null)
            {
                return;
            }

            SetActive(GetTrans("BossRoot"), true);

            m_bossData = (MonsterData)TortaDorTools.GetComponent<CMonster>(bossGb).m_creatureData ;
            // The boss-appear banner and warning sound are skipped when a boss plot exists, for
            // monster type 4, in cut scenes and in the exp activity.
            if (CPlotSys.Instance != null && CPlotSys.Instance.CheckHasBossAppearPlot() || m_bossData.m_type == 4 || CutSceneSys.Instance.CheckIsInCutScene() || GameState.m_currentGameType == GameType.TYPE_ActivityExp)
            {
                SetActive(GetTrans("bossAppearAnim"), false);
            }
            else
            {
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Warning);
                SetActive(GetTrans("bossAppearAnim"), true);
                ResetTweenAnim(GetTrans("bossAppearAnim"));
                PlayTweenAnim(GetTrans("bossAppearAnim"));
                SetLabel(GetTrans("bossAppearLabel"), TextData.GetText(EnumText.ET_WB_BossAppearName, new string[]{m_bossData.m_name}));
            }

            m_bossCreature = TortaDorTools.GetComponent<CMonster>(bossGb);
            ResBossHP bossHP = (ResBossHP)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBossHPList>(m_bossData.m_level));


            //worldBossHP状态
            if (CFightInfoSys.Instance != null && CFightInfoSys.Instance.getFightType() != FightType.TYPE_Guild_FuBen)
            {
                if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
                {
                    m_currentHP = ConstantsData.GetValue(EnumConstants.EC_WB_BOSS_HP_NUM) - 0.01f;
                }
                else if (GameState.m_currentGameType == GameType.TYPE_GuildWarAttackCity)
                {
                    m_currentHP = 0.99f;
                }
                else
                {
                    m_currentHP = bossHP.pip[0] - 0.01f;
                }

                m_targetHP = m_currentHP;
                m_singelHPValue = m_bossData.m_maxHP / m_currentHP;
            }
            else
            {
                // Guild dungeon fights, and a missing CFightInfoSys, split max HP into 8 bars in a
                // cut scene or Constants.GUILD_BOSS_MIN_QUALITY bars otherwise, then start from
                // the boss's current HP. Example: max 8000 and current 6000 in a cut scene give
                // 1000 per bar and 5.99 bars.
                if (CutSceneSys.Instance.CheckIsInCutScene())
                {
                    m_singelHPValue = m_bossData.m_maxHP / 8d;
                }
                else
                {
                    m_singelHPValue = m_bossData.m_maxHP / Constants.GUILD_BOSS_MIN_QUALITY;
                }

                m_currentHP = (float)(m_bossData.m_currentHP / m_singelHPValue) - 0.01f;
                m_targetHP = m_currentHP;
            }
            
            //worldBossname状态
            ResText bossName = (ResText)ResourceSys.Instance.GetEntry<ResTextList>(m_bossData.m_affix + 500000);
            if (bossName != null)
            {
                SetLabel(GetTrans("bossName"), m_bossData.m_name + " " + bossName.text);
            }
            else
            {
                SetLabel(GetTrans("bossName"), m_bossData.m_name);
            }

            SetBossHP();


            if (GameState.GetGameType() == GameType.TYPE_Blood)
            {
                Vector3 v3 = GetTrans("BossRoot").localPosition ;
            }
            UpdateBatchPos();

            m_UICtrl.UpdateNPCParaPos();

            m_UICtrl.SetCardFightEffectState(show);
        }
    }

    /// <summary>
    /// Records BossRoot's resting position once per controller, after a 0.01 s timer; the shake
    /// effect in SetBossAttackedEffect moves from and back to that position.
    /// </summary>
    public void SetBoosRootPos()
    {
        if (m_hasInitBossRoot)
        {
            return;
        }

        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            Transform leftPoint = GetTrans("leftPoint");
            Vector3 temp = leftPoint.localPosition;
            Vector3 localPointLeftPos = leftPoint.localPosition;
            Vector3 localPointLeftParentPos = leftPoint.parent.localPosition;
            Vector3 localPointChild_CIRCLE_RANK_LeftPos = leftPoint.localPosition;
            Vector3 localPointChild_CIRCLE_RANK_LeftParentPos = leftPoint.parent.localPosition;

            Transform rightPoint = GetTrans("rightPoint");
            Vector3 tempRight = rightPoint.localPosition;
            Vector3 localPointRightPos = rightPoint.localPosition;
            Vector3 localPointRightParentPos = rightPoint.parent.localPosition;

            m_bossHPOriginalPos = GetTrans("BossRoot").localPosition;
            m_hasInitBossRoot = true;
        }, 0.01f);
    }

    /// <summary>
    /// Type 0 dims the joystick background and touch color, and type 1 makes both fully opaque;
    /// other values change nothing.
    /// </summary>
    public void HandleJoyStickAlpha(int type)
    {
        Transform joyRootTrans = GetTrans("joystickBtn");
        if (type == 0)
        {
            if(joyStickBgTrans != null)
            {
                joyStickBgTrans.GetComponent<UISprite>().alpha = 0.5f ;
            }

            m_joyStick.touchColor = new Color(1, 1, 1, 0.7f);
        }
        else if (type == 1)
        {
            if (joyStickBgTrans != null)
            {
                joyStickBgTrans.GetComponent<UISprite>().alpha = 1.0f;
            }
            m_joyStick.touchColor =new Color(1, 1, 1, 1.0f);
        }
    }

    /// <summary>
    /// Turns a stick vector into one of eight direction indexes, or −1 for a zero vector. The
    /// heading of (−x, 0, −y) is divided by 45 and rounded: x = −1 gives 2, x = 1 gives 6, y = 1
    /// gives 4, y = −1 gives 0, and a heading of 350° rounds to 8, which wraps to 0.
    /// </summary>
    public void HandleJoyStickDir(float x, float y)
    {
        Transform rootTrans = GetTrans("dirRoot");

        int dirType = -1;
        if (x == 0 && y == 0)
        {
            dirType = -1;
        }
        else
        {
            dirType = (int)(Quaternion.LookRotation(new Vector3(-x, 0, -y)).eulerAngles.y / 45 + 0.5f) % 8;
        }
        SetDir(rootTrans, dirType);
    }

    /// <summary>
    /// Shows only the child whose name is the index; −1 hides every child unless one is named "-1".
    /// </summary>
    public void SetDir(Transform rootTrans, int index)
    {
        for (int i = 0; i < rootTrans.childCount; i++)
        {
            Transform tempTrans = rootTrans.GetChild(i);

            if (tempTrans.name == index.ToString())
            {
                SetActive(tempTrans, true);
            }
            else
            {
                SetActive(tempTrans, false);
            }
        }
    }
    #region HandleBoomTimeUI
	/// <summary>
	/// Shows or hides the four corner groups and the joystick root together. Hiding in convoy or
	/// defend also hides the NPC head.
	/// </summary>
	public void HandleBoomTimeUI(bool state = false,bool isStrop= false)
	{
		SetActive(GetTrans("bt_right"), state);
		SetActive(GetTrans("bt_left"), state);
		SetActive(GetTrans("top_right"), state);
		SetActive(GetTrans("top_left"), state);
        GameType gameType = GameState.GetGameType();

        SetActive(m_js, state);

        if (gameType == GameType.TYPE_Convoy && !state)
        {
            SetActive(GetTrans("NPC_root"), state);
        }
        if (gameType == GameType.TYPE_Defend && !state)
        {
            SetActive(GetTrans("NPC_root"), state);
        }
    }
    #endregion

    TortaDorDictionary<Creature, CreatureHP> m_monsterHPList
    {
        get
        {
            return m_UICtrl.m_monsterHPList;
        }
        set
        {
            m_UICtrl.m_monsterHPList = value;
        }
    }

    /// <summary>
    /// Refreshes HP displays. For the player it fills the bar and writes a truncated percent (123
    /// of 400 gives 30%). The residual-blood overlay shows at 30% HP or below, and always in
    /// real-time PvP. In battle war and country border the own creature's overhead bar is refreshed
    /// too. Otherwise convoy and defend refresh the NPC panel.
    /// </summary>
    public void UpdateHP(bool isPlayer)
    {
        if (isPlayer)
        {
            long maxHP = (long)CPlayer.GetSelf().m_maxHP;
            long currentHP = CPlayer.GetSelf().m_currentHP;
            float hpFloat = currentHP*1.0f/maxHP;
            SetFillSprite(GetTrans(GetTrans("HeroRoot"), "HPValue"), hpFloat);

            SetLabel(GetTrans(GetTrans("HeroRoot"), "HPnum"), "[f9f8ec]" + (int)(currentHP / (float)maxHP * 1.0f * 100) + "%");



            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                SetActive(GetTrans("Residualblood"), true);
            }

            else if (currentHP * 1.0f <= maxHP * 0.3f)
            {
                SetActive(GetTrans("Residualblood"), true);
            }

            else
            {
                SetActive(GetTrans("Residualblood"), false);
            }

            if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                AddMonsterHp(RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID), true);
            }
        }
        else if (GameState.GetGameType() == GameType.TYPE_Convoy
            || GameState.GetGameType() == GameType.TYPE_Defend)
        {
            // After the NPC dies or the level completes, NPC_root is hidden, but the values below
            // are still written.
            if (GameState.GetLastLevelStateType() == GameState.ELevelStateType.Level_NPCDie
                 || GameState.GetLastLevelStateType() == GameState.ELevelStateType.Level_Complete)
            {
               
                    if (GetTrans("NPC_root").gameObject.activeSelf == true)
                    {
                        SetActive(GetTrans("NPC_root"), false);
                    }
                
            }


            Transform npcTrans = GetTrans("NPC_root");

            MonsterData npcData = (MonsterData)(GameTargetManager.CreateInstance().GetNPC().m_creatureData);

            long npcBoMaxHP = (long)npcData.m_maxHP ;
            long npcBoCurrentHP = npcData.m_currentHP;
            SetSlider(GetTrans(npcTrans, "HPRoot"), npcBoCurrentHP*1.0f / npcBoMaxHP);

            // The low-HP effect is only switched while it is inactive, turning on at 30% or below;
            // once on, this code leaves it on.
            if (!GetTrans(npcTrans, "fx_husong_pingsi").gameObject.activeSelf)
            {
                if (npcBoCurrentHP*1.0f <= npcBoMaxHP * 0.3f)
                {
                    SetActive(GetTrans(npcTrans, "fx_husong_pingsi"), true);
                }
                else
                {
                    SetActive(GetTrans(npcTrans, "fx_husong_pingsi"), false);
                }
            }

            // Convoy progress is passed doors over all doors; 2 of 5 gives 0.4 and moves the light
            // marker to x 96. With no doors the NPC root hides.
            List<CNPCPassDoor> allNPCData = GameRoot.GetGameSystem<CFuBenSys>().getNPCPassDoor();
            int hasPassCount = 0;
            for (int index = 0; index < allNPCData.Count; ++index)
            {
                if (allNPCData[index].m_isPassed)
                {
                    hasPassCount++;
                }
            }

            if (GameState.GetGameType() == GameType.TYPE_Convoy)
            {
                SetActive(GetTrans(npcTrans, "WayRoot"), true);
                
                
                    if (allNPCData.Count > 0)
                    {
                        float percent = hasPassCount*1.0f / allNPCData.Count;
                        SetSlider(GetTrans(npcTrans, "WayRoot"), percent);
                        GetTrans(npcTrans, "light2").localPosition = new Vector3( percent* 240, 0,0);
                    }
                    else
                    {

                        SetActive(GetTrans("NPC_root"), false);
                    }
            }
            else
            {
                SetActive(GetTrans(npcTrans, "WayRoot"), false);
            }
        }
    }

    /// <summary>
    /// Adds, refreshes or removes an overhead HP bar. Null creatures, creatures without data and
    /// pets are ignored. Removal records the hit time, hides the bar and drops the entry. During a
    /// cut scene, a monster driven by DragonAIController only shakes the boss bar.
    /// </summary>
    public void AddMonsterHp(Creature creature, bool isAddOrRemove = true)
    {
        if (null == creature || null == creature.m_creatureData)
        {
            return;
        }

        if (creature is PetCreature)
        {
            return;
        }

        if (!isAddOrRemove)
        {
            if (m_monsterHPList.ContainsKey(creature))
            {
                CreatureHP hp = m_monsterHPList[creature];
                hp.m_lastAttackedTime = GameRoot.m_gameTime;
                m_monsterHPList[creature] = hp;
                SetActive(hp.m_trans, false);

                m_monsterHPList.Remove(creature);
            }
            return;
        }

        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            if (creature is CMonster)
            {
                if (((CMonster)creature).m_fightLogic is DragonAIController)
                {
                    SetBossAttackedEffect();
                    return;
                }
            }
        }

        Transform trans = null;
        
        if (!m_monsterHPList.ContainsKey(creature))
        {
            string path = m_monsterHPPrefabName;
            // The prefab name gets a suffix: monsters of quality 2 or below get "1", 3–4 "2",
            // above that "3", so quality 3 loads the name plus "2". NPC people, player monsters
            // and PvP players get their own suffixes, and other creatures use the base name.
            if (creature is CMonster || creature is CBeautyGrilBroken || creature is NoBoneCreatureBroken)
            {
                MonsterData dd = (MonsterData)creature.m_creatureData;
                if (dd.m_quality <= 2)
                {
                    path = path + "1";
                }
                else if (dd.m_quality <= 4)
                {
                    path = path + "2";
                }
                else
                {
                    path = path + "3";
                }
            }
            else if (creature is CNpcPeople)
            {
                path = path + "_meiren";
            }
            else if (creature is CPlayerMonster)
            {
                path = path + "1";
            }
            else if (creature is CRTPVPPlayer || RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                path = path + "_rtpvp";
            }

            trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, path, RessStorgeType.RST_Never)).transform;
            SetAllActive(trans, true);
            trans.parent = GetTrans("monsterHPList");
            trans.localScale = Vector3.one;
            CreatureHP tempHp = new CreatureHP(trans, GameRoot.m_gameTime);
            m_monsterHPList.Add(creature, tempHp);
        }
        else
        {
            // The hit time is written back through the indexer, so the change holds whether
            // CreatureHP is a class or a struct.
            CreatureHP tempHp = m_monsterHPList[creature];
            tempHp.m_lastAttackedTime = GameRoot.m_gameTime;
            m_monsterHPList[creature] = tempHp;

            trans = tempHp.m_trans;
        }

        if (creature is CMonster || creature is CNpcPeople || creature is CBeautyGrilBroken || creature is NoBoneCreatureBroken)
        {

            long currentHP = creature.m_creatureData.m_currentHP;
            long maxHP = (long)creature.m_creatureData.m_maxHP;

            SetSlider(trans, (float)(currentHP * 1.0 / maxHP));

            // Boss-quality CMonsters also shake the boss bar and retarget its value. The
            // exp-activity drop check runs for every monster-like creature.
            if (((MonsterData)creature.m_creatureData).m_quality >= Constants.BOSS_MIN_QUALITY && creature is CMonster)
            {
                SetBossAttackedEffect();
            }

            HandleActivityExpDrop((float)(currentHP * 1.0f / maxHP), creature.transform);
        }
        else if (creature is CPlayerMonster)
        {

            long currentHP = creature.m_creatureData.m_currentHP;
            long maxHP = (long)creature.m_creatureData.m_maxHP;

            SetSlider(trans, (float)(currentHP * 1.0 / maxHP));
        }


        else if (creature is CFriend)
        {
            for (int i = 0; i < trans.childCount; i++)
            {
                Transform childTrans = trans.GetChild(i);
                if (childTrans != null)
                {
                    childTrans.localPosition = new Vector3(childTrans.localPosition.x, childTrans.localPosition.y - 20,
                                                          childTrans.localPosition.z);
                }
            }
        }
        else if (creature is CRTPVPPlayer || RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            // PvP bars show the player's colored name and a friend or enemy color on the value,
            // and stay untouched when the player has no PvP data.
            CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(creature.m_rid);
            if (data != null)
            {
                long currentHP = creature.m_creatureData.m_currentHP;
                long maxHP = (long)creature.m_creatureData.m_maxHP;

                SetSlider(trans, (float)(currentHP * 1.0 / maxHP));
                SetLabel(trans, data.GetColorName());

                if (RealTimePVPSys.Instance.m_data.CheckIsFriend(creature.m_rid))
                {
                    SetColor(GetTrans(trans, "value"), new Color(5 / 255.0f, 211 / 255.0f, 0 / 255.0f));
                }
                else
                {
                    SetColor(GetTrans(trans, "value"), new Color(246 / 255.0f, 57 / 255.0f, 32 / 255.0f));
                }
            }
            
        }
    }

    /// <summary>
    /// Shared list of creatures whose hidden-monster countdowns expire this frame; emptied at the
    /// end of UpdateHidenMonsterCutDownTime.
    /// </summary>
    List<Creature> shouldRMList = new List<Creature>();

    /// <summary>
    /// Exp activity only. On first use it creates totalDrop drop objects and three tree effects
    /// under the tree, then asks for a lerp distance change. The dropList must hold at least six
    /// objects, because a marker of 0 asks for six drops.
    /// </summary>
    public void HandleActivityExpDrop(float hpPercent, Transform treeTrans)
    {
        if (GameState.m_currentGameType == GameType.TYPE_ActivityExp)
        {
            if (dropList == null)
            {
                dropList = new List<GameObject>();
                for (int i = 0; i < totalDrop; i++)
                {
                    GameObject drop = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement,
                        "DropRenshenguo", RessStorgeType.RST_Never, true);
                    drop.transform.parent = treeTrans;
                    dropList.Add(drop);
                    SetActive(drop.transform, false);
                }

                renshenguoshuShouji = (GameObject)ResourceMgr.GetInstantiateAsset(
                    RessType.RT_MapElement, "RenshenguoshuShouji", RessStorgeType.RST_Never);
                renshenguoshuShouji.transform.parent = treeTrans;
                renshenguoshuShouji.transform.localPosition = Vector3.zero;
                SetActive(renshenguoshuShouji.transform, false);

                renshenguoshuShoujiFast = (GameObject)ResourceMgr.GetInstantiateAsset(
                    RessType.RT_MapElement, "RenshenguoshuShoujiFast", RessStorgeType.RST_Never);
                renshenguoshuShoujiFast.transform.parent = treeTrans;
                renshenguoshuShoujiFast.transform.localPosition = Vector3.zero;
                SetActive(renshenguoshuShoujiFast.transform, false);

                renshenguoshuDeath = (GameObject)ResourceMgr.GetInstantiateAsset(
                    RessType.RT_MapElement, "RenshenguoshuDeath", RessStorgeType.RST_Never);
                renshenguoshuDeath.transform.parent = treeTrans;
                renshenguoshuDeath.transform.localPosition = Vector3.zero;
                SetActive(renshenguoshuDeath.transform, false);

                EventSys.Instance.AddEvent(EEventType.ChangeLerpDistance, 10.5f);
            }

            int dropCount = 0;
            // HP is tracked in tenths, and drops happen only when the tenth falls. The count is
            // ceil((10 − marker) / 2) + 1: falling to 7 (75%) gives ceil(1.5) + 1 = 3, and falling
            // to 0 gives 6.
            int hpPercentInt = (int)(hpPercent * 10);

            int lastMarker = percentageMarker;
            percentageMarker = hpPercentInt;
            int tempMarker = lastMarker - percentageMarker;

            if (tempMarker > 0)
            {
                dropCount = (int)(Mathf.Ceil((10 - percentageMarker) / 2.0f) + 1);
            }
            if (dropCount > 0)
            {
                for (int i = 0; i < dropCount; i++)
                {
                    int area = UnityEngine.Random.Range(0, 3);
                    float xPos = 0;
                    float zPos = 0;

                    if (area == 0)
                    {
                        xPos = UnityEngine.Random.Range(-7.5f, -2f);
                        zPos = UnityEngine.Random.Range(8f, 12f);
                    }
                    else if (area == 1)
                    {
                        xPos = UnityEngine.Random.Range(-8f, -9f);
                        zPos = UnityEngine.Random.Range(-3f, 3f);
                    }
                    else
                    {
                        xPos = UnityEngine.Random.Range(-7.5f, -2f);
                        zPos = UnityEngine.Random.Range(-12f, -8f);
                    }

                    float yEulerY = UnityEngine.Random.Range(0, 180f);
                    dropList[i].transform.localPosition = new Vector3(xPos, 0, zPos);
                    dropList[i].transform.localEulerAngles = new Vector3(0, yEulerY, 0);
                    SetActive(dropList[i].transform, false);
                    SetActive(dropList[i].transform, true);

                    // Each drop asks DropItemsMgr for the activity's drop number divided by 40 in
                    // whole numbers, so 200 gives 5.
                    int dropNum = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_dropNum / 40;

                    GameRoot.GetGameSystem<DropItemsMgr>().AddExpDropItem(dropList[i].transform.position, dropNum);
                }
                SetActive(renshenguoshuShouji.transform, false);
                SetActive(renshenguoshuShouji.transform, true);
            }
            // The quick effect replays on every hit; under 1% HP the death effect plays too.
            SetActive(renshenguoshuShoujiFast.transform, false);
            SetActive(renshenguoshuShoujiFast.transform, true);

            if (hpPercent < 0.01)
            {
                SetActive(renshenguoshuDeath.transform, false);
                SetActive(renshenguoshuDeath.transform, true);
            }
        }
    }

    /// <summary>
    /// Shakes the boss bar toward a random offset up to 20 units and sets the new target from the
    /// boss's real HP. Speed is base × (gap + c2) / (1 + (gap − 1) × c1). With base 1, c1 0.5 and
    /// c2 0.5, a 1-bar gap gives 1.5 and a 3-bar gap gives 3.5 / 2 = 1.75. The shake stops after
    /// 0.1 s only while this object is active.
    /// </summary>
    public void SetBossAttackedEffect()
    {
        if (m_bossData == null)
        {
            return;
        }

        Vector2 dir = UnityEngine.Random.insideUnitCircle * 20;
        TweenPosition tp = GetTrans("BossRoot").GetComponent<TweenPosition>();
        tp.from = m_bossHPOriginalPos;
        tp.to = m_bossHPOriginalPos + new Vector3(dir.x, dir.y, 0);
        tp.ResetToBeginning();
        tp.Play(true);

        m_targetHP = (float)(m_bossData.m_currentHP / m_singelHPValue);
        float temp = Mathf.Abs(m_currentHP - m_targetHP);
        m_currentSpeed = m_baseSpeed * (temp + m_speedCoef2) / (1 + (temp - 1) * m_speedCoef1);

        if (gameObject.activeSelf)
        {
            DelayStopShake();
        }
    }

    private Vector3 m_bossHPOriginalPos
    {
        get
        {
            return m_UICtrl.m_bossHPOriginalPos;
        }
        set
        {
            m_UICtrl.m_bossHPOriginalPos = value;
        }
    }

    /// <summary>
    /// After 0.1 s, disables BossRoot's tween and puts it back at the position SetBoosRootPos
    /// recorded.
    /// </summary>
    public void DelayStopShake()
    {
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            Transform bossRoot = GetTrans("BossRoot");
            if(bossRoot == null)
            {
                return;
            }
            bossRoot.GetComponent<TweenPosition>().enabled = false;
            bossRoot.localPosition = m_bossHPOriginalPos;
        }, 0.1f);
    }

    /// <summary>
    /// Draws the boss bar from m_currentHP. At one bar or less the bottom sprite hides and the top
    /// fills by the value. Above that, cover and bottom sprites cycle through the sprite array:
    /// with 3 names and 4.4 bars, cover is index 1, bottom index 0 and the top fill 0.4. The count
    /// label reads X5 here, and is blank below 2.
    /// </summary>
    public void SetBossHP()
    {
        float temp = m_currentHP;
        if (temp <= 1)
        {
            SetActive(m_bottomBossHp.transform, false);
            m_coverBossHp.spriteName = m_bossHPSpriteNameArray[0];
            m_TopBossHp.fillAmount = temp;
        }
        else
        {
            SetActive(m_bottomBossHp.transform, true);
            int coverIndex = (int)temp % m_bossHPSpriteNameArray.Length;
            int bottomIndex = ((int)temp - 1) % m_bossHPSpriteNameArray.Length;

            m_coverBossHp.spriteName = m_bossHPSpriteNameArray[coverIndex];
            m_bottomBossHp.spriteName = m_bossHPSpriteNameArray[bottomIndex];
            m_TopBossHp.fillAmount = temp - (int)temp;
        }

        // When the target lies within the same whole bar, the cover fills to the target's fraction
        // (4.4 toward 4.1 gives 0.1); when it is a bar or more below, the cover is empty.
        if ((int)m_currentHP - (int)m_targetHP < 1)
        {
            m_coverBossHp.fillAmount = m_targetHP - (int)m_targetHP;
        }
        else
        {
            m_coverBossHp.fillAmount = 0;
        }

        int temp1 = Mathf.CeilToInt(temp);
        if (temp1 < 2)
        {
            SetLabel(GetTrans("bossHPNums"), "");
        }
        else
        {
            SetLabel(GetTrans("bossHPNums"), "X" + temp1);
        }
    }

    /// <summary>
    /// Shows the rank list with the inside button, or the outside button alone. Opening it reloads
    /// the world boss ranks.
    /// </summary>
    private void SetRankListActive(bool active)
    {
        SetActive(GetTrans("rank"), active);
        SetActive(GetTrans("inside"), active);
        SetActive(GetTrans("outside"), !active);
        if (active)
        {
            InitSelfRank();
            InitTopRank(1);
        }
    }

    /// <summary>
    /// Does nothing until InitJoyStick has cached the joystick component.
    /// </summary>
    private void EnableJoyStick(bool enable)
    {
        if (m_joyStick == null)
        {
            return;
        }
        m_joyStick.enable = enable;
    }

    public void EnableMoveJS(bool enbale)
    {
        SetActive(m_js, enbale);
    }

    private string PlayerMonsterHeadDataPrefab
    {
        get
        {
            return m_UICtrl.PlayerMonsterHeadDataPrefab;
        }
        set
        {
            m_UICtrl.PlayerMonsterHeadDataPrefab = value;
        }
    }

    private TortaDorDictionary<Creature, CFightInfoSys.CEnemyMonsterData> m_PlayerMonsterHeadData
    {
        get
        {
            return m_UICtrl.m_PlayerMonsterHeadData;
        }
        set
        {
            m_UICtrl.m_PlayerMonsterHeadData = value;
        }
    }
}
