using tortador;

/// <summary>
/// Error codes of a server reply head.
/// </summary>
public static class ErrorCode
{
    public const CS_ERRNO Success = CS_ERRNO.COMMON_SUCCESS;
}
