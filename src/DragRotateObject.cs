/*
 * Rotates this object about world axes while the left mouse button is held. Horizontal mouse
 * movement turns it about world up and vertical movement about world right, each scaled by
 * m_rotateAxis.
 */
using UnityEngine;

public class DragRotateObject : TortaDorMonoBehaviour
{
    public Vector2 m_rotateAxis = new Vector2(1, 0);
    private Vector3 m_prevPos;
    private bool m_isPress;

    private void Start()
    {
        m_isPress = false;
    }

    private void Update()
    {
        if (m_isPress)
        {
            if (Input.GetMouseButtonUp(0))
            {
                m_isPress = false;
                return;
            }
            // Previous minus current position, so moving the mouse 10 pixels right with x scale 1
            // rotates the object -10 degrees about world up in that frame.
            Vector3 delta = m_prevPos - Input.mousePosition;

            transform.Rotate(Vector3.up * (delta.x * m_rotateAxis.x), Space.World);
            transform.Rotate(Vector3.right * (delta.y * m_rotateAxis.y), Space.World); 
            m_prevPos = Input.mousePosition;
        }
        else
        {
            if (Input.GetMouseButtonDown(0) && !m_isPress)
            {
                m_isPress = true;
                m_prevPos = Input.mousePosition;
            }
        }
    }

}
