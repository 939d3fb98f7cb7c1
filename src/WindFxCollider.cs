/*
 * A trigger for a wind effect whose sphere collider starts disabled. It finds the nearest
 * WindFxController on itself or an ancestor and passes it this effect's name and skill advance
 * level before base setup runs.
 */
using UnityEngine;

public class WindFxCollider : FXColliderBase 
{
	WindFxController m_trapController;
	
	void Start()
	{
		Transform trans = transform;
	    m_trapController = trans.GetComponent<WindFxController>();
	    m_colider = trans.GetComponent<SphereCollider>();
		if(m_colider != null)
			m_colider.enabled = false;
	    while(m_trapController == null &&  trans.parent != null)
	    {
	    	trans = trans.parent;
	    	m_trapController = trans.GetComponent<WindFxController>();
	    }
        if (m_trapController != null)
        {
            m_trapController.m_targetFxName = m_fxName;
            m_trapController.m_targetSkillLevel = m_currentSkillAdv;
        }
	    base.Start();
	}
	
	protected void Update()
	{
		base.Update();
	}
	
	protected void OnEnable()
	{
		base.OnEnable();
	}
	
	protected override void HandleSkillDamage(GameObject targetObject)
	{
		if(m_trapController != null)
		{
			// A hit on a child named "MeshRenderer" is passed on as its parent, where the Creature
			// is looked up.
			if(targetObject.gameObject.name == "MeshRenderer")
			{
				if(targetObject.transform.parent!=null)
				{
					m_trapController.HandleSkillDamage(targetObject.transform.parent.gameObject);
				}
			}
			else
			{
				m_trapController.HandleSkillDamage(targetObject.gameObject);
			}
			base.HandleSkillDamage(targetObject);
		}
	}
}
