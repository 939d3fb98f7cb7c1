namespace DormeBex
{
    /// <summary>State of an asynchronous task.</summary>
    public enum TaskWorkStatus
    {
        None = 0,
        Working = 1,
        Success = 2,
        Fail = 3,
    }
}
