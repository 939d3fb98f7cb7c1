/*
 * Client networking hub that owns five protobuf connections (directory, login, router, main game
 * and realtime PVP), and SysUpdate pumps all of them each frame. Login gets a token and cipher key
 * in refreshLoginToken and fetches servers in DoServersPageReq. A state machine then connects the
 * router, takes the logic node it names and opens the main link. Requests get a shared sequence
 * number and wait in per-link callback maps until LogicRecvPack or PVPRecvPack dispatches the
 * reply, while a block machine per link watches their deadlines. Dropped links retry every 4
 * seconds, and requests that must not be lost wait as replays until a reconnect succeeds.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// Init sets Instance, and several methods reach back through CNetSys.Instance instead of this. The
/// main and PVP paths run in parallel: each has its own connection, state machine, block machine,
/// callback maps, wait dictionary and retry flags. Both take sequence numbers from the single m_Seq
/// counter.
/// </summary>
public class CNetSys : ISystem
{
    /// <summary>
    /// Block state of one link's pending requests. The transitions registered in Init move it to
    /// wait1 on a send, to wait2 on a tick once a request's block delay has passed, and back on
    /// replies. The block callback is told of every change.
    /// </summary>
    public enum EBLOCKSTATE
    {
        normal = 0,
        /// <summary>
        /// 发消息之后
        /// </summary>
        wait1 = 1,
        /// <summary>
        /// 等回消息的时候
        /// </summary>
        wait2 = 2
    }
    /// <summary>
    /// States for two separate TransferState machines: the main machine uses RouterConnectiong,
    /// LogicConnecting, Logined and Disconnected, and the PVP machine uses the PVP values.
    /// </summary>
    private enum ENETSYSSTATE
    {
        None = 0,
        //  登录地址下载
        DebugLoginDirConnecting,   // 正在请求登录地址列表
        DebugLoginDir,             // 登录地址列表请求成功

        // 逻辑登录
        DebugLoginConnecting,      // 正在连接登录服
        DebugLogin,                // 正在登录
        RouterConnectiong,         // 正在连接路由
        RouterGet,                 // 拿到了Router
        LogicConnecting,           // 正在连接逻辑服
        Logined,                   // Logined

        // 断线
        Disconnected,              // 断线中
        PVPConnecting,
        PVPConnected,
        PVPDisconnected
    }

    /// <summary>
    /// Event names wrapped into the static TransferStateInputEnum inputs below, which Init
    /// registers transitions on.
    /// </summary>
    private enum ENNetSysInput
    {
        LoginDirConnect,

        LoginDirConnected,

        LoginConnect,

        LoginConnected,

        LogicConnected,

        Disconnected,

        RouterConnected,

        PVPConnect,

        PVPConnected,

        PVPDisconnected
		
    }

    /// <summary>
    /// Set by Init and null before it.
    /// </summary>
    public static CNetSys Instance = null;

    /// <summary>
    /// Game-logic link that onRouterGetRsp opens to the logic node the router chose. Its disconnect
    /// callback, set in Init, feeds the main state machine and starts auto-reconnect.
    /// </summary>
    private CProtoNetConnect<tortador.CSPackage, tortador.SCPackage> m_MainConnection;

    /// <summary>
    /// Realtime PVP link that onPVPConnect opens to m_PVPip and m_PVPport. It has its own state
    /// machine and block machine.
    /// </summary>
    private CProtoNetConnect<tortador.CSPackage, tortador.SCPackage> m_PVPConnection;

    /// <summary>
    /// Short-lived login link: refreshLoginToken opens it, sends one login package and disconnects
    /// after the first reply.
    /// </summary>
    private CProtoNetConnect<login.CSPackage, login.SCPackage> m_LoginConnection;

    /// <summary>
    /// Short-lived router link: onConnectRouter sends one ROUTER_GET request over it and
    /// disconnects on the reply.
    /// </summary>
    private CProtoNetConnect<tortador.CSPackage, tortador.SCPackage> m_RouterConnection;

    /// <summary>
    /// Short-lived directory link used by DoServersPageReq. It is keyed with m_EnKey and given
    /// m_Token, so a login must have succeeded first.
    /// </summary>
    private CProtoNetConnect<lorlano.CSPackage, lorlano.SCPackage> m_DirConnection;


    /// <summary>
    /// Persistent push handlers keyed by command string, built as in GetCMDString; LogicRecvPack
    /// runs the handlers under the key of each incoming message.
    /// </summary>
    private CDealerMap<string, CDealerCB> m_mapDealer = new CDealerMap<string, CDealerCB>();
    /// <summary>
    /// One-shot reply handlers keyed by request sequence number. LogicRecvPack removes a key after
    /// running it, and the block machine scans the map for deadlines. The block state can return to
    /// normal only when this map is empty.
    /// </summary>
    private CDealerMap<int, CDealerCBOP> m_mapCallBack = new CDealerMap<int, CDealerCBOP>();

    /// <summary>
    /// PVP counterparts of m_mapDealer and m_mapCallBack, used by PVPRecvPack and the PVP block
    /// machine.
    /// </summary>
    private CDealerMap<string, CDealerCB> m_PVPmapDealer = new CDealerMap<string, CDealerCB>();
    private CDealerMap<int, CDealerCBOP> m_PVPmapCallBack = new CDealerMap<int, CDealerCBOP>();

    /// <summary>
    /// Caller's callback from LoginByDebug, or RetryConnectLogin for retries. onLogicConnected
    /// calls it once the main link is up, and RefreshServerList's timeout clears it when login
    /// fails.
    /// </summary>
    private NetLoginedCallBack m_LoginedCallBack;

    /// <summary>
    /// Rebuilt by each ConnectToPVPServer call around the caller's callback. onPVPConnected calls
    /// it with true, and onPVPConnect calls it with false when the connect fails.
    /// </summary>
    private NetLoginedCallBack m_PVPConnectedCallBack;

    /// <summary>
    /// Login server entries built in Init; getCurServer picks one by m_stClientData.loginServer.
    /// </summary>
    public List<CServerConfigNode> m_lstServers = new List<CServerConfigNode>();

    /// <summary>
    /// Shared input objects for the TransferState machines. Init registers each transition on one
    /// of them, and InputData is called with the same object to fire it.
    /// </summary>
    private static readonly TransferStateInput DNetSysInputDebugLoginDir = new TransferStateInputEnum<CNetSys.ENNetSysInput>(CNetSys.ENNetSysInput.LoginDirConnect);
    private static readonly TransferStateInput DNetSysInputDebugLogin = new TransferStateInputEnum<CNetSys.ENNetSysInput>(CNetSys.ENNetSysInput.LoginConnect);
    private static readonly TransferStateInput DNetSysInputDebugLoginRsp = new TransferStateInputCmdMsg<login.CS_CMD, login.SCPackage>(login.CS_CMD.CS_LOGIN_CMD_GUEST);
    private static readonly TransferStateInput DNetSysInputLogicConnected = new TransferStateInputEnum<CNetSys.ENNetSysInput>(CNetSys.ENNetSysInput.LogicConnected);
    private static readonly TransferStateInput DNetSysInputDisconnected = new TransferStateInputEnum<CNetSys.ENNetSysInput>(CNetSys.ENNetSysInput.Disconnected);
    /// <summary>
    /// Init registers on these static objects, while SendMsg, ReSend and LogicRecvPack feed freshly
    /// built TransferStateInputMsg objects of the same generic type.
    /// </summary>
    private static readonly TransferStateInput DNetSysInputSendMsg = new TransferStateInputMsg<CDealerCBOP>();
    /// <summary>
    /// SysUpdate feeds this every frame so the block machine can check deadlines.
    /// </summary>
    private static readonly TransferStateInput DNetSysInputTick = new TransferStateInput();
    /// <summary>
    /// Fed by ResetToken; its handler clears all pending main reply callbacks.
    /// </summary>
    private static readonly TransferStateInput DNetSysInputForceReset = new TransferStateInput();
    private static readonly TransferStateInput DNetSysInputRecvMsg = new TransferStateInputMsg<tortador.SCPackage>();
    // 路由连接
    private static readonly TransferStateInput DNetSysInputRouterConnected = new TransferStateInputEnum<ENNetSysInput>(ENNetSysInput.RouterConnected);
    /// <summary>
    /// Keyed on the ROUTER_GET command. onConnectRouter wraps the router's reply in a
    /// TransferStateInputCmdMsg carrying the reply's command, which drives RouterConnectiong to
    /// LogicConnecting.
    /// </summary>
    private static readonly TransferStateInput DNetSysInputRouterGetRsp = new TransferStateInputCmdMsg<tortador.CS_CMD, tortador.SCPackage>(tortador.CS_CMD.CS_LOGIC_CMD_ROUTER_GET);
    // DNetSysInputUseOldToken在这里等同于使用旧的token占位符
    private static readonly TransferStateInput DNetSysInputUseOldToken = new TransferStateInput();

    //===================================

    private static readonly TransferStateInput DNetSysInputPVPConnect = new TransferStateInputEnum<ENNetSysInput>(ENNetSysInput.PVPConnect);
    /// <summary>
    /// PVP counterparts of the inputs above, used only by m_stPVPNetState and m_stPVPBlockState.
    /// </summary>
    private static readonly TransferStateInput DNetSysInputPVPConnected = new TransferStateInputEnum<ENNetSysInput>(ENNetSysInput.PVPConnected);
    private static readonly TransferStateInput DNetSysInputPVPDisconnected = new TransferStateInputEnum<ENNetSysInput>(ENNetSysInput.PVPDisconnected);
    private static readonly TransferStateInput DNetSysInputPVPRecvMsg = new TransferStateInputMsg<tortador.SCPackage>();
    private static readonly TransferStateInput DNetSysInputPVPSendMsg = new TransferStateInputMsg<CDealerCBOP>();
    private static readonly TransferStateInput DNetSysInputPVPTick = new TransferStateInput();
    private static readonly TransferStateInput DNetSysInputPVPForceReset = new TransferStateInput();

    // 当前在加载
    private bool m_isInLoading = false;
    /// <summary>
    /// While true, onBlockWait2Tick and its PVP twin skip their timeout checks. When the flag
    /// changes from true to false, every pending send time is reset to now, so time spent loading
    /// does not count toward any request's timeout.
    /// </summary>
    public bool IsInLoading
    {
        get { return m_isInLoading; }
        set
        {
            if (m_isInLoading && false == value)
            {
                ResetMessageSendTime();
            }
            m_isInLoading = value;
        }
    }

    // 阻塞状态回调
    public BlockCallBack m_BlockCallBack;
    /// <summary>
    /// PVP twin of m_BlockCallBack, told of each m_stPVPBlockState change.
    /// </summary>
    public BlockCallBack m_PVPBlockCallBack;

    // 阻塞状态
    private TransferState<EBLOCKSTATE> m_stBlockState;
    private TransferState<EBLOCKSTATE> m_stPVPBlockState;

    // 服务器列表
    private lorlano.SCDirGetRsp m_serverList;

    /// <summary>
    /// RefreshRecommendServers rebuilds this list in place. The same list object is stored as page
    /// 0 of m_pageServerDic, so later rebuilds show through that page.
    /// </summary>
    private List<lorlano.SCDirServer> m_recommndServerList = new List<lorlano.SCDirServer>();

    /// <summary>
    /// Directory results by page number. Page 0 is the recommended list, and pages from 1 up hold
    /// the servers of each page request; a new reply replaces the stored page.
    /// </summary>
    private Dictionary<int, List<lorlano.SCDirServer>> m_pageServerDic = new Dictionary<int, List<lorlano.SCDirServer>>();

    /// <summary>
    /// PVPDisConnect sets this before disconnecting, and a successful PVP connect clears it. While
    /// it is set, a PVP disconnect does not start auto-reconnect and UpdatePVPRetryTimes does
    /// nothing.
    /// </summary>
    private bool m_initiativePVPDisConnect;

    /// <summary>
    /// Set when the router replies with SERVER_FULL and cleared on the next successful router
    /// reply. While it is set, ShowErrorWindow returns without showing anything.
    /// </summary>
    private bool m_serverFull;

    /// <summary>
    /// Default only; Init replaces it with a value from ConstantsData.
    /// </summary>
    public int m_serverPageCount = 10; //一页10个

    // 状态机
    private TransferState<ENETSYSSTATE> m_stNetState;        // 网络状态
    private TransferState<ENETSYSSTATE> m_stPVPNetState;

    /// <summary>
    /// Requests sent with canAbandon false, keyed by sequence number. An entry survives a client
    /// timeout so ReSendMsg can send the same package again; any other reply removes it.
    /// </summary>
    private Dictionary<int, CDealerCBOP> m_waitPackDic = new Dictionary<int, CDealerCBOP>();
    private Dictionary<int, CDealerCBOP> m_PVPwaitPackDic = new Dictionary<int, CDealerCBOP>();

    // 登录时的Token
    public NetToken m_Token;

    // 加密协议
    private string m_EnKey;

    private bool m_hasInit = false;

    // 是否初始化的Token
    private int m_isNew;

    /// <summary>
    /// Both are filled from the login token reply in refreshLoginToken.
    /// </summary>
    public string m_strOpenID;
    public string m_strToken;

    // 上次用户名
    private string m_UserName = "";

    // 奇虎UserId
    public string m_qihooUserID;

    // PVP服
    private string m_PVPip;
    /// <summary>
    /// ConnectToPVPServer stores this endpoint so retries can reconnect without the caller.
    /// </summary>
    private int m_PVPport;

    // 消息序号
    public int m_Seq;

    /// <summary>
    /// Static list of saved account records, most recent first and at most 10 entries.
    /// GetLocalLoginData loads it and SaveLoginData rewrites it.
    /// </summary>
    public static tortador.CDLoginDataList m_stLoginRecordList = new tortador.CDLoginDataList();

    /// <summary>
    /// NotifyWifiEnv sets this; nothing in this class sets it back to false.
    /// </summary>
    private bool m_bWifi;

    public bool CheckWifiEnv
    {
        get { return m_bWifi; }
    }

    //有没有请求回
    private bool m_bGetServerList = false;

    /// <summary>
    /// Set by ResetToken. It blocks automatic reconnect and the error window, and it makes
    /// SendNetMsg skip its not-connected handling.
    /// </summary>
    public bool m_isForceOut = false;
    /// <summary>
    /// Attempts made by TryAutoConnect and PVPTryAutoConnect since the last reset. From the third
    /// call on, TryAutoConnect may show the error window instead of trying again, and
    /// PVPTryAutoConnect always does.
    /// </summary>
    private int m_mainConnectRetryTimes = 0;
    private int m_PVPConnectRetryTimes = 0;
    /// <summary>
    /// Marks a failed login for RefreshServerList's 10-second check. It is set by a failed token
    /// refresh or by login errno 51007.
    /// </summary>
    public bool m_showError = false;

    /// <summary>
    /// Current account record (login server, zone, page); SaveLoginData copies it to the front of
    /// m_stLoginRecordList.
    /// </summary>
    public tortador.CDLoginData m_stClientData;
    private string m_lastServerName;

    /// <summary>
    /// TimerSys timestamp of the last main retry attempt; UpdateRetryTimes compares it with
    /// DELTA_RETRY_TIME.
    /// </summary>
    private int m_lastRetryTimes = 0;
    private int m_PVPlastRetryTimes = 0;

    /// <summary>
    /// True while the frame-driven main auto-reconnect is active. A successful RetryConnectLogin or
    /// a call to ShowErrorWindow clears it.
    /// </summary>
    private bool m_isRetry = false;
    private bool m_isPVPRetry = false;

    /// <summary>
    /// Replays queued by command string while the main link is down or timed out; RetryConnectLogin
    /// runs and clears them after a reconnect. Each key holds one entry, so a second request with
    /// the same command string is not queued.
    /// </summary>
    private Dictionary<string, ReConnectSucCallBack> m_reConnectSucCallBack = new Dictionary<string, ReConnectSucCallBack>();

    /// <summary>
    /// PVP replay queue: PVPSendNetMsg fills it and onPVPConnect drains it after a PVP reconnect.
    /// </summary>
    private Dictionary<string, ReConnectSucCallBack> m_PVPreConnectSucCallBack = new Dictionary<string, ReConnectSucCallBack>();

    private delegate void ReConnectSucCallBack();

    /// <summary>
    /// Seconds between retry attempts, used for the frame-driven retries and for the retry
    /// coroutine and timer.
    /// </summary>
    private const float DELTA_RETRY_TIME = 4f;

    /// <summary>
    /// The running RetryConnect coroutine; HandRetry stops it before starting a new one.
    /// </summary>
    private UnityEngine.Coroutine retryCoroutine;
    /// <summary>
    /// Generation counters. Each HandRetry or HandPVPRetry call increments one, and a pending check
    /// that sees a different value gives up.
    /// </summary>
    private int retrySeq = 0;
    private int PVPretrySeq = 0;

    /// <summary>
    /// Static gate for main-server sends, false by default; CanSendToMainSrv requires it to be
    /// true.
    /// </summary>
    public static bool m_canSendToMainSrv = false;

    /// <summary>
    /// Reads m_Token, so it throws while no token is held, for example after ResetToken.
    /// </summary>
    public ulong UID
    {
        get
        {
            return m_Token.m_UID;
        }
    }

    /// <summary>
    /// Sent as is_reconnect in the main connect request; LoginByDebug sets it, and it is true for
    /// retry logins.
    /// </summary>
    private bool m_isReconnect;

    /// <summary>
    /// Set before a PVP retry connect. onPVPConnect clears it and replays the PVP queue when that
    /// connect succeeds.
    /// </summary>
    private bool m_isPVPReconnect = false;

    /// <summary>
    /// Set after a full directory request (reqType 0); requestServerList then answers from the
    /// cache.
    /// </summary>
    private bool m_hasAllServers;

    /// <summary>
    /// Linear search of the cached directory by sid, returning null when nothing matches.
    /// m_serverList must already be set.
    /// </summary>
    private lorlano.SCDirServer getZoneNode(int zid)
    {
        foreach (var node in m_serverList.servers)
        {
            if (node.sid == zid)
            {
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// If the saved zone is missing from the directory, for example zid -1 after a server change,
    /// RandomZid picks a zone. That zone is stored in m_stClientData before the lookup runs again.
    /// </summary>
    public lorlano.SCDirServer getCurZoneNode()
    {
        if (null == getZoneNode(m_stClientData.zid))
        {
            m_stClientData.zid = RandomZid();
        }
        return getZoneNode(m_stClientData.zid);
    }

    /// <summary>
    /// A saved page takes priority. Otherwise the page is the server's 1-based position divided by
    /// the page size, plus one. With 10 per page, the 15th server gives 15 / 10 + 1 = 2 and the 3rd
    /// gives 1. The result is 0 when zid is not in the list.
    /// </summary>
    public int GetServerPageID(int zid)
    {
        if (m_stClientData.m_zPage > 0)
        {
            return m_stClientData.m_zPage;
        }

        var curSvrIndex = 0;
        var curPage = 0;
        foreach (var node in CNetSys.Instance.m_serverList.servers)
        {
            curSvrIndex++;
            if (node.sid == zid)
            {
                curPage = curSvrIndex / m_serverPageCount + 1;
                break;
            }
        }
        return curPage;
    }

    /// <summary>
    /// Zone choice in three tiers. First it picks a random zone where the account has a role.
    /// Failing that, it picks a random recommended zone that is also in the directory. Otherwise it
    /// returns the highest sid, or -1 when the directory is empty.
    /// </summary>
    private int RandomZid()
    {
        List<int> lstZid = new List<int>();
        foreach (var node in m_serverList.servers)
        {
            if (node.hasRole)
            {
                lstZid.Add(node.sid);
            }
        }
        if (lstZid.Count == 0)
        {
            foreach (var node in m_serverList.servers)
            {
                for (int i = 0; i < m_recommndServerList.Count; ++i)
                {
                    if (node.sid == m_recommndServerList[i].sid)
                    {
                        lstZid.Add(m_recommndServerList[i].sid);
                        break;
                    }
                }
            }
        }
        if (lstZid.Count == 0)
        {
            int maxZid = -1;
            foreach (var node in m_serverList.servers)
            {
                maxZid = Mathf.Max(maxZid, node.sid);
            }
            return maxZid;
        }
        else
        {
            // Integer Random.Range excludes the upper bound, so the index stays inside lstZid,
            // which is non-empty here.
            int index = UnityEngine.Random.Range(0, lstZid.Count);
            return lstZid[index];
        }
    }

    /// <summary>
    /// Looks up the router-chosen logic node among the current zone's logic nodes; it returns null
    /// when no lid matches.
    /// </summary>
    private lorlano.SCDirServerLogicNode getLogicNodeByID(int logicID)
    {
        foreach (var node in getCurZoneNode().logic.nodes)
        {
            if (node.lid == logicID)
            {
                return node;
            }
        }
        return null;
    }

    /// <summary>
    /// Drops the token so the next refreshLoginToken does a full login, and sets m_isForceOut to
    /// stop reconnect handling. It then closes the main link and force-resets the block machine,
    /// which clears every pending main reply callback.
    /// </summary>
    public void ResetToken()
    {
        m_Token = null;
        m_isForceOut = true;
        m_MainConnection.Disconnect(true);
        m_stBlockState.InputData(DNetSysInputForceReset);
        UnityEngine.Debug.LogError("rest close main connect");
    }
    /// <summary>
    /// Channel id sent in the client info. The LJ and SJoy SDKs report their own channel ids; any
    /// other platform sends its own enum value.
    /// </summary>
    private int getChannel()
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LJ)
        {
            return (int)LJSDKChannelSys.GetLJSDKChannelLabel();
        }
        else if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SJoy)
        {
            return SJoySDKChannelSys.GetSJoyChannelIDForServer();
        }

        return (int)Version.Instance.GetCurrentSdkPlatform();
    }

    /// <summary>
    /// Only the MSDK_DFWS platform sends a token here; every other platform sends an empty string.
    /// </summary>
    private string getChannelToken()
    {
        string token = "";

        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS)
        {
            token = CSDKData.m_MSDKData.m_openKey;
        }

        return token;
    }

    /// <summary>
    /// The listed platforms report the channel from Version.GetTianTuoChannel; all others fall back
    /// to getChannel.
    /// </summary>
    private int GetSQPid()
    {
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopu || Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopuPC ||
            Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_YingyongBao)
        {
            return Version.Instance.GetTianTuoChannel();
        }
        else
        {
            return getChannel();
        }
    }



    /// <summary>
    /// Makes sure a valid token exists before cb runs. If a token is held and not expired, cb runs
    /// at once. Otherwise a login package for the current SDK platform goes out over
    /// m_LoginConnection, and cb gets the result when the reply arrives. That reply also sets
    /// m_EnKey, the cipher key for the directory, router and main links.
    /// </summary>
    private void refreshLoginToken(NetLoginedCallBack cb)
    {
        UnityEngine.Debug.Log(" i am to login token");
        if (m_Token == null || m_Token.isExpired())
        {
            // getCurServer supplies the login endpoint for the server picked by setCurServer, or
            // the first entry.
            CServerConfigNode stCurNode = getCurServer();

            login.CSPackage stPack = new login.CSPackage();
            stPack.head = new login.CSPackageHead();
            stPack.body = new login.CSPackageBody();
            stPack.body.ploginReq = new login.CSPlatformLoginReq();

            stPack.head.seq = 0;


            // Saves the current account record, including the zid sent below, before the request
            // goes out.
            SaveLoginData();
            // The debug platform logs in as a guest using the name stored by LoginByDebugDir; the
            // zone and device id still go in ploginReq.
            if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Debug)
            {
                stPack.head.cmd = login.CS_CMD.CS_LOGIN_CMD_GUEST;
                stPack.body.guestReq = new login.CSLoginGuestReq();
                stPack.body.guestReq.platform = login.PLATFORM_TYPE.debug;
                stPack.body.guestReq.id = m_UserName;

                stPack.body.ploginReq.d_info = new login.device_info();
                stPack.body.ploginReq.d_info.zid = m_stClientData.zid;
                stPack.body.ploginReq.d_info.mac = PlatformSettings.GetDeviceIdentifier();
            }
            else
            {
                // Every other platform sends its platform id, device info and OS details. The
                // switch below adds one platform-specific credential block, and a platform with no
                // case sends none.
                stPack.head.cmd = login.CS_CMD.CS_LOGIN_CMD_PLATFORM_LOGIN;
                stPack.body.ploginReq = new login.CSPlatformLoginReq();
                stPack.body.ploginReq.p_id = (int)Version.Instance.GetCurrentSdkPlatform();

                stPack.body.ploginReq.d_info = new login.device_info();
                stPack.body.ploginReq.d_info.zid = m_stClientData.zid;
                stPack.body.ploginReq.d_info.mac = PlatformSettings.GetDeviceIdentifier(); ;

                stPack.body.ploginReq.ex = new login.CSPlatformLoginEx();
                stPack.body.ploginReq.ex.os_version = SystemInfo.operatingSystem;
                stPack.body.ploginReq.ex.phone_version = SystemInfo.deviceName;



                //暂时只考虑联运平台
                switch ((int)Version.Instance.GetCurrentSdkPlatform())
                {
                    case (int)ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
                    case (int)ENUM_SDK_PLATFORM.ESP_YingyongBao:
                    case (int)ENUM_SDK_PLATFORM.ESP_HuiGuanWang:
                    case (int)ENUM_SDK_PLATFORM.ESP_YGK:
                        // MSDK-based platforms send either the sq block or the wx block depending
                        // on the SDK's sub-platform; both carry the SDK's openKey.
                        if (CSDKData.m_MSDKData.m_subPlatfrom == 1)
                        {
                            stPack.body.ploginReq.sq = new login.yyb_login_sq();
                            stPack.body.ploginReq.sq.openid = CSDKData.m_MSDKData.m_openID;
                            stPack.body.ploginReq.sq.openkey = CSDKData.m_MSDKData.m_openKey;
                        }
                        else
                        {
                            stPack.body.ploginReq.wx = new login.yyb_login_wx();
                            stPack.body.ploginReq.wx.openid = CSDKData.m_MSDKData.m_openID;
                            stPack.body.ploginReq.wx.accessToken = CSDKData.m_MSDKData.m_openKey;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_LJ:
                        {
                            stPack.body.ploginReq.lengjing = new login.lengjing_login();
                            int ljcid = (int)LJSDKChannelSys.GetLJSDKChannelLabel();
                            stPack.body.ploginReq.lengjing.userId = CSDKData.m_LJSDKData.m_uid;
                            stPack.body.ploginReq.lengjing.channel = CSDKData.m_LJSDKData.m_channel;
                            stPack.body.ploginReq.lengjing.token = CSDKData.m_LJSDKData.m_token;
                            stPack.body.ploginReq.lengjing.c_p_id = ljcid.ToString();
                        }
                        break;//10004,冷静
                    case (int)ENUM_SDK_PLATFORM.ESP_TianTuo:
                        {
                            stPack.body.ploginReq.tiantuo = new login.tiantuo_login();
                            stPack.body.ploginReq.tiantuo.openid = CSDKData.m_TianTuoSDKData.m_uid;
                            stPack.body.ploginReq.tiantuo.sign_up = CSDKData.m_TianTuoSDKData.m_sign_up;
                        }
                        break;//10003 天拓

                    case (int)ENUM_SDK_PLATFORM.ESP_ddz_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_qtzj_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_jztg_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_dsznbk_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_fmxyz_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_dxt_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
                        {
                            stPack.body.ploginReq.ioshd = new login.tiantuo_login();
                            stPack.body.ploginReq.ioshd.openid = CSDKData.m_TianTuoSDKData.m_uid;
                            stPack.body.ploginReq.ioshd.sign_up = CSDKData.m_TianTuoSDKData.m_sign_up;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_IPAY:
                    case (int)ENUM_SDK_PLATFORM.ESP_TianTuoHD:
                        {
                            stPack.body.ploginReq.iapppay = new login.tiantuo_login();
                            stPack.body.ploginReq.iapppay.openid = CSDKData.m_TianTuoSDKData.m_uid;
                            stPack.body.ploginReq.iapppay.sign_up = CSDKData.m_TianTuoSDKData.m_sign_up;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_UC:
                        {
                            stPack.body.ploginReq.uc = new login.uc_login();
                            string strSID = CSDKData.m_UCSDKData.strSid;
                            if (string.IsNullOrEmpty(strSID))
                            {
                                UnityEngine.Debug.Log("UCSDK_SID==null");
                            }

                            stPack.body.ploginReq.uc.sid = strSID;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_BD:
                        stPack.body.ploginReq.baidu = new login.baidu_login();
                        stPack.body.ploginReq.baidu.AccessToken = CSDKData.m_BDSDKData.m_StrAccToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_MI:
                        {
                            stPack.body.ploginReq.xiaomi = new login.xiaomi_login();
                            stPack.body.ploginReq.xiaomi.uid = CSDKData.m_MiSdkData.m_strUID;
                            stPack.body.ploginReq.xiaomi.session = CSDKData.m_MiSdkData.m_strSession;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_OPPO:
                        {
                            stPack.body.ploginReq.oppo = new login.oppo_login();
                            string strToken = CSDKData.m_oppoSDKData.strToken;
                            string strSoid = CSDKData.m_oppoSDKData.StrSoid;
                            stPack.body.ploginReq.oppo.oauth_token = strToken;
                            stPack.body.ploginReq.oppo.ssoid = strSoid;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_vivo:
                        stPack.body.ploginReq.vivo = new login.vivo_login();
                        stPack.body.ploginReq.vivo.access_token = CSDKData.m_vivoSDKData.strAuthToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_lenovo:
                        stPack.body.ploginReq.lianxiang = new login.lianxiang_login();
                        stPack.body.ploginReq.lianxiang.token = CSDKData.m_lenovoSDKData.strToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_huawei:
                        stPack.body.ploginReq.huawei = new login.huawei_login();
                        stPack.body.ploginReq.huawei.access_token = CSDKData.m_huaweiSDKData.strGameAuthSign;
                        stPack.body.ploginReq.huawei.player_id = CSDKData.m_huaweiSDKData.strPlayerID;
                        stPack.body.ploginReq.huawei.ts = CSDKData.m_huaweiSDKData.strTs;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_sogou:
                        stPack.body.ploginReq.sougou = new login.sougou_login();
                        stPack.body.ploginReq.sougou.user_id = CSDKData.m_sogouSDKData.strUseID;
                        stPack.body.ploginReq.sougou.session_key = CSDKData.m_sogouSDKData.strSession;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_qihoo360:
                        {
                            stPack.body.ploginReq.qihoo = new login.qihoo_login();
                            string strToken = CSDKData.m_qihooSDKData.strToken;
                            stPack.body.ploginReq.qihoo.access_token = strToken;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_jinli:
                        stPack.body.ploginReq.jinli = new login.jinli_login();
                        stPack.body.ploginReq.jinli.playerID = CSDKData.m_jinliSDKData.strPlayerID;
                        stPack.body.ploginReq.jinli.amigoToken = CSDKData.m_jinliSDKData.strToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_mzw:
                        stPack.body.ploginReq.muzhiwan = new login.muzhiwan_login();
                        stPack.body.ploginReq.muzhiwan.token = CSDKData.m_mzwSDKData.strToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_yyh:
                        stPack.body.ploginReq.yingyonghui = new login.yingyonghui_login();
                        stPack.body.ploginReq.yingyonghui.ticket = CSDKData.m_yyhSDKData.strTicket;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_pps:
                        stPack.body.ploginReq.pps = new login.pps_login();
                        stPack.body.ploginReq.pps.uid = CSDKData.m_ppsSDKData.strUserID;
                        stPack.body.ploginReq.pps.time = CSDKData.m_ppsSDKData.strTime;
                        stPack.body.ploginReq.pps.sign = CSDKData.m_ppsSDKData.strsign;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_htc:
                        stPack.body.ploginReq.htc = new login.htc_login();
                        stPack.body.ploginReq.htc.openid = CSDKData.m_htcSDKData.strUserID;
                        stPack.body.ploginReq.htc.account = CSDKData.m_htcSDKData.strAccount;
                        stPack.body.ploginReq.htc.sign = CSDKData.m_htcSDKData.strAccountSign;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_kugou:
                        stPack.body.ploginReq.kugou = new login.kugou_login();
                        stPack.body.ploginReq.kugou.openid = CSDKData.m_kugouSDKData.strUseName;
                        stPack.body.ploginReq.kugou.token = CSDKData.m_kugouSDKData.strToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_coolpad:
                        stPack.body.ploginReq.kupai = new login.kupai_login();
                        stPack.body.ploginReq.kupai.authcode = CSDKData.m_coolpadSDKData.strAuthCode;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_m4399:
                        stPack.body.ploginReq.p4399 = new login.p4399_login();
                        stPack.body.ploginReq.p4399.openid = CSDKData.m_4399SDKData.strUID;
                        stPack.body.ploginReq.p4399.state = CSDKData.m_4399SDKData.strState;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_youku:
                        stPack.body.ploginReq.youku = new login.youku_login();
                        stPack.body.ploginReq.youku.sessionid = CSDKData.m_youkuSDKData.strSession;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_wdj:
                        stPack.body.ploginReq.wandoujia = new login.wandoujia_login();
                        stPack.body.ploginReq.wandoujia.sid = CSDKData.m_wdjSDKData.strSid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_anzhi:
                        {
                            stPack.body.ploginReq.anzhi = new login.anzhi_login();
                            string sid = CSDKData.m_anzhiSDKData.strSID;
                            stPack.body.ploginReq.anzhi.sid = sid;
                            stPack.body.ploginReq.anzhi.cptoken = CSDKData.m_anzhiSDKData.cptoken;
                            stPack.body.ploginReq.anzhi.deviceId = CSDKData.m_anzhiSDKData.deviceId;
                        }
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_meizu:
                        stPack.body.ploginReq.meizu = new login.meizu_login();
                        stPack.body.ploginReq.meizu.uid = CSDKData.m_meizuSDKData.strUID;
                        stPack.body.ploginReq.meizu.session_id = CSDKData.m_meizuSDKData.strSession;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_xinlang:
                        stPack.body.ploginReq.xinlang = new login.xinlang_login();
                        stPack.body.ploginReq.xinlang.suid = CSDKData.m_sinaSDKData.sUID;
                        stPack.body.ploginReq.xinlang.deviceid = CSDKData.m_sinaSDKData.sDeviceID;
                        stPack.body.ploginReq.xinlang.token = CSDKData.m_sinaSDKData.sToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_pptv:
                        stPack.body.ploginReq.pptv = new login.pptv_login();
                        stPack.body.ploginReq.pptv.sessionid = CSDKData.m_pptvSDKData.session;
                        stPack.body.ploginReq.pptv.username = CSDKData.m_pptvSDKData.BindUsrName;//2.2.CP统一平台使用
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_dianxin:
                        stPack.body.ploginReq.dianxin = new login.dianxin_login();
                        stPack.body.ploginReq.dianxin.code = CSDKData.m_dianxinSDKData.strcode;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_dangle:
                        stPack.body.ploginReq.dangle = new login.dangle_login();
                        stPack.body.ploginReq.dangle.umid = CSDKData.m_dangleSDKData.strUID;
                        stPack.body.ploginReq.dangle.token = CSDKData.m_dangleSDKData.strToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_1767SDK_IOS:
                        stPack.body.ploginReq.yqyx_ios = new login.yqyx_ios_login();
                        stPack.body.ploginReq.yqyx_ios.checkCode = CSDKData.m_p1767SDKData.code;
                        stPack.body.ploginReq.yqyx_ios.userID = CSDKData.m_p1767SDKData.userid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_1767SDK_Android_YQYX:
                        stPack.body.ploginReq.yqyx_android = new login.yqyx_android_login();
                        stPack.body.ploginReq.yqyx_android.checkCode = CSDKData.m_p1767SDKData.code;
                        stPack.body.ploginReq.yqyx_android.userID = CSDKData.m_p1767SDKData.userid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_1767SDK_Android_Third:
                        stPack.body.ploginReq.yqyx_third = new login.yqyx_android_login();
                        stPack.body.ploginReq.yqyx_third.checkCode = CSDKData.m_p1767SDKData.code;
                        stPack.body.ploginReq.yqyx_third.userID = CSDKData.m_p1767SDKData.userid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_1767SDK_MAC:
                        stPack.body.ploginReq.yqyx_hkmac = new login.yqyx_android_login();
                        stPack.body.ploginReq.yqyx_hkmac.checkCode = CSDKData.m_p1767SDKData.code;
                        stPack.body.ploginReq.yqyx_hkmac.userID = CSDKData.m_p1767SDKData.userid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_1767SDK_APPSTORE:
                        stPack.body.ploginReq.yqyx_ios = new login.yqyx_ios_login();
                        stPack.body.ploginReq.yqyx_ios.checkCode = CSDKData.m_p1767SDKData.code;
                        stPack.body.ploginReq.yqyx_ios.userID = CSDKData.m_p1767SDKData.userid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_1767SDK_YQYX_GOOGLEPLAY:
                        stPack.body.ploginReq.yqyx_hkmac = new login.yqyx_android_login();
                        stPack.body.ploginReq.yqyx_hkmac.checkCode = CSDKData.m_p1767SDKData.code;
                        stPack.body.ploginReq.yqyx_hkmac.userID = CSDKData.m_p1767SDKData.userid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_VietNam_YiNi:
                        stPack.body.ploginReq.yn = new login.yn_login();
                        stPack.body.ploginReq.yn.openid = CSDKData.m_vtcSDKData.UserID;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_VietNam_ShuZi:
                        stPack.body.ploginReq.yn = new login.yn_login();
                        stPack.body.ploginReq.yn.openid = CSDKData.m_vtcSDKData.UserID;
                        break;
                    // Several platforms share one credential block here and in later cases; only
                    // the case labels differ.
                    case (int)ENUM_SDK_PLATFORM.ESP_Korean_LongTu_SUBMAIN:case (int)ENUM_SDK_PLATFORM.ESP_Korean_PTPT_KUN_SUBMAIN:
                    case (int)ENUM_SDK_PLATFORM.ESP_Korean_LongTu:
                        stPack.body.ploginReq.tiger = new login.tiger_login();
                        stPack.body.ploginReq.tiger.token = CSDKData.m_KoreanSDKData.strToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_SJoy:
                        stPack.body.ploginReq.xingqu = new login.xingqu_login();
                        stPack.body.ploginReq.xingqu.token = CSDKData.m_SJoySDKData.m_token;
                        stPack.body.ploginReq.xingqu.cch_id = CSDKData.m_SJoySDKData.m_cchId;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_JRTT:
                        stPack.body.ploginReq.jrtt = new login.jrtt_login();
                        stPack.body.ploginReq.jrtt.token = CSDKData.m_JRTTSDKData.m_accessToken;
                        stPack.body.ploginReq.jrtt.u_id = CSDKData.m_JRTTSDKData.m_JRTTUid;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_kaopu:
                        stPack.body.ploginReq.kaopu = new login.kaopu_login();
                        stPack.body.ploginReq.kaopu.openid = CSDKData.m_KaopuSDKData.m_openID;
                        stPack.body.ploginReq.kaopu.url = CSDKData.m_KaopuSDKData.m_verifyurl;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_leshi:
                        stPack.body.ploginReq.leshi = new login.leshi_login();
                        stPack.body.ploginReq.leshi.token = CSDKData.m_LeTVSDKData.m_accessToker;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_kaopuPC:
                        stPack.body.ploginReq.kaopu_pc = new login.kaopu_pc_login();
                        stPack.body.ploginReq.kaopu_pc.openid = CSDKData.m_KaopuSDKData.m_openID;
                        stPack.body.ploginReq.kaopu_pc.url = CSDKData.m_KaopuSDKData.m_verifyurl;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_Quick:
                        stPack.body.ploginReq.quicksdk = new login.quicksdk_login();
                        stPack.body.ploginReq.quicksdk.openid = CSDKData.m_QuickSDKData.m_quickUID;
                        stPack.body.ploginReq.quicksdk.token = CSDKData.m_QuickSDKData.m_token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_PAPA:
                        stPack.body.ploginReq.papa91 = new login.papa91_login();
                        stPack.body.ploginReq.papa91.uid = CSDKData.m_papaSDKData.strOpenID;
                        stPack.body.ploginReq.papa91.token = CSDKData.m_papaSDKData.strToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_GUOPAN:
                        stPack.body.ploginReq.guopan = new login.guopan_login();
                        stPack.body.ploginReq.guopan.uid = CSDKData.m_guopanSDKData.m_guopanUID;
                        stPack.body.ploginReq.guopan.token = CSDKData.m_guopanSDKData.m_guopanToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_ShouMeng:
                        stPack.body.ploginReq.shoumeng = new login.shoumeng_login();
                        stPack.body.ploginReq.shoumeng.userId = CSDKData.m_shoumengSDKData.m_smUserID;
                        stPack.body.ploginReq.shoumeng.openId = CSDKData.m_shoumengSDKData.m_smAccount;
                        stPack.body.ploginReq.shoumeng.token = CSDKData.m_shoumengSDKData.m_smToken;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_EWan:
                        stPack.body.ploginReq.yiwan = new login.yiwan_login();
                        stPack.body.ploginReq.yiwan.openId = CSDKData.m_ewamSDKData.m_openId;
                        stPack.body.ploginReq.yiwan.token = CSDKData.m_ewamSDKData.m_token;
                        stPack.body.ploginReq.yiwan.sign = CSDKData.m_ewamSDKData.m_sign;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_TorraRex:
                        stPack.body.ploginReq.torrarex = new login.torrarex_login();
                        stPack.body.ploginReq.torrarex.token = CSDKData.m_torrarexSDKData.m_token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_TorraRex_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_ios_TorraRex_sign_up:
                        stPack.body.ploginReq.iostorrarex = new login.iostorrarex_login();
                        stPack.body.ploginReq.iostorrarex.token = CSDKData.m_torrarexSDKData.m_token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_JalraNix_iOS:
                    case (int)ENUM_SDK_PLATFORM.ESP_Android_Haowan:
                    case (int)ENUM_SDK_PLATFORM.ESP_Ios_Haowan:
                        stPack.body.ploginReq.jalranix = new login.jalranix_login();
                        stPack.body.ploginReq.jalranix.token = CSDKData.m_jalranixSDKData.m_token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_DSZS:
                        stPack.body.ploginReq.peltevo_dongshengzhangsheng = new login.peltevo_dongshengzhangsheng_login();
                        stPack.body.ploginReq.peltevo_dongshengzhangsheng.openId = CSDKData.m_peltevoSDKData.m_userID;
                        stPack.body.ploginReq.peltevo_dongshengzhangsheng.sdkVersion = CSDKData.m_peltevoSDKData.m_sdkVersion;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_PelteVo_iOS_XYBY:
                        stPack.body.ploginReq.peltevo_xiyoubaiye = new login.peltevo_xiyoubaiye_login();
                        stPack.body.ploginReq.peltevo_xiyoubaiye.openId = CSDKData.m_peltevoSDKData.m_userID;
                        stPack.body.ploginReq.peltevo_xiyoubaiye.sdkVersion = CSDKData.m_peltevoSDKData.m_sdkVersion;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_7K7K_iOS:
                        stPack.body.ploginReq.ios7k7k = new login.ios7k7k_login();
                        stPack.body.ploginReq.ios7k7k.uid = CSDKData.m_7k7kSDKData.m_uid;
                        stPack.body.ploginReq.ios7k7k.vkey = CSDKData.m_7k7kSDKData.m_key;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_MaHua:
                        stPack.body.ploginReq.mahuagame = new login.mahuagame_login();
                        stPack.body.ploginReq.mahuagame.mem_id = CSDKData.m_mahuaSDKData.m_userId;
                        stPack.body.ploginReq.mahuagame.token = CSDKData.m_mahuaSDKData.m_token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_Ju8868:
                        stPack.body.ploginReq.jugame = new login.jugame_login();
                        stPack.body.ploginReq.jugame.sid = CSDKData.m_ju8868SDKData.m_userId;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_57k://57K安卓渠道
                        stPack.body.ploginReq.sy57k = new login.sy57k_login();
                        stPack.body.ploginReq.sy57k.mem_id = CSDKData.m_57KSDKData.mem_id;
                        stPack.body.ploginReq.sy57k.token = CSDKData.m_57KSDKData.user_token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_sy07073:
                        stPack.body.ploginReq.sy07073 = new login.sy07073_login();
                        stPack.body.ploginReq.sy07073.username = CSDKData.m_sy07073SDKData.username;
                        stPack.body.ploginReq.sy07073.token = CSDKData.m_sy07073SDKData.token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESM_samsung:
                        stPack.body.ploginReq.samsung = new login.samsung_login();
                        stPack.body.ploginReq.samsung.openId = CSDKData.m_samsungSDKData.m_userId;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESM_nubia:
                        stPack.body.ploginReq.nubia = new login.nubia_login();
                        stPack.body.ploginReq.nubia.game_id = CSDKData.m_nubiaSDKData.m_gameId;
                        stPack.body.ploginReq.nubia.session_id = CSDKData.m_nubiaSDKData.m_seeeionId;
                        stPack.body.ploginReq.nubia.uid = CSDKData.m_nubiaSDKData.m_userId;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_TorraRexRH:
                        stPack.body.ploginReq.rhtorrarex = new login.rhtorrarex_login();
                        stPack.body.ploginReq.rhtorrarex.token = CSDKData.m_torrarexRHSDKData.m_token;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_YeShen:
                        stPack.body.ploginReq.yeshen = new login.yeshen_login();
                        stPack.body.ploginReq.yeshen.accessToken = CSDKData.m_yeshenSDKData.m_AccessToken;
                        stPack.body.ploginReq.yeshen.uid = CSDKData.m_yeshenSDKData.m_UserID;
                        break;
                    case (int)ENUM_SDK_PLATFORM.ESP_idn_RalviLor_ios:
                        {
                            stPack.body.ploginReq.ralvilor = new login.ralvilor_login();
                            stPack.body.ploginReq.ralvilor.openid = CSDKData.m_ralvilorSDKData.m_userId;
                            stPack.body.ploginReq.ralvilor.time = CSDKData.m_ralvilorSDKData.m_timestamp;
                            stPack.body.ploginReq.ralvilor.sign = CSDKData.m_ralvilorSDKData.m_sign;
                            break;
                        }
                    case (int)ENUM_SDK_PLATFORM.ESP_idn_RalviLor:
                        {
                            stPack.body.ploginReq.ralvilor = new login.ralvilor_login();
                            stPack.body.ploginReq.ralvilor.openid = CSDKData.m_ralvilorSDKData.m_userId;
                            stPack.body.ploginReq.ralvilor.time = CSDKData.m_ralvilorSDKData.m_timestamp;
                            stPack.body.ploginReq.ralvilor.sign = CSDKData.m_ralvilorSDKData.m_sign;
                            break;
                        }
                    case (int)ENUM_SDK_PLATFORM.ESP_tl_RalviLor_ios:
                    case (int)ENUM_SDK_PLATFORM.ESP_tl_RalviLor:
                        {
                            stPack.body.ploginReq.ralvilor = new login.ralvilor_login();
                            stPack.body.ploginReq.ralvilor.openid = CSDKData.m_ralvilorSDKData.m_userId;
                            stPack.body.ploginReq.ralvilor.time = CSDKData.m_ralvilorSDKData.m_timestamp;
                            stPack.body.ploginReq.ralvilor.sign = CSDKData.m_ralvilorSDKData.m_sign;
                            break;
                        }
                    case (int)ENUM_SDK_PLATFORM.ESP_vn_RalviLor_ios:
                    case (int)ENUM_SDK_PLATFORM.ESP_vn_RalviLor:
                    case (int)ENUM_SDK_PLATFORM.ESP_idn_RalviLor_1:
                        {
                            stPack.body.ploginReq.ralvilor = new login.ralvilor_login();
                            stPack.body.ploginReq.ralvilor.openid = CSDKData.m_ralvilorSDKData.m_userId;
                            stPack.body.ploginReq.ralvilor.time = CSDKData.m_ralvilorSDKData.m_timestamp;
                            stPack.body.ploginReq.ralvilor.sign = CSDKData.m_ralvilorSDKData.m_sign;
                            break;
                        }
                }

            }

            // A failed connect feeds Disconnected into the main state machine, even when a server
            // list refresh started the login.
            m_LoginConnection.ConnectServer(stCurNode.loginAddr, stCurNode.loginIP, stCurNode.loginPort, null, delegate(bool bConnected)
            {
                if (bConnected == false)
                {
                    m_stNetState.InputData(DNetSysInputDisconnected);
                }
            }, delegate(login.SCPackage msg)
            {
                // On success the token, cipher key, open id and SDK token are stored before cb
                // runs, because cb's continuations connect using them.
                if (msg.head.errno == (int)tortador.CS_ERRNO.COMMON_SUCCESS)
                {
                    m_Token = new NetToken(msg.body.tokenRsp);

                    m_EnKey = msg.body.tokenRsp.key;

                    m_strOpenID = msg.body.tokenRsp.openid;
                    m_strToken = msg.body.tokenRsp.sdk_token;
                    m_qihooUserID = msg.body.tokenRsp.openid;
                    if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TianTuo ||
                        Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY)
                    {
                        TianTuoSDKSys.m_realNameVerified = msg.body.tokenRsp.certification == 1;
                    }


                    // isNew is kept only when it is non-zero, so a later reply carrying 0 does not
                    // clear an earlier value.
                    if (msg.body.tokenRsp.isNew != 0)
                    {
                        m_isNew = msg.body.tokenRsp.isNew;
                    }
                    cb(true, m_Token.m_UID);
                }
                else if (msg.head.errno == 51007)
                {
                    // For this errno no callback runs. Only m_showError is set, and
                    // RefreshServerList's 10-second timer turns it into the error window.
                    m_showError = true;
                }
                else
                {
                    cb(false, 0);
                }

                // The login link is closed after whichever reply arrives.
                m_LoginConnection.Disconnect(false);
            }, stPack);
        }
        else
        {
            cb(true, m_Token.m_UID);
        }
    }

    /// <summary>
    /// Once a full list has been fetched, this answers from the cache. Otherwise it requests a page
    /// (reqType 2) and passes the merged server list to cb when the reply arrives. cb does not run
    /// if the refresh fails.
    /// </summary>
    public void requestServerList(ServerListCallBack cb)
    {

        if (m_hasAllServers)
        {
            if (cb != null)
            {
                cb(m_serverList.servers);
            }
        }
        else
        {
            RefreshServerList(2, delegate(bool ret, ulong uid)
                {
                    if (cb != null)
                    {
                        cb(m_serverList.servers);
                    }
                });
        }
    }

    //创建进入服务器选择界面后的临时配置，选择的时候会赋给登录界面用的客户端配置
    private void CreateServerNode(string name, string ip)
    {
        // The same host is passed for every address argument, with the fixed ports every entry
        // uses.
        CServerConfigNode node = new CServerConfigNode(name,ip,ip,7011,ip,ip,5060);
        m_lstServers.Add(node);
    }

    private void CreateServerNode(string name, string ip, string bakip)
    {
        // Same as above, with bakip as the second address of each group.
        CServerConfigNode node = new CServerConfigNode(name, ip, bakip, 7011, ip, bakip, 5060);
        m_lstServers.Add(node);
    }

    /// <summary>
    /// Returns the entry whose name matches the saved loginServer and falls back to the first
    /// entry. When names repeat, the last match wins.
    /// </summary>
    public CServerConfigNode getCurServer()
    {
        int index = 0;
        for (int i = 0; i < m_lstServers.Count; i++ )
        {
            if (m_lstServers[i].name == m_stClientData.loginServer)
            {
                index = i;
            }
        }
        return m_lstServers[index];
    }

    /// <summary>
    /// Switching to a different login server forgets the zone (zid -1) and clears the page cache
    /// and the cached server list. Passing the current name does nothing.
    /// </summary>
    public void setCurServer(string name)
    {
        if (m_stClientData.loginServer != name)
        {
            m_stClientData.loginServer = name;
            m_stClientData.zid = -1;
            if (m_serverList != null)
            {
                m_pageServerDic.Clear();
                m_serverList.servers.Clear();
            }
            SaveLoginData();
        }
    }

    private void LoadLoginData()
    {
        var localdata = GetLocalLoginData();
        m_stClientData = localdata;
    }
    // for login only, so  static is welcome
    public static tortador.CDLoginData GetLocalLoginData()
    {
        // These defaults are returned when the file is empty or cannot be read, decrypted or
        // parsed; zid -1 means no zone has been chosen yet.
        tortador.CDLoginData clientData = new tortador.CDLoginData();
        clientData.zid = -1;
        FileStream fs = null;
        try
        {
            // OpenOrCreate turns a missing file into an empty one, which leads to the defaults.
            // The decrypted bytes hold a protobuf CDLoginDataList whose first entry is the most
            // recent account.
            fs = new FileStream(Application.persistentDataPath + "/EncryloginEx.bytes", System.IO.FileMode.OpenOrCreate);

            if (fs.Length > 0)
            {
                byte[] by = new byte[fs.Length];
                fs.Read(by, 0, (int)fs.Length);
                Stream file = new MemoryStream(ResourceSys.Decrypte(by));
                // This also replaces the static record list that SaveLoginData later rewrites.
                m_stLoginRecordList = ProtoBuf.Serializer.Deserialize<tortador.CDLoginDataList>(file);
                if (m_stLoginRecordList.accList.Count > 0)
                {
                    // The record is cloned so that edits to the returned copy do not change the
                    // list entry.
                    clientData = CloneClientData(m_stLoginRecordList.accList[0]);
                }
				fs.Close();
				file.Close();
            }
        }
        catch (System.Exception)
        {
        }
        finally
        {
            if (fs != null)
            {
                fs.Close();
            }
        }

        return clientData;
    }

    /// <summary>
    /// Copies the seven saved fields into a new record, so m_stClientData and the stored list
    /// entries do not share an object.
    /// </summary>
    public static tortador.CDLoginData CloneClientData(tortador.CDLoginData data)
    {
        tortador.CDLoginData loginData = new tortador.CDLoginData
        {
            loginServer = data.loginServer,
            m_isGuestLogin = data.m_isGuestLogin,
            m_sdkUid = data.m_sdkUid,
            name = data.name,
            password = data.password,
            zid = data.zid,
            m_zPage =data.m_zPage
        };
        return loginData;
    }

    /// <summary>
    /// Writes a copy of m_stClientData to the front of the record list and saves the list
    /// encrypted. On the listed platforms a record with an empty name is not saved at all.
    /// </summary>
    public void SaveLoginData()
    {
        if (m_stClientData.name == "")
        {
            if (	Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TianTuo ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_ddz_iOS ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_jztg_iOS ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dsznbk_iOS ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_qtzj_iOS ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_fmxyz_iOS ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_dxt_iOS ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TianTuoHD ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopu ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopuPC ||
                    Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing )
                return;

        }

        // Removes records with the same SDK uid before the fresh copy is inserted at index 0.
        for (int i = 0; i < m_stLoginRecordList.accList.Count; ++i)
        {
            if (m_stLoginRecordList.accList[i].m_sdkUid == m_stClientData.m_sdkUid)
            {
                m_stLoginRecordList.accList.RemoveAt(i);
            }
        }
        m_stLoginRecordList.accList.Insert(0, CloneClientData(m_stClientData));
        // Keeps the newest 10 records: with 12 records, RemoveRange(10, 2) drops the last two.
        if (m_stLoginRecordList.accList.Count > 10)
        {
            m_stLoginRecordList.accList.RemoveRange(10, m_stLoginRecordList.accList.Count - 10);
        }

        try
        {

            // FileMode.Create truncates the file, so it holds only the latest list.
            FileStream fs = new FileStream(Application.persistentDataPath + "/EncryloginEx.bytes", System.IO.FileMode.Create);

            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize<tortador.CDLoginDataList>(ms, m_stLoginRecordList);

            // GetBuffer can be longer than the data written, so exactly ms.Length bytes are copied
            // before encrypting.
            byte[] by = new byte[ms.Length];
            System.Buffer.BlockCopy(ms.GetBuffer(), 0, by, 0, (int)ms.Length);
            byte[] endBy = GameRoot.GetGameSystem<ResourceSys>().Encrypte(by);
            fs.Write(endBy, 0, endBy.Length);
            fs.Close();
            ms.Close();
        }
        catch (System.Exception wx)
        {
            // A failed write is logged and otherwise ignored.
            CDebug.LogError(wx.ToString());
        }
    }

    public bool IsConnected()
    {
        return m_MainConnection != null && m_MainConnection.IsConnected();
    }

    public bool IsPVPConnected()
    {
        return m_PVPConnection != null && m_PVPConnection.IsConnected();
    }

    /// <summary>
    /// Marks Wi-Fi only when the network is reachable via the local area network; this method never
    /// sets the flag back to false.
    /// </summary>
    public void NotifyWifiEnv()
    {
        NetworkReachability networkStatue = Application.internetReachability;
        if (networkStatue == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            m_bWifi = true;
        }
    }

    /// <summary>
    /// A pre-publish build picks the iOS or Android pre-release server by runtime platform; other
    /// builds use the release domain and IP.
    /// </summary>
    private void SetReleaseSvr()
    {
        if (Version.Instance.m_isPrePublish)
        {
            var sdkPlatform = Version.Instance.GetCurrentSdkPlatform();

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                CreateServerNode("正式服务器", Constants.PRE_IOS_SVR_DOMAIN, Constants.PRE_IOS_SVR_IP);
            }
            else
            {
                CreateServerNode("正式服务器", Constants.PRE_ANDROID_SVR_DOMAIN, Constants.PRE_ANDROID_SVR_IP);
            }
        }
        else
        {
            CreateServerNode("正式服务器", Constants.SVR_DOMAIN_NAME, Constants.SVR_IP);
        }
    }

    /// <summary>
    /// Runs once. It builds the server list, loads the saved account, creates the five connections
    /// and wires both pairs of state machines. The main net machine moves from any state to
    /// RouterConnectiong on DebugLogin, then to LogicConnecting on the router reply. It reaches
    /// Logined when the main link connects, and it moves from any state to Disconnected when a link
    /// drops.
    /// </summary>
    public override void Init()
    {
        if (m_hasInit)
        {
            return;
        }
        m_hasInit = true;
        Instance = this;
        // The page size comes from the constants table and replaces the default of 10.
        m_serverPageCount = (int)ConstantsData.GetValue(802024);
        // A pre config (pre_config.cf, read by GameRoot.PrintConfig) names the server to use, in a
        // test build too; only without one does a test build offer its list of test servers.
        if (Constants.RELEASE || GameRoot.UsePre)
        {
            SetReleaseSvr();
        }
        else
        {
            CreateServerNode("外网测试", "203.0.113.10");

            CreateServerNode("内网测试", "172.16.1.170");

            CreateServerNode("全量测试", "172.16.1.174");

            CreateServerNode("内网android分支", "172.16.1.172");

            CreateServerNode("内网ios分支", "172.16.1.173 ");

            CreateServerNode("iOS提审服", "203.0.113.11");

            CreateServerNode("印尼", "203.0.113.12");

			CreateServerNode("印尼测试服", "203.0.113.13");

            CreateServerNode("内网合服测试2", "172.16.1.193");

            CreateServerNode("devtest", "172.16.2.9");

            CreateServerNode("devtest2", "172.16.1.159");

			CreateServerNode("泰国200测试服", "203.0.113.14");

			CreateServerNode("YN测试", "203.0.113.13");

			CreateServerNode("TL测试", "203.0.113.15");

			CreateServerNode("越南测试", "203.0.113.16");

			CreateServerNode("TL提审服", "203.0.113.14");

			CreateServerNode("泰国正式服", "203.0.113.17");

            CreateServerNode("越南200", "203.0.113.18");
        }

        // Loaded before any connection exists, so getCurServer and the login calls see the saved
        // server and zone.
        LoadLoginData();

        m_MainConnection = new CProtoNetConnect<tortador.CSPackage, tortador.SCPackage>("main");
        // A dropped main link moves the state machine to Disconnected and arms auto-reconnect.
        // ResetAutoConnect skips that at the login screen, while already retrying, when kicked off
        // or when forced out.
        m_MainConnection.m_fnDisconnectedCB = delegate()
        {
            m_stNetState.InputData(DNetSysInputDisconnected);
            ResetAutoConnect();
        };
        m_LoginConnection = new CProtoNetConnect<login.CSPackage, login.SCPackage>("login");

        m_RouterConnection = new CProtoNetConnect<tortador.CSPackage, tortador.SCPackage>("router");

        m_DirConnection = new CProtoNetConnect<lorlano.CSPackage, lorlano.SCPackage>("dir");


        m_stNetState = new TransferState<ENETSYSSTATE>(ENETSYSSTATE.None);
        m_stNetState.addTransferAll(DNetSysInputDebugLogin, ENETSYSSTATE.RouterConnectiong, onConnectRouter);
        m_stNetState.addTransfer(ENETSYSSTATE.RouterConnectiong, DNetSysInputRouterGetRsp, ENETSYSSTATE.LogicConnecting, onRouterGetRsp);
        m_stNetState.addTransfer(ENETSYSSTATE.LogicConnecting, DNetSysInputLogicConnected, ENETSYSSTATE.Logined, onLogicConnected);
        m_stNetState.addTransferAll(DNetSysInputDisconnected, ENETSYSSTATE.Disconnected, onDisconnected);
        m_stNetState.m_transfer = delegate(ENETSYSSTATE pre, ENETSYSSTATE aft) {
        };


        // Block machine for main requests. Each transition's handler returns a bool that decides
        // whether the transition happens. A send with a non-negative block delay moves normal to
        // wait1, and ticks move wait1 to wait2 once a block delay expires. Ticks in wait2 check
        // timeouts, and a reply goes back to normal or wait1. ForceReset returns to normal from
        // any state.
        m_stBlockState = new TransferState<EBLOCKSTATE>(EBLOCKSTATE.normal);
        m_stBlockState.m_transfer = delegate(EBLOCKSTATE pre, EBLOCKSTATE aft) {
            if (m_BlockCallBack != null)
            {
                m_BlockCallBack(pre, aft);
            }
        };
        m_stBlockState.addTransfer(EBLOCKSTATE.normal, DNetSysInputSendMsg, EBLOCKSTATE.wait1, onBlockSendMsg);
        m_stBlockState.addTransfer(EBLOCKSTATE.wait1, DNetSysInputTick, EBLOCKSTATE.wait2, onBlockWait1Tick);
        m_stBlockState.addTransfer(EBLOCKSTATE.wait2, DNetSysInputTick, EBLOCKSTATE.wait2, onBlockWait2Tick);
        // Two wait2 transitions share the RecvMsg input: onBlockRecvIsNull leads to normal and
        // onBlockRecvIsTime leads to wait1.
        m_stBlockState.addTransfer(EBLOCKSTATE.wait2, DNetSysInputRecvMsg, EBLOCKSTATE.normal, onBlockRecvIsNull);
        m_stBlockState.addTransfer(EBLOCKSTATE.wait2, DNetSysInputRecvMsg, EBLOCKSTATE.wait1, onBlockRecvIsTime);
        m_stBlockState.addTransfer(EBLOCKSTATE.wait1, DNetSysInputRecvMsg, EBLOCKSTATE.normal, onBlockRecvIsNull);
        m_stBlockState.addTransferAll(DNetSysInputForceReset, EBLOCKSTATE.normal, onBlockForceReset);


        m_PVPConnection = new CProtoNetConnect<tortador.CSPackage, tortador.SCPackage>("pvp");
        // Unlike the main link, a PVP drop started by PVPDisConnect does not trigger
        // auto-reconnect.
        m_PVPConnection.m_fnDisconnectedCB = delegate()
        {
            m_stPVPNetState.InputData(DNetSysInputPVPDisconnected);
            if (!m_initiativePVPDisConnect)
            {
                ResetPVPAutoConnect();
            }
        };
        // PVP machine: PVPConnect moves from any state to PVPConnecting, PVPConnected only from
        // PVPConnecting, and PVPDisconnected from any state.
        m_stPVPNetState = new TransferState<ENETSYSSTATE>(ENETSYSSTATE.None);
        m_stPVPNetState.addTransferAll(DNetSysInputPVPConnect, ENETSYSSTATE.PVPConnecting, onPVPConnect);
        m_stPVPNetState.addTransfer(ENETSYSSTATE.PVPConnecting, DNetSysInputPVPConnected, ENETSYSSTATE.PVPConnected, onPVPConnected);
        m_stPVPNetState.addTransferAll(DNetSysInputPVPDisconnected, ENETSYSSTATE.PVPDisconnected, onPVPDisconnected);
        m_stPVPNetState.m_transfer = delegate(ENETSYSSTATE pre, ENETSYSSTATE aft)
        {
        };

        // Same block transitions as the main machine, driven by the PVP inputs and the PVP
        // callback map.
        m_stPVPBlockState = new TransferState<EBLOCKSTATE>(EBLOCKSTATE.normal);
        m_stPVPBlockState.m_transfer = delegate(EBLOCKSTATE pre, EBLOCKSTATE aft)
        {
            if (m_PVPBlockCallBack != null)
            {
                m_PVPBlockCallBack(pre, aft);
            }
        };
        m_stPVPBlockState.addTransfer(EBLOCKSTATE.normal, DNetSysInputPVPSendMsg, EBLOCKSTATE.wait1, onPVPBlockSendMsg);
        m_stPVPBlockState.addTransfer(EBLOCKSTATE.wait1, DNetSysInputPVPTick, EBLOCKSTATE.wait2, onPVPBlockWait1Tick);
        m_stPVPBlockState.addTransfer(EBLOCKSTATE.wait2, DNetSysInputPVPTick, EBLOCKSTATE.wait2, onPVPBlockWait2Tick);
        m_stPVPBlockState.addTransfer(EBLOCKSTATE.wait2, DNetSysInputPVPRecvMsg, EBLOCKSTATE.normal, onPVPBlockRecvIsNull);
        m_stPVPBlockState.addTransfer(EBLOCKSTATE.wait2, DNetSysInputPVPRecvMsg, EBLOCKSTATE.wait1, onPVPBlockRecvIsTime);
        m_stPVPBlockState.addTransfer(EBLOCKSTATE.wait1, DNetSysInputPVPRecvMsg, EBLOCKSTATE.normal, onPVPBlockRecvIsNull);
        m_stPVPBlockState.addTransferAll(DNetSysInputPVPForceReset, EBLOCKSTATE.normal, onPVPBlockForceReset);
    }

    /// <summary>
    /// Also drops the queued main replays so none of them runs after a reset; the PVP replays are
    /// kept.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_reConnectSucCallBack.Clear();
    }

    /// <summary>
    /// Entry point for the directory: it gets a token, then asks for servers. A 10-second timer
    /// checks the outcome. If no list arrived and a login failure was flagged, it closes the wait
    /// window, shows the error window, raises PlayerLoginFail and drops m_LoginedCallBack.
    /// </summary>
    public void RefreshServerList(int reqType, NetLoginedCallBack callBack)
    {
        m_showError = false;
        // Reset so the 10-second check below only sees the outcome of this request.
        m_bGetServerList = false;
        //只有登录的时候允许请求服务器列表的时候如果失败了则弹窗
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            if (m_bGetServerList == false && m_showError)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                ShowErrorWindow();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginFail, null, null);
                m_LoginedCallBack = null;
            }
        }, 10f);
        // A failed token refresh only flags the error; the timer above shows it.
        refreshLoginToken(delegate(bool conected, ulong UID)
        {
            if (!conected)
            {
                m_showError = true;
                return;
            }
            // Without a saved page or zone, this asks for the first page of servers where the
            // account has a role. With 10 per page, start -1 still maps to page 1 in
            // DoServersPageReq, because -1 / 10 truncates to 0.
            if (m_stClientData.m_zPage <= 0 || m_stClientData.zid < 0) //第一次进入取当前zid所在页
            {
                DoServersPageReq(-1, 2, callBack);
            }
            else
            {
                DoServersPageReq(1, reqType, callBack);
            } 
            
        });
    }

    /// <summary>
    /// Sends one directory request and closes the link on its reply. reqType 0 asks for every
    /// server where the account has a role (num 0), and 1 asks for the saved zone alone by sid.
    /// reqType 2 asks for m_serverPageCount servers starting at start. callBack runs with success
    /// on the reply; nothing calls it if no reply comes.
    /// </summary>
    public void DoServersPageReq(int start, int reqType, NetLoginedCallBack callBack)
    {     
        var stCurNode = getCurServer();
        lorlano.CSPackage stPack = new lorlano.CSPackage();
        stPack.head = new lorlano.CSPackageHead();
        stPack.head.cmd = lorlano.CS_CMD.CS_DIR_CMD_GET;
        stPack.body = new lorlano.CSPackageBody();
        stPack.body.get = new lorlano.CSDirGetReq();
        stPack.body.get.app = Version.Instance.GetAppName();
        var isAll = false;
        switch (reqType)
        {
            case 0:
                isAll = true;
                stPack.body.get.hasRole = true;
                stPack.body.get.start = 1;
                stPack.body.get.num = 0; //全部
                break;
            case 1:
                stPack.body.get.hasRole = false;
                stPack.body.get.sid = m_stClientData.zid;
                break;
            case 2:
                stPack.body.get.hasRole = true;
                stPack.body.get.start = start;
                stPack.body.get.num = m_serverPageCount;
                break;
        }
        // The shared directory connection is cleared and rekeyed with the current m_EnKey before
        // each request.
        m_DirConnection.clearQueue();
        m_DirConnection.m_crypte.setKey(m_EnKey);

        m_DirConnection.ConnectServer(stCurNode.addr, stCurNode.ip, stCurNode.port, m_Token, delegate(bool IsConnected)
        {
        }, delegate(lorlano.SCPackage rmsg)
        {
            m_DirConnection.Disconnect(false);
            m_bGetServerList = true;

            if (reqType == 2)
            {
                List<lorlano.SCDirServer> tempSeverList = new List<lorlano.SCDirServer>();
                tempSeverList.AddRange(rmsg.body.get.servers);
                // Page number from start: with 10 per page, start 1 or -1 gives page 1 and start
                // 11 gives page 2. A repeated page replaces the stored one.
                var page = start / m_serverPageCount + 1;
                if (m_pageServerDic.ContainsKey(page))
                {
                    m_pageServerDic.Remove(page);
                }
                m_pageServerDic.Add(page, tempSeverList);
            }

            // Partial replies (types 1 and 2) are merged into the cached list by sid, replacing
            // known servers and appending new ones. The reply's list is then overwritten with the
            // merged result, and a RefreshServerList event carries it. A full reply replaces the
            // cache unchanged.
            if (isAll == false)
            {
                if (m_serverList != null)
                {
                    foreach (var node in rmsg.body.get.servers)
                    {
                        var isFind = false;
                        for (int i = 0; i < m_serverList.servers.Count; ++i)
                        {
                            if (m_serverList.servers[i].sid == node.sid)
                            {
                                m_serverList.servers[i] = node;
                                isFind = true;
                            }
                        }
                        if (!isFind)
                        {
                            m_serverList.servers.Add(node);
                        }
                    }
                    rmsg.body.get.servers.Clear();
                    rmsg.body.get.servers.AddRange(m_serverList.servers);

                    EventSys.Instance.AddEvent(EEventType.RefreshServerList, rmsg.body.get.servers, null);
                }
            }
            // After the merge the reply object becomes the cache, so m_serverList.servers holds
            // the accumulated list.
            m_serverList = rmsg.body.get;

            if (reqType == 0 || reqType == 2)
            {
                RefreshRecommendServers();
            }

            // Name of the login server this list came from.
            m_lastServerName = stCurNode.name;

            if (callBack != null)
            {
                // callBack is cleared after one call. It reads m_Token, which the preceding
                // refreshLoginToken set.
                callBack(true, m_Token.m_UID);
                callBack = null;
            }
            if (isAll == true)
            {
                m_hasAllServers = true;
            }
        }, stPack);
    }
    /// <summary>
    /// The recommended list holds every NewSvr or Recommend server. newestNode is the highest-sid
    /// server that is not Hot, or the first server if all are Hot. For sids 3 (Hot), 5 and 4, it
    /// moves from 3 to 5 and keeps 5. If nothing is recommended, that node is added, relabelled
    /// NewSvr unless it is Hot.
    /// </summary>
    private void RefreshRecommendServers()
    {
        m_recommndServerList.Clear();
        lorlano.SCDirServer node;
        lorlano.SCDirServer newestNode = null;
        for (int i = 0; i < m_serverList.servers.Count; ++i)
        {
            node = m_serverList.servers[i];
            if (node.stat.status == lorlano.DirServerDesc.NewSvr ||
                node.stat.status == lorlano.DirServerDesc.Recommend)
            {
                m_recommndServerList.Add(node);
            }
            if (newestNode == null ||
                (node.stat.status != lorlano.DirServerDesc.Hot &&
                (newestNode.stat.status == lorlano.DirServerDesc.Hot || newestNode.sid < node.sid)))
            {
                newestNode = node;
            }
        }

        if (m_recommndServerList.Count <= 0 && newestNode != null)
        {
            if (newestNode.stat.status != lorlano.DirServerDesc.NewSvr &&
                newestNode.stat.status != lorlano.DirServerDesc.Hot)
            {
                newestNode.stat.status = lorlano.DirServerDesc.NewSvr;
            }
            m_recommndServerList.Add(newestNode);
        }
        // Page 0 is added only once. It holds this same list object, so later rebuilds stay
        // visible through it.
        if (!m_pageServerDic.ContainsKey(0))
        {
            m_pageServerDic.Add(0, m_recommndServerList);
        }
    }

    public bool HasAllServers()
    {
        return m_hasAllServers;
    }
    public List<lorlano.SCDirServer> GetServerList()
    {
        if (m_serverList == null)
        {
            return null;
        }
        return m_serverList.servers;
    }

    /// <summary>
    /// Page 0 holds the recommendations; the result is null for a page that was never fetched.
    /// </summary>
    public List<lorlano.SCDirServer> GetShowServers(int page)
    {
        if (m_pageServerDic.ContainsKey(page))
        {
            return m_pageServerDic[page];
        }
        return null;
    }

    /// <summary>
    /// Server count reported by the last directory reply, or 0 before any reply.
    /// </summary>
    public int GetTotalNumOfServer()
    {
        int total = 0;
        if (m_serverList != null)
        {
            total = m_serverList.total;
        }
        return total;
    }

    public List<lorlano.SCDirServer> GetRecommndServers()
    {
        return m_recommndServerList;
    }

    public override void Release()
    {
        if (m_MainConnection != null)
        {
            m_MainConnection.Disconnect(false);
        }
    }

    public void ReleasePVP()
    {
        if (m_PVPConnection != null)
        {
            m_PVPConnection.Disconnect(false);
        }
    }

    public void SendHeartBeat()
    {
    }

    public bool IsOutOfHeatBeatTime()
    {
        return m_MainConnection != null && m_MainConnection.IsOutOfHeatBeatTime();
    }

    public bool IsPVPOutOfHeatBeatTime()
    {
        return m_PVPConnection != null && m_PVPConnection.IsOutOfHeatBeatTime();
    }

    /// <summary>
    /// Per-frame pump: each connection's Update runs first, then both block machines get a tick,
    /// then the retry timers run. Anything those Update calls dispatch this frame is therefore
    /// handled before timeouts are checked.
    /// </summary>
    public override void SysUpdate()
    {
        if (m_MainConnection != null)
        {
            m_MainConnection.Update();
        }

        if (m_PVPConnection != null)
        {
            m_PVPConnection.Update();
        }

        if (m_LoginConnection != null)
        {
            m_LoginConnection.Update();
        }

        if(m_RouterConnection != null)
        {
            m_RouterConnection.Update();
        }
        if (m_DirConnection != null)
        {
            m_DirConnection.Update();
        }

        if (null != m_stBlockState)
        {
            m_stBlockState.InputData(DNetSysInputTick);
        }

        if (null != m_stPVPBlockState)
        {
            m_stPVPBlockState.InputData(DNetSysInputPVPTick);
        }
        UpdateRetryTimes();
        UpdatePVPRetryTimes();
    }

    private void SendRouterGetReq()
    {
        tortador.CSPackage routerGetReq = new tortador.CSPackage();
        routerGetReq.head = new tortador.CSPackageHead();
        routerGetReq.head.cmd = tortador.CS_CMD.CS_LOGIC_CMD_ROUTER_GET;
        routerGetReq.head.seq = 0;
        routerGetReq.body = new tortador.CSPackageBody();
        routerGetReq.body.RouterGetReq = new tortador.CSRouterGetReq();

        lorlano.SCDirServer node = getCurZoneNode();
        routerGetReq.body.RouterGetReq.sid = node.sid;
        m_RouterConnection.SendMsg(routerGetReq);
    }

    /// <summary>
    /// Builds the string key for the handler maps and replay queues. The key is the command name,
    /// plus "-" and the Lua sub-command for CLIENT_LUA requests and CLIENT_NOTIFY replies. A notify
    /// whose Lua command is shop gives CS_LOGIC_CMD_CLIENT_NOTIFY-shop, the key RegisterLuaMsgDeal
    /// registers.
    /// </summary>
    private string GetCMDString(tortador.CS_CMD CMD, tortador.CSPackageBody csMsg, tortador.SCPackage scMsg)
    {
        if(CMD == tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA && csMsg != null && csMsg.clientLuaReq != null)
        {
            return CMD.ToString() + "-" + csMsg.clientLuaReq.cmd;
        }
        if(CMD == tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_NOTIFY && scMsg != null && scMsg.body != null && 
            scMsg.body.clientLuaRsp != null)
        {
            return CMD.ToString() + "-" + scMsg.body.clientLuaRsp.cmd;
        }
        return CMD.ToString();
    }

    /// <summary>
    /// Dispatches every main reply and every synthetic timeout. Push handlers for the command
    /// string run first. Then the reply callbacks for the sequence number run, or, if none are
    /// registered, the callback stored in m_waitPackDic. Each callback runs inside its own
    /// try/catch, so one exception does not stop the others; the exception is logged and reported.
    /// </summary>
    private void LogicRecvPack(tortador.SCPackage msg)
    {
        var handlerRes = m_mapDealer.GetDealer(GetCMDString(msg.head.cmd, null, msg));
        if (handlerRes != null)
        {
            foreach (var it in handlerRes)
            {
                var cb = it.cb as NetMsgCallBack;
                try
                {
                    cb(msg);
                }
                catch (Exception e)
                {
                    CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + e.ToString());
                    CDebug.LogError("[Exception]" + e.ToString());
                }
            }
        }

        var dealer = m_mapCallBack.GetDealer(msg.head.seq);
        if (dealer != null)
        {
            foreach (var it in dealer)
            {
                NetMsgCallBack cb = it.cb as NetMsgCallBack;
                try
                {
                    cb(msg);
                }
                catch (Exception e)
                {
                    CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + e.ToString());
                    CDebug.LogError("[Exception]" + e.ToString());
                }
            }
        }
        else if (m_waitPackDic.ContainsKey(msg.head.seq))
        {
            var cb = m_waitPackDic[msg.head.seq].cb as NetMsgCallBack;
            try
            {
                cb(msg);
            }
            catch (Exception e)
            {
                CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + e.ToString());
                CDebug.LogError("[Exception]" + e.ToString());
            }
        }

        // Sequence callbacks are one-shot. The wait entry survives a client timeout so the
        // ReSendMsg that HandleTimeOut queues can resend it; any real reply removes it.
        m_mapCallBack.RemoveHandleById(msg.head.seq);
        if (msg.head.errno != tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT)
        {
            if (m_waitPackDic.ContainsKey(msg.head.seq))
            {
                m_waitPackDic.Remove(msg.head.seq);
            }
        }
        
        
        // The reply then feeds the block machine, which can return to normal only once
        // m_mapCallBack is empty.
        m_stBlockState.InputData((new TransferStateInputMsg<tortador.SCPackage>(msg)));
    }

    /// <summary>
    /// Same dispatch as LogicRecvPack, using the PVP maps and the PVP block machine.
    /// </summary>
    private void PVPRecvPack(tortador.SCPackage msg)
    {
        var dealer = m_PVPmapDealer.GetDealer(GetCMDString(msg.head.cmd, null, msg));
        if (dealer != null)
        {
            foreach (var it in dealer)
            {
                NetMsgCallBack cb = it.cb as NetMsgCallBack;
                try
                {
                    cb(msg);
                }
                catch (Exception e)
                {
                    CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + e.ToString());
                    CDebug.LogError("[Exception]" + e.ToString());
                }
            }
        }

        var PVPDealer = m_PVPmapCallBack.GetDealer(msg.head.seq);
        if (PVPDealer != null)
        {
            foreach (var it in PVPDealer)
            {
                NetMsgCallBack cb = it.cb as NetMsgCallBack;
                try
                {
                    cb(msg);
                }
                catch (Exception e) {
                    CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + e.ToString());
                    CDebug.LogError("[Exception]" + e.ToString());
                }
            }
        }
        else if (m_PVPwaitPackDic.ContainsKey(msg.head.seq))
        {
            var cb = m_PVPwaitPackDic[msg.head.seq].cb as NetMsgCallBack;
            try
            {
                cb(msg);
            }
            catch (Exception e)
            {
                CNetSys.Instance.SendImportantLogWithBugly(true, "[Exception]" + e.ToString());
                CDebug.LogError("[Exception]" + e.ToString());
            }
        }

        m_PVPmapCallBack.RemoveHandleById(msg.head.seq);
        if (msg.head.errno != tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT)
        {
            if (m_PVPwaitPackDic.ContainsKey(msg.head.seq))
            {
                m_PVPwaitPackDic.Remove(msg.head.seq);
            }
        }

        m_stPVPBlockState.InputData((new TransferStateInputMsg<tortador.SCPackage>(msg)));
    }

    void SendGetRandReq()
    {
        login.CSPackage getRand = new login.CSPackage();
        getRand.head = new login.CSPackageHead();
        getRand.head.cmd = login.CS_CMD.CS_LOGIN_CMD_GET_RAND;
        getRand.head.seq = 0;

        m_LoginConnection.SendMsg(getRand);
    }

    private void onGetRandRep(login.SCPackage msg)
    {
    }

    /// <summary>
    /// Handler for DebugLogin from any state. It returns true at once while the work continues
    /// asynchronously. It refreshes the token and connects to the current zone's router with the
    /// cipher key and a ROUTER_GET request. The router's reply becomes a command input that drives
    /// the next transition, and any failure feeds Disconnected.
    /// </summary>
    private bool onConnectRouter(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        refreshLoginToken(delegate(bool connected, ulong UID)
        {
            if (connected == true)
            {
                TortaDorTools.LogCampTime("m_RouterConnection");
                var node = getCurZoneNode();
                tortador.CSPackage stPack = new tortador.CSPackage();
                stPack.head = new tortador.CSPackageHead();
                stPack.head.cmd = tortador.CS_CMD.CS_LOGIC_CMD_ROUTER_GET;
                stPack.body = new tortador.CSPackageBody();
                stPack.body.RouterGetReq = new tortador.CSRouterGetReq();
                stPack.body.RouterGetReq.sid = node.sid;
                TortaDorTools.LogCampTime("m_RouterConnection setKey");
                m_RouterConnection.m_crypte.setKey(m_EnKey);
                TortaDorTools.LogCampTime("m_RouterConnection setKey");

                m_RouterConnection.ConnectServer(node.ip, null, node.port, m_Token, delegate(bool IsConnected)
                {
                    if (IsConnected == false)
                    {
                        m_stNetState.InputData(DNetSysInputDisconnected);
                    }
                }, delegate(tortador.SCPackage rmsg)
                {
                    TortaDorTools.LogCampTime("m_RouterConnection");
                    // The router reply is wrapped with its own command so it matches
                    // DNetSysInputRouterGetRsp; the router link is closed right after.
                    m_stNetState.InputData((new TransferStateInputCmdMsg<tortador.CS_CMD, tortador.SCPackage>(rmsg.head.cmd, rmsg)));
                    m_RouterConnection.Disconnect(false);
                }, stPack);
            }
            else
            {
                m_stNetState.InputData(DNetSysInputDisconnected);
            }
        });
        return true;
    }

    private bool onRouterConnected(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        SendRouterGetReq();
        return true;
    }

    /// <summary>
    /// Handler for the router reply. On success it connects the main link to the chosen logic node
    /// with a combined client-info and connect-server request. On failure it feeds Disconnected and
    /// returns false, with extra handling for the whitelist and server-full errors.
    /// </summary>
    private bool onRouterGetRsp(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        tortador.SCPackage msg = (input as TransferStateInputCmdMsg<tortador.CS_CMD, tortador.SCPackage>).m_sMsg;
        if (msg.head.errno == tortador.CS_ERRNO.COMMON_SUCCESS)
        {
            //logic
            m_serverFull = false;
            var node = getLogicNodeByID(msg.body.RouterGetRsp.index);
            var zNode = getCurZoneNode();
            tortador.CSPackage stPack = new tortador.CSPackage();
            stPack.head = new tortador.CSPackageHead();
            stPack.head.cmd = tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_INFO;
            stPack.body = new tortador.CSPackageBody();
            stPack.body.ClientInfoReq = new tortador.CSClientInfoReq();

            stPack.body.ClientInfoReq.mac = PlatformSettings.GetDeviceIdentifier();

			stPack.body.ClientInfoReq.channel = getChannel();
            stPack.body.ClientInfoReq.openid = this.m_Token.m_openid;
            stPack.body.ClientInfoReq.sq_pid = GetSQPid();
			stPack.body.ClientInfoReq.yyb_token = getChannelToken();
            stPack.body.ClientInfoReq.idfa = PlatformSettings.GetIDFA();
            stPack.body.ClientInfoReq.idfv = PlatformSettings.GetIDFV();
            stPack.body.ClientInfoReq.imei = PlatformSettings.GetIMEI();

            stPack.body.ConnectServerReq = new tortador.CSConnectServerReq();
            stPack.body.ConnectServerReq.sid = zNode.sid;
            // True for retry logins, as LoginByDebug recorded.
            stPack.body.ConnectServerReq.is_reconnect = m_isReconnect;
            stPack.body.ConnectServerReq.is_pre = Version.Instance.CheckIsPrePublish();

            stPack.body.ConnectServerReq.ver = Version.GetVersion(Version.Instance.GetVersion(VersionType.App));
            stPack.body.ConnectServerReq.app_ver = Version.GetVersion(Version.Instance.GetVersion(VersionType.PackageVersion));
            stPack.body.ConnectServerReq.res_ver = Version.GetVersion(Version.Instance.GetVersion(VersionType.Resource));


            switch (Version.Instance.GetCurrentSdkPlatform())
            {
                case ENUM_SDK_PLATFORM.ESP_SJoy:
                    stPack.body.ClientInfoReq.tt_mdid = SJoySDKChannelSys.GetSJoyFenBaoID();
                    break;
                case ENUM_SDK_PLATFORM.ESP_IPAY:
                case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                    {
                        var ttpid = Version.Instance.GetTianTuoChannel();
                        // tt_mdid is 0 when the channel equals the platform value and otherwise
                        // the channel minus 2000; a channel of 2105 sends 105.
                        if (ttpid == (int)Version.Instance.GetCurrentSdkPlatform())
                        {
                            stPack.body.ClientInfoReq.tt_mdid = 0;
                        }
                        else
                        {
                            stPack.body.ClientInfoReq.tt_mdid = ttpid - 2000;
                        }
                    }
                    break;
            }

            if (DataEyeSys.CheckLegal())
            {
                stPack.body.dataeyeinfoReq = new tortador.CSDataEyeInfoReq();
                stPack.body.dataeyeinfoReq.dataeye_ui = new tortador.dataeye_ui_Info();
                tortador.dataeye_ui_Info tmpDataeye = stPack.body.dataeyeinfoReq.dataeye_ui;
                DataEyeSys.Instance.InitUserMsg(ref tmpDataeye);
            }



            // The main link uses the same key as the router and directory links.
            m_MainConnection.m_crypte.setKey(m_EnKey);

            m_MainConnection.ConnectServer(node.ip, null, node.port, m_Token, delegate(bool IsConnected)
            {
                // A successful connect feeds LogicConnected, which reaches onLogicConnected and
                // the caller's login callback.
                if (IsConnected == true)
                {
                    m_stNetState.InputData((DNetSysInputLogicConnected));
                }
                else
                {
                    m_stNetState.InputData(DNetSysInputDisconnected);
                }
            }, LogicRecvPack, stPack);
        }
        else
        {
            m_stNetState.InputData(DNetSysInputDisconnected);
            if (msg.head.errno == tortador.CS_ERRNO.ERRNO_NOT_IN_WHITELIST)
            {
                LoginWindow.m_whiteLimit = true;
                // Builds the zone notice URL from the saved zid. A reply of -1 is skipped;
                // otherwise the JSON's context field is shown as a tip, and parse errors are
                // ignored.
                string url = Constants.NOTICE_URL + "zoneNotice/" + CNetSys.Instance.m_stClientData.zid.ToString() + ".json";
                CABLoadSys.Instance.StartWWW(url, (string txt) =>
                {
                    if (txt != "-1")
                    {
                        try
                        {
                            string context = LitJson.JsonMapper.ToObject(txt)["context"].ToString();

                            WindowRoot.ShowTips(context);
                        }
                        catch
                        {
                        }
                    }
                });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false, 0, "", null);

                return false;
            }
            else if (msg.head.errno == tortador.CS_ERRNO.ERRNO_SERVER_FULL)
            {
                // This stays set until the next successful router reply, and while it is set
                // ShowErrorWindow does not cover the server-full tip.
                m_serverFull = true;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                WindowRoot.ShowTips(2000122);

                return false;
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Final login step: the caller's callback gets the token's UID. m_LoginedCallBack is not
    /// cleared here, so the next Logined transition calls it again unless it has been replaced.
    /// </summary>
    private bool onLogicConnected(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        ulong uid = m_Token.m_UID;
        if (m_LoginedCallBack != null)
        {
            m_LoginedCallBack(true, uid);
        }
        return true;
    }

    /// <summary>
    /// Connects to the stored PVP endpoint. The result is taken from IsPVPConnected, not from the
    /// callback's flag. On success it clears the intentional-disconnect flag and feeds
    /// PVPConnected. After a retry it also tells the PVP systems about the reconnect and runs the
    /// queued PVP replays.
    /// </summary>
    private bool onPVPConnect(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        m_PVPConnection.ConnectServer(m_PVPip, null, m_PVPport, m_Token,
        delegate(bool IsConnected)
       {
           if (IsPVPConnected())
           {
               m_initiativePVPDisConnect = false;
               m_stPVPNetState.InputData(DNetSysInputPVPConnected);
               TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
               if (m_isPVPReconnect)
               {
                   m_isPVPReconnect = false;
                   RealTimePVPSys.Instance.OnReconnect();
                   CCountryBorderPVPSys.Instance.NetReConnectReset();
                   // The queue is copied and cleared before replaying, so a replay that queues
                   // again does not change the dictionary being read.
                   var replays = new List<ReConnectSucCallBack>(m_PVPreConnectSucCallBack.Values);
                   m_PVPreConnectSucCallBack.Clear();
                   foreach (var replay in replays)
                   {
                       replay();
                   }
               }
           }
           else
           {
               m_stPVPNetState.InputData(DNetSysInputPVPDisconnected);
               // A failed connect is reported to the caller's connect callback with false.
               if (m_PVPConnectedCallBack != null)
               {
                   m_PVPConnectedCallBack(false, 0);
               }
           }
       },
       PVPRecvPack, GetPVPConnectReq());

        return true;
    }

    private bool onPVPConnected(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        ulong uid = m_Token.m_UID;
        if (m_PVPConnectedCallBack != null)
        {
            m_PVPConnectedCallBack(true, uid);
        }
        return true;
    }

    private bool onDisconnected(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        return true;
    }

    private bool onPVPDisconnected(ENETSYSSTATE curState, TransferStateInput input, ENETSYSSTATE dstState)
    {
        return true;
    }


    /// <summary>
    /// Decides the normal-to-wait1 transition: a negative m_startBlock keeps the block state at
    /// normal.
    /// </summary>
    private bool onBlockSendMsg(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        CNetSendOption sop = ((input as TransferStateInputMsg<CDealerCBOP>).m_sMsg).m_op;
        if (sop.m_startBlock < 0)
            return false;

        return true;
    }

    private bool onPVPBlockSendMsg(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        CNetSendOption sop = ((input as TransferStateInputMsg<CDealerCBOP>).m_sMsg).m_op;
        if (sop.m_startBlock < 0)
            return false;
        return true;
    }

    /// <summary>
    /// Decides the wait1-to-wait2 transition. It returns true once any pending request with a
    /// positive block delay has waited longer than that delay. A request sent at time T with
    /// m_startBlock 500 passes after T plus 500 ms. Only the first callback of each sequence number
    /// is checked.
    /// </summary>
    private bool onBlockWait1Tick(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        var allCmd = m_mapCallBack.m_dealerMap.Keys;
        foreach (var key in allCmd)
        {
            CDealerCBOP op = m_mapCallBack.GetDealer(key)[0];
            DateTime nowTime = DateTime.Now;
            if (op.m_op.m_startBlock > 0 && nowTime > op.m_sendTime.AddMilliseconds(op.m_op.m_startBlock))
            {
                return true;
            }

        }

        return false;
    }

    private bool onPVPBlockWait1Tick(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        var allCmd = m_PVPmapCallBack.m_dealerMap.Keys;
        foreach (var key in allCmd)
        {
            var opList = m_PVPmapCallBack.GetDealer(key);
            if (opList != null && opList.Count > 0)
            {
                CDealerCBOP op = opList[0];
                DateTime nowTime = DateTime.Now;
                if (op.m_op.m_startBlock > 0 && nowTime > op.m_sendTime.AddMilliseconds(op.m_op.m_startBlock))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Timeout scan in wait2, skipped while loading. A request past m_timeout gets a synthetic
    /// reply through LogicRecvPack: COMMON_CLIENT_TIMEOUT if it cannot be abandoned, otherwise
    /// COMMON_CLIENT_TIMEOUT_FAILCALLBACK. Nothing is synthesized once the account is kicked off.
    /// </summary>
    private bool onBlockWait2Tick(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        if (IsInLoading)
        {
            return false;
        }

        // Keys are copied first because LogicRecvPack removes entries while the loop is running.
        var allCmd = new int[m_mapCallBack.m_dealerMap.Keys.Count];
        m_mapCallBack.m_dealerMap.Keys.CopyTo(allCmd,0);
        foreach (var key in allCmd)
        {
            CDealerCBOP op = m_mapCallBack.GetDealer(key)[0];
            if (DateTime.Now > op.m_sendTime.AddMilliseconds(op.m_op.m_timeout))
            {
                if (CAccMgr.Instance.m_isKickedOff == false)
                {
                    if (!op.m_canAbandon)
                    {
                        tortador.SCPackage scpack = new tortador.SCPackage();
                        scpack.head = new tortador.SCPackageHead();
                        scpack.head.cmd = op.m_req.head.cmd;
                        scpack.head.seq = op.m_req.head.seq;
                        scpack.head.errno = tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT;
                        LogicRecvPack(scpack);
                    }
                    else
                    {
                        tortador.SCPackage scpack = new tortador.SCPackage();
                        scpack.head = new tortador.SCPackageHead();
                        scpack.head.cmd = op.m_req.head.cmd;
                        scpack.head.seq = op.m_req.head.seq;
                        scpack.head.errno = tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT_FAILCALLBACK;
                        LogicRecvPack(scpack);
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// PVP timeout scan. A non-abandonable request is resent through ReSendPVPMsg while
    /// m_autoRetryTimes is below 3, adding one each time, and each resend restarts its clock. At 3,
    /// or at once for a heartbeat, it gets a COMMON_CLIENT_TIMEOUT reply. Abandonable requests get
    /// the FAILCALLBACK reply straight away.
    /// </summary>
    private bool onPVPBlockWait2Tick(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        if (IsInLoading)
        {
            return false;
        }

        var allCmd = new int[m_PVPmapCallBack.m_dealerMap.Keys.Count];
        m_PVPmapCallBack.m_dealerMap.Keys.CopyTo(allCmd, 0);
        foreach (var key in allCmd)
        {
            var opList = m_PVPmapCallBack.GetDealer(key);
            if (opList != null && opList.Count > 0)
            {
                CDealerCBOP op = opList[0];
                if (DateTime.Now > op.m_sendTime.AddMilliseconds(op.m_op.m_timeout))
                {
                    if (CAccMgr.Instance.m_isKickedOff == false)
                    {
                        if (!op.m_canAbandon)
                        {
                            if (op.m_autoRetryTimes >= 3 || op.m_req.head.cmd == tortador.CS_CMD.CS_AREA_CMD_HEARTBEAT)
                            {
                                tortador.SCPackage scpack = new tortador.SCPackage();
                                scpack.head = new tortador.SCPackageHead();
                                scpack.head.cmd = op.m_req.head.cmd;
                                scpack.head.seq = op.m_req.head.seq;
                                scpack.head.errno = tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT;
                                PVPRecvPack(scpack);
                            }
                            else
                            {
                                op.m_autoRetryTimes += 1;
                                ReSendPVPMsg(op.m_req.head.seq);
                            }
                        }
                        else
                        {
                            tortador.SCPackage scpack = new tortador.SCPackage();
                            scpack.head = new tortador.SCPackageHead();
                            scpack.head.cmd = op.m_req.head.cmd;
                            scpack.head.seq = op.m_req.head.seq;
                            scpack.head.errno = tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT_FAILCALLBACK;
                            PVPRecvPack(scpack);
                        }

                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when no reply callbacks remain.
    /// </summary>
    private bool onBlockRecvIsNull(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        return (m_mapCallBack.m_dealerMap.Count == 0);
    }

    private bool onPVPBlockRecvIsNull(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        return (m_PVPmapCallBack.m_dealerMap.Count == 0);
    }

    /// <summary>
    /// Clears every pending main reply callback without calling it.
    /// </summary>
    private bool onBlockForceReset(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        m_mapCallBack.m_dealerMap.Clear();
        return true;
    }

    private bool onPVPBlockForceReset(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        m_PVPmapCallBack.m_dealerMap.Clear();
        return true;
    }

    /// <summary>
    /// Returns false while any pending request is still inside its block delay and true once all of
    /// them have passed it.
    /// </summary>
    private bool onBlockRecvIsTime(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        foreach (var curKvp in m_mapCallBack.m_dealerMap)
        {
            if (curKvp.Value[0].m_op.m_startBlock > 0)
            {

                DateTime dn = curKvp.Value[0].m_sendTime.AddMilliseconds(curKvp.Value[0].m_op.m_startBlock);
                if (dn > DateTime.Now)
                {
                    return false;
                }
            }
        }

        return true;
    }

    private bool onPVPBlockRecvIsTime(EBLOCKSTATE curState, TransferStateInput input, EBLOCKSTATE dstState)
    {
        foreach (var curKvp in m_PVPmapCallBack.m_dealerMap)
        {
            if (curKvp.Value[0].m_op.m_startBlock > 0)
            {

                DateTime dn = curKvp.Value[0].m_sendTime.AddMilliseconds(curKvp.Value[0].m_op.m_startBlock);
                if (dn > DateTime.Now)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Starts the main login flow for a zone. It saves the zone if it changed, records the
    /// reconnect flag and the callback, and feeds DebugLogin, whose transition fires from any
    /// state.
    /// </summary>
    public void LoginByDebug(int zid, NetLoginedCallBack loginedCallBack, NetMsgCallBack callBack, bool isReconnect = false)
    {
        TortaDorTools.LogCampTime("SaveLoginData");
        if (m_stClientData.zid != zid)
        {
            m_stClientData.zid = zid;
            SaveLoginData();
        }
        TortaDorTools.LogCampTime("SaveLoginData");

        m_isReconnect = isReconnect;
        m_LoginedCallBack = loginedCallBack;
        m_stNetState.InputData(DNetSysInputDebugLogin);
    }

    /// <summary>
    /// Login screen entry: a new account name forgets the saved zone and page. reqType is 0 without
    /// a saved page and 1 otherwise. RefreshServerList ignores it and asks for page 1 whenever the
    /// page is not positive or zid is negative.
    /// </summary>
    public void LoginByDebugDir(string name, NetLoginedCallBack loginedCallBack)
    {      
        //重新选服务器
        if (m_stClientData.name != name)
        {
            m_stClientData.zid = -1;
            m_stClientData.m_zPage = 0; //第一次进入取页
        }

        m_stClientData.name = name;
        SaveLoginData();
        m_UserName = name;
        int reqType = m_stClientData.m_zPage <= 0 ? 0 : 1;
        RefreshServerList(reqType, loginedCallBack);
    }

    /// <summary>
    /// Removes the target's handlers from both the push map and the pending reply map;
    /// m_waitPackDic entries stay.
    /// </summary>
    public void RemoveHander(object target)
    {
        m_mapDealer.RemoveHandleByTarget(target);
        m_mapCallBack.RemoveHandleByTarget(target);
    }

    public void RemovePVPHander(object target)
    {
        m_PVPmapDealer.RemoveHandleByTarget(target);
        m_PVPmapCallBack.RemoveHandleByTarget(target);
    }

    /// <summary>
    /// Low-level main send. It drops the message silently when sending is gated or the link is not
    /// connected. Otherwise it takes the next m_Seq and sends the package. It registers the
    /// callback by sequence number when a reply is expected, keeps non-abandonable requests in
    /// m_waitPackDic for resending, and feeds the block machine.
    /// </summary>
    private void SendMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack = null, CNetSendOption op = null, bool canAbandon = false)
    {
        if(!CanSendToMainSrv())
        {
            return;
        }

        if (op == null)
        {
            op = new CNetSendOption();
        }
        if (CheckConnected() == true)
        {
            // m_Seq is shared with PVPSendMsg, so both links draw from one counter.
            m_Seq++;
            tortador.CSPackage stPack = new tortador.CSPackage();
            stPack.head = new tortador.CSPackageHead();
            stPack.head.cmd = cmd;
            stPack.head.seq = m_Seq;
            stPack.body = body;
            m_MainConnection.SendMsg(stPack);

            var op2 = new CDealerCBOP(dCallBack, op, stPack, canAbandon);
            if (op.m_hasRspMsg == true)
            {
                m_mapCallBack.AddHandle(stPack.head.seq, op2);
            }
            if (!canAbandon)
            {
                m_waitPackDic.Add(stPack.head.seq, op2);
            }
            m_stBlockState.InputData(new TransferStateInputMsg<CDealerCBOP>(op2));
        }
    }

    /// <summary>
    /// PVP version of SendMsg; it has no main-server gate.
    /// </summary>
    private void PVPSendMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack = null, CNetSendOption op = null, bool canAbandon = false)
    {
        if (op == null)
        {
            op = new CNetSendOption();
        }
        if (IsPVPConnected() == true)
        {
            m_Seq++;
            tortador.CSPackage stPack = new tortador.CSPackage();
            stPack.head = new tortador.CSPackageHead();
            stPack.head.cmd = cmd;
            stPack.head.seq = m_Seq;
            stPack.body = body;
            m_PVPConnection.SendMsg(stPack);

            var op2 = new CDealerCBOP(dCallBack, op, stPack, canAbandon);
            if (op.m_hasRspMsg == true)
            {
                m_PVPmapCallBack.AddHandle(stPack.head.seq, op2);
            }
            if (!canAbandon)
            {
                m_PVPwaitPackDic.Add(stPack.head.seq, op2);
            }
        
            m_stPVPBlockState.InputData(new TransferStateInputMsg<CDealerCBOP>(op2));
        }
    }

    /// <summary>
    /// Checks the connection's state enum, while IsConnected asks the connection object itself.
    /// </summary>
    public bool CheckConnected()
    {
        return (m_MainConnection != null && m_MainConnection.State == NetConnectionBase.NETSTATE.ns_Connected);
    }

    // NetMsgSpecialFailCallBack主要用于和逻辑相关的回调，例如进入战斗
    public void SendNetMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack,
        bool is_special_cbk, NetMsgSpecialFailCallBack failCallBack,
        bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, bool needPopErrWindow=true, bool needCheckNetConnect = false , NetMsgFailCallBack notConnectCB = null)
    {
        // Main request API. When the link is connected, or the account is forced out, it sends
        // through SendMsg with HandleNetErrInfo wrapping the callbacks. When the link is down and
        // the account is not forced out, it may show the reconnect window and calls notConnectCB
        // if asked. It then either queues a replay for after reconnect (canAbandon false) or fails
        // at once with COMMON_CLIENT_TIMEOUT_FAILCALLBACK.
        if (!CanSendToMainSrv())
        {
            return;
        }

        if (!m_isForceOut && CheckConnected() == false)
        {
            WindowRoot.m_hasWaitCall = false;
            // Only blocking requests (no option, or a positive block delay) can raise the
            // reconnect window. That also needs the account not to be kicked off, and either no
            // open wait window or m_isReconnect set. Heartbeats that reach this branch return here
            // without queuing or failing.
            if (op == null || op.m_startBlock > 0)
            {
                if (CAccMgr.Instance.m_isKickedOff == false)
                {
                    if ((TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window, "") == false) ||
                        m_isReconnect)
                    {
                        ShowErrorWindow(!needCheckNetConnect);
                    }


                    if (cmd == tortador.CS_CMD.CS_AREA_CMD_HEARTBEAT ||
                        cmd == tortador.CS_CMD.CS_LOGIC_CMD_HEARTBEAT)
                    {
                        return;
                    }
                }
            }
            if (needCheckNetConnect && notConnectCB != null)
            {
                notConnectCB();
            }

            if (!canAbandon)
            {
                string str = GetCMDString(cmd, body, null);

                // One replay per command string: while disconnected, a second request with the
                // same key is dropped. The replay goes through SendMsg, so it is sent only if the
                // link is up when RetryConnectLogin runs it.
                if (m_reConnectSucCallBack.ContainsKey(str) == false)
                {
                    m_reConnectSucCallBack.Add(str, delegate()
                    {
                        SendMsg(cmd, body, delegate(tortador.SCPackage msg)
                        {
                            HandleNetErrInfo(msg, dCallBack, failCallBack, canAbandon, is_cbk_after_error_window, needPopErrWindow);
                        }, op, canAbandon);
                    });
                }
            }
            else
            {
                tortador.SCPackage errPack = new tortador.SCPackage();
                errPack.head = new tortador.SCPackageHead();
                errPack.head.errno = tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT_FAILCALLBACK;
                if (failCallBack != null)
                {
                    failCallBack(errPack);
                }
            }
        }
        else
        {
            SendMsg(cmd, body, delegate(tortador.SCPackage msg)
            {
                HandleNetErrInfo(msg, dCallBack, failCallBack, canAbandon, is_cbk_after_error_window, needPopErrWindow);
            }, op, canAbandon);
        }        
    }

    /// <summary>
    /// PVP request API, like SendNetMsg but without the main-server gate or the force-out check.
    /// While disconnected, non-abandonable requests wait in m_PVPreConnectSucCallBack for
    /// onPVPConnect, and abandonable ones call failCallBack with null.
    /// </summary>
    public void PVPSendNetMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack,
        bool is_special_cbk, NetMsgSpecialFailCallBack failCallBack,
        bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, bool needPopErrWindow = true, bool needCheckNetConnect = false, NetMsgFailCallBack notConnectCB = null)
    {
        if (IsPVPConnected() == false)
        {
            WindowRoot.m_hasWaitCall = false;
            if (op == null || op.m_startBlock > 0)
            {
                if ((TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window, "") == false)
                    )
                {
                    ShowPVPErrorWindow();
                }
            }

            if (needCheckNetConnect && notConnectCB != null)
            {
                notConnectCB();
            }
            if (!canAbandon)
            {
                string str = GetCMDString(cmd, body, null);
                if (m_PVPreConnectSucCallBack.ContainsKey(str) == false)
                {
                    m_PVPreConnectSucCallBack.Add(str, delegate()
                    {
                        PVPSendMsg(cmd, body, delegate(tortador.SCPackage msg)
                        {
                            HandlePVPNetErrInfo(msg, dCallBack, failCallBack, canAbandon, is_cbk_after_error_window, needPopErrWindow);
                        }, op, canAbandon);
                    });
                }
            }
            else
            {
                if (failCallBack != null)
                {
                    failCallBack(null);
                }
            }
        }
        else
        {
            PVPSendMsg(cmd, body, delegate(tortador.SCPackage msg)
            {
                HandlePVPNetErrInfo(msg, dCallBack, failCallBack, canAbandon, is_cbk_after_error_window, needPopErrWindow);
            }, op, canAbandon);
        }
    }

    /// <summary>
    /// Convenience overload that adapts a parameterless fail callback to the one that takes a
    /// package.
    /// </summary>
    public void SendNetMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack dCallBack, NetMsgFailCallBack failCallBack = null,
        bool canAbandon = true, bool is_cbk_after_error_window = false, CNetSendOption op = null, bool needPopErrWindow = true, bool needCheckNetConnect = false , NetMsgFailCallBack notConnectCB = null)
    {
        if (!CanSendToMainSrv())
        {
            return;
        }

        SendNetMsg(cmd, body, dCallBack, false, delegate(tortador.SCPackage msg)
        {
            if (failCallBack != null)
            {
                failCallBack();
            }
        }, canAbandon, is_cbk_after_error_window, op, needPopErrWindow,needCheckNetConnect ,notConnectCB);
    }

    /// <summary>
    /// Lua entry point: the numeric command is cast to CS_CMD, and the Lua function gets the raw
    /// reply with no errno handling. While disconnected it shows the error window and drops the
    /// request.
    /// </summary>
    public void SendNetMsgByLua(double cmd, tortador.CSPackageBody body, object luafuc)
    {
        var CMD = (tortador.CS_CMD)((int)cmd);
        LuaInterface.LuaFunction func = (LuaInterface.LuaFunction)luafuc;
        if (CheckConnected() == false)
        {
            ShowErrorWindow();
            return;
        }
        SendMsg(CMD, body, delegate(tortador.SCPackage msg)
        {
            func.call(new object[] { msg }, null);

        }, null, false);

    }

    /// <summary>
    /// Resends a request still held in m_waitPackDic, but only when the main link is connected;
    /// otherwise nothing happens and the entry stays.
    /// </summary>
    public void ReSendMsg(int seq)
    {
        if(m_waitPackDic.ContainsKey(seq) && m_MainConnection != null)
        {
            var cb = m_waitPackDic[seq];
            if (m_MainConnection.IsConnected())
            {
                ReSend(seq, cb);
            }
        }
    }

    public void ReSendPVPMsg(int seq)
    {
        if (m_PVPwaitPackDic.ContainsKey(seq) && m_PVPConnection != null)
        {
            var cb = m_PVPwaitPackDic[seq];
            if (m_PVPConnection.IsConnected())
            {
                ReSendPVP(seq, cb);
            }
        }
    }

    /// <summary>
    /// Restarts the request's clock and resends the same package under its original sequence
    /// number. It then re-registers the reply callback and feeds the block machine.
    /// </summary>
    private void ReSend(int seq, CDealerCBOP cb)
    {
        cb.m_sendTime = DateTime.Now;
        m_MainConnection.SendMsg(cb.m_req);
        m_mapCallBack.AddHandle(seq, cb);
        m_stBlockState.InputData(new TransferStateInputMsg<CDealerCBOP>(cb));
    }

    private void ReSendPVP(int seq, CDealerCBOP cb)
    {
        cb.m_sendTime = DateTime.Now;
        m_PVPConnection.SendMsg(cb.m_req);
        m_PVPmapCallBack.AddHandle(seq, cb);
        m_stPVPBlockState.InputData(new TransferStateInputMsg<CDealerCBOP>(cb));
    }

    /// <summary>
    /// Push handler keyed by the plain command name, which matches GetCMDString for non-Lua
    /// commands.
    /// </summary>
    public void registerMsgDeal(tortador.CS_CMD Cmd, NetMsgCallBack dCallBack)
    {
        m_mapDealer.AddHandle(Cmd.ToString(), new CDealerCB(dCallBack));
    }

    public void registerPVPMsgDeal(tortador.CS_CMD Cmd, NetMsgCallBack dCallBack)
    {
        m_PVPmapDealer.AddHandle(Cmd.ToString(), new CDealerCB(dCallBack));
    }

    /// <summary>
    /// The key matches what GetCMDString builds for a CLIENT_NOTIFY reply carrying this Lua
    /// command.
    /// </summary>
    public void RegisterLuaMsgDeal(string luaCMD, NetMsgCallBack dCallBack)
    {
        m_mapDealer.AddHandle(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_NOTIFY.ToString() + "-" + luaCMD, new CDealerCB(dCallBack));
    }


    public void DisConnect()
    {
        if (m_MainConnection == null)
        {
            return;
        }
        m_MainConnection.Disconnect(false);
    }

    /// <summary>
    /// Marks the disconnect as intentional first, so neither the disconnect callback nor
    /// UpdatePVPRetryTimes reconnects.
    /// </summary>
    public void PVPDisConnect()
    {
        if (m_PVPConnection == null)
        {
            return;
        }
        m_initiativePVPDisConnect = true;
        m_PVPConnection.Disconnect(false);
    }

    public bool IsRetry()
    {
        return m_isRetry;
    }

    public bool IsPVPRetry()
    {
        return m_isPVPRetry;
    }

    /// <summary>
    /// Arms the frame-driven main reconnect; it does nothing at the login screen, while already
    /// retrying, when kicked off or when forced out. The last-retry time is set 4 seconds back, so
    /// the first attempt fires on the next SysUpdate: at time 1000 it stores 996, and 1000 - 996
    /// &gt;= 4 passes.
    /// </summary>
    private void ResetAutoConnect()
    {
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.LoginState)
        {
            return;
        }
        if (m_isRetry || CAccMgr.Instance.m_isKickedOff || m_isForceOut)
        {
            return;
        }
        m_mainConnectRetryTimes = 0;
        m_isRetry = true;
        m_MainConnection.Disconnect(true);
        m_lastRetryTimes = TimerSys.Instance.GetCurrentDateTime() - 4;
    }

    /// <summary>
    /// PVP version; it also drops pending PVP reply callbacks without calling them.
    /// </summary>
    private void ResetPVPAutoConnect()
    {
        if (m_isPVPRetry)
        {
            return;
        }
        m_PVPConnectRetryTimes = 0;
        m_isPVPRetry = true;
        m_PVPConnection.Disconnect(true);
        m_PVPmapCallBack.RemoveAllHandler();
        m_PVPlastRetryTimes = TimerSys.Instance.GetCurrentDateTime() - 4;
    }

    private void UpdateRetryTimes()
    {
        if (m_isRetry)
        {
            if (TimerSys.Instance.GetCurrentDateTime() - m_lastRetryTimes >= DELTA_RETRY_TIME)
            {                                                              
                TryAutoConnect();                                    
            }                                                                        
        }
    }

    private void UpdatePVPRetryTimes()
    {
        // Once the retry interval has passed, a link that is up again just ends the retry;
        // otherwise another attempt is made.
        if (!m_initiativePVPDisConnect && m_isPVPRetry)
        {
            if (TimerSys.Instance.GetCurrentDateTime() - m_PVPlastRetryTimes >= DELTA_RETRY_TIME)
            {
                if (!IsPVPConnected())
                {
                    PVPTryAutoConnect();
                }
                else
                {
                    m_isPVPRetry = false;
                }
            }
        }
    }

    /// <summary>
    /// Makes one main reconnect attempt every 4 seconds, and the first two attempts always run.
    /// From the third call on, it shows the error window instead, unless the player is in an active
    /// fight or in realtime PVP. An active fight means no guide window and the game not over; in
    /// that case the attempts continue.
    /// </summary>
    private void TryAutoConnect()
    {
        if (m_mainConnectRetryTimes > 1)
        {
            if (!(GameRoot.Instance.CheckNowIsInFight() && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guide_ui_window, "") == false && GameState.CheckHasGameOver() == false)
                && GameState.GetGameType() != GameType.TYPE_RTPVP)
            {
                ShowErrorWindow();
                return;
            }
        }
        m_mainConnectRetryTimes += 1;
        m_lastRetryTimes = TimerSys.Instance.GetCurrentDateTime();
        m_MainConnection.Disconnect(true);
        // Retries reuse the full login flow with the saved zone and RetryConnectLogin as the
        // callback.
        LoginByDebug(m_stClientData.zid, RetryConnectLogin, null, true);
    }

    /// <summary>
    /// PVP attempt: after two attempts the PVP error window is shown instead. Each attempt clears
    /// pending PVP callbacks and marks the connect as a reconnect, so onPVPConnect replays the PVP
    /// queue.
    /// </summary>
    private void PVPTryAutoConnect()
    {
        if (m_PVPConnectRetryTimes > 1)
        {
            ShowPVPErrorWindow();
            return;
        }
        m_PVPConnectRetryTimes += 1;
        m_PVPlastRetryTimes = TimerSys.Instance.GetCurrentDateTime();
        m_PVPConnection.Disconnect(true);
        m_PVPmapCallBack.RemoveAllHandler();
        m_isPVPReconnect = true;
        ConnectToPVPServer();
    }

    /// <summary>
    /// Login callback for reconnects; it runs the same way whatever bConnected says. It fetches the
    /// account with GET_ACC. On success it ends the retry, reloads account info and runs and clears
    /// the queued main replays. It then sends RECONNECT, hides the wait window and raises
    /// NetReconnectSuccess.
    /// </summary>
    private void RetryConnectLogin(bool bConnected, ulong UID)
    {
        SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GET_ACC, null, delegate(tortador.SCPackage msg)
        {
            TimerSys.Instance.m_canSendHB = false;
            m_isRetry = false;
            GameRoot.GetGameSystem<CAccMgr>().InitInfo(msg.body.accInfoRsp, true);
            foreach (var it in m_reConnectSucCallBack)
            {
                it.Value();
            }
            m_reConnectSucCallBack.Clear();
            SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_RECONNECT, null, UpdateImportantSystemAfterReconnect,
                                        null, false, false, null, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, false, 0, "", null);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.NetReconnectSuccess, null, null);

            RalviLorSDKSys.HandlemuchEnoughDays(msg.body.accInfoRsp.login_num);
                     
        }, null, true, false, new CNetSendOption(-1, true, 8000), needPopErrWindow: false);
    }

    /// <summary>
    /// Each system is updated only when it exists and, for country war and tasks, when the reply
    /// carries its section.
    /// </summary>
    private void UpdateImportantSystemAfterReconnect(tortador.SCPackage reconnectMsg)
    {
        if (reconnectMsg != null && reconnectMsg.body != null)
        {
            if (CountryWarSys.Instance != null && reconnectMsg.body.cwarInfo != null)
            {
                CountryWarSys.Instance.HandleCountryWarInfo(reconnectMsg);
            }

            if (TaskSys.Instance != null && reconnectMsg.body.taskInfo != null)
            {
                TaskSys.Instance.InitTask(reconnectMsg);
            }

            if (RealTimePVPSys.Instance != null)
            {
                RealTimePVPSys.Instance.CheckIsCountryBorder();
            }
        }
    }

    /// <summary>
    /// Opens the reconnect window, whose OK button retries through HandRetry and whose No button
    /// logs out. It does nothing if the server is full or the account was forced out. It also does
    /// nothing if the window is already open outside login, or if needCheck is set during an active
    /// fight. Realtime PVP, team instances and world boss outside the wait area still get the
    /// window.
    /// </summary>
    public void ShowErrorWindow(bool needCheck = true)
    {
        if (m_serverFull)
        {
            return;
        }
        if ((GameRoot.Instance.CheckNowIsInFight() && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guide_ui_window, "") == false && GameState.CheckHasGameOver() == false) 
            && needCheck && GameState.GetGameType() != GameType.TYPE_RTPVP
            && GameState.GetGameType() != GameType.TYPE_TeamFuBen
            && (GameState.GetGameType() != GameType.TYPE_WorldBoss || !WorldBossSys.Instance.IsInWaitArea))
        {
            return;
        }

        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.reconnect_ui_window, "") && GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.LoginState)
        {
            return;
        }
        if (m_isForceOut)
        {
            return;
        }

        // show窗口期间，重练按钮可点，重控idle中的increase和checkconnect轮询，保证断线重连过程（多种出错情况无法确定）中的能重试，能保证有一个窗口一定弹出，避免用户困在未知界面
        m_isRetry = false;

                

        // The link is closed before the window opens, so the retry starts from a fresh connection.
        m_MainConnection.Disconnect(true);

        if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.myteam_ui_window,""))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, false, 0, "");
        }

        HandleNetTimeOutWindow.m_okCallBack = delegate()
        {
            CTeamFuBenSys.TeamFubenPause(false);
            HandRetry(0, needCheck);
        };

        HandleNetTimeOutWindow.m_noCallBack = delegate()
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut, null, null);
        };

        var mode = 1;
        // The team instance stays paused until OK is pressed.
        CTeamFuBenSys.TeamFubenPause(true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.reconnect_ui_window, RessType.RT_Window, true, mode, "", null);
    }

    /// <summary>
    /// PVP reconnect window: it stops automatic PVP retries, closes the link and drops pending PVP
    /// callbacks, and its OK button retries through HandPVPRetry.
    /// </summary>
    public void ShowPVPErrorWindow(bool needCheck = true)
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.reconnect_ui_window, "") && GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.LoginState)
        {
            return;
        }

        //断线之后不要自动连接，以免前一个已经成功了
        m_isPVPRetry = false;
        m_PVPConnection.Disconnect(true);
        m_PVPmapCallBack.RemoveAllHandler();

        HandleNetTimeOutWindow.m_okCallBack = delegate()
        {
            HandPVPRetry(0, needCheck);
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.reconnect_ui_window, RessType.RT_Window, true, 0, "", null);
    }

    /// <summary>
    /// Main retry started by a button or a timeout. It begins a reconnect login and shows a wait
    /// window, except in an active fight with needCheck; realtime PVP and team instances always get
    /// it. RetryConnect then checks the link after 4 seconds. With times 0, a failure retries once
    /// more with times 1 and the lighter wait window. A second failure shows the error window.
    /// </summary>
    private void HandRetry(int times, bool needCheck = true, bool needShowWaitWindow = true)
    {
        ++retrySeq;
        // This call's generation number; a later HandRetry increments retrySeq, and the older
        // check exits.
        int m_retrySeq = retrySeq;
        LoginByDebug(m_stClientData.zid, RetryConnectLogin, null, true);

        if (!((GameRoot.Instance.CheckNowIsInFight() == true && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guide_ui_window, "") == false && GameState.CheckHasGameOver() == false) && needCheck)
            || GameState.GetGameType() == GameType.TYPE_RTPVP
            || GameState.GetGameType() == GameType.TYPE_TeamFuBen )
        {
            if (needShowWaitWindow == false)
            {
                var type = GameRoot.Instance.GetCurStateType();
                if (type == JalvoLiaStateType.GameState || type == JalvoLiaStateType.MainCityState)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
                }
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2, "", null);
            }
        }

        // Only one check coroutine runs at a time; a new retry replaces the previous one.
        if (retryCoroutine != null)
        {
            StopCoroutine(retryCoroutine);
        }

        // No check starts while the system's GameObject is inactive.
        if (gameObject != null && gameObject.activeSelf == true)
        {
            retryCoroutine = StartCoroutine(RetryConnect(m_retrySeq, times, needCheck));
        }
    }
    private IEnumerator RetryConnect(int m_retrySeq, int times, bool needCheck = true)
    {
        yield return new WaitForSeconds(DELTA_RETRY_TIME);
        if (m_retrySeq != retrySeq)
            yield break;

        if (!m_MainConnection.IsConnected())
        {
            if (times == 0)
            {
                HandRetry(1, needCheck, false);
            }
            else if (times == 1)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                CNetSys.Instance.ShowErrorWindow(needCheck);
            }
        }
        else
        {
            // hideWindow在构造，网络重试成功时，call一次
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
        }
    }

    /// <summary>
    /// PVP version of HandRetry that uses a TimerSys timer instead of a coroutine; PVPretrySeq
    /// cancels stale checks in the same way.
    /// </summary>
    private void HandPVPRetry(int times, bool needCheck = true)
    {
        ++PVPretrySeq;
        int m_retrySeq = PVPretrySeq;
        m_isPVPReconnect = true;
        ConnectToPVPServer();

        if (needCheck)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 2);
        }
        else
        {
            UnityEngine.Debug.LogError("no wait ui window");
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 1);
        }

        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            if (m_retrySeq != PVPretrySeq)
            {
                return;
            }

            if (!m_PVPConnection.IsConnected())
            {
                if (times == 0)
                {
                    HandPVPRetry(1, needCheck);
                }
                else if (times == 1)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                    CNetSys.Instance.ShowPVPErrorWindow();
                }
            }
            else
            {
                // hideWindow在构造，网络重试成功时，call一次
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
            }
        }, CNetSys.DELTA_RETRY_TIME);
    }

    private void ConnectToPVPServer()
    {
        ConnectToPVPServer(m_PVPip, m_PVPport, null);
    }

    /// <summary>
    /// Public PVP entry. It stores the endpoint for later retries and wraps cb, which receives only
    /// the connected flag. It then feeds PVPConnect, whose transition fires from any state.
    /// </summary>
    public void ConnectToPVPServer(string ip, int port, ConnectCallBack cb = null)
    {
        m_PVPip = ip;
        m_PVPport = port;
        m_PVPConnectedCallBack = delegate(bool bConnected, ulong UID)
        {
            if (cb != null)
            {
                cb(bConnected);
            }
        };
        m_stPVPNetState.InputData(DNetSysInputPVPConnect);
    }

    /// <summary>
    /// Closes the worker thread of each of the five connections on application quit.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_LoginConnection != null)
        {
            m_LoginConnection.CloseThread();
        }

        if (m_MainConnection != null)
        {
            m_MainConnection.CloseThread();
        }

        if (m_PVPConnection != null)
        {
            m_PVPConnection.CloseThread();
        }

        if (m_RouterConnection != null)
        {
            m_RouterConnection.CloseThread();
        }

        if (m_DirConnection != null)
        {
            m_DirConnection.CloseThread();
        }
    }

    /// <summary>
    /// Shows the not-enough-money window and triggers the MoneyLack guide when the guide system
    /// says it is due.
    /// </summary>
    private void ShowYaoqianshuWindow(int times)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100000, "");

        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.MoneyLack))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.MoneyLack, "1");
        }
    }

    /// <summary>
    /// Turns a main reply into callbacks and UI by errno. Success calls dCallBack, and client
    /// timeouts go to HandleTimeOut. Most errors call failCallBack, and some first open a currency
    /// window or a tip. The default case shows the error window when needPopErrWindow is set. With
    /// is_cbk_after_error_window, it moves failCallBack to that window's OK button.
    /// </summary>
    private void HandleNetErrInfo(tortador.SCPackage msg, NetMsgCallBack dCallBack, NetMsgSpecialFailCallBack failCallBack,
        bool canAbandon, bool is_cbk_after_error_window, bool needPopErrWindow)
    {
        switch (msg.head.errno)
        {
            case tortador.CS_ERRNO.COMMON_SUCCESS:
                {
                    if (dCallBack != null)
                    {
                        dCallBack(msg);
                    }
                    else
                    {
                        CDebug.LogError("net error " + msg.head.cmd);
                    }
                }
                break;
            case tortador.CS_ERRNO.COMMON_SERVER_TIME_ERROR:
                {
                    EventSys.Instance.AddEventNow(EEventType.TimeNetReq, msg, failCallBack);
                }
                break;
            case tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT:
                {
                    HandleTimeOut(msg, dCallBack, failCallBack, canAbandon,needPopErrWindow);
                }
                break;
            case tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT_FAILCALLBACK:
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.COMMON_ERROR:
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.COMMON_DISPATCHER_PCALL_ERROR:
                if (failCallBack != null)
                {
                    failCallBack(msg);
                }
                if (Constants.RELEASE == false)
                {
                    HandleErrorWindow.m_yesTextID = 51;
                    HandleErrorWindow.m_contentID = (int)msg.head.errno;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                }
                break;
            case tortador.CS_ERRNO.ERRNO_GOLD_LESS:
                {
                    // The first gold shortage asks the server for the remaining shake count and
                    // caches it; later shortages use the cached count.
                    if (!GameRoot.GetGameSystem<CGoldTreeSys>().getRequestedFlag())
                    {
                        SendMsg(tortador.CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_UIINFO, null, delegate(tortador.SCPackage _msg)
                        {
                            GameRoot.GetGameSystem<CGoldTreeSys>().setRequestedFlag(true);//摇钱树系统，在CMD_SHAKEMONEY_UIINFO请求的时候已经将ShakeTime返回到了constant的data表中。同时将RequestedFlag置为true
                            GameRoot.GetGameSystem<CGoldTreeSys>().SaveShakeTime(_msg.body.UIinfoRsp.rest_shake_count);

                            ShowYaoqianshuWindow(_msg.body.UIinfoRsp.rest_shake_count);
                        }, null, false);
                    }
                    else
                    {
                        ShowYaoqianshuWindow(CGoldTreeSys.Instance.getShakeTime());
                    }

                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.ERRNO_DIAMOND_LESS:
                {
                    //弹窗暂时作为经验宝石的消耗
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100030, "");
                    }
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.ERRNO_POWER_LESS:
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, 100010, "");
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.ERRNO_NO_CREATE_USER:
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.ERRNO_ATK_ERROR:
                {
                    {
                        EventSys.Instance.AddEventNow(EEventType.AttUnlegalEvt, null, null);
                        var str = "recv atkvalue ";
                        var sumvalue = 0;
                        for (int j = 0; j < msg.body.roleAtkFight.atks.Count; j++)
                        {
                            var atk = msg.body.roleAtkFight.atks[j];
                            str += " " + atk.key + " " + atk.ivalue;
                            sumvalue += atk.ivalue;
                        }
                        str += " total " + sumvalue;
                        UnityEngine.Debug.LogError(str);
                    }
                }
                break;
            case tortador.CS_ERRNO.ERRNO_BATTLE_NO_ROOM:
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                    
                    // With the team window open, the error is forwarded as an event and no error
                    // window appears.
                    var hand = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "new_pvp_team_ui_window");
                    if ((hand != null) && hand.m_open)
                    {
                        EventSys.Instance.AddEvent(EEventType.RTBattle_ERRNO_BATTLE_NO_ROOM, 98002, null);
                        return;
                    }

                    if (is_cbk_after_error_window)
                    {
                        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
                        {
                            failCallBack(msg);
                        };
                    }
                    else if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                   
                    if (needPopErrWindow)
                    {
                        //实时PVP报这个错误是因为通知先推到，因而导致发送第一次CS_REALTIMEPVP_CMD_GET出现问题；直接屏蔽，霸者之路客户端处理之后打开
                        HandleErrorWindow.m_yesTextID = 51;
                        HandleErrorWindow.m_contentID = (int)msg.head.errno;
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                    }
                }
                break;
            case tortador.CS_ERRNO.ERRNO_CHAT_COUNTRY_IN_SILENT:
                {
                    // Without silence data the case ends with no UI.
                    if (msg.body.chatCountrySilentTime == null)
                    {
                        break;
                    }
                    // The text differs when the silenced player is this account; the countdown is
                    // the seconds left until to_time.
                    if (CAccMgr.Instance.RID == msg.body.chatCountrySilentTime.rid)
                    {
                        HandleSecErrorWindow.m_contentStr = TextData.GetText(1100080);
                    }
                    else
                    {
                        HandleSecErrorWindow.m_contentStr = TextData.GetText(1100056);
                    }
                    
                    HandleSecErrorWindow.m_needUpdateTime = true;
                    HandleSecErrorWindow.m_showTimeDown = msg.body.chatCountrySilentTime.to_time - TimerSys.Instance.GetCurrentDateTime();
                    HandleSecErrorWindow.m_okCallBack = delegate(object p3, object p4)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false, 0, "", null);
                    };
                    HandleSecErrorWindow.m_noCallBack = delegate(object p1, object p2)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false, 0, "", null);
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
                }
                break;
            case tortador.CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM:
                {
                    WindowRoot.ShowTips(77006);
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            default:
                {
                    if (is_cbk_after_error_window)
                    {
                        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
                        {
                            failCallBack(msg);
                        };
                    }
                    else
                    {
                        if (failCallBack != null)
                        {
                            failCallBack(msg);
                        }
                    }
                    if (needPopErrWindow)
                    {
                        // These two errnos show a tip instead of the error window.
                        if (msg.head.errno == tortador.CS_ERRNO.ERROR_FRIENDS_INVITED || msg.head.errno == tortador.CS_ERRNO.ERRNO_VOICE_ASK_FOR_SPEAKPERMISSION_DENIED)
                        {
                            WindowRoot.ShowTips((int)msg.head.errno);
                        }
                        else
                        {
                            HandleErrorWindow.m_yesTextID = 51;
                            HandleErrorWindow.m_contentID = (int)msg.head.errno;
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// PVP version of HandleNetErrInfo. PVP challenge errors get their own cases, and timeouts go
    /// to HandlePVPTimeOut with the popup always on.
    /// </summary>
    private void HandlePVPNetErrInfo(tortador.SCPackage msg, NetMsgCallBack dCallBack, NetMsgSpecialFailCallBack failCallBack,
        bool canAbandon, bool is_cbk_after_error_window, bool needPopErrWindow)
    {
        switch (msg.head.errno)
        {
            case tortador.CS_ERRNO.COMMON_SUCCESS:
                {
                    if (dCallBack != null)
                    {
                        dCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.COMMON_SERVER_TIME_ERROR:
                {
                    EventSys.Instance.AddEventNow(EEventType.TimeNetReq, msg, failCallBack);
                }
                break;
            case tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT:
                {
                    HandlePVPTimeOut(msg, dCallBack, failCallBack, canAbandon, true);
                }
                break;
            case tortador.CS_ERRNO.COMMON_CLIENT_TIMEOUT_FAILCALLBACK:
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.COMMON_ERROR:
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.COMMON_DISPATCHER_PCALL_ERROR:
                if (failCallBack != null)
                {
                    failCallBack(msg);
                }
                if (Constants.RELEASE == false)
                {
                    HandleErrorWindow.m_yesTextID = 51;
                    HandleErrorWindow.m_contentID = (int)msg.head.errno;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                }
                break;
            case tortador.CS_ERRNO.ERRNO_CHANLLENGE_PLAYER_NO_FIGHT:
                {
                    // In a country border battle this starts the re-enter flow; the fail callback
                    // is skipped for the quit command.
                    if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                    {
                        OnPVPSvrDisConnect();
                    }

                    if(msg.head.cmd != tortador.CS_CMD.CS_CHANLLENGE_QUIT && failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                break;
            case tortador.CS_ERRNO.ERRNO_CHANLLENGE_DEAD:
                {
                    EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople, CAccMgr.Instance.RID, null);
                }
                break;
            case tortador.CS_ERRNO.ERRNO_CHANLLENGE_NOT_READY:
                {
                    if(RealTimePVPSys.Instance.CheckIsCountryBorder())
                    {
                        EventSys.Instance.AddEvent(EEventType.RTPVP_SelfReady, null, null);
                    }
                }
                break;
            default:
                {
                    if (is_cbk_after_error_window)
                    {
                        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
                        {
                            failCallBack(msg);
                        };
                    }
                    else
                    {
                        if (failCallBack != null)
                        {
                            failCallBack(msg);
                        }
                    }
                    if (needPopErrWindow)
                    {
                        if (msg.head.errno == tortador.CS_ERRNO.ERROR_FRIENDS_INVITED)
                        {
                            WindowRoot.ShowTips((int)msg.head.errno);
                        }
                        else
                        {
                            HandleErrorWindow.m_yesTextID = 51;
                            HandleErrorWindow.m_contentID = (int)msg.head.errno;
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Re-enters the border battle and then asks to be ready, showing a wait window until that
    /// reply. If a wait window is already open, nothing is done.
    /// </summary>
    private void OnPVPSvrDisConnect()
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window, ""))
        {
            return;
        }

        //进入战场断线如果不重连，不改变状态，且不重置玩家信息
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, RessType.RT_CommonWindow, true, 3, "", null);
        CCountryBorderPVPSys.Instance.ReEnterBattle(delegate()
            {
                RealTimePVPSys.Instance.ReqChallengeReady(delegate(tortador.SCPackage msg)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false, 0, "");
                });
            });
    }

    /// <summary>
    /// Main timeout policy. Abandonable requests fail and trigger a retry. Non-abandonable ones are
    /// queued, keyed by command string, for ReSendMsg after reconnect. With needPopErrWindow, the
    /// retry waits for the reconnect window's OK. That window opens only outside login, with no
    /// public notice and no reconnect window already open. Without needPopErrWindow, the retry
    /// starts at once with the lighter wait window.
    /// </summary>
    private void HandleTimeOut(tortador.SCPackage msg, NetMsgCallBack dCallBack, NetMsgSpecialFailCallBack failCallBack,
        bool canAbandon, bool needPopErrWindow)
    {
        if (needPopErrWindow)
        {
            if (string.IsNullOrEmpty(CAccMgr.Instance.m_strPublicNotice) && GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.LoginState
                && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.reconnect_ui_window, "") == false)
            {
                if (canAbandon)
                {
                    HandleNetTimeOutWindow.m_okCallBack = delegate()
                    {
                        if (failCallBack != null)
                        {
                            failCallBack(msg);
                        }
                        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen )
                        {
                            CTeamFuBenSys.TeamFubenPause(false);
                        }
                        HandleTimeOutRetry();
                    };
                }
                else
                {
                    string str = GetCMDString(msg.head.cmd, null, msg);

                    if (m_reConnectSucCallBack.ContainsKey(str) == false)
                    {
                        m_reConnectSucCallBack.Add(str, delegate()
                        {
                            ReSendMsg(msg.head.seq);
                        });
                    }

                    HandleNetTimeOutWindow.m_okCallBack = delegate()
                    {
						CTeamFuBenSys.TeamFubenPause(false);
                        HandleTimeOutRetry();
                    };
                }
                CTeamFuBenSys.TeamFubenPause(true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.reconnect_ui_window, RessType.RT_Window, true, 0, "", null);
            }
            else if (!canAbandon)
            {
                string str = GetCMDString(msg.head.cmd, null, msg);

                if (m_reConnectSucCallBack.ContainsKey(str) == false)
                {
                    m_reConnectSucCallBack.Add(str, delegate()
                    {
                        ReSendMsg(msg.head.seq);
                    });
                }
            }
        } else
        {
            if (canAbandon)
            {
                if (failCallBack != null)
                {
                    failCallBack(msg);
                }
                HandleTimeOutRetry(false);
            } else
            {
                string str = GetCMDString(msg.head.cmd, null, msg);

                if (m_reConnectSucCallBack.ContainsKey(str) == false)
                {
                    m_reConnectSucCallBack.Add(str, delegate()
                    {
                        ReSendMsg(msg.head.seq);
                    });
                }
                HandleTimeOutRetry(false);
            }
        }
    }

    /// <summary>
    /// PVP timeout policy: a timed-out PVP heartbeat calls failCallBack instead of being queued.
    /// Queued resends go into m_reConnectSucCallBack, which RetryConnectLogin drains after a main
    /// reconnect. The retry runs through HandlePVPTimeOutRetry.
    /// </summary>
    private void HandlePVPTimeOut(tortador.SCPackage msg, NetMsgCallBack dCallBack, NetMsgSpecialFailCallBack failCallBack,
        bool canAbandon, bool needPopErrWindow)
    {
        if (needPopErrWindow)
        {
            //断线重连窗口
            if (canAbandon)
            {
                HandleNetTimeOutWindow.m_okCallBack = delegate()
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }

                    HandlePVPTimeOutRetry();
                };
            }
            else
            {
                if (msg.head.cmd == tortador.CS_CMD.CS_AREA_CMD_HEARTBEAT)
                {
                    if (failCallBack != null)
                    {
                        failCallBack(msg);
                    }
                }
                else
                {
                    string str = GetCMDString(msg.head.cmd, null, msg);
                    if (m_reConnectSucCallBack.ContainsKey(str) == false)
                    {
                        m_reConnectSucCallBack.Add(str, delegate()
                        {
                            ReSendPVPMsg(msg.head.seq);
                        });
                    }
                }
                HandleNetTimeOutWindow.m_okCallBack = delegate()
                {
                    HandlePVPTimeOutRetry();
                };
            }

            if (string.IsNullOrEmpty(CAccMgr.Instance.m_strPublicNotice) && GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.LoginState)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.reconnect_ui_window, RessType.RT_Window, true, 0, "", null);
            }
        }
        else
        {
            if (canAbandon)
            {
                if (failCallBack != null)
                {
                    failCallBack(msg);
                }
                HandlePVPTimeOutRetry(false);
            }
            else
            {
                string str = GetCMDString(msg.head.cmd, null, msg);
                
                if (m_reConnectSucCallBack.ContainsKey(str) == false)
                {
                    m_reConnectSucCallBack.Add(str, delegate()
                    {
                        ReSendPVPMsg(msg.head.seq);
                    });
                }
                HandlePVPTimeOutRetry(false);
            }
        }
    }

    /// <summary>
    /// Acts only while the main link still reports connected: it drops the link and starts
    /// HandRetry. A link that is already down is left to auto-reconnect.
    /// </summary>
    private void HandleTimeOutRetry(bool needWaitWindow= true)
    {
        if (m_MainConnection != null && m_MainConnection.State == NetConnectionBase.NETSTATE.ns_Connected)
        {
            m_MainConnection.Disconnect(true);
            HandRetry(0, true, needWaitWindow);
        }
    }

    /// <summary>
    /// Same for PVP, and it also drops pending PVP callbacks.
    /// </summary>
    private void HandlePVPTimeOutRetry(bool needWaitWindow = true)
    {
        if (m_PVPConnection != null && m_PVPConnection.State == NetConnectionBase.NETSTATE.ns_Connected)
        {
            m_PVPConnection.Disconnect(true);
            m_PVPmapCallBack.RemoveAllHandler();
            HandPVPRetry(0, needWaitWindow);
        }
    }

    /// <summary>
    /// Outside the editor, each string is also reported to the crash reporter before being logged
    /// and sent.
    /// </summary>
    public void SendImportantLogWithBugly(bool sendBugly, params string[] stringArray)
    {
        //上传逻辑输入到Bugly服务器
        if (sendBugly && (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor))
        {
            for (int i = 0; i < stringArray.Length; i++)
            {
                CBuglyPlugin.ReportException("client log", "client_log", stringArray[i]);
            }
        }

        SendImportantLog(stringArray);
    }

    /// <summary>
    /// In the editor, strings are only logged, and only in non-release builds. Elsewhere they are
    /// logged and sent as one CLIENT_LOG message that expects no reply. canAbandon is true, so
    /// nothing is kept for resending, and SendMsg drops the message while disconnected.
    /// </summary>
    public void SendImportantLog(params string[] stringArray)
    {

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            {
                for (int i = 0; !Constants.RELEASE && i < stringArray.Length; i++)
                {
                    CDebug.LogError(stringArray[i]);
                }
            }
            return;
        }
        
        for (int i = 0; i < stringArray.Length; i++)
        {
            CDebug.LogError(stringArray[i]);
        }

        if (stringArray == null || stringArray.Length == 0)
        {
            return;
        }

        var req = new tortador.CSPackageBody();
        req.ClientLogReq = new tortador.CSClientLogReq();
        for (int i = 0; i < stringArray.Length; i++)
        {
            req.ClientLogReq.context.Add(stringArray[i]);
        }
        
        SendMsg(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LOG, req, null, new CNetSendOption(-1, false, 8000), true);
    }

    /// <summary>
    /// Connect request sent with each PVP connect: the current zone, the pre-publish flag and the
    /// app version, with is_reconnect always false.
    /// </summary>
    private tortador.CSPackage GetPVPConnectReq()
    {
        var zNode = Instance.getCurZoneNode();
        var stPack = new tortador.CSPackage();
        stPack.head = new tortador.CSPackageHead();
        stPack.head.cmd = tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_INFO;
        stPack.body = new tortador.CSPackageBody();

        stPack.body.ConnectServerReq = new tortador.CSConnectServerReq();
        stPack.body.ConnectServerReq.sid = zNode.sid;
        stPack.body.ConnectServerReq.is_reconnect = false;
        stPack.body.ConnectServerReq.is_pre = Version.Instance.CheckIsPrePublish();
        stPack.body.ConnectServerReq.ver = Version.GetVersion(Constants.APP_VERSION);
        return stPack;
    }

    /// <summary>
    /// Main sends are blocked during a cut scene and until m_canSendToMainSrv is set.
    /// </summary>
    private bool CanSendToMainSrv()
    {
        return (CutSceneSys.Instance == null || !CutSceneSys.Instance.CheckIsInCutScene()) && m_canSendToMainSrv;
    }


    //重置每一条消息发送时间
    private void ResetMessageSendTime()
    {
        // Restarts the clock of every pending request on both links, including every callback
        // under a sequence number, not just the first; the IsInLoading setter calls it when
        // loading ends.
        var PVPallCmd = new int[m_PVPmapCallBack.m_dealerMap.Keys.Count];
        m_PVPmapCallBack.m_dealerMap.Keys.CopyTo(PVPallCmd, 0);
        foreach (var key in PVPallCmd)
        {
            var opList = m_PVPmapCallBack.GetDealer(key);
            if (opList != null && opList.Count > 0)
            {
                for(int i = 0; i < opList.Count; ++i)
                {
                    opList[i].m_sendTime = DateTime.Now;
                }
            }
        }

        var allCmd = new int[m_mapCallBack.m_dealerMap.Keys.Count];
        m_mapCallBack.m_dealerMap.Keys.CopyTo(allCmd, 0);
        foreach (var key in allCmd)
        {
            var opList = m_mapCallBack.GetDealer(key);
            if (opList != null && opList.Count > 0)
            {
                for (int i = 0; i < opList.Count; ++i)
                {
                    opList[i].m_sendTime = DateTime.Now;
                }
            }
        }
    }
}
