/// <summary> Sex kind of a weapon dress. </summary>
public enum WEAPON_DRESS_TYPE
{
    SEX_E_FEMALE = 0
}
