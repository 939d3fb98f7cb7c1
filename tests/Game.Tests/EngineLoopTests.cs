using System.IO;
using UnityEngine;
using Xunit;

// The engine loop and the systems' singletons are static: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game MonoBehaviour under the engine loop: the OBB check polls in Update and, once the main
/// expansion file is there, calls back once and destroys its object.
/// </summary>
[Collection("Engine")]
public class EngineLoopTests
{
    [Fact]
    public void ObbCheckPollsEachFrameThenCallsBackOnceAndGoes()
    {
        string root = Path.Combine(Path.GetTempPath(), "tests-" + System.Guid.NewGuid().ToString("N"));
        Application.SetPaths(root);
        int called = 0;
        CGoogleObbCheckComponent check = CGoogleObbCheckComponent.Create(() => called++);

        EngineLoop.Run(3);
        Assert.Equal(0, called);
        Directory.CreateDirectory(Path.Combine(root, "obb"));
        File.WriteAllBytes(Path.Combine(root, "obb", "main.1.com.game.obb"), new byte[1]);
        EngineLoop.Run(3);

        Assert.Equal(1, called);
        Assert.True(check == null);
        Directory.Delete(root, true);
    }
}
