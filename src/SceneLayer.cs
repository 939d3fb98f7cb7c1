/// <summary> Scene layer names. </summary>
public enum SceneLayer
{
    Weapon_Layer = 0,
    Item_Layer = 1
}
