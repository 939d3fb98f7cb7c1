/*
 * Points m_currentTrans at its own transform before base Init, adding no behaviour of its own.
 */
using UnityEngine;

public class RTGiftBoxAI : RTObjectAI {

	// Use this for initialization
	void Start () {
        m_currentTrans = transform;
        Init();
	}

    protected override void Init()
    {
        base.Init();
    }
	
}
