/// <summary> Sound id kinds preloaded for a player death. </summary>
public enum BattleDieHitSoundID
{
    SoundID_Die = 1,
    SoundID_AirDown = 2
}
