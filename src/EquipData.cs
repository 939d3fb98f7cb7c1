/*
 * Holds one equipment item's id, levels, refine list and configuration row, and derives its
 * attribute blocks and score from table lookups through EquipSys. Most constructors set the
 * fields, fetch the row with EquipSys.GetEquipConfig, then run CalcAttr, CalcScore and
 * SetTableScore. The exception is the tortador.Equip constructor called with needCalAttr false,
 * which skips the first two. Each constructor except the copy constructor takes a fresh number
 * from the static Identifier counter. The Set* methods change a level or id and then recompute the
 * derived values. EquipAttribute is the seven-stat block used for base, strength, refine and total
 * values.
 */
using tortador;
using zenrelin;
using System.Collections.Generic;

public class EquipData
{
	private EquipId _m_equipID;
	private int _m_identifier;

	/// <summary>
	/// Shared by all instances and post-incremented by the constructors, so the first instance
	/// built gets 0. Init and Reset set an instance's identifier to 0 without touching this
	/// counter.
	/// </summary>
	private static int Identifier;
	private int _m_pos;
	private ResItem _m_tableData;
	private bool _m_remind;
	private int _m_tableScore;
	private EvalueInit _m_strengthLv = new EvalueInit(0);
	public int m_strengthLv
	{
		get
		{
			return _m_strengthLv.m_value;
		}
		set
		{
			_m_strengthLv.m_value = value;
		}
	}
	private EvalueInit _m_awake = new EvalueInit(0);
	public int m_awake
	{
		get
		{
			return _m_awake.m_value;
		}
		set
		{
			_m_awake.m_value = value;
		}
	}
	private EvalueInit _m_exp = new EvalueInit(0);
	public int m_exp
	{
		get
		{
			return _m_exp.m_value;
		}
		set
		{
			_m_exp.m_value = value;
		}
	}


	private EvalueInit _m_score = new EvalueInit(0);

	public int m_score
	{
		get
		{
			return _m_score.m_value;
		}
		set
		{
			_m_score.m_value = value;
		}
	}
	/// <summary>
	/// Promotion level defaults to 1 and rate to 200, the same values the id-only constructors,
	/// Init and Reset use.
	/// </summary>
	private EvalueInit _m_promotionLv = new EvalueInit(1);
	public int m_promotionLv
	{
		get
		{
			return _m_promotionLv.m_value;
		}
		set
		{
			_m_promotionLv.m_value = value;
		}
	}
	private EvalueInit _m_promotionRate = new EvalueInit(200);
	public int m_promotionRate
	{
		get
		{
			return _m_promotionRate.m_value;
		}
		set
		{
			_m_promotionRate.m_value = value;
		}
	}

	/// <summary>
	/// If a table row is cached and its ID differs, the getter writes that ID into the stored
	/// EquipId before returning it, so the cached row wins over an id changed elsewhere.
	/// </summary>
	public EquipId m_equipID
	{
		get
		{
			if (_m_tableData != null && _m_tableData.ID != _m_equipID.equip_id)
				_m_equipID.equip_id = _m_tableData.ID;

			return _m_equipID;
		}

		set
		{
			_m_equipID = value;
		}
	}

	public int m_identifier
	{
		get
		{
			return _m_identifier;
		}

		set
		{
			_m_identifier = value;
		}
	}

	public int m_pos
	{
		get
		{
			return _m_pos;
		}

		set
		{
			_m_pos = value;
		}
	}

	/// <summary>
	/// Lazily loads the row by the current equip id. It returns null when there is no id object or
	/// the lookup fails; since nothing is cached then, the next read tries the lookup again.
	/// </summary>
	public ResItem m_tableData
	{
		get
		{
			if (_m_tableData == null)
			{
				if (_m_equipID == null)
					return null;

				_m_tableData = EquipSys.GetEquipConfig(_m_equipID.equip_id);
				if (_m_tableData == null)
					return null;
			}

			return _m_tableData;
		}
		set
		{
			_m_tableData = value;
		}
	}

	public bool m_remind
	{
		get
		{
			return _m_remind;
		}

		set
		{
			_m_remind = value;
		}
	}

	public int m_tableScore
	{
		get
		{
			return _m_tableScore;
		}

		set
		{
			_m_tableScore = value;
		}
	}
	private EvalueInit _m_mountEquipQuality = new EvalueInit(0);

	public int m_mountEquipQuality
	{
		get
		{
			return _m_mountEquipQuality.m_value;
		}

		set
		{
			_m_mountEquipQuality.m_value = value;
		}
	}

	private EquipAttribute _m_baseAttr;

	public EquipAttribute m_baseAttr
	{
		get
		{
			return _m_baseAttr;
		}

		set
		{
			_m_baseAttr = value;
		}
	}
	private EquipAttribute _m_strengthAttr;
	public EquipAttribute m_strengthAttr
	{
		get
		{
			return _m_strengthAttr;
		}

		set
		{
			_m_strengthAttr = value;
		}
	}
	/// <summary>
	/// Has no accessor. CalcAttr fills it with the sum of the refine entries, and it feeds
	/// m_totalAttr but not m_totalAttrNoAdv.
	/// </summary>
	private EquipAttribute _m_advAttr;
	private EquipAttribute _m_totalAttr;
	public EquipAttribute m_totalAttr
	{
		get
		{
			return _m_totalAttr;
		}

		set
		{
			_m_totalAttr = value;
		}
	}
	private EquipAttribute _m_totalAttrNoAdv;
	public EquipAttribute m_totalAttrNoAdv
	{
		get
		{
			return _m_totalAttrNoAdv;
		}

		set
		{
			_m_totalAttrNoAdv = value;
		}
	}
	private EquipAttribute _m_awakeAttr;
	public EquipAttribute m_awakeAttr
	{
		get
		{
			return _m_awakeAttr;
		}

		set
		{
			_m_awakeAttr = value;
		}
	}

	private List<AttrAdv> _m_attrAdv;
	/// <summary>
	/// The getter never returns null; it creates an empty list on first read. CalcAttr reads the
	/// backing field directly, while CalcScore goes through this property.
	/// </summary>
	public List<AttrAdv> m_attrAdv
	{
		get
		{
			if (_m_attrAdv == null)
			{
				_m_attrAdv = new List<AttrAdv>();
			}

			return _m_attrAdv;
		}
		set
		{
			_m_attrAdv = value;
		}
	}

	public EquipData(int equipID, int caseID,
		int strengthLv, int promontionLv, int promontionLvRate, int awake = 0, List<AttrAdv> attrAdv = null)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = equipID;
		_m_equipID.case_id = caseID;

		// Post-increment: this instance takes the current counter value and the counter moves on
		// by one.
		_m_identifier = Identifier++;
		m_strengthLv = strengthLv;
		m_promotionLv = promontionLv;
		m_promotionRate = promontionLvRate;
		m_awake = awake;


		_m_tableData = EquipSys.GetEquipConfig(equipID);

		m_exp = 0;
		_m_pos = 0;
		_m_remind = false;

		_m_baseAttr = new EquipAttribute();
		_m_strengthAttr = new EquipAttribute();
		_m_totalAttr = new EquipAttribute();
		_m_awakeAttr = new EquipAttribute();
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性
		// A null argument leaves _m_attrAdv null; the getter supplies an empty list later when it
		// is read.
		if (attrAdv != null)
		{
			m_attrAdv = attrAdv;
		}
		// The attribute blocks must exist before CalcAttr writes into them, and _m_tableData must
		// be set before CalcScore and SetTableScore read it.
		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Same as the constructor above, but it also takes exp and slot position instead of zeroing
	/// them.
	/// </summary>
	public EquipData(int equipID, int caseID, int strengthLv, int exp, int pos,
		int promontionLv, int promontionLvRate, int awake = 0, List<AttrAdv> attrAdv = null)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = equipID;
		_m_equipID.case_id = caseID;

		_m_identifier = Identifier++;
		m_strengthLv = strengthLv;
		m_promotionLv = promontionLv;
		m_promotionRate = promontionLvRate;
		m_awake = awake;
		m_exp = exp;
		_m_pos = pos;
		_m_remind = false;

		_m_baseAttr = new EquipAttribute();
		_m_strengthAttr = new EquipAttribute();
		_m_totalAttr = new EquipAttribute();
		_m_awakeAttr = new EquipAttribute();
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性
		_m_tableData = EquipSys.GetEquipConfig(equipID);
		m_attrAdv = attrAdv;


		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Builds an item with default levels: strength 0, promotion 1, rate 200, no awakening.
	/// </summary>
	public EquipData(int equipID, int caseID, List<AttrAdv> refine = null)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = equipID;
		_m_equipID.case_id = caseID;
		_m_identifier = Identifier++;
		m_strengthLv = 0;
		m_promotionLv = 1;
		m_promotionRate = 200;
		m_awake = 0;
		m_exp = 0;
		_m_pos = 0;
		_m_remind = false;

		_m_baseAttr = new EquipAttribute();
		_m_strengthAttr = new EquipAttribute();
		_m_totalAttr = new EquipAttribute();
		_m_awakeAttr = new EquipAttribute();
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性
		_m_tableData = EquipSys.GetEquipConfig(equipID);
		m_attrAdv = refine;
		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Builds from an id alone with case id 0 and no refine list, so the refine sum in CalcAttr
	/// stays zero.
	/// </summary>
	public EquipData(int equipID)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = equipID;
		_m_equipID.case_id = 0;//默认为0

		_m_identifier = Identifier++;
		m_strengthLv = 0;
		m_promotionLv = 1;
		m_promotionRate = 200;
		m_awake = 0;
		m_exp = 0;
		_m_pos = 0;
		_m_remind = false;

		_m_baseAttr = new EquipAttribute();
		_m_strengthAttr = new EquipAttribute();
		_m_totalAttr = new EquipAttribute();
		_m_awakeAttr = new EquipAttribute();
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性
		_m_tableData = EquipSys.GetEquipConfig(equipID);

		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Copies levels, exp, position and the refine list from a tortador.Equip record, then derives
	/// attributes and score.
	/// </summary>
	public EquipData(tortador.Equip e)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = e.equip_id;
		_m_equipID.case_id = 0;//默认为0

		_m_identifier = Identifier++;
		m_strengthLv = e.strength_level;
		m_promotionLv = e.promotion_lev;
		m_promotionRate = e.promotion_radio;
		m_awake = e.awake;
		m_exp = e.exp;
		_m_pos = e.pos;
		_m_remind = false;

		_m_baseAttr = new EquipAttribute();
		_m_strengthAttr = new EquipAttribute();
		_m_totalAttr = new EquipAttribute();
		_m_awakeAttr = new EquipAttribute();
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性
		_m_tableData = EquipSys.GetEquipConfig(e.equip_id);
		m_attrAdv = e.refine;
		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// With needCalAttr false, the attribute blocks stay null and the score stays 0. CalcAttr and
	/// Reset both write into those blocks, so neither may run on such an instance.
	/// </summary>
	public EquipData(tortador.Equip e, bool needCalAttr)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = e.equip_id;
		_m_equipID.case_id = 0;//默认为0

		_m_identifier = Identifier++;
		m_strengthLv = e.strength_level;
		m_promotionLv = e.promotion_lev;
		m_promotionRate = e.promotion_radio;
		m_awake = e.awake;
		m_exp = e.exp;
		_m_pos = e.pos;
		_m_remind = false;

		_m_tableData = EquipSys.GetEquipConfig(e.equip_id);
		m_attrAdv = e.refine;

		if (needCalAttr)
		{
			_m_baseAttr = new EquipAttribute();
			_m_strengthAttr = new EquipAttribute();
			_m_totalAttr = new EquipAttribute();
			_m_awakeAttr = new EquipAttribute();
			_m_advAttr = new EquipAttribute();//成长属性
			_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性

			CalcAttr();
			CalcScore();
		}

		SetTableScore();
	}

	/// <summary>
	/// Keeps the source's identifier instead of drawing a new one. The four visible attribute
	/// blocks are copied into new objects, and the refine entries are added to a new list. Reading
	/// ed.m_attrAdv and ed.m_tableData goes through their getters, so the source may gain an empty
	/// list or a freshly looked-up row.
	/// </summary>
	public EquipData(EquipData ed)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = ed.m_equipID.equip_id;
		_m_equipID.case_id = ed.m_equipID.case_id;

		_m_identifier = ed.m_identifier;
		m_strengthLv = ed.m_strengthLv;
		m_promotionLv = ed.m_promotionLv;
		m_promotionRate = ed.m_promotionRate;
		m_awake = ed.m_awake;
		m_exp = ed.m_exp;
		_m_pos = ed.m_pos;
		_m_remind = ed.m_remind;
		// CalcScore below recomputes this value. The copied score survives only when the table row
		// or upgrade row is missing, and in those cases CalcScore sets it to 0 anyway.
		m_score = ed.m_score;

		// The null checks cover a source built with needCalAttr false, whose blocks were never
		// created.
		_m_baseAttr = ed.m_baseAttr == null ? new EquipAttribute() : new EquipAttribute(ed.m_baseAttr);
		_m_strengthAttr = ed.m_strengthAttr == null ? new EquipAttribute() : new EquipAttribute(ed.m_strengthAttr);
		_m_totalAttr = ed.m_totalAttr == null ? new EquipAttribute() : new EquipAttribute(ed.m_totalAttr);
		_m_awakeAttr = ed.m_awakeAttr == null ? new EquipAttribute() : new EquipAttribute(ed.m_awakeAttr);
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性

		_m_tableData = ed.m_tableData;
		_m_attrAdv = new List<AttrAdv>();
		_m_attrAdv.AddRange(ed.m_attrAdv);
		m_mountEquipQuality = ed.m_mountEquipQuality;

		if (_m_tableData == null)
		{
			_m_tableData = EquipSys.GetEquipConfig(ed.m_equipID.equip_id);
		}

		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Builds from an MEquip record: strength level, exp and position start at 0, and the refine
	/// list is the record's own attrs list, not a copy.
	/// </summary>
	public EquipData(MEquip e)
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = e.mequip_id;
		_m_equipID.case_id = e.case_id;

		_m_identifier = Identifier++;
		m_strengthLv = 0;
		m_promotionLv = e.promotion_lev;
		m_promotionRate = e.promotion_rate;
		m_awake = e.mequip_awake;
		m_exp = 0;
		_m_pos = 0;
		_m_remind = false;

		_m_baseAttr = new EquipAttribute();
		_m_strengthAttr = new EquipAttribute();
		_m_totalAttr = new EquipAttribute();
		_m_awakeAttr = new EquipAttribute();
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性
		_m_tableData = EquipSys.GetEquipConfig(e.mequip_id);
		_m_attrAdv = e.attrs;
		// When case_id is -1 and the row exists, the quality comes from the table; otherwise it
		// comes from the record. For example, case_id -1 with a row of quality 4 gives 4, while
		// case_id 0 uses mequip_quality.
		if (e.case_id == -1 && _m_tableData != null)
		{
			m_mountEquipQuality = _m_tableData.quality;
		}
		else
		{
			m_mountEquipQuality = e.mequip_quality;
		}
		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Resets an instance to an empty equip id 0, drops its table row and recomputes it. _m_attrAdv
	/// is left as it was.
	/// </summary>
	public void Init()
	{
		_m_equipID = new EquipId();
		_m_equipID.equip_id = 0;
		_m_equipID.case_id = 0;//默认为0

		_m_identifier = 0;
		m_strengthLv = 0;
		m_promotionLv = 1;
		m_promotionRate = 200;
		m_awake = 0;
		m_exp = 0;
		_m_pos = 0;
		_m_remind = false;

		_m_baseAttr = new EquipAttribute();
		_m_strengthAttr = new EquipAttribute();
		_m_totalAttr = new EquipAttribute();
		_m_awakeAttr = new EquipAttribute();
		_m_advAttr = new EquipAttribute();//成长属性
		_m_totalAttrNoAdv = new EquipAttribute();//不带成长总属性
		// With no cached row, CalcScore and SetTableScore both yield 0. CalcAttr still looks up id
		// 0 on its own.
		_m_tableData = null;
		m_mountEquipQuality = 0;
		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Unlike Init, this clears values in place on the existing id and attribute objects instead of
	/// allocating new ones, so those objects must exist. It also drops the refine list and zeroes
	/// both scores directly, without recomputing.
	/// </summary>
	public void Reset()
	{
		_m_equipID.equip_id = 0;
		_m_equipID.case_id = 0;//默认为0

		_m_identifier = 0;
		m_strengthLv = 0;
		m_promotionLv = 1;
		m_promotionRate = 200;
		m_awake = 0;
		m_exp = 0;
		_m_pos = 0;
		m_score = 0;
		_m_remind = false;

		_m_baseAttr.Reset();
		_m_strengthAttr.Reset();
		_m_totalAttr.Reset();
		_m_awakeAttr.Reset();
		_m_advAttr.Reset();//成长属性
		_m_totalAttrNoAdv.Reset();//不带成长总属性
		_m_tableData = null;
		_m_tableScore = 0;
		_m_attrAdv = null;
		m_mountEquipQuality = 0;
	}

	/// <summary>
	/// Changes the id on the existing EquipId object and refetches the row so that all three
	/// computations see the new item.
	/// </summary>
	public void SetEquipID(int equipID)
	{
		_m_equipID.equip_id = equipID;
		_m_tableData = EquipSys.GetEquipConfig(equipID);

		CalcAttr();
		CalcScore();
		SetTableScore();
	}

	/// <summary>
	/// Table score is not refreshed because the row does not change. CalcScore does not read the
	/// attribute blocks, so running it before CalcAttr is harmless.
	/// </summary>
	public void SetAwakeStage( int _awake )
	{
		m_awake = _awake;
		CalcScore();
		CalcAttr();
	}

	public void SetStrengthLv(int lv)
	{
		m_strengthLv = lv;
		CalcScore();
		CalcAttr();
	}

	/// <summary>
	/// Promotion level selects the promotion row whose powerup feeds both the strength bonus and
	/// the score.
	/// </summary>
	public void SetPromotionLevel(int level, int rate)
	{
		m_promotionLv = level;
		m_promotionRate = rate;
		CalcAttr();
		CalcScore();
	}

	/// <summary>
	/// Looks the row up fresh by m_equipID rather than using the cached _m_tableData. If the lookup
	/// fails, it returns early and leaves the previous blocks unchanged.
	/// </summary>
	public void CalcAttr()
	{
		//基本属性
		ResItem item = EquipSys.GetEquipConfig(m_equipID.equip_id);
		if (item == null) return;


		_m_baseAttr.hp = item.maxHP;
		_m_baseAttr.attack = item.attack;
		_m_baseAttr.defense = item.defense;
		_m_baseAttr.magicDefense = item.magicDefense;
		_m_baseAttr.crit = item.crit;
		_m_baseAttr.hit = item.hit;
		_m_baseAttr.dodge = item.dodge;

		// Awakening moves each base stat toward the next item's stat by ratio per stage, truncated
		// to int. For example, attack 100, next item attack 200, ratio 0.1 and awake 3 give 100 +
		// (int)(100×0.1×3) = 130.
		ResItem awakeItem = EquipSys.GetEquipConfig(item.getequip);
		if (awakeItem != null)
		{
			_m_baseAttr.hp += (int)((awakeItem.maxHP - item.maxHP) * item.ratio * m_awake);
			_m_baseAttr.attack += (int)((awakeItem.attack - item.attack) * item.ratio * m_awake);
			_m_baseAttr.defense += (int)((awakeItem.defense - item.defense) * item.ratio * m_awake);
			_m_baseAttr.magicDefense += (int)((awakeItem.magicDefense - item.magicDefense) * item.ratio * m_awake);
			_m_baseAttr.crit += (int)((awakeItem.crit - item.crit) * item.ratio * m_awake);
			_m_baseAttr.hit += (int)((awakeItem.hit - item.hit) * item.ratio * m_awake);
			_m_baseAttr.dodge += (int)((awakeItem.dodge - item.dodge) * item.ratio * m_awake);
		}
		//强化属性
		EquipUpgrade eu = EquipSys.GetEquipUpgradeConfig(m_strengthLv);//strengthlevel表
		ResEquipQuality qualityData = EquipSys.GetEquipPromotionConfig(m_promotionLv);
		// powerup is in thousandths, so 100 gives f = 0.1; a missing promotion row gives 0.
		float f = qualityData == null ? 0 : qualityData.powerup / 1000f;
		// Bonus = base × (factor + f − 1), so a factor of 1 with f 0 adds nothing. For example,
		// base hp 1000, eu.hp 1.2 and f 0.1 give (int)(1000×0.3) = 300.
		_m_strengthAttr.hp = (int)(_m_baseAttr.hp * (eu.hp + f - 1));
		_m_strengthAttr.attack = (int)(_m_baseAttr.attack * (eu.attack + f - 1));
		_m_strengthAttr.defense = (int)(_m_baseAttr.defense * (eu.defense + f - 1));
		_m_strengthAttr.magicDefense = (int)(_m_baseAttr.magicDefense * (eu.magicDefense + f - 1));
		_m_strengthAttr.crit = (int)(_m_baseAttr.crit * (eu.crit + f - 1));
		_m_strengthAttr.hit = (int)(_m_baseAttr.hit * (eu.hit + f - 1));
		_m_strengthAttr.dodge = (int)(_m_baseAttr.dodge * (eu.dodge + f - 1));

		// Zeroes the refine block and sums each entry's seven stats into it.
		if (_m_attrAdv != null && _m_attrAdv.Count > 0)
		{
			_m_advAttr.hp = 0;
			_m_advAttr.attack = 0;
			_m_advAttr.defense = 0;
			_m_advAttr.magicDefense = 0;
			_m_advAttr.crit = 0;
			_m_advAttr.hit = 0;
			_m_advAttr.dodge = 0;
			for (int i = 0; i < _m_attrAdv.Count; ++i)
			{
				_m_advAttr.hp += _m_attrAdv[i].attradv_hp;
				_m_advAttr.attack += _m_attrAdv[i].attradv_attack;
				_m_advAttr.defense += _m_attrAdv[i].attradv_defense;
				_m_advAttr.magicDefense += _m_attrAdv[i].attradv_magicDefense;
				_m_advAttr.crit += _m_attrAdv[i].attradv_crit;
				_m_advAttr.hit += _m_attrAdv[i].attradv_hit;
				_m_advAttr.dodge += _m_attrAdv[i].attradv_dodge;
			}
		}

		//总属性
		_m_totalAttr.hp = _m_baseAttr.hp + _m_strengthAttr.hp + _m_advAttr.hp;
		// Totals are base plus strength plus refine sum; for example, 1000 + 300 + 50 hp gives
		// 1350.
		_m_totalAttr.attack = _m_baseAttr.attack + _m_strengthAttr.attack + _m_advAttr.attack;
		_m_totalAttr.defense = _m_baseAttr.defense + _m_strengthAttr.defense + _m_advAttr.defense;
		_m_totalAttr.magicDefense = _m_baseAttr.magicDefense + _m_strengthAttr.magicDefense + _m_advAttr.magicDefense;
		_m_totalAttr.crit = _m_baseAttr.crit + _m_strengthAttr.crit + _m_advAttr.crit;
		_m_totalAttr.hit = _m_baseAttr.hit + _m_strengthAttr.hit + _m_advAttr.hit;
		_m_totalAttr.dodge = _m_baseAttr.dodge + _m_strengthAttr.dodge + _m_advAttr.dodge;

		//不带成长总属性
		_m_totalAttrNoAdv.hp = _m_baseAttr.hp + _m_strengthAttr.hp;
		// Same total without the refine sum, e.g. 1300 for the figures above.
		_m_totalAttrNoAdv.attack = _m_baseAttr.attack + _m_strengthAttr.attack;
		_m_totalAttrNoAdv.defense = _m_baseAttr.defense + _m_strengthAttr.defense;
		_m_totalAttrNoAdv.magicDefense = _m_baseAttr.magicDefense + _m_strengthAttr.magicDefense;
		_m_totalAttrNoAdv.crit = _m_baseAttr.crit + _m_strengthAttr.crit;
		_m_totalAttrNoAdv.hit = _m_baseAttr.hit + _m_strengthAttr.hit;
		_m_totalAttrNoAdv.dodge = _m_baseAttr.dodge + _m_strengthAttr.dodge;
	}

	/// <summary>
	/// Score is 0 when no row is cached or no upgrade row exists for the strength level.
	/// </summary>
	public void CalcScore()
	{

		if (_m_tableData == null)
		{
			m_score = 0;
			return;
		}
		EquipUpgrade eu = EquipSys.GetEquipUpgradeConfig(m_strengthLv);
		if (eu == null)
		{
			m_score = 0;
			return;
		}

		ResItem curItem = EquipSys.GetEquipConfig(m_equipID.equip_id);
		ResItem nxtItem = EquipSys.GetEquipConfig(curItem.getequip);
		int extra = 0;
		ResEquipQuality qualityData = EquipSys.GetEquipPromotionConfig(m_promotionLv);
		float f = qualityData == null ? 0 : qualityData.powerup / 1000f;
		if (!NullUtil.IsNull(nxtItem))
		{
			// Awakening extra = ((next score − current score) × (eu.score + f) + extrascore
			// difference) × ratio × awake. For example, 500 vs 400, eu.score 1.2, f 0.1,
			// extrascore difference 20, ratio 0.1 and awake 2 give (130 + 20) × 0.2 = 30.
			extra = (int)(((nxtItem.score - curItem.score) * (eu.score + f) + (nxtItem.extrascore - curItem.extrascore)) * curItem.ratio * m_awake);
		}
		else
		{
			extra = 0;
		}
		//		refines 百分比成长属性
		int refineScore = 0;
		// Reads through the property, which creates an empty list when none is set.
		if (m_attrAdv != null)
		{
			for (int i = 0; i < m_attrAdv.Count; ++i)
			{
				refineScore += m_attrAdv[i].attradv_score;
			}
		}
		// Continuing the example: table score 400×1.3 = 520, plus extrascore 50, plus extra 30,
		// plus refine 10 gives 610.
		m_score = (int)(_m_tableData.score * (eu.score+f)) + _m_tableData.extrascore + extra + refineScore;
	}

	/// <summary>
	/// Stores the row's raw score with no level scaling, or 0 when no row is cached.
	/// </summary>
	public void SetTableScore()
	{
		if (_m_tableData == null)
		{
			_m_tableScore = 0;
			return;
		}
		_m_tableScore = _m_tableData.score;
	}
}

/// <summary>
/// Seven combat stats, each kept in an EvalueInit wrapper and exposed as an int property.
/// </summary>
public class EquipAttribute
{
	private EvalueInit _m_hp = new EvalueInit(0);
	public int hp
	{
		get
		{
			return _m_hp.m_value;
		}
		set
		{
			_m_hp.m_value = value;
		}
	}
	private EvalueInit _m_attack = new EvalueInit(0);
	public int attack
	{
		get
		{
			return _m_attack.m_value;
		}
		set
		{
			_m_attack.m_value = value;
		}
	}
	private EvalueInit _m_defense = new EvalueInit(0);
	public int defense
	{
		get
		{
			return _m_defense.m_value;
		}
		set
		{
			_m_defense.m_value = value;
		}
	}
	private EvalueInit _m_magicDefense = new EvalueInit(0);
	public int magicDefense
	{
		get
		{
			return _m_magicDefense.m_value;
		}
		set
		{
			_m_magicDefense.m_value = value;
		}
	}
	private EvalueInit _m_crit = new EvalueInit(0);
	public int crit
	{
		get
		{
			return _m_crit.m_value;
		}
		set
		{
			_m_crit.m_value = value;
		}
	}
	private EvalueInit _m_hit = new EvalueInit(0);
	public int hit
	{
		get
		{
			return _m_hit.m_value;
		}
		set
		{
			_m_hit.m_value = value;
		}
	}
	private EvalueInit _m_dodge = new EvalueInit(0);
	public int dodge
	{
		get
		{
			return _m_dodge.m_value;
		}
		set
		{
			_m_dodge.m_value = value;
		}
	}
	public EquipAttribute()
	{
		Init();
	}
	/// <summary>
	/// Copies the seven values, so later changes to either block do not affect the other.
	/// </summary>
	public EquipAttribute(EquipAttribute ea)
	{
		hp = ea.hp;
		attack = ea.attack;
		defense = ea.defense;
		magicDefense = ea.magicDefense;
		crit = ea.crit;
		hit = ea.hit;
		dodge = ea.dodge;
	}

	public void Init()
	{
		hp = 0;
		attack = 0;
		defense = 0;
		magicDefense = 0;
		crit = 0;
		hit = 0;
		dodge = 0;
	}

	/// <summary>
	/// Has the same effect as Init: all seven stats become 0.
	/// </summary>
	public void Reset()
	{
		hp = 0;
		attack = 0;
		defense = 0;
		magicDefense = 0;
		crit = 0;
		hit = 0;
		dodge = 0;
	}
}
