/// <summary>
/// Kinds of main-camera moves sent with EEventType.DragCamera (p1) to FollowCamera, which handles
/// them by these numbers: 0 zooms (p2 0 to the far, other to the near distance), 1 adds p2 to the
/// follow distance, 2 pushes in as the player comes out, 3 puts the camera back, 4 moves it along
/// its view by p2.
/// </summary>
public enum DragCamera
{
    DragCamera_Zoom = 0,
    DragCamera_PlayerFollow = 1,
    DragCamera_PlayerComeOut = 2,
    DragCamera_Reset = 3,
    DragCamera_StropMove = 4,
}
