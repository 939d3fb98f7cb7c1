using System;
using System.Diagnostics;
using Xunit;

/// <summary>
/// Chat, run as two players do it: two starts on the same game-server stand-in at once, each logging in with its own
/// account and role, reaching the chat from the main city's small chat by touch.
/// </summary>
[Collection("Engine")]
public class ChatTests
{
    // From the start to the main city: the cut scene skipped, the account's login, the server entered, a new role
    // named as given.
    static string Login(string account, string role)
    {
        return "frames 200\nkey Space\nframes 60\n" +
            "type UserName " + account + "\nclick loginBtn\nframes 60\n" +
            "click btn_enter\nframes 120\n" +
            "type input_name " + role + "\nclick btn_enter\nframes 300\n";
    }

    // Sends the commands and waits until their last screen (or, without one, the last command) has been printed;
    // returns what they printed.
    static string Do(Process p, string commands)
    {
        int from = StartRun.Peek(p).Length;
        StartRun.Send(p, commands + "screen\nframes 0\n");
        int end = StartRun.WaitFor(p, "> frames 0", StartRun.WaitFor(p, "> screen", from, 120), 120);
        return StartRun.Peek(p).Substring(from, end - from);
    }

    [Fact]
    public void WorldMessageReachesBothAndPrivateOnlyItsReceiver()
    {
        Process server = StartRun.StartProgram("GameServer", "", "ready:");
        Process ann = null, bob = null;
        string log = "";
        try
        {
            ann = StartRun.Begin();
            bob = StartRun.Begin();
            Assert.Contains("[window] main_chat_ui_window", Do(ann, Login("ann", "Ann")));
            Assert.Contains("[window] main_chat_ui_window", Do(bob, Login("bob", "Bob")));

            // An empty message is refused where it is typed.
            string empty = Do(ann, "click main_chat_ui_window/btn_more\nframes 10\ntype chat_ui_window/msg_input \nclick chat_ui_window/btn_send\nframes 5\n");
            Assert.Contains("The message is empty", empty);

            // A world message shows in both clients' chat.
            string sent = Do(ann, "type chat_ui_window/msg_input hello world\nclick chat_ui_window/btn_send\nframes 20\n");
            Assert.Contains("Ann[f6f5ff]: hello world", sent);
            string seen = Do(bob, "frames 20\nclick main_chat_ui_window/btn_more\nframes 10\n");
            Assert.Contains("Ann[f6f5ff]: hello world", seen);

            // Bob answers Ann privately from her name in the chat: it reaches Ann, and no one else.
            string card = Do(bob, "click chat_ui_window/btn_sender_name\nframes 5\n");
            Assert.Contains("label txt_name: Ann", card);
            string written = Do(bob, "click watch_people_ui_window/btn_private_chat\nframes 20\ntype chat_ui_window/msg_input just you\nclick chat_ui_window/btn_send\nframes 20\n");
            Assert.Contains("label txt_content: To Ann:", written);
            string got = Do(ann, "frames 20\nclick chat_ui_window/btn_private\nframes 20\n");
            Assert.Contains("label name: [f6f5ff]Bob", got);
            Assert.Contains("Bob[d1ddec] : [19d42b]just you", got);

            StartRun.Send(ann, null);
            StartRun.Send(bob, null);
            log = StartRun.Finish(ann, 60) + StartRun.Finish(bob, 60);
            ann = bob = null;
            string serverLog = StartRun.Stop(server);
            server = null;
            Assert.Contains("chat: world from Ann \"hello world\" to 2 roles", serverLog);
            Assert.Contains("chat: private from Bob to Ann \"just you\"", serverLog);
            Assert.DoesNotContain("[Exception]", log);
        }
        finally
        {
            if (ann != null) StartRun.Stop(ann);
            if (bob != null) StartRun.Stop(bob);
            if (server != null) StartRun.Stop(server);
        }
    }
}
