using UnityEngine;

/// <summary>
/// The reconnect box (reconnect_ui_window) shown when the connection to the server is lost. State 1
/// offers reconnecting and leaving (m_okCallBack / m_noCallBack), any other state only reconnecting.
/// The callbacks are kept until the next opener replaces them.
/// </summary>
public class HandleNetTimeOutWindow : WindowRoot
{
    public delegate void CallBack();

    public static CallBack m_okCallBack = null;
    public static CallBack m_noCallBack = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, (int)TortaDorWindowMgr.WindowCamDepth.WINDOW_TOP + 10, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetActive(GetTrans("cancelBtn"), state == 1 && m_noCallBack != null);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        CallBack callBack = null;
        switch (gb.name)
        {
            case "okBtn":
                callBack = m_okCallBack;
                break;
            case "cancelBtn":
                callBack = m_noCallBack;
                break;
            default:
                return;
        }
        InitWindow(false, 0);
        if (callBack != null)
        {
            callBack();
        }
    }
}
