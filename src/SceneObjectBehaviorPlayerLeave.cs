/// <summary>
/// Player leave behavior of type PlayerLeave1. Execute plays the animation, switches on late update
/// and ends at once. LastExcute only switches late update back off.
/// </summary>
public class SceneObjectBehaviorPlayerLeave : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerLeave()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerLeave1;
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

    public override void LastExcute()
    {
        this.m_isLateUpdate = false;
    }

    protected override void EndExecute()
    {
        base.EndExecute();
    }
}
