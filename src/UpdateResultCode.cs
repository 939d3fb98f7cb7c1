/// <summary> Result of an update run. </summary>
public enum UpdateResultCode
{
    Failed = 0,
    NotEnoughSpace = 1,
    Restart = 2,
    Success = 3,
    Nothing = 4
}
