using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The world boss and the capitals' area boss against the game-server stand-in (its own process), played by touch
/// in two starts at once (their own processes), with the server's clock set into the bosses' daily hours (20:00,
/// UTC). The world boss: two new accounts log in and enter the main city, whose login INFO (SCWorldBossInfoRsp)
/// says the boss is on, so its invitation (invitefight_ui_window) shows; accepting it goes to the boss's scene
/// (Map/worldBossTest) and enters its fight on the server (WORLDBOSS_ENTERORLEAVE), whose portal takes the role
/// from the waiting area to the boss (its tunnel, yun_ui_window, shown); both roles' blows are reported (WORLDBOSS_DAMAGE) and ranked by the server;
/// the boss's blows fell a fighter (WORLDBOSS_DEAD), who revives when its time is up (WORLDBOSS_FUHUO);
/// the killing blow ends the fight (WORLDBOSS_END): the result window (worldBossVictory_ui_window) shows the killer
/// and the ranking with each one's share of the boss's HP, and the fighters get their coins (BAG_CHANGE_PUSH). The
/// boss fallen, the daily window's world boss takes a role to its waiting area, but the server refuses its entering.
/// A role in the main city before the boss's hour is told at the hour that it has begun (WORLDBOSS_START).
/// The results are read from the starts' screen output and the server's log.
/// </summary>
[Collection("Engine")]
public class BossTests
{
    /// <summary>The lines the screen command printed for the open window NAME (empty when it is not open).</summary>
    static string Window(string screen, string name)
    {
        int at = screen.IndexOf("[window] " + name + "\n", StringComparison.Ordinal);
        if (at < 0) return "";
        int end = screen.IndexOf("\n[window] ", at + 1, StringComparison.Ordinal);
        return end < 0 ? screen.Substring(at) : screen.Substring(at, end + 1 - at);
    }

    /// <summary>The server's clock five minutes into today's world boss (its file; GAMESERVER_CLOCK_FILE names it), or
    /// `seconds` from its start (into the file given).</summary>
    static string ClockInBossHours(int seconds = 300, string clock = null)
    {
        double second = DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 86400;
        double hours = ((20 * 3600 + seconds - second) % 86400 + 86400) % 86400 / 3600.0;
        clock = clock ?? Path.GetTempFileName();
        File.WriteAllText(clock, hours.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        return clock;
    }

    [Fact]
    public void TheWorldBossInvitesWhileItIsOnAndItsFightIsEntered()
    {
        string clock = ClockInBossHours();
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log, shown = "", again = "", hidden = "", unhidden = "";
        string[] results = new string[2];
        string[] waits = new string[2];
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            TeamTests.LogIn(a, "bosser", "Bo");
            TeamTests.LogIn(b, "bossey", "Cy");

            // The login INFO says the boss is on: its invitation shows in the main city; accepting enters the
            // boss's fight on the server.
            string screen = TeamTests.Until(a, "frames 30", "[window] invitefight_ui_window");
            Assert.Contains("  label content: The world boss has appeared! Go and fight it?\n", Window(screen, "invitefight_ui_window"));
            // The waiting area's portal takes the role in, its tunnel (yun_ui_window) shown on the way.
            string tunnel = TeamTests.Screen(a, "click invitefight_ui_window/okBtn\nframes 5");
            for (int i = 0; i < 200 && !tunnel.Contains("[window] yun_ui_window\n"); i++) tunnel = TeamTests.Screen(a, "frames 5");
            Assert.Contains("[window] yun_ui_window\n", tunnel);
            StartRun.WaitFor(server, "worldboss: Bo entered, boss hp 10000/10000");
            // Cy closes his invitation (closeBtn) and goes by the daily window's world boss instead.
            TeamTests.Until(b, "frames 30", "[window] invitefight_ui_window");
            Assert.DoesNotContain("[window] invitefight_ui_window", TeamTests.Screen(b, "click invitefight_ui_window/closeBtn\nframes 5"));
            TeamTests.Screen(b, "click ico_actenter\nframes 30\nclick daily_ui_window/item31/btn_goahead\nframes 30");
            StartRun.WaitFor(server, "worldboss: Cy entered, boss hp ");

            // Both fight it: their blows are reported and ranked until its HP is gone; the killing blow ends the
            // fight on both clients. The boss's blows fell them: each is revived once its 10 s are up (the
            // clients' clocks stand while the test waits out the server's).
            int falls = 0;
            for (int i = 0; i < 120 && !StartRun.Peek(server).Contains("worldboss: killed by "); i++)
            {
                TeamTests.Screen(a, "frames 15");
                TeamTests.Screen(b, "frames 15");
                int now = StartRun.Peek(server).Split(" falls, down for 10 s").Length - 1;
                if (now > falls) System.Threading.Thread.Sleep(10000);
                falls = now;
            }
            int p = 0;
            foreach (Process c in new[] { a, b })
            {
                results[p] = Window(TeamTests.Until(c, "frames 10", "[window] worldBossVictory_ui_window"), "worldBossVictory_ui_window");
                waits[p] = TeamTests.Screen(c, "click worldBossVictory_ui_window/btnBgein\nframes 30");
                p++;
            }

            // invisible_btn hides the other role (Cy's model, touchable beside the statue's) and shows him again.
            hidden = Window(TeamTests.Screen(a, "click worldbossWait_ui_window/invisible_btn\nframes 10"), "Dradera3D_ui_window");
            unhidden = Window(TeamTests.Screen(a, "click worldbossWait_ui_window/invisible_btn\nframes 10"), "Dradera3D_ui_window");
            // The waiting area's ranking folds (inside) and opens again (outside).
            string folded = Window(TeamTests.Screen(a, "click worldbossWait_ui_window/inside\nframes 5"), "worldbossWait_ui_window");
            Assert.Contains("  button outside\n", folded);
            Assert.DoesNotContain("label harm: ", folded);
            Assert.Contains("label harm: ", Window(TeamTests.Screen(a, "click worldbossWait_ui_window/outside\nframes 5"), "worldbossWait_ui_window"));
            // Its rules (rule_btn): the world boss's page, the first's prize as the server pays it.
            string rules = Window(TeamTests.Until(a, "click worldbossWait_ui_window/rule_btn", "[window] pvp_rule_ui_window"), "pvp_rule_ui_window");
            Assert.Contains("  label worldBosstitle: World boss\n", rules);
            Assert.Contains("  button award_icon_0\n  label award_value: [ffffff]Coins\n  label num: 500\n", rules);
            StartRun.Send(a, "click pvp_rule_ui_window/btn_close\nframes 10");
            // Its first card place (0Hero, open from level 1) opens the card select on the fight's team, which a new role
            // has no card for: it says so.
            Assert.Contains("  label content: No card to choose\n", TeamTests.Until(a, "click worldbossWait_ui_window/0Hero", "[window] error_ui_window"));
            Assert.DoesNotContain("label content: [NO LABEL]", StartRun.Peek(a));
            StartRun.Send(a, "click error_ui_window/okBtn\nframes 10");

            // Fallen, the boss is not on: Bo goes back to the city, and the daily window's world boss takes him to its
            // waiting area, where the statue of the fight's first stands, but the server refuses his entering.
            TeamTests.Until(a, "click worldbossWait_ui_window/huicheng\nframes 200", "[window] juxianzhuang_ui_window");
            TeamTests.Until(a, "click ico_actenter\nframes 30\nclick daily_ui_window/item31/btn_goahead\nframes 200", "[window] worldbossWait_ui_window");
            StartRun.WaitFor(server, "worldboss: Bo refused, the boss is not open\n");
            again = Window(TeamTests.Screen(a, "frames 30"), "worldbossWait_ui_window");
        }
        finally
        {
            if (a != null) shown += StartRun.Stop(a);
            if (b != null) shown += StartRun.Stop(b);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        // No screen of the fight (the waiting area's times while the boss is on and after a fall) shows a missing text.
        Assert.DoesNotContain("[NO LABEL]", shown);
        // Nor throws: the boss's defence phase is read from the server's list at each tenth of its HP lost, its fall too.
        Assert.DoesNotContain("[Exception]", shown);
        Assert.Contains("  label activityBeginTime: The world boss ends in ", shown);
        Assert.Contains("  label resurrectionLabel: Revive in: ", shown);
        Assert.Matches(@"worldboss: (Bo|Cy) falls, down for 10 s\n(.*\n)*.*worldboss: \1 revives\n", log);
        Assert.DoesNotContain("revive refused", log);
        Assert.Matches(@"worldboss: Bo did \d+, boss hp \d+, rank \d\n", log);
        Assert.Matches(@"worldboss: Cy did \d+, boss hp \d+, rank \d\n", log);
        Assert.Contains(", boss hp 0, rank ", log);
        System.Text.RegularExpressions.Match kill = System.Text.RegularExpressions.Regex.Match(log, @"worldboss: killed by (Bo|Cy), first (Bo|Cy)\n");
        Assert.True(kill.Success, log);
        string first = kill.Groups[2].Value;
        string second = first == "Bo" ? "Cy" : "Bo";

        // The result on both: the killer and the ranking, each fighter's share of the boss's HP (together all of
        // it, the first's the larger).
        System.Text.RegularExpressions.Match ranks = System.Text.RegularExpressions.Regex.Match(results[0],
            "  label name: " + first + @"\n  label harm: ([\d.]+)%\n  label name: " + second + @"\n  label harm: ([\d.]+)%\n");
        Assert.True(ranks.Success, results[0]);
        double top = double.Parse(ranks.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        double next = double.Parse(ranks.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture);
        Assert.True(top >= next && Math.Abs(top + next - 100) < 0.02, results[0]);
        Assert.Contains(ranks.Value, results[1]);
        Assert.StartsWith("[window] worldBossVictory_ui_window\n  label name: " + kill.Groups[1].Value + "\n", results[1]);
        // The ranking's titles, and each one's prize with its count (bum): the first's 500 coins, the other's 200.
        Assert.Contains("  label titleRank: Rank\n  label titleName: Name\n  label titleDamge: Damage\n", results[0]);
        Assert.Contains("  button ico0\n  label bum: 500\n", results[first == "Bo" ? 0 : 1]);
        Assert.Contains("  button ico0\n  label bum: 200\n", results[first == "Bo" ? 1 : 0]);

        // Back in the waiting area, its window shows the ranking; the first got 500 coins, the other 200.
        int firstAt = first == "Bo" ? 0 : 1;
        Assert.Contains("  label name: " + first + "\n  label harm: " + ranks.Groups[1].Value + "%\n", Window(waits[0], "worldbossWait_ui_window"));
        Assert.Contains("  label num_label: 1500\n", waits[firstAt]);
        Assert.Contains("  label num_label: 1200\n", waits[1 - firstAt]);
        Assert.Equal("", Window(waits[0], "worldBossVictory_ui_window"));
        // The waiting area shows the role's head (level, name, VIP, HP, power) and the ranking's titles.
        Assert.Matches(@"  label lv_label_main: 1\n  label playerNameLabel: Bo\n  label VIP_Num: 0\n  label HPnum: 100%\n  label label_zdl: \d+\n  button invisible_btn\n",
            Window(waits[0], "worldbossWait_ui_window"));
        Assert.Contains("  label playerNameLabel: Cy\n", Window(waits[1], "worldbossWait_ui_window"));
        Assert.Contains("  label titleRank: Rank\n  label titleName: Name\n  label titleDamge: Damage\n", Window(waits[0], "worldbossWait_ui_window"));
        Assert.Equal(2, unhidden.Split("  button longnv_01\n").Length - 1);
        Assert.Equal(1, hidden.Split("  button longnv_01\n").Length - 1);
        // Bo's second visit: the statue of the first (END's top fighter, in his costume) stands with its NPC's name label.
        Assert.Contains("  button huicheng\n  label name: <color=#48b4f2>" + first + "</color>\n", again);
    }

    /// <summary>
    /// The world boss's hour comes while a role is in the main city: logged in five minutes before it, the small chat
    /// shows no boss time; at the hour on the server's clock the server tells the roles in the main city
    /// (WORLDBOSS_START) and the small chat shows the boss's time left, the role not gone to its waiting area. (The
    /// client's clock is the login's server time plus its frames, 1/30 s each: the server's clock moved on leaves it
    /// behind, so its hour-bound views, the invitation and the daily window's world boss, are not read here.)
    /// </summary>
    [Fact]
    public void TheWorldBossBeginsForTheRolesInTheMainCity()
    {
        string clock = ClockInBossHours(-300);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null;
        string before, begun;
        try
        {
            a = StartRun.Begin();
            TeamTests.LogIn(a, "bossee", "Di");
            before = Window(TeamTests.Screen(a, "frames 10"), "main_chat_ui_window");
            ClockInBossHours(2, clock);
            StartRun.WaitFor(server, "worldboss: begins, told 1 roles in the main city\n");
            begun = Window(TeamTests.Until(a, "frames 10", "分"), "main_chat_ui_window");
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        Assert.Contains("[window] main_chat_ui_window\n", before);
        Assert.DoesNotContain("分", before);
        Assert.Matches(@"  label num: 3\d分\d+秒\n", begun);
    }

    /// <summary>
    /// The capital's area boss (Handlers/AreaBoss.cs) with the server's clock in its hours: Bob's daily window lists
    /// it and opens the area bosses' window (wildboss_ui_window: the boss, its hour and place); Ann takes the Courier
    /// to their capital, Bob the window's "Go", which walks him there; the capital's enter reply shows the boss to both; Bob selects it, Ann's blows are reported
    /// (AREA_CMD_BOSS_ADD_DAMAGE) and the server pushes its HP to both (BOSS_HP_SYNCHP) until it falls on both
    /// clients. Ann, back in the capital afterwards, finds no boss up.
    /// </summary>
    [Fact]
    public void TheAreaBossTakesDamageAndItsHpIsPushedToTheArea()
    {
        string clock = ClockInBossHours();
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log;
        const string ToCapital = "click Dradera3D_ui_window/1\nframes 90\nclick transfer_npc_ui_window/btn_go1\nframes 300";
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            foreach (Process p in new[] { a, b })
            {
                string role = p == a ? "Ann" : "Bob";
                TeamTests.Until(p, "frames 3\nframes 200\nkey Space", "button loginBtn");
                TeamTests.Until(p, "type UserName area" + role + "\nclick loginBtn", "label name: S1");
                if (!StartRun.Peek(p).Contains("[Time] Thread Load Table"))
                {
                    TeamTests.Until(p, "frames 1", "[Time] Thread Load Table");
                }
                TeamTests.Until(p, "click btn_enter", "[window] hero_creat_ui_window");
                // Both of one country, so that both go to its capital.
                TeamTests.Until(p, "click item2\nclick Country_ico1\ntype input_name " + role + "\nclick btn_enter", "label playerNameLabel: " + role);
            }
            // The daily window's area boss opens the area bosses' window: the boss, its hour and place.
            string screen = TeamTests.Until(b, "click ico_actenter\nframes 30\nclick daily_ui_window/item38/btn_goahead\nframes 30", "[window] wildboss_ui_window");
            Assert.Contains("[window] wildboss_ui_window\n  button bg_blk\n  button nameItem_0\n  label cardName: [ff9c00]Mountain Lord\n", screen);
            Assert.Contains("  label label_time_info: 20:00\n", screen);
            Assert.Contains("  label label_place_info: In the capitals\n", screen);
            // Its background (bg_blk) closes it; the daily window opens it again.
            Assert.DoesNotContain("[window] wildboss_ui_window", TeamTests.Screen(b, "click wildboss_ui_window/bg_blk\nframes 10"));
            TeamTests.Until(b, "click ico_actenter\nframes 30\nclick daily_ui_window/item38/btn_goahead\nframes 30", "[window] wildboss_ui_window");
            TeamTests.Until(a, ToCapital, "label name: [ffd800]Mountain Lord[-]");
            // Bob's "Go" (btn_campaign) walks him to the boss: to the main city's transfer NPC (the Courier, NPC 1,
            // SceneNPCType.MainCityTransfer), through the portal into his capital, where the boss shows.
            int walk = StartRun.Peek(server).Length;
            TeamTests.Until(b, "click wildboss_ui_window/btn_campaign\nframes 100", "label name: [ffd800]Mountain Lord[-]");
            string walked = StartRun.Peek(server).Substring(walk);
            Assert.Contains("portal: Bob asks the way to area 3\n", walked);
            screen = TeamTests.Until(b, "click Dradera3D_ui_window/bandit\nframes 10", "  label heroname: [cedfe7]Mountain Lord\n");
            Assert.Matches(@"  label heroname: \[cedfe7\]Mountain Lord\n(  label .*\n)*?  label HPnum: 100%\n", screen);
            // Bob's own HP shows on his head (player_info), apart from the boss's.
            Assert.Matches(@"  label VIP_Num: 0\n  label HPnum: \d+%\n", screen);
            for (int i = 0; i < 12 && !StartRun.Peek(server).Contains(", it falls\n"); i++)
            {
                TeamTests.Screen(a, "key J\nframes 30");
            }
            StartRun.WaitFor(server, ", it falls\n");
            // Bob's client takes the pushed HP: the boss falls there too and its name goes.
            for (int i = 0; i < 15 && screen.Contains("label name: [ffd800]Mountain Lord[-]"); i++)
            {
                screen = TeamTests.Screen(b, "frames 30");
            }
            Assert.DoesNotContain("label name: [ffd800]Mountain Lord[-]", screen);

            // Fallen, the boss is not up: Ann, back in the capital, finds none.
            TeamTests.Until(a, "click Dradera3D_ui_window/1063\nframes 90\nclick transfer_npc_ui_window/btn_go3\nframes 300", "label name: <color=#48b4f2>Elder</color>");
            // (Bob, there too, is among the touchable objects now that a role changing scenes is seen in its new one)
            screen = TeamTests.Until(a, ToCapital, "[window] Dradera3D_ui_window\n  button Bob\n  button 1063\n");
            StartRun.WaitFor(server, "areaboss: area 3 has no boss up\n");
            Assert.DoesNotContain("Mountain Lord", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
        Assert.Contains("areaboss: area 3 shows its boss, hp 3000/3000\n", log);
        Assert.Matches(@"areaboss: Ann did \d+, boss hp \d+\n", log);
        Assert.Contains("areaboss: area 3 has no boss up\n", log);
    }
}
