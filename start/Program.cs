// The start: the host's part of running the game, as the engine does when it loads the first scene.
// It points the app's folders at a folder of the run, creates the object `_GameRoot` with its
// `GameRoot` component and runs the engine stand-in's frame loop for the frames given.
//   dotnet run --project start -- <frames> [data folder]
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
        string root = args.Length > 1 ? args[1] : Path.Combine(Directory.GetCurrentDirectory(), "run-data");
        Application.SetPaths(Path.GetFullPath(root));

        var go = new GameObject(GameRoot.cRootName);
        go.AddComponent<GameRoot>();
        EngineLoop.Run(frames);
        return 0;
    }
}
