/// <summary> Kind of guild log entry, as the server sends it. </summary>
public enum GuildLogType
{
    quit = 1,
    be_kick = 2,
    newer = 3,
    promote_up = 4,
    promote_down = 5,
    transferLeader = 6,
    dice_3 = 7,
    pworld_pass_city = 8,
    pworld_pass_map = 9,
    dice_4 = 10,
    log13 = 11,
    log14 = 12,
    escort_carriage_4 = 13,
    escort_carriage_5 = 14,
    log15 = 15,
    log16 = 16,
    transfer_auto = 17,
    digGoldMine = 18,
    digMineColorFull = 19
}
