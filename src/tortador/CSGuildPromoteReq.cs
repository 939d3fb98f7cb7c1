/*
 * Protobuf-net request message with two optional ints, rid as field 1 and job as field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildPromoteReq")]
  public partial class CSGuildPromoteReq : global::ProtoBuf.IExtensible
  {
    public CSGuildPromoteReq() {}

    private int _rid = default(int);
    /// <summary>
    /// Key 0x08; rid and job are encoded separately, so either can be 0 and omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private int _job = default(int);
    /// <summary>
    /// Key 0x10; rid = 5, job = 2 encodes as 08 05 10 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int job
    {
      get { return _job; }
      set { _job = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
