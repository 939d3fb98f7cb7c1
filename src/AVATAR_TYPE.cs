/// <summary> Avatar kind sent in strengthen requests. </summary>
public enum AVATAR_TYPE
{
    Avatar_Wing = 1
}
