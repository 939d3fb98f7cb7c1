using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// Sound and settings against the game-server stand-in, played by touch in the start: a new account logs in (the
/// login screen starts the music, BGM_UIScene, which plays on into the main city), the main city's head icon
/// (ico_head) opens the portrait window and its btn_set the settings window (set_ui_window), whose buttons click
/// with the UI sound; musicBtn stops the music, a second touch starts it again and a third stops it; voiceBtn
/// turns the sounds off, so the next button is silent. A second start on the same data folder keeps the choice:
/// it logs in to the main city and opens the settings window without music or a button sound; its btn_out closes
/// it, and the portrait window's btn_VIP opens the VIP window, its btn_kasi moves the role. What plays is read
/// from the engine stand-in's audio log ("audio: play NAME", "audio: stop NAME").
/// </summary>
[Collection("Engine")]
public class SettingsTests
{
    const string First =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName setter\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Melody\nclick btn_enter\nframes 600\n" +
        "click ico_head\nframes 10\nclick myid_ui_window/btn_set\nframes 10\nscreen\n" +
        "click set_ui_window/musicBtn\nclick set_ui_window/musicBtn\nclick set_ui_window/musicBtn\n" +
        "click set_ui_window/voiceBtn\nclick set_ui_window/closebtn\nframes 10\n";

    const string Second =
        "frames 3\nframes 30\n" +
        "type UserName setter\nclick loginBtn\nframes 200\nclick btn_enter\nframes 600\n" +
        "click ico_head\nframes 10\nclick myid_ui_window/btn_set\nframes 10\nscreen\n" +
        "click set_ui_window/btn_out\nframes 10\nclick myid_ui_window/btn_VIP\nframes 10\nscreen\n" +
        "click vip_ui_window/btn_close\nframes 10\nclick myid_ui_window/btn_kasi\nframes 10\nscreen\n";

    /// <summary>The output between the echo of the command line COMMAND (its Nth) and the next command.</summary>
    static string After(string output, string command, int n = 1)
    {
        int at = -1;
        for (int i = 0; i < n; i++)
        {
            at = output.IndexOf("> " + command + "\n", at + 1, StringComparison.Ordinal);
            Assert.True(at >= 0, "no '" + command + "' #" + n + "\n" + output);
        }
        int start = at + command.Length + 3;
        int end = output.IndexOf("\n> ", start, StringComparison.Ordinal);
        return end < 0 ? output.Substring(start) : output.Substring(start, end + 1 - start);
    }

    [Fact]
    public void MusicAndSoundsTurnedOffInTheSettingsWindowStayOffOnTheNextStart()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string data = StartRun.CopyData();
        string first;
        string second;
        try
        {
            first = StartRun.Run(First, data).Replace("\r", "");
            second = StartRun.Run(Second, data).Replace("\r", "");
        }
        finally
        {
            StartRun.Stop(server);
        }

        // The login screen starts the music; it plays on through the main city (the same track) until turned off.
        Assert.Contains("[Log] audio: play BGM_UIScene (loop)\n", After(first, "frames 30"));
        Assert.DoesNotContain("audio: stop", first.Substring(0, first.IndexOf("> click set_ui_window/musicBtn", StringComparison.Ordinal)));
        Assert.Contains("[window] set_ui_window\n", first);
        Assert.Contains("[Log] audio: play click_on_the\n", After(first, "click myid_ui_window/btn_set"));

        // Off, on again, off again.
        Assert.Contains("[Log] audio: stop BGM_UIScene\n", After(first, "click set_ui_window/musicBtn", 1));
        Assert.Contains("[Log] audio: play BGM_UIScene (loop)\n", After(first, "click set_ui_window/musicBtn", 2));
        Assert.Contains("[Log] audio: stop BGM_UIScene\n", After(first, "click set_ui_window/musicBtn", 3));

        // Sounds off: the button after it is silent.
        Assert.DoesNotContain("audio: play", After(first, "click set_ui_window/closebtn"));

        // The second start keeps both off: no music on login or in the city, no button sound in the settings window.
        Assert.Contains("[window] set_ui_window\n", second);
        Assert.DoesNotContain("audio: play", second);

        // The settings window's btn_out closes it; the portrait window's btn_VIP opens the VIP window, and its btn_kasi
        // takes the role out of a stuck spot to the main city's origin.
        string vip = After(second, "screen", 2);
        Assert.DoesNotContain("[window] set_ui_window\n", vip);
        Assert.Contains("[window] vip_ui_window\n  label label_winTitle: VIP\n  label label_viplevel: VIP level v0\n", vip);
        Assert.Contains("  label coordinates: (47,58)\n", vip);
        Assert.Contains("  label coordinates: (0,0)\n", After(second, "screen", 3));
    }
}
