using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Tasks and the daily tasks against the game-server stand-in (its own process), played by touch in the start (its
/// own process). A new role's first main task (gather 7 Iron Ore, 5 held) is listed by the server (SCTaskInfoRsp)
/// in the main city's task list and in the task window (the HUD's btn_task); unfinished, its card has no hand-in
/// button and touching it in the city's list hands nothing in; the bag's gift brings the ore, the server pushes the
/// goal reached (TASK_FINISH), and the card's btn_receive hands it in (CSTaskCommitReq): the reward window shows its
/// coins and experience, the coins reach the role, and the next task shows in the window and the city's list.
/// </summary>
[Collection("Engine")]
public class TaskTests
{
    const string Login =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName tasker\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Tia\nclick btn_enter\nframes 600\nscreen\n";

    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    static string[] Play(string commands, out string log)
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output;
        try
        {
            output = StartRun.Run(commands, StartRun.CopyData());
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        return output.Replace("\r", "").Split("> screen\n");
    }

    [Fact]
    public void AMainTaskIsListedDoneByItsGoalHandedInAndTheNextShows()
    {
        string log;
        string[] screens = Play(Login +
            "click btn_task\nframes 30\nscreen\n" +
            "click task_ui_window/btn_close\nframes 30\nclick taskitem1001\nframes 30\n" +
            "click beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30\nclick pricebag_ui_window/okbtn\nframes 100\n" +
            "click weapon_main_ui_window/back_btn/back_btn\nframes 100\nscreen\n" +
            "click btn_task\nframes 30\nscreen\n" +
            "click task_ui_window/btn_receive\nframes 100\nscreen\n" +
            "click wancheng_ui_window/bgBtn\nframes 10\nclick task_ui_window/btn_close\nframes 60\nscreen\n", out log);
        Assert.True(screens.Length == 7, "screens: " + (screens.Length - 1) + "\n" + string.Join("> screen\n", screens));

        // The server's list: the first main task, 5 of 7 ore held, in the city's list and in the window, where
        // its card has no hand-in button; touching it in the city's list hands nothing in.
        Assert.Contains("  button taskitem1001\n  label label_content: [fabb25][fabb25][Main] Supplies\n" +
            "  label task_label: [e0f1ff]Gather Iron Ore(5/7)\n", Window(screens[1], "juxianzhuang_ui_window"));
        string window = Window(screens[2], "task_ui_window");
        Assert.Contains("  label label_name: [ffffff]Supplies  [f82b2b]5[ffffff]/7\n  label label_task: [cedfe7]Gather 7 Iron Ore.\n" +
            "  label reward_value_0: ×200\n  label reward_value_1: ×300\n", window);
        Assert.DoesNotContain("button btn_receive", window);
        Assert.DoesNotContain("TASK_COMMIT", log.Substring(0, log.IndexOf("bag: Tia used 1 of gift", StringComparison.Ordinal)));

        // The gift's ore reaches the goal: the server tells the client, and the card offers the hand-in.
        Assert.Contains("  label task_label: [0eef48]Gather Iron Ore(7/7)\n", Window(screens[3], "juxianzhuang_ui_window"));
        Assert.Contains("  label label_name: [ffffff]Supplies  [0eef48]7/7\n  label label_task: [cedfe7]Gather 7 Iron Ore.\n" +
            "  label reward_value_0: ×200\n  label reward_value_1: ×300\n  label reward_value_2: \n  button btn_receive\n",
            Window(screens[4], "task_ui_window"));

        // Handed in: the reward window, the coins on the top bar, and the next task in the window.
        Assert.Contains("  label txt: [ffffff]200\n  label name: Coins\n  label txt: [ffffff]300\n  label name: Experience\n",
            Window(screens[5], "wancheng_ui_window"));
        Assert.Contains("  label lbl_money: 1300\n", Window(screens[5], "main_ui_window"));
        Assert.Contains("  label label_name: [ffffff]The Forge  [f82b2b]0[ffffff]/1\n", Window(screens[5], "task_ui_window"));
        Assert.Contains("task: Tia handed in 1001, coins 1300, exp 300", log);

        // Back in the city, its list shows the next task.
        Assert.Contains("  button taskitem1002\n  label label_content: [fabb25][fabb25][Main] The Forge\n" +
            "  label task_label: [e0f1ff]Combine a Blade Core\n", Window(screens[6], "juxianzhuang_ui_window"));
    }
}
