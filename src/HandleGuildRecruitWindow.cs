/*
 * Edits guild recruitment settings: a minimum combat value typed into an input and an auto-join
 * toggle. RefreshWindow fills both controls from current values. The save button parses them and
 * passes them to m_onSaveClicked, which the owner assigns and clears with ClearDelegate.
 * SetUIElement runs from CreateWindow and must come first, since both paths read the stored
 * transforms.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildRecruitWindow : WindowRoot{
	Transform m_input;
	Transform m_toggle;
	//========Delegates ========
	//保存按钮点击委托
	public System.Action<int, bool> m_onSaveClicked;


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
	//初始化界面
	void SetUIElement()
	{
		m_input = GetTrans("input");
		UIInput input = m_input.GetComponent<UIInput>();
		if(NullUtil.IsNull(input))
		{
			return;
		}
		// The placeholder text is set only when the UIInput exists; when it is missing the method
		// returns early and m_toggle stays null.
		input.defaultText = TextData.GetText (EnumText.ET_Guild358);
		
		m_toggle = GetTrans("checkbox");
	}
	//刷新界面
	public void RefreshWindow(int combatValue, bool canAuto)
	{
		UIInput input = m_input.GetComponent<UIInput>();
		if(NullUtil.IsNull(input))
		{
			return;
		}
		// A value of zero or below leaves the input's current text as it is.
		if(combatValue > 0)
		{
			input.value = combatValue.ToString();
		}
		
		UIToggle toggle = m_toggle.GetComponent<UIToggle>();
		if(NullUtil.IsNull(toggle))
		{
			return;
		}
		toggle.value = canAuto;
	}
	#endregion

	#region 输入处理
	
	//响应点击事件
	protected override void HandleWidgetClick(GameObject gb)
	{
		//************和按键相关**************
		if (!CheckBtnCanClick( gb, false ) )
		{
			return;
		}
		base.HandleWidgetClick(gb);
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
		else if(sName == "saveBtn")
		{
			OnSaveClicked();
		}

	}
	//--------------------保存按钮--------------
	void OnSaveClicked()
	{
		// Without a handler the controls are not read at all.
		if(!NullUtil.IsNull(m_onSaveClicked))
		{
			UIInput input = m_input.GetComponent<UIInput>();
			if(NullUtil.IsNull(input))
			{
				return;
			}
			
			UIToggle toggle = m_toggle.GetComponent<UIToggle>();
			if(NullUtil.IsNull(toggle))
			{
				return;
			}
			
			//战力
			int combatValue = 0;
			// An empty input saves 0; "1500" saves 1500, while text that does not parse, such as
			// "abc", aborts the save with no callback.
			if(input.value.Equals(""))
			{
				combatValue = 0;
			}
			else
			if(!int.TryParse(input.value, out combatValue))
			{
				return ;			
			}
			
			//自动加入
			bool canAuto = toggle.value;
			
			m_onSaveClicked(combatValue, canAuto);
		}
	}
	#endregion

	//清除事件委托句柄
	public void ClearDelegate()
	{
		m_onSaveClicked = null;
	}
}
