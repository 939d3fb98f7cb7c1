/*
 * Protobuf-net message whose only field is a repeated list of EquipId sub-messages in field 1.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEquipSellReq")]
  public partial class CSEquipSellReq : global::ProtoBuf.IExtensible
  {
    public CSEquipSellReq() {}

    /// <summary>
    /// Get-only and created with the object, so it is never null; each element is written as its
    /// own 0x0A-tagged sub-message, and an empty list produces no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::tortador.EquipId> _id = new global::System.Collections.Generic.List<global::tortador.EquipId>();
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::tortador.EquipId> id
    {
      get { return _id; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
