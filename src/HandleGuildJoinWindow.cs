/*
 * Shows a small guild popup in one of three layouts: a recruit notice, a joined notice, or a team
 * dungeon world invite. The recruit notice has the guild name, a combat value and either an apply
 * button or a countdown. Each Refresh method toggles the before, after and worldInvite groups
 * itself, so the one called last decides what is visible. Clicking applyBtn forwards to
 * m_onApplyClicked, and ClearDelegate drops that callback.
 */
using System;
using UnityEngine;

public class HandleGuildJoinWindow : WindowRoot
{
    #region 数据变量
    /// <summary>
    /// Invoked with no arguments, so the window passes nothing about which layout was showing when
    /// applyBtn was clicked.
    /// </summary>
    public Action m_onApplyClicked;

    Transform m_name = null;

    Transform m_recruitInfo = null;

    Transform m_joinedInfo = null;

    Transform m_zdl;

    Transform m_before = null;

    Transform m_after = null;

    Transform m_cd = null;

    Transform m_btncd_Head = null;

    Transform m_note = null;

    Transform m_btnApply = null;

    Transform m_btnapply_Head = null;
    Transform m_btnapply_Head2 = null;
    Transform m_titleLable = null;

    private int m_windowState = 0;
    #endregion

    #region 窗体
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    /// <summary>
    /// Every child is looked up once at creation. The name, recruit label and zdl sit under before,
    /// the joined label under after, and both head labels under btn_apply.
    /// </summary>
    void SetUIElement()
    {
        m_before = GetTrans("before");
        m_after = GetTrans("after");
        m_name = GetTrans(m_before, "name");
        m_recruitInfo = GetTrans(m_before, "label");
        m_joinedInfo = GetTrans(m_after, "label");
        m_zdl = GetTrans(m_before, "zdl");
        m_cd = GetTrans("btn_cd");
        m_btncd_Head = GetTrans(m_cd, "head");
        m_note = GetTrans("note");
        m_btnApply = GetTrans("btn_apply");
        m_btnapply_Head = GetTrans(m_btnApply, "head");
        m_btnapply_Head2 = GetTrans(m_btnApply, "head2");
        m_titleLable = GetTrans(m_before, "title_label");
    }

    public void RefreshWindow()
    {

    }

    public void RefreshRecruit(string guildName,EnumText textID,int combatValue,bool canRecruit)
    {
        m_windowState = 0;
        SetActive(m_after, false);
        SetActive(m_before, true);
        SetActive(m_note, false);
        SetActive(GetTrans("worldInvite"), false);
        // The name line is prefix text, guild name and suffix text, joined by LinkString.
        string name = TortaDorString.LinkString(TextData.GetText(EnumText.ET_Guild345),guildName,TextData.GetText(EnumText.ET_Guild346));
        SetLabel(m_name, name);
        SetLabel(m_recruitInfo, TextData.GetText(textID));
        string recruitText = TortaDorString.LinkString(TextData.GetText(EnumText.ET_Guild347), TextData.GetText(EnumText.ET_Guild336), combatValue, TextData.GetText(EnumText.ET_Guild348));
        SetActive(m_zdl,true);
        SetActive(m_btnApply, true);
        SetActive(m_btnapply_Head, true);
        SetLabel(m_zdl, recruitText);
        SetLabel(m_btnapply_Head, TextData.GetText(72010));
        // Runs last so it can hide the apply button the lines above just showed when recruiting is
        // not allowed.
        SetCountDownUIAndBtn(canRecruit);
    }

    public void RefreshTeamFubenWorldInvite(string activityName)
    {
        SetActive(m_after, false);
        SetActive(m_before, false);
        SetActive(m_btnApply, true);
        SetActive(GetTrans("worldInvite"), true);
        SetLabel(GetTrans("worldInvite_content"), TextData.GetText(5158, activityName));

        SetActive(m_cd, false);
        SetActive(m_btnapply_Head, true);
        SetActive(m_btnapply_Head2, false);
        SetLabel(m_btnapply_Head, TextData.GetText(72011));
    }

    /// <summary>
    /// Swaps between the countdown button and the apply button. When recruiting is allowed, the
    /// apply button shows its first head label and hides the second.
    /// </summary>
    public void SetCountDownUIAndBtn(bool canRecruit)
    {
        if (canRecruit) {
            SetActive(m_cd, false);
            SetActive(m_btnApply, true);
            SetActive(m_btnapply_Head, true);
            SetActive(m_btnapply_Head2, false);
        } else {
            SetActive(m_cd, true);
            SetActive(m_btnApply, false);
        }
    }

    public void RefreshJoin(int textID)
    {
        m_windowState = 1;
        SetActive(GetTrans("worldInvite"), false);
        SetActive(m_after, true);
        SetActive(m_before, false);
        SetActive(m_cd,false);
        SetActive(m_note, false);
        SetActive(m_btnApply, true);
        // The joined layout reuses the apply button but shows its second head label instead of the
        // first.
        SetActive(m_btnapply_Head, false);
        SetActive(m_btnapply_Head2, true);
    }

    /// <summary>
    /// Writes the countdown into the cd button's head, with colour tags around the prefix and the
    /// time as minutes and seconds. This window has no timer of its own, so each update must come
    /// from the caller.
    /// </summary>
    public void RefreshRecruitTime(long time)
    {
        string str = TortaDorString.LinkString("[d1ddec]", TextData.GetText(EnumText.ET_Guild349), "[f51414]",TortaDorTools.GetTimeStrMinSec(time));
        SetLabel(m_btncd_Head,str);
    }
    #endregion

    #region 按钮事件
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string name = gb.name;
        switch (name)
        {
            // The close button and the background both just close the window.
            case "btn_close":
            case "bg_blk":
                InitWindow(false);
                break;
            case "applyBtn":
                OnApplyClicked();
                break;
        }
    }

    void OnApplyClicked()
    {
        // Does nothing when no callback is set, for example after ClearDelegate.
        if (!NullUtil.IsNull(m_onApplyClicked))
        {
            m_onApplyClicked();
        }
    }
    #endregion

    #region 清空指针，防止指针对象引用导致对象无法自动销毁
    public void ClearDelegate()
    {
        m_onApplyClicked = null;
    }
    #endregion
}
