using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

/// <summary>
/// The bag against the game-server stand-in (its own process): a new role enters the main city, whose bag data
/// (SCBagDataRsp) lists a gift, fragments and ore with their counts; the bag opens (the main window's beibao
/// button opens weapon_main_ui_window); the ore's tips open and two are sold for coins; the gift bag is opened
/// and its contents arrive (SCBagChangePush); the fragments are combined twice over, and combining with too few
/// left is refused. The start runs in this process on a copy of run-data whose cut scene a first start has
/// skipped; logging in raises the events the login window's buttons raise (as LoginChainTests), and every
/// touch in the bag is delivered to the touched object as the device's click delivers it.
/// </summary>
[Collection("Engine")]
public class BagTests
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
            if (w.gameObject.name != window) continue;
            GameObject found = FindActive(w.gameObject, name);
            if (found != null) return found;
        }
        return null;
    }

    static string Label(string window, string name)
    {
        GameObject go = Find(window, name);
        Assert.True(go != null, "no " + window + "/" + name);
        return go.GetComponent<UILabel>().text;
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

    static int Count(int id)
    {
        return PackSys.CreateInstance().GetItemByID(id).num;
    }

    static bool Open(string window)
    {
        foreach (WindowRoot w in UnityEngine.Object.FindObjectsOfType<WindowRoot>())
        {
            if (w.gameObject.name == window && w.m_open) return true;
        }
        return false;
    }

    const int Coin = 100000, Ore = 200001, Shard = 200101, Core = 200102, Gift = 300001;

    [Fact]
    public void TheBagListsSellsOpensAGiftAndCombinesButNotWithTooFew()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string log = "";
        try
        {
            string data = StartRun.CopyData();
            StartRun.Run("frames 3\nframes 200\nkey Space\nframes 30\n", data);
            Application.SetPaths(data);
            // A start is a process of its own: its once-a-process loading (states, tables, assets) runs again after other tests' games.
            GameRoot.isLoaded = false;
            ResourceMgr.m_ressDic.Clear();
            typeof(CLoadThread).GetField("m_hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            GameRoot game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
            Assert.True(Pump(() => game.GetCurStateType() == JalvoLiaStateType.LoginState && GameRoot.GetGameSystem<LoginAuthSys>() != null && GameRoot.GetGameSystem<LoginAuthSys>().asMgr != null));
            EventSys.Instance.AddEvent(EEventType.PlayerLogin, "bagger", "");
            Assert.True(Pump(() => GameRoot.GetGameSystem<LoginAuthSys>().asMgr.m_selServer != null));
            EventSys.Instance.AddEvent(EEventType.PlayerLoginToSvr);
            Assert.True(Pump(() => CAccMgr.Instance.m_firstLogin));
            EventSys.Instance.AddEvent(EEventType.CreateCharacter, "Ann", 1);
            Assert.True(Pump(() => game.GetCurStateType() == JalvoLiaStateType.MainCityState), "state " + game.GetCurStateType());
            Assert.True(Pump(() => Count(Coin) > 0), "no coins");
            Assert.True(Pump(() => EquipSys.Instance.GetEquipedEquip((int)EquipPos.MainWeapon) != null), "no equipment");

            // The bag (as the main window's beibao button opens it) lists what the server holds: the gift first,
            // then by quality and id; coins show on the top bar.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true);
            Frames(1);
            GameObject gift = Find("weapon_main_ui_window", "packItem_0");
            GameObject shards = Find("weapon_main_ui_window", "packItem_1");
            GameObject ore = Find("weapon_main_ui_window", "packItem_2");
            Assert.Equal("1", FindActive(gift, "num").GetComponent<UILabel>().text);
            Assert.Equal("7", FindActive(shards, "num").GetComponent<UILabel>().text);
            Assert.Equal("5", FindActive(ore, "num").GetComponent<UILabel>().text);
            Assert.Equal("1000", FindActive(Find("weapon_main_ui_window", "gold"), "num_label").GetComponent<UILabel>().text);

            // The ore's tips, then two sold at 10 coins each.
            Click("weapon_main_ui_window", "packItem_2");
            Assert.Contains("Iron Ore", Label("equip_tips_ui_window", "label_name"));
            Click("equip_tips_ui_window", "salebtn");
            Click("SaleItem__ui_window", "btn_plus");
            Assert.Equal("2/5", Label("SaleItem__ui_window", "label_value_center"));
            Click("SaleItem__ui_window", "btn_sell");
            Assert.True(Pump(() => Count(Ore) == 3));
            Assert.Equal(1020, Count(Coin));
            Frames(0.5);
            Assert.Equal("1020", FindActive(Find("weapon_main_ui_window", "gold"), "num_label").GetComponent<UILabel>().text);

            // The gift bag: its window lists its contents, and opening it brings 2 ore and 100 coins.
            Click("weapon_main_ui_window", "packItem_0");
            Assert.Equal("Small Gift", Label("pricebag_ui_window", "title2"));
            Click("pricebag_ui_window", "okbtn");
            Assert.True(Pump(() => Count(Gift) == 0));
            Assert.Equal(5, Count(Ore));
            Assert.Equal(1120, Count(Coin));
            Frames(0.5);

            // The fragments (now first): 7 make two Blade Cores at 3 each; with 1 left none can be made, and the
            // server refuses the combine.
            Click("weapon_main_ui_window", "packItem_0");
            Click("equip_tips_ui_window", "composebtn");
            Assert.Equal("1/2", Label("Combain_ui_window", "label_value_center"));
            Click("Combain_ui_window", "btn_plus");
            Click("Combain_ui_window", "Btn");
            Assert.True(Pump(() => Count(Core) == 2));
            Assert.Equal(1, Count(Shard));
            Assert.Equal(1020, Count(Coin));
            Frames(0.5);
            Assert.Equal("0/0", Label("Combain_ui_window", "label_value_center"));
            HandleErrorWindow.m_contentID = 0;
            Click("Combain_ui_window", "Btn");
            Assert.True(Pump(() => HandleErrorWindow.m_contentID != 0));
            Assert.Equal((int)tortador.CS_ERRNO.ERRNO_ITEM_LESS, HandleErrorWindow.m_contentID);
            Assert.Equal(1, Count(Shard));
            Assert.Equal(2, Count(Core));

            GameRoot.GetGameSystem<CNetSys>().DisConnect();
            UnityEngine.Object.Destroy(game.gameObject);
            EngineLoop.Step();
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        Assert.Contains("bag: Ann sold 2 of 200001, coins 1020", log);
        Assert.Contains("bag: Ann used 1 of gift 300001", log);
        Assert.Contains("bag: Ann combined 2 of 200102", log);
        Assert.Contains("bag: Ann cannot combine 0 of 200102", log);
    }
}
