// Stand-in of the Unity engine: Application, the platform and the folders of the running app, set by the host.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string s_Root;
        static string s_PersistentDataPath;
        static string s_StreamingAssetsPath;
        static string s_DataPath;
        static string s_TemporaryCachePath;

        // The folder under which the app's folders lie: env var GAME_DATA_PATH, else a folder in the temp folder.
        static string Root
        {
            get
            {
                if (s_Root == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    s_Root = !string.IsNullOrEmpty(env) ? env : Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
                }
                return s_Root;
            }
        }

        static string Ensure(string path)
        {
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }

        // Sets every folder below one root (persistentDataPath = root, dataPath = root/Data,
        // streamingAssetsPath = root/StreamingAssets, temporaryCachePath = root/Cache).
        public static void SetPaths(string root)
        {
            s_Root = root;
            s_PersistentDataPath = null;
            s_StreamingAssetsPath = null;
            s_DataPath = null;
            s_TemporaryCachePath = null;
        }

        public static string persistentDataPath
        {
            get { return Ensure(s_PersistentDataPath ?? Root); }
            set { s_PersistentDataPath = value; }
        }

        public static string streamingAssetsPath
        {
            get { return Ensure(s_StreamingAssetsPath ?? Path.Combine(Root, "StreamingAssets")); }
            set { s_StreamingAssetsPath = value; }
        }

        public static string dataPath
        {
            get { return Ensure(s_DataPath ?? Path.Combine(Root, "Data")); }
            set { s_DataPath = value; }
        }

        public static string temporaryCachePath
        {
            get { return Ensure(s_TemporaryCachePath ?? Path.Combine(Root, "Cache")); }
            set { s_TemporaryCachePath = value; }
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;

        public static bool isEditor
        {
            get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; }
        }

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int targetFrameRate { get; set; } = -1;

        // The scene loaded last (Application.LoadLevel / LoadLevelAsync); every scene is the blank placeholder scene.
        public static string loadedLevelName { get; internal set; } = "";

        public static bool isLoadingLevel { get { return EngineLoop.LevelPending; } }

        // Replaces the scene's objects (all but those under DontDestroyOnLoad) by the placeholder scene: now when
        // called between frames, else at the end of the current frame.
        public static void LoadLevel(string name)
        {
            EngineLoop.LoadLevel(name, null);
        }

        // The same, at the start of the next frame; the operation is done (progress 1) from then on.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.isDone = false;
            op.progress = 0f;
            EngineLoop.LoadLevel(name, op);
            return op;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            EngineLoop.Quit();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2,
    }
}
