// Stand-in of the Gamesir gamepad plug-in (namespace Gamesir): GamesirInput answers with the button and stick
// values the code or a test has set through SetButton / SetAxis; no pad is connected, so everything starts
// released and centred.
using System.Collections.Generic;

namespace Gamesir
{
    public enum GamepadNumber
    {
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Player1 = One,
        Player2 = Two,
        Player3 = Three,
        Player4 = Four,
    }

    public static class GamesirInput
    {
        static readonly Dictionary<string, bool> s_Buttons = new Dictionary<string, bool>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

        public static bool IsStarted { get; private set; }

        static string Key(GamepadNumber pad, string name) { return (int)pad + ":" + name; }

        // Sets a button ("A", "B", "X", "Y", "L1", "R1", "L2", "R2", "START", "SELECT") of a pad down or up.
        public static void SetButton(GamepadNumber pad, string button, bool pressed) { s_Buttons[Key(pad, button)] = pressed; }

        // Sets an axis ("L3DX", "L3DY" left stick, "R3DZ", "R3DRZ" right stick) of a pad, -1..1.
        public static void SetAxis(GamepadNumber pad, string axis, float value)
        {
            s_Axes[Key(pad, axis)] = value < -1f ? -1f : (value > 1f ? 1f : value);
        }

        static bool Button(GamepadNumber pad, string button)
        {
            bool v;
            return s_Buttons.TryGetValue(Key(pad, button), out v) && v;
        }

        static float Axis(GamepadNumber pad, string axis)
        {
            float v;
            return s_Axes.TryGetValue(Key(pad, axis), out v) ? v : 0f;
        }

        public static void onStart() { IsStarted = true; }

        // Both end the session: every button is released and every stick centred.
        public static void OnDestory()
        {
            IsStarted = false;
            s_Buttons.Clear();
            s_Axes.Clear();
        }

        public static void OnQuit() { OnDestory(); }

        public static bool GetButtonA(GamepadNumber pad) { return Button(pad, "A"); }
        public static bool GetButtonB(GamepadNumber pad) { return Button(pad, "B"); }
        public static bool GetButtonX(GamepadNumber pad) { return Button(pad, "X"); }
        public static bool GetButtonY(GamepadNumber pad) { return Button(pad, "Y"); }
        public static bool GetButtonL1(GamepadNumber pad) { return Button(pad, "L1"); }
        public static bool GetButtonR1(GamepadNumber pad) { return Button(pad, "R1"); }
        public static bool GetButtonL2(GamepadNumber pad) { return Button(pad, "L2"); }
        public static bool GetButtonR2(GamepadNumber pad) { return Button(pad, "R2"); }
        public static bool GetButtonSTART(GamepadNumber pad) { return Button(pad, "START"); }
        public static bool GetButtonSELECT(GamepadNumber pad) { return Button(pad, "SELECT"); }

        public static float GetL3DX(GamepadNumber pad) { return Axis(pad, "L3DX"); }
        public static float GetL3DY(GamepadNumber pad) { return Axis(pad, "L3DY"); }
        public static float GetR3DZ(GamepadNumber pad) { return Axis(pad, "R3DZ"); }
        public static float GetR3DRZ(GamepadNumber pad) { return Axis(pad, "R3DRZ"); }
    }
}
