/// <summary>
/// NPC stand behavior of type NPCStand1. Execute plays the mapped animation and immediately marks
/// the behavior ended. CanExecute passes through the flag that Init sets to true.
/// </summary>
public class SceneObjectBehaviorNPCStand : SceneObjectBehavior
{
    public SceneObjectBehaviorNPCStand()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.NPCStand1;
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
