/*
 * Holds one finalist as two optional ints on tags 1 and 2, gid and name, serialized by
 * protobuf-net.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GWarDuelFinalistItem")]
  public partial class GWarDuelFinalistItem : global::ProtoBuf.IExtensible
  {
    public GWarDuelFinalistItem() {}

    private int _gid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    /// <summary>
    /// Declared as int, so tag 2 is written and read as a varint number, not as text; a zero is
    /// omitted like any other int here.
    /// </summary>
    private int _name = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
