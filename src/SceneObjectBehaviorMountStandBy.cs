/// <summary>
/// Mount stand-by behavior. Execute plays the mapped animation and ends in the same call, so Update
/// is never needed. Late update stays off, as Init left it.
/// </summary>
public class SceneObjectBehaviorMountStandBy : SceneObjectBehavior
{
    public SceneObjectBehaviorMountStandBy()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.MountStandBy;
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
