using UnityEngine;

public class RTCountryWarAI : RTObjectAI {


	// Use this for initialization
	void Start () {
        base.Start();
        // The transform is cached after base start-up so Init can use it.
        m_currentTrans = transform;
        Init();
	}
}
