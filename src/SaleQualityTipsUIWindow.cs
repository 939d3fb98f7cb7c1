/*
 * Lets the player choose which item qualities (white, green, blue, purple) a selling or
 * strengthening setting covers, stored as a 4-bit mask. Opening reads the current mask from the
 * equipment, mount or rune system picked by the state and ticks the matching toggles. It attaches
 * a click-sound listener two frames later. Confirming packs the ticked toggles back into a mask
 * and posts it as a SelectQualityTips event. Closing strips the toggle listeners and unticks
 * everything, so each open starts from the mask it loads.
 */
using UnityEngine;
using zenrelin;

/// <summary>
/// 出售设置UI.
/// </summary>
public class SaleQualityTipsUIWindow : WindowRoot
{
    /// <summary>
    /// Opening mode passed to InitWindow: 101–105 read a sell-quality mask, 2 and 3 read a
    /// strength-quality mask, and 4 starts empty; OnConfirmClicked also uses it to pick the event
    /// type and to decide whether the window stays open.
    /// </summary>
    private int m_state = 0;
    private Transform m_titleTrans = null;
    // 质量设置监听
    private EventDelegate m_notifyDelegate = null;
    //白色
    private UIToggle m_white = null;
    //绿色
    private UIToggle m_green = null;
    //蓝色
    private UIToggle m_blue = null;
    //紫色
    private UIToggle m_purple = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, false);
        base.InitWindow(open, state);

        m_state = state;

        if (open)
        {
            // Each known state sets the title text and loads its mask; a state not listed here
            // leaves the title and toggles as they were.
            if (m_state == 101)
            {
                SetLabel(m_titleTrans, TextData.GetText(108101));
                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == 102)
            {
                SetLabel(m_titleTrans, TextData.GetText(108107));
                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == 103)
            {
                SetLabel(m_titleTrans, TextData.GetText(108108));
                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == 104)
            {
                SetLabel(m_titleTrans, TextData.GetText(108109));
                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == 105)
            {
                SetLabel(m_titleTrans, TextData.GetText(108107));
                RefreshToggle(MountSys.Instance.m_sell_quality);
            }
            else if (m_state == 2)
            {
                SetLabel(m_titleTrans, TextData.GetText(108102));
                RefreshToggle(EquipSys.Instance.m_strength_quality);
            }
            else if (m_state == 3)
            {
                SetLabel(m_titleTrans, TextData.GetText(108102));
                RefreshToggle(CFuWenSys.Instance.m_strength_quality);
            }
            else if (m_state == 4)
            {
                SetLabel(m_titleTrans, TextData.GetText(108102));
                RefreshToggle(0);
            }

            // Listeners are attached only when the timer fires two frames later, so the values
            // RefreshToggle set above are applied while no listener is attached.
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
            {
                SetCheckBoxNotify(true);
            }, 2);
        }
        else
        {
            // Clear empties each toggle's whole onChange list, not only m_notifyDelegate; it runs
            // before SetSelectedActive so the unticking happens with no listener attached.
            SetCheckBoxNotify (false);
            SetSelectedActive ();
        }
    }

    /// <summary>
    /// Bit 0x01 is white, 0x02 green, 0x04 blue, 0x08 purple, and higher bits are ignored. Example:
    /// flag 0x05 ticks white and blue and clears green and purple.
    /// </summary>
    void RefreshToggle(int flag)
    {
        if (null != m_white)
        {
            m_white.value = (flag & 0x01) != 0;
        }
        if (null != m_green)
        {
            m_green.value = (flag & 0x02) != 0;
        }
        if (null != m_blue)
        {
            m_blue.value = (flag & 0x04) != 0;
        }
        if (null != m_purple)
        {
            m_purple.value = (flag & 0x08) != 0;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_titleTrans = GetTrans("title");

        // Each toggle lives under <node>/note/checkbox; a missing node leaves the field null,
        // which every later use checks for.
        m_white = GetToggleScript(GetTrans("checkbox_white"));
        m_green = GetToggleScript(GetTrans("checkbox_green"));
        m_blue = GetToggleScript(GetTrans("checkbox_blue"));
        m_purple = GetToggleScript(GetTrans("checkbox_purple"));

        m_notifyDelegate = new EventDelegate(()=>
        {
            OnCheckBoxValueChange();
        });
    }

    private void SetCheckBoxNotify(bool isSet)
    {
        if (isSet)
        {
            if (null != m_white)
            {
                m_white.onChange.Add(m_notifyDelegate);
            }
            if (null != m_green)
            {
                m_green.onChange.Add(m_notifyDelegate);
            }
            if (null != m_blue)
            {
                m_blue.onChange.Add(m_notifyDelegate);
            }
            if (null != m_purple)
            {
                m_purple.onChange.Add(m_notifyDelegate);
            }
        }
        else
        {
            if (null != m_white)
            {
                m_white.onChange.Clear();
            }
            if (null != m_green)
            {
                m_green.onChange.Clear();
            }
            if (null != m_blue)
            {
                m_blue.onChange.Clear();
            }
            if (null != m_purple)
            {
                m_purple.onChange.Clear();
            }
        }
    }



    private void OnCheckBoxValueChange()
    {
        // Plays the click sound only while the window is open, so value changes made during
        // closing stay silent.
        if (m_open)
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_BtnClick);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        if (null == gb)
        {
            return;
        }
        
        string name = gb.name;
        if (name == "YesBtn")
        {
            OnConfirmClicked();
        }
        else if (name == "NoBtn" || name == "closebtn" || name == "bg_blk")
        {
            // NoBtn, closebtn and bg_blk all close through InitWindow(false, 0), which also clears
            // listeners and toggles.
            InitWindow(false, 0);
        }
    }

    UIToggle GetToggleScript(Transform trans)
    {
        // Returns null when either the note or the checkbox child is missing.
        Transform note_Trans = GetTrans(trans, "note");
        Transform checkbox_Trans = GetTrans(note_Trans, "checkbox");
        if (null != checkbox_Trans)
        {
            return checkbox_Trans.GetComponent<UIToggle>();
        }
        return null;
    }

    void OnConfirmClicked()
    {
        int bit = 0;
        //1为白色,2为绿色,4为蓝色,8为紫色
        if (m_white != null && m_white.value)
        {
            bit |= 0x01;
        }
        if (m_green != null && m_green.value)
        {
            bit |= 0x02;
        }
        if (m_blue != null && m_blue.value)
        {
            bit |= 0x04;
        }
        if (m_purple != null && m_purple.value)
        {
            bit |= 0x08;
        }

        int type = m_state;
        // States 2, 3, 4 and 105 are posted as their own type; every other state, including
        // 101–104, becomes type 1. Example: white and purple ticked in state 103 gives bit 0x09
        // and type 1.
        if (m_state != 2 && m_state != 3 && m_state != 105 && m_state != 4)
        {
            type = 1;
        }
        EventSys.Instance.AddEvent(EEventType.SelectQualityTips, bit, type);
        
        // States 102, 105 and 4 keep the window open after confirming; every other state closes
        // it.
        if (m_state != 102 && m_state != 105 && m_state != 4)
        {
            InitWindow(false, 0);
        }
    }

    /// <summary>
    /// Unticks all toggles; called on close after the listeners are cleared.
    /// </summary>
    void SetSelectedActive()
    {
        if (m_white != null)
        {
            m_white.value = false;
        }
        if (m_green != null)
        {
            m_green.value = false;
        }
        if (m_blue != null)
        {
            m_blue.value = false;
        }
        if (m_purple != null)
        {
            m_purple.value = false;
        }
    }
}
