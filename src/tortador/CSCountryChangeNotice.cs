/*
 * Protocol-buffer message with one string under field 1, written UTF-8 with a length prefix after
 * the key 0x0A and skipped when null, so an unset text yields an empty payload.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCountryChangeNotice")]
  public partial class CSCountryChangeNotice : global::ProtoBuf.IExtensible
  {
    public CSCountryChangeNotice() {}

    private string _text = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
