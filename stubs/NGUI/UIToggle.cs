// Stand-in of the NGUI library: UIToggle, a check box or, with a group number, a radio button. Setting value runs
// onChange when the state changes; switching one of a group on switches the others of its group off (they run
// their onChange too).
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group = 0;
    public bool startsActive = false;
    public bool optionCanBeNone = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive = false;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (group == 0 || value || optionCanBeNone) Set(value, true);
        }
    }

    public static UIToggle GetActiveToggle(int group)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            UIToggle toggle = list[i];
            if (toggle != null && toggle.group == group && toggle.mIsActive) return toggle;
        }
        return null;
    }

    void Awake() { mIsActive = startsActive; }
    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state) { Set(state, true); }

    void Set(bool state, bool notify)
    {
        if (mIsActive == state) return;

        if (group != 0 && state)
        {
            UIToggle[] others = list.ToArray();
            for (int i = 0; i < others.Length; ++i)
            {
                UIToggle cb = others[i];
                if (cb != this && cb != null && cb.group == group) cb.Set(false, notify);
            }
        }
        mIsActive = state;

        // Each toggle that changes runs its onChange, with UIToggle.current set to it.
        if (notify && current == null)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }
}
