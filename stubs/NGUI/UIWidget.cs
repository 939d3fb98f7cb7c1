// Stand-in of the NGUI library: UIWidget, a rectangle on a GameObject with a size, pivot, colour, alpha and depth.
// Nothing is drawn; the size, colour and corners are kept and computed as NGUI does.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    public int minWidth { get { return 2; } }
    public int minHeight { get { return 2; } }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = Mathf.Max(value, minWidth); }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = Mathf.Max(value, minHeight); }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    // The pivot as a 0..1 offset within the rectangle (x to the right, y upwards).
    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    public virtual Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    // Bottom-left, top-left, top-right, bottom-right, in the widget's own space.
    public virtual Vector3[] localCorners
    {
        get
        {
            Vector2 offset = pivotOffset;
            float x0 = -offset.x * mWidth;
            float y0 = -offset.y * mHeight;
            float x1 = x0 + mWidth;
            float y1 = y0 + mHeight;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public virtual Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Transform t = transform;
            for (int i = 0; i < 4; ++i) c[i] = t.TransformPoint(c[i]);
            return c;
        }
    }

    // Each anchored edge is placed on its target's edge (in the parent's space), then the size and the
    // position are rebuilt from the four edges with the widget's pivot.
    protected override void OnAnchor()
    {
        Transform t = transform;
        Transform parent = t.parent;
        Vector3 pos = t.localPosition;
        Vector2 po = pivotOffset;
        float lt = pos.x - po.x * mWidth;
        float bt = pos.y - po.y * mHeight;
        float rt = lt + mWidth;
        float tt = bt + mHeight;

        if (leftAnchor.target) lt = EdgeX(parent, leftAnchor);
        if (rightAnchor.target) rt = EdgeX(parent, rightAnchor);
        if (bottomAnchor.target) bt = EdgeY(parent, bottomAnchor);
        if (topAnchor.target) tt = EdgeY(parent, topAnchor);

        int w = Mathf.FloorToInt(rt - lt + 0.5f);
        int h = Mathf.FloorToInt(tt - bt + 0.5f);
        if (w < minWidth) w = minWidth;
        if (h < minHeight) h = minHeight;
        mWidth = w;
        mHeight = h;
        t.localPosition = new Vector3(Mathf.Lerp(lt, rt, po.x), Mathf.Lerp(bt, tt, po.y), pos.z);
    }

    static float EdgeX(Transform parent, AnchorPoint ap)
    {
        Vector3 bl, tr;
        GetTargetEdges(ap.target, out bl, out tr);
        Vector3 p = Vector3.Lerp(bl, tr, ap.relative);
        if (parent != null) p = parent.InverseTransformPoint(p);
        return p.x + ap.absolute;
    }

    static float EdgeY(Transform parent, AnchorPoint ap)
    {
        Vector3 bl, tr;
        GetTargetEdges(ap.target, out bl, out tr);
        Vector3 p = Vector3.Lerp(bl, tr, ap.relative);
        if (parent != null) p = parent.InverseTransformPoint(p);
        return p.y + ap.absolute;
    }
}
