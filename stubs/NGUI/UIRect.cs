// Stand-in of the NGUI library: UIRect, the base of widgets and panels: alpha and the four edge anchors.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    // One edge's anchor: the edge follows the target's matching edge (relative 0..1 along it) plus absolute pixels.
    public class AnchorPoint
    {
        public Transform target;
        public float relative = 0f;
        public int absolute = 0;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public abstract float alpha { get; set; }

    public bool isAnchored
    {
        get { return leftAnchor.target || rightAnchor.target || bottomAnchor.target || topAnchor.target; }
    }

    // Forgets what was computed from the anchors; the next UpdateAnchors works them out again.
    public void ResetAnchors() { mAnchorsCached = false; }

    protected bool mAnchorsCached;

    // Moves the anchored edges onto their targets now (NGUI does this each frame while anchored).
    public void UpdateAnchors()
    {
        mAnchorsCached = true;
        if (isAnchored) OnAnchor();
    }

    protected abstract void OnAnchor();

    // The target's edge positions (left, bottom, right, top) in world space; a target with no widget is a point.
    protected static void GetTargetEdges(Transform target, out Vector3 bottomLeft, out Vector3 topRight)
    {
        UIWidget w = target.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector3[] c = w.worldCorners;
            bottomLeft = c[0];
            topRight = c[2];
        }
        else
        {
            bottomLeft = target.position;
            topRight = target.position;
        }
    }
}
