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

        // The result: the killer and the ranking (Bo first); the first's 500 coins are in the bag.
        string result = Window(screens[2], "worldBossVictory_ui_window");
        Assert.Contains("  label name: Bo\n  label name: Bo\n  label harm: ", result);
        Assert.Contains("  label num_label: 1500\n", Window(screens[3], "worldbossWait_ui_window"));
        Assert.Equal("", Window(screens[3], "worldBossVictory_ui_window"));

        // Back in the waiting area, its window shows the fight's ranking from the server (Bo first).
        string wait = Window(screens[3], "worldbossWait_ui_window");
        Assert.Contains("  label name: Bo\n  label harm: ", wait);
    }
}
