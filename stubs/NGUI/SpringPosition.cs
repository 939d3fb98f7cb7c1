// Stand-in of the NGUI library: SpringPosition, moves its object towards `target` a bit each frame (a spring that
// slows down as it nears), then disables itself and calls onFinished.
using UnityEngine;

/// <summary>
/// Two spring movers with the same flow: Begin fetches or adds the component, sets target and
/// strength, clears onFinished and enables it; each Update moves it by NGUIMath.SpringLerp until it
/// is close, snaps and disables it, and sets current only while onFinished runs.
/// </summary>
public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPosition current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace = false;
    public bool ignoreTimeScale = false;
    public OnFinished onFinished;

    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        Transform t = transform;
        Vector3 pos = worldSpace ? t.position : t.localPosition;
        pos = NGUIMath.SpringLerp(pos, target, strength, delta);
        // NGUI stops at a threshold taken from the squared distance when the move starts, whereas
        // this stub always stops within a fixed squared distance of 0.01, which is 0.1 units.
        bool done = (pos - target).sqrMagnitude < 0.01f;
        if (done) pos = target;
        if (worldSpace) t.position = pos;
        else t.localPosition = pos;
        if (done)
        {
            enabled = false;
            if (onFinished != null)
            {
                current = this;
                onFinished();
                current = null;
            }
        }
    }

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        if (!sp.enabled) sp.enabled = true;
        return sp;
    }
}

// Stand-in of the NGUI library: SpringPanel, scrolls a panel (its position, with the clip offset moved the other
// way) towards `target`, then disables itself and calls onFinished.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;

    void Update()
    {
        if (mPanel == null) mPanel = GetComponent<UIPanel>();
        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.unscaledDeltaTime);
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done)
        {
            after = target;
            enabled = false;
        }
        t.localPosition = after;
        Vector3 offset = after - before;
        if (mPanel != null)
        {
            Vector2 co = mPanel.clipOffset;
            co.x -= offset.x;
            co.y -= offset.y;
            mPanel.clipOffset = co;
        }
        if (done && onFinished != null)
        {
            current = this;
            onFinished();
            current = null;
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
