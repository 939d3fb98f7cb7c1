/*
 * Shows the per-round result popup: a victory or defeat banner, a message, and an OK button
 * counting down from m_closeSec (3 by default). The window closes on click or timeout and then
 * runs the static callback once. It follows the same static-configuration and timer flow as
 * HandleGuildWarBattleResultWindow, but shows no guild scores.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;

public class HandleGuildWarBattleRoundResultWindow : WindowRoot
{
    public static string m_contentStr = "";
    public static int m_closeSec = 3;

    /// <summary>
    /// While this is above zero, OK clicks are ignored; each WaitTimer tick lowers it by one.
    /// </summary>
    public static int m_delayCloseSec = 0;

    public static Action m_okFunc = null;

    private Transform m_okBtnTitleTrans;

    private Transform m_contentTrans;

    private int m_curSec = 0;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);

        if (open == true)
        {
            InitWindowDetail(state);
        }
        else
        {
            if (GameRoot.Clear_Memory_RealTime == false || Constants.CLEAR_MEMORY_REALTIME == false)
            {
                CancelInvoke();
            }
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_contentTrans = GetTrans("win_desc");
        m_okBtnTitleTrans = GetTrans(GetTrans("btn_ok"), "label");
    }

    void InitWindowDetail(int state)
    {
        //加载关闭窗口时间
        CancelInvoke();

        m_curSec = m_closeSec;

        // Earlier invokes are cancelled just above, so only one countdown runs, ticking first one
        // second after opening.
        InvokeRepeating("WaitTimer", 1, 1);

        // Title
        SetLabel(m_okBtnTitleTrans, (TextData.GetText(400177) + m_curSec + ")"));

        // 正文
        SetLabel(m_contentTrans, m_contentStr);

        // State 0 shows victory; any other state shows defeat.
        if (state == 0)
        {
            SetActive(GetTrans("victory"), true);

            SetActive(GetTrans("defeat"), false);
        }
        else
        {
            SetActive(GetTrans("victory"), false);

            SetActive(GetTrans("defeat"), true);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        string widgetName = gb.name;

        if (widgetName == "btn_ok")
        {
            if (m_delayCloseSec > 0)
            {
                return;
            }

            if (m_okFunc != null)
            {
                m_okFunc();

                m_okFunc = null;
            }

            InitWindow(false);
            return;
        }
    }

    // 等待读秒
    void WaitTimer()
    {
        // Example with the default of 3: the ticks show 2, 1 and 0, and the fourth tick closes the
        // window before running the callback.
        m_curSec--;
        if (m_delayCloseSec > 0)
        {
            m_delayCloseSec--;
        }
        if (m_curSec >= 0)
        {
            SetLabel(m_okBtnTitleTrans, (TextData.GetText(400177) + m_curSec + ")"));
        }
        else
        {
            InitWindow(false);

            if (m_okFunc != null)
            {
                m_okFunc();
            }
            m_okFunc = null;
        }
    }
}
