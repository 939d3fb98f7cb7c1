/*
 * Holds two optional strings, qq (field 1) and phone_number (field 2), as a protobuf message; both
 * are plain get/set wrappers over backing fields.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSvipCode")]
  public partial class CSSvipCode : global::ProtoBuf.IExtensible
  {
    public CSSvipCode() {}

    /// <summary>
    /// Strings go on the wire as length-prefixed UTF-8; a null value is skipped when writing, so it
    /// reads back as null.
    /// </summary>
    private string _qq = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string qq
    {
      get { return _qq; }
      set { _qq = value; }
    }
    private string _phone_number = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"phone_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string phone_number
    {
      get { return _phone_number; }
      set { _phone_number = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
