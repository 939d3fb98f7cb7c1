/// <summary>
/// Frame trigger holding one frame number; its constructor sets m_type to Frame.
/// </summary>
public class CutSceneTriggerData_Frame : CutSceneTriggerData {
	public int m_frame;	
	public CutSceneTriggerData_Frame(int frame)
	{		
		m_frame = frame;
		m_type = CutSceneTriggerType.Frame;
	}
}
