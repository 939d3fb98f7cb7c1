/// <summary>
/// Standing pose after fishing stops. Execute plays the mapped animation, and the behavior never
/// ends by itself, only through EndExecute or ForceEndExecute. CanExecute always returns true
/// regardless of m_canExecute.
/// </summary>
public class SceneObjectBehaviorFishStopStand : SceneObjectBehavior
{
    public SceneObjectBehaviorFishStopStand()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.FishStopStand;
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
