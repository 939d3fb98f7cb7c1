using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The world boss against the game-server stand-in (its own process), played by touch in the start (its own
/// process), with the server's clock set into the boss's daily hours (20:00 for 30 minutes, UTC): a new account
/// logs in and enters the main city, whose login INFO (SCWorldBossInfoRsp) says the boss is on, so the world
/// boss's invitation (invitefight_ui_window) shows; accepting it goes to the boss's scene (Map/worldBossTest) and
/// enters its fight on the server (WORLDBOSS_ENTERORLEAVE), whose portal takes the role from the waiting area to
/// the boss; the role's blows are reported (WORLDBOSS_DAMAGE) and ranked by the server; the killing blow ends the
/// fight (WORLDBOSS_END): the result window (worldBossVictory_ui_window) shows the killer and the ranking, and the
/// first of the ranking gets its coins (BAG_CHANGE_PUSH). The results are read from the start's screen output and
/// the server's log.
/// </summary>
[Collection("Engine")]
public class BossTests
{
    const string Commands =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName bosser\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Bo\nclick btn_enter\nframes 450\nscreen\n" +
        "click invitefight_ui_window/okBtn\nframes 500\nscreen\n" +
        "click worldBossVictory_ui_window/btnBgein\nframes 30\nscreen\n";

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    [Fact]
    public void TheWorldBossInvitesWhileItIsOnAndItsFightIsEntered()
    {
        // The server's clock: five minutes into today's world boss.
        double second = DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 86400;
        double hours = ((20 * 3600 + 300 - second) % 86400 + 86400) % 86400 / 3600.0;
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, hours.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        string log;
        try
        {
            output = StartRun.Run(Commands, StartRun.CopyData());
        }
        finally
        {
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        string[] screens = output.Replace("\r", "").Split("> screen\n");
        Assert.True(screens.Length == 4, "screens: " + (screens.Length - 1) + "\n" + output);

        // The login INFO says the boss is on: its invitation shows in the main city.
        Assert.Contains("  label content: The world boss has appeared! Go and fight it?\n", Window(screens[1], "invitefight_ui_window"));

        // Accepting enters the boss's fight on the server.
        Assert.Contains("worldboss: Bo entered, boss hp 10000/10000", log);
        Assert.Equal("", Window(screens[2], "invitefight_ui_window"));

        // Its blows are reported and ranked until the boss's HP is gone; the killing blow ends the fight.
        Assert.Matches(@"worldboss: Bo did \d+, boss hp \d+, rank 1", log);
        Assert.Contains(", boss hp 0, rank 1", log);
        Assert.Contains("worldboss: killed by Bo, first Bo", log);

        // The result: the killer and the ranking (Bo first, with all of the boss's HP as its share); the first's
        // 500 coins are in the bag.
        string result = Window(screens[2], "worldBossVictory_ui_window");
        Assert.Contains("  label name: Bo\n  label name: Bo\n  label harm: 100%\n", result);
        Assert.Contains("  label num_label: 1500\n", Window(screens[3], "worldbossWait_ui_window"));
        Assert.Equal("", Window(screens[3], "worldBossVictory_ui_window"));

        // Back in the waiting area, its window shows the fight's ranking from the server (Bo first).
        string wait = Window(screens[3], "worldbossWait_ui_window");
        Assert.Contains("  label name: Bo\n  label harm: 100%\n", wait);
    }

    /// <summary>
    /// The capital's area boss (Handlers/AreaBoss.cs) with the server's clock in its hours: Ann and Bob take the
    /// Courier to their capital, whose enter reply shows the boss to both; Bob selects it, Ann's blows are reported
    /// (AREA_CMD_BOSS_ADD_DAMAGE) and the server pushes its HP to both (BOSS_HP_SYNCHP) until it falls on both
    /// clients. Bob, back in the capital afterwards, finds no boss up.
    /// </summary>
    [Fact]
    public void TheAreaBossTakesDamageAndItsHpIsPushedToTheArea()
    {
        double second = DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 86400;
        double hours = ((20 * 3600 + 300 - second) % 86400 + 86400) % 86400 / 3600.0;
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, hours.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log;
        const string ToCapital = "click Dradera3D_ui_window/6\nframes 90\nclick transfer_npc_ui_window/btn_go1\nframes 300";
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            foreach (Process p in new[] { a, b })
            {
                string role = p == a ? "Ann" : "Bob";
                TeamTests.Until(p, "frames 3\nframes 200\nkey Space", "button loginBtn");
                TeamTests.Until(p, "type UserName area" + role + "\nclick loginBtn", "label name: S1");
                if (!StartRun.Peek(p).Contains("[Time] Thread Load Table"))
                {
                    TeamTests.Until(p, "frames 1", "[Time] Thread Load Table");
                }
                TeamTests.Until(p, "click btn_enter", "[window] hero_creat_ui_window");
                // Both of one country, so that both go to its capital.
                TeamTests.Until(p, "click item2\nclick Country_ico1\ntype input_name " + role + "\nclick btn_enter", "label playerNameLabel: " + role);
            }
            TeamTests.Until(a, ToCapital, "label name: [ffd800]Mountain Lord[-]");
            string screen = TeamTests.Until(b, ToCapital + "\nclick Dradera3D_ui_window/bandit\nframes 10", "label HPnum: 100%");
            Assert.Contains("  label heroname: [cedfe7]Mountain Lord\n", screen);
            for (int i = 0; i < 12 && !StartRun.Peek(server).Contains(", it falls\n"); i++)
            {
                TeamTests.Screen(a, "key J\nframes 30");
            }
            StartRun.WaitFor(server, ", it falls\n");
            // Bob's client takes the pushed HP: the boss falls there too and its name goes.
            for (int i = 0; i < 15 && screen.Contains("label name: [ffd800]Mountain Lord[-]"); i++)
            {
                screen = TeamTests.Screen(b, "frames 30");
            }
            Assert.DoesNotContain("label name: [ffd800]Mountain Lord[-]", screen);

            // Fallen, the boss is not up: Bob, back in the capital, finds none.
            TeamTests.Until(b, "click Dradera3D_ui_window/1063\nframes 90\nclick transfer_npc_ui_window/btn_go3\nframes 300", "label name: <color=#48b4f2>Elder</color>");
            screen = TeamTests.Until(b, ToCapital, "[window] Dradera3D_ui_window\n  button 1063\n");
            StartRun.WaitFor(server, "areaboss: area 3 has no boss up\n");
            Assert.DoesNotContain("Mountain Lord", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        Assert.Contains("areaboss: area 3 shows its boss, hp 3000/3000\n", log);
        Assert.Matches(@"areaboss: Ann did \d+, boss hp \d+\n", log);
        Assert.Contains("areaboss: area 3 has no boss up\n", log);
    }
}
