/*
 * Shows the guild-war reward table in two tabs. The prize table is grouped once into AwardShowItem
 * entries keyed by rank and kind, each holding up to three prize rows. Every tab switch re-filters
 * that cache by the selected kind and refreshes a limited scroll view. The scroll view calls
 * SetAwardItemData for each visible row, which fills three reward strips from merged prize lists.
 * m_selectTab is the shared state: the click handler sets it, and CheckType uses it to filter.
 */
using UnityEngine;
using System.Collections; // from mscorlib
using System.Collections.Generic; // from mscorlib

class HandleGuildWarAwardWindow : WindowRoot
{
	private TortaDorLimitScrollView m_awardScr;
	
	/// <summary>
	/// Cell size handed to the scroll view's Init.
	/// </summary>
	private Vector2 m_vecGab = new Vector2(807,126);
		
	private string m_prefabName = "GuildWarAwardItem";
	
	private List<AwardShowItem> m_awardWarList = new List<AwardShowItem>();
	
	private int m_selectTab = 1;
	
	/// <summary>
	/// Built on the first GenerateWarAwardDatas call and kept for the window's lifetime. Only
	/// m_awardWarList is rebuilt per tab.
	/// </summary>
	private Dictionary<ShowItemKey,AwardShowItem> m_awardDic;
	
	/// <summary>
	/// A dictionary key that matches by value. Every table row creates a fresh instance, so without
	/// these overrides each row would get its own entry.
	/// </summary>
	private class ShowItemKey
	{
		public int IDrank;
		public int kind;
		//hash值
		public override int GetHashCode()
		{
			// Rank 3 with kind 2 hashes to 3002. Equal keys always hash equally, which the
			// dictionary requires.
			return IDrank*1000+kind;
		}
		
		//相等
		public bool Equals(ShowItemKey obj)
		{
			// The typed overload is what the object overload delegates to after its null and type
			// checks.
			return (obj.IDrank == IDrank && obj.kind == kind);
		}
		
		//重写相等方法
		public override bool Equals(object obj)
		{
			if (obj == null)
			{//判断空
				return false;
			}
			//转换
			ShowItemKey temp = obj as ShowItemKey;
			if(temp == null)
			{
				return false;
			}
			//调用相等方法
			return Equals(temp);
		}
	}
	
	//显示的数据配置结构
	private class AwardShowItem
	{
		public zenrelin.ResGuildWarPrizet masterAward;
		public zenrelin.ResGuildWarPrizet generalAward;
		public zenrelin.ResGuildWarPrizet memberAward;
		
		/// <summary>
		/// ID and title come only from masterAward, so the row's rank and name depend on the master
		/// row having been filled for that key.
		/// </summary>
		public zenrelin.GuildWarPrizetID ID{
			get{
				return masterAward.ID;
			}
		}
		
		public string title{
			get{
				return masterAward.title;
			}
		}
	}
	
	public override void InitWindow(bool open = true,int state = 0)
	{
		InitCamera(open,true);
		base.InitWindow(open,state);
		if(open){
			InitWindowDetail();
		}
	}
	
	protected override void  CreateWindow ()
	{
		base.CreateWindow ();
		m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
		
	}
	
	private void InitWindowDetail()
	{
		HandleTabClick(m_selectTab);
	}
	
	private void GenerateWarAwardDatas()
	{
		// Grouping runs only once, so table changes after the first call are not picked up by this
		// window.
		if(m_awardDic == null){
		    m_awardDic = new Dictionary<ShowItemKey,AwardShowItem>();
		    //遍历的表的数据 以rank为键的 value放个类 分配奖励
		    var allawardData = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResGuildWarPrizetList>();
		    foreach(KeyValuePair<object,ProtoBuf.IExtensible> item in allawardData)
		    {
			    zenrelin.ResGuildWarPrizet data = (zenrelin.ResGuildWarPrizet)item.Value;
			    //ID
			    zenrelin.GuildWarPrizetID IDdata = (zenrelin.GuildWarPrizetID)item.Key;
			    //筛选条件
			    int valueRank = IDdata.rank;
			    //会长部队长会员
			    int blag = IDdata.type;
			    // Types 1, 3 and 5 go to kind 1 and all other types to kind 2. Rank 2 with type 4
			    // therefore shares an entry with rank 2 with type 6 (kind 2).
			    ShowItemKey akey = new ShowItemKey();
				//部队排行
				if(blag == 1 || blag == 3 || blag == 5)
				{
					akey.IDrank = valueRank;
                    akey.kind = 1;
				}
				else
				{
					akey.IDrank = valueRank;
                    akey.kind = 2;
				}
			    //没有
			    if(!m_awardDic.ContainsKey(akey))
			    {
					m_awardDic.Add(akey,new AwardShowItem());
			    }
			    	
			    AwardShowItem abb = m_awardDic[akey];
			    // Within an entry, types 1 and 2 fill memberAward, 3 and 4 masterAward, and 5 and
			    // 6 generalAward. Any other type adds an empty slot and fills nothing.
			    switch(blag)
				{
					case 1:
					case 2:
						abb.memberAward = data;
						break;
					case 3:
					case 4:
						abb.masterAward = data;
						break;
					case 5:
					case 6:
						//将领
						abb.generalAward = data;
						break;
				}
			}
		}
		//先进行清空
		m_awardWarList.Clear();
		//赋值对应类型的值 
		foreach(KeyValuePair<ShowItemKey,AwardShowItem> item in m_awardDic)
		{
			//键值
			ShowItemKey itemD = item.Key;
			//判断是哪个类型的key
			if(CheckType(itemD))
			{
				// The list follows the dictionary's enumeration order. It is not sorted by rank
				// here.
				m_awardWarList.Add(item.Value);
			}	
		}
	}
	
	//判断类型是属于ABCD的那种
	private bool CheckType(ShowItemKey sKey)
	{
		// Tab 1 shows kind 1 entries and tab 2 shows kind 2 entries.
		if(sKey.kind == m_selectTab)
		{
			return true;
		}
		return false;
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		if(gb == null)
			return;
		
		//根据点击名进行切换
		string name = gb.name;
		//根据父节点判断需不需要截取名字
		if(gb.transform.parent.name.Contains(m_prefabName) && name.StartsWith(m_prefabName))
		{
			//截取点击的数目
			name = name.Substring(m_prefabName.Length,name.Length-m_prefabName.Length);
		}
		
		// When the clicked widget's parent name contains the item prefab name, the prefix is cut
		// off first, so GuildWarAwardItem3 becomes 3. Such names match none of these cases, so
		// only the tabs and the close button act.
		switch (name)
		{
			case "tab1":
				m_selectTab = 1;
				HandleTabClick(1);
			break;
			case "tab2":
				m_selectTab = 2;
				HandleTabClick(2);
			break;
			case "closebtn":
				InitWindow(false);
			break;
		}
	}
	
	/// <summary>
	/// Updates the tab highlight, then rebuilds the filtered list, then resets the scroll view.
	/// This order ensures InitItemCount sees the new count.
	/// </summary>
	private void HandleTabClick(int tab)
	{
		//tab 选择框 (type 1 显示 行会战 1  行会战奖励 ) (type 2 显示 行会战   活动奖励)
		m_selectTab = tab;
		Transform t1 = GetTrans(GetTrans("tab1"),"selected");
		Transform t2 = GetTrans(GetTrans("tab2"),"selected");
		//激活类型
		if(1 == m_selectTab)
		{
			SetActive(t1,true);
			SetActive(t2,false);
		}else{
			SetActive(t1,false);
			SetActive(t2,true);
		}
		//刷新数据
		GenerateWarAwardDatas();
		//刷新UI
		RefershScrollView(true);
	}
	
	//刷新UI
	private void RefershScrollView(bool needResPos = false){
		// The scroll view, its item prefab and the SetAwardItemData callback are set up on the
		// first call only.
		if(null == m_awardScr ){
			m_awardScr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scroll_view_root").gameObject);
			GameObject itemGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem,m_prefabName,RessStorgeType.RST_Never);
			m_awardScr.Init(GetTrans("scroll_view_root"),itemGB,null,null,null,m_vecGab,new Vector2(1,4),LimitScrollViewDirection.SVD_Vertical);
			m_awardScr.SetInitItemCall(SetAwardItemData);
		}
		m_awardScr.InitItemCount(m_awardWarList.Count,needResPos);
	}
	
	/// <summary>
	/// For 1 to 99, collects text-ID offsets from 171045 and joins the texts.
	/// </summary>
	private string GetChineseNum(int num)
	{
		List<int> list = new List<int>(); 
		// 1 to 10 use a single offset of num-1, so 10 gives offset 9.
		if(0<num && num <=10)
		{
			list.Add(num-1);
		}
		else if(num<100)
		{
			// Tens digit, then offset 9, then ones digit. 23 gives offsets 1, 9, 2. For 15 the
			// tens digit 1 is skipped, giving 9 and 4.
			int g = num%10;
			num /= 10;
			
			if(num != 1)
				list.Add(num-1);
			
			list.Add(9);
			
			if(g != 0)
			list.Add(g-1);
		}
		
		string str = "";
		
		for(int i=0;i<list.Count;i++)
		{
			str += TextData.GetText(171045+list[i]);
		}
		
		return str;
	}
	
	//设置数据
	private void SetAwardItemData(Transform trans,int index)
	{
		//根据下标赋值
		int valueRank = m_awardWarList[index].ID.rank;
		//字符串名称
		trans.name = m_prefabName + index;
		
		//判断左侧名称的显示 showType = 1 rank 1,2,3  showType = 2 rank 4
		string rankName = "";
		
		// All four title sprites are hidden first, so a reused row never keeps an earlier title.
		for(int i=1;i<=4;++i)
		{
			string spriteName = "name"+i;
			Transform spriteTrans = GetTrans(trans,spriteName);
			SetActive(spriteTrans,false);
		}
		
		Transform slabelTrans;
		// Ranks 1 to 3 show the sprite chosen by row index with an empty label. Higher ranks show
		// name4 with the entry's title.
		if(valueRank <=3 )
		{   //第几名
			slabelTrans = GetTrans(trans,"name"+(index+1));
			SetActive(slabelTrans,true);
		}else
		{    //随排名段的变化
			slabelTrans = GetTrans(trans,"name4");
			rankName = m_awardWarList[index].title;
			SetActive(slabelTrans,true);
		}
		SetLabel(slabelTrans,rankName);
		// reward1 merges the member and master prizes, reward2 merges member and general, and
		// reward3 shows the member prizes alone.
		string rewardName = "";
		//部队
		SetAwardConfigs(GetTrans(trans,"reward1"),MergeAwardData(m_awardWarList[index].memberAward,m_awardWarList[index].masterAward));
		//会长
		SetAwardConfigs(GetTrans(trans,"reward2"),MergeAwardData(m_awardWarList[index].memberAward,m_awardWarList[index].generalAward));
		//会员
		SetAwardConfigs(GetTrans(trans,"reward3"),m_awardWarList[index].memberAward.award);
	}
	
	/// <summary>
	/// Sums counts per item id across both rows into new PrizeItem objects, so the table rows are
	/// never changed. Main [5x2] plus add [5x3, 7x1] gives 5x5 and 7x1.
	/// </summary>
	private List<zenrelin.PrizeItem>  MergeAwardData(zenrelin.ResGuildWarPrizet mainLs,zenrelin.ResGuildWarPrizet addLs)
	{
		List<zenrelin.PrizeItem> retLs = new List<zenrelin.PrizeItem>();
		Dictionary<int,zenrelin.PrizeItem> mapKeyAward = new Dictionary<int, zenrelin.PrizeItem>();
		for(int i=0;i<mainLs.award.Count;++i)
		{
			zenrelin.PrizeItem prizeItem = mainLs.award[i];
			if(!mapKeyAward.ContainsKey(prizeItem.id))
			{
				zenrelin.PrizeItem tempItem = new zenrelin.PrizeItem();
				tempItem.id = prizeItem.id;
				tempItem.num = prizeItem.num;
				mapKeyAward.Add(prizeItem.id,tempItem);
			}else
			{
				mapKeyAward[prizeItem.id].num += prizeItem.num;
			}
		}
		
		for(int i=0;i<addLs.award.Count;++i)
		{
			zenrelin.PrizeItem prizeItem = addLs.award[i];
			if(!mapKeyAward.ContainsKey(prizeItem.id))
			{
				zenrelin.PrizeItem tempItem = new zenrelin.PrizeItem();
				tempItem.id = prizeItem.id;
				tempItem.num = prizeItem.num;
				mapKeyAward.Add(prizeItem.id,tempItem);
			}else
			{
				mapKeyAward[prizeItem.id].num += prizeItem.num;
			}
		}
		//合并数据
		foreach(zenrelin.PrizeItem item in mapKeyAward.Values)
		{
			retLs.Add(item);
		}
		mapKeyAward.Clear();
		return retLs;
	}
	
	
	//帅奖励列表
	private void SetAwardConfigs(Transform trans,List<zenrelin.PrizeItem> award)
	{
		// One slot per child, named article1, article2 and so on. Prizes beyond the child count
		// are not shown, and unused slots are hidden.
		for(int index = 0;index < trans.childCount;++index)
		{
			int articleNo = index + 1;
			Transform T = GetTrans(trans, "article" + articleNo);
			//有则现实
			if(index < award.Count)
			{
				// Looks up each prize id in the item table to get its quality and icon.
				zenrelin.ResItem item = (zenrelin.ResItem)m_resourceSys.GetEntry<zenrelin.ResItemsList>(award[index].id);
				SetActive(T,true);
				SetQulity(GetTrans(T,"frame_quality"),item.quality);
				SetSprite(GetTrans(T,"icon"),item.icon);
				SetLabel(GetTrans(T,"num"),GetShowNumber(award[index].num));
				CheckGemIsCanShow(T,item,true,GetTrans(T,"icon"));
				InitToolShowItem(T,item,false,null,m_awardScr);
			}
			else
			{
				SetActive(T,false);
			}
		}
	}
}
