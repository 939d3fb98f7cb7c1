// Stand-in of the NGUI library: UILabel, a text widget. It keeps its text and style; with overflow ResizeHeight or
// ResizeFreely its size follows the printed text as NGUIText lays it out. Nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    [SerializeField] string mText = "";
    [SerializeField] string mProcessedText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] FontStyle mFontStyle = FontStyle.Normal;
    [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    [SerializeField] bool mEncoding = true;
    [SerializeField] int mMaxLineCount = 0;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] int mSpacingX = 0;
    [SerializeField] int mSpacingY = 0;

    public bool applyGradient = false;
    // The dynamic font the label uses. Typed as UnityEngine.Object: the Unity stand-in has no Font class.
    public Object trueTypeFont;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = "";
            if (mText == value) return;
            mText = value;
            ProcessText();
        }
    }

    public string value
    {
        get { return text; }
        set { text = value; }
    }

    // The text as laid out (wrapped) for the label's width.
    public string processedText { get { return mProcessedText; } }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            value = Mathf.Clamp(value, 0, 256);
            if (mFontSize == value) return;
            mFontSize = value;
            ProcessText();
        }
    }

    public FontStyle fontStyle
    {
        get { return mFontStyle; }
        set { mFontStyle = value; ProcessText(); }
    }

    public NGUIText.Alignment alignment
    {
        get { return mAlignment; }
        set { mAlignment = value; }
    }

    public bool supportEncoding
    {
        get { return mEncoding; }
        set { mEncoding = value; ProcessText(); }
    }

    public int maxLineCount
    {
        get { return mMaxLineCount; }
        set { mMaxLineCount = value; ProcessText(); }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { mOverflow = value; ProcessText(); }
    }

    public Effect effectStyle
    {
        get { return mEffectStyle; }
        set { mEffectStyle = value; }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }

    public int spacingX
    {
        get { return mSpacingX; }
        set { mSpacingX = value; ProcessText(); }
    }

    public int spacingY
    {
        get { return mSpacingY; }
        set { mSpacingY = value; ProcessText(); }
    }

    public override int width
    {
        get { return base.width; }
        set { base.width = value; ProcessText(); }
    }

    public override int height
    {
        get { return base.height; }
        set { base.height = value; ProcessText(); }
    }

    // Size of the processed text.
    public Vector2 printedSize
    {
        get
        {
            UpdateNGUIText();
            return NGUIText.CalculatePrintedSize(mProcessedText);
        }
    }

    // Copies the label's settings into NGUIText, so WrapText and CalculatePrintedSize measure with them.
    public void UpdateNGUIText()
    {
        NGUIText.fontSize = mFontSize;
        NGUIText.fontStyle = mFontStyle;
        NGUIText.rectWidth = mOverflow == Overflow.ResizeFreely ? 1000000 : mWidth;
        NGUIText.rectHeight = (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ? 1000000 : mHeight;
        NGUIText.maxLines = mMaxLineCount;
        NGUIText.encoding = mEncoding;
        NGUIText.spacingX = mSpacingX;
        NGUIText.spacingY = mSpacingY;
        NGUIText.tint = mColor;
        NGUIText.alignment = mAlignment == NGUIText.Alignment.Automatic ? NGUIText.Alignment.Left : mAlignment;
    }

    // Lays the text out again; ResizeFreely takes the printed width and height, ResizeHeight the printed height.
    public void ProcessText()
    {
        UpdateNGUIText();
        if (mOverflow == Overflow.ResizeHeight) NGUIText.rectHeight = 1000000;
        NGUIText.WrapText(mText, out mProcessedText, true);
        if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight)
        {
            Vector2 size = NGUIText.CalculatePrintedSize(mProcessedText);
            if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(minWidth, Mathf.RoundToInt(size.x));
            mHeight = Mathf.Max(minHeight, Mathf.RoundToInt(size.y));
        }
    }
}
