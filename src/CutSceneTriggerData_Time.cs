/// <summary>
/// Fires after the given time.
/// </summary>
public class CutSceneTriggerData_Time : CutSceneTriggerData {
	public float m_time;	
	public CutSceneTriggerData_Time(float time)
	{		
		m_time = time;
		m_type = CutSceneTriggerType.Time;
	}
}
