/*
 * Drives the overlay window for a new-player guide. When it opens it resets its tracking state,
 * places its UI camera, and ignores every click until a protect timer fires. SetGuider plays the
 * teacher intro and typed dialog, SetMask sets how much the mask dims the screen, and SetTarget
 * makes Update keep the guide finger over a named transform in another window. Every frame it also
 * counts time toward showing the skip button for skippable guides, and it switches off foreign
 * windows that open during the first step of a module. A click is swallowed while the intro plays,
 * and a click during typing finishes the text instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleGuideWindow : WindowRoot
{
        /// <summary>
        /// Distance, in local UI units, that the teacher icon starts to the left of its rest
        /// position in the intro slide.
        /// </summary>
        private int m_teacherMoveDis = 400;

        private Transform m_bigTrans;

        private int m_guideType;
        /// <summary>
        /// Only acted on when m_guideType is 1, where a click on the background mask returns to the
        /// main city.
        /// </summary>
        private bool m_returnToMainCity;
        public bool m_clickBG;
        /// <summary>
        /// False after each opening until the protect timer fires; while false, every widget click
        /// is ignored, the skip button included.
        /// </summary>
        private bool m_canClick;

        private Transform m_teachTip;
        private Transform m_teacherIco;
        private Transform m_arrow;
        private Transform m_dialog;
        private Transform m_name;
        private Transform m_skip;
        private Transform m_mask;

        private Transform m_guideFinger;
        private Transform m_tip_root;

        /// <summary>
        /// Rest position of the teacher icon, captured once at creation; both slide tweens are
        /// measured from it.
        /// </summary>
        private Vector3 m_teacherPos;
        /// <summary>
        /// While this is true, or m_isPlayAnimation is true, OnWindowClicked swallows clicks.
        /// </summary>
        private bool m_isTyping;
        private bool m_isPlayAnimation;

        private Transform m_targetTrans;
        private WindowRoot m_targetWindow;
        /// <summary>
        /// Cached by SetTarget so Update can find the target again by name if the held transform no
        /// longer carries that name.
        /// </summary>
        private string m_targetName;
        private Vector3 m_targetVec;
        /// <summary>
        /// Set by SetTarget and cleared on each opening; gates the finger-following in Update.
        /// </summary>
        private bool m_update;

        /// <summary>
        /// Seconds accumulated by UpdateTime; once it reaches m_disappearTime the skip button may
        /// appear, at most once per opening.
        /// </summary>
        private float m_updateInterval;

        private float m_disappearTime;
        private bool m_hasSendGuideUIShowTimeEnd;

        public override void InitWindow(bool open = true, int state = 0)
        {
            InitCamera(open, false, 1010, false);

            base.InitWindow(open, state);

            if (open)
            {
                m_update = false;
				m_targetTrans = null;
                m_targetVec = Vector3.zero;
                m_clickBG = false;
                m_canClick = false;

                m_updateInterval = 0;
                m_hasSendGuideUIShowTimeEnd = false;
                SetActive(m_skip, false);
                m_disappearTime = ConstantsData.GetValue(260001);

                // Clicks stay disabled until the guide protect time elapses, so taps made right
                // after the window opens are dropped.
                TimerSys.Instance.AddTimerEventByLeftTime(delegate() { 
                    m_canClick = true; 
                }, ConstantsData.GetValue(EnumConstants.EC_GuideProtectTime));

                if (m_cameraStruct != null && m_cameraStruct.m_uicamera != null && m_cameraStruct.m_trans != null)
                {
                    // Multi-touch on the guide camera is allowed only while the game is in
                    // GameState.
                    m_cameraStruct.m_uicamera.allowMultiTouch = GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState;
                    m_cameraStruct.m_trans.localPosition = new Vector3(0, 0, -9999);
                }
            }
            else
            {
                // Reshows the joystick that HideJoystick hid, using the window and transform it
                // stored; clearing the flag restores it only once.
                if (m_setJoystick)
                {
                    m_curWindow.SetActive(m_mj, true);
                }
                m_setJoystick = false;

                if (m_cameraStruct != null && m_cameraStruct.m_trans != null)
                {
                    m_cameraStruct.m_trans.localPosition = Vector3.zero;
                }
            }
        }

        /// <summary>
        /// Raises GuideUIShowTimeEnd for listeners and hides the skip button again.
        /// </summary>
        private void OnSkip()
        {
            EventSys.Instance.AddEvent(EEventType.GuideUIShowTimeEnd, null);
            SetActive(m_skip, false);
        }

        /// <summary>
        ///  创建窗口时调用
        /// </summary>
        protected override void CreateWindow()
        {
            base.CreateWindow();
            SetUIElement();
        }

        /// <summary>
        /// 获取UI元素
        /// </summary>
        void SetUIElement()
        {
            m_bigTrans = GetTrans("big");

            m_teachTip = GetTrans("teach_tip1");
            m_teacherIco = GetTrans("teacher_ico");
            m_arrow = GetTrans("arrow");
            m_dialog = GetTrans("dialog");
            m_name = GetTrans("name");
            m_skip = GetTrans("skip");
            m_mask = GetTrans("mask");

            m_guideFinger = GetTrans("GuideFinger");
            m_tip_root = GetTrans("tip_root");

            // Needs teacher_ico to exist; the later tweens rely on this saved rest position.
            m_teacherPos = m_teacherIco.transform.localPosition;
        }

        /// <summary>
        /// Gating order: only the skip button bypasses CheckBtnCanClick, then the protect flag
        /// applies to all buttons, then OnWindowClicked can consume the click. Only after that is
        /// m_clickBG set for the return and mask buttons, the base handler runs, and the action is
        /// dispatched.
        /// </summary>
        protected override void HandleWidgetClick(GameObject gb)
        {
            if (gb.name != "skipbtn" && !CheckBtnCanClick(gb)) return;

            if (!m_canClick) return;

            if (OnWindowClicked())
                return;

            switch (gb.name)
            {
                case "returnbtn":
                    m_clickBG = true;
                    break;
                case "newplayerguidemaskbtn":
                    m_clickBG = true;
					break;
                case "skipbtn":

                    break;
            }

            base.HandleWidgetClick(gb);
            if (gb == null) return;

            switch (gb.name)
            {
                case "skipbtn":
                    OnSkip();
                    break;
                case "returnbtn":
                    ReturnToMainCity();
                    break;
                case "newplayerguidemaskbtn":
                    OnbgClicked();
                    break;
            }

        }

        /// <summary>
        /// Returns true to consume the click; during typing, Finish on the typewriter jumps to the
        /// full text instead of acting on the button.
        /// </summary>
        private bool OnWindowClicked()
        {
            if (m_isPlayAnimation)
                return true;

            if (m_isTyping)
            {
                m_dialog.GetComponent<TypewriterEffect>().Finish();
                return true;
            }
            return false;
        }

        private void OnbgClicked()
        {
            // Only guide type 1 with the return flag reacts to a background click; otherwise the
            // click just sets m_clickBG.
            if (m_guideType == 1 && m_returnToMainCity)
            {
                ReturnToMainCity();
            }
        }

        private void ReturnToMainCity()
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
        }

		/// <summary>
		/// Type 1 shows the big panel and plays the intro with each '@' turned into a line break,
		/// so "Hi@Go" shows on two lines; any other type hides the panel and starts nothing.
		/// </summary>
		public void SetGuider (int guiderType, string text, bool returnToMainCity, bool onlyText)
		{
            m_guideType = guiderType;
            m_returnToMainCity = returnToMainCity;

            SetActive(m_bigTrans, guiderType == 1);

			if (guiderType == 1) {
				StartCoroutine(PlayAnimation(text.Replace('@', '\n'), onlyText));
			}
		}

        /// <summary>
        /// 0 hides the mask, 1 shows it at half alpha, and 2 shows it almost invisible at 0.01
        /// alpha while keeping it active; any other value changes nothing.
        /// </summary>
        public void SetMask(int show)
        {
            if (show == 0)
            {
                SetAllActive(m_mask, false);
            }
            else if (show == 1)
            {
                SetAllActive(m_mask, true);
                SetMaskAlpha(m_mask, 0.5f);
            }
            else if (show == 2)
            {
                SetAllActive(m_mask, true);
                SetMaskAlpha(m_mask, 0.01f);
            }
        }

        private void SetMaskAlpha(Transform trans, float alpha)
        {
            UISprite sp = GetTrans(trans, "newplayerguidemaskbtn").GetComponent<UISprite>();
            sp.alpha = alpha;
        }

        /// <summary>
        /// targetTrans must not be null, because its name is read right away for later lookups.
        /// </summary>
        public void SetTarget(Transform targetTrans, WindowRoot targetWindow)
        {
            m_targetTrans = targetTrans;
            m_targetName = m_targetTrans.name;
            m_targetWindow = targetWindow;
            m_update = true;
        }

        protected void Update()
        {
            base.Update();

            UpdateTime();
            CheckCurWindow();

            // The base update, UpdateTime and CheckCurWindow run every frame; the finger follows
            // only with a target, a target window and an active finger.
            if (!m_update) return;
            if (m_targetWindow == null) return;
			if (m_targetTrans == null) return;
            if (m_guideFinger == null || !NGUITools.GetActive(m_guideFinger.gameObject)) return;
            // Following is done only while NewPlayerGuideSys.CheckHasSV returns false.
            if (!NewPlayerGuideSys.Instance.CheckHasSV())
            {
                if (m_targetTrans.name != m_targetName)
                {
					m_targetTrans = NewPlayerGuideStepExecution.GetTrans(m_targetWindow.transform, m_targetName);
                }
				if (m_targetTrans == null) return;
				// Only x and y are compared, but the whole position, z included, is copied when
				// they differ.
				if (m_targetTrans.position.x != m_guideFinger.position.x || m_targetTrans.position.y != m_guideFinger.position.y)
                {
                    m_guideFinger.position = m_targetTrans.position;
                }
            }
        }

        /// <summary>
        /// Countdown between checks. Trace from 0: the first frame with a foreign window decrements
        /// it to -1 and resets it to 2, the next frame leaves it at 1 and returns, and the frame
        /// after reaches 0 and switches that window off. A foreign window can therefore be switched
        /// off every third frame.
        /// </summary>
        private int m_checkCurWindow;
        private void CheckCurWindow()
        {
            if (!NewPlayerGuideSys.Instance.CheckCurStepIsFirstStepInModule()) return;

            if (--m_checkCurWindow > 0) return;

            // Nothing is done unless this guide window itself is open.
            if (!TortaDorWindowMgr.Instance.CheckWindowOpen(m_currentWindowEnum)) return;

            WindowRoot curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            if (curWindow == null) return;
            // The target window and the listed system and gameplay windows are left alone.
            if (m_targetWindow != null && curWindow != null && curWindow.m_currentWindowEnum == m_targetWindow.m_currentWindowEnum) return;
            if (curWindow.m_currentWindowEnum == TortaDorWindowEnum.error_ui_window
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.reconnect_ui_window
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.wait_ui_window
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.guide_ui_window
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.combatVauleTips_ui_window
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.juxianzhuang_ui_window
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.play_ui_window
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.task_collection_ui_window
                || (curWindow.m_currentWindowEnum == TortaDorWindowEnum.luaWindow && curWindow.m_luaWindowName.Equals("country_resurgence_ui_window"))
                || curWindow.m_currentWindowEnum == TortaDorWindowEnum.nav_tip_window)
                return;
            if (m_checkCurWindow < 0)
            {
                m_checkCurWindow = 2;
                return;
            }
            TortaDorWindowMgr.Instance.SetWindowStatus(curWindow.m_currentWindowEnum, false);
        }

        protected override void UpdatePerSecond()
        {
        }

        private WindowRoot m_curWindow;
        private Transform m_mj;
        private bool m_setJoystick;
        /// <summary>
        /// Acts only on play_ui_window or juxianzhuang_ui_window, and hides "Move Joystick" only if
        /// it is active and enabled. It remembers the window and the transform so that closing this
        /// window can show them again.
        /// </summary>
        private void HideJoystick()
        {
            m_curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();
            if (m_curWindow == null) return;

            if (m_curWindow.m_currentWindowEnum != TortaDorWindowEnum.play_ui_window && m_curWindow.m_currentWindowEnum != TortaDorWindowEnum.juxianzhuang_ui_window)
            {
                return;
            }

            m_mj = m_curWindow.GetTrans("Move Joystick");
            if (m_mj == null) return;
            EasyJoystick ejs = m_mj.GetComponent<EasyJoystick>();
            if (ejs == null) return;

            if (m_mj.gameObject.activeSelf && ejs.enable)
            {
                m_setJoystick = true;
                m_curWindow.SetActive(m_mj, false);
            }
        }

        private void UpdateTime()
        {
            // Counting pauses during a cut scene in GameState and for guides that cannot be
            // skipped; the accumulated time is kept, not reset.
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState && CutSceneSys.Instance.CheckIsInCutScene())
            {
                return;
            }
            if (!NewPlayerGuideSys.Instance.CheckCurGuideCanSkip())//非必须引导
            {
                return;
            }

            m_updateInterval += Time.deltaTime;
            // With m_disappearTime at 5, the skip button can appear after 5 accumulated seconds.
            // If no guide node is visible then, the flag is still set, so the button stays hidden
            // for the rest of this opening.
            if (m_updateInterval >= m_disappearTime && !m_hasSendGuideUIShowTimeEnd)
            {
                m_hasSendGuideUIShowTimeEnd = true;
                if (CheckHasNodeActive())
                {
                    SetActive(m_skip, true);
                }
            }
        }

        /// <summary>
        /// Checks in order: the mask, then tip_root together with its "big" child, then
        /// textBox_root's children. If textBox_root is active, its answer is final and finger_root
        /// is never checked.
        /// </summary>
        private bool CheckHasNodeActive()
        {
            if (NGUITools.GetActive(m_mask.gameObject))
            {
                return true;
            }
            if (NGUITools.GetActive(m_tip_root.gameObject) && NGUITools.GetActive(GetTrans(m_tip_root, "big").gameObject))
            {
                return true;
            }

            Transform textBoxRoot = GetTrans(m_guideFinger, "textBox_root");
            if (textBoxRoot != null && NGUITools.GetActive(textBoxRoot.gameObject))
            {
                bool hasActive = false;
                for (int i = 0; i < textBoxRoot.childCount; i++)
                {
                    Transform child = textBoxRoot.GetChild(i);
                    if (child == null) continue;
                    if (NGUITools.GetActive(child.gameObject))
                    {
                        hasActive = true;
                        break;
                    }
                }
                return hasActive;
            }

            Transform fingerRoot = GetTrans(m_guideFinger, "finger_root");
            if (fingerRoot != null && NGUITools.GetActive(fingerRoot.gameObject))
            {
                bool hasActive = false;
                for (int i = 0; i < fingerRoot.childCount; i++)
                {
                    Transform child = fingerRoot.GetChild(i);
                    if (child == null) continue;
                    if (NGUITools.GetActive(child.gameObject))
                    {
                        hasActive = true;
                        break;
                    }
                }
                return hasActive;
            }
            return false;
        }

        #region 动画部分

        // IEnumerator onlyText 值为true表示只显示文字
        IEnumerator PlayAnimation(string text, bool onlyText)
        {
            // Full timeline: a 0.2 s wait, a 0.21 s background fade-in, a 0.12 s pause, then the
            // teacher slides in over 0.25 s and settles back over 0.25 s while the last wait runs,
            // and then the dialog starts. With onlyText set, only the final 0.25 s wait runs
            // before the text.
            m_isPlayAnimation = true;
            SetLabel(m_dialog, "");

            if (!onlyText)
            {
                SetActive(m_teacherIco, false);
                SetActive(m_arrow, false);
                SetActive(m_dialog, false);
                SetActive(m_name, false);

                UIWidget bgColor = m_teachTip.GetComponent<UIWidget>();
                // Alpha is zeroed first so the fade starts from invisible.
                bgColor.color = new Color(bgColor.color.r, bgColor.color.g, bgColor.color.b, 0);

                yield return new WaitForSeconds(0.2f);

                TweenAlpha bgAlpha = m_teachTip.gameObject.GetOrAddComponent<TweenAlpha>();
                bgAlpha.from = 0;
                bgAlpha.to = 1;
                bgAlpha.duration = 0.21f;
                bgAlpha.enabled = true;

                bgAlpha.ResetToBeginning();//重置到起始
                bgAlpha.PlayForward();

                yield return new WaitForSeconds(0.21f);
                yield return new WaitForSeconds(0.12f);
                SetActive(m_teacherIco, true);

                TweenPosition tp = m_teacherIco.gameObject.GetOrAddComponent<TweenPosition>();
                // With a rest x of 0, the icon moves from -400 to 20 and then back from 20 to 0,
                // overshooting slightly.
                tp.from = new Vector3(m_teacherPos.x - m_teacherMoveDis, m_teacherPos.y, m_teacherPos.z);
                tp.to = new Vector3(m_teacherPos.x + 20, m_teacherPos.y, m_teacherPos.z);
                tp.duration = 0.25f;
                tp.enabled = true;

                tp.ResetToBeginning();//重置到起始
                tp.PlayForward();

                yield return new WaitForSeconds(0.25f);

                tp.from = new Vector3(m_teacherPos.x + 20, m_teacherPos.y, m_teacherPos.z);
                tp.to = m_teacherPos;
                tp.duration = 0.25f;
                tp.enabled = true;

                tp.ResetToBeginning();//重置到起始
                tp.PlayForward();
            }
            yield return new WaitForSeconds(0.25f);
            SetActive(m_dialog, true);
            SetLabel(m_dialog, text);
            TypewriterEffect tew = m_dialog.GetComponent<TypewriterEffect>();
            // Restarts the typewriter so the new text types out from its start.
            tew.ResetToBeginning();

            m_isPlayAnimation = false;

            m_isTyping = true;

            // When typing ends, this callback clears m_isTyping so clicks reach the buttons again.
            tew.onFinished.Add(new EventDelegate(delegate()
            {
                m_isTyping = false;
            }));

            SetActive(m_arrow, false);
            SetActive(m_name, true);
        }

        #endregion
}
