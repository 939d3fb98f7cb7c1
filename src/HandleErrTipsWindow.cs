using UnityEngine;

/// <summary>
/// A short notice box (err_tips_ui_window) showing m_contentStr; any click closes it. The text is
/// cleared on close, so each opener sets it again.
/// </summary>
public class HandleErrTipsWindow : WindowRoot
{
    public static string m_contentStr = "";

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetLabel(GetTrans("content"), m_contentStr);
        }
        else
        {
            m_contentStr = "";
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        InitWindow(false, 0);
    }
}
