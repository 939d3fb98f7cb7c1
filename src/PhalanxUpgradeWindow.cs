/*
 * Upgrades the player's current upgradable phalanx position and animates the result.
 * InitWindowDetail reads that position and its level config from PhalanxSys, fills in the present
 * and next bonus rows, the exp bar and the item costs, and closes the window when nothing is left
 * to upgrade. btn1 sends a single request through SendLevelUp. btn sends a batch request, and
 * Play10Anim then replays each result, either applying it silently or animating it. Each animation
 * chains PlaySoulAnim into PlayTipsAnim and PlayExpSliderAnim, which may add PlayLvUpAnim, and it
 * ends by calling InitWindowDetail(false). The fields m_waitSrv, m_playAnim, m_playTipsAnim and
 * m_finishAllAnim sequence these coroutines and clicks, m_curCount and m_TotalCount decide when
 * the buttons leave the gray state, and a ten-second timer un-grays them if no reply arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class PhalanxUpgradeWindow : WindowRoot
{
    private Transform m_exp = null;
    private Transform m_expBar = null;
    private Transform m_expValue = null;
    private Transform m_present = null;
    private Transform m_next = null;
    private Transform m_itemLabel = null;
    private Transform m_itemLabel10 = null;
    private Transform m_itemOwned = null;
    private Transform m_itemOwnedCount = null;

    private Transform m_tips = null;
    private Transform m_lvUpFX = null;

    private Transform m_row2 = null;

    private Transform m_btn = null;
    private Transform m_btn1 = null;
    private Transform m_skipAnim = null;
    private Transform m_skipRoot = null;

    private Transform m_phalanxName = null;
    private Transform m_upgradeTips = null;

    /// <summary>
    /// Cleared when no position can be upgraded, when the total level is already at its maximum, or
    /// when a request fails; Play10Anim stops animating results once it is false.
    /// </summary>
    private bool m_canUpgrade = false;
    /// <summary>
    /// True from sending a single request until its success or failure callback runs; OnOKClicked
    /// refuses to send while it is set.
    /// </summary>
    private bool m_waitSrv = false;
    private int m_curPosLv = 0;
    /// <summary>
    /// Taken from the count of the level config's addexp list; it bounds the loops over fx nodes
    /// 1..N, and GetFxName names only indexes 1 to 5.
    /// </summary>
    private int m_maxSoulCount = 0;

    /// <summary>
    /// Soul value captured before a result is applied. PlaySoulAnim picks the tip text and burst
    /// effect from it and then moves it one step.
    /// </summary>
    private int m_curSoul = 0;
    /// <summary>
    /// Set when a result starts animating and cleared at the end of PlayExpSliderAnim; Play10Anim
    /// waits on it before animating the next result.
    /// </summary>
    private bool m_playAnim = false;

    private phalanxSpace m_curPosData = null;

    /// <summary>
    /// Set while the tips or level-up effect coroutine runs; PlayExpSliderAnim waits until it
    /// clears.
    /// </summary>
    private bool m_playTipsAnim = false;

    /// <summary>
    /// Progress counters for the current request. SetBtnsGray(false) removes the gray state only
    /// when both are equal.
    /// </summary>
    private int m_TotalCount = 0;
    private int m_curCount = 0;
    /// <summary>
    /// Skip-animation checkbox state. When set, batch results other than the last are applied
    /// without animation, and tips, the upgrade sound and the level-up effect are suppressed.
    /// </summary>
    private bool m_skip10 = false;
    /// <summary>
    /// False while Play10Anim runs; HandleWidgetClick ignores every click until it is true again.
    /// </summary>
    private bool m_finishAllAnim = true;
    private bool m_needShowAnim = true;

    /// <summary>
    /// Id of the pending fallback timer, with -1 meaning none; the code treats only positive values
    /// as live.
    /// </summary>
    private int m_btnGrayTimer = -1;
    private const float TIMEOUT_SEC = 10;
    /// <summary>
    /// Latches to true once any silently applied result returns true; SendLevelUp_ clears it when
    /// an animated result levels up, because PlayExpSliderAnim then raises the combat event itself.
    /// </summary>
    private bool m_needUpdateCombat = false; //10连强化升级最后一次才更新战斗力;

    /// <summary>
    /// Running tips coroutine, kept so a new tip can stop the previous one.
    /// </summary>
    private UnityEngine.Coroutine m_tipsCo = null;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);

        if (open)
        {
            // Per-open state starts fresh, so counters from a previous session cannot hold the
            // buttons gray.
            m_waitSrv = false;
            m_playAnim = false;
            m_playTipsAnim = false;
            m_TotalCount = 0;
            m_curCount = 0;
            m_needShowAnim = true;
            SetActive(m_lvUpFX, false);
            InitWindowDetail(true);
        }
        else
        {
            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                //为了防止窗口关闭时还没播放完动画
                StopAllCoroutines();
            }

            // PlayTipsAnim and PlayLvUpAnim change the global Time.timeScale and restore it only
            // when they finish, so closing mid-animation would otherwise leave it changed.
            Time.timeScale = 1f;

            // Drops the pending un-gray timer so it cannot fire after the window has closed.
            if (m_btnGrayTimer > 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
                m_btnGrayTimer = -1;
            }
        }
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
    }

    /// <summary>
    /// 设置UI元素
    /// </summary>
    private void SetUIElement()
    {
        m_exp = GetTrans("expSlider");
        m_expBar = GetTrans("progressbar");

        m_expValue = GetTrans(m_exp, "value");

        m_present = GetTrans("present");
        m_next = GetTrans("next");

        m_itemOwned = GetTrans("money_note");
        m_itemOwnedCount = GetTrans(m_itemOwned, "label");

        m_tips = GetTrans("hint");
        m_lvUpFX = GetTrans("fx_shengji");

        m_row2 = GetTrans("row2");

        Transform btns = GetTrans("btn");
        m_btn = GetTrans(btns, "btn");

        m_btn1 = GetTrans("btn1");

        // The single-upgrade label sits on btn1 and the batch label on btn; RefreshItemCost writes
        // 1x and 10x costs into them.
        m_itemLabel = GetTrans(m_btn1, "label_btn_title");
        m_itemLabel10 = GetTrans(m_btn, "label_btn_title");

        Transform skipAnim = GetTrans("skipAnim");
        m_skipAnim = GetTrans(skipAnim, "ico");
        m_skipRoot = GetTrans("note_1");

        m_phalanxName = GetTrans("phalanx_name");
        m_upgradeTips = GetTrans("upgrade_tips");

        // The owned-items note and both buttons all show the phalanx book icon.
        SetSprite(m_itemOwned, PhalanxSys.Instance.PhalanxBookIcoStr);
        SetSprite(GetTrans(m_btn, "ico"), PhalanxSys.Instance.PhalanxBookIcoStr);
        SetSprite(GetTrans(m_btn1, "ico"), PhalanxSys.Instance.PhalanxBookIcoStr);
    }


    private void InitWindowDetail(bool tip = true)
    {
        // Runs on open and at the end of every animation; when nothing is left to upgrade it
        // closes the window from here.
        m_curPosData = PhalanxSys.Instance.GetCanUpgradePos();

        //新增条件，选中位置为空；不可强化;
        bool isFullLevel = (PhalanxSys.Instance.GetCurAllPosLevel() == PhalanxSys.Instance.GetPhalanxAllMaxlevel());
        if (m_curPosData == null || isFullLevel)
        {
            m_canUpgrade = false;
            InitWindow(false);
            return;
        }

        m_curPosLv = m_curPosData.level;

        ResPhalanxSpace data = PhalanxSys.GetPhalanxPosConfig(m_curPosData.level);

        m_canUpgrade = true;

        m_maxSoulCount = data.addexp.Count;

        RefreshRow1(m_curPosData);
        RefreshRow2(m_curPosData, data);
        RefreshProgress(m_curPosData, data);
        RefreshItem(data);
        RefreshItemCost();
        RefreshTitle();
        // Removes the gray state only if the counters match, so a refresh in the middle of a batch
        // leaves the buttons gray.
        SetBtnsGray(false);

        if (tip)
        {
            RefreshTips();
        }
        // Below the level read from this config key the skip option is hidden and forced off.
        if (CAccMgr.Instance.Level < (int)ConstantsData.GetValue(501369))
        {
            m_skip10 = false;
            SetActive(m_skipRoot, false);
            return;
        }
        SetActive(m_skipRoot, true);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        if (!m_finishAllAnim)
        {
            //10连动画还未结束，不准操作其他按钮;
            return;
        }

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        if (name == "closebtn" || name == "bg")
        {
            OnCloseClicked();
        }
        else
        {
            if (name == "btn1")
            {
                // Both upgrade buttons check for enough books before sending a request; if there
                // are too few, a resource guide window opens instead.
                if (PhalanxSys.Instance.CheckBookEnough())
                {
                    OnOKClicked();
                }
                else
                {
                    ShowResGuideWindow(100180);
                }
                
            }
            else if (name == "btn")
            {
                if (PhalanxSys.Instance.CheckBookEnough())
                {
                    OnAutoClicked();
                }
                else
                {
                    ShowResGuideWindow(100180);
                }
            }
            else if (name == "skipAnim")
            {
                DealSkipAnimBox();
            }
        }
    }

    private void DealSkipAnimBox()
    {
        m_skip10 = !m_skip10;
        SetActive(m_skipAnim, m_skip10);
    }

    private void OnCloseClicked()
    {
        InitWindow(false);
    }


    private void OnAutoClicked()
    {
        // Buttons turn gray before the request. On success the fallback timer is cancelled and the
        // results are replayed; on failure upgrading stops and the buttons are un-grayed if the
        // counters allow it.
        SetBtnsGray(true);
        PhalanxSys.Instance.ReqAutoLevelUpPhalanxPos(
                delegate(SCPackage msg)
                { 
                    if (m_btnGrayTimer > 0)
                    {
                        TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
                        m_btnGrayTimer = -1;
                    }
                    StartCoroutine(Play10Anim(msg));
                },
                delegate()
                {
                    m_canUpgrade = false;
                    SetBtnsGray(false);
                }
                );

        if (m_btnGrayTimer > 0)
        {
            TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
        }

        // Fallback: if no reply arrives within TIMEOUT_SEC the buttons return to normal.
        m_btnGrayTimer = TimerSys.Instance.AddTimerEventByLeftTime(
        delegate()
        {
            m_btnGrayTimer = -1;
            SetBtnsGray(false);
        },
        TIMEOUT_SEC
        );
    }

    private IEnumerator Play10Anim(SCPackage msg)
    {
        int count = msg.body.phalanxAutoSpaceUpRsp.results.Count;
        m_TotalCount = count;
        m_curCount = 0;
        // Blocks all clicks until the last result has been handled.
        m_finishAllAnim = false;

        m_playAnim = false;
        m_needUpdateCombat = false;

        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_zhenfa_Ex);

        for (int i = 0; i < count; ++i)
        {
            m_curCount++;
            SCPhalanxSpaceUpRsp psur = msg.body.phalanxAutoSpaceUpRsp.results[i];
            // With skip on, every result except the last is applied without animation, and the
            // last one is always animated so the bar and rows end up matching the final data.
            if (m_skip10 && i != count - 1)
            {
                SendLevelUp(psur);
                continue;
            }
            else
            {
                // The previous result's animation has to finish first, because SendLevelUp_ reads
                // m_curPosData as the starting point for the next one.
                while (m_playAnim)
                {
                    yield return new WaitForEndOfFrame();
                }

                SendLevelUp_(psur, 0.2f, 1f);

                // m_canUpgrade reflects the latest InitWindowDetail run. When it is false, setting
                // the counters equal lets the buttons un-gray, and the remaining results are not
                // animated.
                if (!m_canUpgrade)
                {
                    m_curCount = m_TotalCount;
                    SetBtnsGray(false);
                    break;
                }
            }
        }
        m_finishAllAnim = true;
        SetBtnsGray(false);
        // Raises the combat update only once, after all results, and only if a silently applied
        // result reported a change.
        if (m_needUpdateCombat)
        {
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PhalanxSys);
        }
        PhalanxSys.Instance.CheckRedPoint();
        EventSys.Instance.AddEvent(EEventType.UpgradePhalanxPosSuc);
    }

    private void OnOKClicked()
    {
        if (!m_waitSrv && !m_playAnim)
        {
            // Single upgrade: the total is 1, and SendLevelUp raises m_curCount to 1 so the
            // buttons can un-gray after the animation.
            m_TotalCount = 1;
            m_curCount = 0;
            SendLevelUp(0.2f, 1, true);
            m_finishAllAnim = true;
        }
    }

    private void SendLevelUp(SCPhalanxSpaceUpRsp psur)
    {
        // Once the flag is true it stays true; otherwise it takes the return value of applying
        // this result.
        if (m_needUpdateCombat == true)
        {
            PhalanxSys.Instance.OnReqAutoLevelUpPahalanxPos(psur);
        }
        else
        {
            m_needUpdateCombat = PhalanxSys.Instance.OnReqAutoLevelUpPahalanxPos(psur);
        }
    }
    private void SendLevelUp_(SCPhalanxSpaceUpRsp psur, float time, float timeScale)
    {
        // Soul value is captured before applying the result so PlaySoulAnim can compare it with
        // the new value.
        m_curSoul = PhalanxSys.Instance.GetCurSoul();
        ResPhalanxSpace data = PhalanxSys.GetPhalanxPosConfig(m_curPosData.level);

        // Starting bar fill, computed before applying. For example exp 30 with need_exp 120 gives
        // 0.25.
        float fromProgress = m_curPosData.exp / (float)data.need_exp;
        int curExp = m_curPosData.exp;

        int fromLevel = m_curPosData.level;
        PhalanxSys.Instance.OnReqAutoLevelUpPahalanxPos(psur);
        {
            m_playAnim = true;
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_zhenfa_Ex);

            float toProgress;
            int exp1, exp2;

            if (psur.level > fromLevel)
            {
                // m_curPosData.level is read again after applying, so the need_exp used for
                // toProgress comes from whatever level the position holds at this point.
                ResPhalanxSpace nextData = PhalanxSys.GetPhalanxPosConfig(m_curPosData.level);
                toProgress = psur.exp / (float)nextData.need_exp;
                // Gain across a level-up is the rest of the old level plus the new exp. For
                // example need 120, current 100 and new exp 30 give 50. Without a level-up, 30
                // rising to 60 gives 30.
                exp1 = data.need_exp - curExp + psur.exp;
                exp2 = -1;
                // Cleared here because PlayExpSliderAnim raises the combat event itself when a
                // level is crossed.
                m_needUpdateCombat = false;
            }
            else
            {
                toProgress = psur.exp / (float)data.need_exp;
                exp1 = psur.exp - curExp;
                exp2 = -1;
            }
            PlayAnim(time, timeScale, fromLevel, psur.level, fromProgress, toProgress, exp1, exp2);

            if (!m_skip10)
            {

                SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_qianghua);
            }
        }
    }

    private void SendLevelUp(float time, float timeScale, bool needPopError)
    {
        SetBtnsGray(true);
        // The counter rises before the request, so the counters are equal by the time the
        // animation ends.
        m_curCount++;

        m_waitSrv = true;

        m_curSoul = PhalanxSys.Instance.GetCurSoul();

        ResPhalanxSpace data = PhalanxSys.GetPhalanxPosConfig(m_curPosData.level);

        float fromProgress = m_curPosData.exp / (float)data.need_exp;
        int curExp = m_curPosData.exp;

        int fromLevel = m_curPosData.level;
        // Success computes the same fromProgress, toProgress and gain as SendLevelUp_, but from
        // the single-upgrade response. Failure clears m_waitSrv and m_canUpgrade.
        PhalanxSys.Instance.LevelUpPhalanxPos(
            delegate(SCPackage msg)
            {
                if (m_btnGrayTimer > 0)
                {
                    TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
                    m_btnGrayTimer = -1;
                }
                m_waitSrv = false;
                m_playAnim = true;
                DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_zhenfa_Ex);

                float toProgress;
                int exp1, exp2;

                if (msg.body.phalanxSpaceUpRsp.level > fromLevel)
                {
                    ResPhalanxSpace nextData = PhalanxSys.GetPhalanxPosConfig(m_curPosData.level);
                    toProgress = msg.body.phalanxSpaceUpRsp.exp / (float)nextData.need_exp;
                    exp1 = data.need_exp - curExp + msg.body.phalanxSpaceUpRsp.exp;
                    exp2 = -1;
                }
                else
                {
                    toProgress = msg.body.phalanxSpaceUpRsp.exp / (float)data.need_exp;
                    exp1 = msg.body.phalanxSpaceUpRsp.exp - curExp;
                    exp2 = -1;
                }
                PlayAnim(time, timeScale, fromLevel, msg.body.phalanxSpaceUpRsp.level, fromProgress, toProgress, exp1, exp2);

                if (!m_skip10)
                {
                    SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_qianghua);
                }
            },

            delegate()
            {
                m_waitSrv = false;
                m_canUpgrade = false;
                SetBtnsGray(false);
            },
            needPopError
            );

        if (m_btnGrayTimer > 0)
        {
            TimerSys.Instance.RemoveTimerEvt(m_btnGrayTimer);
        }

        m_btnGrayTimer = TimerSys.Instance.AddTimerEventByLeftTime(
        delegate()
        {
            m_btnGrayTimer = -1;
            SetBtnsGray(false);
        },
        TIMEOUT_SEC
        );
    }


    private void PlayAnim(float time, float timeScale, int fromLv, int toLv, float fromProgress, float toProgress, int exp1, int exp2)
    {
        StartCoroutine(PlaySoulAnim(time, timeScale, fromLv, toLv, fromProgress, toProgress, exp1, exp2));
    }

    private IEnumerator PlaySoulAnim(float time, float timeScale, int fromLv, int toLv, float fromProgress, float toProgress, int exp1, int exp2)
    {
        // Read after the result has been applied, so it is the target m_curSoul moves toward.
        int newSoul = PhalanxSys.Instance.GetCurSoul();
        if (!m_skip10)
        {
            string addition = "";
            string addExp = exp1.ToString();
            // Soul values 2 to 5 add a prefix line; a value of 1 or any other value adds none. The
            // gained exp always follows on its own line.
            if (m_curSoul == 1)
            {
                addition = "";
            }
            else if (m_curSoul == 2)
            {
                addition = TextData.GetText(EnumText.ET_Phalanx15) + "\n";
            }
            else if (m_curSoul == 3)
            {
                addition = TextData.GetText(EnumText.ET_Phalanx16) + "\n";
            }
            else if (m_curSoul == 4)
            {
                addition = TextData.GetText(EnumText.ET_Phalanx17) + "\n";
            }
            else if (m_curSoul == 5)
            {
                addition = TextData.GetText(EnumText.ET_Phalanx18) + "\n";
            }
            addition += TextData.GetText(EnumText.ET_Phalanx22) + addExp;

            PlayFx(m_curSoul);

            // Only one tip runs at a time; a new result replaces the tip still on screen.
            if (m_tipsCo != null)
            {
                StopCoroutine(m_tipsCo);
            }
            m_tipsCo = StartCoroutine(PlayTipsAnim(addition, timeScale));
            // This wait runs under the time scale that PlayTipsAnim has just set.
            yield return new WaitForSeconds(0.8f);
        }

        // m_curSoul moves one step: it increments when below newSoul and otherwise decrements.
        if (m_curSoul < newSoul)
        {
            m_curSoul++;
        }
        else
        {
            m_curSoul--;
        }

        Transform fx_root = GetTrans("fx_root");
        // Only the fx node that matches the updated soul value stays visible.
        for (int i = 1; i <= m_maxSoulCount; ++i)
        {
            SetActive(GetTrans(fx_root, GetFxName(i)), i == m_curSoul);
        }

        StartCoroutine(PlayExpSliderAnim(fromLv, toLv, fromProgress, toProgress, timeScale));
    }

    private IEnumerator PlayTipsAnim(string text, float timeScale)
    {
        m_playTipsAnim = true;
        // Saves the previous time scale and applies the caller's value for the 1.4-second display,
        // then restores it.
        float ts = Time.timeScale;
        Time.timeScale = timeScale;

        SetActive(m_tips, true);
        Transform label = GetTrans(m_tips, "label");
        SetLabel(label, text);
        yield return new WaitForSeconds(1.4f);
        Time.timeScale = ts;

        m_playTipsAnim = false;
        SetActive(m_tips, false);
        m_tipsCo = null;
    }

    private IEnumerator PlayLvUpAnim(float timeScale)
    {
        SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_shengji);

        m_playTipsAnim = true;
        // Turning the effect off and then on again restarts it even if it is already active.
        SetActive(m_lvUpFX, false);
        float ts = Time.timeScale;
        Time.timeScale = timeScale;

        SetActive(m_lvUpFX, true);
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = ts;

        m_playTipsAnim = false;
    }

    private IEnumerator PlayExpSliderAnim(int fromLv, int toLv, float fromProgress, float toProgress, float timeScale)
    {
        bool needPlayLvUp = false;
        // Number of levels crossed. With no level gained the loop runs once and only fills up to
        // toProgress; a negative count runs no passes.
        int lvCount = toLv - fromLv;
        for (int i = 0; i <= lvCount; ++i)
        {
            if (lvCount <= 0)
            {
                while (fromProgress < toProgress)
                {
                    // The bar fills in steps of 0.06 per frame and is clamped to the target. For
                    // example 0.25 to 0.5 passes through 0.31, 0.37, 0.43 and 0.49, then reaches
                    // 0.5.
                    fromProgress += 0.06f;
                    if (fromProgress > toProgress)
                    {
                        fromProgress = toProgress;
                    }
                    RefreshProgress(fromProgress);
                    yield return new WaitForEndOfFrame();
                }
                continue;
            }

            float tp;
            // Every pass before the last fills to 100%; the last pass fills to the new level's
            // progress.
            if (i != lvCount)
                tp = 1f;
            else
                tp = toProgress;

            while (fromProgress < tp)
            {
                fromProgress += 0.06f;
                if (fromProgress > tp)
                {
                    fromProgress = tp;
                }
                RefreshProgress(fromProgress);
                yield return new WaitForEndOfFrame();
            }

            // Each pass increments m_curPosLv and waits for any running tip to finish before the
            // bar restarts from zero.
            m_curPosLv++;
            while (m_playTipsAnim)
            {
                yield return new WaitForEndOfFrame();
            }
            needPlayLvUp = true;
            fromProgress = 0f;
        }

        // After a level-up the rows are refreshed, the level-up effect plays unless skipped, and
        // the combat value update is raised right away.
        if (needPlayLvUp)
        {
            RefreshRow1(m_curPosData);
            if (!m_skip10)
            {
                StartCoroutine(PlayLvUpAnim(timeScale));
            }

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PhalanxSys);

            while (m_playTipsAnim)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        // Rebuilds the window from the current data, which may close it if nothing more can be
        // upgraded.
        InitWindowDetail(false);

        // Clearing this releases Play10Anim to animate the next result.
        m_playAnim = false;

        // During a batch the buttons stay gray; Play10Anim restores them when it finishes.
        if (m_finishAllAnim)
        {
            SetBtnsGray(false);
        }
    }

    /// <summary>
    /// 刷新位置1
    /// </summary>
    private void RefreshRow1(phalanxSpace posData)
    {
        CCardSys.CCard card = null;

        if (posData != null)
        {
            // A card is looked up only when the position has one with a non-zero id; otherwise the
            // card widgets are hidden.
            if (posData != null && posData.card != null && posData.card.id != 0)
            {
                card = CCardSys.Instance.GetEnableCardByID(posData.card.id);
            }
        }

        if (posData != null)
        {
            // Present uses the current level and next uses level + 1; RefreshPos leaves a row
            // unchanged when no config exists for that level.
            RefreshPos(m_present, posData.level, card);
            RefreshPos(m_next, posData.level + 1, card);
        }
    }

    private void RefreshPos(Transform trans, int posLevel, CCardSys.CCard card)
    {
        ResPhalanxSpace data = PhalanxSys.GetPhalanxPosConfig(posLevel);

        if (data == null)
        {
            return;
        }
        Transform item = GetTrans(trans, "item");
        Transform ico = GetTrans(item, "ico");
        Transform quality = GetTrans(item, "quality");
        Transform star = GetTrans(item, "star");

        if (card == null)
        {
            SetActive(ico, false);
            SetActive(quality, false);
            SetActive(star, false);
        }
        else
        {
            SetActive(ico, true);
            SetActive(quality, true);
            SetActive(star, true);

            LoadIcon(ico, card.m_icon);
            SetCardQulity(quality, card.m_advLevel, false);
            SetLabel(star, GetEquipStarText(card.m_starLevel));
        }

        Transform label = GetTrans(item, "label");
        Transform additionLabel = GetTrans(item, "num");
        // The config value is scaled by 0.1 for display, so an addition of 25 shows 2.5 between
        // "+" and "%".
        string addition = TortaDorString.LinkString("+", data.addition * 0.1f, "%");
        SetLabel(additionLabel, addition);
    }

    /// <summary>
    /// 刷新位置2
    /// </summary>
    private void RefreshRow2(phalanxSpace posData, ResPhalanxSpace data)
    {
        // Shows only the fx node for the current soul value; indexes past 5 look up an empty name.
        int soul = PhalanxSys.Instance.GetCurSoul();
        Transform fx_root = GetTrans("fx_root");
        for (int i = 1; i <= m_maxSoulCount; ++i)
        {
            SetActive(GetTrans(fx_root, GetFxName(i)), i == soul);
        }
    }

    /// <summary>
    /// 进度条
    /// </summary>
    private void RefreshProgress(phalanxSpace posData, ResPhalanxSpace data)
    {
        RefreshProgress(posData.exp, data.need_exp);
    }

    private void RefreshProgress(float v1, float v2)
    {
        float v = v1 / v2;
        RefreshProgress(v);
    }

    private void RefreshProgress(float expPercent)
    {
        // A fill of zero or less hides the bar graphic, but the slider value and text are still
        // updated.
        if (expPercent <= 0)
        {
            SetActive(m_expBar, false);
        }
        else
        {
            SetActive(m_expBar, true);
        }

        SetSlider(m_exp, expPercent);

        int level = m_curPosData.level;
        // Shown with two decimals, so 0.256 is displayed as 25.60%.
        string progressPercent = (expPercent * 100f).ToString("f2") + "%";
        SetLabel(m_expValue, TextData.GetText(EnumText.ET_Phalanx14, progressPercent));
    }

    private void RefreshItem(ResPhalanxSpace data)
    {
        BagItem item = PackSys.CreateInstance().GetItemByID(data.prop);
        SetLabel(m_itemOwnedCount, GetShowNumber(item.num, 1000000));
    }


    /// <summary>
    /// 刷新消耗
    /// </summary>
    private void RefreshItemCost()
    {
        int needCount = PhalanxSys.Instance.GetNeedItemCount();
        int bookMaxCount = PhalanxSys.Instance.GetHasNeedItemCount();
        string color = "";
        // The color depends only on whether owned books cover the single cost, and the batch label
        // shows ten times that cost in the same color.
        if (needCount <= bookMaxCount)
        {
            color = "[f6f5ff]";
        }
        else
        {
            color = "[f82b2b]";
        }

        SetLabel(m_itemLabel, color + needCount);
        SetLabel(m_itemLabel10, color + (needCount * 10));
    }




    /// <summary>
    /// 刷新标题
    /// </summary>
    private void RefreshTitle()
    {
        ResPhalanx data = PhalanxSys.GetPhalanxConfig(PhalanxSys.Instance.GetCurPhalanxLevel());

        SetLabel(m_phalanxName, TextData.GetText(2000254, data.name, PhalanxSys.Instance.GetCurAllPosLevel().ToString()));
        // No hint is shown at the maximum phalanx level. Otherwise one text appears when no
        // position can be upgraded, and another, including the remaining level count, when one
        // can.
        if (PhalanxSys.Instance.GetCurPhalanxLevel() == PhalanxSys.Instance.GetMaxPhalanxLevel())
        {
            SetActive(m_upgradeTips, false);
        }
        else
        {
            if (PhalanxSys.Instance.GetCanUpgradePos() == null)
            {
                SetActive(m_upgradeTips, true);
                SetLabel(m_upgradeTips, TortaDorString.LinkString("(", TextData.GetText(2000056), ")"));
            }
            else
            {
                SetActive(m_upgradeTips, true);
                SetLabel(m_upgradeTips, TortaDorString.LinkString("(", TextData.GetText(2000055, PhalanxSys.Instance.GetUpgradeLeftLvl().ToString()), ")"));
            }
        }
    }

    private void RefreshTips()
    {
        SetActive(m_tips, false);
    }


    private void SetBtnsGray(bool gray)
    {
        // Graying always applies, but un-graying needs the counters to be equal. For example,
        // partway through a batch of 10 with m_curCount 4, the buttons stay gray.
        if (!gray)
        {
            //不是全部灰化解除灰化
            if (m_curCount == m_TotalCount)
            {
                SetGray(m_btn1, gray);
                SetGray(m_btn, gray);
            }
        }
        else
        {
            SetGray(m_btn1, gray);
            SetGray(m_btn, gray);
        }
    }


    private void PlayFx(int select)
    {
        // Shows the burst variant of the colour effect and hides it again after 1 second through a
        // timer.
        string name = GetFxName(select) + "_bao";
        Transform fx_root = GetTrans("fx_root");
        SetActive(GetTrans(fx_root, name), true);
        TimerSys.Instance.AddTimerEventByLeftTime(
        delegate()
        {
            SetActive(GetTrans(fx_root, name), false);
        }
        , 1);
    }

    private string GetFxName(int select)
    {
        string name = "";
        // Soul values 1 to 5 map to effect names; any other value gives an empty string.
        switch (select)
        {
            case 1:
                name = "fx_white";
                break;
            case 2:
                name = "fx_green";
                break;
            case 3:
                name = "fx_blue";
                break;
            case 4:
                name = "fx_purple";
                break;
            case 5:
                name = "fx_yellow";
                break;
        }
        return name;
    }
}
