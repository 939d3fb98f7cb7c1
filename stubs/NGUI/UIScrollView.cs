// Stand-in of the NGUI library: the dragging scripts. UIScrollView scrolls the panel it sits on (position and clip
// offset) by drag deltas; UIDragScrollView forwards drags on an item to its scroll view; UIDraggableCamera moves a
// camera by drag deltas and keeps the view inside the widgets under rootForBounds; UIDragCamera forwards drags to
// it; UIDragObject moves a target; UICenterOnChild springs the scroll view so that a child sits in its centre.
using UnityEngine;

/// <summary>
/// Dragging for scrolled UI. UIScrollView.Drag moves its GameObject by the share of the delta each
/// axis allows and shifts the panel's clipOffset back by the same amount, so the clipped area stays
/// put while the content scrolls. UIDragScrollView and UIDragCamera pass drag and press events on
/// to their targets. UIDraggableCamera moves its camera against drags, eases out the remaining
/// momentum in Update and pulls the camera back inside the widgets' bounds. UICenterOnChild springs
/// the panel so a chosen child reaches the panel's centre.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public Movement movement = Movement.Horizontal;
    public UIDragObject.DragEffect dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
    public Vector2 customMovement = new Vector2(1f, 0f);

    UIPanel mPanel;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
    }

    // Moves the content by the offset: the panel moves, its clip region moves back the other way.
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            panel.clipOffset = co;
        }
    }

    /// <summary>
    /// Takes the delta as an argument and applies it directly as local units, with no momentum,
    /// spring-back or bounds check, unlike NGUI, whose Drag takes no arguments and reads the
    /// current touch.
    /// </summary>
    public void Drag(Vector2 delta)
    {
        if (!enabled || !gameObject.activeInHierarchy) return;
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        Vector3 offset = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
        if (movement == Movement.Custom) offset = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y, 0f);
        MoveRelative(offset);
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    UIScrollView target
    {
        get
        {
            if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            return scrollView;
        }
    }

    /// <summary>
    /// Only drags are passed on in this stub, unlike NGUI, where this script also passes press and
    /// scroll events to the scroll view.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (enabled && target != null) target.Drag(delta);
    }
}

public class UIDragObject : MonoBehaviour
{
    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public Transform target;
    public Vector3 scale = Vector3.one;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;

    /// <summary>
    /// Moves the target by the raw screen delta times scale, with no momentum or bounds, unlike
    /// NGUI, which turns the delta into world movement on a drag plane.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (!enabled || target == null) return;
        target.localPosition += Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
    }
}

public class UIDraggableCamera : MonoBehaviour
{
    public Transform rootForBounds;
    public Vector2 scale = Vector2.one;
    public float scrollWheelFactor = 0f;
    public UIDragObject.DragEffect dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
    public bool smoothDragStart = true;
    public float momentumAmount = 35f;

    Camera mCam;
    Vector2 mMomentum = Vector2.zero;
    bool mPressed = false;
    bool mDragStarted = false;

    public Camera cachedCamera
    {
        get
        {
            if (mCam == null) mCam = GetComponent<Camera>();
            return mCam;
        }
    }

    // How far the camera must move so that the view stays inside the widgets under rootForBounds (world units).
    public Vector3 CalculateConstrainOffset()
    {
        if (rootForBounds == null || rootForBounds.childCount == 0 || cachedCamera == null) return Vector3.zero;

        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        UIWidget[] widgets = rootForBounds.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; ++i)
        {
            Vector3[] corners = widgets[i].worldCorners;
            for (int j = 0; j < 4; ++j)
            {
                if (!any)
                {
                    min = corners[j];
                    max = corners[j];
                    any = true;
                }
                else
                {
                    min = Vector3.Min(min, corners[j]);
                    max = Vector3.Max(max, corners[j]);
                }
            }
        }
        if (!any) return Vector3.zero;

        Rect r = cachedCamera.rect;
        Vector3 bottomLeft = cachedCamera.ScreenToWorldPoint(new Vector3(r.xMin * Screen.width, r.yMin * Screen.height, 0f));
        Vector3 topRight = cachedCamera.ScreenToWorldPoint(new Vector3(r.xMax * Screen.width, r.yMax * Screen.height, 0f));
        return NGUIMath.ConstrainRect(new Vector2(min.x, min.y), new Vector2(max.x, max.y), bottomLeft, topRight);
    }

    // Pulls the camera back inside the bounds: at once, or with a spring.
    public bool ConstrainToBounds(bool immediate)
    {
        Vector3 offset = CalculateConstrainOffset();
        if (offset.sqrMagnitude > 0f)
        {
            if (immediate)
            {
                transform.position -= offset;
            }
            else
            {
                SpringPosition sp = SpringPosition.Begin(gameObject, transform.position - offset, 13f);
                sp.ignoreTimeScale = true;
                sp.worldSpace = true;
            }
            return true;
        }
        return false;
    }

    // Stops the camera where it is: no momentum, no spring.
    public void Stop()
    {
        mMomentum = Vector2.zero;
        mPressed = false;
        SpringPosition sp = GetComponent<SpringPosition>();
        if (sp != null) sp.enabled = false;
    }

    // Moves the camera so that the object is in the middle of its view, kept inside the bounds.
    public void CenterOn(GameObject go)
    {
        if (go == null) return;
        Stop();
        Vector3 pos = transform.position;
        Vector3 target = go.transform.position;
        transform.position = new Vector3(target.x, target.y, pos.z);
        ConstrainToBounds(true);
    }

    public virtual void Press(bool isPressed)
    {
        if (isPressed) mDragStarted = false;
        mPressed = isPressed;
        if (isPressed)
        {
            mMomentum = Vector2.zero;
            SpringPosition sp = GetComponent<SpringPosition>();
            if (sp != null) sp.enabled = false;
        }
        else if (dragEffect == UIDragObject.DragEffect.MomentumAndSpring)
        {
            ConstrainToBounds(false);
        }
    }

    // Moves the camera against the drag (scaled), keeping momentum for after the release.
    public virtual void Drag(Vector2 delta)
    {
        if (smoothDragStart && !mDragStarted)
        {
            mDragStarted = true;
            return;
        }
        Vector2 offset = Vector2.Scale(delta, -scale);
        transform.localPosition += new Vector3(offset.x, offset.y, 0f);
        mMomentum = Vector2.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
        if (dragEffect != UIDragObject.DragEffect.MomentumAndSpring && ConstrainToBounds(true)) mMomentum = Vector2.zero;
    }

    void Update()
    {
        if (mPressed || dragEffect == UIDragObject.DragEffect.None) return;
        if (mMomentum.magnitude > 0.01f)
        {
            float delta = Time.unscaledDeltaTime;
            Vector2 step = mMomentum * NGUIMath.SpringLerp(9f, delta);
            mMomentum = new Vector2(mMomentum.x - step.x, mMomentum.y - step.y);
            transform.localPosition += new Vector3(step.x, step.y, 0f);
            ConstrainToBounds(dragEffect != UIDragObject.DragEffect.MomentumAndSpring);
        }
        else
        {
            mMomentum = Vector2.zero;
        }
    }
}

public class UIDragCamera : MonoBehaviour
{
    public UIDraggableCamera draggableCamera;

    void OnPress(bool isPressed)
    {
        if (enabled && draggableCamera != null) draggableCamera.Press(isPressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && draggableCamera != null) draggableCamera.Drag(delta);
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public SpringPanel.OnFinished onFinished;
    public OnCenterCallback onCenter;

    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    UIScrollView scrollView { get { return NGUITools.FindInParents<UIScrollView>(gameObject); } }

    UIPanel panel
    {
        get
        {
            UIScrollView sv = scrollView;
            if (sv != null && sv.panel != null) return sv.panel;
            return NGUITools.FindInParents<UIPanel>(gameObject);
        }
    }

    // Centres on the active child nearest to the middle of the panel.
    public void Recenter()
    {
        UIPanel p = panel;
        if (p == null) return;
        Vector3[] corners = p.worldCorners;
        Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
        float min = float.MaxValue;
        Transform closest = null;
        Transform trans = transform;
        for (int i = 0, imax = trans.childCount; i < imax; ++i)
        {
            Transform t = trans.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float sqrDist = (t.position - panelCenter).sqrMagnitude;
            if (sqrDist < min)
            {
                min = sqrDist;
                closest = t;
            }
        }
        CenterOn(closest, panelCenter);
    }

    public void CenterOn(Transform target)
    {
        UIPanel p = panel;
        if (p == null) return;
        Vector3[] corners = p.worldCorners;
        CenterOn(target, (corners[2] + corners[0]) * 0.5f);
    }

    // Springs the panel so that the target's position comes to the panel's centre, then reports the target.
    void CenterOn(Transform target, Vector3 panelCenter)
    {
        UIPanel p = panel;
        if (target != null && p != null)
        {
            Transform panelTrans = p.transform;
            Vector3 cp = panelTrans.InverseTransformPoint(target.position);
            Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
            Vector3 localOffset = cp - cc;
            UIScrollView sv = scrollView;
            if (sv != null)
            {
                if (!sv.canMoveHorizontally) localOffset.x = 0f;
                if (!sv.canMoveVertically) localOffset.y = 0f;
            }
            localOffset.z = 0f;
            SpringPanel.Begin(p.gameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
        }
        mCenteredObject = target != null ? target.gameObject : null;
        if (onCenter != null) onCenter(mCenteredObject);
    }
}
