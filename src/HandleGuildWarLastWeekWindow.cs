/*
 * Shows last week's guild war outcome: 3D models of the top three guild leaders plus guild names,
 * leader names and titles for the first three places. CreateWindow caches the three model slots,
 * stretches the side anchors to the screen width, and subscribes to wing initialization events.
 * Each opening rebuilds the models through InitTopThree, which puts the model root on a dedicated
 * camera layer through SetCamera, then fills the three text panels. Closing resets the layer to -1
 * so the next opening allocates one again.
 */
#region

using UnityEngine;
using System;
using tortador;
using zenrelin;

#endregion

/// <summary>
/// 攻城战上周战况
/// </summary>
public class HandleGuildWarLastWeekWindow : WindowRoot
{
    #region member
    tortador.SCGWarDuelResult m_PKWarAllResLast;

    /// <summary>
    /// Read by the wing event handler so that wing objects are only moved onto the hero layer while
    /// the window is open.
    /// </summary>
    bool m_open;

    Transform m_peopleRoot;
    Transform m_fristTrans;
    Transform m_secondTrans;
    Transform m_thirdTrans;

    /// <summary>
    /// -1 means no layer has been allocated; SetCamera allocates one on first use after each
    /// opening.
    /// </summary>
    int m_heroLayer = -1;
    bool wingSetWell;
    #endregion

    #region Responses
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, false, false,-1);
        base.InitWindow(open, state);
        m_open = open;
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            CloseWindowDetail();
        }
    }

    void CloseWindowDetail()
    {
        m_heroLayer = -1;
        wingSetWell = false;
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_peopleRoot = GetTrans("scene_root");
        m_fristTrans = TortaDorUITools.GetTrans(m_peopleRoot, "first_root");
        m_secondTrans = TortaDorUITools.GetTrans(m_peopleRoot, "second_root");
        m_thirdTrans = TortaDorUITools.GetTrans(m_peopleRoot, "third_root");

        // UI width for the current aspect ratio; with a 1920x1080 screen and a UI height of 720 it
        // is 1280, so the anchors go to x = -640 and x = 640.
        float width = Screen.width * 1.0f / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight();
        GetTrans("anchor_left").localPosition = new Vector3(-width / 2, GetTrans("anchor_left").localPosition.y, GetTrans("anchor_left").localPosition.z);
        GetTrans("anchor_right").localPosition = new Vector3(width / 2, GetTrans("anchor_right").localPosition.y, GetTrans("anchor_right").localPosition.z);

        // Wing objects that finish loading later are moved onto the hero layer so the scene
        // camera, which renders only that layer, still draws them.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_InitWingWell, (type, obj1, obj2) =>
        {
            if (m_open && obj1 as GameObject != null)
            {
                SetLayer(obj1 as GameObject, m_heroLayer);
            }
        });
    }

    void InitWindowDetail()
    {
        InitTopThree();

        // An empty result is used when no data exists, so each panel falls through to the noInfo
        // state.
        if (NullUtil.IsNull(CGuildWarSys.Instance.m_gwDuelResult_last))
        {
            m_PKWarAllResLast = new SCGWarDuelResult();
        }
        else
        {
            m_PKWarAllResLast = CGuildWarSys.Instance.m_gwDuelResult_last; 
        }

        // Panels are named guild1 to guild3 and map to result indexes 0 to 2; places beyond the
        // result count show noInfo and hide the names and title icon.
        for (int i = 0; i < 3; i++)
        {
            Transform guildTrans = GetTrans("guild" + (i + 1));
            if (i < m_PKWarAllResLast.result.Count)
            {
                SetActive(GetTrans(guildTrans, "guildName"), true);
                SetActive(GetTrans(guildTrans, "masterName"), true);
                SetActive(GetTrans(guildTrans, "noInfo"), false);

                SetLabel(GetTrans(guildTrans, "guildName"), m_PKWarAllResLast.result[i].name);
                SetLabel(GetTrans(guildTrans, "masterName"), m_PKWarAllResLast.result[i].leader.name);

                CPlayerTitleSys.Instance.ShowOrHideChengHaoTitle(GetTrans(guildTrans, "ico_title"),
                    m_PKWarAllResLast.result[i].leader.title,
                    m_PKWarAllResLast.result[i].leader.title_hide);
            }
            else
            {
                SetActive(GetTrans(guildTrans, "guildName"), false);
                SetActive(GetTrans(guildTrans, "masterName"), false);
                SetActive(GetTrans(guildTrans, "ico_title"), false);
                SetActive(GetTrans(guildTrans, "noInfo"), true);
            }
        }
        SetLabel(GetTrans("tips"), TextData.GetText(171239));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (gb != null && gb.name.Contains("guild"))
        {
            int startIndex = "guild".Length;
            // The suffix after "guild" is a 1-based place, e.g. "guild2" gives index 1, which is
            // range-checked against the results.
            int guildIndex = int.Parse(gb.name.Substring(startIndex, gb.name.Length - startIndex)) - 1;
            if (guildIndex < m_PKWarAllResLast.result.Count && guildIndex >= 0)
            {
                CGuildWarSys.Instance.ViewGuid(m_PKWarAllResLast.result[guildIndex].gid, 0);
            }
        }

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        switch (gb.name)
        {
            case "btn_back":
                HandleGuildWarMainWindow.SetShowType(false);
                InitWindow(false);
                break;
            case "reward":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_reward_ui_window, true);
                break;
            case "ruleBtn":
                ShowHelpInfoWindow();
                break;
            case "rankBtn":
                // The rank window opens only after the last-week data request reports code 0; any
                // other code shows text entry 400645 as a tip.
                CGuildWarSys.Instance.UINetDataReqLastWeek((int code) =>
                {
                    if (code == 0)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_lastweek_rank_ui_window, true);
                    }
                    else
                    {
                        ShowTips(TextData.GetText(400645));
                    }
                });
                break;
        }
    }

    void InitTopThree()
    {
        // A missing result becomes an empty one, so all three slots are hidden and only the camera
        // setup runs.
        tortador.SCGWarDuelResult duelResult = CGuildWarSys.Instance.m_gwDuelResult_last;
        if (NullUtil.IsNull(duelResult))
        {
            duelResult = new tortador.SCGWarDuelResult();
        }
        if (m_peopleRoot != null)
        {
            // Slots map to first_root, second_root and third_root for result indexes 0, 1 and 2.
            for (int index = 0; index < 3; index++)
            {
                Transform rootTrans = null;
                if (index == 0)
                {
                    rootTrans = m_fristTrans;
                }
                else if (index == 1)
                {
                    rootTrans = m_secondTrans;
                }
                else if (index == 2)
                {
                    rootTrans = m_thirdTrans;
                }

                if (index < duelResult.result.Count)
                {
                    rootTrans.gameObject.SetActive(true);
                    // Models from a previous opening are destroyed before a new one is added to
                    // the same slot.
                    for (int i = 0; i < rootTrans.childCount; i++)
                    {
                        Transform child = rootTrans.GetChild(i);
                        ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Hero, child.gameObject, this, true);
                    }

                    // The leader's avatar ID selects the avatar entry whose prefab is instantiated
                    // as the model.
                    ResAvatar resAvatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(duelResult.result[index].leader.avatar) as ResAvatar;
                    GameObject heroModel = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, resAvatar.prefeb, RessStorgeType.RST_Never, true, this) as GameObject;
                    if (heroModel != null)
                    {

                        Transform shadow = heroModel.transform.Find("shadow");
                        if (shadow != null)
                        {
                            shadow.gameObject.SetActive(false);
                        }

                        heroModel.SetActive(true);
                        // The model is parented to the slot with position, rotation and scale
                        // reset so the slot transform alone places it.
                        heroModel.tag = "Enemy";
                        heroModel.transform.parent = rootTrans;
                        heroModel.transform.localPosition = Vector3.zero;
                        heroModel.transform.localScale = Vector3.one;
                        heroModel.transform.localEulerAngles = Vector3.zero;

                        InitPeopleInfo(duelResult.result[index], heroModel);
                        // Particle sizing is deferred one frame and scaled by the slot's world x
                        // scale.
                        TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
                        {
                            AutoSizeParticle(heroModel, rootTrans.lossyScale.x);
                        }, 1);
                    }
                }
                else
                {
                    rootTrans.gameObject.SetActive(false);
                }
            }
        }
        SetCamera();
    }

    void SetCamera()
    {
        if (m_heroLayer == -1)
        {
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(TortaDorLayer.CAMERA_3D, m_currentTrans, null);
        }
        // The model root and the BannerPos node share the allocated layer, which the scene camera
        // renders exclusively.
        SetLayer(m_peopleRoot.gameObject, m_heroLayer);

        Transform parentTrans = TortaDorUITools.GetTrans(this.transform, "BannerPos");
        if (parentTrans != null)
        {
            SetLayer(parentTrans.gameObject, m_heroLayer);
        }

        Transform cameraTransform = GetTrans(m_peopleRoot, "Main Camera");
        if (cameraTransform != null)
        {
            Camera sceneCamera = cameraTransform.camera;
            if (m_cameraStruct != null)
            {
                // The scene camera sits one depth below the window's own camera, or at -1 when the
                // window has no camera struct.
                TortaDorTools.SetCameraDepth(sceneCamera, m_cameraStruct.m_depth - 1);
            }
            else
            {
                TortaDorTools.SetCameraDepth(sceneCamera, -1);
            }
            // Only the hero layer is rendered; for layer 20 the mask is 1 << 20.
            sceneCamera.cullingMask =  1 << m_heroLayer;
        }
    }

    void InitPeopleInfo(GWarDuelResultItem peopleInfo, GameObject gb)
    {
        Transform meshRendererTrans = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
        // The shader, animation and animator controller components are added when missing; the
        // controller then takes the leader's wing, costume and weapon data.
        ShaderController shaderController = TortaDorTools.GetOrAddComponent<ShaderController>(gb);

        AnimMgr animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
        ResAvatar avatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(peopleInfo.leader.avatar) as ResAvatar;
        AnimatorControllerMgr animControllerMgr = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(gb);

        animControllerMgr.m_isSelf = false;
        animControllerMgr.m_wingAdv = peopleInfo.leader.wing_adv;
        animControllerMgr.m_wingLev = peopleInfo.leader.wing_lev;
        animControllerMgr.m_clothesHoleLevel = peopleInfo.leader.avatar_pos;
        animControllerMgr.m_isInScene = true;
        animControllerMgr.m_wingHide = peopleInfo.leader.wing_hide;
        // Sex is set only when the avatar entry is found; otherwise the controller keeps its
        // existing value.
        if (avatar != null)
        {
            animControllerMgr.RoleSex = avatar.sex;
        }
        animControllerMgr.m_weapon = new EquipData(peopleInfo.leader.weapon);
    }
    #endregion
}
