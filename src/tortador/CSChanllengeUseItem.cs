/*
 * Carries one int item_id under tag 1 of a protobuf-net message.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChanllengeUseItem")]
  public partial class CSChanllengeUseItem : global::ProtoBuf.IExtensible
  {
    public CSChanllengeUseItem() {}

    /// <summary>
    /// An item_id of 0 is the default and is not sent, so on the receiving side 0 cannot be told
    /// apart from no item.
    /// </summary>
    private int _item_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
