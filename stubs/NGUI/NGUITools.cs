// Stand-in of the NGUI library: NGUITools, helpers on objects: active state, layers, adding children.
using UnityEngine;

public static class NGUITools
{
    static System.Random mRandom = new System.Random();

    // Switches the object on or off. Switching on also switches on the children when every one of them is off
    // (objects built the old way, with each child switched off along with its parent); otherwise the children
    // keep their own states.
    public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (go == null) return;
        if (state) Activate(go.transform, compatibilityMode);
        else go.SetActive(false);
    }

    static void Activate(Transform t, bool compatibilityMode)
    {
        t.gameObject.SetActive(true);
        if (!compatibilityMode) return;
        for (int i = 0, imax = t.childCount; i < imax; ++i)
        {
            if (t.GetChild(i).gameObject.activeSelf) return;
        }
        for (int i = 0, imax = t.childCount; i < imax; ++i) Activate(t.GetChild(i), true);
    }

    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

    // The object and all below it go to the layer.
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0, imax = t.childCount; i < imax; ++i) SetLayer(t.GetChild(i).gameObject, layer);
    }

    // Everything below t (not t itself) goes to the layer.
    public static void SetChildLayer(Transform t, int layer)
    {
        if (t == null) return;
        for (int i = 0; i < t.childCount; ++i)
        {
            Transform child = t.GetChild(i);
            child.gameObject.layer = layer;
            SetChildLayer(child, layer);
        }
    }

    // A new empty child, on the parent's layer.
    // Every child of t is taken off it and destroyed.
    public static void DestroyChildren(this Transform t)
    {
        while (t.childCount != 0)
        {
            Transform child = t.GetChild(0);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // A copy of the prefab as a child of parent, placed at the parent's origin, on the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // The font of that name from the resources the engine knows (null when there is none). Typed as
    // UnityEngine.Object: the Unity stand-in has no Font class.
    public static Object GetFontByName(string fontName)
    {
        if (string.IsNullOrEmpty(fontName)) return null;
        return Resources.Load(fontName);
    }

    // A whole number from min to max, both included.
    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return mRandom.Next(min, max + 1);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    // The first camera that draws the layer.
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        Camera[] cameras = Camera.allCameras;
        for (int i = 0; i < cameras.Length; ++i)
        {
            Camera cam = cameras[i];
            if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        }
        return null;
    }
}
