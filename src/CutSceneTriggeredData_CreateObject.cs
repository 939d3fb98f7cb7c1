/*
 * Object-creation action whose list is filled from the constructor's params, in order, and can
 * grow later through AddObject.
 */
using System.Collections.Generic;
	
public class CutSceneTriggeredData_CreateObject : CutSceneTriggeredData {
    public List<CutSceneObjectData> m_data;
	
	public CutSceneTriggeredData_CreateObject(params CutSceneObjectData[] pars)
	{
		m_data = new List<CutSceneObjectData>();
		for(int i = 0; i < pars.Length; i++)		
			m_data.Add(pars[i]);
		
		m_type = CutSceneTriggeredType.CreateObject;
	}
	
	public void AddObject(CutSceneObjectData od)
	{
		// m_data is public, so AddObject creates a new list if the field has been set to null.
		if(m_data == null){
			m_data = new List<CutSceneObjectData>();
		}
		m_data.Add(od);
	}
}
