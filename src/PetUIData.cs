/*
 * Builds the stat block shown in the UI for one pet from its server record and its config tables.
 * The constructor does all the work. It reads the pet, monster and level-model entries, scales
 * each of the four base stats by level and adds the config base. It then totals a fight score from
 * the config score, the weighted stat gains above that base, and every skill's score.
 */
using System.Collections.Generic;
public class PetUIData
{
	public int m_HP;

	public int m_attack;

	public int m_defense;

	public int m_magicDefense;

	public int m_fight;

	public int m_petType;

	public tortador.Pet m_petInfo;

	public List<int> m_skills;

	public zenrelin.ResPet m_petCfg;

	public zenrelin.ResMonster m_ResMonsterCfg;

	private float m_coefficient = ConstantsData.GetValue(501817);

	/// <summary>
	/// CONSTANT_a weights the pet's minimum roll and CONSTANT_b divides the part rolled above that
	/// minimum, in the stat formulas below.
	/// </summary>
	private float CONSTANT_a = ConstantsData.GetValue(501832);

	private float CONSTANT_b = ConstantsData.GetValue(501817);

	private float CONSTANT_attack = ConstantsData.GetValue(501813);

	private float CONSTANT_hp = ConstantsData.GetValue(501814);

	private float CONSTANT_def = ConstantsData.GetValue(501815);

	private float CONSTANT_mag = ConstantsData.GetValue(501816);

	public PetUIData(tortador.Pet petInfo)
	{
		m_petInfo = petInfo;
		m_petCfg = Singleton<ResourceSys>.Instance.GetEntry<zenrelin.ResPetList>(petInfo.pet_id);
		m_ResMonsterCfg = Singleton<ResourceSys>.Instance.GetEntry<zenrelin.ResMonsterList>(m_petCfg.monsterid);
		m_skills = new List<int>();
		m_skills.AddRange(petInfo.inborn_skills);
		m_skills.AddRange(petInfo.random_skills);
		// Any ptype other than exactly "physical" counts as type 1.
		m_petType = ((petInfo.ptype == "physical") ? 0 : 1);
		zenrelin.ResPetModel entry = Singleton<ResourceSys>.Instance.GetEntry<zenrelin.ResPetModelList>(m_petInfo.pet_lev);
		// Example with minHP 10, HP 16, a 2, b 3: 10*2 + 6/3 = 22, times a level entry HP of 5 =
		// 110, plus a config HP of 40 = 150. The division is float because CONSTANT_b is a float;
		// the product is truncated before the base is added.
		m_HP = (int)((petInfo.minHP * CONSTANT_a + (petInfo.HP - petInfo.minHP) / CONSTANT_b) * entry.HP) + m_petCfg.HP;
		m_attack = (int)((petInfo.minatk * CONSTANT_a + (petInfo.attack - petInfo.minatk) / CONSTANT_b) * entry.attack) + m_petCfg.attack;
		m_defense = (int)((petInfo.mindef * CONSTANT_a + (petInfo.defense - petInfo.mindef) / CONSTANT_b) * entry.defense) + m_petCfg.defense;
		m_magicDefense = (int)((petInfo.minmgd * CONSTANT_a + (petInfo.magicDefense - petInfo.minmgd) / CONSTANT_b) * entry.magicDefense) + m_petCfg.magicDefense;
		// m_fight starts at 0 and is only added to here.
		m_fight += m_petCfg.score;
		// The config base is subtracted again so only the level-scaled part of each stat is
		// weighted into the score.
		m_fight += (int)((m_HP - m_petCfg.HP) * CONSTANT_hp);
		m_fight += (int)((m_attack - m_petCfg.attack) * CONSTANT_attack);
		m_fight += (int)((m_defense - m_petCfg.defense) * CONSTANT_def);
		m_fight += (int)((m_magicDefense - m_petCfg.magicDefense) * CONSTANT_mag);
		// Random skills are scored from the pet-skill table, while inborn skills below use the
		// general skill table.
		for (int i = 0; i < petInfo.random_skills.Count; i++)
		{
			zenrelin.ResPetSkill entry2 = Singleton<ResourceSys>.Instance.GetEntry<zenrelin.ResPetSkillList>(petInfo.random_skills[i]);
			m_fight += entry2.score;
		}
		for (int j = 0; j < petInfo.inborn_skills.Count; j++)
		{
			zenrelin.ResSkill entry3 = Singleton<ResourceSys>.Instance.GetEntry<zenrelin.ResSkillList>(petInfo.inborn_skills[j]);
			m_fight += entry3.score;
		}
	}
}
