/*
 * Carries a repeated list of long rids at tag 1. Each value is its own plain varint under that tag
 * because the field is not packed.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRoleIsOnline")]
  public partial class CSRoleIsOnline : global::ProtoBuf.IExtensible
  {
    public CSRoleIsOnline() {}

    /// <summary>
    /// Readonly and created here, so it is never null. Callers add IDs, and reading appends to this
    /// same list. A negative long takes ten varint bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _rids = new global::System.Collections.Generic.List<long>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> rids
    {
      get { return _rids; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
