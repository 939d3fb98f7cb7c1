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
/// That next task is a plot talk (completeType 62): touching it in the city's list walks to the Sage, whose plot
/// plays in the plot window, paged by touch; its end is reported (TASK_TALKED), the task is reached, and touching it
/// again hands it in at the Sage; the task after it shows. The Guard then offers a progress-bar collection (its point's
/// actType 2): the task touched in the city's list walks to the herbs and collects them (CGG_HANDLE_MOVE_TO_COLLECTION),
/// running the player's prepare bar and the collection window's bar, whose end asks the
/// server (CS_LOGIC_CMD_COLLECTION) for the herb found; the task is reached and handed in at the Guard. His next, a
/// dungeon goal (completeType 1), is reached by winning the first level; the city's entry then shows the NPC window's
/// handed-in part, closed by its btn_ok (as by the blank around it, btn_input_block_reward).
/// The daily tasks and the find-back cross the daily reset: the server's clock is moved a day on between two starts.
/// The level chase: a role behind the zone's highest level buys part of the experience up to it.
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
            output = StartRun.RunUntil(commands, StartRun.CopyData(), server: server);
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
            "click wancheng_ui_window/bgBtn\nframes 10\nclick task_ui_window/btn_close\nframes 60\nscreen\n" +
            "click tip_lvlup_ui_window/Btn\nframes 30\nclick tip_unlock_ui_window/btn_ok\nframes 30\n" +
            "click taskitem1003\nframes 150\nscreen\n" + Page + Page + "click plot_ui_window/dialog_bg\nframes 60\nscreen\n" +
            "click taskitem1003\nframes 60\nscreen\nclick task_npc_ui_window/btn_commit\nframes 60\nscreen\n" +
            "click wancheng_ui_window/bgBtn\nframes 10\nclick Dradera3D_ui_window/3\nframes 90\nscreen\n" +
            "click task_npc_ui_window/btn_main\nframes 30\nclick taskitem3005\nframes 40\nscreen\nframes 40\nscreen\n" +
            "frames 40\nclick taskitem3005\nframes 90\nscreen\nclick task_npc_ui_window/btn_commit\nframes 60\nscreen\n" +
            "click wancheng_ui_window/bgBtn\nframes 10\nclick Dradera3D_ui_window/3\nframes 90\nscreen\nclick task_npc_ui_window/btn_main\n#until task: Tia took 3007\nframes 30\nscreen\n" +
            "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\nclick fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 60\n" +
            "click play_ui_window/skill1Btn\n" + StartRun.BackInTheCity + "screen\nclick task_npc_ui_window/btn_ok\nframes 60\nscreen\n" +
            "click taskitem3007\nframes 90\nclick task_npc_ui_window/btn_commit\nframes 60\nscreen\n", out log);
        Assert.True(screens.Length == 23, "screens: " + (screens.Length - 1) + "\n" + string.Join("> screen\n", screens));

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
        Assert.Contains("  label txt: [ffffff]200\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x200\n  label txt: [ffffff]300\n  label name: Experience\n",
            Window(screens[5], "wancheng_ui_window"));
        Assert.Contains("  label lbl_money: 1300\n", Window(screens[5], "main_ui_window"));
        Assert.Contains("  label label_name: [ffffff]The Sage's Tale  [f82b2b]0[ffffff]/1\n", Window(screens[5], "task_ui_window"));
        Assert.Contains("task: Tia handed in 1001, coins 1300, exp +300", log);

        // Back in the city, its list shows the next task: a talk with the Sage.
        Assert.Contains("  button taskitem1003\n  label label_content: [fabb25][fabb25][Main] The Sage's Tale\n" +
            "  label task_label: [e0f1ff]Talk to the Sage\n", Window(screens[6], "juxianzhuang_ui_window"));

        // Touched, the player walks to the Sage and his plot plays, a line a touch: his, the hero's, his.
        Assert.Contains("  label label_name: Sage\n  label label_dialog: Sit, Tia. Hear the city's tale.\n", Window(screens[7], "plot_ui_window"));
        Assert.Contains("  button dialog0\n  label label_name: Tia\n  label label_dialog: Who built the walls?\n", Window(screens[8], "plot_ui_window"));
        Assert.Contains("  label label_name: Sage\n  label label_dialog: The Smith's grandfather.\n", Window(screens[9], "plot_ui_window"));
        Assert.DoesNotContain("TASK_TALKED", log.Substring(0, log.IndexOf("task: Tia handed in 1001", StringComparison.Ordinal)));

        // Played to its end: the window closes, the talk reaches the server and the task its goal.
        Assert.Equal("", Window(screens[10], "plot_ui_window"));
        Assert.Contains("  label task_label: [0eef48]Talk to the Sage\n", Window(screens[10], "juxianzhuang_ui_window"));
        Assert.Contains("task: Tia talked 1", log);

        // Touched again: handed in at the Sage, its reward, and the task after it.
        Assert.Contains("  label task_name: [f5f5f5]The Sage's Tale\n  label task_info: [ffffff]Remember what you heard.\n",
            Window(screens[11], "task_npc_ui_window"));
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n", Window(screens[12], "wancheng_ui_window"));
        Assert.Contains("task: Tia handed in 1003, coins 1400, exp +100", log);
        Assert.Contains("  button taskitem1002\n  label label_content: [fabb25][fabb25][Main] The Forge\n" +
            "  label task_label: [e0f1ff]Combine a Blade Core\n", Window(screens[12], "juxianzhuang_ui_window"));

        // The Guard now offers a progress-bar collection; taken, its task touched in the list walks to the herbs by the gate: the player's
        // prepare bar runs (its start and end shown to the city view), the collection window shows the bar, then
        // asks the server, which counts it and answers the herb found; the task is reached and handed in at the Guard.
        Assert.Contains("  label task_name: [f5f5f5]Herbs for the Guard\n", Window(screens[13], "task_npc_ui_window"));
        Assert.Contains("  label title: Picking herbs\n", Window(screens[14], "task_collection_ui_window"));
        Assert.DoesNotContain("collected type 5", log.Substring(0, log.IndexOf("status 2 action 0", StringComparison.Ordinal)));
        Assert.Contains("  label title: Found: Healing Herb\n  label title: A fresh healing herb!\n", Window(screens[15], "task_collection_ui_window"));
        Assert.Contains("  label task_label: [0eef48]Pick herbs\n", Window(screens[15], "juxianzhuang_ui_window"));
        Assert.Contains("task: Tia status 2 action 1", log);
        Assert.Contains("  label task_info: [ffffff]That eases it.\n", Window(screens[16], "task_npc_ui_window"));
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x100\n  label txt: [ffffff]50\n", Window(screens[17], "wancheng_ui_window"));
        Assert.DoesNotContain("taskitem3005", Window(screens[17], "juxianzhuang_ui_window"));
        Assert.Contains("task: Tia handed in 3005, coins 1500, exp +50", log);

        // The Guard then offers a dungeon goal (completeType 1): taken, the first level won counts for it; back in the
        // city, its entry shows the window's handed-in part (type 1 is in constant 501009's list), whose btn_ok (as the
        // blank around, btn_input_block_reward) closes it, handing nothing in; the task is handed in at the Guard.
        Assert.Contains("  label task_name: [f5f5f5]The Woods Road\n", Window(screens[18], "task_npc_ui_window"));
        Assert.Contains("  button taskitem3007\n  label label_content: [fabb25][fabb25][Main] The Woods Road\n" +
            "  label task_label: [e0f1ff]Clear the Bamboo Woods\n", Window(screens[19], "juxianzhuang_ui_window"));
        Assert.Contains("task: Tia won 10101 for 3007", log);
        Assert.Contains("  label task_label: [0eef48]Clear the Bamboo Woods\n", Window(screens[20], "juxianzhuang_ui_window"));
        Assert.Equal("[window] task_npc_ui_window\n  button btn_input_block\n  button btn_input_block_reward\n  button btn_ok\n",
            Window(screens[20], "task_npc_ui_window"));
        Assert.Equal("", Window(screens[21], "task_npc_ui_window"));
        Assert.DoesNotContain("handed in 3007", log.Substring(0, log.IndexOf("TASK_COMMIT", log.IndexOf("task: Tia won 10101", StringComparison.Ordinal), StringComparison.Ordinal)));
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n", Window(screens[22], "wancheng_ui_window"));
        Assert.Contains("task: Tia handed in 3007, coins 1", log);
    }

    /// <summary>A touch on the plot window: the first ends a line's typing or turns the page, a second (ignored while
    /// the next speaker comes in) turns it; then the next line is typed out.</summary>
    const string Page = "click plot_ui_window/dialog_bg\nclick plot_ui_window/dialog_bg\nframes 100\nscreen\n";

    /// <summary>
    /// Day one: the window's daily tab lists the day's activity tasks with their counts (logged in 1/1, a main task
    /// handed in 0/1) and the activity; the login task is handed in; the daily window lists the day's activities
    /// with their times (the daily tasks 1 of 2, from the server's DAY_ACTIVE_INFO); its find-back has nothing for
    /// a role made today; the Merchant's round (level 2 now) is fought in the first dungeon level and handed in at the
    /// Sage; the daily window's Merchant's Week makes the week's errand, which is fought there too and handed in from
    /// the daily window, and the next is made (level 2's unlock tip, left open across the fights, is shown again after them). Next day (the server's clock a day on, a second start): the daily tasks and the daily
    /// window's counts start over, and the find-back lists the previous day's missed activities; finding them back
    /// in full is refused for want of diamonds, free gives half the experience.
    /// </summary>
    [Fact]
    public void TheDailyTasksStartOverAtTheDailyResetAndYesterdayIsFoundBack()
    {
        const string Daily = "click btn_task\nframes 30\nclick task_ui_window/daily\nframes 30\nscreen\n";
        // The daily window's tab1 holds the activities of type 1 (the tasks'), which all fit its list.
        // The daily window's Merchant's Week (tab1, activity 41): its button.
        const string WeekLoop = "click ico_actenter\nframes 60\nclick daily_ui_window/tab1/btn\nframes 30\nclick daily_ui_window/item41/btn_goahead\n";
        const string FindBack = "click task_ui_window/btn_close\nframes 30\nclick ico_actenter\nframes 60\nclick daily_ui_window/tab1/btn\nframes 30\nscreen\n" +
            "click daily_ui_window/tab4/btn\nframes 30\nscreen\n";
        // A fight's level loads on the server's answer (its monsters made: "[Time] Init Monster"); its end is told to the
        // server (PWORLD_FINISH), whose answer the end window waits for; then the city loads again (StartRun.BackInTheCity):
        // all waited for, not counted in frames.
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, "0");
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string first, second, third, log;
        try
        {
            string data = StartRun.CopyData();
            first = StartRun.RunUntil(Login + Daily.Replace("screen\n", "click task_ui_window/grade_2/reward\nframes 30\nscreen\n") +
                "click tips_fuben_ui_window/btn_close\nframes 10\n" +
                "click task_ui_window/btn_receive\nframes 100\nscreen\nclick wancheng_ui_window/bgBtn\nframes 10\n" + FindBack +
                "click daily_ui_window/btn_close\nframes 30\nclick teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\n" +
                "click fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 60\nclick play_ui_window/skill1Btn\n" + StartRun.BackInTheCity + "screen\n" +
                "click Dradera3D_ui_window/7\nframes 90\nclick task_npc_ui_window/btn_commit\nframes 60\nscreen\n" +
                "click wancheng_ui_window/bgBtn\nframes 10\n" +
                WeekLoop + "frames 60\nscreen\nclick threereward_access_ui_window/btn_close\nframes 10\n" +
                "click teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\n" +
                "click fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 60\nclick play_ui_window/skill1Btn\n" + StartRun.BackInTheCity +
                WeekLoop.Replace("click daily_ui_window/item41/btn_goahead\n", "screen\nclick daily_ui_window/item41/btn_goahead\n") +
                "frames 60\n" + WeekLoop.Replace("click daily_ui_window/item41/btn_goahead\n", "screen\n"), data);
            File.WriteAllText(clock, "24");
            second = StartRun.Run("frames 30\nclick loginBtn\nframes 100\nclick btn_enter\nframes 600\n" + Daily + FindBack +
                "click daily_ui_window/findItem_1/btnFree\nframes 60\nscreen\nclick wancheng_ui_window/bgBtn\nframes 10\n" +
                "click daily_ui_window/btnCostAll\nframes 60\nscreen\nclick money_notenough_ui_window/bg_blk\nframes 10\n" +
                "click daily_ui_window/btnFreeAll\nframes 60\nscreen\n", data);
        }
        finally
        {
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        string[] day1 = first.Replace("\r", "").Split("> screen\n");
        string[] day2 = second.Replace("\r", "").Split("> screen\n");
        Assert.True(day1.Length == 11 && day2.Length == 7, first + second);

        const string Login1 = "  label label_name: [ffffff]Log in today.  [0eef48]1/1\n  label label_task: [cedfe7]Activity +20\n" +
            "  label reward_value_0: ×50\n  label reward_value_1: ×100\n  label reward_value_2: \n";
        const string Commit0 = "  label label_name: [ffffff]Hand in a main task today.  [f82b2b]0[ffffff]/1\n";
        string tab = Window(day1[2], "task_ui_window");
        Assert.Contains(Login1 + "  button btn_receive\n" + Commit0, tab);
        Assert.Contains("  label total_value: 20\n  label num: 20\n", tab);
        // The second chest needs 50: its tips show what it holds.
        Assert.Contains("  button btn_close\n  label title: Opens at 50 activity\n  label label2: Coins×200\n",
            Window(day1[2], "tips_fuben_ui_window"));

        // Handed in: its reward, and it stays listed as done for the day, without its button.
        Assert.Contains("  label txt: [ffffff]50\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x50\n  label txt: [ffffff]100\n  label name: Experience\n",
            Window(day1[3], "wancheng_ui_window"));
        tab = Window(day1[3], "task_ui_window");
        Assert.Contains(Commit0, tab);
        Assert.Contains(Login1 + "  label total_value: 20\n", tab);
        const string Trials = "  label label: Trials\n  label label: Experience\n  label num: Today 0/3\n  label huoyuedu: +10\n";
        const string DailyTasks = "  label label: Daily Tasks\n  label label: Coins, experience\n  label num: Today ";
        string daily = Window(day1[4], "daily_ui_window");
        Assert.Contains(Trials, daily);
        Assert.Contains(DailyTasks + "1/2\n", daily);
        // The Merchant's round (its two bandits) fought in the first level: done, and handed in at the Sage
        // (btn_commit): its reward, and the next round is shown to do.
        Assert.Contains("  label task_label: [0eef48]Merchant's errand(2/2)\n", Window(day1[6], "juxianzhuang_ui_window"));
        Assert.Contains("  label txt: [ffffff]50\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x50\n  label txt: [ffffff]50\n  label name: Experience\n",
            Window(day1[7], "wancheng_ui_window"));
        Assert.Contains("  label task_label: [e0f1ff]Merchant's errand(0/2)\n", Window(day1[7], "juxianzhuang_ui_window"));
        Assert.Contains("task: Tia handed in 4002", log);
        // Level 2: the role has the Merchant's loop rounds (its round shown with the rounds done) and the daily window
        // lists them as activity 23; their one-key finish (btn_other) is a VIP right (constant 501331) a role without
        // VIP lacks.
        Assert.Contains("  label label_content: [fabb25][fabb25][Main] A Merchant's Errand(0/3)\n", Window(day1[4], "juxianzhuang_ui_window"));
        Assert.Contains("  label label: Merchant's Rounds\n  label label: Coins, experience\n  label num: Today 0/1\n" +
            "  label huoyuedu: +10\n  button btn_goahead\n  label label: Go\n", daily);
        Assert.DoesNotContain("button btn_other", daily);
        Assert.Contains("  label labelNoBack: Nothing to find back.\n", Window(day1[5], "daily_ui_window"));
        // Level 2 gave the week's loop tasks too: the daily window's Merchant's Week makes the week's errand (type 11,
        // TASK_GENERATE_HOOP_TASK 92: threereward_access_ui_window, and the city's list); its two bandits fought in the
        // first level, the activity's button hands it in (its 80 coins) and the next errand is made; the week counts 1 of 3.
        Assert.DoesNotContain("Week's Errand", day1[7]);
        Assert.Contains("  label lbl_task: A Week's Errand\n  label lbl_star: 1\n  label lbl_progress: 0\n",
            Window(day1[8], "threereward_access_ui_window"));
        Assert.Contains("  label label_content: [fabb25][fabb25][Main] A Week's Errand\n  label task_label: [e0f1ff]Week's errand(0/2)\n",
            Window(day1[8], "juxianzhuang_ui_window"));
        Assert.Contains("  label label: Merchant's Week\n  label label: Coins, experience\n  label num: This week 0/3\n  label huoyuedu: +0\n" +
            "  button btn_goahead\n  label label: Hand in\n", Window(day1[9], "daily_ui_window"));
        Assert.Contains("  label task_label: [0eef48]Week's errand(2/2)\n", Window(day1[9], "juxianzhuang_ui_window"));
        // Level 2's unlock tip, left open across the fights, is shown again in the city after each.
        Assert.Contains("  label skill_name: [d1ddec]Fishing\n", Window(day1[9], "tip_unlock_ui_window"));
        Assert.Contains("task: Tia handed in 4102, coins 1310, exp +80", log);
        Assert.Contains("  label num: This week 1/3\n  label huoyuedu: +0\n  button btn_goahead\n  label label: Go\n", Window(day1[10], "daily_ui_window"));
        Assert.Contains("  label task_label: [e0f1ff]Week's errand(0/2)\n", Window(day1[10], "juxianzhuang_ui_window"));
        Assert.Equal(2, log.Split("task: Tia was given the week's errand 4102").Length - 1);

        // The next day: the login task is to be handed in again, the daily window's counts start over, and
        // yesterday's activities can be found back.
        Assert.Contains(Login1 + "  button btn_receive\n" + Commit0, Window(day2[1], "task_ui_window"));
        Assert.Contains(DailyTasks + "0/2\n", Window(day2[2], "daily_ui_window"));
        string back = Window(day2[3], "daily_ui_window");
        Assert.Contains("  label num: 70\n  label labelName: Trials\n  label labelItem: [ffffff]Experiencex200\n  label labelCount: 3/3\n", back);
        Assert.Contains("  label labelName: Team Dungeon\n  label labelItem: [ffffff]Experiencex300\n  label labelCount: 2/2\n", back);

        // A row's free find-back takes one attempt at half its experience; the row shows one missed attempt less.
        Assert.Contains("  label txt: [ffffff]100\n  label name: Experience\n", Window(day2[4], "wancheng_ui_window"));
        Assert.Contains("  label num: 60\n  label labelName: Trials\n  label labelItem: [ffffff]Experiencex200\n  label labelCount: 2/3\n", Window(day2[4], "daily_ui_window"));
        // In full for 60 diamonds the role has not: refused, the list stays; free: half the experience, the list empties.
        Assert.NotEqual("", Window(day2[5], "money_notenough_ui_window"));
        Assert.Contains("  label labelCount: 2/3\n", Window(day2[5], "daily_ui_window"));
        Assert.Contains("  label txt: [ffffff]500\n  label name: Experience\n", Window(day2[6], "wancheng_ui_window"));
        Assert.Contains("  label labelNoBack: Nothing to find back.\n", Window(day2[6], "daily_ui_window"));
        Assert.Contains("task: Tia found back 100 exp", log);
        Assert.Contains("task: Tia cannot find back for 60 diamonds", log);
        Assert.Contains("task: Tia found back 500 exp", log);
    }

    /// <summary>
    /// One role reaches level 2 by a daily task's experience; a new role of the zone (level 1), in the city meanwhile, is
    /// told (FIND_EXP_INFO) and sees the main city's chase button, whose window shows the level it chases to and what each way gives and costs; the
    /// coins' way gives its experience for its coins, once a day: at the daily reset (the server's clock a day on) he is
    /// told his chase of the new day, and the way is there again. Its bag guide done first, the new role's chase
    /// button also starts the chase guide, whose step carries a reward the server gives (CSGuideRewardReq). A third
    /// role's guide words are left by their return button, back to the main city.
    /// </summary>
    [Fact]
    public void ARoleBehindTheZonesHighestLevelChasesItForCoins()
    {
        string Login2(string user, string role) => Login.Replace("tasker", user).Replace("Tia", role);
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, "0");
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string first, second, third, log, nextDay;
        Process chaser = null;
        try
        {
            // Cai is in the city as Lia reaches level 2: the zone's new highest level is pushed to him (FIND_EXP_INFO).
            chaser = StartRun.Begin();
            StartRun.Send(chaser, Login2("chaser", "Cai"));
            StartRun.UntilShown(chaser, "label playerNameLabel: Cai");
            first = StartRun.Run(Login2("leader", "Lia") + "click btn_task\nframes 30\nclick task_ui_window/daily\nframes 30\n" +
                "click task_ui_window/btn_receive\nframes 100\nscreen\n", StartRun.CopyData());
            StartRun.WaitFor(server, "task: level chase pushed to the roles online");
            StartRun.Send(chaser, "frames 30\nscreen\nclick beibao\nframes 30\nclick weapon_main_ui_window/tab2_btn\nframes 30\n" +
                "click weapon_main_ui_window/tab3_btn\nframes 30\nclick weapon_main_ui_window/back_btn/back_btn\nframes 60\n" +
                "click chaseLvl_btn\nframes 30\nscreen\nclick newplayerguidemaskbtn\nclick newplayerguidemaskbtn\nframes 30\nscreen\n" +
                "click exp_find_ui_window/find1/btn\nframes 100\nscreen\n");
            StartRun.WaitFor(chaser, "label time: Left today: [f82b2b]0", 0, 120);
            // The server's clock a day on: at the daily reset Cai is told his chase of the new day (FIND_EXP_INFO).
            int reset = StartRun.Peek(server).Length;
            File.WriteAllText(clock, "24");
            StartRun.WaitFor(server, "task: level chase pushed to the roles online", reset);
            nextDay = Window(TeamTests.Until(chaser, "frames 10", "  label label: For coins\n  label time: Left today: [4be432]1"), "exp_find_ui_window");
            StartRun.Send(chaser, null);
            second = StartRun.Finish(chaser, 180);
            chaser = null;
            // Another role's chase guide: the words' returnbtn (a first touch ends their typing) leads back to the city.
            third = StartRun.Run(Login2("returner", "Rex") + "click beibao\nframes 30\nclick weapon_main_ui_window/tab2_btn\nframes 30\n" +
                "click weapon_main_ui_window/tab3_btn\nframes 30\nclick weapon_main_ui_window/back_btn/back_btn\nframes 60\n" +
                "click chaseLvl_btn\nframes 30\nscreen\nclick guide_ui_window/returnbtn\nclick guide_ui_window/returnbtn\nframes 30\nscreen\n",
                StartRun.CopyData());
        }
        finally
        {
            if (chaser != null) StartRun.Stop(chaser);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        string[] lia = first.Replace("\r", "").Split("> screen\n");
        string[] cai = second.Replace("\r", "").Split("> screen\n");
        Assert.True(lia.Length == 3 && cai.Length >= 7, first + second);
        Assert.Contains("  label lbl_level: Lv.2\n", Window(lia[2], "main_ui_window"));
        Assert.DoesNotContain("  button chaseLvl_btn\n", Window(cai[1], "juxianzhuang_ui_window"));
        Assert.Contains("  button chaseLvl_btn\n", Window(cai[2], "juxianzhuang_ui_window"));
        cai = cai[1..];

        // Level 1 to 2 needs 100 experience: the coins' way gives half for 100 coins, the diamonds' ways all and more.
        string chase = Window(cai[2], "exp_find_ui_window");
        Assert.Contains("  label tips_label: Chase to level 2\n  label label: For coins\n  label time: Left today: [4be432]1[ffffff]\n" +
            "  label label2: Experience +50\n  label consume: 100\n", chase);
        Assert.Contains("  label label: For diamonds\n  label time: Left today: [4be432]1[ffffff]\n  label label2: Experience +100\n" +
            "  label consume: 20\n", chase);
        Assert.Contains("  label label2: Experience +150\n  label consume: 50\n", chase);

        // The bag's guide done, the chase button's touch starts the chase guide: its words over the window, and its
        // step's reward asked of the server (CSGuideRewardReq): 50 coins; a touch on the words ends it.
        Assert.Contains("  button newplayerguidemaskbtn\n", Window(cai[2], "guide_ui_window"));
        Assert.Contains("guide: role Cai rewarded for guide 2,1", log);
        Assert.Equal("", Window(cai[3], "guide_ui_window"));
        Assert.Contains("  label lbl_money: 1050\n", Window(cai[3], "main_ui_window"));

        // Chased: the experience in the reward window, the coins paid, no time left today for that way.
        Assert.Contains("  label txt: [ffffff]50\n", Window(cai[4], "wancheng_ui_window"));
        Assert.Contains("  label lbl_money: 950\n", Window(cai[4], "main_ui_window"));
        Assert.Contains("  label label: For coins\n  label time: Left today: [f82b2b]0[ffffff]\n", Window(cai[4], "exp_find_ui_window"));
        // The next day the coins' way is there again, with the same experience (Cai's level at the day's start is 1).
        Assert.Contains("  label label: For coins\n  label time: Left today: [4be432]1[ffffff]\n  label label2: Experience +50\n", nextDay);
        string[] rex = third.Replace("\r", "").Split("> screen\n");
        Assert.Contains("  button returnbtn\n", Window(rex[2], "guide_ui_window"));
        Assert.Contains("[window] exp_find_ui_window\n", rex[2]);
        Assert.Equal("", Window(rex[3], "guide_ui_window"));
        Assert.Equal("", Window(rex[3], "exp_find_ui_window"));
        Assert.Contains("[window] juxianzhuang_ui_window\n", rex[3]);
        Assert.Contains("task: Cai chased 50 exp for 100 of 100000", log);
    }

    /// <summary>
    /// The bounty order: bought for 100 coins in the escort leader's store (ico_store), the daily window's Bounty Orders
    /// (campaign 32) open its window (xiangyaoling_use_ui_window) while its task can be taken: the order's name, its
    /// count and its task's reward; btn takes the task (CSTaskAcceptReq) and the server takes the order. Opened again
    /// with none left, btn opens the mall's buy window for the order instead and sends nothing.
    /// </summary>
    [Fact]
    public void ABountyOrderBoughtForCoinsTakesItsTask()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string output, log;
        try
        {
            output = StartRun.RunUntil(Login.Replace("tasker", "bounty").Replace("Tia", "Bea") +
                "click ico_store\n#until store: Bea shop 108 listed\nframes 30\nclick 3_storeItem\nframes 30\n" +
                "click itemBuy_ui_window/BuyBtn\n#until store: Bea bought\nframes 30\nclick store_ui_window/back_btn/back_btn\nframes 30\n" +
                "click ico_actenter\nframes 60\nclick daily_ui_window/tab1/btn\nframes 30\nscreen\nclick daily_ui_window/item32/btn_goahead\nframes 30\nscreen\n" +
                "click xiangyaoling_use_ui_window/btn\n#until task: Bea took 3006\nframes 30\nscreen\n" +
                "click ico_actenter\nframes 60\nclick daily_ui_window/tab1/btn\nframes 30\nclick daily_ui_window/item32/btn_goahead\nframes 30\nscreen\n" +
                "click xiangyaoling_use_ui_window/btn\nframes 30\nscreen\n", StartRun.CopyData(), server: server);
        }
        finally
        {
            log = StartRun.Stop(server);
        }
        string[] s = output.Replace("\r", "").Split("> screen\n");
        Assert.True(s.Length == 7, output);
        Assert.Contains("store: Bea bought 1 of 800001 for 100, coins 900", log);
        Assert.Contains("  label label: Bounty Orders\n  label label: Coins and experience\n  label num: Any time\n", Window(s[2], "daily_ui_window"));

        // The order's window: its name, the one held, its task's reward; btn takes the task with it.
        Assert.Contains("  label title: Bounty Order\n  button item800001\n  label exp: [4be432]Coins:100\n  label number: 1\n",
            Window(s[3], "xiangyaoling_use_ui_window"));
        Assert.Contains("task: Bea took 3006 for a 800001", log);
        Assert.Equal("", Window(s[4], "xiangyaoling_use_ui_window"));
        Assert.Contains("  button taskitem3006\n  label label_content: [fabb25][fabb25][Main] Bounty on the Bandits\n" +
            "  label task_label: [e0f1ff]Defeat bandits(0/2)\n", s[4]);

        // None left: btn opens the mall's buy window for it instead (the mall sells no order: price 0).
        Assert.Contains("  label number: 0\n", Window(s[5], "xiangyaoling_use_ui_window"));
        Assert.Contains("  label lbl_item_name: Bounty Order\n  label lbl_price: 0\n", Window(s[6], "shopping_purchase_window"));
    }
}
