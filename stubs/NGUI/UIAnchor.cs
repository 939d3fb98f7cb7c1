// Stand-in of the NGUI library: UIAnchor, places its object at a side or corner of a camera's view (plus a pixel
// offset and an offset relative to the view's size) on Update; with runOnlyOnce it then disables itself.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public Camera uiCamera = null;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset = Vector2.zero;
    public Vector2 pixelOffset = Vector2.zero;

    void Start()
    {
        if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
    }

    void Update()
    {
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
            if (uiCamera == null) return;
        }
        // This always anchors to the camera's pixel rectangle. The stub has no container, while
        // NGUI's UIAnchor can anchor to a widget's or panel's bounds instead.
        Rect rect = uiCamera.pixelRect;
        float cx = (rect.xMin + rect.xMax) * 0.5f;
        float cy = (rect.yMin + rect.yMax) * 0.5f;
        Vector3 v = new Vector3(cx, cy, 0f);

        if (side != Side.Center)
        {
            if (side == Side.Right || side == Side.TopRight || side == Side.BottomRight) v.x = rect.xMax;
            else if (side == Side.Top || side == Side.Bottom) v.x = cx;
            else v.x = rect.xMin;

            if (side == Side.Top || side == Side.TopRight || side == Side.TopLeft) v.y = rect.yMax;
            else if (side == Side.Left || side == Side.Right) v.y = cy;
            else v.y = rect.yMin;
        }

        v.x += pixelOffset.x + relativeOffset.x * rect.width;
        v.y += pixelOffset.y + relativeOffset.y * rect.height;

        if (uiCamera.orthographic)
        {
            v.x = Mathf.Round(v.x);
            v.y = Mathf.Round(v.y);
        }

        Transform t = transform;
        v.z = uiCamera.WorldToScreenPoint(t.position).z;
        v = uiCamera.ScreenToWorldPoint(v);
        if (t.position != v) t.position = v;

        if (runOnlyOnce) enabled = false;
    }
}
