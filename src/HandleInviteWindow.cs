/*
 * Opening copies closeSec and m_SureCallBack into instance fields, so changing the statics later
 * does not affect an invitation already on screen. A closeSec of zero or less shows no time and
 * never closes the box by itself.
 */
using UnityEngine;

/// <summary>
/// An invitation box (invitefight_ui_window): the text of contentID, closing by itself after
/// closeSec seconds. Accepting runs m_SureCallBack; refusing or the timeout only closes it.
/// </summary>
public class HandleInviteWindow : WindowRoot
{
    public static int contentID = 0;
    public static int closeSec = 0;
    public static HandleErrorWindow.CallBack m_SureCallBack = null;

    private int m_leftSec = 0;
    private HandleErrorWindow.CallBack m_sureCallBack;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            m_leftSec = closeSec;
            m_sureCallBack = m_SureCallBack;
            SetLabel(GetTrans("content"), contentID > 0 ? TextData.GetText(contentID) : "");
            SetLabel(GetTrans("time"), m_leftSec > 0 ? m_leftSec.ToString() : "");
        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_leftSec <= 0)
        {
            return;
        }
        // Each tick lowers the count and shows it. With closeSec 3, the label reads 3 at opening,
        // then 2, 1 and 0, and the box closes on the tick that reaches 0.
        m_leftSec--;
        SetLabel(GetTrans("time"), m_leftSec.ToString());
        if (m_leftSec == 0)
        {
            InitWindow(false, 0);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "okBtn":
                // The callback is read into a local first and run only after closing, so the
                // callback may open the box again.
                HandleErrorWindow.CallBack callBack = m_sureCallBack;
                InitWindow(false, 0);
                if (callBack != null)
                {
                    callBack(null, null);
                }
                break;
            case "cancelBtn":
            case "closeBtn":
                InitWindow(false, 0);
                break;
        }
    }
}
