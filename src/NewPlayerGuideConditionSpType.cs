/// <summary> Special condition a guide step waits for. </summary>
public enum NewPlayerGuideConditionSpType
{
    TriggerQTE = 1
}
