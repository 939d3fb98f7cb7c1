using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The start job as start/Program.cs runs it: the app's folders point at a folder of the run, the
/// `_GameRoot` object gets its GameRoot and the engine runs frames. The pre-release config file
/// there sets the server address; the start path creates the systems the game runs on.
/// </summary>
[Collection("Engine")]
public class StartTests
{
    [Fact]
    public void GameRootReadsItsConfigAndStartsTheSystems()
    {
        // The game's data (the start reads the update's window and texts from it).
        string root = StartRun.CopyData();
        File.WriteAllText(Path.Combine(root, "pre_config.cf"), "pre;|;127.0.0.1;127.0.0.1");
        Application.SetPaths(root);

        GameRoot game = new GameObject(GameRoot.cRootName).AddComponent<GameRoot>();
        EngineLoop.Run(30);

        Assert.Same(game, GameRoot.Instance);
        Assert.True(GameRoot.UsePre);
        Assert.Equal("127.0.0.1", Constants.SVR_IP);
        Assert.NotNull(GameRoot.GetGameSystem<ResourceSys>());
        Assert.NotNull(GameRoot.GetGameSystem<EventSys>());
        Assert.NotNull(GameRoot.GetGameSystem<TimerSys>());
        Assert.NotNull(GameRoot.GetGameSystem<CNetSys>());
        // The singleton leaves with its object, so later tests see no game running.
        Object.Destroy(game.gameObject);
        EngineLoop.Step();
        Directory.Delete(root, true);
    }
}
