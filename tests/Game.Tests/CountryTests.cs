using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The country's scenes against the game-server stand-in (its own process), played by touch in the start (its own
/// process), a new role of country 3 (Qingqiu) each run. The portal: the main city's Courier (a transfer NPC) opens
/// the transfer window, whose first button takes the role to its country's capital (the area's address from the
/// logic server, the area entered on the area server, the capital's map loaded with the fight window and the
/// capital's own Courier); there his window's button takes the role back to the main city (the area left, the
/// city's view entered again, its NPCs back); there again, the role walks into the capital's portal, which asks whether
/// to go to the main city and takes it there. The escort (the server's clock at noon, in the escort's hours): a guild
/// of the country guards its departure (its leader's guard window); the main city's Escort Master opens the escort
/// window with the role's car from the server (its quality, the next departure, the reward, the insurance's price, the
/// guard guild); a quality refresh and the insurance without the diamonds are refused by the server (the money window
/// follows); the start, confirmed, takes the escort's task and the car sets off; while it is on the
/// road the insurance is refused by the client (the task no longer offered), and another role of the country, in its
/// capital, sees it on the capital's road; it arrives and its reward reaches the bag. The throne: the first
/// guild founded in a kingless country crowns its leader, and the crowning window shows the king to the country's
/// online roles (pushed) and, once, to one of the country logging in afterwards; the king icon opens the campaign's
/// vote (the king and a guild leader who enrolled), where a vote without the diamonds it costs is refused; in their
/// capital, that one sees the king's statue, is told of another entering after him and sees his moves; the king picks
/// her office's salary, a country convene order, and calls the country from the capital: the call reaches that one.
/// </summary>
[Collection("Engine")]
public class CountryTests
{
    const string Login =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName ACCOUNT\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\nclick Country_ico1\ntype input_name Ann\nclick btn_enter\nframes 600\n" +
        // the activities' pop-up closed (open over the city it keeps the joystick hidden)
        "click act_pop_ui_window/close_btn\nframes 10\n";

    /// <summary>From the city, the role founds the guild Lions (for gold); the first guild's leader is crowned king.</summary>
    const string FoundsLions =
        "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n" +
        "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_gold\nframes 60\nclick king_superior_ui_window/closebtn\nframes 10\n";

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    static string[] Play(string account, string commands, out string log, string profession = "item2")
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            output = StartRun.Run(Login.Replace("ACCOUNT", account).Replace("item2", profession) + commands, StartRun.CopyData());
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        return output.Replace("\r", "").Split("> screen\n");
    }

    [Fact]
    public void ThePortalTakesTheRoleToItsCapitalAndBackToTheMainCity()
    {
        // A profession-1 role (item1): its capital model is houzi_01_di.
        string log;
        string[] screens = Play("portalann",
            "click Dradera3D_ui_window/1\nframes 90\nscreen\nclick transfer_npc_ui_window/btn_go1\nframes 300\nscreen\n" +
            "click Dradera3D_ui_window/1063\nframes 90\nscreen\nclick transfer_npc_ui_window/btn_go3\nframes 300\nscreen\n" +
            "click Dradera3D_ui_window/1\nframes 60\nclick transfer_npc_ui_window/btn_go1\nframes 300\n" +
            "stick 0 1 Move Joystick\nframes 90\nclick transfer_tip_ui_window/NoBtn\nframes 30\nstick 0 -1 Move Joystick\nframes 30\nscreen\n" +
            "click transfer_tip_ui_window/YesBtn\nframes 300\nscreen\n" +
            "click juxianzhuang_ui_window/location\nframes 60\nscreen\nclick country_map_ui_window/btn_switch\nframes 30\nscreen\n" +
            "click country_map_ui_window/btn_qingqiuguo\nframes 60\nclick country_map_ui_window/point_root_node\nframes 10\nscreen\n" +
            "click country_map_ui_window/send_point_child_node_0\nframes 600\nscreen\n", out log, "item1");
        Assert.True(screens.Length == 11, "screens: " + (screens.Length - 1) + "\n" + string.Join("> screen\n", screens));

        // The main city's Courier: the transfer window's main-city section.
        Assert.Equal("[window] transfer_npc_ui_window\n  button bg\n  button btn_input_block\n  label task_name: Courier\n"
            + "  label label: The road to the capital is open.\n  button btn_go1\n  button btn_go2\n  button btn_go6\n", Window(screens[1], "transfer_npc_ui_window"));

        // Its button: the capital of country 3 (area 3) asked for and entered; the city's view left; the capital's
        // fight window and its Courier, none of the city's NPCs.
        Assert.Contains("portal: Ann asks the way to area 3\n", log);
        Assert.Contains("portal: Ann enters area 3 at 0,0,0\n", log);
        int inCapital = log.IndexOf("portal: Ann enters area 3", StringComparison.Ordinal);
        Assert.True(log.IndexOf("city: Ann leaves", inCapital, StringComparison.Ordinal) > 0, log);
        Assert.DoesNotContain("[window] transfer_npc_ui_window", screens[2]);
        Assert.Contains("  button skill1Btn\n", Window(screens[2], "juxianzhuang_ui_window"));
        Assert.Contains("[window] country_map_render_texture_ui_window\n", screens[2]);
        Assert.Contains("label name: <color=#48b4f2>Courier</color>", screens[2]);
        Assert.DoesNotContain("Elder", screens[2]);
        Assert.Matches(@"\[window\] Dradera3D_ui_window\n  button 1063\n", screens[2]);

        // The capital's Courier: the capital's section, whose button leads back to the main city.
        Assert.Equal("[window] transfer_npc_ui_window\n  button bg\n  button btn_input_block\n  label task_name: Courier\n"
            + "  label label: The main city is a step away.\n  button btn_go3\n  button btn_go2\n  button btn_go6\n", Window(screens[3], "transfer_npc_ui_window"));
        int back = log.IndexOf("area: CS_CHANLLENGE_QUIT", inCapital, StringComparison.Ordinal);
        Assert.True(back > 0, log);
        Assert.True(log.IndexOf("city: Ann enters", back, StringComparison.Ordinal) > 0, log);
        Assert.True(log.IndexOf("portal: uid ", back, StringComparison.Ordinal) > 0 && log.Contains(" leaves area 3\n"), log);
        Assert.Contains("label name: <color=#48b4f2>Elder</color>", screens[4]);
        Assert.DoesNotContain("  button skill1Btn\n", screens[4]);
        Assert.Matches(@"\[window\] Dradera3D_ui_window\n  button 6\n  button 1\n", screens[4]);

        // In the capital again, the role walks up into the portal (point 4003, twelve steps ahead): it asks whether
        // to go to the main city; no gives the joystick back (the mini map, opened after the fight window, takes no
        // focus), which walks the role back across it: asked again, yes takes the role there.
        Assert.DoesNotContain("! no active object Move Joystick", string.Concat(screens));
        Assert.Contains("[window] country_map_render_texture_ui_window\n", screens[5]);
        Assert.Contains("[window] transfer_tip_ui_window\n  button collider\n  label title: \n  label topCotent: Go to the main city?\n"
            + "  label YesBtn: Yes\n  button YesBtn\n  label NoBtn: No\n  button NoBtn\n", screens[5]);
        // (before the last return to the city: the big map below takes the role there once more)
        int walked = log.LastIndexOf("portal: Ann enters area 3", log.LastIndexOf("city: Ann enters", StringComparison.Ordinal), StringComparison.Ordinal);
        Assert.True(walked > back, log);
        Assert.True(log.IndexOf("city: Ann enters", log.IndexOf("area: CS_CHANLLENGE_QUIT", walked, StringComparison.Ordinal), StringComparison.Ordinal) > 0, log);
        Assert.Contains("label name: <color=#48b4f2>Elder</color>", screens[6]);
        Assert.DoesNotContain("[window] transfer_tip_ui_window", screens[6]);

        // Back in the main city, the HUD's mini map (location) opens the big map of the main city; its switch shows the
        // world map: the three countries (Qingqiu the role's own), the border, Huaguoshan and Nantianmen.
        Assert.Matches(@"\[window\] country_map_ui_window\n  label txt_title: the main city\n  label txt_coordinate: \(\d+,\d+\)\n", screens[7]);
        Assert.Contains("  label name_btn_switch: Back\n  button btn_jinlingguo\n  label text: [f82b2b]Enemy\n  button btn_chiyanguo\n"
            + "  label text: [f82b2b]Enemy\n  button btn_qingqiuguo\n  label text: [FFFF00]Your country\n  button btn_bianjing\n",
            Window(screens[8], "country_map_ui_window"));
        // Qingqiu's map lists its send point (to the main city); touched, the role is taken into the capital (the city
        // left, area 3 entered again) and walks on to that point.
        Assert.Contains("  label txt_title: Qingqiu\n", Window(screens[9], "country_map_ui_window"));
        Assert.Contains("  label send_point_child_node_0: To the main city\n  button send_point_child_node_0\n", Window(screens[9], "country_map_ui_window"));
        int mapped = log.LastIndexOf("city: Ann enters", StringComparison.Ordinal);
        Assert.True(log.IndexOf("portal: Ann enters area 3", mapped, StringComparison.Ordinal) > 0, log);
        Assert.Contains("  label state_label: Qingqiu\n", Window(screens[10], "juxianzhuang_ui_window"));
    }

    [Fact]
    public void TheEscortSetsOffArrivesAndItsRewardReachesTheRole()
    {
        // The server's clock: noon, in the escort's hours (5:00 to the day's last departure at 20:00).
        string clock = StartRun.ClockFile(12 * 3600);
        string log;
        string[] screens;
        string road, unguarded, guarded;
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        Process bob = null, cid = null;
        try
        {
            // Cid of Qingqiu founds a guild (the first: crowned), raises it to level 2 by a donation and, its leader, has it
            // guard his country's departure (the guild activities' guard: item_3's btn_activate, confirmed).
            cid = StartRun.Begin();
            StartRun.Send(cid, Login.Replace("ACCOUNT", "escortcid").Replace("input_name Ann", "input_name Cid") +
                FoundsLions +
                "click guild_menu_ui_window/menu/activity\nframes 20\nclick guild_menu_ui_window/menu_3/goahead\nframes 20\n" +
                "click country_donate_ui_window/donate_1/donateBtn\nframes 30\nclick wancheng_ui_window/bgBtn\nclick country_donate_ui_window/btn\nframes 10\n" +
                "click guild_menu_ui_window/menu/activity\nframes 20\nclick guild_menu_ui_window/menu_8/goahead\nframes 60\n");
            StartRun.WaitFor(server, "logic: CS_LOGIC_CMD_ESCORT_PROTECT_INFO", 0, 180);
            unguarded = Screen(cid, "frames 30");
            StartRun.Send(cid, "click guild_husong_ui_window/item_3/btn_activate\nframes 30\nclick error_ui_window/okBtn\nframes 10");
            StartRun.WaitFor(server, "escort: \"Lions\" guards departure 3\n");
            guarded = Screen(cid, "frames 50");
            // Bob of Qingqiu, shown the crowning at his login, waits in his capital.
            bob = StartRun.Begin();
            StartRun.Send(bob, Login.Replace("ACCOUNT", "escortbob").Replace("input_name Ann", "input_name Bob")
                + "click king_superior_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/1\nframes 60\nclick transfer_npc_ui_window/btn_go1\nframes 300\nscreen\n");
            StartRun.WaitFor(bob, "label heroname: Bob", 0, 180);
            // Ann sets off; the car's road takes the server's minute; then she hands the escort in.
            Process ann = StartRun.Begin();
            StartRun.Send(ann, Login.Replace("ACCOUNT", "escortann") +
                "click Dradera3D_ui_window/8\nframes 90\nscreen\nclick yabiao_ui_window/btn_refresh\nframes 30\nscreen\n" +
                "click money_notenough_ui_window/bg_blk\nframes 10\nclick yabiao_ui_window/btn_insurance\nframes 30\nscreen\n" +
                "click money_notenough_ui_window/bg_blk\nframes 10\nclick yabiao_ui_window/btn_start\nframes 30\nscreen\n" +
                "click error_ui_window/okBtn\nframes 60\nclick Dradera3D_ui_window/8\nframes 90\nclick yabiao_ui_window/btn_insurance\nframes 30\nscreen\n");
            StartRun.WaitFor(server, " arrives\n", 0, 150);
            StartRun.Send(ann, "frames 60\nclick yabiao_ui_window/btn_reward\nframes 10");
            StartRun.WaitFor(server, "escort: Ann is rewarded ");
            StartRun.Send(ann, "frames 50\nscreen\n");
            // Again at the Escort Master: the help icon, then the guard window of the guilds guarding the departures.
            StartRun.Send(ann, "click Dradera3D_ui_window/8\nframes 90\nclick yabiao_ui_window/ico_problem\nframes 30\nscreen\n"
                + "click helpInfo_ui_window/closeBtn\nframes 10\nclick yabiao_ui_window/exit\nframes 60\nscreen\n");
            StartRun.Send(ann, null);
            string output = StartRun.Finish(ann, 120);
            screens = output.Replace("\r", "").Split("> screen\n");
            // Bob's clock is the server's at his login, advanced by his own frames only (he waits between commands), and
            // his client builds a car only once that clock has passed its start: he runs until the car is named there
            // (a second of his clock a look, at most 3 minutes), not a fixed count of frames.
            road = Screen(bob, "frames 90");
            for (int i = 0; i < 180 && !road.Contains("[Qingqiu]Ann's White Cart"); i++)
            {
                road = Screen(bob, "frames 30");
            }
        }
        finally
        {
            if (bob != null) StartRun.Stop(bob);
            if (cid != null) StartRun.Stop(cid);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            System.IO.File.Delete(clock);
        }
        Assert.True(screens.Length == 9, "screens: " + (screens.Length - 1) + "\n" + string.Join("> screen\n", screens));

        // Cid's guard window: his country's departure (item_3, 20:00) unguarded, then guarded by his guild.
        Assert.Contains("  label start_time: 20:00\n  label guild: \n", Window(unguarded, "guild_husong_ui_window"));
        Assert.DoesNotContain("[window] country_donate_ui_window", unguarded);
        Assert.Contains("  label start_time: 20:00\n  label guild: Lions\n", Window(guarded, "guild_husong_ui_window"));
        Assert.Contains("escort: \"Lions\" guards departure 3\n", log);

        // The role's car from the server: quality 1 (the White Cart), the day's departure, 300 coins at that quality,
        // the refresh's and the insurance's prices in diamonds, the guild guarding; the escort is offered (btn_start).
        Assert.Equal("[window] yabiao_ui_window\n  button closebtn\n  button ico_problem\n  label num: 20:00\n  label horse_name: White Cart\n"
            + "  label label: Diamonds:\n  label num: 20\n  button btn_refresh\n  label label_desc: Insured cargo is paid in full if robbed\n"
            + "  button reward_item1\n  label num: 300\n  label num: 50\n  button btn_insurance\n  label time: Lions\n"
            + "  button btn_guard\n  button exit\n  button btn_start\n", Window(screens[1], "yabiao_ui_window"));
        Assert.Contains("logic: CS_LOGIC_CMD_ESCORT_INFO ", log);

        // A refresh for 20 diamonds the role lacks: the server refuses it, the money window offers the recharge, the
        // car stays white.
        Assert.Contains("escort: Ann's refresh refused, too few diamonds\n", log);
        Assert.DoesNotContain("refreshes the car", log);
        Assert.Contains("[window] money_notenough_ui_window\n  label head: Not enough diamonds\n", screens[2]);
        Assert.Contains("label horse_name: White Cart\n", Window(screens[2], "yabiao_ui_window"));

        // With the departure guarded the insurance is asked for (ESCORT_BUY_INSURANCE): 50 diamonds the role lacks, refused.
        Assert.Contains("escort: Ann's insurance refused, too few diamonds\n", log);
        Assert.Contains("[window] money_notenough_ui_window\n  label head: Not enough diamonds\n", screens[3]);

        // The start of a white, uninsured car asks first; yes takes the escort's task: the car sets off.
        Assert.Contains("label content: Set off without insurance or the best cart?\n", Window(screens[4], "error_ui_window"));
        Assert.Matches(@"escort: Ann's car \d+ sets off, quality 1\n", log);

        // On the road: the window shows the reward's button in place of the start, and the insurance is refused by the
        // client (the escort's task is no longer offered).
        Assert.Contains("  button btn_reward\n", Window(screens[5], "yabiao_ui_window"));
        Assert.DoesNotContain("  button btn_start\n", Window(screens[5], "yabiao_ui_window"));
        Assert.Contains("label txt_info: The escort is not open to you", screens[5]);
        Assert.Equal(1, log.Split("CS_LOGIC_CMD_ESCORT_BUY_INSURANCE").Length - 1);

        // The car arrives (told in the system channel, its spaces kept unbroken); the reward's button hands the escort in: 300 coins reach the bag.
        Assert.Matches(@"escort: Ann's car \d+ arrives\n", log);
        Assert.Contains("escort: Ann is rewarded 300 coins\n", log);
        Assert.Contains("label txt_content: [System]Your\u00a0cart\u00a0arrived\n", screens[6]);
        Assert.Contains("  label lbl_money: 1300\n", screens[6]);

        // Bob was told of the car on the road (ESCORT_NOTIFY): in his capital it runs on Qingqiu's road, its name
        // over it.
        Assert.Matches(@"escort: 3 roles told of Ann's car \d+\n", log);
        Assert.Contains("  label name: <color=#cedfe7>[Qingqiu]Ann's White Cart</color>\n", Window(road, "juxianzhuang_ui_window"));
        Assert.Contains("  button monster_biaoche_jin\n", Window(road, "Dradera3D_ui_window"));

        // The escort window's help icon opens the help box (no text set); its exit, the guard window: Cid's guild guards
        // the day's departure.
        Assert.Contains("[window] helpInfo_ui_window\n  button bg_blk\n", screens[7]);
        Assert.DoesNotContain("[window] guild_husong_ui_window", screens[7]);
        Assert.Contains("  label start_time: 20:00\n  label guild: Lions\n", Window(screens[8], "guild_husong_ui_window"));
        Assert.DoesNotContain("[window] helpInfo_ui_window", screens[8]);
    }

    /// <summary>Sends the commands, then `screen`, and returns that screen (the next command's echo ends it).</summary>
    static string Screen(Process p, string commands)
    {
        int from = StartRun.Peek(p).Length;
        StartRun.Send(p, commands + "\nscreen\nframes 1");
        int at = StartRun.WaitFor(p, "> screen\n", from);
        int end = StartRun.WaitFor(p, "> frames 1\n", at);
        return StartRun.Peek(p).Substring(at, end - at);
    }

    [Fact]
    public void TheCrowningWindowShowsTheNewKingToTheCountry()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null, c = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, Login.Replace("ACCOUNT", "throneann") + "screen\n");
            StartRun.Send(b, Login.Replace("ACCOUNT", "thronebob").Replace("input_name Ann", "input_name Bob") + "screen\n");
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            Assert.DoesNotContain("[window] king_superior_ui_window", Screen(b, "frames 1"));

            // Ann founds the first guild of Qingqiu: crowned; Bob, online in Qingqiu, is shown the new king.
            StartRun.Send(a, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n"
                + "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_gold\nframes 60");
            StartRun.WaitFor(server, "country: Ann is crowned king of country 3");
            StartRun.WaitFor(server, "country: Bob is told of the crowning");
            string screen = Screen(b, "frames 30");
            Assert.Contains("[window] king_superior_ui_window\n  button bg\n  label label: Ann is crowned king of Qingqiu\n  button closebtn\n", screen);
            screen = Screen(b, "click king_superior_ui_window/closebtn\nframes 10");
            Assert.DoesNotContain("[window] king_superior_ui_window", screen);

            // Cid of Qingqiu logs in after it: the crowning he missed shows once he is in the city.
            c = StartRun.Begin();
            StartRun.Send(c, Login.Replace("ACCOUNT", "thronecid").Replace("input_name Ann", "input_name Cid") + "screen\n");
            StartRun.UntilShown(c, "label playerNameLabel: Cid");
            screen = Screen(c, "frames 60");
            Assert.Contains("[window] king_superior_ui_window\n  button bg\n  label label: Ann is crowned king of Qingqiu\n", screen);

            // Cid, then Bob, take the Courier to their capital: the area tells Cid of Bob, and Bob's walk there is
            // sent on to Cid, whose client places him (the real-time players' move push).
            int at = StartRun.Peek(server).Length;
            StartRun.Send(c, "click king_superior_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/1\nframes 60\nclick transfer_npc_ui_window/btn_go1\nframes 10");
            StartRun.UntilServer(c, server, "country: Cid sees king Ann's statue in area 3", at);
            StartRun.WaitFor(server, "portal: 0 roles in area 3 told of Cid");
            // (the statue's name over it comes after its model: the fight window adds it on a queued event, EventSys's next update)
            screen = TeamTests.Until(c, "frames 10", "  label name: Ann\n");

            // The capital of Qingqiu shows king Ann's statue (the area's enter reply): its model among the scene's
            // objects, its name over it.
            StartRun.WaitFor(server, "country: Cid sees king Ann's statue in area 3");
            Assert.Contains("  label name: Ann\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.Contains("  button longnv_01_di\n", Window(screen, "Dradera3D_ui_window"));
            Screen(b, "click Dradera3D_ui_window/1\nframes 60\nclick transfer_npc_ui_window/btn_go1\nframes 300");
            StartRun.WaitFor(server, "portal: 1 roles in area 3 told of Bob");
            int from = StartRun.Peek(c).Length;
            Screen(b, "stick 0 1 Move Joystick\nframes 90");
            StartRun.WaitFor(server, "area: Bob moves to (0,0,5) in area 3, sent to 1 roles");
            TeamTests.Until(c, "frames 10", "[PVP] get move");
            Assert.Matches(@"\[PVP\] get move \d+ ", StartRun.Peek(c).Substring(from));

            // Both walk into the capital's portal back to the main city (the HUD is the main city's).
            Screen(b, "click transfer_tip_ui_window/YesBtn\nframes 300");
            Screen(c, "stick 0 1 Move Joystick\nframes 90\nclick transfer_tip_ui_window/YesBtn\nframes 300");
            StartRun.WaitFor(server, "city: Cid enters", from: StartRun.Peek(server).IndexOf("portal: Cid enters area 3", StringComparison.Ordinal));

            // Bob founds a guild and enrols against the king; Cid's king icon (the HUD's surpeior_icon) opens the
            // campaign's vote: the king and Bob, no votes yet, a vote's price in diamonds (VIP 0 has no free votes);
            // Cid's vote for Bob without the diamonds is refused by the server.
            StartRun.Send(b, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n"
                + "type guild_create_ui_window/input Tigers\nclick guild_create_ui_window/btn_gold\nframes 60\nclick guild_menu_ui_window/closebtn\n"
                + "frames 10\nclick main_ui_window/btn_country\nframes 60\nclick country_ui_window/king\nframes 60\n"
                + "click king_campaign_ui_window/btn_campaign\nframes 10\nclick error_ui_window/okBtn\nframes 30\n"
                + "click king_campaign_ui_window/btn_close\nclick country_ui_window/closebtn\nframes 10");
            StartRun.WaitFor(server, "country: Bob of \"Tigers\" enrols against king Ann");
            // A candidate's campaign button opens his funds: steps of 10 diamonds, which Bob lacks (the recharge follows).
            screen = Screen(b, "click main_ui_window/btn_country\nframes 60\nclick country_ui_window/king\nframes 60\n"
                + "click king_campaign_ui_window/btn_campaign\nframes 30");
            Assert.Contains("[window] king_purchase_window\n  button bg_blk\n  label bg3: Diamonds:\n  label num: 10\n  label label_value_center: 1\n",
                screen);
            screen = Screen(b, "click king_purchase_window/btn_OK\nframes 30");
            Assert.Contains("[window] charge__ui_window\n", screen);
            Assert.DoesNotContain("COUNTRY_KING_ELECT_ADD_MONEY", StartRun.Peek(server));
            Screen(b, "click charge__ui_window/btn_close\nframes 10\nclick king_purchase_window/btn_Cancel\nframes 10\n"
                + "click king_campaign_ui_window/btn_close\nclick country_ui_window/closebtn\nframes 10");
            // (the window opens on the server's answer, KING_ELECT_VOTE_INFO; its clock shows from its first second on)
            screen = TeamTests.Until(c, "click main_ui_window/surpeior_icon", "label label_time: Voting ends in ");
            Assert.Matches(@"\[window\] king_vote_ui_window\n  button btn_hide\n  label label_time: Voting ends in \d+:\d+:\d+\n"
                + @"  label Label_vote: Votes: 0\n  label Label_vote: Votes: 0\n  button btn_left\n  label num: 10\n  button btn_right\n  label num: 10\n", screen);
            Assert.Contains("  label label_vote_l: 0\n  label label_vote_r: 0\n", screen);
            Assert.DoesNotContain("button Btn_rightdecl", screen);
            StartRun.Send(c, "click king_vote_ui_window/btn_right\nframes 10");
            StartRun.WaitFor(server, "country: Cid's vote for Bob refused, too few diamonds");
            screen = Screen(c, "frames 20");
            Assert.Contains("[window] money_notenough_ui_window\n  label head: Not enough diamonds\n", screen);

            // King Ann, back in the city by her guild's territory, picks her office's salary in the country window:
            // a country convene order. In the capital her fight layout's laling opens the convene window with the
            // country's call; countryBtn, confirmed, spends the order and the call reaches Cid.
            at = StartRun.Peek(server).Length;
            StartRun.Send(a, "click tips_ui_window/bg_blk\nframes 10\nclick guild_menu_ui_window/icon_go\nframes 10");
            StartRun.UntilServer(a, server, "city: Ann enters, sees", at);
            at = StartRun.Peek(server).Length;
            StartRun.Send(a, "frames 30\nclick juxianzhuang_ui_window/retun_maincity\nframes 10");
            StartRun.UntilServer(a, server, "city: Ann enters, sees", at);
            // Her king icon opens the vote, where her declaration's button opens its editor, titled.
            TeamTests.Until(a, "frames 30\nclick main_ui_window/surpeior_icon", "[window] king_vote_ui_window");
            screen = Screen(a, "click king_vote_ui_window/Btn_leftdecl\nframes 30");
            Assert.Contains("[window] guild_announce_ui_window\n  button bg_blk\n  label label: Declaration\n", screen);
            StartRun.Send(a, "click guild_announce_ui_window/bg_blk\nframes 10\nclick king_vote_ui_window/btn_hide\nframes 10\n"
                + "click main_ui_window/btn_country\nframes 60\nclick country_ui_window/salary\nframes 10");
            StartRun.WaitFor(server, "country: king Ann picks the office's salary, 1 of item 810001");
            screen = Screen(a, "frames 20");
            Assert.Contains("label btn_title: Salary picked\n", Window(screen, "country_ui_window"));
            Assert.Contains("  label name: Country Convene Order\n", Window(screen, "wancheng_ui_window"));
            // The king appoints Cid (the third role made, id 20003) to the empty office 2: its appointment window names the
            // office; Cid, online, is pushed the post and sees it in his country window.
            screen = Screen(a, "click wancheng_ui_window/bgBtn\nframes 10\nclick country_ui_window/officer_2\nframes 30");
            Assert.Contains("[window] country_appoint_ui_window\n  label name: Appoint\n  label label: Office\n  button jobList\n", screen);
            StartRun.Send(a, "type country_appoint_ui_window/UserName 20003\nclick country_appoint_ui_window/affirmBtn\nframes 60");
            StartRun.WaitFor(server, "country: king Ann appoints Cid to office 2");
            screen = Screen(c, "click money_notenough_ui_window/bg_blk\nframes 10\nclick king_vote_ui_window/btn_hide\nframes 10\n"
                + "click main_ui_window/btn_country\nframes 60");
            Assert.Contains("  button officer_2\n  label label: Chancellor\n  label title: \n  label name: Cid\n", Window(screen, "country_ui_window"));
            // Cid's card in Ann's window: its recall asks first; the touch beside the question closes it.
            screen = TeamTests.Until(a, "click country_ui_window/officer_2\nframes 30", "[window] watch_people_ui_window");
            screen = Screen(a, "click watch_people_ui_window/btn_recall\nframes 30");
            Assert.Contains("[window] custom_tips_ui_window\n  label label: Recall\n  label desc_label: Recall Chancellor from office?\n", screen);
            screen = Screen(a, "click custom_tips_ui_window/bg_blk\nframes 10");
            Assert.DoesNotContain("[window] custom_tips_ui_window", screen);

            // The management lists the two offices; the treasury window hands out a tenth of the treasury by the offices'
            // shares (5% each), once: the button then waits a day.
            screen = Screen(a, "click country_ui_window/manage\nframes 60");
            Assert.Contains("  label job_name: King\n  label player_name: Ann\n", Window(screen, "country_management_ui_window"));
            Assert.Contains("  label job_name: Chancellor\n  label player_name: Cid\n", Window(screen, "country_management_ui_window"));
            // Its commander tab (its rows last first): the king is the first of the guard's commanders; she appoints Cid the
            // second, who is told.
            StartRun.Send(a, "click country_management_ui_window/commander\nframes 30\nclick country_management_ui_window/appointment\nframes 30\n"
                + "type country_appoint_ui_window/UserName 20003\nclick country_appoint_ui_window/affirmBtn\nframes 10");
            StartRun.WaitFor(server, "country: Cid is now commander 2 of country 3");
            screen = Screen(a, "frames 50");
            Assert.Contains("  label level: Commander 1\n  label job_name: King\n  label player_name: Ann\n", Window(screen, "country_management_ui_window"));
            Assert.Contains("  label level: Commander 2\n  label job_name: Chancellor\n  label player_name: Cid\n", Window(screen, "country_management_ui_window"));
            StartRun.Send(a, "click country_management_ui_window/bg_blk\nframes 10\nclick country_ui_window/technology\nframes 60\n"
                + "click country_financial_ui_window/salary\nframes 60\nclick country_financial_ui_window/fafang\nframes 30\nclick error_ui_window/okBtn\nframes 10");
            StartRun.WaitFor(server, "country: Cid is paid ");
            screen = Screen(a, "frames 50");
            Assert.Matches(@"country: king Ann hands out \d+ coins of the treasury", StartRun.Peek(server));
            Assert.Contains("  label position: Chancellor\n  label name: Cid\n", Window(screen, "country_financial_ui_window"));
            Assert.Matches(@"  button fafang\n  label time: \d+", Window(screen, "country_financial_ui_window"));
            Assert.DoesNotContain("[window] country_management_ui_window", screen);

            // Cid resigns (his own office asks first) and takes the main palace's contribution reward, once a day.
            screen = Screen(c, "click country_ui_window/officer_2\nframes 30");
            Assert.Contains("  label desc_label: Resign the office of Chancellor?\n", Window(screen, "custom_tips_ui_window"));
            StartRun.Send(c, "click custom_tips_ui_window/recallBtn\nframes 60");
            StartRun.WaitFor(server, "country: Cid resigns from office 2");
            StartRun.Send(c, "click country_ui_window/tab2\nframes 10\nclick country_ui_window/build_1\nframes 60\nclick zhudian_ui_window/btnGetReward\nframes 10");
            StartRun.WaitFor(server, "country: Cid takes the contribution reward, 100 of item 100900");
            screen = Screen(c, "frames 50\nclick wancheng_ui_window/bgBtn\nframes 10\nclick zhudian_ui_window/btnGetReward\nframes 30");
            Assert.Contains("  label labelRewardCount: 0/1\n", Window(screen, "zhudian_ui_window"));
            Assert.Equal(1, StartRun.Peek(server).Split("CS_LOGIC_CMD_COUNTRY_CONTRIBUTION_REWARD").Length - 1);
            screen = Screen(c, "click zhudian_ui_window/helpBtn\nframes 30");
            Assert.Contains("[window] helpInfo_ui_window\n  button bg_blk\n  label title: Main Palace\n  label content: Yesterday's prosperity sets the palace's level;", screen);
            Screen(c, "click helpInfo_ui_window/closeBtn\nframes 10\nclick zhudian_ui_window/btn_close\nframes 10\nclick country_ui_window/closebtn\nframes 10");

            // The command channel (the chat's command tab): king Ann takes speaker seat 1 (asked first in error_sec_ui_window)
            // and, a speaker, sets Cid commander (the appointment window); Cid sees her seat and his, by name, and steps down.
            screen = Screen(a, "click country_financial_ui_window/bg_blk\nframes 10\nclick country_ui_window/closebtn\nframes 10\n"
                + "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_command\nframes 30\nclick chat_command_ui_window/spoker_1\nframes 30");
            Assert.Contains("  label topCotent: Take this speaker's seat?\n  button YesBtn\n", Window(screen, "error_sec_ui_window"));
            Assert.DoesNotContain("[window] country_financial_ui_window", screen);
            StartRun.Send(a, "click error_sec_ui_window/YesBtn\nframes 60");
            StartRun.WaitFor(server, "country: Ann takes speaker seat 1");
            StartRun.Send(a, "click chat_command_ui_window/commander_1\nframes 30\ntype country_appoint_ui_window/commanderID 20003\n"
                + "click country_appoint_ui_window/affirmBtn\nframes 60");
            StartRun.WaitFor(server, "country: Ann sets Cid commander of country 3");
            screen = Screen(c, "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_command\nframes 30");
            Assert.Contains("  button spoker_1\n  label job: King\n  label name: Ann\n", Window(screen, "chat_command_ui_window"));
            Assert.Contains("  button commander_1\n  label name: Cid\n", Window(screen, "chat_command_ui_window"));
            StartRun.Send(c, "click chat_command_ui_window/commander_1\nframes 30\nclick error_sec_ui_window/YesBtn\nframes 60");
            StartRun.WaitFor(server, "country: Cid steps down as commander");
            Screen(c, "click chat_ui_window/btn_hide\nframes 10");
            // Bob talks in the country's channel; Ann touches his name there and silences him (asked first): his next
            // country message is refused, told with the time left.
            Screen(b, "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_country\nframes 30\ntype msg_input for Qingqiu\nclick btn_send\nframes 60");
            StartRun.WaitFor(server, "chat: talk (target 7) from Bob");
            screen = Screen(a, "click chat_ui_window/btn_country\nframes 30\nclick chat_ui_window/btn_sender_name\nframes 30\nclick watch_people_ui_window/btn_forbidSpeak\nframes 30");
            Assert.Contains("  label topCotent: Silence Bob in the country's chat for an hour?\n", Window(screen, "error_sec_ui_window"));
            StartRun.Send(a, "click error_sec_ui_window/YesBtn\nframes 60");
            StartRun.WaitFor(server, "country: Ann silences Bob in the country's chat for 3600 seconds");
            screen = Screen(b, "type msg_input again\nclick btn_send\nframes 60");
            Assert.Contains("  label topCotent: You are silenced in the country's chat", Window(screen, "error_sec_ui_window"));

            screen = Screen(a, "click chat_ui_window/btn_hide\nframes 10\n"
                + "click Dradera3D_ui_window/1\nframes 60\nclick transfer_npc_ui_window/btn_go1\nframes 300\nclick juxianzhuang_ui_window/laling\nframes 30");
            Assert.Contains("  label labelCotent: Call your members to where you stand.\n  button countryBtn\n"
                + "  label name: Country Convene Order\n  label num: X1\n", Window(screen, "laling_ui_window"));
            StartRun.Send(a, "click laling_ui_window/countryBtn\nframes 10\nclick error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "country: king Ann convenes country 3 to scene");
            screen = Screen(c, "frames 60");
            Assert.Matches(@"\[window\] laling_warn_ui_window\n  label label: King Ann calls you to .*\n  button YesBtn\n", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            if (c != null) StartRun.Stop(c);
            StartRun.Stop(server);
        }
    }

    /// <summary>
    /// An enemy capital through the border: Ann of Qingqiu, crowned by her guild, sets off her escort car; Bob of
    /// Jinling, logged in after, takes the daily window's king's statue: the transfer window asks for the enemy
    /// country, and the cross-scene navigation walks him to the main city's Courier, through its border button (the
    /// border's area), to the border's portal of Qingqiu and into its capital, where the car on the road is shown to
    /// him (the area's ready) with Ann's statue. His blows strike the statue (KING_STATUE_DAMAGE: its HP pushed to the
    /// capital) and rob the car (ESCORT_ATTACK: its HP pushed to both).
    /// </summary>
    [Fact]
    public void AnEnemyRoleCrossesTheBorderIntoACapitalStrikesTheStatueAndRobsTheEscortCar()
    {
        string clock = StartRun.ClockFile(12 * 3600);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log;
        try
        {
            a = StartRun.Begin();
            StartRun.Send(a, Login.Replace("ACCOUNT", "robann") +
                FoundsLions +
                "click guild_menu_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/8\nframes 90\nclick yabiao_ui_window/btn_start\nframes 30\n" +
                "click error_ui_window/okBtn\nframes 60");
            StartRun.WaitFor(server, "escort: Ann's car 3001 sets off", 0, 180);
            b = StartRun.Begin();
            StartRun.Send(b, Login.Replace("ACCOUNT", "robbob").Replace("input_name Ann", "input_name Bob").Replace("Country_ico1", "Country_ico2") + "screen\n");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            string screen = Screen(b, "click ico_actenter\nframes 30\nclick daily_ui_window/tab2/btn\nframes 30\nclick daily_ui_window/item33/btn_goahead\nframes 30");
            Assert.Contains("[window] transfer_npc_ui_window\n  button bg\n  button btn_input_block\n  label task_name: Courier\n  label label: Which country's capital?\n"
                + "  button btn_go4\n  label txt: Go to Chiyan\n  button btn_go5\n  label txt: Go to Qingqiu\n", screen);
            // (the walk through the border takes several of the server's answers)
            int at = StartRun.Peek(server).Length;
            StartRun.Send(b, "click transfer_npc_ui_window/btn_go5\nframes 10");
            StartRun.UntilServer(b, server, "portal: Bob enters area 3 ", at, 3000);
            StartRun.UntilServer(b, server, "escort: Bob, ready in area 3, is told of 1 cars on the road", at);
            StartRun.WaitFor(server, "portal: Bob enters area 101 ", 0, 120);
            StartRun.WaitFor(server, "portal: Bob enters area 3 ", 0, 120);
            StartRun.WaitFor(server, "escort: Bob, ready in area 3, is told of 1 cars on the road", 0, 60);
            // (the car's name over it comes a frame after its object: its loading level is set at the next frame's update)
            screen = TeamTests.Until(b, "frames 30", "  label name: [ffd800][Qingqiu]Ann's White Cart[-]\n");
            Assert.Contains("  label state_label: Qingqiu\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.Contains("  label name: [ffd800][Qingqiu]Ann's White Cart[-]\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.Contains("  label name: <color=#f51414>Ann</color>\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.Contains("  button monster_biaoche_jin\n", Window(screen, "Dradera3D_ui_window"));
            Assert.Contains("  button longnv_01_di\n", Window(screen, "Dradera3D_ui_window"));

            // Bob turns to the statue and strikes it (KING_STATUE_DAMAGE): its HP is pushed to the capital.
            StartRun.Send(b, "stick -1 -1 Move Joystick\nframes 10\nstick 0 0 Move Joystick\nframes 10");
            for (int i = 0; i < 6 && !StartRun.Peek(server).Contains("country: Bob strikes king Ann's statue for 1000, hp 98000"); i++)
            {
                screen = Screen(b, "click Dradera3D_ui_window/longnv_01_di\nframes 30\nkey J\nframes 30\nkey J\nframes 30\nkey J\nframes 30");
            }
            StartRun.WaitFor(server, "country: Bob strikes king Ann's statue for 1000, hp 99000, pushed to 1 roles");
            screen = Screen(b, "frames 30");
            Assert.Contains("  label heroname: [f82b2b]Ann Lv.1\n", screen);
            Assert.Matches(@"label HPnum: 9\d%\n  label zdl: \d+\n  label topBarVipRoot: V0\n", screen);

            // Then to the car, struck until it is robbed (four blows of ResCarList's 250).
            StartRun.Send(b, "stick -1 1 Move Joystick\nframes 5\nstick 0 0 Move Joystick\nframes 10");
            for (int i = 0; i < 10 && !StartRun.Peek(server).Contains("it is robbed"); i++)
            {
                screen = Screen(b, "click Dradera3D_ui_window/monster_biaoche_jin\nframes 30\nkey J\nframes 30\nkey J\nframes 30\nkey J\nframes 30");
            }
            StartRun.WaitFor(server, "escort: Bob strikes Ann's car 3001 for 250, hp 0, it is robbed, told to 2 roles");
            screen = Screen(b, "frames 30");
            Assert.Contains("  label heroname: [cedfe7][Qingqiu]Ann's White Cart\n", screen);
            Assert.Contains("  label HPnum: Dead\n", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            System.IO.File.Delete(clock);
        }
        Assert.Contains("escort: Bob strikes Ann's car 3001 for 250, hp 750, told to 2 roles\n", log);
    }

    /// <summary>
    /// A war declared in the day's last hour (the server's clock at 23:05 from the login on): the client holds the war
    /// on its declaration's day, and so does the server: the information window counts down to 23:30, when it begins.
    /// </summary>
    [Fact]
    public void AWarDeclaredInTheDaysLastHourIsPendingAndBeginsThen()
    {
        string clock = StartRun.ClockFile(23 * 3600 + 300);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null;
        try
        {
            a = StartRun.Begin();
            StartRun.Send(a, Login.Replace("ACCOUNT", "lateann") +
                FoundsLions +
                "click guild_menu_ui_window/closebtn\nframes 10\nclick main_ui_window/btn_country\nframes 60\nclick country_ui_window/information\nframes 30\n" +
                "click country_information_ui_window/xuanzhan1\nframes 30\nclick country_xinxi_ui_window/duel_btn\nframes 10\nclick error_ui_window/okBtn");
            StartRun.WaitFor(server, "country: Ann declares war on country 1, treasury 8000", 0, 180);
            string screen = Screen(a, "frames 30");
            Assert.Matches(@"label labelWarTime: War begins in 00:2\d:\d\d\n", Window(screen, "country_information_ui_window"));

            // At 23:30 the war begins: Ann is told and shown the begin window.
            StartRun.MoveClock(clock, 25 / 60.0);
            StartRun.WaitFor(server, "country: the war of country 3 on country 1 begins, told to 1 roles", 0, 30);
            TeamTests.Until(a, "frames 10", "[window] country_popup_ui_window");
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            System.IO.File.Delete(clock);
        }
    }

    /// <summary>
    /// The country war (Handlers/CountryWar.cs), the server's clock moved: Ann of Qingqiu, crowned by her guild, declares
    /// war on Jinling; at its start (the clock two hours on) she and Bob of Jinling are told: the begin window names the
    /// two countries, and its button takes each to Jinling's capital, Ann to the attackers' arrival, Bob to the
    /// defenders'; the war's help opens there by itself. The war's guard is sent to both (GUARD_SYNC); Ann strikes it
    /// (CWAR_ATTACK_GUARD) until it is taken and fights for her side; her HUD shows her kills and the war's task; its
/// return button takes her to her own capital, whose Courier leads to the main city. At its
    /// end (the clock half an hour on) each is shown the result, Ann her side's victory and the treasury won, Bob his
    /// defeat; back in the main city the war is cleared (Ann may declare again) and the information window's history
    /// lists it; its help button opens the help.
    /// </summary>
    [Fact]
    public void TwoCountriesFightTheWarToItsResultAndHistory()
    {
        string clock = StartRun.ClockFile(12 * 3600);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            StartRun.Send(a, Login.Replace("ACCOUNT", "warann") +
                FoundsLions +
                "click guild_menu_ui_window/closebtn\nframes 10");
            StartRun.WaitFor(server, "country: Ann is crowned king", 0, 180);
            b = StartRun.Begin();
            StartRun.Send(b, Login.Replace("ACCOUNT", "warbob").Replace("input_name Ann", "input_name Bob").Replace("Country_ico1", "Country_ico2") + "screen\n");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            string screen = Screen(a, "click main_ui_window/btn_country\nframes 60\nclick country_ui_window/information\nframes 30\nclick country_information_ui_window/xuanzhan1\nframes 30");
            Assert.Contains("[window] country_xinxi_ui_window\n  label name: Jinling\n", screen);
            StartRun.Send(a, "click country_xinxi_ui_window/duel_btn\nframes 10\nclick error_ui_window/okBtn");
            StartRun.WaitFor(server, "country: Ann declares war on country 1, treasury 8000");
            screen = Screen(a, "frames 30\nclick country_information_ui_window/closebtn\nclick country_ui_window/closebtn\nframes 10");
            // The declaration's push scrolls in the city (system message 208).
            Assert.Contains("[window] msgeverywhere_ui_window\n  label txt_notice: Qingqiu declares war on Jinling, at 14:00\n", screen);

            // Two hours on the war begins: both are told, and each is shown the begin window.
            StartRun.MoveClock(clock, 2);
            StartRun.WaitFor(server, "country: the war of country 3 on country 1 begins, told to 2 roles", 0, 30);
            screen = TeamTests.Until(a, "frames 10", "[window] country_popup_ui_window");
            Assert.Contains("[window] country_popup_ui_window\n  label name: Qingqiu\n  label labelMy: Mine\n  label name: Jinling\n", screen);
            Assert.Contains("  button btnBgein\n  label label: To the war\n  button btn_close\n", Window(screen, "country_popup_ui_window"));
            screen = TeamTests.Until(b, "frames 10", "[window] country_popup_ui_window");
            Assert.Contains("[window] country_popup_ui_window\n  label name: Qingqiu\n  label name: Jinling\n  label labelMy: Mine\n", screen);

            // Its button: Ann to Jinling's capital at the attackers' arrival, Bob at the defenders'; the guard is sent to
            // each as it is ready there, and the war's help opens by itself.
            int at = StartRun.Peek(server).Length;
            StartRun.Send(a, "click country_popup_ui_window/btnBgein\nframes 10");
            StartRun.UntilServer(a, server, "country: the guards of area 1 (1: hp 3000, side 2) synced to 1 roles", at);
            Assert.Contains("portal: Ann enters area 1 at 153.63,40.1,152.51\n", StartRun.Peek(server));
            at = StartRun.Peek(server).Length;
            StartRun.Send(b, "click country_popup_ui_window/btnBgein\nframes 10");
            StartRun.UntilServer(b, server, "country: the guards of area 1 (1: hp 3000, side 2) synced to 1 roles", at);
            Assert.Contains("portal: Bob enters area 1 at 29.18,43.32,26.24\n", StartRun.Peek(server));
            screen = Screen(a, "frames 30");
            Assert.Contains("[window] assist_ui_window\n  label label_describe0: The war lasts 30 minutes from its start.\n", screen);
            Assert.Contains("  button closebtn\n", Window(screen, "assist_ui_window"));
            Assert.Contains("  label state_label: Jinling\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.Contains("  label killed_txt: 0\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.Contains("  label label_content: [fabb25][fabb25][War] Fight in the war\n  label task_label: [e0f1ff]Kill or fall once in the war\n", screen);
            Assert.Contains("  button cwar_guard\n", Window(screen, "Dradera3D_ui_window"));

            // Ann strikes the guard (three blows of its row's 1000): at 0 it is taken, synced to both at full hp on her side.
            Screen(a, "click assist_ui_window/closebtn\nframes 10");
            for (int i = 0; i < 8 && !StartRun.Peek(server).Contains("country: Ann strikes guard 1 for 1000, hp 3000, side 1"); i++)
            {
                screen = Screen(a, "click Dradera3D_ui_window/cwar_guard\nframes 30\nkey J\nframes 30\nkey J\nframes 30\nkey J\nframes 30");
            }
            StartRun.WaitFor(server, "country: Ann strikes guard 1 for 1000, hp 2000, side 2\n");
            StartRun.WaitFor(server, "country: the guards of area 1 (1: hp 3000, side 1) synced to 2 roles");
            Assert.Contains("  label heroname: [f82b2b]Gate Guard\n  label monster_lv_label: Lv.100\n", screen);
            // Her area's heartbeat, asking as one at war, is told the capital is.
            StartRun.UntilServer(a, server, "country: Ann's heartbeat in the war, at war");

            // Ann walks toward Bob's safe area and stops short of it; Bob, its tip closed, walks out of it to her (its
            // leaving tip stops him). Her blows on him fell him: a kill for her, a death for him, each told.
            Screen(a, "stick -1 -1 Move Joystick\nframes 640\nstick 0 0 Move Joystick");
            Screen(b, "click assist_ui_window/closebtn\nframes 10\nclick tips_ui_window/bg_blk\nframes 10\nstick 1 1 Move Joystick\nframes 170\nstick 0 0 Move Joystick");
            StartRun.Send(a, "stick -1 -1 Move Joystick\nframes 45\nstick 0 0 Move Joystick\nframes 5");
            for (int i = 0; i < 6 && !StartRun.Peek(server).Contains("country: Ann kills Bob"); i++)
            {
                Screen(a, "click Dradera3D_ui_window/Bob\nframes 30\nkey J\nframes 30\nkey J\nframes 30");
            }
            StartRun.WaitFor(server, "country: Ann kills Bob in the war, kills 1, deaths 0\n");
            screen = TeamTests.Until(a, "frames 10", "  label killed_txt: 1\n");
            Assert.DoesNotContain("Kill or fall once in the war", screen);
            screen = TeamTests.Until(b, "frames 10", "[window] country_resurgence_ui_window");
            Assert.DoesNotContain("Kill or fall once in the war", screen);

            // Ann touches the HUD's return button: its prepare done, she goes through her own capital's portal to Qingqiu;
            // there its Courier takes her to the main city before the war's end.
            at = StartRun.Peek(server).Length;
            StartRun.Send(a, "press juxianzhuang_ui_window/huicheng\nrelease juxianzhuang_ui_window/huicheng\nframes 10");
            StartRun.UntilServer(a, server, "portal: Ann enters area 3", at);
            Assert.Contains("area: input 12 of Ann in area 1", StartRun.Peek(server).Substring(at));
            screen = TeamTests.Until(a, "frames 10", "  button 1063\n");
            Assert.Contains("  label state_label: Qingqiu\n", Window(screen, "juxianzhuang_ui_window"));
            StartRun.Send(a, "click Dradera3D_ui_window/1063\nframes 90\nclick transfer_npc_ui_window/btn_go3\nframes 10");
            StartRun.UntilServer(a, server, "city: Ann enters", at);

            // Half an hour on the war ends, won by the attackers: the result windows, Ann's in the main city with her kill.
            StartRun.MoveClock(clock, 0.5);
            StartRun.WaitFor(server, "country: the war of country 3 on country 1 ends, won by the attackers, 2000 of the treasury to the winner, told to 2 roles", 0, 30);
            screen = TeamTests.Until(a, "frames 10", "[window] country_jiesuan_ui_window");
            Assert.Contains("  label state_label: the main city\n", Window(screen, "juxianzhuang_ui_window"));
            Assert.Contains("[window] country_jiesuan_ui_window\n  label label_top_title: Country War Result\n  label label_title: Victory\n"
                + "  label label_countryname: Qingqiu\n  label label_countryname: Jinling\n  label label_describe: The enemy's capital is taken\n"
                + "  label label_country_kill_num: 1\n  label label_country_award_num: 2000\n  label label_title: Fight in the war\n", screen);
            Assert.Contains("  label label_title: Victory's reward\n  button item0\n  label num: 200\n  label label_finished: Earned\n", Window(screen, "country_jiesuan_ui_window"));
            // Behind its banner, the killers of each side: Ann's one kill.
            screen = Screen(a, "click country_jiesuan_ui_window/bg2\nframes 30");
            Assert.Contains("  label killnum: 1\n", Window(screen, "country_jiesuan_ui_window"));
            screen = TeamTests.Until(b, "frames 10", "[window] country_jiesuan_ui_window");
            Assert.Contains("  label label_title: Defeat\n  label label_countryname: Jinling\n  label label_countryname: Qingqiu\n"
                + "  label label_describe: Our capital is taken\n", Window(screen, "country_jiesuan_ui_window"));

            // Back in the main city, Ann finds the war cleared and kept in the history.
            screen = Screen(a, "click main_ui_window/btn_country\nframes 60\nclick country_ui_window/information\nframes 30\nclick country_information_ui_window/btnhistory\nframes 30");
            Assert.Matches(@"\[window\] country_history_ui_window\n  button bg1\n  button Item\n  label labelTime: \d+/\d+\n  label labelTime: Attack\n"
                + @"  label name1: Qingqiu\n  label name1: Jinling\n  button closebtn\n", screen);
            screen = Screen(a, "click country_history_ui_window/closebtn\nframes 10\nclick country_information_ui_window/btnhelp\nframes 30");
            Assert.Contains("[window] assist_ui_window\n  label label_describe0: The war lasts 30 minutes from its start.\n", screen);
            StartRun.Send(a, "click assist_ui_window/closebtn\nframes 10\nclick country_information_ui_window/xuanzhan1\nframes 30\nclick country_xinxi_ui_window/duel_btn\nframes 10\nclick error_ui_window/okBtn");
            StartRun.WaitFor(server, "country: Ann declares war on country 1, treasury 8000", StartRun.Peek(server).IndexOf("ends, won by"));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            System.IO.File.Delete(clock);
        }
    }
}
