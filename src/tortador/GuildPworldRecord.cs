/*
 * Groups a list of GuildMapRecord messages with the mapID they belong to, for serialization by
 * protobuf-net.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPworldRecord")]
  public partial class GuildPworldRecord : global::ProtoBuf.IExtensible
  {
    public GuildPworldRecord() {}

    /// <summary>
    /// The list has no setter, so protobuf-net fills it through the getter and adds each nested
    /// record in stream order. Reading into an object that already holds records appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.GuildMapRecord> _records = new global::System.Collections.Generic.List<global::tortador.GuildMapRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.GuildMapRecord> records
    {
      get { return _records; }
    }
    private int _mapID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapID
    {
      get { return _mapID; }
      set { _mapID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
