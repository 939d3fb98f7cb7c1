/// <summary>
/// Fishing stand pose whose Execute only plays the mapped animation. Init sets m_isEnd to false and
/// nothing else here sets it to true, so the behavior stays active until EndExecute or
/// ForceEndExecute. CanExecute always returns true.
/// </summary>
public class SceneObjectBehaviorFishStand : SceneObjectBehavior
{
    public SceneObjectBehaviorFishStand()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.FishStand;
        this.m_isEnd = false;
    }

    public override void Execute()
    {
        base.Execute();
    }

    public override void Update()
    {
        base.Update();
    }

    public override bool CanExecute()
    {
        return true;
    }

    protected override void EndExecute()
    {
        base.EndExecute();
    }
}
