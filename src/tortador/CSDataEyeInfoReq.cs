/*
 * Protocol-buffer message wrapping one nested dataeye_ui_Info message under field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDataEyeInfoReq")]
  public partial class CSDataEyeInfoReq : global::ProtoBuf.IExtensible
  {
    public CSDataEyeInfoReq() {}

    /// <summary>
    /// Null by default and skipped when null; when set, the nested message is written
    /// length-prefixed under key 0x0A, and a reader that sees no field 1 leaves it null.
    /// </summary>
    private global::tortador.dataeye_ui_Info _dataeye_ui = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dataeye_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.dataeye_ui_Info dataeye_ui
    {
      get { return _dataeye_ui; }
      set { _dataeye_ui = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
