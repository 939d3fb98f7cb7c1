/*
 * A protocol buffer message with one optional string, order, stored at field tag 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"kaopu_order")]
  public partial class kaopu_order : global::ProtoBuf.IExtensible
  {
    public kaopu_order() {}

    private string _order = default(string);
    /// <summary>
    /// The string goes on the wire as length-prefixed UTF-8. Null is omitted, and the tag number,
    /// not the name, identifies it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string order
    {
      get { return _order; }
      set { _order = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
