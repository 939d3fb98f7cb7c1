/// <summary> Sex as stored for roles. </summary>
public enum EnumSex
{
    Male = 1,
    Female = 2
}
