/*
 * Declares protobuf-net enums for the lorlano namespace: two command codes and three ways of
 * labelling a server in a directory listing, each encoded on the wire as its Value.
 */
using ProtoBuf;

namespace lorlano
{
[global::ProtoBuf.ProtoContract(Name=@"CS_CMD")]
public enum CS_CMD
{
			
    [global::ProtoBuf.ProtoEnum(Name=@"CS_DIR_CMD_GET", Value=1)]
    CS_DIR_CMD_GET = 1,
			
    [global::ProtoBuf.ProtoEnum(Name=@"CS_PLAYER_CMD_GET", Value=2)]
    CS_PLAYER_CMD_GET = 2
}
	
[global::ProtoBuf.ProtoContract(Name=@"DIR_SERVER_STATUS")]
public enum DIR_SERVER_STATUS
{
			
    [global::ProtoBuf.ProtoEnum(Name=@"normal", Value=0)]
    normal = 0,
			
    [global::ProtoBuf.ProtoEnum(Name=@"hot", Value=1)]
    hot = 1,
			
    [global::ProtoBuf.ProtoEnum(Name=@"recommend", Value=2)]
    recommend = 2,
			
    /// <summary>
    /// The @ escapes the C# keyword, while the contract name stays new.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"new", Value=3)]
    @new = 3
}
	
/// <summary>
/// Holds the same labels as DIR_SERVER_STATUS in a different order, so casting between the two by
/// integer changes meaning. For example, hot is 1 there, but (DirServerDesc)1 is Recommend, so
/// converting by name keeps the label.
/// </summary>
[global::ProtoBuf.ProtoContract(Name=@"DirServerDesc")]
public enum DirServerDesc
{
			
    [global::ProtoBuf.ProtoEnum(Name=@"Normal", Value=0)]
    Normal = 0,
			
    [global::ProtoBuf.ProtoEnum(Name=@"Recommend", Value=1)]
    Recommend = 1,
			
    [global::ProtoBuf.ProtoEnum(Name=@"Hot", Value=2)]
    Hot = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"NewSvr", Value=3)]
    NewSvr = 3
}


[global::ProtoBuf.ProtoContract(Name=@"DirServerLoad")]
public enum DirServerLoad
{
			
    [global::ProtoBuf.ProtoEnum(Name=@"low", Value=1)]
    low = 1,
			
    [global::ProtoBuf.ProtoEnum(Name=@"high", Value=2)]
    high = 2,
			
    [global::ProtoBuf.ProtoEnum(Name=@"full", Value=3)]
    full = 3,
			
    [global::ProtoBuf.ProtoEnum(Name=@"maintenance", Value=4)]
    maintenance = 4
}
	
}
