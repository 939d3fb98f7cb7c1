using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The window manager. It lives on the UI root object: every window is a WindowRoot loaded through
/// ResourceMgr under the name of its TortaDorWindowEnum (or its Lua window name), parented under the
/// UI root and drawn by its own UI camera under the camera root. Windows are keyed by CWindow (kind
/// plus Lua name). It keeps the order windows opened in (the top one is the current window), the
/// free camera layers and depths, and the list of windows to reopen when the player returns to a
/// scene (RecoveryWindow).
/// </summary>
public class TortaDorWindowMgr : MonoBehaviour
{
    /// <summary>
    /// What a free layer is asked for (getUnusedLayer's type).
    /// </summary>
    public enum WindowType
    {
        ET_Window = 0,
        ET_SceneWindow = 1,
        ET_ScrollWindow = 2,
        ET_ModelWindow = 3,
    }

    /// <summary>
    /// Camera depth bands of the window cameras. Windows that ask for no depth (-1) stack from
    /// WINDOW_NORMAL upwards, each above the last opened one.
    /// </summary>
    public enum WindowCamDepth
    {
        WINDOW_BOTTOM = 0,
        WINDOW_NORMAL = 10,
        WINDOW_TOP = 1000,
    }

    /// <summary>
    /// The UI camera of one window: its object, Camera, UICamera, depth and render layer.
    /// </summary>
    public class UICameraStruct
    {
        public Transform m_trans;
        public Camera m_camera;
        public UICamera m_uicamera;
        public int m_depth;
        public int m_layer;
    }

    /// <summary>
    /// How a window kind is loaded (InitWindowDic) and, once loaded, its instance.
    /// </summary>
    private class WindowInfo
    {
        public CWindow m_key;
        public RessType m_ressType = RessType.RT_Window;
        public RessStorgeType m_storgeType = RessStorgeType.RST_Never;
        public WindowRoot m_root;
    }

    /// <summary>
    /// A window to open again by RecoveryWindow.
    /// </summary>
    private class OpenedWindow
    {
        public CWindow m_key;
        public int m_state;
        public int m_argc1;
        public RessType m_ressType;
    }

    public const int UI_SCREEN_HEIGHT = 640;
    private const int FIRST_FREE_LAYER = 8;
    private const int LAST_FREE_LAYER = 31;
    private const int DEPTH_STEP = 2;

    private static TortaDorWindowMgr ms_instance;

    /// <summary>
    /// The manager of the UI root. Created with its root the first time it is asked for, when no
    /// UI root carries one yet; the root and its windows outlive scene loads.
    /// </summary>
    public static TortaDorWindowMgr Instance
    {
        get
        {
            if (ms_instance == null)
            {
                GameObject root = new GameObject("UI Root");
                DontDestroyOnLoad(root);
                ms_instance = root.AddComponent<TortaDorWindowMgr>();
                ms_instance.InitWinMgr();
            }
            return ms_instance;
        }
    }

    public Transform m_uiRootTrans;
    public Transform m_cameraRootTrans;
    public bool m_hasInitWinMgrDone = false;
    public bool m_isRecovering = false;
    public bool m_returnToMainCity = false;

    /// <summary>
    /// Told of every window that opens or closes (kind, open, state).
    /// </summary>
    public Action<TortaDorWindowEnum, bool, int> WindowStateListener;

    private Dictionary<CWindow, WindowInfo> m_windowDic = new Dictionary<CWindow, WindowInfo>();
    private List<WindowRoot> m_openedWindowList = new List<WindowRoot>();
    // Open windows whose cameras are off because a window above hides those below it, and
    // those whose UI cameras are off because a modal window is above them.
    private List<WindowRoot> m_hiddenWindowList = new List<WindowRoot>();
    private List<WindowRoot> m_blockedWindowList = new List<WindowRoot>();
    private List<OpenedWindow> m_recoveryList = new List<OpenedWindow>();
    // Windows closed while m_isRecovering was set (the draws close the city's windows under them),
    // opened again once no open window hides those below it.
    private List<OpenedWindow> m_coveredList = new List<OpenedWindow>();
    private Dictionary<CWindow, Action> m_openWinFunctionDic = new Dictionary<CWindow, Action>();
    private Dictionary<int, Transform> m_usedLayerDic = new Dictionary<int, Transform>();
    private Dictionary<int, GameObject> m_layerCameraDic = new Dictionary<int, GameObject>();
    private List<string> m_logList = new List<string>();

    void Awake()
    {
        if (ms_instance == null)
        {
            ms_instance = this;
        }
        if (ms_instance == this)
        {
            InitWinMgr();
        }
    }

    void OnDestroy()
    {
        if (ms_instance == this)
        {
            ms_instance = null;
        }
    }

    private void InitWinMgr()
    {
        if (m_hasInitWinMgrDone)
        {
            return;
        }
        m_uiRootTrans = transform;
        GameObject cameraRoot = new GameObject("CameraRoot");
        m_cameraRootTrans = cameraRoot.transform;
        m_cameraRootTrans.parent = m_uiRootTrans;
        m_cameraRootTrans.localPosition = Vector3.zero;
        m_cameraRootTrans.localScale = Vector3.one;
        m_hasInitWinMgrDone = true;
    }

    #region window table

    /// <summary>
    /// The key of a window: its kind and Lua name, the kind's name standing for an empty one.
    /// </summary>
    private static CWindow KeyOf(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        return new CWindow(windowEnum, string.IsNullOrEmpty(luaWindowName) ? windowEnum.ToString() : luaWindowName);
    }

    private WindowInfo GetInfo(TortaDorWindowEnum windowEnum, string luaWindowName, bool create)
    {
        CWindow key = KeyOf(windowEnum, luaWindowName);
        WindowInfo info;
        if (!m_windowDic.TryGetValue(key, out info) && create)
        {
            info = new WindowInfo();
            info.m_key = key;
            m_windowDic.Add(key, info);
        }
        return info;
    }

    /// <summary>
    /// Records how a window kind is loaded and kept. Returns false when it was recorded already.
    /// </summary>
    public bool InitWindowDic(TortaDorWindowEnum windowEnum, RessType ressType, RessStorgeType ressStorgeType, string luaWindowName = "")
    {
        bool isNew = GetInfo(windowEnum, luaWindowName, false) == null;
        WindowInfo info = GetInfo(windowEnum, luaWindowName, true);
        info.m_ressType = ressType;
        info.m_storgeType = ressStorgeType;
        return isNew;
    }

    /// <summary>
    /// Loads the window's object and readies its WindowRoot (its widgets made, InitDic); null when
    /// the loader has no such object or the object carries no window.
    /// </summary>
    private WindowRoot LoadWindow(WindowInfo info)
    {
        string ressName = info.m_key.m_windowName;
        GameObject gb = ResourceMgr.GetInstantiateAsset(info.m_ressType, ressName, info.m_storgeType, false, null) as GameObject;
        if (gb == null)
        {
            Log(TortaDorString.LinkString("window not found: ", info.m_ressType, " ", ressName));
            return null;
        }
        WindowRoot root = gb.GetComponent<WindowRoot>();
        if (root == null)
        {
            if (info.m_key.m_windowEnum == TortaDorWindowEnum.luaWindow)
            {
                root = gb.AddComponent<WindowBaseLua>();
            }
            else
            {
                Log(TortaDorString.LinkString("window without WindowRoot: ", ressName));
                return null;
            }
        }
        gb.name = ressName;
        Transform trans = gb.transform;
        trans.parent = m_uiRootTrans;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        root.m_currentWindowEnum = info.m_key.m_windowEnum;
        root.m_luaWindowName = info.m_key.m_windowName == info.m_key.m_windowEnum.ToString() && info.m_key.m_windowEnum != TortaDorWindowEnum.luaWindow ? "" : info.m_key.m_windowName;
        root.m_ressType = info.m_ressType;
        root.m_ressStorgeType = info.m_storgeType;
        root.m_currentTrans = trans;
        info.m_root = root;
        // The window makes its widgets as it is loaded (WindowRoot.InitDic; windows such as HandleRTPvpWindow
        // register their event handlers there).
        root.InitDic();
        return root;
    }

    #endregion

    #region open / close

    public void SetWindowStatus(TortaDorWindowEnum windowEnum, bool open = true, int state = 0, string luaWindowName = "", Action cb = null)
    {
        WindowInfo info = GetInfo(windowEnum, luaWindowName, false);
        RessType ressType = info != null ? info.m_ressType : RessType.RT_Window;
        SetWindowStatus(windowEnum, ressType, open, state, luaWindowName, cb);
    }

    /// <summary>
    /// Opens (loading it first if needed) or closes a window; cbIndex is the state the window is
    /// opened (or closed) with. cb runs once the window has opened.
    /// </summary>
    public void SetWindowStatus(TortaDorWindowEnum windowEnum, RessType ressType, bool open = true, int cbIndex = 0, string luaWindowName = "", Action cb = null)
    {
        int state = cbIndex;
        if (luaWindowName == null)
        {
            luaWindowName = "";
        }
        WindowInfo info = GetInfo(windowEnum, luaWindowName, open);
        if (!open)
        {
            if (info != null && info.m_root != null && info.m_root.m_open)
            {
                info.m_root.InitWindow(false, state);
            }
            return;
        }
        if (info.m_root == null)
        {
            info.m_ressType = ressType;
            if (LoadWindow(info) == null)
            {
                return;
            }
        }
        WindowRoot root = info.m_root;
        root.InitWindow(true, state);
        Action openFunc;
        if (m_isRecovering && m_openWinFunctionDic.TryGetValue(info.m_key, out openFunc) && openFunc != null)
        {
            openFunc();
        }
        if (cb != null)
        {
            cb();
        }
    }

    public void SetWindowStatusForLua(TortaDorWindowEnum windowEnum, RessType ressType, bool open = true, int state = 0, string luaWindowName = "")
    {
        SetWindowStatus(windowEnum, ressType, open, state, luaWindowName, null);
    }

    /// <summary>
    /// Called by WindowRoot.InitWindow when a window opens: it becomes the current window, and
    /// OpenNewWin tells the listeners its kind and Lua name.
    /// </summary>
    public void OnWindowOpen(WindowRoot root, int state)
    {
        m_openedWindowList.Remove(root);
        m_openedWindowList.Add(root);
        RefreshHiddenWindows();
        if (WindowStateListener != null)
        {
            WindowStateListener(root.m_currentWindowEnum, true, state);
        }
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddEventNow(EEventType.OpenNewWin, root.m_currentWindowEnum, root.m_luaWindowName);
        }
    }

    /// <summary>
    /// Called by WindowRoot.InitWindow when a window closes: the window under it gets the focus
    /// back, and a window kept only while shown (RST_Never) is released. One closed while
    /// m_isRecovering is set is kept to be opened again (m_coveredList).
    /// </summary>
    public void OnWindowClose(WindowRoot root, int state)
    {
        bool wasTop = m_openedWindowList.Count > 0 && m_openedWindowList[m_openedWindowList.Count - 1] == root;
        m_openedWindowList.Remove(root);
        if (m_isRecovering)
        {
            // Kept under the key it was opened by (the city's window takes its Lua part's name).
            foreach (WindowInfo info in m_windowDic.Values)
            {
                if (info.m_root == root)
                {
                    m_coveredList.Add(new OpenedWindow { m_key = info.m_key, m_state = root.m_state, m_argc1 = root.m_argc1, m_ressType = info.m_ressType });
                }
            }
        }
        // Before the close is told, so that its listeners find the reopened windows.
        else if (m_coveredList.Count > 0 && !m_openedWindowList.Exists(w => w != null && w.m_open && w.m_hideBelow))
        {
            Reopen(m_coveredList);
        }
        RefreshHiddenWindows();
        if (WindowStateListener != null)
        {
            WindowStateListener(root.m_currentWindowEnum, false, state);
        }
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddEventNow(EEventType.CloseWin, root.m_currentWindowEnum, root.m_luaWindowName);
        }
        if (wasTop)
        {
            WindowRoot top = GetCurWindowRoot();
            if (top != null)
            {
                top.FocusWindow();
            }
        }
        if (root.m_ressStorgeType == RessStorgeType.RST_Never && !m_isRecovering)
        {
            // Released on the next frame, once the window's own closing code has run; a window
            // opened again meanwhile, or closed to be opened again (m_isRecovering), is kept.
            StartCoroutine(CloseWindowDelay(root));
        }
        PopupWindowManager.getinstance().OnWindowClose(root.m_currentWindowEnum);
    }

    private IEnumerator CloseWindowDelay(WindowRoot root)
    {
        yield return null;
        if (root != null && !root.m_open)
        {
            root.CloseWindowDelayProcess();
        }
    }

    public bool CheckWindowOpen(TortaDorWindowEnum windowEnum, string luaWindowName = "")
    {
        WindowInfo info = GetInfo(windowEnum, luaWindowName, false);
        return info != null && info.m_root != null && info.m_root.m_open;
    }

    public WindowRoot GetWindowRoot(TortaDorWindowEnum windowEnum, string luaWindowName = "")
    {
        WindowInfo info = GetInfo(windowEnum, luaWindowName, false);
        if (info == null || info.m_root == null)
        {
            return null;
        }
        return info.m_root;
    }

    /// <summary>
    /// Forgets a window's instance (its object is destroyed by the caller or by the release).
    /// </summary>
    public void RemoveWindow(TortaDorWindowEnum windowEnum, string luaWindowName = "")
    {
        WindowInfo info = GetInfo(windowEnum, luaWindowName, false);
        if (info != null)
        {
            if (info.m_root != null)
            {
                m_openedWindowList.Remove(info.m_root);
                ReleaseLayers(info.m_root.transform);
            }
            info.m_root = null;
        }
    }

    /// <summary>
    /// The current (topmost open) window; the always-shown chat and message windows and the mini map
    /// (drawn into the scene window's map) lie over the scene's window (the capital opens them after
    /// it) but never take the focus.
    /// </summary>
    public WindowRoot GetCurWindowRoot()
    {
        for (int i = m_openedWindowList.Count - 1; i >= 0; i--)
        {
            WindowRoot root = m_openedWindowList[i];
            if (root == null)
            {
                m_openedWindowList.RemoveAt(i);
                continue;
            }
            if (root.m_open && !IsOverlayWindow(root))
            {
                return root;
            }
        }
        return null;
    }

    /// <summary>
    /// The topmost open window whose kind is none of ignore.
    /// </summary>
    public WindowRoot GetCurWindowRoot(params TortaDorWindowEnum[] ignore)
    {
        for (int i = m_openedWindowList.Count - 1; i >= 0; i--)
        {
            WindowRoot root = m_openedWindowList[i];
            if (root == null || !root.m_open)
            {
                continue;
            }
            if (ignore != null && System.Array.IndexOf(ignore, root.m_currentWindowEnum) >= 0)
            {
                continue;
            }
            return root;
        }
        return null;
    }

    /// <summary>
    /// The current window, telling whether the main Lua window is open and whether no other window
    /// is open above it.
    /// </summary>
    public WindowRoot GetCurWindowRoot(ref bool mainWinOpen, ref bool onlyMainOpen)
    {
        mainWinOpen = CheckWindowOpen(TortaDorWindowEnum.luaWindow, "main_ui_window");
        WindowRoot cur = GetCurWindowRoot();
        onlyMainOpen = mainWinOpen && cur != null && cur.m_currentWindowEnum == TortaDorWindowEnum.luaWindow && cur.m_luaWindowName == "main_ui_window";
        return cur;
    }

    /// <summary>
    /// The index-th open window from the top that takes input (one with a UI camera).
    /// </summary>
    public WindowRoot GetCurWindowForInputController(int index)
    {
        int n = 0;
        for (int i = m_openedWindowList.Count - 1; i >= 0; i--)
        {
            WindowRoot root = m_openedWindowList[i];
            if (root == null || !root.m_open || root.m_cameraStruct == null)
            {
                continue;
            }
            if (n == index)
            {
                return root;
            }
            n++;
        }
        return null;
    }

    public bool CheckCurrWindowRoot(string windowName)
    {
        WindowRoot cur = GetCurWindowRoot();
        if (cur == null)
        {
            return false;
        }
        return cur.m_currentWindowEnum.ToString() == windowName || cur.m_luaWindowName == windowName;
    }

    public int GetOpenedWindowNum()
    {
        int openedCount = 0;
        for (int i = 0; i < m_openedWindowList.Count; i++)
        {
            if (m_openedWindowList[i] != null && m_openedWindowList[i].m_open)
            {
                openedCount++;
            }
        }
        return openedCount;
    }

    /// <summary>
    /// Closes every open window but the city's scene window, the main Lua window, the always-shown
    /// chat and message windows and the mini map, so the player is back at the main city view.
    /// </summary>
    public void ReturnToMainCity()
    {
        m_returnToMainCity = true;
        List<WindowRoot> opened = new List<WindowRoot>(m_openedWindowList);
        for (int i = opened.Count - 1; i >= 0; i--)
        {
            WindowRoot root = opened[i];
            if (root == null || !root.m_open || IsMainCityWindow(root))
            {
                continue;
            }
            root.InitWindow(false, WindowRoot.CLOSE_STATE);
        }
        m_recoveryList.Clear();
        m_returnToMainCity = false;
    }

    private static bool IsMainCityWindow(WindowRoot root)
    {
        switch (root.m_currentWindowEnum)
        {
            case TortaDorWindowEnum.luaWindow:
                return root.m_luaWindowName == "main_ui_window";
            case TortaDorWindowEnum.juxianzhuang_ui_window:
                return true;
        }
        return IsOverlayWindow(root);
    }

    /// <summary>
    /// The always-shown chat and message windows and the mini map: they lie over the scene's window but
    /// never take the focus, and they stay when the player returns to the main city.
    /// </summary>
    private static bool IsOverlayWindow(WindowRoot root)
    {
        switch (root.m_currentWindowEnum)
        {
            case TortaDorWindowEnum.main_chat_ui_window:
            case TortaDorWindowEnum.message_ui_window:
            case TortaDorWindowEnum.msgeverywhere_ui_window:
            case TortaDorWindowEnum.country_map_render_texture_ui_window:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Closes every open window (as before a scene change; LoadingState calls it as the state left
    /// leaves) but those kept always (the loading window), remembering the function windows
    /// (RT_Window) to reopen, unless ClearOpenedWindow took them off first; a scene's own windows
    /// (fight windows, the scene window, the mini map) are opened by the scene again. Within a scene
    /// (the role fallen in an area, a summon in the same scene) the scene window and the always-shown
    /// windows stay: nothing opens them again there.
    /// </summary>
    public void CloseOpenedWindow(bool sceneLeaves = false)
    {
        foreach (OpenedWindow covered in m_coveredList)
        {
            WindowRoot kept = GetWindowRoot(covered.m_key.m_windowEnum, covered.m_key.m_windowName);
            if (kept != null && !kept.m_open && kept.m_ressStorgeType == RessStorgeType.RST_Never)
            {
                kept.ReleaseWindow();
            }
        }
        m_coveredList.Clear();
        List<WindowRoot> opened = new List<WindowRoot>(m_openedWindowList);
        for (int i = opened.Count - 1; i >= 0; i--)
        {
            WindowRoot root = opened[i];
            if (root == null || !root.m_open || root.m_ressStorgeType == RessStorgeType.RST_Always
                || (!sceneLeaves && IsMainCityWindow(root)))
            {
                continue;
            }
            if (!IsMainCityWindow(root) && root.m_needRecovery && root.m_ressType == RessType.RT_Window)
            {
                InsertOpenWindow(root.m_currentWindowEnum, root.m_state, root.m_luaWindowName, false, root.m_ressType);
                m_recoveryList[m_recoveryList.Count - 1].m_argc1 = root.m_argc1;
            }
            root.m_needRecovery = true;
            root.InitWindow(false, WindowRoot.CLOSE_STATE);
        }
    }

    /// <summary>
    /// Adds a window to reopen on the next RecoveryWindow; first puts it before the others.
    /// </summary>
    public void InsertOpenWindow(TortaDorWindowEnum windowEnum, int state, string luaWindowName, bool first, RessType ressType)
    {
        CWindow key = KeyOf(windowEnum, luaWindowName);
        for (int i = 0; i < m_recoveryList.Count; i++)
        {
            if (m_recoveryList[i].m_key.Equals(key))
            {
                m_recoveryList.RemoveAt(i);
                break;
            }
        }
        OpenedWindow opened = new OpenedWindow();
        opened.m_key = key;
        opened.m_state = state;
        opened.m_ressType = ressType;
        if (first)
        {
            m_recoveryList.Insert(0, opened);
        }
        else
        {
            m_recoveryList.Add(opened);
        }
    }

    /// <summary>
    /// Takes a window kind off the windows to reopen: remembered already, or open still (not
    /// remembered when CloseOpenedWindow closes it).
    /// </summary>
    public void ClearOpenedWindow(TortaDorWindowEnum windowEnum)
    {
        m_recoveryList.RemoveAll(w => w.m_key.m_windowEnum == windowEnum);
        for (int i = 0; i < m_openedWindowList.Count; i++)
        {
            if (m_openedWindowList[i] != null && m_openedWindowList[i].m_currentWindowEnum == windowEnum)
            {
                m_openedWindowList[i].m_needRecovery = false;
            }
        }
    }

    public void ClearOpenedWindowList()
    {
        m_recoveryList.Clear();
    }

    /// <summary>
    /// Drops the windows of the guild territory from the list to reopen.
    /// </summary>
    public void ClearGuildTerritoryWindow()
    {
        m_recoveryList.RemoveAll(w => w.m_key.m_windowEnum.ToString().StartsWith("guild", StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Sets how a window is reopened by RecoveryWindow (instead of opening it directly).
    /// </summary>
    public void AddOpenWinFunction(TortaDorWindowEnum windowEnum, string luaWindowName, Action func)
    {
        m_openWinFunctionDic[KeyOf(windowEnum, luaWindowName)] = func;
    }

    /// <summary>
    /// Reopens the windows remembered by CloseOpenedWindow and InsertOpenWindow, in order.
    /// </summary>
    public void RecoveryWindow()
    {
        Reopen(m_recoveryList);
    }

    /// <summary>
    /// Opens the windows of from again, in order, with m_isRecovering set; from is emptied first.
    /// </summary>
    private void Reopen(List<OpenedWindow> from)
    {
        List<OpenedWindow> list = new List<OpenedWindow>(from);
        from.Clear();
        bool recovering = m_isRecovering;
        m_isRecovering = true;
        for (int i = 0; i < list.Count; i++)
        {
            OpenedWindow opened = list[i];
            Action func;
            if (m_openWinFunctionDic.TryGetValue(opened.m_key, out func) && func != null)
            {
                func();
                continue;
            }
            string lua = opened.m_key.m_windowEnum == TortaDorWindowEnum.luaWindow ? opened.m_key.m_windowName : "";
            if (opened.m_key.m_windowName != opened.m_key.m_windowEnum.ToString())
            {
                lua = opened.m_key.m_windowName;
            }
            WindowRoot.s_argc1 = opened.m_argc1;
            SetWindowStatus(opened.m_key.m_windowEnum, opened.m_ressType, true, opened.m_state, lua, null);
        }
        m_isRecovering = recovering;
    }

    /// <summary>
    /// Loads the plot window ahead of its first talk, closed (opening it needs a talk to show), so
    /// that its object can be set up; an open one is put on top.
    /// </summary>
    public void OpenPlotWindow()
    {
        WindowInfo info = GetInfo(TortaDorWindowEnum.plot_ui_window, "", true);
        if (info.m_root == null)
        {
            info.m_ressType = RessType.RT_FightWindow;
            if (LoadWindow(info) != null)
            {
                info.m_root.gameObject.SetActive(false);
            }
        }
        WindowRoot plot = GetWindowRoot(TortaDorWindowEnum.plot_ui_window);
        if (plot != null && plot.m_open)
        {
            m_openedWindowList.Remove(plot);
            m_openedWindowList.Add(plot);
        }
    }

    /// <summary>
    /// Releases the update window, which is not needed after the update ran.
    /// </summary>
    public void DestoryUpdateUI()
    {
        WindowRoot root = GetWindowRoot(TortaDorWindowEnum.update_ui_window);
        if (root != null)
        {
            if (root.m_open)
            {
                root.InitWindow(false, WindowRoot.CLOSE_STATE);
            }
            root = GetWindowRoot(TortaDorWindowEnum.update_ui_window);
            if (root != null)
            {
                root.ReleaseWindow();
            }
        }
    }

    #endregion

    #region cameras, layers and depths

    /// <summary>
    /// Gives a render layer nobody uses, owned by winTrans until RevertUnusedLayer (or the
    /// window's release); -1 when none is left. A camera, when given, is made to draw that layer.
    /// </summary>
    public int getUnusedLayer(int type, Transform winTrans, Camera camera = null)
    {
        for (int layer = FIRST_FREE_LAYER; layer <= LAST_FREE_LAYER; layer++)
        {
            if (!m_usedLayerDic.ContainsKey(layer))
            {
                m_usedLayerDic.Add(layer, winTrans);
                if (camera != null)
                {
                    camera.cullingMask = 1 << layer;
                }
                return layer;
            }
        }
        return -1;
    }

    public int getUnusedLayer(WindowType type, Transform winTrans, Camera camera = null)
    {
        return getUnusedLayer((int)type, winTrans, camera);
    }

    public int getUnusedLayer(GameLayerEnum type, Transform winTrans, Camera camera = null)
    {
        return getUnusedLayer((int)type, winTrans, camera);
    }

    public void RevertUnusedLayer(int layer)
    {
        m_usedLayerDic.Remove(layer);
    }

    /// <summary>
    /// Destroys the camera made for a layer and frees the layer.
    /// </summary>
    public void RemoveCamera(int layer)
    {
        GameObject cam;
        if (m_layerCameraDic.TryGetValue(layer, out cam))
        {
            m_layerCameraDic.Remove(layer);
            if (cam != null)
            {
                Destroy(cam);
            }
        }
        RevertUnusedLayer(layer);
    }

    private void ReleaseLayers(Transform winTrans)
    {
        List<int> layers = new List<int>();
        foreach (KeyValuePair<int, Transform> pair in m_usedLayerDic)
        {
            if (pair.Value == winTrans)
            {
                layers.Add(pair.Key);
            }
        }
        for (int i = 0; i < layers.Count; i++)
        {
            RemoveCamera(layers[i]);
        }
    }

    /// <summary>
    /// Makes the UI camera of a window: a camera under the camera root drawing only the window's
    /// own layer, at the given depth, or above every open window when depth is -1.
    /// </summary>
    public UICameraStruct CreateWindowCamera(WindowRoot root, int depth)
    {
        int layer = getUnusedLayer(WindowType.ET_Window, root.transform);
        if (layer < 0)
        {
            layer = root.gameObject.layer;
        }
        GameObject camGB = new GameObject(TortaDorString.LinkString(root.name, "_camera"));
        Transform camTrans = camGB.transform;
        camTrans.parent = m_cameraRootTrans;
        camTrans.localPosition = Vector3.zero;
        camTrans.localScale = Vector3.one;
        camGB.layer = layer;
        Camera camera = camGB.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 1f;
        camera.clearFlags = CameraClearFlags.Depth;
        camera.cullingMask = 1 << layer;
        UICamera uicamera = camGB.AddComponent<UICamera>();
        uicamera.eventReceiverMask = 1 << layer;
        m_layerCameraDic[layer] = camGB;

        UICameraStruct cameraStruct = new UICameraStruct();
        cameraStruct.m_trans = camTrans;
        cameraStruct.m_camera = camera;
        cameraStruct.m_uicamera = uicamera;
        cameraStruct.m_layer = layer;
        SetCameraDepth(cameraStruct, depth < 0 ? GetTopDepth(root) + DEPTH_STEP : depth);
        TortaDorTools.SetLayerRecursive(root.transform, layer);
        return cameraStruct;
    }

    /// <summary>
    /// The open windows under an open window that hides those below it (InitCamera's hideBelow),
    /// i.e. whose cameras draw below its camera, are not drawn: their cameras are off. Those under
    /// an open modal window (isModal) take no input: their UI cameras are off. A window gets its
    /// cameras back once no such window is above it.
    /// </summary>
    private void RefreshHiddenWindows()
    {
        List<WindowRoot> hide = new List<WindowRoot>();
        List<WindowRoot> block = new List<WindowRoot>();
        for (int i = 0; i < m_openedWindowList.Count; i++)
        {
            WindowRoot root = m_openedWindowList[i];
            if (root == null || !root.m_open || root.m_cameraStruct == null)
            {
                continue;
            }
            for (int j = 0; j < m_openedWindowList.Count; j++)
            {
                WindowRoot above = m_openedWindowList[j];
                if (above == null || above == root || !above.m_open || above.m_cameraStruct == null
                    || above.m_cameraStruct.m_depth <= root.m_cameraStruct.m_depth)
                {
                    continue;
                }
                if (above.m_hideBelow && !hide.Contains(root))
                {
                    hide.Add(root);
                }
                if (above.m_isModal && !block.Contains(root))
                {
                    block.Add(root);
                }
            }
        }
        SwitchCameras(m_hiddenWindowList, hide, false);
        SwitchCameras(m_blockedWindowList, block, true);
    }

    /// <summary>
    /// Turns off the camera (or only the UI camera, uiOnly) of the windows in off that are not in
    /// switchedOff yet, and back on for those in switchedOff no longer in off. A camera already
    /// off (its window keeps it off itself) is left to its window.
    /// </summary>
    private static void SwitchCameras(List<WindowRoot> switchedOff, List<WindowRoot> off, bool uiOnly)
    {
        for (int i = switchedOff.Count - 1; i >= 0; i--)
        {
            WindowRoot root = switchedOff[i];
            if (root != null && off.Contains(root))
            {
                continue;
            }
            switchedOff.RemoveAt(i);
            SetCameraOn(root, uiOnly, true);
        }
        for (int i = 0; i < off.Count; i++)
        {
            WindowRoot root = off[i];
            if (!switchedOff.Contains(root) && SetCameraOn(root, uiOnly, false))
            {
                switchedOff.Add(root);
            }
        }
    }

    private static bool SetCameraOn(WindowRoot root, bool uiOnly, bool on)
    {
        if (root == null || root.m_cameraStruct == null)
        {
            return false;
        }
        Behaviour camera = uiOnly ? root.m_cameraStruct.m_uicamera : root.m_cameraStruct.m_camera;
        if (camera == null || (!on && !camera.enabled))
        {
            return false;
        }
        camera.enabled = on;
        return true;
    }

    public void SetCameraDepth(UICameraStruct cameraStruct, int depth)
    {
        cameraStruct.m_depth = depth;
        cameraStruct.m_camera.depth = depth;
    }

    /// <summary>
    /// The highest depth among the open windows' cameras below the top band.
    /// </summary>
    private int GetTopDepth(WindowRoot except)
    {
        int depth = (int)WindowCamDepth.WINDOW_NORMAL;
        for (int i = 0; i < m_openedWindowList.Count; i++)
        {
            WindowRoot root = m_openedWindowList[i];
            if (root == null || root == except || root.m_cameraStruct == null)
            {
                continue;
            }
            int d = root.m_cameraStruct.m_depth;
            if (d > depth && d < (int)WindowCamDepth.WINDOW_TOP)
            {
                depth = d;
            }
        }
        return depth;
    }

    public int GetScreenHeight()
    {
        return UI_SCREEN_HEIGHT;
    }

    /// <summary>
    /// The UI width for the UI height of 640 at the screen's aspect.
    /// </summary>
    public int GetScreenWidth()
    {
        if (Screen.height <= 0)
        {
            return UI_SCREEN_HEIGHT * 16 / 9;
        }
        return Mathf.RoundToInt(Screen.width * 1f / Screen.height * UI_SCREEN_HEIGHT);
    }

    #endregion

    #region log

    public void Log(string msg)
    {
        m_logList.Add(msg);
        Debug.Log(msg);
    }

    public void ClearLog()
    {
        m_logList.Clear();
    }

    #endregion
}
