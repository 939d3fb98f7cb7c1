/*
 * A protocol buffer message with two optional strings, orderid at tag 1 and privatekey at tag 2,
 * each encoded as length-prefixed UTF-8.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"htc_order")]
  public partial class htc_order : global::ProtoBuf.IExtensible
  {
    public htc_order() {}

    private string _orderid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private string _privatekey = default(string);
    /// <summary>
    /// Tag 2 fixes this field's place on the wire. A null value is omitted, so a reader that gets
    /// no tag 2 leaves the field null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"privatekey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string privatekey
    {
      get { return _privatekey; }
      set { _privatekey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
