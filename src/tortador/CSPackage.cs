/*
 * An envelope message that pairs a CSPackageHead at tag 1 with a CSPackageBody at tag 2. Each is
 * encoded as a length-prefixed nested message. Either may be null, and a null part's tag is then
 * absent from the bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPackage")]
  public partial class CSPackage : global::ProtoBuf.IExtensible
  {
    public CSPackage() {}

    /// <summary>
    /// Starts null. A freshly constructed package with nothing assigned and no kept unknown fields
    /// serializes to zero bytes.
    /// </summary>
    private global::tortador.CSPackageHead _head = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.CSPackageHead head
    {
      get { return _head; }
      set { _head = value; }
    }
    /// <summary>
    /// Same rule as head: the body stays off the wire until it is assigned.
    /// </summary>
    private global::tortador.CSPackageBody _body = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.CSPackageBody body
    {
      get { return _body; }
      set { _body = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
