/*
 * Stone thrower AI that never moves or fights on its own and plays scripted animations instead.
 * SetAIState always stands by, and InitStoneThrowerFx attaches a named effect under the Bone013
 * child and starts its controller. HandleCutSceneAnim plays a named state on objects whose name
 * contains a listed entry, and Update returns to idle once that state's length has passed.
 * HandleStopStoneThrowAnim freezes and resumes that animation without counting the paused time.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoneThrowerAIController : AIController
{
    private bool m_isCutSceneCreatureAnim;
    private float m_isCutSceneStartTime;

    private Transform m_transform;

    private float m_stopTime;

    private string m_stoneFxName = "";

    void Start()
    {
        base.Start();

        m_transform = transform;
    }

    public void InitStoneThrowerFx()
    {
        m_stoneFxName = "fx_toushiche";
        GameObject obj = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, m_stoneFxName, RessStorgeType.RST_Never, false) as GameObject;
        // When the asset cannot be created, no effect is attached.
        if (obj == null)
        {
            return;
        }

        Transform trans = obj.transform;
        trans.parent = TortaDorUITools.GetTrans(this.transform, "Bone013");
        trans.localEulerAngles = Vector3.zero;
        trans.localPosition = Vector3.zero;
        NGUITools.SetActive(obj, true);
        StonThrowerFxController controller = TortaDorTools.GetOrAddComponent<StonThrowerFxController>(obj);
        controller.Init();
    }

    protected override void SetAIState(float distance)
    {
        ChangeAIState(AI_State.AS_StandBy);
        base.SetAIState(distance);
    }

    void Update()
    {
        if (m_isCutSceneCreatureAnim)
        {
            AnimatorStateInfo temp = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            // Compares game time since the animation started with the length, in seconds, of the
            // state currently on layer 0.
            if ((GameRoot.m_gameTime - m_isCutSceneStartTime) > temp.length)
            {
                m_isCutSceneCreatureAnim = false;
                m_animMgr.m_animator.Play("idle", 0, 0);
            }
        }
    }

    //砸地，死亡动画
    private void HandleCutSceneAnim(string name, List<string> targetNameList)
    {
        if (m_animMgr != null)
        {
            for (int i = 0; i < targetNameList.Count; i++)
            {
                // Every listed entry found in the object's name restarts the animation and its
                // start time.
                if (this.gameObject.name.Contains(targetNameList[i]))
                {
                    m_isCutSceneCreatureAnim = true;
                    m_isCutSceneStartTime = GameRoot.m_gameTime;
                    m_animMgr.m_animator.Play(name, 0, 0);
                }
            }
        }
    }

    private void HandleStopStoneThrowAnim(bool isStop)
    {
        if (isStop)
        {
            m_animMgr.m_animator.speed = 0f;
            // Clearing the flag stops Update from switching to idle while frozen.
            m_isCutSceneCreatureAnim = false;
            m_stopTime = GameRoot.m_gameTime;
        }
        else
        {
            m_animMgr.m_animator.speed = 1f;
            m_isCutSceneCreatureAnim = true;
            // Shifts the start by the paused span. For example, started at 10, paused at 12 and
            // resumed at 15, the start moves to 13, so 2 seconds still count as played.
            m_isCutSceneStartTime += (GameRoot.m_gameTime - m_stopTime);
        }
    }
}
