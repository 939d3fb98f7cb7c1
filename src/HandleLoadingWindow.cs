using UnityEngine;

/// <summary>
/// The loading screen (loading_ui_window). It shows the progress of the state being entered
/// (BaseGameState.m_progressValue) and closes when it reaches 1: that is the end of the loading.
/// m_inLoadingDone turns true once the screen is up, so a scene change can start behind it;
/// m_loadingOver turns true when the screen closes at the end of the loading (LoadingStateFinish
/// is raised then), and false again while it is shown.
/// </summary>
public class HandleLoadingWindow : WindowRoot
{
    public static bool m_loadingOver = false;
    public static bool m_inLoadingDone = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, (int)TortaDorWindowMgr.WindowCamDepth.WINDOW_TOP - 1, false);
        base.InitWindow(open, state);
        if (open)
        {
            m_loadingOver = false;
            SetProgress(0f);
            m_inLoadingDone = true;
        }
        else
        {
            m_inLoadingDone = false;
            m_loadingOver = true;
            EventSys.Instance.AddEventNow(EEventType.LoadingStateFinish, GameRoot.Instance.GetCurStateType());
        }
    }

    protected override void CreateWindow()
    {
        has_scale = false;
        base.CreateWindow();
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();
        if (!m_open)
        {
            return;
        }
        SetProgress(BaseGameState.m_progressValue);
        if (BaseGameState.m_progressValue >= 1f)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.loading_ui_window, false);
        }
    }

    /// <summary>
    /// Loading progress, 0 to 1.
    /// </summary>
    public void SetProgress(float rate)
    {
        SetFillSprite(GetTrans("progress"), rate);
    }
}
