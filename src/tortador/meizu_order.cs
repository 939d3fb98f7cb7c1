/*
 * A protocol buffer message of fifteen optional fields at tags 1 to 15 in declaration order:
 * eleven strings and four 32-bit ints (buy_amount, create_time, pay_type, app_id). Tags up to 15
 * keep every field key to one byte; tag 9, for example, with varint wire type 0 gives key (9 << 3)
 * | 0 = 72. Unknown fields from a peer with more tags are kept in the extension object and written
 * back out.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"meizu_order")]
  public partial class meizu_order : global::ProtoBuf.IExtensible
  {
    public meizu_order() {}

    /// <summary>
    /// cp_order_id opens the message at tag 1. Like the other strings, it is omitted when null and
    /// otherwise written as length-prefixed UTF-8.
    /// </summary>
    private string _cp_order_id = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cp_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cp_order_id
    {
      get { return _cp_order_id; }
      set { _cp_order_id = value; }
    }
    private string _product_id = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string product_id
    {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private string _product_subject = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string product_subject
    {
      get { return _product_subject; }
      set { _product_subject = value; }
    }
    private string _product_body = default(string);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"product_body", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string product_body
    {
      get { return _product_body; }
      set { _product_body = value; }
    }
    private string _product_unit = default(string);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"product_unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string product_unit
    {
      get { return _product_unit; }
      set { _product_unit = value; }
    }
    private int _buy_amount = default(int);
    /// <summary>
    /// Encoded as a plain varint, so a count of 3 takes one byte after its key, while a negative
    /// value sign-extends to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buy_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buy_amount
    {
      get { return _buy_amount; }
      set { _buy_amount = value; }
    }
    private string _product_per_price = default(string);
    /// <summary>
    /// The price is a string, so text such as "6.00" passes through unparsed. Nothing in this class
    /// relates it to buy_amount or total_price.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"product_per_price", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string product_per_price
    {
      get { return _product_per_price; }
      set { _product_per_price = value; }
    }
    private string _total_price = default(string);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"total_price", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string total_price
    {
      get { return _total_price; }
      set { _total_price = value; }
    }
    private int _create_time = default(int);
    /// <summary>
    /// A signed 32-bit int, so it can hold values only up to 2147483647.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int create_time
    {
      get { return _create_time; }
      set { _create_time = value; }
    }
    private int _pay_type = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pay_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pay_type
    {
      get { return _pay_type; }
      set { _pay_type = value; }
    }
    private string _sign = default(string);
    /// <summary>
    /// sign and sign_type travel as opaque strings at tags 11 and 12. This class neither computes
    /// nor checks them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private string _sign_type = default(string);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"sign_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sign_type
    {
      get { return _sign_type; }
      set { _sign_type = value; }
    }
    private int _app_id = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"app_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int app_id
    {
      get { return _app_id; }
      set { _app_id = value; }
    }
    private string _user_info = default(string);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string user_info
    {
      get { return _user_info; }
      set { _user_info = value; }
    }
    private string _uid = default(string);
    /// <summary>
    /// uid takes tag 15, the last tag that still fits a one-byte key, since (15 &lt;&lt; 3) | 2 =
    /// 122 is below 128. A field added at tag 16 would need a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
