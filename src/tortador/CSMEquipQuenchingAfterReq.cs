/*
 * Request message with action, mequip_id and id ints under tags 1 to 3, encoded by protobuf-net as
 * varints.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMEquipQuenchingAfterReq")]
  public partial class CSMEquipQuenchingAfterReq : global::ProtoBuf.IExtensible
  {
    public CSMEquipQuenchingAfterReq() {}

    private int _action = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// action and mequip_id sit at the same tags as in CSMEquipUpDownReq, but tag 3 here is id
    /// rather than case_id. Reusing one type for the other would put the third value under the
    /// wrong name.
    /// </summary>
    private int _mequip_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mequip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mequip_id
    {
      get { return _mequip_id; }
      set { _mequip_id = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
