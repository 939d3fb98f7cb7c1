/// <summary>
/// Global ids. The item ids of the supreme (zhi zun) card and the month card are not named by any
/// file or table the client has; 0 matches no item, so the card-specific tips stay off until the
/// real ids are set here.
/// </summary>
public static class GlobalValue
{
    public const int VIP_ITEM_ID_ZZ = 0;
    public const int VIP_ITEM_ID_MONTH = 0;
}
