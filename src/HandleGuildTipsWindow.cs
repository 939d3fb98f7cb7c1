/*
 * Shows a guild popup in one of three layouts and passes its button clicks to callbacks that the
 * caller supplies. The caller assigns the three delegates, then calls RefreshView; type 1 shows
 * btn1, and types 2 and 3 show btn2. Type 3 also swaps in a section filled from the current
 * guild's info, with a toggle whose state lives in the static m_saveGuild. CreateWindow looks up
 * the widgets, so RefreshView depends on it having run. ClearDelegate drops the callbacks.
 */
using UnityEngine;
using tortador;
using zenrelin;
public class HandleGuildTipsWindow : WindowRoot
{
    private int windowType = 1;   //1 是1个不保存按钮 2是两个保存按钮
	/// <summary>
	/// Static, so the toggle state belongs to the class rather than to one window and outlives each
	/// opening.
	/// </summary>
	public static bool m_saveGuild = true;
	/// <summary>
	/// Each callback may be left null; the private wrappers check before invoking.
	/// </summary>
	public System.Action m_onConfirm1Clicked;
	public System.Action m_onConfirm2Clicked;
	public System.Action m_onCancelClicked;
	
    private Transform m_btn1;
    private Transform m_btn2;
    private Transform m_title;
    private Transform m_content;

    public override void InitWindow(bool open = true,int state = 0)
	{
		// The camera is prepared before the base call opens or closes the window.
		InitCamera(open, false, -1);
		base.InitWindow(open,state);

	}
	
	protected override void CreateWindow ()
	{
        base.CreateWindow();
        SetUIElement();
	}

    private void SetUIElement()
    {
        m_btn1 = GetTrans("btn1");
        m_btn2 = GetTrans("btn2");
        // The title text sits on a child named "label" under "title", not on "title" itself.
        m_title = GetTrans(GetTrans("title"), "label");
        m_content = GetTrans("content");
    }

    public void RefreshView(string title, string content, int type = 1)
    {
        // Kept so HandleWidgetClick can decide whether closing also confirms.
        windowType = type;
        SetActive(m_btn1, type == 1);
        SetActive(m_btn2, type == 2 || type == 3);
        SetActive(GetTrans("disband_section"), type == 3);
        SetActive(GetTrans("other_section"), type != 3);

        // Type 3 ignores the title and content arguments and fills its own labels.
        if (type == 3)
        {
            // Reset on every type-3 refresh, so the btn3 check icon always starts on.
            m_saveGuild = true;
            SCGuildInfoRsp _info = GuildSys.Instance.getGuildInfo();
            SetLabel(GetTrans("desc"), TextData.GetText(2000819));
            SetLabel(GetTrans("lable_guild_name"), TortaDorString.LinkString("[cedfe7]", _info.name, "[0eef48]", " Lv", _info.level));

            ResGuild _resGuildInfo = ResourceSys.Instance.GetEntry<ResGuildList>(_info.level) as ResGuild;
            // With no level row the exp label keeps its old text; otherwise exp 300 against a row
            // exp of 500 reads "300/500".
            if (_resGuildInfo != null)
                SetLabel(GetTrans("label_guild_exp"), TortaDorString.LinkString(_info.exp, '/', _resGuildInfo.exp));
            SetActive(GetTrans(GetTrans("btn3"), "ico"), m_saveGuild);
        }
        else
        {
            SetLabel(m_title, title);
            SetLabel(m_content, content);
        }
    }

	protected override void HandleWidgetClick (GameObject gb){
		if (!CheckBtnCanClick(gb, false)) return;
		base.HandleWidgetClick (gb);
		if (gb == null)
			return;
        string name = gb.name;
		switch (name) {
		    case "btn_close":
                // In the one-button layout, closing also runs the confirm callback.
                if (windowType == 1) // 只有一个按钮，需要点击
                    OnConfirm1Clicked();
                InitWindow(false, 0);
                break;
		    case "bg_blk":
                InitWindow(false, 0);
			    break;
		    case "confirm1Btn":
                OnConfirm1Clicked();
                InitWindow(false, 0);
			    break;
		    case "confirm2Btn":
                // Unlike confirm1Btn, this case and cancelBtn leave the window open; the callback
                // must close it if needed.
                OnConfirm2Clicked();
			    break;
		    case "cancelBtn":
                OnCancelClicked();
			    break;
            case "btn3":
                m_saveGuild = !m_saveGuild;
                SetActive(GetTrans(GetTrans("btn3"), "ico"), m_saveGuild);
                break;
		}
	}

	private void OnConfirm1Clicked()
	{
		if (!NullUtil.IsNull(m_onConfirm1Clicked))
		{
			m_onConfirm1Clicked();
		}
	}

	private void OnConfirm2Clicked()
	{
		if (!NullUtil.IsNull(m_onConfirm2Clicked))
		{
			m_onConfirm2Clicked();
		}
	}

	private void OnCancelClicked()
	{
		if (!NullUtil.IsNull(m_onCancelClicked))
		{
			m_onCancelClicked();
		}
	}

	public void ClearDelegate()
	{
		m_onConfirm1Clicked = null;
		m_onConfirm2Clicked = null;
		m_onCancelClicked = null;
	}
}
