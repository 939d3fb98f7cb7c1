/*
 * Holds the player's stamina as a lazily created singleton. LoadDate wraps the server Power data
 * in a PowerTime that tracks current value, maximum and regeneration. Until that has run, the
 * getters return 0, 1 or empty strings.
 */
using UnityEngine;
using tortador;
using zenrelin;

//游戏体力
public class PhysicalPower
{
    int m_byTime;
	
	public static PhysicalPower instance;
	
	ResourceSys m_sys;
	
	private PowerTime m_powerTime;

	public bool m_FinishedLoading;

	int m_MaxBuyTime = 5;
	
	/// <summary>
	/// 构造
	/// </summary>
	public PhysicalPower ()
	{
		
	}

	public static PhysicalPower CreateInstance()
	{
		if (instance == null)
		{
			instance = new PhysicalPower();
		}
		return instance;
	}

	/// <summary>
	/// 加载配置表
	/// </summary>
	public void LoadDate(Power power)
    {
        GameRoot.GetGameSystem<ResourceSys>();

		// Add and UpdateMaxPhysical use m_powerTime directly, so they need LoadDate first.
		m_powerTime=new PowerTime(power.maxNum,360,power.num,power.nexttime,EEventType.UI_Msg_ChangeMoneyAnim);
		m_byTime=power.times;
		m_MaxBuyTime = 1;

		m_FinishedLoading = true;
	}
	
	public int getPhysical()
    {
        if (NullUtil.IsNull(m_powerTime))
        {
            return 0;
        }
        else
        {
            return m_powerTime.CurValue;
        }
	}

	public void UpdateMaxPhysical(int data)
	{
		m_powerTime.MaxValue = data;
	}

	/// 通过等级查询体力加成
	public int GetAddPower(int oldLv,int newLv)
	{
		ResourceSys m_sys = GameRoot.GetGameSystem<ResourceSys>();
		int p=0;
		// Sums the physical bonus of role rows oldLv up to newLv - 1 and skips missing rows: oldLv
		// 3 and newLv 5 add rows 3 and 4, and oldLv >= newLv gives 0.
		for (int i=oldLv;i<newLv;i++) {
			var data = (Role)m_sys.GetEntry<ResRoleList>(i);
			if (data!=null ) {
				p+=data.physical;
			}
		}
		return p;
	}

	public int Add(int num)
	{
		m_powerTime.Add(num);
        return m_powerTime.CurValue;
	}
	
	public int getbyTime()
    {
		return m_byTime;
	}
	
	public void AddBuyTime()
    {
		++m_byTime;
	}
	
	public int getMaxByTime()
	{
		VIP lv = (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(VipSys.Instance.GetVipLv());
		// Overwrites the 1 set in LoadDate with the current VIP row's limit.
		m_MaxBuyTime = lv.physicallimit;
		return lv.physicallimit;
	}

	public int getMaxPhysicalNum()
	{
        if (m_powerTime != null)
        {
            return m_powerTime.MaxValue;
        }
        else
        {
            return 1;
        }
	}

	public string getNextTime()
    {
        if (m_powerTime != null)
        {
            return m_powerTime.NextTimeStr;
        }
        else
        {
            return "";
        }
	}

	public string getFullTime()
	{
        if (m_powerTime != null)
        {
            return m_powerTime.FullTimeStr;
        }
        else
        {
            return "";
        }
	}
}
