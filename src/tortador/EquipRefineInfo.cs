/*
 * Protobuf-net message that pairs an int propertyId (tag 1) with a nested EquipId (tag 2).
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipRefineInfo")]
  public partial class EquipRefineInfo : global::ProtoBuf.IExtensible
  {
    public EquipRefineInfo() {}

    private int _propertyId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"propertyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int propertyId
    {
      get { return _propertyId; }
      set { _propertyId = value; }
    }
    /// <summary>
    /// equip is null until it is set or read. When null it is not written, so a reader that
    /// receives no tag 2 gets a null EquipId.
    /// </summary>
    private global::tortador.EquipId _equip = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.EquipId equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
