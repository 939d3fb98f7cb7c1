// Stand-in of the NGUI library: UIInput, a text field. Setting value runs onValidate on each character, cuts it
// to characterLimit, shows it (or defaultText when empty) on its label and runs onChange; Submit runs onSubmit.
// There is no keyboard: text comes from the code or a test.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public static UIInput current;

    public UILabel label;
    public int characterLimit = 0;
    public OnValidate onValidate;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected string mValue = "";
    protected string mDefaultText = "";
    bool mDefaultTextKept;

    // Shown on the label while the value is empty; by default the label's text at start.
    public string defaultText
    {
        get
        {
            if (!mDefaultTextKept && label != null)
            {
                mDefaultText = label.text;
                mDefaultTextKept = true;
            }
            return mDefaultText;
        }
        set
        {
            mDefaultText = value;
            mDefaultTextKept = true;
            UpdateLabel();
        }
    }

    public string value
    {
        get { return mValue; }
        set { Set(value, true); }
    }

    public void Set(string value, bool notify)
    {
        if (value == null) value = "";
        string before = defaultText;
        value = Validate(value);
        if (mValue == value) return;
        mValue = value;
        mDefaultText = before;
        UpdateLabel();
        if (notify)
        {
            UIInput last = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = last;
        }
    }

    // Runs onValidate over each character (a '\0' answer drops it) and cuts the text to characterLimit.
    public string Validate(string val)
    {
        if (string.IsNullOrEmpty(val)) return "";
        StringBuilder sb = new StringBuilder(val.Length);
        for (int i = 0; i < val.Length; ++i)
        {
            char c = val[i];
            if (onValidate != null) c = onValidate(sb.ToString(), sb.Length, c);
            if (c != 0) sb.Append(c);
        }
        if (characterLimit > 0 && sb.Length > characterLimit) return sb.ToString(0, characterLimit);
        return sb.ToString();
    }

    public void UpdateLabel()
    {
        if (label == null) return;
        label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }

    // The player confirms the text: runs onSubmit with UIInput.current set to this field.
    public void Submit()
    {
        UIInput last = current;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = last;
    }

    public void RemoveFocus() { }
}
