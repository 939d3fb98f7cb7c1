/*
 * Shows a small popup whose title, content and combat value are set through RefreshView. A click
 * on "btn2" is forwarded to m_onApply, which the owner assigns and clears with ClearDelegate,
 * while the close button or the background closes the popup.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildTips2Window : WindowRoot {
	Transform m_title;
	Transform m_content;
	Transform m_combatValue;
	//========Delegates ========
	//战盟掠夺报名按钮点击委托
	public System.Action m_onApply;
	#region implemented abstract members of WindowRoot
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open,false);
		base.InitWindow(open, state);
		
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
	}
	#endregion
	#region methods
	//设置UI控件对象
	void SetUIElement()
	{
		m_title = GetTrans(GetTrans("title"), "label");
		m_content = GetTrans("content");
		m_combatValue = GetTrans("combatvalue");
	}
	//刷新界面
	public void RefreshView(string title, string content,string combatValue)
	{
		// The title wraps the given text in fixed entries: text ET_Guild414, then ET_Guild345, the
		// title, then ET_Guild346.
		string titleStr = TextData.GetText (EnumText.ET_Guild414) 
			+ TextData.GetText(EnumText.ET_Guild345) + title + TextData.GetText(EnumText.ET_Guild346);
		SetLabel(m_title, titleStr);
		SetLabel(m_content, content);
		SetLabel(m_combatValue, combatValue);
	}
	#endregion

	#region 输入处理
	
	//响应点击事件
	protected override void HandleWidgetClick(GameObject gb)
	{
		//************和按键相关**************
		if ( !CheckBtnCanClick( gb, false ) )
		{
			return;
		}
		base.HandleWidgetClick(gb);
        // gb is checked for null only after CheckBtnCanClick and the base handler have already
        // received it.
        if (gb == null)
        {
            return;
        }
        string sName = gb.name;
		if(sName == "btn_close" || sName == "bg_blk")
		{
			InitWindow(false, 0);
			return;
		}
		else if(sName == "btn2")
		{
			OnBtnClicked();
		}

	}
	/// <summary>
	/// Does nothing when no apply handler is assigned.
	/// </summary>
	void OnBtnClicked()
	{
		if(!NullUtil.IsNull(m_onApply))
		{
			m_onApply();
		}
	}
	#endregion

	//清除事件委托句柄
	public void ClearDelegate()
	{
		m_onApply = null;
	}
}
