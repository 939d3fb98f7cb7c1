/*
 * Provides the shared weapon state and helpers that the animator controller subclasses build on.
 * WeaponObject bundles a weapon's left and right prefab instances, their asset names, its override
 * controller and its set number. BaseAnimatorController keeps the current weapon object, main and
 * offhand slots, and the weapon node transforms found under the manager. It also defines empty
 * virtual hooks that AnimatorControllerMgr calls when switching modes. UpFishGrodOrWeaponState
 * swaps the animator's runtime controller and attaches prefabs to the nodes. Remove releases the
 * slot prefabs and restores the node scales captured by Init.
 */
using UnityEngine;
using tortador;

/// <summary>
/// A plain data holder: the prefab properties only wrap their fields, and m_set starts at -1 until
/// assigned.
/// </summary>
public class WeaponObject
{
    private GameObject _m_weaponRightPrefab;
    public GameObject m_weaponRightPrefab 
    {
        get
        {
            return _m_weaponRightPrefab;
        }
        set
        {
            _m_weaponRightPrefab = value;
        }
    }

    private GameObject _m_weaponLeftPrefab;
    public GameObject m_weaponLeftPrefab 
    {
        get
        {
            return _m_weaponLeftPrefab;
        }
        set
        {
            _m_weaponLeftPrefab = value;
        }
    }
	public Vector3 m_leftWeaponScale = Vector3.one;
	public Vector3 m_rightWeaponScale = Vector3.one;
    public AnimatorOverrideController m_weaponOverController;
    public BaseAnimatorController.WeaponType m_weaponType;
	public int m_set = -1;

	public string m_leftWeaponName = "";
	public string m_rightWeaponName = "";
}

public class BaseAnimatorController
{
    public WeaponObject _m_currentObject = new WeaponObject();
    /// <summary>
    /// Assigning an object loads any missing left or right prefab from its recorded name under
    /// RT_Weanpon with RST_Never storage. Newly loaded prefabs start active only for set 3 or 6 and
    /// inactive otherwise; prefabs already on the object keep their state.
    /// </summary>
    public WeaponObject m_currentObject 
    {
        get
        {
            return _m_currentObject;
        }
        set
        {
            _m_currentObject = value;
            if (_m_currentObject.m_weaponLeftPrefab == null)
            {
                _m_currentObject.m_weaponLeftPrefab = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, _m_currentObject.m_leftWeaponName, RessStorgeType.RST_Never);
				if (_m_currentObject.m_set == 3 || _m_currentObject.m_set == 6) {
					NGUITools.SetActive(_m_currentObject.m_weaponLeftPrefab, true);
				}
				else
				{
					NGUITools.SetActive(_m_currentObject.m_weaponLeftPrefab,false);
				}
            }

			if (_m_currentObject.m_weaponRightPrefab == null)
            {
                _m_currentObject.m_weaponRightPrefab = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, _m_currentObject.m_rightWeaponName, RessStorgeType.RST_Never);
				if (_m_currentObject.m_set == 3 || _m_currentObject.m_set == 6) {
                    NGUITools.SetActive(_m_currentObject.m_weaponRightPrefab, true);
				}
				else
				{
					NGUITools.SetActive(_m_currentObject.m_weaponRightPrefab,false);
				}
            }
        }
    }
    /// <summary>
    /// Remove releases the prefabs held by these two slots.
    /// </summary>
    protected WeaponObject m_mainWeaponObject = new WeaponObject();
    protected WeaponObject m_offhandWeaponObject = new WeaponObject();
    public enum WeaponType
    {
        MainWeapon = 0,
        OffHandWeapon = 1,
    };

    protected AnimatorControllerMgr m_parentMgr;

    /// <summary>
    /// The scales default to one and are overwritten with the nodes' real local scales in Init, so
    /// Remove can put them back.
    /// </summary>
    protected Vector3 m_weaponNodeRightScale = Vector3.one;

    protected Vector3 m_weaponNodeLeftScale = Vector3.one;

    protected Transform m_weaponNodeLeftTrans;

    protected Transform m_weaponNodeRightTrans;

    protected const string M_WEAPON_PREFAB_PATH = "Prefab/Weapon/";

    protected RuntimeAnimatorController m_defaultController;

    /// <summary>
    /// Stores the manager and captures the node scales; an override that skips this leaves
    /// m_parentMgr unset.
    /// </summary>
    public virtual void Init(AnimatorControllerMgr parentMgr)
    {
        m_parentMgr = parentMgr;
        InitWeaponNodeScale();
    }

    /// <summary>
    /// Empty hooks. The manager calls CancelController on the outgoing controller and
    /// ActivateController on the incoming one.
    /// </summary>
    public virtual void ActivateController()
    {
    }

    public virtual void CancelController()
    {
    }

    public virtual void ActivateWeapon()
    {
    }

    public virtual void DisableWeapon()
    {
    }

    public virtual void InitWeapon()
    {
    }

    public virtual void AdjustWeaponPos()
    {
    }

    protected void ChangeState(WeaponObject weapon, bool state)
    {
        // Skips a null object and any prefab that is missing.
        if (weapon == null)
        {
            return;
        }

        if (weapon.m_weaponLeftPrefab != null)
        {
            weapon.m_weaponLeftPrefab.SetActive(state);
        }
        if (weapon.m_weaponRightPrefab != null)
        {
            weapon.m_weaponRightPrefab.SetActive(state);
        }
    }

    protected void InitWeaponNodeScale()
    {
        // Nodes are found by name under the manager's transform; a missing node leaves its scale
        // at one.
        m_weaponNodeRightTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeRight");
        m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeLeft");
        if (m_weaponNodeRightTrans != null)
        {
            m_weaponNodeRightScale = m_weaponNodeRightTrans.localScale;
        }
        if (m_weaponNodeLeftTrans != null)
        {
            m_weaponNodeLeftScale = m_weaponNodeLeftTrans.localScale;
        }
    }

    protected void InitCurrentWeaponTrans(Transform weaponTrans, Transform weaponPos)
    {
        // The node is activated first if it is inactive. The weapon is then reparented and given
        // the node's layer down its whole hierarchy. Finally its local position and rotation are
        // zeroed and its scale set to one so it sits exactly on the node.
        if (!weaponPos.gameObject.activeSelf)
        {
            NGUITools.SetActive(weaponPos.gameObject, true);
        }
        weaponTrans.parent = weaponPos;

        SetLayer(weaponTrans, weaponTrans.parent.gameObject.layer);

        weaponTrans.localPosition = Vector3.zero;
        weaponTrans.localEulerAngles = Vector3.zero;
        weaponTrans.localScale = Vector3.one;
        NGUITools.SetActive(weaponTrans.gameObject, true);
    }

    public void Remove()
    {
        // Each prefab is destroyed with its recorded asset name and its field cleared, so a second
        // Remove only reapplies the node scales.
        if (m_mainWeaponObject != null && m_mainWeaponObject.m_weaponLeftPrefab != null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Weanpon, m_mainWeaponObject.m_leftWeaponName, m_mainWeaponObject.m_weaponLeftPrefab);
            m_mainWeaponObject.m_weaponLeftPrefab = null;
        }
        if (m_mainWeaponObject != null && m_mainWeaponObject.m_weaponRightPrefab != null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Weanpon, m_mainWeaponObject.m_rightWeaponName, m_mainWeaponObject.m_weaponRightPrefab);
            m_mainWeaponObject.m_weaponRightPrefab = null;
        }
        if (m_offhandWeaponObject != null && m_offhandWeaponObject.m_weaponLeftPrefab != null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Weanpon, m_offhandWeaponObject.m_leftWeaponName, m_offhandWeaponObject.m_weaponLeftPrefab);
            m_offhandWeaponObject.m_weaponLeftPrefab = null;
        }
        if (m_offhandWeaponObject != null && m_offhandWeaponObject.m_weaponRightPrefab != null)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Weanpon, m_offhandWeaponObject.m_rightWeaponName, m_offhandWeaponObject.m_weaponRightPrefab);
            m_offhandWeaponObject.m_weaponRightPrefab = null;
        }
        if (m_weaponNodeRightTrans != null)
        {
            m_weaponNodeRightTrans.localScale = m_weaponNodeRightScale;
        }
        if (m_weaponNodeLeftTrans != null)
        {
            m_weaponNodeLeftTrans.localScale = m_weaponNodeLeftScale;
        }
    }

    /// <summary>
    /// Recurses depth-first so every descendant gets the same layer.
    /// </summary>
    protected void SetLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; ++i)
        {
            SetLayer(trans.GetChild(i), layer);
        }
    }

    protected void UpFishGrodOrWeaponState(WeaponObject weapon)
    {
        // With null, restores the saved default controller, if one was captured, and stops.
        if (weapon == null)
        {
            if (m_defaultController != null)
            {
                m_parentMgr.m_animMgr.m_animator.runtimeAnimatorController = m_defaultController;
            }
            return;
        }
        // The animator's present controller is saved as the default only when no current object is
        // set, before the weapon's override controller replaces it.
        if (m_currentObject == null)
        {
            m_defaultController = m_parentMgr.m_animMgr.m_animator.runtimeAnimatorController;
        }
        m_parentMgr.m_animMgr.m_animator.runtimeAnimatorController = weapon.m_weaponOverController;
        // Nodes are looked up again on every call rather than reusing those found in Init.
        m_weaponNodeRightTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeRight");
        m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(m_parentMgr.transform, "weaponNodeLeft");

        if (weapon.m_weaponLeftPrefab != null)
        {
            InitCurrentWeaponTrans(weapon.m_weaponLeftPrefab.transform, m_weaponNodeLeftTrans);
        }
        if (weapon.m_weaponRightPrefab != null)
        {
            InitCurrentWeaponTrans(weapon.m_weaponRightPrefab.transform, m_weaponNodeRightTrans);
        }
    }

    public void ShowWeapon(bool show)
    {
        // Toggles only the current object's prefabs, not those in the main or offhand slots.
        ChangeState(m_currentObject, show);

    }
}
