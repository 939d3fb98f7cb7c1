/*
 * Runs the local player's peach-eating cycle at the guild peach party, and also holds guild
 * dungeon chapter and level records built from config rows. FindPosToEatPeach walks the player to
 * a random spot, and BeginToEatPeach squats and starts the first bite through ShowPro. Each bite
 * shows a timed progress bar whose success callback counts the bite and sends an eat request. The
 * server reply, handled by ShowPro again, shows the reward and starts the next bite, until
 * IsCanEatPeach fails and EndEatPeach stands the player up. m_curState, the three timer ids and
 * m_actionEndCallBack are shared by these methods, and the ids let EndEatPeach cancel whatever is
 * still pending.
 */
using UnityEngine;
using DataActionName = SCObjectData.DataActionName;
using System.Collections.Generic;
using zenrelin;
using tortador;

public partial class GuildSys : ISystem
{
    int m_curPulledGuildOff = -1;
    int m_guildNum = -1;

    Dictionary<int, GuildDonateData> m_donateData = new Dictionary<int, GuildDonateData>();

    /// <summary>
    /// The constructor sets only the id, level limit and CP, and leaves the three lists empty.
    /// </summary>
    public class CGuildFuBenChapter
    {
        public int m_ID;
        public int m_limitLevel;
        public int m_CP;
        public List<int> m_cityIndexList = new List<int>();
        public List<int> m_levelStatusList = new List<int>();
        public List<float> m_cityFinishPercent = new List<float>();
        public CGuildFuBenChapter(int chapterID, int limitLevel, int CP)
        {
            m_ID = chapterID;
            m_limitLevel = limitLevel;
            m_CP = CP;
        }

        ~CGuildFuBenChapter()
        {
        }
    }
    
    /// <summary>
    /// Built from one ResGongHuiMap config row; the fields declared after m_passData hold live
    /// progress, and the boss starts at full HP.
    /// </summary>
    public class CGuildFuBenLevel
    {
        public int m_ID;
        public string m_name;
        public int m_chapterId;
        public int m_cityIndex;
        public int m_stage;
        public int m_monsterLevel;
        public string m_icon;
        public string m_mapName;
        public int m_timeLimit;
        public List<GuildReward> m_stageRewardList = new List<GuildReward>();
        public List<GuildReward> m_finishRewardList = new List<GuildReward>();
        public long m_BossHP;
        public int m_BossID;
        public int m_openLevel;
        public int m_CP;
        public int m_attackTextID;
        public int m_needTextID;
        public int m_gameType;
        public string m_bossImage;
        public string m_titleName;
        public PassRecord m_passData;

        public float m_curFinishPercent;
        public long m_BossRemainHP;
        public bool m_isInFightNow;
        public bool m_isReceivedAward;

        public List<GonghuiMapReward> m_mapRewardList = new List<GonghuiMapReward>();
        public List<GuildReward> m_firstRewardList = new List<GuildReward>();
        public CGuildFuBenLevel(ResGongHuiMap levelInfo)
        {
            m_ID = levelInfo.ID;
            m_name = levelInfo.name;
            // The chapter id is not taken from the row and starts at 0.
            m_chapterId = 0;
            m_cityIndex = levelInfo.city;
            m_openLevel = levelInfo.openlevel;
            m_CP = levelInfo.CP;
            // Being inside a nested class, m_pullGuildNum must be a static or const member of
            // GuildSys and must be non-zero; for example, ID 7 with a value of 3 gives stage 1.
            m_stage = levelInfo.ID % m_pullGuildNum;
            m_monsterLevel = levelInfo.monsterlevel;
            m_icon = levelInfo.icon;
            m_mapName = levelInfo.map;
            m_timeLimit = levelInfo.timelimit;

            // The row's list object is assigned by reference, replacing the empty list from the
            // initializer, so edits made through this field also change the config row.
            m_mapRewardList = levelInfo.mapReward;

            m_BossID = levelInfo.BOSSID;
            m_gameType = levelInfo.type;
            // The game type, not m_stage, picks the text ids: 1 is destroy, 2 is city, and any
            // other value is boss kill.
            m_attackTextID = selectAttackTextIDByStage(m_gameType);
            m_needTextID = selectNeedTextIDByStage(m_gameType);

            m_stageRewardList = levelInfo.stageReward;
            m_finishRewardList = levelInfo.finishReward;
            m_firstRewardList = levelInfo.firstReward;

            m_titleName = levelInfo.titleName;
            m_BossHP = levelInfo.HP;
            m_BossRemainHP = m_BossHP;
            m_bossImage = levelInfo.image;
        }

        /// <summary>
        /// Any value other than 1 or 2, including 0, falls through to the boss-kill text.
        /// </summary>
        private int selectAttackTextIDByStage(int stage)
        {
            if (1 == stage)
            {
                return (int)GuildTextID.GuildText_Attack_Destroy;
            }
            else if (2 == stage)
            {
                return (int)GuildTextID.GuildText_Attack_City;
            }
            else
            {
                return (int)GuildTextID.GuildText_Attack_KillBoss;
            }
        }
        
        /// <summary>
        /// Uses the same mapping as selectAttackTextIDByStage, so an attack id and a need id always
        /// come from the same type.
        /// </summary>
        private int selectNeedTextIDByStage(int stage)
        {
            if (1 == stage)
            {
                return (int)GuildTextID.GuildText_Need_Destroy;
            }
            else if (2 == stage)
            {
                return (int)GuildTextID.GuildText_Need_City;
            }
            else
            {
                return (int)GuildTextID.GuildText_Need_KillBoss;
            }
        }

        ~CGuildFuBenLevel()
        {
        }
    }
    
    string leftStr = TextData.GetText(100390);
    int m_bootyIndex = -1;
    List<int> _m_guildCollectOpenTimeCfg = new List<int>(8);
    List<Task> _m_guildCollectTaskLine = new List<Task>(4);
    /// <summary>
    /// These values are the text ids stored on CGuildFuBenLevel, paired as attack and need for each
    /// game type.
    /// </summary>
    public enum GuildTextID
    {
        GuildText_Attack_Destroy = 100387,
        GuildText_Need_Destroy = 100388,
        
        GuildText_Attack_City = 100431,
        GuildText_Need_City = 100432,
        
        GuildText_Attack_KillBoss = 100433,
        GuildText_Need_KillBoss = 100434,
    }
    
    List<CGuildFuBenChapter> _chapterList = new List<CGuildFuBenChapter>();
    Dictionary<int, CGuildFuBenLevel> _levelList = new Dictionary<int, CGuildFuBenLevel>();
    int keyNum = 100;	//生成LevelKey

    int m_buffMinGuildNum = int.MaxValue; //帮会增益效果：参加活动的帮会数

    //有哪些城池被占领过
    public List<int> m_capturedCityIDList = new List<int>();


    public List<AttackCity> m_attackCityInfoList = new List<AttackCity>();
    public List<PassMaps> m_firstPassCityList = new List<PassMaps>();
    public List<PassRecord> m_passRecordList = new List<PassRecord>();
    public List<GuildPworldRecord> m_guildFuBenRankList = new List<GuildPworldRecord>();
    public int m_cityIDOfRank = 1;
    public int m_selectStage = 1;
    //CD时间cityID 对应CD时间的结束时间
    public Dictionary<int, int> m_CDTimeDic = new Dictionary<int, int>();

    //挑战者信息列表
    public Dictionary<int, ChallengerInfo> m_challengerInfoDic = new Dictionary<int, ChallengerInfo>();

    //暂存工会存储的创建的npc信息
    public SCGuildShowCreateOptionRsp m_cachedSaveGuildInfo = new SCGuildShowCreateOptionRsp();
    int m_curSelectedMember = -1;
    public bool canClick = true;

    public struct GuildActivityCheckData
    {
        public bool m_isOpen;
        public bool m_isRedPoint;
        public bool m_isGohead;
        public bool m_isLook;
        public bool m_otherActive;//其他玩法活动是否开启
        public string m_openCondStr; //开启条件字符（99:00-99:30）
        public string m_timeStr;      //剩余时间字符（还剩99:00:00）
        public string m_content;       //内容字符
        public string m_btnText; //按钮text
        public string m_otherText; //易名传送按钮text
    }
    
    #region 插旗子
    // m_curState：0 默认，1 开始吃桃，2 已经吃桃，3 从吃桃状态站起来
    private int m_eatEventId = -1;
    /// <summary>
    /// Id of the current bite's progress timer set in ShowPro; -1 means none is pending.
    /// </summary>
    private int m_evtId = -1;
    /// <summary>
    /// Id of the 0.2 s squat timer set in BeginToEatPeach; -1 means none is pending.
    /// </summary>
    private int m_squatEventId = -1;
    private void FindPosToEatPeach()  //搜索旗帜随机位置方法
    {
        if (null == SceneManager.Instance.player || null == SceneManager.Instance.player.transform)
        {
            return;
        }

        // Unity's integer Random.Range excludes its maximum, so x falls in 42–50 and z in 42–52.
        int x = UnityEngine.Random.Range(42, 51);
        int z = UnityEngine.Random.Range(42, 53);
        // A pick inside the central box is shifted diagonally by 2 either way with equal odds,
        // because Range(1, 3) returns 1 or 2; for example, (46, 47) becomes (48, 49) or (44, 45).
        if (x >= 45 && x <= 47 && z >= 46 && z <= 48)
        {
            if (1 == UnityEngine.Random.Range(1, 3))
            {
                z += 2;
                x += 2;
            }
            else
            {
                z -= 2;
                x -= 2;
            }
        }

        Vector3 selfPos = SceneManager.Instance.player.transform.localPosition;
        // Keeps the player's current height, so only the ground position is random.
        Vector3 targetPos = new Vector3(x, selfPos.y, z);
        // Only a successful path starts eating: after 0.3 s it steers toward a fixed point, stops
        // pathing, dismounts if mounted, hides the nav tip 0.4 s later and calls BeginToEatPeach.
        // A failed path does nothing.
        System.Action<bool> pathCallBack = (suc) =>
        {
            if (suc)
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    EventSys.Instance.AddEventNow(EEventType.CGG_AUTO_GO_TO_POS, new Vector3(47.9f, 48.5f, 47f), null);
                    EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
                    if (MountSys.Instance.m_selfOnMount)
                    {
                        EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, true);
                    }

                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.nav_tip_window, false);
                    }, 0.4f);
                    
                    BeginToEatPeach();
                }, 0.3f);
            }
        };

        // The path request itself is also deferred by 0.3 s.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            EventSys.Instance.AddEventNow(EEventType.CGG_AUTO_GO_TO_POS, targetPos, pathCallBack);
        }, 0.3f);
    }

    /// <summary>
    /// Cancels the pending timers first so a late progress or squat timer cannot restart the cycle
    /// after it has ended.
    /// </summary>
    void EndEatPeach()
    {
        TimerSys.Instance.RemoveTimerEvt(m_eatEventId);
        TimerSys.Instance.RemoveTimerEvt(m_evtId);
        TimerSys.Instance.RemoveTimerEvt(m_squatEventId);
        m_eatEventId = m_evtId = m_squatEventId = -1;
        
        // Sends false on the bite-finish event; the bite callback in ShowPro only counts the bite
        // and sends the request on true.
        EventSys.Instance.AddEventNow(EEventType.GuildEatOnePeachFinish, false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.task_collection_ui_window, false);

        // An idle cycle, or one already standing up, stops here, so a second call does not replay
        // the stand-up.
        if(3 == m_curState || m_curState == 0)
            return;

        // Clears the warning flag so ShowPeachPartyWarn can show again in the next cycle.
        m_isWarned = false;
        m_curState = 3;
        if (null == SceneManager.Instance.player || null == SceneManager.Instance.player.transform)
        {
            return;
        }

        AnimMgr animMgr = SceneManager.Instance.player.transform.GetComponent<AnimMgr>();
        if (null == animMgr)
        {
            return ;
        }
        
        animMgr.PlayEatPeachUp();
        // Reports action 2 to the server; the squat step reports 1.
        SendMinePeachPartyState(2);
        // After the 1.5 s stand-up animation the state returns to 0, and the pending end callback
        // runs once and is then cleared.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            m_curState = 0;
            if (null != SceneManager.Instance.player)
            {
                SceneManager.Instance.player.HanleEatPeachState(DataActionName.DAN_STANDUP);
            }

            if (null != m_actionEndCallBack)
            {
                m_actionEndCallBack();
                m_actionEndCallBack = null;
            }
        }, 1.5f);
    }

    /// <summary>
    /// Schedules two timers: the squat fires at 0.2 s and sets state 1, and the first bite starts
    /// at 1.6 s. The second timer does nothing if the state is no longer 1, for example after an
    /// earlier end of the cycle.
    /// </summary>
    void BeginToEatPeach()
    {
        if (null == SceneManager.Instance.player || null == SceneManager.Instance.player.transform)
        {
            return;
        }
        
        AnimMgr animMgr = SceneManager.Instance.player.transform.GetComponent<AnimMgr>();
        if (null == animMgr)
        {
            return;
        }
        
        //下蹲动作延迟0.2
        m_squatEventId = TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            SendMinePeachPartyState(1);
            m_curState = 1;
            SceneManager.Instance.player.HanleEatPeachState(DataActionName.DAN_SQUAT);
            animMgr.PlayEatPeachDown();
            
        }, 0.2f);
        
        m_eatEventId = TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if(1 != m_curState)
                return;

            SceneManager.Instance.player.HanleEatPeachState(DataActionName.DAN_STAND);
            // Called with null, so there is no reward popup and the first progress bar starts
            // directly.
            ShowPro(null);
            m_curState = 2;
            // A callback stored by a non-forced BreakEatPeach runs here, once the squat has
            // finished.
            if (null != m_actionEndCallBack)
            {
                m_actionEndCallBack();
                m_actionEndCallBack = null;
            }
            
        }, 1.6f);
    }

    /// <summary>
    /// Shows a confirm dialog at most once per cycle. Confirming clears collection pathing, returns
    /// to the main city and raises a click event on a fixed NPC.
    /// </summary>
    public void ShowPeachPartyWarn()
    {
        if(m_isWarned)
            return;
        
        if(!CanShowPeachPartyWarn())
            return;
        
        m_isWarned = true;
        HandleErrorWindow.m_contentStr = TextData.GetText(1100113);
        HandleErrorWindow.m_yesTextID = 1100114;
        HandleErrorWindow.m_noTextID = 1100115;
        HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
    	{
    		if (null != EventSys.Instance)
			{
				CoveneSys.Instance.SearchPathCollectionClear();
                TortaDorWindowMgr.Instance.ReturnToMainCity();
                EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, SceneObjectType.NPC, 10L);
			}
    	};
		
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }
    
    #region 判定条件

    /// <summary>
    /// True while squatting or between bites (states 1 and 2); standing up (3) does not count.
    /// </summary>
    public bool IsEatingPeach()
    {
        return (m_curState == 1 || m_curState == 2);
    }
    
    public bool IsStandUping()
    {
        return m_curState == 3;
    }
    
    /// <summary>
    /// 桃宴是否开启
    /// </summary>
    /// <returns></returns>
    public bool IsPeachPartyOpen()
    {
        if (null == m_data || null == m_data.m_peachInfo)
            return false;
        return m_data.m_peachInfo.status == 1;
    }
    
    /// <summary>
    /// 是否有创建桃宴的权限
    /// </summary>
    /// <returns></returns>
    public bool IsCanOPenPeachParty()
    {
        if (!IsOpenPeachPartyFunction())
            return false;
        if (null == m_data || null == m_data.m_selfInfo)
            return false;
        int jobId = m_data.m_selfInfo.job;
        // Besides the function-level unlock, only these two GUILDJOB values pass.
        return (jobId == (int) GUILDJOB.GUILDJOB_BANGZHU || jobId == (int) GUILDJOB.GUILDJOB_FUBANGZHU);
    }
    
    /// <summary>
    /// 是否在插旗动作过程中
    /// </summary>
    /// <returns></returns>
    public bool IsInEatPeachAction()
    {
        // Unlike IsEatingPeach, this also counts state 3, while the player is standing up.
        return 0 != m_curState;
    }

    /// <summary>
    /// The callback is stored first and replaces any pending one. A forced call ends the cycle at
    /// once. Otherwise, only an eating player is interrupted through OnEatPeach, and when not
    /// eating the callback is only stored until a later end of the cycle.
    /// </summary>
    public void BreakEatPeach(bool isForce = false, System.Action callBack = null)
    {
        m_actionEndCallBack = callBack;
        if(isForce)
        {
            EndEatPeach();
            return ;
        }
        
        if (IsEatingPeach())
        {
            OnEatPeach(COMM_STATUS_CHANGE_TYPE.COMM_STATUS_OPERATOR_FLAG);
        }
    }

    public bool IsOpenPeachPartyFunction()
    {
        // The account level must reach the unlock level set for the peach party function.
        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GuildPeachParty);
        return CAccMgr.Instance.Level >= level;
    }

    public bool IsInPeachPartyTime()
    {
        if(null == ResourceSys.Instance || null == DailySys.Instance)
            return false;
        // Looks up a fixed campaign entry. The result is false when either system or the entry is
        // missing.
        ResCampaign data = ResourceSys.Instance.GetEntry<ResCampaignList>(15) as ResCampaign;
        if (null == data)
            return false;
        return DailySys.Instance.IsInTime(data);
    }
    
    /// <summary>
    /// With a server reply, it first shows the reward popup for the bite just eaten. In every case
    /// it then either ends the cycle or starts the next progress bar.
    /// </summary>
    void ShowPro(SCPackage msg = null)
    {
        if (null != msg)
        {
            int type = GetPeachPartyType();
            if (type > 0)
            {
                ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
                ResourceTable tableBase = resSys.GetTable<ResLevelFunction>();
                ResLevelFunctionItem LevelFunction = (ResLevelFunctionItem)resSys.GetEntry<ResLevelFunction>(CAccMgr.Instance.Level);
                // Per-bite experience is peachexp integer-divided by the bite limit, or 1 if there
                // is no level row; for example, 100 / 10 gives 10.
                int otherPartyExp = LevelFunction == null ? 1 : LevelFunction.peachexp / (int) ConstantsData.GetValue(EnumConstants.GuildPeachPartyPerEatMax);
                // The party type offsets the constant, so type 1 reads EC_COMM_HARVEST_MONEY_R2
                // and type 2 reads the constant after it.
                int mineMoney = (int)ConstantsData.GetValue(EnumConstants.EC_COMM_HARVEST_MONEY_R2 + type - 1);
                DropItem dropItem = null;
                // At max level the reward is experience scaled by the harvest rate; for example,
                // 10 × 5 × 1.5 gives 75. Otherwise it is 10 × 5 = 50 of the fixed item.
                if (CAccMgr.Instance.Level >= (int) ConstantsData.GetValue(EnumConstants.EC_RoleMaxLv))
                {
                    float rate = (float)ConstantsData.GetValue(EnumConstants.EC_COMM_HARVEST_RATE);
                    dropItem = new DropItem(EnumItemType.Exp, (int)(otherPartyExp * mineMoney * rate));  //获得采集玉璧奖励
                }
                else
                {
                    dropItem = new DropItem(100040, otherPartyExp * mineMoney);  //获得采集物奖励
                }

                EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, dropItem, true);
            }
            
        }

        // This check runs before every bite, including the first one from BeginToEatPeach.
        if (!IsCanEatPeach())
        {
            EndEatPeach();
            return;
        }
        
        System.Action<bool> proCallBack = (suc) =>
        {
            if (suc)
            {
                // Counts the bite locally before the request is sent.
                m_data.m_eatTimes.times += 1;
                SendEatPeach();
            }
        };
        float cd = (float)ConstantsData.GetValue(EnumConstants.GuildPeachPartyPerEatTime); //进度时间
        // For example, a limit of 10 with 3 bites eaten shows 7.
        int leftTimes = (int) ConstantsData.GetValue(EnumConstants.GuildPeachPartyPerEatMax) - m_data.m_eatTimes.times; //可采集次数
        string tips = TextData.GetText(1100116, leftTimes.ToString());
        // The window takes milliseconds and the timer below takes seconds, so both use the same
        // duration.
        TaskCollectionWindow.ShowSchedule(cd * 1000, tips, EEventType.GuildEatOnePeachFinish, proCallBack, false);
        // The timer id is kept so EndEatPeach can cancel a bite that is still running.
        m_evtId = TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            EventSys.Instance.AddEventNow(EEventType.GuildEatOnePeachFinish, true);
        }, cd);
    }

    /// <summary>
    /// Returns 0 unless the party is open, and 0 makes ShowPro skip the reward popup.
    /// </summary>
    public int GetPeachPartyType()
    {
        if (null != m_data && null != m_data.m_peachInfo && 1 == m_data.m_peachInfo.status)
            return m_data.m_peachInfo.type;
        
        return 0;
    }

    public void SetPeachPartyAutoType(int type)
    {
        if (null != m_data && null != m_data.m_peachInfo)
        {
            //1开启 2关闭
            m_data.m_peachInfo.auto_type = type;
        }
    }
    
    /// <summary>
    /// Returns 0 when no party info has been received.
    /// </summary>
    public int GetPeachPartyAutoType()
    {
        if (null != m_data && null != m_data.m_peachInfo)
        {
            //1开启 2关闭
            return m_data.m_peachInfo.auto_type;
        }

        return 0;
    }

    /// <summary>
    /// Returns false silently when the party is not open. When the eat count is missing or has
    /// reached the limit, it shows a tip first; for example, a limit of 10 with 10 eaten shows it.
    /// </summary>
    bool IsCanEatPeach()
    {
        if (null == m_data || null == m_data.m_peachInfo || 1 != m_data.m_peachInfo.status)
        {
            return false;
        }
        if (null == m_data.m_eatTimes ||
            (int) ConstantsData.GetValue(EnumConstants.GuildPeachPartyPerEatMax) <= m_data.m_eatTimes.times)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(1100109);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            return false;
        }

        return true;
    }

    /// <summary>
    /// The body is empty, and ShowPro is registered as the reply handler, which closes the loop
    /// from one bite to the next.
    /// </summary>
    void SendEatPeach()
    {
        CSPackageBody info = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(
            CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_EAT,
            info,
            this.ShowPro,
            null, false, false, null, true, true, null
            );
    }
    
    /// <summary>
    /// Ends the cycle before showing the error window.
    /// </summary>
    void EatPeachFail()
    {
        EndEatPeach();
        HandleErrorWindow.m_contentID = 1100115;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
    }

    /// <summary>
    /// Only while the function is unlocked, nothing has been eaten yet, and the player is in the
    /// main city, guild territory or a country border area.
    /// </summary>
    bool CanShowPeachPartyWarn()
    {
        if (!IsOpenPeachPartyFunction())
            return false;
        if (null == m_data || null == m_data.m_eatTimes || m_data.m_eatTimes.times > 0)
            return false;
        if (SceneManager.Instance.m_curSceneType == SceneType.MainCity ||
            SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory ||
            RealTimePVPSys.Instance.CheckIsCountryBorder())
            return true;
        return false;
    }

    /// <summary>
    /// The reply handler is empty, so the server's answer is not checked here.
    /// </summary>
    void SendMinePeachPartyState(int state)
    {
        CSPackageBody info = new CSPackageBody();
        info.roleStatusChangeReq = new CSRoleStatusChangeReq();
        info.roleStatusChangeReq.type = (int)ROLE_STATUS.ROLE_STATUS_ACTION;
        info.roleStatusChangeReq.action = state;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(
            CS_CMD.CS_LOGIC_CMD_ROLE_STATUS_CHANGE,
            info,
            (SCPackage msg) =>
            {
            },
            null, true, false, null, true, false, null
        );
    }
    #endregion

    /// <summary>
    /// Only resets the state and the warning flag; it cancels no timers and plays no animation.
    /// </summary>
    void ResetPeach()
    {
        m_curState = 0;
        m_isWarned = false;
    }
    #endregion

    static GuildSys()
    {
        
    }
}
