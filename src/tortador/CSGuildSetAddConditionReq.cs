/*
 * Request message that sets two integer values, fight and audit, sent by protobuf-net as varints
 * under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildSetAddConditionReq")]
  public partial class CSGuildSetAddConditionReq : global::ProtoBuf.IExtensible
  {
    public CSGuildSetAddConditionReq() {}

    /// <summary>
    /// No range is checked here. Any int is accepted and encoded, with negatives taking ten bytes.
    /// </summary>
    private int _fight = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    /// <summary>
    /// Decoding a message without tag 2 leaves audit at 0, which cannot be told apart from an
    /// explicit 0.
    /// </summary>
    private int _audit = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"audit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int audit
    {
      get { return _audit; }
      set { _audit = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
