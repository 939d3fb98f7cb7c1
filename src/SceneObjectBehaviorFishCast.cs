/// <summary>
/// Fishing cast behavior that Init marks as late-updated. Execute clears m_isEnd, plays the
/// General_Fish_Swing_1 sound and then the mapped animation. Each Update sets m_isEnd from whether
/// the animator has stopped, so the behavior ends when the clip finishes.
/// </summary>
public class SceneObjectBehaviorFishCast : SceneObjectBehavior
{
    public SceneObjectBehaviorFishCast()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.FishCast;
        this.m_isLateUpdate = true;
    }

    public override void Execute()
    {
        this.m_isEnd = false;
        SoundManager.instance.PlaySounds(EnumUISounds.General_Fish_Swing_1, null, -1f, false);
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
