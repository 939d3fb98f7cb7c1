/// <summary> Render sort of a window camera. </summary>
public enum TortaDorWindowCameraRenderSort
{
    E_HIGHEST_SP = 0
}
