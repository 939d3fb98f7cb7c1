/*
 * Carries the input for a reward tips popup: an anchor transform, an optional drag-camera
 * transform, the reward items, a title and an optional explicit position.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 副本奖励数据对象
/// </summary>
public class CFubenRewardData
{
    public Transform m_touchTrans = null;
    public Transform m_dragCameraTrans = null;
    public List<RewardItem> m_itemList = new List<RewardItem>();
    public string m_title = "";
    public Vector3 m_pos = Vector3.zero;

    /// <summary>
    /// Wraps one item id and count in a one-entry list, passing 0 as the third RewardItem argument.
    /// </summary>
    public CFubenRewardData(Transform trans,int id,int num,string title,Transform dragCameraTrans=null)
    {
        m_touchTrans = trans;
        m_dragCameraTrans = dragCameraTrans;
        m_itemList.Add(new RewardItem(id, num, 0));
        m_title = title;
    }

    /// <summary>
    /// Stores the caller's list reference itself. A zero pos means the window places itself from
    /// the anchor.
    /// </summary>
    public CFubenRewardData(Transform trans, List<RewardItem> item_list, string title, Transform dragCameraTrans = null,Vector3 pos=new Vector3())
    {
        m_touchTrans = trans;
        m_dragCameraTrans = dragCameraTrans;
        m_itemList = item_list;
        m_title = title;
        m_pos = pos;
    }
}
