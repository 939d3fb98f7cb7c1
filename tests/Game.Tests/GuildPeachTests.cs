using System.Diagnostics;
using Xunit;

/// <summary>
/// The guild's peach party between two members against the game-server stand-in: Ann founds a guild, raises it to
/// level 2 by a donation (its guild contribution pays the party) and takes Bob in. Her activities' peach row leads to
/// the Peach Keeper (NPC 10), whose arrival opens the party's window: its tiers' rewards and costs; she picks the
/// second tier to open by itself (confirmed) and opens the first. Bob, in the city, is called to eat; Ann's call
/// takes her to the guild territory's Peach Tree, where she eats the day's three peaches (their experience from the
/// server) until none are left; Bob, who put the call off, goes there from the daily window's peach row and eats his;
/// Ann's activities' row now reads "Eat".
/// </summary>
[Collection("Engine")]
public class GuildPeachTests
{
    static string Login(string account, string role)
    {
        return "frames 3\nframes 200\nkey Space\nframes 30\ntype UserName " + account + "\nclick loginBtn\nframes 200\n"
            + "click btn_enter\nframes 300\nclick item2\ntype input_name " + role + "\nclick btn_enter\nframes 600\nscreen\n";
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

    [Fact]
    public void AnOfficerOpensThePeachPartyTheMembersAreCalledAndEatTheirPeaches()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, Login("peachann", "Ann"));
            StartRun.Send(b, Login("peachbob", "Bob"));
            StartRun.UntilShown(a, "label playerNameLabel: Ann");
            StartRun.Send(a, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n"
                + "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_gold\nframes 60\n"
                + "click guild_menu_ui_window/menu/activity\nframes 20\nclick guild_menu_ui_window/menu_3/goahead\nframes 20\n"
                + "click country_donate_ui_window/donate_1/donateBtn\nframes 30\nclick wancheng_ui_window/bgBtn\nclick country_donate_ui_window/backBtn\nframes 10\n"
                + "click guild_menu_ui_window/closebtn\nframes 10");
            StartRun.WaitFor(server, "guild: Ann donates 100 of item 100000 to \"Lions\", level 2, exp 0, contribution 10");
            StartRun.UntilShown(b, "label playerNameLabel: Bob");
            StartRun.Send(b, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/btn_apply\nframes 10");
            StartRun.WaitFor(server, "guild: Bob applies to \"Lions\"");
            StartRun.Send(a, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/check\nframes 30\n"
                + "click guild_menu_ui_window/btn_pass\nframes 10");
            StartRun.WaitFor(server, "guild: Ann accepts Bob into \"Lions\"");
            StartRun.Send(b, "frames 30\nclick guild_menu_ui_window/closebtn\nframes 10");

            // The leader's peach row: not open today, her go button walks to the Peach Keeper, who opens the window.
            string screen = Screen(a, "click guild_menu_ui_window/menu/activity\nframes 20");
            Assert.Contains("label label: Peach Party\n  label degree: [19d42b]Left today  1/1\n  label content: Feast with your guild\n"
                + "  label goahead: Go\n  button goahead\n  label otherText: Not open\n", screen);
            screen = Screen(a, "click guild_menu_ui_window/menu_4/goahead\nframes 200");
            Assert.Contains("[window] guild_activity_peach_ui_window\n  button btn_hide\n  label label: The peach party has not opened today\n"
                + "  label num: 30\n  button button\n  label btn_title: 10\n  button autoopen\n  label num: 60\n  button button\n"
                + "  label btn_title: 100\n  button autoopen\n  label num: 90\n  button button\n  label btn_title: 300\n  button autoopen\n", screen);
            Assert.DoesNotContain("[window] guild_menu_ui_window", screen);

            // The second tier picked to open by itself, confirmed; then the first opened for her 10 contribution.
            screen = Screen(a, "click guild_activity_peach_ui_window/open1/autoopen\nframes 20");
            Assert.Contains("label content: Open the [d335d1]great party[-] by itself each day?", screen);
            StartRun.Send(a, "click error_ui_window/okBtn\nframes 20");
            StartRun.WaitFor(server, "guild: Ann sets \"Lions\"'s peach party to open by itself at tier 2");
            StartRun.Send(a, "click guild_activity_peach_ui_window/open0/button");
            StartRun.WaitFor(server, "guild: Ann opens \"Lions\"'s peach party, tier 1, for 10 of 100095");
            screen = Screen(a, "frames 60");
            Assert.DoesNotContain("[window] guild_activity_peach_ui_window", screen);
            Assert.Contains("label content: The guild's peach party is on: come and eat?\n  button okBtn\n  label label: Go\n", screen);
            Assert.Matches(@"\[window\] main_chat_ui_window\n(  .*\n)*  label num: 29分5\d秒\n", screen);
            // Bob, in the city, is called too (the opening pushed).
            screen = Screen(b, "frames 60");
            Assert.Contains("label content: The guild's peach party is on: come and eat?", screen);

            // Ann's yes takes her to the territory's Peach Tree: she eats the day's three peaches, then has none left.
            // (the territory's entry, the walk and three 2 s bars, each begun by the last one's answer, take their own time)
            int from = StartRun.Peek(server).Length;
            screen = TeamTests.Until(a, "click error_ui_window/okBtn", "[window] task_collection_ui_window\n");
            Assert.Contains("label state_label: the guild territory", screen);
            Assert.Contains("[window] task_collection_ui_window\n  label title: Peaches left today: ", screen);
            StartRun.UntilServer(a, server, "guild: Ann eats peach 3 ", from);
            screen = Screen(a, "frames 10");
            Assert.Contains("guild: Ann eats peach 3 at \"Lions\"'s party, 10 exp", StartRun.Peek(server));
            Assert.Contains("[window] err_tips_ui_window\n  button bg_blk\n  label content: No more peaches for you today\n", screen);
            Assert.DoesNotContain("eats peach 4", StartRun.Peek(server));
            // Bob says later; the daily window's peach row takes him to the tree as well, where he eats his own three.
            screen = Screen(b, "click error_ui_window/cancelBtn\nframes 10\nclick ico_actenter\nframes 60");
            Assert.Contains("  label label: Peach Party\n  label label: Experience\n  label num: Today 0/1\n", screen);
            from = StartRun.Peek(server).Length;
            StartRun.Send(b, "click daily_ui_window/item15/btn_goahead\nframes 10");
            StartRun.UntilServer(b, server, "guild: Bob eats peach 3 ", from);
            screen = Screen(b, "frames 10");
            Assert.Contains("label state_label: the guild territory", screen);
            Assert.Contains("guild: Bob eats peach 3 at \"Lions\"'s party, 10 exp", StartRun.Peek(server));
            screen = Screen(a, "click main_ui_window/btn_guild\nframes 30\nclick guild_menu_ui_window/menu/activity\nframes 20");
            Assert.Contains("label label: Peach Party\n  label degree: [f51414]Left today  0/1\n  label content: Feast with your guild\n"
                + "  label goahead: Eat\n  button goahead\n", screen);
            Assert.DoesNotContain("[Exception]", StartRun.Peek(a));
            Assert.DoesNotContain("[Exception]", StartRun.Peek(b));
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }
}
