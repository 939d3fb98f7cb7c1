/*
 * Request message with a single 64-bit rid on tag 1, written as a varint, so small values stay
 * short while negatives take ten bytes. An unset rid decodes as zero.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAreaSetTarget")]
  public partial class CSAreaSetTarget : global::ProtoBuf.IExtensible
  {
    public CSAreaSetTarget() {}

    private long _rid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
