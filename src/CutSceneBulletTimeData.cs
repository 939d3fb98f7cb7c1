/// <summary>
/// Holds a duration and a scale exactly as given to the constructor; it has no behaviour.
/// </summary>
public class CutSceneBulletTimeData {
	public float 	m_duration;
	public float 	m_scale;
	
	public CutSceneBulletTimeData(float duration, float scale)
	{
		m_duration		= duration;		
		m_scale			= scale;		
	}		
}
