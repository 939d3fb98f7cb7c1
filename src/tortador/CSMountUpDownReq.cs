/*
 * Request message with an action and a mount_id, both varint ints under tags 1 and 2.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMountUpDownReq")]
  public partial class CSMountUpDownReq : global::ProtoBuf.IExtensible
  {
    public CSMountUpDownReq() {}

    /// <summary>
    /// Same action shape as CSMEquipUpDownReq. This class puts no limit on its values, and an
    /// absent tag decodes to 0.
    /// </summary>
    private int _action = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int action
    {
      get { return _action; }
      set { _action = value; }
    }
    private int _mount_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mount_id
    {
      get { return _mount_id; }
      set { _mount_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
