/// <summary>
/// Logic config kinds of bag items (item type numbers, continuing EquipTools.EPackageType).
/// </summary>
public class ELogicConfigTools
{
    public enum EPackageType
    {
        WeaponRandom = 5,
    }
}
