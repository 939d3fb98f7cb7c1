using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// Chat between two players against the game-server stand-in: the server and two starts run as their own
/// processes at once; each start logs a new account in and creates its role by device commands, as a player does.
/// B sends a world message; role A opens the chat from the small chat's button, has an empty message refused (its
/// tip; nothing reaches the server), sends a world message that the server pushes to both roles (A's chat, B's small
/// chat), then opens B's role card from B's name in the world list and sends B a private message, pushed to B alone.
/// </summary>
[Collection("Engine")]
public class ChatTests
{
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
    public void WorldMessagesReachBothRolesAPrivateOneOnlyItsReceiverAndAnEmptyOneIsRefused()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log = "";
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            TeamTests.LogIn(a, "chatann", "Ann");
            TeamTests.LogIn(b, "chatbob", "Bob");

            // B says hello in the world channel first, so that A's world list holds B's name.
            string screen = Screen(b, "click main_chat_ui_window/btn_more\nframes 30\ntype msg_input hi all\nclick btn_send\nframes 60");
            Assert.Contains("[f6f5ff]: hi all", screen);
            Assert.Matches(@"txt_info: World chat again in \d+s", Screen(b, "type msg_input again\nclick btn_send\nframes 5"));

            // The small chat's button opens the chat window; sending with nothing typed shows the tip.
            screen = Screen(a, "click main_chat_ui_window/btn_more\nframes 30\nclick btn_send\nframes 30");
            Assert.Contains("[window] chat_ui_window", screen);
            Assert.Contains("label txt_info: The message is empty", screen);
            Assert.Contains("label note: Type a message", screen);
            Assert.Equal(1, StartRun.Peek(server).Split("CS_LOGIC_CMD_CHAT_WORLD ").Length - 1);

            // A typed world message goes to the server, which pushes it to both roles.
            screen = Screen(a, "type msg_input hello world\nclick btn_send\nframes 100");
            Assert.Contains("[f6f5ff]: hello world", screen);
            Assert.Contains("input msg_input: \n", screen);
            StartRun.WaitFor(server, "chat: world from Ann \"hello world\" to 2 roles");
            screen = Screen(b, "frames 30");
            Assert.Matches(@"txt_content: .*\[Ann\[fabb25\]\]:\[f9f8ec\]hello.world", screen);

            // B's name in A's world list opens B's role card, whose private chat button opens the private channel
            // to B; a message sent there goes to B alone, and A shows its own copy.
            screen = Screen(a, "click chat_ui_window/btn_sender_name\nframes 30");
            Assert.Matches(@"\[window\] watch_people_ui_window\n(  .*\n)*  label txt_name: .*Bob", screen);
            screen = Screen(a, "click watch_people_ui_window/btn_private_chat\nframes 30\ntype msg_input psst\nclick btn_send\nframes 60");
            Assert.Contains("label txt_content: To Bob:", screen);
            Assert.Contains("[19d42b]psst", screen);
            StartRun.WaitFor(server, "chat: private from Ann to Bob \"psst\"\n");
            screen = Screen(b, "frames 30");
            Assert.Contains("[fabb25]Ann[d1ddec] : [19d42b]psst", screen);
            Assert.Contains("[Private][fabb25][Ann[fabb25]]:[0eef48]psst", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
        }
        Assert.Equal(2, log.Split("CS_LOGIC_CMD_CHAT_WORLD ").Length - 1);
        Assert.Equal(1, log.Split("CS_LOGIC_CMD_CHAT_PRIVATE ").Length - 1);
    }

    /// <summary>
    /// Voice: A switches the chat window's input to voice and holds its talk button (press, frames, release, as a
    /// finger does): the record window shows while it records the device's microphone, and on release the
    /// message (the NSpeex-encoded, gzipped samples) goes to the server, which pushes it to both roles; B's
    /// client decodes it and plays it by itself. Then A joins its country's voice channel from the main city's
    /// channel list (the server's channel room), and in a voice channel a recording is refused with a tip.
    /// </summary>
    [Fact]
    public void AVoiceMessageHeldAndLiftedPlaysAtTheOtherRoleAndAVoiceChannelIsJoined()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            TeamTests.LogIn(a, "voiceann", "Ann");
            TeamTests.LogIn(b, "voicebob", "Bob");

            string screen = Screen(a, "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_record\nframes 5\n"
                + "press chat_ui_window/btn_normal\nframes 60");
            Assert.Contains("[window] chat_record_ui_window", screen);
            Assert.Contains("label txt: Lift to send", screen);
            screen = Screen(a, "release chat_ui_window/btn_normal\nframes 100");
            Assert.DoesNotContain("[window] chat_record_ui_window", screen);
            Assert.Matches(@"button record\n  label txt: [1-9]s\n", screen);
            StartRun.WaitFor(server, "chat: world from Ann voice ");
            Assert.Matches(@"chat: world from Ann voice [1-9]s \([1-9]\d* bytes\) to 2 roles", StartRun.Peek(server));
            TeamTests.Until(b, "frames 30", "audio: play playRecordClip");

            // The main city's channel list: the guild channel is refused without a guild; the country channel is
            // entered through the server's room.
            screen = Screen(a, "click chat_ui_window/btn_hide\nframes 30\nclick juxianzhuang_ui_window/hostBtn\nframes 5\n"
                + "click voiceChannel_3\nframes 10");
            Assert.Contains("label txt_info: Join a guild first", screen);
            int from = StartRun.Peek(server).Length;
            StartRun.Send(a, "click juxianzhuang_ui_window/hostBtn\nframes 5\nclick voiceChannel_2");
            StartRun.UntilServer(a, server, "voice: Ann enters channel 3 (", from);
            screen = Screen(a, "frames 10");
            Assert.Contains("label curChannel: 国家频道", screen);
            screen = Screen(a, "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_record\nframes 5\n"
                + "press chat_ui_window/btn_normal\nframes 10");
            Assert.Contains("label txt_info: Leave the voice channel to record", screen);
            Assert.DoesNotContain("[window] chat_record_ui_window", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    /// <summary>
    /// The guild's chat and voice room between two members: A founds a guild and accepts B. In the chat window's guild
    /// tab A types a message and adds an emoticon from the emoticon window; the server pushes it to both members (B's
    /// small chat). B holds a voice message in the guild tab, which plays at A. A, the leader, enters the guild's
    /// voice channel and opens its console (setBtn): it switches the channel to free mic and calls the members,
    /// whose cool-down the console then shows; B, entering the channel, finds it in free mic (the lock of its mic).
    /// </summary>
    [Fact]
    public void AGuildMessageTextEmoticonAndVoiceReachesTheOtherMemberAndTheLeaderSetsTheGuildVoiceRoom()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            TeamTests.LogIn(a, "guildchatann", "Ann");
            TeamTests.LogIn(b, "guildchatbob", "Bob");
            Screen(a, "click main_ui_window/btn_guild\nframes 60\nclick guild_main_ui_window/createBtn\nframes 30\n"
                + "type guild_create_ui_window/input Lions\nclick guild_create_ui_window/btn_gold\nframes 60");
            // The guild list and the applicants come from the server: waited for on the screen before their buttons are touched.
            StartRun.WaitFor(server, "guild: Ann founds \"Lions\"");
            TeamTests.Until(b, "click main_ui_window/btn_guild", "button btn_apply\n");
            Screen(b, "click guild_main_ui_window/btn_apply\nframes 30");
            StartRun.WaitFor(server, "guild: Bob applies to \"Lions\"");
            TeamTests.Until(a, "frames 30\nclick guild_menu_ui_window/menu/check", "label name_label: [f9f8ec]Bob");
            Screen(a, "click guild_menu_ui_window/btn_pass\nframes 30\nclick guild_menu_ui_window/closebtn\nframes 20");
            StartRun.WaitFor(server, "guild: Ann accepts Bob into \"Lions\"");

            // The guild tab: a typed message, then an emoticon from the emoticon window (its cells are the rows').
            string screen = Screen(a, "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_sociaty\nframes 20\n"
                + "type msg_input hi guild\nclick chat_ui_window/btn_emotion\nframes 30");
            Assert.Matches(@"\[window\] chat_emotion_ui_window\n  button btn_bg\n  button 0\n  button 1\n  button 2\n  button 3\n", screen);
            screen = Screen(a, "click chat_emotion_ui_window/1\nframes 10");
            Assert.DoesNotContain("[window] chat_emotion_ui_window", screen);
            Assert.Contains("input msg_input: hi guild/e002\n", screen);
            screen = Screen(a, "click chat_ui_window/btn_send\nframes 60");
            StartRun.WaitFor(server, "chat: guild from Ann \"hi guild/e002\" to 2 roles");
            Assert.Matches(@"\[0eadef\]\[Guild\]\[f82b2b\]\[fabb25\]\[Ann\[fabb25\]\]:\[0eadef\]hi.guild", screen);
            screen = Screen(b, "frames 30");
            Assert.Matches(@"label txt_content: \[0eadef\]\[Guild\]\[f82b2b\]\[fabb25\]\[Ann\[fabb25\]\]:\[0eadef\]hi.guild", screen);

            // B's voice message in the guild tab plays at A.
            Screen(b, "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_sociaty\nframes 20\n"
                + "click chat_ui_window/btn_record\nframes 5\npress chat_ui_window/btn_normal\nframes 60\nrelease chat_ui_window/btn_normal\nframes 100");
            StartRun.WaitFor(server, "chat: guild from Bob voice ");
            TeamTests.Until(a, "frames 30", "audio: play playRecordClip");

            // The leader's voice console: free mic, then the call and its cool-down.
            // The voice room's steps are the server's: each waited for in its log, then the screen.
            int from = StartRun.Peek(server).Length;
            StartRun.Send(a, "click chat_ui_window/btn_hide\nframes 20\nclick juxianzhuang_ui_window/hostBtn\nframes 5\nclick voiceChannel_3");
            StartRun.UntilServer(a, server, "voice: Ann enters channel 2 (", from);
            screen = Screen(a, "frames 10\nclick juxianzhuang_ui_window/setBtn\nframes 30");
            Assert.Matches(@"\[window\] zhubo_ui_window\n  button bg\n  label label: Guild channel\n  button musicBtn\n  label label: Mic in order\n  button modeBtn\n  button btn_called\n  label label: Call members\n", screen);
            from = StartRun.Peek(server).Length;
            StartRun.Send(a, "click zhubo_ui_window/modeBtn");
            StartRun.UntilServer(a, server, "voice: Ann sets channel 2's speak mode", from);
            StartRun.Send(a, "frames 10\nclick zhubo_ui_window/btn_called");
            StartRun.UntilServer(a, server, "voice: Ann calls channel 2 (1 in it), next call in 300s", from);
            // (the call's answer asks the server for the cool-down, VOICE_CALL_ROLE_CD, whose answer shows the button again with it)
            screen = TeamTests.Until(a, "frames 10", "  label num1: ");
            Assert.Matches(@"\[window\] zhubo_ui_window\n  button bg\n  label label: Guild channel\n  button musicBtn\n  label label: Free mic\n  button modeBtn\n  button btn_called\n  label num1: \S+\n", screen);
            from = StartRun.Peek(server).Length;
            StartRun.Send(b, "click chat_ui_window/btn_hide\nframes 20\nclick juxianzhuang_ui_window/hostBtn\nframes 5\nclick voiceChannel_3");
            StartRun.UntilServer(b, server, "voice: Bob enters channel 2 (", from);
            screen = Screen(b, "frames 10");
            Assert.Contains("  button lockBtn\n", screen);
            Assert.DoesNotContain("  button setBtn\n", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            StartRun.Stop(server);
        }
    }

    /// <summary>
    /// A message that holds the position link's marker but no place after it (a player may type the marker) shows
    /// as its text without the marker: the receivers' chat reads it as a link only when "=", "(" and "," follow.
    /// </summary>
    [Fact]
    public void AMessageWithTheLinkMarkerButNoPlaceShowsAsItsText()
    {
        CChatSys chat = new UnityEngine.GameObject("CChatSys").AddComponent<CChatSys>();

        Assert.Equal("meet me there", chat.GetPosMsg("meet me" + CChatSys.m_posLink + " there"));
        Assert.Equal("content=map(7", chat.GetPosMsg("content=map(7" + CChatSys.m_posLink));
        UnityEngine.Object.Destroy(chat.gameObject);
    }
}
