using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The world boss against the game-server stand-in (its own process), played by touch in the start (its own
/// process), with the server's clock set into the boss's daily hours (20:00 for 30 minutes, UTC): a new account
/// logs in and enters the main city, whose login INFO (SCWorldBossInfoRsp) says the boss is on, so the world
/// boss's invitation (invitefight_ui_window) shows; accepting it goes to the boss's scene and enters its fight on
/// the server (WORLDBOSS_ENTERORLEAVE). The results are read from the start's screen output and the server's log.
/// </summary>
[Collection("Engine")]
public class BossTests
{
    const string Commands =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName bosser\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Bo\nclick btn_enter\nframes 450\nscreen\n" +
        "click invitefight_ui_window/okBtn\nframes 200\nscreen\n";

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
        Assert.True(screens.Length == 3, "screens: " + (screens.Length - 1) + "\n" + output);

        // The login INFO says the boss is on: its invitation shows in the main city.
        Assert.Contains("  label content: The world boss has appeared! Go and fight it?\n", Window(screens[1], "invitefight_ui_window"));

        // Accepting enters the boss's fight on the server.
        Assert.Contains("worldboss: Bo entered, boss hp 20000/20000", log);
        Assert.Equal("", Window(screens[2], "invitefight_ui_window"));
    }
}
