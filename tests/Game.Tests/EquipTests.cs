using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The equipment part's jobs against the game-server stand-in (its own process), each played by touch in the
/// start (its own process) from the login chain on; the results are read from the start's screen output and
/// the server's log.
/// </summary>
[Collection("Engine")]
public class EquipTests
{
    /// <summary>A new account logs in and creates the role Ann; the main city opens.</summary>
    static string Login(string account)
    {
        return "frames 3\nframes 200\nkey Space\nframes 30\n" +
            "type UserName " + account + "\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
            "click item2\ntype input_name Ann\nclick btn_enter\nframes 600\n";
    }

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>
    /// Runs the commands after the login chain with the server (after a second start's login when again is
    /// set: the first start only creates the role); gives the screens and the server's log.
    /// </summary>
    static string[] Play(string account, string commands, int screens, out string log, bool again = false)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            string data = StartRun.CopyData();
            output = again
                ? StartRun.Run(Login(account), data) + StartRun.Run("frames 30\nclick loginBtn\nframes 100\nclick btn_enter\nframes 300\n" + commands, data)
                : StartRun.Run(Login(account) + commands, data);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] parts = output.Replace("\r", "").Split("> screen\n");
        Assert.True(parts.Length == screens + 1, "screens: " + (parts.Length - 1) + "\n" + output);
        return parts;
    }

    [Fact]
    public void AnAwardPackIsOpenedFromTheBagAndItsContentsArrive()
    {
        // A role logging in again gets the server's timed Starter Pack: the bag lists it first, its window
        // shows the time left and the contents; opening it (CSpackOpenReq with its get time) takes it from the
        // bag and brings 3 ore and 200 coins.
        string log;
        string[] screens = Play("packer",
            "click beibao\nframes 30\nscreen\n" +
            "click weapon_main_ui_window/packItem_0\nframes 30\nscreen\n" +
            "click pricebag_ui_window/okbtn\nframes 100\nscreen\n", 3, out log, true);
        string bag = Window(screens[1], "weapon_main_ui_window");
        Assert.Contains("  button packItem_0\n  label num: 1\n  button packItem_1\n  label num: 1\n  button packItem_2\n  label num: 7\n" +
            "  button packItem_3\n  label num: 5\n  button back_btn\n", bag);
        Assert.Contains("  label num_label: 1000\n", bag);

        string pack = Window(screens[2], "pricebag_ui_window");
        Assert.Contains("  label title2: Starter Pack\n", pack);
        Assert.Contains("  label title3: 6天23小时\n", pack);
        Assert.Contains("  label name: [ffffff]Iron Ore\n  label num: [4be432]X3\n", pack);
        Assert.Contains("  label name: [ffffff]Coins\n  label num: [4be432]X200\n", pack);

        bag = Window(screens[3], "weapon_main_ui_window");
        Assert.Equal("", Window(screens[3], "pricebag_ui_window"));
        Assert.Contains("  button packItem_0\n  label num: 1\n  button packItem_1\n  label num: 7\n  button packItem_2\n  label num: 8\n  button back_btn\n", bag);
        Assert.Contains("  label num_label: 1200\n", bag);
        Assert.Matches("pack: Ann opened 700001 got at \\d+, coins 1200", log);
    }
}
