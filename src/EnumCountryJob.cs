/// <summary> Country job. </summary>
public enum EnumCountryJob
{
    EJC_None = 0
}
