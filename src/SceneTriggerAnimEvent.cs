/// <summary> Animation event of a scene trigger. </summary>
public enum SceneTriggerAnimEvent
{
    TriggerEvent_InScene = 0,
    TriggerEvent_OutScene = 1,
    TriggerEvent_RemudaAreaFight = 2,
    TriggerEvent_RemudaAreaFightEnd = 3
}
