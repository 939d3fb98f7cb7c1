/*
 * Keeps a Unity camera rig trailing a follow target (the player's mount or the local player) from
 * LateUpdate: it eases a distance and a position toward goals along a stored pitch and yaw, and
 * fades objects tagged "alphahide" that sit on the line from the target to the rig. Init wires
 * game events to handlers that change the goal distance, the static pose in m_CameraPosition and
 * m_CameraEulerAngles, shake timing, the child camera's local offset, or scene effects. Init has
 * to run first: it caches the shake tween and child camera and starts CalDistance, which waits for
 * a target and then snaps the rig into place once. Slow-motion bursts set Time.timeScale and are
 * ended from Update. Per-scene starting poses come from SceneManager's saved values or from the
 * static pose left by the previous scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using LitJson;
public class FollowCamera : TortaDorMonoBehaviour
{
    /// <summary>
    /// The object the rig follows, usually taken from GetFollowTarget; while it is null LateUpdate
    /// only retries the lookup, and ChangeTarget can swap in a boss during plot scenes.
    /// </summary>
    [HideInInspector]
    private GameObject target;
    private CameraZoomType m_cameraZoomType = CameraZoomType.None;

    /// <summary>
    /// Default follow distance in most scenes; the rig ends up this far from a point 0.9 units
    /// above the target, along the stored view angles.
    /// </summary>
    const float ZOOM_MAX = 8F;
    const float MAX_DISTANCE = 9F;

    const float DIS_SPEED = 5F;//摄像机距离变化速度.
    /// <summary>
    /// Close-up distance, chosen when a type-0 drag event carries a non-zero value.
    /// </summary>
    const float ZOOM_MIN = 6.5F;

    /// <summary>
    /// Replaces ZOOM_MAX as the default distance whenever the game type is the experience activity.
    /// </summary>
    const float EXP_ACTIVITY = 12F;

    /// <summary>
    /// Goal distance; UpdateCamera eases m_currentDistance toward it every frame, so writes here
    /// zoom smoothly rather than jump.
    /// </summary>
    public float distanceLerp;
    /// <summary>
    /// Base that type-1 drag offsets are measured from; only preset zooms, height triggers and the
    /// experience setup change it, so ChangeLerpDistance leaves this base alone.
    /// </summary>
    private float m_currentLevelDistance = 8f;
	/// <summary>
	/// Per-second factor for easing the rig position; ChangeTarget drops it to 5 while focusing a
	/// plot target, and its return branch sets it back to 10.
	/// </summary>
	private float m_cameraMoveSpeed = 10F;
    /// <summary>
    /// Distance actually used for placement this frame, trailing distanceLerp.
    /// </summary>
    public float m_currentDistance;
    private Vector3 m_position;

    /// <summary>
    /// Seconds of shake remaining; UpdateCamera counts it down and keeps the rotation tween enabled
    /// while it is positive, except once the level is complete.
    /// </summary>
    private float m_shakeLeftTime = 0F;
    private float m_shakeAmount = 0;
    /// <summary>
    /// Rotation tween on the rig itself; HandleShakeCamera and PlayerComeOutShake set its end
    /// points around the stored angles.
    /// </summary>
    private TweenRotation m_shakeCameraTween = null;
    /// <summary>
    /// Static handle to the most recent rig, written in Init, so HandleCameraPosReset can reach its
    /// child camera.
    /// </summary>
    public static Transform m_MainCamera = null;
    /// <summary>
    /// The child named "Main Camera"; drag pushes and the world boss sway move it in local space,
    /// on top of the rig's own follow motion.
    /// </summary>
    private Transform m_controlCamera;

	private const float MAX_CAMEARA_SPEED = 10.0f;
    /// <summary>
    /// Objects faded in the previous frame; rebuilt and cleared inside each HandleRaysHitAlpha
    /// call.
    /// </summary>
    public List<GameObject> m_lastColliderObject = new List<GameObject> ();
    /// <summary>
    /// Objects faded in the current frame because the ray from the target toward the rig passes
    /// through them.
    /// </summary>
    public List<GameObject> m_colliderObject = new List<GameObject> ();
    
    
    public enum DragCameraType
    {
        Normal,
        Boss,
        Skill

    }

    private enum CameraZoomType
    {
        None,
        Zoom_Max,
        Zoom_Min,
        s
    }

    /// <summary>
    /// Added to the child camera on the first blur start and reused afterwards.
    /// </summary>
    private RadialBlur m_radialBlurController = null;
    /// <summary>
    /// Game time when the current slow-motion window started; UpdateBoomTime compares it with
    /// m_boomTimeDuration.
    /// </summary>
    private float m_boomTimeStart = 0.0f;
    private bool m_isStartBoomTime = false;
    private float m_boomTimeDuration = 0.0f;
    private float m_alphaValue;
    private Shader m_initShader;
    /// <summary>
    /// Original shaders of each faded object, in material order; an entry is added on the first
    /// fade and removed when the object is restored.
    /// </summary>
    private Dictionary <GameObject, Shader[]> alphaHideDic = new Dictionary<GameObject, Shader[]>();
    /// <summary>
    /// When true, UpdateCamera returns at once, so the rig stays where the guild war wait handler
    /// parked it and the shake countdown also stops.
    /// </summary>
    private bool m_isNoNeedFollowHero = false;
    private const float MainCityCameraDistacne = 10f;
    /// <summary>
    /// Game time at which a timed yaw turn stops; it stays 0 until a type-2 angle trigger sets it,
    /// so no turn runs by default.
    /// </summary>
    private float m_endChangeAngleTime = 0f;
    private float m_changeAngleSpeed = 0f;

	/// <summary>
	/// Two distances read from ConstantsData when the component is created; during PVP battles
	/// UpdateCamera uses the first inside the country border and the second elsewhere.
	/// </summary>
	private float ConstantsData_806201 = ConstantsData.GetValue(806201);
	private float ConstantsData_806200 = ConstantsData.GetValue(806200);
	/// <summary>
	/// Shared pose of the rig; its angles set the view direction in UpdateCamera, and because both
	/// are static they carry over to the next scene, where SetSavedSceneCameraType can reapply
	/// them.
	/// </summary>
	public static Vector3 m_CameraPosition = Vector3.zero;
	public static Vector3 m_CameraEulerAngles = Vector3.zero;
    /// <summary>
    /// Fixed world point; the angle between the direction from the target to it and the rig's right
    /// axis drives the world boss sway in ShowWorldBossCamera.
    /// </summary>
    private Vector3 worldbossVector = new Vector3(2.9f,64.5f,4.7f);
    private DragCameraType m_cameraType;

    /// <summary>
    /// Level state saved before a plot pause; the type-0 branch of ChangeTarget puts it back.
    /// </summary>
    private GameState.ELevelStateType m_lastType = GameState.ELevelStateType.Level_MonsterStandBy;
    private bool m_isBoss = false;

    /// <summary>
    /// True once InitPosition has snapped the rig behind a target; Init clears it so that the next
    /// target found gets a fresh snap.
    /// </summary>
    private bool m_isCallDistance = false;
    private bool m_isInit = false;
    /// <summary>
    /// Must be called before the rig is usable: it wires every camera-related event to a handler,
    /// caches the shake tween and the child camera, and starts CalDistance, which waits for a
    /// target and then does the one-time placement.
    /// </summary>
    public void Init ()
    {
        EventSys eventSys = EventSys.Instance;
        if (eventSys != null) {
            // Each handler unboxes its arguments with a direct cast, so a sender passing another
            // type raises InvalidCastException inside the handler.
            eventSys.AddHander (EEventType.ShakeCamera, (EEventType eventId, object p1, object p2) => {
                HandleShakeCamera ((float)p1, (float)p2);
            });
            eventSys.AddHander (EEventType.DragCamera, (EEventType eventId, object p1, object p2) => {
                HandleCameraMove ((int)p1, (float)p2);
            });
            eventSys.AddHander (EEventType.ChangeLerpDistance, (EEventType eventId, object p1, object p2) => {
                ChangeLerpDistance ((float)p1);
            });
            eventSys.AddHander (EEventType.ChangeTarget, (EEventType eventId, object p1, object p2) => {
                ChangeTarget ((int)p1, (CPlotSys.PlotTriggerType)p2);
            });
            eventSys.AddHander (EEventType.WorldBossLeaveWarScene, (EEventType eventId, object p1, object p2) => {
                HandleWorldBoss (false);
            });
            eventSys.AddHander (EEventType.WorldBossEnterWarScene, (EEventType eventId, object p1, object p2) => {
                HandleWorldBoss (true);
            });
            eventSys.AddHander (EEventType.ImageEffectStart, (EEventType eventId, object p1, object p2) => {
                HandleImageEffectStart ((int)p1);
            });
            eventSys.AddHander (EEventType.ImageEffectEnd, (EEventType eventId, object p1, object p2) => {
                HandleImageEffectEnd ((int)p1);
            });
            eventSys.AddHander (EEventType.SceneTriggerExplode, (EEventType eventId, object p1, object p2) => {
                HandleOrgonExplode ();
            });
            eventSys.AddHander (EEventType.SceneTriggerCameraFx, (EEventType eventId, object p1, object p2) => {
                HandleOrgonCameraFx ((bool)p1);
            });
            eventSys.AddHander (EEventType.GuildWar_BattleSetCamera, (EEventType eventId, object p1, object p2) => {
                HandleGuildWarBattleSetCamera ((bool)p1);
            });
            eventSys.AddHander (EEventType.GuildWar_AttackCitySetCamera, (EEventType eventId, object p1, object p2) => {
                HandleGuildWarAttackCitySetCamera ((bool)p1);
            });
            eventSys.AddHander (EEventType.CameraReset, (EEventType eventId, object p1, object p2) => {
                HandleCameraPosReset ();
            });
            eventSys.AddHander (EEventType.LevelAgain, (EEventType eventId, object p1, object p2) => {
                HandleLevelAgain ();
            });
            eventSys.AddHander (EEventType.TriggerCameraFx, (EEventType eventId, object p1, object p2) => {
                HandleTriggerCamera ((string)p1, (bool)p2);
            });
            eventSys.AddHander (EEventType.TriggerHideObject, (EEventType eventId, object p1, object p2) => {
                OnTriggerHideObject ();
            });
            eventSys.AddHander (EEventType.TriggerHideObject, (EEventType eventId, object p1, object p2) => {
                OnTriggerHideObject ();
            });
            eventSys.AddHander (EEventType.PlayerInSceneOver, (EEventType eventId, object p1, object p2) => {
                InitThuderStorm ();
            });
            eventSys.AddHander (EEventType.TriggerCameraChangeHeight, (EEventType eventId, object p1, object p2) => {
                TriggerCameraChangeHeight ((float)p1);
            });
            eventSys.AddHander (EEventType.TriggerCameraChangeAngle, (EEventType eventId, object p1, object p2) => {
                TriggerCameraChangeAngle ((SceneTriggerSysData.TriggerData)p1);
            });
            eventSys.AddHander (EEventType.SET_EXP_ACTIVITY_CAMERA, (EEventType eventId, object p1, object p2) => {
                HandleExpActivityCamera ();
            });
            EventSys.Instance.AddHander (EEventType.CGG_SHADOW_CHANGE_CAMERA_CULLINGMASK, (EEventType eventId, object p1, object p2) => {
                HandleMainCameraCullingMask ();
            });
            // Looks the target up again, so mounting or dismounting switches the rig between the
            // mount and the player.
            eventSys.AddHander (EEventType.MountFollowCameraRefresh, (EEventType eventId, object p1, object p2) => {
                target = GetFollowTarget ();
            });
        }

        m_shakeCameraTween = transform.GetComponent<TweenRotation> ();
        m_MainCamera = transform;
        //摄像机初始化
        StartCoroutine (CalDistance ());

        m_controlCamera = TortaDorUITools.GetTrans (transform, "Main Camera");
        // Cleared after the coroutine has started, so InitPosition still runs for the next target
        // found, from either CalDistance or LateUpdate.
        m_isCallDistance = false;
        if (m_controlCamera != null) {
            Camera mainCamera = m_controlCamera.GetComponent<Camera> ();
            if (mainCamera != null) {
                // Adds the Weapon, SkillIngoreBlock and Door layers to what the child camera
                // renders; shift binds tighter than |, so the three bits are combined before the
                // |=.
                mainCamera.cullingMask |= 1 << LayerMask.NameToLayer ("Weapon") | (1 << LayerMask.NameToLayer ("SkillIngoreBlock")) | (1 << LayerMask.NameToLayer("Door"));
                if (GameRoot.Instance != null && GameRoot.Instance.GetCurStateType () == JalvoLiaStateType.MainCityState) {
                    Transform nameFontCamera = TortaDorUITools.GetTrans (transform, "NameLabelCam");
                    if (nameFontCamera != null) {
                        Camera target = nameFontCamera.GetComponent<Camera> ();
                        if (target != null) {
                            // In the main city, removes from the child camera every layer that the
                            // NameLabelCam child draws, so those layers are rendered only by that
                            // camera.
                            mainCamera.cullingMask &= ~target.cullingMask;
                        }
                    }
                }
            }
        }
        m_isInit = true;
    }

    private void HandleMainCameraCullingMask()
    {
    }

    /// <summary>
    /// Only in the guide game type: enables the "thunderStorm" child of the child camera and
    /// initializes its lightningStorm component, adding one if it is missing.
    /// </summary>
    private void InitThuderStorm ()
    {
        if (GameState.m_currentGameType == GameType.TYPE_Guide) {
            Transform lightning = TortaDorUITools.GetTrans (m_controlCamera, "thunderStorm");

            if (lightning != null) {
                TortaDorTools.SetActive (lightning.gameObject, true);
                lightningStorm lightStorm = TortaDorTools.GetOrAddComponent<lightningStorm> (lightning.gameObject);
                lightStorm.Init (lightning);
            }
        }
    }

    /// <summary>
    /// Sets both the goal and the drag base to the scene default plus the given value, for example
    /// 8 + 2 = 10, or 12 + 2 = 14 in the experience activity.
    /// </summary>
    private void TriggerCameraChangeHeight (float zoomOutValue)
    {
        if (GameState.m_currentGameType == GameType.TYPE_ActivityExp) {
            distanceLerp = EXP_ACTIVITY + zoomOutValue;
        } else {
            distanceLerp = ZOOM_MAX + zoomOutValue;
        }
        m_currentLevelDistance = distanceLerp;
    }

    private void TriggerCameraChangeAngle (SceneTriggerSysData.TriggerData data)
    {
        // 拉镜头
        if (data.m_cameraAngleType == 1) {
            // This is an instant yaw turn around the target. The shared static pose is updated
            // so UpdateCamera keeps it.
            transform.RotateAround (target.transform.position, Vector3.up, data.m_cameraAngle);
            m_CameraPosition = this.transform.position;
            m_CameraEulerAngles = this.transform.eulerAngles;
        }
        // 转镜头
        else if (data.m_cameraAngleType == 2) {
            // Type 2 spreads the turn over time: an angle of 90 at speed 45 lasts 2 seconds of
            // game time, during which UpdateCameraChangeAngle rotates by speed times deltaTime
            // each frame.
            m_changeAngleSpeed = data.m_cameraAngleSpeed;
            float timeDura = data.m_cameraAngle / m_changeAngleSpeed;
            m_endChangeAngleTime = GameRoot.m_gameTime + timeDura;
        }
    }

    void OnTriggerHideObject ()
    {
        // Searched under the child camera, not under the rig.
        Transform sences = TortaDorUITools.GetTrans (m_controlCamera, "fx_heipin");
        if (null != sences) {
            NGUITools.SetActive (sences.gameObject, false);
        }
    }

    void HandleTriggerCamera (string fxName, bool isEnable)
    {
        // Searches the rig's hierarchy for an effect by name; a name that is not found does
        // nothing.
        Transform fxModel = TortaDorUITools.GetTrans (transform, fxName);
        if (null != fxModel) {
            NGUITools.SetActive (fxModel.gameObject, isEnable);
        }
    }

    /// <summary>
    /// Hides the three explosion effects that HandleOrgonExplode shows, so a restarted level begins
    /// without them; they are looked up only when the "fx_chuanbaozha_oye" child exists.
    /// </summary>
    void HandleLevelAgain ()
    {
        Transform fxMode = TortaDorUITools.GetTrans (transform, "fx_chuanbaozha_oye");
        Transform explode1 = null;
        Transform explode2 = null;
        Transform explode3 = null;
        if (null != fxMode) {
            explode1 = TortaDorUITools.GetTrans (transform, "baozha_1");
            explode2 = TortaDorUITools.GetTrans (transform, "baozha_2");
            explode3 = TortaDorUITools.GetTrans (transform, "baozha_3");
        }
        if (explode1 != null) {
            NGUITools.SetActive (explode1.gameObject, false);
        }
        if (explode2 != null) {
            NGUITools.SetActive (explode2.gameObject, false);
        }
        if (explode3 != null) {
            NGUITools.SetActive (explode3.gameObject, false);
        }
    }

    /// <summary>
    /// Shows three explosions in sequence, each followed by a short slow-motion burst: the first at
    /// 1.0 s with slow motion 0.2 s later, the second at 1.5 s and the third at 2.0 s, each with
    /// slow motion 0.1 s later. Every burst sets Time.timeScale to 0.3 for 0.02 of game time.
    /// </summary>
    private void HandleOrgonExplode ()
    {
        Transform fxMode = TortaDorUITools.GetTrans (transform, "fx_chuanbaozha_oye");
        Transform explode1 = null;
        Transform explode2 = null;
        Transform explode3 = null;

        if (null != fxMode) {
            explode1 = TortaDorUITools.GetTrans (transform, "baozha_1");
            explode2 = TortaDorUITools.GetTrans (transform, "baozha_2");
            explode3 = TortaDorUITools.GetTrans (transform, "baozha_3");
        }
        // The delegates capture the three transforms found above and use them only when the timers
        // fire.
        TimerSys.Instance.AddTimerEventByLeftTime (delegate {
            NGUITools.SetActive (explode1.gameObject, true);
            TimerSys.Instance.AddTimerEventByLeftTime (delegate {
                StartBoomTime (0.02f, 0.3f);
            }, 0.2f);
        }, 1.0f);
        TimerSys.Instance.AddTimerEventByLeftTime (delegate {
            NGUITools.SetActive (explode2.gameObject, true);

            TimerSys.Instance.AddTimerEventByLeftTime (delegate {
                StartBoomTime (0.02f, 0.3f);
            }, 0.1f);
        }, 1.5f);

        TimerSys.Instance.AddTimerEventByLeftTime (delegate {
            NGUITools.SetActive (explode3.gameObject, true);
            TimerSys.Instance.AddTimerEventByLeftTime (delegate {
                StartBoomTime (0.02f, 0.3f);
            }, 0.1f);
        }, 2.0f);
    }

    private void HandleOrgonCameraFx (bool isDisplay)
    {
        Transform fxMode = TortaDorUITools.GetTrans (transform, "fx_chibi_jingtou_huo");
        if (null != fxMode) {
            NGUITools.SetActive (fxMode.gameObject, isDisplay);
        }
    }

    /// <summary>
    /// Calling again before the previous window ends restarts the window with the new values.
    /// Update resets Time.timeScale to 1 once the duration has passed: starting at game time 10
    /// with duration 0.02, the reset comes at the first Update where game time reaches 10.02.
    /// </summary>
    public void StartBoomTime (float duratoin, float scale)
    {
        m_isStartBoomTime = true;
        m_boomTimeStart = GameRoot.m_gameTime;
        Time.timeScale = scale;
        m_boomTimeDuration = duratoin;
    }

    private void UpdateBoomTime ()
    {
        // Remaining time is the duration minus the elapsed game time; zero or less ends the
        // window.
        if (m_boomTimeDuration - (GameRoot.m_gameTime - m_boomTimeStart) <= 0) {
            Time.timeScale = 1;
            m_isStartBoomTime = false;
        }
    }

    void HandleImageEffectStart (int p1)
    {
        // The blur component is created lazily on the child camera, so this relies on Init having
        // found that camera; ending a blur that was never started does nothing.
        if (m_radialBlurController == null) {
            m_radialBlurController = TortaDorTools.GetOrAddComponent<RadialBlur> (m_controlCamera.gameObject);
        }
        m_radialBlurController.SetBlurState (true);

    }

    void HandleImageEffectEnd (int p2)
    {
        if (m_radialBlurController != null) {
            m_radialBlurController.SetBlurState (false);
        }
    }

    /// <summary>
    /// Runs after Update, so the rig follows the target's final position for the frame. Order
    /// matters: UpdateCamera places the rig from the stored angles, UpdateCameraChangeAngle then
    /// rotates it around the target and writes the new pose back for the next frame's placement,
    /// and the fade pass uses the final position.
    /// </summary>
    void LateUpdate ()
    {
        if (target == null) {
            target = GetFollowTarget ();
            return;
        }

        // Covers the case where the target appears here before CalDistance sees it; whichever runs
        // first places the rig and sets the flag.
        if (!m_isCallDistance) {
            InitPosition ();
        }
        UpdateCamera ();
        UpdateCameraChangeAngle ();
        HandleRaysHitAlpha ();
    }

    private bool IsNeedChangeAngle ()
    {
        // m_endChangeAngleTime starts at 0, so this stays false until a type-2 angle trigger sets
        // it.
        return GameRoot.m_gameTime < m_endChangeAngleTime;
    }

    private void UpdateCameraChangeAngle ()
    {
        if (!IsNeedChangeAngle ()) {
            return;
        }
        // Rotates the rig's position and orientation around the target's vertical axis; copying
        // the result into the static pose keeps UpdateCamera from pulling the rig back to the old
        // yaw.
        transform.RotateAround (target.transform.position, Vector3.up, m_changeAngleSpeed * Time.deltaTime);
        m_CameraPosition = this.transform.position;
        m_CameraEulerAngles = this.transform.eulerAngles;
    }

    /// <summary>
    /// Fades every object tagged "alphahide" on the ray from the target toward the rig and restores
    /// the ones no longer hit. Example: if A and B were faded last frame and the ray now hits B and
    /// C, then C and B are faded (B keeps its first saved shaders) and A is restored.
    /// </summary>
    private void HandleRaysHitAlpha ()
    {
        if (target != null) {
            Vector3 targetPosition = target.transform.position;
            Vector3 direction = this.transform.position - targetPosition;
            // The ray has no length limit, so tagged objects beyond the rig on the same line are
            // faded as well.
            RaycastHit [] hits = Physics.RaycastAll (targetPosition, direction.normalized, Mathf.Infinity);
            for (int i = 0; i < m_colliderObject.Count; i++) {
                // Moves last frame's set aside before the current one is rebuilt.
                m_lastColliderObject.Add (m_colliderObject [i]);
            }
            m_colliderObject.Clear ();
            for (int i = 0; i < hits.Length; i++) {
                if (hits [i].collider.CompareTag ("alphahide")) {
                    m_colliderObject.Add (hits [i].collider.gameObject);
                    SetCurrentObjectMaterial (hits [i].collider.gameObject);
                }
            }
            for (int i = 0; i < m_lastColliderObject.Count; i++) {
                for (int j = 0; j < m_colliderObject.Count; j++) {
                    if (m_lastColliderObject [i] == m_colliderObject [j]) {
                        // Entries that are still hit are set to null rather than removed, so
                        // indices stay valid during the loop and the restore pass skips them.
                        m_lastColliderObject [i] = null;
                    }
                }
            }
            for (int i = 0; i < m_lastColliderObject.Count; i++) {
                if (m_lastColliderObject [i] != null) {
                    ResetCurrentObjectMaterial (m_lastColliderObject [i]);
                }
            }

            // Cleared so the next call starts with only this frame's set carried over.
            m_lastColliderObject.Clear ();
        }    
    }

    /// <summary>
    /// Switches every material of the found renderer to a transparent diffuse shader; reading
    /// materials gives the renderer its own material copies, so other objects sharing those
    /// materials are not faded.
    /// </summary>
    private void SetCurrentObjectMaterial (GameObject targetObject)
    {
        Renderer renderer = targetObject.GetComponentInChildren <Renderer> ();
        SkinnedMeshRenderer objectRenderer = null;
        Material [] targetObjectMaterial = new Material [10];
        if (renderer == null) {
            objectRenderer = targetObject.GetComponentInChildren <SkinnedMeshRenderer> ();
            if (objectRenderer == null) {
                return;
            }
            targetObjectMaterial = objectRenderer.renderer.materials;
        } else {
            targetObjectMaterial = renderer.renderer.materials;
        }

        
        // Each material's shader is stored, only on first fade, so a restore puts back every
        // original shader. Fading the same object again does not overwrite the stored originals.
        if (!alphaHideDic.ContainsKey (targetObject)) {
            Shader[] savedShaders = new Shader [targetObjectMaterial.Length];
            for (int i = 0; i < targetObjectMaterial.Length; i++) {
                savedShaders [i] = targetObjectMaterial [i].shader;
            }
            alphaHideDic.Add (targetObject, savedShaders);
        }
        
        // Looked up on each call; every material gets white at 30 percent alpha.
        Shader transparent = Shader.Find ("Transparent/Diffuse");
        for (int i = 0; i < targetObjectMaterial.Length; i++) {
            targetObjectMaterial [i].shader = transparent;
            targetObjectMaterial [i].SetColor ("_Color", new Color (1, 1, 1, 0.3f));
        }
    }

    private void ResetCurrentObjectMaterial (GameObject targetObject)
    {
        // Only objects with saved shaders are touched; each saved shader goes back by material
        // index, and the entry is dropped so a later fade saves the originals again.
        if (alphaHideDic.ContainsKey (targetObject)) {
            Renderer renderer = targetObject.GetComponentInChildren <Renderer> ();
            SkinnedMeshRenderer objectRenderer = null;
            int length = 0;
            if (renderer == null) {
                objectRenderer = targetObject.GetComponentInChildren <SkinnedMeshRenderer> ();
                if (objectRenderer != null) {
                    length = objectRenderer.sharedMaterials.Length;
                    for (int i = 0; i < length; i++) {
                        objectRenderer.sharedMaterials [i].shader = GetSavedShader (targetObject, i);
                    }
                }
            } else {
                length = renderer.sharedMaterials.Length;
                for (int i = 0; i < length; i++) {
                    renderer.sharedMaterials [i].shader = GetSavedShader (targetObject, i);
                }
            }
            alphaHideDic.Remove (targetObject);
        }
    }

    private Shader GetSavedShader (GameObject targetObject, int index)
    {
        // A material past the stored ones gets the first stored shader.
        Shader[] saved = alphaHideDic [targetObject];
        return saved [index < saved.Length ? index : 0];
    }

    /// <summary>
    /// Only the slow-motion timer runs here; all camera placement happens in LateUpdate.
    /// </summary>
    void Update ()
    {
        if (m_isStartBoomTime) {
            UpdateBoomTime ();
        }

    }


    /// <summary>
    /// Places the rig each frame unless it is pinned, and also switches the shake tween on or off
    /// and applies the PVP distance override.
    /// </summary>
    void UpdateCamera ()
    {
        if (m_isNoNeedFollowHero) {
            return;
        }
        if (m_shakeLeftTime > 0 && GameState.GetLevelStateType () != GameState.ELevelStateType.Level_Complete) {
            m_shakeCameraTween.enabled = true;
            m_shakeLeftTime -= Time.deltaTime;
        } else if (m_shakeCameraTween != null) {
            m_shakeCameraTween.enabled = false;
        }

        //对战摄像机设定距离
        if(RealTimePVPSys.Instance != null)
        {
            // During PVP battles or country border play this overrides distanceLerp every frame,
            // so other zoom events have no lasting effect there.
            if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                if (CCountryBorderPVPSys.Instance.IsInBorder) {
	                distanceLerp = ConstantsData_806201;
                }
                else {
		            distanceLerp = ConstantsData_806200;
                }
            }
        }

        // Roll is dropped; only pitch and yaw from the stored pose set the view direction.
        Quaternion rotateTo = Quaternion.Euler (m_CameraEulerAngles.x, m_CameraEulerAngles.y, 0);

        // Closes a fraction DIS_SPEED × deltaTime of the gap; at deltaTime 0.02 that fraction is
        // 0.1, so going from 6.5 toward 8 gives 6.65 this frame.
        m_currentDistance = Mathf.Lerp (m_currentDistance, distanceLerp, DIS_SPEED * Time.deltaTime);


        Vector3 offset = new Vector3 (0, 0, -m_currentDistance);
        Vector3 targetPosition = target.transform.position + new Vector3 (0, 0.9f, 0);

        // The back offset rotated by the stored angles: with pitch 40, yaw 0 and distance 8 it
        // becomes (0, 5.14, -6.13), so the goal lies 6.04 above and 6.13 behind the target.
        m_position = rotateTo * offset + targetPosition;
        // The position eases with factor m_cameraMoveSpeed × deltaTime; Vector3.Lerp clamps that
        // factor to 1, so at speed 10 and a deltaTime of 0.1 or more the rig snaps to the goal.
        transform.position = Vector3.Lerp (transform.position, m_position, m_cameraMoveSpeed * Time.deltaTime);
        ShowWorldBossCamera();

    }

    /// <summary>
    /// Current sway yaw of the child camera in degrees; InitPosition resets it to 0.
    /// </summary>
    private float m_ryCurrent = 0;
    /// <summary>
    /// Largest per-frame change of the child camera's local x and of its sway yaw in the world boss
    /// view; P_X_STEP is also used as the 0.2-second delay in ChangeTarget.
    /// </summary>
    const float P_X_STEP = 0.2f;
    const float R_Y_STEP = 1.3f;

    /// <summary>
    /// In the world boss normal state, slides the child camera sideways and turns it according to
    /// the angle to the boss point. An angle of 135 gives a fraction of 0.5 with x 2.75 and yaw
    /// -15; 45 gives 0.5 with x -2.75 and yaw 15; 90 gives 0 for both.
    /// </summary>
    private void ShowWorldBossCamera(){
        if (GameState.instance != null)
        {
            if (GameState.m_currentGameType == GameType.TYPE_WorldBoss && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal)
			{
				float left = 0;
				float angel = GetAngel ();
				bool inLeft = false;
				if (angel > 90) {
					left = (angel - 90) / 90;
				} else {
					inLeft = true;
					left = (90 - angel) / 90;
				}

				float targetPosX = inLeft ? left * -5.5f : left * 5.5f;
				float targetRY = inLeft ? left * 30 : left * -30;
				// Moves x toward its goal by at most P_X_STEP per frame; a gap of 0.2 or less is
				// closed at once.
				if (m_controlCamera.localPosition.x > targetPosX) {
					targetPosX = m_controlCamera.localPosition.x - targetPosX > P_X_STEP ? m_controlCamera.localPosition.x - P_X_STEP : targetPosX;
				} else if (m_controlCamera.localPosition.x < targetPosX) {
					targetPosX = targetPosX - m_controlCamera.localPosition.x > P_X_STEP ? m_controlCamera.localPosition.x + P_X_STEP : targetPosX;
				}

				// Yaw steps the same way, by at most R_Y_STEP degrees per frame: going from 0 to a
				// goal of 15 takes 12 frames (11 steps reach 14.3, and the 12th closes the gap).
				if (m_ryCurrent > targetRY) {
					m_ryCurrent = m_ryCurrent - targetRY > R_Y_STEP ? m_ryCurrent - R_Y_STEP : targetRY;
				} else if (m_ryCurrent < targetRY) {
					m_ryCurrent = targetRY - m_ryCurrent > R_Y_STEP ? m_ryCurrent + R_Y_STEP : targetRY;
				}
				m_controlCamera.localPosition = new Vector3 (targetPosX, m_controlCamera.localPosition.y, m_controlCamera.localPosition.z);
				m_controlCamera.localEulerAngles = new Vector3 (m_controlCamera.localEulerAngles.x, m_ryCurrent, m_controlCamera.localEulerAngles.z);
			}
             
        }
       
    }
    private float GetAngel() {
        // Vector3.Angle is unsigned, from 0 to 180, so ShowWorldBossCamera reads the side only
        // from whether the angle is above or below 90.
        return Vector3.Angle(worldbossVector - target.transform.position, transform.right);
    }

    /// <summary>
    /// Polls about once per frame until a target exists, then places the rig once unless LateUpdate
    /// already did.
    /// </summary>
    IEnumerator CalDistance ()
    {
        while (target == null) {
            target = GetFollowTarget ();
            // WaitForSeconds runs on scaled time and is given the previous frame's delta, so this
            // waits roughly one frame.
            yield return new WaitForSeconds (Time.deltaTime);
        }
        if (!m_isCallDistance) {
            InitPosition ();
        }
    }

    /// <summary>
    /// Snaps the rig behind the target with no easing. The distances are reset to ZOOM_MAX,
    /// SetSavedSceneCameraType may then replace the pose and the distance, and the resulting pose
    /// is stored in the statics so UpdateCamera continues from it.
    /// </summary>
    private void InitPosition ()
    {
        m_ryCurrent = 0;
        distanceLerp = ZOOM_MAX;
        m_currentDistance = ZOOM_MAX;

        if (GameRoot.Instance != null) {
            SetSavedSceneCameraType ();
        }

        // Only these angles shape the placement below; the stored position is the one from before
        // the placement.
        m_CameraPosition = this.transform.position;
        m_CameraEulerAngles = this.transform.eulerAngles;

        Quaternion rotateTo = Quaternion.Euler (m_CameraEulerAngles.x, m_CameraEulerAngles.y, 0);
        
        
        Vector3 offset = new Vector3 (0, 0, -distanceLerp);
        Vector3 targetPosition = target.transform.position + new Vector3 (0, 0.9f, 0);
        
        
        
        m_position = rotateTo * offset + targetPosition;
        
        // Roll is zeroed to match the rotation that UpdateCamera uses.
        transform.rotation = rotateTo;
        transform.position = m_position;
        m_isCallDistance = true;
    }

    /// <summary>
    /// 设置进场景存储的摄像机
    /// 添加该方法 其他没有位置变化设置只有角度变化而已
    /// </summary>
    void SetSavedSceneCameraType ()
    {
        // In the main city and the guild territory, a saved pose is used only when it was saved
        // for that same scene; otherwise only the scene's default angles apply. Both scenes use
        // distance 10.
        if (GameRoot.Instance.GetCurStateType () == JalvoLiaStateType.MainCityState) {
            if (SceneManager.Instance.m_savedCamPos == true && SceneManager.Instance.m_scavedCameraScene == SceneType.MainCity) {
                this.transform.eulerAngles = SceneManager.Instance.m_camRot;
                this.transform.position = SceneManager.Instance.m_camPos;
            } else {
                this.transform.eulerAngles = SceneManager.Instance.MainCityNameCameraEular;
            }
            this.distanceLerp = MainCityCameraDistacne;
            this.m_currentDistance = MainCityCameraDistacne;
        } else if (GameRoot.Instance.GetCurStateType () == JalvoLiaStateType.GuildTerritoryState) {
            if (SceneManager.Instance.m_savedCamPos == true && SceneManager.Instance.m_scavedCameraScene == SceneType.GuildTerritory) {
                this.transform.eulerAngles = SceneManager.Instance.m_territoryRot;
                this.transform.position = SceneManager.Instance.m_territoryPos;
            } else {
                this.transform.eulerAngles = SceneManager.Instance.GuildTerrioryNameCameraEular;
            }
            this.distanceLerp = MainCityCameraDistacne;
            this.m_currentDistance = MainCityCameraDistacne;
        } else if (GameState.instance != null && !CutSceneSys.Instance.CheckIsInCutScene()) {
			// In other scenes outside a cutscene, the pose left in the statics by the previous
			// scene is applied again, unless the position is still zero.
			if (m_CameraPosition != Vector3.zero) {
				this.transform.position = m_CameraPosition;
				this.transform.eulerAngles = m_CameraEulerAngles;
			}
        }
		// Raised on every call, including when no branch changed anything.
		EventSys.Instance.AddEvent (EEventType.SetSavedSceneCamera, null, null);
    }

    /// <summary>
    /// Ignored in the world boss normal state. Otherwise the tween swings the pitch from the stored
    /// pitch minus shakeAmount to the stored pitch plus it (39.5 to 40.5 for pitch 40 and amount
    /// 0.5) for leftTime seconds; a leftTime of 0 turns the shake off on the next UpdateCamera.
    /// </summary>
    public void HandleShakeCamera (float leftTime, float shakeAmount)
    {
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss &&
                    GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal) {
            return;
        }

        m_shakeLeftTime = leftTime;
        m_shakeAmount = shakeAmount;
        m_shakeCameraTween.from = m_CameraEulerAngles - new Vector3(m_shakeAmount, 0, 0);
        m_shakeCameraTween.to = m_CameraEulerAngles + new Vector3(m_shakeAmount, 0, 0);
    }

    public void PlayerComeOutShake()
    {
        // A fixed 0.6-second, 0.6-degree shake, run when the type-2 drag push finishes; unlike
        // HandleShakeCamera it has no world boss check.
        m_shakeLeftTime = 0.6f;
        m_shakeAmount = 0.6f;
        m_shakeCameraTween.from = m_CameraEulerAngles - new Vector3(m_shakeAmount, 0, 0);
        m_shakeCameraTween.to = m_CameraEulerAngles + new Vector3(m_shakeAmount, 0, 0);
    }

    void HandleCameraMove (int type, float value)
    {
        // Type 0 picks a preset zoom and stores it as the base, type 1 offsets that base, and
        // types 2 to 4 move the child camera over 0.4 seconds; any other type does nothing.
        switch (type) {
            case 0:
                // A value of 0 picks the far preset (12 in the experience activity, 8 elsewhere);
                // any other value picks 6.5.
                if (value == 0) {
                    if (GameState.m_currentGameType == GameType.TYPE_ActivityExp) {
                        distanceLerp = EXP_ACTIVITY;
                        m_cameraZoomType = CameraZoomType.Zoom_Max;
                    } else {
                        distanceLerp = ZOOM_MAX;
                        m_cameraZoomType = CameraZoomType.Zoom_Max;
                    }

                } else {
                    distanceLerp = ZOOM_MIN;
                    m_cameraZoomType = CameraZoomType.Zoom_Min;
                }
                m_currentLevelDistance = distanceLerp;
                break;
            case 1:
                if (GameState.m_currentGameType != GameType.TYPE_WorldBoss) {
                    // The offset is taken from the stored base, not from the current goal, so
                    // repeated events do not add up: a base of 8 with value -1.5 gives 6.5 each
                    // time. In the world boss the distance is kept.
                    distanceLerp = m_currentLevelDistance + value;
                }
                break;
            case 2:
                // Pushes the child camera 4.05 forward in local z and shakes once the tween ends;
                // oneShot removes the delegate after its first run.
                List<EventDelegate> onfinishDels = new List<EventDelegate> ();
                EventDelegate yywq = new EventDelegate (PlayerComeOutShake);
                yywq.oneShot = true;
                onfinishDels.Add (yywq);
                TweenPosition.Begin (m_controlCamera.gameObject, 0.4f, new Vector3 (m_controlCamera.localPosition.x, m_controlCamera.localPosition.y, m_controlCamera.localPosition.z + 4.05f)).onFinished = onfinishDels;
                break;
            case 3:
                // Returns the child camera to its rest offset, which is raised and pulled back
                // during guild city attacks.
                if (GameState.instance != null && GameState.GetGameType () == GameType.TYPE_GuildAttackCity) {
                    TweenPosition.Begin (m_controlCamera.gameObject, 0.4f, new Vector3 (0, 2, -1.6f));
                } else {
                    TweenPosition.Begin (m_controlCamera.gameObject, 0.4f, new Vector3 (0, 0, 0));
                }
                break;
            case 4:
                // Moves the child camera by value along local z from where it is now, so repeated
                // calls accumulate.
                TweenPosition.Begin (m_controlCamera.gameObject, 0.4f,
                    new Vector3 (m_controlCamera.localPosition.x, m_controlCamera.localPosition.y, m_controlCamera.localPosition.z + value));
                break;
            default:
                break;
        }
    }

    void ChangeLerpDistance (float _distance)
    {
        // Sets only the goal; the base stays, so the next type-1 drag measures from the old base
        // again.
        distanceLerp = _distance;
    }

    void ChangeTarget (int type, CPlotSys.PlotTriggerType triggetType)
    {

        GameObject followTarget = null;
        // Type 1 focuses a plot target (the first boss for a boss appearance, otherwise the usual
        // target), zooms to 4 at half the move speed, stops the shake, pauses the level and opens
        // the plot window. Type 2 pauses and opens the window without refocusing. Type 0 stops the
        // player creature and returns the view to it.
        switch (type) {
            case 0:
                followTarget = GetFollowTarget ();
                if (followTarget != null) {
                    // Stops the creature in place: idle state, zero speed and cleared attacks.
                    if(followTarget.GetComponent<Creature>() != null) {
                        followTarget.GetComponent<Creature>().CreatureState = Creature.CreatureGameState.CGS_Idle;
                        followTarget.GetComponent<Creature>().m_speed = 0;
                        followTarget.GetComponent<Creature>().m_fightLogic.ClearAttack(false);
                    }
                    // Outside the main city, follows the player again at the scene's default
                    // distance.
                    if (GameRoot.Instance.GetCurStateType () != JalvoLiaStateType.MainCityState) {
                        target = followTarget;
                        distanceLerp = (GameState.m_currentGameType == GameType.TYPE_ActivityExp) ? EXP_ACTIVITY : ZOOM_MAX;
                    }
                    // After 0.2 seconds the level state saved before the pause is restored and the
                    // move speed reset; in country border play the level state is left alone.
                    TimerSys.Instance.AddTimerEventByLeftTime (delegate {
                        if(RealTimePVPSys.Instance == null || !RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                            GameState.SetLevelStateType (m_lastType, true);
                        }
                        m_cameraMoveSpeed = 10F;
                    }, P_X_STEP);
                }
                break;
            case 1:
                // Falls back to the usual target when there is no boss or the first entry is null.
                if (triggetType == CPlotSys.PlotTriggerType.PTT_BossAppear && GameTargetManager.CreateInstance ().GetBoss ().Count > 0 && GameTargetManager.CreateInstance ().GetBoss ()[0] != null) {
                    followTarget = GameTargetManager.CreateInstance ().GetBoss ()[0].gameObject;
                } else {
                    followTarget = GetFollowTarget ();
                }
                // RealTimePVPSys.Instance is null-checked here as in the other branches.
                if (followTarget != null && GameRoot.Instance.GetCurStateType () != JalvoLiaStateType.MainCityState && (RealTimePVPSys.Instance == null || !RealTimePVPSys.Instance.CheckIsCountryBorder())) {
                    target = followTarget;
                    m_cameraMoveSpeed = 5F;
                    HandleShakeCamera (0, 0);
                    distanceLerp = 4F;
                }
                if(RealTimePVPSys.Instance == null || !RealTimePVPSys.Instance.CheckIsCountryBorder()){
                    if (m_lastType != GameState.GetLevelStateType ()) {
                        m_lastType = GameState.GetLevelStateType ();
                    }
                    // m_lastType now holds the state from just before this pause, for type 0 to
                    // restore.
                    GameState.SetLevelStateType (GameState.ELevelStateType.Level_Pause, true);
                }
                // Hides the chat window and opens the plot window.
                TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.chat_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.plot_ui_window, RessType.RT_FightWindow, true);
                break;
            case 2:
                if(RealTimePVPSys.Instance == null || !RealTimePVPSys.Instance.CheckIsCountryBorder()) {
                    if (m_lastType != GameState.GetLevelStateType ()) {
                        m_lastType = GameState.GetLevelStateType ();
                    }
                    GameState.SetLevelStateType (GameState.ELevelStateType.Level_Pause, true);
                }
                TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.chat_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.plot_ui_window, RessType.RT_FightWindow, true);
                break;
        }
    }


    void HandleWorldBoss (bool enter)
    {
        // Entering sets pitch 11 and raises and pulls back the first child; leaving stops the
        // shake, sets pitch 40 and returns the first child to its origin. Both update the static
        // angles so that UpdateCamera places the rig to match.
        if (enter) {
            transform.eulerAngles = new Vector3 (11, 0, 0);
            m_CameraEulerAngles = new Vector3(11, 0, 0);
            // Uses the first child by index rather than m_controlCamera.
            transform.GetChild (0).localPosition = new Vector3 (0, 4.22f, -4);
        } else {
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3 (40, 0, 0);
            m_CameraEulerAngles = new Vector3(40, 0, 0);
            transform.GetChild (0).localPosition = Vector3.zero;
            transform.GetChild (0).localEulerAngles = Vector3.zero;
        }
    }

    void HandleGuildWarBattleSetCamera (bool isInWait)
    {
        // While waiting, following is switched off and the rig is parked at a fixed local position
        // with zero angles; otherwise following resumes at pitch 35 from a fixed starting point
        // that UpdateCamera then eases away from.
        if (isInWait) {
            m_isNoNeedFollowHero = true;
            transform.eulerAngles = new Vector3 (0, 0, 0);
            m_CameraEulerAngles = new Vector3 (0, 0, 0);
            transform.localPosition = new Vector3 (-428.1f, 0, -2.7f);
            if (m_shakeCameraTween != null) {
                m_shakeCameraTween.enabled = false;
            }
        } else {
            m_isNoNeedFollowHero = false;
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3 (35, 0, 0);
            m_CameraEulerAngles = new Vector3 (35, 0, 0);
            transform.localPosition = new Vector3 (56.05f, 21.59f, 37.71f);
        }
    }

    private void HandleExpActivityCamera ()
    {
        // Sets the goal, the base and the current distance together, so the change applies without
        // easing; yaw and roll are kept.
        transform.eulerAngles = new Vector3 (35, transform.eulerAngles.y, transform.eulerAngles.z);
        distanceLerp = EXP_ACTIVITY;
        m_currentLevelDistance = EXP_ACTIVITY;
        m_currentDistance = EXP_ACTIVITY;
    }

    private void HandleCameraPosReset ()
    {
        // Zeroes the local offset of the static rig's child camera, undoing drag pushes.
        if (m_MainCamera != null) {
            Camera camera = m_MainCamera.GetComponentInChildren <Camera> ();
            if (camera != null) {
                camera.transform.localPosition = Vector3.zero;
            }
        }
    }

    void HandleGuildWarAttackCitySetCamera (bool isInWait)
    {
        // Guild city attack: waiting gives pitch 45, otherwise pitch 25; both stop the shake and
        // zero the first child's local position.
        if (isInWait) {
            if (m_shakeCameraTween != null) {
                m_shakeCameraTween.enabled = false;
            }
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3 (45, 0, 0);
            m_CameraEulerAngles = new Vector3(45, 0, 0);
            transform.GetChild (0).localPosition = new Vector3 (0, 0, 0);
        } else {
            m_shakeLeftTime = 0f;
            transform.eulerAngles = new Vector3 (25, 0, 0);
            m_CameraEulerAngles = new Vector3(25, 0, 0);
            transform.GetChild (0).localPosition = Vector3.zero;
        }
    }

    private GameObject GetFollowTarget ()
    {
        GameObject targetGB = null;
        // On a mount, in a state that allows mounting, follows the mount object, falling back to
        // the player when it is missing.
        if (MountSys.Instance != null && MountSys.Instance.m_selfOnMount && MountSys.Instance.CheckIsCanMountGameState ()) {
            if (MountSys.Instance.m_curMountGB != null) {
                targetGB = MountSys.Instance.m_curMountGB;
            } else {
                targetGB = GetPlayerGameObject ();
            }
        } else {
            targetGB = GetPlayerGameObject ();
        }
        return targetGB;
    }

    private GameObject GetPlayerGameObject ()
    {
        GameObject targetGB = null;
        // In the game state this uses the local player's object, elsewhere the scene manager's
        // player, and finally any object tagged "Player"; it returns null when none exists, and
        // callers then retry.
        if (GameRoot.Instance != null && GameRoot.Instance.GetCurStateType () == JalvoLiaStateType.GameState) {
            if (CPlayer.GetSelf ().m_player != null) {
                targetGB = CPlayer.GetSelf().m_player.gameObject;
            }
        } else if (SceneManager.Instance != null && SceneManager.Instance.player != null) {
            targetGB = SceneManager.Instance.player.gameObject;
        }
        if (targetGB == null) {
            targetGB = GameObject.FindGameObjectWithTag("Player");
        }
        return targetGB;
    }
}
