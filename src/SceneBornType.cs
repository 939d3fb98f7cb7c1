/// <summary> How the self player is born into a main-city scene: its number counts the map's player points from 1
/// (SceneSelfManager.CreateObject reads point (int)type - 1). </summary>
public enum SceneBornType
{
    Common = 1
}
