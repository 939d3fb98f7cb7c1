/// <summary> Initial state of the combine window. </summary>
public enum CombainEnum
{
    EquipInit = 1,
    NormalInit = 2
}
