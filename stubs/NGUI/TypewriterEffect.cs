// Stand-in of the NGUI library: TypewriterEffect, reveals its label's text a character at a time
// (charsPerSecond, with an extra delay after a line break) on each Update, then runs onFinished.
// ResetToBeginning starts over with the label's current text; Finish shows it all at once.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Without a UILabel on the object the text is empty, so the first Update types nothing and runs
/// onFinished at once. NGUI's TypewriterEffect requires a UILabel, so Unity adds one along with it.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
    public static TypewriterEffect current;

    public int charsPerSecond = 20;
    public float delayOnPeriod = 0f;
    public float delayOnNewLine = 0f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    UILabel mLabel;
    string mFullText = "";
    int mCurrentOffset = 0;
    float mNextChar = 0f;
    bool mReset = true;
    bool mActive = false;

    public bool isActive { get { return mActive; } }

    public void ResetToBeginning()
    {
        Finish();
        mReset = true;
        mActive = true;
        mNextChar = 0f;
        mCurrentOffset = 0;
        Update();
    }

    // Shows the whole text now and runs onFinished.
    public void Finish()
    {
        if (!mActive) return;
        mActive = false;
        if (!mReset)
        {
            mCurrentOffset = mFullText.Length;
            if (mLabel != null) mLabel.text = mFullText;
        }
        current = this;
        EventDelegate.Execute(onFinished);
        current = null;
    }

    void OnEnable()
    {
        mReset = true;
        mActive = true;
    }

    void Update()
    {
        if (!mActive) return;
        if (mReset)
        {
            mCurrentOffset = 0;
            mReset = false;
            mLabel = GetComponent<UILabel>();
            mFullText = mLabel != null ? mLabel.text : "";
            mNextChar = 0f;
        }

        float now = Time.unscaledTime;
        while (mCurrentOffset < mFullText.Length && mNextChar <= now)
        {
            int lastOffset = mCurrentOffset;
            charsPerSecond = Mathf.Max(1, charsPerSecond);

            if (mLabel != null && mLabel.supportEncoding)
            {
                bool oldEncoding = NGUIText.encoding;
                NGUIText.encoding = true;
                int skip;
                while ((skip = NGUIText.ParseSymbol(mFullText, mCurrentOffset)) > 0) mCurrentOffset += skip;
                NGUIText.encoding = oldEncoding;
                lastOffset = mCurrentOffset;
            }
            ++mCurrentOffset;
            if (mCurrentOffset > mFullText.Length) break;

            float delay = 1f / charsPerSecond;
            char c = lastOffset < mFullText.Length ? mFullText[lastOffset] : '\n';
            if (c == '\n')
            {
                delay += delayOnNewLine;
            }
            else if (lastOffset + 1 == mFullText.Length || mFullText[lastOffset + 1] <= ' ')
            {
                if (c == '.' || c == '!' || c == '?' || c == '\u3002' || c == '\uff01' || c == '\uff1f') delay += delayOnPeriod;
            }

            if (mNextChar == 0f) mNextChar = now + delay;
            else mNextChar += delay;

            if (mLabel != null) mLabel.text = mFullText.Substring(0, mCurrentOffset);
        }

        if (mCurrentOffset >= mFullText.Length)
        {
            if (mLabel != null) mLabel.text = mFullText;
            mActive = false;
            current = this;
            EventDelegate.Execute(onFinished);
            current = null;
        }
    }
}
