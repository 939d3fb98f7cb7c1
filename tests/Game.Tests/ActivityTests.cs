using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The activities against the game-server stand-in (its own process), played by touch in the start (its own
/// process) after the login chain; the results are read from the start's screen output and the server's log.
/// </summary>
[Collection("Engine")]
public class ActivityTests
{
    const string Login =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName {0}\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name {1}\nclick btn_enter\nframes 600\n";

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>
    /// Runs the login chain of a new account, then the commands, with the server; then, before the start ends, the
    /// further steps of `then` on it (its own screens); gives the screens of the commands and the server's log.
    /// </summary>
    static string[] Play(string account, string role, string commands, int screens, out string log, Action<Process> then = null)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        Process p = null;
        string output;
        try
        {
            p = StartRun.Begin();
            StartRun.Send(p, string.Format(Login, account, role) + commands + "frames 1");
            StartRun.WaitFor(p, "> frames 1\n", 0, 180);
            output = StartRun.Peek(p);
            if (then != null)
            {
                then(p);
            }
            StartRun.Send(p, null);
            StartRun.Finish(p, 60);
        }
        finally
        {
            if (p != null && !p.HasExited) StartRun.Stop(p);
            log = StartRun.Stop(server);
        }
        string[] parts = output.Replace("\r", "").Split("> screen\n");
        Assert.True(parts.Length == screens + 1, "screens: " + (parts.Length - 1) + "\n" + output);
        return parts;
    }

    /// <summary>
    /// A money activity played, then swept. The daily window's money activities (ico_actenter) open their window
    /// (the runs left from ACTIVITY_GET_CD_TIME) on the equipment trial's levels; the gold trial (btn_gold) lists its levels, the first one
    /// (beauty_item0) shows its star conditions and stamina; btn_fight starts it (CSActivityStartReq: 6 stamina)
    /// and its scene (a gold level, CActivityGoldGameType) loads with two bandits and the fight window. Skill 1
    /// kills both: the run is won and finished (CSActivityFinishReq: the three stars' 20 coins each and the drop's
    /// 100) and the victory window shows the stars, the 160 coins and the VIP bonus (VIP 99 for +20%, from the
    /// constants; the role's VIP 0 is too low). Back in the city the daily window counts the run; the sweep
    /// (saoDang, CSActivitySweepReq) offers the one run left at no cost and brings its 100 coins and the result
    /// window; with no runs left a second sweep is refused by the window itself and never reaches the server.
    /// The first win's unidentified map (a type 26 item) is in the bag; its tips' appraisal makes it a treasure map,
    /// whose hunt opens the hunt window and walks the role to the spot in its capital, where it is dug for its goods.
    /// Then the daily window's first chest, reached by the two runs' 20 points, is taken once.
    /// </summary>
    [Fact]
    public void AMoneyActivityIsFoughtToItsVictoryThenSweptForItsRunLeftThenHasNoneLeftAndItsTreasureMapDugAndTheDaysFirstChestTakenOnce()
    {
        string log;
        string[] s = new string[8], dig = null, chest = null;
        s[1] = Play("goldie", "Gil",
            "click ico_actenter\nframes 60\nclick daily_ui_window/item1/btn_goahead\nframes 60\n" +
            "click money_main_ui_window/btn_gold\nframes 30\nclick money_second_ui_window/beauty_item0\nframes 30\nscreen\n", 1, out log,
            p =>
            {
                // The fight's level loads, its end window opens and the city loads again on the server's answers:
                // frames run until each shows (the city by the game's log line), not a count of frames.
                StartRun.Send(p, "click money_third_ui_window/btn_fight");
                Until(p, "[window] play_ui_window\n", 20);
                s[2] = Screen(p, "frames 90");
                StartRun.Send(p, "click play_ui_window/skill1Btn");
                // The victory window counts the run up before its exit button shows.
                s[3] = Until(p, "  button Exit_btn\n", 20);
                TeamTests.Until(p, "click money_victory_ui_window/Exit_btn", "[DataEye] login ELE_MainCityLoading");
                s[4] = Screen(p, "frames 100\nclick ico_actenter\nframes 60");
                s[5] = Screen(p, "click daily_ui_window/item1/btn_goahead\nframes 60\nclick money_main_ui_window/btn_gold/saoDang\nframes 30");
                s[6] = Screen(p, "click money_saodang_ui_window/ok_btn\nframes 90");
                s[7] = Screen(p, "click saodang_victory_ui_window/ok_btn\nframes 30\nclick money_main_ui_window/btn_gold/saoDang\nframes 30");
                dig = DigTheTreasureMap(p);
                chest = TakeTheDaysFirstChest(p);
            })[1];

        // The daily window's money activities open on the equipment trial's levels (DailyWindow: campaign 1, type 7);
        // the menu, the gold trial's levels and its first level.
        Assert.Contains("  label label_title: Equipment Trial \n  button beauty_item0\n  label label_name: [d1ddec]Equipment Trial Lv1[48b4f2]\n", Window(s[1], "beauty_second_ui_window"));
        Assert.Contains("  button btn_gold\n  label label_title_left: Gold Trial\n  label tipDesc: [d1ddec]Defeat the gold bearers for coins\n", Window(s[1], "money_main_ui_window"));
        Assert.Contains("  button beauty_item0\n  label label_name: [d1ddec]Gold Rush Lv1\n", Window(s[1], "money_second_ui_window"));
        Assert.Contains("  label label_title: Gold Rush \n", Window(s[1], "money_second_ui_window"));
        Assert.Contains("  label txt_remain_time: Runs left [48b4f2]2/2\n", Window(s[1], "money_second_ui_window"));
        string level = Window(s[1], "money_third_ui_window");
        Assert.Contains("  label txt_title: Gold Rush Lv1\n  label txt_info: Clear the trial\n  label txt_num: ×20\n  label txt_info: Clear within 120 s\n", level);
        Assert.Contains("  label txt_power_consum: Stamina\n  label txt_num: 6\n  button btn_fight\n", level);

        // The fight: its scene's window with the level's name, the stamina taken.
        string fight = Window(s[2], "play_ui_window");
        Assert.Contains("  label heroname: Gil\n", fight);
        Assert.Contains("  label label: Gold Rush Lv1\n", fight);
        Assert.Contains("  button skill1Btn\n", fight);

        Assert.Contains("activity: Gil starts 10101", log);

        // Won: the three stars met, the coins and the VIP bonus the role lacks.
        Assert.Contains("activity: Gil won 10101", log);
        Assert.Contains("stars 111, coins 1160, 1 runs left", log);
        string won = Window(s[3], "money_victory_ui_window");
        Assert.Contains("  label Label: 160\n", won);
        Assert.Contains("  label text: [19d42b]Clear the trial\n  label num: x20\n  label text: [19d42b]Clear within 120 s\n", won);
        Assert.Contains("  label ico: V99\n  label num: [ffea7c]+20%[f82b2b] (VIP level too low)\n", won);
        Assert.Contains("  button Exit_btn\n  label label: Back to the city\n", won);
        // Back in the city: the coins and the stamina the run took.
        Assert.Contains("  label num_label: 1160\n  button icon\n  label num_label: 0\n  button icon\n  label num_label: 44 / 100\n", Window(s[4], "juxianzhuang_ui_window"));

        // The run counted in the daily window; the sweep of the one left.
        Assert.Contains("  label label: Money Trials\n  label label: Coins, herbs and ore\n  label num: Runs 1/6\n", Window(s[4], "daily_ui_window"));
        Assert.Contains("  label txt_saodang_type: Gold Rush Lv1 LV.1\n  button mapList\n  label txt_saodang_times: 1 times\n  label txt_saodang_cost: X0\n", Window(s[5], "money_saodang_ui_window"));
        Assert.Contains("  label num: x100\n", Window(s[6], "saodang_victory_ui_window"));
        Assert.Contains("  label num_label: 1260\n", Window(s[6], "money_main_ui_window"));

        Assert.Equal("", Window(s[7], "money_saodang_ui_window"));
        Assert.Contains("  label content: No runs left today\n", Window(s[7], "err_tips_ui_window"));
        Assert.Contains("sweep: Gil swept 1 runs of 10101 for 0 diamonds, 100 of 100000, coins 1260", log);
        Assert.DoesNotContain("no runs of", log);

        // The first win's unidentified map: in the bag, its tips offer the appraisal (jianding, APPRAISAL), after which
        // they show the treasure map and offer the hunt (xunbao), which asks the server for its spot
        // (GET_TREASURE_MAP_INFO) and opens the hunt window with the map and the maps left.
        Assert.Contains("  label label_name: [3fa7ff]Unidentified Map\n", Window(dig[4], "equip_tips_ui_window"));
        Assert.Contains("  button jianding\n", Window(dig[4], "equip_tips_ui_window"));
        Assert.DoesNotContain("  button xunbao\n", Window(dig[4], "equip_tips_ui_window"));
        Assert.Contains("treasure: Gil appraises a map", log);
        Assert.Contains("  label label_name: [3fa7ff]Treasure Map\n", Window(dig[0], "equip_tips_ui_window"));
        Assert.Contains("  button xunbao\n", Window(dig[0], "equip_tips_ui_window"));
        Assert.DoesNotContain("  button jianding\n", Window(dig[0], "equip_tips_ui_window"));
        Assert.Equal("", Window(dig[1], "equip_tips_ui_window"));
        Assert.Contains("[window] new_wabao_ui_window\n  label name: [3fa7ff]Treasure Map\n  button item\n  label num: 1\n  button btn2\n", dig[1]);
        Assert.Contains("logic: CS_LOGIC_CMD_GET_TREASURE_MAP_INFO", log);
        // The spot is in the role's capital: the walk leads to the city's transfer NPC and through the portal into it; at the spot
        // the dig's prepare (the fight controller's key 12) runs its bar; at its end the dig (DIGTREASURE) uses the
        // map up and its goods show; with no map left the hunt window closes.
        Assert.Matches(@"portal: Gil enters area [123] at 0,0,0\n", log);
        Assert.Contains("[window] task_collection_ui_window\n", dig[2]);
        Assert.Contains("  label title: Digging for treasure\n", Window(dig[2], "task_collection_ui_window"));
        Assert.Contains("  label txt: [ffffff]500\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x500\n  label txt: [ffffff]2\n  label name: Iron Ore\n", Window(dig[3], "wancheng_ui_window"));
        Assert.Equal("", Window(dig[3], "new_wabao_ui_window"));
        Assert.Contains("treasure: Gil digs up 2 goods, coins 1760, maps left 0", log);

        // The daily window's points: the two runs of the money activities at 10 each. Its chests show what each needs;
        // the one above the points only shows its reward when pressed; the first one is taken (GET_ACTIVE_REWARD:
        // the reward window, its 100 coins) and a second touch is refused by the window itself.
        string daily = Window(chest[0], "daily_ui_window");
        Assert.Contains("  label labelActivePoint: 20\n  button ico1\n  label label: 20\n  button ico2\n  label label: 50\n", daily);
        Assert.Contains("  label title: Reach 50 points today\n  label label2: Coins×200\n", Window(chest[0], "tips_fuben_ui_window"));
        Assert.Equal("", Window(chest[1], "tips_fuben_ui_window"));
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n", Window(chest[1], "wancheng_ui_window"));
        Assert.Equal(Money(chest[0]) + 100, Money(chest[1]));
        Assert.Contains("  label content: You already took this chest today\n", Window(chest[2], "err_tips_ui_window"));
        Assert.Equal(Money(chest[1]), Money(chest[2]));
        Assert.Contains("task: Gil takes the daily chest 1 at 20 points", log);
        Assert.Equal(log.IndexOf("takes the daily chest", StringComparison.Ordinal), log.LastIndexOf("takes the daily chest", StringComparison.Ordinal));
    }

    /// <summary>
    /// The daily window opened, its second chest pressed (its preview) and released, its first one touched, then
    /// (the reward window closed) touched again; gives those three screens.
    /// </summary>
    static string[] TakeTheDaysFirstChest(Process p)
    {
        string[] s = new string[3];
        s[0] = Screen(p, "click ico_actenter\nframes 60\npress daily_ui_window/ico2\nframes 10");
        s[1] = Screen(p, "release daily_ui_window/ico2\nframes 10\nclick daily_ui_window/ico1\nframes 60");
        // (the reward window shows the server's answer)
        if (!s[1].Contains("  label name: Coins\n")) s[1] = Until(p, "  label name: Coins\n", 10);
        // (the top bar's coins can come a frame after it: the bag's change push refreshes them by a queued event)
        string coins = "  label num_label: " + (Money(s[0]) + 100) + "\n";
        if (!s[1].Contains(coins)) s[1] = Until(p, coins, 10);
        s[2] = Screen(p, "click wancheng_ui_window/bgBtn\nframes 30\nclick daily_ui_window/ico1\nframes 30");
        return s;
    }

    /// <summary>
    /// The bag's unidentified map (its first item) appraised, its hunt, then frames until the dig's bar and its reward
    /// show; gives those four screens, then the map's first tips.
    /// </summary>
    static string[] DigTheTreasureMap(Process p)
    {
        string[] s = new string[5];
        s[4] = Screen(p, "click beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30");
        // The appraised map's tips, the hunt window's opening and its closing after the dig come on the server's
        // answers: frames run until each shows.
        s[0] = Screen(p, "click equip_tips_ui_window/jianding\nframes 30");
        if (!s[0].Contains("  button xunbao\n")) s[0] = Until(p, "  button xunbao\n", 10);
        s[1] = Screen(p, "click equip_tips_ui_window/xunbao\nframes 30");
        if (!s[1].Contains("[window] new_wabao_ui_window\n")) s[1] = Until(p, "[window] new_wabao_ui_window\n", 10);
        s[2] = Until(p, "[window] task_collection_ui_window\n", 40);
        s[3] = Until(p, "[window] wancheng_ui_window\n", 20);
        for (int i = 0; i < 10 && s[3].Contains("[window] new_wabao_ui_window\n"); i++) s[3] = Screen(p, "frames 30");
        return s;
    }

    /// <summary>Sends the commands, then `screen`, and returns that screen (the next command's echo ends it).</summary>
    static string Screen(Process p, string commands)
    {
        int from = StartRun.Peek(p).Length;
        StartRun.Send(p, commands + "\nscreen\nframes 1");
        int at = StartRun.WaitFor(p, "> screen\n", from, 120);
        int end = StartRun.WaitFor(p, "> frames 1\n", at);
        return StartRun.Peek(p).Substring(at, end - at).Replace("\r", "");
    }

    /// <summary>The coins the main city's top bar shows on a screen (its first count).</summary>
    static int Money(string screen)
    {
        string bar = Window(screen, "juxianzhuang_ui_window");
        int at = bar.IndexOf("  label num_label: ", StringComparison.Ordinal) + "  label num_label: ".Length;
        return int.Parse(bar.Substring(at, bar.IndexOf('\n', at) - at));
    }

    /// <summary>Runs frames (with a screen after each step) until the screen shows text; gives that screen.</summary>
    static string Until(Process p, string text, int steps)
    {
        string screen = "";
        for (int i = 0; i < steps && !screen.Contains(text); i++)
        {
            screen = Screen(p, "frames 30");
        }
        Assert.True(screen.Contains(text), "no \"" + text + "\":\n" + screen);
        return screen;
    }

    /// <summary>
    /// The daily window's fishing (open from level 2, reached by the day's login task) walks the role to the
    /// fishing spot and opens the fishing window: the day's target (3 Carps) and 10 bait (FISH_DATA). play casts
    /// (FISH_START takes a bait) and the round's bait icons pass the strike point untouched; its end (FISH_FINISH,
    /// no good strikes) lands a Carp: the catch window shows it with its coins, three times 100 in the running
    /// "Fishing Days", and the target at 1/3; back on the menu the bait is 9 and the target 1/3, and the coins
    /// reached the bag. Then the daily window's girl-protecting stages (beauty_ui_window, on the first girl's levels):
    /// her runs left are swept (CSActivitySweepReq) for their herbs, a second sweep refused by the window; and the
    /// other trial of the money activities: the equipment trial's first level (beauty_third_ui_window) is fought on
    /// its wave scene and won (CSActivityFinishReq) to its victory window.
    /// </summary>
    [Fact]
    public void ARoundOfFishingLandsACarpThenAGirlsRunsAreSweptAndTheEquipmentTrialIsWon()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        Process p = null;
        string log;
        try
        {
            p = StartRun.Begin();
            // Fishing opens at level 2: the day's login task is handed in for the experience first.
            // The angler is of profession 3 (its model's weapon nodes take the rod).
            string daily = Screen(p, string.Format(Login, "angler", "Ned").Replace("item2", "item3") +
                "click btn_task\nframes 30\nclick task_ui_window/daily\nframes 30\nclick task_ui_window/btn_receive\nframes 100\n" +
                "click task_ui_window/btn_close\nframes 30\nclick ico_actenter\nframes 60");
            StartRun.Send(p, "click daily_ui_window/item17/btn_goahead");
            string menu = Until(p, "[window] fishing_ui_window\n", 30);
            string round = Screen(p, "click fishing_ui_window/play\nframes 30");
            string caught = Until(p, "label fish_Grod_des_label: Carp\n", 20);
            string back = Screen(p, "click fishing_ui_window/last_btn\nframes 30");
            // The quick sweep of the bait left: its price in diamonds is short, so the charge window opens.
            string quick = Screen(p, "click fishing_ui_window/fish_saodang\nframes 30");
            string refused = Screen(p, "click main_saodang_ui_window/ok_type_2\nframes 30");
            Screen(p, "click charge__ui_window/btn_close\nframes 30\nclick main_saodang_ui_window/close_btn\nframes 30");
            // Bait bought (diamonds): a role below VIP 1 has no purchase of it (1 + the VIP row's fishtimes, less one).
            string bait = Window(Screen(p, "click fishing_ui_window/buybait\nframes 30"), "error_ui_window");
            Assert.Contains("  label content: No bait purchases left today\\n[00ff00]Raise your VIP level for more\n", bait);
            Screen(p, "click error_ui_window/okBtn\nframes 10");
            // Then the girl-protecting stages: the daily window opens them on the first girl's levels; her runs are
            // swept, and a second sweep is refused.
            string girls = Screen(p, "click fishing_ui_window/closebtn\nframes 30\nclick ico_actenter\nframes 60\n" +
                "click daily_ui_window/item3/btn_goahead\nframes 60");
            string swept = Screen(p, "click beauty_second_ui_window/btn_close\nframes 30\nclick beauty_ui_window/btn_saodang1\nframes 30\n" +
                "click money_saodang_ui_window/ok_btn\nframes 90");
            string none = Screen(p, "click saodang_victory_ui_window/ok_btn\nframes 30\nclick beauty_ui_window/btn_saodang1\nframes 30");
            // Then the equipment trial: the daily window's money activities open on its levels.
            string level = Screen(p, "click ico_actenter\nframes 60\n" +
                "click daily_ui_window/item1/btn_goahead\nframes 60\nclick beauty_second_ui_window/beauty_item0\nframes 30");
            StartRun.Send(p, "click beauty_third_ui_window/btn_fight");
            Until(p, "[window] play_ui_window\n", 20);
            string fight = Screen(p, "frames 90");
            StartRun.Send(p, "click play_ui_window/skill1Btn");
            string won = Until(p, "[window] money_victory_ui_window\n", 20);
            StartRun.Send(p, null);
            StartRun.Finish(p, 60);

            Assert.Contains("  label label: Fishing\n", Window(daily, "daily_ui_window"));
            Assert.Contains("  label note: Bait 10/10\n", Window(menu, "fishing_ui_window"));
            Assert.Contains("  label fish_label0: Carp0/3\n", Window(menu, "fishing_ui_window"));
            Assert.Contains("  button play\n", Window(menu, "fishing_ui_window"));
            Assert.Contains("  button btn_pointing\n", Window(round, "fishing_ui_window"));
            caught = Window(caught, "fishing_ui_window");
            Assert.Contains("  label label: You caught\n  label fish_Grod_des_label: Carp\n", caught);
            Assert.Contains("  label get_diamond: x300\n", caught);
            Assert.Contains("  label fishtask_label: Target Carp [f51414]1[19d42b]/3\n", caught);
            Assert.Contains("  label note: Bait 9/10\n", Window(back, "fishing_ui_window"));
            Assert.Contains("  label fish_label0: Carp1/3\n", Window(back, "fishing_ui_window"));
            Assert.Equal(Money(menu) + 300, Money(back));
            quick = Window(quick, "main_saodang_ui_window");
            Assert.Contains("  label times: 9 left\n", quick);
            Assert.Contains("  label saodang_cost: x18\n", quick);
            Assert.Contains("[window] charge__ui_window\n", refused);

            // The girls (ProtectGirlActivityMainWindow) with the first one's levels; her sweep (money_saodang_ui_window)
            // of her two runs left at no cost brings 2 herbs a run; with none left the window refuses the next.
            Assert.Contains("  label label: Guard the Maidens\n  label label: Herbs\n  label num: Runs 0/6\n", Window(daily, "daily_ui_window"));
            Assert.Contains("  button btn_protect_girl1\n  label label_name: [d1ddec]First Maiden\n  label txt_introduce_title: Guard her from the bandits\n", Window(girls, "beauty_ui_window"));
            Assert.Contains("  label label_name: [d1ddec]Third Maiden\n", Window(girls, "beauty_ui_window"));
            Assert.Contains("  label label_title: First Maiden \n  button beauty_item0\n  label label_name: [d1ddec]First Maiden Lv1[48b4f2]\n", Window(girls, "beauty_second_ui_window"));
            Assert.Contains("  label txt_remain_time: [d1ddec]Runs left [48b4f2]2/2\n", Window(girls, "beauty_second_ui_window"));
            Assert.Contains("  label txt_saodang_type: First Maiden Lv1 LV.1\n  button mapList\n  label txt_saodang_times: 2 times\n  label txt_saodang_cost: X0\n", Window(swept, "money_saodang_ui_window"));
            Assert.Contains("  label num: x4\n", Window(swept, "saodang_victory_ui_window"));
            Assert.Contains("  label content: No runs left today\n", Window(none, "err_tips_ui_window"));

            // The equipment trial's level (ProtectGirlActivityThirdWindow): its runs left, star conditions, stamina;
            // btn_fight starts it on its scene (CBeautyGirl1GameType) with its waves; skill 1 wins it.
            level = Window(level, "beauty_third_ui_window");
            Assert.Contains("  label txt_remain_time: [d5e6fd]Runs left [05ef37]2/2\n  label txt_title: Equipment Trial Lv1\n  label txt_info: Clear the trial\n  label txt_num: ×20\n", level);
            Assert.Contains("  label txt_power_consum: Stamina\n  label txt_num: 0\n  button btn_fight\n", level);
            fight = Window(fight, "play_ui_window");
            Assert.Contains("  label label: Equipment Trial Lv1\n", fight);
            Assert.Contains("  label txt_cur_batch: Wave 1\n  label txt_total_batch: of 1\n", fight);
            Assert.Contains("  label text: [19d42b]Clear the trial\n  label num: x20\n", Window(won, "money_victory_ui_window"));
        }
        finally
        {
            if (p != null && !p.HasExited) StartRun.Stop(p);
            log = StartRun.Stop(server);
        }
        Assert.Contains("fish: Ned casts, 9 bait left", log);
        Assert.Contains("fish: Ned lands a Carp (0 good, 0 perfect) for 300 coins, 1 caught today", log);
        Assert.DoesNotContain("fish: Ned sweeps", log);
        Assert.Contains("sweep: Ned swept 2 runs of 10301 for 0 diamonds, 4 of 200201", log);
        Assert.DoesNotContain("no runs of 10301", log);
        Assert.Contains("activity: Ned starts 10701", log);
        Assert.Contains("activity: Ned won 10701", log);
    }
}
