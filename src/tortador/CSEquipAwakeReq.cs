/*
 * Protobuf-net message wrapping one optional nested EquipId message as field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipAwakeReq")]
  public partial class CSEquipAwakeReq : global::ProtoBuf.IExtensible
  {
    public CSEquipAwakeReq() {}

    private global::tortador.EquipId _id = null;
    /// <summary>
    /// Written under tag 0x0A followed by the sub-message length and bytes; null is skipped, and
    /// the setter keeps the caller's reference rather than a copy.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::tortador.EquipId id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
