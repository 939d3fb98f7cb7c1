/*
 * Protobuf-net message wrapping one optional FetterInfo sub-message in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFetterActiveReq")]
  public partial class CSFetterActiveReq : global::ProtoBuf.IExtensible
  {
    public CSFetterActiveReq() {}

    private global::tortador.FetterInfo _active_fetter = null;
    /// <summary>
    /// Serialized under tag 0x0A as a length-prefixed sub-message; left null it is omitted and the
    /// reader gets null, and the setter stores the given reference without copying it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"active_fetter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.FetterInfo active_fetter
    {
      get { return _active_fetter; }
      set { _active_fetter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
