/// <summary>
/// Player finish-up behavior that can always execute. Execute plays the animation, and Update ends
/// the behavior when the clip stops. LastExcute resets FishState to 0 and calls ChangeFishWeapon(0)
/// on the player. After m_isEnd is set, it raises PlayerFishFinishUp with the player's ID and true.
/// </summary>
public class SceneObjectBehaviorPlayerFishFinishup : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerFishFinishup()
    {
    }

    public override void Init()
    {
        this.m_behaviorType = SceneObjectBehaviorType.PlayerFishFinishup;
        base.Init();
        this.m_isLateUpdate = true;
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
        return true;
    }

    public override void LastExcute()
    {
        this.m_isEnd = true;
        ScenePlayer sceneObject = this.m_so as ScenePlayer;
        sceneObject.FishState = 0;
        sceneObject.ChangeFishWeapon(0);
        base.EndExecute();
        EventSys.Instance.AddEvent(EEventType.PlayerFishFinishUp, sceneObject.m_data.m_ID, true);
    }
}
