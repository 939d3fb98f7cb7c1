/*
 * Control panel for the current real-time voice channel, covering mic on/off, speak mode,
 * background-music volume and a call button with a cooldown. Opening reads the current channel
 * from RTVoiceChatSys; if there is none the panel closes. Each section is then shown or hidden by
 * channel type. Every action first checks that the stored channel is still the current one and
 * closes the panel if not. The mode-change event refreshes the panel while it is open. The call
 * cooldown is fetched asynchronously and counted down in UpdatePerSecond.
 */
using System;
using UnityEngine;

public class VoiceChatConsoleWindow : WindowRoot
{
    private Transform m_micBtnOn;
    private Transform m_micBtnOff;

    private Transform m_modeBtnOn;
    private Transform m_modeBtnOff;
    private Transform m_modeSetRoot;
    private Transform m_modeSetLabel;

    private Transform m_volumeSetRoot;

    private Transform m_btnCall;
    
    private Transform m_volumOn;

    private Transform m_cdTrans;

    private Transform m_titleTrans;

    private UISlider m_volumeSlider;

    private VoiceChatChannel m_curChannel;

    /// <summary>
    /// Id of the timer that un-grays the call button; -1 means none is pending.
    /// </summary>
    private int m_btnGrayTimer = -1;

    /// <summary>
    /// Seconds left on the call cooldown, computed as outTS minus the current time. The per-second
    /// countdown runs only while it is 0 or more; -1 means no countdown.
    /// </summary>
    private long m_callCD = -1;

    /// <summary>
    /// Closing cancels a pending gray timer, so its callback can't touch the button after the panel
    /// has closed.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, false, false,-1);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
            m_btnGrayTimer = -1;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        Transform bgMicBtn = GetTrans("musicBtn");
        m_micBtnOn = GetTrans(bgMicBtn, "on");
        m_micBtnOff = GetTrans(bgMicBtn, "off");

        m_modeSetRoot = GetTrans("modeSet");
        m_modeSetLabel = GetTrans(m_modeSetRoot, "label");
        m_modeBtnOn = GetTrans(m_modeSetRoot, "on");
        m_modeBtnOff = GetTrans(m_modeSetRoot, "off");

        m_volumeSetRoot = GetTrans("volumeSet");

        m_btnCall = GetTrans("btn_called");
        m_cdTrans = GetTrans(m_btnCall, "num1");
        m_titleTrans = GetTrans(GetTrans("title"), "label");

        m_volumOn = GetTrans(m_volumeSetRoot, "on");

        Transform volumeTrans = GetTrans(m_volumeSetRoot, "volumeBtn");
        if (volumeTrans != null)
        {
            m_volumeSlider = volumeTrans.GetComponent<UISlider>();
            m_volumeSlider.onChange.Add(new EventDelegate(OnBgmVolumeChange));
        }

        // The mode switch itself happens in RTVoiceChatSys; this handler rebuilds the whole panel
        // when that event arrives while the panel is open.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ChangeVoiceChatMode, (eventId, p1, p2) =>
        {
            if (m_open)
                InitWindowDetail();
        });
    }

    /// <summary>
    /// Closes the panel when there is no current channel. Channel types other than Country, Sociaty
    /// and Host leave the title empty.
    /// </summary>
    void InitWindowDetail()
    {
        m_curChannel = RTVoiceChatSys.Instance.GetCurrentChannel();
        if (m_curChannel == null)
        {
            InitWindow(false);
            return;
        }

        SetActive(m_micBtnOn, m_curChannel.IsAboardMic);
        SetActive(m_micBtnOff, !m_curChannel.IsAboardMic);

        string str = "";
        switch (m_curChannel.ChatType)
        {
            case ChatMessageType.Country:
                str = TextData.GetText(2000146);
                break;
            case ChatMessageType.Sociaty:
                str = TextData.GetText(2000147);
                break;
            case ChatMessageType.Host:
                str = TextData.GetText(2000148);
                break;
        }

        SetLabel(m_titleTrans, str);

        SetupModeSections();
        SetupBGM();
        SetupCallBtn();
    }

    /// <summary>
    /// The volume section is shown only for Host channels. Stored volume runs 0 to 100 and the
    /// slider runs 0 to 1; for example, 35 gives 0.35. The "on" mark shows for any value of 0.01 or
    /// more.
    /// </summary>
    private void SetupBGM()
    {
        if (m_curChannel.ChatType == ChatMessageType.Host)
        {
            SetActive(m_volumeSetRoot, true);

            m_volumeSlider.value = RTVoiceChatSys.Instance.BgmVolume * 0.01f;
            SetActive(m_volumOn, m_volumeSlider.value >= 0.01f);
        }
        else
            SetActive(m_volumeSetRoot, false);
    }

    private void SetupModeSections()
    {
        if (m_curChannel.ChatType == ChatMessageType.Sociaty)
        {
            SetActive(m_modeSetRoot, true);
            SetActive(GetTrans(m_modeSetRoot, "on"), RTVoiceChatSys.Instance.IsFreeMic());
            SetActive(GetTrans(m_modeSetRoot, "off"), !RTVoiceChatSys.Instance.IsFreeMic());

            if (RTVoiceChatSys.Instance.IsFreeMic())
                SetLabel(m_modeSetLabel, TextData.GetText(2000149));
            else
                SetLabel(m_modeSetLabel, TextData.GetText(2000150));
        }
        else
        {
            SetActive(m_modeSetRoot, false);
        }
    }

    /// <summary>
    /// The button appears only for Country or Sociaty channels with ShowSet, and stays hidden until
    /// the cooldown fetch succeeds. The callback checks its captured channel type so that a reply
    /// arriving after a channel change or after closing is ignored. A remaining time above 0 shows
    /// the countdown and disables the button.
    /// </summary>
    private void SetupCallBtn()
    {
        if ((m_curChannel.ChatType != ChatMessageType.Country && m_curChannel.ChatType != ChatMessageType.Sociaty) || !m_curChannel.ShowSet)
            SetActive(m_btnCall, false);
        else
        {
            SetActive(m_btnCall, false);
            ChatMessageType chatType = m_curChannel.ChatType;

            RTVoiceChatSys.Instance.PullCallCDInfo(suc =>
            {
                if (!suc || !m_open || chatType != m_curChannel.ChatType)
                    return;

                SetActive(m_btnCall, true);
                SetGray(m_btnCall, false, true);

                m_callCD = RTVoiceChatSys.Instance.m_curVoiceChannelInfo.outTS - TimerSys.Instance.GetCurrentDateTimeLong();
                if (m_callCD > 0)
                {
                    SetActive(GetTrans(m_btnCall, "label"), false);
                    SetActive(m_cdTrans.parent, true);
                    SetLabel(m_cdTrans, TortaDorTools.GetTimeStrMinSec(m_callCD));
                    SetButtomActive(m_btnCall, false);
                }
                else
                {
                    SetActive(GetTrans(m_btnCall, "label"), true);
                    SetActive(m_cdTrans.parent, false);
                    SetButtomActive(m_btnCall, true);
                }
            });
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }


        switch (gb.name)
        {
            case "closebtn":
            case "bg":
                InitWindow(false);
                break;
            case "musicBtn":
                OnAboardMicClick();
                break;
            case "modeBtn":
                OnModeBtnClick();
                break;
            case "btn_called":
                OnCallBtnClick();
                break;
        }
    }

    /// <summary>
    /// The mic counts as on when the "off" sprite is hidden. The request asks for the opposite
    /// state, and on success the two sprites are swapped. For Host channels the current state is
    /// stored in m_hostNeedDisaboard before the request is sent.
    /// </summary>
    private void OnAboardMicClick()
    {
        {
            if (m_curChannel != RTVoiceChatSys.Instance.GetCurrentChannel())
            {
                InitWindow(false);
                return;
            }

            bool curAboard = !m_micBtnOff.gameObject.activeSelf;
            if (m_curChannel.ChatType == ChatMessageType.Host)
            {
                RTVoiceChatSys.Instance.m_hostNeedDisaboard = curAboard;
            }

            m_curChannel.AboardMic(!curAboard,
                suc =>
                {
                    if (suc)
                    {
                        if (!curAboard)
                            WindowRoot.ShowTips(TextData.GetText(2000162));
                        else
                            WindowRoot.ShowTips(TextData.GetText(2000163));

                        if (m_open)
                        {
                            SetActive(m_micBtnOn, !m_micBtnOn.gameObject.activeSelf);
                            SetActive(m_micBtnOff, !m_micBtnOff.gameObject.activeSelf);
                        }
              
     DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_CountryMic);
                    }
                });
        }
    }

    /// <summary>
    /// The speak-mode button works only on Sociaty channels; for any other channel the panel
    /// closes.
    /// </summary>
    private void OnModeBtnClick()
    {
        if (m_curChannel != RTVoiceChatSys.Instance.GetCurrentChannel() || m_curChannel.ChatType != ChatMessageType.Sociaty)
        {
            InitWindow(false);
            return;
        }

        RTVoiceChatSys.Instance.ChangeSpeakMode();
    }

    /// <summary>
    /// The new volume is written only when the slider differs from the stored value, so a slider
    /// that already matches causes no write. For example, a slider at 0.35 stores 35.
    /// </summary>
    private void OnBgmVolumeChange()
    {
        if (m_curChannel != RTVoiceChatSys.Instance.GetCurrentChannel())
        {
            InitWindow(false);
            return;
        }

        if (!m_volumeSlider.value.Equals(RTVoiceChatSys.Instance.BgmVolume * 0.01f))
        {
            RTVoiceChatSys.Instance.SetBGMVolume((int)(m_volumeSlider.value * 100f));
            SetActive(m_volumOn, m_volumeSlider.value >= 0.01f);
        }
    }

    /// <summary>
    /// The button is grayed at once, and a 10-second timer un-grays it if no reply arrives. A reply
    /// cancels that timer and un-grays the button; on success the cooldown is fetched again, which
    /// can start a new countdown.
    /// </summary>
    private void OnCallBtnClick()
    {
        SetGray(m_btnCall, true, true);
        TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
        m_btnGrayTimer = TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            m_btnGrayTimer = -1;
            SetGray(m_btnCall, false, true);
        }, 10);

        RTVoiceChatSys.Instance.CallPeople(suc =>
        {
            TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
            m_btnGrayTimer = -1;
            SetGray(m_btnCall, false, true);

            if (suc)
                SetupCallBtn();
        });
    }


    /// <summary>
    /// Once the recomputed remaining time goes negative, the button label comes back and the button
    /// is enabled. Because m_callCD is now negative, later ticks skip the countdown until
    /// SetupCallBtn sets it again.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        if (m_callCD >= 0)
        {
            m_callCD = RTVoiceChatSys.Instance.m_curVoiceChannelInfo.outTS - TimerSys.Instance.GetCurrentDateTimeLong();
            if (m_callCD >= 0)
            {
                SetLabel(m_cdTrans, TortaDorTools.GetTimeStrMinSec(m_callCD));
            }
            else
            {
                SetActive(GetTrans(m_btnCall, "label"), true);
                SetActive(m_cdTrans.parent, false);
                SetButtomActive(m_btnCall, true);
            }
        }
    }
}
