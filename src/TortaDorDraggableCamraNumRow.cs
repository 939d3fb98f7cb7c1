using UnityEngine;

/// <summary>
/// The draggable camera of a numbered row list (TortaDorScollView.InitCameraRowAndColumn);
/// windows switch m_isCanTouch off while their rows animate or all fit in view, and the list is
/// neither pressed nor dragged then.
/// </summary>
public class TortaDorDraggableCamraNumRow : TortaDorDraggableCamera
{
    public bool m_isCanTouch = true;

    public override void Press(bool isPressed)
    {
        if (!m_isCanTouch)
        {
            return;
        }
        base.Press(isPressed);
    }

    public override void Drag(Vector2 delta)
    {
        if (!m_isCanTouch)
        {
            return;
        }
        base.Drag(delta);
    }
}
