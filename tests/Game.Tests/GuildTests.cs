using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Guilds between two players against the game-server stand-in: the server and two starts run as their own
/// processes at once; each start logs a new account in and creates its role by device commands. From the main
/// city's guild button, role A founds a guild in the create window (an empty name and diamonds it lacks are
/// refused before anything reaches the server; coins found it); role B finds it in the guild list, views it,
/// has a guild of the same name refused by the server, applies, and A accepts B from the check tab, so both
/// show B among the members and the menu's ranking lists the guild; A renames the guild and B's window shows the
/// new name. Then its management: A sets the
/// notice (B sees it), makes B vice leader from B's row, B rejects a third role's application and A's applicants' tab empties, B lets newcomers in without review (A sees the condition), A
/// makes B elder and hands him the lead, B kicks A (her guild window closes), A finds the guild by search and joins
/// it with one key, leaves it (B's list drops her), B calls the world to join, A touches the call in her world chat
/// and applies by it after B asks for review again, is rejected with all
/// applicants at once, applies again and is accepted. With no king, the main city's king icon shows the guilds that
/// vie for the throne (none in the role's country). From the main city's country button, a role sees its country with the server's treasury and buildings, donates (the treasury rises;
/// a donation beyond its coins is refused), activates a peerage with the feats and picks its salary once.
/// The throne, in two starts of one country: the first guild's founder is crowned; the other, an applicant to her
/// guild until he founds his own (her applicants' tab drops him), a guild leader too, enrols in the king's campaign from the country's king button; the king declares war on another
/// country from the war information, and the war's state reaches both (a second declaration is refused). Then the
/// guild war: the territory's battleground opens the war window with the siege on, whose fight button signs each
/// founder's guild up and takes the first into the siege: its waiting area (name label, count-down), the portal into
/// the fight, a blow on the boss reported, the boss's blast, the boss's name and HP left, the way back to the
/// territory; two hours on a third role logs in, founds a guild, and its war window, as the server decides the duels'
/// turns by their scores, shows the final standings (the fought duel's winner first), its switch the finished war's first guilds and leaders.
/// The territory: entered and left from the guild window; a donation raises the guild to level 2, whose dungeon's
/// fight bought for diamonds is refused (none), its first city fought to its boss's death (back in the territory,
/// none of the city's NPCs show), settled by the server, ranked, and its first-clear reward taken; the medals the city
/// brought to the guild's booty are applied for by the other member and given to him by the leader; the first-clear
/// reward's convene order calls the guild from the country's capital: the call reaches the other member in the main city, who
/// climbs the treasure tower: a throw pays its grid's prize, a die to buy is refused without diamonds. A guild guards
/// its country's escort departure; a car set off from it fills the guild's salary pool, which its leader pays out;
/// he sets the guild's collection time; once it opens he gathers the guild's ore in his capital, hands the task in,
/// and its close pays by the gatherers, its result window telling them.
/// </summary>
[Collection("Engine")]
public class GuildTests
{
    static string Login(string account, string role, string profession = "item2")
    {
        return "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName " + account + "\nclick loginBtn\nframes 200\n"
            + "click btn_enter\nframes 300\nclick " + profession + "\ntype input_name " + role + "\nclick btn_enter\nframes 600\nscreen\n";
    }

    /// <summary>Logs a new role into country 3 (Qingqiu, the creation window's first icon).</summary>
    static string LoginQingqiu(string account, string role)
    {
        return Login(account, role).Replace("click item2\n", "click item2\nclick Country_ico1\n");
    }

    /// <summary>Founds a guild of the name with coins from the main city, then closes the guild's window.</summary>
    static string Found(string guild)
    {
        return "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n"
            + "type guild_create_ui_window/input " + guild + "\nclick guild_create_ui_window/btn_gold\nframes 60\n"
            + "click guild_menu_ui_window/closebtn\nframes 10\n";
    }

    /// <summary>Sends the commands, then `screen`, and returns that screen (the next command's echo ends it).</summary>
    static string Screen(Process p, string commands)
    {
        int from = StartRun.Peek(p).Length;
        StartRun.Send(p, commands + "\nscreen\nframes 1");
        int at = StartRun.WaitFor(p, "> screen\n", from);
        int end = StartRun.WaitFor(p, "> frames 1\n", at);
        return StartRun.Peek(p).Substring(at, end - at);
    }

    static int Count(string log, string text)
    {
        return log.Split(text).Length - 1;
    }

    [Fact]
    public void ARoleFoundsAGuildTheOtherAppliesIsAcceptedAndTheGuildIsRenamed()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, Login("guildann", "Ann"));
            StartRun.Send(b, Login("guildbob", "Bob"));
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");

            // A's guild button opens the (empty) guild list (its btn_title closes it), whose createBtn opens the create
            // window at its prices.
            string screen = Screen(a, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/btn_title\nframes 10");
            Assert.DoesNotContain("[window] guild_main_ui_window", screen);
            screen = Screen(a, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30");
            Assert.Contains("[window] guild_main_ui_window", screen);
            Assert.Matches(@"\[window\] guild_create_ui_window\n(  .*\n)*  button btn_gold\n  label num: 500\n  button btn_diamond\n  label num: 100\n", screen);

            // No name: refused with its tip. Diamonds A lacks: refused too. Nothing reaches the server.
            screen = Screen(a, "click guild_create_ui_window/btn_gold\nframes 10");
            Assert.Contains("label txt_info: The guild name is empty or too long", screen);
            screen = Screen(a, "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_diamond\nframes 30");
            Assert.Contains("[window] money_notenough_ui_window", screen);
            Screen(a, "click money_notenough_ui_window/bg_blk\nframes 10");
            Assert.Equal(0, Count(StartRun.Peek(server), "CS_LOGIC_CMD_GUILD_CREATE "));

            // Coins found it: the guild's own window with A as its leader, 500 of A's 1000 coins taken.
            StartRun.Send(a, "click guild_create_ui_window/btn_gold");
            StartRun.WaitFor(server, "guild: Ann founds \"Lions\"");
            screen = Screen(a, "frames 60");
            Assert.Contains("label txt_info: Guild founded", screen);
            Assert.Matches(@"\[window\] guild_menu_ui_window\n  label label: Lions\n  label label0: 1\n", screen);
            // The city's window (task list, joystick) and its mini map stay open under the guild's.
            Assert.Contains("[window] juxianzhuang_ui_window", screen);
            Assert.Contains("[window] country_map_render_texture_ui_window\n", screen);
            Assert.Contains("label name_label: [f9f8ec]Ann\n  label grade_label: [f9f8ec]1\n  label duty_label: [f9f8ec]Leader", screen);
            Assert.Contains("label lbl_money: 500", screen);

            // B's guild list holds it; its view shows its leader.
            screen = Screen(b, "click main_ui_window/btn_guild\nframes 60");
            Assert.Contains("label name: Lions\n  label grade: 1\n  label num: 1/20\n  label id: 000001\n  label hero_label: Ann", screen);
            screen = Screen(b, "click guild_main_ui_window/btn_view\nframes 30");
            Assert.Matches(@"\[window\] guild_lookup_ui_window\n(  .*\n)*  label label_name: Lions\n  label label_num: 1/20\n", screen);
            Assert.Contains("label name: Ann", screen);

            // A second guild of that name is the server's to refuse.
            screen = Screen(b, "click guild_lookup_ui_window/close\nframes 10\nclick guild_main_ui_window/createBtn\nframes 30\n"
                + "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_gold\nframes 30");
            Assert.Contains("label content: The guild name is taken", screen);
            // The create window's back closes it, back to the list.
            screen = Screen(b, "click error_ui_window/okBtn\nframes 10\nclick guild_create_ui_window/back\nframes 10");
            Assert.DoesNotContain("[window] guild_create_ui_window", screen);
            Assert.Contains("[window] guild_main_ui_window", screen);
            Assert.Equal(2, Count(StartRun.Peek(server), "CS_LOGIC_CMD_GUILD_CREATE "));
            Assert.Equal(1, Count(StartRun.Peek(server), "guild: Ann founds"));

            // B applies; the application waits for the guild and reaches A's check tab.
            StartRun.Send(b, "click guild_main_ui_window/btn_apply");
            StartRun.WaitFor(server, "guild: Bob applies to \"Lions\"");
            screen = Screen(b, "frames 30");
            Assert.Contains("label label: Application sent\n  label content: You applied to join Lions", screen);
            screen = Screen(a, "frames 30\nclick guild_menu_ui_window/menu/check\nframes 30");
            Assert.Contains("label note: [19d42b]1[d1ddec] applicants wait", screen);
            Assert.Contains("label name_label: [f9f8ec]Bob", screen);

            // A accepts B: both show B among the members (B's list gives way to the guild's window).
            StartRun.Send(a, "click guild_menu_ui_window/btn_pass");
            StartRun.WaitFor(server, "guild: Ann accepts Bob into \"Lions\"");
            screen = Screen(a, "frames 30\nclick guild_menu_ui_window/menu/member\nframes 30");
            Assert.Contains("label label: 2/20", screen);
            Assert.Contains("label name_label: [f9f8ec]Bob\n  label grade_label: [f9f8ec]1\n  label duty_label: [f9f8ec]Member", screen);
            // Ann's row holds the combat value her own client sums (CombatValue), a new role's skills, helm, soul, wing,
            // constellation and saddle; Bob's list shows her with the server's (Combat.cs): the same.
            string fight = System.Text.RegularExpressions.Regex.Match(screen, @"\[f9f8ec\]Leader\n  label fighting_label: \[f9f8ec\](\d+)\n").Groups[1].Value;
            Assert.Equal("260", fight);
            screen = Screen(a, "click guild_menu_ui_window/menu/log\nframes 30");
            Assert.Contains("label content: [48b4f2]Bob[d1ddec] joined the guild", screen);
            // The menu's icon_rank: the zone's guilds ranked (GUILD_LIST), Lions first with its two members; its btn_view
            // shows the guild.
            screen = Screen(a, "click guild_menu_ui_window/icon_rank\nframes 30");
            Assert.Contains("[window] guild_rank_ui_window\n  button bg_blk\n  label rank: 1\n  label name: Lions\n  label lv: 1\n  label num: 2/20\n", screen);
            Assert.Contains("  label heroname: Ann\n", screen);
            screen = TeamTests.Until(a, "click guild_rank_ui_window/rank_1/btn_view", "[window] guild_lookup_ui_window");
            Assert.Matches(@"\[window\] guild_lookup_ui_window\n(  .*\n)*  label label_name: Lions\n  label label_num: 2/20\n", screen);
            Screen(a, "click guild_lookup_ui_window/close\nframes 10\nclick guild_rank_ui_window/btn_close\nframes 10");
            screen = Screen(b, "frames 30");
            Assert.Matches(@"\[window\] guild_menu_ui_window\n  label label: Lions\n", screen);
            Assert.Contains("[window] juxianzhuang_ui_window", screen);
            Assert.Contains("label exit: [u]Leave[/u]", screen);
            Assert.Contains("label name_label: [f9f8ec]Ann\n  label grade_label: [f9f8ec]1\n  label duty_label: [f9f8ec]Leader\n  label fighting_label: [f9f8ec]" + fight + "\n", screen);
            Assert.Contains("label name_label: [f9f8ec]Bob", screen);

            // A renames the guild (no name typed: refused; then confirmed in the message box); B's window follows.
            screen = Screen(a, "click guild_menu_ui_window/societyrename\nframes 30\nclick guild_rename_ui_window/surebtn1\nframes 10");
            Assert.Contains("[window] guild_rename_ui_window", screen);
            Assert.Equal(0, Count(StartRun.Peek(server), "CS_LOGIC_CMD_GUILD_RENAME "));
            StartRun.Send(a, "type guild_rename_ui_window/input_name Tigers\nclick guild_rename_ui_window/surebtn1\nframes 30\n"
                + "click error_ui_window/okBtn");
            StartRun.WaitFor(server, "guild: \"Lions\" renamed \"Tigers\" by Ann");
            screen = Screen(a, "frames 60");
            Assert.Matches(@"\[window\] guild_menu_ui_window\n  label label: Tigers\n", screen);
            Assert.DoesNotContain("[window] guild_rename_ui_window", screen);
            screen = Screen(b, "frames 30");
            Assert.Matches(@"\[window\] guild_menu_ui_window\n  label label: Tigers\n", screen);
            // A sets the guild's notice; B's window shows it.
            string annRid = Regex.Match(StartRun.Peek(server), @"founds ""Lions"" \(\d+, rid (\d+)\)").Groups[1].Value;
            string bobRid = Regex.Match(StartRun.Peek(server), @"accepts Bob into ""Lions"" \(rid (\d+)\)").Groups[1].Value;
            screen = Screen(a, "click guild_menu_ui_window/edit\nframes 30");
            Assert.Contains("[window] guild_announce_ui_window\n  button bg_blk\n  label label: Guild notice\n", screen);
            StartRun.Send(a, "type guild_announce_ui_window/input Welcome\nclick guild_announce_ui_window/confirmBtn");
            StartRun.WaitFor(server, "guild: Ann sets the notice of \"Tigers\": Welcome");
            Assert.Contains("label notice: Welcome", Screen(b, "frames 30"));

            // Bob's row in A's list opens the leader's menu for a member; A makes him vice leader.
            screen = Screen(a, "frames 10\nclick guild_menu_ui_window/menu/member\nframes 20\nclick guild_menu_ui_window/member_" + bobRid + "/btn_pass_NOGRAY\nframes 20");
            Assert.Contains("[window] guild_member_manage_ui_window\n  button bgBtn\n  label btn0: Kick\n  button btn\n  label btn1: Hand over the lead\n"
                + "  button btn\n  label btn2: Set vice leader\n  button btn\n  label btn3: Set elder\n", screen);
            StartRun.Send(a, "click guild_member_manage_ui_window/btn2/btn\nframes 20\nclick guild_tips_ui_window/confirm2Btn");
            StartRun.WaitFor(server, "guild: Ann sets Bob's job in \"Tigers\" to 2");
            screen = Screen(a, "frames 30");
            Assert.Contains("label txt_info: Job set", screen);
            Assert.Contains("label name_label: [f9f8ec]Bob\n  label grade_label: [f9f8ec]1\n  label duty_label: [f9f8ec]Vice leader\n", screen);
            // Cid applies (a third start: his login and application); Ann's applicants' tab shows him. Bob, vice leader,
            // rejects all applicants at once: Ann's tab is emptied too (GUILD_APPLICANT_FLUSHED).
            StartRun.Run(Login("guildcid", "Cid") + "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/btn_apply\nframes 30\n");
            StartRun.WaitFor(server, "guild: Cid applies to \"Tigers\"");
            Assert.Contains("label name_label: [f9f8ec]Cid", Screen(a, "click guild_menu_ui_window/menu/check\nframes 30"));
            StartRun.Send(b, "frames 30\nclick guild_menu_ui_window/closebtn\nframes 10\nclick main_ui_window/btn_guild\nframes 60\n"
                + "click guild_menu_ui_window/menu/check\nframes 30\nclick guild_menu_ui_window/refuseBtn");
            StartRun.WaitFor(server, "guild: Bob rejects 1 applicants of \"Tigers\"");
            screen = Screen(a, "frames 30");
            Assert.DoesNotContain("applicants wait", screen);
            Assert.DoesNotContain("label name_label: [f9f8ec]Cid", screen);

            // B, vice leader now, has the applicants' tab: he lets newcomers of 100 combat value in without review;
            // A's condition window shows it.
            screen = Screen(b, "frames 30\nclick guild_menu_ui_window/closebtn\nframes 10\nclick main_ui_window/btn_guild\nframes 60\n"
                + "click guild_menu_ui_window/menu/check\nframes 30\nclick guild_menu_ui_window/setBtn\nframes 30");
            Assert.Contains("[window] guild_recruit_ui_window\n  button bg_blk\n  input input: \n  button checkbox (off)\n", screen);
            StartRun.Send(b, "type guild_recruit_ui_window/input 100\nclick guild_recruit_ui_window/checkbox\nclick guild_recruit_ui_window/saveBtn");
            StartRun.WaitFor(server, "guild: Bob sets the join condition of \"Tigers\": combat 100, audit 0");
            screen = Screen(a, "frames 30\nclick guild_menu_ui_window/menu/check\nframes 30\nclick guild_menu_ui_window/setBtn\nframes 30");
            Assert.Contains("[window] guild_recruit_ui_window\n  button bg_blk\n  input input: 100\n  button checkbox (on)\n", screen);

            // A sets him elder (a vice leader's menu), then hands him the lead: A takes his job.
            StartRun.Send(a, "click guild_recruit_ui_window/btn_close\nframes 10\nclick guild_menu_ui_window/menu/member\nframes 20\n"
                + "click guild_menu_ui_window/member_" + bobRid + "/btn_pass_NOGRAY\nframes 20\nclick guild_member_manage_ui_window/btn2/btn\nframes 20\n"
                + "click guild_tips_ui_window/confirm2Btn");
            StartRun.WaitFor(server, "guild: Ann sets Bob's job in \"Tigers\" to 3");
            screen = Screen(a, "frames 30\nclick guild_menu_ui_window/member_" + bobRid + "/btn_pass_NOGRAY\nframes 20");
            Assert.Contains("label duty_label: [f9f8ec]Elder\n", screen);
            Assert.Contains("label btn2: Set vice leader\n  button btn\n  label btn3: Set member\n", screen);
            screen = Screen(a, "click guild_member_manage_ui_window/btn1/btn\nframes 20");
            Assert.Contains("label label: Hand over the lead\n  label content: Make Bob the guild's Leader?\n", screen);
            StartRun.Send(a, "click guild_tips_ui_window/confirm2Btn");
            StartRun.WaitFor(server, "guild: Ann hands \"Tigers\" to Bob");
            screen = Screen(a, "frames 30");
            Assert.Contains("label txt_info: The lead is handed over", screen);
            Assert.Matches(@"name_label: \[f9f8ec\]Bob\n(  .*\n)*?  label duty_label: \[f9f8ec\]Leader\n(  .*\n)*?  label name_label: \[f9f8ec\]Ann\n(  .*\n)*?  label duty_label: \[f9f8ec\]Elder\n", screen);

            // B, the leader, kicks A out: A's client is told and leaves the guild's window.
            screen = Screen(b, "frames 30\nclick guild_menu_ui_window/menu/member\nframes 30\nclick guild_menu_ui_window/member_" + annRid + "/btn_pass_NOGRAY\nframes 20");
            Assert.Contains("label exit: [u]Disband[/u]", screen);
            StartRun.Send(b, "click guild_member_manage_ui_window/btn0/btn\nframes 20\nclick guild_tips_ui_window/confirm2Btn");
            StartRun.WaitFor(server, "guild: Bob kicks Ann out of \"Tigers\"");
            screen = Screen(b, "frames 30");
            Assert.Contains("label txt_info: Member kicked", screen);
            Assert.DoesNotContain("name_label: [f9f8ec]Ann", screen);
            screen = Screen(a, "frames 30");
            Assert.DoesNotContain("[window] guild_menu_ui_window", screen);

            // A finds the guild by search and joins it with one key (no review, her combat value is enough).
            screen = Screen(a, "click main_ui_window/btn_guild\nframes 60\ntype guild_main_ui_window/input Tig\nclick guild_main_ui_window/searchBtn\nframes 30");
            Assert.Contains("label name: Tigers\n  label grade: 1\n  label num: 1/20\n  label id: 000001\n  label hero_label: Bob", screen);
            StartRun.Send(a, "click guild_main_ui_window/addallBtn");
            StartRun.WaitFor(server, "guild: Ann joins \"Tigers\"");
            screen = Screen(a, "frames 60");
            Assert.Matches(@"\[window\] guild_menu_ui_window\n  label label: Tigers\n", screen);
            Assert.Contains("label name_label: [f9f8ec]Ann\n  label grade_label: [f9f8ec]1\n  label duty_label: [f9f8ec]Member\n", screen);

            // A leaves; B's list no longer holds her.
            StartRun.Send(a, "click guild_menu_ui_window/exit\nframes 20\nclick guild_tips_ui_window/confirm2Btn");
            StartRun.WaitFor(server, "guild: Ann quits \"Tigers\"");
            screen = Screen(a, "frames 60");
            Assert.Contains("label txt_info: You left the guild", screen);
            Assert.DoesNotContain("[window] guild_menu_ui_window", screen);
            screen = Screen(b, "frames 30\nclick guild_menu_ui_window/menu/member\nframes 30");
            Assert.Contains("label label: 1/20", screen);
            Assert.DoesNotContain("name_label: [f9f8ec]Ann", screen);

            // B calls the world to join from the applicants' tab.
            screen = Screen(b, "click guild_menu_ui_window/menu/check\nframes 30\nclick guild_menu_ui_window/publishBtn\nframes 30");
            Assert.Contains("  label name: Guild Tigers recruits\n  label label: Call the world to join the guild\n  label zdl: Asks Combat value 100 or more\n  button applyBtn\n", screen);
            StartRun.Send(b, "click guild_join_ui_window/applyBtn");
            StartRun.WaitFor(server, "guild: Bob recruits for \"Tigers\"");
            screen = Screen(b, "frames 30");
            Assert.Contains("label txt_info: Recruit call sent", screen);
            Assert.DoesNotContain("[window] guild_join_ui_window", screen);
            // A, in no guild, has the call in her world chat: touched, it shows the guild, its notice and the combat value
            // asked (guild_tips2_ui_window).
            Assert.Contains("A guild calls for members: touch to see", Screen(a, "click main_chat_ui_window/bg\nframes 30"));
            screen = Screen(a, "click chat_ui_window/0_chat_content_item_World\nframes 30");
            Assert.Contains("[window] guild_tips2_ui_window\n  button bg_blk\n  label label: ApplyGuild Tigers recruits\n"
                + "  label content: Welcome\n  label combatvalue: [19d42b]100\n", screen);

            // B asks for review again; A's application is turned down with all others at once, her next accepted.
            StartRun.Send(b, "click guild_menu_ui_window/menu/check\nframes 30\nclick guild_menu_ui_window/setBtn\nframes 30\n"
                + "click guild_recruit_ui_window/checkbox\nclick guild_recruit_ui_window/saveBtn");
            StartRun.WaitFor(server, "guild: Bob sets the join condition of \"Tigers\": combat 100, audit 1");
            // A applies by the call's btn2.
            StartRun.Send(a, "click guild_tips2_ui_window/btn2\nframes 30");
            StartRun.WaitFor(server, "guild: Ann applies to \"Tigers\"");
            screen = Screen(b, "frames 30\nclick guild_menu_ui_window/menu/check\nframes 30");
            Assert.Contains("label name_label: [f9f8ec]Ann", screen);
            StartRun.Send(b, "click guild_menu_ui_window/refuseBtn");
            StartRun.WaitFor(server, "guild: Bob rejects 1 applicants of \"Tigers\"");
            screen = Screen(b, "frames 30");
            Assert.DoesNotContain("label name_label: [f9f8ec]Ann", screen);
            StartRun.Send(a, "frames 10\nclick guild_tips_ui_window/confirm1Btn\nframes 10\nclick chat_ui_window/btn_hide\nframes 20\n"
                + "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/btn_apply\nframes 30");
            StartRun.WaitFor(server, "guild: Ann applies to \"Tigers\"", StartRun.Peek(server).LastIndexOf("rejects 1 applicants"));
            StartRun.Send(b, "frames 30\nclick guild_menu_ui_window/btn_pass");
            StartRun.WaitFor(server, "guild: Bob accepts Ann into \"Tigers\"");

            // B donates 100 coins (his guild contribution, item 100095, 10) and logs out; A logs in again: her member list
            // shows B with the time he left and his contribution.
            StartRun.Send(b, "click guild_menu_ui_window/menu/activity\nframes 20\nclick guild_menu_ui_window/menu_3/goahead\nframes 20\n"
                + "click country_donate_ui_window/donate_1/donateBtn");
            StartRun.WaitFor(server, "guild: Bob donates 100 of item 100000 to \"Tigers\", level 2, exp 0, contribution 10");
            StartRun.Stop(b);
            b = null;
            StartRun.Stop(a);
            a = StartRun.Begin();
            StartRun.Send(a, "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName guildann\nclick loginBtn\nframes 200\nclick btn_enter\nframes 600\nscreen\n");
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            // (The first touch after a login only fetches her guild, GuildSys.ShowMainGuildWindow; the second opens it.)
            screen = Screen(a, "frames 100\nclick main_ui_window/btn_guild\nframes 300\nclick main_ui_window/btn_guild\nframes 300");
            Assert.Matches(@"label name_label: \[f9f8ec\]Bob\n(  .*\n)*?  label register_label: \[f9f8ec\]20\d\d-\d\d-\d\d \d\d:\d\d\n  label contribution_label: \[f9f8ec\]10\n", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    [Fact]
    public void TheCountryShowsItsTreasuryAndBuildingsADonationRaisesItAndThePeerageSalaryIsPickedOnce()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null;
        try
        {
            a = StartRun.Begin();
            StartRun.Send(a, Login("countryann", "Ann", "item1"));
            StartRun.UntilShown(a, "label playerNameLabel: Ann");

            // No king yet: the main city's king icon shows the guilds that vie for the throne, none in her country.
            string screen = Screen(a, "click main_ui_window/surpeior_icon\nframes 60");
            Assert.Contains("[window] king_rank_ui_window\n  label label_time: The throne is decided in ", screen);
            Assert.Contains("label label_1: The guilds vie for the throne by their combat value\n  label no_item: No guild yet\n", screen);

            // The country button: the role's country, its power and treasury from the server, its offices vacant.
            screen = Screen(a, "click king_rank_ui_window/btn_close\nframes 10\nclick main_ui_window/btn_country\nframes 60");
            Assert.Matches(@"\[window\] country_ui_window\n  label country_name: (Jinling|Chiyan|Qingqiu)\n(  .*\n)*  label label: 1000\n  label label: 10000\n", screen);
            Assert.Contains("label name: [f82b2b]Vacant", screen);

            // Its buildings: the main palace's prosperity today and the day before (none yet), and the three countries' in all.
            screen = Screen(a, "click country_ui_window/tab2\nframes 30\nclick country_ui_window/build_1\nframes 30");
            Assert.Contains("label labelTodayPro: 0\n  label labelYestPro: 0\n", screen);
            screen = Screen(a, "click zhudian_ui_window/btnAllInfo\nframes 30");
            Assert.Matches(@"\[window\] quanqugaikuang_ui_window\n  label labelAllPro: 0\n", screen);

            // A donation of 100 coins adds 100 to the treasury, on the donation window and (pushed) the country's, its 20
            // feats to the country's power, and 100 to the day's prosperity.
            Screen(a, "click quanqugaikuang_ui_window/btnOk\nframes 10\nclick zhudian_ui_window/btn_close\nframes 10\n"
                + "click country_ui_window/tab1\nframes 10\nclick country_ui_window/donate\nframes 30");
            StartRun.Send(a, "click country_donate_ui_window/donate_1/donateBtn");
            StartRun.WaitFor(server, "country: Ann donates 100 coins, treasury 10100, feats 20");
            screen = Screen(a, "frames 30");
            Assert.Contains("label lbl_money: 900", screen);
            Assert.Matches(@"\[window\] country_ui_window\n(  .*\n)*  label label: 1020\n  label label: 10100\n", screen);
            Assert.Contains("label num: [4be432]10100", screen);
            Assert.Contains("[window] wancheng_ui_window\n  button bgBtn\n  label label_BaoJi: \n  label txt_tips: \n" +
                "  label txt: [ffffff]20\n  label name: Feats\n  label label_content: [d1ddec]Feats [19d42b]x20\n  label txt: [ffffff]100\n  label name: Treasury\n", screen);

            // One of 2000 coins is more than Ann has: refused, nothing reaches the server.
            screen = Screen(a, "click country_donate_ui_window/donate_2/donateBtn\nframes 30");
            Assert.Equal(1, Count(StartRun.Peek(server), "CS_LOGIC_CMD_COUNTRY_DONATE "));
            Assert.Contains("label lbl_money: 900", screen);

            // The donation's feats activate the first peerage, whose salary (200 coins) is picked once.
            screen = Screen(a, "click country_donate_ui_window/backBtn\nframes 30\nclick country_ui_window/peerage\nframes 60");
            Assert.Contains("label label: Activate", screen);
            Assert.Contains("label salary: Pick salary", screen);
            StartRun.Send(a, "click country_peerage_ui_window/levelup");
            StartRun.WaitFor(server, "country: Ann takes peerage 1");
            StartRun.Send(a, "frames 30\nclick country_peerage_ui_window/salary");
            StartRun.WaitFor(server, "country: Ann picks the salary of peerage 1, 200 coins");
            screen = Screen(a, "frames 30");
            Assert.Contains("label lbl_money: 1100", screen);
            Assert.Contains("label num: 20/500", screen);
            screen = Screen(a, "click country_peerage_ui_window/salary\nframes 30");
            Assert.Contains("label salary: Salary picked", screen);
            Assert.Contains("label lbl_money: 1100", screen);
            Assert.Equal(1, Count(StartRun.Peek(server), "CS_LOGIC_CMD_COUNTRY_PICK_SALARY "));
            screen = Screen(a, "click country_peerage_ui_window/bg_blk\nframes 10\nclick country_ui_window/tab2\nframes 30\nclick country_ui_window/build_1\nframes 30");
            Assert.Contains("label labelTodayPro: 100\n  label labelYestPro: 0\n", screen);

            // Ann founds a guild and disbands it, not kept, from its window's leave button.
            StartRun.Send(a, "click country_ui_window/closebtn\nframes 10\n" + Found("Owls"));
            StartRun.WaitFor(server, "guild: Ann founds \"Owls\"");
            screen = Screen(a, "frames 30\nclick main_ui_window/btn_guild\nframes 60\nclick guild_menu_ui_window/exit\nframes 20");
            Assert.Contains("label exit: [u]Disband[/u]", screen);
            Assert.Contains("label lable_guild_name: [cedfe7]Owls[0eef48] Lv1\n", screen);
            StartRun.Send(a, "click guild_tips_ui_window/btn3\nclick guild_tips_ui_window/confirm2Btn");
            StartRun.WaitFor(server, "guild: Ann dissolves \"Owls\"");
            screen = Screen(a, "frames 60");
            Assert.Contains("label txt_info: The guild is disbanded", screen);
            Assert.DoesNotContain("[window] guild_menu_ui_window", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            StartRun.Stop(server);
        }
    }

    [Fact]
    public void TheFirstGuildsFounderIsKingAnotherLeaderEnrolsInTheCampaignAndTheKingDeclaresWar()
    {
        // The server's clock, moved on once the guild war's siege is to be over.
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, "0");
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null, c = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, LoginQingqiu("kingann", "Ann") + Found("Lions"));
            StartRun.Send(b, LoginQingqiu("kingbob", "Bob"));
            StartRun.WaitFor(server, "country: Ann is crowned king of country 3", 0, 120);
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            // Bob applies to Lions first: Ann's applicants' tab holds him until he founds his own guild, when the
            // server takes him off it (GUILD_APPLICANT_DELETED).
            StartRun.Send(b, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/btn_apply");
            StartRun.WaitFor(server, "guild: Bob applies to \"Lions\"");
            Assert.Matches(@"label note: \[19d42b\]1\[d1ddec\] applicants wait\n(  .*\n)*  label name_label: \[f9f8ec\]Bob\n",
                Screen(a, "frames 10\nclick main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/check\nframes 30"));
            StartRun.Send(b, "frames 30\n" + Found("Tigers"));
            StartRun.WaitFor(server, "guild: Bob founds \"Tigers\"");
            string screen = Screen(a, "frames 30");
            Assert.Matches(@"\[window\] guild_menu_ui_window\n  label label: Lions\n", screen);
            Assert.DoesNotContain("applicants wait", screen);
            Assert.DoesNotContain("label name_label: [f9f8ec]Bob", screen);
            Screen(a, "click guild_menu_ui_window/closebtn\nframes 10");
            Assert.Equal(1, Count(StartRun.Peek(server), "is crowned king"));

            // Ann holds the throne in both starts' country windows (pushed to B, online in the country).
            screen = Screen(a, "click main_ui_window/btn_country\nframes 60");
            Assert.Contains("label label: King\n  label title: \n  label name: Ann", screen);
            screen = Screen(b, "click main_ui_window/btn_country\nframes 60");
            Assert.Contains("label name: Ann", screen);

            // Bob, a guild leader, enrols against the king in the campaign window.
            screen = Screen(b, "click country_ui_window/king\nframes 60");
            Assert.Matches(@"\[window\] king_campaign_ui_window\n  label label: Qingqiu\n  label name: Ann\n(  .*\n)*  label label_bangpai_2: Lions\n", screen);
            StartRun.Send(b, "click king_campaign_ui_window/btn_campaign\nframes 10\nclick error_ui_window/okBtn");
            StartRun.WaitFor(server, "country: Bob of \"Tigers\" enrols against king Ann");
            screen = Screen(b, "frames 30");
            Assert.Contains("label txt_info: You enrolled in the campaign", screen);
            Assert.Contains("label rank: 1\n  label name: Bob\n  label bangpai: Tigers\n  label money: 0", screen);
            Assert.Contains("label add: Add funds", screen);

            // The king sees Bob in the list; the king may not enrol himself: the server refuses.
            screen = Screen(a, "click country_ui_window/king\nframes 60");
            Assert.Contains("label rank: 1\n  label name: Bob\n  label bangpai: Tigers", screen);
            StartRun.Send(a, "click king_campaign_ui_window/btn_campaign\nframes 10\nclick error_ui_window/okBtn");
            StartRun.WaitFor(server, "country: Ann's enrolment refused, king or candidate already");
            screen = Screen(a, "frames 30");
            Assert.Contains("label content: The king and the candidates may not enrol", screen);
            Screen(a, "click error_ui_window/okBtn\nclick king_campaign_ui_window/btn_close\nframes 10");

            // Bob may not declare war; Ann, the king, declares it on the country the window offers first.
            screen = Screen(b, "click king_campaign_ui_window/btn_close\nframes 10\nclick country_ui_window/information\nframes 30\n"
                + "click country_information_ui_window/xuanzhan\nframes 10");
            Assert.Contains("label txt_info: Only the king declares war", screen);
            Assert.Contains("label labelWarTime: No war declared", screen);
            screen = Screen(a, "click country_ui_window/information\nframes 30\nclick country_information_ui_window/xuanzhan\nframes 30");
            Assert.Matches(@"\[window\] country_xinxi_ui_window\n  label name: Chiyan\n  label num: 1000\n  label num: 10000\n", screen);
            StartRun.Send(a, "click country_xinxi_ui_window/duel_btn\nframes 10\nclick error_ui_window/okBtn");
            StartRun.WaitFor(server, "country: Ann declares war on country 2, treasury 8000");
            screen = Screen(a, "frames 30");
            Assert.DoesNotContain("[window] country_xinxi_ui_window", screen);
            Assert.Matches(@"\[window\] country_information_ui_window\n  label label: 1000\n  label label: 8000\n  label name: Qingqiu\n  label labelMy: Mine\n  label name: Chiyan\n", screen);
            Assert.Matches(@"  label label1: The city war starts at \d+:00\n  label label2: Hold the city for \d+ minutes\n  label label: Double rewards at \d+:00\n", screen);
            screen = Screen(b, "frames 30");
            Assert.Matches(@"\[window\] country_information_ui_window\n(  .*\n)*  label name: Qingqiu\n  label labelMy: Mine\n  label name: Chiyan\n", screen);

            // A second declaration while the war is pending is the server's to refuse.
            StartRun.Send(a, "click country_information_ui_window/xuanzhan1\nframes 30\nclick country_xinxi_ui_window/duel_btn\nframes 10\nclick error_ui_window/okBtn");
            StartRun.WaitFor(server, "country: Ann's declaration refused, a war is pending");
            Assert.Contains("label content: War has already been declared", Screen(a, "frames 10"));

            // The guild war: in the territory the battleground (building 4) opens the war window (GWAR_GM_TIME: the
            // siege opened as the server started, GWAR_CLIENT_UI) with the siege on; its fight button signs the guild
            // up (GWAR_SIEGE_ENTER), Ann's Lions first, then Bob's Tigers.
            StartRun.Send(a, "click error_ui_window/okBtn\nclick country_information_ui_window/closebtn\nclick country_ui_window/closebtn\nframes 10\nclick main_ui_window/btn_guild\nframes 30");
            screen = Screen(a, "click guild_menu_ui_window/icon_go\nframes 100\nclick Dradera3D_ui_window/4\nframes 250\n"
                + "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/4\nframes 60");
            Assert.Matches(@"\[window\] guildwar_main_ui_window\n  button step1\n  label Label: \[ffff00\]Siege\n(  .*\n)*  label leftTitle: Siege\n  label countdown: \[ff0f0f\]Siege ends in \d+ min \d+ s\n(  .*\n)*  button fight_btn\n", screen);
            // The siege's end on the server's clock (its count-down), from which the duels start 5 minutes on.
            System.Text.RegularExpressions.Match left = System.Text.RegularExpressions.Regex.Match(screen, @"Siege ends in (\d+) min (\d+) s");
            DateTimeOffset duels = DateTimeOffset.UtcNow.AddMinutes(int.Parse(left.Groups[1].Value) + 5).AddSeconds(int.Parse(left.Groups[2].Value));
            StartRun.Send(a, "click guildwar_main_ui_window/fight_btn\nframes 30");
            StartRun.WaitFor(server, "guildwar: Ann signs \"Lions\" up, guild 1 of the war");
            // Signed up, Ann is in the siege's waiting area (its boss, level 1, made from its model row): the fight
            // window and the waiting area's window with the count-down, the fighters in the room, her name label and
            // the helpers' slots.
            // (the window opens with its count-down hidden, shown at the siege's next 1 s tick, WaitFightStartTimer)
            screen = Screen(a, "frames 10");
            for (int i = 0; i < 30 && !(screen.Contains("[window] guildwar_attackcity_wait_ui_window\n  label txt_time: ") && screen.Contains("  label uname: [d1ddec]Ann\n")); i++) screen = Screen(a, "frames 10");
            Assert.Matches(@"\[window\] guildwar_attackcity_wait_ui_window\n  label txt_time: Siege ends in 00:5\d:\d\d\n(  .*\n)*  label txt_num: \[19d42b\]1/", screen);
            Assert.Contains("  label uname: [d1ddec]Ann\n  label guildname: <Lions>\n  label label: Tap to deploy\n", screen);
            Assert.Contains("[window] play_ui_window", screen);
            // The siege is on: the portal she stands in takes her into the fight (GWAR_SIEGE_START); her blows (struck
            // as she comes in, the boss striking at once as its idle loops) on
            // the boss are reported (GWAR_SIEGE_SYNC) and taken off its HP by the server; the boss's blast fells her
            // (GWAR_SIEGE_DEAD): back in the waiting area, the fight window shows the boss's name and HP left, the
            // waiting area the revive's wait and price.
            // Her fight begins as the portal's GWAR_SIEGE_START is answered (the waiting area's window closes), and the
            // boss fells her within half a second of it: her blows follow that answer, not a count of frames.
            for (int i = 0; i < 300 && Screen(a, "frames 0").Contains("[window] guildwar_attackcity_wait_ui_window"); i++) { }
            StartRun.Send(a, string.Concat(System.Linq.Enumerable.Repeat("press play_ui_window/attackBtn\nrelease play_ui_window/attackBtn\nframes 10\n", 8)));
            StartRun.WaitFor(server, "CS_LOGIC_CMD_GWAR_SIEGE_START");
            StartRun.WaitFor(server, " to the siege's boss, boss hp ");
            // (one blow or two before the boss's fells her, 945 and 1417: at most 2362 of its 2500 HP; it stands)
            Assert.Matches(@"guildwar: Ann did \d+ to the siege's boss, boss hp [1-9]\d*\n", StartRun.Peek(server));
            // The portal moved her alone: the siege makes her scene self from her fight player (no second self).
            Assert.DoesNotContain("CPortal.Transfer", StartRun.Peek(a));
            StartRun.UntilServer(a, server, "guildwar: Ann falls in the siege");
            screen = Screen(a, "frames 10");
            // (the window opens again with its revive button hidden, shown at the fall's next 1 s tick, RevieWaitTimer)
            for (int i = 0; i < 30 && !(screen.Contains("[window] guildwar_attackcity_wait_ui_window") && screen.Contains("label BossName: ")
                && screen.Contains("  label txt_time: Revive in ")); i++)
            {
                screen = Screen(a, "frames 10");
            }
            Assert.Matches(@"\n  label BossName: Demon King\n  label num: [1-9]\d?(\.\d+)?%\n", screen);
            Assert.Matches(@"\[window\] guildwar_attackcity_wait_ui_window\n(  .*\n)*  label txt_time: Revive in 00:00:\d\d\n  label txt_num: 50 diamonds\n", screen);
            // The fight window's ranking folds (inside) and opens again (outside).
            Assert.Contains("  button outside\n", Screen(a, "click play_ui_window/inside\nframes 5"));
            Assert.Contains("  button inside\n", Screen(a, "click play_ui_window/outside\nframes 5"));
            // Her revive for diamonds asks first; she has none, so OK only tells her so.
            Assert.Contains("label content: Revive now for 50 diamonds?", Screen(a, "click guildwar_attackcity_wait_ui_window/btn_revive\nframes 10"));
            Assert.Contains("label txt_info: Not enough diamonds", Screen(a, "click error_ui_window/okBtn\nframes 10"));
            // After the fight the waiting area's way back still leads to the territory she came from: the war
            // window reopened over its battleground.
            screen = Screen(a, "click guildwar_attackcity_wait_ui_window/back_btn\nframes 300");
            Assert.DoesNotContain("[window] guildwar_attackcity_wait_ui_window", screen);
            Assert.Matches(@"\[window\] guildwar_main_ui_window\n(  .*\n)*  button fight_btn\n(.*\n)*  label name: <color=#06ff00>Battleground</color>\n", screen);
            StartRun.Send(b, "click country_information_ui_window/closebtn\nclick country_ui_window/closebtn\nframes 10\nclick main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/icon_go\nframes 100\nclick Dradera3D_ui_window/4\nframes 250\n"
                + "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/4\nframes 60\n"
                + "click guildwar_main_ui_window/fight_btn\nframes 30");
            StartRun.WaitFor(server, "guildwar: Bob signs \"Tigers\" up, guild 2 of the war", 0, 120);

            // The duels: the server's clock moved on to just before them, Ann and Bob log in again and their war windows'
            // fight buttons take them into the duels' waiting area (GWAR_DUEL_ENTER), where the server pairs Lions and
            // Tigers. As the first round's fight begins each is given the other (GWAR_DUEL_GET_OPPONENT); Ann's blows
            // fight Bob's likeness, and the end of her fight (GWAR_DUEL_FIGTH_OVER) decides the duel: the round's result.
            File.WriteAllText(clock, ((duels.AddSeconds(-45) - DateTimeOffset.UtcNow).TotalHours).ToString(System.Globalization.CultureInfo.InvariantCulture));
            StartRun.Stop(a);
            StartRun.Stop(b);
            a = StartRun.Begin();
            b = StartRun.Begin();
            string duel = "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName {0}\nclick loginBtn\nframes 200\nclick btn_enter\nframes 700\n"
                + "click main_ui_window/btn_guild\nframes 300\nclick main_ui_window/btn_guild\nframes 100\nclick guild_menu_ui_window/icon_go\nframes 100\n"
                + "click Dradera3D_ui_window/4\nframes 250\nclick main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/closebtn\nframes 10\n"
                + "click Dradera3D_ui_window/4\nframes 60\nclick guildwar_main_ui_window/fight_btn\nframes 100";
            // Ann's war window, before the duels, holds the siege's guild ranking (damageRankBtn); its ReturnBtn goes back,
            // and so does its background (bg_blk).
            StartRun.Send(a, string.Format(duel, "kingann").Replace("click guildwar_main_ui_window/fight_btn", "click guildwar_main_ui_window/damageRankBtn\n"
                + "frames 30\nscreen\nclick guildwar_rank_ui_window/ReturnBtn\nframes 10\nscreen\nclick guildwar_main_ui_window/damageRankBtn\n"
                + "frames 30\nclick guildwar_rank_ui_window/bg_blk\nframes 10\nscreen\nclick guildwar_main_ui_window/fight_btn"));
            StartRun.Send(b, string.Format(duel, "kingbob"));
            StartRun.WaitFor(server, "guildwar: Ann of \"Lions\" enters the duels", 0, 180);
            StartRun.WaitFor(server, "guildwar: Bob of \"Tigers\" enters the duels", 0, 180);
            Assert.Contains("guildwar: duels \"Lions\" (red) against \"Tigers\" (black)", StartRun.Peek(server));
            string[] ranked = StartRun.Peek(a).Split("> screen\n");
            Assert.Matches(@"\[window\] guildwar_rank_ui_window\n(  .*\n)*  label rank: 1\n  label name: Lions\n  label numOrPos: 1\n  label damage: [1-9]\d*\n"
                + @"(  .*\n)*  button ReturnBtn\n", ranked[1]);
            Assert.Contains("[window] guildwar_main_ui_window\n", ranked[2]);
            Assert.DoesNotContain("[window] guildwar_rank_ui_window", ranked[2]);
            Assert.Contains("[window] guildwar_main_ui_window\n", ranked[3]);
            Assert.DoesNotContain("[window] guildwar_rank_ui_window", ranked[3]);
            // Bob's waiting area: his guild in blue, the other in red (its member counted once its entry reaches him), the scores.
            screen = Screen(b, "frames 60");
            Assert.Contains("[window] guildwar_battle_wait_ui_window", screen);
            Assert.Matches(@"  label txt_name: \[48b4f2\]Tigers\n  label txt_join_member_num: Members in: 1\n  label txt_point: Score: 0\n", screen);
            Assert.Matches(@"  label txt_name: \[f51414\]Lions\n  label txt_join_member_num: Members in: \d\n  label txt_point: Score: 0\n", screen);
            // Both play on (the duels' timers run on their clocks) until the first round's fight pairs them; then Ann strikes.
            for (int i = 0; i < 200 && !StartRun.Peek(server).Contains(" in turn 1 round "); i++)
            {
                StartRun.Send(b, "frames 120");
                Screen(a, "frames 120");
            }
            // Each client fights the other's likeness (Ann by her blows; Bob, untouched, falls to Ann's); the first end
            // reported decides the duel for the server, and each fight's end shows its round's result for 2 s: what both
            // saw until both had theirs.
            string seenA = "", seenB = "";
            for (int i = 0; i < 300 && !(seenA.Contains("label win_desc: ") && seenB.Contains("label win_desc: ")); i++)
            {
                seenB += Screen(b, "frames 30");
                seenA += Screen(a, "press play_ui_window/attackBtn\nrelease play_ui_window/attackBtn\nframes 10");
            }
            // The duels' opening on the server's clock is pushed to the signed-up guilds' members online (GWAR_DUEL_UI_ENTER;
            // its invitation shows only outside the war's windows).
            StartRun.WaitFor(server, "guildwar: the duels open, ", 0, 120);
            Match won = Regex.Match(StartRun.Peek(server), @"guildwar: (Ann|Bob) wins the duel of Ann and Bob, ""Lions"" ([01]) : ([01]) ""Tigers"" in turn 1\n");
            Assert.True(won.Success);
            string first = won.Groups[1].Value == "Ann" ? "Lions" : "Tigers", second = first == "Lions" ? "Tigers" : "Lions";
            Assert.Matches(@"\[window\] guildwar_battle_round_result_ui_window\n(  .*\n)*  label win_desc: You (defeated|were defeated by) Bob\n", seenA);
            Assert.Matches(@"\[window\] guildwar_battle_round_result_ui_window\n(  .*\n)*  label win_desc: You were defeated by Ann\n", seenB);

            // Two hours on, the siege is over. A third role, Cid, logs in (his clock is the server's) and founds a
            // guild; as he opens its war window the duels' turns are decided by their scores (the first turn's one fight:
            // its winner's guild goes on), and past the duels' end on his clock the window shows the final standings
            // (SCGWarDuelResult).
            File.WriteAllText(clock, "2");
            c = StartRun.Begin();
            StartRun.Send(c, LoginQingqiu("kingcid", "Cid") + Found("Wolves"));
            StartRun.WaitFor(server, "guild: Cid founds \"Wolves\"", 0, 120);
            screen = Screen(c, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/icon_go\nframes 100\nclick Dradera3D_ui_window/4\nframes 250\n"
                + "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/4\nframes 60");
            Assert.Matches(@"\[window\] guildwar_main_ui_window\n(  .*\n)*  label leftTitle: Final standings\n  label centerTips: \[ffff00\]The guild war is over\n"
                + @"  label name: 1\." + first + @"\n  button name\n  label rank: \n  label name: 2\." + second + @"\n", screen);
            StartRun.WaitFor(server, "guildwar: duel \"Lions\" " + won.Groups[2].Value + " : " + won.Groups[3].Value + " \"Tigers\" in turn 1, \"" + first + "\" wins");
            StartRun.WaitFor(server, "guildwar: the duels are over, \"" + first + "\" first of 2");
            Assert.Equal(1, Count(StartRun.Peek(server), "guildwar: the duels are over"));
            // Past the war's end its switchBtn asks for the just-finished war (GWAR_CLIENT_UI, is_last_week 0): the
            // first places' guilds and leaders.
            screen = Screen(c, "click guildwar_main_ui_window/switchBtn\nframes 100");
            Assert.Contains("[window] guildwar_lastweek_ui_window\n  button btn_back\n  button guild1\n  label guildName: " + first + "\n  label masterName: "
                + won.Groups[1].Value + "\n  button guild2\n  label guildName: " + second + "\n  label masterName: " + (first == "Lions" ? "Bob" : "Ann") + "\n  button guild3\n", screen);
            Assert.DoesNotContain("[window] loading_ui_window", screen);
            // Its ruleBtn opens the help box (the window sets no text of its own).
            Assert.Contains("[window] helpInfo_ui_window\n", Screen(c, "click guildwar_lastweek_ui_window/ruleBtn\nframes 10"));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            if (c != null) StartRun.Stop(c);
            StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
    }
    [Fact]
    public void TheGuildTerritoryIsEnteredAndLeftADonationRaisesTheGuildToLevelTwoWhoseDungeonIsFoughtAndRanked()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, LoginQingqiu("landann", "Ann"));
            StartRun.Send(b, Login("landbob", "Bob"));
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            StartRun.Send(a, Found("Lions"));
            StartRun.WaitFor(server, "guild: Ann founds \"Lions\"");
            // Bob joins (the convene call at the end reaches him).
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            StartRun.Send(b, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/btn_apply\nframes 10");
            StartRun.WaitFor(server, "guild: Bob applies to \"Lions\"");
            StartRun.Send(a, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/check\nframes 30\n"
                + "click guild_menu_ui_window/btn_pass\nframes 10\nclick guild_menu_ui_window/closebtn\nframes 10");
            StartRun.WaitFor(server, "guild: Ann accepts Bob into \"Lions\"");
            StartRun.Send(b, "frames 30\nclick guild_menu_ui_window/closebtn\nframes 10");

            // At guild level 1 the activities hold only the donation's go button: the dungeon's is locked.
            string screen = Screen(a, "frames 20\nclick main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_1/goahead\nframes 10");
            Assert.Contains("label label0: 1\n", screen);
            Assert.Equal(1, Count(screen, "button goahead"));
            Assert.Contains("! no active object goahead under guild_menu_ui_window/menu_1", StartRun.Peek(a));

            // The guild window's territory button loads the territory: the scene window shows its group (the
            // button back to the city) and none of the city's NPCs; that button leads back to the city's NPCs.
            int from = StartRun.Peek(server).Length;
            StartRun.Send(a, "click guild_menu_ui_window/icon_go\nframes 10");
            StartRun.UntilServer(a, server, "city: Ann enters, sees", from);
            screen = Screen(a, "frames 30");
            Assert.Contains("city: Ann enters, sees 0 roles", StartRun.Peek(server).Substring(from));
            Assert.DoesNotContain("[window] guild_menu_ui_window", screen);
            Assert.Matches(@"\[window\] juxianzhuang_ui_window\n(  .*\n)*  button retun_maincity\n", screen);
            Assert.Contains("[window] country_map_render_texture_ui_window\n", screen);
            Assert.Equal(1, Count(screen, "[window] juxianzhuang_ui_window\n"));
            Assert.DoesNotContain("Elder", screen);
            from = StartRun.Peek(server).Length;
            StartRun.Send(a, "click juxianzhuang_ui_window/retun_maincity\nframes 10");
            StartRun.UntilServer(a, server, "city: Ann enters, sees", from);
            screen = Screen(a, "frames 30");
            Assert.Contains("city: Ann leaves", StartRun.Peek(server).Substring(from));
            // Back in the city she sees Bob there, who is told of her again (her pets with her).
            Assert.Contains("city: Ann enters, sees 1 roles", StartRun.Peek(server).Substring(from));
            Assert.DoesNotContain("button retun_maincity", screen);
            Assert.Contains("label name: <color=#48b4f2>Elder</color>", screen);

            // A donation of 100 coins gives the guild the 1000 exp of its level 1: it rises to level 2.
            screen = Screen(a, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_3/goahead\nframes 20");
            Assert.Contains("[window] country_donate_ui_window", screen);
            Assert.Contains("label label: Level1\n  label num: 0/1000\n", screen);
            StartRun.Send(a, "click country_donate_ui_window/donate_1/donateBtn");
            StartRun.WaitFor(server, "guild: Ann donates 100 of item 100000 to \"Lions\", level 2, exp 0");
            screen = Screen(a, "frames 30");
            Assert.Contains("label label: Level2\n  label num: 0/2000\n", screen);
            Assert.Matches(@"label num: \[4be432\]4/5\n(  .*\n)*?  label num: 10\n", screen);
            Assert.Matches(@"\[window\] guild_menu_ui_window\n  label label: Lions\n  label label0: 2\n", screen);
            // The window's members who may still gain the guild experience by donating today: one of 25 has (GUILD_ADD_EXP_VALID_PUSH).
            Assert.Contains("label num: [0eef48]24/25\n", screen);
            // One of 50 diamonds (EC_DiamondID's item), which Ann has none of: the charge window, nothing sent.
            screen = Screen(a, "click country_donate_ui_window/donate_2/donateBtn\nframes 30");
            Assert.Contains("[window] charge__ui_window", screen);
            Assert.Equal(1, Count(StartRun.Peek(server), "CS_LOGIC_CMD_GUILD_DONATE "));

            // Now the dungeon's go button leads into the territory, and there it opens the dungeon with its data (the peach party's
            // go button is the leader's too: GuildPeachTests).
            screen = Screen(a, "click charge__ui_window/btn_close\nframes 10\nclick wancheng_ui_window/bgBtn\nclick country_donate_ui_window/backBtn\nframes 10\n"
                + "click guild_menu_ui_window/menu/activity\nframes 20");
            Assert.Equal(6, Count(screen, "button goahead"));
            from = StartRun.Peek(server).Length;
            StartRun.Send(a, "click guild_menu_ui_window/menu_1/goahead\nframes 10");
            StartRun.UntilServer(a, server, "city: Ann enters, sees", from);
            screen = Screen(a, "frames 30");
            Assert.Contains("city: Ann enters", StartRun.Peek(server).Substring(from));
            Assert.Contains("button retun_maincity", screen);
            from = StartRun.Peek(server).Length;
            screen = Screen(a, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_1/goahead\nframes 30");
            Assert.Contains("CS_LOGIC_CMD_GUILD_PWORLD_DATA", StartRun.Peek(server).Substring(from));
            Assert.Contains("[window] guild_fuben_ui_window\n  button Level1\n  label order_laber: 1\n  label name: Wolf Den\n", screen);
            // A fight bought for diamonds: confirmed, and refused by the server, Ann has none.
            screen = Screen(a, "click guild_fuben_ui_window/btn_add_time\nframes 20");
            Assert.Contains("label content: Buy a fight for 20 diamonds?", screen);
            StartRun.Send(a, "click error_ui_window/okBtn");
            StartRun.WaitFor(server, "guild: Ann's dungeon fight not bought, diamonds short");
            Assert.Contains("[window] money_notenough_ui_window", Screen(a, "frames 30"));
            Screen(a, "click money_notenough_ui_window/bg_blk\nframes 10");

            // Bob opens the same city in the territory; once Ann's fight starts (GUILD_PWORLD_START_PUSH) the level is
            // taken: his fight button shows who fights it and the time left, and the tip closes when her fight ends.
            Screen(b, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_1/goahead\nframes 100");
            screen = Screen(b, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_1/goahead\nframes 30\nclick guild_fuben_ui_window/Level1\nframes 40");
            Assert.Contains("[window] guild_fuben_specific_ui_window\n", screen);

            // Its first chapter opens the city: its boss untouched, the day's three fights; the fight button starts
            // it (CSGuildPworldStartReq) and the boss's level loads; the fight on auto kills the boss, the server
            // takes its HP off the guild's boss (GUILD_PWORLD_FINISH) and the end window shows the city taken and
            // the rewards: the guild's exp for the four quarters and its medals for the city, the fighter's guild
            // exp and coins.
            screen = Screen(a, "click guild_fuben_ui_window/Level1\nframes 40");
            Assert.Matches(@"\[window\] guild_fuben_specific_ui_window\n  label city_title: Chapter 1\n  label name: Wolf Den\n  label strip_label: 0.00%\n", screen);
            Assert.Contains("label times_label: 3\n", screen);
            // (the level's load, the server's answers and the fight on auto, by random blows, take their own time)
            // (Bob looks while her fight is on: she runs no frames until he has)
            from = StartRun.Peek(server).Length;
            int loading = StartRun.Peek(a).Length;
            StartRun.Send(a, "click guild_fuben_specific_ui_window/rollBtn\nframes 10");
            StartRun.UntilServer(a, server, "guild: Ann of \"Lions\" starts dungeon level 101, fight 1 of 3", from);
            screen = Screen(b, "frames 10\nclick guild_fuben_specific_ui_window/rollBtn\nframes 10");
            Assert.Matches(@"\[window\] guild_fuben_tips_ui_window\n  button bg_blk\n  label txt_content: \[d1ddec\]Ann is fighting this level\. Free in 0[12]:\d\d\n", screen);
            for (int i = 0; i < 60 && !StartRun.Peek(a).Substring(loading).Contains("[Time] Init Monster"); i++) Screen(a, "frames 30");
            Screen(a, "frames 60\nclick play_ui_window/Autobtn\nframes 10");
            StartRun.UntilServer(a, server, "guild: Ann deals 800 to the boss of level 101", from);
            StartRun.WaitFor(server, "guild: Ann deals 800 to the boss of level 101, 0 left, 100% done, 30 coins, guild exp 60");
            screen = Screen(b, "frames 30");
            Assert.DoesNotContain("[window] guild_fuben_tips_ui_window", screen);
            Assert.Equal(1, Count(StartRun.Peek(server), "starts dungeon level 101"));
            Screen(b, "click guild_fuben_specific_ui_window/back_btn\nframes 10\nclick guild_fuben_ui_window/back_btn\nframes 20\n"
                + "click juxianzhuang_ui_window/retun_maincity\nframes 100");
            // (the result window shows its rewards one by one, its return button last, then counts down)
            screen = TeamTests.Until(a, "frames 10", "  button btn_return\n");
            Assert.Matches(@"\[window\] guild_fuben_result_ui_window\n  label txt_jinduValue: \[0eef48\]100%\n  label txt_jinduValue1: \[f82b2b\]\+100%\n"
                + @"  button guild_drop_item0\n  label txt_num: 40\n  button guild_drop_item1\n  label txt_num: 5\n  label txt_num: x20\n"
                + @"  button player_drop_item0\n  label txt_num: \[d1ddec\]30\n  button btn_return\n", screen);

            // Its count-down leads back to the territory (none of the city's NPCs there); the city again: taken, the fight counted, and the
            // members' damage ranking (GUILD_PWORLD_RANK) with Ann first for the whole boss.
            screen = Screen(a, "frames 200\nclick guild_fuben_specific_ui_window/back_btn\nframes 10\nclick guild_fuben_ui_window/Level1\nframes 30");
            Assert.DoesNotContain("[window] guild_fuben_result_ui_window", screen);
            Assert.Contains("label lbl_money: 430", screen);
            Assert.Contains("button retun_maincity", screen);
            Assert.DoesNotContain("Elder", screen);
            Assert.Contains("label strip_label: 100.00%\n", screen);
            Assert.Contains("label rank: [fe6d2d]1.\n  label name: [fe6d2d]Ann\n  label damage: [fe6d2d]100.00%\n", screen);
            Assert.Contains("label times_label: 2\n", screen);

            // The city taken, its first-clear reward (get) is Ann's once: 100 coins into the bag.
            StartRun.Send(a, "click guild_fuben_specific_ui_window/get\nframes 30");
            StartRun.WaitFor(server, "guild: Ann takes the first-clear reward of dungeon level 101");
            screen = Screen(a, "click wancheng_ui_window/bgBtn\nframes 10");
            Assert.Contains("label lbl_money: 530", screen);

            // The city taken brought its medals to the guild's booty (pushed, GUILD_ZLP_NOTIFY): Bob's guild window
            // lists them (the activities' booty row, after the table's guild exp) and he applies for one
            // (GUILD_ZLP_REQ); Ann, the leader, sees him among its applicants (checkout) and gives him one
            // (GUILD_ZLP_FEN): it reaches his bag, and both lists show four left.
            screen = Screen(b, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_7/goahead\nframes 60");
            Assert.Contains("[window] guild_booty_ui_window\n  button boss\n  label label1: 0\n  label label2: 0\n  button ico\n  button apply\n"
                + "  label label: Apply\n  label label1: 5\n  label label2: 0\n", screen);
            StartRun.Send(b, "click guild_booty_ui_window/booty_0/item_1/apply\nframes 10");
            StartRun.WaitFor(server, "guild: Bob applies for booty 100130 of \"Lions\"");
            screen = Screen(b, "frames 20");
            Assert.Contains("  label label1: 5\n  label label2: 1\n  button ico\n  button apply\n  label label: Applied\n  button checkout\n", screen);
            screen = Screen(a, "click guild_fuben_specific_ui_window/back_btn\nframes 10\nclick guild_fuben_ui_window/back_btn\nframes 20\n"
                + "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_7/goahead\nframes 60\nclick guild_booty_ui_window/booty_0/item_1/checkout\nframes 30");
            Assert.Contains("[window] guild_booty_apply_ui_window\n  button bg_blk\n  button close\n  label value: [48b4f2]5\n  label label2: \n"
                + "  button btnApply\n  label rankLabel: 1\n  label nameLabel: Bob\n  label levelLabel: Lv.1\n  button btnAlloc\n", screen);
            StartRun.Send(a, "click guild_booty_apply_ui_window/alloc_0/btnAlloc\nframes 10");
            StartRun.WaitFor(server, "guild: Ann gives booty 100130 to Bob, 4 left");
            screen = Screen(a, "frames 20");
            Assert.Contains("  label value: [48b4f2]4\n  label label2: \n  button btnApply\n[window]", screen);
            Assert.Contains("  label label1: 4\n  label label2: 0\n", Screen(b, "frames 30"));
            Screen(a, "click guild_booty_apply_ui_window/close\nframes 10\nclick guild_booty_ui_window/back_btn\nframes 10\nclick guild_menu_ui_window/closebtn\nframes 10");
            Screen(b, "click guild_booty_ui_window/back_btn\nframes 10\nclick guild_menu_ui_window/closebtn\nframes 10");

            // With it Ann calls the guild from her country's capital (the fight layout's laling, a leader's: the
            // convene window's gongBtn, confirmed, CHAT_CALL_ROLE); the call reaches Bob in the main city.
            StartRun.Send(a, "click juxianzhuang_ui_window/retun_maincity\nframes 100\n"
                + "click Dradera3D_ui_window/1\nframes 90\nclick transfer_npc_ui_window/btn_go1\nframes 300");
            screen = Screen(a, "click juxianzhuang_ui_window/laling\nframes 30");
            Assert.Contains("[window] laling_ui_window\n  button bg_blk\n  label title: Convene\n  label labelCotent: Call your members to where you stand.\n"
                + "  button countryBtn\n  label name: Country Convene Order\n  label num: X0\n"
                + "  button gongBtn\n  label name: Guild Convene Order\n  label num: X1\n", screen);
            StartRun.Send(a, "click laling_ui_window/gongBtn\nframes 10\nclick error_ui_window/okBtn\nframes 30");
            StartRun.WaitFor(server, "guild: Ann convenes \"Lions\"");
            screen = Screen(b, "frames 90");
            Assert.Matches(@"\[window\] laling_warn_ui_window\n  label label: Leader Ann calls you to .*\n  button YesBtn\n  button NoBtn\n  label Label: Later \(\d+\)\n", screen);

            // Bob declines and climbs the treasure tower in the territory: the day's five dice, the grids' prizes;
            // a throw moves him on and pays the grid's prize (the server's, into the bag), shown when he stops.
            StartRun.Send(b, "click laling_warn_ui_window/NoBtn\nframes 10\nclick main_ui_window/btn_guild\nframes 30\n"
                + "click guild_menu_ui_window/menu/activity\nframes 20\nclick guild_menu_ui_window/menu_2/goahead\nframes 100");
            screen = Screen(b, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20\n"
                + "click guild_menu_ui_window/menu_2/goahead\nframes 60");
            Assert.Matches(@"\[window\] guild_treasuretower_ui_window\n(  .*\n)*  label notelabel: Steps to go: 0\n  button rollBtn\n"
                + @"  label timeslabel: 5\n  button buyBtn\n  button ico\n  label value: x20\n", screen);
            from = StartRun.Peek(server).Length;
            StartRun.Send(b, "click guild_treasuretower_ui_window/rollBtn");
            StartRun.WaitFor(server, "guild: Bob throws ", from);
            Match thrown = Regex.Match(StartRun.Peek(server).Substring(from), @"throws \d, floor 1 grid \d+, (\d+) of item (\d+)");
            Assert.True(thrown.Success);
            screen = Screen(b, "frames 200");
            Assert.Contains("label timeslabel: 4\n", screen);
            Assert.Contains("[window] wancheng_ui_window\n  button bgBtn\n  label label_BaoJi: \n  label txt_tips: \n  label txt: [ffffff]"
                + thrown.Groups[1].Value + "\n", screen);
            // The die's background throws it too: a second die of the day.
            from = StartRun.Peek(server).Length;
            StartRun.Send(b, "click wancheng_ui_window/bgBtn\nframes 10\nclick guild_treasuretower_ui_window/bgsazi");
            StartRun.WaitFor(server, "guild: Bob throws ", from);
            Assert.Contains("label timeslabel: 3\n", Screen(b, "frames 200"));
            // A die bought: Bob has no diamonds, the client refuses it (the charge window), nothing is sent.
            screen = Screen(b, "click wancheng_ui_window/bgBtn\nframes 10\nclick guild_treasuretower_ui_window/buyBtn\nframes 20");
            Assert.Contains("[window] BuyDiamond_ui_window\n  label DescribeLabel: Buy a die for 10 diamonds?\n  label CantBuy: Bought today: 0\n", screen);
            Assert.Contains("[window] charge__ui_window", Screen(b, "click BuyDiamond_ui_window/cancel/Btn\nframes 20"));
            Assert.DoesNotContain("CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES", StartRun.Peek(server));
            Assert.DoesNotContain("[Exception]", StartRun.Peek(b));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    [Fact]
    public void TheGuildGuardsAnEscortWhoseSalaryItsLeaderPaysOutAndSetsTheCollectionTime()
    {
        // The server's clock: noon, in the escort's hours (as CountryTests' escort).
        double second = DateTimeOffset.UtcNow.ToUnixTimeSeconds() % 86400;
        string clock = Path.GetTempFileName();
        File.WriteAllText(clock, (((12 * 3600 - second) % 86400 + 86400) % 86400 / 3600.0).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", clock);
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        Process cid = null;
        try
        {
            // Cid of Qingqiu founds a guild, raises it to level 2 and has it guard his country's departure.
            cid = StartRun.Begin();
            StartRun.Send(cid, LoginQingqiu("salarycid", "Cid") + "click act_pop_ui_window/close_btn\nframes 10\n" + Found("Lions")
                + "click king_superior_ui_window/closebtn\nframes 10\nclick main_ui_window/btn_guild\nframes 30\n"
                + "click guild_menu_ui_window/menu/activity\nframes 20\nclick guild_menu_ui_window/menu_3/goahead\nframes 20\n"
                + "click country_donate_ui_window/donate_1/donateBtn\nframes 30\nclick wancheng_ui_window/bgBtn\nclick country_donate_ui_window/backBtn\nframes 10\n"
                + "click guild_menu_ui_window/menu/activity\nframes 20\nclick guild_menu_ui_window/menu_8/goahead\nframes 60\n"
                + "click guild_husong_ui_window/item_3/btn_activate\nframes 30\nclick error_ui_window/okBtn\nframes 60");
            StartRun.WaitFor(server, "escort: \"Lions\" guards departure 3", 0, 180);
            // Ann of Qingqiu sets off a car from that departure: the guild's salary pool grows by 100 coins.
            StartRun.Run(LoginQingqiu("salaryann", "Ann") + "click act_pop_ui_window/close_btn\nframes 10\n"
                + "click Dradera3D_ui_window/8\nframes 90\nclick yabiao_ui_window/btn_start\nframes 30\nclick error_ui_window/okBtn\nframes 60\n");
            Assert.Matches(@"escort: Ann's car \d+ sets off", StartRun.Peek(server));
            // Cid's guard window shows the pool; its salary button lists the members, shares it out evenly (all
            // to him) and pays it (confirmed): the coins reach his bag, the pool is empty.
            string screen = Screen(cid, "click guild_husong_ui_window/btn_close\nframes 10\nclick guild_menu_ui_window/menu_8/goahead\nframes 60\n"
                + "click guild_husong_ui_window/btn_salary\nframes 30\nclick guild_salary_ui_window/btn_equally\nframes 10");
            Assert.Contains("[window] guild_husong_ui_window\n  button btn_close\n  button btn_problem\n  label num: 100\n", screen);
            Assert.Contains("[window] guild_salary_ui_window\n  button btn_close\n  button ico_problem\n  label num: 0\n  button btn_equally\n"
                + "  button btn_affirm\n  label label_ID: Cid\n  label label_rank: 1\n  label label_duty: Leader\n  label label_salary: 100\n", screen);
            StartRun.Send(cid, "click guild_salary_ui_window/btn_affirm\nframes 20\nclick error_ui_window/okBtn\nframes 10");
            StartRun.WaitFor(server, "guild: Cid pays Cid a salary of 100");
            screen = Screen(cid, "frames 50");
            Assert.Contains("label lbl_money: 500\n", screen);
            Assert.Contains("[window] guild_husong_ui_window\n  button btn_close\n  button btn_problem\n  label num: 0\n", screen);

            // The leader sets the guild's collection time: its window's btn_kaiqi lists the day's open times, the
            // second is picked and set (GUILD_SET_COLLECTION_TIME); the window opened again tells it.
            screen = Screen(cid, "click guild_husong_ui_window/btn_close\nframes 10\nclick guild_menu_ui_window/menu_9/look\nframes 30\n"
                + "click caiji_ui_window/btn_kaiqi\nframes 30");
            Assert.Contains("[window] caiji_time_ui_window\n  button bg_blk\n  button btn_close\n  button btn_cancel\n  button btn_OK\n"
                + "  label txet: 20:00 - 20:30\n  button checkBox\n  label txet: 21:00 - 21:30\n  button checkBox\n", screen);
            StartRun.Send(cid, "click caiji_time_ui_window/timeItem_1/checkBox\nframes 10\nclick caiji_time_ui_window/btn_OK\nframes 30");
            StartRun.WaitFor(server, "guild: Cid sets \"Lions\"'s collection to time 1");
            screen = Screen(cid, "click caiji_ui_window/btn_close\nframes 10\nclick guild_menu_ui_window/menu_9/look\nframes 30");
            Assert.Contains("[window] caiji_ui_window\n  button bg_blk\n  button btn_close\n  label label_time: [0eef48]Opens today at 21:00\n", screen);
            Assert.DoesNotContain("[window] caiji_time_ui_window", screen);

            // The server's clock reaches 21:00: the collection opens (pushed, with the task line's first task), the
            // window counts down its end; at 21:30 it closes and each member's reward (ResGatherList's row for the
            // members who finished the line's first level: one, 50 coins; a medal to the leader) reaches the bag; the
            // line leaves the list.
            double noon = double.Parse(File.ReadAllText(clock), System.Globalization.CultureInfo.InvariantCulture);
            File.WriteAllText(clock, (noon + 9).ToString(System.Globalization.CultureInfo.InvariantCulture));
            StartRun.WaitFor(server, "guild: \"Lions\"'s collection opens");
            screen = Screen(cid, "frames 30\nclick caiji_ui_window/btn_close\nframes 10\nclick guild_menu_ui_window/menu_9/look\nframes 30");
            Assert.Matches(@"\[window\] caiji_ui_window\n  button bg_blk\n  button btn_close\n  label label_time: \[0eef48\]Ends in \d+", screen);
            // Its btn_goahead walks Cid to his capital, where the guild's ore stands (RT type 9): one touched is
            // gathered, the task line's first task reached; touched in the city's list it is handed in for its reward.
            // (the capital's load comes in its own time; then the walk's end, on his own clock, before the touch: a touch
            // as the ore shows is undone by the walk's arrival)
            TeamTests.Until(cid, "click caiji_ui_window/btn_goahead", "  button guild_ore\n");
            int from = StartRun.Peek(server).Length;
            StartRun.Send(cid, "frames 300\nclick Dradera3D_ui_window/guild_ore\nframes 10");
            StartRun.UntilServer(cid, server, "guild: Cid gathers ", from);
            screen = Screen(cid, "frames 30");
            StartRun.WaitFor(server, "guild: Cid gathers \"Lions\"'s ore (1/1 of task 9001)");
            Assert.Contains("  button taskitem9001\n", screen);
            Assert.Contains("  label task_label: [0eef48]Gather ore once\n", screen);
            from = StartRun.Peek(server).Length;
            StartRun.Send(cid, "click taskitem9001\nframes 10");
            StartRun.UntilServer(cid, server, "guild: Cid hands in the collection's task 9001", from);
            screen = Screen(cid, "frames 30");
            StartRun.WaitFor(server, "guild: Cid hands in the collection's task 9001, 60 coins");
            Assert.Contains("  label txt: [ffffff]60\n  label name: Coins\n", screen);
            Assert.Contains("  label task_label: [e0f1ff]Gather ore twice(0/2)\n", screen);
            File.WriteAllText(clock, (noon + 9.5).ToString(System.Globalization.CultureInfo.InvariantCulture));
            StartRun.WaitFor(server, "guild: \"Lions\"'s collection closes, 1 ore gathered, 1 gatherers");
            StartRun.WaitFor(server, "guild: \"Lions\"'s collection closes, Cid gets 50 of 100000");
            screen = Screen(cid, "click wancheng_ui_window/bgBtn\nframes 60");
            Assert.Contains("  label num_label: 610\n", screen);
            // The close's result (caiji_end_ui_window): the ore gathered, who reached each level, what Cid earned
            // (the line's first level, the gatherers' row, the leader's medal); btn_OK closes it.
            Assert.Contains("[window] caiji_end_ui_window\n  button bg_blk\n  button btn_close\n  label label_1: The guild gathered 1 ore\n"
                + "  label label_2: 1 reached Lv1\\n0 reached Lv2\\n0 reached Lv3\\n0 finished the whole line\n  button item1\n  label num: 60\n"
                + "  button item2\n  label num: 50\n  button item3\n  label num: 1\n  label label_5: Treasure boxes: 0\n", screen);
            Assert.DoesNotContain("[window] caiji_end_ui_window", Screen(cid, "click caiji_end_ui_window/btn_OK\nframes 10"));
            Assert.DoesNotContain("taskitem900", screen);
            Assert.DoesNotContain("[Exception]", StartRun.Peek(cid));
        }
        finally
        {
            if (cid != null) StartRun.Stop(cid);
            StartRun.Stop(server);
            Environment.SetEnvironmentVariable("GAMESERVER_CLOCK_FILE", null);
            File.Delete(clock);
        }
    }
    [Fact]
    public void TwoMembersOfAGuildInTheSiegesWaitingAreaSeeEachOthersNameLabel()
    {
        // Ann founds Lions, Bob joins it; both sign in to the siege from the territory's battleground: Bob, come
        // second into its waiting area (the view of the room), sees Ann there with her name label and guild. They fell
        // its boss in turn: both see the siege's result.
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, LoginQingqiu("siegeann", "Ann") + Found("Lions"));
            StartRun.Send(b, LoginQingqiu("siegebob", "Bob"));
            StartRun.WaitFor(server, "guild: Ann founds \"Lions\"", 0, 120);
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            StartRun.Send(b, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/btn_apply");
            StartRun.WaitFor(server, "guild: Bob applies to \"Lions\"");
            StartRun.Send(a, "frames 10\nclick main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/check\nframes 30\nclick guild_menu_ui_window/btn_pass");
            StartRun.WaitFor(server, "guild: Ann accepts Bob into \"Lions\"");
            string siege = "click guild_menu_ui_window/icon_go\nframes 100\nclick Dradera3D_ui_window/4\nframes 250\n"
                + "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/4\nframes 60\n"
                + "click guildwar_main_ui_window/fight_btn\nframes 30";
            StartRun.Send(a, "frames 10\n" + siege);
            StartRun.WaitFor(server, "guildwar: Ann of \"Lions\" enters the siege, 1 of the guild in it", 0, 120);
            StartRun.Send(b, "frames 30\nclick guild_menu_ui_window/closebtn\nframes 10\nclick main_ui_window/btn_guild\nframes 30\n"
                + siege.Replace("fight_btn\nframes 30", "fight_btn\nframes 20"));
            StartRun.WaitFor(server, "guildwar: Bob of \"Lions\" enters the siege, 2 of the guild in it", 0, 120);
            // (the portal takes him into the fight some 40 frames on; Ann comes in the room's view, the server's answer to
            // his entry into its scene once loaded)
            string screen = Screen(b, "frames 5");
            for (int i = 0; i < 8 && !screen.Contains("  label uname: [d1ddec]Ann\n"); i++) screen = Screen(b, "frames 5");
            Assert.Matches(@"\[window\] guildwar_attackcity_wait_ui_window\n(  .*\n)*  label uname: \[d1ddec\]Bob\n  label guildname: <Lions>\n", screen);
            Assert.Matches(@"\[window\] guildwar_attackcity_wait_ui_window\n(  .*\n)*  label uname: \[d1ddec\]Ann\n  label guildname: \[0095d3\]<Lions>\n", screen);
            // The room's count: both of the guild in it, on each side (GWAR_SIEGE_ROLE_NUM as each enters).
            Assert.Contains("  label txt_num: [19d42b]2/[d1ddec]2\n", screen);
            Assert.Contains("  label txt_num: [19d42b]2/[d1ddec]2\n", Screen(a, "frames 10"));
            // They strike the boss in turn, each as his fight begins (one blow or two, 945 and 1417, before its first
            // blow fells a level-1 fighter, against its 2500 HP), until it falls. Its fall is pushed to both
            // (GWAR_SIEGE_VICTORY): the siege ends for them in its result window, their guild first, the kill's
            // duration (the server's, from the siege's start) and the guild's damage.
            for (int turn = 0; turn < 10 && !StartRun.Peek(server).Contains("guildwar: the siege's boss falls after "); turn++)
            {
                Process p = turn % 2 == 0 ? a : b;
                for (int i = 0; i < 3000 && Screen(p, "frames 0").Contains("[window] guildwar_attackcity_wait_ui_window"); i++) { }
                int from = StartRun.Peek(server).Length;
                StartRun.Send(p, string.Concat(System.Linq.Enumerable.Repeat("press play_ui_window/attackBtn\nrelease play_ui_window/attackBtn\nframes 10\n", 8)));
                StartRun.UntilServer(p, server, (p == a ? "Ann" : "Bob") + " did ", from);
            }
            Assert.Matches(@"guildwar: (Ann|Bob) did \d+ to the siege's boss, boss hp 0\n", StartRun.Peek(server));
            int kill = int.Parse(Regex.Match(StartRun.Peek(server), @"the siege's boss falls after (\d+) s").Groups[1].Value);
            foreach (Process p in new[] { a, b })
            {
                screen = TeamTests.Until(p, "frames 10", "[window] guildwar_attackcity_result_ui_window");
                Assert.Contains("[window] guildwar_attackcity_result_ui_window\n  label txt_content: The siege is over: your guild placed\n"
                    + "  label txt_rank: Your guild's rank: 1\n  label txt_fighttime: Fight time: " + kill / 60 + " min " + kill % 60 + " s\n"
                    + "  label txt_harm: [27e739]100%\n  button btn_ok\n", screen);
            }
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    /// <summary>
    /// The guild war's rewards and the siege's way home: the war window's award shows the rewards by place on both tabs;
    /// a founder signs her guild up from the territory's battleground, is taken through the
    /// portal into the fight, felled, revived into the next, leaves it by the fight's leave back to the territory, and the territory's button back to the city
    /// leads to the main city (the siege's leave keeps the scene the territory was entered from).
    /// </summary>
    [Fact]
    public void TheGuildWarsRewardsShowAndAfterTheSiegeTheTerritoryLeadsBackToTheMainCity()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null;
        try
        {
            a = StartRun.Begin();
            StartRun.Send(a, LoginQingqiu("siegeann", "Ann") + Found("Lions") + "click main_ui_window/btn_guild\nframes 30\n"
                + "click guild_menu_ui_window/icon_go\nframes 100\nclick Dradera3D_ui_window/4\nframes 250\nclick main_ui_window/btn_guild\nframes 30\n"
                + "click guild_menu_ui_window/closebtn\nframes 10\nclick Dradera3D_ui_window/4\nframes 60");
            // The war window's award lists the rewards by place (ResGuildWarPrizetList): the siege's tab, a member's
            // share with the leader's, with the vice leader's, and alone; the duels' tab.
            string screen = Screen(a, "click guildwar_main_ui_window/award\nframes 30");
            Assert.Contains("  button GuildWarAwardItem0\n  label name1: \n  button article1\n  label num: 5000\n  button article1\n  label num: 4000\n"
                + "  button article1\n  label num: 3000\n  button GuildWarAwardItem1\n", screen);
            Assert.Contains("  button GuildWarAwardItem2\n  label name3: \n  button article1\n  label num: 3000\n",
                Screen(a, "click guildwar_reward_ui_window/tab2\nframes 30"));
            // (the boss, by its own blows, fells her in her first fight; revived, the portal takes her into the next)
            StartRun.Send(a, "click guildwar_reward_ui_window/closebtn\nframes 30\nclick guildwar_main_ui_window/fight_btn\nframes 30");
            StartRun.UntilServer(a, server, "guildwar: Ann falls in the siege");
            StartRun.UntilServer(a, server, "CS_LOGIC_CMD_GWAR_SIEGE_START", StartRun.Peek(server).IndexOf("guildwar: Ann falls in the siege"), 3000);
            // That fight, entered from the waiting area's fight window, shows the boss's panel with its leave
            // (ico_huicheng), touched before the boss's first blow: asked, it takes her back to the territory.
            screen = Screen(a, "frames 1");
            for (int i = 0; i < 60 && !screen.Contains("  button ico_huicheng\n"); i++) screen = Screen(a, "frames 1");
            Assert.Matches(@"  label BossName: Demon King\n(  .*\n)*?  button ico_huicheng\n", screen);
            Assert.Contains("label content: Leave the fight?", Screen(a, "press play_ui_window/ico_huicheng\nrelease play_ui_window/ico_huicheng"));
            screen = Screen(a, "click error_ui_window/okBtn\nframes 300");
            StartRun.WaitFor(server, "guildwar: Ann leaves the siege");
            Assert.Contains("label state_label: the guild territory", screen);
            int from = StartRun.Peek(server).Length;
            screen = Screen(a, "click juxianzhuang_ui_window/retun_maincity\nframes 300");
            StartRun.WaitFor(server, "city: Ann enters, sees 0 roles", from);
            Assert.Contains("label state_label: the main city", screen);
            Assert.DoesNotContain("already entering scene", StartRun.Peek(a));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            StartRun.Stop(server);
        }
    }
}
