/*
 * Shows a shared tip window whose layout comes from the integer state passed to InitWindow. The
 * state picks the visible buttons, the content group and label that get the text, and the
 * InitCamera value. Settings live in public static fields that InitWindow reads on open, and
 * ResetData and ResetCbk restore defaults when most button paths close the window. Clicks go
 * through HandleWidgetClick to HandleOK, HandleNO or OnClickCollider, and each handler copies its
 * callback before the statics are cleared so it still runs. UpdatePerSecond drives two second
 * counters, and Update advances a loading percentage in states 107 and 110.
 */
#define LOG_INFO
using UnityEngine;

using System;

public class HandleTransferTipWindow : WindowRoot
{
	/// <summary>
	/// Decremented in UpdatePerSecond; at zero the No callback runs, or HandleNO if none is set,
	/// and state 112 shows it beside the No label.
	/// </summary>
	public static int m_countdown = 0;		//倒计时，不用的话就填0或者小于0

	/// <summary>
	/// Shown in the time label as minutes and seconds; when UpdatePerSecond counts it down to zero
	/// the window closes. OnDisable zeroes it.
	/// </summary>
	public static int m_timeLeft = 0;		//倒计时，不用的话就填0或者小于0

	public static bool m_canClickCollider = false;	//点击遮罩是否可以关闭窗口


	static public bool m_isOpen = false;	//窗口是否打开
	static public CallBack m_okCallBack = null;	//回调
	static public CallBack m_noCallBack = null;	//回调
	static public CallBack m_CountDownCB = null;	//倒计时回调
	
	/// <summary>
	/// Values above -10 are looked up as text and written into m_contentStr on open; a missing
	/// entry gives "ERROR " plus the ID. -10 is the reset value.
	/// </summary>
	static public int m_contentID = -10;		//文本和字符串任意一个,优先选文本
	static public int m_yesTextID = 1023;	//YES按钮文本ID
	static public int m_noTextID = 1024;		//NO按钮文本ID
	static public string m_titleStr = null;	//标题
	static public string m_contentStr = null;	//内容

	/// <summary>
	/// Static so set_m_timeTrans can reach it without an instance; states 2 and 107 do not assign
	/// it, so it keeps the label from an earlier open.
	/// </summary>
	static private Transform m_timeTrans = null;//时间文本


	/// <summary>
	/// HandleOK and HandleNO pass the window and the clicked object; the countdown and
	/// CheckResetData paths pass nulls.
	/// </summary>
	public delegate void CallBack(object p1 = null,object p2 = null);//回调函数原型

	static public void set_m_okCallBack(CallBack okCBK)
	{
		m_okCallBack = okCBK;
	}
	static public void set_m_noCallBack(CallBack noCBK)
	{
		m_noCallBack = noCBK;
	}

	bool m_hasInitEvtHandle = false;		//EvtHandle是否已初始化
	/// <summary>
	/// InitWindow(false, 0) also stores 0 here, so after a close the state checks in HandleOK and
	/// Update see 0.
	/// </summary>
	int m_state = 1;
	/// <summary>
	/// Update divides m_loadingCount by 90 in state 107 and by 8 in state 110, so the label reaches
	/// 100 after 90 or 8 frames.
	/// </summary>
	const float LOADING_RESOURCE_COUNT = 90f; //加载显示进度时，加载资源数量的理论值为90
	const float LOADING_CONFIG_COUNT = 8f; //加载显示进度时，加载配置数量的理论值为8
	Transform m_contentTypeTrans = null;	//当前的类型
	Transform m_contentTrans = null;		//内容文本
	float m_loadingCount = 0;				//加载计数
	/// <summary>
	/// With open false this only sets the camera, calls base, stores the state and clears the
	/// countdown; the platform strings are picked first because the button labels and states 3 and
	/// 4 use them.
	/// </summary>
	public override void InitWindow (bool open = true, int state=0)
	{
		string btnOkText = "确认";
		string btnCancelText = "取消";
		string btnYesText = "确认";
		// Any platform not listed keeps the default strings above.
		if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767
			||Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767ios
			||Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_p1767_mc)
		{
			btnOkText = "確定";
			btnCancelText = "取消";
			btnYesText = "確定";
		}else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_ios
			||Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_VTC_android)
		{
			btnOkText = "xác định";
			btnCancelText = "hủy bỏ";
			btnYesText = "xác định";
		}else if(Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Google
			||Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Naver||Version.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_Korean_Tstore)
		{
			btnOkText = "확인";
			btnCancelText = "취소";
			btnYesText = "확인";
		}
		// Set before the switch, so states that apply a text ID below overwrite them, while 108 to
		// 111 keep these.
		if(open)
		{
			TortaDorUITools.SetLabel(GetTrans("YesBtn"), btnYesText);
			TortaDorUITools.SetLabel(GetTrans("NoBtn"), btnCancelText);
			TortaDorUITools.SetLabel(GetTrans("OKBtn"), btnOkText);
		}
		if(state == 106 || state == 107 || state == 108 || state == 109 || state == 110 || state == 111)
		{
			InitCamera(open, false, 1070, false);
		}
		else
			InitCamera(open, false, 1040, false);
		base.InitWindow(open, state);
		m_state = state;
		 
		// Cleared on every call; only state 107 fetches it again through GetLoadingSprite.
		m_loadingNum = null;		
		if(open)
		{
			// Restores Center each open because states 5 and 108 to 111 switch it to Left.
			if(GetTrans("topCotent").GetComponent<UILabel>() != null)
			{
				GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Center;
			}
			SetActive(GetTrans("topType"), true);
			SetActive(GetTrans("centerType"), true);
			SetActive(GetTrans("configType"), false);
			// A state with no case, such as 6, keeps m_contentTypeTrans and m_contentTrans from
			// the previous open.
			switch(state)
			{
			case 0: 
			case 106:
				SetActive(GetTrans("YesBtn"), false); 
				SetActive(GetTrans("NoBtn"), false); 
				SetActive(GetTrans("OKBtn"), true); 
				SetLabel(GetTrans("OKBtn"), TextData.GetText((EnumText)m_yesTextID));
				m_contentTypeTrans = GetTrans("topType");
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			case 1:
				SetActive(GetTrans("OKBtn"), false);  
				SetActive(GetTrans("YesBtn"), true); 
				SetActive(GetTrans("NoBtn"), true); 
				SetLabel(GetTrans("YesBtn"), TextData.GetText((EnumText)m_yesTextID));
				SetLabel(GetTrans("NoBtn"), TextData.GetText((EnumText)m_noTextID));
				m_contentTypeTrans = GetTrans("topType");
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			case 2:
				SetActive(GetTrans("YesBtn"), false);
				SetActive(GetTrans("NoBtn"), false);
				SetActive(GetTrans("OKBtn"), false); 
				m_contentTypeTrans = GetTrans("centerType");
				m_contentTrans = GetTrans("centerCotent");
				break;
			case 107:
				SetActive(GetTrans("YesBtn"), false);
				SetActive(GetTrans("NoBtn"), false);
				SetActive(GetTrans("OKBtn"), false); 
				m_loadingCount = 0f;
				GetLoadingSprite();
				m_contentTypeTrans = GetTrans("configType");
				m_contentTrans = GetTrans("configCotent");
				break;
			case 3:
				SetActive(GetTrans("OKBtn"), false);  
				SetActive(GetTrans("YesBtn"), true); 
				SetActive(GetTrans("NoBtn"), true); 
				SetLabel(GetTrans("YesBtn"), btnYesText);
				SetLabel(GetTrans("NoBtn"), btnCancelText);
				m_contentTypeTrans = GetTrans("topType");
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			case 4:
				SetActive(GetTrans("YesBtn"), false);
				SetActive(GetTrans("NoBtn"), false);
				SetActive(GetTrans("OKBtn"), true); 
				SetLabel(GetTrans("OKBtn"), btnOkText);
				m_contentTypeTrans = GetTrans("topType");
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			case 5:
				SetActive(GetTrans("YesBtn"), false);
				SetActive(GetTrans("NoBtn"), false);
				SetActive(GetTrans("OKBtn"), true); 
				SetLabel(GetTrans("OKBtn"), TextData.GetText((EnumText)m_yesTextID));
				GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
				m_contentTypeTrans = GetTrans("topType");
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			case 108:
			case 110:
				SetActive(GetTrans("OKBtn"), false);
				SetActive(GetTrans("YesBtn"), true);
				SetActive(GetTrans("NoBtn"), true);
				m_contentTypeTrans = GetTrans("topType");
				GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			case 109:
			case 111:
				SetActive(GetTrans("YesBtn"), false);
				SetActive(GetTrans("NoBtn"), false);
				SetActive(GetTrans("OKBtn"), true);
				m_contentTypeTrans = GetTrans("topType");
				GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			case 112:
				SetActive(GetTrans("OKBtn"), false);
				SetActive(GetTrans("YesBtn"), true);
				SetActive(GetTrans("NoBtn"), true);
				SetLabel(GetTrans("YesBtn"), TextData.GetText((EnumText)m_yesTextID));
				// UpdatePerSecond rewrites this label each second while the countdown runs.
				if(m_countdown > 0)
				{
					SetLabel(GetTrans("NoBtn"), TortaDorString.LinkString(TextData.GetText((EnumText)m_noTextID), '(', m_countdown, ')'));
				}
				else
				{
					SetLabel(GetTrans("NoBtn"), TextData.GetText((EnumText)m_noTextID));
				}
				m_contentTypeTrans = GetTrans("topType");
				m_contentTrans = GetTrans("topCotent");
				m_timeTrans = GetTrans("timeContent");
				break;
			}
			// Both groups are hidden again so only the one the case chose stays visible;
			// configType stays hidden unless state 107 chose it.
			SetActive(GetTrans("topType"), false);
			SetActive(GetTrans("centerType"), false);
			SetActive(m_contentTypeTrans, true);
			
			if (m_contentID > -10)
			{
				// Writing the text back into the static lets the handler from InitEvtHandle show
				// it again later.
				m_contentStr = TextData.GetText((EnumText)m_contentID);
				if(m_contentStr == null)
				{
					m_contentStr = "ERROR "+m_contentID.ToString();
				}
			}
			SetLabel(m_contentTrans, (m_contentStr == null) ? "" : m_contentStr);
			SetLabel(GetTrans("title"), (m_titleStr == null) ? "" : m_titleStr);
			if(m_timeLeft > 0)
			{
				SetActive(m_timeTrans, true);
				SetLabel(m_timeTrans,TortaDorTools.GetTimeStrMinSec(m_timeLeft));	
			}
			else
			{
				SetActive(m_timeTrans, false);	
			}
		}
		// Runs on close, so m_countdown and m_CountDownCB must be set again before
		// every open; m_timeLeft is not cleared here and is zeroed in OnDisable instead.
		if(!open)
		{
			m_countdown = 0;
			m_CountDownCB = null;
		}
		
		// Runs on open and close; the flag inside keeps registration to one per instance.
		InitEvtHandle();
	}
	
	//窗口建立的时候执行一次
	protected override void CreateWindow()
	{
		base.CreateWindow();
		
		if(EventSys.Instance == null) return;
		
		// Forwards controller input only while the window is open.
		EventSys.Instance.AddHander(EEventType.InputController, (eventId,p1,p2)=>{
			if(m_open){
				HandleInputController((InputControllerSys.OperateItem)p1);			
			}
		});
	}
	
	#region 输入控制:
	private void OnDisable()
	{
		m_isOpen = false;
		// Clearing it here keeps an unfinished timer from carrying into the next open.
		m_timeLeft = 0;
		base.OnDisable();
	}
	
	void OnEnable()
	{
		m_isOpen = true;
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		if(!CheckBtnCanClick(gb))
		{
			return;
		}
		
		string WidgetName = gb.name;
		
		if(m_state != 3)	//随机英雄碎片，要求弹出窗口立刻关闭，否则如果点击炉石抽取，立刻弹出更换窗口，会造成死锁
		{
			base.HandleWidgetClick(gb);
		}
		if(gb == null) return;
		switch(WidgetName)
		{
		case "YesBtn":
		case "OKBtn":
			HandleOK(gb);
			break;
		case "NoBtn":
			HandleNO(gb);
			break;
		case "collider":
			OnClickCollider();
			break;
		default:
			break;
		}
	}

	public void SetContent(string str)
	{
		SetLabel(m_contentTrans, str);
	}
	///点击遮罩
	private void OnClickCollider()
	{
		if(m_canClickCollider)	//是否可以点击遮罩关闭窗口
		{
			ResetData();
			CloseWindow();
		}
	}
	/// <summary>
	/// In states 3, 4, 110 and 111 the window stays open and keeps its callbacks, so OK can fire
	/// the same callback again. Elsewhere it closes and resets first, and the callback runs after
	/// the close.
	/// </summary>
	private void HandleOK(GameObject gb)
	{
		if(m_state != 3 && m_state != 4 && m_state != 110 && m_state != 111)	//随机英雄碎片，要求弹出窗口立刻关闭，否则如果点击炉石抽取，立刻弹出更换窗口，会造成死锁
		{
			ResetData();
			CloseWindow();
		}
		CallBack okCBK = m_okCallBack;
		if(m_state != 3 && m_state != 4 && m_state != 110 && m_state != 111)	//随机英雄碎片，要求弹出窗口立刻关闭，否则如果点击炉石抽取，立刻弹出更换窗口，会造成死锁
		{
			ResetCbk();
		}
		if(okCBK != null)
		{
			okCBK(this,gb);
		}
	}
	/// <summary>
	/// Always closes and resets; the countdown calls it with null when no No callback is set.
	/// </summary>
	private void HandleNO(GameObject gb)
	{
		ResetData();
		CloseWindow();
		CallBack noCBK = m_noCallBack;
		ResetCbk();
		if(noCBK != null)
		{
			noCBK(this,gb);
		}
		
	}
	
	/// <summary>
	/// Resets the static settings but not callbacks or timers; CheckResetData repeats these values.
	/// </summary>
	void ResetData()
	{
		m_yesTextID = 1023;
		m_noTextID = 1024;
		m_titleStr = null;
		m_contentStr = null;
		m_contentID = -10;
		m_canClickCollider = false;
	}
	
	void ResetCbk()
	{
		m_okCallBack = null;
		m_noCallBack = null;
	}
	
	
	
	protected void Update()
	{
		base.Update();
		if(m_state == 107 || m_state == 110) //加载资源状态，要求更新进度条
		{
			// per is computed before the increment, so the first frame shows 0; in state 107,
			// count 45 gives 0.5, shown as 50.
			float per = m_loadingCount / (m_state == 107 ? LOADING_RESOURCE_COUNT : LOADING_CONFIG_COUNT);
			m_loadingCount ++;
			SetSliderPercent(per);
		}
	}
	
	/// <summary>
	/// A countdown reaching zero with a No callback set runs that callback directly and leaves the
	/// window open; without one, HandleNO closes it. Between ticks m_CountDownCB fires each second.
	/// </summary>
	protected override void UpdatePerSecond()
	{
		if(m_countdown > 0)//有倒计时
		{
			m_countdown --;
			if(m_countdown <= 0)
			{
				m_CountDownCB = null;
				if(m_noCallBack == null)
				{
					HandleNO(null);
				}
				else
				{
					m_noCallBack(null, null);
				}
			}
			else
			{
				if(m_CountDownCB != null)
				{
					m_CountDownCB(null, null);
				}
			}
			if(m_state == 112)
			{
				SetLabel(GetTrans("NoBtn"), TortaDorString.LinkString(TextData.GetText((EnumText)m_noTextID), '(', m_countdown, ')'));
			}
		}
		if(m_timeLeft > 0)
		{
			m_timeLeft--;
			if(m_timeLeft <= 0)
			{
				// Closing through InitWindow also clears the countdown, so the return skips the
				// label update.
				InitWindow(false, 0);
				return;
			}
			SetLabel(m_timeTrans,TortaDorTools.GetTimeStrMinSec(m_timeLeft));
		}
	}
	
	private Transform m_loadingNum = null; //进度条数字
	//赋值进度条，百分比
	private void GetLoadingSprite()
	{
		m_loadingNum = GetTrans(GetTrans("configType") , "num");
		SetSliderPercent(0);
	}
	/// <summary>
	/// Clamps only above 1; the label gets the rounded-up percentage, so 0.334 shows 34.
	/// </summary>
	private void SetSliderPercent(float percent)
	{
		if(percent > 1)
		{
			percent = 1;
		}
		SetLabel(m_loadingNum, Mathf.CeilToInt(percent * 100));
	}
	
	
	//初始化消息处理回调
	private void InitEvtHandle()
	{
		// Reapplies m_contentStr to the content label whenever UI_Msg_RefreshErrorContent is
		// raised, so the static string can change while the window is open.
		if(m_hasInitEvtHandle || EventSys.Instance == null) return;		//已初始化过就返回
		EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshErrorContent, (eventid, p1, p2) =>
		{
			SetLabel(m_contentTrans, (m_contentStr == null) ? "" : m_contentStr);
		});
		m_hasInitEvtHandle = true;
	}
	#endregion
	
	///关闭其窗口
	private void CloseWindow()
	{
		// Passing state 0 also resets m_state and clears the countdown.
		InitWindow(false, 0);
	}

	/// <summary>
	/// Does nothing until an open has set m_timeTrans. Uses a UILabel on the object or its
	/// children, forces normal font style, turns literal backslash-n into line breaks and removes
	/// [b] markers.
	/// </summary>
	static public void set_m_timeTrans(string txt)
	{
		if(m_timeTrans != null)
		{
			NGUITools.SetActive(m_timeTrans.gameObject,true);
			UILabel uL = m_timeTrans.GetComponent<UILabel>();
			if(uL == null)
			{
				uL = m_timeTrans.GetComponentInChildren<UILabel>();
			}
			if(uL == null) return;
			if(uL.fontStyle != FontStyle.Normal)
			{
				uL.fontStyle = FontStyle.Normal;
			}
			txt = txt.Replace("\\n","\n");
			txt = txt.Replace("[b]" , "");
			if(uL.text != null)
				uL.text = txt;
		}
	}

	/// <summary>
	/// Acts only when the window manager reports error_ui_window open. It clears the same settings
	/// as ResetData and ResetCbk, then runs the captured No callback with nulls.
	/// </summary>
	static public void CheckResetData()
	{
		if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.error_ui_window, ""))
		{
			m_yesTextID = 1023;
			m_noTextID = 1024;
			m_titleStr = null;
			m_contentStr = null;
			m_contentID = -10;
			m_canClickCollider = false;

			m_okCallBack = null;

			var noCBK = m_noCallBack;
			m_noCallBack = null;

			if (noCBK != null)
			{
				noCBK(null, null);
			}

		}
	}



}
