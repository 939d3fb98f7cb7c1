// Stand-in of the EasyTouch / EasyJoystick plug-in: EasyTouch's switch and swipe directions, the on-screen
// joystick and its VirtualScreen. There is no touch screen: the code or a test sets JoystickTouch (the stick's
// deflection, -1..1 on each axis); while it is off centre, each frame sends On_JoystickMove, and bringing it back
// to the centre sends On_JoystickTouchUp, both with a MovingJoystick naming the stick.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public enum SwipeDirection
    {
        None,
        Left,
        Right,
        Up,
        Down,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight,
        Other,
    }

    static bool s_Enabled = true;

    public static void SetEnabled(bool enable) { s_Enabled = enable; }
    public static bool GetEnabled() { return s_Enabled; }
}

// What a joystick event carries: the stick's name and its deflection.
public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public delegate void JoystickTouchUpHandler(MovingJoystick move);
    public delegate void JoystickTapHandler(MovingJoystick move);

    public static JoystickMoveHandler On_JoystickMove;
    public static JoystickTouchUpHandler On_JoystickTouchUp;
    public static JoystickTapHandler On_JoystickTap;

    public bool enable = true;
    public Color touchColor = Color.white;
    public Vector2 JoystickPositionOffset = Vector2.zero;

    string mName;
    Vector2 mTouch = Vector2.zero;
    bool mTouched;

    public string JoystickName
    {
        get { return string.IsNullOrEmpty(mName) ? gameObject.name : mName; }
        set { mName = value; }
    }

    // The stick's deflection; a value off centre presses the stick, the centre releases it.
    public Vector2 JoystickTouch
    {
        get { return mTouch; }
        set
        {
            float m = Mathf.Sqrt(value.x * value.x + value.y * value.y);
            mTouch = m > 1f ? new Vector2(value.x / m, value.y / m) : value;
            bool touched = mTouch.x != 0f || mTouch.y != 0f;
            if (mTouched && !touched)
            {
                mTouched = false;
                if (enable && On_JoystickTouchUp != null) On_JoystickTouchUp(CreateEvent());
            }
            else if (touched)
            {
                mTouched = true;
            }
        }
    }

    public Vector2 JoystickAxis { get { return mTouch; } }

    // A touch on the stick that lifts without moving.
    public void Tap()
    {
        if (enable && On_JoystickTap != null) On_JoystickTap(CreateEvent());
    }

    MovingJoystick CreateEvent()
    {
        MovingJoystick move = new MovingJoystick();
        move.joystickName = JoystickName;
        move.joystickAxis = mTouch;
        return move;
    }

    void Update()
    {
        if (enable && mTouched && EasyTouch.GetEnabled() && On_JoystickMove != null) On_JoystickMove(CreateEvent());
    }
}

// The virtual resolution the joystick is laid out in.
public class VirtualScreen : MonoBehaviour
{
    public float virtualWidth = 1024f;
    public float virtualHeight = 768f;
}
