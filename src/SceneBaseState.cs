/*
 * Loads the main-city data after entering the scene and then builds the main UI. LoadMainCityData
 * waits for table loading and then calls InitMustData. InitMustData sends the core requests and
 * starts a second coroutine that waits for network callbacks before it registers push handlers and
 * requests the remaining data. Progress is recorded as bits in m_initDataSwitch: 1 for bag data, 4
 * for the main info, 8 for skill sync, and 16 once all Lua network replies are counted back. Most
 * subsystem updates go through HandleSysCallBack, so one failing system is logged and the ones
 * after it still run.
 */
using System.Collections;
using tortador;
using UnityEngine;

public class SceneBaseState : BaseGameState
{
    /// <summary>
    /// This is set on the first run of the loading coroutine, so later calls to LoadMainCityData do
    /// not resend the requests.
    /// </summary>
    public bool m_hasbeginNet;
    /// <summary>
    /// This counts the outstanding Lua network replies. Each LuaNetCallBack event lowers it, and
    /// reaching zero sets bit 16.
    /// </summary>
    public int m_LuaNetNum;
    /// <summary>
    /// This holds the progress bits set by the callbacks below (1, 4, 8 and 16).
    /// </summary>
    public int m_initDataSwitch;
    protected bool m_hasInitUI;
    /// <summary>
    /// This keeps the reply to the CWS info request; m_hasReqCWSMsg is cleared when that reply
    /// arrives.
    /// </summary>
    protected SCPackage m_cswmsg;
    protected bool m_hasReqCWSMsg;

    public bool HasInitUI
    {
        get
        {
            return m_hasInitUI;
        }
        set
        {
            m_hasInitUI = value;
        }
    }
    public override void Init()
    {
        // Bit 16 is set only when the count falls exactly to zero. If CheckLuaNetNum found no
        // requests, the bit is already set there.
        EventSys.Instance.AddHander(EEventType.LuaNetCallBack, (eventId, p1, p2) =>
        {
            m_LuaNetNum--;
            if (m_LuaNetNum == 0)
            {
                m_initDataSwitch |= 16;
            }
        }
        );
    }

    public override void Enter()
    {
        // Other systems start here only when no cutscene must play. base.Enter is not called here;
        // InitUI calls it later.
        if (!ClientDataSys.Instance.CutsceneNeedPlay())
        {
            GameRoot.Instance.InitGameStartOhterSys();
        }
    }

    public override void Leave()
    {
        base.Leave();
        // Clearing the flag lets InitUI run again the next time the scene is entered.
        m_hasInitUI = false;
    }

    public void CheckLuaNetNum()
    {
        // This counts one Lua request when the pet function is open at the player's level. For
        // example, at level 20 with a pet condition of 15 the count is 1, so bit 16 waits for one
        // callback. Below that level, or with no OpenFunctionAdvanceSys instance, the count is 0
        // and the bit is set at once.
        int playerLv = CAccMgr.Instance.Level;
        m_LuaNetNum = 0;
        if (OpenFunctionAdvanceSys.Instance != null && playerLv >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Pet))
        {
            m_LuaNetNum++;
        }
        if (m_LuaNetNum == 0)
        {
            m_initDataSwitch |= 16;
        }
    }

    public void LoadMainCityData()
    {
        StartCoroutine(MainCityDataCoroutine());
    }

    private IEnumerator MainCityDataCoroutine()
    {
        if (!m_hasbeginNet)
        {
            m_hasbeginNet = true;
            // This polls about once per frame until the load thread reports the tables are loaded,
            // because the requests below need them.
            while (!GameRoot.Instance.m_loadThrad.CheckLoadTableDone())
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }
            TortaDorTools.LogCampTime("MainCity Net");
            InitMustData();
        }
       
        yield break;
    }

    private void InitMustData()
    {
        //主角数据
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CWS_INFO, null, (msg) =>
        {
            // This reply is only stored here; other code reads m_cswmsg.
            m_hasReqCWSMsg = false;
            m_cswmsg = msg;
        });

        //网络数据
        StartCoroutine(OtherNetReq());

    }
    private IEnumerator OtherNetReq()
    {
        // The second stage waits until the load thread reports its network callbacks are done.
        while (!GameRoot.Instance.m_loadThrad.CheckNetCBDone())
        {
            yield return new WaitForSeconds(Time.deltaTime);
        }

        if (ActivityPopSys.Instance != null)
        {
            ActivityPopSys.Instance.InitSys();

        }
        PackSys.CreateInstance().Init();
        // Push handlers are registered before the matching requests go out.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_SKILL_NEWSKILL, PSkillSys.Instance.CbkInitPSkill);

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_NOTICE_VERSION_PUSH, (msg) =>
        {
            Version.Instance.SetNetActivityVersion(msg.body.noticeVersion.version);
        }
        );
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_NOTICE_CUSTOMER_PUSH, (msg) =>
        {
            Version.Instance.SetCustomServiceResponed(true);
        }
        );
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FISH_DATA, (msg) =>
        {
            SceneManager.Instance.LoadFishDataFromeNet(msg);
        });

        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_SYS_FORBID, (msg) =>
        {
            OpenFunctionAdvanceSys.Instance.InitForbidSys(msg.body.sysForbidRsp);
        });
        // The callback is empty; a handler for the same command is registered above.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_FISH_DATA, null, (msg) =>
        {

        });

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_BAG_DATA_REQ, null, (msg) =>
        {
            // Bit 1 is set before the items are loaded. LoadItem is not wrapped, so the bit is set
            // even if it throws.
            m_initDataSwitch |= 1;
            PackSys.CreateInstance().LoadItem(msg.body.bagDataRsp);
        });

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CHAT_INFO, null, (msg) =>
        {
            CChatSys.Instance.saveNetData(msg.body.chatInfo);
        });

        //主角数据
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_INFO, null, (msg) =>
        {
            // Bit 4 is set first, so it holds even if a later step in this callback throws.
            m_initDataSwitch |= 4;
            TortaDorTools.LogCampTime("CS_LOGIC_CMD_CWS_INFO");
            TortaDorTools.LogCampTime("CS_LOGIC_CMD_INFO");
            HandleSysCallBack(() => { EquipSys.Instance.OnReqEquipData(msg); });
            HandleSysCallBack(() => { PSkillSys.Instance.InitSkillPoint(msg); });
            HandleSysCallBack(() => { LotterySys.Instance.InitData(msg.body.drawInfo); });
            HandleSysCallBack(() => { LotterySys.Instance.InitSoulBoxData(msg.body.casketInfo); });
            HandleSysCallBack(() => { CFuBenSys.Instance.saveNetData(msg.body.pworldDataRsp); });
            HandleSysCallBack(() => { CEmailSys.Instance.saveNetData(msg.body.MailInfoRsp); });
            HandleSysCallBack(() => { CClothesSys.Instance.saveNetData(msg.body.avatarGetRsp); });
            HandleSysCallBack(() => { Version.Instance.SetNetActivityVersion(msg.body.noticeInfo); });
            HandleSysCallBack(() => { FriendSys.getInstance().loadData(msg); });
            HandleSysCallBack(() => { CCardSys.Instance.saveCardRelationshipNetData(msg.body.fetterinfoRsp); });
            HandleSysCallBack(() => { StoreSys.Instance.InitAllData(msg.body.ShopInfoRsp); });
            HandleSysCallBack(() => { WorldBossSys.Instance.InitData(msg.body.worldbossInfoRsp); });

            HandleSysCallBack(() => { ConstellationSys.Instance.InitConstellationSys(msg); });
            HandleSysCallBack(() => { TaskSys.Instance.InitTask(msg); });
            HandleSysCallBack(() => { CTeamFuBenSys.Instance.HandleLoginRecv(msg); });
            HandleSysCallBack(() => { PhalanxSys.Instance.OnReqPhalanxData(msg); });
            HandleSysCallBack(() => { GuildSys.Instance.OnPushedGuildID(msg); });
            HandleSysCallBack(() => { NewPlayerGuideSys.Instance.OnPullGuideDataSuc(msg, true); });
            HandleSysCallBack(() => { OpenFunctionAdvanceSys.Instance.InitForbidSys(msg.body.sysForbidRsp); });
            HandleSysCallBack(() => { CCountrySys.Instance.OnInitCountry(msg.body.countryInfo); });
            HandleSysCallBack(() => { AwardItemSys.Instance.InitSys(msg); });
            HandleSysCallBack(() => { CFuWenSys.Instance.OnFuWenInfoReqCallBack(msg); });
            // Unlike the calls around it, this call is not wrapped in HandleSysCallBack, so an
            // exception here ends the callback before the systems below it.
            PetSys.Instance.InitDynamicData();
            TortaDorTools.LogCampTime("CS_LOGIC_CMD_INFO");

            HandleSysCallBack(() => { CMoneyActivitySys.Instance.SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes); });
            // Guild dungeon data is saved only when the player belongs to a guild (non-zero id).
            if (GuildSys.Instance.m_data.m_guildID != 0)
            {
                HandleSysCallBack(() => { GuildSys.Instance.SaveNetData(msg.body.guildPworldDataRsp); });

            }
            // PVP data is read only once the player's level reaches the condition for the function
            // whose id is 12.
            if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(12))
            {
                HandleSysCallBack(() => { GameRoot.GetGameSystem<PVPSys>().OnRecvData(msg); });
            }
            if (GameRoot.GetGameSystem<CSendFlowersSys>().checkNeedReq())
            {
                HandleSysCallBack(() => { GameRoot.GetGameSystem<CSendFlowersSys>().SaveNetFlowersData(msg.body.sendflowersDataRsp); });
            }
            if (WorshipSys.Instance.CheckNeedReq())
            {
                HandleSysCallBack(() => { WorshipSys.Instance.SaveNetWorshipData(msg.body.worshipInfo); });
            }

            // The SDK report depends on the platform. ESP_LJ sends three events, the listed
            // platforms send only enterServer, and every other platform sends an empty string.
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LJ)
            {
                HandleSysCallBack(() => { CSDKData.SDKExtDataInfo("enterServer"); });
                HandleSysCallBack(() => { CSDKData.SDKExtDataInfo("levelUp"); });
                HandleSysCallBack(() => { CSDKData.SDKExtDataInfo("createRole"); });
            }
            else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SJoy  //顺网上报
                    || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Quick  //旗鱼上报
                    || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_qihoo360
                    || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_PAPA
                    || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_GUOPAN
                    || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_BeldeVio
                    || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MaHua
                  || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRexRH)
            {
                HandleSysCallBack(() => { CSDKData.SDKExtDataInfo("enterServer"); });
            }
            else
            {
                HandleSysCallBack(() => { CSDKData.SDKExtDataInfo(""); });
            }
            HandleSysCallBack(() => { CSDKData.XgRegisterPush(); });
            HandleSysCallBack(() => { PortraitSys.Instance.ResetPushData(); });
            HandleSysCallBack(() => { CPlayerTitleSys.Instance.OnTitleInfoNetCallBack(msg); });
            HandleSysCallBack(() => { CountryYaBiaoSys.Instance.PullCarData(null); });
            HandleSysCallBack(() => { DailySys.Instance.PullDailyData(null); });
            HandleSysCallBack(() => { DownLoadSys.Instance.PullDownloadRewardInfo(); });
            HandleSysCallBack(() =>{CAccMgr.Instance.GetQuestionnaireList();});
            HandleSysCallBack(() => { CAccMgr.Instance.PullPlayerTelAndQQState(); });
            HandleSysCallBack(() => { ChaseLvlSys.Instance.OnPushCanChaseLvl(msg); });
            HandleSysCallBack(() => { RTVoiceChatSys.Instance.OnPushHostInfo(msg); });
            HandleSysCallBack(() => { MountSys.Instance.PullMountData(msg); });
            
            //团队相关
            HandleSysCallBack(() =>
            {
                TeamSys.Instance.PullTeamDetailInfo(null);                
            });
        });
        //充值界面数据 不显示等待特效
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_DIAMOND_UIINFO, null, (msg) =>
        {
            VipSys.Instance.InitDiamondChargeInfo(msg);
        }, null, true, false, null, true);

        //每日集合啦啦啦
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TASK_YES_FIN_TIMES, null, (msg) =>
        {
            TaskYesFindSys.Instance.InitData(msg);
        }, null, true, false, null, true);


        // Skill sync is requested only when no weapon list is loaded; otherwise bit 8 is set at
        // once so the progress check does not wait for it.
        if (PSkillSys.Instance.m_weaponList == null || PSkillSys.Instance.m_weaponList.Count == 0)
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SKILL_SYN, null, (msg) =>
            {
                m_initDataSwitch |= 8;
                HandleSysCallBack(() =>
                {
                    PSkillSys.Instance.Reset();
                    PSkillSys.Instance.InitPSkill(msg, true);
                });
            });
        }
        else
        {
            m_initDataSwitch |= 8;
        }

        //lua 数据
        CheckLuaNetNum();
        //lua请求数据
        WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SendPetNetReq");
        CountryWarSys.Instance.InitData();
        CCountryBorderPVPSys.Instance.GetServerSaveData();

        InitOptionalData();
        TortaDorTools.LogCampTime("MainCity Net");

    }

    /// <summary>
    /// This runs one subsystem update and sends any exception as an important log instead of
    /// letting it propagate, so the remaining updates in the same reply still run.
    /// </summary>
    void HandleSysCallBack(System.Action cb)
    {
        try
        {
            cb();
        }
        catch (System.Exception e)
        {
            GameRoot.GetGameSystem<CNetSys>().SendImportantLog("[Exception]" + e.ToString());
        }
    }

    /// <summary>
    /// These requests feed no progress bit, so their results do not hold up InitUI.
    /// </summary>
    private void InitOptionalData()
    {
        CCardSys.Instance.CheckNeedReqAgain();
        OpenFunctionAdvanceSys.Instance.PullOpenedData();
        if (CIAPSys.Instance.CheckNeedCheck())
        {
            CIAPSys.Instance.CheckHasLeftMoney(null);
        }
    }

    //场景准备数据到齐后初始化UI
    protected void InitUI()
    {
        float beginTime = Time.realtimeSinceStartup;
        // The flag is set first so callers can tell the UI has been built.
        m_hasInitUI = true;

        TortaDorTools.LogCampTime("xxx window");
        LocalSys.Instance.CheckIsPrePublish();
        TortaDorTools.LogCampTime("xxx window");

        TortaDorTools.LogCampTime("Main UIWindow");
        //主窗口
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0, "main_ui_window");

        TortaDorTools.LogCampTime("Main UIWindow");

        // The message and chat windows open only outside pre-publish mode.
        if (!LocalSys.Instance.CheckIsPrePublish())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.message_ui_window, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.msgeverywhere_ui_window, true);

        }
        if (!LocalSys.Instance.CheckIsPrePublish())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, true);
        }
        //场景窗口
        TortaDorWindowMgr.Instance.RecoveryWindow();

        ActivityPopSys.Instance.OpenUpdateSwitch();
        WorldBossSys.Instance.SendBeginTimeLeft();
        CGuildWarSys.Instance.SendGuildWarLeftTime();
        
        CountryWarSys.Instance.CheckNeedOpenDeclare();
        //统计
        EventSys.Instance.AddEventNow(EEventType.LoginReportEvt, DataEyeSys.EnumLoginEvt.ELE_MainCityLoading);
        // Both branches enter the base state and fill the progress bar; only the
        // non-Constants.IsSmallTw branch also initialises the unlegal-country data in CIAPSys.
        if (!Constants.IsSmallTw)
        {
            SetMainCityWindow();
        }
        else
        {
            base.Enter();
            BaseGameState.m_progressValue = 1.0f;
        }

        // A pending level-up is shown by a coroutine, because it must wait for task popups to
        // close.
        if(CAccMgr.Instance.m_playerLvUp)
        {
            StartCoroutine("ShowPlayerLvUpWindow");
        }
    }

    IEnumerator ShowPlayerLvUpWindow()
    {
        // This polls about once per frame while a task window is up. Then it unlocks the popup
        // manager, queues the level-up tip, plays the sound, and sends the refresh events.
        // Clearing m_playerLvUp makes the tip appear only once per level-up.
        bool loopLock = true;
        while(loopLock)
        {
            if(!TaskSys.Instance.HasPopTaskWindow())
            {
                loopLock = false;
                PopupWindowManager.getinstance().Unlock();
                PopupItem item = new PopupItem();
                item.m_WindowEnum = TortaDorWindowEnum.tip_lvlup_ui_window;
                PopupWindowManager.getinstance().PushWindow(item);
                SoundManager.instance.PlaySounds(EnumUISounds.ES_SkillUp);

                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RoleEquipChange);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
                CAccMgr.Instance.m_playerLvUp = false;
                yield break;
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    private void SetMainCityWindow()
    {
        base.Enter();
        BaseGameState.m_progressValue = 1.0f;

        CIAPSys.Instance.InitUnlegalCountry();
    }
}
