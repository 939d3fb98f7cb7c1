using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// The main city's NPCs against the game-server stand-in (its own process), played by touch in the start (its own
/// process). Touching an NPC walks the player to it and opens its window (task_npc_ui_window): an NPC with nothing
/// for the player says its words; the Smith offers a branch task (the server's canAccept), taken with btn_main
/// (CSTaskAcceptReq); its goal is to talk to the Guard, where btn_commit hands it in (CSTaskCommitReq): the reward
/// window shows the coins and experience, the coins reach the role, and the Guard's next task shows at once.
/// The task's experience levels the role (the server by ResPlayerList): the level-up tip (tip_lvlup_ui_window)
/// shows, and on closing it the function that opens at the new level (OpenFunctionAdvanceSys) shows its unlock tip,
/// closed by the cover around it (exit_cover).
/// The Sage offers a collect task (his old chest, walked to from the task in the city's list once it is taken, is
/// searched through the server), then a kill task (the first dungeon level's bandits).
/// </summary>
[Collection("Engine")]
public class NpcTests
{
    const string Login =
        "frames 3\nframes 200\nkey Space\nframes 30\n" +
        "type UserName npcer\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Nia\nclick btn_enter\nframes 600\n";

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
    public void ATaskIsTakenAtItsNpcHandedInByTalkingToAnotherAndTheNextShows()
    {
        string log;
        string[] screens = Play(Login +
            "click Dradera3D_ui_window/3\nframes 90\nscreen\nclick task_npc_ui_window/btn_leave\nframes 30\n" +
            "click Dradera3D_ui_window/2\nframes 90\nscreen\nclick task_npc_ui_window/btn_main\n#until task: Nia took 3001\nframes 10\n" +
            "click Dradera3D_ui_window/3\nframes 90\nscreen\nclick task_npc_ui_window/btn_commit\nframes 60\nscreen\n" +
            "click tip_lvlup_ui_window/Btn\nframes 30\nscreen\nclick tip_unlock_ui_window/exit_cover\nframes 30\n" +
            "click wancheng_ui_window/bgBtn\nframes 60\nscreen\n" +
            "click task_npc_ui_window/btn_input_block\nframes 30\nclick Dradera3D_ui_window/2\nframes 3\nscreen\n", out log);
        Assert.True(screens.Length == 8, "screens: " + (screens.Length - 1) + "\n" + string.Join("> screen\n", screens));

        // The Guard has nothing for a new role yet: his words and the leave button.
        Assert.Contains("  label task_name: [f5f5f5]Guard\n  label task_info: [ffffff]The gate is quiet today.\n  button btn_leave\n",
            Window(screens[1], "task_npc_ui_window"));

        // The Smith offers his task: its words, its reward, the accept button.
        Assert.Contains("  label task_name: [f5f5f5]A Word for the Guard\n  label task_info: [ffffff]Tell the Guard his new blade is ready.\n" +
            "  label txt: [ffffff]100\n  label name: Coins\n  label txt: [ffffff]100\n  label name: Experience\n  button btn_main\n" +
            "  label txt: [f9f8ec]Accept\n", Window(screens[2], "task_npc_ui_window"));

        // Taken: the city's list shows it reached; at the Guard it is handed in.
        Assert.Contains("  button taskitem3001\n  label label_content: [fabb25][fabb25][Main] A Word for the Guard\n" +
            "  label task_label: [0eef48]Talk to the Guard\n", Window(screens[3], "juxianzhuang_ui_window"));
        Assert.Contains("  label task_name: [f5f5f5]A Word for the Guard\n  label task_info: [ffffff]Ready already? Good news from the Smith.\n" +
            "  label txt: [ffffff]100\n  label name: Coins\n  label txt: [ffffff]100\n  label name: Experience\n  button btn_commit\n" +
            "  label txt: [f9f8ec]Hand in\n", Window(screens[3], "task_npc_ui_window"));
        Assert.Contains("task: Nia took 3001", log);

        // The reward window, the coins on the top bar, and the new level with its tip (stamina 50 of a cap one higher).
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x100\n  label txt: [ffffff]100\n  label name: Experience\n",
            Window(screens[4], "wancheng_ui_window"));
        Assert.Contains("  label lbl_level: Lv.2\n  label lbl_vip: VIP0\n  label lbl_money: 1100\n", Window(screens[4], "main_ui_window"));
        Assert.Contains("task: Nia handed in 3001, coins 1100, exp +100", log);
        Assert.Contains("  label label: 2\n  label old_Num: 50\n  label new_Num: 50\n  label old_Num: 100\n  label new_Num: 101\n  button Btn\n",
            Window(screens[4], "tip_lvlup_ui_window"));

        // Closed, the function of level 2 shows it opened.
        Assert.Equal("", Window(screens[5], "tip_lvlup_ui_window"));
        Assert.Contains("  label skill_name: [d1ddec]Fishing\n  label content: Cast a line at the city's pond.\n  label btn_ok: OK\n",
            Window(screens[5], "tip_unlock_ui_window"));
        Assert.StartsWith("[window] tip_unlock_ui_window\n  button exit_cover\n", Window(screens[5], "tip_unlock_ui_window"));
        Assert.Equal("", Window(screens[6], "tip_unlock_ui_window"));

        // The Guard's own task shows at once; the handed-in one leaves the city's list.
        Assert.Contains("  label task_name: [f5f5f5]The Guard's Errand\n  label task_info: [ffffff]Tell the Smith I thank him.\n",
            Window(screens[6], "task_npc_ui_window"));
        Assert.DoesNotContain("taskitem3001", Window(screens[6], "juxianzhuang_ui_window"));
        // An offer has no leave button: the blank around it (btn_input_block) closes it untaken. A touch on the
        // Smith walks the player there under the walk's sign.
        Assert.StartsWith("[window] task_npc_ui_window\n  button btn_input_block\n", Window(screens[6], "task_npc_ui_window"));
        Assert.DoesNotContain("btn_leave", Window(screens[6], "task_npc_ui_window"));
        Assert.Equal("", Window(screens[7], "task_npc_ui_window"));
        Assert.Contains("[window] nav_tip_window\n", screens[7]);
        Assert.DoesNotContain("task: Nia took 3002", log);
    }

    /// <summary>
    /// A collect goal (completeType 80): the Sage's old chest, a collection point of the main city, does nothing to a
    /// touch until his task is taken (CSTaskAcceptReq); then the task touched in the city's list walks the player to it
    /// (CGG_HANDLE_MOVE_TO_COLLECTION, not to the Sage) and TaskCollectionSys asks
    /// the server what it holds (CS_LOGIC_CMD_COLLECTION): the collection window turns its wheel and shows the find, the
    /// server counts the collection and the task is reached; touched in the city's list it is handed in at the Sage.
    /// His next task is a kill goal: taken, touched unfinished in the list it finds nothing to hand in at the Sage; the bandits of the first dungeon level (teamfuben_btn, fb_1_1) killed in
    /// its fight count for it (the dungeon's finish reports them, CSPworldFinishReq.killMonsterIDs), and back in the
    /// city it is handed in at the Sage.
    /// </summary>
    [Fact]
    public void CollectAndKillTasksAreDoneByTouchingTheChestAndFightingAndHandedIn()
    {
        string log;
        string[] screens = Play(Login +
            "click Dradera3D_ui_window/11\nframes 60\nclick Dradera3D_ui_window/7\nframes 90\nscreen\n" +
            "click task_npc_ui_window/btn_main\n#until task: Nia took 3003\nframes 10\nclick taskitem3003\n#until [Log] 1/1\nframes 25\nscreen\nframes 35\nscreen\n" +
            "click taskitem3003\nframes 90\nscreen\nclick task_npc_ui_window/btn_commit\nframes 60\nscreen\n" +
            "click wancheng_ui_window/bgBtn\nframes 10\nscreen\nclick task_npc_ui_window/btn_main\nframes 30\nscreen\n" +
            "click taskitem3004\nframes 60\nscreen\nclick task_npc_ui_window/btn_leave\nframes 30\nclick teamfuben_btn\nframes 30\nclick fuben_ui_window/Level1/btn\nframes 30\nclick fuben_level_ui_window/btn_level_up\n#until [Time] Init Monster\nframes 60\n" +
            "click play_ui_window/skill1Btn\n" + StartRun.BackInTheCity + "screen\n" +
            "click taskitem3004\nframes 90\nscreen\nclick task_npc_ui_window/btn_commit\nframes 60\nscreen\n", out log);
        Assert.True(screens.Length == 12, "screens: " + (screens.Length - 1) + "\n" + string.Join("> screen\n", screens));

        // The chest touched before the task is taken asks nothing; the Sage offers the task.
        Assert.Contains("  label task_name: [f5f5f5]The Old Chest\n  label task_info: [ffffff]My old chest holds a map. Fetch it for me.\n",
            Window(screens[1], "task_npc_ui_window"));
        Assert.True(log.IndexOf("CS_LOGIC_CMD_COLLECTION", StringComparison.Ordinal) > log.IndexOf("task: Nia took 3003", StringComparison.Ordinal), log);

        // Taken and touched in the list, the chest is searched (not the Sage's window): the wheel turns, the server
        // counts it and the task is reached.
        Assert.Contains("  label title: Searching the old chest\n", Window(screens[2], "task_collection_ui_window"));
        Assert.Equal("", Window(screens[2], "task_npc_ui_window"));
        Assert.Contains("  button taskitem3003\n  label label_content: [fabb25][fabb25][Main] The Old Chest\n" +
            "  label task_label: [0eef48]Search the old chest\n", Window(screens[2], "juxianzhuang_ui_window"));
        Assert.Contains("  label title: An old map of the city!\n", Window(screens[3], "task_collection_ui_window"));
        Assert.Contains("task: Nia collected type 4", log);

        // Touched in the city's list: at the Sage it is handed in, its reward shows.
        Assert.Equal("", Window(screens[4], "task_collection_ui_window"));
        Assert.Contains("  label task_name: [f5f5f5]The Old Chest\n  label task_info: [ffffff]My map! Thank you.\n",
            Window(screens[4], "task_npc_ui_window"));
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x100\n  label txt: [ffffff]50\n  label name: Experience\n",
            Window(screens[5], "wancheng_ui_window"));
        Assert.Contains("task: Nia handed in 3003, coins 1100, exp +50", log);
        Assert.DoesNotContain("taskitem3003", Window(screens[5], "juxianzhuang_ui_window"));

        // The reward closed, the Sage offers his next task; taken, it waits for two bandits.
        Assert.Contains("  label task_name: [f5f5f5]Bandits in the Woods\n  label task_info: [ffffff]Bandits camp at the woods' edge. Drive off two of them.\n",
            Window(screens[6], "task_npc_ui_window"));
        Assert.Contains("  button taskitem3004\n  label label_content: [fabb25][fabb25][Main] Bandits in the Woods\n" +
            "  label task_label: [e0f1ff]Defeat bandits(0/2)\n", Window(screens[7], "juxianzhuang_ui_window"));

        // Unfinished, touched in the list: the walk to the Sage finds nothing to hand in, only his words.
        string sage = Window(screens[8], "task_npc_ui_window");
        Assert.Contains("  label task_name: [f5f5f5]Sage\n  label task_info: [ffffff]Old stones remember.\n  button btn_leave\n", sage);
        Assert.DoesNotContain("btn_commit", sage);

        // The level's two bandits killed: the finish reports them, the server counts them and the task is reached.
        Assert.Contains("dungeon: Nia won 10101", log);
        Assert.Contains("task: Nia killed 2 for tasks", log);
        Assert.Contains("  label task_label: [0eef48]Defeat bandits(2/2)\n", Window(screens[10], "juxianzhuang_ui_window"));

        // Back in the city, touched in the list: handed in at the Sage.
        Assert.Contains("  label task_name: [f5f5f5]Bandits in the Woods\n  label task_info: [ffffff]The road is safe again.\n",
            Window(screens[10], "task_npc_ui_window"));
        Assert.Contains("  label txt: [ffffff]100\n  label name: Coins\n  label label_content: [d1ddec]Coins [19d42b]x100\n  label txt: [ffffff]50\n  label name: Experience\n",
            Window(screens[11], "wancheng_ui_window"));
        Assert.Contains("task: Nia handed in 3004, coins 1280, exp +50", log);
    }
}
