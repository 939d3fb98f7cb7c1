/*
 * Drives the step between account login and entering a game server: it picks the server and sends
 * the login request, driven by the five event handlers that Init registers. After account login it
 * shows the login window and records the current zone as both m_lastServer and m_selServer. The
 * change-server event opens the select window, and loads server pages first when the list is
 * incomplete. A selection replaces m_selServer unless the server is Hot and the account has no
 * role there. The login event connects to m_selServer and requests account data, which OnAccInfo
 * loads, or, for an account with no user yet, the GET_ACC callback routes to character creation.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using lorlano;
using tortador;
using SCPackage = tortador.SCPackage;
using zenrelin;

public class AuthServer
{
    /// <summary>
    /// Set only in OnLogined from the current zone node. It is also the fallback that SelectServer
    /// keeps when no listed server matches.
    /// </summary>
    public SCDirServer m_lastServer;
    /// <summary>
    /// Server that the next PlayerLoginToSvr connects to. While this is null, that handler returns
    /// without sending anything.
    /// </summary>
    public SCDirServer m_selServer;
    /// <summary>
    /// Window currently open, so that SelectServer and the no-user branch know which window to
    /// close.
    /// </summary>
    public TortaDorWindowEnum m_curWindow;

    public void Init()
    {
        var _event = GameRoot.GetGameSystem<EventSys>();
        if (_event != null)
        {
            _event.AddHander(EEventType.PlayerLoginSuc, OnLogined);
            _event.AddHander(EEventType.PlayerChangeServer, PlayerChangeServer);
            _event.AddHander(EEventType.OnCloseSelectServerWindow, OnCloseSelectServerWindow);
            _event.AddHander(EEventType.OnSelectServer, SelectServer);
            _event.AddHander(EEventType.PlayerLoginToSvr, PlayerLoginToSvr);
            
        }
    }

    public void Reset()
    {
        EventSys.Instance.RemoveHander(this);
    }

    public void Release()
    {
        GameRoot.GetGameSystem<EventSys>().RemoveHander(this);
    }
    
    private void OnLogined(EEventType eventID, object p1, object p2)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, true, 1);
        m_curWindow = TortaDorWindowEnum.login_ui_window;



        // When no zone node exists, only an error is logged; the login window stays open without a
        // server view and both server fields stay null.
        m_lastServer = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode();
        if (m_lastServer != null)
        {
            m_selServer = m_lastServer;
            // The page is derived from the server's sid and handed to SetLoginedWindow, which
            // stores and saves it.
            int pageID = CNetSys.Instance.GetServerPageID(m_selServer.sid);
            SetLoginedWindow(pageID);
        }
        else 
        {

            Debug.LogError("m_lastServer null");
        }
    }

    private void SetLoginedWindow(int pageID)
    {
        // If the login window is not available, it returns before the page is stored or saved, so
        // the saved login data is left untouched.
        LoginWindow loginWindow = (LoginWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.login_ui_window);
        if (loginWindow == null)
        {
            return;
        }
        // The page is written into client data before SaveLoginData, so that the saved data
        // includes it.
        CNetSys.Instance.m_stClientData.m_zPage = pageID;

        CNetSys.Instance.SaveLoginData();
        loginWindow.InitServerView(m_selServer);

    }

    private void PlayerChangeServer(EEventType eventID, object p1, object p2)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.SelectServer_ui_window, RessType.RT_CommonWindow, true, 0);
        m_curWindow = TortaDorWindowEnum.SelectServer_ui_window;
        SetSelectServerWindow();
    }

    private void SetSelectServerWindow()
    {
        SelectServerWindow ssw = (SelectServerWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.SelectServer_ui_window);
        // m_lastServer is set only by OnLogined, so before a successful account login the select
        // window is left uninitialised.
        if (ssw == null || m_lastServer == null)
        {
            return;
        }
        int serverCount = CNetSys.Instance.GetTotalNumOfServer();

        int pageID = CNetSys.Instance.GetServerPageID(m_lastServer.sid);

        // With every server already known the window is filled at once; otherwise it is filled in
        // the callback of the page request, which reads m_lastServer at the time the callback
        // runs.
        if (CNetSys.Instance.HasAllServers())
        {
            ssw.InitServerListPage(pageID);
            ssw.InitLastServer(m_lastServer);
        }
        else
        {
            CNetSys.Instance.DoServersPageReq(1, 2, delegate(bool bConnected, ulong UID)
            {
                ssw.InitServerListPage(pageID);
                ssw.InitLastServer(m_lastServer);
            }
             );
        }
    }

    private void OnCloseSelectServerWindow(EEventType eventID, object p1, object p2)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus
            (TortaDorWindowEnum.SelectServer_ui_window, false);
        m_curWindow = TortaDorWindowEnum.login_ui_window;

    }

    private void SelectServer(EEventType eventId, object param1, object param2)
    {
        // Both event parameters are unboxed as int, so any other boxed type throws
        // InvalidCastException. A server id of -1 means keep the last server.
        int serverId = (int)param1;
        int selectPage = (int)param2;

        if (serverId == -1)
        {
            m_selServer = m_lastServer;
        }
        else
        {
            // Preset to the last server so that an id matching no listed server falls back to it.
            m_selServer = m_lastServer;

            List<SCDirServer> servers = CNetSys.Instance.GetServerList();
            if (servers != null)
            {
                for (int i = 0; i < servers.Count; ++i)
                {
                    SCDirServer svr = servers[i];
                    if (svr.sid == serverId)
                    {
                        // A Hot server where the account has no role is refused: a tip is shown
                        // and the method returns before any window changes, with m_selServer still
                        // equal to m_lastServer.
                        if (svr.stat.status == DirServerDesc.Hot && 
                            !svr.hasRole)
                        {
                            WindowRoot.ShowTips(TextData.GetText(2000289));
                            return;
                        }
                        m_selServer = svr;
                    }
                }
            }
        }
        //登陆显示
        TortaDorWindowMgr.Instance.SetWindowStatus(m_curWindow, false);
        // The current window is closed first; if it was already the login window, it is closed and
        // then reopened here.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, true, 1);
        // The page comes from the event's second parameter, not from the chosen server's sid.
        SetLoginedWindow(selectPage);

        m_curWindow = TortaDorWindowEnum.login_ui_window;
    }

    private void PlayerLoginToSvr(EEventType eventID, object p1, object p2)
    {

        //请求登陆
        if (m_selServer == null)
        {
            return;
        }

        // The sid is read now, so changing the selection after this point does not affect this
        // request.
        int svrID = m_selServer.sid;


        TortaDorTools.LogCampTime("LoginSvr");

        // On connect, the flag is set before the GET_ACC request is sent. OnAccInfo and the inline
        // callback are both passed to SendNetMsg.
        GameRoot.GetGameSystem<CNetSys>().LoginByDebug(svrID, delegate(bool bConnected, ulong UID)
        {
            CNetSys.m_canSendToMainSrv = true;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GET_ACC, null, OnAccInfo, true, delegate(SCPackage msg)
            {
                if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY)
                {
                    IAppPaySDKSys.SetLoginSuccessBusiness(CAccMgr.Instance.RID.ToString());
                }

                CAccMgr.Instance.SendStep(1);

                // The inline callback needs countryStatusRsp. The SDK call and SendStep(1) above
                // have already run even when the message is incomplete.
                if (msg == null || msg.body == null || msg.body.countryStatusRsp == null)
                {
                    return;
                }

                // With no user created, the first-login flag is set, the current window is closed,
                // and after the DataEye update the create-character window is requested, which
                // LoginAuthSys handles.
                if (msg.head.errno == CS_ERRNO.ERRNO_NO_CREATE_USER)
                {
                    EventSys.Instance.AddEventNow(EEventType.DataEyeLogin, null, null);
                    TianTuoSDKSys.LoginGame();
                    CAccMgr.Instance.m_firstLogin = true;
                    CAccMgr.Instance.HandleKickedOff();
                    TortaDorWindowMgr.Instance.SetWindowStatus(m_curWindow, false);
                    DataEyeSys.Instance.UpdateReportedEvtDataFromSvr(delegate
                    {
                        SoundManager.instance.PlayBGMusic(EnumSceneType.EST_MainCity);
                        EventSys.Instance.AddEvent(EEventType.OpenCreateCharacterWindow);
                    }
                     );
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                    CSvrConfigSys.Instance.InitData(msg);
                    CCountrySys.Instance.OnSetCountryState(msg.body.countryStatusRsp);
                }
            }, true, false, null, true, false, null
            );
        }, NetCallBack
        );
    }


    /// <summary>
    /// The account's role has come (GET_ACC, or NEW_USER once the role is made): the account data is
    /// taken in and the main city is entered.
    /// </summary>
    public void OnAccInfo(SCPackage msg)
    {
        // The SDK notice and SendStep(1) run before the null checks, so they happen even for an
        // empty reply.
        if (Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY)
        {
            IAppPaySDKSys.SetLoginSuccessBusiness(CAccMgr.Instance.RID.ToString());
        }

        CAccMgr.Instance.SendStep(1);

        // Without accInfoRsp, no account data is loaded and PlayerLoginToSvrSuc is never raised.
        if (msg == null || msg.body == null || msg.body.accInfoRsp == null)
        {
            return;
        }

        TortaDorTools.LogCampTime("LoginSvr");

        CAccMgr accMgr = GameRoot.GetGameSystem<CAccMgr>();
        accMgr.InitInfo(msg.body.accInfoRsp);
        accMgr.m_onlineTimes = msg.body.accInfoRsp.online_times;

        EventSys.Instance.AddEventNow(EEventType.DataEyeLogin, null, null);


        TianTuoSDKSys.LoginGame();
        DataEyeSys.Instance.UpdateReportedEvtDataFromSvr(delegate
        {
            // The success event is raised only once the DataEye update completes. LoginAuthSys
            // reacts by releasing its managers and entering the main city.
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginToSvrSuc);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.reconnect_ui_window, false);
        }
         );

        CSvrConfigSys.Instance.InitData(msg);

        // Only for Southeast Asia builds is the server's login_num passed on to the SDK.
        if (Version.Instance.IsSoutheastAsia())
        {
            RalviLorSDKSys.ralvilorPlatform(0);

            RalviLorSDKSys.HandlemuchEnoughDays(msg.body.accInfoRsp.login_num);
        }
    }

    void NetCallBack(SCPackage msg)
    {

    }


}
