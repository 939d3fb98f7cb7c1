/*
 * Receives purchase callbacks and finishes a purchase only after both a bag message and an ID
 * message arrive. The constructor subscribes AfterBagChange to BagChange events, and BuyIAPSuccess
 * arms the wait.
 */
using System;
using UnityEngine;
using tortador;

public class DiamondChargeDelegate  {
	private string productID;
	public DiamondChargeDelegate(){
		// p1 is cast to MessageFrom, so the event must carry one.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.BagChange, delegate(EEventType eventID, object p1, object p2) {
			AfterBagChange((MessageFrom)p1);
		});
	}
	
	
	public void purchaseFailed(string msg){
		
		TortaDorWindowMgr.Instance.Log ("purchase failed " + msg);

	}
	
	public void purchaseFinished(string msg){
		
	}
	
	private bool m_RecievePurchase = false;
	public void BuyIAPSuccess(string productAndTranIdentifier )
	{
		// Keeps the text before the first comma; input with no comma keeps the whole string.
		string[] data = productAndTranIdentifier.Split(',');
		productID = data[0];
		
		
		m_RecievePurchase = true;
		
		CSPackageBody body = new CSPackageBody();

	}
	private bool m_changed = false;
	private bool m_recieveID = false;

	public void AfterBagChange( MessageFrom type)
	{
		// Messages that arrive before BuyIAPSuccess are dropped.
		if (m_RecievePurchase == false) {
			return;		
		}
	
		switch (type) {
		case  MessageFrom.TypeBag:
                        m_changed = true;                
			break;
		case MessageFrom.TypeID:
			m_recieveID = true;     
			break;
		}

		// The two messages may come in either order; a repeat of one message only sets its flag
		// again.
		if (m_changed == false || m_recieveID == false) {
			return;
		}

        // Cleared so the next purchase waits for both messages again.
        m_changed = false;
        m_recieveID = false;        
		
		m_RecievePurchase = false;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window,RessType.RT_CommonWindow);

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
	
	}

	public void BuyIAPFail()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window,RessType.RT_CommonWindow);

		GameRoot.GetGameSystem<CFightInfoSys>().setTipsMsg(TextData.GetText(400060));
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_ui_window,RessType.RT_CommonWindow,true);

	}



}
