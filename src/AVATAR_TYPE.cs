/// <summary> Avatar kind sent in strengthen requests (the costume soul sends 1, ClothesMainWindow). </summary>
public enum AVATAR_TYPE
{
    Avatar_Wing = 2
}
