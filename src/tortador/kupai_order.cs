/*
 * A protocol buffer message with one optional string, genurl, at field tag 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"kupai_order")]
  public partial class kupai_order : global::ProtoBuf.IExtensible
  {
    public kupai_order() {}

    private string _genurl = default(string);
    /// <summary>
    /// genurl is carried as opaque length-prefixed UTF-8 text. Nothing here parses it, and a null
    /// value is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"genurl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string genurl
    {
      get { return _genurl; }
      set { _genurl = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
