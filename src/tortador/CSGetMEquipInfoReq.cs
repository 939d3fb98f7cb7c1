/*
 * Protobuf-net request message pairing mequip_id in field 1 and case_id in field 2, both optional
 * ints.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetMEquipInfoReq")]
  public partial class CSGetMEquipInfoReq : global::ProtoBuf.IExtensible
  {
    public CSGetMEquipInfoReq() {}

    private int _mequip_id = default(int);
    /// <summary>
    /// Key 0x08; mequip_id = 5 encodes as 08 05, two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mequip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mequip_id
    {
      get { return _mequip_id; }
      set { _mequip_id = value; }
    }
    private int _case_id = default(int);
    /// <summary>
    /// Key 0x10; when both ids are 0 the serialized message is empty, since protobuf-net omits
    /// zero-valued optional fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int case_id
    {
      get { return _case_id; }
      set { _case_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
