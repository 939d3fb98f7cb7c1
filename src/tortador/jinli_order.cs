/*
 * A protocol buffer message with two optional strings, out_order_no at tag 1 and submit_time at
 * tag 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"jinli_order")]
  public partial class jinli_order : global::ProtoBuf.IExtensible
  {
    public jinli_order() {}

    private string _out_order_no = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"out_order_no", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string out_order_no
    {
      get { return _out_order_no; }
      set { _out_order_no = value; }
    }
    private string _submit_time = default(string);
    /// <summary>
    /// submit_time is a string, not a number, so its text is carried exactly as given. Nothing in
    /// this class parses or checks it as a time, and a null value is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"submit_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string submit_time
    {
      get { return _submit_time; }
      set { _submit_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
