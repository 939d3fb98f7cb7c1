/// <summary> What to do when a guide step cannot run. </summary>
public enum NewPlayerGuideCantExecType
{
    Retry = 0,
    SkipStep = 1,
    SkipModule = 2
}
