/// <summary> Sex as stored for roles (1 male, 2 female). </summary>
public enum EnumSex
{
    Female = 2
}
