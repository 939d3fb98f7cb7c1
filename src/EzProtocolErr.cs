using tortador;

/// <summary> Protocol error codes, as CS_ERRNO values. </summary>
public static class EzProtocolErr
{
    public const CS_ERRNO EzPro_Ok = CS_ERRNO.COMMON_SUCCESS;
}
