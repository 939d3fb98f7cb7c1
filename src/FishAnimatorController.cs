/*
 * Handles the fishing rod as a weapon state for the character's animator manager. ActivateWeapon
 * loads the rod prefab for the current index, binds the rod's animator nodes and the sex-specific
 * override controller, then turns the state on. ChangeFishWeapon swaps to another index, disabling
 * the old rod first. Rod and controller references are kept in the inherited m_currentObject,
 * which ChangeState and UpFishGrodOrWeaponState read.
 */
using UnityEngine;
using zenrelin;
public class FishAnimatorController : BaseAnimatorController
{
    /// <summary>
    /// Index of the current rod. DisableWeapon resets it to 0, so the next ActivateWeapon loads rod
    /// 0.
    /// </summary>
    public int m_fishGrodIndex = 0;
    public override void Init(AnimatorControllerMgr parentMgr)
    {
        base.Init(parentMgr);
    }

    public override void ActivateController()
    {
        
    }

    public override void CancelController()
    {
        ChangeState(m_currentObject, false);
    }

    public override void ActivateWeapon()
    {
        InitFishGrod(m_fishGrodIndex);
        ChangeState(m_currentObject, true);
        UpFishGrodOrWeaponState(m_currentObject);
    }

    public override void DisableWeapon()
    {
        m_fishGrodIndex = 0;
        DisableOldFish(); 
        ChangeState(m_currentObject, false);
    }

    /// <summary>
    /// p1 must be a boxed int rod index; p2 is not used. Selecting the current index again does
    /// nothing. The new index is stored only after its rod is built.
    /// </summary>
    public void ChangeFishWeapon(object p1,object p2)
    {
        int index = (int)p1;
        if (m_fishGrodIndex != index)
        {
            DisableOldFish(); 
            ChangeState(m_currentObject, false);
            InitFishGrod(index);
            m_fishGrodIndex = index;
            ChangeState(m_currentObject, true);
            UpFishGrodOrWeaponState(m_currentObject);
        } 
    }

    /// <summary>
    /// The asset name is "fish_grod0" plus the index, so index 3 gives "fish_grod03". Child
    /// animators of the rod tagged WeaponAnimNode get the shared "fish_grod" override controller.
    /// </summary>
    private void InitFishGrod(int index)
    {
        GameObject weaponObj = null;
        weaponObj = ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, "fish_grod0" + index,
                                  RessStorgeType.RST_Never, false, null) as GameObject;
        if (weaponObj != null)
        {
            NGUITools.SetActive(weaponObj, true);
            SetLayer(weaponObj.transform, LayerMask.NameToLayer("Weapon"));
            weaponObj.GetOrAddComponent<WeaponController>().m_PlayerId = m_parentMgr.m_playerId;
            Animator animator = weaponObj.GetComponentInChildren<Animator>();
            m_currentObject.m_weaponRightPrefab = weaponObj;
        }

        AnimatorOverrideController aoc = m_parentMgr.GetOrAddAOController(RessType.RT_WeaponAnimController, "fish_grod");
        if (aoc != null)
        {
            Animator[] allAnimator = weaponObj.GetComponentsInChildren<Animator>();
            for (int i = 0; allAnimator != null && i < allAnimator.Length; ++i)
            {
                if (allAnimator[i].gameObject.CompareTag("WeaponAnimNode"))
                {
                    allAnimator[i].runtimeAnimatorController = aoc;
                }
            }
        }
        string weaponControllerName = "anim_male_fish_grod";
        // RoleSex 2 selects the female controller; any other value uses the male one.
        if (m_parentMgr.RoleSex == 2)
        {
            weaponControllerName = "anim_female_fish_grod";
        }
        m_currentObject.m_weaponOverController = m_parentMgr.GetOrAddAOController(RessType.RT_WeanponController, weaponControllerName);
    }
  
    /// <summary>
    /// Clears the character animator's controller and hides the current rod prefab rather than
    /// destroying it.
    /// </summary>
    private void DisableOldFish()
    {
        ChangeState(m_currentObject, false);
        m_parentMgr.m_animMgr.m_animator.runtimeAnimatorController = null;
        NGUITools.SetActive(m_currentObject.m_weaponRightPrefab,false);
    } 
}
