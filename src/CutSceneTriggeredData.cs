/// <summary>
/// Base triggered-action record; m_type stays None unless the constructor is given a type.
/// </summary>
public class CutSceneTriggeredData : CutSceneCallBack {	
	public CutSceneTriggeredType m_type = CutSceneTriggeredType.None;
	
	public CutSceneTriggeredData()
	{
	}
	
	public CutSceneTriggeredData(CutSceneTriggeredType type)
	{
		m_type = type;
	}
}
