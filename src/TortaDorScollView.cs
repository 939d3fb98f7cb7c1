using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll list seen through its own draggable camera. The root's BoxCollider gives the visible
/// box; the items are made from templates (CScrollConstruct) and laid out from the top-left (or
/// left) of that box, m_sideNumbers to a row (a column for a horizontal view). GetScrollView builds
/// every item of the blocks given (CScrollGet) and fills each through its callback; Clear hides
/// them for reuse and ClearAndDestoryFromMemory destroys them. The camera draws one depth above the
/// window's camera and only the window's layer. The ItemShowCallBack given with a single item template
/// is the view's current-item callback: called for the item the view comes to rest on (the first
/// item a frame after a layout from the start, or the item a jump lands on), not for each item laid out;
/// given with a bar and the collider choice, it fills each item laid out, as a template's own does.
/// </summary>
public class TortaDorScollView
{
    /// <summary>
    /// Where the scroll view takes its render layer from.
    /// </summary>
    public static class LayerGetType
    {
        public const int E_FROM_WINDOW = 2;
        public const int E_FROM_UNUSED = 3;
        public const int E_FROM_ROOT = 4;
    }

    private class ItemInfo
    {
        public Transform m_trans;
        public int m_template;
        public int m_indexInBlock;
        public CScrollGet m_block;
    }

    public Transform m_rootTrans;
    public Transform m_itemParentTrans;
    public Transform m_barTrans;
    public ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
    public bool m_hasShowd = true;
    public bool m_noClickWhileDrag = true;
    public bool m_needClearName = false;
    public int m_layerGetType = LayerGetType.E_FROM_WINDOW;
    public int m_layer;
    public Transform transform;

    private Transform m_windowRootTrans;
    private Transform m_draggableGBTrans;
    private UIDraggableCamera m_draggableCamera;
    private Camera m_camera;
    private UICamera m_uicamera;
    private bool m_addCollider;
    private string m_itemRefenceName;
    private int m_scrollViewId;

    private List<CScrollConstruct> m_constructList = new List<CScrollConstruct>();
    private ItemShowCallBack m_itemShowFunc;
    private List<ItemInfo> m_usedItems = new List<ItemInfo>();
    private Dictionary<int, List<Transform>> m_spareItems = new Dictionary<int, List<Transform>>();
    private List<CScrollGet> m_lastGetList = new List<CScrollGet>();

    private Vector2 m_rootBoxSize = new Vector2(400f, 400f);
    private Vector3 m_boxCenter = Vector3.zero;
    private Vector3 m_cameraStartPos = Vector3.zero;
    private Rect m_cameraRect = new Rect(0f, 0f, 1f, 1f);
    private Rect m_maxRect = new Rect();
    private List<Vector3> m_itemStartPos = new List<Vector3>();
    private int m_viewRows = 0;
    private int m_viewColumns = 0;

    private TortaDorScollView()
    {
    }

    public TortaDorScollView(Transform rootTrans, List<CScrollConstruct> constructList,
        ScrollViewDirection direction = ScrollViewDirection.SVD_Vertical, Transform barTrans = null, bool addCollider = false)
    {
        Setup(rootTrans, constructList, direction, barTrans, addCollider);
    }

    public TortaDorScollView(Transform rootTrans, GameObject item, Vector2 scale, ScrollViewDirection direction,
        int sideNumbers = 1, int layerGetType = 0)
    {
        Setup(rootTrans, Single(item, scale, sideNumbers), direction, null, false);
        if (layerGetType > 0)
        {
            m_layerGetType = layerGetType;
        }
    }

    public TortaDorScollView(Transform rootTrans, GameObject item, Vector2 scale, ScrollViewDirection direction,
        int sideNumbers, Transform barTrans)
    {
        Setup(rootTrans, Single(item, scale, sideNumbers), direction, barTrans, false);
    }

    public TortaDorScollView(Transform rootTrans, GameObject item, Vector2 scale, ScrollViewDirection direction,
        int sideNumbers, ItemShowCallBack itemShowFunc, int layerGetType = 0)
    {
        m_itemShowFunc = itemShowFunc;
        Setup(rootTrans, Single(item, scale, sideNumbers), direction, null, false);
        if (layerGetType > 0)
        {
            m_layerGetType = layerGetType;
        }
    }

    public TortaDorScollView(Transform rootTrans, GameObject item, Vector2 scale, ScrollViewDirection direction,
        int sideNumbers, ItemShowCallBack itemShowFunc, Transform barTrans, bool addCollider = false, int layerGetType = 0)
    {
        Setup(rootTrans, Single(item, scale, sideNumbers, itemShowFunc), direction, barTrans, addCollider);
        if (layerGetType > 0)
        {
            m_layerGetType = layerGetType;
        }
    }

    /// <summary>
    /// A view whose first layout is forced to fit its items (the box follows the content).
    /// </summary>
    public static TortaDorScollView CreateFourceFirstAdaptSCR(Transform rootTrans, List<CScrollConstruct> constructList,
        ScrollViewDirection direction = ScrollViewDirection.SVD_Vertical, Transform barTrans = null, bool addCollider = false)
    {
        return new TortaDorScollView(rootTrans, constructList, direction, barTrans, addCollider);
    }

    private List<CScrollConstruct> Single(GameObject item, Vector2 scale, int sideNumbers, ItemShowCallBack itemFunc = null)
    {
        List<CScrollConstruct> list = new List<CScrollConstruct>();
        list.Add(new CScrollConstruct(item, scale, sideNumbers, itemFunc));
        return list;
    }

    private void Setup(Transform rootTrans, List<CScrollConstruct> constructList, ScrollViewDirection direction, Transform barTrans, bool addCollider)
    {
        m_rootTrans = rootTrans;
        transform = rootTrans;
        m_barTrans = barTrans;
        m_direction = direction;
        m_addCollider = addCollider;
        if (constructList != null)
        {
            m_constructList.AddRange(constructList);
        }
        for (int i = 0; i < m_constructList.Count; i++)
        {
            m_spareItems[i] = new List<Transform>();
            if (m_constructList[i].m_gb != null)
            {
                m_constructList[i].m_gb.SetActive(false);
            }
        }
        m_windowRootTrans = FindWindowTrans();
        WindowRoot windowRoot = m_windowRootTrans != null ? m_windowRootTrans.GetComponent<WindowRoot>() : null;
        if (windowRoot != null)
        {
            m_scrollViewId = windowRoot.m_scrollViewCnt++;
        }
        InitDraggableCamera();
        SetDepth();
    }

    /// <summary>
    /// The window object the root belongs to: the nearest parent named "..ui_window", else the top.
    /// </summary>
    private Transform FindWindowTrans()
    {
        Transform trans = m_rootTrans;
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
        m_draggableGBTrans.localPosition = Vector3.zero;
        m_draggableGBTrans.localScale = Vector3.one;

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
        ListenToJumps();
        m_draggableCamera.rootForBounds = m_itemParentTrans;
        m_draggableCamera.scale = m_direction == ScrollViewDirection.SVD_Vertical ? new Vector2(0f, 1f) : new Vector2(1f, 0f);

        BoxCollider box = m_rootTrans.GetComponent<BoxCollider>();
        if (box != null)
        {
            m_rootBoxSize = new Vector2(box.size.x, box.size.y);
            m_boxCenter = box.center;
        }
        FitCameraToBox();
        UIDragCamera drag = camGB.GetComponent<UIDragCamera>();
        if (drag == null)
        {
            drag = camGB.AddComponent<UIDragCamera>();
        }
        drag.draggableCamera = m_draggableCamera;
        if (box != null)
        {
            Object.Destroy(box);
        }
        // Each view of a window gets its own depth band so the cameras don't draw each other's items.
        if (m_rootTrans.localPosition.z > -3000f)
        {
            m_rootTrans.localPosition += new Vector3(0f, 0f, -3000f - 500f * m_scrollViewId);
        }
    }

    /// <summary>
    /// Fits the camera's view, its start, the first cells and the drag area to the box
    /// (m_rootBoxSize around m_boxCenter).
    /// </summary>
    private void FitCameraToBox()
    {
        GameObject camGB = m_draggableGBTrans.gameObject;
        int screenHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
        float screenWidth = TortaDorWindowMgr.Instance.GetScreenWidth();
        Vector3 pos = m_rootTrans.position * screenHeight / 2f;
        m_cameraRect = new Rect(0.5f + (m_boxCenter.x + pos.x - m_rootBoxSize.x / 2f) / screenWidth,
            0.5f + (m_boxCenter.y + pos.y - m_rootBoxSize.y / 2f) / screenHeight,
            m_rootBoxSize.x / screenWidth, m_rootBoxSize.y / screenHeight);
        if (m_camera != null)
        {
            m_camera.rect = m_cameraRect;
            m_camera.orthographicSize = m_cameraRect.height;
            m_camera.nearClipPlane = -0.5f;
            m_camera.farClipPlane = 0.5f;
        }
        m_cameraStartPos = new Vector3(m_boxCenter.x, m_boxCenter.y, 0f);
        m_draggableGBTrans.localPosition = m_cameraStartPos;
        m_itemStartPos.Clear();
        // First cell of each template flush with the box's top-left corner (its top, or left,
        // side for a cell of no width, or height, which stays centred).
        for (int i = 0; i < m_constructList.Count; i++)
        {
            Vector2 cell = m_constructList[i].m_scale;
            float x = cell.x != 0f ? m_boxCenter.x - m_rootBoxSize.x / 2f + cell.x / 2f : m_boxCenter.x;
            float y = cell.y != 0f ? m_boxCenter.y + m_rootBoxSize.y / 2f - cell.y / 2f : m_boxCenter.y;
            if (m_direction == ScrollViewDirection.SVD_Vertical && cell.y == 0f)
            {
                y = m_boxCenter.y + m_rootBoxSize.y / 2f;
            }
            if (m_direction == ScrollViewDirection.SVD_Horizontal && cell.x == 0f)
            {
                x = m_boxCenter.x - m_rootBoxSize.x / 2f;
            }
            m_itemStartPos.Add(new Vector3(x, y, 0f));
        }

        BoxCollider dragBox = camGB.GetComponent<BoxCollider>();
        if (dragBox == null)
        {
            dragBox = camGB.AddComponent<BoxCollider>();
        }
        dragBox.center = new Vector3(0f, 0f, 1f);
        dragBox.size = new Vector3(m_rootBoxSize.x, m_rootBoxSize.y, 0f);
    }

    #region building items

    /// <summary>
    /// Builds the items of the blocks in order (reusing hidden ones) and fills each one;
    /// resetPos moves the view back to the start. Returns the items by template index.
    /// </summary>
    public Dictionary<int, List<Transform>> GetScrollView(List<CScrollGet> getList, bool resetPos = true)
    {
        Clear();
        m_lastGetList.Clear();
        if (getList != null)
        {
            m_lastGetList.AddRange(getList);
        }
        for (int i = 0; i < m_lastGetList.Count; i++)
        {
            CScrollGet block = m_lastGetList[i];
            if (block == null || block.m_index < 0 || block.m_index >= m_constructList.Count)
            {
                continue;
            }
            for (int j = 0; j < block.m_count; j++)
            {
                Transform item = TakeItem(block.m_index);
                if (item == null)
                {
                    continue;
                }
                ItemInfo info = new ItemInfo();
                info.m_trans = item;
                info.m_template = block.m_index;
                info.m_indexInBlock = j;
                info.m_block = block;
                m_usedItems.Add(info);
            }
        }
        Layout();
        for (int i = 0; i < m_usedItems.Count; i++)
        {
            ShowItem(m_usedItems[i]);
        }
        m_uicamera.enabled = true;
        m_draggableCamera.enabled = true;
        SetDepth();
        if (resetPos)
        {
            ResetCameraPos();
            RestOnFirstLater();
        }
        m_hasShowd = true;
        Dictionary<int, List<Transform>> items = new Dictionary<int, List<Transform>>();
        for (int i = 0; i < m_usedItems.Count; i++)
        {
            List<Transform> list;
            if (!items.TryGetValue(m_usedItems[i].m_template, out list))
            {
                list = new List<Transform>();
                items.Add(m_usedItems[i].m_template, list);
            }
            list.Add(m_usedItems[i].m_trans);
        }
        return items;
    }

    /// <summary>
    /// One template only: count items, each filled by the view's ItemShowCallBack with keyIndex.
    /// Returns the items in order.
    /// </summary>
    public List<Transform> GetScrollView(int count, bool resetPos = true, int keyIndex = 0)
    {
        List<CScrollGet> list = new List<CScrollGet>();
        list.Add(new CScrollGet(0, count, null));
        m_showKeyIndex = keyIndex;
        Dictionary<int, List<Transform>> items = GetScrollView(list, resetPos);
        List<Transform> result;
        return items.TryGetValue(0, out result) ? result : new List<Transform>();
    }

    private int m_showKeyIndex = 0;

    /// <summary>
    /// Same as GetScrollView; the items are all made now (batchNum is how many the game made a
    /// frame).
    /// </summary>
    public Dictionary<int, List<Transform>> InitScrollViewInBatch(List<CScrollGet> getList, int batchNum, bool resetPos = false)
    {
        return GetScrollView(getList, resetPos);
    }

    private void ShowItem(ItemInfo info)
    {
        SetActive(info.m_trans, true);
        SetDragCamera(info.m_trans);
        if (info.m_block != null && info.m_block.m_getItemFunc != null)
        {
            info.m_block.m_getItemFunc(info.m_trans, info.m_indexInBlock);
        }
        else
        {
            ItemShowCallBack show = m_constructList[info.m_template].m_itemShowFunc;
            if (show != null)
            {
                show(info.m_trans, m_constructList.Count > 1 ? info.m_template : m_showKeyIndex, info.m_indexInBlock);
            }
        }
    }

    /// <summary>
    /// The current-item callback for item: the view rests on it.
    /// </summary>
    private void RestOn(GameObject item)
    {
        if (m_itemShowFunc == null || item == null)
        {
            return;
        }
        for (int i = 0; i < m_usedItems.Count; i++)
        {
            ItemInfo info = m_usedItems[i];
            if (info.m_trans != null && info.m_trans.gameObject == item)
            {
                m_itemShowFunc(info.m_trans, m_constructList.Count > 1 ? info.m_template : m_showKeyIndex, info.m_indexInBlock);
                return;
            }
        }
    }

    /// <summary>
    /// After a layout from the start the view rests on its first item, a frame later, unless a jump
    /// has begun by then.
    /// </summary>
    private void RestOnFirstLater()
    {
        if (m_itemShowFunc == null || m_usedItems.Count == 0)
        {
            return;
        }
        TortaDorDraggableCamera jumper = m_draggableCamera as TortaDorDraggableCamera;
        int jumps = jumper != null ? jumper.m_jumps : 0;
        Transform first = m_usedItems[0].m_trans;
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            if ((jumper == null || jumper.m_jumps == jumps) && first != null && first.gameObject.activeInHierarchy)
            {
                RestOn(first.gameObject);
            }
        }, 1);
    }

    private void ListenToJumps()
    {
        TortaDorDraggableCamera jumper = m_draggableCamera as TortaDorDraggableCamera;
        if (jumper != null)
        {
            jumper.onLanded = RestOn;
        }
    }

    private Transform TakeItem(int template)
    {
        List<Transform> spare = m_spareItems[template];
        while (spare.Count > 0)
        {
            Transform reused = spare[spare.Count - 1];
            spare.RemoveAt(spare.Count - 1);
            if (reused != null)
            {
                return reused;
            }
        }
        GameObject prefab = m_constructList[template].m_gb;
        if (prefab == null)
        {
            return null;
        }
        GameObject gb = Object.Instantiate(prefab);
        gb.name = prefab.name;
        Transform trans = gb.transform;
        trans.parent = m_itemParentTrans;
        trans.localScale = prefab.transform.localScale;
        trans.localRotation = Quaternion.identity;
        WindowRoot.SetLayer(gb, m_layer);
        if (m_addCollider && gb.GetComponent<Collider>() == null)
        {
            BoxCollider box = gb.AddComponent<BoxCollider>();
            Vector2 scale = m_constructList[template].m_scale;
            box.size = new Vector3(scale.x, scale.y, 0f);
        }
        return trans;
    }

    /// <summary>
    /// Places the items: each block starts a new row (column) from its template's start position
    /// (getItemStartPos), after the blocks before it, with the template's cell size and cells per
    /// row.
    /// </summary>
    private void Layout()
    {
        float offset = 0f;
        float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
        int i = 0;
        while (i < m_usedItems.Count)
        {
            int template = m_usedItems[i].m_template;
            CScrollGet block = m_usedItems[i].m_block;
            CScrollConstruct construct = m_constructList[template];
            Vector2 cell = construct.m_scale;
            Vector3 start = m_itemStartPos[template];
            int side = construct.m_sideNumbers < 1 ? 1 : construct.m_sideNumbers;
            int n = 0;
            for (; i < m_usedItems.Count && m_usedItems[i].m_block == block; i++, n++)
            {
                int line = n / side;
                int col = n % side;
                Vector3 pos;
                if (m_direction == ScrollViewDirection.SVD_Vertical)
                {
                    pos = new Vector3(start.x + cell.x * col, start.y - offset - cell.y * line, 0f);
                }
                else
                {
                    pos = new Vector3(start.x + offset + cell.x * line, start.y - cell.y * col, 0f);
                }
                m_usedItems[i].m_trans.localPosition = pos;
                minX = Mathf.Min(minX, pos.x - cell.x / 2f);
                maxX = Mathf.Max(maxX, pos.x + cell.x / 2f);
                minY = Mathf.Min(minY, pos.y - cell.y / 2f);
                maxY = Mathf.Max(maxY, pos.y + cell.y / 2f);
            }
            int lines = (n + side - 1) / side;
            offset += (m_direction == ScrollViewDirection.SVD_Vertical ? cell.y : cell.x) * lines;
        }
        m_maxRect = m_usedItems.Count > 0 ? new Rect(minX, minY, maxX - minX, maxY - minY) : new Rect();
    }

    /// <summary>
    /// Lays the shown items out again (after their sizes changed); resetPos moves back to the
    /// start.
    /// </summary>
    public void ResetScrollView(bool resetPos = true)
    {
        Layout();
        if (resetPos)
        {
            ResetCameraPos();
            RestOnFirstLater();
        }
    }

    public void UpdateTransform()
    {
        Layout();
    }

    public void UpdateSpacing()
    {
        Layout();
    }

    #endregion

    #region clearing

    /// <summary>
    /// Hides every item and keeps it for reuse.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_usedItems.Count; i++)
        {
            Transform trans = m_usedItems[i].m_trans;
            if (trans == null)
            {
                continue;
            }
            SetActive(trans, false);
            trans.name = m_needClearName ? "scrollViewItemTmp" : "unUse_SVItem";
            m_spareItems[m_usedItems[i].m_template].Add(trans);
        }
        m_usedItems.Clear();
        if (m_uicamera != null)
        {
            m_uicamera.enabled = false;
        }
    }

    public void ClearAndDestoryFromMemory()
    {
        Clear();
        foreach (KeyValuePair<int, List<Transform>> pair in m_spareItems)
        {
            for (int i = 0; i < pair.Value.Count; i++)
            {
                if (pair.Value[i] != null)
                {
                    Object.Destroy(pair.Value[i].gameObject);
                }
            }
            pair.Value.Clear();
        }
        m_hasShowd = false;
    }

    #endregion

    #region camera and input

    public UIDraggableCamera getDraggableCamera()
    {
        return m_draggableCamera;
    }

    public Camera GetCamera()
    {
        return m_camera;
    }

    /// <summary>
    /// Draws one depth above the window's camera, only the window's layer.
    /// </summary>
    public void SetDepth()
    {
        int layer = m_windowRootTrans != null ? m_windowRootTrans.gameObject.layer : m_rootTrans.gameObject.layer;
        if (m_layerGetType == LayerGetType.E_FROM_ROOT)
        {
            layer = m_rootTrans.gameObject.layer;
        }
        WindowRoot windowRoot = m_windowRootTrans != null ? m_windowRootTrans.GetComponent<WindowRoot>() : null;
        TortaDorWindowMgr.UICameraStruct cameraStruct = windowRoot != null ? windowRoot.GetCameraStruct() : null;
        if (m_camera != null)
        {
            TortaDorTools.SetCameraDepth(m_camera, (cameraStruct != null ? cameraStruct.m_depth : 0) + 1);
            m_camera.cullingMask = 1 << layer;
        }
        if (m_uicamera != null)
        {
            m_uicamera.eventReceiverMask = 1 << layer;
        }
        WindowRoot.SetLayer(m_rootTrans.gameObject, layer);
        m_layer = layer;
    }

    public void setUICameraEnable(bool enable)
    {
        if (m_uicamera != null)
        {
            m_uicamera.enabled = enable;
        }
    }

    public void setDragCameraTouched(bool canTouch)
    {
        BoxCollider box = m_draggableGBTrans.GetComponent<BoxCollider>();
        if (box != null && box.enabled != canTouch)
        {
            box.enabled = canTouch;
        }
    }

    public void SetCanDrag(bool canDrag)
    {
        setDragCameraTouched(canDrag);
        for (int i = 0; i < m_usedItems.Count; i++)
        {
            if (m_usedItems[i].m_trans == null)
            {
                continue;
            }
            UIDragCamera[] drags = m_usedItems[i].m_trans.GetComponentsInChildren<UIDragCamera>(true);
            for (int j = 0; j < drags.Length; j++)
            {
                drags[j].enabled = canDrag;
            }
        }
    }

    /// <summary>
    /// Without a name every item's collider gets canClick; with one, that item gets canClick and
    /// the others the opposite.
    /// </summary>
    public void SetCanClickItem(bool canClick, string name = null)
    {
        for (int i = 0; i < m_usedItems.Count; i++)
        {
            Transform trans = m_usedItems[i].m_trans;
            if (trans == null)
            {
                continue;
            }
            Collider collider = trans.GetComponent<Collider>();
            if (collider == null)
            {
                continue;
            }
            collider.enabled = string.IsNullOrEmpty(name) || trans.name == name ? canClick : !canClick;
        }
    }

    /// <summary>
    /// Lets a drag that starts on trans (or its colliders) scroll the view.
    /// </summary>
    public void SetDragCamera(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        Transform target = trans;
        if (!string.IsNullOrEmpty(m_itemRefenceName))
        {
            Transform refence = TortaDorUITools.GetTrans(trans, m_itemRefenceName);
            if (refence != null)
            {
                target = refence;
            }
        }
        TortaDorTools.GetOrAddComponent<UIDragCamera>(target.gameObject).draggableCamera = m_draggableCamera;
        Collider[] colliders = target.GetComponentsInChildren<Collider>(true);
        for (int i = 0; i < colliders.Length; i++)
        {
            TortaDorTools.GetOrAddComponent<UIDragCamera>(colliders[i].gameObject).draggableCamera = m_draggableCamera;
        }
        if (m_noClickWhileDrag)
        {
            UIButtonMessage msg = target.GetComponentInChildren<UIButtonMessage>();
            if (msg != null)
            {
                msg.mTweenScaleOpen = false;
            }
        }
    }

    /// <summary>
    /// Names the child of each item that takes the drag (instead of the item itself).
    /// </summary>
    public void SetItemRefenceTrans(string name)
    {
        m_itemRefenceName = name;
    }

    public void ResetCameraPos()
    {
        if (m_draggableGBTrans == null)
        {
            return;
        }
        StopScroll();
        m_draggableGBTrans.localPosition = m_cameraStartPos;
    }

    public void StopScroll()
    {
        SpringPosition spring = m_draggableGBTrans.GetComponent<SpringPosition>();
        if (spring != null)
        {
            spring.enabled = false;
        }
    }

    /// <summary>
    /// Moves the view to a fraction (0 start, 1 end) of its scroll range.
    /// </summary>
    public void SetCameraPosValue(float value = 0f)
    {
        value = Mathf.Clamp01(value);
        Vector3 pos = m_cameraStartPos;
        if (m_direction == ScrollViewDirection.SVD_Vertical)
        {
            float range = Mathf.Max(0f, m_maxRect.height - m_rootBoxSize.y);
            pos.y -= range * value;
        }
        else
        {
            float range = Mathf.Max(0f, m_maxRect.width - m_rootBoxSize.x);
            pos.x += range * value;
        }
        StopScroll();
        m_draggableGBTrans.localPosition = pos;
    }

    /// <summary>
    /// Brings item into view (at the start of the box when the content allows).
    /// </summary>
    public void JumpTo(GameObject item, bool immediately = true)
    {
        if (item == null)
        {
            return;
        }
        Vector3 itemPos = m_itemParentTrans.InverseTransformPoint(item.transform.position);
        Vector3 pos = m_cameraStartPos;
        if (m_direction == ScrollViewDirection.SVD_Vertical)
        {
            float range = Mathf.Max(0f, m_maxRect.height - m_rootBoxSize.y);
            float top = m_boxCenter.y + m_rootBoxSize.y / 2f;
            pos.y -= Mathf.Clamp(top - itemPos.y - m_constructList[0].m_scale.y / 2f, 0f, range);
        }
        else
        {
            float range = Mathf.Max(0f, m_maxRect.width - m_rootBoxSize.x);
            float left = m_boxCenter.x - m_rootBoxSize.x / 2f;
            pos.x += Mathf.Clamp(itemPos.x - left - m_constructList[0].m_scale.x / 2f, 0f, range);
        }
        StopScroll();
        m_draggableGBTrans.localPosition = pos;
        TortaDorDraggableCamera jumper = m_draggableCamera as TortaDorDraggableCamera;
        if (jumper != null)
        {
            jumper.m_jumps++;
        }
        RestOn(item);
    }

    /// <summary>
    /// Makes the box show row x column cells of the first item template, and gives the view the
    /// draggable camera of such a numbered row (TortaDorDraggableCamraNumRow), whose touch the
    /// window can switch off.
    /// </summary>
    public void InitCameraRowAndColumn(int row, int column)
    {
        m_viewRows = row;
        m_viewColumns = column;
        if (m_constructList.Count > 0 && m_viewRows > 0 && m_viewColumns > 0)
        {
            Vector2 cell = m_constructList[0].m_scale;
            m_rootBoxSize = new Vector2(cell.x * m_viewColumns, cell.y * m_viewRows);
            FitCameraToBox();
        }
        TortaDorDraggableCamraNumRow numRow = m_draggableCamera as TortaDorDraggableCamraNumRow;
        if (numRow == null)
        {
            GameObject camGB = m_draggableGBTrans.gameObject;
            numRow = camGB.AddComponent<TortaDorDraggableCamraNumRow>();
            numRow.rootForBounds = m_draggableCamera.rootForBounds;
            numRow.scale = m_draggableCamera.scale;
            Object.Destroy(m_draggableCamera);
            m_draggableCamera = numRow;
            ListenToJumps();
            camGB.GetComponent<UIDragCamera>().draggableCamera = numRow;
        }
    }

    public void ResetCmaeraRect()
    {
        if (m_camera != null)
        {
            m_camera.rect = m_cameraRect;
            m_camera.orthographicSize = m_cameraRect.height;
        }
    }

    public void UpdateProgressBar()
    {
        if (m_barTrans == null)
        {
            return;
        }
        UIScrollBar bar = m_barTrans.GetComponent<UIScrollBar>();
        if (bar == null)
        {
            return;
        }
        float range = m_direction == ScrollViewDirection.SVD_Vertical
            ? Mathf.Max(0f, m_maxRect.height - m_rootBoxSize.y)
            : Mathf.Max(0f, m_maxRect.width - m_rootBoxSize.x);
        Vector3 moved = m_draggableGBTrans.localPosition - m_cameraStartPos;
        float done = m_direction == ScrollViewDirection.SVD_Vertical ? -moved.y : moved.x;
        bar.value = range > 0f ? Mathf.Clamp01(done / range) : 0f;
    }

    /// <summary>
    /// Where the first cell of each template sits (by template index); a window may move them.
    /// </summary>
    public List<Vector3> getItemStartPos()
    {
        return m_itemStartPos;
    }

    public Rect GetMaxRect()
    {
        return m_maxRect;
    }

    public Vector2 GetRootBoxSize()
    {
        return m_rootBoxSize;
    }

    public int Count
    {
        get { return m_usedItems.Count; }
    }

    public void LateUpdate()
    {
        UpdateProgressBar();
    }

    #endregion

    private static void SetActive(Transform trans, bool active)
    {
        if (trans != null && trans.gameObject.activeSelf != active)
        {
            NGUITools.SetActive(trans.gameObject, active);
        }
    }
}
