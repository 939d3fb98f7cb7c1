/// <summary> Result of an update run: flags (UpdateSys tests them with &amp;); Nothing is no flag. </summary>
public enum UpdateResultCode
{
    Nothing = 0,
    Success = 1,
    Failed = 2,
    NotEnoughSpace = 4,
    Restart = 8
}
