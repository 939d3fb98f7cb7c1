/// <summary> Target kind. </summary>
public enum TargetType
{
    Target = 0
}
