// Stand-in of the NGUI library: the Tween* components, each driving one value of its object from `from` to `to`
// (position, alpha, scale, rotation, widget width/height, colour, or a whole transform) as UITweener advances.
using UnityEngine;

/// <summary>
/// Each tween pairs a value property with OnUpdate, which UITweener calls with a factor from 0 to
/// 1. Each Begin takes the current value as from (TweenWidth and TweenHeight read the widget) and
/// the argument as to.
/// </summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace = false;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            // This stub always sets the transform directly, unlike NGUI, which moves an anchored
            // UIRect's rectangle instead when not in world space.
            if (worldSpace) transform.position = value;
            else transform.localPosition = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.from = comp.value;
        comp.to = pos;
        comp.EndAtOnceIfInstant();
        return comp;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
        comp.worldSpace = worldSpace;
        comp.from = comp.value;
        comp.to = pos;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect mRect;

    // The widget or panel whose alpha is driven: the one on this object, else the first below it.
    public UIRect cachedRect
    {
        get
        {
            if (mRect == null)
            {
                mRect = GetComponent<UIRect>();
                if (mRect == null) mRect = GetComponentInChildren<UIRect>();
            }
            return mRect;
        }
    }

    float mValue = 1f;

    public float value
    {
        // Unlike NGUI, which falls back to a SpriteRenderer's or material's colour, this stub with
        // no UIRect only stores the alpha in mValue and returns it.
        get { return cachedRect != null ? cachedRect.alpha : mValue; }
        set
        {
            mValue = value;
            if (cachedRect != null) cachedRect.alpha = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    /// <summary>
    /// NGUI's TweenScale can also make a parent UITable reposition; this stub has no such option.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool quaternionLerp = false;

    public Quaternion value
    {
        get { return transform.localRotation; }
        set { transform.localRotation = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = quaternionLerp
            ? Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor)
            : Quaternion.Euler(new Vector3(
                Mathf.Lerp(from.x, to.x, factor),
                Mathf.Lerp(from.y, to.y, factor),
                Mathf.Lerp(from.z, to.z, factor)));
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = UITweener.Begin<TweenRotation>(go, duration);
        comp.from = comp.value.eulerAngles;
        comp.to = rot.eulerAngles;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenWidth : UITweener
{
    public int from = 100;
    public int to = 100;

    UIWidget mWidget;

    public UIWidget cachedWidget
    {
        get
        {
            if (mWidget == null) mWidget = GetComponent<UIWidget>();
            return mWidget;
        }
    }

    public int value
    {
        // With no UIWidget this stub reads 0 and ignores writes, whereas NGUI's value goes
        // straight to the widget and fails; TweenHeight does the same.
        get { return cachedWidget != null ? cachedWidget.width : 0; }
        set { if (cachedWidget != null) cachedWidget.width = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.RoundToInt(from * (1f - factor) + to * factor);
    }

    public static TweenWidth Begin(UIWidget widget, float duration, int width)
    {
        TweenWidth comp = UITweener.Begin<TweenWidth>(widget.gameObject, duration);
        comp.from = widget.width;
        comp.to = width;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenHeight : UITweener
{
    public int from = 100;
    public int to = 100;

    UIWidget mWidget;

    public UIWidget cachedWidget
    {
        get
        {
            if (mWidget == null) mWidget = GetComponent<UIWidget>();
            return mWidget;
        }
    }

    public int value
    {
        get { return cachedWidget != null ? cachedWidget.height : 0; }
        set { if (cachedWidget != null) cachedWidget.height = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.RoundToInt(from * (1f - factor) + to * factor);
    }

    public static TweenHeight Begin(UIWidget widget, float duration, int height)
    {
        TweenHeight comp = UITweener.Begin<TweenHeight>(widget.gameObject, duration);
        comp.from = widget.height;
        comp.to = height;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    UIWidget mWidget;

    public UIWidget cachedWidget
    {
        get
        {
            if (mWidget == null)
            {
                mWidget = GetComponent<UIWidget>();
                if (mWidget == null) mWidget = GetComponentInChildren<UIWidget>();
            }
            return mWidget;
        }
    }

    Color mColor = Color.white;

    public Color value
    {
        // Unlike NGUI, which can also tint a SpriteRenderer, a Light or a material, this stub
        // drives only a UIWidget and otherwise just keeps the colour in mColor.
        get { return cachedWidget != null ? cachedWidget.color : mColor; }
        set
        {
            mColor = value;
            if (cachedWidget != null) cachedWidget.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
        comp.from = comp.value;
        comp.to = color;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}

// Moves, turns and scales its object from the `from` transform to the `to` transform (world position and
// rotation, local scale). With no `from`, the start is where the object was when the tween first ran.
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;
    public bool parentWhenFinished = false;

    Transform mTrans;
    Vector3 mPos;
    Quaternion mRot;
    Vector3 mScale;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        if (mTrans == null)
        {
            mTrans = transform;
            mPos = mTrans.position;
            mRot = mTrans.rotation;
            mScale = mTrans.localScale;
        }
        if (from != null)
        {
            mTrans.position = from.position * (1f - factor) + to.position * factor;
            mTrans.localScale = from.localScale * (1f - factor) + to.localScale * factor;
            mTrans.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
        }
        else
        {
            mTrans.position = mPos * (1f - factor) + to.position * factor;
            mTrans.localScale = mScale * (1f - factor) + to.localScale * factor;
            mTrans.rotation = Quaternion.Slerp(mRot, to.rotation, factor);
        }
        if (parentWhenFinished && isFinished) mTrans.parent = to;
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform comp = UITweener.Begin<TweenTransform>(go, duration);
        comp.from = from;
        comp.to = to;
        comp.EndAtOnceIfInstant();
        return comp;
    }
}
