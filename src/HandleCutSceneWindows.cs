/*
 * Drives the cutscene overlay: subtitles, background fades, a flicker screen and a skip button,
 * all controlled by EventSys events. CreateWindow registers one handler per cutscene event and
 * caches the background tweens. Each opening looks up the typewriter effects and resets the
 * flicker root and secondary label. Update clears the primary subtitle once its duration has
 * passed, and fade type 4 ends in the login state. The second class is a yes/no dialog whose text
 * and callbacks are static fields that the caller sets before opening it.
 */
using UnityEngine;

public class HandleCutSceneWindows : WindowRoot
{

    private Transform m_bgTrans;
    private Transform m_flickerTrans;
    /// <summary>
    /// These are all the TweenAlpha components under BackGroundRoot. Fade types 0 and 1 drive every
    /// one of them together.
    /// </summary>
    private TweenAlpha[] m_bgTweenAlphas;
    private TweenAlpha m_ficerTweenAlpha;

    private float m_titleStartTime;
    private float m_titleDurationTime;
    private bool m_hasSubtitleDis = false;

    private TypewriterEffect m_typeWriterEffect;
    private TypewriterEffect m_typeWriterEffect2;
    /// <summary>
    /// This value is passed as delayOnNewLine to both typewriter effects.
    /// </summary>
    private const float NewLineSpeed = -0.1f;  //两个换行之间间隔时间

    public override void InitWindow(bool open,int state)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowsDetail();
        }
    }

    public float GetFadeTime()
    {
        // If CreateWindow has not cached the tweens, this fetches them itself. It still needs
        // m_bgTrans and at least one TweenAlpha, because it reads the first tween's duration.
        if(m_bgTweenAlphas == null) m_bgTweenAlphas = m_bgTrans.GetComponentsInChildren<TweenAlpha>();
        return m_bgTweenAlphas[0].duration;
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        fty = GameRoot.GetGameSystem<EventSys>();

        // Each handler forwards to a private method and casts p1 and p2 to the types that method
        // reads, so senders must box those exact types.
        fty.AddHander(EEventType.CutSceneSubtitle, (EEventType eventId, object p1, object p2) =>
        {
            HandleSutitleDisplay((CutSceneSubtitleData)p1);
        });

        fty.AddHander(EEventType.CutSceneCameraAnim, (EEventType eventID, object p1, object p2) =>
        {
            DisplaySubtitleBg();
        });

        fty.AddHander(EEventType.CutSceneFightUI, (EEventType eventId, object p1, object p2) =>
        {
            HiddenSubtitleBg();
        });

        fty.AddHander(EEventType.CutSceneBackGround, (EEventType eventId, object p1, object p2) =>
        {
            HandleBackground((int)p1, p2);
        });

        fty.AddHander(EEventType.CutSceneClearSubtitle, (EEventType eventId, object p1, object p2) =>
        {
            HandleClearSubtitle();
        });

        m_bgTrans = GetTrans("BackGroundRoot");
        m_flickerTrans = GetTrans("FlickerRoot");
        m_bgTweenAlphas = m_bgTrans.GetComponentsInChildren<TweenAlpha>();
        m_ficerTweenAlpha = m_flickerTrans.GetComponent<TweenAlpha>();

        // Whether the skip button is visible depends on the client setting at creation time.
        SetActive(GetTrans("skipBtn"), ClientDataSys.Instance.CutsceneCanShowSkip());
    }

    private void HandleClearSubtitle()
    {
        SetLabel(GetTrans("SubtitleLabel"), "");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects are ignored.
        if(!CheckBtnCanClick(gb))
        {
            return;
        }
        if (gb.name == "skipBtn")
        {
            // The window only raises the skip event and does nothing else on skip.
            fty.AddEventNow(EEventType.CutSceneSkip);
        }
    }

    private void InitWindowsDetail()
    {
        // These lookups run on each opening. HandleSutitleDisplay and HiddenSubtitleBg use the
        // results, so they need the window to have been opened first.
        m_typeWriterEffect = GetTrans("SubtitleLabel").GetComponent<TypewriterEffect>();
        m_typeWriterEffect2 = GetTrans("SubtitleLabel_2").GetComponent<TypewriterEffect>();
        if (m_typeWriterEffect != null)
        {
            m_typeWriterEffect.enabled = false;
        }

        SetActive(m_flickerTrans, false);
        // Only the secondary label is emptied here, and Update's timer empties only the primary
        // label.
        SetLabel(GetTrans("SubtitleLabel_2"), "");
    }

    void Update()
    {
        // For example, a subtitle started at game time 10 with duration 3 is cleared on the first
        // frame after time 13.
        if (m_hasSubtitleDis && GameRoot.m_gameTime - m_titleStartTime > m_titleDurationTime)
        {
            m_hasSubtitleDis = false;
            SetLabel(GetTrans("SubtitleLabel"), "");
        }
    }

    private void HandleSutitleDisplay(CutSceneSubtitleData subtitle)
    {
        // Display type 0 uses the primary label, and any other value uses the secondary one.
        if (subtitle.m_displayeType == 0)
        {
            SetLabel(GetTrans("SubtitleLabel"), TextData.GetText(subtitle.m_text));
            GetTrans("SubtitleLabel").GetComponent<UILabel>().fontSize = subtitle.m_fontSize;
            if (subtitle.m_isTypeWriter)
            {
                // Only the primary effect is switched on here. The secondary one has its typing
                // restarted with ResetToBeginning instead.
                m_typeWriterEffect.enabled = true;
                m_typeWriterEffect.charsPerSecond = subtitle.m_numCharacter;
                m_typeWriterEffect.delayOnNewLine = NewLineSpeed;
            }
        }
        else
        {
            SetLabel(GetTrans("SubtitleLabel_2"), TextData.GetText(subtitle.m_text));
            GetTrans("SubtitleLabel_2").GetComponent<UILabel>().fontSize = subtitle.m_fontSize;
            if (subtitle.m_isTypeWriter)
            {
                m_typeWriterEffect2.charsPerSecond = subtitle.m_numCharacter;
                m_typeWriterEffect2.ResetToBeginning();

                m_typeWriterEffect2.delayOnNewLine = NewLineSpeed;
            }

        }

        // Every subtitle restarts the clear timer, so a new subtitle arriving before the old one
        // expires extends the display.
        m_titleStartTime = GameRoot.m_gameTime;
        m_titleDurationTime = subtitle.m_duration;
        m_hasSubtitleDis = true;
    }

    private void HiddenSubtitleBg()
    {
        SetActive(GetTrans("SubtitleRoot"), false);
        SetActive(GetTrans("skipBtn"), false);
        m_typeWriterEffect.enabled = false;
    }

    private void DisplaySubtitleBg()
    {
        SetActive(GetTrans("SubtitleRoot"), true);
        // The skip button is shown unconditionally here, without the CutsceneCanShowSkip check
        // used in CreateWindow.
        SetActive(GetTrans("skipBtn"), true);
    }


    private void HandleBackground(int fadeType, object duration)
    {
        // Every background tween is enabled first, for any fade type, including types that then
        // use other nodes or match no case.
        for (int i = 0; i < m_bgTweenAlphas.Length; i++)
        {
            m_bgTweenAlphas[i].enabled = true;
        }
        switch (fadeType)
        {
            // In cases 0 and 1, duration must be a boxed float, because unboxing to float fails
            // for any other boxed type.
            case 0:
                for (int i = 0; i < m_bgTweenAlphas.Length; i++)
                {
                    m_bgTweenAlphas[i].duration = (float)duration;
                    m_bgTweenAlphas[i].PlayForward();
                }
                break;
            case 1:
                for (int i = 0; i < m_bgTweenAlphas.Length; i++)
                {
                    m_bgTweenAlphas[i].duration = (float)duration;
                    m_bgTweenAlphas[i].PlayReverse();
                }
                break;
            // Here duration must be a boxed int: -1 plays the flicker fade forward, and any other
            // value plays it in reverse.
            case 3:
                SetActive(m_flickerTrans, true);
                SetActive(m_bgTrans, false);
                SetActive(GetTrans("topRight"), false);
                SetActive(GetTrans("SubtitleRoot"), false);
                Transform bg = GetTrans(m_flickerTrans, "Bg");
                if ((int)duration == -1)
                {
                    bg.GetComponent<TweenAlpha>().PlayForward();
                }
                else
                {
                    bg.GetComponent<TweenAlpha>().PlayReverse();

                }
                break;
            case 4:
                SetActive(m_flickerTrans, true);
                SetActive(m_bgTrans, false);
                SetActive(GetTrans("topRight"), false);
                SetActive(GetTrans("SubtitleRoot"), false);
                TweenPosition tp = GetTrans(GetTrans("label1"), "cover").GetComponent<TweenPosition>();
                Transform trans_2 = GetTrans(GetTrans("label2"), "cover");
                TweenPosition tp2 = trans_2.GetComponent<TweenPosition>();
                Transform trans_3 = GetTrans(GetTrans("label3"), "cover");
                TweenPosition tp3 = trans_3.GetComponent<TweenPosition>();
                Transform trans_4 = GetTrans(GetTrans("label4"), "cover");
                TweenPosition tp4 = trans_4.GetComponent<TweenPosition>();

                // The four cover tweens run one after another: each finish callback enables the
                // next tween. When the fourth finishes it starts InitCutSceneOhterSys, whose
                // callback enters the login state.
                tp.enabled = true;
                tp.SetOnFinished(() => {
                    tp2.enabled = true;
                    tp2.SetOnFinished(() =>
                    {
                        tp3.enabled = true;
                        tp3.SetOnFinished(() =>
                        {
                            tp4.enabled = true;
                            tp4.SetOnFinished(() =>
                            {
                                GameRoot.Instance.InitCutSceneOhterSys(true, () => {
                                    GameRoot.Instance.EnterLoginState();
                                });
                            });
                        });
                    });
                });
                

                break;
        }
    }
}

public class HandleDownLoadTipsWindow : WindowRoot
{
    public delegate void CallBack();
    private Transform m_content;

    /// <summary>
    /// The callbacks are static and stay assigned after the window closes, so a later opening
    /// reuses them unless the caller replaces them.
    /// </summary>
    public static CallBack m_okCallBack;
    public static CallBack m_noCallBack;

    public static string m_contentText;
   
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The label is cached once per creation, and InitWindowDetail writes the current
        // m_contentText into it on each opening.
        m_content = GetTrans("topContent");
    }

    private void InitWindowDetail()
    {
        SetLabel(m_content, m_contentText);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        if (gb == null) return;
        string name = gb.name;
        if (name == "YesBtn")
        {
            // With no callback assigned, the button only closes the window.
            if (m_okCallBack != null)
                m_okCallBack();
            InitWindow(false);
            return;
        }
        else if (name == "NoBtn")
        {
            // The decline callback runs before the window closes.
            if (m_noCallBack != null)
                m_noCallBack();
            InitWindow(false);
            return;
        }
    }
}
