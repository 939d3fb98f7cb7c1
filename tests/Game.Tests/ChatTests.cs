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
    public void WorldMessagesReachBothRolesAPrivateOneOnlyItsReceiverAndAnEmptyOneIsRefused()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready", 300);
        Process a = null, b = null;
        string log = "";
        try
        {
            a = StartRun.Begin();
            b = StartRun.Begin();
            StartRun.Send(a, Login("chatann", "Ann"));
            StartRun.Send(b, Login("chatbob", "Bob"));
            StartRun.WaitFor(a, "label playerNameLabel: Ann", 0, 120);
            StartRun.WaitFor(b, "label playerNameLabel: Bob", 0, 120);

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
            StartRun.Send(a, Login("voiceann", "Ann"));
            StartRun.Send(b, Login("voicebob", "Bob"));
            StartRun.WaitFor(a, "label playerNameLabel: Ann", 0, 120);
            StartRun.WaitFor(b, "label playerNameLabel: Bob", 0, 120);

            string screen = Screen(a, "click main_chat_ui_window/btn_more\nframes 30\nclick chat_ui_window/btn_record\nframes 5\n"
                + "press chat_ui_window/btn_normal\nframes 60");
            Assert.Contains("[window] chat_record_ui_window", screen);
            Assert.Contains("label txt: Lift to send", screen);
            int from = StartRun.Peek(b).Length;
            screen = Screen(a, "release chat_ui_window/btn_normal\nframes 100");
            Assert.DoesNotContain("[window] chat_record_ui_window", screen);
            Assert.Matches(@"button record\n  label txt: [1-9]s\n", screen);
            StartRun.WaitFor(server, "chat: world from Ann voice ");
            Assert.Matches(@"chat: world from Ann voice [1-9]s \([1-9]\d* bytes\) to 2 roles", StartRun.Peek(server));
            StartRun.Send(b, "frames 60");
            StartRun.WaitFor(b, "audio: play playRecordClip", from);

            // The main city's channel list: the guild channel is refused without a guild; the country channel is
            // entered through the server's room.
            screen = Screen(a, "click chat_ui_window/btn_hide\nframes 30\nclick juxianzhuang_ui_window/hostBtn\nframes 5\n"
                + "click voiceChannel_3\nframes 10");
            Assert.Contains("label txt_info: Join a guild first", screen);
            screen = Screen(a, "click juxianzhuang_ui_window/hostBtn\nframes 5\nclick voiceChannel_2\nframes 30");
            StartRun.WaitFor(server, "voice: Ann enters channel 3 (");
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
}
