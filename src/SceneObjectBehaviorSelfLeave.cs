/*
 * Behavior for the local self leaving, which only sets its type in Init. Unlike the enter and idle
 * behaviors, its Execute runs the base behavior without calling EndExecute itself.
 */
using UnityEngine;

public class SceneObjectBehaviorSelfLeave : SceneObjectBehavior
{
    public SceneObjectBehaviorSelfLeave()
    {
    }

    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.SelfLeave1;
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override bool CanExecute()
    {
        return base.CanExecute();
    }

    protected override void EndExecute()
    {
        base.EndExecute();
    }
}
