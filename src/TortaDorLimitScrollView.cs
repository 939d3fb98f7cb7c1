/*
 * Keeps a pool of item copies just big enough for the visible lines plus one line either side, and
 * hands them to new entries as the draggable camera moves. Init must run before InitItemCount.
 * Init creates the camera object and the item parent under the root, and through SetDepth it picks
 * the layer that InitItemCount gives each new copy. Every LateUpdate compares the first entry in
 * view with m_firstIndex; when it differs, every copy is placed and filled again. The entry each
 * shown copy holds is kept in m_itemIndex, which clicks and selection use to find items. Entries
 * out of view have no copy and get no callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A long list that keeps only the items in view (plus one line on each side) alive: Init gives the
/// item prefab, its cell size, the columns and visible lines (rowColumn x and y), InitItemCount the
/// number of entries. Whenever the view moves, the kept items are moved to the entries now in view
/// and filled again through the InitItemCall. Clicking an item selects it (SelectItemCall), the
/// one selected before is told (UnSelectItemCall).
/// </summary>
public class TortaDorLimitScrollView : MonoBehaviour
{
    public Transform m_rootTrans;
    public Transform m_itemParentTrans;
    public bool m_hasShowd = true;
    public bool m_noClickWhileDrag = true;
    public bool m_needClearName = false;
    public int m_layerGetType = 2;
    /// <summary>
    /// Set by SetDepth; InitItemCount gives this layer to every copy it makes.
    /// </summary>
    public int m_layer;
    public LimitScrollViewDirection m_direction = LimitScrollViewDirection.SVD_Vertical;

    private GameObject m_itemPrefab;
    private InitItemCall m_initItemCall;
    private SelectItemCall m_selectItemCall;
    private UnSelectItemCall m_unSelectItemCall;
    private ScrollViewPosition m_dragCallBack;
    /// <summary>
    /// Along the scroll axis this is the line step used by PosOf, FirstLineInView, FocusOn and
    /// UpdateProgressBar.
    /// </summary>
    private Vector2 m_cellSize;
    /// <summary>
    /// Cells per line across the scroll axis: a row for a vertical view, a column for a horizontal
    /// one. Init keeps both counts at 1 or more.
    /// </summary>
    private int m_columns = 1;
    private int m_visibleLines = 1;
    private bool m_addCollider;
    /// <summary>
    /// Extra gap before the first line along the scroll direction; only PosOf uses it.
    /// </summary>
    private float m_startOffset;

    private Transform m_windowRootTrans;
    private Transform m_draggableGBTrans;
    private UIDraggableCamera m_draggableCamera;
    private Camera m_camera;
    private UICamera m_uicamera;
    private UIScrollBar m_scrollBar;
    /// <summary>
    /// Camera position with nothing scrolled. Scroll amounts are measured from here, and they grow
    /// as the camera moves down (vertical) or right (horizontal).
    /// </summary>
    private Vector3 m_cameraStartPos;
    private Vector2 m_rootBoxSize;
    /// <summary>
    /// Stays zero unless the root has a BoxCollider.
    /// </summary>
    private Vector3 m_boxCenter;

    private int m_itemCount;
    /// <summary>
    /// Entry shown by the first pooled copy; -1 forces the next Refresh to lay out every copy
    /// again.
    /// </summary>
    private int m_firstIndex = -1;
    private int m_selectIndex = -1;
    /// <summary>
    /// Order matters: copy i always shows entry m_firstIndex + i.
    /// </summary>
    private List<Transform> m_items = new List<Transform>();
    /// <summary>
    /// Holds only the copies that are shown, each mapped to its current entry.
    /// </summary>
    private Dictionary<Transform, int> m_itemIndex = new Dictionary<Transform, int>();

    public LimitScrollViewDirection Direction
    {
        get { return m_direction; }
    }

    /// <summary>
    /// The entry selected (-1 none). Setting it tells the old and new items.
    /// </summary>
    public int SelectIndex
    {
        get { return m_selectIndex; }
        set { Select(value); }
    }

    /// <summary>
    /// Scrolls so the entry is in view.
    /// </summary>
    public int FocusIndex
    {
        set { FocusOn(value); }
    }

    public void Init(Transform rootTrans, GameObject item, InitItemCall initItemCall, SelectItemCall selectItemCall,
        UnSelectItemCall unSelectItemCall, Vector2 cellSize, Vector2 rowColumn, LimitScrollViewDirection direction = LimitScrollViewDirection.SVD_Vertical,
        bool addCollider = false, ScrollViewPosition dragCallBack = null, float startOffset = 0f)
    {
        m_rootTrans = rootTrans != null ? rootTrans : transform;
        m_itemPrefab = item;
        if (m_itemPrefab != null)
        {
            m_itemPrefab.SetActive(false);
        }
        m_initItemCall = initItemCall;
        m_selectItemCall = selectItemCall;
        m_unSelectItemCall = unSelectItemCall;
        m_cellSize = cellSize;
        // Fractions are truncated and anything below 1 becomes 1, so the later divisions by
        // m_columns and m_visibleLines are safe.
        m_columns = Mathf.Max(1, (int)rowColumn.x);
        m_visibleLines = Mathf.Max(1, (int)rowColumn.y);
        m_direction = direction;
        m_addCollider = addCollider;
        m_dragCallBack = dragCallBack;
        m_startOffset = startOffset;
        m_windowRootTrans = FindWindowTrans();
        InitDraggableCamera();
        SetDepth();
    }

    public void SetInitItemCall(InitItemCall initItemCall)
    {
        m_initItemCall = initItemCall;
    }

    public void InitScrollBar(UIScrollBar bar)
    {
        m_scrollBar = bar;
    }

    /// <summary>
    /// Sizes the drag area to the items (so the view cannot be dragged past the last line).
    /// </summary>
    public void AddScrollRect()
    {
        if (m_draggableCamera != null)
        {
            m_draggableCamera.rootForBounds = m_itemParentTrans;
        }
    }

    private Transform FindWindowTrans()
    {
        Transform trans = m_rootTrans;
        // Stops at a name containing "ui_window" or at a WindowRoot component; when neither is
        // found, the topmost parent is returned.
        while (trans != null && !trans.name.Contains("ui_window") && trans.GetComponent<WindowRoot>() == null)
        {
            if (trans.parent == null)
            {
                break;
            }
            trans = trans.parent;
        }
        return trans;
    }

    private void InitDraggableCamera()
    {
        // A second Init keeps the camera and item parent made the first time.
        if (m_draggableGBTrans != null)
        {
            return;
        }
        GameObject camGB = ResourceMgr.GetInstantiateAsset(ResourceMgr.GetCameraRessType(), "DraggableCamera", RessStorgeType.RST_Never, true, null) as GameObject;
        if (camGB == null)
        {
            camGB = new GameObject();
            camGB.AddComponent<Camera>();
            camGB.AddComponent<UICamera>();
            camGB.AddComponent<TortaDorDraggableCamera>();
        }
        camGB.name = "DraggableCamera";
        m_draggableGBTrans = camGB.transform;
        m_draggableGBTrans.parent = m_rootTrans;
        m_draggableGBTrans.localScale = Vector3.one;
        // Items go under this separate child, which is also rootForBounds, so the drag bounds
        // follow the items and not the camera or its collider.
        GameObject parent = new GameObject(m_rootTrans.name);
        m_itemParentTrans = parent.transform;
        m_itemParentTrans.parent = m_rootTrans;
        m_itemParentTrans.localPosition = Vector3.zero;
        m_itemParentTrans.localScale = Vector3.one;
        m_camera = camGB.GetComponent<Camera>();
        m_uicamera = camGB.GetComponent<UICamera>();
        m_draggableCamera = camGB.GetComponent<UIDraggableCamera>();
        if (m_draggableCamera == null)
        {
            m_draggableCamera = camGB.AddComponent<TortaDorDraggableCamera>();
        }
        m_draggableCamera.rootForBounds = m_itemParentTrans;
        // A vertical list moves only on y, a horizontal one only on x.
        m_draggableCamera.scale = m_direction == LimitScrollViewDirection.SVD_Vertical ? new Vector2(0f, 1f) : new Vector2(1f, 0f);
        BoxCollider box = m_rootTrans.GetComponent<BoxCollider>();
        if (box != null)
        {
            m_rootBoxSize = new Vector2(box.size.x, box.size.y);
            m_boxCenter = box.center;
        }
        else if (m_direction == LimitScrollViewDirection.SVD_Vertical)
        {
            // Without a collider the box is the visible cells, centred on the root's origin. For
            // example, cells of 100x80 with 3 columns and 4 lines give 300x320 in a vertical view.
            m_rootBoxSize = new Vector2(m_cellSize.x * m_columns, m_cellSize.y * m_visibleLines);
        }
        else
        {
            m_rootBoxSize = new Vector2(m_cellSize.x * m_visibleLines, m_cellSize.y * m_columns);
        }
        m_cameraStartPos = new Vector3(m_boxCenter.x, m_boxCenter.y, 0f);
        m_draggableGBTrans.localPosition = m_cameraStartPos;
        BoxCollider dragBox = camGB.GetComponent<BoxCollider>();
        if (dragBox == null)
        {
            dragBox = camGB.AddComponent<BoxCollider>();
        }
        dragBox.center = new Vector3(0f, 0f, 1f);
        // The camera's collider covers the whole box, so a drag on empty space between copies
        // still reaches UIDragCamera.
        dragBox.size = new Vector3(m_rootBoxSize.x, m_rootBoxSize.y, 0f);
        UIDragCamera drag = camGB.GetComponent<UIDragCamera>();
        if (drag == null)
        {
            drag = camGB.AddComponent<UIDragCamera>();
        }
        drag.draggableCamera = m_draggableCamera;
    }

    /// <summary>
    /// Sets the number of entries and shows the ones in view; reposition moves back to the start.
    /// </summary>
    public void InitItemCount(int count, bool reposition = true)
    {
        // A negative count becomes 0.
        m_itemCount = Mathf.Max(0, count);
        // A selection past the new end is dropped without an unselect call.
        if (m_selectIndex >= m_itemCount)
        {
            m_selectIndex = -1;
        }
        // One extra line on each side. For example, 4 visible lines, 3 columns and 100 entries
        // give 18 copies; with only 10 entries, 10 copies.
        int needItems = Mathf.Min(m_itemCount, (m_visibleLines + 2) * m_columns);
        // Copies are only added here. When the count shrinks, the surplus copies stay in the pool
        // and Refresh hides them. Nothing is made while the prefab is null.
        while (m_items.Count < needItems && m_itemPrefab != null)
        {
            GameObject gb = Instantiate(m_itemPrefab);
            gb.name = m_itemPrefab.name;
            Transform trans = gb.transform;
            trans.parent = m_itemParentTrans;
            trans.localScale = m_itemPrefab.transform.localScale;
            WindowRoot.SetLayer(gb, m_layer);
            if (m_addCollider && gb.GetComponent<Collider>() == null)
            {
                BoxCollider box = gb.AddComponent<BoxCollider>();
                box.size = new Vector3(m_cellSize.x, m_cellSize.y, 0f);
            }
            SetDragCamera(trans);
            // A click goes through OnItemClick, which looks up the copy's current entry.
            UIEventListener.Get(gb).onClick = OnItemClick;
            // A copy's buttons report to the window, as the window's own buttons do (WindowRoot.CreateWindow).
            foreach (UIButtonMessage button in gb.GetComponentsInChildren<UIButtonMessage>(true))
            {
                if (button.target == null && m_windowRootTrans != null) button.target = m_windowRootTrans.gameObject;
            }
            m_items.Add(trans);
        }
        if (reposition)
        {
            ResetCameraPos();
        }
        // Forced so the copies are placed and filled again even when the first line is unchanged,
        // for example after the data behind the entries changed.
        m_firstIndex = -1;
        Refresh();
        m_hasShowd = true;
    }

    /// <summary>
    /// Index of the first line in view, from the camera's offset.
    /// </summary>
    private int FirstLineInView()
    {
        if (m_draggableGBTrans == null)
        {
            return 0;
        }
        Vector3 moved = m_draggableGBTrans.localPosition - m_cameraStartPos;
        // Vertical scrolling moves the camera down, so the distance scrolled is -y.
        float done = m_direction == LimitScrollViewDirection.SVD_Vertical ? -moved.y : moved.x;
        float line = m_direction == LimitScrollViewDirection.SVD_Vertical ? m_cellSize.y : m_cellSize.x;
        // A cell of no length along the axis would divide by zero.
        if (line <= 0f)
        {
            return 0;
        }
        int maxFirst = Mathf.Max(0, LineCount() - m_visibleLines);
        return Mathf.Clamp(Mathf.FloorToInt(done / line) - 1, 0, maxFirst);
    }

    private int LineCount()
    {
        // Rounds up: 10 entries in 3 columns make 4 lines.
        return (m_itemCount + m_columns - 1) / m_columns;
    }

    private Vector3 PosOf(int index)
    {
        int line = index / m_columns;
        int col = index % m_columns;
        float left = m_boxCenter.x - m_rootBoxSize.x / 2f;
        float top = m_boxCenter.y + m_rootBoxSize.y / 2f;
        if (m_direction == LimitScrollViewDirection.SVD_Vertical)
        {
            return new Vector3(left + m_cellSize.x * (col + 0.5f), top - m_startOffset - m_cellSize.y * (line + 0.5f), 0f);
        }
        // In a horizontal view, lines go right and the cells of a line go down.
        return new Vector3(left + m_startOffset + m_cellSize.x * (line + 0.5f), top - m_cellSize.y * (col + 0.5f), 0f);
    }

    /// <summary>
    /// Puts the kept items on the entries in view (filling the ones that changed).
    /// </summary>
    private void Refresh()
    {
        int first = FirstLineInView() * m_columns;
        // While the view rests this returns at once, so calling it from LateUpdate every frame
        // stays cheap.
        if (first == m_firstIndex)
        {
            return;
        }
        m_firstIndex = first;
        // Rebuilt from scratch, so entries that left the view can no longer be found by ItemOf or
        // clicks.
        m_itemIndex.Clear();
        for (int i = 0; i < m_items.Count; i++)
        {
            int index = first + i;
            Transform trans = m_items[i];
            // Copies past the last entry are hidden and renamed, and they stay out of m_itemIndex.
            if (index >= m_itemCount)
            {
                SetActive(trans, false);
                trans.name = m_needClearName ? "scrollViewItemTmp" : "unUse_SVItem";
                continue;
            }
            SetActive(trans, true);
            trans.localPosition = PosOf(index);
            m_itemIndex[trans] = index;
            if (m_initItemCall != null)
            {
                m_initItemCall(trans, index);
            }
            // Copies are reused, so every shown copy gets the selected or unselected call each
            // time, clearing a highlight left from the entry it showed before.
            if (index == m_selectIndex && m_selectItemCall != null)
            {
                m_selectItemCall(trans, index);
            }
            else if (m_unSelectItemCall != null)
            {
                m_unSelectItemCall(trans, index);
            }
        }
    }

    void LateUpdate()
    {
        // With no entries nothing is refreshed; this includes after ClearAndDestoryFromMemory.
        if (m_itemCount > 0)
        {
            Refresh();
            UpdateProgressBar();
        }
    }

    private void OnItemClick(GameObject gb)
    {
        int index;
        // Hidden copies and objects from elsewhere are not in the map, so their clicks are
        // ignored.
        if (gb != null && m_itemIndex.TryGetValue(gb.transform, out index))
        {
            Select(index);
        }
    }

    private Transform ItemOf(int index)
    {
        // A linear search; it returns null when the entry has no copy in view.
        foreach (KeyValuePair<Transform, int> pair in m_itemIndex)
        {
            if (pair.Value == index)
            {
                return pair.Key;
            }
        }
        return null;
    }

    private void Select(int index)
    {
        // The old item is told only if it differs from the new one and is still in view. Selecting
        // the same index again repeats the select call, and -1 clears the selection.
        if (m_selectIndex >= 0 && m_selectIndex != index && m_unSelectItemCall != null)
        {
            Transform old = ItemOf(m_selectIndex);
            if (old != null)
            {
                m_unSelectItemCall(old, m_selectIndex);
            }
        }
        m_selectIndex = index;
        if (index >= 0 && m_selectItemCall != null)
        {
            Transform trans = ItemOf(index);
            if (trans != null)
            {
                m_selectItemCall(trans, index);
            }
        }
    }

    private void FocusOn(int index)
    {
        if (m_draggableGBTrans == null || index < 0)
        {
            return;
        }
        int line = Mathf.Min(index / m_columns, Mathf.Max(0, LineCount() - m_visibleLines));
        Vector3 pos = m_cameraStartPos;
        if (m_direction == LimitScrollViewDirection.SVD_Vertical)
        {
            pos.y -= line * m_cellSize.y;
        }
        else
        {
            pos.x += line * m_cellSize.x;
        }
        // Without this, a running spring would keep moving the camera after the jump.
        StopScroll();
        m_draggableGBTrans.localPosition = pos;
        m_firstIndex = -1;
        Refresh();
    }

    public void SetDragCamera(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        TortaDorTools.GetOrAddComponent<UIDragCamera>(trans.gameObject).draggableCamera = m_draggableCamera;
        Collider[] colliders = trans.GetComponentsInChildren<Collider>(true);
        for (int i = 0; i < colliders.Length; i++)
        {
            // Every collider gets one, so a drag that starts on any clickable part of a copy still
            // scrolls the view.
            TortaDorTools.GetOrAddComponent<UIDragCamera>(colliders[i].gameObject).draggableCamera = m_draggableCamera;
        }
        if (m_dragCallBack != null)
        {
            // Replaces any onDrag already on the copy.
            UIEventListener.Get(trans.gameObject).onDrag = (go, delta) => m_dragCallBack(go);
        }
    }

    public void SetDepth()
    {
        // The window's layer when one was found, else this object's own layer.
        int layer = m_windowRootTrans != null ? m_windowRootTrans.gameObject.layer : gameObject.layer;
        WindowRoot windowRoot = m_windowRootTrans != null ? m_windowRootTrans.GetComponent<WindowRoot>() : null;
        TortaDorWindowMgr.UICameraStruct cameraStruct = windowRoot != null ? windowRoot.GetCameraStruct() : null;
        if (m_camera != null)
        {
            // One depth above the window's camera, or depth 1 when there is no window camera.
            TortaDorTools.SetCameraDepth(m_camera, (cameraStruct != null ? cameraStruct.m_depth : 0) + 1);
            // The camera draws, and takes events from, only that single layer.
            m_camera.cullingMask = 1 << layer;
        }
        if (m_uicamera != null)
        {
            m_uicamera.eventReceiverMask = 1 << layer;
        }
        if (m_rootTrans != null)
        {
            WindowRoot.SetLayer(m_rootTrans.gameObject, layer);
        }
        m_layer = layer;
    }

    public void SetCanDrag(bool canDrag)
    {
        setDragCameraTouched(canDrag);
        for (int i = 0; i < m_items.Count; i++)
        {
            UIDragCamera[] drags = m_items[i].GetComponentsInChildren<UIDragCamera>(true);
            for (int j = 0; j < drags.Length; j++)
            {
                drags[j].enabled = canDrag;
            }
        }
    }

    public void SetCanClickItem(bool canClick, string name = null)
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            // Only the collider on each copy's own object is changed; colliders on its children
            // are not.
            Collider collider = m_items[i].GetComponent<Collider>();
            if (collider != null)
            {
                // With a name, the copy of that name gets canClick and every other copy the
                // opposite. Shown copies keep the prefab's name, and hidden ones carry a
                // placeholder name.
                collider.enabled = string.IsNullOrEmpty(name) || m_items[i].name == name ? canClick : !canClick;
            }
        }
    }

    public void setDragCameraTouched(bool canTouch)
    {
        if (m_draggableGBTrans == null)
        {
            return;
        }
        BoxCollider box = m_draggableGBTrans.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = canTouch;
        }
    }

    public void setUICameraEnable(bool enable)
    {
        if (m_uicamera != null)
        {
            m_uicamera.enabled = enable;
        }
    }

    public UIDraggableCamera getDraggableCamera()
    {
        return m_draggableCamera;
    }

    public Camera GetCamera()
    {
        return m_camera;
    }

    public void ResetCameraPos()
    {
        if (m_draggableGBTrans == null)
        {
            return;
        }
        StopScroll();
        m_draggableGBTrans.localPosition = m_cameraStartPos;
        // Nothing is placed here; the next LateUpdate refresh does it while there are entries.
        m_firstIndex = -1;
    }

    public void ResetScrollView(bool reposition = true)
    {
        // Rebuilds with the same count, placing and filling every copy again.
        InitItemCount(m_itemCount, reposition);
    }

    public void UpdateTransform()
    {
        m_firstIndex = -1;
        Refresh();
    }

    public void StopScroll()
    {
        if (m_draggableGBTrans == null)
        {
            return;
        }
        SpringPosition spring = m_draggableGBTrans.GetComponent<SpringPosition>();
        if (spring != null)
        {
            spring.enabled = false;
        }
    }

    public void UpdateProgressBar()
    {
        if (m_scrollBar == null || m_draggableGBTrans == null)
        {
            return;
        }
        float line = m_direction == LimitScrollViewDirection.SVD_Vertical ? m_cellSize.y : m_cellSize.x;
        // For example, 20 lines of 100 with 4 visible give a range of 1600, so a camera 400 down
        // shows 0.25. When every line fits in view, the bar stays at 0.
        float range = Mathf.Max(0f, (LineCount() - m_visibleLines) * line);
        Vector3 moved = m_draggableGBTrans.localPosition - m_cameraStartPos;
        float done = m_direction == LimitScrollViewDirection.SVD_Vertical ? -moved.y : moved.x;
        m_scrollBar.value = range > 0f ? Mathf.Clamp01(done / range) : 0f;
    }

    public Vector3 getItemStartPos()
    {
        // The centre of entry 0.
        return PosOf(0);
    }

    public Vector2 GetRootBoxSize()
    {
        return m_rootBoxSize;
    }

    /// <summary>
    /// Hides the items (the entries stay counted).
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            SetActive(m_items[i], false);
        }
        m_itemIndex.Clear();
        // The next Refresh will lay out every copy again.
        m_firstIndex = -1;
    }

    public void ClearAndDestoryFromMemory()
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            if (m_items[i] != null)
            {
                Destroy(m_items[i].gameObject);
            }
        }
        m_items.Clear();
        m_itemIndex.Clear();
        // With no entries, LateUpdate stops refreshing, and a later InitItemCount makes fresh
        // copies. The camera and the item parent stay.
        m_itemCount = 0;
        m_firstIndex = -1;
        m_selectIndex = -1;
        m_hasShowd = false;
    }

    private static void SetActive(Transform trans, bool active)
    {
        // The object is switched only when its state would actually change.
        if (trans != null && trans.gameObject.activeSelf != active)
        {
            NGUITools.SetActive(trans.gameObject, active);
        }
    }
}
