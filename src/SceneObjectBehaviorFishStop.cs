/// <summary>
/// Stop-fishing behavior that Init leaves ended and late-updated. Execute clears m_isEnd before
/// playing the animation, and each Update sets m_isEnd once the animator reports that it has
/// stopped.
/// </summary>
public class SceneObjectBehaviorFishStop : SceneObjectBehavior
{
    public SceneObjectBehaviorFishStop()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_isEnd = true;
        this.m_behaviorType = SceneObjectBehaviorType.FishStop;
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
