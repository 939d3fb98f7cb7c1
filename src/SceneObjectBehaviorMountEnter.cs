/// <summary>
/// Mount enter behavior. Execute plays the mapped animation, switches to late update and ends
/// within the same call, so it finishes in a single step.
/// </summary>
public class SceneObjectBehaviorMountEnter : SceneObjectBehavior
{
    public SceneObjectBehaviorMountEnter()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.MountEnter;
    }

    public override void Execute()
    {
        base.Execute();
        this.m_isLateUpdate = true;
        this.EndExecute();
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
