/*
 * Manages weapon placement while the character is mounted. ActivateController applies the
 * sex-specific mount override controller and links the creature to its mount from the scene.
 * ActivateWeapon turns the weapon state on and moves the right weapon node to the offset stored
 * for the current weapon set and horse. CancelController and DisableWeapon turn the state off and
 * move a bow from the right node back to the left; cancel also zeroes the right node and unlinks
 * the mount.
 */
using UnityEngine;
using zenrelin;
public class MountAnimatorController : BaseAnimatorController
{
    public Transform RightWeaponTrans;
    private int _m_horseID = 0;
    /// <summary>
    /// For the local player, returns the mount equipped in MountSys and ignores the stored value;
    /// for other characters, returns the value written through the setter.
    /// </summary>
    public int m_horseID
    {
        get
        {   
            if (m_parentMgr.m_isSelf == true)
            {
                return MountSys.Instance.EquipMountID;
            }
            else
            {
                return _m_horseID;
            }
            
        }
        set { _m_horseID = value; }
    }
    public override void Init(AnimatorControllerMgr parentMgr)
    {
        base.Init(parentMgr);
    }

    public override void ActivateController()
    {        
        InitPlayerAnimalController();
        UpFishGrodOrWeaponState(m_currentObject);
        // The mount lookup needs both a creature and a live SceneManager; otherwise MountSo stays
        // as it was.
        if (m_parentMgr.m_creature != null && SceneManager.Instance != null)
        {
            m_parentMgr.m_creature.MountSo = SceneManager.Instance.GetMountByRid(m_parentMgr.m_creature.m_rid);
        }
    }

    public override void CancelController()
    {
        ChangeState(m_currentObject, false);
        HandleBowPos(false);
        m_weaponNodeRightTrans.localPosition = Vector3.zero;
        m_weaponNodeRightTrans.localEulerAngles = Vector3.zero;
        if (m_parentMgr.m_creature != null )
        {
            m_parentMgr.m_creature.MountSo = null;
        }
    }

    public override void ActivateWeapon()
    {
        ChangeState(m_currentObject, true);
        AdjustWeaponPos();
    }

    public override void DisableWeapon()
    {
        ChangeState(m_currentObject, false);
        HandleBowPos(false);
    }
    private void InitPlayerAnimalController()
    {
        string animatorControllerName = MountSys.GetAnimatorControllerNameBySex(m_parentMgr.RoleSex);
        m_currentObject.m_weaponOverController = m_parentMgr.GetOrAddAOController(RessType.RT_WeanponController, animatorControllerName);
    }

    public override void AdjustWeaponPos()
    {
        if (m_parentMgr != null) {
            int setIndex = m_parentMgr.GetCurrentUseWeaponSet();
            // For the bow set, the left-hand weapon is first moved under the right weapon node, so
            // the offset below moves the bow as well.
            if (setIndex == (int)EnumWeaponType.Weapon_Bow)
            {
                HandleBowPos(true);
            }
            // Position and rotation come from the table row for this set and horse. When no row
            // exists, the node keeps its current transform.
            ResMountWeapon weapon = MountSys.GetResMountWeapon(setIndex, m_horseID);
            if (weapon != null)
            {
                m_weaponNodeRightTrans.localPosition = new Vector3(weapon.Px, weapon.Py, weapon.Pz);
                m_weaponNodeRightTrans.localEulerAngles = new Vector3(weapon.Rx, weapon.Ry, weapon.Rz);
            }
        }
    }

    /// <summary>
    /// true moves the left-hand weapon under the right node and false moves it back under the left
    /// node, resetting its local position and rotation each time. Nothing happens when there is no
    /// left weapon.
    /// </summary>
    private void HandleBowPos(bool enable)
    {
        if (m_currentObject.m_weaponLeftPrefab != null)
        {
            if (enable == true)
            {
                m_currentObject.m_weaponLeftPrefab.transform.parent = m_weaponNodeRightTrans;
                m_currentObject.m_weaponLeftPrefab.transform.localEulerAngles = Vector3.zero;
                m_currentObject.m_weaponLeftPrefab.transform.localPosition = Vector3.zero;
            }
            else
            {
                m_currentObject.m_weaponLeftPrefab.transform.parent = m_weaponNodeLeftTrans;
                m_currentObject.m_weaponLeftPrefab.transform.localEulerAngles = Vector3.zero;
                m_currentObject.m_weaponLeftPrefab.transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Declared with new rather than override, so this version runs only when called through this
    /// type, as ActivateController does; calls made through the base type reach the base version.
    /// </summary>
    protected new void UpFishGrodOrWeaponState(WeaponObject weapon)
    {
        base.UpFishGrodOrWeaponState(weapon);
        HideLeftWeapon();
    }

    public void HideLeftWeapon()
    {
        // Deactivates the whole left node, and only when it holds at least one child.
        if (!NullUtil.IsNull(m_weaponNodeLeftTrans) && m_weaponNodeLeftTrans.childCount > 0)
        {
            NGUITools.SetActive(m_weaponNodeLeftTrans.gameObject, false);
        }
    }
}
