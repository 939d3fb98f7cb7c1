// Stand-in of the NGUI library: UIPanel, the root of a group of widgets: depth, alpha and the clipping rectangle
// (baseClipRegion in the panel's space, moved by clipOffset as a scroll view scrolls). Nothing is drawn.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth = 0;
    [SerializeField] Vector2 mClipOffset = Vector2.zero;
    [SerializeField] Vector4 mClipRange = Vector4.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    // Centre x, y and size z (width), w (height) of the clipping rectangle, before clipOffset.
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    // The clipping rectangle as it is now: base region moved by clipOffset.
    public Vector4 finalClipRegion
    {
        get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
    }

    // Sets the clipping rectangle (centre and size).
    public void SetRect(float x, float y, float width, float height)
    {
        mClipRange = new Vector4(x, y, width, height);
    }

    // Bottom-left, top-left, top-right, bottom-right of the clipping rectangle in world space.
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z;
            float y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z;
            float y1 = y0 + cr.w;
            Transform t = transform;
            return new Vector3[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f)),
            };
        }
    }

    protected override void OnAnchor() { }
}
