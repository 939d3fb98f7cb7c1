/*
 * Runs the guild dungeon detail window for the city last touched on the main guild window. On
 * open, it reads that city's stage-1 level and its chapter from GuildSys. It then fills the
 * progress bar, fight count, fastest-pass data and first-pass rewards, loads the boss model under
 * its own camera, and one frame later asks the server for the rank list. Button clicks are
 * dispatched by object name to start a fight, buy one extra fight or claim the first-pass award.
 * Each of these sends a request whose success callback updates GuildSys and refreshes only the
 * affected part of the window. m_mapInfo and m_chapterInfo are set by GetTouchData and read by
 * almost every refresh method, so GetTouchData has to run before InitWindowDetail.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class HandleGuildFuBenSpecificWindow : TopBarRoot
{

    private UISlider m_sliderSchedule;           
    private Transform m_textSchedule;
    private Transform m_textFastestName;
    private Transform m_textFastestTime;
    private Transform m_textAddition;
    private Transform m_textPassNum;
    private Transform m_btnBeginFight;
    private Transform m_textFightTime;
    private Transform m_btnAddFightTime;
    private Transform m_btnGetAwards;
    private Transform m_modelShowRoot;
    private Transform m_monsterCamera;
    private Transform m_cityLabel;
    /// <summary>
    /// Local positions of award0 and award3, captured once in SetUIElement; RefreshFirstAwardPara
    /// spreads the visible award slots evenly between these two x values.
    /// </summary>
    private Vector3 m_achorLeft;
    private Vector3 m_achorRight;
    private List<Transform> m_firstPassAwards;
    /// <summary>
    /// Rank rows for the current level, picked out of the server rank data by GetMapInfo;
    /// RefreshScrollviewItem indexes into it, so it must be set before the scroll view is asked for
    /// items.
    /// </summary>
    private List<tortador.GuildMapRecord> m_rankInfo;
    private GuildSys.CGuildFuBenLevel m_mapInfo;
    private GuildSys.CGuildFuBenChapter m_chapterInfo;
    /// <summary>
    /// Stays -1 until GetTouchData copies the touched city index; refresh pushes for other cities
    /// are ignored by comparing against it.
    /// </summary>
    private int m_curCity = -1;
    private int m_fightTime;
    private GuildSys m_guildsys;
    private Vector3 m_modelPos;
    private Vector3 m_modelCameraPos;
    private Transform m_rankScrollviewRoot;
    private TortaDorScollView m_rankScrollview;
    private GameObject m_rankScrollviewItem;
    private List<CScrollConstruct> m_rankScrollviewCSList;
    private string m_rankScrollviewItemName = "guildFubenRankItem";
    private Vector2 m_rankScrollviewScale = new Vector2(0, 0);


    /// <summary>
    /// Closes itself straight away if the play window is already open or the player has no guild,
    /// so the detail data is only loaded for a guild member outside play.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.play_ui_window))
        {
            InitWindow(false);
            return;
        }

        if (open)
        {
            if (!GuildSys.Instance.CheckHasJoinGuild())
            {
                InitWindow(false);
                return;
            }

            // GetTouchData must come first, because InitWindowDetail and every refresh it calls
            // read m_mapInfo and m_chapterInfo.
            GetTouchData();
            InitWindowDetail();

            // The rank request is queued as a frame event with one frame left, so it goes out
            // after the window has been filled; its response rebuilds the rank list through
            // RefreshScrollview.
            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                sendGuildFuBenRankDataReq();
            }, 1);
        }
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_guildsys = GameRoot.GetGameSystem<GuildSys>();
        SetUIElement();
        SetBackgroundSize();
    }

    /// <summary>
    /// Only narrow aspect ratios are adjusted. For example, 960x720 gives 1.33, which is below 1.4,
    /// so both background widgets are set to 720 high; 1280x720 gives 1.78 and keeps the prefab
    /// sizes.
    /// </summary>
    private void SetBackgroundSize()
    {
        int _screenWidth = TortaDorWindowMgr.Instance.GetScreenWidth();
        int _screenHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
        if (1.4f > ((float)_screenWidth / _screenHeight))
        {
            Transform _trans = GetTrans(GetTrans("background_ui_root"), "bg");
            Transform _trans1 = GetTrans(GetTrans("background_ui_root"), "bg1");

            _trans.GetComponent<UIWidget>().height = 720;
            _trans1.GetComponent<UIWidget>().height = 720;
        }
    }

    private void SetEventListener()
    {
        EventSys _sys = GameRoot.GetGameSystem<EventSys>();

        // Each handler acts only while the GameObject named guild_fuben_specific_ui_window exists
        // and is active. The level-refresh handler passes p1 as the city index to
        // HandleGuildFuBenRefreshPush.
        _sys.AddHander(EEventType.UI_Msg_GuildFuBenHaveOtherStart, (eventId, p1, p2) =>
        {
            if (GameObject.Find("guild_fuben_specific_ui_window") != null)
            {
                if (GameObject.Find("guild_fuben_specific_ui_window").activeSelf == true)
                {
                }
            }
        });

        _sys.AddHander(EEventType.UI_Msg_GuildFuBenLevelFresh, (eventId, p1, p2) =>
        {
            if (GameObject.Find("guild_fuben_specific_ui_window") != null)
            {
                if (GameObject.Find("guild_fuben_specific_ui_window").activeSelf == true)
                {
                    HandleGuildFuBenRefreshPush((int)p1);
                }
            }
        });
    }

    private void SetUIElement()
    {
        m_cityLabel = GetTrans("city_title");

        Transform _trans = GetTrans(transform, "strip");
        m_sliderSchedule = _trans.GetComponent<UISlider>();
        m_textSchedule = GetTrans(_trans, "strip_label");

        Transform _left = GetTrans(transform, "left");
        m_textFastestName = GetTrans(GetTrans(_left, "fastest"), "name");
        m_textFastestTime = GetTrans(GetTrans(_left, "time"), "time_label");

        m_textAddition = GetTrans(_left, "addition");

        m_textPassNum = GetTrans(GetTrans(_left, "quantity"), "quantity_label");

        Transform _playBtnRoot = GetTrans(transform, "play_btn");
        m_btnBeginFight = GetTrans(_playBtnRoot, "rollBtn");
        m_textFightTime = GetTrans(_playBtnRoot, "times_label");
        m_btnAddFightTime = GetTrans(_playBtnRoot, "buyBtn");

        m_firstPassAwards = new List<Transform>();
        m_firstPassAwards.Add(GetTrans(transform, "award0"));
        m_firstPassAwards.Add(GetTrans(transform, "award1"));
        m_firstPassAwards.Add(GetTrans(transform, "award2"));
        m_firstPassAwards.Add(GetTrans(transform, "award3"));

        m_btnGetAwards = GetTrans(transform, "get");

        // The first and last award slots act as layout anchors, so these reads need all four slots
        // to exist in the prefab.
        m_achorLeft = m_firstPassAwards[0].localPosition;
        m_achorRight = m_firstPassAwards[3].localPosition;
        

        m_modelShowRoot = GetTrans(transform, "cardpersonRoot");
        m_rankScrollviewRoot = GetTrans(transform, "rank_scrollview_root");

        // One prefab template and a zero scale make up the single CScrollConstruct. The scroll
        // view itself is created only later, in RefreshScrollview, with RefreshScrollviewItem as
        // the fill callback.
        m_rankScrollviewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rankScrollviewItemName, RessStorgeType.RST_Never) as GameObject;
        m_rankScrollviewCSList = new List<CScrollConstruct>();
        CScrollConstruct _sc = new CScrollConstruct(m_rankScrollviewItem, m_rankScrollviewScale, 1, RefreshScrollviewItem);
        m_rankScrollviewCSList.Add(_sc);

        m_monsterCamera = GetTrans("cardCamera");
        Transform _monsterTrans = GetTrans(m_modelShowRoot, "uiPlayerPrefab");
        // The model camera and the boss prefab root are shifted by the same vector, which keeps
        // them in the same relative placement while moving both far from the rest of the UI.
        Vector3 _vec = new Vector3(0, -6000, 0);
        m_monsterCamera.transform.localPosition += _vec;
        _monsterTrans.transform.localPosition += _vec;
    }

    private void InitWindowDetail()
    {
        InitWindowPara();
        InitTopBar();
        InitMonsterModel();
    }

    /// <summary>
    /// Builds the vertical scroll view on the first call and reuses it afterwards. If the stored
    /// rank data has no entry for the current level, it returns before requesting items, and the
    /// list keeps whatever it showed before.
    /// </summary>
    private void RefreshScrollview()
    {
        if (NullUtil.IsNull(m_rankScrollview))
        {
            m_rankScrollview = new TortaDorScollView(m_rankScrollviewRoot, m_rankScrollviewCSList, ScrollViewDirection.SVD_Vertical);
        }

        List<tortador.GuildPworldRecord> _records = m_guildsys.getGuildFuBenRankNetData();
        m_rankInfo = GetMapInfo(_records);
        if (m_rankInfo == null)
        {
            return;
        }

        List<CScrollGet> _gets = new List<CScrollGet>();
        _gets.Add(new CScrollGet(0, m_rankInfo.Count));
        m_rankScrollview.GetScrollView(_gets);
    }

    /// <summary>
    /// Fills one rank row, where index is the position in m_rankInfo. Rows 0 to 2 get their own
    /// color tags and all others share a default. The rank label is index+1 with a dot, so index 0
    /// shows "1.".
    /// </summary>
    private void RefreshScrollviewItem(Transform trans, int keyIndex, int index)
    {
        string _strColor = "[f9f8ec]";
        if (index == 0)
        {
            _strColor = "[fe6d2d]";
        }
        else if (index == 1)
        {
            _strColor = "[d335d1]";
        }
        else if (index == 2)
        {
            _strColor = "[0eadef]";
        }

        // Renames the item to "index_guildFubenRankItem", for example "3_guildFubenRankItem", so
        // each row has a distinct name.
        trans.name = index + "_" + m_rankScrollviewItemName;
        SetLabel(GetTrans(trans, "rank"), _strColor + (index + 1).ToString() + ".");
        SetLabel(GetTrans(trans, "name"), _strColor + m_rankInfo[index].name);
        // Schedule is scaled by 0.01 and printed with two decimals. For example, 4567 becomes
        // 45.67%.
        SetLabel(GetTrans(trans, "damage"), string.Format("{0}{1:0.00}%", _strColor, m_rankInfo[index].schedule * 0.01f));
    }

    /// <summary>
    /// Linear search over the rank entries for the one whose mapID equals the current level ID,
    /// returning that entry's records. It returns null when no level is selected or no entry
    /// matches.
    /// </summary>
    private List<tortador.GuildMapRecord> GetMapInfo(List<tortador.GuildPworldRecord> rankList)
    {
        if (m_mapInfo != null)
        {
            for (int i = 0; i < rankList.Count; i++)
            {
                if (m_mapInfo.m_ID == rankList[i].mapID)
                {
                    return rankList[i].records;
                }
            }
        }

        return null;
    }

    private void GetTouchData()
    {
        m_curCity = m_guildsys.getMainWindowTouchedCityIndex();
        // The level is always looked up as stage 1 of the touched city.
        m_mapInfo = m_guildsys.getLevelByCityAndStage(m_curCity, 1);

        int _chapterIndex = m_guildsys.getMainWindowTouchedChapterIndex();
        // The touched chapter index is offset by one before the chapter lookup.
        m_chapterInfo = m_guildsys.getChapterDataByChapterIndex(_chapterIndex + 1);
    }

    /// <summary>
    /// Fills the city title and name, then refreshes fight count, progress, pass data and
    /// first-pass awards from m_mapInfo and m_chapterInfo.
    /// </summary>
    public void InitWindowPara()
    {
         SetLabel(m_cityLabel, m_mapInfo.m_titleName);
         SetLabel(GetTrans(m_cityLabel, "name"), m_mapInfo.m_name);

        RefreshFightTimePara();
        RefreshSchedulePara();
        RefreshPassDataPara();

        RefreshFirstAwardPara();        
    }

    private void RefreshFightTimePara()
    {
        int _lastFightTime = m_guildsys.getTodayFightTime();

        SetLabel(m_textFightTime, _lastFightTime.ToString());

        // Fighting is allowed only when fights remain today and the chapter's first level status
        // is 1; otherwise the start button is greyed.
        if (_lastFightTime > 0 && m_chapterInfo.m_levelStatusList[0] == 1)
        {
            SetGray(m_btnBeginFight, false);
        } else
        {
            SetGray(m_btnBeginFight, true);
        }        

        if (m_guildsys.CheckAddTimeBtnIsCanWork())
        {
            SetGray(m_btnAddFightTime, false);
        }else
        {
            SetGray(m_btnAddFightTime, true);
        }
    }

    /// <summary>
    /// A first-level status of 2 forces the bar to 100% whatever the level's own percent says. The
    /// shown value is written back to GuildSys as the selected city's previous finish percent.
    /// </summary>
    private void RefreshSchedulePara()
    {
        float _percent = m_mapInfo.m_curFinishPercent;
        if (m_chapterInfo.m_levelStatusList[0] == 2)
        {
            _percent = 100f;
        }

        // Percent is stored on a 0 to 100 scale, while the slider takes 0 to 1. For example, 37.5
        // sets the slider to 0.375 and the label to 37.50%.
        m_sliderSchedule.value = _percent * 0.01f;
        SetLabel(m_textSchedule, string.Format("{0:0.00}%", _percent));
        GameRoot.GetGameSystem<GuildSys>().setSelectCityPreFinishPercent(_percent);
    }

    /// <summary>
    /// With bOnlySetBtn true, it skips rebuilding and re-laying out the reward slots and only
    /// regreys the claim button. The claim callback uses that mode.
    /// </summary>
    private void RefreshFirstAwardPara(bool bOnlySetBtn = false)
    {
        if (!bOnlySetBtn)
        {
            int _canSeeNum = 0;
            for (int i = 0; i < m_firstPassAwards.Count; i++)
            {
                Transform _trans = m_firstPassAwards[i];
                // Slots beyond the number of configured rewards are hidden; the counted visible
                // slots are always the first ones in list order.
                if (i >= m_mapInfo.m_firstRewardList.Count)
                {
                    SetActive(_trans, false);
                }
                else
                {
                    _canSeeNum++;

                    zenrelin.GuildReward _reward = m_mapInfo.m_firstRewardList[i];

                    SetActive(_trans, true);
                    zenrelin.ResItem _resItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(_reward.id);
                    SetSprite(GetTrans(_trans, "icon"), _resItem.icon);
                    SetItemQulity(GetTrans(_trans, "level"), _resItem);

                    // The count label only appears for stacks larger than one.
                    if (_reward.num > 1)
                    {
                        Transform _numTrans = GetTrans(_trans, "num");
                        SetActive(_numTrans, true);
                        SetLabel(_numTrans, _reward.num.ToString());
                    }
                    else
                    {
                        SetActive(GetTrans(_trans, "num"), false);
                    }

                    InitToolShowItem(_trans, _resItem);

                }
            }

            // The visible slots are centred between the anchors. With anchors at x -150 and 150
            // and four slots, deltaX is 100. If two rewards are visible, startX is -150 +
            // (4-2)*100*0.5 = -50, so the slots sit at -50 and 50. With all four visible, they sit
            // at -150, -50, 50 and 150.
            float _deltaX = (m_achorRight.x - m_achorLeft.x) / (m_firstPassAwards.Count - 1);
            float _startX = m_achorLeft.x + (m_firstPassAwards.Count - _canSeeNum) * _deltaX * 0.5f;
            Vector3 _achorStartPos = new Vector3(_startX, m_achorLeft.y, m_achorLeft.z);

            for (int i = 0; i < _canSeeNum; i++)
            {
                m_firstPassAwards[i].localPosition = _achorStartPos;
                _achorStartPos.x += _deltaX;
            }
        }


        // The claim button is usable only when the first level status is 2 and the award has not
        // already been received.
        if (m_chapterInfo.m_levelStatusList[0] != 2 || m_mapInfo.m_isReceivedAward)
        {
            SetGray(m_btnGetAwards, true);

        } else
        {
            SetGray(m_btnGetAwards, false);
        }
    }


    /// <summary>
    /// With no pass data, the fastest name and time are blanked, the pass count shows 0 and the
    /// buff line is hidden.
    /// </summary>
    private void RefreshPassDataPara()
    {
        if (m_mapInfo.m_passData == null)
        {
            SetLabel(m_textFastestName, "");
            SetLabel(m_textFastestTime, "");
            SetLabel(m_textPassNum, "0");
            SetActive(m_textAddition, false);

            return;
        }

        SetLabel(m_textFastestName, m_mapInfo.m_passData.min_time_guild_name);
        SetLabel(m_textFastestTime, TortaDorTools.GetTimeStrDayHourMin(m_mapInfo.m_passData.min_time));
        SetLabel(m_textPassNum, m_mapInfo.m_passData.num);

        // The buff line appears only when the city's buff value is above 0.0001, and it is printed
        // with one decimal.
        float _ratio = m_guildsys.GetBuffEffectValue(m_curCity, 1);
        if (_ratio > 0.0001f)
        {
            SetActive(m_textAddition, true);
            SetLabel(GetTrans(m_textAddition, "addition_label"), string.Format("{0:0.0}%", _ratio));
        }
        else
        {
            SetActive(m_textAddition, false);
        }
    }

    /// <summary>
    /// Name of the boss prefab currently loaded, used to skip reloading the same model. OnDisable
    /// clears it, so the next open always reloads.
    /// </summary>
    private string _lastMonsterName = "";
    private void InitMonsterModel()
    {
        Transform _trans = GetTrans(m_modelShowRoot, "uiPlayerPrefab");
        // A new model is loaded only when the boss image name differs from the last one loaded.
        // The camera and layer setup below runs on every call.
        if (_lastMonsterName != m_mapInfo.m_bossImage)
        {
            GameObject _objItem = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, m_mapInfo.m_bossImage, RessStorgeType.RST_Never, false, this);
            if (_objItem != null)
            {
                TortaDorTools.InitMonsterAnimator(_objItem, _objItem.name, PlayerAnimatorType.UI);
                _lastMonsterName = m_mapInfo.m_bossImage;

                // Active children of the model root are destroyed before the new model is
                // parented, so only one boss stays visible.
                int _trasnsNum = _trans.childCount;
                for (int i = 0; i < _trasnsNum; ++i)
                {
                    Transform _findTrans = _trans.GetChild(i);
                    if (_findTrans.gameObject.activeSelf)
                    {
                        ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, _findTrans.gameObject, this);
                    }
                }            

                Transform _spwanTrans = _objItem.transform;
                // The model is reset to the root's origin with unit scale and no rotation, and the
                // particle size is then matched to its resulting world scale.
                _spwanTrans.parent = _trans;
                _spwanTrans.localPosition = Vector3.zero;
                _spwanTrans.localScale = Vector3.one;
                _spwanTrans.localEulerAngles = Vector3.zero;
                SetActive(_spwanTrans, true);

                AutoSizeParticle(_objItem, _objItem.transform.lossyScale.x);

                lianHuaTaiGO = ShowLianHuaTai(_trans.GetChild(0), lianHuaTaiGO,1.6f);
            }
        }

        Camera _cardModelCamera = TortaDorTools.GetOrAddComponent<Camera>(m_monsterCamera.gameObject);
        UICamera _cardModelUICamera = TortaDorTools.GetOrAddComponent<UICamera>(m_monsterCamera.gameObject);
        _cardModelCamera.enabled = true;
        // The model camera renders one depth below the window camera and only sees and receives
        // input on the window's layer. The whole model root is moved onto that layer so the camera
        // picks it up.
        TortaDorTools.SetCameraDepth(_cardModelCamera, m_cameraStruct.m_depth - 1);
        _cardModelCamera.cullingMask = 0x1 << m_layer;
        _cardModelUICamera.eventReceiverMask = 0x1 << m_layer;
        _cardModelUICamera.enabled = true;
        WindowRoot.SetLayer(_trans.gameObject, m_layer);
        SetBackGroundCameraWithWndLayer();
    }

    /// <summary>
    /// Dispatches by the clicked object's name: rollBtn starts a fight, buyBtn asks to buy a fight,
    /// and get claims the first-pass award. Clicks rejected by CheckBtnCanClick stop before the
    /// base handler runs.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }        

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        string _gbName = gb.name;
        if (_gbName == "rollBtn")
        {
            HandleFightBtnClick();
        }else if (_gbName == "buyBtn")
        {
            HandleAddFightTimeBtnClick();
        }else if (_gbName == "get")
        {
            sendGetFirstPassAwardReq();
        }
    }

    /// <summary>
    /// Reuses the shared error window as a confirmation. Its text 100382 is formatted with constant
    /// 220012 as an integer, and pressing OK buys exactly one fight.
    /// </summary>
    private void HandleAddFightTimeBtnClick()
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(100382, new string[] { ((int)ConstantsData.GetValue(220012)).ToString()});
        HandleErrorWindow.m_okCallBack = OnBuyCallBack;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }

    private void OnBuyCallBack(object param1 = null, object param2 = null)
    {
        sendBuyFightTimeReq(1);
    }

    private void HandleFightBtnClick()
    {        
        // The CD check for this level runs before the fight count is read and before
        // CheckLevelInCD is tested.
        m_guildsys.CheckLevelIsNeedCDTime(m_mapInfo.m_ID);
        m_fightTime = GameRoot.GetGameSystem<GuildSys>().getTodayFightTime();

        // Checks are made in order: a level in CD opens the tips countdown window, no fights left
        // shows error text 100385, and only otherwise does the fight start.
        if (GameRoot.GetGameSystem<GuildSys>().CheckLevelInCD(m_mapInfo.m_ID))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_tips_ui_window, true, 0, "");
           
        } else if (m_fightTime <= 0)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(100385);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);

        } else
        {
            HandleStartGame();
        }
    }

    private void HandleStartGame()
    {
        // The city's buff value is stored in GuildSys before the fight starts.
        m_guildsys.setBuffAddRatio(m_guildsys.GetBuffEffectValue(m_curCity, 1));

        // When a card can be selected, the start request is handed to the card selection window's
        // OK button instead of being sent now.
        if (CCardSys.Instance.CheckCanSelectCard())
        {
            HandleCardSelectWindow.m_okBtnFunc = sendStartFightReq;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 11);
        }
        else
        {
            sendStartFightReq();
        }
    }

    /// <summary>
    /// Reacts only to pushes for the city this window shows, then rebuilds the progress bar and the
    /// full award display.
    /// </summary>
    private void HandleGuildFuBenRefreshPush(int cityIndex)
    {
        if (m_curCity != cityIndex)
        {
            return;
        }

        RefreshSchedulePara();
        RefreshFirstAwardPara();
    }

    private void sendStartFightReq()
    {
        tortador.CSPackageBody _body = new tortador.CSPackageBody();
        tortador.CSGuildPworldStartReq _req = new tortador.CSGuildPworldStartReq();
        // The map ID sent comes from GuildSys's current fight level, not from m_mapInfo, while the
        // scene change below uses m_mapInfo's map name.
        GuildSys.CGuildFuBenLevel curlevelInfo = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
        _req.mapID = curlevelInfo.m_ID;
        _req.inspiredTimes = 0;
        _body.guildPworldStartReq = _req;

        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_START, _body, (tortador.SCPackage msg) =>
        {
            GameRoot.GetGameSystem<CFightInfoSys>().ReSetGuildFuBenFinishPara();
            GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Guild_FuBen);
            GameRoot.GetGameSystem<CFightInfoSys>().setRandomSeed(msg.body.guildPworldStartRsp.random);
            GameRoot.GetGameSystem<DropItemsMgr>().setRandomSeed(msg.body.guildPworldStartRsp.random);

            GameRoot.GetGameSystem<GuildSys>().saveLastAttackLevelFinishPercent();

            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1f);

            LoadingState.IsNeedStopBg = true;
            EventSys _sys = GameRoot.GetGameSystem<EventSys>();
            if (_sys != null)
            {
                _sys.AddEventNow(EEventType.SelfLeaveScene);
                _sys.AddEvent(EEventType.ChangeGameState, JalvoLiaStateType.GameState, m_mapInfo.m_mapName);
            }

            DataEyeSys.Instance.DataEyeBranchLineComplete(curlevelInfo.m_stage);
        }, null, true, false, true);
    }

    private void sendGuildFuBenRankDataReq()
    {
        tortador.CSPackageBody _body = new tortador.CSPackageBody();
        tortador.CSGuildPworldRankReq _req = new tortador.CSGuildPworldRankReq();
        // Asks for the rank data of the touched city. On success, the response is stored in
        // GuildSys and the list is rebuilt; on failure, text 400152 is shown.
        _req.cityID = m_guildsys.getMainWindowTouchedCityIndex();
        _body.guildPworldRankReq = _req;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_RANK, _body, (tortador.SCPackage msg) =>
        {
            m_guildsys.SaveGuildFuBenRankNetData(msg.body.guildPworldRankRsp);
            RefreshScrollview();
        }, () =>
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(400152);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true ,0);
        }, true, false, true);
    }

    private void sendBuyFightTimeReq(int time)
    {
        tortador.CSPackageBody _body = new tortador.CSPackageBody();
        tortador.CSGuildPworldBuytimesReq _req = new tortador.CSGuildPworldBuytimesReq();
        _req.times = time;
        _body.guildPworldBuytimesReq = _req;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_BUY_TIMES, _body, (tortador.SCPackage msg) =>
        {
            // The local fight count is raised by the bought amount only after the server accepts,
            // and the fight label and buttons are then refreshed.
            m_guildsys.AddTodayFightTime(time);
            RefreshFightTimePara();

        }, null, true, false, true);
    }

    private void sendGetFirstPassAwardReq()
    {
        tortador.CSPackageBody _body = new tortador.CSPackageBody();
        tortador.CSGuildPworldFirstRewardReq _req = new tortador.CSGuildPworldFirstRewardReq();
        _req.mapID = m_mapInfo.m_ID;
        _body.guildPworldFirstRewardReq = _req;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_GET_FIRST_REWARD, _body, (tortador.SCPackage msg) =>
        {
            // On success, the level is removed from the claimable set and only the claim button is
            // regreyed. All configured first-pass rewards are listed in a completion window, and
            // UI_Msg_GuildFuBenLevelFresh is posted with the current city index.
            m_guildsys.removeCanGetFirstAward(m_mapInfo.m_ID);
            RefreshFirstAwardPara(true);

            List<RewardItem> _rewrdItems = new List<RewardItem>();
            for (int i = 0; i < m_mapInfo.m_firstRewardList.Count; i++)
            {
                zenrelin.GuildReward _grew = m_mapInfo.m_firstRewardList[i];
                _rewrdItems.Add(new RewardItem(_grew.id, _grew.num, 0));
            }
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(TextData.GetText(400632), _rewrdItems));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");

            fty.AddEvent(EEventType.UI_Msg_GuildFuBenLevelFresh, m_curCity);
        }, null, true, false, true);
    }

    GameObject lianHuaTaiGO;

    protected override void OnDisable()
    {
        base.OnDisable();

        // Cleared so that reopening the window always reloads the boss model.
        _lastMonsterName = "";
    }
}
