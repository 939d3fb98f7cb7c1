/*
 * Protobuf-net message holding two optional EquipRefineInfo sub-messages, from_equip in field 1
 * and to_equip in field 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipRefineReq")]
  public partial class CSEquipRefineReq : global::ProtoBuf.IExtensible
  {
    public CSEquipRefineReq() {}

    private global::tortador.EquipRefineInfo _from_equip = null;
    /// <summary>
    /// Tag 0x0A; when null, nothing is written and the reader leaves it null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"from_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.EquipRefineInfo from_equip
    {
      get { return _from_equip; }
      set { _from_equip = value; }
    }
    private global::tortador.EquipRefineInfo _to_equip = null;
    /// <summary>
    /// Tag 0x12; the two fields are independent, so either, both or neither may be sent, and
    /// assigning the same object to both serializes it twice.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"to_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.EquipRefineInfo to_equip
    {
      get { return _to_equip; }
      set { _to_equip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
