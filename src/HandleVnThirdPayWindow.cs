/*
 * Fills six fixed top-up labels into rows under "root" when the window opens, and closes the
 * window on any click, starting a payment first only when the "anniu" button was pressed.
 */
using System.Collections.Generic;
using UnityEngine;
public class HandleVnThirdPayWindow : WindowRoot
{
	/// <summary>
	/// Entry i goes to row "item0"+i, so the sixth entry lands on item05. The array order is the
	/// display order.
	/// </summary>
	static string[] textList = new string[] {
		"10K VND = 40",
		"20K VND = 80",
		"50K VND = 200",
		"100K VND = 400",
		"500K VND = 2000",
		"200K VND = 800"
	};
	Transform m_root;
	const string strItem = "item0";
	List<Transform> m_tranList = new List<Transform>();
	protected override void CreateWindow ()
	{
		base.CreateWindow ();

		m_root = GetTrans ("root");

	}

	private void InitItems()
	{
		for (int i = 0; i < textList.Length; ++i) {
			string str = textList [i];
			Transform tran = GetTrans (m_root, strItem + i.ToString());
			SetLabel (tran, str);
			SetActive (tran, true);
		}
	}

	/// <summary>
	/// Inits the window.
	/// </summary>
	public override void InitWindow (bool open=true, int state = 0)
	{
		InitCamera (open, true, true, false, -1);
		base.InitWindow (open, state);
		if (open) {
			InitItems ();
			SetLabel (GetTrans ("chuzhibili"), TextData.GetText (5000047));
		}
	}
	
	
	/// <summary>
	/// Handles the widget click.
	/// </summary>
	/// <param name="gb">Gb.</param>
	protected override void HandleWidgetClick (GameObject gb)
	{
		base.HandleWidgetClick (gb);
		string strName = gb.name;
		if (strName == "anniu") // 充值
		{
			RalviLorSDKSys.ralvilorPayVn(CIAPSys.m_curVnSelect.ToString(),"1","0");
			CIAPSys.Instance.m_lastBuyIAPID = -1;
		}
		// Every click closes the window, including clicks that start no payment.
		InitWindow (false);
		CIAPSys.m_curVnSelect = CIAPSys.m_curVnPreSelect;
	}
}
