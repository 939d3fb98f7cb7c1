/*
 * Edits a guild announcement in a single text input and hands the confirmed text to a callback set
 * by the caller. The caller sets m_onConfirmClicked and, if it wants, m_titleInit, then calls
 * RefreshWindow to fill the input. Confirm checks the text for banned words before the callback
 * runs. Closing the window clears both delegates, so each opener must set them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 公会公告窗口处理类
/// 公告-窗口
/// </summary>
public class HandleGuildAnnounceWindow : WindowRoot
{
	public Action<string> m_onConfirmClicked = null;					//确定回调函数
    /// <summary>
    /// Called at the end of each RefreshWindow with this window's transform, so the caller can fill
    /// in the title.
    /// </summary>
    public Action<Transform> m_titleInit = null;

    private Transform m_input = null;

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera(open,false);        
        base.InitWindow(open,state);

        // Closing drops both callbacks. If the window is reopened without rebinding them, confirm
        // does nothing.
        if (!open)
        {
            ClearDelegate();
        }
	}

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
    }

    private void SetUIElement()
    {
        this.m_input = GetTrans("input");
    }

    public void RefreshWindow(string announce)
    {
        // Relies on m_input having been found by SetUIElement during CreateWindow.
        UIInput input = m_input.GetComponent<UIInput>();
        if (NullUtil.IsNull(input))
        {
            return;
        }

        input.value = announce;

        if (!NullUtil.IsNull(m_titleInit))
        {
            m_titleInit(this.transform);
        }
    }

    #region func

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        //
        base.HandleWidgetClick(gb);
		//
        if (gb== null) return;
        
        switch (gb.name)
        {
            case "cancelBtn":
            case "btn_close":
            case "bg_blk":
			{
			    this.OnCancelClicked();
			}										    
                break;
            case "confirmBtn":
            {
                this.OnConfirmClicked();
            }
                break;
        }
    }

    #endregion

    private void OnCancelClicked ()
	{
        InitWindow(false);
	}

    private void OnConfirmClicked()
	{
        if (!NullUtil.IsNull(m_onConfirmClicked))
        {
            UIInput input = m_input.GetComponent<UIInput>();
            if (NullUtil.IsNull(input))
            {
                return;
            }
            // The banned-word check works on a lower-cased copy with the first literal backslash-n
            // pair removed. For example, "Hi\nAll" becomes "hiall". Only the first such pair is
            // removed.
            string stringname = input.value.ToLower();
            int idx = stringname.IndexOf("\\n");
            if (idx >= 0)
            {
                stringname = stringname.Remove(idx, 2);
            }
            // On a hit, shows the common error window with a fixed text and returns without
            // calling the callback, so this window stays open.
            if (CChatSys.Instance.NameHaveBannedWord(stringname))
            {
                HandleErrorWindow.m_contentID = 2000127;
                HandleErrorWindow.m_yesTextID = ENUM_TXT_TBL.ConfirmBtn;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                return;
            }
            // The callback gets the unmodified input, in its original case and with any
            // backslash-n kept.
            m_onConfirmClicked(input.value);
        }
	}

    public void ClearDelegate()
    {
        m_onConfirmClicked = null;
        m_titleInit = null;
    }

    #region public Func

    /// <summary>
    /// Sets the input's maximum length. Does nothing if the input or its UIInput component is
    /// missing.
    /// </summary>
    public void SetInputChartLimit(int count)
    {
        if (m_input == null)
        {
            return;
        }

        UIInput input = m_input.GetComponent<UIInput>();
        if (NullUtil.IsNull(input))
        {
            return;
        }

        input.characterLimit = count;
    }



    #endregion 
}
