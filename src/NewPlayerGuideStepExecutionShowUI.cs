/*
 * Runs one on-screen step of the new-player guide. It points a finger and, optionally, a text box
 * at a UI element, and can pause the fight behind it. Execute does a little setup at once and
 * defers the rest by one frame: resolve the target name, window, camera and object, open the guide
 * overlay, compute the target's UI position, place the finger and text box, pause, and bind the
 * target to the overlay. End and ForceEnd undo these steps in a fixed order. Integer parameter 0
 * selects the mode: 1 skips target resolution, 2 shows finger and text box, 3 shows only the
 * finger. The step shares state through static fields on WindowRoot, NewPlayerGuideSys and
 * GuideTextBoxController.
 */
using UnityEngine;

/// <summary>
/// Show UI
///
/// 点击背景，对玩家进行提示
///
/// </summary>

public class NewPlayerGuideStepExecutionShowUI : NewPlayerGuideStepExecution {
    
    /// <summary>
    /// Overlay window fetched in SetGuideWindow; it supplies the finger object, the mask, target
    /// binding and the camera whose depth OnNewWindowOpened and SetFingerLayer raise.
    /// </summary>
    private HandleGuideWindow   m_guideWindow;
    /// <summary>
    /// Camera of the target window; it stays unset in mode 1 because SetTargetCamera returns early
    /// there.
    /// </summary>
    private Camera              m_targetCam;
    /// <summary>
    /// m_fingerGO and m_textBoxGO both refer to the overlay's "GuideFinger" object; finger and text
    /// box are its children "finger_root" and "textBox_root", toggled separately.
    /// </summary>
    private GameObject          m_fingerGO;
    private GameObject          m_textBoxGO;
    public bool                 m_canSkip;
    
    private UICamera            m_UICam;
    /// <summary>
    /// Level state to restore in RevertPauseGame; OnSetLevelStateType overwrites it when the state
    /// is changed while this step holds the pause.
    /// </summary>
    GameState.ELevelStateType   m_lastType;
    /// <summary>
    /// True only when this step switched the level to Level_Pause, so RevertPauseGame never
    /// unpauses a game that was already paused beforehand.
    /// </summary>
    bool                        m_setPause = false;
    GuideTextBoxController      m_tbc;

    /// <summary>
    /// Local positions of the arrow and text background as first seen; Vector3.zero doubles as "not
    /// recorded yet", so later SetTextBox calls restore rather than re-record them.
    /// </summary>
    private Vector3 m_arrowOrigPos = Vector3.zero;
    private Vector3 m_bgOrigPos = Vector3.zero;

    public override bool CheckCanExecute() {
        return base.CheckCanExecute();
    }
    
    /// <summary>
    /// base.Execute and SetUpBeforeExecute run immediately; everything else runs in a callback one
    /// frame later, which the m_isEnd check drops if the step has already ended.
    /// </summary>
    public override void Execute() {
        base.Execute();
        
        SetUpBeforeExecute();

        TimerSys.Instance.AddFrameEvtByLeftFrame(new TimerSys.CallBack(()=>
        {
            if (m_isEnd)
            {
                return;
            }
            SetIsMainCity();
            SetTargetName();                // 取得名称
            SetTargetWindow();              // 得到目标窗口
            SetTargetCamera();              // 目标窗口的cam
            SetTarget();                    // 目标邦定对象
            SetIsButton();
            SetGuideWindow();               // 背景窗口（覆盖层）
            // SetGuideWindow has to run before this line, because the target's UI position is
            // computed with the overlay's camera; SetFinger and SetTextBox then read that
            // position.
            SetTargetUIPos(m_guideWindow.GetCameraStruct().m_camera);
            SetFinger();                    // 手指
            SetTextBox();                   // 文字框
            PauseGame();                    // 暂停背后的游戏        
            SetTargetToGuideWindow();

            SetUpAfterExecute();
            // Registered last, after SetUpBeforeExecute has already called RemoveHander for this
            // instance.
            AddEventHandler();
        }), 1);
    }

    /// <summary>
    /// OnNewWindowOpened then runs for every OpenNewWin event until RemoveEventHandler is called
    /// from End.
    /// </summary>
    private void AddEventHandler() {
        EventSys.Instance.AddHander(EEventType.OpenNewWin, OnNewWindowOpened);
    }

    /// <summary>
    /// Does nothing when either the overlay or the target object is missing.
    /// </summary>
    void SetTargetToGuideWindow() {
        if(m_guideWindow != null && m_targetGO != null) {
            m_guideWindow.SetTarget(m_targetGO.transform, m_targetWindow);
        }
    }

    /// <summary>
    /// Re-enables button clicks, which RevertGuideWindow may have disabled one frame after an
    /// earlier step ended.
    /// </summary>
    void SetUpBeforeExecute() {
        NewPlayerGuideSys.m_canClickBtn = true;
        EventSys.Instance.RemoveHander(this);
    }
 
    /// <summary>
    /// Locks scroll-view dragging in the target window for every step except ID 270020;
    /// SetUpAfterEnd unlocks it again. Step 106040 also calls OnRTBtnClicked(true) on the
    /// juxianzhuang window when that window exists.
    /// </summary>
    void SetUpAfterExecute() {
        if (m_targetWindow != null && m_ID != 270020) {
            m_targetWindow.SetScrollViewCanDrag(false);
        }
        if (m_ID == 106040) {
            DradeRaZhuangWindow lJuZhuangWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window, "") as DradeRaZhuangWindow;
            if (lJuZhuangWin != null) {
                lJuZhuangWin.OnRTBtnClicked(true);
            }
        }
    }

    void SetTargetName() {
        // Special step IDs take the name of the object GetSpecialBtn returns with argument 2; if
        // that is null, m_targetName keeps its previous value. Other steps read string parameter
        // 4.
        if (NewPlayerGuideSys.Instance.IsExecuteIDSpecial(m_ID)) {
            Transform specialBtn = NewPlayerGuideSys.Instance.GetSpecialBtn(m_ID, 2);
            if (NullUtil.IsNull(specialBtn)) {
                return;
            }
            m_targetName = specialBtn.name;
        } else {
            m_targetName = GetStringParam(4);
        }
    }

    /// <summary>
    /// Publishes the required button name and window as static fields on WindowRoot. If the target
    /// window is null, only the name is set and m_needClickWindow keeps its old value until
    /// SetUpAfterEnd resets it.
    /// </summary>
    void SetIsButton() {
        if (m_isButton) {
            WindowRoot.m_needClickBtnName = m_targetName;
            if (NullUtil.IsNull(m_targetWindow)) {
                return;
            }
            WindowRoot.m_needClickWindow = m_targetWindow.m_currentWindowEnum;
        }
    }

    /// <summary>
    /// Undoes Execute in order: overlay, finger, text box, target, pause, static click fields, and
    /// finally event handlers.
    /// </summary>
    public override void End() {
        base.End();
        RevertGuideWindow();
        RevertFinger();
        RevertTextBox();
        RevertTarget();
        RevertPauseGame();
        SetUpAfterEnd();
        RemoveEventHandler();
    }

    void RemoveEventHandler() {
        EventSys.Instance.RemoveHander(this);
    }

    void SetUpAfterEnd() {
        WindowRoot.m_needClickBtnName = null;
        WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;
        if (m_targetWindow != null) {
            m_targetWindow.SetScrollViewCanDrag(true);
        }

    }

    /// <summary>
    /// base.ForceEnd runs before End, so End sees m_forceEnd and RevertGuideWindow may close the
    /// overlay even without m_cancleMask.
    /// </summary>
    public override void ForceEnd() {
        base.ForceEnd();
        End();
    }
    
    protected override void SetTargetWindow() {
        // In mode 1 no target window is looked up, so m_targetWindow keeps whatever value it
        // already had.
        if (GetIntParam(0) == 1)
            return;
        
        base.SetTargetWindow();
    }

    void SetTargetCamera() {
        if (GetIntParam(0) == 1)
            return;
        
        // Expects m_targetWindow to be non-null here in every mode except 1.
        m_targetCam         = m_targetWindow.GetCameraStruct().m_camera;
    }
    
    void SetGuideWindow() {
        // True when both the previous and the current step are Click-type guides.
        bool isInGuiderClick = NewPlayerGuideSys.Instance.GetPrevStepGuiderType() == (int)NewPlayerGuideSys.GuiderType.Click 
                                && NewPlayerGuideSys.Instance.GetCurStepGuiderType() == NewPlayerGuideSys.Instance.GetPrevStepGuiderType();

        WindowRoot curRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        // The overlay is reopened unless two Click steps follow each other while the current
        // window is the guide window or no current window exists. For example, after Click then
        // Click with the guide window on top, the existing overlay is reused.
        if(!isInGuiderClick || (curRoot != null && curRoot.m_currentWindowEnum != TortaDorWindowEnum.guide_ui_window)) {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guide_ui_window,
                                                      RessType.RT_GuideWindow, true);
        }
        m_guideWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guide_ui_window, "") as HandleGuideWindow;
        HandleGuideWindow guwin = m_guideWindow;
        if (!NullUtil.IsNull(guwin))
        {
            Camera uiCam = guwin.GetCameraStruct().m_camera;
        }  
        // Parameter 0 is the mode, 1 the message, 7 a flag and 2 the mask, all passed to the
        // overlay.
        m_guideWindow.SetGuider(GetIntParam(0), GetStringParam(1), GetBoolParam(7), isInGuiderClick);
        m_guideWindow.SetMask(GetIntParam(2));

        WindowRoot jxzuang5mqdWindowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.juxianzhuang_ui_window);
        if(jxzuang5mqdWindowRoot != null 
            && jxzuang5mqdWindowRoot.m_open
            && jxzuang5mqdWindowRoot.m_currentWindowEnum == TortaDorWindowEnum.juxianzhuang_ui_window) {
            // Hides the joystick while the juxianzhuang window is open; the deferred part of
            // RevertGuideWindow can show it again.
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_JoystickVisible, false);
        }
    }

    void RevertGuideWindow() {
        // The overlay is closed only when the mask is cancelled or the step is forced to end, and
        // only if the next step is not Click-type, so back-to-back Click steps keep one overlay.
        if (m_cancleMask || m_forceEnd) {
            if(NewPlayerGuideSys.Instance.GetNextStepGuiderType() != (int)NewPlayerGuideSys.GuiderType.Click) {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guide_ui_window,
                                                    RessType.RT_GuideWindow, false);
            }
        }
        TimerSys.Instance.AddFrameEvtByLeftFrame(new TimerSys.CallBack(()=>
        {

            // This branch shows the joystick again only when a SceneManager exists and no self
            // navigation is moving. Otherwise, which includes a null SceneManager, the joystick
            // stays hidden, button clicks are blocked and SceneSelf.m_navForGuide is set.
            if (SceneManager.Instance != null && SceneManager.Instance.GetManager<SceneSelfManager>().IsSelfNavMove() == false) {
                WindowRoot jxzhuang5mqdWindowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot();
                if (jxzhuang5mqdWindowRoot != null
                    && jxzhuang5mqdWindowRoot.m_open
                    && jxzhuang5mqdWindowRoot.m_currentWindowEnum == TortaDorWindowEnum.juxianzhuang_ui_window) {
                    EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_JoystickVisible, true);
                }
            }
            else {
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_JoystickVisible, false);
                NewPlayerGuideSys.m_canClickBtn = false;
                SceneSelf.m_navForGuide = true;
            }

            // During a cutscene, clicks are re-enabled even after the branch above blocked them.
            if (CutSceneSys.Instance.CheckIsInCutScene())
            {
                NewPlayerGuideSys.m_canClickBtn = true;
            }
        }), 1);
    }
    
    /// <summary>
    /// Sets the same localScale on trans and, recursively, on every descendant.
    /// </summary>
    void SetTransformScale(Transform trans, Vector3 scale) {
        trans.localScale        = scale;
        for (int i = 0; i < trans.childCount; ++i) {
            SetTransformScale(trans.GetChild(i), scale);
        }
    }

    /// <summary>
    /// Returns the highest UIWidget depth in the subtree, including the root itself, or 0 when
    /// there is no widget; for example, depths 3, 7 and 5 give 7.
    /// </summary>
    int GetWidgetsMaxDepth(Transform widget) {
        UIWidget[] widgets = widget.GetComponentsInChildren<UIWidget>();
        int max = 0;
        for(int i=0; i<widgets.Length; i++) {
            max = max > widgets[i].depth ? max : widgets[i].depth;
        }
        return max;
    }

    protected override void SetTarget() {
        if (GetIntParam(0) == 1)
            return;
        
        base.SetTarget();
        
        if(NullUtil.IsNull(m_targetGO))
            return;
    }
    
    protected override void SetTargetUIPos(Camera uiCam) {
        if (GetIntParam(0) == 1)
            return;
        
        base.SetTargetUIPos(uiCam);
    }
    
    void RevertTarget() {
    }

    /// <summary>
    /// The finger is shown only in modes 2 and 3, and only when a target object exists.
    /// </summary>
    void SetFinger() {
        if (GetIntParam(0) != 3 && GetIntParam(0) != 2)
            return;

        if (NullUtil.IsNull(m_targetGO)) {
            return;
        }

        m_fingerGO      = m_guideWindow.GetTrans("GuideFinger").gameObject;
        m_fingerGO.SetActive(true);
        
        // The text-box child is hidden here; SetTextBox runs afterwards and re-enables it in mode
        // 2.
        GameObject textRootObj  = GetTrans(m_fingerGO.transform, "textBox_root").gameObject;
        textRootObj.SetActive(false);
        
        GameObject fingerRootObj= GetTrans(m_fingerGO.transform, "finger_root").gameObject;
        fingerRootObj.SetActive(true);
        fingerRootObj.transform.localPosition  = Vector3.zero;
        NewPlayerGuideSys.Instance.m_isShowFinger   = true;

        Transform tmp   = null;
        // GetWidgetMaxBound fills tmp with a widget transform inside the target. When it stays
        // null, the finger falls back to m_targetUIPos; in both cases z is reduced by one.
        GetWidgetMaxBound(m_targetGO.transform, ref tmp);

        if (NullUtil.IsNull(tmp)) {
            m_fingerGO.transform.position       = new Vector3(m_targetUIPos.x,
                                                  m_targetUIPos.y,
                                                  m_targetUIPos.z - 1);
        } else {
            m_fingerGO.transform.position       = new Vector3(tmp.position.x,
                                                  tmp.position.y,
                                                  tmp.position.z - 1);
        }
        
        
        m_fingerGO.transform.localScale     = Vector3.one;
        
        SetFingerDir();
        SetFingerLayer(m_fingerGO);

        // Per-step adjustments to the finger root, applied after placement and direction have been
        // set.
        if (m_ID == 103070) {
            fingerRootObj.transform.localPosition = new Vector3(20, 30, fingerRootObj.transform.localPosition.z);
        }
        else if (m_ID == 152010) {
            WindowRoot chargeVipWndRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.vipcharge_third_ui_window);
            if (chargeVipWndRoot == null) return;
            HandleChargeVipUpWindow chargeVipWnd = chargeVipWndRoot as HandleChargeVipUpWindow;
            if (chargeVipWnd == null) return;
            // Subtracts the scroll view camera's local x, so a camera at x = 200 moves the finger
            // root 200 units left.
            float scrollViewCamPosX = chargeVipWnd.m_scrollViewPB.GetCamera().transform.localPosition.x;
            fingerRootObj.transform.localPosition = new Vector3(fingerRootObj.transform.localPosition.x - scrollViewCamPosX
                , fingerRootObj.transform.localPosition.y, fingerRootObj.transform.localPosition.z);
        }
        else if (m_ID == 280070) {
            fingerRootObj.transform.localPosition = new Vector3(-60, -20, fingerRootObj.transform.localPosition.z);
        }
        else if (m_ID == 124030) {
            fingerRootObj.transform.localPosition = new Vector3(fingerRootObj.transform.localPosition.x-40
                , fingerRootObj.transform.localPosition.y, fingerRootObj.transform.localPosition.z);
        }
    }

    void SetFingerLayer(GameObject go) {
        // Only step 56214 changes anything here: the overlay camera depth is set to 1210.
        if(m_ID == 56214) {
            m_guideWindow.m_cameraStruct.m_camera.depth = 1210;
        }

    }

    void SetFingerDir() {
        // Children finger1 to finger4 exist; only the one matching GetTargetrDir is activated and
        // animated at 0.14 s per frame. A value outside 1 to 4 leaves all of them hidden.
        int dir = GetTargetrDir();
        Transform dirTrans  = m_fingerGO.transform.FindChild("finger_root");
        for(int i=1; i<5; i++) {
            GameObject tmp  = dirTrans.FindChild("finger" + i).gameObject;
            if(i == dir) {
                tmp.SetActive(true);
                TortaDorTools.GetOrAddComponent<FrameAnimationSerial>(tmp).m_timeInterval = 0.14f;
            } else {
                tmp.SetActive(false);
            }
        }
    }

    void RevertFinger() {
        // Uses the same mode gate as SetFinger and clears m_isShowFinger even if no finger was
        // shown because the target was missing.
        if (GetIntParam(0) != 3 && GetIntParam(0) != 2)
            return;

        if (!NullUtil.IsNull(m_fingerGO)) {
            m_fingerGO.SetActive(false);
        }
        
        NewPlayerGuideSys.Instance.m_isShowFinger   = false;
    }

    void SetTextBox() {
        // The text box appears only in mode 2. It needs a target and a direction from parameter 8
        // of 2 (below), 4 (right), 6 (above) or 8 (left).
        if (GetIntParam(0) != 2)
            return;

        if (NullUtil.IsNull(m_targetGO)) {
            return;
        }

        int     textBoxDir  = GetIntParam(8);
        
        switch (textBoxDir) {
            case 2     :
            case 4     :
            case 6     :
            case 8         :
                break;
            default    :
                return;
        }

        m_textBoxGO    = m_guideWindow.GetTrans("GuideFinger").gameObject;
        m_textBoxGO.SetActive(true);
        m_textBoxGO.transform.localScale    = Vector3.one;

        Transform  textRootTrans    = GetTrans(m_textBoxGO.transform, "textBox_root");
        textRootTrans.gameObject.SetActive(true);
        textRootTrans.transform.localPosition   = Vector3.zero;
        NewPlayerGuideSys.Instance.m_isShowText     = true;

        string  msg = GetStringParam(1);
        // '@' in the message marks a line break.
        msg         = msg.Replace('@', '\n');

        // Activates only the child "box" + direction and returns it.
        Transform tbTrans   = GetTextBox(textRootTrans, textBoxDir);
        var textTrans   = GetTrans(tbTrans, "txt");
        textTrans.GetComponent<UILabel>().text = msg;
        var bgTrans     = GetTrans(tbTrans, "bg");
        var arrTrans    = GetTrans(tbTrans, "arrow");

        TortaDorUITools.SetActive(arrTrans, false);

        UIWidget tbWidget       = bgTrans.GetComponent<UIWidget>();
        UIWidget arrowWidget    = arrTrans.GetComponent<UIWidget>();
        var width = TortaDorWindowMgr.Instance.GetScreenWidth();
        var height = TortaDorWindowMgr.Instance.GetScreenHeight();

        // AutoSetBgScale 会改变位置，恢复到初始位置
        if (m_bgOrigPos != Vector3.zero) {
            bgTrans.localPosition = m_bgOrigPos;
        }
        else {
            m_bgOrigPos = bgTrans.localPosition;
        }
        if (m_arrowOrigPos != Vector3.zero) {
            arrTrans.localPosition = m_arrowOrigPos;
        }
        else {
            m_arrowOrigPos = arrTrans.localPosition;
        }
        // Resizes the background around the text with the padding (23, 26, 23, 30).
        WindowRoot.AutoSetBgScale(bgTrans, textTrans, new Vector4(23, 26, 23, 30));

        Transform tmp   = null;
        Vector2 boundSize = GetWidgetMaxBound(m_targetGO.transform, ref tmp);

        if (NullUtil.IsNull(tmp)) {
            m_textBoxGO.transform.position      = new Vector3(m_targetUIPos.x,
                                                      m_targetUIPos.y,
                                                      m_targetUIPos.z - 1);
        } else {
            m_textBoxGO.transform.position      = new Vector3(tmp.position.x,
                                                      tmp.position.y,
                                                      tmp.position.z - 1);
        }

        // The root moves half the target's bound outward from its centre and then 20 units back.
        // For direction 2 with boundSize.y = 100, y changes by -50 + 20 = -30. The 20 is dropped
        // when that bound is nearly zero.
        int textBoxOffset = 20;
        if (textBoxDir == 2) {
            if (boundSize.y <= 0.01f) {
                textBoxOffset = 0;
            }
            textRootTrans.transform.localPosition   = new Vector3(textRootTrans.transform.localPosition.x,
                                                      textRootTrans.transform.localPosition.y - boundSize.y / 2 + textBoxOffset,
                                                      textRootTrans.transform.localPosition.z);
        }
        else if (textBoxDir == 4) {
            if (boundSize.x <= 0.01f) {
                textBoxOffset = 0;
            }
            textRootTrans.transform.localPosition   = new Vector3(textRootTrans.transform.localPosition.x + boundSize.x / 2 - textBoxOffset,
                                                      textRootTrans.transform.localPosition.y,
                                                      textRootTrans.transform.localPosition.z);
        }
        else if (textBoxDir == 6) {
            if (boundSize.y <= 0.01f) {
                textBoxOffset = 0;
            }
            textRootTrans.transform.localPosition   = new Vector3(textRootTrans.transform.localPosition.x,
                                                      textRootTrans.transform.localPosition.y + boundSize.y / 2 - textBoxOffset,
                                                      textRootTrans.transform.localPosition.z);
        } else if (textBoxDir == 8) {
            if (boundSize.x <= 0.01f) {
                textBoxOffset = 0;
            }
            textRootTrans.transform.localPosition   = new Vector3(textRootTrans.transform.localPosition.x - boundSize.x / 2 + textBoxOffset,
                                                      textRootTrans.transform.localPosition.y,
                                                      textRootTrans.transform.localPosition.z);
        }
        Vector3 arrowPosInUI = Vector3.zero;

		// The arrow is converted into UI-root space, where the screen spans ±width/2. Inside 30
		// units of an edge it is clamped: with width 1280 and an arrow width of 40, x becomes 640
		// - 20 - 23 = 597.
		arrowPosInUI = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(arrTrans.position);
		#region 文本框超出被覆盖，微调
					
		//首先判断左右是否超出了边界
		if(arrowPosInUI.x + arrowWidget.width / 2 > width/2-30)
		{
			Vector3 pos = new Vector3((width/2-arrowWidget.width/2-23),arrowPosInUI.y,arrowPosInUI.z);
			arrTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(pos);
		}
		else if(arrowPosInUI.x - arrowWidget.width / 2 < width/2*-1 + 30)
		{
			Vector3 pos = new Vector3((((width/2-arrowWidget.width/2-23))*-1),arrowPosInUI.y,arrowPosInUI.z);
			arrTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(pos);
		}
		//是否需要更改文本框指向的方向
		if(textBoxDir == 2)
		{
            Vector3 p = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(m_targetGO.transform.position);
			if(p.x + tbWidget.width / 2 > width/2-20) 
			{
				textBoxDir -= 1;
			}
			else if(p.x - tbWidget.width / 2 < width/2*-1 + 20)
			{
				textBoxDir += 1;
			}
		}
		else if(textBoxDir == 6)
		{
            Vector3 p = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(m_targetGO.transform.position);
			if(p.x + tbWidget.width / 2 > width/2-20) 
			{
				textBoxDir -= 1;
			}
			else if(p.x - tbWidget.width / 2 < width/2*-1 + 20)
			{
                textBoxDir += 1;
			}
		}
        // The background is placed next to the arrow: half its height plus 14 (below) or 13
        // (above), or half its width plus 14 sideways. Diagonal cases also shift by half the width
        // minus 58 or 68 and are then clamped by AdjustTextBoxPos.
        if (textBoxDir == 2) {
            Vector3 pos = new Vector3(arrTrans.localPosition.x, arrTrans.localPosition.y - tbWidget.height / 2 - 14, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
        } else if (textBoxDir == 6) {
            Vector3 pos = new Vector3(arrTrans.localPosition.x, arrTrans.localPosition.y + tbWidget.height / 2 + 13, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
        } else if (textBoxDir == 1) { // 左下
            Vector3 pos = new Vector3(arrTrans.localPosition.x - tbWidget.width/2 + 58, arrTrans.localPosition.y - tbWidget.height / 2 - 14, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
            AdjustTextBoxPos(tbWidget.width, bgTrans);
        } else if (textBoxDir == 3) { // 右下
            Vector3 pos = new Vector3(arrTrans.localPosition.x + tbWidget.width / 2 - 58, arrTrans.localPosition.y - tbWidget.height / 2 - 14, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
            AdjustTextBoxPos(tbWidget.width, bgTrans);
        } else if (textBoxDir == 5) {// 左上
            Vector3 pos = new Vector3(arrTrans.localPosition.x - tbWidget.width/2 + 68, arrTrans.localPosition.y + tbWidget.height / 2 + 13, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
            AdjustTextBoxPos(tbWidget.width, bgTrans);
        } else if (textBoxDir == 7) {// 右上
            Vector3 pos = new Vector3(arrTrans.localPosition.x + tbWidget.width / 2 - 68, arrTrans.localPosition.y + tbWidget.height / 2 + 13, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
            AdjustTextBoxPos(tbWidget.width, bgTrans);
        } else if (textBoxDir == 4) {// 右
            Vector3 pos = new Vector3(arrTrans.localPosition.x + tbWidget.width / 2 + 14, arrTrans.localPosition.y, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
        } else if (textBoxDir == 8) {// 左
            Vector3 pos = new Vector3(arrTrans.localPosition.x - tbWidget.width / 2 - 14, arrTrans.localPosition.y, bgTrans.localPosition.z);
            bgTrans.localPosition = pos;
        }
        #endregion


        // The controller is looked up once and cached. Show receives the configured parameter 8,
        // not the direction as adjusted above.
        if (m_tbc == null) {
            m_tbc = TortaDorTools.GetOrAddComponent<GuideTextBoxController>(tbTrans.gameObject);
        }
        m_tbc.Show(GetIntParam(8));
        SetFingerLayer(m_textBoxGO);

        // Step 200030 overrides the computed placement with a fixed position.
        if (m_ID == 200030) {
            textRootTrans.transform.localPosition = new Vector3(-100, 220, textRootTrans.transform.localPosition.z);
        }

        // The arrow is hidden again after all placement, so it never shows, whatever the steps
        // above did.
        TortaDorUITools.SetActive(arrTrans, false);

    }

    /// <summary>
    /// 调整文本框中背景的位置，如果超出左右边界
    /// </summary>
    /// <returns><c>true</c>, if text box position was adjusted, <c>false</c> otherwise.</returns>
    /// <param name="bgWidth">Background width.</param>
    /// <param name="bgTrans">Background transform.</param>
    private bool AdjustTextBoxPos(int bgWidth, Transform bgTrans) {
        var width = TortaDorWindowMgr.Instance.GetScreenWidth();
        var metagetPos = m_targetCam.WorldToScreenPoint(bgTrans.position);
        metagetPos = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(bgTrans.position);
        if (metagetPos.x + bgWidth / 2 > width/2-10) {
            metagetPos = new Vector3((width/2-bgWidth/2+5) , metagetPos.y, metagetPos.z);
            bgTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(metagetPos);
            return true;
        } else if (metagetPos.x - bgWidth / 2 < width/2*-1 +10) {
            metagetPos = new Vector3(((width/2-bgWidth/2+5)) * -1 , metagetPos.y , metagetPos.z);
            bgTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(metagetPos);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Walks box2, box4, box6 and box8, activating only the match. It returns null for any other
    /// dir, which SetTextBox prevents through its earlier switch.
    /// </summary>
    Transform GetTextBox(Transform boxRoot, int dir) {
        Transform retTrans  = null;
        for(int i=2; i<=8; i+=2) {
            Transform tmp   = boxRoot.FindChild("box" + i);
            if(i == dir) {
                retTrans    = tmp;
            }
            
            tmp.gameObject.SetActive(i == dir);
        }
        return retTrans;
    }
    
    /// <summary>
    /// Maps target direction 1 or 4 to box1 and 2 or 3 to box3; any other value gives 0, which
    /// hides box1 to box4.
    /// </summary>
    int  SetTextBoxDir() {
        Transform textRootTrans     = m_textBoxGO.transform.FindChild("textBox_root");
        
        int  dir        = 0;
        int  targetDir  = GetTargetrDir();
        if(targetDir == 1 || targetDir == 4) {
            dir     = 1;
        } else if(targetDir == 2 || targetDir == 3) {
            dir     = 3;
        }
        
        for(int i=1; i<5; i++) {
            textRootTrans.FindChild("box" + i).gameObject.SetActive(i == dir);
        }
        
        return dir;
    }
    
    

    void RevertTextBox() {
        // Uses the same gate as SetTextBox and also resets the static m_isPlayAnim on
        // GuideTextBoxController.
        if (GetIntParam(0) != 2)
            return;

        if (!NullUtil.IsNull(m_textBoxGO)) {
            m_textBoxGO.SetActive(false);
        }
        
        GuideTextBoxController.m_isPlayAnim     = false;
        NewPlayerGuideSys.Instance.m_isShowText     = false;
    }

    void PauseGame() {
        // Boolean parameter 5 asks for a pause, which happens only in a fight and not on a country
        // border. The handler is registered even when the game was already paused, so later state
        // changes are caught.
        if (GetBoolParam(5)) {

            // 如果是非战斗场景(除环境场景幸存所，冲击坦克，突围模式)
            if (!GameRoot.Instance.CheckNowIsInFight()) {
                return;
            }

            if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                return;
            }

            m_lastType = GameState.GetLevelStateType();
            if (m_lastType != GameState.ELevelStateType.Level_Pause) {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, true);
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause, false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
                m_setPause = true;
            }
            else {
                m_setPause = false;
            }

            EventSys.Instance.AddHander(EEventType.SetLevelStateType, OnSetLevelStateType);
        }
    }

    void RevertPauseGame() {
        // The conditions are checked again at end time; if the fight or border status has changed,
        // the earlier state is not restored.
        if (GetBoolParam(5)) {

            // 如果是非战斗场景(除环境场景幸存所，冲击坦克，突围模式)
            if (!GameRoot.Instance.CheckNowIsInFight()) {
                return;
            }

            if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                return;
            }

            if (m_setPause) {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, false);
                GameState.SetLevelStateType(m_lastType, false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
            }
        }
    }

    /// <summary>
    /// When the level state is set during the step, the requested state (param1) is stored for
    /// RevertPauseGame and the level is paused again. This is skipped during cutscenes and on a
    /// country border.
    /// </summary>
    void OnSetLevelStateType(EEventType eventId, object param1, object param2) {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return;
        }
        m_lastType = (GameState.ELevelStateType)(param1);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, true);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause, false);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
        m_setPause = true;
    }


    /// <summary>
    /// 取得目标窗口的UICamera
    /// </summary>
    /// <returns></returns>
    public override UICamera GetUICamera() {
        return m_UICam;
    }


    /// <summary>
    /// Ignores mode 1, the target window itself and the listed transient windows. For other
    /// windows, the overlay camera is lifted to one below the new window's depth; for example, a
    /// depth of 50 puts an overlay at 20 up to 49. It then drops the click restriction.
    /// </summary>
    public void OnNewWindowOpened(EEventType eventId, object param1, object param2)
    {
        if (GetIntParam(0) == 1)
            return;

        TortaDorWindowEnum curWndEnum = (TortaDorWindowEnum)param1;
        // Expects m_targetWindow to be non-null when this handler runs.
        if (curWndEnum == m_targetWindow.m_currentWindowEnum) {
            return;
        }

        if(curWndEnum == TortaDorWindowEnum.error_ui_window
            || curWndEnum == TortaDorWindowEnum.wait_ui_window
            || curWndEnum == TortaDorWindowEnum.physicPower_ui_window
            || curWndEnum == TortaDorWindowEnum.ToolTips_ui_window
            || curWndEnum == TortaDorWindowEnum.guide_ui_window
            || curWndEnum == TortaDorWindowEnum.new_weapon_get_ui_window
            || curWndEnum == TortaDorWindowEnum.combatVauleTips_ui_window) {
            return;
        }
        WindowRoot curWndRoot = TortaDorWindowMgr.Instance.GetWindowRoot(curWndEnum, (string)param2);
        if(curWndRoot == null) {
            return;
        }

        int depth = curWndRoot.GetCameraStruct().m_depth;
        if(m_guideWindow!=null && m_guideWindow.m_open && m_guideWindow.GetCameraStruct().m_camera.depth < depth - 1) {
            m_guideWindow.GetCameraStruct().m_camera.depth = depth - 1;
        }
        WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;
        WindowRoot.m_needClickBtnName = null;

    }
}
