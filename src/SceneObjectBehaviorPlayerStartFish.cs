/*
 * Player sit-down that starts fishing, of type PlayerFishSitdown. Execute turns to a local yaw of
 * -180 degrees, calls ChangeFishWeapon(-1), sets FishState to 1, switches on late update and plays
 * the animation. Update ends the behavior when the clip stops.
 */
using UnityEngine;

public class SceneObjectBehaviorPlayerStartFish : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerStartFish()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerFishSitdown;
    }

    public override void Execute()
    {
        this.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
        (this.m_so as ScenePlayer).ChangeFishWeapon(-1);
        (this.m_so as ScenePlayer).FishState = 1;
        this.m_isLateUpdate = true;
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
