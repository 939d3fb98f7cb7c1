/// <summary>
/// Player enter behavior of type PlayerEnter1. Execute plays the animation, switches on late update
/// and ends within the same call.
/// </summary>
public class SceneObjectBehaviorPlayerEnter : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerEnter()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerEnter1;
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
