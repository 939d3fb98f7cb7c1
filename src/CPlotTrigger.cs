/// <summary>
/// Plot trigger kinds (same int kind space as SceneTrigger.TriggerType).
/// </summary>
public class CPlotTrigger
{
    public enum SubType
    {
        TeleportPlayerPos = 301,
    }
}
