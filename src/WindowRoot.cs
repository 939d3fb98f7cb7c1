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

    public const int NEQUIP_HP = 0;
    public const int NEQUIP_ATTACK = 1;
    public const int NEQUIP_DEFENSE = 2;
    public const int NEQUIP_MAGIC_DEFENSE = 3;
    public const int NEQUIP_HIT = 4;
    public const int NEQUIP_DODGE = 5;
    public const int NEQUIP_CRIT = 6;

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
    /// Number of open windows that cover the whole screen.
    /// </summary>
    public static int m_fullWindowNum = 0;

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
    public int m_state = 0;
    public int m_selfOpenState = 0;
    public bool m_playOpenAnimEnd = true;
    public bool m_canSeeWindow = true;
    public bool m_needRecovery = true;
    public bool m_isPlayerPressedSound = true;
    public bool m_hideSelfWing = false;
    public zenrelin.ResEquipSuitBuffID m_curEquipSuitBuffID;
    public Transform m_teamMapRoot;
    public Transform m_nearTeamRoot;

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
    private bool m_countedFull = false;
    private float m_secondTime = 0f;
    private Dictionary<string, Transform> m_transCache = new Dictionary<string, Transform>();

    #region life cycle

    /// <summary>
    /// Opens (open true) or closes the window; state is what the opener passes on.
    /// </summary>
    public virtual void InitWindow(bool open = true, int state = 0)
    {
        m_state = state;
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
        if (open)
        {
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
                m_fullWindowNum++;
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
                m_fullWindowNum--;
            }
            ClearEventHandler();
            gameObject.SetActive(false);
            TortaDorWindowMgr.Instance.OnWindowClose(this, state);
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
    /// isFullWindow covers the screen, hideBelow also stops the windows under it from taking
    /// input, isModal keeps its camera on top of full windows.
    /// </summary>
    protected void InitCamera(bool open, bool isFullWindow, bool hideBelow, bool isModal = false, int depth = -1)
    {
        if (!open)
        {
            return;
        }
        m_isFullWindow = isFullWindow;
        if (m_cameraStruct == null || m_cameraStruct.m_camera == null)
        {
            m_cameraStruct = TortaDorWindowMgr.Instance.CreateWindowCamera(this, depth);
        }
        else if (depth >= 0)
        {
            TortaDorWindowMgr.Instance.SetCameraDepth(m_cameraStruct, depth);
        }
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

    public void SetGray(Transform trans, bool gray = true, bool disableClick = true)
    {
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
        if (gb == null || !m_open)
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
    /// Plays a UI sound once the current sound has ended.
    /// </summary>
    public void PlayerDelayUISound(EnumUISounds sound)
    {
        if (SoundManager.instance != null)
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
                errCallBack((CS_ERRNO)msg.head.errno);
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

    private static readonly string[] ms_qualityName = new string[] { "", "白", "绿", "蓝", "紫", "橙", "红", "金" };

    /// <summary>
    /// The name of a quality; withColor puts it in its colour.
    /// </summary>
    public static string GetQualityStr(int quality, bool withColor = false)
    {
        string name = quality >= 0 && quality < ms_qualityName.Length ? ms_qualityName[quality] : quality.ToString();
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
        object shown = equip != null && tipsType == TipsEnum.TE_Equip ? (object)equip : item;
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
    /// Tells the new player guide that the button btnName was pressed.
    /// </summary>
    public void TriggerNewPlayerGuideBtn(string btnName)
    {
        if (NewPlayerGuideSys.Instance != null)
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ClickButton, btnName);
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
}
