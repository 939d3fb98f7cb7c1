/*
 * Protocol-buffer message carrying a repeated list of strings under field 1, each element written
 * as its own field-1 record.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSClientLogReq")]
  public partial class CSClientLogReq : global::ProtoBuf.IExtensible
  {
    public CSClientLogReq() {}

    /// <summary>
    /// Readonly and created up front, so the list is never null; deserialization appends into this
    /// same list rather than replacing it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _context = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(1, Name=@"context", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> context
    {
      get { return _context; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
