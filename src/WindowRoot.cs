using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using tortador;

/// <summary>
/// Base of every window. The window manager loads the window's object, sets its kind
/// (m_currentWindowEnum, m_luaWindowName) and calls InitWindow(open, state): the first opening runs
/// CreateWindow once, every opening shows the object and makes it the current window, and a closing
/// (InitWindow(false, ...)) hides it, drops its event handlers (ClearEventHandler) and, for a window
/// not kept (RST_Never), releases it (CloseWindowDelayProcess: ClearMemory, then the object is
/// destroyed). A window sets up its own UI camera with InitCamera before calling base.InitWindow.
/// Clicks reach HandleWidgetClick through the buttons' UIButtonMessage. While open, UpdatePerSecond
/// runs once a second and OnFucus runs when the window becomes the current one again.
/// The static helpers fill widgets (labels, sprites, quality frames) and are shared by the systems.
/// </summary>
public class WindowRoot : TortaDorMonoBehaviour
{
    /// <summary>
    /// State passed to InitWindow(false, ...) when the manager itself closes a window.
    /// </summary>
    public const int CLOSE_STATE = -1;

    public const int NEQUIP_HP = 1014;
    public const int NEQUIP_ATTACK = 1016;
    public const int NEQUIP_DEFENSE = 1018;
    public const int NEQUIP_MAGIC_DEFENSE = 1019;
    public const int NEQUIP_HIT = 1020;
    public const int NEQUIP_DODGE = 1015;
    public const int NEQUIP_CRIT = 1021;

    public const int AVATAR_HP = 0;
    public const int AVATAR_ATTACK = 1;
    public const int AVATAR_DEFENSE = 2;
    public const int AVATAR_MAGIC_DEFENSE = 3;
    public const int AVATAR_HIT = 4;
    public const int AVATAR_DODGE = 5;
    public const int AVATAR_CRIT = 6;

    /// <summary>
    /// NGUI colour tag of greyed-out titles.
    /// </summary>
    public static string grayTitleStr = "[8b8b8b]";

    /// <summary>
    /// The open windows that cover the whole screen.
    /// </summary>
    public static List<WindowRoot> m_fullWindowNum = new List<WindowRoot>();

    /// <summary>
    /// While a guide step waits for a click, only this button of this window may be clicked.
    /// </summary>
    public static TortaDorWindowEnum m_needClickWindow = TortaDorWindowEnum.None;
    public static string m_needClickBtnName = null;

    /// <summary>
    /// True while a request sent with a wait is unanswered; clicks are refused meanwhile.
    /// </summary>
    public static bool m_hasWaitCall = false;

    /// <summary>
    /// The first argument (PopupItem.p1) of the popup window being opened.
    /// </summary>
    public static int s_argc1 = 0;

    private const float CLICK_INTERVAL = 0.2f;
    private static float ms_lastClickTime = -1f;

    public TortaDorWindowEnum m_currentWindowEnum = TortaDorWindowEnum.None;
    public string m_luaWindowName = "";
    public RessType m_ressType = RessType.RT_Window;
    public RessStorgeType m_ressStorgeType = RessStorgeType.RST_Never;
    public Transform m_currentTrans;
    public TortaDorWindowMgr.UICameraStruct m_cameraStruct;

    public bool m_open = false;
    public bool m_hasCreated = false;

    /// <summary>
    /// The state the window was last opened with (kept while it is closed).
    /// </summary>
    public int m_state = 0;
    /// <summary>
    /// The state the window was last opened with.
    /// </summary>
    public int m_selfOpenState = 0;
    /// <summary>
    /// The popup argument (s_argc1) the window was last opened with, given back when it is reopened.
    /// </summary>
    public int m_argc1 = 0;
    public bool m_playOpenAnimEnd = true;
    public bool m_canSeeWindow = true;
    public bool m_needRecovery = true;
    public bool m_isPlayerPressedSound = true;
    public bool m_hideSelfWing = false;
    public zenrelin.ResEquipSuitBuffID m_curEquipSuitBuffID;

    /// <summary>
    /// When true, opening plays a scale-in tween on the window (set false before base.CreateWindow
    /// to turn it off).
    /// </summary>
    public bool has_scale = true;

    /// <summary>
    /// Number of scroll views made in this window (each gets its own id and depth band).
    /// </summary>
    public int m_scrollViewCnt = 0;

    /// <summary>
    /// True when this window's camera hides the windows and the scene under it.
    /// </summary>
    protected bool m_isFullWindow = false;
    /// <summary>
    /// While this window is open, the windows under it are hidden (InitCamera's hideBelow), or
    /// take no input (isModal).
    /// </summary>
    public bool m_hideBelow = false;
    public bool m_isModal = false;
    private bool m_countedFull = false;
    private float m_secondTime = 0f;
    private Dictionary<string, Transform> m_transCache = new Dictionary<string, Transform>();

    #region life cycle

    /// <summary>
    /// Opens (open true) or closes the window; state is what the opener passes on.
    /// </summary>
    public virtual void InitWindow(bool open = true, int state = 0)
    {
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
        if (open)
        {
            m_state = state;
            m_selfOpenState = state;
            m_argc1 = s_argc1;
            if (!m_hasCreated)
            {
                m_hasCreated = true;
                CreateWindow();
            }
            m_open = true;
            m_secondTime = 0f;
            gameObject.SetActive(true);
            if (m_isFullWindow && !m_countedFull)
            {
                m_countedFull = true;
                m_fullWindowNum.Add(this);
            }
            TortaDorWindowMgr.Instance.OnWindowOpen(this, state);
            if (has_scale)
            {
                PlayOpenAnim();
            }
        }
        else
        {
            if (!m_open)
            {
                return;
            }
            m_open = false;
            if (m_countedFull)
            {
                m_countedFull = false;
                m_fullWindowNum.Remove(this);
            }
            ClearEventHandler();
            gameObject.SetActive(false);
            TortaDorWindowMgr.Instance.OnWindowClose(this, state);
            // No close animation plays, so the closing has ended here.
            PlayCloseAnimEnd();
        }
    }

    /// <summary>
    /// Runs once, at the first opening: finds the widgets and wires the buttons.
    /// </summary>
    protected virtual void CreateWindow()
    {
        m_hasCreated = true;
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
        UIButtonMessage[] buttons = m_currentTrans.GetComponentsInChildren<UIButtonMessage>(true);
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i].target == null)
            {
                buttons[i].target = gameObject;
            }
        }
    }

    /// <summary>
    /// Removes what the window listens to while open.
    /// </summary>
    public virtual void ClearEventHandler()
    {
    }

    /// <summary>
    /// Frees what the window loaded for itself, before its object is destroyed.
    /// </summary>
    protected virtual void ClearMemory()
    {
        m_transCache.Clear();
    }

    /// <summary>
    /// Runs after a closing of a window that is not kept: releases it.
    /// </summary>
    public virtual void CloseWindowDelayProcess()
    {
        ReleaseWindow();
    }

    /// <summary>
    /// Frees the window: ClearMemory, its camera, its entry in the manager, then its object.
    /// </summary>
    public void ReleaseWindow()
    {
        ClearMemory();
        ReleaseCamera();
        TortaDorWindowMgr.Instance.RemoveWindow(m_currentWindowEnum, m_luaWindowName);
        ResourceMgr.RemoveObjectInstance(m_ressType, gameObject.name, gameObject);
        if (this != null && gameObject != null)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Called by the manager when this window becomes the current one again.
    /// </summary>
    public void FocusWindow()
    {
        if (m_open)
        {
            OnFucus();
        }
    }

    protected virtual void OnFucus()
    {
    }

    protected virtual void UpdatePerSecond()
    {
    }

    protected void Update()
    {
        if (!m_open)
        {
            return;
        }
        m_secondTime += Time.deltaTime;
        if (m_secondTime >= 1f)
        {
            m_secondTime -= 1f;
            UpdatePerSecond();
        }
    }

    protected virtual void LateUpdate()
    {
    }

    protected virtual void OnDisable()
    {
    }

    protected virtual void PlayOpenAnim()
    {
        m_playOpenAnimEnd = false;
        TweenScale tween = TweenScale.Begin(gameObject, 0.15f, Vector3.one);
        if (tween != null)
        {
            tween.from = Vector3.one * 0.8f;
            EventDelegate.Set(tween.onFinished, PlayOpenAnimEnd);
        }
        else
        {
            PlayOpenAnimEnd();
        }
    }

    protected virtual void PlayOpenAnimEnd()
    {
        m_playOpenAnimEnd = true;
    }

    protected virtual void PlayCloseAnimEnd()
    {
    }

    protected virtual void HandleWidgetClick(GameObject gb)
    {
        if (gb != null && m_isPlayerPressedSound)
        {
            PlayUISound(EnumUISounds.ES_NormalClick);
        }
        if (gb != null)
        {
            TriggerNewPlayerGuideBtn(gb.name);
        }
    }

    /// <summary>
    /// A gamepad operation aimed at this window: clicks the button it names.
    /// </summary>
    protected virtual void HandleInputController(InputControllerSys.OperateItem item)
    {
        if (item == null || !m_open || string.IsNullOrEmpty(item.m_btnName))
        {
            return;
        }
        if (!string.IsNullOrEmpty(item.m_windowName) && item.m_windowName != m_currentWindowEnum.ToString() && item.m_windowName != m_luaWindowName)
        {
            return;
        }
        Transform btn = GetTrans(item.m_btnName);
        if (btn != null && btn.gameObject.activeInHierarchy)
        {
            HandleWidgetClick(btn.gameObject);
        }
    }

    protected virtual void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
    }

    protected virtual void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
    }

    public virtual void SetScrollViewCanDrag(bool canDrag)
    {
    }

    /// <summary>
    /// Makes the window's widgets (CreateWindow) without opening it.
    /// </summary>
    public virtual void InitDic()
    {
        if (!m_hasCreated)
        {
            CreateWindow();
        }
    }

    /// <summary>
    /// Drops data kept only for the current showing.
    /// </summary>
    public virtual void ClearTempData()
    {
    }

    /// <summary>
    /// Parent of the name labels shown over scene characters.
    /// </summary>
    protected virtual Transform GetNameRootTrans()
    {
        return GetTrans("name_root");
    }

    /// <summary>
    /// Camera the name labels are seen by.
    /// </summary>
    protected virtual Transform GetNameLabelCam()
    {
        return m_cameraStruct != null ? m_cameraStruct.m_trans : null;
    }

    /// <summary>
    /// Puts a character's name label over its head (hidden with hidname): the head height is the
    /// controller's height, scaled with the character unless ignoreScale, raised by offsetY.
    /// </summary>
    protected virtual void SetCharacterNameLabel(Transform target, Transform name, CharacterController cc, bool hidname = false, bool ignoreScale = false, int offsetY = 0)
    {
        if (target == null || name == null)
        {
            return;
        }
        if (hidname)
        {
            SetActive(name, false);
            return;
        }
        float height = cc != null ? (ignoreScale ? cc.height : cc.height * target.localScale.y) : 2f;
        Vector3 pos = WorldToScreenPos(target.position + new Vector3(0f, height + 0.2f, 0f));
        pos.y += offsetY;
        pos.z = 0f;
        name.localPosition = pos;
        name.localEulerAngles = Vector3.zero;
    }

    protected virtual void ShowHelpInfoWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
    }

    #endregion

    #region camera

    /// <summary>
    /// Sets up (open) or frees (close) the window's UI camera. mBtoMainCamera marks a window that
    /// covers the screen; depth -1 stacks it above the open windows; addCameraLayer also makes the
    /// window's children draw on the camera's layer.
    /// </summary>
    protected void InitCamera(bool open = true, bool mBtoMainCamera = false, int depth = -1, bool addCameraLayer = false)
    {
        InitCamera(open, mBtoMainCamera, false, false, depth);
        if (open && addCameraLayer && m_cameraStruct != null)
        {
            TortaDorTools.SetLayerRecursive(transform, m_cameraStruct.m_layer);
        }
    }

    /// <summary>
    /// isFullWindow covers the screen; while the window is open, hideBelow hides the windows drawn
    /// under it (their cameras draw nothing, so they take no input either) and isModal stops them
    /// taking input (their UI cameras are off).
    /// </summary>
    protected void InitCamera(bool open, bool isFullWindow, bool hideBelow, bool isModal = false, int depth = -1)
    {
        if (!open)
        {
            return;
        }
        m_isFullWindow = isFullWindow;
        m_hideBelow = hideBelow;
        m_isModal = isModal;
        if (m_cameraStruct == null || m_cameraStruct.m_camera == null)
        {
            m_cameraStruct = TortaDorWindowMgr.Instance.CreateWindowCamera(this, depth);
        }
        else if (depth >= 0)
        {
            TortaDorWindowMgr.Instance.SetCameraDepth(m_cameraStruct, depth);
        }
        m_layer = m_cameraStruct.m_layer;
        m_cameraStruct.m_camera.enabled = true;
        if (m_cameraStruct.m_uicamera != null)
        {
            m_cameraStruct.m_uicamera.enabled = true;
        }
    }

    private void ReleaseCamera()
    {
        if (m_cameraStruct != null)
        {
            TortaDorWindowMgr.Instance.RemoveCamera(m_cameraStruct.m_layer);
            m_cameraStruct = null;
            m_layer = -1;
        }
    }

    public TortaDorWindowMgr.UICameraStruct GetCameraStruct()
    {
        return m_cameraStruct;
    }

    /// <summary>
    /// Screen position (in the window camera's space) of a world point seen by the main camera.
    /// </summary>
    public Vector3 WorldToScreenPos(Vector3 worldPos)
    {
        Camera main = Camera.main;
        if (main == null || m_cameraStruct == null || m_cameraStruct.m_camera == null)
        {
            return worldPos;
        }
        Vector3 screen = main.WorldToScreenPoint(worldPos);
        screen.z = 0f;
        return m_cameraStruct.m_camera.ScreenToWorldPoint(screen);
    }

    #endregion

    #region finding and showing widgets

    /// <summary>
    /// The descendant of this window named name (searched depth first, inactive ones included).
    /// </summary>
    /// <summary>
    /// With forceInit the window is searched again instead of taking the remembered child.
    /// </summary>
    public Transform GetTrans(string name, bool forceInit)
    {
        if (forceInit)
        {
            m_transCache.Remove(name);
        }
        return GetTrans(name);
    }

    /// <summary>
    /// The descendant named name of parent.
    /// </summary>
    public Transform GetTrans(string name, Transform parent)
    {
        return GetTrans(parent, name);
    }

    public Transform GetTrans(string name)
    {
        Transform cached;
        if (m_transCache.TryGetValue(name, out cached) && cached != null)
        {
            return cached;
        }
        Transform found = GetTrans(m_currentTrans != null ? m_currentTrans : transform, name);
        if (found != null)
        {
            m_transCache[name] = found;
        }
        return found;
    }

    public Transform GetTrans(Transform parent, string name)
    {
        return TortaDorUITools.GetTrans(parent, name);
    }

    public void SetActive(Transform trans, bool active = true)
    {
        TortaDorUITools.SetActive(trans, active);
    }

    public void SetActive(GameObject gb, bool active = true)
    {
        if (gb != null)
        {
            TortaDorUITools.SetActive(gb.transform, active);
        }
    }

    /// <summary>
    /// Sets trans and every descendant active or inactive.
    /// </summary>
    public void SetAllActive(Transform trans, bool active)
    {
        if (trans == null)
        {
            return;
        }
        trans.gameObject.SetActive(active);
        for (int i = 0; i < trans.childCount; i++)
        {
            SetAllActive(trans.GetChild(i), active);
        }
    }

    /// <summary>
    /// Shows (or hides) the children of parent whose name contains containName (all of them when
    /// it is empty).
    /// </summary>
    public void ShowChild(Transform parent, string containName, bool show = true)
    {
        if (parent == null)
        {
            return;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (string.IsNullOrEmpty(containName) || child.name.Contains(containName))
            {
                child.gameObject.SetActive(show);
            }
        }
    }

    public void SetLabel(Transform trans, string text, bool active = false)
    {
        TortaDorUITools.SetLabel(trans, text);
        if (active)
        {
            SetActive(trans, true);
        }
    }

    /// <summary>
    /// Label text with its #STR0#, #STR1#, ... placeholders replaced by args.
    /// </summary>
    public void SetLabel(Transform trans, string text, params string[] args)
    {
        TortaDorUITools.SetLabel(trans, TextData.GetText(text ?? "", args));
    }

    public void SetLabel(Transform trans, int num)
    {
        TortaDorUITools.SetLabel(trans, num.ToString());
    }

    public void SetLabel(Transform trans, long num)
    {
        TortaDorUITools.SetLabel(trans, num.ToString());
    }

    public void SetLabel(Transform trans, object value)
    {
        TortaDorUITools.SetLabel(trans, value != null ? value.ToString() : "");
    }

    public void SetSprite(Transform trans, string spriteName)
    {
        TortaDorUITools.SetSprite(trans, spriteName);
    }

    /// <summary>
    /// Sets the sprite from the atlas the widget already uses.
    /// </summary>
    public void SetSpriteFromSelfAtlas(Transform trans, string spriteName)
    {
        if (trans == null)
        {
            return;
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }

    /// <summary>
    /// Shows an icon: a sprite's name or a texture loaded under the icon name.
    /// </summary>
    public void LoadIcon(Transform trans, string icon)
    {
        TortaDorUITools.LoadIcon(trans, icon);
    }

    public void SetFillSprite(Transform trans, float fill)
    {
        TortaDorUITools.SetFillSprite(trans, fill);
    }

    /// <summary>
    /// Resizes a sprite to size (width, height).
    /// </summary>
    public void ResetSpriteSize(Transform trans, Vector2 size)
    {
        if (trans == null)
        {
            return;
        }
        UIWidget widget = trans.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.width = Mathf.RoundToInt(size.x);
            widget.height = Mathf.RoundToInt(size.y);
        }
    }

    /// <summary>
    /// Greys a widget tree out (or back), and with disableClick also turns its colliders off.
    /// </summary>
    public void SetGray(Transform trans, bool gray, bool disableClick, bool inchild)
    {
        SetGray(trans, gray, false);
        if (disableClick)
        {
            SetTouch(trans, !gray, inchild);
        }
    }

    public void SetGray(Transform trans, bool gray = true, bool isButton = true)
    {
        bool disableClick = isButton;
        if (trans == null)
        {
            return;
        }
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>(true);
        for (int i = 0; i < widgets.Length; i++)
        {
            Color c = widgets[i].color;
            float g = c.r * 0.299f + c.g * 0.587f + c.b * 0.114f;
            widgets[i].color = gray ? new Color(g, g, g, c.a) : (widgets[i] is UILabel ? c : new Color(1f, 1f, 1f, c.a));
        }
        if (disableClick)
        {
            SetClickable(trans, !gray);
        }
    }

    /// <summary>
    /// Turns the colliders of a widget tree on or off.
    /// </summary>
    public void SetClickable(Transform trans, bool clickable)
    {
        if (trans == null)
        {
            return;
        }
        Collider[] colliders = trans.GetComponentsInChildren<Collider>(true);
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = clickable;
        }
    }

    /// <summary>
    /// Lets trans take touches again (its own collider, or with inchild all under it).
    /// </summary>
    public void Settouched(Transform trans, bool inchild = false)
    {
        SetTouch(trans, true, inchild);
    }

    public void SetUntouched(Transform trans, bool inchild = false)
    {
        SetTouch(trans, false, inchild);
    }

    private static void SetTouch(Transform trans, bool touch, bool inchild)
    {
        if (trans == null)
        {
            return;
        }
        if (inchild)
        {
            Collider[] colliders = trans.GetComponentsInChildren<Collider>(true);
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].enabled = touch;
            }
            return;
        }
        Collider collider = trans.GetComponent<Collider>();
        if (collider != null)
        {
            collider.enabled = touch;
        }
    }

    /// <summary>
    /// A button shown active and clickable, or greyed and not clickable.
    /// </summary>
    public void SetButtomActive(Transform trans, bool active)
    {
        SetGray(trans, !active, true);
    }

    public static void SetLayer(GameObject gb, int layer)
    {
        if (gb != null)
        {
            TortaDorTools.SetLayerRecursive(gb.transform, layer);
        }
    }

    public static void SetLayer(Transform trans, int layer)
    {
        if (trans != null)
        {
            TortaDorTools.SetLayerRecursive(trans, layer);
        }
    }

    /// <summary>
    /// Plays (forward) or resets every tween under trans.
    /// </summary>
    public void PlayTweensInChildren(Transform trans, bool forward = true)
    {
        if (trans == null)
        {
            return;
        }
        UITweener[] tweens = trans.GetComponentsInChildren<UITweener>(true);
        for (int i = 0; i < tweens.Length; i++)
        {
            if (forward)
            {
                tweens[i].ResetToBeginning();
                tweens[i].PlayForward();
            }
            else
            {
                tweens[i].enabled = false;
                tweens[i].ResetToBeginning();
            }
        }
    }

    /// <summary>
    /// Calls onChange with the input's text whenever it changes.
    /// </summary>
    public void AddInputChangeDelegate(Transform trans, Action<string> onChange)
    {
        if (trans == null || onChange == null)
        {
            return;
        }
        UIInput input = trans.GetComponent<UIInput>();
        if (input != null)
        {
            EventDelegate.Add(input.onChange, () => onChange(input.value));
        }
    }

    /// <summary>
    /// Sizes a bubble background to its text plus the margins (left, top, right, bottom).
    /// </summary>
    public static void AutoSetBgScale(Transform bgTrans, Transform textTrans, Vector4 margin)
    {
        if (bgTrans == null || textTrans == null)
        {
            return;
        }
        UILabel label = textTrans.GetComponent<UILabel>();
        UIWidget bg = bgTrans.GetComponent<UIWidget>();
        if (label == null || bg == null)
        {
            return;
        }
        Vector2 size = label.printedSize;
        bg.width = Mathf.RoundToInt(size.x + margin.x + margin.z);
        bg.height = Mathf.RoundToInt(size.y + margin.y + margin.w);
    }

    /// <summary>
    /// True when the last touch is on the collider of the object named btnName.
    /// </summary>
    public static bool ClickPointInCollider(string btnName)
    {
        GameObject hovered = UICamera.hoveredObject;
        return hovered != null && hovered.name == btnName;
    }

    #endregion

    #region clicks and sounds

    /// <summary>
    /// False for a click to refuse: no object, one that comes too soon after the last (when
    /// checkInterval), while a request waits, or one other than the button a guide step asks for.
    /// </summary>
    public bool CheckBtnCanClick(GameObject gb, bool checkInterval = true)
    {
        if (gb == null)
        {
            return false;
        }
        if (m_needClickWindow != TortaDorWindowEnum.None && !string.IsNullOrEmpty(m_needClickBtnName))
        {
            if (m_needClickWindow != m_currentWindowEnum || gb.name != m_needClickBtnName)
            {
                return false;
            }
        }
        if (checkInterval)
        {
            float now = Time.realtimeSinceStartup;
            if (ms_lastClickTime >= 0f && now - ms_lastClickTime < CLICK_INTERVAL && now >= ms_lastClickTime)
            {
                return false;
            }
            ms_lastClickTime = now;
        }
        return true;
    }

    public void PlayUISound(EnumUISounds sound)
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySounds(sound);
        }
    }

    public void PlayUISound(EnumFightCommonSounds sound)
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySounds(sound);
        }
    }

    public void PlayUISound(EnumCommonSounds sound)
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySounds(sound);
        }
    }

    /// <summary>
    /// Plays a UI sound after delay seconds, or (no delay) once the current sound has ended.
    /// </summary>
    public void PlayerDelayUISound(EnumUISounds sound, float delay = 0f)
    {
        if (SoundManager.instance == null)
        {
            return;
        }
        if (delay > 0f)
        {
            SoundManager.instance.PlaySounds(sound, delay);
        }
        else
        {
            SoundManager.instance.PlayDelaySounds(sound);
        }
    }

    #endregion

    #region messages, requests and common windows

    /// <summary>
    /// Shows a short floating message.
    /// </summary>
    public static void ShowTips(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddEvent(EEventType.Msg_ShowTips, msg);
        }
        TortaDorWindowMgr.Instance.Log(msg);
    }

    public static void ShowTips(int textID)
    {
        ShowTips(TextData.GetText(textID));
    }

    public static void ShowTips(EnumText text)
    {
        ShowTips(TextData.GetText(text));
    }

    /// <summary>
    /// Opens the common error window with the text of textID.
    /// </summary>
    public static void ShowErrorWindow(int textID)
    {
        ShowErrorWindow(TextData.GetText(textID));
    }

    public static void ShowErrorWindow(string content)
    {
        HandleErrorWindow.m_contentStr = content;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
    }

    public static void SendNetRequest(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, NetMsgFailCallBack failCallBack = null,
        bool canAbandon = true, bool isCbkAfterErrorWindow = false, bool needPopErrWindow = true)
    {
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, failCallBack, canAbandon, isCbkAfterErrorWindow, null, needPopErrWindow);
    }

    public static void SendNetRequest_op(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, NetMsgFailCallBack failCallBack,
        bool canAbandon, bool isCbkAfterErrorWindow, bool needPopErrWindow, CNetSendOption op)
    {
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, failCallBack, canAbandon, isCbkAfterErrorWindow, op, needPopErrWindow);
    }

    /// <summary>
    /// A request whose failure hands the error code to errCallBack.
    /// </summary>
    public static void SendNetRequest_GetCode(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, Action<CS_ERRNO> errCallBack = null,
        bool canAbandon = true, bool isCbkAfterErrorWindow = false, bool needPopErrWindow = true)
    {
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, true, delegate(SCPackage msg)
        {
            if (errCallBack != null)
            {
                errCallBack(msg.head.errno);
            }
        }, canAbandon, isCbkAfterErrorWindow, null, needPopErrWindow);
    }

    public static void NetRequest(CS_CMD cmd, CSPackageBody body, NetMsgCallBack callBack, bool isSpecialCbk = false,
        NetMsgSpecialFailCallBack failCallBack = null, bool canAbandon = true, bool isCbkAfterErrorWindow = false,
        CNetSendOption op = null, bool needPopErrWindow = true)
    {
        CNetSys.Instance.SendNetMsg(cmd, body, callBack, isSpecialCbk, failCallBack, canAbandon, isCbkAfterErrorWindow, op, needPopErrWindow);
    }

    #endregion

    #region numbers and colours

    private static readonly string[] ms_qualityColor = new string[]
    {
        "[ffffff]", "[ffffff]", "[4be432]", "[3fa7ff]", "[d14cff]", "[ff9c00]", "[ff3a3a]", "[ffe400]",
    };

    /// <summary>
    /// NGUI colour tag of an item quality (1 white, 2 green, 3 blue, 4 purple, 5 orange, 6 red,
    /// 7 gold).
    /// </summary>
    public static string GetqulityColor(int quality)
    {
        if (quality < 0)
        {
            quality = 0;
        }
        if (quality >= ms_qualityColor.Length)
        {
            quality = ms_qualityColor.Length - 1;
        }
        return ms_qualityColor[quality];
    }

    public static string GetQualityColorByQuality(int quality)
    {
        return GetqulityColor(quality);
    }

    /// <summary>
    /// A number for a label: as it is below limit, else in ten-thousands ("12.3万" style, with the
    /// unit from the text table).
    /// </summary>
    public string GetShowNumber(long num, int limit = 100000)
    {
        if (num < limit)
        {
            return num.ToString();
        }
        long wan = num / 10000;
        long rest = num % 10000 / 1000;
        return rest > 0 ? TortaDorString.LinkString(wan, ".", rest, "W") : TortaDorString.LinkString(wan, "W");
    }

    /// <summary>
    /// Stars as text, one "★" each.
    /// </summary>
    public static string GetEquipStarText(int star)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < star; i++)
        {
            sb.Append("★");
        }
        return sb.ToString();
    }

    public static string GetCardStar(int star)
    {
        return GetEquipStarText(star);
    }

    /// <summary>
    /// "+N" after an equipment's name for its promotion level (nothing at 0).
    /// </summary>
    public static string GetEquipPinJieText(int promotionLv)
    {
        return promotionLv > 0 ? TortaDorString.LinkString("+", promotionLv, " ") : "";
    }

    public static void SetEquipPinJie(Transform trans, int promotionLv)
    {
        if (trans == null)
        {
            return;
        }
        TortaDorUITools.SetActive(trans, promotionLv > 0);
        if (promotionLv > 0)
        {
            TortaDorUITools.SetLabel(trans, TortaDorString.LinkString("+", promotionLv));
        }
    }

    /// <summary>
    /// A player's VIP badge: shown with the level when above 0 (or always when showZero).
    /// </summary>
    public void SetVipTrans(Transform trans, int vipLevel, bool showZero = false)
    {
        TortaDorUITools.SetVipTrans(trans, vipLevel, showZero);
    }

    #endregion

    #region not enough

    public static void HandleDiamondNotEngough()
    {
        DiamondChargeWindow.OpenDiamondChargeWindow();
    }

    public static void HandleCoinNotEngough()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true, 0);
    }

    #endregion

    #region widget helpers

    public void SetColor(Transform trans, Color color)
    {
        if (trans == null)
        {
            return;
        }
        UIWidget widget = trans.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.color = color;
        }
    }

    /// <summary>
    /// Greys one widget (or gives it back its white).
    /// </summary>
    public void SetGray(UIWidget widget, bool gray)
    {
        if (widget == null)
        {
            return;
        }
        Color c = widget.color;
        float g = c.r * 0.299f + c.g * 0.587f + c.b * 0.114f;
        widget.color = gray ? new Color(g, g, g, c.a) : new Color(1f, 1f, 1f, c.a);
    }

    /// <summary>
    /// A slider's value (0 to 1); a pointer, when given, is moved along the slider's width.
    /// </summary>
    public void SetSlider(Transform trans, float value, Transform pointTrans = null)
    {
        if (trans == null)
        {
            return;
        }
        value = Mathf.Clamp01(value);
        UISlider slider = trans.GetComponent<UISlider>();
        if (slider != null)
        {
            slider.value = value;
        }
        else
        {
            SetFillSprite(trans, value);
        }
        if (pointTrans != null)
        {
            UIWidget widget = trans.GetComponent<UIWidget>();
            float width = widget != null ? widget.width : 0f;
            Vector3 pos = pointTrans.localPosition;
            pointTrans.localPosition = new Vector3(-width / 2f + width * value, pos.y, pos.z);
        }
    }

    /// <summary>
    /// Puts every tween under trans back to its start and stops it.
    /// </summary>
    public void ResetTweenAnim(Transform trans)
    {
        PlayTweensInChildren(trans, false);
    }

    public void PlayTweenAnim(Transform trans)
    {
        PlayTweensInChildren(trans, true);
    }

    /// <summary>
    /// Text of a 3D text (or label) over a model: shown or not, its tweens replayed when replay,
    /// tweenAlpha (when given) faded in from the start, onFinished told when it ends.
    /// </summary>
    public void SetTextMesh(Transform trans, string text, bool active, bool replay, TweenAlpha tweenAlpha = null,
        EventDelegate.Callback onFinished = null, bool keepColor = false)
    {
        if (trans == null)
        {
            return;
        }
        TextMesh mesh = trans.GetComponent<TextMesh>();
        if (mesh != null)
        {
            mesh.text = text;
        }
        else
        {
            SetLabel(trans, text);
        }
        if (active)
        {
            SetActive(trans, true);
        }
        if (replay)
        {
            PlayTweensInChildren(trans, true);
        }
        if (tweenAlpha != null && onFinished != null)
        {
            EventDelegate.Set(tweenAlpha.onFinished, onFinished);
        }
    }

    /// <summary>
    /// Moves child under parent and resets its local position, rotation and scale.
    /// </summary>
    public void SetParentAndReset(Transform child, Transform parent)
    {
        if (child == null)
        {
            return;
        }
        child.parent = parent;
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
    }

    /// <summary>
    /// Depth of every widget under gb raised to start at depth.
    /// </summary>
    public void SetGameObjectDepth(GameObject gb, int depth)
    {
        if (gb == null)
        {
            return;
        }
        UIWidget[] widgets = gb.GetComponentsInChildren<UIWidget>(true);
        int min = int.MaxValue;
        for (int i = 0; i < widgets.Length; i++)
        {
            min = Mathf.Min(min, widgets[i].depth);
        }
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].depth = depth + widgets[i].depth - min;
        }
    }

    /// <summary>
    /// NGUI colour tag of a rank (1 gold, 2 silver, 3 bronze, others white).
    /// </summary>
    public string GetStrColor(int NO)
    {
        switch (NO)
        {
            case 1: return "[ffe400]";
            case 2: return "[d8e4ff]";
            case 3: return "[ff9c00]";
        }
        return "[ffffff]";
    }

    /// <summary>
    /// Text without NGUI colour tags ("[ffffff]", "[-]").
    /// </summary>
    public static string RemoveColorStr(string str)
    {
        return TortaDorTools.GetNoColorStr(str);
    }

    public string LinkString(params object[] strs)
    {
        return TortaDorString.LinkString(strs);
    }

    /// <summary>
    /// The sprite of a country's icon.
    /// </summary>
    public string GetCountryIcon(int country)
    {
        return TortaDorString.LinkString("ico_country_", country);
    }

    public void SetGender(Transform trans, int sex)
    {
        SetSpriteFromSelfAtlas(trans, sex == 1 ? "ico_man" : "ico_woman");
    }

    /// <summary>
    /// The head icon of an avatar (the player's own for -1), square or round.
    /// </summary>
    public string GetHeadByAvatar(int avatarId = -1, bool isSquare = false)
    {
        if (avatarId < 0)
        {
            avatarId = CAccMgr.Instance.Sex;
        }
        return TortaDorString.LinkString(isSquare ? "head_square_" : "head_", avatarId);
    }

    public string GetLoginHeadByAvatarId(int avatarId)
    {
        return TortaDorString.LinkString("head_login_", avatarId);
    }

    /// <summary>
    /// "N" own count in green, red when none.
    /// </summary>
    public void SetItemOwnLable(Transform trans, long num)
    {
        SetLabel(trans, TortaDorString.LinkString(num > 0 ? "[4be432]" : "[ff3a3a]", GetShowNumber(num), "[-]"));
    }

    /// <summary>
    /// A price: the cost, red when more than owned.
    /// </summary>
    public void SetPrice(Transform trans, long cost, long own)
    {
        SetLabel(trans, TortaDorString.LinkString(cost > own ? "[ff3a3a]" : "[ffffff]", GetShowNumber(cost), "[-]"));
    }

    /// <summary>
    /// Two-level VIP badge: shown with the level when above 0.
    /// </summary>
    public void SetVipLevelUI(Transform bgTrans, Transform numTrans, int vip)
    {
        SetActive(bgTrans, vip > 0);
        SetActive(numTrans, vip > 0);
        SetLabel(numTrans, vip.ToString());
    }

    public void SetVipLevel(Transform bgTrans, Transform numTrans, int vip)
    {
        SetVipLevelUI(bgTrans, numTrans, vip);
    }

    #endregion

    #region quality frames and item cells

    /// <summary>
    /// The quality frame of a cell (sprite "square_quality_N").
    /// </summary>
    public void SetQulity(Transform trans, int quality, bool isEquip = false)
    {
        SetSpriteFromSelfAtlas(trans, TortaDorString.LinkString(isEquip ? "square_equip_quality_" : "square_quality_", quality));
    }

    public void SetItemQulity(Transform trans, zenrelin.ResItem item, bool isEquip = false)
    {
        if (item != null)
        {
            SetQulity(trans, item.quality, isEquip);
        }
    }

    /// <summary>
    /// A card's frame from its advance level; with showPlus the "+N" badge under it too.
    /// </summary>
    public void SetCardQulity(Transform trans, int advLevel, bool showPlus = true)
    {
        Vector2 quality = TortaDorUITools.GetCardQualityByAdvLevel(advLevel);
        SetQulity(trans, (int)quality.x);
        Transform plus = GetTrans(trans, "plus");
        SetActive(plus, showPlus && quality.y > 0);
        if (showPlus && quality.y > 0)
        {
            SetLabel(plus, TortaDorString.LinkString("+", (int)quality.y));
        }
    }

    public static string GetCardColorByQuality(int advLevel)
    {
        return GetqulityColor((int)TortaDorUITools.GetCardQualityByAdvLevel(advLevel).x);
    }

    public static Vector2 GetQualityByAdvLevel(int advLevel)
    {
        return TortaDorUITools.GetCardQualityByAdvLevel(advLevel);
    }

    public static string GetCardQualityColorText(int advLevel)
    {
        return TortaDorString.LinkString(GetCardColorByQuality(advLevel), GetQualityStr((int)GetQualityByAdvLevel(advLevel).x), "[-]");
    }

    private static readonly string[] ms_qualityName = new string[] { "", "White", "Green", "Blue", "Purple", "Orange", "Red", "Gold" };

    /// <summary>
    /// The name of a quality; withColor puts it in its colour.
    /// </summary>
    public static string GetQualityStr(int quality, bool withColor = false)
    {
        string name = ms_qualityName[Mathf.Clamp(quality, 0, ms_qualityName.Length - 1)];
        return withColor ? TortaDorString.LinkString(GetqulityColor(quality), name, "[-]") : name;
    }

    public static string GetQualityTextByQuality(int quality)
    {
        return GetQualityStr(quality, true);
    }

    /// <summary>
    /// Shows an item in a cell: icon, quality frame and count; a click opens its tips (next to
    /// the cell, inside the scroll view given). isNull empties the cell.
    /// </summary>
    public void InitToolShowItem(Transform trans, zenrelin.ResItem item, bool isNull = false,
        TortaDorScollView scrollView = null, TortaDorLimitScrollView limitScrollView = null)
    {
        if (trans == null)
        {
            return;
        }
        if (isNull || item == null)
        {
            SetActive(GetTrans(trans, "icon"), false);
            UIEventListener.Get(trans.gameObject).onClick = null;
            return;
        }
        SetActive(GetTrans(trans, "icon"), true);
        LoadIcon(GetTrans(trans, "icon"), item.icon);
        SetItemQulity(GetTrans(trans, "quality"), item);
        CToolTipsItem tips = new CToolTipsItem(TipsEnum.TE_Item, item, item.name, item.quality, item.icon, trans, scrollView, limitScrollView);
        UIEventListener.Get(trans.gameObject).onClick = (gb) => ShowToolTips(tips);
    }

    /// <summary>
    /// Only the click of an item cell: it opens the item's tips.
    /// </summary>
    public void InitToolShowItemClick(Transform trans, zenrelin.ResItem item, bool isNull = false,
        TortaDorScollView scrollView = null, TortaDorLimitScrollView limitScrollView = null)
    {
        if (trans == null)
        {
            return;
        }
        if (isNull || item == null)
        {
            UIEventListener.Get(trans.gameObject).onClick = null;
            return;
        }
        CToolTipsItem tips = new CToolTipsItem(TipsEnum.TE_Item, item, item.name, item.quality, item.icon, trans, scrollView, limitScrollView);
        UIEventListener.Get(trans.gameObject).onClick = (gb) => ShowToolTips(tips);
    }

    /// <summary>
    /// The click of a cell whose tips show the equipment equip (as kind tipsType) for item.
    /// </summary>
    public void InitToolShowItemClick(Transform trans, zenrelin.ResItem item, EquipData equip, bool isNull,
        TortaDorScollView scrollView, TipsEnum tipsType)
    {
        if (trans == null)
        {
            return;
        }
        if (isNull || item == null)
        {
            UIEventListener.Get(trans.gameObject).onClick = null;
            return;
        }
        object shown = equip != null && tipsType == TipsEnum.TE_Equip ? equip : item;
        CToolTipsItem tips = new CToolTipsItem(tipsType, shown, item.name, item.quality, item.icon, trans, scrollView, null);
        UIEventListener.Get(trans.gameObject).onClick = (gb) => ShowToolTips(tips);
    }

    /// <summary>
    /// Opens the tool tips window on item.
    /// </summary>
    public static void ShowToolTips(CToolTipsItem item)
    {
        CItemTipMgr.Instance.setToolTipsItem(item);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ToolTips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
    }

    /// <summary>
    /// An item's gem mark: shown only for a gem (item type of a gem), its icon shown.
    /// </summary>
    public bool CheckGemIsCanShow(Transform trans, zenrelin.ResItem item, bool showIcon = true, Transform iconTrans = null)
    {
        return TortaDorUITools.CheckGemIsCanShow(trans, item, showIcon, iconTrans);
    }

    /// <summary>
    /// The glow of a high-quality item (from orange up) sized to size.
    /// </summary>
    public void ShowGemFxByLevel(Transform fxRoot, int quality, float size, zenrelin.ResItem item = null)
    {
        if (fxRoot == null)
        {
            return;
        }
        bool show = quality >= 5;
        SetActive(fxRoot, show);
        if (show)
        {
            fxRoot.localScale = Vector3.one * (size / 88f);
        }
    }

    #endregion

    #region functions, guides and windows

    /// <summary>
    /// True when the function is open to the player; otherwise a tip tells the level it opens at.
    /// </summary>
    public static bool CheckHasOpen(EnumFunctionID id)
    {
        if (CheckHasOpenNoTip(id))
        {
            return true;
        }
        ShowTips(TextData.GetText(100722, OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(id).ToString()));
        return false;
    }

    public static bool CheckHasOpenNoTip(EnumFunctionID id)
    {
        return OpenFunctionAdvanceSys.Instance == null || OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(id);
    }

    /// <summary>
    /// Tells the new player guide that this window is shown (a step may wait for it).
    /// </summary>
    public void TriggerNewPlayerGuideUIWindow()
    {
        if (NewPlayerGuideSys.Instance != null)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.UIWindow, TortaDorString.LinkString((int)m_currentWindowEnum));
        }
    }

    /// <summary>
    /// Tells the new player guide that the button btnName of this window was pressed (the button, the
    /// window's name and its Lua name, as a step's ClickButton condition compares them).
    /// </summary>
    public void TriggerNewPlayerGuideBtn(string btnName)
    {
        if (NewPlayerGuideSys.Instance != null)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ClickButton, btnName, m_currentWindowEnum.ToString(), m_luaWindowName ?? "");
        }
        // In the cut scene the touch also reaches its storyboards, which wait for a button by name (or any); before
        // the systems are set up (a login touched early on a later start, the update's message box) there is no cut scene.
        if (CutSceneSys.Instance != null && CutSceneSys.Instance.CheckIsInCutScene())
        {
            EventSys.Instance.AddEvent(EEventType.CutSceneTrigger, CutSceneTriggerType.ClickUI, new CutSceneTriggerData_ClickUI(btnName));
        }
    }

    /// <summary>
    /// Opens the window listing the ways to get the currency itemID (its state is the id).
    /// </summary>
    public void ShowResGuideWindow(int itemID)
    {
        OpenResGuideWindow(itemID);
    }

    private static void OpenResGuideWindow(int itemID)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, itemID, "");
    }

    /// <summary>
    /// Handles a missing cost item: diamonds open the charge, coins the money tree, anything else
    /// where to get it. Returns true (the caller stops).
    /// </summary>
    public bool HandleNotEnough(int itemID)
    {
        if (itemID == (int)RechargeType.Diamond)
        {
            HandleDiamondNotEngough();
        }
        else
        {
            ShowResGuideWindow(itemID);
        }
        return true;
    }

    public static void HandleYuHuanNotEngough()
    {
        OpenResGuideWindow(100180);
    }

    public static void HandleWeaponCoinNotEngough()
    {
        OpenResGuideWindow(100120);
    }

    #endregion

    #region timers

    /// <summary>
    /// Keeps a timer so it is removed when the window is destroyed.
    /// </summary>
    public void AddTimerIndex(int timerSeq)
    {
        m_timerIndexList.Add(timerSeq);
    }

    public void AddTimerFrameIndex(int frameSeq)
    {
        m_timerFrameIndexList.Add(frameSeq);
    }

    #endregion

    #region tasks and jumps

    /// <summary>
    /// The player clicked a task to do it: a finished one is handed in (at its NPC when it has
    /// one), an unfinished one leads to where it is done.
    /// </summary>
    public void OnManualTaskClick(TaskStatus task)
    {
        if (task == null || task.m_task == null)
        {
            return;
        }
        if (task.m_state == TaskStateType.TST_Finished)
        {
            if (task.m_task.commitNpc > 0)
            {
                TaskSys.Instance.GoToNPC(task.m_task);
            }
            else
            {
                SendCommitTaskAndShowResultWindow(task.m_task.ID, true);
            }
            return;
        }
        if (task.m_task.npcID > 0 && !(task.m_task.completeType == 80 && task.m_state == TaskStateType.TST_Accepted))
        {
            TaskSys.Instance.GoToNPC(task.m_task);
            return;
        }
        GoAhead(task.m_task.completeType, task.m_task.param_1, task.m_task.param_2, false, task.m_task.ID);
    }

    /// <summary>
    /// Hands a task in; once the server agrees the reward is recorded and, with showResult, the
    /// reward window opens on the task's rewards. cb runs after.
    /// </summary>
    public void SendCommitTaskAndShowResultWindow(int taskId, bool showResult, Action cb = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.taskCommit = new CSTaskCommitReq();
        body.taskCommit.id = taskId;
        NetRequest(CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, body, (SCPackage msg) =>
        {
            TaskSys.Instance.ReceiveAward(taskId, false);
            zenrelin.Task task = ResourceSys.Instance.GetEntry<zenrelin.ResTaskList>(taskId) as zenrelin.Task;
            if (showResult && task != null)
            {
                List<RewardItem> rewards = new List<RewardItem>();
                for (int i = 0; i < task.reward.Count; i++)
                {
                    rewards.Add(new RewardItem(task.reward[i].id, task.reward[i].num, 0));
                }
                UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(task.taskName, rewards));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, taskId, "");
            }
            if (cb != null)
            {
                cb();
            }
        });
    }

    /// <summary>
    /// Goes where a jump entry points: recharge, the guild windows, or (with a task) the task's
    /// building; closeOthers first goes back to the main city view.
    /// </summary>
    public static void GoAhead(int type, int param1, int param2, bool closeOthers = false, int taskId = 0)
    {
        if (closeOthers)
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
        }
        switch (type)
        {
            case (int)EGoAheadType.EGA_OpenRecharge:
                DiamondChargeWindow.OpenDiamondChargeWindow();
                return;
            case (int)EGoAheadType.EGA_OpenGuildCultivateUI:
            case (int)EGoAheadType.EGA_OpenGuildUpRaceWindow:
            case (int)EGoAheadType.EGA_OpenGuildTransferWindow:
            case (int)EGoAheadType.EGA_OpenGuildLevelUI:
                GuildSys.Instance.ShowGuildUI(true);
                return;
            case 80:   // collect: walk to the collection point param2 and collect there
                EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE_TO_COLLECTION, param2, null);
                return;
            case 83:   // gather: walk to the real-time objects of type param1 (caiji_ui_window: 9, the guild's ore)
                EventSys.Instance.AddEvent(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, param1, param1);
                return;
        }
        zenrelin.Task task = taskId > 0 ? ResourceSys.Instance.GetEntry<zenrelin.ResTaskList>(taskId) as zenrelin.Task : null;
        if (task != null)
        {
            TaskSys.Instance.GoToSys(task);
        }
    }

    /// <summary>
    /// The jump of a currency guide entry (a table row's skip id).
    /// </summary>
    public static void GoAhead(int skipID)
    {
        zenrelin.Currencyguide guide = ResourceSys.Instance.GetEntry<zenrelin.ResCurrencyguideList>(skipID) as zenrelin.Currencyguide;
        if (guide != null)
        {
            GoAhead(guide.completeType, guide.param_1, guide.param_2);
        }
    }

    /// <summary>
    /// Opens the reward window on rewards.
    /// </summary>
    public static void ShowRewardsWindow(List<RewardItem> rewards)
    {
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewards));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
    }

    public static void ShowActRewardWindow(int itemID, int num)
    {
        List<RewardItem> rewards = new List<RewardItem>();
        rewards.Add(new RewardItem(itemID, num, 0));
        ShowRewardsWindow(rewards);
    }

    #endregion

    #region texts

    private static readonly Dictionary<EquipWeaponType, string> ms_weaponTypeName = new Dictionary<EquipWeaponType, string>
    {
        { EquipWeaponType.EWT_Katana, "Sword" },
        { EquipWeaponType.EWT_Fan, "Spear" },
        { EquipWeaponType.EWT_Double, "Dual Blades" },
        { EquipWeaponType.EWT_Bow, "Bow" },
        { EquipWeaponType.EWT_Gloves, "Gauntlets" },
        { EquipWeaponType.EWT_Gun, "Musket" },
    };

    /// <summary>
    /// The kind of an equipment: the weapon type for the weapons, else its slot.
    /// </summary>
    public static string GetEquipTypeText(EquipPos pos, EquipWeaponType weaponType)
    {
        string name;
        if ((pos == EquipPos.MainWeapon || pos == EquipPos.SecondaryWeapon) && ms_weaponTypeName.TryGetValue(weaponType, out name))
        {
            return name;
        }
        return (int)pos == 1 ? "Helm" : (int)pos == 2 ? "Charm" : (int)pos == 3 ? "Armour" : "";
    }

    public static string GetItemTypeText(ITEM_TYPE type)
    {
        switch (type)
        {
            case ITEM_TYPE.TYPE_MATERIAL:
            case ITEM_TYPE.TYPE_StrongMaterial:
            case ITEM_TYPE.TYPE_WeaponMaterial:
            case ITEM_TYPE.TYPE_FuWenStrongMaterial:
                return "Material";
            case ITEM_TYPE.TYPE_Exp:
                return "Exp";
            case ITEM_TYPE.TYPE_FixBag:
            case ITEM_TYPE.TYPE_RandomBag:
            case ITEM_TYPE.TYPE_Bag:
            case ITEM_TYPE.TYPE_WeaPonSLBag:
            case ITEM_TYPE.TYPE_TimeLimitAward:
                return "Gift pack";
            case ITEM_TYPE.TYPE_WeaponDebris:
                return "Fragment";
            case ITEM_TYPE.TYPE_Pet:
                return "Pet";
            case ITEM_TYPE.IT_GEM:
                return "Gem";
            case ITEM_TYPE.E_ITEM_TYPE_FUWEN:
                return "Rune";
            case ITEM_TYPE.TYPE_TreasureMap:
                return "Treasure map";
            case ITEM_TYPE.TYPE_Equip:
                return "Equipment";
        }
        return "Item";
    }

    /// <summary>
    /// NGUI colour tag of a flower gift (1, 2, 3 growing in value).
    /// </summary>
    public static string GetColorStrByFlowerIndex(int flowerId)
    {
        switch (flowerId)
        {
            case 1: return "[4be432]";
            case 2: return "[3fa7ff]";
            case 3: return "[d14cff]";
        }
        return "[ffffff]";
    }

    #endregion

    #region scene name labels

    /// <summary>
    /// True while the names over the scene characters are hidden.
    /// </summary>
    public bool hideNames = false;

    /// <summary>
    /// Scale of the name labels, and the height of the player's own one.
    /// </summary>
    public float scaleConst = 1f;
    public float selfNameHeight = 84f;
    public Transform playerTransform;
    public float maleHeight = 1f;

    /// <summary>
    /// A name label made from the prefab ressName, under the window's name root.
    /// </summary>
    public GameObject GetLabelGameObject(RessType ressType, string ressName)
    {
        GameObject gb = ResourceMgr.GetInstantiateAsset(ressType, ressName, RessStorgeType.RST_Never, false, this) as GameObject;
        if (gb == null)
        {
            return null;
        }
        Transform root = GetNameRootTrans();
        gb.transform.parent = root != null ? root : transform;
        gb.transform.localPosition = Vector3.zero;
        gb.transform.localScale = Vector3.one;
        WindowRoot.SetLayer(gb, (root != null ? root : transform).gameObject.layer);
        return gb;
    }

    /// <summary>
    /// Turns a 3D name label to face the main camera.
    /// </summary>
    public void SetNameLabelDir(GameObject label)
    {
        Camera main = Camera.main;
        if (label != null && main != null)
        {
            label.transform.rotation = main.transform.rotation;
        }
    }

    /// <summary>
    /// Puts a name label over target's head (static objects once, others each update).
    /// </summary>
    public void SetNameLabelPos(Transform name, Transform target, bool isStatic = false, CharacterController cc = null, bool ignoreScale = false, int headOffsetY = 0)
    {
        if (name == null || target == null)
        {
            return;
        }
        if (cc == null)
        {
            cc = target.GetComponent<CharacterController>();
        }
        SetCharacterNameLabel(target, name, cc, hideNames, ignoreScale, headOffsetY);
    }

    /// <summary>
    /// A player's name as shown over them: own country in white, others in red.
    /// </summary>
    public string GetPlayerNameText(string name, int country, long rid, int level)
    {
        if (rid == CAccMgr.Instance.RID || country == CAccMgr.Instance.CountryType || country <= 0)
        {
            return name;
        }
        return TortaDorString.LinkString("<color=#ff3a3a>", name, "</color>");
    }

    /// <summary>
    /// Fills a name label: name, VIP, guild, title, job, country and HP bar (per, -1 none).
    /// </summary>
    public void SetNameTitle(Transform trans, string name, int country, int vip, string guildName, int titleID, int job,
        float per, bool needUpdatePos, long rid, int type = 0, string nameNoColor = null, bool isSelf = false)
    {
        if (trans == null)
        {
            return;
        }
        Transform nameTrans = GetTrans(trans, "name");
        SetTextOf(nameTrans != null ? nameTrans : trans, name);
        Transform guildTrans = GetTrans(trans, "guild");
        SetActive(guildTrans, !string.IsNullOrEmpty(guildName));
        SetTextOf(guildTrans, guildName);
        SetVipTrans(GetTrans(trans, "vip"), vip, false);
        Transform titleTrans = GetTrans(trans, "title");
        SetActive(titleTrans, titleID > 0);
        if (titleID > 0)
        {
            SetSpriteFromSelfAtlas(titleTrans, TortaDorString.LinkString("title_", titleID));
        }
        Transform countryTrans = GetTrans(trans, "country");
        SetActive(countryTrans, country > 0);
        if (country > 0)
        {
            SetSpriteFromSelfAtlas(countryTrans, GetCountryIcon(country));
        }
        Transform hpTrans = GetTrans(trans, "hp");
        SetActive(hpTrans, per >= 0f);
        if (per >= 0f)
        {
            SetFillSprite(hpTrans, per);
        }
        if (isSelf)
        {
            Vector3 pos = trans.localPosition;
            trans.localPosition = new Vector3(pos.x, selfNameHeight, pos.z);
        }
    }

    private void SetTextOf(Transform trans, string text)
    {
        if (trans == null)
        {
            return;
        }
        TextMesh mesh = trans.GetComponent<TextMesh>();
        if (mesh != null)
        {
            mesh.text = text ?? "";
            return;
        }
        SetLabel(trans, text ?? "");
    }

    /// <summary>
    /// The button that hides or shows the other players: its "show" or "hide" look.
    /// </summary>
    public void InitInvisibleBtn(Transform btn, bool showOther)
    {
        if (btn == null)
        {
            return;
        }
        SetActive(GetTrans(btn, "show"), showOther);
        SetActive(GetTrans(btn, "hide"), !showOther);
    }

    #endregion

    #region player tabs

    /// <summary>
    /// Goes from one tab of the player's windows to another (equipment, fashion, wing, ornament,
    /// title): this window closes and the tab's window opens.
    /// </summary>
    public void SwitchPlayerItemWindow(PlayerWindowSwitchType type)
    {
        TortaDorWindowEnum target = TortaDorWindowEnum.weapon_main_ui_window;
        switch (type)
        {
            case PlayerWindowSwitchType.Avatar: target = TortaDorWindowEnum.clothes_main_ui_window; break;
            case PlayerWindowSwitchType.Wing: target = TortaDorWindowEnum.swings_main_ui_window; break;
            case PlayerWindowSwitchType.Ornament: target = TortaDorWindowEnum.ornament_main_ui_window; break;
            case PlayerWindowSwitchType.Title: target = TortaDorWindowEnum.title_enter_ui_window; break;
        }
        if (target == m_currentWindowEnum)
        {
            return;
        }
        InitWindow(false, 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(target, true, 0, "");
    }

    /// <summary>
    /// The red points of the player window tabs (step1 equipment, step2 fashion, step5 title).
    /// </summary>
    public void SetPlayerWindowTabRedPoint()
    {
        SetActive(GetTrans(GetTrans("step1"), "redPoint"), EquipSys.Instance != null && EquipSys.Instance.CheckRoleRedPoint());
        SetActive(GetTrans(GetTrans("step2"), "redPoint"), CClothesSys.Instance != null && CClothesSys.Instance.CheckClothesTabRedPoint());
        SetActive(GetTrans(GetTrans("step3"), "redPoint"), CClothesSys.Instance != null && CClothesSys.Instance.CheckWingCanAdvOrLvUp());
        SetActive(GetTrans(GetTrans("step5"), "redPoint"), CPlayerTitleSys.Instance != null && CPlayerTitleSys.Instance.CheckAllTitleRedPoint());
    }

    /// <summary>
    /// The player's guild name for the player windows ("" without a guild).
    /// </summary>
    public string GetFormatGuildNameStr()
    {
        SCGuildInfoRsp guild = GuildSys.Instance != null ? GuildSys.Instance.getGuildInfo() : null;
        if (guild == null || string.IsNullOrEmpty(guild.name))
        {
            return "";
        }
        return TortaDorString.LinkString("[48b4f2]<", guild.name, ">[-]");
    }

    #endregion

    #region cards, effects and models

    /// <summary>
    /// Closing state of a window closed by the system (the manager's CLOSE_STATE), not by the
    /// player.
    /// </summary>
    public const int SYS_AUTO_CLOSE_STATE = CLOSE_STATE;

    /// <summary>
    /// Opening state of the equipment tips that show the suit bonus (as its openers pass it).
    /// </summary>
    public const int PACKAGE_SHOW_SUIT_BUFF = 2;

    /// <summary>
    /// Name of the stand under UI models.
    /// </summary>
    public string liangHuaTaiStr = "lianhuatai";

    /// <summary>
    /// Sprite name of the quality frames (followed by the quality).
    /// </summary>
    public string m_qualityFrame = "square_quality_";

    /// <summary>
    /// Render layer of the window and its UI camera, set by InitCamera (-1 before it and after
    /// the camera is released).
    /// </summary>
    public int m_layer = -1;

    public int GetLayer()
    {
        return m_layer;
    }

    /// <summary>
    /// A card cell from a card's data (or a locked cell without one).
    /// </summary>
    public void InitCard(Transform trans, tortador.CardInfo_one cardInfo)
    {
        if (cardInfo == null)
        {
            SetActive(GetTrans(trans, "icon"), false);
            SetActive(GetTrans(trans, "quality"), false);
            SetActive(GetTrans(trans, "lock"), true);
            SetActive(GetTrans(trans, "qulityPlus"), false);
            return;
        }
        SetActive(GetTrans(trans, "lock"), false);
        SetActive(GetTrans(trans, "icon"), true);
        SetActive(GetTrans(trans, "quality"), true);
        zenrelin.CardState cardState = ResourceSys.Instance.GetEntry<zenrelin.ResCardStateList>(cardInfo.id) as zenrelin.CardState;
        if (cardState != null)
        {
            SetSprite(GetTrans(trans, "icon"), cardState.icon);
        }
        SetCardQulity(GetTrans(trans, "quality"), cardInfo.adv_level);
        Vector2 adv = GetQualityByAdvLevel(cardInfo.adv_level);
        SetActive(GetTrans(trans, "qulityPlus"), adv.y != 0f);
        if (adv.y != 0f)
        {
            SetSprite(GetTrans(trans, "qulityPlus"), TortaDorString.LinkString("frame_common_plus", (int)adv.y));
        }
        InitToolShowCard(GetTrans(trans, "icon_frame"), new CCardSys.CCard(cardInfo), false, null, null, false);
    }

    /// <summary>
    /// A hero cell of a card at widget depth depth (an empty cell without a card).
    /// </summary>
    public void InitCard(Transform trans, CCardSys.CCard card, int depth)
    {
        if (trans == null)
        {
            return;
        }
        SetActive(GetTrans(trans, "icon"), card != null);
        SetActive(GetTrans(trans, "quality"), card != null);
        if (card != null)
        {
            LoadIcon(GetTrans(trans, "icon"), card.m_icon);
            SetCardQulity(GetTrans(trans, "quality"), card.m_advLevel);
            SetActive(GetTrans(trans, "stars"), true);
            SetLabel(GetTrans(trans, "stars"), GetCardStar(card.m_starLevel));
        }
        SetGameObjectDepth(trans.gameObject, depth);
    }

    /// <summary>
    /// The hero cell of team slot slot for the card cardId (0 empty).
    /// </summary>
    public void InitCard(Transform trans, int cardId, int slot, int depth)
    {
        CCardSys.CCard card = cardId > 0 ? CCardSys.Instance.GetEnableCardByID(cardId) : null;
        InitCard(trans, card, depth);
        SetActive(GetTrans(trans, "empty"), card == null);
    }

    /// <summary>
    /// A card cell whose click opens the card's tips.
    /// </summary>
    public void InitToolShowCard(Transform trans, CCardSys.CCard card, bool isNull = false,
        TortaDorScollView scrollView = null, TortaDorLimitScrollView limitScrollView = null, bool isShop = false)
    {
        if (trans == null)
        {
            return;
        }
        if (isNull || card == null)
        {
            UIEventListener.Get(trans.gameObject).onClick = null;
            return;
        }
        CToolTipsItem tips = new CToolTipsItem(isShop ? TipsEnum.TE_ShopCard : TipsEnum.TE_Card, card, card.m_name,
            (int)GetQualityByAdvLevel(card.m_advLevel).x, card.m_icon, trans, scrollView, limitScrollView);
        UIEventListener.Get(trans.gameObject).onClick = (gb) => ShowToolTips(tips);
    }

    /// <summary>
    /// A card (or, with isPet, pet) cell of a card table row whose click opens its tips.
    /// </summary>
    public void InitToolShowCardItem(Transform trans, zenrelin.CardState cardState, bool isNull = false,
        TortaDorScollView scrollView = null, TortaDorLimitScrollView limitScrollView = null, bool isPet = false)
    {
        if (trans == null)
        {
            return;
        }
        if (isNull || cardState == null)
        {
            UIEventListener.Get(trans.gameObject).onClick = null;
            return;
        }
        CToolTipsItem tips = new CToolTipsItem(isPet ? TipsEnum.TE_Pet : TipsEnum.TE_ShopCard, cardState, cardState.name,
            cardState.quality, cardState.icon, trans, scrollView, limitScrollView);
        UIEventListener.Get(trans.gameObject).onClick = (gb) => ShowToolTips(tips);
    }

    /// <summary>
    /// The card's kind (its job) as the sprite of trans.
    /// </summary>
    public void SetCardType(Transform trans, CCardSys.CCard card)
    {
        if (card != null)
        {
            SetSpriteFromSelfAtlas(trans, TortaDorString.LinkString("ico_card_type_", card.m_cardType));
        }
    }

    /// <summary>
    /// Puts the quality effect of an item cell (effect "fx_quality_type_quality") over trans,
    /// scaled, at render depth; quality 0 removes it.
    /// </summary>
    public void AddFXForEquip(Transform trans, int type, int quality, float scale, int depth = 4)
    {
        SetCellFx(trans, quality > 0 ? TortaDorString.LinkString("fx_quality_", type, "_", quality) : null, scale, depth);
    }

    /// <summary>
    /// The quality effect of equipment: from its quality, brighter with its promotion level.
    /// </summary>
    public void AddFXForEquipNew(Transform trans, int promotionLv, int quality, float scale, int depth)
    {
        SetCellFx(trans, quality >= 4 ? TortaDorString.LinkString("fx_equip_quality_", quality, promotionLv > 0 ? "_plus" : "") : null, scale, depth);
    }

    private void SetCellFx(Transform trans, string fxName, float scale, int depth)
    {
        if (trans == null)
        {
            return;
        }
        Transform old = trans.Find("cell_fx");
        if (old != null)
        {
            Destroy(old.gameObject);
        }
        if (string.IsNullOrEmpty(fxName))
        {
            return;
        }
        GameObject fx = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, fxName, RessStorgeType.RST_Never, false, this) as GameObject;
        if (fx == null)
        {
            return;
        }
        fx.name = "cell_fx";
        fx.transform.parent = trans;
        fx.transform.localPosition = new Vector3(0f, 0f, -depth * 0.01f);
        fx.transform.localScale = Vector3.one * scale;
        WindowRoot.SetLayer(fx, trans.gameObject.layer);
    }

    /// <summary>
    /// The stand under a UI model (made once, reused): returns it.
    /// </summary>
    public GameObject ShowLianHuaTai(Transform model, GameObject stand, float scale)
    {
        if (model == null)
        {
            return stand;
        }
        if (stand == null)
        {
            stand = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, liangHuaTaiStr, RessStorgeType.RST_Never, false, this) as GameObject;
            if (stand == null)
            {
                return null;
            }
            stand.name = liangHuaTaiStr;
        }
        stand.transform.parent = model;
        stand.transform.localPosition = Vector3.zero;
        stand.transform.localRotation = Quaternion.identity;
        stand.transform.localScale = Vector3.one * scale;
        WindowRoot.SetLayer(stand, model.gameObject.layer);
        stand.SetActive(true);
        return stand;
    }

    /// <summary>
    /// Lets the player turn a card's model by dragging its stand.
    /// </summary>
    public CDragRotate AddCardDragRotation(Transform trans, int cardId)
    {
        if (trans == null)
        {
            return null;
        }
        CDragRotate rotate = TortaDorTools.GetOrAddComponent<CDragRotate>(trans.gameObject);
        rotate.enabled = true;
        rotate.m_target = trans.childCount > 0 ? trans.GetChild(0) : trans;
        if (trans.GetComponent<Collider>() == null)
        {
            BoxCollider box = trans.gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(300f, 400f, 0f);
        }
        return rotate;
    }

    /// <summary>
    /// Sizes the particle effects under gb with size.
    /// </summary>
    public void AutoSizeParticle(GameObject gb, float size)
    {
        if (gb == null)
        {
            return;
        }
        ParticleSystem[] particles = gb.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].transform.localScale = Vector3.one * size;
        }
    }

    /// <summary>
    /// The appearing effect of a reward cell.
    /// </summary>
    public void showResultItemBornFx(Transform trans, float size)
    {
        SetCellFx(trans, "fx_item_born", size / 88f, 0);
    }

    /// <summary>
    /// Hides the wing of the model (the window's "PlayerControl" one when none is given).
    /// </summary>
    public void HideWing(Transform playerControl = null)
    {
        Transform wing = GetTrans(playerControl != null ? playerControl : GetTrans("PlayerControl"), "wing");
        SetActive(wing, false);
    }

    /// <summary>
    /// The window's background camera drawn just below the window's camera, on its layer.
    /// </summary>
    public void SetBackGroundCameraWithWndLayer()
    {
        Transform bg = GetTrans("BackGroundCamera");
        if (bg == null || m_cameraStruct == null)
        {
            return;
        }
        Camera camera = bg.GetComponent<Camera>();
        if (camera != null)
        {
            TortaDorTools.SetCameraDepth(camera, m_cameraStruct.m_depth - 1);
            camera.cullingMask = 1 << m_cameraStruct.m_layer;
        }
    }

    /// <summary>
    /// Fits a widget to the screen's aspect on each side (left, right, top, bottom).
    /// </summary>
    /// <summary>
    /// Widens a widget (or box) for a screen wider than 1136 UI units: each side given as rigid
    /// takes half the extra width, normal a quarter. Returns the new size, zero when nothing
    /// changed.
    /// </summary>
    public Vector3 SelfAdaptScale(Transform trans, AdaptType left, AdaptType right, AdaptType top, AdaptType bottom)
    {
        if (trans == null)
        {
            return Vector3.zero;
        }
        float extraW = TortaDorWindowMgr.Instance.GetScreenWidth() - 1136f;
        if (extraW <= 0f)
        {
            return Vector3.zero;
        }
        int grow = 0;
        if (left == AdaptType.rigid) grow += (int)(extraW / 2f);
        if (right == AdaptType.rigid) grow += (int)(extraW / 2f);
        if (left == AdaptType.normal) grow += (int)(extraW / 4f);
        if (right == AdaptType.normal) grow += (int)(extraW / 4f);
        if (grow == 0)
        {
            return Vector3.zero;
        }
        UIWidget widget = trans.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.width += grow;
            return new Vector3(widget.width, widget.height, 0f);
        }
        BoxCollider box = trans.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.size = new Vector3(box.size.x + grow, box.size.y, box.size.z);
            return box.size;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// The days of an activity ("1,3,5") in Chinese numerals ("一、三、五"); 7 is the
    /// week's last day ("日").
    /// </summary>
    public string timeNumberToChinese(string days)
    {
        if (string.IsNullOrEmpty(days))
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        string[] parts = days.Split(new char[] { ',', ';', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < parts.Length; i++)
        {
            int day;
            if (!int.TryParse(parts[i], out day))
            {
                continue;
            }
            if (sb.Length > 0)
            {
                sb.Append("、");
            }
            sb.Append(day == 7 ? "日" : TortaDorTools.GetChineseNumeric(day));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Waits a frame and then turns the window's camera off and on again (so it redraws in
    /// order after models were added).
    /// </summary>
    public IEnumerator YieldResetCameraEnbaled()
    {
        yield return null;
        if (m_cameraStruct != null && m_cameraStruct.m_camera != null)
        {
            m_cameraStruct.m_camera.enabled = false;
            m_cameraStruct.m_camera.enabled = true;
        }
    }

    /// <summary>
    /// Name of a level difficulty.
    /// </summary>
    public string GetChapterHard(int difficult)
    {
        switch (difficult)
        {
            case 1: return "普通";
            case 2: return "精英";
            case 3: return "地狱";
        }
        return difficult.ToString();
    }

    /// <summary>
    /// The attribute lines of an item ("" without attributes).
    /// </summary>
    public string GetItemPPLabel(zenrelin.ResItem item, PPFormatType format = PPFormatType.PPFT_breif)
    {
        if (item == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        GetAttrStrBuild(ref sb, item.maxHP, item.attack, item.defense, item.magicDefense, item.hit, item.dodge, item.crit, false);
        return sb.ToString();
    }

    public string GetItemPPLabel(zenrelin.ResItem item, int format)
    {
        return GetItemPPLabel(item, (PPFormatType)format);
    }

    /// <summary>
    /// Appends the non-zero attributes, one per line ("name +value"); withZero keeps zeros too.
    /// </summary>
    public void GetAttrStrBuild(ref StringBuilder sb, float hp, float attack, float defense, float magicDefense,
        float hit, float dodge, float crit, bool withZero)
    {
        if (sb == null)
        {
            sb = new StringBuilder();
        }
        AppendAttr(sb, "生命", hp, withZero);
        AppendAttr(sb, "攻击", attack, withZero);
        AppendAttr(sb, "物防", defense, withZero);
        AppendAttr(sb, "法防", magicDefense, withZero);
        AppendAttr(sb, "命中", hit, withZero);
        AppendAttr(sb, "闪避", dodge, withZero);
        AppendAttr(sb, "暴击", crit, withZero);
    }

    private static void AppendAttr(StringBuilder sb, string name, float value, bool withZero)
    {
        if (value == 0f && !withZero)
        {
            return;
        }
        if (sb.Length > 0)
        {
            sb.Append('\n');
        }
        sb.Append(name).Append(" +").Append((long)value);
    }

    /// <summary>
    /// The top bar's stamina entry (add_wood_btn): opens the stamina buy window, or its no-more-buys state
    /// once today's buys are used (as the dungeon windows' own HandleAddWood do).
    /// </summary>
    public void HandleAddWood(object p1 = null, object p2 = null)
    {
        BuyDiamondWindow.InitWindowType(PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime()
            ? DiamondPopUpWindowType.TYPE_CantBuy : DiamondPopUpWindowType.TYPE_CanBuy);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
    }

    #endregion

    #region more cells

    /// <summary>
    /// Opening state of the equipment tips that show only the attributes (as its openers pass it).
    /// </summary>
    public const int PACKAGE_SHOW_ATTR_ONLY = 1;

    /// <summary>
    /// The first reward of a battle prize in a cell (icon, quality, count, tips on click).
    /// </summary>
    public void SetRewardItem(Transform trans, zenrelin.ResBattlePrize prize, TortaDorScollView scrollView)
    {
        if (trans == null)
        {
            return;
        }
        bool has = prize != null && prize.prizeitem.Count > 0;
        SetActive(trans, has);
        if (!has)
        {
            return;
        }
        zenrelin.ResItem item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(prize.prizeitem[0].id) as zenrelin.ResItem;
        InitToolShowItem(trans, item, item == null, scrollView, null);
        SetLabel(GetTrans(trans, "num"), GetShowNumber(prize.prizeitem[0].num));
    }

    /// <summary>
    /// An item id and count in a reward cell.
    /// </summary>
    public void SetRewardItem(Transform trans, int itemID, int num)
    {
        if (trans == null)
        {
            return;
        }
        zenrelin.ResItem item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(itemID) as zenrelin.ResItem;
        SetActive(trans, item != null);
        if (item == null)
        {
            return;
        }
        InitToolShowItem(trans, item, false, null, null);
        SetLabel(GetTrans(trans, "num"), GetShowNumber(num));
    }

    /// <summary>
    /// True when the item has a second (small) icon.
    /// </summary>
    public bool HasIcon1(int itemID)
    {
        zenrelin.ResItem item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(itemID) as zenrelin.ResItem;
        return item != null && !string.IsNullOrEmpty(item.icon1);
    }

    /// <summary>
    /// A widget's box (left, bottom, right, top) in the space of relativeTo (its parent when
    /// null).
    /// </summary>
    public Vector4 GetWidgetBounds(UIWidget widget, Transform relativeTo)
    {
        if (widget == null)
        {
            return Vector4.zero;
        }
        Transform trans = widget.transform;
        Vector3 pos = trans.localPosition;
        if (relativeTo != null && trans.parent != null)
        {
            pos = relativeTo.InverseTransformPoint(trans.parent.TransformPoint(pos));
        }
        Vector2 pivot = widget.pivotOffset;
        float left = pos.x - pivot.x * widget.width;
        float bottom = pos.y - pivot.y * widget.height;
        return new Vector4(left, bottom, left + widget.width, bottom + widget.height);
    }

    /// <summary>
    /// Shows the texts rising one after another from root (its children "label0", "label1"...,
    /// their tweens replayed); cb runs when the last one has gone.
    /// </summary>
    public void ShowAttLabelFly(Transform root, List<string> texts, Action cb = null)
    {
        if (root == null || texts == null)
        {
            if (cb != null) cb();
            return;
        }
        SetActive(root, true);
        for (int i = 0; i < root.childCount; i++)
        {
            Transform label = root.GetChild(i);
            bool used = i < texts.Count;
            SetActive(label, used);
            if (used)
            {
                SetLabel(label, texts[i]);
                PlayTweensInChildren(label, true);
            }
        }
        if (cb != null)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() => cb(), 1f + 0.2f * texts.Count);
        }
    }

    /// <summary>
    /// Stretches a list row (its background widget) to width.
    /// </summary>
    public void SelfAdaptItem(Transform trans, float width)
    {
        if (trans == null)
        {
            return;
        }
        UIWidget widget = trans.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.width = Mathf.RoundToInt(width);
        }
    }

    /// <summary>
    /// The texture loaded under path on a UITexture.
    /// </summary>
    public void SetTexture(Transform trans, string path)
    {
        if (trans == null)
        {
            return;
        }
        UITexture texture = trans.GetComponent<UITexture>();
        if (texture != null)
        {
            texture.mainTexture = ResourceMgr.InitAsset(RessType.RT_UIItem, path) as Texture;
        }
    }

    /// <summary>
    /// A server row: its name, whether the player has a role there.
    /// </summary>
    public void InitSvrItem(Transform trans, lorlano.SCDirServer server)
    {
        if (trans == null || server == null)
        {
            return;
        }
        SetLabel(GetTrans(trans, "name"), server.name);
        SetActive(GetTrans(trans, "ico_role"), server.hasRole);
    }

    /// <summary>
    /// The text an input starts with.
    /// </summary>
    public void SetInputStartLabel(Transform trans, string text)
    {
        if (trans == null)
        {
            return;
        }
        UIInput input = trans.GetComponent<UIInput>();
        if (input != null)
        {
            input.value = text ?? "";
        }
        else
        {
            SetLabel(trans, text ?? "");
        }
    }

    /// <summary>
    /// A click on the cell opens the equipment's tips (with its suit bonus and runes).
    /// </summary>
    public void InitToolClickEquip(Transform trans, EquipData equip, zenrelin.ResEquipSuitBuff suitBuff, CFuWenInfoItem fuwenItem)
    {
        if (trans == null)
        {
            return;
        }
        if (equip == null || equip.m_tableData == null)
        {
            UIEventListener.Get(trans.gameObject).onClick = null;
            return;
        }
        CToolTipsItem tips = new CToolTipsItem(TipsEnum.TE_Equip, equip, equip.m_tableData.name, equip.m_tableData.quality,
            equip.m_tableData.icon, trans, null, null, equip.m_promotionLv);
        tips.m_fuwenItemInfo = fuwenItem;
        if (suitBuff != null)
        {
            tips.m_epSuitBuffID = suitBuff.ID;
        }
        UIEventListener.Get(trans.gameObject).onClick = (gb) => ShowToolTips(tips);
    }

    /// <summary>
    /// A click on the cell opens the mount equipment's tips.
    /// </summary>
    public void InitToolClickMountEquip(Transform trans, EquipData equip)
    {
        if (trans == null)
        {
            return;
        }
        if (equip == null || equip.m_tableData == null)
        {
            UIEventListener.Get(trans.gameObject).onClick = null;
            return;
        }
        CToolTipsItem tips = new CToolTipsItem(TipsEnum.TE_Mount, equip, equip.m_tableData.name, equip.m_mountEquipQuality,
            equip.m_tableData.icon, trans, null, null, equip.m_promotionLv);
        UIEventListener.Get(trans.gameObject).onClick = (gb) => ShowToolTips(tips);
    }

    #endregion

    #region tips texts

    /// <summary>
    /// An item's description.
    /// </summary>
    public string GetItemDesc(zenrelin.ResItem item)
    {
        return item != null && item.describe != null ? item.describe.Replace("\\n", "\n") : "";
    }

    /// <summary>
    /// A gem's attributes, then its description.
    /// </summary>
    public string GetGemDesc(zenrelin.ResItem item)
    {
        if (item == null)
        {
            return "";
        }
        string attrs = GetItemPPLabel(item);
        string desc = GetItemDesc(item);
        return string.IsNullOrEmpty(attrs) ? desc : TortaDorString.LinkString(attrs, "\n", desc);
    }

    public string GetWeaponDesc(Weapon weapon)
    {
        if (weapon == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        GetAttrStrBuild(ref sb, weapon.hp, weapon.attack, weapon.defense, weapon.magicDefense, weapon.hit, weapon.dodge, weapon.crit, false);
        return sb.ToString();
    }

    /// <summary>
    /// A wing's attributes (withZero keeps the zero ones).
    /// </summary>
    public string GetWingItemDesc(zenrelin.ResWingItem wing, bool withZero = false)
    {
        if (wing == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        GetAttrStrBuild(ref sb, wing.hp, wing.attack, wing.defense, wing.magicDefense, wing.hit, wing.dodge, wing.crit, withZero);
        return sb.ToString();
    }

    /// <summary>
    /// The reward shown for a drop id in a cell.
    /// </summary>
    public void SetRewardItem(Transform trans, int itemID)
    {
        SetRewardItem(trans, itemID, 1);
        SetActive(GetTrans(trans, "num"), false);
    }

    #endregion

    #region fight window

    /// <summary>
    /// Read by the per-frame placing of the HP bars over the characters (DradeRaZhuangWindow.Update): while
    /// set, every bar is placed again, moved or not, and the pass clears it.
    /// </summary>
    protected bool m_needUpdateHPPos = true;

    /// <summary>
    /// Asks the HP bars over the characters to be placed again on the next update.
    /// </summary>
    public void ResetNeedUpdateHPPos()
    {
        m_needUpdateHPPos = true;
    }

    /// <summary>
    /// The wake-up effect of a card model for its wake-up level (none at 0), sized to the model.
    /// </summary>
    public void InitCardWakeUpEffect(Transform model, int wakeUpSort, float modelSize)
    {
        ReplaceModelFx(model, "fx_wakeup", wakeUpSort, modelSize);
    }

    /// <summary>
    /// Replaces the effect child fxName of a model with the effect fxName_level (none at level 0),
    /// at the model's origin, scaled and on the model's layer.
    /// </summary>
    private void ReplaceModelFx(Transform model, string fxName, int level, float scale)
    {
        if (model == null)
        {
            return;
        }
        Transform old = model.Find(fxName);
        if (old != null)
        {
            Destroy(old.gameObject);
        }
        if (level <= 0)
        {
            return;
        }
        GameObject fx = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, TortaDorString.LinkString(fxName, "_", level), RessStorgeType.RST_Never, false, this) as GameObject;
        if (fx == null)
        {
            return;
        }
        fx.name = fxName;
        fx.transform.parent = model;
        fx.transform.localPosition = Vector3.zero;
        fx.transform.localScale = Vector3.one * scale;
        WindowRoot.SetLayer(fx, model.gameObject.layer);
    }

    #endregion

    #region UI models

    /// <summary>
    /// Shows the player's model modelName under the window's "PlayerControl" (made once; the
    /// other models there are hidden) with the wing the player wears.
    /// </summary>
    public void ShowPeopleAndWing(string modelName)
    {
        Transform playerControl = GetTrans("PlayerControl");
        Transform model = ShowModel(playerControl, modelName);
        if (model == null)
        {
            return;
        }
        zenrelin.ResWingItem wing = CClothesSys.Instance != null ? CClothesSys.Instance.GetUseWingItem() : null;
        if (wing != null && !m_hideSelfWing)
        {
            ShowWing(playerControl, wing, CClothesSys.Instance.GetUseWingScaleForSex(), true, -1, CAccMgr.Instance.Sex);
        }
        else
        {
            HideWing(playerControl);
        }
    }

    /// <summary>
    /// The model modelName under the window's "PlayerControl", without the wing.
    /// </summary>
    public void ShowPeopleInitPrefab(string modelName)
    {
        ShowModel(GetTrans("PlayerControl"), modelName);
    }

    private Transform ShowModel(Transform parent, string modelName)
    {
        if (parent == null || string.IsNullOrEmpty(modelName))
        {
            return null;
        }
        Transform model = parent.Find(modelName);
        if (model == null)
        {
            GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, modelName, RessStorgeType.RST_Never, false, this) as GameObject;
            if (gb == null)
            {
                return null;
            }
            gb.name = modelName;
            model = gb.transform;
            model.parent = parent;
            model.localPosition = Vector3.zero;
            model.localRotation = Quaternion.identity;
            model.localScale = Vector3.one;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child != model && child.name != "wing" && child.name != liangHuaTaiStr)
            {
                child.gameObject.SetActive(false);
            }
        }
        model.gameObject.SetActive(true);
        WindowRoot.SetLayer(model.gameObject, parent.gameObject.layer);
        return model;
    }

    /// <summary>
    /// Puts the wing model of wing on the model under playerControl, scaled (the player's own
    /// wing when isSelf).
    /// </summary>
    public void ShowWing(Transform playerControl, zenrelin.ResWingItem wing, float scale, bool isSelf, int posLev = -1, int sex = -1)
    {
        if (playerControl == null || wing == null || string.IsNullOrEmpty(wing.wingmodel))
        {
            HideWing(playerControl);
            return;
        }
        Transform wingTrans = GetTrans(playerControl, "wing");
        if (wingTrans == null || wingTrans.childCount == 0 || wingTrans.GetChild(0).name != wing.wingmodel)
        {
            if (wingTrans != null)
            {
                Destroy(wingTrans.gameObject);
            }
            GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, wing.wingmodel, RessStorgeType.RST_Never, false, this) as GameObject;
            if (gb == null)
            {
                return;
            }
            gb.name = wing.wingmodel;
            GameObject holder = new GameObject("wing");
            wingTrans = holder.transform;
            wingTrans.parent = playerControl;
            wingTrans.localPosition = Vector3.zero;
            wingTrans.localRotation = Quaternion.identity;
            gb.transform.parent = wingTrans;
            gb.transform.localPosition = Vector3.zero;
            gb.transform.localRotation = Quaternion.identity;
            gb.transform.localScale = Vector3.one;
        }
        wingTrans.localScale = Vector3.one * scale;
        WindowRoot.SetLayer(wingTrans.gameObject, playerControl.gameObject.layer);
        wingTrans.gameObject.SetActive(true);
    }

    #endregion

    #region weapons

    /// <summary>
    /// The name of a mount equipment's slot, written after its quality in the tips and the making list
    /// (as GetEquipTypeText names the weapon kinds); no slot gives no name.
    /// </summary>
    public static string GetMountEquipTypeText(MountEquipPos pos)
    {
        switch (pos)
        {
            case MountEquipPos.Saddle:
                return "马鞍";
            case MountEquipPos.Reins:
                return "缰绳";
            case MountEquipPos.Stirrups:
                return "马镫";
            case MountEquipPos.Horseshoes:
                return "马蹄铁";
            case MountEquipPos.Barding:
                return "马铠";
            case MountEquipPos.Bells:
                return "马铃";
            default:
                return "";
        }
    }

    /// <summary>
    /// Gives a bow (gong) weapon model the animator controller of its weapon for sex.
    /// </summary>
    public static void SetGongAnimatorController(string weaponName, int sex, Transform weapon)
    {
        if (weapon == null || string.IsNullOrEmpty(weaponName))
        {
            return;
        }
        Animator animator = weapon.GetComponentInChildren<Animator>();
        if (animator == null)
        {
            return;
        }
        string controllerName = TortaDorString.LinkString(weaponName, "_", sex);
        RuntimeAnimatorController controller = ResourceMgr.InitAsset(RessType.RT_WeanponController, controllerName, RessStorgeType.RST_Never) as RuntimeAnimatorController;
        if (controller != null)
        {
            animator.runtimeAnimatorController = controller;
        }
    }

    /// <summary>
    /// Puts the weapon model modelName in the node nodeName of the model owner.
    /// </summary>
    public void InitWeapon(string modelName, Transform owner, string nodeName)
    {
        Transform node = GetTrans(owner, nodeName);
        if (node == null || string.IsNullOrEmpty(modelName))
        {
            return;
        }
        for (int i = node.childCount - 1; i >= 0; i--)
        {
            Destroy(node.GetChild(i).gameObject);
        }
        GameObject weapon = ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, modelName, RessStorgeType.RST_Never, false, this) as GameObject;
        if (weapon == null)
        {
            return;
        }
        weapon.transform.parent = node;
        weapon.transform.localPosition = Vector3.zero;
        weapon.transform.localRotation = Quaternion.identity;
        weapon.transform.localScale = Vector3.one;
        WindowRoot.SetLayer(weapon, node.gameObject.layer);
    }

    #endregion

    #region pets in the field

    /// <summary>
    /// The event system, for windows that keep it.
    /// </summary>
    protected EventSys m_eventSys;

    /// <summary>
    /// HP bars over the pets in the field, by pet.
    /// </summary>
    private Dictionary<PetData, Transform> m_petInfoDic = new Dictionary<PetData, Transform>();

    /// <summary>
    /// Shows (show) or hides a pet's HP bar, made the first time from "label_pet_hp".
    /// </summary>
    public void AddPetInfoInField(PetData pet, bool show)
    {
        if (pet == null)
        {
            return;
        }
        Transform bar;
        if (!m_petInfoDic.TryGetValue(pet, out bar) || bar == null)
        {
            GameObject gb = GetLabelGameObject(RessType.RT_FightUIItem, "label_pet_hp");
            if (gb == null)
            {
                return;
            }
            bar = gb.transform;
            m_petInfoDic[pet] = bar;
        }
        SetActive(bar, show && pet.m_isShowHP);
        UpdatePetInfo(pet, bar);
    }

    public void RemovePetInfoInField(PetData pet)
    {
        Transform bar;
        if (pet != null && m_petInfoDic.TryGetValue(pet, out bar))
        {
            m_petInfoDic.Remove(pet);
            if (bar != null)
            {
                Destroy(bar.gameObject);
            }
        }
    }

    /// <summary>
    /// Moves every pet's HP bar over its pet and refreshes its fill.
    /// </summary>
    public void UpdatePetInfoInField()
    {
        List<PetData> gone = new List<PetData>();
        foreach (KeyValuePair<PetData, Transform> pair in m_petInfoDic)
        {
            if (pair.Value == null || pair.Key.m_gb == null)
            {
                gone.Add(pair.Key);
                continue;
            }
            UpdatePetInfo(pair.Key, pair.Value);
        }
        for (int i = 0; i < gone.Count; i++)
        {
            RemovePetInfoInField(gone[i]);
        }
    }

    private void UpdatePetInfo(PetData pet, Transform bar)
    {
        if (bar == null || pet.m_gb == null)
        {
            return;
        }
        SetNameLabelPos(bar, pet.m_gb.transform);
        double max = pet.m_maxHP;
        SetFillSprite(GetTrans(bar, "hp"), max > 0 ? (float)(pet.m_currentHP / max) : 0f);
    }

    #endregion

    #region small lookups

    public T GetComponetInChild<T>(Transform parent, string name) where T : Component
    {
        Transform child = GetTrans(parent, name);
        return child != null ? child.GetComponent<T>() : null;
    }

    private static readonly Color[] ms_fuwenHoleColor = new Color[]
    {
        new Color(1f, 1f, 1f), new Color(0.93f, 0.27f, 0.27f), new Color(0.25f, 0.65f, 1f),
        new Color(0.29f, 0.89f, 0.2f), new Color(0.82f, 0.3f, 1f), new Color(1f, 0.61f, 0f),
    };

    /// <summary>
    /// The tint of a rune socket by its hole index.
    /// </summary>
    public Color GetFuWenColor(int holeIndex)
    {
        if (holeIndex < 0)
        {
            holeIndex = 0;
        }
        return ms_fuwenHoleColor[holeIndex % ms_fuwenHoleColor.Length];
    }

    #endregion

    #region more tips cells

    private void SetTipsClick(Transform trans, CToolTipsItem tips)
    {
        if (trans == null)
        {
            return;
        }
        UIEventListener.Get(trans.gameObject).onClick = tips == null ? null : (gb) => ShowToolTips(tips);
    }

    /// <summary>
    /// A mount cell whose click opens the mount's tips.
    /// </summary>
    public void InitToolShowMount(Transform trans, MountItem mount)
    {
        if (mount == null || mount.m_mountCfg == null)
        {
            SetTipsClick(trans, null);
            return;
        }
        SetTipsClick(trans, new CToolTipsItem(TipsEnum.TE_Mount, mount, mount.m_mountCfg.name, mount.m_mountCfg.quality, mount.m_mountCfg.icon, trans));
    }

    /// <summary>
    /// A fashion (avatar) cell whose click opens its tips.
    /// </summary>
    public void InitAvatarTipsItem(Transform trans, tortador.Avatar avatar, bool isNull = false,
        TortaDorScollView scrollView = null, TortaDorLimitScrollView limitScrollView = null)
    {
        zenrelin.ResAvatar res = avatar != null ? ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(avatar.id) as zenrelin.ResAvatar : null;
        if (isNull || res == null)
        {
            SetTipsClick(trans, null);
            return;
        }
        SetTipsClick(trans, new CToolTipsItem(TipsEnum.TE_Avatar, avatar, res.name, res.quality, res.icon, trans, scrollView, limitScrollView));
    }

    /// <summary>
    /// A fashion reward cell: icon, quality, name, count and (with showTime) its time limit in
    /// days.
    /// </summary>
    public void SetAvatarDataToUI(Transform trans, zenrelin.ResAvatar avatar, int num, long time, bool showTime = false)
    {
        if (trans == null || avatar == null)
        {
            return;
        }
        LoadIcon(GetTrans(trans, "ico"), avatar.icon);
        SetQulity(GetTrans(trans, "quality"), avatar.quality);
        SetLabel(GetTrans(trans, "name"), TortaDorString.LinkString(GetQualityColorByQuality(avatar.quality), avatar.name));
        SetLabel(GetTrans(trans, "num"), TortaDorString.LinkString("[0eef48]X", GetShowNumber(num)));
        Transform timeTrans = GetTrans(trans, "time");
        SetActive(timeTrans, showTime && time > 0);
        if (showTime && time > 0)
        {
            SetLabel(timeTrans, TortaDorString.LinkString(time / 86400, "d"));
        }
    }

    public void InitToolShowPet(Transform trans, CPetInfoItem pet, bool isNull = false,
        TortaDorScollView scrollView = null, TortaDorLimitScrollView limitScrollView = null)
    {
        if (isNull || pet == null)
        {
            SetTipsClick(trans, null);
            return;
        }
        SetTipsClick(trans, new CToolTipsItem(TipsEnum.TE_Pet, pet, pet.name, pet.star_num, "", trans, scrollView, limitScrollView));
    }

    public void InitToolShowCardSkill(Transform trans, zenrelin.CardSkill skill)
    {
        if (skill == null)
        {
            SetTipsClick(trans, null);
            return;
        }
        SetTipsClick(trans, new CToolTipsItem(TipsEnum.TE_CardSkill, skill, skill.name, skill.quality, skill.icon, trans));
    }

    public void InitFishTaskTipsItem(Transform trans, zenrelin.FishTask task, bool isNull = false)
    {
        if (isNull || task == null)
        {
            SetTipsClick(trans, null);
            return;
        }
        SetTipsClick(trans, new CToolTipsItem(TipsEnum.TE_Fish, task, task.name, task.quality, "", trans));
    }

    public void InitFishRodsTipsItem(Transform trans, CFishItem rod, bool isNull = false)
    {
        if (isNull || rod == null)
        {
            SetTipsClick(trans, null);
            return;
        }
        SetTipsClick(trans, new CToolTipsItem(TipsEnum.TE_FishRod, rod, rod.m_name, rod.m_level, rod.m_icon, trans));
    }

    /// <summary>
    /// A pet's description (its table text).
    /// </summary>
    public string GetPetDesc(CPetInfoItem pet)
    {
        if (pet == null || pet.m_res == null)
        {
            return "";
        }
        return pet.m_res.describe ?? "";
    }

    public string GetCardDesc(CCardSys.CCard card)
    {
        return card != null && card.m_describ != null ? card.m_describ : "";
    }

    /// <summary>
    /// A fashion's attributes.
    /// </summary>
    public string GetAvatarDesc(tortador.Avatar avatar)
    {
        zenrelin.ResAvatar res = avatar != null ? ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(avatar.id) as zenrelin.ResAvatar : null;
        if (res == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        GetAttrStrBuild(ref sb, res.hp, res.attack, res.defense, res.magicDefense, res.hit, res.dodge, res.crit, false);
        return sb.ToString();
    }

    /// <summary>
    /// The fashion attributes of another player (from their details).
    /// </summary>
    public string GetAvatarSysDesc(tortador.Opponent basic, tortador.DetailInfo detail, bool withZero = true)
    {
        if (detail == null || detail.avatar == null)
        {
            return "";
        }
        zenrelin.ResAvatar res = ResourceSys.Instance.GetEntry<zenrelin.ResAvatarList>(detail.avatar.id) as zenrelin.ResAvatar;
        if (res == null)
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        GetAttrStrBuild(ref sb, res.hp, res.attack, res.defense, res.magicDefense, res.hit, res.dodge, res.crit, withZero);
        return sb.ToString();
    }

    /// <summary>
    /// The attributes of an equipment (table values).
    /// </summary>
    public string GetEuipDataDesc(EquipData equip)
    {
        if (equip == null || equip.m_tableData == null)
        {
            return "";
        }
        return GetItemPPLabel(equip.m_tableData);
    }

    #endregion

    #region mounts, pets and fashion effects

    /// <summary>
    /// Shows the mount model prefab under control (the window's "mountControl" when none), made
    /// once per mount; camera, when given, draws the control's layer.
    /// </summary>
    public void InitMountModule(string prefab, int mountId, Transform control = null, Camera camera = null)
    {
        if (control == null)
        {
            control = GetTrans("mountControl");
        }
        Transform model = ShowModelOf(control, prefab, RessType.RT_Hero, TortaDorString.LinkString("mount_", mountId));
        if (model != null && camera != null)
        {
            camera.cullingMask = 1 << control.gameObject.layer;
        }
    }

    private Transform ShowModelOf(Transform parent, string prefab, RessType ressType, string name)
    {
        if (parent == null || string.IsNullOrEmpty(prefab))
        {
            return null;
        }
        Transform model = parent.Find(name);
        if (model == null)
        {
            GameObject gb = ResourceMgr.GetInstantiateAsset(ressType, prefab, RessStorgeType.RST_Never, false, this) as GameObject;
            if (gb == null)
            {
                return null;
            }
            gb.name = name;
            model = gb.transform;
            model.parent = parent;
            model.localPosition = Vector3.zero;
            model.localRotation = Quaternion.identity;
            model.localScale = Vector3.one;
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child != model && child.name != liangHuaTaiStr)
            {
                child.gameObject.SetActive(false);
            }
        }
        model.gameObject.SetActive(true);
        WindowRoot.SetLayer(model.gameObject, parent.gameObject.layer);
        return model;
    }

    /// <summary>
    /// Lets the player turn a pet's model by dragging its stand.
    /// </summary>
    public CDragRotate AddPetDragRotation(Transform trans, int petId, bool playSound = false)
    {
        return AddCardDragRotation(trans, petId);
    }

    /// <summary>
    /// The gem effect of a fashion on a model: one from the hole level up (removed at 0).
    /// </summary>
    public void ShowClothesFX(Transform people, int holeLevel, int avatarId, float scale = 1f)
    {
        ReplaceModelFx(people, "fx_clothes", holeLevel, scale);
    }

    #endregion

    #region name label visibility

    /// <summary>
    /// Shows or hides the labels of the other players (as the "hide others" button asks).
    /// </summary>
    public void HideOrShowName(bool show, TortaDorDictionary<SceneObjectID, SceneObjectLabel> labels)
    {
        if (labels == null)
        {
            return;
        }
        for (int i = 0; i < labels.Count; i++)
        {
            SceneObjectLabel label = labels.GetValue(i);
            if (label != null && label.m_so != null && label.m_so.SceneObjectType == SceneObjectType.Player)
            {
                HideOrShowName(show, label);
            }
        }
    }

    /// <summary>
    /// Shows or hides one name label (and the label that goes with it).
    /// </summary>
    public void HideOrShowName(bool show, SceneObjectLabel label)
    {
        if (label == null)
        {
            return;
        }
        SetActive(label.m_nameTrans, show);
        SetActive(label.m_moreLabelTrans, show);
    }

    /// <summary>
    /// The gem effect of the player's fashion on a model, for the fashion worn.
    /// </summary>
    public void ShowClothesFX(Transform people, int holeLevel, float scale)
    {
        ShowClothesFX(people, holeLevel, CClothesSys.Instance != null ? CClothesSys.Instance.getCurClothesId() : 0, scale);
    }

    #endregion

    #region player models

    /// <summary>
    /// The character model of the character choice at pos under "PlayerControl", scaled by
    /// distFactor: it rises from startY to endY while turning once, in rotationTime seconds.
    /// </summary>
    public void InitPlayerPrefab(string modelName, Vector3 pos, float rotationTime = 0f, float distFactor = 1f, float startY = 0f, float endY = 0f)
    {
        Transform model = ShowModel(GetTrans("PlayerControl"), modelName);
        if (model == null)
        {
            return;
        }
        model.localScale = Vector3.one * distFactor;
        model.localPosition = new Vector3(pos.x, startY != endY ? startY : pos.y, pos.z);
        if (rotationTime > 0f)
        {
            if (startY != endY)
            {
                TweenPosition.Begin(model.gameObject, rotationTime, new Vector3(pos.x, endY, pos.z));
            }
            TweenRotation.Begin(model.gameObject, rotationTime, Quaternion.Euler(0f, 360f, 0f));
        }
    }

    /// <summary>
    /// A player's model under "PlayerControl" holding weapon (its model's second part in the
    /// right hand), with the suit effect of suitBuff.
    /// </summary>
    public void InitPlayerPrefab(EquipData weapon, string modelName, Transform parent, int sex, RessStorgeType storgeType, zenrelin.ResEquipSuitBuff suitBuff)
    {
        Transform control = parent != null ? parent : GetTrans("PlayerControl");
        Transform model = ShowModel(control, modelName);
        if (model == null)
        {
            return;
        }
        if (weapon != null && weapon.m_tableData != null && weapon.m_tableData.model.Count > 1)
        {
            InitWeapon(weapon.m_tableData.model[1], model, "weaponNodeRight");
        }
        int star = suitBuff != null && suitBuff.ID != null ? suitBuff.ID.star : 0;
        TortaDorUITools.AddSuitFxToPlayerModel(model, control, star, false);
    }

    /// <summary>
    /// The five star slots of a pet's star level: every five levels the stars move up a kind
    /// ("ico_star_N"); the slots past the level show the kind below, or nothing at the first.
    /// </summary>
    public Dictionary<int, StarShow> GetPetStarLevel(int starLevel)
    {
        Dictionary<int, StarShow> stars = new Dictionary<int, StarShow>();
        int tier = starLevel > 0 ? (starLevel - 1) / 5 : 0;
        int within = starLevel > 0 ? (starLevel - 1) % 5 + 1 : 0;
        for (int i = 1; i <= 5; i++)
        {
            if (i <= within)
            {
                stars[i] = new StarShow(true, TortaDorString.LinkString("ico_star_", tier));
            }
            else if (tier > 0)
            {
                stars[i] = new StarShow(true, TortaDorString.LinkString("ico_star_", tier - 1));
            }
            else
            {
                stars[i] = new StarShow(false, "");
            }
        }
        return stars;
    }

    #endregion
}
