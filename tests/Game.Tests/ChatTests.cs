using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// Chat between two players against the game-server stand-in: the server and two starts run as their own
/// processes at once; each start logs a new account in and creates its role by device commands, as a player does.
/// Role A opens the chat from the small chat's button, has an empty message refused (nothing reaches the server),
/// and sends a world message that the server pushes to both roles: it shows in A's chat and in B's small chat.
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
    public void AWorldMessageReachesBothRolesAndAnEmptyOneIsRefused()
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

            // The small chat's button opens the chat window; sending with nothing typed shows the tip.
            string screen = Screen(a, "click main_chat_ui_window/btn_more\nframes 30\nclick btn_send\nframes 30");
            Assert.Contains("[window] chat_ui_window", screen);
            Assert.Contains("label txt_info: The message is empty", screen);
            Assert.DoesNotContain("CHAT_WORLD", StartRun.Peek(server));

            // A typed world message goes to the server, which pushes it to both roles.
            screen = Screen(a, "type msg_input hello world\nclick btn_send\nframes 100");
            Assert.Contains("[f6f5ff]: hello world", screen);
            Assert.Contains("input msg_input: \n", screen);
            StartRun.WaitFor(server, "chat: world from Ann \"hello world\" to 2 roles");
            screen = Screen(b, "frames 30");
            Assert.Matches(@"txt_content: .*\[Ann\[fabb25\]\]:\[f9f8ec\]hello.world", screen);
        }
        finally
        {
            if (a != null) StartRun.Stop(a);
            if (b != null) StartRun.Stop(b);
            log = StartRun.Stop(server);
        }
        Assert.Equal(1, log.Split("CS_LOGIC_CMD_CHAT_WORLD ").Length - 1);
    }
}
