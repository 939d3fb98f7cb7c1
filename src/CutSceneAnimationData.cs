/// <summary>
/// Stores a game object name and an animation name for a cut-scene animation step, with m_needCB
/// defaulting to true.
/// </summary>
public class CutSceneAnimationData {
	public string m_goName;
	public string m_animName;
	public bool   m_needCB; 
	
	public CutSceneAnimationData(string goName, string animName, bool needCB = true)
	{
		m_goName 	= goName;
		m_animName 	= animName;	
		m_needCB	= needCB;
	}
}
