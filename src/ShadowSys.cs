/*
 * Controls real-time shadows. It switches the tagged shadow camera on or off and moves character
 * meshes and effects between render layers according to a ShadowLevel. Init picks a starting level
 * from device memory and scene type, then subscribes to events that change the level, re-apply it
 * after scene loads, pause or resume the camera, and re-layer single objects. Every handler reads
 * currentShadowLevel, so a level change affects later per-object calls but does not revisit
 * objects that were already handled.
 */
using System;
using UnityEngine;

public class ShadowSys : ISystem
{
    /// <summary>
    /// The tag used by both the shadowCamGO lookup and HandleSpecialGameTypeLayer.
    /// </summary>
    public static readonly string shadowCamTag = "ShadowCamera";
    public static ShadowSys Instance;

    public ShadowLevel currentShadowLevel;
    const string shadowCamName = "ShadowRenderCameraSetup";
    public int dradeRaLayer;

    GameObject _shadowCamGO;
    /// <summary>
    /// Finds the camera object by tag and caches it; since Unity treats a destroyed object as equal
    /// to null, the lookup runs again after a scene swap destroys it.
    /// </summary>
    public GameObject shadowCamGO
    {
        get
        {
            if (_shadowCamGO == null)
            {
                _shadowCamGO = GameObject.FindGameObjectWithTag(shadowCamTag);
            }
            return _shadowCamGO;
        }
        set
        {
            _shadowCamGO = value;
        }
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
        SetEventListener();

        InitShadowLevelBasedOnDeviceMemory();

        m_isControlUpdate = true;
    }

    void InitShadowLevelBasedOnDeviceMemory()
    {
        // Unity reports systemMemorySize in megabytes. Below that threshold the level keeps
        // whatever value it already had.
        if (SystemInfo.systemMemorySize > 700)
            currentShadowLevel = ShadowLevel.AllPlayer;

        // The main-city check runs second, so it wins even on devices above the memory threshold.
        if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
            currentShadowLevel = ShadowLevel.PlayerSelf;

    }

    /// <summary>
    /// Only records the level; unlike the event handler of the same name, it does not touch the
    /// camera or blob shadows.
    /// </summary>
    public void ChangeShadowLevel(ShadowLevel level)
    {
        currentShadowLevel = level;
    }

    public override void Reset()
    {
        base.Reset();
    }

    void SetEventListener()
    {

        // Two events share SceneChangeShadowLevel so the camera state is applied again after
        // loading finishes.
        EventSys.Instance.AddHander(EEventType.CGG_CHANGE_SHADOW_LEVEL, ChangeShadowLevel);
        EventSys.Instance.AddHander(EEventType.CGG_CHANGE_OBJECT_SHADOW, CHangeObjectShadowLevel);
        EventSys.Instance.AddHander(EEventType.LoadingStateFinish, SceneChangeShadowLevel);
        EventSys.Instance.AddHander(EEventType.CGG_SCENE_CHANGE_SET_SHADOW_LEVEL, SceneChangeShadowLevel);
        EventSys.Instance.AddHander(EEventType.CGG_RESUME_SHADOW_CAM, ResumeShadowCam);
        EventSys.Instance.AddHander(EEventType.CGG_PAUSE_SHADOW_CAM, PauseShadowCam);
        EventSys.Instance.AddHander(EEventType.CGG_SHADOW_MESH_NEW_LAYER, (eventID, param1, param2) =>
        {
            SetMeshToNewLayer((GameObject)param1);
        });
        EventSys.Instance.AddHander(EEventType.CGG_SHADOW_PARTICLE_NEW_LAYER, (eventID, param1, param2) =>
        {
            SetParticlesToNewLayer((GameObject)param1);
        });
        EventSys.Instance.AddHander(EEventType.CGG_SHADOW_HANDLE_SPECIAL_GAME_TYPE_LAYER, (eventID, param1, param2) =>
        {
            HandleSpecialGameTypeLayer();
        });

    }



    /// <summary>
    /// Event form of a level change: param1 must be a ShadowLevel. It does nothing when the camera
    /// is missing or the level is unchanged, and otherwise switches the camera and blob shadows
    /// together.
    /// </summary>
    void ChangeShadowLevel(EEventType evenID, System.Object param1, System.Object param2)
    {
        if (shadowCamGO == null)
            return;

        if (currentShadowLevel == (ShadowLevel)param1)
            return;

        currentShadowLevel = (ShadowLevel)param1;

        if (currentShadowLevel == ShadowLevel.Off)
        {
            shadowCamGO.SetActive(false);
            SceneManager.Instance.ShowOrHideBlobShadow(true, false);
        }

        else if (currentShadowLevel == ShadowLevel.PlayerSelf)
        {
            shadowCamGO.SetActive(true);
            SceneManager.Instance.ShowOrHideBlobShadow(false, true);
        }
        else
        {
            shadowCamGO.SetActive(true);
            SceneManager.Instance.ShowOrHideBlobShadow(false, false);
        }
    }

    /// <summary>
    /// Sets one character's child "shadow" object for the current level; param2, when present, is a
    /// bool that marks the local player.
    /// </summary>
    void CHangeObjectShadowLevel(EEventType eventID, System.Object param1, System.Object param2)
    {
        if (shadowCamGO == null)
            return;

        GameObject go = (GameObject)param1;
        bool isLocalPlayer = false;
        if (param2 != null)
            isLocalPlayer = (bool)param2;

        // At Off the child shadow is shown only while the camera object is still active.
        if (currentShadowLevel == ShadowLevel.Off)
        {
            Transform trans = TortaDorUITools.GetTrans(go.transform, "shadow");
            if (trans != null && shadowCamGO.activeSelf)
            {
                trans.gameObject.SetActive(true);
            }
        }
        else if (currentShadowLevel == ShadowLevel.AllPlayer)
        {
            Transform trans = TortaDorUITools.GetTrans(go.transform, "shadow");
            if (trans != null)
            {
                trans.gameObject.SetActive(false);
            }
        }
        else if (currentShadowLevel == ShadowLevel.PlayerSelf)
        {
            Transform trans = TortaDorUITools.GetTrans(go.transform, "shadow");
            if (trans == null)
            {
                return;
            }
            // In PlayerSelf the local player's child shadow is hidden; during real-time PVP its
            // direct children also move to the Item layer.
            if (isLocalPlayer)
            {
				trans.gameObject.SetActive(false);
                if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                {
                    SetMeshToLayer(go, "Item");
                    return;
                }
            }
            else
            {

                trans.gameObject.SetActive(true);
                SetMeshToLayer(go, "Enemy");
            }
        }

    }

    /// <summary>
    /// Switches the camera on for both AllPlayer and PlayerSelf and off for Off; any other level
    /// leaves it as it is.
    /// </summary>
    void SceneChangeShadowLevel(EEventType eventID, System.Object param1, System.Object param2)
    {
        
        if (currentShadowLevel == ShadowLevel.Off)
        {
            if (shadowCamGO != null)
                shadowCamGO.SetActive(false);
        }
        else if (currentShadowLevel == ShadowLevel.AllPlayer ||
            currentShadowLevel == ShadowLevel.PlayerSelf)
        {
            if (shadowCamGO != null)
                shadowCamGO.SetActive(true);
        }



    }

    /// <summary>
    /// Acts only at AllPlayer, matching ResumeShadowCam, so other levels keep their camera state.
    /// </summary>
    void PauseShadowCam(EEventType eventID, System.Object param1, System.Object param2)
    {
        if (currentShadowLevel == ShadowLevel.AllPlayer)
        {
            if (shadowCamGO != null)
                shadowCamGO.SetActive(false);
        }
    }

    void ResumeShadowCam(EEventType eventID, System.Object param1, System.Object param2)
    {
        if (currentShadowLevel == ShadowLevel.AllPlayer)
        {
            if (shadowCamGO != null)
                shadowCamGO.SetActive(true);
        }
    }

    void SetMeshToNewLayer(GameObject parentGO)
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            //鬥戰場景中
            return;
        }
        // Iterating a Transform visits only its direct children.
        foreach (Transform trans in parentGO.transform)
        {
	        //自己不显示shadow
            WindowRoot.SetLayer(trans, LayerMask.NameToLayer("Item"));
        }
    }

    void SetMeshToLayer(GameObject parentGO, string layer)
    {
        foreach (Transform trans in parentGO.transform)
        {
            WindowRoot.SetLayer(trans, LayerMask.NameToLayer(layer));
        }
    }

    void SetParticlesToNewLayer(GameObject parentGO)
    {
        if (parentGO == null)
            return;

        // GetComponentsInChildren also checks parentGO itself and by default skips inactive
        // objects.
        ParticleSystem[] particles = parentGO.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem item in particles)
        {
            WindowRoot.SetLayer(item.transform, LayerMask.NameToLayer("Ground"));
        }

        // Direct children whose names contain "fx", which is case-sensitive, also go to Ground
        // even if they have no ParticleSystem.
        foreach (Transform trans in parentGO.transform)
        {
            if (trans.name.Contains("fx"))
            {
                WindowRoot.SetLayer(trans, LayerMask.NameToLayer("Ground"));
            }
        }


    }

    void HandleSpecialGameTypeLayer()
    {
        // Looks the camera up by tag directly instead of through the cached shadowCamGO property.
        GameObject cameraGo = GameObject.FindGameObjectWithTag(ShadowSys.shadowCamTag);
        if (cameraGo != null)
        {
            // Replaces the culling mask so the camera renders only the Player layer.
            cameraGo.GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("Player");
        }
    }



}
