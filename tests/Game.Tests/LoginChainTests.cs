using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

/// <summary>
/// The login chain against the game-server stand-in (its own process): a new guest account signs in
/// at the login server and gets the server list, enters the chosen server through the router and
/// the logic server, is asked for a role, has an empty name refused, creates its role and enters the
/// main city. (The second start of the same account straight into the main city needs a process of
/// its own, i.e. the device commands over the login window's view.) The start runs in this process on a copy of run-data whose cut scene a first start (StartRun)
/// has skipped; the steps raise the events the login window's buttons raise (loginBtn: PlayerLogin,
/// btn_enter: PlayerLoginToSvr, the creation window's btn_enter: CreateCharacter).
/// </summary>
[Collection("Engine")]
public class LoginChainTests
{
    static bool Pump(Func<bool> done, double seconds = 20)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end)
        {
            EngineLoop.Step();
            System.Threading.Thread.Sleep(2);
        }
        return done();
    }

    static GameRoot StartGame(string data)
    {
        // A start is a process of its own: the load thread's once-a-process loading runs again
        // after other tests' games in this process.
        typeof(CLoadThread).GetField("m_hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
        Application.SetPaths(data);
        GameRoot game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        Assert.True(Pump(() => game.GetCurStateType() == JalvoLiaStateType.LoginState && LoginAuth() != null));
        return game;
    }

    static AuthServer LoginAuth()
    {
        LoginAuthSys sys = GameRoot.GetGameSystem<LoginAuthSys>();
        return sys != null ? sys.asMgr : null;
    }

    static void Quit(GameRoot game)
    {
        GameRoot.GetGameSystem<CNetSys>().DisConnect();
        UnityEngine.Object.Destroy(game.gameObject);
        EngineLoop.Step();
    }

    [Fact]
    public void NewGuestLogsInCreatesItsRoleAndEntersTheMainCity()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        string log = "";
        try
        {
            string data = StartRun.CopyData();
            StartRun.Run("frames 3\nframes 200\nkey Space\nframes 30\n", data);

            GameRoot game = StartGame(data);
            EventSys.Instance.AddEvent(EEventType.PlayerLogin, "alice", "");
            Assert.True(Pump(() => LoginAuth().m_selServer != null));
            Assert.Equal("S1", LoginAuth().m_selServer.name);
            Assert.False(LoginAuth().m_selServer.hasRole);

            EventSys.Instance.AddEvent(EEventType.PlayerLoginToSvr);
            Assert.True(Pump(() => CAccMgr.Instance.m_firstLogin));

            HandleErrorWindow.m_contentID = 0;
            EventSys.Instance.AddEvent(EEventType.CreateCharacter, "", 1);
            Assert.True(Pump(() => HandleErrorWindow.m_contentID != 0));
            Assert.Equal((int)tortador.CS_ERRNO.ERRNO_NAME_INVALID, HandleErrorWindow.m_contentID);
            Assert.Equal(JalvoLiaStateType.LoginState, game.GetCurStateType());

            EventSys.Instance.AddEvent(EEventType.CreateCharacter, "Bob", 1);
            Assert.True(Pump(() => game.GetCurStateType() == JalvoLiaStateType.MainCityState));
            Assert.Equal("Bob", CAccMgr.Instance.Name);
            Assert.Equal(1, CAccMgr.Instance.Level);
            Quit(game);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        Assert.Contains("logic: uid 10001 on zone 1 no role", log);
        Assert.Contains("new role Bob", log);
        Assert.Contains("CS_LOGIC_CMD_ENTER_VIEW", log);
    }
}
