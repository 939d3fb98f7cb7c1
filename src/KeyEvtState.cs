/// <summary> Keyboard or gamepad key event. </summary>
public enum KeyEvtState
{
    KeyAdvance = 0,
    KeyShiMenXi = 1,
    KeyGuildActivityKill = 2,
    KeySkillOfVocation = 3,
    KeyX = 4,
    KeyY = 5,
    KeyA = 6,
    KeyV = 7,
    KeyJX = 8
}
