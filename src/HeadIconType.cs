/// <summary> Which head item a position is computed for. </summary>
public enum HeadIconType
{
    HP = 0,
    AttackTips = 1
}
