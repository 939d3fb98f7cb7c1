using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

/// <summary>
/// Chat against the game-server stand-in (its own process): a new role enters the main city, opens the chat from
/// the small chat's button, has an empty message refused, and sends a world message (CSChatWorldReq) that comes back
/// from the server as the world push and shows in its chat window and in the small chat. The start runs in this
/// process on a copy of run-data whose cut scene a first start has skipped; logging in raises the events the login
/// window's buttons raise (as LoginChainTests), and every touch is delivered to the touched object as the device's
/// click delivers it.
/// </summary>
[Collection("Engine")]
public class ChatTests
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

    static void Frames(double seconds)
    {
        EngineLoop.Run(Math.Max(1, (int)Math.Ceiling(seconds / Time.frameStep)));
    }

    static GameObject FindActive(GameObject go, string name)
    {
        if (!go.activeInHierarchy) return null;
        if (go.name == name) return go;
        foreach (Transform child in go.transform)
        {
            GameObject found = FindActive(child.gameObject, name);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>The active object NAME under the open window WINDOW.</summary>
    static GameObject Find(string window, string name)
    {
        foreach (WindowRoot w in UnityEngine.Object.FindObjectsOfType<WindowRoot>())
        {
            if (w.gameObject.name != window || !w.m_open) continue;
            GameObject found = FindActive(w.gameObject, name);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>The text of every active label under the open window, one a line.</summary>
    static string Labels(string window)
    {
        string text = "";
        foreach (UILabel l in Find(window, window).GetComponentsInChildren<UILabel>())
        {
            if (l.gameObject.activeInHierarchy) text += l.gameObject.name + ": " + l.text + "\n";
        }
        return text;
    }

    static void Send(GameObject go, string message, object value)
    {
        foreach (UICamera c in UICamera.list)
        {
            if (c != null && c.enabled && (c.eventReceiverMask & (1 << go.layer)) != 0)
            {
                UICamera.current = c;
                UICamera.currentCamera = c.cachedCamera;
                break;
            }
        }
        UICamera.hoveredObject = go;
        go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        UICamera.current = null;
        UICamera.currentCamera = null;
    }

    /// <summary>A tap on WINDOW/NAME: pressed a tenth of a second, released, clicked, and a fifth more.</summary>
    static void Click(string window, string name)
    {
        GameObject go = Find(window, name);
        Assert.True(go != null, "no " + window + "/" + name + " to touch");
        Send(go, "OnPress", true);
        Frames(0.1);
        Send(go, "OnPress", false);
        Send(go, "OnClick", null);
        Frames(0.2);
    }

    /// <summary>Text typed into the field WINDOW/NAME: its value, then its submit, then a frame.</summary>
    static void Type(string window, string name, string text)
    {
        GameObject go = Find(window, name);
        Assert.True(go != null, "no " + window + "/" + name + " to type in");
        UIInput field = go.GetComponent<UIInput>();
        field.value = text;
        field.Submit();
        go.SendMessage("OnSubmit", SendMessageOptions.DontRequireReceiver);
        EngineLoop.Step();
    }

    [Fact]
    public void AWorldMessageComesBackFromTheServerAndAnEmptyOneIsRefused()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        string log = "";
        try
        {
            string data = StartRun.CopyData();
            StartRun.Run("frames 3\nframes 200\nkey Space\nframes 30\n", data);
            Application.SetPaths(data);
            GameRoot game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
            Assert.True(Pump(() => game.GetCurStateType() == JalvoLiaStateType.LoginState && GameRoot.GetGameSystem<LoginAuthSys>() != null && GameRoot.GetGameSystem<LoginAuthSys>().asMgr != null));
            EventSys.Instance.AddEvent(EEventType.PlayerLogin, "chatter", "");
            Assert.True(Pump(() => GameRoot.GetGameSystem<LoginAuthSys>().asMgr.m_selServer != null));
            EventSys.Instance.AddEvent(EEventType.PlayerLoginToSvr);
            Assert.True(Pump(() => CAccMgr.Instance.m_firstLogin));
            EventSys.Instance.AddEvent(EEventType.CreateCharacter, "Ann", 1);
            Assert.True(Pump(() => game.GetCurStateType() == JalvoLiaStateType.MainCityState), "state " + game.GetCurStateType());
            Assert.True(Pump(() => Find("main_chat_ui_window", "btn_more") != null), "no small chat");

            // The small chat's button opens the chat window on the world channel.
            Click("main_chat_ui_window", "btn_more");
            Frames(0.2);
            Assert.NotNull(Find("chat_ui_window", "ico_select"));
            Assert.Equal("btn_world", Find("chat_ui_window", "ico_select").transform.parent.name);

            // An empty message is refused with its tip before anything is sent.
            string tip = null;
            EventSys.Instance.AddHander(EEventType.Msg_ShowTips, (id, p1, p2) => tip = (string)p1);
            Type("chat_ui_window", "msg_input", "");
            Click("chat_ui_window", "btn_send");
            Assert.True(Pump(() => tip != null), "no tip");
            Assert.Equal("The message is empty", tip);

            // A typed world message goes to the server and comes back as its push, in both chats (the small chat
            // writes its spaces unbreakable).
            Type("chat_ui_window", "msg_input", "hello world");
            Click("chat_ui_window", "btn_send");
            Assert.True(Pump(() => Labels("chat_ui_window").Contains("Ann[f6f5ff]: hello world")), Labels("chat_ui_window"));
            string small = Labels("main_chat_ui_window");
            Assert.True(System.Text.RegularExpressions.Regex.IsMatch(small, @"\ntxt_content: .*\[Ann\[fabb25\]\]:\[f9f8ec\]hello.world"), small);
            Assert.Equal("", Find("chat_ui_window", "msg_input").GetComponent<UIInput>().value);

            GameRoot.GetGameSystem<CNetSys>().DisConnect();
            UnityEngine.Object.Destroy(game.gameObject);
            EngineLoop.Step();
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        Assert.Contains("chat: world from Ann \"hello world\" to 1 roles", log);
        Assert.DoesNotContain("chat: world from Ann \"\"", log);
        Assert.Equal(1, log.Split("CS_LOGIC_CMD_CHAT_WORLD ").Length - 1);
    }
}
