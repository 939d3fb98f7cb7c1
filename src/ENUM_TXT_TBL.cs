/// <summary> Text ids of common buttons. </summary>
public static class ENUM_TXT_TBL
{
    public const int ConfirmBtn = 1;
}
