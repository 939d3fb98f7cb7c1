/*
 * Carries a single int target under tag 1 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCWarDeclare")]
  public partial class CSCWarDeclare : global::ProtoBuf.IExtensible
  {
    public CSCWarDeclare() {}

    /// <summary>
    /// A target of 0 is not written, so the receiver cannot tell it from a message with no target
    /// at all.
    /// </summary>
    private int _target = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target
    {
      get { return _target; }
      set { _target = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
