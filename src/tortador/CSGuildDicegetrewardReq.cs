/*
 * Protobuf-net request message with one optional int, layer, as field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGuildDicegetrewardReq")]
  public partial class CSGuildDicegetrewardReq : global::ProtoBuf.IExtensible
  {
    public CSGuildDicegetrewardReq() {}

    private int _layer = default(int);
    /// <summary>
    /// Key 0x08 then a varint; layer = 0 is dropped, so the reader sees an empty message and the
    /// default 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int layer
    {
      get { return _layer; }
      set { _layer = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
