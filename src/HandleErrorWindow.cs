using UnityEngine;

/// <summary>
/// The common message box. Callers fill the static fields (text, button texts, callbacks,
/// countdown) and open error_ui_window with a state: 1 shows OK and Cancel, any other state only
/// OK. OK runs m_okCallBack, Cancel (or the end of a countdown) runs m_noCallBack, as they stand
/// then (openers may set them after opening, as CSoloPvpSys and HandleCountryWarBeginWindow.DeclareWar
/// do); either closes the box. Every closing resets the fields, so each opener sets them again.
/// </summary>
public class HandleErrorWindow : WindowRoot
{
    public delegate void CallBack(object p1 = null, object p2 = null);

    /// <summary>
    /// States of the box beyond plain OK (0) and OK/Cancel (1). The update states are the ones the
    /// update system opens it with.
    /// </summary>
    public enum EnumState
    {
        ONE_BTN_STATE = 0,
        TWO_BTN_STATE = 1,
        TOP_MESSAGE_BOX_STATE = 2,
        TOP_MESSAGE_BOX_BACK_STATE = 3,
        error_null = 100,
        error_wait,
        error_res_update,
        error_res_update_choose,
        error_need_update,
        error_need_update_choose,
    }

    public static string m_contentStr = "";
    public static int m_contentID = 0;
    public static string m_titleStr = "";
    public static int m_yesTextID = 0;
    public static int m_noTextID = 0;
    public static CallBack m_okCallBack = null;
    public static CallBack m_noCallBack = null;
    public static CallBack m_CountDownCB = null;
    public static int m_countdown = 0;
    public static bool m_isOpen = false;
    public static bool m_canClickCollider = false;
    private static string ms_timeStr = "";

    /// <summary>
    /// A line shown under the text (a time limit), for the next opening only.
    /// </summary>
    public static void set_m_timeTrans(string timeStr)
    {
        ms_timeStr = timeStr ?? "";
    }

    /// <summary>
    /// Clears what the last opener set (the callbacks too when resetCallBack).
    /// </summary>
    public static void CheckResetData(bool resetCallBack = true)
    {
        m_contentStr = "";
        m_contentID = 0;
        m_titleStr = "";
        m_yesTextID = 0;
        m_noTextID = 0;
        m_countdown = 0;
        m_CountDownCB = null;
        m_canClickCollider = false;
        ms_timeStr = "";
        if (resetCallBack)
        {
            m_okCallBack = null;
            m_noCallBack = null;
        }
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, (int)TortaDorWindowMgr.WindowCamDepth.WINDOW_TOP, false);
        base.InitWindow(open, state);
        m_isOpen = open;
        if (open)
        {
            InitWindowDetail(state);
        }
        else
        {
            CheckResetData(true);
        }
    }

    protected override void CreateWindow()
    {
        has_scale = false;
        base.CreateWindow();
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshErrorContent, (eventId, p1, p2) =>
            {
                if (m_open)
                {
                    SetLabel(GetTrans("content"), GetContent());
                }
            });
        }
    }

    private static string GetContent()
    {
        if (string.IsNullOrEmpty(m_contentStr) && m_contentID > 0)
        {
            return TextData.GetText(m_contentID);
        }
        return m_contentStr;
    }

    private void InitWindowDetail(int state)
    {
        bool twoBtn = state == (int)EnumState.TWO_BTN_STATE || state == (int)EnumState.error_res_update_choose
            || state == (int)EnumState.error_need_update_choose;
        SetLabel(GetTrans("title"), string.IsNullOrEmpty(m_titleStr) ? "" : m_titleStr);
        SetLabel(GetTrans("content"), GetContent());
        SetActive(GetTrans("time"), !string.IsNullOrEmpty(ms_timeStr));
        SetLabel(GetTrans("time"), ms_timeStr);
        SetActive(GetTrans("cancelBtn"), twoBtn);
        SetActive(GetTrans("okBtn"), state != (int)EnumState.error_wait);
        // The update's boxes open before the tables are read (no ResourceSys yet): their buttons keep the view's text.
        if (GameRoot.GetGameSystem<ResourceSys>() != null)
        {
            SetLabel(GetTrans(GetTrans("okBtn"), "label"), TextData.GetText(m_yesTextID > 0 ? m_yesTextID : (int)EnumText.ET_ErrSure));
            SetLabel(GetTrans(GetTrans("cancelBtn"), "label"), TextData.GetText(m_noTextID > 0 ? m_noTextID : (int)EnumText.ET_ErrCancel));
        }
        SetClickable(GetTrans("bg_blk"), m_canClickCollider);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        if (m_countdown <= 0)
        {
            return;
        }
        m_countdown--;
        if (m_CountDownCB != null)
        {
            m_CountDownCB(m_countdown, null);
        }
        if (m_countdown == 0)
        {
            Close(m_noCallBack);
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
                Close(m_okCallBack);
                break;
            case "cancelBtn":
            case "closeBtn":
                Close(m_noCallBack);
                break;
            case "bg_blk":
                if (m_canClickCollider)
                {
                    Close(m_noCallBack);
                }
                break;
        }
    }

    /// <summary>
    /// Closes the box, then runs the chosen callback (which may open the box again).
    /// </summary>
    private void Close(CallBack callBack)
    {
        InitWindow(false, 0);
        if (callBack != null)
        {
            callBack(null, null);
        }
    }
}
