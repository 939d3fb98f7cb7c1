/*
 * Request message naming a source by mequip_id and id and a target by target_mequip_id and
 * target_case_id, as four varint fields under tags 1 to 4.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMEquipQuenchingReq")]
  public partial class CSMEquipQuenchingReq : global::ProtoBuf.IExtensible
  {
    public CSMEquipQuenchingReq() {}

    /// <summary>
    /// Here mequip_id is tag 1, while CSMEquipQuenchingAfterReq puts it at tag 2. The numbers
    /// belong to each contract, not to the field name.
    /// </summary>
    private int _mequip_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mequip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mequip_id
    {
      get { return _mequip_id; }
      set { _mequip_id = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The target fields, tags 3 and 4, decode to 0 when absent, so a missing target reads the same
    /// as target 0.
    /// </summary>
    private int _target_mequip_id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_mequip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_mequip_id
    {
      get { return _target_mequip_id; }
      set { _target_mequip_id = value; }
    }
    private int _target_case_id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target_case_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_case_id
    {
      get { return _target_case_id; }
      set { _target_case_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
