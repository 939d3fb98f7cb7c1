/*
 * Holds the signed-in player's account state on the client: name, ids, level and experience, sex
 * and model, zone, spawn position, daily monster experience, questionnaire entries and assorted
 * flags. Init stores the singleton and reads the level cap from the constants table, and Reset
 * clears most of that state and the init guard so Init can run again. InitInfo fills the state
 * from the server's account packet and, unless asked for user info only, registers network
 * handlers for level changes, monster experience, questionnaire notices and kick-off. The
 * level-change handler updates level and experience, raises events, and decides how the level-up
 * popup is shown. The remaining helpers compute the experience bar fill, the daily monster
 * experience cap and open-server day counts and dates measured from a 5 AM day boundary.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using LitJson;
using tortador;
using zenrelin;
using ProtoBuf;

public class CAccMgr : ISystem
{    
    /// <summary>
    /// Assigned in Init, and GetExpSliderFloat reads the player through it, returning 0 while it is
    /// still null.
    /// </summary>
    public static CAccMgr Instance;
    
    string m_strName = "";

    /// <summary>
    /// Level and old level live inside EvalueInit wrappers and are reached only through the Level
    /// and OldLevel properties via m_value; they start at 1 and 0.
    /// </summary>
    EvalueInit  m_iLevel    = new EvalueInit(1);
    EvalueInit  m_iOldLevel = new EvalueInit(0);

    int m_sex           = 1;
    int m_profession    = 1;

    bool m_isfall       = true;
    public bool m_autoJoinTeam = true;
    public List<QuestionnaireInfo> questionInfos = new List<QuestionnaireInfo>();

    /// <summary>
    /// Guards Init so a second call does nothing until Reset sets it back to false.
    /// </summary>
    bool m_hasInit;

    long m_lUID = 0;
    long m_lRID = 0;
    bool m_bHasPlayer;
    
    int m_exp;
    int m_dailyMonsterExp;
        
    bool m_hasSign;

    public bool m_isKickedOff = false;
    bool m_isSVip = false;

    int m_country = 1; //shu
    /// <summary>
    /// Replaced in InitInfo by the packet's zone id when that is positive, otherwise by the client
    /// data's zone id.
    /// </summary>
    int m_zid = 53;
    int m_orderZid;
    public bool m_playerLvUp = false;
    public int m_registTime;
    public int m_openServerTime;
    public int m_lastShowLv = 0;
    public int m_sumPay;
    public int m_playerTelAndQQState = 1;

    public Vector3 m_pos;

    public bool m_delayPopLvlUpWindow;
    public int m_chargeType;

    /// <summary>
    /// Used until Init overwrites it with the constants table value cast to int.
    /// </summary>
    int m_levelMax = 100;

    public override void Init()
    {
        if (m_hasInit)
            return;

        m_hasInit = true;
        
        base.Init();
        
        Instance = this;

        m_levelMax = (int)ConstantsData.GetValue(70005);
    }
    
    /// <summary>
    /// Besides clearing fields, this sets m_hasInit to false so the next Init reruns base.Init and
    /// reassigns Instance; fields it does not touch, such as profession, zone, the super VIP flag
    /// and the questionnaire list, keep their values.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        m_strName       = "";
        m_lUID          = 0;
        m_lRID          = 0;
        m_bHasPlayer    = false;
        Level     = 1;
        OldLevel  = 0;
        m_exp           = 0;

        m_sex           = 1;
        m_hasSign       = false;
        m_isKickedOff   = false;
        m_playerLvUp    = false;
        m_registTime    = 0;

        m_firstLogin = false;

        m_hasInit = false;
        m_lastShowLv = 0;
        
        m_dailyMonsterExp = 0;

        // Also resets the self player, the combat attack init flag and the combo manager, so
        // account state and these systems are cleared together.
        CPlayer.SetSelf();
        CombatValue.m_hasInitAttack = false;
        CComboMgr.Reset();
    }
    
    public virtual void Release() { }
    
    public virtual void SysUpdate() { }

	/// <summary>
	/// Backed by _m_firstLogin, declared at the end of the class.
	/// </summary>
	public bool m_firstLogin
	{
		get { return _m_firstLogin; }
		set { _m_firstLogin = value; }
	}

    /// <summary>
    /// Backed by _m_onlineTimes; SendStep sends nothing once this is above 1.
    /// </summary>
    public int m_onlineTimes
    {
        get { return _m_onlineTimes; }
        set { _m_onlineTimes = value; }
    }

    public string Name
    {
        get { return m_strName;  }
        set { m_strName = value; }
    }

    public int Sex
    {
        get { return m_sex;  }
        set { m_sex = value; }
    }

    public int Profession
    {
        get { return m_profession; }
        set { m_profession = value; }
    }

    public int Exp
    {
        get { return m_exp;  }
        set { m_exp = value; }
    }

    public long UID
    {
        get { return m_lUID;  }
        set { m_lUID = value; }
    }

    public long RID
    {
        get { return m_lRID;  }
        set { m_lRID = value; }
    }

    /// <summary>
    /// The setter is private; InitInfo writes m_isSVip directly instead.
    /// </summary>
    public bool ISSVIP
    {
        get { return m_isSVip; }
        private set
        {
            m_isSVip = value;
        }
    }

    public bool HasPlayer
    {
        get { return m_bHasPlayer;  }
        set { m_bHasPlayer = value; }
    }

    public int Level
    {
        get { 
            return m_iLevel.m_value;  
        }
        set { 
				m_iLevel.m_value = value;
            }
    }

    /// <summary>
    /// The getter reads the country system and returns 1 while its country info is null; the setter
    /// only stores m_country.
    /// </summary>
    public int CountryType
    {
        get 
        {
            if(CCountrySys.Instance.m_countryInfo == null)
            {
                return 1; 
            }
            return CCountrySys.Instance.m_countryInfo.m_country; 
        }
        set { m_country = value; }
    }

    public int OldLevel
	{
        get { return m_iOldLevel.m_value;  }
        set { m_iOldLevel.m_value = value; }
    }

    public bool IsFall
    {
        get { return m_isfall; }
    }

    public int DailyMonsterExp
    {
        get { return m_dailyMonsterExp; }
    }

    public int ZID
    {
        get { return m_zid; }
    }

    public int OrderZID
    {
        get { return m_orderZid; }
        set
        {
            m_orderZid = value;
        }
    }

    public int LevelMax
    {
        get { return m_levelMax; }
    }

    public bool CheckHasSign()
    {
        return m_hasSign;
    }

    public void SetSign(bool sign)
    {
        m_hasSign = sign;
    }

    /// <summary>
    /// Copies the account packet into the fields and sets up time, position and model; with
    /// onlyUserInfo true it returns before registering any message or event handlers.
    /// </summary>
    public void InitInfo(SCLogicAccInfo Info, bool onlyUserInfo = false)
    {
        m_bHasPlayer = true;

        m_strName   = Info.name;
        m_lUID      = Info.uid;
        m_lRID      = Info.rid;
        Level = Info.level;
        m_exp       = Info.exp;
        m_sumPay    = Info.sum_pay;
        m_isfall    = Info.is_fall;
        m_isSVip    = Info.super_vip;
		m_autoJoinTeam = Info.auto_join;
        m_dailyMonsterExp = Info.day_mons_exp;
        // A zone id of 0 or less in the packet means the client data's zone id is used; m_orderZid
        // always takes the client data's value.
        if (Info.zid > 0)
        {
            m_zid = Info.zid;
        }
        else
        {
            m_zid = CNetSys.Instance.m_stClientData.zid;
        }
        m_orderZid = CNetSys.Instance.m_stClientData.zid;

        string key;
        string startposx;
        string startposy;
        string startposz;
        string sceneName = SceneManager.Instance.GetSceneName(SceneType.MainCity);
        // Keys are built per uid, and the coordinate keys also include the main city scene name;
        // for uid 1001 the flag key is "1001BornPos".
        key = Info.uid.ToString() + "BornPos";
        startposx = Info.uid.ToString() + "startposx" + sceneName;
        startposy = Info.uid.ToString() + "startposy" + sceneName;
        startposz = Info.uid.ToString() + "startposz" + sceneName;

        // First entry (zero server position and an unset flag, which GetInt reports as 0) takes
        // the scene's born point and writes the flag and fixed coordinates to PlayerPrefs; every
        // other login reads m_pos from those stored floats rather than from Info.position.
        if ((Vector3Util.Vector3(Info.position).Equals(Vector3.zero)) && PlayerPrefs.GetInt(key) == 0)
        {
            m_pos = SceneManager.Instance.SceneBornPoints;
            PlayerPrefs.SetInt(key, 1);
            PlayerPrefs.SetFloat(startposx, 47.25796f);
            PlayerPrefs.SetFloat(startposy, 47.92178f);
            PlayerPrefs.SetFloat(startposz, 58.7611f);
        }
        else
        {
            float xPos = PlayerPrefs.GetFloat(startposx);
            float yPos = PlayerPrefs.GetFloat(startposy);
            float zPos = PlayerPrefs.GetFloat(startposz);

            m_pos = new Vector3(xPos, yPos, zPos);
        }

        // Models 1 and 3 give sex 1 and models 2 and 4 give sex 2; any other model gives sex 1 and
        // leaves the default clothes name unchanged, while m_profession always takes the raw model
        // value.
        switch (Info.model)
        {
            case 1:
                m_sex = 1;
                GameRoot.DefalutClothesName = AuthCharacter.Instance.GetCharacterModel(1);
                break;
            case 2:
                m_sex = 2;
                GameRoot.DefalutClothesName = AuthCharacter.Instance.GetCharacterModel(2);
                break;
            case 3:
                m_sex = 1;
                GameRoot.DefalutClothesName = AuthCharacter.Instance.GetCharacterModel(3);
                break;
            case 4:
                m_sex = 2;
                GameRoot.DefalutClothesName = AuthCharacter.Instance.GetCharacterModel(4);
                break;
            default:
                m_sex = 1;
                break;
        }

        m_profession = Info.model;

        TimerSys.Instance.UpdateCurrentDataTime(Info.smtime);
        TimerSys.Instance.InitLocalTime(Info.smtime);
        TimerSys.Instance.Add5AMEvent();
        // The UTC zone offset is stored with the sign of the packet's timezone reversed.
        TimerSys.Instance.UTCZone = -Info.timezone;
        m_isKickedOff = false;
        m_registTime = Info.rtime;
        m_openServerTime = Info.open_date;
		TaskSys.Instance.SetActivityNeedRequest(true);
        if (onlyUserInfo)
            return;
        
        UpdatePlayerExp();

        HandleKickedOff();
        // Each time the main city 3D window opens, the level-up guide is checked and triggered
        // with the current level as a string.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenedMainCity3DWindow, (eventId, p1, p2) =>
        {
            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.PlayerLevelUp))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.PlayerLevelUp, new string[] { Level.ToString() });
            }
        });

        // The crash reporter gets the role id on every platform except the Windows editor.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            CBuglyPlugin.SetRoleID(m_lRID);
        }
    }

    /// <summary>
    /// A value of -1 means the current level; a level with no table entry returns int.MaxValue, so
    /// the experience ratio stays near zero.
    /// </summary>
    public int GetNeedEXPByLv(int lv = -1)
	{
		if( lv == -1 )
		{
			lv = Level;
		}
        ResPlayer playerLv = (ResPlayer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerList>(lv);

        if (playerLv != null)
        {
            return playerLv.exp;
        }
        else
        {
            return int.MaxValue;
        }
    }
    
    /// <summary>
    /// Registers the handlers for level change, daily monster experience and questionnaire notices.
    /// </summary>
    public void UpdatePlayerExp()
    {
       GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ROLE_LEVEL_CHANGE, (msg) =>
        {
            // Experience is taken from every level-change message, even when the level itself is
            // unchanged.
            m_exp = msg.body.roleLevelChange.exp;

            if (Level != msg.body.roleLevelChange.level)
			{
                // Only a rise raises PlayerLevelUp and marks the equipment, card and rune systems
                // for refresh; a drop still goes on to update Level and OldLevel.
                if (Level < msg.body.roleLevelChange.level)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLevelUp, Level,
                                                                msg.body.roleLevelChange.level);
                    EquipSys.Instance.m_levelUpdate = true;
                    EquipSys.Instance.m_composeLevelUpdate = true;
                    CCardSys.Instance.m_levelUpdate = true;
                    CFuWenSys.Instance.m_levelUpdate = true;
                }

                // The previous level goes into the UI temp pool before Level is overwritten.
                UITempDataPool.InsetData(EnumUITempData.ETD_CPlayerPreLv, Level);

                OldLevel  = Level;
                Level = msg.body.roleLevelChange.level;
                CPlayer.GetSelf().m_level = Level;
                DataEyeSys.Instance.ReportPlayerLevel(Level);

                // Two SDK platforms report with an empty string and the seven listed below report
                // "levelUp"; the rest report nothing.
                if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_UC || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_wdj)
                {
                    CSDKData.SDKExtDataInfo("");
                }
                else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LJ ||
                        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SJoy ||
                        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Quick ||
                        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_qihoo360 ||
                        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_BeldeVio ||
                        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MaHua||
                        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRexRH)
                {
                    CSDKData.SDKExtDataInfo("levelUp");
                }

                // During a fight outside the country border, only m_playerLvUp is set, and the
                // popup and the UI refresh events below are skipped.
                if (GameRoot.Instance.CheckNowIsInFight()&&!RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    m_playerLvUp = true;
                }
                else
                {
                    // While a dungeon level or sweep window is open, a delay event is raised
                    // instead of the popup.
                    if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fuben_level_ui_window) ||
                    TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.money_saodang_ui_window)) {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_DelayShowLevelUpWhenSaoDang);
                    }
                    else if (m_delayPopLvlUpWindow)
                    {
                        // With m_delayPopLvlUpWindow set, the same unlock, popup and sound run
                        // after a 0.1 second timer instead of at once.
                        TimerSys.Instance.AddTimerEventByLeftTime(delegate() 
                        {
                            PopupWindowManager.getinstance().Unlock();
                            PopupItem popItem = new PopupItem();
                            popItem.m_WindowEnum = TortaDorWindowEnum.tip_lvlup_ui_window;
                            PopupWindowManager.getinstance().PushWindow(popItem);
                            SoundManager.instance.PlaySounds(EnumUISounds.ES_SkillUp);
                        }, 0.1f);
                    }
                    else
                    {
                        PopupWindowManager.getinstance().Unlock();
                        PopupItem popItem = new PopupItem();
                        popItem.m_WindowEnum = TortaDorWindowEnum.tip_lvlup_ui_window;
                        PopupWindowManager.getinstance().PushWindow(popItem);
                        SoundManager.instance.PlaySounds(EnumUISounds.ES_SkillUp);
                    }
                    // These four refresh events fire on every non-fight level change, whichever
                    // popup route was taken.
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RoleEquipChange);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips);
				    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_PlayerLevelUpForGemsSys);
                }
			}
            // PlayerExpUp fires outside a fight or at the country border, on every message
            // including those with no level change.
            if(!GameRoot.Instance.CheckNowIsInFight()||RealTimePVPSys.Instance.CheckIsCountryBorder())
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerExpUp);
            // Called for every message in Southeast Asia builds, so an unchanged level is reported
            // with whatever OldLevel was last set to.
            if (Version.Instance.IsSoutheastAsia()) {
                RalviLorSDKSys.ralvilorTrackLevelEvent(Level, OldLevel);
            }
        });

        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_ROLE_MONS_EXP, (msg) =>
        {
            // Only a message with a non-null body and payload changes the daily monster
            // experience.
            if (msg != null && msg.body != null && msg.body.roleMonsExp != null)
            {
                m_dailyMonsterExp = msg.body.roleMonsExp.exp;
            }
        });

        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_QUESTIONNAIRE_URL_NOTIFY, NotifyQuestionnaire);

    }

    /// <summary>
    /// Maps the experience ratio onto 0 to 0.93, and Mathf.Lerp clamps the ratio to 0..1 first; for
    /// example, 500 of 1000 gives 0.5 and then 0.465.
    /// </summary>
    public float GetExpSliderValue()
    {
        float fSliderValue = GetExpSliderFloat();
        return Mathf.Lerp(0f,0.93f,fSliderValue);
    }

    public float GetExpSliderFloat()
    {
        if (Instance == null)
        {
            return 0f;
        }
        else
        {
            int needExp = Instance.GetNeedEXPByLv();
            // The division is done in double and is not clamped, so experience above the
            // requirement gives a value over 1.
            return (float)((double)Instance.Exp / needExp);
        }
    }

    public void HandleKickedOff()
    {
        // On a kick-off message, the game network and, if present, the realtime PVP connection are
        // closed before the error window opens.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_KICKOFF, (msg) =>
        {
            m_isKickedOff = true;
            CNetSys.Instance.DisConnect();
            if(RealTimePVPSys.Instance != null)
            RealTimePVPSys.Instance.CloseConnect();
            // Pressing OK marks a forced logout, raises the logout event and hides the wait
            // window.
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                GameRoot.GetGameSystem<CNetSys>().m_isForceOut = true;
                EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut);

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0);
            };
            HandleErrorWindow.m_contentStr = TextData.GetText(msg.body.kickoff.why_id);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow,
                                                    true, 106);
        });
    }

    /// <summary>
    /// Dates are counted from the server open time, and an opening before 5 AM counts as the
    /// previous day: an opening at 03:00 on the 10th with days 3 adds 2 days and gives the 12th,
    /// while 08:00 gives the 13th.
    /// </summary>
    public string GetActivityDateString(int days)
    {
        System.DateTime startTime = TimerSys.Instance.GetDateByUtcTime(m_openServerTime);
        
        string tmpDate = "";

        System.DateTime openDate;
        if (startTime.Hour >= 5)
        {
            openDate = startTime.AddDays(days);
            // VTC or tl builds format as day-month-year followed by the hour and text 8210; all
            // others use year, month and day joined by localized text pieces.
            if(LocalSys.Instance.IsVTC || LocalSys.Instance.Language == EnumLocalLanguage.tl)
            {
                tmpDate += openDate.Day + "-" + (openDate.Month) + "-" + (openDate.Year) + "  " + openDate.Hour + TextData.GetText(8210);
            }
            else
            {
                tmpDate += openDate.Year + TextData.GetText(400558) + openDate.Month + TextData.GetText(400559) + openDate.Day + TextData.GetText(400561);
            }
        }
        else
        {
            openDate = startTime.AddDays(days - 1);
            if(LocalSys.Instance.IsVTC || LocalSys.Instance.Language == EnumLocalLanguage.tl)
            {
                tmpDate += openDate.Day + "-" + (openDate.Month) + "-" + (openDate.Year)+ "  " + openDate.Hour + TextData.GetText(8210); 
            }
            else
            {
                tmpDate += openDate.Year + TextData.GetText(400558) + openDate.Month + TextData.GetText(400559) + openDate.Day + TextData.GetText(400561); 
            }
        }
        return tmpDate;
    }

    /// <summary>
    /// Reports a login step only while m_onlineTimes is 1 or less, and does not wait for a reply.
    /// </summary>
    public void SendStep(int step)
    {
        if (m_onlineTimes > 1)
            return;

        CSPackageBody cs_body = new CSPackageBody();
        cs_body.roleLoginStep = new CSRoleLoginStep();
        cs_body.roleLoginStep.step = step;

        var option = new CNetSendOption();
        option.m_hasRspMsg = false;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ROLE_LOGIN_STEP, cs_body, null, null, true, false, option);
    }

    /// <summary>
    /// An account counts as present once UID is nonzero, which Reset and a fresh instance do not
    /// give.
    /// </summary>
    public bool VerifyAccount()
    {
        return UID != 0;
    }

    public void GetQuestionnaireList()
    {
        // The list is replaced wholesale only when errno is 0 and the list is non-null; otherwise
        // the old list stays.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_QUESTIONNAIRE_GET_URL_INFO, null, (msg) =>
        {
            if (msg.head.errno == 0 && msg.body != null && msg.body.getQuestionnaireURL != null &&
                msg.body.getQuestionnaireURL.questInfoList != null)
            {
                questionInfos = msg.body.getQuestionnaireURL.questInfoList;
            }
        });
    }

    /// <summary>
    /// Entries are matched by aid: a nonzero sendFlag removes a known entry, a zero one replaces
    /// it, and an unknown aid is appended whatever its flag.
    /// </summary>
    public void NotifyQuestionnaire(SCPackage msg)
    {
        if(msg.body != null && msg.body.questionnaireURLNotify != null && 
           msg.body.questionnaireURLNotify.questInfo != null)
        {
            QuestionnaireInfo questionInfo = msg.body.questionnaireURLNotify.questInfo;
            if (questionInfos != null)
            {
                int index = questionInfos.FindIndex(x => x.aid == questionInfo.aid);
                if (index != -1)
                {
                    if (questionInfo.sendFlag != 0)
                    {
                        questionInfos.RemoveAt(index);
                    }
                    else
                    {
                        questionInfos[index] = questionInfo;
                    }
                }
                else
                {
                    questionInfos.Add(questionInfo);
                }

                // The main buttons refresh only when the list exists; a null list drops the notice
                // without an event.
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainBtns);
            }
        }
    }

    /// <summary>
    /// Returns the first entry with sendFlag 0 in list order, or null if none exists or the list is
    /// null.
    /// </summary>
    public QuestionnaireInfo GetShowQuestionInfo()
    {
        if (questionInfos != null)
        {
            QuestionnaireInfo info = null;
            for (int i = 0; i < questionInfos.Count; i++)
            {
                info = questionInfos[i];
                if (info.sendFlag == 0)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Sets the local state to 1 at once, refreshes the portrait window if it is open, then stores
    /// "1" under store type 6 on the server with an empty callback.
    /// </summary>
    public void UpdatePlayerTelAndQQState()
    {
        m_playerTelAndQQState = 1;

        HandlePortraitInfoWindow info = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.myid_ui_window) as HandlePortraitInfoWindow;
        if (info != null)
        {
            info.RefreshPortraitWindow();
        }
        
        CSPackageBody body = new CSPackageBody();
        body.clientstoreSetReq = new CSClientStoreSetReq();
        body.clientstoreSetReq.type = 6;
        body.clientstoreSetReq.value = "1";

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, body, (msg)=>
        {

        }, false, null, false, false, new CNetSendOption(-1, true, 8000), true);
    }

    /// <summary>
    /// Reads store type 6 back from the server; on the four platforms listed, the state is forced
    /// to 1 whatever the reply.
    /// </summary>
    public void PullPlayerTelAndQQState()
    {
        CSPackageBody body = new CSPackageBody();
        body.clientstoreGetReq = new CSClientStoreGetReq();
        body.clientstoreGetReq.type = 6;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, body, (msg) =>
        {
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRex ||
                Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRexRH ||
                Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRex_iOS ||
                Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TorraRex_iOS_DZSF)
            {
                m_playerTelAndQQState = 1;
            }
            else if (msg.head.errno == 0)
            {
                // On errno 0 the stored string is parsed, and a value that fails to parse sets the
                // state to 0, as int.TryParse does.
                int.TryParse(msg.body.clientstoreGetRsp.value, out m_playerTelAndQQState);
            }
            
        });        
    }

    /// <summary>
    /// The level function row is cached and fetched again only when its ID differs from the current
    /// level; without a row, monster experience is never full.
    /// </summary>
    public bool IsDailyMonsterExpFull()
    {
        bool isFull = false;
        if (m_lvFunctionRes == null || m_lvFunctionRes.ID != Level)
        {
            m_lvFunctionRes = ResourceSys.Instance.GetEntry<ResLevelFunction>(Level) as ResLevelFunctionItem;
        }
        if (m_lvFunctionRes != null && m_lvFunctionRes.daily_exp_limit <= m_dailyMonsterExp)
        {
            isFull = true;
        }
        return isFull;
    }

    /// <summary>
    /// While not full, the whole amount is added even if it goes past the limit: with limit 1000
    /// and 950 collected, adding 100 gives 1050 and returns 100; once full it returns 0.
    /// </summary>
    public int AddDailyMonsterExp(int exp)
    {
        if (IsDailyMonsterExpFull())
        {
            return 0;
        }

        m_dailyMonsterExp += exp;
        return exp;
    }

    /// <summary>
    /// The open time is moved to a 5 AM anchor and whole days are counted from it, plus 1: opening
    /// at 08:00 on the 10th anchors to 05:00 that day, so 06:00 on the 11th gives 1.04 days and day
    /// 2.
    /// </summary>
    public int GetOpenDay()
    {
        System.DateTime open = TimerSys.Instance.GetDateByUtcTime(m_openServerTime);
        System.DateTime currentTime = TimerSys.Instance.GetCurrentDate();
        if (open.Hour < 5)
        {
            //to second day 5 am , 18000 + 24 * 3600
            open = open.AddSeconds(18000 + 24 * 3600 - open.TimeOfDay.TotalSeconds);
        }
        else
        {
            //to 5am
            open = open.AddSeconds(5 * 3600 - open.TimeOfDay.TotalSeconds);
        }
        // The cast truncates toward zero, so a current time up to a day before the anchor still
        // gives day 1.
        return (int)(currentTime - open).TotalDays + 1;
    }

    float m_sliderValue;
    bool _m_firstLogin;
    int _m_onlineTimes;

    /// <summary>
    /// Cache for IsDailyMonsterExpFull, tied to the level whose ID it carries.
    /// </summary>
    private ResLevelFunctionItem m_lvFunctionRes;
    public string m_strPublicNotice = "";
}
