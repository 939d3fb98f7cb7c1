/// <summary>
/// Bite behavior that Init leaves ended and late-updated until Execute plays the animation and
/// clears m_isEnd. After that, Update keeps m_isEnd in step with whether the animator has stopped.
/// </summary>
public class SceneObjectBehaviorFishRisetothebait : SceneObjectBehavior
{
    public SceneObjectBehaviorFishRisetothebait()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_isLateUpdate = true;
        this.m_behaviorType = SceneObjectBehaviorType.FishRisetothebait;
        this.m_isEnd = true;
    }

    public override void Execute()
    {
        base.Execute();
        this.m_isEnd = false;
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
