/*
 * Runs the two countdowns that precede a real-time PvP battle, plus a timeout that abandons the
 * match. The own-side ready event starts a waiting counter in waitRoot. The enemy ready event
 * replaces it with a pulsing countdown in countTime that raises the battle-begin event when it
 * runs out. Separately, UpdatePerSecond decrements a limit, loaded from constants on each open,
 * and tears the session down if the window is still open when the limit expires.
 */
using tortador;

public class HandleRTPvpWindow : WindowRoot
{
    TweenScale m_countTimeTween;

    public override void InitDic()
    {
        base.InitDic();
        // Cached once so each countdown tick can replay the same scale tween.
        m_countTimeTween = GetTrans("countTime").GetComponent<TweenScale>();
        EventSys.Instance.AddHander(EEventType.RTSOLO_SelfReadyDone, delegate (EEventType eventid, object p1, object p2) { HandleSelfReadyDone(); });
        EventSys.Instance.AddHander(EEventType.RTSOLO_EnemyReadyDone, delegate (EEventType eventid, object p1, object p2) { HandleEnemyReadyDone(); });
        EventSys.Instance.AddHander(EEventType.RTPVP_CloseConnect, delegate (EEventType eventid, object o1, object o2) { InitWindow(false); });
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        
        if (open)
        {
            InitWindowDetail();
            // The timeout restarts from the constants table on every open; UpdatePerSecond
            // consumes it one per second.
            m_colseLeftTime = (int)ConstantsData.GetValue(809088);
        }
        else
        {
            // Stops both repeating counters so neither keeps updating labels or fires battle begin
            // after the window closes.
            CancelInvoke("UpdateSeftReadTime");
            CancelInvoke("UpdateBattleBeginTime");
        }
    }

    private void InitWindowDetail()
    {
        SetActive(GetTrans("count_root"), false);
        SetActive(GetTrans("waitRoot"),false);
    }

    // 窗口创建函数，窗口第一次打开时调用
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    int m_colseLeftTime = 20;
    int m_selfReadTime = 10;
    int m_battleTime = 3;
    private void HandleSelfReadyDone()
    {
        m_selfReadTime = 10;
        ShowWait(true);
        // Cancelling first keeps a repeated ready event from stacking a second repeating timer.
        CancelInvoke("UpdateSeftReadTime");
        SetLabel(GetTrans("waitRoot"), TextData.GetText(173009, new string[] { m_selfReadTime.ToString() }));
        InvokeRepeating("UpdateSeftReadTime", 0.1f, 1f);
    }
    void UpdateSeftReadTime()
    {
        ShowWait(true);
        // Ticks show 10, 9 … 0; after showing 0 the value goes to -1, is clamped back to 0 and the
        // timer stops.
        SetLabel(GetTrans("waitRoot"), TextData.GetText(173009, new string[] { m_selfReadTime.ToString() }));
        m_selfReadTime--;
        if (m_selfReadTime < 0)
        {
            m_selfReadTime = 0;
            CancelInvoke("UpdateSeftReadTime");
        }
    }

    private void HandleEnemyReadyDone()
    {
        m_battleTime = 3;
        ShowCountDown(true);
        CancelInvoke("UpdateBattleBeginTime");
        // The enemy being ready ends the waiting phase, so its counter is stopped too.
        CancelInvoke("UpdateSeftReadTime");
        SetLabel(GetTrans("countTime"), m_battleTime);
        // Kept off until the first tick, which resets and replays it.
        m_countTimeTween.enabled = false;
        InvokeRepeating("UpdateBattleBeginTime", 0.1f, 1f);
    }

    void UpdateBattleBeginTime()
    {
        ShowCountDown(true);
        SetLabel(GetTrans("countTime"), m_battleTime);
        m_countTimeTween.ResetToBeginning();
        m_countTimeTween.enabled = true;
        m_battleTime--;
        // Ticks show 3, 2, 1, 0; the tick that shows 0 drops the value to -1, so battle begins in
        // that same call.
        if (m_battleTime < 0)
        {
            CancelInvoke("UpdateBattleBeginTime");
            ShowCountDown(false);
            EventSys.Instance.AddEventNow(EEventType.RTPVP_BattleBegin);
            RealTimePVPSys.EnumRTPVPType tmpSerType = RealTimePVPSys.Instance.m_currentRTPTPType;
            // Only the CHALLENGE type also posts a level time limit, taken from the
            // single-challenge time.
            if (tmpSerType == RealTimePVPSys.EnumRTPVPType.CHALLENGE)
            {
                //挑战精英
                EventSys.Instance.AddEvent(EEventType.UI_Msg_LevelLimitTime, (float)CSoloPvpSys.Instance.GetSingleChallengeTime(), 0);
            }
            // Closing here also cancels both repeating counters.
            InitWindow(false);
        }
    }

    /// <summary>
    /// The countdown and waiting roots are toggled as a pair, so only one is visible.
    /// </summary>
    void ShowCountDown(bool show)
    {
        SetActive(GetTrans("count_root"), show);
        SetActive(GetTrans("waitRoot"), !show);
    }
    void ShowWait(bool show)
    {
        SetActive(GetTrans("count_root"), !show);
        SetActive(GetTrans("waitRoot"), show);
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        m_colseLeftTime--;
        // Expiry only acts while open; it closes the window, shows an error whose OK exits the
        // game, then sends quit and closes the connection.
        if (m_open && m_colseLeftTime < 0)
        {
            InitWindow(false);
            HandleErrorWindow.m_contentStr = TextData.GetText(173011);
            HandleErrorWindow.m_noCallBack = null;
            HandleErrorWindow.m_okCallBack = delegate (object o1, object o2)
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
            RealTimePVPSys.Instance.SendPVPQuit();
            RealTimePVPSys.Instance.CloseConnect();
        }
    }
}
