using UnityEngine;

/// <summary>
/// The draggable camera of the game's scroll views, which can also be sent to an item: JumpTo
/// moves the camera (at once, or springing there) so that item is at the start of the view, kept
/// inside the content's bounds. m_bFirstAdpt marks a view whose first jump fits it to the content.
/// m_jumps counts the jumps begun; onLanded gets the item a jump comes to rest on (at once, or when
/// the spring arrives), which its scroll view makes the current item.
/// </summary>
public class TortaDorDraggableCamera : UIDraggableCamera
{
    public bool m_bFirstAdpt = false;
    public int m_jumps = 0;
    public System.Action<GameObject> onLanded;

    public void JumpTo(GameObject target, bool immediately = false)
    {
        if (target == null)
        {
            return;
        }
        int jump = ++m_jumps;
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
            if (onLanded != null)
            {
                onLanded(target);
            }
        }
        else
        {
            SpringPosition spring = SpringPosition.Begin(gameObject, parent != null ? parent.TransformPoint(pos) : pos, 13f);
            spring.worldSpace = true;
            spring.onFinished = delegate()
            {
                // A later jump takes over from this one.
                if (jump == m_jumps && onLanded != null && target != null)
                {
                    onLanded(target);
                }
            };
        }
        m_bFirstAdpt = false;
    }
}
