/// <summary>
/// Player stop-fishing behavior that Init leaves ended and late-updated. Execute clears m_isEnd and
/// plays the animation, and Update ends the behavior once the animator stops.
/// </summary>
public class SceneObjectBehaviorPlayerFishStop : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerFishStop()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_isEnd = true;
        this.m_behaviorType = SceneObjectBehaviorType.PlayerFishStop;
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
