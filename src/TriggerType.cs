/// <summary>
/// Trigger kinds the auto attack looks for (same int kind space as SceneTrigger.TriggerType).
/// </summary>
public static class TriggerType
{
    /// <summary>A swing trigger the auto attack waits for.</summary>
    public const int TriggerType_Swing = 201;
}
