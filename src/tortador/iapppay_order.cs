/*
 * A protocol buffer message with one optional string, Serialnumber, at field tag 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"iapppay_order")]
  public partial class iapppay_order : global::ProtoBuf.IExtensible
  {
    public iapppay_order() {}

    private string _Serialnumber = default(string);
    /// <summary>
    /// Null is omitted. Any other value, even an empty string, is written as a length prefix
    /// followed by its UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Serialnumber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Serialnumber
    {
      get { return _Serialnumber; }
      set { _Serialnumber = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
