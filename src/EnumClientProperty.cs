/// <summary> Client property kind stored on the server. </summary>
public enum EnumClientProperty
{
    CPROPERTY_OPEN_FUNC_ADVANCE = 1
}
