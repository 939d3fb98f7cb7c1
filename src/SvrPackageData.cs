/*
 * Caches packInfo records keyed by id and turns them into ResItem or AwardItem objects. Init
 * publishes the instance through the static Instance field, which stays null until then.
 * AddPackInfoToDic fills the cache, where a repeated id replaces the older record, and the getters
 * return null for unknown ids.
 */
using zenrelin;
using System.Collections.Generic;
using tortador;

public class SvrPackageData : ISystem
{
	public static SvrPackageData Instance;
	/// <summary>
	/// 系统初始化
	/// </summary>
	public override void Init()
	{
		Instance = this;
		base.Init();
	}
	public override void Reset()
	{
		base.Reset();
	}
	public ResItem GetResItem(int id)
	{
		if(!m_packInfoDic.ContainsKey(id))
		{
			return null;
		}
		// A new ResItem is built on each call, so editing it leaves the cached packInfo untouched;
		// type, quality and describe stay at their defaults when the ResItemsList entry is
		// missing.
		ResItem item = new ResItem();
		packInfo packinfo = m_packInfoDic[id];
		ResItem model = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(600000);
		item.ID = id;
		item.icon = item.icon1 = packinfo.icon;
		item.name = packinfo.maintitle;
		item.value = packinfo.value;
		item.color = 0;
		if(model!=null)
		{
			item.type = model.type;
			// A timeout of -1 uses the pack's own subtitle; any other value takes the entry's
			// description.
			if(packinfo.timeout == -1)
			{
				item.describe = packinfo.subtitle;
			}else
			{
				item.describe = model.describe;
			}
			item.quality = model.quality;
		}
		return item;
	}
	public AwardItem GetAwardItem(int id)
	{
		if(!m_packInfoDic.ContainsKey(id))
		{
			return null;
		}
		AwardItem awardItem = new AwardItem();
		packInfo packinfo = m_packInfoDic[id];
		awardItem.ID = id;
		awardItem.maintitle = packinfo.maintitle;
		awardItem.subtitle = "";
		awardItem.ico = packinfo.icon;
		awardItem.timelimit = packinfo.timeout;
		for(int i=0;i<packinfo.item.Count;++i)
		{
			awardItem.item.Add(new AwardItemItem(packinfo.item[i].id,packinfo.item[i].num));
		}
		// needitem is set only when the pack has a cost; otherwise it keeps its default.
		if(packinfo.cost!=null)
		{
			awardItem.needitem = new AwardItemItem(packinfo.cost.id,packinfo.cost.num);
		}
		return awardItem;
	}
	public packInfo GetPackInfoFromDic(int id)
	{
		if(m_packInfoDic.ContainsKey(id))
		{
			return m_packInfoDic[id];
		}
		else
		{
			return null;
		}
	}

	public void AddPackInfoToDic(packInfo pack_info)
	{
		if(m_packInfoDic.ContainsKey(pack_info.id))
		{
			m_packInfoDic[pack_info.id] = pack_info;
		}
		else
		{
			m_packInfoDic.Add(pack_info.id,pack_info);
		}
	}

	Dictionary<int, packInfo> m_packInfoDic = new Dictionary<int, packInfo>();

}
