/// <summary> What the equipment advance window upgrades. </summary>
public enum EquipAdvUpType
{
    Card = 0
}
