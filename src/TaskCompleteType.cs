/// <summary> How a task completes. </summary>
public enum TaskCompleteType
{
    TCT_ExchangeCash = 1,
    TCT_VipLevel = 2
}
