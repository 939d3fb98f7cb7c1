/// <summary>
/// Scene trigger kinds the doors look for (same int kind space as SceneTrigger.TriggerType).
/// </summary>
public static class ezSceneTriggerType
{
    public const int ezSceneTriggerType_DoorKill = 401;
    public const int ezSceneTriggerType_ShanzaiPass = 402;
    public const int ezSceneTriggerType_AllMonsterKilled = 403;
}
