using UnityEngine;
using System.Collections.Generic;
using zenrelin;

/// <summary>
/// Area of a buff. The raw table values in attr are scaled by VALUE_RATIO.
/// </summary>
public class CBuffArea
{
	/// <summary>
	/// 0自身 1目标
	/// </summary>
	public int m_center;
	/// <summary>
	/// 形状 1 单体, 2矩形,3扇形
	/// </summary>
	public int m_type;
	/// <summary>
	/// 参1与参2同额外参数代表不同属性: shap为矩形时，参1，2表示矩形区域的长，宽， shap为扇形时，参1表示包含角度
	/// </summary>
	public Vector2 m_areaattr;
	
	public CBuffArea(int center,int type,List<int> areaattr)
	{
		m_center = center;
		m_type = type;
		// attr supplies the two extents, for example length and width for a rectangle, after
		// scaling by VALUE_RATIO.
		m_areaattr = TortaDorTools.ListToVect2(areaattr) * Constants.VALUE_RATIO;
	}

	public CBuffArea()
	{

	}
}
public class BuffParticle
{
	/// <summary>
	/// 特效名
	/// </summary>
	public string m_name;
	/// <summary>
	/// 决定特效是由buff自身触发（0）还是目标携带的buff触发（1）
	/// </summary>
	public int m_target;
	/// <summary>
	/// 特效的起始时间
	/// </summary>
	public float m_startTime;
	/// <summary>
	/// 特效的结束时间
	/// </summary>
	public float m_endTime;
	/// <summary>
	/// 0特效附加在buff目标位置上,1特效附加在buff目标的boneid上,2特效附加在绝对坐标systemconstant.特效坐标上
	/// </summary>
	public int m_pos;
	/// <summary>
	/// 特效挂载的骨骼
	/// </summary>
	public string m_boneName;

	public BuffParticle(ResBuffParticle buffParticle)
	{
		m_name = buffParticle.name;
		m_target = buffParticle.target;
		// Table times are integers scaled by TIME_RATIO into game time.
		m_startTime = buffParticle.startTime * Constants.TIME_RATIO;
		m_endTime = buffParticle.endTime * Constants.TIME_RATIO;
		m_pos = buffParticle.pos;
		m_boneName = buffParticle.boneName;
	}
}
/// <summary>
/// Runtime buff built from the ResBuffList table entry. m_initSuccess stays false when the id has
/// no entry, and every other field then keeps its default.
/// </summary>
public class CBuff
{
	/// <summary>m_shapeType values past the creature shapes (CreatureData.Shape_*, 7 large when normally attacked).</summary>
	public enum CreatureTemp
	{
		CreatureMonster = 8,
	}

	/// <summary>m_hitType: 0 does nothing.</summary>
	public enum BuffHitType
	{
		BHT_None = 0,
	}

	public bool m_initSuccess { get; private set; }

	public int m_id;
	public string m_name;
	public string m_remark;
	/// <summary>
	/// 持续时间
	/// </summary>
	public float m_duration;
	/// <summary>
	/// 两次buff效果的触发间隔
	/// </summary> 
	public float m_intervalTime;
	/// <summary>
	///buff范围描述
	/// </summary>
	public CBuffArea m_buffArea;
	/// <summary>
	/// buff的效果类型（伤害、状态）
	/// </summary>
	public int m_effectType;
	/// <summary>
	/// 决定生效目标是被攻击对象还是自己
	/// </summary>
	public int m_effectTarget;
	/// <summary>
	/// buff效果的具体id
	/// </summary>
	public int m_effectId;
	/// <summary>
	/// buff效果的值是固定值还是百分比
	/// </summary>
	public int m_effectValueType;
	/// <summary>
	/// buff的cd
	/// </summary>
	public float m_cooldown;
	/// <summary>
	/// buff的图标
	/// </summary>
	public string m_buffico;
	/// <summary>
	/// buff是否可以用ICON来表现 0表示可以ICON表现,1表示不能表现 
	/// </summary>
	public int m_buffIcoIsvisible;
	/// <summary>
	/// buff图标是否初始化过了
	/// </summary>
	public bool m_isInitBuffIcon;
	/// <summary>
	/// buff特效是否初始化了
	/// </summary>
	public bool m_isInitBuffFx;
	/// <summary>
	/// buff文字是否初始化了
	/// </summary>
	public bool m_isInitBuffText;
	/// <summary>
	/// buff类型1 Debuff, 2 Buff
	/// </summary>
	public int m_type;
	/// <summary>
	/// 创建时间
	/// </summary>
	public float m_startTime;
	/// <summary>
	/// 第一次触发UI的时间
	/// </summary>
	public float m_uiStartTime;
	/// <summary>
	/// 间隔开始时间
	/// </summary>
	public float m_intervalStartTime;

	public bool m_isTempBuff;
	/// <summary>
	/// 延时触发时间
	/// </summary>
	public float m_delayTime;
	/// <summary>
	/// buff的增长值
	/// </summary>
	public int m_growUpType;
	/// <summary>
	/// 需求武器类型 0不限1重剑2妖刀3琴4弓
	/// </summary>
	public int m_weaponType;
	/// <summary>
	/// 伤害类型 1通用2万针
	/// </summary>
	public int m_damageType;
	/// <summary>
	/// buff组，拥有相同的组id的buff的生命时间刷新等
	/// </summary>
	public int m_groupType;
	/// <summary>
	/// 需要触发飘字内容
	/// </summary>
	public string m_text;
	/// <summary>
	/// 触发时间
	/// </summary>
	public float m_effectStartTime;
	/// <summary>
	/// effect是否已经开始延时
	/// </summary>
	public bool m_isEffectDelayStart;
	/// <summary>
	/// effect是否已经开始结束
	/// </summary>
	public bool m_isEffectDelayEnd;
	/// <summary>
	/// 是否死亡触发
	/// </summary>
	public bool m_isDieTrigger;

	//是否初始化成功了
	public bool m_hasInitSuc;
	//特效是否死亡后要删除
	public bool m_isFxClearAfterDeath;
	//是否已经触发过了
	public bool m_hasTrigger;
	//是否为卡牌BUFF
	public bool m_isCardBuff;
	/// <summary>
	/// buff类型
	/// </summary>
	public int m_buffkind;
	//触发技能
	public int m_triggerSkillId;

	//抓波迪安幽灵形态增加buff 形状类型
	public int m_shapeType;
	/// <summary>
	/// 1表示保存数据 ，0不保存
	/// </summary>
	public bool m_showRTPVPBattleEffect;
	/// <summary>
	/// 命中类型描述, 目前策划给的数据有1,2,3,5(1:高速 2：震屏 3、摄像机动作 5、顿帧,0不处理)
	/// </summary>
	public int m_hitType;
	/// <summary>
	///命中值描述， 这个值，根据hit_type确定不同含义
	/// </summary>
	public float m_hitValue;
	/// <summary>
	/// 是否为可重置Buff
	/// </summary>
	public bool m_isResetBuff;
	/// <summary>
	/// CC次数
	/// </summary>
	public int m_ccTimes;
	
	public float m_effectRate = 1.0f;
	public List<float> m_buffEffectMiscValue = new List<float>();
	public int m_skillLevel = 1;
	
	public string m_bonusName = "";
	//buff特效列表
	public List<BuffParticle> m_buffParticleList = new List<BuffParticle>();
	//BUFF条件
	public List<ResBuffCondition> mConditions = new List<ResBuffCondition>();
	public CBuff(int id)
	{
		m_initSuccess = false;
		ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();
		// Falls back to a scene object named "ResourceSys" when the game system is not registered
		// yet.
		if (res_sys == null)
			res_sys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();

		m_resBuff = (ResBuff)res_sys.GetEntry<ResBuffList>(id);
		if (m_resBuff == null)
			return;

		m_id = m_resBuff.ID;
		m_name = m_resBuff.name;
		m_remark = m_resBuff.remark;
		// A duration of -1 becomes infinity, so time-based expiry never ends this buff.
		if (m_resBuff.duration == -1)	// 取值为-1代表遮罩一直显示直到buff消失
			m_duration = float.PositiveInfinity;
		else 
			m_duration = m_resBuff.duration * Constants.TIME_RATIO;
		m_intervalTime = m_resBuff.intervalTime * Constants.TIME_RATIO;
		m_buffArea = new CBuffArea(m_resBuff.area.centerType,m_resBuff.area.type,m_resBuff.area.attr);
		m_effectType = m_resBuff.effecttype;
		m_effectValueType = m_resBuff.effectvalueType;
		for(int i=0; i<m_resBuff.effectmiscValue.Count; i++) 
		{ 
			// Values for effect type 4, or for value type 1, are kept raw. All others are scaled
			// by VALUE_RATIO, so a stored 500 would become 500 * VALUE_RATIO.
			if(m_effectType == 4 || m_effectValueType == 1)
				m_buffEffectMiscValue.Add(m_resBuff.effectmiscValue[i]); 
			else 
				m_buffEffectMiscValue.Add(m_resBuff.effectmiscValue[i] * Constants.VALUE_RATIO);
		}
		m_effectTarget = m_resBuff.effecttarget;
		for(int i=0; i<m_resBuff.condition.Count; i++) 
		{
			ResBuffCondition rc = m_resBuff.condition[i];
			// Conditions with type 0 are dropped, so mConditions holds only conditions that are
			// checked.
			if(0 == rc.type)
				continue;
			mConditions.Add(rc);
		}			
		m_type = m_resBuff.bufftype;
		m_effectId = m_resBuff.effectid;
		m_effectRate = m_resBuff.effectrate * Constants.VALUE_RATIO;
		m_cooldown = m_resBuff.cooldown * Constants.TIME_RATIO;
		m_buffIcoIsvisible = m_resBuff.isvisible;
		m_buffico = m_resBuff.buffico;
		m_delayTime = m_resBuff.delayTime * Constants.TIME_RATIO;
		m_growUpType = m_resBuff.growUpType;
		m_weaponType = m_resBuff.weapontype;
		// The group takes the same growUpType value as m_growUpType, so both fields always match
		// after this constructor.
		m_groupType = m_resBuff.growUpType;
		m_damageType = m_resBuff.damagetype;
		m_effectStartTime = m_resBuff.effectStartTime * Constants.TIME_RATIO;
		m_buffkind = m_resBuff.buffkind;
		m_hitType = m_resBuff.hitType;
		m_hitValue = m_resBuff.hitValue * Constants.VALUE_RATIO;
		// 修改后的数据库中，IsReset初值为1
		m_isResetBuff = m_resBuff.IsReset == 0;
		for (int index=0; index < m_resBuff.fx.Count; index++) 
		{
			// Effect rows without a name are skipped.
			if(!string.IsNullOrEmpty(m_resBuff.fx[index].name))
			{
				BuffParticle particle = new BuffParticle(m_resBuff.fx[index]);
				m_buffParticleList.Add(particle);
			}
		}
		m_text = m_resBuff.text;
		m_hasInitSuc = true;
		m_shapeType = m_resBuff.shapetype;
		m_showRTPVPBattleEffect = m_resBuff.displayeffects == 1;
		m_initSuccess = true;
	}
	/// <summary>
	/// Copy constructor. m_buffArea, m_resBuff and the BuffParticle and condition elements are
	/// shared with the source, while the lists themselves are new. Fields not listed here keep
	/// their defaults, and m_initSuccess is set to true regardless of the source.
	/// </summary>
	public CBuff(CBuff buff)
	{
		m_id = buff.m_id;
		m_name = buff.m_name;
		m_remark = buff.m_remark;
		m_duration = buff.m_duration;
		m_resBuff = buff.m_resBuff;
		m_buffArea = buff.m_buffArea;
		m_effectType = buff.m_effectType;
		m_effectTarget = buff.m_effectTarget;
		m_effectId = buff.m_effectId;
		m_effectValueType = buff.m_effectValueType;
		m_buffIcoIsvisible = buff.m_buffIcoIsvisible;
		m_growUpType = buff.m_growUpType;
		m_skillLevel = buff.m_skillLevel;

		m_intervalTime = buff.m_intervalTime;
		m_effectRate = buff.m_effectRate;
		m_buffEffectMiscValue.AddRange(buff.m_buffEffectMiscValue);
		m_cooldown = buff.m_cooldown;
		m_startTime = buff.m_startTime;
		m_intervalStartTime = buff.m_intervalStartTime;
		m_delayTime = buff.m_delayTime;
		m_buffico = buff.m_buffico;
		m_isInitBuffFx = buff.m_isInitBuffFx;
		m_isInitBuffIcon = buff.m_isInitBuffIcon;
		m_isInitBuffText = buff.m_isInitBuffText;
		mConditions.Clear();
		for(int i=0; i<buff.mConditions.Count; i++)
		{
			mConditions.Add(buff.mConditions[i]);
		}	
		m_isTempBuff = buff.m_isTempBuff;
		m_text = buff.m_text;
		m_type = buff.m_type;
		m_effectStartTime = buff.m_effectStartTime;
		m_buffParticleList = new List<BuffParticle>();
		m_buffParticleList.AddRange(buff.m_buffParticleList);
		m_triggerSkillId = buff.m_triggerSkillId;
		m_buffkind = buff.m_buffkind;
		m_shapeType = buff.m_shapeType;
		m_showRTPVPBattleEffect = buff.m_showRTPVPBattleEffect;
		m_hitType = buff.m_hitType;
		m_hitValue = buff.m_hitValue;
		m_initSuccess = true;

	}


	public ResBuff m_resBuff;
}
