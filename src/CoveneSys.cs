/*
 * Handles summons from other players. A server message registered in Init becomes a CoveneDoor. If
 * it comes from someone else, it is stored as the current summons and a warning window is shown;
 * if it is the player's own, it appears as a portal effect in matching country scenes. Accepting
 * through GoCovenerPlace clears navigation and fights, then either teleports the player within the
 * same scene after a short delay, or sets m_isCovening and hands over to CCountryBorderPVPSys.
 * SysUpdate counts down the button and cooldown timers and destroys expired portals once per
 * second. When a window or action is not allowed yet, it is retried through TimerSys every second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class CoveneSys : ISystem
{
    public static CoveneSys Instance;

    private enum ShowCoveneState
    {
        NOT_SHOW = 0,   //不能显示spark
        DEALY_SHOW,     //延迟到能显示
        SHOW,
    }
    private List<CoveneDoor> m_doors = new List<CoveneDoor>();
    /// <summary>
    /// Id of the TimerSys event that clears m_isCovening when the current summons expires; it is -1
    /// when the clear timer has fired.
    /// </summary>
    private int m_evtClearFlag = -1;
    private CoveneDoor m_curCovene;
    /// <summary>
    /// Seconds accumulated since the last expiry check; reset to 0 each time it reaches 1.
    /// </summary>
    private float m_updateInter = 0.0f;
    /// <summary>
    /// Remaining country summons cooldown, set from the server in GetCoveneCDFromSer and lowered by
    /// Time.deltaTime each frame while it is positive.
    /// </summary>
    private float m_countryCDOutTS = 0.0f;
    /// <summary>
    /// The same countdown as m_countryCDOutTS, for guild summons.
    /// </summary>
    private float m_guildCDOutTS = 0.0f;
    /// <summary>
    /// Set only when the player accepts a summons into a different scene; cleared by SetCovened, by
    /// the expiry timer from ReceiveCovene or by Reset.
    /// </summary>
    private bool m_isCovening = false; //正在召唤

    private float m_coveneBtnClickCooldown = 0;//点击召唤按钮的冷却 

    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CoveneSys>();

        base.Init();
        // Every SC_LOGIC_CMD_CHAT_CALL_ROLE message from the server is routed to ReceiveCovene.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_CHAT_CALL_ROLE, ReceiveCovene);
    }

    public override void Reset()
    {
        m_doors.Clear();
        m_curCovene.Clear();
        m_updateInter = 0.0f;
        m_countryCDOutTS = 0.0f;
        m_guildCDOutTS = 0.0f;
        m_isCovening = false;
        m_coveneBtnClickCooldown = 0;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        // Expiry checks run once per accumulated second; any time past 1.0 is dropped by the reset
        // to 0.
        m_updateInter += Time.deltaTime;
        if (m_updateInter >= 1.0f)
        {
            m_updateInter = 0.0f;
            CheckCoveneDoorRunOut();
        }

        // Counters are lowered only while positive, so they can end slightly below zero (for
        // example, 0.01 - 0.016 = -0.006); callers still read that as finished.
        if(m_coveneBtnClickCooldown > 0)
        {
            m_coveneBtnClickCooldown -= Time.deltaTime;
        }

        if (m_countryCDOutTS > 0)
        {
            m_countryCDOutTS -= Time.deltaTime;
        }

        if (m_guildCDOutTS > 0)
        {
            m_guildCDOutTS -= Time.deltaTime;
        }
    }

    //点击召唤按钮后弹出召唤界面, 并向服务器发送请求，获取召唤信息
    public void ShowCoveneWindow()
    {
        // Without downloaded assets, the download window is shown instead and no request is sent.
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }
        if (m_coveneBtnClickCooldown <= 0)
        {
            // The 5 second lock blocks repeat requests. The reply and failure callbacks both
            // release it, so it lasts only until the server answers or the send fails.
            m_coveneBtnClickCooldown = 5f;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CHAT_CALL_ROLE_COOLDOWN, null,
                (msg) =>      //收到响应
                {
                    m_coveneBtnClickCooldown = 0;
                    if (msg == null || msg.body == null || msg.body.chatCallRoleCooldown == null)
                    {
                        return;
                    }
                    GetCoveneCDFromSer(msg.body.chatCallRoleCooldown);
                    // The summons window opens only after a reply that carries cooldown data.
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.laling_ui_window, true);
                },

                //发送失败
                () =>
                {
                    m_coveneBtnClickCooldown = 0;
                }
                );
        }

    }

    //清除当前召唤标识
    public void ClearCurCovene()
    {
        m_curCovene.Clear();
    }

    //进入非大世界场景时检查召唤门
    public void CheckCoveneDoorWhenOutScene()
    {
        // Only the portal effects are destroyed here; the doors stay in m_doors until
        // CheckCoveneDoorRunOut drops them on expiry.
        if (m_doors.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < m_doors.Count; i++)
        {
            if (null != m_doors[i].m_fxTrans)
            {
                RemoveCoveneDoor(m_doors[i]);
            }
        }
    }

    //是否显示召唤按钮
    public bool IsShowCoveneBtn()
    {
        // The level gate applies to both kinds of summons; after it, either the country right or
        // the guild right is enough.
        if (null == CAccMgr.Instance || CAccMgr.Instance.Level < ConstantsData.GetValue(EnumConstants.PlayerConvenedLevel))
        {
            return false;
        }

        return IsShowCountryCoveneBtn() || IsShowGuildCoveneBtn();
    }

    public bool IsShowCountryCoveneBtn()
    {
        if (null != CCountrySys.Instance)
        {
            int job = CCountrySys.Instance.GetCurrentJob();
            return CCountrySys.Instance.CheckCanCovene(job);
        }

        return false;
    }

    public bool IsShowGuildCoveneBtn()
    {
        // Guild summoning needs a guild id above 0 and the Leader or ViceLeader title.
        if(null != GuildSys.Instance && GuildSys.Instance.GetSelfGuildID() > 0)
        {
            GuildTitleType title =  GuildSys.Instance.GetGuildMyJob();
            if(GuildTitleType.Leader == title || GuildTitleType.ViceLeader == title)
            {
                return true;
            } 
        }

        return false;
    }

    public bool IsCovening()
    {
        return m_isCovening;
    }

    public void SetCovened()
    {
        m_isCovening = false;
    }

    public Vector3 GetCoveneDestPos()
    {
        // While a cross-scene summons is being carried out, the destination is the summoner's
        // position; otherwise it falls back to the player's own.
        if (m_isCovening)
        {
            return m_curCovene.m_pos;
        }
        else
        {
            return GetSelfPos();
        }
    }

    public SceneType GetCoveneDestScene()
    {
        return (SceneType)m_curCovene.m_scene;
    }

    public int GetCoveneCountryMapID()
    {
        return m_curCovene.m_countryMapID;
    }

    public int GetCoveneCDByType(CoveneType type)
    {
        if (type == CoveneType.CT_Country)
        {
            // The remaining cooldown is truncated, so 12.9 left reads as 12.
            return (int)m_countryCDOutTS;
        }
        else
        {
            return (int)m_guildCDOutTS;
        }
    }

    public Vector3 GetSelfPos()
    {
        JalvoLiaStateType stateType = GameRoot.Instance.GetCurStateType();
        // In main city and guild territory states, the position comes from SceneManager. Elsewhere
        // it comes from the mount's transform if mounted, else the player's own transform, or
        // Vector3.zero if neither exists.
        if (JalvoLiaStateType.MainCityState == stateType || JalvoLiaStateType.GuildTerritoryState == stateType)
        {
            return SceneManager.Instance.GetSelfPos();
        }
        else
        {
            Transform playerTrans = null;
            if (CPlayer.GetSelf() != null && CPlayer.GetSelf().m_player != null && CPlayer.GetSelf().m_player.MountSo != null)
            {
                playerTrans = CPlayer.GetSelf().m_player.MountSo.transform;
            }
            else
            {
                playerTrans = CPlayer.GetSelfTransform();
            }
            if (null != playerTrans)
            {
                // localPosition is read here, the same property GoCovenerPlace writes
                // m_curCovene.m_pos into.
                return playerTrans.localPosition;
            }

            return Vector3.zero;
        }
    }

    public CoveneDoor GetCurCovene()
    {
        return m_curCovene;
    }

    public int GetCoveneCostItemID(CoveneType type)
    {
        // Guild summons use one item id and every other type uses the other;
        // GetCoveneCostItemCount makes each cost one item.
        return type == CoveneType.CT_Guild ? 810002 : 810001;
    }

    public int GetCoveneCostItemCount(CoveneType type)
    {
        return 1;
    }

    ///////////////////////////////////////////////////////////net msg deal

    private void ReceiveCovene(SCPackage msg)
    {
        // Messages lacking a body or summons data, or arriving with no account, are ignored.
        if (msg == null || msg.body == null || msg.body.chatCallRole == null || null == CAccMgr.Instance)
        {
            return;
        }

        SCChatCallRole chatCallMsg = msg.body.chatCallRole;
        CoveneDoor covene = new CoveneDoor();
        covene.m_scene = chatCallMsg.area_id;
        covene.m_countryMapID = chatCallMsg.countrymapID;
        covene.m_pos = new Vector3(chatCallMsg.pos.x, chatCallMsg.pos.y, chatCallMsg.pos.z);
        covene.m_runoutTS = chatCallMsg.outTS;
        covene.m_rid = chatCallMsg.rid;
        covene.m_type = chatCallMsg.type;
        covene.m_name = chatCallMsg.name;
        covene.m_job = chatCallMsg.job;

        // A summons whose rid differs from the player's own replaces the current one. The player's
        // own summons is not stored and only creates a portal in the current scene.
        if (covene.m_rid != CAccMgr.Instance.RID)
        {
            ///////other rid to you
            m_curCovene = covene;

            // The earlier expiry timer is cancelled first, so only the newest summons clears
            // m_isCovening.
            if (m_evtClearFlag > 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_evtClearFlag);
            }
            // The delay is the gap between the expiry stamp and TimerSys's current time; for
            // example, outTS 1060 at time 1000 schedules the clear 60 later. An already expired
            // summons schedules nothing.
            long runOutTimeBetween = m_curCovene.m_runoutTS - TimerSys.Instance.GetCurrentDateTime();
            if (runOutTimeBetween > 0)
            {
                m_evtClearFlag = TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    m_isCovening = false;
                    m_evtClearFlag = -1;
                }, runOutTimeBetween);
            }

            // The warning is still attempted; GetShowCoveneWarnState rejects it if the summons has
            // expired.
            ShowCoveneWarnWindow();
        }
        else
        {
            //////////////////////////////////you to yourself
            ShowCoveneDoor(covene, SceneManager.Instance.m_curSceneType);
        }

    }

    private void ShowCoveneWarnWindow()
    {
        ShowCoveneState state = GetShowCoveneWarnState();
        // SHOW opens the warning window. DEALY_SHOW retries once a second until the state becomes
        // SHOW or NOT_SHOW. NOT_SHOW drops the warning without any notice.
        if (ShowCoveneState.SHOW == state)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.laling_warn_ui_window, true);
        }
        else if (ShowCoveneState.DEALY_SHOW == state)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                ShowCoveneWarnWindow();
            }, 1.0f);
        }
    }

    private ShowCoveneState GetShowCoveneWarnState()
    {
        int currTS = TimerSys.Instance.GetCurrentDateTime();

        // Any one of these blocks the warning outright: no account, a level below
        // PlayerConvenedLevel, an expired summons, an active finger guide or a team dungeon.
        if ((null == CAccMgr.Instance) ||
            (CAccMgr.Instance.Level < (int)ConstantsData.GetValue(EnumConstants.PlayerConvenedLevel)) ||
            (currTS > m_curCovene.m_runoutTS) ||
            NewPlayerGuideSys.Instance.IsExecutingFingerGuide() ||
            RealTimePVPSys.Instance.CheckIsTeamFuben())
        {
            return ShowCoveneState.NOT_SHOW;
        }

        JalvoLiaStateType stateType = GameRoot.Instance.GetCurStateType();
        GameType gameType = GameState.GetGameType();
        FightType fightType = CFightInfoSys.Instance.getFightType();
        // Outside a fight, or on the country border, the only delay is a PVP game whose level
        // state is Start.
        if (fightType == FightType.TYPE_NULL || RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if ((GameType.TYPE_PVP == gameType) && ((int)LevelStateType.Start == GameState.GetLevelStateType()))
            {
                return ShowCoveneState.DEALY_SHOW;
            }
            else 
            {
                return ShowCoveneState.SHOW;
            }
        }
        else
        {
            // Inside other fights, the warning waits while the camera is moving, auto attack is in
            // a special action or the game is loading.
            bool isPlayingMoviePlayCG = false;
            if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                isPlayingMoviePlayCG = MoveCameraEvent.IsMovingCamera || AutoAttackSys.instance.IsInSpecialAction();
            }
            isPlayingMoviePlayCG = isPlayingMoviePlayCG || (stateType == JalvoLiaStateType.LoadingState);

            if (isPlayingMoviePlayCG)
            {
                return ShowCoveneState.DEALY_SHOW;
            }
            else
            {
                return ShowCoveneState.SHOW;
            }
        }
    }

    //接受召唤前的清理
    private void AcceptCoveneClearAction(int type)
    {
        // Type 1 comes before a same-scene teleport and closes open windows. Type 2 comes before a
        // scene change, so it also resets CountryMapID and clears the window list.
        SearchPathCollectionClear();
        if (1 == type)
        {
            TortaDorWindowMgr.Instance.CloseOpenedWindow();
        }
        else if (2 == type)
        {
            CCountryBorderPVPSys.Instance.CountryMapID = 0;
            TortaDorWindowMgr.Instance.ClearOpenedWindowList();
        }
        // FightClear runs last for both types, after navigation and windows are cleared.
        FightClear();
    }

    //确认前往召唤者位置
    public void GoCovenerPlace()
    {
        ShowCoveneState state = GetShowCoveneWarnState();
        if (ShowCoveneState.SHOW == state)
        {
            SceneType curScene = SceneManager.Instance.m_curSceneType;
            // A same-scene summons teleports the player directly; any other destination goes
            // through CoveneInDiffScene with m_isCovening set.
            if (IsInOneCountryScene(curScene, (SceneType)m_curCovene.m_scene, m_curCovene.m_countryMapID))
            {
                AcceptCoveneClearAction(1);
                // The door is built with new CoveneDoor(m_curCovene) rather than passing
                // m_curCovene itself, which the delayed teleport below clears.
                ShowCoveneDoor(new CoveneDoor(m_curCovene), curScene);

                // The teleport waits 0.3 through TimerSys, after the cleanup above. It moves the
                // mount if there is one, syncs the position and then clears the current summons.
                TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    Transform playerTrans = null;
                    if (CPlayer.GetSelf().m_player.MountSo != null)
                    {
                        playerTrans = CPlayer.GetSelf().m_player.MountSo.transform;
                    }
                    else
                    {
                        playerTrans = CPlayer.GetSelfTransform();
                    }

                    if (null != playerTrans)
                    {
                        playerTrans.localPosition = m_curCovene.m_pos;
                        SceneManager.Instance.SyncSelfPosition(true);
                        m_curCovene.Clear();
                    }
                }, 0.3f);
            }
            else
            {
                m_isCovening = true;
                AcceptCoveneClearAction(2);
                CCountryBorderPVPSys.Instance.CoveneInDiffScene();
            }
        }
        else if (ShowCoveneState.DEALY_SHOW == state)
        {
            // A delayed state retries the whole acceptance once a second.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                GoCovenerPlace();
            }, 1.0f);
        }
    }

    //刷新自己的召唤门
    public void ShowCoveneDoor()
    {
        // Retries every second until the player is in the summons scene; the chain stops once the
        // summons has expired.
        if (m_curCovene.m_runoutTS <= TimerSys.Instance.GetCurrentDateTime())
        {
            return;
        }

        if (m_curCovene.m_scene == (int)SceneManager.Instance.m_curSceneType)
        {
            ShowCoveneDoor(new CoveneDoor(m_curCovene), (SceneType)m_curCovene.m_scene);
        }
        else
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                ShowCoveneDoor();
            }, 1.0f);
        }
    }

    public void SearchPathCollectionClear()
    {
        //景点,採果子，妖魔寇，追杀路人，押送道具
        if(RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
            EventSys.Instance.AddEventNow(EEventType.InterruptAutoAttack, false);
        }
        // Active navigation is dropped by clearing SelfNavData and sending a stop-search event.
        if (SceneManager.Instance.IsSelfNavMove())
        {
            SceneManager.Instance.SelfNavData = null;
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_StopSearchPath, 1);            
        }
        //防逃亡PK军团
        if(RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            PlayerData player = CPlayer.GetSelf();
            if(null != player && null != player.m_player)
            {
                player.m_player.EndCountryPrepare(false);
            }
        }
        //钓鱼
        else if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
        {
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
            EventSys.Instance.AddEventNow(EEventType.DradeRa_Msg_FishSceneEnable, 4, SceneManager.Instance.SelectRod);
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_ShowFishHidenDradera, false);
            SceneObject fishObj = SceneManager.Instance.GetMySceneObject();
            if(null != fishObj)
            {
                fishObj.ActivationBehaviorImmediate(SceneObjectBehaviorType.PlayerIdle1);
            }
        }
        //偷桃
        else if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            if(null != GuildSys.Instance)
            {
                GuildSys.Instance.BreakEatPeach(true);
            }
        }
    }

    private void FightClear()
    {
        GameType gameType = GameState.GetGameType();
        FightType fightType = CFightInfoSys.Instance.getFightType();
        //全部退出
        if (fightType == FightType.TYPE_Fuben ||
            fightType == FightType.TYPE_Activity_Equip||
            fightType == FightType.TYPE_Activity_Exp ||
            fightType == FightType.TYPE_Activity_Money||
            fightType == FightType.TYPE_Activity_Protect_Girl)
        {
            // Dungeon and activity fights exit the game outright. On the country border they fall
            // through to the checks below instead.
            if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                CAttCheckSys.Instance.ExitGame();
                return;
            }
        }
        //退出用其关卡结算通知处理
        if (fightType == FightType.TYPE_Guild_FuBen)
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelEndNetMsgSend);
        }
        else if (fightType == FightType.TYPE_TeamFuBen)
        {
            // A team dungeon sends a quit request only while its game is running.
            if (CTeamFuBenSys.Instance.GetGameStatus() == true)
            {
                CTeamFuBenSys.Instance.SendQuitReq();
            }
        }
        //PVP关卡内点击传送门，强制给普通pvp退出
        else
        {
            // A PVP game type not matched above is closed by sending check result 0.
            if (GameType.TYPE_PVP == gameType)
            {
                GameRoot.GetGameSystem<PVPSys>().SendCheckResult(0);
            }
            else if (fightType == FightType.TYPE_WorldBoss)
            {
                WorldBossSys.Instance.ExitWorldBossGame();
            }
        }
    }

    private bool IsInOneCountryScene(SceneType curScene, SceneType destScene, int countryMapID)
    {
        // Both scenes must be equal and must be a country scene. Enemy capital and monster maps
        // also need CCountryBorderPVPSys.CountryMapID to equal the summons' map id, so map ids 3
        // and 3 pass while 3 and 4 fail.
        return (destScene == curScene) &&
            (SceneType.CountryWangCheng == curScene || SceneType.CountryBorder == curScene ||
             SceneType.CountryNanTianMen == curScene ||
             ((SceneType.CountryEnemyWangCheng == curScene || SceneType.CountryMonsterMap == curScene) &&
              CCountryBorderPVPSys.Instance.CountryMapID == countryMapID)
            );
    }

    private Transform GetDoorFXRoot(Transform parent)
    {
        if (null == parent)
        {
            return null;
        }

        // Looks up CoveneDoorRoot under the parent; when that returns null, it creates the root
        // with identity local position, rotation and scale, so portals are placed relative to the
        // parent.
        Transform fxRoot = TortaDorUITools.GetTrans(parent, "CoveneDoorRoot");
        if (null == fxRoot)
        {
            GameObject go = new GameObject();
            fxRoot = go.transform;
            fxRoot.parent = parent;
            fxRoot.localPosition = Vector3.zero;
            fxRoot.localEulerAngles = Vector3.zero;
            fxRoot.localScale = Vector3.one;
            fxRoot.name = "CoveneDoorRoot";
        }

        return fxRoot;
    }

    private void CheckShowCoveneDoors()
    {
        SceneType curScene = SceneManager.Instance.m_curSceneType;
        // Portals are not shown in main city, guild territory or world boss scenes.
        if (curScene == SceneType.MainCity || curScene == SceneType.GuildTerritory || curScene == SceneType.WorldBoss)
        {
            return;
        }

        for (int i = 0; i < m_doors.Count; i++)
        {
            ShowCoveneDoor(m_doors[i], curScene);
        }
    }

    //显示一个召唤门
    private void ShowCoveneDoor(CoveneDoor door, SceneType curScene)
    {
        if (IsInOneCountryScene(curScene, (SceneType)door.m_scene, door.m_countryMapID))
        {
            AddCoveneDoor(door);
        }
    }

    //生成召唤门， 放置到准确的位置， 添加到list中
    private void AddCoveneDoor(CoveneDoor door)
    {
        // If any of these steps fails (no Dradera3D_ui_window object, no root or no
        // fx_chuansongmen asset), the door is neither shown nor added to m_doors, so expiry checks
        // never see it.
        GameObject draderaRoot = GameObject.Find("Dradera3D_ui_window");
        if (null == draderaRoot)
        {
            return;
        }

        Transform fxRoot = GetDoorFXRoot(draderaRoot.transform);
        if (null == fxRoot)
        {
            return;
        }

        GameObject doorFXObj = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_chuansongmen") as GameObject;
        if (doorFXObj == null)
        {
            return;
        }

        Transform fxTrans = doorFXObj.transform;
        fxTrans.parent = fxRoot;
        // door.m_pos is applied as a local position under the root.
        fxTrans.localPosition = door.m_pos;
        fxTrans.localEulerAngles = Vector3.zero;
        fxTrans.localScale = Vector3.one;
        // The effect is named by joining the text of the rid and the type.
        fxTrans.name = door.m_rid.ToString() + door.m_type.ToString();

        door.m_fxTrans = fxTrans;

        m_doors.Add(door);
    }

    //删除召唤门
    private void RemoveCoveneDoor(CoveneDoor door)
    {
        if (null == door.m_fxTrans)
        {
            return;
        }

        // Detaching before Destroy takes the effect out of the hierarchy at once, since Unity
        // destroys objects only at the end of the frame. The cleared reference turns a second call
        // into a no-op.
        door.m_fxTrans.parent = null;
        UnityEngine.Object.Destroy(door.m_fxTrans.gameObject);
        door.m_fxTrans = null;
    }

    private void CheckCoveneDoorRunOut()
    {
        if (m_doors.Count <= 0)
        {
            return;
        }

        // A door is dropped once the long form of the current time reaches its m_runoutTS.
        long currTS = TimerSys.Instance.GetCurrentDateTimeLong();
        for (int i = 0; i < m_doors.Count; i++)
        {
            if (currTS >= m_doors[i].m_runoutTS)
            {
                RemoveCoveneDoor(m_doors[i]);
                m_doors.RemoveAt(i);
                // Stepping i back keeps the loop from skipping the door that moved into the
                // removed slot.
                i -= 1;
            }
        }
    }

    private void GetCoveneCDFromSer(SCChatCallRoleCoolDown msg)
    {
        if (msg == null || msg.call_role_cooldown_info == null)
        {
            return;
        }
        List<ChatCallRoleCooldown> cdInfos = msg.call_role_cooldown_info;
        for (int i = 0; i < cdInfos.Count; i++)
        {
            // call_role_type 1 sets the country cooldown and 2 sets the guild cooldown. Other
            // types are ignored, and a type missing from the message keeps its previous value.
            if (1 == cdInfos[i].call_role_type)
            {
                m_countryCDOutTS = cdInfos[i].call_role_cooldownTS;
            }
            else if (2 == cdInfos[i].call_role_type)
            {
                m_guildCDOutTS = cdInfos[i].call_role_cooldownTS;
            }
        }
    }
}
