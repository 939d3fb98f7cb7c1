/*
 * Declares two protobuf-net enums for the tortador namespace, one naming leaderboard kinds and one
 * naming push kinds, each member serialized as its Value.
 */
using ProtoBuf;

namespace tortador
{
/// <summary>
/// Values run from 1 to 17, but 6 is unassigned. A loop over 1..17 that casts to RankEnum yields
/// one unnamed value, while Enum.GetValues visits only the declared members.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"RankEnum")]
public enum RankEnum
{
			
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_LEVEL", Value=1)]
    TYPE_LEVEL = 1,
			
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_FIGHT", Value=2)]
    TYPE_FIGHT = 2,
			
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_ARENA", Value=3)]
    TYPE_ARENA = 3,
			
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_CHARM", Value=4)]
    TYPE_CHARM = 4,
			
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_WHEELWAR", Value=5)]
    TYPE_WHEELWAR = 5,
            
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_GUILD_ESCORT", Value=7)]
    TYPE_GUILD_ESCORT = 7,
            
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_TOWER", Value=8)]
    TYPE_TOWER = 8,
            
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_BATTLE", Value=9)]
    TYPE_BATTLE = 9,
		
    /// <summary>
    /// TYPE_LADDER1 and TYPE_LADDER1_STAGE are separate values, 10 and 11, so a comparison against
    /// one never matches the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_LADDER1", Value=10)]
    TYPE_LADDER1 = 10,
		
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_LADDER1_STAGE", Value=11)]
    TYPE_LADDER1_STAGE = 11,

    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_GUILD_BOSS", Value=12)]
    TYPE_GUILD_BOSS = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_COUNTRY", Value=13)]
    TYPE_COUNTRY = 13,

    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_COUNTRY_FEAT", Value=14)]
    TYPE_COUNTRY_FEAT = 14,

    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_COUNTRY_BOOK", Value=15)]
    TYPE_COUNTRY_BOOK = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_COUNTRY_KILLER", Value=16)]
    TYPE_COUNTRY_KILLER = 16,

    [global::ProtoBuf.ProtoEnum(Name=@"TYPE_WINGS_LEVEL", Value=17)]
    TYPE_WINGS_LEVEL = 17
}


/// <summary>
/// Push kinds run from 1 to 4, contiguous, with no member at 0, so default(PUSH_TYPE) names none of
/// them.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"PUSH_TYPE")]
public enum PUSH_TYPE
{
    [global::ProtoBuf.ProtoEnum(Name=@"hh_dacan", Value=1)]
    hh_dacan = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"hh_yexiao", Value=2)]
    hh_yexiao = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"gcjj", Value=3)]
    gcjj = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"gh_zhan", Value=4)]
    gh_zhan = 4
}


}
