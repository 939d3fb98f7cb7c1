/*
 * Window for typing a code, whose close and confirm buttons forward to delegates the owner
 * assigns. Confirm passes the typed text only when the input is not empty, otherwise it shows a
 * tip. ClearInputCode and ClearDelegate let the owner reset the window between uses.
 */
using System;
using UnityEngine;

public class HandlePortraitActiveCodeWindow : WindowRoot
{
    public System.Action m_onCloseBtnClicked;
    public System.Action<string> m_onExchangeBtnClicked;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window initialisation runs.
        InitCamera(open);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    private void SetUIElement()
    {

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        if (gb == null)
        {
            return;
        }

        // Clicks are matched by GameObject name; other names get only the base handling.
        switch (gb.name)
        {
            case "btn_close":
                OnCloseClick();
                break;
            case "btn_sure":
                OnExchangeClick();
                break;
        }
    }

    void OnCloseClick()
    {
        if (!NullUtil.IsNull(m_onCloseBtnClicked))
        {
            m_onCloseBtnClicked();
        }
    }

    void OnExchangeClick()
    {
        // Without an exchange delegate the click does nothing, not even the empty-input tip.
        if (!NullUtil.IsNull(m_onExchangeBtnClicked))
        {
            UIInput inputLbl = GetTrans("input_code").GetComponent<UIInput>();
            // Only an exactly empty string is rejected; whitespace is passed on.
            if (inputLbl.value != "")
            {
                m_onExchangeBtnClicked(inputLbl.value);
            }
            else
            {
                //请输入兑换码
                WindowRoot.ShowTips(TextData.GetText(400564));
            }
        }
    }

    public void ClearInputCode()
    {
        GetTrans("input_code").GetComponent<UIInput>().value = "";
    }

    public void ClearDelegate()
    {
        // Releases the owner's callbacks so later clicks do nothing.
        m_onCloseBtnClicked = null;
        m_onExchangeBtnClicked = null;
    }
}
