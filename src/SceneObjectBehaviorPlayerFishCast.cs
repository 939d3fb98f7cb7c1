/// <summary>
/// Player cast behavior that Init marks as late-updated. Execute clears m_isEnd and plays the
/// mapped animation, and each Update reports the behavior ended once the animator has stopped.
/// </summary>
public class SceneObjectBehaviorPlayerFishCast : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerFishCast()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerFishCast;
        this.m_isLateUpdate = true;
    }

    public override void Execute()
    {
        this.m_isEnd = false;
        base.Execute();
    }

    public override void Update()
    {
        this.m_isEnd = this.IsAnimationStop();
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
