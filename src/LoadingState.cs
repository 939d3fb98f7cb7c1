using System.Collections;
using System.IO;
using UnityEngine;
using tools.MapData;

/// <summary>
/// 加载状态: the state between two others. GameRoot enters it with the state it goes to (its will
/// state) and the scene name; it loads the scene's map file and the scene (through the engine),
/// lets the loading window show the progress, and tells GameRoot when the scene is ready, which
/// then leaves it for the will state.
/// The first time (at start-up) it also has GameRoot create the game states and systems.
/// </summary>
public class LoadingState : BaseGameState
{
    // Whether the scene of the will state is loaded.
    public static bool m_loadSceneComplete = false;
    // Whether the background music stops on the next load (set when entering a copy).
    public static bool IsNeedStopBg = false;
    // The map of the scene being entered.
    public static ReqMap m_reqmap = null;

    public const string MAP_FOLDER = "Map";

    private Coroutine m_loadCoroutine = null;

    public override void Init()
    {
        base.Init();
    }

    public override void Enter()
    {
        base.Enter();
        m_loadSceneComplete = false;
        m_progressValue = 0;
        // Entering a copy plays its entry sound over silence.
        if (IsNeedStopBg && SoundManager.instance != null)
        {
            SoundManager.instance.StopBGMusic();
        }
        IsNeedStopBg = false;
        m_loadCoroutine = StartCoroutine(LoadScene());
    }

    public override void Leave()
    {
        base.Leave();
        if (m_loadCoroutine != null)
        {
            StopCoroutine(m_loadCoroutine);
            m_loadCoroutine = null;
        }
    }

    private IEnumerator LoadScene()
    {
        // At start-up the states and systems are made first.
        if (!GameRoot.isLoaded)
        {
            GameRoot.Instance.StartLoadSys();
            while (!GameRoot.isLoaded)
            {
                yield return null;
            }
        }
        m_progressValue = 0.2f;

        // The state GameRoot left for this loading (its leaveState) leaves now, before its scene goes,
        // and the windows open in it close with it (the function windows are reopened when the city is
        // entered again: SceneBaseState.InitUI's RecoveryWindow).
        GameRoot.Instance.LeaveLastState();
        TortaDorWindowMgr.Instance.CloseOpenedWindow(true);

        JalvoLiaStateType willState = GameRoot.Instance.GetWillStateType();
        string sceneName = GameRoot.Instance.GetCurSceneName();
        if (willState != JalvoLiaStateType.LoginState && !string.IsNullOrEmpty(sceneName))
        {
            ReqMap reqMap = GetReqMapByName(sceneName);
            if (reqMap != null)
            {
                m_reqmap = reqMap;
            }
        }
        yield return null;

        // The scene itself, through the engine, as on a device; the map above says what stands in
        // it. The login state has no scene of its own and stays in the one it is in.
        if (willState != JalvoLiaStateType.LoginState && !string.IsNullOrEmpty(sceneName))
        {
            AsyncOperation op = Application.LoadLevelAsync(sceneName);
            while (!op.isDone)
            {
                m_progressValue = 0.2f + 0.3f * op.progress;
                yield return null;
            }
        }

        // The state entered next brings the progress to 1 when it is ready (and the loading
        // window closes then).
        m_progressValue = 0.5f;
        m_loadSceneComplete = true;
        m_loadCoroutine = null;
        GameRoot.Instance.SetLoadSceneCompelete();
    }

    /// <summary>
    /// The map file of a scene: the downloaded copy when there, else the shipped one; null when
    /// neither is there.
    /// </summary>
    public static ReqMap GetReqMapByName(string mapName)
    {
        if (string.IsNullOrEmpty(mapName))
        {
            return null;
        }
        byte[] data = TortaDorTools.ReadFileStream(Path.Combine(TortaDorTools.AvailablePath ?? "", MAP_FOLDER, mapName));
        if (data == null)
        {
            data = TortaDorTools.ReadFile(Path.Combine(Application.streamingAssetsPath, MAP_FOLDER, mapName));
        }
        if (data == null)
        {
            return null;
        }
        using (MemoryStream ms = new MemoryStream(data))
        {
            return ProtoBuf.Serializer.Deserialize<ReqMap>(ms);
        }
    }

    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.LoadingState;
    }
}
