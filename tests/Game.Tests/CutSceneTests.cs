using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// The cut scene: on a first start it builds its storyboards from its level's objects and plays them by their
/// timings in its window; the window's skip button ends it as a player's touch does, into the login window. Its
/// fight (storyboard 3) is played by touch: the hero walks through the level's trigger boxes, the waves and the
/// giant fall to the game's combat, each guide waits for the button it shows; the dragon fight's weapon change and
/// peerless skill lead through the last storyboards to the cut scene's own end, into the login window.
/// The new-player guide, against the game-server stand-in: a new role's bag guide starts in the main city, each
/// step waits for the touch it names, its progress is saved through the server and a second start resumes it.
/// </summary>
[Collection("Engine")]
public class CutSceneTests
{
    [Fact]
    public void TheFirstStartPlaysTheCutSceneAndItsSkipButtonLeadsToLogin()
    {
        string data = StartRun.CopyData();

        string run = StartRun.Run("frames 3\nframes 30\nscreen\nframes 60\nscreen\nclick skipBtn\nframes 30\nscreen\n", data).Replace("\r", "");

        string[] screens = run.Split("> screen\n");
        Assert.True(screens.Length == 4, run);
        // Playing: the storyboards were built from the level (no exception there) and the first one opened the
        // cut scene's window with its skip button.
        Assert.DoesNotContain("Exception", screens[0]);
        Assert.StartsWith("[window] cutscene_ui_window\n", screens[1]);
        Assert.Contains("  button skipBtn\n", screens[1]);
        // Its first voice's subtitle (row 590800) shows for the voice's 2.1 s, then is gone.
        Assert.Contains("  label SubtitleLabel: The heavenly host is at the gate!\n", screens[1]);
        Assert.Contains("  label SubtitleLabel: \n", screens[2]);
        // The touch ends the cut scene and enters the login state.
        Assert.Contains("OnFinishCutScene", screens[2]);
        Assert.Contains("[window] login_ui_window", screens[3]);
        Assert.True(File.Exists(Path.Combine(data, "cd")), "the cut scene is recorded as seen");
        Assert.DoesNotContain("Exception", run);
        Directory.Delete(data, true);
    }

    [Fact]
    public void TheFirstStartsFightIsPlayedByTouchThroughTheGiantAndTheDragonToItsEndIntoLogin()
    {
        string data = StartRun.CopyData();

        // The fight of storyboard 3: the newbie picture closed, the hero walks (+z) through the trigger boxes, the
        // waves fall to the game's own combat, each guide waits for its button; the giant's death plays storyboard 4.
        // The giant falls to random blows in their own time: storyboard 4's first voice (s006) is waited for, then
        // counted frames to storyboard 7 (the cut scene's own timings). Storyboard 7 fights the dragon: the weapon
        // change, the rage guide (any touch) and the peerless skill, whose end plays storyboards 8 to 15; the last one
        // ends the cut scene by itself into the login window.
        const string walk = "stick 0 1 Move Joystick\nframes {0}\nstick 0 0 Move Joystick\n";
        string run = StartRun.RunUntil("frames 3\nframes 220\nscreen\nclick newbie_pic_ui_window/bg\n" +
            string.Format(walk, 12) + "frames 50\nscreen\n" + string.Format(walk, 47) + "frames 5\nscreen\nclick skill1Btn\nframes 50\n" +
            string.Format(walk, 42) + "frames 5\nscreen\nclick defenseBtn\nframes 20\n" +
            string.Format(walk, 20) + "frames 5\nscreen\nclick skill3Btn\nframes 50\n" +
            string.Format(walk, 20) + "click attackBtn\nclick attackBtn\nclick attackBtn\nclick attackBtn\n#until audio: play s006\nframes 10\nscreen\n" +
            "frames 280\nscreen\nclick changeWeaponBtn\nframes 40\nclick newplayerguidemaskbtn\nframes 10\nscreen\n" +
            "click peerlessBtn\nframes 100\nscreen\nframes 700\nscreen\n", data).Replace("\r", "");

        string[] screens = run.Split("> screen\n");
        Assert.True(screens.Length == 11, run);
        // Combat on: the play window and the newbie picture.
        Assert.Contains("[window] play_ui_window", screens[1]);
        Assert.Contains("[window] newbie_pic_ui_window", screens[1]);
        // Box dian8: the first wave's soldiers speak in their bubbles (monsterChatItem, texts 590091/590092).
        Assert.Contains("  label value: Seize the monkey!\n", screens[2]);
        Assert.Contains("  label value: Surround him!\n", screens[2]);
        // Box dian5: the guide points at the first skill, now shown.
        Assert.Contains("[window] guide_ui_window", screens[3]);
        Assert.Contains("  button skill1Btn\n", screens[3]);
        Assert.DoesNotContain("  button defenseBtn\n", screens[3]);
        // Its touch releases the second wave; past it, box fanguon shows defend and its guide.
        Assert.Contains("  button defenseBtn\n", screens[4]);
        Assert.Contains("[window] guide_ui_window", screens[4]);
        Assert.DoesNotContain("  button skill3Btn\n", screens[4]);
        // Box dian7: the third wave and skills 2 and 3 with their guide.
        Assert.Contains("  button skill3Btn\n", screens[5]);
        Assert.Contains("[window] guide_ui_window", screens[5]);
        // At box dian4 the giant joins and falls: storyboard 4 plays in the cut scene's window, the fight is over.
        Assert.StartsWith("[window] cutscene_ui_window\n", screens[6]);
        Assert.DoesNotContain("[window] play_ui_window", screens[6]);
        // Storyboard 7: the dragon fight in the play window, its weapon change guide.
        Assert.Contains("[window] play_ui_window", screens[7]);
        Assert.Contains("  button changeWeaponBtn\n", screens[7]);
        Assert.Contains("[window] guide_ui_window", screens[7]);
        // The weapon changed (its button gone), the peerless guide waits.
        Assert.DoesNotContain("  button changeWeaponBtn\n", screens[8]);
        Assert.Contains("[window] guide_ui_window", screens[8]);
        // The peerless skill's end plays storyboard 8 in the cut scene's window.
        Assert.StartsWith("[window] cutscene_ui_window\n", screens[9]);
        Assert.DoesNotContain("[window] play_ui_window", screens[9]);
        // Storyboard 15 ends the cut scene (not a skip) into the login window, the cut scene recorded as seen.
        Assert.Contains("OnFinishCutScene\n[Error] CutSceneBackGround", screens[9]);
        // Its voices, each after the one before ends, reach the last (s012, s013, s014) before the end.
        Assert.Contains("audio: play s014", screens[9].Substring(0, screens[9].IndexOf("OnFinishCutScene")));
        Assert.Contains("[window] login_ui_window", screens[10]);
        Assert.True(File.Exists(Path.Combine(data, "cd")), "the cut scene is recorded as seen");
        Assert.DoesNotContain("Exception", run);
        Directory.Delete(data, true);
    }

    const string NewRole =
        "frames 3\nframes 60\nclick skipBtn\nframes 30\n" +
        "type UserName guider\nclick loginBtn\nframes 200\nclick btn_enter\nframes 300\n" +
        "click item2\ntype input_name Gus\nclick btn_enter\nframes 600\nscreen\n";

    [Fact]
    public void TheGuideWaitsForTheTouchesItNamesAndASecondStartResumesAtTheSavedStep()
    {
        string data = StartRun.CopyData();
        Process server = StartRun.StartProgram("GameServer", "", "ready");
        string first;
        string second;
        string log;
        try
        {
            // Step 1 waits in the main city for the bag; step 2 shows the equipment tab, where the items tab
            // does not move it on; its own touch brings step 3 (the items tab).
            first = StartRun.Run(NewRole +
                "click beibao\nframes 30\nscreen\n" +
                "click weapon_main_ui_window/tab3_btn\nframes 30\nscreen\n" +
                "click weapon_main_ui_window/tab2_btn\nframes 30\nscreen\n", data).Replace("\r", "");
            // The next start resumes at step 3: the bag opens without the guide, the equipment tab brings it
            // back and the items tab ends the guide.
            second = StartRun.Run("frames 30\nclick loginBtn\nframes 200\nclick btn_enter\nframes 600\n" +
                "click beibao\nframes 30\nscreen\n" +
                "click weapon_main_ui_window/tab2_btn\nframes 30\nscreen\n" +
                "click weapon_main_ui_window/tab3_btn\nframes 30\nscreen\n", data).Replace("\r", "");
        }
        finally
        {
            log = StartRun.Stop(server);
        }

        string[] a = first.Split("> screen\n");
        Assert.True(a.Length == 5, first);
        Assert.Contains("[window] juxianzhuang_ui_window", a[1]);
        Assert.DoesNotContain("[window] guide_ui_window", a[1]);
        Assert.Contains("[window] weapon_main_ui_window", a[2]);
        Assert.Contains("[window] guide_ui_window", a[2]);
        Assert.Contains("[window] guide_ui_window", a[3]);
        Assert.Contains("[window] guide_ui_window", a[4]);

        string[] b = second.Split("> screen\n");
        Assert.True(b.Length == 4, second);
        Assert.Contains("[window] weapon_main_ui_window", b[1]);
        Assert.DoesNotContain("[window] guide_ui_window", b[1]);
        Assert.Contains("[window] guide_ui_window", b[2]);
        Assert.DoesNotContain("[window] guide_ui_window", b[3]);

        // Saved at each step's start (1, 2, 3; 3 again on the second start) and at the end.
        Assert.Equal(5, log.Split("CS_LOGIC_CMD_CLIENT_STORE_SET").Length - 1);
        Assert.DoesNotContain("[Exception]", first + second);
        Directory.Delete(data, true);
    }
}
