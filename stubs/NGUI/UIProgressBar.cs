// Stand-in of the NGUI library: UIProgressBar, UISlider and UIScrollBar, a 0..1 value (snapped to steps when
// numberOfSteps > 1) that runs onChange when it changes; a scroll bar also keeps the share its thumb covers.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public int numberOfSteps = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected float mValue = 1f;

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set { Set(value, true); }
    }

    protected void Set(float val, bool notify)
    {
        val = Mathf.Clamp01(val);
        if (mValue == val) return;
        float before = value;
        mValue = val;
        if (notify && before != value && current == null)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
    [SerializeField] protected float mSize = 1f;

    // The share of the whole that the visible part covers (the thumb's length), 0..1.
    public float barSize
    {
        get { return mSize; }
        set { mSize = Mathf.Clamp01(value); }
    }
}
