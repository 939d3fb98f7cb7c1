/// <summary> Common status change kind. </summary>
public static class COMM_STATUS_CHANGE_TYPE
{
    public const int COMM_STATUS_OPERATOR_FLAG = 0;
}
