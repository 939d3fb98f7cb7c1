/*
 * Shows last week's guild war top three on entry. For each of three slots under the scene object
 * named "root", it clears old children, spawns the result leader's avatar prefab and configures
 * the model from the result item. Slots with no result are hidden. The guildwar_lastweek window
 * opens only after the slots are built, and Leave only defers to the base state.
 */
using System;
using UnityEngine;

public class GuildWarLastWeekRankState : BaseGameState
{
    GameObject m_peopleRoot;
    public override void Init()
    {
        base.Init();
    }

    public override void Enter()
    {
        // Main-city sounds are loaded before the base state's Enter runs; the entering is done as Enter ends
        // (its window opened there), so the base completes the progress and the loading window closes.
        m_changeProgress = true;
        InitSounds();
        base.Enter();
        // The root is cleared before each lookup, so a missing "root" object leaves it null
        // instead of stale from an earlier Enter.
        m_peopleRoot = null;
        InitTopThree();
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_lastweek_ui_window, true, 0, "");
    }

    private void InitTopThree()
    {
        tortador.SCGWarDuelResult gwResult = CGuildWarSys.Instance.m_gwDuelResult_last;
        // A missing last-week result is replaced by a new result object instead of ending here.
        if (NullUtil.IsNull(gwResult))
        {
            gwResult = new tortador.SCGWarDuelResult();
        }
        
        m_peopleRoot = GameObject.Find("root");
        if (m_peopleRoot != null)
        {
            // Slot i maps to first_root, second_root and third_root. With two results, for
            // example, the first two slots are filled and third_root is hidden.
            for (int i = 0; i < 3; i++)
            {
                Transform trans;
                if (i == 0)
                {
                    trans = TortaDorUITools.GetTrans(m_peopleRoot.transform, "first_root");
                }
                else if(i == 1)
                {
                    trans = TortaDorUITools.GetTrans(m_peopleRoot.transform, "second_root");
                }
                else 
                {
                    trans = TortaDorUITools.GetTrans(m_peopleRoot.transform, "third_root");
                }

                if (i < gwResult.result.Count)
                {
                    trans.gameObject.SetActive(true);
                    //清理
                    for (int k = 0; k < trans.childCount; k++)
                    {
                        // Models left under the slot are released through ResourceAdaptImp as
                        // RT_Hero, so entering again does not stack avatars.
                        Transform temp = trans.GetChild(k);
                        ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero, temp.gameObject);
                    }

                    // The leader's avatar id selects a ResAvatar entry whose prefeb names the
                    // prefab to instantiate.
                    zenrelin.ResAvatar avatarInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(gwResult.result[i].leader.avatar) as zenrelin.ResAvatar;
                    GameObject obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, avatarInfo.prefeb, RessStorgeType.RST_Never);
                    if (obj != null)
                    {
                        // The model's shadow child is hidden. The model is then reset to zero
                        // local position and rotation and unit scale, so the slot transform alone
                        // places it.
                        Transform shadow = obj.transform.Find("shadow");
                        if (shadow != null)
                        {
                            shadow.gameObject.SetActive(false);
                            
                        }
                        obj.SetActive(true);
                        obj.tag = "Enemy";
                        obj.transform.parent = trans;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        obj.transform.localEulerAngles = Vector3.zero;
                        
                      
                        InitPeopleInfo(gwResult.result[i], obj);
                    }
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Makes sure AnimMgr and AnimatorControllerMgr exist on the model, then copies the leader's
    /// wing, avatar_pos and weapon data into the controller, marked as not the player's own and in
    /// scene. Sex is set only when the avatar entry is found.
    /// </summary>
    void InitPeopleInfo(tortador.GWarDuelResultItem peopleInfo,GameObject gb)
    {
        Transform mesh = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
        AnimMgr animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
        zenrelin.ResAvatar avatarInfo = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(peopleInfo.leader.avatar);
        AnimatorControllerMgr animControl = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(gb);
        animControl.m_isSelf = false;
        animControl.m_wingAdv = peopleInfo.leader.wing_adv;
        animControl.m_wingLev = peopleInfo.leader.wing_lev;
        animControl.m_wingHide = peopleInfo.leader.wing_hide;
        animControl.m_clothesHoleLevel = peopleInfo.leader.avatar_pos;
        animControl.m_isInScene = true;
        if (avatarInfo != null)
        {
            animControl.RoleSex = avatarInfo.sex;
        }
        animControl.m_weapon = new EquipData(peopleInfo.leader.weapon);

        
    }

    private void InitSounds()
    {
        // Uses the main-city sound set instead of a scene type of its own.
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
    }

    public override void Leave()
    {
        base.Leave();
    }

    /// <summary>
    /// Unlike DradeRaState, this state reports its own state type instead of MainCityState.
    /// </summary>
    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.GuildWarLastWeekRankState;
    }
}
