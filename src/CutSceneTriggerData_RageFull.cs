/// <summary>
/// Rage-full trigger with no data; its constructor only sets m_type to RageFull.
/// </summary>
public class CutSceneTriggerData_RageFull : CutSceneTriggerData {
	public CutSceneTriggerData_RageFull(){
		m_type = CutSceneTriggerType.RageFull; 
	}
}
