/*
 * Protobuf-net request message combining an int cost, a string name and an int opt as fields 1 to
 * 3.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildCreateReq")]
  public partial class CSGuildCreateReq : global::ProtoBuf.IExtensible
  {
    public CSGuildCreateReq() {}

    private int _cost = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private string _name = default(string);
    /// <summary>
    /// Written as key 0x12, a varint byte length, then UTF-8 bytes, so "ab" becomes 12 02 61 62;
    /// null, the default, is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _opt = default(int);
    /// <summary>
    /// Key 0x18; opt follows name on the wire because protobuf-net writes fields in number order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opt
    {
      get { return _opt; }
      set { _opt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
