/*
 * Plays the unlock animation for a newly opened function when the UI_Msg_HandleNewFunctionOpen
 * event arrives. HandleNewFunctionOpen reopens the window to reset its effect objects, loads the
 * function's small icon, and then runs one of two timed sequences. Functions in a building get a
 * short marker effect at the target. Otherwise an effect travels from its local origin to the
 * target control. Both sequences set the static m_isPlayingAnimation while they run. At the end
 * they clear it, invoke the static m_playAninFinishCB if one is set, and then drop it.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using zenrelin;

public class HandleMessageWindow : WindowRoot
{
    public static CB m_playAninFinishCB = null;
    public delegate void CB();

    public static bool m_isPlayingAnimation = false;

    bool m_isShowMenu = true;
    bool m_isShowSystemMsg;

    Transform m_noticeTrans;
    float m_curShowMsgStartTime = 0f;

    bool m_isCanPlay = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 30,false);

        base.InitWindow(open, state);
        if (true == open)
        {
            // 创建窗口UI
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // 侦听主界面开启新功能消息
        EventSys.Instance.AddHander(EEventType.UI_Msg_HandleNewFunctionOpen,
            (eventId, p1, p2) =>
            {
                // The payload is either a ready OpenFunctionEffectData, or a function id boxed as
                // a double in p1 with the target Transform in p2. The second form is always
                // treated as not being in a building.
                if (p1 is OpenFunctionEffectData)
                    HandleNewFunctionOpen((OpenFunctionEffectData)p1);
                else
                {
                    OpenFunctionEffectData opData = new OpenFunctionEffectData((int)(double)p1, 
                        (Transform)p2, false);
                    HandleNewFunctionOpen(opData);
                }
            });

        m_noticeTrans = GetTrans("notice_root");
        SetActive(m_noticeTrans, false);

        m_curShowMsgStartTime = GameRoot.m_gameTime;
    }

    void InitWindowDetail()
    {
        SetActive(GetTrans("fxRoot"), true);
        SetActive(GetTrans("functionFrame"), false);
        SetActive(GetTrans("cover"), false);
        SetActive(GetTrans("coverBg"), false);
        SetActive(GetTrans("fx_xingongneng_ui_01"), false);
        SetActive(GetTrans("fx_xingongneng_ui_02"), false);
        SetActive(GetTrans("fx_xingongneng_ui_03"), false);
        SetActive(GetTrans("fx_kaiqi_chuzheng"), false);
    }

    void HandleNewFunctionOpen(OpenFunctionEffectData openData)
    {
        int funcID = openData.m_funcID;
        Transform toTrans = openData.m_targetTrans;
        bool isInBuilding = openData.m_isInBuilding;

        m_isPlayingAnimation = true;  

        // InitWindow with its defaults opens the window and runs InitWindowDetail, which puts
        // every effect back to hidden before the sequence starts.
        InitWindow();
        SetActive(GetTrans("cover"), true);
        ResOpenNewFunctionAdvance ofd = OpenFunctionAdvanceSys.Instance.GetFunctionByID(funcID);

        LoadIcon(GetTrans("icon"), ofd.SmallIcon);

        if (isInBuilding)
        {
            // open building...
            SetActive(GetTrans("functionFrame"), false);
            // After 0.1, the marker effect is placed on the target by converting the target's
            // world position into fxRoot's local space. It is shown for 0.5, then the cover is
            // removed and the finish callback runs.
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                SetActive(GetTrans("functionFrame"), false);
                GetTrans("fx_kaiqi_chuzheng").localPosition = GetTrans("fxRoot").InverseTransformPoint(toTrans.position);
                SetActive(GetTrans("fx_kaiqi_chuzheng"), true);
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    SetActive(GetTrans("fx_kaiqi_chuzheng"), false);
                    SetActive(GetTrans("cover"), false);

                    m_isPlayingAnimation = false;

                    if (null != m_playAninFinishCB)
                    {
                        m_playAninFinishCB();
                    }
                    m_playAninFinishCB = null;

                }, 0.5f);
            }, 0.1f);
            return;
        }

        SetActive(GetTrans("functionFrame"), true);
        SetActive(GetTrans("coverBg"), true);

        SetActive(GetTrans("fx_xingongneng_ui_01"), true);

        // The target stays hidden while the effect travels to it and is shown again when the
        // effect lands.
        SetActive(toTrans, false);

        // These delays count frames: the travelling effect appears 10 frames in, and the travel
        // starts 30 frames in, once the frame has been hidden.
        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                SetActive(GetTrans("fx_xingongneng_ui_02"), true);
                GetTrans("fx_xingongneng_ui_02").localPosition = Vector3.zero;
            }, 10);

        SoundManager.instance.PlaySounds(EnumUISounds.UI_New_Function);


        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                SetActive(GetTrans("functionFrame"), false);

                // On arrival the landing effect is placed at the target, the target reappears and
                // the background cover goes. After 0.75 the remaining effects and the cover are
                // hidden and the finish callback fires.
                TortaDorTools.AddTweenPosition(GetTrans("fx_xingongneng_ui_02"), toTrans, 0.7, () =>
                {
                    SetActive(GetTrans("fx_xingongneng_ui_02"), false);

                    GetTrans("fx_xingongneng_ui_03").localPosition = GetTrans("fxRoot").InverseTransformPoint(toTrans.position);
                    SetActive(GetTrans("fx_xingongneng_ui_03"), true);

                    SetActive(toTrans, true);

                    SetActive(GetTrans("coverBg"), false);

                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        SetActive(GetTrans("fx_xingongneng_ui_03"), false);

                        SetActive(GetTrans("fx_xingongneng_ui_01"), false);

                        SetActive(GetTrans("cover"), false);

                        m_isPlayingAnimation = false;

                        if (null != m_playAninFinishCB)
                        {
                            m_playAninFinishCB();
                        }
                        // The field is cleared after the callback returns, so a callback
                        // registered from inside it is discarded.
                        m_playAninFinishCB = null;
                    }, 0.75f);
                });
            }, 30);
    }
}
