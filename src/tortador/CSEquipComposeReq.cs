/*
 * Protobuf-net message holding one integer equip_id as field 1, serialized as a varint and omitted
 * when 0.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipComposeReq")]
  public partial class CSEquipComposeReq : global::ProtoBuf.IExtensible
  {
    public CSEquipComposeReq() {}

    private int _equip_id = default(int);
    /// <summary>
    /// A negative equip_id is legal in the type and is encoded as ten bytes, since TwosComplement
    /// does not zigzag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
