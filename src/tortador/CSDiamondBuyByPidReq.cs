/*
 * Protocol-buffer message of seven fields: two int ids, two strings, and three optional nested
 * messages of types yyb_payInfo, ios_payInfo and yqyx_payInfo. Each nested message and each string
 * is written only when non-null, and each int only when non-zero, so a sender sets just the
 * members it needs and the rest cost no bytes.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDiamondBuyByPidReq")]
  public partial class CSDiamondBuyByPidReq : global::ProtoBuf.IExtensible
  {
    public CSDiamondBuyByPidReq() {}

    private int _diamond_bagid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diamond_bagid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int diamond_bagid
    {
      get { return _diamond_bagid; }
      set { _diamond_bagid = value; }
    }
    private int _p_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int p_id
    {
      get { return _p_id; }
      set { _p_id = value; }
    }
    private global::tortador.yyb_payInfo _yyb_pay = null;
    /// <summary>
    /// DefaultValue(null) matches the field initializer; when set, the nested yyb_payInfo is
    /// serialized length-prefixed under key 0x1A (field 3, wire type 2).
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"yyb_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.yyb_payInfo yyb_pay
    {
      get { return _yyb_pay; }
      set { _yyb_pay = value; }
    }
    private string _pay_way = default(string);
    /// <summary>
    /// A plain string; nothing in this class checks it against which of the nested messages is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pay_way", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pay_way
    {
      get { return _pay_way; }
      set { _pay_way = value; }
    }
    private global::tortador.ios_payInfo _ios_pay = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ios_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.ios_payInfo ios_pay
    {
      get { return _ios_pay; }
      set { _ios_pay = value; }
    }
    private string _orderid = default(string);
    /// <summary>
    /// Carried as a string under field 6, key (6 &lt;&lt; 3) | 2 = 50 (0x32); null is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::tortador.yqyx_payInfo _yqyx_pay = null;
    /// <summary>
    /// Highest field here, key (7 &lt;&lt; 3) | 2 = 58 (0x3A); like fields 3 and 5 it is left out
    /// when null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"yqyx_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.yqyx_payInfo yqyx_pay
    {
      get { return _yqyx_pay; }
      set { _yqyx_pay = value; }
    }
    /// <summary>
    /// Keeps unknown fields read from the wire so they are written back if this message is
    /// re-serialized; created lazily on first request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
