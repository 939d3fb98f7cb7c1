/*
 * Protobuf message of four values: integers id and belong, and longs hp and max_hp, at fields 1 to
 * 4. The properties store whatever they are given, so nothing here keeps hp at or below max_hp.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CWarGuard")]
  public partial class CWarGuard : global::ProtoBuf.IExtensible
  {
    public CWarGuard() {}

    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// hp and max_hp are longs, each written as a varint; a value of 0 is omitted and reads back as
    /// 0.
    /// </summary>
    private long _hp = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// belong is a plain int with no checks; 0 is its default.
    /// </summary>
    private int _belong = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"belong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int belong
    {
      get { return _belong; }
      set { _belong = value; }
    }
    private long _max_hp = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
