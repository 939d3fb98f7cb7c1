/// <summary> How the self player is born into a main-city scene. </summary>
public enum SceneBornType
{
    Common = 0
}
