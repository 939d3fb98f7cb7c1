/*
 * A popup dialog configured through static fields: callers set a content text ID or string, a
 * title, button text IDs and callbacks, then open it with a state that picks which buttons show
 * and whether content goes in the top or center area. OK and Yes clicks call the front OK callback
 * and clear nothing. No clicks reset the data, call the front No callback, then drop the front
 * entry of both callback queues. Closing through InitWindow(false) does the same reset and
 * dequeue. Update can count a number of seconds down, appending the remaining time to the content
 * once per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HandleSecErrorWindow : WindowRoot
{

	/// <summary>
	/// State passed to InitWindow; HandleWidgetClick skips base click handling when it is 3.
	/// </summary>
	private int m_state;

	/// <summary>
	/// Frame time gathered by Update, set back to 0 at each full second, so leftover fractions are
	/// dropped.
	/// </summary>
	private float m_deltaTime;

	/// <summary>
	/// Set only when opening; SetContent and the countdown write to m_contentTrans.
	/// </summary>
	private Transform m_contentTypeTrans;

	private Transform m_contentTrans;

	/// <summary>
	/// Shared by every instance; only the front entry is ever invoked, so a callback added while
	/// another is pending waits until the earlier one is dequeued.
	/// </summary>
	private static Queue m_okCallBackQueue = new Queue(5);

	private static Queue m_noCallBackQueue = new Queue(5);

	/// <summary>
	/// When true, a click on the collider resets the static data; it does not call any callback.
	/// </summary>
	public static bool m_canClickCollider = false;

	/// <summary>
	/// Update decrements m_showTimeDown once per second while this flag is true, and clears the
	/// flag when the count reaches 0.
	/// </summary>
	public static bool m_needUpdateTime = false;
	public static int m_showTimeDown = 0;

	public delegate void CallBack(object p1 = null, object p2 = null);

	/// <summary>
	/// Setting null dequeues one entry (nothing happens when empty); setting non-null enqueues.
	/// Setting A then B makes the getter return A; setting null then returns B.
	/// </summary>
	public static HandleSecErrorWindow.CallBack m_okCallBack
	{
		get
		{
			HandleSecErrorWindow.CallBack result;
			if (HandleSecErrorWindow.m_okCallBackQueue.Count > 0)
			{
				result = HandleSecErrorWindow.m_okCallBackQueue.Peek() as HandleSecErrorWindow.CallBack;
			}
			else
			{
				result = null;
			}
			return result;
		}
		set
		{
			if (value == null)
			{
				if (HandleSecErrorWindow.m_okCallBackQueue.Count > 0)
				{
					HandleSecErrorWindow.m_okCallBackQueue.Dequeue();
				}
			}
			else
			{
				HandleSecErrorWindow.m_okCallBackQueue.Enqueue(value);
			}
		}
	}

	/// <summary>
	/// Same queue behaviour as m_okCallBack, over the No queue.
	/// </summary>
	public static HandleSecErrorWindow.CallBack m_noCallBack
	{
		get
		{
			HandleSecErrorWindow.CallBack result;
			if (HandleSecErrorWindow.m_noCallBackQueue.Count > 0)
			{
				result = HandleSecErrorWindow.m_noCallBackQueue.Peek() as HandleSecErrorWindow.CallBack;
			}
			else
			{
				result = null;
			}
			return result;
		}
		set
		{
			if (value == null)
			{
				if (HandleSecErrorWindow.m_noCallBackQueue.Count > 0)
				{
					HandleSecErrorWindow.m_noCallBackQueue.Dequeue();
				}
			}
			else
			{
				HandleSecErrorWindow.m_noCallBackQueue.Enqueue(value);
			}
		}
	}

	/// <summary>
	/// When 0 or above, opening replaces m_contentStr with this text's lookup; -1 keeps
	/// m_contentStr as set.
	/// </summary>
	public static int m_contentID = -1;

	/// <summary>
	/// Defaults restored by ResetData after each dialog.
	/// </summary>
	public static int m_yesTextID = 0x3FF;

	public static int m_noTextID = 0x400;

	public static string m_titleStr = null;

	public static string m_contentStr = null;

	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Controller input reaches HandleInputController only while the window is open.
		EventSys.Instance.AddHander(EEventType.InputController, new EventSysCallBack(delegate (EEventType eventId, object p1, object p2)
		{
			if (m_open)
			{
				HandleInputController((InputControllerSys.OperateItem)p1);
			}
		}));
	}

	public override void InitWindow(bool open = true, int state = 0)
	{
		base.InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		this.m_state = state;
		if (open)
		{
			// Reset to Center on every open because state 5 sets Left, which would otherwise
			// persist.
			if (base.GetTrans("topCotent").GetComponent<UILabel>() != null)
			{
				base.GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Center;
			}
			base.SetActive(base.GetTrans("topType"), true);
			base.SetActive(base.GetTrans("centerType"), true);
			// For a state not listed, the content transforms keep the values from the previous
			// open.
			switch (state)
			{
			// Single OK button labelled from m_yesTextID, top content.
			case 0:
			case 0x6A:
				base.SetActive(base.GetTrans("YesBtn"), false);
				base.SetActive(base.GetTrans("NoBtn"), false);
				base.SetActive(base.GetTrans("OKBtn"), true);
				base.SetLabel(base.GetTrans("OKBtn"), TextData.GetText((EnumText)HandleSecErrorWindow.m_yesTextID));
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				break;
			// Yes/No buttons labelled from the configurable text IDs.
			case 1:
				base.SetActive(base.GetTrans("OKBtn"), false);
				base.SetActive(base.GetTrans("YesBtn"), true);
				base.SetActive(base.GetTrans("NoBtn"), true);
				base.SetLabel(base.GetTrans("YesBtn"), TextData.GetText((EnumText)HandleSecErrorWindow.m_yesTextID));
				base.SetLabel(base.GetTrans("NoBtn"), TextData.GetText((EnumText)HandleSecErrorWindow.m_noTextID));
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				break;
			// No buttons; content goes to the center area.
			case 2:
			case 0x6B:
				base.SetActive(base.GetTrans("YesBtn"), false);
				base.SetActive(base.GetTrans("NoBtn"), false);
				base.SetActive(base.GetTrans("OKBtn"), false);
				this.m_contentTypeTrans = base.GetTrans("centerType");
				this.m_contentTrans = base.GetTrans("centerCotent");
				break;
			// Yes/No with fixed labels; clicks in this state also skip base HandleWidgetClick.
			case 3:
				base.SetActive(base.GetTrans("OKBtn"), false);
				base.SetActive(base.GetTrans("YesBtn"), true);
				base.SetActive(base.GetTrans("NoBtn"), true);
				base.SetLabel(base.GetTrans("YesBtn"), TextData.GetText(0x61A82));
				base.SetLabel(base.GetTrans("NoBtn"), TextData.GetText(0x61A9D));
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				break;
			case 4:
				base.SetActive(base.GetTrans("YesBtn"), false);
				base.SetActive(base.GetTrans("NoBtn"), false);
				base.SetActive(base.GetTrans("OKBtn"), true);
				base.SetLabel(base.GetTrans("OKBtn"), TextData.GetText(0x61A82));
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				break;
			// Like state 0 but with left-aligned content.
			case 5:
				base.SetActive(base.GetTrans("YesBtn"), false);
				base.SetActive(base.GetTrans("NoBtn"), false);
				base.SetActive(base.GetTrans("OKBtn"), true);
				base.SetLabel(base.GetTrans("OKBtn"), TextData.GetText((EnumText)HandleSecErrorWindow.m_yesTextID));
				base.GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				break;
			// Button labels are not set, so they keep whatever text they last had.
			case 0x6C:
				base.SetActive(base.GetTrans("OKBtn"), false);
				base.SetActive(base.GetTrans("YesBtn"), true);
				base.SetActive(base.GetTrans("NoBtn"), true);
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				break;
			case 0x6D:
				base.SetActive(base.GetTrans("YesBtn"), false);
				base.SetActive(base.GetTrans("NoBtn"), false);
				base.SetActive(base.GetTrans("OKBtn"), true);
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				break;
			// Like state 1, plus the title object is activated.
			case 0x6E:
				base.SetActive(base.GetTrans("OKBtn"), false);
				base.SetActive(base.GetTrans("YesBtn"), true);
				base.SetActive(base.GetTrans("NoBtn"), true);
				base.SetLabel(base.GetTrans("YesBtn"), TextData.GetText((EnumText)HandleSecErrorWindow.m_yesTextID));
				base.SetLabel(base.GetTrans("NoBtn"), TextData.GetText((EnumText)HandleSecErrorWindow.m_noTextID));
				this.m_contentTypeTrans = base.GetTrans("topType");
				this.m_contentTrans = base.GetTrans("topCotent");
				base.SetActive(base.GetTrans("title"), true);
				break;
			}
			// Hides both containers, then reshows only the one the state selected.
			base.SetActive(base.GetTrans("topType"), false);
			base.SetActive(base.GetTrans("centerType"), false);
			base.SetActive(this.m_contentTypeTrans, true);
			// A missing text falls back to "ERROR n"; for ID 12 with no text the content becomes
			// "ERROR 12".
			if (HandleSecErrorWindow.m_contentID >= 0)
			{
				HandleSecErrorWindow.m_contentStr = TextData.GetText((EnumText)HandleSecErrorWindow.m_contentID);
				if (HandleSecErrorWindow.m_contentStr == null)
				{
					HandleSecErrorWindow.m_contentStr = "ERROR " + HandleSecErrorWindow.m_contentID.ToString();
				}
			}
			base.SetLabel(this.m_contentTrans, (HandleSecErrorWindow.m_contentStr == null) ? string.Empty : HandleSecErrorWindow.m_contentStr);
			base.SetLabel(base.GetTrans("title"), (HandleSecErrorWindow.m_titleStr == null) ? string.Empty : HandleSecErrorWindow.m_titleStr);
		}
		else
		{
			// Closing clears the static data and dequeues one callback from each queue.
			this.ResetData();
			this.ResetCbk();
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!base.CheckBtnCanClick(gb, false))
		{
			return;
		}
		string name = gb.name;
		if (this.m_state != 3)
		{
			base.HandleWidgetClick(gb);
		}
		if (gb == null)
		{
			return;
		}
		// Yes and OK share one handler and both use the OK queue.
		if (name == "YesBtn" || name == "OKBtn")
		{
			this.HandleOK(gb);
		}
		else if (name == "NoBtn")
		{
			this.HandleNO(gb);
		}
		else if (name == "collider")
		{
			this.OnClickCollider();
		}
	}

	public void SetContent(string str)
	{
		base.SetLabel(this.m_contentTrans, str);
	}

	private void OnClickCollider()
	{
		if (HandleSecErrorWindow.m_canClickCollider)
		{
			this.ResetData();
		}
	}

	/// <summary>
	/// Leaves data and callbacks in place; they are cleared only when the window closes or No is
	/// clicked.
	/// </summary>
	private void HandleOK(GameObject gb)
	{
		if (HandleSecErrorWindow.m_okCallBack != null)
		{
			HandleSecErrorWindow.m_okCallBack(this, gb);
		}
	}

	/// <summary>
	/// Data is reset before the callback runs, and ResetCbk then drops the front OK callback too,
	/// so the paired OK handler does not survive into the next dialog.
	/// </summary>
	private void HandleNO(GameObject gb)
	{
		this.ResetData();
		if (HandleSecErrorWindow.m_noCallBack != null)
		{
			HandleSecErrorWindow.m_noCallBack(this, gb);
		}
		this.ResetCbk();
	}

	private void ResetData()
	{
		HandleSecErrorWindow.m_yesTextID = 0x3FF;
		HandleSecErrorWindow.m_noTextID = 0x400;
		HandleSecErrorWindow.m_titleStr = null;
		HandleSecErrorWindow.m_contentStr = null;
		HandleSecErrorWindow.m_contentID = -1;
		HandleSecErrorWindow.m_canClickCollider = false;
		HandleSecErrorWindow.m_needUpdateTime = false;
		this.m_deltaTime = 0f;
	}

	private void ResetCbk()
	{
		HandleSecErrorWindow.m_okCallBack = null;
		HandleSecErrorWindow.m_noCallBack = null;
	}

	/// <summary>
	/// With m_showTimeDown 3, the content shows 2, 1 and 0 remaining over three seconds; on the
	/// fourth second the count is already 0, so the countdown stops.
	/// </summary>
	private void Update()
	{
		if (HandleSecErrorWindow.m_needUpdateTime)
		{
			this.m_deltaTime += Time.deltaTime;
			if (this.m_deltaTime >= 1f)
			{
				this.m_deltaTime = 0f;
				if (HandleSecErrorWindow.m_showTimeDown <= 0)
				{
					HandleSecErrorWindow.m_needUpdateTime = false;
				}
				else
				{
					HandleSecErrorWindow.m_showTimeDown--;
					// Appends to the base m_contentStr each time, so the previous time text is
					// replaced and not accumulated.
					this.SetContent(HandleSecErrorWindow.m_contentStr + TortaDorTools.GetTimeStrMinSec(HandleSecErrorWindow.m_showTimeDown));
				}
			}
		}
	}
}
