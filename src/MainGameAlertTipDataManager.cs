/*
 * Small data holders used as plain records: a popup's transform, raised position and start time, a
 * named resource item, a condition string with its reached flag, and a transform with its last
 * attacked time.
 */
using UnityEngine;
using zenrelin;

public class PickupPopup
{
    public Transform trans;
    //掉落金币位置
    public Vector3 position;
    public float start_time;

    public PickupPopup(Transform root, Vector3 pos, float time)
    {
        trans = root;
        // Raised half a unit on Y, so pos (2, 0, 3) is stored as (2, 0.5, 3).
        position = pos + new Vector3(0, 0.5f, 0);
        start_time = time;
    }

}
public class DropTipInfo
{
    public string m_name;
    public ResItem m_item;

    public DropTipInfo(string name, ResItem item)
    {
        m_name = name;
        m_item = item;
    }
}
public class CFuBenCondition
{
    public string condition = "";
    public bool reach = false;
    /// <summary>
    /// The flag comes first and the text second, the reverse of the field order.
    /// </summary>
    public CFuBenCondition(bool _reach , string _condition)
    {
        reach = _reach;
        condition = _condition;
    }
}
//怪物血条类
public class CreatureHP
{
    public Transform m_trans;
    public float m_lastAttackedTime;
    public CreatureHP(Transform trans, float lastAttackedTime)
    {
        m_trans = trans;
        m_lastAttackedTime = lastAttackedTime;
    }
}
