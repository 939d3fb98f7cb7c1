/*
 * Shows the end-of-battle result popup: a victory or defeat banner, both guilds' names and scores,
 * and an OK button with a countdown. Callers set the static content, countdown length, callback
 * and delay before opening. Opening hides the round-result window and starts a timer that ticks
 * once per second. The window closes when OK is pressed or the countdown runs out, and the
 * callback then runs and is cleared. Score labels are refreshed whenever the battle guild info
 * event fires.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine;

public class HandleGuildWarBattleResultWindow : WindowRoot
{
    public static string m_contentStr = "";
    public static int m_closeSec = 15;

    /// <summary>
    /// Runs once when the window closes by OK or by timeout, and is then cleared.
    /// </summary>
    public static Action m_okFunc = null;

    /// <summary>
    /// While this is above zero, OK clicks are ignored; WaitTimer lowers it by one per tick.
    /// </summary>
    public static int m_delayCloseSec = 0;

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

        m_contentTrans = GetTrans("txt_content");
        m_okBtnTitleTrans = GetTrans("txt_ok_title");

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateBattleGuildInfo, (eventId, p1, p2) =>
        {
            if (CGuildWarSys.Instance.GetOwnGuildInfo() != null)
            {
                SetLabel(GetTrans("txt_own_point"), "[19d42b]" + CGuildWarSys.Instance.GetOwnGuildInfo().m_score);
            }

            CGuildWarSys.GuildBattleInfo tempEnemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

            if (tempEnemyInfo != null)
            {
                SetLabel(GetTrans("txt_enemy_point"), "[f51414]" + tempEnemyInfo.m_score);
            }
        });
    }

    void InitWindowDetail(int state)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_battle_round_result_ui_window, RessType.RT_FightWindow, false);

        //加载关闭窗口时间
        CancelInvoke();

        // Previous invokes are cancelled just above, so reopening restarts a single countdown from
        // m_closeSec, with the first tick one second after opening.
        m_curSec = m_closeSec;

        InvokeRepeating("WaitTimer", 1, 1);

        // Title
        SetLabel(m_okBtnTitleTrans, (TextData.GetText(400177) + m_curSec + ")"));

        // 正文
        SetLabel(m_contentTrans, m_contentStr);

        SetActive(GetTrans("fx_shengli_yanhua"), false);

        // State 0 means victory and adds the fireworks effect; any other state shows defeat.
        if (state == 0)
        {
            SetActive(GetTrans("victory"),true);
            SetActive(GetTrans("defeat"),false);
            SetActive(GetTrans("fx_shengli_yanhua"), true);
        }
        else
        {
            SetActive(GetTrans("victory"), false);
            SetActive(GetTrans("defeat"), true);
        }

        // 填写信息
        SetLabel(GetTrans("txt_own_name"), "[48b4f2]" + GuildSys.Instance.GetGuildName());

        SetLabel(GetTrans("txt_own_point"), "[19d42b]" + CGuildWarSys.Instance.GetOwnGuildInfo().m_score);

        CGuildWarSys.GuildBattleInfo tempEnemyInfo = CGuildWarSys.Instance.GetEnemyGuildInfo();

        if (tempEnemyInfo != null)
        {
            SetActive(GetTrans("result2"), true);

            SetLabel(GetTrans("txt_enemy_name"), "[48b4f2]" + tempEnemyInfo.m_guildName);
            SetLabel(GetTrans("txt_enemy_point"), "[f51414]" + tempEnemyInfo.m_score);
        }
        else
        {
            SetActive(GetTrans("result2"), false);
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

        // OK runs the callback before closing, whereas a timeout closes first and then runs it.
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
        // Example with m_closeSec 15: the ticks show 14 down to 0, and the 16th tick, about 16
        // seconds after opening, closes the window.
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
