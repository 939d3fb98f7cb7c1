/*
 * A blocking door in a team instance that belongs to one pass and batch. It switches its colliders
 * and two named child effects on or off together. Start or Init fills the collider cache, and
 * after that EnableDoor acts only when the pass and batch match.
 */
using UnityEngine;

public class RTTeamFuBenDoor : TortaDorMonoBehaviour
{
    int m_batch = 1;
    int m_pass = 1;
    int m_level = 1;
    bool m_isEnable = true; //设定关闭状态为正常的空阻挡状态

    BoxCollider[] m_childBoxArray;
    BoxCollider m_box;

    /// <summary>
    /// This fills each cache only once, so Start and Init can both call it and whichever runs first
    /// does the work. Unity's GetComponentsInChildren also returns this object's own BoxCollider,
    /// so m_box is in the array too.
    /// </summary>
    private void InitComponents()
    {
        if (m_childBoxArray == null)
        {
            m_childBoxArray = transform.GetComponentsInChildren<BoxCollider>();
        }
        if (m_box == null)
        {
            m_box = transform.GetComponent<BoxCollider>();
        }
    }

    private void Start()
    {
        InitComponents();
    }

    public void Init(int pass, int batch, int level)
    {
        m_pass = pass;
        m_batch = batch;
        m_level = level;

        m_isEnable = true; //设定关闭状态为正常的空阻挡状态

        InitComponents();
    }

    public void EnableDoor(int pass, int batch, bool isEnable = false)
    {
        if (m_isEnable == isEnable)
        {
            return;//状态不变就直接返回了
        }

        // Calls for other pass and batch pairs are ignored. For example, after Init(2, 1, level),
        // EnableDoor(2, 3) changes nothing.
        if (m_pass == pass && m_batch == batch)
        {
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_close"), isEnable);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_open"), isEnable);

            m_box.enabled = isEnable;

            for (int i = 0, imax = m_childBoxArray.Length; i < imax; ++i)
            {
                m_childBoxArray[i].enabled = isEnable;
            }
        }
    }
}
