/*
 * Shows a transfer dialog with three layouts, one per TransferWindowType. Two layouts offer portal
 * buttons that call CCountryBorderPVPSys.EnterPortal, and the third offers two country choices.
 * SetupWindow depends on the element references cached in CreateWindow. It stores the type and an
 * optional callback, fills the labels and activates one section. Choosing a country records it in
 * ChooseCountry and runs the stored callback one frame later, after the window has closed.
 * PlayClickAnim runs a scripted press on a destination button, blocking user clicks through
 * m_fingerAnimCo until it invokes its own callback and closes the window.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TransferNPCWindow : WindowRoot
{
    public enum TransferWindowType
    {
        TWT_MainCity = 58,
        TWT_WangCheng = 59,
        TWT_ChooseCountry = 60
    }

    /// <summary>
    /// Callback for the country choice; cleared whenever the window closes.
    /// </summary>
    private Action m_afterClickCB;
    /// <summary>
    /// Invoked once when the window closes, then cleared.
    /// </summary>
    public Action m_onCloseClicked;
    private bool m_needFinger;
    private TransferWindowType m_curType;

    private Transform m_titleTrans;
    private Transform m_contentTrans;

    private Transform m_btn4Label;
    private Transform m_btn5Label;

    private Transform m_finger;
    /// <summary>
    /// Non-null while ClickAnimCoroutine runs; HandleWidgetClick ignores every click during that
    /// time.
    /// </summary>
    private Coroutine m_fingerAnimCo;

    private Dictionary<string, Action> m_btnCbMap;

    /// <summary>
    /// The two other countries offered in the choose-country layout, computed in SetupWindow.
    /// </summary>
    int country1 = -1;
    int country2 = -1;
    private int m_chooseCountry = -1;
    public int ChooseCountry
    {
        get { return m_chooseCountry; }
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, false);
        base.InitWindow(open, state);
        if (!open)
        {
            m_afterClickCB = null;
            if (m_onCloseClicked != null)
            {
                m_onCloseClicked();
                m_onCloseClicked = null;
            }
            // Coroutines are stopped only when either memory flag is off. m_fingerAnimCo is reset
            // either way, so clicks are accepted again after reopening.
            if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                this.StopAllCoroutines();
            }
            m_fingerAnimCo = null;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.SetUIElement();
    }

    private void SetUIElement()
    {
        m_btnCbMap = new Dictionary<string, Action>();
        m_titleTrans = this.GetTrans("task_name");
        m_contentTrans = this.GetTrans("label");

        m_btn4Label = this.GetTrans(this.GetTrans("btn_go4"), "txt");
        m_btn5Label = this.GetTrans(this.GetTrans("btn_go5"), "txt");

        m_finger = this.GetTrans("finger");
    }

    public void SetupWindow(string title, string content, TransferWindowType type, Action cb = null)
    {
        m_curType = type;
        m_afterClickCB = cb;
        this.SetLabel(m_titleTrans, title);
        this.SetLabel(m_contentTrans, content);
        // The finger is hidden on every setup; only the click animation shows it.
        this.SetActive(m_finger, false);

        switch (type)
        {
            case TransferWindowType.TWT_MainCity:
                this.SetActive(this.GetTrans("section1"), true);
                this.SetActive(this.GetTrans("section2"), false);
                this.SetActive(this.GetTrans("section3"), false);
                break;
            case TransferWindowType.TWT_WangCheng:
                this.SetActive(this.GetTrans("section1"), false);
                this.SetActive(this.GetTrans("section2"), true);
                this.SetActive(this.GetTrans("section3"), false);
                break;
            case TransferWindowType.TWT_ChooseCountry:
                this.SetActive(this.GetTrans("section1"), false);
                this.SetActive(this.GetTrans("section2"), false);
                this.SetActive(this.GetTrans("section3"), true);
                // Picks the two countries other than the current one, wrapping values above 3.
                // Country 1 gives 2 and 3; country 2 gives 3 and 1 (4 % 3); country 3 gives 1 (4 %
                // 3) and 2 (5 % 3).
                int country = CCountrySys.Instance.m_countryInfo.m_country;
                country1 = country + 1;
                country2 = country + 2;
                if (country1 > 3)
                {
                    country1 = country1 % 3;
                }
                if (country2 > 3)
                {
                    country2 = country2 % 3;
                }
                // Each label joins a shared text with a country text, looked up by adding the
                // country number to a base text id.
                this.SetLabel(m_btn4Label, TortaDorString.LinkString(TextData.GetText(2000272), TextData.GetText(590096 + country1)));
                this.SetLabel(m_btn5Label, TortaDorString.LinkString(TextData.GetText(2000272), TextData.GetText(590096 + country2)));
                break;
            default:
                break;
        }
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        if (m_fingerAnimCo != null) return;

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        // Navigation data is cleared on every click that passes the guards, whichever button it
        // was.
        SceneManager.Instance.SelfNavData = null;
        switch (gb.name)
        {
            case "bg":
            case "btn_input_block":
                InitWindow(false, 0);
                break;
            case "btn_go1":
                // The portal id is the current country number times 1000.
                CCountryBorderPVPSys.Instance.EnterPortal(CCountrySys.Instance.m_countryInfo.m_country * 1000);
                break;
            case "btn_go2":
                CCountryBorderPVPSys.Instance.EnterPortal(5003);
                break;
            case "btn_go3":
                CCountryBorderPVPSys.Instance.EnterPortal(4003);
                break;
            case "btn_go4":
                m_chooseCountry = country1;
                // Copied to a local because InitWindow(false) below sets m_afterClickCB to null
                // before the deferred delegate runs. ChooseCountry is already set, so the callback
                // can read it.
                Action cb = m_afterClickCB;
                // Deferred by one frame, so the callback runs after the window has closed.
                TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
                {
                    if (cb != null)
                    {
                        cb();
                    }
                }, 1);
                InitWindow(false, 0);
                break;
            case "btn_go5":
                m_chooseCountry = country2;
                Action cb1 = m_afterClickCB;
                TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
                {
                    if (cb1 != null)
                    {
                        cb1();
                    }
                }, 1);
                InitWindow(false, 0);
                break;
            case "btn_go6":
                // Below the required level, only a tip is shown. Otherwise the portal is entered
                // only when assets are ready; if not, the download prompt opens.
                if (CAccMgr.Instance.Level < CCountryBorderPVPSys.Instance.m_enterNantiammenLv)
                {
                    WindowRoot.ShowTips(TextData.GetText(2000698, CCountryBorderPVPSys.Instance.m_enterNantiammenLv.ToString()));
                    return;
                }
                if (!DownLoadSys.Instance.CheckIsAssetsReady())
                {
                    DownLoadSys.Instance.ShowSelectDownloadWindow();
                }
                else
                {
                    CCountryBorderPVPSys.Instance.EnterPortal(7004);
                }
                break;
            default:
                break;
        }
    }

    public void PlayClickAnim(SceneType destScene, float delayTime, Action cb)
    {
        // The stored handle is what blocks clicks until the coroutine clears it at its end.
        m_fingerAnimCo = StartCoroutine(ClickAnimCoroutine(destScene, delayTime, cb));
    }

    private System.Collections.IEnumerator ClickAnimCoroutine(SceneType destScene, float delayTime, Action cb)
    {
        // Waits delayTime seconds before choosing the target button.
        yield return new WaitForSeconds(delayTime);

        Transform destBtn = null;
        if (destScene == SceneType.CountryWangCheng)
        {
            destBtn = this.GetTrans("btn_go1");
        }
        else if (destScene == SceneType.MainCity)
        {
            destBtn = this.GetTrans("btn_go3");
        }
        else if (destScene == SceneType.CountryBorder)
        {
            // Border and NanTianMen buttons exist in both section1 and section2, so the layout set
            // by SetupWindow decides which copy is pressed.
            if (m_curType == TransferWindowType.TWT_MainCity)
            {
                destBtn = this.GetTrans(this.GetTrans("section1"), "btn_go2");
            }
            else
            {
                destBtn = this.GetTrans(this.GetTrans("section2"), "btn_go2");
            }
        }
        else if (destScene == SceneType.CountryNanTianMen)
        {
            if (m_curType == TransferWindowType.TWT_MainCity)
            {
                destBtn = this.GetTrans(this.GetTrans("section1"), "btn_go6");
            }
            else
            {
                destBtn = this.GetTrans(this.GetTrans("section2"), "btn_go6");
            }
        }
        else
        {
            yield return null;
        }

        // The finger is moved onto the target, and its first child's TweenScale is replayed from
        // the start. The coroutine then waits out the tween's duration.
        if (m_needFinger)
        {
            this.SetActive(m_finger, true);
            m_finger.position = destBtn.position;
            TweenScale fingerTS = m_finger.GetChild(0).GetComponent<TweenScale>();
            if (fingerTS != null)
            {
                fingerTS.enabled = true;
                fingerTS.ResetToBeginning();
                fingerTS.PlayForward();

                yield return new WaitForSeconds(fingerTS.duration);
            }
        }

        UIButtonScale btnScale = destBtn.GetComponent<UIButtonScale>();
        if (btnScale != null)
        {
            btnScale.enabled = true;
            // Simulates a press and release through the UIButtonScale OnPress message. It waits
            // one duration while pressed, and the duration plus 0.5 s after release.
            btnScale.SendMessage("OnPress", true);

            yield return new WaitForSeconds(btnScale.duration);

            btnScale.SendMessage("OnPress", false);

            yield return new WaitForSeconds(btnScale.duration + 0.5f);
        }

        if (cb != null)
        {
            cb();
        }

        // Closing runs the close handling in InitWindow. m_fingerAnimCo is cleared afterwards so
        // clicks work again.
        this.InitWindow(false, 0);
        m_fingerAnimCo = null;
    }

}
