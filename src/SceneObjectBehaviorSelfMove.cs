/*
 * Moves the local self forward along its facing on each late update through its
 * CharacterController. The speed is the data's move speed times the player's speed bonus, and the
 * behavior ends once that product is near zero.
 */
using UnityEngine;

public class SceneObjectBehaviorSelfMove : SceneObjectBehavior
{
    private SceneSelf m_self;
    private CharacterController m_characterController;

    public SceneObjectBehaviorSelfMove()
    {
    }

    public override void Init()
    {
        base.Init();
        m_isLateUpdate = true;
        m_behaviorType = SceneObjectBehaviorType.SelfMove1;

        m_self = m_so as SceneSelf;
        m_characterController = m_self.m_characterController;
    }

    public override void Execute()
    {
        base.Execute();

        m_isEnd = false;
    }
    public override void Update()
    {
        Vector3 dirVector = transform.TransformDirection(Vector3.forward * m_self.m_data.m_moveSpeed * CPlayer.GetSelf().m_moveSpeedAdd);

        Vector3 velocity = dirVector * Time.deltaTime;

        // This Lerp replaces the previous value. Because Lerp clamps t, it equals dirVector *
        // deltaTime while deltaTime is between 0 and 1.
        velocity = Vector3.Lerp(Vector3.zero, dirVector, Time.deltaTime);

        // When CheckHitCollider reports the step as blocked, the position stays unchanged for this
        // frame.
        if (!CheckHitCollider(velocity))
        {
            m_characterController.Move(velocity);
        }

        // Ends below 0.1 in either direction, for example a move speed of 0.05 with a bonus of 1.
        if (Mathf.Abs(m_self.m_data.m_moveSpeed * CPlayer.GetSelf().m_moveSpeedAdd) < 0.1)
        {
            EndExecute();
        }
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
