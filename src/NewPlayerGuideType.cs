/*
 * Defines the trigger and execution type codes for the guide system and turns those codes into
 * condition and execution objects through lookup tables and reflection.
 * NewPlayerGuideStepConditionData carries a condition type with its parameters as strings. These
 * are filled from a table row, an int list, a string list or array, or a float dictionary. Its
 * typed accessors fall back to defaults on missing or bad values. Every Init overload appends to
 * m_params instead of replacing it. NewPlayerGuideTriggerData pairs such condition data with a
 * frame number.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public enum NewPlayerGuideConditionType
{
	/// <summary>
	/// Used for condition data built only to evaluate a condition with no event type attached, as
	/// CheckGuidePurpose does.
	/// </summary>
	None = -1,

	EnterScene = 0,

	EquipEquipment = 1,

	UIWindow = 2,

	Door = 3,

	PlayerLevelUp = 4,

	SkillLevelUp = 5,

	EnterLevel = 6,

	CompleteLevel = 7,

	ObtainItem = 8,

	EquipCard = 9,

	OpenSystem = 10,

	KillMonster = 11,

	RageFull = 12,

	ObtainStar = 13,

	EvolveEquipment = 14,

	MoneyLack = 15,

	CompleteTask = 16,

	EquipCardEquipment = 17,

	ObtainCard = 18,

	AddFriend = 19,

	SendFlower = 20,

	VIPLevelUp = 21,

	ClickButton = 31,

	ClickGuideBG = 32,

	ObtaicSkill = 33,

	TriggerMonster = 35,

	TriggerQTE = 36,
	
	EquipedSecondaryWeapon = 37,
	
	Special = 38,
	
	ObtainWeapon = 39,

	MonsterDistance = 40,

	CheckIn = 41,
	
	HaveCard = 42,

	CardEvolve = 43,

	BeGuildLeader = 44,
	
	Collapse = 45,

	GuildLevel = 46,

	ReceiveTaskReward = 47,

	/// <summary>
	/// UICtrl and ReceiveTaskReward have no entry in m_ctMap, so ToConditionObject returns null for
	/// them. Codes 22 to 30 and 34 are not defined.
	/// </summary>
	UICtrl = 100,
}

public enum NewPlayerGuideExecuteType
{
	None = -1,
	
	ShowUI = 0,

	/// <summary>
	/// No code 1 is defined, so an int 1 passed through ToExecutionObject finds no map entry and
	/// yields null.
	/// </summary>
	TriggerSp = 2,
}



public static class NewPlayerGuideTypeUtil
{
	/// <summary>
	/// Maps each condition code to the class instantiated for it; a code absent here cannot produce
	/// a condition object.
	/// </summary>
	private static Dictionary<NewPlayerGuideConditionType,Type> m_ctMap = new Dictionary<NewPlayerGuideConditionType, Type>()
	{
		{NewPlayerGuideConditionType.EnterScene,typeof(NewPlayerGuideStepConditionEnterScene)},
		{NewPlayerGuideConditionType.EquipEquipment,typeof(NewPlayerGuideStepConditionEquipEquipment)},
		{NewPlayerGuideConditionType.UIWindow,typeof(NewPlayerGuideStepConditionUIWindow)},
		{NewPlayerGuideConditionType.Door,typeof(NewPlayerGuideStepConditionDoor)},
		{NewPlayerGuideConditionType.PlayerLevelUp,typeof(NewPlayerGuideStepConditionPlayerLevelUp)},
		{NewPlayerGuideConditionType.SkillLevelUp,typeof(NewPlayerGuideStepConditionSkillLevelUp)},
		{NewPlayerGuideConditionType.EnterLevel,typeof(NewPlayerGuideStepConditionEnterLevel)},
		{NewPlayerGuideConditionType.CompleteLevel,typeof(NewPlayerGuideStepConditionCompleteLevel)},
		{NewPlayerGuideConditionType.ObtainItem,typeof(NewPlayerGuideStepConditionObtainItem)},
		{NewPlayerGuideConditionType.EquipCard,typeof(NewPlayerGuideStepConditionEquipCard)},
		{NewPlayerGuideConditionType.OpenSystem,typeof(NewPlayerGuideStepConditionOpenSystem)},
		{NewPlayerGuideConditionType.KillMonster,typeof(NewPlayerGuideStepConditionKillMonster)},
		{NewPlayerGuideConditionType.RageFull,typeof(NewPlayerGuideStepConditionRageFull)},
		{NewPlayerGuideConditionType.ObtainStar,typeof(NewPlayerGuideStepConditionObtainStar)},
		{NewPlayerGuideConditionType.EvolveEquipment,typeof(NewPlayerGuideStepConditionEvolveEquipment)},
		{NewPlayerGuideConditionType.MoneyLack,typeof(NewPlayerGuideStepConditionMoneyLack)},
		{NewPlayerGuideConditionType.CompleteTask,typeof(NewPlayerGuideStepConditionCompleteTask)},
		{NewPlayerGuideConditionType.EquipCardEquipment,typeof(NewPlayerGuideStepConditionEquipCardEquipment)},
		{NewPlayerGuideConditionType.ObtainCard,typeof(NewPlayerGuideStepConditionObtainCard)},
		{NewPlayerGuideConditionType.AddFriend,typeof(NewPlayerGuideStepConditionAddFriend)},
		{NewPlayerGuideConditionType.SendFlower,typeof(NewPlayerGuideStepConditionSendFlower)},
		{NewPlayerGuideConditionType.VIPLevelUp,typeof(NewPlayerGuideStepConditionVIPLevelUp)},
		{NewPlayerGuideConditionType.ClickButton,typeof(NewPlayerGuideStepConditionClickButton)},
		{NewPlayerGuideConditionType.ClickGuideBG,typeof(NewPlayerGuideStepConditionClickGuideBG)},
		{NewPlayerGuideConditionType.ObtaicSkill,typeof(NewPlayerGuideConditionObtainSkill)},
		{NewPlayerGuideConditionType.TriggerMonster,typeof(NewPlayerGuideStepConditionTriggerMonster)},
		{NewPlayerGuideConditionType.TriggerQTE,typeof(NewPlayerGuideStepConditionTriggerQTE)},
		{NewPlayerGuideConditionType.EquipedSecondaryWeapon,typeof (NewPlayerGuideStepConditionEquipSecondaryWeapon)},
		{NewPlayerGuideConditionType.Special,typeof(NewPlayerGuideStepConditionSpecial)},
		{NewPlayerGuideConditionType.ObtainWeapon,typeof(NewPlayerGuideStepConditionObtainWeapon)},
		{NewPlayerGuideConditionType.MonsterDistance,typeof(NewPlayerGuideStepConditionMonsterDistance)},
		{NewPlayerGuideConditionType.CheckIn,typeof(NewPlayerGuideStepConditionCheckIn)},
		{NewPlayerGuideConditionType.HaveCard,typeof(NewPlayerGuideStepConditionHaveCard)},
		{NewPlayerGuideConditionType.CardEvolve,typeof(NewPlayerGuideStepConditionCardEvolve)},
		{NewPlayerGuideConditionType.BeGuildLeader,typeof(NewPlayerGuideStepConditionBeGuildLeader)},
		{NewPlayerGuideConditionType.Collapse,typeof(NewPlayerGuideStepConditionCollapse)},
		{NewPlayerGuideConditionType.GuildLevel,typeof(NewPlayerGuideStepConditionGuildLevel)},
	};

    /// <summary>
    /// The execution counterpart of m_ctMap, covering only ShowUI and TriggerSp.
    /// </summary>
    private static Dictionary<NewPlayerGuideExecuteType, Type> m_etMap = new Dictionary<NewPlayerGuideExecuteType, Type>()
	{
		{ NewPlayerGuideExecuteType.ShowUI, typeof(NewPlayerGuideStepExecutionShowUI) },
		{ NewPlayerGuideExecuteType.TriggerSp, typeof(NewPlayerGuideStepTriggerSp)},
        
	};

    public static NewPlayerGuideStepCondition ToConditionObject(this NewPlayerGuideConditionType t)
    {
        if (!m_ctMap.ContainsKey(t))
        {
            return null;
        }
        
        // Creates a fresh instance through the type's parameterless constructor on every call; the
        // as-cast yields null if the mapped type is not a NewPlayerGuideStepCondition.
        return Activator.CreateInstance(m_ctMap[t]) as NewPlayerGuideStepCondition;
    }
    
    public static NewPlayerGuideStepCondition ToConditionObject(this int t)
    {
        // Lets raw table integers, such as a condition row's type, be converted directly. C#
        // allows any int in the cast, and undefined codes fall through to the null result.
        return ((NewPlayerGuideConditionType)t).ToConditionObject();
    }

    public static NewPlayerGuideStepExecution ToExecutionObject(this int t)
	{
		return ((NewPlayerGuideExecuteType)t).ToExecutionObject();
	}
	
	public static NewPlayerGuideStepExecution ToExecutionObject(this NewPlayerGuideExecuteType t)
	{
		if (!m_etMap.ContainsKey(t))
        {
			return null;
        }

		return Activator.CreateInstance(m_etMap[t]) as NewPlayerGuideStepExecution;
	}
}


public class NewPlayerGuideStepConditionData
{
	public NewPlayerGuideConditionType m_type;
	public List<string> m_params;
    public Dictionary<int, List<float>> m_dictpars;
	public int m_ID;
	/// <summary>
	/// True only when the row's circle value is exactly 1; m_circleCount is not set by any member
	/// here.
	/// </summary>
	public bool m_circle;
	public int m_circleCount;

    /// <summary>
    /// Leaves m_params null, so an Init overload must run before the parameter accessors are
    /// called.
    /// </summary>
    public NewPlayerGuideStepConditionData()
    {
        
    }
	public NewPlayerGuideStepConditionData(int ID)
	{
		zenrelin.ResGuideStepCondition item = GameRoot.GetGameSystem<ResourceSys> ().GetEntry<zenrelin.ResGuideStepCondition> (ID) as zenrelin.ResGuideStepCondition;
		Init (item);
	}

	public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type,List<string> pars)
	{
		Init (type, pars);
	}

	public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type,params string[] pars)
	{
		Init (type, pars);
	}

    public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type, List<int> pars)
    {
        Init(type, pars);
    }

    /// <summary>
    /// Keeps the dictionary as given and creates an empty m_params, so GetParamsCount returns 0 and
    /// the string accessors fall back to their defaults.
    /// </summary>
    public NewPlayerGuideStepConditionData(NewPlayerGuideConditionType type, Dictionary<int, List<float>> pars)
    {
        m_dictpars = pars;
        m_type = type;
        if (NullUtil.IsNull(m_params))
        {
            m_params = new List<string>();
        }
    }

    public void Init(NewPlayerGuideConditionType type, List<int> pars)
    {
        if (NullUtil.IsNull(m_params))
        {
            m_params = new List<string>();
        }

        m_type = type;

        // Each int becomes its decimal string, so {3, 15} appends "3" and "15".
        for (int i = 0; i < pars.Count; i++)
        {
            m_params.Add(pars[i].ToString());            
        }
    }
    
	public void Init(NewPlayerGuideConditionType type, params string[] pars)
	{
		if (NullUtil.IsNull (m_params)) {
			m_params = new List<string> ();
		}
		
		m_type = type;
		
		for (int i=0;i<pars.Length;i++) {
			m_params.Add(pars[i]);
		}
	}
	
	public void Init(NewPlayerGuideConditionType type, List<string> pars)
	{
		// Copies the list to an array to reuse the params overload.
		string[] p = pars.ToArray (); 

		Init (type, p);
	}

	public void Init (zenrelin.ResGuideStepCondition rgsc)
	{
		if (NullUtil.IsNull (m_params)) {
			m_params = new List<string> ();
			// Preallocates room for 100 parameters; the list still grows if a row has more.
			m_params.Capacity = 100;
		}

		m_type = (NewPlayerGuideConditionType)rgsc.type;

        m_circle = rgsc.circle == 1;

        m_ID = rgsc.ID;

		for (int i = 0; i < rgsc.param.Count; i++) {
			m_params.Add (rgsc.param [i]);
		}
	}

	public bool Equals(NewPlayerGuideStepConditionData npgtd)
	{
		if (npgtd.m_type != m_type)
			return false;

		// Only this object's parameters are walked, so they must be a prefix of the other's. {"a"}
		// equals {"a","b"}, but {"a","b"} does not equal {"a"}, and an empty list matches any list
		// of the same type.
		for (int i =0;i<m_params.Count;i++) {

			if (npgtd.m_params.Count <= i || !npgtd.m_params[i].Equals(m_params[i])) {
				return false;
			}
		}

		return true;
	}

	public string GetStringParam(int index)
	{
		// An index past the end gives an empty string, which the numeric and enum accessors then
		// treat as unparseable.
		if (index >= m_params.Count) {
			return "";
		}

		return m_params[index];
	}

	public int GetIntParam(int index)
	{
		int ret;

		// Missing or non-numeric parameters become 0: "12" gives 12, and "abc" gives 0.
		if (!Int32.TryParse (GetStringParam (index), out ret)) {

			ret = 0;
		}

		return ret;
	}

	public bool GetBoolParam(int index)
	{
		// Only a parameter that parses to exactly 1 is true; "2", "0" and missing parameters are
		// false.
		return GetIntParam (index) == 1;
	}

	/// <summary>
	/// Gets the string parameters in Enum format.
	/// </summary>
	public T GetEnumParam<T>(int index)
	{
		T ret;

		// The success result of TryParse is ignored, so whatever it writes to ret is returned
		// either way.
		EnumParser<T>.TryParse (GetStringParam (index), out ret);

		return ret;
	}

	public bool IsParamsContains(string value)
	{
		// An exact string match against all parameters, regardless of position.
		return m_params.Contains (value);
	}

	/// <summary>
	/// Gets the number of parameters.
	/// </summary>
	public int GetParamsCount()
	{
		return m_params.Count;
	}
}

public class NewPlayerGuideTriggerData
{
	/// <summary>
	/// A frame number stored alongside the condition data; this class only holds the pair.
	/// </summary>
	public int m_frame;
	public NewPlayerGuideStepConditionData m_npgtd;

	public NewPlayerGuideTriggerData(int frame,NewPlayerGuideStepConditionData npgtd)
	{
		m_frame = frame;
		m_npgtd = npgtd;
	}

}
