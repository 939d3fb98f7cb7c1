/*
 * Confirm dialog for a multi-shake: it shows the total diamond cost and gold for the next
 * GetYaoqianTimes purchases. On OK it closes and posts UI_Msg_GoldTreeReq with that count, which
 * GoldTreeMainWindow turns into a shake request.
 */
using tortador;
using UnityEngine;

public class GoldTreeSelectWindow : WindowRoot
{

    public override void InitWindow(bool open = true, int state = 0)
    { 
        InitCamera(open, false);
        base.InitWindow(open, state);
        
        if (open)
        {
            InitWindowDetail();
        }
    }
    
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();

        
    }
    
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }
    
    protected override void HandleWidgetClick(GameObject gb)
    {
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_cancel":
            case "btn_bg":
				{
					InitWindow(false);
		            break;
				}
				
            case "btn_ok":
                {
                    InitWindow(false);
                    
					// The count is read again at click time and passed as p1; the main window's
					// handler casts it back to int.
					int m_times = GameRoot.GetGameSystem<CGoldTreeSys>().GetYaoqianTimes();
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GoldTreeReq, m_times,null);
                    
                    break;
                }            
        }
    }

	/// <summary>
	/// Totals cost and output per purchase, starting at the next purchase number (10 total, 4
	/// remaining, 3 times → purchases 7, 8, 9). The level rate is applied once to the summed gold,
	/// and GetShowNumber formats it with the 1000000 argument.
	/// </summary>
	private void InitWindowDetail()
	{
		zenrelin.BuytimesID buyTimeIDSingle = new zenrelin.BuytimesID();
		buyTimeIDSingle.sys = (int)EnumSys.ES_Goldtree;
		
        int m_Times = 0;
		int totalTime = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime();
        int remainTime = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeTime();
		int totalGold = 0;
		int totalDiamond = 0;

        m_Times = GameRoot.GetGameSystem<CGoldTreeSys>().GetYaoqianTimes();
		for(int i = 0; i < m_Times; i++)
        {
			buyTimeIDSingle.num = totalTime - remainTime + 1 + i;
			CGoldTreeSys.CGoldBuyTimeData goldTreeData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(buyTimeIDSingle);
			totalGold += goldTreeData.m_outPutNum;
			totalDiamond += goldTreeData.m_coinNum;
		}
		int goldMultiple = GameRoot.GetGameSystem<CGoldTreeSys>().GetShakeRateByPlayerLevel(CAccMgr.Instance.Level);
		SetLabel(GetTrans(GetTrans("ico_diamond"), "label"), totalDiamond);
		SetLabel(GetTrans(GetTrans("ico_gold"), "label"), GetShowNumber(totalGold * goldMultiple, 1000000));
		SetLabel(GetTrans(GetTrans("btn_ok"), "txt_title"), TextData.GetText(400624));
	}
}
