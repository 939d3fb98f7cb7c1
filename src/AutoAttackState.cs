/*
 * Base class for the auto-attack states. The states hand control to one another through
 * AutoAttackSys.instance.SetState. Because the target is static, every state reads and writes the
 * same object: search picks it, move heads toward it, attack fights it, and ClearTarget drops it
 * for all of them. The helpers turn the player by writing the player's m_quaternion rather than
 * its transform, and fetch lists of monsters within a given range through TargetSelectSys.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 自动攻击状态基类
/// </summary>
public class AutoAttackState{ 
	/// <summary>
	/// 自动攻击系统
	/// </summary>
	protected AutoAttackSys m_autoAttackSys;
    /// <summary>
    /// Static, so a target chosen in one state is still set after SetState switches to another.
    /// SetRotate and SetTransRotate read its transform, so a target must be set before they are
    /// called.
    /// </summary>
    protected static GameObject m_target;

    public void InitState(AutoAttackSys autoAttackSys)
    {
        m_autoAttackSys = autoAttackSys;
    }

	/// <summary>
	/// 状态检测
	/// </summary>
	public virtual void UpdateCheck()
    {
    }

    /// <summary>
    /// 获得最近的目标
    /// </summary>
    /// <returns></returns>
    protected GameObject GetNearestGB()
    {
        return TargetSelectSys.SearchNearestAttackedMonsterGB(AutoAttackSys.instance.GetPlayer().transform);
    }

    /// <summary>
    /// 设置朝向
    /// </summary>
    /// <param name="selfTrans"></param>
    protected void SetRotate(Transform selfTrans)
    {
        Vector3 dirTrans = m_target.transform.position - selfTrans.position;
        // The target is compared on the horizontal plane only, so a height difference alone never
        // counts as distance.
        dirTrans.y = 0;//y方向不需要旋转
        // When the player is within 1 unit while looking for a door, the player is not turned and
        // the target switches to the nearest attacked monster. For example, at 0.8 units from a
        // door the target is replaced and the facing is left unchanged for this call.
        if (dirTrans.magnitude<=1.0f&& AutoAttackSys.instance.m_lookingDoor)
        {
            m_target = GetNearestGB();
            return;
        }
        Quaternion rotateTarget = selfTrans.rotation;
        // The threshold avoids calling LookRotation on a zero vector; in that case the current
        // rotation is kept.
        if (dirTrans.sqrMagnitude > 0.00001f)
            rotateTarget = Quaternion.LookRotation(dirTrans);
        AutoAttackSys.instance.GetPlayer().m_quaternion = rotateTarget;
    }

    /// <summary>
    /// Turns the player the same way as SetRotate, but within 1 unit it simply returns, never
    /// changes the target and ignores m_lookingDoor.
    /// </summary>
    protected void SetTransRotate(Transform selfTrans)
    {
        Vector3 dirTrans = m_target.transform.position - selfTrans.position;
        dirTrans.y = 0;//y方向不需要旋转
        if (dirTrans.magnitude <= 1.0f)
        {
            return;
        }
        Quaternion rotateTarget = selfTrans.transform.rotation;
        if (dirTrans.sqrMagnitude > 0.00001f)
            rotateTarget = Quaternion.LookRotation(dirTrans);
        AutoAttackSys.instance.GetPlayer().m_quaternion = rotateTarget;
    }

    /// <summary>
    /// 获得当前攻击范围
    /// </summary>
    /// <returns></returns>
    protected List<GameObject> GetChargeDistanceGBList(Transform selfTrans)
    {
        return TargetSelectSys.SearchMonsterGBListInAttackDisatance(selfTrans, EquipSys.Instance.GetCurrentWeaponAttackDistance());
    }

    /// <summary>
    /// 获得直接攻击范围
    /// </summary>
    /// <returns></returns>
    protected List<GameObject> GetMeleeDistanceGBList(Transform selfTrans)
    {
        // The direct-attack range is a fixed 3 units, while GetChargeDistanceGBList uses the
        // current weapon's attack distance.
        return TargetSelectSys.SearchMonsterGBListInAttackDisatance(selfTrans, 3.0f);
    }
    /// <summary>
    /// 清空对象
    /// </summary>
    public void ClearTarget() { m_target = null; }

}
