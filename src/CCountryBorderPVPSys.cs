/*
 * Moves the local player between server-hosted real-time areas (the area-101 border, country
 * areas, monster maps 11 to 13, area 102 and team fuben maps) and keeps that presence in step with
 * the PVP server. A portal or event reaches EnterPortal or EnterBorder, which asks the logic
 * server for an area address. StartBattle then drops or reuses the PVP connection. EnterBattle
 * picks camera and born points through GoToArea, builds a start position and sends the area-enter
 * request, whose reply registers players, monsters and statues and switches the scene. m_wantArea
 * holds the target until that reply copies it into CountryMapID; CurEnterAreaID and m_timeSec
 * block repeated requests, and m_sendedReq records the step in flight so HandleReconnectSuccess
 * can repeat it.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using ProtoBuf;
using tools;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Singleton-style system: Init stores the instance in m_instance, and SetOtherSysWhenEnter also
/// publishes it as MultiPlayerPVPBaseSys.Instance once an area has been entered.
/// </summary>
public class CCountryBorderPVPSys : MultiPlayerPVPBaseSys
{
    #region var & func
    /// <summary>
    /// One-second request throttle: EnterBorder and EnterRealtimeTeamFuben set Value to 1 and
    /// refuse new entries while Value is above zero; Reset swaps in a fresh TimeCount.
    /// </summary>
    private TimeCount m_timeSec = new TimeCount();
    /// <summary>
    /// Command id of the request still waiting for an answer, or -1 when none;
    /// HandleReconnectSuccess switches on it to replay the interrupted step after a reconnect.
    /// </summary>
    private int m_sendedReq = -1;
    private bool m_updatePlayerLoadingLevel;
    /// <summary>
    /// Minimum account level for the monster-map portal, loaded from constants in Init and checked
    /// in HandlePortalTrigger.
    /// </summary>
    public int m_enterMonsterMaplv = 1;
    /// <summary>
    /// Minimum account level for portal 7004, loaded in Init and checked in HandlePortalTrigger
    /// before the confirm window opens.
    /// </summary>
    public int m_enterNantiammenLv = 1;
    /// <summary>
    /// Used by GetBorthPossition in place of the map item's position whenever IsCountryTransfer is
    /// set; the facing still comes from the map item.
    /// </summary>
    public Vector3 CountryWarBornPos = Vector3.zero;
    /// <summary>
    /// Last address reply (ip and port) from the area-address request; StartBattle connects to it.
    /// </summary>
    private SCAreaAddr m_addr = null;
    private int _m_wantArea = 0;
    /// <summary>
    /// Target area of the entry in progress; GoToArea, GetBorthPossition's map lookup and
    /// PrepareEnterData's aid all read it, and only a successful enter reply copies it into
    /// CountryMapID.
    /// </summary>
    public int m_wantArea
    {
        get { return _m_wantArea; }
        set { _m_wantArea = value; }
    }

    /// <summary>
    /// Set from EnterPortal's isReturn argument; when true GetBorthPossition first tries the
    /// position saved in PlayerPrefs for the last scene.
    /// </summary>
    private bool m_isReturnLastScene = false;
    #endregion

    /// <summary>
    /// Highest revive count listed for the in-game buy type in the ResUseItem table; GetAliveUseNum
    /// clamps its lookup to it.
    /// </summary>
    private int MaxMoneyAliveNum = 0;
    /// <summary>
    /// Highest revive count for the in-game diamond type; GetAliveUseNum uses it for every type
    /// except the buy type.
    /// </summary>
    private int MaxDiamondAliveNum = 0;
    /// <summary>
    /// When true, GoToArea chooses born points by the player's country-war group and
    /// GetBorthPossition uses CountryWarBornPos.
    /// </summary>
    private bool _m_isCountryTransfer = false;

    public static CCountryBorderPVPSys Instance
    {
        get { return m_instance; }
    }


    public bool IsCountryTransfer
    {
        get { return _m_isCountryTransfer; }
        set { _m_isCountryTransfer = value; }
    }

    private bool _m_sendReadyAfterEnter = false;

    /// <summary>
    /// Cleared by EnterBattle before each area-enter request.
    /// </summary>
    public bool SendReadyAfterEnter
    {
        get { return _m_sendReadyAfterEnter; }
        set { _m_sendReadyAfterEnter = value; }
    }

    /// <summary>
    /// Value stored on the server under client-store type 4; CheckPlayHuoGuaShanToWangChengAnim
    /// treats empty as "animation not yet played", and it starts empty until GetServerSaveData or
    /// the setter fills it.
    /// </summary>
    private string hasPlayHuaGuoShanToWangChengAnim = string.Empty;
    /// <summary>
    /// Revive countdown in seconds used by ShowPVPAliveWindow when the country-war guard HP title
    /// is showing.
    /// </summary>
    private float ConstantsData_501314 = ConstantsData.GetValue(501314);

    private static CCountryBorderPVPSys m_instance = null;

    public override void Init()
    {
        // The static instance is set before base.Init and before any handler is registered, so
        // code reached from those calls can already use Instance.
        m_instance = this;

        // The PVP type is fixed to country border here; EnterBorder's reply sets it back to this
        // value and EnterRealtimeTeamFuben switches it to team fuben.
        PVPTtype = RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder;
        base.Init();

        m_enterMonsterMaplv = (int)ConstantsData.GetValue(501538);
        m_enterNantiammenLv = (int)ConstantsData.GetValue(501921);

        // Event hooks: portal triggers, preparation start and finish, attack and combat value
        // changes, and a successful network reconnect.
        EventSys.Instance.AddHander(EEventType.Country_Portal_Trigger, new EventSysCallBack(HandlePortalTrigger));
        EventSys.Instance.AddHander(EEventType.Coutnry_Player_Prepare_Finish, new EventSysCallBack(HandlePrepareFinish));
        EventSys.Instance.AddHander(EEventType.Country_Player_Prepare_Start, new EventSysCallBack(HandlePrepareStart));
        EventSys.Instance.AddHander(EEventType.UI_Msg_AttackCombatValueChange, new EventSysCallBack(HandleAttributeModify));
        EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, new EventSysCallBack(HandleReconnectSuccess));
        // Reads the ResUseItem table once so later revive-cost lookups can clamp without
        // rescanning it.
        InitAliveNum();
    }


    //重置相关
    public override void Reset()
    {
        m_addr = null;
        m_timeSec = new TimeCount();
        m_wantArea = 0;
        m_isReturnLastScene = false;
        m_sendedReq = -1;
        _m_isCountryTransfer = false;
        m_countryMapId = 0;
        m_freeDaimondAlive = 0;
        m_diamondAlive = 0;
        m_moneyAlive = 0;
        m_totalAliveTime = 0;
        m_autoAliveTimeSecond = new TimeCount();
        m_stealthTime = 0;
        m_cameraID = 0;
        m_borthID = 0;
    }

    /// <summary>
    /// Caches the table maxima for both paid revive types; GetMaxNum returns 0 for a type with no
    /// rows.
    /// </summary>
    private void InitAliveNum()
    {
        MaxMoneyAliveNum = GetMaxNum((int) ReliveType.ERT_INGAME_BUY);
        MaxDiamondAliveNum = GetMaxNum((int) ReliveType.ERT_INGAME_DIAMOND);
    }

    /// <summary>
    /// Shared scratch object that receives the player's data before attributes are recomputed, so
    /// SelfAttChanged can diff the new values against it.
    /// </summary>
    private static PlayerData m_lastData = new PlayerData();

    /// <summary>
    /// Recomputes the local player's attributes after a combat value change while keeping the same
    /// HP fraction, then sends the changed fields to the PVP server. Does nothing outside the
    /// country border or without a player controller.
    /// </summary>
    private void HandleAttributeModify(EEventType eventId, object p1, object p2)
    {
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return;
        }
        PlayerController playerController = RealTimePVPSys.Instance.m_playerController;
        if (playerController == null)
        {
            return;
        }
        PlayerData selfData = playerController.m_creature.m_creatureData as PlayerData;
        // The HP fraction is taken before AddSelfAttribute can change m_maxHP; for example 500 of
        // 1000 gives 0.5.
        var changH = selfData.m_currentHP / (float)selfData.m_maxHP;
        selfData.DeepClone(m_lastData);
        CAttributeDataMgr.AddSelfAttribute(false, false);
        //属性变化应该第一时间同步
        RealTimePVPSys.Instance.m_needSyncAttr = false;
        // Reapplies the saved fraction to the new maximum: 0.5 of a new 1200 max gives 600 current
        // HP.
        ChangeCurrentHp(selfData, changH);
        SelfAttChanged(selfData, m_lastData);  //属性变化应该第一时间同步
        RealTimePVPSys.Instance.m_needSyncAttr = true;
    }

    /// <summary>
    /// Scales current HP to the given fraction of max HP; the cast to long truncates, so 1000 *
    /// 0.3337 becomes 333.
    /// </summary>
    private void ChangeCurrentHp(PlayerData data, float change)
    {
        data.m_currentHP = (long)(data.m_maxHP * change);
    }

    /// <summary>
    /// Sends an area fight update holding only the fields CompareUpdate reports as different; the
    /// reply is ignored.
    /// </summary>
    private void SelfAttChanged(PlayerData newData, PlayerData oldData)
    {
        var arrInfo = newData.CompareUpdate(oldData);
        // Nothing is sent when no field changed or when the client is not in the real-time PVP
        // state.
        if (arrInfo.values.Count == 0 || !RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }
        var package = new CSPackageBody();
        package.areaUpdateFight = arrInfo;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_UPDATE_FIGHT, package, (msg) => { }, null, null, true);
    }

    #region 位置、相机标志设置相关、UI 文本设置
    /// <summary>
    /// Display name for the current area. The fixed ids 101, 102 and 0 are tested before the
    /// monster-map range, and any other id is looked up as a country name.
    /// </summary>
    public string CountryName
    {
        get
        {
            if (CountryMapID == 101)
            {
                return TextData.GetText(EnumText.RealtimePVP_Loaction_Border);
            }
            else if (CountryMapID == 102)
            {
                return TextData.GetText(2000676);
            }
            else if (CountryMapID == 0)
            {
                return TextData.GetText(EnumText.RealtimePVP_Loaction_MainCity);
            }
            else if (IsInMonsterMap)
            {
                return TextData.GetText(2000544);
            }
            return CCountrySys.Instance.GetCountryName(CountryMapID);
        }
    }

    /// <summary>
    /// Id of the area the player is in: 0 for the main city, 101 for the border, 102 for the area
    /// IsInNanTianMen tests, 11 to 13 for monster maps, otherwise a country id.
    /// </summary>
    private int m_countryMapId = 0;

    public int CountryMapID
    {
        get { return m_countryMapId; }
        set { m_countryMapId = value; }
    }

    /// <summary>
    /// False when no country info is loaded; otherwise true only when the current area id equals
    /// the player's own country id.
    /// </summary>
    public bool IsInMyCity
    {
        get
        {
            if (CCountrySys.Instance.m_countryInfo == null)
            {
                return false;
            }
            return CountryMapID == CCountrySys.Instance.m_countryInfo.m_country;
        }
    }

    /// <summary>
    /// True for every area id that is neither the player's country nor 101, including 0, 102 and
    /// the monster maps; GetOtherBorthID tests monster maps and 102 before it.
    /// </summary>
    public bool IsInEnemyCity
    {
        get
        {
            if (CCountrySys.Instance.m_countryInfo == null)
            {
                return false;
            }
            return CountryMapID != CCountrySys.Instance.m_countryInfo.m_country && !IsInBorder;
        }
    }

    public bool IsInBorder
    {
        get { return CountryMapID == 101; }
    }

    public bool IsInMonsterMap
    {
        get { return IsMapBelongsToMonsterMap(CountryMapID); }
    }

	public bool IsInNanTianMen
	{
		get { return CountryMapID == 102; }
	}

    public bool IsInTeamFubenMap
    {
        get { return SceneManager.Instance.m_curSceneType == SceneType.TeamFubenMap; }  
    }

    /// <summary>
    /// Monster maps are ids 11, 12 and 13: 12 gives 2 and passes, while 14 gives 4 and 1 gives -9,
    /// and both fail.
    /// </summary>
    public static bool IsMapBelongsToMonsterMap(int countryId)
    {
        int country = countryId - 10;
        return (country >= 1 && country <= 3);
    }



    #endregion

    #region Event Type

    /// <summary>
    /// Reacts when a player finishes preparing. It acts in the country border or in the world-boss
    /// game type, and only for CPlayer senders, with p2 read as the finished flag.
    /// </summary>
    private void HandlePrepareFinish(EEventType eventId, object p1, object p2)
    {
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder() && GameState.GetGameType() != GameType.TYPE_WorldBoss)
        {
            return;
        }
        if (p1 is CPlayer)
        {
            var state = (bool)p2;
            Creature creature = p1 as Creature;
            if (state)
            {
                // A finished country preparation returns the player home: inside their own country
                // they are moved in place; elsewhere GoToArea(0) resets the area and the portal id
                // country*1000 (2000 for country 2) reaches EnterBorder(2) through EnterPortal's
                // fallback branch.
                if (creature.m_country_prepareType == (int)CreaturePrepareType.CreaturePrepareType_Country)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowObejectActBtn, SceneObjectType.None);
                    if (CountryMapID == CCountrySys.Instance.m_countryInfo.m_country)
                    {
                        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
                        if (playerData != null)
                        {
                            playerData.Transfer();
                        }
                    }
                    else
                    {
                        GoToArea(0);
                        EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000);
                    }
                }
                else if (creature.m_country_prepareType == (int)CreaturePrepareType.CreaturePrepareType_Monster)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowObejectActBtn, SceneObjectType.None);
                    EnterPortal(CCountrySys.CitePortId, false);
                }
            }
            // Both notifications are raised for a finished or a cancelled preparation, and the
            // task event also carries the preparation type.
            EventSys.Instance.AddEvent(EEventType.Coutnry_Player_Prepare_Finish_Self, state);
            EventSys.Instance.AddEvent(EEventType.Coutnry_Player_Prepare_Finish_Task, creature.m_country_prepareType, state);
        }
    }

    private void HandlePrepareStart(EEventType eventId, object p1, object p2)
    {
    }

    /// <summary>
    /// Turns a portal touch into a confirm window naming the destination. It is ignored while the
    /// player is moving by navigation, and level or asset-download checks can stop it before the
    /// window opens.
    /// </summary>
    private void HandlePortalTrigger(EEventType eventId, object p1, object p2)
    {
        if (SceneManager.Instance.IsSelfNavMove())
        {
            return;
        }
        var portId = (int)p1;
        string msg = null;
        if (portId == CCountrySys.BorderPortId)
        {
            msg = TextData.GetText(EnumText.RealtimePVP_Loaction_Border);
        }
        else if (portId == CCountrySys.CitePortId)
        {
            if (CountryMapID == CCountrySys.Instance.m_countryInfo.m_country)
            {
                msg = TextData.GetText(EnumText.RealtimePVP_Loaction_MainCity);
            }
        }
        else if (portId == CCountrySys.MonsterMapPortId)
        {
            // The monster-map and 7004 portals first check the account level, then whether assets
            // are downloaded, and show a tip or the download window instead of the confirm window.
            if (CAccMgr.Instance.Level < m_enterMonsterMaplv)
            {
                WindowRoot.ShowTips(TextData.GetText(2000309, m_enterMonsterMaplv.ToString()));
                return;
            }
            if (!DownLoadSys.Instance.CheckIsAssetsReady())
            {
                DownLoadSys.Instance.ShowSelectDownloadWindow();
                return;
            }
            msg = TextData.GetText(2000544);
        }
        else if (portId == 6003)
        {
            // From a monster map the 6003 portal names the matching country: area 12 gives country
            // 2.
            msg = CCountrySys.Instance.GetCountryName(CountryMapID - 10);
        }
        else if (portId == 7003)
        {
            msg = CCountrySys.Instance.GetCountryName(CCountrySys.Instance.m_countryInfo.m_country);
        }
        else if (portId == 7004)
        {
            if (CAccMgr.Instance.Level < m_enterNantiammenLv)
            {
                WindowRoot.ShowTips(TextData.GetText(2000698, m_enterNantiammenLv.ToString()));
                return;
            }
            if (!DownLoadSys.Instance.CheckIsAssetsReady())
            {
                DownLoadSys.Instance.ShowSelectDownloadWindow();
                return;
            }
            msg = TextData.GetText(2000676);
        }
        else
        {
            // Any other portal id encodes a country in its thousands: 3000 names country 3.
            msg = CCountrySys.Instance.GetCountryName(portId / 1000);
        }

        HandleTransferTipWindow.m_contentStr = TextData.GetText(EnumText.RealtimePVP_Loaction_Transfer, msg);
        // The confirm callback checks again for death at click time, because the window can stay
        // open while the player dies.
        HandleTransferTipWindow.m_okCallBack = (param1, param2) =>
        {
            if (RealTimePVPSys.Instance.CheckIsCountryBorder() && SceneManager.Instance.player.m_player.CreatureState == Creature.CreatureGameState.CGS_Death)
            {
                WindowRoot.ShowTips(TextData.GetText(189311));
                return;
            }
            EnterPortal(portId);
        };
        // The window's static text and OK callback are filled in before it is opened.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_tip_ui_window, RessType.RT_Window, true, 1);
    }

    #endregion

    #region 传送相关

    /// <summary>
    /// Routes a portal id to an area entry: the city portal leaves to the main city, the border
    /// portal enters 101, 7004 enters 102, 7003 enters the player's own country, the monster portal
    /// enters a monster map, 6003 enters the country matching the current monster map, and any
    /// other id is divided by 1000 to get the area.
    /// </summary>
    public void EnterPortal(int portalId, bool isReturn = false)
    {
        GameRoot.Instance.EnabelUIClick = false;

        // No transfer is started while the game is in the loading state; UI clicks have already
        // been disabled at this point.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.LoadingState)
        {
            return;
        }
        // Coming from outside the real-time country border, attributes are rebuilt and the PVP HP
        // scale is applied, which also refills HP.
        if (GameState.GetGameType() != GameType.TYPE_RTPVP || !RealTimePVPSys.Instance.CheckIsCountryBorder())//两个玩法都是PVP 不用还原自己的状态
        {
            CAttributeDataMgr.AddSelfAttribute(true, false);
            HandleHPScale(CPlayer.GetSelf());
        }
        if (null != GuildSys.Instance)
        {
            GuildSys.Instance.BreakEatPeach(true);
        }
        m_isReturnLastScene = isReturn;
        // The area id is read before GoToArea(0) can reset CountryMapID, so the monster-portal
        // branch still sees where the player came from.
        var mapID = CountryMapID;
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            GoToArea(0); //主城传送不需要走这里，强制还原主城属性
        }
        if (CCountrySys.CitePortId == portalId)
        {
            GoToArea(0);
            ExiteGame();
        }
        else if (CCountrySys.BorderPortId == portalId)
        {
            EnterBorder(101);
        }
        else if (portalId == 7004)
        {
            EnterBorder(102);
        }
        else if (portalId == 7003)
        {
            RankSys.Instance.ReqRankData(RankEnum.TYPE_COUNTRY_BOOK, CCountrySys.Instance.m_countryInfo.m_country, null);
            EnterBorder(CCountrySys.Instance.m_countryInfo.m_country);
        }
        else if (CCountrySys.MonsterMapPortId == portalId)
        {
            // From country 1 to 3 the monster portal goes to 11 to 13 (2 gives 12); from a monster
            // map it targets that map; otherwise it targets the own country's monster map, 10 plus
            // the country id.
            if (1 <= mapID && 3 >= mapID)
            {
                EnterBorder(10 + mapID);
            }
            else if (IsMapBelongsToMonsterMap(mapID))
            {
                EnterBorder(mapID);
            }
            else
            {
                EnterBorder(10 + CCountrySys.Instance.m_countryInfo.m_country);
            }
        }
        else if (portalId == 6003)
        {
            int country = CountryMapID - 10;
            RankSys.Instance.ReqRankData(RankEnum.TYPE_COUNTRY_BOOK, country, null);
            EnterBorder(country);
        }
        else
        {
            // EnterSceneWhenPvpNetConnected relies on this branch: 101 becomes 101000, and 101000
            // / 1000 gives back 101.
            int country = portalId / 1000;
            RankSys.Instance.ReqRankData(RankEnum.TYPE_COUNTRY_BOOK, country, null);
            EnterBorder(country);
        }
    }

    /// <summary>
    /// Enters the area a convene leads to. The border scene maps to 101; any other scene uses the
    /// convene's country map id, after a rank request for country 1.
    /// </summary>
    public void CoveneInDiffScene()
    {
        GameRoot.Instance.EnabelUIClick = false;
        if (GameState.GetGameType() != GameType.TYPE_RTPVP
            || !RealTimePVPSys.Instance.CheckIsCountryBorder())//两个玩法都是PVP 不用还原自己的状态
        {
            CAttributeDataMgr.AddSelfAttribute(true, false);
            HandleHPScale(CPlayer.GetSelf());
        }

        if (CoveneSys.Instance.GetCoveneDestScene() == SceneType.CountryBorder)
        {
            EnterBorder(101);
        }
        else
        {
            RankSys.Instance.ReqRankData(RankEnum.TYPE_COUNTRY_BOOK, 1, null);
            EnterBorder(CoveneSys.Instance.GetCoveneCountryMapID());
        }
    }

    /// <summary>
    /// Multiplies by 1000 so that EnterPortal's fallback branch divides the area back out, provided
    /// the product is not one of the portal ids EnterPortal tests first.
    /// </summary>
    public void EnterSceneWhenPvpNetConnected(int areaId = 101)
    {
        EnterPortal(areaId * 1000);
    }

    /// <summary>
    /// Opens the country revive window with an auto-revive countdown of 300 seconds, or the
    /// configured constant during the guard HP title, and grays the main camera at saturation 0.85.
    /// ActiveSelfAliveStatus and HandleAliveCallBack disable that gray effect again.
    /// </summary>
    public void ShowPVPAliveWindow()
    {
        if (CountryWarSys.Instance.CheckShowGuardHPTitle())
        {
            m_autoAliveTimeSecond.Value = ConstantsData_501314;
        }
        else
        {
            m_autoAliveTimeSecond.Value = 300;
        }
        var main = GameObject.FindGameObjectWithTag("MainCamera");
        if (main != null)
        {
            var gray = main.GetComponentInChildren<Camera>().gameObject.GetOrAddComponent<TortaDorGrayCamera>();
            gray.saturation = 0.85f;
            gray.enabled = true;
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true,
            0, "country_resurgence_ui_window");
    }

    /// <summary>
    /// Revive prompt for team fuben maps: a 10-second countdown whose text is refreshed every
    /// second and replaced at time-out. OK calls HandleSelfRevive(1, false), with the OK button
    /// grayed and auto-call flags set on the shared timed window.
    /// </summary>
    public void ShowRTTeamFubenAliveWindow()
    {
        m_autoAliveTimeSecond.Value = 10;
        var main = GameObject.FindGameObjectWithTag("MainCamera");
        if (main != null)
        {
            var gray = main.GetComponentInChildren<Camera>().gameObject.GetOrAddComponent<TortaDorGrayCamera>();
            gray.saturation = 0.85f;
            gray.enabled = true;
        }
        HandleTimeErrorWindow.m_countDown = 10;
        HandleTimeErrorWindow.m_contentStr = TextData.GetText(2001008, HandleTimeErrorWindow.m_countDown.ToString());
        HandleTimeErrorWindow.m_needGrayOkBtn = true;
        HandleTimeErrorWindow.m_autoCallOKFunc = true;
        HandleTimeErrorWindow.m_timePerSecCB = (p1, p2) =>
        {
            HandleTimeErrorWindow.m_contentStr = TextData.GetText(2001008, HandleTimeErrorWindow.m_countDown.ToString());
        };
        HandleTimeErrorWindow.m_timeOverCB = (p1, p2) =>
        {
            HandleTimeErrorWindow.m_contentStr = TextData.GetText(2001010);
        };
        HandleTimeErrorWindow.m_okCallBack = (p1, p2) =>
        {
            HandleSelfRevive(1, false);
        };
        HandleTimeErrorWindow.m_curWindowName = "RTTeamFubenAliveWindow";
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_time_ui_window, RessType.RT_CommonWindow,
            true, 0);
    }

    /// <summary>
    /// Counts down the in-flight entry timer using frame time and clears CurEnterAreaID once ten
    /// seconds have passed, so an unanswered entry stops blocking new ones.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        if (m_leftClearEnterAreaIDTime > 0)
        {
            m_leftClearEnterAreaIDTime -= Time.deltaTime;
            if (m_leftClearEnterAreaIDTime <= 0)
            {
                CurEnterAreaID = -1;
            }
        }
    }

    /// <summary>
    /// Seconds left before CurEnterAreaID is reset to -1; the setter arms it and SysUpdate counts
    /// it down.
    /// </summary>
    private float m_leftClearEnterAreaIDTime;

    /// <summary>
    /// Area whose entry is in flight, or -1; EnterBorder and EnterRealtimeTeamFuben refuse a second
    /// request for the same area.
    /// </summary>
    private int m_curEnterAreaID = -1;

    public int CurEnterAreaID
    {
        get { return m_curEnterAreaID; }
        // Any value other than -1 restarts the 10-second timer; setting -1 leaves the timer
        // running, and when it expires it simply writes -1 again.
        set
        {
            m_curEnterAreaID = value;
            if (m_curEnterAreaID != -1)
            {
                m_leftClearEnterAreaIDTime = 10.0f;
            }
        }
    }

    /// <summary>
    /// Asks the logic server where an area is hosted and, on reply, connects to it through
    /// StartBattle. It returns without sending for area 0, while the throttle runs, for the current
    /// area (when needCheckSameID is true) or for an area already in flight.
    /// </summary>
    public void EnterBorder(int areaId = 101, bool needCheckSameID = true)
    {
        if (areaId == 0
            || m_timeSec.Value > 0 || needCheckSameID && areaId == CountryMapID)
        {
            return;
        }
        if (CurEnterAreaID == areaId || needCheckSameID && areaId == CountryMapID)
        {
            return;
        }
        // Team fuben data is reset before each border request.
        RealTimeTeamFubenSys.Instance.ResetData();
        var package = new CSPackageBody();
        package.areaAddr = new CSAreaAddr();
        package.areaAddr.area_id = areaId;
        // The target, throttle and in-flight id are set before the send, so a second call in the
        // same second, or for the same area, is turned away.
        m_wantArea = areaId;
        m_timeSec.Value = 1;
        CurEnterAreaID = areaId;
        // The reply handler switches the PVP type back to country border and clears m_sendedReq; a
        // failure clears CurEnterAreaID so the area can be requested again.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_AREA_ADDR, package, (msg) =>
        {
            PVPTtype = RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder;
            m_sendedReq = -1;
            m_addr = msg.body.areaAddr;
            StartBattle(m_addr.ip, m_addr.port, areaId);
        }, () =>
        {
            CurEnterAreaID = -1;
        }, true, false, null, true);
        // Recorded so a reconnect during this request re-runs EnterBorder from
        // HandleReconnectSuccess.
        m_sendedReq = (int)CS_CMD.CS_LOGIC_CMD_AREA_ADDR;
    }

    /// <summary>
    /// Enters a team fuben server whose address is already known, skipping the address request; it
    /// uses the same area, throttle and in-flight guards as EnterBorder (the same-area check is not
    /// optional here).
    /// </summary>
    public void EnterRealtimeTeamFuben(string ip, double port, int areaId)
    {
        if (areaId == 0
           || m_timeSec.Value > 0 || areaId == CountryMapID)
        {
            return;
        }
        if (CurEnterAreaID == areaId || areaId == CountryMapID)
        {
            return;
        }
        // Coming from outside the country border, attributes are rebuilt and HP rescaled, as
        // EnterPortal does.
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            //以前不是country border 还原自己的状态
            CAttributeDataMgr.AddSelfAttribute(true, false);
            HandleHPScale(CPlayer.GetSelf());
        }
        m_isReturnLastScene = false;
        m_wantArea = areaId;
        PVPTtype = RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben;
        m_timeSec.Value = 1;
        CurEnterAreaID = areaId;
        // The port arrives as a double and is truncated to int inside QuitAndNewConnect.
        QuitAndNewConnect(ip, port);
    }

    /// <summary>
    /// Drops the current PVP connection and opens one to the given address. On a successful
    /// connect, sending is blocked before EnterBattle so nothing else is sent before the enter
    /// request; SetOtherSysWhenEnter unblocks it. The second callback registers the PVP message
    /// handlers.
    /// </summary>
    private void QuitAndNewConnect(string ip, double port)
    {
        m_sendedReq = -1;
        RealTimePVPSys.Instance.CloseConnect();
        RealTimePVPSys.Instance.CreateConnect(ip, (int)port, (isConnected) =>
        {
            if (isConnected)
            {
                RealTimePVPSys.Instance.m_canSendMsg = false;
                EnterBattle();
            }
        }, () => { RegPvpNetMsg(); });
    }

    /// <summary>
    /// Chooses how to reach the new server. Inside the country border a live connection is quit
    /// first and reconnection follows whether the quit succeeds or fails; outside it an existing
    /// connection is reused as is.
    /// </summary>
    private void StartBattle(string ip, double port, int areaId = 101)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            //如果已经连接上了，就先发IS_CHANLLENGE_QUIT退出原服务器  然后再请求进入新服务器
            if (RealTimePVPSys.Instance.CheckIsConnected())
            {
                RealTimePVPSys.Instance.SendPVPQuit(() =>
                {
                    QuitAndNewConnect(ip, port);
                }, (msg) =>
                {
                    QuitAndNewConnect(ip, port);
                });
                // Recorded so a reconnect during the quit re-runs EnterBorder from
                // HandleReconnectSuccess.
                m_sendedReq = (int)CS_CMD.CS_CHANLLENGE_QUIT;
            }
            else
            {
                QuitAndNewConnect(ip, port);
            }
        }
        else
        {
            if (RealTimePVPSys.Instance.CheckIsConnected())
            {
                //避免再次发生关闭Socket的异常
                RealTimePVPSys.Instance.m_canSendMsg = false;
                EnterBattle();
                RegPvpNetMsg();
            }
            else
            {
                RealTimePVPSys.Instance.CreateConnect(ip, (int)port, (isConnected) =>
                {
                    if (isConnected)
                    {
                        RealTimePVPSys.Instance.m_canSendMsg = false;
                        EnterBattle();
                    }
                }, () => { RegPvpNetMsg(); });
            }
        }
    }

    #endregion

    #region  CallBack

    /// <summary>
    /// Push for units entering view; only the country border and team fuben types act on it.
    /// Players are loaded one by one, then monster and area-boss systems get the same message.
    /// </summary>
    protected override void HandleOhterEnter(SCPackage msg)
    {
        if (PVPTtype == RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder
            || PVPTtype == RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben)
        {
            if (msg.body != null && msg.body.battleEnterPush != null)
            {
                for (int i = 0; msg.body.battleEnterPush.units != null && i < msg.body.battleEnterPush.units.Count; i++)
                {
                    var detail = msg.body.battleEnterPush.units[i];
                    LoadPlayerInfo(detail);
                }
            }
            RealTimeMonsterSys.Instance.HandleMonsterEnter(msg);
            AreaBossSys.Instance.AreaBossEnterPush(msg);
        }
    }


    /// <summary>
    /// Adds or refreshes another player who entered view. A new player is queued for preloading,
    /// and an existing one is updated and set to loading level 15. Either way the player leaves the
    /// death list and is marked as not leaving.
    /// </summary>
    public void LoadPlayerInfo(UnitDetailInfo item)
    {
        CRTPVPPlayerData rtpd = null;
        int bornId = GetOtherBorthID(item.model.country);
        if (!RealTimePVPSys.Instance.m_data.CheckHasPlayer(item.rid))
        {
            rtpd = RealTimePVPSys.Instance.m_data.AddPlayer(item.rid, item.model, item.areaInfo, item.model.country,
                bornId, 1, item.status, item.zname, item.max_hp, item.hp, item.pos, item.hide_time, item.is_ready);
            rtpd.m_isResourceLoaded = false;
            RealTimePVPSys.Instance.SetPlayerFXControllerFlag(rtpd);
            // The area at queue time is captured so a load that finishes after the player changed
            // area is ignored.
            var bornCountryMapID = CountryMapID; //出生时的地图山岗统一标识

            CPreloadSys.Instance.AddRTPVPLoadItem(rtpd, () =>
            {
                if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    if (bornCountryMapID == CountryMapID)
                    {
                        // When the load finishes in the same area, the model is set to loading
                        // level 15 and the player's head label is destroyed.
                        RealTimePVPSys.Instance.m_data.UpdatePlayerModel(rtpd.m_rid, 15);
                        RealTimePVPSys.Instance.m_headLabelObjectMgr.DestroyObject(item.rid);
                    }
                }
            });
        }
        else
        {
            rtpd = RealTimePVPSys.Instance.m_data.GetPlayerByRid(item.rid);
            rtpd.UpdateData(item.basicInfo, item.detailInfo, item.status);
            rtpd.UpdateDataByData(item);
            rtpd.m_createLoadingController.SetLoadingLevel(15);
        }
        RemoveDeathPeople(item.rid);
        rtpd.m_createLoadingController.SetIsLeave(false);
    }

    /// <summary>
    /// Builds the spawn position sent with the enter request. An active convene wins and is
    /// consumed by SetCovened; a return trip from one of the listed country scenes then tries the
    /// saved PlayerPrefs position; otherwise the map item whose id equals m_borthID in the target
    /// map is used. Returns null when the map or item is not found, which makes EnterBattle give
    /// up.
    /// </summary>
    private Possition GetBorthPossition()
    {
		if (null != CoveneSys.Instance && CoveneSys.Instance.IsCovening())
		{
			Vector3 pos = CoveneSys.Instance.GetCoveneDestPos();
			CoveneSys.Instance.SetCovened();
			return new tortador.Possition() { x = pos.x, y = pos.y, z = pos.z, isSafe = 1, dir = 10 };
		}
        if (m_isReturnLastScene)
        {
            if (SceneManager.Instance.m_lastSceneType == SceneType.CountryWangCheng ||
                SceneManager.Instance.m_lastSceneType == SceneType.CountryEnemyWangCheng ||
                SceneManager.Instance.m_lastSceneType == SceneType.CountryBorder ||
                SceneManager.Instance.m_lastSceneType == SceneType.CountryMonsterMap ||
                SceneManager.Instance.m_lastSceneType == SceneType.CountryEnumyMonsterMap||
				SceneManager.Instance.m_lastSceneType == SceneType.CountryNanTianMen)
            {

                // Keys combine the account UID, an axis tag and the scene name, so each account
                // keeps one saved spot per scene.
                string sceneName = SceneManager.Instance.GetSceneName(SceneManager.Instance.m_lastSceneType);
                string mUid = CAccMgr.Instance.UID.ToString();
                string savePosKeyX = mUid + "startposx" + sceneName;
                string savePosKeyY = mUid + "startposy" + sceneName;
                string savePosKeyZ = mUid + "startposz" + sceneName;
                string saveDirKey = mUid + "startdir" + sceneName;
                var posX = PlayerPrefs.GetFloat(savePosKeyX);
                var posY = PlayerPrefs.GetFloat(savePosKeyY);
                var posZ = PlayerPrefs.GetFloat(savePosKeyZ);
                var dir = PlayerPrefs.GetInt(saveDirKey);
                // PlayerPrefs.GetFloat returns 0 for missing keys, so a saved position of exactly
                // (0,0,0) counts as none and the map's born point is used instead.
                if (!posX.Equals(0f) || !posY.Equals(0f) || !posZ.Equals(0f))
                {
                    return new Possition()
                    {
                        x = posX,
                        y = posY,
                        z = posZ,
                        isSafe = 1,
                        dir = dir
                    };
                }
            }
        }
        // The map is resolved from the current PVP type and the target area, not the current one.
        var reqMap = LoadingState.GetReqMapByName(RealTimePVPSys.Instance.m_data.GetMapNameByType(PVPTtype, m_wantArea));
        if (reqMap == null)
        {
            return null;
        }

        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            if (reqMap.m_mapItemList[i].m_id == m_borthID)
            {
                ReqMapItem mapItem = reqMap.m_mapItemList[i];
                Possition pos = new Possition();
                if (IsCountryTransfer)
                {
                    pos.x = CountryWarBornPos.x;// 国战出生点坐标
                    pos.y = CountryWarBornPos.y;
                    pos.z = CountryWarBornPos.z;
                }
                else
                {
                    pos.x = mapItem.m_position.x;
                    pos.y = mapItem.m_position.y;
                    pos.z = mapItem.m_position.z;
                }

                pos.isSafe = 1;
                // The facing comes from the map item's rotation even when the position comes from
                // CountryWarBornPos.
                pos.dir = CRealTimePVPMove.GetDirectionByEulers(new Vector3(mapItem.m_rotation.x, mapItem.m_rotation.y, mapItem.m_rotation.z));
                return pos;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds the same per-UID, per-scene PlayerPrefs keys as GetBorthPossition for the last scene
    /// type and reads the saved position and direction.
    /// </summary>
    public void SyncSelfPosForce()
    {
        string sceneName = SceneManager.Instance.GetSceneName(SceneManager.Instance.m_lastSceneType);
        string mUid = CAccMgr.Instance.UID.ToString();
        string savePosKeyX = mUid + "startposx" + sceneName;
        string savePosKeyY = mUid + "startposy" + sceneName;
        string savePosKeyZ = mUid + "startposz" + sceneName;
        string saveDirKey = mUid + "startdir" + sceneName;
        var posX = PlayerPrefs.GetFloat(savePosKeyX);
        var posY = PlayerPrefs.GetFloat(savePosKeyY);
        var posZ = PlayerPrefs.GetFloat(savePosKeyZ);
        var dir = PlayerPrefs.GetInt(saveDirKey);
    }

    /// <summary>
    /// Applies the configured total scale to max HP and then sets current HP to the new maximum, so
    /// the player leaves this call at full HP.
    /// </summary>
    protected override void HandleHPScale(CreatureData cdata)
    {
        cdata.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale,
            ConstantsData.GetValue(501079));
        cdata.m_currentHP = (long)cdata.m_maxHP;
    }

    /// <summary>
    /// After a reconnect that lands in a different area, the target is set to that area, the
    /// real-time player data is cleared, and the enter request is resent over the existing
    /// connection.
    /// </summary>
    public void OnReConnectEnterBattle(int countryID)
    {
        if (countryID != CountryMapID)
        {
            m_wantArea = countryID;
            RealTimePVPSys.Instance.m_data.Reset();
            EnterBattle();
        }
    }

    /// <summary>
    /// Sends the area-enter request for m_wantArea. GoToArea runs first, while CountryMapID still
    /// holds the area being left, so that m_borthID is chosen before GetBorthPossition looks it up.
    /// </summary>
    protected override void EnterBattle()
    {
        GoToArea(m_wantArea);
        var pos = GetBorthPossition();
        if (pos == null)
        {
            return;
        }
        SendReadyAfterEnter = false;
        CSPackageBody package = PrepareEnterData(pos);
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_ENTER, package, (msg) =>
        {
            m_sendedReq = -1;
            if (msg.body != null && msg.body.battleEnter != null)
            {
                // The target becomes the current area only once the server confirms entry;
                // CurEnterAreaID is then cleared.
                CountryMapID = m_wantArea;
                CurEnterAreaID = -1;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_npc_ui_window, false, 0);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_tip_ui_window, false, 0);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_ui_window, RessType.RT_FightWindow, false, 2);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window, RessType.RT_CommonWindow, false, 2);//跨服通信界面
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.new_wabao_ui_window, false, 0);
                // Order on success: close transfer-related windows, register self, create the
                // players in view, choose team fuben or border mode, start the other systems, then
                // load revive counts and team fuben data.
                SetSelfStatus(pos, true, true);
                CreatePlayersInView(msg);
                var enterMode = RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder;
                if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
                {
                    enterMode = RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.troops_ui_window, false, 0);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_map_render_texture_ui_window, false, 0);
                }
                SetOtherSysWhenEnter(enterMode);

                HandleInitAliveMsg(msg.body);

                //RTTF网络内容
                RealTimeTeamFubenSys.Instance.EnterServeInfoPush(msg);
            }
        }, (msg) =>
        {
            // A failed enter clears CurEnterAreaID so the area can be retried.
            CurEnterAreaID = -1;
        }, null, true, true);
    }

    /// <summary>
    /// Fills the enter request. The sub-role card team, if present, is made current before the area
    /// object is read from the local player. Current HP is cast to int, and max HP is taken from
    /// the real-time controller's creature when one exists.
    /// </summary>
    private CSPackageBody PrepareEnterData(Possition pos)
    {
        var package = new CSPackageBody();
        package.areaEnter = new CSAreaEnter();
		if (CCardSys.Instance.m_cardTeamList.ContainsKey(CRoleCardData.CardTeamSubRole))
		{
			CCardSys.Instance.UpdateCurrentFightCard(CCardSys.Instance.m_cardTeamList[CRoleCardData.CardTeamSubRole]);
		}
        var sendByAttrSys = CPlayer.GetSelf();

        package.areaEnter.areaInfo = sendByAttrSys.GetAreaObject();
        package.areaEnter.cur_hp = (int)package.areaEnter.areaInfo.m_currentHP;

        var playerController = RealTimePVPSys.Instance.m_playerController;
        if (playerController != null)
        {
            package.areaEnter.areaInfo.m_maxHP = playerController.m_creature.m_creatureData.m_maxHP;
        }
        
        package.areaEnter.pos = pos;
        package.areaEnter.aid = m_wantArea;
        return package;
    }

    /// <summary>
    /// Registers everyone listed in an enter reply. With isCreateImmediately (used by
    /// ReEnterBattle) the existing players, king statues, real-time monsters and other pets are
    /// cleared first, and the objects are created at once; otherwise the monster and area-boss data
    /// are only stored.
    /// </summary>
    public void CreatePlayersInView(SCPackage msg, bool isCreateImmediately = false)
    {
        if (RealTimePVPSys.Instance == null || RealTimePVPSys.Instance.m_data == null)
        {
            return;
        }
        if (isCreateImmediately)
        {
            RealTimePVPSys.Instance.m_data.ClearAllPlayer();
            KingStatueSys.Instance.m_kingStatueMgr.ClearAllKingStatue();
            if (RealTimeMonsterSys.Instance.CurWorkMgr != null)
            {
                RealTimeMonsterSys.Instance.CurWorkMgr.ClearObjects();
            }
			if (PetSys.Instance != null)
			{
				PetSys.Instance.ClearOtherPets();
			}
        }

        for (int i = 0; msg.body.battleEnter != null && msg.body.battleEnter.units != null && i < msg.body.battleEnter.units.Count; i++)
        {
            var item = msg.body.battleEnter.units[i];
            int borthId = GetOtherBorthID(item.model.country);
            // The local player's own entry is skipped here; SetSelfStatus adds self separately.
            if (CAccMgr.Instance.RID == item.rid)
            {
                borthId = m_borthID;
            }
            else
            {
                CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.AddPlayer(item.rid, item.model, item.areaInfo, item.model.country,
                                               borthId, 1, item.status, item.zname, item.max_hp, item.hp, item.pos, item.hide_time, item.is_ready);
                RealTimePVPSys.Instance.SetPlayerFXControllerFlag(data);
            }
        }

        if (msg.body.kingStatueEnter != null)
        {
            KingStatueSys.Instance.AddKingStatue(msg.body.kingStatueEnter.units, msg.body.kingStatueEnter.hp);
        }

        RealTimeMonsterSys.Instance.EnterRTMonsterInfo = msg.body.areaRTmonsterInfo;
        RealTimeMonsterSys.Instance.EnterAreaBossInfo = msg.body.areaBossEnter;
        AreaBossSys.Instance.RegisterNetPush();
        if (isCreateImmediately)
        {
            Instance.InitOtherPlayer();
            KingStatueSys.Instance.CreatureKingStatue_FromSvr();
            RealTimeMonsterSys.Instance.CreateObjects_FromServer(msg.body.areaRTmonsterInfo);
            RealTimeMonsterSys.Instance.CreateAreaBossFromSvr(msg.body.areaBossEnter);
        }
    }

    /// <summary>
    /// Registers or refreshes the local player. On first entry buffs are cleared and self is added
    /// with the own country and current born id; attributes are rebuilt, and when needResetSafe is
    /// set the safe state is turned off with -1.
    /// </summary>
    private void SetSelfStatus(Possition pos, bool isFirstEtner = true, bool needResetSafe = true)
    {
        if (isFirstEtner)
        {
            CBuffSys.Instance.ClearBuff(false);
            RealTimePVPSys.Instance.m_data.AddSelf(CCountrySys.Instance.m_countryInfo.m_country, m_borthID,
                new List<BattleStatus>(), "", pos);
        }
        CAttributeDataMgr.AddSelfAttribute(false, isFirstEtner);
        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        if (playerData != null & needResetSafe)
        {
            playerData.SetSafe(false, -1);
        }
    }

    /// <summary>
    /// Finishes entering an area: re-enables PVP sending, starts the PVP round, registers several
    /// systems' net pushes and switches the scene. On a first trip into areas 1 to 3 the city
    /// animation plays, the scene change waits 5 seconds and the server flag is set to "True".
    /// </summary>
    private void SetOtherSysWhenEnter(RealTimePVPSys.EnumRTPVPType rtType)
    {
        RealTimePVPSys.Instance.m_canSendMsg = true;
        RealTimePVPSys.Instance.StartNewPVP(rtType, (cdata) =>
        {

        }, () => { });
        CountryWarSys.Instance.RegsiterPVPNetPush();
        KingStatueSys.Instance.RegsiterPVPNetPush();
        PetSys.Instance.RegisterNetPush();
        RealTimeTeamFubenSys.Instance.RegisterPVPNetPush();
        SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1.0f);
        LoadingState.IsNeedStopBg = true;
        if (CheckPlayHuoGuaShanToWangChengAnim())
        {
            SceneManager.Instance.PlayToWangChengAnim();
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
                EventSys.Instance.AddEvent(EEventType.ChangeGameStateForce, JalvoLiaStateType.GameState,
                    RealTimePVPSys.Instance.m_data.GetMapNameByType(rtType, CountryMapID));
            }, 5.0f);
            SetHasPlayHuaGuaShanToWangChengAnimServerData("True");
        }
        else
        {
            EventSys.Instance.AddEvent(EEventType.SelfLeaveScene);
            EventSys.Instance.AddEvent(EEventType.ChangeGameStateForce, JalvoLiaStateType.GameState,
                RealTimePVPSys.Instance.m_data.GetMapNameByType(rtType, CountryMapID));
        }
        if (rtType == RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder)
        {
            DataEyeSys.Instance.DataEyeLevelComplete(LevelType.CountryBorder, 10601);
        }
        else if (rtType == RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben)
        {
            //实时组队fuben
            DataEyeSys.Instance.DataEyeLevelComplete(LevelType.RealTimeTeamFuben, 10601);
        }

        // From here this instance serves as the shared multiplayer PVP system.
        MultiPlayerPVPBaseSys.Instance = this;
        RealTimePVPSys.Instance.ReqSingleChallengeWarInfo(true);

		if (null != CoveneSys.Instance)
		{
			CoveneSys.Instance.ShowCoveneDoor();
		}
    }

    /// <summary>
    /// Reads revive counts from an enter reply; with no areaEnter block the counters keep their
    /// values.
    /// </summary>
    public void HandleInitAliveMsg(SCPackageBody body)
    {
        if (body.areaEnter == null)
        {
            return;
        }
        m_freeDaimondAlive = body.areaEnter.perfect_relive;
        m_totalAliveTime = body.areaEnter.total_relive_times;
        // The first entry of each type is used; a type missing from relive_times leaves its
        // counter unchanged.
        var diamond = body.areaEnter.relive_times.Find((areaTime) =>
        {
            if (areaTime.type == (int) ReliveType.ERT_INGAME_DIAMOND)
                return true;
            return false;
        });
        if (diamond != null)
        {
            m_diamondAlive = diamond.times;
        }
        diamond = body.areaEnter.relive_times.Find((areaTime) =>
        {
            if (areaTime.type == (int)ReliveType.ERT_INGAME_BUY)
                return true;
            return false;
        });
        if (diamond != null)
        {
            m_moneyAlive = diamond.times;
        }
    }

    private int m_freeDaimondAlive = 0;
    private int m_diamondAlive = 0;
    private int m_moneyAlive = 0;
    private int m_totalAliveTime = 0;

    private int m_stealthTime = 0;
    /// <summary>
    /// Each read refreshes the cached value from the pack's count of the configured stealth item,
    /// so a value written through the setter lasts only until the next read.
    /// </summary>
    public int StealthTime
    {
        get
        {
            var itemId = (int)ConstantsData.GetValue(EnumConstants.CountryStealthID);
            m_stealthTime = PackSys.CreateInstance().GetItemByID(itemId).num;
            return m_stealthTime;
        }
        set
        {
            m_stealthTime = value;
        }
    }

    /// <summary>
    /// Countdown shown by the revive window; the getter truncates the TimeCount value to whole
    /// seconds.
    /// </summary>
    public int AutoAliveTimeSecond
    {
        get
        {
            return (int) m_autoAliveTimeSecond.Value;
        }
        set
        {
            m_autoAliveTimeSecond.Value = value;
        }
    }

    private TimeCount m_autoAliveTimeSecond = new TimeCount();

    /// <summary>
    /// Cycle length for IsStrongAlive, read once from constants.
    /// </summary>
    private int ConstantsData_501092 = (int)ConstantsData.GetValue(501092);

    /// <summary>
    /// True when the next revive is a multiple of the cycle: with a cycle of 5, 4 revives so far
    /// gives 5 % 5 == 0 and true, while 5 revives gives 6 and false. The second test excludes a
    /// count of -1.
    /// </summary>
    public bool IsStrongAlive
    {
        get
        {
            return (m_totalAliveTime + 1) % ConstantsData_501092 == 0 && (m_totalAliveTime + 1) != 0;
        }
    }

    /// <summary>
    /// Camera point id chosen by GoToArea and exposed through GetCameraID.
    /// </summary>
    private int m_cameraID = 0;
    /// <summary>
    /// Born point id chosen by GoToArea; GetBorthPossition matches map items against it and
    /// SetSelfStatus registers self with it.
    /// </summary>
    private int m_borthID = 0;

    public int DiamondFreeAliveTime
    {
        get { return m_freeDaimondAlive; }
    }

    public int DiamondAliveTime
    {
        get { return m_diamondAlive; }
    }

    public int MoneyDiamondTime
    {
        get { return m_moneyAlive; }
    }

    /// <summary>
    /// Handles a free revive in the country border type: paid revive counts and the total are
    /// reset, auto goal movement stops, and the player is moved to a revive point.
    /// </summary>
    private void HandleFreeAlive()
    {
        if (PVPTtype == RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder)
        {
            m_moneyAlive = 0;
            m_diamondAlive = 0;
            m_totalAliveTime = 0;
            EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
            TransferToAlivePos(false);
        }
    }

    /// <summary>
    /// Same reset as a free revive, but without the PVP type check, and the move uses the reconnect
    /// entry path.
    /// </summary>
    public void HandleFreeAliveWhenNetReconnect()
    {
        m_moneyAlive = 0;
        m_diamondAlive = 0;
        m_totalAliveTime = 0;
        EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
        TransferToAlivePos(true);
    }

    /// <summary>
    /// Applies a revive result: bumps the counter for the revive type, takes the server's total
    /// when a relive message is given, and runs the base handling. Auto-fight is restored if it was
    /// on before death and the revive was not stealth and not free (or the player is in a team
    /// fuben). Finally monster HP bars are hidden and the gray camera is turned off.
    /// </summary>
    protected override void HandleAliveCallBack(int type, bool isStealth = false, SCBattleRelive reliveMsg = null)
    {
        
        if (type == (int)ReliveType.ERT_OUT_FREE)
        {
            HandleFreeAlive();
        }
        else if (type == (int)ReliveType.ERT_INGAME_BUY)
        {
            m_moneyAlive++;
        }
        else if (type == (int)ReliveType.ERT_INGAME_DIAMOND)
        {
            m_diamondAlive++;
        }
        else if (type == (int)ReliveType.ERT_OUT_DIAMOND)
        {
            m_freeDaimondAlive++;
        }
        if (reliveMsg != null)
        {
            m_totalAliveTime = reliveMsg.total_relive_times;
        }

        base.HandleAliveCallBack(type, isStealth);
        if ((type != (int)ReliveType.ERT_OUT_FREE )|| RealTimePVPSys.Instance.CheckIsTeamFuben())
        {
            if (TargetSelectSys.DeathBeforeAutoStatus && !isStealth)
            {
                TargetSelectSys.DeathBeforeAutoStatus = false;
                EventSys.Instance.AddEventNow(EEventType.CountryBoardAutoFight, true);
            }
        }
        EventSys.Instance.AddEvent(EEventType.RTMonsterHPHide);

        var main = GameObject.FindGameObjectWithTag("MainCamera");
        if (main != null)
        {
            var gray = main.GetComponentInChildren<TortaDorGrayCamera>();
            if (gray != null)
            {
                gray.enabled = false;
            }
        }
    }

    /// <summary>
    /// Picks where a revived player reappears. During the guard HP title, a country-war revive spot
    /// wins if one is required; otherwise the player stays in place in their own country or goes to
    /// the attack or defend born point. Outside that, a player outside their own country is sent
    /// home through area 0.
    /// </summary>
    private void TransferToAlivePos(bool isPvpNetConnected = false)
    {
        var selfRtPlayer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        if (CountryWarSys.Instance.CheckShowGuardHPTitle() && selfRtPlayer != null)
        {
            bool needTransferS;
            Vector3 alivePos = CountryWarSys.Instance.GetSelfAlivePos(out needTransferS);
            if (needTransferS)
            {
                selfRtPlayer.Transfer(alivePos);
                return;
            }

            if (CountryMapID == CCountrySys.Instance.m_countryInfo.m_country)
            {
                selfRtPlayer.Transfer();
            }
            else
            {
                selfRtPlayer.Transfer(CountryWarSys.Instance.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack ?
                    CountryWarSys.Instance.ATTACK_BORN_POS : CountryWarSys.Instance.DEFEND_BORN_POS);
            }
        }
        else
        {
            if (CountryMapID == CCountrySys.Instance.m_countryInfo.m_country)
            {
                if (selfRtPlayer != null)
                {
                    selfRtPlayer.Transfer();
                }
                return;
            }
            else
            {
                // GoToArea(0) resets CountryMapID so the home entry is not refused as the same
                // area. Both branches end up requesting portal country*1000, since
                // EnterSceneWhenPvpNetConnected also multiplies by 1000.
                GoToArea(0);
                if (isPvpNetConnected == false)
                {
                    EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000);
                }
                else
                {
                    EnterSceneWhenPvpNetConnected(CCountrySys.Instance.m_countryInfo.m_country);
                }
            }
        }
    }

    /// <summary>
    /// Sets m_cameraID and m_borthID for a move from the current area to wantAreaID. Branches
    /// depend first on where the player is (main city, border, 102, own country, country transfer,
    /// monster map) and then on the target. Returns false without changes when the target is the
    /// current area.
    /// </summary>
    private bool GoToArea(int wantAreaID)
    {
        if (wantAreaID == CountryMapID)
        {
            return false;
        }
        // Area 0 resets the ids and CountryMapID, and then falls into the main-city branch below,
        // so the born id ends as MainCityMyCityBorthPoint rather than 0.
        if (wantAreaID == 0)
        {
            CountryMapID = 0;
            m_cameraID = 0;
            m_borthID = 0;
        }

        if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
        {
            // Random.Range with int bounds excludes the upper bound, so one of indices 0 to 3 is
            // picked.
            var randomIndex = UnityEngine.Random.Range(0, 4);
            m_borthID = CountryPointEnum.TeamFuben_BorthPoint[randomIndex];
            return true;
        }
        if (CountryMapID == 0)
        {
            m_cameraID = CountryPointEnum.MainCityOtherMapCameraPoint;
            m_borthID = CountryPointEnum.MainCityMyCityBorthPoint;
            if (wantAreaID == 101)
            {
                // Country points are country*1000 plus an offset: country 2 gives 2000 plus the
                // offset.
                m_cameraID = CCountrySys.Instance.m_countryInfo.m_country * 1000 + CountryPointEnum.MainCityOwnerCityCameraID;
                m_borthID = CCountrySys.Instance.m_countryInfo.m_country * 1000 + CountryPointEnum.MainCityOwnCityBorthID;
            }
            else if (wantAreaID == 102)// 主城进入南天门传送点
            {
                m_cameraID = CountryPointEnum.NanTianMenMyCityCameraID;
                m_borthID = CountryPointEnum.NanTianMenMyCityBorthID;
            }
            else if (IsMapBelongsToMonsterMap(wantAreaID))
            {
                m_cameraID = CountryPointEnum.MonsterMapMyCameraID;
                m_borthID = CountryPointEnum.MonsterMapMyBorthID;
            }
        }
        else if (true == IsInBorder)
        {
            if (true == IsCountryTransfer && CountryWarSys.CountryWarGroup.Defend == CountryWarSys.Instance.SelfCountryGroup)
            {
                m_borthID = CountryPointEnum.OtherCityMyCityBorthPoint;
            }
            else
            {
                m_borthID = CountryPointEnum.BorderMyBorthID;
            }
            if (wantAreaID != CCountrySys.Instance.m_countryInfo.m_country)
            {
                m_cameraID = CountryPointEnum.BorderOtherCityCameraID;
            }
            else
            {
                m_cameraID = CountryPointEnum.OtherCityMyCityCameraPoint;
            }
        }
        else if ( true == IsInNanTianMen)
        {
            if (true == IsCountryTransfer)
            {
                if (CountryWarSys.CountryWarGroup.Defend == CountryWarSys.Instance.SelfCountryGroup)
                {
                    m_borthID = CountryPointEnum.OtherCityMyCityBorthPoint;
                }
                else
                {
                    m_borthID = CountryPointEnum.BorderMyBorthID;
                }
                if (wantAreaID != CCountrySys.Instance.m_countryInfo.m_country)
                {
                    m_cameraID = CountryPointEnum.BorderOtherCityCameraID;
                }
                else
                {
                    m_cameraID = CountryPointEnum.OtherCityMyCityCameraPoint;
                }
            }
            else if ( wantAreaID == 102 )
            {
                m_cameraID = 7002;
                m_borthID = 7001;
            }
            else if ( wantAreaID == CCountrySys.Instance.m_countryInfo.m_country )
            {
                m_borthID = CountryPointEnum.OtherCityMyCityBorthPoint;
                m_cameraID = CountryPointEnum.OtherCityMyCityCameraPoint;
            }
            else
            {
                m_borthID = CountryPointEnum.BorderMyBorthID;
                m_cameraID = CountryPointEnum.BorderOtherCityCameraID;
            }
        }
        else if (IsInMyCity)
        {
            if (wantAreaID == 0)
            {
                m_borthID = 0;
                m_cameraID = 0;
            }
            else if (wantAreaID == 102)// 从王城传送到南天门
            {
                m_cameraID = 7002;
                m_borthID = 7001;
            }
            else if (IsCountryTransfer && wantAreaID != CCountrySys.Instance.m_countryInfo.m_country &&
                     wantAreaID != CCountrySys.CountryBorderMap)
            {
                m_cameraID = CountryPointEnum.BorderOtherCityCameraID;
                m_borthID = CountryPointEnum.OtherCityMyCityBorthPoint;
            }
            else if (IsMapBelongsToMonsterMap(wantAreaID))
            {
                m_cameraID = CountryPointEnum.MonsterMapMyCameraID;
                m_borthID = CountryPointEnum.MonsterMapMyBorthID;
            }
            else
            {
                m_cameraID = CCountrySys.Instance.m_countryInfo.m_country * 1000 + CountryPointEnum.MainCityOwnerCityCameraID;
                m_borthID = CCountrySys.Instance.m_countryInfo.m_country * 1000 + CountryPointEnum.MainCityOwnCityBorthID;
            }
        }
        else if (IsCountryTransfer)
        {
            if (CountryWarSys.CountryWarGroup.Defend == CountryWarSys.Instance.SelfCountryGroup)
            {
                m_borthID = CountryPointEnum.OtherCityMyCityBorthPoint;
            }
            else
            {
                m_borthID = CountryPointEnum.BorderMyBorthID;
            }
            if (wantAreaID != CCountrySys.Instance.m_countryInfo.m_country)
            {
                m_cameraID = CountryPointEnum.BorderOtherCityCameraID;
            }
            else
            {
                m_cameraID = CountryPointEnum.OtherCityMyCityCameraPoint;
            }
        }
        else if (IsInMonsterMap)
		{
			if (IsCountryTransfer)
			{
				if (CountryWarSys.CountryWarGroup.Defend == CountryWarSys.Instance.SelfCountryGroup)
				{
					m_borthID = CountryPointEnum.OtherCityMyCityBorthPoint;
				}
				else
				{
					m_borthID = CountryPointEnum.BorderMyBorthID;
				}
				if (wantAreaID != CCountrySys.Instance.m_countryInfo.m_country)
				{
					m_cameraID = CountryPointEnum.BorderOtherCityCameraID;
				}
				else
				{
					m_cameraID = CountryPointEnum.OtherCityMyCityCameraPoint;
				}
			}
			else if (IsMapBelongsToMonsterMap(wantAreaID))
            {
                m_cameraID = CountryPointEnum.MonsterMapMyCameraID;
                m_borthID = CountryPointEnum.MonsterMapMyBorthID;
            }
            else
            {
                m_borthID = CountryPointEnum.MainCity4005;
                // Leaving a monster map for a normal area uses the MainCity4005 born point, with
                // the own-city camera when the map matches the player's country (map 12 with
                // country 2).
                if (CountryMapID - 10 == CCountrySys.Instance.m_countryInfo.m_country)
                {
                    m_cameraID = CountryPointEnum.OtherCityMyCityCameraPoint;
                }
                else
                {
                    m_cameraID = CountryPointEnum.BorderOtherCityCameraID;
                }
            }
        }
        else if (IsMapBelongsToMonsterMap(wantAreaID))
        {
            m_cameraID = CountryPointEnum.MonsterMapMyCameraID;
            m_borthID = CountryPointEnum.MonsterMapMyBorthID;
        }
        else
        {
            m_cameraID = CCountrySys.Instance.m_countryInfo.m_country * 1000 + CountryPointEnum.MainCityOwnerCityCameraID;
            // The fallback takes the camera from the player's own country but the born point from
            // the area being left: leaving area 3 gives 3000 plus the offset.
            m_borthID = CountryMapID * 1000 + CountryPointEnum.MainCityOwnCityBorthID;
        }
        return true;
    }

    /// <summary>
    /// Born point for another player from the given country, based on where the local player is.
    /// The checks run in order: team fuben random, monster map, area 102, enemy area, own country,
    /// then the country's own city point.
    /// </summary>
    public int GetOtherBorthID(int CountryId)
    {
        if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
        {
            var randomIndex = UnityEngine.Random.Range(0, 4);
            return CountryPointEnum.TeamFuben_BorthPoint[randomIndex];
        }
        if (IsInMonsterMap)
        {
            return CountryPointEnum.MonsterMapMyBorthID;
        }
		if ( IsInNanTianMen )
		{
			return CountryPointEnum.NanTianMenMyBorthID;
		}
        if (IsInEnemyCity && CountryId != CountryMapID)
        {
            return CountryPointEnum.BorderMyBorthID;
        }
        else if (IsInEnemyCity)
        {
            return CountryPointEnum.OtherCityMyCityBorthPoint;
        }
        else if (IsInMyCity)//本国王城
        {
            if (CountryMapID == CountryId)
            {
                return CountryPointEnum.OtherCityMyCityBorthPoint;
            }
            else
            {
                return CountryPointEnum.BorderMyBorthID;
            }
        }
        return CountryId * 1000 + CountryPointEnum.MainCityOwnCityBorthID;
    }

    public int GetCameraID()
    {
        return m_cameraID;
    }

    public int GetBorthID()
    {
        return m_borthID;
    }

    /// <summary>
    /// Quits the PVP server and, once the quit succeeds, returns to the main city.
    /// </summary>
    protected override void ExiteGame()
    {
        RealTimePVPSys.Instance.SendPVPQuit(() =>
        {
            EnterMainCity();
        });
    }

    /// <summary>
    /// Leaves the PVP server before entering a fuben, only when in the real-time PVP state; the
    /// connection closes after the quit succeeds.
    /// </summary>
    public void ExiteGameToFuBen()
    {
        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return;
        }
        RealTimePVPSys.Instance.SendPVPQuit(() =>
        {
            RealTimePVPSys.Instance.CloseConnect();
        });
    }

    /// <summary>
    /// Stops auto movement and closes the PVP connection before the leave event and the main-city
    /// scene load; the PVP HP scale is applied at the end, leaving HP full.
    /// </summary>
    private void EnterMainCity()
    {
        EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
        RealTimePVPSys.Instance.CloseConnect();
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.SelfLeaveScene);
        SceneManager.Instance.Enter(SceneType.MainCity);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_ui_window, RessType.RT_FightWindow, false, 2);
        HandleHPScale(CPlayer.GetSelf());
    }

    /// <summary>
    /// Latest border kill message; ResetKillInfo clears it and the next kill push replaces it.
    /// </summary>
    private SCAreaKill killInfo = new SCAreaKill();

    public void ResetKillInfo()
    {
        killInfo = null;
    }

    /// <summary>
    /// Handles a border kill push. The combo popup shows when the local player killed or assisted,
    /// the victim goes on the death list, and a chat notice goes to the killer or victim. The
    /// victim also gets a killer-info refresh 3 seconds later.
    /// </summary>
    protected override void HandleCountryBorderKill(SCPackage msg)
    {
        base.HandleCountryBorderKill(msg);
        killInfo = msg.body.areaKill;
        if (killInfo != null)
        {
            if (IsKiller(killInfo))
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_AddCountryComboPopup, killInfo);
            }
            EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople,killInfo.be_kill);
            if (killInfo.killerId == CAccMgr.Instance.RID)
            {
                CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(killInfo.be_kill);
                if (player != null)
                {
                    string contryName = CCountrySys.Instance.GetCountryName(player.m_countryId);
                    string msgTips = TextData.GetText(EnumText.CountryKillNotice, contryName, player.RoleName);
                    CChatSys.Instance.AddChatSystemChannelInfo(msgTips);
                }
            }
            else if (killInfo.be_kill == CAccMgr.Instance.RID)
            {
                CRTPVPPlayerData killer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(killInfo.killerId);
                if (killer != null)
                {
                    string killerCountry = CCountrySys.Instance.GetCountryName(killer.m_countryId);
                    string msgTips = TextData.GetText(EnumText.CountryKilledNotice, killerCountry, killer.RoleName);
                    CChatSys.Instance.AddChatSystemChannelInfo(msgTips);
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        string s = TextData.GetText(EnumText.ET_CountryBattleKillNotice, killerCountry,
                            killer.RoleName);
                        EventSys.Instance.AddEvent(EEventType.RefreshKillerInfo, s);
                    }, 3f);
                }
            }
        }
    }

    /// <summary>
    /// Adds the victim of a real-time monster kill to the death list once the base handling has
    /// run.
    /// </summary>
    protected override void HandleCountryBorderRTMonsterKill(SCPackage msg)
    {
        base.HandleCountryBorderRTMonsterKill(msg);
        if (msg != null && msg.body != null && msg.body.RTmonsterKill != null)
        {
            var rid = msg.body.RTmonsterKill.be_kill;
            EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople, rid);
        }
    }

    /// <summary>
    /// True when the local player is the killer or appears among the assists; the loop checks every
    /// assist without stopping early.
    /// </summary>
    private bool IsKiller(SCAreaKill killInfo)
    {
        bool needShowKill = false;
        if (killInfo.killerId == CAccMgr.Instance.RID)
        {
            needShowKill = true;
        }
        for (int i = 0; i < killInfo.assists.Count; i++ )
        {
            if (killInfo.assists[i].rid == CAccMgr.Instance.RID)
            {
                needShowKill = true;
            }
        }
        return needShowKill;
    }

    /// <summary>
    /// Leaves the border for a fuben. A successful quit closes the connection; a failed one closes
    /// it only on the client-timeout or no-fight error, and any other error leaves it open.
    /// </summary>
    public void ExiteCountryBorderWhenEnterFuben()
    {
        RealTimePVPSys.Instance.SendPVPQuit(() =>
        {
            RealTimePVPSys.Instance.CloseConnect();
        }, (msg) =>
        {
            if (msg == null || msg.head == null)
            {
                return;
            }
            if (msg.head.errno == CS_ERRNO.COMMON_CLIENT_TIMEOUT_FAILCALLBACK ||
                msg.head.errno == CS_ERRNO.ERRNO_CHANLLENGE_PLAYER_NO_FIGHT)
            {
                RealTimePVPSys.Instance.CloseConnect();
            }
        });
    }

    /// <summary>
    /// Item cost of the next revive of a type: the lookup count is aliveTime + 1, capped at the
    /// table maximum for that type (buy type uses the money max, every other type the diamond max).
    /// For example, 7 revives with a max of 5 looks up 5. Returns the first use entry's num, or 0
    /// when no row matches.
    /// </summary>
    public int GetAliveUseNum(int type,int aliveTime)
    {
        var num = 0;
        var key = new zenrelin.ResUseItemID();
        key.type = type;
        key.times = aliveTime + 1;
        if (type == (int) ReliveType.ERT_INGAME_BUY)
        {
            if (key.times > MaxMoneyAliveNum)
            {
                key.times = MaxMoneyAliveNum;
            }
        }
        else
        {
            if (key.times > MaxDiamondAliveNum)
            {
                key.times = MaxDiamondAliveNum;
            }
        }
        var resUseItem = ResourceSys.Instance.GetEntry<zenrelin.ResUseItem>(key) as zenrelin.ResUseItemItem;

        if (resUseItem == null)
        {
            return num;
        }

        if (resUseItem != null)
        {
            num = resUseItem.use[0].num;
        }
        return num;
    }

    /// <summary>
    /// Scans the whole ResUseItem table for the highest times value of the type; returns 0 if the
    /// type has no rows.
    /// </summary>
    public int GetMaxNum(int type)
    {
        Dictionary<object, IExtensible> _dict = null;
        _dict = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResUseItem>();
        var maxLimit = 0;
        foreach (var item in _dict)
        {
            var num = item.Value as zenrelin.ResUseItemItem;
            if (num.ID.type == type && num.ID.times > maxLimit)
            {
                maxLimit = num.ID.times;
            }
        }
        return maxLimit;
    }

    /// <summary>
    /// After a reconnect, clears the in-flight area so EnterBorder is not blocked, then repeats the
    /// interrupted step from m_sendedReq. An interrupted quit or address request quits, closes and
    /// re-requests m_wantArea; an unknown command is simply forgotten.
    /// </summary>
    private void HandleReconnectSuccess(EEventType eventID, object p1, object p2)
    {
        CurEnterAreaID = -1;
        if (m_sendedReq > 0)
        {
            switch ((CS_CMD)m_sendedReq)
            {
                case CS_CMD.CS_CHANLLENGE_QUIT:
                    RealTimePVPSys.Instance.SendPVPQuit();
                    RealTimePVPSys.Instance.CloseConnect();
                    EnterBorder(m_wantArea);
                    break;
                case CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET:
                    EnterBattle();
                    break;
                case CS_CMD.CS_LOGIC_CMD_AREA_ADDR:
                    RealTimePVPSys.Instance.SendPVPQuit();
                    RealTimePVPSys.Instance.CloseConnect();
                    EnterBorder(m_wantArea);
                    break;
                    default:
                    m_sendedReq = -1;
                    break;
            }
        }
    }

    /// <summary>
    /// Fetches client-store entry type 4 into the animation flag; until the reply arrives the flag
    /// keeps its previous value.
    /// </summary>
    public void GetServerSaveData()
    {
        CSPackageBody package = new CSPackageBody();
        CSClientStoreGetReq getReq = new CSClientStoreGetReq();
        getReq.type = 4;
        package.clientstoreGetReq = getReq;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_GET, package, (msg) =>
        {
            hasPlayHuaGuoShanToWangChengAnim = msg.body.clientstoreGetRsp.value;
        }, null, false, false, null, false);
    }


    /// <summary>
    /// Writes the flag to client-store type 4 and updates the local copy only after the server
    /// replies.
    /// </summary>
    public void SetHasPlayHuaGuaShanToWangChengAnimServerData(string value)
    {
        CSPackageBody package = new CSPackageBody();
        CSClientStoreSetReq setReq = new CSClientStoreSetReq();
        setReq.type = 4;
        setReq.value = value;
        package.clientstoreSetReq = setReq;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET, package, (msg) =>
        {
            hasPlayHuaGuoShanToWangChengAnim = value;
        }, null, false, false, null, false);
    }

    /// <summary>
    /// The city animation is due only for target areas 1, 2 and 3 while no value has been stored.
    /// </summary>
    private bool CheckPlayHuoGuaShanToWangChengAnim()
    {
        if (m_wantArea == 1 || m_wantArea == 2 || m_wantArea == 3)
        {
            if (hasPlayHuaGuoShanToWangChengAnim == string.Empty)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches the local player's state to HP from the server: zero or less adds them to the death
    /// list, while positive HP for a player still marked dead revives them locally.
    /// </summary>
    public void CheckNeedSyncSelfStatus(CPlayer player, long curSyncHP)
    {
        if (curSyncHP <= 0)
        {
            EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople, player.m_rid);
        }
        else
        {
            if (player != null && player.CreatureState == Creature.CreatureGameState.CGS_Death && Instance != null)
            {
                ActiveSelfAliveStatus(player);
            }
        }
    }

    /// <summary>
    /// Clears local death effects: death-list entry, idle state, gray camera, level state and
    /// max-HP effect, then closes the revive window.
    /// </summary>
    public void ActiveSelfAliveStatus(CPlayer player)
    {
        if (player == null)
        {
            return;
        }
        RemoveDeathPeople(CAccMgr.Instance.RID);
        player.CreatureState = Creature.CreatureGameState.CGS_Idle;
        var main = GameObject.FindGameObjectWithTag("MainCamera");
        if (main != null)
        {
            var gray = main.GetComponentInChildren<TortaDorGrayCamera>();
            if (gray != null)
            {
                gray.enabled = false;
            }
        }
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        RealTimePVPSys.Instance.m_canEffectMaxHpEffect = true;
        RemoveDeathPeople(CAccMgr.Instance.RID);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, false,
            0, "country_resurgence_ui_window");
    }

    /// <summary>
    /// Re-enters after a reconnect. A different normal area is requested again through EnterBorder,
    /// closing the connection first unless that area is already in flight. A target at or past
    /// CopyStartAreaID is replaced by the current area and re-entered without the same-area check.
    /// Otherwise the enter request is resent from the current or born position.
    /// </summary>
    public void ReEnterBattle(Action cb = null)
    {
        if (CountryMapID != m_wantArea && m_wantArea < SceneManager.CopyStartAreaID)
        {
            if (CurEnterAreaID != m_wantArea)
            {
                RealTimePVPSys.Instance.CloseConnect();
            }
            EnterBorder(m_wantArea);
            return;
        }
        if (CountryMapID != m_wantArea && m_wantArea >= SceneManager.CopyStartAreaID)
        {
            m_wantArea = CountryMapID;
            EnterBorder(m_wantArea, false);
            return;
        }

        Possition pos = null;
        if (RealTimePVPSys.Instance.m_player != null)
        {
            // The live transform is preferred so the player keeps their spot; the born position is
            // used only when no player object exists.
            pos = RealTimePVPSys.Instance.AssemblePosToServer(RealTimePVPSys.Instance.m_player.transform);
        }
        else
        {
            pos = RealTimePVPSys.Instance.AssemblePosToServer(GetBorthPossition());
        }

        if (pos == null)
        {
            return;
        }
        var package = PrepareEnterData(pos);
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_ENTER, package, (msg) =>
        {
            SetSelfStatus(pos, false, false);
            // The reply clears and recreates everything in view, because the client may have
            // missed pushes while disconnected.
            CreatePlayersInView(msg, true);
            RealTimePVPSys.Instance.m_canSendMsg = true;
            HandleInitAliveMsg(msg.body);
            RealTimeTeamFubenSys.Instance.NetReconnectSet(msg);
            if (cb != null)
            {
                cb();
            }
        },null,null,false,true);
    }

    /// <summary>
    /// Clears the in-flight area so the first entry after a reconnect is not refused.
    /// </summary>
    public void NetReConnectReset()
    {
        CurEnterAreaID = -1;
    }



    #endregion
}
