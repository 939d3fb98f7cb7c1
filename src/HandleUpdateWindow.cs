using UnityEngine;

/// <summary>
/// The update screen (update_ui_window) shown while the game checks, downloads and unpacks its
/// files: a title, a progress text and a progress bar.
/// </summary>
public class HandleUpdateWindow : WindowRoot
{
    private static HandleUpdateWindow ms_instance;

    /// <summary>
    /// The loaded update window, null before it is first opened.
    /// </summary>
    public static HandleUpdateWindow Instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window, "") as HandleUpdateWindow;
            }
            return ms_instance;
        }
    }

    void Awake()
    {
        ms_instance = this;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        has_scale = false;
        base.CreateWindow();
        SetProgress(0f);
        SetText("");
    }

    protected override void ClearMemory()
    {
        if (ms_instance == this)
        {
            ms_instance = null;
        }
        base.ClearMemory();
    }

    /// <summary>
    /// Shows or hides the progress part (bar and text).
    /// </summary>
    public void ShowUI(bool show = true)
    {
        SetActive(GetTrans("progressRoot"), show);
    }

    public void SetProgress(float rate)
    {
        SetFillSprite(GetTrans("progress"), rate);
    }

    public void SetText(string text)
    {
        SetLabel(GetTrans("progressLabel"), text);
    }

    /// <summary>
    /// The title; with showProgress the progress part is shown too.
    /// </summary>
    public void SetTitle(string title, bool showProgress = true)
    {
        SetLabel(GetTrans("title"), title);
        if (showProgress)
        {
            ShowUI(true);
        }
    }
}
