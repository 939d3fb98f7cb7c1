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

    /// <summary>Runs the login chain of a new account, then the commands, with the server; gives the screens and the server's log.</summary>
    static string[] Play(string account, string role, string commands, int screens, out string log)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            output = StartRun.Run(string.Format(Login, account, role) + commands, StartRun.CopyData());
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] parts = output.Replace("\r", "").Split("> screen\n");
        Assert.True(parts.Length == screens + 1, "screens: " + (parts.Length - 1) + "\n" + output);
        return parts;
    }

    /// <summary>
    /// The daily window (ico_actenter) lists the money activities with the runs used today (DAY_ACTIVE_INFO);
    /// its go button opens the money activities' window (the runs left from ACTIVITY_GET_CD_TIME). The gold
    /// trial's sweep (saoDang) offers its 2 runs left at no cost; sweeping (CSActivitySweepReq) brings 2 runs'
    /// coins (600: 1000 to 1600) and the result window; with no runs left, a second sweep is refused by the window
    /// itself and never reaches the server.
    /// </summary>
    [Fact]
    public void AMoneyActivityIsSweptForItsRunsLeftThenHasNoneLeft()
    {
        string log;
        string[] s = Play("sweeper", "Wes",
            "click ico_actenter\nframes 60\nscreen\n" +
            "click daily_ui_window/item1/btn_goahead\nframes 60\nclick money_main_ui_window/btn_gold/saoDang\nframes 30\nscreen\n" +
            "click money_saodang_ui_window/ok_btn\nframes 90\nscreen\n" +
            "click saodang_victory_ui_window/ok_btn\nframes 30\nclick money_main_ui_window/btn_gold/saoDang\nframes 30\nscreen\n", 4, out log);

        Assert.Contains("  label label: Money Trials\n  label label: Coins, herbs and ore\n  label num: Runs 0/6\n", Window(s[1], "daily_ui_window"));

        Assert.Contains("  button btn_gold\n  label label_title_left: Gold Trial\n  label tipDesc: [d1ddec]Defeat the gold bearers for coins\n", Window(s[2], "money_main_ui_window"));
        Assert.Contains("  label txt_saodang_type: Gold Trial LV.1\n  button mapList\n  label txt_saodang_times: 2 times\n  label txt_saodang_cost: X0\n", Window(s[2], "money_saodang_ui_window"));

        Assert.Contains("  label num: x600\n", Window(s[3], "saodang_victory_ui_window"));
        Assert.Contains("  label num_label: 1600\n", Window(s[3], "money_main_ui_window"));

        Assert.Equal("", Window(s[4], "money_saodang_ui_window"));
        Assert.Contains("  label content: No runs left today\n", Window(s[4], "err_tips_ui_window"));
        Assert.Contains("sweep: Wes swept 2 runs of 10101 for 0 diamonds, 600 of 100000, coins 1600", log);
        Assert.DoesNotContain("no runs of", log);
    }
}
