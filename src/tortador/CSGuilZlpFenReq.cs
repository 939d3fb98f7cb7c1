/*
 * Protobuf-net request message with two optional ints, itemid as field 1 and rid as field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuilZlpFenReq")]
  public partial class CSGuilZlpFenReq : global::ProtoBuf.IExtensible
  {
    public CSGuilZlpFenReq() {}

    private int _itemid = default(int);
    /// <summary>
    /// Key 0x08; itemid = 1000 encodes as 08 E8 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _rid = default(int);
    /// <summary>
    /// Key 0x10; a negative rid would take ten bytes because TwosComplement does no zigzag mapping.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
