/// <summary>
/// Fishing finish-up behavior that can always execute. Execute plays the animation, and Update ends
/// the behavior when the clip stops. LastExcute resets the player's FishState to 0. When the object
/// is a SceneSelf, it also calls ChangeFishWeapon(0) and InitEasyJoystickFunction. It then raises
/// PlayerFishFinishUp with the player's ID. LastExcute casts m_so to ScenePlayer, so it expects a
/// player.
/// </summary>
public class SceneObjectBehaviorFishFinishup : SceneObjectBehavior
{
    public SceneObjectBehaviorFishFinishup()
    {
    }

    public override void Init()
    {
        this.m_behaviorType = SceneObjectBehaviorType.FishFinishUp;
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
        if (this.m_so is SceneSelf)
        {
            SceneSelf sSelf = (SceneSelf) this.m_so;
            sSelf.ChangeFishWeapon(0);
            sSelf.InitEasyJoystickFunction();
        }
        EventSys.Instance.AddEvent(EEventType.PlayerFishFinishUp, sceneObject.m_data.m_ID, null);
        base.EndExecute();
    }
}
