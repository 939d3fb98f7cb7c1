using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The one-on-one challenge and the arena's fight against the game-server stand-in: the server and the starts run as
/// their own processes, each start logging an account in (and a new one creating its role) by device commands.
/// </summary>
[Collection("Engine")]
public class PvpTests
{
    static void LogIn(Process p, string account, string role = null) { TeamTests.LogIn(p, account, role); }
    static string Until(Process p, string commands, string text) { return TeamTests.Until(p, commands, text); }
    static string Screen(Process p, string commands) { return TeamTests.Screen(p, commands); }

    /// <summary>Ann invites Bob as a friend from the friend window's search, Bob accepts; Ann's friend row's challenge asks Bob.</summary>
    internal static void Befriend(Process server, Process a, Process b)
    {
        Screen(a, "click main_ui_window/left/btn_friend_window\nframes 30\nclick Friend_ui_window/AddFriend/btn_add\nframes 30\n"
            + "click FriendAdd_ui_window/btn_yeqian2\nframes 10\ntype input_cmd Bob\nclick FriendAdd_ui_window/Search\nframes 30\n"
            + "click friend_sec_ui_window/confirm_btn\nframes 30");
        StartRun.WaitFor(server, "friends: Ann invites Bob\n");
        Screen(b, "click main_ui_window/left/btn_friend_window\nframes 30\nclick Friend_ui_window/AddFriend/btn_add\nframes 30\n"
            + "click FriendAdd_ui_window/btn_yeqian2\nframes 30\nclick FriendAdd_ui_window/AddFriend\nframes 60");
        StartRun.WaitFor(server, "friends: Bob and Ann are friends\n");
        Screen(a, "frames 30\nclick FriendAdd_ui_window/Backup\nclick err_tips_ui_window/bg_blk\nframes 10\nclick Friend_ui_window/pk\nframes 30");
    }

    /// <summary>
    /// Ann and Bob become friends (Ann invites from the friend window's search, Bob accepts); Ann's friend row's
    /// challenge button (pk) asks Bob through the server, Bob's client shows the challenge; Bob refuses and Ann is
    /// told; Ann asks again and Bob's box runs out, which refuses too; Ann asks a third time and Bob accepts: both
    /// clients connect to the area/PvP server, enter the fight and tell they are ready, and the server relays each
    /// side's moves to the other. Ann's first blow sets her pet on Bob, whose attacks reach his side; her attacks hit
    /// Bob until the server settles the fight: Bob's client shows the lost duel, Ann's the won one; each returns to the
    /// city from it, and they fight a second time, where Bob's dropped area connection connects again (its reconnect
    /// bound to the duel) and nobody strikes until the fight's time runs out and the challenged wins (each side ready
    /// once a duel); Ann's lose window's btn_strong takes her back to the city into growing stronger and its resource
    /// guide, whose way to diamonds is the charge window.
    /// </summary>
    [Fact]
    public void AChallengeIsAcceptedAndBothClientsFightThroughTheAreaServer()
    {
        // The server's clock, moved on in the second duel.
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, "0");
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
        Process a = null, b = null;
        string log = "";
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            LogIn(a, "soloann", "Ann");
            LogIn(b, "solobob", "Bob");
            // Ann picks the activity's whistle and calls its pet from the bag: it fights beside her in the duel.
            Screen(a, "click main_ui_window/btn_activity\nframes 30\nclick activity_base_ui_window/btn_pick_1\nframes 30\n"
                + "click activity_base_ui_window/btn_close\nclick beibao\nframes 30\nclick weapon_main_ui_window/packItem_0\nframes 30\n"
                + "click equip_tips_ui_window/usebtn\nframes 30\nclick weapon_main_ui_window/back_btn\nframes 10");

            // Bob first refuses: Ann is told.
            Befriend(server, a, b);
            StartRun.WaitFor(server, "pvp: Ann challenges Bob\n");
            Screen(b, "frames 30\nclick error_ui_window/cancelBtn\nframes 10");
            StartRun.WaitFor(server, "pvp: Bob refuses Ann (2)\n");
            // (the server logs each answer before it sends it: its push is waited for on the screen, not 30 frames)
            string screen = Until(a, "frames 1", "label content: Bob refused the challenge");
            Assert.Contains("label content: Bob refused the challenge", screen);

            // Ann asks again and Bob lets his box run out (half the challenger's wait, row 805000: 15 s): his client
            // answers no by itself, and Ann is told.
            const string Ask = "click error_ui_window/okBtn\nframes 10\nclick main_ui_window/left/btn_friend_window\nframes 30\n"
                + "click Friend_ui_window/pk\nframes 30";
            Screen(a, Ask);
            int asked = StartRun.WaitFor(server, "pvp: Ann challenges Bob\n", StartRun.WaitFor(server, "pvp: Bob refuses Ann (2)\n"));
            Assert.Contains("label content: Ann challenges you", Until(b, "frames 1", "label content: Ann challenges you"));
            screen = Screen(b, "frames 300");
            Assert.Contains("[window] error_ui_window", screen);
            screen = Screen(b, "frames 150");
            int timedOut = StartRun.WaitFor(server, "pvp: Bob refuses Ann (2)\n", asked);
            Assert.DoesNotContain("[window] error_ui_window", screen);
            Assert.Contains("label content: Bob refused the challenge", Until(a, "frames 1", "label content: Bob refused the challenge"));

            screen = Screen(a, Ask);
            StartRun.WaitFor(server, "pvp: Ann challenges Bob\n", timedOut);
            Assert.Contains("label content: Waiting for Bob to answer", screen);
            screen = Until(b, "frames 1", "label content: Ann challenges you (Ann, Lv.1, power 1)");
            Assert.Contains("label content: Ann challenges you (Ann, Lv.1, power 1)", screen);

            // Bob accepts: both clients connect to the area server and load the fight's scene; Bob, there first,
            // waits for Ann, and once she is ready both count down to the fight, their moves relayed to the other.
            // (Each tells it is ready once its area connection is made and the scene loaded: in its own time.)
            int accepted = StartRun.Peek(server).Length;
            Screen(b, "click error_ui_window/okBtn\nframes 10");
            StartRun.WaitFor(server, "pvp: Bob accepts Ann\n");
            StartRun.UntilServer(b, server, "pvp: Bob is ready\n", accepted);
            screen = Until(b, "frames 10", "label waitRoot: Waiting for the other side");
            Assert.Matches(@"\[window\] rtpvp_ui_window\n  label waitRoot: Waiting for the other side: \d+ s\n", screen);
            StartRun.UntilServer(a, server, "pvp: Ann is ready, the fight begins\n", accepted);
            screen = Until(b, "frames 1", "label countTime: ");
            Assert.Matches(@"\[window\] rtpvp_ui_window\n  label countTime: [0-3]\n", screen);
            Screen(a, "frames 150");
            StartRun.UntilServer(a, server, "pvp: CS_CHANLLENGE_MOVE_PUSH of Ann relayed\n", accepted);
            Screen(b, "frames 150");
            StartRun.UntilServer(b, server, "pvp: CS_CHANLLENGE_MOVE_PUSH of Bob relayed\n", accepted);
            // Ann's pet enters the fight with her: Bob's side is told of it.
            StartRun.WaitFor(server, "pvp: Ann's Cub enters the fight, Bob is told\n");

            // Ann strikes (the attack key, as the editor reads it): her blow locks Bob as her target, and her pet
            // goes for him too; its attacks reach Bob's side and count on his hp with hers.
            // (Her pet walks to Bob as her client last heard of him: she looks again until its attack is relayed.)
            // A crit of her first blow (crit 10 of her level's row: 1 in 11; x2.5, 2362 of Bob's 1470 hp) fells Bob at
            // once: the pet then has no turn.
            Screen(a, "key J\nframes 15");
            for (int i = 0; i < 30 && !StartRun.Peek(server).Contains("pvp: CS_CHANLLENGE_PET_INPUT_PUSH of Ann relayed\n")
                && !StartRun.Peek(server).Contains("pvp: Ann beat Bob (fell)\n"); i++)
            {
                Screen(a, "frames 30");
            }
            if (!StartRun.Peek(server).Contains("pvp: Ann beat Bob (fell)\n"))
            {
                int petHit = StartRun.WaitFor(server, "pvp: CS_CHANLLENGE_PET_INPUT_PUSH of Ann relayed\n");
                StartRun.UntilServer(a, server, "pvp: Ann hits Bob, ", petHit);
            }
            // Her hits reach Bob's role, the area server takes them from Bob's hp and, at 0, settles the fight: Bob's
            // client shows its lose window, Ann's plays Bob's fall and then shows its end window.
            for (int i = 0; i < 12 && !StartRun.Peek(server).Contains("pvp: Ann beat Bob (fell)\n"); i++)
            {
                Screen(a, "key J\nframes 15");
            }
            StartRun.WaitFor(server, "pvp: Ann beat Bob (fell)\n");
            screen = Until(b, "frames 10", "label loseLabel: You lost the duel to Ann");
            Assert.Contains("[window] lose_ui_window", screen);
            // Bob's client made Ann's pet from that push (the duel registers the pet pushes now).
            StartRun.WaitFor(b, " comes: Cub\n");
            screen = Until(a, "frames 60", "label winLabel: You won the duel");
            Assert.Contains("[window] LevelEnd_ui_window", screen);

            // Each returns to the city from its window, and a second duel is fought: nobody strikes until its 90 s have
            // run out (the server's clock moved on): with both hp whole the challenged, Bob, wins it.
            Assert.Contains("[window] main_ui_window", Until(b, "click lose_ui_window/btn_return", "[window] juxianzhuang_ui_window"));
            Assert.Contains("[window] main_ui_window", Until(a, "click LevelEnd_ui_window/Exit_btn", "[window] juxianzhuang_ui_window"));
            int at = StartRun.Peek(server).Length;
            Screen(a, "click main_ui_window/left/btn_friend_window\nframes 30\nclick Friend_ui_window/pk\nframes 30");
            StartRun.WaitFor(server, "pvp: Ann challenges Bob\n", at);
            Until(b, "frames 1", "label content: Ann challenges you");
            Screen(b, "click error_ui_window/okBtn\nframes 10");
            StartRun.UntilServer(b, server, "pvp: Bob is ready", at);
            StartRun.UntilServer(a, server, "pvp: Ann is ready, the fight begins\n", at);
            Screen(b, "frames 150");
            // Bob's network drops his area connection: his client connects again and tells the area server, which
            // binds the new connection to the duel; its result reaches him there.
            Screen(b, "drop pvp\nframes 10");
            StartRun.UntilServer(b, server, " reconnects\n", at);
            File.WriteAllText(clock, "0.03");
            for (int i = 0; i < 20 && !StartRun.Peek(server).Substring(at).Contains("pvp: Bob beat Ann (time ran out)\n"); i++)
            {
                Screen(a, "frames 60");
                Screen(b, "frames 60");
            }
            Assert.Contains("[window] lose_ui_window", Until(a, "frames 10", "label loseLabel: You lost the duel to Bob"));
            Assert.Contains("[window] LevelEnd_ui_window", Until(b, "frames 60", "label winLabel: You won the duel"));
            // Ann's btn_strong takes her back to the city and opens growing stronger there (newzdl_ui_window): her combat
            // value, the go-stronger rows' modules, the first one's combat value and ways; its ziyuan the resource guide.
            screen = Until(a, "click lose_ui_window/btn_strong", "[window] newzdl_ui_window");
            Assert.Contains("[window] juxianzhuang_ui_window", screen);
            Assert.Contains("[window] newzdl_ui_window\n  label label_title: Equipment combat value: ", screen);
            Assert.Contains("  button 0_newzdl_btn\n  label name: Equipment\n", screen);
            Assert.Contains("  label name: Formation\n", screen);
            Assert.Contains("  label tittle: Strengthen\n  label describe: Strengthen your weakest piece\n  button itembtn\n", screen);
            screen = Screen(a, "click newzdl_ui_window/ziyuan\nframes 30");
            Assert.Contains("[window] ResourceGuide_ui_window\n", screen);
            Assert.Contains("  button 0_resource_btn\n  label label: Diamonds\n", screen);
            Assert.Contains("  label tittle: Recharge\n  label describe: Charge diamonds\n  button itembtn\n", screen);
            // Its way (itembtn) to diamonds is the charge window.
            Assert.Contains("label label_progress: 0/100\n", Until(a, "click ResourceGuide_ui_window/0_strongitem/itembtn", "[window] charge__ui_window\n"));
            screen = Screen(a, "click charge__ui_window/btn_close\nframes 10\nclick ResourceGuide_ui_window/btn_close\nframes 30");
            Assert.DoesNotContain("[window] newzdl_ui_window", screen);
            Assert.DoesNotContain("[window] ResourceGuide_ui_window", screen);
            Assert.Contains("[window] main_ui_window", Until(b, "click LevelEnd_ui_window/Exit_btn", "[window] juxianzhuang_ui_window"));
            Assert.DoesNotContain("already entering scene", StartRun.Peek(a) + StartRun.Peek(b));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
        }
        // Each side told the area server once a duel that it is ready; Ann's hits were taken from Bob's hp.
        foreach (string duel in log.Split(new[] { "pvp: Ann beat Bob", "pvp: Bob beat Ann" }, StringSplitOptions.None)[..2])
        {
            Assert.Equal(2, duel.Split("area: CS_CHANLLENGE_READY ").Length - 1);
            Assert.Equal(1, duel.Split("pvp: Ann is ready").Length - 1);
        }
        Assert.Matches(@"pvp: Ann hits Bob, \d+ hp left\n", log);
    }

    /// <summary>
    /// Bob, ranked below Ann, challenges her in the arena: the fight window shows both, the two fighters fight on
    /// their own (the arena's AI) until Ann's copy falls; the result window shows the win, its prize and Ann's rank
    /// as Bob's new one, the server swaps the ranks, and back in the city the arena shows Bob first and its records the fight
    /// (with Ann's name); Ann's head opens her details (the second window, then the details window).
    /// </summary>
    [Fact]
    public void AnArenaChallengeFightsTheOpponentsCopyAndTakesItsRank()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process p = null;
        try
        {
            p = StartRun.Begin();
            LogIn(p, "fightann", "Ann");
            StartRun.Stop(p);
            p = StartRun.Begin();
            LogIn(p, "fightbob", "Bob");
            Until(p, "click main_ui_window/btn_arena", "label name: Ann");
            string screen = Until(p, "click pvp_main_ui_window/duel_btn_0", "[window] pvp_play_ui_window");
            Assert.Matches(@"\[window\] pvp_play_ui_window\n  label self_name: Bob\n  label self_level: 1\n  label enemy_name: Ann\n", screen);
            screen = Until(p, "frames 60", "label win_desc: You beat Ann");
            StartRun.WaitFor(server, "arena: Bob won against Ann, now rank 1\n");
            Assert.Matches(@"\[window\] pvp_result_ui_window\n  label win_desc: You beat Ann\n(  .*\n)*  label win_item_0: 220\n  label win_rank: 1\n", screen);
            Until(p, "click pvp_result_ui_window/Exit_btn", "[window] juxianzhuang_ui_window");
            screen = Until(p, "click main_ui_window/btn_arena", "label times_value: 4/5");
            Assert.Matches(@"\[window\] pvp_main_ui_window\n(  .*\n)*  label cur_value: 1\n  label times_value: 4/5\n(  .*\n)*  label name: Ann\n  label level_value: 1\n  label ranking_value: 2\n", screen);
            // The records list the fight: won against Ann (level 1) a moment ago, one rank up, to rank 1.
            screen = Screen(p, "click pvp_main_ui_window/record\nframes 30");
            Assert.Matches(@"\[window\] pvp_record_ui_window\n(  .*\n)*  label ranking_value: Up 1\n  label value: 1\n  label label_time: \(.+ ago\)\n  label player_level: 1\n  label player_name: Ann\n", screen);
            // Ann's head opens the arena's second window with her name, level, rank and combat value; its head frame her
            // details.
            screen = Screen(p, "click pvp_record_ui_window/btn_close\nframes 30\nclick pvp_main_ui_window/hero_pic_0\nframes 30");
            Assert.Matches(@"\[window\] jingji_sec_ui_window\n(  .*\n)*  label name: Ann\n  label level: 1\n  label rank_num: 2\n  label zld_num: [1-9]\d*\n", screen);
            screen = Screen(p, "click jingji_sec_ui_window/icon_frame\nframes 30");
            Assert.Matches(@"\[window\] check_main_ui_window\n(  .*\n)*  label fujiang_tittle: Cards\n  label weapon_tittle: Weapons\n", screen);
        }
        finally
        {
            if (p != null) StartRun.Stop(p);
            StartRun.Stop(server);
        }
    }
}
