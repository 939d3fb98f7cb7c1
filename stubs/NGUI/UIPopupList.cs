// Stand-in of the NGUI library: UIPopupList, a drop-down list of strings. Setting value runs onChange. Show builds
// the "Drop-down List" object beside the list: a background sprite, a highlight sprite and one label per item;
// clicking an item's label picks it and closes the list.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A drop-down list of strings. Show builds a child object with a background sprite, a highlight
/// sprite and one ResizeFreely label per item, stacked downward by fontSize plus padding.y.
/// Clicking a label sets value, which runs onChange while current is this list, and then Close
/// destroys the child.
/// </summary>
public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public string backgroundSprite;
    public string highlightSprite;
    public int fontSize = 16;
    public Vector2 padding = new Vector2(4f, 4f);
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mSelectedItem;
    GameObject mChild;

    public bool isOpen { get { return mChild != null; } }

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (mSelectedItem == null) return;
            UIPopupList last = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = last;
        }
    }

    public void Show()
    {
        if (!enabled || !gameObject.activeInHierarchy || mChild != null || items.Count == 0) return;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        Transform parent = panel != null ? panel.transform : transform.parent;
        mChild = new GameObject("Drop-down List");
        mChild.layer = gameObject.layer;
        Transform t = mChild.transform;
        t.parent = parent;
        t.localPosition = parent != null ? parent.InverseTransformPoint(transform.position) : transform.position;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;

        UISprite background = NGUITools.AddChild(mChild).AddComponent<UISprite>();
        background.spriteName = backgroundSprite;
        background.pivot = UIWidget.Pivot.TopLeft;

        UISprite highlight = NGUITools.AddChild(mChild).AddComponent<UISprite>();
        highlight.spriteName = highlightSprite;
        highlight.pivot = UIWidget.Pivot.TopLeft;

        float y = -padding.y;
        float maxWidth = 0f;
        for (int i = 0; i < items.Count; ++i)
        {
            string item = items[i];
            GameObject go = NGUITools.AddChild(mChild);
            go.name = item;
            UILabel lbl = go.AddComponent<UILabel>();
            lbl.pivot = UIWidget.Pivot.TopLeft;
            lbl.fontSize = fontSize;
            lbl.overflowMethod = UILabel.Overflow.ResizeFreely;
            lbl.text = item;
            go.transform.localPosition = new Vector3(padding.x, y, -1f);
            y -= fontSize + padding.y;
            maxWidth = Mathf.Max(maxWidth, lbl.width);
            if (item == mSelectedItem) highlight.transform.localPosition = go.transform.localPosition;
            UIEventListener.Get(go).onClick = OnItemClick;
        }
        background.SetDimensions(Mathf.RoundToInt(maxWidth + padding.x * 2f), Mathf.RoundToInt(-y));
        highlight.SetDimensions(Mathf.RoundToInt(maxWidth + padding.x * 2f), fontSize + Mathf.RoundToInt(padding.y));
    }

    void OnItemClick(GameObject go)
    {
        value = go.name;
        Close();
    }

    public void Close()
    {
        if (mChild == null) return;
        Object.Destroy(mChild);
        mChild = null;
    }

    void OnClick()
    {
        if (mChild == null) Show();
        else Close();
    }
}
