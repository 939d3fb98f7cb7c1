/// <summary> Side of a creature in a PVP fight. </summary>
public enum PVPTeam
{
    self = 0,
    enemy = 1
}
