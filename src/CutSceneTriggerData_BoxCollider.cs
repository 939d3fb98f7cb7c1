/// <summary>
/// Box collider trigger holding one box name; its constructor sets m_type to BoxCollider.
/// </summary>
public class CutSceneTriggerData_BoxCollider : CutSceneTriggerData {
	public string m_boxName;	
	public CutSceneTriggerData_BoxCollider(string boxName)
	{		
		m_boxName = boxName;
		m_type = CutSceneTriggerType.BoxCollider;
	}
}
