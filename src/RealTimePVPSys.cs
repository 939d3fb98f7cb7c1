/*
 * Runs the client side of a real-time PVP session. It owns one server connection, registers
 * handlers for the packets the server pushes, sends the local player's movement, input, buffs,
 * attributes and damage, and applies pushed state to other fighters. Init builds the helpers and
 * event listeners, StartNewPVP records the mode and callbacks, and CreateConnect opens the link
 * and wipes per-session data. The self-ready event sends the ready request. Its success sets
 * m_seftReady, which lets other players be initialized and periodic flushes run. SysUpdate drives
 * the connection, heartbeat, cache flushes and safe-area timer, and SysLateUpdate sends the queued
 * buffs.
 */
using UnityEngine;
using System.Collections;
using tortador;
using System.Collections.Generic;
using System.IO.Compression;
using System;

/// <summary>
/// Lifecycle comes from ISystem through the overridden Init, Reset, SysUpdate and SysLateUpdate.
/// Instance points at the object that last ran Init.
/// </summary>
public class RealTimePVPSys : ISystem
{
	/// <summary>
	/// Stays null until Init runs, so callers that reach it earlier get a NullReferenceException.
	/// </summary>
	public static RealTimePVPSys Instance;

    /// <summary>
    /// Created in Init. Every send, push registration, heartbeat and connection check in this class
    /// goes through it.
    /// </summary>
    private RealTimePVPConnection m_connection;

    public CRTPVPPlayerMgr m_data { get; private set; }

    public RTHeadLabelObjectMgr m_headLabelObjectMgr { get; private set; }

    public PlayerFXController m_playerFXController { get; private set; }

    public CRealTimePVPMove m_move { get; private set; }

    /// <summary>
    /// Filled by AddSyncBuff during the frame and sent as one CS_CHANLLENGE_BUFF package by
    /// SyncBuff from SysLateUpdate. It is emptied only when that send is made, so it keeps growing
    /// while m_isInWar is false.
    /// </summary>
    private List<BuffInfo> m_needSyncBuffLs = new List<BuffInfo>();

    /// <summary>
    /// Holds the rids of other fighters announced before the local ready response arrived.
    /// InitOtherPlayer adds each rid only once, OnReqChallengeSuc initializes and drains them, and
    /// Clear drops them.
    /// </summary>
    private List<long> m_preInitOptherLs = new List<long>();

    /// <summary>
    /// 当前的战场类型
    /// </summary>
    public EnumRTPVPType m_currentRTPTPType { get; private set; }

    /// <summary>
    /// The check methods further down compare against these values. CheckIsCountryBorder accepts
    /// both ERPT_CountryBorder and ERPT_TeamFuben.
    /// </summary>
    public enum EnumRTPVPType
    {
        /// <summary>
        /// 单练
        /// </summary>
        ERPT_Solo = 0,

        /// <summary>
        /// 战场
        /// </summary>
        ERPT_BattleField = 1,

        /// <summary>
        /// 边境战
        /// </summary>
        ERPT_CountryBorder = 2,

        // 团队副本
        ERPT_TeamFuben = 3,

        // 挑战精英
        CHALLENGE = 4,

        CEFZB = 5,
    }

    /// <summary>
    /// Stored by StartNewPVP together with the mode.
    /// </summary>
    public System.Action<object> m_otherPeopleInitCallBack { get; private set; }

    /// <summary>
    /// InitSelf invokes this once and then sets it to null, so a later InitSelf call runs it again
    /// only after StartNewPVP has stored a new one.
    /// </summary>
    public System.Action m_seltInitCallBack { get; private set; }

    /// <summary>
    /// Becomes true only in OnReqChallengeSuc and false in Clear. InitOtherPlayer, the periodic
    /// cache flush and the safe-area countdown all wait on it.
    /// </summary>
    public bool m_seftReady { get; private set; }

    /// <summary>
    /// 玩家自己的信息
    /// </summary>
    /// <value>The m_player.</value>
    public CPlayer m_player { get; set; }

    /// <summary>
    /// Returns the mount's transform while the player is mounted, so positions and facing sent to
    /// the server follow the mount. m_player must be set, or the property throws.
    /// </summary>
    public Transform m_activatePlayerTrans
    {
        get
        {
            if (m_player.MountSo != null)
            {
                return m_player.MountSo.transform;
            }
            return m_player.transform;
        }
    }
    private PlayerController _m_playerController;
    /// <summary>
    /// Controller of the local player. The safe-area handlers use it to drop the locked target.
    /// </summary>
    public PlayerController m_playerController { 
        get { return _m_playerController; }
        set { _m_playerController = value; }
    }

    /// <summary>
    /// Interval for ReqSingleChallengeWarInfo, checked against m_synWarInfoDeltaTime, which
    /// SysUpdate adds to every frame.
    /// </summary>
    private const float SYNC_WAR_INFO_TIME = 5.0f;
    private float m_synWarInfoDeltaTime = 0.0f;
    /// <summary>
    /// ReqSyncClientCache flushes cached attributes and damage once m_clientHasCachedTime reaches
    /// this value, provided the player is ready.
    /// </summary>
    private const float M_CACHE_MAX_TIME = 0.5f;
    private float m_clientHasCachedTime = 0.0f;
    /// <summary>
    /// Countdown of how long the player may stay in the safe area. ResetInSafeareaTime sets it and
    /// UpdateCheckTransferPoint lowers it.
    /// </summary>
    private float m_inSafeAreaTime = 0.0f;
    /// <summary>
    /// Makes sure the safe-area warning tip appears once per countdown. ResetInSafeareaTime clears
    /// it.
    /// </summary>
    private bool m_hasShowSafeAreaWarnTips = false;

    /// <summary>
    /// Set true by the connect callback and by OnReconnect, and false by CloseConnect. Heartbeat,
    /// movement, input and buff senders return early while it is false.
    /// </summary>
    public bool m_isInWar;
    private int m_hpTimeCallBack;
    /// <summary>
    /// OnAttrChanged queues an attribute change only while this is true.
    /// </summary>
    public bool m_needSyncAttr;


    /// <summary>
    /// Instance must be assigned before PlayerFXController is built, because the constructor
    /// receives it. The event listeners are registered last, after base.Init.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        m_data = new CRTPVPPlayerMgr();
        m_connection = new RealTimePVPConnection();
        m_move = new CRealTimePVPMove();
        m_headLabelObjectMgr = new RTHeadLabelObjectMgr();
        m_playerFXController = new PlayerFXController(Instance);
        base.Init();
        SetEventListener();
    }

    /// <summary>
    /// 注册事件监听
    /// </summary>
    private void SetEventListener()
    {
        // Each handler casts p1 and p2 directly, so whoever raises these events must pass exactly
        // long, int, bool or PlayerData as shown. Any other type throws InvalidCastException.
        EventSys.Instance.AddHander(EEventType.RTPVP_SelfReady, delegate(EEventType eventid, object p1, object p2)
        {
            ReqChallengeReady(null);
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_EnterSafeArea, delegate(EEventType eventid, object p1, object p2)
        {
            HandleEnterSafeArea((long)p1, (int)p2);
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_LeaveSafeArea, delegate(EEventType eventid, object p1, object p2)
        {
            HandleLeaveSafeArea((long)p1, (int)p2);
        });
        EventSys.Instance.AddHander(EEventType.RTPVP_ForceSendDamage, delegate(EEventType eventid, object p1, object p2)
        {
            HandleHPZero();
        });
        EventSys.Instance.AddHander(EEventType.RTBattle_ReliveBackToSafeArea, delegate(EEventType eventid, object p1, object p2)
        {
            ResetInSafeareaTime();
        });
        EventSys.Instance.AddHander(EEventType.RTBattle_AttrChangeNeedSync, delegate(EEventType eventid, object p1, object p2)
        {
            SelfAttChanged((PlayerData)p1, (PlayerData)p2);
        });
        EventSys.Instance.AddHander(EEventType.CountryZonePlayerFXController, delegate(EEventType eventid, object p1, object p2)
        {
            HandleCountryZonePlayerFXController((bool)p1);
        });
        EventSys.Instance.AddHander(EEventType.CountryZonePlayerRemove, delegate(EEventType eventid, object p1, object p2)
        {
            HandleCountryZonePlayerRemove((long)p1);
        });
    }

    /// <summary>
    /// Registers a handler for a server-pushed command on the current connection.
    /// </summary>
    public void RegPvpPush(CS_CMD cmd, NetMsgCallBack cb)
    {
        m_connection.RegPushCB(cmd, cb);
    }

    /// <summary>
    /// The first callback given to InitData is the connection's timeout hook, and it calls
    /// ReqSingleChallengeWarInfo with force set. The Connect callback sets m_isInWar whatever
    /// isConnected says, and stamps m_lastSendTime so the heartbeat interval counts from the
    /// connection. After the handlers are registered and the optional request runs, player data and
    /// session state are reset.
    /// </summary>
    public void CreateConnect(String ip, int port, ConnectCallBack connectCallBack, System.Action reqNetMsg)
    {
        m_connection.InitData(ip, port, delegate()
        {
            ReqSingleChallengeWarInfo(true);     //超时，重新请求，如果是建立连接成功后立刻请求不需要重复请求了或者延迟请求
        });
        m_connection.Connect(delegate(bool isConnected)
        {
            m_isInWar = true;
            m_lastSendTime = TimerSys.Instance.GetCurrentDateTime();

            connectCallBack(isConnected);
        });
        // Push handlers are registered on every connect; a repeat registration of the same handler
        // is not added again (CDealerMap.AddHandle).
        RegPvpNetMsg();
        if (reqNetMsg != null)
        {
            reqNetMsg();
        }

        m_data.Reset();          //清除玩家数据，重新建立连接默认没有玩家
        Clear();          //额外执行清空
        if (KingStatueSys.Instance != null)
        {
            KingStatueSys.Instance.ClearAllKingStatue();
        }
    }

    /// <summary>
    /// Reports the connection's own connected state.
    /// </summary>
    public bool CheckIsConnected()
    {
        return m_connection.CheckConnected();
    }

    /// <summary>
    /// 关闭当前连接
    /// </summary>
    public void CloseConnect()
    {
        m_connection.DisConnect();         //断开当前链接
        m_isInWar = false;
        m_canSendMsg = false;
        Clear();
    }

    /// <summary>
    /// Resets per-session state here and in the battlefield, battle PVP and country-border systems.
    /// m_data is left alone: CreateConnect and Reset clear it themselves. The buff queue and the
    /// timers are also kept.
    /// </summary>
    private void Clear()
    {
        CBattleFieldData.Instance.Clear();
        m_preInitOptherLs.Clear();
        m_seftReady = false;
        m_move.Reset();
        m_headLabelObjectMgr.Clear();
        CBattlePVPSys.Instance.Clear();
        CCountryBorderPVPSys.Instance.Clear();
    }

    #region data

    /// <summary>
    /// Must run before a session's mode checks mean anything, since every CheckIs method reads
    /// m_currentRTPTPType.
    /// </summary>
    public void StartNewPVP(EnumRTPVPType type, System.Action<object> otherPeopleInitCB, System.Action selfInitCB)
    {
        m_currentRTPTPType = type;
        m_otherPeopleInitCallBack = otherPeopleInitCB;
        m_seltInitCallBack = selfInitCB;
    }

    #endregion data

    #region net
    /// <summary>
    /// 注册所有的推送协议
    /// </summary>
    private void RegPvpNetMsg()
    {
        RegPvpPush(CS_CMD.CS_CHANLLENGE_SYNC_PUSH, OnPushSync);

        RegPvpPush(CS_CMD.CS_CHANLLENGE_MOVE_PUSH, OnPushMove);
        RegPvpPush(CS_CMD.CS_CHANLLENGE_SKILL_MOVE_PUSH, OnPushSkillMove);
        RegPvpPush(CS_CMD.CS_CHANLLENGE_INPUT_PUSH, OnPushInput);
        RegPvpPush(CS_CMD.CS_CHANLLENGE_BUFF_PUSH, OnPushBuff);
        RegPvpPush(CS_CMD.CS_CHANLLENGE_BUFF_CHANGE_ATTR_PUSH, OnPushBuffChangedAttr);
        RegPvpPush(CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, OnPushNormalAttackDamage);

        RegPvpPush(CS_CMD.SC_CHANLLENGE_READY, OnPushEnemyReady);
        RegPvpPush(CS_CMD.CS_CHANLLENGE_QUIT_PUSH, HandleEnemyQuit);

        // 替代AOI推送同步逻辑
        RegPvpPush(CS_CMD.SC_AREA_CMD_UPDATE_FIGHT, HandleOtherPlayerDataAttrChange);
        RegPvpPush(CS_CMD.SC_AREA_CMD_UPDATE_MODEL, HandleOtherPlayerModelChange);
        RegPvpPush(CS_CMD.SC_AREA_CMD_UPDATE_WEAPON, HandleOtherPlayerWeaponChange);

        RegPvpPush(CS_CMD.CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, OnPushMonsterNormalAttackDamage); // 实时竞技中怪物同步伤害推送

        RegPvpPush(CS_CMD.SC_AREA_CMD_NAME_SYNC, OnPushNameAddSync);

        RegPvpPush(CS_CMD.SC_AREA_CMD_NAME_SYNC_FULL, OnPushNameFullSync);

        RegPvpPush(CS_CMD.CS_CHANLLENGE_DEMAGE_POP_PUSH, OnPushDamagePop);

        RegPvpPush(CS_CMD.SC_CHANLLENGE_USE_ITEM_PUSH, OnPushItemUse);
    }

    /// <summary>
    /// Passes the send on to the connection. sucCB runs on a reply, failCB on a special failure and
    /// notConnectCB when there is no link, and canAbandon and op are handed over unchanged.
    /// </summary>
    public void SendMsgToPVPSrv(CS_CMD cmd, CSPackageBody body, NetMsgCallBack sucCB = null, NetMsgSpecialFailCallBack failCB = null, NetMsgFailCallBack notConnectCB = null, bool canAbandon = false, bool isForceSend = false, CNetSendOption op = null)
    {
        m_connection.SendMsg(cmd, body, sucCB, failCB, notConnectCB, canAbandon, false, op);
    }
    #region push
    /// <summary>
    /// 因为加入ai，agent也会收到这个包
    /// </summary>
    private void OnPushSync(SCPackage msg)
    {

    }
    /// <summary>
    /// 进入安全区域
    /// </summary>
    /// <param name="rid"></param>
    public void HandleEnterSafeArea(long rid, int colliderID)
    {
        CRTPVPPlayerData player = m_data.GetPlayerByRid(rid);
        if (player != null)
        {
            if (rid == CAccMgr.Instance.RID)
            {
                if (player.SetSafe(true, colliderID))
                {
                    if (player.m_playerController != null)
                    {
                        player.m_playerController.ClearLockTarget();
                    }
                    WindowRoot.ShowTips(182047);
                    ReqSyncDirAndSpeed();
                }
            }
            else
            {
                if (player.SetSafe(true, colliderID) && m_playerController != null 
                && m_playerController.TargetCreature != null && m_playerController.TargetCreature is CRTPVPPlayer && (m_playerController.TargetCreature as CRTPVPPlayer).m_rid == rid)
                {
                    m_playerController.ClearLockTarget();
                }
            }
        }
    }
    /// <summary>
    /// Same as entry for the local player, with a different tip and no lock change. For others,
    /// only the safe flag is updated.
    /// </summary>
    public void HandleLeaveSafeArea(long rid, int colliderID)
    {
        CRTPVPPlayerData player = m_data.GetPlayerByRid(rid);
        if (player != null)
        {
            if (rid == CAccMgr.Instance.RID)
            {
                if (player.SetSafe(false, colliderID))
                {
                    WindowRoot.ShowTips(182046);
                    ReqSyncDirAndSpeed();
                }
            }
            else
            {
                player.SetSafe(false, colliderID);
            }
        }
    }
    private void OnPushMove(SCPackage msg)
    {
        // The move push carries the rid and a full Possition snapshot, and it is applied through
        // SyncPlayerState.
        TortaDorTools.PvpDebug("get move", msg.body.chanllengeMove.rid, msg.body.chanllengeMove.posNow.state);
        SyncPlayerState(msg.body.chanllengeMove.rid, msg.body.chanllengeMove.posNow);
    }

    private void OnPushSkillMove(SCPackage msg)
    {
        // Skill-driven displacement uses the same package field and the same apply path as
        // ordinary movement.
        TortaDorTools.PvpDebug("get skill move", msg.body.chanllengeMove.rid, msg.body.chanllengeMove.posNow.state);
        SyncPlayerState(msg.body.chanllengeMove.rid, msg.body.chanllengeMove.posNow);
    }

    void OnPushInput(SCPackage msg)
    {
        TortaDorTools.PvpDebug("get input", msg.body.chanllengeInput.input, msg.body.chanllengeInput.skillInfo.id, msg.body.chanllengeInput.skillInfo.step);
        // The package's targetRid is passed as the rid whose controller replays the input,
        // together with position, dash target, prepare type and facing angle.
        SyncPlayerInput(msg.body.chanllengeInput.targetRid, msg.body.chanllengeInput.input, msg.body.chanllengeInput.skillInfo, msg.body.chanllengeInput.posNow, msg.body.chanllengeInput.posTarget, msg.body.chanllengeInput.type, msg.body.chanllengeInput.angle);
    }

    /// <summary>
    /// Every buff in the pushed list is applied with the same source rid and add flag. The null
    /// checks stop at chanllengeBuff, so a null buff list would still throw.
    /// </summary>
    void OnPushBuff(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.chanllengeBuff != null)
        {
            for (int i = 0; i < msg.body.chanllengeBuff.buff.Count; i++)
            {
                SyncPlayerBuff(msg.body.chanllengeBuff.rid, msg.body.chanllengeBuff.buff[i], msg.body.chanllengeBuff.add);
            }
        }
        
    }

    void OnPushAttr()
    {

    }

    /// <summary>
    /// Pushed attribute changes caused by buffs, applied as a batch by SyncPlayerBuffChangeAttr.
    /// </summary>
    void OnPushBuffChangedAttr(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.chanllengeBuffChangedAttr != null)
        {
            TortaDorTools.PvpDebug("push attr count", msg.body.chanllengeBuffChangedAttr.attrs.Count);
            SyncPlayerBuffChangeAttr(msg.body.chanllengeBuffChangedAttr.attrs);
        }
    }

    void OnPushNormalAttackDamage(SCPackage msg)
    {
        // Player attacks need a known attacker; SyncPlayerNormalAttackDamage drops the whole batch
        // if the rid is not found.
        SyncPlayerNormalAttackDamage(msg.body.chanllengeNormalAttackDamage.rid, msg.body.chanllengeNormalAttackDamage.skill, msg.body.chanllengeNormalAttackDamage.damages);
    }

    void OnPushMonsterNormalAttackDamage(SCPackage msg)
    {
        // Monster damage reuses the normal-attack field but applies each hit with a null attacker.
        SyncMonsterNormalAttackDamage(msg.body.chanllengeNormalAttackDamage.rid, msg.body.chanllengeNormalAttackDamage.skill, msg.body.chanllengeNormalAttackDamage.damages);
    }

    /// <summary>
    /// Raises the enemy-ready event and marks the player ready. Through RefreshCountryBorderReady
    /// with isInv false, it also turns off invincibility. In solo mode, both current and max HP are
    /// set to the pushed hp, so the opponent starts at full health.
    /// </summary>
    void OnPushEnemyReady(SCPackage msg)
    {
        TortaDorTools.PvpDebug("other ready", msg.body.chanllengeReadyPush.rid);
        EventSys.Instance.AddEventNow(EEventType.RTPVP_EnemyReadyDone, null, null);
        CRTPVPPlayerData player = m_data.GetPlayerByRid(msg.body.chanllengeReadyPush.rid);
        RefreshCountryBorderReady(msg.body.chanllengeReadyPush.rid, false);
        if (player != null && RealTimePVPSys.Instance.m_currentRTPTPType == EnumRTPVPType.ERPT_Solo)
        {
            player.m_currentHP = msg.body.chanllengeReadyPush.hp;
            player.m_maxHP = msg.body.chanllengeReadyPush.hp;
        }
    }

    void HandleEnemyQuit(SCPackage msg)
    {
        // Listeners receive the whole package as the event's first argument.
        EventSys.Instance.AddEventNow(EEventType.RTPVP_PlayerLeave, msg);
    }

    void HandleResult(SCPackage msg)
    {

    }
    #endregion push
    #endregion net

    #region  data
    /// <summary>
    /// Clears player data and head labels, then CloseConnect disconnects, clears m_isInWar and
    /// m_canSendMsg, and runs Clear.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        if (m_data != null)
        {
            m_data.Reset();
        }
        if (m_headLabelObjectMgr != null)
        {
            m_headLabelObjectMgr.Clear();
        }
        CloseConnect();
    }

    #endregion

    #region update
    /// <summary>
    /// The connection update and heartbeat run whenever a connection object exists, even outside
    /// the RTPVP game state. The periodic war-info step, the cache flush and the safe-area
    /// countdown run only in that state. The Alpha8 key adds buff 11000 to the local creature.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        
        if (m_connection != null)
        {
            m_connection.Update();
            UpdateHeartBeatTime();
        }

        if (!CheckIsRTPVPState())
        {
            return;
        }
        m_synWarInfoDeltaTime += Time.deltaTime;
        ReqSingleChallengeWarInfo(false);
        // 在服务器之前缓存同步数据
        ReqSyncClientCache(false);

        // 自动飞行到传送点
        UpdateCheckTransferPoint();

        // 测试BUFF特效
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            CBuffSys.Instance.AddBuffToBuffSys(11000, RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID));
        }
    }

    /// <summary>
    /// Runs after every Update of the frame, so buffs queued during Update go out in that same
    /// frame.
    /// </summary>
    public override void SysLateUpdate()
    {
        base.SysLateUpdate();
        SyncBuff();
    }
    #endregion update

    #region 同步角色信息
    /// <summary>
    /// 一条协议包含的信息量比较大，需要的时候再获取
    /// </summary>
    public void ReqSingleChallengeWarInfo(bool force = false, NetMsgCallBack onSend = null)
    {
        if (!force && m_synWarInfoDeltaTime < SYNC_WAR_INFO_TIME)
        {
            return;
        }
        if (!force && m_seftReady)
        {
            ReqSyncClientCache(true);
        }
        m_synWarInfoDeltaTime = 0.0f;
    }
#endregion 同步角色信息

#region 战场已经准备好，告诉服务器已经进入战场
    /// <summary>
    /// Needs m_player and its transform. The pos.isSafe field is encoded as 0 inside the safe area
    /// and 1 outside. Setting SendReadyAfterEnter before the send unlocks the movement, input and
    /// damage-pop senders. On a reply, OnReqChallengeSuc runs before the caller's onSend; on
    /// failure, OnReqChallengeReadyFail runs.
    /// </summary>
    public void ReqChallengeReady(NetMsgCallBack onSend = null)
    {
        if (m_player == null || m_player.transform == null)
        {
            return;
        }
        bool isInSafeArea = false;
        CRTPVPPlayerData self = m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        List<int> resurrectBuffLs = new List<int>();
        if (self != null && self.m_isInSafeArea)
        {
            isInSafeArea = true;
        }
        if (self != null && self.m_player != null)
        {
            resurrectBuffLs = self.m_player.m_ownResurrectBuffLs;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeReady = new CSChanllengeReady();
        // HP is read from CPlayer.GetSelf(), while the position comes from m_activatePlayerTrans.
        body.chanllengeReady.hp = CPlayer.GetSelf().m_currentHP;
        body.chanllengeReady.pos = AssemblePosToServer(m_activatePlayerTrans);
        body.chanllengeReady.pos.isSafe = isInSafeArea ? 0 : 1;
        if (resurrectBuffLs != null)
        {
            // Each resurrect buff id is followed through buffs whose effect type is 4, using misc
            // value [1] as the next id. For example, if A is type 4 with misc[1]=B, and B has
            // another type with misc[1]=50, the entry sent has type A and php 50. Chains whose
            // buff fails to load add nothing.
            for (int i = 0; i < resurrectBuffLs.Count; i++)
            {
                CBuff buff = new CBuff(resurrectBuffLs[i]);
                while (buff.m_initSuccess && buff.m_effectType == 4)
                {
                    buff = new CBuff((int)buff.m_buffEffectMiscValue[1]);
                }
                if (buff.m_initSuccess)
                {
                    ChanllengeReliveInfo info = new ChanllengeReliveInfo();
                    info.type = resurrectBuffLs[i];
                    info.php = buff.m_buffEffectMiscValue[1];
                    body.chanllengeReady.skill_relives.Add(info);
                }
            }
        }
        CCountryBorderPVPSys.Instance.SendReadyAfterEnter = true;
        SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_READY, body, (msg) =>
        {
            OnReqChallengeSuc(msg);
            if (onSend != null)
            {
                onSend(msg);
            }
        }, OnReqChallengeReadyFail);
    }

    /// <summary>
    /// Shows another fighter: once this side is ready at once, before that when it is (OnReqChallengeSuc).
    /// </summary>
    public void InitOtherPlayer(long rid)
    {
        if (m_seftReady)
        {
            m_data.InitRTPVPPlayer(rid);
        }
        else if (!m_preInitOptherLs.Contains(rid))
        {
            m_preInitOptherLs.Add(rid);
        }
    }

    /// <summary>
    /// m_seftReady is set first, so InitOtherPlayer calls made from these events initialize players
    /// directly instead of queuing them. Queued players are initialized in arrival order before the
    /// success event. The local creature is then invincible for the configured time multiplied by
    /// Constants.TIME_RATIO.
    /// </summary>
    private void OnReqChallengeSuc(SCPackage msg)
    {
        m_seftReady = true;
        EventSys.Instance.AddEventNow(EEventType.RTPVP_SelfReadyAddBuff, CAccMgr.Instance.RID, null);
        EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
        for (int i = 0; i < m_preInitOptherLs.Count; i++)
        {
            m_data.InitRTPVPPlayer(m_preInitOptherLs[i]);
        }
        m_preInitOptherLs.Clear();
        EventSys.Instance.AddEventNow(EEventType.RTPVP_SelfReadSuc, msg, null);
        Creature creature = m_data.GetCreatureByRid(CAccMgr.Instance.RID);
        if (creature != null)
        {
            creature.SetIsInvincible(true);
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                creature.SetIsInvincible(false);
            }, ConstantsData.GetValue(EnumConstants.InvincibleTime) * Constants.TIME_RATIO);
        }
    }

    /// <summary>
    /// Reports a failed ready request to listeners together with the reply package.
    /// </summary>
    private void OnReqChallengeReadyFail(SCPackage msg)
    {
        EventSys.Instance.AddEventNow(EEventType.RTPVP_SelfReadFail, msg, null);
    }

    /// <summary>
    /// Resends the last state, direction, speed and speed bonus stored in m_move, for example after
    /// the safe flag changes.
    /// </summary>
    public void ReqSyncDirAndSpeed()
    {
        ReqSyncChallengeState(m_move.m_currentCreatureState, m_move.m_currentSyncDirection, m_move.m_currentSyncSpeed, m_move.m_currentSyncSpeedBonus);
    }

    /// <summary>
    /// Sends a single status entry whose type is the EnumPlayerStatus value as an int. The reply is
    /// ignored.
    /// </summary>
    public void ReqSetStatus(EnumPlayerStatus type, int value)
    {
        BattleStatus status = new BattleStatus();
        status.type = (int)type;
        status.value = value;
        CSPackageBody body = new CSPackageBody();
        body.battleSetStatus = new CSBattleSetStatus();
        body.battleSetStatus.status.Add(status);
        SendMsgToPVPSrv(CS_CMD.CS_PVP_CMD_BATTLE_SET_STATUS, body, (msg) =>
        {
        });
    }

    /// <summary>
    /// Called every frame while a connection object exists. A heartbeat goes out once 10 units of
    /// TimerSys time have passed since the last stamp, and only if no earlier heartbeat is still
    /// waiting.
    /// </summary>
    void UpdateHeartBeatTime()
    {
        if (TimerSys.Instance.GetCurrentDateTime() - m_lastSendTime >= PVP_HEARTBEAT_TIME && !m_isSendHeartBeatIng)
        {
            SendPVPHeartBeat();
        }
    }

    private const float PVP_HEARTBEAT_TIME = 10.0f;
    private long m_lastSendTime = 0;
    private bool m_isSendHeartBeatIng = false;
    /// <summary>
    /// The in-flight flag is cleared and the time restamped in both the success and the failure
    /// callback. The body stays null unless the country-war guard HP title is shown. A reply saying
    /// the area is no longer in country war, while the war is flagged as started, ends the war on
    /// the client.
    /// </summary>
    public void SendPVPHeartBeat()
    {
        if (m_connection == null || !m_isInWar)
            return;

        m_isSendHeartBeatIng = true;
        CSPackageBody body = null;
        if (CountryWarSys.Instance.CheckShowGuardHPTitle(true))
        {
            body = new CSPackageBody();
            body.areaStatus = new CSAreaStatus();
            body.areaStatus.in_cwar = true;
        }

        SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_HEARTBEAT, body, (msg) => 
        {
            if (msg != null && msg.body != null && msg.body.areaStatus != null 
                && !msg.body.areaStatus.in_cwar && CountryWarSys.Instance.CountryWarStart)
            {
                CountryWarSys.Instance.CountryWarStart = false;
                CountryWarSys.Instance.WarEndProcess();
            }
            m_lastSendTime = TimerSys.Instance.GetCurrentDateTime();
            m_isSendHeartBeatIng = false;
        }, (msg) =>
        {
            m_lastSendTime = TimerSys.Instance.GetCurrentDateTime();
            m_isSendHeartBeatIng = false;
        }, 
                       null, false, false, new CNetSendOption(3000, true, 10000));
    }
#endregion 战场已经准备好

#region 同步数据
    /// <summary>
    /// Nothing is sent before the ready request, outside a war, without a player, in Victory state,
    /// or for a Move state with zero speed. Position and facing come from the active transform, so
    /// a mount's transform is used while mounted. Sent with canAbandon set, and the reply is
    /// ignored.
    /// </summary>
    public void ReqSyncChallengeState(Creature.CreatureGameState state, int direction, float speed, float speedBonus)
    {
        if (!CCountryBorderPVPSys.Instance.SendReadyAfterEnter)
        {
            return;
        }
        if (!m_isInWar)
        {
            return;
        }
        if (m_player == null || state == Creature.CreatureGameState.CGS_Victory)
        {
            return;
        }
        if (state == Creature.CreatureGameState.CGS_Move && speed == 0.0f)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeMove = new CSChanllengeMove();
        body.chanllengeMove.posNow = AssemblePosToServer(m_activatePlayerTrans);
        body.chanllengeMove.posNow.dir = direction;
        body.chanllengeMove.posNow.isSafe = m_data.CheckIsInSafeArea(CAccMgr.Instance.RID) ? 0 : 1;
        body.chanllengeMove.posNow.state = (int)state;
        body.chanllengeMove.posNow.speed = speed;
        body.chanllengeMove.posNow.speedbonus = speedBonus;
        body.chanllengeMove.posNow.dy = m_activatePlayerTrans.transform.eulerAngles.y;
        SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_MOVE, body, (tortador.SCPackage msg) =>
        {
        }, null, null, true);
    }

    /// <summary>
    /// Sends an idle snapshot with zero speed taken from the player's own transform, not the
    /// mount's. isSkillMove picks the skill-move command over the plain move command; both may be
    /// abandoned.
    /// </summary>
    public void ReqPlayAttackPosition(bool isSkillMove = false)
    {
        if (!CCountryBorderPVPSys.Instance.SendReadyAfterEnter)
        {
            return;
        }
        if (m_player == null)
        {
            return;
        }
        if (!m_isInWar)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeMove = new CSChanllengeMove();
        body.chanllengeMove.posNow = AssemblePosToServer(m_player.transform);
        body.chanllengeMove.posNow.state = (int)Creature.CreatureGameState.CGS_Idle;
        body.chanllengeMove.posNow.speed = 0;
        body.chanllengeMove.posNow.speedbonus = 0;
        body.chanllengeMove.posNow.dy = m_player.transform.eulerAngles.y;
        body.chanllengeMove.posNow.isSafe = m_data.CheckIsInSafeArea(CAccMgr.Instance.RID) ? 0 : 1;

        if (isSkillMove)
        {
            SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_SKILL_MOVE, body, (tortador.SCPackage msg) =>
            {
            }, null, null, true, isForceSend : false, op : new CNetSendOption(-1, false, 8000));
        }
        else
        {
            SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_MOVE, body, (tortador.SCPackage msg) =>
            {
            }, null, null, true, isForceSend:false, op : new CNetSendOption(-1, false, 8000));
        }
    }

    /// <summary>
    /// Sending is delayed through a coroutine on this system, and the combo must exist while the
    /// RTPVP state is active.
    /// </summary>
    public void ReqSyncSingleChallengeInput(CCombo combo, int input, NetMsgCallBack onSend = null, int inputType = 0)
    {
        if (!CCountryBorderPVPSys.Instance.SendReadyAfterEnter)
        {
            return;
        }
        if (combo == null || !Instance.CheckIsRTPVPState())
        {
            return;
        }
        StartCoroutine(SyncSingleChallengeInput(combo, input, onSend, inputType));
    }

    IEnumerator SyncSingleChallengeInput(CCombo combo, int input, NetMsgCallBack onSend = null, int inputType = 0)
    {
        // 等一帧，因为服务器先返回，客户端还没有更新到攻击状态
        yield return 1;
        // m_isInWar is checked after the one-frame wait, so a disconnect during that frame drops
        // the input.
        if (m_isInWar)
        {
            CSPackageBody body = new CSPackageBody();
            body.chanllengeInput = new CSChanllengeInput();
            body.chanllengeInput.input = input;
            body.chanllengeInput.skillInfo = new PvpSkillInfo();
            body.chanllengeInput.skillInfo.id = combo.m_skill.m_id;
            // GetClientKey(true) stamps the skill with a client key from the battlefield data.
            body.chanllengeInput.skillInfo.key = CBattleFieldData.Instance.GetClientKey(true);
            body.chanllengeInput.posNow = AssemblePosToServer(m_player.transform);
            body.chanllengeInput.type = inputType;
            body.chanllengeInput.angle = m_player.transform.eulerAngles.y;

            // 带有冲刺的技能需要把冲刺的目标点发给服务器用于处理范围处理判断
            if (combo.m_conditonValue.x > 0 && combo.m_conditonValue.y > 0)
            {
                body.chanllengeInput.posTarget = Vector3Util.PVP2Position(m_player.transform.position + (combo.m_conditonValue.x + combo.m_conditonValue.y) / 2 * m_player.transform.forward);
            }
            SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_INPUT, body, (msg) =>
            {
                if (onSend != null)
                {
                    onSend(msg);
                }
            }, null, null, true, op: new CNetSendOption(-1, false, 8000));
        }
    }

    /// <summary>
    /// Runs only in country-border or team-fuben mode, after the ready request, when pending damage
    /// pops exist, and only for attacks by the local player. InitInputDamagePop fills the package's
    /// damage-pop list from the battlefield data.
    /// </summary>
    public void SyncDamagePop(int skillID, int input, Creature attacker = null, NetMsgCallBack onSend = null)
    {
        if (!Instance.CheckIsCountryBorder())
        {
            return;
        }

        if (!CCountryBorderPVPSys.Instance.SendReadyAfterEnter)
        {
            return;
        }
        if (CBattleFieldData.Instance.GetDamagePopLsCount() <= 0)
        {
            return;
        }

        if (attacker != null && attacker.m_rid == CAccMgr.Instance.RID)
        {
            CSPackageBody body = new CSPackageBody();
            body.chanllengeInput = new CSChanllengeInput();
            body.chanllengeInput.input = input;
            body.chanllengeInput.skillInfo = new PvpSkillInfo();
            body.chanllengeInput.skillInfo.id = skillID;

            body.chanllengeInput.posNow = AssemblePosToServer(m_player.transform);

            CBattleFieldData.Instance.InitInputDamagePop(body.chanllengeInput.damagePotInfo);

            SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_DEMAGE_POP, body, (msg) =>
            {
                if (onSend != null)
                {
                    onSend(msg);
                }
            }, null, null, true);
        }
    }
    
    /// <summary>
    /// Only queues the buff. SyncBuff sends it in the late update.
    /// </summary>
    public void AddSyncBuff(int bID, int causeType, int causeID, long targetRID, long carriaerRID, bool add, int clientKey)
    {
        BuffInfo info = new BuffInfo();
        info.bid = bID;
        info.type = causeType;
        info.id = causeID;
        info.targetRid = targetRID;
        info.carriaerRid = carriaerRID;
        info.key = clientKey;
        m_needSyncBuffLs.Add(info);
    }

    /// <summary>
    /// All queued buffs go out in one package marked add. The queue is cleared right after the send
    /// call, not when the reply arrives. The reply updates each matching local buff's cc_times and
    /// refreshes the efficient buff list.
    /// </summary>
    public void SyncBuff()
    {
        if (m_needSyncBuffLs.Count == 0)
        {
            return;
        }

        if (!m_isInWar)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.chanllengeBuff = new CSChanllengeBuff();
        body.chanllengeBuff.add = true;
        for (int i = 0; i < m_needSyncBuffLs.Count; i++)
        {
            body.chanllengeBuff.buff.Add(m_needSyncBuffLs[i]);
        }
        SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_BUFF, body, delegate(SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.chanllengeBuff != null && msg.body.chanllengeBuff.add && msg.body.chanllengeBuff.buff != null && msg.body.chanllengeBuff.buff.Count > 0)
            {
                for (int i = 0; i < msg.body.chanllengeBuff.buff.Count; i++)
                {
                    BuffInfo info = msg.body.chanllengeBuff.buff[i];
                    BuffData data = CBuffSys.Instance.GetBuff(info.bid, info.carriaerRid);
                    if (data != null)
                    {
                        data.m_buff.m_ccTimes = info.cc_times;
                        CBuffSys.Instance.UpdateEfficientBuffList(data);
                    }
                }
            }
        }, null, null, true);
        m_needSyncBuffLs.Clear();
    }
#endregion 同步数据

#region 上次同步时间
    /// <summary>
    /// 血量为0时，立刻发包
    /// </summary>
    private void HandleHPZero()
    {
        if (m_clientHasCachedTime <= 0.3f)
        {
            m_clientHasCachedTime = 0.3f;
        }
    }
    /// <summary>
    /// 缓存时间到，向服务器同步数据
    /// </summary>
    private void ReqSyncClientCache(bool force)
    {
        m_clientHasCachedTime += Time.deltaTime;
        if ((m_clientHasCachedTime >= M_CACHE_MAX_TIME && m_seftReady) || force)
        {
            CBattleFieldData.Instance.SendSyncAttr();
            CBattleFieldData.Instance.SendDamageToSvr();
            CBattleFieldData.Instance.SendDamageToSvr_RTMonster(); // 实时竞技副本逻辑
            CBattleFieldData.Instance.SendDamagedToSvr_CountryWarCreature(); // 实时竞技边境战逻辑
            CBattleFieldData.Instance.SendDamagedToSvr_KingStatue();
            CBattleFieldData.Instance.SendDamagedToSvr_AreaBoss();
            PetSys.Instance.SendPetDamagedToSvr();
            if (m_player != null && m_player.CreatureState != Creature.CreatureGameState.CGS_Fight)
            {
                SyncSelfState(m_player.CreatureState);
            }
            m_clientHasCachedTime = 0.0f;
        }
    }
#endregion 上次同步时间

#region 监听角色属性改变
    /// <summary>
    /// Only the fields that differ between the two snapshots are sent. Nothing goes out when there
    /// is no difference or outside the RTPVP state.
    /// </summary>
    public void SelfAttChanged(PlayerData newData, PlayerData oldData)
    {
        CSAreaUpdateFight fight = newData.CompareUpdate(oldData);
        if (fight.values.Count == 0)
        {
            return;
        }
        if (!CheckIsRTPVPState())
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.areaUpdateFight = fight;
        Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_UPDATE_FIGHT, body, null, null, null, true);
    }
#endregion 监听角色属性改变

#region 监听属性改变
    /// <summary>
    /// Only buff-caused changes made by the local player are queued, and only while the buff still
    /// exists on the target. The queued change reaches the server on the next cache flush.
    /// </summary>
    public void OnAttrChanged(CreatureAttributeType type, CreatureAttributeValueType valueType,
        double valueChanged, double curValue, AttrChangeType changeType = AttrChangeType.None,
        int changeID = 0, long attackerRid = 0, long attackedRid = 0)
    {
        if (CheckPvpToEnemy(attackerRid, changeType) && m_needSyncAttr)
        {
            if (changeType == AttrChangeType.Buff)
            {
                if (CBuffSys.Instance.GetBuff(changeID, attackedRid) == null)
                {
                    return;
                }
                AttrChangedInfo info = new AttrChangedInfo();
                info.targetRid = attackedRid;
                info.attrType = (int)type;
                info.valueType = (int)valueType;
                info.valueChanged = valueChanged;
                info.curValue = curValue;
                CBattleFieldData.Instance.AddNeedSyncAttr(info);
                TortaDorTools.PvpDebug("defenser rid", attackedRid, "cat", type, "cavt", valueType, "curvalue", curValue);
            }
        }
    }

    /// <summary>
    /// True only in the RTPVP state, when the local player caused the change and the change type is
    /// not None.
    /// </summary>
    public bool CheckPvpToEnemy(long attID, AttrChangeType changeType)
    {
        if (CheckIsRTPVPState() && attID == CAccMgr.Instance.RID)
        {
            if (changeType != AttrChangeType.None)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same check for a pet, matched through its master's rid.
    /// </summary>
    public bool CheckPvpToEnemy(PetSys.RTPetKey attID, AttrChangeType changeType)
    {
        if (CheckIsRTPVPState() && attID.m_materRid == CAccMgr.Instance.RID)
        {
            if (changeType != AttrChangeType.None)
            {
                return true;
            }
        }
        return false;
    }
#endregion 监听属性改变

#region 角色同步
    /// <summary>
    /// A non-zero server position restores position and facing. Vector3.zero means no position is
    /// known, and then the player is placed at the born position and reports Transfering. The
    /// safe-area countdown restarts only on request and when inside the area.
    /// m_canEffectMaxHpEffect copies the safe flag.
    /// </summary>
    public void InitSelf(bool resetAreaSafeTime)
    {
        CRTPVPPlayerData self = m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        if (self != null && self.m_gb != null)
        {
            if (self.m_svrPos != Vector3.zero)
            {
                self.m_gb.transform.position = self.m_svrPos;
                self.m_gb.transform.eulerAngles = Instance.m_move.GetEulerAnglesByDirection(self.m_direction);
            }
            else
            {
                self.ResetToBornPos();

                // 同步状态
                Instance.SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
            }
            if (resetAreaSafeTime && self.m_isInSafeArea)
            {
                ResetInSafeareaTime();
            }
            m_canEffectMaxHpEffect = self.m_isInSafeArea;
        }
        if (m_seltInitCallBack != null)
        {
            m_seltInitCallBack();
            m_seltInitCallBack = null;
        }
    }

    // 同步状态
    public void SyncSelfState(Creature.CreatureGameState creatureState)
    {
        if (m_player != null)
        {
            float curSpeed = m_player.m_speed;
            if (GoalMgrSys.IsNavRoadFind || (GoalMgrSys.IsLineRoadFind && TargetSelectSys.EnableAutoFightInCountryBorder))
            {
                curSpeed = 6.525f;
            }

            m_move.CheckNeedUpdateSyn(creatureState, m_activatePlayerTrans.forward, curSpeed, m_player.m_speedBonus, m_activatePlayerTrans.position);
        }
    }

	/// <summary>
	/// Players whose controller is not an RTPVPPlayerController only get their server position
	/// stored in their data, for InitSelf to read. Otherwise the controller replays state, speed,
	/// direction, position and facing.
	/// </summary>
	private void SyncPlayerState(long rid, Possition pos)
    {
        if (m_data == null || m_data.GetPlayerCtrlByRid(rid) == null) 
        {
            return;
        }
        RTPVPPlayerController playerCtrl = m_data.GetPlayerCtrlByRid(rid) as RTPVPPlayerController  ;
        if (playerCtrl == null)
        {
            CRTPVPPlayerData playerData = m_data.GetPlayerByRid(rid);
            if (playerData != null)
            {
                playerData.m_svrPos = DisassembleSevrePos(pos);
            }
            return;
        }
        playerCtrl.SyncState(pos.state, pos.speed, pos.speedbonus, pos.dir, DisassembleSevrePos(pos) , pos.dy);
    }

	/// <summary>
	/// The input is replayed before the facing angle is applied.
	/// </summary>
	private void SyncPlayerInput(long rid, int input, PvpSkillInfo skill, Possition pos, Position targetPos = null, int prepareType = 0, float rotationY = 0f)
    {
        if (m_data == null)
        {
            return;
        }
        RTPVPPlayerController playerCtrl = m_data.GetPlayerCtrlByRid(rid) as RTPVPPlayerController;
        if (playerCtrl == null)
        {
            return;
        }
        playerCtrl.SyncInput(input, skill, pos, targetPos, prepareType);
        playerCtrl.SyncEulerAngles(rotationY);
    }

	/// <summary>
	/// The controller is looked up by the buff's targetRid, and rid is passed on as the buff
	/// source.
	/// </summary>
	private void SyncPlayerBuff(long rid, BuffInfo bi, bool add)
    {
        PlayerControllerBase playerCtrl = m_data.GetPlayerCtrlByRid(bi.targetRid);
        if (playerCtrl == null)
        {
            return;
        }
        playerCtrl.SyncBuff(rid, bi, add);
    }

    /// <summary>
    /// Attribute type 0 is handled as max HP and can only rise. With max 1000, a pushed 800 is
    /// skipped, while 1200 sets max to 1200 and current HP to curHP. Other types go to the
    /// creature. Types 0 and 1 then refresh the HP display: through an event for the local player,
    /// or through the loading controller for others that show HP.
    /// </summary>
    private void SyncPlayerBuffChangeAttr(List<AttrChangedInfo> acis)
    {
        for (int i = 0; i < acis.Count; i++)
        {
            Creature creature = m_data.GetCreatureByRid(acis[i].targetRid);
            if (creature == null)
            {
                continue;
            }
            if (acis[i].attrType == 0)
            {
                if (creature.m_creatureData.m_maxHP > acis[i].curValue)
                {
                    continue;
                }
                creature.m_creatureData.m_maxHP = acis[i].curValue;
                creature.m_creatureData.m_currentHP = (long)acis[i].curHP;
            }
            else
            {
                creature.SyncBuffChangeAttr(acis[i]);
            }

            if (acis[i].attrType == 0 || acis[i].attrType == 1)
            {
                if (acis[i].targetRid == CAccMgr.Instance.RID)
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                }
                else
                {
                    CRTPVPPlayerData pdata = m_data.GetPlayerByRid(acis[i].targetRid);
                    if (pdata != null && pdata.IsShowHP)
                    {
                        pdata.m_createLoadingController.SendUpdateHPMessage();
                    }
                }
            }
        }
    }

	/// <summary>
	/// Hits on targets that are not found are skipped one by one, and the rest of the batch is
	/// still applied.
	/// </summary>
	private void SyncPlayerNormalAttackDamage(long rid, PvpSkillInfo si, List<DamageInfo> dis)
    {
        Creature attacker = m_data.GetCreatureByRid(rid);
        if (attacker == null)
        {
            return;
        }
        for (int i = 0; i < dis.Count; i++)
        {
            Creature attackee = m_data.GetCreatureByRid(dis[i].targetRid);
            if (attackee == null)
            {
                continue;
            }
            attackee.SyncDamage(attacker, dis[i]);
        }
    }

    /// <summary>
    /// Same as player damage, but there is no attacker lookup and null is passed as the attacker.
    /// </summary>
    void SyncMonsterNormalAttackDamage(long rid, PvpSkillInfo si, List<DamageInfo> dis)
    {
        for (int i = 0; i < dis.Count; i++)
        {
            Creature attackee = m_data.GetCreatureByRid(dis[i].targetRid);
            if (attackee == null)
            {
                continue;
            }
            attackee.SyncDamage(null, dis[i]);
        }
    }
    #endregion 角色同步

    #region 安全区域处理
    /// <summary>
    /// 开始新一局的时候，初始化包括移动cd + 安全区时间
    /// </summary>
    private void ResetInSafeareaTime()
    {
        m_inSafeAreaTime = ConstantsData.GetValue(806024);
        m_hasShowSafeAreaWarnTips = false;
    }
    /// <summary>
    /// The value -1 marks the warning threshold as not yet read; the first countdown check loads it
    /// from the constants table.
    /// </summary>
    private float ConstantsData_806025 = -1;
    /// <summary>
    /// 检查角色是否已经在安全区
    /// </summary>
    private void UpdateCheckTransferPoint()
    {
        if (m_seftReady && CheckIsSolo() == false)
        {
            if(ConstantsData_806025 == -1)
            {
                ConstantsData_806025 = ConstantsData.GetValue(806025);
            }
            CRTPVPPlayerData self = m_data.GetPlayerByRid(CAccMgr.Instance.RID);
            if (self != null && self.m_isInSafeArea)
            {
                m_inSafeAreaTime -= Time.deltaTime;
                if (m_inSafeAreaTime < 0.0f)
                {
                    // 边境战中进入安全区域仅仅清buff，不再传送
                    if (Instance.CheckIsCountryBorder())
                    {
                        return;
                    }
                    self.Transfer();

                    // 同步状态
                    SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
                }
                else if (m_inSafeAreaTime <= ConstantsData_806025 && m_hasShowSafeAreaWarnTips == false)
                {
                    WindowRoot.ShowTips(TextData.GetText(182110, new string[] { ((int)ConstantsData_806025).ToString() }));
                    m_hasShowSafeAreaWarnTips = true;
                }
            }
        }
    }
#endregion 安全区域处理

#region 从服务器过来的协议
    /// <summary>
    /// 踢下线
    /// </summary>
    /// <param name="msg">Message.</param>
	private void HandleKickOff(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.kickoff == null)
        {
            return;
        }
        HandleErrorWindow.m_okCallBack = (a, b) =>
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
        };

        HandleErrorWindow.m_contentStr = TextData.GetText(msg.body.kickoff.why_id);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 106);
    }

    /// <summary>
    /// Pushed model changes are applied only to players already in m_data.
    /// </summary>
    void HandleOtherPlayerModelChange(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.areaUpdateModel != null)
        {
            CRTPVPPlayerData p = m_data.GetPlayerByRid(msg.body.areaUpdateModel.rid);
            if (p != null)
            {
                p.UpdateModel(msg.body.areaUpdateModel);
            }
        }
    }

    /// <summary>
    /// Unlike its neighbours, this handler does not check msg itself for null.
    /// </summary>
    void HandleOtherPlayerWeaponChange(SCPackage msg)
    {
        if (msg.body == null || msg.body.areaUpdateWeapon == null)
        {
            return;
        }
        CRTPVPPlayerData p = m_data.GetPlayerByRid(msg.body.areaUpdateWeapon.rid);
        if (p != null)
        {
            p.UpdateSkillOrWeapon(msg.body.areaUpdateWeapon);
        }
    }

    /// <summary>
    /// Pushed fight data replaces the stored values of a known player. Unknown rids are ignored.
    /// </summary>
    private void HandleOtherPlayerDataAttrChange(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.areaUpdateFight == null)
        {
            return;
        }
        CRTPVPPlayerData p = m_data.GetPlayerByRid(msg.body.areaUpdateFight.rid);
        if (p == null)
        {
            return;
        }
        p.UpdateFightData(msg.body.areaUpdateFight);
    }

#endregion 从服务器过来的协议

#region checker
    /// <summary>
    /// 检查是否处于实时竞技状态
    /// </summary>
    public bool CheckIsRTPVPState()
    {
        return GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && GameState.GetGameType() == GameType.TYPE_RTPVP;
    }
    /// <summary>
    /// 是否是单练状态
    /// </summary>
    public bool CheckIsSolo()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_Solo;
    }

    public bool CheckIsBattleWar()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_BattleField;
    }

    /// <summary>
    /// Team fuben counts as country border here, so every border-only path also runs in team fuben.
    /// </summary>
    public bool CheckIsCountryBorder()
    {
        return CheckIsRTPVPState() && (m_currentRTPTPType == EnumRTPVPType.ERPT_CountryBorder || m_currentRTPTPType == EnumRTPVPType.ERPT_TeamFuben);
    }

    public bool CheckIsTeamFuben()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_TeamFuben;
    }

    /// <summary>
    /// 这个竞技场是否需要隐藏主界面风听
    /// </summary>
    /// <returns></returns>
    public bool CheckHideWind()
    {
        return CheckIsRTPVPState() && m_currentRTPTPType == EnumRTPVPType.ERPT_BattleField;
    }
#endregion checker

#region 退出游戏
    /// <summary>
    /// Stops the connection's thread when the application quits.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_connection != null)
        {
            m_connection.CloseThread();
        }
    }
#endregion 退出游戏

    /// <summary>
    /// When it returns true, it also shows a tip as a side effect. Outside country-border or
    /// team-fuben mode it is always false.
    /// </summary>
    public bool IsInFightState()
    {
        bool isFight = false;
        if (CheckIsCountryBorder())
        {
            if (SceneManager.Instance.IsInFighttStatus())
            {
                WindowRoot.ShowTips(TextData.GetText(EnumText.CountryBorderFightStateEquip));
                isFight = true;
            }
        }
        return isFight;
    }

     /// <summary>
     /// Marks the session as in war and tells the server whether the local player was dead. If the
     /// reply names another area, the client re-enters that area and stops. A server relive type of
     /// 1 for a dead player restores full HP and the free-revive state. Another non-zero type with
     /// areaEnter takes the server's HP. With areaEnter, visible players are rebuilt and
     /// m_canSendMsg is set again.
     /// </summary>
     public void OnReconnect()
    {
        m_isInWar = true;
        CSPackageBody body = new CSPackageBody();
        body.areaReconnect = new CSAreaReconnect();
        if (CPlayer.GetSelf().m_player != null && CPlayer.GetSelf().m_player.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            body.areaReconnect.last_relive_type = true;
        }
        else
        {
            body.areaReconnect.last_relive_type = false;
        }
        Instance.SendMsgToPVPSrv(CS_CMD.CS_PVP_CMD_RECONNECT, body, (SCPackage msg) =>
        {
            if (msg.body.areaReconnect != null)
            {
                if (msg.body.areaReconnect.area_id != CCountryBorderPVPSys.Instance.CountryMapID)
                {
                    CCountryBorderPVPSys.Instance.OnReConnectEnterBattle(msg.body.areaReconnect.area_id);
                    return;
                }

                Debug.LogError("OnReconnect last_relive_type =" + msg.body.areaReconnect.last_relive_type);

                if (msg.body.areaReconnect.last_relive_type == 1 && body.areaReconnect.last_relive_type)
                {
                    // 可能在死亡但是在自由复活界面
                    if (CCountryBorderPVPSys.Instance != null)
                    {
                        Debug.LogError("OnReconnect HandleFreeAlive ");
                        CPlayer.GetSelf().m_currentHP = (long)CPlayer.GetSelf().m_maxHP;
                        CCountryBorderPVPSys.Instance.HandleFreeAliveWhenNetReconnect();
                        CCountryBorderPVPSys.Instance.ActiveSelfAliveStatus(CPlayer.GetSelf().m_player);
                        Instance.SyncSelfState(Creature.CreatureGameState.CGS_Transfering);
                    }
                }
                else if (msg.body.areaReconnect.last_relive_type != 0 && msg.body.areaEnter != null)
                {
                    CPlayer.GetSelf().m_currentHP = msg.body.areaEnter.hp;
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
                    if (CCountryBorderPVPSys.Instance != null)
                    {
                        CCountryBorderPVPSys.Instance.CheckNeedSyncSelfStatus(CPlayer.GetSelf().m_player, msg.body.areaEnter.hp);
                    }
                }
            }

            if (msg.body.areaEnter != null && CCountryBorderPVPSys.Instance != null)
            {
                CCountryBorderPVPSys.Instance.CreatePlayersInView(msg, true);
                m_canSendMsg = true;  // 必须置前
                CCountryBorderPVPSys.Instance.HandleInitAliveMsg(msg.body);
                RealTimeTeamFubenSys.Instance.NetReconnectSet(msg);
            }
        });

    }


#region 边境战相关
    /// <summary>
    /// isInv true marks the player not ready and invincible, and false marks it ready and
    /// attackable. The creature is changed only when player data exists.
    /// </summary>
    public void RefreshCountryBorderReady(long rid,bool isInv)
    {
        CRTPVPPlayerData player = m_data.GetPlayerByRid(rid);
        Creature creature = m_data.GetCreatureByRid(rid);
        if (player != null)
        {
            player.m_createLoadingController.IsReady = !isInv;
            if(creature != null)
            {
                creature.SetIsInvincible(isInv);
            }
        }
    }

    /// <summary>
    /// Sends an empty quit package that may be abandoned. Both callbacks are optional.
    /// </summary>
    public void SendPVPQuit(System.Action successCB = null, System.Action<SCPackage> failCB = null)
    {
        CSPackageBody body = new CSPackageBody();
        Instance.SendMsgToPVPSrv(CS_CMD.CS_CHANLLENGE_QUIT, body, (SCPackage msg) =>
        {
            if (successCB != null)
            {
                successCB();
            }
        }, (msg) =>
        {
            if (failCB != null)
            {
                failCB(msg);
            }
        }, null, true);
    }

    /// <summary>
    /// Incremental name sync: the head-label manager is updated with the full flag false.
    /// </summary>
    void OnPushNameAddSync(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.areaSyncName != null)
        {
            m_headLabelObjectMgr.UpdateMgr(msg.body.areaSyncName, false);
        }
    }

    /// <summary>
    /// Full name sync passes true, so the manager receives the whole set.
    /// </summary>
    void OnPushNameFullSync(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.areaSyncName != null)
        {
            m_headLabelObjectMgr.UpdateMgr(msg.body.areaSyncName, true);
        }
    }

    /// <summary>
    /// Tells the server about the locked target, only in country-border or team-fuben mode.
    /// </summary>
    public void ReportSetLockTarget(long playerRid)
    {
        if (Instance.CheckIsCountryBorder())
        {
            CSPackageBody body = new CSPackageBody();
            body.areaSetTarget = new CSAreaSetTarget();
            body.areaSetTarget.rid = playerRid;
            SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_SET_TARGET, body, null, null, null, true);
        }
    }

#region 伤害数字弹出
    private void OnPushDamagePop(SCPackage msg)
    {        
        // Damage-pop pushes arrive in the chanllengeInput field and are handed to the battlefield
        // data.
        CBattleFieldData.Instance.SyncDamagePop(msg.body.chanllengeInput);
    }
#endregion

    /// <summary>
    /// Applies the HP reported after another creature uses an item, passing that creature as both
    /// arguments to SyncHp.
    /// </summary>
    void OnPushItemUse(SCPackage msg)
    {
        Debug.Log(msg.body.chanllengeUseItemPush.hp);
        Creature creature = m_data.GetCreatureByRid(msg.body.chanllengeUseItemPush.rid);
        if (creature == null)
        {
            return;
        }
        creature.SyncHp(creature, msg.body.chanllengeUseItemPush.hp);
    }


    /// <summary>
    /// The bool from the event is passed on as the decrease flag of the FX display count.
    /// </summary>
    private void HandleCountryZonePlayerFXController(bool isDecrease)
    {
        m_playerFXController.HandleControllerShowNum(isDecrease);
    }

    /// <summary>
    /// A player from another country outside the local group gets its FX flag from the FX
    /// controller. A same-country player gets true while a team-fuben map is active. In every other
    /// case the flag is left unchanged.
    /// </summary>
    public void SetPlayerFXControllerFlag(CRTPVPPlayerData playerData)
    {
        if(playerData != null)
        {
            if(playerData.m_countryId != CAccMgr.Instance.CountryType)
            {
                if(!CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType,playerData.m_countryId,CAccMgr.Instance.Level,playerData.Level))
                {
                    playerData.m_canShowFX = m_playerFXController.CheckOjectCanShowFX(playerData.m_rid);
                    return;
                }
            }
            else
            {
                if(RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
                {
                    playerData.m_canShowFX = true;
                }
            }
        }
    }

    /// <summary>
    /// Lets the FX controller forget a player who left the country zone.
    /// </summary>
    private void HandleCountryZonePlayerRemove(long rid)
    {
        m_playerFXController.HandlePlayerLeave(rid);
    }

#endregion 边境战相关

#region 坐标
    /// <summary>
    /// Converts a transform into the server's Possition type through Vector3Util.
    /// </summary>
    public Possition AssemblePosToServer(Transform target)
    {
        return Vector3Util.PVPPosition(target);
    }

    /// <summary>
    /// Builds the plain Position type by copying x, y and z from the transform's world position.
    /// </summary>
    public Position AssemblePosToServerPosition(Transform target)
    {
        Position r = new Position();
        r.x = target.position.x;
        r.y = target.position.y;
        r.z = target.position.z;
        return r;
    }

    /// <summary>
    /// Returns the very same instance it was given, without copying.
    /// </summary>
    public Possition AssemblePosToServer(Possition svrPos)
    {
        return svrPos;
    }

    /// <summary>
    /// The two overloads turn either server position type back into a Vector3.
    /// </summary>
    public Vector3 DisassembleSevrePos(Possition svrPos)
    {
        return Vector3Util.Vector3(svrPos);
    }
    public Vector3 DisassembleSevrePos(Position svrPos)
    {
        return Vector3Util.Vector3(svrPos);
    }
    #endregion

    /// <summary>
    /// InitSelf sets this to match the local player's safe-area flag.
    /// </summary>
    public bool m_canEffectMaxHpEffect = true;

    /// <summary>
    /// Cleared by CloseConnect. OnReconnect sets it again before HandleInitAliveMsg runs.
    /// </summary>
    public bool m_canSendMsg = true;

    private float cameraEulerAngel_Y = 30f;

    /// <summary>
    /// ReqSetStatus sends these values as an int status type.
    /// </summary>
    public enum EnumPlayerStatus
    {
        EPS_WeaponChange = 0,
    }
}
