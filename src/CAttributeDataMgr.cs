/*
 * Recomputes a PlayerData's combat stats from each progression source, giving every source its own
 * slot (a CreatureAttributeValueType) for each stat. Each bonus source has a Remove method that
 * zeroes its slot with SetValue, and its Add methods reset that slot before adding contributions
 * with AddAttrValue, so running a source again replaces its old values instead of stacking them.
 * AddSelfAttribute drives this for the local player from live game systems. AddAttackerAttrbute
 * and AddDefenderAttribute build a fresh PlayerData from a server DetailInfo. PrintAttribute logs
 * the running totals after each step when m_logFlag is on outside release builds.
 */
using System.Collections.Generic;
using System.Collections;
using tortador;
using zenrelin;

/// <summary>
/// 属性数据管理（玩家属性计算）
/// </summary>
public class CAttributeDataMgr
{
	/// <summary>
	/// 是否开启日志输出，临时调试属性计算用
	/// </summary>
	public static bool m_logFlag = false;
	
	/// <summary>
	/// 添加卡牌属性（提供卡牌对象列表）
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='cardLs'>
	/// 卡片对象列表
	/// </param>
	private static void AddCardAttribute(PlayerData data, List<CCardSys.CCard> cardLs)
	{
		// Clearing all three card slots (weapon, star-advance and wake-up) first means the loop
		// below starts from zero. Calling this again with a new card list therefore replaces the
		// old card bonuses instead of adding to them, and an empty list leaves all three slots at
		// zero.
		RemoveCardAttrbute(data);
		// Each card contributes seven stats to each of three separate slots, so there are 21
		// AddAttrValue calls per card. With two cards, every slot receives two additions, one per
		// card.
		for(int i = 0; i < cardLs.Count; i++)
		{
			CCardSys.CCard cardObj = cardLs[i];
			// The weapon part of each card goes to CardWeaponAttribute. The two blocks below
			// repeat the same seven stats for m_starAdvanceValue and m_wakeUpValue into their own
			// slots, so a new stat has to be added in all three blocks and in RemoveCardAttrbute.
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardWeaponAttribute, cardObj.m_maxHP.m_weaponValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardWeaponAttribute, cardObj.m_attack.m_weaponValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardWeaponAttribute, cardObj.m_defense.m_weaponValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardWeaponAttribute, cardObj.m_magicDefense.m_weaponValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardWeaponAttribute, cardObj.m_hit.m_weaponValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardWeaponAttribute, cardObj.m_dodge.m_weaponValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardWeaponAttribute, cardObj.m_crit.m_weaponValue, AttrChangeType.None);
			
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardAdvanceAttribute, cardObj.m_maxHP.m_starAdvanceValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardAdvanceAttribute, cardObj.m_attack.m_starAdvanceValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardAdvanceAttribute, cardObj.m_defense.m_starAdvanceValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardAdvanceAttribute, cardObj.m_magicDefense.m_starAdvanceValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardAdvanceAttribute, cardObj.m_hit.m_starAdvanceValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardAdvanceAttribute, cardObj.m_dodge.m_starAdvanceValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardAdvanceAttribute, cardObj.m_crit.m_starAdvanceValue, AttrChangeType.None);
			
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardWakeUpAttribute, cardObj.m_maxHP.m_wakeUpValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardWakeUpAttribute, cardObj.m_attack.m_wakeUpValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardWakeUpAttribute, cardObj.m_defense.m_wakeUpValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardWakeUpAttribute, cardObj.m_magicDefense.m_wakeUpValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardWakeUpAttribute, cardObj.m_hit.m_wakeUpValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardWakeUpAttribute, cardObj.m_dodge.m_wakeUpValue, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardWakeUpAttribute, cardObj.m_crit.m_wakeUpValue, AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// 添加卡牌属性（提供卡牌数据列表及等级）
	/// </summary>
	/// <param name='data'>
	/// 数据
	/// </param>
	/// <param name='cardLs'>
	/// 卡片数据列表
	/// </param>
	/// <param name='level'>
	/// 等级
	/// </param>
	private static void AddCardAttribute(PlayerData data, List<CardInfo_one> cardLs, int level)
	{
		// Server card records are turned into CCard objects so that combat value and star level
		// are available for ordering. The fifth constructor argument is fixed to true for every
		// card built here.
		List<CCardSys.CCard> og_cardmlist = new List<CCardSys.CCard>();
		for(int i = 0; i < cardLs.Count; i++)
		{
			og_cardmlist.Add(new CCardSys.CCard(cardLs[i].id, cardLs[i].adv_level, cardLs[i].star_level, cardLs[i].equips, true, cardLs[i].jiang_type, cardLs[i].jiang_adv));
		}
		
		// Orders cards strongest first: higher m_combatValue first, ties broken by higher
		// m_starLevel, then by lower m_id. Example: A (combat 500, star 3, id 7), B (500, star 5,
		// id 2) and C (600, star 1, id 9) sort as C, B, A. B beats A on star level because their
		// combat values tie.
		og_cardmlist.Sort((CCardSys.CCard card1, CCardSys.CCard card2)=>{
			if(card1.m_combatValue == card2.m_combatValue)
			{
				if(card1.m_starLevel == card2.m_starLevel)
				{
					return card1.m_id - card2.m_id;
				}
				else
				{
					return -(card1.m_starLevel - card2.m_starLevel);
				}
			}
			else
			{
				return -(card1.m_combatValue - card2.m_combatValue);
			}	
		});
		//添加将魂等级
		int maxcount = 0;
		// The number of cards that count is chosen from the highest unlocked tier downward, and
		// the first passing check wins. With hypothetical unlock levels 20, 40 and 60 for tiers
		// one to three, a level of 45 fails the 60 check, passes 40 and yields 2. A level below
		// the tier-one threshold keeps maxcount at 0.
		if(level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang3))
		{
			maxcount = 3;
		}else if(level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang2))
		{
			maxcount = 2;
		}else if(level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Fujiang1System))
		{
			maxcount = 1;
		}
		// Only the strongest maxcount cards from the sorted list are kept. When the list is no
		// longer than the cap it is used unchanged. With maxcount 0 the range is empty, so the
		// call below only clears the card slots.
		if(og_cardmlist.Count > maxcount)
		{
			og_cardmlist = og_cardmlist.GetRange(0,maxcount);
		}
		// Hands the trimmed list to the CCard overload, which does the reset and the per-card
		// additions.
		AddCardAttribute(data, og_cardmlist);
	}
	
	/// <summary>
	/// 移除卡牌属性
	/// </summary>
	/// <param name='data'>
	/// 数据
	/// </param>
	private static void RemoveCardAttrbute(PlayerData data)
	{
		// MaxHP is reset with the double zero constant and the other stats with the float zero
		// constant. Every Remove method in this class follows this split, and the Add methods rely
		// on the slot starting from zero.
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardWeaponAttribute, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardWeaponAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardWeaponAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardWeaponAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardWeaponAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardWeaponAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardWeaponAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardAdvanceAttribute, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardAdvanceAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardAdvanceAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardAdvanceAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardAdvanceAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardAdvanceAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardAdvanceAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardWakeUpAttribute, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardWakeUpAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardWakeUpAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardWakeUpAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardWakeUpAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardWakeUpAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardWakeUpAttribute, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	

	/// <summary>
	/// 添加武器属性（属详情对象）
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='info'>
	/// 详情数据对象 
	/// </param>
	private static void AddWeaponAttribute(PlayerData data, DetailInfo info)
	{
		// Builds the position-keyed shape that the dictionary overload reads: one single-item list
		// for each equipment position.
		TortaDorDictionary<int, TortaDorList<EquipData>> equipDatas = new TortaDorDictionary<int, TortaDorList<EquipData>>();
		// Positions 1 through 10 are cast to EquipPos. Position 0 is never added here, and the
		// dictionary overload skips key 0 in any case.
		for(int i = 1; i <= 10; i++)
		{
			TortaDorList<EquipData> l = new TortaDorList<EquipData>();
			// Whatever the lookup returns for a position is stored as is. Availability is checked
			// later by the dictionary overload, not here.
			EquipData equipData = EquipSys.GetEquipFromDetailInfo((EquipPos)i, info, true);
			l.Add(equipData);
			equipDatas.Add(i, l);
		}
		// The dictionary overload does the reset, the per-item sums and the suit bonus.
		AddWeaponAttribute(data, equipDatas);
	}

	/// <summary>
	/// 添加武器属性（提供装备列表）
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='equipDatas'>
	/// 装备数据列表
	/// </param>
	private static void AddWeaponAttribute(PlayerData data, TortaDorDictionary<int, TortaDorList<EquipData>> equipDatas)
	{
		// The WeaponValue slot is zeroed before the null check. A null dictionary therefore leaves
		// equipment contributing nothing, including no suit bonus.
		RemoveWeaponAttribute(data);
		if(equipDatas == null)
		{
			return;
		}
		
		// Iterates by index, fetches each key with GetKey, and then reads the list stored under
		// that key.
		for(int i = 0; i < equipDatas.Count; ++i)
		{
			int key = equipDatas.GetKey(i);
			TortaDorList<EquipData> equipList = equipDatas[key];
			// Only the first EquipData of each list is used. Key 0, null lists and empty lists are
			// skipped.
			if(key != 0 && equipList != null && equipList.Count > 0)
			{
				EquipData equipData = equipList[0];
				// An item that fails CheckEquipAvailable adds nothing itself, but it is still in
				// the dictionary that the suit lookup below receives.
				if(EquipSys.CheckEquipAvailable(equipData))
				{
					// CalcAttr runs before m_totalAttr is read so the totals match the item's
					// current state. Without it, the item's previously computed totals would be
					// read.
					equipData.CalcAttr();
					data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.WeaponValue, equipData.m_totalAttr.hp, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.WeaponValue, equipData.m_totalAttr.attack, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.WeaponValue, equipData.m_totalAttr.defense, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.WeaponValue, equipData.m_totalAttr.magicDefense, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.WeaponValue, equipData.m_totalAttr.hit, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.WeaponValue, equipData.m_totalAttr.dodge, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.WeaponValue, equipData.m_totalAttr.crit, AttrChangeType.None);
				}
			}
		}
		// The suit bonus is looked up once for the whole dictionary, after the per-item loop.
		ResEquipSuitBuff buff = EquipSys.Instance.GetEquipSuitBuffItem(equipDatas);
		// A suit entry with a null ID means no suit applies. When one does apply, only its maxHP
		// and attack are added, into the same WeaponValue slot as the item stats.
		if(buff.ID != null)
		{
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.WeaponValue, buff.maxHP, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.WeaponValue, buff.attack, AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// 移除武器属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	private static void RemoveWeaponAttribute(PlayerData data)
	{
		// Zeroes the slot that both the per-item stats and the suit bonus write to.
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.WeaponValue, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.WeaponValue, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.WeaponValue, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.WeaponValue, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.WeaponValue, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.WeaponValue, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.WeaponValue, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// Scans the list in order and returns the level of the first entry whose set matches. If no
	/// entry matches, or the list is empty, the result is 0.
	/// </summary>
	private static int GetSetLevel(List<WeaponSet> sets, int set)
	{
		for(int i = 0; i < sets.Count; i++)
		{
			if(sets[i].set == set)
			{
				return sets[i].level;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// 添加饰品属性（属详情对象）
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='info'>
	/// 详情数据对象 
	/// </param>
	private static void AddEquipAttribute(PlayerData data, DetailInfo info)
	{
		// Builds accessory Weapon objects from the server's shipin records and passes them to the
		// List<Weapon> overload, which writes the Equip slot.
		ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
		List<Weapon> l = new List<Weapon>();
		for(int i = 0; i < info.shipin.Count; i++)
		{
			// A record is skipped before any instance is created if its id has no ResWeaponList
			// entry under a WeaponId built from that id and 0.
			if(resourceSys.GetEntry<ResWeaponList>(new WeaponId(info.shipin[i].id, 0)) == null)
			{
				continue;
			}
			// The record's level is passed into the instance. A null result from CreateInstance is
			// also skipped, so the list holds only weapons that were created.
			Weapon wp = Weapon.CreateInstance(info.shipin[i].id, info.shipin[i].lev);
			if(wp != null)
			{
				l.Add(wp);
			}
		}
		// This overload is named AddWeaponAttribute but takes a List<Weapon>, and it writes to the
		// Equip slot, not WeaponValue. Callers depend on overload resolution by argument type to
		// pick the slot.
		AddWeaponAttribute(data, l);
	}
	
	/// <summary>
	/// 添加饰品属性（提供饰品列表）
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='equipLs'>
	/// 饰品数据列表
	/// </param>
	private static void AddWeaponAttribute(PlayerData data, List<Weapon> equipLs)
	{
		// Resets the Equip slot first, so an empty list leaves the accessory bonus at zero.
		RemoveEquipAttr(data);
		for(int i = 0; i < equipLs.Count; i++)
		{
			// Stats are read directly from each Weapon. Every item in the list counts, and there
			// is no availability check.
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Equip, equipLs[i].hp, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Equip, equipLs[i].attack, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Equip, equipLs[i].defense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Equip, equipLs[i].magicDefense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Equip, equipLs[i].hit, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Equip, equipLs[i].dodge, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Equip, equipLs[i].crit, AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// 添加饰品属性（提供装备列表）
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='equipLs'>
	/// 装备数据列表
	/// </param>
	private static void AddEquipAttribute(PlayerData data, List<EquipData> equipLs)
	{
		// Shares the Equip slot with the List<Weapon> overload. Both reset the slot first, so
		// whichever runs later replaces the other's values.
		RemoveEquipAttr(data);
		for(int i = 0; i < equipLs.Count; i++)
		{
			// Uses m_totalAttr as it stands, without calling CalcAttr, so each EquipData must
			// already hold computed totals.
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Equip, equipLs[i].m_totalAttr.hp, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Equip, equipLs[i].m_totalAttr.attack, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Equip, equipLs[i].m_totalAttr.defense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Equip, equipLs[i].m_totalAttr.magicDefense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Equip, equipLs[i].m_totalAttr.hit, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Equip, equipLs[i].m_totalAttr.dodge, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Equip, equipLs[i].m_totalAttr.crit, AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// 移除饰品属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	private static void RemoveEquipAttr(PlayerData data = null)
	{
		// With no argument the local player's data is reset. The same fallback appears in several
		// other Remove methods here.
		if (data == null)
		{
			data = CPlayer.GetSelf();
		}
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Equip, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Equip, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Equip, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Equip, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Equip, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Equip, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Equip, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}
	
	/// <summary>
	/// 添加时装属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='avatarIDLs'>
	/// 时装IDLs列表
	/// </param>
	public static void AddAvatarAttr(PlayerData data, List<int> avatarIDLs, int avatarHoleLevel = 1)
	{
		// The avatar slot is cleared before the unlock check. A player below the Clothes unlock
		// level therefore ends with a zero avatar bonus.
		RemoveAvatarAttr(data);
		if(data.m_level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
		{
			return;
		}
		
		// The base avatar id comes from the constants table, and its entry is looked up once. Its
		// stats are later scaled by the coefficient computed below.
		int areaAvatarID = (int)ConstantsData.GetValue(801000);
		object resAvatarData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(areaAvatarID);

		// The upgrade row is chosen by avatarHoleLevel, which defaults to 1 when the caller omits
		// it.
		ResAvatarUpgradeItem avatarUpgradeItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarUpgradeList>(avatarHoleLevel) as ResAvatarUpgradeItem;
		// Starts at 0, so if the upgrade row is missing the base avatar adds zero to every stat.
		float avatarHoleCof = 0;
		if(avatarUpgradeItem != null)
		{
			// The coefficient is the row's quality divided by the Float1000 constant. If that
			// constant holds 1000 and quality is 250, the coefficient is 0.25, and a base avatar
			// hp of 4000 adds 1000 to MaxHP.
			avatarHoleCof = avatarUpgradeItem.quality / ConstantNumValue.Float1000.m_value;
		}
		
		if(resAvatarData != null && data.m_level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
		{
			ResAvatar avatar = (ResAvatar)resAvatarData;
			// Only the base avatar's stats are scaled. The activated avatars below add their full
			// table values.
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Avatar, avatar.hp * avatarHoleCof, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Avatar, avatar.attack * avatarHoleCof, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Avatar, avatar.defense * avatarHoleCof, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Avatar, avatar.magicDefense * avatarHoleCof, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Avatar, avatar.hit * avatarHoleCof, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Avatar, avatar.dodge * avatarHoleCof, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Avatar, avatar.crit * avatarHoleCof, AttrChangeType.None);
		}
		
		// A null list adds nothing beyond the scaled base avatar.
		if(avatarIDLs != null)
		{
			for(int i = 0; i < avatarIDLs.Count; i++)
			{
				// The same local variable is reused for each lookup. Ids with no ResAvatarList
				// entry are skipped, and an id listed twice is added twice.
				resAvatarData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarIDLs[i]);
				if(resAvatarData != null)
				{
					ResAvatar avatar = (ResAvatar)resAvatarData;
					data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Avatar, avatar.hp, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Avatar, avatar.attack, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Avatar, avatar.defense, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Avatar, avatar.magicDefense, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Avatar, avatar.hit, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Avatar, avatar.dodge, AttrChangeType.None);
					data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Avatar, avatar.crit, AttrChangeType.None);
				}
			}
		}
	}
	
	/// <summary>
	/// 移除时装属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	private static void RemoveAvatarAttr(PlayerData data)
	{
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Avatar, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Avatar, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Avatar, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Avatar, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Avatar, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Avatar, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Avatar, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}
	
	/// <summary>
	/// 添加翅膀属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='wingID'>
	/// 翅膀ID
	/// </param> 
	private static void AddWingAttr(PlayerData data, ResWingID wingID)
	{
		// Cleared first, so a missing wing row or a level below the Wing unlock leaves the slot at
		// zero.
		RemoveWingAttr(data);
		// The row is looked up by the wing id's level and quality fields. The server-record
		// callers build that id from a wing's lev and adv values.
		object resWingData = CClothesSys.Instance.GetWingItemByIDAndAdv(wingID.level, wingID.quality);
		if(resWingData != null && data.m_level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
		{
			ResWingItem wingItem = (ResWingItem)resWingData;
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Wing, wingItem.hp, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Wing, wingItem.attack, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Wing, wingItem.defense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Wing, wingItem.magicDefense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Wing, wingItem.hit, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Wing, wingItem.dodge, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Wing, wingItem.crit, AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// 移除翅膀属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	private static void RemoveWingAttr(PlayerData data)
	{
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Wing, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Wing, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Wing, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Wing, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Wing, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Wing, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Wing, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}
	
	/// <summary>
	/// 添加星座属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='info'>
	/// 星座数据
	/// </param>
	private static void AddConstellationAttribute(PlayerData data, ArtifactInfo info)
	{
		// Collects one Constellation for each earlier id plus the current one before the slot is
		// touched.
		List<Constellation> cs = new List<Constellation>();
		Constellation con = null;
		// Every id below info.id is built at a fixed level of 100. For info.id 3 and info.lev 20,
		// the list holds ids 1 and 2 at level 100, then id 3 at level 20. For info.id 1 or lower
		// this loop adds nothing.
		for(int i = 1; i < info.id; i++)
		{
			con = Constellation.CreateInstance(i, 100);
			if(con != null)
			{
				cs.Add(con);
			}
		}
		// Only the current id uses the level sent by the server. A null instance for any id is
		// left out of the sum.
		con = Constellation.CreateInstance(info.id, info.lev);
		if(con != null)
		{
			cs.Add(con);
		}
		// The reset comes after the list is built and before any addition, so the summed values
		// replace the previous constellation bonus.
		RemoveConstellationAttribute(data);
		for(int i = 0; i < cs.Count; i++)
		{
			Constellation obj = cs[i];
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Constellation, obj.maxHP, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Constellation, obj.attack, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Constellation, obj.defense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Constellation, obj.magicDefense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Constellation, obj.hit, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Constellation, obj.dodge, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Constellation, obj.crit, AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// 添加自身星座
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	private static void AddSelfConstellationAttribute(PlayerData data)
	{
		// For the local player the totals are read directly from ConstellationSys instead of being
		// rebuilt id by id as in the ArtifactInfo overload.
		ConstellationSys constellationSys = ConstellationSys.Instance;
		RemoveConstellationAttribute(data);
		data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Constellation, constellationSys.hp, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Constellation, constellationSys.attack, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Constellation, constellationSys.defense, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Constellation, constellationSys.magicDefense, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Constellation, constellationSys.hit, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Constellation, constellationSys.dodge, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Constellation, constellationSys.crit, AttrChangeType.None);
	}
	
	/// <summary>
	/// 移除星座属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	private static void RemoveConstellationAttribute(PlayerData data)
	{
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.Constellation, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.Constellation, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.Constellation, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.Constellation, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.Constellation, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.Constellation, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.Constellation, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// 添加自身卡缘属性
	/// </summary>
	/// <param name="data"></param>
	/// <param name="detailInfo"></param>
	private static void AddCardBroAttr(PlayerData data, DetailInfo detailInfo)
	{
		// Cleared before the null checks, so a record without fetter data yields no bond bonus.
		RemoveCardBroAttr(data);
		if(detailInfo == null || detailInfo.fetterInfo == null)
		{
			return;
		}
		// A null fetters list is handled by the loop condition, which checks it on every pass.
		List<FetterInfo> fetterL = detailInfo.fetterInfo.fetters;
		for(int i = 0; fetterL != null && i < fetterL.Count; ++i)
		{
			FetterInfo fetterInfo = fetterL[i];
			// Each fetter is applied with its own id and star level. All of them add into the
			// single CardBroAdd slot, each to the one stat its relationship names.
			AddSingleCardBro(data, fetterInfo.id, fetterInfo.star);
		}
	}
	
	/// <summary>
	/// For the local player, walks every relationship held by the card system and applies only
	/// those whose m_curStarLevelIsActived equals 1, using each one's current star level.
	/// </summary>
	private static void AddSelfCardBroAttr(PlayerData data)
	{
		RemoveCardBroAttr(data);
		foreach(KeyValuePair<int, CCardSys.CCardRelationshipItem> item in CCardSys.Instance.m_CardRelationshipList)
		{
			if(item.Value.m_curStarLevelIsActived == 1)
			{
				AddSingleCardBro(data, item.Key, item.Value.m_starLevel);
			}
		}
	}
	
	/// <summary>
	/// Adds one bond's bonus to a single stat, chosen by the relationship's m_propertyId, with the
	/// amount taken from its per-star ratio list.
	/// </summary>
	private static void AddSingleCardBro(PlayerData data, int id, int starLv)
	{
		CCardSys.CCardRelationshipItem cardBroAttr = CCardSys.Instance.getRelationInfo(id);
		// Star level n reads ratio n-1, so the list must hold at least n entries. Star 3 with five
		// ratios reads index 2. Star 6 with five ratios returns without adding. An unknown
		// relationship id also returns.
		if (cardBroAttr == null || cardBroAttr.m_levelRatioList.Count <= starLv - 1)
		{
			return;
		}
		// The table ratio is multiplied by Constants.VALUE_RATIO, and that product is the amount
		// added.
		float curValue = cardBroAttr.m_levelRatioList[starLv - 1] * Constants.VALUE_RATIO;
		// Property ids 0 to 6 map in order to MaxHP, attack, defense, magic defense, hit, dodge
		// and crit. Any other id adds nothing.
		switch(cardBroAttr.m_propertyId)
		{
		case 0:
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardBroAdd, curValue, AttrChangeType.None);
			break;
		case 1:
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardBroAdd, curValue, AttrChangeType.None);
			break;
		case 2:
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardBroAdd, curValue, AttrChangeType.None);
			break;
		case 3:
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardBroAdd, curValue, AttrChangeType.None);
			break;
		case 4:
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardBroAdd, curValue, AttrChangeType.None);
			break;
		case 5:
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardBroAdd, curValue, AttrChangeType.None);
			break;
		case 6:
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardBroAdd, curValue, AttrChangeType.None);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Besides the seven CardBroAdd stats, this also zeroes MaxAnger in the GemAdd slot.
	/// </summary>
	private static void RemoveCardBroAttr(PlayerData data)
	{
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.CardBroAdd, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.CardBroAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.CardBroAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.CardBroAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.CardBroAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.CardBroAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.CardBroAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MaxAnger, CreatureAttributeValueType.GemAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// Skips the bonus when the record has no phalanx data or the player's level is below the
	/// Phalanx unlock level.
	/// </summary>
	private static void AddPhalanxAttr(PlayerData data, DetailInfo detailInfo)
	{
		if(detailInfo.phalanxData == null || OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Phalanx) > data.m_level)
		{
			return;
		}
		// A new AttributeSet is filled by CaculatePhalanxAttr from the record and then applied
		// through the AttributeSet overload.
		AttributeSet attr = new AttributeSet();
		EzRandomRobot.CaculatePhalanxAttr(detailInfo, attr);
		AddPhalanxAttr(data, attr);
	}
	
	/// <summary>
	/// Used for the local player. A freshly constructed PhalanxAttribute supplies the values, so
	/// whatever its constructor computes is what gets added.
	/// </summary>
	private static void AddPhalanxAttr(PlayerData data)
	{
		PhalanxAttribute attr = new PhalanxAttribute();
		AddPhalanxAttr(data, attr);
	}
	
	/// <summary>
	/// Follows the same reset-then-add steps as the AttributeSet overload. Both write the
	/// PhalanxAdd slot and read the same seven fields.
	/// </summary>
	private static void AddPhalanxAttr(PlayerData data, PhalanxAttribute attr)
	{
		RemovePhalanxAddAttr(data);
		data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PhalanxAdd, attr.hp, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PhalanxAdd, attr.attack, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.PhalanxAdd, attr.defense, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.PhalanxAdd, attr.magicDefense, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.PhalanxAdd, attr.hit, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.PhalanxAdd, attr.dodge, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PhalanxAdd, attr.crit, AttrChangeType.None);
	}
	
	private static void AddPhalanxAttr(PlayerData data, AttributeSet attr)
	{
		RemovePhalanxAddAttr(data);
		data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PhalanxAdd, attr.hp, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PhalanxAdd, attr.attack, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.PhalanxAdd, attr.defense, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.PhalanxAdd, attr.magicDefense, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.PhalanxAdd, attr.hit, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.PhalanxAdd, attr.dodge, AttrChangeType.None);
		data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PhalanxAdd, attr.crit, AttrChangeType.None);
	}
	
	/// <summary>
	/// Falls back to the local player when called without data.
	/// </summary>
	private static void RemovePhalanxAddAttr(PlayerData data)
	{
		if (data == null)
		{
			data = CPlayer.GetSelf();
		}
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PhalanxAdd, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PhalanxAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.PhalanxAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.PhalanxAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.PhalanxAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.PhalanxAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PhalanxAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// 移除BUFF属性
	/// </summary>
	/// <param name="data"></param>
	/// <param name="isCountryBorder"></param>
	public static void RemoveBuff(PlayerData data, bool isCountryBorder = false)
	{
		// Clears the BuffEffect slot for the core stats and also for buff-only attributes such as
		// damage modifiers, hit, crit and dodge rates, move speed, shield, blood return and
		// tenacity.
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BuffAttackedDamageAdd, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BuffDamageAdd, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PaBodyDamage, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BuffAddHitRate, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.CardBuffDamage, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.CritRate, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.DodgeRate, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MoveSpeed, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.ShieldValue, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BloodReturnCoef, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BuffTenacity, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		// In the country border, the attack-speed and move-speed buff values are kept. Everywhere
		// else they are zeroed along with the rest.
		if(!isCountryBorder)
		{
			data.SetValue(CreatureAttributeType.AttackSpeedAdd, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
			data.SetValue(CreatureAttributeType.MoveSpeedAdd, CreatureAttributeValueType.BuffEffect, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		}
	}

	/// <summary>
	/// 移除临时缩放
	/// </summary>
	/// <param name="data"></param>
	public static void RemoveTempScale(PlayerData data)
	{
		// Zeroes the TempTotalScale slot for the seven core stats only.
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TempTotalScale, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.TempTotalScale, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.TempTotalScale, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.TempTotalScale, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.TempTotalScale, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.TempTotalScale, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.TempTotalScale, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// 添加宠物属性
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	/// <param name='petAddAttribute'>
	/// 宠物属性表
	/// </param>
	private static void AddPetAddAttr(PlayerData data, Hashtable petAddAttribute)
	{
		// The switch check runs before the reset. With the pet switch off, the PetAdd slot is left
		// untouched rather than cleared.
		if(!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Pet))
		{
			return;
		}
		RemovePetAddAttr(data);
		if(petAddAttribute != null)
		{
			// Each value is unboxed from object to double, so all seven keys must be present and
			// must hold boxed doubles. A missing key gives null, and the cast then throws.
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PetAdd, (double)petAddAttribute["maxHP"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PetAdd, (double)petAddAttribute["attack"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.PetAdd, (double)petAddAttribute["defense"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.PetAdd, (double)petAddAttribute["magicDefense"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.PetAdd, (double)petAddAttribute["hit"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.PetAdd, (double)petAddAttribute["dodge"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PetAdd, (double)petAddAttribute["crit"], AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// The dictionary indexer throws for a missing key, so all seven stat names must be present.
	/// This overload has no pet switch check.
	/// </summary>
	private static void AddPetAddAttr(PlayerData data, Dictionary<string,float> petAddAttribute)
	{
		RemovePetAddAttr(data);
		if(petAddAttribute != null)
		{
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PetAdd, (float)petAddAttribute["maxHP"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PetAdd, (float)petAddAttribute["attack"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.PetAdd, (float)petAddAttribute["defense"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.PetAdd, (float)petAddAttribute["magicDefense"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.PetAdd, (float)petAddAttribute["hit"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.PetAdd, (float)petAddAttribute["dodge"], AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PetAdd, (float)petAddAttribute["crit"], AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// Builds a table with all seven stats at 0 and applies it, so for a server record the PetAdd
	/// slot ends at zero for every stat.
	/// </summary>
	private static void AddPetAddAttr(PlayerData data, tortador.DetailInfo detailInfo)
	{
		RemovePetAddAttr(data);
		Dictionary<string, float> cardOut = new Dictionary<string,float>();
		cardOut.Add("attack",0);
		cardOut.Add("maxHP",0);
		cardOut.Add("defense",0);
		cardOut.Add("magicDefense",0);
		cardOut.Add("hit",0);
		cardOut.Add("dodge",0);
		cardOut.Add("crit",0);
		ResourceSys ResSys=GameRoot.GetGameSystem<ResourceSys>();
		AddPetAddAttr(data, cardOut);
	}
	
	/// <summary>
	/// Also falls back to the local player when data is null.
	/// </summary>
	private static void RemovePetAddAttr(PlayerData data)
	{
		if (data == null)
		{
			data = CPlayer.GetSelf();
		}
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PetAdd, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PetAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.PetAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.PetAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.PetAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.PetAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PetAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// Applies a summed AttrData to the FuWenAdd slot. A null AttrData leaves the slot at zero.
	/// </summary>
	private static void AddFuWenAddAttr(PlayerData data, AttrData attrData)
	{
		RemoveFuWenAddAttr(data);
		if(attrData != null)
		{
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.FuWenAdd, attrData.m_maxHP, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.FuWenAdd, attrData.m_attack, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.FuWenAdd, attrData.m_defense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.FuWenAdd, attrData.m_magicDefense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.FuWenAdd, attrData.m_hit, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.FuWenAdd, attrData.m_dodge, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.FuWenAdd, attrData.m_crit, AttrChangeType.None);
		}
	}
	
	private static void AddFuWenAddAttr(PlayerData data, DetailInfo detailInfo)
	{
		//类型定义依照服务器数据
		RemoveFuWenAddAttr(data);
		// Rebuilds from the server record a hole map keyed by equipment position and then hole
		// index, in the shape the rune system's helpers take.
		Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> _DictholeMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();
		//初始化所有身上装备的孔位
		
		List<int> _fuWenEquipPos = new List<int>();
		
		Dictionary<int, EquipData> itemDataDict = new Dictionary<int, EquipData>();
		
		// Every position's holes are initialized before any rune is inserted, so positions without
		// runes still appear as keys in the loop below.
		CFuWenSys.InitHoleMap(_DictholeMap);
		for(int i = 0; i < detailInfo.fuwenInfo.Count; i ++)
		{
			tortador.fuwenPosInfo info = detailInfo.fuwenInfo[i];
			// Each rune record is placed into its position and hole together with its id, level,
			// exp and case id.
			CFuWenSys.AddItemToHoleMap(_DictholeMap, info.pos, info.index, info.fuwen_id, info.level, info.exp, info.case_id);
			
			if(! _fuWenEquipPos.Contains(info.pos))
			{
				_fuWenEquipPos.Add(info.pos);
			}
		}
		
		// Equipment is collected by position because each position's rune total is computed
		// together with the item worn there.
		List<Equip> equips = detailInfo.new_equips;
		for(int i = 0; i < equips.Count; i ++)
		{
			EquipData item = new EquipData(equips[i].equip_id,0, equips[i].strength_level, equips[i].promotion_lev, equips[i].promotion_radio);
			// When two equipment records share a position, only the first one is kept.
			if(! itemDataDict.ContainsKey(equips[i].pos))
			{
				itemDataDict.Add(equips[i].pos, item);
			}
		}
		
		AttrData _allAttr = new AttrData();
		// A position in the hole map that has no matching equipment contributes nothing.
		foreach(EquipPos pos in _DictholeMap.Keys)
		{
			if(itemDataDict.ContainsKey((int)pos))
			{
				// The per-position total comes from the rune system, and AttrData's + operator
				// adds it to the running total.
				AttrData _singleAttr = CFuWenSys.GetTotalAttrByOneEquipPos(pos, itemDataDict[(int)pos], _DictholeMap);
				_allAttr += _singleAttr;
			}
		}
		
		// A nonzero id from CheckDragBuffID adds one extra rune buff. A result of 0 means there is
		// none.
		int _fuWenBroId = CFuWenSys.CheckDragBuffID(_DictholeMap);
		if(_fuWenBroId != 0)
		{
			ResFuWenNumBuff resFuWenBroNumInfo = CFuWenSys.GetResFuWenNumBuff(_fuWenBroId);
			// If the buff row is missing, the extra bonus is skipped, but the per-position totals
			// still apply.
			if(resFuWenBroNumInfo != null)
			{
				AttrData _singleAttr = CFuWenSys.ResFuWenNumBufTransferAttrData(resFuWenBroNumInfo);
				_allAttr += _singleAttr;
			}
		}
		// Passes the sum to the AttrData overload, which resets the slot again before adding.
		AddFuWenAddAttr(data, _allAttr);
	}
	
	/// <summary>
	/// Like the bond reset, this also clears MaxAnger in the GemAdd slot.
	/// </summary>
	private static void RemoveFuWenAddAttr(PlayerData data)
	{
		if (data == null)
		{
			data = CPlayer.GetSelf();
		}
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.FuWenAdd, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.FuWenAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.FuWenAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.FuWenAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.FuWenAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.FuWenAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.FuWenAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MaxAnger, CreatureAttributeValueType.GemAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// Public entry that applies a precomputed title total. The local-player path calls it with the
	/// title system's total.
	/// </summary>
	public static void AddTitleAddAttr(PlayerData data, AttrData attrData)
	{
		RemoveTitleAddAttr(data);
		if(attrData != null)
		{
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TitleAdd, attrData.m_maxHP, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.TitleAdd, attrData.m_attack, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.TitleAdd, attrData.m_defense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.TitleAdd, attrData.m_magicDefense, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Hit, CreatureAttributeValueType.TitleAdd, attrData.m_hit, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.TitleAdd, attrData.m_dodge, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.TitleAdd, attrData.m_crit, AttrChangeType.None);
		}
	}
	
	private static void AddTitleAddAttr(PlayerData data, DetailInfo detailInfo)
	{
		//类型定义依照服务器数据
		RemoveTitleAddAttr(data);
		// Sums the stats of every active title in the server record into one AttrData.
		SCTitleInfoRsp titleInfo = detailInfo.titleInfo;
		AttrData _singleAttr = new AttrData();
		if(titleInfo != null)
		{
			for(int i = 0; i < titleInfo.actived.Count; i++)
			{
				// Titles whose id has no ResChengHao row are skipped.
				ResChengHao resCH = CPlayerTitleSys.GetResChengHaoByID(titleInfo.actived[i].id);
				if(resCH != null)
				{
					_singleAttr += CPlayerTitleSys.ResChengHaoTransferAttrData(resCH);
				}
			}
		}
		// When the record has no title info, the AttrData passed on is the one freshly constructed
		// above.
		AddTitleAddAttr(data, _singleAttr);
	}
	
	/// <summary>
	/// Falls back to the local player when data is null.
	/// </summary>
	private static void RemoveTitleAddAttr(PlayerData data)
	{
		if (data == null)
		{
			data = CPlayer.GetSelf();
		}
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TitleAdd, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.TitleAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.TitleAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.TitleAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.TitleAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.TitleAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.TitleAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MaxAnger, CreatureAttributeValueType.GemAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}

	/// <summary>
	/// 爵位增加的属性
	/// </summary>
	/// <param name="data"></param>
	private static void AddPeerageAddAttr(PlayerData data)
	{
		// Cleared first. With no country info the method returns, and the slot stays at zero.
		RemovePeerageAddAttr(data);
		if(CCountrySys.Instance.m_countryInfo == null){return;}
			
		// The rank comes from CCountrySys.Instance, the local country state, not from data. Only
		// MaxHP, attack and crit are added, although the reset clears eight attributes.
		ResPeerage itemData = ResourceSys.Instance.GetEntry<ResPeerageList>(CCountrySys.Instance.Peerage) as ResPeerage;
		if(itemData != null)
		{
			data.AddAttrValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PeerageAdd, itemData.maxHP, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PeerageAdd, itemData.attack, AttrChangeType.None);
			data.AddAttrValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PeerageAdd, itemData.crit, AttrChangeType.None);
		}
	}
	
	/// <summary>
	/// 移除爵位增加的属性
	/// </summary>
	/// <param name="data"></param>
	private static void RemovePeerageAddAttr(PlayerData data)
	{
		if(data == null)
		{
			data = CPlayer.GetSelf();
		}
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MaxAnger, CreatureAttributeValueType.PeerageAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}



	/// <summary>
	/// 增加坐骑加成属性
	/// </summary>
	/// <param name="data"></param>
	private static void AddMountAddAttr(PlayerData data)
	{
		// Reset first. Owned mounts and mount equipment then both add into the MountAdd slot.
		RemoveMountAddAttr(data);
		MountItem _mountItem = null;
		// Walks the owned mount ids and looks each one up in MountItems. A mount without a config
		// is skipped.
		for (int i = 0; i < MountSys.Instance.MountIds.Count; i++) {
			MountSys.Instance.MountItems.TryGetValue(MountSys.Instance.MountIds [i], out _mountItem);
			if (_mountItem != null && _mountItem.m_mountCfg != null) {
				// A mount counts when its limitTime is later than the current time or is negative.
				// A limitTime of -1 always counts. A positive limitTime earlier than the current
				// time is skipped.
				if (_mountItem.limitTime > TimerSys.Instance.GetCurrentDateTimeLong () || _mountItem.limitTime < 0) {
					data.AddAttrValue (CreatureAttributeType.MaxHP, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.hp, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.attack, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.defense, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.MagicDefense, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.magicDefense, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.Hit, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.hit, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.Dodge, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.dodge, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.Crit, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.crit, AttrChangeType.None);
				}
			}
		}

		EquipData _mountEquip = null;
		// Every mount equipment entry adds its m_totalAttr, with no time limit or availability
		// check.
		for (int j = 0; j < MountSys.Instance.mequips.Count; j++) {
			_mountEquip = new EquipData (MountSys.Instance.mequips [j]);
			if (_mountEquip != null) {
				data.AddAttrValue (CreatureAttributeType.MaxHP, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.hp, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.attack, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.defense, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.MagicDefense, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.magicDefense, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.Hit, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.hit, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.Dodge, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.dodge, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.Crit, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.crit, AttrChangeType.None);
			}
		}
	}
	
	private static void AddMountAddAttr(PlayerData data, DetailInfo detailInfo)
	{
		// Same steps as the self overload, but mounts and mount equipment come from the server
		// record.
		RemoveMountAddAttr(data);
		MountItem _mountItem = null;
		for (int i = 0; i < detailInfo.mounts.Count; i++) {
			// Each server record is wrapped in a MountItem so the same config and time checks
			// apply.
			_mountItem = new MountItem (detailInfo.mounts [i]);
			if (_mountItem != null && _mountItem.m_mountCfg != null) {
				if (_mountItem.limitTime > TimerSys.Instance.GetCurrentDateTimeLong () || _mountItem.limitTime < 0) {
					data.AddAttrValue (CreatureAttributeType.MaxHP, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.hp, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.attack, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.defense, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.MagicDefense, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.magicDefense, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.Hit, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.hit, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.Dodge, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.dodge, AttrChangeType.None);
					data.AddAttrValue (CreatureAttributeType.Crit, CreatureAttributeValueType.MountAdd, _mountItem.m_mountCfg.crit, AttrChangeType.None);
				}
			}
		}

		EquipData _mountEquip = null;
		for (int j = 0; j < detailInfo.mequips.Count; j++) {
			_mountEquip = new EquipData (detailInfo.mequips [j]);
			if (_mountEquip != null) {
				data.AddAttrValue (CreatureAttributeType.MaxHP, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.hp, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.attack, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.defense, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.MagicDefense, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.magicDefense, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.Hit, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.hit, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.Dodge, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.dodge, AttrChangeType.None);
				data.AddAttrValue (CreatureAttributeType.Crit, CreatureAttributeValueType.MountAdd, _mountEquip.m_totalAttr.crit, AttrChangeType.None);
			}
		}
	}
	
	/// <summary>
	/// 移除坐骑加成属性
	/// </summary>
	/// <param name="data"></param>
	private static void RemoveMountAddAttr(PlayerData data)
	{
		// Falls back to the local player, and also clears MaxAnger in the MountAdd slot.
		if (data == null)
		{
			data = CPlayer.GetSelf();
		}
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.MountAdd, ConstantNumValue.Double0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.MountAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.MountAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.MountAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.MountAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.MountAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.MountAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MaxAnger, CreatureAttributeValueType.MountAdd, ConstantNumValue.Float0.m_value, AttrChangeType.None);
	}
	
	/// <summary>
	/// 移除抢夺缩放
	/// </summary>
	/// <param name='data'>
	/// 数据对象
	/// </param>
	private static void RemoveSnatchScale(PlayerData data)
	{
		// Unlike the other resets, this sets the TotalScale slot to the Int1 constant rather than
		// zero, for the seven core stats and four buff attributes.
		data.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalAttack, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PhysicalDefense, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.MagicDefense, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Hit, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Dodge, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.Crit, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BuffAttackedDamageAdd, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BuffDamageAdd, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.PaBodyDamage, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
		data.SetValue(CreatureAttributeType.BuffAddHitRate, CreatureAttributeValueType.TotalScale, ConstantNumValue.Int1.m_value, AttrChangeType.None);
	}
	
	/// <summary>
	/// Recomputes the local player's data in place. It first clears buffs and both scale slots. It
	/// then applies cards, equipment, accessories, avatars, wing, constellation, bonds, phalanx,
	/// runes, titles, peerage and mounts, in that order. isInMaincity adds the default buffs
	/// afterwards. isInCountryBorder makes the method remove the player creature's buffs first,
	/// keep the speed buff values, and reset the controller's buffs at the end.
	/// </summary>
	public static void AddSelfAttribute(bool isInMaincity = true, bool isCurrentHPAsMaxHP = false, bool isInCountryBorder = false)
	{
		PlayerData SelfData = CPlayer.GetSelf();
		if(isInCountryBorder)
		{
			// In the country border, the creature for this account's RID is found and its buffs
			// are removed before the BuffEffect values are cleared.
			Creature playerCrt = RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID);
			if(playerCrt != null)
			{
				CBuffSys.Instance.RemoveBuffByCreature(playerCrt);
			}
		}
		// Kept false for the whole rebuild and set back to true once all stats are applied.
		RealTimePVPSys.Instance.m_needSyncAttr = false;
		// isInCountryBorder is passed on so the attack-speed and move-speed buff values survive
		// the reset in the border.
		RemoveBuff(SelfData, isInCountryBorder);
		RemoveSnatchScale(SelfData);
		RemoveTempScale(SelfData);
		PrintAttribute("自己属性(裸体属性如下):", SelfData);
		// Only the cards returned by GetCombatUseCardLs count, and this path applies no level cap.
		// The cap applies only on the server-record path.
		AddCardAttribute(SelfData, CCardSys.Instance.GetCombatUseCardLs());
		PrintAttribute("自己属性(加卡牌属性后):", SelfData);
		// These two calls differ only in argument type. The log lines after them label the first
		// as equipment and the second as accessories, and overload resolution sends each to its
		// own slot.
		AddWeaponAttribute(SelfData, EquipSys.Instance.GetEquipDatas());
		PrintAttribute("自己属性(加装备属性后):", SelfData);
		AddWeaponAttribute(SelfData, WeaponSys.CreateInstance().GetCurrentWeapons(WeaponType.Weapon_RoleEquip));
		PrintAttribute("自己属性(加饰品属性后):", SelfData);
		// The clothes gem level is passed as the hole level that scales the base avatar.
		AddAvatarAttr(SelfData, CClothesSys.Instance.GetActivatedAvatarLs(), CClothesSys.Instance.m_clothesGemLevel);
		PrintAttribute("自己属性(加时装属性后):", SelfData);
		AddWingAttr(SelfData, CClothesSys.Instance.m_curWearWingID);
		PrintAttribute("自己属性(加翅膀属性后):", SelfData);
		AddSelfConstellationAttribute(SelfData);
		PrintAttribute("自己属性(加圣兽属性后):", SelfData);
		AddSelfCardBroAttr(SelfData);
		PrintAttribute("自己属性(加情缘属性后):", SelfData);
		AddPhalanxAttr(SelfData);
		PrintAttribute("自己属性(加阵法属性后):", SelfData);
		AddFuWenAddAttr(SelfData, CFuWenSys.Instance.GetSelfAllEquipPosTotalAttr());
		PrintAttribute("自己属性(加符文属性后):", SelfData);
		// Title and peerage are applied back to back, and one log line covers both.
		AddTitleAddAttr(SelfData, CPlayerTitleSys.Instance.GetAllTitleAttr());
		AddPeerageAddAttr(SelfData);
		PrintAttribute("自己属性(加爵位属性后):", SelfData);
		AddMountAddAttr(SelfData);
		PrintAttribute("自己属性(加坐骑属性后):", SelfData);
		if(isInMaincity)
		{
			// Default buffs are set up only in the main city, after all stats are in place.
			CBuffSys.Instance.InitPlayerDefaultBuff();
		}
		RealTimePVPSys.Instance.m_needSyncAttr = true;
		// Border buffs are reset on the controller's creature only when the caller says it is in
		// the border and the PVP system confirms it.
		if(isInCountryBorder && RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			PlayerController attacker = RealTimePVPSys.Instance.m_playerController;
			if(attacker != null)
			{
				CBuffSys.Instance.ResetPlayerBuff(attacker.m_creature);
			}
		}
		PrintAttribute("自己属性(加buff属性后):", SelfData);
	}
	
	/// <summary>
	/// Called by the PVP defender and attacker builders before any of their stats are set.
	/// </summary>
	public static void AddAndInitSkillList(PlayerData playerData, EquipData main_weapon, EquipData off_weapon, List<SkillInfo> mainweaponSkills, List<SkillInfo> secondaryweaponSkills)
	{
		// The set defaults to 1 when main_weapon is null. The secondary weapon's skills are added only when that
		// weapon is available, using that weapon's own set.
		int set = main_weapon != null ? main_weapon.m_tableData.set : 1;
		// A new list replaces any existing skill trees, so repeated calls start fresh instead of
		// stacking skills.
		playerData.m_skill_tree_list = new System.Collections.Generic.List<PSkillSys.PSkillTree>();
		PSkillSys.Instance.InitSkillWithSkillList(playerData.m_skill_tree_list, mainweaponSkills, set);
		if(EquipSys.CheckEquipAvailable(off_weapon))
		{
			set = off_weapon.m_tableData.set;
			// This second init appends to the same list, after the main weapon's trees.
			PSkillSys.Instance.InitSkillWithSkillList(playerData.m_skill_tree_list, secondaryweaponSkills, set);
		}
	}

	/// <summary>
	/// Fills the given PlayerData in place and returns the same object. No slot resets happen here,
	/// so values set earlier on the object remain unless overwritten below.
	/// </summary>
	public static PlayerData AddPVPDenfenserAttrbute(PlayerData playerData, string roleName, int level, AreaObject areaInfo, long hp, long maxHP, List<SkillInfo> mainweaponSkills, List<SkillInfo> secondaryweaponSkills, EquipData mainWeapon, EquipData fuWeapon)
	{
		PlayerData player_data = playerData;
		player_data.m_level = level;
		player_data.m_name = roleName;
		AddAndInitSkillList(player_data, mainWeapon, fuWeapon, mainweaponSkills, secondaryweaponSkills);
		// MaxHP and current hp come straight from the arguments instead of being derived from
		// bonus sources.
		player_data.SetAttrValue(CreatureAttributeType.MaxHP, maxHP);
		player_data.m_currentHP = hp;
		// Without area info, the area-based attributes are left as they are. With it, twelve
		// attributes are set from the area object.
		if(areaInfo != null)
		{
			player_data.SetAttrValue(CreatureAttributeType.AttackSpeedAdd, areaInfo.m_attackSpeedAdd);
			player_data.SetAttrValue(CreatureAttributeType.BuffAttackedDamageAdd, areaInfo.m_buffAttackedDamage);
			player_data.SetAttrValue(CreatureAttributeType.CritRate, areaInfo.m_critRate);
			player_data.SetAttrValue(CreatureAttributeType.Dodge, areaInfo.m_dodge);
			player_data.SetAttrValue(CreatureAttributeType.DodgeRate, areaInfo.m_dodgeRate);
			player_data.SetAttrValue(CreatureAttributeType.MagicDefense, areaInfo.m_magicDefense);
			player_data.SetAttrValue(CreatureAttributeType.MoveSpeedAdd, areaInfo.m_moveSpeedAdd);
			player_data.SetAttrValue(CreatureAttributeType.PaBodyDamage, areaInfo.m_paBodyDamage);
			player_data.SetAttrValue(CreatureAttributeType.Parry, areaInfo.m_parry);
			player_data.SetAttrValue(CreatureAttributeType.PhysicalDefense, areaInfo.m_physicalDefense);
			player_data.SetAttrValue(CreatureAttributeType.ShieldValue, areaInfo.m_shieldValue);
			player_data.SetAttrValue(CreatureAttributeType.PhysicalAttack, areaInfo.m_physicalAttack);
		}

		return player_data;
	}

	/// <summary>
	/// Builds a fresh PlayerData from an opponent's name and level and a server record. It loads
	/// both weapons' skills, then applies each bonus source from the record in turn, logging after
	/// each step. UI buffs are set up only on request.
	/// </summary>
	public static PlayerData AddAttackerAttrbute(Opponent basicInfo, DetailInfo detailInfo, bool isInitInMainCity = false)
	{
		PlayerData playerData = new PlayerData(basicInfo.name, basicInfo.level);
		PrintAttribute("友方属性(裸体属性如下):", playerData);
		// Both weapons are read from the record with two true flags, and they are used only to
		// build the skill list.
		EquipData main_weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo, true, true);
		EquipData off_weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, detailInfo, true, true);
		AddAndInitSkillList(playerData, main_weapon, off_weapon, detailInfo.mainweaponSkills, detailInfo.secondaryweaponSkills);

		// The card cap uses the opponent's level, so a low-level opponent may count fewer cards
		// than it owns.
		AddCardAttribute(playerData, detailInfo.cards, basicInfo.level);
		PrintAttribute("友方属性(加卡牌属性后):", playerData);
		// Both calls use DetailInfo overloads: the first fills WeaponValue from positions 1 to 10,
		// and the second fills Equip from the accessory records.
		AddWeaponAttribute(playerData, detailInfo);
		PrintAttribute("友方属性(加装备属性后):", playerData);
		AddEquipAttribute(playerData, detailInfo);
		PrintAttribute("友方属性(加饰品属性后):", playerData);
		// The avatar position level from the record serves as the hole level that scales the base
		// avatar.
		AddAvatarAttr(playerData, detailInfo.allAvatars, detailInfo.avatar.pos_lev);
		PrintAttribute("友方属性(加时装属性后):", playerData);
		AddWingAttr(playerData, new ResWingID(detailInfo.wing.lev, detailInfo.wing.adv));
		PrintAttribute("友方属性(加翅膀属性后):", playerData);
		AddConstellationAttribute(playerData, detailInfo.artifactInfo);
		PrintAttribute("友方属性(加圣兽属性后):", playerData);
		AddCardBroAttr(playerData, detailInfo);
		PrintAttribute("友方属性(加情缘属性后):", playerData);
		AddPhalanxAttr(playerData, detailInfo);

		PrintAttribute("友方属性(加阵法属性后):", playerData);
		AddPetAddAttr(playerData, detailInfo);
		PrintAttribute("友方属性(加宠物属性后):", playerData);
		AddFuWenAddAttr(playerData, detailInfo);
		PrintAttribute("友方属性(加符文属性后):", playerData);
		AddTitleAddAttr(playerData, detailInfo);
		PrintAttribute("友方属性(加称号属性后):", playerData);
		AddMountAddAttr(playerData, detailInfo);
		PrintAttribute("友方属性(加坐骑属性后):", playerData);
		// Buffs for the UI target are set up only when requested. Otherwise the returned data has
		// stats but no initialized buffs.
		if(isInitInMainCity)
		{
			CBuffSys.Instance.InitTargetCreatureBuff(detailInfo, null, CBuffSys.BuffNeedSys.UI, playerData);
		}
		return playerData;
	}

	/// <summary>
	/// Differs from the SnatchRecord overload only in where the name and level come from. Both
	/// build a fresh PlayerData and fill it through AddDetailInfo.
	/// </summary>
	public static PlayerData AddDefenderAttribute(Opponent basicInfo, DetailInfo detailInfo)
	{
		PlayerData data = new PlayerData(basicInfo.name, basicInfo.level);

		AddDetailInfo(data, detailInfo);
		return data;
	}
	
	/// <summary>
	/// Takes the name and level from a snatch record and otherwise follows the Opponent overload.
	/// </summary>
	public static PlayerData AddDefenderAttribute(SnatchRecord basicInfo, DetailInfo detailInfo)
	{
		PlayerData data = new PlayerData(basicInfo.name, basicInfo.level);
		AddDetailInfo(data, detailInfo);
		
		return data;
	}

	/// <summary>
	/// Fills a defender's data from a server record. Unlike the attacker path, only the main
	/// weapon's skills are loaded, and the card cap uses the level already stored in data.
	/// </summary>
	private static void AddDetailInfo(PlayerData data, DetailInfo detailInfo)
	{
		EquipData main_weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo, true, true);
		// Set 1 is used when the record has no main weapon.
		int set = 1;
		if(main_weapon != null)
		{
			set = main_weapon.m_tableData.set;
		}
		// Replaces any skill trees on data before loading the main weapon's skills.
		data.m_skill_tree_list = new System.Collections.Generic.List<PSkillSys.PSkillTree>();
		PSkillSys.Instance.InitSkillWithSkillList(data.m_skill_tree_list, detailInfo.mainweaponSkills, set);
		PrintAttribute("敌方属性(裸体属性如下):", data);
		AddCardAttribute(data, detailInfo.cards, data.m_level);
		PrintAttribute("敌方属性(加卡牌属性后):", data);
		AddWeaponAttribute(data, detailInfo);
		PrintAttribute("敌方属性(加装备属性后):", data);
		AddEquipAttribute(data, detailInfo);
		PrintAttribute("敌方属性(加饰品属性后):", data);
		// Constellation, bonds and phalanx are applied before avatar and wing here, which differs
		// from the attacker order. Each step still resets only its own slot.
		AddConstellationAttribute(data, detailInfo.artifactInfo);
		PrintAttribute("敌方属性(加圣兽属性后):", data);
		AddCardBroAttr(data, detailInfo);
		PrintAttribute("敌方属性(加情缘属性后):", data);
		AddPhalanxAttr(data, detailInfo);
		PrintAttribute("敌方属性(加阵法属性后):", data);
		AddAvatarAttr(data, detailInfo.allAvatars, detailInfo.avatar.pos_lev);
		PrintAttribute("敌方属性(加时装属性后):", data);
		AddWingAttr(data, new ResWingID(detailInfo.wing.lev, detailInfo.wing.adv));
		PrintAttribute("敌方属性(加翅膀属性后):", data);
		AddPetAddAttr(data, detailInfo);
		PrintAttribute("敌方属性(加宠物属性后):", data);
		AddFuWenAddAttr(data, detailInfo);
		PrintAttribute("敌方属性(加符文属性后):", data);
		AddTitleAddAttr(data, detailInfo);
		PrintAttribute("敌方属性(加符文属性后):", data);
		AddMountAddAttr(data, detailInfo);
		PrintAttribute("敌方属性(加坐骑属性后):", data);
	}

	/// <summary>
	/// Centers a string shorter than 8 characters between underscores. Strings of 8 or more
	/// characters are returned unchanged.
	/// </summary>
	public static string GetFormatStr(string str)
	{
		string result = "";
		if (str.Length < 8)
		{
			int i = 0;
			while (i <= 8)
			{
				// The string is inserted at index (8 - length)/2 + 1 using integer division. For
				// "123" that is 5/2 + 1 = 3, giving "___123___". For lengths 1 to 7 the result is
				// always 9 characters.
				if (i == (8 - str.Length) / 2 + 1)
				{
					result += str;
					// Advancing i by the string's length makes the remaining underscores fill only
					// the width left after the inserted text.
					i = i + str.Length;
				}
				else
				{
					result += "_";
					i++;
				}
			}
			return result;
		}
		else
		{
			return str;
		}
	}
	
	/// <summary>
	/// Writes one log line with seven stats for the given label. It does nothing unless m_logFlag
	/// is on and the build is not a release build.
	/// </summary>
	public static void PrintAttribute(string text, CreatureData data)
	{
		if(!m_logFlag)
		{
			return;
		}
		if(Constants.RELEASE)
		{
			return;
		}
		// Pads the label with spaces to 40 characters so the stat columns line up across log
		// lines.
		if(text.Length < 40)
		{
			for(int i = text.Length; i < 40; ++i)
			{
				text += " ";
			}
		}
		// Each stat is cast to int, which drops any fraction, and then padded by GetFormatStr. The
		// line is written with Debug.LogError.
		UnityEngine.Debug.LogError(text + " 血量:(" + GetFormatStr(((int)data.m_maxHP).ToString()) + ")  攻击:(" + GetFormatStr(((int)data.m_physicalAttack).ToString()) + ")  防御:(" + GetFormatStr(((int)data.m_physicalDefense).ToString()) + ")  法防:(" + GetFormatStr(((int)data.m_magicDefense).ToString()) + ")  命中:(" + GetFormatStr(((int)data.m_hit).ToString()) + ")  闪避:(" + GetFormatStr(((int)data.m_dodge).ToString()) + ")  暴击:(" + GetFormatStr(((int)data.m_crit).ToString()) + ") ");
	}
}
