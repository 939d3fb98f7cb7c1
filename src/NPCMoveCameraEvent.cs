/*
 * Plays an animated camera move for NPC scenes on a rig parented to a given transform, started by
 * NPCMoveCamera events. Unlike MoveCameraEvent, it has no speed scaling, rig selection or main
 * camera masking. Update waits for the clip length, can ease toward the main camera, then runs the
 * static callback and Reset.
 */
using UnityEngine;

public class NPCMoveCameraEvent : TortaDorMonoBehaviour {

	/// <summary>
	/// Static, so the camera of the most recently initialised rig is the one exposed.
	/// </summary>
	public static Camera m_camera;
	Transform m_cameraTrans;
	Transform m_mainCameraTrans;
	Animator m_animator;

	string m_currentAnimName = "";

	/// <summary>
	/// A plain static field that Reset clears after the callback runs; assigning it does not invoke
	/// the previous value.
	/// </summary>
	public static MoveCameraEndCallBack m_callBack;

	float m_currentAnimStartTime;

	bool m_needSmooth;

	public void Init(Transform player)
	{
		transform.parent = player;
		transform.localPosition = Vector3.zero;
		transform.localEulerAngles = Vector3.zero;

		m_animator = transform.GetComponent<Animator>();
		m_camera = transform.GetComponentInChildren<Camera>();
		m_cameraTrans = m_camera.transform;
		m_mainCameraTrans = Camera.main.transform;

		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.NPCMoveCamera, delegate(EEventType eventId, object p1, object p2) 
		                            {
			MoveCamera((string)p1, (bool)p2);
		});

		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GamePause, delegate(EEventType eventId, object p1, object p2) 
		                            {
			HandlePause((bool)p1);
		});

		Reset();
	}
	
	void MoveCamera(string animName,bool  needSmooth)
	{
		// An empty name stops any running clip; a new name restarts timing without resetting the
		// camera pose first.
		if(animName != "")
		{
			m_currentAnimStartTime = GameRoot.m_gameTime;
			m_currentAnimName = animName;
			m_animator.Play(animName, 0, 0);
			m_camera.enabled = true;
			m_needSmooth = needSmooth;
		}
		else
		{	
			Reset();
		}
	}

	void HandlePause(bool pause)
	{
		if(pause)
		{
			m_animator.speed = 0;
		}
		else
		{
			// Unpausing always returns to normal speed.
			m_animator.speed = 1.0f;
		}
	}

	void Update()
	{
		AnimatorStateInfo animInfo = m_animator.GetCurrentAnimatorStateInfo(0);

		// Uses the unscaled clip length, so the move ends that many seconds of game time after it
		// started.
		if(animInfo.IsName("idle") == false && GameRoot.m_gameTime - m_currentAnimStartTime >= animInfo.length)
		{
			if(m_needSmooth)
			{
				m_cameraTrans.position = Vector3.Slerp(m_cameraTrans.position, m_mainCameraTrans.position, 5.0f * Time.deltaTime);
				m_cameraTrans.rotation = Quaternion.Slerp(m_cameraTrans.rotation, m_mainCameraTrans.rotation, 5.0f * Time.deltaTime);
				m_camera.fieldOfView = Mathf.Lerp(m_camera.fieldOfView, Camera.main.fieldOfView, 5.0f * Time.deltaTime);
				
				if((m_cameraTrans.position - m_mainCameraTrans.position).magnitude <= 1.0f &&
				   Quaternion.Angle(m_cameraTrans.rotation, m_mainCameraTrans.rotation) <= 1.0f)
				{
					m_needSmooth = false;
					// The return leaves the end handling to the next frame, where the else branch
					// runs the callback and resets.
					return;
				}
			}
			else
			{
				if(m_callBack != null)
				{
					m_callBack();
				}
				Reset();
			}
		}
	}
	
	void Reset()
	{
		m_animator.Play("idle");
		m_camera.enabled = false;
		m_needSmooth = false;
		m_camera.transform.localPosition = Vector3.zero;
		m_camera.transform.localEulerAngles = new Vector3(0, -90, 0);
		m_camera.fieldOfView = 29;
		m_callBack = null;
	}


}
