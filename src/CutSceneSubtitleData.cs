/// <summary>
/// Settings for one cut-scene subtitle: text, duration, typewriter flag, character count, font size
/// and display type.
/// </summary>
public class CutSceneSubtitleData {
	public EnumText m_text;
	public float 	m_duration;
	public bool		m_isDisplay;
	public bool		m_isTypeWriter;
	public int		m_numCharacter = 1;
	public int		m_fontSize = 40;
	public int		m_displayeType = 0;
	
	/// <summary>
	/// This is the only constructor, so m_fontSize ends as its argument (24 by default), not 40;
	/// m_isDisplay stays false.
	/// </summary>
	public CutSceneSubtitleData(EnumText text, float duration, bool typeWriter = false, int numCharacter = 1, int fontSize = 24, int displayType = 0)
	{
		m_text 		   	= text;
		m_duration     	= duration;		
		m_isTypeWriter 	= typeWriter;
		m_numCharacter 	= numCharacter;
		m_fontSize 		= fontSize;
		m_displayeType  = displayType;
	}
}
