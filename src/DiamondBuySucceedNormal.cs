/*
 * The window shown after a diamond purchase succeeds. The static InitWithProductId must run before
 * the window opens, because it fills the static fields that InitWindowDetail reads when InitWindow
 * opens the window. State 0 fills the reward and tips labels from the product, the
 * earlier-purchase flag and the pre-publish checks; state 1 hides the count and icon and shows a
 * single text. Clicking exit_cover or btn_ok closes the window, reopens the charge window if it is
 * open, and may open the VIP level-up windows.
 */
using System;
using UnityEngine;

public class DiamondBuySucceedNormal : WindowRoot  {
	/// <summary>
	/// Static, so the value set by InitWithProductId is shared by every instance until the next
	/// call; null sends state 0 to the branch that shows m_diamondNum instead.
	/// </summary>
	static private CIAPSys.CDiamond m_product;
	private zenrelin.RateDrop m_RateDrop;

	private bool m_bLvUp;
	/// <summary>
	/// Picks the tips count: true shows norRewardnum, false shows fRewardnum.
	/// </summary>
	static private bool m_bEverBuy = false;
	private int m_currentState  = 0; //0 为充值
	private bool m_canClick = true;

	static private int m_diamondNum = 0;


	public override void InitWindow( bool open = true, int state = 0 )
	{
		InitCamera(open, true);

		base.InitWindow(open,state);
		
		if(open)
		{
			// Stored before InitWindowDetail, which switches on it.
			m_currentState = state;
			InitWindowDetail();

			VipSys.Instance.WhenOpenAVipWindow (TortaDorWindowEnum.charge_succese_ui_window);
		}else{
			VipSys.Instance.WhenCloseAVipWindow (TortaDorWindowEnum.charge_succese_ui_window);
		}
	}

	/// <summary>
	/// For example, InitWithProductId(5, true, 0) makes state 0 show product 5's diamond count and
	/// its norRewardnum in the tips.
	/// </summary>
	static public void InitWithProductId( int id ,bool bEverBuy,int diamondNum ){
		m_bEverBuy = bEverBuy;
		m_product =  CIAPSys.Instance.GetDiamondByID( id );
		m_diamondNum = diamondNum;
	}

	public void InitWindowDetail()
	{
		switch( m_currentState)
		{
		case 0:
		{
			SetActive(GetTrans("tips"),true);
			SetActive(GetTrans("reward").Find("num"),true);
			SetActive(GetTrans("reward").Find("ico"),true);
			// Moves the label back beside the count, because state 1 moves it to (225,0,0);
			// without this, reopening in state 0 after state 1 would keep the shifted position.
			GetTrans("reward").Find("label").localPosition =  new Vector3 (14,21,0);
			if( m_product != null ){
				// Products other than 0 and 1 show their diamond count; products 0 and 1 show
				// fRewardnum in pre-publish builds and perDayGive otherwise.
				if( m_product.ID != 0 && m_product.ID != 1 ){
				SetLabel(GetTrans("reward").Find("label"),TextData.GetText(400058));
				SetLabel(GetTrans("reward").Find("num"),m_product.diamond);
				}else{
					if( Version.Instance.CheckIsPrePublish()  ){
						SetLabel(GetTrans("reward").Find("label"),TextData.GetText(400058));
						SetLabel(GetTrans("reward").Find("num"),m_product.fRewardnum);
					}else{
						SetLabel(GetTrans("reward").Find("label"),TextData.GetText(400059));
						SetLabel(GetTrans("reward").Find("num"),m_product.perDayGive );
					}
				}
				if (m_bEverBuy) {
					// Product 0, or product 1 when Product1IsYueka holds, shows "0)" in
					// pre-publish builds.
					if( m_product.ID ==0 ||(  m_product.ID==1 &&  CIAPSys.Instance.Product1IsYueka() ) ){
						if( Version.Instance.CheckIsPrePublish() ){
							SetLabel(GetTrans("tips").Find("num"),  "0" +")");
						}else{
							SetActive(GetTrans("tips").Find("num"),true);
							SetLabel(GetTrans("tips").Find("num"),  m_product.norRewardnum +")");
						}
					}else{
						SetActive(GetTrans("tips").Find("num"),true);
						SetLabel(GetTrans("tips").Find("num"),  m_product.norRewardnum +")");
					}

				} else{
					if( m_product.ID ==0 ||(  m_product.ID==1 &&  CIAPSys.Instance.Product1IsYueka() ) ){
						if( Version.Instance.CheckIsPrePublish() ){
							SetLabel(GetTrans("tips").Find("num"),  "0" +")");
						}else{
							SetLabel(GetTrans("tips").Find("num"),  m_product.fRewardnum +")");
						}
					}else{
						SetLabel(GetTrans("tips").Find("num"),  m_product.fRewardnum +")");
					}
				
				}
				
			}else{	
				SetLabel(GetTrans("reward").Find("label"),TextData.GetText(400058));
				SetLabel(GetTrans("reward").Find("num"),m_diamondNum);
				SetActive(GetTrans("tips"),false);
			}
			// This check runs after both branches, so it hides tips even when a product set them.
			if( LocalSys.Instance.CheckIsPrePublish() ){
			SetActive(GetTrans("tips"),false);
			}
		}
			break;
		case 1:
		{
			GetTrans("reward").Find("label").localPosition =  new Vector3 (225, 0, 0);
			SetActive(GetTrans("tips"),false);
			SetActive(GetTrans("reward").Find("num"),false);
			SetActive(GetTrans("reward").Find("ico"),false);
			SetLabel(GetTrans("reward").Find("label"),TextData.GetText(2840));
		}
			break;
		}
		// Runs for every state value, including ones that match no case and leave the labels as
		// they were.
		SetActive(GetTrans("btn_ok"),false);
		m_canClick = false;

	}


	protected override void CreateWindow(){
		base.CreateWindow();
	}
	

	
	protected override void HandleWidgetClick(GameObject gb)
	{
		
		if( !CheckBtnCanClick(gb) ) return;
		
		base.HandleWidgetClick(gb);
		
		if (gb == null) return;
		
		var name = gb.transform.name;
		
		switch (name)
		{
		case "exit_cover":
		case "btn_ok":
{
                                ReturnChargeWindow();
}
			break;
		}
	}

	/// <summary>
	/// The VIP check runs after the charge window is reopened; the product ID is passed on only in
	/// state 0 with a product set.
	/// </summary>
	private void ReturnChargeWindow( ){
		InitWindow (false);
		if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.charge__ui_window)) {
			DiamondChargeWindow.OpenDiamondChargeWindow();
		}
		m_bLvUp = DiamondChargeWindow.CheckVipLevelUp();
		if (m_bLvUp == true) {
			if (m_currentState == 0 && m_product != null) {
				HandleChargeVipUpWindow.InitWithProductId(m_product.ID);
			}
			if(!Version.Instance.CheckIsPrePublish()){
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vipcharge_third_ui_window, true);
			}
		}
	}

}
