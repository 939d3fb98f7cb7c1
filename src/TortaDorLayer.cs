/// <summary> Layer kinds. </summary>
public static class TortaDorLayer
{
    public const int CAMERA_3D = 0;
}
