/*
 * Holds a mesh-hiding window for a skill, with start and end scaled by Constants.TIME_RATIO, and a
 * type. Clone copies all three fields into a pooled instance.
 */
using UnityEngine;
using zenrelin;

public class MeshDisappear
{
    public Vector2 m_time = Vector2.zero;
    public int m_type;
    public float m_SkillStartPlayTime;

    public MeshDisappear(ResSkillMeshDisappear meshDisapper)
    {
        Init(meshDisapper);
    }

    public MeshDisappear()
    {

    }

    public MeshDisappear Clone()
    {
        MeshDisappear temp = ObjectPool.PopObject<MeshDisappear>();
        temp.m_type = this.m_type;
        temp.m_time = this.m_time;
        temp.m_SkillStartPlayTime = this.m_SkillStartPlayTime;
        return temp;
    }

    public void Init(ResSkillMeshDisappear meshDisapper)
    {
        m_time.x = meshDisapper.StartTime * Constants.TIME_RATIO;
        m_time.y = meshDisapper.EndTime * Constants.TIME_RATIO;
        // A resource Type of 0 leaves m_type at its current value, so a new instance keeps 0. Any
        // other type is copied as given.
        if (meshDisapper.Type != 0)
        {
            m_type = meshDisapper.Type;
        }
    }
}
