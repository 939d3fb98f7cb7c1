// Stand-in of the NGUI library (the game's build of it): UIButtonMessage, UIButton and UIButtonScale, the button
// scripts. They act on the messages an object receives (OnClick, OnPress(bool), OnHover(bool), OnDoubleClick).
using System.Collections.Generic;
using UnityEngine;

// Sends `functionName` (with the button's object) to `target` when its trigger happens. In this game's build it
// also tells the target of every press and release ("HandleWidgetPressed" / "HandleWidgetRelease" with a
// PressObject), and, while mTweenScaleOpen is on, scales the button a little while it is held.
public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease,
        OnDoubleClick,
    }

    // The object pressed and whether it is now down.
    public class PressObject
    {
        public GameObject m_GameObject;
        public bool m_IsPressed;

        public PressObject(GameObject go, bool isPressed)
        {
            m_GameObject = go;
            m_IsPressed = isPressed;
        }
    }

    public const string PressedFunctionName = "HandleWidgetPressed";
    public const string ReleasedFunctionName = "HandleWidgetRelease";

    public GameObject target;
    public string functionName = "HandleWidgetClick";
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren = false;
    public bool mTweenScaleOpen = true;
    public Vector3 pressedScale = new Vector3(1.1f, 1.1f, 1.1f);
    public float scaleDuration = 0.1f;

    Vector3 mScale;
    bool mScaleKept;

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)) Send();
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if (mTweenScaleOpen)
        {
            if (!mScaleKept)
            {
                mScale = transform.localScale;
                mScaleKept = true;
            }
            TweenScale.Begin(gameObject, scaleDuration, isPressed ? Vector3.Scale(mScale, pressedScale) : mScale);
        }
        GameObject go = Target();
        go.SendMessage(isPressed ? PressedFunctionName : ReleasedFunctionName, new PressObject(gameObject, isPressed), SendMessageOptions.DontRequireReceiver);
        if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
    }

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick) Send();
    }

    void OnDoubleClick()
    {
        if (enabled && trigger == Trigger.OnDoubleClick) Send();
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject to = Target();
        if (includeChildren)
        {
            Transform[] transforms = to.GetComponentsInChildren<Transform>();
            for (int i = 0; i < transforms.Length; ++i)
            {
                transforms[i].gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    // The target; without one, the nearest object (this one or above it) that handles functionName: a button of a
    // row that a window made from another prefab reaches the window it was put under.
    GameObject Target()
    {
        if (target != null) return target;
        for (Transform t = transform; t != null; t = t.parent)
        {
            foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>())
            {
                if (b != null && System.Array.Exists(b.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic), m => m.Name == functionName)) return t.gameObject;
            }
        }
        return gameObject;
    }
}

// A button: runs onClick when clicked while enabled.
public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    // As NGUI's: greyed, a button with a collider turns its collider off (the touch passes it by), one without
    // turns itself off.
    public bool isEnabled
    {
        get
        {
            Collider col = collider;
            return enabled && (col == null || col.enabled);
        }
        set
        {
            Collider col = collider;
            if (col != null) col.enabled = value;
            else enabled = value;
        }
    }

    void OnClick()
    {
        if (current == null && enabled)
        {
            current = this;
            EventDelegate.Execute(onClick);
            current = null;
        }
    }
}

// Scales the tween target (the button itself by default) while the button is hovered or pressed.
public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    Vector3 mScale;
    bool mStarted = false;

    void Start()
    {
        if (!mStarted)
        {
            mStarted = true;
            if (tweenTarget == null) tweenTarget = transform;
            mScale = tweenTarget.localScale;
        }
    }

    void OnDisable()
    {
        if (mStarted && tweenTarget != null)
        {
            TweenScale tc = tweenTarget.GetComponent<TweenScale>();
            if (tc != null)
            {
                tc.value = mScale;
                tc.enabled = false;
            }
        }
    }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if (!mStarted) Start();
        TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale).method = UITweener.Method.EaseInOut;
    }

    void OnHover(bool isOver)
    {
        if (!enabled) return;
        if (!mStarted) Start();
        TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
    }
}
