/// <summary>
/// Click trigger holding one UI name; its constructor sets m_type to ClickUI.
/// </summary>
public class CutSceneTriggerData_ClickUI : CutSceneTriggerData {
	public string 	m_name;
	
	public CutSceneTriggerData_ClickUI(string name)
	{
		m_name = name;
		m_type = CutSceneTriggerType.ClickUI;
	}
}
