/*
 * Protocol-buffer message of nine fields, numbered 1 to 9, mixing six strings and three ints.
 * Strings are written as UTF-8 with a length prefix and ints as varints. Null strings and zero
 * ints are left out, so a reader sees an unset field and a zero or null identically.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSClientInfoReq")]
  public partial class CSClientInfoReq : global::ProtoBuf.IExtensible
  {
    public CSClientInfoReq() {}

    private string _mac = default(string);
    /// <summary>
    /// Field numbers, not property names, identify members on the wire; renumbering any of 1 to 9
    /// breaks exchange with peers that still use the old numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mac
    {
      get { return _mac; }
      set { _mac = value; }
    }
    private int _channel = default(int);
    /// <summary>
    /// Tag key for field 2 as a varint is 0x10; a channel of 0 produces no bytes at all, and a
    /// negative channel takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private string _openid = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private int _sq_pid = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sq_pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sq_pid
    {
      get { return _sq_pid; }
      set { _sq_pid = value; }
    }
    private string _yyb_token = default(string);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"yyb_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string yyb_token
    {
      get { return _yyb_token; }
      set { _yyb_token = value; }
    }
    private string _idfa = default(string);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"idfa", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string idfa
    {
      get { return _idfa; }
      set { _idfa = value; }
    }
    private string _idfv = default(string);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"idfv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string idfv
    {
      get { return _idfv; }
      set { _idfv = value; }
    }
    private string _imei = default(string);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"imei", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string imei
    {
      get { return _imei; }
      set { _imei = value; }
    }
    private int _tt_mdid = default(int);
    /// <summary>
    /// Highest field number here; its tag key is (9 &lt;&lt; 3) | 0 = 72 (0x48), still a single
    /// byte, since keys stay one byte up to field 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tt_mdid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tt_mdid
    {
      get { return _tt_mdid; }
      set { _tt_mdid = value; }
    }
    /// <summary>
    /// Keeps unknown fields met while reading so they survive a read-then-write round trip; created
    /// lazily through Extensible.GetExtensionObject.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
