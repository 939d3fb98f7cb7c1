/// <summary>
/// Animation trigger naming a game object and an animation; its constructor sets m_type to
/// Animation.
/// </summary>
public class CutSceneTriggerData_Animation : CutSceneTriggerData {
	public string m_goName;
	public string m_animationName;	
	public CutSceneTriggerData_Animation(string goName, string animationName)
	{		
		m_goName = goName;
		m_animationName = animationName;
		m_type = CutSceneTriggerType.Animation;
	}
}
