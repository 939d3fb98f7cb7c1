/*
 * Plays a victory or defeat result screen, chosen by the static m_isVictory that callers set
 * before opening. Each opening resets m_isCanClick and starts ShowEffect. ShowEffect shows one of
 * the two icons, replays the defeat icon's tweens and sets m_isCanClick after one second. Clicking
 * bg_btn closes the window and then runs the static m_callBack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 国战表彰逻辑
/// </summary>
public class HandleCommonResultFXWindow : WindowRoot
{
    /// <summary>
    /// bool type :is Victory
    /// </summary>
    public static bool m_isVictory = true;


    /// <summary>
    /// Action type:  param CB
    /// </summary>
    public static Action m_callBack = null;

    private Transform m_shengliTrans;
    private Transform m_shibaiTrans;

    private bool m_isCanClick = false;

    /// <summary>
    /// To overload Ui Root's InitWindow Methd
    /// </summary>
    /// <param name="open">True--Open ,False--Close</param>
    /// <param name="state">assign by user</param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetial();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_shengliTrans = GetTrans("ico_shengli");
        m_shibaiTrans = GetTrans("ico_shibai");
    }

    //------------------ Help Methods
    private void InitWindowDetial()
    {
        m_isCanClick = false;
        StartCoroutine(ShowEffect());
    }

    // -----------------Coroutine Methods

    IEnumerator ShowEffect()
    {
        if (m_isVictory)
        {
            SetActive(m_shengliTrans, true);
            SetActive(m_shibaiTrans, false);
        }
        else
        {
            SetActive(m_shibaiTrans, true);
            SetActive(m_shengliTrans, false);
            // ResetToBeginning before PlayForward restarts each defeat tween from its first frame
            // on every opening, instead of resuming where it stopped.
            UITweener[] comps = m_shibaiTrans.GetComponentsInChildren<UITweener>();
            for (int i = 0; i < comps.Length; i++)
            {
                comps[i].ResetToBeginning();
                comps[i].PlayForward();
            }
        }

        yield return new WaitForSeconds(1.0f);
        m_isCanClick = true;
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }
        string btnKey = gb.name;
        switch (btnKey)
        {
            case "bg_btn":
                {
                    InitWindow(false);
                    // The callback runs after the window has closed. It is not cleared here, so it
                    // stays set for later openings.
                    if (m_callBack != null)
                    {
                        m_callBack();
                    }
                    break;
                }
        }
    }
}
