/// <summary> What to do when a guide step cannot run. </summary>
public enum NewPlayerGuideCantExecType
{
    SkipStep = 0,
    Retry = 1,
    SkipModule = 2
}
