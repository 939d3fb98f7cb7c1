/*
 * Confirmation dialog for a SaoDang ticket request: on opening it shows a cost built from the
 * current SaoDang count, the count of item 100080 and a constant. Yes closes it and raises the
 * send event, No or the background just closes it, and the checkbox flips a flag kept in
 * CFuBenSys.
 */
using UnityEngine;

public class FuBenSaoDangSecWindow : WindowRoot
{
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
		}
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		
		base.HandleWidgetClick(gb);

		switch(gb.name)
		{
			case "bg_blk":
			case "NoBtn":
				InitWindow(false, 0);
				break;
			case "YesBtn":
				InitWindow(false, 0);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SendSaoDangTicketReq, null, null);
				break;
			case "checkbox":
			{
				bool bChecked = GameRoot.GetGameSystem<CFuBenSys>().getNeedSaoDangTicketWindow();
				// The tick shows the old flag value and the stored flag becomes its inverse, so a
				// flag of true shows the tick and is saved as false.
				SetActive(GetTrans("check"), bChecked);
				GameRoot.GetGameSystem<CFuBenSys>().setNeedSaoDangTicketWindow(!bChecked);
			}
				break;
		}
	}

	void InitWindowDetail()
	{
		int times = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();
		int item_num = PackSys.CreateInstance().GetItemByID(100080).num;
		// Uncovered times are multiplied by the constant, e.g. 5 times with 2 items and a constant
		// of 10 gives 30.
		int del_num = (times - item_num) * (int)ConstantsData.GetValue(10024);
		
		SetLabel(GetTrans("topCotent"), TextData.GetText(61212, new string[] { del_num.ToString() }));
	}
}
