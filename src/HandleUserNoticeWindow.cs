/*
 * Shows one of two notices picked by the open state. State 0 shows the public notice text held by
 * CAccMgr with the close button hidden; state 1 shows fixed text-table entries with the close
 * button shown. The state is saved before InitWindowDetail, so each setter reads the current
 * value. Other state values leave the title, text, button label and close button as they were.
 * Both btn_close and btnOK close the window.
 */
using UnityEngine;

/// <summary>
///用户公告窗口
/// </summary>
class HandleUserNoticeWindow : WindowRoot
{
    private Transform m_title;
    private Transform m_text;
    private Transform m_OkBtnTxt;
    private Transform m_closeBtn;
    /// <summary>
    /// Also set to 0 by the closing call, which skips InitWindowDetail, so the shown texts are not
    /// rewritten on close.
    /// </summary>
    private int m_state;

    public override void InitWindow ( bool open = true, int state = 0 )
    {
        InitCamera( open, false );
        base.InitWindow( open, state );
        m_state = state;
        if ( open )
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow ()
    {
        base.CreateWindow();
        InitTransform();
    }

    /// <summary>
    /// Widget lookups are cached once at creation, and the setters below only write to them.
    /// </summary>
    private void InitTransform()
    {
        m_title = GetTrans("window_name");
        m_text = GetTrans("text");
        m_OkBtnTxt = GetTrans(GetTrans("btnOK"), "label");
        m_closeBtn = GetTrans("btn_close");
    }

    protected override void HandleWidgetClick(GameObject gb )
    {
        base.HandleWidgetClick( gb );
        if (gb == null)
        {
            return;
        }
        string name = gb.name;

        switch ( name )
        {
            case "btn_close":
            case "btnOK":
                InitWindow(false,0);
                break;
        }
    }

    void InitWindowDetail()
    {
        SetTitle(m_state);
        SetText(m_state);
        SetOkBtnLabel(m_state);
        SetCloseBtnType(m_state);
    }

    private void SetTitle(int state)
    {
        switch (state)
        {
            case 0:
                SetLabel(m_title, TextData.GetText(302320));
                break;
            case 1:
                SetLabel(m_title, TextData.GetText(302588));
                break;
        } 
    }

    private void SetText(int state)
    {
        switch (state)
        {
            case 0:
                // State 0 shows the notice string stored on CAccMgr instead of a text-table entry.
                SetLabel(m_text, CAccMgr.Instance.m_strPublicNotice);
                break;
            case 1:
                SetLabel(m_text, TextData.GetText(2000294));
                break;
        } 
    }

    private void SetOkBtnLabel(int state)
    {
        switch (state)
        {
            case 0:
                SetLabel(m_OkBtnTxt, TextData.GetText(400236));
                break;
            case 1:
                SetLabel(m_OkBtnTxt, TextData.GetText(301339));
                break;
        } 
    }

    private void SetCloseBtnType(int state)
    {
        switch (state)
        {
            case 0:
                // In state 0 the close button is hidden, leaving btnOK to close the notice.
                SetActive(m_closeBtn, false);
                break;
            case 1:
                SetActive(m_closeBtn, true);
                break;
        } 
    }
}
