// Stand-in of the NGUI library: UICamera, the component on a camera that sends UI events (OnClick, OnPress, ...)
// to the objects under the touch. There is no touch input here: the event type and receiver mask are kept, and
// the static current / hovered objects are what the code or a test sets while an event is being handled.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum EventType
    {
        World_3D,
        UI_3D,
        World_2D,
        UI_2D,
    }

    // Every enabled UICamera, in the order they were enabled.
    public static List<UICamera> list = new List<UICamera>();

    public static UICamera current;
    public static GameObject hoveredObject;
    public static Vector2 lastTouchPosition = Vector2.zero;

    static Camera mCurrentCamera;

    // The camera that handles the current event; with no event going on, the first enabled UICamera's camera.
    public static Camera currentCamera
    {
        get
        {
            if (mCurrentCamera != null) return mCurrentCamera;
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].enabled) return list[i].cachedCamera;
            }
            return null;
        }
        set { mCurrentCamera = value; }
    }

    public EventType eventType = EventType.UI_3D;
    public LayerMask eventReceiverMask = -1;
    public bool allowMultiTouch = true;

    Camera mCam;

    public Camera cachedCamera
    {
        get
        {
            if (mCam == null) mCam = GetComponent<Camera>();
            return mCam;
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
}
