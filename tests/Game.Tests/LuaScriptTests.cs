using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's Lua scripts (run-data/StreamingAssets/Lua) as the game runs them: the Lua systems start with the
/// game's other systems, and their rules answer the C# callers.
/// </summary>
/// <summary>
/// One game for the Lua tests (the tables load once a process): started on a copy of run-data, the rest of its
/// systems started as the cut scene starts them.
/// </summary>
public class LuaGame : IDisposable
{
    public readonly string m_root;
    public readonly GameRoot m_game;
    public static readonly string[] Names = { "tortadorLuaTool", "baseObject", "PetSys", "PetSys_skill", "ActivityData", "checkinData", "newPvpDataSys", "newPvp1v1Sys", "MallSys" };

    public LuaGame()
    {
        m_root = StartRun.CopyData();
        Application.SetPaths(m_root);
        m_game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        EngineLoop.Run(5);
        m_game.m_loadThrad.Run();
        m_game.InitCutSceneOhterSys(true);
        // The tables load on their own thread; the systems start once they are in.
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!m_game.m_initSysDone && DateTime.Now < end)
        {
            EngineLoop.Step();
            System.Threading.Thread.Sleep(1);
        }
    }

    public void Dispose()
    {
        UnityEngine.Object.Destroy(m_game.gameObject);
        EngineLoop.Step();
        Directory.Delete(m_root, true);
    }
}

/// <summary>
/// The game's Lua scripts (run-data/StreamingAssets/Lua) as the game runs them: the Lua systems start with the
/// game's other systems, and their rules answer the C# callers.
/// </summary>
[Collection("Engine")]
public class LuaScriptTests : IClassFixture<LuaGame>
{
    readonly GameRoot m_game;
    static readonly string[] Names = LuaGame.Names;

    public LuaScriptTests(LuaGame game)
    {
        m_game = game.m_game;
    }

    [Fact]
    public void TheLuaSystemsStartWithTheGame()
    {
        Assert.True(m_game.m_initSysDone);
        foreach (string name in Names)
        {
            LuaSystemRoot sys = m_game.GetLuaSystem(name);
            Assert.NotNull(sys);
            Assert.NotNull(WindowBaseLua.m_luaMgr.GetLuaTable(name));
        }
        // Every window's script runs where WindowBaseLua finds it, and defines its table.
        foreach (string file in Directory.GetFiles(Path.Combine(Application.streamingAssetsPath, "Lua"), "*.lua"))
        {
            string name = Path.GetFileNameWithoutExtension(file);
            WindowBaseLua.LoadLua(name);
            Assert.NotNull(WindowBaseLua.m_luaMgr.GetLuaTable(name));
        }
        Assert.Equal(0.0, WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.GetCurShowPetID")[0]);
        Assert.True(SystemBaseLua.GetLuaBoolStatic("newPvp1v1Sys.isShowInviteWindow"));
        Assert.False(SystemBaseLua.GetLuaBoolStatic("newPvpDataSys.IsInPvpRoom"));
    }

    // A Lua push from the server (CLIENT_NOTIFY, a Lua command and a Lua-literal body) as the logic connection
    // hands a received package to CNetSys.
    static void Push(string cmd, string body)
    {
        tortador.SCPackage msg = new tortador.SCPackage();
        msg.head = new tortador.SCPackageHead();
        msg.head.cmd = tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_NOTIFY;
        msg.body = new tortador.SCPackageBody();
        msg.body.clientLuaRsp = new tortador.SCClientLuaRsp();
        msg.body.clientLuaRsp.cmd = cmd;
        msg.body.clientLuaRsp.body = body;
        typeof(CNetSys).GetMethod("LogicRecvPack", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(CNetSys.Instance, new object[] { msg });
    }

    [Fact]
    public void TheCheckInCountsOfTheServerReachTheTitleSystem()
    {
        Push("checkin_update", "{total=5,series=2,max_series=4,today=true}");

        zenrelin.ResChengHao still = new zenrelin.ResChengHao { typeId = (int)CPlayerTitleSys.TitleType.CheckStill, param_1 = 7, degree = 7 };
        zenrelin.ResChengHao total = new zenrelin.ResChengHao { typeId = (int)CPlayerTitleSys.TitleType.SignInTotalNum, param_1 = 5, degree = 5 };
        CPlayerTitleSys titles = GameRoot.GetGameSystem<CPlayerTitleSys>();
        // Seven days in a row are not reached yet: the current run shows, and the title is not to be had.
        Assert.Equal(2, titles.GetFinishNum(new CPlayerTitleSys.CTitleData(still)));
        Assert.False(titles.CheckTitleDataCanActivate(new CPlayerTitleSys.CTitleData(still)));
        Assert.Equal(5, titles.GetFinishNum(new CPlayerTitleSys.CTitleData(total)));
        Assert.True(titles.CheckTitleDataCanActivate(new CPlayerTitleSys.CTitleData(total)));
    }

    [Fact]
    public void TheFightingPetReachesTheCSharpPetSystemAsItReadsIt()
    {
        Push("pet_update", "{pets={{id=7901,name=\"Cub\",type=\"physical\",level=3,star=1,"
            + "attributes={attack={min=100,curr=130},HP={min=1000,curr=1300},defense={min=50,curr=65},magicDefense={min=40,curr=54}},"
            + "inborn_skills={79001},random_skills={}}},fight={7901}}");

        Hashtable list = m_game.GetLuaSystem("PetSys").GetLuaTableData("GetFightPetInfoList");
        Hashtable pet = (Hashtable)list["1"];
        Assert.Equal(7901.0, pet["m_id"]);
        Hashtable net = (Hashtable)pet["m_netInfo"];
        Assert.Equal(3.0, net["level"]);
        Assert.Equal(130.0, ((Hashtable)((Hashtable)net["attributes"])["attack"])["curr"]);
        Assert.Equal(79001.0, ((Hashtable)net["inborn_skills"])["1"]);
        Assert.Equal(7901.0, WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.GetCurShowPetID")[0]);
        // attack 130 * 2 + HP 1300 / 5 + 65 + 54
        Assert.Equal(639.0, m_game.GetLuaSystem("PetSys").GetLuaDoubleData("GetAllPetScore"));
    }

    [Fact]
    public void TheMallPricesAnItemFromItsRowsAndRefusesABuyBeyondTheDiamonds()
    {
        LuaSystemRoot mall = m_game.GetLuaSystem("MallSys");
        Assert.Equal(300.0, mall.GetLuaDoubleData("GetMallPriceByItemId", 790001));
        Assert.Equal(0.0, mall.GetLuaDoubleData("GetMallPriceByItemId", 1));
        // The role has no diamonds: nothing is sent.
        Assert.Equal(0, PackSys.CreateInstance().GetDiamond());
        Assert.False(mall.GetLuaBoolData("BuyItemByItemId", 790001, 1));
    }

    [Fact]
    public void TheActivitiesOfTheServerGiveTheirMultiples()
    {
        Assert.Equal(1.0, m_game.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType", 9));
        Push("activity_update", "{activities={{id=1,kind=1,name=\"Gold Rush\",multiple_type=9,multiple=2,rewards={},picked={}}}}");
        Assert.Equal(2.0, m_game.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType", 9));
        Assert.Equal(1.0, m_game.GetLuaSystem("ActivityData").GetLuaDoubleData("GetMultipleByType", 8));
    }

    [Fact]
    public void TheOneOnOneStageFollowsTheElo()
    {
        LuaSystemRoot one = m_game.GetLuaSystem("newPvp1v1Sys");
        Assert.Equal(1.0, one.GetLuaDoubleData("GetStageLevelByELO", 1199));
        Assert.Equal(2.0, one.GetLuaDoubleData("GetStageLevelByELO", 1200.0));
        Assert.Equal("Gold", one.GetLuaStringData("GetStageStringByELO", 1450));
    }
    [Fact]
    public void ATableIsWalkedRowByRowForLua()
    {
        // WrapSys.ResourceSys_ForeachTable_Lua hands each row of the table (as its row type) to a Lua function.
        object[] r = WindowBaseLua.m_luaMgr.DoString("local names = {} "
            + "WrapSys.Instance:ResourceSys_ForeachTable_Lua(\"zenrelin.ResPetList\", \"zenrelin.ResPet\", "
            + "function(id, row) names[#names + 1] = id .. \"=\" .. row.name end) "
            + "table.sort(names) return table.concat(names, \",\")");
        Assert.Equal("7901=Cub,7902=Owl", r[0]);
    }

    [Fact]
    public void TheReviveWindowShowsOutsideTheCountryBattle()
    {
        // No revive yet: the next one is not a strong one (every fifth is), and the window shows the counts.
        Assert.False(WrapSys.Instance.CountryBattleSys_IsStrongAliveTime());
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, zenrelin.RessType.RT_FightWindow, true, 0, "country_resurgence_ui_window");
        EngineLoop.Run(5);
        GameObject win = GameObject.Find("country_resurgence_ui_window");
        Assert.NotNull(win);
        Assert.Equal("0", win.transform.Find("lbl_free_time").GetComponent<UILabel>().text);
        Assert.False(win.transform.Find("stealth").gameObject.activeSelf);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, zenrelin.RessType.RT_FightWindow, false, 0, "country_resurgence_ui_window");
        EngineLoop.Run(2);
    }

    // ---------------------------------------------------------------- the job, from the start

    // The text of the first `screen` after from, up to the next command.
    static string Screen(string output, int from)
    {
        int at = output.IndexOf("> screen", from);
        Assert.True(at >= 0, output);
        int end = output.IndexOf("\n> ", at + 1);
        return end < 0 ? output.Substring(at) : output.Substring(at, end - at);
    }

    // From the start on a copy of run-data, with the server stand-in as its own process: the cut scene skipped,
    // logged in as a new player, the role made, in the main city, the HUD (main_ui_window) open; then by touch the
    // HUD signs in twice, the activity window picks a reward, the reward's whistle from the bag calls a pet to fight,
    // the pet window's feed purchase goes to the mall, the PvP rule window shows the rank and stage, the friend
    // window's invite is answered, and the title window shows the check-in days.
    [Fact]
    public void InTheMainCityTheHudSignsInPicksAnActivityRewardCallsAPetAndTheMallRefusesTooFewDiamonds()
    {
        System.Diagnostics.Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        string log;
        try
        {
            output = StartRun.Run("frames 3\nframes 200\nkey Space\nframes 30\n"
                + "type UserName lua" + Guid.NewGuid().ToString("N").Substring(0, 8) + "\nclick loginBtn\nframes 200\n"
                + "click btn_enter\nframes 300\nclick item2\ntype input_name Lua\nclick btn_enter\nframes 600\nscreen\n"
                + "click main_ui_window/btn_checkin\nframes 30\nscreen\n"
                + "click main_ui_window/btn_checkin\nframes 30\nscreen\n"
                + "click main_ui_window/btn_activity\nframes 30\nclick activity_base_ui_window/btn_pick_1\nframes 30\nscreen\n"
                + "click activity_base_ui_window/btn_pick_2\nframes 30\n"
                + "click activity_base_ui_window/btn_close\n"
                + "click beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30\nscreen\n"
                + "click equip_tips_ui_window/usebtn\nframes 30\nclick weapon_main_ui_window/back_btn\nframes 10\nscreen\n"
                + "click main_ui_window/btn_pet\nframes 10\nclick pet_feed_ui_window/btn_buy_feed\nframes 10\nscreen\n"
                + "click shopping_purchase_window/btn_buy\nframes 30\nscreen\n"
                + "click main_ui_window/btn_pvp\nframes 30\nclick new_pvp_selectmain_ui_window/btn_rule\nframes 30\nscreen\n"
                + "click pvp_rule_ui_window/btn_close\nframes 10\nclick new_pvp_selectmain_ui_window/btn_rule_1v1\nframes 30\nscreen\n"
                + "click pvp_rule_ui_window/btn_close\nclick new_pvp_selectmain_ui_window/btn_close\nframes 10\n"
                + "click main_ui_window/btn_friend_window\nframes 30\nclick Friend_ui_window/label_btn\nframes 30\n"
                + "click Friend_ui_window/btn_hide\nframes 10\nclick beibao\nframes 30\nclick weapon_main_ui_window/step5\nframes 30\n"
                + "click title_enter_ui_window/btn_enter\nframes 30\nscreen\n").Replace("\r", "");
        }
        finally
        {
            log = StartRun.Stop(server);
        }

        string city = Screen(output, 0);
        // The HUD opens with the city and shows the role.
        Assert.Contains("[window] main_ui_window", city);
        Assert.Contains("  label lbl_level: Lv.1", city);
        Assert.Contains("  label lbl_checkin: 0/0", city);
        // Signing in: the server marks today; a second sign the same day is refused.
        string signed = Screen(output, output.IndexOf("click main_ui_window/btn_checkin"));
        Assert.Contains("  label lbl_checkin: 1/1", signed);
        string again = Screen(output, output.LastIndexOf("click main_ui_window/btn_checkin"));
        Assert.Contains("  label lbl_checkin: 1/1", again);
        Assert.Contains("  label txt_info: Already signed in today", again);
        // The activity window lists the server's activities; the first reward is picked.
        string acts = Screen(output, output.IndexOf("click main_ui_window/btn_activity"));
        Assert.Contains("  label act_1: Gold Rush", acts);
        Assert.Contains("  label act_2: Fishing Days", acts);
        Assert.Contains("  label lbl_reward_1: Cub Whistle x1 (picked)", acts);
        Assert.DoesNotContain("  button btn_pick_1", acts);
        // The whistle picked is used from the bag: the pet it calls fights, and the HUD shows its level and attack
        // as PetSys.GetFightPetInfo hands them to the C# pet system.
        string whistle = Screen(output, output.IndexOf("click weapon_main_ui_window/packItem_0"));
        Assert.Contains("  label label_name: [3fa7ff]Cub Whistle", whistle);
        // The second reward's 10 Pet Biscuits are listed too.
        Assert.Contains("  button packItem_3\n  label num: 10\n", whistle);
        Assert.Contains("  label lbl_pet: -", acts);
        string called = Screen(output, output.IndexOf("click equip_tips_ui_window/usebtn"));
        Assert.Contains("  label lbl_pet: Cub Lv.1 ATK 100", called);
        // The mall prices the feed from its rows; with no diamonds the purchase is refused, and nothing is sent.
        string buy = Screen(output, output.IndexOf("click pet_feed_ui_window/btn_buy_feed"));
        Assert.Contains("[window] shopping_purchase_window", buy);
        Assert.Contains("  label lbl_item_name: Pet Biscuit", buy);
        Assert.Contains("  label lbl_price: 20", buy);
        string refused = Screen(output, output.IndexOf("click shopping_purchase_window/btn_buy"));
        Assert.Contains("[window] shopping_purchase_window", refused);
        Assert.Contains("  label txt_info: Not enough diamonds", refused);

        // The new PvP's rule window: the team page shows the server's rank, the one-on-one page the stage.
        string team = Screen(output, output.IndexOf("click new_pvp_selectmain_ui_window/btn_rule\n"));
        Assert.Contains("[window] pvp_rule_ui_window", team);
        Assert.Contains("  label label_top: Rank 1 (No. 1)", team);
        string one = Screen(output, output.IndexOf("click new_pvp_selectmain_ui_window/btn_rule_1v1"));
        Assert.Contains("  label label_top: Rank 1 (No. 1)", one);
        Assert.Contains("  label label_middle: Stage Bronze: the Bronze reward", one);

        // The check-in counts reach the title window (bag, title tab, title list): one day in a row of seven.
        string titles = Screen(output, output.IndexOf("click title_enter_ui_window/btn_enter"));
        Assert.Contains("[window] title_main_ui_window", titles);
        Assert.Contains("  label label: Sign in 7 days in a row([ff0e0e]1[f6b202]/7[ffffff])", titles);

        Assert.Equal(2, log.Split("CS_LOGIC_CMD_CLIENT_LUA-checkin_sign").Length - 1);
        Assert.Equal(2, log.Split("CS_LOGIC_CMD_CLIENT_LUA-activity_pick").Length - 1);
        Assert.Equal(1, log.Split("CS_LOGIC_CMD_CLIENT_LUA-pet_call").Length - 1);
        Assert.DoesNotContain("CS_LOGIC_CMD_CLIENT_LUA-mall_buy", log);
        // The friend window's invite (off a phone: a Lua command) is answered from the role's count.
        Assert.Contains("lua: Lua invited friends, 1 in all", log);
    }

    // The pet models made in the city that a touch finds (pet_cub, pet_owl), after the commands.
    static string Pets(System.Diagnostics.Process p, string commands, string text)
    {
        TeamTests.Until(p, commands, text);
        int at = StartRun.Peek(p).Length;
        TeamTests.Screen(p, "click pet_cub\nclick pet_owl");
        return StartRun.Peek(p).Substring(at);
    }

    // A second pet, by touch from the start: the Gold Rush's Cub Whistle calls the Cub; the wheel (one spin a day) is
    // spun day after day, the server's clock moved on a day between spins, until it draws the Owl Whistle. The Owl
    // called from the bag replaces the Cub as the fighting pet (the HUD's lbl_pet, the one pet made in the city), and
    // the pet window's btn_fight sends the Cub back.
    [Fact]
    public void TheWheelsOwlReplacesTheFightingCubAndThePetWindowSendsTheCubBack()
    {
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, "0");
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        System.Diagnostics.Process server = StartRun.StartProgram("GameServer", "", "ready");
        System.Diagnostics.Process p = null;
        string wheel = "", tip = "", cub, owl, back, log;
        try
        {
            p = StartRun.Begin();
            TeamTests.LogIn(p, "pet" + Guid.NewGuid().ToString("N").Substring(0, 8), "Pet");
            TeamTests.Until(p, "click main_ui_window/btn_activity", "label lbl_reward_1: Cub Whistle x1");
            cub = Pets(p, "click activity_base_ui_window/btn_pick_1\nframes 30\nclick activity_base_ui_window/btn_close\nclick beibao\nframes 30\n"
                + "click weapon_main_ui_window/packItem_0\nframes 30\nclick equip_tips_ui_window/usebtn\nframes 30\nclick weapon_main_ui_window/back_btn",
                "label lbl_pet: Cub Lv.1 ATK 100");
            for (int day = 0; day < 40 && !wheel.Contains("  label slot_5: Owl Whistle x1 *\n"); day++)
            {
                File.WriteAllText(clock, (24 * day).ToString());
                TeamTests.Until(p, "click main_ui_window/btn_zhuanpan", "label lbl_spins: 1");
                wheel = TeamTests.Until(p, "click zhuanpan_ui_window/btn_spin", "label lbl_spins: 0");
                StartRun.Send(p, "click zhuanpan_ui_window/btn_close");
            }
            Assert.Contains("  label slot_5: Owl Whistle x1 *\n", wheel);
            // The bag holds what the wheel gave: the Owl Whistle is found by its tip.
            StartRun.Send(p, "click beibao\nframes 30");
            for (int i = 0; i < 6 && !tip.Contains("  label label_name: [3fa7ff]Owl Whistle\n"); i++)
            {
                tip = TeamTests.Screen(p, "click weapon_main_ui_window/packItem_" + i + "\nframes 30");
            }
            owl = Pets(p, "click equip_tips_ui_window/usebtn\nframes 30\nclick weapon_main_ui_window/back_btn", "label lbl_pet: Owl Lv.1 ATK 80");
            // The pet window shows the Owl called; its next page, the Cub, is sent to fight.
            Assert.Contains("  label lbl_pet_name: Owl\n", TeamTests.Until(p, "click main_ui_window/btn_pet", "label lbl_pet_name: Owl"));
            back = Pets(p, "click pet_feed_ui_window/btn_next\nframes 10\nclick pet_feed_ui_window/btn_fight", "label lbl_pet: Cub Lv.1 ATK 100");
        }
        finally
        {
            if (p != null) StartRun.Stop(p);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        // One pet is made in the city, the fighting one: each call and btn_fight replace it.
        Assert.Contains("! no active object pet_owl\n", cub);
        Assert.DoesNotContain("! no active object pet_cub\n", cub);
        Assert.Contains("! no active object pet_cub\n", owl);
        Assert.DoesNotContain("! no active object pet_owl\n", owl);
        Assert.Contains("! no active object pet_owl\n", back);
        Assert.DoesNotContain("! no active object pet_cub\n", back);
        Assert.Equal(2, log.Split("CS_LOGIC_CMD_CLIENT_LUA-pet_call").Length - 1);
        Assert.Equal(1, log.Split("CS_LOGIC_CMD_CLIENT_LUA-pet_fight").Length - 1);
    }
}
