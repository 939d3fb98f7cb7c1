/*
 * Wraps one guide record loaded from the resource tables together with the step it drives. Init
 * must succeed before other members are used, because it fills m_data and creates m_step.
 * IsEligible and Equals read m_data, and the click, trigger and camera calls go to m_step.
 * Eligibility merges three checks: the player's level range, whether the guide's purpose
 * conditions are already all met, and a daily time window for one specific step. End and ForceEnd
 * both clear m_step, after which click checks allow everything and trigger collection adds
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewPlayerGuideModule
{
	public zenrelin.ResGuide m_data;
	public NewPlayerGuideStep m_step;
	int m_curStep;
	/// <summary>
	/// Null while no record is loaded, so callers can test it before Init has succeeded.
	/// </summary>
	public zenrelin.ResGuideID ID { get{ if(NullUtil.IsNull(m_data)){return null;} return m_data.ID; } }

	public bool Init(zenrelin.ResGuideID rgid, int preID)
    {
        if (NullUtil.IsNull(rgid))
        {
            return false;
        }

		m_data = GameRoot.GetGameSystem<ResourceSys> ().GetEntry<zenrelin.ResGuideList> (rgid) as zenrelin.ResGuide;

        if (NullUtil.IsNull(m_data))
        {
			return false;
        }
		
		// step begin
		m_step = new NewPlayerGuideStep ();
		// A table value of 0 for isNeedClickBtn is passed to the step as true.
		m_step.Init (rgid,m_data.step,preID, 0 == m_data.isNeedClickBtn, m_data.scene);

		return true;
	}

	public void SetCurStep(int curStep)
	{
		m_curStep = curStep;
	}

	public NewPlayerGuideStep GetCurStep ()
	{
		return m_step;
	}

	public bool IsNeedTrigger(NewPlayerGuideConditionType npgct)
	{
		
		if (m_step.IsNeedTrigger (npgct)) {

			return true;
		}
		return false;
	}

	public void ForceEnd()
	{
		if (NullUtil.IsNull (m_step))
			return;
	
		m_step.ForceEnd ();
		m_step = null;
	}

	public void End()
	{
		if (NullUtil.IsNull (m_step))
			return;
		
		m_step.End ();
		m_step = null;
	}

	public bool CheckCanClickMainCityBuilding(string btn)
	{
		if (NullUtil.IsNull (m_step)) {
			return true;
		}
		
		return m_step.CheckCanClickMainCityBuilding(btn);
	}

	/// <summary>
	/// Is eligible for guide.
	/// </summary>
	public NewPlayerGuideCheckResult IsEligible()
	{
		// Uses bitwise OR, so all three checks always run and the caller receives the combination
		// of their result values rather than only the first failure.
		return CheckGuideLevel (m_data.minLevel, m_data.maxLevel) |
				CheckGuidePurpose (m_data.purpose) |
				CheckGuideInTime (m_data.step);
	}

	/// <summary>
	/// Check guide level
	/// </summary>
	/// <returns>Level check result</returns>
	/// <param name="minLv">Minimum level</param>
	/// <param name="maxLv">Max level</param>
	public NewPlayerGuideCheckResult CheckGuideLevel(int minLv, int maxLv)
	{
		// A maximum of 0 means no upper limit. With minLv 5 and maxLv 0, level 30 succeeds; with
		// maxLv 20, level 25 gets LevelExceedError.
		if (maxLv == 0) 
        {
            if (CAccMgr.Instance.Level >= minLv)
            {
				return NewPlayerGuideCheckResult.Success;
			}
            else
            {
				return NewPlayerGuideCheckResult.LevelInsufficientError;
			}
        }

        if (CAccMgr.Instance.Level < minLv)
        {
			return NewPlayerGuideCheckResult.LevelInsufficientError;
        }
        
        if (CAccMgr.Instance.Level > maxLv)
        {
			return NewPlayerGuideCheckResult.LevelExceedError;
        }

        return NewPlayerGuideCheckResult.Success;
	}
	
	/// <summary>
	/// Check guide purpose
	/// </summary>
	/// <returns>Purpose check result</returns>
	public NewPlayerGuideCheckResult CheckGuidePurpose(List<int> purpose)
	{
		// no purpose
		if (NullUtil.IsNull (purpose) || purpose.Count <= 0)
        {
			return NewPlayerGuideCheckResult.Success;
        }

		int finishedCount = 0;

		// purpose Checking
        for (int i = 0; i < purpose.Count; i++)
        {
			// get condition from resource table
			var gsc = GameRoot.GetGameSystem<ResourceSys> ().GetEntry<zenrelin.ResGuideStepConditionList> (purpose [i]) as zenrelin.ResGuideStepCondition;

			var condition = gsc.type.ToConditionObject ();

			if (NullUtil.IsNull (condition))
            {
				// A condition type with no mapped class stops the whole check at once with Error.
				return NewPlayerGuideCheckResult.Error;
            }

			condition.Init (gsc);

			var conditionData = new NewPlayerGuideStepConditionData (NewPlayerGuideConditionType.None, gsc.param);

			// complete then finished count add 1		
			if (condition.IsEligible (conditionData))
            {
				finishedCount++;
            }
        }

		// Accomplished means every purpose condition already holds. Three purposes with two met
		// yield Success, so the guide still applies; three met yield Accomplished.
		if (finishedCount >= purpose.Count)
        {
			return NewPlayerGuideCheckResult.Accomplished;
        }

		return NewPlayerGuideCheckResult.Success;
	}

	public NewPlayerGuideCheckResult CheckGuideInTime(int step)
	{
		if (step == 156010) 
		{
			zenrelin.ResCampaign refenceResCampaign = ResourceSys.Instance.GetEntry<zenrelin.ResCampaignList>(26) as zenrelin.ResCampaign;

            if (refenceResCampaign == null)
            {
				return NewPlayerGuideCheckResult.Error;
            }

			var ot = TimerSys.Instance.GetCurrentDate ();

			// Seconds since midnight, compared as a half-open range against the first time window
			// of campaign entry 26. For example, 14:30:05 gives 52205, which is inside if start ≤
			// 52205 < end.
			int sec = ot.Hour * 3600 + ot.Minute * 60 + ot.Second;

			if (sec < refenceResCampaign.time [0].startTime || sec >= refenceResCampaign.time [0].endTime)
			{
				return NewPlayerGuideCheckResult.TimeError;
			}

			return NewPlayerGuideCheckResult.Success;
			
		}

		return NewPlayerGuideCheckResult.Success;
	}
    
	public void AddNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
	{
		if (NullUtil.IsNull (m_step))
			return;

		// A step already executing contributes the triggers that end it; a step not yet started
		// contributes those that begin it.
		if (m_step.m_isExec) {
        
			m_step.AddEndNeedTriggerType (ref types);
		
		} else {
		
			m_step.AddBeginNeedTriggerType (ref types);
		}
	}

	public UICamera GetUICamera()
    {
		return m_step.GetUICamera ();
    }

	public bool Equals(int moduleID, int ID)
	{
		return moduleID == m_data.ID.ModuleID && ID == m_data.ID.ID;
	}
}
