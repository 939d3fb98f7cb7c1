using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The main city against the game-server stand-in, with two starts at once, each logging a new account in and
/// creating its role by device commands: role A enters the city and stands there with its own character (its name
/// label over it), beside the city's NPC; role B enters after it: the server lists A to B (SCActivityViewEnter) and tells A of B
/// (SCActivityViewEnterNotify), so each sees the other's character (its name label, red for another country); B walks
/// with the move joystick (device command stick), its moves reach the server (CSActivityViewMove) and are sent on to A;
/// B rides its mount, and A is told (SC_LOGIC_CMD_MOUNT_CHANGE).
/// </summary>
[Collection("Engine")]
public class CityTests
{
    static string Login(string account, string role)
    {
        return "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName " + account + "\nclick loginBtn\nframes 200\n"
            + "click btn_enter\nframes 300\nclick item2\ntype input_name " + role + "\nclick btn_enter\nframes 600\nscreen\n";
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

    /// <summary>Another player's name label (red when of another country).</summary>
    static string NameLabel(string name)
    {
        return @"  label name: (<color=#ff3a3a>)?" + name + @"(</color>)?\n";
    }

    /// <summary>The screen after 30 frames, again until it matches pattern (at most ten times).</summary>
    static string ScreenUntil(Process p, string pattern)
    {
        string screen = "";
        for (int i = 0; i < 10 && !System.Text.RegularExpressions.Regex.IsMatch(screen, pattern); i++)
        {
            screen = Screen(p, "frames 30");
        }
        return screen;
    }

    [Fact]
    public void ARoleSeesAnotherEnterTheCityAndItsJoystickMovesReachTheServerAndThem()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log = "";
        try
        {
            a = StartRun.Begin();
            StartRun.Send(a, Login("cityann", "Ann"));
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            StartRun.WaitFor(server, "city: Ann enters, sees 0 roles");

            // A's own character stands in the city, its name over it.
            string screen = Screen(a, "frames 10");
            Assert.Contains("  label name: Ann\n", screen);
            // The city's NPC (its table row) stands there too, its name in the NPCs' colour.
            Assert.Contains("  label name: <color=#48b4f2>Elder</color>\n", screen);

            // B comes in: the server lists A to B and tells A of B, whose name label then shows in A's city.
            b = StartRun.Begin();
            StartRun.Send(b, Login("citybob", "Bob"));
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            StartRun.WaitFor(server, "city: Bob enters, sees 1 roles");
            Assert.Matches(NameLabel("Bob"), ScreenUntil(a, NameLabel("Bob")));
            Assert.Matches(NameLabel("Ann"), ScreenUntil(b, NameLabel("Ann")));

            // B closes the activities' pop-up of its first entry and pushes the move joystick for over two seconds: it walks, and its position goes to the server, which sends it on to A.
            // Its sync runs every 2 s: of the two after the push, the second comes from away (the first may not).
            int from = StartRun.Peek(server).Length;
            string walked = Screen(b, "click act_pop_ui_window/close_btn\nframes 10\nstick 0.6 0.8 Move Joystick\nframes 80\nstick 0 0 Move Joystick\nframes 70");
            // The city's mini map is open; the joystick is there after the pop-up closed.
            Assert.Contains("[window] country_map_render_texture_ui_window\n", walked);
            Assert.DoesNotContain("! no active object Move Joystick", StartRun.Peek(b));
            StartRun.WaitFor(server, "city: Bob moves to", StartRun.WaitFor(server, "city: Bob moves to", from));

            // B activates its Swift Horse, makes it its favourite and rides it: A sees B on it (SC_LOGIC_CMD_MOUNT_CHANGE).
            int seen = StartRun.Peek(a).Length;
            Screen(b, "click main_ui_window/btn_mount\nframes 20\nclick zuoqi_main_ui_window/btn_equip\nframes 20\n" +
                "click zuoqi_main_ui_window/btn_sheweipianhao\nframes 20\nclick zuoqi_main_ui_window/back_btn/back_btn\nframes 10\n" +
                "click juxianzhuang_ui_window/mount_btn\nframes 120");
            StartRun.WaitFor(server, "mount: Bob rides 2001, seen by 1 roles");
            string rode = Screen(a, "frames 30");
            // A's city takes B's mount (HandleMountSelectChange: B's mount built under him), his name still over him.
            Assert.Matches(NameLabel("Bob"), rode);
            Assert.DoesNotContain("Exception", StartRun.Peek(a).Substring(seen));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
        }
        // A move away from the born point (47.26, 47.92, 58.76), which the position sync also sends standing still.
        Assert.Matches(@"city: Bob moves to \((?!4725,4792,5876\))-?\d+,-?\d+,-?\d+\), sent to 1 roles", log);
    }
    /// <summary>
    /// The main window's own buttons: the task list folds (closeTaskBtn) and opens again (openTaskBtn); the voice
    /// channel list (hostBtn) closes (closeChannelBtn) and gives the task list back; the settings button
    /// (menuBtn_set) opens the role's portrait window; the layout switch (state_switch) has no fight layout in the
    /// main city (a tip). The country button (btn_countryBorder) takes the role into its capital (the server's clock at
    /// 20:40, in the area boss's hour), where the areas' auto fight (Autobtn_wild) finds the boss, walks to it and
    /// strikes it (AREA_CMD_BOSS_ADD_DAMAGE) until touched again; the switches change the fight layout (the auto fight,
    /// the medicine) for the leisure one and back.
    /// </summary>
    [Fact]
    public void TheMainWindowsButtonsFoldItsListsAndSwitchItsLayoutInTheCapital()
    {
        string clock = StartRun.ClockFile(20 * 3600 + 2400);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null;
        try
        {
            a = StartRun.Begin();
            TeamTests.LogIn(a, "hudann", "Ann", 1);
            // The task list is built a while after the city shows (DelayShowTaskScrollView); a build still pending
            // when the list is folded opens it again, so the fold waits for the list as a player does.
            TeamTests.Until(a, "frames 1", "button taskitem");
            string screen = TeamTests.Until(a, "click closeTaskBtn", "button openTaskBtn");
            Assert.DoesNotContain("button taskitem", screen);
            screen = TeamTests.Until(a, "click openTaskBtn", "button taskitem");
            Assert.Contains("  button closeTaskBtn\n", screen);
            screen = TeamTests.Until(a, "click hostBtn", "button closeChannelBtn");
            Assert.DoesNotContain("button taskitem", screen);
            screen = TeamTests.Until(a, "click closeChannelBtn", "button taskitem");
            Assert.DoesNotContain("button closeChannelBtn", screen);
            screen = TeamTests.Until(a, "click menuBtn_set", "[window] myid_ui_window");
            Assert.Contains("[window] myid_ui_window\n  label lv_label: 1\n  label playerNameLabel: Ann\n", screen);
            TeamTests.Until(a, "click myid_ui_window/btn_close\nclick state_switch", "label txt_info: No fight layout here");

            // Into the capital: the fight layout, then the leisure one (state_switch1) and back (state_switch).
            screen = TeamTests.Until(a, "click btn_countryBorder", "label state_label: Qingqiu");
            StartRun.WaitFor(server, "portal: Ann enters area ");
            screen = TeamTests.Until(a, "frames 10", "button Autobtn_wild");
            Assert.Contains("  button state_switch1\n", screen);
            Assert.Contains("  button medicine\n", screen);
            // Stepped back out of reach of the boss (at 0,0,2), the auto fight finds it (the target's bar), walks to it
            // and strikes it; touched again, it stops.
            int fought = StartRun.Peek(server).Length;
            StartRun.Send(a, "stick 0 -1 Move Joystick\nframes 40\nstick 0 0 Move Joystick\nframes 10\nclick Autobtn_wild");
            StartRun.UntilServer(a, server, "areaboss: Ann did ", fought);
            Assert.Contains("  label heroname: [cedfe7]Mountain Lord\n", Screen(a, "frames 1"));
            StartRun.Send(a, "click Autobtn_wild\nframes 10");
            screen = TeamTests.Until(a, "click state_switch1", "button state_switch\n");
            Assert.DoesNotContain("button Autobtn_wild", screen);
            Assert.DoesNotContain("button medicine", screen);
            screen = TeamTests.Until(a, "click state_switch", "button state_switch1\n");
            Assert.Contains("  button Autobtn_wild\n", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            System.IO.File.Delete(clock);
        }
    }
}
