/*
 * Plays animated camera moves on a camera rig attached under a character, driven by events
 * registered in Init. A MoveCamera event starts an Animator clip on the rig's child camera,
 * enables that camera and blanks the main camera's culling mask. Update waits until the clip's
 * speed-scaled length has passed and can ease the rig camera toward the main camera. It then fires
 * the static callback and MoveCameraEnd and calls Reset to restore both cameras. A player rig and
 * a non-player rig can coexist: the static friend-help flag decides which one reacts and which one
 * GetCurrentCamera returns.
 */
using UnityEngine;
using System.Collections.Generic;


public delegate void MoveCameraEndCallBack();

public class MoveCameraEvent : TortaDorMonoBehaviour
{
    Camera m_camera;
    Transform m_cameraTrans;
    Transform m_mainCameraTrans;
    Animator m_animator;
    float m_currentAnimStartTime;
    bool m_needSmooth;
    /// <summary>
    /// Mask written to Camera.main by Reset and OnDestroy; Init sets it only when a camera is found
    /// under MainCameraGB, otherwise it stays 0.
    /// </summary>
    int m_mainCameraCullMask;
    /// <summary>
    /// Rig camera mask captured in Init, minus the Player and Weapon layers for a non-player rig;
    /// Reset and HandleCullingCameraEnd restore it.
    /// </summary>
    int m_startCameraCullMask;
    /// <summary>
    /// Set when a clip starts, so Reset sends MoveCameraState true once to pair the false sent at
    /// start.
    /// </summary>
    bool m_isStartCameraAnim;

    /// <summary>
    /// Shared by all rigs: key 0 holds the player rig camera and key 1 the non-player rig camera;
    /// calling Init again replaces the entry.
    /// </summary>
    static Dictionary<int, Camera> m_cameraDic = new Dictionary<int, Camera>();
    /// <summary>
    /// Static, so one flag selects between both rigs; the FriendHelpFight events set and clear it,
    /// and any clip name containing shengli also clears it.
    /// </summary>
    static bool m_friendHelp = false;
    string m_currentAnimName = "";
    static MoveCameraEndCallBack _m_callBack = null;
	public static MoveCameraEndCallBack m_callBack
	{
		get
		{
			return _m_callBack;
		}
		// Assigning a new callback first invokes the pending one, so a replaced callback still
		// runs once; Reset clears the backing field directly and skips that call.
		set
		{
			if(_m_callBack != null)
			{
				_m_callBack();
			}

			
			_m_callBack = value;

		}
	}

    /// <summary>
    /// True from clip start until the first Update after the clip's time is up, even while
    /// smoothing continues.
    /// </summary>
    public static bool IsMovingCamera
    {
        get;
        private set;
    }

    bool m_isPlayer = true;

    /// <summary>
    /// Animator speed for clips; Update divides the clip length by it, so a value of 0 would make a
    /// clip never time out.
    /// </summary>
    float m_playAnimSpeed = 1.0f;

    public void Init(Transform player)
    {
        // Only the names Player or player mark the rig as the player's; any other parent is
        // treated as the friend-help rig.
        m_isPlayer = (player.name == "Player" || player.name == "player");
        transform.parent = player;
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
		m_animator = transform.GetComponent<Animator>();
		m_camera = transform.GetComponentInChildren<Camera>();
		m_cameraTrans = m_camera.transform;
		m_mainCameraTrans = Camera.main.transform;
        Camera c = GameObject.Find("MainCameraGB").GetComponentInChildren<Camera>();
        m_playAnimSpeed = 1.0f;
		// The fixed mask is only stored here; Camera.main itself changes when Reset runs at the
		// end of Init.
		if(c != null)
		{
            m_mainCameraCullMask = -2146435073;
		}

		m_startCameraCullMask = m_camera.cullingMask;
        if (m_isPlayer)
        {
            if (m_cameraDic.ContainsKey(0))
            {
                m_cameraDic.Remove(0);
            }
            m_cameraDic.Add(0, m_camera);
        }
        else
        {
            // The non-player rig hides the Player and Weapon layers, and this reduced mask becomes
            // the one restored later.
            m_startCameraCullMask &= ~(1 << LayerMask.NameToLayer("Player"));
            m_startCameraCullMask &= ~(1 << LayerMask.NameToLayer("Weapon"));

            m_camera.cullingMask = m_startCameraCullMask;
            if (m_cameraDic.ContainsKey(1))
            {
                m_cameraDic.Remove(1);
            }
            m_cameraDic.Add(1, m_camera);
        }

		// Handlers are added on every Init call; nothing in this class removes them.
		EventSys.Instance.AddHander(EEventType.MoveCamera, delegate(EEventType eventId, object p1, object p2) 
		                            {
			MoveCamera((string)p1, (bool)p2);
		});

		EventSys.Instance.AddHander(EEventType.GamePause, delegate(EEventType eventId, object p1, object p2) 
		                            {
			HandlePause((bool)p1);
		});

		EventSys.Instance.AddHander(EEventType.CullingCameraStart, delegate(EEventType eventId, object p1, object p2)
		                            {
			HandleCullingCameraStart();
		});

		EventSys.Instance.AddHander(EEventType.CullingCameraEnd, delegate(EEventType eventId, object p1, object p2)
		                            {
			HandleCullingCameraEnd();
		});

        EventSys.Instance.AddHander(EEventType.FriendHelpFightBegin, delegate(EEventType eventID, object p1, object p2)
                                    {
            m_friendHelp = true;
        });

        EventSys.Instance.AddHander(EEventType.FriendHelpFightEnd, delegate(EEventType eventID, object p1, object p2) 
                                    {
            m_friendHelp = false;
        });

        EventSys.Instance.AddHander(EEventType.CutSceneClearMoveCamera, delegate(EEventType evenID, object p1, object p2) 
        {
            Reset();
        });
        // This speed also drives Update's timing of the current clip and the speed restored on
        // unpause; MoveCamera keeps it only for clips whose name contains wushuang.
        EventSys.Instance.AddHander(EEventType.MoveCameraPlayAnimSpeed, delegate(EEventType eventId,object p1,object p2) 
             {
            SetMoveCameraSpeed((float)p1);
             });

        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessEnd, delegate(EEventType eventId, object p1, object p2)
        {
            m_playAnimSpeed = 1.0f;
        });

        EventSys.Instance.AddHander(EEventType.PauseFrame ,delegate (EEventType eventId, object p1, object p2)
        {
            HandlePause(true);
        });

        EventSys.Instance.AddHander(EEventType.PauseFrameEnd,delegate (EEventType eventId, object p1, object p2)
        { 
            HandlePause(false);
        });

        EventSys.Instance.AddHander(EEventType.SceneTriggerClearCamera, delegate(EEventType eventId, object p1, object p2)
                                    { 
            SceneTriggerClearCaemra();
        });

		// Starts from the idle pose with the rig camera off and the main camera mask applied.
		Reset();
	}

    void SceneTriggerClearCaemra()
    {
        // Announces the current clip name before Reset clears the rig, so listeners hear about a
        // move cut short.
        EventSys.Instance.AddEventNow(EEventType.MoveCameraEnd, m_currentAnimName);
        Reset();
    }

    void SetMoveCameraSpeed(float animSpeed)
    {
        m_playAnimSpeed = animSpeed;
    }

	void MoveCamera(string animName,bool  needSmooth)
	{
        if (animName.Contains("shengli"))
        {
            m_friendHelp = false;
        }
        // The player rig ignores moves during friend help and the non-player rig ignores them
        // otherwise; for example, with friend help on, a shengli clip clears the flag first, so
        // the player rig plays it.
        if (m_friendHelp && m_isPlayer)
        {
            return;
        }
        else if(!m_friendHelp && !m_isPlayer)
        {
            return;
        }

		// Any running clip is cut off first, so an empty name just resets the rig.
		Reset();

		if(animName != "")
		{
            m_isStartCameraAnim = true;
            EventSys.Instance.AddEventNow(EEventType.MoveCameraState, false);
			m_currentAnimStartTime = GameRoot.m_gameTime;
			m_currentAnimName = animName;
            if (!animName.Contains("wushuang"))
            {
                m_playAnimSpeed = 1.0f;
            }
			m_camera.enabled = true;
            m_animator.speed = m_playAnimSpeed;
			m_animator.Play(animName, 0, 0);

			// Mask 0 makes the main camera render nothing while the rig camera shows the clip;
			// Reset puts back m_mainCameraCullMask.
			Camera.main.cullingMask = 0;
			m_needSmooth = needSmooth;
			IsMovingCamera = true;
		}

        // In a cutscene, storyboard 1 or 2 attaches an effect object to the rig camera at zero
        // local offset; storyboard 2 also hides a child named fx_jingtouyuncai if present.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            if (CutSceneSys.Instance.GetCutStoryBoardIndex() == 1)
            {
                GameObject jingtou = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_jingtouyuncai", RessStorgeType.RST_Never, false);
                if (jingtou != null)
                {
                    Camera temp = GetComponentInChildren<Camera>();
                    if (temp != null)
                    {
                        jingtou.transform.parent = temp.transform;
                        jingtou.transform.localPosition = Vector3.zero;
                        jingtou.transform.localEulerAngles = Vector3.zero;
                        jingtou.transform.localScale = Vector3.one;

                    }
                }
            }
            else if (CutSceneSys.Instance.GetCutStoryBoardIndex() == 2)
            {
                GameObject jingtou_2 = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_jingtouyuncai_2", RessStorgeType.RST_Never, false);
                if (jingtou_2 != null)
                {
                    Camera temp_2 = GetComponentInChildren<Camera>();
                    if (temp_2 != null)
                    {
                        jingtou_2.transform.parent = temp_2.transform;
                        jingtou_2.transform.localPosition = Vector3.zero;
                        jingtou_2.transform.localEulerAngles = Vector3.zero;
                        jingtou_2.transform.localScale = Vector3.one;

                        Transform start = TortaDorUITools.GetTrans(temp_2.transform, "fx_jingtouyuncai");
                        if (start != null)
                        {
                            TortaDorUITools.SetActive(start, false);
                        }
                    }
                }
            }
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
			// Unpausing restores m_playAnimSpeed, so playback matches the scaled length that
			// Update times it with.
			m_animator.speed = m_playAnimSpeed;
		}
	}

	void Update()
	{
		AnimatorStateInfo animInfo = m_animator.GetCurrentAnimatorStateInfo(0);

        // Clip length at the current speed: a 2 s clip at speed 0.5 ends 4 s of
        // GameRoot.m_gameTime after it started.
        float animTime = animInfo.length / m_playAnimSpeed;

		if(animInfo.IsName("idle") == false && GameRoot.m_gameTime - m_currentAnimStartTime >= animTime)
		{
			if(m_needSmooth)
			{
				// Each frame closes 5 * deltaTime of the remaining gap to the main camera, about
				// 8% at 60 fps; smoothing stops within 1 unit and 1 degree.
				m_cameraTrans.position = Vector3.Slerp(m_cameraTrans.position, m_mainCameraTrans.position, 5.0f * Time.deltaTime);
				m_cameraTrans.rotation = Quaternion.Slerp(m_cameraTrans.rotation, m_mainCameraTrans.rotation, 5.0f * Time.deltaTime);
				m_camera.fieldOfView = Mathf.Lerp(m_camera.fieldOfView, Camera.main.fieldOfView, 5.0f * Time.deltaTime);

				if((m_cameraTrans.position - m_mainCameraTrans.position).magnitude <= 1.0f &&
				   Quaternion.Angle(m_cameraTrans.rotation, m_mainCameraTrans.rotation) <= 1.0f)
				{
					m_needSmooth = false;
				}

                // While smoothing in a cutscene, the callback fires every frame, because nothing
                // in this branch clears it.
                if (CutSceneSys.Instance.CheckIsInCutScene())
                {
                    if (m_callBack != null)
                    {
                        m_callBack();
                    }
                }
			}
			else
			{
				if(m_callBack != null)
				{
					m_callBack();
				}
                EventSys.Instance.AddEventNow(EEventType.MoveCameraEnd, m_currentAnimName);
                // Outside a cutscene, or in the wushuang1 state, the rig resets. Otherwise it
                // holds its final pose, and this branch runs again on later frames, resending
                // MoveCameraEnd.
                if (!CutSceneSys.Instance.CheckIsInCutScene() || animInfo.IsName("wushuang1"))
                {
                    Reset();
                }
            }
			IsMovingCamera = false;
		}
	}

	void HandleCullingCameraStart()
	{
		// Drops the Building, Door, Ground and Default layers from the current mask and clears to
		// a solid colour; HandleCullingCameraEnd undoes both.
		m_camera.clearFlags = CameraClearFlags.SolidColor;
		m_camera.cullingMask = m_camera.cullingMask 
							   & ~(1 << LayerMask.NameToLayer("Building"))
							   & ~(1 << LayerMask.NameToLayer("Door"))
							   & ~(1 << LayerMask.NameToLayer("Ground"))
							   & ~(1 << LayerMask.NameToLayer("Default"));
	}

	void HandleCullingCameraEnd()
	{
		m_camera.clearFlags = CameraClearFlags.Skybox;
		m_camera.cullingMask = m_startCameraCullMask;
	}

	void Reset()
	{
		m_animator.Play("idle");
		m_camera.enabled = false;
		m_needSmooth = false;
		// The rig camera returns to the rig origin, turned -90 degrees on Y, with a 29 degree
		// field of view, ready for the next clip.
		m_camera.transform.localPosition = Vector3.zero;
		m_camera.transform.localEulerAngles = new Vector3(0, -90, 0);
		m_camera.fieldOfView = 29;
        _m_callBack = null;
		m_camera.cullingMask = m_startCameraCullMask;
		Camera.main.cullingMask = m_mainCameraCullMask;
		if(m_isStartCameraAnim)
		{
            EventSys.Instance.AddEventNow(EEventType.MoveCameraState,true);
            m_isStartCameraAnim = false;
		}
	}

    public static Camera GetCurrentCamera()
    {
        // Count only guards an empty dictionary; the key for the current mode, 1 with friend help
        // or else 0, must have been registered by Init.
        if(m_cameraDic.Count <= 0)
        {
            return null;
        }

        if(m_friendHelp)
        {
            return m_cameraDic[1];
        }

        return m_cameraDic[0];
    }

    void OnDestroy()
    {
        base.OnDestroy();
        // Restores the stored main camera mask so a rig destroyed mid-clip does not leave the main
        // camera at mask 0.
        if(Camera.main != null)
        {
            Camera.main.cullingMask = m_mainCameraCullMask;
        }
    }
}
