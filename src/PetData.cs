/*
 * Builds a pet's combat data from three table rows: the pet row by ID, the monster row by the pet
 * row's monster ID, and the model row by level. Quality values from qualityDic are combined with
 * these rows. InitSvrInfo then layers the server's spawn position, skills, name and country on
 * top. It must follow InitData, because it merges the server skills into the table skills InitData
 * loads. GetColorNameStr picks the colored name that InitSvrInfo builds for pets from another
 * country.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宠物数据.
/// </summary>
public class PetData : MonsterData
{
    	/// <summary>
	/// 宠物主人的ID.
	/// </summary>
	public long m_masterRoleID;
	
	/// <summary>
	/// 宠物ID.
	/// </summary>
	public int m_monsterID;
	/// <summary>
	/// Key built from the master role ID and pet ID, and used by PetSys for events and destruction.
	/// </summary>
	public PetSys.RTPetKey m_petKey;
	/// 宠物所属的控制器
	public string m_animalCtrlName;
	public GameObject m_gb;
	public bool m_isShowHP;
	
	public Vector3 m_bornPos = Vector3.zero;
	/// <summary>
	/// InitSvrInfo replaces this with the caller's list itself, not a copy.
	/// </summary>
	public List<int> m_passiveSkils = new List<int>();
	/// <summary>
	/// Filled with the table skills by InitData, then extended without duplicates by InitSvrInfo.
	/// </summary>
	public List<int> m_mainSkills = new List<int>();
	public int m_petType = 1;
	public int m_countryID;
	
	/// <summary>
	/// Each raw constant is divided by 100 and used as the Hit or Crit value. For example, a raw
	/// value of 95 becomes 0.95.
	/// </summary>
	private float ConstantsData_501818 = ConstantsData.GetValue(501818)/100.0f;
	private float ConstantsData_501819 = ConstantsData.GetValue(501819)/100.0f;
	/// <summary>
	/// Colored name, set by InitSvrInfo only for pets of another country.
	/// </summary>
	public string _m_name_f51414;
	public float m_scale = 1;
	
	/// <summary>
	/// Initializes the data by tableData.
	/// </summary>
	/// <param name="ID">I.</param>
	/// <param name="level">Level.</param>
	/// <param name="masterRoleID">Master role I.</param>
	public void InitData(int ID,int level, long masterRoleID, TortaDorDictionary<string,EvalueInit> qualityDic, int attackType)
	{
		ResourceSys resSys = ResourceSys.Instance;
		if (resSys == null)
		{
			// Without a singleton instance, this looks for a scene object named ResourceSys.
			resSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
		}
		// The table path is set before any lookup below.
		resSys.m_basicPath = Application.streamingAssetsPath + "/TableData/";
		
		zenrelin.ResPet tableData1 = resSys.GetEntry<zenrelin.ResPetList>(ID) as zenrelin.ResPet;
		// A missing row returns early, leaving earlier fields and m_hasInit unchanged.
		if ( tableData1 == null)
		{
			return;
		}
		zenrelin.ResMonster tableData = resSys.GetEntry<zenrelin.ResMonsterList>(tableData1.monsterid) as zenrelin.ResMonster;
		if ( tableData == null)
		{
			return;
		}
		zenrelin.ResPetModel modelData = resSys.GetEntry<zenrelin.ResPetModelList>(level) as zenrelin.ResPetModel;
		if(modelData == null)
        {
            return;
        }
		
		m_isShowHP = false;
		m_masterRoleID = masterRoleID;
		m_monsterID = tableData1.monsterid;
		m_scale = tableData1.modelsize;
		m_petKey = new PetSys.RTPetKey(masterRoleID,ID);
		m_animalCtrlName = tableData1.animalCtrlName;
		
		m_ID = ID;
		m_level = level;
		m_quality = tableData.quality;
		m_name = tableData.name;
		m_title = tableData.title;
		m_modelPath = tableData.modelPath;
		m_type = tableData.type;
		m_isTriggerQTE = tableData.isTriggerQTE==1;
	
		//最大生命= MinHP * Coefficient2 + (MaxHP – MinHP )*(1- Coefficient2)/ Coefficient + BigMonster.HP（白色）
		float tempCoefficient2 = ConstantsData.GetValue(EnumConstants.PetCoEfficient2);
		// The reciprocal of PetCoEfficient, used as the multiplier on each max-min spread.
		float tempCoefficient = 1.0f / ConstantsData.GetValue(EnumConstants.PetCoEfficient);
		int maxHP = qualityDic["HP"].m_value;
		int minHP = qualityDic["minHP"].m_value;
		// Example: min 100, max 300, Coefficient2 0.5 and PetCoEfficient 2 give 50 + 100 = 150.
		// With model HP 2 and pet row HP 20, this is 150 × 2 + 20 = 320.
		m_maxHP = (minHP * tempCoefficient2 + (maxHP - minHP ) * tempCoefficient)   *  modelData.HP + tableData1.HP;
		// Current HP starts full, truncated to a long.
		m_currentHP = (long)m_maxHP;

		// 攻击	MinAtk * Coefficient2 + (MaxAtk – MinAtk)*(1- Coefficient2)/ Coefficient + BigMonster.Atk（白色）
		m_attackType = attackType;
		// The same two locals are reused for attack and then the defences.
		maxHP = qualityDic["attack"].m_value;
		minHP = qualityDic["minatk"].m_value;
		SetValue(CreatureAttributeType.PhysicalAttack,CreatureAttributeValueType.Original,(minHP * tempCoefficient2 + (maxHP - minHP ) * tempCoefficient)*  modelData.attack+ tableData1.attack,AttrChangeType.None,0,0,0,true);
	
		//物理防御	MinDef * Coefficient2 + (MaxDef – MinDef)*(1- Coefficient2)/ Coefficient + BigMonster.Def（白色）
		maxHP = qualityDic["defense"].m_value;
		minHP = qualityDic["mindef"].m_value;
		SetValue(CreatureAttributeType.PhysicalDefense,CreatureAttributeValueType.Original,(minHP * tempCoefficient2 + (maxHP - minHP ) * tempCoefficient) * modelData.defense+ tableData1.defense,AttrChangeType.None,0,0,0,true);
		
	
		//魔法防御	MinMgd * Coefficient2 + (MaxMgd – MinMgd)*(1- Coefficient2)/Coefficient + BigMonster.Mgd（白色）
		maxHP = qualityDic["magicDefense"].m_value;
		minHP = qualityDic["minmgd"].m_value;
		SetValue(CreatureAttributeType.MagicDefense,CreatureAttributeValueType.Original,(minHP * tempCoefficient2 + (maxHP - minHP ) * tempCoefficient) * modelData.magicDefense+ tableData1.magicDefense,AttrChangeType.None,0,0,0,true);
		
		// 以下为固定值
		SetValue(CreatureAttributeType.Hit,CreatureAttributeValueType.Original,ConstantsData_501818,AttrChangeType.None,0,0,0,true);
		
		// Dodge is fixed at 0. The values below fix the speed, blood return, move speed add,
		// attack speed add and crit value rate.
		SetValue(CreatureAttributeType.Dodge,CreatureAttributeValueType.Original,0,AttrChangeType.None,0,0,0,true);
		
		SetValue(CreatureAttributeType.Crit,CreatureAttributeValueType.Original,ConstantsData_501819,AttrChangeType.None,0,0,0,true);
		
		// Move speed comes from the pet row, not the monster row.
		SetValue(CreatureAttributeType.MoveSpeed,CreatureAttributeValueType.Original,tableData1.speed,AttrChangeType.None,0,0,0,true);
		
		SetValue(CreatureAttributeType.BloodReturnCoef,CreatureAttributeValueType.Original,1,AttrChangeType.None,0,0,0,true);
		
		SetValue(CreatureAttributeType.MoveSpeedAdd,CreatureAttributeValueType.Original,1,AttrChangeType.None,0,0,0,true);
		
		SetValue(CreatureAttributeType.AttackSpeedAdd,CreatureAttributeValueType.Original,1,AttrChangeType.None,0,0,0,true);
		
		SetValue(CreatureAttributeType.CritValueRate,CreatureAttributeValueType.Original,1,AttrChangeType.None,0,0,0,true);
		
		m_shape = tableData.shape;
		m_mainSkills.Clear();
		m_mainSkills.AddRange(tableData.skill);        
		// All three attack distances are scaled by Constants.VALUE_RATIO.
		m_initAttackDistance = tableData.initialAttackDistance * Constants.VALUE_RATIO;
		m_minAttackDistance = tableData.minAttackDistance * Constants.VALUE_RATIO;
		m_maxAttackDistance = tableData.maxAttackDistance * Constants.VALUE_RATIO;
		m_deadVoise = tableData.deadvoise;
		m_aiType = tableData.aiType;
		m_chatTriggerType = tableData.chatTriggerType;
		m_chatTriggerValue = tableData.chatTriggerValue;
		m_chatContent = tableData.chatContent;
		m_chatAnim = tableData.chatAnim;
		m_attackType = attackType;
		// A table scale of 0 means 1. Any other value is scaled by VALUE_RATIO.
		m_modelScale = tableData.modelScale == 0?1:tableData.modelScale*Constants.VALUE_RATIO;
		m_head = tableData.head;
		m_petType = tableData1.type;
		m_triggerBuffIdList = tableData.BuffId;
		m_dropTrapIdList = tableData.dropTrapId;
		// These zero or empty checks keep the earlier values when the table leaves the field
		// unset.
		if (tableData.attacknum != 0)
		{
			m_attackNum = tableData.attacknum;
		}
		// m_hasInit is set before the birth buff and affix are applied.
		m_hasInit = true;
		
		if (tableData.birthbuff.Count != 0)
		{
			m_birthBuffId = tableData.birthbuff;
		}
		m_destroyIcon = tableData.destroyicon;
		
		if (tableData.affix != 0)
		{
			m_affix = tableData.affix;
		}
	}
	
	/// <summary>
	/// 初始化宠物服务器信息.
	/// </summary>
	/// <param name="bornPos">Born position.</param>
	/// <param name="passiveSkils">Passive skils.</param>
	/// <param name="mainSkills">Main skills.</param>
	/// <param name="name">Name.</param>
	/// <param name="svrHP">Svr hp.</param>
	public void InitSvrInfo(Vector3 bornPos, List<int> passiveSkils, List<int> mainSkills, string name, long svrHP = 0, int countryID = 0)
	{
		m_bornPos = bornPos;
		m_passiveSkils = passiveSkils;
		// Example: table skills {101,102} and server skills {102,103} become {101,102,103}.
		for (int i = 0,length = mainSkills.Count; i < length; i++)
		{
			if (!m_mainSkills.Contains(mainSkills[i]))
			{
				m_mainSkills.Add(mainSkills[i]);
			}
		}
		InitSkillList(m_mainSkills);
		m_name = name;
		// A server HP of 0 keeps the full HP set by InitData.
		if( svrHP != 0)
		{
			m_currentHP  = svrHP;	
		}
		m_countryID = countryID;
		// For pets of another country, the name is wrapped in a color tag. Substring drops the
		// brackets, leaving the six hex digits.
		if ( m_countryID > 0 && m_countryID != CAccMgr.Instance.CountryType)
		{
			string temp = "[f51414]";
			temp = temp.Substring(1,6);
			_m_name_f51414 = TortaDorString.LinkString("<color=#",temp,">",m_name,"</color>");
		}
	}
	
	/// <summary>
	/// Sets the gb.
	/// </summary>
	/// <param name="gb">Gb.</param>
	public void SetGB(GameObject gb)
	{
		m_gb = gb;
	}
	
	public string GetColorNameStr()
	{
		// Uses the same country test as InitSvrInfo, so the colored name is returned only when it
		// was built.
		if (m_countryID > 0 && m_countryID != CAccMgr.Instance.CountryType)
		{
			return _m_name_f51414;
		}
		return _m_name_cedfe7;
	}
}
