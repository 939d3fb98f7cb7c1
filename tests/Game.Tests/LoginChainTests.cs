using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The login chain as a player runs it: the game-server stand-in and the start are processes of their own,
/// the start takes device commands. A first start skips the cut scene, signs in a new guest, picks the
/// server from the server list, enters it, has an empty name refused, creates the role "Carol" and enters
/// the main city; a second start on the same data folder reads the user agreement's pages from the login window,
/// closes the server notice that popped up and opens it again (gongGaoBtn), then goes straight back into the main city
/// with the role.
/// </summary>
[Collection("Engine")]
public class LoginChainTests
{
    const string FirstStart =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName carol\nclick loginBtn\nframes 100\nscreen\n" +
        "click btn_change\nframes 50\nclick ServerListItem_1\nframes 20\n" +
        "click btn_enter\nframes 150\nclick btn_enter\nframes 50\nscreen\n" +
        "click okBtn\nclick item2\ntype input_name Carol\nclick btn_enter\n" + StartRun.BackInTheCity + "screen\n";

    const string SecondStart = "frames 30\nclick loginBtn\nframes 100\nclick agreemLabel\nframes 30\nscreen\n" +
        "click user_agreement_ui_window/btnNext\nframes 10\nscreen\nclick user_agreement_ui_window/btnOK\nframes 10\n" +
        "click login_notice_ui_window/btn_sure\nframes 10\nscreen\nclick gongGaoBtn\nframes 30\nscreen\n" +
        "click btn_enter\n" + StartRun.BackInTheCity + "screen\n";

    /// <summary>The text the n-th `screen` command printed (n from 0).</summary>
    static string Screen(string output, int n)
    {
        string[] parts = output.Split("> screen\n");
        Assert.True(parts.Length > n + 1, "no screen " + n + " in:\n" + output);
        string part = parts[n + 1];
        int end = part.IndexOf("\n> ", StringComparison.Ordinal);
        return end >= 0 ? part.Substring(0, end) : part;
    }

    [Fact]
    public void NewGuestCreatesItsRoleAndComesBackIntoTheMainCity()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        string first, second, log, kicked, back;
        try
        {
            string data = StartRun.CopyData();
            // The main city is entered once the server has answered and the load thread has read the tables (real
            // time): waited for by the game's log of its loading (StartRun.BackInTheCity), not counted in frames.
            // The first start stays in the city while the second logs the account in again: the first is kicked off
            // (KICKOFF), told why, and its okBtn takes it back to the login window.
            Process kept = StartRun.Begin(data);
            StartRun.Send(kept, FirstStart.Substring(0, FirstStart.IndexOf(StartRun.BackInTheCity)));
            StartRun.UntilServer(kept, kept, "[DataEye] login ELE_MainCityLoading");
            StartRun.Send(kept, "frames 100\nscreen");
            second = StartRun.RunUntil(SecondStart, data);
            kicked = TeamTests.Until(kept, "frames 10", "label content: Your account has logged in elsewhere");
            back = TeamTests.Until(kept, "click error_ui_window/okBtn", "[window] login_ui_window");
            first = StartRun.Stop(kept);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        Assert.Contains("[window] error_ui_window", kicked);
        Assert.DoesNotContain("[window] juxianzhuang_ui_window", back);

        Assert.Contains("label name: S1", Screen(first, 0));
        Assert.Contains("label agreemLabel: I agree to the user terms", Screen(first, 0));
        // The notices from the notice address (setting 9, the stand-in's update-http/): the login's public notice,
        // and the server notices that pop up once on the server page; gongGaoBtn opens them again.
        Assert.Contains("[window] user_notice_ui_window\n  label window_name: Notice\n" +
            "  label text: Welcome to the test server.\n", Screen(first, 0));
        Assert.Contains("[window] login_notice_ui_window\n", Screen(first, 0));
        Assert.DoesNotContain("login_notice_ui_window", Screen(second, 2));
        Assert.Contains("[window] login_notice_ui_window\n  button bg\n  button 0_scrollItem_left\n" +
            "  label title2: Server open\n  label scrollItem_right: The test server is open.\n", Screen(second, 3));
        // The login window's agreemLabel opens the user agreement on its first page of two; btnNext turns it.
        Assert.Contains("[window] user_agreement_ui_window\n  label window_name: User agreement\n", Screen(second, 0));
        Assert.Contains("  label page: 1/2\n  button btnNext\n", Screen(second, 0));
        Assert.Contains("This game is played on a stand-in of its server", Screen(second, 0));
        Assert.Contains("  label page: 2/2\n  button btnPre\n", Screen(second, 1));
        Assert.Contains("Your account and role are kept by the server", Screen(second, 1));

        string refused = Screen(first, 1);
        Assert.Contains("[window] error_ui_window", refused);
        Assert.Contains("label content: That name is not valid", refused);
        Assert.Contains("[window] hero_creat_ui_window", refused);
        Assert.Matches(@"label label: You join (Jinling|Chiyan|Qingqiu)\n", refused);

        foreach (string city in new string[] { Screen(first, 2), Screen(second, 4) })
        {
            Assert.Contains("[window] juxianzhuang_ui_window", city);
            Assert.Contains("label playerNameLabel: Carol", city);
            Assert.Contains("label lv_label_main: 1", city);
            Assert.DoesNotContain("hero_creat_ui_window", city);
            // The activities' pop-up with its picture (the server's kind-5 activity, unpicked).
            Assert.Contains("[window] act_pop_ui_window\n  button skip_btn\n  button close_btn\n", city);
        }
        Assert.DoesNotContain("at EquipSys.GetMainWeapon", first + second);
        Assert.DoesNotContain("Exception", first + second);

        Assert.Contains("logic: uid 10001 on zone 1 no role", log);
        Assert.Single(log.Split('\n'), line => line.Contains("new role Carol"));
        Assert.Equal(2, log.Split("logic: CS_LOGIC_CMD_ENTER_VIEW").Length - 1);
    }
}
