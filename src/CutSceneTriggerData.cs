/// <summary>
/// Base trigger record with a CutSceneTriggerType; the parameterless constructor leaves m_type for
/// subclasses to set.
/// </summary>
public class CutSceneTriggerData : CutSceneCallBack {
	public CutSceneTriggerType m_type;
	
	public CutSceneTriggerData()
	{
	}
	
	public CutSceneTriggerData(CutSceneTriggerType type)
	{
		m_type = type;
	}
}
