/*
 * On Start, plays state animName on layer 0 at normalized time startPlayTime, skipping objects
 * without an Animator.
 */
using UnityEngine;

public class ScenePlayAnim : MonoBehaviour
{
	public string animName = "play";
	public float startPlayTime = 0;
	
	// Use this for initialization
	void Start ()
	{
		Animator m_anim =GetComponent<Animator>();
		if(m_anim!=null)
		{
			m_anim.Play(animName,0,startPlayTime);
		}
	}
}
