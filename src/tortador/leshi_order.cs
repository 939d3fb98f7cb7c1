/*
 * A protocol buffer message with two optional strings, order at tag 1 and callback at tag 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"leshi_order")]
  public partial class leshi_order : global::ProtoBuf.IExtensible
  {
    public leshi_order() {}

    private string _order = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string order
    {
      get { return _order; }
      set { _order = value; }
    }
    private string _callback = default(string);
    /// <summary>
    /// callback is an independent string at tag 2. Each field is written only when non-null, so
    /// either one may arrive without the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"callback", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string callback
    {
      get { return _callback; }
      set { _callback = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
