/*
 * Fishing stand pose for a player. Execute turns the object to a local yaw of -180 degrees, sets
 * FishState to 1 and plays the animation. Update ends the behavior when the clip stops. CanExecute
 * always returns true.
 */
using UnityEngine;

public class SceneObjectBehaviorPlayerFishStand : SceneObjectBehavior
{
    public SceneObjectBehaviorPlayerFishStand()
    {
    }

    public override void Init()
    {
        base.Init();
        this.m_behaviorType = SceneObjectBehaviorType.PlayerFishStand;
    }

    public override void Execute()
    {
        this.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
        (this.m_so as ScenePlayer).FishState = 1;
        base.Execute();
    }

    public override void Update()
    {
        base.Update();
        this.m_isEnd = this.IsAnimationStop();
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
