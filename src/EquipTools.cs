/// <summary>
/// Equipment item helpers.
/// </summary>
public class EquipTools
{
    /// <summary>How an item that opens into equipment is given out (item type numbers).</summary>
    public enum EPackageType
    {
        ReceivePrice = 1,
        Sale = 2,
        Random = 3,
        GiftBag = 4,
    }
}
