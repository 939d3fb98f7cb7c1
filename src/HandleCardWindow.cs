/*
 * Card roster window. On open it builds a horizontal scroll list of cards for the selected country
 * filter, and it rebuilds that list when a card-update event arrives while the window is open.
 * CreateWindow prepares the card item, split label and offset templates, which InitCardItemLs
 * registers with the scroll view. Each card cell is filled by InitCardSysItem, which uses
 * InitCardHead, InitEquip and CheckCardRedPoint. Clicks are routed by widget name: country buttons
 * change m_selectCountry and refill the list, and card cells carry their card id in their name and
 * open the detail window. The relation button's looping tip animation is tracked by m_isPlaying,
 * and every StopAllCoroutines call here resets it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using zenrelin;

/// <summary>
/// 武将界面
/// </summary>
public class HandleCardWindow : TopBarRoot
{
    GameObject m_cardHeadItem;
    const string m_cardHeadItemName = "cardHeadItem";

	/// <summary>
	/// Created on the first InitCardItemLs call and reused for every later refill;
	/// SetScrollViewCanDrag and ClearMemory also act on it when it is set.
	/// </summary>
	public TortaDorScollView m_cardScrollView;
	/// <summary>
	/// Templates registered with the scroll view. The first argument of each CScrollGet in
	/// InitCardItemLs selects one by position in this list: 0 is the card item, 1 the split label,
	/// 2 the offset spacer.
	/// </summary>
	List<CScrollConstruct> m_cardScrollViewCS = new List<CScrollConstruct>();
	GameObject m_cardItem;
	const string m_cardItemName = "cardSysItem";
	GameObject m_cardSplitItem;
	const string m_cardSplitItemName = "cardSplitLabel";
	GameObject m_cardOffsetItem;
	const string m_cardOffsetItemName = "cardOffset";

	/// <summary>
	/// Cell sizes passed with each template. The offset spacer pads both ends of the list, and the
	/// split cell separates owned and callable cards from locked ones.
	/// </summary>
	Vector2 m_cardItemScale = new Vector2(271, 148);
	Vector2 m_cardSplitItemScale = new Vector2(60, 280);
	Vector2 m_cardOffsetItemScale = new Vector2(35, 280);

	/// <summary>
	/// First callable card cell set up during the latest list fill; it is reset before each fill
	/// and exposed through GetFirstCanCallBtn.
	/// </summary>
	private Transform m_firstCanCallBtn;
    private TortaDorButtonGroup m_btnGroup;

	int m_selectCountry = 0;// 0 全部，1魏国，2蜀国，3吴国，4群雄
    /// <summary>
    /// State passed to InitWindow on open; when it is 1, HandleBackBtn raises the PVP card and
    /// weapon refresh event.
    /// </summary>
    int m_state = 0;

    /// <summary>
    /// True while ShowNewRelationAnimal runs, so ShowTips starts it only once; each
    /// StopAllCoroutines here is paired with setting it back to false.
    /// </summary>
    bool m_isPlaying = false;

    /// <summary>
    /// Layer of the cardScrollView object, captured at open and reapplied by WaitTestLayer after
    /// the frame ends.
    /// </summary>
    int correctLayer;

	/// <summary>
	/// Opening shows the relation button only when the account level reaches the level required for
	/// EnumFunctionID.PelteVo. It then selects the country button group's '0_country' entry and
	/// runs the tip, red point and guide checks. Closing only raises the main window refresh event.
	/// </summary>
	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera(open);
        base.InitWindow(open, state);
		if (open)
		{
            InitTopBar();
            SetActive(GetTrans("btn_card_relation"),CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.PelteVo));
            m_state = state;
            InitRelation();
            HandleClickBtnGroup(GetTrans("0_country"), true);

            RefreshCardForRTRedPoint();

            TriggerNewPlayerGuideUIWindow();

			correctLayer = GetTrans("cardScrollView").gameObject.layer; 
			// This coroutine starts after InitRelation and ShowTips have made their
			// StopAllCoroutines calls; if it started earlier, those calls would end it before it
			// reapplies the layer.
			StartCoroutine(WaitTestLayer());
		}
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
        }
	}

	// 清理资源
	protected override void ClearMemory()
	{
		// Tears down the scroll view's items, then releases the template references set in
		// CreateScrollView.
		base.ClearMemory();
		if (m_cardScrollView != null)
		{
			m_cardScrollView.ClearAndDestoryFromMemory();
		}
		
		m_cardSplitItem = null;
		m_cardOffsetItem = null;
		m_cardItem = null;
        m_cardHeadItem = null;
	}

	IEnumerator WaitTestLayer()
	{
		// Waits until the frame that ran the open-time list fill has finished, then sets the
		// scroll view object back to the layer recorded in InitWindow.
		yield return new WaitForEndOfFrame();
		WindowRoot.SetLayer(GetTrans("cardScrollView").gameObject, correctLayer);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
        CreateBtnGroup();
		CreateScrollView();
		// Refills only while the window is open. forceAll is false, so the current country filter
		// is kept, and repos is passed as false, unlike the country-button path. InitRelation also
		// stops the tip animation and clears m_isPlaying.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CardUpdate, (eventID, p1, p2)=>{
			if (m_open)
			{
				InitCardItemLs(false, false);
				InitRelation();
			}
		});
        // When either the card select window or the get-card window closes, the recruit button's
        // new-card marker is re-evaluated; RefreshCardForRTRedPoint has the event handler
        // signature for this.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CloseCardSelectWindow, RefreshCardForRTRedPoint);
        EventSys.Instance.AddHander(EEventType.UI_Msg_CloseGetCardWindow, RefreshCardForRTRedPoint);

        SetBackgroundSize();
	}
    private void SetBackgroundSize()
    {
        int width = TortaDorWindowMgr.Instance.GetScreenWidth();
        int height = TortaDorWindowMgr.Instance.GetScreenHeight();

        // An aspect ratio below 1.4 forces both background widgets to 720 high. For example,
        // 1024x768 gives about 1.33 and is resized, while 1920x1080 gives about 1.78 and is left
        // unchanged.
        if (1.4f > (width / (float)height))
        {
            Transform background = GetTrans(GetTrans("background_ui_root"), "bg");
            Transform background1 = GetTrans(GetTrans("background_ui_root"), "bg1");
            background.GetComponent<UIWidget>().height = 720;
            background1.GetComponent<UIWidget>().height = 720;
        }
    }
    /// 处理按钮事件
    protected override void HandleWidgetClick (GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string widgetName = gb.name;
        // Card cell names carry a card id prefix and country buttons an index prefix, so both are
        // collapsed to a fixed key before the switch. The card item check runs first.
        if (widgetName.Contains(m_cardItemName))
        {
            widgetName = m_cardItemName;
        }
        if (widgetName.Contains("country"))
        {
            widgetName = "country";
        }

        switch (widgetName)
        {
            // 武将item
            case m_cardItemName:
                HandleClickCardItem(gb);
                break;
            // 国家
            case "country":
                HandleClickBtnGroup(gb.transform);
                break;
            //情义按钮
            case "btn_card_relation":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiang_bro_ui_window, true, 0);
                break;
            //忠魂碎片
            case "btn_pack":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, 2);
                break;
            // 英雄招募
            case "btn_select":
                // Recruiting opens the select window only when CheckCanSelectCard passes;
                // RTCardClick is called before it opens.
                if (CCardSys.Instance.CheckCanSelectCard())
                {
                    CCardSys.Instance.RTCardClick();
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 21);
                }
                break;
            default:
                break;
        }
    }

    protected override void HandleBackBtn()
    {
        base.HandleBackBtn();
        if (m_state == 1)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshPVPCardAndWeapon, 0);
        }
    }

    // 初始化按钮组
    void CreateBtnGroup()
    {
        m_btnGroup = new TortaDorButtonGroup(GetTrans("btnGroupRoot"));
        // Each child's name starts with a number before '_', and its label uses text id 3104 plus
        // that number, so '2_country' gets text 3106.
        for (int index = 0; index < GetTrans("btnGroupRoot").childCount; index++)
        {
            Transform btnTrans = GetTrans("btnGroupRoot").GetChild(index);
            int enumIndex = int.Parse(btnTrans.name.Split('_')[0]);
            SetLabel(btnTrans, TextData.GetText(3104 + enumIndex));
        }
    }

    // 初始化情义按钮
    void InitRelation()
    {
        //主镜情义
        Transform label = GetTrans(GetTrans("btn_card_relation"), "label");

        SetLabel(label, TextData.GetText(3160));

        // Also ends the relation tip animation, so m_isPlaying is cleared with it; a later
        // ShowTips can start it again.
        StopAllCoroutines();
        m_isPlaying = false;
    }

    //初始化scrollview
    void CreateScrollView()
    {
        // The card item is instantiated and gets a head instance under its 'head' child. It is
        // then parked, hidden, under the window root and serves as the card template that
        // InitCardItemLs hands to the scroll view.
        GameObject cardItem = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_cardItemName, RessStorgeType.RST_Never, false, this) as GameObject;
        Transform cardItemTrans = cardItem.transform;

        Transform head = (ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, m_cardHeadItemName, RessStorgeType.RST_Never, false, this) as GameObject).transform;
        head.parent = GetTrans(cardItemTrans, "head");
        head.localPosition = Vector3.zero;
        head.localScale = Vector3.one;

        m_cardItem = cardItem;
        m_cardItem.transform.parent = m_currentTrans;
        SetActive(m_cardItem.transform, false);

        m_cardSplitItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardSplitItemName) as GameObject;
        m_cardOffsetItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_cardOffsetItemName) as GameObject;

        // Widens the scroll view's box collider to the full screen width, so its hit area spans
        // the screen horizontally.
        BoxCollider realCollider =  GetTrans("cardScrollView").GetComponent<BoxCollider>();
        Vector3 realColliderSize = realCollider.size;
        realColliderSize.x = TortaDorWindowMgr.Instance.GetScreenWidth();
        realCollider.size = realColliderSize;
    }

    //处理主看国家事件
	void HandleClickBtnGroup(Transform trans, bool force = false)
	{
        // ClickButton decides whether the selection counts. Only then is the country parsed from
        // the name prefix ('3_country' gives 3) and the list refilled. Button labels and the
        // relation tip are refreshed either way.
        if (m_btnGroup.ClickButton(trans, force))
        {
            m_selectCountry = int.Parse(trans.name.Split('_')[0]);

            InitCardItemLs();
        }
        ResetBtnTextColor();
        ShowTips();
    }

    void ResetBtnTextColor()
    {
        // Walks the five country buttons 0 to 4 by name. The text id comes from the prefix of the
        // child at the same index under btnGroupRoot. Only the selected button shows its 'use'
        // child; the others show 'unuse'.
        for (int index = 0; index <= 4; index ++ )
        {
            Transform btnTrans = GetTrans(index + "_country");
                
            Transform btnUseTrans = GetTrans("btnGroupRoot").GetChild(index);
            int enumIndex = int.Parse(btnUseTrans.name.Split('_')[0]);
            SetLabel(btnUseTrans, TextData.GetText(3104 + enumIndex));
            
            if (m_selectCountry == index )
            {
                SetActive(GetTrans(btnTrans, "use"), true);
                SetLabel(GetTrans(btnTrans, "use"), TextData.GetText(3104 + enumIndex));
                SetLabel(GetTrans(btnTrans, "unuse"), TextData.GetText(3104 + enumIndex));
                SetActive(GetTrans(btnTrans, "unuse"), false);
            }
            else
            {
                SetLabel(GetTrans(btnTrans, "use"), TextData.GetText(3104 + enumIndex));
                SetActive(GetTrans(btnTrans, "use"), false);
                SetActive(GetTrans(btnTrans, "unuse"), true);
                SetLabel(GetTrans(btnTrans, "unuse"), TextData.GetText(3104 + enumIndex)); 
            }
        }
    }

    // 判断是否显示招募武将红点
    void RefreshCardForRTRedPoint(EEventType eventID = EEventType.EventTypeNull, object p1 = null, object p2 = null)
    {
        // Default parameters let this run both directly and as an EventSys handler; the marker
        // follows HasCardForRT(false).
        SetActive(GetTrans(GetTrans("btn_select"), "ico_new"), CCardSys.Instance.HasCardForRT(false));
    }

    protected override void OnFucus()
    {
        ShowTips();
        base.OnFucus();
    }

    // 显示情义按钮上的提示
    void ShowTips()
    {
        Transform btnTrans = GetTrans("btn_card_relation");
        Transform redPoint = GetTrans("red_point");
        Transform vfxSign = GetTrans("fx_zhujiemian_tishi");

        // While tips are needed, the button title is swapped for the animated card_tips labels and
        // the red point and effect are shown; m_isPlaying stops the animation from being started
        // twice.
        if ( CCardSys.Instance.HasRelationsNeedTips())
        {
            SetActive(GetTrans(btnTrans, "card_tips"), true);
            SetActive(GetTrans(btnTrans, "txt_btn_title"), false);
            SetActive(redPoint, true);
            SetActive(vfxSign, true);

            if (m_isPlaying == false)
            {
                m_isPlaying = true;
                StartCoroutine("ShowNewRelationAnimal");
            }
        }
        else
        {
            SetActive(GetTrans(btnTrans, "card_tips"), false);
            SetActive(GetTrans(btnTrans, "txt_btn_title"), true);
            SetLabel(GetTrans(btnTrans, "txt_btn_title"), TextData.GetText(3160));
            SetActive(redPoint, false);
            SetActive(vfxSign, false);

            // Stopping every coroutine also ends ShowNewRelationAnimal, and resetting m_isPlaying
            // lets a later call start it again.
            StopAllCoroutines();
            m_isPlaying = false;
        }
    }

    // 跳动动画
    IEnumerator ShowNewRelationAnimal()
    {
        Transform labelParent = GetTrans(GetTrans("btn_card_relation"), "card_tips");
        List<Transform> labelList = new List<Transform>();
        // label1 to label3 are put back to y 0 before their tweens reset, so an animation cut off
        // mid-bounce restarts from a level baseline.
        for (int index = 1; index <= 3; index++)
        {
            Transform label = GetTrans(labelParent, "label" + index);
            label.localPosition = new Vector3(label.localPosition.x, 0, 0);
            labelList.Add(label);
        }
        
        TweenPosition labelTween1 = labelList[0].GetComponent<TweenPosition>();
        TweenPosition labelTween2 = labelList[1].GetComponent<TweenPosition>();
        TweenPosition labelTween3 = labelList[2].GetComponent<TweenPosition>();

        labelTween1.ResetToBeginning();
        labelTween2.ResetToBeginning();
        labelTween3.ResetToBeginning();

        // Each pass bounces the three labels in turn, 0.1 s forward and 0.1 s back each, then
        // waits 0.5 s, so one cycle takes 1.1 s. The loop has no exit; only StopAllCoroutines ends
        // it.
        while (true)
        {
            labelTween1.PlayForward();
            yield return new WaitForSeconds(0.1f);

            labelTween1.PlayReverse();
            yield return new WaitForSeconds(0.1f);

            labelTween2.PlayForward();
            yield return new WaitForSeconds(0.1f);

            labelTween2.PlayReverse();
            yield return new WaitForSeconds(0.1f);

            labelTween3.PlayForward();
            yield return new WaitForSeconds(0.1f);

            labelTween3.PlayReverse();
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.5f);
        }
    }
    
    /// 初始化武将头部
    void InitCardHead(Transform trans, CCardSys.CCard card)
    {
        // 加载图片
        LoadIcon(GetTrans(trans, "ico_pic"), card.m_icon);

        // 设置武将品质
        SetCardQulity(GetTrans(trans,"square_qulity"), card.m_advLevel);

        ///此处更精细的显示品质+几
        Vector2 advlevel = TortaDorUITools.GetCardQualityByAdvLevel(card.m_advLevel);

        // A y of 0 from GetCardQualityByAdvLevel hides the plus marker. Otherwise the sprite name
        // is built from y, so 2 gives 'frame_common_plus2'.
        if(0 == advlevel.y)
        {
            SetActive(GetTrans(trans, "qulityPlus"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "qulityPlus"), true);
            SetSprite(GetTrans(trans, "qulityPlus"), "frame_common_plus"+advlevel.y);
        }
        
        // 设置武将星级
        Transform starTrans = GetTrans(trans, "label_star");
        SetLabel(starTrans, WindowRoot.GetEquipStarText(card.m_starLevel));

        SetCardType(trans, card);//此句设置特技图标

		// A card with m_wakeUpSort above 0 gets an effect whose third argument is m_wakeUpSort*2+1
		// (2 gives 5) and whose scale is the quality frame width over 70 (84 gives 1.2). Other
		// cards pass zeros and scale 1.
		if (card.m_wakeUpSort > 0)
		{
            AddFXForEquip(trans, (int)ConstantsData.GetValue(190027),  card.m_wakeUpSort * 2 + 1, GetTrans(trans, "square_qulity").GetComponent<UISprite>().localSize.x / 70.0f,101);
		}
		else
		{
            AddFXForEquip(trans, 0, 0, 1);
		}
    }
    /// 初始化武将列表
    void InitCardItemLs(bool forceAll = false, bool repos = true)
    {
        // forceAll resets the filter to 0 before the card lists are fetched.
        if (forceAll)
        {
            m_selectCountry = 0;
        }
        // 创建scrollview
        if (m_cardScrollView == null)
        {
            // The order these are added in fixes the first CScrollGet argument below: 0 card, 1
            // split label, 2 offset spacer. They are added only once, when the scroll view is
            // first built.
            m_cardScrollViewCS.Add(new CScrollConstruct(m_cardItem, m_cardItemScale, 2, null));
            m_cardScrollViewCS.Add(new CScrollConstruct(m_cardSplitItem, m_cardSplitItemScale, 1, null));
			m_cardScrollViewCS.Add(new CScrollConstruct(m_cardOffsetItem, m_cardOffsetItemScale, 1, null));
            m_cardScrollView = new TortaDorScollView(GetTrans("cardScrollView"),
                m_cardScrollViewCS,
                ScrollViewDirection.SVD_Horizontal, null);
        }
        // 填充
        List<CCardSys.CCard> enableCardLs = CCardSys.Instance.GetEnableCardList(m_selectCountry,true);
        List<CCardSys.CCard> disableCardLs = CCardSys.Instance.GetDsbCardList(m_selectCountry);

        List<CCardSys.CCard> canCallCardLs = new List<CCardSys.CCard>();
        List<CCardSys.CCard> canNotCallCardLs = new List<CCardSys.CCard>();

        // 处理收集
        for (int index = 0; index < disableCardLs.Count; index++)
        {
            CCardSys.CCard card = disableCardLs[index];
            // 已解锁
            if (card.CheckCanCall())
            {
                if (!CCardSys.CheckContainCard(canCallCardLs, card.m_id))
                {
                    canCallCardLs.Add(card);
                }
            }
            else
            {
                if (!CCardSys.CheckContainCard(canNotCallCardLs, card.m_id))
                {
                    canNotCallCardLs.Add(card);
                }
            }
        }

        ///未解锁武将排序
        canNotCallCardLs.Sort(delegate(CCardSys.CCard card1, CCardSys.CCard card2)
        {
            int numCard1 = PackSys.CreateInstance().GetItemByID(card1.m_starUpItem.ID).num;
            int numCard2 = PackSys.CreateInstance().GetItemByID(card2.m_starUpItem.ID).num;
            return numCard2 - numCard1;
        });

		List<CScrollGet> items = new List<CScrollGet>();
		// Layout is an offset spacer, then one block of callable and owned cards, then a split
		// label and the locked cards if there are any, then a closing spacer.
		items.Add(new CScrollGet(2, 1, (trans, transIndex) =>
		{

		}));
        if (canCallCardLs.Count + enableCardLs.Count > 0)
        {
			// Callable cards come first in the block and owned cards follow. With 3 callable and 5
			// owned, the block has 8 cells: cells 0-2 take canCallCardLs, and cells 3-7 take
			// enableCardLs[transIndex-3].
			items.Add(new CScrollGet(0, canCallCardLs.Count + enableCardLs.Count, (trans, transIndex) =>
            {
                if (transIndex < canCallCardLs.Count)
                {
                    InitCardSysItem(trans, canCallCardLs[transIndex], false);
                }
                else
                {
                    InitCardSysItem(trans, enableCardLs[transIndex - canCallCardLs.Count], true);
                }
            }));
        }

        if (canNotCallCardLs.Count > 0)
        {
			items.Add(new CScrollGet(1, 1, (trans, transIndex) =>
			{
                SetLabel(trans, TextData.GetText(EnumText.ET_CardDsableLabel));
			}));
			items.Add(new CScrollGet(0, canNotCallCardLs.Count, (trans, transIndex) =>
			{
				InitCardSysItem(trans, canNotCallCardLs[transIndex], false); 
			}));
        }
        items.Add(new CScrollGet(2, 1, (trans, transIndex) =>
        {

        }));
        // Cleared before the fill so that SetFirstCallCallTrans records the first callable cell
        // set up by this fill, not one from an earlier fill.
        ResetFirstCanCallTrans();
        m_cardScrollView.InitScrollViewInBatch(items, 8, repos);
    }
    void InitCardSysItem(Transform trans, CCardSys.CCard card, bool hasEnable)
    {
        // Everything is re-enabled first because each branch below hides a different set of
        // children; InitEquip relies on this for any plus marker it does not hide.
        SetAllActive(trans, true);
        // HandleClickCardItem parses this id prefix back out; card 1024 becomes
        // '1024_cardSysItem'.
        trans.name = card.m_id + "_cardSysItem";

        // 初始化头部
        InitCardHead(GetTrans(trans, "head"), card);
        SetLabel(GetTrans(trans, "nameup"), card.m_name);

        int i = 0;
        if (hasEnable)
        {
            // 初始化已拥有，器械
            SetGray(GetTrans(trans, "head"), false);
            SetActive(GetTrans(trans, "disableRoot"), false);
            for (i = 0; i < GetTrans(trans, "equ_root").childCount; i++)
            {
                InitEquip(GetTrans(trans, "equ_root").GetChild(i), card);
            }
            // 红点
            SetActive(GetTrans(trans, "hasQuest"), CheckCardRedPoint(card, true));
        }
        else
        {
            SetActive(GetTrans(trans, "enableRoot"), false);
            // 初始化未拥有
            if (card.CheckCanCall())
            {
                SetGray(GetTrans(trans, "head"), false);
                SetLabel(GetTrans(trans, "btn_zhaohuan"), TextData.GetText(EnumText.ET_CardCall));
                SetFirstCallCallTrans(trans);
                SetActive(GetTrans(trans, "cost_root"), false);
            }
            else
            {
                SetGray(GetTrans(trans, "head"), true);
                SetActive(GetTrans(trans, "btn_zhaohuan"), false);
                // Progress is fragments held over fragments required: holding 12 of 40 gives a
                // fill of 0.3 and the label '12/40'.
                int haveFragLeft = PackSys.CreateInstance().GetItemByID(card.m_starUpItem.ID).num;
                SetSpriteSlider(GetTrans(GetTrans(trans, "slider"), "progressbar"),
                    haveFragLeft * 1.0f / card.m_starUpItemNum);
                SetLabel(GetTrans(trans, "progessvalue"), haveFragLeft + "/" + card.m_starUpItemNum);
            }
        }
    }

    // 计算红点显示
    bool CheckCardRedPoint(CCardSys.CCard card, bool checkEquip)
    {
        // The advance, wake and call checks apply to any card. The quest check applies only to
        // cards in the phalanx used list or the combat-use list, which are merged without
        // duplicates.
        if (CCardSys.Instance.CheckCardCanAdvUp(card.m_id) || CCardSys.Instance.CheckCardCanInputOrWake(card.m_id))
        {
            return true;
        }
        if (card.CheckCanCall())
        {
            return true;
        }
        List<int> cardIDLbList = PhalanxSys.Instance.GetUsedCardLs();
		List<CCardSys.CCard> combatUseCard = CCardSys.Instance.GetCombatUseCardLs();
		for (int i = 0; i < combatUseCard.Count; i++)
		{
			if (!cardIDLbList.Contains(combatUseCard[i].m_id))
			{
				cardIDLbList.Add(combatUseCard[i].m_id);
			}
		}
        for (int i = 0; i < cardIDLbList.Count; i ++)
        {
            if (cardIDLbList[i] == card.m_id)
            {
                return card.CheckHasQuest(checkEquip);
			}
        }
        return false;
    }
    // 初始化武将器械
    void InitEquip(Transform trans, CCardSys.CCard card)
    {
        // The slot index is the single digit at position 3 of the child name, so 'equ2' gives
        // index 1. m_equipment is 0-based, while m_equiped is keyed from 1.
        int index = int.Parse(trans.name.Substring(3, 1)) - 1;
        int equipID = card.m_equipment[index];
        ResItem res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID) as ResItem;

        // An equipped slot shows the item icon and quality background and hides every marker.
        if (card.m_equiped.ContainsKey(index + 1))
        {
            SetActive(GetTrans(trans, "plus"), false);
            SetActive(GetTrans(trans, "plus2"), false);
            SetActive(GetTrans(trans, "pattern"), false);
            LoadIcon(GetTrans(trans, "ico"), res.icon);
            SetActive(GetTrans(trans, "bg"), true);
            SetQulity(GetTrans(trans, "bg"), res.quality);
        }
        else
        {
            // 显示符号
            if (PackSys.CreateInstance().GetItemByID(equipID).num > 0 && res.equiplevel <= CAccMgr.Instance.Level)
            {
                SetActive(GetTrans(trans, "ico"), false);
                SetActive(GetTrans(trans, "plus2"), false);
                SetActive(GetTrans(trans, "pattern"), true);
                SetActive(GetTrans(trans, "bg"), false);
            }
            else if (PackSys.CreateInstance().GetItemByID(equipID).num > 0 && res.equiplevel > CAccMgr.Instance.Level)
            {
                SetActive(GetTrans(trans, "ico"), false);
                SetActive(GetTrans(trans, "plus"), false);
                SetActive(GetTrans(trans, "pattern"), true);
                SetActive(GetTrans(trans, "bg"), false);
            }
            else if (PackSys.CreateInstance().CheckCanCombain_Recurs(equipID) == 0 && res.equiplevel <= CAccMgr.Instance.Level)
            {
                SetActive(GetTrans(trans, "ico"), false);
                SetActive(GetTrans(trans, "plus2"), false);
                SetActive(GetTrans(trans, "pattern"), true);
                SetActive(GetTrans(trans, "bg"), false);
            }
            else if(PackSys.CreateInstance().CheckCanCombain_Recurs(equipID) == 2)
            {
                SetActive(GetTrans(trans, "ico"), false);
                SetActive(GetTrans(trans, "plus2"), false);
                SetActive(GetTrans(trans, "pattern"), true);
                SetActive(GetTrans(trans, "bg"), false);
            }
            else if (PackSys.CreateInstance().CheckCanCombain_Recurs(equipID) == 0 && res.equiplevel > CAccMgr.Instance.Level)
            {
                SetActive(GetTrans(trans, "ico"), false);
                SetActive(GetTrans(trans, "plus"), false);
                SetActive(GetTrans(trans, "pattern"), true);
                SetActive(GetTrans(trans, "bg"), false);
            }
            else
            {
                SetActive(GetTrans(trans, "ico"), false);
                SetActive(GetTrans(trans, "plus"), false);
                SetActive(GetTrans(trans, "plus2"), false);
                SetActive(GetTrans(trans, "pattern"), true);
                SetActive(GetTrans(trans, "bg"), false);
            }
        }
    }

    // 点击武将item
    void HandleClickCardItem(GameObject gb)
    {
        // The card id comes from the cell name prefix written by InitCardSysItem.
        int cardID = int.Parse(gb.name.Split('_')[0]);
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardID);

        // When CheckIsPrePublish is true, an unclickable card only shows a tip. Otherwise, if
        // assets are not ready and the card is not clickable, the download selection window opens
        // instead.
        if (Version.Instance.CheckIsPrePublish())
        {
            if (!DownLoadSys.Instance.CheckCanClickCard(cardID))
            {
                ShowTips(TextData.GetText(400634));
                return;
            }
        }
        else if (!DownLoadSys.Instance.CheckIsAssetsReady()
            && !DownLoadSys.Instance.CheckCanClickCard(cardID))
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }

        // The card is handed over through UITempDataPool under ETD_CardSelect, the key the
        // relation tips window reads. State 0 opens the info window for an owned card; state 1
        // opens it for a card looked up among locked ones.
        if (card != null)
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, card);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, true, 0);
        }
        else
        {
            card = CCardSys.Instance.GetDsbCardByID(cardID);
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, card);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, true, 1);
        }
    }

    void ResetFirstCanCallTrans()
    {
        m_firstCanCallBtn = null;
    }

    void SetFirstCallCallTrans(Transform trans)
    {
        if (m_firstCanCallBtn == null)
        {
            m_firstCanCallBtn = trans;
        }
    }

    public Transform GetFirstCanCallBtn()
    {
        return m_firstCanCallBtn;
    }

    public void PlayClickCardVideo(CCardSys.CCard card)
    {
        CCardModelCache.CCardCache cardRes = CCardModelCache.GetCardModelByID(card.m_id);

        // Only the first entry of m_cardvideoList is used, as the key into the cached audio
        // dictionary; the sound is skipped when that source or its clip is null.
        if (card.m_cardvideoList.Count != 0)
        {
            AudioSource cardAudio = cardRes.m_cardAudioDic[card.m_cardvideoList[0]];
            if (cardAudio != null && cardAudio.clip != null)
            {
                CCardSys.Instance.PlayCardSound(cardAudio);
            }
        }
    }
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_cardScrollView != null)
        {
            m_cardScrollView.SetCanDrag(canDrag);
        }
    }

    private void SetSpriteSlider(Transform trans, float percent)
    {
        // fillAmount takes the fraction directly, with invert set so the fill runs from the
        // opposite side.
        if( null == trans ) { return; }

        UISprite sprite = trans.GetComponent<UISprite>();
        if(sprite != null)
        {
            sprite.invert = true;
            sprite.fillAmount = percent;
        }
    }
}
