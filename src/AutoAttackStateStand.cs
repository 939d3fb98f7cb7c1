/// <summary>
/// Idle state whose check adds nothing to the base class's empty UpdateCheck.
/// </summary>
public class AutoAttackStateStand : AutoAttackState
{


    public override void UpdateCheck()
    {
        base.UpdateCheck();
    }

}
