/// <summary>
/// Mount idle behavior that plays its mapped animation and ends within the same Execute call.
/// m_isLateUpdate stays false, as Init set it.
/// </summary>
public class SceneObjectBehaviorMountIdle : SceneObjectBehavior
{
    public SceneObjectBehaviorMountIdle()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.MountIdle;
    }

    public override void Execute()
    {
        base.Execute();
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
