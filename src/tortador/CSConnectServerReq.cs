/*
 * Protocol-buffer message of six fields, numbered 1 to 6: an int sid, two flags and three int
 * version numbers. Each is omitted while at its default of 0 or false, so a sender that leaves a
 * version unset looks the same to the reader as one that sends 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSConnectServerReq")]
  public partial class CSConnectServerReq : global::ProtoBuf.IExtensible
  {
    public CSConnectServerReq() {}

    private int _sid = default(int);
    /// <summary>
    /// Varint-encoded: an sid of 100 takes one byte after the key 0x08, while 300 takes two bytes
    /// (0xAC 0x02).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    private bool _is_reconnect = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_reconnect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_reconnect
    {
      get { return _is_reconnect; }
      set { _is_reconnect = value; }
    }
    private bool _is_pre = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_pre", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_pre
    {
      get { return _is_pre; }
      set { _is_pre = value; }
    }
    private int _ver = default(int);
    /// <summary>
    /// The three version ints at fields 4 to 6 are independent values; nothing in this class
    /// compares or validates them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ver
    {
      get { return _ver; }
      set { _ver = value; }
    }
    private int _app_ver = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"app_ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int app_ver
    {
      get { return _app_ver; }
      set { _app_ver = value; }
    }
    private int _res_ver = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"res_ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_ver
    {
      get { return _res_ver; }
      set { _res_ver = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
