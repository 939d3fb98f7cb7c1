/*
 * Holds an Animator frozen at speed zero and jumps it to chosen points of one named clip, so each
 * pose becomes a normalized time. Init must run first to store the clip name and per-frame step.
 * The setters then call Play on layer 0 with a time taken directly, from a frame index, or from a
 * table row chosen by profession, id and level.
 */
using UnityEngine;
using zenrelin;

/// <summary>
/// 动画逐帧播放
/// </summary>
public class AnimFrameCtl : MonoBehaviour
{
    public Animator m_animator = null;

    /// <summary>
    ///初始化：
    /// </summary>
    /// <param name="poseIndex">起始帧数</param>
    /// <param name="totalFrame">总帧数</param>
    public void Init(string animName, int poseIndex, int totalFrame = 10)
    {
        // Init fetches the Animator itself so the setters work even before Start runs. Speed 0
        // keeps the clip from advancing after each Play.
        m_animator = gameObject.GetComponent<Animator>();
        m_animator.speed = 0;
        m_animator.applyRootMotion = false;
        m_totalFrame = totalFrame;
        m_startIndex = poseIndex;
        m_poseAnimName = animName;
        // Normalized length of one frame: with the default 10 frames this is 0.1.
        m_deltaTime = 1f / totalFrame;
    }

    public void Start()
    {
        m_animator = gameObject.GetComponent<Animator>();
    }

    /// <summary>
    /// 设置播放的职业位置
    /// </summary>
    public void SetTargetPose(int profession, int id, int level)
    {
        // Each id owns a block of ten rows, and every ten levels move one row. For example, id 2
        // at level 25 gives 10 + 24/10 + 1 = 13 by integer division.
        int index = (id - 1) * 10 + (level-1) / 10 + 1;
        var data = (ResConstellationPos)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationPosList>(index);
        if (data == null)
        {
            data = (ResConstellationPos)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationPosList>(1);
        }
        float pose = 0;
        // Professions map to pose columns out of order: 2 reads pose3, 3 reads pose4 and 4 reads
        // pose2.
        switch (profession)
        {
            case 1:
                {
                    pose = data.pose1;
                    break;
                }
            case 2:
                {
                    pose = data.pose3;
                    break;
                }
            case 3:
                {
                    pose = data.pose4;
                    break;
                }
            case 4:
                {
                    pose = data.pose2;
                    break;
                }
            default:
                break;
        }
        // Table values are thousandths of the clip, so 500 becomes 0.5. An unmatched profession
        // stays at 0, the clip start.
        pose = pose / 1000.0f;
        m_animator.speed = 1.0f;
        m_animator.Play(m_poseAnimName, 0, pose);
        m_animator.speed = 0;
    }

    /// <summary>
    /// 设置播放的帧数
    /// </summary>
    /// <param name="posTime"></param>
    public void SetTargetPoseByTime(float posTime)
    {
        m_animator.speed = 1.0f;
        m_animator.Play(m_poseAnimName, 0, posTime);
        m_animator.speed = 0;
    }

    /// <summary>
    /// 设置播放的帧数
    /// </summary>
    /// <param name="poseIndex"></param>
    public void SetTargetPose(int poseIndex)
    {
        m_animator.speed = 1.0f;
        float posTime = GetPlayAnimStartTime(poseIndex);
        m_animator.Play(m_poseAnimName, 0, posTime);
        m_animator.speed = 0;
    }

    //根据帧数来确定播放的动画时间点
    private float GetPlayAnimStartTime(int index)
    {
        // Frame 1 stays at 0, and later frames add an offset that grows with the index. With 10
        // frames, frame 3 gives 0.226, frame 7 gives 0.665 and frame 10 gives 0.996.
        float play_time = m_deltaTime * (index - 1);
        if (play_time != 0)
        {
            if (index < 5)
            {
                play_time += 0.026f;
            }
            else if (index < 10)
            {
                play_time += 0.065f;
            }
            else
            {
                play_time += 0.096f;
            }
        }
        
        return play_time;
    }

    private int m_startIndex = 1; //起始位置
    private int m_totalFrame = 10;//总帧数
    private string m_poseAnimName = "";//播放的动画名称
    private float m_deltaTime = 1;
}
