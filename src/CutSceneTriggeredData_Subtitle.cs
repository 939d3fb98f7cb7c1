	
/// <summary>
/// Subtitle action wrapping one CutSceneSubtitleData and setting m_type to Subtitle.
/// </summary>
public class CutSceneTriggeredData_Subtitle : CutSceneTriggeredData {
    public CutSceneSubtitleData m_sd;
	
	public CutSceneTriggeredData_Subtitle(CutSceneSubtitleData sd)
	{
		m_sd = sd;
		m_type = CutSceneTriggeredType.Subtitle;
	}
}
