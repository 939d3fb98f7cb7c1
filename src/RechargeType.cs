/// <summary> Recharge kind: its value is the item id of what is charged (HandleNotEnough reads it as one, as its callers pass 100030). </summary>
public enum RechargeType
{
    Diamond = 100030
}
