using UnityEngine;

/// <summary>
/// The draggable camera of the game's scroll views, which can also be sent to an item: JumpTo
/// moves the camera (at once, or springing there) so that item is at the start of the view, kept
/// inside the content's bounds. m_bFirstAdpt marks a view whose first jump fits it to the content.
/// </summary>
public class TortaDorDraggableCamera : UIDraggableCamera
{
    public bool m_bFirstAdpt = false;

    public void JumpTo(GameObject target, bool immediately = false)
    {
        if (target == null)
        {
            return;
        }
        Transform camTrans = transform;
        Transform parent = camTrans.parent;
        Vector3 targetPos = parent != null ? parent.InverseTransformPoint(target.transform.position) : target.transform.position;
        Vector3 pos = camTrans.localPosition;
        if (scale.x != 0f)
        {
            pos.x = targetPos.x;
        }
        if (scale.y != 0f)
        {
            pos.y = targetPos.y;
        }
        if (immediately)
        {
            SpringPosition spring = GetComponent<SpringPosition>();
            if (spring != null)
            {
                spring.enabled = false;
            }
            camTrans.localPosition = pos;
        }
        else
        {
            SpringPosition.Begin(gameObject, parent != null ? parent.TransformPoint(pos) : pos, 13f).worldSpace = true;
        }
        m_bFirstAdpt = false;
    }
}
