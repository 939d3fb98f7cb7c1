/*
 * Shows a short pop-up when the player's combat value changes. It reads the static old and new
 * values, shows an up or down icon with the size of the difference, and, for a rise, plays an
 * effect and a sound. The panel tweens in, then Update counts the displayed number from the old
 * value to the new one over one second. The panel then tweens back out and closes itself. On
 * opening it raises UI_Msg_RefreshNewCombatValueWindow, which the combat strengthening window
 * handles to refresh its totals.
 */
using UnityEngine;
using System.Collections;

public class HandleCombatValueTipsWindow : WindowRoot 
{
    public UIAnchor anchor;

    private TweenPosition m_tweenPos;
    /// <summary>
    /// Copied from the tween in CreateWindow; Update waits this long after opening before the
    /// number starts counting.
    /// </summary>
    private float m_tweenPosDuration = 0f;

    /// <summary>
    /// 窗口显示的时间
    /// </summary>
    private float m_windowShowTime = 0f;

    /// <summary>
    /// Advanced by Time.deltaTime in Update; it is compared with m_windowShowTime to get the time
    /// elapsed since the window opened.
    /// </summary>
    private float m_currentTime = 0f;
    private const float TOTAL_WINDOW_SHOW_TIME = 1.2f;

    private int m_currentCombatValue = 0;

    /// <summary>
    /// Static, so they are set before the window opens. InitWindowDetail reads them on every
    /// opening and Update reads them on every frame.
    /// </summary>
    public static int m_oldCombatValue = 0;
    public static int m_newCombatValue = 0;

    /// <summary>
    /// Guards the close step in Update so the reverse tween and its finish handler are added only
    /// once per showing.
    /// </summary>
    private bool m_closing = false;
    /// <summary>
    /// Picks the clamp direction in Update: a rise is capped with Min, a drop is floored with Max.
    /// </summary>
    private bool m_up = true;

    private Transform m_FxTiSheng;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 1040, false);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            SetActive(m_FxTiSheng, false);
        }
    }
    /// <summary>
    /// If more than one camera shares m_layer, the last match in Camera.allCameras becomes the
    /// anchor's UI camera.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_tweenPos = GetTrans("tweenPos").GetComponent<TweenPosition>();
        m_tweenPosDuration = m_tweenPos.duration;

        m_FxTiSheng = GetTrans("fx_zhanli_tisheng");

        //init anchor ui camera
        Camera[] cameras = Camera.allCameras;

        for (int i = 0; i < cameras.Length; i++)
        {
            if (cameras[i].gameObject.layer == m_layer)
            {
                GetTrans("anchor").GetComponent<UIAnchor>().uiCamera = cameras[i];
            }
        }
    }

    private void InitWindowDetail()
    {
        // Both clocks start at the same game time, so the elapsed time in Update starts at zero.
        m_windowShowTime = GameRoot.m_gameTime;
        m_currentTime = GameRoot.m_gameTime;
        m_closing = false;

        // Removes the close handler added during the previous showing, so the forward tween does
        // not close the window when it finishes.
        m_tweenPos.onFinished.Clear();

        m_currentCombatValue = m_oldCombatValue;

        if (m_oldCombatValue == m_newCombatValue)
        {
            InitWindow(false);

        }
        SetLabel(GetTrans("ToNum"), m_oldCombatValue);

        if (m_newCombatValue > m_oldCombatValue)
        {
            m_up = true;

            SetAllActive(GetTrans("upIcon"), true);
            SetActive(GetTrans("DownIcon"), false);

            SetActive(GetTrans("offsetNum"), true);
            SetActive(GetTrans("offsetNumDown"), false);

            // The effect is switched off and then back on through the coroutine. Because
            // StartCoroutine runs up to the first yield at once, the effect is active again in the
            // same frame.
            StopCoroutine("SetFxState");
            SetActive(m_FxTiSheng, false);

            StartCoroutine(SetFxState(true));

            PlayUISound(EnumUISounds.UI_zhanlitisheng);

            // For example, old 1000 and new 1500 give the label 500. The down branch shows the
            // same absolute value in the other label.
            SetLabel(GetTrans("offsetNum"), Mathf.Abs(m_newCombatValue - m_oldCombatValue).ToString());
        }
        else
        {
            m_up = false;

            SetAllActive(GetTrans("DownIcon"), true);
            SetActive(GetTrans("upIcon"), false);

            SetActive(GetTrans("offsetNum"), false);
            SetActive(GetTrans("offsetNumDown"), true);

            SetLabel(GetTrans("offsetNumDown"), Mathf.Abs(m_newCombatValue - m_oldCombatValue).ToString());
        }

        m_tweenPos.PlayForward();

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshNewCombatValueWindow, null);
    }


    private Transform _m_ToNum;
    private Transform m_ToNum
    {
        get
        {
            if (_m_ToNum == null)
            {
                _m_ToNum = GetTrans("ToNum");
            }

            return _m_ToNum;
        }
    }

    private Transform _m_offsetNum;
    private Transform m_offsetNum
    {
        get
        {
            if (_m_offsetNum == null)
            {
                _m_offsetNum = GetTrans("offsetNum");
            }

            return _m_offsetNum;
        }
    }

    private Transform _m_offsetNumDown;
    private Transform m_offsetNumDown
    {
        get
        {
            if (_m_offsetNumDown == null) 
            {
                _m_offsetNumDown = GetTrans("offsetNumDown");
            }

            return _m_offsetNumDown;
        }
    }

    /// <summary>
    /// Elapsed time is measured from the end of the opening tween. Over the next second the label
    /// moves linearly from old to new. For example, old 1000, new 1500 and time 0.4 give 1000 + 200
    /// = 1200; at time 1.0 or later the clamp holds it at 1500. Once time passes 1.2, the tween
    /// reverses, and its finish handler closes the window.
    /// </summary>
    private void Update()
    {
        m_currentTime += Time.deltaTime;

        float time = m_currentTime - m_windowShowTime - m_tweenPosDuration;

        if (time >= 0)
        {
            // Dividing by 1f makes the count finish one second after the tween; the int cast
            // truncates toward zero for both rising and falling values.
            int offsetNum = (int)((m_newCombatValue - m_oldCombatValue) * time / 1f);

            m_currentCombatValue = m_oldCombatValue + offsetNum;

            if (m_up)
            {
                m_currentCombatValue = Mathf.Min(m_currentCombatValue, m_newCombatValue);
            }
            else
            {
                m_currentCombatValue = Mathf.Max(m_currentCombatValue, m_newCombatValue);
            }

            SetLabel(m_ToNum, m_currentCombatValue);
        }

        if (time > TOTAL_WINDOW_SHOW_TIME && !m_closing)
        {
            m_closing = true;

            m_tweenPos.PlayReverse();

            m_tweenPos.onFinished.Add(new EventDelegate(delegate()
             {
                 // Setting both clocks to MaxValue makes the elapsed time equal minus the tween
                 // duration from then on. Update then stops writing the label and cannot start a
                 // second close.
                 m_windowShowTime = float.MaxValue;
                 m_currentTime = float.MaxValue;

                 SetLabel(m_ToNum, "");
                 SetLabel(m_offsetNum, "");
                 SetLabel(m_offsetNumDown, "");

                 InitWindow(false);
             }));
        }
    }

    IEnumerator SetFxState(bool state)
    {
        SetActive(m_FxTiSheng, state);

        yield return null;
    }
}
