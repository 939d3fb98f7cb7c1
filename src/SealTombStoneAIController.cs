/*
 * Keeps a tomb stone permanently in stand-by by forcing that state before each base AI step.
 */
using UnityEngine;

public class SealTombStoneAIController : AIController
{
    public override void Init()
    {
        base.Init();
    }

    protected override void SetAIState(float distance)
    {
        m_currentAiState = AI_State.AS_StandBy;
        base.SetAIState(distance);
    }
}
