// Stand-in of the NGUI library: UIGrid and UITable, which lay out their children. Reposition puts the active
// children (all of them when hideInactive is off), in child order or sorted, into cells: a grid uses fixed cell
// sizes, a table sizes each column and row to the widgets its children hold.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Children are laid out only when Reposition is called, since this stub has no Start or Update.
/// NGUI's UIGrid repositions by itself when it starts and again after repositionNow is set.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
        Custom,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    // The children Reposition places, in the order it places them.
    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
        }
        if (sorting != Sorting.None)
        {
            // Here and in UITable, names are compared ordinally, so "C" (67) sorts before "b"
            // (98). NGUI sorts names with string.Compare, which uses the current culture and would
            // put "b" first.
            if (sorting == Sorting.Alphabetic) UITable.StableSort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
            else if (sorting == Sorting.Horizontal) UITable.StableSort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
            else if (sorting == Sorting.Vertical) UITable.StableSort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
            else if (onCustomSort != null) UITable.StableSort(list, onCustomSort);
        }
        return list;
    }

    // Cells go left to right (or top to bottom when Vertical), maxPerLine to a line, then the whole block is
    // moved so that its pivot point sits on the grid's origin.
    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int x = 0;
        int y = 0;
        int maxX = 0;
        int maxY = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            Transform t = list[i];
            float depth = t.localPosition.z;
            Vector3 pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            t.localPosition = pos;
            maxX = Mathf.Max(maxX, x);
            maxY = Mathf.Max(maxY, y);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }

        if (pivot != UIWidget.Pivot.TopLeft)
        {
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float fx, fy;
            if (arrangement == Arrangement.Horizontal)
            {
                fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
                fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
            }
            else
            {
                fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
                fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
            }
            for (int i = 0; i < list.Count; ++i)
            {
                Transform t = list[i];
                Vector3 pos = t.localPosition;
                pos.x -= fx;
                pos.y -= fy;
                t.localPosition = pos;
            }
        }

        if (onReposition != null) onReposition();
    }
}

/// <summary>
/// As with UIGrid, nothing in this stub calls Reposition by itself. NGUI's UITable lays out its
/// children when it starts and again after repositionNow is set.
/// </summary>
public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Direction
    {
        Down,
        Up,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
        Custom,
    }

    public int columns = 0;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
    public bool hideInactive = true;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    public List<Transform> GetChildList()
    {
        Transform myTrans = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < myTrans.childCount; ++i)
        {
            Transform t = myTrans.GetChild(i);
            if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
        }
        if (sorting != Sorting.None)
        {
            if (sorting == Sorting.Alphabetic) StableSort(list, (a, b) => string.CompareOrdinal(a.name, b.name));
            else if (sorting == Sorting.Horizontal) StableSort(list, (a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
            else if (sorting == Sorting.Vertical) StableSort(list, (a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
            else if (onCustomSort != null) StableSort(list, onCustomSort);
        }
        return list;
    }

    /// <summary>
    /// Children that compare equal fall back to their original index, so ties keep child order. For
    /// example, two children at the same x under Horizontal sorting stay as they were. NGUI sorts
    /// with List.Sort, which is not stable, so equal keys can come out in either order there.
    /// </summary>
    internal static void StableSort(List<Transform> list, System.Comparison<Transform> cmp)
    {
        List<KeyValuePair<int, Transform>> keyed = new List<KeyValuePair<int, Transform>>();
        for (int i = 0; i < list.Count; ++i) keyed.Add(new KeyValuePair<int, Transform>(i, list[i]));
        keyed.Sort((a, b) =>
        {
            int c = cmp(a.Value, b.Value);
            return c != 0 ? c : a.Key.CompareTo(b.Key);
        });
        for (int i = 0; i < list.Count; ++i) list[i] = keyed[i].Value;
    }

    // A rectangle (min, max) in some transform's space.
    struct Box
    {
        public Vector3 min;
        public Vector3 max;
        public bool set;

        public void Add(Vector3 p)
        {
            if (!set)
            {
                min = p;
                max = p;
                set = true;
                return;
            }
            min = Vector3.Min(min, p);
            max = Vector3.Max(max, p);
        }

        public void Add(Box b)
        {
            if (!b.set) return;
            Add(b.min);
            Add(b.max);
        }

        public Vector3 size { get { return max - min; } }
        public Vector3 center { get { return (min + max) * 0.5f; } }
        public Vector3 extents { get { return (max - min) * 0.5f; } }
    }

    // The box around the widgets of t's hierarchy, in t's own space.
    static Box RelativeWidgetBox(Transform t, bool includeInactive)
    {
        Box b = new Box();
        UIWidget[] widgets = t.GetComponentsInChildren<UIWidget>(includeInactive);
        for (int i = 0; i < widgets.Length; ++i)
        {
            UIWidget w = widgets[i];
            if (!includeInactive && !w.enabled) continue;
            Vector3[] corners = w.worldCorners;
            for (int j = 0; j < 4; ++j) b.Add(t.InverseTransformPoint(corners[j]));
        }
        if (!b.set) b.Add(Vector3.zero);
        return b;
    }

    // Each column is as wide as its widest child and each row as high as its highest, plus padding on each
    // side; children are placed in their cells by cellAlignment, rows go down (or up), then the whole table is
    // moved so that its pivot point sits on the table's origin.
    public void Reposition()
    {
        List<Transform> children = GetChildList();
        if (children.Count > 0)
        {
            int cols = columns > 0 ? children.Count / columns + 1 : 1;
            int rows = columns > 0 ? columns : children.Count;
            Box[,] bounds = new Box[cols, rows];
            Box[] boundsRows = new Box[rows];
            Box[] boundsCols = new Box[cols];

            int x = 0;
            int y = 0;
            for (int i = 0; i < children.Count; ++i)
            {
                Transform t = children[i];
                Box b = RelativeWidgetBox(t, !hideInactive);
                Vector3 scale = t.localScale;
                b.min = Vector3.Scale(b.min, scale);
                b.max = Vector3.Scale(b.max, scale);
                bounds[y, x] = b;
                boundsRows[x].Add(b);
                boundsCols[y].Add(b);
                if (++x >= columns && columns > 0)
                {
                    x = 0;
                    ++y;
                }
            }

            x = 0;
            y = 0;
            float xOffset = 0f;
            float yOffset = 0f;
            Vector2 po = NGUIMath.GetPivotOffset(cellAlignment);
            for (int i = 0; i < children.Count; ++i)
            {
                Transform t = children[i];
                Box b = bounds[y, x];
                Box br = boundsRows[x];
                Box bc = boundsCols[y];

                Vector3 pos = t.localPosition;
                pos.x = xOffset + b.extents.x - b.center.x;
                pos.x -= Mathf.Lerp(0f, b.max.x - b.min.x - br.max.x + br.min.x, po.x) - padding.x;

                if (direction == Direction.Down)
                {
                    pos.y = -yOffset - b.extents.y - b.center.y;
                    pos.y += Mathf.Lerp(b.max.y - b.min.y - bc.max.y + bc.min.y, 0f, po.y) - padding.y;
                }
                else
                {
                    pos.y = yOffset + b.extents.y - b.center.y;
                    pos.y -= Mathf.Lerp(0f, b.max.y - b.min.y - bc.max.y + bc.min.y, po.y) - padding.y;
                }

                xOffset += br.size.x + padding.x * 2f;
                t.localPosition = pos;

                if (++x >= columns && columns > 0)
                {
                    x = 0;
                    ++y;
                    xOffset = 0f;
                    yOffset += bc.size.y + padding.y * 2f;
                }
            }

            if (pivot != UIWidget.Pivot.TopLeft)
            {
                po = NGUIMath.GetPivotOffset(pivot);
                Box all = new Box();
                for (int i = 0; i < children.Count; ++i)
                {
                    Transform t = children[i];
                    Box b = RelativeWidgetBox(t, !hideInactive);
                    Vector3 p = t.localPosition;
                    Vector3 s = t.localScale;
                    all.Add(Vector3.Scale(b.min, s) + p);
                    all.Add(Vector3.Scale(b.max, s) + p);
                }
                float fx = Mathf.Lerp(0f, all.size.x, po.x);
                float fy = Mathf.Lerp(-all.size.y, 0f, po.y);
                if (direction == Direction.Up) fy += all.size.y;
                for (int i = 0; i < children.Count; ++i)
                {
                    Transform t = children[i];
                    Vector3 pos = t.localPosition;
                    pos.x -= fx;
                    pos.y -= fy;
                    t.localPosition = pos;
                }
            }
        }
        if (onReposition != null) onReposition();
    }
}
