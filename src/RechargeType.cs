/// <summary> Recharge kind. </summary>
public enum RechargeType
{
    Diamond = 0
}
