/*
 * Loads one weapon animation entry by id from the ResWeaponAnim table. If the game root has no
 * resource system, it falls back to a scene object named ResourceSys. When the row is missing, all
 * fields keep their default values.
 */
using zenrelin;
using UnityEngine;

public class WeaponAnims
{
    public int m_id;

    public string m_animName;

    public float m_starTime;

    public WeaponAnims(int id)
    {
        var resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        if (resourceSys == null)
        {
            resourceSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }

        ResWeaponAnim resWeaponAnim = null;
        resWeaponAnim = resourceSys.GetEntry<ResWeaponAnimList>(id) as ResWeaponAnim;
        if (resWeaponAnim == null)
        {
            return;
        }
        m_id = resWeaponAnim.ID;
        m_animName = resWeaponAnim.AnimName;
        // The table's start time is scaled by Constants.TIME_RATIO.
        m_starTime = resWeaponAnim.StartTime * Constants.TIME_RATIO;
    }
}
