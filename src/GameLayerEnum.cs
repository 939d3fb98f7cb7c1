/// <summary> Layer kinds for window cameras. </summary>
public enum GameLayerEnum
{
    GameLayer_Camera2 = 0
}
