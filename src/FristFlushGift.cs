/*
 * Fills a five-slot reward panel from one fixed award entry, and its buttons either close the
 * window or close it and open the diamond charge window. Opening runs InitCamera and the base
 * setup, then InitData, then InitPriceDetail, which needs the award already loaded into the static
 * m_priceBag. Each award ID is resolved through a chain of tables: items, then cards, then
 * equipment, then avatars. Closing resets the two layer fields and notifies VipSys, as opening
 * does.
 */
using UnityEngine;
using System;
using tortador;
using zenrelin;

public class FristFlushGift :  WindowRoot {
	
	/// <summary>
	/// Static, so the loaded award is shared by every instance and stays set after the window
	/// closes.
	/// </summary>
	static AwardItem m_priceBag = null;
	static int m_currentSeq = -1;
	/// <summary>
	/// -1 means no layer has been assigned yet; closing the window resets both layer fields to -1.
	/// </summary>
	private int m_uibgLayer =-1;
	private int m_heroLayer = -1;	
	private bool m_hasInit;
	/// <summary>
	/// InitPriceDetail sets this to the card entry found among the rewards; if there are several
	/// cards, the last one wins.
	/// </summary>
	private CardState m_currentCard;
	private CDragRotate m_dragRotate;
	
	public override void InitWindow(bool open = true, int state = 0){
		InitCamera(open,false);
		base.InitWindow(open, state);
		if(open){
			InitWindowDetail();
			VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.first_charge_ui_window);
		}
		else{
			m_uibgLayer = -1;
			m_heroLayer = -1;
            // Coroutines are stopped unless both real-time memory clearing flags are on.
            if (!GameRoot.Clear_Memory_RealTime || (!Constants.CLEAR_MEMORY_REALTIME))
            {
                StopAllCoroutines();
            }
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.first_charge_ui_window);
        }
	}
	
	public void InitWindowDetail(){
		InitData();
		InitPriceDetail();
	}
	
	
	private void InitData(){
		// Loads the fixed award entry 400010; InitPriceDetail reads its item list and must run
		// after this.
		m_priceBag = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(400010);
	}
	
	protected override void HandleWidgetClick (GameObject gb)
	{
		if(!CheckBtnCanClick(gb)){
			return;
		}
		base.HandleWidgetClick (gb);
		if(gb == null){
			return;
		}
		// Buttons are matched by GameObject name, and names not listed fall through with no
		// action.
		string cmdString = gb.transform.name;
		switch(cmdString){
			case "btn_close":
				InitWindow(false);
			break;
			case "get_label":
				InitWindow(false);
				DiamondChargeWindow.OpenDiamondChargeWindow();
			break;
			
		}
	}
	
	private void InitPriceDetail(){
		Transform t_prices = GetTrans("items");
		// Slots are named item1 to item5. With three awards, item1 to item3 are filled from award
		// indexes 0 to 2, and item4 and item5 are hidden.
		for(int i = 0; i < 5; i++){
			Transform t_price = GetTrans(t_prices,"item"+(i+1));
			if(i >=m_priceBag.item.Count){
				SetActive(t_price,false);
				continue;
			}
			SetActive(t_price,true);
			// An award ID is tried as an item first. Only when that lookup returns null is it
			// tried as a card, then as equipment, then as an avatar.
			ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_priceBag.item[i].id);
			if(item != null){
				SetQulity(GetTrans(t_price,"quality"),item.quality);
				SetLabel(GetTrans(t_price,"lable"),GetQualityColorByQuality(item.quality)+ item.name);
				SetSprite(GetTrans(t_price,"icon"),item.icon);
				SetLabel(GetTrans(t_price,"num"),GetShowNumber(m_priceBag.item[i].num)); 
				InitToolShowItem(t_price,item);
				CheckGemIsCanShow(t_price, item, true, GetTrans(t_price,"icon"));
			}else{
				CardState card = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(m_priceBag.item[i].id);
				if( card != null){
					ResItem cardItem = (ResItem) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(card.itermid);
					m_currentCard = card;
					string s = "";
					// The star label repeats 's' once per initial star level, so a level of 3
					// gives 'sss'.
					for(int n = 0; n < card.initStarLevel; n++){
						s += "s";
					}
					SetLabel(GetTrans(t_price,"star_level"),s);
					SetQulity(GetTrans(t_price,"quality"),card.quality);
					// The name colour comes from the quality of the card's linked item, while the
					// quality frame uses the card's own quality.
					SetLabel(GetTrans(t_price,"lable"),GetQualityColorByQuality(cardItem.quality) + card.name);
					SetSprite(GetTrans(t_price,"icon"),card.icon);
					InitToolShowCardItem(t_price, card);
				}else{
					ResItem equip = EquipSys.GetEquipConfig(m_priceBag.item[i].id);
					if( equip != null){
						SetSprite(GetTrans(t_price,"icon"),equip.icon);
						SetQulity(GetTrans(t_price,"quality"),equip.quality);
						SetLabel(GetTrans(t_price,"lable"),GetQualityColorByQuality(equip.quality) + equip.name);
						SetLabel(GetTrans(t_price,"num"),GetShowNumber(m_priceBag.item[i].num));
						InitToolShowItem(t_price,equip,equip==null);
					}else{
						// For avatars, a Sex value of 2 shifts the lookup ID by 1000, so award ID
						// 500 reads avatar entry 1500.
						int modelID = m_priceBag.item[i].id;
						if(CAccMgr.Instance.Sex == 2){
							modelID += 1000;
						}
						
						ResAvatar avatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(modelID);
						if(avatar != null){
							SetSprite(GetTrans(t_price,"icon"),avatar.icon);
							// Avatars get quality 0 and an uncoloured name, and a new Avatar with
							// pos_lev 0 is built to feed the tip item.
							SetQulity(GetTrans(t_price,"quality"),0);
							SetLabel(GetTrans(t_price,"lable"),avatar.name);
							SetLabel(GetTrans(t_price,"num"),GetShowNumber(m_priceBag.item[i].num));
							Avatar myAvatar = new Avatar();
							myAvatar.id = avatar.ID;
							myAvatar.pos_lev = 0;
							InitAvatarTipsItem(t_price,myAvatar);
						}
						
					}
					
				}
			}
			
			
			
		}
	}
	
	private void InitCardModel(){
		if(!m_hasInit){
			m_hasInit = true;
			if(GetTrans("cardModelRoot").childCount != 0){
				GameObject.DestroyImmediate(GetTrans("cardModelRoot").GetChild(0).gameObject);
			}
			DsyncLoadCardModel();
			GetTrans("zhucheng_shenshoutai").GetComponent<MeshRenderer>().material.shader = Shader.Find ("TortaDor/Self-Illumin_Diffuse");			
		}
		if(m_heroLayer == -1){
			m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3,m_currentTrans);
		}
		SetLayer(GetTrans("uiPlayerPrefab").gameObject, m_heroLayer);
		Transform uiTaiTrans  = GetTrans("zhucheng_shenshoutai");
		TimerSys.Instance.AddFrameEvtByLeftFrame(()=>{
			FristFlushGift.SetLayer(uiTaiTrans.gameObject, m_heroLayer);
		},1);
		Camera cameraTemp = GetTrans("cardCamera").camera;
		TortaDorTools.SetCameraDepth(cameraTemp,m_cameraStruct.m_depth+1);
		cameraTemp.cullingMask = 1 << m_heroLayer;
		Transform trans_uiBackground = GetTrans("background_ui_root");
		if(trans_uiBackground != null){
			UIPanel panel = TortaDorTools.GetOrAddComponent<UIPanel>(trans_uiBackground.gameObject);
			if(m_uibgLayer == -1){
				m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3,m_currentTrans);
			}
			Component component = GetTrans(trans_uiBackground,"bgCamera");
			Camera camera = TortaDorTools.GetOrAddComponent<Camera>(component.gameObject);
			UICamera uiCamera = TortaDorTools.GetOrAddComponent<UICamera>(component.gameObject);
			SetLayer(trans_uiBackground.gameObject, m_uibgLayer);
			TortaDorTools.SetCameraDepth(camera,m_cameraStruct.m_depth -1);
			camera.cullingMask = 1 << m_uibgLayer;
			uiCamera.eventReceiverMask = 1 << m_uibgLayer;
			uiCamera.enabled = true;
		}
	}
	
	
	private void DsyncLoadCardModel(){
		m_currentSeq ++;
		int seq = m_currentSeq;
		ResMonster monster= (ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_currentCard.monsterID);
        CABLoadSys cmdInstance = CABLoadSys.Instance;
        cmdInstance.StartLoadAync(monster.modelPath,RessType.RT_MonsterPrefab,()=>{
			if(seq == m_currentSeq){
				DelayInitCardModel();
			}
		});
	}
	
	private void DelayInitCardModel(){
		CDragRotate rotate = GetTrans("cardpersonRoot").GetComponent<CDragRotate>();
		if(rotate != null){
			rotate.enabled = false;
		}
		GameObject cardGB = Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.ID).m_modelGB);
		ParticleSystem[] particles = cardGB.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; particles != null && i < particles.Length; i++) {
			particles [i].startSpeed *= m_currentCard.modlesize;
			particles [i].startSize *= m_currentCard.modlesize;
			particles [i].gravityModifier *= m_currentCard.modlesize;
		}
		Transform cardTrans = cardGB.transform;
		SetActive(cardTrans,true);
		GetTrans("uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight()/2*m_currentCard.modlesize*Vector3.one;
		cardTrans.parent = GetTrans("cardModelRoot");
		cardTrans.localPosition = Vector3.zero;
		cardTrans.localScale = Vector3.one;
		cardTrans.localEulerAngles = Vector3.zero;
		Transform uiTrans = GetTrans("uiPlayerPrefab");
		SetLayer(uiTrans.gameObject, uiTrans.gameObject.layer);
		m_dragRotate = AddCardDragRotation(GetTrans("cardpersonRoot"),m_currentCard.ID);
		
	}
}
