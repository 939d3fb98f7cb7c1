/*
 * Shows guild booty items two per row in a batched vertical scroll view, each with count,
 * applicant count, icon, quality and an apply button, plus a boss model in a static area.
 * RefreshBootyWindow fills the list from a ZlpInfo list and builds the model on the first call
 * only. Rows are named "booty_<row>" and their slots "item_<0 or 1>"; OnItemClicked turns those
 * names back into the list index 2*row+slot and passes it to the detail or apply callbacks.
 * ClearMemory destroys the scroll view and releases the row prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandleGuildShopWindow : TopBarRoot {
    #region UI Objects
    private TortaDorScollView m_shopScrollView;
    private string m_shopScrollViewItemName = "guildBootyItem";
    private Transform m_shopScrollViewRootNode;
    private GameObject m_shopScrollViewItem;
    private List<CScrollConstruct> m_shopScrollViewCSList;
    private Vector2 m_shopScorllViewScale = new Vector2(0, 0);
    /// <summary>
    /// Set once the boss model is created, so later refreshes do not create it again.
    /// </summary>
    private bool m_hasShowModel;
    private GameObject modelGB;

    #endregion
	#region Delegates
	public System.Action m_onBootyClicked;
	public System.Action m_onShopClicked;
	public System.Action<int> m_onDetailClicked;
	public System.Action<int> m_onApplyClicked;
	#endregion
    private ResourceSys m_ressys;
	#region implemented abstract members of WindowRoot
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			// The top bar comes from TopBarRoot and is initialized on every opening, before the
			// scroll view.
			InitTopBar();
            InitScorllView();
		}
	}

    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_shopScrollView != null)
        {
            m_shopScrollView.ClearAndDestoryFromMemory();
        }
        m_shopScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_shopScrollViewItemName);

    }


	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
        InitResourceSys();
	}
	#endregion
    void InitResourceSys()
    {
        m_ressys = GameRoot.GetGameSystem<ResourceSys>();
    }
    //设置UI控件对象
    void SetUIElement()
    {

        m_shopScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_shopScrollViewItemName) as GameObject;

        m_shopScrollViewCSList = new List<CScrollConstruct>();
        CScrollConstruct s1 = new CScrollConstruct(m_shopScrollViewItem, m_shopScorllViewScale, 1);
        m_shopScrollViewCSList.Add(s1);

        m_shopScrollViewRootNode = GetTrans("booty_scroll_view_root");
    }

    /// <summary>
    /// The scroll view is built once and reused; it needs the root node and construct list from
    /// SetUIElement.
    /// </summary>
    void InitScorllView()
    {
        if (NullUtil.IsNull(m_shopScrollView))
        {
            m_shopScrollView = new TortaDorScollView(m_shopScrollViewRootNode, m_shopScrollViewCSList, ScrollViewDirection.SVD_Vertical);
        }


    }


    public void RefreshBootyWindow(List<ZlpInfo> booty)
    {
        RefreshBootyScrollView(booty);
		InitModel();
    }

    void InitModel()
    {
        if (!m_hasShowModel)
        {
			int bossId = 69208;
			// Reads the monster entry for this fixed id and instantiates its model prefab; the
			// entry must exist.
			ResMonster monsterRes = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(bossId);
			modelGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab,monsterRes.modelPath,RessStorgeType.RST_Never,false,this);
			
			// Parents the model under static_root/cardModelRoot/bossModel, then sets its name,
			// scale, rotation and position.
			modelGB.transform.parent = GetTrans(GetTrans(GetTrans ("static_root"),"cardModelRoot"),"bossModel");
			modelGB.name = "boss";
			modelGB.transform.localScale = Vector3.one * 350;
			modelGB.transform.localEulerAngles = new Vector3(0, 170, 0);
			modelGB.transform.localPosition = new Vector3(0, 230, 0);
			// The layer is applied now and again 0.1 seconds later in WaitSetSceneRootLayer, so
			// the model stays on the same layer as cardModelRoot.
			SetLayer(modelGB, GetTrans ("cardModelRoot").gameObject.layer);
			m_hasShowModel = true;
			modelGB.AddComponent<UIButtonMessage>().mTweenScaleOpen = false;
			// Slows the model's animation to 0.35 of normal speed; the prefab must carry an
			// Animator.
			modelGB.GetComponent<Animator>().speed = 0.35f;
			
			StartCoroutine(WaitSetSceneRootLayer());
        }

    }
	IEnumerator WaitSetSceneRootLayer()
	{
		yield return new WaitForSeconds(0.1f);
		SetLayer(modelGB, GetTrans ("cardModelRoot").gameObject.layer);
	}

    void RefreshBootyScrollView(List<ZlpInfo> booty)
    {
        //物品数
        int dataItemCount = (booty.Count + 1) / 2;
		
		List<CScrollGet> scrollGets = new List<CScrollGet>();
		scrollGets.Add(new CScrollGet(0, dataItemCount, delegate(Transform trans, int transIndex)
		{
			// Each row receives the whole list and picks its own two entries by row index.
			RefreshBootyItem(trans, transIndex, booty);
		}));
        // Rows stay clickable while the list is being dragged.
        m_shopScrollView.m_noClickWhileDrag = false;
        m_shopScrollView.InitScrollViewInBatch(scrollGets, 3);
    }
    
    void RefreshBootyItem(Transform trans, int transIndex, List<ZlpInfo> data)
    {

        trans.name = "booty_" + transIndex;
        for (int j = 0; j < 2; j++)
        {
            Transform item = GetTrans(trans, "item_" + (j));
            // The list index is 2*row+slot, so row 2 slot 1 reads item 5.
            int index = 2 * transIndex + j;
            // A slot with no data is hidden and the loop stops; with 5 items row 2 shows item 4
            // and hides "item_1".
            if (data.Count <= index)
            {
                SetActive(item, false);
                return;
            }

            SetActive(item, true);
            ZlpInfo booty = data[index];
            Transform countLabel = GetTrans(item, "label1");
            Transform applicantLabel = GetTrans(item, "label2");
            Transform ico = GetTrans(item, "ico");
            Transform quality = GetTrans(item, "quality");
            Transform apply = GetTrans(item, "apply");
			Transform apply_label = GetTrans(apply,"label");
			Transform checkout = GetTrans(item, "checkout");

			//领取
			if(GuildSys.Instance.IsSelfAppliedBooty(booty) > 0)
			{
				SetLabel(apply_label, TextData.GetText (EnumText.ET_Guild415));
				SetGray(apply,true,true);
			}
			else
			{
				SetLabel(apply_label, TextData.GetText (EnumText.ET_Guild414));
				SetGray(apply,false,true);
			}
			
            // The "checkout" button is shown only when at least one role has applied.
            SetActive(checkout, booty.reqRole.Count > 0);
            SetLabel(countLabel, booty.num);
            SetLabel(applicantLabel, booty.reqRole.Count );
            int itemId = booty.itemid;
            ResItem itemData = m_ressys.GetEntry<ResItemsList>(itemId) as ResItem;
            LoadIcon(ico, itemData.icon);
            SetQulity(quality, itemData.quality);
            InitToolShowItem(GetTrans(item, "ico"), itemData, false, m_shopScrollView);
        }
    }
	#region 输入处理
	
	//响应点击事件
	protected override void HandleWidgetClick(GameObject gb)
	{
		//************和按键相关**************
		if ( !CheckBtnCanClick( gb, false ) )
		{
			return;
		}
		base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string sName = gb.name;
        OnItemClicked(gb.transform);
	}
	
	
	void OnBootyClicked()
	{
		if(!NullUtil.IsNull(m_onBootyClicked))
		{
			m_onBootyClicked();
		}
	}
	
	void OnShopClicked()
	{
		if(!NullUtil.IsNull(m_onShopClicked))
		{
			m_onShopClicked();
		}
	}

    void OnItemClicked(Transform trans)
    {
		// The clicked button must sit at booty_<row>/item_<slot>/<button>: the grandparent gives
		// the row and the parent gives the slot.
		Transform p = trans.parent.parent;
		if(NullUtil.IsNull(p))
		{
			return;
		}
		if(p.name.Length < 7)return;
		int i = 0;
        // "booty_" is 6 characters, so "booty_3" parses to row 3 and gives a base index of 6.
        if(int.TryParse(p.name.Substring(6), out i))
		{
			int index = i * 2;
			Transform p2 = trans.parent;
			if(NullUtil.IsNull(p2))
			{
				return;
			}
			// "item_" is 5 characters, so "item_1" adds 1; "booty_3/item_1" gives index 7.
			if(p2.name.Length < 6)return;
			if(int.TryParse(p2.name.Substring(5), out i))
			{
				index += i;
				// "checkout" calls the detail callback and "apply" calls the apply callback with
				// the same index; any other name is ignored.
				if(trans.name.Equals("checkout"))
				{
					if(!NullUtil.IsNull(m_onDetailClicked))
					{
						m_onDetailClicked(index);
					}				
				}
				else if(trans.name.Equals("apply"))
				{
					if(!NullUtil.IsNull(m_onApplyClicked))
					{
						m_onApplyClicked(index);
					}
				}				
			}
		}
    }
	#endregion
	
	public void ClearDelegate()
	{
		m_onBootyClicked = null;
		m_onShopClicked = null;
		
		m_onApplyClicked = null;
		m_onDetailClicked = null;
	}
}
