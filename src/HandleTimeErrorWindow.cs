using UnityEngine;

/// <summary>
/// A message box with a countdown (error_time_ui_window). Each second m_countDown drops by one and
/// m_timePerSecCB runs (it may rewrite m_contentStr); at 0 m_timeOverCB runs and, with
/// m_autoCallOKFunc, OK is pressed by itself. With m_needGrayOkBtn the OK button stays greyed until
/// the countdown ends. m_curWindowName names the opener, so it can tell whether the box is its own.
/// </summary>
public class HandleTimeErrorWindow : WindowRoot
{
    public static string m_contentStr = "";
    public static int m_countDown = 0;
    public static bool m_needGrayOkBtn = false;
    public static bool m_autoCallOKFunc = false;
    public static HandleErrorWindow.CallBack m_timePerSecCB = null;
    public static HandleErrorWindow.CallBack m_timeOverCB = null;
    public static HandleErrorWindow.CallBack m_okCallBack = null;
    public static string m_curWindowName = "";

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, (int)TortaDorWindowMgr.WindowCamDepth.WINDOW_TOP, false);
        base.InitWindow(open, state);
        if (open)
        {
            Refresh();
        }
        else
        {
            m_contentStr = "";
            m_countDown = 0;
            m_needGrayOkBtn = false;
            m_autoCallOKFunc = false;
            m_timePerSecCB = null;
            m_timeOverCB = null;
            m_okCallBack = null;
            m_curWindowName = "";
        }
    }

    private void Refresh()
    {
        SetLabel(GetTrans("content"), m_contentStr);
        SetLabel(GetTrans("time"), m_countDown > 0 ? m_countDown.ToString() : "");
        SetGray(GetTrans("okBtn"), m_needGrayOkBtn && m_countDown > 0, true);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_countDown <= 0)
        {
            return;
        }
        m_countDown--;
        if (m_timePerSecCB != null)
        {
            m_timePerSecCB(m_countDown, null);
        }
        if (m_countDown == 0)
        {
            if (m_timeOverCB != null)
            {
                m_timeOverCB(null, null);
            }
            if (m_autoCallOKFunc)
            {
                PressOk();
                return;
            }
        }
        Refresh();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb.name == "okBtn" && !(m_needGrayOkBtn && m_countDown > 0))
        {
            PressOk();
        }
    }

    private void PressOk()
    {
        HandleErrorWindow.CallBack callBack = m_okCallBack;
        InitWindow(false, 0);
        if (callBack != null)
        {
            callBack(null, null);
        }
    }
}
