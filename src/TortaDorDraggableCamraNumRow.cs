using UnityEngine;

/// <summary>
/// The draggable camera of a numbered row list; windows switch m_isCanTouch off while their rows
/// animate, so the list can't be dragged then.
/// </summary>
public class TortaDorDraggableCamraNumRow : UIDraggableCamera
{
    public bool m_isCanTouch = true;
}
