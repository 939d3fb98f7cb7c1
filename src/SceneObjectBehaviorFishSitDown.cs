/*
 * Sit-down behavior that starts fishing. Execute turns the object to a fixed local yaw of 180
 * degrees, switches on late update, sets the player's FishState to 1, calls ChangeFishWeapon(-1)
 * and plays the sit animation. Update ends the behavior once the clip stops.
 */
using UnityEngine;

public class SceneObjectBehaviorFishSitDown : SceneObjectBehavior
{
    public SceneObjectBehaviorFishSitDown()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_isEnd = true;
        this.m_behaviorType = SceneObjectBehaviorType.FishSitDown;
    }

    public override void Execute()
    {
        this.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        this.m_isLateUpdate = true;
        this.m_isEnd = false;
        (this.m_so as ScenePlayer).FishState = 1;
        (this.m_so as ScenePlayer).ChangeFishWeapon(-1);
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
